/*
 * Returns the last-row value of the first table, in dataset order, that has a column named exactly
 * like the field, or "" when no table has one.
 */
using System.Data;

namespace MTImportConfig.Relation
{
    public class StandardRelation : IRelation
    {
        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            foreach (DataTable dataTable in dataSet.Tables)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (dataColumn.ColumnName == fieldEntity.FieldName)
                    {
                        return dataTable.Rows[dataTable.Rows.Count - 1][dataColumn].ToString();
                    }
                }
            }
            return "";            
        }
    }
}
