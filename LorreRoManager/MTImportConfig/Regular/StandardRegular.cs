/*
 * Default rule that passes a field value through unchanged. It substitutes a default for null or
 * empty input, chosen by the field's declared type.
 */
using System.Data;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false, false)]
    public class StandardRegular : IRegular
    {

        #region IRegular 成员

        string _description;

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


        string _toolTip = MulUtilty.GetPrompt("Str_StandardRegularToolTip");
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, System.Data.DataSet dataSet)
        {
            switch (fieldEntity.FieldType)
            {
                // For numeric fields a missing value becomes "0", so the value is still a number.
                // For example, "" for a double field gives "0", while "12.5" stays "12.5".
                case "integer":
                case "double":
                    if (fieldValue == null || fieldValue == "")
                        return "0";
                    else
                        return fieldValue;
                // The type match is exact and case-sensitive, so "Integer" or any other type lands
                // here. A null or empty value then becomes an empty string.
                default:
                    if (fieldValue == null || fieldValue == "")
                        return "";
                    else
                        return fieldValue;

            }
        }

        #endregion
    }

}
