/*
 * Carries the cell-format dialog's choices onto the matrix and handles the events of the dialog,
 * the in-cell combo box and the context menu. Most values come from controls on cellForm. The font
 * button fills fontFace, fontSize and fontStyle, and the apply step reads them back. The list-box
 * draw handler stores a pen per dash style in arrayPen, and the border handlers read it at the
 * list's selected index. The border checkboxes push color, dash, width and on/off into
 * cellBorderPanel, which the apply methods then read. Across the dialog, an indeterminate color
 * text, a SelectedIndex of -1, an Indeterminate check state or a set Indeterminate flag on the
 * panel means the property is left as each cell already has it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GarveVik.WinFormCtl.Shared;
using System.Drawing.Design;
using System.Diagnostics;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class CellMatrix : InnerControlBase
    {
        #region 私有成员方法

        /// <summary>
        /// Walks every style in the collection and writes each dialog setting only when it is
        /// determinate, so a mixed selection keeps per-cell values for untouched settings. Border
        /// sides are written only to styles on the matching outer edge of the selected region.
        /// </summary>
        private void DoApplyCellFormatProperties(ReadOnlyCellStyleCollection cellStylesTemp)
        {
            foreach (CellStyle cellStyleTemp in cellStylesTemp)
            {
                // 背景色 begin
                if (cellForm.txtBackColor.Text != INDETERMINATE_COLOR_TEXT)
                {
                    // The color comes from the text box's BackColor, which the background color
                    // button sets; the text box's Text is only the marker for "undecided".
                    cellStyleTemp.Format.BackColor = cellForm.txtBackColor.BackColor;
                }
                // 背景色 end

                // 字体颜色
                if (cellForm.txtFontColor.Text != INDETERMINATE_COLOR_TEXT)
                {
                    cellStyleTemp.Format.FontColor = cellForm.txtFontColor.BackColor;
                }
                // 字体颜色 end

                // 字体
                if (!string.IsNullOrEmpty(cellForm.txtFont.Text))
                {
                    // These fields are filled by the font button handler. A non-empty txtFont
                    // means a font was picked, and face, size and style are then written together.
                    cellStyleTemp.Format.FontFace = fontFace;
                    cellStyleTemp.Format.FontSize = fontSize;
                    cellStyleTemp.Format.FontStyle = fontStyle;
                }
                // 字体 end


                //数据类型
                if (cellForm.cmbDataType.SelectedIndex >= 0)
                {
                    // The combo index is cast straight to the enum, so the combo's item order must
                    // match the enum's numeric order; index 2 becomes the member whose value is 2.
                    cellStyleTemp.Format.DataType = (ControlDataType)cellForm.cmbDataType.SelectedIndex;
                }
                //数据类型 end

                //格式类型
                if (cellForm.cmbFormatType.SelectedIndex >= 0)
                {
                    cellStyleTemp.Format.FormatType = (FormatType)cellForm.cmbFormatType.SelectedIndex;
                }
                //格式类型 end

                //水平对齐方式
                if (cellForm.cmbHorizontalAlignment.SelectedIndex >= 0)
                {
                    // StringAlignment has Near = 0, Center = 1 and Far = 2, so the first item of
                    // the combo maps to Near and the third to Far.
                    cellStyleTemp.Format.HAlign = (StringAlignment)cellForm.cmbHorizontalAlignment.SelectedIndex;
                }
                //水平对齐方式 end

                //垂直对齐方式
                if (cellForm.cmbVertialAlignment.SelectedIndex >= 0)
                {
                    cellStyleTemp.Format.VAlign = (VerticalAlignment)cellForm.cmbVertialAlignment.SelectedIndex;
                }
                //垂直对齐方式 end

                //自动换行
                if (cellForm.chkAutoWarp.CheckState != CheckState.Indeterminate)
                {
                    // Indeterminate is excluded above, so Checked here is true only for
                    // CheckState.Checked.
                    cellStyleTemp.Format.AutoWrap = cellForm.chkAutoWarp.Checked;
                }
                //自动换行 end

                //缩小字体填充
                if (cellForm.chkScaleFont.CheckState != CheckState.Indeterminate)
                {
                    cellStyleTemp.Format.ScaleFontToFit = cellForm.chkScaleFont.Checked;
                }
                //缩小字体填充 end

                //框线颜色
                if (cellForm.txtBorderColor.Text != INDETERMINATE_COLOR_TEXT)
                {
                    cellStyleTemp.Border.BorderColor = cellForm.txtBorderColor.BackColor;
                }
                //框线颜色 end

                //框线类型
                if (!cellBorderPanel.LeftBorderIndeterminate)
                {
                    // Only a style whose left column is the selection's leftmost column gets the
                    // left border. With a selection spanning columns 2 to 4, a style starting at
                    // column 3 keeps its own left border, so inner edges are not drawn as outer
                    // ones.
                    if (cellStyleTemp.Range.LeftColumnID
                        == bindedColumn.Fields[this.selectedRegionTopLeftColumnIndex].ID)
                    {
                        cellStyleTemp.Border.HasLeftBorder = cellBorderPanel.DrawLeftBorder;
                        cellStyleTemp.Border.LeftBorderDashStyle = cellBorderPanel.LeftBorderDashStyle;
                        cellStyleTemp.Border.LeftBorderWidth = cellBorderPanel.LeftBorderWidth;
                    }
                }

                if (!cellBorderPanel.RightBorderIndeterminate)
                {
                    // Same rule for the east edge: the style's right column must be the column at
                    // the selection's bottom-right index.
                    if (cellStyleTemp.Range.RightColumnID
                        == bindedColumn.Fields[this.selectedRegionBottomRightColumnIndex].ID)
                    {
                        cellStyleTemp.Border.HasRightBorder = cellBorderPanel.DrawRightBorder;
                        cellStyleTemp.Border.RightBorderDashStyle = cellBorderPanel.RightBorderDashStyle;
                        cellStyleTemp.Border.RightBorderWidth = cellBorderPanel.RightBorderWidth;
                    }
                }

                if (!cellBorderPanel.TopBorderIndeterminate)
                {
                    // Same rule for the north edge, matched against the row ID at the selection's
                    // top-left row index.
                    if (cellStyleTemp.Range.TopRowID
                        == bindedRow.Fields[this.selectedRegionTopLeftRowIndex].ID)
                    {
                        cellStyleTemp.Border.HasTopBorder = cellBorderPanel.DrawTopBorder;
                        cellStyleTemp.Border.TopBorderDashStyle = cellBorderPanel.TopBorderDashStyle;
                        cellStyleTemp.Border.TopBorderWidth = cellBorderPanel.TopBorderWidth;
                    }
                }

                if (!cellBorderPanel.BottomBorderIndeterminate)
                {
                    // Same rule for the south edge, matched against the row ID at the selection's
                    // bottom-right row index.
                    if (cellStyleTemp.Range.BottomRowID
                        == bindedRow.Fields[this.selectedRegionBottomRightRowIndex].ID)
                    {
                        cellStyleTemp.Border.HasBottomBorder = cellBorderPanel.DrawBottomBorder;
                        cellStyleTemp.Border.BottomBorderDashStyle = cellBorderPanel.BottomBorderDashStyle;
                        cellStyleTemp.Border.BottomBorderWidth = cellBorderPanel.BottomBorderWidth;
                    }
                }

                //框线类型 end
            }
        }

        /// <summary>
        /// Validates and assigns a TabIndex. It acts only for one cell, or for several cells with
        /// the merge box checked. On bad input it warns, focuses the text box, clears
        /// cellFormIsVisible and returns false. Otherwise it returns true, including when no
        /// TabIndex applies.
        /// </summary>
        private bool DoApplyCellFormatTabIndex(ReadOnlyCellCollection cellsTemp)
        {
            //TabIndex
            if ((cellsTemp.Count > 1 && cellForm.chkMergeCell.CheckState == CheckState.Checked)
                || cellsTemp.Count == 1)
            {
                // A TabIndex is required only when the cell type index is above 0 and the tab-stop
                // combo is on its first item.
                if (cellForm.cmbCellType.SelectedIndex > 0 && cellForm.cmbTabStop.SelectedIndex == 0)
                {
                    // Trim makes a value of only spaces count as empty.
                    if (string.IsNullOrEmpty(cellForm.txtTabIndex.Text.Trim()))
                    {
                        MessageBox.Show("请输入 TabIndex 值！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cellForm.txtTabIndex.Focus();
                        cellFormIsVisible = false;
                        return false;
                    }
                }
            }

            // Same gate as above. This block runs only when the text is non-empty, so the empty
            // case has already returned.
            if ((cellsTemp.Count > 1 && cellForm.chkMergeCell.CheckState == CheckState.Checked)
                || cellsTemp.Count == 1)
            {
                if (cellForm.cmbCellType.SelectedIndex > 0 && cellForm.cmbTabStop.SelectedIndex == 0
                    && !string.IsNullOrEmpty(cellForm.txtTabIndex.Text.Trim()))
                {
                    if (!SharedCommon.IsPositiveInteger(cellForm.txtTabIndex.Text.Trim()))
                    {
                        MessageBox.Show("TabIndex 值应是正整数！", "CellMatrixForm_btnAccept_Click", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cellForm.txtTabIndex.Focus();
                        cellFormIsVisible = false;
                        return false;
                    }

                    // A merged region gets one index, stored on its top-left cell.
                    Cell cellTemp = GetTopLeftCellInSelectedRegion(cellsTemp);

                    bool tabIndexExits = false;
                    int tabIndex = Convert.ToInt32(cellForm.txtTabIndex.Text.Trim());
                    // Looks for any other cell already holding the requested index; the target
                    // cell's own value does not count as a clash.
                    foreach (Cell cell in Cells)
                    {
                        if (cell != cellTemp)
                        {
                            if (cell.TabIndex == tabIndex)
                            {
                                tabIndexExits = true;
                                break;
                            }
                        }
                    }

                    if (tabIndexExits)
                    {
                        // On a clash, every cell at or above the requested index moves up by one,
                        // the target included. For indexes 1, 2, 3 and a target at 5, asking for 2
                        // gives 1, 3, 4 and 6 for the target, then the line below sets the target
                        // to 2.
                        foreach (Cell cell in Cells)
                        {
                            if (cell.TabIndex >= tabIndex)
                            {
                                cell.TabIndex += 1;
                            }
                        }
                    }

                    // Runs whether or not a shift happened, so with no clash the target just takes
                    // the typed value.
                    cellTemp.TabIndex = tabIndex;
                }
            }

            return true;
        }

        /// <summary>
        /// For each decided side, clears the facing flag on the styles returned for that side.
        /// Right pairs with left on the east styles, left with right on the west, top with bottom
        /// on the north, bottom with top on the south. The shared line is then left to the border
        /// set on the selected styles.
        /// </summary>
        private void DoApplyCellFormatAbuttedCellBorders()
        {
            if (!cellBorderPanel.RightBorderIndeterminate)
            {
                ReadOnlyCellStyleCollection cellStylesEastBorder = GetCellStylesEastBorderOnSelectedRegion();
                foreach (CellStyle cellStyleTemp in cellStylesEastBorder)
                {
                    cellStyleTemp.Border.HasLeftBorder = false;
                }
            }

            if (!cellBorderPanel.LeftBorderIndeterminate)
            {
                ReadOnlyCellStyleCollection cellStylesWestBorder = GetCellStylesWestBorderOnSelectedRegion();
                foreach (CellStyle cellStyleTemp in cellStylesWestBorder)
                {
                    cellStyleTemp.Border.HasRightBorder = false;
                }
            }

            if (!cellBorderPanel.TopBorderIndeterminate)
            {
                ReadOnlyCellStyleCollection cellStylesNorthBorder = GetCellStylesNorthBorderOnSelectedRegion();
                foreach (CellStyle cellStyleTemp in cellStylesNorthBorder)
                {
                    cellStyleTemp.Border.HasBottomBorder = false;
                }
            }

            if (!cellBorderPanel.BottomBorderIndeterminate)
            {
                ReadOnlyCellStyleCollection cellStylesSouthBorder = GetCellStylesSouthBorderOnSelectedRegion();
                foreach (CellStyle cellStyleTemp in cellStylesSouthBorder)
                {
                    cellStyleTemp.Border.HasTopBorder = false;
                }
            }
        }

        //背景色
        private void CellMatrixForm_btnBackColor_Click(object sender, EventArgs e)
        {
            // Seeding the dialog with the current color makes a cancel, or an OK with no change,
            // keep the old value.
            cellForm.cDlgCell.Color = cellForm.txtBackColor.BackColor;
            if (cellForm.cDlgCell.ShowDialog() == DialogResult.OK)
            {
                // The font text box and the demo label take the same background, so the font
                // sample is previewed on the chosen fill.
                cellForm.txtBackColor.BackColor = cellForm.cDlgCell.Color;
                cellForm.txtFont.BackColor = cellForm.cDlgCell.Color;
                cellForm.lblFontDemo.BackColor = cellForm.cDlgCell.Color;
            }
        }

        //边框线：颜色
        private void CellMatrixForm_btnBorderColor_Click(object sender, EventArgs e)
        {
            // Only the text box changes here. The preview panel takes the new color the next time
            // a border checkbox or border button handler reads txtBorderColor.
            cellForm.cDlgCell.Color = cellForm.txtBorderColor.BackColor;
            if (cellForm.cDlgCell.ShowDialog() == DialogResult.OK)
            {
                cellForm.txtBorderColor.BackColor = cellForm.cDlgCell.Color;
            }
        }

        //字体颜色
        private void CellMatrixForm_btnFontColor_Click(object sender, EventArgs e)
        {
            cellForm.cDlgCell.Color = cellForm.txtFontColor.BackColor;
            if (cellForm.cDlgCell.ShowDialog() == DialogResult.OK)
            {
                cellForm.txtFontColor.BackColor = cellForm.cDlgCell.Color;

                //恢复前景色对示例文字显示的影响
                cellForm.txtFont.ForeColor = cellForm.cDlgCell.Color;
                cellForm.lblFontDemo.ForeColor = cellForm.cDlgCell.Color;
            }
        }

        //字体
        private void CellMatrixForm_btnFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the control's current Font, which the OK branch below replaces,
            // so each reopening starts from the last choice.
            System.Drawing.Font fontTemp = this.Font;
            cellForm.fDlgCell.ShowEffects = true;
            cellForm.fDlgCell.Font = fontTemp;

            if (cellForm.fDlgCell.ShowDialog() == DialogResult.OK)
            {
                // These fields are what the apply step copies into every style when txtFont is not
                // empty.
                this.fontFace = cellForm.fDlgCell.Font.Name;
                this.fontSize = cellForm.fDlgCell.Font.Size;
                this.fontStyle = cellForm.fDlgCell.Font.Style;

                // FontStyle is a flag set, so the array index is the combined value: Bold|Italic
                // gives 3 and Bold|Underline gives 5. fontStyleArray needs an entry for every
                // combination the dialog can return.
                cellForm.txtFont.Text = this.fontFace + "," + this.fontSize + "," + this.fontStyleArray[(int)cellForm.fDlgCell.Font.Style];

                cellForm.lblFontDemo.Font = cellForm.fDlgCell.Font;

                this.Font = cellForm.fDlgCell.Font;
            }
        }

        //无边框
        private void CellMatrixForm_btnNoBorder_Click(object sender, EventArgs e)
        {
            // Setting Checked raises a box's CheckedChanged only when the value actually changes,
            // so already-clear boxes trigger nothing.
            cellForm.chkBottomBorder.Checked = false;
            cellForm.chkHMiddleLine.Checked = false;
            cellForm.chkLeftBorder.Checked = false;
            cellForm.chkRightBorder.Checked = false;
            cellForm.chkBottomLeftD.Checked = false;
            cellForm.chkTopBorder.Checked = false;
            cellForm.chkTopLeftD.Checked = false;
            cellForm.chkVMiddleLine.Checked = false;
        }

        //外边框
        private void CellMatrixForm_btnOutBorder_Click(object sender, EventArgs e)
        {
            // After ticking the four sides, the panel is also updated directly. A box that was
            // already ticked raises no CheckedChanged and would otherwise keep an older color,
            // dash or width.
            cellForm.chkBottomBorder.Checked = true;
            cellForm.chkLeftBorder.Checked = true;
            cellForm.chkRightBorder.Checked = true;
            cellForm.chkTopBorder.Checked = true;

            if (this.cellBorderPanel != null)
            {
                this.cellBorderPanel.TopBorderColor = cellForm.txtBorderColor.BackColor;
                // The dash style comes from the pen the draw handler stored for the selected list
                // item. Width is the selected CellBorderStyle's Value cast to int.
                this.cellBorderPanel.TopBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                this.cellBorderPanel.TopBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawTopBorder = cellForm.chkTopBorder.Checked;

                this.cellBorderPanel.LeftBorderColor = cellForm.txtBorderColor.BackColor;
                this.cellBorderPanel.LeftBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                this.cellBorderPanel.LeftBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawLeftBorder = cellForm.chkLeftBorder.Checked;

                this.cellBorderPanel.RightBorderColor = cellForm.txtBorderColor.BackColor;
                this.cellBorderPanel.RightBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                this.cellBorderPanel.RightBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawRightBorder = cellForm.chkRightBorder.Checked;

                this.cellBorderPanel.BottomBorderColor = cellForm.txtBorderColor.BackColor;
                this.cellBorderPanel.BottomBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                this.cellBorderPanel.BottomBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawBottomBorder = cellForm.chkBottomBorder.Checked;

                // Forces the preview to repaint with all four sides set in one pass.
                this.cellBorderPanel.Refresh();

            }
        }

        //内部线
        private void CellMatrixForm_btnInnerBorder_Click(object sender, EventArgs e)
        {
            // The middle-line boxes are acted on only while enabled, so a disabled inner line is
            // left as it is.
            if (cellForm.chkHMiddleLine.Enabled)
            {
                cellForm.chkHMiddleLine.Checked = true;
                if (this.cellBorderPanel != null)
                {
                    this.cellBorderPanel.HorizontalMiddleLineColor = cellForm.txtBorderColor.BackColor;
                    this.cellBorderPanel.HorizontalMiddleLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                    this.cellBorderPanel.HorizontalMiddleLineWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                    this.cellBorderPanel.DrawHorizontalMiddleLine = cellForm.chkHMiddleLine.Checked;
                }
            }

            if (cellForm.chkVMiddleLine.Enabled)
            {
                cellForm.chkVMiddleLine.Checked = true;
                if (this.cellBorderPanel != null)
                {
                    this.cellBorderPanel.VerticalMiddleLineColor = cellForm.txtBorderColor.BackColor;
                    this.cellBorderPanel.VerticalMiddleLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                    this.cellBorderPanel.VerticalMiddleLineWidth = (float)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                    this.cellBorderPanel.DrawVerticalMiddleLine = cellForm.chkVMiddleLine.Checked;
                }
            }
        }

        private void CellMatrixForm_chkTopBorder_CheckedChanged(object sender, EventArgs e)
        {
            // Returns until both a dash style and a width are chosen, so the panel never gets a
            // partial border definition.
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (this.cellBorderPanel != null)
            {
                this.cellBorderPanel.TopBorderColor = cellForm.txtBorderColor.BackColor;
                this.cellBorderPanel.TopBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                this.cellBorderPanel.TopBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawTopBorder = cellForm.chkTopBorder.Checked;
                // Only checking clears the side's Indeterminate flag. Unchecking a side that was
                // mixed leaves it undecided, and the apply step then skips it.
                if (cellForm.chkTopBorder.Checked)
                {
                    cellBorderPanel.TopBorderIndeterminate = false;
                }
            }
        }

        /// <summary>
        /// Same flow as the top-border handler, applied to the left side of the preview.
        /// </summary>
        private void CellMatrixForm_chkLeftBorder_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (this.cellBorderPanel != null)
            {
                this.cellBorderPanel.LeftBorderColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    this.cellBorderPanel.LeftBorderDashStyle = DashStyle.Solid;
                }
                else
                {
                    this.cellBorderPanel.LeftBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }
                this.cellBorderPanel.LeftBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawLeftBorder = cellForm.chkLeftBorder.Checked;
                if (cellForm.chkLeftBorder.Checked)
                {
                    cellBorderPanel.LeftBorderIndeterminate = false;
                }
            }

        }

        /// <summary>
        /// Same flow as the top-border handler, applied to the right side of the preview.
        /// </summary>
        private void CellMatrixForm_chkRightBorder_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (this.cellBorderPanel != null)
            {
                this.cellBorderPanel.RightBorderColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    this.cellBorderPanel.RightBorderDashStyle = DashStyle.Solid;
                }
                else
                {
                    this.cellBorderPanel.RightBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }

                this.cellBorderPanel.RightBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawRightBorder = cellForm.chkRightBorder.Checked;

                if (cellForm.chkRightBorder.Checked)
                {
                    cellBorderPanel.RightBorderIndeterminate = false;
                }
            }

        }

        /// <summary>
        /// Same flow as the top-border handler, applied to the bottom side of the preview.
        /// </summary>
        private void CellMatrixForm_chkBottomBorder_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (this.cellBorderPanel != null)
            {
                this.cellBorderPanel.BottomBorderColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    this.cellBorderPanel.BottomBorderDashStyle = DashStyle.Solid;
                }
                else
                {
                    this.cellBorderPanel.BottomBorderDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }

                this.cellBorderPanel.BottomBorderWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                this.cellBorderPanel.DrawBottomBorder = cellForm.chkBottomBorder.Checked;

                if (cellForm.chkBottomBorder.Checked)
                {
                    cellBorderPanel.BottomBorderIndeterminate = false;
                }
            }

        }

        /// <summary>
        /// Same flow for the horizontal middle line. Its Indeterminate flag is cleared only on
        /// checking.
        /// </summary>
        private void CellMatrixForm_chkHMiddleLine_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (cellBorderPanel != null)
            {
                cellBorderPanel.HorizontalMiddleLineColor = cellForm.txtBorderColor.BackColor;

                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    cellBorderPanel.HorizontalMiddleLineDashStyle = DashStyle.Solid;
                }
                else
                {
                    cellBorderPanel.HorizontalMiddleLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }

                cellBorderPanel.HorizontalMiddleLineWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                cellBorderPanel.DrawHorizontalMiddleLine = cellForm.chkHMiddleLine.Checked;

                if (cellForm.chkHMiddleLine.Checked)
                {
                    cellBorderPanel.HorizontalMiddleLineIndeterminate = false;
                }
            }

        }

        /// <summary>
        /// Same flow for the vertical middle line. The width is passed as float here.
        /// </summary>
        private void CellMatrixForm_chkVMiddleLine_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (cellBorderPanel != null)
            {
                cellBorderPanel.VerticalMiddleLineColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    cellBorderPanel.VerticalMiddleLineDashStyle = DashStyle.Solid;
                }
                else
                {
                    cellBorderPanel.VerticalMiddleLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }
                cellBorderPanel.VerticalMiddleLineWidth = (float)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                cellBorderPanel.DrawVerticalMiddleLine = cellForm.chkVMiddleLine.Checked;
                if (cellForm.chkVMiddleLine.Checked)
                {
                    cellBorderPanel.VerticalMiddleLineIndeterminate = false;
                }
            }

        }
        /// <summary>
        /// Same flow for the diagonal drawn from the top-left corner, with its own color, dash,
        /// width and Indeterminate flag.
        /// </summary>
        private void CellMatrixForm_chkTopLeftD_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (cellBorderPanel != null)
            {
                cellBorderPanel.TopLeftDiagonalLineColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    cellBorderPanel.TopLeftDiagonalLineDashStyle = DashStyle.Solid;
                }
                else
                {
                    cellBorderPanel.TopLeftDiagonalLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }
                cellBorderPanel.TopLeftDiagonalLineWidth = (float)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                cellBorderPanel.DrawTopLeftDiagonalLine = cellForm.chkTopLeftD.Checked;
                if (cellForm.chkTopLeftD.Checked)
                {
                    cellBorderPanel.TopLeftDiagonalLineIndeterminate = false;
                }
            }

        }
        /// <summary>
        /// Same flow for the diagonal drawn from the bottom-left corner.
        /// </summary>
        private void CellMatrixForm_chkBottomLeftD_CheckedChanged(object sender, EventArgs e)
        {
            if (cellForm.listBoxExample.SelectedIndex < 0)
            {
                return;
            }
            if (cellForm.cmbBorderWidth.SelectedItem == null)
            {
                return;
            }

            if (cellBorderPanel != null)
            {
                cellBorderPanel.BottomLeftDiagonalLineColor = cellForm.txtBorderColor.BackColor;
                if (cellForm.listBoxExample.SelectedIndex < 0)
                {
                    cellBorderPanel.BottomLeftDiagonalLineDashStyle = DashStyle.Solid;
                }
                else
                {
                    cellBorderPanel.BottomLeftDiagonalLineDashStyle = arrayPen[cellForm.listBoxExample.SelectedIndex].DashStyle;
                }
                cellBorderPanel.BottomLeftDiagonalLineWidth = (int)((CellBorderStyle)cellForm.cmbBorderWidth.SelectedItem).Value;
                cellBorderPanel.DrawBottomLeftDiagonalLine = cellForm.chkBottomLeftD.Checked;
                if (cellForm.chkBottomLeftD.Checked)
                {
                    cellBorderPanel.BottomLeftDiagonalLineIndeterminate = false;
                }
            }

        }

        private void CellMatrixForm_cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only data type indexes 2 and 3 show the collectable and show-zero options.
            if (cellForm.cmbDataType.SelectedIndex == 2 || cellForm.cmbDataType.SelectedIndex == 3)
            {
                cellForm.chkCollectable.Visible = true;
                cellForm.chkShowZero.Visible = true;
            }
            else
            {
                // The boxes are unchecked before hiding, so a hidden option never carries a stale
                // true value into the cell.
                cellForm.chkCollectable.Checked = false;
                cellForm.chkCollectable.Visible = false;
                cellForm.chkShowZero.Checked = false;
                cellForm.chkShowZero.Visible = false;
            }
        }

        /// <summary>
        /// Swaps the property editor shown for the bound control type. Index 0 shows the check box
        /// editor, 1 the combo box editor, 4 or 7 the text box editor and 2 the grid text box
        /// editor; any other index leaves the panel empty.
        /// </summary>
        private void CellMatrixForm_cmbBindedControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cellForm.cmbBindedControlType.SelectedIndex == 0)
            {
                // Clearing first keeps a single editor in the panel at a time.
                cellForm.panelBindedControlProperty.Controls.Clear();
                cellForm.panelBindedControlProperty.Controls.Add(this.checkBoxPropertyControl);
            }
            else if (cellForm.cmbBindedControlType.SelectedIndex == 1)
            {
                cellForm.panelBindedControlProperty.Controls.Clear();
                cellForm.panelBindedControlProperty.Controls.Add(this.comboBoxPropertyControl);
            }
            else if (cellForm.cmbBindedControlType.SelectedIndex == 7
                || cellForm.cmbBindedControlType.SelectedIndex == 4)
            {
                cellForm.panelBindedControlProperty.Controls.Clear();
                cellForm.panelBindedControlProperty.Controls.Add(this.textBoxPropertyControl);
            }
            else if (cellForm.cmbBindedControlType.SelectedIndex == 2)
            {
                cellForm.panelBindedControlProperty.Controls.Clear();
                cellForm.panelBindedControlProperty.Controls.Add(this.gridTextBoxPropertyControl);
            }
            else
            {
                cellForm.panelBindedControlProperty.Controls.Clear();
            }
        }

        //是否为高级单元格
        private void CellMatrixForm_cmbCellType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1 shows the advanced panel, while the TabIndex check treats every index
            // above 0 as needing a TabIndex.
            if (cellForm.cmbCellType.SelectedIndex == 1)
            {
                cellForm.pnlAdvancedCell.Visible = true;
            }
            else
            {
                cellForm.pnlAdvancedCell.Visible = false;
            }
        }

        /// <summary>
        /// Owner-draws each dash-style sample in the border list and stores its pen in arrayPen at
        /// the item's index. The border handlers read that pen by the list's selected index.
        /// </summary>
        private void CellMatrixForm_lstBorderStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Pen p = new Pen(Color.White);
                Point ptFrom = new Point(0, 0);
                Point ptTo = new Point(0, 0);

                // Painting the background first covers the previous drawing and shows the
                // selection highlight.
                e.DrawBackground();//绘制背景

                // Each of the five known items gets a 2-pixel black pen with its own dash style.
                // Any other index keeps the white pen with both ends at the origin.
                switch (e.Index)
                {
                    case 0:
                        p.DashStyle = DashStyle.Solid;
                        p.Width = 2;
                        p.Color = Color.Black;
                        ptFrom = new Point(5, 10);
                        ptTo = new Point(135, 10);

                        // Storing the pen here lets the border handlers reuse the exact dash style
                        // the user saw for this item.
                        this.arrayPen.SetValue(p, 0);
                        break;
                    case 1:
                        p.DashStyle = DashStyle.Dash;
                        p.Width = 2;
                        p.Color = Color.Black;
                        ptFrom = new Point(5, 30);//坐标
                        ptTo = new Point(135, 30);

                        this.arrayPen.SetValue(p, 1);
                        break;
                    case 2:
                        p.DashStyle = DashStyle.DashDot;
                        p.Width = 2;
                        p.Color = Color.Black;
                        ptFrom = new Point(5, DATABINDCAPTION_WIDTH_PERCENTAGE_DEFAULT);//坐标
                        ptTo = new Point(135, DATABINDCAPTION_WIDTH_PERCENTAGE_DEFAULT);

                        this.arrayPen.SetValue(p, 2);
                        break;
                    case 3:
                        p.DashStyle = DashStyle.DashDotDot;
                        p.Width = 2;
                        p.Color = Color.Black;
                        ptFrom = new Point(5, 70);//坐标
                        ptTo = new Point(135, 70);

                        this.arrayPen.SetValue(p, 3);
                        break;
                    case 4:
                        p.DashStyle = DashStyle.Dot;
                        p.Width = 2;
                        p.Color = Color.Black;
                        ptFrom = new Point(5, 90);//坐标
                        ptTo = new Point(135, 90);

                        this.arrayPen.SetValue(p, 4);
                        break;
                    default:
                        break;
                }
                e.Graphics.DrawLine(p, ptFrom, ptTo);//绘制 DashStyle 样式的第i条线
                e.DrawFocusRectangle();//绘制焦点
            }
            catch (NullReferenceException ex)
            {
                // Only a null reference is caught here; its stack trace is shown and that item is
                // left part drawn.
                MessageBox.Show(ex.StackTrace, "CellMatrix_ListBoxBorderStyle_Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the caption-width text and the slider in step, within 0 to
        /// DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM. An empty box becomes "0", and an out-of-range
        /// value is rewritten to its bound. That rewrite fires this handler again with the clamped
        /// value, which then moves the slider. Non-numeric text is ignored.
        /// </summary>
        private void CellMatrixForm_gridTextBoxDataBindCaptionWidth_TextChanged(object sender, EventArgs e)
        {
            // Writing "0" fires this handler again with "0", which then sets the slider to 0.
            if (string.IsNullOrEmpty(this.gridTextBoxDataBindCaptionWidth.Text))
            {
                this.gridTextBoxDataBindCaptionWidth.Text = 0.ToString();
                return;
            }

            int  widthPercentage;
            // Text such as "12a" returns with the slider unchanged and the text left as typed.
            if (!int.TryParse(this.gridTextBoxDataBindCaptionWidth.Text, out widthPercentage))
            {
                return;
            }
            if (widthPercentage >= 0 && widthPercentage <= CellMatrix.DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM)
            {
                this.cellForm.trackBarDataBindCaptionWidthPercentage.Value = widthPercentage;
            }
            else if (widthPercentage > CellMatrix.DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM)
            {
                // With a maximum of M, typing M+5 rewrites the text to M, and the next pass of
                // this handler moves the slider to M.
                this.gridTextBoxDataBindCaptionWidth.Text = CellMatrix.DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM.ToString();
            }
            if (widthPercentage < 0)
            {
                // "-3" parses as -3 and is rewritten to "0". The rerun then sets the slider to 0.
                this.gridTextBoxDataBindCaptionWidth.Text = 0.ToString();
            }
        }

        private void CellMatrixForm_trackBarDataBindCaptionWidthPercentage_ValueChanged(object sender, EventArgs e)
        {
            // Writing the text fires the text handler, which sets the slider to the value it
            // already has. TrackBar raises ValueChanged only on a real change, so the round trip
            // stops there.
            this.gridTextBoxDataBindCaptionWidth.Text = this.cellForm.trackBarDataBindCaptionWidthPercentage.Value.ToString();        
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // 在编辑 ComboBox 时，回车可以开始可以结束编辑 Cell
            if (e.KeyCode == Keys.Return)
            {
                // Return is handled only when all of these hold: bound controls are enabled, the
                // control is not in design mode, and the selected cell is an advanced cell bound
                // to a combo box. A Return in any other case raises nothing.
                if (this.style == CellMatrixStyle.BindedControlEnabled
                    && (this.Site == null || (this.Site != null && !this.Site.DesignMode))
                    && this.selectedCell != null
                    && this.selectedCell.Type == CellType.Advanced
                    && this.selectedCell.DataBindControlType == CellBindedControlType.ComboBox)
                {
                    DoCellControlReturnKeyDownAndRaiseKeyDownEvent(e);
                }
            }
            else
            {
                //触发 ComboBox 的 KeyDown 事件
                if (this.CellGridTextBoxKeyDown != null)
                {
                    // Keys other than Return are passed on through the CellGridTextBoxKeyDown
                    // event, which the grid text box path also raises.
                    this.CellGridTextBoxKeyDown(this, e);
                }
            }
        }
    
        private void ComboBox_Leave(object sender, EventArgs e)
        {
            // Editing ends only when the ContainsFocus check is false. Moving focus between the
            // matrix and its combo box keeps the edit open.
            if (!this.ContainsFocus())
            {
                EndEditComboBoxAndSkipSetFocus();

                //触发退出编辑文本框状态的事件
                if (this.SelectedCellEndEdit != null && this.selectedCell != null)
                {
                    // The event carries the selected cell, and it is raised only when both a
                    // handler and a selected cell exist.
                    CellMatrixEventArgs cellMatrixEventArgs
                        = new CellMatrixEventArgs(this, this.selectedCell);
                    this.SelectedCellEndEdit(this, cellMatrixEventArgs);
                }
                // modifyingCell is cleared even when no end-edit event was raised.
                this.modifyingCell = null;
            }
        }

        private void ComboBox_MouseEnter(object sender, EventArgs e)
        {
            // Resets the cursor so a resize or other cursor set over the matrix does not stay on
            // while over the combo box.
            this.Cursor = Cursors.Default; 
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.selectedCell != null)
            {
                // A SelectedIndex of -1 stores null, so the cell drops its old item when the combo
                // is cleared.
                if (this.comboBox.SelectedIndex >= 0)
                {
                    this.selectedCell.SetSelectedItem(this.comboBox.SelectedItem);
                }
                else
                {
                    this.selectedCell.SetSelectedItem(null);
                }
            }

            //触发 ComboBox 的 SelectedIndexChanged 事件
            if (this.CellComboBoxSelectedIndexChanged != null)
            {
                this.CellComboBoxSelectedIndexChanged(this, e);
            }
        }

        private void ContextMenuItemClearContent_Click(object sender, EventArgs e)
        {
            DoClearContent();
        }

        private void ContextMenuItemCopy_Click(object sender, EventArgs e)
        {
            // Copy and cut both act on the SelectedColumnRow region type, not on another selection
            // shape.
            DoCopy(CellMatrixSelectedRegionType.SelectedColumnRow);
        }

        private void ContextMenuItemCut_Click(object sender, EventArgs e)
        {
            DoCut(CellMatrixSelectedRegionType.SelectedColumnRow);
        }
        #endregion
    }
}
