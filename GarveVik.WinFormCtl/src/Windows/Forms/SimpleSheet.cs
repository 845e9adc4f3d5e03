/*
 * Builds a spreadsheet-style grid as a Windows Forms user control and keeps its parts laid out and
 * in step with each other. The parts are a cell matrix, a column header, a row header, a one-field
 * corner header, two scroll bars, four border strips, a bottom-right filler and two splitter
 * lines. SheetInitialize runs from the constructor and creates these children, then wires private
 * handlers to their events. Most handlers copy the child's event data into Sheet* arguments tagged
 * with the ReportHeader zone, raise the sheet's public event, and copy Cancel or Handled back, so
 * a subscriber can veto the child's action. Header changes flow into the matrix, scroll bar values
 * mirror the headers' first visible field indexes, and DoLayout recomputes positions and sizes
 * after resizes, header changes and property sets. Public members mostly forward to the matrix or
 * the headers.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace GarveVik.WinFormCtl.Windows.Forms 
{
#region 公有成员

	/// <summary>
	/// The sheet creates its child controls itself and adds them to Controls, so they go away with
	/// the control. The clipboard manager is not a child control and is disposed separately in
	/// Dispose.
	/// </summary>
	public class SimpleSheet : UserControl
	{
		// default values
		private const int DEFAULT_ROWHEADER_WIDTH    = 32;
		/// <summary>
		/// Applied through the ColumnHeaderHeight setter in SheetInitialize, which sets both the
		/// column header and the corner to this height and then runs DoLayout.
		/// </summary>
		private const int DEFAULT_COLUMNHEADER_HEIGHT = 21;
		/// <summary>
		/// Number of rows moved per wheel notch in CellMatrix_MouseWheel. The vertical bar value is
		/// a row index, because VScrollBar_Scroll hands it to the row header as its first visible
		/// row, so one notch moves three rows.
		/// </summary>
		private const int DEFAULT_MOUSEWHEEL_LINES = 3;
		private const int DEFAULT_SCROLLTIMER_INTERVAL = 100;

		// events

		#region -----------------Event Defination-------------------

		public event EventHandler<SheetCellMatrixCancelEventArgs> BeforeAddCell;
		/// <summary>
		/// The private handlers below raise these events with the sheet as sender. For the Before*
		/// and Validate* events, the handler copies the subscriber's Cancel back onto the child
		/// control's arguments, and that is how a sheet-level subscriber vetoes the child's
		/// operation.
		/// </summary>
		public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeAddColumnHeaderField;
		public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeAddColumnHeaderFieldRange;
		public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeAddRowHeaderField;
		public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeAddRowHeaderFieldRange;
		public event EventHandler<SheetCellMatrixClipboardCancelEventArgs> BeforeCopyToClipboard;
		public event EventHandler<SheetCellMatrixClipboardCancelEventArgs> BeforeCutToClipboard;
		public event EventHandler<SheetCellMatrixCancelDragMoveEventArgs> BeforeDragMoveCell;
		public event EventHandler<SheetCellMatrixCancelFormatEventArgs> BeforeFormatCell;
		public event EventHandler<SheetCellMatrixCancelEventArgs> BeforeRemoveCell;
		public event EventHandler<SheetColumnHeaderCancelEventArgs> BeforeRemoveColumnHeaderField;
		public event EventHandler<SheetRowHeaderCancelEventArgs> BeforeRemoveRowHeaderField;
		public event EventHandler<SheetCellCancelEventArgs> BeforeSelectedCellChange;
		public event EventHandler<SheetCellEventArgs> CellAdded;
		public event EventHandler<SheetCellEventArgs> CellButtonClick;
		public event EventHandler<SheetCellEventArgs> CellCheckedChanged;
		public event EventHandler<SheetCellEventArgs> CellComboBoxSelectedIndexChanged;
		public event EventHandler<SheetCellEventArgs> CellDateTimePickerValueChanged;
		public event EventHandler<SheetCellEventArgs> CellGridTextBoxButtonClick;
		public event EventHandler<SheetCellKeyEventArgs> CellGridTextBoxKeyDown;
		public event EventHandler<SheetCellEventArgs> CellGridTextBoxSelectedItemChanged;
		public event EventHandler<SheetCellEventArgs> CellGridTextBoxTextChanged;
		public event EventHandler<SheetCellEventArgs> CellPropertyChanged;
		public event EventHandler<SheetCellEventArgs> CellRemoved;
		public event EventHandler<SheetCellEventArgs> CellStyleAdded;
		public event EventHandler<SheetCellEventArgs> CellStylePropertyChanged;
		public event EventHandler<SheetCellEventArgs> CellStyleRemoved;
		public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldAdded;
		public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldRangeAdded;
		public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldRemoved;
		public event EventHandler<SheetColumnHeaderEventArgs> ColumnHeaderFieldWidthChanged;
		public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldAdded;
		public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldHeightChanged;
		public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldRangeAdded;
		public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldRemoved;
		public event EventHandler<SheetCellEventArgs> SelectedCellChanged;
		public event EventHandler<SheetCellEventArgs> SelectedCellEndEdit;
		public event EventHandler<SheetCellEventArgs> SelectedRegionChanged;
		/// <summary>
		/// Raised when the clipboard manager checks protection of the selected region. Setting
		/// Cancel here is copied into the manager's CellStyleEventArgs by
		/// ClipboardManager_ValidateSelectedRegionProtection.
		/// </summary>
		public event EventHandler<SheetCellCancelEventArgs> ValidateSelectedRegionProtection;

		#endregion -------------Event Defination-------------------


		#region ----------------Event Subscription----------------

		/// <summary>
		/// Re-raises the matrix's BeforeAddCell as the sheet's event, carrying the cell and the
		/// matrix, with the zone fixed to ReportHeader because this sheet hosts a single matrix.
		/// With no subscriber, e.Cancel keeps whatever value the matrix gave it.
		/// </summary>
		private void CellMatrix_BeforeAddCell(object sender, CellMatrixCancelEventArgs e)
		{
			if (BeforeAddCell != null) 
			{
				SheetCellMatrixCancelEventArgs se = new SheetCellMatrixCancelEventArgs();
				se.cell = e.Cell;
				se.cellMatrix = e.CellMatrix;
				se.zone = SheetZone.ReportHeader;
				this.BeforeAddCell(this, se);
				// Copying Cancel back is what lets a sheet subscriber block the add; without this
				// line the subscriber's decision would never reach the matrix.
				e.Cancel = se.Cancel;
			}
		}
		private void CellMatrix_BeforeCopyToClipboard(object sender, CellMatrixClipboardCancelEventArgs e)
		{
			if (BeforeCopyToClipboard != null) 
			{
				SheetCellMatrixClipboardCancelEventArgs se = null;
				// The clipboard data and the operation kind come straight from the matrix's
				// arguments, so subscribers see exactly what is about to be copied.
				se = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportHeader, e.ClipboardData, e.ClipboardOperation);
				this.BeforeCopyToClipboard(this, se);
				e.Cancel = se.Cancel;
			}
		}
		private void CellMatrix_BeforeCutToClipboard(object sender, CellMatrixClipboardCancelEventArgs e)
		{
			if (BeforeCutToClipboard != null) 
			{
				SheetCellMatrixClipboardCancelEventArgs se = null;
				// Built the same way as the copy case; only the sheet event that is raised
				// differs.
				se = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportHeader, e.ClipboardData, e.ClipboardOperation);
				this.BeforeCutToClipboard(this, se);
				e.Cancel = se.Cancel;
			}
		}
		private void CellMatrix_BeforeDragMoveCell(object sender, CellMatrixCancelDragMoveEventArgs e)
		{
			if(BeforeDragMoveCell != null)
			{
				// Only the matrix is forwarded; the drag-move arguments carry no cell, so a
				// subscriber must inspect the matrix itself if it needs the moving selection.
				SheetCellMatrixCancelDragMoveEventArgs se = new SheetCellMatrixCancelDragMoveEventArgs();
				se.cellMatrix = e.CellMatrix;
				se.zone = SheetZone.ReportHeader;
				this.BeforeDragMoveCell(this, se);
				e.Cancel = se.Cancel;

			}
		}
		private void CellMatrix_BeforeFormatCell(object sender, CellMatrixCancelFormatEventArgs e)
		{
			if (BeforeFormatCell != null) 
			{
				SheetCellMatrixCancelFormatEventArgs se = new SheetCellMatrixCancelFormatEventArgs();
				se.cellMatrix = e.CellMatrix;
				se.zone = SheetZone.ReportHeader;
				this.BeforeFormatCell(this, se);
				e.Cancel = se.Cancel;
				// Besides Cancel, the subscriber's EditableCellProperty value is written back, so
				// whatever the sheet subscriber leaves there reaches the matrix's format step.
				e.editableCellProperty = se.EditableCellProperty;
			}
		}
		private void CellMatrix_BeforeRemoveCell(object sender, CellMatrixCancelEventArgs e)
		{
			if (BeforeRemoveCell != null) 
			{
				// Mirrors the before-add handler, so one subscriber can guard both adding and
				// removing cells with the same argument type.
				SheetCellMatrixCancelEventArgs se = new SheetCellMatrixCancelEventArgs();
				se.cell = e.Cell;
				se.cellMatrix = e.CellMatrix;
				se.zone = SheetZone.ReportHeader;
				this.BeforeRemoveCell(this, se);
				e.Cancel = se.Cancel;
			}
		}
		private void CellMatrix_BeforeSelectedCellChange(object sender, CancelEventArgs e)
		{
			if (BeforeSelectedCellChange != null) 
			{
				SheetCellCancelEventArgs se = null;
				// The matrix raises a plain CancelEventArgs, so the sheet's arguments carry only
				// the zone; subscribers read SelectedCell if they need the current cell.
				se = new SheetCellCancelEventArgs(CellZone.ReportHeader);
				this.BeforeSelectedCellChange(this, se);
				e.Cancel = se.Cancel;
			}
		}
		private void CellMatrix_CellAdded(object sender, CellMatrixEventArgs e)
		{
			if (CellAdded != null) 
			{
				// Both the cell and the property that changed are forwarded, built through field
				// assignments rather than a constructor overload.
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cell = e.cell;
				se.cellChangedProperty = e.cellChangedProperty;
				this.CellAdded(this, se);
			}
		}
		private void CellMatrix_CellButtonClick(object sender, EventArgs e)
		{
			if (CellButtonClick != null) 
			{
				SheetCellEventArgs se = null;
				// The matrix raises plain EventArgs here, so only the zone is passed on; the same
				// holds for the checked, combo box, date picker and grid text box button handlers
				// that follow.
				se = new SheetCellEventArgs(CellZone.ReportHeader);
				this.CellButtonClick(this, se);
			}
		}
		private void CellMatrix_CellCheckedChanged(object sender, EventArgs e)
		{
			if (CellCheckedChanged != null) 
			{
				SheetCellEventArgs se = null;
				se = new SheetCellEventArgs(CellZone.ReportHeader);
				this.CellCheckedChanged(this, se);
			}
		}
		private void CellMatrix_CellComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (CellComboBoxSelectedIndexChanged != null) 
			{
				SheetCellEventArgs se = null;
				se = new SheetCellEventArgs(CellZone.ReportHeader);
				this.CellComboBoxSelectedIndexChanged(this, se);
			}
		}
		private void CellMatrix_CellDateTimePickerValueChanged(object sender, EventArgs e)
		{
			if (CellDateTimePickerValueChanged != null) 
			{
				SheetCellEventArgs se = null;
				se = new SheetCellEventArgs(CellZone.ReportHeader);
				// The new value is not in the arguments; subscribers read CellDateTimePickerValue
				// on the sheet.
				this.CellDateTimePickerValueChanged(this, se);
			}
		}
		private void CellMatrix_CellGridTextBoxButtonClick(object sender, EventArgs e)
		{
			if (CellGridTextBoxButtonClick != null) 
			{
				SheetCellEventArgs se = null;
				se = new SheetCellEventArgs(CellZone.ReportHeader);
				this.CellGridTextBoxButtonClick(this, se);
			}
		}
		private void CellMatrix_CellGridTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (CellGridTextBoxKeyDown != null) 
			{
				SheetCellKeyEventArgs se = null;
				// Every KeyEventArgs field is copied into the sheet's key arguments so subscribers
				// see the same key, modifiers and current Handled state.
				se = new SheetCellKeyEventArgs(CellZone.ReportHeader);
				se.alt = e.Alt;
				se.control = e.Control;
				se.handled = e.Handled;
				se.keyCode = e.KeyCode;
				se.keyData = e.KeyData;
				se.keyValue = e.KeyValue;
				se.modifiers = e.Modifiers;
				se.shift = e.Shift;
				this.CellGridTextBoxKeyDown(this, se);
				// Handled is the only value copied back, so a subscriber that sets handled makes
				// the matrix's KeyEventArgs report the key as handled.
				e.Handled = se.handled;
			}
		}
		private void CellMatrix_CellGridTextBoxSelectedItemChanged(object sender, ViewEventArgs e)
		{
			if (CellGridTextBoxSelectedItemChanged != null) 
			{
				SheetCellEventArgs se = null;
				// The node from the view's arguments is passed as the cell argument of the sheet
				// event.
				se = new SheetCellEventArgs(CellZone.ReportHeader, e.node);
				this.CellGridTextBoxSelectedItemChanged(this, se);
			}
		}
		private void CellMatrix_CellGridTextBoxTextChanged(object sender, EventArgs e)
		{
			if (CellGridTextBoxTextChanged != null) 
			{
				SheetCellEventArgs se = null;
				// The matrix sends plain EventArgs, so the cell is taken from the matrix's current
				// SelectedCell at the moment the text changes.
				se = new SheetCellEventArgs(CellZone.ReportHeader, this.cellMatrix.SelectedCell);
				this.CellGridTextBoxTextChanged(this, se);
			}
		}
		private void CellMatrix_CellPropertyChanged(object sender, CellMatrixEventArgs e)
		{
			if (CellPropertyChanged != null) 
			{
				// Same data as CellAdded, but built with the three-argument constructor.
				CellPropertyChanged(this, new SheetCellEventArgs(
					CellZone.ReportHeader, e.cell, e.cellChangedProperty));
			}
		}
		private void CellMatrix_CellRemoved(object sender, CellMatrixEventArgs e)
		{
			if (CellRemoved != null) 
			{
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cell = e.cell;
				se.cellChangedProperty = e.cellChangedProperty;
				this.CellRemoved(this, se);
			}
		}
		private void CellMatrix_CellColumnFieldSelected(object sender, ColumnHeaderEventArgs e)
		{
			// Keeps the column header's highlighted range in step with a selection made inside the
			// matrix. Activating the header and setting its region come first, because the scroll
			// tests below read the header's selected indexes.
			this.columnHeader.Active = true;
			this.columnHeader.SetSelectedRegion(e.SelectedLeftMostFieldIndex, e.SelectedRightMostFieldIndex);
			// The header repaints immediately only while the matrix has focus; otherwise it waits
			// for its normal repaint.
			if (cellMatrix.Focused) 
			{
				this.columnHeader.Refresh();
			}
			if (e.HorizontalScrollSelectedFieldIntoView) 
			{
				// The visible rectangle is measured once, before any scrolling, and both loops
				// compare field widths against its width.
				RectangleF rVisible = GetVisibleRegion();
				// Scroll-left case: the selection starts left of the first visible column, the
				// selected columns fit in the view, the span from the first visible column to the
				// selection's right edge also fits, and the bar is not already at 0.
				if ((columnHeader.SelectedLeftMostFieldIndex < columnHeader.LeftMostVisibleFieldIndex) 
					&& (columnHeader.Fields.FieldWidth(
					columnHeader.SelectedLeftMostFieldIndex, 
					columnHeader.SelectedRightMostFieldIndex) < rVisible.Width) 
					&& (this.columnHeader.Fields.FieldWidth(
					columnHeader.LeftMostVisibleFieldIndex, 
					columnHeader.SelectedRightMostFieldIndex) < rVisible.Width) 
					&& this.hScrollBar.Value > 0)
				{
					do 
					{
						// Each pass moves one column left and calls HScrollBar_Scroll directly,
						// because setting Value in code does not raise Scroll. That call updates
						// LeftMostVisibleFieldIndex, which the loop condition reads again.
						this.hScrollBar.Value = this.hScrollBar.Value - 1;
						HScrollBar_Scroll(this.hScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.hScrollBar.Value));
					}
					while (
						(columnHeader.SelectedLeftMostFieldIndex < columnHeader.LeftMostVisibleFieldIndex) 
						&& (this.columnHeader.Fields.FieldWidth(
						this.columnHeader.LeftMostVisibleFieldIndex, 
						this.columnHeader.SelectedRightMostFieldIndex) < rVisible.Width));
				}

				// Scroll-right case: the selection starts right of the first visible column and
				// fits in the view, but the span from the first visible column to its right edge
				// is wider than the view, so columns must leave on the left.
				if (columnHeader.SelectedLeftMostFieldIndex > columnHeader.LeftMostVisibleFieldIndex  
					&& (this.columnHeader.Fields.FieldWidth(
					columnHeader.SelectedLeftMostFieldIndex, columnHeader.SelectedRightMostFieldIndex) < rVisible.Width) 
					&& (this.columnHeader.Fields.FieldWidth(
					this.columnHeader.LeftMostVisibleFieldIndex, 
					this.columnHeader.SelectedRightMostFieldIndex) > rVisible.Width) 
					&& this.hScrollBar.Value < this.hScrollBar.Maximum)
				{
					do 
					{
						this.hScrollBar.Value = this.hScrollBar.Value + 1;
						// HScrollBar_Scroll reads only NewValue, so the event type passed here has
						// no effect on the result.
						HScrollBar_Scroll(this.hScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.hScrollBar.Value));
					}
					// Stops once the span from the new first visible column through the selection
					// fits, or the bar reaches Maximum.
					while ((this.hScrollBar.Value < this.hScrollBar.Maximum) 
						&& (this.columnHeader.Fields.FieldWidth(
						this.columnHeader.LeftMostVisibleFieldIndex, 
						this.columnHeader.SelectedRightMostFieldIndex) > rVisible.Width));
				}

			}
			// Separately from the stepping above, this brings the matrix's whole selected region
			// into view through EnsureVisible, which picks target scroll values directly instead
			// of stepping.
			if (e.EnsureSelectedFieldVisible) 
			{
				// The matrix's four selection fields are passed in the region constructor's
				// column, row, column, row order.
				CellMatrixRegion cmr = new CellMatrixRegion(
					this.cellMatrix.selectedRegionTopLeftColumnIndex,
					this.cellMatrix.selectedRegionTopLeftRowIndex,
					this.cellMatrix.selectedRegionBottomRightColumnIndex, 
					this.cellMatrix.selectedRegionBottomRightRowIndex
					);
				EnsureVisible(cmr);
			}
		}
		/// <summary>
		/// Row counterpart of the column handler. Each call moves the vertical bar at most one row
		/// up and at most one row down, instead of looping until the selection fits.
		/// </summary>
		private void CellMatrix_CellRowFieldSelected(object sender, RowHeaderEventArgs e)
		{
			RectangleF rVisible = GetVisibleRegion();
			this.rowHeader.Active = true;
			this.rowHeader.SetSelectedRegion(e.SelectedTopMostFieldIndex, e.SelectedBottomMostFieldIndex);
			if (cellMatrix.Focused) 
			{
				this.rowHeader.Refresh();
			}
			if (e.VerticalScrollSelectedFieldIntoView) 
			{
				// Scrolls up one row when the selection's top row is above the first visible row
				// and the bar has room to move.
				if ((this.rowHeader.SelectedTopMostFieldIndex < this.rowHeader.TopMostVisibleFieldIndex) 
					&& this.vScrollBar.Value > 0) 
				{
					this.vScrollBar.Value = this.vScrollBar.Value - 1;
					VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
				}

				// Measures from the matrix top through the height of the rows from the first
				// visible row to the selection's ending row. If that runs past the visible
				// region's bottom and the bar is below Maximum, it scrolls down one row.
				if (this.cellMatrix.Top
					+ this.rowHeader.Fields.FieldHeight(this.rowHeader.TopMostVisibleFieldIndex, 
					cellMatrix.SelectedEndingRowIndex) > (rVisible.Y + rVisible.Height) 
					&& this.vScrollBar.Value <= this.vScrollBar.Maximum - 1) 
				{
					this.vScrollBar.Value = this.vScrollBar.Value + 1;
					VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.vScrollBar.Value));
				}
			}
		}
		private void CellMatrix_CellStyleAdded(object sender, CellMatrixEventArgs e)
		{
			if (CellStyleAdded != null) 
			{
				// Style events forward the style and its changed property; no cell is set on the
				// arguments.
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cellStyle = e.cellStyle;
				se.cellStyleChangedProperty = e.cellStyleChangedProeprty;
				this.CellStyleAdded(this, se);
			}
		}
		private void CellMatrix_CellStylePropertyChanged(object sender, CellMatrixEventArgs e)
		{
			if (CellStylePropertyChanged != null) 
			{
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cellStyle = e.cellStyle;
				se.cellStyleChangedProperty = e.cellStyleChangedProeprty;
				this.CellStylePropertyChanged(this, se);
			}
		}
		private void CellMatrix_CellStyleRemoved(object sender, CellMatrixEventArgs e)
		{
			if (CellStyleRemoved != null) 
			{
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cellStyle = e.cellStyle;
				se.cellStyleChangedProperty = e.cellStyleChangedProeprty;
				this.CellStyleRemoved(this, se);
			}
		}
		private void CellMatrix_CopyToClipboard(object sender, CellMatrixClipboardEventArgs e)
		{
			// Cut and copy both go to the clipboard manager's OnCutCopyToClipboard, with the
			// matrix as sender.
			this.clipboardManager.OnCutCopyToClipboard(sender, e);
		}
		private void CellMatrix_CutToClipboard(object sender, CellMatrixClipboardEventArgs e)
		{
			this.clipboardManager.OnCutCopyToClipboard(sender, e);
		}
		private void CellMatrix_MouseDown(object sender, MouseEventArgs e)
		{
			// Bumps the tab-key counter, then re-raises the mouse event from the sheet so handlers
			// attached to the sheet see presses made on the matrix. The coordinates stay relative
			// to the matrix.
			this.tabKeyProcessedCount++;
			this.OnMouseDown(e);
		}
		private void CellMatrix_MouseMove(object sender, MouseEventArgs e)
		{
			// The move is re-raised on the sheet first. With the left button down, the header
			// auto-scroll then starts or stops depending on whether the pointer has left the
			// matrix area.
			this.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) 
			{
				
				// e.X is relative to the matrix. The right limit is the sheet width minus the row
				// header width (when shown or in design mode) minus the vertical bar width when
				// that bar has a range. Example: sheet 400 wide, row header 32, bar 17 gives a
				// limit of 351.
				if ((e.X < 0) 
					|| (e.X > this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0)
					- (this.vScrollBar.Maximum > 0 ? this.vScrollBar.Width : 0))) 
				{
					// Checking Scrolling first means StartScroll is called once when the pointer
					// leaves the area, not on every move while it stays outside.
					if (!this.columnHeader.Scrolling) 
					{
						this.columnHeader.StartScroll(e.X);
					}
				}
				else 
				{
					// Back inside the area, the running auto-scroll is stopped at the pointer's
					// position.
					if (this.columnHeader.Scrolling) 
					{
						this.columnHeader.StopScroll(e.X);
					}
				}
				// The same test vertically. The bottom limit is the sheet height minus the column
				// header height (when shown or in design mode) minus the horizontal bar height
				// when that bar has a range.
				if ((e.Y < 0) 
					|| (e.Y > this.Height 
					- (this.showColumnHeader || this.DesignMode ? this.ColumnHeaderHeight : 0) 
					- (this.hScrollBar.Maximum > 0 ? this.hScrollBar.Height : 0))) 
				{
					if (!this.rowHeader.Scrolling) 
					{
						this.rowHeader.StartScroll(e.Y);
					}
				}
				else 
				{
					if (this.rowHeader.Scrolling) 
					{
						this.rowHeader.StopScroll(e.Y);
					}
				}
			}
		}

		private void CellMatrix_MouseUp(object sender, MouseEventArgs e)
		{
			// Both header auto-scrolls are stopped on every button release, so a drag that ended
			// outside the matrix does not keep scrolling.
			this.OnMouseUp(e);
			this.columnHeader.StopScroll();
			this.rowHeader.StopScroll();
		}
		private void CellMatrix_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch is a delta of 120, and a negative delta scrolls down. Smaller deltas
			// between -119 and 119 fall through both branches and do nothing.
			if ((e.Delta <= -120) && this.vScrollBar.Value < this.vScrollBar.Maximum) 
			{
				// Moves three rows when at least three remain before Maximum. Otherwise it clamps
				// to Maximum: with Value 8 and Maximum 10, the gap of 2 sends Value to 10.
				if ((this.vScrollBar.Maximum - this.vScrollBar.Value) >= DEFAULT_MOUSEWHEEL_LINES) 
				{
					vScrollBar.Value = vScrollBar.Value + DEFAULT_MOUSEWHEEL_LINES;
					// VScrollBar_Scroll is called by hand, because assigning Value in code does
					// not raise the Scroll event that would move the row header and matrix.
					VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar.Value));
				}
				else 
				{
					vScrollBar.Value = vScrollBar.Maximum;
					VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar.Maximum));
				}
			}
			if ((e.Delta >= 120) && this.vScrollBar.Value > 0) 
			{
				// Uses > rather than >=. At Value 3 the else branch sets 0, which is the same
				// result as subtracting 3; at Value 2 it clamps to 0.
				if (this.vScrollBar.Value > DEFAULT_MOUSEWHEEL_LINES)  
				{
					this.vScrollBar.Value = this.vScrollBar.Value - DEFAULT_MOUSEWHEEL_LINES;
					VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
				}
				else 
				{
					this.vScrollBar.Value = 0;
					VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, 0));
				}
			}
		}
		private void CellMatrix_SelectedCellChanged(object sender, CellEventArgs e)
		{
			if (SelectedCellChanged != null) 
			{
				SheetCellEventArgs se = null;
				// Forwards the newly selected cell together with the matrix's r1C1 value.
				se = new SheetCellEventArgs(
					CellZone.ReportHeader, 
					e.selectedCell, 
					e.r1C1);
				this.SelectedCellChanged(this, se);
			}
		}
		private void CellMatrix_SelectedCellEndEdit(object sender, CellMatrixEventArgs e)
		{
			if (SelectedCellEndEdit != null) 
			{
				SheetCellEventArgs se = new SheetCellEventArgs();
				se.cellZone = CellZone.ReportHeader;
				se.cell = e.cell;
				se.cellChangedProperty = e.cellChangedProperty;
				this.SelectedCellEndEdit(this, se);
			}
		}
		private void CellMatrix_SelectedRegionChanged(object sender, EventArgs e)
		{
			// The region is read from the sender cast to CellMatrix rather than from the
			// cellMatrix field.
			CellMatrix cMatrix = sender as CellMatrix;
			if (SelectedRegionChanged != null) 
			{
				SheetCellEventArgs se = null;
				CellMatrixRegion cr = new CellMatrixRegion(
					cMatrix.selectedRegionTopLeftColumnIndex,
					cMatrix.selectedRegionTopLeftRowIndex,
					cMatrix.selectedRegionBottomRightColumnIndex, 
					cMatrix.selectedRegionBottomRightRowIndex
					);
				se = new SheetCellEventArgs(CellZone.ReportHeader, cr);
				this.SelectedRegionChanged(this, se);
			}
		}
		private void CellMatrix_StyleChanged(object sender, CellMatrixEventArgs e)
		{
		}
		private void CellMatrix_PasteFromClipboard(object sender, CellMatrixClipboardEventArgs e)
		{
			this.clipboardManager.OnPasteFromClipboard(sender, e);
		}
		private void CellMatrix_ValidateCellName(object sender, CellEventArgs e)
		{
			// Decides whether a new cell name may be used: a name already held by another cell is
			// rejected, with a case-insensitive comparison.
			string cn = e.CellName;
			Cell sc = e.SelectedCell;

			for (int i = 0; i < this.cellMatrix.Cells.Count; i++) 
			{
				// Example: cells named A and B, with B selected and renamed to "a". The name
				// matches cell A, which is not the selected cell, so Cancel becomes true.
				if (string.Compare(this.cellMatrix.Cells[i].Name, cn, true) == 0) 
				{
					// A match on the selected cell itself, such as renaming a cell to its own
					// current name, ends the scan and falls through to accept the name.
					if (sc != null && sc == this.cellMatrix.Cells[i]) 
					{
						break;
					}
					e.Cancel = true;
					return;
				}
			}
			// Acceptance, including the case of an empty cell collection, sets Cancel explicitly
			// to false, overriding any value it had before.
			e.Cancel = false;
		}
		private void ClipboardManager_ValidateSelectedRegionProtection(object sender, CellStyleEventArgs e)
		{
			// Only the zone is passed on. With no subscriber, the manager's e.Cancel keeps its own
			// value.
			if (ValidateSelectedRegionProtection != null) 
			{
				SheetCellCancelEventArgs se = null;
				se = new SheetCellCancelEventArgs(CellZone.ReportHeader);
				this.ValidateSelectedRegionProtection(this, se);
				e.Cancel = se.Cancel;
			}
		}
		private void Corner_Click(object sender, EventArgs e)
		{
			// Clicking the corner selects the whole grid, from column 0 and row 0 to the last
			// column and row index. With no fields the far indexes are -1.
			this.cellMatrix.SetSelectedRegion(
				0, 
				0, 
				this.columnHeader.Fields.Count - 1, 
				this.rowHeader.Fields.Count - 1);
		}
		private void Corner_KeyDown(object sender, KeyEventArgs e)
		{
			this.DoCornerClippboardOperation(e);
		}
		/// <summary>
		/// Lets sheet subscribers veto a column insert. When not cancelled, the matrix rebuilds its
		/// cell array for the new index before the header adds the field;
		/// ColumnHeader_ColumnHeaderFieldAdded finishes the insert afterwards.
		/// </summary>
		private void ColumnHeader_BeforeAddColumnHeaderField(object sender, ColumnHeaderFieldCancelEventArgs e)
		{
			if (BeforeAddColumnHeaderField != null) 
			{
				SheetColumnHeaderCancelEventArgs se = new  SheetColumnHeaderCancelEventArgs(e.Field, e.FieldIndex);
				this.BeforeAddColumnHeaderField(this, se);
				e.Cancel = se.Cancel;
				if (se.Cancel) 
				{
					return;
				}
			}
			// Runs even without a subscriber, so the matrix is always prepared before the header
			// changes.
			this.cellMatrix.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
		}
		private void ColumnHeader_BeforeAddColumnHeaderFieldRange(object sender, ColumnHeaderFieldCancelEventArgs e)
		{
			if(BeforeAddColumnHeaderFieldRange != null)
			{
				SheetColumnHeaderCancelEventArgs se = new SheetColumnHeaderCancelEventArgs(e.Fields, e.FieldIndex);
				BeforeAddColumnHeaderFieldRange(this, se);
				e.Cancel = se.Cancel;
				if(se.Cancel) 
				{
					return;
				}
			}
			// For a range, only the number of new fields is passed to the matrix; no DoInsert call
			// follows in the Added handler for ranges.
			this.cellMatrix.RebuildCellArrayBeforeAddColumnHeaderFieldRange(e.Fields.Count);
		}
		private void ColumnHeader_BeforeRemoveColumnHeaderField(object sender, ColumnHeaderFieldCancelEventArgs e)
		{
			if (BeforeRemoveColumnHeaderField != null) 
			{
				SheetColumnHeaderCancelEventArgs se = new SheetColumnHeaderCancelEventArgs(e.Field, e.FieldIndex);
				this.BeforeRemoveColumnHeaderField(this, se);
				e.Cancel = se.Cancel;
				if (se.Cancel) 
				{
					return;
				}
			}
			// The matrix is changed only when the event came from this sheet's own column header.
			// The column's cells are removed first, with the same index as both ends so one column
			// goes, and then the array is rebuilt.
			if (e.ColumnHeader == this.columnHeader) 
			{
				this.cellMatrix.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
				this.cellMatrix.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
			}
		}
		private void ColumnHeader_ColumnHeaderFieldAdded(object sender, ColumnHeaderFieldEventArgs e)
		{
			// After the header has added the field: the matrix inserts the column,
			// ProcessCellStyleBorder clears grid-line flags on styles of multi-field cells around
			// the selection, UpdateStructure refreshes the matrix, and only then is the sheet
			// event raised.
			this.cellMatrix.DoInsertColumnHeaderField(e.FieldIndex);
			this.ProcessCellStyleBorder(this.rowHeader);
			this.cellMatrix.UpdateStructure();
			if (ColumnHeaderFieldAdded != null) 
			{
				ColumnHeaderFieldAdded(this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
			}
		}
		private void ColumnHeader_ColumnHeaderFieldRangeAdded(object sender, ColumnHeaderFieldEventArgs e)
		{
			// The array was already rebuilt in the Before handler, so only the border pass and
			// UpdateStructure remain.
			this.ProcessCellStyleBorder(this.rowHeader);
			this.cellMatrix.UpdateStructure();
			if(ColumnHeaderFieldRangeAdded != null)
			{
				this.ColumnHeaderFieldRangeAdded(this, new SheetColumnHeaderEventArgs(e.Fields, e.FieldIndex));
			}
		}
		private void ColumnHeader_ColumnHeaderFieldRemoved(object sender, ColumnHeaderFieldEventArgs e)
		{
			// The cells were removed in the Before handler; here the matrix structure is refreshed
			// before subscribers are told.
			this.cellMatrix.UpdateStructure();
			if (ColumnHeaderFieldRemoved != null) 
			{
				ColumnHeaderFieldRemoved(this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
			}
		}
		private void ColumnHeader_ColumnHeaderFieldSelected(object sender, ColumnHeaderEventArgs e)
		{
			// A header click selects whole columns in the matrix, using the header's mouse-down
			// index together with the selected left and right indexes.
			this.cellMatrix.SetSelectedRegionEntireColumn(
				e.columnHeader.MouseDownFieldIndex, 
				e.selectedLeftMostFieldIndex, 
				e.selectedRightMostFieldIndex);
			// The flag is set after the selection call and before Refresh repaints the matrix.
			this.cellMatrix.isExternallySettingRegion = true;
			this.cellMatrix.Refresh();
		}
		private void ColumnHeader_ColumnHeaderFieldWidthChanged(object sender, ColumnHeaderFieldEventArgs e)
		{
			// In Percentage mode at run time, widths are owned by
			// SetPercentagedColumnHeaderFieldWidth. Per-field width changes are therefore ignored
			// here: no region update and no event.
			if (this.columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage) 
			{
				// DesignMode can only be true when a site exists, so this condition is the same as
				// "not in design mode"; a control created in code has no site and lands here.
				if (this.Site == null || (this.Site != null && !this.DesignMode)) 
				{
					return;
				}
			}
			// In Fixed mode, or in the designer, the matrix recalculates its resized region before
			// subscribers are told.
			this.cellMatrix.UpdateResizedRegion();
			if (ColumnHeaderFieldWidthChanged != null) 
			{
				ColumnHeaderFieldWidthChanged(this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
			}
		}
		private void ColumnHeader_ContextMenuItemClearContentClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoClearContent();
		}
		private void ColumnHeader_ContextMenuItemCopyClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoCopy(CellMatrixSelectedRegionType.EntireColumn);
		}
		private void ColumnHeader_ContextMenuItemCutClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoCut(CellMatrixSelectedRegionType.EntireColumn);
		}
		private void ColumnHeader_ContextMenuItemPasteClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoPaste(CellMatrixSelectedRegionType.EntireColumn);
		}
		private void ColumnHeader_HideDraggingLine(object sender, ColumnHeaderEventArgs e)
		{
			this.vSplitter.ShowDraggingLine = false;

		}
		private void ColumnHeader_LeftMostVisibleFieldIndexChanged(object sender, EventArgs e)
		{
			// Keeps the bar in step when the header's first visible column changes from its own
			// side, then lets the matrix and layout catch up.
			this.hScrollBar.Value = this.columnHeader.LeftMostVisibleFieldIndex;
			this.cellMatrix.UpdateScrollState();
			this.DoLayout();
		}
		private void ColumnHeader_MoveDraggingLine(object sender, ColumnHeaderEventArgs e)
		{
			// Moves the vertical splitter to the drag position in sheet coordinates: draggingX
			// plus the corner width (when the row header is shown) plus the border thickness.
			// Example: draggingX 100, corner 32, FixedSingle gives Left 133.
			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					this.vSplitter.Left = e.draggingX 
						+ (this.showRowHeader ? this.corner.Width : 0)
						+ 2;
					break;
				case BorderStyle.FixedSingle:
					this.vSplitter.Left = e.draggingX 
						+ (this.showRowHeader ? this.corner.Width : 0) 
						+ 1;
					break;
				case BorderStyle.None:
					this.vSplitter.Left = e.draggingX + (this.showRowHeader ? this.corner.Width : 0);
					break;
			}

		}
		private void ColumnHeader_ShowDraggingLine(object sender, ColumnHeaderEventArgs e)
		{
			// Turns the line on and positions it with the same arithmetic as
			// ColumnHeader_MoveDraggingLine.
			this.vSplitter.ShowDraggingLine = true;
			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					this.vSplitter.Left = e.draggingX 
						+ (this.showRowHeader ? this.corner.Width : 0)
						+ 2;
					break;
				case BorderStyle.FixedSingle:
					this.vSplitter.Left = e.draggingX 
						+ (this.showRowHeader ? this.corner.Width : 0) 
						+ 1;
					break;
				case BorderStyle.None:
					this.vSplitter.Left = e.draggingX + (this.showRowHeader ? this.corner.Width : 0);
					break;
			}
			this.vSplitter.Top = 0;
			// The line runs from the top down to the horizontal bar when that bar is visible, is 1
			// pixel wide, and BringToFront keeps it above the headers and matrix.
			this.vSplitter.Height = this.Height 
				- (this.hScrollBar.Visible ? this.hScrollBar.Height : 0);
			this.vSplitter.Width = 1;
			this.vSplitter.BringToFront();
		}
		private void ColumnHeader_WidthChanged(object sender, ColumnHeaderEventArgs e)
		{

			// Guards against re-entry. SetPercentagedColumnHeaderFieldWidth changes field widths,
			// which can raise this event again, and the flag makes such a nested call return at
			// once.
			if (this.processingColumnHeaderFieldWidth)
				return;
			if (this.columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage) 
			{
				if (this.Site == null || (this.Site != null && !this.DesignMode)) 
				{
					this.processingColumnHeaderFieldWidth = true;
					this.SetPercentagedColumnHeaderFieldWidth();
					this.processingColumnHeaderFieldWidth = false;
				}
			}
			// Whatever the mode, the matrix resizes and the layout reruns after a header width
			// change.
			this.cellMatrix.UpdateSize();
			this.DoLayout();
		}
		private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// Horizontal scroll values are column indexes: the new value becomes the header's
			// first visible column. The selected cell's edit is ended before the matrix updates
			// its scroll state.
			this.columnHeader.LeftMostVisibleFieldIndex = e.NewValue;
			this.cellMatrix.EndEditSelectedCell();
			this.cellMatrix.UpdateScrollState();
		}
		private void RowHeader_BeforeAddRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
		{
			if (BeforeAddRowHeaderField != null) 
			{
				// Row counterpart of the column insert guard, except that the zone is passed
				// explicitly.
				SheetRowHeaderCancelEventArgs se = null;
				se = new SheetRowHeaderCancelEventArgs(
					SheetZone.ReportHeader, e.Field, e.FieldIndex);
				this.BeforeAddRowHeaderField(this, se);
				e.Cancel = se.Cancel;
				if (se.Cancel) 
				{
					return;
				}
			}
			this.cellMatrix.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
		}
		private void RowHeader_BeforeAddRowHeaderFieldRange(object sender, RowHeaderFieldCancelEventArgs e)
		{
			if(BeforeAddRowHeaderFieldRange != null)
			{
				SheetRowHeaderCancelEventArgs se = null;
				se = new SheetRowHeaderCancelEventArgs(
					SheetZone.ReportHeader, e.Fields, e.FieldIndex);
				this.BeforeAddRowHeaderFieldRange(this, se);
				e.Cancel = se.Cancel;
				if(se.Cancel) 
				{
					return;
				}
			}
			// As with columns, only the count of new rows is passed for a range.
			this.cellMatrix.RebuildCellArrayBeforeAddRowHeaderFieldRange(e.Fields.Count);
		}
		private void RowHeader_BeforeRemoveRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
		{
			if (BeforeRemoveRowHeaderField != null) 
			{
				SheetRowHeaderCancelEventArgs se = null;
				se = new SheetRowHeaderCancelEventArgs(
					SheetZone.ReportHeader, e.Field, e.FieldIndex);
				this.BeforeRemoveRowHeaderField(this, se);
				e.Cancel = se.Cancel;
				if (se.Cancel) 
				{
					return;
				}
			}
			// The rows' cells are removed and the array rebuilt before the header removes the
			// field; there is no check of which row header sent the event.
			this.cellMatrix.DoRemoveRowHeaderField(e.FieldIndex, e.FieldIndex);
			this.cellMatrix.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);

		}
		private void RowHeader_ContextMenuItemClearContentClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoClearContent();
		}
		private void RowHeader_ContextMenuItemCopyClick(object sender, EventArgs e)
		{
			// Row header menu commands act on entire rows, mirroring the column header commands
			// for entire columns.
			this.cellMatrix.DoCopy(CellMatrixSelectedRegionType.EntireRow);
		}
		private void RowHeader_ContextMenuItemCutClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoCut(CellMatrixSelectedRegionType.EntireRow);
		}
		private void RowHeader_ContextMenuItemPasteClick(object sender, EventArgs e)
		{
			this.cellMatrix.DoPaste(CellMatrixSelectedRegionType.EntireRow);
		}
		private void RowHeader_HideDraggingLine(object sender, RowHeaderEventArgs e)
		{
			this.hSplitter.ShowDraggingLine = false;

		}
		private void RowHeader_MoveDraggingLine(object sender, RowHeaderEventArgs e)
		{
			// The offset uses the sending header's Top, so the line follows the row header
			// wherever it sits. Example: DraggingY 40, header Top 22, FixedSingle gives Top 63. A
			// sender that is not a RowHeader is ignored.
			RowHeader header = sender as RowHeader;
			
			if (header == null) 
			{
				return;
			}

			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					this.hSplitter.Top = e.DraggingY + header.Top + 2;
					break;
				case BorderStyle.FixedSingle:
					this.hSplitter.Top = e.DraggingY + header.Top + 1;
					break;
				case BorderStyle.None:
					this.hSplitter.Top = e.DraggingY + header.Top;
					break;
			}
		}
		private void RowHeader_RowHeaderFieldAdded(object sender, RowHeaderFieldEventArgs e)
		{
			// Same sequence as a column insert: insert the row, clear grid-line flags, refresh the
			// structure, then notify.
			this.cellMatrix.DoInsertRowHeaderField(e.FieldIndex);
			this.ProcessCellStyleBorder(this.rowHeader);
			this.cellMatrix.UpdateStructure();
			if (RowHeaderFieldAdded != null) 
			{
				SheetRowHeaderEventArgs se = null;
				se = new SheetRowHeaderEventArgs(
					SheetZone.ReportHeader, e.Field, e.FieldIndex);
				this.RowHeaderFieldAdded(this, se);
			}
		}
		private void RowHeader_RowHeaderFieldHeightChanged(object sender, RowHeaderFieldEventArgs e)
		{
			// Layout runs first so the row header's height and the scroll maxima reflect the new
			// row height; then the matrix resizes and recalculates its resized region.
			this.DoLayout();
			this.cellMatrix.UpdateSize();
			this.cellMatrix.UpdateResizedRegion();
			if (RowHeaderFieldHeightChanged != null) 
			{
				SheetRowHeaderEventArgs se = null;
				se = new SheetRowHeaderEventArgs(
					SheetZone.ReportHeader, e.Field, e.FieldIndex);
				this.RowHeaderFieldHeightChanged(this, se);
			}
		}
		private void RowHeader_RowHeaderFieldRangeAdded(object sender, RowHeaderFieldEventArgs e)
		{
			this.ProcessCellStyleBorder(this.rowHeader);
			this.cellMatrix.UpdateStructure();
			if(this.RowHeaderFieldRangeAdded != null)
			{
				SheetRowHeaderEventArgs se = null;
				se = new SheetRowHeaderEventArgs(
					SheetZone.ReportHeader, e.Fields, e.FieldIndex);
				this.RowHeaderFieldRangeAdded(this, se);
			}
		}
		private void RowHeader_RowHeaderFieldRemoved(object sender, RowHeaderFieldEventArgs e)
		{
			this.cellMatrix.UpdateStructure();
			if (RowHeaderFieldRemoved != null) 
			{
				SheetRowHeaderEventArgs se = null;
				se = new SheetRowHeaderEventArgs(
					SheetZone.ReportHeader, e.Field, e.FieldIndex);
				this.RowHeaderFieldRemoved(this, se);
			}
		}
		private void RowHeader_RowHeaderFieldSelected(object sender, RowHeaderEventArgs e)
		{
			if (e.RowHeader == this.rowHeader) 
			{
				// Selects whole rows in the matrix, but only for clicks from this sheet's own row
				// header.
				this.cellMatrix.SetSelectedRegionEntireRow(
					e.RowHeader.MouseDownFieldIndex, 
					e.selectedTopMostFieldIndex, 
					e.selectedBottomMostFieldIndex);
				this.cellMatrix.isExternallySettingRegion = true;
				this.cellMatrix.UpdateScrollState();
			}
		}
		private void RowHeader_ShowDraggingLine(object sender, RowHeaderEventArgs e)
		{
			this.hSplitter.ShowDraggingLine = true;
			RowHeader header = sender as RowHeader;
			if (header == null) 
			{
				return;
			}
			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					this.hSplitter.Top = e.DraggingY + header.Top + 2;
					break;
				case BorderStyle.FixedSingle:
					this.hSplitter.Top = e.DraggingY + header.Top + 1;
					break;
				case BorderStyle.None:
					this.hSplitter.Top = e.DraggingY + header.Top;
					break;
			}
			this.hSplitter.Left = 0;
			this.hSplitter.Height = 1;
			this.hSplitter.Width = this.Width 
				- (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
			this.hSplitter.BringToFront();
		}
		private void RowHeader_TopMostVisibleFieldIndexChanged(object sender, RowHeaderEventArgs e)
		{
			// Mirrored only while the index is within the bar's Maximum, because assigning a
			// ScrollBar a value above Maximum throws.
			if (this.rowHeader.TopMostVisibleFieldIndex <= this.vScrollBar.Maximum) 
			{
				this.vScrollBar.Value = this.rowHeader.TopMostVisibleFieldIndex;
				this.cellMatrix.UpdateScrollState();
				this.DoLayout();
			}
		}
		private void Sheet_Paint(object sender, PaintEventArgs e)
		{
			// Paint background.
			Rectangle rect = new Rectangle();
			// The whole client rectangle is filled with BackColor before the border is drawn over
			// its edge.
			rect.X = 0;
			rect.Y = 0;
			rect.Width = this.Width;
			rect.Height = this.Height;
			SolidBrush brush = new SolidBrush(this.BackColor);
			e.Graphics.FillRectangle(brush, rect);
			// Paint border.
			switch (this.borderStyle) {
				case BorderStyle.Fixed3D:
					// Fixed3D draws a raised 3D border, FixedSingle a solid line in BorderColor,
					// and None draws nothing beyond the fill.
					ControlPaint.DrawBorder3D(e.Graphics, rect, Border3DStyle.Raised);
					break;
				case BorderStyle.FixedSingle:
					ControlPaint.DrawBorder(
						e.Graphics, 
						rect, 
						this.BorderColor, 
						ButtonBorderStyle.Solid);
					break;
			}
		}
		private void Sheet_Resize(object sender, EventArgs e)
		{
			// In Percentage mode at run time, every resize rescales the columns to the new width,
			// under the re-entry flag, then resizes the matrix and lays out again.
			if (this.columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage) 
			{
				
				if ((this.Site == null) || (this.Site != null && !this.DesignMode)) 
				{

					this.processingColumnHeaderFieldWidth = true;
					this.SetPercentagedColumnHeaderFieldWidth();
					this.processingColumnHeaderFieldWidth = false;
					this.cellMatrix.UpdateSize();
					this.DoLayout();
				}
			}
			// In Fixed mode, or in the designer, column widths stay as they are. When columns are
			// scrolled off the left, one more may be brought back.
			if (this.columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Fixed || (this.Site != null && this.DesignMode)) 
			{
				if (this.columnHeader.LeftMostVisibleFieldIndex > 0) 
				{
					// If everything from the column just before the first visible one to the last
					// column now fits the available width, one more column is revealed. Example:
					// first visible 3, columns 2 to the end total 250, available 300: first
					// visible becomes 2.
					if (this.columnHeader.Fields.FieldWidth(
						this.columnHeader.LeftMostVisibleFieldIndex - 1, 
						this.columnHeader.Fields.Count - 1) 
						< this.Width 
						- (this.showRowHeader ? this.RowHeaderWidth : 0) 
						- (this.vScrollBar.Visible ? this.vScrollBar.Width : 0)) 
					{
						this.columnHeader.LeftMostVisibleFieldIndex = this.columnHeader.LeftMostVisibleFieldIndex - 1;
					}
				}
				this.cellMatrix.UpdateSize();
				this.DoLayout();
			}
		}
		private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// Vertical scroll values are row indexes. The order is: end the edit, set the first
			// visible row, recompute the row header's height and top, then give the matrix the
			// same vertical extent before it updates its scroll state.
			this.cellMatrix.EndEditSelectedCell();
			this.SetRowHeaderVisibleRegion(e.NewValue);
			this.SetRowHeaderHeight();
			this.SetRowHeaderTop();
			this.SetCellMatrixLocationSize();
			this.cellMatrix.UpdateScrollState();
		}



	#endregion ---------------Event Subscription-----------------

	#region ----------------Operation Methods-----------------

		private void DoCornerClippboardOperation(KeyEventArgs e)
		{
			// Ctrl+X, Ctrl+C and Ctrl+V on the corner cut, copy or paste the entire matrix. Escape
			// ends a running cut or copy. Both need the Normal style, or BindedControlEnabled in
			// design mode; other keys do nothing.
			if (e.Control) 
			{
				if ((this.cellMatrix.CellMatrixStyle == CellMatrixStyle.Normal) 
					|| (this.cellMatrix.CellMatrixStyle == CellMatrixStyle.BindedControlEnabled && this.DesignMode)) 
				{
					if (e.KeyCode == Keys.X) 
					{
						this.cellMatrix.DoCut(CellMatrixSelectedRegionType.EntireCellMatrix);
					}
					if (e.KeyCode == Keys.C) 
					{
						this.cellMatrix.DoCopy(CellMatrixSelectedRegionType.EntireCellMatrix);
					}
					if (e.KeyCode == Keys.V) 
					{
						this.cellMatrix.DoPaste(CellMatrixSelectedRegionType.EntireCellMatrix);
					}
				}
			}
			else 
			{
				if ( e.KeyCode == Keys.Escape) 
				{
					if ((this.cellMatrix.CellMatrixStyle == CellMatrixStyle.Normal) 
						|| (this.cellMatrix.CellMatrixStyle == CellMatrixStyle.BindedControlEnabled && this.DesignMode))
					{
						if (this.cellMatrix.isCutting || this.cellMatrix.isCopying) 
						{
							this.cellMatrix.DoEndCutCopy();
						}
					}
				}
			}

		}
		private void DoLayout()
		{
			// Recomputes the border offset from the border style, then positions the border
			// strips, corners, headers and bars, the scroll maxima, the row header and matrix, and
			// finally the widths that depend on the bars.
			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					// The offset is the border thickness in pixels on each side: 2 for Fixed3D, 1
					// for FixedSingle, 0 for None.
					this.initialHorizontalOffset = 2;
					this.initialVerticalOffset = 2;
					break;
				case BorderStyle.FixedSingle:
					this.initialHorizontalOffset = 1;
					this.initialVerticalOffset = 1;
					break;
				case BorderStyle.None:
					this.initialHorizontalOffset = 0;
					this.initialVerticalOffset = 0;
					break;
			}
			// Place borders.
			this.bottomBorder.Left = 0;
			// The four strips are each as thick as the offset, so with BorderStyle.None they
			// collapse to zero size.
			this.bottomBorder.Top = this.Height - this.initialVerticalOffset;
			this.bottomBorder.Width = this.Width;
			this.bottomBorder.Height = this.initialVerticalOffset;
			this.leftBorder.Left = 0;
			this.leftBorder.Top = 0;
			this.leftBorder.Width = this.initialHorizontalOffset;
			this.leftBorder.Height = this.Height;
			this.rightBorder.Left = this.Width - this.initialHorizontalOffset;
			this.rightBorder.Top = 0;
			this.rightBorder.Width = this.initialHorizontalOffset;
			this.rightBorder.Height = this.Height;
			this.topBorder.Left = 0;
			this.topBorder.Top = 0;
			this.topBorder.Width = this.Width;
			this.topBorder.Height = this.initialVerticalOffset;
			// Place corners, headers and scrollbars.
			this.bottomRightCorner.Left = this.Width - this.vScrollBar.Width - this.initialHorizontalOffset;
			this.bottomRightCorner.Top = this.Height - this.hScrollBar.Height - this.initialVerticalOffset;
			this.corner.Top = this.initialVerticalOffset;
			this.corner.Left = this.initialHorizontalOffset;
			this.columnHeader.Top = this.initialVerticalOffset;
			// Row header space is reserved when the row header is shown or the control is in
			// design mode.
			this.columnHeader.Left = (this.showRowHeader || this.DesignMode ? this.rowHeader.Width : 0) 
				+ this.initialHorizontalOffset;
			this.rowHeader.Left = this.initialHorizontalOffset;
			this.hScrollBar.Left = this.initialHorizontalOffset;
			this.hScrollBar.Top = this.Height - this.hScrollBar.Height - this.initialVerticalOffset;
			this.vScrollBar.Top = this.initialVerticalOffset;
			this.vScrollBar.Left = this.Width - this.vScrollBar.Width - this.initialHorizontalOffset;
			if (!this.showColumnHeader && !this.showRowHeader) 
			{
				this.corner.Visible = false;
			}
			else 
			{
				this.corner.Visible = true;
			}
			this.bottomRightCorner.Width = this.vScrollBar.Width;
			this.bottomRightCorner.Height = this.hScrollBar.Height;
			// The matrix starts where the row header ends, on the same reserved-space rule as the
			// column header.
			this.cellMatrix.Left = this.rowHeader.Left 
				+ (this.showRowHeader || this.DesignMode ? this.rowHeader.Width : 0);
			// Scroll maxima and visibility must be known before the row header height, which
			// subtracts the horizontal bar when it has a range, and before the bar sizes below.
			this.DoLayoutSetScrollBarMaximumVisible();
			this.SetRowHeaderVisibleRegion(this.vScrollBar.Value);
			this.SetRowHeaderHeight();
			this.SetRowHeaderTop();
			this.SetCellMatrixLocationSize();
			// The filler is shown only when both bars have a range; otherwise the single bar runs
			// the full length.
			if (this.hScrollBar.Maximum > 0 && this.vScrollBar.Maximum > 0) 
			{
				this.bottomRightCorner.Visible = true;
			}
			else 
			{
				this.bottomRightCorner.Visible = false;
			}
			if (this.hScrollBar.Maximum > 0) 
			{
				this.hScrollBar.BringToFront();
			}
			if (this.vScrollBar.Maximum > 0) 
			{
				this.vScrollBar.BringToFront();
			}
			// The helper for the current border style sets columnHeader.Width, and the next line
			// copies it, so the matrix width comes last.
			switch (this.borderStyle) 
			{
				case BorderStyle.Fixed3D:
					this.DoLayoutSetScrollBarLocationSizeWithBorderStyle3D();
					break;
				case BorderStyle.FixedSingle:
					this.DoLayoutSetScrollBarLocationSizeWithBorderStyleFixedSingle();
					break;
				case BorderStyle.None:
					this.DoLayoutSetScrollBarLocationSizeWithBorderStyleNone();
					break;
			}
			this.cellMatrix.Width = this.columnHeader.Width;
		}
		private void DoLayoutSetScrollBarLocationSizeWithBorderStyle3D()
		{
			if (this.hScrollBar.Maximum > 0) 
			{
				// Each bar gives up length to the other only when the other has a range; 4 is the
				// 2-pixel 3D border on both ends. Example: sheet 400×300, bars 17 thick, both
				// active: vertical bar height 279, horizontal bar width 379.
				this.vScrollBar.Height = this.Height - this.hScrollBar.Height - 4;
			}
			else 
			{
				this.vScrollBar.Height = this.Height - 4;
			}
			if (this.vScrollBar.Maximum > 0) 
			{
				this.hScrollBar.Width = this.Width - this.vScrollBar.Width - 4;
				// The column header gets what is left after the row header, the vertical bar and
				// both borders: 400 - 32 - 17 - 4 = 347 in the example above.
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) 
					- this.vScrollBar.Width - 4;
			}
			else 
			{
				this.hScrollBar.Width = this.Width - 4;
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) - 4;
			}
		}
		private void DoLayoutSetScrollBarLocationSizeWithBorderStyleFixedSingle()
		{
			if (this.hScrollBar.Maximum > 0) 
			{
				// Same rules as the 3D case, with 2 for the 1-pixel border on both ends.
				this.vScrollBar.Height = this.Height - this.hScrollBar.Height - 2;
			}
			else 
			{
				this.vScrollBar.Height = this.Height - 2;
			}
			if (this.vScrollBar.Maximum > 0) 
			{
				this.hScrollBar.Width = this.Width - this.vScrollBar.Width - 2;
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) 
					- this.vScrollBar.Width - 2;
			}
			else 
			{
				this.hScrollBar.Width = this.Width - 2;
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) - 2;
			}
		}
		private void DoLayoutSetScrollBarLocationSizeWithBorderStyleNone()
		{
			if (this.hScrollBar.Maximum > 0) 
			{
				// Same rules with no border, so the bars and the column header use the full
				// remaining length.
				this.vScrollBar.Height = this.Height - this.hScrollBar.Height;
			}
			else 
			{
				this.vScrollBar.Height = this.Height;
			}
			if (this.vScrollBar.Maximum > 0) 
			{
				this.hScrollBar.Width = this.Width - this.vScrollBar.Width;
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) 
					- this.vScrollBar.Width;
			}
			else 
			{
				this.hScrollBar.Width = this.Width;
				this.columnHeader.Width = this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0);
			}
		}
		private void DoLayoutSetScrollBarMaximumVisible()
		{
			// Run twice, since the visibility of one scrollbar changes the space left for the other.
			for (int pass = 0; pass < 2; pass++) 
			{
				// The width available to columns excludes the row header (when shown or in design
				// mode) and the vertical bar when it is visible.
				this.hScrollBar.Maximum = this.GetHScrollMaxValue(this.Width 
					- (this.showRowHeader || this.DesignMode ? this.RowHeaderWidth : 0) 
					- (this.vScrollBar.Visible ? this.vScrollBar.Width : 0));
				this.vScrollBar.Maximum = this.GetVScrollMaxValue(this.Height 
					- (this.showColumnHeader || this.DesignMode ? this.ColumnHeaderHeight : 0) 
					- (this.hScrollBar.Visible ? this.hScrollBar.Height : 0));
				// A bar is shown exactly when its maximum is positive. Example: columns fit until
				// the vertical bar appears; the first pass shows that bar, and the second pass
				// recomputes the horizontal maximum with the narrower width.
				this.hScrollBar.Visible = this.hScrollBar.Maximum > 0;
				this.vScrollBar.Visible = this.vScrollBar.Maximum > 0;
			}
		}
		private RectangleF GetCellMatrixRegionToSheet(SheetZone zone, CellMatrixRegion region)
		{
			RectangleF rRegion = new RectangleF();
			if (zone == SheetZone.ReportHeader)
			{
				rRegion.X = this.cellMatrix.BindedColumn.Fields.FieldLeft(
					this.cellMatrix.BindedColumn.LeftMostVisibleFieldIndex, 
					region.LeftColumnIndex);
				rRegion.Width = this.cellMatrix.BindedColumn.Fields.FieldWidth(
					region.LeftColumnIndex, 
					region.RightColumnIndex);
				rRegion.Y = this.cellMatrix.BindedRow.Fields.FieldTop(
					this.cellMatrix.BindedRow.TopMostVisibleFieldIndex, 
					region.TopRowIndex);
				rRegion.Height = this.cellMatrix.BindedRow.Fields.FieldHeight(
					region.TopRowIndex,
					region.BottomRowIndex);
				// The matrix offset is added only when the matching header is shown, so the result
				// lines up with GetVisibleRegion, which uses the same flags.
				rRegion.X = rRegion.X 
					+ (this.showRowHeader ? this.cellMatrix.Left : 0);
				rRegion.Y = rRegion.Y 
					+ (this.showColumnHeader ? this.cellMatrix.Top : 0);
			}
			return rRegion;
		}
		private RectangleF GetCellRegion(Cell cell)
		{
			RectangleF rCellRegion = new RectangleF();
			int ls;
			int le;
			int ts;
			int te;
			
			if (cellMatrix.Cells.Contains(cell)) 
			{
				ls = cell.Range.LeftColumnIndex;
				le = cell.Range.RightColumnIndex;
				ts = cell.Range.TopRowIndex;
				te = cell.Range.BottomRowIndex;
				rCellRegion.X = this.cellMatrix.BindedColumn.Fields.FieldLeft(
					this.cellMatrix.BindedColumn.LeftMostVisibleFieldIndex, ls);
				rCellRegion.Width = this.cellMatrix.BindedColumn.Fields.FieldWidth(ls, le);
				rCellRegion.Y = this.cellMatrix.BindedRow.Fields.FieldTop(
					this.cellMatrix.BindedRow.TopMostVisibleFieldIndex, ts);
				rCellRegion.Height = this.cellMatrix.BindedRow.Fields.FieldHeight(ts, te);
				rCellRegion.X = rCellRegion.X + this.cellMatrix.Left;
				rCellRegion.Y = rCellRegion.Y + this.cellMatrix.Top;
			}
			return rCellRegion;
		}
		private int GetHScrollMaxValue(int desiredWidth)
		{
			int value = 0;
			float currentWidth = 0;
			float lastWidth = 0;
			int maxColumnFieldIndex = -1;
			for (int i = this.columnHeader.Fields.Count - 1; i >= 0; i--) 
			{
				if (!this.columnHeader.Fields[i].Hide) 
				{
					lastWidth = currentWidth;
					currentWidth = currentWidth + this.columnHeader.Fields[i].Width;
					// Example: four shown columns 100 wide and desiredWidth 250. The sums are 100,
					// 200, then 300 at column 1, where the previous sum 200 was still below 250,
					// so column 1 is chosen.
					if (currentWidth >= desiredWidth && lastWidth < desiredWidth) 
					{
						maxColumnFieldIndex = i;
						break;
					}
				}
			}
			if (maxColumnFieldIndex >= 0) 
			{
				// This loop only counts up to maxColumnFieldIndex, giving index + 1: 2 in the
				// example above.
				for (int i = 0; i < this.columnHeader.Fields.Count; i++) 
				{
					value = value + 1;
					if (i == maxColumnFieldIndex) 
						break;
				}
			}
			else 
			{
				return 0;
			}
			return value;
		}
		private int GetHScrollValue(RectangleF rectSheetVisibleRegion, RectangleF rectCellRegion)
		{
			double currLeftPowBound = 0;
			double currRightPowBound = 0;
			double tmpLeftPowBound = 0;
			double tmpRightPowBound = 0;
			double tempLeftPowBoundResult = 0;
			double tempRightPowBoundResult = 0;
			float fieldWidth = 0;
			bool locatedColumnFieldIndex = false;
			int columnFieldIndex = this.hScrollBar.Value;
			// The starting cost uses the current position; tmp* hold the previous step's cost for
			// the comparison.
			currLeftPowBound = (double)Math.Pow(
				Math.Abs(rectCellRegion.X - rectSheetVisibleRegion.X), 2);
			currRightPowBound = (double)Math.Pow(
				Math.Abs(rectCellRegion.X + rectCellRegion.Width 
				- rectSheetVisibleRegion.X - rectSheetVisibleRegion.Width), 2);
			tmpLeftPowBound = currLeftPowBound;
			tmpRightPowBound = currRightPowBound;

			// Region starts left of the view: scan leftward from the current value, where
			// fieldWidth is the width from candidate c through the current first column.
			if (rectCellRegion.X < rectSheetVisibleRegion.X) 
			{
				for (int c = this.hScrollBar.Value; c >= 0; c--) 
				{
					fieldWidth = this.columnHeader.Fields.FieldWidth(
						c,
						this.hScrollBar.Value);
					tempLeftPowBoundResult = Math.Pow(
						(Math.Abs(rectSheetVisibleRegion.X 
						- rectCellRegion.X) - fieldWidth), 2);
					tempRightPowBoundResult = Math.Pow(
						(Math.Abs(rectSheetVisibleRegion.X 
						+ rectSheetVisibleRegion.Width 
						- rectCellRegion.X - rectCellRegion.Width) 
						- fieldWidth), 2);
					if (tempLeftPowBoundResult + tempRightPowBoundResult  
						> tmpLeftPowBound + tmpRightPowBound) 
					{
						// When the cost grows at c, the result is c - 1, clamped at 0. If it never
						// grows, the scan ends at column 0 and 0 is returned.
						if (c > 0) 
						{
							columnFieldIndex = c - 1;
						}
						else 
						{
							columnFieldIndex = 0;
						}
						locatedColumnFieldIndex = true;
						break;
					}
					tmpLeftPowBound = tempLeftPowBoundResult;
					tmpRightPowBound = tempRightPowBoundResult;
				}
				if (locatedColumnFieldIndex) 
				{
					return columnFieldIndex;
				}
				else 
				{
					return 0;
				}
			}
				
			// Region overflows on the right: scan rightward, with fieldWidth measured from the
			// current first column to c. If the cost never grows before Maximum, Maximum is
			// returned.
			if (rectCellRegion.X >= rectSheetVisibleRegion.X && 
				rectCellRegion.X + rectCellRegion.Width > rectSheetVisibleRegion.X + rectSheetVisibleRegion.Width) 
			{
				for (int c = this.hScrollBar.Value; c < this.hScrollBar.Maximum; c++) 
				{
					fieldWidth = columnHeader.Fields.FieldWidth(
						this.hScrollBar.Value, c);
					tempLeftPowBoundResult = Math.Pow(
						(Math.Abs(rectSheetVisibleRegion.X 
						- rectCellRegion.X) - fieldWidth), 2);
					tempRightPowBoundResult = Math.Pow(
						(Math.Abs(rectSheetVisibleRegion.X 
						+ rectSheetVisibleRegion.Width 
						- rectCellRegion.X - rectCellRegion.Width) 
						- fieldWidth), 2);
					if (tempLeftPowBoundResult + tempRightPowBoundResult 
						> tmpLeftPowBound + tmpRightPowBound) 
					{
						columnFieldIndex = c;
						locatedColumnFieldIndex = true;
						break;
					}
					tmpLeftPowBound = tempLeftPowBoundResult;
					tmpRightPowBound = tempRightPowBoundResult;
				}
				if (locatedColumnFieldIndex) 
				{
					return columnFieldIndex;
				}
				else 
				{
					return this.hScrollBar.Maximum;
				}
			}
			// A region that already starts inside the view and ends inside it on the right keeps
			// the current value.
			return this.hScrollBar.Value;
		}

		private float GetTotalVisibleRowHeaderHeight()
		{
			// Sums every row field's height through TotalFieldHeight; GetVScrollMaxValue uses it
			// to test whether all rows fit.
			return rowHeader.Fields.TotalFieldHeight();
		}
		private RectangleF GetVisibleRegion()
		{
			RectangleF rect = new RectangleF();
			
			if (this.showColumnHeader) 
			{
				rect.Y = this.ColumnHeaderHeight;
			}
			if (this.showRowHeader) 
			{
				rect.X = this.RowHeaderWidth;
			}
			if (this.vScrollBar.Visible) 
			{
				rect.Width = this.Width - rect.X - this.vScrollBar.Width;
			}
			else 
			{
				rect.Width = this.Width - rect.X;
			}
			if (this.hScrollBar.Visible) 
			{
				rect.Height = this.Height - rect.Y - this.hScrollBar.Height;
			}
			else 
			{
				rect.Height = this.Height - rect.Y;
			}
			return rect;
		}
		private int GetVScrollMaxValue(int desiredHeight)
		{

			float lastHeight = 1;
			float currentHeight = 0;
			// Test if there is enough vertical space for all fields.
			if (this.GetTotalVisibleRowHeaderHeight() < desiredHeight)
				return 0;
			for (int i = rowHeader.Fields.Count - 1; i >= 0; i--) 
			{
				// Example: ten rows 20 high, desiredHeight 100. The sums are 21, 41, 61, 81, then
				// 101 at row 5, so the result is 6. The start value of 1 makes an exact fit, here
				// 100, count as overflow.
				currentHeight = lastHeight + rowHeader.Fields[i].Height;
				if ((lastHeight <= desiredHeight) && (currentHeight > desiredHeight)) 
				{
					return GetVScrollMaxValueFinalProcess(i);
				}
				lastHeight = currentHeight;
			}
			return 0;
		}
		private static int GetVScrollMaxValueFinalProcess(int topMostFieldIndex)
		{
			// The maximum is the row index after the one that overflowed.
			return topMostFieldIndex + 1;
		}
		private int GetVScrollValue(RectangleF rectSheetVisibleRegion, RectangleF rectCellRegion)
		{
			double currTopPowBound = 0;
			double currBottomPowBound = 0;
			double tmpTopPowBound = 0;
			double tmpBottmPowBound = 0;
			double tempTopPowBoundResult = 0;
			double tempBottomPowBoundResult = 0;
			float fieldHeight = 0;

			bool locatedRowFieldIndex = false;
			int rowIndex = this.vScrollBar.Value;
		
			currTopPowBound = (double)Math.Pow(
				Math.Abs(rectCellRegion.Y - rectSheetVisibleRegion.Y), 2);
			currBottomPowBound = (double)Math.Pow(
				Math.Abs(rectCellRegion.Y 
				+ rectCellRegion.Height - rectSheetVisibleRegion.Y 
				- rectSheetVisibleRegion.Height), 2);
			tmpTopPowBound = currTopPowBound;
			tmpBottmPowBound = currBottomPowBound;

			if (rectCellRegion.Y < rectSheetVisibleRegion.Y) 
			{
				for (int r = this.vScrollBar.Value; r >= 0; r--) 
				{
					// For indexes past the row count the cost is not recomputed, so the comparison
					// reuses the previous step's values.
					if (r < rowHeader.Fields.Count && this.vScrollBar.Value < rowHeader.Fields.Count)
					{
						fieldHeight = this.rowHeader.Fields.FieldHeight(
							r,
							this.vScrollBar.Value);
						tempTopPowBoundResult = Math.Pow(
							(Math.Abs(rectSheetVisibleRegion.Y 
							- rectCellRegion.Y) - fieldHeight), 2);
						tempBottomPowBoundResult = Math.Pow(
							(Math.Abs(rectSheetVisibleRegion.Y 
							+ rectSheetVisibleRegion.Height 
							- rectCellRegion.Y - rectCellRegion.Height) 
							- fieldHeight), 2);
					}

					if (tempTopPowBoundResult + tempBottomPowBoundResult  
						> tmpTopPowBound + tmpBottmPowBound) 
					{
						if (r > 0) 
						{
							rowIndex = r - 1;
						}
						else 
						{
							rowIndex = 0;
						}
						locatedRowFieldIndex = true;
						break;
					}
					tmpTopPowBound = tempTopPowBoundResult;
					tmpBottmPowBound = tempBottomPowBoundResult;
				}
				if (locatedRowFieldIndex) 
				{
					return rowIndex;
				}
				else 
				{
					return 0;
				}
			}

			// Uses RectangleF.Bottom, which is Y + Height, so this matches the horizontal test
			// written out by hand.
			if (rectCellRegion.Y >= rectSheetVisibleRegion.Y 
				&& rectCellRegion.Bottom > rectSheetVisibleRegion.Bottom ) 
			{
				for (int r = this.vScrollBar.Value; r < this.vScrollBar.Maximum; r++) 
				{
					if (r < rowHeader.Fields.Count && this.vScrollBar.Value < rowHeader.Fields.Count)
					{
						fieldHeight = this.rowHeader.Fields.FieldHeight(
							this.vScrollBar.Value, r);
						tempTopPowBoundResult = Math.Pow(
							(Math.Abs(rectSheetVisibleRegion.Y 
							- rectCellRegion.Y) - fieldHeight), 2);
						tempBottomPowBoundResult = Math.Pow(
							(Math.Abs(rectSheetVisibleRegion.Y 
							+ rectSheetVisibleRegion.Height - rectCellRegion.Y 
							- rectCellRegion.Height) 
							- fieldHeight), 2);
					}

					if (tempTopPowBoundResult + tempBottomPowBoundResult 
						> tmpTopPowBound + tmpBottmPowBound) 
					{
						rowIndex = r;
						locatedRowFieldIndex = true;
						break;
					}
					tmpTopPowBound = tempTopPowBoundResult;
					tmpBottmPowBound = tempBottomPowBoundResult;
				}
				if (locatedRowFieldIndex) 
				{
					return rowIndex;
				}
				else 
				{
					// If the cost never grows before the bar's Maximum, the bar scrolls to
					// Maximum.
					return this.vScrollBar.Maximum;
				}
			}
			return this.vScrollBar.Value;
		}
		private void ProcessCellStyleBorder(RowHeader header)
		{
			foreach (Cell c in this.cellMatrix.Cells) 
			{
				if ((c.Range.RightColumnID != c.Range.LeftColumnID 
					&& this.columnHeader.SelectedLeftMostFieldIndex >= c.Range.LeftColumnIndex 
					&& this.columnHeader.SelectedLeftMostFieldIndex <= c.Range.RightColumnIndex) 
					|| (c.Range.TopRowID != c.Range.BottomRowID 
					&& header.SelectedTopMostFieldIndex >= c.Range.TopRowIndex 
					&& header.SelectedBottomMostFieldIndex <= c.Range.BottomRowIndex)) 
				{
					// Side effect: the matrix's selected region is moved to each processed cell's
					// range.
					this.cellMatrix.SetSelectedRegionEqualToCell(c);
					ReadOnlyCellStyleCollection readonlyStyles = this.cellMatrix.CreateAndGetCellStylesInSelectedRegion();

					foreach (CellStyle cs in readonlyStyles) 
					{
						cs.Border.HasLeftGridLine = false;
						cs.Border.HasBottomGridLine = false;
						cs.Border.HasRightGridLine = false;
						cs.Border.HasTopGridLine = false;
					}
				}
			}
		}
		private void SheetInitialize()
		{
			// Instantiate corner.
			this.corner = new ColumnHeader();
			this.corner.AllowAddNewColumnHeaderField=false;
			this.corner.AllowRemoveColumnHeaderField=false;
			this.corner.CaptionStyle = ColumnHeaderCaptionStyle.None;
			this.corner.DraggingLine = false;
			this.corner.DrawSelectedRegion = false;
			this.corner.FieldWidthAdjustable = false;
			this.corner.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
			this.corner.TabStop = false;
			this.corner.Click += new EventHandler(this.Corner_Click);
			this.corner.KeyDown += new KeyEventHandler(this.Corner_KeyDown);

			// Instantiate columnHeader.
			this.columnHeader = new ColumnHeader();
			// The column header draws alphabetical captions, and its events are routed to the
			// ColumnHeader_* handlers, which keep the matrix in step.
			this.columnHeader.CaptionStyle = ColumnHeaderCaptionStyle.AlphabeticalCaption;
			this.columnHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.columnHeader.TabStop = false;
			this.columnHeader.LeftMostVisibleFieldIndexChanged += 
				new EventHandler(this.ColumnHeader_LeftMostVisibleFieldIndexChanged);
			this.columnHeader.WidthChanged += 
				new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_WidthChanged);
			this.columnHeader.HideDraggingLine += 
				new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_HideDraggingLine);
			this.columnHeader.MoveDraggingLine += 
				new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_MoveDraggingLine);
			this.columnHeader.ShowDraggingLine += 
				new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ShowDraggingLine);
			this.columnHeader.BeforeAddColumnHeaderField += 
				new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderField);
			this.columnHeader.BeforeAddColumnHeaderFieldRange += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderFieldRange);
			this.columnHeader.BeforeRemoveColumnHeaderField += 
				new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeRemoveColumnHeaderField);
			this.columnHeader.ColumnHeaderFieldAdded += 
				new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_ColumnHeaderFieldAdded);
			this.columnHeader.ColumnHeaderFieldRangeAdded += 
				new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_ColumnHeaderFieldRangeAdded);
			this.columnHeader.ColumnHeaderFieldRemoved +=
				new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_ColumnHeaderFieldRemoved);
			this.columnHeader.ColumnHeaderFieldSelected +=
				new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ColumnHeaderFieldSelected);
			this.columnHeader.ColumnHeaderFieldWidthChanged += 
				new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_ColumnHeaderFieldWidthChanged);
			this.columnHeader.ContextMenuItemClearContentClick += 
				new EventHandler(this.ColumnHeader_ContextMenuItemClearContentClick);
			this.columnHeader.ContextMenuItemCopyClick += 
				new EventHandler(this.ColumnHeader_ContextMenuItemCopyClick);
			this.columnHeader.ContextMenuItemCutClick += 
				new EventHandler(this.ColumnHeader_ContextMenuItemCutClick);
			this.columnHeader.ContextMenuItemPasteClick += 
				new EventHandler(this.ColumnHeader_ContextMenuItemPasteClick);



			// Instantiate rowHeader.
			this.rowHeader = new RowHeader();
			this.rowHeader.TabStop = false;
			this.rowHeader.BottomBorderAnchoredToBottomMostField = false;
			this.rowHeader.CaptionPrefix="1"; 
			// Zero bounds here; DoLayout and the RowHeaderWidth setter give the row header its
			// real size.
			this.rowHeader.SetBounds(0, 0, 0, 0);
			this.rowHeader.ShowDraggingLine += 
				new EventHandler<RowHeaderEventArgs>(RowHeader_ShowDraggingLine);
			this.rowHeader.MoveDraggingLine += 
				new EventHandler<RowHeaderEventArgs>(RowHeader_MoveDraggingLine);
			this.rowHeader.HideDraggingLine += 
				new EventHandler<RowHeaderEventArgs>(RowHeader_HideDraggingLine);
			this.rowHeader.BeforeAddRowHeaderField += 
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderField);
			this.rowHeader.BeforeAddRowHeaderFieldRange += new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeAddRowHeaderFieldRange);
			this.rowHeader.BeforeRemoveRowHeaderField += 
				new EventHandler<RowHeaderFieldCancelEventArgs>(RowHeader_BeforeRemoveRowHeaderField);
			this.rowHeader.RowHeaderFieldAdded += 
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldAdded);
			this.rowHeader.RowHeaderFieldRangeAdded += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRangeAdded);
			this.rowHeader.RowHeaderFieldRemoved +=
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldRemoved);
			this.rowHeader.RowHeaderFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(RowHeader_RowHeaderFieldSelected);
			this.rowHeader.RowHeaderFieldHeightChanged += 
				new EventHandler<RowHeaderFieldEventArgs>(RowHeader_RowHeaderFieldHeightChanged);
			this.rowHeader.TopMostVisibleFieldIndexChanged += 
				new EventHandler<RowHeaderEventArgs>(RowHeader_TopMostVisibleFieldIndexChanged);
			this.rowHeader.RowContextMenuClearContentClick += new EventHandler(RowHeader_ContextMenuItemClearContentClick);
			this.rowHeader.RowContextMenuCopyClick += new EventHandler(RowHeader_ContextMenuItemCopyClick);
			this.rowHeader.RowContextMenuCutClick += new EventHandler(RowHeader_ContextMenuItemCutClick);
			this.rowHeader.RowContextMenuPasteClick += new EventHandler(RowHeader_ContextMenuItemPasteClick);


			// Instantiate cellMatrix.
			this.cellMatrix = new CellMatrix();
			this.cellMatrix.Name = "ReportHeader";
			this.cellMatrix.BackColor = Color.FromKnownColor(KnownColor.Control);
			// Binding both headers to the matrix is what GetCellRegion and
			// GetCellMatrixRegionToSheet read back through BindedColumn and BindedRow.
			this.cellMatrix.BindedColumn = this.columnHeader;
			this.cellMatrix.BindedRow = this.rowHeader;
			this.cellMatrix.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cellMatrix.Selectable = true;
			this.cellMatrix.SetBounds(0, 0, 0, 0);
			this.cellMatrix.TabStop = false;
			this.cellMatrix.CellColumnFieldSelected +=
				new EventHandler<ColumnHeaderEventArgs>(CellMatrix_CellColumnFieldSelected);
			this.cellMatrix.CellRowFieldSelected +=
				new EventHandler<RowHeaderEventArgs>(CellMatrix_CellRowFieldSelected);
			// Mouse events from the matrix drive the sheet's auto-scroll and wheel handling and
			// are re-raised on the sheet.
			this.cellMatrix.MouseDown += new MouseEventHandler(this.CellMatrix_MouseDown);
			this.cellMatrix.MouseMove += new MouseEventHandler(this.CellMatrix_MouseMove);
			this.cellMatrix.MouseUp += new MouseEventHandler(this.CellMatrix_MouseUp);
			this.cellMatrix.MouseWheel += new MouseEventHandler(this.CellMatrix_MouseWheel);
			this.cellMatrix.BeforeAddCell +=
				new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeAddCell);
			this.cellMatrix.BeforeDragMoveCell += 
				new EventHandler<CellMatrixCancelDragMoveEventArgs>(CellMatrix_BeforeDragMoveCell);
			this.cellMatrix.BeforeFormatCell +=
				new EventHandler<CellMatrixCancelFormatEventArgs>(CellMatrix_BeforeFormatCell);
			this.cellMatrix.BeforeRemoveCell +=
				new EventHandler<CellMatrixCancelEventArgs>(CellMatrix_BeforeRemoveCell);
			this.cellMatrix.BeforeSelectedCellChange +=
				new CancelEventHandler(CellMatrix_BeforeSelectedCellChange);
			this.cellMatrix.CellAdded +=
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellAdded);
			this.cellMatrix.CellPropertyChanged +=
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellPropertyChanged);
			this.cellMatrix.CellRemoved +=
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellRemoved);
			this.cellMatrix.CellStyleAdded += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleAdded);
			this.cellMatrix.CellStylePropertyChanged += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStylePropertyChanged);
			this.cellMatrix.CellStyleRemoved += 
				new EventHandler<CellMatrixEventArgs>(CellMatrix_CellStyleRemoved);
			this.cellMatrix.SelectedCellChanged +=
				new EventHandler<CellEventArgs>(CellMatrix_SelectedCellChanged);
			this.cellMatrix.SelectedCellEndEdit +=
				new EventHandler<CellMatrixEventArgs>(CellMatrix_SelectedCellEndEdit);
			this.cellMatrix.SelectedRegionChanged +=
				new EventHandler(CellMatrix_SelectedRegionChanged);
			this.cellMatrix.StyleChanged +=
				new EventHandler<CellMatrixEventArgs>(CellMatrix_StyleChanged);
			this.cellMatrix.ValidateCellName +=
				new EventHandler<CellEventArgs>(CellMatrix_ValidateCellName);
			this.cellMatrix.CellButtonClick+=
				new EventHandler(this.CellMatrix_CellButtonClick);
			this.cellMatrix.CellCheckedChanged+=
				new EventHandler(this.CellMatrix_CellCheckedChanged);
			this.cellMatrix.CellComboBoxSelectedIndexChanged+=
				new EventHandler(this.CellMatrix_CellComboBoxSelectedIndexChanged);
			this.cellMatrix.CellDateTimePickerValueChanged+=
				new EventHandler(this.CellMatrix_CellDateTimePickerValueChanged);
			this.cellMatrix.CellGridTextBoxButtonClick+=
				new EventHandler(this.CellMatrix_CellGridTextBoxButtonClick);
			this.cellMatrix.CellGridTextBoxKeyDown+=
				new KeyEventHandler(this.CellMatrix_CellGridTextBoxKeyDown);
			this.cellMatrix.CellGridTextBoxSelectedItemChanged+=
				new EventHandler<ViewEventArgs>(this.CellMatrix_CellGridTextBoxSelectedItemChanged);
			this.cellMatrix.CellGridTextBoxTextChanged+=
				new EventHandler(this.CellMatrix_CellGridTextBoxTextChanged);
			this.cellMatrix.BeforeCopyToClipboard +=
				new EventHandler<CellMatrixClipboardCancelEventArgs>(CellMatrix_BeforeCopyToClipboard);
			this.cellMatrix.BeforeCutToClipboard +=
				new EventHandler<CellMatrixClipboardCancelEventArgs>(CellMatrix_BeforeCutToClipboard);
			this.cellMatrix.CopyToClipboard +=
				new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CopyToClipboard);
			this.cellMatrix.CutToClipboard +=
				new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_CutToClipboard);
			this.cellMatrix.PasteFromClipboard +=
				new EventHandler<CellMatrixClipboardEventArgs>(CellMatrix_PasteFromClipboard);


			// Instantiate scrollbars.
			this.hScrollBar = new HScrollBar();
			// Both bars count fields: SmallChange and LargeChange are 1, so each arrow or page
			// step moves one column or row. They start hidden until DoLayout gives them a range.
			this.hScrollBar.Minimum = 0;
			this.hScrollBar.SmallChange = 1;
			this.hScrollBar.LargeChange = 1;
			this.hScrollBar.Visible = false;
			this.hScrollBar.Scroll += new ScrollEventHandler(this.HScrollBar_Scroll);
			this.vScrollBar = new VScrollBar();
			this.vScrollBar.Minimum = 0;
			this.vScrollBar.SmallChange = 1;
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Visible = false;
			this.vScrollBar.Scroll += new ScrollEventHandler(this.VScrollBar_Scroll);

			// Instantiate borders.
			this.bottomBorder = new Control();
			this.bottomBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			this.bottomBorder.TabStop = false;
			this.leftBorder = new Control();
			this.leftBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			this.leftBorder.TabStop = false;
			this.rightBorder = new Control();
			this.rightBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			this.rightBorder.TabStop = false;
			this.topBorder = new Control();
			this.topBorder.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			this.topBorder.TabStop = false;

			// Instantiate bottomRightCorner.
			this.bottomRightCorner = new Control();
			this.bottomRightCorner.TabStop = false;

			// Instantiate splitters.
			this.hSplitter = new Splitter();
			this.hSplitter.ShowDraggingLine = false;
			// The splitters are hidden drag guides positioned by the Show/Move handlers; their
			// ShowDraggingLine flag is toggled rather than Visible.
			this.hSplitter.Parent = this;
			this.hSplitter.Visible = false;
			this.vSplitter = new Splitter();
			this.vSplitter.ShowDraggingLine = false;
			this.vSplitter.Parent = this;
			this.vSplitter.Visible = false;
			this.Controls.Add(this.hSplitter);
			this.Controls.Add(this.vSplitter);
			this.Controls.Add(this.bottomBorder);
			this.Controls.Add(this.leftBorder);
			this.Controls.Add(this.rightBorder);
			this.Controls.Add(this.topBorder);
			this.Controls.Add(this.bottomRightCorner);
			this.Controls.Add(this.corner);
			this.Controls.Add(this.columnHeader);
			this.Controls.Add(this.rowHeader);
			this.Controls.Add(this.cellMatrix);
			this.Controls.Add(this.hScrollBar);
			this.Controls.Add(this.vScrollBar);
			// The corner is brought to the front so it sits above the column and row headers at
			// the top-left.
			this.corner.BringToFront();

			// Instantiate clipboardManager.
			this.clipboardManager = new CellMatrixClipboardManager();
			this.clipboardManager.ValidateSelectedRegionProtection +=
				new EventHandler<CellStyleEventArgs>(ClipboardManager_ValidateSelectedRegionProtection);


			// Create other nonvisual SimpleSheet settings.
			this.corner.Fields.Add(new ColumnHeaderField());

			this.borderColor = Color.FromKnownColor(KnownColor.ControlDark);
			this.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			// Create SimpleSheet visual settings.
			this.RowHeaderWidth = DEFAULT_ROWHEADER_WIDTH;
			this.ColumnHeaderHeight = DEFAULT_COLUMNHEADER_HEIGHT;
			this.showColumnHeader = true;
			this.showRowHeader = true;
			this.Paint += new PaintEventHandler(this.Sheet_Paint);
			this.Resize += new EventHandler(this.Sheet_Resize);

		}
		private void SetCellMatrixLocationSize()
		{
			// The matrix takes the row header's top and height so its rows line up with the row
			// captions.
			this.cellMatrix.Top = this.rowHeader.Top;
			this.cellMatrix.Height = this.rowHeader.Height;
		}
		private void SetPercentagedColumnHeaderFieldWidth()
		{
			int width = 0;
			float totalWidth = 0;
			float[] widthForCalc = new float[this.columnHeader.Fields.Count];

			for (int i = 0; i < this.columnHeader.Fields.Count; i++) 
			{
				// The old widths are copied first, because the loop below overwrites each field
				// while the total is still needed.
				widthForCalc[i] = this.columnHeader.Fields[i].Width;
				totalWidth += this.columnHeader.Fields[i].Width;
			}
			switch (this.BorderStyle) 
			{
				case BorderStyle.Fixed3D:
					width = this.Width - this.corner.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0) - 4;
					break;
				case BorderStyle.FixedSingle:
					width = this.Width - this.corner.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0) - 2;
					break;
				case BorderStyle.None:
					width = this.Width - this.corner.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
					break;
			}
			for (int i = 0; i < this.columnHeader.Fields.Count; i++) 
			{
				// Example: widths 50 and 150 (total 200) with 400 pixels available become 100 and
				// 300.
				this.columnHeader.Fields[i].Width = width * widthForCalc[i] / totalWidth;
			}
		}
		private void SetRowHeaderHeight()
		{
			// The available height leaves out the column header (when shown or in design mode) and
			// the horizontal bar when it has a range.
			int height = this.Height  
				- (showColumnHeader || this.DesignMode ? this.ColumnHeaderHeight : 0) 
				- (this.hScrollBar.Maximum > 0 ? this.hScrollBar.Height : 0);
			// This compare is very importance!!!
			if (this.rowHeader.Fields.TotalFieldHeight() > height) 
			{
				// The height is the smaller of the available height and the rows' total. Example:
				// 250 available and rows totalling 180 give 180, so the row header and matrix end
				// at the last row instead of filling the sheet.
				this.rowHeader.Height = height;
			}
			else 
			{
				// Here we must assign all of the field height to the rowheader's height.
				this.rowHeader.Height = Convert.ToInt32(rowHeader.Fields.TotalFieldHeight());
			}

		}
		private void SetRowHeaderTop()
		{
			// DoLayout sets both offsets to the same value, so the horizontal offset serves as the
			// top border here.
			int top = initialHorizontalOffset 
				+ (this.showColumnHeader || this.DesignMode ? this.ColumnHeaderHeight : 0);
			this.rowHeader.Top = top;
		}
		private void SetRowHeaderVisibleRegion(int verticalScrollValue)
		{
			// The row header's first visible row follows the vertical bar value.
			this.rowHeader.TopMostVisibleFieldIndex = verticalScrollValue;
		}

	#endregion -------------Operation Methods-----------------

	#region ----------------Instance Members-----------------

		// visual members
		private bool showColumnHeader = true;
		private bool showRowHeader = true;

		// nonvisual members
		private ColumnHeader corner;
		private ColumnHeader columnHeader;
		private RowHeader rowHeader;
		/// <summary>
		/// Internal, so other types in the assembly can reach the matrix directly.
		/// </summary>
		internal CellMatrix cellMatrix;
		private HScrollBar hScrollBar;
		private VScrollBar vScrollBar;
		// misc. controls
		private Control bottomRightCorner;
		private Control bottomBorder;
		private Control leftBorder;
		private Control rightBorder;
		private Control topBorder;
		private Splitter hSplitter;
		private Splitter vSplitter;
		// nonvisual properties
		private CellMatrixClipboardManager clipboardManager;
		/// <summary>
		/// Backs the sheet's own BorderStyle property, which hides UserControl.BorderStyle.
		/// Sheet_Paint and DoLayout read this field.
		/// </summary>
		private BorderStyle borderStyle;
		private Color borderColor;
		private int id;
		// fields
		private int initialHorizontalOffset;
		/// <summary>
		/// Border thickness in pixels, set by DoLayout from the border style.
		/// </summary>
		private int initialVerticalOffset;
		private int tabKeyProcessedCount = 0;
		/// <summary>
		/// True only while SetPercentagedColumnHeaderFieldWidth runs, so ColumnHeader_WidthChanged
		/// does not rescale again.
		/// </summary>
		private bool processingColumnHeaderFieldWidth = false;
		/// <summary>
		/// Percentage rescales columns to the sheet's width at run time; Fixed keeps widths and
		/// relies on horizontal scrolling.
		/// </summary>
		private SizeAdjustStyle columnHeaderFieldWidthAdjustStyle;
		//
		private System.ComponentModel.Container components = null;
		


	#endregion --------------Instance Members-----------------

	#region ----------------Instance Constructors----------------

		public SimpleSheet()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
			// UserMouse has the control do its own mouse processing, and the click styles enable
			// Click and DoubleClick. SheetInitialize runs after InitializeComponent, which creates
			// the components container.
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);
			this.SheetInitialize();
		}
	#endregion ------------Instance Constructors----------------

	#region ----------------Instance Methods-----------------

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The clipboard manager is neither a child control nor in components, so it is
			// disposed here explicitly.
			if (this.clipboardManager != null) 
			{
				this.clipboardManager.Dispose();
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Sheet
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		[Browsable(false)]
		public bool Active 
		{
			get 
			{
				return this.cellMatrix.Active;
			}
			set 
			{
				this.cellMatrix.Active = value;
			}
		}
		[DefaultValue(KnownColor.ControlDark)]
		public Color BorderColor 
		{
			get 
			{
				return borderColor;
			}
			set 
			{
				// Only a repaint is needed, since the border thickness does not change.
				borderColor = value;
				this.Invalidate();
			}
		}
		[DefaultValue(System.Windows.Forms.BorderStyle.FixedSingle)]
		public new BorderStyle BorderStyle 
		{
			get 
			{
				return borderStyle;
			}
			set 
			{
				// A different style changes the border thickness, so every position is recomputed.
				if (borderStyle != value) 
				{
					this.borderStyle = value;
					this.DoLayout();
				}
			}
		}
		[Browsable(false)]
		public object CellComboBoxSelectedItem
		{
			get 
			{
				return this.cellMatrix.CellComboBoxSelectedItem;
			}
		}
		[Browsable(false)]
		public DateTime CellDateTimePickerValue 
		{
			get 
			{
				return this.cellMatrix.CellDateTimePickerValue;
			}
		}
		public CellStyleCollection CellStyles 
		{
			get 
			{
				return this.cellMatrix.CellStyles;
			}
		}
		public CellCollection Cells 
		{
			get 
			{
				return this.cellMatrix.Cells;
			}
		}
		[Browsable(false)]
		public object CellTextBoxTag
		{
			get
			{
				return this.cellMatrix.CellTextBoxTag;
			}
			set
			{
				this.cellMatrix.CellTextBoxTag = value;
			}
		}
		[Browsable(false)]
		public string CellTextBoxText
		{
			get
			{
				return this.cellMatrix.CellTextBoxText;
			}
			set
			{
				this.cellMatrix.CellTextBoxText = value;
			}
		}
		[Browsable(false)]
		public CellMatrixClipboardManager ClipboardManager 
		{
			get 
			{
				return this.clipboardManager;
			}
			set 
			{
				// A null value, or the current manager, is ignored. The protection event moves
				// to the new manager.
				if (!ReferenceEquals(this.clipboardManager, value) && value != null) 
				{
					// Unsubscribing from the old manager before disposing it keeps the sheet's
					// handler off that manager. Removing with a new delegate works because
					// delegates compare by target and method.
					this.clipboardManager.ValidateSelectedRegionProtection -=
						new EventHandler<CellStyleEventArgs>(ClipboardManager_ValidateSelectedRegionProtection);
					this.clipboardManager.Dispose();
					this.clipboardManager = value;
					this.clipboardManager.ValidateSelectedRegionProtection +=
						new EventHandler<CellStyleEventArgs>(ClipboardManager_ValidateSelectedRegionProtection);
				}
			}
		}
		public ColumnHeaderFieldCollection ColumnHeaderFields 
		{
			get 
			{
				return this.columnHeader.Fields;
			}
		}
		public int ColumnHeaderHeight {
			get 
			{
				return this.columnHeader.Height;
			}
			set 
			{
				// The corner tracks the column header height so the top-left block stays aligned,
				// and layout reruns for the new header height.
				if (columnHeader.Height != value) 
				{
					this.columnHeader.Height = value;
					this.corner.Height = value;
					this.DoLayout();
				}
			}
		}

		[DefaultValue(ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth)]
		public ColumnHeaderWidthAdjustStyle ColumnHeaderWidthAdjustStyle 
		{
			get 
			{
				return this.columnHeader.WidthAdjustStyle;
			}
			set 
			{
				if (this.columnHeader.WidthAdjustStyle != value) 
				{
					// Switching to FixToTotalFieldWidth seeds MaximumWidth from the current total
					// field width, truncated to int, when no positive maximum is set.
					if (value == ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth) 
					{
						if (this.columnHeader.MaximumWidth <= 0) 
						{
							this.columnHeader.MaximumWidth = (int)this.columnHeader.Fields.TotalFieldWidth();
						}
					}
					this.columnHeader.WidthAdjustStyle = value;
				}
			}
		}
		[DefaultValue(SizeAdjustStyle.Percentage)]
		public SizeAdjustStyle ColumnHeaderFieldWidthAdjustStyle 
		{
			get 
			{
				return this.columnHeaderFieldWidthAdjustStyle;
			}
			set 
			{
				if (this.columnHeaderFieldWidthAdjustStyle != value) 
				{
					// Only layout reruns here; the proportional rescale happens on the next resize
					// or header width change.
					this.columnHeaderFieldWidthAdjustStyle = value;
					this.DoLayout();
				}
			}
		}
		public int ID 
		{
			get 
			{
				return this.id;
			}
			set 
			{
				if (this.id != value) 
				{
					this.id = value;
				}
			}
		}
		public bool Protected 
		{
			get 
			{
				return this.cellMatrix.Protected;
			}
			set 
			{
				this.cellMatrix.Protected = value;
			}
		}
		public RowHeaderFieldCollection RowHeaderFields 
		{
			get 
			{
				return this.rowHeader.Fields;
			}
		}
		public int RowHeaderWidth 
		{
			get 
			{
				return this.corner.Width;
			}
			set 
			{
				// The getter reports corner.Width, while the setter sets the corner's field to
				// value - 1 and the row header to value before laying out again.
				if (this.corner.Width != value) 
				{
					if (this.corner.Fields.Count > 0) 
					{
						// Here we set width to value-1 to make great space between 
						// the corner column header and top left cellmatrix cell.
						this.corner.Fields[0].Width = value - 1;
					}
					this.rowHeader.Width = value;
					this.DoLayout();
				}
			}
		}
		[Browsable(false)]
		public Cell SelectedCell
		{
			get 
			{
				return this.cellMatrix.SelectedCell;
			}
			set 
			{
				this.cellMatrix.SelectedCell = value;
			}
		}
		[Browsable(false)]
		public ReadOnlyCellCollection SelectedCells 
		{
			get 
			{
				return this.cellMatrix.GetCellsInSelectedRegion();
			}
		}
		[Browsable(false)]
		public ReadOnlyCellStyleCollection SelectedCellStyles 
		{
			get 
			{
				return this.cellMatrix.GetCellStylesInSelectedRegion();
			}
		}
		[Browsable(false)]
		public CellMatrixRegion SelectedRegion 
		{
			get 
			{
				// Returns a fresh region built from the matrix's four selection fields; changing
				// it does not alter the selection.
				return new CellMatrixRegion(
					this.cellMatrix.selectedRegionTopLeftColumnIndex,
					this.cellMatrix.selectedRegionTopLeftRowIndex, 
					this.cellMatrix.selectedRegionBottomRightColumnIndex, 
					this.cellMatrix.selectedRegionBottomRightRowIndex);
			}
		}
		[DefaultValue(true)]
		public bool ShowColumnHeader 
		{
			get 
			{
				return this.showColumnHeader;
			}
			set 
			{
				if (this.showColumnHeader != value) 
				{
					this.showColumnHeader = value;
					// The header stays visible in design mode even when turned off, matching the
					// space DoLayout reserves for it.
					this.columnHeader.Visible = value || this.DesignMode;
					this.DoLayout();
				}
			}
		}
		[DefaultValue(true)]
		public bool ShowRowHeader 
		{
			get 
			{
				return this.showRowHeader;
			}
			set 
			{
				if (this.showRowHeader != value) 
				{
					this.showRowHeader = value;
					// Same rule as ShowColumnHeader, for the row header.
					this.rowHeader.Visible = value || this.DesignMode;
					this.DoLayout();
				}
			}
		}
		public override ISite Site 
		{
			get 
			{
				return base.Site;
			}
			set 
			{
				if (value != base.Site) 
				{
					// The matrix gets the same site, so its DesignMode matches the sheet's, and
					// DoSiteChanged is called after the site is set.
					base.Site = value;
					this.cellMatrix.Site = value;
					this.cellMatrix.DoSiteChanged();
				}
			}
		}
		[DefaultValue(CellMatrixStyle.BindedControlDisabled)]
		public CellMatrixStyle Style 
		{
			get 
			{
				return this.cellMatrix.CellMatrixStyle;
			}
			set 
			{
				this.cellMatrix.CellMatrixStyle = value;
			}
		}
		[Browsable(false)]
		public CellMatrixViewStyle ViewStyle 
		{
			get 
			{
				return this.cellMatrix.ViewStyle;
			}
			set 
			{
				this.cellMatrix.ViewStyle = value;
			}
		}
		public void AppendColumnHeaderField()
		{
			// Reuses the header's own context-menu append action.
			this.columnHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
		}
		public void AppendRowHeaderField()
		{
			this.rowHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
		}
		public void BeginEditSelectedCell(bool setFocus)
		{
			this.cellMatrix.BeginEditSelectedCell(setFocus);
		}
		public void ClearCells()
		{
			this.cellMatrix.ClearCellsInSelectedRegion();
		}
		public void CopyCells()
		{
			this.cellMatrix.CopyCells();
		}
		public void CreateCellInSelectedRegion()
		{
			// The new cell created in the selected region also becomes the selected cell.
			this.cellMatrix.SelectedCell = this.cellMatrix.CreateAndGetCellInSelectedRegion();
		}
		public void CutCells()
		{
			this.cellMatrix.CutCells();
		}
		public void DeleteColumnHeaderField()
		{
			this.columnHeader.PerformContextMenuDeleteClick();
		}
		public void DeleteRowHeaderField()
		{
			this.rowHeader.PerformContextMenuDeleteClick(this,System.EventArgs.Empty);
		}
		public void EndEditSelectedCell()
		{
			this.cellMatrix.EndEditSelectedCell();
		}
		public void EnsureVisible(Cell cell)
		{
			// Cells not in the collection are ignored. The rectangles are measured once, before
			// any scrolling.
			if (this.cellMatrix.Cells.Contains(cell)) 
			{
				RectangleF rSheetVisibleRegion = GetVisibleRegion();
				RectangleF rCellRegion = GetCellRegion(cell);
				// No scroll happens when the cell is larger than the view in either direction, or
				// when it is already fully inside it.
				if ((rCellRegion.Width > rSheetVisibleRegion.Width)
					|| (rCellRegion.Height > rSheetVisibleRegion.Height)) 
				{
					return;
				}
				if (!(rSheetVisibleRegion.Contains(rCellRegion))) 
				{
					// The vertical bar is set first and applied through VScrollBar_Scroll, then
					// the horizontal bar; both targets come from the rectangles measured before
					// scrolling.
					this.vScrollBar.Value = this.GetVScrollValue(
						rSheetVisibleRegion, rCellRegion);
					VScrollBar_Scroll(this, new ScrollEventArgs(
						ScrollEventType.SmallDecrement, this.vScrollBar.Value));
					this.hScrollBar.Value = this.GetHScrollValue(
						rSheetVisibleRegion, rCellRegion);
					HScrollBar_Scroll(this, new ScrollEventArgs(
						ScrollEventType.SmallDecrement, this.hScrollBar.Value));
				}
			}
		}
		public void EnsureVisible(CellMatrixRegion region)
		{
			RectangleF rVisible = this.GetVisibleRegion();
			RectangleF rCellMatrixRegion = this.GetCellMatrixRegionToSheet(
				SheetZone.ReportHeader, region);
			// This overload skips only when the region is larger than the view in both directions,
			// and does not check cell membership.
			if (rCellMatrixRegion.Width > rVisible.Width 
				&& rCellMatrixRegion.Height > rVisible.Height)
				return;
			if (rVisible.Contains(rCellMatrixRegion))
				return;
			this.vScrollBar.Value = this.GetVScrollValue(
				rVisible, rCellMatrixRegion);
			VScrollBar_Scroll(this, new ScrollEventArgs(
				ScrollEventType.SmallDecrement, this.vScrollBar.Value));
			this.hScrollBar.Value = this.GetHScrollValue(
				rVisible, rCellMatrixRegion);
			HScrollBar_Scroll(this, new ScrollEventArgs(
				ScrollEventType.SmallDecrement, this.hScrollBar.Value));
		}
		public void FormatCells()
		{
			this.cellMatrix.FormatCells();
		}
		public void InsertColumnHeaderField() 
		{
			this.columnHeader.PerformContextMenuInsertClick();
		}
		public void InsertRowHeaderField()
		{
			this.rowHeader.PerformContextMenuInsertClick(this,EventArgs.Empty);
		}
		public void MergeCells()
		{
			this.cellMatrix.MergeCells();
		}
		public Cell NewCell()
		{
			return this.cellMatrix.NewCell();
		}
		public Cell NewCell(CellMatrixRegion region)
		{
			return this.cellMatrix.NewCell(region);
		}
		public Cell NewCell(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
		{
			return this.cellMatrix.NewCell(leftColumnID, rightColumnID, topRowID, bottomRowID);
		}
		public CellStyle NewCellStyle() 
		{
			return this.cellMatrix.NewCellStyle();
		}
		public CellStyle NewCellStyle(CellMatrixRegion region)
		{
			return this.cellMatrix.NewCellStyle(region);
		}
		public CellStyle NewCellStyle(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
		{
			return this.cellMatrix.NewCellStyle(leftColumnID, rightColumnID, topRowID, bottomRowID);
		}
		public void PasteCells()
		{
			this.cellMatrix.PasteCells();
		}
		public new void PerformLayout()
		{
			// Hides Control.PerformLayout and runs DoLayout directly instead of the framework's
			// layout pass.
			this.DoLayout();
		}

		public void SetColumnHeaderFieldWidth()
		{
			this.columnHeader.PerformContextMenuSetColumnWidthClick(this, EventArgs.Empty);
		}
		public void SetHotRegion(Cell cell)
		{
			this.cellMatrix.SetHotRegion(cell);
		}
		public void SetRowHeaderFieldHeight()
		{
			this.rowHeader.PerformContextMenuRowHeightClick(this, EventArgs.Empty);
		}
		public void SetSelectedRegion(Cell cell)
		{
			this.cellMatrix.SetSelectedRegion(cell);
		}
		public void SetSelectedRegion(
			int topLeftColumnIndex, 
			int topLeftRowIndex, 
			int bottomRightColumnIndex, 
			int bottomRightRowIndex)
		{
			// The arguments are passed through in the same column, row, column, row order that the
			// matrix expects.
			this.cellMatrix.SetSelectedRegion(topLeftColumnIndex, 
				topLeftRowIndex, 
				bottomRightColumnIndex, 
				bottomRightRowIndex);
		}
	#endregion -------------Instance Methods-----------------
	}
	#endregion
}
