/*
 * Public and internal surface of the cell matrix control. Properties read or set grid state such
 * as colors, style, selection bounds and the bound column and row headers, and they pass values
 * through to the embedded text box, combo box and date picker editors. Public methods handle
 * clipboard, merging, splitting, borders and selection. Handlers for the cell and cell style
 * collections keep the row-by-column lookup arrays in step with those collections and then
 * re-raise the event unless MessageBlocked is set. Keyboard and double-click handlers choose
 * between clipboard commands, starting an edit and moving the selection, based on CellMatrixStyle
 * and design mode. Disposal releases cursors, editors, collections and event subscriptions in one
 * pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using System.Data.OleDb;

using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class CellMatrix : InnerControlBase
    {
        /// <summary>
        /// Redraws only when the value actually flips, so setting the same value again costs no
        /// repaint.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                if (active != value)
                {
                    active = value;
                    RefreshCellMatrix();
                }
            }
        }

        /// <summary>
        /// Unlike Active, this setter redraws on every assignment, even when the color is
        /// unchanged.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                RefreshCellMatrix();
            }
        }


        /// <summary>
        /// Only invalidates the control instead of calling RefreshCellMatrix, so the change shows
        /// on the next ordinary paint.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Read-only: the menu instance is owned by the control, and the Protected setter toggles
        /// its items.
        /// </summary>
        [Browsable(false)]
        public CellMatrixContextMenu CellMatrixContextMenu
        {
            get
            {
                return contextMenu;
            }
        }

        /// <summary>
        /// Reads straight through to the embedded combo box editor, so the value reflects whatever
        /// the editor last held, whether or not it is visible.
        /// </summary>
        [Browsable(false)]
        public int CellComboBoxSelectedIndex
        {
            get
            {
                return comboBox.SelectedIndex;
            }
        }

        [Browsable(false)]
        public object CellComboBoxSelectedItem
        {
            get
            {
                return comboBox.SelectedItem;
            }
        }

        [Browsable(false)]
        public object CellComboBoxTag
        {
            get
            {
                return comboBox.Tag;
            }
        }

        /// <summary>
        /// Pass-through to the embedded date picker; nothing is copied or cached here.
        /// </summary>
        [Browsable(false)]
        public DateTime CellDateTimePickerValue
        {
            get
            {
                return dateTimePicker.Value;
            }
        }

        [Browsable(false)]
        public bool CellTextBoxMultiline
        {
            get
            {
                return gridTextBox.Multiline;
            }
        }

        [Browsable(false)]
        public bool CellTextBoxNumeric
        {
            get
            {
                return gridTextBox.Numeric;
            }
        }

        /// <summary>
        /// Negative values are silently ignored, leaving the editor's current selection length as
        /// it is.
        /// </summary>
        [Browsable(false)]
        public int CellTextBoxSelectionLength
        {
            get
            {
                return gridTextBox.SelectionLength;
            }
            set
            {
                if (value >= 0)
                {
                    gridTextBox.SelectionLength = value;
                }
            }
        }

        /// <summary>
        /// Negative values are ignored, the same as for CellTextBoxSelectionLength.
        /// </summary>
        [Browsable(false)]
        public int CellTextBoxSelectionStart
        {
            get
            {
                return gridTextBox.SelectionStart;
            }
            set
            {
                if (value >= 0)
                {
                    gridTextBox.SelectionStart = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other editor pass-throughs, Tag and Text can be written, and writes go
        /// straight to the embedded text box.
        /// </summary>
        [Browsable(false)]
        public object CellTextBoxTag
        {
            get
            {
                return gridTextBox.Tag;
            }
            set
            {
                gridTextBox.Tag = value;
            }
        }

        [Browsable(false)]
        public string CellTextBoxText
        {
            get
            {
                return gridTextBox.Text;
            }
            set
            {
                gridTextBox.Text = value;
            }
        }

        /// <summary>
        /// StyleChanged is raised only when the value differs, and it carries a CellMatrixEventArgs
        /// built from this control. No redraw happens here.
        /// </summary>
        public CellMatrixStyle CellMatrixStyle
        {
            get
            {
                return style;
            }
            set
            {
                if (style != value)
                {
                    style = value;
                    if (StyleChanged != null)
                    {
                        CellMatrixEventArgs cmea = new CellMatrixEventArgs(this);
                        StyleChanged(this, cmea);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live collection. Adding to or removing from it triggers the CellStyleAdded
        /// and CellStyleRemoved handlers, which update the lookup array.
        /// </summary>
        public CellStyleCollection CellStyles
        {
            get
            {
                return cellStyles;
            }
        }

        /// <summary>
        /// Returns the live collection, or null after DisposeCellsAndCellStyles has run.
        /// </summary>
        public CellCollection Cells
        {
            get
            {
                return cells;
            }
        }

        /// <summary>
        /// The culture comes from Fundamental, not from the control or the current thread.
        /// </summary>
        [Browsable(false)]
        public CultureInfo CultureInfo
        {
            get
            {
                return Fundamental.CultureInfo;
            }
        }

        /// <summary>
        /// The control counts as focused if it or any of its three embedded editors holds focus.
        /// Each editor is null-checked, so this works before they are created and while they are
        /// absent.
        /// </summary>
        [Browsable(false)]
        public override bool Focused
        {
            get
            {
                if (base.Focused == true)
                {
                    return true;
                }

                if (gridTextBox != null && gridTextBox.Focused == true)
                {
                    return true;
                }

                if (comboBox != null && comboBox.Focused == true)
                {
                    return true;
                }

                if (dateTimePicker != null && dateTimePicker.Focused == true)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Redraws on every assignment, as BorderColor does.
        /// </summary>
        public Color GridLineColor
        {
            get
            {
                return gridLineColor;
            }
            set
            {
                gridLineColor = value;
                RefreshCellMatrix();
            }
        }

        /// <summary>
        /// A change to the top-left corner of the mouse-down region hides the text box editor, so
        /// an open edit does not stay over a cell that is no longer the anchor.
        /// </summary>
        [Browsable(false)]
        public int MouseDownRegionTopLeftColumnIndex
        {
            get
            {
                return mouseDownRegionTopLeftColumnIndex;
            }
            set
            {
                if (mouseDownRegionTopLeftColumnIndex != value)
                {
                    mouseDownRegionTopLeftColumnIndex = value;
                    HideGridTextBox();
                }
            }
        }

        /// <summary>
        /// Same rule as the column index: the editor is hidden only when the value changes.
        /// </summary>
        [Browsable(false)]
        public int MouseDownRegionTopLeftRowIndex
        {
            get
            {
                return mouseDownRegionTopLeftRowIndex;
            }
            set
            {
                if (mouseDownRegionTopLeftRowIndex != value)
                {
                    mouseDownRegionTopLeftRowIndex = value;
                    HideGridTextBox();
                }
            }
        }

        /// <summary>
        /// The bottom-right corner is a plain store with no side effects. Only a change to the
        /// top-left corner hides the editor.
        /// </summary>
        [Browsable(false)]
        public int MouseDownRegionBottomRightColumnIndex
        {
            get
            {
                return mouseDownRegionBottomRightColumnIndex;
            }
            set
            {
                mouseDownRegionBottomRightColumnIndex = value;
            }
        }

        [Browsable(false)]
        public int MouseDownRegionBottomRightRowIndex
        {
            get
            {
                return mouseDownRegionBottomRightRowIndex;
            }
            set
            {
                mouseDownRegionBottomRightRowIndex = value;
            }
        }

        /// <summary>
        /// Keeps the field and the WinForms Selectable control style in step, which governs whether
        /// the control can take focus.
        /// </summary>
        public bool Selectable
        {
            get
            {
                return selectable;
            }
            set
            {
                selectable = value;
                SetStyle(ControlStyles.Selectable, value);
            }
        }

        /// <summary>
        /// Swaps the reference only. No event is raised and no redraw happens; callers that need
        /// those must trigger them themselves, as DoCellMatrixKeyDown does with
        /// OnSelectedCellChanged.
        /// </summary>
        [Browsable(false)]
        public Cell SelectedCell
        {
            get
            {
                return selectedCell;
            }
            set
            {
                if (selectedCell != value)
                {
                    selectedCell = value;
                }
            }
        }

        /// <summary>
        /// The four selected beginning and ending indices are read-only here and are sent to the
        /// header events in SetSelectedRegion.
        /// </summary>
        [Browsable(false)]
        public int SelectedBeginningColumnIndex
        {
            get
            {
                return selectedBeginningColumnIndex;
            }
        }

        [Browsable(false)]
        public int SelectedBeginningRowIndex
        {
            get
            {
                return selectedBeginningRowIndex;
            }
        }

        [Browsable(false)]
        public int SelectedEndingColumnIndex
        {
            get
            {
                return selectedEndingColumnIndex;
            }
        }

        [Browsable(false)]
        public int SelectedEndingRowIndex
        {
            get
            {
                return selectedEndingRowIndex;
            }
        }

        /// <summary>
        /// Redraws on every assignment.
        /// </summary>
        public bool ShowGridLine
        {
            get
            {
                return showGridLine;
            }
            set
            {
                showGridLine = value;
                RefreshCellMatrix();
            }
        }

        /// <summary>
        /// Redraws only when the view style actually changes.
        /// </summary>
        public CellMatrixViewStyle ViewStyle
        {
            get
            {
                return viewStyle;
            }
            set
            {
                if (viewStyle != value)
                {
                    viewStyle = value;
                    RefreshCellMatrix();
                }
            }
        }

        /// <summary>
        /// Rebinding to a different column header calls UpdateStructure. NewCell, NewCellStyle and
        /// SetCellBorder read this header's Fields.
        /// </summary>
        internal ColumnHeader BindedColumn
        {
            get
            {
                return bindedColumn;
            }
            set
            {
                if (bindedColumn != value)
                {
                    bindedColumn = value;
                    UpdateStructure();
                }
            }
        }

        /// <summary>
        /// Rebinding to a different row header calls UpdateStructure. Its Fields supply the row IDs
        /// used in NewCell, NewCellStyle and SetCellBorder.
        /// </summary>
        internal RowHeader BindedRow
        {
            get
            {
                return bindedRow;
            }
            set
            {
                if (bindedRow != value)
                {
                    bindedRow = value;
                    UpdateStructure();
                }
            }
        }

        /// <summary>
        /// Position of the resize line drawn while a column edge is dragged. The control repaints
        /// only when the position moves.
        /// </summary>
        internal int DraggingLineX
        {
            get
            {
                return cellResizeLineX;
            }
            set
            {
                if (cellResizeLineX != value)
                {
                    cellResizeLineX = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Invalidates on every assignment so the selection outline appears or disappears at the
        /// next paint.
        /// </summary>
        public bool DrawSelectedRegion
        {
            get
            {
                return drawSelectedRegion;
            }
            set
            {
                drawSelectedRegion = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Turns the six editing menu items (clear content, cut, delete, insert, paste and set cell
        /// format) off when true and back on when false. Other menu items are left alone.
        /// </summary>
        internal bool Protected
        {
            get
            {
                return isProtected;
            }
            set
            {
                isProtected = value;
                if (isProtected == true)
                {
                    contextMenu.MenuClearContentEnabled = false;
                    contextMenu.MenuCutEnabled = false;
                    contextMenu.MenuDeleteEnabled = false;
                    contextMenu.MenuInsertEnabled = false;
                    contextMenu.MenuPasteEnabled = false;
                    contextMenu.MenuSetCellFormatEnabled = false;
                }
                else
                {
                    contextMenu.MenuClearContentEnabled = true;
                    contextMenu.MenuCutEnabled = true;
                    contextMenu.MenuDeleteEnabled = true;
                    contextMenu.MenuInsertEnabled = true;
                    contextMenu.MenuPasteEnabled = true;
                    contextMenu.MenuSetCellFormatEnabled = true;
                }
            }
        }

        /// <summary>
        /// Repaints only when the flag changes, which pairs with DraggingLineX during a resize
        /// drag.
        /// </summary>
        internal bool ShowCellResizeLine
        {
            get
            {
                return showCellResizeLine;
            }
            set
            {
                if (showCellResizeLine != value)
                {
                    showCellResizeLine = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The public wrappers below forward to the Do* routines. Copy, cut and paste always use
        /// the SelectedColumnRow region type.
        /// </summary>
        public void ClearCellsInSelectedRegion()
        {
            DoClearContent();
        }

        public void CopyCells()
        {
            DoCopy(CellMatrixSelectedRegionType.SelectedColumnRow);
        }

        public void CutCells()
        {
            DoCut(CellMatrixSelectedRegionType.SelectedColumnRow);
        }

        /// <summary>
        /// Formatting runs only when all four selected-region corner indices are non-negative. A
        /// value below zero means no region has been chosen, and the call then does nothing.
        /// </summary>
        public void FormatCells()
        {
            if (selectedRegionTopLeftColumnIndex >= 0 &&
                selectedRegionTopLeftRowIndex >= 0 &&
                selectedRegionBottomRightColumnIndex >= 0 &&
                selectedRegionBottomRightRowIndex >= 0)
            {
                DoFormatCells();
            }
        }

        /// <summary>
        /// 合并单元格（包括以下一切可能的情况）
        /// </summary>
        /// <example>
        /// 在行标题和列标题都只有一行的横二维表格中，
        /// 拖动选定行标题中的任意一个单元格和任意一个列标题中的单元格，
        /// 拖动的区域为行标题右侧的一个区域。
        /// 此时合并单元格操作将会合并 TopRowIndex 相同的所有行。
        /// </example>
        /// <example>
        /// 在行标题由两行组成并且列标题由两列组成的横二维表格中，
        /// 拖动选定第一行标题中的任意一个单元格和第一个列标题中的单元格，
        /// 拖动的区域为行标题右侧的一个区域。
        /// 此时合并单元格操作将会合并 TopRowIndex 和 BottomRowIndex 都相同的所有行。
        /// </example>
        public void MergeCells()
        {
            // 获得选定区域内所有 CellStyle 的列表
            ReadOnlyCellStyleCollection selectedStyleCollection = CreateCellStylesInSelectedRegion(false);

            // 获得选定区域内所有 Cell 的列表
            ReadOnlyCellCollection selectedCellCollection = CreateAndGetCellsInSelectedRegion();

            // 执行合并操作
            DoMergeCells(selectedCellCollection, selectedStyleCollection);
            // ###########################
            // 注意：必须随后将“新建的” Cell 和 CellStyle 加入其容器

            // 将“新建的” Cell 加入其容器
            foreach (Cell cell in selectedCellCollection)
            {
                // DoMergeCells can produce Cell instances that are not yet in the collection.
                // Adding them here fires CellMatrix_CellAdded, which writes them into cellArray.
                // The Contains check keeps existing cells from being added twice.
                if (cells.Contains(cell) == false)
                {
                    cells.Add(cell);
                }
            }
            // 将“新建的” CellStyle 加入其容器
            foreach (CellStyle style in selectedStyleCollection)
            {
                // New styles go in the same way, which fills cellStyleArray through
                // CellMatrix_CellStyleAdded. GenerateMiscRegion and RefreshSelectedRegion run only
                // after both loops, so they see the complete merged state.
                if (cellStyles.Contains(style) == false)
                {
                    cellStyles.Add(style);
                }
            }
            // ###########################

            // 重新确定所有区域
            GenerateMiscRegion();

            // 重绘选定区域
            RefreshSelectedRegion();
        }

        /// <summary>
        /// Builds a cell against the bound headers' fields and ties it to this control. The cell is
        /// not added to Cells; the caller has to do that. Without both headers bound, a message box
        /// is shown and null is returned.
        /// </summary>
        public Cell NewCell()
        {
            if (bindedColumn != null && bindedRow != null)
            {
                Cell cell = new Cell(bindedColumn.Fields, bindedRow.Fields);
                cell.CellMatrix = this;
                return cell;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Same binding check as the parameterless overload, with the cell's span given by four
        /// column and row IDs.
        /// </summary>
        public Cell NewCell(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            if (bindedColumn != null && bindedRow != null)
            {
                Cell cell = new Cell(bindedColumn.Fields, bindedRow.Fields, leftColumnID, rightColumnID, topRowID, bottomRowID);
                cell.CellMatrix = this;
                return cell;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Same binding check, with the span taken from a CellMatrixRegion.
        /// </summary>
        public Cell NewCell(CellMatrixRegion region)
        {
            if (bindedColumn != null && bindedRow != null)
            {
                Cell cell = new Cell(bindedColumn.Fields, bindedRow.Fields, region);
                cell.CellMatrix = this;
                return cell;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Style counterpart of NewCell. It is bound to this control but not added to CellStyles,
        /// and it returns null after the message box if either header is unbound.
        /// </summary>
        public CellStyle NewCellStyle()
        {
            if (bindedColumn != null && bindedRow != null)
            {
                CellStyle style = new CellStyle(bindedColumn.Fields, bindedRow.Fields);
                style.CellMatrix = this;
                return style;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格样式必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Region-based overload with the same null-on-unbound behavior.
        /// </summary>
        public CellStyle NewCellStyle(CellMatrixRegion region)
        {
            if (bindedColumn != null && bindedRow != null)
            {
                CellStyle style = new CellStyle(bindedColumn.Fields, bindedRow.Fields, region);
                style.CellMatrix = this;
                return style;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格样式必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// ID-based overload with the same null-on-unbound behavior.
        /// </summary>
        public CellStyle NewCellStyle(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            if (bindedColumn != null && bindedRow != null)
            {
                CellStyle style = new CellStyle(bindedColumn.Fields, bindedRow.Fields, leftColumnID, rightColumnID, topRowID, bottomRowID);
                style.CellMatrix = this;
                return style;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("创建单元格样式必须的行列信息未指定，请首先设置 BindedColumn 属性和 BindedRow 属性的值然后重试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Pastes into the SelectedColumnRow region, matching CopyCells and CutCells.
        /// </summary>
        public void PasteCells()
        {
            DoPaste(CellMatrixSelectedRegionType.SelectedColumnRow);
        }

        /// <summary>
        /// 添加或者修改单元格的边框线
        /// </summary>
        /// <param name="cellSelected">单元格</param>
        /// <param name="border">边框样式</param>
        public void SetCellBorder(Cell cellSelected, CellBorder border)
        {
            // A null cell or a null border returns early and changes nothing.
            if (cellSelected == null)
            {
                return;
            }
            if (border == null)
            {
                return;
            }

            // The four locals carry crossed names. topRowIndex and bottomRowIndex hold the cell's
            // left and right column indices and are used to index bindedColumn.Fields;
            // leftColumnIndex and rightColumnIndex hold its top and bottom row indices and are
            // used to index bindedRow.Fields.
            int topRowIndex = cellSelected.Range.LeftColumnIndex;
            int leftColumnIndex = cellSelected.Range.TopRowIndex;
            int bottomRowIndex = cellSelected.Range.RightColumnIndex;
            int rightColumnIndex = cellSelected.Range.BottomRowIndex;

            // Gets every style in the cell's area; the trailing true is passed through to
            // CreateCellStylesInRegion. The first if/else chain then clears inner grid lines
            // depending on which edge of the cell each style lies on. For example, for a cell
            // spanning columns 2..4 and rows 1..3, the style at column 3, row 2 touches no tested
            // edge and falls into the else branch, which turns off all four grid lines.
            ReadOnlyCellStyleCollection cellStyleCollection = CreateCellStylesInRegion(topRowIndex, bottomRowIndex, leftColumnIndex, rightColumnIndex, true);
            foreach (CellStyle cs in cellStyleCollection)
            {
                // A style starting on the cell's left column keeps its right grid line only if it
                // reaches the matrix's last column. It keeps its bottom and top grid lines only on
                // the cell's bottom and top rows.
                if (cs.Range.LeftColumnID == bindedColumn.Fields[topRowIndex].ID)
                {
                    if (cs.Range.RightColumnID != bindedColumn.Fields[bindedColumn.Fields.Count - 1].ID)
                    {
                        cs.Border.HasRightGridLine = false;
                    }
                    if (cs.Range.BottomRowID != bindedRow.Fields[rightColumnIndex].ID)
                    {
                        cs.Border.HasBottomGridLine = false;
                    }
                    if (cs.Range.TopRowID != bindedRow.Fields[leftColumnIndex].ID)
                    {
                        cs.Border.HasTopGridLine = false;
                    }
                }
                else if (cs.Range.TopRowID == bindedRow.Fields[leftColumnIndex].ID)
                {
                    if (cs.Range.BottomRowID != bindedRow.Fields[bindedRow.Fields.Count - 1].ID)
                    {
                        cs.Border.HasBottomGridLine = false;
                    }
                    if (cs.Range.RightColumnID != bindedColumn.Fields[bottomRowIndex].ID)
                    {
                        cs.Border.HasRightGridLine = false;
                    }
                    if (cs.Range.LeftColumnID != bindedColumn.Fields[topRowIndex].ID)
                    {
                        cs.Border.HasLeftGridLine = false;
                    }
                }
                else if (cs.Range.RightColumnID == bindedColumn.Fields[topRowIndex].ID)
                {
                    if (cs.Range.LeftColumnID != bindedColumn.Fields[0].ID)
                    {
                        cs.Border.HasLeftGridLine = false;
                    }
                    if (cs.Range.BottomRowID != bindedRow.Fields[rightColumnIndex].ID)
                    {
                        cs.Border.HasBottomGridLine = false;
                    }
                    if (cs.Range.TopRowID != bindedRow.Fields[leftColumnIndex].ID)
                    {
                        cs.Border.HasTopGridLine = false;
                    }
                }
                else if (cs.Range.BottomRowID == bindedRow.Fields[rightColumnIndex].ID)
                {
                    if (cs.Range.TopRowID != bindedRow.Fields[0].ID)
                    {
                        cs.Border.HasTopGridLine = false;
                    }
                    if (cs.Range.RightColumnID != bindedColumn.Fields[bottomRowIndex].ID)
                    {
                        cs.Border.HasRightGridLine = false;
                    }
                    if (cs.Range.LeftColumnID != bindedColumn.Fields[topRowIndex].ID)
                    {
                        cs.Border.HasLeftGridLine = false;
                    }
                }
                else
                {
                    cs.Border.HasLeftGridLine = false;
                    cs.Border.HasRightGridLine = false;
                    cs.Border.HasTopGridLine = false;
                    cs.Border.HasBottomGridLine = false;
                }

                // Every style in the area takes the new border color. The side settings below are
                // copied only to styles lying on the matching edge of the cell, so inner styles
                // get color but no side borders.
                cs.Border.BorderColor = border.BorderColor;

                // The four edge checks are independent ifs, so a corner style receives two sides.
                // In the 2..4 by 1..3 example, the style at column 2, row 1 gets both the left and
                // the top border.
                if (cs.Range.LeftColumnID == bindedColumn.Fields[topRowIndex].ID)
                {
                    cs.Border.HasLeftBorder = border.HasLeftBorder;
                    cs.Border.LeftBorderDashStyle = border.LeftBorderDashStyle;
                    cs.Border.LeftBorderWidth = border.LeftBorderWidth;
                }
                if (cs.Range.RightColumnID == bindedColumn.Fields[bottomRowIndex].ID)
                {
                    cs.Border.HasRightBorder = border.HasRightBorder;
                    cs.Border.RightBorderDashStyle = border.RightBorderDashStyle;
                    cs.Border.RightBorderWidth = border.RightBorderWidth;
                }
                if (cs.Range.TopRowID == bindedRow.Fields[leftColumnIndex].ID)
                {
                    cs.Border.HasTopBorder = border.HasTopBorder;
                    cs.Border.TopBorderDashStyle = border.TopBorderDashStyle;
                    cs.Border.TopBorderWidth = border.TopBorderWidth;
                }
                if (cs.Range.BottomRowID == bindedRow.Fields[rightColumnIndex].ID)
                {
                    cs.Border.HasBottomBorder = border.HasBottomBorder;
                    cs.Border.BottomBorderDashStyle = border.BottomBorderDashStyle;
                    cs.Border.BottomBorderWidth = border.BottomBorderWidth;
                }
            }
        }

        /// <summary>
        /// The cell's range is handed on as left column, top row, right column, bottom row, which
        /// is the corner order the four-index SetHotRegion overload takes.
        /// </summary>
        public void SetHotRegion(Cell cell)
        {
            if (cell == null)
            {
                return;
            }

            int topRowIndex = cell.Range.LeftColumnIndex;
            int leftColumnIndex = cell.Range.TopRowIndex;
            int bottomRowIndex = cell.Range.RightColumnIndex;
            int rightColumnIndex = cell.Range.BottomRowIndex;
            SetHotRegion(topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex);
        }

        /// <summary>
        /// Passes the range in the column, row, column, row order that SetSelectedRegion(int, int,
        /// int, int) declares.
        /// </summary>
        public void SetSelectedRegion(Cell cell)
        {
            if (cell == null)
            {
                return;
            }
            int topRowIndex = cell.Range.LeftColumnIndex;
            int leftColumnIndex = cell.Range.TopRowIndex;
            int bottomRowIndex = cell.Range.RightColumnIndex;
            int rightColumnIndex = cell.Range.BottomRowIndex;
            SetSelectedRegion(topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex);
        }

        /// <summary>
        /// Same mapping, with ensureVisible passed to the five-argument overload.
        /// </summary>
        public void SetSelectedRegion(Cell cell, bool ensureVisible)
        {
            if (cell == null)
            {
                return;
            }
            int topRowIndex = cell.Range.LeftColumnIndex;
            int leftColumnIndex = cell.Range.TopRowIndex;
            int bottomRowIndex = cell.Range.RightColumnIndex;
            int rightColumnIndex = cell.Range.BottomRowIndex;
            SetSelectedRegion(topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex, ensureVisible);
        }

        public void SetSelectedRegion(int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            // 设置选定区域矩阵
            DoSetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);

            // 刷新所绑定的表头并使选定区域所占的列表头和行表头的委托被调用
            // 此时显示在已绑定的列表头和行表头上的选定范围自动更新
            if (CellColumnFieldSelected != null)
            {
                // The header events are raised after DoSetSelectedRegion and read the
                // selectedBeginning and selectedEnding fields at that point, so bound headers
                // highlight the range as it stands once the selection call has finished.
                CellColumnFieldSelected(this, new ColumnHeaderEventArgs(selectedBeginningColumnIndex, selectedEndingColumnIndex, false));
            }
            if (CellRowFieldSelected != null)
            {
                CellRowFieldSelected(this, new RowHeaderEventArgs(selectedBeginningRowIndex, selectedEndingRowIndex, false));
            }
        }

        /// <summary>
        /// Unlike MergeCells, this gets the existing styles through GetCellStylesInSelectedRegion
        /// rather than creating them. It adds nothing to the containers and does not call
        /// GenerateMiscRegion or RefreshSelectedRegion.
        /// </summary>
        public void SplitMergedCell()
        {
            // 获得选定区域内所有 CellStyle 的列表
            ReadOnlyCellStyleCollection selectedStyleCollection = GetCellStylesInSelectedRegion();

            // 获得选定区域内所有 Cell 的列表
            ReadOnlyCellCollection selectedCellCollection = CreateAndGetCellsInSelectedRegion();

            // 执行拆分操作
            DoSplitMergedCell(selectedCellCollection, selectedStyleCollection);
        }

        private void CellMatrix_ArrowKeyPressed(object sender, KeyEventArgs e)
        {
            // If any embedded editor is both visible and focused, the arrow key is left to that
            // editor for caret movement and the selection does not move.
            if (dateTimePicker != null && dateTimePicker.Visible == true && dateTimePicker.Focused == true)
            {
                return;
            }

            if (comboBox != null && comboBox.Visible == true && comboBox.Focused == true)
            {
                return;
            }

            if (gridTextBox != null && gridTextBox.Visible == true && gridTextBox.Focused == true)
            {
                return;
            }

            // Only the four arrow keys move the selection. Any other key code reaching this
            // handler is ignored.
            if (e.KeyCode == Keys.Up)
            {
                MoveSelectedRegion(CellArrowKey.Up);
            }
            else if (e.KeyCode == Keys.Down)
            {
                MoveSelectedRegion(CellArrowKey.Down);
            }
            else if (e.KeyCode == Keys.Left)
            {
                MoveSelectedRegion(CellArrowKey.Left);
            }
            else if (e.KeyCode == Keys.Right)
            {
                MoveSelectedRegion(CellArrowKey.Right);
            }
        }

        /// <summary>
        /// The off-screen bitmap is rebuilt at the client size on every resize after the old one is
        /// disposed. When the width or height is zero, as when the control is minimized, no new
        /// bitmap is allocated.
        /// </summary>
        private void CellMatrix_Resize(object sender, System.EventArgs e)
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
            {
                bitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            }

            // 重绘单元格矩阵内部应当绘制的内容
            RefreshCellMatrix();
        }

        private void CellMatrix_TabKeyPressed(object sender, KeyEventArgs e)
        {
            DoTabKeyPressed(e);
        }

        /// <summary>
        /// Re-raises the collection's cancelable event with this control as sender. The same args
        /// object is passed along, so a Cancel set by a subscriber is visible to the code that
        /// raised it.
        /// </summary>
        private void CellMatrix_BeforeAddCell(object sender, CellMatrixCancelEventArgs e)
        {
            if (BeforeAddCell != null)
            {
                BeforeAddCell(this, e);
            }
        }

        private void CellMatrix_BeforeRemoveCell(object sender, CellMatrixCancelEventArgs e)
        {
            if (BeforeRemoveCell != null)
            {
                BeforeRemoveCell(this, e);
            }
        }

        private void CellMatrix_CellAdded(object sender, CellMatrixEventArgs e)
        {
            // cellArray is indexed [row][column]. Every slot inside the cell's range is pointed at
            // this one instance, so a merged cell over rows 1..2 and columns 0..1 fills four slots
            // with the same reference. A range with any negative index is skipped entirely.
            if (cellArray != null)
            {
                int topRowIndex2 = e.cell.Range.TopRowIndex;
                int bottomRowIndex2 = e.cell.Range.BottomRowIndex;
                int leftColumnIndex2 = e.cell.Range.LeftColumnIndex;
                int rightColumnIndex2 = e.cell.Range.RightColumnIndex;

                if (topRowIndex2 >= 0 && bottomRowIndex2 >= 0 && leftColumnIndex2 >= 0 && rightColumnIndex2 >= 0)
                {
                    for (int i = topRowIndex2; i <= bottomRowIndex2; i++)
                    {
                        for (int j = leftColumnIndex2; j <= rightColumnIndex2; j++)
                        {
                            // 无论如何都要把额外的区域强制指向同一个 Cell 实例
                            if (cellArray[i][j] != e.cell)
                            {
                                // 将 Cell 的引用添加到相应的“额外的区域”
                                cellArray[i][j] = e.cell;
                            }
                        }
                    }
                }
            }

            // Subscribers are notified only while MessageBlocked is false. The lookup array is
            // updated either way.
            if (CellAdded != null && MessageBlocked == false)
            {
                CellAdded(this, e);
            }
        }

        private void CellMatrix_CellRemoved(object sender, CellMatrixEventArgs e)
        {
            // Only slots that still reference the removed cell are cleared, so a slot another cell
            // has since claimed is left pointing at that other cell.
            if (cellArray != null)
            {
                int topRowIndex2 = e.cell.Range.TopRowIndex;
                int bottomRowIndex2 = e.cell.Range.BottomRowIndex;
                int leftColumnIndex2 = e.cell.Range.LeftColumnIndex;
                int rightColumnIndex2 = e.cell.Range.RightColumnIndex;

                if (topRowIndex2 >= 0 && bottomRowIndex2 >= 0 && leftColumnIndex2 >= 0 && rightColumnIndex2 >= 0)
                {
                    for (int i = topRowIndex2; i <= bottomRowIndex2; i++)
                    {
                        for (int j = leftColumnIndex2; j <= rightColumnIndex2; j++)
                        {
                            // 无论如何都要把额外的区域强制指向 NULL
                            if (cellArray[i][j] == e.cell)
                            {
                                cellArray[i][j] = null;
                            }
                        }
                    }
                }
            }

            if (CellRemoved != null && MessageBlocked == false)
            {
                CellRemoved(this, e);
            }
        }

        private void CellMatrix_CellStyleAdded(object sender, CellMatrixEventArgs e)
        {
            // Same slot-filling rule as for cells, applied to cellStyleArray.
            if (cellStyleArray != null)
            {
                int topRowIndex2 = e.cellStyle.Range.TopRowIndex;
                int bottomRowIndex2 = e.cellStyle.Range.BottomRowIndex;
                int leftColumnIndex2 = e.cellStyle.Range.LeftColumnIndex;
                int rightColumnIndex2 = e.cellStyle.Range.RightColumnIndex;

                if (topRowIndex2 >= 0 && bottomRowIndex2 >= 0 && leftColumnIndex2 >= 0 && rightColumnIndex2 >= 0)
                {
                    for (int i = topRowIndex2; i <= bottomRowIndex2; i++)
                    {
                        for (int j = leftColumnIndex2; j <= rightColumnIndex2; j++)
                        {
                            // 无论如何都要把额外的区域强制指向同一个 CellStyle 实例
                            if (cellStyleArray[i][j] != e.cellStyle)
                            {
                                // 将 CellStyle 的引用添加到相应的“额外的区域”
                                cellStyleArray[i][j] = e.cellStyle;
                            }
                        }
                    }
                }
            }

            // Each style added to the collection is bound to this control, whether or not the
            // lookup array exists yet.
            e.cellStyle.CellMatrix = this;

            if (CellStyleAdded != null && MessageBlocked == false)
            {
                CellStyleAdded(this, e);
            }
        }

        private void CellMatrix_CellStyleRemoved(object sender, CellMatrixEventArgs e)
        {
            // Clears only the slots that still reference this style, as the cell removal handler
            // does.
            if (cellStyleArray != null)
            {
                int topRowIndex2 = e.cellStyle.Range.TopRowIndex;
                int bottomRowIndex2 = e.cellStyle.Range.BottomRowIndex;
                int leftColumnIndex2 = e.cellStyle.Range.LeftColumnIndex;
                int rightColumnIndex2 = e.cellStyle.Range.RightColumnIndex;

                if (topRowIndex2 >= 0 && bottomRowIndex2 >= 0 && leftColumnIndex2 >= 0 && rightColumnIndex2 >= 0)
                {
                    for (int i = topRowIndex2; i <= bottomRowIndex2; i++)
                    {
                        for (int j = leftColumnIndex2; j <= rightColumnIndex2; j++)
                        {
                            // 无论如何都要把额外的区域强制指向 NULL
                            if (cellStyleArray[i][j] == e.cellStyle)
                            {
                                cellStyleArray[i][j] = null;
                            }
                        }
                    }
                }
            }

            if (CellStyleRemoved != null && MessageBlocked == false)
            {
                CellStyleRemoved(this, e);
            }
        }

        private void CellMatrix_DoubleClick(object sender, EventArgs e)
        {
            // In BindedControlEnabled style, a double-click at design time always starts editing.
            // At run time with a Site, it needs a selected cell. With no Site, it edits only a
            // selected cell of type Advanced.
            if (style == CellMatrixStyle.BindedControlEnabled)
            {
                if (Site != null)
                {
                    if (Site.DesignMode == true)
                    {
                        BeginEditSelectedCell(true);
                    }
                    else
                    {
                        if (selectedCell != null)
                        {
                            BeginEditSelectedCell(true);
                        }
                    }
                }
                else
                {
                    if (selectedCell != null)
                    {
                        if (selectedCell.Type == CellType.Advanced)
                        {
                            BeginEditSelectedCell(true);
                        }
                    }
                }
            }
            // FloatingOnly starts editing on any double-click, with or without a selected cell.
            if (style == CellMatrixStyle.FloatingOnly)
            {
                BeginEditSelectedCell(true);
            }
        }

        private void CellMatrix_KeyDown(object sender, KeyEventArgs e)
        {
            DoCellMatrixKeyDown(e);
        }

        private void DoCellMatrixKeyDown(KeyEventArgs e)
        {
            // In FloatingOnly style, a SelectedCellMatrixKeyDown subscriber can set Cancel to stop
            // all further key handling, including Space and the edit-start path below.
            if (style == CellMatrixStyle.FloatingOnly)
            {
                if (SelectedCellMatrixKeyDown != null)
                {
                    CancelEventArgs ea = new CancelEventArgs(false);
                    SelectedCellMatrixKeyDown(this, ea);
                    if (ea.Cancel == true)
                    {
                        return;
                    }
                }
            }

            // && binds tighter than ||, so this block runs for FloatingOnly, or for
            // BindedControlEnabled only while DesignMode is true.
            if (style == CellMatrixStyle.FloatingOnly || style == CellMatrixStyle.BindedControlEnabled && DesignMode == true)
            {
                // Any key pressed with Ctrl returns here, so Ctrl combinations other than X, C and
                // V do nothing and never reach the Space or edit-start checks.
                if (e.Control == true)
                {
                    if (e.KeyCode == Keys.X)
                    {
                        DoCut(CellMatrixSelectedRegionType.SelectedColumnRow);
                    }
                    if (e.KeyCode == Keys.C)
                    {
                        DoCopy(CellMatrixSelectedRegionType.SelectedColumnRow);
                    }
                    if (e.KeyCode == Keys.V)
                    {
                        DoPaste(CellMatrixSelectedRegionType.SelectedColumnRow);
                    }
                    return;
                }
                // Escape ends a pending cut or copy, if one is active, and always stops handling
                // there.
                if (e.KeyCode == Keys.Escape)
                {
                    if (isCutting == true || isCopying == true)
                    {
                        DoEndCutCopy();
                    }
                    return;
                }
                if (e.KeyCode == Keys.Delete && selectedCell != null)
                {
                    DoDeleteCells();
                    return;
                }
                // Return has no early exit. After editing begins on the existing or newly created
                // cell, control continues to the input-character and Space checks below.
                if (e.KeyCode == Keys.Return)
                {
                    selectedCell = GetCellInMouseDownRegion();
                    if (selectedCell == null)
                    {
                        selectedCell = CreateCell();
                    }
                    BeginEditSelectedCell(true);
                }
                // A printable key first makes sure a cell exists under the mouse-down region, then
                // raises the selection-changed notification, opens the editor and replays the key
                // with DoKeyDown so the typed character reaches the editor.
                if (SharedCommon.IsValidInputChar(e.KeyCode))
                {
                    selectedCell = GetCellInMouseDownRegion();
                    if (selectedCell == null)
                    {
                        selectedCell = CreateCell();
                    }
                    OnSelectedCellChanged();
                    BeginEditSelectedCell(true);
                    DoKeyDown(e);
                }
            }


            // Space toggles the checked state in every style, including BindedControlEnabled at
            // run time, unless the FloatingOnly cancel or the Ctrl path returned earlier.
            if (e.KeyCode == Keys.Space)
            {
                DoCellCheckedChange();
            }

            // Bound-control editing is started from the keyboard only outside design mode, or when
            // there is no Site at all.
            if (style == CellMatrixStyle.BindedControlEnabled)
            {
                if (Site != null)
                {
                    if (Site.DesignMode == false)
                    {
                        DoCellMatrixKeyDownBeginEditSelectedCell(e);
                    }
                }
                else
                {
                    DoCellMatrixKeyDownBeginEditSelectedCell(e);
                }
            }
        }


    #region Protected and Disposing methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls skip the managed cleanup, but base.Dispose is
            // still reached on every call.
            if (disposed == false)
            {
                if (disposing == true)
                {
                    // Drops references to arrays, cursors, bound headers and tracked cells so they
                    // no longer keep those objects alive through this control.
                    fontStyleArray = null;

                    cellCursor = null;
                    dragCopyCursor = null;
                    cellArray = null;
                    cellStyleArray = null;
                    bindedRow = null;
                    bindedColumn = null;
                    arrayPen = null;
                    contextMenu = null;
                    highLightedCell = null;
                    modifyingCell = null;
                    previousSelectedCell = null;
                    selectedCell = null;
                    selectedCellStyle = null;

                    if (cutCopyRegionBorderRefreshTimer != null)
                    {
                        cutCopyRegionBorderRefreshTimer.Dispose();
                        cutCopyRegionBorderRefreshTimer = null;
                    }

                    if (cellBorderStyles != null)
                    {
                        cellBorderStyles.Clear();
                        cellBorderStyles = null;
                    }

                    // Cells and styles are disposed one by one before their collections, and Cells
                    // and CellStyles return null afterwards.
                    DisposeCellsAndCellStyles();

                    if (cutCopyRegionBorderRefreshTimer != null)
                    {
                        cutCopyRegionBorderRefreshTimer.Dispose();
                        cutCopyRegionBorderRefreshTimer = null;
                    }

                    if (dragMoveSourceCells != null)
                    {
                        dragMoveSourceCells.Dispose();
                        dragMoveSourceCells = null;
                    }
                    if (dragMoveSourceCellStyles != null)
                    {
                        dragMoveSourceCellStyles.Dispose();
                        dragMoveSourceCellStyles = null;
                    }

                    if (cellCursor != null)
                    {
                        cellCursor.Dispose();
                        cellCursor = null;
                    }
                    if (dragCopyCursor != null)
                    {
                        dragCopyCursor.Dispose();
                        dragCopyCursor = null;
                    }
                    if (dragMoveCursor != null)
                    {
                        dragMoveCursor.Dispose();
                        dragMoveCursor = null;
                    }

                    // The embedded editors and property controls are disposed but their fields are
                    // kept. The Focused getter still reads them through its null checks.
                    if (dateTimePicker != null)
                    {
                        dateTimePicker.Dispose();
                    }
                    if (comboBox != null)
                    {
                        comboBox.Dispose();
                    }
                    if (gridTextBox != null)
                    {
                        gridTextBox.Dispose();
                    }

                    if (gridTextBoxDataBindCaptionWidth != null)
                    {
                        gridTextBoxDataBindCaptionWidth.Dispose();
                    }

                    if (cellForm != null)
                    {
                        cellForm.Dispose();
                    }
                    if (checkBoxPropertyControl != null)
                    {
                        checkBoxPropertyControl.Dispose();
                    }
                    if (comboBoxPropertyControl != null)
                    {
                        comboBoxPropertyControl.Dispose();
                    }
                    if (gridTextBoxPropertyControl != null)
                    {
                        gridTextBoxPropertyControl.Dispose();
                    }
                    if (textBoxPropertyControl != null)
                    {
                        textBoxPropertyControl.Dispose();
                    }

                    // 取消注册的委托
                    TabKeyPressed -= CellMatrix_TabKeyPressed;

                    // 取消和本控件相关的事件
                    this.DoubleClick -= CellMatrix_DoubleClick;
                    // Unhooks the control's own handlers so the events no longer reference these
                    // methods.
                    this.KeyDown -= CellMatrix_KeyDown;
                    this.GotFocus -= CellMatrix_GotFocus;
                    this.LostFocus -= CellMatrix_LostFocus;
                    this.MouseDown -= CellMatrix_MouseDown;
                    this.MouseMove -= CellMatrix_MouseMove;
                    this.MouseUp -= CellMatrix_MouseUp;
                    this.Paint -= CellMatrix_Paint;

                    // Disposes the container created in InitializeComponent.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            // Set even when disposing is false, so a later Dispose(true) will skip the managed
            // cleanup above.
            disposed = true;

            // 调用基类的虚方法以释放资源
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cells and styles are disposed individually before each collection is disposed and its
        /// field set to null. The count checks only skip an empty loop.
        /// </summary>
        private void DisposeCellsAndCellStyles()
        {
            if (cells != null)
            {
                // 强制调用每一个实例的析构方法
                if (cells.Count > 0)
                {
                    foreach (Cell disposeCell in cells)
                    {
                        disposeCell.Dispose();
                    }
                }
                cells.Dispose();
                cells = null;
            }

            if (cellStyles != null)
            {
                // 强制调用每一个实例的析构方法
                if (cellStyles.Count > 0)
                {
                    foreach (CellStyle disposeCellStyle in cellStyles)
                    {
                        disposeCellStyle.Dispose();
                    }
                }
                cellStyles.Dispose();
                cellStyles = null;
            }
        }
    #endregion


    #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CellMatrix
            // 
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
