/*
 * Builds either a configuration form or an IImportConfig for a section code. It reads that section
 * of Utility.ConfigFile as GeneralConfigElement entries. One entry names an assembly to load and
 * another names the type to create, and the type is constructed with the code as its single
 * argument. Failures yield null: the form path also shows the message in a message box, while the
 * config path stays silent.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using LorreRoConfiguration;
using BrasaLor;

namespace MTImportConfig
{
    public class ImportConfigFactory
    {
        /// <summary>
        /// 创建配置主窗体
        /// </summary>
        /// <param name="code">配置段</param>
        /// <returns></returns>
        public static Form CreateForm(string code)
        {
            try
            {
                ConfigCollection<GeneralConfigElement> Configs = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, code);
                Assembly myAssembly = Assembly.Load(Configs["ConfigFormAssembly"].Value);
                string myName = Configs["ConfigForm"].Value; ;
                // CreateInstance looks for a constructor taking one string, and the name must
                // match the type's full name exactly because ignoreCase is false. An unknown type
                // name makes CreateInstance return null, and that null is returned.
                Form myForm = (Form)myAssembly.CreateInstance(myName, false, BindingFlags.CreateInstance, null, new Object[] { code }, null, null);
                return myForm;
            }
            catch (Exception ex) //捕捉异常
            {
                MessageBox.Show(ex.Message.ToString());
                return null;
            }
        }

        /// <summary>
        /// 创建导入配置
        /// </summary>
        /// <param name="code">配置段</param>
        /// <returns></returns>
        public static IImportConfig CreateConfig(string code)
        {
            try
            {
                ConfigCollection<GeneralConfigElement> Configs = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, code);
                // Uses the keys ConfigAssembly and ConfigClassName, separate from the form's keys,
                // so the form and the config object can live in different assemblies.
                Assembly myAssembly = Assembly.Load(Configs["ConfigAssembly"].Value);
                string myName = Configs["ConfigClassName"].Value; ;
                IImportConfig myImportConfig = (IImportConfig)myAssembly.CreateInstance(myName, false, BindingFlags.CreateInstance, null, new Object[] { code }, null, null);
                return myImportConfig;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
