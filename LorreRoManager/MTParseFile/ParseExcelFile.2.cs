/*
 * Parses Import.csv beside the entry executable by opening it in Excel through COM interop and
 * reading the chosen worksheet cell by cell into the base class's DestDS. The field lists are
 * generated from the FileFormat table of a freshly loaded import configuration, and each row's
 * string values go to ParseValue. Progress, completion and fatal errors are raised through
 * ParsingFile, ParsedFile and ParseError(-1); a fatal error returns null. A finally block restores
 * the thread culture and quits Excel on every exit once Excel has been created.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data;
using System.Threading;
using System.Globalization;

using BrasaLor;
using MTImportConfig;

namespace MTParseFile
{
    /// <summary>
    /// 解析Excel文件的类
    /// </summary>
    public class ParseExcelFile : AbstractParseFile
    {
        private string _code;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="code">配置代码</param>
        public ParseExcelFile(string code) : base(code)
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
            string strFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                                          + "\\Import.csv";

            // This check runs before Excel is started, so a missing DataSet never starts an Excel
            // instance.
            if (this.DestDS == null)
            {
                Utility.WriteLog("Parse file create dataset error");
                this.ParseError(-1);
                return null;
            }

            Excel.Application objExcel = new Excel.ApplicationClass();
            // The caller's culture is saved because the retry below may switch it to en-US; the
            // finally block puts it back.
            CultureInfo ciCurr = Thread.CurrentThread.CurrentCulture;

            try
            {
                // Events stay off while the workbook opens and are turned back on once it is
                // loaded.
                objExcel.EnableEvents = false;
                ImportConfigForFile icfConfig = new ImportConfigForFile(_code);
                icfConfig.LoadSettings();

                GenerateConfigFieldList();
                GenerateParamsFieldList(icfConfig.ParamFieldListDS.Tables["FileFormat"]);




                Excel.Workbook objWB = null;

                try
                {
                    // Every optional Open argument is Missing.Value, so Excel applies its own
                    // defaults.
                    objWB = objExcel.Workbooks.Open(strFile,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value);
                }
                catch (Exception)
                {
                    // If the first open throws, it is retried once under the en-US culture. A
                    // second failure goes to the outer catch.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
                    objWB = objExcel.Workbooks.Open(strFile,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value,
                                              Missing.Value);
                }

                objExcel.EnableEvents = true;
                Utility.WriteLog("Parse file read");

                int iSheetIndex = icfConfig.SheetIndex;
                Excel.Worksheet wksSheet;

                // A SheetIndex of 0 or less reads the active sheet; any other value is a 1-based
                // index into Worksheets.
                if (iSheetIndex <= 0)
                {
                    wksSheet = (Excel.Worksheet)objWB.ActiveSheet;
                }
                else
                {
                    wksSheet = (Excel.Worksheet)objWB.Worksheets[iSheetIndex];;
                }

                // ExcelDataStart is the first worksheet row read, counted from 1; for example, 2
                // skips a single header row.
                int iStartLine = icfConfig.ExcelDataStart;
                int iRow = iStartLine;

                // Rows are read from the start row up to the used range's row count. The row and
                // column counts are queried again from Excel on every pass.
                while (iRow <= wksSheet.UsedRange.Rows.Count)
                {
                    string[] strReadLine = new string[wksSheet.UsedRange.Columns.Count];

                    for (int i = 0; i < wksSheet.UsedRange.Columns.Count; i++)
                    {
                        try
                        {
                            // An empty cell has a null Value2, so ToString throws and the cell
                            // becomes an empty string. Numbers arrive as doubles, so a cell
                            // holding 12 gives "12".
                            strReadLine[i] = (((Excel.Range)wksSheet.Cells[iRow, i + 1]).Value2).ToString();
                        }
                        catch (Exception)
                        {
                            strReadLine[i] = "";
                        }
                    }

                    try
                    {
                        // Every row in range is passed on, including rows whose cells are all
                        // empty. A row that makes ParseValue throw is counted as failed and
                        // logged, and the loop still moves to the next row.
                        ParseValue(strReadLine);
                        iSucessLineCount++;
                        this.ParsingFile(iSucessLineCount, iFailedLineCount);
                        Application.DoEvents();
                        iRow++;
                    }
                    catch (Exception exp)
                    {
                        iFailedLineCount++;
                        this.ParsingFile(iSucessLineCount, iFailedLineCount);
                        Utility.WriteLog("Parse file error : line " + Convert.ToString(iSucessLineCount + iFailedLineCount)
                             + " error info :" + exp.Message);
                        Application.DoEvents();
                        iRow++;
                    }
                }

                // The workbook is closed before the totals are logged and reported, and Excel is
                // quit before DestDS is returned.
                objWB.Close(Missing.Value, strFile, Missing.Value);

                Utility.WriteLog("Parse file OK : success " + iSucessLineCount.ToString()
                             + " error " + iFailedLineCount.ToString());

                this.ParsedFile(iSucessLineCount, iFailedLineCount);
                objExcel.Quit();

                return this.DestDS;
            }
            catch (Exception exp)
            {
                Utility.WriteLog("Parse file error : line " + Convert.ToString(iSucessLineCount + iFailedLineCount)
                             + " error info :" + exp.Message);
                objExcel.Quit();
                this.ParseError(-1);
                return null;
            }
            finally
            {
                // This runs after both the success and the failure paths. It restores the saved
                // culture, quits Excel, drops the reference and forces a garbage collection.
                Thread.CurrentThread.CurrentCulture = ciCurr;
                objExcel.Quit();
                objExcel = null;
                GC.Collect();
            }
        }

        #endregion
    }
}
