/*
 * Turns a four-digit code into a count of days. The first two digits are a count and the last two
 * a unit: 00 keeps the count as days and 01 multiplies it by 30. Other inputs are returned after
 * padding.
 */
namespace MTImportConfig.Regular
{
    using System;
    using System.Data;

    [RegularAttribute.AttributeForDataGridView(false, false)]
    public class BRALATOSellByDaysRegular : IRegular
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
                this._description = value;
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
            // Null becomes "0000" and short input is padded, so "301" becomes "0301"; input longer
            // than four characters skips both branches.
            fieldValue = (fieldValue ?? string.Empty).PadLeft(4, '0');
            if (fieldValue.Length == 4)
            {
                // Examples: "1200" gives "12", "0601" gives "180", and "0602" matches neither unit
                // and is returned as "0602".
                if (Convert.ToInt16(fieldValue.Substring(2)) == 0)
                {
                    return Convert.ToInt32(fieldValue.Substring(0, 2)).ToString();
                }
                if (Convert.ToInt16(fieldValue.Substring(2)) == 1)
                {
                    return (Convert.ToInt32(fieldValue.Substring(0, 2)) * 30).ToString();
                }
            }
            return fieldValue;
        }

        /// <summary>
        /// Read once for each instance, when it is created.
        /// </summary>
        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_BRALATOSellByDaysRegularToolTip");
    }
}
