/*
 * Keeps a sheet control's layout, scroll state and backing DataSet in step with what is on screen.
 * Edits remove the first DataSet row whose key columns match a cell, cell style or layout-panel
 * field. Key handlers pass clipboard and Tab actions to a CellMatrix. DoLayout is the central
 * path: it sets border thickness from borderStyle, places borders, headers and zones, derives both
 * scroll bar maxima from the client area, sizes everything, and finishes with
 * DoLayoutGridLayoutPanel. The other helpers share the same state: the show flags, the two scroll
 * bars and the parallel row-header arrays. They parse grid and data-field names with regular
 * expressions, or map cell regions into sheet coordinates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OracleClient;
namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 表单类
    /// </summary>
    public partial class Sheet : ControlBase
    {
        #region "删除、插入DataRow方法"
        /// <summary>
        /// 删除单元格DataRow
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <param name="sheetID">表单标识</param>
        /// <param name="gridColumnIndex">网格列偏移量</param>
        /// <param name="gridRowIndex">网格行偏移量</param>
        /// <param name="cellZone">单元格区</param>
        /// <param name="zoneIndex">区偏移量</param>
        private void DeleteDataRowCell(Cell cell, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            // The filter matches on the cell's full range as well as its position, so a cell is
            // found only while its Range still matches the values stored when its row was written.
            int leftColumnIndex = -1;
            int rightColumnIndex = -1;
            int topRowIndex = -1;
            int bottomRowIndex = -1;
            leftColumnIndex = cell.Range.LeftColumnIndex;
            rightColumnIndex = cell.Range.RightColumnIndex;
            topRowIndex = cell.Range.TopRowIndex;
            bottomRowIndex = cell.Range.BottomRowIndex;
            // Every value is quoted inside the DataTable.Select filter, and the zone enum is cast
            // to its integer value first. If the filter matches several rows, only the first one
            // returned is removed.
            DataRow[] drs = dataSetSheet.Tables[DataAccess.DataTableCell.TableCell].Select("SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)cellZone + "' and ZoneIndex='" + zoneIndex + "' and ColumnIndexLeft='" + leftColumnIndex + "' and ColumnIndexRight='" + rightColumnIndex + "' and RowIndexTop='" + topRowIndex + "' and RowIndexBottom='" + bottomRowIndex + "'");
            if (drs.Length > 0)
            {
                // DataRow.Delete drops a newly added row at once. Any other row is only marked
                // Deleted until the DataSet accepts its changes. When nothing matches, nothing
                // happens.
                drs[0].Delete();
            }
        }
        /// <summary>
        /// 删除单元格样式DataRow
        /// </summary>
        /// <param name="cellStyle">单元格样式</param>
        /// <param name="sheetID">表单标识</param>
        /// <param name="gridColumnIndex">网格列偏移量</param>
        /// <param name="gridRowIndex">网格行偏移量</param>
        /// <param name="cellZone">单元格区</param>
        /// <param name="zoneIndex">区偏移量</param>
        private void DeleteDataRowCellStyle(CellStyle cellStyle, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            // Uses the same nine-column key as the cell delete above, but on the cell-style table,
            // with the values taken from the style's own Range.
            int leftColumnIndex = -1;
            int rightColumnIndex = -1;
            int topRowIndex = -1;
            int bottomRowIndex = -1;
            leftColumnIndex = cellStyle.Range.LeftColumnIndex;
            rightColumnIndex = cellStyle.Range.RightColumnIndex;
            topRowIndex = cellStyle.Range.TopRowIndex;
            bottomRowIndex = cellStyle.Range.BottomRowIndex;
            // The filter is built with the same string concatenation as the cell delete. The style
            // row is found only if every stored index equals the style's current range.
            DataRow[] drs = dataSetSheet.Tables[DataAccess.DataTableCellStyle.TableCellStyle].Select("SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)cellZone + "' and ZoneIndex='" + zoneIndex + "' and ColumnIndexLeft='" + leftColumnIndex + "' and ColumnIndexRight='" + rightColumnIndex + "' and RowIndexTop='" + topRowIndex + "' and RowIndexBottom='" + bottomRowIndex + "'");
            if (drs.Length > 0)
            {
                // Only the first match is deleted, so duplicate style rows with the same key leave
                // the others in place.
                drs[0].Delete();
            }
        }
        /// <summary>
        /// 删除网格布局面板列标识DataRow
        /// </summary>
        /// <param name="sheetID">表单标识</param>
        /// <param name="columnFieldIndex">列偏移量</param>
        private void DeleteDataRowLayoutPanelColumnField(int sheetID, int columnFieldIndex)
        {
            // A layout-panel column row is keyed only by sheet and column index, so it is found
            // without any range information.
            DataRow[] drs = dataSetSheet.Tables[DataAccess.DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Select("SheetID='" + sheetID + "' and ColumnFieldIndex='" + columnFieldIndex + "'");
            if (drs.Length > 0)
            {
                drs[0].Delete();
            }
        }
        /// <summary>
        /// 删除网格布局面板行标识DataRow
        /// </summary>
        /// <param name="sheetID">表单标识</param>
        /// <param name="rowFieldIndex">行偏移量</param>
        private void DeleteDataRowLayoutPanelRowField(int sheetID, int rowFieldIndex)
        {
            // Mirrors the column version for row fields. Only the first row whose index matches is
            // marked for deletion.
            DataRow[] drs = dataSetSheet.Tables[DataAccess.DataTableLayoutPanelRowField.TableLayoutPanelRowField].Select("SheetID='" + sheetID + "' and RowFieldIndex='" + rowFieldIndex + "'");
            if (drs.Length > 0)
            {
                drs[0].Delete();
            }
        }
        #endregion 方法
        #region "执行剪贴板操作方法"
        /// <summary>
        /// 执行左上角剪贴板操作
        /// </summary>
        /// <param name="e">按键事件参数</param>
        /// <param name="cellMatrix">阵列</param>
        private void DoCornerClippboardOperation(CellMatrix cellMatrix, KeyEventArgs e)
        {
            // With Ctrl held, X, C and V act on the whole matrix. Without Ctrl, only Escape is
            // handled. Ctrl+Escape therefore does nothing.
            if (e.Control == true)
            {
                // Clipboard actions apply only to a NormalFrame matrix, or to a
                // BindedControlEnabled matrix while the control is in design mode. Any other style
                // ignores these keys.
                if (cellMatrix.CellMatrixStyle == CellMatrixStyle.NormalFrame || (cellMatrix.CellMatrixStyle == CellMatrixStyle.BindedControlEnabled && this.DesignMode == true))
                {
                    if (e.KeyCode == Keys.X)
                    {
                        cellMatrix.DoCut(CellMatrixSelectedRegionType.EntireCellMatrix);
                    }
                    if (e.KeyCode == Keys.C)
                    {
                        cellMatrix.DoCopy(CellMatrixSelectedRegionType.EntireCellMatrix);
                    }
                    if (e.KeyCode == Keys.V)
                    {
                        cellMatrix.DoPaste(CellMatrixSelectedRegionType.EntireCellMatrix);
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (cellMatrix.CellMatrixStyle == CellMatrixStyle.NormalFrame || (cellMatrix.CellMatrixStyle == CellMatrixStyle.BindedControlEnabled && this.DesignMode == true))
                    {
                        // The matrix ends cut or copy mode only if one of them is in progress.
                        // Escape on an idle matrix changes nothing.
                        if (cellMatrix.isCutting == true || cellMatrix.isCopying == true)
                        {
                            cellMatrix.DoEndCutCopy();
                        }
                    }
                }
            }
        }
        #endregion 方法
        #region "布局方法"
        /// <summary>
        /// 布局方法
        /// </summary>
        private void DoLayout()
        {
            // Border thickness is 2 for Fixed3D, 1 for FixedSingle and 0 for None. The rest of the
            // method reads these two fields, so this switch must run first.
            switch (borderStyle)
            {
                case BorderStyle.Fixed3D:
                    horizontalBorderHeight = 2;
                    verticalBorderWidth = 2;
                    break;
                case BorderStyle.FixedSingle:
                    horizontalBorderHeight = 1;
                    verticalBorderWidth = 1;
                    break;
                case BorderStyle.None:
                    horizontalBorderHeight = 0;
                    verticalBorderWidth = 0;
                    break;
            }
            // The four border strips run the full control edges. The left and right strips take
            // horizontalBorderHeight as their width, and the top and bottom strips take
            // verticalBorderWidth as their height.
            bottomBorder.Left = 0;
            bottomBorder.Top = this.Height - verticalBorderWidth;
            bottomBorder.Width = this.Width;
            bottomBorder.Height = verticalBorderWidth;
            leftBorder.Left = 0;
            leftBorder.Top = 0;
            leftBorder.Width = horizontalBorderHeight;
            leftBorder.Height = this.Height;
            rightBorder.Left = this.Width - horizontalBorderHeight;
            rightBorder.Top = 0;
            rightBorder.Width = horizontalBorderHeight;
            rightBorder.Height = this.Height;
            topBorder.Left = 0;
            topBorder.Top = 0;
            topBorder.Width = this.Width;
            topBorder.Height = verticalBorderWidth;
            // The square between the two scroll bars sits inside the border, against the right and
            // bottom edges. It is given the scroll bars' thickness further down.
            bottomRightCorner.Left = this.Width - vScrollBar.Width - verticalBorderWidth;
            bottomRightCorner.Top = this.Height - hScrollBar.Height - horizontalBorderHeight;
            corner.Top = horizontalBorderHeight;
            corner.Left = verticalBorderWidth;
            columnHeader.Top = verticalBorderWidth;
            // The row header column is reserved when row headers are shown or the control is in
            // design mode. Otherwise the column header starts right after the left border.
            columnHeader.Left = (showRowHeader || this.DesignMode == true ? reportHeaderRowHeader.Width : 0) + verticalBorderWidth;
            reportHeaderRowHeader.Left = verticalBorderWidth;
            pageHeaderRowHeader.Left = verticalBorderWidth;
            gridLayoutPanelRowHeader.Left = verticalBorderWidth;
            pageFooterRowHeader.Left = verticalBorderWidth;
            reportFooterRowHeader.Left = verticalBorderWidth;
            hScrollBar.Left = verticalBorderWidth;
            hScrollBar.Top = this.Height - hScrollBar.Height - horizontalBorderHeight;
            vScrollBar.Top = horizontalBorderHeight;
            vScrollBar.Left = this.Width - vScrollBar.Width - verticalBorderWidth;
            bottomRightCorner.Width = vScrollBar.Width;
            bottomRightCorner.Height = hScrollBar.Height;
            // Each zone starts just right of its row header, or at the row header's own left when
            // headers are hidden. The grid layout panel's Left set here is replaced later by
            // DoLayoutGridLayoutPanel.
            reportHeader.Left = reportHeaderRowHeader.Left + (showRowHeader || this.DesignMode == true ? reportHeaderRowHeader.Width : 0);
            pageHeader.Left = pageHeaderRowHeader.Left + (showRowHeader || this.DesignMode == true ? pageHeaderRowHeader.Width : 0);
            gridLayoutPanel.Left = gridLayoutPanelRowHeader.Left + (showRowHeader || this.DesignMode == true ? gridLayoutPanelRowHeader.Width : 0);
            pageFooter.Left = pageFooterRowHeader.Left + (showRowHeader || this.DesignMode == true ? pageFooterRowHeader.Width : 0);
            reportFooter.Left = reportFooterRowHeader.Left + (showRowHeader || this.DesignMode == true ? reportFooterRowHeader.Width : 0);
            // The client width depends on vScrollBar.Visible, and the height depends on
            // hScrollBar.Maximum. The first pass can therefore use stale scroll bar state.
            hScrollBar.Maximum = GetHScrollMaxValue(GetSheetClientRectWidth());
            vScrollBar.Maximum = GetVScrollMaxValue(GetSheetClientRectHeight());
            hScrollBar.Visible = (hScrollBar.Maximum > 0 ? true : false);
            vScrollBar.Visible = (vScrollBar.Maximum > 0 ? true : false);
            // The second pass repeats the calculation using the visibility just set. This lets one
            // bar appearing shrink the other axis enough to require the other bar too.
            hScrollBar.Maximum = GetHScrollMaxValue(GetSheetClientRectWidth());
            vScrollBar.Maximum = GetVScrollMaxValue(GetSheetClientRectHeight());
            hScrollBar.Visible = (hScrollBar.Maximum > 0 ? true : false);
            vScrollBar.Visible = (vScrollBar.Maximum > 0 ? true : false);
            // The row header steps run after the maxima are final because they read
            // vScrollBar.Value, and the Value depends on the new Maximum.
            SetRowHeaderHeight();
            SetRowHeaderScrollContext();
            SetRowHeaderVisibleRegion(vScrollBar.Value);
            SetRowHeaderTop(vScrollBar.Value);
            SetCellMatrixLocationSize();
            SetGridLayoutPanelLocationSize();
            // The corner filler is shown only when both scroll bars are needed. Otherwise there is
            // no gap between them to cover.
            if (hScrollBar.Maximum > 0 && vScrollBar.Maximum > 0)
            {
                bottomRightCorner.Visible = true;
            }
            else
            {
                bottomRightCorner.Visible = false;
            }
            // The hard-coded 4, 2 and 0 are twice the border thickness. For example, Height 300
            // with a 17-pixel horizontal bar and Fixed3D gives a vertical bar height of 300 - 17 -
            // 4 = 279.
            if (hScrollBar.Maximum > 0)
            {
                hScrollBar.BringToFront();
                switch (borderStyle)
                {
                    case BorderStyle.Fixed3D:
                        vScrollBar.Height = this.Height - hScrollBar.Height - 4;
                        break;
                    case BorderStyle.FixedSingle:
                        vScrollBar.Height = this.Height - hScrollBar.Height - 2;
                        break;
                    case BorderStyle.None:
                        vScrollBar.Height = this.Height - hScrollBar.Height - 0;
                        break;
                }
            }
            else
            {
                switch (borderStyle)
                {
                    case BorderStyle.Fixed3D:
                        vScrollBar.Height = this.Height - 4;
                        break;
                    case BorderStyle.FixedSingle:
                        vScrollBar.Height = this.Height - 2;
                        break;
                    case BorderStyle.None:
                        vScrollBar.Height = this.Height - 0;
                        break;
                }
            }
            // The column header spans the width left after the row header (when reserved), the
            // vertical bar (when needed) and both borders. For example, Width 400, RowHeaderWidth
            // 40, a 17-pixel bar and FixedSingle give 400 - 40 - 17 - 2 = 341.
            if (vScrollBar.Maximum > 0)
            {
                vScrollBar.BringToFront();
                switch (borderStyle)
                {
                    case BorderStyle.Fixed3D:
                        hScrollBar.Width = this.Width - vScrollBar.Width - 4;
                        columnHeader.Width = this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - vScrollBar.Width - 4;
                        break;
                    case BorderStyle.FixedSingle:
                        hScrollBar.Width = this.Width - vScrollBar.Width - 2;
                        columnHeader.Width = this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - vScrollBar.Width - 2;
                        break;
                    case BorderStyle.None:
                        hScrollBar.Width = this.Width - vScrollBar.Width - 0;
                        columnHeader.Width = this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - vScrollBar.Width - 0;
                        break;
                }
            }
            else
            {
                switch (borderStyle)
                {
                    case BorderStyle.Fixed3D:
                        hScrollBar.Width = this.Width - 4;
                        columnHeader.Width = this .Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - 4;
                        break;
                    case BorderStyle.FixedSingle:
                        hScrollBar.Width = this.Width - 2;
                        columnHeader.Width = this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - 2;
                        break;
                    case BorderStyle.None:
                        hScrollBar.Width = this.Width;
                        columnHeader.Width = this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - 0;
                        break;
                }
            }
            // All four non-grid zones take the column header's width, so they line up with it
            // horizontally.
            reportHeader.Width = columnHeader.Width;
            pageHeader.Width = reportHeader.Width;
            pageFooter.Width = reportHeader.Width;
            reportFooter.Width = reportHeader.Width;
            DoLayoutGridLayoutPanel();
        }
        /// <summary>
        /// 重新布局网格布局面板方法
        /// </summary>
        private void DoLayoutGridLayoutPanel()
        {
            // The panel is shifted left by the left offset of the leftmost visible column, so
            // scrolling right moves the whole panel left. The extra pixel matches the extra pixel
            // added to its width.
            gridLayoutPanel.Left = (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) + 1 - (int)columnHeader.Fields.FieldLeft(columnHeader.LeftMostVisibleFieldIndex);
            gridLayoutPanel.Top = gridLayoutPanelRowHeader.Top;
            // The width covers every column field plus one pixel, whatever is currently scrolled
            // into view.
            gridLayoutPanel.Width = (int)columnHeader.Fields.TotalFieldWidth() + 1;
        }
        /// <summary>
        /// 执行Sheet的Tab键的操作方法
        /// </summary>
        /// <param name="cellMatrix">阵列</param>
        /// <param name="e">按键事件参数</param>
        private void DoSheetTabKeyPressed(CellMatrix cellMatrix, KeyEventArgs e)
        {
            // Shift+Tab selects the cell with the highest tab index, and plain Tab selects the one
            // with the lowest. Either way the chosen cell is selected and put into edit mode right
            // away.
            if (e.Shift == true)
            {
                cellMatrix.SelectedCell = cellMatrix.GetMaxTabIndexCell();
            }
            else
            {
                cellMatrix.SelectedCell = cellMatrix.GetMinTabIndexCell();
            }
            cellMatrix.SetSelectedRegion(cellMatrix.SelectedCell, true);
            cellMatrix.BeginEditSelectedCell(true);
        }
        #endregion 方法
        #region "获取Sheet方法"
        /// <summary>
        /// 获取Cell的Region(CellMatrix内部坐标系)
        /// </summary>
        /// <param name="zone">区种类</param>
        /// <param name="cell">单元格</param>
        private RectangleF GetCellRegion(SheetZone zone, Cell cell)
        {
            // Only report header cells are resolved. For any other zone, or a cell not in the
            // report header's Cells, the result is the empty RectangleF with every field zero.
            RectangleF rectFCellRegion = new RectangleF();
            if (zone == SheetZone.ReportHeader && reportHeader.Cells.Contains(cell) == true)
            {
                int columnIndex1 = 0;
                int columnIndex2 = 0;
                int rowIndex1 = 0;
                int rowIndex2 = 0;
                columnIndex1 = cell.Range.LeftColumnIndex;
                columnIndex2 = cell.Range.RightColumnIndex;
                rowIndex1 = cell.Range.TopRowIndex;
                rowIndex2 = cell.Range.BottomRowIndex;
                // X and Y are measured from the leftmost and topmost visible fields to the cell's
                // first column and row. Width and Height span the cell's whole merged range.
                rectFCellRegion.X = reportHeader.BindedColumn.Fields.FieldLeft(reportHeader.BindedColumn.LeftMostVisibleFieldIndex, columnIndex1);
                rectFCellRegion.Width = reportHeader.BindedColumn.Fields.FieldWidth(columnIndex1, columnIndex2);
                rectFCellRegion.Y = reportHeader.BindedRow.Fields.FieldTop(reportHeader.BindedRow.TopMostVisibleFieldIndex, rowIndex1);
                rectFCellRegion.Height = reportHeader.BindedRow.Fields.FieldHeight(rowIndex1, rowIndex2);
                // The report header's own Left and Top are always added, which turns matrix
                // coordinates into sheet coordinates.
                rectFCellRegion.X = rectFCellRegion.X + reportHeader.Left;
                rectFCellRegion.Y = rectFCellRegion.Y + reportHeader.Top;
            }
            return rectFCellRegion;
        }
        /// <summary>
        /// 设置DataSetGrid
        /// </summary>
        private void GetDataSetGrid()
        {
            // One grid table is added per definition row, in row order. A missing definition table
            // or an empty one adds nothing.
            if (dataSetSheet.Tables[DataAccess.DataTableGridDefinition.TableGridDefinition] != null)
            {
                if (dataSetSheet.Tables[DataAccess.DataTableGridDefinition.TableGridDefinition].Rows.Count > 0)
                {
                    for (int i = 0; i < dataSetSheet.Tables[DataAccess.DataTableGridDefinition.TableGridDefinition].Rows.Count; i++)
                    {
                        string gridName = dataSetSheet.Tables[DataAccess.DataTableGridDefinition.TableGridDefinition].Rows[i]["GridName"].ToString();
                        AddDataTableGrid(gridName);
                    }
                }
            }
        }
        /// <summary>
        /// 从网格名获取网格的列偏移量
        /// </summary>
        /// <param name="gridName">网格名</param>
        private int GetGridColumnIndexFromGridName(string gridName)
        {
            int columnIndex = 0;
            // The prefix is inserted into the pattern as a regular expression, not as literal
            // text. The rest of the name is then cut at the matched text's length, counted from
            // the start of the name.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(prefix + "[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Match regexMatch = regex.Match(gridName);
            if (regexMatch.Length > 0)
            {
                string temp = gridName.Substring(regexMatch.Value.Length, gridName.Length - regexMatch.Value.Length);
                regex = new System.Text.RegularExpressions.Regex("[A-Z]+", System.Text.RegularExpressions.RegexOptions.Compiled);
                // The first run of capital letters after the prefix-and-digits part is converted
                // by AlhpabetToIndex. One is subtracted afterwards, so a result of 1 becomes index
                // 0.
                columnIndex = GarveVik.WinFormCtl.Shared.SharedCommon.AlhpabetToIndex(regex.Match(temp).Value);
            }
            // If the name does not match the pattern, columnIndex stays 0 and the method returns
            // -1.
            return columnIndex - 1;
        }
        /// <summary>
        /// 从网格名获取网格的行偏移量
        /// </summary>
        /// <param name="gridName">网格名</param>
        private int GetGridRowIndexFromGridName(string gridName)
        {
            int rowIndex = 0;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(prefix + "[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Match regexMatch = regex.Match(gridName);
            if (regexMatch.Length > 0)
            {
                // The remainder is cut the same way as in the column version. The row number is
                // the first digit run found in it.
                string temp = gridName.Substring(regexMatch.Value.Length, gridName.Length - regexMatch.Value.Length);
                regex = new System.Text.RegularExpressions.Regex("[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
                // Given a name made of the prefix, then "3AB12", the remainder is "AB12" and the
                // row is 12 - 1 = 11. A remainder with no digits makes Convert.ToInt32 throw a
                // FormatException on the empty match.
                rowIndex = Convert.ToInt32(regex.Match(temp).Value);
            }
            // A name that does not match the pattern returns -1.
            return rowIndex - 1;
        }
        /// <summary>
        /// 根据数据字段名获取列或行偏移量
        /// </summary>
        /// <param name="dataFieldName">数据字段名</param>
        private static int GetFieldIndexFromDataFieldName(string dataFieldName)
        {
            int index = 0;
            // The first digit run divides the name. Everything after it is treated as a letter
            // index, so for "Col12XY" the text "XY" is converted and one is subtracted from the
            // result.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Match regexMatch = regex.Match(dataFieldName);
            if (regexMatch.Length > 0)
            {
                int len = dataFieldName.Length;
                int len2 = regexMatch.Value.Length;
                int startIndex = dataFieldName.IndexOf(regexMatch.Value);
                index = GarveVik.WinFormCtl.Shared.SharedCommon.AlhpabetToIndex(dataFieldName.Substring(startIndex + len2, len - len2 - startIndex));
            }
            // A name with no digits leaves index at 0, so the method returns -1.
            return index - 1;
        }
        /// <summary>
        /// 获取水平滚动条最大值
        /// </summary>
        /// <param name="desiredWidth">可用宽</param>
        private int GetHScrollMaxValue(int desiredWidth)
        {
            // Works backward from the last column, summing only the widths of columns that are not
            // hidden. It finds the column at which the total first reaches desiredWidth.
            int hScrollMaxValue1 = 0;
            float widthOfEmptyColumns = 0;
            float totalWidthThreshold = 0;
            int hScrollMaxCloumnIndex = -1;
            for (int columnIndex = columnHeader.Fields.Count - 1; columnIndex >= 0; columnIndex--)
            {
                if (columnHeader.Fields[columnIndex].Hide == false)
                {
                    widthOfEmptyColumns = totalWidthThreshold;
                    totalWidthThreshold = totalWidthThreshold + columnHeader.Fields[columnIndex].Width;
                    // With widths 100, 100, 100, 100 and desiredWidth 250, the totals are 100,
                    // 200, then 300 at column 1, where the previous total of 200 was still below
                    // 250. Column 1 is chosen.
                    if (totalWidthThreshold >= desiredWidth && widthOfEmptyColumns < desiredWidth)
                    {
                        hScrollMaxCloumnIndex = columnIndex;
                        break;
                    }
                }
            }
            if (hScrollMaxCloumnIndex >= 0)
            {
                // This counts up from column 0, hidden columns included, and returns the chosen
                // index plus one. The example above gives 2.
                for (int columnIndex = 0; columnIndex < columnHeader.Fields.Count; columnIndex++)
                {
                    hScrollMaxValue1++;
                    if (columnIndex == hScrollMaxCloumnIndex)
                    {
                        return hScrollMaxValue1;
                    }
                }
            }
            // The result is 0 when all visible columns fit within desiredWidth, or when
            // desiredWidth is 0 or less. A 0 is what DoLayout uses to hide the bar.
            return 0;
        }
        /// <summary>
        /// 使单元格可视
        /// </summary>
        /// <param name="rectSheetVisibleRegion">表单可视区</param>
        /// <param name="rectCellRegion">单元格区</param>
        private int GetHScrollValue(RectangleF rectSheetVisibleRegion, RectangleF rectCellRegion)
        {
            double oldDistanceLeft = 0;
            double oldDistanceRight = 0;
            double distanceLeft = 0;
            double distanceRight = 0;
            double newDistanceLeft = 0;
            double newDistanceRight = 0;
            float columnWidth = 0;
            bool hasFit = false;
            int hScrollValue = hScrollBar.Value;
            // Each distance is the square of the gap between the cell edge and the matching edge
            // of the visible area. Later steps subtract a run of column widths from each gap
            // before squaring, so the search looks for the scroll step whose width best equals the
            // gaps.
            oldDistanceLeft = Math.Pow(Math.Abs(rectCellRegion.X - rectSheetVisibleRegion.X), 2);
            oldDistanceRight = Math.Pow(Math.Abs((rectCellRegion.X + rectCellRegion.Width) - (rectSheetVisibleRegion.X + rectSheetVisibleRegion.Width)), 2);
            distanceLeft = oldDistanceLeft;
            distanceRight = oldDistanceRight;
            // If the cell starts left of the visible area, the search steps backward from the
            // current scroll value.
            if (rectCellRegion.X < rectSheetVisibleRegion.X)
            {
                for (int iIndex = hScrollBar.Value; iIndex >= 0; iIndex--)
                {
                    columnWidth = columnHeader.Fields.FieldWidth(iIndex, hScrollBar.Value);
                    newDistanceLeft = Math.Pow((Math.Abs(rectSheetVisibleRegion.X - rectCellRegion.X)) - columnWidth, 2);
                    newDistanceRight = Math.Pow((Math.Abs((rectSheetVisibleRegion.X + rectSheetVisibleRegion.Width) - (rectCellRegion.X + rectCellRegion.Width))) - columnWidth, 2);
                    // The search stops at the first step where the summed squares grow. For two
                    // gaps of 150 and cumulative widths of 100, 200 and 300, the sums are 5000,
                    // 5000 and then 45000, so it stops at the third step.
                    if ((newDistanceLeft + newDistanceRight) > (distanceLeft + distanceRight))
                    {
                        // One step before the worsening index is returned, clamped at 0. If the
                        // sum never grows down to index 0, the method returns 0.
                        if (iIndex > 0)
                        {
                            hScrollValue = iIndex - 1;
                        }
                        else
                        {
                            hScrollValue = 0;
                        }
                        hasFit = true;
                        break;
                    }
                    distanceLeft = newDistanceLeft;
                    distanceRight = newDistanceRight;
                }
                if (hasFit == true)
                {
                    return hScrollValue;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // If the cell starts inside the visible area but ends past its right edge, the
                // search steps forward up to the bar's Maximum.
                if (rectCellRegion.X >= rectSheetVisibleRegion.X && (rectCellRegion.X + rectCellRegion.Width) > (rectSheetVisibleRegion.X + rectSheetVisibleRegion.Width))
                {
                    for (int iIndex = hScrollBar.Value; iIndex < hScrollBar.Maximum; iIndex++)
                    {
                        columnWidth = columnHeader.Fields.FieldWidth(hScrollBar.Value, iIndex);
                        newDistanceLeft = Math.Pow((Math.Abs(rectSheetVisibleRegion.X - rectCellRegion.X)) - columnWidth, 2);
                        newDistanceRight = Math.Pow((Math.Abs((rectSheetVisibleRegion.X + rectSheetVisibleRegion.Width) - (rectCellRegion.X + rectCellRegion.Width))) - columnWidth, 2);
                        if ((newDistanceLeft + newDistanceRight) > (distanceLeft + distanceRight))
                        {
                            hScrollValue = iIndex;
                            hasFit = true;
                            break;
                        }
                        distanceLeft = newDistanceLeft;
                        distanceRight = newDistanceRight;
                    }
                    if (hasFit == true)
                    {
                        return hScrollValue;
                    }
                    else
                    {
                        // If no step makes the sum grow, the bar is pushed to its Maximum.
                        return hScrollBar.Maximum;
                    }
                }
            }
            // A cell that already fits horizontally leaves the scroll value unchanged.
            return hScrollBar.Value;
        }
        /// <summary>
        /// 使Cell可视
        /// </summary>
        /// <param name="maxValue">最大值</param>
        private int GetHScrollValue(int maxValue)
        {
            // count always equals iIndex. The method therefore returns LeftMostVisibleFieldIndex
            // when it is a valid field index and no more than maxValue. For example, 3 with
            // maxValue 5 gives 3, while 7 with maxValue 5 gives 5.
            int count = 0;
            for (int iIndex = 0; iIndex < columnHeader.Fields.Count; iIndex++)
            {
                if (iIndex == columnHeader.LeftMostVisibleFieldIndex)
                {
                    if (count <= maxValue)
                    {
                        return count;
                    }
                }
                count++;
            }
            return maxValue;
        }
        /// <summary>
        /// 获取下一张可视的其它区的行首列
        /// </summary>
        /// <param name="currentIndex">当前行首列偏移量</param>
        private RowHeader GetNextVisibleRowHeader(int currentIndex)
        {
            // rowHeaderVisibleArray is indexed by the same positions as rowHeaderArray, so it must
            // be at least as long. The method returns null when no later row header is visible.
            for (int rowHeaderIndex = currentIndex + 1; rowHeaderIndex < rowHeaderArray.Length; rowHeaderIndex++)
            {
                if (rowHeaderVisibleArray[rowHeaderIndex] == true)
                {
                    return rowHeaderArray[rowHeaderIndex];
                }
            }
            return null;
        }
        /// <summary>
        /// 从数据字段名获取单元格标识
        /// </summary>
        /// <param name="dataFieldName">数据字段名</param>
        private static string GetPrefixFromDataFieldName(string dataFieldName)
        {
            string prefix1 = "";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Match regexMatch = regex.Match(dataFieldName);
            if (regexMatch.Length > 0)
            {
                prefix1 = dataFieldName.Substring(0, dataFieldName.IndexOf(regexMatch.Value));
            }
            return prefix1;
        }
        /// <summary>
        /// 获取上一张可视的其它区的行首列
        /// </summary>
        /// <param name="currentIndex">当前行首列偏移量</param>
        private RowHeader GetPreviousVisibleRowHeader(int currentIndex)
        {
            // Scans earlier positions only. The method returns null when currentIndex is 0 or no
            // earlier row header is visible.
            for (int rowHeaderIndex = currentIndex - 1; rowHeaderIndex >= 0; rowHeaderIndex--)
            {
                if (rowHeaderVisibleArray[rowHeaderIndex] == true)
                {
                    return rowHeaderArray[rowHeaderIndex];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取上一张可视的上下文处理器
        /// </summary>
        /// <param name="currentIndex">当前行首列偏移量</param>
        private SheetRowHeaderVerticalScrollContext GetPreviousVisibleVerticalScrollContext(int currentIndex)
        {
            // Uses the same visibility scan as GetPreviousVisibleRowHeader, but returns the scroll
            // context at that position. This depends on verticalScrollContextArray sharing the row
            // headers' indices.
            for (int rowHeaderIndex = currentIndex - 1; rowHeaderIndex >= 0; rowHeaderIndex--)
            {
                if (rowHeaderVisibleArray[rowHeaderIndex] == true)
                {
                    return verticalScrollContextArray[rowHeaderIndex];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取Sheet Client区的高度
        /// </summary>
        private int GetSheetClientRectHeight()
        {
            // The horizontal bar is counted whenever its Maximum is above 0, whether or not it is
            // currently Visible. For example, Height 300, a 20-pixel column header and a 17-pixel
            // bar give 263.
            return this.Height - (showColumnHeader || this.DesignMode == true ? ColumnHeaderHeight : 0) - (hScrollBar.Maximum > 0 ? hScrollBar.Height : 0);
        }
        /// <summary>
        /// 获取Sheet Client区的宽度
        /// </summary>
        private int GetSheetClientRectWidth()
        {
            // The vertical bar is counted only when Visible is true. This is why DoLayout repeats
            // the maxima calculation after it sets visibility.
            return this.Width - (showRowHeader || this.DesignMode == true ? RowHeaderWidth : 0) - (vScrollBar.Visible ? vScrollBar.Width : 0);
        }
        /// <summary>
        /// 获取所有行首列总数
        /// </summary>
        private int GetTotalRowFieldCount()
        {
            int count = 0;
            // All five zones are counted whether or not they are shown.
            count = count + reportHeaderRowHeader.Fields.Count;
            count = count + pageHeaderRowHeader.Fields.Count;
            count = count + gridLayoutPanelRowHeader.Fields.Count;
            count = count + pageFooterRowHeader.Fields.Count;
            count = count + reportFooterRowHeader.Fields.Count;
            return count;
        }
        /// <summary>
        /// 获取所有可视的行标题总高
        /// </summary>
        private float GetTotalVisibleRowHeaderHeight()
        {
            float height = 0.0f;
            // Only zones whose show flag is set add their height. The vertical maximum compares
            // this total against the available height.
            if (showReportHeader == true)
            {
                height = height + reportHeaderRowHeader.Fields.TotalFieldHeight();
            }
            if (showPageHeader == true)
            {
                height = height + pageHeaderRowHeader.Fields.TotalFieldHeight();
            }
            if (showGridLayoutPanel == true)
            {
                height = height + gridLayoutPanelRowHeader.Fields.TotalFieldHeight();
            }
            if (showPageFooter == true)
            {
                height = height + pageFooterRowHeader.Fields.TotalFieldHeight();
            }
            if (showReportFooter == true)
            {
                height = height + reportFooterRowHeader.Fields.TotalFieldHeight();
            }
            return height;
        }
        /// <summary>
        /// 获取垂直滚动条最大值
        /// </summary>
        /// <param name="desiredHeight">可用高</param>
        private int GetVScrollMaxValue(int desiredHeight)
        {
            // The running total starts at 1, not 0, so one extra pixel is counted before any field
            // height is added.
            float totalHeightThreshold = 1;
            float emptyHeight = 0;
            // If all shown rows fit within desiredHeight, no vertical scrolling is needed and 0 is
            // returned.
            if (GetTotalVisibleRowHeaderHeight() < desiredHeight)
            {
                return 0;
            }
            // Within each zone the fields are walked from last to first, and the zones in the
            // order report header, page header, grid panel, page footer, report footer. Fields are
            // counted here whether or not their zone is shown. With five 20-pixel report header
            // fields and desiredHeight 50, the totals are 21, 41 and 61, so index 2 is chosen.
            for (int index = reportHeaderRowHeader.Fields.Count - 1; index >= 0; index--)
            {
                emptyHeight = totalHeightThreshold;
                totalHeightThreshold = totalHeightThreshold + reportHeaderRowHeader.Fields[index].Height;
                if (emptyHeight <= desiredHeight && totalHeightThreshold > desiredHeight)
                {
                    return GetVScrollMaxValueFinalProcess(reportHeaderRowHeader, index);
                }
            }
            for (int index = pageHeaderRowHeader.Fields.Count - 1; index >= 0; index--)
            {
                emptyHeight = totalHeightThreshold;
                totalHeightThreshold = totalHeightThreshold + pageHeaderRowHeader.Fields[index].Height;
                if (emptyHeight <= desiredHeight && totalHeightThreshold > desiredHeight)
                {
                    return GetVScrollMaxValueFinalProcess(pageHeaderRowHeader, index);
                }
            }
            for (int index = gridLayoutPanelRowHeader.Fields.Count - 1; index >= 0; index--)
            {
                emptyHeight = totalHeightThreshold;
                totalHeightThreshold = totalHeightThreshold + gridLayoutPanelRowHeader.Fields[index].Height;
                if (emptyHeight <= desiredHeight && totalHeightThreshold > desiredHeight)
                {
                    return GetVScrollMaxValueFinalProcess(gridLayoutPanelRowHeader, index);
                }
            }
            for (int index = pageFooterRowHeader.Fields.Count - 1; index >= 0; index--)
            {
                emptyHeight = totalHeightThreshold;
                totalHeightThreshold = totalHeightThreshold + pageFooterRowHeader.Fields[index].Height;
                if (emptyHeight <= desiredHeight && totalHeightThreshold > desiredHeight)
                {
                    return GetVScrollMaxValueFinalProcess(pageFooterRowHeader, index);
                }
            }
            for (int index = reportFooterRowHeader.Fields.Count - 1; index >= 0; index--)
            {
                emptyHeight = totalHeightThreshold;
                totalHeightThreshold = totalHeightThreshold + reportFooterRowHeader.Fields[index].Height;
                if (emptyHeight <= desiredHeight && totalHeightThreshold > desiredHeight)
                {
                    return GetVScrollMaxValueFinalProcess(reportFooterRowHeader, index);
                }
            }
            // If the running total never crosses desiredHeight, the result is 0.
            return 0;
        }
        /// <summary>
        /// 垂直滚动条最大值最终处理
        /// </summary>
        /// <param name="topMostRowHeader">最上边可视行首列</param>
        /// <param name="topMostFieldIndex">最上边可视行偏移量</param>
        private int GetVScrollMaxValueFinalProcess(RowHeader topMostRowHeader, int topMostFieldIndex)
        {
            if (topMostRowHeader == reportHeaderRowHeader)
            {
                // The result is the field counts of the shown zones after the given zone, plus the
                // field index plus one. For example, footer counts of 3 and 0 (page footer
                // hidden), a grid of 10, a page header of 2 and index 4 give 3 + 0 + 10 + 2 + 5 =
                // 20.
                return (showReportFooter ? reportFooterRowHeader.Fields.Count : 0) + (showPageFooter ? pageFooterRowHeader.Fields.Count : 0) + (showGridLayoutPanel ? gridLayoutPanelRowHeader.Fields.Count : 0) + (showPageHeader ? pageHeaderRowHeader.Fields.Count : 0) + (topMostFieldIndex + 1);
            }
            else if (topMostRowHeader == pageHeaderRowHeader)
            {
                return (showReportFooter ? reportFooterRowHeader.Fields.Count : 0) + (showPageFooter ? pageFooterRowHeader.Fields.Count : 0) + (showGridLayoutPanel ? gridLayoutPanelRowHeader.Fields.Count : 0) + (topMostFieldIndex + 1);
            }
            else if (topMostRowHeader == gridLayoutPanelRowHeader)
            {
                return (showReportFooter ? reportFooterRowHeader.Fields.Count : 0) + (showPageFooter ? pageFooterRowHeader.Fields.Count : 0) + (topMostFieldIndex + 1);
            }
            else if (topMostRowHeader == pageFooterRowHeader)
            {
                return (showReportFooter ? reportFooterRowHeader.Fields.Count : 0) + (topMostFieldIndex + 1);
            }
            else if (topMostRowHeader == reportFooterRowHeader)
            {
                return (topMostFieldIndex + 1);
            }
            // A row header that is none of the five zone headers gives 0.
            return 0;
        }
        #endregion 方法
        #region "转换阵列内部坐标系到窗体"
        /// <summary>
        /// 获取CellMatrix Region(Sheet内部坐标系)
        /// </summary>
        /// <param name="zone">区种类</param>
        /// <param name="region">CellMatrix Region(CellMatrix内部坐标系)</param>
        private RectangleF GetCellMatrixRegionToSheet(SheetZone zone, CellMatrixRegion region)
        {
            RectangleF rectFCellRegion = new RectangleF();
            if (zone == SheetZone.ReportHeader)
            {
                // Uses the same column and row arithmetic as GetCellRegion, but takes an explicit
                // CellMatrixRegion instead of a cell's Range. Any zone other than the report
                // header returns the empty rectangle.
                rectFCellRegion.X = reportHeader.BindedColumn.Fields.FieldLeft(reportHeader.BindedColumn.LeftMostVisibleFieldIndex, region.LeftColumnIndex);
                rectFCellRegion.Width = reportHeader.BindedColumn.Fields.FieldWidth(region.LeftColumnIndex, region.RightColumnIndex);
                rectFCellRegion.Y = reportHeader.BindedRow.Fields.FieldTop(reportHeader.BindedRow.TopMostVisibleFieldIndex, region.TopRowIndex);
                rectFCellRegion.Height = reportHeader.BindedRow.Fields.FieldHeight(region.TopRowIndex, region.BottomRowIndex);
                // Unlike GetCellRegion, the report header's Left and Top are added only when row
                // or column headers are shown.
                rectFCellRegion.X = rectFCellRegion.X + (showRowHeader ? reportHeader.Left : 0);
                rectFCellRegion.Y = rectFCellRegion.Y + (showColumnHeader ? reportHeader.Top : 0);
            }
            return rectFCellRegion;
        }
        /// <summary>
        /// 获取Sheet Client区的Region
        /// </summary>
        private RectangleF GetVisibleRegion()
        {
            RectangleF region = new RectangleF();
            // Only the show flags are checked here, not design mode, and borders are not
            // subtracted. For example, Width 400, Height 300, headers of 40 and 20 and both
            // 17-pixel bars visible give (40, 20, 343, 263).
            if (showColumnHeader)
            {
                region.Y = ColumnHeaderHeight;
            }
            if (showRowHeader)
            {
                region.X = RowHeaderWidth;
            }
            if (vScrollBar.Visible)
            {
                region.Width = this.Width - region.X - vScrollBar.Width;
            }
            else
            {
                region.Width = this.Width - region.X;
            }
            // The height subtracts the horizontal bar only when it is Visible, unlike
            // GetSheetClientRectHeight, which tests its Maximum.
            if (hScrollBar.Visible)
            {
                region.Height = this.Height - region.Y - hScrollBar.Height;
            }
            else
            {
                region.Height = this.Height - region.Y;
            }
            return region;
        }
        #endregion
    }
}
