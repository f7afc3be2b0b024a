/*
 * Marks a class with display hints for a grid: whether its value cell can be edited, and whether
 * it shows as a drop-down with the given choices.
 */
using System;

namespace MTImportConfig.Regular.RegularAttribute
{
    /// <summary>
    /// Because Inherited is false, a subclass does not take over its base class's hints.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class AttributeForDataGridView : Attribute
    {
        private bool _canEdit;
        private bool _isDropDownList;
        private string[] _dropDownList;

        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; }
        }

        public bool IsDropDownList
        {
            get { return _isDropDownList; }
            set { _isDropDownList = value; }
        }

        public string[] DropDownList
        {
            get { return _dropDownList; }
            set { _dropDownList = value; }
        }

        /// <summary>
        /// DropDownList stays null with this constructor.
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
