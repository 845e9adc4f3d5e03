/*
 * Fills the cell-format dialog held in cellForm from the current selection, and handles the Return
 * key, check-box toggling and drag-moving of cells in the grid. Each DoFormatCellsGet method takes
 * the cells and cell styles found in the selection and sets one dialog control. When every item
 * agrees it shows the shared value; when they differ it shows an indeterminate state (index -1,
 * CheckState.Indeterminate, or empty or marker text); when nothing is there it shows a default.
 * DoFormatCellsGetShowZero reads cmbDataType, so it must run after
 * DoFormatCellsGetControlDataType. The drag-move code keeps the jagged cellArray and
 * cellStyleArray, indexed [row][column], in step with the cells and cellStyles collections, using
 * the dragMoveRegion_* indexes for the destination and the selectedRegion*BeforeDragMove indexes
 * for the source.
 */
namespace GarveVik.WinFormCtl.Windows.Forms {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using GarveVik.WinFormCtl.Shared;
    using System.Security.Permissions;

    /// <summary>
    /// 用户自定义控件网格单元格矩阵
    /// </summary>
    public partial class CellMatrix : GarveVik.WinFormCtl.Windows.Forms.InnerControlBase {

        /// <summary>
        /// Shows the shared ControlDataType of the cells in cmbDataType and returns true only when
        /// the cells hold more than one data type. The enum value is cast straight to a combo
        /// index, so the combo's items must follow the enum's order. With no cells the index falls
        /// back to 5, and a mismatch leaves the combo blank at -1.
        /// </summary>
        private bool DoFormatCellsGetControlDataType(ReadOnlyCellCollection cellsTemp, CellMatrixEditableCellProperty editableCellProperty) {
            bool temp = false;
            bool temp2 = false;

            if (cellsTemp.Count == 0) {
                cellForm.cmbDataType.SelectedIndex = 5;
            }
            else {
                ControlDataType dataType = cellsTemp[0].DataType;
                // Compares every later cell with the first and stops at the first difference; for
                // types A, A, B the index becomes -1 after the third cell is checked.
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i].DataType != dataType) {
                        cellForm.cmbDataType.SelectedIndex = -1;
                        temp2 = true;

                        temp = true;
                        break;
                    }
                }

