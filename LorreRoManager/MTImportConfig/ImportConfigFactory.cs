using System;
using System.Reflection;
using System.Windows.Forms;

namespace MTImportConfig
{
	/// <summary>
	/// ImportConfig工廠類
	/// </summary>
    public class ImportConfigFactory
    {
		/// <summary>
		/// 根據配置標識創建一個窗體的實例
		/// </summary>
		/// <param name="code">配置標識</param>
    	/// <returns>窗體實例</returns>
    	public static Form CreateForm(string code)
        {
            // The section named by code supplies the assembly and form type. The form is built
            // with code as its only constructor argument.
            try
            {
                //讀取配置文件
                LorreRoConfiguration.ConfigCollection<LorreRoConfiguration.GeneralConfigElement> generalConfig = LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.ReadSection(BrasaLor.Utility.ConfigFile, code);

                //程序集
                Assembly configAssembly = Assembly.Load(generalConfig["ConfigFormAssembly"].Value);

                //窗體
                // The "as" cast yields null when the created type is not a Form.
                return configAssembly.CreateInstance(generalConfig["ConfigForm"].Value, false, BindingFlags.CreateInstance, null, new object[] {code}, null, null) as Form;
            }
            catch (Exception err)
            {
                // Errors are shown to the user and null is returned, so callers must check the
                // result.
                MessageBox.Show(err.Message);
                return null;
            }
        }

		/// <summary>
		/// 根據配置標識創建一個ImportConfig的實例
		/// </summary>
		/// <param name="code">配置標識</param>
    	/// <returns>IImportConfig</returns>
    	public static IImportConfig CreateConfig(string code)
        {
            try
            {
                //讀取配置文件
                LorreRoConfiguration.ConfigCollection<LorreRoConfiguration.GeneralConfigElement> generalConfig = LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.ReadSection(BrasaLor.Utility.ConfigFile, code);

                //程序集
                Assembly configAssembly = Assembly.Load(generalConfig["ConfigAssembly"].Value);

                //IImportConfig
                // Any error, or a type that does not implement IImportConfig, ends in null without
                // a message.
                return configAssembly.CreateInstance(generalConfig["ConfigClassName"].Value, false, BindingFlags.CreateInstance, null, new object[] { code }, null, null) as IImportConfig;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
