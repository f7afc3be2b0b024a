/*
 * Writes each table of the DataSet to Export_<TableName>.csv next to the entry assembly, using a
 * separator read from the ini. ET and PLU tables are skipped when their flags are off. PLU tables
 * get every column, while other tables get only a fixed set of columns. The method returns false
 * for fewer than two tables or any exception inside the loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;

namespace MTOutput
{
    /// <summary>
    /// 輸出到文件的類
    /// </summary>
    public class OutputCSVFile : IOutput
    {
        #region IOutput 成員
		
		/// <summary>
		/// 輸出dataSet
		/// </summary>
		/// <param name="dataSet">dataSet</param>
		/// <returns>是否輸出成功</returns>
		public bool Output(DataSet dataSet)
		{
            //如果數據為空則返回失敗
            if (dataSet.Tables.Count <= 1)
            {
                // A set with zero or one table counts as a failure, and no file is touched.
                return false;
            }

            //獲得當前目錄
            string curPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_";

            //如果文件存在則刪除文件
            File.Delete(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_PLU.csv");
            // These deletes run outside the try, so an exception from them propagates to the
            // caller rather than returning false.
            File.Delete(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Export_ET.csv");
            string sConfigPath = BrasaLor.Utility.sConfigPath;
            // "," is used when the key is missing.
            string strSplit = BrasaLor.Utility.ReadIniData("Import", "ExportSplit", ",", sConfigPath);
            // A literal backslash-t in the ini becomes a real tab character.
            strSplit = strSplit.Replace("\\t", "\t");

            try
            {
                //遍歷輸出文件
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    // A table that is switched off is skipped before its file is created, so no
                    // file of its name is left.
                    if (dataTable.TableName.ToUpper() == "ET" && BrasaLor.Utility.HasET == false)
                        continue;
                    // The flags were set by the ImportManagerForFile constructor from its field
                    // list.
                    if (dataTable.TableName.ToUpper() == "PLU" && BrasaLor.Utility.HasPLU == false)
                        continue;
                    //定義FileStream對象
                    using (FileStream fsWrite = new FileStream(curPath + dataTable.TableName + ".csv", FileMode.Create))
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            System.Text.StringBuilder row = new StringBuilder();

                            foreach (DataColumn column in dataTable.Columns)
                            {
                                // Embedded double quotes are doubled; Enclose puts a value that
                                // holds the separator or a quote in quotes.
                                string tmpstr = dataRow[column].ToString().Replace("\"", "\"\"");
                                // PLU rows write every column; other tables write only
                                // extra_text_nr, departmentno and part_a through part_d, and drop
                                // the rest.
                                if (dataTable.TableName.ToUpper() == "PLU")
                                {
                                    if (column.ColumnName.ToLower() == "vk_preis" || column.ColumnName.ToLower() == "vk_preis2")
                                    {
                                        if (tmpstr != "")
                                        {
                                            try
                                            {
                                                // Prices are parsed and printed again in the current
                                                // culture, so with a dot decimal "1.50" becomes
                                                // "1.5"; text that does not parse is written
                                                // unchanged.
                                                row.AppendFormat("{0}" + strSplit, Enclose(double.Parse(tmpstr).ToString(), strSplit));
                                            }
                                            catch
                                            {
                                                row.AppendFormat("{0}" + strSplit, Enclose(tmpstr, strSplit));
                                            }
                                        }
                                        else row.AppendFormat("{0}" + strSplit, Enclose(tmpstr, strSplit));
                                    }
                                    else row.AppendFormat("{0}" + strSplit, Enclose(tmpstr, strSplit));
                                }
                                else
                                    if (column.ColumnName.ToLower() == "extra_text_nr" || column.ColumnName.ToLower() == "departmentno")
                                    {
                                        row.AppendFormat("{0}" + strSplit, Enclose(tmpstr, strSplit));

                                    }
                                    else if (column.ColumnName.ToLower() == "part_a" || column.ColumnName.ToLower() == "part_b" || column.ColumnName.ToLower() == "part_c" || column.ColumnName.ToLower() == "part_d")
                                    {
                                        // Part columns get the "<p font=0>" prefix before Enclose
                                        // checks them.
                                        row.AppendFormat("{0}" + strSplit, Enclose("<p font=0>" + tmpstr, strSplit));
                                    }
                            }

                            // The trailing separator is cut off, so "a,b," becomes "a,b". A row
                            // that wrote no column makes this Remove throw, and Output then
                            // returns false.
                            string rowStr = row.ToString().Remove(row.ToString().Length - strSplit.Length);
                            rowStr += "\n";
                            // Each line ends in "\n" and is encoded with the system default code
                            // page.
                            fsWrite.Write(Encoding.Default.GetBytes(rowStr), 0, Encoding.Default.GetByteCount(rowStr));
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
		}

        #endregion

        /// <summary>
        /// Puts a field that holds the separator or a quote in quotes, so it stays one column.
        /// </summary>
        private static string Enclose(string field, string split)
        {
            // For example, with "," as separator, a,b becomes "a,b"; an input of 5" was already
            // doubled to 5"" and becomes "5""".
            if ((split.Length > 0 && field.Contains(split)) || field.Contains("\""))
            {
                return "\"" + field + "\"";
            }
            return field;
        }
    }
}
