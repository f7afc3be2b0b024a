/*
 * Parses the file Import.csv beside this assembly into the DataSet built by the base class, using
 * the import settings for the code given to the constructor. Leading lines before the configured
 * data start are skipped. Each non-empty line is then split, either by the configured separator or
 * by fixed field widths, and passed to ParseValue. A failing line is counted and logged, and
 * parsing goes on. A failure of the setup or of reading itself is logged, raises ParseError with
 * -1 and returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;
using MTImportConfig;
using BrasaLor;
using System.Windows.Forms;

namespace MTParseFile
{
    public class ParseCSVFile:AbstractParseFile
    {
         /// <summary>
         /// The base class keeps its code private, so it is stored again here for
         /// ImportConfigForFile.
         /// </summary>
         private string _code;

        public ParseCSVFile(string code):base(code)
        {
            _code = code;
        }

        public override DataSet ParseFile(object args)
        {
            long parsedLineCount = 0;
            long errorLineCount = 0;
            // args is otherwise unused; a null args throws here, outside the try, so the exception
            // reaches the caller.
            args.ToString();
            try
            {
                string fileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Import.csv";
                string tempLine = "";

                //获取DataSet
                if (this.DestDS == null)
                {
                    Utility.WriteLog("Parse file create dataset error"); 
                    this.ParseError(-1);
                    return null;
                }
                //获取ConfigFieldHash
                ImportConfigForFile configFile = new ImportConfigForFile(_code);
                configFile.LoadSettings();
                this.GenerateConfigFieldList();
                this.GenerateParamsFieldList(configFile.ParamFieldListDS.Tables["FileFormat"]);

                StreamReader tempSR = new StreamReader(fileName,Encoding.Default);

                int dataStartLine=configFile.CSVDataStart;
                for (int i = 1; i < dataStartLine; i++)
                {
                    if (!tempSR.EndOfStream)
                    {
                        tempLine = tempSR.ReadLine();
                    }
                }

                string seperatorOriginal = configFile.Seperator;

                while (!tempSR.EndOfStream)
                {
                    tempLine = tempSR.ReadLine();
                    if ( String.IsNullOrEmpty(tempLine))
                    {
                        continue;
                    }

                    string[] resultCells;
                    if (configFile.UseSeperator)
                    {
                        // A separator written in the settings as the two characters backslash and
                        // t is turned into a real tab.
                        seperatorOriginal = seperatorOriginal.Replace(@"\t","\t");
                        resultCells = tempLine.Split(new string[] { seperatorOriginal }, StringSplitOptions.None);
                    }
                    else
                    {
                        resultCells = new string[ParamsFieldList.Length];
                        for (int i = 0; i < ParamsFieldList.Length; i++)
                        {
                           
                            // Without a separator each field takes FieldLength characters from the
                            // front of the line. Once the line runs short, a field gets the rest
                            // and later fields get empty strings. For widths 2, 2 and 4, "ABCDE"
                            // gives "AB", "CD" and "E".
                            if (tempLine.Length < ParamsFieldList[i].FieldLength)
                            {
                                resultCells[i] = tempLine.Substring(0, tempLine.Length);
                                tempLine = tempLine.Remove(0, tempLine.Length);
                            }
                            else
                            {
                                resultCells[i] = tempLine.Substring(0, ParamsFieldList[i].FieldLength);
                                tempLine = tempLine.Remove(0, ParamsFieldList[i].FieldLength);
                            }
                        }
                    }                       

                    try
                    {
                        this.ParseValue(resultCells);
                        parsedLineCount++;
                        ParsingFile(parsedLineCount,errorLineCount );
                        // DoEvents lets the Windows Forms message loop run, so progress handlers
                        // can update the screen during a long parse.
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        errorLineCount ++;
                        ParsingFile(parsedLineCount,errorLineCount);
                        // The logged number counts the non-empty data lines handled so far, not
                        // the line's position in the file.
                        Utility.WriteLog("Parse file error : line " + Convert.ToString(parsedLineCount+errorLineCount) + " error info :" + ex.Message);
                        Application.DoEvents();
                    }
                }
                // AcceptChanges marks all added rows as unchanged before the DataSet is returned.
                this.DestDS.AcceptChanges();
                ParsedFile( parsedLineCount,errorLineCount);
                Utility.WriteLog("Parse file OK : success " + parsedLineCount.ToString() + " error " + errorLineCount.ToString());
                return this.DestDS;
            }
            catch (Exception ex)
            {
                Utility.WriteLog("Parse file error : line " + Convert.ToString(parsedLineCount + errorLineCount) + " error info :" + ex.Message);
                this.ParseError(-1);
                return null;
            }
        }
    }
}
