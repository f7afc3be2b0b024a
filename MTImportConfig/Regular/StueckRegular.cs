/*
 * Maps a field to "0" or "1": every non-boolean field gives "1", and a boolean field gives "0"
 * only when its value matches Description, ignoring case.
 */
using System;
using System.Data;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(true, false)]
    public class StueckRegular : IRegular
    {        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _toolTip = MulUtilty.GetPrompt("Str_StueckRegularToolTip");

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            string fieldType = "system." + fieldEntity.FieldType;

            // typeof(bool) prints as "System.Boolean", so a FieldType of "boolean" in any case,
            // such as "Boolean", passes this check.
            if (fieldType.ToLower() != typeof(bool).ToString().ToLower()) return "1";
            // Both fieldValue and Description must be non-null here.
            if (fieldValue.ToLower() == Description.ToLower())
                return "0";
            else return "1";
        }
    }
}
