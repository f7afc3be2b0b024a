using System.Data;

namespace MTImportConfig.Regular
{
    /// <summary>
    /// 业务逻辑验证接口类
    /// </summary>
    public interface IRegular
    {
        /// <summary>
        /// 设置或获取相关描述
        /// </summary>
        string Description
        {
            // Holds the rule's parameter text. Setters may normalize it, e.g. PriceRegular stores
            // "0" for non-integers.
            set;
            get;
        }

        /// <summary>
        /// 获取工具栏提示
        /// </summary>
        string ToolTip
        {
            get;
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet);
    }
}
