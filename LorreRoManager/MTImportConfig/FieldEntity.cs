/*
 * Mutable property bag describing one field: caption, name, the names it belongs to, type, length,
 * a rule description and IRegular object, a default value and an IRelation. It holds no logic, so
 * whatever creates it decides how these values are filled and used.
 */
using System;
using BrasaLor;
using MTImportConfig.Relation;
using MTImportConfig.Regular;
using LorreRoConfiguration;

namespace MTImportConfig
{
    public class FieldEntity
    {
        private string _fieldCaption;
        private string _fieldName;
        /// <summary>
        /// The getter returns this same array instance, so a caller that changes its items changes
        /// the entity too.
        /// </summary>
        private string[] _fieldBelongs;
        private string _fieldType;
        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        private Int32 _fieldLength;
        /// <summary>
        /// This text and FieldRegular are stored separately, and setting one never sets the other.
        /// </summary>
        private string _fieldRegularDesc;
        /// <summary>
        /// Null until assigned, as is _fieldRelation, so readers must check before calling through
        /// either one.
        /// </summary>
        private IRegular _fieldRegular = null;
        private string _fieldDefault;
        private IRelation _fieldRelation = null;

        #region propertys
        public string FieldCaption
        {
            get { return _fieldCaption; }
            set { _fieldCaption = value; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public string[] FieldBelongs
        {
            get { return _fieldBelongs; }
            set { _fieldBelongs = value; }
        }

        public string FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        public Int32 FieldLength
        {
            get { return _fieldLength; }
            set { _fieldLength = value; }
        }

        public string FieldRegularDesc
        {
            get { return _fieldRegularDesc; }
            set { _fieldRegularDesc = value; }
        }

        public IRegular FieldRegular
        {
            get { return _fieldRegular; }
            set { _fieldRegular = value; }
        }

        public string FieldDefault
        {
            get { return _fieldDefault; }
            set { _fieldDefault = value; }
        }

        public IRelation FieldRelation
        {
            get { return _fieldRelation; }
            set { _fieldRelation = value; }
        }
        #endregion
    }
}
