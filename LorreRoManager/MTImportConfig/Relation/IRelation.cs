namespace MTImportConfig.Relation
{
    /// <summary>
    /// Derives one field's value from the tables in the data set, returned as text.
    /// </summary>
    public interface IRelation
    {
        /// <summary>
        /// 关系处理接口
        /// </summary>
        /// <param name="dataSet">表数组</param>
        /// <param name="fieldEntity"></param>
        /// <returns></returns>
        string Execue(System.Data.DataSet dataSet, FieldEntity fieldEntity);
    }
}
