/*
 * Base for parsers that turn lines of an import file into rows of a DataSet. The constructor
 * builds the empty target DataSet from FieldList.xml. A subclass then calls
 * GenerateConfigFieldList and GenerateParamsFieldList, in either order, and ParseValue must not
 * run before both lists exist. ParseValue fills one new row per target table from a line's cells
 * by position, applying each field's rule, then overwrites the columns whose configured field has
 * a relation. The event raisers at the end let subclasses report progress, completion and errors
 * to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using MTImportConfig;

namespace MTParseFile
{
    public abstract class AbstractParseFile:IParseFile
    {
        public abstract DataSet ParseFile(object args);

        #region 触发事件
        public event ParsingFileHandler OnParsingFile;
        public event ParsedFileHandler OnParsedFile;
        public event ParseError OnParseError;
        #endregion

        public AbstractParseFile(string code)
        {
            // DestDS does not depend on the code. It is null when FieldList.xml cannot be turned
            // into tables.
            _destDS = GenerateDestDS();
            _code = code;
        }

        public AbstractParseFile()
        {
            _destDS = GenerateDestDS();
        }


        #region 属性
        private string _code;
        /// <summary>
        /// Maps a table name to a map from field name to configured field, holding only fields that
        /// have a relation; GenerateConfigFieldList fills it.
        /// </summary>
        private Dictionary<string, Dictionary<string, FieldEntity>> _configFieldList;
        /// <summary>
        /// Field definitions in column order, so index i describes cell i of each parsed line.
        /// </summary>
        private FieldEntity[] _paramsFieldList;
        private DataSet _destDS;

        /// <summary>
        /// 存储配置文件中内容的 hashTable
        /// </summary>
        protected Dictionary<string, Dictionary<string, FieldEntity>> ConfigFieldList
        {
            get { return _configFieldList; }
            set { _configFieldList = value; }
        }


        /// <summary>
        /// 储存参数文件里参数的 FieldEntity[]
        /// </summary>
        protected FieldEntity[] ParamsFieldList
        {
            get { return _paramsFieldList; }
            set { _paramsFieldList = value; }
        }


        /// <summary>
        /// 用于将解析值放入其中的 dataset
        /// </summary>
        protected DataSet DestDS
        {
            get { return _destDS; }
            set { _destDS = value; }
        }
        #endregion

        /// <summary>
        /// 建立用于处理数据的 DataSet
        /// </summary>
        /// <returns>对应 FieldList 建立的空 DataSet </returns>
        protected DataSet GenerateDestDS()
        {
            try
            {
                DataSet fieldListDS = new DataSet();
                // FieldList.xml is read from a FieldList folder beside this assembly. Each of its
                // tables names a target table, and every row anywhere in the file describes a
                // field.
                fieldListDS.ReadXml(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+"\\FieldList\\FieldList.xml");
                DataSet destDS = new DataSet();

                foreach (DataTable tableEntity in fieldListDS.Tables)
                {
                    DataTable tempTable = new DataTable(tableEntity.TableName);

                    // Columns for a target table are gathered from the rows of all tables, not
                    // only its own. For example, a row whose FieldBelongs is "Order,Detail" adds
                    // its FieldName column to both the Order and the Detail tables.
                    foreach (DataTable fieldTable in fieldListDS.Tables)
                    {
                        foreach (DataRow row in fieldTable.Rows)
                        {
                            string[] fieldBelongs = row["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                            foreach (string tempBelongString in fieldBelongs)
                            {
                                if (tempBelongString == tableEntity.TableName)
                                {
                                   // Every column is a string column whose default is
                                   // FieldDefault, so cells no field fills keep that default in
                                   // new rows. A name that appears twice for one table makes Add
                                   // throw, and the whole method then returns null.
                                   DataColumn tempColumn =new DataColumn( row["FieldName"].ToString(),typeof(string));
                                    tempColumn.DefaultValue = row["FieldDefault"].ToString();

                                    tempTable.Columns.Add(tempColumn);
                                }
                            }
                        }
                    }
                    destDS.Tables.Add(tempTable);
                }

                return destDS;
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or a duplicate column, gives null, which
                // callers have to check.
                return null;
            }
        }

        /// <summary>
        /// 根据参数文件TempDS建立ConfigFieldList<para/>
        /// ConfigFieldList 是一个 Dictionary，它以表名为键，以对应表中各字段的配置为值<para/>
        /// 每个对应TempDS的Table中含有配置的列都有对应的FieldElement存储，以列名为键<para/>
        /// 配置信息包括ColumName、FieldCaption、FieldName、FieldLength、FieldType<para/>
        /// 其中FieldType值等于TempDS的Table名
        /// </summary>
        protected void GenerateConfigFieldList()
        {
            _configFieldList = new Dictionary<string, Dictionary<string, FieldEntity>>();
            // The field settings come from the import configuration chosen by _code.
            IImportConfig importConfig = ImportConfigFactory.CreateConfig(_code);

            foreach ( DataTable destTable in _destDS.Tables)
            {
                Dictionary<string, FieldEntity> tempFieldHash = new Dictionary<string, FieldEntity>();

                foreach ( DataColumn destColumn in destTable.Columns)
                {
                    FieldEntity  tempField = importConfig.GetFieldEntityFromFieldName(destColumn.ColumnName);
                    // Only fields with a relation are kept, and a field name already in the
                    // table's map is skipped.
                    if (tempField != null && tempField.FieldRelation != null)
                    {
                        if ( !tempFieldHash.ContainsKey(tempField.FieldName))
                        {
                            tempFieldHash.Add(tempField.FieldName, tempField);
                        }
                    }
                }
                // Every target table gets an entry, even an empty one. ParseValue relies on this
                // when it indexes this map by table name.
                if (!_configFieldList.ContainsKey(destTable.TableName))
                {
                    _configFieldList.Add(destTable.TableName, tempFieldHash);
                }
            }
        }

        /// <summary>
        /// 根据参数文件解析参数表的DataSet建立ParamsField ( Type == FieldElement 的 Field[] )<para/>
        /// 此类型的Field[]用于解析文件时对每行值进行解析
        /// </summary>
        protected void GenerateParamsFieldList(DataTable parseParamsTable)
        {
            // One FieldEntity per row of the parameter table, kept in row order so it lines up
            // with the cells of a parsed line.
            _paramsFieldList = new FieldEntity[parseParamsTable.Rows.Count];
            for (int i = 0; i < parseParamsTable.Rows.Count; i++)
            {
                DataRow tempRow = parseParamsTable.Rows[i];
                FieldEntity fieldElement = new FieldEntity();

                fieldElement.FieldCaption = tempRow["FieldCaption"].ToString();
                fieldElement.FieldName = tempRow["FieldName"].ToString();
                fieldElement.FieldBelongs = tempRow["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                fieldElement.FieldDefault = tempRow["FieldDefault"].ToString();
                // An empty FieldLength becomes 0. Otherwise the text must be a whole number that
                // fits in Int16, or Convert throws and the method stops with the remaining entries
                // left null.
                if (tempRow["FieldLength"].ToString() == string.Empty)
                {
                    fieldElement.FieldLength = 0;
                }
                else
                {
                    fieldElement.FieldLength = Convert.ToInt16(tempRow["FieldLength"].ToString());
                }
                fieldElement.FieldType = tempRow["FieldType"].ToString();
                // The rule type is created by name from the LorreRoManager assembly. A name
                // that assembly does not define gives null, and the value is then used unchanged.
                fieldElement.FieldRegular = (MTImportConfig.Regular.IRegular)Assembly.Load("LorreRoManager").CreateInstance(tempRow["FieldRegular"].ToString());
                fieldElement.FieldRegularDesc = tempRow["FieldRegularDesc"].ToString();

                //将生成的field放入储存参数文件字段的field数组
                _paramsFieldList[i] = fieldElement;
            }
        }

        /// <summary>
        /// 对输入的值数组进行解析，将解析值union入destDS中
        /// </summary>
        /// <param name="fieldValueCells">需要解析的值</param>
        protected void ParseValue(string[] fieldValueCells)
        {
            //临时NewRow存储
            Dictionary<string, DataRow> tempRowHash = new Dictionary<string, DataRow>();

            foreach (DataTable tempTable in _destDS.Tables)
            {
                // One fresh row per target table. NewRow fills each column with its default value,
                // and the rows are not yet in the tables.
                tempRowHash.Add(tempTable.TableName, tempTable.NewRow());
            }

            for (int i = 0; i < _paramsFieldList.Length; i++)
            {

                string fieldValue = "";
                // Cells are matched to fields by position. A line with fewer cells gives empty
                // strings for the remaining fields, and extra cells are ignored. For three fields
                // and the cells "a" and " b ", the values are "a", "b" and "".
                if (i < fieldValueCells.Length)
                {
                    //去掉前后空格
                    fieldValue = fieldValueCells[i].Trim();
                }
                tempRowHash = ExecueRegular(_paramsFieldList[i], fieldValue, tempRowHash);
            }
            //添加NewRow
            foreach (DataTable tempTable in _destDS.Tables)
            {
                // Rows are added to their tables only after every field is set, so a rule that
                // throws leaves no partial row from this line.
                tempTable.Rows.Add(tempRowHash[tempTable.TableName]);
            }
             //执行Relation
            {
                FieldEntity tempField;
                // Relations run after the new rows are in the DataSet, so a relation that is given
                // the whole DestDS can read the row just added. Its result overwrites the value
                // the field's rule set in the last row.
                foreach (DataTable tempTable in _destDS.Tables)
                {
                    foreach (DataColumn tempColumn in tempTable.Columns)
                    {
                        //只有此类型的字段需要设置关系
                        _configFieldList[tempTable.TableName].TryGetValue(tempColumn.ColumnName, out tempField);
                        if ( tempField != null && tempField.FieldRelation!=null)
                        {
                            tempTable.Rows[tempTable.Rows.Count - 1][tempColumn]=tempField.FieldRelation.Execue(_destDS, tempField);
                        }
                    }
                }


            }
        }
        
        /// <summary>
        /// 执行规则，并将执行得到的值放入datarow中
        /// </summary>
        /// <param name="fieldEntity">规则</param>
        /// <param name="fieldValue">字段值</param>
        /// <param name="rowList">字段值放入的datarow哈希表</param>
        /// <returns></returns>
        private Dictionary<string, DataRow> ExecueRegular(FieldEntity fieldEntity, string fieldValue, Dictionary<string, DataRow> rowList)
        {
            Dictionary<string, DataRow> retRowList = rowList;

            // One pair of matching outer quotes is stripped, so "\"abc\"" and "'abc'" both give
            // abc. A lone quote character or mismatched quotes stay as they are.
            if (fieldValue.Length > 1 && ((fieldValue.StartsWith("\"") && fieldValue.EndsWith("\"")) || (fieldValue.StartsWith("'") && fieldValue.EndsWith("'"))))
            {
                fieldValue = fieldValue.Substring(1, fieldValue.Length - 2);
            }

            string value;
            if (fieldEntity.FieldRegular == null)
            {
                value = fieldValue;

            }
            else
            {
                // The rule object is reached through the FieldEntity, and its Description is set
                // from that field each time before Execue runs.
                fieldEntity.FieldRegular.Description = fieldEntity.FieldRegularDesc;
                value = fieldEntity.FieldRegular.Execue(fieldValue, fieldEntity,this.DestDS);
            }

            // The same value goes to every table named in FieldBelongs. A name with no row in
            // rowList throws KeyNotFoundException, which ParseValue passes on to its caller. The
            // dictionary is changed in place and then returned.
            foreach (string tempBelong in fieldEntity.FieldBelongs)
            {
                retRowList[tempBelong][fieldEntity.FieldName] = value;
            }
            return retRowList;
        }

        #region 执行事件
        /// <summary>
        /// Subscribers receive the error line; the CSV parser passes -1 when the whole file fails.
        /// </summary>
        protected virtual void ParseError(long errorLine)
        {
            if (OnParseError != null)
            {
                OnParseError(errorLine);
            }
        }
        protected virtual void ParsedFile(long parsedLine,long errorLine)
        {
            if (OnParsedFile != null)
            {
                OnParsedFile(parsedLine, errorLine);
            }
        }

        /// <summary>
        /// The CSV parser raises this after each data line, with running counts of parsed and
        /// failed lines.
        /// </summary>
        protected virtual void ParsingFile(long parsedLine,long errorLine)
        {
            if (OnParsingFile != null)
            {
                OnParsingFile(parsedLine,errorLine);
            }
        }
        #endregion
    }
}
