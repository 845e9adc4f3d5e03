/*
 * Builds every child control of a Sheet and wires its events to sheet-level handlers: a corner and
 * one shared column header, five row headers, four cell matrices, one grid layout panel, two
 * scroll bars, four border strips, a corner filler and two splitters. Each cell matrix is bound to
 * the shared column header and to its own row header. The grid panel is paired with a separate row
 * header. The five sections are also stored in arrays indexed by SheetHeaderAndFooter, so they can
 * be looked up by section. Most events from every section go to the same handler methods, and only
 * the sender tells those handlers apart. Once the children are in the Controls collection, the
 * method seeds defaults, then hooks Paint and Resize and sets the z-order.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// The Sheet Component containing five kinds of sub components: 
	/// ReportHeader, PageHeader, CellMatrix, PageFooter and ReportFooter. 
	/// </summary>
	public partial class Sheet : ControlBase
	{
		#region Initialize
		/// <summary>
		/// Initialize the sheet component and its sub visual components
		/// </summary>
		private void SheetInitialize()
		{
			// The three styles together are the usual WinForms way to reduce flicker: the control
			// paints itself, background erasing is folded into WM_PAINT, and drawing goes to an
			// off-screen buffer first. AllPaintingInWmPaint only takes effect when UserPaint is
			// also set, so these calls belong together.
			this.SetStyle( ControlStyles.UserPaint , true );
			this.SetStyle( ControlStyles.DoubleBuffer , true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint , true );
			
			// The corner is a ColumnHeader turned into a fixed box: editing, selection drawing,
			// dragging lines and field resizing are all switched off below. It receives its single
			// field near the end of this method, after the rest of the sheet has been built.
			corner = new ColumnHeader();

			// Fields cannot be added to or removed from the corner through its own UI; its one
			// field is added in code further down.
			corner.AllowAddNewColumnHeaderField = false;
			corner.AllowRemoveColumnHeaderField = false;
			corner.CaptionStyle = ColumnHeaderCaptionStyle.None;
			corner.DraggingLine = false;
			corner.DrawSelectedRegion = false;
			corner.FieldWidthAdjustable = false;
			corner.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth; 

			// The corner is skipped by the Tab key; Click and KeyDown are the only corner events
			// the sheet listens to.
			corner.TabStop = false;

			corner.Click += new EventHandler(Corner_Click);
			corner.KeyDown +=new KeyEventHandler(Corner_KeyDown);
			
			// This one column header becomes BindedColumn of all four cell matrices below, so each
			// header and footer section is bound to the same set of column fields; a change to
			// those fields is seen by every section bound to it.
			columnHeader = new ColumnHeader();
			// The shared column header shows alphabetical captions, while the corner shows none.
			columnHeader.CaptionStyle = ColumnHeaderCaptionStyle.AlphabeticalCaption;
			columnHeader.BorderStyle = BorderStyle.FixedSingle;
			
			columnHeader.TabStop = false;
			
			// Scroll position, width and dragging-line events from the column header are forwarded
			// to sheet handlers, so the rest of the sheet can react when the header scrolls or is
			// resized.
			columnHeader.LeftMostVisibleFieldIndexChanged += new EventHandler(ColumnHeader_LeftMostVisibleFieldIndexChanged);
			columnHeader.WidthChanged += new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_WidthChanged);
			columnHeader.HideDraggingLine += new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_HideDraggingLine);
			columnHeader.MoveDraggingLine += new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_MoveDraggingLine);
			columnHeader.ShowDraggingLine += new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_ShowDraggingLine);
			
			// The Before... events carry ColumnHeaderFieldCancelEventArgs, so the sheet's handlers
			// can veto an add, range add or remove before it happens; the ...Added, ...Removed,
			// ...Selected and ...WidthChanged events follow a completed change.
			columnHeader.BeforeAddColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddColumnHeaderField);
			columnHeader.BeforeAddColumnHeaderFieldRange += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddColumnHeaderFieldRange);
			columnHeader.BeforeRemoveColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeRemoveColumnHeaderField);
			columnHeader.ColumnHeaderFieldAdded += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_ColumnHeaderFieldAdded);
			columnHeader.ColumnHeaderFieldRangeAdded += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_ColumnHeaderFieldRangeAdded);
			columnHeader.ColumnHeaderFieldRemoved += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_ColumnHeaderFieldRemoved);
			columnHeader.ColumnHeaderFieldSelected += new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_ColumnHeaderFieldSelected);
			columnHeader.ColumnHeaderFieldWidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_ColumnHeaderFieldWidthChanged);

			// Clear, copy, cut and paste from the column header's context menu are routed to the
			// sheet, which owns the clipboard manager created near the end of this method.
			columnHeader.ContextMenuItemClearContentClick +=new EventHandler(ColumnHeader_ContextMenuItemClearContentClick);
			columnHeader.ContextMenuItemCopyClick +=new EventHandler(ColumnHeader_ContextMenuItemCopyClick);
			columnHeader.ContextMenuItemCutClick += new EventHandler(ColumnHeader_ContextMenuItemCutClick);
			columnHeader.ContextMenuItemPasteClick +=new EventHandler(ColumnHeader_ContextMenuItemPasteClick);
			
			// The grid's row header is set up differently from the four section row headers: every
			// context-menu item is disabled, ApplyFieldHeightChangesToAllFields is on, and its
			// bottom border is anchored to the bottom-most field, where the others have that
			// option off.
			gridLayoutPanelRowHeader = new RowHeader();
			
			gridLayoutPanelRowHeader.ApplyFieldHeightChangesToAllFields = true;
			gridLayoutPanelRowHeader.BottomBorderAnchoredToBottomMostField = true;
			// The five row headers get caption prefixes 1 to 5 in the same order as they are added
			// to Controls further down: report header, page header, grid, page footer, report
			// footer; this grid row header is 3.
			gridLayoutPanelRowHeader.CaptionPrefix = "3";
			gridLayoutPanelRowHeader.ContextMenu.MenuClearContentEnabled = false;
			gridLayoutPanelRowHeader.ContextMenu.MenuCopyEnabled = false;
			gridLayoutPanelRowHeader.ContextMenu.MenuCutEnabled = false;
			gridLayoutPanelRowHeader.ContextMenu.MenuDeleteEnabled = false;
			gridLayoutPanelRowHeader.ContextMenu.MenuInsertEnabled = false;
			gridLayoutPanelRowHeader.ContextMenu.MenuPasteEnabled = false;

			// Each child starts at zero position and zero size; nothing in this method gives it
			// visible bounds, so it takes up no space until a later call assigns real ones.
			gridLayoutPanelRowHeader.SetBounds( 0 , 0 , 0 , 0 ); 
			
			// The show, move and hide dragging-line handlers are shared by all five row headers,
			// so the sender argument is the only thing that tells a handler which header raised
			// the event.
			gridLayoutPanelRowHeader.ShowDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);

			gridLayoutPanelRowHeader.MoveDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);	
		
			gridLayoutPanelRowHeader.HideDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);

			// One handler serves both GotFocus and LostFocus; its plain EventArgs do not say which
			// of the two fired, so RowHeader_FocusChanged has to read the focus state itself.
			gridLayoutPanelRowHeader.GotFocus +=
				new EventHandler(RowHeader_FocusChanged);

			gridLayoutPanelRowHeader.LostFocus +=
				new EventHandler(RowHeader_FocusChanged);

			// Only add, range-add, remove and height events are wired for the grid's row header;
			// it gets no handlers for field added, removed, selected, top-visible index or
			// context-menu clicks, which fits its fully disabled context menu.
			gridLayoutPanelRowHeader.BeforeAddRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);

			gridLayoutPanelRowHeader.BeforeAddRowHeaderFieldRange +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);

			gridLayoutPanelRowHeader.BeforeRemoveRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);

			gridLayoutPanelRowHeader.RowHeaderFieldHeightChanged +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);

			gridLayoutPanelRowHeader.RowHeaderHeightChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderHeightChanged);
			
			// The report header's row header is the first of four section row headers built to one
			// pattern: no tab stop, bottom border not anchored to the last field, its own caption
			// prefix, zero bounds, and an identical set of handlers.
			reportHeaderRowHeader = new RowHeader();
			
			reportHeaderRowHeader.TabStop = false;
			reportHeaderRowHeader.BottomBorderAnchoredToBottomMostField = false;
			reportHeaderRowHeader.CaptionPrefix = "1";

			reportHeaderRowHeader.SetBounds( 0 , 0 , 0 , 0 );
			
			// Focus on a section row header goes to CellMatrix_RowHeader_GotFocus, the same
			// handler each cell matrix later uses for its own GotFocus.
			reportHeaderRowHeader.GotFocus +=
				new EventHandler(CellMatrix_RowHeader_GotFocus);
			
			reportHeaderRowHeader.ShowDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);

			reportHeaderRowHeader.MoveDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);	
		
			reportHeaderRowHeader.HideDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);

			// The Before... events use RowHeaderFieldCancelEventArgs, so the shared handlers can
			// cancel an add, range add or remove of row fields in any section before it takes
			// effect.
			reportHeaderRowHeader.BeforeAddRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);

			reportHeaderRowHeader.BeforeAddRowHeaderFieldRange +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);

			reportHeaderRowHeader.BeforeRemoveRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);

			reportHeaderRowHeader.RowHeaderFieldAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldAdded);

			reportHeaderRowHeader.RowHeaderFieldRangeAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRangeAdded);

			reportHeaderRowHeader.RowHeaderFieldRemoved +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRemoved);

			reportHeaderRowHeader.RowHeaderFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderFieldSelected);

			reportHeaderRowHeader.RowHeaderFieldHeightChanged +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);

			reportHeaderRowHeader.RowHeaderHeightChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderHeightChanged);

			// TopMostVisibleFieldIndexChanged is wired for the four section row headers only, not
			// for the grid's row header.
			reportHeaderRowHeader.TopMostVisibleFieldIndexChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_TopMostVisibleFieldIndexChanged);

			// Clear, copy, cut and paste from any section row header's context menu end in the
			// same four sheet methods, whichever section was clicked.
			reportHeaderRowHeader.RowContextMenuClearContentClick +=
				new EventHandler(RowHeader_ContextMenuItemClearContentClick);
			
			reportHeaderRowHeader.RowContextMenuCopyClick +=new EventHandler(RowHeader_ContextMenuItemCopyClick);

			reportHeaderRowHeader.RowContextMenuCutClick += new EventHandler(RowHeader_ContextMenuItemCutClick);

			reportHeaderRowHeader.RowContextMenuPasteClick +=
				new EventHandler(RowHeader_ContextMenuItemPasteClick);
			
			// The page header's row header follows the same pattern as the report header's; only
			// the caption prefix differs.
			pageHeaderRowHeader = new RowHeader();
			
			pageHeaderRowHeader.TabStop = false;
			pageHeaderRowHeader.BottomBorderAnchoredToBottomMostField = false;
			pageHeaderRowHeader.CaptionPrefix = "2";

			pageHeaderRowHeader.SetBounds( 0 , 0 , 0 , 0 );
			
			pageHeaderRowHeader.GotFocus +=
				new EventHandler(CellMatrix_RowHeader_GotFocus);
			
			pageHeaderRowHeader.ShowDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);

			pageHeaderRowHeader.MoveDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);	
		
			pageHeaderRowHeader.HideDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);

			pageHeaderRowHeader.BeforeAddRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);

			pageHeaderRowHeader.BeforeAddRowHeaderFieldRange +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);

			pageHeaderRowHeader.BeforeRemoveRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);

			pageHeaderRowHeader.RowHeaderFieldAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldAdded);

			pageHeaderRowHeader.RowHeaderFieldRangeAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRangeAdded);

			pageHeaderRowHeader.RowHeaderFieldRemoved +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRemoved);

			pageHeaderRowHeader.RowHeaderFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderFieldSelected);

			pageHeaderRowHeader.RowHeaderFieldHeightChanged +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);

			pageHeaderRowHeader.RowHeaderHeightChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderHeightChanged);

			pageHeaderRowHeader.TopMostVisibleFieldIndexChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_TopMostVisibleFieldIndexChanged);

			pageHeaderRowHeader.RowContextMenuClearContentClick +=
				new EventHandler(RowHeader_ContextMenuItemClearContentClick);
			
			pageHeaderRowHeader.RowContextMenuCopyClick +=new EventHandler(RowHeader_ContextMenuItemCopyClick);
			
			pageHeaderRowHeader.RowContextMenuCutClick += new EventHandler(RowHeader_ContextMenuItemCutClick);

			pageHeaderRowHeader.RowContextMenuPasteClick +=
				new EventHandler(RowHeader_ContextMenuItemPasteClick);
			
			// The page footer's row header follows the same pattern; its prefix is 4.
			pageFooterRowHeader = new RowHeader();
			
			pageFooterRowHeader.TabStop = false;
			pageFooterRowHeader.BottomBorderAnchoredToBottomMostField = false;
			pageFooterRowHeader.CaptionPrefix = "4";

			pageFooterRowHeader.SetBounds( 0 , 0 , 0 , 0 );
			
			pageFooterRowHeader.GotFocus +=
				new EventHandler(CellMatrix_RowHeader_GotFocus);
			
			pageFooterRowHeader.ShowDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);

			pageFooterRowHeader.MoveDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);	
		
			pageFooterRowHeader.HideDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);

			pageFooterRowHeader.BeforeAddRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);

			pageFooterRowHeader.BeforeAddRowHeaderFieldRange +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);

			pageFooterRowHeader.BeforeRemoveRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);

			pageFooterRowHeader.RowHeaderFieldAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldAdded);

			pageFooterRowHeader.RowHeaderFieldRangeAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRangeAdded);

			pageFooterRowHeader.RowHeaderFieldRemoved +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRemoved);

			pageFooterRowHeader.RowHeaderFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderFieldSelected);

			pageFooterRowHeader.RowHeaderFieldHeightChanged +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);

			pageFooterRowHeader.RowHeaderHeightChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderHeightChanged);

			pageFooterRowHeader.TopMostVisibleFieldIndexChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_TopMostVisibleFieldIndexChanged);

			pageFooterRowHeader.RowContextMenuClearContentClick +=
				new EventHandler(RowHeader_ContextMenuItemClearContentClick);
			
			pageFooterRowHeader.RowContextMenuCopyClick +=new EventHandler(RowHeader_ContextMenuItemCopyClick);

			pageFooterRowHeader.RowContextMenuCutClick += new EventHandler(RowHeader_ContextMenuItemCutClick);

			pageFooterRowHeader.RowContextMenuPasteClick +=
				new EventHandler(RowHeader_ContextMenuItemPasteClick);
			
			// The report footer's row header follows the same pattern; its prefix is 5.
			reportFooterRowHeader = new RowHeader();
			
			reportFooterRowHeader.TabStop = false;
			reportFooterRowHeader.BottomBorderAnchoredToBottomMostField = false;
			reportFooterRowHeader.CaptionPrefix = "5";

			reportFooterRowHeader.SetBounds( 0 , 0 , 0 , 0 );
			
			reportFooterRowHeader.GotFocus +=
				new EventHandler(CellMatrix_RowHeader_GotFocus);
			
			reportFooterRowHeader.ShowDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);

			reportFooterRowHeader.MoveDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);	
		
			reportFooterRowHeader.HideDraggingLine +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);

			reportFooterRowHeader.BeforeAddRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);

			reportFooterRowHeader.BeforeAddRowHeaderFieldRange +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);

			reportFooterRowHeader.BeforeRemoveRowHeaderField +=
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);

			reportFooterRowHeader.RowHeaderFieldAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldAdded);

			reportFooterRowHeader.RowHeaderFieldRangeAdded +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRangeAdded);

			reportFooterRowHeader.RowHeaderFieldRemoved +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRemoved);

			reportFooterRowHeader.RowHeaderFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderFieldSelected);

			reportFooterRowHeader.RowHeaderFieldHeightChanged +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);

			reportFooterRowHeader.RowHeaderHeightChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderHeightChanged);

			reportFooterRowHeader.TopMostVisibleFieldIndexChanged +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_TopMostVisibleFieldIndexChanged);

			reportFooterRowHeader.RowContextMenuClearContentClick +=
				new EventHandler(RowHeader_ContextMenuItemClearContentClick);
			
			reportFooterRowHeader.RowContextMenuCopyClick +=new EventHandler(RowHeader_ContextMenuItemCopyClick);

			reportFooterRowHeader.RowContextMenuCutClick += new EventHandler(RowHeader_ContextMenuItemCutClick);

			reportFooterRowHeader.RowContextMenuPasteClick +=
				new EventHandler(RowHeader_ContextMenuItemPasteClick);
			
			// The report header cell matrix is linked through BindedColumn and BindedRow to the
			// shared column header and to its own row header. The page header, page footer and
			// report footer below repeat this pairing, each with its own row header.
			reportHeader = new CellMatrix();
			
			reportHeader.Name = "ReportHeader";
			reportHeader.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.Control );
			reportHeader.BindedColumn = columnHeader;
			reportHeader.BindedRow = reportHeaderRowHeader;
			reportHeader.BorderStyle = BorderStyle.None;
			// Selectable is true while TabStop is false, so the matrix can hold a selection yet is
			// skipped when tabbing through controls.
			reportHeader.Selectable = true;

			reportHeader.SetBounds( 0 , 0 , 0 , 0 );
			reportHeader.TabStop = false;
			// Column or row field selections made from inside the matrix reach the sheet with the
			// same argument types as the header events, ColumnHeaderEventArgs and
			// RowHeaderEventArgs.
			reportHeader.CellColumnFieldSelected += new EventHandler<ColumnHeaderEventArgs>(CellMatrix_CellColumnFieldSelected);
			reportHeader.CellRowFieldSelected += new EventHandler<RowHeaderEventArgs>(CellMatrix_CellRowFieldSelected);

			// All four cell matrices send mouse down, move, up and wheel to the same four sheet
			// handlers.
			reportHeader.MouseDown += new MouseEventHandler(CellMatrix_MouseDown);
			reportHeader.MouseMove += new MouseEventHandler(CellMatrix_MouseMove);
			reportHeader.MouseUp += new MouseEventHandler(CellMatrix_MouseUp);
			reportHeader.MouseWheel += new MouseEventHandler(CellMatrix_MouseWheel);
			// These Before... events take cancel arguments, so the sheet can reject adding,
			// drag-moving, formatting or removing a cell before the change is made.
			reportHeader.BeforeAddCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			reportHeader.BeforeDragMoveCell += new EventHandler<CellMatrixCancelDragMoveEventArgs>(CellMatrix_BeforeDragMoveCell);
			reportHeader.BeforeFormatCell += new EventHandler<CellMatrixCancelFormatEventArgs>(CellMatrix_BeforeFormatCell);
			reportHeader.BeforeRemoveCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			// BeforeSelectedCellChange uses a plain CancelEventHandler; setting Cancel to true in
			// the handler is the standard way to stop the selected cell from changing.
			reportHeader.BeforeSelectedCellChange += new CancelEventHandler(CellMatrix_BeforeSelectedCellChange);
			reportHeader.SelectedCellChanged += new EventHandler<CellEventArgs>(CellMatrix_SelectedCellChanged);
			// SelectedRegionChanged is subscribed only on the report header; the other three
			// matrices do not pass it to the sheet.
			reportHeader.SelectedRegionChanged += new EventHandler(CellMatrix_SelectedRegionChanged);
			reportHeader.SelectedCellEndEdit += new EventHandler<CellMatrixEventArgs>(CellMatrix_SelectedCellEndEdit);
			// Cell and cell-style add, remove and property changes, name validation and style
			// changes all feed the same sheet handlers from every section.
			reportHeader.CellAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			reportHeader.CellRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);
			reportHeader.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			reportHeader.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);
			reportHeader.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellPropertyChanged);
			reportHeader.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStylePropertyChanged);
			// ValidateCellName uses CellEventArgs, like SelectedCellChanged, rather than the
			// CellMatrixEventArgs of the add, remove and property events.
			reportHeader.ValidateCellName += new EventHandler<CellEventArgs>(CellMatrix_ValidateCellName);
			reportHeader.StyleChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_StyleChanged);

			// Events from editors inside cells (button, check box, combo box, date-time picker and
			// grid text box) are passed up to sheet-level handlers shared by all four sections.
			reportHeader.CellButtonClick +=new EventHandler(CellMatrix_CellButtonClick);
			reportHeader.CellCheckedChanged +=new EventHandler(CellMatrix_CellCheckedChanged);
			reportHeader.CellComboBoxSelectedIndexChanged +=new EventHandler(CellMatrix_CellComboBoxSelectedIndexChanged);
			reportHeader.CellDateTimePickerValueChanged +=new EventHandler(CellMatrix_CellDateTimePickerValueChanged);
			reportHeader.CellGridTextBoxButtonClick +=new EventHandler(CellMatrix_CellGridTextBoxButtonClick);
			reportHeader.CellGridTextBoxKeyDown +=new KeyEventHandler(CellMatrix_CellGridTextBoxKeyDown);
			reportHeader.CellGridTextBoxSelectedItemChanged +=new EventHandler<ViewEventArgs>(CellMatrix_CellGridTextBoxSelectedItemChanged);
			reportHeader.CellGridTextBoxTextChanged +=new EventHandler(CellMatrix_CellGridTextBoxTextChanged);

			//2015-09-07 add RowHeader GotFocus
			reportHeader.GotFocus += new EventHandler(CellMatrix_RowHeader_GotFocus);

			// Only the report header also reports BeforeCutToClipboard and BeforeCopyToClipboard,
			// whose cancel arguments allow a cut or copy to be stopped; the other matrices wire
			// just the cut, copy and paste notifications.
			reportHeader.BeforeCutToClipboard +=new EventHandler<CellMatrixClipboardCancelEventArgs>(CellMatrix_BeforeCutToClipboard);
			reportHeader.CutToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CutToClipboard);
			reportHeader.BeforeCopyToClipboard +=new EventHandler<CellMatrixClipboardCancelEventArgs>(CellMatrix_BeforeCopyToClipboard);
			reportHeader.CopyToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CopyToClipboard);
			reportHeader.PasteFromClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_PasteFromClipboard);

			// The page header repeats the report header's set-up and handlers, without
			// SelectedRegionChanged and the two Before... clipboard events.
			pageHeader = new CellMatrix();
			
			pageHeader.Name = "pageHeader";
			pageHeader.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.Control );
			pageHeader.BindedColumn = columnHeader;
			pageHeader.BindedRow = pageHeaderRowHeader;
			pageHeader.BorderStyle = BorderStyle.None;
			pageHeader.Selectable = true;

			pageHeader.SetBounds( 0 , 0 , 0 , 0 );
			pageHeader.TabStop = false;
			pageHeader.CellColumnFieldSelected += new EventHandler<ColumnHeaderEventArgs>(CellMatrix_CellColumnFieldSelected);
			pageHeader.CellRowFieldSelected += new EventHandler<RowHeaderEventArgs>(CellMatrix_CellRowFieldSelected);

			pageHeader.MouseDown += new MouseEventHandler(CellMatrix_MouseDown);
			pageHeader.MouseMove += new MouseEventHandler(CellMatrix_MouseMove);
			pageHeader.MouseUp += new MouseEventHandler(CellMatrix_MouseUp);
			pageHeader.MouseWheel += new MouseEventHandler(CellMatrix_MouseWheel);
			pageHeader.BeforeAddCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			pageHeader.BeforeDragMoveCell += new EventHandler<CellMatrixCancelDragMoveEventArgs>(CellMatrix_BeforeDragMoveCell);
			pageHeader.BeforeFormatCell += new EventHandler<CellMatrixCancelFormatEventArgs>(CellMatrix_BeforeFormatCell);
			pageHeader.BeforeRemoveCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			pageHeader.BeforeSelectedCellChange += new CancelEventHandler(CellMatrix_BeforeSelectedCellChange);
			pageHeader.SelectedCellChanged += new EventHandler<CellEventArgs>(CellMatrix_SelectedCellChanged);
			pageHeader.SelectedCellEndEdit += new EventHandler<CellMatrixEventArgs>(CellMatrix_SelectedCellEndEdit);

			pageHeader.CellButtonClick +=new EventHandler(CellMatrix_CellButtonClick);
			pageHeader.CellCheckedChanged +=new EventHandler(CellMatrix_CellCheckedChanged);
			pageHeader.CellComboBoxSelectedIndexChanged +=new EventHandler(CellMatrix_CellComboBoxSelectedIndexChanged);
			pageHeader.CellDateTimePickerValueChanged +=new EventHandler(CellMatrix_CellDateTimePickerValueChanged);
			pageHeader.CellGridTextBoxButtonClick +=new EventHandler(CellMatrix_CellGridTextBoxButtonClick);
			pageHeader.CellGridTextBoxKeyDown +=new KeyEventHandler(CellMatrix_CellGridTextBoxKeyDown);
			pageHeader.CellGridTextBoxSelectedItemChanged +=new EventHandler<ViewEventArgs>(CellMatrix_CellGridTextBoxSelectedItemChanged);
			pageHeader.CellGridTextBoxTextChanged +=new EventHandler(CellMatrix_CellGridTextBoxTextChanged);
			pageHeader.CellAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			pageHeader.CellRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);
			pageHeader.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			pageHeader.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);
			pageHeader.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellPropertyChanged);
			pageHeader.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStylePropertyChanged);
			pageHeader.ValidateCellName += new EventHandler<CellEventArgs>(CellMatrix_ValidateCellName);
			pageHeader.StyleChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_StyleChanged);

			//2015-09-07 add RowHeader GotFocus
			pageHeader.GotFocus += new EventHandler(CellMatrix_RowHeader_GotFocus);

			pageHeader.CutToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CutToClipboard);
			pageHeader.CopyToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CopyToClipboard);
			pageHeader.PasteFromClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_PasteFromClipboard);

			// The page footer is built the same way as the page header and is bound to its own row
			// header.
			pageFooter = new CellMatrix();
			
			pageFooter.Name = "pageFooter";
			pageFooter.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.Control );
			pageFooter.BindedColumn = columnHeader;
			pageFooter.BindedRow = pageFooterRowHeader;
			pageFooter.BorderStyle = BorderStyle.None;
			pageFooter.Selectable = true;

			pageFooter.SetBounds( 0 , 0 , 0 , 0 );
			pageFooter.TabStop = false;	
			pageFooter.CellColumnFieldSelected += new EventHandler<ColumnHeaderEventArgs>(CellMatrix_CellColumnFieldSelected);
			pageFooter.CellRowFieldSelected += new EventHandler<RowHeaderEventArgs>(CellMatrix_CellRowFieldSelected);

			pageFooter.MouseDown += new MouseEventHandler(CellMatrix_MouseDown);
			pageFooter.MouseMove += new MouseEventHandler(CellMatrix_MouseMove);
			pageFooter.MouseUp += new MouseEventHandler(CellMatrix_MouseUp);
			pageFooter.MouseWheel += new MouseEventHandler(CellMatrix_MouseWheel);
			pageFooter.BeforeAddCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			pageFooter.BeforeDragMoveCell += new EventHandler<CellMatrixCancelDragMoveEventArgs>(CellMatrix_BeforeDragMoveCell);
			pageFooter.BeforeFormatCell += new EventHandler<CellMatrixCancelFormatEventArgs>(CellMatrix_BeforeFormatCell);
			pageFooter.BeforeRemoveCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			pageFooter.BeforeSelectedCellChange += new CancelEventHandler(CellMatrix_BeforeSelectedCellChange);
			pageFooter.SelectedCellChanged += new EventHandler<CellEventArgs>(CellMatrix_SelectedCellChanged);
			pageFooter.SelectedCellEndEdit += new EventHandler<CellMatrixEventArgs>(CellMatrix_SelectedCellEndEdit);

			pageFooter.CellButtonClick +=new EventHandler(CellMatrix_CellButtonClick);
			pageFooter.CellCheckedChanged +=new EventHandler(CellMatrix_CellCheckedChanged);
			pageFooter.CellComboBoxSelectedIndexChanged +=new EventHandler(CellMatrix_CellComboBoxSelectedIndexChanged);
			pageFooter.CellDateTimePickerValueChanged +=new EventHandler(CellMatrix_CellDateTimePickerValueChanged);
			pageFooter.CellGridTextBoxButtonClick +=new EventHandler(CellMatrix_CellGridTextBoxButtonClick);
			pageFooter.CellGridTextBoxKeyDown +=new KeyEventHandler(CellMatrix_CellGridTextBoxKeyDown);
			pageFooter.CellGridTextBoxSelectedItemChanged +=new EventHandler<ViewEventArgs>(CellMatrix_CellGridTextBoxSelectedItemChanged);
			pageFooter.CellGridTextBoxTextChanged +=new EventHandler(CellMatrix_CellGridTextBoxTextChanged);
			pageFooter.CellAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			pageFooter.CellRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);
			pageFooter.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			pageFooter.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);
			pageFooter.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellPropertyChanged);
			pageFooter.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStylePropertyChanged);
			pageFooter.ValidateCellName += new EventHandler<CellEventArgs>(CellMatrix_ValidateCellName);
			pageFooter.StyleChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_StyleChanged);

			//2015-09-07 add RowHeader GotFocus
			pageFooter.GotFocus += new EventHandler(CellMatrix_RowHeader_GotFocus);

			pageFooter.CutToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CutToClipboard);
			pageFooter.CopyToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CopyToClipboard);
			pageFooter.PasteFromClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_PasteFromClipboard);

			// The report footer is built like the page footer; its handlers are listed in a
			// slightly different order but cover the same events.
			reportFooter = new CellMatrix();
			
			reportFooter.Name = "reportFooter";
			reportFooter.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.Control );
			reportFooter.BindedColumn = columnHeader;
			reportFooter.BindedRow = reportFooterRowHeader;
			reportFooter.BorderStyle = BorderStyle.None;
			reportFooter.Selectable = true;

			reportFooter.SetBounds( 0 , 0 , 0 , 0 );
			reportFooter.TabStop = false;
			reportFooter.CellColumnFieldSelected += new EventHandler<ColumnHeaderEventArgs>(CellMatrix_CellColumnFieldSelected);
			reportFooter.CellRowFieldSelected += new EventHandler<RowHeaderEventArgs>(CellMatrix_CellRowFieldSelected);

			reportFooter.MouseDown += new MouseEventHandler(CellMatrix_MouseDown);
			reportFooter.MouseMove += new MouseEventHandler(CellMatrix_MouseMove);
			reportFooter.MouseUp += new MouseEventHandler(CellMatrix_MouseUp);
			reportFooter.MouseWheel += new MouseEventHandler(CellMatrix_MouseWheel);
			reportFooter.BeforeAddCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			reportFooter.BeforeDragMoveCell += new EventHandler<CellMatrixCancelDragMoveEventArgs>(CellMatrix_BeforeDragMoveCell);
			reportFooter.BeforeFormatCell += new EventHandler<CellMatrixCancelFormatEventArgs>(CellMatrix_BeforeFormatCell);
			reportFooter.BeforeRemoveCell += new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			reportFooter.BeforeSelectedCellChange += new CancelEventHandler(CellMatrix_BeforeSelectedCellChange);
			reportFooter.SelectedCellChanged += new EventHandler<CellEventArgs>(CellMatrix_SelectedCellChanged);
			reportFooter.SelectedCellEndEdit += new EventHandler<CellMatrixEventArgs>(CellMatrix_SelectedCellEndEdit);

			reportFooter.CellButtonClick +=new EventHandler(CellMatrix_CellButtonClick);
			reportFooter.CellCheckedChanged +=new EventHandler(CellMatrix_CellCheckedChanged);
			reportFooter.CellComboBoxSelectedIndexChanged +=new EventHandler(CellMatrix_CellComboBoxSelectedIndexChanged);
			reportFooter.CellDateTimePickerValueChanged +=new EventHandler(CellMatrix_CellDateTimePickerValueChanged);
			reportFooter.CellGridTextBoxButtonClick +=new EventHandler(CellMatrix_CellGridTextBoxButtonClick);
			reportFooter.CellGridTextBoxKeyDown +=new KeyEventHandler(CellMatrix_CellGridTextBoxKeyDown);
			reportFooter.CellGridTextBoxSelectedItemChanged +=new EventHandler<ViewEventArgs>(CellMatrix_CellGridTextBoxSelectedItemChanged);
			reportFooter.CellGridTextBoxTextChanged +=new EventHandler(CellMatrix_CellGridTextBoxTextChanged);
			reportFooter.CellAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			reportFooter.CellRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);
			reportFooter.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			reportFooter.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);
			reportFooter.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellPropertyChanged);

			reportFooter.ValidateCellName += new EventHandler<CellEventArgs>(CellMatrix_ValidateCellName);
			reportFooter.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStylePropertyChanged);
			reportFooter.StyleChanged += new EventHandler<CellMatrixEventArgs>(CellMatrix_StyleChanged);

			//2015-09-07 add RowHeader GotFocus
			reportFooter.GotFocus += new EventHandler(CellMatrix_RowHeader_GotFocus);

			reportFooter.CutToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CutToClipboard);
			reportFooter.CopyToClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CopyToClipboard);
			reportFooter.PasteFromClipboard +=new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_PasteFromClipboard);

			// The main grid is a LayoutPanel, not a CellMatrix, and it is not bound to the column
			// header here; it keeps its own column and row fields, seeded with one of each near
			// the end of this method.
			gridLayoutPanel = new LayoutPanel();
			
			gridLayoutPanel.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.Control );
			// Both column widths and row heights of the grid can be adjusted.
			gridLayoutPanel.ColumnWidthAdjustable = true;
			gridLayoutPanel.RowHeightAdjustable = true;

			gridLayoutPanel.SetBounds( 0 , 0 , 0 , 0 );

			gridLayoutPanel.TabStop = false;
			
			// As with the grid's row header, one handler serves both GotFocus and LostFocus.
			gridLayoutPanel.GotFocus +=
				new EventHandler(GridLayoutPanel_FocusChanged);

			gridLayoutPanel.LostFocus +=
				new EventHandler(GridLayoutPanel_FocusChanged);

			// Column and row field add, remove and resize events go to the sheet; the Before...
			// handlers receive LayoutPanelEventArgs, the same argument type as the events that
			// follow.
			gridLayoutPanel.BeforeAddColumnField +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_BeforeAddColumnField);

			gridLayoutPanel.BeforeRemoveColumnField +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_BeforeRemoveColumnField);

			gridLayoutPanel.ColumnFieldWidthChanged +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_ColumnFieldWidthChanged);

			gridLayoutPanel.BeforeAddRowField +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_BeforeAddRowField);

			gridLayoutPanel.BeforeRemoveRowField +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_BeforeRemoveRowField);

			gridLayoutPanel.RowFieldHeightChanged +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_RowFieldHeightChanged);

			gridLayoutPanel.GridAdded +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_GridAdded);

			// Grid add and remove each come in a normal form and an InMessageBlockedState form,
			// and each form has its own handler, so the two paths are handled separately.
			gridLayoutPanel.GridAddedInMessageBlockedState +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_GridAddedInMessageBlockedState);

			gridLayoutPanel.GridRemoved +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_GridRemoved);

			gridLayoutPanel.GridRemovedInMessageBlockedState +=
				new EventHandler<LayoutPanelEventArgs>(GridLayoutPanel_GridRemovedInMessageBlockedState);

			// 
			// rowHeaderArray 
			// 
			rowHeaderArray = new RowHeader[ TOTAL_HEADERANDFOOTER ];
			
			// Each slot index is a SheetHeaderAndFooter value cast to int, so
			// TOTAL_HEADERANDFOOTER must be larger than every enum value used here; otherwise
			// these assignments throw IndexOutOfRangeException.
			rowHeaderArray[(int) SheetHeaderAndFooter.ReportHeader ] = 
				reportHeaderRowHeader;
			rowHeaderArray[(int) SheetHeaderAndFooter.PageHeader ] =		 
				pageHeaderRowHeader; 
			rowHeaderArray[(int) SheetHeaderAndFooter.GridLayoutPanel ] =
				gridLayoutPanelRowHeader;
			rowHeaderArray[(int) SheetHeaderAndFooter.PageFooter ] =
				pageFooterRowHeader; 
			rowHeaderArray[(int) SheetHeaderAndFooter.ReportFooter ] =
				reportFooterRowHeader; 

			// 
			// rowHeaderVisibleArray 
			// 
			rowHeaderVisibleArray = new bool[ TOTAL_HEADERANDFOOTER ];
			
			// Every section starts visible, matching the show... flags that are set to true near
			// the end of this method.
			rowHeaderVisibleArray[(int) SheetHeaderAndFooter.ReportHeader ] = true;
			rowHeaderVisibleArray[(int) SheetHeaderAndFooter.PageHeader ] = true; 
			rowHeaderVisibleArray[(int) SheetHeaderAndFooter.GridLayoutPanel ] = true;
			rowHeaderVisibleArray[(int) SheetHeaderAndFooter.PageFooter ] = true; 
			rowHeaderVisibleArray[(int) SheetHeaderAndFooter.ReportFooter ] = true; 

			// 
			// cellMatrixArray 
			// 
			cellMatrixArray = new CellMatrix[ TOTAL_HEADERANDFOOTER ];
			
			// No CellMatrix is stored at the GridLayoutPanel index, because the grid is a
			// LayoutPanel; that slot stays null, so any loop over this array must expect a null
			// entry.
			cellMatrixArray[(int) SheetHeaderAndFooter.ReportHeader ] = 
				reportHeader;
			cellMatrixArray[(int) SheetHeaderAndFooter.PageHeader ] =		 
				pageHeader; 		
			cellMatrixArray[(int) SheetHeaderAndFooter.PageFooter ] =
				pageFooter; 
			cellMatrixArray[(int) SheetHeaderAndFooter.ReportFooter ] =
				reportFooter; 

			// 
			// verticalScrollContextArray 
			// 
			verticalScrollContextArray = new SheetRowHeaderVerticalScrollContext[ TOTAL_HEADERANDFOOTER ];
			
			// Each of the five sections, the grid included, gets its own
			// SheetRowHeaderVerticalScrollContext instance, so vertical scroll state is kept per
			// section rather than shared.
			verticalScrollContextArray[(int) SheetHeaderAndFooter.ReportHeader ] = 
				new SheetRowHeaderVerticalScrollContext();
			verticalScrollContextArray[(int) SheetHeaderAndFooter.PageHeader ] =		 
				new SheetRowHeaderVerticalScrollContext(); 
			verticalScrollContextArray[(int) SheetHeaderAndFooter.GridLayoutPanel ] =		 
				new SheetRowHeaderVerticalScrollContext(); 
			verticalScrollContextArray[(int) SheetHeaderAndFooter.PageFooter ] =
				new SheetRowHeaderVerticalScrollContext(); 
			verticalScrollContextArray[(int) SheetHeaderAndFooter.ReportFooter ] =
				new SheetRowHeaderVerticalScrollContext(); 

			// The scroll bars start hidden with a minimum of 0. With LargeChange 1, the highest
			// value a user can reach is Maximum - LargeChange + 1, which equals Maximum; for
			// example, Maximum 9 lets Value run from 0 to 9, while LargeChange 3 would stop it at
			// 7.
			hScrollBar = new HScrollBar();
			
			hScrollBar.Minimum = 0;
			hScrollBar.SmallChange = 1;
			hScrollBar.LargeChange = 1;
			hScrollBar.Visible = false;

			// Register scroll event
			hScrollBar.Scroll += new ScrollEventHandler(HScrollBar_Scroll);

			// The vertical scroll bar gets the same settings as the horizontal one and reports
			// through its own Scroll handler.
			vScrollBar = new VScrollBar();

			vScrollBar.Minimum = 0;
			vScrollBar.SmallChange = 1;
			vScrollBar.LargeChange = 1;
			vScrollBar.Visible = false;

			// Register scroll event
			vScrollBar.Scroll += new ScrollEventHandler(VScrollBar_Scroll);

			// The four borders are plain Control instances used as coloured strips; their
			// ControlDark back colour matches the borderColor default set further down.
			bottomBorder = new System.Windows.Forms.Control();

			bottomBorder.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.ControlDark );
			bottomBorder.TabStop = false;

			leftBorder = new System.Windows.Forms.Control();

			leftBorder.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.ControlDark );
			leftBorder.TabStop = false;

			rightBorder = new System.Windows.Forms.Control();

			rightBorder.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.ControlDark );
			rightBorder.TabStop = false;

			topBorder = new System.Windows.Forms.Control();

			topBorder.BackColor = System.Drawing.Color.FromKnownColor( KnownColor.ControlDark );
			topBorder.TabStop = false;

			// No back colour is set for the bottom-right filler, so it takes the sheet's own
			// background, since BackColor is an ambient property in WinForms.
			bottomRightCorner = new System.Windows.Forms.Control();

			bottomRightCorner.TabStop = false;

			// Each splitter gets this sheet as its parent directly and starts hidden, with its own
			// dragging line turned off.
			hSplitter = new Splitter();

			hSplitter.ShowDraggingLine = false;

			hSplitter.Parent = this;
			hSplitter.Visible = false;

			vSplitter = new Splitter();

			vSplitter.ShowDraggingLine = false;

			vSplitter.Parent = this;
			vSplitter.Visible = false;

			//
			// Sheet
			//

			this.Controls.Add( hSplitter );
			this.Controls.Add( vSplitter );
			
			// Controls.Add appends each child to the end of the collection, which is the back of
			// the WinForms z-order, so children added later start behind earlier ones until
			// BringToFront and SetControlZOrder change that.
			this.Controls.Add( bottomBorder );
			this.Controls.Add( leftBorder );
			this.Controls.Add( rightBorder );
			this.Controls.Add( topBorder );
			this.Controls.Add( bottomRightCorner );

			this.Controls.Add( corner );
			this.Controls.Add( columnHeader );

			// Row headers are added in the order report header, page header, grid, page footer,
			// report footer, the same order as their caption prefixes 1 to 5; the matrices and
			// grid panel follow in matching order.
			this.Controls.Add( reportHeaderRowHeader );
			this.Controls.Add( pageHeaderRowHeader );
			this.Controls.Add( gridLayoutPanelRowHeader );
			this.Controls.Add( pageFooterRowHeader );
			this.Controls.Add( reportFooterRowHeader );

			this.Controls.Add( reportHeader );
			this.Controls.Add( pageHeader );

			this.Controls.Add( gridLayoutPanel );

			this.Controls.Add( pageFooter );
			this.Controls.Add( reportFooter );

			this.Controls.Add( hScrollBar );
			this.Controls.Add( vScrollBar );

			// Moves the corner to the front of the z-order, above every child added so far.
			corner.BringToFront();
		
			// One clipboard manager serves all sections; the sheet handles its
			// ValidateSelectedRegionProtection event.
			clipboardManager = new CellMatrixClipboardManager();

			clipboardManager.ValidateSelectedRegionProtection	+= 
							new EventHandler<CellStyleEventArgs>(ClipboardManager_ValidateSelectedRegionProtection);
			
			// dataSetSheet comes from the static DataAccessSheet.GetDataSet, while dataSetGrid
			// starts as a new DataSet with no tables.
			dataSetSheet	= DataAccessSheet.GetDataSet();

			dataSetGrid		= new DataSet();

			// Index and Name are set through their properties, after every child control exists.
			Index			= 0;
			Name			= DEFAULT_SHEET_NAME;
			// The corner gets its single field only now, after its Click and KeyDown handlers are
			// attached.
			corner.Fields.Add( new ColumnHeaderField() );
			
			// The grid starts with one column field and one row field; the grid handlers are
			// already attached when these calls run, so any events the adds raise reach the sheet.
			gridLayoutPanel.ColumnFields.Add( new LayoutPanelColumnField() );
			gridLayoutPanel.RowFields.Add( new LayoutPanelRowField() );

			// borderColor and borderStyle are written straight to fields, while the row header
			// width and column header height below go through their properties, so any logic in
			// those setters runs with every child already in place.
			borderColor = System.Drawing.Color.FromKnownColor( KnownColor.ControlDark );
			borderStyle = BorderStyle.FixedSingle;

			RowHeaderWidth = DEFAULT_ROWHEADER_WIDTH;
			ColumnHeaderHeight = DEFAULT_COLUMNHEADER_HEIGHT;

			// These flags mirror rowHeaderVisibleArray: every part starts shown, and each is
			// written directly as a field.
			showColumnHeader = true;
			showRowHeader = true;
			showReportHeader = true;
			showPageHeader = true;
			showGridLayoutPanel = true;
			showPageFooter = true;
			showReportFooter = true;

			// Paint and Resize are attached only here, so events raised earlier in this method
			// never reach Sheet_Paint or Sheet_Resize.
			this.Paint += new PaintEventHandler( Sheet_Paint );
			this.Resize += new EventHandler( Sheet_Resize );

			// The z-order is set as the final step, after corner.BringToFront, so whatever order
			// SetControlZOrder applies is the one that holds.
			SetControlZOrder();
		}
		#endregion 
	}
}
