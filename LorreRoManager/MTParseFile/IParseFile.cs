/*
 * Contract for the parse stage: ParseFile turns an untyped argument into a DataSet. Events report
 * progress and completion as counts of parsed and erroneous lines, and report each failed data
 * check by its line number.
 */
using System.Data;

namespace MTParseFile
{
    #region 委托

    /// <summary>
    /// Progress and completion use the same signature: a count of parsed lines and a count of
    /// erroneous lines.
    /// </summary>
    public delegate void ParsingFileHandler(long parsedLine, long errorLine);
    public delegate void ParsedFileHandler(long parsedLine, long errorLine);
    public delegate void ParseError(long errorLine);

    #endregion

    public interface IParseFile
    {

        #region 分析事件
        /// <summary>
        /// 已分析文件获取事件处理
        /// </summary>
        event ParsingFileHandler OnParsingFile;

        /// <summary>
        /// 文件分析完成事件处理
        /// </summary>
        event ParsedFileHandler OnParsedFile;

        /// <summary>
        /// 当数据检测失败时事件处理
        /// </summary>
        event ParseError OnParseError;
        #endregion

        #region 分析

        /// <summary>
        /// 分析文件
        /// </summary>
        /// <returns></returns>
        DataSet ParseFile(object args);
        #endregion
    }
}
