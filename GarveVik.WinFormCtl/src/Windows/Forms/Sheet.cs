/*
 * Declares the state and the public event surface of the Sheet control, which derives from
 * ControlBase. The layout is held as four CellMatrix bands (report header, page header, page
 * footer, report footer) plus a grid layout panel, each with its own RowHeader, laid out with one
 * column header, a corner header, scroll bars, splitters and border controls. Arrays for row
 * headers, their visibility, the cell matrices and their vertical scroll contexts are declared
 * here. Events report cell, column header, row header, grid column and grid node field activity,
 * and a set of Before events lets subscribers intervene first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security;

namespace GarveVik.WinFormCtl.Windows.Forms {
    public partial class Sheet : ControlBase {

        #region | Private Members |
        const int DEFAULT_ROWHEADER_WIDTH = 32;
        const int DEFAULT_COLUMNHEADER_HEIGHT = 21;
        const int DEFAULT_MOUSEWHEEL_LINES = 3;

        /// <summary>
        /// Being internal, this interval can be read by other types in the assembly, unlike the
        /// private defaults above it.
        /// </summary>
        internal const int DEFAULT_SCROLLTIMER_INTERVAL = 100;

        /// <summary>
        /// Name a sheet gets when none has been set.
        /// </summary>
        const string DEFAULT_SHEET_NAME = "新建Sheet0";

        bool allowSaveToDb;
        bool processingColumnHeaderFieldWidth;

        int id;
        int index;
        string name;
        /// <summary>
        /// Starts as an empty string rather than null, so reading it before any assignment gives a
        /// non-null value.
        /// </summary>
        string useSheetType = "";
        DataSet dataSetSheet;
        DataSet dataSetGrid;

        /// <summary>
        /// The grid layout panel is shown by default; the other bool fields start false.
        /// </summary>
        bool showGridLayoutPanel = true;
        int horizontalBorderHeight;
        int verticalBorderWidth;
        int tabKeyProcessedCount;
        BorderStyle borderStyle;
        Color backColor;
        Color borderColor;

        //column header and row header
        ColumnHeader columnHeader;
        /// <summary>
        /// The top-left corner reuses the ColumnHeader type rather than a type of its own.
        /// </summary>
        ColumnHeader corner;
        /// <summary>
        /// One row header per band; the grid layout panel's row header is declared separately
        /// further down.
        /// </summary>
        RowHeader reportHeaderRowHeader;
        RowHeader pageHeaderRowHeader;
        RowHeader pageFooterRowHeader;
        RowHeader reportFooterRowHeader;

        //field adjust
        SizeAdjustStyle columnHeaderFieldWidthAdjustStyle = SizeAdjustStyle.None;

        //panels
        internal CellMatrix reportHeader;
        internal CellMatrix pageHeader;
        internal CellMatrix pageFooter;
        internal CellMatrix reportFooter;
        internal LayoutPanel gridLayoutPanel;
        RowHeader gridLayoutPanelRowHeader;
        /// <summary>
        /// These arrays are declared without a size and stay null until assigned, so code that
        /// indexes them must run after they are created.
        /// </summary>
        RowHeader[] rowHeaderArray;
        bool[] rowHeaderVisibleArray;
        CellMatrix[] cellMatrixArray;
        SheetRowHeaderVerticalScrollContext[] verticalScrollContextArray;

        //scroll bars
        HScrollBar hScrollBar;
        VScrollBar vScrollBar;

        //splitters
        Splitter hSplitter;
        Splitter vSplitter;

        //borders
        Control bottomBorder;
        Control leftBorder;
        Control rightBorder;
        Control topBorder;
        Control bottomRightCorner;

        //mouse action
        CellMatrix mouseMovingCellMatrix;
        RowHeader mouseMovingRowHeader;

        //clipboard
        CellMatrixClipboardManager clipboardManager;
        #endregion

        #region | Events |

        /// <summary>
        /// Each event is null until a handler subscribes, so it must be null-checked or copied
        /// before raising.
        /// </summary>
        public event EventHandler<SheetCellEventArgs> CellAdded;
        public event EventHandler<SheetCellEventArgs> CellButtonClick;
        public event EventHandler<SheetCellEventArgs> CellCheckedChanged;
        public event EventHandler<SheetCellEventArgs> CellStyleAdded;
        public event EventHandler<SheetCellEventArgs> CellComboBoxSelectedIndexChanged;
        public event EventHandler<SheetCellEventArgs> CellDateTimePickerValueChanged;
        public event EventHandler<SheetCellEventArgs> CellGridTextBoxButtonClick;
        public event EventHandler<SheetCellEventArgs> CellGridTextBoxTextChanged;
        public event EventHandler<SheetCellKeyEventArgs> CellGridTextBoxKeyDown;
        public event EventHandler<SheetCellEventArgs> CellGridTextBoxSelectedItemChanged;
        public event EventHandler<SheetCellEventArgs> CellPropertyChanged;
        public event EventHandler<SheetCellEventArgs> CellStylePropertyChanged;
        public event EventHandler<SheetCellEventArgs> CellRemoved;
        public event EventHandler<SheetCellEventArgs> CellStyleRemoved;
        public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldAdded;
        public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldRangeAdded;
        public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldRemoved;
        public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldWidthChanged;
        /// <summary>
        /// Raised before the selected cell changes, with a cancel argument type, so a subscriber
        /// can act before the change happens.
        /// </summary>
        public event EventHandler<SheetCellCancelEventArgs> BeforeSelectedCellChange;
        public event EventHandler<SheetCellMatrixClipboardCancelEventArgs> BeforeCutToClipboard;
        public event EventHandler<SheetCellMatrixClipboardCancelEventArgs> BeforeCopyToClipboard;
        public event EventHandler<SheetCellEventArgs> SelectedCellEndEdit;
        public event EventHandler<SheetCellEventArgs> SelectedCellChanged;
        public event EventHandler<SheetCellEventArgs> SelectedRegionChanged;
        public event EventHandler<SheetGridScrollEventArgs> GridHScroll;

        //cancel events
        public event EventHandler<SheetCellMatrixCancelEventArgs> BeforeAddCell;
        public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeAddColumnHeaderField;
        public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeAddColumnHeaderFieldRange;
        /// <summary>
        /// Grid column events take SheetGridCancelEventArgs rather than a column header type, since
        /// they concern grid columns rather than the sheet's column header.
        /// </summary>
        public event EventHandler<SheetGridCancelEventArgs> BeforeAddGridColumnHeaderField;
        public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeAddRowHeaderField;
        public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeAddRowHeaderFieldRange;
        public event EventHandler<SheetCellMatrixCancelDragMoveEventArgs> BeforeDragMoveCell;
        public event EventHandler<SheetCellMatrixCancelFormatEventArgs> BeforeFormatCell;
        public event EventHandler<SheetCellMatrixCancelEventArgs> BeforeRemoveCell;
        public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeRemoveColumnHeaderField;
        public event EventHandler<SheetGridCancelEventArgs> BeforeRemoveGridColumnHeaderField;
        public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeRemoveRowHeaderField;

        public event EventHandler<SheetGridEventArgs> GridColumnHeaderFieldAdded;
        public event EventHandler<SheetGridEventArgs> GridColumnHeaderFieldPropertyChanged;
        public event EventHandler<SheetGridEventArgs> GridColumnHeaderFieldRemoved;

        /// <summary>
        /// The first three node field events take cancel arguments; BeforeShowNodeFieldControl
        /// instead passes a control-specific argument type.
        /// </summary>
        public event EventHandler<SheetGridCancelEventArgs> BeforeNodeFieldCheckedChange;
        public event EventHandler<SheetGridCancelEventArgs> BeforeNodeFieldValueChange;
        public event EventHandler<SheetGridCancelEventArgs> BeforeSelectedNodeFieldChange;
        public event EventHandler<SheetGridNodeFieldControlEventArgs> BeforeShowNodeFieldControl;
        public event EventHandler<SheetGridEventArgs> NodeFieldButtonClick;
        public event EventHandler<SheetGridEventArgs> NodeFieldCheckedChanged;
        public event EventHandler<SheetGridEventArgs> NodeFieldDateTimePickerValueChanged;
        public event EventHandler<SheetGridEventArgs> NodeFieldGridTextBoxButtonClick;
        public event EventHandler<SheetGridKeyEventArgs> NodeFieldKeyDown;
        public event EventHandler<SheetGridEventArgs> NodeFieldValueChanged;
        public event EventHandler<SheetGridEventArgs> NodeFieldComboBoxSelectedIndexChanged;
        public event EventHandler<SheetGridEventArgs> NodeFieldGridTextBoxSelectedItemChanged;
        public event EventHandler<SheetGridEventArgs> NodeFieldGridTextBoxGotFocus;
        public event EventHandler<SheetGridEventArgs> NodeFieldGridTextBoxLostFocus;
        public event EventHandler<SheetGridEventArgs> NodeFieldGridTextBoxTextChanged;
        public event EventHandler<SheetGridEventArgs> SelectedNodeChanged;
        public event EventHandler<SheetGridEventArgs> SelectedNodeFieldChanged;
        public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldAdded;

        #endregion

        #region | Children Components |
        /// <summary>
        /// Container from System.ComponentModel for child components, explicitly null until
        /// created.
        /// </summary>
        Container components = null;
        #endregion
    }
}
