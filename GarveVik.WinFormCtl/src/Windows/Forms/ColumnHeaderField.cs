/*
 * Describes one field of a column header: its caption, width, alignments, data and editor kinds,
 * sorting, visibility and edit limits. Most setters store the value and, only when it actually
 * changes, raise PropertyChanged with a ColumnHeaderFieldProperty value naming what changed. Width
 * and Hide also raise WidthChanged carrying the field's index, since both change the space the
 * field takes. When AutoSize is on, the width is measured from the caption text, which needs a
 * ColumnHeader to draw with, so fitting happens when AutoSize, Text or ColumnHeader is assigned.
 * Constructors and the internal Set methods write fields directly and raise no events.
 */
using System;
using System.Collections;
using System.Drawing;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region ColumnHeaderField 类

    /// <summary>
    /// <see cref="GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderField"></see> 类型的对象表示网格表头单元格，其付有列列头标字段的属性。
    /// </summary>
    public class ColumnHeaderField:IDisposable
    {
         #region 常量定义
        /// <summary>
        /// Initial MaxLength given to every new field.
        /// </summary>
        private const int DEFAULT_LENGTH_MAXIMUM = 100;
        public const string Prefix = "fd";
        #endregion

        #region 字段
        private object tag;
        private bool allowSort;
        private bool autoSize;
        private bool collectible;
        private bool hide;
        private SortState sortState;
        private bool draggingMode;
        private bool multiline;
        private bool readOnly;
        private int id;
        private int index;
        private int maxLength;
        private int sequence;
        private string key;
        private float left;
        private float width;
        private string text;
        private bool isDeleting;
        private BindedControlType bindedControlType;
        private DataBind dataBind;
        private ControlDataType dataType;
        private FormatType formatType;
        private StringAlignment captionHorizontalAlignment;
        private StringAlignment textHorizontalAlignment;
        private ColumnHeader columnHeader;
        private ArrayList items;
        private float widthBeforeDraggingMode;
        private float widthInDraggingMode;
        #endregion

        #region WidthChanged 事件
        internal event EventHandler<ColumnHeaderFieldEventArgs> WidthChanged;
        #endregion
        #region PropertyChanged 事件
        internal event EventHandler<ColumnHeaderFieldEventArgs> PropertyChanged;
        #endregion

        #region 构造函数
        public ColumnHeaderField()
        {
            ColumnHeaderFieldInitialize();
        }

        public ColumnHeaderField(string text, int width)
        {
            // The initializer runs first, so the text and width passed in override its defaults;
            // as direct field writes they raise no events and do no auto-fitting.
            ColumnHeaderFieldInitialize();
            this.text = text;
            this.width = width;
        }

        public ColumnHeaderField(string key, string text, int width)
        {
            ColumnHeaderFieldInitialize();
            this.key = key;
            this.text = text;
            this.width = width;
        }
        #endregion

        /// <summary>
        /// Although this is an instance field, it is initialized before any constructor body runs,
        /// so ColumnHeaderFieldInitialize can already read it.
        /// </summary>
        private float DEFAULT_WIDTH = 70f;
        /// <summary>
        /// Sets the defaults shared by all constructors: width 70, text data edited in a TextBox,
        /// normal format, centered caption and text, unsorted, max length 100 and an empty Items
        /// list. autoSize, hide, readOnly and multiline keep the default false.
        /// </summary>
        protected void ColumnHeaderFieldInitialize()
        {
            allowSort = false;
            collectible = false;
            width = DEFAULT_WIDTH;
            dataType = ControlDataType.Text;
            bindedControlType = BindedControlType.TextBox;
            formatType = FormatType.Normal;
            sortState = SortState.Unspecified;
            captionHorizontalAlignment = StringAlignment.Center;
            textHorizontalAlignment = StringAlignment.Center;
            maxLength = DEFAULT_LENGTH_MAXIMUM;
            items = new ArrayList();
        }
        #region ColumnHeaderField内部属性成员
        public bool AllowSort
        {
            set
            {
                // The comparison keeps repeated assignments of the same value from raising
                // PropertyChanged; the other setters follow the same pattern.
                if (allowSort != value)
                {
                    allowSort = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.AllowSort));
                    }
                }
            }
            get { return allowSort; }
        }
        public bool AutoSize
        {
            set
            {
                if (autoSize != value)
                {
                    autoSize = value;
                    // Turning AutoSize on fits the width right away if a ColumnHeader is attached;
                    // turning it off leaves the fitted width in place.
                    SetFittedWidth();

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.AutoSize));
                    }
                }
            }
            get { return autoSize; }
        }
        public BindedControlType BindedControlType
        {
            set
            {
                if (bindedControlType == value) return;

                bindedControlType = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.BindedControlType));
                }
            }
            get { return bindedControlType; }
        }

        [System.ComponentModel.Browsable(false)]
        public DataBind DataBind
        {
            set
            {
                // Stored without any change event.
                dataBind = value;
            }
            get
            {
                return dataBind;
            }
        }

        public StringAlignment CaptionHorizontalAlignment
        {
            set
            {
                if (captionHorizontalAlignment != value)
                {
                    captionHorizontalAlignment = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.CaptionHorizontalAlignment));
                    }
                }
            }
            get { return captionHorizontalAlignment; }
        }
        public bool Collectible
        {
            set
            {
                if (collectible != value)
                {
                    collectible = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Collectible));
                    }
                }
            }
            get { return collectible; }
        }
        internal ColumnHeader ColumnHeader
        {
            set
            {
                columnHeader = value;
                // Fitting happens here for a field whose AutoSize was turned on before it had a
                // header to measure with.
                if (columnHeader != null && autoSize) SetFittedWidth();
            }
            get { return columnHeader; }
        }
        public ControlDataType DataType
        {
            set
            {
                if (dataType != value)
                {
                    dataType = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.DataType));
                    }
                }
            }
            get { return dataType; }
        }
        internal bool IsDeleting
        {
            set
            {
                if (isDeleting != value)
                {
                    isDeleting = value;
                }
            }
            get { return isDeleting; }
        }
        public FormatType FormatType
        {
            set
            {
                if (formatType != value)
                {
                    formatType = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.FormatType));
                    }
                }
            }
            get { return formatType; }
        }
        public bool Hide
        {
            set
            {
                if (hide != value)
                {
                    hide = value;

                    // Hiding or showing changes the space the field takes, so width listeners are
                    // told before general property listeners; the stored width itself is
                    // unchanged.
                    if (WidthChanged != null)
                    {
                        WidthChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, index));
                    }
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Hide));
                    }
                }
            }
            get { return hide; }
        }

        [System.ComponentModel.Browsable(false)]
        public int ID
        {
            // The public setter and SetID write the same field, and neither raises an event.
            set { id = value; }
            get { return id; }
        }

        [System.ComponentModel.Browsable(false)]
        public int Index
        {
            // Read-only to users; it is assigned through the internal SetIndex.
            get { return index; }
        }
        internal SortState SortState
        {
            set { sortState = value; }
            get { return sortState; }
        }
        public string Key
        {
            set
            {
                if (key != value)
                {
                    key = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Key));
                    }
                }
            }
            get { return key; }
        }

        [System.ComponentModel.Browsable(false)]
        public int Sequence
        {
            set { sequence = value; }
            get { return sequence; }
        }
        /// <summary>
        /// Returns the live list, so callers change its contents directly and no event is raised;
        /// it is null after Dispose.
        /// </summary>
        public ArrayList Items
        {
            get
            {
                return items;
            }
        }
        /// <summary>
        /// The dragging state and the two widths below are only stored here; nothing in this class
        /// reads them.
        /// </summary>
        internal bool DraggingMode
        {
            set { draggingMode = value; }
            get { return draggingMode; }
        }
        internal float WidthInDraggingMode
        {
            set { widthInDraggingMode = value; }
            get { return widthInDraggingMode; }
        }
        internal float WidthBeforeDraggingMode
        {
            set { widthBeforeDraggingMode = value; }
            get { return widthBeforeDraggingMode; }
        }
        public bool ReadOnly
        {
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.ReadOnly));
                    }
                }
            }
            get { return readOnly; }
        }
        protected void SetFittedWidth()
        {
            // Does nothing unless AutoSize is on and a ColumnHeader is available to create a
            // Graphics from.
            if (autoSize && columnHeader != null)
            {
                SizeF captionSizeF;
                Graphics g = columnHeader.CreateGraphics();
                // Measured with a fixed 9-point font, not the header's own font.
                captionSizeF = g.MeasureString(text, new Font("宋体", 9));
                // Rounds up to whole units, so a measured width of 42.3 becomes 43. The field is
                // written directly, so neither WidthChanged nor PropertyChanged for Width is
                // raised.
                width = Convert.ToInt32(Math.Ceiling(captionSizeF.Width));
            }
        }
        internal void SetID(int newValue)
        {
            id = newValue;
        }
        internal void SetIndex(int newValue)
        {
            index = newValue;
        }
        public string Text
        {
            set
            {
                if (text != value)
                {
                    text = value;
                    // Refits the width when AutoSize is on; only the Text change is announced, not
                    // the resulting width change.
                    SetFittedWidth();
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Text));
                    }
                }
            }
            get { return text; }
        }
        public StringAlignment TextHorizontalAlignment
        {
            set
            {
                if (textHorizontalAlignment != value)
                {
                    textHorizontalAlignment = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.TextHorizontalAlignment));
                    }
                }
            }
            get { return textHorizontalAlignment; }
        }
        public float Width
        {
            set
            {
                // The float comparison is exact, so any different value, however close, counts as
                // a change.
                if (width != value)
                {
                    width = value;
                    if (WidthChanged != null)
                    {
                        // Width listeners are told first, then PropertyChanged reports
                        // ColumnHeaderFieldProperty.Width.
                        WidthChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, Index));
                    }
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Width));
                    }
                }
            }
            get { return width; }
        }

        public int MaxLength
        {
            set
            {
                if (maxLength != value)
                {
                    maxLength = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.MaxLength));
                    }
                }
            }
            get { return maxLength; }
        }
        public bool Multiline
        {
            set
            {
                if (multiline != value)
                {
                    multiline = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, this, ColumnHeaderFieldProperty.Multiline));
                    }
                }
            }
            get { return multiline; }
        }
        /// <summary>
        /// Stored without events.
        /// </summary>
        internal float Left
        {
            set { left = value; }
            get { return left; }
        }

        [System.ComponentModel.Browsable(false)]
        public object Tag
        {
            set { tag = value; }
            get { return tag; }
        }
        #endregion

        #region IDisposable 接口成员
        ~ColumnHeaderField()
        {
            // The finalizer path passes false, so only the disposed flag is set.
            Dispose(false);
        }

        //实现IDisposable中的Dispose方法
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed resources.
                if (disposing)
                {
                    // Drops the header link, then empties and nulls Items, so Items returns null
                    // from now on.
                    columnHeader = null;
                    if (items != null)
                    {
                        items.Clear();
                        items = null;
                    }
                    tag = null;
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true. 
                // If thread safety is necessary, it must be
                // implemented by the client. 
            }
            // Set on every call, so a second Dispose does nothing.
            disposed = true;  
        }
        #endregion
    }
    #endregion
}
