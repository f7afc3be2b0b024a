using MTImportConfig.Regular;
using MTImportConfig.Relation;

namespace MTImportConfig
{
    /// <summary>
    /// 默认字段类
    /// </summary>
    public class FieldEntity
    {
        #region 字段
        /// <summary>
        /// 字段描述
        /// </summary>
        private string _fieldCaption;

        /// <summary>
        /// 字段描述
        /// </summary>
        public string FieldCaption
        {
            get { return _fieldCaption; }
            set { _fieldCaption = value; }
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        private string _fieldName;

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// 字段所属主表，一个字段允许既在PLU，又在ET，但字段名称相同
        /// </summary>
        private string[] _fieldBelongs;

        /// <summary>
        /// 字段所属主表，一个字段允许既在PLU，又在ET，但字段名称相同
        /// </summary>
        public string[] FieldBelongs
        {
            get { return _fieldBelongs; }
            set { _fieldBelongs = value; }
        }

        /// <summary>
        /// 字段的类型如char，integer
        /// </summary>
        private string _fieldType;

        /// <summary>
        /// 字段的类型如char，integer
        /// </summary>
        public string FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        /// <summary>
        /// 字段的长度
        /// </summary>
        private int _fieldLength;

        /// <summary>
        /// 字段的长度
        /// </summary>
        public int FieldLength
        {
            get { return _fieldLength; }
            set { _fieldLength = value; }
        }

        /// <summary>
        /// 字段的正则运算子的备注信息
        /// </summary>
        private string _fieldRegularDesc;

        /// <summary>
        /// 字段的正则运算子的备注信息
        /// </summary>
        public string FieldRegularDesc
        {
            get { return _fieldRegularDesc; }
            set { _fieldRegularDesc = value; }
        }

        /// <summary>
        /// 字段的正则运算子接口实例
        /// </summary>
        private IRegular _fieldRegular;

        /// <summary>
        /// 字段的正则运算子接口实例
        /// </summary>
        public IRegular FieldRegular
        {
            get { return _fieldRegular; }
            set { _fieldRegular = value; }
        }

        /// <summary>
        /// 字段的默认值
        /// </summary>
        private string _fieldDefault;

        /// <summary>
        /// 字段的默认值
        /// </summary>
        public string FieldDefault
        {
            get { return _fieldDefault; }
            set { _fieldDefault = value; }
        }

        /// <summary>
        /// 字段后续处理
        /// </summary>
        private IRelation _fieldRelation;

        /// <summary>
        /// 字段后续处理
        /// </summary>
        public IRelation FieldRelation
        {
            get { return _fieldRelation; }
            set { _fieldRelation = value; }
        }
        #endregion

    }
}
