/*
 * Draws a horizontal row of column header fields and turns mouse input into field selection, timed
 * horizontal scrolling and drag-resizing of field widths. Field data lives in a
 * ColumnHeaderFieldCollection whose events the constructor subscribes to. Adding, removing,
 * sorting or resizing fields then recomputes the control width for the current WidthAdjustStyle,
 * the right-most visible index and an offscreen bitmap, and re-raises internal events for the
 * owner. The mouse handlers, the scroll timer and Paint share one set of state: the press flags,
 * mouseDownFieldIndex, the selected range and the left/right-most visible indexes. While a border
 * drag is in progress, Paint lays fields out by WidthInDraggingMode instead of Width, and MouseUp
 * copies those widths back.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using GarveVik.WinFormCtl.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 表示表格的列首控件。
    /// </summary>
    public class ColumnHeader : InnerControlBase
    {
        #region - 字段 -

        // 静态字段

        internal const int DEFAULT_SCROLL_TIMER_INTERVAL = 100;
        internal const int DEFAULT_DRAGGINGLINE_WIDTH = 1;
        internal const int DEFAULT_DRAGGINGAREA_WIDTH = 2;
        /// <summary>
        /// GetSortIndicatorPoints and GetCustomCaptionRectangleF use these sizes. The indicator is
        /// a triangle 8 pixels wide and 4 high, set 3 pixels right of the caption text, so a sorted
        /// caption gives up 3 + 8 = 11 pixels when centred.
        /// </summary>
        internal const int DEFAULT_SORTINDICATOR_INDENT = 3;
        internal const int DEFAULT_SORTINDICATOR_HEIGHT = 4;
        internal const int DEFAULT_SORTINDICATOR_WIDTH = 8;
        //表格横竖线的颜色
        private Color borderColor;
        //选中区域颜色
        private Color selectedFieldBackColorFocused;
        /// <summary>
        /// FillSelectedFieldsBackColor uses the focused colour while the control has focus or the
        /// column width dialog is open, and the not-focused colour otherwise. Both are used only in
        /// the Flat style.
        /// </summary>
        private Color selectedFieldBackColorNotFocused;
        private Color selectedFieldBorderColor;
        //非选中区域的渐变笔刷
        private LinearGradientBrush commonFieldLinearGradientBrush;
        //鼠标经过区域的渐变笔刷
        private LinearGradientBrush mouseEnterFieldLinearGradientBrush;

        //鼠标按下区域颜色
        private Color mouseDownFieldBackColor = Color.FromArgb(222, 223, 216);
        /// <summary>
        /// These are the pressed-field colours for FillMouseDownFieldsBackColorStandard, used when
        /// the theme has no pressed header element: a back fill, the outer rectangle, and two inner
        /// shading lines along the top and left.
        /// </summary>
        private Color mouseDownFieldBorderColor = Color.FromArgb(165, 165, 151);
        private Color mouseDownFieldBorderColorGradientMiddle = Color.FromArgb(193, 194, 184);
        private Color mouseDownFieldBorderColorGradientBottom = Color.FromArgb(208, 209, 201);
        //鼠标经过区域颜色
        private Color mouseEnterFieldBackColorBrim = Color.FromArgb(250, 249, 244);
        /// <summary>
        /// Hover colours for FillMouseEnterFieldBackColorStandard. The back colours form two
        /// mirrored vertical gradients, brim to middle and middle to brim. The border colours draw
        /// three horizontal lines just above the bottom edge.
        /// </summary>
        private Color mouseEnterFieldBackColorMiddle = Color.FromArgb(250, 248, 243);
        private Color mouseEnterFieldBorderColorBrim = Color.FromArgb(249, 177, 25);
        private Color mouseEnterFieldBorderColorMiddle = Color.FromArgb(250, 199, 70);
        //其它区域颜色
        private Color backColorVividBottom = Color.FromArgb(203, 199, 184);

        //一系列事件
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeAddColumnHeaderField;
        /// <summary>
        /// The Before* handlers below pass the collection's own args instance on unchanged, so
        /// anything an owner's handler sets on it is seen by the collection that raised it.
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeAddColumnHeaderFieldRange;
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeRemoveColumnHeaderField;
        internal event EventHandler ContextMenuItemCutClick;
        internal event EventHandler ContextMenuItemCopyClick;
        internal event EventHandler ContextMenuItemClearContentClick;
        internal event EventHandler ContextMenuItemPasteClick;
        /// <summary>
        /// Added, RangeAdded and Removed are passed on with the collection as sender and its args.
        /// They are suppressed while MessageBlocked is true.
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldAdded;
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldRangeAdded;
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldPropertyChanged;
        internal event EventHandler<ColumnHeaderEventArgs> ColumnContextMenuStyleChanged;
        internal event EventHandler ColumnHeaderFieldSorted;
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldRemoved;
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldWidthChanged;
        internal event EventHandler<ColumnHeaderEventArgs> ColumnHeaderFieldSelected;
        internal event EventHandler<ColumnHeaderEventArgs> ColumnHeaderFieldQueryMaxLength;
        internal event EventHandler<ColumnHeaderEventArgs> ColumnHeaderFieldMouseUp;
        internal event EventHandler<ColumnHeaderEventArgs> EnableContextMenuChanged;
        /// <summary>
        /// Show, Move and HideDraggingLine carry the mouse X of a border drag, so an owner can draw
        /// a matching resize line across its own area.
        /// </summary>
        internal event EventHandler<ColumnHeaderEventArgs> HideDraggingLine;
        /// <summary>
        /// Raised only by ScrollTimer_Tick, once for each field the view is shifted.
        /// </summary>
        internal event EventHandler LeftMostVisibleFieldIndexChanged;
        internal event EventHandler<ColumnHeaderEventArgs> MoveDraggingLine;
        internal event EventHandler<ColumnHeaderEventArgs> ShowDraggingLine;
        /// <summary>
        /// Raised by the SetColumnHeaderWidth variants when they change Width, and unconditionally
        /// by DoFieldWidthChanged and ColumnHeader_FieldsCleared.
        /// </summary>
        internal event EventHandler<ColumnHeaderEventArgs> WidthChanged;

        /// <summary>
        /// borderMargin is derived from this in the BorderStyle setter. The constructor assigns the
        /// field directly, and the default margin of 0 matches None.
        /// </summary>
        private BorderStyle borderStyle;
        //是否允许新建列首字段
        private bool allowAddNewColumnHeaderField;
        //是否允许删除列首字段
        private bool allowRemoveColumnHeaderField;
        //列首是否是焦点中心
        private bool active;
        //活动字段标识
        private int currentFieldID;
        //是否绘制选中的区域
        private bool drawSelectedRegion;
        //是否是拖动状态
        private bool drawDraggingLine;
        //列首字段宽度是否支持拖放调整
        private bool fieldWidthAdjustable;
        //是否是双击状态
        private bool doubleClicked;
        //列首字段是否利用上下文菜单         
        private bool enableContextMenu;
        //设置列首字段宽度的窗体是否已弹出.
        private bool contextMenuFormIsVisible;
        //鼠标左键是否已按下
        private bool mouseLeftButtonDown;
        //鼠标是否向正在拖拽的区域移动
        private bool mouseDownInDraggingArea;
        //鼠标是否在未隐藏区域移动
        private bool mouseDownInUnhidingArea;
        //线和框的边距
        private int borderMargin;
        //正被拖拽的区域的下标
        private int draggingUnhidingFieldIndex;
        //列首宽度最大值
        private int maximumWidth;
        //鼠标按下的坐标
        private int mouseDownX;
        //鼠标按下的区域下标
        private int mouseDownFieldIndex;
        //该索引指示鼠标停留在什么位置
        private int mouseEnterFieldIndex;
        //拖动鼠标时的位置
        private int mouseMoveX;
        //鼠标按下或经过时敏感区域的起始字段位置
        private int dragInfectedLeftMostFieldIndex;
        //正显示在View中的左端极限字段下标
        private int leftMostVisibleFieldIndex;
        //正显示在View中的右端极限字段下标
        private int rightMostVisibleFieldIndex;
        // 滚动之前用作右极限下标移动开始之后的字段计数器。
        private int rightMostVisibleFieldIndexCounter;
        //被选中区域的左极限字段下标
        private int selectedLeftMostFieldIndex;
        //被选中区域的右极限字段下标
        private int selectedRightMostFieldIndex;

        // 非静态字段
        //列字段caption的前缀
        private string captionPrefix;
        //列首字段的外观样式
        private ColumnHeaderRenderStyle style;
        //列首字段的宽度调整样式
        private ColumnHeaderWidthAdjustStyle widthAdjustStyle;
        //列首字段的标签样式
        private ColumnHeaderCaptionStyle captionStyle;

        // 组件

        private Container components;
        /// <summary>
        /// Internal so collaborating classes can reach the menu. Its Style backs the
        /// ContextMenuStyle property, and its click events are routed to the ContextMenuItem*_Click
        /// handlers.
        /// </summary>
        internal ColumnHeaderContextMenu contextMenu;
        /// <summary>
        /// Created in the constructor and set to null in Dispose. The mouse handlers check for null
        /// so late input after disposal returns early.
        /// </summary>
        private ColumnHeaderFieldCollection fields;
        /// <summary>
        /// Created the first time the width dialog is opened and created again if the user's close
        /// has disposed it.
        /// </summary>
        private ColumnHeaderFieldWidthForm columnWidthForm;
        /// <summary>
        /// Comes from CreateGraphics in the constructor. It is used only to measure caption text
        /// when a double-click on a border fits a field's width.
        /// </summary>
        private Graphics graphics;
        /// <summary>
        /// While enabled, each Tick shifts the visible window by one field toward the side the
        /// mouse left through.
        /// </summary>
        private Timer scrollTimer;
        /// <summary>
        /// An offscreen image that RedrawColumnHeaderBitmap paints the plain header into.
        /// UpdateColumnHeaderBitmapSize replaces it at the client size.
        /// </summary>
        private Bitmap columnHeaderBitmap;
        /// <summary>
        /// One renderer is shared by the Normal, Pressed and Hot header fills. Each caller calls
        /// SetParameters before drawing, because the previous caller may have left a different
        /// element set.
        /// </summary>
        private VisualStyleRenderer visualStyleRenderer;
        /// <summary>
        /// Guards the releases in Dispose so that a second call does not repeat them.
        /// </summary>
        private bool disposed;

        #endregion //字段

        #region - 构造方法 -

        /// <summary>
        /// 初始化<see cref="ColumnHeader"/>类的新实例.
        /// </summary>
        public ColumnHeader()
        {
            // Creates the components container before any property defaults are applied.
            InitializeComponent();

            //先设置属性缺省值，再创建控件实例，否则有些属性的缺省值在创建控件时不起作用
            #region - 设置属性缺省值 -

            this.SetStyle(ControlStyles.UserPaint, true);
            // UserPaint with DoubleBuffer and AllPaintingInWmPaint routes all drawing, background
            // included, through the Paint handler into a back buffer. Selectable is false, so the
            // control is not meant to take focus itself. The Focused checks in the painters still
            // handle the case where it does.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);

            borderColor = Color.FromKnownColor(KnownColor.ControlDark);
            borderStyle = BorderStyle.None;
            // currentFieldID starts at 1. It is exposed only through CurrentFieldID.
            currentFieldID = 1;
            drawSelectedRegion = true;
            fieldWidthAdjustable = true;
            this.widthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
            this.captionStyle = ColumnHeaderCaptionStyle.IndexicalCaption;
            // -1 means no field is under the mouse. MouseLeave restores this value, and the hover
            // painters test for it.
            mouseEnterFieldIndex = -1;
            // Graphics for text measurement outside Paint. Dispose releases it.
            graphics = this.CreateGraphics();
            selectedFieldBorderColor = Color.FromArgb(0, 0, 128);
            selectedFieldBackColorFocused = Color.FromArgb(254, 128, 62);
            selectedFieldBackColorNotFocused = Color.FromArgb(255, 192, 111);
            // The back reference must be set before the collection raises events, and the handlers
            // are attached here so that every later add, remove, sort and width change updates
            // this control.
            fields = new ColumnHeaderFieldCollection();
            fields.columnHeader = this;
            fields.BeforeAddColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddField);
            fields.BeforeAddColumnHeaderFieldRange += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddFieldRange);
            fields.BeforeRemoveColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeRemoveField);
            fields.ColumnHeaderFieldAdded += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldAdded);
            fields.ColumnHeaderFieldRangeAdded += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldRangeAdded);
            fields.ColumnHeaderFieldRemoved += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldRemoved);
            fields.ColumnFieldsCleared += new EventHandler(ColumnHeader_FieldsCleared);
            fields.ColumnHeaderFieldSorted += new EventHandler(ColumnHeader_FieldSorted);
            fields.ColumnHeaderFieldWidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldWidthChanged);
            fields.ColumnHeaderFieldPropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_ColumnHeaderFieldPropertyChanged);
            // The menu is built with a reference to this control. Each menu item event goes to a
            // private handler that either edits fields itself or re-raises a public-facing
            // internal event.
            contextMenu = new ColumnHeaderContextMenu(this);
            contextMenu.SetColumnWidthClick += new EventHandler(this.ContextMenuItemColumnWidth_Click);
            contextMenu.DeleteClick += new EventHandler(this.ContextMenuItemDelete_Click);
            contextMenu.InsertClick += new EventHandler(this.ContextMenuItemInsert_Click);
            contextMenu.AppendClick += new EventHandler(this.ContextMenuItemAppend_Click);
            contextMenu.CutClick += new EventHandler(this.ContextMenuItemCut_Click);
            contextMenu.PasteClick += new EventHandler(this.ContextMenuItemPaste_Click);
            contextMenu.ClearContentClick += new EventHandler(this.ContextMenuItemClearContent_Click);
            contextMenu.CopyClick += new EventHandler(this.ContextMenuItemCopy_Click);
            this.contextMenu.ContextMenuStyleChanged += new EventHandler(ContextMenu_ContextMenuStyleChanged);
            // With a 100 ms interval and one field per tick, scrolling past the edge moves about
            // ten fields per second.
            scrollTimer = new Timer();
            scrollTimer.Interval = DEFAULT_SCROLL_TIMER_INTERVAL;
            scrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
            this.DoubleClick += new EventHandler(ColumnHeader_DoubleClick);
            this.LostFocus += new EventHandler(ColumnHeader_LostFocus);
            this.MouseDown += new MouseEventHandler(ColumnHeader_MouseDown);
            this.MouseMove += new MouseEventHandler(ColumnHeader_MouseMove);
            this.MouseLeave += new EventHandler(ColumnHeader_MouseLeave);
            this.MouseUp += new MouseEventHandler(ColumnHeader_MouseUp);
            this.Paint += new PaintEventHandler(ColumnHeader_Paint);
            this.Resize += new EventHandler(ColumnHeader_Resize);
            // -1 means no field to the left of the dragged border has been shrunk yet. MouseUp
            // returns it to -1 after every border drag.
            dragInfectedLeftMostFieldIndex = -1;

            this.allowAddNewColumnHeaderField = true;
            this.allowRemoveColumnHeaderField = true;

            // Assigned through the property, not the field, so that base.ContextMenu receives the
            // inner menu and EnableContextMenuChanged fires. This needs contextMenu to exist
            // already, which is why it follows the menu's creation.
            this.EnableContextMenu = true;

            // Sized to the control at construction. UpdateColumnHeaderBitmapSize swaps in a new
            // bitmap whenever fields or size change.
            columnHeaderBitmap = new Bitmap(this.Width, this.Height);
            #endregion //设置属性缺省值
        }

        /// <summary>
        /// 释放<see cref="ColumnHeader"/>使用的资源.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on the first call with disposing true.
            // base.Dispose still runs on every call.
            if (!disposed)
            {
                if (disposing)
                {
                    // Releases the measuring Graphics and clears it so it is not disposed twice.
                    if (graphics != null)
                    {
                        graphics.Dispose();
                        graphics = null;
                    }
                    // The handlers are detached before the collection is disposed, so the
                    // collection holds no references back into this control.
                    if (fields != null)
                    {
                        fields.BeforeAddColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddField);
                        fields.BeforeAddColumnHeaderFieldRange -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddFieldRange);
                        fields.BeforeRemoveColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeRemoveField);
                        fields.ColumnHeaderFieldAdded -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldAdded);
                        fields.ColumnHeaderFieldRangeAdded -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldRangeAdded);
                        fields.ColumnHeaderFieldRemoved -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldRemoved);
                        fields.ColumnFieldsCleared -= new EventHandler(ColumnHeader_FieldsCleared);
                        fields.ColumnHeaderFieldSorted -= new EventHandler(ColumnHeader_FieldSorted);
                        fields.ColumnHeaderFieldWidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldWidthChanged);
                        fields.Dispose();
                        fields = null;
                    }
                    // Only the reference is dropped. The menu object itself is not disposed here.
                    contextMenu = null;
                    if (scrollTimer != null)
                    {
                        // Disposing the timer stops further ticks after disposal.
                        scrollTimer.Dispose();
                        scrollTimer = null;
                    }
                    if (columnHeaderBitmap != null)
                    {
                        columnHeaderBitmap.Dispose();
                        columnHeaderBitmap = null;
                    }
                    // Detaches this control's own event subscriptions, matching those made in the
                    // constructor.
                    this.DoubleClick -= new EventHandler(ColumnHeader_DoubleClick);
                    this.LostFocus -= new EventHandler(ColumnHeader_LostFocus);
                    this.MouseDown -= new MouseEventHandler(ColumnHeader_MouseDown);
                    this.MouseMove -= new MouseEventHandler(ColumnHeader_MouseMove);
                    this.MouseLeave -= new EventHandler(ColumnHeader_MouseLeave);
                    this.MouseUp -= new MouseEventHandler(ColumnHeader_MouseUp);
                    this.Paint -= new PaintEventHandler(ColumnHeader_Paint);
                    this.Resize -= new EventHandler(ColumnHeader_Resize);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion //构造方法

        #region - 属性 -

        /// <summary>
        /// 获取或设置一个值，该值指示<see cref="ColumnHeader"/>是否是焦点中心.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get
            {
                return this.active;
            }
            // Repaints only on a real change. Active lets the selection be drawn without keyboard
            // focus (DrawSelectedFieldsBorders, FillSelectedFieldsBackColor), and in the Vivid
            // style it makes the selected range receive the hover fill.
            set
            {
                if (active != value)
                {
                    active = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示列首是否允许新建列首字段
        /// </summary>
        public bool AllowAddNewColumnHeaderField
        {
            get
            {
                return this.allowAddNewColumnHeaderField;
            }
            // Read by the Insert and Append menu handlers, which return without adding when it is
            // false. Direct calls on Fields are not affected.
            set
            {
                if (this.allowAddNewColumnHeaderField != value)
                {
                    this.allowAddNewColumnHeaderField = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示列首是否允许删除列首字段
        /// </summary>
        public bool AllowRemoveColumnHeaderField
        {
            get
            {
                return this.allowRemoveColumnHeaderField;
            }
            // Read by the Delete menu handler only. Removals made directly through Fields ignore
            // it.
            set
            {
                if (this.allowRemoveColumnHeaderField != value)
                {
                    this.allowRemoveColumnHeaderField = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置<see cref="ColumnHeader"/>边框的颜色.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            // Used for the FixedSingle outer border and for each field's rectangle in the Flat
            // style. Every set repaints, even with the same colour.
            set
            {
                borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置<see cref="ColumnHeader"/>的边框样式.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            // Maps the style to the pixel inset used by the border, separator and hover painters:
            // Fixed3D gives 2, FixedSingle gives 1, and None gives 0. Any other value keeps the
            // previous margin.
            set
            {
                this.borderStyle = value;
                switch (this.borderStyle)
                {
                    case BorderStyle.Fixed3D:
                        borderMargin = 2;
                        break;
                    case BorderStyle.FixedSingle:
                        borderMargin = 1;
                        break;
                    case BorderStyle.None:
                        borderMargin = 0;
                        break;
                    default:
                        break;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置列首字段caption的前缀
        /// </summary>
        [Browsable(false)]
        public string CaptionPrefix
        {
            get
            {
                return captionPrefix;
            }
            // When not null, the prefix and a dot are put before the index or letters of every
            // generated caption. For example, prefix "A" on the third field in IndexicalCaption
            // style draws "A.3". Only Invalidate runs, so the offscreen bitmap keeps the old
            // captions until its next redraw.
            set
            {
                if (captionPrefix != value)
                {
                    captionPrefix = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置<see cref="ColumnHeader"/>的标签样式
        /// </summary>
        [Browsable(false)]
        public ColumnHeaderCaptionStyle CaptionStyle
        {
            get
            {
                return this.captionStyle;
            }
            // Redraws the offscreen bitmap before invalidating, because the caption text changes
            // for every field.
            set
            {
                if (this.captionStyle != value)
                {
                    this.captionStyle = value;
                    RedrawColumnHeaderBitmap();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置列首上下文菜单样式.
        /// </summary>
        [Browsable(false)]
        public ColumnHeaderContextMenuStyle ContextMenuStyle
        {
            get
            {
                return this.contextMenu.Style;
            }
            // The menu items are rebuilt only for ColumnHeaderManager and Predefined. Any other
            // style just records the value.
            set
            {
                if (this.contextMenu.Style != value)
                {
                    this.contextMenu.Style = value;
                    if (value == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
                    {
                        contextMenu.BuildCustomizedMenuItems();
                    }
                    if (value == ColumnHeaderContextMenuStyle.Predefined)
                    {
                        contextMenu.BuildPredefinedMenuItems();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置<see cref="ColumnHeader"/>的唯一标识
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 获取一个值，该值指示列首上下文菜单.
        /// </summary>
        [Browsable(false)]
        public new ColumnHeaderContextMenu ContextMenu
        {
            // Hides Control.ContextMenu so callers get the wrapper. The wrapped WinForms menu is
            // attached to base.ContextMenu by EnableContextMenu.
            get
            {
                return this.contextMenu;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否绘制选中的区域.
        /// </summary>
        public bool DrawSelectedRegion
        {
            get
            {
                return this.drawSelectedRegion;
            }
            // Repaints so the Flat selection fill and border appear or disappear at once.
            set
            {
                drawSelectedRegion = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置列首字段是否允许利用上下文菜单
        /// </summary>
        public bool EnableContextMenu
        {
            get
            {
                return enableContextMenu;
            }
            // Attaches or detaches the inner menu on the base control. EnableContextMenuChanged
            // fires on every assignment, including one that repeats the current value.
            set
            {
                enableContextMenu = value;
                if (enableContextMenu)
                {
                    base.ContextMenu = contextMenu.InnerContextMenu;
                }
                else
                {
                    base.ContextMenu = null;
                }
                if (this.EnableContextMenuChanged != null)
                {
                    this.EnableContextMenuChanged(this, new ColumnHeaderEventArgs(this));
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值表示列首字段宽度是否支持拖放调整.
        /// </summary>
        public bool FieldWidthAdjustable
        {
            get
            {
                return fieldWidthAdjustable;
            }
            // When false, MouseDown skips the border hit test, so no resize drag can start.
            // MouseMove does not show the split cursor, and the width dialog opens read-only with
            // Accept disabled.
            set
            {
                fieldWidthAdjustable = value;
            }
        }

        /// <summary>
        /// 获取一个值，此值指示列首字段集合.
        /// </summary>
        public ColumnHeaderFieldCollection Fields
        {
            get
            {
                return fields;
            }
        }

        /// <summary>
        /// 获取或设置显示在View中的左端极限字段下标
        /// </summary>
        [Browsable(false)]
        public int LeftMostVisibleFieldIndex
        {
            get
            {
                return leftMostVisibleFieldIndex;
            }
            // Values outside 0 to Count-1, and the current value, are ignored. An accepted value
            // recomputes the right-most visible index from the new left edge and repaints.
            // LeftMostVisibleFieldIndexChanged is not raised here.
            set
            {
                if (value != leftMostVisibleFieldIndex && value >= 0 && value < fields.Count)
                {
                    this.leftMostVisibleFieldIndex = value;
                    rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置正显示在View中的右端极限字段下标.
        /// </summary>
        [Browsable(false)]
        public int RightMostVisibleFieldIndex
        {
            // Set only internally, whenever the left-most index, the field widths or the control
            // width change.
            get
            {
                return this.rightMostVisibleFieldIndex;
            }
        }

        /// <summary>
        /// 获取一个值，该值指示列首是否正在滚动中.
        /// </summary>
        public bool Scrolling
        {
            // True between StartScroll and any of the stops: a move back inside, button release,
            // or the tick reaching an end.
            get
            {
                return scrollTimer.Enabled;
            }
        }

        /// <summary>
        /// 获取或设置获取焦点时 <see cref="ColumnHeader"/> 选中区域的背景色
        /// </summary>
        public Color SelectedFieldBackColorFocused
        {
            get
            {
                return this.selectedFieldBackColorFocused;
            }
            // Repaints so a focused selection takes the new colour at once.
            set
            {
                this.selectedFieldBackColorFocused = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置未获取焦点时 <see cref="ColumnHeader"/> 选中区域的背景色
        /// </summary>
        public Color SelectedFieldBackColorNotFocused
        {
            get
            {
                return this.selectedFieldBackColorNotFocused;
            }
            set
            {
                this.selectedFieldBackColorNotFocused = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置<see cref="ColumnHeader"/> 选中区域的边框颜色
        /// </summary>
        public Color SelectedFieldBorderColor
        {
            get
            {
                return selectedFieldBorderColor;
            }
            set
            {
                selectedFieldBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置被选中区域的左极限字段下标
        /// </summary>
        [Browsable(false)]
        public int SelectedLeftMostFieldIndex
        {
            get
            {
                return selectedLeftMostFieldIndex;
            }
            // No range check is made. -1 is used as "no selection" by the Delete handler and by
            // the right-click selection test in MouseDown.
            set
            {
                selectedLeftMostFieldIndex = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置被选中区域的右极限字段下标
        /// </summary>
        [Browsable(false)]
        public int SelectedRightMostFieldIndex
        {
            get
            {
                return selectedRightMostFieldIndex;
            }
            // Must not be less than SelectedLeftMostFieldIndex, because the painters and the
            // Delete handler walk from left to right.
            set
            {
                selectedRightMostFieldIndex = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置活动字段标识
        /// </summary>
        internal int CurrentFieldID
        {
            // Held for the owner. Nothing in this class reads or changes it after construction.
            get { return currentFieldID; }
            set { currentFieldID = value; }
        }

        /// <summary>
        /// 获取列首控件
        /// </summary>
        internal Control Control
        {
            // Returns this control typed as Control.
            get { return this; }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示列首是否是拖动状态.
        /// </summary>
        internal bool DraggingLine
        {
            get
            {
                return this.drawDraggingLine;
            }
            // Gates DrawDraggingLine. Even when the flag is true, the line appears only during a
            // left-button border drag with FieldWidthAdjustable on.
            set
            {
                if (drawDraggingLine != value)
                {
                    this.drawDraggingLine = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取一个值，该值指示鼠标下的区域的下标
        /// </summary>
        public int MouseDownFieldIndex
        {
            // The field last pressed or border-hit. A range selection is anchored here and
            // extended from this field.
            get { return mouseDownFieldIndex; }
        }

        /// <summary>
        /// 获取或设置列首宽度最大值
        /// </summary>
        internal int MaximumWidth
        {
            get
            {
                return this.maximumWidth;
            }
            // Re-lays the fields immediately only in FixToSpecifiedWidth.
            // LessEqualToSpecifiedWidth uses the new limit at the next SetColumnHeaderWidth call.
            set
            {
                if (maximumWidth != value)
                {
                    maximumWidth = value;
                    if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth)
                    {
                        this.SetColumnHeaderWidth();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置列首字段的外观样式.
        /// </summary>
        internal ColumnHeaderRenderStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                // Switches between Flat and Vivid drawing in Paint. The offscreen bitmap is not
                // redrawn here.
                this.style = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置列首字段的宽度调整样式
        /// </summary>
        internal ColumnHeaderWidthAdjustStyle WidthAdjustStyle
        {
            get
            {
                return this.widthAdjustStyle;
            }
            // Only FixToSpecifiedWidth is applied immediately. The other modes take effect at the
            // next field change or SetColumnHeaderWidth call.
            set
            {
                this.widthAdjustStyle = value;
                if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth)
                {
                    this.SetColumnHeaderWidth();
                }
            }
        }

        #endregion //属性

        #region - 方法 -

        /// <summary>
        /// Re-raises a field property change with this control as sender, carrying over the field,
        /// its index and the property from the collection's args.
        /// </summary>
        internal void ColumnHeader_ColumnHeaderFieldPropertyChanged(object sender, ColumnHeaderFieldEventArgs e)
        {
            if (this.ColumnHeaderFieldPropertyChanged != null)
            {
                ColumnHeaderFieldEventArgs args = new ColumnHeaderFieldEventArgs(this, e.Field, e.FieldIndex, e.Property);
                this.ColumnHeaderFieldPropertyChanged(this, args);
            }
        }


        /// <summary>
        /// The Perform* methods let the owner trigger menu actions without a click. The same Allow*
        /// checks and the current selection apply.
        /// </summary>
        internal void PerformContextMenuAppendClick(object sender, EventArgs e)
        {
            ContextMenuItemAppend_Click(sender, e);
        }

        internal void PerformContextMenuDeleteClick()
        {
            ContextMenuItemDelete_Click(this, EventArgs.Empty);
        }

        internal void PerformContextMenuInsertClick()
        {
            ContextMenuItemInsert_Click(this, EventArgs.Empty);
        }

        internal void PerformContextMenuSetColumnWidthClick(object sender, EventArgs e)
        {
            ContextMenuItemColumnWidth_Click(sender, e);
        }

        /// <summary>
        /// Sets both ends without repainting. Unlike the property setters, it leaves Invalidate to
        /// the caller.
        /// </summary>
        internal void SetSelectedRegion(int topIndex, int bottomIndex)
        {
            selectedLeftMostFieldIndex = topIndex;
            selectedRightMostFieldIndex = bottomIndex;
        }


        /// <summary>
        /// Runs the routine for the current WidthAdjustStyle. Each test compares against a single
        /// value, so at most one of the three runs.
        /// </summary>
        internal void SetColumnHeaderWidth()
        {
            if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth)
            {
                this.SetColumnHeaderWidthFixToTotalFieldWidth();
            }
            if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth)
            {
                this.SetColumnHeaderWidthFixToSpecifiedWidth();
            }
            if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth)
            {
                this.SetColumnHeaderWidthLessEqualToSpecifiedWidth();
            }
        }

        /// <summary>
        /// Sizes the control to the truncated total field width plus one pixel. For example, fields
        /// of 80 and 60.6 give 140 + 1 = 141. With no fields the width becomes 0, and WidthChanged
        /// fires even if it already was 0.
        /// </summary>
        private void SetColumnHeaderWidthFixToTotalFieldWidth()
        {
            if (fields.Count > 0)
            {
                if (this.Width != (int)fields.TotalFieldWidth() + 1)
                {
                    this.Width = (int)fields.TotalFieldWidth() + 1;
                    if (this.WidthChanged != null)
                    {
                        this.WidthChanged(this, new ColumnHeaderEventArgs(this));
                    }
                }
            }
            else
            {
                this.Width = 0;
                if (this.WidthChanged != null)
                {
                    this.WidthChanged(this, new ColumnHeaderEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Forces the fields to fill exactly maximumWidth and sets Width to it. If they are too
        /// narrow, the last field not being deleted is stretched to reach the limit. If they are
        /// too wide, the field that crosses the limit is cut at it and every later field is set to
        /// width 0.
        /// </summary>
        private void SetColumnHeaderWidthFixToSpecifiedWidth()
        {
            if ((int)fields.TotalFieldWidth() < maximumWidth && fields.Count > 0)
            {
                // Stretch step. With a limit of 300 and fields of 100 and 80 at lefts 0 and 100,
                // the last field becomes 300 - 100 = 200.
                for (int i = fields.Count - 1; i >= 0; i--)
                {
                    if (fields[i].IsDeleting == false)
                    {
                        fields[i].Width = maximumWidth - fields.FieldLeft(i);
                        break;
                    }
                }
            }
            if ((int)fields.TotalFieldWidth() > maximumWidth)
            {
                // Cut step. With a limit of 300 and fields of 100, 150 and 120, field 2 starts at
                // 250 and ends at 370. It is cut to 50, and any fields after it get 0.
                for (int i = 0; i < fields.Count; i++)
                {
                    if (fields.FieldLeft(i) <= maximumWidth && fields.FieldLeft(i) + fields[i].Width > maximumWidth)
                    {
                        fields[i].Width = maximumWidth - fields.FieldLeft(i);
                        for (int j = i + 1; j < fields.Count; j++)
                        {
                            fields[j].Width = 0;
                        }
                        break;
                    }
                }
            }
            // WidthChanged fires only when the control's own width actually changes.
            if (this.Width != maximumWidth)
            {
                this.Width = this.maximumWidth;
                if (this.WidthChanged != null)
                {
                    this.WidthChanged(this, new ColumnHeaderEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Narrows the fields down to maximumWidth but never stretches them. The control then takes
        /// the truncated total with no extra pixel, so fields totalling 250 under a limit of 300
        /// give a width of 250.
        /// </summary>
        private void SetColumnHeaderWidthLessEqualToSpecifiedWidth()
        {
            if ((int)fields.TotalFieldWidth() > maximumWidth)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    if (fields.FieldLeft(i) <= maximumWidth && fields.FieldLeft(i) + fields[i].Width > maximumWidth)
                    {
                        fields[i].Width = maximumWidth - fields.FieldLeft(i);
                        for (int j = i + 1; j < fields.Count; j++)
                        {
                            fields[j].Width = 0;
                        }
                        break;
                    }
                }
            }
            if (this.Width != (int)fields.TotalFieldWidth())
            {
                this.Width = (int)fields.TotalFieldWidth();
                if (this.WidthChanged != null)
                {
                    this.WidthChanged(this, new ColumnHeaderEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Records the X that ScrollTimer_Tick uses to pick a direction: below 0 scrolls left,
        /// beyond Width scrolls right. Called repeatedly while dragging outside, so the X stays
        /// current.
        /// </summary>
        internal void StartScroll(int mouseX)
        {
            mouseMoveX = mouseX;
            scrollTimer.Enabled = true;
            scrollTimer.Start();
        }

        /// <summary>
        /// Disabling the timer and calling Stop set the same Enabled state, so either one alone
        /// would stop ticks.
        /// </summary>
        internal void StopScroll()
        {
            scrollTimer.Enabled = false;
            scrollTimer.Stop();
        }

        /// <summary>
        /// Stops scrolling, then re-anchors the selection on the field under mouseX. The hit test
        /// allows one pixel of slack on each side and skips hidden fields. For example, pressed on
        /// field 5 with the mouse over field 2, the selection becomes 2 to 5. If no field is hit,
        /// the selection is left unchanged.
        /// </summary>
        internal void StopScroll(int mouseX)
        {
            StopScroll();
            for (int i = fields.Count - 1; i >= 0; i--)
            {
                if (mouseX >= fields.FieldLeft(leftMostVisibleFieldIndex, i) - 1
                    && mouseX <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width + 1
                    && fields[i].Hide == false)
                {
                    if (i < mouseDownFieldIndex)
                    {
                        selectedLeftMostFieldIndex = i;
                        selectedRightMostFieldIndex = mouseDownFieldIndex;
                    }
                    else
                    {
                        selectedLeftMostFieldIndex = mouseDownFieldIndex;
                        selectedRightMostFieldIndex = i;
                    }
                    this.Invalidate();
                    break;
                }
            }
        }

        #endregion //方法

        #region - 事件处理程序 -

        /// <summary>
        /// Cut, Copy, Paste and Clear Content do no field editing here. Each only re-raises its
        /// event with this control as sender, so content operations belong to the owner.
        /// </summary>
        private void ContextMenuItemCut_Click(object sender, EventArgs e)
        {
            if (this.ContextMenuItemCutClick != null)
            {
                this.ContextMenuItemCutClick(this, new EventArgs());
            }
        }

        private void ContextMenuItemCopy_Click(object sender, EventArgs e)
        {
            if (this.ContextMenuItemCopyClick != null)
            {
                this.ContextMenuItemCopyClick(this, new EventArgs());
            }
        }

        private void ContextMenuItemPaste_Click(object sender, EventArgs e)
        {
            if (this.ContextMenuItemPasteClick != null)
            {
                this.ContextMenuItemPasteClick(this, new EventArgs());
            }
        }

        private void ContextMenuItemClearContent_Click(object sender, EventArgs e)
        {
            if (this.ContextMenuItemClearContentClick != null)
            {
                this.ContextMenuItemClearContentClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes the selected range from its right end toward the left, so removing a field never
        /// shifts the indexes still to be removed. A selection of 2 to 4 removes 4, then 3, then 2.
        /// The i &gt;= 0 test makes an empty (-1) selection remove nothing. The selection is then
        /// cleared to -1 and reported.
        /// </summary>
        private void ContextMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (this.allowRemoveColumnHeaderField == false)
            {
                return;
            }
            int leftMostFieldIndex = this.selectedLeftMostFieldIndex;
            int rightMostFieldIndex = this.selectedRightMostFieldIndex;
            for (int i = rightMostFieldIndex; i >= leftMostFieldIndex && i >= 0; i--)
            {
                fields.RemoveAt(i);
            }
            // Removal changes what fits in view, so the right-most visible index is recomputed
            // from the unchanged left edge.
            rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
            selectedLeftMostFieldIndex = -1;
            selectedRightMostFieldIndex = -1;
            if (this.ColumnHeaderFieldSelected != null)
            {
                ColumnHeaderEventArgs selectedChangingArgs = new ColumnHeaderEventArgs(this);
                selectedChangingArgs.selectedLeftMostFieldIndex = -1;
                selectedChangingArgs.selectedRightMostFieldIndex = -1;
                this.ColumnHeaderFieldSelected(this, selectedChangingArgs);
            }
        }

        /// <summary>
        /// Inserts a default field at the left end of the selection, which pushes the selected
        /// fields to the right.
        /// </summary>
        private void ContextMenuItemInsert_Click(object sender, EventArgs e)
        {
            if (this.allowAddNewColumnHeaderField == false)
            {
                return;
            }
            ColumnHeaderField newField = new ColumnHeaderField();
            fields.Insert(selectedLeftMostFieldIndex, newField);
        }

        /// <summary>
        /// Adds a default field at the end. The collection's added event then re-lays the control.
        /// </summary>
        private void ContextMenuItemAppend_Click(object sender, EventArgs e)
        {
            if (this.allowAddNewColumnHeaderField == false)
            {
                return;
            }
            ColumnHeaderField newField = new ColumnHeaderField();
            fields.Add(newField);
        }

        /// <summary>
        /// Opens the modal width dialog for the selected range. The form is created lazily, and its
        /// button handlers are attached only when a form is created, so they never stack.
        /// contextMenuFormIsVisible keeps the selection drawn as focused while the dialog holds
        /// focus.
        /// </summary>
        private void ContextMenuItemColumnWidth_Click(object sender, EventArgs e)
        {
            if (columnWidthForm == null)
            {
                columnWidthForm = new ColumnHeaderFieldWidthForm();
                columnWidthForm.btnAccept.Click += new EventHandler(ColumnHeaderFieldWidthForm_btnAccept_Click);
                columnWidthForm.btnCancel.Click += new EventHandler(ColumnHeaderFieldWidthForm_btnCancel_Click);
            }
            else if (columnWidthForm.IsDisposed == true)
            {
                columnWidthForm = new ColumnHeaderFieldWidthForm();
                columnWidthForm.btnAccept.Click += new EventHandler(ColumnHeaderFieldWidthForm_btnAccept_Click);
                columnWidthForm.btnCancel.Click += new EventHandler(ColumnHeaderFieldWidthForm_btnCancel_Click);
            }
            this.contextMenuFormIsVisible = true;
            // The dialog is placed just below the control, shifted right by the span returned by
            // FieldWidth from the left-most visible field to the right end of the selection.
            columnWidthForm.Top = this.RectangleToScreen(new Rectangle(0, 0, this.Width, this.Height)).Top + this.Height;
            columnWidthForm.Left = this.RectangleToScreen(new Rectangle(0, 0, this.Width, this.Height)).Left 
                + (int)fields.FieldWidth(leftMostVisibleFieldIndex, selectedRightMostFieldIndex);
            // The width is shown in millimetres rounded to two decimals. If any selected field
            // differs in width from the first one, the box is cleared, since there is no single
            // value to show.
            columnWidthForm.txtColumnWidth.Text = Math.Round((double)Fundamental.PixelToMillimeter(fields[selectedLeftMostFieldIndex].Width), 2).ToString();
            for (int i = selectedLeftMostFieldIndex + 1; i <= selectedRightMostFieldIndex; i++)
            {
                if (fields[i].Width != fields[selectedLeftMostFieldIndex].Width)
                {
                    columnWidthForm.txtColumnWidth.Text = string.Empty;
                    break;
                }
            }
            // Without FieldWidthAdjustable the dialog only displays the width: the text is
            // read-only and Accept is disabled.
            columnWidthForm.txtColumnWidth.ReadOnly = !this.fieldWidthAdjustable;
            columnWidthForm.btnAccept.Enabled = this.fieldWidthAdjustable;
            columnWidthForm.ActiveControl = columnWidthForm.txtColumnWidth;
            columnWidthForm.ShowDialog();
        }

        /// <summary>
        /// Passes the menu's style change on as a ColumnHeaderEventArgs with this control as
        /// source.
        /// </summary>
        void ContextMenu_ContextMenuStyleChanged(object sender, EventArgs e) 
        {
            if (this.ColumnContextMenuStyleChanged != null) 
            {
                this.ColumnContextMenuStyleChanged(this, new ColumnHeaderEventArgs(this));
            }
        }

        /// <summary>
        /// These Before* handlers pass the collection's args object straight to the owner, with no
        /// MessageBlocked check.
        /// </summary>
        void ColumnHeader_BeforeAddField(object sender, ColumnHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeAddColumnHeaderField != null)
            {
                this.BeforeAddColumnHeaderField(this, e);
            }
        }

        void ColumnHeader_BeforeAddFieldRange(object sender, ColumnHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeAddColumnHeaderFieldRange != null)
            {
                this.BeforeAddColumnHeaderFieldRange(this, e);
            }
        }

        void ColumnHeader_BeforeRemoveField(object sender, ColumnHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeRemoveColumnHeaderField != null)
            {
                this.BeforeRemoveColumnHeaderField(this, e);
            }
        }

        /// <summary>
        /// Re-lays the control first, so listeners see the updated width and visible range. The
        /// event is suppressed while MessageBlocked is true.
        /// </summary>
        void ColumnHeader_FieldWidthChanged(object sender, ColumnHeaderFieldEventArgs e)
        {
            this.DoFieldWidthChanged();
            if ((this.ColumnHeaderFieldWidthChanged != null) && (this.MessageBlocked == false))
            {
                this.ColumnHeaderFieldWidthChanged(this, new ColumnHeaderFieldEventArgs(this, e.Field, e.FieldIndex));
            }
        }

        /// <summary>
        /// Order matters. The control width is set first, the right-most index is then computed
        /// against that width, and the bitmap is resized before it is repainted. In
        /// ColumnHeaderManager style the custom menu items are cleared and rebuilt.
        /// </summary>
        void ColumnHeader_FieldAdded(object sender, ColumnHeaderFieldEventArgs e)
        {
            SetColumnHeaderWidth();
            UpdateRightMostVisibleFieldIndex();
            UpdateColumnHeaderBitmapSize();
            RedrawColumnHeaderBitmap();
            if (this.EnableContextMenu && this.ContextMenuStyle == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                contextMenu.ClearCustomizedMenuItems();
                contextMenu.BuildCustomizedMenuItems();
            }
            this.Invalidate();
            if ((this.ColumnHeaderFieldAdded != null) && (this.MessageBlocked == false))
            {
                this.ColumnHeaderFieldAdded(sender, e);
            }
        }

        /// <summary>
        /// Updates the width, bitmap contents and menu after a range add. Unlike the single-field
        /// path, it does not recompute the right-most visible index or resize the bitmap here.
        /// </summary>
        void ColumnHeader_FieldRangeAdded(object sender, ColumnHeaderFieldEventArgs e)
        {
            SetColumnHeaderWidth();
            RedrawColumnHeaderBitmap();
            if (this.EnableContextMenu && this.ContextMenuStyle == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                contextMenu.ClearCustomizedMenuItems();
                contextMenu.BuildCustomizedMenuItems();
            }
            this.Invalidate();
            if ((this.ColumnHeaderFieldRangeAdded != null) && (this.MessageBlocked == false))
            {
                this.ColumnHeaderFieldRangeAdded(sender, e);
            }
        }

        /// <summary>
        /// Pulls the selection and visible indexes back into range before re-laying the control.
        /// With more than one field, any index at or beyond Count-1 drops to Count-2; with Count 5,
        /// a selection ending at 4 becomes 3. Otherwise all four indexes reset to 0.
        /// </summary>
        void ColumnHeader_FieldRemoved(object sender, ColumnHeaderFieldEventArgs e)
        {
            if (fields.Count > 1)
            {
                if (selectedLeftMostFieldIndex >= fields.Count - 1)
                {
                    selectedLeftMostFieldIndex = fields.Count - 2;
                }
                if (selectedRightMostFieldIndex >= fields.Count - 1)
                {
                    selectedRightMostFieldIndex = fields.Count - 2;
                }
                if (leftMostVisibleFieldIndex >= fields.Count - 1)
                {
                    leftMostVisibleFieldIndex = fields.Count - 2;
                }
                if (rightMostVisibleFieldIndex >= fields.Count - 1)
                {
                    rightMostVisibleFieldIndex = fields.Count - 2;
                }
            }
            else
            {
                selectedLeftMostFieldIndex = 0;
                selectedRightMostFieldIndex = 0;
                leftMostVisibleFieldIndex = 0;
                rightMostVisibleFieldIndex = 0;
            }
            SetColumnHeaderWidth();
            UpdateRightMostVisibleFieldIndex();
            UpdateColumnHeaderBitmapSize();
            RedrawColumnHeaderBitmap();
            if (this.EnableContextMenu && this.ContextMenuStyle == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                contextMenu.ClearCustomizedMenuItems();
                contextMenu.BuildCustomizedMenuItems();
            }
            this.Invalidate();
            if ((this.ColumnHeaderFieldRemoved != null) && (this.MessageBlocked == false))
            {
                this.ColumnHeaderFieldRemoved(sender, e);
            }
        }

        /// <summary>
        /// Rebuilds the manager menu and the layout after a reorder. The sorted event is raised
        /// without a MessageBlocked check, with this control as sender.
        /// </summary>
        void ColumnHeader_FieldSorted(object sender, EventArgs e)
        {
            if (this.EnableContextMenu && this.ContextMenuStyle == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                contextMenu.ClearCustomizedMenuItems();
                contextMenu.BuildCustomizedMenuItems();
            }
            UpdateRightMostVisibleFieldIndex();
            UpdateColumnHeaderBitmapSize();
            RedrawColumnHeaderBitmap();
            this.Invalidate();
            if (this.ColumnHeaderFieldSorted != null)
            {
                this.ColumnHeaderFieldSorted(this, e);
            }
        }

        /// <summary>
        /// After the fields are cleared, the width is recomputed and WidthChanged reports the
        /// current selected range.
        /// </summary>
        void ColumnHeader_FieldsCleared(object sender, EventArgs e)
        {
            this.SetColumnHeaderWidth();
            this.Invalidate();
            if (this.WidthChanged != null)
            {
                this.WidthChanged(this, new ColumnHeaderEventArgs(this, selectedLeftMostFieldIndex, selectedRightMostFieldIndex));
            }
        }

        /// <summary>
        /// Repainting on focus loss lets the selection switch to its not-focused look or disappear.
        /// </summary>
        private void ColumnHeader_LostFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Both mouseDownX and mouseMoveX start at the press point. A right press selects the field
        /// under the cursor only when there is no selection yet, so right-clicking keeps an
        /// existing range for the context menu. The hit test runs from the last field back, uses
        /// (left, right], and skips hidden fields.
        /// </summary>
        private void ColumnHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (fields == null)
            {
                return;
            }
            this.mouseDownX = e.X;
            this.mouseMoveX = e.X;
            if (e.Button == MouseButtons.Right)
            {
                if (selectedLeftMostFieldIndex < 0 || selectedRightMostFieldIndex < 0)
                {
                    for (int i = fields.Count - 1; i >= 0; i--)
                    {
                        if (e.X > fields.FieldLeft(leftMostVisibleFieldIndex, i)
                            && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width
                            && fields[i].Hide == false)
                        {
                            mouseDownFieldIndex = i;
                            selectedLeftMostFieldIndex = i;
                            selectedRightMostFieldIndex = i;
                            this.Invalidate();
                            break;
                        }
                    }
                }
            }
            //右键按下时不显示被拖放的区域
            if (e.Button == MouseButtons.Left)
            {
                // A left press first checks for a border drag. If neither drag flag is set, it
                // becomes a field selection that is reported to the owner.
                mouseLeftButtonDown = true;
                if (fieldWidthAdjustable)
                {
                    this.DoMouseDownGetMouseDownAreaInfo(e);
                }
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    // Copies every committed width into WidthInDraggingMode before the drag, so
                    // the drag-mode layout starts identical to the normal one.
                    for (int i = 0; i < fields.Count; i++)
                    {
                        fields[i].WidthInDraggingMode = fields[i].Width;
                    }
                }
                if (this.mouseDownInDraggingArea == false && this.mouseDownInUnhidingArea == false)
                {
                    this.DoMouseDownSetMiscRegionInfo(e);
                    if (this.ColumnHeaderFieldSelected != null)
                    {
                        ColumnHeaderEventArgs args = new ColumnHeaderEventArgs();
                        args.columnHeader = this;
                        args.selectedLeftMostFieldIndex = selectedLeftMostFieldIndex;
                        args.selectedRightMostFieldIndex = selectedRightMostFieldIndex;
                        this.ColumnHeaderFieldSelected(this, args);
                    }
                }
            }              
        }

        /// <summary>
        /// Hit-tests visible fields from right to left for a resize handle. A zero-width, unhidden
        /// field owns X from its right edge to 2 pixels past it, which starts an unhide drag. Any
        /// other field owns 2 pixels either side of its right edge: left 100 and width 80 gives 178
        /// to 182. The flags are set before ShowDraggingLine is raised.
        /// </summary>
        private void DoMouseDownGetMouseDownAreaInfo(MouseEventArgs e)
        {
            for (int i = rightMostVisibleFieldIndex; i >= leftMostVisibleFieldIndex; i--)
            {
                if (e.X >= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width
                    && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width + 2
                    && fields[i].Hide == false
                    && fields[i].Width == 0)
                {
                    this.draggingUnhidingFieldIndex = i;
                    mouseDownFieldIndex = i;
                    this.mouseDownInUnhidingArea = true;
                    if (this.ShowDraggingLine == null)
                    {
                        break;
                    }
                    this.ShowDraggingLine(this, new ColumnHeaderEventArgs(this, e.X));
                    break;
                }
                else if (e.X >= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width - 2
                    && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width + 2
                    && fields[i].Hide == false
                    && fields[i].Width > 0)
                {
                    this.draggingUnhidingFieldIndex = i;
                    mouseDownFieldIndex = i;
                    this.mouseDownInDraggingArea = true;
                    if (this.ShowDraggingLine == null)
                    {
                        break;
                    }
                    this.ShowDraggingLine(this, new ColumnHeaderEventArgs(this, e.X));
                    break;
                }
            }
        }

        /// <summary>
        /// Selects only the field under the press. If that field then starts left of 0, or ends
        /// past Width, the view shifts one field to bring it in.
        /// </summary>
        private void DoMouseDownSetMiscRegionInfo(MouseEventArgs e)
        {
            //鼠标左键按下时选择区域发生改变
            for (int i = fields.Count - 1; i >= 0; i--)
            {
                if (e.X > fields.FieldLeft(leftMostVisibleFieldIndex, i)
                    && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width
                    && fields[i].Hide == false)
                {
                    mouseDownFieldIndex = i;
                    selectedLeftMostFieldIndex = i;
                    selectedRightMostFieldIndex = i;
                    this.Invalidate();
                    break;
                }
            }
            // Scrolls left one field when the selected field's left edge is clipped and there is
            // room to scroll.
            if (fields.Count > 0
                && fields.FieldLeft(leftMostVisibleFieldIndex, selectedLeftMostFieldIndex) < 0
                && leftMostVisibleFieldIndex > 0)
            {
                leftMostVisibleFieldIndex--;
                rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                this.Invalidate();
            }
            // Scrolls right one field when the selected field's right edge passes the control's
            // width. Only one step is taken per click.
            if (fields.Count > 0
                && fields.FieldLeft(leftMostVisibleFieldIndex, selectedLeftMostFieldIndex)
                + fields[selectedLeftMostFieldIndex].Width > this.Width
                && leftMostVisibleFieldIndex < fields.Count - 1)
            {
                leftMostVisibleFieldIndex++;
                rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                this.Invalidate();
            };
        }

        /// <summary>
        /// Clears the hover index so no field keeps its hover look after the mouse leaves.
        /// </summary>
        private void ColumnHeader_MouseLeave(object sender, EventArgs e)
        {
            mouseEnterFieldIndex = -1;
            this.Invalidate();
        }

        /// <summary>
        /// With no button down, it sets the cursor and the hover field and returns. With the left
        /// button down, a border drag updates the line and the drag-mode widths, and any other drag
        /// extends the selection. The right button does nothing here.
        /// </summary>
        private void ColumnHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (fields == null)
            {
                return;
            }
            if (e.Button == MouseButtons.None)
            {
                // The split cursor appears within 2 pixels of any visible field's right edge. The
                // loop stops at the first match.
                Cursor = Cursors.Default;
                if (fieldWidthAdjustable)
                {
                    for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
                    {
                        if (e.X >= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width - 2
                            && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width + 2
                            && fields[i].Hide == false)
                        {
                            Cursor = Cursors.VSplit;
                            break;
                        }
                    }
                }
                // The hover field is the first one, left to right, whose span shifted 2 pixels
                // right contains X. A field at 100 with width 80 is hovered from 103 to 182, which
                // keeps the border handle counted with the left field.
                for (int i = 0; i < fields.Count; i++)
                {
                    if (e.X > fields.FieldLeft(leftMostVisibleFieldIndex, i) + 2
                        && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width + 2
                        && fields[i].Hide == false)
                    {
                        mouseEnterFieldIndex = i;
                        this.Invalidate();
                        return;
                    }
                }
                // Returns even when no field is hit, so the previous hover index stays until
                // MouseLeave.
                return;
            }
            //鼠标左键点下且正拖拽时
            if (e.Button == MouseButtons.Left)
            {
                // Repaints and reports the line position on each move. The widths themselves are
                // updated in the next block.
                if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
                {
                    if (fieldWidthAdjustable)
                    {
                        Cursor = Cursors.VSplit;
                        this.Invalidate();
                        if (this.MoveDraggingLine != null)
                        {
                            this.MoveDraggingLine(this, new ColumnHeaderEventArgs(this, e.X));
                        }
                    }
                }
            }
            //鼠标左键点下且正拖拽时
            if (e.Button == MouseButtons.Left)
            {
                if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
                {
                    this.DoMouseMoveInDraggingUnhidingArea(e);
                    return;
                }
            }
            //鼠标左键点下，鼠标未发生在拖拽区域中
            if (e.Button == MouseButtons.Left)
            {
                // The selection-drag branch runs only when the press was not on a border.
                if (!mouseDownInDraggingArea && !mouseDownInUnhidingArea)
                {
                    this.DoMouseMoveInRegularArea(e);
                }
            }
        }

        /// <summary>
        /// Computes drag-mode widths while a border drag moves. Moving right widens only the
        /// dragged field. Moving left may also shrink fields left of it: the field under X gets its
        /// original width saved, enters dragging mode, and is sized to end at X. A field passed
        /// earlier and now right of it collapses to 0. MouseUp commits these widths.
        /// </summary>
        private void DoMouseMoveInDraggingUnhidingArea(MouseEventArgs e)
        {
            int previousLeftMostFieldIndex = -1;
            // The left-side logic runs only when X is left of the press point and not left of the
            // control.
            if (e.X < this.mouseDownX && e.X >= 0)
            {
                // Finds the first field, up to the dragged one, that X falls inside by drag-mode
                // width. For a field already in dragging mode, it also matches X between its
                // current drag width and its saved original width.
                for (int i = 0; i <= this.draggingUnhidingFieldIndex; i++)
                {
                    int left = (int)fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                    if (e.X > left
                        && e.X > left + fields[i].WidthInDraggingMode
                        && fields[i].DraggingMode == true
                        && e.X < left + fields[i].WidthBeforeDraggingMode)
                    {
                        previousLeftMostFieldIndex = dragInfectedLeftMostFieldIndex;
                        dragInfectedLeftMostFieldIndex = i;
                        break;
                    }
                    else if (e.X > left
                        && e.X < left + fields[i].WidthInDraggingMode)
                    {
                        previousLeftMostFieldIndex = dragInfectedLeftMostFieldIndex;
                        dragInfectedLeftMostFieldIndex = i;
                        break;
                    }
                }
                // Restores the first earlier field in dragging mode when X is at least its saved
                // width, giving back its original size.
                for (int i = 0; i < draggingUnhidingFieldIndex; i++)
                {
                    int left = (int)fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                    if (left < e.X && fields[i].DraggingMode == true
                        && e.X >= fields[i].WidthBeforeDraggingMode)
                    {
                        fields[i].DraggingMode = false;
                        fields[i].WidthInDraggingMode = fields[i].WidthBeforeDraggingMode;
                        break;
                    }
                }
                // The field found above is sized so its right edge sits at X. If it is entering
                // dragging mode for the first time, its committed width is saved so it can be
                // restored.
                if (dragInfectedLeftMostFieldIndex >= 0)
                {
                    if (fields[dragInfectedLeftMostFieldIndex].DraggingMode == false)
                    {
                        fields[dragInfectedLeftMostFieldIndex].DraggingMode = true;
                        fields[dragInfectedLeftMostFieldIndex].WidthBeforeDraggingMode =
                            fields[dragInfectedLeftMostFieldIndex].Width;
                    }
                    fields[dragInfectedLeftMostFieldIndex].WidthInDraggingMode = e.X
                        - fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, dragInfectedLeftMostFieldIndex);
                    // When the drag has moved further left onto an earlier field, the previously
                    // shrunk field to its right collapses to zero width.
                    if (previousLeftMostFieldIndex >= 0 && previousLeftMostFieldIndex > dragInfectedLeftMostFieldIndex)
                    {
                        fields[previousLeftMostFieldIndex].WidthInDraggingMode = 0;
                    }
                }
                else
                {
                    // No field matched, so the dragged field itself is sized to end at X.
                    fields[draggingUnhidingFieldIndex].WidthInDraggingMode = e.X
                        - fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, draggingUnhidingFieldIndex);
                }
            }
            // Dragging right only changes the dragged field: with its left at 100 and X at 230,
            // its drag width becomes 130.
            if (e.X > this.mouseDownX)
            {
                fields[draggingUnhidingFieldIndex].WidthInDraggingMode = e.X
                    - fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, draggingUnhidingFieldIndex);
            }
        }

        /// <summary>
        /// X outside the control horizontally starts the scroll timer, and X inside stops it. Then
        /// the selection is extended from the pressed field to the field under X, in either
        /// direction, and reported. DoEvents processes pending messages so the repaint shows during
        /// the drag, and other handlers can run before the event is raised.
        /// </summary>
        private void DoMouseMoveInRegularArea(MouseEventArgs e)
        {
            if (e.X < 0 || e.X > this.Width)
            {
                StartScroll(e.X);
            }
            else
            {
                StopScroll(e.X);
            }
            if (this.mouseDownInDraggingArea == false && this.mouseDownInUnhidingArea == false)
            {
                for (int i = fields.Count - 1; i >= 0; i--)
                {
                    if (e.X > fields.FieldLeft(leftMostVisibleFieldIndex, i)
                        && e.X <= fields.FieldLeft(leftMostVisibleFieldIndex, i) + fields[i].Width
                        && fields[i].Hide == false)
                    {
                        if (i >= mouseDownFieldIndex)
                        {
                            selectedRightMostFieldIndex = i;
                            selectedLeftMostFieldIndex = mouseDownFieldIndex;
                        }
                        else
                        {
                            selectedRightMostFieldIndex = mouseDownFieldIndex;
                            selectedLeftMostFieldIndex = i;
                        }
                        this.Invalidate();
                        System.Windows.Forms.Application.DoEvents();
                        if (this.ColumnHeaderFieldSelected == null)
                        {
                            break;
                        }
                        ColumnHeaderEventArgs args = new ColumnHeaderEventArgs();
                        args.columnHeader = this;
                        args.selectedLeftMostFieldIndex = selectedLeftMostFieldIndex;
                        args.selectedRightMostFieldIndex = selectedRightMostFieldIndex;
                        this.ColumnHeaderFieldSelected(this, args);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Release inside the client area, after a plain press on a valid field, reports that field
        /// to the owner. A border drag is finished by committing every field's drag-mode width to
        /// Width. If a double-click happened during the drag, its fitted width is kept and the flag
        /// is cleared instead. The scroll timer is stopped on every release.
        /// </summary>
        private void ColumnHeader_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseLeftButtonDown = false;
            }
            if (fields == null)
            {
                return;
            }
            // This test needs the release point inside the control and a valid pressed index, so a
            // drag ending outside the control does not count as a click.
            if (e.Button == MouseButtons.Left && !mouseDownInDraggingArea && !mouseDownInUnhidingArea
                && mouseDownFieldIndex >= 0 && mouseDownFieldIndex < fields.Count
                && e.X >= 0 && e.X <= this.Width && e.Y >= 0 && e.Y <= this.Height)
            {
                if (this.ColumnHeaderFieldMouseUp != null)
                {
                    ColumnHeaderEventArgs args = new ColumnHeaderEventArgs();
                    args.columnHeader = this;
                    args.selectedLeftMostFieldIndex = mouseDownFieldIndex;
                    args.selectedRightMostFieldIndex = mouseDownFieldIndex;
                    this.ColumnHeaderFieldMouseUp(this, args);
                }
                RedrawColumnHeaderBitmap();
                this.Invalidate();
            }
            if (fieldWidthAdjustable)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    this.dragInfectedLeftMostFieldIndex = -1;
                    this.mouseLeftButtonDown = false;
                    this.mouseDownInDraggingArea = false;
                    this.mouseDownInUnhidingArea = false;
                    if (this.HideDraggingLine != null)
                    {
                        this.HideDraggingLine(this, new ColumnHeaderEventArgs(this, e.X));
                    }
                    if (doubleClicked == false)
                    {
                        // Every field takes its drag-mode width, and drag state is reset. Fields
                        // the drag did not touch still hold the width copied at MouseDown, so they
                        // do not change.
                        for (int i = 0; i < fields.Count; i++)
                        {
                            fields[i].DraggingMode = false;
                            fields[i].WidthBeforeDraggingMode = 0;
                            fields[i].Width = fields[i].WidthInDraggingMode;
                        }
                    }
                    else
                    {
                        doubleClicked = false;
                    }
                    RedrawColumnHeaderBitmap();
                    this.Invalidate();
                }
            }
            scrollTimer.Enabled = false;
            scrollTimer.Stop();
        }

        /// <summary>
        /// Layer order: background, then field fills, borders and captions (in drag-mode geometry
        /// during a border drag), then style-specific overlays, selected captions, sort triangles,
        /// and finally the drag line on top. A NullReferenceException in any layer is caught and
        /// shown in a message box instead of propagating.
        /// </summary>
        private void ColumnHeader_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                this.FillBackColor(e);
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    this.FillCommonFieldsBackColorDraggingMode(e);
                    this.DrawFieldsBordersDraggingMode(e);
                    this.DrawFieldsCaptionDraggingMode(e);
                }
                else
                {
                    this.FillBackColor(e);
                    this.FillCommonFieldsBackColor(e);
                    this.DrawFieldsBorders(e);
                    this.DrawFieldsCaption(e);
                }
                // Only the Flat style draws the selection fill and selection border. Vivid uses
                // pressed and hover fills, and redraws the hovered caption over its fill.
                if (this.style == ColumnHeaderRenderStyle.Flat)
                {
                    this.FillSelectedFieldsBackColor(e);
                    this.DrawBorders(e);
                    this.DrawSelectedFieldsBorders(e);
                }
                if (this.style == ColumnHeaderRenderStyle.Vivid)
                {
                    this.FillMouseDownFieldsBackColor(e);
                    this.FillMouseEnterFieldsBackColor(e);
                    this.DrawBorders(e);
                    this.DrawMouseEnterFieldsCaption(e);
                }
                // Selected captions are drawn again after the fills, so selection or hover
                // backgrounds do not cover the text.
                this.DrawSelectedFieldsCaption(e);
                this.DrawSortIndicator(e);

                this.DrawDraggingLine(e);
            }
            catch (NullReferenceException exception)
            {
                MessageBox.Show(exception.Message + "\n" + exception.StackTrace, "Column", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void ColumnHeader_Resize(object sender, EventArgs e)
        {
            // A new width changes how many fields fit, so the right-most index is recomputed
            // before the bitmap is resized and redrawn.
            rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
            //防止重绘时产生闪烁
            UpdateColumnHeaderBitmapSize();
            RedrawColumnHeaderBitmap();
            this.Invalidate();
        }

        /// <summary>
        /// Parses the millimetre text, converts it to pixels rounded to two decimals, and gives
        /// that width to every selected field. Empty or unparsable text changes nothing. The dialog
        /// is closed either way.
        /// </summary>
        private void ColumnHeaderFieldWidthForm_btnAccept_Click(object sender, EventArgs e)
        {
            double columnWidth;
            if (string.IsNullOrEmpty(columnWidthForm.txtColumnWidth.Text) == false
                && double.TryParse(columnWidthForm.txtColumnWidth.Text, out columnWidth))
            {
                for (int i = selectedLeftMostFieldIndex; i <= selectedRightMostFieldIndex; i++)
                {
                    fields[i].Width = (float)Math.Round((double)Fundamental.MillimeterToPixel(columnWidth), 2);
                }
            }
            columnWidthForm.Close();
            this.contextMenuFormIsVisible = false;
        }

        /// <summary>
        /// Only clears the flag that keeps the selection drawn as focused. This handler does not
        /// close the form.
        /// </summary>
        private void ColumnHeaderFieldWidthForm_btnCancel_Click(object sender, EventArgs e)
        {
            this.contextMenuFormIsVisible = false;
        }

        /// <summary>
        /// A double-click on a border fits the pressed field's width and sets doubleClicked, so the
        /// following MouseUp does not overwrite the result with drag widths. The owner supplies the
        /// content width through FieldContentMaxLength. The field takes the larger of that and the
        /// caption width; the custom style adds 4 pixels. IndexicalCaption has no branch, so that
        /// style's width is unchanged.
        /// </summary>
        private void ColumnHeader_DoubleClick(object sender, EventArgs e)
        {
            if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
            {
                this.doubleClicked = true;
                if (this.ColumnHeaderFieldQueryMaxLength != null)
                {
                    ColumnHeaderEventArgs args = new ColumnHeaderEventArgs();
                    args.columnHeader = this;
                    args.selectedLeftMostFieldIndex = mouseDownFieldIndex;
                    args.selectedRightMostFieldIndex = mouseDownFieldIndex;
                    this.ColumnHeaderFieldQueryMaxLength(this, args);
                    if (CaptionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption)
                    {
                        string alphabeticalCaption = this.GetAlphabeticalCaption(mouseDownFieldIndex);
                        fields[mouseDownFieldIndex].Width = (int)Math.Max(
                            Fundamental.MeasureTextWidth(alphabeticalCaption, graphics, this.Font),
                            args.FieldContentMaxLength);
                    }
                    if (CaptionStyle == ColumnHeaderCaptionStyle.CustomCaption)
                    {
                        this.fields[mouseDownFieldIndex].Width = (int)Math.Max(
                            Fundamental.MeasureTextWidth(fields[mouseDownFieldIndex].Text, graphics, this.Font),
                            args.FieldContentMaxLength) + 4;
                    }
                }
            }
        }

        /// <summary>
        /// Each tick moves the view one field. Moving left, the selection's left end follows the
        /// left edge. Moving right, its right end follows the right-most visible field. When the
        /// last field comes into view the counter becomes 1, so one more tick takes the first
        /// branch and brings it to 2, and the stop test then ends scrolling and resets the counter.
        /// </summary>
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            if (mouseMoveX < 0 && leftMostVisibleFieldIndex > 0)
            {
                leftMostVisibleFieldIndex--;
                rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                selectedLeftMostFieldIndex = leftMostVisibleFieldIndex;
                if (this.LeftMostVisibleFieldIndexChanged != null)
                {
                    this.LeftMostVisibleFieldIndexChanged(this, new EventArgs());
                }
                this.Invalidate();
            }
            // This branch, and the else-if that follows, never both run on one tick.
            if (mouseMoveX > this.Width && rightMostVisibleFieldIndex == fields.Count - 1
                && rightMostVisibleFieldIndexCounter == 1)
            {
                leftMostVisibleFieldIndex++;
                rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                selectedRightMostFieldIndex = rightMostVisibleFieldIndex;
                if (this.LeftMostVisibleFieldIndexChanged != null)
                {
                    this.LeftMostVisibleFieldIndexChanged(this, new EventArgs());
                }
                this.Invalidate();
                rightMostVisibleFieldIndexCounter++;
            }
            else if (mouseMoveX > this.Width && rightMostVisibleFieldIndex < fields.Count - 1)
            {
                leftMostVisibleFieldIndex++;
                rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
                selectedRightMostFieldIndex = rightMostVisibleFieldIndex;
                if (this.LeftMostVisibleFieldIndexChanged != null)
                {
                    this.LeftMostVisibleFieldIndexChanged(this, new EventArgs());
                }
                this.Invalidate();
                if (rightMostVisibleFieldIndex == fields.Count - 1)
                {
                    rightMostVisibleFieldIndexCounter++;
                }
            }
            // Parsed as left <= 0 OR (last visible AND counter > 1), so reaching the left edge
            // stops the timer as well.
            if (leftMostVisibleFieldIndex <= 0 || rightMostVisibleFieldIndex == fields.Count - 1
                && rightMostVisibleFieldIndexCounter > 1)
            {
                scrollTimer.Enabled = false;
                scrollTimer.Stop();
                rightMostVisibleFieldIndexCounter = 0;
            }
        }

        /// <summary>
        /// Pulls the selection and left-most indexes back under Count when the collection has
        /// shrunk below them, then re-lays the control and bitmap. WidthChanged is raised whether
        /// or not the width changed.
        /// </summary>
        private void DoFieldWidthChanged() 
        {
            rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(leftMostVisibleFieldIndex);
            if (selectedLeftMostFieldIndex >= fields.Count && fields.Count > 0)
            {
                selectedLeftMostFieldIndex = fields.Count - 1;
            }
            if (selectedRightMostFieldIndex >= fields.Count && fields.Count > 0)
            {
                selectedRightMostFieldIndex = fields.Count - 1;
            }
            if (leftMostVisibleFieldIndex >= fields.Count && fields.Count > 0)
            {
                leftMostVisibleFieldIndex = fields.Count - 1;
            }
            SetColumnHeaderWidth();
            UpdateRightMostVisibleFieldIndex();
            UpdateColumnHeaderBitmapSize();
            RedrawColumnHeaderBitmap();
            this.Invalidate();
            if (this.WidthChanged != null)
            {
                this.WidthChanged(this, new ColumnHeaderEventArgs(this,
                    this.selectedLeftMostFieldIndex, this.selectedRightMostFieldIndex));
            }
        }

        /// <summary>
        /// In the Vivid style this first draws a light line on the left and a dark line on the
        /// right, starting borderMargin pixels down. Then the outer frame is drawn for BorderStyle:
        /// raised 3D, or a solid line in BorderColor.
        /// </summary>
        private void DrawBorders(PaintEventArgs e)
        {
            Rectangle recBound = new Rectangle();
            recBound.X = 0;
            recBound.Y = 0;
            recBound.Width = this.Width;
            recBound.Height = this.Height;
            //水平左右边框绘制线，适合螺旋状的边框绘制
            if (this.style == ColumnHeaderRenderStyle.Vivid) {
                Pen spiraledPenLeft = new Pen(Color.FromKnownColor(KnownColor.Window), 1.0f);
                Pen spiraledPenRight = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1.0f);
                e.Graphics.DrawLine(spiraledPenLeft, recBound.X, recBound.Y + borderMargin, recBound.X, recBound.Y + recBound.Height);
                e.Graphics.DrawLine(spiraledPenRight, recBound.X + recBound.Width - 1, recBound.Y + borderMargin, 
                    recBound.X + recBound.Width - 1, recBound.Y + recBound.Height);
                spiraledPenLeft.Dispose();
                spiraledPenRight.Dispose();
            }
            switch (borderStyle)
            {
                case BorderStyle.Fixed3D:
                    ControlPaint.DrawBorder3D(e.Graphics, recBound, Border3DStyle.Raised);
                    break;
                case BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, recBound, BorderColor, ButtonBorderStyle.Solid);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws a one-pixel, 50% hatched line centred on mouseMoveX over the full height. It needs
        /// the left button down on a border, width adjusting on, and the DraggingLine flag.
        /// mouseMoveX is set by MouseDown and StartScroll.
        /// </summary>
        private void DrawDraggingLine(PaintEventArgs e)
        {
            if (this.mouseLeftButtonDown == true)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    if (fieldWidthAdjustable && this.drawDraggingLine)
                    {
                        RectangleF recLine = new RectangleF();
                        recLine.X = this.mouseMoveX - 0.5f;
                        recLine.Y = 0;
                        recLine.Width = 1;
                        recLine.Height = this.Height;
                        HatchBrush lineBrush = new HatchBrush(HatchStyle.Percent50,
                            Color.Black,
                            Color.Transparent);
                        e.Graphics.FillRectangle(lineBrush, recLine);
                        lineBrush.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Caption painter used during border drags. For each visible unhidden field it places the
        /// caption in the drag-mode rectangle. The Width &gt; 0 tests use the committed width, not
        /// the drag width. Indexical captions use the whole cell, and the other styles use a
        /// rectangle fitted to the measured text.
        /// </summary>
        private void DrawFieldsCaptionDraggingMode(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (fields[i].Hide == false)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }
                    if (captionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption && fields[i].Width > 0)
                    {
                        string alphabeticalCaption = this.GetAlphabeticalCaption(i);
                        float textWidth = Fundamental.MeasureTextWidth(alphabeticalCaption, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(alphabeticalCaption, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, alphabeticalCaption.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    if (captionStyle == ColumnHeaderCaptionStyle.IndexicalCaption && fields[i].Width > 0)
                    {
                        // Field numbers start at 1, so index 0 is shown as "1".
                        int indexer = i + 1;
                        Fundamental.DrawString(recField, e, ((this.captionPrefix != null) ? this.captionPrefix + "." : "") + indexer.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    if (captionStyle == ColumnHeaderCaptionStyle.CustomCaption && fields[i].Width > 0)
                    {
                        float textWidth = Fundamental.MeasureTextWidth(fields[i].Text, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(fields[i].Text, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, fields[i].Text, fields[i].CaptionHorizontalAlignment,
                            StringAlignment.Center, this.Font, this.ForeColor);
                    }
                }
            }
        }

        /// <summary>
        /// Normal caption painter. The alphabetical caption is measured with
        /// WindowsFormsDefaultFont but drawn with this control's Font, while the custom caption is
        /// measured and drawn with Font.
        /// </summary>
        private void DrawFieldsCaption(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (fields[i].Hide == false)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }

                    if (captionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption && fields[i].Width > 0)
                    {
                        string alphabeticalCaption = this.GetAlphabeticalCaption(i);
                        float textWidth = Fundamental.MeasureTextWidth(alphabeticalCaption, e.Graphics, Fundamental.WindowsFormsDefaultFont);
                        float textHeight = Fundamental.MeasureTextHeight(alphabeticalCaption, e.Graphics, Fundamental.WindowsFormsDefaultFont);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, alphabeticalCaption.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    //绘制序号标签，字段列号从1开始编号
                    if (captionStyle == ColumnHeaderCaptionStyle.IndexicalCaption && fields[i].Width > 0)
                    {
                        int indexer = i + 1;
                        Fundamental.DrawString(recField, e, ((this.captionPrefix != null) ? this.captionPrefix + "." : "") + indexer.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    if (captionStyle == ColumnHeaderCaptionStyle.CustomCaption && fields[i].Width > 0)
                    {
                        float textWidth = Fundamental.MeasureTextWidth(fields[i].Text, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(fields[i].Text, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, fields[i].Text, fields[i].CaptionHorizontalAlignment,
                            StringAlignment.Center, this.Font, this.ForeColor);
                    }
                }
            }
        }

        /// <summary>
        /// Drag-mode border painter. Flat draws a rectangle per field, borderMargin shorter than
        /// the control. Vivid draws separators from margin+3 to height-margin-5: a light left line
        /// except on the first field and the field right of the hovered one, and a dark right line
        /// unless the next field is hidden or this is the last.
        /// </summary>
        private void DrawFieldsBordersDraggingMode(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            Pen pen = new Pen(borderColor, 1.0f);
            Pen spiraledPenLeft = new Pen(Color.FromKnownColor(KnownColor.Window), 1.0f);
            Pen spiraledPenRight = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1.0f);
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (fields[i].Hide == false)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - this.borderMargin;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - this.borderMargin;
                        recField.Width = fields[i].Width;
                    }
                    if (style == ColumnHeaderRenderStyle.Flat)
                    {
                        //绘制方框
                        e.Graphics.DrawRectangle(pen, recField.X, recField.Y, recField.Width, recField.Height);
                    }
                    if (style == ColumnHeaderRenderStyle.Vivid) 
                    {
                        if (i > 0 && i != mouseEnterFieldIndex + 1)
                        {
                            e.Graphics.DrawLine(spiraledPenLeft, recField.X + borderMargin, recField.Y + borderMargin + 3, recField.X + borderMargin, recField.Y + recField.Height - borderMargin - 5);
                        }
                        if (i < fields.Count - 1 && !fields[i + 1].Hide)
                        {
                            e.Graphics.DrawLine(spiraledPenRight, recField.X + recField.Width - 1, recField.Y + borderMargin + 3, recField.X + recField.Width - 1, recField.Y + recField.Height - borderMargin - 5);
                        }
                    }
                }
            }
            pen.Dispose();
            spiraledPenLeft.Dispose();
            spiraledPenRight.Dispose();
        }

        /// <summary>
        /// Same as the drag-mode version, except the Vivid separators are drawn only when visual
        /// styles are off. With a theme, the renderer's header element supplies the cell edges.
        /// </summary>
        private void DrawFieldsBorders(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            Pen pen = new Pen(borderColor, 1.0f);
            Pen spiraledPenLeft = new Pen(Color.FromKnownColor(KnownColor.Window), 1.0f);
            Pen spiraledPenRight = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1.0f);
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (fields[i].Hide == false)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - this.borderMargin;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - this.borderMargin;
                        recField.Width = fields[i].Width;
                    }
                    if (style == ColumnHeaderRenderStyle.Flat)
                    {
                        //绘制方框
                        e.Graphics.DrawRectangle(pen, recField.X, recField.Y, recField.Width, recField.Height);
                    }
                    if (style == ColumnHeaderRenderStyle.Vivid && !System.Windows.Forms.Application.RenderWithVisualStyles)
                    {
                        if (i > 0 && i != mouseEnterFieldIndex + 1)
                        {
                            e.Graphics.DrawLine(spiraledPenLeft, recField.X + borderMargin, recField.Y + borderMargin + 3, recField.X + borderMargin, recField.Y + recField.Height - borderMargin - 5);
                        }
                        if (i < fields.Count - 1 && !fields[i + 1].Hide)
                        {
                            e.Graphics.DrawLine(spiraledPenRight, recField.X + recField.Width - 1, recField.Y + borderMargin + 3, recField.X + recField.Width - 1, recField.Y + recField.Height - borderMargin - 5);
                        }
                    }
                }
            }
            pen.Dispose();
            spiraledPenLeft.Dispose();
            spiraledPenRight.Dispose();
        }

        /// <summary>
        /// Outlines each selected, visible, unhidden field in the selection colour. It is skipped
        /// when region drawing is off, when there are no fields, or when the control is neither
        /// Active, focused, nor showing the width dialog. Paint calls it only for Flat.
        /// </summary>
        private void DrawSelectedFieldsBorders(PaintEventArgs e)
        {
            if (drawSelectedRegion == false || fields.Count == 0)
            {
                return;
            }
            if (!active && !this.Focused && !this.contextMenuFormIsVisible)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (i >= selectedLeftMostFieldIndex && i <= selectedRightMostFieldIndex
                    && fields[i].Hide == false)
                {
                    if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }
                    Pen drawingPen = new Pen(selectedFieldBorderColor, 1.0f);
                    e.Graphics.DrawRectangle(drawingPen, recField.X, recField.Y, recField.Width, recField.Height);
                    drawingPen.Dispose();
                }
            }
        }

        /// <summary>
        /// The range test admits only i equal to mouseEnterFieldIndex, so this redraws just the
        /// hovered caption over its Vivid hover fill.
        /// </summary>
        private void DrawMouseEnterFieldsCaption(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (i >= mouseEnterFieldIndex && i <= mouseEnterFieldIndex && fields[i].Hide == false)
                {
                    if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }
                    if (this.captionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption && fields[i].Width > 0)
                    {
                        string alphabeticalCaption = this.GetAlphabeticalCaption(i);
                        float textWidth = Fundamental.MeasureTextWidth(alphabeticalCaption, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(alphabeticalCaption, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, alphabeticalCaption.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    //绘制序号标签，字段列号从1开始编号
                    if (this.captionStyle == ColumnHeaderCaptionStyle.IndexicalCaption && fields[i].Width > 0)
                    {
                        int indexer = i + 1;
                        Fundamental.DrawString(recField, e, ((this.captionPrefix != null) ? this.captionPrefix + "." : "") + indexer.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    if (this.captionStyle == ColumnHeaderCaptionStyle.CustomCaption && fields[i].Width > 0)
                    {
                        float textWidth = Fundamental.MeasureTextWidth(fields[i].Text, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(fields[i].Text, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, fields[i].Text, fields[i].CaptionHorizontalAlignment,
                            StringAlignment.Center, this.Font, this.ForeColor);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the captions of selected visible fields in every style, after the fills that
        /// would otherwise cover them.
        /// </summary>
        private void DrawSelectedFieldsCaption(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (i >= selectedLeftMostFieldIndex && i <= selectedRightMostFieldIndex
                    && fields[i].Hide == false)
                {
                    if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }
                    if (this.captionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption && fields[i].Width > 0)
                    {
                        string alphabeticalCaption = this.GetAlphabeticalCaption(i);
                        float textWidth = Fundamental.MeasureTextWidth(alphabeticalCaption, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(alphabeticalCaption, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, alphabeticalCaption.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    //绘制序号标签，字段列号从1开始编号
                    if (this.captionStyle == ColumnHeaderCaptionStyle.IndexicalCaption && fields[i].Width > 0)
                    {
                        int indexer = i + 1;
                        Fundamental.DrawString(recField, e, ((this.captionPrefix != null) ? this.captionPrefix + "." : "") + indexer.ToString(),
                            fields[i].CaptionHorizontalAlignment, StringAlignment.Center, this.Font, this.ForeColor);
                    }
                    if (this.captionStyle == ColumnHeaderCaptionStyle.CustomCaption && fields[i].Width > 0)
                    {
                        float textWidth = Fundamental.MeasureTextWidth(fields[i].Text, e.Graphics, this.Font);
                        float textHeight = Fundamental.MeasureTextHeight(fields[i].Text, e.Graphics, this.Font);
                        RectangleF recBound = GetCustomCaptionRectangleF(textWidth, textHeight, fields[i], recField);
                        Fundamental.DrawString(recBound, e, fields[i].Text, fields[i].CaptionHorizontalAlignment,
                            StringAlignment.Center, this.Font, this.ForeColor);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a ControlDark triangle, outlined and filled, for every field that allows sorting
        /// and has a sort state. It loops over all fields, not just the visible range. In
        /// IndexicalCaption style textWidth stays 0, so the triangle is placed as if there were no
        /// text.
        /// </summary>
        private void DrawSortIndicator(PaintEventArgs e)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].AllowSort && fields[i].SortState != SortState.Unspecified)
                {
                    float textWidth = 0;
                    if (this.captionStyle == ColumnHeaderCaptionStyle.CustomCaption)
                    {
                        textWidth = Fundamental.MeasureTextWidth(fields[i].Text, e.Graphics, this.Font);
                    }
                    if (this.captionStyle == ColumnHeaderCaptionStyle.AlphabeticalCaption)
                    {
                        textWidth = Fundamental.MeasureTextWidth(this.GetAlphabeticalCaption(i), e.Graphics, this.Font);
                    }
                    RectangleF recBound = new RectangleF();
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recBound.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recBound.Y = 0;
                        recBound.Height = this.Height - 1;
                        recBound.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recBound.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recBound.Y = 0;
                        recBound.Height = this.Height - 1;
                        recBound.Width = fields[i].Width;
                    }
                    PointF[] points = GetSortIndicatorPoints(textWidth, fields[i], recBound, fields[i].SortState);
                    Pen sortIndicatorBorderPen = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1.0f);
                    e.Graphics.DrawLine(sortIndicatorBorderPen, points[0], points[1]);
                    e.Graphics.DrawLine(sortIndicatorBorderPen, points[1], points[2]);
                    e.Graphics.DrawLine(sortIndicatorBorderPen, points[2], points[0]);
                    GraphicsPath gPath = new GraphicsPath();
                    gPath.AddLine(points[0].X, points[0].Y, points[1].X, points[1].Y);
                    gPath.AddLine(points[1].X, points[1].Y, points[2].X, points[2].Y);
                    gPath.AddLine(points[2].X, points[2].Y, points[0].X, points[0].Y);
                    SolidBrush sortIndicatorFillBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlDark));
                    e.Graphics.FillPath(sortIndicatorFillBrush, gPath);
                    sortIndicatorBorderPen.Dispose();
                    sortIndicatorFillBrush.Dispose();
                    gPath.Dispose();
                }
            }
        }

        /// <summary>
        /// A zero-size client area is skipped. Otherwise the whole control is filled with the
        /// Control colour, and Vivid adds the header gradient or theme element over it.
        /// </summary>
        private void FillBackColor(PaintEventArgs e)
        {
            Rectangle recFill;
            if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
            {
                return;
            }
            recFill = new Rectangle();
            recFill.X = 0;
            recFill.Y = 0;
            recFill.Width = this.Bounds.Width;
            recFill.Height = this.Bounds.Height;

            //重载底色为灰色
            e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), recFill);

            if (this.style == ColumnHeaderRenderStyle.Vivid)
            {
                recFill.X = 0;
                recFill.Y = 0;
                recFill.Width = this.Bounds.Width;
                recFill.Height = this.Bounds.Height;
                FillLinearGradientRegion(e, recFill);
            }
        }

        /// <summary>
        /// Drag-mode field fill: Control colour for Flat, gradient or theme for Vivid. It uses
        /// return, not continue, so the first field with no positive width or height ends the fill
        /// for the rest of the row.
        /// </summary>
        private void FillCommonFieldsBackColorDraggingMode(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                    recField.Y = 0;
                    recField.Height = this.Height - 1;
                    recField.Width = fields[i].WidthInDraggingMode;
                }
                else
                {
                    recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                    recField.Y = 0;
                    recField.Height = this.Height - 1;
                    recField.Width = fields[i].Width;
                }
                if (recField.Height <= 0 || recField.Width <= 0)
                {
                    return;
                }
                if (style == ColumnHeaderRenderStyle.Flat)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), recField);
                }
                if (style == ColumnHeaderRenderStyle.Vivid)
                {
                    FillLinearGradientRegion(e, recField);
                }
            }
        }

        /// <summary>
        /// Normal field fill, using the full control height, unlike the drag-mode version's
        /// Height-1. The same early return on a non-positive size stops filling the remaining
        /// fields.
        /// </summary>
        private void FillCommonFieldsBackColor(PaintEventArgs e)
        {
            if (fields == null)
            {
                return;
            }
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                    recField.Y = 0;
                    recField.Height = this.Height;
                    recField.Width = fields[i].WidthInDraggingMode;
                }
                else
                {
                    recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                    recField.Y = 0;
                    recField.Height = this.Height;
                    recField.Width = fields[i].Width;
                }
                if (recField.Height <= 0 || recField.Width <= 0)
                {
                    return;
                }
                if (style == ColumnHeaderRenderStyle.Flat)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), recField);
                }
                if (style == ColumnHeaderRenderStyle.Vivid)
                {
                    this.FillLinearGradientRegion(e, recField);
                }
            }
        }

        /// <summary>
        /// Uses the themed Normal header item when visual styles are active and the element is
        /// defined. Otherwise it falls back to the plain fill with a bottom gradient strip.
        /// </summary>
        private void FillLinearGradientRegion(PaintEventArgs e, RectangleF recField)
        {
            if (System.Windows.Forms.Application.RenderWithVisualStyles)
            {
                if (VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal))
                {
                    if (visualStyleRenderer == null)
                    {
                        visualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal);
                    }
                    else
                    {
                        visualStyleRenderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal);
                    }
                    visualStyleRenderer.DrawBackground(e.Graphics, Rectangle.Round(recField));
                }
                else
                {
                    FillLinearGradientRegionStandard(e, recField);
                }
            }
            else
            {
                FillLinearGradientRegionStandard(e, recField);
            }
        }

        /// <summary>
        /// Fills the cell with the Control colour, then a 6-pixel vertical gradient strip near the
        /// bottom. The strip starts 5 pixels above the bottom with a border and 4 without. With a
        /// height of 20 and Fixed3D it spans y 15 to 21, so the gradient runs past the bottom edge.
        /// </summary>
        private void FillLinearGradientRegionStandard(PaintEventArgs e, RectangleF recField)
        {
            e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), recField);
            RectangleF recBrush = new RectangleF();
            switch (borderStyle)
            {
                case BorderStyle.Fixed3D:
                    recBrush = new RectangleF(recField.X, recField.Y + recField.Height - 5, recField.Width, 6);
                    break;
                case BorderStyle.FixedSingle:
                    recBrush = new RectangleF(recField.X, recField.Y + recField.Height - 5, recField.Width, 6);
                    break;
                case BorderStyle.None:
                    recBrush = new RectangleF(recField.X, recField.Y + recField.Height - 4, recField.Width, 6);
                    break;
                default:
                    break;
            }
            commonFieldLinearGradientBrush = new LinearGradientBrush(recBrush, 
                Color.FromKnownColor(KnownColor.Control), backColorVividBottom, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(commonFieldLinearGradientBrush, recBrush);
            commonFieldLinearGradientBrush.Dispose();
        }

        /// <summary>
        /// Gives the pressed field a pressed look while the left button is held on it, outside any
        /// border drag. It uses the committed width and the full height, with the themed Pressed
        /// element when available.
        /// </summary>
        private void FillMouseDownFieldsBackColor(PaintEventArgs e)
        {
            if (fields.Count == 0)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            if (mouseLeftButtonDown && !mouseDownInDraggingArea && !mouseDownInUnhidingArea)
            {
                recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, mouseDownFieldIndex);
                recField.Y = 0;
                recField.Height = this.Height;
                recField.Width = fields[mouseDownFieldIndex].Width;
                if (recField.Height <= 0 || recField.Width <= 0)
                {
                    return;
                }
                if (System.Windows.Forms.Application.RenderWithVisualStyles)
                {
                    if (VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Pressed))
                    {
                        if (visualStyleRenderer == null)
                        {
                            visualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Pressed);
                        }
                        else
                        {
                            visualStyleRenderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Pressed);
                        }
                        visualStyleRenderer.DrawBackground(e.Graphics, Rectangle.Round(recField));
                    }
                    else
                    {
                        FillMouseDownFieldsBackColorStandard(recField, e);
                    }
                }
                else
                {
                    FillMouseDownFieldsBackColorStandard(recField, e);
                }
            }
        }

        /// <summary>
        /// Fills the cell and draws two shading lines along the top and the left. The outer
        /// rectangle is Height + borderMargin tall, starting borderMargin down, so its bottom edge
        /// is at or below the control's bottom and only the top and sides show.
        /// </summary>
        private void FillMouseDownFieldsBackColorStandard(RectangleF recField, PaintEventArgs e)
        {
            SolidBrush backColorBrush = new SolidBrush(mouseDownFieldBackColor);
            Pen borderColorPen = new Pen(mouseDownFieldBorderColor, 1.0f);
            Pen borderColorGradientMiddlePen = new Pen(mouseDownFieldBorderColorGradientMiddle, 1.0f);
            Pen borderColorGradientButtomPen = new Pen(mouseDownFieldBorderColorGradientBottom, 1.0f);
            e.Graphics.FillRectangle(backColorBrush, recField);
            e.Graphics.DrawLine(borderColorGradientMiddlePen, recField.X + 1, recField.Y + borderMargin,
                recField.X + recField.Width - (2 * borderMargin), recField.Y + borderMargin);
            e.Graphics.DrawLine(borderColorGradientButtomPen, recField.X + 2, recField.Y + borderMargin + 1,
                recField.X + recField.Width - (2 * borderMargin), recField.Y + borderMargin + 1);
            e.Graphics.DrawLine(borderColorGradientMiddlePen, recField.X + 2, recField.Y + borderMargin + 1,
                recField.X + 2, recField.Y + recField.Height);
            e.Graphics.DrawLine(borderColorGradientButtomPen, recField.X + 3, recField.Y + borderMargin + 2,
                recField.X + 3, recField.Y + recField.Height);
            e.Graphics.DrawRectangle(borderColorPen, recField.X + 1, recField.Y + borderMargin,
                recField.Width - 1, recField.Height + borderMargin);
            backColorBrush.Dispose();
            borderColorPen.Dispose();
            borderColorGradientMiddlePen.Dispose();
            borderColorGradientButtomPen.Dispose();
        }

        /// <summary>
        /// Nothing is drawn while a field is pressed. When Active, every selected field gets the
        /// hot fill; zero-width fields are skipped with continue, and the loop starts at index 0 or
        /// more. The hovered field is then filled using drag-mode geometry during a border drag.
        /// </summary>
        private void FillMouseEnterFieldsBackColor(PaintEventArgs e)
        {
            if (mouseLeftButtonDown && !mouseDownInDraggingArea && !mouseDownInUnhidingArea)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            if (this.active)
            {
                for (int i = Math.Max(0, selectedLeftMostFieldIndex); i <= selectedRightMostFieldIndex; i++)
                {
                    recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                    recField.Y = 0;
                    recField.Height = this.Height - this.borderMargin;
                    recField.Width = fields[i].Width;
                    if (recField.Height <= 0 || recField.Width <= 0)
                    {
                        continue;
                    }
                    this.FillMouseEnterFieldBackColor(recField, e);
                }
            }
            if (mouseEnterFieldIndex < 0 || mouseEnterFieldIndex > fields.Count - 1)
            {
                return;
            }
            if (mouseDownInDraggingArea || mouseDownInUnhidingArea)
            {
                recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, mouseEnterFieldIndex);
                recField.Y = 0;
                recField.Height = this.Height - this.borderMargin;
                recField.Width = fields[mouseEnterFieldIndex].WidthInDraggingMode;
            }
            else
            {
                recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, mouseEnterFieldIndex);
                recField.Y = 0;
                recField.Height = this.Height - this.borderMargin;
                recField.Width = fields[mouseEnterFieldIndex].Width;
            }
            if (recField.Height <= 0 || recField.Width <= 0)
            {
                return;
            }
            this.FillMouseEnterFieldBackColor(recField, e);     
        }

        /// <summary>
        /// Uses the themed Hot header item when visual styles are active and it is defined, and the
        /// hand-drawn gradient otherwise.
        /// </summary>
        private void FillMouseEnterFieldBackColor(RectangleF recField, PaintEventArgs e)
        {
            if (System.Windows.Forms.Application.RenderWithVisualStyles)
            {
                if (VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot))
                {
                    if (visualStyleRenderer == null)
                    {
                        visualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot);
                    }
                    else
                    {
                        visualStyleRenderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot);
                    }
                    visualStyleRenderer.DrawBackground(e.Graphics, Rectangle.Round(recField));
                }
                else
                {
                    FillMouseEnterFieldBackColorStandard(recField, e);
                }
            }
            else
            {
                FillMouseEnterFieldBackColorStandard(recField, e);
            }
        }

        /// <summary>
        /// The top half gets a brim-to-middle gradient and the bottom half a middle-to-brim
        /// gradient, so the centre is the middle colour. Three lines then run 1, 2 and 3 pixels
        /// above the margin-adjusted bottom: height 20 with margin 0 puts them at y 19, 18 and 17.
        /// </summary>
        private void FillMouseEnterFieldBackColorStandard(RectangleF recField, PaintEventArgs e)
        {
            using (LinearGradientBrush lgBrush = new LinearGradientBrush(
                new RectangleF(recField.X, recField.Y, recField.Width, recField.Height / 2),
                mouseEnterFieldBackColorBrim, mouseEnterFieldBackColorMiddle, LinearGradientMode.Vertical))
            {
                //绘制上半部分
                e.Graphics.FillRectangle(lgBrush, recField.X, recField.Y, recField.Width, recField.Height / 2);
                //绘制下半部分 
                mouseEnterFieldLinearGradientBrush = new LinearGradientBrush(
                    new RectangleF(recField.X, (recField.Y + (recField.Height / 2)),
                    recField.Width, recField.Height / 2),
                    mouseEnterFieldBackColorMiddle, mouseEnterFieldBackColorBrim, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(mouseEnterFieldLinearGradientBrush, recField.X,
                    (recField.Y + (recField.Height / 2)),
                    recField.Width, recField.Height / 2);
            }
            //借助画边框实现滚动鼠标停留在下边框的效果
            Pen borderColorPen = new Pen(mouseEnterFieldBorderColorBrim, 1.0f);
            Pen borderColorMiddlePen = new Pen(mouseEnterFieldBorderColorMiddle, 1.0f);
            e.Graphics.DrawLine(borderColorPen, recField.X + borderMargin,
                recField.Y + recField.Height - borderMargin - 1,
                recField.X + recField.Width - (2 * borderMargin) - 1,
                recField.Y + recField.Height - borderMargin - 1);
            e.Graphics.DrawLine(borderColorMiddlePen, recField.X + borderMargin,
                recField.Y + recField.Height - borderMargin - 2,
                recField.X + recField.Width - (2 * borderMargin) - 1,
                recField.Y + recField.Height - borderMargin - 2);
            e.Graphics.DrawLine(borderColorPen, recField.X + borderMargin,
                recField.Y + recField.Height - borderMargin - 3,
                recField.X + recField.Width - (2 * borderMargin) - 1,
                recField.Y + recField.Height - borderMargin - 3);
            mouseEnterFieldLinearGradientBrush.Dispose();
            borderColorPen.Dispose();
            borderColorMiddlePen.Dispose();
        }

       
        //线条Selection Region
        private void FillSelectedFieldsBackColor(PaintEventArgs e)
        {
            // Fills selected visible fields only when they neither allow sorting nor carry a sort
            // state; sortable fields keep their normal background. It needs a selection to be
            // drawable and the control to be Active, focused or showing the width dialog. Focus or
            // the open dialog picks the focused colour.
            if (this.fields.Count == 0)
            {
                return;
            }
            if (this.drawSelectedRegion == false)
            {
                return;
            }
            if (!this.active && !this.Focused && !this.contextMenuFormIsVisible)
            {
                return;
            }
            RectangleF recField = new RectangleF();
            //field背景色
            SolidBrush fieldBackColorBrushFocused = new SolidBrush(this.selectedFieldBackColorFocused);
            SolidBrush fieldBackColorBrushNotFocused = new SolidBrush(this.selectedFieldBackColorNotFocused);
            //画出选中的Field
            for (int i = leftMostVisibleFieldIndex; i <= rightMostVisibleFieldIndex; i++)
            {
                if (fields[i].AllowSort == false && fields[i].SortState == SortState.Unspecified
                    && i >= selectedLeftMostFieldIndex && i <= selectedRightMostFieldIndex)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        recField.X = fields.FieldLeftInDraggingMode(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].WidthInDraggingMode;
                    }
                    else
                    {
                        recField.X = fields.FieldLeft(leftMostVisibleFieldIndex, i);
                        recField.Y = 0;
                        recField.Height = this.Height - 1;
                        recField.Width = fields[i].Width;
                    }
                    if (this.Focused || this.contextMenuFormIsVisible)
                    {
                        e.Graphics.FillRectangle(fieldBackColorBrushFocused, recField);
                    } 
                    else 
                    {
                        e.Graphics.FillRectangle(fieldBackColorBrushNotFocused, recField);
                    }
                }
            }
            fieldBackColorBrushFocused.Dispose();
            fieldBackColorBrushNotFocused.Dispose();

        }


        /// <summary>
        /// Passes the 1-based field position to IndexToAlphabet and puts the prefix and a dot in
        /// front when the prefix is not null.
        /// </summary>
        private string GetAlphabeticalCaption(int fieldIndex)
        {
            int indexer = fieldIndex + 1;
            return ((this.captionPrefix != null) ? this.captionPrefix + "." : "")
                + SharedCommon.IndexToAlphabet(indexer);
        }
        //获取文本位置框
        private static RectangleF GetCustomCaptionRectangleF(float textWidth, float textHeight,
            ColumnHeaderField field, RectangleF recBound)
        {
            // Places measured caption text inside a cell. Centre without a sort triangle gives
            // left + (width - text) / 2: a 100-wide cell with 40-wide text starts at 30. A sorted
            // centre reserves 3 + 8 pixels, giving (100 - 40 - 11) / 2 = 24.5. A sorted far
            // alignment reserves 8 + 6, giving 46. Near uses the left edge. The text is centred
            // vertically and clipped to the cell size.
            RectangleF recText = new RectangleF();
            switch (field.CaptionHorizontalAlignment)
            {
                case StringAlignment.Center:
                    if (field.AllowSort && field.SortState != SortState.Unspecified)
                    {
                        if (textWidth + 3 + 8 < recBound.Width)
                        {
                            recText.X = recBound.Left + ((recBound.Width - textWidth - 3 - 8) / 2);
                        }
                        else
                        {
                            recText.X = recBound.Left;
                        }
                    }
                    else
                    {
                        recText.X = recBound.Left + ((recBound.Width - textWidth) / 2);
                    }
                    break;
                case StringAlignment.Far:
                    if (field.AllowSort && field.SortState != SortState.Unspecified)
                    {
                        if (textWidth + 6 + 8 < recBound.Width)
                        {
                            recText.X = recBound.Left + recBound.Width - textWidth - 8 - 6;
                        }
                        else
                        {
                            recText.X = recBound.Left;
                        }
                    }
                    else
                    {
                        recText.X = recBound.Left + recBound.Width - textWidth;
                    }
                    break;
                case StringAlignment.Near:
                    recText.X = recBound.Left;
                    break;
            }
            recText.Y = recBound.Top + ((recBound.Height - textHeight) / 2);
            recText.Height = Math.Min(textHeight, recBound.Height);
            recText.Width = Math.Min(textWidth, recBound.Width);
            return recText;
        }

        /// <summary>
        /// Builds the triangle for one field, placing it by TextHorizontalAlignment. Centre puts it
        /// 3 pixels right of centred text: a 100-wide cell with 40-wide text gives left + 26 + 40 +
        /// 3 = left + 69. Far gives left + 100 - 8 - 3 = left + 89. The top is the cell height
        /// minus 4, halved and truncated. Ascending points the apex up; any other state points it
        /// down.
        /// </summary>
        private static PointF[] GetSortIndicatorPoints(float textWidth, ColumnHeaderField field,
            RectangleF recBound, SortState sortState)
        {
            PointF[] points = new PointF[3];
            RectangleF recIndicator = new RectangleF();
            switch (field.TextHorizontalAlignment)
            {
                case StringAlignment.Center:
                    if (textWidth + DEFAULT_SORTINDICATOR_WIDTH < recBound.Width)
                    {
                        recIndicator.X = recBound.Left + ((recBound.Width - textWidth - DEFAULT_SORTINDICATOR_WIDTH) / 2)
                            + textWidth + DEFAULT_SORTINDICATOR_INDENT;
                    }
                    else
                    {
                        recIndicator.X = recBound.Left + recBound.Width - DEFAULT_SORTINDICATOR_WIDTH - DEFAULT_SORTINDICATOR_INDENT;
                    }
                    break;
                case StringAlignment.Far:
                    recIndicator.X = recBound.Left + recBound.Width - DEFAULT_SORTINDICATOR_WIDTH - DEFAULT_SORTINDICATOR_INDENT;
                    break;
                case StringAlignment.Near:
                    if (DEFAULT_SORTINDICATOR_WIDTH < recBound.Width)
                    {
                        recIndicator.X = recBound.Left + textWidth + DEFAULT_SORTINDICATOR_INDENT;
                    }
                    else
                    {
                        recIndicator.X = recBound.Left + recBound.Width - DEFAULT_SORTINDICATOR_WIDTH - DEFAULT_SORTINDICATOR_INDENT;
                    }
                    break;
            }
            recIndicator.Y = recBound.Top + (int)((recBound.Height - DEFAULT_SORTINDICATOR_HEIGHT) / 2);
            recIndicator.Height = Math.Min(DEFAULT_SORTINDICATOR_HEIGHT, recBound.Height);
            recIndicator.Width = Math.Min(DEFAULT_SORTINDICATOR_WIDTH, recBound.Width);
            if (sortState == SortState.Ascending)
            {
                points[0].X = recIndicator.Left + recIndicator.Width / 2;
                points[0].Y = recIndicator.Top;
                points[1].X = recIndicator.Left;
                points[1].Y = recIndicator.Top + recIndicator.Height;
                points[2].X = recIndicator.Left + recIndicator.Width;
                points[2].Y = recIndicator.Top + recIndicator.Height;
            }
            else
            {
                points[0].X = recIndicator.Left + recIndicator.Width / 2;
                points[0].Y = recIndicator.Top + recIndicator.Height;
                points[1].X = recIndicator.Left;
                points[1].Y = recIndicator.Top;
                points[2].X = recIndicator.Left + recIndicator.Width;
                points[2].Y = recIndicator.Top;
            }
            return points;
        }

        /// <summary>
        /// Scans from the last field down and returns the first whose right edge ends before Width,
        /// meaning it is fully shown. It returns 0 when none qualifies.
        /// </summary>
        private int GetRightMostFullDisplayedFieldIndex(int LeftMostVisibleFieldIndex)
        {
            for (int i = fields.Count - 1; i >= 0; i--)
            {
                if (fields.FieldLeft(LeftMostVisibleFieldIndex, i) + fields[i].Width < this.Width)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Walks right from the given left field and returns the first field that starts inside the
        /// control and reaches or passes its right edge. In a 200-wide control with 80-wide fields
        /// from 0, field 2 spans 160 to 240, so 2 is returned. If everything fits it returns
        /// Count-1, which is -1 for an empty collection.
        /// </summary>
        private int GetRightMostVisibleFieldIndex(int LeftMostVisibleFieldIndex)
        {
            for (int i = LeftMostVisibleFieldIndex; i < fields.Count; i++)
            {
                if (fields.FieldLeft(LeftMostVisibleFieldIndex, i) < this.Width
                    && fields.FieldLeft(LeftMostVisibleFieldIndex, i) + fields[i].Width >= this.Width)
                {
                    return i;
                }
            }
            return fields.Count - 1;
        }

        /// <summary>
        /// Paints only the base layers into the offscreen bitmap: background, field fills, borders
        /// and captions. Selection, hover, sort and drag-line layers are left to Paint.
        /// </summary>
        private void RedrawColumnHeaderBitmap()
        {
            Graphics graphicsMemory = Graphics.FromImage(columnHeaderBitmap);
            PaintEventArgs paintEvent = new PaintEventArgs(graphicsMemory, this.ClientRectangle);
            this.FillBackColor(paintEvent);
            this.FillCommonFieldsBackColor(paintEvent);
            this.DrawFieldsBorders(paintEvent);
            this.DrawFieldsCaption(paintEvent);
        }

        /// <summary>
        /// Bitmap cannot be created with a zero dimension, so a collapsed control keeps its old
        /// bitmap. The new bitmap is created before the old one is disposed, so the field never
        /// points to a disposed image.
        /// </summary>
        private void UpdateColumnHeaderBitmapSize()
        {
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }
            Bitmap bitmapNew = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            if (columnHeaderBitmap != null)
            {
                this.columnHeaderBitmap.Dispose();
            }
            this.columnHeaderBitmap = bitmapNew;
        }

        /// <summary>
        /// Recomputes the right-most visible field from the current left edge after a width or
        /// field-count change.
        /// </summary>
        private void UpdateRightMostVisibleFieldIndex()
        {
            rightMostVisibleFieldIndex = this.GetRightMostVisibleFieldIndex(this.LeftMostVisibleFieldIndex);
        }

        #endregion //方法
    }
}
