/*
 * Rewrites a text cell as a yyyy-MM-dd HH:mm:ss date for a DateTime field, parsing it by en-US
 * conventions. A field of another type, or text that does not parse, returns the DateTime.MinValue
 * string instead, so callers always get a formatted date.
 */
using System;
using System.Globalization;
using MTImportConfig.Regular.RegularAttribute;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false, false)]
    public class DateTimeRegular : IRegular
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

        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_DateTimeRegularToolTip");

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
            // A FieldType of "DateTime" in any case becomes "system.datetime", which matches
            // System.DateTime.
            if (type.ToLower() != typeof(System.DateTime).ToString().ToLower())
                return DateTime.MinValue.ToString(@"yyyy-MM-dd HH:mm:ss");
            try
            {
                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                // Parsing is month-first under en-US, so "3/4/2020 5:06 PM" is read as 4 March
                // 2020 at 17:06.
                return DateTime.Parse(fieldValue, culture).ToString(@"yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
                // Any parse failure, including a null or empty fieldValue, falls back to the
                // MinValue string rather than throwing.
                return DateTime.MinValue.ToString(@"yyyy-MM-dd HH:mm:ss");
            }
            
        }
    }
}
