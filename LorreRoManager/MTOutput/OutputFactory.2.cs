/*
 * Loads an output component by assembly and class name and creates it with its parameterless
 * constructor. A load or cast failure yields null, and so does a class name that cannot be found.
 */
using System;
using System.Reflection;

namespace MTOutput
{
    /// <summary>
    /// 输出数据工厂类
    /// </summary>
    public class OutputFactory
    {
        /// <summary>
        /// 创建输出对象
        /// </summary>
        /// <param name="assemblyName">程序集名</param>
        /// <param name="className">类名</param>
        /// <param name="code">配置代码</param>
        public static IOutput CreateInstance(string assemblyName, string className, string code)
        {
            try
            {
                return (IOutput)Assembly.Load(assemblyName).CreateInstance(className);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
