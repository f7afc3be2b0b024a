/*
 * Passes a value through unchanged and only supplies a fallback when it is null or empty: "0" for
 * fields typed integer or double, and an empty string otherwise.
 */
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;
using System.Data;
using MTImportConfig;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 标准列运算符类，属于标准转换
    /// </summary>
    [AttributeForDataGridView(false, false)]
    public class StandardRegular : MTImportConfig.Regular.IRegular 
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
        /// 执行标准正则运算子，transfer_predict,display,budget_quantity,print_flag,
        /// group_code,soh_quantity字段使用
        /// </summary>
        /// <param name="fieldValue">待解析的字段值</param>
        /// <param name="fieldEntity">FieldEntity实例</param>
        /// <returns>返回解析结果</returns>
        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            // The match is case-sensitive, so a FieldType of "Integer" falls to the default branch
            // and an empty value stays empty.
            switch (fieldEntity.FieldType)
            {
                case "integer":
                case "double":
                    // A missing cell reaches here as "" from ParseValue, so an absent numeric
                    // column becomes "0" rather than an empty string.
                    if (fieldValue == null || fieldValue.ToString() == "")
                    {
                        return "0";
                    }
                    else
                    {
                        // No numeric check is made, so "12.5" for an integer field is returned as
                        // "12.5".
                        return fieldValue;
                    }
                default:
                    if (fieldValue == null || fieldValue.ToString() == "")
                    {
                        // Null becomes "" as well, so neither branch ever returns null.
                        return "";
                    }
                    else
                    {
                        return fieldValue;
                    }
            }
        }

        #region private const variable

        /// <summary>
        /// The tooltip text is looked up by key once per instance.
        /// </summary>
        private string _toolTip = MulUtilty.GetPrompt("Str_StandardRegularToolTip");
        #endregion
    }
}
