/*
 * Base class for configuration elements that adds a reflective ElementKey lookup. Its serialize,
 * deserialize and IsModified overrides only defer to ConfigurationElement.
 */
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

namespace LorreRoConfiguration
{
    public abstract class AbstractConfigElement : ConfigurationElement
    {
        /// <summary>
        /// 获取设置元素的主键，此Key从ConfigurationPropertyAttribute.IsKey==true 
        /// 的属性中获取，若没有设置则返回null。与ConfigCollection.GetKeyForItem,
        /// ConfigCollection.BaseGetKey配合用于NameObjectCollectionBase派生类,如:
        /// KeyedCollection,NameValueCollection,NameObjectCollectionBase的派生类。
        /// </summary>
        public string ElementKey
        {
            get
            {
                // Scans the public properties of the runtime type, not the declared base, so keys
                // defined on derived elements are found. Inherited ConfigurationPropertyAttribute
                // instances count too. The first property whose attribute has IsKey set returns
                // its current value as a string. If no property is marked as a key, the result is
                // null. If several are marked, which one wins depends on the order GetProperties
                // returns, and that order is not fixed.
                PropertyInfo[] pis = this.GetType().GetProperties();
                object[] pias;
                foreach (PropertyInfo pi in pis)
                {
                    pias = pi.GetCustomAttributes(typeof(ConfigurationPropertyAttribute), true);
                    if (pias != null)
                    {
                        foreach (object pia in pias)
                        {
                            if (((ConfigurationPropertyAttribute)pia).IsKey)
                            {
                                return pi.GetValue(this, null).ToString();
                            }
                        }
                    }
                }
                return null;
            }
        }

        protected override void DeserializeElement(System.Xml.XmlReader reader, bool serializeCollectionKey)
        {
            base.DeserializeElement(reader, serializeCollectionKey);
        }

        protected override bool SerializeElement(XmlWriter writer, bool serializeCollectionKey)
        {
            return base.SerializeElement(writer, serializeCollectionKey);
        }

        protected override bool IsModified()
        {
            return base.IsModified();
        }
    }
}
