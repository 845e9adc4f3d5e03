/*
 * Holds five independent yes/no switches that say which formatting items of a selected cell may be
 * edited: data type, format type, name, merging and data binding. Each switch is a plain field
 * behind a pass-through property with no change notification, so readers always see the value last
 * set.
 */
namespace GarveVik.WinFormCtl.Windows.Forms {
    /// <summary>
    /// 单元矩阵的可编辑事项属性集
    /// </summary>
    /// <remarks>单元格被选中时，哪些格式设置项可以编辑，如果设置为 true，表示可以编辑；如果设置为 false，表示不能编辑；</remarks>
    public class CellMatrixEditableCellProperty {
        /// <summary>
        /// 允许编辑单元格数据类型，默认为 true
        /// </summary>
        public bool AllowEditDataType {
            get { return allowEditDataType; }
            set { allowEditDataType = value; }
        }
        /// <summary>
        /// 允许编辑单元格格式类型，默认为 true
        /// </summary>
        public bool AllowEditFormatType {
            get { return allowEditFormatType; }
            set { allowEditFormatType = value; }
        }
        /// <summary>
        /// 允许编辑单元格名称，默认为 true
        /// </summary>
        public bool AllowEditName {
            get { return allowEditName; }
            set { allowEditName = value; }
        }
        /// <summary>
        /// 允许合并单元格，默认为 true
        /// </summary>
        public bool AllowEditMerge {
            get { return allowEditMerge; }
            set { allowEditMerge = value; }
        }
        /// <summary>
        /// 允许编辑数据绑定，默认为 true
        /// </summary>
        public bool AllowEditDataBind {
            get { return allowEditDataBind; }
            set { allowEditDataBind = value; }
        }

        #region Field
        /// <summary>
        /// Every switch starts true, so the parameterless constructor yields a set where everything
        /// is editable.
        /// </summary>
        private bool allowEditDataType = true;
        private bool allowEditFormatType = true;
        private bool allowEditName = true;
        private bool allowEditMerge = true;
        private bool allowEditDataBind = true;
        #endregion

        #region Constructor
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public CellMatrixEditableCellProperty() { }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="initValue">提供布尔类型初值作为基准</param>
        public CellMatrixEditableCellProperty(bool initValue) {
            // Overwrites all five field initializers, which run before this body; e.g. passing
            // false yields a set where all five items are locked, and callers can then re-enable
            // single items through the setters.
            allowEditDataType = initValue;
            allowEditFormatType = initValue;
            allowEditName = initValue;
            allowEditMerge = initValue;
            allowEditDataBind = initValue;
        }
        #endregion
    }
}
