/*
 * Generic configuration section that gathers its child elements into a typed collection of T. T
 * must derive from AbstractConfigElement and have a parameterless constructor so elements can be
 * created while reading.
 */
using System.Configuration;
using System.Xml;

namespace LorreRoConfiguration
{
    public sealed class ConfigSection<T> : ConfigurationSection where T : AbstractConfigElement, new()
    {
        /// <summary>
        /// The empty property name with IsDefaultCollection places the child elements directly
        /// under the section tag, with no wrapper element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ConfigCollection<T> Configs
        {
            get
            {
                return (ConfigCollection<T>)this[""];
            }
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            base.DeserializeSection(reader);
        }


        protected override string SerializeSection(ConfigurationElement parentElement,
                                                   string name,
                                                   ConfigurationSaveMode saveMode)
        {
            return base.SerializeSection(parentElement, name, saveMode);
        }

    }


}
