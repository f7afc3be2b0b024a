/*
 * Loads an assembly by name and creates the named class with its default constructor. It returns
 * null when loading throws, the type is missing, or the type does not implement IOutput.
 */
using System;
using System.Reflection;

namespace MTOutput
{
    /// <summary>
    /// OutputFactory工廠類
    /// </summary>
    public class OutputFactory
    {
        /// <summary>
        /// 根據程序集的類創建一個Output實現的實例
        /// </summary>
        /// <param name="assemblyName">程序集名稱</param>
        /// <param name="className">方法名稱</param>
        /// <returns>IOutput</returns>
        public static IOutput CreateInstance(string assemblyName, string className, string code)
        {
            try
            {
                return Assembly.Load(assemblyName).CreateInstance(className) as IOutput;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
