using System.Xml;
using System.Configuration;

namespace LorreRoConfiguration
{
    /// <summary>
    /// 通用配置节类
    /// </summary>
    /// <typeparam name="T">通用配置节元素</typeparam>
    public sealed class ConfigSection<T> : ConfigurationSection where T : AbstractConfigElement, new()
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigSection() : base() { }

        /// <summary>
        /// 通用配置节和元素的集合
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ConfigCollection<T> Configs
        {
            get
            {
                // The empty name with IsDefaultCollection lets entries sit directly inside the
                // section tag, without a wrapper element.
                return (ConfigCollection<T>)base[""];
            }
        }

        /// <summary>
        /// 析构配置文件流
        /// </summary>
        /// <param name="reader">配置文件流对象</param>
        protected override void DeserializeSection(XmlReader reader)
        {
            // Both overrides only delegate to the base. They are the place to change how the
            // section is read or written.
            base.DeserializeSection(reader);
        }

        /// <summary>
        /// 序列化配置文件流
        /// </summary>
        /// <param name="parentElement">父节点</param>
        /// <param name="name">游标</param>
        /// <param name="saveMode">存储方法</param>
        /// <returns>序列化好的配置文件流</returns>
        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            return base.SerializeSection(parentElement, name, saveMode);
        }
    }
}
