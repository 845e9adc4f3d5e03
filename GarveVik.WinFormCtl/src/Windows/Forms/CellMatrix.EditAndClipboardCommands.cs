/*
 * Handles the cell matrix's context-menu edit commands, the in-cell editors, change notifications
 * for cells and styles, and clipboard cut and copy. The context-menu handlers ask for confirmation
 * where needed and can reset the selected and mouse-down region indexes. They then call
 * GenerateMouseDownRegion and GenerateSelectedRegion, hide the editor, and hand the row or column
 * operation to the bound row or column header. BeginEditSelectedCell chooses and fills an editor
 * (grid text box, combo box or date picker) from the control style, the cell type and the bound
 * control type. The Leave handlers end editing only once focus has left the whole control. State
 * shared across the methods: the region index fields, the cellArray slot grid indexed
 * [row][column], the Cells and CellStyles collections, and selectedCell and modifyingCell.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GarveVik.WinFormCtl.Shared;
    public partial class CellMatrix : InnerControlBase
    {
        /// <summary>
        /// Deletes the row of the selected cell after the user confirms. The selection is first
        /// collapsed to one full-width row so the matrix and the row header agree on what is being
        /// removed.
        /// </summary>
        void ContextMenuItemDeleteCellAndMoveBelowRow_Click(object sender, EventArgs e) {
            if (MessageBox.Show("您确定要删除单元格所在的行吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                // Only the top-most selected row is used, so a selection covering several rows
                // shrinks to its first row.
                int rowIndex = bindedRow.SelectedTopMostFieldIndex;

                // Both region index sets are rewritten before GenerateMouseDownRegion and
                // GenerateSelectedRegion rebuild the regions. As a result, the row header's delete
                // runs while the selection spans every column of that single row.
                this.bindedColumn.SelectedLeftMostFieldIndex = 0;
                this.bindedColumn.SelectedRightMostFieldIndex = this.BindedColumn.Fields.Count - 1;
                this.mouseDownRegionBottomRightColumnIndex = 0;
                this.mouseDownRegionBottomRightRowIndex = rowIndex;
                this.mouseDownRegionTopLeftColumnIndex = 0;
                this.mouseDownRegionTopLeftRowIndex = rowIndex;
                this.selectedRegionBottomRightColumnIndex = this.BindedColumn.Fields.Count - 1;
                this.selectedRegionBottomRightRowIndex = rowIndex;
                this.selectedRegionTopLeftColumnIndex = 0;
                this.selectedRegionTopLeftRowIndex = rowIndex;
                GenerateMouseDownRegion();
                GenerateSelectedRegion();
                HideGridTextBox();
                bindedRow.PerformContextMenuDeleteClick(sender, e);
            }
        }

        void ContextMenuItemDeleteCellAndMoveRightColumn_Click(object sender, EventArgs e) {
            DoDeleteCellAndRemoveRightColumn();
        }
        /// <summary>
        /// Deletes the selected cells and their styles. Cells to the right that overlap the
        /// selected rows then move left by the selection's width. The user has to confirm first.
        /// </summary>
        void DoDeleteCellAndRemoveRightColumn() {
            if (MessageBox.Show("您确定要删除所选的单元格吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                return;
            }

            // Every cell spanning more than one row (its top and bottom row IDs differ) that
            // overlaps the selected rows causes its own prompt, so the user may be asked several
            // times. Cancelling any prompt returns before anything is removed.
            foreach (Cell item in Cells) {
                if (item.Range.TopRowID != item.Range.BottomRowID && item.Range.TopRowIndex <= selectedRegionBottomRightRowIndex &&
                    item.Range.BottomRowIndex >= selectedRegionTopLeftRowIndex) {
                    if (MessageBox.Show("该操作将导致一些合并单元格被拆散，是否继续？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                        return;
                    }
                }
            }

            // The cells and styles inside the selection are gathered into separate read-only
            // collections first, and only then removed from Cells and CellStyles.
            ReadOnlyCellCollection cellsInSelectedRegion = GetCellsInSelectedRegion();
            ReadOnlyCellStyleCollection cellStylesInSelectedRegion = GetCellStylesInSelectedRegion();

            foreach (Cell item2 in cellsInSelectedRegion) {
                this.Cells.Remove(item2);
            }
            foreach (CellStyle item3 in cellStylesInSelectedRegion) {
                this.CellStyles.Remove(item3);
            }

            foreach (Cell item4 in this.Cells) {
                // The test uses the selection's right edge with ">", so only cells starting to the
                // right of that column are included. The filter keeps only cells that overlap the
                // selected rows.
                if (item4.Range.LeftColumnIndex > selectedRegionBottomRightColumnIndex && 
                    item4.Range.BottomRowIndex >= selectedRegionTopLeftRowIndex &&
                    item4.Range.TopRowIndex <= selectedRegionBottomRightRowIndex) {
                    // A cell that reaches above or below the selected rows loses the styles inside
                    // its range and is split with SplitMergedCell. Its range is then tested again:
                    // it is shifted left only if its top row now lies within the selected rows.
                    if (item4.Range.BottomRowIndex > selectedRegionBottomRightRowIndex || item4.Range.TopRowIndex < selectedRegionTopLeftRowIndex) {
                        DoDeleteCellAndRemoveRightColumnRestoreGridLine(item4);
                        SplitMergedCell(item4, null);
                        if (item4.Range.TopRowIndex <= selectedRegionBottomRightRowIndex && item4.Range.TopRowIndex >= selectedRegionTopLeftRowIndex) {
                            // Same left shift as in the else branch below, applied to the part
                            // left after the split.
                            item4.Range.SetCellRangeByID(this.bindedColumn.Fields[item4.Range.LeftColumnIndex + this.selectedRegionTopLeftColumnIndex - this.selectedRegionBottomRightColumnIndex - 1].ID, this.bindedColumn.Fields[item4.Range.LeftColumnIndex + this.selectedRegionTopLeftColumnIndex - this.selectedRegionBottomRightColumnIndex + item4.Range.RightColumnIndex - item4.Range.LeftColumnIndex - 1].ID, item4.Range.TopRowID, item4.Range.BottomRowID);
                        }
                    } else {
                        // Shifts the cell left by the selection width, keeping its own width and
                        // rows. Example: with columns 2..3 selected, a cell at columns 5..6 gets
                        // left index 5+2-3-1 = 3 and right index 5+2-3+6-5-1 = 4.
                        item4.Range.SetCellRangeByID(this.bindedColumn.Fields[item4.Range.LeftColumnIndex + this.selectedRegionTopLeftColumnIndex - this.selectedRegionBottomRightColumnIndex - 1].ID, this.bindedColumn.Fields[item4.Range.LeftColumnIndex + this.selectedRegionTopLeftColumnIndex - this.selectedRegionBottomRightColumnIndex + item4.Range.RightColumnIndex - item4.Range.LeftColumnIndex - 1].ID, item4.Range.TopRowID, item4.Range.BottomRowID);
                    }
                }
            }

            // A full Refresh repaints the control, because removals and shifts can touch any
            // column right of the selection.
            this.Refresh();
        }
        /// <summary>
        /// Removes each CellStyle whose range lies wholly inside the given cell's range. Styles
        /// that only partly overlap are kept.
        /// </summary>
        void DoDeleteCellAndRemoveRightColumnRestoreGridLine(Cell cell) {
            int leftColumnIndex = cell.Range.LeftColumnIndex;
            int rightColumnIndex = cell.Range.RightColumnIndex;
            int topRowIndex = cell.Range.TopRowIndex;
            int bottomRowIndex = cell.Range.BottomRowIndex;

            // Walks backwards so RemoveAt never shifts an entry that has not been checked yet.
            for (int i = this.CellStyles.Count - 1; i >= 0; i--) {
                if (this.CellStyles[i].Range.TopRowIndex >= topRowIndex &&
                    this.CellStyles[i].Range.BottomRowIndex <= bottomRowIndex &&
                    this.CellStyles[i].Range.LeftColumnIndex >= leftColumnIndex &&
                    this.CellStyles[i].Range.RightColumnIndex <= rightColumnIndex) {
                    this.CellStyles.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Deletes the whole column after confirmation. Unlike the delete-row-of-cell command, the
        /// selection is not changed first; the column header decides which column goes.
        /// </summary>
        void ContextMenuItemDeleteColumn_Click(object sender, EventArgs e) {
            if (MessageBox.Show("您确定要删除该单元格所在的列吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                HideGridTextBox();
                bindedColumn.PerformContextMenuDeleteClick();
            }
        }
        /// <summary>
        /// Deletes the whole row after confirmation by delegating to the row header, without
        /// changing the matrix selection.
        /// </summary>
        void ContextMenuItemDeleteRow_Click(object sender, EventArgs e) {
            if (MessageBox.Show("您确定要删除该单元格所在的行吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                HideGridTextBox();
                bindedRow.PerformContextMenuDeleteClick(sender, e);
            }
        }
        void ContextMenuItemFormat_Click(object sender, EventArgs e) {
            DoFormatCells();
        }
        /// <summary>
        /// Inserts a row at the top-most selected row. It uses the same full-width single-row
        /// selection reset as the delete handler, but asks for no confirmation.
        /// </summary>
        void ContextMenuItemInsertCellAndMoveBelowRow_Click(object sender, EventArgs e) {
            int rowIndex = bindedRow.SelectedTopMostFieldIndex;

            this.bindedColumn.SelectedLeftMostFieldIndex = 0;
            this.bindedColumn.SelectedRightMostFieldIndex = this.bindedColumn.Fields.Count - 1;
            this.mouseDownRegionBottomRightColumnIndex = 0;
            this.mouseDownRegionBottomRightRowIndex = rowIndex;
            this.mouseDownRegionTopLeftColumnIndex = 0;
            this.mouseDownRegionTopLeftRowIndex = rowIndex;
            this.selectedRegionBottomRightColumnIndex = this.bindedColumn.Fields.Count - 1;
            this.selectedRegionBottomRightRowIndex = rowIndex;
            this.selectedRegionTopLeftColumnIndex = 0;
            this.selectedRegionTopLeftRowIndex = rowIndex;
            GenerateMouseDownRegion();
            GenerateSelectedRegion();
            HideGridTextBox();
            bindedRow.PerformContextMenuInsertClick(sender, e);
        }
        /// <summary>
        /// Mirror of the row insert for columns: the left-most selected column is selected from row
        /// 0 to the last row before the column header inserts.
        /// </summary>
        void ContextMenuItemInsertCellAndMoveRightColumn_Click(object sender, EventArgs e) {
            int columnIndex = bindedColumn.SelectedLeftMostFieldIndex;

            this.bindedRow.SelectedTopMostFieldIndex = 0;
            this.bindedRow.SelectedBottomMostFieldIndex = this.BindedRow.Fields.Count - 1;
            this.mouseDownRegionBottomRightColumnIndex = columnIndex;
            this.mouseDownRegionBottomRightRowIndex = 0;
            this.mouseDownRegionTopLeftColumnIndex = columnIndex;
            this.mouseDownRegionTopLeftRowIndex = 0;
            this.selectedRegionBottomRightColumnIndex = columnIndex;
            this.selectedRegionBottomRightRowIndex = this.BindedRow.Fields.Count - 1;
            this.selectedRegionTopLeftColumnIndex = columnIndex;
            this.selectedRegionTopLeftRowIndex = 0;
            GenerateMouseDownRegion();
            GenerateSelectedRegion();
            HideGridTextBox();
            bindedColumn.PerformContextMenuInsertClick();
        }
        /// <summary>
        /// Plain insert commands go straight to the headers, without confirmation or hiding the
        /// editor.
        /// </summary>
        void ContextMenuItemInsertColumn_Click(object sender, EventArgs e) {
            bindedColumn.PerformContextMenuInsertClick();
        }
        void ContextMenuItemInsertRow_Click(object sender, EventArgs e) {
            bindedRow.PerformContextMenuInsertClick(sender, e);
        }
        /// <summary>
        /// Context-menu paste always passes the SelectedColumnRow region type.
        /// </summary>
        void ContextMenuItemPaste_Click(object sender, EventArgs e) {
            DoPaste(CellMatrixSelectedRegionType.SelectedColumnRow);
        }
        /// <summary>
        /// Editing ends only when focus has left the whole control. Moving focus between its own
        /// child controls keeps the edit open.
        /// </summary>
        void DateTimePicker_Leave(object sender, EventArgs e) {
            if (ContainsFocus() == false) {
                EndEditDateTimePickerAndSkipSetFocus();
                if (SelectedCellEndEdit != null && selectedCell != null) {
                    CellMatrixEventArgs args = new CellMatrixEventArgs(this, selectedCell);
                    SelectedCellEndEdit(this, args);
                }
                // Clearing modifyingCell after SelectedCellEndEdit lets handlers still see the
                // edited cell while the event runs.
                this.modifyingCell = null;
            }
        }
        /// <summary>
        /// Return commits the picked date and runs the shared Return handling. Every other key is
        /// forwarded as CellGridTextBoxKeyDown.
        /// </summary>
        void DateTimePicker_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (selectedCell != null) {
                    // Only the cell's Tag receives the date, formatted by ToShortDateString in the
                    // current culture. The cell's Text is not set here.
                    selectedCell.Tag = dateTimePicker.Value.ToShortDateString();
                }
                DoCellControlReturnKeyDownAndRaiseKeyDownEvent(e);
                // The early return keeps Return from also being raised as CellGridTextBoxKeyDown.
                return;
            }
            if (CellGridTextBoxKeyDown != null) {
                CellGridTextBoxKeyDown(this, e);
            }
        }
        void DateTimePicker_MouseEnter(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }
        void DateTimePicker_ValueChanged(object sender, EventArgs e) {
            if (CellDateTimePickerValueChanged != null) {
                CellDateTimePickerValueChanged(this, e);
            }
        }
        void GridTextBox_ButtonClick(object sender, EventArgs e) {
            if (CellGridTextBoxButtonClick != null) {
                CellGridTextBoxButtonClick(this, e);
            }
        }
        /// <summary>
        /// Same end-of-edit sequence as the date picker's Leave handler, using the grid text box's
        /// own end-edit method.
        /// </summary>
        void GridTextBox_Leave(object sender, EventArgs e) {
            if (!ContainsFocus()) {
                EndEditGridTextBoxAndSkipSetFocus();
                if (SelectedCellEndEdit != null && selectedCell != null) {
                    CellMatrixEventArgs args = new CellMatrixEventArgs(this, selectedCell);
                    SelectedCellEndEdit(this, args);
                }
                this.modifyingCell = null;
            }
        }
        /// <summary>
        /// Typing a valid input character into an empty slot creates a cell. This happens in COM
        /// style, or in BindedControlEnabled style only at design time. Unlike the date picker,
        /// this handler does not raise CellGridTextBoxKeyDown.
        /// </summary>
        void GridTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (SharedCommon.IsValidInputChar(e.KeyCode) && selectedCell == null) {
                if (style == CellMatrixStyle.COM || 
                    (style == CellMatrixStyle.BindedControlEnabled && this.DesignMode)) {
                    this.selectedCell = CreateCell();
                }
            }
            if (e.KeyCode == Keys.Return) {
                DoCellControlReturnKeyDownAndRaiseKeyDownEvent(e);
            }
        }
        /// <summary>
        /// The chosen item is stored in the selected cell before the event is raised, so handlers
        /// see the updated cell.
        /// </summary>
        void GridTextBox_SelectedItemChanged(object sender, ViewEventArgs e) {
            if (selectedCell != null) {
                selectedCell.SetSelectedDataBindControlGridTextBoxItem(e.node);
            }
            if (CellGridTextBoxSelectedItemChanged != null) {
                CellGridTextBoxSelectedItemChanged(this, e);
            }
        }
        /// <summary>
        /// A non-empty text creates the cell lazily under the same style rules as the key handler.
        /// Clearing the text never creates a cell.
        /// </summary>
        void GridTextBox_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(gridTextBox.Text) == false) {
                if (style == CellMatrixStyle.COM || 
                    (style == CellMatrixStyle.BindedControlEnabled && this.DesignMode)) {
                    if (selectedCell == null) {
                        selectedCell = CreateCell();
                    }
                }
            }

            if (CellGridTextBoxTextChanged != null) {
                CellGridTextBoxTextChanged(this, e);
            }
        }
        /// <summary>
        /// Starts in-place editing of the selected cell. It returns with no editor shown when a
        /// header is missing or has no fields, when ValidateCellProtection cancels, or when the
        /// cell is disabled at run time.
        /// </summary>
        internal void BeginEditSelectedCell(bool setFocus) {
            if (bindedColumn == null) {
                return;
            }
            if (bindedRow == null) {
                return;
            }
            if (this.bindedColumn.Fields.Count == 0) {
                return;
            }
            if (this.bindedRow.Fields.Count == 0) {
                return;
            }

            // Handlers set Cancel to refuse editing. The args start with Cancel false, so editing
            // goes ahead if no handler sets it.
            if (ValidateCellProtection != null) {
                CancelEventArgs eventArgs = new CancelEventArgs(false);
                ValidateCellProtection(this, eventArgs);
                if (eventArgs.Cancel) {
                    return;
                }
            }

            // With no selected cell, the cell under the mouse-down region is used. That can still
            // be null for an empty slot.
            if (selectedCell == null) {
                selectedCell = GetCellInMouseDownRegion();
            }
            // Disabled cells can still be edited in the designer.
            if (selectedCell != null && !selectedCell.Enabled && this.DesignMode == false) {
                return;
            }

            // The two style branches cannot both run. COM style, or a BindedControlEnabled slot
            // without a cell, gets the plain text box; a BindedControlEnabled cell gets an editor
            // chosen by its type.
            if ((style == CellMatrixStyle.COM) || 
                (style == CellMatrixStyle.BindedControlEnabled && selectedCell == null)) {
                BeginEditSelectedCellBindedControlDisabledRegular(setFocus);
            }
            if (style == CellMatrixStyle.BindedControlEnabled && selectedCell != null) {
                // modifyingCell is set before the editor opens; the Leave handlers clear it again.
                this.modifyingCell = selectedCell;
                if (this.selectedCell.Type == CellType.Simple) {
                    BeginEditSelectedCellBindedControlEnabledRegularTextBox(setFocus);
                }
                if (this.selectedCell.Type == CellType.Advanced) {
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.TextBox) {
                        BeginEditSelectedCellBindedControlEnabledAdvancedTextBox(setFocus);
                    }
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.ComboBox) {
                        BeginEditSelectedCellBindedControlEnabledAdvancedComboBox(setFocus);
                    }
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.DropButtonTextBox) {
                        BeginEditSelectedCellBindedControlEnabledAdvancedDropButtonTextBox(setFocus);
                    }
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.DateTimePicker) {
                        BeginEditSelectedCellBindedControlEnabledAdvancedDateTimePicker(setFocus);
                    }
                    if (this.selectedCell.DataBindControlType == CellBindedControlType.NumericTextBox) {
                        BeginEditSelectedCellBindedControlEnabledAdvancedNumericTextBox(setFocus);
                    }
                    // A Button cell opens no editor; at most the matrix itself takes focus.
                    if (this.SelectedCell.DataBindControlType == CellBindedControlType.Button) {
                        if (setFocus) {
                            Focus();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Plain text-box editor. It is the only variant that accepts a null selected cell, in
        /// which case the box opens empty with a null Tag.
        /// </summary>
        void BeginEditSelectedCellBindedControlDisabledRegular(bool setFocus) {
            // When the Tag holds a custom formula expression, the box is initialised in formula
            // mode and shows the formula from Tag instead of the cell's displayed Text.
            if (selectedCell != null && selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                InitializeGridTextBox(CellBindedControlType.TextBox, true);
            } else {
                InitializeGridTextBox(CellBindedControlType.TextBox, false);
            }
            if (selectedCell != null) {
                this.modifyingCell = selectedCell;
                if (selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                    gridTextBox.Text = selectedCell.Tag.ToString();
                    gridTextBox.Tag = selectedCell.Tag;
                } else {
                    gridTextBox.Text = selectedCell.Text;
                    gridTextBox.Tag = selectedCell.Tag;
                }
            } else {
                gridTextBox.Clear();
                gridTextBox.Tag = null;
            }

            // Selecting all text lets the first keystroke replace the old value; the other editor
            // variants do not do this.
            gridTextBox.SelectAll();
            gridTextBox.Show();
            if (setFocus) {
                gridTextBox.Focus();
            }
        }
        /// <summary>
        /// Only reached with a non-null selected cell. The second Tag check below reads
        /// selectedCell without a null test.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledRegularTextBox(bool setFocus) {
            if (selectedCell != null && selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                InitializeGridTextBox(CellBindedControlType.TextBox, true);
            } else {
                InitializeGridTextBox(CellBindedControlType.TextBox, false);
            }
            if (selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                gridTextBox.Text = selectedCell.Tag.ToString();
                gridTextBox.Tag = selectedCell.Tag;
            } else {
                gridTextBox.Text = selectedCell.Text;
                gridTextBox.Tag = selectedCell.Tag;
            }

            gridTextBox.Show();
            if (setFocus) {
                gridTextBox.Focus();
            }
        }
        /// <summary>
        /// Drop-button text box. It follows the same formula-versus-Text choice as the plain text
        /// box, with Tag assigned before Text.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledAdvancedDropButtonTextBox(bool setFocus) {
            if (selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                InitializeGridTextBox(CellBindedControlType.DropButtonTextBox, true);
            } else {
                InitializeGridTextBox(CellBindedControlType.DropButtonTextBox, false);
            }
            if (selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                gridTextBox.Tag = selectedCell.Tag;
                gridTextBox.Text = selectedCell.Tag.ToString();
            } else {
                gridTextBox.Tag = selectedCell.Tag;
                gridTextBox.Text = selectedCell.Text;
            }

            gridTextBox.Show();
            if (setFocus) {
                gridTextBox.Focus();
            }
        }
        /// <summary>
        /// A Tag that SharedCommon.IsDate accepts becomes the picker's value. Any other Tag, or
        /// none, starts the picker at today's date.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledAdvancedDateTimePicker(bool setFocus) {
            InitializeDateTimePicker();
            if (this.selectedCell.Tag != null && SharedCommon.IsDate(this.selectedCell.Tag)) {
                dateTimePicker.Value = Convert.ToDateTime(selectedCell.Tag);
            } else {
                dateTimePicker.Value = DateTime.Today;
            }

            dateTimePicker.Show();
            if (setFocus) {
                dateTimePicker.Focus();
            }
        }
        /// <summary>
        /// Numeric editor. It never uses formula mode and always shows the cell's Text.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledAdvancedNumericTextBox(bool setFocus) {
            InitializeGridTextBox(CellBindedControlType.NumericTextBox, false);
            gridTextBox.Text = selectedCell.Text;
            gridTextBox.Tag = selectedCell.Tag;

            gridTextBox.Show();
            if (setFocus) {
                gridTextBox.Focus();
            }
        }
        /// <summary>
        /// Combo-box editor. The drop-down style follows the cell, and the list is rebuilt from the
        /// cell's Items on every edit.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledAdvancedComboBox(bool setFocus) {
            InitializeComboBox();
            comboBox.DropDownStyle = selectedCell.DataBindControlComboBoxStyle;
            // A DropDownList combo box cannot hold free text, so its text is cleared and only a
            // selected item can show a value.
            if (selectedCell.DataBindControlComboBoxStyle == ComboBoxStyle.DropDownList) {
                comboBox.Text = string.Empty;
            } else {
                comboBox.Text = selectedCell.Text;
            }

            // Items equal to the cell's SelectedItem are chosen first, otherwise items equal to
            // its Tag. If several items match, the last one added stays selected.
            comboBox.Items.Clear();
            for (int i = 0; i < this.selectedCell.Items.Count; i++) {
                comboBox.Items.Add(selectedCell.Items[i]);
                if (selectedCell.Items[i] == selectedCell.SelectedItem) {
                    comboBox.SelectedItem = selectedCell.SelectedItem;
                } else if (selectedCell.Items[i] == selectedCell.Tag) {
                    comboBox.SelectedItem = selectedCell.Tag;
                }
            }

            comboBox.Show();
            if (setFocus) {
                comboBox.Focus();
            }
        }
        /// <summary>
        /// Advanced text box. It matches the regular text-box path but shows the box through
        /// Visible instead of Show.
        /// </summary>
        void BeginEditSelectedCellBindedControlEnabledAdvancedTextBox(bool setFocus) {
            if (this.selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                InitializeGridTextBox(CellBindedControlType.TextBox, true);
            } else {
                InitializeGridTextBox(CellBindedControlType.TextBox, false);
            }
            if (selectedCell.Tag != null && SharedCommon.IsCustomFormulaExpression(selectedCell.Tag.ToString())) {
                gridTextBox.Text = selectedCell.Tag.ToString();
                gridTextBox.Tag = selectedCell.Tag;
            } else {
                gridTextBox.Text = selectedCell.Text;
                gridTextBox.Tag = selectedCell.Tag;
            }

            gridTextBox.Visible = true;
            if (setFocus) {
                gridTextBox.Focus();
            }
        }
        /// <summary>
        /// Returns the cell for the current selection, creating one if the region is empty. The
        /// selection and SelectedCell are then set to that cell.
        /// </summary>
        internal Cell CreateAndGetCellInSelectedRegion() {
            ReadOnlyCellCollection cellsInSelectedRegion = GetCellsInSelectedRegion();
            Cell tmpSelectedCell = null;

            if (cellsInSelectedRegion.Count == 0) {
                //没有单元格于该区域，需创建。
                this.mouseDownRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
                this.mouseDownRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
                this.mouseDownRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndex;
                this.mouseDownRegionBottomRightRowIndex = selectedRegionBottomRightRowIndex;
                // The mouse-down indexes are set to the selection first, because CreateCell takes
                // no range argument.
                tmpSelectedCell = CreateCell();
            } else {
                // When several cells lie in the region, the first one in the collection is used.
                tmpSelectedCell = cellsInSelectedRegion[0];
            }

            // The selection snaps to the cell's range. Example: selecting column 1 inside a cell
            // merged over columns 1..3 widens the selection to 1..3.
            SetSelectedRegionEqualToCell(tmpSelectedCell);
            this.SelectedCell = tmpSelectedCell;
            return tmpSelectedCell;
        }
        /// <summary>
        /// Passing true makes the style helper create missing styles for the selected region as
        /// well as return them.
        /// </summary>
        internal ReadOnlyCellStyleCollection CreateAndGetCellStylesInSelectedRegion() {
            return CreateCellStylesInSelectedRegion(true);
        }
        /// <summary>
        /// Repaints after a cell property changes and raises CellPropertyChanged. A cell lying
        /// wholly inside the selection refreshes the selection only when its range equals the
        /// selection exactly. A smaller cell inside the selection causes no repaint here.
        /// </summary>
        internal void DoCellPropertyChanged(Cell cell, CellProperty changedProperty) {
            if (cell.Range.LeftColumnIndex >= selectedRegionTopLeftColumnIndex && cell.Range.RightColumnIndex <= selectedRegionBottomRightColumnIndex &&
                cell.Range.TopRowIndex >= selectedRegionTopLeftRowIndex && cell.Range.BottomRowIndex <= selectedRegionBottomRightRowIndex) {
                if (cell.Range.LeftColumnIndex == selectedRegionTopLeftColumnIndex && cell.Range.RightColumnIndex == selectedRegionBottomRightColumnIndex &&
                    cell.Range.TopRowIndex == selectedRegionTopLeftRowIndex && cell.Range.BottomRowIndex == selectedRegionBottomRightRowIndex) {
                    RefreshSelectedRegion();
                }
            } else {
                // A cell not wholly inside the selection has just its own range redrawn. For
                // example, columns 4..5 when columns 1..2 are selected.
                RefreshRegionWithRedraw(cell.Range.LeftColumnIndex, cell.Range.RightColumnIndex, cell.Range.TopRowIndex, cell.Range.BottomRowIndex);
            }

            if (CellPropertyChanged != null) {
                CellMatrixEventArgs args = new CellMatrixEventArgs(this, cell, changedProperty);
                // MessageBlocked suppresses the event even when handlers are attached.
                if (CellPropertyChanged != null && !MessageBlocked) {
                    CellPropertyChanged(this, args);
                }
            }

            // After a Text change, the editor shows the selected cell's text, which need not be
            // the cell that changed.
            if (changedProperty == CellProperty.Text && gridTextBox != null && selectedCell != null) {
                gridTextBox.Text = selectedCell.Text;
            }
        }
        /// <summary>
        /// Same repaint and notification rules as DoCellPropertyChanged, applied to cell styles.
        /// There is no editor text to update here.
        /// </summary>
        internal void DoCellStylePropertyChanged(CellStyle cellStyle, CellStyleProperty changedProperty) {
            if (cellStyle.Range.LeftColumnIndex >= selectedRegionTopLeftColumnIndex && cellStyle.Range.RightColumnIndex <= selectedRegionBottomRightColumnIndex &&
                cellStyle.Range.TopRowIndex >= selectedRegionTopLeftRowIndex && cellStyle.Range.BottomRowIndex <= selectedRegionBottomRightRowIndex) {
                if (cellStyle.Range.LeftColumnIndex == selectedRegionTopLeftColumnIndex && cellStyle.Range.RightColumnIndex == selectedRegionBottomRightColumnIndex &&
                    cellStyle.Range.TopRowIndex == selectedRegionTopLeftRowIndex && cellStyle.Range.BottomRowIndex == selectedRegionBottomRightRowIndex) {
                    RefreshSelectedRegion();
                }
            } else {
                RefreshRegionWithRedraw(cellStyle.Range.LeftColumnIndex, cellStyle.Range.RightColumnIndex, cellStyle.Range.TopRowIndex, cellStyle.Range.BottomRowIndex);
            }

            if (CellStylePropertyChanged != null) {
                CellMatrixEventArgs args = new CellMatrixEventArgs(this, cellStyle, changedProperty);
                if (CellStylePropertyChanged != null && !MessageBlocked) {
                    CellStylePropertyChanged(this, args);
                }
            }
        }
        /// <summary>
        /// Clears the Text and Tag of every cell whose slot lies in the selection. The cells
        /// themselves are kept.
        /// </summary>
        internal void DoClearContent() {
            for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++) {
                for (int j = selectedRegionTopLeftColumnIndex; j <= selectedRegionBottomRightColumnIndex; j++) {
                    // A merged cell fills several slots, so it is cleared once per slot; repeated
                    // clears give the same result.
                    if (cellArray[i][j] != null) {
                        cellArray[i][j].Text = string.Empty;
                        cellArray[i][j].Tag = null;
                        if (gridTextBox != null) {
                            gridTextBox.Text = string.Empty;
                        }
                    }
                }
            }

            // Only the area influenced by the selection is invalidated, not the whole control.
            this.Invalidate(new Region(GenerateSelectedRegionInfluenced()));
        }
        /// <summary>
        /// Marks the selection for copy and raises BeforeCopyToClipboard, which can cancel, and
        /// then CopyToClipboard. Each event gets its own freshly built data snapshot. Nothing is
        /// placed on a clipboard here; handlers receive the cells and styles.
        /// </summary>
        internal void DoCopy(CellMatrixSelectedRegionType regionType) {
            CellMatrixClipboardData data = null;

            if (BeforeCopyToClipboard != null) {
                data = new CellMatrixClipboardData();
                data.cellMatrix = this;
                data.operation = CellMatrixClipboardOperation.Copy;
                data.selectedRegionType = regionType;
                data.cutCopyTopLeftColumnIndex = this.cutCopyRegionTopLeftColumnIndex;
                data.cutCopyTopLeftRowIndex = this.cutCopyRegionTopLeftRowIndex;
                data.cutCopyBottomRightColumnIndex = this.cutCopyRegionBottomRightColumnIndex;
                data.cutCopyBottomRightRowIndex = this.cutCopyRegionBottomRightRowIndex;
                CopySelectedRegionContent(ref data.cellArray, ref data.cellStyleArray);
                CellMatrixClipboardCancelEventArgs args = new CellMatrixClipboardCancelEventArgs(data, CellMatrixClipboardOperation.Copy);
                this.BeforeCopyToClipboard(this, args);
                // A cancel returns before isCopying, the cut/copy region or the border timer
                // change.
                if (args.Cancel) {
                    return;
                }
            }

            this.isCopying = true;
            SetCutCopyRegion();
            // The timer keeps redrawing the cut/copy border until DoEndCutCopy switches it off.
            this.cutCopyRegionBorderRefreshTimer.Enabled = true;

            // This snapshot is built after SetCutCopyRegion, so its cut/copy indexes describe the
            // region just marked.
            if (CopyToClipboard != null) {
                data = new CellMatrixClipboardData();
                data.cellMatrix = this;
                data.operation = CellMatrixClipboardOperation.Copy;
                data.selectedRegionType = regionType;
                data.cutCopyTopLeftColumnIndex = this.cutCopyRegionTopLeftColumnIndex;
                data.cutCopyTopLeftRowIndex = this.cutCopyRegionTopLeftRowIndex;
                data.cutCopyBottomRightColumnIndex = this.cutCopyRegionBottomRightColumnIndex;
                data.cutCopyBottomRightRowIndex = this.cutCopyRegionBottomRightRowIndex;
                CopySelectedRegionContent(ref data.cellArray, ref data.cellStyleArray);
                CopyToClipboard(this, new CellMatrixClipboardEventArgs(data, CellMatrixClipboardOperation.Copy));
            }
        }
        /// <summary>
        /// Same sequence as DoCopy for cut. The selected cells are only marked and handed to the
        /// events; nothing is removed from the matrix here.
        /// </summary>
        internal void DoCut(CellMatrixSelectedRegionType regionType) {
            CellMatrixClipboardData data = null;

            if (BeforeCutToClipboard != null) {
                data = new CellMatrixClipboardData();
                data.cellMatrix = this;
                data.operation = CellMatrixClipboardOperation.Cut;
                data.selectedRegionType = regionType;
                data.cutCopyTopLeftColumnIndex = this.cutCopyRegionTopLeftColumnIndex;
                data.cutCopyTopLeftRowIndex = this.cutCopyRegionTopLeftRowIndex;
                data.cutCopyBottomRightColumnIndex = this.cutCopyRegionBottomRightColumnIndex;
                data.cutCopyBottomRightRowIndex = this.cutCopyRegionBottomRightRowIndex;
                CopySelectedRegionContent(ref data.cellArray, ref data.cellStyleArray);
                CellMatrixClipboardCancelEventArgs args = new CellMatrixClipboardCancelEventArgs(data, CellMatrixClipboardOperation.Cut);
                this.BeforeCutToClipboard(this, args);
                if (args.Cancel) {
                    return;
                }
            }

            this.isCutting = true;
            SetCutCopyRegion();
            this.cutCopyRegionBorderRefreshTimer.Enabled = true;

            if (CutToClipboard != null) {
                data = new CellMatrixClipboardData();
                data.cellMatrix = this;
                data.operation = CellMatrixClipboardOperation.Cut;
                data.selectedRegionType = regionType;
                data.cutCopyTopLeftColumnIndex = this.cutCopyRegionTopLeftColumnIndex;
                data.cutCopyTopLeftRowIndex = this.cutCopyRegionTopLeftRowIndex;
                data.cutCopyBottomRightColumnIndex = this.cutCopyRegionBottomRightColumnIndex;
                data.cutCopyBottomRightRowIndex = this.cutCopyRegionBottomRightRowIndex;
                CopySelectedRegionContent(ref data.cellArray, ref data.cellStyleArray);
                CutToClipboard(this, new CellMatrixClipboardEventArgs(data, CellMatrixClipboardOperation.Cut));
            }
        }
        /// <summary>
        /// Removes the cells in the selection from the collection and empties their slots, then
        /// refreshes the selection.
        /// </summary>
        internal void DoDeleteCells() {
            for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++) {
                for (int j = selectedRegionTopLeftColumnIndex; j <= selectedRegionBottomRightColumnIndex; j++) {
                    if (cellArray[i][j] != null) {
                        if (cells.Contains(cellArray[i][j])) {
                            cells.Remove(cellArray[i][j]);
                        }

                        // A merged cell is removed at its first slot. Its later slots fail
                        // Contains, skip the Remove, and are still set to null here, so every slot
                        // it covered ends up empty.
                        if (cells.Contains(cellArray[i][j]) == false) {
                            cellArray[i][j] = null;
                            if (gridTextBox != null) {
                                gridTextBox.Text = string.Empty;
                            }
                        }
                    }
                }
            }
            RefreshSelectedRegion();
        }
        /// <summary>
        /// Double-click starts editing and gives the editor focus.
        /// </summary>
        internal void DoDoubleClick() {
            BeginEditSelectedCell(true);
        }
        /// <summary>
        /// Ends cut or copy mode: both flags are cleared and the border timer stops, then the old
        /// border area and the selection are repainted.
        /// </summary>
        internal void DoEndCutCopy() {
            this.isCutting = false;
            this.isCopying = false;
            this.cutCopyRegionBorderRefreshTimer.Enabled = false;
            RefreshSelectedRegion();
            // The cut/copy rectangle is inflated by 2 on each side so the border drawn around it
            // is also repainted.
            this.Invalidate(new Region(RectangleF.Inflate(this.cutCopyRectangleF, 2, 2)));
            this.Invalidate(new Region(GenerateSelectedRegionInfluenced()));
        }
        /// <summary>
        /// Fills a newly inserted column so merged cells and matching styles that span across it
        /// stay continuous. The first and last columns are skipped, since they lack a neighbour on
        /// one side.
        /// </summary>
        internal void DoInsertColumnHeaderField(int columnFieldIndex) {
            if (columnFieldIndex > 0 && columnFieldIndex < bindedColumn.Fields.Count - 1) {
                for (int rowFieldIndex = 0; rowFieldIndex < bindedRow.Fields.Count; rowFieldIndex++) {
                    // If the same cell object sits on both sides, the new slot points at it too.
                    // Example: a cell in slots 2 and 4 of a row also gets slot 3 after a column is
                    // inserted at 3.
                    if (cellArray[rowFieldIndex][columnFieldIndex - 1] != null && cellArray[rowFieldIndex][columnFieldIndex + 1] != null &&
                        cellArray[rowFieldIndex][columnFieldIndex - 1] == cellArray[rowFieldIndex][columnFieldIndex + 1]) {
                        cellArray[rowFieldIndex][columnFieldIndex] = cellArray[rowFieldIndex][columnFieldIndex - 1];
                    }

                    // A style is created only when the neighbours' borders match apart from grid
                    // lines and their formats are equal.
                    if (cellStyleArray[rowFieldIndex][columnFieldIndex - 1] != null && cellStyleArray[rowFieldIndex][columnFieldIndex + 1] != null &&
                        cellStyleArray[rowFieldIndex][columnFieldIndex - 1].Border.EqualsExceptGridLine(cellStyleArray[rowFieldIndex][columnFieldIndex + 1].Border) &&
                        cellStyleArray[rowFieldIndex][columnFieldIndex - 1].Format.Equals(cellStyleArray[rowFieldIndex][columnFieldIndex + 1].Format)) {
                        // The new style covers just this one slot; it is added to cellStyles as
                        // well as placed in the array.
                        CellStyle newStyle = new CellStyle(bindedColumn.Fields, bindedRow.Fields,
                            bindedColumn.Fields[columnFieldIndex], bindedColumn.Fields[columnFieldIndex],
                            bindedRow.Fields[rowFieldIndex], bindedRow.Fields[rowFieldIndex]);
                        cellStyleArray[rowFieldIndex][columnFieldIndex - 1].Border.CopyTo(newStyle.Border);
                        // Left and right grid lines are turned off so no line is drawn through the
                        // middle of the continued style.
                        newStyle.Border.HasLeftGridLine = false;
                        newStyle.Border.HasRightGridLine = false;
                        cellStyleArray[rowFieldIndex][columnFieldIndex - 1].Format.CopyTo(newStyle.Format);
                        cellStyleArray[rowFieldIndex][columnFieldIndex] = newStyle;
                        cellStyles.Add(newStyle);
                    }
                }
            }
        }
    }
}
