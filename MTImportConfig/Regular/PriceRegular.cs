/*
 * Scales an integer field value down by a power of ten, with Description holding the number of
 * decimal places. The Description setter keeps only a whole-number string, and Execue returns the
 * input unchanged when it cannot convert it.
 */
namespace MTImportConfig.Regular
{
    using System;
    using System.Data;

    [RegularAttribute.AttributeForDataGridView(true, false)]
    public class PriceRegular : IRegular
    {
        private string _description;

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                try
                {
                    // "02" is stored as "2"; text that does not parse, or null, is stored as "0".
                    this._description = int.Parse(value).ToString();
                }
                catch (Exception)
                {
                    this._description = "0";
                }
            }
        }

        public string ToolTip
        {
            get
            {
                return this._toolTip;
            }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            try
            {
                int value = int.Parse(fieldValue);
                // Before Description is set, _description is null and Convert.ToInt32 gives 0, so
                // the value is divided by 1.
                int digits = Convert.ToInt32(this._description);
                // Example: value 12345 with digits 2 gives 12345 / 100 = 123.45.
                double result = value / System.Math.Pow(10.0, (double) digits);
                return result.ToString();
            }
            catch (Exception)
            {
                // Text that is not an integer, or is out of int range, comes back as it was.
                return fieldValue;
            }
        }

        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_PriceRegularToolTip");
    }
}
