/*
 * Builds configuration forms and IImportConfig objects by reflection. Each method reads the
 * section named by code from Utility.ConfigFile, loads the assembly named in it, and creates the
 * named class with code as its only constructor argument. Any failure gives null.
 */
namespace MTImportConfig
{
    using LorreRoConfiguration;
    using BrasaLor;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public class ImportConfigFactory
    {
        public static Form CreateForm(string code)
        {
            Form form;
            try
            {
                ConfigCollection<GeneralConfigElement> configCollection = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, code);
                Assembly assembly = Assembly.Load(configCollection["ConfigFormAssembly"].Value);
                string configFormClass = configCollection["ConfigForm"].Value;
                // The class needs a constructor taking one string; if the type name is not found,
                // CreateInstance returns null instead of throwing.
                return (Form)assembly.CreateInstance(configFormClass, false, BindingFlags.CreateInstance, null, new object[] { code }, null, null);
            }
            catch (Exception exception)
            {
                // The user sees only the message text, then the method returns null.
                MessageBox.Show(exception.Message.ToString());
                form = null;
            }
            return form;
        }

        public static IImportConfig CreateConfig(string code)
        {
            IImportConfig config;
            try
            {
                ConfigCollection<GeneralConfigElement> configCollection = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, code);
                Assembly assembly = Assembly.Load(configCollection["ConfigAssembly"].Value);
                string configClassName = configCollection["ConfigClassName"].Value;
                return (IImportConfig)assembly.CreateInstance(configClassName, false, BindingFlags.CreateInstance, null, new object[] { code }, null, null);
            }
            catch(Exception)
            {
                // No message here: a missing key, an assembly that will not load or a throwing
                // constructor all give null without notice.
                config = null;
            }
            return config;
        }
    }
}
