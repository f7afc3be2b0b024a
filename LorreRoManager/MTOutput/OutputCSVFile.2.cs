/*
 * Writes each table of a data set to its own delimited text file, named Export_ plus the table
 * name plus .csv, beside the running program. The separator is read from Config\Config.ini, and
 * values that contain it are quoted. The ET table is written only when Utility.HasET is set. The
 * method returns true when the loop finishes and false for fewer than two tables or for any
 * exception inside the loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;
using BrasaLor;
using MTImportConfig;

namespace MTOutput
{
    /// <summary>
    /// 输出文件类,目前保存为csv文件
    /// </summary>
    public class OutputCSVFile : IOutput
    {
        #region 方法

        #region 从IOutput接口继承而来
        /// <summary>
        /// 将目标机数据集保存成目标机文件
        /// </summary>
        /// <param name="dataSet">目标机数据集</param>
        /// <returns>保存是否成功</returns>
        public bool Output(DataSet dataSet)
        {
            // Zero or one table returns false before the old export files are deleted, so earlier
            // output is left in place.
            if (dataSet.Tables.Count <= 1)
            {
                return false;
            }

            string destFilePathPreName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_";//目标机文件完整路径名称

            // These deletes sit outside the try, so an error here, such as a locked file, is
            // thrown to the caller instead of giving false.
            File.Delete(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_PLU.csv");
            File.Delete(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_ET.csv");

            #region 获取拆分符定义
            string file = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Config\\Config.ini";
            // A comma is passed as the fallback value, and the two characters \t written in the
            // file are turned into a real tab.
            string exportSplit = Utility.ReadIniData("Import", "ExportSplit", ",", file);
            exportSplit = exportSplit.Replace(@"\t", "\t");
            #endregion

            try
            {
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    // ET is skipped before its file is created, so with HasET false no
                    // Export_ET.csv is left.
                    if (dataTable.TableName.ToUpper() == "ET" && !Utility.HasET)
                    {
                        continue;
                    }

                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream fs = new FileStream(destFilePathPreName + dataTable.TableName + ".csv", FileMode.Create))
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            //2006/12/21 将DataRow转换为符合目标机格式(目前只支持CSV文件)的字符串
                            StringBuilder builder = new StringBuilder();

                            foreach (DataColumn column in dataTable.Columns)
                            {
                                // Quotes are doubled, and a value containing the separator or a
                                // quote is wrapped in quotes, so it stays one column.
                                string value = dataRow[column].ToString().Replace("\"", "\"\"");
                                // With a comma separator, b,c is written as "b,c", and say "hi"
                                // becomes "say ""hi""", while plain abc is left bare.
                                if ((exportSplit.Length > 0 && value.Contains(exportSplit)) || value.Contains("\""))
                                {
                                    value = "\"" + value + "\"";
                                }
                                builder.AppendFormat("{0}" + exportSplit, value);
                            }

                            // Drops the separator appended after the last column and ends the line
                            // with a bare \n; the line is then encoded with Encoding.Default.
                            string writelineString = builder.ToString().Remove(builder.ToString().Length - exportSplit.Length);
                            writelineString += "\n";

                            //2006/12/21 将该字符串写入目标机文件
                            fs.Write(Encoding.Default.GetBytes(writelineString), 0, Encoding.Default.GetByteCount(writelineString));
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Files written before the failure stay on disk.
                return false;
            }
        }

        #endregion

        #endregion
    }
}
