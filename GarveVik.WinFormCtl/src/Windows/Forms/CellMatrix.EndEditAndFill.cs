/*
 * Handles input, editing and painting for a grid of cells stored in cellArray, a jagged array
 * indexed [row][column] whose slots covered by a merged cell all hold the same Cell. DoMouseDown
 * and DoUpdateSelectedRegion turn pointer positions into row and column field indices, widen them
 * to the merged cell under the pointer and raise the header and selection events. DoKeyDown and
 * DoTabKeyPressed open or move an overlaid editor, and the EndEdit methods copy the TextBox,
 * ComboBox or DateTimePicker value back into selectedCell before hiding it. The Fill and Draw
 * methods paint backgrounds and text for the visible fields. Most methods share the selected, hot
 * and mouse-down index fields, and GenerateMiscRegion must run after those indices change so the
 * rectangles used for painting match them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	#region 方法声明
    partial class CellMatrix
    {
        /// <summary>
        /// 按照用户命令移动被选中单元的值和单元格样式到新的位置
        /// </summary>
        /// <param name="offsetX">指示列偏移方向和大小，正数向右移动，负数向左移动</param>
        /// <param name="offsetY">指示行偏移方向和大小，正数向下移动，负数向上移动</param>
        private void DoDragMoveMoveCellAndCellStyleToNewRegion(int offsetX, int offsetY)
        {
            int i, j;

            // A source cell is moved only if all four of its edges land inside the bound columns
            // and rows after the offset; a cell that would fall off any edge keeps its current
            // range and slots.
            foreach (Cell cell in dragMoveSourceCells)
            {
                // Example: a cell spanning columns 2 to 3 with offsetX = -3 gives a left index of
                // -1, so the test fails and that cell is skipped while the other cells in the list
                // still move.
                if (cell.Range.LeftColumnIndex + offsetX >= 0 &&
                    cell.Range.LeftColumnIndex + offsetX < this.bindedColumn.Fields.Count &&
                    cell.Range.RightColumnIndex + offsetX >= 0 &&
                    cell.Range.RightColumnIndex + offsetX < this.bindedColumn.Fields.Count &&
                    cell.Range.TopRowIndex + offsetY >= 0 &&
                    cell.Range.TopRowIndex + offsetY < this.bindedRow.Fields.Count &&
                    cell.Range.BottomRowIndex + offsetY >= 0 &&
                    cell.Range.BottomRowIndex + offsetY < this.bindedRow.Fields.Count
                    )
                {
                    // SetCellRange receives field objects looked up at the shifted indices, not
                    // raw numbers, so every target index must already be in range, which the test
                    // above ensures.
                    cell.Range.SetCellRange(this.bindedColumn.Fields[cell.Range.LeftColumnIndex + offsetX],
                        this.bindedColumn.Fields[cell.Range.RightColumnIndex + offsetX],
                        this.bindedRow.Fields[cell.Range.TopRowIndex + offsetY],
                        this.bindedRow.Fields[cell.Range.BottomRowIndex + offsetY]);

                    // The loops read the range back after SetCellRange, so they write the cell
                    // into the slots at its destination rather than its source.
                    for (i = cell.Range.TopRowIndex; i <= cell.Range.BottomRowIndex; i++)
                    {
                        for (j = cell.Range.LeftColumnIndex; j <= cell.Range.RightColumnIndex; j++)
                        {
                            // Every slot under the range gets the same Cell reference, which is
                            // how a merged cell occupies several grid positions; slots at the old
                            // position are not changed by this method.
                            this.cellArray[i][j] = cell;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 执行按键按下操作
        /// </summary>
        private void DoKeyDown(KeyEventArgs e)
        {
            // The key code is cast to a char so that control keys are filtered out;
            // Keys.ProcessKey is the code sent while an IME is composing, so that input is left to
            // the IME path.
            if (!char.IsControl((char)e.KeyCode) &&
                e.KeyCode != Keys.ProcessKey)
            {
                // Only a letter or digit as the first character of the converted key starts
                // editing; punctuation and other printable keys fall through without effect.
                if (char.IsLetterOrDigit(SharedCommon.ConvertKeyEventArgsToString(e), 0))
                {
                    // The cell and style under the last mouse-down region become the edit target,
                    // and new ones are created when that region holds none, so the editor always
                    // has a cell to write into.
                    this.selectedCell = this.GetCellInMouseDownRegion();
                    this.selectedCellStyle = this.GetCellStyleInMouseDownRegion();

                    if (this.selectedCell == null)
                    {
                        this.selectedCell = CreateCell();
                    }

                    if (this.selectedCellStyle == null)
                    {
                        this.selectedCellStyle = CreateCellStyle();
                    }

                    // Only the StyledExcel and BindedControlEnabled styles open the overlaid text
                    // box on a keystroke.
                    if (this.CellMatrixStyle == CellMatrixStyle.StyledExcel || this.CellMatrixStyle == CellMatrixStyle.BindedControlEnabled)
                    {
                        this.InitializeGridTextBox(CellBindedControlType.TextBox, false);

                        // The keystroke is copied only when the text box came up visible after
                        // initialization and the IME is off or uncontrolled, because otherwise the
                        // IME delivers the characters itself.
                        if (this.gridTextBox.Visible)
                        {
                            // TextBox 的输入法为半角状态
                            if (this.ImeMode == ImeMode.Off || this.ImeMode == ImeMode.NoControl)
                            {
                                // 将输入的单元格内容赋到 gridTextBox 对象中
                                string strKey = SharedCommon.ConvertKeyEventArgsToString(e);

                                // For Integer and Decimal cells a non-numeric first key empties
                                // the box instead of inserting the character; for example typing 5
                                // gives "5" while typing a gives "".
                                if (this.selectedCell.DataType == ControlDataType.Integer || this.selectedCell.DataType == ControlDataType.Decimal)
                                {
                                    if (Information.IsNumeric(strKey))
                                    {
                                        this.gridTextBox.Text = strKey;
                                    }
                                    else
                                    {
                                        this.gridTextBox.Text = string.Empty;
                                    }
                                }
                                else
                                {
                                    this.gridTextBox.Text = strKey;
                                }

                                // The cell text is updated at once to match the first keystroke,
                                // before the user has finished editing.
                                this.selectedCell.Text = this.gridTextBox.Text;
                                // The caret is placed after the typed character so later
                                // keystrokes append to it instead of replacing it.
                                this.gridTextBox.SelectionStart = this.gridTextBox.Text.Length;
                                this.gridTextBox.Visible = true;
                                this.gridTextBox.Focus();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 执行鼠标按下时操作
        /// </summary>
        /// <param name="e">封装有关事件数据。使用 e.X 和 e.Y 获取位置</param>
        private void DoMouseDown(MouseEventArgs e)
        {
            // The previous selection is invalidated before the indices are reset, while its old
            // bounds are still known, so its highlight is erased on the next paint.
            if (this.drawSelectedRegion)
            {
                this.RefreshRegion(this.previousSelectedRegionTopLeftColumnIndex,
                    this.previousSelectedRegionBottomRightColumnIndex,
                    this.previousSelectedRegionTopLeftRowIndex,
                    this.previousSelectedRegionBottomRightRowIndex);
            }

            // The selection is collapsed to field 0 first; if the click falls beyond the last
            // column or row, the selected indices stay 0 while the mouse-down indices keep their
            // previous values.
            this.selectedRectangleF.Width = 0;
            this.selectedRectangleF.Height = 0;
            this.selectedRegionTopLeftColumnIndex = 0;
            this.selectedRegionTopLeftRowIndex = 0;
            this.selectedRegionBottomRightColumnIndex = 0;
            this.selectedRegionBottomRightRowIndex = 0;

            this.mouseDownRectangleF.Width = 0;
            this.mouseDownRectangleF.Height = 0;

            // Setting both to -1 guarantees that the next DoUpdateSelectedRegion call sees a
            // changed field, since it only accepts non-negative indices.
            this.mouseMoveColumnIndex = -1;
            this.mouseMoveRowIndex = -1;

            if (this.bindedColumn != null)
            {
                // Hit test from the leftmost visible column: the first column whose right edge
                // exceeds e.X is taken. If column 3 starts at 0 with width 50 and column 4 at 50
                // with width 60, X = 70 fails 70 < 50 and passes 70 < 110, giving column 4.
                for (int j = bindedColumn.LeftMostVisibleFieldIndex; j < this.bindedColumn.Fields.Count; j++)
                {
                    if (e.X < this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, j) + this.bindedColumn.Fields[j].Width)
                    {
                        // All begin and end indices are set to the single hit column here; they
                        // are widened to a merged cell's full span later in
                        // GenerateMouseDownRegionInfo_CellsIncluded.
                        this.mouseDownRegionTopLeftColumnIndex = j;
                        this.mouseDownRegionBottomRightColumnIndex = this.mouseDownRegionTopLeftColumnIndex;
                        this.selectedRegionTopLeftColumnIndex = this.mouseDownRegionTopLeftColumnIndex;
                        this.selectedRegionBottomRightColumnIndex = this.mouseDownRegionTopLeftColumnIndex;

                        this.selectedBeginningColumnIndex = this.mouseDownRegionTopLeftColumnIndex;
                        this.selectedEndingColumnIndex = this.mouseDownRegionTopLeftColumnIndex;

                        break;
                    }
                }
            }

            if (this.bindedRow != null)
            {
                // Rows use the same hit test on e.Y, starting from the topmost visible row and
                // adding each row's height.
                for (int k = this.bindedRow.TopMostVisibleFieldIndex; k < this.bindedRow.Fields.Count; k++)
                {
                    if (e.Y < this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, k) + this.bindedRow.Fields[k].Height)
                    {
                        this.mouseDownRegionTopLeftRowIndex = k;
                        this.mouseDownRegionBottomRightRowIndex = this.mouseDownRegionTopLeftRowIndex;
                        this.selectedRegionTopLeftRowIndex = this.mouseDownRegionTopLeftRowIndex;
                        this.selectedRegionBottomRightRowIndex = this.mouseDownRegionTopLeftRowIndex;

                        this.selectedBeginningRowIndex = this.mouseDownRegionTopLeftRowIndex;
                        this.selectedEndingRowIndex = this.mouseDownRegionTopLeftRowIndex;

                        break;
                    }
                }
            }

            // 为了处理当左首列或左首行
            // 并在 DrawColumnHeadersAndFillRegionGridLines(e) 方法的时候
            // 画矩形相关，所以设置为下列变量，以修正 Bug
            this.previousSelectedColumnFieldIndex = this.mouseDownRegionTopLeftColumnIndex;
            this.previousSelectedRowFieldIndex = this.mouseDownRegionTopLeftRowIndex;

            // Widens the single clicked field to the full range of the cell stored there and makes
            // it selectedCell, so a click inside a merged cell selects the whole merge.
            this.GenerateMouseDownRegionInfo_CellsIncluded();

            // The hot (active) cell starts out identical to the selection, which after widening is
            // exactly the clicked cell's range.
            this.hotRegionTopLeftColumnIndex = this.selectedRegionTopLeftColumnIndex;
            this.hotRegionTopLeftRowIndex = this.selectedRegionTopLeftRowIndex;
            this.hotRegionBottomRightColumnIndex = this.selectedRegionBottomRightColumnIndex;
            this.hotRegionBottomRightRowIndex = this.selectedRegionBottomRightRowIndex;

            // Rectangles are recomputed from the new indices before any event fires, so handlers
            // and the repaint below see consistent geometry.
            this.GenerateMiscRegion();

            if (this.CellColumnFieldSelected != null)
            {
                // The true flag marks a selection that comes from a mouse press; drag updates in
                // DoUpdateSelectedRegion pass false.
                this.CellColumnFieldSelected(this, new ColumnHeaderEventArgs
                (this.selectedBeginningColumnIndex,
                this.selectedEndingColumnIndex,
                true));
            }

            if (this.CellRowFieldSelected != null)
            {
                this.CellRowFieldSelected(this, new RowHeaderEventArgs
                (this.selectedBeginningRowIndex,
                this.selectedEndingRowIndex,
                true));
            }

            this.GenerateSelectedRegion();

            if (this.SelectedRegionChanged != null)
            {
                this.SelectedRegionChanged(this, EventArgs.Empty);
            }

            // Repaints the new selection only when selection drawing is enabled, matching the
            // invalidation at the top of the method.
            if (this.drawSelectedRegion)
            {
                this.RefreshSelectedRegion();
            }
        }

        /// <summary>
        /// 执行设置选中区域操作
        /// </summary>
        /// <param name="topLeftColumnIndex">选中区域的列起始位置</param>
        /// <param name="topLeftRowIndex">选中区域的行起始位置</param>
        /// <param name="bottomRightColumnIndex">选中区域的列结束位置</param>
        /// <param name="bottomRightRowIndex">选中区域的行结束位置</param>
        private void DoSetSelectedRegion(int topLeftColumnIndex, int topLeftRowIndex,
            int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            // All four indices must lie inside the bound fields; otherwise nothing changes and no
            // event is raised. The order of the corners is not checked.
            if ((topLeftColumnIndex >= 0 && topLeftColumnIndex < this.bindedColumn.Fields.Count) &&
                (bottomRightColumnIndex >= 0 && bottomRightColumnIndex < this.bindedColumn.Fields.Count) &&
                (topLeftRowIndex >= 0 && topLeftRowIndex < this.bindedRow.Fields.Count) &&
                (bottomRightRowIndex >= 0 && bottomRightRowIndex < this.bindedRow.Fields.Count))
            {
                // The area covered by the old selection, including its border, is invalidated
                // before the indices change, so the old highlight is erased.
                this.Invalidate(new Region(GenerateSelectedRegionInfluenced()));

                this.selectedRectangleF.Width = 0;
                this.selectedRectangleF.Height = 0;
                this.selectedRegionTopLeftColumnIndex = topLeftColumnIndex;
                this.selectedRegionTopLeftRowIndex = topLeftRowIndex;
                this.selectedRegionBottomRightColumnIndex = bottomRightColumnIndex;
                this.selectedRegionBottomRightRowIndex = bottomRightRowIndex;

                // If the hot cell reaches outside the new selection on any side, it moves to the
                // cell at the new top-left. Example: hot column 5 and new columns 1 to 3 gives 5 >
                // 3, so the cell at [top][1] becomes hot.
                if (this.hotRegionTopLeftColumnIndex < this.selectedRegionTopLeftColumnIndex ||
                    this.hotRegionTopLeftRowIndex < this.selectedRegionTopLeftRowIndex ||
                    this.hotRegionBottomRightColumnIndex > this.selectedRegionBottomRightColumnIndex ||
                    this.hotRegionBottomRightRowIndex > this.selectedRegionBottomRightRowIndex)
                {
                    Cell tempCell = this.cellArray[this.selectedRegionTopLeftRowIndex][this.selectedRegionTopLeftColumnIndex];

                    // When the top-left slot is empty, the hot region and selectedCell are left as
                    // they were even though they lie outside the selection.
                    if (tempCell != null)
                    {
                        this.selectedCell = tempCell;
                        this.SetHotRegion(tempCell);
                        this.GenerateHotRegion();
                        this.GenerateHotRegionInfluenced();
                    }
                }

                // Beginning and ending indices mirror the corners passed in, so later header
                // events report this range.
                this.selectedBeginningColumnIndex = this.selectedRegionTopLeftColumnIndex;
                this.selectedBeginningRowIndex = this.selectedRegionTopLeftRowIndex;
                this.selectedEndingColumnIndex = this.selectedRegionBottomRightColumnIndex;
                this.selectedEndingRowIndex = this.selectedRegionBottomRightRowIndex;

                if (this.SelectedRegionChanged != null)
                {
                    this.SelectedRegionChanged(this, EventArgs.Empty);
                }

                // Rectangles are regenerated after SelectedRegionChanged is raised, so handlers
                // see the new indices but the rectangles from before the call.
                this.GenerateMiscRegion();

                if (this.drawSelectedRegion)
                {
                    this.RefreshSelectedRegion();
                }
            }
        }

        /// <summary>
        /// 触发 TabKeyPressed 事件
        /// 根据 selectedCell.TabIndex 值相应改变选择区域
        /// </summary>
        private void DoTabKeyPressed(KeyEventArgs e)
        {
            try
            {
                // Tab navigation applies only to the BindedControlEnabled style; in other styles
                // tabKeyProcessFinished is left unchanged.
                if (this.style == CellMatrixStyle.BindedControlEnabled)
                {
                    // If validation of the current cell fails, the method returns with the editor
                    // still open and the selection unchanged.
                    if (!this.ValidateBeforeSelectedCellChange())
                    {
                        return;
                    }

                    // The open editor is committed before the target moves, so its value is
                    // written to the cell being left.
                    this.EndEditSelectedCell();

                    bool changeSelectedCellFinished = false;

                    if (this.selectedCell != null)
                    {
                        // TabOrder相应改变
                        if (e.Shift)
                        {
                            // Only a cell that is a tab stop and of Advanced type moves the focus;
                            // Shift+Tab walks the tab order backwards through
                            // GetPreviousTabIndexCell.
                            if (this.selectedCell.TabStop && this.selectedCell.Type == CellType.Advanced)
                            {
                                // The lookup may return null, and OnSelectedCellChanged is raised
                                // even then; the flag stays false in that case.
                                this.selectedCell = this.GetPreviousTabIndexCell(this.selectedCell.TabIndex);

                                this.OnSelectedCellChanged();

                                if (this.selectedCell != null)
                                {
                                    changeSelectedCellFinished = true;
                                }
                            }
                        }
                        else
                        {
                            if (this.selectedCell.TabStop && this.selectedCell.Type == CellType.Advanced)
                            {
                                this.selectedCell = this.GetNextTabIndexCell(this.selectedCell.TabIndex);

                                this.OnSelectedCellChanged();

                                if (this.selectedCell != null)
                                {
                                    changeSelectedCellFinished = true;
                                }
                            }
                        }
                    }

                    // When a target was found, the selection jumps to it and editing starts there;
                    // tabKeyProcessFinished is set to true only when no move happened.
                    if (changeSelectedCellFinished)
                    {
                        this.SetSelectedRegion(this.selectedCell, true);
                        this.BeginEditSelectedCell(true);
                        this.tabKeyProcessFinished = false;
                    }
                    else
                    {
                        this.tabKeyProcessFinished = true;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught and shown in a warning box; any other
                // exception propagates to the caller.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace,
                    "CellMatrix_TabKeyPressed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 执行更新选中区域操作
        /// </summary>
        /// <param name="newMouseMoveColumnFieldIndex">鼠标移动以后的新列 Index</param>
        /// <param name="newMouseMoveRowFieldIndex">鼠标移动以后的新行 Index</param>
        private void DoUpdateSelectedRegion(int newMouseMoveColumnFieldIndex,
            int newMouseMoveRowFieldIndex)
        {
            // 对按钮类型不作出反应
            if (this.selectedCell != null &&
                this.selectedCell.Type == CellType.Advanced &&
                this.style == CellMatrixStyle.BindedControlEnabled)
            {
                // At run time (no site, or a site not in design mode) a drag that starts on a
                // Button cell does not change the selection; in the designer it does.
                if (this.Site == null ||
                    (this.Site != null && !this.Site.DesignMode))
                {
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.Button)
                    {
                        return;
                    }
                }
            }

            // Negative indices mean the pointer is outside the fields, so the call is ignored.
            if (newMouseMoveColumnFieldIndex >= 0 && newMouseMoveRowFieldIndex >= 0)
            {
                // While the pointer drags the resize indicator or moves a region, those operations
                // own the pointer and the selection is not extended here.
                if (!this.mouseDownInDragModifySelectedRegionIndicatorRegion &&
                    !this.mouseDownInDragMoveRegion)
                {
                    // Work is done only when the pointer crosses into a different field, so moving
                    // inside one field raises no events.
                    if (newMouseMoveColumnFieldIndex != this.mouseMoveColumnIndex ||
                        newMouseMoveRowFieldIndex != this.mouseMoveRowIndex)
                    {
                        bool oldMouseMoveColumnIsChanged = false;
                        bool oldMouseMoveRowIsChanged = false;

                        if (this.mouseMoveColumnIndex != newMouseMoveColumnFieldIndex)
                        {
                            this.mouseMoveColumnIndex = newMouseMoveColumnFieldIndex;

                            oldMouseMoveColumnIsChanged = true;
                        }

                        if (this.mouseMoveRowIndex != newMouseMoveRowFieldIndex)
                        {
                            this.mouseMoveRowIndex = newMouseMoveRowFieldIndex;

                            oldMouseMoveRowIsChanged = true;
                        }

                        // Rebuilds the selection with the new field as its moving corner, using
                        // the anchor set by DoMouseDown.
                        this.GenerateSelectedRegionInfo_CellsIncluded(newMouseMoveColumnFieldIndex,
                            newMouseMoveRowFieldIndex);

                        // Each header event fires only for the axis that changed, so a purely
                        // horizontal drag raises no row event.
                        if (oldMouseMoveColumnIsChanged)
                        {
                            if (this.CellColumnFieldSelected != null)
                            {
                                this.CellColumnFieldSelected(this, new ColumnHeaderEventArgs
                                (this.selectedBeginningColumnIndex,
                                this.selectedEndingColumnIndex,
                                false));
                            }
                        }

                        if (oldMouseMoveRowIsChanged)
                        {
                            if (this.CellRowFieldSelected != null)
                            {
                                this.CellRowFieldSelected(this, new RowHeaderEventArgs
                                (this.selectedBeginningRowIndex,
                                this.selectedEndingRowIndex,
                                false));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 结束在 ComboBox 中编辑选中的单元格时通过的方法
        /// </summary>
        private void EndEditComboBox()
        {
            // Writes the editor's value first, then hides it with focus handling; the
            // AndSkipSetFocus variant is used alone when focus must not move.
            this.EndEditComboBoxAndSkipSetFocus();
            this.HideComboBox();
        }

        /// <summary>
        /// 结束在 ComboBox 中编辑选中的单元格时跳过设置输入焦点时通过的方法
        /// </summary>
        private void EndEditComboBoxAndSkipSetFocus()
        {
            if (this.comboBox != null && this.comboBox.Visible)
            {
                // With an item selected, Text gets the item's string form and Tag keeps the item
                // object itself.
                if (this.selectedCell != null && this.comboBox.SelectedItem != null)
                {
                    this.selectedCell.Text = this.comboBox.SelectedItem.ToString();

                    this.selectedCell.Tag = this.comboBox.SelectedItem;
                }

                // With no item selected, the typed text is used; the condition holds whenever Text
                // is non-null, so an empty box writes an empty string.
                if (this.selectedCell != null && this.comboBox.SelectedItem == null)
                {
                    if (!string.IsNullOrEmpty(this.comboBox.Text) || this.comboBox.Text != null)
                    {
                        this.selectedCell.Text = this.comboBox.Text;
                    }
                }

                // Runs only when the combo box is visible; a hidden combo box leaves the cell
                // untouched and is not hidden again.
                this.HideComboBoxAndSkipSetFocus();
            }
        }

        /// <summary>
        /// 结束在 DateTimePicker 中编辑选中的单元格时通过的方法
        /// </summary>
        private void EndEditDateTimePicker()
        {
            this.EndEditDateTimePickerAndSkipSetFocus();
            this.HideDateTimePicker();
        }

        /// <summary>
        /// 结束在 DateTimePicker 中编辑选中的单元格时跳过设置输入焦点时通过的方法
        /// </summary>
        private void EndEditDateTimePickerAndSkipSetFocus()
        {
            if (this.dateTimePicker != null && this.dateTimePicker.Visible)
            {
                if (this.selectedCell != null)
                {
                    // Text holds the date in the current culture's short format while Tag keeps
                    // the full DateTime value.
                    this.selectedCell.Text = this.dateTimePicker.Value.ToShortDateString();

                    this.selectedCell.Tag = this.dateTimePicker.Value;
                }

                this.HideDateTimePickerAndSkipSetFocus();
            }
        }

        /// <summary>
        /// 结束在 GridTextBox 中编辑选中的单元格时通过的方法
        /// </summary>
        private void EndEditGridTextBox()
        {
            this.EndEditGridTextBoxAndSkipSetFocus();
            this.HideGridTextBox();
        }

        /// <summary>
        /// 结束在 GridTextBox 中编辑选中的单元格时跳过设置输入焦点时通过的方法
        /// </summary>
        private void EndEditGridTextBoxAndSkipSetFocus()
        {
            if (this.gridTextBox != null && this.gridTextBox.Visible)
            {
                if (this.selectedCell != null)
                {
                    // A trimmed entry that is a custom formula is stored only in Tag and Text is
                    // not changed; Tag is rewritten only when it differs from the entry.
                    if (SharedCommon.IsCustomFormulaExpression(this.gridTextBox.Text.Trim()))
                    {
                        Debug.Print("Store Expression into Cell's Tag");

                        if (this.selectedCell.Tag == null ||
                            (this.selectedCell.Tag != null &&
                            this.selectedCell.Tag.ToString() != this.gridTextBox.Text.Trim()))
                        {
                            this.selectedCell.Tag = this.gridTextBox.Text.Trim();
                        }
                    }
                    else
                    {
                        // Zero padding applies only to a non-empty trimmed entry shorter than
                        // TextMaxLength. Example: TextMaxLength 6 and entry " 42 " trims to "42",
                        // so four zeros are added to give "000042".
                        if (this.selectedCell.FillUpVacanciesByZero &&
                            this.gridTextBox.Text.Trim().Length > 0 &&
                            (this.gridTextBox.Text.Trim().Length < this.selectedCell.TextMaxLength))
                        {
                            System.Text.StringBuilder s = new System.Text.StringBuilder();

                            s.Append(Convert.ToChar("0"),
                                this.selectedCell.TextMaxLength - this.gridTextBox.Text.Trim().Length);

                            this.selectedCell.Text = s + this.gridTextBox.Text.Trim();
                        }
                        else
                        {
                            // Empty entries and entries at or beyond TextMaxLength, or cells
                            // without padding, store the text exactly as typed, untrimmed.
                            this.selectedCell.Text = this.gridTextBox.Text;
                        }

                        // A plain value replaces any formula previously kept in Tag, so the cell
                        // stops being treated as a formula.
                        if (this.selectedCell.Tag != null &&
                            SharedCommon.IsCustomFormulaExpression(this.selectedCell.Tag.ToString()))
                        {
                            this.selectedCell.Tag = null;
                        }
                    }
                }
            }

            // The text box is hidden here whether or not it was visible, unlike the ComboBox and
            // DateTimePicker variants.
            this.HideGridTextBoxAndSkipSetFocus();
        }

        /// <summary>
        /// 绘制单元格的背景色
        /// </summary>
        private void FillCellBackColor(PaintEventArgs e)
        {
            // Paints every visible column and row field with the window brush, one field at a
            // time, using inclusive visible ranges; merged cells are not considered here.
            RectangleF localRectangleF = new RectangleF();

            if (this.bindedColumn != null && this.bindedColumn.Fields.Count > 0 &&
                this.bindedRow != null && this.bindedRow.Fields.Count > 0)
            {
                for (int j = bindedColumn.LeftMostVisibleFieldIndex; j <= bindedColumn.RightMostVisibleFieldIndex; j++)
                {
                    for (int k = bindedRow.TopMostVisibleFieldIndex; k <= bindedRow.BottomMostVisibleFieldIndex; k++)
                    {
                        localRectangleF.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, j);
                        localRectangleF.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, k);
                        localRectangleF.Width = this.bindedColumn.Fields[j].Width;
                        localRectangleF.Height = this.bindedRow.Fields[k].Height;

                        e.Graphics.FillRectangle(solidBrushWindow, localRectangleF);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制单元格样式的背景色
        /// </summary>
        private void FillCellStyleBackColor(PaintEventArgs e)
        {
            // Without a style array there is nothing to paint, and the plain background from
            // FillCellBackColor stays.
            if (this.cellStyleArray == null)
            {
                return;
            }

            RectangleF localRectangleF = new RectangleF();

            if (this.bindedColumn != null && this.bindedColumn.Fields.Count > 0 &&
                this.bindedRow != null && this.bindedRow.Fields.Count > 0)
            {
                for (int j = bindedColumn.LeftMostVisibleFieldIndex; j <= bindedColumn.RightMostVisibleFieldIndex; j++)
                {
                    for (int k = bindedRow.TopMostVisibleFieldIndex; k <= bindedRow.BottomMostVisibleFieldIndex; k++)
                    {
                        // Only styles whose background differs from the control's BackColor are
                        // painted, so default cells keep the window fill.
                        if (this.cellStyleArray[k][j] != null &&
                            this.cellStyleArray[k][j].Format.BackColor != this.BackColor)
                        {
                            // The rectangle spans the style's whole range, not just field [k][j],
                            // so a merged style is filled once for each visible slot it covers.
                            localRectangleF.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, this.cellStyleArray[k][j].Range.LeftColumnIndex);
                            localRectangleF.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, this.cellStyleArray[k][j].Range.TopRowIndex);
                            localRectangleF.Width = this.bindedColumn.Fields.FieldWidth(cellStyleArray[k][j].Range.LeftColumnIndex, cellStyleArray[k][j].Range.RightColumnIndex);
                            localRectangleF.Height = this.bindedRow.Fields.FieldHeight(cellStyleArray[k][j].Range.TopRowIndex, cellStyleArray[k][j].Range.BottomRowIndex);
                            // Shifting by one pixel right and down and shrinking by one leaves the
                            // left and top edge of the range unpainted.
                            localRectangleF.X += 1;
                            localRectangleF.Y += 1;
                            localRectangleF.Width -= 1;
                            localRectangleF.Height -= 1;

                            Color localColor = this.cellStyleArray[k][j].Format.BackColor;

                            // Color's != also compares name and known-colour state, so a named
                            // colour with the same ARGB as BackColor passes the test above but is
                            // painted here with the window brush.
                            if (localColor.ToArgb() != this.BackColor.ToArgb())
                            {
                                using (SolidBrush localBrush = new SolidBrush(this.cellStyleArray[k][j].Format.BackColor))
                                {
                                    e.Graphics.FillRectangle(localBrush, localRectangleF);
                                }
                            }
                            else
                            {
                                e.Graphics.FillRectangle(solidBrushWindow, localRectangleF);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制选中区域的背景色
        /// </summary>
        private void FillSelectedRegionBackColor(PaintEventArgs e)
        {
            if (this.drawSelectedRegion)
            {
                // The selection is shaded only while the control has focus, is active, shows the
                // cell form or has its region set from outside.
                if (this.Focused || this.active == true
                    || this.cellFormIsVisible || isExternallySettingRegion)
                {
                    // Shading is used for the StyledExcel style, and for BindedControlEnabled only
                    // in the designer.
                    if (this.style == CellMatrixStyle.StyledExcel ||
                        (this.style == CellMatrixStyle.BindedControlEnabled && this.DesignMode))
                    {
                        Region localRegion = new Region(selectedRectangleF);
                        Region hotRegion = new Region(hotRectangleF);

                        // The hot cell is cut out of the selection and filled with the background
                        // brush, so the active cell stands out as unshaded inside the shaded
                        // block.
                        localRegion.Exclude(hotRegion);

                        e.Graphics.FillRegion(solidBrushSelection, localRegion);
                        e.Graphics.FillRectangle(solidBrushBackground, hotRectangleF);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化弹出式菜单
        /// </summary>
        private void InitializeContextMenu()
        {
            // Creates a new menu and wires every command event to its handler on this control.
            this.contextMenu = new CellMatrixContextMenu();

            this.contextMenu.CopyClick +=
                new EventHandler(this.ContextMenuItemCopy_Click);
            this.contextMenu.CutClick +=
                new EventHandler(this.ContextMenuItemCut_Click);
            this.contextMenu.PasteClick +=
                new EventHandler(this.ContextMenuItemPaste_Click);
            this.contextMenu.ClearContentClick +=
                new EventHandler(this.ContextMenuItemClearContent_Click);
            this.contextMenu.SetCellFormatClick +=
                new EventHandler(this.ContextMenuItemFormat_Click);

            this.contextMenu.DeleteCellAndMoveBelowCellClick +=
                new EventHandler(ContextMenuItemDeleteCellAndMoveBelowRow_Click);
            this.contextMenu.DeleteCellAndMoveRightCellClick +=
                new EventHandler(ContextMenuItemDeleteCellAndMoveRightColumn_Click);
            this.contextMenu.DeleteColumnClick +=
                new EventHandler(this.ContextMenuItemDeleteColumn_Click);
            this.contextMenu.DeleteRowClick +=
                new EventHandler(this.ContextMenuItemDeleteRow_Click);

            this.contextMenu.InsertCellAndMoveBelowCellClick +=
                new EventHandler(ContextMenuItemInsertCellAndMoveBelowRow_Click);
            this.contextMenu.InsertCellAndMoveRightCellClick +=
                new EventHandler(ContextMenuItemInsertCellAndMoveRightColumn_Click);
            this.contextMenu.InsertColumnClick +=
                new EventHandler(this.ContextMenuItemInsertColumn_Click);
            this.contextMenu.InsertRowClick +=
                new EventHandler(this.ContextMenuItemInsertRow_Click);
        }

        /// <summary>
        /// 绘制函数通知标记
        /// </summary>
        /// <param name="rec">参考矩形</param>
        /// <param name="e">封装有关事件数据。使用 e.X 和 e.Y 获取位置</param>
        /// <param name="cell">要求绘制 ReferToCell 为正整数的单元格</param>
        private static void DrawFunctionIndicator(RectangleF rec, PaintEventArgs e, Cell cell)
        {
            // Cell.Tag must be non-null here; its string form, the formula text, is what gets
            // drawn.
            string s = cell.Tag.ToString();

            // GenericDefault returns a new StringFormat, which is stored in the shared static
            // field and configured to centre the text and trim it with an ellipsis.
            stringFormatFormula = StringFormat.GenericDefault;
            stringFormatFormula.Trimming = StringTrimming.EllipsisPath;
            stringFormatFormula.Alignment = StringAlignment.Center;

            e.Graphics.DrawString(s, formulaFont, solidBrushFormula, rec, stringFormatFormula);
        }

        /// <summary>
        /// 绘制水平对齐方式和垂直对齐方式符合要求的文本
        /// </summary>
        private static void DrawString(RectangleF rec, PaintEventArgs e, string s,
            StringAlignment horizontalAlign, VerticalAlignment verticalAlign, Font font, Color fontColor)
        {
            // Empty strings and zero-width rectangles are skipped, so hidden or collapsed columns
            // draw nothing.
            if (!string.IsNullOrEmpty(s) && rec.Width > 0)
            {
                RectangleF rectangleF = RectangleF.Empty;

                stringFormatText.Alignment = horizontalAlign;

                int charactersFitted, linesFilled;

                SizeF rectangleFSize;

                // Measuring inside the cell's size gives the height of the wrapped text, which the
                // vertical placement below uses.
                rectangleFSize = e.Graphics.MeasureString(s, font,
                    new SizeF(rec.Width, rec.Height),
                    stringFormatText, out charactersFitted, out linesFilled);

                switch (verticalAlign)
                {
                    // Bottom: top + ceil(height - textHeight) - 1. With top 100, height 20 and
                    // text height 14 this gives 105, so the text occupies 105 to 119.
                    case VerticalAlignment.Bottom:
                        rectangleF = new RectangleF(rec.Left,
                            (float)(rec.Top + Math.Ceiling(rec.Height - rectangleFSize.Height)) - 1,
                            rec.Width, rectangleFSize.Height);
                        break;

                    // Middle: top + ceil((height - textHeight) / 2) + 1. With the same numbers
                    // this gives 100 + 3 + 1 = 104.
                    case VerticalAlignment.Middle:
                        rectangleF = new RectangleF(rec.Left,
                            (float)(rec.Top + Math.Ceiling((rec.Height - rectangleFSize.Height) / 2) + 1),
                            //  保持两者高度相等
                            rec.Width, rectangleFSize.Height);
                        break;

                    default: // Top
                        //*********************************************************************************
                        // 根据 Excel 顶对齐方式，因为对齐方式从上往下数，字符串要加 2 才与这种方式相符
                        //*********************************************************************************
                        rectangleF = new RectangleF(rec.Left, rec.Top + 2, rec.Width, rec.Height);

                        break;
                }

                // The shared static brush is recoloured on every call, so it always carries the
                // colour of the most recent string.
                solidBrushCell.Color = fontColor;

                e.Graphics.DrawString(s, font, solidBrushCell, rectangleF, stringFormatText);
            }
        }

        /// <summary>
        /// 挂接 CellForm 事件处理程序
        /// </summary>
        private void HookCellFormEventHandler()
        {
            //
            // 字体、边框的设置
            //
            cellForm.btnFont.Click += new EventHandler(CellMatrixForm_btnFont_Click);

            // Wires the cell form's colour, border, accept and close handlers; each call adds
            // another subscription to each event.
            cellForm.btnBackColor.Click += new EventHandler(CellMatrixForm_btnBackColor_Click);
            cellForm.btnBorderColor.Click += new EventHandler(CellMatrixForm_btnBorderColor_Click);
            cellForm.btnFontColor.Click += new EventHandler(CellMatrixForm_btnFontColor_Click);

            cellForm.btnNoBorder.Click += new EventHandler(CellMatrixForm_btnNoBorder_Click);
            cellForm.btnOutBorder.Click += new EventHandler(CellMatrixForm_btnOutBorder_Click);
            cellForm.btnInnerBorder.Click += new EventHandler(CellMatrixForm_btnInnerBorder_Click);

            cellForm.btnAccept.Click += new EventHandler(CellMatrixForm_btnAccept_Click);

            cellForm.Closed += new EventHandler(CellMatrixForm_Closed);

            cellForm.listBoxExample.DrawItem += new DrawItemEventHandler(CellMatrixForm_lstBorderStyle_DrawItem);

            cellForm.chkTopBorder.CheckedChanged += new EventHandler(CellMatrixForm_chkTopBorder_CheckedChanged);
            cellForm.chkLeftBorder.CheckedChanged += new EventHandler(CellMatrixForm_chkLeftBorder_CheckedChanged);
            cellForm.chkRightBorder.CheckedChanged += new EventHandler(CellMatrixForm_chkRightBorder_CheckedChanged);
            cellForm.chkBottomBorder.CheckedChanged += new EventHandler(CellMatrixForm_chkBottomBorder_CheckedChanged);
            cellForm.chkHMiddleLine.CheckedChanged += new EventHandler(CellMatrixForm_chkHMiddleLine_CheckedChanged);
            cellForm.chkVMiddleLine.CheckedChanged += new EventHandler(CellMatrixForm_chkVMiddleLine_CheckedChanged);
            cellForm.chkTopLeftD.CheckedChanged += new EventHandler(CellMatrixForm_chkTopLeftD_CheckedChanged);
            cellForm.chkBottomLeftD.CheckedChanged += new EventHandler(CellMatrixForm_chkBottomLeftD_CheckedChanged);

            cellForm.cmbDataType.SelectedIndexChanged += new EventHandler(CellMatrixForm_cmbDataType_SelectedIndexChanged);
            cellForm.cmbCellType.SelectedIndexChanged += new EventHandler(CellMatrixForm_cmbCellType_SelectedIndexChanged);
        }

        /// <summary>
        /// 生成鼠标按下时选择区域信息
        /// </summary>
        private void GenerateMouseDownRegionInfo_CellsIncluded()
        {
            // Without any cells there is nothing to widen, and the single-field indices from
            // DoMouseDown stay as they are.
            if (this.cellArray == null)
            {
                // 没有任何单元格内容，使结合于此的控件或许不做任何事情
                return;
            }

            // 处理了 Row 闪烁问题
            if (this.mouseDownRegionTopLeftRowIndex < 0 || this.mouseDownRegionTopLeftRowIndex >= this.bindedRow.Fields.Count ||
                this.mouseDownRegionTopLeftColumnIndex < 0 || this.mouseDownRegionTopLeftColumnIndex >= this.bindedColumn.Fields.Count)
            {
                return;
            }

            // cellArray is indexed row first, then column.
            Cell tempCell = this.cellArray[this.mouseDownRegionTopLeftRowIndex][this.mouseDownRegionTopLeftColumnIndex];

            if (tempCell != null)
            {
                int tLCI = tempCell.Range.LeftColumnIndex;  //T 就是 Top，方向按顺时针来
                int rBCI = tempCell.Range.RightColumnIndex;
                int tLRI = tempCell.Range.TopRowIndex;
                int bRRI = tempCell.Range.BottomRowIndex;

                // Example: a click on column 4, row 2 inside a cell spanning columns 3 to 5 and
                // rows 2 to 3 sets every mouse-down, selected and beginning/ending index to 3..5
                // and 2..3.
                this.mouseDownRegionTopLeftColumnIndex = tLCI;
                this.mouseDownRegionTopLeftRowIndex = tLRI;
                this.mouseDownRegionBottomRightColumnIndex = rBCI;
                this.mouseDownRegionBottomRightRowIndex = bRRI;

                this.selectedRegionTopLeftColumnIndex = this.mouseDownRegionTopLeftColumnIndex;
                this.selectedRegionBottomRightColumnIndex = this.mouseDownRegionBottomRightColumnIndex;
                this.selectedRegionTopLeftRowIndex = this.mouseDownRegionTopLeftRowIndex;
                this.selectedRegionBottomRightRowIndex = this.mouseDownRegionBottomRightRowIndex;

                this.selectedBeginningColumnIndex = tLCI;
                this.selectedEndingColumnIndex = rBCI;
                this.selectedBeginningRowIndex = tLRI;
                this.selectedEndingRowIndex = bRRI;

                // When the clicked slot is empty, selectedCell keeps its previous value.
                this.selectedCell = tempCell;
            }
        }

        /// <summary>
        /// 生成受鼠标按下区域影响的矩形
        /// </summary>
        /// <returns>初始化后的 RectangleF 结构</returns>
        private RectangleF GenerateMouseDownRegionInfluenced()
        {
            RectangleF localRectangleF = new RectangleF();
            // Grows the mouse-down rectangle by half the selection border width on each side, so
            // invalidating it also erases the thick border that straddles the edges; the width and
            // height each grow by the full border width.
            localRectangleF.X = mouseDownRectangleF.X - DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF; //  左移
            localRectangleF.Y = mouseDownRectangleF.Y - DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF; //  上移
            localRectangleF.Width = mouseDownRectangleF.Width + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF * 2;
            localRectangleF.Height = mouseDownRectangleF.Height + DEFAULT_SELECTEDREGION_BORDERWIDTH_HALF * 2;

            return localRectangleF;
        }

        /// <summary>
        /// 生成杂项区域
        /// </summary>
        private void GenerateMiscRegion()
        {
            // Rebuilds each derived rectangle from the current indices in a fixed order:
            // mouse-down, selected, hot, cut/copy and drag-modified.
            this.GenerateMouseDownRegion();

            this.GenerateSelectedRegion();

            this.GenerateHotRegion();

            this.GenerateCutCopyRegion();

            this.GenerateDragModifiedRegion();
        }

        /// <summary>
        /// 生成鼠标移动区域
        /// </summary>
        /// <returns>初始化后的 RectangleF 结构</returns>
        private RectangleF GenerateMouseMoveRegion(Cell cell)
        {
            // A null cell yields RectangleF.Empty, so callers get a zero rectangle instead of an
            // exception.
            if (cell == null)
            {
                return RectangleF.Empty;
            }

            float defaultWidth = 0;
            float defaultHeight = 0;
            RectangleF defaultRec = new RectangleF();

            //X-横坐标
            if (bindedColumn != null)
            {
                // The branch depends on the selection's left index, not the cell's: when the
                // selection starts left of the visible area, X is made negative by the span from
                // the cell's left column to the first visible column.
                if (this.selectedRegionTopLeftColumnIndex >= this.bindedColumn.LeftMostVisibleFieldIndex)
                {
                    defaultRec.X = this.bindedColumn.Fields.FieldLeft(this.bindedColumn.LeftMostVisibleFieldIndex, cell.Range.LeftColumnIndex);
                }
                else
                {
                    defaultRec.X = -this.bindedColumn.Fields.FieldLeft(cell.Range.LeftColumnIndex, this.bindedColumn.LeftMostVisibleFieldIndex);
                }
            }

            //Y-纵坐标
            if (bindedRow != null)
            {
                // Rows follow the same rule, giving a negative Y when the selection starts above
                // the topmost visible row.
                if (this.selectedRegionTopLeftRowIndex >= this.bindedRow.TopMostVisibleFieldIndex)
                {
                    defaultRec.Y = this.bindedRow.Fields.FieldTop(this.bindedRow.TopMostVisibleFieldIndex, cell.Range.TopRowIndex);
                }
                else
                {
                    defaultRec.Y = -this.bindedRow.Fields.FieldTop(cell.Range.TopRowIndex, this.bindedRow.TopMostVisibleFieldIndex);
                }
            }

            //当前区域宽度
            if (bindedColumn != null &&
                (cell.Range.LeftColumnIndex >= 0 &&
                cell.Range.LeftColumnIndex < bindedColumn.Fields.Count))
            {
                defaultWidth = bindedColumn.Fields.FieldWidth(cell.Range.LeftColumnIndex, cell.Range.RightColumnIndex);
            }

            //当前区域高度
            if (bindedRow != null &&
                (cell.Range.TopRowIndex >= 0 &&
                cell.Range.TopRowIndex < bindedRow.Fields.Count))
            {
                defaultHeight = bindedRow.Fields.FieldHeight(cell.Range.TopRowIndex, cell.Range.BottomRowIndex);
            }

            defaultRec.Width = defaultWidth;
            defaultRec.Height = defaultHeight;

            return defaultRec;
        }
    }
	#endregion
}
