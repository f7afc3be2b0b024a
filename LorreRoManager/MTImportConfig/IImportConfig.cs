/*
 * Describes an import job's settings, identified by Code. It covers loading and saving them, the
 * dialog-hiding and delayed-start options, the method and assembly names for the parse, output and
 * import stages, and lookups of field definitions by caption or by name.
 */
namespace MTImportConfig
{
    public interface IImportConfig
    {
        string Code { get; }
        #region IImportConfig 成员

        bool LoadSettings();
        bool SaveSettings();

        #endregion


        bool IsDlgHide { get; set; }

        bool IsStartDelay { get; set; }

        int DelayTime { get; set; }

        #region attributes
        /// <summary>
        /// Each stage's method name here is paired with an assembly name further down.
        /// </summary>
        string ParseMethod { get; set; }

        string OutputMethod { get; set; }


        string ImportMethod { get; set; }



        string OutputAssembly { get; set; }


        string ImportAssembly { get; set; }


        string ParseAssembly { get; set; }
        #endregion
        /// <summary>
        /// 通过栏位标题获得栏位
        /// </summary>
        /// <param name="fieldCaption">栏位标题</param>
        /// <returns></returns>
        FieldEntity GetFieldEntityFromFieldCaption(string fieldCaption);

        /// <summary>
        /// 通过栏位名称获得栏位
        /// </summary>
        /// <param name="fieldName">栏位名称</param>
        /// <returns></returns>
        FieldEntity GetFieldEntityFromFieldName(string fieldName);
    }
}
