/*
 * Rescales an integer field value by a power of ten. Description holds the exponent, normalised to
 * an integer string, and Execue divides the value by ten to that power.
 */
using System;
using MTImportConfig.Regular.RegularAttribute;
using System.Data;
using MTImportConfig.Regular;
using System.Windows.Forms;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(true, false)]
    public class PriceRegular : IRegular
    {
        private string _description = null;

        #region IRegular 成员

        public string Description
        {
            set
            {
                try
                {
                    // Any description that is not an integer, including null, is stored as "0", so
                    // the divisor falls back to 1.
                    _description = Int32.Parse(value).ToString();
                }
                catch (Exception)
                {
                    _description = "0";
                }
            }
            get
            {
                return _description;
            }
        }

        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_PriceRegularToolTip");

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            try
            {
                int iValue = Int32.Parse(fieldValue);
                // Example: value "12345" with Description "2" gives 12345 / 100 = "123.45". An
                // unset Description converts to 0 and returns "12345". A value that is not an
                // integer makes Parse throw and comes back unchanged.
                int iReguParam = Convert.ToInt32(_description);
                return (iValue / Math.Pow(10, iReguParam)).ToString();
            }
            catch (Exception)
            {
                return fieldValue;
            }
        }
        #endregion
    }
}
