using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BrasaLor;
using LorreRoConfiguration;
using LorreRoManager;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Lays the shipped settings anew in the program folder (beside the runner) before each test and
    /// gives each test a folder of its own for source files.
    /// </summary>
    public abstract class ProgramFolderTest : IDisposable
    {
        protected static readonly string Dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        protected readonly string Work = Path.Combine(Path.GetTempPath(), "lorrero-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Messages = new List<string>();

        protected ProgramFolderTest()
        {
            foreach (string file in new[] { "LorreRo.config", "ParseParam.xml", "Config/Config.ini", "FieldList/FieldList.xml" })
            {
                File.Copy(Path.Combine(Dir, "shipped", Path.GetFileName(file)), Path.Combine(Dir, file), true);
            }
            foreach (string file in new[] { "Import.csv", "Export_PLU.csv", "Export_ET.csv", "LorreRo.log" })
            {
                File.Delete(Path.Combine(Dir, file));
            }
            Directory.CreateDirectory(Work);
        }

        public virtual void Dispose()
        {
            Directory.Delete(Work, true);
        }

        protected static void SetIni(string key, string value)
        {
            Utility.WriteIniData("Import", key, value, Utility.sConfigPath);
        }

        protected static void SetConfig(string section, string key, string value)
        {
            ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, section, new GeneralConfigElement(key, value));
        }

        /// <summary>
        /// Writes a source file and points the local fetch at it.
        /// </summary>
        protected string Source(string name, string text)
        {
            string path = Path.Combine(Work, name);
            File.WriteAllText(path, text);
            SetIni("SourceFileName", path);
            return path;
        }

        /// <summary>
        /// Runs the import of a code as the import window does, collecting what it reports.
        /// </summary>
        protected bool RunImport(string code = "BSoft")
        {
            IImportManager manager = ImportManagerFactory.CreateInstace(code);
            manager.OnNotify += (sender, e) => Messages.Add(e.ErrorInfo != "" ? e.ErrorInfo : e.ProcessInfo);
            return manager.Execute(null);
        }

        protected static string[] Export(string table)
        {
            string path = Path.Combine(Dir, "Export_" + table + ".csv");
            return File.ReadAllText(path).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
