/*
 * Parses Import.csv beside the entry executable into the base class's DestDS. Each line is either
 * split on a configured separator or cut into fixed-width fields. The field lists come from the
 * base class, fed with the FileFormat table of the import configuration, and each line's values go
 * to ParseValue. Per-line progress is raised through ParsingFile and the totals through
 * ParsedFile; a fatal error raises ParseError(-1) and returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Data;
using System.Windows.Forms;

using MTImportConfig;
using BrasaLor;

namespace MTParseFile
{
    /// <summary>
    /// 解析CSV文件的类
    /// </summary>
    public class ParseCSVFile : AbstractParseFile
    {
        private string _code;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="code">配置代码</param>
        public ParseCSVFile(string code) : base(code)
        {
            _code = code;
        }

        #region IParseFile 成员

        /// <summary>
        /// 解析文件主体
        /// </summary>
        /// <param name="args">解析文件参数</param>
        public override DataSet ParseFile(Object args)
        {
            Int64 iSucessLineCount = 0;
            Int64 iFailedLineCount = 0;
            string strFileName = args.ToString();

            try
            {
                string strFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Import.csv";
                string sReadLine = "";
                // A missing target DataSet is fatal: it is logged and reported before any file is
                // opened.
                if (this.DestDS == null)
                {
                    Utility.WriteLog("Parse file create dataset error");
                    this.ParseError(-1);
                    return null;
                }

                ImportConfigForFile icfConfig = new ImportConfigForFile(_code);
                icfConfig.LoadSettings();

                // The field lists are built before reading because the fixed-width branch needs
                // the FieldLength values in ParamsFieldList.
                GenerateConfigFieldList();
                GenerateParamsFieldList(icfConfig.ParamFieldListDS.Tables["FileFormat"]);


                StreamReader sr = new System.IO.StreamReader(strFile, Encoding.Default);

                int iStartLine = icfConfig.CSVDataStart;
                for (int i = 1; i < iStartLine; i++)
                {
                    if (!sr.EndOfStream)
                    {
                        sReadLine = sr.ReadLine();
                    }
                }

                string strSeperator = icfConfig.Seperator;

                while (!sr.EndOfStream)
                {
                    sReadLine = sr.ReadLine();

                    // Empty lines are skipped and count as neither success nor failure.
                    if (!String.IsNullOrEmpty(sReadLine))
                    {
                        string[] append;

                        if (icfConfig.UseSeperator)
                        {
                            // A separator stored as the two characters backslash and t becomes a
                            // real tab, so "\t" in the settings splits tab-separated lines.
                            strSeperator = strSeperator.Replace("\\t", "\t");
                            append = sReadLine.Split(new string[] { strSeperator }, StringSplitOptions.None);
                        }
                        else
                        {
                            // Fixed-width mode: each field takes FieldLength characters from the
                            // front of the remaining line. Once the line runs short, that field
                            // gets what is left and later fields get empty strings. For example,
                            // lengths 3, 2, 4 on "ABCDEFG" give "ABC", "DE" and "FG".
                            append = new string[ParamsFieldList.Length];
                            for (int i = 0; i < ParamsFieldList.Length; i++)
                            {
                                if (sReadLine.Length < ParamsFieldList[i].FieldLength)
                                {
                                    append[i] = sReadLine.Substring(0, sReadLine.Length);
                                    sReadLine = sReadLine.Remove(0, sReadLine.Length);
                                }
                                else
                                {
                                    append[i] = sReadLine.Substring(0, ParamsFieldList[i].FieldLength);
                                    sReadLine = sReadLine.Remove(0, ParamsFieldList[i].FieldLength);
                                }
                            }
                        }

                        try
                        {
                            // A line that makes ParseValue throw is counted as failed and logged
                            // with its position among the non-empty data lines. Parsing then
                            // continues with the next line.
                            ParseValue(append);
                            iSucessLineCount++;
                            this.ParsingFile(iSucessLineCount, iFailedLineCount);
                            Application.DoEvents();
                        }
                        catch (Exception exp)
                        {
                            iFailedLineCount++;
                            this.ParsingFile(iSucessLineCount, iFailedLineCount);
                            Utility.WriteLog("Parse file error : line " + Convert.ToString(iSucessLineCount + iFailedLineCount)
                                 + " error info :" + exp.Message);
                            Application.DoEvents();
                        }
                    }
                }
                sr.Close();

                // AcceptChanges marks the rows just added as unchanged before the DataSet is
                // returned.
                DestDS.AcceptChanges();

                this.ParsedFile(iSucessLineCount, iFailedLineCount);
                Utility.WriteLog("Parse file OK : success " + iSucessLineCount.ToString()
                             + " error " + iFailedLineCount.ToString());
                return this.DestDS;
            }
            catch (Exception exp)
            {
                // Any other error, such as a missing file, is logged with the count of lines
                // handled so far and ends in null.
                Utility.WriteLog("Parse file error : line " + Convert.ToString(iSucessLineCount + iFailedLineCount)
                             + " error info :" + exp.Message);
                this.ParseError(-1);
                return null;
            }
        }

        #endregion


    }
}
