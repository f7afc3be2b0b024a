/*
 * Passes field values through unchanged, except that a null or empty value becomes "0" for integer
 * and double fields and "" for fields of any other type.
 */
using System.Data;
using MTImportConfig.Regular.RegularAttribute;
using BrasaLor;

namespace MTImportConfig.Regular
{
    [AttributeForDataGridView(false, false)]
    public  class StandardRegular : IRegular
    {
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _toolTip = MulUtilty.GetPrompt("Str_StandardRegularToolTip");

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string Execue(string fieldValue, FieldEntity fieldEntity,DataSet dataSet)
        {
            // The type names are matched case-sensitively, so "Integer" falls through to the
            // string path below and an empty value gives "" rather than "0".
            switch(fieldEntity.FieldType)
            {
                case "integer":
                case "double":
                    {
                      if(fieldValue == null || fieldValue.ToString()=="")
                          return "0";
                        else
                      return fieldValue;
                    }
            }

            if (fieldValue == null || fieldValue.ToString() == "")
                return "";
            return fieldValue;
        }
    }
}
