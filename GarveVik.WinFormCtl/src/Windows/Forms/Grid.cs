/*
 * Builds a tree-grid control out of several child controls: a column header, a row header strip, a
 * node view, three scroll bars, two one-pixel splitter lines and three border strips. It keeps
 * their positions and sizes in step. Most public members pass straight through to the view or the
 * header. The remaining code turns child events either into layout passes or into grid events
 * whose sender is the grid. Layout starts in LayoutGrid, which places the children by border
 * thickness and then calls SetGridControlSize to work out scroll ranges, widths and heights;
 * nothing is placed until the control has a parent. Sorting is coordinated through the shared
 * fields sortState, sortingColumnHeaderField and nodeComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// The control creates its children once in InitializeGrid and adds them all to Controls.
    /// Horizontal scrolling has two modes. hScrollBarForFixed slides the whole header and view to
    /// the left when the fixed area is wider than the control. hScrollBarForDynamic scrolls only
    /// the dynamic columns inside the header, one unit being HORIZONTAL_SCROLL_FACTOR offset units.
    /// The vertical bar counts node rows: its Value is written straight into the view's
    /// TopMostVisibleNodeIndex.
    /// </summary>
    public class Grid : ControlBase
    {
        #region Fields

        /// <summary>
        /// Starting width of the row header strip. SetGridControlSize copies viewRowHeaderWidth
        /// into the child on every layout pass, so a width set on the child directly lasts only
        /// until the next pass.
        /// </summary>
        private const int DEFAULT_VIEW_ROWHEADER_WIDTH = 40;
        /// <summary>
        /// Extra amount passed to the header's GetHScrollValueReversed when the view asks to scroll
        /// right, alongside the factor. The left scroll passes minus one factor instead.
        /// </summary>
        private const int HORIZONTAL_SCROLL_ADDITIONAL_OFFSET = 10;
        /// <summary>
        /// Converts scroll-bar units into offsets. A dynamic bar value of 12 becomes a header
        /// offset of -60 in View_ScrollLeft and View_ScrollRight. The fixed bar's range is the
        /// overflow width divided by this factor and rounded up.
        /// </summary>
        private const int HORIZONTAL_SCROLL_FACTOR = 5;
        /// <summary>
        /// Both horizontal bars and the vertical bar start with LargeChange set to the small step.
        /// SetGridControlSizePreProcessScrollBar switches to the large step only once a bar's range
        /// is above zero. At that point it also adds the large step to Maximum, so the highest
        /// reachable Value, Maximum - LargeChange + 1, ends one above the computed range.
        /// </summary>
        private const int HORIZONTAL_SCROLL_SMALLCHANGE = 1;
        private const int HORIZONTAL_SCROLL_LARGECHANGE = 20;
        private const int VERTICAL_SCROLL_SMALLCHANGE = 1;
        private const int VERTICAL_SCROLL_LARGECHANGE = 10;

        /// <summary>
        /// Sets the inset that every layout method applies: 2 pixels for Fixed3D, 1 for
        /// FixedSingle, 0 for None. InitializeGrid starts it as FixedSingle.
        /// </summary>
        private System.Windows.Forms.BorderStyle borderStyle;
        /// <summary>
        /// Read by DrawGridBorders for the FixedSingle frame. The BorderColor setter also copies it
        /// into the three border strips.
        /// </summary>
        private System.Drawing.Color borderColor;

        /// <summary>
        /// Plain controls filled with the border colour. LayoutGridBorder sizes them to the border
        /// thickness, anchors them to their edges and brings them to the front, so they stay above
        /// children that reach the edges.
        /// </summary>
        private System.Windows.Forms.Control bottomBorder;
        private System.Windows.Forms.Control leftBorder;
        private System.Windows.Forms.Control rightBorder;
        /// <summary>
        /// The header currently flagged Active for the selected field.
        /// View_SelectedNodeFieldChanged clears the old header's flag before setting the new one,
        /// so this code leaves at most one header active; for an Unknown span it leaves none.
        /// </summary>
        private ColumnHeader activeColumnHeader;
        /// <summary>
        /// The header and field the last comparer was built for. GetSortComparer compares a new
        /// request to sortingColumnHeaderField by reference to decide whether the old field's
        /// SortState must be reset.
        /// </summary>
        private ColumnHeader sortingColumnHeader;
        private ColumnHeaderField sortingColumnHeaderField;
        private GridHeader gridHeader;
        private System.Windows.Forms.HScrollBar hScrollBarForDynamic;
        private System.Windows.Forms.HScrollBar hScrollBarForFixed;
        /// <summary>
        /// The comparer DoSort hands to both node collections. Each sort request replaces it.
        /// Because results are cast with as, it becomes null whenever GetSortComparer returns null.
        /// </summary>
        private NodeComparer nodeComparer;
        /// <summary>
        /// Dragging feedback lines, one pixel thick. hSplitter follows row-height drags from either
        /// header. vSplitter follows column-width drags from the column header.
        /// </summary>
        private Splitter hSplitter;
        internal RowHeader viewRowHeader;
        private Splitter vSplitter;
        private View view;
        private System.Windows.Forms.VScrollBar vScrollBar;
        /// <summary>
        /// The direction handed to the next comparer GetSortComparer builds.
        /// GridHeader_ColumnHeaderFieldMouseUp toggles it after building the comparer. SetSortState
        /// overwrites it without sorting.
        /// </summary>
        private SortState sortState;
        private bool columnHeaderFieldResizable = false;
        /// <summary>
        /// Whether any of the three focusable children had focus at the last focus change.
        /// Grid_FocusChanged uses it so that GotFocus and LostFocus are raised only when the
        /// control as a whole gains or loses focus.
        /// </summary>
        private bool focused = false;
        private bool showColumnHeader;
        private bool showRowHeader;
        private bool showHScrollBar;
        private bool showVScrollBar;
        private string key;
        private int preferedRowHeaderFieldHeight;
        private int preferedColumnHeaderFieldWidth;
        /// <summary>
        /// Source of truth for the row header width. The RowHeaderWidth setter pushes it to both
        /// headers, and SetGridControlSize reapplies it on every pass.
        /// </summary>
        private int viewRowHeaderWidth = DEFAULT_VIEW_ROWHEADER_WIDTH;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Guards the managed-release block in Dispose so it runs at most once.
        /// </summary>
        private bool disposed;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised before the header adds a column header field. A handler can set Cancel, and the
        /// choice is copied back into the header's own cancel args, which vetoes the addition. It
        /// is not raised while MessageBlocked is true.
        /// </summary>
        public event System.EventHandler<GridCancelEventArgs> BeforeAddColumnHeaderField;

        /// <summary>
        /// Raised from two sources, the column header's row fields and the standalone row header
        /// strip. Handlers see one event whichever strip the field belongs to. Cancel is copied
        /// back to whichever source raised it.
        /// </summary>
        internal event System.EventHandler<GridCancelEventArgs> BeforeAddRowHeaderField;

        public event System.EventHandler<GridCancelEventArgs> BeforeRemoveColumnHeaderField;

        internal event System.EventHandler<GridCancelEventArgs> BeforeRemoveRowHeaderField;

        public event System.EventHandler<GridEventArgs> ColumnHeaderFieldAdded;

        public event System.EventHandler<GridEventArgs> ColumnHeaderFieldPropertyChanged;

        public event System.EventHandler<GridEventArgs> ColumnHeaderFieldRemoved;

        /// <summary>
        /// Raised after GridHeader_ColumnHeaderFieldWidthChanged has already hidden or resized the
        /// in-place editor, so handlers see the editor in its new state.
        /// </summary>
        internal event System.EventHandler<GridEventArgs> ColumnHeaderFieldWidthChanged;

        internal event System.EventHandler<GridEventArgs> EnableColumnHeaderContextMenuChanged;

        internal event System.EventHandler<GridEventArgs> RowHeaderFieldAdded;

        internal event System.EventHandler<GridEventArgs> RowHeaderFieldRemoved;

        internal event System.EventHandler<GridEventArgs> RowHeaderFieldHeightChanged;

        /// <summary>
        /// The six HeaderCell events re-raise the header's cell and cell-style notifications with
        /// the grid as sender. They carry the cell matrix plus either the cell or the style.
        /// </summary>
        internal event System.EventHandler<GridEventArgs> HeaderCellAdded;

        internal event System.EventHandler<GridEventArgs> HeaderCellPropertyChanged;

        internal event System.EventHandler<GridEventArgs> HeaderCellRemoved;

        internal event System.EventHandler<GridEventArgs> HeaderCellStyleAdded;

        internal event System.EventHandler<GridEventArgs> HeaderCellStylePropertyChanged;

        internal event System.EventHandler<GridEventArgs> HeaderCellStyleRemoved;

        internal event System.EventHandler<GridEventArgs> NodeAdded;

        internal event System.EventHandler<GridEventArgs> NodeRemoved;

        internal event System.EventHandler<GridEventArgs> RowHeaderWidthChanged;

        internal event System.EventHandler<GridEventArgs> ShowRowHeaderChanged;

        internal event System.EventHandler<GridEventArgs> AutoAddRowHeaderFieldChanged;

        /// <summary>
        /// Carries the dynamic bar's value in scroll units, not offsets. Multiplying by
        /// HORIZONTAL_SCROLL_FACTOR gives the header offset used by the scroll handlers. The fixed
        /// bar does not raise this event.
        /// </summary>
        public event System.EventHandler<GridScrollEventArgs> HScroll;

        /// <summary>
        /// The view's cancellable notifications are re-raised with the grid as sender. Cancel is
        /// copied back to the view's args, so a handler's veto reaches the view. Unlike the header
        /// events, these ignore MessageBlocked.
        /// </summary>
        public event System.EventHandler<GridCancelEventArgs> BeforeNodeFieldCheckedChange;

        public event System.EventHandler<GridCancelEventArgs> BeforeSelectedNodeFieldChange;

        /// <summary>
        /// Raised just before the view shows an in-place control for a field. The grid builds new
        /// args carrying the node, field and field index.
        /// </summary>
        public event System.EventHandler<GridCancelEventArgs> BeforeShowNodeFieldControl;

        public event System.EventHandler<GridEventArgs> NodeChanged;

        /// <summary>
        /// Forwarded with the view's original EventArgs instance; only the sender is replaced by
        /// the grid.
        /// </summary>
        public event System.EventHandler NodeFieldButtonClick;

        public event System.EventHandler<GridEventArgs> NodeFieldCheckedChanged;

        public event System.EventHandler NodeFieldDateTimePickerValueChanged;

        /// <summary>
        /// Raised from the view's NodeFieldDropButtonClick event, so a drop button click reaches
        /// subscribers under this name.
        /// </summary>
        public event System.EventHandler NodeFieldGridTextBoxButtonClick;

        public event System.Windows.Forms.KeyEventHandler NodeFieldKeyDown;

        public event System.EventHandler<GridEventArgs> NodeFieldValueChanged;

        public event System.EventHandler NodeFieldComboBoxSelectedIndexChanged;

        public event System.EventHandler<GridEventArgs> NodeFieldGridTextBoxSelectedItemChanged;

        public event System.EventHandler<GridCancelEventArgs> BeforeNodeFieldValueChange;

        public event System.EventHandler NodeFieldGridTextBoxGotFocus;

        public event System.EventHandler NodeFieldGridTextBoxLostFocus;

        public event System.EventHandler NodeFieldGridTextBoxTextChanged;

        /// <summary>
        /// Besides the node, the args carry the field that was selected before the change, copied
        /// from the view's args.
        /// </summary>
        public event System.EventHandler<GridEventArgs> SelectedNodeChanged;

        /// <summary>
        /// Not raised when the new selection belongs to an Unknown span.
        /// View_SelectedNodeFieldChanged returns before reaching the raise in that case.
        /// </summary>
        public event System.EventHandler<GridEventArgs> SelectedNodeFieldChanged;

        /// <summary>
        /// Raised with args that carry only the grid. Handlers read the new index from
        /// View.TopMostVisibleNodeIndex.
        /// </summary>
        public event System.EventHandler<GridEventArgs> TopMostVisibleNodeIndexChanged;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Builds the component container first and then the children. InitializeGrid needs no
        /// container, but Dispose disposes it.
        /// </summary>
        public Grid()
        {
            InitializeComponent();
            InitializeGrid(false);
        }

        /// <summary>
        /// Passes the flag through to the View constructor; the public constructor always passes
        /// false.
        /// </summary>
        internal Grid(bool disableNodeFieldControl)
        {
            InitializeComponent();
            InitializeGrid(disableNodeFieldControl);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The view, row header and header are released only when disposing is true and this is the
        /// first call. A second call skips that block but still sets disposed and reaches the base
        /// class. The sorting fields are cleared first so this control no longer references the
        /// last sorted header, field or comparer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    activeColumnHeader = null;
                    sortingColumnHeader = null;
                    sortingColumnHeaderField = null;
                    nodeComparer = null;

                    if (view != null)
                    {
                        view.Dispose();
                        view = null;
                    }

                    if (viewRowHeader != null)
                    {
                        viewRowHeader.Dispose();
                        viewRowHeader = null;
                    }

                    if (gridHeader != null)
                    {
                        gridHeader.Dispose();
                        gridHeader = null;
                    }

                    // The container is disposed but the field keeps its reference. Only the
                    // disposed flag stops a repeat.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }

            disposed = true;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Passes through to the view, which picks its Active or Inactive colour family for
        /// selections. Grid_FocusChanged also writes this property on every child focus change, so
        /// a value set here lasts only until the next such change.
        /// </summary>
        public bool Active
        {
            get
            {
                return view.Active;
            }
            set
            {
                view.Active = value;
            }
        }

        /// <summary>
        /// The colour properties from here on only forward to the view and keep no copy in the
        /// grid. Reading a property returns whatever the view currently holds.
        /// </summary>
        public Color ActiveSelectedIndexNodeBackColor
        {
            get
            {
                return view.ActiveSelectedIndexNodeBackColor;
            }
            set
            {
                view.ActiveSelectedIndexNodeBackColor = value;
            }
        }

        public Color ActiveSelectedIndexNodeBorderColor
        {
            get
            {
                return view.ActiveSelectedIndexNodeBorderColor;
            }
            set
            {
                view.ActiveSelectedIndexNodeBorderColor = value;
            }
        }

        public Color ActiveSelectedIndexNodeSelectedFieldBackColor
        {
            get
            {
                return view.ActiveSelectedIndexNodeSelectedFieldBackColor;
            }
            set
            {
                view.ActiveSelectedIndexNodeSelectedFieldBackColor = value;
            }
        }

        public Color ActiveSelectedIndexNodeSelectedFieldBorderColor
        {
            get
            {
                return view.ActiveSelectedIndexNodeSelectedFieldBorderColor;
            }
            set
            {
                view.ActiveSelectedIndexNodeSelectedFieldBorderColor = value;
            }
        }

        public Color ActiveSelectedNodeBackColor
        {
            get
            {
                return view.ActiveSelectedNodeBackColor;
            }
            set
            {
                view.ActiveSelectedNodeBackColor = value;
            }
        }

        public Color ActiveSelectedNodeBorderColor
        {
            get
            {
                return view.ActiveSelectedNodeBorderColor;
            }
            set
            {
                view.ActiveSelectedNodeBorderColor = value;
            }
        }

        public Color ActiveSelectedNodeSelectedFieldBackColor
        {
            get
            {
                return view.ActiveSelectedNodeSelectedFieldBackColor;
            }
            set
            {
                view.ActiveSelectedNodeSelectedFieldBackColor = value;
            }
        }

        public Color ActiveSelectedNodeSelectedFieldBorderColor
        {
            get
            {
                return view.ActiveSelectedNodeSelectedFieldBorderColor;
            }
            set
            {
                view.ActiveSelectedNodeSelectedFieldBorderColor = value;
            }
        }

        /// <summary>
        /// A change re-runs LayoutGrid, so every child is placed at the new inset; assigning the
        /// current value does nothing. The painted frame is redrawn on the next paint through
        /// DrawGridBorders.
        /// </summary>
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                if (borderStyle != value)
                {
                    borderStyle = value;
                    LayoutGrid();
                }
            }
        }

        public int PreferedRowHeaderFieldHeight
        {
            get
            {
                return preferedRowHeaderFieldHeight;
            }
            set
            {
                preferedRowHeaderFieldHeight = value;
            }
        }

        /// <summary>
        /// Updates the border strips immediately. The FixedSingle frame drawn in DrawGridBorders
        /// picks up the new colour on the next paint.
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;

                bottomBorder.BackColor = value;
                leftBorder.BackColor = value;
                rightBorder.BackColor = value;
            }
        }

        public bool ClickEdit
        {
            get
            {
                return view.ClickEdit;
            }
            set
            {
                view.ClickEdit = value;
            }
        }

        public bool ColumnHeaderFieldResizable
        {
            get
            {
                return columnHeaderFieldResizable;
            }
            set
            {
                columnHeaderFieldResizable = value;
            }
        }

        /// <summary>
        /// The attribute only tells the designer which value needs no serialising. The setter does
        /// not enforce that value.
        /// </summary>
        [DefaultValue(typeof(ColumnHeaderWidthAdjustStyle), "FixToTotalFieldWidth")]
        public ColumnHeaderWidthAdjustStyle WidthAdjustStyle
        {
            get
            {
                return gridHeader.WidthAdjustStyle;
            }
            set
            {
                // Switching to FixToTotalFieldWidth with no positive MaximumWidth first seeds the
                // cap from the current total field width, truncated to int. A total of 412.7 gives
                // a cap of 412. That cap is set before the style changes, so the header never runs
                // the new style without one.
                if (gridHeader.WidthAdjustStyle != value)
                {
                    if (value == ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth && gridHeader.MaximumWidth <= 0)
                    {
                        gridHeader.MaximumWidth = (int)gridHeader.GetTotalFieldWidth();
                    }
                    gridHeader.WidthAdjustStyle = value;
                }
            }
        }

        public string FilterHeader
        {
            get
            {
                return view.FilterHeader;
            }
            set
            {
                view.FilterHeader = value;
            }
        }

        [Browsable(false)]
        public string Filter
        {
            get
            {
                return view.Filter;
            }
            set
            {
                view.Filter = value;
            }
        }

        /// <summary>
        /// Read by FilterValidate before it asks the view to test a node.
        /// </summary>
        public bool FilterIsReady
        {
            get
            {
                return view.FilterIsReady;
            }
        }

        public int FilterValidatedNodeCount
        {
            get
            {
                return view.FilterValidatedNodeCount;
            }
        }

        /// <summary>
        /// Reports true when the grid itself or any of its three focusable children has focus. Code
        /// that checks Focused on the grid therefore sees focus inside the header or the row header
        /// strip too.
        /// </summary>
        [Browsable(false)]
        public override bool Focused
        {
            get
            {
                if (base.Focused || gridHeader.Focused || view.Focused || viewRowHeader.Focused)
                {
                    return true;
                }
                return false;
            }
        }

        public NodeCollection FooterNodes
        {
            get
            {
                return view.FooterNodes;
            }
        }

        public bool FullRowSelect
        {
            get
            {
                return view.FullRowSelect;
            }
            set
            {
                view.FullRowSelect = value;
            }
        }

        public Color GridLineColor
        {
            get
            {
                return view.GridLineColor;
            }
            set
            {
                view.GridLineColor = value;
            }
        }

        public bool HideSelection
        {
            get
            {
                return view.HideSelection;
            }
            set
            {
                view.HideSelection = value;
            }
        }

        public ImageList ImageList
        {
            get
            {
                return view.ImageList;
            }
        }

        public Color InactiveSelectedIndexNodeBackColor
        {
            get
            {
                return view.InactiveSelectedIndexNodeBackColor;
            }
            set
            {
                view.InactiveSelectedIndexNodeBackColor = value;
            }
        }

        public Color InactiveSelectedIndexNodeBorderColor
        {
            get
            {
                return view.InactiveSelectedIndexNodeBorderColor;
            }
            set
            {
                view.InactiveSelectedIndexNodeBorderColor = value;
            }
        }

        public Color InactiveSelectedIndexNodeSelectedFieldBackColor
        {
            get
            {
                return view.InactiveSelectedIndexNodeSelectedFieldBackColor;
            }
            set
            {
                view.InactiveSelectedIndexNodeSelectedFieldBackColor = value;
            }
        }

        public Color InactiveSelectedIndexNodeSelectedFieldBorderColor
        {
            get
            {
                return view.InactiveSelectedIndexNodeSelectedFieldBorderColor;
            }
            set
            {
                view.InactiveSelectedIndexNodeSelectedFieldBorderColor = value;
            }
        }

        public Color InactiveSelectedNodeBackColor
        {
            get
            {
                return view.InactiveSelectedNodeBackColor;
            }
            set
            {
                view.InactiveSelectedNodeBackColor = value;
            }
        }

        public Color InactiveSelectedNodeBorderColor
        {
            get
            {
                return view.InactiveSelectedNodeBorderColor;
            }
            set
            {
                view.InactiveSelectedNodeBorderColor = value;
            }
        }

        public Color InactiveSelectedNodeSelectedFieldBackColor
        {
            get
            {
                return view.InactiveSelectedNodeSelectedFieldBackColor;
            }
            set
            {
                view.InactiveSelectedNodeSelectedFieldBackColor = value;
            }
        }

        public Color InactiveSelectedNodeSelectedFieldBorderColor
        {
            get
            {
                return view.InactiveSelectedNodeSelectedFieldBorderColor;
            }
            set
            {
                view.InactiveSelectedNodeSelectedFieldBorderColor = value;
            }
        }

        /// <summary>
        /// Shared with WidthAdjustStyle, which seeds this same header value when it is not
        /// positive.
        /// </summary>
        internal int MaximumWidth
        {
            get
            {
                return gridHeader.MaximumWidth;
            }
            set
            {
                gridHeader.MaximumWidth = value;
            }
        }

        public bool MultiSelect
        {
            get
            {
                return view.MultiSelect;
            }
            set
            {
                view.MultiSelect = value;
            }
        }

        public int NodeFieldComboBoxMaxDropDownItems
        {
            get
            {
                return view.NodeFieldComboBoxMaxDropDownItems;
            }
            set
            {
                view.NodeFieldComboBoxMaxDropDownItems = value;
            }
        }

        [Browsable(false)]
        public System.DateTime NodeFieldDateTimePickerValue
        {
            get
            {
                return view.NodeFieldDateTimePickerValue;
            }
        }

        [Browsable(false)]
        public bool NodeFieldTextBoxMultiline
        {
            get
            {
                return view.NodeFieldTextBoxMultiline;
            }
            set
            {
                view.NodeFieldTextBoxMultiline = value;
            }
        }

        [Browsable(false)]
        public GridTextBoxStyle NodeFieldTextBoxStyle
        {
            get
            {
                return view.NodeFieldTextBoxStyle;
            }
            set
            {
                view.NodeFieldTextBoxStyle = value;
            }
        }

        [Browsable(false)]
        public string NodeFieldTextBoxText
        {
            get
            {
                return view.NodeFieldTextBoxText;
            }
        }

        public float NodeHeight
        {
            get
            {
                return view.NodeHeight;
            }
            set
            {
                view.NodeHeight = value;
            }
        }

        public int NodeIndent
        {
            get
            {
                return view.NodeIndent;
            }
            set
            {
                view.NodeIndent = value;
            }
        }

        public NodeCollection Nodes
        {
            get
            {
                return view.Nodes;
            }
        }

        [Browsable(false)]
        public ReadOnlyNodeCollection NodesAll
        {
            get
            {
                return view.NodesAll;
            }
        }

        public string PathSeperator
        {
            get
            {
                return view.PathSeperator;
            }
            set
            {
                view.PathSeperator = value;
            }
        }

        [Browsable(false)]
        public int SelectedGridHeaderColumnIndex
        {
            get
            {
                return view.SelectedGridHeaderColumnIndex;
            }
        }

        [Browsable(false)]
        public NodeField SelectedNodeField
        {
            get
            {
                return view.SelectedNodeField;
            }
        }

        [Browsable(false)]
        public int SelectedNodeFieldIndex
        {
            get
            {
                return view.SelectedNodeFieldIndex;
            }
        }

        [Browsable(false)]
        public int SelectedNodeOffset
        {
            get
            {
                return view.SelectedNodeOffset;
            }
        }

        [Browsable(false)]
        public ReadOnlyNodeCollection SelectedNodes
        {
            get
            {
                return view.SelectedNodes;
            }
        }

        [Browsable(false)]
        public int SelectedNodeSpanIndex
        {
            get
            {
                return view.SelectedNodeSpanIndex;
            }
        }

        public bool ShowFooter
        {
            get
            {
                return view.ShowFooter;
            }
            set
            {
                view.ShowFooter = value;
            }
        }

        [Browsable(false)]
        public int VisibleNodeCount
        {
            get
            {
                return view.VisibleNodeCount;
            }
        }

        [Browsable(false)]
        public int VisibleNodeCountAll
        {
            get
            {
                return view.VisibleNodeCountAll;
            }
        }

        public int PreferedColumnHeaderFieldWidth
        {
            get
            {
                return preferedColumnHeaderFieldWidth;
            }
            set
            {
                preferedColumnHeaderFieldWidth = value;
            }
        }

        public GridHeader Header
        {
            get
            {
                return gridHeader;
            }
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// A change triggers a full LayoutGrid pass; assigning the current value does nothing.
        /// </summary>
        public bool ShowColumnHeader
        {
            get
            {
                return showColumnHeader;
            }
            set
            {
                if (showColumnHeader != value)
                {
                    showColumnHeader = value;
                    LayoutGrid();
                }
            }
        }

        public bool ShowHScrollBar
        {
            get
            {
                return showHScrollBar;
            }
            set
            {
                showHScrollBar = value;
            }
        }

        /// <summary>
        /// The header is told first so that it reserves or drops its row-header area. Then the
        /// strip is shown or hidden and the grid laid out, and only after that is
        /// ShowRowHeaderChanged raised, so handlers see the final layout.
        /// SetGridControlSizePreProcessScrollBar reads showRowHeader when it works out the view
        /// width for the scroll range.
        /// </summary>
        public bool ShowRowHeader
        {
            get
            {
                return showRowHeader;
            }
            set
            {
                if (showRowHeader != value)
                {
                    showRowHeader = value;

                    gridHeader.ShowRowHeader = value;
                    viewRowHeader.Visible = value;
                    LayoutGrid();

                    if (ShowRowHeaderChanged != null) ShowRowHeaderChanged(this, new GridEventArgs(this));
                }
            }
        }

        public bool ShowVScrollBar
        {
            get
            {
                return showVScrollBar;
            }
            set
            {
                showVScrollBar = value;
            }
        }

        /// <summary>
        /// Pushes the width to the column header and the strip, then lays out before raising
        /// RowHeaderWidthChanged. The stored value is what SetGridControlSize reapplies later.
        /// </summary>
        public int RowHeaderWidth
        {
            get
            {
                return viewRowHeaderWidth;
            }
            set
            {
                if (viewRowHeaderWidth != value)
                {
                    viewRowHeaderWidth = value;
                    gridHeader.RowHeaderWidth = value;
                    viewRowHeader.Width = value;
                    LayoutGrid();

                    if (RowHeaderWidthChanged != null) RowHeaderWidthChanged(this, new GridEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Exposes the inner view itself, so callers can reach members the grid does not forward.
        /// Changes made that way skip the grid's event handling only if the view raises no event
        /// for them.
        /// </summary>
        public View View
        {
            get
            {
                return view;
            }
        }

        /// <summary>
        /// The fields of the standalone row header strip, not the header's own row fields.
        /// ViewRowHeader_RowHeightChanged reads this collection to sync the view's node height.
        /// </summary>
        public RowHeaderFieldCollection NodeRowHeaderFields
        {
            get
            {
                return viewRowHeader.Fields;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The node methods below forward to the view. Their layout effects come back through view
        /// events: NodeAdded, NodeRemoved and NodeCleared each trigger SetGridControlSize, so the
        /// vertical scroll range follows the node count.
        /// </summary>
        public void AddNode(Node node, int parentID)
        {
            view.AddNode(node, parentID);
        }

        public void BeginEditNodeField()
        {
            view.BeginEditNodeField();
        }

        /// <summary>
        /// Pairs with EndLoad. When the view raises its EndLoad event, View_EndLoad recomputes the
        /// scroll bars once.
        /// </summary>
        public void BeginLoad()
        {
            view.DoBeginLoad();
        }

        public void Clear()
        {
            view.Clear();
        }

        /// <summary>
        /// Sorts both the visible list and the full list with the same comparer, so the two stay in
        /// the same relative order. After reordering, the view's previous and next links are
        /// rebuilt, and only then is the display refreshed.
        /// </summary>
        private void DoSort()
        {
            view.Nodes.Sort(nodeComparer);
            view.NodesAll.Sort(nodeComparer);
            view.SetPreviousNextNode();
            view.RefreshDisplay();
        }

        public void EndEditNodeField()
        {
            view.EndEditNodeField();
        }

        public void EndLoad()
        {
            view.DoEndLoad();
        }

        public void EnsureVisible(Node node)
        {
            view.EnsureVisible(node);
        }

        public Node FindNode(int id)
        {
            return view.FindNode(id);
        }

        public Node NewNode()
        {
            return view.NewNode();
        }

        public void SelectFirstNode()
        {
            view.SelectFirstNode();
        }

        public void SelectFirstNodeField()
        {
            view.SelectFirstNodeField();
        }

        public void SelectNextNode()
        {
            view.SelectNextNode();
        }

        public void SelectNextNodeField()
        {
            view.SelectNextNodeField();
        }

        public void SelectNodeField(NodeSpanType nodeSpanType, int columnHeaderIndex, int columnHeaderFieldIndex)
        {
            view.SelectNodeField(nodeSpanType, columnHeaderIndex, columnHeaderFieldIndex);
        }

        public void SelectPreviousNode()
        {
            view.SelectPreviousNode();
        }

        /// <summary>
        /// Applies the value to the header at the factor scale, hides the in-place editor and
        /// refreshes the view. It then reads the bar position back from the header, so the bar
        /// shows whatever value the header settled on rather than the requested one.
        /// </summary>
        public void SetHScrollValue(int newValue)
        {
            SetHScrollValuePostProcess(newValue, HORIZONTAL_SCROLL_FACTOR);
            hScrollBarForDynamic.Value = gridHeader.GetHScrollValue(hScrollBarForDynamic, HORIZONTAL_SCROLL_FACTOR, 0);
        }

        /// <summary>
        /// The parameter shadows the class constant of the same name; callers pass
        /// HORIZONTAL_SCROLL_FACTOR. The editor is hidden because its position was worked out for
        /// the old offset.
        /// </summary>
        private void SetHScrollValuePostProcess(int newValue, int HORIZONTAL_SCROLL_FACTOR)
        {
            gridHeader.SetHScrollValue(newValue, HORIZONTAL_SCROLL_FACTOR);
            view.HideNodeFieldControl();
            view.Refresh();
        }

        private void SetHScrollValuePostProcess(int newValue)
        {
            gridHeader.SetHScrollValue(newValue);
            view.HideNodeFieldControl();
            view.Refresh();
        }

        /// <summary>
        /// Only stores the direction. It takes effect when the next comparer is built by Sort, by
        /// GetSortComparer, or by a header click, which also toggles it afterwards.
        /// </summary>
        public void SetSortState(SortState state)
        {
            sortState = state;
        }

        /// <summary>
        /// Uses the current sortState without toggling it, unlike a header click. With 3 fixed
        /// headers, Sort(4, 0) sorts on field 0 of dynamic header 1. Calling it again on the same
        /// field copies sortState into the comparer as well.
        /// </summary>
        public void Sort(int spanIndex, int columnFieldIndex)
        {
            nodeComparer = this.GetSortComparer(spanIndex, columnFieldIndex) as NodeComparer;
            DoSort();
        }

        /// <summary>
        /// Short-circuits: while the filter is not ready the node is reported as failing, and the
        /// view's FilterValidate is not called.
        /// </summary>
        public bool FilterValidate(Node node)
        {
            return view.FilterIsReady && view.FilterValidate(node);
        }

        /// <summary>
        /// Maps a flat span index onto the two header lists. Indexes below the fixed count pick a
        /// fixed header. The rest are shifted down by that count: with 3 fixed headers, span 5
        /// picks dynamic header 2. The span index, not the shifted one, is what goes on to the
        /// comparer.
        /// </summary>
        public IComparer GetSortComparer(int spanIndex, int columnFieldIndex)
        {
            // 固定列
            if (spanIndex < this.Header.FixedColumnHeaders.Count)
            {
                return this.GetSortComparer(this.Header.FixedColumnHeaders[spanIndex], spanIndex, this.Header.FixedColumnHeaders[spanIndex].Fields[columnFieldIndex], columnFieldIndex);
            }
            // 动态列
            else
            {
                int i = spanIndex - this.Header.FixedColumnHeaders.Count;
                return this.GetSortComparer(this.Header.DynamicColumnHeaders[i], spanIndex, this.Header.DynamicColumnHeaders[i].Fields[columnFieldIndex], columnFieldIndex);
            }
        }

        public IComparer GetSortComparer(ColumnHeader header, int columnHeaderIndex, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            if (columnHeaderField == null) return null; //如果设置对哪个列进行排序的ColumnHeaderField==null,则直接返回null
            // A fresh comparer is built on every call. If the field differs from the last sorted
            // one, only the field's SortState receives sortState and the comparer keeps its
            // initial SortState. Sorting the same field again copies sortState into both the field
            // and the comparer.
            NodeComparer comparer = new NodeComparer();
            if (!object.ReferenceEquals(columnHeaderField, sortingColumnHeaderField))
            {
                // Resets the previously sorted field, then repaints its header so it no longer
                // shows the old state, before the new field and header are recorded.
                if (sortingColumnHeaderField != null)
                    sortingColumnHeaderField.SortState = SortState.Unspecified;
                if (sortingColumnHeader != null)
                    sortingColumnHeader.Refresh();
                sortingColumnHeaderField = columnHeaderField;
                sortingColumnHeader = header;
                sortingColumnHeaderField.SortState = sortState;
            }
            else
            {
                comparer.SortState = sortState;
                sortingColumnHeaderField.SortState = sortState;
            }
            if (columnHeaderIndex < 0) //把树列当成固定列
            {
                // The tree column reaches here with a negative header index, so the comparer gets
                // span 0 and no field. Any other index passes the header position, field and field
                // index through unchanged.
                comparer.SpanIndex = 0;
                comparer.Field = null;
                comparer.FieldIndex = 0;
            }
            else
            {
                comparer.SpanIndex = columnHeaderIndex;
                comparer.Field = columnHeaderField;
                comparer.FieldIndex = columnHeaderFieldIndex;
            }
            return comparer;
        }

        public void LoadNodes(ReadOnlyNodeCollection nodesAll, Node selectedNode)
        {
            view.LoadNodes(nodesAll, selectedNode);
        }

        internal Node GetSimilarNode(Node sourceNode)
        {
            return view.GetSimilarNode(sourceNode);
        }

        /// <summary>
        /// Draws onto the grid's own surface. Fixed3D uses a raised 3D frame and FixedSingle a
        /// solid line in BorderColor; None draws nothing. The border strip controls cover the edges
        /// above this painting.
        /// </summary>
        private void DrawGridBorders(System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle r = new Rectangle();
            r.X = 0;
            r.Y = 0;
            r.Width = Width;
            r.Height = Height;
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Raised);
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, r, this.BorderColor, ButtonBorderStyle.Solid);
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    break;
            }
            return;
        }

        /// <summary>
        /// Builds the children in a fixed order. The header must exist before the view because the
        /// view receives a reference to it. The scroll bars and splitters come after both. At
        /// construction the control has no parent, so the LayoutGrid call at the end returns at
        /// once, and real placement waits for Grid_ParentChanged. LayoutGridBorder has no parent
        /// check, so the strips are sized against the default size.
        /// </summary>
        private void InitializeGrid(bool disableNodeFieldControl)
        {
            // Set control's default style
            SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);

            // Create default sorting comparer
            nodeComparer = new NodeComparer();

            // Column header setting
            gridHeader = new GridHeader();
            // The header's dragging-line events drive the splitter lines. Its column-header events
            // trigger relayout, because the fixed area width and the dynamic scroll range depend
            // on the columns.
            gridHeader.EnableColumnHeaderContextMenuChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_EnableColumnHeaderContextMenuChanged);
            gridHeader.ShowHorizontalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_ShowHorizontalDraggingLine);
            gridHeader.MoveHorizontalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_MoveHorizontalDraggingLine);
            gridHeader.HideHorizontalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_HideHorizontalDraggingLine);
            gridHeader.ShowVerticalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ShowVerticalDraggingLine);
            gridHeader.MoveVerticalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(GridHeader_MoveVerticalDraggingLine);
            gridHeader.HideVerticalDraggingLine += new System.EventHandler<GridHeaderEventArgs>(GridHeader_HideVerticalDraggingLine);

            gridHeader.ColumnHeaderAdded += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeader_Added);
            gridHeader.ColumnHeaderRemoved += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeader_Removed);
            gridHeader.ColumnHeaderContextMenuStyleChanged += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeader_ContextMenuStyleChanged);
            gridHeader.ColumnHeaderWidthChanged += new System.EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeader_WidthChanged);
            gridHeader.RowHeightChanged += new System.EventHandler(this.GridHeader_RowHeightChanged);

            // The cancellable field events are wrapped into grid events. The handlers copy Cancel
            // back so that a veto from a grid subscriber stops the header.
            gridHeader.BeforeAddColumnHeaderField += new System.EventHandler<GridHeaderCancelEventArgs>(this.GridHeader_BeforeAddColumnHeaderField);
            gridHeader.BeforeAddRowHeaderField += new System.EventHandler<GridHeaderCancelEventArgs>(GridHeader_BeforeAddRowHeaderField);
            gridHeader.BeforeRemoveColumnHeaderField += new System.EventHandler<GridHeaderCancelEventArgs>(this.GridHeader_BeforeRemoveColumnHeaderField);
            gridHeader.BeforeRemoveRowHeaderField += new System.EventHandler<GridHeaderCancelEventArgs>(GridHeader_BeforeRemoveRowHeaderField);
            gridHeader.CellAdded += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellAdded);
            gridHeader.CellPropertyChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellPropertyChanged);
            gridHeader.CellRemoved += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellRemoved);
            gridHeader.CellStyleAdded += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellStyleAdded);
            gridHeader.CellStylePropertyChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellStylePropertyChanged);
            gridHeader.CellStyleRemoved += new System.EventHandler<GridHeaderEventArgs>(GridHeader_CellStyleRemoved);
            gridHeader.ColumnHeaderFieldAdded += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldAdded);
            gridHeader.ColumnHeaderFieldPropertyChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldPropertyChanged);
            gridHeader.ColumnHeaderFieldRemoved += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldRemoved);
            gridHeader.ColumnHeaderFieldSorted += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldSorted);
            gridHeader.ColumnHeaderFieldMouseUp += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldMouseUp);
            gridHeader.ColumnHeaderFieldQueryMaxLength += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldQueryMaxLength);
            gridHeader.ColumnHeaderFieldWidthChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_ColumnHeaderFieldWidthChanged);

            gridHeader.RowHeaderFieldAdded += new System.EventHandler<GridHeaderEventArgs>(GridHeader_RowHeaderFieldAdded);
            gridHeader.RowHeaderFieldHeightChanged += new System.EventHandler<GridHeaderEventArgs>(GridHeader_RowHeaderFieldHeightChanged);
            gridHeader.RowHeaderFieldRemoved += new System.EventHandler<GridHeaderEventArgs>(GridHeader_RowHeaderFieldRemoved);

            // All three focusable children share one focus handler, which decides the composite
            // focus state.
            gridHeader.GotFocus += new System.EventHandler(Grid_FocusChanged);
            gridHeader.LostFocus += new System.EventHandler(Grid_FocusChanged);
            // TabStop is turned off on every child, so tabbing treats the grid as one stop.
            gridHeader.Style = ColumnHeaderRenderStyle.Vivid;
            gridHeader.TabStop = false;
            Controls.Add(gridHeader);

            // Row header setting
            viewRowHeader = new RowHeader();
            // Row heights are applied to all row fields together. Each height change comes back
            // through RowHeaderHeightChanged and sets the view's NodeHeight.
            viewRowHeader.ApplyFieldHeightChangesToAllFields = true;
            viewRowHeader.AutoAddNewRowHeaderField = false;
            viewRowHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            viewRowHeader.FieldHeightAdjustable = true;
            viewRowHeader.BottomBorderAnchoredToBottomMostField = false;
            viewRowHeader.TabStop = false;
            viewRowHeader.Visible = false;
            // Disables the strip's editing menu entries, leaving clear, copy, cut, delete, insert
            // and paste unavailable from its context menu.
            viewRowHeader.ContextMenu.MenuClearContentEnabled = false;
            viewRowHeader.ContextMenu.MenuCopyEnabled = false;
            viewRowHeader.ContextMenu.MenuCutEnabled = false;
            viewRowHeader.ContextMenu.MenuDeleteEnabled = false;
            viewRowHeader.ContextMenu.MenuInsertEnabled = false;
            viewRowHeader.ContextMenu.MenuPasteEnabled = false;
            // Row drags in the strip reuse the horizontal splitter line; its position is shifted
            // below the column header in Grid_MoveHorizontalDraggingLine.
            viewRowHeader.AutoAddRowHeaderFieldChanged += new System.EventHandler(ViewRowHeader_AutoAddRowHeaderFieldChanged);
            viewRowHeader.ShowDraggingLine += new System.EventHandler<RowHeaderEventArgs>(Grid_ShowHorizontalDraggingLine);
            viewRowHeader.MoveDraggingLine += new System.EventHandler<RowHeaderEventArgs>(Grid_MoveHorizontalDraggingLine);
            viewRowHeader.HideDraggingLine += new System.EventHandler<RowHeaderEventArgs>(Grid_HideHorizontalDraggingLine);
            viewRowHeader.BeforeAddRowHeaderField += new System.EventHandler<RowHeaderFieldCancelEventArgs>(ViewRowHeader_BeforeAddRowHeaderField);
            viewRowHeader.BeforeRemoveRowHeaderField += new System.EventHandler<RowHeaderFieldCancelEventArgs>(ViewRowHeader_BeforeRemoveRowHeaderField);
            viewRowHeader.RowHeaderFieldHeightChanged += new System.EventHandler<RowHeaderFieldEventArgs>(ViewRowHeader_RowHeaderFieldHeightChanged);
            viewRowHeader.RowHeaderHeightChanged += new System.EventHandler<RowHeaderEventArgs>(ViewRowHeader_RowHeightChanged);
            viewRowHeader.GotFocus += new System.EventHandler(Grid_FocusChanged);
            viewRowHeader.LostFocus += new System.EventHandler(Grid_FocusChanged);
            Controls.Add(viewRowHeader);

            // View setting
            if (disableNodeFieldControl)
            {
                view = new View(disableNodeFieldControl);
            }
            else
            {
                view = new View();
            }
            view.BorderStyle = System.Windows.Forms.BorderStyle.None;
            view.Active = true;
            // Gives the view the header so it can read column layout. This is why the header is
            // created first.
            view.GridHeader = gridHeader;
            view.EndLoad += new System.EventHandler(View_EndLoad);
            view.GotFocus += new System.EventHandler(Grid_FocusChanged);
            view.LostFocus += new System.EventHandler(Grid_FocusChanged);
            view.NodeChanged += new System.EventHandler<ViewEventArgs>(View_NodeChanged);
            Controls.Add(view);

            // Handle View events
            view.NodeAdded += new System.EventHandler<ViewEventArgs>(View_NodeAdded);
            // Events that change how many rows are shown each lead to SetGridControlSize, because
            // the vertical range is the visible node count minus the rows that fit.
            view.NodeCleared += new System.EventHandler(View_NodeCleared);
            view.NodeFiltered += new System.EventHandler(View_NodeFiltered);
            view.NodeExpansionChanged += new System.EventHandler(View_NodeExpansionChanged);
            view.NodeRemoved += new System.EventHandler<ViewEventArgs>(View_NodeRemoved);
            view.ScrollDown += new System.EventHandler(View_ScrollDown);
            view.ScrollLeft += new System.EventHandler(View_ScrollLeft);
            view.ScrollRight += new System.EventHandler(View_ScrollRight);
            view.ScrollUp += new System.EventHandler(View_ScrollUp);

            // The view's editing and selection notifications are re-raised as grid events.
            // Cancellable ones copy Cancel back.
            view.BeforeNodeFieldCheckedChange += new System.EventHandler<ViewCancelEventArgs>(View_BeforeNodeFieldCheckedChange);
            view.BeforeNodeFieldValueChange += new System.EventHandler<ViewCancelEventArgs>(View_BeforeNodeFieldValueChange);
            view.BeforeSelectedNodeFieldChange += new System.EventHandler<ViewCancelEventArgs>(View_BeforeSelectedNodeFieldChange);
            view.BeforeShowNodeFieldControl += new System.EventHandler<NodeFieldControlEventArgs>(View_BeforeShowNodeFieldControl);
            view.NodeFieldButtonClick += new System.EventHandler(View_NodeFieldButtonClick);
            view.NodeFieldCheckedChanged += new System.EventHandler<ViewEventArgs>(View_NodeFieldCheckedChanged);
            view.NodeFieldDateTimePickerValueChanged += new System.EventHandler(View_NodeFieldDateTimePickerValueChanged);
            view.NodeFieldDropButtonClick += new System.EventHandler(View_NodeFieldDropButtonClick);
            view.NodeFieldKeyDown += new System.Windows.Forms.KeyEventHandler(View_NodeFieldKeyDown);
            view.NodeFieldComboBoxSelectedIndexChanged += new System.EventHandler(View_NodeFieldComboBoxSelectedIndexChanged);
            view.NodeFieldGridTextBoxSelectedItemChanged += new System.EventHandler<ViewEventArgs>(View_NodeFieldGridTextBoxSelectedItemChanged);
            view.NodeFieldGridTextBoxGotFocus += new System.EventHandler(View_NodeFieldGridTextBoxGotFocus);
            view.NodeFieldGridTextBoxLostFocus += new System.EventHandler(View_NodeFieldGridTextBoxLostFocus);
            view.NodeFieldGridTextBoxTextChanged += new System.EventHandler(View_NodeFieldGridTextBoxTextChanged);
            view.NodeFieldValueChanged += new System.EventHandler<ViewEventArgs>(View_NodeFieldValueChanged);
            view.SelectedNodeChanged += new System.EventHandler<ViewEventArgs>(View_SelectedNodeChanged);
            view.SelectedNodeFieldChanged += new System.EventHandler<ViewEventArgs>(View_SelectedNodeFieldChanged);
            view.TopMostVisibleNodeIndexChanged += new System.EventHandler(View_TopMostVisibleNodeIndexChanged);

            // Create splitters
            hSplitter = new Splitter();
            // The splitters stay hidden as controls. Visibility of the line is driven through
            // ShowDraggingLine by the drag handlers.
            hSplitter.ShowDraggingLine = false;
            hSplitter.Parent = this;
            hSplitter.TabStop = false;
            hSplitter.Visible = false;
            Controls.Add(hSplitter);
            vSplitter = new Splitter();
            vSplitter.ShowDraggingLine = false;
            vSplitter.Parent = this;
            vSplitter.TabStop = false;
            vSplitter.Visible = false;
            Controls.Add(vSplitter);

            // Create the horizontal scroll bar for the dynamic column headers
            hScrollBarForDynamic = new System.Windows.Forms.HScrollBar();
            hScrollBarForDynamic.Minimum = 0;
            // Starts with LargeChange at the small step. SetGridControlSizePreProcessScrollBar
            // sets the real steps once the dynamic columns overflow.
            hScrollBarForDynamic.LargeChange = HORIZONTAL_SCROLL_SMALLCHANGE;
            hScrollBarForDynamic.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            hScrollBarForDynamic.TabStop = false;
            hScrollBarForDynamic.Visible = false;
            hScrollBarForDynamic.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollBarForDynamic_Scroll);
            Controls.Add(hScrollBarForDynamic);

            // Create the horizontal scroll bar for the fixed column headers
            hScrollBarForFixed = new System.Windows.Forms.HScrollBar();
            // The fixed bar keeps both steps at one unit, so each click moves the header and view
            // by one factor.
            hScrollBarForFixed.Minimum = 0;
            hScrollBarForFixed.SmallChange = HORIZONTAL_SCROLL_SMALLCHANGE;
            hScrollBarForFixed.LargeChange = HORIZONTAL_SCROLL_SMALLCHANGE;
            hScrollBarForFixed.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            hScrollBarForFixed.TabStop = false;
            hScrollBarForFixed.Visible = false;
            hScrollBarForFixed.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollBarForFixed_Scroll);
            Controls.Add(hScrollBarForFixed);

            // Creat the vertical scroll bar
            vScrollBar = new System.Windows.Forms.VScrollBar();
            vScrollBar.Minimum = 0;
            // Starts like the dynamic bar. The large step and the extra Maximum are applied once
            // rows overflow.
            vScrollBar.LargeChange = VERTICAL_SCROLL_SMALLCHANGE;
            vScrollBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vScrollBar.TabStop = false;
            vScrollBar.Visible = false;

            // Only the vertical bar's Scroll event moves the view directly. The horizontal bars
            // move the header, and the view follows through its Left or its refresh.
            vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VScrollBar_Scroll);
            Controls.Add(vScrollBar);

            // Add user interface event handler
            Paint += new System.Windows.Forms.PaintEventHandler(this.Grid_Paint);
            Resize += new System.EventHandler(this.Grid_Resize);
            ParentChanged += new System.EventHandler(this.Grid_ParentChanged);

            // Border
            borderColor = Color.FromKnownColor(KnownColor.ControlDark);
            // Starts as FixedSingle while the strips are added with ControlDark; later changes go
            // through BorderColor and BorderStyle.
            borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bottomBorder = new Control();
            bottomBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
            bottomBorder.TabStop = false;
            leftBorder = new Control();
            leftBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
            leftBorder.TabStop = false;
            rightBorder = new Control();
            rightBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
            rightBorder.TabStop = false;
            Controls.Add(bottomBorder);
            Controls.Add(leftBorder);
            Controls.Add(rightBorder);

            // Default grid setting
            BackColor = Color.FromKnownColor(KnownColor.Window);
            // Filling the parent means a parent change or a resize of the parent leads to
            // Grid_Resize, which runs the whole layout chain.
            Dock = System.Windows.Forms.DockStyle.Fill;

            // Layout Grid
            LayoutGrid();

            // Layout Grid Border
            LayoutGridBorder();
        }

        /// <summary>
        ///  Layout the Grid
        /// </summary>
        private void LayoutGrid()
        {
            // If Grid control has no parent, no point in continuing the process
            if (this.Parent == null)
            {
                return;
            }

            // Places the header, the vertical bar and the row header at the border inset. With
            // FixedSingle and a control 400 wide whose bar is 17 wide, the bar sits at Left 382
            // and the header at (1, 1).
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    gridHeader.Top = 2;
                    gridHeader.Left = 2;

                    vScrollBar.Top = 2;
                    vScrollBar.Left = this.Width - this.vScrollBar.Width - 2;

                    viewRowHeader.Left = 2;
                    // The row header sits directly under the header. This reads the header's
                    // current Height, which SetGridControlSize only updates afterwards, so a
                    // header height change lands here on the following pass.
                    viewRowHeader.Top = gridHeader.Top + gridHeader.Height;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    gridHeader.Top = 1;
                    gridHeader.Left = 1;

                    vScrollBar.Top = 1;
                    vScrollBar.Left = this.Width - this.vScrollBar.Width - 1;

                    viewRowHeader.Left = 1;
                    viewRowHeader.Top = gridHeader.Top + gridHeader.Height;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    gridHeader.Top = 0;
                    gridHeader.Left = 0;

                    vScrollBar.Top = 0;
                    vScrollBar.Left = this.Width - this.vScrollBar.Width;

                    viewRowHeader.Left = 0;
                    viewRowHeader.Top = gridHeader.Top + gridHeader.Height;
                    break;
            }
            // Sizes come last because they depend on the positions set above.
            SetGridControlSize();
        }

        /// <summary>
        ///  Layout the boder of the Grid
        /// </summary>
        private void LayoutGridBorder()
        {
            // Each strip is as thick as the border inset, and all sit flush to their edge. For
            // None they become zero-thick strips at the far edges, which keeps them present but
            // invisible.
            switch (borderStyle)
            {
                case BorderStyle.Fixed3D:
                    bottomBorder.Left = 0;
                    bottomBorder.Top = this.Height - 2;
                    bottomBorder.Width = this.Width;
                    bottomBorder.Height = 2;
                    leftBorder.Left = 0;
                    leftBorder.Top = 0;
                    leftBorder.Width = 2;
                    leftBorder.Height = this.Height;
                    rightBorder.Left = this.Width - 2;
                    rightBorder.Top = 0;
                    rightBorder.Width = 2;
                    rightBorder.Height = this.Height;
                    break;
                case BorderStyle.FixedSingle:
                    bottomBorder.Left = 0;
                    bottomBorder.Top = this.Height - 1;
                    bottomBorder.Width = this.Width;
                    bottomBorder.Height = 1;
                    leftBorder.Left = 0;
                    leftBorder.Top = 0;
                    leftBorder.Width = 1;
                    leftBorder.Height = this.Height;
                    rightBorder.Left = this.Width - 1;
                    rightBorder.Top = 0;
                    rightBorder.Width = 1;
                    rightBorder.Height = this.Height;
                    break;
                case BorderStyle.None:
                    bottomBorder.Left = 0;
                    bottomBorder.Top = this.Height;
                    bottomBorder.Width = this.Width;
                    bottomBorder.Height = 0;
                    leftBorder.Left = 0;
                    leftBorder.Top = 0;
                    leftBorder.Width = 0;
                    leftBorder.Height = this.Height;
                    rightBorder.Left = this.Width;
                    rightBorder.Top = 0;
                    rightBorder.Width = 0;
                    rightBorder.Height = this.Height;
                    break;
            }
            // Anchors let the strips follow later resizes. Grid_Resize also re-runs this method,
            // which sets their sizes again.
            bottomBorder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            leftBorder.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            rightBorder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Brought to the front on every call, so strips stay above children that other layout
            // steps also bring forward.
            bottomBorder.BringToFront();
            leftBorder.BringToFront();
            rightBorder.BringToFront();
        }

        private void LayoutGridHScrollBar()
        {
            // If Grid control has no parent, no point in continuing the process
            if (this.Parent == null)
            {
                return;
            }

            // The fixed bar is shown only when the fixed area, which includes the index and tree
            // columns, is wider than the whole control. SetGridControlSize later sets a range for
            // it but not its visibility.
            int fixedColumnHeaderWidth = (int)gridHeader.GetIndexTreeFixedAreaWidth();
            if (fixedColumnHeaderWidth > this.Width)
            {
                hScrollBarForFixed.Visible = true;
            }
            else
            {
                hScrollBarForFixed.Visible = false;
            }

            // The Fixed Column Area
            switch (borderStyle)
            {
                case BorderStyle.Fixed3D:
                    hScrollBarForFixed.Left = 2;
                    hScrollBarForFixed.Top = this.Height - hScrollBarForFixed.Height - 2;

                    // The dynamic bar starts right after the fixed area, so it spans only the
                    // scrolling columns. Its width is set in SetGridControlSizeVScrollBar.
                    hScrollBarForDynamic.Left = fixedColumnHeaderWidth + 2;
                    hScrollBarForDynamic.Top = this.Height - hScrollBarForDynamic.Height - 2;
                    break;
                case BorderStyle.FixedSingle:
                    hScrollBarForFixed.Left = 1;
                    hScrollBarForFixed.Top = this.Height - hScrollBarForFixed.Height - 1;

                    hScrollBarForDynamic.Left = fixedColumnHeaderWidth + 1;
                    hScrollBarForDynamic.Top = this.Height - hScrollBarForDynamic.Height - 1;
                    break;
                case BorderStyle.None:
                    hScrollBarForFixed.Left = 0;
                    hScrollBarForFixed.Top = this.Height - hScrollBarForFixed.Height;

                    hScrollBarForDynamic.Left = fixedColumnHeaderWidth;
                    hScrollBarForDynamic.Top = this.Height - hScrollBarForDynamic.Height;
                    break;
            }
        }

        /// <summary>
        /// After a resize or widening leaves empty space right of the dynamic columns while they
        /// are scrolled, this pulls them back. It raises the offset one unit at a time toward 0.
        /// The loop body runs at least once and stops when the gap is under 25 or the offset
        /// reaches 0. The bar is then moved to its last reachable value, and the columns are relaid
        /// out from the leftmost visible one.
        /// </summary>
        private void SetDynamicColumnHeadersHorizontalOffset()
        {
            if (
                gridHeader.GetVisibleDynamicAreaActualWidth() < this.Width - gridHeader.GetIndexTreeFixedAreaActualWidth()
                && gridHeader.dynamicColumnHeadersHorizontalOffset < 0
                )
            {
                do
                {
                    gridHeader.dynamicColumnHeadersHorizontalOffset++;

                } while (
                    gridHeader.GetVisibleDynamicAreaActualWidth() < this.Width - gridHeader.GetIndexTreeFixedAreaActualWidth() - 25
                    && gridHeader.dynamicColumnHeadersHorizontalOffset < 0
                    );

                // Maximum - LargeChange + SmallChange is the highest Value a WinForms bar can
                // reach by the user. With Maximum 40, LargeChange 20 and SmallChange 1 that is 21.
                hScrollBarForDynamic.Value = hScrollBarForDynamic.Maximum - hScrollBarForDynamic.LargeChange + hScrollBarForDynamic.SmallChange;
                gridHeader.LayoutColumns(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);
                gridHeader.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);
                gridHeader.Refresh();
                view.Refresh();
            }
        }

        /// <summary>
        ///  Set grid sizes
        /// </summary>
        private void SetGridControlSize()
        {
            // The header height is the row fields' total height truncated to int, plus the column
            // height, plus one. Totals of 20.6 and 24 give 45. The view and the row header take
            // their tops from this.
            gridHeader.Height = (int)(gridHeader.RowHeaderFields.TotalFieldHeight()) + gridHeader.ColumnHeight + 1;
            viewRowHeader.Width = viewRowHeaderWidth;

            // Counter for later use
            int fixedColumnHeaderWidth = 0;
            // Filled by reference by the fixed-bar step and then passed to the vertical-bar step,
            // so both use the same measurement.
            int roundedFixedColumnHeaderWidth = 0;

            // Calculate view's window rect.
            view.Top = gridHeader.Top + gridHeader.Height;

            view.Left = gridHeader.Left;

            // Set HScrollBarForFixedColumnHeader
            SetGridControlSizeHScrollBarForFixedColumnHeader(ref roundedFixedColumnHeaderWidth, ref fixedColumnHeaderWidth);

            // Both passes read the scroll bars' Visible flags as they stood before this layout,
            // because this method sets those flags only in its last two lines.
            SetGridControlSizePreProcessScrollBar();

            // Must call again to distribute all composite area of grid.
            SetGridControlSizePreProcessScrollBar();

            // Set VScrollBar
            SetGridControlSizeVScrollBar(roundedFixedColumnHeaderWidth, fixedColumnHeaderWidth);

            // Set HScrollBarForDynamicColumnHeader
            SetGridControlSizeHScrollBarForDynamicColumnHeader();

            // Show the scroll bars only when they can scroll.
            vScrollBar.Visible = vScrollBar.Maximum > 0;
            // Maximum is either 0 or already includes the large step, so a bar is shown exactly
            // when its content overflows.
            hScrollBarForDynamic.Visible = hScrollBarForDynamic.Maximum > 0;
        }

        /// <summary>
        /// Gives the view and the row header the height left after the header, the border insets
        /// and any horizontal bar. With FixedSingle, height 300, header 45 and a visible 17-pixel
        /// dynamic bar: 300 - 45 - 17 - 2 = 236.
        /// </summary>
        private void SetGridControlSizeHScrollBarForDynamicColumnHeader()
        {
            // HScrollbar:
            if (hScrollBarForDynamic.Maximum > 0)
            {
                hScrollBarForDynamic.BringToFront();
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        // This branch reads the bar's Visible flag from the previous layout,
                        // because SetGridControlSize updates it only after this call.
                        vScrollBar.Height = this.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2 - 2;
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2 - 2;
                        viewRowHeader.Height = view.Height;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        vScrollBar.Height = this.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2;
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2;
                        viewRowHeader.Height = view.Height;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        vScrollBar.Height = this.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0);
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0);
                        viewRowHeader.Height = view.Height;
                        break;
                }
            }
            else
            {
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        vScrollBar.Height = this.Height - 2 - 2;
                        // With no dynamic overflow, the vertical bar takes the full inner height.
                        // The view subtracts the fixed bar when that one is shown.
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForFixed.Visible ? hScrollBarForFixed.Height : 0) - 2 - 2;
                        viewRowHeader.Height = view.Height;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        vScrollBar.Height = this.Height - 2;
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForFixed.Visible ? hScrollBarForFixed.Height : 0) - 2;
                        viewRowHeader.Height = view.Height;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        vScrollBar.Height = this.Height;
                        view.Height = this.Height - gridHeader.Height - (hScrollBarForFixed.Visible ? hScrollBarForFixed.Height : 0);
                        viewRowHeader.Height = view.Height;
                        break;
                }
            }
        }

        /// <summary>
        /// Produces two widths for later steps. The rounded width is (w + 5) / 5 * 5: 123 gives
        /// 125, and 125 gives 130, so a width that is already a multiple still gains a step.
        /// </summary>
        private void SetGridControlSizeHScrollBarForFixedColumnHeader(ref int roundedFixedColumnHeaderWidth, ref int fixedColumnHeaderWidth)
        {
            fixedColumnHeaderWidth = (int)gridHeader.GetIndexTreeFixedAreaWidth();

            // Use this value to round up HScrollBarForFixedColumnHeader's actual width to an integer multiple of HORIZONTAL_SCROLL_FACTOR
            roundedFixedColumnHeaderWidth = (fixedColumnHeaderWidth + HORIZONTAL_SCROLL_FACTOR) / HORIZONTAL_SCROLL_FACTOR * HORIZONTAL_SCROLL_FACTOR;

            if (this.Width <= fixedColumnHeaderWidth)
            {
                // The range is the overflow divided by the factor, rounded up. For a 230-wide
                // fixed area in a 200-wide control the overflow of 30 gives 6, and an overflow of
                // 32 gives 7.
                hScrollBarForFixed.Maximum = hScrollBarForFixed.Minimum + (fixedColumnHeaderWidth - this.Width) / HORIZONTAL_SCROLL_FACTOR + ((fixedColumnHeaderWidth - this.Width) % HORIZONTAL_SCROLL_FACTOR == 0 ? 0 : 1);
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        hScrollBarForFixed.Width = this.Width - 4;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        hScrollBarForFixed.Width = this.Width - 2;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        hScrollBarForFixed.Width = this.Width;
                        break;
                }
            }
            else
            {
                // No overflow means an empty range. The bar is then only as wide as the fixed
                // area.
                hScrollBarForFixed.Maximum = hScrollBarForFixed.Minimum;
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        hScrollBarForFixed.Width = fixedColumnHeaderWidth - 4;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        hScrollBarForFixed.Width = fixedColumnHeaderWidth - 2;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        hScrollBarForFixed.Width = fixedColumnHeaderWidth;
                        break;
                }
            }

            // Replays the scroll handler so that the header and view Left are recomputed against
            // the new widths. When the bar's Value is above zero, the replayed position is Value -
            // 1; otherwise it is 0. The bar's own Value is not changed here.
            if (hScrollBarForFixed.Value > 0)
            {
                HScrollBarForFixed_Scroll(hScrollBarForFixed, new ScrollEventArgs(ScrollEventType.SmallIncrement, hScrollBarForFixed.Value - 1));
            }
            else
            {
                HScrollBarForFixed_Scroll(hScrollBarForFixed, new ScrollEventArgs(ScrollEventType.SmallIncrement, 0));
            }
        }

        /// <summary>
        /// Sets the widths of the header, the view and the dynamic bar. The header and the view are
        /// never narrower than the rounded fixed area. The dynamic bar gets what remains right of
        /// the fixed area: with FixedSingle, width 400, a visible 17-pixel bar and a fixed area of
        /// 120, that is 400 - 17 - 2 - 120 = 261.
        /// </summary>
        private void SetGridControlSizeVScrollBar(int roundedFixedColumnHeaderWidth, int fixedColumnHeaderWidth)
        {
            // The width available to the header and the view never drops below the rounded fixed area width
            int areaWidth = this.Width <= roundedFixedColumnHeaderWidth ? roundedFixedColumnHeaderWidth : this.Width;

            // Decided by the range just computed, not by Visible, so the widths already reserve
            // room for a bar that is shown at the end of this pass.
            if (vScrollBar.Maximum > 0)
            {
                vScrollBar.BringToFront();
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        gridHeader.Width = areaWidth - vScrollBar.Width - 2;
                        // The header and the view subtract the inset once, since they start at the
                        // left inset. The dynamic bar subtracts both insets because its width is
                        // measured from the control edge.
                        hScrollBarForDynamic.Width = this.Width - vScrollBar.Width - 4 - fixedColumnHeaderWidth;
                        view.Width = areaWidth - vScrollBar.Width - 2;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        gridHeader.Width = areaWidth - vScrollBar.Width - 1;
                        hScrollBarForDynamic.Width = this.Width - vScrollBar.Width - 2 - fixedColumnHeaderWidth;
                        view.Width = areaWidth - vScrollBar.Width - 1;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        gridHeader.Width = areaWidth - vScrollBar.Width;
                        hScrollBarForDynamic.Width = this.Width - vScrollBar.Width - fixedColumnHeaderWidth;
                        view.Width = areaWidth - vScrollBar.Width;
                        break;
                }
            }
            else
            {
                switch (borderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        gridHeader.Width = areaWidth - 2;
                        hScrollBarForDynamic.Width = this.Width - 4 - fixedColumnHeaderWidth;
                        view.Width = areaWidth - 2;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        gridHeader.Width = areaWidth - 1;
                        hScrollBarForDynamic.Width = this.Width - 2 - fixedColumnHeaderWidth;
                        view.Width = areaWidth - 1;
                        break;
                    case System.Windows.Forms.BorderStyle.None:
                        gridHeader.Width = areaWidth;
                        hScrollBarForDynamic.Width = this.Width - fixedColumnHeaderWidth;
                        view.Width = areaWidth;
                        break;
                }
            }
        }

        /// <summary>
        /// Works out the view's usable area and turns it into both scroll ranges. With FixedSingle,
        /// width 400, a 40-pixel row header shown and a 17-pixel vertical bar visible, the width is
        /// 341. The header decides how much dynamic overflow that leaves.
        /// </summary>
        private void SetGridControlSizePreProcessScrollBar()
        {
            int viewActualWidth = 0;
            int viewActualHeight = 0;

            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    viewActualWidth = this.Width - (showRowHeader ? viewRowHeader.Width : 0) - (vScrollBar.Visible ? vScrollBar.Width : 0) - 2 - 2;
                    // The height subtracts one more pixel than the border pair for FixedSingle and
                    // Fixed3D. That height decides how many rows count as fully displayed.
                    viewActualHeight = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2 - 3;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    viewActualWidth = this.Width - (showRowHeader ? viewRowHeader.Width : 0) - (vScrollBar.Visible ? vScrollBar.Width : 0) - 2;
                    viewActualHeight = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0) - 2 - 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    viewActualWidth = this.Width - (showRowHeader ? viewRowHeader.Width : 0) - (vScrollBar.Visible ? vScrollBar.Width : 0);
                    viewActualHeight = this.Height - gridHeader.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0);
                    break;
            }

            hScrollBarForDynamic.Maximum = gridHeader.GetHScrollMaxValue(viewActualWidth, HORIZONTAL_SCROLL_FACTOR);
            if (hScrollBarForDynamic.Maximum > 0)
            {
                hScrollBarForDynamic.SmallChange = HORIZONTAL_SCROLL_SMALLCHANGE;
                hScrollBarForDynamic.LargeChange = HORIZONTAL_SCROLL_LARGECHANGE;
                // Adding the large step keeps the overflow fully reachable. A computed range of 30
                // becomes Maximum 50 with LargeChange 20, so the highest reachable value is 31.
                hScrollBarForDynamic.Maximum += HORIZONTAL_SCROLL_LARGECHANGE;
            }

            // The range is the number of visible nodes that do not fit, never negative. 100 nodes
            // with 11 fully shown give 89, which becomes Maximum 99 after the step is added. The
            // reachable top index then ends at 90.
            vScrollBar.Maximum = (view.VisibleNodeCountAll - view.GetFullyDisplayedVisibleNodeCount(viewActualHeight)) < 0 ? 0 : view.VisibleNodeCountAll - view.GetFullyDisplayedVisibleNodeCount(viewActualHeight);
            if (vScrollBar.Maximum > 0)
            {
                vScrollBar.SmallChange = VERTICAL_SCROLL_SMALLCHANGE;
                vScrollBar.LargeChange = VERTICAL_SCROLL_LARGECHANGE;
                vScrollBar.Maximum += VERTICAL_SCROLL_LARGECHANGE;
            }
        }

        /// <summary>
        /// Re-checks all three children instead of trusting which event fired. Focus moving between
        /// children therefore raises no composite event as long as one child reports Focused when
        /// this runs. The view's Active flag is written every time, even without a transition.
        /// </summary>
        private void Grid_FocusChanged(object sender, System.EventArgs e)
        {
            if (gridHeader.Focused || viewRowHeader.Focused || view.Focused)
            {
                if (!focused)
                {
                    focused = true;
                    OnGotFocus(new System.EventArgs());
                }
                view.Active = true;
            }
            else
            {
                if (focused)
                {
                    focused = false;
                    OnLostFocus(new System.EventArgs());
                }
                view.Active = false;
            }
        }

        /// <summary>
        /// The row header strip's drag events share hSplitter with the header's row drags. Hiding
        /// only switches the line off; the splitter keeps its last position.
        /// </summary>
        private void Grid_HideHorizontalDraggingLine(object sender, RowHeaderEventArgs e)
        {
            this.hSplitter.ShowDraggingLine = false;
        }

        private void Grid_MoveHorizontalDraggingLine(object sender, RowHeaderEventArgs e)
        {
            // draggingY from the strip is relative to the strip, which sits under the header, so
            // the header's bottom edge is added.
            this.hSplitter.Top = e.draggingY + gridHeader.Top + gridHeader.Height;
        }

        private void Grid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawGridBorders(e);
        }

        /// <summary>
        /// The first point at which LayoutGrid can run, because it returns early while Parent is
        /// null. The horizontal bars and the border strips are placed in the same pass.
        /// </summary>
        private void Grid_ParentChanged(object sender, System.EventArgs e)
        {
            // Layout Grid here.
            LayoutGrid();
            LayoutGridHScrollBar();
            LayoutGridBorder();
        }

        /// <summary>
        /// Runs the full chain. SetGridControlSize runs twice, once inside LayoutGrid and once
        /// here, the second time after LayoutGridHScrollBar has set the fixed bar's visibility. The
        /// dynamic offset is corrected last, once the final widths are known.
        /// </summary>
        private void Grid_Resize(object sender, System.EventArgs e)
        {
            LayoutGrid();
            LayoutGridHScrollBar();
            LayoutGridBorder();
            SetGridControlSize();
            SetDynamicColumnHeadersHorizontalOffset();
        }

        /// <summary>
        /// The line spans the inner width less the vertical bar when that is shown, and starts at
        /// the left inset. Its top is worked out the same way as in the move handler, so it appears
        /// at the pointer immediately.
        /// </summary>
        private void Grid_ShowHorizontalDraggingLine(object sender, RowHeaderEventArgs e)
        {
            this.hSplitter.ShowDraggingLine = true;
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    this.hSplitter.Left = 2;
                    this.hSplitter.Width = this.Width - (vScrollBar.Visible ? vScrollBar.Width : 0) - 4;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.hSplitter.Left = 1;
                    this.hSplitter.Width = this.Width - (vScrollBar.Visible ? vScrollBar.Width : 0) - 2;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.hSplitter.Left = 0;
                    this.hSplitter.Width = this.Width - (vScrollBar.Visible ? vScrollBar.Width : 0);
                    break;
            }
            this.hSplitter.Top = e.draggingY + gridHeader.Top + gridHeader.Height;
            this.hSplitter.Height = 1;
            this.hSplitter.BringToFront();
        }

        private void GridHeader_HideHorizontalDraggingLine(object sender, GridHeaderEventArgs e)
        {
            this.hSplitter.ShowDraggingLine = false;
        }

        /// <summary>
        /// The header reports DraggingY relative to itself, and the header sits at the border
        /// inset, so the inset is added. This differs from the strip's handler, which adds the
        /// header bottom instead.
        /// </summary>
        private void GridHeader_MoveHorizontalDraggingLine(object sender, GridHeaderEventArgs e)
        {
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    this.hSplitter.Top = e.DraggingY + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.hSplitter.Top = e.DraggingY + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.hSplitter.Top = e.DraggingY;
                    break;
            }
        }

        private void GridHeader_ShowHorizontalDraggingLine(object sender, GridHeaderEventArgs e)
        {
            this.hSplitter.ShowDraggingLine = true;
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    this.hSplitter.Top = e.DraggingY + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.hSplitter.Top = e.DraggingY + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.hSplitter.Top = e.DraggingY;
                    break;
            }
            // Unlike the strip's line, this one always starts at Left 0 and ignores the border
            // inset.
            this.hSplitter.Left = 0;
            this.hSplitter.Height = 1;
            this.hSplitter.Width = this.Width - (vScrollBar.Visible ? vScrollBar.Width : 0);
            this.hSplitter.BringToFront();
        }

        /// <summary>
        /// A new column can change the fixed area width, so the horizontal bars are re-placed
        /// before the sizes and ranges are worked out.
        /// </summary>
        private void GridHeader_ColumnHeader_Added(object sender, GridHeaderEventArgs e)
        {
            LayoutGridHScrollBar();
            SetGridControlSize();
        }

        /// <summary>
        /// Switching to ColumnHeaderManager removes the predefined menu items, and switching to
        /// Default rebuilds them. Other styles leave the menu as it is.
        /// </summary>
        private void GridHeader_ColumnHeader_ContextMenuStyleChanged(object sender, GridHeaderEventArgs e)
        {
            if (e.columnHeader.ContextMenu.Style == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                e.columnHeader.ContextMenu.ClearPredefinedMenuItems();
            }
            if (e.columnHeader.ContextMenu.Style == ColumnHeaderContextMenuStyle.Default)
            {
                e.columnHeader.ContextMenu.BuildPredefinedMenuItems();
            }
        }

        private void GridHeader_ColumnHeader_WidthChanged(object sender, GridHeaderEventArgs e)
        {
            //The dependency structure: GridHeader <-- Grid
            //GridHeader is not aware of HScrollBar, but must know how many fields can be appended to the right
            //so that the column's occupying complete area are both displayed on screen.            
            LayoutGridHScrollBar();

            SetGridControlSize();
        }

        private void GridHeader_ColumnHeader_Removed(object sender, GridHeaderEventArgs e)
        {
            //The dependency structure: GridHeader <-- Grid
            //GridHeader is not aware of HScrollBar, but must know how many fields can be appended to the right
            //so that the column's occupying complete area are both displayed on screen.
            LayoutGridHScrollBar();

            SetGridControlSize();
        }

        /// <summary>
        /// The header's field notifications are forwarded only while MessageBlocked is false. The
        /// index and field come straight from the header's args.
        /// </summary>
        private void GridHeader_ColumnHeaderFieldAdded(object sender, GridHeaderEventArgs e)
        {
            if (ColumnHeaderFieldAdded != null && !MessageBlocked)
            {
                ColumnHeaderFieldAdded(this, new GridEventArgs(this, e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
            }
        }

        private void GridHeader_ColumnHeaderFieldPropertyChanged(object sendr, GridHeaderEventArgs e)
        {
            if (ColumnHeaderFieldPropertyChanged != null && !MessageBlocked)
            {
                ColumnHeaderFieldPropertyChanged(this, new GridEventArgs(this, e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
            }
        }

        /// <summary>
        /// After the header reorders fields in a column, each node's span at that column index is
        /// sorted with a field comparer. The sort covers the full node list, including nodes hidden
        /// by filtering or collapse.
        /// </summary>
        private void GridHeader_ColumnHeaderFieldSorted(object sender, GridHeaderEventArgs e)
        {
            NodeFieldComparer comparer = new NodeFieldComparer();
            foreach (Node node in view.NodesAll)
            {
                node.Spans[e.columnHeaderIndex].Sort(comparer);
            }
        }

        private void GridHeader_ColumnHeaderFieldRemoved(object sender, GridHeaderEventArgs e)
        {
            if (ColumnHeaderFieldRemoved != null && !MessageBlocked)
            {
                ColumnHeaderFieldRemoved(this, new GridEventArgs(this, e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
            }
        }

        /// <summary>
        /// Clicks on fields that do not allow sorting are ignored before any sorting state changes.
        /// </summary>
        private void GridHeader_ColumnHeaderFieldMouseUp(object sender, GridHeaderEventArgs e)
        {
            if (!e.columnHeaderField.AllowSort) return; //此字段不能排序
            // Dynamic headers report their index within the dynamic list, so the fixed count is
            // added to get the span index the comparer expects. With 3 fixed headers, dynamic
            // header 1 becomes span 4.
            if (e.ColumnHeaderZone == ColumnHeaderZone.Dynamic)
            {
                this.nodeComparer = GetSortComparer(e.columnHeader, e.columnHeaderIndex + this.Header.FixedColumnHeaders.Count, e.columnHeaderField, e.columnHeaderFieldIndex) as NodeComparer;
            }
            else
            {
                this.nodeComparer = GetSortComparer(e.columnHeader, e.columnHeaderIndex, e.columnHeaderField, e.columnHeaderFieldIndex) as NodeComparer;
            }

            // The comparer above was built with the state before this toggle. Descending becomes
            // Ascending, and any other state becomes Descending.
            if (sortState != SortState.Descending)
            {
                sortState = SortState.Descending;
            }
            else
            {
                sortState = SortState.Ascending;
            }
            DoSort();
        }

        /// <summary>
        /// Asks the view for the longest content in the column so the header can size the field. If
        /// the tree header also reports the Fixed or Dynamic zone, the zone branch below overwrites
        /// the tree length.
        /// </summary>
        private void GridHeader_ColumnHeaderFieldQueryMaxLength(object sender, GridHeaderEventArgs e)
        {
            if (e.columnHeader == this.gridHeader.TreeColumnHeader)
            {
                e.ColumnHeaderFieldContentMaxLength = view.GetNodeContentMaxLength();
            }
            if (e.ColumnHeaderZone == ColumnHeaderZone.Fixed)
            {
                e.ColumnHeaderFieldContentMaxLength = view.GetNodeFieldContentMaxLength(e.columnHeaderIndex, e.columnHeaderFieldIndex);
            }
            if (e.ColumnHeaderZone == ColumnHeaderZone.Dynamic)
            {
                // Dynamic indexes are offset by the fixed list count carried in the args, giving
                // the node span index the view uses.
                e.ColumnHeaderFieldContentMaxLength = view.GetNodeFieldContentMaxLength(e.FixedListColumnCount + e.columnHeaderIndex, e.columnHeaderFieldIndex);
            }
        }

        /// <summary>
        /// If a field other than the selected one is resized, the in-place editor is hidden because
        /// its position is stale.
        /// </summary>
        private void GridHeader_ColumnHeaderFieldWidthChanged(object sender, GridHeaderEventArgs e)
        {
            if (e.columnHeaderIndex != view.SelectedGridHeaderColumnIndex || e.columnHeaderFieldIndex != view.SelectedNodeFieldIndex)
            {
                view.HideNodeFieldControl();
            }
            else
            {
                // Resizing the selected field keeps the editor open and gives it the field width
                // minus one, truncated: a width of 80.0 gives 79.
                view.SetNodeFieldControlWidth((int)e.columnHeaderField.Width - 1);
            }

            if (ColumnHeaderFieldWidthChanged != null && !MessageBlocked)
            {
                ColumnHeaderFieldWidthChanged(this, new GridEventArgs(this, e.columnHeader, e.columnHeaderField, e.ColumnHeaderFieldIndex));
            }
        }

        private void GridHeader_EnableColumnHeaderContextMenuChanged(object sender, GridHeaderEventArgs e)
        {
            if (EnableColumnHeaderContextMenuChanged != null)
            {
                EnableColumnHeaderContextMenuChanged(this, new GridEventArgs(this, e.columnHeader));
            }
        }

        private void GridHeader_RowHeaderFieldAdded(object sender, GridHeaderEventArgs e)
        {
            if (RowHeaderFieldAdded != null && !MessageBlocked)
            {
                RowHeaderFieldAdded(this, new GridEventArgs(this, e.rowHeader, e.rowHeaderField, e.ColumnHeaderFieldIndex));
            }
        }

        private void GridHeader_RowHeaderFieldHeightChanged(object sender, GridHeaderEventArgs e)
        {
            if (RowHeaderFieldHeightChanged != null && !MessageBlocked)
            {
                RowHeaderFieldHeightChanged(this, new GridEventArgs(this, e.rowHeader, e.rowHeaderField, e.RowHeaderFieldIndex));
            }
        }

        private void GridHeader_RowHeaderFieldRemoved(object sender, GridHeaderEventArgs e)
        {
            if (RowHeaderFieldRemoved != null && !MessageBlocked)
            {
                RowHeaderFieldRemoved(this, new GridEventArgs(this, e.rowHeader, e.rowHeaderField, e.RowHeaderFieldIndex));
            }
        }

        /// <summary>
        /// A header row-height change moves everything below the header, so a full LayoutGrid runs.
        /// Because the row header's top is set before SetGridControlSize updates the header height,
        /// the new height reaches the strip's position on the next layout pass.
        /// </summary>
        private void GridHeader_RowHeightChanged(object sender, System.EventArgs e)
        {
            LayoutGrid();
        }

        /// <summary>
        /// Left empty. The vertical line appears through the move handler, which sets
        /// ShowDraggingLine on each move.
        /// </summary>
        private void GridHeader_ShowVerticalDraggingLine(object sender, GridHeaderEventArgs e)
        {
        }

        private void GridHeader_MoveVerticalDraggingLine(object sender, GridHeaderEventArgs e)
        {
            this.vSplitter.ShowDraggingLine = true;

            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    // Converts the header-relative drag position to grid coordinates. It adds the
                    // header's Left, which is negative while the fixed bar is scrolled, the row
                    // header width when that strip is shown, and the inset. With FixedSingle,
                    // header Left 1, draggingX 150 and a 40-wide row header, the line is at 192.
                    this.vSplitter.Left = gridHeader.Left + e.draggingX + (this.showRowHeader ? this.viewRowHeader.Width : 0) + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.vSplitter.Left = gridHeader.Left + e.draggingX + (this.showRowHeader ? this.viewRowHeader.Width : 0) + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.vSplitter.Left = gridHeader.Left + e.draggingX + (this.showRowHeader ? this.viewRowHeader.Width : 0);
                    break;
            }
            this.vSplitter.Top = 0;
            // The line runs from the top down to the dynamic bar if that bar is shown, covering
            // the header and the view.
            this.vSplitter.Height = this.Height - (hScrollBarForDynamic.Visible ? hScrollBarForDynamic.Height : 0);
            this.vSplitter.Width = 1;
            this.vSplitter.BringToFront();
        }

        private void GridHeader_HideVerticalDraggingLine(object sender, GridHeaderEventArgs e)
        {
            this.vSplitter.ShowDraggingLine = false;
        }

        /// <summary>
        /// The grid builds its own cancel args, so a subscriber sees the grid as sender. The result
        /// is copied into the header's args, which the header reads after raising. When
        /// MessageBlocked is true nothing is raised and the header's default stands.
        /// </summary>
        private void GridHeader_BeforeAddColumnHeaderField(object sender, GridHeaderCancelEventArgs e)
        {
            if (BeforeAddColumnHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this,
                    e.columnHeader,
                    e.columnHeaderField,
                    e.columnHeaderFieldIndex);
                BeforeAddColumnHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void GridHeader_BeforeAddRowHeaderField(object sender, GridHeaderCancelEventArgs e)
        {
            if (BeforeAddRowHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.rowHeader, e.rowHeaderField, e.rowHeaderFieldIndex);
                BeforeAddRowHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void GridHeader_BeforeRemoveColumnHeaderField(object sender, GridHeaderCancelEventArgs e)
        {
            if (BeforeRemoveColumnHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex);
                BeforeRemoveColumnHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void GridHeader_BeforeRemoveRowHeaderField(object sender, GridHeaderCancelEventArgs e)
        {
            if (BeforeRemoveRowHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.rowHeader, e.rowHeaderField, e.rowHeaderFieldIndex);
                BeforeRemoveRowHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        /// <summary>
        /// The six cell and cell-style handlers forward the header's matrix and cell or style
        /// unchanged, gated on MessageBlocked.
        /// </summary>
        private void GridHeader_CellAdded(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellAdded != null && !MessageBlocked)
            {
                this.HeaderCellAdded(this, new GridEventArgs(this, e.cellMatrix, e.cell));
            }
        }

        private void GridHeader_CellPropertyChanged(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellPropertyChanged != null && !MessageBlocked)
            {
                this.HeaderCellPropertyChanged(this, new GridEventArgs(this, e.cellMatrix, e.cell));
            }
        }

        private void GridHeader_CellRemoved(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellRemoved != null && !MessageBlocked)
            {
                this.HeaderCellRemoved(this, new GridEventArgs(this, e.cellMatrix, e.cell));
            }
        }

        private void GridHeader_CellStyleAdded(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellStyleAdded != null && !MessageBlocked)
            {
                this.HeaderCellStyleAdded(this, new GridEventArgs(this, e.cellMatrix, e.cellStyle));
            }
        }

        private void GridHeader_CellStylePropertyChanged(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellStylePropertyChanged != null && !MessageBlocked)
            {
                this.HeaderCellStylePropertyChanged(this, new GridEventArgs(this, e.cellMatrix, e.cellStyle));
            }
        }

        private void GridHeader_CellStyleRemoved(object sender, GridHeaderEventArgs e)
        {
            if (this.HeaderCellStyleRemoved != null && !MessageBlocked)
            {
                this.HeaderCellStyleRemoved(this, new GridEventArgs(this, e.cellMatrix, e.cellStyle));
            }
        }

        /// <summary>
        /// Moves only the dynamic columns. HScroll carries the bar's new value in scroll units.
        /// </summary>
        private void HScrollBarForDynamic_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            SetHScrollValuePostProcess(e.NewValue, HORIZONTAL_SCROLL_FACTOR);

            if (HScroll != null) HScroll(this, new GridScrollEventArgs(e.NewValue));
        }

        /// <summary>
        /// Slides the header and the view left together by the requested number of factor units.
        /// The slide is capped at the distance between the inner width and the rounded fixed width.
        /// With FixedSingle, width 200 and a fixed area of 230 (rounded 235), the cap is 37. A
        /// value of 4 asks for 20, so both Left values become -19.
        /// </summary>
        private void HScrollBarForFixed_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int fixedColumnHeaderWidth = (int)gridHeader.GetIndexTreeFixedAreaWidth();
            int roundedFixedColumnHeaderWidth = (fixedColumnHeaderWidth + HORIZONTAL_SCROLL_FACTOR) / HORIZONTAL_SCROLL_FACTOR * HORIZONTAL_SCROLL_FACTOR;
            int offset = 0;
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    // Math.Abs makes the cap positive whether the fixed area is narrower or wider
                    // than the control.
                    offset = Math.Min(
                        Math.Abs(
                           Width - 4 - roundedFixedColumnHeaderWidth
                        )
                        ,
                        (e.NewValue - hScrollBarForFixed.Minimum) * HORIZONTAL_SCROLL_FACTOR
                    );
                    gridHeader.Left = -offset + 2;
                    view.Left = -offset + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    offset = Math.Min(
                        Math.Abs(
                            Width - 2 - roundedFixedColumnHeaderWidth
                        )
                        ,
                        (e.NewValue - hScrollBarForFixed.Minimum) * HORIZONTAL_SCROLL_FACTOR
                    );
                    gridHeader.Left = -offset + 1;
                    view.Left = -offset + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    offset = Math.Min(
                        Math.Abs(
                            Width - roundedFixedColumnHeaderWidth
                        )
                        ,
                        (e.NewValue - hScrollBarForFixed.Minimum) * HORIZONTAL_SCROLL_FACTOR
                    );
                    gridHeader.Left = -offset;
                    view.Left = -offset;
                    break;
            }
        }

        /// <summary>
        /// Re-raised with args that carry only the grid; the new setting is read from the row
        /// header strip.
        /// </summary>
        private void ViewRowHeader_AutoAddRowHeaderFieldChanged(object sender, System.EventArgs e)
        {
            if (AutoAddRowHeaderFieldChanged != null)
            {
                AutoAddRowHeaderFieldChanged(this, new GridEventArgs(this));
            }
        }

        /// <summary>
        /// The strip's cancellable row-field events feed the same grid events as the header's row
        /// fields. Cancel is copied back the same way.
        /// </summary>
        private void ViewRowHeader_BeforeAddRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            if (BeforeAddRowHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.RowHeader, e.Field, e.FieldIndex);
                BeforeAddRowHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void ViewRowHeader_BeforeRemoveRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            if (BeforeRemoveRowHeaderField != null && !MessageBlocked)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.RowHeader, e.Field, e.FieldIndex);
                BeforeRemoveRowHeaderField(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void ViewRowHeader_RowHeaderFieldHeightChanged(object sender, RowHeaderFieldEventArgs e)
        {
            if (RowHeaderFieldHeightChanged != null && !MessageBlocked)
            {
                RowHeaderFieldHeightChanged(this, new GridEventArgs(this, e.RowHeader, e.Field, e.FieldIndex));
            }
        }

        /// <summary>
        /// Keeps the view's row height equal to the strip's top selected field. The count guard
        /// skips that step for an empty strip, but SetGridControlSize still runs because the row
        /// header height changed.
        /// </summary>
        private void ViewRowHeader_RowHeightChanged(object sender, RowHeaderEventArgs e)
        {
            if (viewRowHeader.Fields.Count > 0)
            {
                view.NodeHeight = viewRowHeader.Fields[e.SelectedTopMostFieldIndex].Height;
            }
            SetGridControlSize();
        }

        /// <summary>
        /// Node events lead to SetGridControlSize first, so handlers of the grid event see scroll
        /// ranges that already include the change.
        /// </summary>
        private void View_NodeAdded(object sender, ViewEventArgs e)
        {
            SetGridControlSize();

            if (NodeAdded != null && !MessageBlocked)
            {
                NodeAdded(this, new GridEventArgs(this, e.node));
            }
        }

        /// <summary>
        /// A cleared list shrinks the vertical range to zero, and SetGridControlSize then hides the
        /// bar.
        /// </summary>
        private void View_NodeCleared(object sender, System.EventArgs e)
        {
            SetGridControlSize();
        }

        private void View_NodeFiltered(object sender, System.EventArgs e)
        {
            SetGridControlSize();
        }

        private void View_NodeExpansionChanged(object sender, System.EventArgs e)
        {
            SetGridControlSize();
        }

        private void View_NodeRemoved(object sender, ViewEventArgs e)
        {
            SetGridControlSize();

            if (NodeRemoved != null && !MessageBlocked)
            {
                NodeRemoved(this, new GridEventArgs(this, e.node));
            }
        }

        /// <summary>
        /// Keeps the view's top row and the bar in step one row at a time. The bound is the highest
        /// reachable Value, so both stop together: with Maximum 99, LargeChange 10 and SmallChange
        /// 1, the top row stops at 90.
        /// </summary>
        private void View_ScrollDown(object sender, System.EventArgs e)
        {
            if (vScrollBar.Value < vScrollBar.Maximum - vScrollBar.LargeChange + vScrollBar.SmallChange)
            {
                view.TopMostVisibleNodeIndex = view.TopMostVisibleNodeIndex + 1;
                vScrollBar.Value = vScrollBar.Value + 1;
            }
            else // vertical scrollbar reach the bottom
            {
                // At the bottom both are pinned to the reachable maximum rather than incremented.
                // A top row that had moved past it is pulled back.
                view.TopMostVisibleNodeIndex = vScrollBar.Maximum - vScrollBar.LargeChange + vScrollBar.SmallChange;
                vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + vScrollBar.SmallChange;
            }
        }

        /// <summary>
        /// The header works out the new bar value one factor to the left. The offset is the
        /// negative of that value times the factor, so a value of 12 gives -60. The columns are
        /// relaid out from the leftmost visible one before HScroll is raised and both controls
        /// repaint.
        /// </summary>
        private void View_ScrollLeft(object sender, System.EventArgs e)
        {
            try
            {
                hScrollBarForDynamic.Value = gridHeader.GetHScrollValue(hScrollBarForDynamic, HORIZONTAL_SCROLL_FACTOR, -HORIZONTAL_SCROLL_FACTOR);
                gridHeader.dynamicColumnHeadersHorizontalOffset = hScrollBarForDynamic.Value * HORIZONTAL_SCROLL_FACTOR * -1;
                gridHeader.LayoutColumns(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);
                gridHeader.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);

                if (HScroll != null) HScroll(this, new GridScrollEventArgs(hScrollBarForDynamic.Value));

                gridHeader.Refresh();
                view.Refresh();
            }
            catch (System.NullReferenceException ex)
            {
                // Only NullReferenceException is handled. The remaining steps are skipped and the
                // message shows the exception with the bar's range. Any other exception propagates
                // to the view.
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n" + ex.StackTrace + "\nHScrollBar.Minimum: " + hScrollBarForDynamic.Minimum.ToString() + "\nHScrollBar.Maximum: " + hScrollBarForDynamic.Maximum.ToString(), "Grid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void View_ScrollRight(object sender, System.EventArgs e)
        {
            try
            {
                // Same steps as scrolling left, but the value comes from the header's reversed
                // calculation with the additional offset.
                hScrollBarForDynamic.Value = gridHeader.GetHScrollValueReversed(hScrollBarForDynamic, HORIZONTAL_SCROLL_FACTOR, HORIZONTAL_SCROLL_ADDITIONAL_OFFSET);
                gridHeader.dynamicColumnHeadersHorizontalOffset = hScrollBarForDynamic.Value * HORIZONTAL_SCROLL_FACTOR * -1;
                gridHeader.LayoutColumns(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);
                gridHeader.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, gridHeader.LeftMostVisibleDynamicColumnHeaderIndex);

                if (HScroll != null) HScroll(this, new GridScrollEventArgs(hScrollBarForDynamic.Value));

                gridHeader.Refresh();
                view.Refresh();
            }
            catch (System.NullReferenceException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n" + ex.StackTrace + "\nHScrollBar.Minimum: " + hScrollBarForDynamic.Minimum.ToString() + "\nHScrollBar.Maximum: " + hScrollBarForDynamic.Maximum.ToString(), "Grid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// At the top both the bar and the view are pinned to 0, which also pulls a view index that
        /// had drifted below zero back into range.
        /// </summary>
        private void View_ScrollUp(object sender, System.EventArgs e)
        {
            if (vScrollBar.Value > 0)
            {
                view.TopMostVisibleNodeIndex = view.TopMostVisibleNodeIndex - 1;
                vScrollBar.Value = vScrollBar.Value - 1;
            }
            else
            {
                view.TopMostVisibleNodeIndex = 0;
                vScrollBar.Value = 0;
            }
        }

        /// <summary>
        /// Node change notifications are not gated on MessageBlocked, unlike the node add and
        /// remove notifications.
        /// </summary>
        private void View_NodeChanged(object sender, ViewEventArgs e)
        {
            if (NodeChanged != null)
                NodeChanged(this, new GridEventArgs(this, e.node));
        }

        /// <summary>
        /// Only the node is passed; no field or index is copied into the args.
        /// </summary>
        private void View_BeforeNodeFieldCheckedChange(object sender, ViewCancelEventArgs e)
        {
            if (BeforeNodeFieldCheckedChange != null)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.node);
                BeforeNodeFieldCheckedChange(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void View_BeforeSelectedNodeFieldChange(object sender, ViewCancelEventArgs e)
        {
            if (BeforeSelectedNodeFieldChange != null)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this, e.node, e.nodeField, e.nodeFieldIndex);
                BeforeSelectedNodeFieldChange(this, args);
                e.Cancel = args.Cancel;
            }
        }

        /// <summary>
        /// The args carry the node, field and field index. The handler's Cancel is not read back
        /// into the view's args.
        /// </summary>
        private void View_BeforeShowNodeFieldControl(object sender, NodeFieldControlEventArgs e)
        {
            if (BeforeShowNodeFieldControl != null)
            {
                GridCancelEventArgs ncea = new GridCancelEventArgs(this, e.node, e.nodeField, e.nodeFieldIndex);
                BeforeShowNodeFieldControl(this, ncea);
            }
        }

        /// <summary>
        /// One layout pass after a bulk load, which the view signals through its EndLoad event.
        /// </summary>
        private void View_EndLoad(object sender, System.EventArgs e)
        {
            SetGridControlSize();
        }

        private void View_NodeFieldButtonClick(object sender, System.EventArgs e)
        {
            if (NodeFieldButtonClick != null)
            {
                NodeFieldButtonClick(this, e);
            }
        }

        private void View_NodeFieldCheckedChanged(object sender, ViewEventArgs e)
        {
            if (NodeFieldCheckedChanged != null)
            {
                NodeFieldCheckedChanged(this, new GridEventArgs(this, e.node));
            }
        }

        private void View_NodeFieldDateTimePickerValueChanged(object sender, System.EventArgs e)
        {
            if (NodeFieldDateTimePickerValueChanged != null)
            {
                NodeFieldDateTimePickerValueChanged(this, e);
            }
        }

        /// <summary>
        /// The view's drop button event is exposed as NodeFieldGridTextBoxButtonClick with the
        /// original args.
        /// </summary>
        private void View_NodeFieldDropButtonClick(object sender, System.EventArgs e)
        {
            if (NodeFieldGridTextBoxButtonClick != null)
            {
                NodeFieldGridTextBoxButtonClick(this, e);
            }
        }

        private void View_NodeFieldKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (NodeFieldKeyDown != null)
            {
                NodeFieldKeyDown(this, e);
            }
        }

        private void View_NodeFieldValueChanged(object sender, ViewEventArgs e)
        {
            if (NodeFieldValueChanged != null)
            {
                NodeFieldValueChanged(this, new GridEventArgs(this, e.node, e.nodeField, e.nodeFieldIndex));
            }
        }

        private void View_NodeFieldComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (NodeFieldComboBoxSelectedIndexChanged != null)
            {
                NodeFieldComboBoxSelectedIndexChanged(this, e);
            }
        }

        private void View_NodeFieldGridTextBoxSelectedItemChanged(object sender, ViewEventArgs e)
        {
            if (NodeFieldGridTextBoxSelectedItemChanged != null)
            {
                NodeFieldGridTextBoxSelectedItemChanged(this, new GridEventArgs(this, e.node));
            }
        }

        /// <summary>
        /// Unlike the other cancellable events, this copies both tag values, so a subscriber sees
        /// both of them before deciding.
        /// </summary>
        private void View_BeforeNodeFieldValueChange(object sender, ViewCancelEventArgs e)
        {
            if (BeforeNodeFieldValueChange != null)
            {
                GridCancelEventArgs args = new GridCancelEventArgs(this);
                args.node = e.node;
                args.nodeField = e.nodeField;
                args.nodeFieldIndex = e.nodeFieldIndex;
                args.tagNew = e.tagNew;
                args.tag = e.tag;
                // Cancel is reset before raising, so a subscriber that does nothing lets the
                // change through.
                args.Cancel = false;
                BeforeNodeFieldValueChange(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void View_NodeFieldGridTextBoxGotFocus(object sender, System.EventArgs e)
        {
            if (NodeFieldGridTextBoxGotFocus != null)
            {
                NodeFieldGridTextBoxGotFocus(this, e);
            }
        }

        private void View_NodeFieldGridTextBoxLostFocus(object sender, System.EventArgs e)
        {
            if (NodeFieldGridTextBoxLostFocus != null)
            {
                NodeFieldGridTextBoxLostFocus(this, e);
            }
        }

        private void View_NodeFieldGridTextBoxTextChanged(object sender, System.EventArgs e)
        {
            if (NodeFieldGridTextBoxTextChanged != null)
            {
                NodeFieldGridTextBoxTextChanged(this, e);
            }
        }

        /// <summary>
        /// Only the node and the previously selected field are copied; other data in the view's
        /// args is dropped.
        /// </summary>
        private void View_SelectedNodeChanged(object sender, ViewEventArgs e)
        {
            if (SelectedNodeChanged != null)
            {
                GridEventArgs args = new GridEventArgs(this, e.node);
                args.previouslySelectedNodeField = e.PreviouslySelectedNodeField;
                SelectedNodeChanged(this, args);
            }
        }

        /// <summary>
        /// Marks the header that owns the newly selected field as active and records the field
        /// index as the header's selection. Tree and Index spans activate their dedicated headers.
        /// Only fixed and dynamic list headers get selected field indexes here.
        /// </summary>
        private void View_SelectedNodeFieldChanged(object sender, ViewEventArgs e)
        {
            // Mark column headers Active
            if (e.NodeSpanType == NodeSpanType.DynamicList || e.NodeSpanType == NodeSpanType.FixedList)
            {
                // A null field skips the active-header change. The loops below also skip, but the
                // event is still raised for the list span.
                if (e.NodeField != null && activeColumnHeader != e.NodeField.ColumnField.ColumnHeader)   // for 'ColumnHeader Not Exists Exception'
                {
                    if (activeColumnHeader != null)
                    {
                        activeColumnHeader.Active = false;
                    }
                    activeColumnHeader = e.NodeField.ColumnField.ColumnHeader;
                    activeColumnHeader.Active = true;
                }
                // Change column header's selected indexes
                for (int i = 0; i < gridHeader.FixedColumnHeaders.Count; i++)
                {
                    // The fixed list is searched first and the dynamic list second. The selection
                    // is stored as a one-field range, with the left and right bounds equal.
                    if (e.NodeField != null && e.NodeField.ColumnField.ColumnHeader == gridHeader.FixedColumnHeaders[i])
                    {
                        gridHeader.FixedColumnHeaders[i].SelectedLeftMostFieldIndex = e.nodeFieldIndex;
                        gridHeader.FixedColumnHeaders[i].SelectedRightMostFieldIndex = e.nodeFieldIndex;
                        break;
                    }
                }
                for (int i = 0; i < gridHeader.DynamicColumnHeaders.Count; i++)
                {
                    if (e.NodeField != null && e.NodeField.ColumnField.ColumnHeader == gridHeader.DynamicColumnHeaders[i])
                    {
                        gridHeader.DynamicColumnHeaders[i].SelectedLeftMostFieldIndex = e.nodeFieldIndex;
                        gridHeader.DynamicColumnHeaders[i].SelectedRightMostFieldIndex = e.nodeFieldIndex;
                        break;
                    }
                }
            }
            // Tree and Index selections switch the active flag only when it moves to a different
            // header, so repeated selections in one column do not repaint it.
            if (e.NodeSpanType == NodeSpanType.Tree)
            {
                if (activeColumnHeader != gridHeader.TreeColumnHeader)
                {
                    if (activeColumnHeader != null)
                    {
                        activeColumnHeader.Active = false;
                    }
                    activeColumnHeader = gridHeader.TreeColumnHeader;
                    activeColumnHeader.Active = true;
                }
            }
            if (e.NodeSpanType == NodeSpanType.Index)
            {
                if (activeColumnHeader != gridHeader.IndexColumnHeader)
                {
                    if (activeColumnHeader != null)
                    {
                        activeColumnHeader.Active = false;
                    }
                    activeColumnHeader = gridHeader.IndexColumnHeader;
                    activeColumnHeader.Active = true;
                }
            }
            // An Unknown span clears the active header and returns before
            // SelectedNodeFieldChanged, so subscribers get no event for that change.
            if (e.NodeSpanType == NodeSpanType.Unknown)
            {
                if (activeColumnHeader != null)
                {
                    activeColumnHeader.Active = false;
                    activeColumnHeader = null;
                }
                return;
            }
            // The args carry the new node and field together with the previously selected field.
            if (SelectedNodeFieldChanged != null)
            {
                GridEventArgs args = new GridEventArgs(this, e.node, e.nodeField, e.previouslySelectedNodeField);
                SelectedNodeFieldChanged(this, args);
            }
        }

        /// <summary>
        /// Raised with args that carry only the grid, both for the grid's own scroll bar moves and
        /// for moves the view makes itself.
        /// </summary>
        private void View_TopMostVisibleNodeIndexChanged(object sender, System.EventArgs e)
        {
            if (TopMostVisibleNodeIndexChanged != null)
            {
                GridEventArgs args = new GridEventArgs(this);
                TopMostVisibleNodeIndexChanged(this, args);
            }
        }

        /// <summary>
        /// The in-place editor is hidden first, because its position belongs to the old top row.
        /// The bar's new value is then used as the view's top row index, one bar unit per row.
        /// </summary>
        private void VScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            view.HideNodeFieldControl();
            view.TopMostVisibleNodeIndex = e.NewValue;
        }

        #endregion Methods
    }
}
