/*
 * Typed wrapper over the .NET configuration element collection, so a config section can hold a
 * list of AbstractConfigElement subclasses. The base class builds each entry through
 * CreateNewElement and keys it by GetElementKey. The public members pass straight through to the
 * protected Base* methods, so entries can be looked up, added and removed by index, by key or by
 * the element itself.
 */
using System.Configuration;

namespace LorreRoConfiguration
{
    /// <summary>
    /// The new() constraint is what lets CreateNewElement build an empty T while the configuration
    /// reader fills in a section.
    /// </summary>
    public sealed class ConfigCollection<T> : ConfigurationElementCollection where T : AbstractConfigElement, new()
    {

        public ConfigCollection() { }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        /// <summary>
        /// The ElementKey is the key that the string indexer and both Remove overloads look entries
        /// up by.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).ElementKey;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        /// <summary>
        /// With BasicMap, entries are written as child tags named Element, not through
        /// add/remove/clear directives.
        /// </summary>
        protected override string ElementName
        {
            get { return "Element"; }
        }

        public new int Count
        {
            get { return base.Count; }
        }

        public T this[int index]
        {
            get { return (T)BaseGet(index); }
            // Replaces the entry in place: with three entries, setting this[1] removes the old
            // item at 1, then inserts the new value at 1, so Count stays 3.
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
        /// /重载索引器
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public T this[string Name]
        {
            get { return (T)BaseGet(Name); }
        }

        public int IndexOf(T config)
        {
            return BaseIndexOf(config);
        }

        public void Add(T config)
        {
            BaseAdd(config);
        }

        public void Remove(T config)
        {
            // Checks that the element is present, then removes it by its key, not by reference.
            if (BaseIndexOf(config) >= 0)
            {
                BaseRemove(config.ElementKey);
            }
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Remove(string name)
        {
            BaseRemove(name);
        }

        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// 判断是否存在，方法重载
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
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
