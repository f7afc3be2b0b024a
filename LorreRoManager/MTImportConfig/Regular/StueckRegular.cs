/*
 * Maps a field value to "0" or "1". Only a field whose type is bool is tested: it yields "0" when
 * its value equals Description, ignoring case, and "1" otherwise. Any other field type yields "1".
 */
using BrasaLor;
using System.Data;
using System;

namespace MTImportConfig.Regular
{
    [RegularAttribute.AttributeForDataGridView(true, false)]
    public class StueckRegular : IRegular
    {
        private string _description;



        #region IRegular Members

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        private string _toolTip = MulUtilty.GetPrompt("Str_StueckRegularToolTip");
        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            // Example: FieldType "Boolean" gives "system.Boolean", which matches typeof(bool),
            // "System.Boolean", once both are lowercased.
            string fieldValueType = "system." + fieldEntity.FieldType;
            if (fieldValueType.ToLower() != typeof(bool).ToString().ToLower())
            {
                return "1";
            }

            if (fieldValue.ToLower() == Description.ToLower())
            {
                return "0";
            }
            else
            {
                return "1";
            }
        }

        #endregion
    }
}
