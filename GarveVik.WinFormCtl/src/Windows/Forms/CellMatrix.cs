/*
 * Declares the internal notification events of a cell-grid control, the fields that track its
 * selection, mouse-drag, clipboard and painting state, and a constructor that builds it. The
 * constructor makes the control paint itself with double buffering and loads the cell and drag
 * cursors from embedded resources. It prepares a 150 ms timer for the cut/copy border and creates
 * the cell and cell style collections, routing their add and remove notifications to handlers on
 * this class. Last, it hooks the control's own key, focus, mouse, paint and resize events to
 * handlers on this class, so user input reaches the grid through those handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Properties;
namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// CellMatrix Control
	/// </summary>
	public partial class CellMatrix : InnerControlBase
	{
		/// <summary>
		/// event StyleChanged event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> StyleChanged;

		/// <summary>
		/// event TabKeyPressed event
		/// </summary>
		internal event KeyEventHandler TabKeyPressed;

		/// <summary>
		/// event ArrowKeyPressed event
		/// </summary>
		internal event KeyEventHandler ArrowKeyPressed;

		/// <summary>
		/// event BeforeAddCell event
		/// </summary>
		internal event EventHandler<CellMatrixCancelEventArgs> BeforeAddCell;

		/// <summary>
		/// event BeforeDragMoveCell event
		/// </summary>
		internal event EventHandler<CellMatrixCancelDragMoveEventArgs> 
			BeforeDragMoveCell;

		/// <summary>
		/// event BeforeFormatCell event
		/// </summary>
		internal event EventHandler<CellMatrixCancelFormatEventArgs>
			BeforeFormatCell;

		/// <summary>
		/// event BeforeRemoveCell event
		/// </summary>
		internal event EventHandler<CellMatrixCancelEventArgs> BeforeRemoveCell;

		/// <summary>
		/// event BeforeSelectedCellChange event
		/// </summary>
		internal event CancelEventHandler BeforeSelectedCellChange;

		/// <summary>
		/// event BeforeCopyToClipboard event
		/// </summary>
		internal event EventHandler<CellMatrixClipboardCancelEventArgs>
			BeforeCopyToClipboard;

		/// <summary>
		/// event BeforeCutToClipboard event
		/// </summary>
		internal event EventHandler<CellMatrixClipboardCancelEventArgs>
			BeforeCutToClipboard;

		/// <summary>
		/// event CutToClipboard event
		/// </summary>
		internal event EventHandler<CellMatrixClipboardEventArgs> CutToClipboard;

		/// <summary>
		/// event CopyToClipboard event
		/// </summary>
		internal event EventHandler<CellMatrixClipboardEventArgs> CopyToClipboard;

		/// <summary>
		/// event PasteFromClipboard event
		/// </summary>
		internal event EventHandler<CellMatrixClipboardEventArgs> 
			PasteFromClipboard;

		/// <summary>
		/// event CellAdded event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellAdded;

		/// <summary>
		/// event CellRemoved event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellRemoved;

		/// <summary>
		/// event CellFormatChanged event
		/// </summary>
		internal event EventHandler CellFormatChanged;

		/// <summary>
		/// event CellStyleAdded event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellStyleAdded;

		/// <summary>
		/// event CellStyleRemoved event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellStyleRemoved;

		/// <summary>
		/// event ValidateCellProtection event
		/// </summary>
		internal event CancelEventHandler ValidateCellProtection;

		/// <summary>
		/// event CellPropertyChanged event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellPropertyChanged;

		/// <summary>
		/// event ValidateCellName event
		/// </summary>
		internal event EventHandler<CellEventArgs> ValidateCellName;

		/// <summary>
		/// event CellStylePropertyChanged event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> CellStylePropertyChanged;

		/// <summary>
		/// event CelButtonClick event
		/// </summary>
		internal event EventHandler CellButtonClick;

		/// <summary>
		/// event CellCheckedChanged event
		/// </summary>
		internal event EventHandler CellCheckedChanged;

		/// <summary>
		/// event CellComboBoxSelectedIndexChanged event
		/// </summary>
		internal event EventHandler CellComboBoxSelectedIndexChanged;

		/// <summary>
		/// CellColumnFieldSelected event
		/// </summary>
		internal event EventHandler<ColumnHeaderEventArgs> CellColumnFieldSelected;

		/// <summary>
		/// event CelDateTimePickerValueChanged event
		/// </summary>
		internal event EventHandler CellDateTimePickerValueChanged;

		/// <summary>
		/// event CellGridTextBoxButtonClick event
		/// </summary>
		internal event EventHandler CellGridTextBoxButtonClick;

		/// <summary>
		/// event CellGridTextBoxKeyDown event
		/// </summary>
		internal event KeyEventHandler CellGridTextBoxKeyDown;

		/// <summary>
		/// event CellGridTextBoxSelectedItemChanged event
		/// </summary>
		internal event EventHandler<ViewEventArgs>
			CellGridTextBoxSelectedItemChanged;

		/// <summary>
		/// event CellGridTextBoxTextChagned event
		/// </summary>
		internal event EventHandler CellGridTextBoxTextChanged;

		/// <summary>
		/// event SelectedCellEndEdit event
		/// </summary>
		internal event EventHandler<CellMatrixEventArgs> SelectedCellEndEdit;

		/// <summary>
		/// event CellRowFieldSelected event
		/// </summary>
		internal event EventHandler<RowHeaderEventArgs> CellRowFieldSelected;

		/// <summary>
		/// event SelectedCellChanged event
		/// </summary>
		internal event EventHandler<CellEventArgs> SelectedCellChanged;

		/// <summary>
		/// event SelectedRegionChanged event
		/// </summary>
		internal event EventHandler SelectedRegionChanged;

		/// <summary>
		/// event SelectedCellMatrixKeyDown event; a handler can cancel the key handling
		/// </summary>
		internal event CancelEventHandler SelectedCellMatrixKeyDown;

		#region Private Variable Section

		#region - private Constant Section -

		/// <summary>
		/// Bounds and default for a data-bind caption width given as a percentage: valid values run
		/// from 0 to 100, and 50 splits the width evenly.
		/// </summary>
		private const int DATABINDCAPTION_WIDTH_PERCENTAGE_MINIMUM = 0;
		private const int DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM = 100;
		private const int DATABINDCAPTION_WIDTH_PERCENTAGE_DEFAULT = 50;
		/// <summary>
		/// Half-widths kept as constants; doubling them gives full widths of 4 for the dragging
		/// indicator and 3 for the selected region border.
		/// </summary>
		private const int DEFAULT_DRAGGINGINDICATOR_WIDTH_HALF = 2;
		private const float DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF = 1.5f;

		/// <summary>
		/// Display labels for every combination of regular, bold, italic, underline and strikeout;
		/// fontStyleArray lists them in one fixed order.
		/// </summary>
		private const string FONT_REGULAR = "常规";
		private const string FONT_BOLD = "粗体";
		private const string FONT_ITALIC = "斜体";
		private const string FONT_BOLD_ITALIC = "粗斜体";
		private const string FONT_UNDERLINE = "常规,下划线";
		private const string FONT_BOLD_UNDERLINE = "粗体,下划线";
		private const string FONT_ITALIC_UNDERLINE = "斜体,下划线";
		private const string FONT_BOLD_ITALIC_UNDERLINE = "粗斜体,下划线";
		private const string FONT_STRIKEOUT = "常规,删除线";
		private const string FONT_BOLD_STRIKEOUT = "粗体,删除线";
		private const string FONT_ITALIC_STRIKEOUT = "斜体,删除线";
		private const string FONT_BOLD_ITALIC_STRIKEOUT = "粗斜体,删除线";
		private const string FONT_UNDERLINE_STRIKEOUT = "常规,下划线,删除线";
		private const string FONT_BOLD_UNDERLINE_STRIKEOUT = "粗体,下划线,删除线";
		private const string FONT_ITALIC_UNDERLINE_STRIKEOUT = "斜体,下划线,删除线";
		private const string FONT_BOLD_ITALIC_UNDERLINE_STRIKEOUT = "粗斜体,下划线,删除线";

		#endregion

		#region - private static StringFormat Section -

		/// <summary>
		/// Static, so one StringFormat instance is shared by every CellMatrix; the constructor does
		/// not assign it.
		/// </summary>
		private static StringFormat stringFormatFormula;

		#endregion

		#region - private Array Section -

		/// <summary>
		/// Sized to five slots in the constructor; no Pen is created there, so each slot is null
		/// until assigned.
		/// </summary>
		private Pen[] arrayPen;
		/// <summary>
		/// The position of each label equals the integer value of the matching
		/// System.Drawing.FontStyle flag combination (Bold 1, Italic 2, Underline 4, Strikeout 8).
		/// For example, Bold | Underline = 1 + 4 = 5 selects FONT_BOLD_UNDERLINE, and 15 selects
		/// the label with all four flags. Reordering the entries breaks that match.
		/// </summary>
		private string[] fontStyleArray = { 
			FONT_REGULAR,
			FONT_BOLD,
			FONT_ITALIC,
			FONT_BOLD_ITALIC,
			FONT_UNDERLINE,
			FONT_BOLD_UNDERLINE,
			FONT_ITALIC_UNDERLINE,
			FONT_BOLD_ITALIC_UNDERLINE,
			FONT_STRIKEOUT,
			FONT_BOLD_STRIKEOUT,
			FONT_ITALIC_STRIKEOUT,
			FONT_BOLD_ITALIC_STRIKEOUT,
			FONT_UNDERLINE_STRIKEOUT,
			FONT_BOLD_UNDERLINE_STRIKEOUT,
			FONT_ITALIC_UNDERLINE_STRIKEOUT,
			FONT_BOLD_ITALIC_UNDERLINE_STRIKEOUT
		}; 

		#endregion

		#region - private Color Section -

		/// <summary>
		/// Border and grid line appearance; the constructor defaults them to a FixedSingle border
		/// in ControlDark and grid lines in the Control system color.
		/// </summary>
		private BorderStyle borderStyle;
		private Color borderColor;
		private Color gridLineColor;
		/// <summary>
		/// References to the cell being modified, the cell selected before the current one, and the
		/// current selected cell; none is assigned in the constructor, so all start null.
		/// </summary>
		private Cell modifyingCell;
		private Cell previousSelectedCell;
		private Cell selectedCell;

		private const string INDETERMINATE_COLOR_TEXT = "无颜色";

		#endregion

		#region - private Common Section -

		/// <summary>
		/// Anchor and end corners of a selection, as column and row indexes; -1 lies outside any
		/// valid index and is the value before any selection exists.
		/// </summary>
		private int selectedBeginningColumnIndex = -1;
		private int selectedBeginningRowIndex = -1;
		private int selectedEndingColumnIndex = -1;
		private int selectedEndingRowIndex = -1;
		/// <summary>
		/// Normalized selected region (top-left and bottom-right corners); internal so other types
		/// in the assembly can read and set it directly.
		/// </summary>
		internal int selectedRegionTopLeftColumnIndex = -1;
		internal int selectedRegionTopLeftRowIndex = -1;
		internal int selectedRegionBottomRightColumnIndex = -1;
		internal int selectedRegionBottomRightRowIndex = -1;
		/// <summary>
		/// Copy of the selected region corners taken before a drag move, all starting at -1.
		/// </summary>
		private int selectedRegionTopLeftColumnIndexBeforeDragMove = -1;
		private int selectedRegionTopLeftRowIndexBeforeDragMove = -1;
		private int selectedRegionBottomRightColumnIndexBeforeDragMove = -1;
		private int selectedRegionBottomRightRowIndexBeforeDragMove = -1;

		//focused region
		private int mouseDownRegionTopLeftColumnIndex = -1;
		/// <summary>
		/// With the field above, the corners of the region under the mouse at button press,
		/// starting at -1.
		/// </summary>
		private int mouseDownRegionTopLeftRowIndex = -1;
		private int mouseDownRegionBottomRightColumnIndex = -1;
		private int mouseDownRegionBottomRightRowIndex = -1;

		//mouse-released area
		private int mouseUpRegionTopLeftColumnIndex = -1;
		/// <summary>
		/// With the field above, the corners of the region where the mouse button was released,
		/// starting at -1.
		/// </summary>
		private int mouseUpRegionTopLeftRowIndex = -1;
		private int mouseUpRegionBottomRightColumnIndex = -1;
		private int mouseUpRegionBottomRightRowIndex = -1;

		//the original selected area before the selected area be modified
		private int previousSelectedRegionTopLeftColumnIndex = -1;
		/// <summary>
		/// With the field above, the selected region as it was before the latest change, starting
		/// at -1.
		/// </summary>
		private int previousSelectedRegionTopLeftRowIndex = -1;
		private int previousSelectedRegionBottomRightColumnIndex = -1;
		private int previousSelectedRegionBottomRightRowIndex = -1;

		//the last pre-selected area
		private int hotRegionTopLeftColumnIndex = -1;
		/// <summary>
		/// With the field above, the corners of the most recent pre-selected (hot) region, starting
		/// at -1.
		/// </summary>
		private int hotRegionTopLeftRowIndex = -1;
		private int hotRegionBottomRightColumnIndex = -1;
		private int hotRegionBottomRightRowIndex = -1;

		//the original selected field in Columns Section
		private int previousSelectedColumnFieldIndex;
		//the original selected field in Rows Section
		private int previousSelectedRowFieldIndex; 	

		/// <summary>
		/// Internal constant line width of 1 for the dragging line, readable from other types in
		/// the assembly.
		/// </summary>
		internal const int defaultDraggingLineWidth = 1;		

		#endregion

		#region - General Object Variable Section -

		#region Cells

		/// <summary>
		/// Cell data of the grid; cells and cellStyles are created and wired in the constructor.
		/// </summary>
		private CellBorderPanel cellBorderPanel;
		private CellBorderStyleCollection cellBorderStyles;
		private CellMatrixStyle style;
		private CellCollection cells;
		/// <summary>
		/// Jagged arrays indexed first by one dimension, then the other; internal for direct access
		/// from other types in the assembly.
		/// </summary>
		internal Cell[][] cellArray;
		internal CellStyle[][] cellStyleArray;
		private CellStyle selectedCellStyle;
		private CellStyleCollection cellStyles;

		#endregion

		#region Right Drag Move Related

		/// <summary>
		/// Read-only collections of the cells and cell styles that a right-button drag move takes
		/// as its source.
		/// </summary>
		private ReadOnlyCellCollection dragMoveSourceCells;
		private ReadOnlyCellStyleCollection dragMoveSourceCellStyles;

		#endregion

		private ColumnHeader bindedColumn;

		#region Cursor

		private Cursor cellCursor;
		private Cursor dragCopyCursor;
		private Cursor dragMoveCursor;

		#endregion

		#region DateTimePicker

		private DateTimePicker dateTimePicker;

		#endregion

		#region ComboBox

		private ComboBox comboBox;

		#endregion

		#region GridTextBox

		private GridTextBox gridTextBox;
		private GridTextBox gridTextBoxDataBindCaptionWidth;

		#endregion

		#region Property Form

		private CellMatrixForm cellForm;
		private CheckBoxPropertyControl checkBoxPropertyControl;
		private ComboBoxPropertyControl comboBoxPropertyControl;
		private GridTextBoxPropertyControl gridTextBoxPropertyControl;
		private TextBoxPropertyControl textBoxPropertyControl;

		#endregion

		private CellMatrixContextMenu contextMenu;

		#region Rectangle

		/// <summary>
		/// Rectangles in floating-point coordinates for the cut/copy outline, the press point, the
		/// selection and the drag indicators; the two drag-modify rectangles start as
		/// RectangleF.Empty.
		/// </summary>
		private RectangleF cutCopyRectangleF;
		private RectangleF mouseDownRectangleF;
		private RectangleF selectedRectangleF;
		private RectangleF selectedRectangleFInfluenced;
		private RectangleF selectedRectangleFDragInfluenced;

		//For dragModifySelectedRegion feature
		private RectangleF dragModifySelectedRegionIndicatorRectangleF = 
			RectangleF.Empty;
		//dragModifySelectedRegion intersect with SelectedRegion
		private RectangleF dragModifySelectedRegion_ModifiedRectangleFIntersected = 
			RectangleF.Empty;

		//For dragMoveRegion feature
		private RectangleF dragModifySelectedRegion_ModifiedRectangleF;
		private RectangleF hotRectangleF;
		private RectangleF dragMoveRectangleF;
		private RectangleF dragMoveRegionInnerRectangleF;
		private RectangleF dragMoveRegionOuterRectangleF;

		#endregion

		private RowHeader bindedRow;

		#region Buffer

		/// <summary>
		/// Off-screen bitmap with a dirty flag, kept next to the timer that refreshes the cut/copy
		/// border.
		/// </summary>
		private bool bitmapIsDirty;
		private Bitmap bitmap;
		/// <summary>
		/// The constructor sets an interval of 150 ms and attaches the tick handler, but does not
		/// start the timer.
		/// </summary>
		private Timer cutCopyRegionBorderRefreshTimer;

		#endregion

		#region Event

		/// <summary>
		/// Internal flags for Tab handling, cutting, copying, setting a region from outside, and
		/// protection; all start false.
		/// </summary>
		internal bool tabKeyProcessFinished;

		internal bool isCutting;
		internal bool isCopying;
		internal bool isExternallySettingRegion;
		internal bool isProtected;

		#endregion

		#region State

		private bool active;
		private bool cellFormIsVisible;

		//CellMatrix.Selectable
		private bool selectable;

		//CellMatrix.ShowCellResizeLine
		private bool showCellResizeLine;
		/// <summary>
		/// Set by mouse handling for drag operations; all start false because the constructor does
		/// not set them.
		/// </summary>
		private bool mouseDownInDragModifySelectedRegionIndicatorRegion;
		private bool mouseDownInDragMoveRegion;
		private bool mouseDragging;

		//CellMatrix.ShowGridLine
		private bool showGridLine;

		//if false, CellMatrix will not draw selected region
		private bool drawSelectedRegion;

		#endregion

		#region Value

		private float fontSize;
		private string fontFace;
		private FontStyle fontStyle;

		private CellMatrixViewStyle viewStyle;		

		#endregion

		#region Number Variable

		/// <summary>
		/// Dash offset for drawing the cut/copy region border, kept next to the other drag and
		/// mouse numbers.
		/// </summary>
		private int cutCopyRegionRefreshDashOffset;

		//Drag Modify Selected Region related
		private int dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex;
		/// <summary>
		/// With the field above, the top-left corner where a drag-modified region overlaps the
		/// selected region, followed by the corners of the modified region.
		/// </summary>
		private int dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex;
		private int dragModifySelectedRegion_ModifiedTopLeftColumnIndex;
		private int dragModifySelectedRegion_ModifiedTopLeftRowIndex;
		private int dragModifySelectedRegion_ModifiedBottomRightColumnIndex;
		private int dragModifySelectedRegion_ModifiedBottomRightRowIndex;

		//Drag Move Selected Region related
		private int dragMoveRegion_DragLeftRestrictedRange;
		/// <summary>
		/// With the field above, limits on how far a region may be dragged left, right, up and
		/// down, plus the start and end indexes of the drag and the moved region's corners.
		/// </summary>
		private int dragMoveRegion_DragRightRestrictedRange;
		private int dragMoveRegion_DragUpRestrictedRange;
		private int dragMoveRegion_DragDownRestrictedRange;
		private int dragMoveRegion_BeginDragColumnIndex;
		private int dragMoveRegion_BeginDragRowIndex;
		private int dragMoveRegion_EndDragColumnIndex;
		private int dragMoveRegion_EndDragRowIndex;
		private int dragMoveRegion_MovedTopLeftColumnIndex;
		private int dragMoveRegion_MovedTopLeftRowIndex;
		private int dragMoveRegion_MovedBottomRightColumnIndex;
		private int dragMoveRegion_MovedBottomRightRowIndex;

		private int mouseMoveColumnIndex;
		private int mouseMoveRowIndex;

		/// <summary>
		/// Last mouse position in client coordinates, the highlighted cell, the corners of the
		/// cut/copy region and the x position of the cell resize line.
		/// </summary>
		private int mouseX;
		private int mouseY;
		private Cell highLightedCell;
		private int cutCopyRegionTopLeftColumnIndex;
		private int cutCopyRegionTopLeftRowIndex;
		private int cutCopyRegionBottomRightColumnIndex;
		private int cutCopyRegionBottomRightRowIndex;
		private int cellResizeLineX;

		#endregion

		#endregion

		#region Component

		/// <summary>
		/// Component container and a flag that records whether the control has been disposed.
		/// </summary>
		private Container components;
		private bool disposed;

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CellMatrix control.
		/// </summary>
		public CellMatrix()
		{
			// Runs first, so the designer-created members exist before any style or field set
			// below.
			InitializeComponent();

			// UserPaint, DoubleBuffer and AllPaintingInWmPaint together make the control draw all
			// of itself in its paint handler through an off-screen buffer, which reduces flicker.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// Applies Selectable from the field while it still holds its default false; the call
			// below sets it again after the field becomes true.
			SetStyle(ControlStyles.Selectable, selectable);

			// Each cursor is read from a resource byte array wrapped in a MemoryStream.
			try
			{
				cellCursor = new Cursor(new MemoryStream(Resources.CellCursor_cur));
				dragCopyCursor = new Cursor(new MemoryStream(Resources.DraggingCursor_cur));
			}
			catch (NullReferenceException e)
			{
				MessageBox.Show(e.Message + "\n" + e.StackTrace, "警告",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Fallback after a NullReferenceException, which is reported in an exclamation
				// message box with its message and stack trace: the stock Default and Cross
				// cursors replace the resource cursors. Other exception types are not caught here.
				cellCursor = Cursors.Default;
				dragCopyCursor = Cursors.Cross;
			}
			// The drag-move cursor is always the stock SizeAll cursor, so it does not depend on
			// resource loading.
			dragMoveCursor = Cursors.SizeAll;

			// A Windows Forms timer, so its Tick handler runs on the UI thread.
			cutCopyRegionBorderRefreshTimer = new Timer();
			cutCopyRegionBorderRefreshTimer.Interval = 150;
			cutCopyRegionBorderRefreshTimer.Tick += 
				new EventHandler(CutCopyRegionBorderRefreshTimer_Tick);

			// Selected regions are drawn and grid lines shown by default.
			drawSelectedRegion = true;
			selectable = true;
			// Reapplies the Selectable style now that the field is true, so the control can take
			// focus.
			SetStyle(ControlStyles.Selectable, selectable);
			showGridLine = true;

			// Builds the context menu before the collections are created.
			InitializeContextMenu();

			cellBorderStyles = new CellBorderStyleCollection();

			// CellsPropertyEditable is turned on, the collection gets a back-reference to this
			// control, and its before/after add and remove events are routed to this control's
			// CellMatrix_ handlers.
			cells = new CellCollection();
			cells.CellsPropertyEditable = true;
			cells.CellMatrix = this;
			cells.BeforeAddCell += 
				new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			cells.BeforeRemoveCell += 
				new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			cells.CellAdded += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			cells.CellRemoved += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);

			// Same wiring for cell styles; only their added and removed notifications are
			// subscribed.
			cellStyles = new CellStyleCollection();
			CellStyles.CellMatrix = this;
			cellStyles.CellStyleAdded += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			cellStyles.CellStyleRemoved += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);

			// Default look: BindedControlDisabled style, system-color border and grid lines, and a
			// Window background.
			style = CellMatrixStyle.BindedControlDisabled;
			borderColor = Color.FromKnownColor(KnownColor.ControlDark);
			borderStyle = BorderStyle.FixedSingle;
			gridLineColor = Color.FromKnownColor(KnownColor.Control);
			// Five empty Pen slots.
			arrayPen = new Pen[5];
			BackColor = Color.FromKnownColor(KnownColor.Window);

			// The control subscribes to its own internal key events, so raising them also runs its
			// handlers here.
			ArrowKeyPressed += new KeyEventHandler(CellMatrix_ArrowKeyPressed);
			TabKeyPressed += new KeyEventHandler(CellMatrix_TabKeyPressed);

			// Standard Control events are routed to private handlers on this class, covering
			// double-click, key, focus, mouse, paint and resize.
			DoubleClick += new EventHandler(CellMatrix_DoubleClick);
			KeyDown += new KeyEventHandler(CellMatrix_KeyDown);
			GotFocus += new EventHandler(CellMatrix_GotFocus);
			LostFocus += new EventHandler(CellMatrix_LostFocus);
			MouseDown += new MouseEventHandler(CellMatrix_MouseDown);
			MouseMove += new MouseEventHandler(CellMatrix_MouseMove);
			MouseUp += new MouseEventHandler(CellMatrix_MouseUp);
			Paint += new PaintEventHandler(CellMatrix_Paint);
			Resize += new EventHandler(CellMatrix_Resize);
		}

		#endregion
	}
}
