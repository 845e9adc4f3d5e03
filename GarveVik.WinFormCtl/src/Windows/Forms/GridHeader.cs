/*
 * Builds and coordinates the header part of a grid. It holds a corner cell, a row header down the
 * left, index and tree column headers, and two lists of column headers: fixed ones, then
 * horizontally scrollable dynamic ones. Each column header is paired with a CellMatrix placed
 * below it at columnHeight. When a header lands in either list, ColumnHeaders_ColumnHeaderAdded
 * creates its matrix, hooks its events and lays both out; DoColumnHeaderRemoved reverses this.
 * Child events for fields, widths, focus and dragging lines are re-raised as GridHeader events
 * that carry a zone and an index (-2 index, -1 tree, 0-based otherwise). Horizontal scrolling is
 * held as left-most and right-most visible (header, field) pairs plus a pixel offset that the
 * layout methods apply to dynamic headers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class GridHeader : InnerControlBase
    {
        #region Public

		/// <summary>
		/// Negative values are ignored and zero is accepted. The new height goes to the corner, the
		/// index and tree headers and every fixed and dynamic header. The row header and all cell
		/// matrices take their Top from columnHeight, but they only move when
		/// LayoutIndexTreeColumn, LayoutIndexTreeCellMatrix or LayoutCellMatrixes next run; this
		/// setter calls none of them.
		/// </summary>
		public int ColumnHeight {
			get { return this.columnHeight; }
			set {
				if (value >= 0) {
					this.columnHeight = value;
					this.corner.Height = value;
					this.indexColumnHeader.Height = value;
					this.treeColumnHeader.Height = value;
					foreach (ColumnHeader fixedColumnHeader in this.fixedColumnHeaders) {
						fixedColumnHeader.Height = value;
					}
					foreach (ColumnHeader column in this.dynamicColumnHeaders) {
						column.Height = value;
					}
				}
			}
		}
		
		/// <summary>
		/// Parallel to DynamicColumnHeaders: the matrix at index i is the one bound to dynamic
		/// header i. ColumnHeaders_ColumnHeaderAdded appends to it and DoColumnHeaderRemoved
		/// removes from it, so every lookup below that finds a header at i reads the matrix at the
		/// same i.
		/// </summary>
		public CellMatrixCollection DynamicCellMatrixes {
			get { return this.dynamicCellMatrixes; }
		}

		/// <summary>
		/// Adding a header here is expected to lead to ColumnHeaders_ColumnHeaderAdded, which
		/// creates the paired matrix and applies grid-wide settings. Without that call the matrix
		/// list and the header list no longer line up by index.
		/// </summary>
		public ColumnHeaderCollection DynamicColumnHeaders {
			get { return this.dynamicColumnHeaders; }
		}
		
		/// <summary>
		/// The new value is pushed only to fixed and dynamic headers, and only when it actually
		/// changes. The corner, index and tree headers keep the false set in the constructor.
		/// Headers added later pick up the current value in ColumnHeaders_ColumnHeaderAdded.
		/// </summary>
		public bool EnableColumnHeaderContextMenu {
			get { return this.enableColumnHeaderContextMenu; }
			set {
				if (this.enableColumnHeaderContextMenu != value) {
					this.enableColumnHeaderContextMenu = value;
					for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
						this.fixedColumnHeaders[i].EnableContextMenu = value;
					}
					for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
						this.dynamicColumnHeaders[i].EnableContextMenu = value;
					}
				}
			}
		}
		
		public CellMatrixCollection FixedCellMatrixes {
			get { return this.fixedCellMatrixes; }
		}
		
		/// <summary>
		/// Sums the control Width of each fixed header rather than its field widths, so a header
		/// that has been capped or removed (width 0) counts as laid out. Returns 0 when there are
		/// no fixed headers. Browsable(false) keeps it out of the designer grid.
		/// </summary>
		[Browsable(false)]
		public int FixedColumnHeaderWidth {
			get {
				int fixedColumnHeadersWidth = 0;
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					fixedColumnHeadersWidth += this.fixedColumnHeaders[i].Width;
				}
				return fixedColumnHeadersWidth;
			}
		}

		public ColumnHeaderCollection FixedColumnHeaders {
			get { return this.fixedColumnHeaders; }
		}
		
		/// <summary>
		/// The composite counts as focused when it or any child has focus: the corner, the index
		/// and tree headers, the row header, the index and tree matrices, or any fixed or dynamic
		/// header or matrix. Any single hit returns true, so the order of checks does not change
		/// the result.
		/// </summary>
		public override bool Focused {
			get {
				if (base.Focused) {
					return true;
				} else if (this.corner.Focused
				            || this.indexColumnHeader.Focused
				            || this.treeColumnHeader.Focused) {
					return true;
				} else if (this.rowHeader.Focused
				            || this.indexCellMatrix.Focused
				            || this.treeCellMatrix.Focused) {
					return true;
				}
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i].Focused) {
						return true;
					}
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					if (this.dynamicColumnHeaders[i].Focused) {
						return true;
					}
				}
				for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
					if (this.fixedCellMatrixes[i].Focused) {
						return true;
					}
				}
				for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
					if (this.dynamicCellMatrixes[i].Focused) {
						return true;
					}
				}
				return false;
			}
		}

		public CellMatrix IndexCellMatrix {
			get { return this.indexCellMatrix; }
		}
		
		public ColumnHeader IndexColumnHeader {
			get { return this.indexColumnHeader; }
		}
		
		/// <summary>
		/// Toggling this moves everything to the right of the row header. LayoutIndexTreeColumn
		/// runs first because the index header's Left depends on whether the row header is shown.
		/// LayoutColumns(Fixed, 0) then chains fixed headers from the tree header's right edge and
		/// places the dynamic ones. The matrices follow the header positions, and the resize
		/// handler reapplies heights and recomputes the right-most visible field.
		/// </summary>
		public bool ShowRowHeader {
			get { return this.showRowHeader; }
			set {
				if (this.showRowHeader != value) {
					this.showRowHeader = value;
					this.corner.Visible = value;
					this.rowHeader.Visible = value;
					this.LayoutIndexTreeColumn();
					this.LayoutIndexTreeCellMatrix();
					this.LayoutColumns(ColumnHeaderZone.Fixed, 0);
					this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, 0);
					this.GridHeader_Resize(this, new EventArgs());
				}
			}
		}
		
		/// <summary>
		/// Assigned without a change check, so setting the same value still pushes it to the index,
		/// tree, fixed and dynamic headers. The corner keeps the Even style given in the
		/// constructor. The paint handler reads this field to decide whether to draw the bottom
		/// gradient.
		/// </summary>
		public ColumnHeaderRenderStyle Style {
			get { return this.style; }
			set {
				this.style = value;
				this.indexColumnHeader.Style = value;
				this.treeColumnHeader.Style = value;
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					this.fixedColumnHeaders[i].Style = value;
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					this.dynamicColumnHeaders[i].Style = value;
				}
			}
		}

		public CellMatrix TreeCellMatrix {
			get { return this.treeCellMatrix; }
		}
		
		public ColumnHeader TreeColumnHeader {
			get { return this.treeColumnHeader; }
		}
		
		/// <summary>
		/// Exposed so other grid parts can reach the shared row header that every cell matrix here
		/// uses as its BindedRow.
		/// </summary>
		internal RowHeader RowHeader {
			get { return this.rowHeader; }
		}

		public RowHeaderFieldCollection RowHeaderFields {
			get { return this.rowHeader.Fields; }
		}
		
		/// <summary>
		/// The corner is kept one pixel narrower than the row header, for example width 40 gives a
		/// corner and corner field of 39. Only the index and tree headers and their matrices are
		/// relaid here. Fixed and dynamic headers are not moved by this setter.
		/// </summary>
		internal int RowHeaderWidth {
			get { return this.rowHeader.Width; }
			set {
				if (this.rowHeader.Width != value) {
					this.rowHeader.Width = value;
					this.corner.Width = value - 1;
					this.corner.Fields[0].Width = value - 1;
					this.LayoutIndexTreeColumn();
					this.LayoutIndexTreeCellMatrix();
				}
			}
		}
		
		/// <summary>
		/// Only indexes inside the field range of the current left-most header are stored, so the
		/// header index must be set before the field index. For example, if that header has 3
		/// fields, values 0 to 2 are accepted and 3 or -1 are silently dropped.
		/// </summary>
		internal int LeftMostVisibleDynamicColumnHeaderFieldIndex {
			get { return this.leftMostVisibleDynamicColumnHeaderFieldIndex; }
			set {
				if (this.leftMostVisibleDynamicColumnHeaderFieldIndex != value) {
					// The range check reads the header at the current left-most index; an empty
					// dynamic list makes that lookup fail.
					if (value >= 0
					     && value < this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Fields.Count) {
						this.leftMostVisibleDynamicColumnHeaderFieldIndex = value;
					}
				}
			}
		}
		
		/// <summary>
		/// Values outside 0 to Count-1 and unchanged values are ignored, so an empty dynamic list
		/// makes every assignment a no-op.
		/// </summary>
		internal int LeftMostVisibleDynamicColumnHeaderIndex {
			get { return this.leftMostVisibleDynamicColumnHeaderIndex; }
			set {
				if (value >= 0
				     && value < this.dynamicColumnHeaders.Count
				     && this.leftMostVisibleDynamicColumnHeaderIndex != value) {
					this.leftMostVisibleDynamicColumnHeaderIndex = value;
				}
			}
		}

		/// <summary>
		/// The budget that SetColumnHeaderWidth hands out from left to right. It is redistributed
		/// at once only under the two capped adjust styles. Under other styles the value is stored
		/// and used when the style changes.
		/// </summary>
		internal int MaximumWidth {
			get { return this.maximumWidth; }
			set {
				this.maximumWidth = value;
				if (this.WidthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth
				    || this.WidthAdjustStyle == ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth) {
					this.SetColumnHeaderWidth();
				}
			}
		}
		
		/// <summary>
		/// Set without range checks; SetRightMostVisibleDynamicListColumnIndex writes the backing
		/// fields directly.
		/// </summary>
		internal int RightMostVisibleDynamicColumnHeaderFieldIndex {
			get { return this.rightMostVisibleDynamicColumnHeaderFieldIndex; }
			set { this.rightMostVisibleDynamicColumnHeaderFieldIndex = value; }
		}
		
		internal int RightMostVisibleDynamicColumnHeaderIndex {
			get { return this.rightMostVisibleDynamicColumnHeaderIndex; }
			set { this.rightMostVisibleDynamicColumnHeaderIndex = value; }
		}
		
		/// <summary>
		/// The DefaultValue matches the field initializer, so the designer sees
		/// FixToTotalFieldWidth as unchanged. Switching to one of the two capped styles
		/// redistributes the budget immediately.
		/// </summary>
		[DefaultValue(ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth)]
		internal ColumnHeaderWidthAdjustStyle WidthAdjustStyle {
			get { return this.widthAdjustStyle; }
			set {
				this.widthAdjustStyle = value;
				if (this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth
				    || this.widthAdjustStyle == ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth) {
					this.SetColumnHeaderWidth();
				}
			}
		}
		
		/// <summary>
		/// Pixel offset of a dynamic header from the start of the dynamic area, built by adding up
		/// the total field widths of the headers before it. For example, headers of 100 and 80 give
		/// index 2 a left of 180, and index 0 always gives 0. The fixed area and the scroll offset
		/// are not included.
		/// </summary>
		internal float GetDynamicColumnHeaderLeft(int dynamicColumnHeaderIndex) {
			float left = 0;
			for (int i = 0; i < dynamicColumnHeaderIndex; i++) {
				left += this.dynamicColumnHeaders[i].Fields.TotalFieldWidth();
			}
			return left;
		}
		
		/// <summary>
		/// Unscrolled width of the whole dynamic area. It is the sum of each header's
		/// TotalFieldWidth, whatever that method counts for hidden fields.
		/// </summary>
		internal float GetDynamicAreaWidth() {
			float dynamicAreaWidth = 0;
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				dynamicAreaWidth += this.dynamicColumnHeaders[i].Fields.TotalFieldWidth();
			}
			return dynamicAreaWidth;
		}
		
		/// <summary>
		/// Width of the block left of the dynamic area, adding one pixel for each non-empty header
		/// as a border allowance. For example, an index header of 30 with fields, an empty tree
		/// header and one fixed header of 100 give 30+1+0+100+1 = 132. Used wherever visible space
		/// is worked out against this.Width.
		/// </summary>
		internal float GetIndexTreeFixedAreaWidth() {
			float indexTreeFixedAreaWidth = this.indexColumnHeader.Fields.TotalFieldWidth() + this.treeColumnHeader.Fields.TotalFieldWidth();
			if (this.indexColumnHeader.Fields.Count > 0) {
				indexTreeFixedAreaWidth += 1;
			}
			if (this.treeColumnHeader.Fields.Count > 0) {
				indexTreeFixedAreaWidth += 1;
			}
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				indexTreeFixedAreaWidth += this.fixedColumnHeaders[i].Fields.TotalFieldWidth();
				if (this.fixedColumnHeaders[i].Fields.Count > 0) {
					indexTreeFixedAreaWidth += 1;
				}
			}
			return indexTreeFixedAreaWidth;
		}
		
		/// <summary>
		/// Same sum as GetIndexTreeFixedAreaWidth but without the one-pixel allowances, so the same
		/// example gives 130. GetHScrollMaxValue uses this figure.
		/// </summary>
		internal float GetIndexTreeFixedAreaActualWidth() {
			float indexTreeFixedAreaActualWidth = this.indexColumnHeader.Fields.TotalFieldWidth() + this.treeColumnHeader.Fields.TotalFieldWidth();
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				indexTreeFixedAreaActualWidth += this.fixedColumnHeaders[i].Fields.TotalFieldWidth();
			}
			return indexTreeFixedAreaActualWidth;
		}
		
		/// <summary>
		/// Each header's total is truncated to int before it is added, so two headers of 10.6 give
		/// 20, not 21.
		/// </summary>
		internal float GetTotalFieldWidth() {
			float totalFieldWidth = (int)this.indexColumnHeader.Fields.TotalFieldWidth() + (int)this.treeColumnHeader.Fields.TotalFieldWidth();
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				totalFieldWidth += (int)this.fixedColumnHeaders[i].Fields.TotalFieldWidth();
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				totalFieldWidth += (int)this.dynamicColumnHeaders[i].Fields.TotalFieldWidth();
			}
			return totalFieldWidth;
		}

		/// <summary>
		/// Scans forward from the given position. Within the starting header only fields after
		/// columnHeaderFieldIndex qualify; in later headers every field qualifies. The first field
		/// whose Hide is false is returned through the ref parameters with true. Passing a field
		/// index of -1 makes field 0 of the starting header eligible. On false the ref values are
		/// left as the caller set them.
		/// </summary>
		internal bool GetNextVisibleDynamicColumnHeaderField(int columnHeaderIndex,
		                                                     int columnHeaderFieldIndex,
		                                                     ref int nextColumnHeaderIndex,
		                                                     ref int nextColumnHeaderFieldIndex)
		{
			int colHdrCt = this.dynamicColumnHeaders.Count;
			for (int colInx = columnHeaderIndex; colInx < colHdrCt; colInx++) {
				int fldCt = this.dynamicColumnHeaders[colInx].Fields.Count;
				for (int fldInx = 0; fldInx < fldCt; fldInx++) {
					if (((colInx == columnHeaderIndex && fldInx > columnHeaderFieldIndex)
					     || colInx > columnHeaderIndex)
					    && this.dynamicColumnHeaders[colInx].Fields[fldInx].Hide == false) {
						nextColumnHeaderIndex = colInx;
						nextColumnHeaderFieldIndex = fldInx;
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Adds up the widths of fields that are not hidden, starting at the left-most visible
		/// (header, field) and running to the end of the right-most visible header. The right-most
		/// field index is not read, so every field of that last header is counted. Returns 0 when
		/// there are no dynamic headers.
		/// </summary>
		internal float GetVisibleDynamicAreaWidth() {
			float visibleDynamicAreaWidth = 0;
			int colCt = this.dynamicColumnHeaders.Count;
			if (colCt == 0) {
				return 0;
			}
			int rightColInx = this.rightMostVisibleDynamicColumnHeaderIndex;
			for (int colInx = this.leftMostVisibleDynamicColumnHeaderIndex; colInx <= rightColInx; colInx++) {
				int fldCt = this.dynamicColumnHeaders[colInx].Fields.Count;
				if (colInx == this.leftMostVisibleDynamicColumnHeaderIndex) {
					int leftFldInx = this.leftMostVisibleDynamicColumnHeaderFieldIndex;
					for (int fldInx = leftFldInx; fldInx < fldCt; fldInx++) {
						if (this.dynamicColumnHeaders[colInx].Fields[fldInx].Hide == false) {
							visibleDynamicAreaWidth += this.dynamicColumnHeaders[colInx].Fields[fldInx].Width;
						}
					}
				} else {
					for (int fldInx = 0; fldInx < fldCt; fldInx++) {
						if (this.dynamicColumnHeaders[colInx].Fields[fldInx].Hide == false) {
							visibleDynamicAreaWidth += this.dynamicColumnHeaders[colInx].Fields[fldInx].Width;
						}
					}
				}
			}
			return visibleDynamicAreaWidth;
		}
		
		/// <summary>
		/// The offset is zero or negative once SetHScrollValue(int, int) has run, so this is the
		/// dynamic width that remains after the scrolled-off part. For example, a total of 500 and
		/// an offset of -120 give 380.
		/// </summary>
		internal float GetVisibleDynamicAreaActualWidth() {
			return this.GetDynamicAreaWidth() + this.dynamicColumnHeadersHorizontalOffset;
		}
		
		/// <summary>
		/// Walks the fields in order and adds up visible widths until it reaches the left-most
		/// visible field. That pixel position is converted to scroll units by integer division by
		/// offsetFactor, which must not be zero, and additionalOffset is added. The result is
		/// clamped to 0 through Maximum - LargeChange + SmallChange. For example, visible widths 50
		/// and 60 before the left-most field give 110, and a factor of 10 gives 11. If the
		/// left-most field is never reached, the upper limit is returned.
		/// </summary>
		internal int GetHScrollValue(HScrollBar hScrollBar, int offsetFactor, int additionalOffset) {
			float totalFieldWidth = 0;
			for(int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				for(int j = 0; j < this.dynamicColumnHeaders[i].Fields.Count; j++) {
					if (i == this.leftMostVisibleDynamicColumnHeaderIndex && j == this.leftMostVisibleDynamicColumnHeaderFieldIndex) {
						int hScrollValue = (int)(totalFieldWidth / offsetFactor) + additionalOffset;
						// A value that is already in range is returned as it is; the two branches
						// below clamp values outside the range.
						if (hScrollValue <= hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange
						    && hScrollValue >= 0) {
							return hScrollValue;
						} else if (hScrollValue > hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange) {
							return hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange;
						} else if (hScrollValue < 0) {
							return 0;
						}
					}
					// Hidden fields take no horizontal space, so only visible widths move the
					// position.
					if (this.dynamicColumnHeaders[i].Fields[j].Hide == false) {
						totalFieldWidth += this.dynamicColumnHeaders[i].Fields[j].Width;
					}
				}
			}
			// Reached only when the stored left-most position matches no field, for example with
			// no dynamic headers.
			return hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange;
		}

		/// <summary>
		/// Scroll value that brings the right-most visible field's right edge inside the control.
		/// Widths are added up to and including that field. If no visible field follows it, the
		/// grid is already at its end and the upper limit is returned. Otherwise the value is (sum
		/// + additionalOffset - Width + fixed area)/offsetFactor + 1. For example, 900 + 0 - 600 +
		/// 132 = 432 and 432/10 + 1 = 44. Only the upper limit is applied to this result.
		/// </summary>
		internal int GetHScrollValueReversed(HScrollBar hScrollBar, int offsetFactor, int additionalOffset) {
			float totalFieldWidth = 0;
			bool foundField = false;
			int i, j;
			for (i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				for (j = 0; j < this.dynamicColumnHeaders[i].Fields.Count; j++) {
					if (this.dynamicColumnHeaders[i].Fields[j].Hide == false) {
						totalFieldWidth += this.dynamicColumnHeaders[i].Fields[j].Width;
					}
					if (i == this.rightMostVisibleDynamicColumnHeaderIndex && j == this.rightMostVisibleDynamicColumnHeaderFieldIndex) {
						foundField = true;
						// Both loops stop at the right-most field so its own width is already in
						// the sum, giving the position of its right edge.
						break;
					}
				}
				if (foundField) {
					break;
				}
			}
			int nextVisibleIndex = -1;
			int nextVisibleFieldIndex = -1;
			bool nextFieldFound =  this.GetNextVisibleDynamicColumnHeaderField(this.rightMostVisibleDynamicColumnHeaderIndex,
			                                                                   this.rightMostVisibleDynamicColumnHeaderFieldIndex,
			                                                                   ref nextVisibleIndex,
			                                                                   ref nextVisibleFieldIndex);
			if (nextFieldFound == false) {
				return hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange;
			}			
			int hScrollValue = ((int)totalFieldWidth + additionalOffset - this.Width + (int)this.GetIndexTreeFixedAreaWidth())
			                   / offsetFactor + 1;
			if (hScrollValue <= hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange) {
				return hScrollValue;
			} else {
				return hScrollBar.Maximum - hScrollBar.LargeChange + hScrollBar.SmallChange;
			}
		}
		
		/// <summary>
		/// Scroll range needed to reach the end of the dynamic area. The space left for dynamic
		/// headers is desiredWidth minus the fixed area's actual width. Scrolling is needed only
		/// when that space is positive and smaller than the dynamic width. For example, 600 - 130 =
		/// 470 against 900 gives (900 - 470)/10 + 1 = 44; when everything fits, or there is no room
		/// at all, the result is 0.
		/// </summary>
		internal int GetHScrollMaxValue(int desiredWidth, int offsetFactor) {
			int dynamicAreaWidth = 0;
			int hScrollMaxValue = 0;
			if (this.dynamicColumnHeaders.Count == 0) {
				return 0;
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				dynamicAreaWidth += (int)this.dynamicColumnHeaders[i].Fields.TotalFieldWidth();
			}
			hScrollMaxValue = desiredWidth - (int)this.GetIndexTreeFixedAreaActualWidth();
			if (hScrollMaxValue > 0 && hScrollMaxValue < dynamicAreaWidth) {
				return (dynamicAreaWidth - hScrollMaxValue) / offsetFactor + 1;
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Places cell matrices under their headers. It reads header positions, so LayoutColumns
		/// for the same zone and index must run first. Every matrix Top is columnHeight, which puts
		/// it just below the header strip.
		/// </summary>
		internal void LayoutCellMatrixes(ColumnHeaderZone zone, int columnIndex) {
			if (zone == ColumnHeaderZone.Fixed) {
				if (this.fixedCellMatrixes.Count > 0) {
					// The first fixed matrix starts at the tree header's right edge. Any later one
					// starts where the previous fixed header ends, so matrices follow header
					// widths rather than their own widths.
					if (columnIndex == 0) {
						this.fixedCellMatrixes[columnIndex].Left = this.treeColumnHeader.Left + this.treeColumnHeader.Width;
						this.fixedCellMatrixes[columnIndex].Top = this.columnHeight;
					} else {
						this.fixedCellMatrixes[columnIndex].Left = this.fixedColumnHeaders[columnIndex - 1].Left + this.fixedColumnHeaders[columnIndex - 1].Width;
						this.fixedCellMatrixes[columnIndex].Top = this.columnHeight;
					}
					
					// Everything after the changed matrix is rechained, because a width change at
					// columnIndex shifts all of them.
					for (int i = columnIndex + 1; i < this.fixedCellMatrixes.Count; i++) {
						this.fixedCellMatrixes[i].Left = this.fixedColumnHeaders[i - 1].Left + this.fixedColumnHeaders[i - 1].Width;
						this.fixedCellMatrixes[i].Top = this.columnHeight;
					}
				}
			} else { // ColumnHeaderZone.Dynamic == zone
				if (this.dynamicCellMatrixes.Count > 0) {
					this.dynamicCellMatrixes[columnIndex].Left = this.dynamicColumnHeaders[columnIndex].Left;
					this.dynamicCellMatrixes[columnIndex].Top = this.columnHeight;
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex - 1; i >= 0; i--) {
						this.dynamicCellMatrixes[i].Left = -this.dynamicColumnHeaders[i].Width;
						this.dynamicCellMatrixes[i].Top = this.columnHeight;
					}
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex + 1; i < this.dynamicCellMatrixes.Count; i++) {
						this.dynamicCellMatrixes[i].Left = this.dynamicColumnHeaders[i - 1].Left + this.dynamicColumnHeaders[i - 1].Width;
						this.dynamicCellMatrixes[i].Top = this.columnHeight;
					}
				}
				// The dynamic branch stops here, so the block below runs only after a fixed-zone
				// layout.
				return;
			}
			// After the fixed area has moved, the dynamic matrices are re-anchored. The left-most
			// visible one takes its Left from the control exposed by its bound column. Earlier
			// ones are parked at minus their own width, and later ones chain on the previous
			// matrix's Left + Width.
			if (this.dynamicCellMatrixes.Count > 0) {
			this.dynamicCellMatrixes[this.leftMostVisibleDynamicColumnHeaderIndex].Left = this.dynamicCellMatrixes[this.leftMostVisibleDynamicColumnHeaderIndex].BindedColumn.Control.Left;
			this.dynamicCellMatrixes[this.leftMostVisibleDynamicColumnHeaderIndex].Top = this.columnHeight;
			for (int i = this.leftMostVisibleDynamicColumnHeaderIndex - 1; i >= 0; i--) {
				this.dynamicCellMatrixes[i].Left = -this.dynamicCellMatrixes[i].Width;
				this.dynamicCellMatrixes[i].Top = this.columnHeight;
			}
			for (int i = this.leftMostVisibleDynamicColumnHeaderIndex + 1; i < this.dynamicCellMatrixes.Count; i++) {
				this.dynamicCellMatrixes[i].Left = this.dynamicCellMatrixes[i - 1].Left + this.dynamicCellMatrixes[i - 1].Width;
				this.dynamicCellMatrixes[i].Top = this.columnHeight;
			}
			}
		}
		
		/// <summary>
		/// Positions header controls horizontally and gives each a Top of 0 and the current
		/// columnHeight. The fixed branch also places the dynamic headers, because they start where
		/// the fixed area ends. The dynamic branch leaves the fixed headers alone.
		/// </summary>
		internal void LayoutColumns(ColumnHeaderZone zone, int columnIndex) {
			if (zone == ColumnHeaderZone.Fixed) {
				if (this.fixedColumnHeaders.Count > 0) {
					// The first fixed header starts right after the tree header; later ones start
					// after their predecessor.
					if (columnIndex == 0) {
						this.fixedColumnHeaders[columnIndex].Left = this.treeColumnHeader.Left + this.treeColumnHeader.Width;
						this.fixedColumnHeaders[columnIndex].Top = 0;
						this.fixedColumnHeaders[columnIndex].Height = this.columnHeight;
					} else {
						this.fixedColumnHeaders[columnIndex].Left = this.fixedColumnHeaders[columnIndex - 1].Left + this.fixedColumnHeaders[columnIndex - 1].Width;
						this.fixedColumnHeaders[columnIndex].Top = 0;
						this.fixedColumnHeaders[columnIndex].Height = this.columnHeight;
					}
					
					for (int i = columnIndex + 1; i < this.fixedColumnHeaders.Count; i++) {
						this.fixedColumnHeaders[i].Left = this.fixedColumnHeaders[i - 1].Left + this.fixedColumnHeaders[i - 1].Width;
						this.fixedColumnHeaders[i].Top = 0;
						this.fixedColumnHeaders[i].Height = this.columnHeight;
					}
				}
				// Dynamic header 0 starts after the last fixed header, or after the tree header
				// when there are no fixed headers. The horizontal offset, zero or negative once
				// scrolled, slides it left under the fixed area.
				if (this.dynamicColumnHeaders.Count > 0) {
					if (this.fixedColumnHeaders.Count > 0) {
						this.dynamicColumnHeaders[0].Left = this.fixedColumnHeaders[this.fixedColumnHeaders.Count - 1].Left + this.fixedColumnHeaders[this.fixedColumnHeaders.Count - 1].Width + this.dynamicColumnHeadersHorizontalOffset;
					} else {
						this.dynamicColumnHeaders[0].Left = this.treeColumnHeader.Left + this.treeColumnHeader.Width + this.dynamicColumnHeadersHorizontalOffset;
					}
				}
				if (this.dynamicColumnHeaders.Count > 0) {
					// Only dynamic header 0 gets its top and height here. Other headers get them
					// in the loops.
					this.dynamicColumnHeaders[0].Top = 0;
					this.dynamicColumnHeaders[0].Height = this.columnHeight;
					// Headers scrolled past on the left are parked just outside the control at
					// minus their width. When the left-most index is above zero this loop also
					// covers header 0 and overwrites the Left just given to it.
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex - 1; i >= 0; i--) {
						this.dynamicColumnHeaders[i].Left = -this.dynamicColumnHeaders[i].Width;
						this.dynamicColumnHeaders[i].Top = 0;
						this.dynamicColumnHeaders[i].Height = this.columnHeight;
					}
					// Headers right of the left-most visible one chain on the previous header's
					// right edge, starting from wherever the left-most header currently is.
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex + 1; i < this.dynamicColumnHeaders.Count; i++) {
						this.dynamicColumnHeaders[i].Left = this.dynamicColumnHeaders[i - 1].Left + this.dynamicColumnHeaders[i - 1].Width;
						this.dynamicColumnHeaders[i].Top = 0;
						this.dynamicColumnHeaders[i].Height = this.columnHeight;
					}
				}
				// Refresh is forced on every dynamic header so they repaint at their new
				// positions.
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					this.dynamicColumnHeaders[i].Refresh();
				}
			} else { // ColumnHeaderZone.Dynamic == zone
				if (this.dynamicColumnHeaders.Count > 0) {
					// Left of the left-most header is the end of the fixed area, plus the
					// unscrolled widths of the headers before it, plus the offset. For example,
					// fixed area ending at 200, 300 pixels of earlier headers and an offset of
					// -320 give 180. The header then starts 20 pixels under the fixed area, which
					// is drawn on top because fixed headers are brought to front and dynamic ones
					// sent to back.
					int dynamicColumnHeadersTotalFieldWidth = 0;
					for (int i = 0; i < this.leftMostVisibleDynamicColumnHeaderIndex; i++) {
						// Convert.ToInt32 rounds to the nearest integer, with ties going to the
						// even number, whereas the other width sums in this class truncate with a
						// cast.
						dynamicColumnHeadersTotalFieldWidth += Convert.ToInt32(this.dynamicColumnHeaders[i].Fields.TotalFieldWidth());
					}
					if (this.fixedColumnHeaders.Count > 0) {
						this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Left = this.fixedColumnHeaders[this.fixedColumnHeaders.Count - 1].Left + this.fixedColumnHeaders[this.fixedColumnHeaders.Count - 1].Width + dynamicColumnHeadersTotalFieldWidth +  this.dynamicColumnHeadersHorizontalOffset;
					} else {
						this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Left = this.treeColumnHeader.Left + this.treeColumnHeader.Width + dynamicColumnHeadersTotalFieldWidth + this.dynamicColumnHeadersHorizontalOffset;
					}
					this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Top = 0;
					this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Height = this.columnHeight;
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex - 1; i >= 0; i--) {
						this.dynamicColumnHeaders[i].Left = -this.dynamicColumnHeaders[i].Width;
						this.dynamicColumnHeaders[i].Top = 0;
						this.dynamicColumnHeaders[i].Height = this.columnHeight;
					}
					for (int i = this.leftMostVisibleDynamicColumnHeaderIndex + 1; i < this.dynamicColumnHeaders.Count; i++) {
						this.dynamicColumnHeaders[i].Left = this.dynamicColumnHeaders[i - 1].Left + this.dynamicColumnHeaders[i - 1].Width;
						this.dynamicColumnHeaders[i].Top = 0;
						this.dynamicColumnHeaders[i].Height = this.columnHeight;
					}
					// Every dynamic header is refreshed, including those parked off-screen.
					for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
						this.dynamicColumnHeaders[i].Refresh();
					}
				}
			}
		}
		
		#endregion
		
		#region Internal

		/// <summary>
		/// The Before… events are raised through a GridHeaderCancelEventArgs; the private handlers
		/// below copy its Cancel back to the child's own event, which stops the add or remove.
		/// </summary>
		internal event EventHandler<GridHeaderCancelEventArgs> BeforeAddColumnHeaderField;
		
		internal event EventHandler<GridHeaderCancelEventArgs> BeforeRemoveColumnHeaderField;
		
		internal event EventHandler<GridHeaderCancelEventArgs> BeforeAddRowHeaderField;
		
		internal event EventHandler<GridHeaderCancelEventArgs> BeforeRemoveRowHeaderField;

		/// <summary>
		/// Cell and cell-style events are forwarded with the originating matrix as sender, unlike
		/// most column events, which use this control as sender.
		/// </summary>
		internal event EventHandler<GridHeaderEventArgs> CellAdded;

		internal event EventHandler<GridHeaderEventArgs> CellPropertyChanged;

		internal event EventHandler<GridHeaderEventArgs> CellRemoved;

		internal event EventHandler<GridHeaderEventArgs> CellStyleAdded;

		internal event EventHandler<GridHeaderEventArgs> CellStylePropertyChanged;

		internal event EventHandler<GridHeaderEventArgs> CellStyleRemoved;

		/// <summary>
		/// Raised once layout is done for the new or removed header, and it carries the header, its
		/// zone and its index within that zone.
		/// </summary>
		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderAdded;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderRemoved;

		internal event EventHandler<GridHeaderEventArgs> EnableColumnHeaderContextMenuChanged;
	
		/// <summary>
		/// Dragging-line events carry x or y in this control's coordinates, so a host can draw one
		/// line across header and body.
		/// </summary>
		internal event EventHandler<GridHeaderEventArgs> ShowHorizontalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> ShowVerticalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> MoveHorizontalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> MoveVerticalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> HideHorizontalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> HideVerticalDraggingLine;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderContextMenuStyleChanged;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldAdded;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldPropertyChanged;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldSorted;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldRemoved;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldMouseUp;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldQueryMaxLength;

		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderFieldWidthChanged;

		/// <summary>
		/// Raised with index -2 for the index header, -1 for the tree header, or the position in
		/// its own list. Fixed and dynamic indexes can coincide, so handlers need the header in the
		/// args to tell them apart.
		/// </summary>
		internal event EventHandler<GridHeaderEventArgs> ColumnHeaderWidthChanged;

		internal event EventHandler<GridHeaderEventArgs> RowHeaderFieldAdded;
		
		internal event EventHandler<GridHeaderEventArgs> RowHeaderFieldHeightChanged;
		
		internal event EventHandler<GridHeaderEventArgs> RowHeaderFieldRemoved;

		internal event EventHandler RowHeightChanged;
		
		/// <summary>
		/// Horizontal pixel shift of the dynamic headers. It is 0 until SetHScrollValue(int, int)
		/// sets it to minus scroll value times factor. LayoutColumns, GetDraggingLineX and
		/// GetVisibleDynamicAreaActualWidth add it to their results.
		/// </summary>
		internal int dynamicColumnHeadersHorizontalOffset;
		
		/// <summary>
		/// Caption prefixes. Fixed and dynamic headers get their 1-based position appended, for
		/// example "F1" or "D3", in ColumnHeaders_ColumnHeaderAdded. The index and tree headers use
		/// the bare prefix.
		/// </summary>
		internal static string indexColumnHeaderPrefix = "I";
		internal static string treeColumnHeaderPrefix = "T";
		internal static string fixedColumnHeaderPrefix = "F";
		internal static string dynamicColumnHeaderPrefix = "D";
		
		internal const int DEFAULT_DRAGGINGLINE_WIDTH = 1;
		
		/// <summary>
		/// The width is set to 0 before the matrix leaves Controls, so the relayout from this index
		/// closes the gap. The matrix stays in its list until the caller removes it with RemoveAt.
		/// </summary>
		internal void CellMatrixes_CellMatrixRemoved(ColumnHeaderZone zone, int ColumnIndex) {
			if (zone == ColumnHeaderZone.Fixed) {
				this.fixedCellMatrixes[ColumnIndex].Width = 0;
				this.Controls.Remove(this.fixedCellMatrixes[ColumnIndex]);
			} else {
				this.dynamicCellMatrixes[ColumnIndex].Width = 0;
				this.Controls.Remove(this.dynamicCellMatrixes[ColumnIndex]);
			}
			this.LayoutCellMatrixes(zone, ColumnIndex);
		}

		/// <summary>
		/// Finishes hooking up a header that has already been put into fixedColumnHeaders or
		/// dynamicColumnHeaders. It applies grid-wide settings, subscribes every handler and sizes
		/// the header from its fields. It then finds the header's list, creates and lays out its
		/// matrix and moves the selection highlight to it. If the header is in neither list, only
		/// the settings and hooks apply, and ColumnHeaderAdded reports zone Unknown with index 0.
		/// </summary>
		internal void ColumnHeaders_ColumnHeaderAdded(ColumnHeader column) {
			int columnInx = 0;
			ColumnHeaderZone columnHeaderZone = ColumnHeaderZone.Unknown;
			column.CaptionStyle = ColumnHeaderCaptionStyle.AlphabeticalCaption;
			column.EnableContextMenu = this.enableColumnHeaderContextMenu;
			column.Style = this.style;
			column.TabStop = false;

			column.GotFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			column.GotFocus += new EventHandler(this.ColumnHeader_GotFocus);
			column.LostFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			column.HideDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_HideDraggingLine);
			column.MoveDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_MoveDraggingLine);
			column.ShowDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ShowDraggingLine);
			column.BeforeAddColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderField);
			column.BeforeRemoveColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeRemoveColumnHeaderField);
			column.ColumnHeaderFieldAdded += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldAdded);
			column.ColumnHeaderFieldPropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldPropertyChanged);
			column.ColumnHeaderFieldRemoved += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldRemoved);
			column.ColumnHeaderFieldSorted += new EventHandler(this.ColumnHeader_FieldSorted);
			column.ColumnHeaderFieldMouseUp += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldMouseUp);
			column.ColumnHeaderFieldQueryMaxLength += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldQueryMaxLength);
			column.ColumnHeaderFieldWidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldWidthChanged);
			column.WidthChanged += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeaders_ColumnHeaderWidthChanged);
			column.EnableContextMenuChanged += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_EnableContextMenuChanged);
			column.ColumnContextMenuStyleChanged += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ContextMenuStyleChanged);

			column.Height = this.columnHeight;
			// Width starts at the total of the header's fields; later width changes arrive through
			// WidthChanged.
			column.Width = (int)column.Fields.TotalFieldWidth();
			
			for (int colInx = 0; colInx < this.fixedColumnHeaders.Count; colInx++) {
				if (this.fixedColumnHeaders[colInx] == column) {
					// Caption prefix from the 1-based position, for example the third fixed header
					// becomes "F3".
					column.CaptionPrefix = fixedColumnHeaderPrefix + (colInx + 1).ToString();
					CellMatrix cellMatrix = new CellMatrix();
					cellMatrix.BindedRow = this.rowHeader;
					cellMatrix.BindedColumn = column;
					cellMatrix.BorderStyle = BorderStyle.None;
					cellMatrix.DrawSelectedRegion = true;
					cellMatrix.Selectable = false;
					cellMatrix.TabStop = false;
					// The matrix is appended to the end of the list, so it lines up with the
					// header by index only when the header was also appended last.
					this.fixedCellMatrixes.Add(cellMatrix);
					this.Controls.Add(column);
					// Fixed headers and matrices are brought to front so dynamic ones, which are
					// sent to back, slide underneath them when scrolled left.
					column.BringToFront();
					this.Controls.Add(cellMatrix);
					cellMatrix.BringToFront();
					// Layout from this header also relays the dynamic zone, because the fixed
					// branch of LayoutColumns places dynamic headers after the last fixed one.
					this.LayoutColumns(ColumnHeaderZone.Fixed, colInx);
					this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, colInx);
					cellMatrix.GotFocus += new EventHandler(this.CellMatrix_GotFocus);
					cellMatrix.GotFocus += new EventHandler(this.CellMatrix_FocusChanged);
					cellMatrix.LostFocus += new EventHandler(this.CellMatrix_FocusChanged);
					cellMatrix.CellAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
					cellMatrix.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
					cellMatrix.CellRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
					cellMatrix.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
					cellMatrix.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
					cellMatrix.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
					cellMatrix.CutToClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CutToClipboard);
					cellMatrix.CopyToClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CopyToClipboard);
					cellMatrix.PasteFromClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_PasteFromClipboard);
					
					// The new column becomes the highlighted one. The previously highlighted pair
					// is cleared, the new pair is marked and both are remembered for the next
					// focus change. The two previous fields are always set together, so a non-null
					// header implies a non-null matrix.
					if (this.previousFocusedColumnHeader != null) {
						this.previousFocusedColumnHeader.DrawSelectedRegion = false;
						this.previousFocusedCellMatrix.DrawSelectedRegion = false;
					}
					column.DrawSelectedRegion = true;
					cellMatrix.DrawSelectedRegion = true;
					this.previousFocusedColumnHeader = column;
					this.previousFocusedCellMatrix = cellMatrix;
					columnHeaderZone = ColumnHeaderZone.Fixed;
					// The reported index is the last position in the list, which equals colInx
					// when the header was appended.
					columnInx = this.fixedColumnHeaders.Count - 1;
					break;
				}
			}
			for (int colInx = 0; colInx <this.dynamicColumnHeaders.Count; colInx++) {
				if (this.dynamicColumnHeaders[colInx] == column) {
					column.CaptionPrefix = dynamicColumnHeaderPrefix + (colInx + 1).ToString();
					CellMatrix cellMatrix = new CellMatrix();
					cellMatrix.BindedRow = this.rowHeader;
					cellMatrix.BindedColumn = column;
					cellMatrix.BorderStyle = BorderStyle.None;
					cellMatrix.DrawSelectedRegion = true;
					cellMatrix.Selectable = false;
					cellMatrix.TabStop = false;
					this.dynamicCellMatrixes.Add(cellMatrix);
					this.Controls.Add(column);
					this.Controls.Add(cellMatrix);
					// In the dynamic zone, layout is driven by the left-most visible header, so a
					// new header added to the right simply chains after its predecessor.
					this.LayoutColumns(ColumnHeaderZone.Dynamic, colInx);
					this.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, colInx);
					cellMatrix.GotFocus += new EventHandler(this.CellMatrix_GotFocus);
					cellMatrix.GotFocus += new EventHandler(this.CellMatrix_FocusChanged);
					cellMatrix.LostFocus += new EventHandler(this.CellMatrix_FocusChanged);
					cellMatrix.CellAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
					cellMatrix.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
					cellMatrix.CellRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
					cellMatrix.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
					cellMatrix.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
					cellMatrix.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
					cellMatrix.CutToClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CutToClipboard);
					cellMatrix.CopyToClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CopyToClipboard);
					cellMatrix.PasteFromClipboard += new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_PasteFromClipboard);

					if (this.previousFocusedColumnHeader != null) {
						this.previousFocusedColumnHeader.DrawSelectedRegion = false;
						this.previousFocusedCellMatrix.DrawSelectedRegion = false;
					}
					column.DrawSelectedRegion = true;
					cellMatrix.DrawSelectedRegion = true;
					column.SendToBack();
					cellMatrix.SendToBack();
					this.previousFocusedColumnHeader = column;
					this.previousFocusedCellMatrix = cellMatrix;
					columnHeaderZone = ColumnHeaderZone.Dynamic;
					columnInx = this.dynamicColumnHeaders.Count - 1;
					break;
				}
			}

            // Raised last so handlers see the header and its matrix in place.
            if (this.ColumnHeaderAdded != null)
            {
                GridHeaderEventArgs e = new GridHeaderEventArgs();
                e.columnHeaderZone = columnHeaderZone;
                e.columnHeader = column;
                e.columnHeaderIndex = columnInx;
                this.ColumnHeaderAdded(this, e);
            }
		}

		/// <summary>
		/// Not raised while MessageBlocked is set. The zone and index are found by identity: -1 for
		/// the tree header, otherwise the position in the fixed or dynamic list. A header in none
		/// of these keeps the args' default index and zone. The reported field is the header's
		/// left-most selected field.
		/// </summary>
		internal void ColumnHeader_FieldMouseUp(object sender, ColumnHeaderEventArgs e) {
			if (this.ColumnHeaderFieldMouseUp != null && !this.MessageBlocked) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				if (e.columnHeader == this.treeColumnHeader) {
					args.columnHeaderIndex = -1;
					args.columnHeaderZone = ColumnHeaderZone.Tree;
				}
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i] == e.columnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Fixed;
					}
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					if (this.dynamicColumnHeaders[i] == e.columnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Dynamic;
					}
				}	
				args.columnHeaderFieldIndex = e.selectedLeftMostFieldIndex;
				args.columnHeaderField = e.columnHeader.Fields[e.selectedLeftMostFieldIndex];
				this.ColumnHeaderFieldMouseUp(this, args);
			}
		}
		
		/// <summary>
		/// Uses the same identity mapping as the mouse-up handler. The index header is subscribed
		/// to this event but matches none of the checks, so its args keep their defaults.
		/// </summary>
		internal void ColumnHeader_FieldPropertyChanged(object sender, ColumnHeaderFieldEventArgs e) {
			if (this.ColumnHeaderFieldPropertyChanged != null && !this.MessageBlocked) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.ColumnHeader;
				if (e.ColumnHeader == this.treeColumnHeader) {
					args.columnHeaderIndex = -1;
					args.columnHeaderZone = ColumnHeaderZone.Tree;
				}
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Fixed;
					}
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Dynamic;
					}
				}
				args.columnHeaderFieldIndex = e.FieldIndex;
				args.columnHeaderField = e.Field;
				this.ColumnHeaderFieldPropertyChanged(this, args);
			}
		}

		/// <summary>
		/// Asks the host for the longest content length of a field. The fixed header count is
		/// passed along so the handler can turn a dynamic index into a combined one. A positive
		/// answer is returned to the header with 2 added, for example 10 becomes 12. A reply of 0
		/// or less leaves the header's value untouched. This query is not gated by MessageBlocked.
		/// </summary>
		internal void ColumnHeader_FieldQueryMaxLength (object sender, ColumnHeaderEventArgs e) {
			if (this.ColumnHeaderFieldQueryMaxLength != null) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				if (e.columnHeader == this.treeColumnHeader) {
					args.columnHeaderIndex = -1;
					args.columnHeaderZone = ColumnHeaderZone.Tree;
				}
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i] == e.columnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Fixed;
					}
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					if (this.dynamicColumnHeaders[i] == e.columnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Dynamic;
					}
				}	
				args.fixedListColumnCount = this.fixedColumnHeaders.Count;
				args.columnHeaderField = e.columnHeader.Fields[e.SelectedLeftMostFieldIndex];
				args.columnHeaderFieldIndex = e.selectedLeftMostFieldIndex;
				this.ColumnHeaderFieldQueryMaxLength(this, args);
				if (args.fieldContentMaxLength > 0) {
					e.FieldContentMaxLength = args.fieldContentMaxLength + 2;
				}
			}
		}

		/// <summary>
		/// Relays headers and matrices from the header whose width changed. A fixed header also
		/// causes the dynamic zone to be placed again through LayoutColumns' fixed branch. The
		/// index and tree headers match neither list, so nothing happens for them here.
		/// </summary>
		internal void DoColumnHeaderWidthChanged(ColumnHeader column) {
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == column) {
					this.LayoutColumns(ColumnHeaderZone.Fixed, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, i);
					return;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == column) {
					this.LayoutColumns(ColumnHeaderZone.Dynamic, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, i);
					return;
				}
			}
		}

		/// <summary>
		/// Hides every field, zeroes the width and takes the header out of Controls, then relays
		/// from its index. The header still sits in its list at that point, but at width 0 it no
		/// longer pushes its neighbours. Fields marked hidden are also skipped by the field-based
		/// scroll and visible-width sums.
		/// </summary>
		internal void ColumnHeaders_ColumnHeaderRemoved(ColumnHeaderZone zone, int ColumnIndex) {
			if (zone == ColumnHeaderZone.Fixed) {
				foreach (ColumnHeaderField field in this.fixedColumnHeaders[ColumnIndex].Fields) {
					field.Hide = true;
				}
				this.fixedColumnHeaders[ColumnIndex].Width = 0;
				this.Controls.Remove(this.fixedColumnHeaders[ColumnIndex]);
			} else {
				foreach (ColumnHeaderField field in dynamicColumnHeaders[ColumnIndex].Fields) {
					field.Hide = true;
				}
				this.dynamicColumnHeaders[ColumnIndex].Width = 0;
				this.Controls.Remove(this.dynamicColumnHeaders[ColumnIndex]);
			}
			this.LayoutColumns(zone, ColumnIndex);
		}

		/// <summary>
		/// Detaches a header that is still in its list. It removes the event hooks, collapses and
		/// relays the header and its matrix, and unhooks and drops the matrix. The header itself is
		/// not removed from its list here, which is why it can still be read after the matrix is
		/// gone. Anything that is not a ColumnHeader is ignored. Each -= with a new delegate works
		/// because delegates compare equal on target and method.
		/// </summary>
		internal void DoColumnHeaderRemoved(object columnHeader) {
			int columnInx = 0;
			ColumnHeaderZone columnHeaderZone = ColumnHeaderZone.Unknown;
			ColumnHeader thisColumn = null;
			ColumnHeader column = columnHeader as ColumnHeader;
			if (column != null) {
				column.GotFocus -= new EventHandler(this.ColumnHeader_GotFocus);
				column.GotFocus -= new EventHandler(this.ColumnHeader_FocusChanged);
				column.LostFocus -= new EventHandler(this.ColumnHeader_FocusChanged);
				column.HideDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_HideDraggingLine);
				column.MoveDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_MoveDraggingLine);
				column.ShowDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(ColumnHeader_ShowDraggingLine);
				column.BeforeAddColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeAddColumnHeaderField);
				column.BeforeRemoveColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(ColumnHeader_BeforeRemoveColumnHeaderField);
				column.ColumnHeaderFieldAdded -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldAdded);
				column.ColumnHeaderFieldPropertyChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldPropertyChanged);
				column.ColumnHeaderFieldRemoved -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeader_FieldRemoved);
				column.ColumnHeaderFieldSorted -= new EventHandler(this.ColumnHeader_FieldSorted);
				column.ColumnHeaderFieldMouseUp -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldMouseUp);
				column.ColumnHeaderFieldQueryMaxLength -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldQueryMaxLength);
				column.ColumnHeaderFieldWidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldWidthChanged);
				column.WidthChanged -= new EventHandler<ColumnHeaderEventArgs>(ColumnHeaders_ColumnHeaderWidthChanged);

				for (int colInx = 0; colInx < this.fixedColumnHeaders.Count; colInx++) {
					if (this.fixedColumnHeaders[colInx] == column) {
						// The header is collapsed before the matrix, because fixed-zone matrix
						// layout reads the previous header's Left and Width.
						this.ColumnHeaders_ColumnHeaderRemoved(ColumnHeaderZone.Fixed, colInx);
						this.CellMatrixes_CellMatrixRemoved(ColumnHeaderZone.Fixed, colInx);
						this.fixedCellMatrixes[colInx].GotFocus -= new EventHandler(this.CellMatrix_GotFocus);
						this.fixedCellMatrixes[colInx].GotFocus -= new EventHandler(this.CellMatrix_FocusChanged);
						this.fixedCellMatrixes[colInx].LostFocus -= new EventHandler(this.CellMatrix_FocusChanged);
						this.fixedCellMatrixes[colInx].CellAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
						this.fixedCellMatrixes[colInx].CellPropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
						this.fixedCellMatrixes[colInx].CellRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
						this.fixedCellMatrixes[colInx].CellStyleAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
						this.fixedCellMatrixes[colInx].CellStylePropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
						this.fixedCellMatrixes[colInx].CellStyleRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
						this.fixedCellMatrixes[colInx].CutToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CutToClipboard);
						this.fixedCellMatrixes[colInx].CopyToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CopyToClipboard);
						this.fixedCellMatrixes[colInx].PasteFromClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_PasteFromClipboard);
						// Removing the matrix keeps the matrix list aligned by index with a header
						// list that still holds the collapsed header.
						this.fixedCellMatrixes.RemoveAt(colInx);
						columnHeaderZone = ColumnHeaderZone.Fixed;
						columnInx = colInx;
						thisColumn = this.fixedColumnHeaders[colInx];
						break;
					}
				}
				for (int colInx = 0; colInx < this.dynamicColumnHeaders.Count; colInx++) {
					if (this.dynamicColumnHeaders[colInx] == column) {
						this.ColumnHeaders_ColumnHeaderRemoved(ColumnHeaderZone.Dynamic, colInx);
						this.CellMatrixes_CellMatrixRemoved(ColumnHeaderZone.Dynamic, colInx);
						this.dynamicCellMatrixes[colInx].GotFocus -= new EventHandler(this.CellMatrix_GotFocus);
						this.dynamicCellMatrixes[colInx].GotFocus -= new EventHandler(this.CellMatrix_FocusChanged);
						this.dynamicCellMatrixes[colInx].LostFocus -= new EventHandler(this.CellMatrix_FocusChanged);
						this.dynamicCellMatrixes[colInx].CellAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
						this.dynamicCellMatrixes[colInx].CellPropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
						this.dynamicCellMatrixes[colInx].CellRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
						this.dynamicCellMatrixes[colInx].CellStyleAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
						this.dynamicCellMatrixes[colInx].CellStylePropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
						this.dynamicCellMatrixes[colInx].CellStyleRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
						this.dynamicCellMatrixes[colInx].CutToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CutToClipboard);
						this.dynamicCellMatrixes[colInx].CopyToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CopyToClipboard);
						this.dynamicCellMatrixes[colInx].PasteFromClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_PasteFromClipboard);
						this.dynamicCellMatrixes.RemoveAt(colInx);
						columnHeaderZone = ColumnHeaderZone.Dynamic;
						columnInx = colInx;
						thisColumn = this.dynamicColumnHeaders[colInx];
						break;
					}
				}

				// ColumnHeaderRemoved is raised even when the header was found in neither list,
				// with zone Unknown, index 0 and a null header.
				if (this.ColumnHeaderRemoved != null) {
					GridHeaderEventArgs e = new GridHeaderEventArgs();
					e.columnHeader = thisColumn;
					e.columnHeaderZone = columnHeaderZone;
					e.columnHeaderIndex = columnInx;
					this.ColumnHeaderRemoved(this, e);
				}
			}
		}
		
		/// <summary>
		/// Moves the left-most visible position back by one field, crossing into the previous
		/// header's last field when at field 0. For example, (2,0), where header 1 has 4 fields,
		/// becomes (1,3). At (0,0) nothing changes. Hidden fields are not skipped, and no layout is
		/// done.
		/// </summary>
		internal void SelectPreviousLeftMostVisibleDynamicColumnHeaderField() {
			if (this.leftMostVisibleDynamicColumnHeaderFieldIndex > 0) {
				this.leftMostVisibleDynamicColumnHeaderFieldIndex--;
			} else if (this.leftMostVisibleDynamicColumnHeaderIndex > 0) {
				this.leftMostVisibleDynamicColumnHeaderIndex--;
				this.leftMostVisibleDynamicColumnHeaderFieldIndex = this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Fields.Count - 1;
			}
		}
		
		/// <summary>
		/// Treats the value as a field count across dynamic headers, counting hidden fields. For
		/// example, headers of 3 and 2 fields with value 4 give header 1, field 1. The header index
		/// is written directly first, so the field property then checks against the new header. A
		/// value beyond the last field leaves both indexes unchanged. No layout is done.
		/// </summary>
		internal void SetHScrollValue(int hScrollValue) {
			int absolutePosition = 0;
			for(int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				for(int j = 0; j < this.dynamicColumnHeaders[i].Fields.Count; j++) {
					if (absolutePosition == hScrollValue) {
						this.leftMostVisibleDynamicColumnHeaderIndex = i;
						this.LeftMostVisibleDynamicColumnHeaderFieldIndex = j;
						return;
					}
					absolutePosition++;
				}
			}
		}

		/// <summary>
		/// Scrolls by pixels, where the pixel position is hScrollValue times offsetFactor. The
		/// offset is set to minus that position. The first visible field whose span, edges
		/// included, contains the position becomes left-most, and the dynamic zone is relaid. For
		/// example, widths 50, 60 and 70 with value 6 and factor 10 give 60, which falls in field 1
		/// (50 to 110). Exactly 50 would pick field 0. Past the end, only the offset changes.
		/// </summary>
		internal void SetHScrollValue(int hScrollValue, int offsetFactor) {
			float absolutePosition = 0;
			// The offset is written before the search, so it changes even when no field matches
			// the position.
			this.dynamicColumnHeadersHorizontalOffset = hScrollValue * offsetFactor * -1;
			
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				for (int j = 0; j < this.dynamicColumnHeaders[i].Fields.Count; j++) {
					if (this.dynamicColumnHeaders[i].Fields[j].Hide == false) {
						if (absolutePosition <= hScrollValue * offsetFactor
						    && absolutePosition + this.dynamicColumnHeaders[i].Fields[j].Width >= hScrollValue * offsetFactor) {
							this.leftMostVisibleDynamicColumnHeaderIndex = i;
							this.LeftMostVisibleDynamicColumnHeaderFieldIndex = j;
							this.LayoutColumns(ColumnHeaderZone.Dynamic, this.LeftMostVisibleDynamicColumnHeaderIndex);
							this.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, this.LeftMostVisibleDynamicColumnHeaderIndex);
							return;
						}
						absolutePosition += this.dynamicColumnHeaders[i].Fields[j].Width;
					}
				}
			}
		}
		
		/// <summary>
		/// Hands out maximumWidth from left to right: index, tree, each fixed header, then each
		/// dynamic header. A header whose total field width fits into what is left becomes Free and
		/// uses up its width. The first that does not fit is capped at the remaining amount under
		/// LessEqualToSpecifiedWidth. Every header after it gets MaximumWidth 0 and
		/// FixToSpecifiedWidth, and the method returns. For example, a budget of 300 with index 40,
		/// an empty tree, fixed 120 and dynamic 100 then 90 caps the last header at 40.
		/// </summary>
		internal void SetColumnHeaderWidth() {
			if (this.WidthAdjustStyle != ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth
			    && this.widthAdjustStyle != ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth)
			{
				return;
			}
			float cumulativeWidth = 0;
			// The comparison is strictly greater, so a header that exactly fills the remaining
			// budget is still Free.
			if (this.indexColumnHeader.Fields.TotalFieldWidth() > this.maximumWidth) {
				this.indexColumnHeader.MaximumWidth = this.maximumWidth;
				this.indexColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth;
				this.treeColumnHeader.MaximumWidth = 0;
				this.treeColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
				foreach (ColumnHeader fixedColumn in this.fixedColumnHeaders) {
					fixedColumn.MaximumWidth = 0;
					fixedColumn.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
				}
				foreach (ColumnHeader dynamicColumn in this.dynamicColumnHeaders) {
					dynamicColumn.MaximumWidth = 0;
					dynamicColumn.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
				}
				return;
			} else {
				this.indexColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.Free;
				cumulativeWidth = this.indexColumnHeader.Fields.TotalFieldWidth();
			}
			if (this.treeColumnHeader.Fields.TotalFieldWidth() > this.maximumWidth - cumulativeWidth) {
				// What is left is maximumWidth minus the truncated cumulative width, so fractional
				// field widths round the cap up by less than a pixel.
				this.treeColumnHeader.MaximumWidth = this.maximumWidth - (int)cumulativeWidth;
				this.treeColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth;
				foreach (ColumnHeader fixedColumn in this.fixedColumnHeaders) {
					fixedColumn.MaximumWidth = 0;
					fixedColumn.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
				}
				foreach (ColumnHeader dynamicColumn in this.dynamicColumnHeaders) {
					dynamicColumn.MaximumWidth = 0;
					dynamicColumn.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
				}
				return;
			} else {
				this.treeColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.Free;
				cumulativeWidth += this.treeColumnHeader.Fields.TotalFieldWidth();
			}
			{
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i].Fields.TotalFieldWidth() > this.maximumWidth - cumulativeWidth) {
						this.fixedColumnHeaders[i].MaximumWidth = this.maximumWidth - (int)cumulativeWidth;
						this.fixedColumnHeaders[i].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth;
						for (int j = i + 1; j < this.fixedColumnHeaders.Count; j++) {
							this.fixedColumnHeaders[j].MaximumWidth = 0;
							this.fixedColumnHeaders[j].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
						}
						foreach (ColumnHeader dynamicColumn in this.dynamicColumnHeaders) {
							dynamicColumn.MaximumWidth = 0;
							dynamicColumn.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
						}
						return;
					} else {
						cumulativeWidth += this.fixedColumnHeaders[i].Fields.TotalFieldWidth();
						this.fixedColumnHeaders[i].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.Free;
					}
				}
				{
					for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
						if (this.dynamicColumnHeaders[i].Fields.TotalFieldWidth() > this.maximumWidth - cumulativeWidth) {
							this.dynamicColumnHeaders[i].MaximumWidth = this.maximumWidth - (int)cumulativeWidth;
							this.dynamicColumnHeaders[i].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth;
							for (int j = i + 1; j < this.dynamicColumnHeaders.Count; j++) {
								this.dynamicColumnHeaders[j].MaximumWidth = 0;
								this.dynamicColumnHeaders[j].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
							}
							return;
						} else {
							cumulativeWidth += this.dynamicColumnHeaders[i].Fields.TotalFieldWidth();
							this.dynamicColumnHeaders[i].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.Free;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Starting at the right-most visible field, works leftward and adds up visible widths. It
		/// stops at the first field where the sum exceeds the space left after the fixed area, and
		/// that field becomes left-most. For example, 400 pixels of space and fields of 150 from
		/// the right put the third one, where the sum reaches 450, at the left, partly covered. If
		/// the sum never exceeds the space, the indexes are left as they are.
		/// </summary>
		internal void SetLeftMostVisibleDynamicListColumnIndex() {
			int totalFieldWidth = 0;
			for (int i = this.rightMostVisibleDynamicColumnHeaderIndex; i >= 0; i--) {
				for (int j = this.dynamicColumnHeaders[i].Fields.Count - 1; j >= 0; j--) {
					if ((i == this.rightMostVisibleDynamicColumnHeaderIndex
					     && j <= this.rightMostVisibleDynamicColumnHeaderFieldIndex)
					    || i < this.rightMostVisibleDynamicColumnHeaderIndex)
					{
						if (this.dynamicColumnHeaders[i].Fields[j].Hide == false) {
							totalFieldWidth += (int)this.dynamicColumnHeaders[i].Fields[j].Width;
							// Strictly greater, so fields that exactly fill the space do not yet
							// move the left-most position.
							if (totalFieldWidth > this.Width - this.GetIndexTreeFixedAreaWidth()) {
								this.leftMostVisibleDynamicColumnHeaderIndex = i;
								this.leftMostVisibleDynamicColumnHeaderFieldIndex = j;
								return;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Starting at the left-most visible field, moves right. Each field, hidden ones included,
		/// becomes the right-most candidate until the left-most header's Left plus the widths added
		/// so far passes this.Width. The right-most field is therefore the first one crossing the
		/// right edge. When everything fits it is the last field, and with no dynamic headers
		/// nothing changes.
		/// </summary>
		internal void SetRightMostVisibleDynamicListColumnIndex() {
			int totalFieldWidth = 0;
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				for (int j = 0; j < this.dynamicColumnHeaders[i].Fields.Count; j++) {
					if ((i == this.leftMostVisibleDynamicColumnHeaderIndex
					     && j >= this.leftMostVisibleDynamicColumnHeaderFieldIndex)
					    || i > this.leftMostVisibleDynamicColumnHeaderIndex)
					{
						totalFieldWidth += (int)this.dynamicColumnHeaders[i].Fields[j].Width;
						this.rightMostVisibleDynamicColumnHeaderIndex = i;
						this.rightMostVisibleDynamicColumnHeaderFieldIndex = j;
						if (this.dynamicColumnHeaders[this.leftMostVisibleDynamicColumnHeaderIndex].Left + totalFieldWidth > this.Width) {
							return;
						}
					}
				}
			}
		}

		#endregion
		
		#region Private
		
		/// <summary>
		/// Grid-wide default given to each fixed and dynamic header as it is added.
		/// </summary>
		private bool enableColumnHeaderContextMenu = false;

		/// <summary>
		/// Starts false to match the row header and corner, which the constructor creates hidden.
		/// </summary>
		private bool showRowHeader = false;

		private int columnHeight;

		private ColumnHeaderRenderStyle style;
		
		/// <summary>
		/// Left-most visible (header, field) of the dynamic area. It starts at (0,0) and is moved
		/// by the scroll setters and by the field-width handler.
		/// </summary>
		private int leftMostVisibleDynamicColumnHeaderFieldIndex = 0;

		private int leftMostVisibleDynamicColumnHeaderIndex = 0;

		/// <summary>
		/// Right-most visible (header, field), recomputed by
		/// SetRightMostVisibleDynamicListColumnIndex after resizes and width changes.
		/// </summary>
		private int rightMostVisibleDynamicColumnHeaderFieldIndex;

		private int rightMostVisibleDynamicColumnHeaderIndex;

		/// <summary>
		/// Zero until set, which under a capped style makes even a small index header exceed the
		/// budget.
		/// </summary>
		private int maximumWidth = 0;
		
		private ColumnHeaderWidthAdjustStyle widthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;

		private const int COLUMNHEADER_HEIGHT_MINIMUM = 0;

		private const int DEFAULT_COLUMNHEADER_HEIGHT = 20;
		
		private Container components;

		/// <summary>
		/// End color of the bottom gradient drawn in the Vivid style when visual styles are not in
		/// use.
		/// </summary>
		private Color backColorVividBottom = Color.FromArgb(203, 199, 184);

		private CellMatrix indexCellMatrix;

		private CellMatrix treeCellMatrix;

		/// <summary>
		/// Created on first themed paint and reused afterwards through SetParameters.
		/// </summary>
		private VisualStyleRenderer visualStyleRenderer;

		/// <summary>
		/// Together with previousFocusedColumnHeader, tracks which header and matrix pair currently
		/// draws its selected region, so a focus change can clear the old pair.
		/// </summary>
		private CellMatrix previousFocusedCellMatrix = null;

		private CellMatrixCollection fixedCellMatrixes;

		private CellMatrixCollection dynamicCellMatrixes;

		/// <summary>
		/// Zone and index captured when a column dragging line is shown, and reused by the move and
		/// hide handlers.
		/// </summary>
		private ColumnHeaderZone draggingColumnZone;

		private int draggingColumnIndex;

		private ColumnHeader corner;

		private ColumnHeader indexColumnHeader;

		private ColumnHeader treeColumnHeader;

		private ColumnHeader previousFocusedColumnHeader =  null;

		private ColumnHeaderCollection fixedColumnHeaders;

		private ColumnHeaderCollection dynamicColumnHeaders;

		private RowHeader rowHeader;

		/// <summary>
		/// A single manager shared by every cell matrix that hooks clipboard events, so cut, copy
		/// and paste all go through one object.
		/// </summary>
		private CellMatrixClipboardManager clipboardManager;

		/// <summary>
		/// Set to a new brush on each gradient paint and disposed in the same call.
		/// </summary>
		private LinearGradientBrush commonFieldLinearGradientBrush = null;

		/// <summary>
		/// Builds all fixed children and wires them to the shared handlers. Children are added to
		/// Controls in the order created, and the Paint and Resize handlers are attached last,
		/// after every field they read has been set.
		/// </summary>
		public GridHeader() {
			this.InitializeComponent();
			// The container itself is not a focus target; focus goes to the child headers and
			// matrices, and the focus handlers report it upward.
			this.SetStyle(ControlStyles.Selectable, false);

			// initialize member fields
			this.clipboardManager = new CellMatrixClipboardManager();

			// The corner sits above the row header. It has one non-sortable field sized by
			// RowHeaderWidth and stays hidden until ShowRowHeader turns it on. It is hooked only
			// for focus.
			this.corner = new ColumnHeader();
			this.corner.EnableContextMenu = false;
			this.corner.DrawSelectedRegion = false;
			this.corner.CaptionStyle = ColumnHeaderCaptionStyle.None;
			this.corner.Fields.Add(new ColumnHeaderField());
			this.corner.Fields[0].AllowSort = false;
			this.corner.FieldWidthAdjustable = false;
			this.corner.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
			this.corner.Style = ColumnHeaderRenderStyle.Even;
			this.corner.TabStop = false;
			this.corner.Visible = false;
			this.corner.GotFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			this.corner.LostFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			this.Controls.Add(this.corner);

			// The index header starts with width 0 and grows with its fields. It is hooked like a
			// user header except for sorting, mouse-up, max-length queries and context-menu
			// events.
			this.indexColumnHeader = new ColumnHeader();
			this.indexColumnHeader.CaptionPrefix = indexColumnHeaderPrefix;
			this.indexColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption;
			this.indexColumnHeader.EnableContextMenu = false;
			this.indexColumnHeader.DrawSelectedRegion = false;
			this.indexColumnHeader.FieldWidthAdjustable = true;
			this.indexColumnHeader.Width = 0;
			this.indexColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
			this.indexColumnHeader.Style = ColumnHeaderRenderStyle.Vivid;
			this.indexColumnHeader.TabStop = false;
			this.indexColumnHeader.HideDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_HideDraggingLine);
			this.indexColumnHeader.ShowDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ShowDraggingLine);
			this.indexColumnHeader.MoveDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_MoveDraggingLine);
			this.indexColumnHeader.BeforeAddColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderField);
			this.indexColumnHeader.BeforeRemoveColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeRemoveColumnHeaderField);
			this.indexColumnHeader.ColumnHeaderFieldAdded += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldAdded);
			this.indexColumnHeader.ColumnHeaderFieldPropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldPropertyChanged);
			this.indexColumnHeader.ColumnHeaderFieldRemoved += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldRemoved);
			this.indexColumnHeader.ColumnHeaderFieldWidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldWidthChanged);
			this.indexColumnHeader.WidthChanged += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeaders_ColumnHeaderWidthChanged);
			this.indexColumnHeader.GotFocus += new EventHandler(this.ColumnHeader_GotFocus);
			this.indexColumnHeader.GotFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			this.indexColumnHeader.LostFocus += new EventHandler(this.ColumnHeader_FocusChanged);

			// The tree header is hooked like the index header and also reports field mouse-up and
			// max-length queries.
			this.treeColumnHeader = new ColumnHeader();
			this.treeColumnHeader.CaptionPrefix = treeColumnHeaderPrefix;
			this.treeColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption;
			this.treeColumnHeader.DrawSelectedRegion = false;
			this.treeColumnHeader.EnableContextMenu = false;
			this.treeColumnHeader.FieldWidthAdjustable = true;
			this.treeColumnHeader.Width = 0;
			this.treeColumnHeader.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
			this.treeColumnHeader.Style = ColumnHeaderRenderStyle.Vivid;
			this.treeColumnHeader.TabStop = false;
			this.treeColumnHeader.HideDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_HideDraggingLine);
			this.treeColumnHeader.ShowDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ShowDraggingLine);
			this.treeColumnHeader.MoveDraggingLine += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_MoveDraggingLine);
			this.treeColumnHeader.BeforeAddColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderField);
			this.treeColumnHeader.BeforeRemoveColumnHeaderField += new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeRemoveColumnHeaderField);
			this.treeColumnHeader.ColumnHeaderFieldAdded += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldAdded);
			this.treeColumnHeader.ColumnHeaderFieldPropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldPropertyChanged);
			this.treeColumnHeader.ColumnHeaderFieldRemoved += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldRemoved);
			this.treeColumnHeader.ColumnHeaderFieldMouseUp += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldMouseUp);
			this.treeColumnHeader.ColumnHeaderFieldQueryMaxLength += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldQueryMaxLength );
			this.treeColumnHeader.ColumnHeaderFieldWidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldWidthChanged);
			this.treeColumnHeader.WidthChanged += new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeaders_ColumnHeaderWidthChanged);
			this.treeColumnHeader.GotFocus += new EventHandler(this.ColumnHeader_GotFocus);
			this.treeColumnHeader.GotFocus += new EventHandler(this.ColumnHeader_FocusChanged);
			this.treeColumnHeader.LostFocus += new EventHandler(this.ColumnHeader_FocusChanged);

			// The collections receive this control as their owner.
			this.fixedColumnHeaders = new ColumnHeaderCollection();
			this.fixedColumnHeaders.GridHeader = this;

			this.dynamicColumnHeaders = new ColumnHeaderCollection();
			this.dynamicColumnHeaders.GridHeader = this;

			this.Controls.Add(this.indexColumnHeader);
			this.Controls.Add(this.treeColumnHeader);

			// The height must be set before the row header and matrices are positioned, since they
			// all use it as their Top.
			this.columnHeight = DEFAULT_COLUMNHEADER_HEIGHT;

			// The row header's clipboard menu items are turned off, and it starts hidden like the
			// corner.
			this.rowHeader = new RowHeader();
			this.rowHeader.BorderStyle = BorderStyle.FixedSingle;
			this.rowHeader.FieldHeightAdjustable = true;
			this.rowHeader.BottomBorderAnchoredToBottomMostField = true;
			this.rowHeader.TabStop = false;
			this.rowHeader.Visible = false;
			this.rowHeader.ContextMenu.MenuClearContentEnabled = false;
			this.rowHeader.ContextMenu.MenuCopyEnabled = false;
			this.rowHeader.ContextMenu.MenuCutEnabled = false;
			this.rowHeader.ContextMenu.MenuPasteEnabled = false;
			this.rowHeader.BeforeAddRowHeaderField += new EventHandler<RowHeaderFieldCancelEventArgs>(this.RowHeader_BeforeAddRowHeaderField);
			this.rowHeader.BeforeRemoveRowHeaderField += new EventHandler<RowHeaderFieldCancelEventArgs>(this.RowHeader_BeforeRemoveRowHeaderField);
			this.rowHeader.RowHeaderFieldHeightChanged += new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_RowHeaderFieldHeightChanged);
			this.rowHeader.RowHeaderHeightChanged += new EventHandler<RowHeaderEventArgs>(this.RowHeader_HeightChanged);
			this.rowHeader.ShowDraggingLine += new EventHandler<RowHeaderEventArgs>(this.RowHeader_ShowDraggingLine);
			this.rowHeader.MoveDraggingLine += new EventHandler<RowHeaderEventArgs>(this.RowHeader_MoveDraggingLine);
			this.rowHeader.HideDraggingLine += new EventHandler<RowHeaderEventArgs>(this.RowHeader_HideDraggingLine);
			this.rowHeader.GotFocus += new EventHandler(this.RowHeader_FocusChanged);
			this.rowHeader.LostFocus += new EventHandler(this.RowHeader_FocusChanged);
			this.rowHeader.RowHeaderFieldAdded += new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_FieldAdded);
			this.rowHeader.RowHeaderFieldRemoved += new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_FieldRemoved);
			this.Controls.Add(this.rowHeader);

			// The index and tree matrices are bound to their headers and to the shared row header.
			// They are not hooked to the clipboard events; removing those handlers later is
			// harmless because removing a delegate that was never added changes nothing.
			this.indexCellMatrix = new CellMatrix();
			this.indexCellMatrix.BindedColumn = this.indexColumnHeader;
			this.indexCellMatrix.BindedRow = this.rowHeader;
			this.indexCellMatrix.BorderStyle = BorderStyle.None;
			this.indexCellMatrix.DrawSelectedRegion = false;
			this.indexCellMatrix.Selectable = false;
			this.indexCellMatrix.TabStop = false;
			this.indexCellMatrix.GotFocus += new EventHandler(this.CellMatrix_GotFocus);
			this.indexCellMatrix.GotFocus += new EventHandler(this.CellMatrix_FocusChanged);
			this.indexCellMatrix.LostFocus += new EventHandler(this.CellMatrix_FocusChanged);
			this.indexCellMatrix.CellAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
			this.indexCellMatrix.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
			this.indexCellMatrix.CellRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
			this.indexCellMatrix.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
			this.indexCellMatrix.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
			this.indexCellMatrix.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
			
			this.treeCellMatrix = new CellMatrix();
			this.treeCellMatrix.BindedColumn = this.treeColumnHeader;
			this.treeCellMatrix.BindedRow = this.rowHeader;
			this.treeCellMatrix.BorderStyle = BorderStyle.None;
			this.treeCellMatrix.DrawSelectedRegion = false;
			this.treeCellMatrix.Selectable = false;
			this.treeCellMatrix.TabStop = false;
			this.treeCellMatrix.GotFocus += new EventHandler(this.CellMatrix_GotFocus);
			this.treeCellMatrix.GotFocus += new EventHandler(this.CellMatrix_FocusChanged);
			this.treeCellMatrix.LostFocus += new EventHandler(this.CellMatrix_FocusChanged);
			this.treeCellMatrix.CellAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
			this.treeCellMatrix.CellPropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
			this.treeCellMatrix.CellRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
			this.treeCellMatrix.CellStyleAdded += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
			this.treeCellMatrix.CellStyleRemoved += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
			this.treeCellMatrix.CellStylePropertyChanged += new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);

			this.fixedCellMatrixes = new CellMatrixCollection();
			this.fixedCellMatrixes.GridHeader = this;

			this.dynamicCellMatrixes = new CellMatrixCollection();
			this.dynamicCellMatrixes.GridHeader = this;

			// The control is filled with the window color; the header band is painted over it in
			// the Control color by FillCommonFieldsBackColor.
			this.BackColor = Color.FromKnownColor(KnownColor.Window);
			this.style = ColumnHeaderRenderStyle.Vivid;
			this.Controls.Add(this.indexCellMatrix);
			this.Controls.Add(this.treeCellMatrix);
			this.Paint += new PaintEventHandler(this.GridHeader_Paint);
			this.Resize += new EventHandler(this.GridHeader_Resize);
		}

		protected override void Dispose(bool disposing) {
			// The finalizer (disposing false) leaves the child controls to their own finalizers:
			// disposing a painted control off the UI thread fails under Mono and ends the program.
			if (!disposing) {
				base.Dispose(disposing);
				return;
			}
			// Handlers are removed before disposal so child events raised during teardown no
			// longer reach handlers that read the collections nulled below. Children still in
			// Controls, such as the tree header, the row header and the tree matrix, are disposed
			// by base.Dispose.
			this.UnhookEventHandler(this.indexCellMatrix);
			this.UnhookEventHandler(this.treeCellMatrix);
			this.UnhookEventHandler(this.corner);
			this.UnhookEventHandler(this.indexColumnHeader);
			this.UnhookEventHandler(this.treeColumnHeader);
			this.UnhookEventHandler(this.rowHeader);

			if (this.corner != null) {
				this.corner.Dispose();
				this.corner = null;
			}
			if (this.indexCellMatrix != null) {
				this.indexCellMatrix.Dispose();
				this.indexCellMatrix = null;
			}
			// The loops index the matrix list with the header's index, relying on the two lists
			// being the same length.
			if (this.dynamicColumnHeaders != null && this.dynamicCellMatrixes != null) {
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					this.UnhookEventHandler(this.dynamicColumnHeaders[i]);
					this.dynamicColumnHeaders[i].Dispose();
					this.UnhookEventHandler(this.dynamicCellMatrixes[i]);
					this.dynamicCellMatrixes[i].Dispose();
				}
			}
			if (this.fixedColumnHeaders != null && this.fixedCellMatrixes != null) {
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					this.UnhookEventHandler(this.fixedColumnHeaders[i]);
					this.fixedColumnHeaders[i].Dispose();
					this.UnhookEventHandler(this.fixedCellMatrixes[i]);
					this.fixedCellMatrixes[i].Dispose();
				}
			}
			if (this.clipboardManager != null) {
				this.clipboardManager.Dispose();
				this.clipboardManager = null;
			}
			if (this.fixedColumnHeaders != null) {
				this.fixedColumnHeaders.Dispose();
				this.fixedColumnHeaders = null;
			}
			if (this.dynamicColumnHeaders != null) {
				this.dynamicColumnHeaders.Dispose();
				this.dynamicColumnHeaders = null;
			}
			if (this.fixedCellMatrixes != null) {
				this.fixedCellMatrixes.Dispose();
				this.fixedCellMatrixes = null;
			}
			if (this.dynamicCellMatrixes != null) {
				this.dynamicCellMatrixes.Dispose();
				this.dynamicCellMatrixes = null;
			}
			// Only the header half of the highlight pair is cleared; the matrix it refers to has
			// just been disposed with the others.
			this.previousFocusedColumnHeader = null;
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
		}
		
		/// <summary>
		/// A null matrix is skipped. The full clipboard set is removed even from matrices that
		/// never hooked it, since removing an absent handler does nothing.
		/// </summary>
		private void UnhookEventHandler(CellMatrix cellMatrix) {
			if (cellMatrix == null) {
				return;
			}
			cellMatrix.GotFocus -= new EventHandler(this.CellMatrix_GotFocus);
			cellMatrix.GotFocus -= new EventHandler(this.CellMatrix_FocusChanged);
			cellMatrix.LostFocus -= new EventHandler(this.CellMatrix_FocusChanged);
			cellMatrix.CellAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellAdded);
			cellMatrix.CellPropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellChanged);
			cellMatrix.CellRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellRemoved);
			cellMatrix.CellStyleAdded -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleAdded);
			cellMatrix.CellStyleRemoved -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleRemoved);
			cellMatrix.CellStylePropertyChanged -= new EventHandler<CellMatrixEventArgs>(this.CellMatrix_CellStyleChanged);
			cellMatrix.CutToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CutToClipboard);
			cellMatrix.CopyToClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_CopyToClipboard);
			cellMatrix.PasteFromClipboard -= new EventHandler<CellMatrixClipboardEventArgs>(this.CellMatrix_PasteFromClipboard);
		}
		
		/// <summary>
		/// The same full list serves the corner, which only hooked focus, and the index and tree
		/// headers, which hooked a subset.
		/// </summary>
		private void UnhookEventHandler(ColumnHeader columnHeader) {
			if (columnHeader == null) {
				return;
			}
			columnHeader.HideDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_HideDraggingLine);
			columnHeader.ShowDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ShowDraggingLine);
			columnHeader.MoveDraggingLine -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_MoveDraggingLine);
			columnHeader.BeforeAddColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeAddColumnHeaderField);
			columnHeader.BeforeRemoveColumnHeaderField -= new EventHandler<ColumnHeaderFieldCancelEventArgs>(this.ColumnHeader_BeforeRemoveColumnHeaderField);
			columnHeader.ColumnHeaderFieldAdded -= new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldAdded);
			columnHeader.ColumnHeaderFieldPropertyChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldPropertyChanged);
			columnHeader.ColumnHeaderFieldRemoved -= new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldRemoved);
			columnHeader.ColumnHeaderFieldMouseUp -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldMouseUp);
			columnHeader.ColumnHeaderFieldQueryMaxLength -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_FieldQueryMaxLength);
			columnHeader.ColumnHeaderFieldWidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(this.ColumnHeader_FieldWidthChanged);
			columnHeader.WidthChanged -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeaders_ColumnHeaderWidthChanged);
			columnHeader.GotFocus -= new EventHandler(this.ColumnHeader_GotFocus);
			columnHeader.GotFocus -= new EventHandler(this.ColumnHeader_FocusChanged);
			columnHeader.LostFocus -= new EventHandler(this.ColumnHeader_FocusChanged);
			columnHeader.EnableContextMenuChanged -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_EnableContextMenuChanged);
			columnHeader.ColumnContextMenuStyleChanged -= new EventHandler<ColumnHeaderEventArgs>(this.ColumnHeader_ContextMenuStyleChanged);
		}
		
		private void UnhookEventHandler(RowHeader header) {
			if (header == null) {
				return;
			}
			header.BeforeAddRowHeaderField -= new EventHandler<RowHeaderFieldCancelEventArgs>(this.RowHeader_BeforeAddRowHeaderField);
			header.BeforeRemoveRowHeaderField -= new EventHandler<RowHeaderFieldCancelEventArgs>(this.RowHeader_BeforeRemoveRowHeaderField);
			header.RowHeaderFieldHeightChanged -= new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_RowHeaderFieldHeightChanged);
			header.RowHeaderHeightChanged -= new EventHandler<RowHeaderEventArgs>(this.RowHeader_HeightChanged);
			header.ShowDraggingLine -= new EventHandler<RowHeaderEventArgs>(this.RowHeader_ShowDraggingLine);
			header.MoveDraggingLine -= new EventHandler<RowHeaderEventArgs>(this.RowHeader_MoveDraggingLine);
			header.HideDraggingLine -= new EventHandler<RowHeaderEventArgs>(this.RowHeader_HideDraggingLine);
			header.GotFocus -= new EventHandler(this.RowHeader_FocusChanged);
			header.LostFocus -= new EventHandler(this.RowHeader_FocusChanged);
			header.RowHeaderFieldAdded -= new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_FieldAdded);
			header.RowHeaderFieldRemoved -= new EventHandler<RowHeaderFieldEventArgs>(this.RowHeader_FieldRemoved);
		}

		/// <summary>
		/// Each cell and cell-style forwarder wraps the matrix's args in GridHeaderEventArgs and
		/// keeps the matrix as sender.
		/// </summary>
		private void CellMatrix_CellAdded(object sender, CellMatrixEventArgs e) {
			if (this.CellAdded != null) {
				this.CellAdded(sender, new GridHeaderEventArgs(e.cellMatrix, e.cell));
			}
		}

		private void CellMatrix_CellChanged(object sender, CellMatrixEventArgs e) {
			if (this.CellPropertyChanged != null) {
				this.CellPropertyChanged(sender, new GridHeaderEventArgs(e.cellMatrix, e.cell));
			}
		}

		private void CellMatrix_CellRemoved(object sender, CellMatrixEventArgs e) {
			if (this.CellRemoved != null) {
				this.CellRemoved(sender, new GridHeaderEventArgs(e.cellMatrix, e.cell));
			}
		}

		private void CellMatrix_CellStyleAdded(object sender, CellMatrixEventArgs e) {
			if (this.CellStyleAdded != null) {
				this.CellStyleAdded(sender, new GridHeaderEventArgs(e.cellMatrix, e.cellStyle));
			}
		}

		private void CellMatrix_CellStyleChanged(object sender, CellMatrixEventArgs e) {
			if (this.CellStylePropertyChanged != null) {
				this.CellStylePropertyChanged(sender, new GridHeaderEventArgs(e.cellMatrix, e.cellStyle));
			}
		}

		private void CellMatrix_CellStyleRemoved(object sender, CellMatrixEventArgs e) {
			if (this.CellStyleRemoved != null) {
				this.CellStyleRemoved(sender, new GridHeaderEventArgs(e.cellMatrix, e.cellStyle));
			}
		}
		
		/// <summary>
		/// Cut and copy go to the same manager method; the args passed along come from the matrix.
		/// </summary>
		private void CellMatrix_CutToClipboard(object sender, CellMatrixClipboardEventArgs e) {
			this.clipboardManager.OnCutCopyToClipboard(sender, e);
		}
		
		private void CellMatrix_CopyToClipboard(object sender, CellMatrixClipboardEventArgs e) {
			this.clipboardManager.OnCutCopyToClipboard(sender, e);
		}

		private void CellMatrix_PasteFromClipboard(object sender, CellMatrixClipboardEventArgs e) {
			this.clipboardManager.OnPasteFromClipboard(sender, e);
		}
		
		/// <summary>
		/// Reports focus for the whole control after a matrix gains or loses focus. If any of these
		/// matrices is focused the control raises GotFocus, otherwise LostFocus. Header and
		/// row-header focus are handled by their own handlers.
		/// </summary>
		private void CellMatrix_FocusChanged(object sender, EventArgs e) {
			if (this.indexCellMatrix.Focused
			     || this.treeCellMatrix.Focused)
			{
				this.OnGotFocus(new EventArgs());
				return;
			}
			
			for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
				if (this.fixedCellMatrixes[i].Focused) {
					this.OnGotFocus(new EventArgs());
					return;
				}
			}
			
			for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
				if (this.dynamicCellMatrixes[i].Focused) {
					this.OnGotFocus(new EventArgs());
					return;
				}
			}
			
			this.OnLostFocus(new EventArgs());
		}
		
		/// <summary>
		/// Moves the selected-region highlight to the focused matrix and its paired header, and
		/// remembers both for the next change. The fixed search breaks at the first hit, while the
		/// dynamic one returns.
		/// </summary>
		private void CellMatrix_GotFocus(object sender, EventArgs e) {
			if (this.previousFocusedCellMatrix != null) {
				this.previousFocusedColumnHeader.DrawSelectedRegion = false;
				this.previousFocusedCellMatrix.DrawSelectedRegion = false;
			}
			if (this.indexCellMatrix.Focused) {
				this.indexColumnHeader.DrawSelectedRegion = true;
				this.previousFocusedColumnHeader = this.indexColumnHeader;
				this.indexCellMatrix.DrawSelectedRegion = true;
				this.previousFocusedCellMatrix = this.indexCellMatrix;
			}
			if (this.treeCellMatrix.Focused) {
				this.treeColumnHeader.DrawSelectedRegion = true;
				this.previousFocusedColumnHeader = this.treeColumnHeader;
				this.treeCellMatrix.DrawSelectedRegion = true;
				this.previousFocusedCellMatrix = this.treeCellMatrix;
			}
			for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
				if (this.fixedCellMatrixes[i].Focused) {
					this.fixedColumnHeaders[i].DrawSelectedRegion = true;
					this.previousFocusedColumnHeader = this.fixedColumnHeaders[i];
					this.fixedCellMatrixes[i].DrawSelectedRegion = true;
					this.previousFocusedCellMatrix = this.fixedCellMatrixes[i];
					break;
				}
			}
			for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
				if (this.dynamicCellMatrixes[i].Focused) {
					this.dynamicColumnHeaders[i].DrawSelectedRegion = true;
					this.previousFocusedColumnHeader = this.dynamicColumnHeaders[i];
					this.dynamicCellMatrixes[i].DrawSelectedRegion = true;
					this.previousFocusedCellMatrix = this.dynamicCellMatrixes[i];
					return;
				}
			}
		}

		/// <summary>
		/// Maps the header to -2 for index, -1 for tree, or its list position, and resizes the
		/// paired matrix. Index and tree width changes shift everything to their right, so the
		/// whole left block and the fixed zone are relaid. Fixed and dynamic neighbours are not
		/// moved here; DoColumnHeaderWidthChanged does that. The right-most visible field is
		/// recomputed in every case.
		/// </summary>
		private void ColumnHeaders_ColumnHeaderWidthChanged(object sender, ColumnHeaderEventArgs e) {
			int columnInx = 0;
			if (this.indexColumnHeader == e.columnHeader) {
				columnInx = -2;
				this.indexCellMatrix.UpdateSize();
			}
			if (this.treeColumnHeader == e.columnHeader) {
				columnInx = -1;
				this.treeCellMatrix.UpdateSize();
			}
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.columnHeader) {
					columnInx = i;
					this.fixedCellMatrixes[i].UpdateSize();
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.columnHeader) {
					columnInx = i;
					this.dynamicCellMatrixes[i].UpdateSize();
					break;
				}
			}
			if (e.columnHeader == this.indexColumnHeader
			    || e.columnHeader == this.treeColumnHeader)
			{
				this.LayoutIndexTreeColumn();
				this.LayoutIndexTreeCellMatrix();
				this.LayoutColumns(ColumnHeaderZone.Fixed, 0);
				this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, 0);
			}
			this.SetRightMostVisibleDynamicListColumnIndex();
			if (this.ColumnHeaderWidthChanged != null) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				// Every branch stores columnInx unchanged, so the switch only spells out the -2
				// and -1 cases.
				switch (columnInx) {
					case -2: {
						args.columnHeaderIndex = -2;
						break;
					}
					case -1: {
						args.columnHeaderIndex = -1;
						break;
					}
					default: {
						args.columnHeaderIndex = columnInx;
						break;
					}
				}
				args.selectedLeftMostFieldIndex = e.selectedLeftMostFieldIndex;
				args.selectedRightMostFieldIndex = e.selectedRightMostFieldIndex;
				this.ColumnHeaderWidthChanged(this, args);
			}
		}

		/// <summary>
		/// The host is asked first, unless MessageBlocked is set or no one listens. A cancel is
		/// copied back to the header's args and returns before any matrix change. Otherwise the
		/// paired matrix rebuilds its cell array for an insert at FieldIndex. This happens inside
		/// this pre-insert notification, so cells line up with fields once the header adds one.
		/// </summary>
		private void ColumnHeader_BeforeAddColumnHeaderField(object sender, ColumnHeaderFieldCancelEventArgs e) {
			if (this.BeforeAddColumnHeaderField != null && !this.MessageBlocked) {
				GridHeaderCancelEventArgs args = new GridHeaderCancelEventArgs(e.ColumnHeader,
				                                                             e.Field,
				                                                             e.FieldIndex);
				if (e.ColumnHeader == this.indexColumnHeader) {
					args.columnHeaderIndex = -2;
					args.columnHeaderZone = ColumnHeaderZone.Index;
					this.BeforeAddColumnHeaderField(this, args);
					e.Cancel = args.Cancel;
					if (args.Cancel) {
						return;
					}
				}
				if (e.ColumnHeader == this.treeColumnHeader) {
					args.columnHeaderIndex = -1;
					args.columnHeaderZone = ColumnHeaderZone.Tree;
					this.BeforeAddColumnHeaderField(this, args);
					e.Cancel = args.Cancel;
					if (args.Cancel) {
						return;
					}
				}
				for (int i = 0; i < this.FixedColumnHeaders.Count; i++) {
					if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Fixed;
						this.BeforeAddColumnHeaderField(this, args);
						e.Cancel = args.Cancel;
						if (args.Cancel) {
							return;
						}
					}
				}
				for (int i = 0; i < this.DynamicColumnHeaders.Count; i++) {
					if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Dynamic;
						this.BeforeAddColumnHeaderField(this, args);
						e.Cancel = args.Cancel;
						if (args.Cancel) {
							return;
						}
					}
				}
			}

			if (e.ColumnHeader == this.indexColumnHeader) {
				this.indexCellMatrix.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
			}
			if (e.ColumnHeader == this.treeColumnHeader) {
				this.treeCellMatrix.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
			}			
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
					this.fixedCellMatrixes[i].RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
					this.dynamicCellMatrixes[i].RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
					return;
				}
			}
		}

		/// <summary>
		/// Works like the before-add handler, but the host is queried only when both the
		/// before-remove and the before-add events have listeners. Without a cancel, the paired
		/// matrix first removes cells for the single field FieldIndex and then rebuilds its array
		/// for the removal.
		/// </summary>
		private void ColumnHeader_BeforeRemoveColumnHeaderField(object sender, ColumnHeaderFieldCancelEventArgs e) {
			if (this.BeforeRemoveColumnHeaderField != null && !this.MessageBlocked && this.BeforeAddColumnHeaderField != null) {
				GridHeaderCancelEventArgs args = new GridHeaderCancelEventArgs(e.ColumnHeader,
				                                                             e.Field,
				                                                             e.FieldIndex);
				if (e.ColumnHeader == this.indexColumnHeader) {
					args.columnHeaderIndex = -2;
					args.columnHeaderZone = ColumnHeaderZone.Index;
					this.BeforeRemoveColumnHeaderField(this, args);
					e.Cancel = args.Cancel;
					if (args.Cancel) {
						return;
					}
				}
				if (e.ColumnHeader == this.treeColumnHeader) {
					args.columnHeaderIndex = -1;
					args.columnHeaderZone = ColumnHeaderZone.Tree;
					this.BeforeRemoveColumnHeaderField(this, args);
					e.Cancel = args.Cancel;
					if (args.Cancel) {
						return;
					}
				}
				for (int i = 0; i < this.FixedColumnHeaders.Count; i++) {
					if (this.FixedColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Fixed;
						this.BeforeRemoveColumnHeaderField(this, args);
						e.Cancel = args.Cancel;
						if (args.Cancel) {
							return;
						}
					}
				}
				for (int i = 0; i < this.DynamicColumnHeaders.Count; i++) {
					if (this.DynamicColumnHeaders[i] == e.ColumnHeader) {
						args.columnHeaderIndex = i;
						args.columnHeaderZone = ColumnHeaderZone.Dynamic;
						this.BeforeRemoveColumnHeaderField(this, args);
						e.Cancel = args.Cancel;
						if (args.Cancel) {
							return;
						}
					}
				}
			}

			if (e.ColumnHeader == this.indexColumnHeader) {
				this.indexCellMatrix.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
				this.indexCellMatrix.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
			}
			if (e.ColumnHeader == this.treeColumnHeader) {
				this.treeCellMatrix.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
				this.treeCellMatrix.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
			}
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
					this.fixedCellMatrixes[i].DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
					this.fixedCellMatrixes[i].RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
					this.dynamicCellMatrixes[i].DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
					this.dynamicCellMatrixes[i].RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
					return;
				}
			}
		}

		/// <summary>
		/// The header-side counterpart of CellMatrix_FocusChanged. It raises GotFocus while any
		/// index, tree, fixed or dynamic header is focused, otherwise LostFocus.
		/// </summary>
		private void ColumnHeader_FocusChanged(object sender, EventArgs e) {
			if (this.indexColumnHeader.Focused
			     || this.treeColumnHeader.Focused)
			{
				this.OnGotFocus(new EventArgs());
				return;
			}
			
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i].Focused) {
					this.OnGotFocus(new EventArgs());
					return;
				}
			}
			
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i].Focused) {
					this.OnGotFocus(new EventArgs());
					return;
				}
			}
			
			this.OnLostFocus(new EventArgs());
		}
		
		/// <summary>
		/// Moves the highlight to the focused header and its matrix. For clicks on headers this is
		/// the path that updates previousFocusedColumnHeader.
		/// </summary>
		private void ColumnHeader_GotFocus(object sender, EventArgs e) {
			if (this.previousFocusedColumnHeader != null) {
				this.previousFocusedColumnHeader.DrawSelectedRegion = false;
				this.previousFocusedCellMatrix.DrawSelectedRegion = false;
			}
			if (this.indexColumnHeader.Focused) {
				this.indexColumnHeader.DrawSelectedRegion = true;
				this.previousFocusedColumnHeader = this.indexColumnHeader;
				this.indexCellMatrix.DrawSelectedRegion = true;
				this.previousFocusedCellMatrix = this.indexCellMatrix;
			}
			if (this.treeColumnHeader.Focused) {
				this.treeColumnHeader.DrawSelectedRegion = true;
				this.previousFocusedColumnHeader = this.treeColumnHeader;
				this.treeCellMatrix.DrawSelectedRegion = true;
				this.previousFocusedCellMatrix = this.treeCellMatrix;
			}
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i].Focused) {
					this.fixedColumnHeaders[i].DrawSelectedRegion = true;
					this.previousFocusedColumnHeader = this.fixedColumnHeaders[i];
					this.fixedCellMatrixes[i].DrawSelectedRegion = true;
					this.previousFocusedCellMatrix = this.fixedCellMatrixes[i];
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i].Focused) {
					this.dynamicColumnHeaders[i].DrawSelectedRegion = true;
					this.previousFocusedColumnHeader = this.dynamicColumnHeaders[i];
					this.dynamicCellMatrixes[i].DrawSelectedRegion = true;
					this.previousFocusedCellMatrix = this.dynamicCellMatrixes[i];
					return;
				}
			}
		}

		/// <summary>
		/// Records which header started the drag so the move and hide handlers can reuse the zone
		/// and index without searching again. The index and tree headers report index 0. The
		/// header's local x is converted to control coordinates before the event is raised.
		/// </summary>
		private void ColumnHeader_ShowDraggingLine(object sender, ColumnHeaderEventArgs e) {
			this.draggingColumnIndex = 0;
			if (this.indexColumnHeader == e.columnHeader) {
				this.draggingColumnZone = ColumnHeaderZone.Index;
			}
			if (this.treeColumnHeader == e.columnHeader) {
				this.draggingColumnZone = ColumnHeaderZone.Tree;
			}
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.columnHeader) {
					this.draggingColumnIndex = i;
					this.draggingColumnZone = ColumnHeaderZone.Fixed;
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.columnHeader) {
					this.draggingColumnIndex = i;
					this.draggingColumnZone = ColumnHeaderZone.Dynamic;
					break;
				}
			}
			if (this.ShowVerticalDraggingLine != null) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				args.columnHeaderIndex = this.draggingColumnIndex;
				args.draggingX = this.GetDraggingLineX(this.draggingColumnZone, this.draggingColumnIndex, e);
				args.selectedLeftMostFieldIndex = e.selectedLeftMostFieldIndex;
				args.selectedRightMostFieldIndex = e.selectedRightMostFieldIndex;
				this.ShowVerticalDraggingLine(sender, args);
			}
		}
		
		/// <summary>
		/// Relies on the zone and index captured by the show handler, so Show must come before Move
		/// in a drag.
		/// </summary>
		private void ColumnHeader_MoveDraggingLine(object sender, ColumnHeaderEventArgs e) {
			if (this.MoveVerticalDraggingLine != null) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				args.columnHeaderIndex = this.draggingColumnIndex;
				args.draggingX = this.GetDraggingLineX(this.draggingColumnZone, this.draggingColumnIndex, e);
				args.selectedLeftMostFieldIndex = e.selectedLeftMostFieldIndex;
				args.selectedRightMostFieldIndex = e.selectedRightMostFieldIndex;
				this.MoveVerticalDraggingLine(sender, args);
			}		
		}
		
		/// <summary>
		/// Hide carries no x, only the header, the stored index and the selected field range.
		/// </summary>
		private void ColumnHeader_HideDraggingLine(object sender, ColumnHeaderEventArgs e) {
			if (this.HideVerticalDraggingLine != null) {
				GridHeaderEventArgs args = new GridHeaderEventArgs();
				args.columnHeader = e.columnHeader;
				args.columnHeaderIndex = this.draggingColumnIndex;
				args.selectedLeftMostFieldIndex = e.selectedLeftMostFieldIndex;
				args.selectedRightMostFieldIndex = e.selectedRightMostFieldIndex;
				this.HideVerticalDraggingLine(sender, args);
			}
		}
	
		/// <summary>
		/// While MessageBlocked is set, nothing happens at all, including layout. A field added to
		/// the index or tree header widens the left block, so that block is relaid and the
		/// width-changed path runs. For fixed and dynamic headers the paired matrix updates its
		/// structure and the zone is relaid from that header.
		/// </summary>
		private void ColumnHeader_FieldAdded(object sender, ColumnHeaderFieldEventArgs e) {
			if (this.MessageBlocked) {
				return;
			}
			if (e.ColumnHeader == this.indexColumnHeader
			    || e.ColumnHeader == this.treeColumnHeader)
			{
				this.LayoutIndexTreeColumn();
				this.LayoutColumns(ColumnHeaderZone.Fixed, 0);
				this.ColumnHeaders_ColumnHeaderWidthChanged(sender, new ColumnHeaderEventArgs(e.ColumnHeader));
			}
			GridHeaderEventArgs eArgs = new GridHeaderEventArgs();
			eArgs.columnHeader = e.ColumnHeader;
			eArgs.columnHeaderField = e.Field;
			eArgs.columnHeaderFieldIndex = e.FieldIndex;
			eArgs.selectedLeftMostFieldIndex = e.ColumnHeader.SelectedLeftMostFieldIndex;
			eArgs.selectedRightMostFieldIndex = e.ColumnHeader.SelectedRightMostFieldIndex;
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
					eArgs.columnHeaderIndex = i;
					eArgs.columnHeaderZone = ColumnHeaderZone.Fixed;
					this.fixedCellMatrixes[i].UpdateStructure();
					this.LayoutColumns(ColumnHeaderZone.Fixed, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, i);
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
					eArgs.columnHeaderIndex = i;
					eArgs.columnHeaderZone = ColumnHeaderZone.Dynamic;
					this.dynamicCellMatrixes[i].UpdateStructure();
					this.LayoutColumns(ColumnHeaderZone.Dynamic, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, i);
					break;
				}
			}
			if (this.ColumnHeaderFieldAdded != null) {
				this.ColumnHeaderFieldAdded(this, eArgs);
			}
		}

		/// <summary>
		/// Reports a combined index, fixed count plus dynamic position, for dynamic headers. For
		/// example, with 2 fixed headers, dynamic header 1 is reported as 3. The other events use
		/// per-zone indexes instead.
		/// </summary>
		private void ColumnHeader_FieldSorted(object sender, EventArgs e) {
			if (this.ColumnHeaderFieldSorted != null) {
				for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
					if (sender == this.fixedColumnHeaders[i]) {
						GridHeaderEventArgs eArgs = new GridHeaderEventArgs(this.fixedColumnHeaders[i]);
						eArgs.columnHeaderIndex = i;
						this.ColumnHeaderFieldSorted(this, eArgs);
					}
				}
				for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
					if (sender == this.dynamicColumnHeaders[i]) {
						GridHeaderEventArgs eArgs = new GridHeaderEventArgs(this.dynamicColumnHeaders[i]);
						eArgs.columnHeaderIndex = this.fixedColumnHeaders.Count + i;
						this.ColumnHeaderFieldSorted(this, eArgs);
					}
				}
			}
		}

		/// <summary>
		/// Does the same work as ColumnHeader_FieldAdded, but it is not gated by MessageBlocked.
		/// </summary>
		private void ColumnHeader_FieldRemoved(object sender, ColumnHeaderFieldEventArgs e) {
			if (e.ColumnHeader == this.indexColumnHeader
			    || e.ColumnHeader == this.treeColumnHeader)
			{
				this.LayoutIndexTreeColumn();
				this.LayoutColumns(ColumnHeaderZone.Fixed, 0);
				this.ColumnHeaders_ColumnHeaderWidthChanged(sender, new ColumnHeaderEventArgs(e.ColumnHeader));
			}
			GridHeaderEventArgs eArgs = new GridHeaderEventArgs();
			eArgs.columnHeader = e.ColumnHeader;
			eArgs.columnHeaderField = e.Field;
			eArgs.columnHeaderFieldIndex = e.FieldIndex;
			eArgs.selectedLeftMostFieldIndex = e.ColumnHeader.SelectedLeftMostFieldIndex;
			eArgs.selectedRightMostFieldIndex = e.ColumnHeader.SelectedRightMostFieldIndex;
			for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
				if (this.fixedColumnHeaders[i] == e.ColumnHeader) {
					eArgs.columnHeaderIndex = i;
					eArgs.columnHeaderZone = ColumnHeaderZone.Fixed;
					this.fixedCellMatrixes[i].UpdateStructure();
					this.LayoutColumns(ColumnHeaderZone.Fixed, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Fixed, i);
					break;
				}
			}
			for (int i = 0; i < this.dynamicColumnHeaders.Count; i++) {
				if (this.dynamicColumnHeaders[i] == e.ColumnHeader) {
					eArgs.columnHeaderIndex = i;
					eArgs.columnHeaderZone = ColumnHeaderZone.Dynamic;
					this.dynamicCellMatrixes[i].UpdateStructure();
					this.LayoutColumns(ColumnHeaderZone.Dynamic, i);
					this.LayoutCellMatrixes(ColumnHeaderZone.Dynamic, i);
					break;
				}
			}
			if (this.ColumnHeaderFieldRemoved != null) {
				this.ColumnHeaderFieldRemoved(this, eArgs);
			}
		}

		/// <summary>
		/// Forwards a field width change with zone and index. For dynamic headers, after the area
		/// has been scrolled right, a field shrink can leave empty space on the right. The loop
		/// then moves the left-most position back one visible field at a time until fixed area plus
		/// visible dynamic width reach this.Width or (0,0) is reached. Only the indexes change
		/// here; the offset and positions are not touched.
		/// </summary>
		private void ColumnHeader_FieldWidthChanged(object sender, ColumnHeaderFieldEventArgs e) {
			if (this.ColumnHeaderFieldWidthChanged != null) {
				GridHeaderEventArgs eArgs = new GridHeaderEventArgs(e.ColumnHeader, e.Field, e.FieldIndex);
				if (e.ColumnHeader == this.indexColumnHeader) {
					eArgs.columnHeaderIndex = -2;
					eArgs.columnHeaderZone = ColumnHeaderZone.Index;
					this.ColumnHeaderFieldWidthChanged(this, eArgs);
					return;
				}
				if (e.ColumnHeader == this.treeColumnHeader) {
					eArgs.columnHeaderIndex = -1;
					eArgs.columnHeaderZone = ColumnHeaderZone.Tree;
					this.ColumnHeaderFieldWidthChanged(this, eArgs);
					return;
				}
				for (int i = 0; i < this.FixedColumnHeaders.Count; i++) {
					if (this.FixedColumnHeaders[i] == e.ColumnHeader) {
						eArgs.columnHeaderIndex = i;
						eArgs.columnHeaderZone = ColumnHeaderZone.Fixed;
						this.ColumnHeaderFieldWidthChanged(this, eArgs);
						return;
					}
				}
				for (int i = 0; i < this.DynamicColumnHeaders.Count; i++) {
					if (this.DynamicColumnHeaders[i] == e.ColumnHeader) {
						float indexTreeFixedAreaWidth = this.GetIndexTreeFixedAreaWidth();
						float visibleDynamicAreaWidth = this.GetVisibleDynamicAreaWidth();
						if (this.leftMostVisibleDynamicColumnHeaderIndex > 0 || this.leftMostVisibleDynamicColumnHeaderFieldIndex > 0) {
							// For example, Width 600 with a fixed area of 132 and 400 visible
							// dynamic pixels gives 532, which is short of 600, so the loop steps
							// back.
							if (indexTreeFixedAreaWidth + visibleDynamicAreaWidth < this.Width) {
								do {
									int preVColIndex = -1;
									int preVFldIndex = -1;
									// Passing the field index minus one lets the helper look for a
									// visible field before the current one.
									bool hasPrev = Fundamental.ColumnHeadersHavePreviousVisibleFields(this.dynamicColumnHeaders,
									                            this.leftMostVisibleDynamicColumnHeaderIndex,
									                            this.leftMostVisibleDynamicColumnHeaderFieldIndex - 1,
									                            ref preVColIndex,
									                            ref preVFldIndex);
									if (!hasPrev) {
										break;
									}
									this.LeftMostVisibleDynamicColumnHeaderIndex = preVColIndex;
									this.LeftMostVisibleDynamicColumnHeaderFieldIndex = preVFldIndex;
									indexTreeFixedAreaWidth = this.GetIndexTreeFixedAreaWidth();
									visibleDynamicAreaWidth = this.GetVisibleDynamicAreaWidth();
								} while (indexTreeFixedAreaWidth + visibleDynamicAreaWidth < this.Width
								         && !(this.leftMostVisibleDynamicColumnHeaderIndex == 0 && this.leftMostVisibleDynamicColumnHeaderFieldIndex == 0));
							}
						}
						eArgs.columnHeaderIndex = i;
						eArgs.columnHeaderZone = ColumnHeaderZone.Dynamic;
						this.ColumnHeaderFieldWidthChanged(this, eArgs);
						return;
					}
				}
			}
		}
		
		private void ColumnHeader_ContextMenuStyleChanged(object sender, ColumnHeaderEventArgs e) {
			if (this.ColumnHeaderContextMenuStyleChanged != null) {
				this.ColumnHeaderContextMenuStyleChanged(this, new GridHeaderEventArgs(e.columnHeader));
			}
		}
		
		private void ColumnHeader_EnableContextMenuChanged(object sender, ColumnHeaderEventArgs e) {
			if (this.EnableColumnHeaderContextMenuChanged != null) {
				this.EnableColumnHeaderContextMenuChanged(this, new GridHeaderEventArgs(e.columnHeader));
			}
		}

		/// <summary>
		/// Only the header band is painted here; the children draw themselves.
		/// </summary>
		private void GridHeader_Paint(object sender, PaintEventArgs e) {
			this.FillCommonFieldsBackColor(e);
		}
		
		/// <summary>
		/// A resize reapplies columnHeight to every header and recomputes the right-most visible
		/// field, because that search compares against this.Width.
		/// </summary>
		private void GridHeader_Resize(object sender, EventArgs e) {
			if (this.indexColumnHeader != null) {
				this.indexColumnHeader.Height = this.columnHeight;
			}
			if (this.treeColumnHeader != null) {
				this.treeColumnHeader.Height = this.columnHeight;
			}
			foreach (ColumnHeader column in this.fixedColumnHeaders) {
				column.Height = this.columnHeight;
			}
			foreach (ColumnHeader column in this.dynamicColumnHeaders) {
				column.Height = this.columnHeight;
			}
			this.SetRightMostVisibleDynamicListColumnIndex();
		}

		/// <summary>
		/// Every matrix shares the row header, so a row insert must rebuild the cell arrays of the
		/// index, tree, fixed and dynamic matrices, unless the host cancels.
		/// </summary>
		private void RowHeader_BeforeAddRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e) {
			if (this.BeforeAddRowHeaderField != null && !this.MessageBlocked) {
				GridHeaderCancelEventArgs args = new GridHeaderCancelEventArgs(e.RowHeader, e.Field, e.FieldIndex);
				this.BeforeAddRowHeaderField(this, args);
				e.Cancel = args.Cancel;
				if (args.Cancel) {
					return;
				}
			}
			this.indexCellMatrix.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
			this.treeCellMatrix.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
			for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
				this.fixedCellMatrixes[i].RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
			}
			for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
				this.dynamicCellMatrixes[i].RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
			}
		}

		/// <summary>
		/// Rows are shared by all matrices, so each one rebuilds for the removal unless the host
		/// cancels.
		/// </summary>
		private void RowHeader_BeforeRemoveRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e) {
			if (this.BeforeRemoveRowHeaderField != null && !this.MessageBlocked) {
				GridHeaderCancelEventArgs args = new GridHeaderCancelEventArgs(e.RowHeader,
				                                                             e.Field,
				                                                             e.FieldIndex);
				this.BeforeRemoveRowHeaderField(this, args);
				e.Cancel = args.Cancel;
				if (args.Cancel) {
					return;
				}
			}

			this.indexCellMatrix.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
			this.treeCellMatrix.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
			for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
				this.fixedCellMatrixes[i].RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
			}
			for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
				this.dynamicCellMatrixes[i].RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
			}
		}

		private void RowHeader_RowHeaderFieldHeightChanged(object sender, RowHeaderFieldEventArgs e) {
			if (this.RowHeaderFieldHeightChanged != null) {
				this.RowHeaderFieldHeightChanged(this, new GridHeaderEventArgs(e.RowHeader, e.Field, e.FieldIndex));
			}
		}
		
		/// <summary>
		/// Row additions are silenced while MessageBlocked is set; removals below are not.
		/// </summary>
		private void RowHeader_FieldAdded(object sender, RowHeaderFieldEventArgs e) {
			if (this.MessageBlocked) {
				return;
			}
			if (this.RowHeaderFieldAdded != null) {
				this.RowHeaderFieldAdded(sender, new GridHeaderEventArgs(e.RowHeader, e.Field));
			}
		}
		
		private void RowHeader_FieldRemoved(object sender, RowHeaderFieldEventArgs e) {
			if (this.RowHeaderFieldRemoved != null) {
				this.RowHeaderFieldRemoved(sender, new GridHeaderEventArgs(e.RowHeader, e.Field));
			}
		}

		/// <summary>
		/// Focus for the composite follows the row header alone here.
		/// </summary>
		private void RowHeader_FocusChanged(object sender, EventArgs e) {
			if (this.rowHeader.Focused) {
				this.OnGotFocus(new EventArgs());
				return;
			}
			this.OnLostFocus(new EventArgs());
		}

		/// <summary>
		/// Every matrix is resized to the new row heights and the index and tree matrices are
		/// repositioned. The control's own height becomes columnHeight plus the total row field
		/// height, for example 20 + 3 × 18 = 74. The original args are then forwarded.
		/// </summary>
		private void RowHeader_HeightChanged(object sender, RowHeaderEventArgs e) {
			this.indexCellMatrix.UpdateSize();
			this.treeCellMatrix.UpdateSize();
			for (int i = 0; i < this.fixedCellMatrixes.Count; i++) {
				this.fixedCellMatrixes[i].UpdateSize();
			}
			for (int i = 0; i < this.dynamicCellMatrixes.Count; i++) {
				this.dynamicCellMatrixes[i].UpdateSize();
			}
			this.LayoutIndexTreeCellMatrix();
			this.Height = this.columnHeight + (int)this.rowHeader.Fields.TotalFieldHeight();
			if (this.RowHeightChanged != null) {
				this.RowHeightChanged(this, e);
			}
		}

		/// <summary>
		/// Row-header y is local to the row header, which sits at Top = columnHeight. Adding that
		/// height gives a y in this control's coordinates, for example 35 becomes 55 with the
		/// default height of 20.
		/// </summary>
		private void RowHeader_HideDraggingLine(object sender, RowHeaderEventArgs e) {
			if (this.HideHorizontalDraggingLine != null) {
				this.HideHorizontalDraggingLine(sender, new GridHeaderEventArgs(e.draggingY + this.columnHeight));
			}
		}

		private void RowHeader_MoveDraggingLine(object sender, RowHeaderEventArgs e) {
			if (this.MoveHorizontalDraggingLine != null) {
				this.MoveHorizontalDraggingLine(sender, new GridHeaderEventArgs(e.draggingY + this.columnHeight));
			}
		}
		
		private void RowHeader_ShowDraggingLine(object sender, RowHeaderEventArgs e) {
			if (this.ShowHorizontalDraggingLine != null) {
				this.ShowHorizontalDraggingLine(sender, new GridHeaderEventArgs(e.draggingY + this.columnHeight));
			}
		}
		
		/// <summary>
		/// Fills the header band, columnHeight tall and as wide as the control, in the Control
		/// color. Nothing is drawn when either side is zero or negative. The Vivid style adds a
		/// bottom border on top.
		/// </summary>
		private void FillCommonFieldsBackColor(PaintEventArgs e) {
			RectangleF recField = new RectangleF();
			recField.X = 0;
			recField.Y = 0;
			recField.Height = this.columnHeight;
			recField.Width = this.Width;
			
			if (recField.Height <= 0 || recField.Width <= 0) {
				return;
			}

			e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), recField);
			if (this.style == ColumnHeaderRenderStyle.Vivid) {
				this.FillLinearGradientBottomBorder(e, recField);
			}
		}
		
		/// <summary>
		/// When visual styles are active and the header item is defined, the themed header
		/// background covers the whole band. Otherwise a gradient strip is drawn at the bottom.
		/// </summary>
		private void FillLinearGradientBottomBorder(PaintEventArgs e, RectangleF recField) {
			if (Application.RenderWithVisualStyles) {
				if (VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.Item.Normal)) {
					if (this.visualStyleRenderer == null) {
						this.visualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Header.Item.Normal);
					} else {
						this.visualStyleRenderer.SetParameters(VisualStyleElement.Header.Item.Normal);
					}
					this.visualStyleRenderer.DrawBackground(e.Graphics, Rectangle.Round(recField));
				} else {
					this.FillColumnRight(e, recField);
				}
			} else {
				this.FillColumnRight(e, recField);
			}
		}
		
		/// <summary>
		/// The strip is 6 pixels tall and starts 4 pixels above the band's bottom. For example, a
		/// height of 20 gives y 16 to 22, so the strip reaches 2 pixels below the band. The brush
		/// is created and disposed within this call.
		/// </summary>
		private void FillColumnRight(PaintEventArgs e, RectangleF recField) {
			RectangleF recBottomBorderRight = new RectangleF();
			recBottomBorderRight = new RectangleF(recField.X, recField.Y + recField.Height - 4, recField.Width, 6);
			this.commonFieldLinearGradientBrush = new LinearGradientBrush(recBottomBorderRight,
			                                                              Color.FromKnownColor(KnownColor.Control),
			                                                              this.backColorVividBottom,
			                                                              LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(this.commonFieldLinearGradientBrush, recBottomBorderRight);
			this.commonFieldLinearGradientBrush.Dispose();
		}
		
		/// <summary>
		/// Turns a header-local x into control coordinates by adding the widths of everything to
		/// the left of the header. For example, a dynamic header with index 30, tree 0, fixed 100
		/// and 80, 120 of earlier dynamic headers, local x 15 and offset -50 gives 30 + 180 + 120 +
		/// 15 - 50 = 295. The sums use control Width, not field widths. An Unknown zone returns 0.
		/// </summary>
		private int GetDraggingLineX(ColumnHeaderZone zone, int columnIndex, ColumnHeaderEventArgs e) {
			int x = 0;
			switch (zone) {
				case ColumnHeaderZone.Index: {
					x = e.draggingX;
					break;
				}
				case ColumnHeaderZone.Tree: {
					x = this.indexColumnHeader.Width + e.draggingX;
					break;
				}
				case ColumnHeaderZone.Fixed: {
					x = this.indexColumnHeader.Width + this.treeColumnHeader.Width;
					for (int i = 0; i < columnIndex; i++) {
						x += this.fixedColumnHeaders[i].Width;
					}
					x += e.draggingX;
					break;
				}
				case ColumnHeaderZone.Dynamic: {
					x = this.indexColumnHeader.Width + this.treeColumnHeader.Width;
					for (int i = 0; i < this.fixedColumnHeaders.Count; i++) {
						x += this.fixedColumnHeaders[i].Width;
					}
					for (int i = 0; i < columnIndex; i++) {
						x += this.dynamicColumnHeaders[i].Width;
					}
					x += e.draggingX;
					x += this.dynamicColumnHeadersHorizontalOffset;
					break;
				}
			}
			return x;
		}

		/// <summary>
		/// The index and tree matrices sit directly under their headers, so this must follow
		/// LayoutIndexTreeColumn.
		/// </summary>
		private void LayoutIndexTreeCellMatrix() {
			this.indexCellMatrix.Left = this.indexColumnHeader.Left;
			this.indexCellMatrix.Top = this.columnHeight;
			
			this.treeCellMatrix.Left = this.treeColumnHeader.Left;
			this.treeCellMatrix.Top = this.columnHeight;
		}
		
		/// <summary>
		/// The corner and row header are pinned to the left edge, with the row header starting
		/// below the header strip. The index header starts after the row header only when it is
		/// shown, and the tree header follows the index header. LayoutColumns(Fixed, 0) chains from
		/// the tree header's right edge, so this must run before it.
		/// </summary>
		private void LayoutIndexTreeColumn() {
			this.corner.Left = 0;
			this.corner.Top = 0;
			this.corner.Height = this.columnHeight;
			
			this.rowHeader.Left = 0;
			this.rowHeader.Top = this.columnHeight;
			
			if (this.showRowHeader) {
				this.indexColumnHeader.Left = this.rowHeader.Left + this.rowHeader.Width;
			} else {
				this.indexColumnHeader.Left = 0;
			}
			this.indexColumnHeader.Top = 0;
			this.indexColumnHeader.Height = this.columnHeight;
			
			this.treeColumnHeader.Left = this.indexColumnHeader.Left + this.indexColumnHeader.Width;
			this.treeColumnHeader.Top = 0;
			this.treeColumnHeader.Height = this.columnHeight;
		}

		#endregion
	}
}
