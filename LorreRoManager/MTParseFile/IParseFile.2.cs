using System;
using System.Data;

namespace MTParseFile
{
    // 解析数据方法
    public delegate void ParsingFileHandler(Int64 parsedLine, Int64 errorLine);
    // 结束解析方法
    public delegate void ParsedFileHandler(Int64 parsedLine, Int64 errorLine);
    // 解析数据出错
    public delegate void ParseError(Int64 errorLine);

    /// <summary>
    /// 解析文件接口
    /// </summary>
    public interface IParseFile
    {
        /// <summary>
        /// 解析数据方法
        /// </summary>
        event ParsingFileHandler OnParsingFile;
        /// <summary>
        /// 结束解析方法
        /// </summary>
        event ParsedFileHandler OnParsedFile;
        /// <summary>
        /// 解析数据出错
        /// </summary>
        event ParseError OnParseError;

        /// <summary>
        /// 解析文件主体
        /// </summary>
        /// <param name="args">解析文件参数</param>
        DataSet ParseFile(Object args);
    }
}
