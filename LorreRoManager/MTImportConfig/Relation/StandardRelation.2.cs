/*
 * Returns a related value for a field. It scans the tables in order, takes the first column whose
 * name exactly equals FieldName, and returns that column's value from the table's last row. With
 * no match it returns an empty string.
 */
using System.Data;
using MTImportConfig.Relation;

namespace MTImportConfig.Relation
{
    public class StandardRelation : IRelation
    {
        #region IRelation 成员

        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            foreach (DataTable dt in dataSet.Tables)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName == fieldEntity.FieldName)
                    {
                        // If the matching table has no rows, the index is -1 and this line throws.
                        return dt.Rows[dt.Rows.Count - 1][dc].ToString();
                    }
                }
            }
            return "";
        }

        #endregion
    }
}
