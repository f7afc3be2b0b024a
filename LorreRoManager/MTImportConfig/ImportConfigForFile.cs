/*
 * Holds the import settings for a file source and keeps them in two stores: keyed values in
 * Utility.ConfigFile, read and written through ConfigManager, and a field-mapping DataSet kept in
 * the XML file named by ParamFile. The constructor reads FieldList.xml into a second DataSet,
 * loads the general settings and builds the caption list, but ParamFieldListDS stays empty until
 * LoadSettings is called. SaveSettings writes the general settings first and the parameter XML
 * second, and SaveSettingsAs points ParamFile at a new file before doing the same. The lookup
 * methods scan the FieldList.xml data, match a row by localized caption or by raw name, and build
 * objects from it, creating rule and relation instances by type name from the LorreRoManager
 * assembly. Many methods catch every exception and report failure only through a false or null
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using BrasaLor;
using MTImportConfig.Relation;
using MTImportConfig.Regular;
using LorreRoConfiguration;
using LorreRoManager.MTImportConfig;

namespace MTImportConfig
{
    /// <summary>
    /// Settings for importing from a file source: general settings are kept in the
    /// Utility.ConfigFile section named by Code, file-specific ones in the "File" section, and the
    /// field mapping in the XML file named by ParamFile.
    /// </summary>
    public class ImportConfigForFile : IImportConfig
    {
        /// <summary>
        /// Replaced by the constructor argument, which also selects the config section read and
        /// written for the general settings.
        /// </summary>
        private string _code = "File";
        /// <summary>
        /// Read-only from outside; only the constructor assigns it, and both the load and save
        /// methods use it as the config section name.
        /// </summary>
        public string Code { get { return _code; } }

        /// <summary>
        /// These six values have no public properties: LoadGeneralSettings can replace them from
        /// the config section and SaveGeneralSettings writes them back unchanged, so they only
        /// round-trip through the config file.
        /// </summary>
        private string _configFormAssembly = "LorreRoManager";
        private string _configForm = "MTImportConfig.FrmImportConfigForFile";
        private string _configAssembly = "LorreRoManager";
        private string _configClassName = "MTImportConfig.ImportConfigForFile";
        private string _importManagerAssembly = "LorreRoManager";
        private string _importManagerClassName = "LorreRoManager.ImportManagerForFile";

        /// <summary>
        /// The three assembly names are stored in different sections: OutputAssembly and
        /// ParseAssembly in the section named by Code, ImportAssembly in the shared "File" section.
        /// </summary>
        private string _importAssembly = "LorreRoManager";
        private string _outputAssembly = "LorreRoManager";
        private string _parseAssembly = "LorreRoManager";
        private string _importMethod = "Local";
        private string _outputMethod = "MTOutput.OutputCSVFile";
        /// <summary>
        /// SaveGeneralSettings keeps only the part after the last dot of this value and writes it
        /// with a new prefix, so the form may set just the class name.
        /// </summary>
        private string _parseMethod = "MTParseFile.ParseExcelFile";

        /// <summary>
        /// Editable field mapping: LoadSettings refills it from ParamFile, DeleteNull prunes it,
        /// DeleteAll empties it and SaveSettings writes it back.
        /// </summary>
        private DataSet _paramFieldListDS;
        /// <summary>
        /// Filled once by GetFieldList in the constructor; the FieldList property hands out this
        /// same list instance, so callers can change its contents.
        /// </summary>
        private List<string> _fieldList;
        /// <summary>
        /// Read-only lookup source loaded from FieldList.xml; no method here writes it back to
        /// disk.
        /// </summary>
        private DataSet _fieldListDS;

        /// <summary>
        /// These defaults stay in effect for every key that LoadGeneralSettings does not reach.
        /// </summary>
        private int _delayTime = 30;
        private bool _isDlgHide = false;
        private bool _isStartDelay = false;
        private bool _isBackup = false;
        private string _bakFolder = @"C:\Bak";
        /// <summary>
        /// A relative path resolves against the current working directory, not the program folder.
        /// </summary>
        private string _paramFile = @".\ParseParam.xml";
        /// <summary>
        /// These five values are read from and written to the shared "File" section, whatever Code
        /// is.
        /// </summary>
        private int _excelDataStart = 2;
        private int _sheetIndex = 0;
        private int _csvDataStart = 2;
        private string _seperator = ",";
        private bool _useSeperator = true;

        #region propertys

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
        /// There is no setter, but the returned list is not a copy, so changes made by callers show
        /// up here.
        /// </summary>
        public List<string> FieldList { get { return _fieldList; } }

        /// <summary>
        /// Assigning a new DataSet replaces what SaveSettings writes and DeleteAll clears; a later
        /// LoadSettings call replaces it again.
        /// </summary>
        public DataSet ParamFieldListDS
        {
            get { return _paramFieldListDS; }
            set { _paramFieldListDS = value; }
        }
        #endregion

        /// <summary>
        /// If FieldList.xml cannot be read, the general settings are still loaded, and GetFieldList
        /// leaves FieldList empty.
        /// </summary>
        public ImportConfigForFile(string code)
        {
            // Set before LoadGeneralSettings runs, because that method reads the config section
            // named by this value.
            _code = code;
            // Both DataSets are created before any read, so if a read fails they are empty rather
            // than null and the loops in GetFieldList and the lookup methods still run.
            _paramFieldListDS = new ParseParamDS();
            _fieldList = new List<string>();
            _fieldListDS = new ParseParamDS();

            try
            {
                // FieldList.xml must sit in a FieldList folder beside the executing assembly.
                string fieldFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FieldList\FieldList.xml";
                // ReadXml is called without a read mode, so it uses the DataSet's default mode.
                _fieldListDS.ReadXml(fieldFile);
            }
            catch (Exception)
            {
                // do nothing
            }

            // LoadGeneralSettings may replace ParamFile from the config, so a later LoadSettings
            // call reads the configured file; the constructor itself never reads the parameter
            // file.
            LoadGeneralSettings();
            GetFieldList();
        }

        /// <summary>
        /// Tries ParamFile first, then ParseParam.xml beside the executing assembly. Returns false
        /// only when both fail, leaving an empty ParseParamDS.
        /// </summary>
        public bool LoadSettings()
        {
            //载入参数设置表（开发）
            try
            {
                // A new DataSet is created first, so rows and unsaved edits from an earlier load
                // are dropped; InferSchema builds the tables and columns from the XML data itself.
                _paramFieldListDS = new ParseParamDS();
                _paramFieldListDS.ReadXml(_paramFile, XmlReadMode.InferSchema);
                // DeleteNull runs right after the read, so rows without a caption never reach the
                // caller; an exception it throws is caught below and sends control to the fallback
                // file.
                DeleteNull();
                return true;
            }
            catch (Exception)
            {
                try
                {
                    // The fallback path replaces ParamFile, so later saves go to the program
                    // folder.
                    _paramFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ParseParam.xml";
                    // A fresh DataSet again, so nothing from the failed first attempt is mixed
                    // into the fallback read.
                    _paramFieldListDS = new ParseParamDS();
                    _paramFieldListDS.ReadXml(_paramFile, XmlReadMode.InferSchema);
                    DeleteNull();
                    return true;
                }
                catch (Exception)
                {
                    // ParamFile keeps the fallback path even when that file could not be read
                    // either, so a later SaveSettings writes there.
                    return false;
                }
            }
        }

        /// <summary>
        /// 载入通用设置
        /// </summary>
        private void LoadGeneralSettings()
        {
            // A missing key makes the indexer return null and throws, so every later assignment is
            // skipped and its earlier value is kept.
            try
            {
                // Most keys come from the section named by Code; the block below reads the shared
                // "File" section.
                ConfigCollection<GeneralConfigElement> genCon = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, _code);
                // Read in this order; the first missing key or bad value ends the whole load at
                // that point.
                _importMethod = genCon["ImportMethod"].Value;
                _outputAssembly = genCon["OutputAssembly"].Value;
                _configFormAssembly = genCon["ConfigFormAssembly"].Value;
                _configForm = genCon["ConfigForm"].Value;
                _configAssembly = genCon["ConfigAssembly"].Value;
                _configClassName = genCon["ConfigClassName"].Value;
                _importManagerAssembly = genCon["ImportManagerAssembly"].Value;
                _importManagerClassName = genCon["ImportManagerClassName"].Value;
                _outputMethod = genCon["OutputMethod"].Value;
                // Convert.ToBoolean accepts the "True"/"False" text that SaveGeneralSettings
                // writes.
                _isDlgHide = Convert.ToBoolean(genCon["IsDlgHide"].Value);
                _isStartDelay = Convert.ToBoolean(genCon["IsStartDelay"].Value);
                // Text that is not a valid integer throws FormatException here, which ends the
                // load just as a missing key does.
                _delayTime = Convert.ToInt32(genCon["DelayTime"].Value);
                _parseMethod = genCon["ParseMethod"].Value;
                _parseAssembly = genCon["ParseAssembly"].Value;

                // Reached only if every key above was read; a failure in the Code section
                // therefore also leaves all "File" section values at their defaults.
                genCon = ConfigManager<GeneralConfigElement>.ReadSection(Utility.ConfigFile, "File");
                _isBackup = Convert.ToBoolean(genCon["IsBackup"].Value);
                _bakFolder = genCon["BakFolder"].Value;
                // This replaces the default ".\ParseParam.xml" and decides which file LoadSettings
                // tries first.
                _paramFile = genCon["ParamFile"].Value;
                _excelDataStart = Convert.ToInt32(genCon["ExcelDataStart"].Value);
                _sheetIndex = Convert.ToInt32(genCon["SheetIndex"].Value);
                _csvDataStart = Convert.ToInt32(genCon["CSVDataStart"].Value);
                _seperator = genCon["Seperator"].Value;
                _useSeperator = Convert.ToBoolean(genCon["UseSeperator"].Value);
                _importAssembly = genCon["ImportAssembly"].Value;
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// SaveGeneralSettings swallows its own errors, so the result only reflects writing the
        /// parameter file.
        /// </summary>
        public bool SaveSettings()
        {
            try
            {
                // Runs before the XML write and never throws, so the config keys can be saved even
                // when the XML write below fails.
                SaveGeneralSettings();

                //保存参数表（开发）
                DeleteNull();
                // Rows removed by DeleteNull are marked deleted and so are left out of the written
                // file.
                _paramFieldListDS.WriteXml(_paramFile, XmlWriteMode.IgnoreSchema);
                
                // Reaching this line means the XML was written without a schema, which is why
                // LoadSettings reads it back with InferSchema.
                return true;
            }
            catch (Exception)
            {
                // By this point the general settings may already be saved, so the config file and
                // the XML file can hold different states.
                return false;
            }
        }

        /// <summary>
        /// 保存通用设置
        /// </summary>
        private void SaveGeneralSettings()
        {
            try
            {
                // Each key is saved with its own WriteConfig call, so an exception partway through
                // leaves the earlier keys saved and the later ones at their old stored values.
                GeneralConfigElement genEle = new GeneralConfigElement("ImportMethod", _importMethod);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ConfigFormAssembly", _configFormAssembly);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ConfigForm", _configForm);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ConfigAssembly", _configAssembly);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ConfigClassName", _configClassName);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ImportManagerAssembly", _importManagerAssembly);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ImportManagerClassName", _importManagerClassName);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("OutputAssembly", _outputAssembly);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("OutputMethod", _outputMethod);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                // bool.ToString gives "True" or "False", which Convert.ToBoolean in
                // LoadGeneralSettings accepts.
                genEle = new GeneralConfigElement("IsDlgHide", _isDlgHide.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("IsStartDelay", _isStartDelay.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("DelayTime", _delayTime.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                genEle = new GeneralConfigElement("ParseAssembly", _parseAssembly);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                // The stored value is the class name, from the form ("ParseCSVFile") or as loaded
                // ("MTParseFile.ParseCSVFile"), prefixed with "MTParseFile." for LorreRoManager;
                // for any other assembly it is prefixed with the assembly name.
                string parseClass = _parseMethod.Substring(_parseMethod.LastIndexOf('.') + 1);
                // Example: "MTParseFile.ParseExcelFile" gives parseClass "ParseExcelFile" and is
                // stored as "MTParseFile.ParseExcelFile" again; with no dot, LastIndexOf returns
                // -1, so the start index is 0 and the whole value is kept.
                if (_parseAssembly == "LorreRoManager")
                {
                    genEle = new GeneralConfigElement("ParseMethod", "MTParseFile." + parseClass);
                    ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                }
                else
                {
                    // Example: ParseAssembly "Plug" and ParseMethod "ParseCSVFile" store
                    // "Plug.ParseCSVFile".
                    genEle = new GeneralConfigElement("ParseMethod", _parseAssembly + "." + parseClass);
                    ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, _code, genEle);
                }

                // From here on the keys go to the shared "File" section, not the section named by
                // Code.
                genEle = new GeneralConfigElement("ImportAssembly", _importAssembly);
                // Because this section does not depend on Code, every configuration object shares
                // these values and the last one saved wins.
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("IsBackup", _isBackup.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("BakFolder", _bakFolder);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                // Stores the current ParamFile, which can be the fallback path set by LoadSettings
                // or the name given to SaveSettingsAs.
                genEle = new GeneralConfigElement("ParamFile", _paramFile);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("ExcelDataStart", _excelDataStart.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("SheetIndex", _sheetIndex.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("CSVDataStart", _csvDataStart.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("UseSeperator", _useSeperator.ToString());
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
                genEle = new GeneralConfigElement("Seperator", _seperator);
                ConfigManager<GeneralConfigElement>.WriteConfig(Utility.ConfigFile, "File", genEle);
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Recomputes each row's caption from its FieldName and deletes rows whose prompt comes
        /// back empty. Example: FieldName "Qty" uses prompt key "Field_Qty".
        /// </summary>
        private void DeleteNull()
        {
            // Every table must have FieldName and FieldCaption columns; indexing a missing column
            // throws, and nothing here catches it, so the exception goes to the caller.
            foreach (DataTable dt in _paramFieldListDS.Tables)
            {
                List<DataRow> delRow = new List<DataRow>();

                foreach (DataRow dr in dt.Rows)
                {
                    // Any caption stored in the file is overwritten here, so FieldCaption always
                    // comes from the current prompt text, not from the XML.
                    dr["FieldCaption"] = MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString());
                    if (string.IsNullOrEmpty(dr["FieldCaption"].ToString()))
                    {
                        delRow.Add(dr);
                    }
                }

                // Rows are deleted after the scan so the Rows collection is not changed while it
                // is being enumerated.
                foreach (DataRow dr in delRow)
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// The new file name stays in ParamFile for later loads and saves.
        /// </summary>
        public bool SaveSettingsAs(string fileName)
        {
            try
            {
                // Assigned before saving, so ParamFile points at the new name even when the save
                // returns false.
                _paramFile = fileName;

                // Also rewrites the general settings, so the new ParamFile is stored in the "File"
                // section.
                return SaveSettings();
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends captions, so the list only holds one pass when called just once after the list
        /// is created.
        /// </summary>
        private void GetFieldList()
        {
            // Reads FieldList.xml data, not the parameter DataSet, and filters nothing: a
            // duplicate caption appears twice and an empty prompt is added just as it comes back.
            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    _fieldList.Add(MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()));
                }
            }
        }

        /// <summary>
        /// Compares against the localized caption. The first matching row in any table wins;
        /// returns null when nothing matches.
        /// </summary>
        public FieldEntity GetFieldEntityFromFieldCaption(string fieldCaption)
        {
            // Stays null when no row in any table matches.
            FieldEntity field = null;
            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The prompt is looked up again for each row, so a row matches only if its
                    // prompt text equals the given caption exactly.
                    if (MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()) == fieldCaption)
                    {
                        field = new FieldEntity();
                        // An empty value gives a one-element array holding "", and "A,,B" gives an
                        // empty middle entry.
                        field.FieldBelongs = dr["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        // Rebuilt from the prompt, so it equals the caption used for the match.
                        field.FieldCaption = MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString());
                        if (string.IsNullOrEmpty(dr["FieldLength"].ToString()))
                        {
                            // An empty length cell is stored as 0, not as an error.
                            field.FieldLength = 0;
                        }
                        else
                        {
                            // Int16 conversion: a length above 32767 or non-numeric text throws,
                            // and nothing here catches it.
                            field.FieldLength = Convert.ToInt16(dr["FieldLength"].ToString());
                        }
                        field.FieldName = dr["FieldName"].ToString();
                        if (string.IsNullOrEmpty(dr["FieldRegular"].ToString()))
                        {
                            // An empty rule cell gives no rule object at all.
                            field.FieldRegular = null;
                        }
                        else
                        {
                            // The type name is resolved only inside LorreRoManager.
                            field.FieldRegular = (IRegular)(System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString()));
                        }
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        field.FieldType = dr["FieldType"].ToString();
                        field.FieldDefault = dr["FieldDefault"].ToString();
                        if (string.IsNullOrEmpty(dr["FieldRelation"].ToString()))
                        {
                            field.FieldRelation = null;
                        }
                        else
                        {
                            // Assembly.CreateInstance returns null when no type of that name is
                            // found, so an unknown name also gives a null relation; a type that
                            // does not implement IRelation throws InvalidCastException, which is
                            // not caught.
                            field.FieldRelation = (IRelation)(System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRelation"].ToString()));
                        }
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        // Returns at the first match, so a later row with the same caption is
                        // never seen.
                        return field;
                    }
                }
            }
            return field;
        }

        /// <summary>
        /// Same mapping as GetFieldEntityFromFieldCaption, matched on the raw FieldName instead of
        /// the caption.
        /// </summary>
        public FieldEntity GetFieldEntityFromFieldName(string fieldName)
        {
            FieldEntity field = null;
            foreach (DataTable dt in _fieldListDS.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The string == operator compares ordinally, so the match is case-sensitive
                    // and not localized.
                    if (dr["FieldName"].ToString() == fieldName)
                    {
                        field = new FieldEntity();
                        field.FieldBelongs = dr["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        field.FieldCaption = MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString());
                        if (string.IsNullOrEmpty(dr["FieldLength"].ToString()))
                        {
                            field.FieldLength = 0;
                        }
                        else
                        {
                            // The same Int16 range applies: text above 32767 or non-numeric text
                            // throws to the caller.
                            field.FieldLength = Convert.ToInt16(dr["FieldLength"].ToString());
                        }
                        field.FieldName = dr["FieldName"].ToString();
                        if (string.IsNullOrEmpty(dr["FieldRegular"].ToString()))
                        {
                            field.FieldRegular = null;
                        }
                        else
                        {
                            // An unknown type name gives null here as well, and an object that is
                            // not an IRegular throws InvalidCastException.
                            field.FieldRegular = (IRegular)(System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString()));
                        }
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        field.FieldType = dr["FieldType"].ToString();
                        field.FieldDefault = dr["FieldDefault"].ToString();
                        if (string.IsNullOrEmpty(dr["FieldRelation"].ToString()))
                        {
                            field.FieldRelation = null;
                        }
                        else
                        {
                            field.FieldRelation = (IRelation)(System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRelation"].ToString()));
                        }
                        field.FieldRegularDesc = dr["FieldRegularDesc"].ToString();
                        return field;
                    }
                }
            }

            return field;
        }

        public bool AddField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool DeleteField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ModifyField(FieldEntity fieldEntity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The first AcceptChanges turns all rows into Unchanged ones, which Delete only marks, so
        /// the foreach can keep running. The second AcceptChanges then removes them.
        /// </summary>
        public bool DeleteAll()
        {
            try
            {
                // Only the parameter DataSet is cleared; nothing changes on disk until
                // SaveSettings writes ParamFile.
                foreach (DataTable dt in _paramFieldListDS.Tables)
                {
                    dt.AcceptChanges();
                    foreach (DataRow dr2 in dt.Rows)
                    {
                        dr2.Delete();
                    }
                    dt.AcceptChanges();
                }
                // The tables themselves stay in the DataSet; only their rows are removed.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据字段标题获得字段正则表达式
        /// </summary>
        /// <param name="fieldCaption"></param>
        /// <returns></returns>
        public IRegular GetRegular(string fieldCaption)
        {
            // Unlike GetFieldEntityFromFieldCaption, this loop does not stop at a match, so the
            // last matching row in the last table decides the result.
            try
            {
                IRegular regular = null;
                foreach (DataTable dt in _fieldListDS.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()) == fieldCaption)
                        {
                            // An unknown type name gives null from CreateInstance, and any
                            // exception in this block, such as a failed cast, ends in a null
                            // result.
                            regular = (IRegular)System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());
                        }
                    }
                }

                // Null when no row matches the caption.
                return regular;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 根据字段标题获得字段正则表达式设置属性
        /// </summary>
        /// <param name="fieldCaption"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetRegularAttribute(string fieldCaption, Type attributeType)
        {
            try
            {
                // Stays null when no row matches; a later matching row replaces the dictionary
                // built for an earlier one.
                Dictionary<string, object> attrList = null;
                foreach (DataTable dt in _fieldListDS.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (MulUtilty.GetPrompt("Field_" + dr["FieldName"].ToString()) == fieldCaption)
                        {
                            attrList = new Dictionary<string, object>();
                            // If the type name is unknown, CreateInstance returns null and the
                            // GetType call on the next line throws, which the catch turns into a
                            // null result.
                            IRegular regular = (IRegular)System.Reflection.Assembly.Load("LorreRoManager").CreateInstance(dr["FieldRegular"].ToString());
                            // The false argument limits the search to attributes declared on the
                            // rule's own class, not inherited ones, and only the first one found
                            // is used.
                            Object[] attr = regular.GetType().GetCustomAttributes(attributeType, false);
                            if (attr.Length <= 0)
                            {
                                // This returns at once, even if a later row with the same caption
                                // would have had the attribute.
                                return null;
                            }
                            // Reads the public instance properties of the attribute's runtime
                            // type, so properties defined by a derived attribute class are
                            // included.
                            PropertyInfo[] pList = attr[0].GetType().GetProperties();
                            foreach (PropertyInfo p in pList)
                            {
                                // TypeId is skipped because every Attribute exposes it.
                                if (p.Name != "TypeId")
                                {
                                    // Dictionary.Add would throw on a repeated key, and the catch
                                    // would then turn the whole result into null.
                                    attrList.Add(p.Name, Convert.ChangeType(p.GetValue(attr[0], null), p.PropertyType));
                                }
                            }
                        }
                    }
                }

                // Holds the property names and values of the attribute on the last matching row's
                // rule.
                return attrList;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
