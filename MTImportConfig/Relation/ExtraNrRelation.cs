/*
 * Picks the extra text number for the last PLU row. When the last ET row has a non-empty part_
 * column and its Extra_Text_Nr equals the field default, the PLU number is returned; otherwise the
 * PLU row's own Extra_Text_Nr is returned.
 */
using System.Data;

namespace MTImportConfig.Relation
{
    public class ExtraNrRelation : IRelation
    {
        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            var etTable = dataSet.Tables["ET"];
            var pluTable = dataSet.Tables["PLU"];
            // Both the ET and PLU tables must hold at least one row, because only their last rows
            // are read.
            var plu_nr = pluTable.Rows[pluTable.Rows.Count - 1]["plu_nr"].ToString();
            var hasETPart = false;
            foreach (DataColumn column in etTable.Columns)
            {
                // The name check is a case-insensitive substring match, so a column such as
                // "Spare_Part_X" also counts.
                if (column.ColumnName.ToLower().Contains("part_") &&
                     etTable.Rows[etTable.Rows.Count - 1][column].ToString() != "")
                {
                    hasETPart = true;
                    break;
                }
            }
            if ((hasETPart == true) &&
                (etTable.Rows[etTable.Rows.Count - 1]["Extra_Text_Nr"].ToString() == fieldEntity.FieldDefault))
            {
                return plu_nr;
            }

            return pluTable.Rows[pluTable.Rows.Count - 1]["Extra_Text_Nr"].ToString();

        }
    }
}
