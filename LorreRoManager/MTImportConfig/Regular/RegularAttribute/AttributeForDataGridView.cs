/*
 * Attribute placed on a class, possibly several times, to tell a DataGridView how to show it. It
 * records whether cells may be edited, whether a drop-down column is used and which choices that
 * column offers. It is not inherited by subclasses. The values come from one of the two
 * constructors and can also be set through the named properties.
 */
using System;

namespace MTImportConfig.Regular.RegularAttribute
{
    /// <summary>
    /// 用于指定类用在DataGridView上时所需要做的设置
    /// </summary>
    [AttributeUsage(AttributeTargets.Class,Inherited=false,AllowMultiple=true)]        
    public sealed class AttributeForDataGridView:Attribute
    {
        //是否允许编辑
        private bool _canEdit;
        //使用时列类型的设置
        private bool _isDropDownList;
        //下拉列表选项内容
        private string[] _dropDownList;

        /// <summary>
        /// 是否允许编辑
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; }
        }

        /// <summary>
        /// 使用什么样的列类型
        /// </summary>
        public bool IsDropDownList
        {
            get { return _isDropDownList; }
            set { _isDropDownList = value; }
        }

        /// <summary>
        /// 下拉列表的选项
        /// </summary>
        public string[] DropDownList
        {
            // Returns the stored array itself, not a copy, so changes to its items are seen by
            // every reader of this attribute instance.
            get { return _dropDownList; }
            set { _dropDownList = value; }
        }

        /// <summary>
        /// 构造 AttributeFroDataGirdView 类型对象
        /// </summary>
        /// <param name="canEdit">是否允许编辑DataGridView</param>
        /// <param name="isDropDownList">是否是DropDownList</param>
        public AttributeForDataGridView(bool canEdit, bool isDropDownList)
        {
            // With this constructor the choice list stays null, even when isDropDownList is true.
            _canEdit = canEdit;
            _isDropDownList = isDropDownList;
        }

        /// <summary>
        /// 构造 AttributeFroDataGirdView 类型对象
        /// </summary>
        /// <param name="canEdit">是否允许编辑DataGridView</param>
        /// <param name="isDropDownList">是否是DropDownList</param>
        /// <param name="dropDownList">所有可选下拉项</param>
        public AttributeForDataGridView(bool canEdit, bool isDropDownList, string[] dropDownList)
        {
            _canEdit = canEdit;
            _isDropDownList = isDropDownList;
            _dropDownList = dropDownList;
        }
    }
}
