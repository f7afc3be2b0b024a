/*
 * Two field conversion rules, each taking raw text and returning converted text through Execue.
 * The sell-by rule reads a four-digit code: a two-digit count followed by a unit flag, where
 * months become 30-day blocks. The price rule divides an integer price by ten raised to the power
 * held in Description, whose setter forces an integer string.
 */
using System;
using BrasaLor;
using System.Data;

namespace MTImportConfig.Regular
{
    [RegularAttribute.AttributeForDataGridView(false, false)]
    public class BRALATOSellByDaysRegular : IRegular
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
        private string _toolTip = MulUtilty.GetPrompt("Str_BRALATOSellByDaysRegularToolTip");
        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            //原来要求计算4位数，编辑框输入也是4位；后来改为"天数＋0或1"形式

            fieldValue = (fieldValue ?? string.Empty).PadLeft(4, '0');

            // Values longer than four characters skip conversion and come back unchanged. A
            // trailing pair other than 00 or 01 also falls through, so "0071" is returned as is.
            if (fieldValue.Length == 4)
            {
                //天为单位, 去整数天数，直接计算
                if (Convert.ToInt16(fieldValue.Substring(2)) == 0)
                {
                    // Example: "1500" means 15 days and is returned as "15", without the leading
                    // zero.
                    return Convert.ToInt32(fieldValue.Substring(0, 2)).ToString();
                }
                //月为单位，计算出有多少整数天
                else if (Convert.ToInt16(fieldValue.Substring(2)) == 1)
                {
                    // Example: "0201" means 2 months, so 2 * 30 = 60.
                    int days = Convert.ToInt32(fieldValue.Substring(0, 2)) * 30;
                    return days.ToString();
                }
            }

            return fieldValue;
        }

        #endregion
    }

    [RegularAttribute.AttributeForDataGridView(true, false)]
    public class PriceRegular : IRegular
    {
        private string _toolTip = MulUtilty.GetPrompt("Str_PriceRegularToolTip");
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
                try
                {
                    // Parsing and reprinting normalises the text, so "02" becomes "2". Anything
                    // that is not an integer, including null, becomes "0".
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

        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            try
            {
                int price = int.Parse(fieldValue);
                int fix = Convert.ToInt32(_description);
                // Example: price "12345" with Description "2" gives 12345 / 10^2 = 123.45,
                // formatted in the current culture. An unset Description converts to 0, giving a
                // divisor of 1. A non-integer price returns the input.
                double result = price / Math.Pow(10, fix);
                return result.ToString();
            }
            catch (Exception)
            {
                return fieldValue;
            }
        }

        #endregion
    }
}
