/*
 * Turns an integer field value into a price by moving its decimal point left by the number of
 * places held in Description. Input that fails to parse is returned unchanged.
 */
using System;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false,false)]
    public class Price2Regular : IRegular
    {
        private string _toolTip=BrasaLor.MulUtilty.GetPrompt("Str_PriceRegularToolTip");
        private string _description;
        /// <summary>
        /// 描述（保留小数点位数）
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                try
                {
                    // Only integer text is kept, so "2" stays "2" and anything else becomes "0".
                    // This keeps the Convert.ToInt32 call in Execue from failing on a value that
                    // was set here.
                    _description = int.Parse(value).ToString();
                }
                catch (Exception)
                {
                    _description = "0";
                }
              
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, System.Data.DataSet dataSet)
        {
            try
            {
                int value = int.Parse(fieldValue);
                int floatNum = Convert.ToInt32(_description);
                // For example, fieldValue "12345" with Description "2" gives 12345 / 10^2 =
                // 123.45.
                double price = value / Math.Pow(10, floatNum);
                return price.ToString();
            }
            catch (Exception)
            {
                return fieldValue;
            }
        }
    }
}