                if (!temp2) {
                    cellForm.cmbDataType.SelectedIndex = (int)dataType;
                }
            }

            // The combo's Enabled state comes only from AllowEditDataType, whatever the selection
            // held.
            if (editableCellProperty.AllowEditDataType) {
                cellForm.cmbDataType.Enabled = true;
            }
            else {
                cellForm.cmbDataType.Enabled = false;
            }

            return temp;
        }
        /// <summary>
        /// Sets chkEnabled as the inverse of Cell.Enabled, so the box is checked when the cells are
        /// disabled. With no cells it stays unchecked and with one cell it reflects that cell. With
        /// several cells each neighbouring pair is compared, so any change in the sequence, such as
        /// true, true, false, gives Indeterminate.
        /// </summary>
        private void DoFormatCellsGetEnabled(ReadOnlyCellCollection cellsTemp) {
            bool temp = false;

            if (cellsTemp.Count == 0) {
                cellForm.chkEnabled.Checked = false;
            }
            else if (cellsTemp.Count == 1) {
                cellForm.chkEnabled.Checked = !cellsTemp[0].Enabled;
            }
            else {
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i - 1].Enabled != cellsTemp[i].Enabled) {
                        cellForm.chkEnabled.CheckState = CheckState.Indeterminate;
                        temp = true;
                        break;
                    }
                }

                // Reached only when every cell shares one Enabled value, so the first cell stands
                // for all of them.
                if (!temp) {
                    cellForm.chkEnabled.Checked = !cellsTemp[0].Enabled;
                }
            }
        }
        /// <summary>
        /// Writes the selection's font into txtFont as "face,size,style" and stores it in the
        /// fontFace, fontSize and fontStyle fields. Those fields are reset to the control's own
        /// Font on every call, so they keep that default whenever the selection has no single font.
        /// fontStyleArray is indexed by the FontStyle value cast to int.
        /// </summary>
        private void DoFormatCellsGetFont(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp) {
            bool temp = false;
            fontFace = this.Font.Name;
            fontSize = this.Font.Size;
            fontStyle = this.Font.Style;
            string tempFontFace;
            float tempFontSize;
            FontStyle tempFontStyle;
            int i;

            if (cellStylesTemp.Count == 0 && cellsTemp.Count == 0) {
                // 选择范围内不存在单元格的时候，此时用默认样式
                cellForm.txtFont.Text = fontFace + "," + fontSize.ToString() + "," + fontStyleArray[(int)cellForm.fDlgCell.Font.Style];
                return;
            }

            // Cell styles are consulted only when the selection has no cells. Face, size and style
            // must all match across every style; otherwise the text is cleared and the fields keep
            // the control's font.
            if (cellsTemp.Count == 0) {
                tempFontFace = cellStylesTemp[0].Format.FontFace;
                tempFontSize = cellStylesTemp[0].Format.FontSize;
                tempFontStyle = cellStylesTemp[0].Format.FontStyle;

                for (i = 1; i < cellStylesTemp.Count; i++) {
                    if (cellStylesTemp[i].Format.FontFace != tempFontFace || cellStylesTemp[i].Format.FontSize != tempFontSize || cellStylesTemp[i].Format.FontStyle != tempFontStyle) {
                        cellForm.txtFont.Text = string.Empty;
                        temp = true;
                        break;
                    }
                }

                if (!temp) {
                    cellForm.txtFont.Text = tempFontFace + "," + tempFontSize.ToString() + "," + fontStyleArray[(int)tempFontStyle];
                    fontFace = tempFontFace;
                    fontSize = tempFontSize;
                    fontStyle = tempFontStyle;
                }
            }
            else {
                // When cells exist, only the first cell's font is shown and stored; the other
                // cells are not compared.
                cellForm.txtFont.Text = cellsTemp[0].Format.FontFace + "," + cellsTemp[0].Format.FontSize.ToString() + "," + fontStyleArray[(int)cellsTemp[0].Format.FontStyle];
                fontFace = cellsTemp[0].Format.FontFace;
                fontSize = cellsTemp[0].Format.FontSize;
                fontStyle = cellsTemp[0].Format.FontStyle;
            }
        }
        /// <summary>
        /// Reads the font colour only from cell styles and shows it as the text box's back colour
        /// rather than as text. No styles gives an empty box painted in the control's ForeColor.
        /// Differing colours give INDETERMINATE_COLOR_TEXT on the control's BackColor. One shared
        /// colour gives an empty box painted in that colour.
        /// </summary>
        private void DoFormatCellsGetFontColor(ReadOnlyCellStyleCollection cellStylesTemp) {
            bool temp = false;

            if (cellStylesTemp.Count == 0) {
                cellForm.txtFontColor.Text = string.Empty;
                cellForm.txtFontColor.BackColor = this.ForeColor;
            }
            else {
                Color tempFontColor = cellStylesTemp[0].Format.FontColor;
                for (int i = 1; i < cellStylesTemp.Count; i++) {
                    if (cellStylesTemp[i].Format.FontColor != tempFontColor) {
                        cellForm.txtFontColor.Text = INDETERMINATE_COLOR_TEXT;
                        cellForm.txtFontColor.BackColor = this.BackColor;
                        temp = true;
                        break;
                    }
                }

                if (!temp) {
                    cellForm.txtFontColor.Text = string.Empty;
                    cellForm.txtFontColor.BackColor = tempFontColor;
                }
            }
        }
        /// <summary>
        /// Sets cmbFormatType from the cells when there are any, and uses the cell styles only when
        /// there are none, so styles never override cell values. Index 0 is the default for an
        /// empty selection, -1 marks mixed values, and otherwise the FormatType value is used
        /// directly as the index.
        /// </summary>
        private void DoFormatCellsGetFormatType(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp, CellMatrixEditableCellProperty editableCellProperty) {
            // 格式
            bool temp = false;

            if (cellsTemp.Count == 0) {
                if (cellStylesTemp.Count == 0) {
                    cellForm.cmbFormatType.SelectedIndex = 0;
                }
                else {
                    FormatType tempFormatType = cellStylesTemp[0].Format.FormatType;
                    for (int i = 1; i < cellStylesTemp.Count; i++) {
                        if (cellStylesTemp[i].Format.FormatType != tempFormatType) {
                            cellForm.cmbFormatType.SelectedIndex = -1;
                            temp = true;
                            break;
                        }
                    }
                    if (!temp) {
                        cellForm.cmbFormatType.SelectedIndex = (int)tempFormatType;
                    }
                }
            }
            else {
                // With cells present, their FormatType decides even if cell styles in the
                // selection disagree.
                FormatType tempFormatType = cellsTemp[0].Format.FormatType;
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i].Format.FormatType != tempFormatType) {
                        cellForm.cmbFormatType.SelectedIndex = -1;
                        temp = true;
                        break;
                    }
                }
                if (!temp) {
                    cellForm.cmbFormatType.SelectedIndex = (int)tempFormatType;
                }
            }

            // The combo's Enabled state comes only from AllowEditFormatType.
            if (editableCellProperty.AllowEditFormatType) {
                cellForm.cmbFormatType.Enabled = true;
            }
            else {
                cellForm.cmbFormatType.Enabled = false;
            }
        }
        /// <summary>
        /// Follows the same cells-then-styles precedence as the format type. The default is index
        /// 0, mixed alignments give -1, and otherwise the StringAlignment value cast to int is
        /// used. This ties the combo's item order to Near, Center, Far.
        /// </summary>
        private void DoFormatCellsGetHorizontalAlignment(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp) {
            // 水平对齐样式
            bool temp = false;

            if (cellsTemp.Count == 0) {

                if (cellStylesTemp.Count == 0) {
                    cellForm.cmbHorizontalAlignment.SelectedIndex = 0;
                }
                else {
                    StringAlignment tempHAlign = cellStylesTemp[0].Format.HAlign;
                    for (int i = 1; i < cellStylesTemp.Count; i++) {
                        if (cellStylesTemp[i].Format.HAlign != tempHAlign) {
                            cellForm.cmbHorizontalAlignment.SelectedIndex = -1;
                            temp = true;
                            break;
                        }
                    }
                    if (!temp) {
                        cellForm.cmbHorizontalAlignment.SelectedIndex = (int)tempHAlign;
                    }
                }
            }
            else {
                StringAlignment tempHAlign = cellsTemp[0].Format.HAlign;
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i].Format.HAlign != tempHAlign) {
                        cellForm.cmbHorizontalAlignment.SelectedIndex = -1;
                        temp = true;
                        break;
                    }
                }

                if (!temp) {
                    cellForm.cmbHorizontalAlignment.SelectedIndex = (int)tempHAlign;
                }
            }
        }
        /// <summary>
        /// Sets chkMergeCell from whether cells are merged, judged by their left and right column
        /// IDs and top and bottom row IDs differing. With no cells the box is unchecked. Whenever
        /// the result is Indeterminate, the horizontal and vertical middle-line boxes are disabled
        /// too; this method never enables them again.
        /// </summary>
        private void DoFormatCellsGetMerge(ReadOnlyCellCollection cellsTemp, CellMatrixEditableCellProperty editableCellProperty) {
            bool temp = false;

            if (cellsTemp.Count == 0) {
                cellForm.chkMergeCell.CheckState = CheckState.Unchecked;
            }
            else {
                if (cellsTemp.Count == 1) {
                    // A single cell whose index range matches the selected rectangle exactly is
                    // the whole selection, so a merged one is shown as plainly Checked.
                    if (cellsTemp[0].Range.LeftColumnIndex == selectedRegionTopLeftColumnIndex && cellsTemp[0].Range.RightColumnIndex == selectedRegionBottomRightColumnIndex && cellsTemp[0].Range.TopRowIndex == selectedRegionTopLeftRowIndex && cellsTemp[0].Range.BottomRowIndex == selectedRegionBottomRightRowIndex) {
                        if (cellsTemp[0].Range.LeftColumnID != cellsTemp[0].Range.RightColumnID || cellsTemp[0].Range.TopRowID != cellsTemp[0].Range.BottomRowID) {
                            cellForm.chkMergeCell.CheckState = CheckState.Checked;
                        }
                        else {
                            cellForm.chkMergeCell.CheckState = CheckState.Unchecked;
                        }
                    }
                    else {
                        // A merged cell that covers only part of the selection cannot be shown as
                        // simply merged, so the box becomes Indeterminate. For example, selected
                        // columns 0..3 holding one cell merged over columns 0..1 give this result.
                        if (cellsTemp[0].Range.LeftColumnID != cellsTemp[0].Range.RightColumnID || cellsTemp[0].Range.TopRowID != cellsTemp[0].Range.BottomRowID) {
                            cellForm.chkMergeCell.CheckState = CheckState.Indeterminate;
                            cellForm.chkHMiddleLine.Enabled = false;
                            cellForm.chkVMiddleLine.Enabled = false;
                            temp = true;
                        }
                        else {
                            cellForm.chkMergeCell.CheckState = CheckState.Unchecked;
                        }
                    }
                }
                else {
                    // With several cells, any single merged one makes the box Indeterminate; only
                    // a selection of unmerged cells leaves it Unchecked.
                    foreach (Cell tempCell in cellsTemp) {
                        if (tempCell.Range.LeftColumnID != tempCell.Range.RightColumnID || tempCell.Range.TopRowID != tempCell.Range.BottomRowID) {
                            cellForm.chkMergeCell.CheckState = CheckState.Indeterminate;
                            cellForm.chkHMiddleLine.Enabled = false;
                            cellForm.chkVMiddleLine.Enabled = false;
                            temp = true;
                            break;
                        }
                    }

                    if (!temp) {
                        cellForm.chkMergeCell.CheckState = CheckState.Unchecked;
                    }
                }
            }

            // The box's Enabled state comes only from AllowEditMerge.
            if (editableCellProperty.AllowEditMerge) {
                cellForm.chkMergeCell.Enabled = true;
            }
            else {
                cellForm.chkMergeCell.Enabled = false;
            }
        }
        /// <summary>
        /// Decides whether txtCellName can be edited and what it shows. The box starts disabled and
        /// empty. It is enabled when the selection is a single grid position, or when exactly one
        /// cell or one cell style has range IDs equal to the bound column and row field IDs at the
        /// selection's corners. Only the cell case fills in a name.
        /// </summary>
        private void DoFormatCellsGetName(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp, CellMatrixEditableCellProperty editableCellProperty) {

            // 单元格名称
            cellForm.txtCellName.Enabled = false;
            cellForm.txtCellName.Text = string.Empty;

            if (selectedRegionTopLeftColumnIndex == selectedRegionBottomRightColumnIndex && selectedRegionTopLeftRowIndex == selectedRegionBottomRightRowIndex) {
                // 选择单个单元格的时候
                cellForm.txtCellName.Enabled = editableCellProperty.AllowEditName;
            }

            // The corner indexes are used to index bindedColumn.Fields and bindedRow.Fields, so
            // they must be valid field positions here. For example, selected columns 2..3 and row
            // 1 match a cell whose column IDs are those of column fields 2 and 3 and whose row IDs
            // both equal row field 1's ID.
            if (cellsTemp.Count == 1
                && cellsTemp[0].Range.LeftColumnID == bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID
                && cellsTemp[0].Range.RightColumnID == bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID
                && cellsTemp[0].Range.TopRowID == bindedRow.Fields[selectedRegionTopLeftRowIndex].ID
                && cellsTemp[0].Range.BottomRowID == bindedRow.Fields[selectedRegionBottomRightRowIndex].ID) {

                cellForm.txtCellName.Enabled = editableCellProperty.AllowEditName;
                cellForm.txtCellName.Text = cellsTemp[0].Name;
            }

            // A matching cell style enables the box but leaves its text empty, because only a cell
            // supplies Name in this method.
            if (cellStylesTemp.Count == 1
                && cellStylesTemp[0].Range.LeftColumnID == bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID
                && cellStylesTemp[0].Range.RightColumnID == bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID
                && cellStylesTemp[0].Range.TopRowID == bindedRow.Fields[selectedRegionTopLeftRowIndex].ID
                && cellStylesTemp[0].Range.BottomRowID == bindedRow.Fields[selectedRegionBottomRightRowIndex].ID) {

                cellForm.txtCellName.Enabled = editableCellProperty.AllowEditName;
            }
        }
        /// <summary>
        /// Maps ScaleFontToFit onto a three-state check box, again reading cells first and styles
        /// only when there are no cells. An empty selection gives Unchecked, differing values give
        /// Indeterminate, and otherwise the shared flag gives Checked or Unchecked.
        /// </summary>
        private void DoFormatCellsGetScaleFont(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp) {
            bool temp = false;

            if (cellsTemp.Count == 0) {
                if (cellStylesTemp.Count == 0) {
                    cellForm.chkScaleFont.CheckState = CheckState.Unchecked;
                }
                else {
                    bool tempScaleFontControl = cellStylesTemp[0].Format.ScaleFontToFit;
                    for (int i = 1; i < cellStylesTemp.Count; i++) {
                        if (cellStylesTemp[i].Format.ScaleFontToFit != tempScaleFontControl) {
                            cellForm.chkScaleFont.CheckState = CheckState.Indeterminate;
                            temp = true;
                            break;
                        }
                    }

                    if (!temp) {
                        if (tempScaleFontControl) {
                            cellForm.chkScaleFont.CheckState = CheckState.Checked;
                        }
                        else {
                            cellForm.chkScaleFont.CheckState = CheckState.Unchecked;
                        }
                    }
                }
            }
            else {
                // With cells present, only the cells' flags are compared; the cell styles are
                // ignored.
                bool tempScaleFontControl = cellsTemp[0].Format.ScaleFontToFit;
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i].Format.ScaleFontToFit != tempScaleFontControl) {
                        cellForm.chkScaleFont.CheckState = CheckState.Indeterminate;
                        temp = true;
                        break;
                    }
                }
                if (!temp) {
                    if (tempScaleFontControl) {
                        cellForm.chkScaleFont.CheckState = CheckState.Checked;
                    }
                    else {
                        cellForm.chkScaleFont.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }
        /// <summary>
        /// Shows chkShowZero only when cmbDataType currently selects Double or Long. A mixed data
        /// type leaves that index at -1, and then the box's visibility is not touched here. When
        /// shown, the box starts unchecked and, if there are cells, takes their shared ShowZero
        /// value, or Indeterminate when the values differ.
        /// </summary>
        private void DoFormatCellsGetShowZero(ReadOnlyCellCollection cellsTemp) {
            bool temp = false;

            if (cellForm.cmbDataType.SelectedIndex == (int)ControlDataType.Double || cellForm.cmbDataType.SelectedIndex == (int)ControlDataType.Long) {
                cellForm.chkShowZero.Visible = true;
                cellForm.chkShowZero.CheckState = CheckState.Unchecked;

                if (cellsTemp.Count > 0) {
                    bool tempShowZero = cellsTemp[0].ShowZero;
                    for (int i = 1; i < cellsTemp.Count; i++) {
                        if (cellsTemp[i].ShowZero != tempShowZero) {
                            cellForm.chkShowZero.CheckState = CheckState.Indeterminate;
                            temp = true;
                            break;
                        }
                    }

                    if (!temp) {
                        if (tempShowZero) {
                            cellForm.chkShowZero.CheckState = CheckState.Checked;
                        }
                        else {
                            cellForm.chkShowZero.CheckState = CheckState.Unchecked;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets cmbCellType from the cells' shared CellType. It uses index 0 with no cells, and -1
        /// when SelectedRegionContainsEmptyCells reports gaps or the types differ. Otherwise it
        /// uses the enum value, and for Advanced cells it also reveals pnlAdvancedCell. The panel
        /// is only ever shown here, never hidden.
        /// </summary>
        private void DoFormatCellsGetType(ReadOnlyCellCollection cellsTemp, CellMatrixEditableCellProperty editableCellProperty) {
            bool temp = false;
            // CellType labelText等
            if (cellsTemp.Count == 0) {
                cellForm.cmbCellType.SelectedIndex = 0;
            }
            else {
                if (SelectedRegionContainsEmptyCells()) {
                    cellForm.cmbCellType.SelectedIndex = -1;
                }
                else {
                    CellType cellType = cellsTemp[0].Type;
                    for (int i = 1; i < cellsTemp.Count; i++) {
                        if (cellsTemp[i].Type != cellType) {
                            cellForm.cmbCellType.SelectedIndex = -1;
                            temp = true;
                            break;
                        }
                    }

                    if (!temp) {
                        cellForm.cmbCellType.SelectedIndex = (int)cellType;
                        if (cellType == CellType.Advanced) {
                            cellForm.pnlAdvancedCell.Visible = true;
                        }
                    }
                }
            }

            // The Advanced tab is offered only in the designer, meaning a site in design mode, for
            // a BindedControlEnabled matrix whose edit property allows data binding. In every
            // other case the tab is removed and the cell type combo is disabled. The Contains
            // check keeps the tab from being added twice.
            if (style == CellMatrixStyle.BindedControlEnabled
                && this.Site != null && this.Site.DesignMode && editableCellProperty.AllowEditDataBind) {
                if (!cellForm.tcMergedCell.TabPages.Contains(cellForm.tpAdvanced)) {
                    cellForm.tcMergedCell.TabPages.Add(cellForm.tpAdvanced);
                }
            }
            else {
                cellForm.tcMergedCell.TabPages.Remove(cellForm.tpAdvanced);
                cellForm.cmbCellType.Enabled = false;
            }
        }
        private void DoFormatCellsGetVerticalAlignment(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp) {
            // 垂直对齐样式
            bool temp = false;

            if (cellsTemp.Count == 0) {

                if (cellStylesTemp.Count == 0) {
                    cellForm.cmbVertialAlignment.SelectedIndex = 1;
                }
                else {
                    VerticalAlignment tempVAlign = cellStylesTemp[0].Format.VAlign;
                    for (int i = 1; i < cellStylesTemp.Count; i++) {
                        if (cellStylesTemp[i].Format.VAlign != tempVAlign) {
                            cellForm.cmbVertialAlignment.SelectedIndex = -1;
                            temp = true;
                            break;
                        }
                    }
                    if (!temp) {
                        cellForm.cmbVertialAlignment.SelectedIndex = (int)tempVAlign;
                    }
                }
            }
            else {
                VerticalAlignment tempVAlign = cellsTemp[0].Format.VAlign;
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i].Format.VAlign != tempVAlign) {
                        cellForm.cmbVertialAlignment.SelectedIndex = -1;
                        temp = true;
                        break;
                    }
                }

                if (!temp) {
                    cellForm.cmbVertialAlignment.SelectedIndex = (int)tempVAlign;
                }
            }
        }
        private void DoFormatCellsGetVisible(ReadOnlyCellCollection cellsTemp) {
            // 单元格可见性
            bool temp = false;

            if (cellsTemp.Count == 0) {
                cellForm.chkVisible.Checked = true;
            }
            else if (cellsTemp.Count == 1) {
                cellForm.chkVisible.Checked = cellsTemp[0].Visible;
            }
            else {
                for (int i = 1; i < cellsTemp.Count; i++) {
                    if (cellsTemp[i - 1].Visible != cellsTemp[i].Visible) {
                        cellForm.chkVisible.CheckState = CheckState.Indeterminate;
                        temp = true;
                        break;
                    }
                }

                if (!temp) {
                    cellForm.chkVisible.Checked = cellsTemp[0].Visible;
                }
            }
        }

        /// <summary>
        /// Handles Return in a cell's editing control. Outside the designer, an Advanced cell in a
        /// BindedControlEnabled matrix moves editing to the cell with the next TabIndex. Any other
        /// cell, or any cell in the designer, just ends the edit.
        /// </summary>
        private void DoCellControlReturnKeyDown(KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (selectedCell.Type == CellType.Advanced && style == CellMatrixStyle.BindedControlEnabled) {
                    // This test passes when there is no site or the site is not in design mode.
                    if (this.Site == null || (this.Site != null && !this.Site.DesignMode)) {

                        Cell nextCell = GetNextTabIndexCell(selectedCell.TabIndex);

                        // 如果存在TabIndex大于该Cell的TabIndex的Cell则把该对象作为当前选择的对象，
                        if (nextCell != null) {
                            // 编辑控件之前验证
                            if (!ValidateBeforeSelectedCellChange()) {
                                // If validation of the current cell fails, the selection stays put
                                // and the edit is not ended.
                                return;
                            }

                            // The current edit is ended before selectedCell is replaced. Listeners
                            // are then told of the change, the selected region moves to the new
                            // cell, and editing starts there.
                            EndEditSelectedCell();

                            selectedCell = nextCell;
                            OnSelectedCellChanged();
                            SetSelectedRegion(selectedCell);
                            BeginEditSelectedCell(true);
                            return;
                        }
                        else {
                            // With no cell at a later TabIndex, the tab handling runs with
                            // Keys.None and a Tab keystroke is then queued through SendKeys.
                            DoTabKeyPressed(new KeyEventArgs(Keys.None));
                            SendKeys.Send("{TAB}");
                            return;
                        }
                    }
                }

                EndEditSelectedCell();
            }
        }
        /// <summary>
        /// Handles Return like DoCellControlReturnKeyDown, but does not check the key code. It also
        /// raises CellGridTextBoxKeyDown with the original arguments before the edit is ended, on
        /// every path except a failed validation. Handlers therefore run while selectedCell is
        /// still the cell that received the key.
        /// </summary>
        private void DoCellControlReturnKeyDownAndRaiseKeyDownEvent(KeyEventArgs e) {

            if (selectedCell.Type == CellType.Advanced && style == CellMatrixStyle.BindedControlEnabled) {
                if (this.Site == null || (this.Site != null && !this.Site.DesignMode)) {

                    Cell nextCell = GetNextTabIndexCell(selectedCell.TabIndex);

                    // 如果存在TabIndex大于该Cell的TabIndex的Cell则把该对象作为当前选择的对象，
                    if (nextCell != null) {
                        // 编辑控件之前验证
                        if (!ValidateBeforeSelectedCellChange()) {
                            return;
                        }

                        if (CellGridTextBoxKeyDown != null) {
                            CellGridTextBoxKeyDown(this, e);
                        }

                        EndEditSelectedCell();

                        selectedCell = nextCell;
                        OnSelectedCellChanged();
                        SetSelectedRegion(selectedCell);
                        BeginEditSelectedCell(true);
                        return;
                    }
                    else {
                        DoTabKeyPressed(new KeyEventArgs(Keys.None));

                        // On this path the event is raised after the tab handling but before the
                        // Tab keystroke is queued.
                        if (CellGridTextBoxKeyDown != null) {
                            CellGridTextBoxKeyDown(this, e);
                        }

                        SendKeys.Send("{TAB}");
                        return;
                    }
                }
            }

            if (CellGridTextBoxKeyDown != null) {
                CellGridTextBoxKeyDown(this, e);
            }

            EndEditSelectedCell();
        }
        /// <summary>
        /// Toggles the Checked flag of the selected cell when it is an enabled Advanced cell bound
        /// to a CheckBox in a BindedControlEnabled matrix and the control is not in the designer.
        /// Only the selected rectangle is invalidated for repaint, and then CellCheckedChanged is
        /// raised. When any condition fails, nothing changes and no event fires.
        /// </summary>
        private void DoCellCheckedChange() {
            if (selectedCell != null && selectedCell.DataBindControlType == CellBindedControlType.CheckBox && selectedCell.Type == CellType.Advanced && style == CellMatrixStyle.BindedControlEnabled && selectedCell.Enabled) {
                if (this.Site == null || (this.Site != null && !this.Site.DesignMode)) {
                    selectedCell.Checked = !selectedCell.Checked;
                    Invalidate(new Region(selectedRectangleF));

                    if (CellCheckedChanged != null) {
                        CellCheckedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the dragged source cells to the destination and returns true on success, or false
        /// when the move is refused, cancelled or declined. It first rejects moves that cut through
        /// merged cells, then lets BeforeDragMoveCell cancel, and asks before overwriting occupied
        /// destination cells. It then clears the destination and source positions and moves the
        /// cells. Finally it rebuilds cell styles in the old and new selections and copies the
        /// source styles' borders and formats onto the styles at their shifted positions.
        /// </summary>
        private bool DoDragMove() {
            // DoDragMoveValidateDragMove returns true when the move is invalid, hence the message
            // and the false result.
            if (DoDragMoveValidateDragMove()) {
                MessageBox.Show("不能部分更改单元格的内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The offset is the distance between the grid positions where the drag began and
            // ended. For example, beginning at column 2, row 4 and ending at column 5, row 3 gives
            // xMove 3 and yMove -1.
            int xMove = (dragMoveRegion_EndDragColumnIndex - dragMoveRegion_BeginDragColumnIndex);
            int yMove = (dragMoveRegion_EndDragRowIndex - dragMoveRegion_BeginDragRowIndex);

            // Dragging event
            if (BeforeDragMoveCell != null) {
                // Handlers receive the source cells and a region built from the begin and end drag
                // indexes. They may set Cancel to stop the move before anything is changed.
                CellMatrixCancelDragMoveEventArgs e = new CellMatrixCancelDragMoveEventArgs(this);

                e.cells = dragMoveSourceCells;
                e.destRegion = new CellMatrixRegion(dragMoveRegion_BeginDragColumnIndex, dragMoveRegion_BeginDragRowIndex, dragMoveRegion_EndDragColumnIndex, dragMoveRegion_EndDragRowIndex);

                BeforeDragMoveCell(this, e);

                if (e.Cancel) {
                    return false;
                }
            }

            ReadOnlyCellCollection cellsInDragMoveRegion = DoDragMoveGetCellInDragMoveRegion();
            ReadOnlyCellStyleCollection cellStylesInDragMoveRegion = DoDragMoveGetCellStyleInDragMoveRegion();

            // Cell styles in the destination are removed only together with occupied cells; a
            // destination holding styles but no cells skips this step.
            if (cellsInDragMoveRegion.Count > 0) {
                if (MessageBox.Show("是否替换目标单元格的内容？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                    return false;
                }

                DoDragMoveClearCellAndCellStyleInDragMoveRegion(cellsInDragMoveRegion, cellStylesInDragMoveRegion);
            }

            // The source positions are emptied, and the source styles dropped from cellStyles,
            // before the cells are moved by the offset.
            DoDragMoveClearCellArrayAndCellStyleArrayInDragMoveRegion();
            DoDragMoveMoveCellAndCellStyleToNewRegion(xMove, yMove);


            // Both the pre-drag selection and the current selection get fresh cell styles, each
            // only when all four of its indexes are non-negative.
            if (selectedRegionTopLeftColumnIndexBeforeDragMove >= 0 && selectedRegionBottomRightColumnIndexBeforeDragMove >= 0 && selectedRegionTopLeftRowIndexBeforeDragMove >= 0 && selectedRegionBottomRightRowIndexBeforeDragMove >= 0) {
                CreateCellStylesInRegion(selectedRegionTopLeftColumnIndexBeforeDragMove, selectedRegionBottomRightColumnIndexBeforeDragMove, selectedRegionTopLeftRowIndexBeforeDragMove, selectedRegionBottomRightRowIndexBeforeDragMove, true);
            }

            if (selectedRegionTopLeftColumnIndex >= 0 && selectedRegionBottomRightColumnIndex >= 0 && selectedRegionTopLeftRowIndex >= 0 && selectedRegionBottomRightRowIndex >= 0) {
                CreateCellStylesInRegion(selectedRegionTopLeftColumnIndex, selectedRegionBottomRightColumnIndex, selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex, true);
            }


            // Each source style is matched to the style now at its top-left position shifted by
            // xMove and yMove; positions outside cellStyleArray or holding no style are skipped.
            // For example, a style at row 1, column 2 with xMove 3 and yMove -1 copies its Border
            // and Format to cellStyleArray[0][5]. This step needs dragMoveSourceCellStyles still
            // filled.
            foreach (CellStyle tempCellStyle in dragMoveSourceCellStyles) {
                if (tempCellStyle.Range.TopRowIndex + yMove >= 0 && tempCellStyle.Range.TopRowIndex + yMove < cellStyleArray.Length && tempCellStyle.Range.LeftColumnIndex + xMove >= 0 && tempCellStyle.Range.LeftColumnIndex + xMove < cellStyleArray[0].Length && cellStyleArray[tempCellStyle.Range.TopRowIndex + yMove][tempCellStyle.Range.LeftColumnIndex + xMove] != null) {
                    tempCellStyle.Border.CopyTo(cellStyleArray[tempCellStyle.Range.TopRowIndex + yMove][tempCellStyle.Range.LeftColumnIndex + xMove].Border);
                    tempCellStyle.Format.CopyTo(cellStyleArray[tempCellStyle.Range.TopRowIndex + yMove][tempCellStyle.Range.LeftColumnIndex + xMove].Format);
                }
            }

            // The source lists are emptied only after the styles have been copied from them.
            RefreshSelectedRegion();
            dragMoveSourceCells.Clear();
            dragMoveSourceCellStyles.Clear();
            return true;
        }
        /// <summary>
        /// Scans every destination position that lies inside the grid and holds a cell, and returns
        /// true as soon as one of them is a merged cell the destination would split. Positions
        /// outside cellArray are ignored, so a destination lying partly off the grid is not
        /// rejected here.
        /// </summary>
        private bool DoDragMoveValidateDragMove() {

            for (int i = dragMoveRegion_MovedTopLeftRowIndex; i <= dragMoveRegion_MovedBottomRightRowIndex; i++) {
                for (int j = dragMoveRegion_MovedTopLeftColumnIndex; j <= dragMoveRegion_MovedBottomRightColumnIndex; j++) {
                    if (i >= 0 && i < (cellArray.Length) && j >= 0 && j < (cellArray[0].Length) && cellArray[i][j] != null) {
                        if (DoDragMoveValidateDragMoveIntersectsMergedCell(i, j)) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Returns true when the cell at [i][j] would not fit whole in the destination region.
        /// First, a cell wider or taller than the region always fails. For example, a destination
        /// of columns 3..4 (difference 1) rejects a cell spanning columns 3..5 (difference 2).
        /// </summary>
        private bool DoDragMoveValidateDragMoveIntersectsMergedCell(int i, int j) {
            if (cellArray[i][j].Range.RightColumnIndex - cellArray[i][j].Range.LeftColumnIndex > dragMoveRegion_MovedBottomRightColumnIndex - dragMoveRegion_MovedTopLeftColumnIndex || cellArray[i][j].Range.BottomRowIndex - cellArray[i][j].Range.TopRowIndex > dragMoveRegion_MovedBottomRightRowIndex - dragMoveRegion_MovedTopLeftRowIndex) {
                return true;
            }

            // For a cell merged across columns whose top or bottom row lies in the region, an edge
            // falling inside the region fails. With destination columns 3..6, a cell spanning 3..6
            // passes. A cell spanning 4..6 (left edge past 3) or 3..5 (right edge short of 6) is
            // rejected.
            if (cellArray[i][j].Range.LeftColumnIndex != cellArray[i][j].Range.RightColumnIndex) {
                if (cellArray[i][j].Range.LeftColumnIndex > dragMoveRegion_MovedTopLeftColumnIndex && cellArray[i][j].Range.LeftColumnIndex <= dragMoveRegion_MovedBottomRightColumnIndex || cellArray[i][j].Range.RightColumnIndex >= dragMoveRegion_MovedTopLeftColumnIndex && cellArray[i][j].Range.RightColumnIndex < dragMoveRegion_MovedBottomRightColumnIndex) {
                    if (cellArray[i][j].Range.TopRowIndex >= dragMoveRegion_MovedTopLeftRowIndex && cellArray[i][j].Range.TopRowIndex <= dragMoveRegion_MovedBottomRightRowIndex || cellArray[i][j].Range.BottomRowIndex >= dragMoveRegion_MovedTopLeftRowIndex && cellArray[i][j].Range.BottomRowIndex <= dragMoveRegion_MovedBottomRightRowIndex) {
                        return true;
                    }
                }
            }

            // Applies the same test along rows to a cell merged across rows whose left or right
            // column lies in the region. With destination rows 1..2, a cell spanning rows 1..2
            // passes, while one spanning rows 2..3 is rejected because its top edge lies past row
            // 1.
            if (cellArray[i][j].Range.TopRowIndex != cellArray[i][j].Range.BottomRowIndex) {
                if (cellArray[i][j].Range.TopRowIndex > dragMoveRegion_MovedTopLeftRowIndex && cellArray[i][j].Range.TopRowIndex <= dragMoveRegion_MovedBottomRightRowIndex || cellArray[i][j].Range.BottomRowIndex >= dragMoveRegion_MovedTopLeftRowIndex && cellArray[i][j].Range.BottomRowIndex < dragMoveRegion_MovedBottomRightRowIndex) {
                    if (cellArray[i][j].Range.LeftColumnIndex >= dragMoveRegion_MovedTopLeftColumnIndex && cellArray[i][j].Range.LeftColumnIndex <= dragMoveRegion_MovedBottomRightColumnIndex || cellArray[i][j].Range.RightColumnIndex >= dragMoveRegion_MovedTopLeftColumnIndex && cellArray[i][j].Range.RightColumnIndex <= dragMoveRegion_MovedBottomRightColumnIndex) {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Collects the cell found at each in-grid position of the destination region, scanning row
        /// by row.
        /// </summary>
        private ReadOnlyCellCollection DoDragMoveGetCellInDragMoveRegion() {
            ReadOnlyCellCollection cellsInDragMoveRegion = new ReadOnlyCellCollection();
            for (int i = dragMoveRegion_MovedTopLeftRowIndex; i <= dragMoveRegion_MovedBottomRightRowIndex; i++) {
                for (int j = dragMoveRegion_MovedTopLeftColumnIndex; j <= dragMoveRegion_MovedBottomRightColumnIndex; j++) {
                    if (i >= 0 && i < (cellArray.Length) && j >= 0 && j < (cellArray[0].Length) && cellArray[i][j] != null) {
                        cellsInDragMoveRegion.Add(cellArray[i][j]);
                    }
                }
            }

            return cellsInDragMoveRegion;
        }
        /// <summary>
        /// Collects the cell styles in the destination region. The bounds test uses cellArray's
        /// dimensions, so it relies on cellStyleArray having the same shape.
        /// </summary>
        private ReadOnlyCellStyleCollection DoDragMoveGetCellStyleInDragMoveRegion() {
            ReadOnlyCellStyleCollection cellStylesInDragMoveRegion = new ReadOnlyCellStyleCollection();

            for (int i = dragMoveRegion_MovedTopLeftRowIndex; i <= dragMoveRegion_MovedBottomRightRowIndex; i++) {
                for (int j = dragMoveRegion_MovedTopLeftColumnIndex; j <= dragMoveRegion_MovedBottomRightColumnIndex; j++) {
                    if (i >= 0 && i < (cellArray.Length) && j >= 0 && j < (cellArray[0].Length) && cellStyleArray[i][j] != null) {
                        cellStylesInDragMoveRegion.Add(cellStyleArray[i][j]);
                    }
                }
            }

            return cellStylesInDragMoveRegion;
        }
        /// <summary>
        /// Removes the given cells and styles from the cells and cellStyles collections, and then
        /// nulls both arrays over the in-grid part of the destination region.
        /// </summary>
        private void DoDragMoveClearCellAndCellStyleInDragMoveRegion(ReadOnlyCellCollection cellsInDragMoveRegion, ReadOnlyCellStyleCollection cellStylesInDragMoveRegion) {
            foreach (Cell tempCell in cellsInDragMoveRegion) {
                cells.Remove(tempCell);
            }

            foreach (CellStyle tempCellStyle in cellStylesInDragMoveRegion) {
                cellStyles.Remove(tempCellStyle);
            }

            for (int i = dragMoveRegion_MovedTopLeftRowIndex; i <= dragMoveRegion_MovedBottomRightRowIndex; i++) {
                for (int j = dragMoveRegion_MovedTopLeftColumnIndex; j <= dragMoveRegion_MovedBottomRightColumnIndex; j++) {
                    if (i >= 0 && i < cellArray.Length && j >= 0 && j < cellArray[0].Length) {
                        cellArray[i][j] = null;
                        cellStyleArray[i][j] = null;
                    }
                }
            }
        }
        /// <summary>
        /// Empties cellArray and cellStyleArray over the selection as it stood before the drag,
        /// which is the source area. It also removes every source style from cellStyles; the source
        /// cells themselves are not removed from cells here.
        /// </summary>
        private void DoDragMoveClearCellArrayAndCellStyleArrayInDragMoveRegion() {
            for (int i = selectedRegionTopLeftRowIndexBeforeDragMove; i <= selectedRegionBottomRightRowIndexBeforeDragMove; i++) {
                for (int j = selectedRegionTopLeftColumnIndexBeforeDragMove; j <= selectedRegionBottomRightColumnIndexBeforeDragMove; j++) {
                    if (i >= 0 && i < (cellArray.Length) && j >= 0 && j < (cellArray[0].Length)) {
                        cellArray[i][j] = null;
                        cellStyleArray[i][j] = null;
                    }
                }
            }

            foreach (CellStyle tempCellStyle in dragMoveSourceCellStyles) {
                cellStyles.Remove(tempCellStyle);
            }
        }

    }
}
