/*
 * Keeps two parallel jagged arrays, cellArray and cellStyleArray, indexed [row][column], in step
 * with the bound row and column header fields. The "Before" rebuild methods read the current
 * Fields.Count, which still counts the field being removed and not yet the one being added, so
 * they must run before the header collections change. The same file sets the selection and
 * cut/copy regions, routes arrow and Tab keys between the grid and its in-place editors, and
 * creates cells and styles on demand in a region. It also paints the drag indicators and the
 * button and check box drawn inside cells. A merged cell is one Cell reference stored in every
 * slot it covers, so the array and drawing loops can meet the same cell more than once. Warning
 * 612 (use of an obsolete member) is silenced for the whole file.
 */
#pragma warning disable 612 // observsolete
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
 

namespace GarveVik.WinFormCtl.Windows.Forms //so the reference assembly will not conflict with built-in forms control
{
    public partial class CellMatrix : InnerControlBase
    {
        //Rebuild Cell array
        internal void RebuildCellArrayBeforeRemoveColumnHeaderField(int removingIndex)
        {
            // The index must name an existing column; otherwise nothing changes. Each new row is
            // one slot shorter than the current column count. With 5 columns and removingIndex 2,
            // old columns 0–1 copy to 0–1, old columns 3–4 shift to 2–3, and old column 2 is
            // dropped. Style references move with their cells, so the two arrays stay aligned.
            if (removingIndex < 0 || removingIndex >= this.bindedColumn.Fields.Count)
            {
                return;
            }

            Cell[][] newCellArray = new Cell[this.bindedRow.Fields.Count][];
            for (int r = 0; r < newCellArray.Length; r++)
            {
                newCellArray[r] = new Cell[this.bindedColumn.Fields.Count - 1];
            }

            CellStyle[][] newCellStyleArray = new CellStyle[this.bindedRow.Fields.Count][];
            for (int r = 0; r < newCellStyleArray.Length; r++)
            {
                newCellStyleArray[r] = new CellStyle[this.bindedColumn.Fields.Count - 1];
            }

            // The new arrays are assigned only inside this block, so if either old array is null,
            // both fields are left as they were.
            if (this.cellArray != null && this.cellStyleArray != null)
            {
                for (int r = 0; r < this.cellArray.Length; r++)
                {
                    for (int f = 0; f < removingIndex; f++)
                    {
                        newCellArray[r][f] = this.cellArray[r][f];
                        newCellStyleArray[r][f] = this.cellStyleArray[r][f];
                    }
                    // The upper bound is the old row's own length, and f - 1 closes the gap left
                    // by the removed column.
                    for (int f = removingIndex + 1; f < cellArray[r].Length; f++)
                    {
                        newCellArray[r][f - 1] = this.cellArray[r][f];
                        newCellStyleArray[r][f - 1] = this.cellStyleArray[r][f];
                    }
                }

                this.cellArray = newCellArray;
                this.cellStyleArray = newCellStyleArray;
            }
        }
        /// <summary>
        /// Appends rangeLength empty rows at the bottom and keeps the column count. Existing rows
        /// copy to the same indices. With 3 rows and rangeLength 2, the result has 5 rows, and rows
        /// 3 and 4 hold only nulls. The arrays are replaced even when no old arrays exist, so this
        /// also acts as a first allocation.
        /// </summary>
        internal void RebuildCellArrayBeforeAddRowHeaderFieldRange(int rangeLength)
        {
            Cell[][] newCellArray = new Cell[this.bindedRow.Fields.Count + rangeLength][];
            for (int r = 0; r < newCellArray.Length; r++)
            {
                newCellArray[r] = new Cell[this.bindedColumn.Fields.Count];
            }

            CellStyle[][] newCellStyleArray = new CellStyle[this.bindedRow.Fields.Count + rangeLength][];
            for (int r = 0; r < newCellStyleArray.Length; r++)
            {
                newCellStyleArray[r] = new CellStyle[this.bindedColumn.Fields.Count];
            }

            if (this.cellArray != null && this.cellStyleArray != null)
            {
                for (int r = 0; r < this.cellArray.Length; r++)
                {
                    for (int f = 0; f < this.cellArray[r].Length; f++)
                    {
                        newCellArray[r][f] = this.cellArray[r][f];
                        newCellStyleArray[r][f] = this.cellStyleArray[r][f];
                    }
                }
            }
            this.cellArray = newCellArray;
            this.cellStyleArray = newCellStyleArray;
        }

