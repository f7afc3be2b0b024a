/*
 * Creates an import strategy by loading the named assembly and instantiating className by its full
 * name. A failed load, a failed creation or a failed cast to IImport returns null, so callers must
 * check the result.
 */
using System;
using System.Reflection;

namespace MTImport
{
    /// <summary>
    /// 说明：导入文件类工厂
    /// </summary>
    public class ImportFactory
    {
        /// <summary>
        /// 创建导入文件接口的实例
        /// </summary>
        /// <param name="assemblyName">实现该接口的程序集</param>
        /// <param name="className">实现该接口的类名</param>
        /// <param name="code">配置代码</param>
        /// <returns>导入文件接口的实例</returns>
        public static IImport CreateInstance(string assemblyName, string className, string code)
        {
            try
            {
                return (IImport)Assembly.Load(assemblyName).CreateInstance(className);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
