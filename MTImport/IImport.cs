namespace MTImport
{
    /// <summary>
    /// 说明：导入接口
    /// </summary>
    public interface IImport
    {
        /// <summary>
        /// 从本地或服务器端导入资料文档.
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns>根据具体实现的抽象方法不同,返回的结果内容也有不同.</returns>
        object Import(object args);
    }
}
