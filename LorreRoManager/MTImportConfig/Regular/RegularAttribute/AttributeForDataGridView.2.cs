/*
 * An attribute placed on regular classes to carry grid hints: whether the value can be edited,
 * whether it is chosen from a drop-down, and the drop-down's items. It targets classes only, may
 * be applied more than once, and is not inherited by subclasses.
 */
using System;

namespace MTImportConfig.Regular.RegularAttribute
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class AttributeForDataGridView:Attribute
    {

        private bool _canEdit;

        public bool CanEdit
        {
            set
            {
                _canEdit = value;
            }
            get
            {
                return _canEdit;
            }
        }

        private bool _isDropDownList;

        public bool IsDropDownList
        {
            set
            {
                _isDropDownList = value;
            }
            get
            {
                return _isDropDownList;
            }
        }
  
        private string[] _dropDownList;

        public string[] DropDownList
        {
            set
            {
                _dropDownList = value;
            }
            get
            {
                return _dropDownList;
            }
        }

        /// <summary>
        /// This constructor leaves DropDownList null, so code reading the attribute must expect no
        /// item array even when IsDropDownList is true.
        /// </summary>
        public AttributeForDataGridView(bool canEdit, bool isDropDownList) 
        {
            _canEdit = canEdit;
            _isDropDownList = isDropDownList;
        }

        public AttributeForDataGridView(bool canEdit, bool isDropDownList, string[] dropDownList)
        {
            _canEdit = canEdit;
            _isDropDownList = isDropDownList;
            _dropDownList = dropDownList;
        }
    }
}
