/*
 * Turns a text cell into "1" or "0" for a boolean field. A value equal to Description, ignoring
 * case, gives "1"; anything else gives "0". Description must be set before Execue runs.
 */
using MTImportConfig.Regular.RegularAttribute;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(true, false)]
    public class BooleanRegular : IRegular
    {
        private string _description;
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
        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_BooleanRegularToolTip");

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }
        public string Execue(string fieldValue, FieldEntity fieldEntity, System.Data.DataSet dataSet)
        {
            string type = "system." + fieldEntity.FieldType;
            // FieldType must name the type without its namespace, in any case. For example,
            // "boolean" becomes "system.boolean" and matches typeof(bool). Any other type always
            // yields "0".
            if (type.ToLower() != typeof(bool).ToString().ToLower())
                return "0";

            if (fieldValue.ToLower() == Description.ToLower())
                return "1";
            return "0";

        }
    }
}