        internal void RebuildCellArrayBeforeInsertRowHeaderField(int insertingIndex)
        {
            // insertingIndex may equal Count, which appends a row at the end. Anything larger, or
            // negative, leaves the arrays unchanged.
            if (insertingIndex < 0 || insertingIndex > this.bindedRow.Fields.Count)
            {
                return;
            }

            Cell[][] newCellArray = new Cell[this.bindedRow.Fields.Count + 1][];
            for (int r = 0; r < newCellArray.Length; r++)
            {
                newCellArray[r] = new Cell[this.bindedColumn.Fields.Count];
            }

            CellStyle[][] newCellStyleArray = new CellStyle[this.bindedRow.Fields.Count + 1][];
            for (int r = 0; r < newCellStyleArray.Length; r++)
            {
                newCellStyleArray[r] = new CellStyle[this.bindedColumn.Fields.Count];
            }

            // With 4 rows and insertingIndex 1: old row 0 stays at 0, old rows 1–3 move to 2–4,
            // and row 1 stays all null for the new field. If the old arrays are null, empty arrays
            // of the new size are still assigned below.
            if (this.cellArray != null && this.cellStyleArray != null)
            {
                for (int r = 0; r < insertingIndex; r++)
                {
                    for (int f = 0; f < this.cellArray[r].Length; f++)
                    {
                        newCellArray[r][f] = this.cellArray[r][f];
                        newCellStyleArray[r][f] = this.cellStyleArray[r][f];
                    }
                }
                for (int r = insertingIndex; r < cellArray.Length; r++)
                {
                    for (int f = 0; f < cellArray[r].Length; f++)
                    {
                        newCellArray[r + 1][f] = this.cellArray[r][f];
                        newCellStyleArray[r + 1][f] = this.cellStyleArray[r][f];
                    }
                }
            }
            this.cellArray = newCellArray;
            this.cellStyleArray = newCellStyleArray;
        }

        internal void RebuildCellArrayBeforeRemoveRowHeaderField(int removingIndex)
        {
            // Mirror of the column removal, applied to rows. With 4 rows and removingIndex 1: row
            // 0 stays, rows 2–3 move up to 1–2, and old row 1 is dropped. Removing the last row
            // only copies, with no shift.
            if (removingIndex < 0 || removingIndex >= this.bindedRow.Fields.Count)
            {
                return;
            }

            Cell[][] newCellArray = new Cell[this.bindedRow.Fields.Count - 1][];
            for (int r = 0; r < newCellArray.Length; r++)
            {
                newCellArray[r] = new Cell[this.bindedColumn.Fields.Count];
            }

            CellStyle[][] newCellStyleArray = new CellStyle[this.bindedRow.Fields.Count - 1][];
            for (int r = 0; r < newCellStyleArray.Length; r++)
            {
                newCellStyleArray[r] = new CellStyle[this.bindedColumn.Fields.Count];
            }

            if (this.cellArray != null && this.cellStyleArray != null)
            {
                for (int r = 0; r < removingIndex; r++)
                {
                    for (int f = 0; f < this.cellArray[r].Length; f++)
                    {
                        newCellArray[r][f] = this.cellArray[r][f];
                        newCellStyleArray[r][f] = this.cellStyleArray[r][f];
                    }
                }
                for (int r = removingIndex + 1; r < cellArray.Length; r++)
                {
                    for (int f = 0; f < cellArray[r].Length; f++)
                    {
                        newCellArray[r - 1][f] = this.cellArray[r][f];
                        newCellStyleArray[r - 1][f] = this.cellStyleArray[r][f];
                    }
                }

                // As in the column removal, the fields are replaced only when old arrays existed.
                this.cellArray = newCellArray;
                this.cellStyleArray = newCellStyleArray;
            }
        }

