using System.Data;

namespace MTImportConfig.Relation
{
    public class ExtraNrRelation : IRelation
    {
        public string Execue(DataSet dataSet, FieldEntity fieldEntity)
        {
            var modifierTab = dataSet.Tables["ET"];
            var dataTableTmp = dataSet.Tables["PLU"];
            // Only the last PLU and ET rows are read, so the row being imported must already be
            // appended; an empty table makes the index -1 and throws.
            var plu_nr = dataTableTmp.Rows[dataSet.Tables["PLU"].Rows.Count - 1]["plu_nr"].ToString();
            var bFlag = false;
            foreach (DataColumn x in modifierTab.Columns)
            {
                if (x.ColumnName.ToLower().Contains("part_") &&
                     modifierTab.Rows[modifierTab.Rows.Count - 1][x].ToString() != "")
                {
                    bFlag = true;
                    break;
                }
            }
            // The PLU number is used only when some part_ column of the last ET row is non-empty
            // and its Extra_Text_Nr equals the field default.
            if ((bFlag == true) &&
                (modifierTab.Rows[modifierTab.Rows.Count - 1]["Extra_Text_Nr"].ToString() == fieldEntity.FieldDefault))
            {
                return plu_nr;
            }

            return dataTableTmp.Rows[dataSet.Tables["PLU"].Rows.Count - 1]["Extra_Text_Nr"].ToString();

        }
    }
}
