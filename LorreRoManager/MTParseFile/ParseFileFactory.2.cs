/*
 * Loads an assembly by name and creates className through a constructor taking the code string,
 * returned as IParseFile. Any failure, including a wrong type or an unknown class name, yields
 * null.
 */
using System;
using System.Reflection;

using BrasaLor;
namespace MTParseFile
{
    public class ParseFileFactory
    {
        public static IParseFile CreateInstance(string assemblyName, string className, string code)
        {
            try
            {
                Assembly myAssembly = Assembly.Load(assemblyName);
                string myName = className;
                IParseFile myParse = (IParseFile)myAssembly.CreateInstance(myName, false, BindingFlags.CreateInstance, null, new Object[] { code }, null, null);
                return myParse;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
