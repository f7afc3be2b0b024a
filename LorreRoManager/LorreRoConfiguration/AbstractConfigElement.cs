/*
 * Serves as the base class for configuration elements. ElementKey uses reflection to find the
 * property whose ConfigurationProperty attribute is marked IsKey and returns that property's value
 * as a string. The serialization and modification overrides only forward to ConfigurationElement.
 */
using System.Configuration;
using System.Reflection;
using System.Xml;

namespace LorreRoConfiguration
{
    /// <summary>
    /// 節抽象類
    /// </summary>
    /// <remarks>節對象集合中的子項（可繼承此類完成自定義元素定義）</remarks>
    public abstract class AbstractConfigElement : ConfigurationElement
{
    /// <summary>
    /// 獲取節配置元素的鍵的屬性值
    /// </summary>
    public string ElementKey
    {
        get
        {
            // The properties are walked in reflection order, and the first one with IsKey true
            // wins; for ClassConfigElement that is Name. Null means no property is marked as the
            // key.
            PropertyInfo[] propertys = this.GetType().GetProperties();
            object[] atts;

            foreach (PropertyInfo info in propertys)
            {
                atts = info.GetCustomAttributes(typeof(System.Configuration.ConfigurationPropertyAttribute), true);
                if (atts != null)
                {
                    foreach (object att in atts)
                    {
                        if (((System.Configuration.ConfigurationPropertyAttribute)att).IsKey)
                        {
                            return info.GetValue(this, null).ToString();
                        }
                    }
                }
            }
            return null;
        }
    }

    #region 重載

    /// <summary>
    /// 重載反序列化
    /// </summary>
    /// <param name="reader">XML讀取器</param>
    /// <param name="serializeCollectionKey">是否序列化集合關鍵字</param>
    protected override void DeserializeElement(System.Xml.XmlReader reader, bool serializeCollectionKey)
    {
        // These overrides call straight through to the base class and change nothing, but they
        // give subclasses a place to hook in.
        base.DeserializeElement(reader, serializeCollectionKey);
    }

    protected override bool SerializeElement(System.Xml.XmlWriter writer, bool serializeCollectionKey)
    {
        return base.SerializeElement(writer, serializeCollectionKey);
    }

    protected override bool IsModified()
    {
        return base.IsModified();
    }

    #endregion
}
}
