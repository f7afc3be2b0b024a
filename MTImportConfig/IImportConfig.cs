/*
 * Contract for one import configuration named by Code, which ImportConfigFactory.CreateConfig
 * builds by reflection; it gives field lookup by caption or name, load and save, and settings for
 * delay, dialog hiding and parse, output and import types.
 */
namespace MTImportConfig
{
    public interface IImportConfig
    {        
        string Code { get; }
        FieldEntity GetFieldEntityFromFieldCaption(string fieldCaption);
        FieldEntity GetFieldEntityFromFieldName(string fieldName);
        bool LoadSettings();
        bool SaveSettings();
        bool IsDlgHide { get; set; }
        bool IsStartDelay { get; set; }
        int DelayTime { get; set; }
        string ParseMethod { get; set; }
        string OutputMethod { get; set; }
        string ImportMethod { get; set; }
        string OutputAssembly { get; set; }
        string ImportAssembly { get; set; }
        string ParseAssembly { get; set; }
    }
}
