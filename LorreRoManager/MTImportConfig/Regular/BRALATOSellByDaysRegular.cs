/*
 * Decodes a packed four-digit value. The first two digits are a number and the last two pick the
 * scale: 00 returns the number as it is, and 01 returns it times 30.
 */
using System;
using MTImportConfig.Regular.RegularAttribute;
using System.Data;
using MTImportConfig.Regular;



namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false, false)]
    public class BRALATOSellByDaysRegular : IRegular
    {
        private string _description = null;

        #region IRegular 成员

        public string Description
        {
            set
            {
                _description = value;
            }
            get
            {
                return _description;
            }
        }

        private string _toolTip = BrasaLor.MulUtilty.GetPrompt("Str_BRALATOSellByDaysRegularToolTip");

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }



        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            // For example, "1200" gives "12". "601" pads to "0601" and gives "180". "0602" comes
            // back padded. Null becomes "0000" and gives "0". Input longer than four characters is
            // returned unchanged, and non-digits make Convert throw, since nothing here catches
            // it.
            fieldValue = (fieldValue ?? String.Empty).PadLeft(4, '0');

            if (fieldValue.Length == 4)
            {
                if (Convert.ToInt16(fieldValue.Substring(2)) == 0)
                {
                    return Convert.ToInt32(fieldValue.Substring(0, 2)).ToString();
                }
                else if (Convert.ToInt16(fieldValue.Substring(2)) == 1)
                {
                    return (Convert.ToInt32(fieldValue.Substring(0, 2)) * 30).ToString();
                }
            }

            return fieldValue;
        }

        #endregion
    }
}
