/*
 * Static helpers that remove, read and write a named section of a .config file, generic over the
 * element type T. Each operation has an overload that defaults the file to the entry assembly's
 * path plus ".config". Every call opens the file afresh through an ExeConfigurationFileMap. A read
 * casts the section to ConfigSection<T> and works on its Configs collection. A write adds or
 * replaces one element and saves the whole file. Failures are handled differently per operation:
 * removal swallows them, reads split them into two exception types, and writes wrap them all in
 * one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace LorreRoConfiguration
{
    /// <summary>
    /// 配置节管理类，用来读写程序中*.config文件的配置。
    /// </summary>
    /// <typeparam name="T">继承自AbstractConfigElement</typeparam>
    public class ConfigManager<T> where T : AbstractConfigElement, new()
    {
        /// <summary>
        /// 移除指定程序中配置文件中的配置节
        /// </summary>
        /// <param name="section">要移除的配置节</param>
        public static void RemoveSection(string section)
        {
            // For example, an entry assembly at C:\app\tool.exe gives C:\app\tool.exe.config.
            string fileName = Assembly.GetEntryAssembly().Location + ".config";
            RemoveSection(fileName, section);
        }
        /// <summary>
        /// 移除自定义文件中指定节中的配置
        /// </summary>
        /// <param name="fileName">需要修改的文件的完整路径</param>
        /// <param name="section">要移除的配置节</param>
        public static void RemoveSection(string fileName, string section)
        {
            // Any failure, including a missing or unreadable file, is silently ignored, so callers
            // cannot tell whether the section was removed.
            try
            {
                ExeConfigurationFileMap cfileMap = new ExeConfigurationFileMap();
                cfileMap.ExeConfigFilename = fileName;
                // With ConfigurationUserLevel.None only the mapped file (merged with machine
                // config) is opened, with no per-user files.
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(cfileMap, ConfigurationUserLevel.None);
                config.Sections.Remove(section);
                config.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 读取配置节(NameObjectCollectionBase的派生类)
        /// </summary>
        /// <param name="section">指定的配置节</param>
        /// <returns>存储在配置文件中的配置节</returns>
        public static ConfigCollection<T> ReadSection(string section)
        {
            string fileName = Assembly.GetEntryAssembly().Location + ".config";
            return ReadSection(fileName, section);
        }

        public static ConfigCollection<T> ReadSection(string fileName, string section)
        {
            try
            {
                ExeConfigurationFileMap cfileMap = new ExeConfigurationFileMap();
                cfileMap.ExeConfigFilename = fileName;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(cfileMap, ConfigurationUserLevel.None);
                // GetSection yields null for an absent section. The cast then passes null through
                // and reading Configs throws, which the general catch reports as
                // SectionNotExistException. A section of another type fails the cast and is
                // reported the same way.
                ConfigurationSection xmlSection = config.GetSection(section);
                ConfigSection<T> Configs = (ConfigSection<T>)xmlSection;
                ConfigCollection<T> myConfigs = Configs.Configs;
            
                return myConfigs;
            }
            catch (ConfigurationErrorsException error)
            {
                throw new Exceptions.ConfigFileErrorException(error.Message, error);
            }
            catch (Exception error)
            {
                throw new Exceptions.SectionNotExistException(error.Message, error);
            }
        }

        public static T ReadConfig(string section, string key)
        {
            string fileName = Assembly.GetEntryAssembly().Location + ".config";
            return ReadConfig(fileName, section, key);
        }

        public static T ReadConfig(string fileName, string section, string key)
        {
            try
            {
                ExeConfigurationFileMap cfileMap = new ExeConfigurationFileMap();
                cfileMap.ExeConfigFilename = fileName;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(cfileMap, ConfigurationUserLevel.None);
                ConfigurationSection xmlSection = config.GetSection(section);
                ConfigSection<T> Configs = (ConfigSection<T>)xmlSection;
                ConfigCollection<T> myConfigs = Configs.Configs;
                // A key with no match in the collection gives whatever the ConfigCollection<T>
                // indexer yields for it.
                return myConfigs[key];
            }
            catch (ConfigurationErrorsException error)
            {
                throw new Exceptions.ConfigFileErrorException(error.Message, error);
            }
            catch (Exception error)
            {
                throw new Exceptions.SectionNotExistException(error.Message, error);
            }
        }

        /// <summary>
        /// 将配置写入默认配置文件中区
        /// </summary>
        /// <param name="section">保存的配置节</param>
        /// <param name="configElement">配置信息</param>
        public static void WriteConfig(string section, T configElement)
        {
            string fileName = Assembly.GetEntryAssembly().Location + ".config";
            WriteConfig(fileName, section, configElement, false);
        }
        public static void WriteConfig(string section, T configElement, bool isProtected)
        {
            string fileName = Assembly.GetEntryAssembly().Location + ".config";
            WriteConfig(fileName, section, configElement, isProtected);
        }

        /// <summary>
        /// 将配置文件写入到配置文件中去,如果已经存在，则覆盖。
        /// </summary>
        /// <param name="fileName">完整的文件路径名，如：c:\log.exe.config</param>
        /// <param name="section">保存的配置节</param>
        /// <param name="configElement">配置信息</param>
        public static void WriteConfig(string fileName, string section, T configElement)
        {
            WriteConfig(fileName, section, configElement, false);
        }
        /// <summary>
        /// Errors of every kind, including a section of another type that fails the cast, surface
        /// as ConfigFileErrorException.
        /// </summary>
        public static void WriteConfig(string fileName, string section, T configElement, bool isProtected)
        {
            try
            {
                ExeConfigurationFileMap cfileMap = new ExeConfigurationFileMap();
                cfileMap.ExeConfigFilename = fileName;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(cfileMap, ConfigurationUserLevel.None);
                ConfigSection<T> configSection = (ConfigSection<T>)(config.Sections[section]);
                // If the section is absent, a new section is created holding just this element and
                // registered under the given name.
                if (configSection == null)//不存在
                {
                    configSection = new ConfigSection<T>();
                    configSection.Configs.Add(configElement);
                    config.Sections.Add(section, configSection);
                }
                else//存在则覆盖
                {
                    // If the collection already holds the element, it is replaced in place at the
                    // same index; otherwise it is appended.
                    if (configSection.Configs.Contains(configElement))
                    {
                        configSection.Configs[configSection.Configs.IndexOf(configElement)] = configElement;
                    }
                    else
                    {
                        configSection.Configs.Add(configElement);
                    }
                }

                if (isProtected)
                {
                    // Marks the section to be written encrypted by the RSA configuration provider
                    // when the file is saved.
                    configSection.SectionInformation.ProtectSection("RsaProtectedConfigurationProvider");
                }
                // The section is written because it was changed, not because of ForceSave. Full
                // mode then writes all of its properties, defaults included.
                configSection.SectionInformation.ForceSave = false;
                config.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception error)
            {
                throw new Exceptions.ConfigFileErrorException(error.Message, error);
            }
        }
    }
}
