/*
 * Holds one key/value pair of a configuration section. Key is marked as the element key, so
 * ConfigCollection indexes elements by it; lookups such as config["ImportManagerAssembly"].Value
 * in ImportManagerFactory resolve through it. Both attributes are required when the section is
 * read.
 */
using System.Configuration;

namespace LorreRoConfiguration
{
    /// <summary>
    /// 配置节通用元素类
    /// </summary>
    public sealed class GeneralConfigElement : AbstractConfigElement
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneralConfigElement()
            : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="key">名</param>
        /// <param name="value">值</param>
        public GeneralConfigElement(string key, string value)
        {
            // Both setters write into the base element's property bag under the "key" and "value"
            // attribute names.
            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// 键
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get
            {
                return (string)(base["key"]);
            }
            set
            {
                base["key"] = value;
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get
            {
                return (string)(base["value"]);
            }
            set
            {
                base["value"] = value;
            }
        }
    }
}
