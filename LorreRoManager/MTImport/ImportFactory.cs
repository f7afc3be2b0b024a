/*
 * Loads an assembly by name and creates the named class with its default constructor. It returns
 * null when loading throws, the type is missing, or the type is not an IImport.
 */
using System;
using System.Reflection;

namespace MTImport
{
	/// <summary>
	/// ImportFactory工廠類
	/// </summary>
    public class ImportFactory
    {
		/// <summary>
		/// 根據程序集的類創建一個IImport的實例
		/// </summary>
		/// <param name="assemblyName">程序集名稱</param>
		/// <param name="className">類名稱</param>
    	/// <returns>IImport</returns>
    	public static IImport CreateInstance(string assemblyName, string className,string code)
        {
            try
            {
                return Assembly.Load(assemblyName).CreateInstance(className) as IImport;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
