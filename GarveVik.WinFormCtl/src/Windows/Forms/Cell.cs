/*
 * Holds one cell of a cell matrix. A cell covers a range and keeps display text, a value in Tag, a
 * CellFormat, and the settings of the control bound to it. Most setters compare against the
 * current value and call OnPropertyChanged only when it changes. OnPropertyChanged passes a
 * CellProperty code to the owning CellMatrix through DoCellPropertyChanged, but only once a matrix
 * is set. Each constructor first builds the format, the current range and a separate previous
 * range, and only then calls AttachHandlers. From then on, format changes are reported as Unknown,
 * and each range change first copies the old range into previousRange and then reports Range.
 * Dispose detaches the matrix before unsubscribing and disposing the parts.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms {
    /// <summary>
    /// 单元格：占据单元格矩阵中的一个范围，保存文本、值、格式以及绑定控件的设置；
    /// 单元格矩阵设置后，属性的改变会通知该单元格矩阵。
    /// </summary>
    public class Cell : IDisposable {
        #region 属性
        /// <summary>
        /// 所属的单元格矩阵；设置之前，属性改变不通知任何单元格矩阵。
        /// </summary>
        internal CellMatrix CellMatrix {
            get {
                return cellMatrix;
            }
            set {
                // Assigning the matrix notifies nothing; while it is null, OnPropertyChanged
                // silently drops every change.
                cellMatrix = value;
            }
        }
        /// <summary>
        /// 单元格的标识
        /// </summary>
        public int ID {
            get {
                return id;
            }
            set {
                // Unlike most setters, this raises no notification; the backing field is also
                // internal, so code in the assembly can write it directly.
                id = value;
            }
        }
        /// <summary>
        /// 单元格的名称
        /// </summary>
        public string Name {
            get {
                return name;
            }
            set {
                // A changed name has no CellProperty code of its own, so it is reported as
                // Unknown, as Visible, Enabled, Collectible and Compiled are.
                if (name != value) {
                    name = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 单元格在矩阵中左上角的座标，如 A1 表示第一列第一行。
        /// </summary>
        public string R1C1 {
            get {
                // Both parts come from the range's zero-based top-left indexes shifted by one; for
                // example, a TopRowIndex of 4 gives a row part of "5", which follows the column
                // letters from IndexToAlphabet.
                return SharedCommon.IndexToAlphabet(range.LeftColumnIndex + 1).ToString() + (range.TopRowIndex + 1).ToString();
            }
        }
        /// <summary>
        /// 该单元格的格式属性集
        /// </summary>
        public CellFormat Format {
            get {
                // Getter only: the instance is created in the constructor and stays the same, and
                // its own changes reach the matrix through FormatProperty_Changed.
                return format;
            }
        }
        /// <summary>
        /// 该单元格引用的范围
        /// </summary>
        public CellRange Range {
            get {
                return range;
            }
        }
        /// <summary>
        /// 该单元格以前引用的范围
        /// </summary>
        internal CellRange PreviousRange {
            get {
                // A separate CellRange instance that RangeProperty_BeforeChange refills from the
                // current range just before each change, so the matrix can compare the old area
                // with the new one.
                return previousRange;
            }
        }
        /// <summary>
        /// 单元格内显示的文本
        /// </summary>
        public string Text {
            get {
                return text;
            }
            set {
                // String inequality compares by value, so setting the same text again raises
                // nothing.
                if (text != value) {
                    text = value;
                    OnPropertyChanged(CellProperty.Text);
                }
            }
        }
        /// <summary>
        /// 按格式类型 <see cref="CellFormat.FormatType"/> 格式化后的单元格文本
        /// </summary>
        public string FormattedText {
            get {
                // Null or empty text is returned unchanged whatever the format type; the field
                // starts empty, but the setter accepts null.
                if (string.IsNullOrEmpty(text)) {
                    return text;
                }
                switch (format.FormatType) {
                    case FormatType.Boolean:
                        bool b;
                        // The trimmed text must parse as a Boolean: " True " becomes "是" and
                        // "false" becomes "否", while any other text, such as "1", falls through
                        // unchanged.
                        if (bool.TryParse(text.Trim(), out b)) {
                            return b ? "是" : "否";
                        }
                        return text;
                    case FormatType.Money:
                    case FormatType.ThousandSeperatedMoney:
                    case FormatType.TenThousandRoundedMoney:
                    case FormatType.ThousandSeperatedTenThousandRoundedMoney:
                        decimal d;
                        // Text that does not parse as a decimal is shown as it is instead of being
                        // formatted.
                        if (!decimal.TryParse(text.Trim(), out d)) {
                            return text;
                        }
                        // 万元金额以一万为单位
                        if (format.FormatType == FormatType.TenThousandRoundedMoney || format.FormatType == FormatType.ThousandSeperatedTenThousandRoundedMoney) {
                            // The two ten-thousand types show the amount in units of ten thousand:
                            // "123456" becomes 12.3456 before it is formatted.
                            d = d / 10000;
                        }
                        // 货币格式带千位分隔符，数字格式不带
                        if (format.FormatType == FormatType.ThousandSeperatedMoney || format.FormatType == FormatType.ThousandSeperatedTenThousandRoundedMoney) {
                            // The two thousand-separated types use the "c" format string of
                            // Fundamental.CultureInfo; Money and TenThousandRoundedMoney fall
                            // through to "n" with the same culture.
                            return d.ToString("c", Fundamental.CultureInfo);
                        }
                        return d.ToString("n", Fundamental.CultureInfo);
                    default:
                        return text;
                }
            }
        }
        /// <summary>
        /// 单元格的值；公式单元格保存其表达式
        /// </summary>
        public object Tag {
            get {
                return tag;
            }
            set {
                // For object, != compares references, so two separately boxed equal values, such
                // as 5 and 5, still count as a change and notify.
                if (tag != value) {
                    tag = value;
                    OnPropertyChanged(CellProperty.Tag);
                }
            }
        }
        /// <summary>
        /// 单元格的类型：标题文本或标题文本加控件
        /// </summary>
        public CellType Type {
            get {
                return type;
            }
            set {
                if (type != value) {
                    type = value;
                    OnPropertyChanged(CellProperty.Type);
                }
            }
        }
        /// <summary>
        /// 单元格内所显示的数据的类型；与格式的同名属性为同一设置
        /// </summary>
        public ControlDataType DataType {
            get {
                // Stored only in the format; this property keeps no copy of its own.
                return format.DataType;
            }
            set {
                // Nothing is reported here directly; any notification has to come from the
                // format's PropertyChanged, which arrives as Unknown.
                format.DataType = value;
            }
        }
        /// <summary>
        /// 单元格是否可见
        /// </summary>
        public bool Visible {
            get {
                return visible;
            }
            set {
                if (visible != value) {
                    visible = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 单元格是否可用；禁用的单元格运行时不能编辑
        /// </summary>
        public bool Enabled {
            get {
                return enabled;
            }
            set {
                if (enabled != value) {
                    enabled = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 保存在本单元格中的数据是否要自动采集到数据表中
        /// </summary>
        public bool Collectible {
            get {
                return collectible;
            }
            set {
                if (collectible != value) {
                    collectible = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 单元格的公式是否经过成功编译
        /// </summary>
        public bool Compiled {
            get {
                return compiled;
            }
            set {
                if (compiled != value) {
                    compiled = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 是否显示零值
        /// </summary>
        public bool ShowZero {
            get {
                return showZero;
            }
            set {
                if (showZero != value) {
                    showZero = value;
                    OnPropertyChanged(CellProperty.ShowZero);
                }
            }
        }
        /// <summary>
        /// 是否按单元格大小缩放文本字体；与格式的同名属性为同一设置
        /// </summary>
        public bool ScaleFontToFit {
            get {
                return format.ScaleFontToFit;
            }
            set {
                // Compared and stored in the format; the change is reported here as
                // ScaleFontToFit, and if the format raises its own PropertyChanged, a second
                // Unknown notification follows.
                if (format.ScaleFontToFit != value) {
                    format.ScaleFontToFit = value;
                    OnPropertyChanged(CellProperty.ScaleFontToFit);
                }
            }
        }
        /// <summary>
        /// 文本的最大长度
        /// </summary>
        public int TextMaxLength {
            get {
                return textMaxLength;
            }
            set {
                // Any int is accepted here, including zero or negatives; the default is 32767.
                if (textMaxLength != value) {
                    textMaxLength = value;
                    OnPropertyChanged(CellProperty.TextMaxLength);
                }
            }
        }
        /// <summary>
        /// 文本不足最大长度时是否在前面补 0
        /// </summary>
        public bool FillUpVacanciesByZero {
            get {
                return fillUpVacanciesByZero;
            }
            set {
                if (fillUpVacanciesByZero != value) {
                    fillUpVacanciesByZero = value;
                    OnPropertyChanged(CellProperty.FillUpVacanciesByZero);
                }
            }
        }
        /// <summary>
        /// 绑定控件是否可用 Tab 键到达
        /// </summary>
        public bool TabStop {
            get {
                return tabStop;
            }
            set {
                if (tabStop != value) {
                    tabStop = value;
                    OnPropertyChanged(CellProperty.TabStop);
                }
            }
        }
        /// <summary>
        /// 绑定控件在单元格矩阵中的 Tab 键次序
        /// </summary>
        public int TabIndex {
            get {
                return tabIndex;
            }
            set {
                if (tabIndex != value) {
                    tabIndex = value;
                    OnPropertyChanged(CellProperty.TabIndex);
                }
            }
        }
        /// <summary>
        /// 绑定控件的类型
        /// </summary>
        public CellBindedControlType DataBindControlType {
            get {
                return dataBindControlType;
            }
            set {
                if (dataBindControlType != value) {
                    dataBindControlType = value;
                    OnPropertyChanged(CellProperty.BindedControlType);
                }
            }
        }
        /// <summary>
        /// 绑定控件旁显示的标题文本
        /// </summary>
        public string DataBindCaption {
            get {
                return dataBindCaption;
            }
            set {
                if (dataBindCaption != value) {
                    dataBindCaption = value;
                    OnPropertyChanged(CellProperty.BindingCaption);
                }
            }
        }
        /// <summary>
        /// 标题文本所占单元格宽度的比例，0 至 1 之间，如 0.5 表示一半
        /// </summary>
        public decimal DataBindCaptionWidthPercentage {
            get {
                return dataBindCaptionWidthPercentage;
            }
            set {
                if (dataBindCaptionWidthPercentage != value) {
                    dataBindCaptionWidthPercentage = value;
                    OnPropertyChanged(CellProperty.BindingCaptionWidthPercentage);
                }
            }
        }
        /// <summary>
        /// 绑定的组合框的样式
        /// </summary>
        public ComboBoxStyle DataBindControlComboBoxStyle {
            get {
                return dataBindControlComboBoxStyle;
            }
            set {
                if (dataBindControlComboBoxStyle != value) {
                    dataBindControlComboBoxStyle = value;
                    OnPropertyChanged(CellProperty.BindedControlComboBoxStyle);
                }
            }
        }
        /// <summary>
        /// 下拉列表最多显示的项数
        /// </summary>
        public int MaxDropDownItems {
            get {
                return maxDropDownItems;
            }
            set {
                if (maxDropDownItems != value) {
                    maxDropDownItems = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 绑定的扩展文本框的样式
        /// </summary>
        public GridTextBoxStyle DataBindControlGridTextBoxStyle {
            get {
                return dataBindControlGridTextBoxStyle;
            }
            set {
                if (dataBindControlGridTextBoxStyle != value) {
                    dataBindControlGridTextBoxStyle = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 绑定的扩展文本框的下拉表格宽度
        /// </summary>
        public int DataBindControlGridTextBoxDropDownGridWidth {
            get {
                return dataBindControlGridTextBoxDropDownGridWidth;
            }
            set {
                if (dataBindControlGridTextBoxDropDownGridWidth != value) {
                    dataBindControlGridTextBoxDropDownGridWidth = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的表头字符串表达式
        /// </summary>
        public string FilterHeader {
            get {
                return filterHeader;
            }
            set {
                if (filterHeader != value) {
                    filterHeader = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的索引列的列头属性集
        /// </summary>
        public ColumnHeaderFieldCollection DataBindControlGridTextBoxGridIndexColumnHeaderFields {
            get {
                // The index, tree, fixed and dynamic header collections, the full item list and
                // Items are all created with the cell and never replaced, so callers edit them in
                // place without notifying the matrix.
                return dataBindControlGridTextBoxGridIndexColumnHeaderFields;
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的树列的列头属性集
        /// </summary>
        public ColumnHeaderFieldCollection DataBindControlGridTextBoxGridTreeColumnHeaderFields {
            get {
                return dataBindControlGridTextBoxGridTreeColumnHeaderFields;
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的固定列头集
        /// </summary>
        public ColumnHeaderCollection DataBindControlGridTextBoxGridFixedColumnHeaders {
            get {
                return dataBindControlGridTextBoxGridFixedColumnHeaders;
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的动态列头集
        /// </summary>
        public ColumnHeaderCollection DataBindControlGridTextBoxGridDynamicColumnHeaders {
            get {
                return dataBindControlGridTextBoxGridDynamicColumnHeaders;
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格的全部项
        /// </summary>
        public ReadOnlyNodeCollection DataBindControlGridTextBoxItemsAll {
            get {
                return dataBindControlGridTextBoxItemsAll;
            }
        }
        /// <summary>
        /// 绑定的扩展文本框下拉表格中选定的项
        /// </summary>
        public Node SelectedDataBindControlGridTextBoxItem {
            get {
                // Read-only here; only SetSelectedDataBindControlGridTextBoxItem changes it, and
                // that raises no notification.
                return selectedDataBindControlGridTextBoxItem;
            }
        }
        /// <summary>
        /// 绑定的组合框的项
        /// </summary>
        public ArrayList Items {
            get {
                return items;
            }
        }
        /// <summary>
        /// 绑定的组合框中选定的项
        /// </summary>
        public object SelectedItem {
            get {
                return selectedItem;
            }
        }
        /// <summary>
        /// 绑定的复选框是否选中
        /// </summary>
        public bool Checked {
            get {
                // True only for Checked, so an Indeterminate state reads as false.
                return checkState == CheckState.Checked;
            }
            set {
                // Goes through CheckState so that a real change notifies exactly once; false maps
                // to Unchecked, so setting false on an Indeterminate state is a change.
                CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            }
        }
        /// <summary>
        /// 绑定的复选框的状态
        /// </summary>
        public CheckState CheckState {
            get {
                return checkState;
            }
            set {
                if (checkState != value) {
                    checkState = value;
                    OnPropertyChanged(CellProperty.Unknown);
                }
            }
        }
        /// <summary>
        /// 绑定的按钮的状态
        /// </summary>
        public ButtonState ButtonState {
            get {
                return buttonState;
            }
            set {
                // Stored without comparison or notification, like DataBind and DataBindControl
                // below.
                buttonState = value;
            }
        }
        /// <summary>
        /// 单元格的数据绑定
        /// </summary>
        public DataBind DataBind {
            get {
                return dataBind;
            }
            set {
                dataBind = value;
            }
        }
        /// <summary>
        /// 正在编辑该单元格的绑定控件
        /// </summary>
        public Control DataBindControl {
            get {
                return dataBindControl;
            }
            set {
                dataBindControl = value;
            }
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// Internal, so code in the assembly can set the ID without going through the property.
        /// </summary>
        internal int id;
        private string name;
        /// <summary>
        /// Starts empty rather than null, so FormattedText returns an empty string until Text is
        /// set.
        /// </summary>
        private string text = string.Empty;
        private object tag;
        private CellType type = CellType.Regular;
        private bool visible = true;
        private bool enabled = true;
        private bool collectible;
        private bool compiled;
        private bool showZero = true;
        /// <summary>
        /// Default maximum text length; the setter checks no range.
        /// </summary>
        private int textMaxLength = 32767;
        private bool fillUpVacanciesByZero;
        private bool tabStop = true;
        private int tabIndex;
        private CellBindedControlType dataBindControlType = CellBindedControlType.TextBox;
        private string dataBindCaption = string.Empty;
        /// <summary>
        /// Half of the cell's width goes to the caption by default.
        /// </summary>
        private decimal dataBindCaptionWidthPercentage = 0.5m;
        private ComboBoxStyle dataBindControlComboBoxStyle = ComboBoxStyle.DropDown;
        private int maxDropDownItems = 8;
        private GridTextBoxStyle dataBindControlGridTextBoxStyle = GridTextBoxStyle.Normal;
        private int dataBindControlGridTextBoxDropDownGridWidth = 250;
        private string filterHeader = string.Empty;
        private ColumnHeaderFieldCollection dataBindControlGridTextBoxGridIndexColumnHeaderFields = new ColumnHeaderFieldCollection();
        private ColumnHeaderFieldCollection dataBindControlGridTextBoxGridTreeColumnHeaderFields = new ColumnHeaderFieldCollection();
        private ColumnHeaderCollection dataBindControlGridTextBoxGridFixedColumnHeaders = new ColumnHeaderCollection();
        private ColumnHeaderCollection dataBindControlGridTextBoxGridDynamicColumnHeaders = new ColumnHeaderCollection();
        private ReadOnlyNodeCollection dataBindControlGridTextBoxItemsAll = new ReadOnlyNodeCollection();
        private Node selectedDataBindControlGridTextBoxItem;
        private ArrayList items = new ArrayList();
        private object selectedItem;
        private CheckState checkState = CheckState.Unchecked;
        private ButtonState buttonState = ButtonState.Normal;
        private DataBind dataBind;
        private Control dataBindControl;
        /// <summary>
        /// Set by each constructor and cleared to null by Dispose; no member checks for null except
        /// Dispose itself.
        /// </summary>
        private CellFormat format;
        private CellRange range;
        private CellRange previousRange;
        private CellMatrix cellMatrix;
        private bool disposed = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        public Cell(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields) {
            // The format and both ranges must all exist before AttachHandlers runs, because it
            // subscribes to events on each of them.
            format = new CellFormat();
            range = new CellRange(columnHeaderFields, rowHeaderFields);
            // 必需重新实例化前一引用范围
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields);
            // Subscribing last means no event raised while the parts were being built reaches the
            // handlers.
            AttachHandlers();
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        /// <param name="leftColumnID">范围的左列标识</param>
        /// <param name="rightColumnID">范围的右列标识</param>
        /// <param name="topRowID">范围的顶行标识</param>
        /// <param name="bottomRowID">范围的底行标识</param>
        public Cell(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, int leftColumnID, int rightColumnID, int topRowID, int bottomRowID) {
            format = new CellFormat();
            range = new CellRange(columnHeaderFields, rowHeaderFields, leftColumnID, rightColumnID, topRowID, bottomRowID);
            // 最后必需重新实例化前一引用范围，否则有可能会发生范围溢出错误
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, leftColumnID, rightColumnID, topRowID, bottomRowID);
            AttachHandlers();
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public Cell(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, CellMatrixRegion region) {
            format = new CellFormat();
            range = new CellRange(columnHeaderFields, rowHeaderFields, region);
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, region);
            AttachHandlers();
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        /// <param name="leftField">左列头字段</param>
        /// <param name="rightField">右列头字段</param>
        /// <param name="topField">顶行头字段</param>
        /// <param name="bottomField">底行头字段</param>
        public Cell(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, ColumnHeaderField leftField, ColumnHeaderField rightField, RowHeaderField topField, RowHeaderField bottomField) {
            format = new CellFormat();
            range = new CellRange(columnHeaderFields, rowHeaderFields, leftField, rightField, topField, bottomField);
            // 最后必需重新实例化前一引用范围，否则有可能会发生范围溢出错误
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, leftField, rightField, topField, bottomField);
            AttachHandlers();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置绑定的组合框中选定的项
        /// </summary>
        public void SetSelectedItem(object item) {
            // Stored as given: it is not checked against Items and raises no notification.
            selectedItem = item;
        }
        /// <summary>
        /// 设置绑定的扩展文本框下拉表格中选定的项
        /// </summary>
        public void SetSelectedDataBindControlGridTextBoxItem(Node node) {
            // Not checked against DataBindControlGridTextBoxItemsAll and not reported to the
            // matrix.
            selectedDataBindControlGridTextBoxItem = node;
        }

        #region 私有事件处理函数
        /// <summary>
        /// 格式和范围的改变在各部分都建好之后才接收
        /// </summary>
        private void AttachHandlers() {
            // Dispose removes these same three handlers with new delegates; delegate equality by
            // target and method is what makes that removal match.
            format.PropertyChanged += new EventHandler(this.FormatProperty_Changed);
            range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
            range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
        }
        /// <summary>
        /// 属性改变后通知所属的单元格矩阵
        /// </summary>
        private void OnPropertyChanged(CellProperty changedProperty) {
            // Without an owning matrix, the change is only stored in the field.
            if (cellMatrix != null) {
                cellMatrix.DoCellPropertyChanged(this, changedProperty);
            }
        }
        /// <summary>
        /// 格式属性改变时引发
        /// </summary>
        private void FormatProperty_Changed(object sender, EventArgs e) {
            // Every format change is reported as Unknown, whichever format property changed.
            OnPropertyChanged(CellProperty.Unknown);
        }
        /// <summary>
        /// 范围属性改变之前引发
        /// </summary>
        private void RangeProperty_BeforeChange(object sender, EventArgs e) {
            // 改变之前保存当前范围，单元格矩阵可据此比较新旧区域
            previousRange.SetCellRange(range);
        }
        /// <summary>
        /// 范围属性改变后引发
        /// </summary>
        private void RangeProperty_Changed(object sender, EventArgs e) {
            // By now previousRange already holds the area from before the change, so the matrix
            // can compare the two.
            OnPropertyChanged(CellProperty.Range);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 释放由此类使用的所有资源
        /// </summary>
        public void Dispose() {
            // Disposes the managed parts, then stops the finalizer from running for this object.
            Dispose(true);
            // The finalizer is skipped because the parts have already been released.
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Dispose Method
        /// <summary>
        /// 释放资源
        /// </summary>
        private void Dispose(bool disposing) {
            // A second call does nothing once the flag is set.
            if (!this.disposed) {
                if (disposing) {
                    // 先断开单元格矩阵，释放各部分时不再通知它
                    cellMatrix = null;
                    // Only the reference is dropped; the bound control itself is not disposed
                    // here.
                    dataBindControl = null;
                    if (range != null) {
                        // Unsubscribed before being disposed, so the cell's handlers cannot run
                        // during or after disposal.
                        range.BeforePropertyChange -= new EventHandler(this.RangeProperty_BeforeChange);
                        range.PropertyChanged -= new EventHandler(this.RangeProperty_Changed);
                        range.Dispose();
                        range = null;
                    }
                    if (previousRange != null) {
                        // No handlers were ever attached to previousRange, so it is simply
                        // disposed.
                        previousRange.Dispose();
                        previousRange = null;
                    }
                    if (format != null) {
                        format.PropertyChanged -= new EventHandler(this.FormatProperty_Changed);
                        format.Dispose();
                        format = null;
                    }
                }
            }
            // Set on every path, including the finalizer path, which releases nothing.
            disposed = true;
        }

        /// <summary>
        /// 释放由此类使用的所有资源
        /// </summary>
        ~Cell() {
            // Passes false so that, during finalization, none of the other managed objects are
            // touched.
            Dispose(false);
        }
        #endregion
    }
}
