using System;
using System.Configuration;

namespace LorreRoConfiguration
{
    /// <summary>
    /// 通用配置节集合类
    /// </summary>
    public sealed class ConfigCollection<T> : ConfigurationElementCollection where T : AbstractConfigElement, new()
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigCollection() : base() { }

        /// <summary>
        /// 创造新元素
        /// </summary>
        /// <returns>新创建的元素</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // Creating elements as T is why T needs a parameterless constructor.
            return new T();
        }

        /// <summary>
        /// 获取配置元素
        /// </summary>
        /// <param name="element">配置元素</param>
        /// <returns>键值</returns>
        protected override Object GetElementKey(ConfigurationElement element)
        {
            T config = (T)element;
            // ElementKey is what the string indexer and Remove look elements up by.
            return config.ElementKey;
        }

        /// <summary>
        /// 集合类型
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // BasicMap means child elements are plain entries, with no add/remove/clear
                // directives.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        /// <summary>
        /// 元素名
        /// </summary>
        protected override string ElementName
        {
            get
            {
                // Child tags inside the section must be named Element.
                return "Element";
            }
        }

        /// <summary>
        /// 集合元素数量
        /// </summary>
        public new int Count
        {
            get
            {
                return base.Count;
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index">位置</param>
        /// <returns>视图元素</returns>
        public new T this[int index]
        {
            get
            {
                return (T)BaseGet(index);
            }
            // Any element already at index is removed first, so the new one takes the same
            // position.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="Name">元素标识</param>
        /// <returns>视图元素</returns>
        public new T this[string Name]
        {
            get
            {
                // Returns null when no element has that key.
                return (T)BaseGet(Name);
            }
        }

        /// <summary>
        /// 得到元素位置
        /// </summary>
        /// <param name="config">配置节元素</param>
        /// <returns>相应序号</returns>
        public int IndexOf(T config)
        {
            return BaseIndexOf(config);
        }

        /// <summary>
        /// 增加元素
        /// </summary>
        /// <param name="config">配置节元素</param>
        public void Add(T config)
        {
            BaseAdd(config);
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="config">配置节元素</param>
        public void Remove(T config)
        {
            // Does nothing when the element is not in the collection. Otherwise it removes by
            // ElementKey.
            if (BaseIndexOf(config) >= 0)
                BaseRemove(config.ElementKey);
        }

        /// <summary>
        /// 根据位置删除元素
        /// </summary>
        /// <param name="index">元素位置</param>
        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        /// <summary>
        /// 根据唯一属性删除元素
        /// </summary>
        /// <param name="name">元素标识</param>
        public void Remove(string name)
        {
            BaseRemove(name);
        }

        /// <summary>
        /// 清楚元素集合
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }
        
        /// <summary>
        /// 判断是否包括集合元素
        /// </summary>
        /// <param name="config">元素对象</param>
        public bool Contains(T config)
        {
            if (IndexOf(config) < 0)
            {
                return false;
            }
            return true;
        }

    }
}
