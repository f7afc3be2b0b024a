/*
 * Returns the extra-text number for the latest PLU row, using the PLU's own plu_nr when the latest
 * ET row has a filled "part_" column and its Extra_Text_Nr equals the field default.
 */
using System;
using System.Linq;
using System.Data;
namespace MTImportConfig.Relation
{
    public class ExtraNrRelation : IRelation
    {
        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            DataTable ETTable = dataSet.Tables["ET"];
            DataTable PLUTable = dataSet.Tables["PLU"];

            // Only the last row of each table is read, so both tables need at least one row.
            string plu_nr = PLUTable.Rows[PLUTable.Rows.Count - 1]["plu_nr"].ToString();

            bool hasETPart = false;

            foreach (DataColumn colum in ETTable.Columns)
            {
                // Name matching ignores case; one non-empty part column suffices.
                if (colum.ColumnName.ToLower().Contains("part_") && ETTable.Rows[ETTable.Rows.Count - 1][colum].ToString() != "")
                {
                    hasETPart = true;
                    break;
                }
            }

            if (hasETPart && ETTable.Rows[ETTable.Rows.Count - 1]["Extra_Text_Nr"].ToString() == fieldEntity.FieldDefault)
            {
                return plu_nr;
            }
            else
            {
                return PLUTable.Rows[PLUTable.Rows.Count - 1]["Extra_Text_Nr"].ToString();
            }
        }
    }
}
