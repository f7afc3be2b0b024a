/*
 * Builds an import manager from configuration. It reads the section named by the code, loads the
 * assembly listed there and creates the listed class, passing the code to its constructor. Any
 * failure yields null.
 */
using System;
using System.Reflection;
using LorreRoConfiguration;

namespace LorreRoManager
{
    /// <summary>
    /// 管理器工厂类
    /// </summary>
    public class ImportManagerFactory
    {
        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="code">配置代码</param>
        public static IImportManager CreateInstace(string code)
        {
            try
            {
                ConfigCollection<GeneralConfigElement> config = ConfigManager<GeneralConfigElement>.ReadSection(BrasaLor.Utility.ConfigFile, code);
                // Both keys must be present in the section. A missing key makes the indexer return
                // null, and the property access then throws into the catch.
                return (IImportManager)Assembly.Load(config["ImportManagerAssembly"].Value).
                        CreateInstance(config["ImportManagerClassName"].Value, false, BindingFlags.CreateInstance, null, new object[] { code }, null, null);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
