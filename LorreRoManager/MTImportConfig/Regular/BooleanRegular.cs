/*
 * Rule that turns a field value into "1" or "0". It gives "1" only when the field is typed Boolean
 * and its value equals Description, ignoring case.
 */
using System;
using System.Data;
using BrasaLor;
using MTImportConfig.Regular.RegularAttribute;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(true, false)]
    public class BooleanRegular : IRegular
    {
        #region IRegular 成员

        string _description;

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }


        string _toolTip = MulUtilty.GetPrompt("Str_BooleanRegularToolTip");
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity, System.Data.DataSet dataSet)
        {

            // FieldType must read "Boolean" in any case, because "system.boolean" matches
            // typeof(bool) lowercased. A type written "bool" gives "system.bool", so the result is
            // "0".
            if (("system." + fieldEntity.FieldType).ToLower() != typeof(bool).ToString().ToLower())//若真否为判断的字段不是系统boolen型，则返回0
                return "0";
            // Description holds the text that counts as true. With Description "Yes", the value
            // "YES" gives "1" and "No" gives "0".
            if (fieldValue.ToLower() == Description.ToLower())
                return "1";
            else
                return "0";



        }
        #endregion
    }
}
