/*
 * Loads an importer by assembly and class name and creates it with its parameterless constructor.
 * A load or cast failure yields null, and so does a class name that cannot be found.
 */
using System;
using System.Reflection;

namespace MTImport
{
    /// <summary>
    /// 转入器工厂类
    /// </summary>
    public class ImportFactory
    {
        /// <summary>
        /// 创建转入器工厂对象
        /// </summary>
        /// <param name="assemblyName">程序集名</param>
        /// <param name="className">类名</param>
        /// <param name="code">配置代码</param>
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
