using System.Data;

namespace MTImportConfig.Relation
{
    /// <summary>
    /// 关联关系的配置接口
    /// </summary>
    public interface IRelation
    {
        /// <summary>
        /// 实施
        /// </summary>
        /// <param name="dataSet">当前数据集</param>
        /// <param name="fieldEntity">字段值</param>
        /// <returns>返回关联数据值</returns>
        string Execue(DataSet dataSet, FieldEntity fieldEntity);
    }
}
