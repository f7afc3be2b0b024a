/*
 * Holds the settings for one imported field: caption, name, type, length, default text, a string
 * array of what it belongs to, and optional IRegular and IRelation objects. Every property is a
 * plain get/set over its backing field with no checks and no derived values. IImportConfig lookups
 * return these objects, and the Execue methods of IRegular and IRelation take one as context.
 */
namespace MTImportConfig
{
    using MTImportConfig.Regular;
    using MTImportConfig.Relation;

    public class FieldEntity
    {
        private string _fieldCaption;
        private string _fieldName ;
        /// <summary>
        /// The getter returns this same array, so a caller that changes its elements changes this
        /// entity too.
        /// </summary>
        private string[] _fieldBelongs;
        private string _fieldType ;
        /// <summary>
        /// Stays 0 until set; nothing here checks it against the length of a value.
        /// </summary>
        private int _fieldLength;
        /// <summary>
        /// Stored apart from FieldRegular; nothing here copies this text into IRegular.Description.
        /// </summary>
        private string _fieldRegularDesc ;
        /// <summary>
        /// Null until assigned, so callers must check it before calling Execue.
        /// </summary>
        private IRegular _fieldRegular;
        private string _fieldDefault;
        /// <summary>
        /// Null until assigned, like FieldRegular.
        /// </summary>
        private IRelation _fieldRelation;

        public string FieldCaption
        {
            get
            {
                return this._fieldCaption;
            }
            set
            {
                this._fieldCaption = value;
            }
        }

        public string FieldName
        {
            get
            {
                return this._fieldName;
            }
            set
            {
                this._fieldName = value;
            }
        }

        public string[] FieldBelongs
        {
            get
            {
                return this._fieldBelongs;
            }
            set
            {
                this._fieldBelongs = value;
            }
        }

        public string FieldType
        {
            get
            {
                return this._fieldType;
            }
            set
            {
                this._fieldType = value;
            }
        }

        public int FieldLength
        {
            get
            {
                return this._fieldLength;
            }
            set
            {
                this._fieldLength = value;
            }
        }

        public string FieldRegularDesc
        {
            get
            {
                return this._fieldRegularDesc;
            }
            set
            {
                this._fieldRegularDesc = value;
            }
        }

        public IRegular FieldRegular
        {
            get
            {
                return this._fieldRegular;
            }
            set
            {
                this._fieldRegular = value;
            }
        }

        public string FieldDefault
        {
            get
            {
                return this._fieldDefault;
            }
            set
            {
                this._fieldDefault = value;
            }
        }

        public IRelation FieldRelation
        {
            get
            {
                return this._fieldRelation;
            }
            set
            {
                this._fieldRelation = value;
            }
        }
    }
}
