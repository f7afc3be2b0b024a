/*
 * Describes a configuration element that names an assembly and a class, keyed by Name. All three
 * values are stored in the base ConfigurationElement indexer, under the same names as their
 * attributes.
 */
using System.Configuration;

namespace LorreRoConfiguration
{
/// <summary>
/// Class配置類
/// </summary>
public sealed class ClassConfigElement : AbstractConfigElement
{
    /// <summary>
    /// 缺省構造函數
    /// </summary>
    public ClassConfigElement()
    { }

    /// <summary>
    /// ClassConfigElement構造函數
    /// </summary>
    /// <param name="name">名稱</param>
    /// <param name="assemblyName">程序集</param>
    /// <param name="className">類</param>
    public ClassConfigElement(string name, string assemblyName, string className)
    {
        // The values are set through the indexer, as if they had been read from the config
        // section.
        this.Name = name;
        this.AssemblyName = assemblyName;
        this.ClassName = className;
    }

    /// <summary>
    /// Name屬性
    /// </summary>
    [ConfigurationProperty("Name", IsRequired = true, IsKey = true)]
    public string Name
    {
        // The getter returns whatever the indexer holds for "Name", cast to string.
        get { return (string)this["Name"]; }
        set { this["Name"] = value; }
    }

    /// <summary>
    /// AssemblyName屬性
    /// </summary>
    [ConfigurationProperty("AssemblyName", IsRequired = true)]
    public string AssemblyName
    {
        get { return (string)this["AssemblyName"]; }
        set { this["AssemblyName"] = value; }
    }

    /// <summary>
    /// ClassName屬性
    /// </summary>
    [ConfigurationProperty("ClassName", IsRequired = true)]
    public string ClassName
    {
        get { return (string)this["ClassName"]; }
        set { this["ClassName"] = value; }
    }
}
}
