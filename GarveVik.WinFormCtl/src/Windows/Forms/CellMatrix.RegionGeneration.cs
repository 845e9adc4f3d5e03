/*
 * Works out the selection and drag geometry of the cell grid. Column and row indices are turned
 * into pixel rectangles through the FieldLeft, FieldTop, FieldWidth and FieldHeight measures of
 * bindedColumn and bindedRow, counted from the first visible field. A selection is grown until no
 * multi-field cell is cut by its edge. For dragging, the code builds hit-band rectangles around
 * the selection, a resized region for edge drags, and a moved region whose offset comes from begin
 * and end indices. A move needs three calls in order: the beginning info sets the begin indices
 * and restricted ranges, the ending info clamps the end indices against them, and
 * GenerateDragMoveRegion shifts the selection by the difference.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    using Microsoft.VisualBasic;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class CellMatrix : InnerControlBase
    {
        /// <summary>
        /// Grows the selection to cover the mouse-down region, the cell under the mouse and every
        /// multi-field cell they touch, and applies the result. Both regions are modelled as
        /// integer rectangles in index space, with the column as X and the row as Y, so a width of
        /// 1 means one column. It returns true only when the grown rectangle differs from the
        /// current selection, after DoSetSelectedRegion has been called. It returns false when
        /// nothing changed.
        /// </summary>
        private bool GenerateSelectedRegionInfo_CellsIncluded(int MouseMoveColumnIndex, int MouseMoveRowIndex)
        {
            int num2;
            int num3;
            int num4;
            int num5;
            Rectangle rectangle = new Rectangle();
            Rectangle rectangle2 = new Rectangle();
            Rectangle rectangle4 = new Rectangle();
            Rectangle rectangle5 = new Rectangle();
            // The field under the mouse, as a 1x1 rectangle at its column and row.
            rectangle.X = MouseMoveColumnIndex;
            rectangle.Y = MouseMoveRowIndex;
            rectangle.Width = 1;
            rectangle.Height = 1;
            // The mouse-down region as inclusive indices. Adding 1 turns bottom-right minus
            // top-left into a count, so columns 2..3 give a width of 2.
            rectangle2.X = this.mouseDownRegionTopLeftColumnIndex;
            rectangle2.Y = this.mouseDownRegionTopLeftRowIndex;
            rectangle2.Width = (this.mouseDownRegionBottomRightColumnIndex - this.mouseDownRegionTopLeftColumnIndex) + 1;
            rectangle2.Height = (this.mouseDownRegionBottomRightRowIndex - this.mouseDownRegionTopLeftRowIndex) + 1;
            // Union of the mouse cell and the mouse-down region. With mouse-down columns 2..3 in
            // row 1 and the mouse at column 5, row 1, this gives X=2, Y=1, W=4, H=1, so x=2, y=1,
            // right=5, bottom=1.
            Rectangle rectangle3 = Rectangle.Union(rectangle, rectangle2);
            int x = rectangle3.X;
            int y = rectangle3.Y;
            int right = (rectangle3.X + rectangle3.Width) - 1;
            int bottom = (rectangle3.Y + rectangle3.Height) - 1;
            // The current selection in the same index space, kept for the final comparison.
            rectangle5.X = this.selectedRegionTopLeftColumnIndex;
            rectangle5.Y = this.selectedRegionTopLeftRowIndex;
            rectangle5.Width = (this.selectedRegionBottomRightColumnIndex - this.selectedRegionTopLeftColumnIndex) + 1;
            rectangle5.Height = (this.selectedRegionBottomRightRowIndex - this.selectedRegionTopLeftRowIndex) + 1;
            // Collects every cell whose range differs in its column ID pair or its row ID pair,
            // that is, cells spanning more than one field. Only these can force the selection to
            // grow.
            ReadOnlyCellCollection onlys = new ReadOnlyCellCollection();
            foreach (Cell cell2 in this.Cells)
            {
                if ((cell2.Range.LeftColumnID != cell2.Range.RightColumnID) || (cell2.Range.BottomRowID != cell2.Range.TopRowID))
                {
                    onlys.Add(cell2);
                }
            }
            // Repeats until a full pass merges nothing. After each merge the bounds are rebuilt
            // from x, y, right and bottom, and the scan starts again, because a larger rectangle
            // can now touch cells that an earlier pass missed. The loop ends because every merge
            // removes one cell from the list. On the last pass rectangle3 is rebuilt but not
            // changed, so after the loop it holds the final bounds.
            bool merged = true;
            while (merged)
            {
                merged = false;
                rectangle3.X = x;
                rectangle3.Y = y;
                rectangle3.Width = (right - x) + 1;
                rectangle3.Height = (bottom - y) + 1;
                for (int i = 0; i < onlys.Count; i++)
                {
                    rectangle4.X = onlys[i].Range.LeftColumnIndex;
                    rectangle4.Y = onlys[i].Range.TopRowIndex;
                    rectangle4.Width = (onlys[i].Range.RightColumnIndex - onlys[i].Range.LeftColumnIndex) + 1;
                    rectangle4.Height = (onlys[i].Range.BottomRowIndex - onlys[i].Range.TopRowIndex) + 1;
                    // IntersectsWith needs a real overlap. A spanning cell that only borders the
                    // rectangle is left out: bounds ending at column 6 have X+Width = 7, and a
                    // cell starting at column 7 does not intersect them.
                    if (rectangle4.IntersectsWith(rectangle3))
                    {
                        // Example: bounds of columns 2..5, rows 1..1, and a cell over columns
                        // 5..6, rows 0..1 give the union X=2, Y=0, W=5, H=2. That is columns 2..6,
                        // rows 0..1.
                        Rectangle second = Rectangle.Union(rectangle4, rectangle3);
                        x = second.X;
                        y = second.Y;
                        right = (second.X + second.Width) - 1;
                        bottom = (second.Y + second.Height) - 1;
                        // Removing the merged cell keeps it from matching again on later passes.
                        // The break is needed because the list and the bounds have both changed.
                        onlys.RemoveAt(i);
                        merged = true;
                        break;
                    }
                }
            }
            // A change in any of the four values is enough to apply the new region. Converting
            // back to inclusive indices reverses the +1 used to build the widths.
            if ((((rectangle5.X != rectangle3.X) || (rectangle5.Y != rectangle3.Y)) || (rectangle5.Width != rectangle3.Width)) || (rectangle5.Height != rectangle3.Height))
            {
                num2 = rectangle3.X;
                num3 = rectangle3.Y;
                num4 = (rectangle3.X + rectangle3.Width) - 1;
                num5 = (rectangle3.Y + rectangle3.Height) - 1;
                this.DoSetSelectedRegion(num2, num3, num4, num5);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds two rectangles around the pixel selection. The outer one is 4 pixels larger on
        /// each side and the inner one 4 pixels smaller, so the band between them is 8 pixels wide
        /// and straddles the selection border. A selection at 10,20 of size 100x50 gives an outer
        /// rectangle of 6,16,108x58 and an inner one of 14,24,92x42. A selection less than 8 pixels
        /// wide or high gives the inner rectangle a negative size.
        /// </summary>
        private void GenerateDragModifiedRegion()
        {
            if (this.dragMoveRegionOuterRectangleF == RectangleF.Empty)
            {
                this.dragMoveRegionOuterRectangleF = new RectangleF();
            }
            // Both fields are fully overwritten from selectedRectangleF, so their earlier values
            // never matter.
            this.dragMoveRegionOuterRectangleF.X = this.selectedRectangleF.Left;
            this.dragMoveRegionOuterRectangleF.Y = this.selectedRectangleF.Top;
            this.dragMoveRegionOuterRectangleF.Width = this.selectedRectangleF.Width;
            this.dragMoveRegionOuterRectangleF.Height = this.selectedRectangleF.Height;
            this.dragMoveRegionOuterRectangleF = RectangleF.Inflate(this.dragMoveRegionOuterRectangleF, 4f, 4f);
            if (this.dragMoveRegionInnerRectangleF == RectangleF.Empty)
            {
                this.dragMoveRegionInnerRectangleF = new RectangleF();
            }
            this.dragMoveRegionInnerRectangleF.X = this.selectedRectangleF.Left;
            this.dragMoveRegionInnerRectangleF.Y = this.selectedRectangleF.Top;
            this.dragMoveRegionInnerRectangleF.Width = this.selectedRectangleF.Width;
            this.dragMoveRegionInnerRectangleF.Height = this.selectedRectangleF.Height;
            this.dragMoveRegionInnerRectangleF = RectangleF.Inflate(this.dragMoveRegionInnerRectangleF, -4f, -4f);
        }

        /// <summary>
        /// Returns the cell with the smallest TabIndex above tabIndex among cells that are tab
        /// stops of type Advanced, enabled and visible. It returns null when there is none. With
        /// qualifying indices 1, 4 and 7 and a tabIndex of 4, the result is the cell with index 7.
        /// </summary>
        private Cell GetNextTabIndexCell(int tabIndex)
        {
            // -1 marks that no candidate has been found yet. The first candidate above tabIndex is
            // taken as the start value, and later ones replace it only if they are smaller.
            int num = -1;
            foreach (Cell cell2 in this.Cells)
            {
                if (((cell2.TabStop && (cell2.Type == CellType.Advanced)) && cell2.Enabled) && cell2.Visible)
                {
                    if ((cell2.TabIndex > tabIndex) && (num == -1))
                    {
                        num = cell2.TabIndex;
                    }
                    if ((cell2.TabIndex > tabIndex) && (cell2.TabIndex < num))
                    {
                        num = cell2.TabIndex;
                    }
                }
            }
            if (num == -1)
            {
                return null;
            }
            // The second pass matches on TabIndex alone, without the first pass's filters. It
            // returns the first cell in Cells order that carries the chosen value.
            foreach (Cell current in this.Cells)
            {
                if (current.TabIndex == num)
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of GetNextTabIndexCell. Finds the largest TabIndex below tabIndex among tab stops
        /// of type Advanced. Unlike the forward search, it does not test Enabled or Visible. With
        /// indices 1, 4 and 7 and a tabIndex of 4, the result is the cell with index 1.
        /// </summary>
        private Cell GetPreviousTabIndexCell(int tabIndex)
        {
            int num = -1;
            foreach (Cell cell2 in this.Cells)
            {
                if (cell2.TabStop && (cell2.Type == CellType.Advanced))
                {
                    if ((cell2.TabIndex < tabIndex) && (num == -1))
                    {
                        num = cell2.TabIndex;
                    }
                    // After the first candidate has replaced the -1 marker, a later candidate
                    // replaces it only if it is larger, so the value closest below tabIndex wins.
                    if ((cell2.TabIndex < tabIndex) && (cell2.TabIndex > num))
                    {
                        num = cell2.TabIndex;
                    }
                }
            }
            if (num == -1)
            {
                return null;
            }
            // As in the forward search, the lookup matches on TabIndex alone and returns the first
            // cell found in Cells order.
            foreach (Cell current in this.Cells)
            {
                if (current.TabIndex == num)
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a drag on a selection edge into a proposed resized region. The result is held in
        /// the dragModifySelectedRegion_Modified indices and rectangle, plus an intersected
        /// rectangle for the part being given up when the drag runs inside the selection. Positions
        /// that the switch does not handle leave all these fields as they were.
        /// </summary>
        private void GenerateDragModifiedRegion(MouseEventArgs e)
        {
            CellMouseMovePosition mouseMovePosition = this.GetMouseMovePosition(e);
            // ef holds FieldWidth and FieldHeight measured from the first visible column and row
            // to the selection's bottom-right column and row. The within-selection case uses it as
            // the reference corner when it decides between a vertical and a horizontal shrink.
            PointF ef = new PointF(this.bindedColumn.Fields.FieldWidth(this.bindedColumn.LeftMostVisibleFieldIndex, this.selectedRegionBottomRightColumnIndex), this.bindedRow.Fields.FieldHeight(this.bindedRow.TopMostVisibleFieldIndex, this.selectedRegionBottomRightRowIndex));
            CellMouseMovePosition position = mouseMovePosition;
            switch (position)
            {
                // Dragging the north edge moves only the top row to the row under the mouse. The
                // rectangle is recomputed from that row's top down to the old bottom row. The
                // width and left stay the same. The intersected rectangle is given zero size
                // because nothing is cut away.
                case CellMouseMovePosition.NorthOfSelectedRegionDragInfluenced:
                    this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                    this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.GetDraggingRowIndex(e.Y, false);
                    this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.selectedRegionBottomRightRowIndex;
                    this.dragModifySelectedRegion_ModifiedRectangleF.X = this.selectedRectangleF.X;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, this.dragModifySelectedRegion_ModifiedTopLeftRowIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleF.Width = this.selectedRectangleF.Width;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Height = this.bindedRow.Fields.FieldHeight(this.dragModifySelectedRegion_ModifiedTopLeftRowIndex, this.selectedRegionBottomRightRowIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                    break;

                // Dragging the west edge moves only the left column. X and Width are measured from
                // the new left column through the old right column.
                case CellMouseMovePosition.WestOfSelectedRegionDragInfluenced:
                    this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.GetDraggingColumnIndex(e.X, false);
                    this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.selectedRegionBottomRightRowIndex;
                    this.dragModifySelectedRegion_ModifiedRectangleF.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleF.Y = this.selectedRectangleF.Y;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Width = this.bindedColumn.Fields.FieldWidth(this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex, this.selectedRegionBottomRightColumnIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleF.Height = this.selectedRectangleF.Height;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                    break;

                // Dragging the east edge moves only the right column. The left edge stays put, and
                // the width is measured from the old left column to the new right one.
                case CellMouseMovePosition.EastOfSelectedRegionDragInfluenced:
                    this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                    this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.GetDraggingColumnIndex(e.X, true);
                    this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.selectedRegionBottomRightRowIndex;
                    this.dragModifySelectedRegion_ModifiedRectangleF.X = this.selectedRectangleF.X;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Y = this.selectedRectangleF.Y;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Width = this.bindedColumn.Fields.FieldWidth(this.selectedRegionTopLeftColumnIndex, this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleF.Height = this.selectedRectangleF.Height;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                    break;

                // Dragging the south edge moves only the bottom row. The height is measured from
                // the old top row to the new bottom row.
                case CellMouseMovePosition.SouthOfSelectedRegionDragInfluenced:
                    this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                    this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex;
                    this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.GetDraggingRowIndex(e.Y, true);
                    this.dragModifySelectedRegion_ModifiedRectangleF.X = this.selectedRectangleF.X;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Y = this.selectedRectangleF.Y;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Width = this.selectedRectangleF.Width;
                    this.dragModifySelectedRegion_ModifiedRectangleF.Height = this.bindedRow.Fields.FieldHeight(this.selectedRegionTopLeftRowIndex, this.dragModifySelectedRegion_ModifiedBottomRightRowIndex);
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                    this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                    break;

                // Inside the selection the drag shrinks it along one axis. When the vertical
                // distance from ef is at least the horizontal one, rows are trimmed; otherwise
                // columns are trimmed. A tie counts as vertical.
                case CellMouseMovePosition.WithinSelectedRegionDragInfluenced:
                    if (Math.Abs(e.Y - ef.Y) >= Math.Abs(e.X - ef.X))
                    {
                        this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                        // The row under the mouse becomes the first row cut away, and the kept
                        // region ends one row above it. With selected rows 2..6 and a drag row of
                        // 4, rows 2..3 are kept and rows 4..6 are covered by the intersected
                        // rectangle.
                        this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex = this.GetDraggingRowIndex(e.Y, false);
                        this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                        this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                        this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex;
                        this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex - 1;
                        // If the drag row lies below the selection's bottom row, nothing is cut
                        // and the intersected rectangle gets zero size. The modified bottom row is
                        // still the drag row minus one: a drag row of 8 gives 7.
                        if (this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex <= this.selectedRegionBottomRightRowIndex)
                        {
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.X = this.selectedRectangleF.X;
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex);
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = this.selectedRectangleF.Width;
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = this.bindedRow.Fields.FieldHeight(this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex, this.selectedRegionBottomRightRowIndex);
                        }
                        else
                        {
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                        }
                    }
                    else
                    {
                        // The same rule on the column axis. The column under the mouse starts the
                        // cut, and the kept region ends one column before it.
                        this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex = this.GetDraggingColumnIndex(e.X, false);
                        this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                        this.dragModifySelectedRegion_ModifiedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
                        this.dragModifySelectedRegion_ModifiedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
                        this.dragModifySelectedRegion_ModifiedBottomRightColumnIndex = this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex - 1;
                        this.dragModifySelectedRegion_ModifiedBottomRightRowIndex = this.selectedRegionBottomRightRowIndex;
                        if (this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex <= this.selectedRegionBottomRightColumnIndex)
                        {
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex);
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Y = this.selectedRectangleF.Y;
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = this.bindedColumn.Fields.FieldWidth(this.dragModifySelectedRegion_IntersectWithSelectedRegion_TopLeftColumnIndex, this.selectedRegionBottomRightColumnIndex);
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = this.selectedRectangleF.Height;
                        }
                        else
                        {
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Width = 0f;
                            this.dragModifySelectedRegion_ModifiedRectangleFIntersected.Height = 0;
                        }
                    }
                    // In the shrink case the modified rectangle stays the full selection. The part
                    // being removed is carried only by the intersected rectangle.
                    this.dragModifySelectedRegion_ModifiedRectangleF = this.selectedRectangleF;
                    break;
            }
        }

        /// <summary>
        /// Records where a move drag starts. For each axis it finds the field under the mouse,
        /// clamps that field into the selection as the begin index, and stores how far the
        /// selection reaches on each side of it. The ending info later uses these ranges to keep
        /// the moved region inside the grid. An axis whose binding is null, or where no field is
        /// hit, keeps its old values.
        /// </summary>
        private void GenerateDragMoveRegionBeginningInfo(MouseEventArgs e)
        {
            int num;
            if (this.bindedColumn != null)
            {
                num = this.bindedColumn.LeftMostVisibleFieldIndex;
                while (num < this.bindedColumn.Fields.Count)
                {
                    // The hit test widens each column's pixel span by 2 on each side. Neighbouring
                    // columns therefore overlap by 4 pixels, and because the scan stops at the
                    // first hit, the lower index wins in the overlap.
                    if ((e.X >= (this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, num) - 2f)) && (e.X < ((this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, num) + this.bindedColumn.Fields[num].Width) + 2f)))
                    {
                        // A hit left of the selection is clamped to the selection's left column.
                        // The left range is then 0, and the right range is the selection's width
                        // minus one.
                        if (num < this.selectedRegionTopLeftColumnIndex)
                        {
                            this.dragMoveRegion_BeginDragColumnIndex = this.selectedRegionTopLeftColumnIndex;
                            this.dragMoveRegion_DragLeftRestrictedRange = 0;
                            this.dragMoveRegion_DragRightRestrictedRange = this.selectedRegionBottomRightColumnIndex - this.selectedRegionTopLeftColumnIndex;
                            break;
                        }
                        if (num > this.selectedRegionBottomRightColumnIndex)
                        {
                            this.dragMoveRegion_BeginDragColumnIndex = this.selectedRegionBottomRightColumnIndex;
                            this.dragMoveRegion_DragLeftRestrictedRange = this.selectedRegionBottomRightColumnIndex - this.selectedRegionTopLeftColumnIndex;
                            this.dragMoveRegion_DragRightRestrictedRange = 0;
                            break;
                        }
                        // Example: with selected columns 3..7 and the mouse on column 5, the begin
                        // column is 5, the left range is 2 and the right range is 2. In all three
                        // cases the begin column equals the selection's left column plus the left
                        // range, and the selection's right column minus the right range.
                        this.dragMoveRegion_BeginDragColumnIndex = num;
                        this.dragMoveRegion_DragLeftRestrictedRange = num - this.selectedRegionTopLeftColumnIndex;
                        this.dragMoveRegion_DragRightRestrictedRange = this.selectedRegionBottomRightColumnIndex - num;
                        break;
                    }
                    num++;
                }
            }
            // The row axis follows the same rules. It uses return where the column part uses
            // break, since nothing follows it.
            if (this.bindedRow != null)
            {
                num = this.bindedRow.TopMostVisibleFieldIndex;
                while (num < this.bindedRow.Fields.Count)
                {
                    if ((e.Y >= (this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, num) - 2f)) && (e.Y < ((this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, num) + this.bindedRow.Fields[num].Height) + 2f)))
                    {
                        if (num < this.selectedRegionTopLeftRowIndex)
                        {
                            this.dragMoveRegion_BeginDragRowIndex = this.selectedRegionTopLeftRowIndex;
                            this.dragMoveRegion_DragUpRestrictedRange = 0;
                            this.dragMoveRegion_DragDownRestrictedRange = this.selectedRegionBottomRightRowIndex - this.selectedRegionTopLeftRowIndex;
                            return;
                        }
                        if (num > this.selectedRegionBottomRightRowIndex)
                        {
                            this.dragMoveRegion_BeginDragRowIndex = this.selectedRegionBottomRightRowIndex;
                            this.dragMoveRegion_DragUpRestrictedRange = this.selectedRegionBottomRightRowIndex - this.selectedRegionTopLeftRowIndex;
                            this.dragMoveRegion_DragDownRestrictedRange = 0;
                            return;
                        }
                        this.dragMoveRegion_BeginDragRowIndex = num;
                        this.dragMoveRegion_DragUpRestrictedRange = num - this.selectedRegionTopLeftRowIndex;
                        this.dragMoveRegion_DragDownRestrictedRange = this.selectedRegionBottomRightRowIndex - num;
                        return;
                    }
                    num++;
                }
            }
        }

        /// <summary>
        /// Records where a move drag ends. It clamps the field under the mouse so that shifting the
        /// selection by end minus begin cannot push it past either edge of the grid. It depends on
        /// the restricted ranges stored by GenerateDragMoveRegionBeginningInfo. If no field is hit,
        /// the end index keeps its old value.
        /// </summary>
        private void GenerateDragMoveRegionEndingInfo(MouseEventArgs e)
        {
            int num;
            if (this.bindedColumn != null)
            {
                num = this.bindedColumn.LeftMostVisibleFieldIndex;
                while (num < this.bindedColumn.Fields.Count)
                {
                    if ((e.X >= (this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, num) - 2f)) && (e.X < ((this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, num) + this.bindedColumn.Fields[num].Width) + 2f)))
                    {
                        // Since begin is the selection's left column plus the left range, an end
                        // of at least the left range keeps the moved left column at 0 or above.
                        // Example: selected columns 3..7, begin 5, left range 2. A mouse on column
                        // 1 gives an end of 2, a shift of -3, and columns 0..4.
                        if (num < this.dragMoveRegion_DragLeftRestrictedRange)
                        {
                            this.dragMoveRegion_EndDragColumnIndex = this.dragMoveRegion_DragLeftRestrictedRange;
                            break;
                        }
                        // The far-side clamp keeps the moved right column at Count-1 or below.
                        // With Count 10 and a right range of 2, a mouse on column 9 gives an end
                        // of 7, a shift of +2, and columns 5..9.
                        if ((num + this.dragMoveRegion_DragRightRestrictedRange) >= this.bindedColumn.Fields.Count)
                        {
                            this.dragMoveRegion_EndDragColumnIndex = (this.bindedColumn.Fields.Count - 1) - this.dragMoveRegion_DragRightRestrictedRange;
                            break;
                        }
                        this.dragMoveRegion_EndDragColumnIndex = num;
                        break;
                    }
                    num++;
                }
            }
            if (this.bindedRow != null)
            {
                // The row axis uses the same clamps with the up and down ranges.
                num = this.bindedRow.TopMostVisibleFieldIndex;
                while (num < this.bindedRow.Fields.Count)
                {
                    if ((e.Y >= (this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, num) - 2f)) && (e.Y < ((this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, num) + this.bindedRow.Fields[num].Height) + 2f)))
                    {
                        if (num < this.dragMoveRegion_DragUpRestrictedRange)
                        {
                            this.dragMoveRegion_EndDragRowIndex = this.dragMoveRegion_DragUpRestrictedRange;
                            return;
                        }
                        if ((num + this.dragMoveRegion_DragDownRestrictedRange) >= this.bindedRow.Fields.Count)
                        {
                            this.dragMoveRegion_EndDragRowIndex = (this.bindedRow.Fields.Count - 1) - this.dragMoveRegion_DragDownRestrictedRange;
                            return;
                        }
                        this.dragMoveRegion_EndDragRowIndex = num;
                        return;
                    }
                    num++;
                }
            }
        }

        /// <summary>
        /// Shifts the selected region by the end-minus-begin offsets on each axis and converts the
        /// result to the pixel rectangle dragMoveRectangleF. It must run after both the beginning
        /// and ending info have been set.
        /// </summary>
        private void GenerateDragMoveRegion()
        {
            int num = this.dragMoveRegion_EndDragColumnIndex - this.dragMoveRegion_BeginDragColumnIndex;
            int num2 = this.dragMoveRegion_EndDragRowIndex - this.dragMoveRegion_BeginDragRowIndex;
            this.dragMoveRegion_MovedTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex + num;
            this.dragMoveRegion_MovedTopLeftRowIndex = this.selectedRegionTopLeftRowIndex + num2;
            this.dragMoveRegion_MovedBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex + num;
            this.dragMoveRegion_MovedBottomRightRowIndex = this.selectedRegionBottomRightRowIndex + num2;
            float width = 0f;
            float height = 0f;
            RectangleF ef = new RectangleF();
            // The left edge is measured from the first visible column. If the moved region starts
            // in a scrolled-off column, the distance between that column and the first visible one
            // is negated, so X is negative. For example, with column 4 first visible and a moved
            // left column of 2, X is minus FieldLeft(2, 4).
            if (this.bindedColumn != null)
            {
                if (this.dragMoveRegion_MovedTopLeftColumnIndex >= this.bindedColumn.LeftMostVisibleFieldIndex)
                {
                    ef.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, this.dragMoveRegion_MovedTopLeftColumnIndex);
                }
                else
                {
                    ef.X = -this.bindedColumn.Fields.FieldLeft(this.dragMoveRegion_MovedTopLeftColumnIndex, this.bindedColumn.LeftMostVisibleFieldIndex);
                }
            }
            if (this.bindedRow != null)
            {
                if (this.dragMoveRegion_MovedTopLeftRowIndex >= this.bindedRow.TopMostVisibleFieldIndex)
                {
                    ef.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, this.dragMoveRegion_MovedTopLeftRowIndex);
                }
                else
                {
                    ef.Y = -this.bindedRow.Fields.FieldTop(this.dragMoveRegion_MovedTopLeftRowIndex, this.bindedRow.TopMostVisibleFieldIndex);
                }
            }
            // The width is computed only when the whole moved column range lies inside the grid.
            // Otherwise it stays 0. The height follows the same rule for rows.
            if (((this.bindedColumn != null) && (this.dragMoveRegion_MovedTopLeftColumnIndex >= 0)) && (this.dragMoveRegion_MovedBottomRightColumnIndex < this.bindedColumn.Fields.Count))
            {
                width = this.bindedColumn.Fields.FieldWidth(this.dragMoveRegion_MovedTopLeftColumnIndex, this.dragMoveRegion_MovedBottomRightColumnIndex);
            }
            if (((this.bindedRow != null) && (this.dragMoveRegion_MovedTopLeftRowIndex >= 0)) && (this.dragMoveRegion_MovedBottomRightRowIndex < this.bindedRow.Fields.Count))
            {
                height = this.bindedRow.Fields.FieldHeight(this.dragMoveRegion_MovedTopLeftRowIndex, this.dragMoveRegion_MovedBottomRightRowIndex);
            }
            ef.Width = width;
            ef.Height = height;
            this.dragMoveRectangleF = ef;
        }

        /// <summary>
        /// Decides whether the horizontal border line above (North) or below (South) row RowIndex
        /// looks the same across columns LeftBorderColumnIndex..RightBorderColumnIndex. The result
        /// is determinate only if every column yields the same merged presence, style, width and
        /// color. RightBorderColumnIndex must not be less than LeftBorderColumnIndex, because the
        /// arrays are sized by their difference plus one and element 0 is read at the end.
        /// </summary>
        private CellLinesCoherence GetCellHorizontalLinesCoherence(PositionType LinePosition, int RowIndex, int LeftBorderColumnIndex, int RightBorderColumnIndex)
        {
            CellLinesCoherence coherence = new CellLinesCoherence();
            coherence.LineIndeterminate = true;
            // The first set of arrays (flag, style, num, color) holds the bottom border of the
            // cell above the line. The second set holds the top border of the cell below it. The
            // third set holds the merged border used for the comparison. A null style entry, or a
            // row outside the grid, leaves false or default values.
            bool[] flagArray = new bool[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            bool[] flagArray2 = new bool[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            bool[] flagArray3 = new bool[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            DashStyle[] styleArray = new DashStyle[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            DashStyle[] styleArray2 = new DashStyle[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            DashStyle[] styleArray3 = new DashStyle[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            float[] numArray = new float[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            float[] numArray2 = new float[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            float[] numArray3 = new float[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            Color[] colorArray = new Color[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            Color[] colorArray2 = new Color[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            Color[] colorArray3 = new Color[(RightBorderColumnIndex - LeftBorderColumnIndex) + 1];
            for (int index = 0; index <= (RightBorderColumnIndex - LeftBorderColumnIndex); index++)
            {
                // For South the line lies between RowIndex and RowIndex+1. For North it lies
                // between RowIndex-1 and RowIndex. Any other position leaves every flag false, and
                // the result is a determinate line with HasLine false.
                if (LinePosition == PositionType.South)
                {
                    if (this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex] != null)
                    {
                        flagArray[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.HasBottomBorder;
                        styleArray[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.BottomBorderDashStyle;
                        numArray[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.BottomBorderWidth;
                        colorArray[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.BorderColor;
                    }
                    if (((RowIndex + 1) < this.cellStyleArray.Length) && (this.cellStyleArray[RowIndex + 1][index + LeftBorderColumnIndex] != null))
                    {
                        flagArray2[index] = this.cellStyleArray[RowIndex + 1][index + LeftBorderColumnIndex].Border.HasTopBorder;
                        styleArray2[index] = this.cellStyleArray[RowIndex + 1][index + LeftBorderColumnIndex].Border.TopBorderDashStyle;
                        numArray2[index] = this.cellStyleArray[RowIndex + 1][index + LeftBorderColumnIndex].Border.TopBorderWidth;
                        colorArray2[index] = this.cellStyleArray[RowIndex + 1][index + LeftBorderColumnIndex].Border.BorderColor;
                    }
                }
                if (LinePosition == PositionType.North)
                {
                    if (((RowIndex - 1) >= 0) && (this.cellStyleArray[RowIndex - 1][index + LeftBorderColumnIndex] != null))
                    {
                        flagArray[index] = this.cellStyleArray[RowIndex - 1][index + LeftBorderColumnIndex].Border.HasBottomBorder;
                        styleArray[index] = this.cellStyleArray[RowIndex - 1][index + LeftBorderColumnIndex].Border.BottomBorderDashStyle;
                        numArray[index] = this.cellStyleArray[RowIndex - 1][index + LeftBorderColumnIndex].Border.BottomBorderWidth;
                        colorArray[index] = this.cellStyleArray[RowIndex - 1][index + LeftBorderColumnIndex].Border.BorderColor;
                    }
                    if (this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex] != null)
                    {
                        flagArray2[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.HasTopBorder;
                        styleArray2[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.TopBorderDashStyle;
                        numArray2[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.TopBorderWidth;
                        colorArray2[index] = this.cellStyleArray[RowIndex][index + LeftBorderColumnIndex].Border.BorderColor;
                    }
                }
                // When both sides draw a border, a difference in dash style or color makes the
                // line indeterminate at once. Equal borders merge into the wider of the two
                // widths, so widths of 1 and 2 give 2.
                if (flagArray[index] && flagArray2[index])
                {
                    if ((styleArray[index] != styleArray2[index]) || (colorArray[index] != colorArray2[index]))
                    {
                        coherence.LineIndeterminate = true;
                        coherence.HasLine = true;
                        return coherence;
                    }
                    flagArray3[index] = true;
                    colorArray3[index] = colorArray2[index];
                    styleArray3[index] = styleArray2[index];
                    numArray3[index] = Math.Max(numArray2[index], numArray[index]);
                }
                // When only one side draws a border, that side's border is used as it is. When
                // neither does, the merged flag stays false.
                if (flagArray[index] != flagArray2[index])
                {
                    flagArray3[index] = true;
                    if (flagArray[index])
                    {
                        styleArray3[index] = styleArray[index];
                        numArray3[index] = numArray[index];
                        colorArray3[index] = colorArray[index];
                    }
                    if (flagArray2[index])
                    {
                        styleArray3[index] = styleArray2[index];
                        numArray3[index] = numArray2[index];
                        colorArray3[index] = colorArray2[index];
                    }
                }
            }
            // Every column's merged border is compared with column 0's. A single column with no
            // border among bordered ones is enough to make the result indeterminate with HasLine
            // true.
            for (int index = 1; index <= (RightBorderColumnIndex - LeftBorderColumnIndex); index++)
            {
                if (((flagArray3[index] != flagArray3[0]) || (styleArray3[index] != styleArray3[0])) || ((numArray3[index] != numArray3[0]) || (colorArray3[index] != colorArray3[0])))
                {
                    coherence.LineIndeterminate = true;
                    coherence.HasLine = true;
                    return coherence;
                }
            }
            // All columns agree, so column 0 describes the whole line. HasLine may be false here,
            // meaning a determinate absence of a line.
            coherence.LineIndeterminate = false;
            coherence.HasLine = flagArray3[0];
            coherence.LineColor = colorArray3[0];
            coherence.LineDashStyle = styleArray3[0];
            coherence.LineWidth = numArray3[0];
            return coherence;
        }

        /// <summary>
        /// Returns the first non-null cell in the mouse-down region, scanning rows top to bottom
        /// and each row left to right. It returns null if the bindings are missing, the top-left
        /// indices fall outside the field counts, or the region holds no cell. Only the top-left
        /// indices are range-checked, so the loops rely on the bottom-right indices lying inside
        /// cellArray.
        /// </summary>
        private Cell GetCellInMouseDownRegion()
        {
            if (((this.bindedColumn != null) && (this.bindedRow != null)) && (((this.mouseDownRegionTopLeftRowIndex >= 0) && (this.mouseDownRegionTopLeftRowIndex < this.bindedRow.Fields.Count)) && ((this.mouseDownRegionTopLeftColumnIndex >= 0) && (this.mouseDownRegionTopLeftColumnIndex < this.bindedColumn.Fields.Count))))
            {
                ReadOnlyCellCollection onlys = new ReadOnlyCellCollection();
                for (int i = this.mouseDownRegionTopLeftRowIndex; i <= this.mouseDownRegionBottomRightRowIndex; i++)
                {
                    for (int j = this.mouseDownRegionTopLeftColumnIndex; j <= this.mouseDownRegionBottomRightColumnIndex; j++)
                    {
                        // A cell spanning several fields appears in several entries of cellArray.
                        // The Contains check keeps each cell once in the collection.
                        if ((this.cellArray[i][j] != null) && !onlys.Contains(this.cellArray[i][j]))
                        {
                            onlys.Add(this.cellArray[i][j]);
                        }
                    }
                }
                if (onlys.Count > 0)
                {
                    return onlys[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the cellArray entry at the selection's top-left, indexed by row and then column.
        /// The column bound is checked against row 0's length, and the entry itself may be null.
        /// </summary>
        private Cell GetCellInSelectedRegion()
        {
            if ((this.selectedRegionTopLeftRowIndex < this.cellArray.Length) && (this.selectedRegionTopLeftColumnIndex < this.cellArray[0].Length))
            {
                return this.cellArray[this.selectedRegionTopLeftRowIndex][this.selectedRegionTopLeftColumnIndex];
            }
            return null;
        }
    }
}
