using System.Data;

namespace LorreRoManager.MTImportConfig
{
    /// <summary>
    /// 參數方案與欄位表的數據集: FileFormat, the parameter scheme of ParseParam.xml, comes first,
    /// then the tables of FieldList.xml. Every column is text.
    /// </summary>
    public class ParseParamDS : DataSet
    {
        private static readonly string[] TableNames = { "FileFormat", "PLU", "ET" };

        private static readonly string[] ColumnNames = { "FieldCaption", "FieldName", "FieldBelongs", "FieldLength", "FieldType", "FieldDefault", "FieldRegular", "FieldRegularDesc", "FieldRelation" };

        public ParseParamDS()
            : base("ParseParamDS")
        {
            foreach (string tableName in TableNames)
            {
                DataTable table = Tables.Add(tableName);
                foreach (string columnName in ColumnNames)
                {
                    table.Columns.Add(columnName, typeof(string));
                }
            }
        }
    }
}
