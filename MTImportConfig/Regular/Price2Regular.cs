/*
 * Turns an integer field value into a decimal by dividing it by ten to the power stored in
 * Description, which the setter forces to an integer string. For example, Description "2" turns
 * "1234" into 12.34, formatted with the current culture. Any parse failure returns the input
 * unchanged.
 */
using System;
using System.Data;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false, false)]
    public class Price2Regular : IRegular
    {
        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                try
                {
                    // Stores the value as a normalised integer string, so "007" becomes "7"; null,
                    // non-numeric or overflowing input is stored as "0".
                    _description = int.Parse(value).ToString();
                }
                catch(Exception)
                {
                    _description = "0";
                }
            }
        }

        private string _toolTip = MulUtilty.GetPrompt("Str_PriceRegularToolTip");

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            try
            {
                int price = int.Parse(fieldValue);
                int digitsParm = Convert.ToInt32(_description);
                // The divisor is a double, so the fraction is kept; a negative digit count
                // multiplies instead, so "-2" turns 1234 into 123400.
                double tempPrice = price / (Math.Pow(10, digitsParm));

                return tempPrice.ToString();
            }
            catch (Exception)
            {
                return fieldValue;
            }
        }
    }
}
