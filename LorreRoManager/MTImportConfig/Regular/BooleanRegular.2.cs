/*
 * Maps a text value to "1" or "0" for boolean fields: the field must be typed boolean, and the
 * value counts as true only when it equals the configured description, ignoring case.
 */
using System;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;
using System.Data;
using MTImportConfig;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 布尔运算符列运算符类，属于标准转换
    /// </summary>
    [AttributeForDataGridView(true, false)]
    public class BooleanRegular : MTImportConfig.Regular.IRegular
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
        /// 执行布尔正则运算子，display,print_flag字段使用
        /// </summary>
        /// <param name="fieldValue">待解析的字段值</param>
        /// <param name="fieldEntity">FieldEntity实例</param>
        /// <returns>返回解析结果</returns>
        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            // FieldType "Boolean" becomes "system.Boolean", which lowercases to "system.boolean",
            // the lowercased name of typeof(Boolean). A type such as "char" fails the check and
            // yields "0".
            string type = "system." + fieldEntity.FieldType;
            if (type.ToLower() != typeof(Boolean).ToString().ToLower())
            {
                return "0";
            }

            // Description is set from FieldRegularDesc just before each call, so with "Y" there,
            // "y" gives "1" and "N" gives "0".
            return (fieldValue.ToLower() == Description.ToLower()) ? "1" : "0";
        }

        #region private const variable

        private string _toolTip = MulUtilty.GetPrompt("Str_BooleanRegularToolTip");
        #endregion
    }
}
