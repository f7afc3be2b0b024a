using System;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;
using System.Globalization;
using System.Data;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 日期和時間標則
    /// </summary>
    [AttributeForDataGridView(false, false)]
    public class DateTimeRegular : IRegular
    {
        #region 屬性
        /// <summary>
        /// 規則的描述
        /// </summary>
        private string _description;

        /// <summary>
        /// 規則的描述的getter和setter
        /// </summary>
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

        /// <summary>
        /// 屬性的幫助提示
        /// </summary>
        private string _toolTip = MulUtilty.GetPrompt("Str_DateTimeRegularToolTip");

        /// <summary>
        /// 屬性的幫助提示的getter
        /// </summary>
        /// <remarks>該值可通過常量或字典配置</remarks>
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 執行正則
        /// </summary>
        /// <param name="fieldValue">值</param>
        /// <param name="fieldEntity">實體配置</param>
        /// <param name="dataSet">數據集</param>
        /// <returns>正則後的值</returns>
        public string Execue(string fieldValue, FieldEntity fieldEntity,DataSet dataSet)
        {
            // FieldType is prefixed and compared case-insensitively with "System.DateTime", so
            // "DateTime" and "datetime" both match.
            string fieldType = "system." + fieldEntity.FieldType;

            //判斷類型是否匹配
            if (fieldType.ToLower() != typeof(DateTime).ToString().ToLower())
            {
                // Non-date fields get MinValue, which prints as "0001-01-01 00:00:00".
                return DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
            }

            try
            {
                //定義格式化器
                IFormatProvider format = new CultureInfo("en-US", true);
                // Parsing always uses en-US rules, whatever the thread culture. "03/04/2020" is
                // read as March 4 and printed as "2020-03-04 00:00:00".
                DateTime time = DateTime.Parse(fieldValue, format);
                // HH is the 24-hour clock, so 13:05 prints as 13:05.
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
                // Unparsable text also yields the MinValue string rather than an error.
                return DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        #endregion
    }
}
