/*
 * Creates an import manager chosen by configuration. The section for the given code supplies an
 * assembly name and a class name, and that class is built with the code as its only constructor
 * argument.
 */
using System;
using System.Reflection;
using LorreRoConfiguration;
using BrasaLor;

namespace LorreRoManager
{
    public class ImportManagerFactory
    {
        public static IImportManager CreateInstace(string code)
        {
            try
            {
                //获取
                ConfigCollection<GeneralConfigElement> generalConfig = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, code);

                Assembly assembly = Assembly.Load(generalConfig["ImportManagerAssembly"].Value);

                // The class needs a constructor that takes one string. If it does not implement
                // IImportManager, the as-cast gives null.
                return assembly.CreateInstance(generalConfig["ImportManagerClassName"].Value, false, BindingFlags.CreateInstance, null, new string[] { code }, null, null) as IImportManager;

            }
            catch (Exception)
            {
                // Any failure in reading the section, loading the assembly or constructing the
                // class gives null, so callers must check the result.
                return null;
            }
        }
    }
}
