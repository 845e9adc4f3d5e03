/*
 * Draws and drives a vertical strip of numbered row header cells held in a
 * RowHeaderFieldCollection. The user can select a contiguous range, drag a cell's bottom edge to
 * change its height, and use a context menu for insert, append, delete, row height and clipboard
 * commands. Mouse handlers write shared state (pointer positions, the anchor cell, the selected
 * range and the visible window), and the paint routines and the scroll timer read that state
 * later. A height drag works on a scratch height per field: it is copied on mouse down, reshaped
 * on each move and written back only on mouse up. Collection changes are relayed outward and end
 * in ProcessRowHeaderFieldsChanged, which re-clamps the indices, recomputes the visible window and
 * repaints.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Every range here is inclusive at both ends and counted in collection order. The visible
    /// window runs from topMostVisibleFieldIndex to bottomMostVisibleFieldIndex, and the paint
    /// routines draw only the cells inside it, placing each at its offset from the top-most visible
    /// cell.
    /// </summary>
    public class RowHeader : InnerControlBase
    {
        //Static fields
        private static SolidBrush controlBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
        /// <summary>
        /// Half of its dots are black and half transparent, so the one-pixel drag line drawn with
        /// it leaves the cells beneath partly visible.
        /// </summary>
        private static HatchBrush draggingLineBrush = new HatchBrush(HatchStyle.Percent50,
                Color.FromKnownColor(KnownColor.Black), Color.FromKnownColor(KnownColor.Transparent));

        //Member fields
        internal const int DEFAULT_SCROLLTIMER_INTERVAL = 50;
        /// <summary>
        /// Thickness of the drag line drawn while resizing. StopScroll also uses it as the
        /// tolerance around each cell, and SetBottomBorderAnchoredRowHeight adds it below the last
        /// cell.
        /// </summary>
        internal const int DEFAULT_DRAGGINGLINE_HEIGHT = 1;
        /// <summary>
        /// Tolerance around a cell's bottom edge. With an edge at y = 60, the resize cursor and a
        /// height drag react from 58 to 62, while the zero-height grab zone covers only 60 to 62.
        /// </summary>
        internal const int DEFAULT_DRAGGINGAREA_HEIGHT = 2;
        private System.ComponentModel.Container components;
        private bool active;
        private bool allowAddNewRowHeaderField;
        private bool allowRemoveRowHeaderField;
        private bool applyFieldHeightChangesToAllFields;
        private bool autoAddNewRowHeaderField;
        private bool bottomBorderAnchoredToBottomMostField;
        private bool fieldHeightAdjustable;
        private bool mouseDown;
        /// <summary>
        /// Set when a left press lands on a visible cell's bottom edge. While it or
        /// mouseDownInUnhidingArea is true, painting uses the scratch heights and selection
        /// tracking stays idle; only mouse up clears the two flags.
        /// </summary>
        private bool mouseDownInDraggingArea;
        private bool mouseDownInUnhidingArea;
        private int bottomMostVisibleFieldIndex;
        /// <summary>
        /// Counts scroll steps after the last cell reaches the bottom of the window. It is 0 before
        /// that, 1 on arrival and 2 after one more step, at which point the tick handler stops the
        /// timer and resets it to 0.
        /// </summary>
        private int bottomMostVisibleFieldIndexCounter;
        /// <summary>
        /// The cell whose bottom edge the current press grabbed. The move handler reshapes this
        /// cell, and mouse up reads its committed height when the change is applied to all fields.
        /// </summary>
        private int draggingUnhidingFieldIndex;
        /// <summary>
        /// Anchor of a range selection: the cell first pressed. It stays one end of the range while
        /// the pointer, or the scroll timer, moves the other end.
        /// </summary>
        private int mouseDownFieldIndex;
        private int mouseDownY;
        /// <summary>
        /// Last pointer Y while a button is held, and it may fall outside the control. The drag
        /// line is drawn at this Y, and the scroll timer compares it with 0 and Height to pick a
        /// direction.
        /// </summary>
        private int mouseMoveY;
        private int selectedTopMostFieldIndex;
        private int selectedBottomMostFieldIndex;
        /// <summary>
        /// During an upward drag, this is the cell most recently cut short to end at the pointer.
        /// Mouse up sets it to -1, and the upward branch of the move handler tests for that value.
        /// </summary>
        private int DragInfectedTopMostFieldIndex;
        private int topMostVisibleFieldIndex;
        private Color borderColor;
        private Color selectedFieldBackColorFocused;
        private Color selectedFieldBackColorNotFocused;
        private Color selectedFieldBorderColor;
        private string captionPrefix;
        private BorderStyle borderStyle;
        private RowHeaderFieldHeightForm rowHeaderFieldForm;
        private RowHeaderFieldCollection fields;
        private RowHeaderContextMenu contextMenu;
        private Timer scrollTimer;
        private bool disposed = false;

        //Member events
        internal event EventHandler AutoAddRowHeaderFieldChanged;
        #region BeforeAddRowHeaderField
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeAddRowHeaderField;
        #endregion //BeforeAddRowHeaderField
        #region BeforeAddRowHeaderFieldRange
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeAddRowHeaderFieldRange;
        #endregion //BeforeAddRowHeaderFieldRange
        #region BeforeRemoveRowHeaderField
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeRemoveRowHeaderField;
        #endregion //BeforeRemoveRowHeaderField
        #region HideDraggingLine
        internal event EventHandler<RowHeaderEventArgs> HideDraggingLine;
        #endregion //HideDraggingLine
        #region ShowDraggingLine
        internal event EventHandler<RowHeaderEventArgs> ShowDraggingLine;
        #endregion //ShowDraggingLine
        #region MoveDraggingLine
        internal event EventHandler<RowHeaderEventArgs> MoveDraggingLine;
        #endregion //MoveDraggingLine
        internal event EventHandler RowContextMenuCutClick;
        internal event EventHandler RowContextMenuCopyClick;
        internal event EventHandler RowContextMenuPasteClick;
        internal event EventHandler RowContextMenuClearContentClick;
        #region RowContextMenuInsertClick
        internal event EventHandler RowContextMenuInsertClick;
        #endregion //RowContextMenuInsertClick
        #region RowContextMenuAppendClick
        internal event EventHandler RowContextMenuAppendClick;
        #endregion //RowContextMenuAppendClick
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldAdded;
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldRangeAdded;
        #region RowHeaderFieldRemoved
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldRemoved;
        #endregion //RowHeaderFieldRemoved
        #region RowHeaderFieldHeightChanged
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldHeightChanged;
        #endregion //RowHeaderFieldHeightChanged
        #region RowHeaderFieldsChanged
        internal event EventHandler<RowHeaderEventArgs> RowHeaderFieldsChanged;
        #endregion //RowHeaderFieldsChanged
        #region RowContextMenuDeleteClick
        internal event EventHandler<RowHeaderEventArgs> RowContextMenuDeleteClick;
        #endregion //RowContextMenuDeleteClick
        #region RowHeaderFieldSelected
        internal event EventHandler<RowHeaderEventArgs> RowHeaderFieldSelected;
        #endregion //RowHeaderFieldSelected
        #region RowHeaderHeightChanged
        internal event EventHandler<RowHeaderEventArgs> RowHeaderHeightChanged;
        #endregion //RowHeaderHeightChanged
        #region TopMostVisibleFieldIndexChanged
        internal event EventHandler<RowHeaderEventArgs> TopMostVisibleFieldIndexChanged;
        #endregion //TopMostVisibleFieldIndexChanged

        /// <summary>
        /// Hooks the collection's events first, so every later change to the fields passes through
        /// the relay handlers below. The defaults allow adding, removing and height changes, with a
        /// single dark border.
        /// </summary>
        public RowHeader()
        {
            InitializeComponent();

            #region OnPaint
            // This turns off internal OnPaint and OnPaintBackground handling
            this.SetStyle(ControlStyles.UserPaint, true);

            // Turning on Double Buffering gets rid of any flickering
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Turning on AllPaintingInWmPaint prevents the background from getting erased
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            #endregion //OnPaint

            #region Selectable,
            // With Selectable off, the control is not handed focus the usual way. The selection
            // painters also accept the Active flag in place of focus.
            this.SetStyle(ControlStyles.Selectable, false);
            #endregion //Selectable

            #region RowHeaderFieldCollection
            //fields
            this.fields = new RowHeaderFieldCollection();
            //RowHeader
            this.fields.RowHeader = this;
            //BeforeAddRowHeaderField
            this.fields.BeforeAddRowHeaderField += new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddField);
            //BeforeAddRowHeaderFieldRange
            this.fields.BeforeAddRowHeaderFieldRange += new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddFieldRange);
            //BeforeRemoveRowHeaderField
            this.fields.BeforeRemoveRowHeaderField += new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveField);
            //RowHeaderFieldAdded
            this.fields.RowHeaderFieldAdded += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldAdded);
            //RowHeaderFieldRangeAdded
            this.fields.RowHeaderFieldRangeAdded += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldRangeAdded);
            //RowHeaderFieldRemoved
            this.fields.RowHeaderFieldRemoved += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldRemoved);
            //RowHeaderFieldHeightChanged
            this.fields.RowHeaderFieldHeightChanged += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
            #endregion //RowHeaderFieldCollection
            #region Selected Field Color
            this.selectedFieldBorderColor = Color.FromArgb(0, 0, 128);
            this.selectedFieldBackColorFocused = Color.FromArgb(254, 128, 62);
            this.selectedFieldBackColorNotFocused = Color.FromArgb(255, 192, 111);
            #endregion //Selected Field Color

            #region ContextMenu
            // Cut, copy, paste and clear only re-raise events from this control. Insert, append,
            // delete and row height change the collection or open the height form.
            this.contextMenu = new RowHeaderContextMenu();

            this.contextMenu.PasteClick += new EventHandler(ContextMenuItemPaste_Click);
            this.contextMenu.CopyClick += new EventHandler(ContextMenuItemCopy_Click);
            this.contextMenu.CutClick += new EventHandler(ContextMenuItemCut_Click);
            this.contextMenu.ClearContentClick += new EventHandler(ContextMenuItemClearContent_Click);
            this.contextMenu.SetRowHeightClick += new EventHandler(ContextMenuItemRowHeight_Click);
            this.contextMenu.DeleteClick += new EventHandler(ContextMenuItemDelete_Click);
            this.contextMenu.InsertClick += new EventHandler(ContextMenuItemInsert_Click);
            this.contextMenu.AppendClick += new EventHandler(ContextMenuItemAppend_Click);

            // The public ContextMenu property below returns the wrapper object. The base control
            // receives the wrapper's inner menu, which WinForms shows on a right click.
            base.ContextMenu = contextMenu.InnerContextMenu;
            #endregion //ContextMenu

            #region Timer::scrollTimer
            // A WinForms timer, so its Tick runs on the UI thread and can touch fields and repaint
            // without marshalling. It runs only while a selection drag has left the control
            // vertically.
            this.scrollTimer = new Timer();
            this.scrollTimer.Interval = 200;
            this.scrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
            #endregion //Timer::scrollTimer

            // The control subscribes to its own events instead of overriding the On methods.
            // Dispose detaches the same handlers.
            this.MouseDown += new MouseEventHandler(RowHeader_MouseDown);
            this.MouseMove += new MouseEventHandler(RowHeader_MouseMove);
            this.MouseUp += new MouseEventHandler(RowHeader_MouseUp);
            this.Paint += new PaintEventHandler(RowHeader_Paint);
            this.Resize += new EventHandler(RowHeader_Resize);
            this.GotFocus += new EventHandler(RowHeader_GotFocus);
            this.LostFocus += new EventHandler(RowHeader_LostFocus);

            this.allowAddNewRowHeaderField = true;
            this.allowRemoveRowHeaderField = true;
            this.borderColor = Color.FromKnownColor(KnownColor.ControlDark);
            this.borderStyle = BorderStyle.FixedSingle;
            this.fieldHeightAdjustable = true;
        }
        /// <summary>
        /// The cleanup runs once, guarded by disposed, but the base Dispose is always called.
        /// Removing a freshly created delegate works because delegates compare equal when they wrap
        /// the same method on the same instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.fields != null)
                    {
                        //BeforeAddRowHeaderField
                        this.fields.BeforeAddRowHeaderField -= new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddField);
                        //BeforeAddRowHeaderFieldRange
                        this.fields.BeforeAddRowHeaderFieldRange -= new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddFieldRange);
                        //BeforeRemoveRowHeaderField
                        this.fields.BeforeRemoveRowHeaderField -= new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveField);
                        //RowHeaderFieldAdded
                        this.fields.RowHeaderFieldAdded -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldAdded);
                        //RowHeaderFieldRangeAdded
                        this.fields.RowHeaderFieldRangeAdded -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldRangeAdded);
                        //RowHeaderFieldRemoved
                        this.fields.RowHeaderFieldRemoved -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldRemoved);
                        //RowHeaderFieldHeightChanged
                        this.fields.RowHeaderFieldHeightChanged -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
                        // After this, Fields returns null. The mouse handlers check for that and
                        // return early, but paint and the timer code do not.
                        this.fields.Dispose();
                        this.fields = null;
                    }
                    if (this.scrollTimer != null)
                    {
                        this.scrollTimer.Dispose();
                        this.scrollTimer = null;
                    }
                    this.contextMenu = null;

                    this.MouseDown -= new MouseEventHandler(RowHeader_MouseDown);
                    this.MouseMove -= new MouseEventHandler(RowHeader_MouseMove);
                    this.MouseUp -= new MouseEventHandler(RowHeader_MouseUp);
                    this.Paint -= new PaintEventHandler(RowHeader_Paint);
                    this.Resize -= new EventHandler(RowHeader_Resize);
                    this.GotFocus -= new EventHandler(RowHeader_GotFocus);
                    this.LostFocus -= new EventHandler(RowHeader_LostFocus);


                    // Release the components
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            this.disposed = true;
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        /// <summary>
        /// Lets a host show the selection highlight while the control has no focus. The two
        /// selection painters skip drawing only when neither Active nor Focused is true.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get { return this.active; }
            set
            {
                if (this.active != value)
                {
                    this.active = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Read by the insert and append actions in this class. Auto-add does not check it.
        /// </summary>
        public bool AllowAddNewRowHeaderField
        {
            get { return this.allowAddNewRowHeaderField; }
            set
            {
                if (this.allowAddNewRowHeaderField != value)
                {
                    this.allowAddNewRowHeaderField = value;
                }
            }
        }
        /// <summary>
        /// Read by the delete action before it raises its event or removes anything.
        /// </summary>
        public bool AllowRemoveRowHeaderField
        {
            get { return this.allowRemoveRowHeaderField; }
            set
            {
                if (this.allowRemoveRowHeaderField != value)
                {
                    this.allowRemoveRowHeaderField = value;
                }
            }
        }
        /// <summary>
        /// When true, a height accepted in the height form or committed by a drag is copied to
        /// every other field. Auto-add then fills any space left below the last cell.
        /// </summary>
        internal bool ApplyFieldHeightChangesToAllFields
        {
            get { return this.applyFieldHeightChangesToAllFields; }
            set { this.applyFieldHeightChangesToAllFields = value; }
        }
        /// <summary>
        /// Turning it on clears the bottom-anchoring flag, so after this setter the control is not
        /// sized to its fields while auto-add sizes the fields to the control. The resize handler
        /// is called at once, so missing cells appear immediately.
        /// </summary>
        internal bool AutoAddNewRowHeaderField
        {
            get { return this.autoAddNewRowHeaderField; }
            set
            {
                if (this.autoAddNewRowHeaderField != value)
                {
                    this.autoAddNewRowHeaderField = value;
                    if (value == true)
                    {
                        this.bottomBorderAnchoredToBottomMostField = false;
                    }
                    RowHeader_Resize(this, new EventArgs());
                    if (AutoAddRowHeaderFieldChanged != null)
                    {
                        AutoAddRowHeaderFieldChanged(this, new EventArgs());
                    }
                }
            }
        }
        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                this.borderColor = value;
                this.Invalidate();
            }
        }
        public BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Every assignment re-runs the sizing, even if the value is unchanged. When true, the
        /// control's Height follows the total field height after each field change.
        /// </summary>
        public bool BottomBorderAnchoredToBottomMostField
        {
            get { return this.bottomBorderAnchoredToBottomMostField; }
            set
            {
                this.bottomBorderAnchoredToBottomMostField = value;
                SetBottomBorderAnchoredRowHeight();
            }
        }
        [Browsable(false)]
        public int BottomMostVisibleFieldIndex
        {
            get { return this.bottomMostVisibleFieldIndex; }
        }
        /// <summary>
        /// A null or empty prefix leaves bare row numbers. Otherwise each caption becomes prefix,
        /// dot and number.
        /// </summary>
        [Browsable(false)]
        public string CaptionPrefix
        {
            get { return this.captionPrefix; }
            set
            {
                if (this.captionPrefix != value)
                {
                    this.captionPrefix = value;
                    this.Invalidate();
                }
            }
        }
        [Browsable(false)]
        public RowHeaderContextMenu ContextMenu
        {
            get { return this.contextMenu; }
        }
        /// <summary>
        /// Controls the resize cursor, the drag line and whether a drag's scratch heights are
        /// written back on mouse up. It also decides whether the height form's text box can be
        /// edited.
        /// </summary>
        public bool FieldHeightAdjustable
        {
            get { return this.fieldHeightAdjustable; }
            set { this.fieldHeightAdjustable = value; }
        }
        public RowHeaderFieldCollection Fields
        {
            get { return this.fields; }
        }
        internal int MouseDownFieldIndex
        {
            get { return this.mouseDownFieldIndex; }
        }
        /// <summary>
        /// These setters neither validate nor reorder. Callers must keep top ≤ bottom and both
        /// inside the collection, because the delete and height actions index fields with them
        /// directly.
        /// </summary>
        public int SelectedBottomMostFieldIndex
        {
            get { return this.selectedBottomMostFieldIndex; }
            set
            {
                this.selectedBottomMostFieldIndex = value;
                this.Invalidate();
            }
        }
        public Color SelectedFieldBackColorFocused
        {
            get { return this.selectedFieldBackColorFocused; }
            set
            {
                this.selectedFieldBackColorFocused = value;
                this.Invalidate();
            }
        }
        public Color SelectedFieldBackColorNotFocused
        {
            get { return this.selectedFieldBackColorNotFocused; }
            set
            {
                this.selectedFieldBackColorNotFocused = value;
                this.Invalidate();
            }
        }
        public Color SelectedFieldBorderColor
        {
            get { return this.selectedFieldBorderColor; }
            set
            {
                this.selectedFieldBorderColor = value;
                this.Invalidate();
            }
        }
        [Browsable(false)]
        public int SelectedTopMostFieldIndex
        {
            get { return this.selectedTopMostFieldIndex; }
            set
            {
                this.selectedTopMostFieldIndex = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Values equal to the current one or outside 0..Count-1 are ignored without error; for
        /// example, with 10 fields, 10 is dropped. This setter does not raise
        /// TopMostVisibleFieldIndexChanged; only the scroll timer does.
        /// </summary>
        [Browsable(false)]
        public int TopMostVisibleFieldIndex
        {
            get { return this.topMostVisibleFieldIndex; }
            set
            {
                if ((value != this.topMostVisibleFieldIndex) && (value >= 0) && (value < this.fields.Count))
                {
                    this.topMostVisibleFieldIndex = value;
                    this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
                    this.Invalidate();
                }
            }
        }
        #region LocalEventProcessing
        #region ContextMenu_Item_Click
        /// <summary>
        /// These four handlers carry no selection data in their arguments. Subscribers read
        /// SelectedTopMostFieldIndex and SelectedBottomMostFieldIndex from the sender.
        /// </summary>
        private void ContextMenuItemClearContent_Click(object sender, EventArgs e)
        {
            if (RowContextMenuClearContentClick != null)
            {
                RowContextMenuClearContentClick(this, new EventArgs());
            }
        }
        private void ContextMenuItemCopy_Click(object sender, EventArgs e)
        {
            if (RowContextMenuCopyClick != null)
            {
                RowContextMenuCopyClick(this, new EventArgs());
            }
        }
        private void ContextMenuItemCut_Click(object sender, EventArgs e)
        {
            if (RowContextMenuCutClick != null)
            {
                RowContextMenuCutClick(this, new EventArgs());
            }
        }
        /// <summary>
        /// Subscribers are told the range before any field is removed, so they can still read the
        /// rows being deleted. RowHeaderFieldsChanged follows once the whole range is gone.
        /// </summary>
        private void ContextMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (!this.allowRemoveRowHeaderField)
            {
                return;
            }
            if (RowContextMenuDeleteClick != null)
            {
                RowContextMenuDeleteClick(this,
                        new RowHeaderEventArgs(this.selectedTopMostFieldIndex, this.selectedBottomMostFieldIndex));
            }
            //temp variables
            int bottomMostField = this.selectedBottomMostFieldIndex;
            // The bounds are copied into locals because RowHeader_FieldRemoved rewrites the
            // selection fields as each removal is reported. Removing from the bottom up keeps the
            // lower indices valid: a range 2..4 removes 4, then 3, then 2.
            int topMostField = this.selectedTopMostFieldIndex;
            for (int i = bottomMostField; i >= topMostField; i--)
            {
                this.fields.RemoveAt(i);
            }
            if (this.RowHeaderFieldsChanged != null)
            {
                this.RowHeaderFieldsChanged(this, new RowHeaderEventArgs());
            }
        }
        /// <summary>
        /// The new field takes the top selected index, so the selected rows and everything below
        /// them shift down by one. The event is raised before the insert.
        /// </summary>
        private void ContextMenuItemInsert_Click(object sender, EventArgs e)
        {
            if (!this.allowAddNewRowHeaderField)
            {
                return;
            }
            if (RowContextMenuInsertClick != null)
            {
                this.RowContextMenuInsertClick(this, new EventArgs());
            }
            RowHeaderField field = new RowHeaderField();
            this.fields.Insert(this.selectedTopMostFieldIndex, field);
            if (this.RowHeaderFieldsChanged != null)
            {
                this.RowHeaderFieldsChanged(this, new RowHeaderEventArgs());
            }
        }
        /// <summary>
        /// Adds a default field at the end of the collection, whatever is selected.
        /// </summary>
        private void ContextMenuItemAppend_Click(object sender, EventArgs e)
        {
            if (!this.allowAddNewRowHeaderField)
            {
                return;
            }
            if (RowContextMenuAppendClick != null)
            {
                this.RowContextMenuAppendClick(this, new EventArgs());
            }
            RowHeaderField field = new RowHeaderField();
            this.fields.Add(field);
            if (this.RowHeaderFieldsChanged != null)
            {
                this.RowHeaderFieldsChanged(this, new RowHeaderEventArgs());
            }
        }
        private void ContextMenuItemPaste_Click(object sender, EventArgs e)
        {
            if (RowContextMenuPasteClick != null)
            {
                RowContextMenuPasteClick(this, new EventArgs());
            }
        }
        /// <summary>
        /// The form is created again only when it is missing or disposed. Closing a form shown with
        /// ShowDialog hides it rather than disposing it, so a reused form keeps its single Accept
        /// handler.
        /// </summary>
        private void ContextMenuItemRowHeight_Click(object sender, EventArgs e)
        {
            if (this.rowHeaderFieldForm == null)
            {
                this.rowHeaderFieldForm = new RowHeaderFieldHeightForm();
                this.rowHeaderFieldForm.btnAccept.Click += new EventHandler(RowHeaderFieldForm_btnAccept_Click);
            }
            else if (this.rowHeaderFieldForm.IsDisposed)
            {
                this.rowHeaderFieldForm = new RowHeaderFieldHeightForm();
                this.rowHeaderFieldForm.btnAccept.Click += new EventHandler(RowHeaderFieldForm_btnAccept_Click);
            }
            // Places the dialog just right of the control, at the offset between the top-most
            // visible cell and the bottom selected cell.
            this.rowHeaderFieldForm.Top = this.RectangleToScreen(
                    new Rectangle(0, 0, this.Width, this.Height)).Top + (int)this.fields.FieldTop(topMostVisibleFieldIndex, selectedBottomMostFieldIndex);
            this.rowHeaderFieldForm.Left = this.RectangleToScreen(
                    new Rectangle(0, 0, this.Width, this.Height)).Left + this.Width;
            // Shows the top selected cell's height after Fundamental.PixelToMillimeter, rounded to
            // two decimals.
            this.rowHeaderFieldForm.txtRowHeight.Text = Math.Round(Fundamental.PixelToMillimeter(this.fields[selectedTopMostFieldIndex].Height), 2).ToString();
            // If any other selected cell has a different height, the box is left blank. Accepting
            // a blank box changes no heights.
            for (int i = this.selectedTopMostFieldIndex + 1; i <= this.selectedBottomMostFieldIndex; i++)
            {
                if (this.fields[i].Height != this.fields[selectedTopMostFieldIndex].Height)
                {
                    this.rowHeaderFieldForm.txtRowHeight.Text = string.Empty;
                    break;
                }
            }
            // When heights are fixed, the form still opens to show the value, but the text cannot
            // be edited and Accept is disabled.
            this.rowHeaderFieldForm.txtRowHeight.ReadOnly = !this.fieldHeightAdjustable;
            this.rowHeaderFieldForm.btnAccept.Enabled = this.fieldHeightAdjustable;
            this.rowHeaderFieldForm.ActiveControl = rowHeaderFieldForm.txtRowHeight;
            // Modal: the Accept handler runs and closes the dialog before this call returns.
            this.rowHeaderFieldForm.ShowDialog();
        }
        /// <summary>
        /// Adds cells until their total height reaches the control's height, but only when auto-add
        /// is on and there is free space. The count rounds up so the last new cell may extend past
        /// the bottom edge.
        /// </summary>
        private void DoAutoAddNewRowHeaderField(float designatedHeight)
        {
            if (this.autoAddNewRowHeaderField == true
                    && this.fields.TotalFieldHeight() < this.Height
                    && this.Height > 0)
            {
                int fieldNumbers = 0;
                if (designatedHeight > 0)
                {
                    // Worked example: Height 100, total 45, designated height 20. The gap is 55,
                    // 55 / 20 gives 2, and the remainder 15 adds 1, so 3 cells of 20 are added and
                    // the total becomes 105.
                    fieldNumbers = (int)((this.Height - this.fields.TotalFieldHeight()) / designatedHeight)
                            + (((this.Height - this.fields.TotalFieldHeight()) % designatedHeight) > 0 ? 1 : 0);
                    for (int i = 0; i < fieldNumbers; i++)
                    {
                        this.fields.Add(new RowHeaderField(designatedHeight));
                    }
                }
                else
                {
                    // With no designated height, the count is computed as if each cell were 20
                    // pixels high, and default-constructed fields are added.
                    fieldNumbers = (int)((this.Height - this.fields.TotalFieldHeight()) / 20f)
                    + (((this.Height - this.fields.TotalFieldHeight()) % 20f) > 0 ? 1 : 0);
                    for (int i = 0; i < fieldNumbers; i++)
                    {
                        this.fields.Add(new RowHeaderField());
                    }
                }
            }
        }
        /// <summary>
        /// Fundamental.MillimeterToPixel converts the parsed value, and the result is stored
        /// rounded to two decimals. The apply-to-all step below runs even when the text was blank
        /// or did not parse.
        /// </summary>
        private void RowHeaderFieldForm_btnAccept_Click(object sender, EventArgs e)
        {
            double heightMillimeter;
            if (!string.IsNullOrEmpty(this.rowHeaderFieldForm.txtRowHeight.Text)
                    && double.TryParse(this.rowHeaderFieldForm.txtRowHeight.Text, out heightMillimeter))
            {
                for (int i = this.selectedTopMostFieldIndex; i <= this.selectedBottomMostFieldIndex; i++)
                {
                    // The height is parsed with the current culture and converted back to pixels,
                    // rounded to two decimals. Text that does not parse leaves the heights alone.
                    this.fields[i].Height = (float)Math.Round(Fundamental.MillimeterToPixel(heightMillimeter), 2);
                }
            }
            // Copies the top selected cell's height to every cell outside the selection, then tops
            // up the strip with cells of that height.
            if (this.applyFieldHeightChangesToAllFields == true)
            {
                float fieldHeight = this.fields[selectedTopMostFieldIndex].Height;
                for (int i = 0; i < this.fields.Count; i++)
                {
                    if (i < this.selectedTopMostFieldIndex || i > this.selectedBottomMostFieldIndex)
                    {
                        this.fields[i].Height = fieldHeight;
                    }
                }
                DoAutoAddNewRowHeaderField(fieldHeight);
            }
            // Closing ends the ShowDialog call in ContextMenuItemRowHeight_Click.
            this.rowHeaderFieldForm.Close();
        }
        /// <summary>
        /// Returns the cell before the first one whose top lies below Height. With 20-pixel cells,
        /// a top-most cell 0 and Height 50, the tops are 20, 40 and 60, so it returns 2. If no top
        /// passes Height, it returns the starting index.
        /// </summary>
        private int GetBottomMostFullDisplayedFieldIndex(int topMostVisibleIndex)
        {
            for (int i = topMostVisibleIndex + 1; i < this.fields.Count; i++)
            {
                if (this.fields.FieldTop(topMostVisibleIndex, i) > this.Height)
                {
                    return i - 1;
                }
            }
            return topMostVisibleIndex;
        }
        /// <summary>
        /// Returns the first cell whose bottom edge reaches Height, or the last cell. With 20-pixel
        /// cells and Height 50, the bottoms are 20, 40 and 60, so the result is 2. With no fields
        /// it returns -1, so the paint loops draw nothing.
        /// </summary>
        private int GetBottomMostVisibleFieldIndex(int topMostVisibleIndex)
        {
            for (int i = topMostVisibleIndex; i < this.fields.Count; i++)
            {
                if (this.fields.FieldTop(topMostVisibleIndex, i) + this.fields[i].Height >= this.Height)
                {
                    return i;
                }
            }
            return this.fields.Count - 1;
        }
        /// <summary>
        /// These let other code run the menu actions without the menu, with the same permission
        /// checks and events.
        /// </summary>
        internal void PerformContextMenuDeleteClick(object sender, EventArgs e)
        {
            ContextMenuItemDelete_Click(sender, e);
        }
        internal void PerformContextMenuInsertClick(object sender, EventArgs e)
        {
            ContextMenuItemInsert_Click(sender, e);
        }
        internal void PerformContextMenuAppendClick(object sender, EventArgs e)
        {
            ContextMenuItemAppend_Click(sender, e);
        }
        internal void PerformContextMenuRowHeightClick(object sender, EventArgs e)
        {
            ContextMenuItemRowHeight_Click(sender, e);
        }
        #endregion //ContextMenu_Item_Click
        #region RowHeaderField:Event
        /// <summary>
        /// The same argument object is passed on, so whatever a subscriber sets on it is what the
        /// collection reads after the event. Here the sender is replaced by this control.
        /// </summary>
        private void RowHeader_BeforeAddField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeAddRowHeaderField != null)
            {
                BeforeAddRowHeaderField(this, e);
            }
        }
        private void RowHeader_BeforeAddFieldRange(object sender, RowHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeAddRowHeaderFieldRange != null)
            {
                BeforeAddRowHeaderFieldRange(this, e);
            }
        }
        private void RowHeader_BeforeRemoveField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeRemoveRowHeaderField != null)
            {
                BeforeRemoveRowHeaderField(this, e);
            }
        }
        /// <summary>
        /// Unlike the before-events, the collection stays the sender. Every addition ends in
        /// ProcessRowHeaderFieldsChanged, so auto-adding many cells repaints and raises
        /// RowHeaderHeightChanged once per cell.
        /// </summary>
        private void RowHeader_FieldAdded(object sender, RowHeaderFieldEventArgs e)
        {
            if (this.RowHeaderFieldAdded != null)
            {
                RowHeaderFieldAdded(sender, e);
            }
            ProcessRowHeaderFieldsChanged();
        }
        private void RowHeader_FieldRangeAdded(object sender, RowHeaderFieldEventArgs e)
        {
            if (this.RowHeaderFieldRangeAdded != null)
            {
                RowHeaderFieldRangeAdded(sender, e);
            }
            ProcessRowHeaderFieldsChanged();
        }
        /// <summary>
        /// With more than one field counted, any index at or beyond Count - 1 is pulled back to
        /// Count - 2; with 5 fields, index 4 becomes 3. With one field or none, all four indices go
        /// to 0. ProcessRowHeaderFieldsChanged clamps them again to Count - 1.
        /// </summary>
        private void RowHeader_FieldRemoved(object sender, RowHeaderFieldEventArgs e)
        {
            if (this.fields.Count > 1)
            {
                if (this.selectedTopMostFieldIndex >= this.fields.Count - 1)
                {
                    this.selectedTopMostFieldIndex = this.fields.Count - 2;
                }
                if (this.selectedBottomMostFieldIndex >= this.fields.Count - 1)
                {
                    this.selectedBottomMostFieldIndex = this.fields.Count - 2;
                }
                if (this.topMostVisibleFieldIndex >= this.fields.Count - 1)
                {
                    this.topMostVisibleFieldIndex = this.fields.Count - 2;
                }
                if (this.bottomMostVisibleFieldIndex >= this.fields.Count - 1)
                {
                    this.bottomMostVisibleFieldIndex = this.fields.Count - 2;
                }
            }
            else
            {
                selectedTopMostFieldIndex = 0;
                selectedBottomMostFieldIndex = 0;
                topMostVisibleFieldIndex = 0;
                bottomMostVisibleFieldIndex = 0;
            }

            if (this.RowHeaderFieldRemoved != null)
            {
                RowHeaderFieldRemoved(sender, e);
            }
            ProcessRowHeaderFieldsChanged();
        }
        /// <summary>
        /// FieldIndex is looked up with IndexOf only when someone is subscribed. It is -1 if the
        /// field is no longer in the collection.
        /// </summary>
        private void RowHeader_FieldHeightChanged(object sender, RowHeaderFieldEventArgs e)
        {
            if (RowHeaderFieldHeightChanged != null)
            {
                e.FieldIndex = this.fields.IndexOf(e.Field);
                this.RowHeaderFieldHeightChanged(this, e);
            }
            ProcessRowHeaderFieldsChanged();
        }
        /// <summary>
        /// The bottom of the window is recomputed before the clamps, so it reflects the old
        /// top-most index. The clamps run only when fields remain, which leaves the indices
        /// untouched when the collection is empty.
        /// </summary>
        private void ProcessRowHeaderFieldsChanged()
        {
            this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
            if (this.selectedTopMostFieldIndex >= this.fields.Count && this.fields.Count > 0)
            {
                this.selectedTopMostFieldIndex = this.fields.Count - 1;
            }
            if (this.selectedBottomMostFieldIndex >= this.fields.Count && this.fields.Count > 0)
            {
                this.selectedBottomMostFieldIndex = this.fields.Count - 1;
            }
            if (this.topMostVisibleFieldIndex >= this.fields.Count && this.fields.Count > 0)
            {
                this.topMostVisibleFieldIndex = this.fields.Count - 1;
            }
            // When anchored, this sets Height, which raises Resize. That reruns auto-add and
            // recomputes the visible window with the new clamped top-most index.
            SetBottomBorderAnchoredRowHeight();
            this.Invalidate();
            // Raised after every field change, whether or not the control's height actually
            // changed.
            if (RowHeaderHeightChanged != null)
            {
                this.RowHeaderHeightChanged(this,
                        new RowHeaderEventArgs(this, this.selectedTopMostFieldIndex, this.selectedBottomMostFieldIndex));
            }
        }
        #endregion //RowHeaderField:Event
        #region RowHeader:Event
        /// <summary>
        /// Focus changes which selection colour is used, and whether the selection is drawn at all
        /// when Active is false, so both events repaint.
        /// </summary>
        private void RowHeader_GotFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void RowHeader_LostFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        /// <summary>
        /// Every button records the press position. Only the left button changes state, so a right
        /// click opens the context menu on the selection as it already stands.
        /// </summary>
        private void RowHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.fields == null)
            {
                return;
            }
            mouseDown = true;
            mouseDownY = e.Y;
            mouseMoveY = e.Y;
            if (e.Button == MouseButtons.Left)
            {
                DoMouseDownGetMouseDownAreaInfo(e);
                // Copies each committed height into the scratch height. The drag then reshapes the
                // copies, and mouse up writes them back only if heights are adjustable.
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    for (int i = 0; i < this.fields.Count; i++)
                    {
                        this.fields[i].HeightInDraggingMode = this.fields[i].Height;
                    }
                }
                //if mousedown on row header field region
                if (!this.mouseDownInDraggingArea && !this.mouseDownInUnhidingArea)
                {
                    // A press away from any edge selects the single cell under the pointer and
                    // reports it, even when that cell did not change.
                    DoMouseDownSetMiscRegionInfo(e);
                    if (this.RowHeaderFieldSelected != null)
                    {
                        RowHeaderEventArgs eventArgs = new RowHeaderEventArgs();
                        eventArgs.rowHeader = this;
                        eventArgs.selectedBottomMostFieldIndex = this.selectedBottomMostFieldIndex;
                        eventArgs.selectedTopMostFieldIndex = this.selectedTopMostFieldIndex;
                        this.RowHeaderFieldSelected(this,
                                eventArgs);
                    }
                }
            }
        }
        /// <summary>
        /// Scans visible cells from the bottom up. A zero-height cell whose edge is in the zone
        /// takes precedence over the cell above it: with cell 3 ending at 60 and cell 4 at 60 with
        /// height 0, y = 61 grabs cell 4 in unhiding mode. The flags are only set here, never
        /// cleared.
        /// </summary>
        private void DoMouseDownGetMouseDownAreaInfo(MouseEventArgs e)
        {
            for (int i = this.bottomMostVisibleFieldIndex; i >= this.topMostVisibleFieldIndex; i--)
            {
                if (e.Y >= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height
                        && e.Y <= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height + DEFAULT_DRAGGINGAREA_HEIGHT
                        && this.fields[i].Hide == false && this.fields[i].Height == 0)
                {
                    draggingUnhidingFieldIndex = i;
                    mouseDownInUnhidingArea = true;
                    if (ShowDraggingLine != null)
                    {
                        this.ShowDraggingLine(this, new RowHeaderEventArgs(this, e.Y));
                    }
                    break;
                }
                else if (e.Y >= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height - DEFAULT_DRAGGINGAREA_HEIGHT
                        && e.Y <= this.fields.FieldTop(topMostVisibleFieldIndex, i) + this.fields[i].Height + DEFAULT_DRAGGINGAREA_HEIGHT
                        && this.fields[i].Hide == false && this.fields[i].Height > 0)
                {
                    // A cell with height is grabbed anywhere within 2 pixels above or below its
                    // bottom edge. Hidden cells are never grabbed.
                    draggingUnhidingFieldIndex = i;
                    mouseDownInDraggingArea = true;
                    if (ShowDraggingLine != null)
                    {
                        this.ShowDraggingLine(this, new RowHeaderEventArgs(this, e.Y));
                    }
                    break;
                }
            }
        }
        private void DoMouseDownSetMiscRegionInfo(MouseEventArgs e)
        {
            //If mouse down in field, alter the index of the first drop down field
            for (int i = this.bottomMostVisibleFieldIndex; i >= this.topMostVisibleFieldIndex; i--)
            {
                // Edges count on both sides, and the upward scan means a y on the line shared by
                // two cells picks the lower cell.
                if (e.Y >= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) && e.Y <= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height
                        && this.fields[i].Hide == false)
                {
                    this.mouseDownFieldIndex = i;
                    this.selectedTopMostFieldIndex = i;
                    this.selectedBottomMostFieldIndex = i;
                    this.Invalidate();
                    break;
                }
            }
            //scroll top down
            if (this.fields.Count > 0 && this.fields.FieldTop(topMostVisibleFieldIndex, this.selectedTopMostFieldIndex) < 0
                    && this.topMostVisibleFieldIndex > 0)
            {
                // A negative offset means the selected cell lies above the top-most visible one,
                // so the view moves up by one cell.
                this.topMostVisibleFieldIndex--;
                bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(topMostVisibleFieldIndex);
                this.Invalidate();
            }
            //scroll bottom up
            if (this.fields.Count > 0 && this.fields.FieldTop(this.topMostVisibleFieldIndex, this.selectedTopMostFieldIndex)
                    + this.fields[selectedTopMostFieldIndex].Height > this.Height && this.topMostVisibleFieldIndex < this.fields.Count - 1
                    && this.bottomMostVisibleFieldIndex < this.fields.Count - 1)
            {
                // If the selected cell runs past the bottom and later cells exist, the view moves
                // down by one cell.
                this.topMostVisibleFieldIndex++;
                this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
                this.Invalidate();
            }
        }
        /// <summary>
        /// With no button held, this only sets the cursor. With a button held, it updates the drag
        /// or the range selection.
        /// </summary>
        private void RowHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.fields == null)
            {
                return;
            }
            if (e.Button == MouseButtons.None)
            {
                Cursor = Cursors.Default;
                if (this.fieldHeightAdjustable)
                {
                    // Any visible cell's bottom edge shows the split cursor here, including hidden
                    // and zero-height cells, unlike the stricter mouse-down test.
                    for (int i = topMostVisibleFieldIndex; i <= this.bottomMostVisibleFieldIndex; i++)
                    {
                        if (e.Y >= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height - DEFAULT_DRAGGINGAREA_HEIGHT 
                                && e.Y <= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height + DEFAULT_DRAGGINGAREA_HEIGHT)
                        {
                            Cursor = Cursors.HSplit;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Stored for every held button so the drag line and the scroll timer use the
                // newest pointer position.
                this.mouseMoveY = e.Y;
                if (e.Button == MouseButtons.Left)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        if (this.fieldHeightAdjustable)
                        {
                            Cursor = Cursors.HSplit;
                            this.Invalidate();
                            if (MoveDraggingLine != null)
                            {
                                this.MoveDraggingLine(this, new RowHeaderEventArgs(this, e.Y));
                            }
                        }
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        // The scratch heights are updated even when heights are not adjustable.
                        // Mouse up then discards them instead of committing.
                        DoMouseMoveInDraggingUnhidingArea(e);
                    }

                }
                if (e.Button == MouseButtons.Left)
                {
                    if (!this.mouseDownInDraggingArea && !this.mouseDownInUnhidingArea)
                    {
                        // A left drag that began inside a cell extends the range selection and may
                        // start or stop auto-scrolling.
                        DoMouseMoveInRegularArea(e);
                    }
                }
            }
        }
        /// <summary>
        /// Reshapes the scratch heights so the dragged edge follows the pointer. Upward moves may
        /// shrink or collapse cells above the grabbed one; downward moves stretch only the grabbed
        /// cell.
        /// </summary>
        private void DoMouseMoveInDraggingUnhidingArea(MouseEventArgs e)
        {
            #region Height Adjust: mouse moves upward
            int fieldIndex2 = -1;
            // Moves above the control's top (y < 0) leave the heights as they are. The first loop
            // finds the first cell from index 0 containing the pointer, or one in dragging mode
            // whose saved span still contains it. The previously marked cell is kept in
            // fieldIndex2.
            if (e.Y < this.mouseDownY && e.Y >= 0)
            {
                for (int i = 0; i <= this.draggingUnhidingFieldIndex; i++)
                {
                    int fieldTop = (int)this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                    if (e.Y > fieldTop && e.Y > (fieldTop + this.fields[i].HeightInDraggingMode)
                            && this.fields[i].DraggingMode && e.Y < (fieldTop + this.fields[i].HeightBeforeDraggingMode))
                    {
                        fieldIndex2 = DragInfectedTopMostFieldIndex;
                        DragInfectedTopMostFieldIndex = i;
                        break;
                    }
                    else if (e.Y > fieldTop && e.Y < (fieldTop + this.fields[i].HeightInDraggingMode))
                    {
                        fieldIndex2 = DragInfectedTopMostFieldIndex;
                        DragInfectedTopMostFieldIndex = i;
                        break;
                    }
                }
                // Restores the first cell in dragging mode whose top is above the pointer, once
                // the pointer Y reaches that cell's saved height value.
                for (int i = 0; i < this.draggingUnhidingFieldIndex; i++)
                {
                    int fieldTop = (int)this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                    if (fieldTop < e.Y && this.fields[i].DraggingMode && e.Y >= this.fields[i].HeightBeforeDraggingMode)
                    {
                        this.fields[i].DraggingMode = false;
                        this.fields[i].HeightInDraggingMode = this.fields[i].HeightBeforeDraggingMode;
                        break;
                    }
                }
                // Worked example with 20-pixel cells, grabbing cell 2's edge at 60. At y = 50,
                // cell 2 saves 20 and gets a scratch height of 10. At y = 30, cell 1 saves 20 and
                // gets 10, and cell 2 is collapsed to 0 because it lies below the new mark.
                if (DragInfectedTopMostFieldIndex >= 0)
                {
                    if (this.fields[DragInfectedTopMostFieldIndex].DraggingMode == false)
                    {
                        this.fields[DragInfectedTopMostFieldIndex].DraggingMode = true;
                        fields[DragInfectedTopMostFieldIndex].HeightBeforeDraggingMode = fields[DragInfectedTopMostFieldIndex].Height;
                    }
                    // The marked cell's scratch height becomes pointer Y minus its scratch top, so
                    // its bottom edge sits on the pointer.
                    this.fields[DragInfectedTopMostFieldIndex].HeightInDraggingMode = e.Y - this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, DragInfectedTopMostFieldIndex);
                    if (fieldIndex2 >= 0 && fieldIndex2 > DragInfectedTopMostFieldIndex)
                    {
                        fields[fieldIndex2].HeightInDraggingMode = 0;
                    }
                }
                else
                {
                    this.fields[draggingUnhidingFieldIndex].HeightInDraggingMode = e.Y
                            - this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, draggingUnhidingFieldIndex);
                }
            }
            #endregion //Height Adjust: mouse moves upward
            // Downward: with the grabbed cell's scratch top at 40 and y = 75, its scratch height
            // becomes 35.
            if (e.Y > this.mouseDownY)
            {
                this.fields[draggingUnhidingFieldIndex].HeightInDraggingMode = e.Y
                        - fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, draggingUnhidingFieldIndex);
            }
        }
        /// <summary>
        /// Leaving the control above or below starts the timer, which scrolls and extends the
        /// selection. Coming back inside stops it and reselects from the pointer.
        /// </summary>
        private void DoMouseMoveInRegularArea(MouseEventArgs e)
        {
            if (this.mouseMoveY < 0 || this.mouseMoveY > this.Height)
            {
                StartScroll(mouseMoveY);
            }
            else
            {
                StopScroll(mouseMoveY);
            }
            if (!this.mouseDownInDraggingArea && !this.mouseDownInUnhidingArea)
            {
                for (int i = this.bottomMostVisibleFieldIndex; i >= this.topMostVisibleFieldIndex; i--)
                {
                    if (e.Y > this.fields.FieldTop(this.topMostVisibleFieldIndex, i)
                            && e.Y <= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height
                            && this.fields[i].Hide == false)
                    {
                        // The range always runs from the smaller index to the larger. With the
                        // anchor at 3 and the pointer over 1, the selection becomes 1..3. A y
                        // exactly on a cell's top belongs to the cell above.
                        if (i < this.mouseDownFieldIndex)
                        {
                            this.selectedTopMostFieldIndex = i;
                            this.selectedBottomMostFieldIndex = this.mouseDownFieldIndex;
                        }
                        else
                        {
                            this.selectedTopMostFieldIndex = this.mouseDownFieldIndex;
                            this.selectedBottomMostFieldIndex = i;
                        }
                        break;
                    }
                }
                this.Invalidate();
                if (this.RowHeaderFieldSelected != null)
                {
                    RowHeaderEventArgs eventArgs = new RowHeaderEventArgs(this);
                    eventArgs.rowHeader = this;
                    eventArgs.selectedTopMostFieldIndex = this.selectedTopMostFieldIndex;
                    eventArgs.selectedBottomMostFieldIndex = this.selectedBottomMostFieldIndex;
                    this.RowHeaderFieldSelected(this, eventArgs);
                }
            }
        }
        /// <summary>
        /// Ends a drag. If heights are adjustable, the scratch heights are committed; otherwise
        /// they are discarded. The scroll timer is stopped after either.
        /// </summary>
        private void RowHeader_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.fields == null)
            {
                return;
            }
            if (this.fieldHeightAdjustable)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    // mouseDown is cleared only after a drag. After a plain click it stays true,
                    // so DrawDraggingLine also checks the dragging flag.
                    DragInfectedTopMostFieldIndex = -1;
                    this.mouseDown = false;
                    this.mouseDownInDraggingArea = false;
                    this.mouseDownInUnhidingArea = false;
                    if (HideDraggingLine != null)
                    {
                        HideDraggingLine(this, new RowHeaderEventArgs(this, e.X));
                    }
                    bool heightChanged = false;
                    // Only cells from the top-most visible one onward are reset and committed.
                    // Each changed cell reports its own RowHeaderFieldHeightChanged before the
                    // totals are refreshed.
                    for (int i = topMostVisibleFieldIndex; i < this.fields.Count; i++)
                    {
                        this.fields[i].DraggingMode = false;
                        this.fields[i].HeightBeforeDraggingMode = 0;
                        if (this.fields[i].Height != this.fields[i].HeightInDraggingMode)
                        {
                            this.fields[i].Height = this.fields[i].HeightInDraggingMode;
                            heightChanged = true;
                            if (this.RowHeaderFieldHeightChanged != null)
                            {
                                this.RowHeaderFieldHeightChanged(this,
                                        new RowHeaderFieldEventArgs(this, this.fields[i], i));
                            }

                        }
                    }
                    // The total is refreshed before ProcessRowHeaderFieldsChanged so that
                    // anchoring and auto-add use the new heights.
                    if (heightChanged)
                    {
                        this.fields.UpdateTotalHeight();
                        ProcessRowHeaderFieldsChanged();
                    }
                    // Copies the grabbed cell's committed height to every other cell, then lets
                    // auto-add fill any space left.
                    if (this.applyFieldHeightChangesToAllFields == true)
                    {
                        float fieldHeight = this.fields[draggingUnhidingFieldIndex].Height;
                        for (int i = 0; i < fields.Count; i++)
                        {
                            if (i < draggingUnhidingFieldIndex || i > draggingUnhidingFieldIndex)
                            {
                                this.fields[i].Height = fieldHeight;
                            }
                        }
                        this.DoAutoAddNewRowHeaderField(fieldHeight);
                    }
                }
            }
            else if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
            {
                // Without height adjustment, only the drag state is reset. The cells keep their
                // committed heights and the repaint discards the dragged shape.
                DragInfectedTopMostFieldIndex = -1;
                this.mouseDown = false;
                this.mouseDownInDraggingArea = false;
                this.mouseDownInUnhidingArea = false;
                if (HideDraggingLine != null)
                {
                    HideDraggingLine(this, new RowHeaderEventArgs(this, e.X));
                }
                for (int i = 0; i < this.fields.Count; i++)
                {
                    this.fields[i].DraggingMode = false;
                    this.fields[i].HeightBeforeDraggingMode = 0;
                }
                this.Invalidate();
            }
            // Stopped on every release, including a selection drag that was auto-scrolling.
            this.scrollTimer.Enabled = false;
            this.scrollTimer.Stop();
        }
        /// <summary>
        /// The order is the layering: background, cell fills and grid, selection fill, captions on
        /// top of it, outer border, selection outline, and last the drag line.
        /// </summary>
        private void RowHeader_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                FillBackColor(e);
                PaintFieldsBackColorAndBorders(e);
                FillSelectedFieldsBackColor(e);
                DrawFieldsCaption(e);
                DrawBorders(e);
                DrawSelectedFieldsBorders(e);
                DrawDraggingLine(e);
            }
            catch (NullReferenceException ex)
            {
                // A null reference during painting is reported in a message box instead of
                // escaping the paint event; the rest of that frame is skipped.
                MessageBox.Show(ex.Message + "\n" + ex.Source, "RowHeader_Paint()",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void FillBackColor(PaintEventArgs e)
        {
            Rectangle backgroundRect = new Rectangle();
            backgroundRect.X = 0;
            backgroundRect.Y = 0;
            backgroundRect.Width = this.Bounds.Width;
            backgroundRect.Height = this.Bounds.Height;
            e.Graphics.FillRectangle(controlBrush, backgroundRect);
        }
        /// <summary>
        /// The border is drawn over the full control size after the cells, so it covers their outer
        /// edges. BorderStyle.None leaves the cell grid as the only edge.
        /// </summary>
        private void DrawBorders(PaintEventArgs e)
        {
            Rectangle backgroundRect = new Rectangle();
            backgroundRect.X = 0;
            backgroundRect.Y = 0;
            backgroundRect.Width = this.Width;
            backgroundRect.Height = this.Height;
            switch (this.borderStyle)
            {
                case BorderStyle.None:
                    break;
                case BorderStyle.Fixed3D:
                    ControlPaint.DrawBorder3D(e.Graphics, backgroundRect, Border3DStyle.Raised);
                    break;
                case BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, backgroundRect, BorderColor, ButtonBorderStyle.Solid);
                    break;
            }
        }
        /// <summary>
        /// Drawn only for a drag on a cell that has height, not in unhiding mode.
        /// </summary>
        private void DrawDraggingLine(PaintEventArgs e)
        {
            if (mouseDown && mouseDownInDraggingArea && this.fieldHeightAdjustable)
            {
                RectangleF recetagleF = new RectangleF();
                recetagleF.X = 0;
                // Centres the 1-pixel band on the pointer: y = 80 fills from 79.5 to 80.5.
                recetagleF.Y = mouseMoveY - (float)DEFAULT_DRAGGINGLINE_HEIGHT / 2;
                recetagleF.Width = this.Width;
                recetagleF.Height = DEFAULT_DRAGGINGLINE_HEIGHT;
                e.Graphics.FillRectangle(draggingLineBrush, recetagleF);
            }
        }
        /// <summary>
        /// During a drag, captions follow the scratch geometry, so numbers move with the edges as
        /// they change. Hidden cells get no caption.
        /// </summary>
        private void DrawFieldsCaption(PaintEventArgs e)
        {
            RectangleF fieldRect = new RectangleF();
            if (this.topMostVisibleFieldIndex >= this.fields.Count || this.bottomMostVisibleFieldIndex >= this.fields.Count)
            {
                return;
            }
            for (int i = this.topMostVisibleFieldIndex; i <= bottomMostVisibleFieldIndex; i++)
            {
                if (this.fields[i].Hide == false)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].HeightInDraggingMode;
                        fieldRect.Width = this.Width - 1;
                    }
                    else
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTop(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].Height;
                        fieldRect.Width = this.Width - 1;
                    }
                    // Numbers are one-based: index 4 reads "5", or "A.5" with prefix "A".
                    string fisrtCaption = (string.IsNullOrEmpty(this.captionPrefix) ? string.Empty : this.captionPrefix + ".") + (i + 1).ToString();
                    Fundamental.DrawString(fieldRect, e, fisrtCaption, StringAlignment.Center, StringAlignment.Center, this.Font, this.ForeColor);
                }
            }
        }
        /// <summary>
        /// Unlike the other cell painters, this one does not check the window indices against
        /// Count.
        /// </summary>
        private void PaintFieldsBackColorAndBorders(PaintEventArgs e)
        {
            RectangleF fieldRect = new RectangleF();
            for (int i = this.topMostVisibleFieldIndex; i <= this.bottomMostVisibleFieldIndex; i++)
            {
                if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                {
                    fieldRect.X = 0;
                    fieldRect.Y = this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                    fieldRect.Height = this.fields[i].HeightInDraggingMode;
                    fieldRect.Width = this.Width - 1;
                }
                else
                {
                    fieldRect.X = 0;
                    fieldRect.Y = this.fields.FieldTop(this.topMostVisibleFieldIndex, i);
                    fieldRect.Height = this.fields[i].Height;
                    // Width - 1 keeps the right edge of the outline inside the control, because a
                    // GDI+ rectangle outline covers one pixel more than its width.
                    fieldRect.Width = this.Width - 1;
                }
                e.Graphics.FillRectangle(controlBrush, fieldRect);
                e.Graphics.DrawRectangle(new Pen(borderColor, 1f),
                        fieldRect.X, fieldRect.Y, fieldRect.Width, fieldRect.Height);
            }
        }
        /// <summary>
        /// Only the visible part of the selection is filled.
        /// </summary>
        private void FillSelectedFieldsBackColor(PaintEventArgs e)
        {
            RectangleF fieldRect = new RectangleF();
            if (this.topMostVisibleFieldIndex >= this.fields.Count || this.bottomMostVisibleFieldIndex >= this.fields.Count)
            {
                return;
            }
            // Nothing is highlighted when the control is neither focused nor marked Active.
            if (!this.active && !this.Focused)
            {
                return;
            }
            for (int i = this.topMostVisibleFieldIndex; i <= this.bottomMostVisibleFieldIndex; i++)
            {
                if (i >= this.selectedTopMostFieldIndex && i <= this.selectedBottomMostFieldIndex)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].HeightInDraggingMode;
                        fieldRect.Width = this.Width - 1;
                    }
                    else
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTop(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].Height;
                        fieldRect.Width = this.Width - 1;
                    }
                    // Focused and merely Active states use the two separate colours.
                    if (this.Focused)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.selectedFieldBackColorFocused), fieldRect);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.selectedFieldBackColorNotFocused), fieldRect);
                    }
                }
            }
        }
        /// <summary>
        /// Outlines the selected cells after the captions, so the outline stays visible over the
        /// fill.
        /// </summary>
        private void DrawSelectedFieldsBorders(PaintEventArgs e)
        {
            RectangleF fieldRect = new RectangleF();
            if (this.topMostVisibleFieldIndex >= this.fields.Count || this.bottomMostVisibleFieldIndex >= this.fields.Count)
            {
                return;
            }
            if (!this.active && !this.Focused)
            {
                return;
            }
            for (int i = this.topMostVisibleFieldIndex; i <= this.bottomMostVisibleFieldIndex; i++)
            {
                if (i >= this.selectedTopMostFieldIndex && i <= this.selectedBottomMostFieldIndex)
                {
                    if (this.mouseDownInDraggingArea || this.mouseDownInUnhidingArea)
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTopInDraggingMode(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].HeightInDraggingMode;
                        fieldRect.Width = this.Width - 1;
                    }
                    else
                    {
                        fieldRect.X = 0;
                        fieldRect.Y = this.fields.FieldTop(this.topMostVisibleFieldIndex, i);
                        fieldRect.Height = this.fields[i].Height;
                        fieldRect.Width = this.Width - 1;
                    }
                    Pen pen = new Pen(this.selectedFieldBorderColor, 1f);
                    e.Graphics.DrawRectangle(pen, fieldRect.X, fieldRect.Y, fieldRect.Width, fieldRect.Height);
                }
            }
        }
        /// <summary>
        /// Auto-add with no designated height runs first, so the visible window is computed with
        /// any new cells included.
        /// </summary>
        private void RowHeader_Resize(object sender, EventArgs e)
        {
            DoAutoAddNewRowHeaderField(0);
            this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
            this.Invalidate();
        }
        #endregion //RowHeader:Event
        #region RowHeader_ScrollTimer:Event
        /// <summary>
        /// Each tick moves the view one cell and pushes the matching end of the selection with it.
        /// </summary>
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            if (this.mouseMoveY < 0 && this.topMostVisibleFieldIndex > 0)
            {
                this.topMostVisibleFieldIndex--;
                this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
                this.selectedTopMostFieldIndex = this.topMostVisibleFieldIndex;
                if (this.TopMostVisibleFieldIndexChanged != null)
                {
                    this.TopMostVisibleFieldIndexChanged(this, new RowHeaderEventArgs(this));
                }
                this.Invalidate();
            }
            // The second downward step after the last cell reaches the bottom. The view shifts one
            // more cell and the counter goes to 2, which the stop check below acts on.
            if (this.mouseMoveY > this.Height && this.bottomMostVisibleFieldIndex >= this.fields.Count - 1 && this.bottomMostVisibleFieldIndexCounter == 1)
            {
                this.topMostVisibleFieldIndex++;
                this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
                this.selectedBottomMostFieldIndex = this.bottomMostVisibleFieldIndex;
                if (this.TopMostVisibleFieldIndexChanged != null)
                {
                    TopMostVisibleFieldIndexChanged(this, new RowHeaderEventArgs(this));
                }
                this.bottomMostVisibleFieldIndexCounter++;
                this.Invalidate();
            }
            else if (this.mouseMoveY > this.Height && this.bottomMostVisibleFieldIndex < this.fields.Count - 1)
            {
                // A normal downward step while later cells remain. When this step brings the last
                // cell into the window, the counter is set to 1.
                this.topMostVisibleFieldIndex++;
                this.bottomMostVisibleFieldIndex = GetBottomMostVisibleFieldIndex(this.topMostVisibleFieldIndex);
                this.selectedBottomMostFieldIndex = this.bottomMostVisibleFieldIndex;
                if (this.TopMostVisibleFieldIndexChanged != null)
                {
                    this.TopMostVisibleFieldIndexChanged(this, new RowHeaderEventArgs(this));
                }
                this.Invalidate();
                if (this.bottomMostVisibleFieldIndex == this.fields.Count - 1 && this.bottomMostVisibleFieldIndexCounter == 0)
                {
                    this.bottomMostVisibleFieldIndexCounter++;
                }
            }
            // The timer stops when the view is at the top, which also covers a downward drag that
            // could not move at all, or after the extra step at the end. The counter is reset for
            // the next drag.
            if (this.topMostVisibleFieldIndex <= 0
                    || (this.bottomMostVisibleFieldIndex == this.fields.Count - 1 && this.bottomMostVisibleFieldIndexCounter > 1))
            {
                scrollTimer.Enabled = false;
                scrollTimer.Stop();
                this.bottomMostVisibleFieldIndexCounter = 0;
            }
        }
        /// <summary>
        /// True while the timer runs, that is while a selection drag has the pointer outside the
        /// control.
        /// </summary>
        public bool Scrolling
        {
            get { return this.scrollTimer.Enabled; }
        }
        /// <summary>
        /// The Y is stored so the tick handler knows the direction.
        /// </summary>
        internal void StartScroll(int mouseY)
        {
            this.mouseMoveY = mouseY;
            this.scrollTimer.Enabled = true;
            this.scrollTimer.Start();
        }
        internal void StopScroll()
        {
            this.scrollTimer.Enabled = false;
            this.scrollTimer.Stop();
        }
        /// <summary>
        /// Stops the timer and reselects from the pointer. It scans all cells from the last one up,
        /// with 1 pixel of tolerance around each, and the highest matching index wins.
        /// </summary>
        internal void StopScroll(int mouseY)
        {
            this.scrollTimer.Enabled = false;
            this.scrollTimer.Stop();
            for (int i = this.fields.Count - 1; i >= 0; i--)
            {
                if (mouseY >= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) - DEFAULT_DRAGGINGLINE_HEIGHT
                        && mouseY <= this.fields.FieldTop(this.topMostVisibleFieldIndex, i) + this.fields[i].Height + DEFAULT_DRAGGINGLINE_HEIGHT
                        && this.fields[i].Hide == false)
                {
                    if (i < this.mouseDownFieldIndex)
                    {
                        this.selectedTopMostFieldIndex = i;
                        this.selectedBottomMostFieldIndex = this.mouseDownFieldIndex;
                    }
                    else
                    {
                        this.selectedTopMostFieldIndex = this.mouseDownFieldIndex;
                        this.selectedBottomMostFieldIndex = i;
                    }
                    this.Invalidate();
                    break;
                }
            }
        }
        /// <summary>
        /// Does not repaint or check the values. Callers invalidate if the new range must be shown.
        /// </summary>
        internal void SetSelectedRegion(int topIndex, int bottomIndex)
        {
            this.selectedTopMostFieldIndex = topIndex;
            this.selectedBottomMostFieldIndex = bottomIndex;
        }
        #endregion //RowHeader_ScrollTimer:Event
        #endregion //LocalEventProcessing
        /// <summary>
        /// The cast truncates: a total of 200.4 gives a Height of 201 with the extra pixel. Setting
        /// Height raises Resize, which reruns auto-add and the visible window calculation.
        /// </summary>
        private void SetBottomBorderAnchoredRowHeight()
        {
            if (this.bottomBorderAnchoredToBottomMostField)
            {
                this.Height = (int)fields.TotalFieldHeight() + DEFAULT_DRAGGINGLINE_HEIGHT;
                this.Invalidate();
            }
        }
    }
}
