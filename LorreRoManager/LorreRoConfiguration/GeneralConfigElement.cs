/*
 * Configuration element with a required key attribute and a required value attribute. Both are
 * kept in the base element's property store rather than in fields, and Key is marked as the
 * element's key.
 */
using System.Configuration;

namespace LorreRoConfiguration
{
	public sealed class GeneralConfigElement:AbstractConfigElement
	{
        /// <summary>
        /// 用于构建Xml序列化器需要一个无参构造函数
        /// </summary>
        public GeneralConfigElement()
        {
        }

        public GeneralConfigElement(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
