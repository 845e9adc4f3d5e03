/*
 * Carries out structural edits and region geometry for the cell matrix: merging and splitting
 * cells, dropping cells and styles when row or column header fields are removed, filling an
 * inserted row from its neighbours, and widening the storage before columns are added. The jagged
 * arrays cellArray and cellStyleArray are indexed [row][column] by bound row and column field
 * index and kept the same shape, so some methods bounds-check one and read the other. The
 * selected, hot, mouse-down and cut/copy regions are each held as four corner indices, which the
 * Generate methods turn into rectangles offset from the first visible column and row. Merge and
 * split read the selected-region indices, so the selection must already describe the area, and the
 * Influenced helpers read rectangles their Generate counterparts store.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class CellMatrix : InnerControlBase
    {
        /// <summary>
        /// Fills the slots of an inserted row from the rows directly above and below, so a merged
        /// cell or matching style that straddles the insertion point keeps covering it. It treats
        /// row rowFieldIndex as the inserted row and reads rowFieldIndex - 1 and + 1, so the arrays
        /// and bindedRow.Fields must already include that row.
        /// </summary>
        internal void DoInsertRowHeaderField(int rowFieldIndex)
        {
            if (cellArray == null)
                return;
            // Only an interior row has neighbours on both sides; inserting at the first or last
            // index leaves the new row untouched. Example: with 5 row fields, indices 1 to 3
            // qualify and 0 and 4 do not.
            if (rowFieldIndex > 0 && rowFieldIndex < bindedRow.Fields.Count - 1)
            {
                for (int j = 0; j < bindedColumn.Fields.Count; j++)
                {
                    // The same Cell reference above and below means one merged cell spans the
                    // insertion point, so the new slot joins it; two different cells, or a null on
                    // either side, leave the slot as it is.
                    if (cellArray[rowFieldIndex - 1][j] != null && cellArray[rowFieldIndex + 1][j] != null
                        && ReferenceEquals(cellArray[rowFieldIndex - 1][j], cellArray[rowFieldIndex + 1][j]))
                        cellArray[rowFieldIndex][j] = cellArray[rowFieldIndex - 1][j];
                    // A style is carried into the new row only when the neighbours' borders match
                    // apart from grid lines and their formats are equal; this test is independent
                    // of the cell test above.
                    if (cellStyleArray[rowFieldIndex - 1][j] != null && cellStyleArray[rowFieldIndex + 1][j] != null
                        && cellStyleArray[rowFieldIndex - 1][j].Border.EqualsExceptGridLine(cellStyleArray[rowFieldIndex + 1][j].Border)
                        && cellStyleArray[rowFieldIndex - 1][j].Format.Equals(cellStyleArray[rowFieldIndex + 1][j].Format))
                    {
                        // The new style's range is the single position of column j in the inserted
                        // row; it is a new object, not the neighbour's style.
                        CellStyle cs = new CellStyle(bindedColumn.Fields, bindedRow.Fields,
                            bindedColumn.Fields[j], bindedColumn.Fields[j], bindedRow.Fields[rowFieldIndex], bindedRow.Fields[rowFieldIndex]);
                        cellStyleArray[rowFieldIndex - 1][j].Border.CopyTo(cs.Border);
                        // Top and bottom grid lines are cleared so no horizontal line is drawn
                        // through the run of matching cells; left and right grid lines keep the
                        // values copied from the row above.
                        cs.Border.HasTopGridLine = false;
                        cs.Border.HasBottomGridLine = false;
                        cellStyleArray[rowFieldIndex - 1][j].Format.CopyTo(cs.Format);
                        cellStyleArray[rowFieldIndex][j] = cs;
                        // Adding the style to cellStyles as well as the array keeps both in step;
                        // the remove methods delete styles from cellStyles through array slots.
                        cellStyles.Add(cs);
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a merge of the selected region: it sets grid lines and borders on the styles
        /// created for the merge, keeps one created cell as the merged cell, points the region's
        /// slots at it, and makes the mouse-down and hot regions match the selection.
        /// </summary>
        internal void DoMergeCells(ReadOnlyCellCollection cellsCreated, ReadOnlyCellStyleCollection cellStylesCreated)
        {
            // Grid lines stay only on sides lying on the selection's outer edge and are hidden
            // inside it. Example: with selection columns 1 to 3, a style covering only column 2
            // loses its left and right grid lines, while one starting at column 1 keeps its left
            // grid line.
            foreach (CellStyle cs in cellStylesCreated)
            {
                if (cs.Range.LeftColumnIndex == selectedRegionTopLeftColumnIndex)
                    cs.Border.HasLeftGridLine = true;
                else
                    cs.Border.HasLeftGridLine = false;
                if (cs.Range.RightColumnIndex == selectedRegionBottomRightColumnIndex)
                    cs.Border.HasRightGridLine = true;
                else
                    cs.Border.HasRightGridLine = false;
                if (cs.Range.TopRowIndex == selectedRegionTopLeftRowIndex)
                    cs.Border.HasTopGridLine = true;
                else
                    cs.Border.HasTopGridLine = false;
                if (cs.Range.BottomRowIndex == selectedRegionBottomRightRowIndex)
                    cs.Border.HasBottomGridLine = true;
                else
                    cs.Border.HasBottomGridLine = false;
            }
            // This pass compares field IDs rather than indices: any border side not on the
            // selection's outer edge is switched off, and both diagonals are cleared on every
            // created style.
            foreach (CellStyle cs in cellStylesCreated)
            {
                if (cs.Range.TopRowID != bindedRow.Fields[selectedRegionTopLeftRowIndex].ID)
                    cs.Border.HasTopBorder = false;
                if (cs.Range.BottomRowID != bindedRow.Fields[selectedRegionBottomRightRowIndex].ID)
                    cs.Border.HasBottomBorder = false;
                if (cs.Range.LeftColumnID != bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID)
                    cs.Border.HasLeftBorder = false;
                if (cs.Range.RightColumnID != bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID)
                    cs.Border.HasRightBorder = false;
                cs.Border.HasTopLeftDiagonalLine = false;
                cs.Border.HasBottomLeftDiagonalLine = false;
            }
            Cell newCell = null;
            if (cellsCreated.Count >= 1)
            {
                // GetMergedCellInSelectedRegion chooses which created cell survives; a null result
                // is handled below.
                newCell = this.GetMergedCellInSelectedRegion(cellsCreated, true);
                // Every other created cell is removed from both cells and cellsCreated; the loop
                // runs backwards so removing an item does not shift the ones still to be visited.
                if (newCell != null)
                    for (int i = cellsCreated.Count - 1; i >= 0; i--)
                        if (!ReferenceEquals(cellsCreated[i], newCell))
                        {
                            cells.Remove(cellsCreated[i]);
                            cellsCreated.Remove(cellsCreated[i]);
                        }
                // The top-left slot is skipped and every other slot in the region is pointed at
                // newCell; if newCell is null those slots are cleared.
                for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++)
                    for (int j = selectedRegionTopLeftColumnIndex; j <= selectedRegionBottomRightColumnIndex; j++)
                        if (i != selectedRegionTopLeftRowIndex || j != selectedRegionTopLeftColumnIndex)
                            cellArray[i][j] = newCell;
            }
            // Runs even when no cells were created, in which case newCell is null.
            this.SetMergedCellRegionEqualToSelectedRegion(newCell);
            // Mouse-down and hot regions are reset to the merged area so the highlight matches the
            // selection afterwards.
            this.SetMouseDownRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);
            this.SetHotRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);
        }

        /// <summary>
        /// Delegates pasting to the PasteFromClipboard handler, passing this matrix, the region
        /// type and the selection's top-left corner as the paste anchor. The handler runs
        /// synchronously and DoEndCutCopy is called after it; with no handler attached nothing
        /// happens, DoEndCutCopy included.
        /// </summary>
        internal void DoPaste(CellMatrixSelectedRegionType regionType)
        {
            if (PasteFromClipboard != null)
            {
                CellMatrixClipboardData data = new CellMatrixClipboardData();
                data.cellMatrix = this;
                data.operation = CellMatrixClipboardOperation.Paste;
                data.selectedRegionType = regionType;
                // Only the top-left corner is passed; the extent of the paste is left to the
                // handler.
                data.pasteTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
                data.pasteTopLeftRowIndex = selectedRegionTopLeftRowIndex;
                PasteFromClipboard(this, new CellMatrixClipboardEventArgs(data));
                this.DoEndCutCopy();
            }
        }

        /// <summary>
        /// Chooses the context menu when the control's site changes: with the BindedControlEnabled
        /// style the inner menu is attached only in design mode and removed at run time, and with
        /// any other style it is always attached.
        /// </summary>
        internal void DoSiteChanged()
        {
            if (style == CellMatrixStyle.BindedControlEnabled)
            {
                if (this.DesignMode)
                    base.ContextMenu = contextMenu.InnerContextMenu;
                else
                    base.ContextMenu = null;
            }
            else
                base.ContextMenu = contextMenu.InnerContextMenu;
        }

        /// <summary>
        /// Undoes a merge over the selected region: it applies the border panel's middle and
        /// diagonal line settings to the selected styles, turns every grid line back on, then calls
        /// SplitMergedCell for each selected cell. The styles are updated before SplitMergedCell
        /// receives them.
        /// </summary>
        internal void DoSplitMergedCell(ReadOnlyCellCollection cellsSelected, ReadOnlyCellStyleCollection cellStylesSelected)
        {
            // SplitMergedCell can run before the format dialog has built the border panel; the
            // split then leaves the middle and diagonal lines as they are.
            if (cellBorderPanel != null && !cellBorderPanel.HorizontalMiddleLineIndeterminate)
            {
                // An indeterminate horizontal middle line is skipped. A style whose bottom is not
                // the selection's bottom row gets the panel's middle line as its bottom border,
                // and one whose top is not the selection's top row gets it as its top border, so
                // inner horizontal edges take one setting while the outer frame is unchanged.
                foreach (CellStyle cs in cellStylesSelected)
                {
                    if (cs.Range.BottomRowID != bindedRow.Fields[selectedRegionBottomRightRowIndex].ID)
                    {
                        cs.Border.HasBottomBorder = cellBorderPanel.DrawHorizontalMiddleLine;
                        cs.Border.BottomBorderDashStyle = cellBorderPanel.HorizontalMiddleLineDashStyle;
                        cs.Border.BottomBorderWidth = cellBorderPanel.HorizontalMiddleLineWidth;
                    }
                    if (cs.Range.TopRowID != bindedRow.Fields[selectedRegionTopLeftRowIndex].ID)
                    {
                        cs.Border.HasTopBorder = cellBorderPanel.DrawHorizontalMiddleLine;
                        cs.Border.TopBorderDashStyle = cellBorderPanel.HorizontalMiddleLineDashStyle;
                        cs.Border.TopBorderWidth = cellBorderPanel.HorizontalMiddleLineWidth;
                    }
                }
            }
            // Same rule for vertical edges: inner right and left borders take the panel's vertical
            // middle line, while the selection's outer left and right sides are untouched.
            if (cellBorderPanel != null && !cellBorderPanel.VerticalMiddleLineIndeterminate)
            {
                foreach (CellStyle cs in cellStylesSelected)
                {
                    if (cs.Range.RightColumnID != bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID)
                    {
                        cs.Border.HasRightBorder = cellBorderPanel.DrawVerticalMiddleLine;
                        cs.Border.RightBorderDashStyle = cellBorderPanel.VerticalMiddleLineDashStyle;
                        cs.Border.RightBorderWidth = cellBorderPanel.VerticalMiddleLineWidth;
                    }
                    if (cs.Range.LeftColumnID != bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID)
                    {
                        cs.Border.HasLeftBorder = cellBorderPanel.DrawVerticalMiddleLine;
                        cs.Border.LeftBorderDashStyle = cellBorderPanel.VerticalMiddleLineDashStyle;
                        cs.Border.LeftBorderWidth = cellBorderPanel.VerticalMiddleLineWidth;
                    }
                }
            }
            // Grid lines are restored on all four sides of every selected style, reversing what
            // DoMergeCells hid; this runs even when cellBorderPanel is null.
            foreach (CellStyle cs in cellStylesSelected)
            {
                cs.Border.HasLeftGridLine = true;
                cs.Border.HasRightGridLine = true;
                cs.Border.HasTopGridLine = true;
                cs.Border.HasBottomGridLine = true;
            }
            // Diagonals are applied to every selected style, not only inner ones, and only when
            // the panel's diagonal setting is determinate.
            if (cellBorderPanel != null && !cellBorderPanel.TopLeftDiagonalLineIndeterminate)
            {
                foreach (CellStyle cs in cellStylesSelected)
                {
                    cs.Border.HasTopLeftDiagonalLine = cellBorderPanel.DrawTopLeftDiagonalLine;
                    cs.Border.TopLeftDiagonalLineDashStyle = cellBorderPanel.TopLeftDiagonalLineDashStyle;
                    cs.Border.TopLeftDiagonalLineWidth = cellBorderPanel.TopLeftDiagonalLineWidth;
                }
            }
            if (cellBorderPanel != null && !cellBorderPanel.BottomLeftDiagonalLineIndeterminate)
            {
                foreach (CellStyle cs in cellStylesSelected)
                {
                    cs.Border.HasBottomLeftDiagonalLine = cellBorderPanel.DrawBottomLeftDiagonalLine;
                    cs.Border.BottomLeftDiagonalLineDashStyle = cellBorderPanel.BottomLeftDiagonalLineDashStyle;
                    cs.Border.BottomLeftDiagonalLineWidth = cellBorderPanel.BottomLeftDiagonalLineWidth;
                }
            }
            // Each selected cell is split with the whole style collection, after all border edits
            // above.
            foreach (Cell cell in cellsSelected)
                this.SplitMergedCell(cell, cellStylesSelected);
        }

        /// <summary>
        /// Drops the cells and styles in columns leftFieldIndex to rightFieldIndex inclusive and
        /// trims merged neighbours that reach into them. It indexes cellArray and
        /// bindedColumn.Fields by current positions, including rightFieldIndex + 1, so it must run
        /// while those columns are still present; it changes the collections and cell ranges, not
        /// the arrays.
        /// </summary>
        internal void DoRemoveColumnHeaderField(int leftFieldIndex, int rightFieldIndex)
        {
            for (int i = 0; i < bindedRow.Fields.Count; i++)
                for (int j = leftFieldIndex; j <= rightFieldIndex; j++)
                {
                    // A cell is removed only if its whole range lies inside the removed columns; a
                    // merged cell extending beyond them stays and is trimmed below. A merged cell
                    // met in several slots is passed to Remove once per slot.
                    if (cellArray[i][j] != null && cellArray[i][j].Range.LeftColumnIndex >= leftFieldIndex
                        && cellArray[i][j].Range.RightColumnIndex <= rightFieldIndex)
                        cells.Remove(cellArray[i][j]);
                    // Every style in the removed columns is removed, with no range check.
                    if (cellStyleArray[i][j] != null)
                        cellStyles.Remove(cellStyleArray[i][j]);
                }
            // A merged cell in the column just left of the range whose right edge falls inside it
            // is shrunk to end at leftFieldIndex - 1. Example: removing columns 4 to 6, a cell
            // spanning 2 to 5 becomes 2 to 3; a cell spanning 2 to 8 has its right edge outside
            // and is not changed here.
            if (leftFieldIndex > 0)
                for (int i = 0; i < bindedRow.Fields.Count; i++)
                {
                    // Comparing the range's left and right column IDs skips single-column cells,
                    // which cannot reach into the removed range from this side.
                    if (cellArray[i][leftFieldIndex - 1] != null
                        && cellArray[i][leftFieldIndex - 1].Range.LeftColumnID != cellArray[i][leftFieldIndex - 1].Range.RightColumnID)
                    {
                        int j = cellArray[i][leftFieldIndex - 1].Range.RightColumnIndex;
                        if (j >= leftFieldIndex && j <= rightFieldIndex)
                            cellArray[i][leftFieldIndex - 1].Range.SetCellRange(
                                cellArray[i][leftFieldIndex - 1].Range.LeftColumnHeaderField, bindedColumn.Fields[leftFieldIndex - 1],
                                cellArray[i][leftFieldIndex - 1].Range.TopRowHeaderField, cellArray[i][leftFieldIndex - 1].Range.BottomRowHeaderField);
                    }
                }
            // Mirror step on the right: a merged cell in column rightFieldIndex + 1 whose left
            // edge lies inside the range now starts at that column, keeping its right, top and
            // bottom fields.
            if (rightFieldIndex < bindedColumn.Fields.Count - 1)
                for (int i = 0; i < bindedRow.Fields.Count; i++)
                {
                    if (cellArray[i][rightFieldIndex + 1] != null
                        && cellArray[i][rightFieldIndex + 1].Range.LeftColumnID != cellArray[i][rightFieldIndex + 1].Range.RightColumnID)
                    {
                        int j = cellArray[i][rightFieldIndex + 1].Range.LeftColumnIndex;
                        if (j >= leftFieldIndex && j <= rightFieldIndex)
                            cellArray[i][rightFieldIndex + 1].Range.SetCellRange(
                                bindedColumn.Fields[rightFieldIndex + 1], cellArray[i][rightFieldIndex + 1].Range.RightColumnHeaderField,
                                cellArray[i][rightFieldIndex + 1].Range.TopRowHeaderField, cellArray[i][rightFieldIndex + 1].Range.BottomRowHeaderField);
                    }
                }
        }

        /// <summary>
        /// Row form of DoRemoveColumnHeaderField: drops cells wholly inside rows topFieldIndex to
        /// bottomFieldIndex and every style in them, then trims merged cells in the row above or
        /// below whose edge reaches into those rows. The rows must still be in cellArray and
        /// bindedRow.Fields.
        /// </summary>
        internal void DoRemoveRowHeaderField(int topFieldIndex, int bottomFieldIndex)
        {
            for (int i = topFieldIndex; i <= bottomFieldIndex; i++)
                for (int j = 0; j < bindedColumn.Fields.Count; j++)
                {
                    if (cellArray[i][j] != null && cellArray[i][j].Range.TopRowIndex >= topFieldIndex
                        && cellArray[i][j].Range.BottomRowIndex <= bottomFieldIndex)
                        cells.Remove(cellArray[i][j]);
                    if (cellStyleArray[i][j] != null)
                        cellStyles.Remove(cellStyleArray[i][j]);
                }
            // Example: removing rows 3 to 5, a cell spanning rows 1 to 4 is found at row 2, its
            // bottom row 4 lies inside the range, and its range becomes rows 1 to 2.
            if (topFieldIndex > 0)
                for (int j = 0; j < bindedColumn.Fields.Count; j++)
                {
                    if (cellArray[topFieldIndex - 1][j] != null
                        && cellArray[topFieldIndex - 1][j].Range.TopRowID != cellArray[topFieldIndex - 1][j].Range.BottomRowID)
                    {
                        int i = cellArray[topFieldIndex - 1][j].Range.BottomRowIndex;
                        if (i >= topFieldIndex && i <= bottomFieldIndex)
                            cellArray[topFieldIndex - 1][j].Range.SetCellRange(
                                cellArray[topFieldIndex - 1][j].Range.LeftColumnHeaderField, cellArray[topFieldIndex - 1][j].Range.RightColumnHeaderField,
                                cellArray[topFieldIndex - 1][j].Range.TopRowHeaderField, bindedRow.Fields[topFieldIndex - 1]);
                    }
                }
            // A merged cell in the row below whose top edge lies inside the removed rows now
            // starts at row bottomFieldIndex + 1.
            if (bottomFieldIndex < bindedRow.Fields.Count - 1)
                for (int j = 0; j < BindedColumn.Fields.Count; j++)
                {
                    if (cellArray[bottomFieldIndex + 1][j] != null
                        && cellArray[bottomFieldIndex + 1][j].Range.TopRowID != cellArray[bottomFieldIndex + 1][j].Range.BottomRowID)
                    {
                        int i = cellArray[bottomFieldIndex + 1][j].Range.TopRowIndex;
                        if (i >= topFieldIndex && i <= bottomFieldIndex)
                            cellArray[bottomFieldIndex + 1][j].Range.SetCellRange(
                                cellArray[bottomFieldIndex + 1][j].Range.LeftColumnHeaderField, cellArray[bottomFieldIndex + 1][j].Range.RightColumnHeaderField,
                                bindedRow.Fields[bottomFieldIndex + 1], cellArray[bottomFieldIndex + 1][j].Range.BottomRowHeaderField);
                    }
                }
        }

        /// <summary>
        /// Ends editing of the selected cell: the date-time picker, combo box and grid text box
        /// editors are each ended without moving focus, SelectedCellEndEdit is raised only when a
        /// handler is attached and a cell is selected, and modifyingCell is cleared before the
        /// matrix and selection are refreshed. The editors are ended before the event is raised.
        /// </summary>
        internal void EndEditSelectedCell()
        {
            this.EndEditDateTimePickerAndSkipSetFocus();
            this.EndEditComboBoxAndSkipSetFocus();
            this.EndEditGridTextBoxAndSkipSetFocus();
            if (SelectedCellEndEdit != null)
                if (selectedCell != null)
                {
                    CellMatrixEventArgs args = new CellMatrixEventArgs(this, selectedCell);
                    SelectedCellEndEdit(this, args);
                }
            modifyingCell = null;
            this.RefreshCellMatrix();
            this.RefreshSelectedRegion();
        }

        /// <summary>
        /// Turns the mouse-down corner indices into mouseDownRectangleF, offset from the first
        /// visible column and row. When the region starts at or after that field the offset is
        /// FieldLeft or FieldTop from it to the region; when it starts before, the arguments are
        /// swapped and the result negated. Example: first visible column 3 and region starting at
        /// column 1 give X = -FieldLeft(1, 3).
        /// </summary>
        internal void GenerateMouseDownRegion()
        {
            float num1 = 0, num2 = 0;
            RectangleF rc = new RectangleF();
            if (bindedColumn != null)
            {
                if (mouseDownRegionTopLeftColumnIndex >= bindedColumn.LeftMostVisibleFieldIndex)
                {
                    rc.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex,
                        mouseDownRegionTopLeftColumnIndex);
                }
                else
                {
                    rc.X = -bindedColumn.Fields.FieldLeft(mouseDownRegionTopLeftColumnIndex,
                        bindedColumn.LeftMostVisibleFieldIndex);
                }
                // Width and height stay 0 when the corner indices fall outside the field lists, so
                // FieldWidth and FieldHeight are never called with them.
                if (mouseDownRegionTopLeftColumnIndex >= 0 && mouseDownRegionBottomRightColumnIndex < bindedColumn.Fields.Count)
                {
                    num1 = bindedColumn.Fields.FieldWidth(
                        mouseDownRegionTopLeftColumnIndex, mouseDownRegionBottomRightColumnIndex);
                }
            }
            if (bindedRow != null)
            {
                if (mouseDownRegionTopLeftRowIndex >= bindedRow.TopMostVisibleFieldIndex)
                {
                    rc.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, mouseDownRegionTopLeftRowIndex);
                }
                else
                {
                    rc.Y = -bindedRow.Fields.FieldTop(mouseDownRegionTopLeftRowIndex, bindedRow.TopMostVisibleFieldIndex);
                }
                if (mouseDownRegionTopLeftRowIndex >= 0 && mouseDownRegionBottomRightRowIndex < bindedRow.Fields.Count)
                {
                    num2 = bindedRow.Fields.FieldHeight(
                        mouseDownRegionTopLeftRowIndex, mouseDownRegionBottomRightRowIndex);
                }
            }
            
            rc.Width = num1;
            rc.Height = num2;
            mouseDownRectangleF = rc;
        }

        /// <summary>
        /// Builds cutCopyRectangleF by the same rules as the mouse-down rectangle, then shrinks it
        /// inside the region. Example: a region at 10, 20 sized 100 by 50 becomes 12, 22 sized 97
        /// by 47.
        /// </summary>
        internal void GenerateCutCopyRegion()
        {
            float num1 = 0, num2 = 0;
            RectangleF rc = new RectangleF();
            if (bindedColumn != null)
            {
                if (cutCopyRegionTopLeftColumnIndex >= bindedColumn.LeftMostVisibleFieldIndex)
                {
                    rc.X = bindedColumn.Fields.FieldLeft(
                        bindedColumn.LeftMostVisibleFieldIndex, cutCopyRegionTopLeftColumnIndex);
                }
                else
                {
                    rc.X = -bindedColumn.Fields.FieldLeft(
                        cutCopyRegionTopLeftColumnIndex, bindedColumn.LeftMostVisibleFieldIndex);
                }
            }
            if (bindedRow != null)
            {
                if (cutCopyRegionTopLeftRowIndex >= bindedRow.TopMostVisibleFieldIndex)
                {
                    rc.Y = bindedRow.Fields.FieldTop(
                        bindedRow.TopMostVisibleFieldIndex, cutCopyRegionTopLeftRowIndex);
                }
                else
                {
                    rc.Y = -bindedRow.Fields.FieldTop(
                        cutCopyRegionTopLeftRowIndex, bindedRow.TopMostVisibleFieldIndex);
                }
            }
            if (bindedColumn != null)
            {
                if (cutCopyRegionTopLeftColumnIndex >= 0 && cutCopyRegionBottomRightColumnIndex < bindedColumn.Fields.Count)
                {
                    num1 = bindedColumn.Fields.FieldWidth(
                        cutCopyRegionTopLeftColumnIndex, cutCopyRegionBottomRightColumnIndex);
                }
            }
            if (bindedRow != null)
            {
                if (cutCopyRegionTopLeftRowIndex >= 0 && cutCopyRegionBottomRightRowIndex < bindedRow.Fields.Count)
                {
                    num2 = bindedRow.Fields.FieldHeight(
                        cutCopyRegionTopLeftRowIndex, cutCopyRegionBottomRightRowIndex);
                }
            }
            
            rc.Width = num1;
            rc.Height = num2;
            cutCopyRectangleF = rc;
            
            // rc still holds the unshrunk rectangle, so each edge is derived from it rather than
            // from the field just assigned.
            cutCopyRectangleF.X = rc.X + 2;
            cutCopyRectangleF.Y = rc.Y + 2;
            cutCopyRectangleF.Height = rc.Height - 3;
            cutCopyRectangleF.Width = rc.Width - 3;
        }

        /// <summary>
        /// Computes three rectangles for the selection: selectedRectangleF covering the selected
        /// fields, selectedRectangleFInfluenced from GenerateSelectedRegionInfluenced, and
        /// selectedRectangleFDragInfluenced, stretched by half of neighbouring fields. Offsets and
        /// sizes follow the rules of GenerateMouseDownRegion.
        /// </summary>
        internal void GenerateSelectedRegion()
        {
            float num1 = 0, num2 = 0;
            RectangleF rc = new RectangleF();
            RectangleF rcDrag = new RectangleF();
            if (bindedColumn != null)
            {
                if (selectedRegionTopLeftColumnIndex >= bindedColumn.LeftMostVisibleFieldIndex)
                {
                    rc.X = bindedColumn.Fields.FieldLeft(
                        bindedColumn.LeftMostVisibleFieldIndex, selectedRegionTopLeftColumnIndex);
                }
                else
                {
                    rc.X = -bindedColumn.Fields.FieldLeft(selectedRegionTopLeftColumnIndex,
                        bindedColumn.LeftMostVisibleFieldIndex);
                }
                // The drag rectangle starts half a column further left when a column precedes the
                // selection; at column 0 it starts where the selection does.
                if (selectedRegionTopLeftColumnIndex > 0)
                    rcDrag.X = rc.X - bindedColumn.Fields[selectedRegionTopLeftColumnIndex - 1].Width / 2f;
                else
                    rcDrag.X = rc.X;
            }
            if (bindedRow != null)
            {
                if (selectedRegionTopLeftRowIndex >= bindedRow.TopMostVisibleFieldIndex)
                {
                    rc.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex,
                        selectedRegionTopLeftRowIndex);
                }
                else
                {
                    rc.Y = -bindedRow.Fields.FieldTop(selectedRegionTopLeftRowIndex,
                        bindedRow.TopMostVisibleFieldIndex);
                }
                // Same for rows: half the height of the row above is added above the selection
                // when one exists.
                if (selectedRegionTopLeftRowIndex > 0)
                    rcDrag.Y = rc.Y - bindedRow.Fields[selectedRegionTopLeftRowIndex - 1].Height / 2f;
                else
                    rcDrag.Y = rc.Y;
            }
            if (bindedColumn != null)
            {
                if (selectedRegionTopLeftColumnIndex >= 0 && selectedRegionBottomRightColumnIndex < bindedColumn.Fields.Count)
                {
                    num1 = bindedColumn.Fields.FieldWidth(
                        selectedRegionTopLeftColumnIndex, selectedRegionBottomRightColumnIndex);
                }
            }
            if (bindedRow != null)
            {
                if (selectedRegionTopLeftRowIndex >= 0 && selectedRegionBottomRightRowIndex < bindedRow.Fields.Count)
                {
                    num2 = bindedRow.Fields.FieldHeight(
                        selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex);
                }
            }
            rc.Width = num1;
            rc.Height = num2;
            if (bindedColumn != null)
            {
                // The drag width grows by half of each neighbouring column only when neighbours
                // exist on both sides; otherwise it equals the selection width. Example: left
                // neighbour 40 wide, selection 100, right neighbour 60 gives 100 + 30 + 20 = 150,
                // starting 20 left of the selection.
                if (selectedRegionBottomRightColumnIndex < bindedColumn.Fields.Count - 1
                    && selectedRegionTopLeftColumnIndex > 0)
                {
                    rcDrag.Width = num1 + bindedColumn.Fields[selectedRegionBottomRightColumnIndex + 1].Width / 2f +
                        bindedColumn.Fields[selectedRegionTopLeftColumnIndex - 1].Width / 2f;
                }
                else
                    rcDrag.Width = rc.Width;
            }
            if (bindedRow != null)
            {
                // Same two-sided condition for the drag height.
                if (selectedRegionBottomRightRowIndex < bindedRow.Fields.Count - 1
                    && selectedRegionTopLeftRowIndex > 0)
                {
                    rcDrag.Height = num2 + bindedRow.Fields[selectedRegionBottomRightRowIndex + 1].Height / 2f +
                        bindedRow.Fields[selectedRegionTopLeftRowIndex - 1].Height / 2f;
                }
                else
                    rcDrag.Height = rc.Height;
            }
            // selectedRectangleF must be stored before GenerateSelectedRegionInfluenced runs,
            // because that method reads the field rather than rc.
            selectedRectangleF = rc;
            selectedRectangleFInfluenced = this.GenerateSelectedRegionInfluenced();
            selectedRectangleFDragInfluenced = rcDrag;
        }

        /// <summary>
        /// Grows selectedRectangleF by 2 on the left and top and by 4 plus
        /// DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF in width and height. Example: 10, 10 sized 100
        /// by 50 becomes 8, 8 sized 104 by 54, each size then increased by that constant. Call it
        /// only after selectedRectangleF is set.
        /// </summary>
        internal RectangleF GenerateSelectedRegionInfluenced()
        {
            return new RectangleF()
            {
                X = selectedRectangleF.X - 2,
                Y = selectedRectangleF.Y - 2,
                Width = selectedRectangleF.Width + 4 + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF,
                Height = selectedRectangleF.Height + 4 + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF,
            };
        }

        /// <summary>
        /// Computes hotRectangleF from the hot-region indices by the same offset and size rules as
        /// GenerateMouseDownRegion, with no drag rectangle.
        /// </summary>
        internal void GenerateHotRegion()
        {
            float num1 = 0, num2 = 0;
            RectangleF rc = new RectangleF();
            if (bindedColumn != null)
            {
                if (hotRegionTopLeftColumnIndex >= bindedColumn.LeftMostVisibleFieldIndex)
                {
                    rc.X = bindedColumn.Fields.FieldLeft(
                        bindedColumn.LeftMostVisibleFieldIndex, hotRegionTopLeftColumnIndex);
                }
                else
                {
                    rc.X = -bindedColumn.Fields.FieldLeft(hotRegionTopLeftColumnIndex,
                        bindedColumn.LeftMostVisibleFieldIndex);
                }
            }
            if (bindedRow != null)
            {
                if (hotRegionTopLeftRowIndex >= bindedRow.TopMostVisibleFieldIndex)
                {
                    rc.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, hotRegionTopLeftRowIndex);
                }
                else
                {
                    rc.Y = -bindedRow.Fields.FieldTop(hotRegionTopLeftRowIndex, bindedRow.TopMostVisibleFieldIndex);
                }
            }
            if (bindedColumn != null)
            {
                if (hotRegionTopLeftColumnIndex >= 0 && hotRegionBottomRightColumnIndex < bindedColumn.Fields.Count)
                {
                    num1 = bindedColumn.Fields.FieldWidth(hotRegionTopLeftColumnIndex, hotRegionBottomRightColumnIndex);
                }
            }
            if (bindedRow != null)
            {
                if (hotRegionTopLeftRowIndex >= 0 && hotRegionBottomRightRowIndex < bindedRow.Fields.Count)
                {
                    num2 = bindedRow.Fields.FieldHeight(hotRegionTopLeftRowIndex, hotRegionBottomRightRowIndex);
                }
            }
            rc.Width = num1;
            rc.Height = num2;
            hotRectangleF = rc;
        }

        /// <summary>
        /// Same growth as GenerateSelectedRegionInfluenced applied to hotRectangleF, so
        /// GenerateHotRegion must run first for the result to match the current hot region.
        /// </summary>
        internal RectangleF GenerateHotRegionInfluenced()
        {
            return new RectangleF()
            {
                X = hotRectangleF.X - 2,
                Y = hotRectangleF.Y - 2,
                Width = hotRectangleF.Width + 4 + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF,
                Height = hotRectangleF.Height + 4 + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF,
            };
        }

        /// <summary>
        /// Collects the distinct styles covering the selected region, row by row and left to right.
        /// Bounds are checked against the row count and the first row's length, so a selection
        /// outside the array yields an empty collection; a style filling several slots is added
        /// once.
        /// </summary>
        internal ReadOnlyCellStyleCollection GetCellStylesInSelectedRegion()
        {
            ReadOnlyCellStyleCollection result = new ReadOnlyCellStyleCollection();
            if (selectedRegionTopLeftRowIndex >= 0 && selectedRegionTopLeftRowIndex < cellStyleArray.Length
                && selectedRegionBottomRightRowIndex >= 0 && selectedRegionBottomRightRowIndex < cellStyleArray.Length
                && selectedRegionTopLeftColumnIndex >= 0 && selectedRegionTopLeftColumnIndex < cellStyleArray[0].Length
                && selectedRegionBottomRightColumnIndex >= 0 && selectedRegionBottomRightColumnIndex < cellStyleArray[0].Length)
            {
                for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++)
                    for (int j = selectedRegionTopLeftColumnIndex; j <= selectedRegionBottomRightColumnIndex; j++)
                        if (cellStyleArray[i][j] != null && !result.Contains(cellStyleArray[i][j]))
                            result.Add(cellStyleArray[i][j]);
            }
            return result;
        }

        /// <summary>
        /// Same walk for cells. The bounds check reads cellStyleArray while the loop reads
        /// cellArray, relying on both arrays having the same shape, which the rebuild methods keep.
        /// </summary>
        internal ReadOnlyCellCollection GetCellsInSelectedRegion()
        {
            ReadOnlyCellCollection result = new ReadOnlyCellCollection();
            if (cellStyleArray != null && selectedRegionTopLeftRowIndex >= 0
                && selectedRegionTopLeftRowIndex < cellStyleArray.Length
                && selectedRegionBottomRightRowIndex >= 0
                && selectedRegionBottomRightRowIndex < cellStyleArray.Length
                && selectedRegionTopLeftColumnIndex >= 0
                && selectedRegionTopLeftColumnIndex < cellStyleArray[0].Length
                && selectedRegionBottomRightColumnIndex >= 0
                && selectedRegionBottomRightColumnIndex < cellStyleArray[0].Length)
            {
                for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++)
                    for (int j = selectedRegionTopLeftColumnIndex; j <= selectedRegionBottomRightColumnIndex; j++)
                        if (cellArray[i][j] != null && !result.Contains(cellArray[i][j]))
                            result.Add(cellArray[i][j]);
            }
            return result;
        }

        /// <summary>
        /// Finds the smallest TabIndex among cells with TabStop set and type Advanced, using -1 as
        /// the not-found marker, and returns null when no such cell exists. The second pass returns
        /// the first cell in collection order whose TabIndex equals that value, without the TabStop
        /// or type check.
        /// </summary>
        internal Cell GetMinTabIndexCell()
        {
            int minIndex = -1;
            foreach (Cell cell in cells)
                if (cell.TabStop && cell.Type == CellType.Advanced)
                {
                    if (minIndex == -1)
                        minIndex = cell.TabIndex;
                    if (cell.TabIndex < minIndex)
                        minIndex = cell.TabIndex;
                }
            if (minIndex == -1)
                return null;
            else
            {
                foreach (Cell cell in cells)
                    if (cell.TabIndex == minIndex)
                        return cell;
                return null;
            }
        }

        /// <summary>
        /// Mirror of GetMinTabIndexCell for the largest TabIndex among cells with TabStop set and
        /// type Advanced.
        /// </summary>
        internal Cell GetMaxTabIndexCell()
        {
            int maxIndex = -1;
            foreach (Cell cell in cells)
                if (cell.TabStop && cell.Type == CellType.Advanced)
                {
                    if (maxIndex == -1)
                        maxIndex = cell.TabIndex;
                    if (cell.TabIndex > maxIndex)
                        maxIndex = cell.TabIndex;
                }
            if (maxIndex == -1)
                return null;
            else
            {
                foreach (Cell cell in cells)
                    if (cell.TabIndex == maxIndex)
                        return cell;
                return null;
            }
        }

        /// <summary>
        /// Reads the public Cells property and counts every cell regardless of TabStop or type; the
        /// result never drops below 0, so an empty matrix or one with only negative tab indices
        /// gives 0.
        /// </summary>
        internal int GetMaxTabIndex()
        {
            int maxIndex = 0;
            foreach (Cell cell in Cells)
                if (cell.TabIndex > maxIndex)
                    maxIndex = cell.TabIndex;
            return maxIndex;
        }

        /// <summary>
        /// Returns one more than the largest existing ID, so gaps are not reused. Example: IDs 3, 7
        /// and 5 give 8; with no cells, or only IDs at or below 0, the result is 1.
        /// </summary>
        internal int GetNewCellID()
        {
            int newID = 0;
            for (int i = 0; i < cells.Count; i++)
                if (newID < cells[i].ID)
                    newID = cells[i].ID;
            return newID + 1;
        }

        /// <summary>
        /// Replaces cellArray and cellStyleArray with arrays rangeLength columns wider, copying
        /// each existing slot to the same position so the new columns are empty at the right end.
        /// It sizes from bindedColumn.Fields.Count plus rangeLength, so it must run before the new
        /// fields are added; the copy assumes the old arrays are no larger than the new ones.
        /// </summary>
        internal void RebuildCellArrayBeforeAddColumnHeaderFieldRange(int rangeLength)
        {
            Cell[][] cellArrayNew = new Cell[bindedRow.Fields.Count][];
            for (int i = 0; i < cellArrayNew.Length; i++)
                cellArrayNew[i] = new Cell[bindedColumn.Fields.Count + rangeLength];
            CellStyle[][] cellStyleArrayNew = new CellStyle[bindedRow.Fields.Count][];
            for (int i = 0; i < cellStyleArrayNew.Length; i++)
                cellStyleArrayNew[i] = new CellStyle[bindedColumn.Fields.Count + rangeLength];
            // When either array is null the new arrays stay empty. The copied elements are
            // references, so Cell and CellStyle objects are shared with the old arrays, not
            // cloned.
            if (cellArray != null && cellStyleArray != null)
                for (int i = 0; i < cellArray.Length; i++)
                    for (int j = 0; j < cellArray[i].Length; j++)
                    {
                        cellArrayNew[i][j] = cellArray[i][j];
                        cellStyleArrayNew[i][j] = cellStyleArray[i][j];
                    }
            cellArray = cellArrayNew;
            cellStyleArray = cellStyleArrayNew;
        }

        /// <summary>
        /// Replaces both arrays with one more column, shifting every column from insertingIndex
        /// onwards one place right and leaving column insertingIndex empty. An index below 0 or
        /// above the current column count returns with no change; an index equal to the count
        /// appends. Example: with 4 columns and insertingIndex 1, old columns 0, 1, 2, 3 land in 0,
        /// 2, 3, 4.
        /// </summary>
        internal void RebuildCellArrayBeforeInsertColumnHeaderField(int insertingIndex)
        {
            if (insertingIndex < 0 || insertingIndex > bindedColumn.Fields.Count)
                return;
            Cell[][] cellArrayNew = new Cell[bindedRow.Fields.Count][];
            for (int i = 0; i < cellArrayNew.Length; i++)
                cellArrayNew[i] = new Cell[bindedColumn.Fields.Count + 1];
            CellStyle[][] cellStyleArrayNew = new CellStyle[bindedRow.Fields.Count][];
            for (int i = 0; i < cellStyleArrayNew.Length; i++)
                cellStyleArrayNew[i] = new CellStyle[bindedColumn.Fields.Count + 1];
            if (cellArray != null && cellStyleArray != null)
                for (int i = 0; i < cellArray.Length; i++)
                {
                    for (int j = 0; j < insertingIndex; j++)
                    {
                        cellArrayNew[i][j] = cellArray[i][j];
                        cellStyleArrayNew[i][j] = cellStyleArray[i][j];
                    }
                    // The loop runs to the old row length, so the last old column lands in the
                    // extra slot of the new array.
                    for (int j = insertingIndex; j < cellArray[i].Length; j++)
                    {
                        cellArrayNew[i][j + 1] = cellArray[i][j];
                        cellStyleArrayNew[i][j + 1] = cellStyleArray[i][j];
                    }
                }
            cellArray = cellArrayNew;
            cellStyleArray = cellStyleArrayNew;
        }
    }
}