        /// <summary>
        /// Freezes the current selection bounds as the cut/copy region. The marquee rectangle is
        /// inset so it sits inside the selection border: a selection of (10, 20, 100, 40) gives
        /// (12, 22, 97, 37).
        /// </summary>
        internal void SetCutCopyRegion()
        {
            //設置剪貼區
            cutCopyRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
            cutCopyRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
            cutCopyRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndex;
            cutCopyRegionBottomRightRowIndex = selectedRegionBottomRightRowIndex;
            cutCopyRectangleF = new RectangleF();
            cutCopyRectangleF.X = this.selectedRectangleF.X + 2F;
            cutCopyRectangleF.Y = this.selectedRectangleF.Y + 2F;
            cutCopyRectangleF.Height = this.selectedRectangleF.Height - 3F;
            cutCopyRectangleF.Width = this.selectedRectangleF.Width - 3F;
        }
        internal void SetSelectedRegionEqualToCell(Cell cell)
        {
            // The selection is set to the merged cell's full span, not just the clicked slot.
            selectedRegionTopLeftColumnIndex = cell.Range.LeftColumnIndex;
            selectedRegionBottomRightColumnIndex = cell.Range.RightColumnIndex;
            selectedRegionTopLeftRowIndex = cell.Range.TopRowIndex;
            selectedRegionBottomRightRowIndex = cell.Range.BottomRowIndex;
        }
        internal void SetSelectedRegionEntireColumn(int mouseDownColumnFieldIndex, int leftColumnFieldIndex, int rightColumnFieldIndex)
        {
            // Row 0 is the anchor, and the selection covers every row, so a bound row header is
            // required to know the last row index.
            if (this.bindedRow == null)
            {
                return;
            }

            //選擇區
            this.mouseDownRegionTopLeftColumnIndex = mouseDownColumnFieldIndex;
            this.mouseDownRegionTopLeftRowIndex = 0;
            this.mouseDownRegionBottomRightColumnIndex = mouseDownColumnFieldIndex;
            this.mouseDownRegionBottomRightRowIndex = 0;
            // GenerateMouseDownRegion runs only after all four mouse-down anchor fields are set.
            GenerateMouseDownRegion();
            DoSetSelectedRegion(leftColumnFieldIndex, 0, rightColumnFieldIndex, this.bindedRow.Fields.Count - 1);

            //選擇事件
            if (this.CellRowFieldSelected != null)
            {
                this.CellRowFieldSelected(this, new RowHeaderEventArgs(selectedBeginningRowIndex, selectedEndingRowIndex, false));
            }
        }
        internal void SetSelectedRegionEntireRow(int mouseDownRowFieldIndex, int topRowFieldIndex, int bottomRowFieldIndex)
        {
            // Mirror of the whole-column selection: column 0 is the anchor and every column is
            // covered. This needs the column header to be bound.
            if (this.bindedColumn == null)
            {
                return;
            }

            //選擇區
            this.mouseDownRegionTopLeftColumnIndex = 0;
            this.mouseDownRegionTopLeftRowIndex = mouseDownRowFieldIndex;
            this.mouseDownRegionBottomRightColumnIndex = 0;
            this.mouseDownRegionBottomRightRowIndex = mouseDownRowFieldIndex;
            GenerateMouseDownRegion();
            DoSetSelectedRegion(0, topRowFieldIndex, this.bindedColumn.Fields.Count - 1, bottomRowFieldIndex);

            //選擇事件
            if (this.CellColumnFieldSelected != null)
            {
                this.CellColumnFieldSelected(this, new ColumnHeaderEventArgs(selectedBeginningColumnIndex, selectedEndingColumnIndex, false, false));
            }
        }
        /// <summary>
        /// Regenerates the derived regions and repaints; UpdateResizedRegion below does the same
        /// two steps.
        /// </summary>
        internal void UpdateScrollState()
        {
            GenerateMiscRegion();
            RefreshCellMatrix();
        }
        /// <summary>
        /// The arrays are first resized to the current field counts, then sizes are recomputed and
        /// the control repainted. This keeps the drawing loops in range of the arrays.
        /// </summary>
        internal void UpdateStructure()
        {
            RebuildCellArray();
            UpdateSize();
        }
        internal void UpdateSize()
        {
            SetBindedSize();
            RefreshCellMatrix();
        }
        internal void UpdateResizedRegion()
        {
            GenerateMiscRegion();
            RefreshCellMatrix();
        }
        /// <summary>
        /// Rebuilds the selection from the last stored mouse position. This lets the selection be
        /// extended without a new mouse event.
        /// </summary>
        internal void UpdateSelectedRegion()
        {
            int c = GetMouseMovingColumnHeaderFieldIndex(mouseX);
            int r = GetMouseMovingRowHeaderFieldIndex(mouseY);
            DoUpdateSelectedRegion(c, r);
        }
        //Process arrow key for move selection by key
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // WParam holds the bare virtual-key code, so Shift+Arrow and Ctrl+Arrow also take this
            // branch; keyData, which includes modifiers, is passed on to handlers. When a text box
            // or combo box editor has focus, the default handling runs so the caret or list moves
            // inside it. Otherwise the key is reported through ArrowKeyPressed and always
            // consumed, even with no handler attached, so focus does not leave the grid.
            bool isProcessed = false;
            if (msg.WParam.ToInt32() == (int)Keys.Left || msg.WParam.ToInt32() == (int)Keys.Right || msg.WParam.ToInt32() == (int)Keys.Up || msg.WParam.ToInt32() == (int)Keys.Down)
            {
                if (this.gridTextBox != null && this.gridTextBox.Focused)
                {
                    isProcessed = base.ProcessCmdKey(ref msg, keyData);
                    return isProcessed;
                }
                if (this.comboBox != null && this.comboBox.Focused)
                {
                    isProcessed = base.ProcessCmdKey(ref msg, keyData);
                    return isProcessed;
                }
                if (this.ArrowKeyPressed != null)
                {
                    KeyEventArgs keyArgs = new KeyEventArgs(keyData);
                    this.ArrowKeyPressed(this, keyArgs);
                }
                return true;
            }
            else if (msg.WParam.ToInt32() == (int)Keys.Tab)
            {
                if (this.TabKeyPressed != null) //if need to process tab key
                {
                    // If the text box shows its button while focused and the button does not yet
                    // have focus, the first Tab moves focus to that button and is consumed.
                    if (this.gridTextBox != null && gridTextBox.Style == GridTextBoxStyle.ShowButtonWhenFocused && gridTextBox.Focused && !gridTextBox.ButtonFocused)
                    {
                        gridTextBox.SetButtonFocus();
                        return true;
                    }
                    else
                    {
                        KeyEventArgs keyArgs = new KeyEventArgs(keyData);
                        this.TabKeyPressed(this, keyArgs);
                        // When the handler sets tabKeyProcessFinished, base processing still runs,
                        // but false is returned so the key continues through normal Tab
                        // processing. Otherwise the key is consumed here.
                        if (this.tabKeyProcessFinished) //if tabKey processed by event handler
                        {
                            isProcessed = base.ProcessCmdKey(ref msg, keyData);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // With no Tab handler attached, Tab behaves as in any control.
                    isProcessed = base.ProcessCmdKey(ref msg, keyData);
                    return isProcessed;
                }
            }
            else
            {
                isProcessed = base.ProcessCmdKey(ref msg, keyData);
                return isProcessed;
            }
        }

        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // WParam is cast straight to a char, so any non-keydown message whose code is a
            // letter, a digit or an arrow key is swallowed. This covers character and key-up
            // messages.
            if (m.Msg != 0x100 && //not WM_KEYDOWN
                (char.IsLetterOrDigit((char)(int)m.WParam) || m.WParam.ToInt32() == (int)Keys.Left || m.WParam.ToInt32() == (int)Keys.Right || m.WParam.ToInt32() == (int)Keys.Up || m.WParam.ToInt32() == (int)Keys.Down)) //if arrow key, eat it to avoid ContainerControl jump to next control
            {
                return true;
            }
            return base.ProcessKeyEventArgs(ref m); //默认处理
        }
        private void RebuildCellArray()
        {
            // Reallocates both arrays to the current field counts and keeps the overlapping
            // top-left block. Going from 3×4 to 5×2 keeps columns 0–1 of rows 0–2, leaves rows 3–4
            // null and drops columns 2–3. Nothing changes while either header is unbound.
            if (this.bindedRow == null || this.bindedColumn == null)
            {
                return;
            }
            Cell[][] newCellArray = new Cell[this.bindedRow.Fields.Count][];
            for (int r = 0; r < newCellArray.Length; r++)
            {
                newCellArray[r] = new Cell[this.bindedColumn.Fields.Count];
            }

            CellStyle[][] newCellStyleArray = new CellStyle[bindedRow.Fields.Count][];
            for (int r = 0; r < newCellStyleArray.Length; r++)
            {
                newCellStyleArray[r] = new CellStyle[bindedColumn.Fields.Count];
            }

            if (this.cellArray != null && this.cellStyleArray != null)
            {
                for (int r = 0; r < this.cellArray.Length; r++)
                {
                    // These bounds checks skip old slots that fall outside the new shape.
                    if (r < bindedRow.Fields.Count)
                    {
                        for (int f = 0; f < this.cellArray[r].Length; f++)
                        {
                            if (f < bindedColumn.Fields.Count)
                            {
                                if (this.cellArray[r][f] != null)
                                {
                                    newCellArray[r][f] = this.cellArray[r][f];
                                }

                                if (this.cellStyleArray[r][f] != null)
                                {
                                    newCellStyleArray[r][f] = this.cellStyleArray[r][f];
                                }
                            }
                        }
                    }
                }
            }

            this.cellArray = newCellArray;
            this.cellStyleArray = newCellStyleArray;
        }
        /// <summary>
        /// Counts focus on the matrix itself or on any visible in-place editor, so the grid still
        /// counts as focused while the text box, date picker or combo box is in use.
        /// </summary>
        private bool ContainsFocus()
        {
            if (this.Focused)
            {
                return true;
            }
            if (this.gridTextBox != null && this.gridTextBox.Visible && this.gridTextBox.Focused)
            {
                return true;
            }
            if (this.dateTimePicker != null && this.dateTimePicker.Visible && this.dateTimePicker.Focused)
            {
                return true;
            }
            if (this.comboBox != null && this.comboBox.Visible && this.comboBox.Focused)
            {
                return true;
            }
            return false;
        }
        private void CopySelectedRegionContent(ref Cell[][] sourceCellArray, ref CellStyle[][] sourceCellStyleArray)
        {
            // Leaves the ref arguments untouched when a header is unbound, the grid is empty, or
            // any selection corner is out of range.
            if (bindedColumn == null || bindedRow == null)
            {
                return;
            }

            if (bindedColumn.Fields.Count == 0 || bindedRow.Fields.Count == 0)
            {
                return;
            }
            if (selectedRegionTopLeftRowIndex >= 0 && selectedRegionTopLeftRowIndex < bindedRow.Fields.Count && selectedRegionBottomRightRowIndex >= 0 && selectedRegionBottomRightRowIndex < bindedRow.Fields.Count && selectedRegionTopLeftColumnIndex >= 0 && selectedRegionTopLeftColumnIndex < bindedColumn.Fields.Count && selectedRegionBottomRightColumnIndex >= 0 && selectedRegionBottomRightColumnIndex < bindedColumn.Fields.Count)
            {
                // The copies have the full grid's shape; the column count is taken from row 0.
                // Only slots inside the selection are filled, at the same indices, and all other
                // slots stay null. The Cell and CellStyle objects are shared, not duplicated. A
                // merged cell therefore appears once for each slot of it inside the selection.
                sourceCellArray = new Cell[cellArray.Length][];
                for (int r = 0; r < sourceCellArray.Length; r++)
                {
                    sourceCellArray[r] = new Cell[cellArray[0].Length];
                }
                sourceCellStyleArray = new CellStyle[cellStyleArray.Length][];
                for (int r = 0; r < sourceCellStyleArray.Length; r++)
                {
                    sourceCellStyleArray[r] = new CellStyle[cellStyleArray[0].Length];
                }
                for (int r = selectedRegionTopLeftRowIndex; r <= selectedRegionBottomRightRowIndex; r++)
                {
                    for (int f = selectedRegionTopLeftColumnIndex; f <= selectedRegionBottomRightColumnIndex; f++)
                    {
                        if (cellArray[r][f] != null)
                        {
                            sourceCellArray[r][f] = cellArray[r][f];
                        }
                        if (cellStyleArray[r][f] != null)
                        {
                            sourceCellStyleArray[r][f] = cellStyleArray[r][f];
                        }
                    }
                }
            }
        }
        private void CutCopyRegionBorderRefreshTimer_Tick(object sender, EventArgs e)
        {
            // Advancing the dash offset on every tick makes the dashed border appear to move.
            this.cutCopyRegionRefreshDashOffset += 1;

            // Only a band around the marquee is invalidated: one pixel up and left, and three
            // wider and taller. A marquee of (12, 22, 97, 37) repaints (11, 21, 100, 40), which is
            // the original selection rectangle.
            RectangleF rectangleFBorder = new RectangleF();
            rectangleFBorder.X = this.cutCopyRectangleF.X - 1;
            rectangleFBorder.Y = this.cutCopyRectangleF.Y - 1;
            rectangleFBorder.Height = this.cutCopyRectangleF.Height + 3;
            rectangleFBorder.Width = this.cutCopyRectangleF.Width + 3;
            this.Invalidate(new Region(rectangleFBorder));
        }
        /// <summary>
        /// Starts from the cells GetCellsInSelectedRegion returns. It then fills each selected slot
        /// that has a style but no cell with a new Cell spanning that style's range. The new cell
        /// gets a fresh ID and its PreviousRange set equal to its Range. It is stored only in that
        /// one slot and in the returned collection.
        /// </summary>
        private ReadOnlyCellCollection CreateAndGetCellsInSelectedRegion()
        {
            ReadOnlyCellCollection cs = GetCellsInSelectedRegion();

            for (int r = selectedRegionTopLeftRowIndex; r <= selectedRegionBottomRightRowIndex; r++)
            {
                for (int f = selectedRegionTopLeftColumnIndex; f <= selectedRegionBottomRightColumnIndex; f++)
                {
                    if (this.cellStyleArray[r][f] != null && this.cellArray[r][f] == null)
                    {
                        Cell newCell = new Cell(bindedColumn.Fields, bindedRow.Fields, this.cellStyleArray[r][f].Range.LeftColumnHeaderField, this.cellStyleArray[r][f].Range.RightColumnHeaderField, this.cellStyleArray[r][f].Range.TopRowHeaderField, this.cellStyleArray[r][f].Range.BottomRowHeaderField);
                        newCell.ID = GetNewCellID();
                        newCell.CellMatrix = this;
                        newCell.Visible = true;
                        newCell.PreviousRange.SetCellRange(newCell.Range);
                        cs.Add(newCell);
                        this.cellArray[r][f] = newCell;
                    }
                }
            }

            return cs;
        }
        /// <summary>
        /// Builds a cell spanning the mouse-down region; all four mouse-down indices must be valid
        /// field indices. The top-left slot's style format is copied first, so the control's
        /// BackColor set afterwards replaces the copied background. The one reference is written
        /// into every covered slot: a 2×3 region stores the same Cell in 6 slots, which is how
        /// merging is represented.
        /// </summary>
        private Cell CreateCell()
        {
            Cell cell = new Cell(this.bindedColumn.Fields, this.bindedRow.Fields, bindedColumn.Fields[this.mouseDownRegionTopLeftColumnIndex], bindedColumn.Fields[this.mouseDownRegionBottomRightColumnIndex], bindedRow.Fields[this.mouseDownRegionTopLeftRowIndex], bindedRow.Fields[this.mouseDownRegionBottomRightRowIndex]);
            cell.ID = GetNewCellID();
            if (cellStyleArray[this.mouseDownRegionTopLeftRowIndex][this.mouseDownRegionTopLeftColumnIndex] != null)
            {
                cellStyleArray[this.mouseDownRegionTopLeftRowIndex][this.mouseDownRegionTopLeftColumnIndex].Format.CopyTo(cell.Format);
            }
            cell.Visible = true;
            cell.Format.BackColor = BackColor;
            cell.CellMatrix = this;
            cells.Add(cell);
            for (int r = mouseDownRegionTopLeftRowIndex; r <= mouseDownRegionBottomRightRowIndex; r++)
            {
                for (int f = mouseDownRegionTopLeftColumnIndex; f <= mouseDownRegionBottomRightColumnIndex; f++)
                {
                    cellArray[r][f] = cell;
                }
            }

            return cell;
        }
        /// <summary>
        /// Gives every selected slot a new single-slot default style, replacing any style already
        /// there. Each style uses the control's colors and font, near/middle alignment, no wrap, no
        /// borders or diagonals, solid dashes, and the grid line color for borders. Every style is
        /// added to CellStyles. Returns the last one created, at the bottom-right slot, or null
        /// when the selection is empty; selecting rows 1–2 by columns 0–1 creates 4 styles and
        /// returns the one at [2][1].
        /// </summary>
        private CellStyle CreateCellStyle()
        {
            CellStyle cellStyle = null;
            for (int r = selectedRegionTopLeftRowIndex; r <= selectedRegionBottomRightRowIndex; r++)
            {
                for (int f = selectedRegionTopLeftColumnIndex; f <= selectedRegionBottomRightColumnIndex; f++)
                {
                    cellStyle = new CellStyle(bindedColumn.Fields, bindedRow.Fields, bindedColumn.Fields[f], bindedColumn.Fields[f], bindedRow.Fields[r], bindedRow.Fields[r]);
                    cellStyle.Format.BackColor = BackColor;
                    cellStyle.Format.FontColor = ForeColor;
                    cellStyle.Format.FontFace = Font.FontFamily.Name;
                    cellStyle.Format.FontSize = Font.Size;
                    cellStyle.Format.FontStyle = Font.Style;
                    cellStyle.Format.FormatType = FormatType.Normal;
                    cellStyle.Format.HAlign = StringAlignment.Near;
                    cellStyle.Format.VAlign = VerticalAlignment.Middle;
                    cellStyle.Format.AutoWrap = false;
                    cellStyle.Border.HasLeftBorder = false;
                    cellStyle.Border.HasRightBorder = false;
                    cellStyle.Border.HasTopBorder = false;
                    cellStyle.Border.HasBottomBorder = false;
                    cellStyle.Border.HasBottomLeftDiagonalLine = false;
                    cellStyle.Border.HasTopLeftDiagonalLine = false;
                    cellStyle.Border.LeftBorderWidth = 0;
                    cellStyle.Border.RightBorderWidth = 0;
                    cellStyle.Border.TopBorderWidth = 0;
                    cellStyle.Border.BottomBorderWidth = 0;
                    cellStyle.Border.TopLeftDiagonalLineWidth = 0;
                    cellStyle.Border.BottomLeftDiagonalLineWidth = 0;
                    cellStyle.Border.LeftBorderDashStyle = DashStyle.Solid;
                    cellStyle.Border.RightBorderDashStyle = DashStyle.Solid;
                    cellStyle.Border.TopBorderDashStyle = DashStyle.Solid;
                    cellStyle.Border.BottomBorderDashStyle = DashStyle.Solid;
                    cellStyle.Border.TopLeftDiagonalLineDashStyle = DashStyle.Solid;
                    cellStyle.Border.BottomLeftDiagonalLineDashStyle = DashStyle.Solid ;
                    cellStyle.Border.BorderColor = this.gridLineColor;
                    cellStyle.CellMatrix = this;
                    this.CellStyles.Add(cellStyle);
                    cellStyleArray[r][f] = cellStyle;
                }
            }
            return cellStyle;
        }
        private ReadOnlyCellStyleCollection CreateCellStylesInRegion(int leftColumnFieldIndex, int rightColumnFieldIndex, int topRowFieldIndex, int bottomRowFieldIndex, bool appendToExistCellStyles)
        {
            ColumnHeaderField cf;
            RowHeaderField rf;
            CellStyle cs;
            ReadOnlyCellStyleCollection cells = new ReadOnlyCellStyleCollection();
            // Column-major walk, so the returned collection lists styles column by column. Indices
            // past the field counts end the loop, which clips a region that runs beyond the grid,
            // but start indices must not be negative.
            for (int f = leftColumnFieldIndex; f <= rightColumnFieldIndex; f++)
            {
                if (f >= this.bindedColumn.Fields.Count)
                {
                    break;
                }
                for (int r = topRowFieldIndex; r <= bottomRowFieldIndex; r++)
                {
                    if (r >= this.bindedRow.Fields.Count)
                    {
                        break;
                    }

                    cf = this.bindedColumn.Fields[f];
                    rf = this.bindedRow.Fields[r];
                    // Only missing styles are created; existing ones are reused.
                    // appendToExistCellStyles decides whether a new style also joins CellStyles.
                    // In either case it goes into cellStyleArray and the result.
                    if (this.cellStyleArray[r][f] == null)
                    {
                        cs = new CellStyle(this.BindedColumn.Fields, this.BindedRow.Fields, cf, cf, rf, rf);
                        cs.CellMatrix = this;
                        if (appendToExistCellStyles)
                        {
                            this.CellStyles.Add(cs);
                        }
                        cells.Add(cs);
                        this.cellStyleArray[r][f] = cs;
                    }
                    else
                    {
                        cells.Add(this.cellStyleArray[r][f]);
                    }
                }
            }
            return cells;
        }
        /// <summary>
        /// Thin wrapper that passes the current selection corners as the region.
        /// </summary>
        private ReadOnlyCellStyleCollection CreateCellStylesInSelectedRegion(bool appendToExistCellStyles)
        {
            return CreateCellStylesInRegion(this.selectedRegionTopLeftColumnIndex, selectedRegionBottomRightColumnIndex, selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex, appendToExistCellStyles);
        }
        private void DrawDragCopyIndicator(PaintEventArgs e)
        {
            // The handle is shown only while the selection is drawn and the control is focused or
            // active. It is drawn in Normal style, or in BindedControlEnabled style at design time
            // only.
            if (drawSelectedRegion)
            {
                if (Focused || active)
                {
                    if (this.style == CellMatrixStyle.Normal || (this.style == CellMatrixStyle.BindedControlEnabled && this.DesignMode))
                    {
                        RectangleF rectangleF = new RectangleF();
                        // The 5×5 handle straddles the selection's bottom-right corner. A
                        // selection of (10, 20, 100, 40) puts it at (108, 58). The field is
                        // rewritten on every paint, so it always holds the last drawn position.
                        dragModifySelectedRegionIndicatorRectangleF.X = selectedRectangleF.X + selectedRectangleF.Width - 2;
                        dragModifySelectedRegionIndicatorRectangleF.Y = selectedRectangleF.Y + selectedRectangleF.Height - 2;
                        dragModifySelectedRegionIndicatorRectangleF.Width = 5;
                        dragModifySelectedRegionIndicatorRectangleF.Height = 5;
        
                        // White lines along the top and left, one pixel outside the black square,
                        // set it apart from the border beneath.
                        rectangleF.X = dragModifySelectedRegionIndicatorRectangleF.X - 1;
                        rectangleF.Y = dragModifySelectedRegionIndicatorRectangleF.Y - 1;
                        rectangleF.Width = dragModifySelectedRegionIndicatorRectangleF.Width;
                        rectangleF.Height = dragModifySelectedRegionIndicatorRectangleF.Height;
                        e.Graphics.DrawLine(penWhite1, rectangleF.X, rectangleF.Y, rectangleF.X + rectangleF.Width, rectangleF.Y);
                        e.Graphics.DrawLine(penWhite1, rectangleF.X, rectangleF.Y, rectangleF.X, rectangleF.Y + rectangleF.Height);
                        e.Graphics.FillRectangle(solidBrushBlack, dragModifySelectedRegionIndicatorRectangleF);
                    }
                }
            }
        }
        private void DrawDragCopyRegion(PaintEventArgs e)
        {
            if (this.style == CellMatrixStyle.Normal || (this.style == CellMatrixStyle.BindedControlEnabled && this.DesignMode))
            {
                // The outer rectangle is grown by half the border width and the inner one shrunk
                // by 1.5. XOR-ing them leaves only a frame around the drag target.
                RectangleF rectangleF1 = this.dragModifySelectedRegion_ModifiedRectangleF;
                rectangleF1.Inflate(DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF, DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF);
                RectangleF rectangleF2 = this.dragModifySelectedRegion_ModifiedRectangleF;
                rectangleF2.Inflate(-1.5F, -1.5F);
                Region region = new Region(rectangleF1);
                region.Xor(rectangleF2);
                if (drawSelectedRegion && mouseDownInDragModifySelectedRegionIndicatorRegion)
                {
                    // The intersected area is tinted only when it has positive size. The dark
                    // frame is drawn whenever a drag from the handle is in progress.
                    if (dragModifySelectedRegion_ModifiedRectangleFIntersected.Width > 0 && dragModifySelectedRegion_ModifiedRectangleFIntersected.Height > 0)
                    {
                        e.Graphics.FillRectangle(dragCopyRegionBrush, this.dragModifySelectedRegion_ModifiedRectangleFIntersected);
                    }
                    e.Graphics.FillRegion(dragCopyRegionBrushDark, region);
                }
            }
        }
        private void DrawDragMoveRegion(PaintEventArgs e)
        {
            // Same frame construction as the copy drag, applied to dragMoveRectangleF. It is
            // painted only while the mouse is actually dragging from the move region.
            if (this.style == CellMatrixStyle.Normal || (this.style == CellMatrixStyle.BindedControlEnabled && this.DesignMode))
            {
                RectangleF rectangleF1 = this.dragMoveRectangleF;
                rectangleF1.Inflate(DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF, DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF);
                RectangleF rectangleF2 = this.dragMoveRectangleF;
                rectangleF2.Inflate(-1.5F, -1.5F);
                Region region = new Region(rectangleF1);
                region.Xor(rectangleF2);
                if (drawSelectedRegion && mouseDownInDragMoveRegion && mouseDragging)
                {
                    e.Graphics.FillRegion(dragMoveRegionBrushDark, region);
                }
            }
        }
        /// <summary>
        /// Walks the visible columns (outer) and rows (inner), and lets the CellState filter decide
        /// which slots draw. Unspecified skips the selected and highlighted cells, while Selected
        /// and HighLighted draw only that cell. The rectangle always covers the cell's whole range,
        /// measured from the first visible field. A merged cell is therefore drawn once for each
        /// visible slot it covers, at the same rectangle.
        /// </summary>
        private void DrawCellControl(PaintEventArgs e, CellState cellState)
        {
            if (cellArray == null)
            {
                return;
            }
            RectangleF rec = new RectangleF();
            if (this.bindedColumn != null && this.bindedColumn.Fields.Count > 0 && this.bindedRow != null && this.bindedRow.Fields.Count > 0)
            {
                for (int f = this.bindedColumn.LeftMostVisibleFieldIndex; f <= this.bindedColumn.RightMostVisibleFieldIndex; f++)
                {
                    for (int r = this.bindedRow.TopMostVisibleFieldIndex; r <= this.bindedRow.BottomMostVisibleFieldIndex; r++)
                    {
                        if (DrawCellControlValidatePrerequesite(r, f, cellState))
                        {
                            if (cellArray[r][f] != null && cellArray[r][f].Visible)
                            {
                                rec.X = this.bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, cellArray[r][f].Range.LeftColumnIndex);
                                rec.Y = this.bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, cellArray[r][f].Range.TopRowIndex);
                                rec.Width = this.bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex);
                                rec.Height = this.bindedRow.Fields.FieldHeight(cellArray[r][f].Range.TopRowIndex, cellArray[r][f].Range.BottomRowIndex);
                                // Every text-like control type shares the text box drawing. Types
                                // not listed here draw nothing in this pass.
                                switch (cellArray[r][f].DataBindControlType)
                                {
                                    case CellBindedControlType.CheckBox:
                                        DrawCellControlCheckBox(e, rec, r, f);
                                        break;
                                    case CellBindedControlType.PictureBox:
                                        DrawCellControlPicture(e,rec, r, f);
                                        break;
                                    case CellBindedControlType.Button:
                                        DrawCellControlButton(e, rec, r, f);
                                        break;
                                    case CellBindedControlType.ComboBox:
                                    case CellBindedControlType.DropButtonTextBox:
                                    case CellBindedControlType.DateTimePicker:
                                    case CellBindedControlType.NumericTextBox:
                                    case CellBindedControlType.TextBox:
                                        DrawCellControlTextBox(e, rec, r, f);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
        private bool DrawCellControlValidatePrerequesite(int r, int f, CellState cellState)
        {
            // Slots beyond the array are rejected. The width is judged from row 0, since all rows
            // are built with equal length.
            if (r >= cellArray.Length || f >= cellArray[0].Length)
            {
                return false;
            }
            if ((cellState == CellState.Selected && !ReferenceEquals(cellArray[r][f], this.selectedCell)) || (cellState == CellState.HighLighted && !ReferenceEquals(cellArray[r][f], this.highLightedCell)) || (cellState == CellState.Unspecified && (ReferenceEquals(cellArray[r][f], this.selectedCell) || ReferenceEquals(cellArray[r][f], this.highLightedCell))))
            {
                return false;
            }
            return true;
        }
        private void DrawCellControlButton(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // Only Advanced cells draw a button. An enabled, unpushed button picks its look from
            // whether it is highlighted and whether it is selected. Neither gives Normal; selected
            // only gives focused Default; highlighted only gives Hot; both give focused Hot.
            if (cellArray[r][f].Type == CellType.Advanced)
            {
                if (cellArray[r][f].Enabled)
                {
                    if (cellArray[r][f].ButtonState == ButtonState.Pushed)
                    {
                        ButtonRenderer.DrawButton(e.Graphics,Rectangle.Truncate(rec), true,PushButtonState.Pressed);
                    }
                    else
                    {
                        if (!ReferenceEquals(cellArray[r][f], this.highLightedCell) && !ReferenceEquals(cellArray[r][f], this.selectedCell))
                        {
                            ButtonRenderer.DrawButton(e.Graphics, Rectangle.Truncate(rec), false, PushButtonState.Normal);
                        }
                        if (!ReferenceEquals(cellArray[r][f], this.highLightedCell) && ReferenceEquals(cellArray[r][f], this.selectedCell))
                        {
                            ButtonRenderer.DrawButton(e.Graphics,Rectangle.Truncate(rec), true,PushButtonState.Default);
                        }
                        if (ReferenceEquals(cellArray[r][f], this.highLightedCell) && !ReferenceEquals(cellArray[r][f], this.selectedCell))
                        {
                            ButtonRenderer.DrawButton(e.Graphics,Rectangle.Truncate(rec), false,PushButtonState.Hot);
                        }
                        if (ReferenceEquals(cellArray[r][f], this.highLightedCell) && ReferenceEquals(cellArray[r][f], this.selectedCell))
                        {
                            ButtonRenderer.DrawButton(e.Graphics,Rectangle.Truncate(rec), true,PushButtonState.Hot);
                        }
                    }
                }
                else
                {
                    ButtonRenderer.DrawButton(e.Graphics, Rectangle.Truncate(rec),PushButtonState.Disabled);
                }
                // The caption font is built from the cell format on each paint and disposed right
                // after drawing.
                using (Font captionFont = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
                {
                    DrawString(rec, e, cellArray[r][f].DataBindCaption, cellArray[r][f].Format.HAlign, cellArray[r][f].Format.VAlign, captionFont, cellArray[r][f].Format.FontColor);
                }
            }
        }
        private void DrawCellControlCheckBox(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            if (cellArray[r][f].Type == CellType.Advanced)
            {
                // The check box uses the rightmost DataBindCaptionWidthPercentage share of the
                // cell. With X = 0, Width = 100 and 0.3, the area becomes X = 70, Width = 30. The
                // box is then centred in that area. Convert.ToInt32 rounds to the nearest integer,
                // with halves going to even.
                rec.X = rec.X + rec.Width * (1 - (float)cellArray[r][f].DataBindCaptionWidthPercentage);
                rec.Width = rec.Width * (float)cellArray[r][f].DataBindCaptionWidthPercentage;

                int x = Convert.ToInt32(rec.X + (rec.Width - Fundamental.DEFAULT_CHECKBOX_WIDTH) / 2);
                int y = Convert.ToInt32(rec.Y + (rec.Height - Fundamental.DEFAULT_CHECKBOX_HEIGHT) / 2);
                Point point = new Point(x, y);
                if (cellArray[r][f].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    DrawCellControlCheckBoxChecked(e, r, f, point);
                }
                if (cellArray[r][f].CheckState == System.Windows.Forms.CheckState.Indeterminate)
                {
                    DrawCellControlCheckBoxIndeterminate(e, r, f, point);
                }
                if (cellArray[r][f].CheckState == System.Windows.Forms.CheckState.Unchecked)
                {
                    DrawCellControlCheckBoxUnchecked(e, r, f, point);
                }
                // The frame is drawn around the check box area only. The highlighted pen is used
                // unless the cell is also selected, in which case the selected pen wins.
                if ((!ReferenceEquals(cellArray[r][f], this.selectedCell) && ReferenceEquals(cellArray[r][f], this.highLightedCell)))
                {
                    e.Graphics.DrawRectangle(penHighLightedCellBorder, rec.X, rec.Y, rec.Width, rec.Height);
                }
                else if (ReferenceEquals(cellArray[r][f], this.selectedCell))
                {
                    e.Graphics.DrawRectangle(penSelectedCellBorder, rec.X, rec.Y, rec.Width, rec.Height);
                }
                else
                {
                    e.Graphics.DrawRectangle(penCellBorder, rec.X, rec.Y, rec.Width, rec.Height);
                }
            }
        }
    }
}
