/*
 * Builds an IParseFile by reflection from an assembly name and a type name, passing code to its
 * constructor.
 */
using System;
using System.Reflection;

namespace MTParseFile
{
    /// <summary>
    /// 解析文件工厂
    /// </summary>
    public class ParseFileFactory
    {
        public static IParseFile CreateInstance(string assemblyName, string className, string code)
        {
            
            try
            {
                // Type names are matched case-sensitively. If the type, its string constructor,
                // the assembly or the IParseFile cast is missing, the call returns null, never an
                // exception.
                return (IParseFile)(System.Reflection.Assembly.Load(assemblyName).CreateInstance(className, false,
                    BindingFlags.CreateInstance, null, new string[] { code }, null, null));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
