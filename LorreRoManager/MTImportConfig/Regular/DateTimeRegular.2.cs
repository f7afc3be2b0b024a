/*
 * Rewrites a date text in the "yyyy-MM-dd HH:mm:ss" form for fields typed datetime, reading it
 * with US conventions. A wrong type or unreadable text gives DateTime.MinValue in that same form.
 */
using System;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;
using System.Data;
using MTImportConfig;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 日期列运算符类，属于标准转换
    /// </summary>
    [AttributeForDataGridView(false, false)]
    public class DateTimeRegular : MTImportConfig.Regular.IRegular
    {
        #region variables

        /// <summary>
        /// 备注
        /// </summary>
        private string _description;

        /// <summary>
        /// 正则列的备注
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// 正则列的提示
        /// </summary>
        public string ToolTip
        {
            get { return _toolTip; }
        }

        #endregion

        /// <summary>
        /// 执行日期正则运算子，start_date,end_date字段使用
        /// </summary>
        /// <param name="fieldValue">待解析的字段值</param>
        /// <param name="fieldEntity">FieldEntity实例</param>
        /// <returns>返回解析结果</returns>
        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            string type = "system." + fieldEntity.FieldType;
            // Only FieldType "datetime", in any letter case, passes, since "system." plus the type
            // is compared lowercased against "system.datetime".
            if (type.ToLower() != typeof(DateTime).ToString().ToLower())
            {
                // MinValue, with year 0001, is the result for every failure, so every path returns
                // a string in the same format.
                return DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
            }

            try
            {
                #region 2007/1/2 11:22:55

                //MM/dd/yyyy hh:mm:ss
                //MM/dd/yyyy HH:mm:ss
                //      hh:mm    (am/pm)
                //      HH:mm    (24时制)
                //yyyy-MM:dd hh:mm:ss
                //yyyy-MM-dd HH:mm:ss

                //就这么几种情况了

                #endregion

                System.IFormatProvider format = new System.Globalization.CultureInfo("en-US", true);

                // The en-US culture reads slashed dates month first, so "1/2/2007 13:05:00"
                // becomes "2007-01-02 13:05:00".
                DateTime time = DateTime.Parse(fieldValue, format);

                // "HH" is the 24-hour clock, so 13:05 stays "13:05".
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
                // Empty, null or unparsable text lands here, because Parse throws for each of
                // them.
                return DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        #region private const variable

        /// <summary>
        /// The tooltip text is fetched by key when each instance is created.
        /// </summary>
        private string _toolTip = MulUtilty.GetPrompt("Str_DateTimeRegularToolTip");
        #endregion
    }
}
