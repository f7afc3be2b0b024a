/*
 * Looks for the first column named exactly FieldName, case-sensitively, taking tables in DataSet
 * order. It returns that column's value from the table's last row, or "" when no column matches.
 */
using System.Data;

namespace MTImportConfig.Relation
{
    /// <summary>
    /// 直接相等的類
    /// </summary>
    public class StandardRelation : IRelation
    {
        /// <summary>
        /// 直接的執行函數
        /// </summary>
        /// <param name="dataSet">數據集</param>
        /// <param name="fieldEntity">實體</param>
        /// <returns>fieldEntity在文件中的值</returns>
        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            //遍歷DataTable
            foreach (DataTable dataTable in dataSet.Tables)
            {
                //遍歷列名
                foreach (DataColumn column in dataTable.Columns)
                {
                    //如果名稱相等
                    if (column.ColumnName == fieldEntity.FieldName)
                    {
                        // Only the last row is read; if the matching table has no rows, the index
                        // is -1 and this throws.
                        return dataTable.Rows[dataTable.Rows.Count - 1][column].ToString();
                    }
                }
            }

            return "";
        }
    }
}
