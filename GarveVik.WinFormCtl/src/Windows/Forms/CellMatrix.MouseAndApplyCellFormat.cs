/*
 * Handles mouse and keyboard input on the cell matrix, paints it, and applies the cell format
 * dialog's settings to the selected region. A mouse press saves the current selection, validates
 * and ends any edit, and then sends left and right buttons to separate handlers. A left press does
 * one of three things: it starts a drag of the selection's modify indicator, it starts a drag-move
 * of the selection border, or it selects the cell under the mouse. Mouse move sets the cursor and
 * drag previews, and mouse up commits the drag or raises the cell button click. Accepting the
 * format dialog runs a fixed chain of steps, and any step that returns false ends the chain early.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualBasic;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class CellMatrix : InnerControlBase
    {
        /// <summary>
        /// Acts only on Return with an Advanced selected cell. A Button cell is drawn pushed and
        /// then normal again around the click, and CellButtonClick is raised only if the cell is
        /// enabled. A CheckBox cell goes to DoCellControlReturnKeyDown. Every other control type,
        /// and every other key, does nothing here.
        /// </summary>
        private void DoCellMatrixKeyDownBeginEditSelectedCell(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (selectedCell != null)
                {
                    if (selectedCell.Type == CellType.Advanced)
                    {
                        if (selectedCell.DataBindControlType == CellBindedControlType.Button)
                        {
                            SetCellButtonState(selectedCell, ButtonState.Pushed);
                            if (CellButtonClick != null && selectedCell.Enabled == true)
                            {
                                CellButtonClick(this, System.EventArgs.Empty);
                            }

                            SetCellButtonState(selectedCell, ButtonState.Normal);

                            // The Return key is still handed on after the click, so the key-down
                            // handling also runs for Button cells.
                            DoCellControlReturnKeyDownAndRaiseKeyDownEvent(e);
                        }
                        else if (selectedCell.DataBindControlType == CellBindedControlType.CheckBox)
                        {
                            DoCellControlReturnKeyDown(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gaining focus always clears isExternallySettingRegion, whatever its previous value.
        /// </summary>
        private void CellMatrix_GotFocus(object sender, System.EventArgs e)
        {
            isExternallySettingRegion = false;
        }

        private void CellMatrix_LostFocus(object sender, System.EventArgs e)
        {
            this.Invalidate();
        }

        private void CellMatrix_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DoCellMatrixMouseDown(e);
        }

        /// <summary>
        /// Runs the shared press sequence for both buttons. The later steps reach the button
        /// handlers only when validation of the current selection succeeds.
        /// </summary>
        private void DoCellMatrixMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // The previous selection is saved before ValidateBeforeSelectedCellChange and
            // EndEditSelectedCell run, so that they can't override it.
            if (selectedCell != null)
            {
                previousSelectedCell = selectedCell;
                previousSelectedRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
                previousSelectedRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
                previousSelectedRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndex;
                previousSelectedRegionBottomRightRowIndex = selectedRegionBottomRightRowIndex;
            }

            // A failed validation returns before the edit is ended, focus is taken or the
            // selection changes, so the press is ignored completely.
            if (ValidateBeforeSelectedCellChange() == false)
            {
                return;
            }

            // The edit is ended first, and the matrix then takes focus, so a press never leaves an
            // edit control in charge of the keyboard.
            EndEditSelectedCell();
            this.Focus();


            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DoCellMatrixMouseDownLeftButtonDown(e);
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DoCellMatrixMouseDownRightButtonDown(e);
            }

            // The comparison is by reference. previousSelectedCell is only refreshed when a cell
            // was selected on entry, so when selectedCell was null it still holds an older cell.
            if (previousSelectedCell != selectedCell)
            {
                if (SelectedCellChanged != null)
                {
                    CellEventArgs cellEventArgs = new CellEventArgs();

                    cellEventArgs.cellMatrix = this;
                    // The address is built from the mouse-down top-left. The column index plus one
                    // goes through IndexToAlphabet and the row index plus one is appended; for
                    // column 0 and row 4 the string is IndexToAlphabet(1) followed by "5".
                    cellEventArgs.r1C1 = SharedCommon.IndexToAlphabet(mouseDownRegionTopLeftColumnIndex + 1).ToString() + (mouseDownRegionTopLeftRowIndex + 1).ToString();
                    cellEventArgs.selectedCell = selectedCell;
                    cellEventArgs.previousSelectedCell = null;
                    SelectedCellChanged(this, cellEventArgs);
                }
            }
        }

        /// <summary>
        /// Both hit tests run against the rectangles saved from the last layout before any state
        /// changes, so the rest of the method sees one consistent answer for where the press
        /// landed.
        /// </summary>
        private void DoCellMatrixMouseDownLeftButtonDown(System.Windows.Forms.MouseEventArgs e)
        {
            bool mouseDownInDragMoveRegion1 = MouseEnterRegion(dragMoveRegionOuterRectangleF, dragMoveRegionInnerRectangleF, e);
            bool mouseDownInDragModifySelectedRegionIndicatorRegion1 = MouseEnterRectangle(dragModifySelectedRegionIndicatorRectangleF, e);

            // && binds tighter than ||, so this reads: Normal style, or BindedControlEnabled in
            // design mode. In any other case, dragging is not offered.
            if (style == CellMatrixStyle.Normal || style == CellMatrixStyle.BindedControlEnabled && this.DesignMode == true)
            {
                // The modify indicator wins over the move region when both contain the point; the
                // next test excludes that overlap again.
                if (mouseDownInDragModifySelectedRegionIndicatorRegion1)
                {
                    mouseDownInDragModifySelectedRegionIndicatorRegion = true;
                    mouseDownInDragMoveRegion = false;
                }

                if (mouseDownInDragMoveRegion1 && !mouseDownInDragModifySelectedRegionIndicatorRegion1)
                {
                    mouseDownInDragModifySelectedRegionIndicatorRegion = false;
                    mouseDownInDragMoveRegion = true;
                    // mouseDragging stays false until the mouse actually moves. Mouse up uses it
                    // to tell a plain click on the border apart from a move.
                    mouseDragging = false;

                    // The source cells and styles are captured now, at press time, so the move
                    // works on the region as it was before dragging changed the selection.
                    dragMoveSourceCells = GetCellsInSelectedRegion();
                    dragMoveSourceCellStyles = GetCellStylesInSelectedRegion();
                    GenerateDragMoveRegionBeginningInfo(e);
                }
            }

            // A plain selection happens only outside both regions. When the style check above
            // fails but the press still falls inside a region, neither branch runs and both flags
            // keep their earlier values.
            if (mouseDownInDragModifySelectedRegionIndicatorRegion1 == false && mouseDownInDragMoveRegion1 == false)
            {
                mouseDownInDragModifySelectedRegionIndicatorRegion = false;
                mouseDownInDragMoveRegion = false;

                DoMouseDown(e);

                // These lookups come after DoMouseDown(e), so they use the mouse-down region that
                // the press has just set.
                selectedCell = GetCellInMouseDownRegion();
                selectedCellStyle = GetCellStyleInMouseDownRegion();

                DoCellCheckedChange();
                OnSelectedCellChanged();

                if (selectedCell != null)
                {
                    if (selectedCell.Type == CellType.Advanced)
                    {
                        // At run time in BindedControlEnabled style (no Site, or a Site that is
                        // not in design mode), pressing an Advanced cell starts editing at once,
                        // without a second click.
                        if (style == CellMatrixStyle.BindedControlEnabled)
                        {
                            if (this.Site == null || this.Site.DesignMode == false)
                            {
                                if (selectedCell.DataBindControlType == CellBindedControlType.Button)
                                {
                                    // The pushed look set here is reset to Normal on mouse up, so
                                    // press and release always come in pairs for Button cells.
                                    SetCellButtonState(selectedCell, ButtonState.Pushed);
                                }

                                BeginEditSelectedCell(true);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A right press inside the selection, inset by 2 pixels on each side, keeps the selection.
        /// For example, with X 10 and Width 100, any e.X from 12 to 108 keeps it. A press outside
        /// is treated as a new press, and the context menu then opens on the new cell.
        /// </summary>
        private void DoCellMatrixMouseDownRightButtonDown(System.Windows.Forms.MouseEventArgs e)
        {

            if (!(e.X >= selectedRectangleF.X + 2 && e.X <= selectedRectangleF.X + selectedRectangleF.Width - 2 && e.Y >= selectedRectangleF.Y + 2 && e.Y <= selectedRectangleF.Y + selectedRectangleF.Height - 2))
            {
                DoMouseDown(e);
            }

            // The context menu uses the same style rule as dragging, so a run-time
            // BindedControlEnabled matrix never shows it.
            if (style == CellMatrixStyle.Normal || style == CellMatrixStyle.BindedControlEnabled && this.DesignMode == true)
            {
                contextMenu.InnerContextMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void CellMatrix_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The position is stored before the binding check, so mouseX and mouseY stay current
            // even while the method returns early.
            mouseX = e.X;
            mouseY = e.Y;

            // With no column or row binding there are no fields to test against, so neither
            // cursors nor drags are updated.
            if (bindedColumn == null || bindedRow == null)
            {
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                // With no button held, only the cursor is chosen. The drag-modify indicator takes
                // priority, then the move region, then the ordinary cell cursor. An empty column
                // or row field list always gives the default cursor.
                if (style == CellMatrixStyle.Normal || style == CellMatrixStyle.BindedControlEnabled && this.DesignMode == true)
                {
                    if (bindedColumn.Fields.Count == 0 || bindedRow.Fields.Count == 0)
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        bool mouseMoveInDragModifySelectedRegionIndicatorRegion = MouseEnterRectangle(dragModifySelectedRegionIndicatorRectangleF, e);
                        bool mouseMoveInDragMoveRegion = MouseEnterRegion(dragMoveRegionOuterRectangleF, dragMoveRegionInnerRectangleF, e);

                        if (mouseMoveInDragModifySelectedRegionIndicatorRegion)
                        {
                            this.Cursor = dragCopyCursor;
                        }

                        if (!mouseMoveInDragModifySelectedRegionIndicatorRegion)
                        {
                            if (mouseMoveInDragMoveRegion)
                            {
                                this.Cursor = dragMoveCursor;
                            }

                        }

                        if (!mouseMoveInDragModifySelectedRegionIndicatorRegion && !mouseMoveInDragMoveRegion)
                        {
                            this.Cursor = cellCursor;
                        }
                    }
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }

            // Both lookups use the stored mouse position. Only indexes of zero or more count as
            // being over a field, as the left-button check below shows.
            int mouseMovingColumnHeaderFieldIndex = GetMouseMovingColumnHeaderFieldIndex(mouseX);
            int mouseMovingRowHeaderFieldIndex = GetMouseMovingRowHeaderFieldIndex(mouseY);

            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                SetHighLightedCell(mouseMovingColumnHeaderFieldIndex, mouseMovingRowHeaderFieldIndex);
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Drag previews are rebuilt only while the mouse is over a field, so moving
                // outside the grid freezes the last preview instead of clearing it.
                if (mouseMovingColumnHeaderFieldIndex >= 0 && mouseMovingRowHeaderFieldIndex >= 0)
                {
                    if (mouseDownInDragModifySelectedRegionIndicatorRegion == true)
                    {
                        // The region is recomputed, then the miscellaneous regions are rebuilt
                        // from it, and then the control is invalidated; Paint draws from these
                        // stored regions.
                        GenerateDragModifiedRegion(e);
                        GenerateMiscRegion();
                        this.Invalidate();
                    }

                    if (mouseDownInDragMoveRegion == true)
                    {
                        // Setting mouseDragging here is what allows mouse up to commit the move;
                        // without at least one move over a field, mouse up returns early.
                        mouseDragging = true;
                        GenerateDragMoveRegionEndingInfo(e);
                        GenerateDragMoveRegion();
                        GenerateMiscRegion();
                        this.Invalidate();
                    }
                }

                // This call runs on every left-button move, including outside the fields and
                // during drags, with the possibly negative indexes.
                DoUpdateSelectedRegion(mouseMovingColumnHeaderFieldIndex, mouseMovingRowHeaderFieldIndex);
            }
        }

        private void CellMatrix_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DoCellMatrixMouseUp(e);
        }

        /// <summary>
        /// Mouse up first finishes a drag of the modify indicator, then a drag-move. The
        /// button-click handling at the end runs only when neither drag flag is still set.
        /// </summary>
        private void DoCellMatrixMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseDownInDragModifySelectedRegionIndicatorRegion == true)
            {
                // An inverted range is never committed: if the modified top-left is past the
                // bottom-right on either axis, the selection keeps its old bounds. The flag is
                // cleared and the control redrawn in both cases.
                if (dragModifySelectedRegion_ModifiedTopLeftColumnIndex <= dragModifySelectedRegion_ModifiedBottomRightColumnIndex &&
                    dragModifySelectedRegion_ModifiedTopLeftRowIndex <= dragModifySelectedRegion_ModifiedBottomRightRowIndex)
                {
                    selectedRegionTopLeftColumnIndex = dragModifySelectedRegion_ModifiedTopLeftColumnIndex;
                    selectedRegionTopLeftRowIndex = dragModifySelectedRegion_ModifiedTopLeftRowIndex;
                    selectedRegionBottomRightColumnIndex = dragModifySelectedRegion_ModifiedBottomRightColumnIndex;
                    selectedRegionBottomRightRowIndex = dragModifySelectedRegion_ModifiedBottomRightRowIndex;
                }

                UpdateMiscRegion();
                mouseDownInDragModifySelectedRegionIndicatorRegion = false;
                this.Invalidate();
            }

            if (mouseDownInDragMoveRegion == true)
            {
                // A press on the move region without any movement ends here, so the button-click
                // handling below is skipped.
                if (mouseDragging == false)
                {
                    return;
                }
                else
                {
                    // Dropping the region where it started counts as no move. The flag is cleared
                    // and the selection is redrawn, but DoDragMove is not called.
                    if (selectedRegionTopLeftColumnIndex == dragMoveRegion_MovedTopLeftColumnIndex &&
                        selectedRegionTopLeftRowIndex == dragMoveRegion_MovedTopLeftRowIndex &&
                        selectedRegionBottomRightColumnIndex == dragMoveRegion_MovedBottomRightColumnIndex &&
                        selectedRegionBottomRightRowIndex == dragMoveRegion_MovedBottomRightRowIndex)
                    {
                        mouseDownInDragMoveRegion = false;
                        RefreshSelectedRegion();
                        return;
                    }
                }

                // The old bounds are saved so the selection can be put back if the move fails.
                selectedRegionTopLeftColumnIndexBeforeDragMove = selectedRegionTopLeftColumnIndex;
                selectedRegionTopLeftRowIndexBeforeDragMove = selectedRegionTopLeftRowIndex;
                selectedRegionBottomRightColumnIndexBeforeDragMove = selectedRegionBottomRightColumnIndex;
                selectedRegionBottomRightRowIndexBeforeDragMove = selectedRegionBottomRightRowIndex;

                // The selection is moved to its target before DoDragMove runs. For example,
                // columns 2-3 dropped at columns 5-6 become the selection, and a false result from
                // DoDragMove restores columns 2-3.
                selectedRegionTopLeftColumnIndex = dragMoveRegion_MovedTopLeftColumnIndex;
                selectedRegionTopLeftRowIndex = dragMoveRegion_MovedTopLeftRowIndex;
                selectedRegionBottomRightColumnIndex = dragMoveRegion_MovedBottomRightColumnIndex;
                selectedRegionBottomRightRowIndex = dragMoveRegion_MovedBottomRightRowIndex;
                UpdateMiscRegion();
                this.Invalidate();

                // Only a successful move rebuilds the whole matrix; a failed one only restores the
                // selection bounds and the related regions.
                if (DoDragMove() == true)
                {
                    RefreshCellMatrix();
                }
                else
                {
                    selectedRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndexBeforeDragMove;
                    selectedRegionTopLeftRowIndex = selectedRegionTopLeftRowIndexBeforeDragMove;
                    selectedRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndexBeforeDragMove;
                    selectedRegionBottomRightRowIndex = selectedRegionBottomRightRowIndexBeforeDragMove;
                    UpdateMiscRegion();
                }

                mouseDownInDragMoveRegion = false;
                mouseDragging = false;
                this.Invalidate();
            }

            if ((mouseDownInDragModifySelectedRegionIndicatorRegion == false) && (mouseDownInDragMoveRegion == false))
            {
                if (selectedCell != null)
                {
                    if (selectedCell.DataBindControlType == CellBindedControlType.Button)
                    {
                        // The release point is first mapped to a single field and then widened to
                        // the merged range of the cell there, so any release point inside one
                        // merged cell gives the same four indexes.
                        DoCellMatrixMouseUpGetOriginalRegionInfo(e);
                        DoCellMatrixMouseUpGetExpandedRegionInfo();
                        if (selectedCell.Enabled == true)
                        {
                            // The click is raised only when the release range equals the press
                            // range on all four edges, so releasing over another cell cancels the
                            // click. The button look is reset to Normal either way.
                            if (mouseDownRegionTopLeftColumnIndex == mouseUpRegionTopLeftColumnIndex
                                && mouseDownRegionBottomRightColumnIndex == mouseUpRegionBottomRightColumnIndex
                                && mouseDownRegionTopLeftRowIndex == mouseUpRegionTopLeftRowIndex
                                && mouseDownRegionBottomRightRowIndex == mouseUpRegionBottomRightRowIndex)
                            {
                                if (CellButtonClick != null)
                                {
                                    CellButtonClick(this, System.EventArgs.Empty);
                                }
                            }
                        }

                        SetCellButtonState(selectedCell, System.Windows.Forms.ButtonState.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Scans the visible columns and then the visible rows from their first visible field. Each
        /// test is half-open: a point on a field's right or bottom edge belongs to the next field.
        /// If no field matches on an axis, the mouse-up indexes for that axis keep their earlier
        /// values.
        /// </summary>
        private void DoCellMatrixMouseUpGetOriginalRegionInfo(System.Windows.Forms.MouseEventArgs e)
        {
            float tempWidth = 0;
            for (int j = bindedColumn.LeftMostVisibleFieldIndex; j < bindedColumn.Fields.Count; j++)
            {
                tempWidth = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, j);
                if (e.X >= tempWidth && e.X < (tempWidth + bindedColumn.Fields[j].Width))
                {
                    mouseUpRegionTopLeftColumnIndex = j;
                    mouseUpRegionBottomRightColumnIndex = j;
                    break;
                }
            }

            // Sometimes bindedRow may haven't been assigned. Below codes are to make sure this app don't crash.
            if (bindedRow != null)
            {
                for (int i = bindedRow.TopMostVisibleFieldIndex; i < bindedRow.Fields.Count; i++)
                {
                    if (e.Y >= bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) && e.Y < (bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) + bindedRow.Fields[i].Height))
                    {
                        mouseUpRegionTopLeftRowIndex = i;
                        mouseUpRegionBottomRightRowIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Widens the mouse-up position to the full range of the cell stored there. cellArray is
        /// indexed by row and then column. Positions outside the field counts, and empty slots,
        /// leave the single-field region as it is.
        /// </summary>
        private void DoCellMatrixMouseUpGetExpandedRegionInfo()
        {
            if (cellArray == null)
            {
                return;
            }

            if (mouseUpRegionTopLeftRowIndex < 0 || mouseUpRegionTopLeftRowIndex >= bindedRow.Fields.Count ||
                mouseUpRegionTopLeftColumnIndex < 0 || mouseUpRegionTopLeftColumnIndex >= bindedColumn.Fields.Count)
            {
                return;
            }

            int columnIndexAdjusted = 0;
            int row1Adjusted = 0;
            int columnIndex2Adjusted = 0;
            int row2Adjusted = 0;

            // For example, a release at row 4, column 2 over a cell whose Range spans rows 3-5 and
            // columns 1-2 gives top-left column 1, row 3 and bottom-right column 2, row 5.
            Cell tempCell = cellArray[mouseUpRegionTopLeftRowIndex][mouseUpRegionTopLeftColumnIndex];
            if (tempCell != null)
            {
                columnIndexAdjusted = tempCell.Range.LeftColumnIndex;
                columnIndex2Adjusted = tempCell.Range.RightColumnIndex;
                row1Adjusted = tempCell.Range.TopRowIndex;
                row2Adjusted = tempCell.Range.BottomRowIndex;

                mouseUpRegionTopLeftColumnIndex = columnIndexAdjusted;
                mouseUpRegionTopLeftRowIndex = row1Adjusted;
                mouseUpRegionBottomRightColumnIndex = columnIndex2Adjusted;
                mouseUpRegionBottomRightRowIndex = row2Adjusted;
            }
        }

        #region Paint

        /// <summary>
        /// The cached bitmap is refreshed and drawn first, and each overlay is drawn on top of the
        /// ones before it. Cell controls are drawn in the order unspecified, then highlighted, then
        /// selected, so the selected cell ends up on top; the resize line is drawn last of all.
        /// </summary>
        private void CellMatrix_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                RefreshBitmap();
                if (bitmap != null)
                {
                    e.Graphics.DrawImage(bitmap, new Point(0, 0));
                }

                DrawCellControl(e, CellState.Unspecified);
                DrawCellControl(e, CellState.HighLighted);
                DrawCellControl(e, CellState.Selected);
                FillSelectedRegionBackColor(e);
                DrawSelectedRegionInnerBorder(e);
                DrawCutCopyRegionBorder(e);
                DrawSelectedRegionOuterBorder(e);
                DrawDragCopyIndicator(e);
                DrawDragCopyRegion(e);
                DrawDragMoveRegion(e);
                DrawCellResizeIndicatorLine(e);
            }
            catch (NullReferenceException nullEx)
            {
                MessageBox.Show(nullEx.Message + "\n" + nullEx.StackTrace, "CellMatrix_Paint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Counted functions

        #region CellMatrixForm Event

        /// <summary>
        /// Closing the format form only clears cellFormIsVisible; no format change is applied.
        /// </summary>
        private void CellMatrixForm_Closed(object sender, System.EventArgs e)
        {
            cellFormIsVisible = false;
        }

        private void CellMatrixForm_btnAccept_Click(object sender, System.EventArgs e)
        {
            DoApplyCellFormat();
        }

        /// <summary>
        /// Applies the dialog to the selected region. Each step that returns false ends the method
        /// with the form still open, and changes made to cells by earlier steps stay in place. New
        /// cells and styles are added to cells and cellStyles only after every step has passed.
        /// </summary>
        private void DoApplyCellFormat()
        {
            // Merging more than one cell first asks a Yes/No question. Any answer other than Yes
            // clears cellFormIsVisible and returns before anything is created.
            if (GetCellsInSelectedRegion().Count > 1 && cellForm.chkMergeCell.CheckState == CheckState.Checked)
            {
                DialogResult result = MessageBox.Show("选定区域包含多重数值，合并到一个单元格后只能保留最左上角的数据。", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    cellFormIsVisible = false;
                    return;
                }
            }

            // Cells in returned list may be newly created Cells, not existing Cells. We'd better not
            // to save returned list at first, because then we will have to remove them separately from
            // cells and cellStyles.
            ReadOnlyCellStyleCollection cellStylesTemp_Create = CreateCellStylesInSelectedRegion(false);
            ReadOnlyCellCollection cellsTemp_Create = CreateAndGetCellsInSelectedRegion();

            if (DoApplyCellFormatTabIndex(cellsTemp_Create) == false)
            {
                return;
            }

            // A negative SelectedIndex means no control type was chosen, so the control types of
            // the cells are left unchanged.
            if (cellForm.cmbBindedControlType.SelectedIndex >= 0)
            {
                if(DoApplyCellFormatBindedControlType(cellsTemp_Create) == false)
                {
                    return;
                }
            }

            // The merge check box is tri-state: Checked merges, Unchecked splits, and
            // Indeterminate leaves merging as it is.
            if (cellForm.chkMergeCell.CheckState == CheckState.Checked)
            {
                DoMergeCells(cellsTemp_Create, cellStylesTemp_Create);
            }

            if (cellForm.chkMergeCell.CheckState == CheckState.Unchecked)
            {
                DoSplitMergedCell(cellsTemp_Create, cellStylesTemp_Create);
            }

            if (DoApplyCellFormatCellName(cellsTemp_Create) == false)
            {
                return;
            }

            // The same dialog values are applied to the cells and to their styles.
            DoApplyCellFormatProperties(cellsTemp_Create);
            DoApplyCellFormatProperties(cellStylesTemp_Create);
            DoApplyCellFormatAbuttedCellBorders();

            // The Contains checks prevent duplicates, because the returned collections can hold
            // both existing and newly created items.
            foreach (Cell cell in cellsTemp_Create)
            {
                if (cells.Contains(cell) == false)
                {
                    cells.Add(cell);
                }
            }

            foreach (CellStyle cellStyle in cellStylesTemp_Create)
            {
                if (cellStyles.Contains(cellStyle) == false)
                {
                    cellStyles.Add(cellStyle);
                }
            }

            // CellFormatChanged is raised only after all steps have passed and the collections are
            // updated, but before the form closes and the display is refreshed.
            if (CellFormatChanged != null)
            {
                CellFormatChanged(this, new System.EventArgs());
            }

            cellForm.Close();
            // Marking the bitmap dirty forces RefreshBitmap to redraw it with the new formats
            // before the selection regions are rebuilt.
            bitmapIsDirty = true;
            RefreshBitmap();
            GenerateMiscRegion();
            RefreshSelectedRegion();
        }

        /// <summary>
        /// The combo index is cast straight to CellBindedControlType, so the order of the combo
        /// items must match the order of the enum. A ComboBox, TextBox, NumericTextBox or
        /// DropButtonTextBox cell whose property check fails returns false at once, and cells
        /// earlier in the loop keep their new settings.
        /// </summary>
        private bool DoApplyCellFormatBindedControlType(ReadOnlyCellCollection cellsTemp)
        {
            foreach (Cell cell in cellsTemp)
            {
                cell.DataBindControlType = (CellBindedControlType)cellForm.cmbBindedControlType.SelectedIndex;

                if (cell.DataBindControlType == CellBindedControlType.CheckBox)
                {
                    DoApplyCellFormatBindedControlTypeCheckBox(cell);
                }

                if (cell.DataBindControlType == CellBindedControlType.ComboBox)
                {
                    if(DoApplyCellFormatBindedControlTypeComboBox(cell) == false)
                    {
                        return false;
                    }
                }

                if (cell.DataBindControlType == CellBindedControlType.TextBox  || cell.DataBindControlType == CellBindedControlType.NumericTextBox)
                {
                    if (DoApplyCellFormatBindedControlTypeNumericTextBoxTextBox(cell) == false)
                    {
                        return false;
                    }
                }

                if (cell.DataBindControlType == CellBindedControlType.DropButtonTextBox)
                {
                    if(DoApplyCellFormatBindedControlTypeDropButtonTextBox(cell) == false)
                    {
                        return false;
                    }
                }

                // After the type changes, a stored Tag that does not suit the new type is dropped
                // together with the cell text. A DateTimePicker cell needs a date, a
                // NumericTextBox cell needs a numeric string, and a ComboBox cell needs a Tag that
                // compares equal to one of its items.
                if (cell.Tag != null)
                {
                    if (cell.DataBindControlType == CellBindedControlType.DateTimePicker)
                    {
                        if (SharedCommon.IsDate(cell.Tag) == false)
                        {
                            cell.Tag = null;
                            cell.Text = string.Empty;
                        }
                    }

                    if (cell.DataBindControlType == CellBindedControlType.NumericTextBox)
                    {
                        if (Information.IsNumeric(cell.Tag.ToString()) == false)
                        {
                            cell.Tag = null;
                            cell.Text = string.Empty;
                        }
                    }


                    if (cell.DataBindControlType == CellBindedControlType.ComboBox)
                    {
                        bool tagValueIsValid = false;
                        for (int i = 0; i < cell.Items.Count; i++)
                        {
                            if (cell.Tag == cell.Items[i])
                            {
                                tagValueIsValid = true;
                            }
                        }

                        if (tagValueIsValid == false)
                        {
                            cell.Tag = null;
                            cell.Text = string.Empty;
                        }
                    }
                }

                // A CheckBox cell must hold True or False as its text.
                if (cell.DataBindControlType == CellBindedControlType.CheckBox)
                {
                    if(string.IsNullOrEmpty(cell.Text) == false)
                    {
                        // It is surprise that if cell.Text.ToLower() == false.ToString() is used here it doesn't work, False != false
                        if((cell.Text != true.ToString()) && (cell.Text != false.ToString()))
                        {
                            cell.Text = false.ToString();
                            cell.Checked = false;
                            cell.CheckState = CheckState.Unchecked;
                        }
                    }
                    else
                    {
                        cell.Text = false.ToString();
                        cell.Checked = false;
                        cell.CheckState = CheckState.Unchecked;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the check box panel only when its first control is a CheckBoxPropertyControl and
        /// the checkBoxPropertyControl field is set; otherwise the cell is unchanged. Any selected
        /// item whose text is not "Checked" means unchecked. The cell text is then set to match, as
        /// "True" or "False".
        /// </summary>
        private void DoApplyCellFormatBindedControlTypeCheckBox(Cell cell)
        {
            if (cellForm.panelBindedControlProperty.Controls.Count > 0)
            {
                if (cellForm.panelBindedControlProperty.Controls[0] is CheckBoxPropertyControl)
                {
                    if (checkBoxPropertyControl != null)
                    {
                        cell.Checked = (checkBoxPropertyControl.cmbChecked.SelectedItem.ToString() == CheckState.Checked.ToString() ? true : false);
                        cell.CheckState = (cell.Checked ? CheckState.Checked : CheckState.Unchecked);

                        cell.Text = cell.Checked.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing and returns true unless the panel shows a ComboBoxPropertyControl. The
        /// style index is cast to ComboBoxStyle. Text that fails the numeric test shows a message,
        /// moves focus to the box and returns false, which leaves the dialog open for correction.
        /// </summary>
        private bool DoApplyCellFormatBindedControlTypeComboBox(Cell cell)
        {
            if (cellForm.panelBindedControlProperty.Controls.Count > 0)
            {
                if (cellForm.panelBindedControlProperty.Controls[0] is ComboBoxPropertyControl)
                {
                    if (comboBoxPropertyControl != null)
                    {
                        cell.DataBindControlComboBoxStyle = (ComboBoxStyle)comboBoxPropertyControl.cmbStyle.SelectedIndex;
                        if (Information.IsNumeric(comboBoxPropertyControl.txtMaxDropDownItems.Text))
                        {
                            cell.MaxDropDownItems = Convert.ToInt32(comboBoxPropertyControl.txtMaxDropDownItems.Text);
                        }
                        else
                        {
                            MessageBox.Show("MaxDropDownItems 值应该是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            comboBoxPropertyControl.txtMaxDropDownItems.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks three boxes in order: MaxDropDownItems, drop-down width and MaxLength. The first
        /// value that fails the numeric test shows a message, takes focus and returns false, and
        /// values set before it stay on the cell. A numeric but negative width or length, such as
        /// "-5", is skipped without a message, so the old value stays and the method still returns
        /// true.
        /// </summary>
        private bool DoApplyCellFormatBindedControlTypeDropButtonTextBox(Cell cell)
        {
            if (cellForm.panelBindedControlProperty.Controls.Count > 0)
            {
                if (cellForm.panelBindedControlProperty.Controls[0] is GridTextBoxPropertyControl)
                {
                    if (gridTextBoxPropertyControl != null)
                    {
                        cell.DataBindControlGridTextBoxStyle = (GridTextBoxStyle)gridTextBoxPropertyControl.cmbStyle.SelectedIndex;
                        if (Information.IsNumeric(gridTextBoxPropertyControl.txtMaxDropDownItems.Text))
                        {
                            cell.MaxDropDownItems = Convert.ToInt32(gridTextBoxPropertyControl.txtMaxDropDownItems.Text);
                        }
                        else
                        {
                            MessageBox.Show("MaxDropDownItems 值应该是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            gridTextBoxPropertyControl.txtMaxDropDownItems.Focus();
                            return false;
                        }

                        if (Information.IsNumeric(gridTextBoxPropertyControl.txtDropDownGridWidth.Text))
                        {
                            if (Convert.ToInt32(gridTextBoxPropertyControl.txtDropDownGridWidth.Text) >= 0)
                            {
                                cell.DataBindControlGridTextBoxDropDownGridWidth = Convert.ToInt32(gridTextBoxPropertyControl.txtDropDownGridWidth.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show("下拉列表宽度应该是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            gridTextBoxPropertyControl.txtDropDownGridWidth.Focus();
                            return false;
                        }

                        if (Information.IsNumeric(gridTextBoxPropertyControl.txtMaxLength.Text))
                        {
                            if (Convert.ToInt32(gridTextBoxPropertyControl.txtMaxLength.Text) >= 0)
                            {
                                cell.TextMaxLength = Convert.ToInt32(gridTextBoxPropertyControl.txtMaxLength.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show("MaxLength 值应该是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            gridTextBoxPropertyControl.txtMaxLength.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Used for both TextBox and NumericTextBox cells. FillUpVacanciesByZero is set before
        /// MaxLength is checked, so it is kept even when MaxLength fails. A negative numeric
        /// MaxLength is ignored, the same way as in the drop-button panel.
        /// </summary>
        private bool DoApplyCellFormatBindedControlTypeNumericTextBoxTextBox(Cell cell)
        {
            if (cellForm.panelBindedControlProperty.Controls.Count > 0)
            {
                if (cellForm.panelBindedControlProperty.Controls[0] is TextBoxPropertyControl)
                {
                    if (textBoxPropertyControl != null)
                    {
                        cell.FillUpVacanciesByZero = textBoxPropertyControl.chkFillUpVacanciesByZero.Checked;

                        if (Information.IsNumeric(textBoxPropertyControl.txtMaxLength.Text))
                        {
                            if (Convert.ToInt32(textBoxPropertyControl.txtMaxLength.Text) >= 0)
                            {
                                cell.TextMaxLength = Convert.ToInt32(textBoxPropertyControl.txtMaxLength.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show("MaxLength 值应该是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            textBoxPropertyControl.txtMaxLength.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A non-blank name goes only to one cell, either the first of cellsTemp or a cell created
        /// for an empty selection, and only after the ValidateCellName handler does not cancel.
        /// When no handler is subscribed, no name is set and the method still returns true. A
        /// cancel shows a message and returns false.
        /// </summary>
        private bool DoApplyCellFormatCellName(ReadOnlyCellCollection cellsTemp)
        {
            ReadOnlyCellCollection cellsTemp2 = GetCellsInSelectedRegion();
            if (cellForm.txtCellName.Text.Trim().Length > 0)
            {
                if (cellsTemp.Count == 0)
                {
                    if (ValidateCellName != null)
                    {
                        CellEventArgs cellEventArgs = new CellEventArgs(cellForm.txtCellName.Text.Trim(), null);
                        ValidateCellName(this, cellEventArgs);

                        if (cellEventArgs.Cancel == false)
                        {
                            // For an empty selection a cell is created first and the region is
                            // read again, so the name goes to the new cell; if the region is still
                            // empty, nothing is named.
                            CreateCell();
                            cellsTemp2 = GetCellsInSelectedRegion();

                            if(cellsTemp2.Count > 0)
                            {
                                cellsTemp2[0].Name = cellForm.txtCellName.Text.Trim();
                            }
                        }
                        else
                        {
                            MessageBox.Show("已存在名为 " + cellForm.txtCellName.Text.Trim() + " 的单元格！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cellFormIsVisible = false;
                            return false;
                        }
                    }
                }
                else
                {
                    if (ValidateCellName != null)
                    {
                        CellEventArgs cellEventArgs = new CellEventArgs(cellForm.txtCellName.Text.Trim(), cellsTemp[0]);
                        ValidateCellName(this, cellEventArgs);

                        if (cellEventArgs.Cancel == false)
                        {
                            cellsTemp[0].Name = cellForm.txtCellName.Text.Trim();
                        }
                        else
                        {
                            MessageBox.Show("已存在名为 " + cellForm.txtCellName.Text.Trim() + " 的单元格！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cellFormIsVisible = false;
                            return false;
                        }
                    }
                }
            }
            else
            {
                // A blank or whitespace-only name clears the name of every cell in the selected
                // region.
                cellsTemp2 = GetCellsInSelectedRegion();

                // 如果 Range 大小是 2 X 3，在编辑状态下可以把名称设置为空，而现在的用法要求在所有情况下都把 Cell 的名称设置为空
                for(int i = 0; i < cellsTemp2.Count; i++)
                {
                    cellsTemp2[i].Name = string.Empty;
                }
            }

            return true;
        }

        /// <summary>
        /// Each dialog value is applied only when it states a choice: a combo index of zero or
        /// more, a check box that is not Indeterminate, a color box whose text is not
        /// INDETERMINATE_COLOR_TEXT, or non-empty text. This lets a dialog opened on cells with
        /// mixed values change only the settings the user set.
        /// </summary>
        private void DoApplyCellFormatProperties(ReadOnlyCellCollection cellsTemp2)
        {
            // These properties are bound to all cells in cellsTemp
            foreach (Cell cell in cellsTemp2)
            {
                if (cellForm.cmbCellType.SelectedIndex >= 0)
                {
                    // The type is assigned first, so the TabStop test below uses the new type.
                    cell.Type = (CellType)cellForm.cmbCellType.SelectedIndex;
                }

                if ((string.IsNullOrEmpty(cellForm.txtBindText.Text.Trim()) == false))
                {
                    cell.DataBindCaption = cellForm.txtBindText.Text.Trim();
                }

                if (cellForm.cmbBindTextHAlignment.SelectedIndex >= 0)
                {
                    cell.Format.BindTextHAlign = (StringAlignment)cellForm.cmbBindTextHAlignment.SelectedIndex;
                }

                if (cellForm.cmbBindTextVAlignment.SelectedIndex >= 0)
                {
                    cell.Format.BindTextVAlign = (VerticalAlignment)cellForm.cmbBindTextVAlignment.SelectedIndex;
                }

                // Text that is not a whole number is not applied. The value is stored as a
                // fraction of DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM; if that is 100, an entry
                // of 30 is stored as 0.3.
                int widthPercentage;
                if (int.TryParse(gridTextBoxDataBindCaptionWidth.Text, out widthPercentage) && widthPercentage >= 0)
                {
                    cell.DataBindCaptionWidthPercentage = (Convert.ToDecimal(gridTextBoxDataBindCaptionWidth.Text) / new decimal(DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM));
                }

                if (cellForm.cmbTabStop.SelectedIndex >= 0)
                {
                    // TabStop becomes true only for combo index 0 on an Advanced cell; every other
                    // index or type sets it to false.
                    if (cellForm.cmbTabStop.SelectedIndex == 0 && cell.Type == CellType.Advanced)
                    {
                        cell.TabStop = true;
                    }
                    else
                    {
                        cell.TabStop = false;
                    }
                }

                if (cellForm.chkEnabled.CheckState != CheckState.Indeterminate)
                {
                    // The check box works in reverse: a checked chkEnabled disables the cell, and
                    // an unchecked one enables it.
                    cell.Enabled = (cellForm.chkEnabled.Checked == true ? false : true);
                }

                if (cellForm.chkVisible.CheckState != CheckState.Indeterminate)
                {
                    cell.Visible = (cellForm.chkVisible.Checked == true ? true : false);
                }

                if (cellForm.chkShowZero.CheckState != CheckState.Indeterminate)
                {
                    cell.ShowZero = (cellForm.chkShowZero.Checked == true ? true : false);
                }

                if (cellForm.txtBackColor.Text != INDETERMINATE_COLOR_TEXT)
                {
                    cell.Format.BackColor = cellForm.txtBackColor.BackColor;
                }

                if (cellForm.txtFontColor.Text != INDETERMINATE_COLOR_TEXT)
                {
                    cell.Format.FontColor = cellForm.txtFontColor.BackColor;
                }

                if (string.IsNullOrEmpty(cellForm.txtFont.Text) == false)
                {
                    // The font box text only decides whether the font is applied. The face, size
                    // and style come from the fontFace, fontSize and fontStyle fields.
                    cell.Format.FontFace = fontFace;
                    cell.Format.FontSize = fontSize;
                    cell.Format.FontStyle = fontStyle;
                }


                if (cellForm.cmbDataType.SelectedIndex >= 0)
                {
                    // The data type is written both to the cell and to its Format, so the two stay
                    // the same.
                    cell.DataType = (ControlDataType)cellForm.cmbDataType.SelectedIndex;
                    cell.Format.DataType = (ControlDataType)cellForm.cmbDataType.SelectedIndex;
                }

                if (cellForm.cmbFormatType.SelectedIndex >= 0)
                {
                    cell.Format.FormatType = (FormatType)cellForm.cmbFormatType.SelectedIndex;
                }

                if (cellForm.cmbHorizontalAlignment.SelectedIndex >= 0)
                {
                    cell.Format.HAlign = (StringAlignment)cellForm.cmbHorizontalAlignment.SelectedIndex;
                }

                if (cellForm.cmbVertialAlignment.SelectedIndex >= 0)
                {
                    cell.Format.VAlign = (VerticalAlignment)cellForm.cmbVertialAlignment.SelectedIndex;
                }

                if (cellForm.chkAutoWarp.CheckState != CheckState.Indeterminate)
                {
                    cell.Format.AutoWrap = (cellForm.chkAutoWarp.Checked == true ? true : false);
                }

                if (cellForm.chkScaleFont.CheckState != CheckState.Indeterminate)
                {
                    cell.ScaleFontToFit = (cellForm.chkScaleFont.Checked == true ? true : false);
                }
            }
        }
        #endregion

        #endregion
    }
}
