/*
 * Reads, writes and removes configuration sections whose entries are elements of type T, in any
 * exe-style .config file opened through ExeConfigurationFileMap. Each overload without a file name
 * builds a default path and hands off to the overload that takes a path. The default path is the
 * location of the assembly running this code plus ".config", so "Lib.dll" becomes
 * "Lib.dll.config". Every call opens the file afresh and keeps no state between calls. Reads
 * expect the section to be a ConfigSection<T>, and writes create that section when it is absent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

using LorreRoConfiguration.Exceptions;

namespace LorreRoConfiguration
{
	/// <summary>
    /// ConfigManager   封装常用的ConfigManager操作
	/// </summary>
    public class ConfigManager<T> where T : AbstractConfigElement, new()
	{
        public static void RemoveSection(string section)
        {
            // The default path is the .config file beside the assembly that holds this class.
            string FName = System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
            RemoveSection(FName, section);
        }

        public static void RemoveSection(string fileName, string section)
        {
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = fileName;
                // ConfigurationUserLevel.None opens the named file itself, with no per-user layer
                // over it.
                Configuration mappedConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                // Removal only changes the in-memory Configuration until Save writes it back. Any
                // failure in opening, removing or saving is caught and dropped, so the caller gets
                // no sign that nothing changed.
                mappedConfig.Sections.Remove(section);
                mappedConfig.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
            }
        }

        #region 读一个 section
        /// <summary>
        /// 用于根据section名称获取整个section
        /// </summary>
        /// <param name="section">section名称</param>
        /// <returns>配置文件中的section分组</returns>
        public static ConfigCollection<T> ReadSection(string section)
        {
            string FName = System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
            return ReadSection(FName, section);
        }

        /// <summary>
        /// 用于根据section名称获取整个section
        /// </summary>
        /// <param name="fileName">配置文件名称包括路径</param>
        /// <param name="section">section名称</param>
        /// <returns>配置文件中的section分组</returns>
        public static ConfigCollection<T> ReadSection(string fileName,string section)
        {
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = fileName;
                Configuration mappedConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                ConfigurationSection configSection = mappedConfig.GetSection(section);
                // GetSection gives null for an unknown name, and the cast keeps null. Reading
                // Configs then throws, and the general catch below reports it as
                // SectionNotExistException. A section of another type fails the cast and is
                // reported the same way.
                ConfigSection<T> myConfigSection = (ConfigSection<T>)configSection;
                return myConfigSection.Configs;
            }
            catch (ConfigurationErrorsException ex)
            {
                // Malformed or unreadable file contents surface as ConfigurationErrorsException
                // and are rewrapped as ConfigFileErrorException, with the original as the inner
                // exception.
                throw new ConfigFileErrorException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new SectionNotExistException(ex.Message, ex);
            }
        }
        #endregion

        #region 读一个 T
        /// <summary>
        /// 根据Section和Key的名字获取某一个config项目
        /// </summary>
        /// <param name="section">section名称</param>
        /// <param name="key">key名称</param>
        /// <returns>配置文件中的某一个项目</returns>
        public static T ReadConfig(string section, string key)
        {
            string FName = System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
            return ReadConfig(FName, section, key);
        }

        /// <summary>
        /// 根据Section和Key的名字获取某一个config项目
        /// </summary>
        /// <param name="fileName">配置文件名称包括路径</param>
        /// <param name="section">section名称</param>
        /// <param name="key">key名称</param>
        /// <returns>配置文件中的某一个项目</returns>
        public static T ReadConfig(string fileName, string section, string key)
        {
            // Failures are mapped as in ReadSection: file errors become ConfigFileErrorException,
            // and everything else, including a missing section, becomes SectionNotExistException.
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = fileName;
                Configuration mappedConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);                
                ConfigurationSection configSection = mappedConfig.GetSection(section);
                ConfigSection<T> myConfigSection = (ConfigSection<T>)configSection;
                ConfigCollection<T> myConfigCollection = myConfigSection.Configs;
                return myConfigCollection[key];
            }
            catch (ConfigurationErrorsException ex)
            {
                throw new ConfigFileErrorException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new SectionNotExistException(ex.Message, ex);
            }
        }
        #endregion

        #region 写一个 T
        /// <summary>
        /// 根据section名和包含在其中键值对的信息去保存一个config设置
        /// </summary>
        /// <param name="section">section名称</param>        
        /// <param name="configElement">config设置信息</param>
        public static void WriteConfig(string section, T configElement)
        {
            string FName = System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
            // Writes without protection; the next overload is the same but lets the caller ask for
            // encryption.
            WriteConfig(FName, section, configElement, false);
        }

        public static void WriteConfig(string section, T configElement, bool isProtected)
        {
            string FName = System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
            WriteConfig(FName, section, configElement, isProtected);
        }

        /// <summary>
        /// 根据section名和包含在其中键值对的信息去保存一个config设置
        /// </summary>
        /// <param name="fileName">配置文件名称包括路径</param>
        /// <param name="section">section名称</param>        
        /// <param name="configElement">config设置信息</param>
        public static void WriteConfig(string fileName, string section, T configElement)
        {
            WriteConfig(fileName, section, configElement, false);
        }

        /// <summary>
        /// 根据section名和包含在其中键值对的信息去保存一个config设置
        /// </summary>
        /// <param name="fileName">配置文件名称包括路径</param>
        /// <param name="section">section名称</param>        
        /// <param name="configElement">config设置信息</param>
        public static void WriteConfig(string fileName, string section, T configElement, bool isProtected)
        {
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = fileName;
                Configuration mappedConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                //加上强类型转化                
                ConfigSection<T> myConfigSection = (ConfigSection<T>)mappedConfig.Sections[section];
                // Sections[section] is null when the file has no section of that name. In that
                // case a new ConfigSection<T> holding only this element is registered under the
                // name.
                if (myConfigSection == null)
                {
                    myConfigSection = new ConfigSection<T>();
                    myConfigSection.Configs.Add(configElement);
                    mappedConfig.Sections.Add(section, myConfigSection);                    
                }
                else
                {
                    // Whether an existing element is replaced in place or appended depends on how
                    // ConfigCollection's Contains and IndexOf match elements.
                    if (myConfigSection.Configs.Contains(configElement))
                    {
                        myConfigSection.Configs[myConfigSection.Configs.IndexOf(configElement)] = configElement;
                    }
                    else
                    {
                        myConfigSection.Configs.Add(configElement);
                    }
                }
                if (isProtected)
                {
                    // The section is marked for the RSA protected-configuration provider, so its
                    // contents are stored encrypted when the file is saved.
                    myConfigSection.SectionInformation.ProtectSection("RsaProtectedConfigurationProvider");                    
                }
                myConfigSection.SectionInformation.ForceSave = false;                
                // ConfigurationSaveMode.Full writes every property of the sections, not only the
                // changed ones.
                mappedConfig.Save(ConfigurationSaveMode.Full);                
            }
            catch (Exception ex)
            {
                // Every failure here is rewrapped as ConfigFileErrorException, including a section
                // of another type under the same name.
                throw new ConfigFileErrorException(ex.Message, ex);
            }
        }
        #endregion
	}
}
