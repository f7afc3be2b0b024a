/*
 * A field rule that returns "1" for any value except one: for a boolean field whose value equals
 * Description (ignoring case), it returns "0".
 */
using System;
using System.Data;

using BrasaLor;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 剔除指定值的所有记录
    /// </summary>
    [MTImportConfig.Regular.RegularAttribute.AttributeForDataGridView(true, false)]
    public class StueckRegular : IRegular
    {
        private string _toolTip = MulUtilty.GetPrompt("Str_StueckRegularToolTip");
        private string _description;

        /// <summary>
        /// 正则处理说明，字段描述应考虑保存多国语言内容  
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary> 
        /// 正则处理描述，字段描述应考虑保存多国语言内容,
        /// 目前导出配置界面对之进行了处理，不支持换行
        /// </summary>
        public string ToolTip
        {
            get { return _toolTip; }
        }

        /// <summary>
        /// 在数据进入数据库之前的正则改变函数
        /// </summary>
        /// <param name="fieldValue">待处理的列值</param>
        /// <param name="fieldEntity">列配置实体</param>
        /// <param name="dataSet">此次导入的数据</param>
        /// <returns></returns>
        public string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet)
        {
            // The type name is prefixed and lowercased to compare with "system.boolean". So
            // FieldType "Boolean" matches, but "bool" becomes "system.bool" and does not.
            string fieldType = "system." + fieldEntity.FieldType;
            if (fieldType.ToLower() != typeof(bool).ToString().ToLower())
            {
                return "1"; 
            }

            // For example, with Description "no", the value "No" gives "0" and "yes" gives "1".
            if (fieldValue.ToLower() == Description.ToLower())
            {
                return "0";
            }
            return "1";
        }
    }
}
