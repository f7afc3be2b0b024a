/*
 * Reads rows through Excel automation from a fixed Import.csv beside the executing assembly and
 * hands each row to the base parser, which fills DestDS. The import configuration for the code is
 * loaded first; it picks the sheet and first data row and builds the field lists. The ParsingFile,
 * ParsedFile and ParseError callbacks report progress and outcome. A failing row is counted and
 * logged without stopping the loop, while any other failure returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using BrasaLor;
using System.Reflection;
using Excel;
using System.Threading;
using System.Globalization;

namespace MTParseFile
{
    public class ParseExcelFile : AbstractParseFile
    {
        private string _code;

        /// <summary>
        /// The code is kept here as well as passed to the base, because ParseFile uses it to load
        /// that code's import configuration.
        /// </summary>
        public ParseExcelFile(string code)
            : base(code)
        {
            _code = code;

        }

        public override DataSet ParseFile(object args)
        {
            long rows = 0;
            long errors = 0;

            string currentFile = args.ToString();
            string excelfile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Import.csv";

            // DestDS comes from the base class. Without it there is nothing to fill, so
            // ParseError(-1) is raised before Excel is started.
            if (DestDS == null)
            {
                Utility.WriteLog("Parse file create dataset error");
                ParseError(-1);
                return null;
            }

            Excel.Application exApp = new Excel.Application();
            // The caller's culture is saved so the finally block can restore it after the en-US
            // retry below changes it.
            CultureInfo threadCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                exApp.EnableEvents = false;

                MTImportConfig.ImportConfigForFile importConfigFile = new MTImportConfig.ImportConfigForFile(_code);
                importConfigFile.LoadSettings();
                GenerateConfigFieldList();
                // Both field lists must exist before any row reaches ParseValue. The parameter
                // list comes from the FileFormat table of the loaded settings.
                GenerateParamsFieldList(importConfigFile.ParamFieldListDS.Tables["FileFormat"]);

                Excel.Workbook xlBook = null;
                try
                {
                    xlBook = exApp.Workbooks.Open(excelfile,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (Exception ex)
                {
                    // If the first open throws, the thread culture switches to en-US and the open
                    // is retried once. A second failure drops to the outer catch.
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    xlBook = exApp.Workbooks.Open(excelfile,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                exApp.EnableEvents = true;
                
                Utility.WriteLog("Parse file read");

                int sheetIndex = importConfigFile.SheetIndex;
                Excel.Worksheet xlSheet;
                // A SheetIndex of zero or less means the active sheet; otherwise it is a 1-based
                // index into Worksheets.
                if (sheetIndex <= 0)
                {
                    xlSheet = (Excel.Worksheet)xlBook.ActiveSheet;
                }
                else
                {
                    xlSheet = (Excel.Worksheet)xlBook.Worksheets[sheetIndex];
                }
                
                // ExcelDataStart is a 1-based row number checked against the UsedRange row count.
                // For example, start 2 with 10 used rows reads rows 2 through 10.
                int irow = importConfigFile.ExcelDataStart;
                while (irow <= xlSheet.UsedRange.Rows.Count)
                {
                    string[] rowValue = new String[xlSheet.UsedRange.Columns.Count];
                    for (int j = 0; j < xlSheet.UsedRange.Columns.Count; j++)
                    {
                        try
                        {
                            // Cells are 1-based, hence j + 1. An empty cell has a null Value2, so
                            // ToString throws and the catch stores an empty string.
                            rowValue[j] = ((Excel.Range)xlSheet.Cells.get_Item(irow, j + 1)).Value2.ToString();
                        }
                        catch (Exception)
                        {
                            rowValue[j] = "";
                        }
                    }
                    try
                    {

                        // If ParseValue throws, the row counts as an error. On both paths irow
                        // advances, so the loop cannot stall, and DoEvents keeps the window
                        // responsive between rows.
                        ParseValue(rowValue);
                        rows++;
                        ParsingFile(rows, errors);
                        System.Windows.Forms.Application.DoEvents();
                        irow++;
                    }
                    catch (Exception ex)
                    {
                        errors++;
                        ParsingFile(rows, errors);
                        // rows + errors is the number of rows handled so far, which the log
                        // reports as the line number.
                        Utility.WriteLog("Parse file error : line " + Convert.ToString(rows + errors) + " error info :" + ex.Message);
                        System.Windows.Forms.Application.DoEvents();
                        irow++;
                    }
                }

                xlBook.Close(Missing.Value, excelfile, Missing.Value);
                Utility.WriteLog("Parse file OK : success " + rows.ToString() + " error " + errors.ToString());
                ParsedFile(rows, errors);

                exApp.Quit();
                return DestDS;

            }
            catch (Exception ex)
            {
                // This catch is reached by failures outside the per-row handling, such as loading
                // settings, opening the file or selecting the sheet.
                Utility.WriteLog("Parse file error : line " + Convert.ToString(rows + errors) + " error info :" + ex.Message);
                exApp.Quit();
                this.ParseError(-1);
                return null;
            }
            finally
            {
                // Runs on every path. It restores the caller's culture, quits Excel again and
                // clears the reference before forcing a garbage collection.
                Thread.CurrentThread.CurrentCulture = threadCulture;
                exApp.Quit();
                exApp = null;
                GC.Collect();
            }
        }
    }
}
