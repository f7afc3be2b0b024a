/*
 * Provides the shared base for file parsers that turn lines of input cells into rows of a target
 * data set. The constructor builds the empty target tables from FieldList.xml.
 * GenerateParamsFieldList maps a parameter table to one field per input cell,
 * GenerateConfigFieldList collects the fields that carry a relation, and ParseValue needs both
 * lists built before it is called once per input line. ParseValue runs each parameter field's
 * regular on its cell, adds one row to every table, then runs the config fields' relations on that
 * newest row. Progress, completion and errors are reported through three events.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using MTImportConfig;
using MTImportConfig.Regular;
using System.IO;
using MTImportConfig.Relation;
using System.Runtime.CompilerServices;
using System.Reflection;

#endregion

namespace MTParseFile
{
    /// <summary>
    /// Shares the target data set and both field lists between these helper methods, and derived
    /// classes supply ParseFile.
    /// </summary>
    public abstract class AbstractParseFile : IParseFile
    {
        #region 属性

        /// <summary>
        /// 配置字段列表
        /// </summary>
        protected Dictionary<string, Dictionary<string, MTImportConfig.FieldEntity>> ConfigFieldList
        {
            get { return _configFieldList; }
            set { _configFieldList = value; }
        }

        /// <summary>
        /// 参数字段列表
        /// </summary>
        protected FieldEntity[] ParamsFieldList
        {
            get { return _paramsFieldList; }
            set { _paramsFieldList = value; }
        }

        /// <summary>
        /// 目标数据集
        /// </summary>
        protected DataSet DestDS
        {
            get { return _destDS; }
            set { _destDS = value; }
        }

        #endregion

        #region 变量
        /// <summary>
        /// 解析文件的时候，报告目前的进度事件
        /// </summary>
        private ParsingFileHandler onParsingFileHandler;

        /// <summary>
        /// 解析单个文件完毕的时候，报告解析结果
        /// </summary>
        private ParsedFileHandler onParsedFileHandler;

        /// <summary>
        /// 解析错误
        /// </summary>
        private ParseError onParseErrorHandler;

        /// <summary>
        /// 目标数据集
        /// </summary>
        private DataSet _destDS;

        /// <summary>
        /// 参数字段列表
        /// </summary>
        private FieldEntity[] _paramsFieldList;

        /// <summary>
        /// 配置字段列表
        /// </summary>
        private Dictionary<string, Dictionary<string, FieldEntity>> _configFieldList;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code">机型名称</param>
        public AbstractParseFile(string code)
        {
            // If FieldList.xml can't be read or built, GenerateDestDS gives null and DestDS stays
            // null.
            this._destDS = GenerateDestDS();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AbstractParseFile()
        {
            this._destDS = GenerateDestDS();
        }
        #endregion

        #region 方法

        #region 一些通用的方法

        /// <summary>
        /// 根据字段列表来生成目标数据集，参数，配置文件，目标机均公用
        /// </summary>
        protected DataSet GenerateDestDS()
        {
            try
            {
                DataSet fieldListDataSet = new DataSet();

                // Each table in FieldList.xml becomes a target table of the same name, built with
                // string columns only.
                fieldListDataSet.ReadXml(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\FieldList\\FieldList.xml");

                DataSet destDS = new DataSet();

                // 加载主表的字段
                foreach (DataTable dataTable in fieldListDataSet.Tables)
                {
                    DataTable newTable = new DataTable(dataTable.TableName);
                    //加载辅助表的字段
                    foreach (DataTable fieldListTable in fieldListDataSet.Tables)
                    {
                        // Rows of every table are scanned, not just the current one, so a field
                        // listed under PLU with FieldBelongs "PLU,ET" adds a column to both the
                        // PLU and ET targets.
                        foreach (DataRow fieldListRow in fieldListTable.Rows)
                        {
                            string[] tableNames = fieldListRow["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);

                            foreach (string tableName in tableNames)
                            {
                                // The match is exact: "PLU, ET" splits into "PLU" and " ET", and
                                // the leading space keeps the field out of ET.
                                if (tableName == dataTable.TableName)
                                {
                                    DataColumn newColumn = new DataColumn(fieldListRow["FieldName"].ToString(), typeof(string));
                                    // New rows start with this default, so a column that no
                                    // parameter field writes still gets its FieldDefault.
                                    newColumn.DefaultValue = fieldListRow["FieldDefault"].ToString();
                                    newTable.Columns.Add(newColumn);
                                }
                            }
                        }
                    }
                    destDS.Tables.Add(newTable);
                }

                return destDS;
            }
            catch (Exception)
            {
                // A failed read, or a duplicate column name within one table, ends here.
                return null;
            }
        }

        /// <summary>
        /// 将配置文件用到的字段，处理到一个列表中
        /// </summary>
        protected void GenerateConfigFieldList()
        {
            // The list is rebuilt from scratch on each call, and it reads the tables of _destDS,
            // so the constructor must have built them.
            _configFieldList = new Dictionary<string, Dictionary<string, FieldEntity>>();

            //generate config table
            IImportConfig config = ImportConfigFactory.CreateConfig("BSoft");

            foreach (DataTable table in this._destDS.Tables)
            {
                Dictionary<string, FieldEntity> dtFieldList = new Dictionary<string, FieldEntity>();

                foreach (DataColumn column in table.Columns)
                {
                    // A null result, or an entry without a relation, is left out, so each inner
                    // dictionary holds only fields with follow-up work, keeping the first one for
                    // each FieldName.
                    FieldEntity configField = config.GetFieldEntityFromFieldName(column.ColumnName);

                    if (configField != null)
                    {
                        if (configField.FieldRelation != null && !dtFieldList.ContainsKey(configField.FieldName))
                        {
                            dtFieldList.Add(configField.FieldName, configField);
                        }
                    }
                }

                // Each target table gets one entry, even an empty one, which ParseValue relies on
                // when it indexes by table name.
                if (!this._configFieldList.ContainsKey(table.TableName))
                {
                    this._configFieldList.Add(table.TableName, dtFieldList);
                }
            }
        }

        /// <summary>
        /// 将参数列表格式化为一个参数字段列表
        /// </summary>
        protected void GenerateParamsFieldList(DataTable parseParamsTable)
        {
            //用来保存参数字段列表
            this._paramsFieldList = new FieldEntity[parseParamsTable.Rows.Count];

            // Row i describes input cell i, so the row order of the parameter table decides which
            // cell feeds which field.
            for (int i = 0; i < parseParamsTable.Rows.Count; i++)//第一步，将解析参数列表转化为参数字段用到的列表
            {
                DataRow paramRow = parseParamsTable.Rows[i];

                FieldEntity fieldEntity = new FieldEntity();
                fieldEntity.FieldCaption = paramRow["FieldCaption"].ToString();
                fieldEntity.FieldName = paramRow["FieldName"].ToString();

                //获取字段所属的表
                fieldEntity.FieldBelongs = paramRow["FieldBelongs"].ToString().Split(new string[] { "," }, StringSplitOptions.None);

                fieldEntity.FieldDefault = paramRow["FieldDefault"].ToString();

                // An empty length means 0. Other text goes through Convert.ToInt16, which throws
                // for non-numbers or for values above 32767, and nothing here catches it.
                if (paramRow["FieldLength"].ToString() == "")
                {
                    fieldEntity.FieldLength = 0;
                }
                else
                {
                    fieldEntity.FieldLength = Convert.ToInt16(paramRow["FieldLength"].ToString());
                }

                fieldEntity.FieldType = paramRow["FieldType"].ToString();

                //反射生成正则实例
                fieldEntity.FieldRegular =
                     (MTImportConfig.Regular.IRegular)
                     System.Reflection.Assembly.Load("LorreRoManager").
                     CreateInstance(paramRow["FieldRegular"].ToString());

                // CreateInstance needs the full type name, such as
                // MTImportConfig.Regular.DateTimeRegular, and gives null when no such type exists
                // in LorreRoManager. A null regular makes ExecueRegular copy the raw value.
                fieldEntity.FieldRegularDesc = paramRow["FieldRegularDesc"].ToString();

                //加入到参数字段列表
                this._paramsFieldList[i] = fieldEntity;
            }
        }

        /// <summary>
        /// 调用某些列的ParseRegular来生成目标机列的值，其中对PLU的关键单值字段特殊处理
        /// </summary>
        protected void ParseValue(string[] fieldValueCells)
        {
            // Creates one fresh row per table, not yet attached, which ExecueRegular fills before
            // all of them are added in one pass.
            Dictionary<string, DataRow> rowList = new Dictionary<string, DataRow>();

            foreach (DataTable table in DestDS.Tables)
            {
                rowList.Add(table.TableName, table.NewRow());
            }

            #region 生成一行
            //解析值，那些依次从config文件中读出来直接，写入目标机的字段，且不存在附加字段中的，确保各自表中的数据条数一致。
            for (int i = 0; i < this._paramsFieldList.Length; i++)
            {
                string fieldValue = "";
                // Cells and parameter fields pair by position: with five fields and three cells,
                // fields 3 and 4 get "", and any extra cells are ignored.
                if (i < fieldValueCells.Length)
                {
                    fieldValue = fieldValueCells[i].ToString().Trim();
                }

                // The same dictionary comes back, since ExecueRegular writes into its rows in
                // place.
                rowList = ExecueRegular(this._paramsFieldList[i], fieldValue, rowList);
            }

            foreach (DataTable dtDest in DestDS.Tables)
            {
                // Each call adds one row to every table, whether a field wrote to it or not, which
                // keeps row counts equal across tables.
                dtDest.Rows.Add(rowList[dtDest.TableName]);
            }

            #endregion 生成一行

            #region 对那些需要额外相应操作的字段
            // Relations run after the rows are added, so the data set passed to them already holds
            // this line's row.
            foreach (DataTable dtDest in DestDS.Tables)
            {
                foreach (DataColumn column in dtDest.Columns)
                {
                    FieldEntity fieldEntity;
                    // The indexer needs an entry for every target table, which
                    // GenerateConfigFieldList supplies. TryGetValue then finds the field only if
                    // its FieldName equals the column name.
                    this._configFieldList[dtDest.TableName].TryGetValue(column.ColumnName, out fieldEntity);
                    if (fieldEntity != null)
                    {
                        if (fieldEntity.FieldRelation != null)
                        {
                            // The relation's result overwrites the value the regular wrote into
                            // the newest row.
                            dtDest.Rows[dtDest.Rows.Count - 1][column] = fieldEntity.FieldRelation.Execue(_destDS, fieldEntity);
                        }
                    }
                }
            }
            #endregion 对那些需要额外相应操作的字段
        }

        /// <summary>
        /// 调用解析列的运算子对字段值进行解析
        /// </summary>
        /// <param name="fieldEntity">解析参数中用到的字段实体</param>
        /// <param name="fieldValue">待解析的字段值</param>
        /// <param name="rowList"></param>
        private Dictionary<string, DataRow> ExecueRegular(FieldEntity fieldEntity, string fieldValue, Dictionary<string, DataRow> rowList)
        {
            // list is the caller's dictionary, not a copy.
            Dictionary<string, DataRow> list = rowList;

            //去掉首尾的“”，或者''，存储csv的时候会加上
            if (fieldValue.Length > 1 && ((fieldValue.StartsWith("\"") && fieldValue.EndsWith("\""))
             || (fieldValue.StartsWith("'") && fieldValue.EndsWith("'"))))
            {
                // Both ends must carry the same kind of quote. A lone quote character is kept as
                // it is.
                fieldValue = fieldValue.Substring(1, fieldValue.Length - 2);
            }

            string parsedResult;

            // Without a regular, the unquoted text is stored as it is.
            if (fieldEntity.FieldRegular == null)
            {
                parsedResult = fieldValue;
            }
            else
            {
                // The description is copied onto the regular before every call, and
                // BooleanRegular, for one, compares the value against it.
                fieldEntity.FieldRegular.Description = fieldEntity.FieldRegularDesc;
                parsedResult = fieldEntity.FieldRegular.Execue(fieldValue, fieldEntity, this._destDS);
            }

            //主表的字段 设置结果
            foreach (string tableName in fieldEntity.FieldBelongs)
            {
                // The result is written to every table the field belongs to. Each name must be a
                // key of rowList and a column of that table, or the indexers throw.
                list[tableName][fieldEntity.FieldName] = parsedResult;
            }

            return list;
        }

        /// <summary>
        /// 解析文件错误
        /// </summary>
        /// <param name="errorLine">错误的行数</param>
        protected virtual void ParseError(long errorLine)
        {
            // The handler is raised only when at least one is subscribed, and the two methods
            // below use the same check.
            if (onParseErrorHandler != null)
            {
                onParseErrorHandler(errorLine);
            }
        }

        /// <summary>
        /// 已经解析完文件
        /// </summary>
        /// <param name="parsedLine">已经解析的行数</param>
        /// <param name="errorLine">解析错误的行数</param>
        protected virtual void ParsedFile(long parsedLine, long errorLine)
        {
            if (onParsedFileHandler != null)
            {
                onParsedFileHandler(parsedLine, errorLine);
            }
        }

        /// <summary>
        /// 正在解析文件
        /// </summary>
        /// <param name="parsedLine">已经解析的行数</param>
        /// <param name="errorLine">解析错误的行数</param>
        protected virtual void ParsingFile(long parsedLine, long errorLine)
        {
            if (onParsingFileHandler != null)
            {
                onParsingFileHandler(parsedLine, errorLine);
            }
        }
        #endregion

        #region 从IParseFile接口继承的方法

        ///<summary>
        ///解析一个待转换的文件
        ///</summary>
        ///<param name="args">解析文件的时候用到的参数</param>
        ///<returns>返回解析之后的目标机数据集</returns>
        public abstract DataSet ParseFile(object args);

        #endregion

        #endregion

        #region 自定义事件
        /// <summary>
        ///  解析文件的时候，报告目前的进度
        /// </summary>
        public event ParsingFileHandler OnParsingFile
        {
            // Synchronized add and remove lock the parser instance, so concurrent subscribes and
            // unsubscribes on one parser do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParsingFileHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParsingFileHandler -= value;
            }
        }

        ///<summary>
        ///解析单个文件完毕的时候，报告解析结果
        ///</summary>
        public event ParsedFileHandler OnParsedFile
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParsedFileHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParsedFileHandler -= value;
            }
        }

        /// <summary>
        /// 解析过程的时候出现问题
        /// </summary>
        public event ParseError OnParseError
        {
            // This event is locked the same way as the other two events.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParseErrorHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParseErrorHandler -= value;
            }
        }
        #endregion
    }
}
