/*
 * Configures a file-based import unit by overlaying stored settings on hardcoded defaults. Some
 * settings come from a section named by the unit code and the rest from a shared "File" section.
 * The constructor reads a field library XML beside the entry assembly, loads those settings, then
 * fills FieldList with localized captions from that library. LoadSettings and SaveSettings move
 * the parse-parameter DataSet between memory and _paramFile, passing it through DeleteNull, which
 * refreshes captions and drops rows with an empty caption. The lookup methods scan the field
 * library and build FieldEntity objects or validators by creating types from the LorreRoManager
 * assembly by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using BrasaLor;

namespace MTImportConfig
{
    /// <summary>
    /// File导入配置器
    /// </summary>
    public class ImportConfigForFile : IImportConfig
    {
        #region 成员变量

        /// <summary>
        /// Replaced by the constructor argument; it names the configuration section read and
        /// written for the per-unit settings.
        /// </summary>
        private string _code = "File";

        #region 系统默认配置

        /// <summary>
        /// These six assembly and class names have no public setter; they change only in
        /// LoadGeneralSettings and are written back by SaveGeneralSettings.
        /// </summary>
        private string _configFormAssembly = "LorreRoManager";
        private string _configForm = "MTImportConfig.FrmImportConfigForFile";

        private string _configAssembly = "LorreRoManager";
        private string _configClassName = "MTImportConfig.ImportConfigForFile";

        private string _importManagerAssembly = "LorreRoManager";
        private string _importManagerClassName = "LorreRoManager.ImportManagerForFile";

        private string _importAssembly = "LorreRoManager";

        private string _outputAssembly = "LorreRoManager";

        private string _parseAssembly = "LorreRoManager";

        /// <summary>
        /// Stored in the unit's own section, unlike the parse, backup and data-start settings,
        /// which live in the shared "File" section.
        /// </summary>
        private string _importMethod = "Local";

        private string _outputMethod = "MTOutput.OutputCSVFile";

        private string _parseMethod = "MTParseFile.ParseExcelFile";

        /// <summary>
        /// Parsed with Convert.ToInt32 in LoadGeneralSettings; a non-numeric stored value throws
        /// there, and the swallowed exception leaves every field after it at its previous value.
        /// </summary>
        private int _delayTime = 30;

        private string _bakFolder = @"C:\Bak";

        /// <summary>
        /// A relative path resolves against the process working directory when read or written;
        /// LoadSettings falls back to the executable's folder if reading it fails.
        /// </summary>
        private string _paramFile = @".\ParseParam.xml";

        /// <summary>
        /// Data start rows for Excel and CSV both default to 2 and are stored as text in the "File"
        /// section.
        /// </summary>
        private int _excelDataStart = 2;

        private int _csvDataStart = 2;

        private string _seperator = ",";

        private bool _useSeperator = true;

        /// <summary>
        /// Editable parameter rows, loaded from and saved to _paramFile; _fieldListDS below is the
        /// field library, which is only read.
        /// </summary>
        private DataSet _paramFieldListDS;

        /// <summary>
        /// Filled once by GetFieldList in the constructor and never rebuilt, so later changes to
        /// the library are not reflected.
        /// </summary>
        private List<string> _fieldList;

        private DataSet _fieldListDS;

        private bool _isDlgHide;

        private bool _isStartDelay;

        private bool _isBackup;

        /// <summary>
        /// Defaults to 0 until LoadGeneralSettings reads "SheetIndex".
        /// </summary>
        private int _sheetIndex;
        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// Read-only; fixed by the constructor.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        public string OutputAssembly
        {
            get { return _outputAssembly; }
            set { _outputAssembly = value; }
        }

        public string ImportAssembly
        {
            get { return _importAssembly; }
            set { _importAssembly = value; }
        }

        public string ParseAssembly
        {
            get { return _parseAssembly; }
            set { _parseAssembly = value; }
        }

        public string Seperator
        {
            get { return _seperator; }
            set { _seperator = value; }
        }

        public int CSVDataStart
        {
            get { return _csvDataStart; }
            set { _csvDataStart = value; }
        }

        public int SheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }

        public int ExcelDataStart
        {
            get { return _excelDataStart; }
            set { _excelDataStart = value; }
        }

        public string ParamFile
        {
            get { return _paramFile; }
            set { _paramFile = value; }
        }

        public string BakFolder
        {
            get { return _bakFolder; }
            set { _bakFolder = value; }
        }

        public bool IsBackup
        {
            get { return _isBackup; }
            set { _isBackup = value; }
        }

        public int DelayTime
        {
            get { return _delayTime; }
            set { _delayTime = value; }
        }

        public bool IsStartDelay
        {
            get { return _isStartDelay; }
            set { _isStartDelay = value; }
        }

        public bool IsDlgHide
        {
            get { return _isDlgHide; }
            set { _isDlgHide = value; }
        }

        public string ParseMethod
        {
            get { return _parseMethod; }
            set { _parseMethod = value; }
        }

        public string OutputMethod
        {
            get { return _outputMethod; }
            set { _outputMethod = value; }
        }

        public string ImportMethod
        {
            get { return _importMethod; }
            set { _importMethod = value; }
        }

        public bool UseSeperator
        {
            get { return _useSeperator; }
            set { _useSeperator = value; }
        }

        /// <summary>
        /// Returns the same list instance each time, so changes a caller makes to it are seen by
        /// every other caller.
        /// </summary>
        public List<string> FieldList
        {
            get { return _fieldList; }
        }

        /// <summary>
        /// LoadSettings replaces whatever set is assigned here with a fresh one read from the file.
        /// </summary>
        public DataSet ParamFieldListDS
        {
            get { return _paramFieldListDS; }
            set { _paramFieldListDS = value; }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 导入配置器构造函数
        /// </summary>
        /// <param name="code">导入单元编号</param>
        public ImportConfigForFile(string code)
        {
            // Both data sets are created before any reading, so they are never null even if every
            // read below fails.
            _code = code;
            _paramFieldListDS = new ParseParamDS();
            _fieldList = new List<string>();
            _fieldListDS = new ParseParamDS();

            try
            {
                // Built from the entry assembly's location; if reading fails, the swallowed
                // exception leaves _fieldListDS empty, FieldList empty, and every lookup returning
                // null.
                string fieldListFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + @"\FieldList\FieldList.xml";

                _fieldListDS.ReadXml(fieldListFile);
            }
            catch (Exception ex)
            {
            }

            // Outside the try, so a missing or malformed library file does not skip loading of the
            // general settings.
            LoadGeneralSettings();

            // Must follow the library read, since it only copies what _fieldListDS already holds.
            GetFieldList();

        }
        #endregion

        #region 读取配置
        /// <summary>
        /// 读取配置
        /// </summary>
        /// <returns>读取成功与否</returns>
        public bool LoadSettings()
        {
            try
            {
                // A new set on each load keeps rows from an earlier load from merging with the new
                // file; InferSchema lets the XML add tables and columns.
                _paramFieldListDS = new ParseParamDS();
                _paramFieldListDS.ReadXml(_paramFile,XmlReadMode.InferSchema);

                // Captions are recomputed, and rows without one dropped, before success is
                // reported.
                DeleteNull();
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    // The fallback path overwrites _paramFile, so a later SaveSettings writes to
                    // the executable's folder rather than the configured path.
                    _paramFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + @"\ParseParam.xml";
                    _paramFieldListDS = new ParseParamDS();
                    _paramFieldListDS.ReadXml(_paramFile, System.Data.XmlReadMode.InferSchema);

                    DeleteNull();
                    return true;
                }
                catch (Exception ex1)
                {
                    // On failure the data set stays as the new set from the fallback attempt,
                    // empty or partly read.
                    return false;
                }
            }
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <returns>保存成功与否</returns>
        public bool SaveSettings()
        {
            try
            {
                // SaveGeneralSettings swallows its own errors, so a failure there neither stops
                // the XML write nor affects the returned value.
                SaveGeneralSettings();

                // DeleteNull marks caption-less rows deleted; a plain WriteXml writes only current
                // rows, so those rows are left out of the file.
                DeleteNull();
                _paramFieldListDS.WriteXml(_paramFile, XmlWriteMode.IgnoreSchema);

                 return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 读取常规设置
        /// </summary>
        private void LoadGeneralSettings()
        {
            try
            {
                // Reads the section named by the unit code; every lookup and conversion below runs
                // in order inside one try.
                LorreRoConfiguration.ConfigCollection<LorreRoConfiguration.GeneralConfigElement> lst = LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.ReadSection(BrasaLor.Utility.ConfigFile, _code);

                // If any key is missing or any conversion throws, values already assigned stay and
                // the rest keep their earlier values.
                _importMethod = lst["ImportMethod"].Value;
                _outputAssembly = lst["OutputAssembly"].Value;

                _configFormAssembly = lst["ConfigFormAssembly"].Value;
                _configForm = lst["ConfigForm"].Value;
                _configAssembly = lst["ConfigAssembly"].Value;
                _configClassName = lst["ConfigClassName"].Value;
                _importManagerAssembly = lst["ImportManagerAssembly"].Value;
                _importManagerClassName = lst["ImportManagerClassName"].Value;
                _outputMethod = lst["OutputMethod"].Value;

                // Convert.ToBoolean accepts the "True"/"False" text that bool.ToString produces in
                // SaveGeneralSettings.
                _isDlgHide =Convert.ToBoolean( lst["IsDlgHide"].Value);
                _isStartDelay = Convert.ToBoolean(lst["IsStartDelay"].Value);
                _delayTime = Convert.ToInt32(lst["DelayTime"].Value);

                // The second read always uses the "File" section, whatever the unit code, so units
                // share these settings.
                lst = LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.ReadSection(BrasaLor.Utility.ConfigFile, "File");
                _isBackup =Convert.ToBoolean( lst["IsBackup"].Value);
                _bakFolder = lst["BakFolder"].Value;
                _paramFile = lst["ParamFile"].Value;
                _excelDataStart = Convert.ToInt32(lst["ExcelDataStart"].Value);
                _sheetIndex = Convert.ToInt32(lst["SheetIndex"].Value);
                _csvDataStart =Convert.ToInt32( lst["CSVDataStart"].Value);
                _seperator = lst["Seperator"].Value;
                _useSeperator = Convert.ToBoolean(lst["UseSeperator"].Value);
                _parseMethod = lst["ParseMethod"].Value ;

                _parseAssembly = lst["ParseAssembly"].Value;
                _importAssembly = lst["ImportAssembly"].Value ;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 写入常规设置
        /// </summary>
        private void SaveGeneralSettings()
        {
            try
            {
                // Each key is written with its own call; a failure partway leaves the earlier keys
                // written and skips the rest.
                LorreRoConfiguration.GeneralConfigElement newConfig = new LorreRoConfiguration.GeneralConfigElement("ImportMethod", _importMethod);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);

                newConfig = new LorreRoConfiguration.GeneralConfigElement("ConfigFormAssembly", _configFormAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ConfigForm", _configForm);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ConfigAssembly", _configAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ConfigClassName", _configClassName);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);

                newConfig = new LorreRoConfiguration.GeneralConfigElement("ImportManagerAssembly", _importManagerAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ImportManagerClassName", _importManagerClassName);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);

                newConfig = new LorreRoConfiguration.GeneralConfigElement("OutputAssembly", _outputAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("OutputMethod", _outputMethod);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);

                newConfig = new LorreRoConfiguration.GeneralConfigElement("IsDlgHide", _isDlgHide.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("IsStartDelay", _isStartDelay.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("DelayTime", _delayTime.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, _code, newConfig);

                // These keys go to the shared "File" section, so saving one unit changes them for
                // every configurator that reads that section.
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ImportAssembly", _importAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ParseAssembly", _parseAssembly);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ParseMethod", _parseMethod);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("IsBackup", _isBackup.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("BakFolder", _bakFolder);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ParamFile", _paramFile);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("ExcelDataStart", _excelDataStart.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("SheetIndex", _sheetIndex.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("CSVDataStart", _csvDataStart.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);

                newConfig = new LorreRoConfiguration.GeneralConfigElement("UseSeperator", _useSeperator.ToString());
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
                newConfig = new LorreRoConfiguration.GeneralConfigElement("Seperator", _seperator);
                LorreRoConfiguration.ConfigManager<LorreRoConfiguration.GeneralConfigElement>.WriteConfig(BrasaLor.Utility.ConfigFile, "File", newConfig);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// For each row, sets FieldCaption to the localized prompt for "Field_" plus FieldName, and
        /// removes rows whose prompt is empty. For example, FieldName "Qty" looks up "Field_Qty";
        /// if that returns an empty string, the row is deleted.
        /// </summary>
        private void DeleteNull()
        {
            foreach (DataTable dtPara in _paramFieldListDS.Tables)
            {
                // Rows are collected first and deleted after the loop, because deleting can change
                // the Rows collection being enumerated.
                List<DataRow> removeDrs = new List<DataRow>();
                foreach (DataRow drPara in dtPara.Rows)
                {
                    drPara["FieldCaption"] = MulUtilty.GetPrompt("Field_"+drPara["FieldName"].ToString());

                    if (string.IsNullOrEmpty(drPara["FieldCaption"].ToString()))
                    {
                        removeDrs.Add(drPara);
                    }
                }

                foreach (DataRow drRemove in removeDrs)
                {
                    // Marks the row deleted, or removes it outright if it was never committed; in
                    // both cases it is left out of the written file.
                    drRemove.Delete();
                }
            }
        }
        /// <summary>
        /// 另存导入参数配置文件
        /// </summary>
        /// <param name="fileName">另存为文件名称</param>
        /// <returns>另存是否成功</returns>
        public bool SaveSettingsAs(string fileName)
        {
            try
            {
                // Changes only the target path; SaveSettings catches its own exceptions and
                // reports through its return value.
                _paramFile = fileName;
                // _paramFile stays changed even when writing the file failed.
                return SaveSettings();
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region 增删改查
        /// <summary>
        /// 通过字段名称获取字段实体
        /// </summary>
        /// <param name="fieldCaption">字段名称</param>
        /// <returns>字段实体</returns>
        public FieldEntity GetFieldEntityFromFieldCaption(string fieldCaption)
        {
            // Compares the localized caption of each library row with the argument; the first
            // match across all tables wins, and null means no match.
            FieldEntity field = null;

            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (MulUtilty.GetPrompt("Field_"+dr["FieldName"].ToString()) == fieldCaption)
                    {
                        field = new FieldEntity();
                        // Splitting keeps empty entries: "A,,B" gives three items, one empty, and
                        // an empty column gives a single empty item.
                        field.FieldBelongs = dr["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        field.FieldCaption = MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString());
                        // An empty length becomes 0; otherwise Convert.ToInt16 throws on
                        // non-numeric text or values above 32767, and nothing here catches it.
                        field.FieldLength = string.IsNullOrEmpty(dr["FieldLength"].ToString()) ? (short)0 : Convert.ToInt16(dr["FieldLength"].ToString());
                        field.FieldName = dr["FieldName"].ToString();
                        // The validator type is created by its full name from the LorreRoManager
                        // assembly; Assembly.CreateInstance returns null if no type has that name.
                        field.FieldRegular = string.IsNullOrEmpty(dr["FieldRegular"].ToString()) ? null : (MTImportConfig.Regular.IRegular)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        field.FieldType = dr["FieldType"].ToString();
                        field.FieldDefault = dr["FieldDefault"].ToString();
                        // The relation is created the same way, and an empty column gives null.
                        field.FieldRelation = string.IsNullOrEmpty(dr["FieldRelation"].ToString()) ? null : (MTImportConfig.Relation.IRelation)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRelation"].ToString());
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();

                        return field;
                    }
                }
            }

            return field;
        }
        /// <summary>
        /// 通过字段英文名称获取字段实体
        /// </summary>
        /// <param name="fieldName">字段英文名称</param>
        /// <returns>字段实体</returns>
        public FieldEntity GetFieldEntityFromFieldName(string fieldName)
        {
            // Same construction as the caption lookup, but matches the raw FieldName column with
            // an exact, case-sensitive comparison.
            FieldEntity field = null;

            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["FieldName"].ToString() == fieldName)
                    {
                        field = new FieldEntity();
                        field.FieldBelongs = dr["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        field.FieldCaption = MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString());
                        field.FieldLength = string.IsNullOrEmpty(dr["FieldLength"].ToString()) ? (short)0 : Convert.ToInt16(dr["FieldLength"].ToString());
                        field.FieldName = dr["FieldName"].ToString();
                        field.FieldRegular = string.IsNullOrEmpty(dr["FieldRegular"].ToString()) ? null : (MTImportConfig.Regular.IRegular)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        field.FieldType = dr["FieldType"].ToString();
                        field.FieldDefault = dr["FieldDefault"].ToString();
                        field.FieldRelation = string.IsNullOrEmpty(dr["FieldRelation"].ToString()) ? null : (MTImportConfig.Relation.IRelation)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRelation"].ToString());
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();

                            return field;
                    }
                }
            }

            return field;
        }
        /// <summary>
        /// 增加标准字段库字段
        /// </summary>
        /// <param name="fieldEntity">字段实体</param>
        /// <returns>增加是否成功</returns>
        public bool AddField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 删除标准字段库字段
        /// </summary>
        /// <param name="fieldEntity">字段实体</param>
        /// <returns>删除是否成功</returns>
        public bool DeleteField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 修改标准字段库字段
        /// </summary>
        /// <param name="fieldEntity">字段实体</param>
        /// <returns>修改是否成功</returns>
        public bool ModifyField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 删除所有字段
        /// </summary>
        /// <returns>删除是否成功</returns>
        public bool DeleteAll()
        {
            // The first AcceptChanges commits pending rows so that Delete only marks them and the
            // enumeration stays valid; the second AcceptChanges then removes the marked rows.
            try
            {
                foreach (DataTable dt in _paramFieldListDS.Tables)
                {
                    dt.AcceptChanges();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr.Delete();
                    }
                    dt.AcceptChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取标准字段库字段列表
        /// </summary>
        private void GetFieldList()
        {
            // Appends the caption of every library row in table and row order; duplicate captions
            // are kept.
            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    _fieldList.Add(MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()));
                }
            }
        }
        /// <summary>
        /// 获取字段校验器
        /// </summary>
        /// <param name="fieldCaption">字段名称</param>
        /// <returns>字段校验器</returns>
        public MTImportConfig.Regular.IRegular  GetRegular(string fieldCaption)
        {
            // The scan does not stop at a match, so when several rows share a caption, the last
            // one's validator is returned.
            MTImportConfig.Regular.IRegular regular = null;
            try
            {
                foreach (DataTable dt in _fieldListDS.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()) == fieldCaption)
                        {
                            regular =(MTImportConfig.Regular.IRegular)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());
                        }
                    }
                }
                // Null when no caption matches; any exception during the scan also returns null.
                return regular;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// 获取校验器配置参数
        /// </summary>
        /// <param name="fieldCaption">字段名称</param>
        /// <param name="attributeType">配置参数类型</param>
        /// <returns>配置参数</returns>
        public Dictionary<string, object> GetRegularAttribute(string fieldCaption, System.Type attributeType)
        {
            // The argument is compared with the FieldName column, not with the localized caption.
            Dictionary<string, object> attribute = null;

            try
            {
                foreach (DataTable dt in _fieldListDS.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["FieldName"].ToString() == fieldCaption)
                        {
                            attribute = new Dictionary<string, object>();

                            MTImportConfig.Regular.IRegular regular = (MTImportConfig.Regular.IRegular)Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());

                            // Looks only for attributes declared directly on the validator's own
                            // class, since inherited ones are excluded.
                            object[] customAttributes = regular.GetType().GetCustomAttributes(attributeType, false);

                            if (customAttributes.Length <= 0)
                            {
                                // A matching validator without the attribute returns null rather
                                // than an empty dictionary.
                                return null;
                            }


                            // Only the first attribute found is read; TypeId is skipped because
                            // every attribute inherits it from System.Attribute. For example, an
                            // attribute with a MaxLength property yields one entry keyed
                            // "MaxLength".
                            PropertyInfo[] properties = customAttributes[0].GetType().GetProperties();

                            foreach (PropertyInfo property in properties)
                            {
                                if (property.Name == "TypeId")
                                {
                                    continue;
                                }
                                else
                                {
                                    attribute.Add(property.Name, Convert.ChangeType(property.GetValue(customAttributes[0], null), property.PropertyType));
                                }
                            }
                        }
                    }
                }

                // Null if no row matched; if several match, the dictionary from the last one is
                // returned.
                return attribute;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion
    }
}
