/*
 * Keeps the sheet's in-memory DataSet tables in step with edits made on the sheet. It handles
 * removal of a column or row field, and changes to sheet properties, field sizes, cells, cell
 * styles, layout panel fields and tree nodes. Each method builds a DataTable.Select filter from
 * the sheet ID, the grid position and the zone, then rewrites the matching rows between BeginEdit
 * and EndEdit; when nothing matches, nothing changes. The cell and cell style tables are filtered
 * on CellZone values, while the column and row field tables take the header-zone enum cast to int.
 * The deletion methods come in cell and cell-style pairs with identical shifting rules, so cell
 * rows and their style rows stay aligned only when both run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class Sheet
    {
        #region DeleteColumnField

        /// <summary>
        /// Applies a column-field deletion to the cell table for one grid position and zone index.
        /// Each matching cell spans ColumnIndexLeft to ColumnIndexRight. A cell covering only the
        /// deleted column is removed. A cell lying wholly to its right moves one column left. A
        /// span that covers the deleted column loses one column at its right edge. Cells wholly to
        /// the left keep their indexes.
        /// </summary>
        private void UpdateDataTableCellAfterDeleteColumnField(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            string strFilterSQL = "";
            DataRow[] rows;
            int iColumnIndexLeft;
            int iColumnIndexRight;

            // Values are concatenated into quoted literals of a DataTable.Select expression, so
            // this is an equality match on sheet, grid cell and zone index.
            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and ZoneIndex='" + zoneIndex + "'";
            // Chooses which CellZone values belong to the header zone. Any enum value not listed
            // adds no Zone condition, so cells of every zone at this position and zone index are
            // matched.
            switch (columnHeaderFieldZone)
            {
                // Report and page headers and footers share one column header, so deleting its
                // field affects all four zones together.
                case ColumnHeaderFieldZone.Sheet:
                    strFilterSQL = strFilterSQL + " and (Zone='" + (int)CellZone.ReportHeader + "' or Zone='" + (int)CellZone.ReportFooter + "' or Zone='" + (int)CellZone.PageHeader + "' or Zone='" + (int)CellZone.PageFooter + "')";
                    break;
                case ColumnHeaderFieldZone.GridIndex:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridIndex + "'";
                    break;
                case ColumnHeaderFieldZone.GridTree:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridTree + "'";
                    break;
                case ColumnHeaderFieldZone.GridFixedList:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridFixedList + "'";
                    break;
                case ColumnHeaderFieldZone.GridDynamicList:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridDynamicList + "'";
                    break;
            }
            // Select returns a snapshot array, so deleting or editing rows inside the loop does
            // not change the set being walked.
            rows = dataSetSheet.Tables[DataTableCell.TableCell].Select(strFilterSQL);
            for (int j = rows.Length - 1; j > -1; j--)
            {
                iColumnIndexLeft = Convert.ToInt32(rows[j]["ColumnIndexLeft"]);
                iColumnIndexRight = Convert.ToInt32(rows[j]["ColumnIndexRight"]);
                // A one-column cell on the deleted column, for example left = right = 3 when
                // deleting column 3, is marked deleted. Neither later branch can also fire for it:
                // the second needs left > 3, and the third needs right > left.
                if (iColumnIndexLeft == columnIndex && iColumnIndexRight == columnIndex)
                {
                    rows[j].Delete();
                }
                // Example: deleting column 3 turns a cell spanning 5..6 into 4..5, closing the gap
                // left by the removed column.
                if (iColumnIndexLeft > columnIndex && iColumnIndexRight > columnIndex)
                {
                    rows[j].BeginEdit();
                    rows[j]["ColumnIndexLeft"] = iColumnIndexLeft - 1;
                    rows[j]["ColumnIndexRight"] = iColumnIndexRight - 1;
                    rows[j].EndEdit();
                }
                // Shrinks a span by one from the right instead of moving its left edge. For
                // example, 2..5 becomes 2..4, and 3..5 becomes 3..4 when column 3 is deleted. The
                // right > left test keeps single-column cells, already handled above, out of this
                // case.
                if (iColumnIndexLeft <= columnIndex && iColumnIndexRight >= columnIndex && iColumnIndexRight > iColumnIndexLeft)
                {
                    rows[j].BeginEdit();
                    rows[j]["ColumnIndexRight"] = iColumnIndexRight - 1;
                    rows[j].EndEdit();
                }
            }
        }

        /// <summary>
        /// Same filter and the same three shift rules as UpdateDataTableCellAfterDeleteColumnField,
        /// applied to the cell style table so that styles keep covering the same cells after a
        /// column deletion.
        /// </summary>
        private void UpdateDataTableCellStyleAfterDeleteColumnField(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            string strFilterSQL = "";
            DataRow[] rows;
            int iColumnIndexLeft;
            int iColumnIndexRight;

            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and ZoneIndex='" + zoneIndex + "'";
            switch (columnHeaderFieldZone)
            {
                case ColumnHeaderFieldZone.Sheet:
                    strFilterSQL = strFilterSQL + " and (Zone='" + (int)CellZone.ReportHeader + "' or Zone='" + (int)CellZone.ReportFooter + "' or Zone='" + (int)CellZone.PageHeader + "' or Zone='" + (int)CellZone.PageFooter + "')";
                    break;
                case ColumnHeaderFieldZone.GridIndex:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridIndex + "'";
                    break;
                case ColumnHeaderFieldZone.GridTree:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridTree + "'";
                    break;
                case ColumnHeaderFieldZone.GridFixedList:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridFixedList + "'";
                    break;
                case ColumnHeaderFieldZone.GridDynamicList:
                    strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.GridDynamicList + "'";
                    break;
            }
            // Rows come from the cell style table rather than the cell table; the loop below
            // repeats the cell-table rules case for case.
            rows = dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Select(strFilterSQL);
            for (int j = rows.Length - 1; j > -1; j--)
            {
                iColumnIndexLeft = Convert.ToInt32(rows[j]["ColumnIndexLeft"]);
                iColumnIndexRight = Convert.ToInt32(rows[j]["ColumnIndexRight"]);
                if (iColumnIndexLeft == columnIndex && iColumnIndexRight == columnIndex)
                {
                    rows[j].Delete();
                }
                if (iColumnIndexLeft > columnIndex && iColumnIndexRight > columnIndex)
                {
                    rows[j].BeginEdit();
                    rows[j]["ColumnIndexLeft"] = iColumnIndexLeft - 1;
                    rows[j]["ColumnIndexRight"] = iColumnIndexRight - 1;
                    rows[j].EndEdit();
                }
                if (iColumnIndexLeft <= columnIndex && iColumnIndexRight >= columnIndex && iColumnIndexRight > iColumnIndexLeft)
                {
                    rows[j].BeginEdit();
                    rows[j]["ColumnIndexRight"] = iColumnIndexRight - 1;
                    rows[j].EndEdit();
                }
            }
        }

        #endregion

        #region DeleteRowField

        /// <summary>
        /// Applies a row-field deletion to the cell table for one grid position. It follows the
        /// column version's rules along the vertical axis: single-row cells on the deleted row are
        /// removed, cells below move up one row, and spanning cells lose one row at the bottom.
        /// </summary>
        private void UpdateDataTableCellAfterDeleteRowField(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
        {
            string strFilterSQL = "";
            DataRow[] rows;
            int iRowIndexTop;
            int iRowIndexBottom;

            // Unlike the column version, there is no ZoneIndex condition, so every zone index at
            // this grid position is affected.
            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "'";
            if (rowHeaderFieldZone == RowHeaderFieldZone.ReportHeader)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.ReportHeader + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.ReportFooter)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.ReportFooter + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.PageHeader)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.PageHeader + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.PageFooter)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.PageFooter + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.GridHeader)
            {
                // The grid header row band is shared by the index, tree, fixed list and dynamic
                // list zones, so all four are matched.
                strFilterSQL = strFilterSQL + " and (Zone='" + (int)CellZone.GridIndex + "' or Zone='" + (int)CellZone.GridTree + "' or Zone='" + (int)CellZone.GridFixedList + "' or Zone='" + (int)CellZone.GridDynamicList + "')";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.GridLayoutPanel || rowHeaderFieldZone == RowHeaderFieldZone.GridView)
            {
                // Layout panel and grid view rows have no cells in this table, so nothing is
                // selected or changed. Any other zone value not listed falls through with no Zone
                // condition.
                return;
            }
            rows = dataSetSheet.Tables[DataTableCell.TableCell].Select(strFilterSQL);
            for (int j = rows.Length - 1; j > -1; j--)
            {
                iRowIndexTop = Convert.ToInt32(rows[j]["RowIndexTop"]);
                iRowIndexBottom = Convert.ToInt32(rows[j]["RowIndexBottom"]);
                // A cell occupying only the deleted row, with top = bottom = rowIndex, is marked
                // deleted. The later branches need top > rowIndex or bottom > top, so they skip
                // it.
                if (iRowIndexTop == rowIndex && iRowIndexBottom == rowIndex)
                {
                    rows[j].Delete();
                }
                // Example: deleting row 2 turns a cell covering rows 4..5 into 3..4.
                if (iRowIndexTop > rowIndex && iRowIndexBottom > rowIndex)
                {
                    rows[j].BeginEdit();
                    rows[j]["RowIndexTop"] = iRowIndexTop - 1;
                    rows[j]["RowIndexBottom"] = iRowIndexBottom - 1;
                    rows[j].EndEdit();
                }
                // Example: deleting row 2 turns rows 1..3 into 1..2, and rows 2..4 into 2..3.
                if (iRowIndexTop <= rowIndex && iRowIndexBottom >= rowIndex && iRowIndexBottom > iRowIndexTop)
                {
                    rows[j].BeginEdit();
                    rows[j]["RowIndexBottom"] = iRowIndexBottom - 1;
                    rows[j].EndEdit();
                }
            }
        }

        /// <summary>
        /// Cell style counterpart of UpdateDataTableCellAfterDeleteRowField, with the same zone
        /// mapping, early return and row shifting, run against the cell style table.
        /// </summary>
        private void UpdateDataTableCellStyleAfterDeleteRowField(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
        {
            string strFilterSQL = "";
            DataRow[] rows;
            int iRowIndexTop;
            int iRowIndexBottom;

            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "'";
            if (rowHeaderFieldZone == RowHeaderFieldZone.ReportHeader)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.ReportHeader + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.ReportFooter)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.ReportFooter + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.PageHeader)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.PageHeader + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.PageFooter)
            {
                strFilterSQL = strFilterSQL + " and Zone='" + (int)CellZone.PageFooter + "'";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.GridHeader)
            {
                strFilterSQL = strFilterSQL + " and (Zone='" + (int)CellZone.GridIndex + "' or Zone='" + (int)CellZone.GridTree + "' or Zone='" + (int)CellZone.GridFixedList + "' or Zone='" + (int)CellZone.GridDynamicList + "')";
            }
            else if (rowHeaderFieldZone == RowHeaderFieldZone.GridLayoutPanel || rowHeaderFieldZone == RowHeaderFieldZone.GridView)
            {
                return;
            }
            // The layout panel and grid view early return above also leaves this table untouched.
            rows = dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Select(strFilterSQL);
            for (int j = rows.Length - 1; j > -1; j--)
            {
                iRowIndexTop = Convert.ToInt32(rows[j]["RowIndexTop"]);
                iRowIndexBottom = Convert.ToInt32(rows[j]["RowIndexBottom"]);
                if (iRowIndexTop == rowIndex && iRowIndexBottom == rowIndex)
                {
                    rows[j].Delete();
                }
                if (iRowIndexTop > rowIndex && iRowIndexBottom > rowIndex)
                {
                    rows[j].BeginEdit();
                    rows[j]["RowIndexTop"] = iRowIndexTop - 1;
                    rows[j]["RowIndexBottom"] = iRowIndexBottom - 1;
                    rows[j].EndEdit();
                }
                if (iRowIndexTop <= rowIndex && iRowIndexBottom >= rowIndex && iRowIndexBottom > iRowIndexTop)
                {
                    rows[j].BeginEdit();
                    rows[j]["RowIndexBottom"] = iRowIndexBottom - 1;
                    rows[j].EndEdit();
                }
            }
        }

        #endregion

        #region UpdateSheetProperty

        /// <summary>
        /// Copies the sheet's current property values into the single row of the sheet table. It
        /// does nothing when that table is not in the DataSet.
        /// </summary>
        private void UpdateSheetProperty()
        {
            if (dataSetSheet.Tables.Contains(DataTableSheet.TableSheet))
            {
                // Row 0 is written unconditionally below, so an empty table first gets a row from
                // AddDataRowForSheet; otherwise indexing Rows[0] would throw.
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                // All column writes are grouped in one edit, so the row's change notification
                // comes once, at EndEdit.
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0].BeginEdit();

                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"] = ID;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetIndex"] = Index;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetName"] = Name;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowColumnHeader"] = ShowColumnHeader;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowRowHeader"] = ShowRowHeader;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowGridLayoutPanel"] = ShowGridLayoutPanel;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowPageHeader"] = ShowPageHeader;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowPageFooter"] = ShowPageFooter;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowReportHeader"] = ShowReportHeader;
                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["ShowReportFooter"] = ShowReportFooter;
                // CellMatrixStyle is written only when reportHeader is set; otherwise the stored
                // value stays as it was.
                if (reportHeader != null)
                {
                    dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["CellMatrixStyle"] = ReportHeaderCellMatrixStyle;
                }

                dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateColumnFieldWidth

        /// <summary>
        /// Stores a new width on the column field row of one header column at a grid position, zone
        /// and zone index.
        /// </summary>
        private void UpdateColumnFieldWidth(int sheetID, int columnIndex, float columnWidth, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL = "";

            table = dataSetSheet.Tables[DataTableColumnField.TableColumnField];
            // Here Zone is compared with the ColumnHeaderFieldZone value itself, not with the
            // CellZone values used for cells, and the column is matched on ColumnHeaderIndex.
            strFilterSQL = "SheetID='" + sheetID + "' and ColumnHeaderIndex='" + columnIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)columnHeaderFieldZone + "' and ZoneIndex='" + zoneIndex + "'";
            rows = table.Select(strFilterSQL);
            // Only the first matching row is updated; when no field row exists, the width is not
            // saved.
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0]["Width"] = columnWidth;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateRowFieldHeight

        /// <summary>
        /// Stores a new height on the row field row of one header row. Zone is the
        /// RowHeaderFieldZone value cast to int, and there is no zone index condition. Only the
        /// first match is changed.
        /// </summary>
        private void UpdateRowFieldHeight(int sheetID, int rowIndex, float rowHeight, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL = "";

            table = dataSetSheet.Tables[DataTableRowField.TableRowField];
            strFilterSQL = "SheetID='" + sheetID + "' and RowIndex='" + rowIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)rowHeaderFieldZone + "'";
            rows = table.Select(strFilterSQL);
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0]["Height"] = rowHeight;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateCell

        /// <summary>
        /// Writes a cell's current state into its stored row. The row is found by the cell's
        /// previous range, because the range itself may have moved or been resized since it was
        /// saved.
        /// </summary>
        private void UpdateCell(Cell cell, CellRange previousRange, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL;

            int previousColumnIndexLeft = -1;
            int previousColumnIndexRight = -1;
            int previousRowIndexLeft = -1;
            int previousRowIndexRight = -1;

            // The Select filter needs the old coordinates. After the edit below, the row carries
            // the new Range values, so later lookups must use the new range.
            previousColumnIndexLeft = previousRange.LeftColumnIndex;
            previousColumnIndexRight = previousRange.RightColumnIndex;
            previousRowIndexLeft = previousRange.TopRowIndex;
            previousRowIndexRight = previousRange.BottomRowIndex;

            table = dataSetSheet.Tables[DataTableCell.TableCell];
            // Every coordinate must match exactly. A stale previousRange finds no row, and the
            // change is silently not stored.
            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)cellZone + "' and ZoneIndex='" + zoneIndex + "' and ColumnIndexLeft='" + previousColumnIndexLeft + "' and ColumnIndexRight='" + previousColumnIndexRight + "' and RowIndexTop='" + previousRowIndexLeft + "' and RowIndexBottom='" + previousRowIndexRight + "'";
            rows = table.Select(strFilterSQL);
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                // A null Tag leaves the stored Tag as it was rather than clearing it.
                if (cell.Tag != null)
                {
                    rows[0]["Tag"] = cell.Tag.ToString();
                }
                rows[0]["Text"] = cell.Text;
                rows[0]["DataBindControlTextBoxLaxLength"] = cell.TextMaxLength;
                rows[0]["FillUpVacanciesByZero"] = cell.FillUpVacanciesByZero;
                rows[0]["R1C1"] = cell.R1C1;
                rows[0]["Name"] = cell.Name;
                // The row's coordinates move to the cell's current range, so a merge or move is
                // stored in place without deleting and re-adding the row.
                rows[0]["ColumnIndexLeft"] = cell.Range.LeftColumnIndex;
                rows[0]["ColumnIndexRight"] = cell.Range.RightColumnIndex;
                rows[0]["RowIndexTop"] = cell.Range.TopRowIndex;
                rows[0]["RowIndexBottom"] = cell.Range.BottomRowIndex;
                // Colors are stored as 32-bit ARGB integers via Color.ToArgb.
                rows[0]["BackColor"] = cell.Format.BackColor.ToArgb();
                rows[0]["FontColor"] = cell.Format.FontColor.ToArgb();
                rows[0]["FontFace"] = cell.Format.FontFace;
                rows[0]["FontSize"] = cell.Format.FontSize;
                rows[0]["FontStyle"] = cell.Format.FontStyle;
                rows[0]["HAlign"] = cell.Format.HAlign;
                rows[0]["VAlign"] = cell.Format.VAlign;
                rows[0]["Locked"] = cell.Format.Locked;
                rows[0]["BindTextHAlign"] = cell.Format.BindTextHAlign;
                rows[0]["BindTextVAlign"] = cell.Format.BindTextVAlign;
                rows[0]["ScaleFontToFit"] = cell.Format.ScaleFontToFit;
                rows[0]["DataType"] = cell.DataType;
                rows[0]["Collectible"] = cell.Collectible;
                rows[0]["Compiled"] = cell.Compiled;
                rows[0]["MaxDropDownItems"] = cell.MaxDropDownItems;
                rows[0]["Visible"] = cell.Visible;
                rows[0]["Enabled"] = cell.Enabled;
                rows[0]["Type"] = cell.Type;
                rows[0]["DataBindControlComboBoxStyle"] = cell.DataBindControlComboBoxStyle;
                rows[0]["DataBindControlGridTextBoxDropDownGridWidth"] = cell.DataBindControlGridTextBoxDropDownGridWidth;
                rows[0]["DataBindControlGridTextBoxStyle"] = cell.DataBindControlGridTextBoxStyle;
                rows[0]["DataBindControlTextBoxLaxLength"] = cell.TextMaxLength;
                rows[0]["DataBindControlType"] = cell.DataBindControlType;
                rows[0]["DataBindCaption"] = cell.DataBindCaption;
                rows[0]["DataBindCaptionWidthPercentage"] = cell.DataBindCaptionWidthPercentage;
                rows[0]["FillUpVacanciesByZero"] = cell.FillUpVacanciesByZero;
                rows[0]["FilterHeader"] = cell.FilterHeader;
                rows[0]["TabStop"] = cell.TabStop;
                rows[0]["TabIndex"] = cell.TabIndex;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateCellStyle

        /// <summary>
        /// Writes a cell style's border and format values into its stored row in the cell style
        /// table. As in UpdateCell, the row is found by the previous range and then given the
        /// style's current range.
        /// </summary>
        private void UpdateCellStyle(CellStyle cellStyle, CellRange previousRange, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL;

            int previousColumnIndexLeft = -1;
            int previousColumnIndexRight = -1;
            int previousRowIndexLeft = -1;
            int previousRowIndexRight = -1;

            previousColumnIndexLeft = previousRange.LeftColumnIndex;
            previousColumnIndexRight = previousRange.RightColumnIndex;
            previousRowIndexLeft = previousRange.TopRowIndex;
            previousRowIndexRight = previousRange.BottomRowIndex;

            table = dataSetSheet.Tables[DataTableCellStyle.TableCellStyle];
            // Same exact-match lookup as UpdateCell. When no row has the old coordinates, nothing
            // is written.
            strFilterSQL = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)cellZone + "' and ZoneIndex='" + zoneIndex + "' and ColumnIndexLeft='" + previousColumnIndexLeft + "' and ColumnIndexRight='" + previousColumnIndexRight + "' and RowIndexTop='" + previousRowIndexLeft + "' and RowIndexBottom='" + previousRowIndexRight + "'";
            rows = table.Select(strFilterSQL);
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0]["ColumnIndexLeft"] = cellStyle.Range.LeftColumnIndex;
                rows[0]["ColumnIndexRight"] = cellStyle.Range.RightColumnIndex;
                rows[0]["RowIndexTop"] = cellStyle.Range.TopRowIndex;
                rows[0]["RowIndexBottom"] = cellStyle.Range.BottomRowIndex;
                // Border color is stored as an ARGB integer, like BackColor and FontColor further
                // down.
                rows[0]["BorderColor"] = cellStyle.Border.BorderColor.ToArgb();
                rows[0]["HasBottomGridLine"] = cellStyle.Border.HasBottomGridLine;
                rows[0]["HasLeftGridLine"] = cellStyle.Border.HasLeftGridLine;
                rows[0]["HasRightGridLine"] = cellStyle.Border.HasRightGridLine;
                rows[0]["HasTopGridLine"] = cellStyle.Border.HasTopGridLine;
                rows[0]["HasBottomBorder"] = cellStyle.Border.HasBottomBorder;
                rows[0]["HasLeftBorder"] = cellStyle.Border.HasLeftBorder;
                rows[0]["HasRightBorder"] = cellStyle.Border.HasRightBorder;
                rows[0]["HasTopBorder"] = cellStyle.Border.HasTopBorder;
                rows[0]["HasBottomLeftDiagonalLine"] = cellStyle.Border.HasBottomLeftDiagonalLine;
                rows[0]["HasTopLeftDiagonalLine"] = cellStyle.Border.HasTopLeftDiagonalLine;
                rows[0]["LeftBorderDashStyle"] = cellStyle.Border.LeftBorderDashStyle;
                rows[0]["RightBorderDashStyle"] = cellStyle.Border.RightBorderDashStyle;
                rows[0]["TopBorderDashStyle"] = cellStyle.Border.TopBorderDashStyle;
                rows[0]["BottomBorderDashStyle"] = cellStyle.Border.BottomBorderDashStyle;
                rows[0]["LeftBorderWidth"] = cellStyle.Border.LeftBorderWidth;
                rows[0]["RightBorderWidth"] = cellStyle.Border.RightBorderWidth;
                rows[0]["TopBorderWidth"] = cellStyle.Border.TopBorderWidth;
                rows[0]["BottomBorderWidth"] = cellStyle.Border.BottomBorderWidth;
                rows[0]["TopLeftDiagonalDashStyle"] = cellStyle.Border.TopLeftDiagonalLineDashStyle;
                rows[0]["BottomLeftDiagonalDashStyle"] = cellStyle.Border.BottomLeftDiagonalLineDashStyle;
                rows[0]["TopLeftDiagonalLineWidth"] = cellStyle.Border.TopLeftDiagonalLineWidth;
                rows[0]["BottomLeftDiagonalLineWidth"] = cellStyle.Border.BottomLeftDiagonalLineWidth;

                rows[0]["BackColor"] = cellStyle.Format.BackColor.ToArgb();
                rows[0]["FontColor"] = cellStyle.Format.FontColor.ToArgb();
                rows[0]["FontFace"] = cellStyle.Format.FontFace;
                rows[0]["FontSize"] = cellStyle.Format.FontSize;
                rows[0]["FontStyle"] = cellStyle.Format.FontStyle;
                rows[0]["HAlign"] = cellStyle.Format.HAlign;
                rows[0]["VAlign"] = cellStyle.Format.VAlign;
                rows[0]["Locked"] = cellStyle.Format.Locked;
                rows[0]["ScaleFontToFit"] = cellStyle.Format.ScaleFontToFit;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateLayoutPanelColumnFieldWidth

        /// <summary>
        /// Stores the width of one layout panel column field, matched on sheet ID and field index.
        /// The first match is updated, and a missing field changes nothing.
        /// </summary>
        private void UpdateLayoutPanelColumnFieldWidth(int sheetID, int columnFieldIndex, int columnFieldWidth)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL = "";

            table = dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField];
            strFilterSQL = "SheetID='" + sheetID + "' and ColumnFieldIndex='" + columnFieldIndex + "'";
            rows = table.Select(strFilterSQL);
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0]["Width"] = columnFieldWidth;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateLayoutPanelRowFieldHeight

        /// <summary>
        /// Stores the height of one layout panel row field, matched on sheet ID and field index.
        /// The first match is updated, and a missing field changes nothing.
        /// </summary>
        private void UpdateLayoutPanelRowFieldHeight(int sheetID, int rowFieldIndex, int rowFieldHeight)
        {
            DataTable table;
            DataRow[] rows;
            string strFilterSQL = "";

            table = dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField];
            strFilterSQL = "SheetID='" + sheetID + "' and RowFieldIndex='" + rowFieldIndex + "'";
            rows = table.Select(strFilterSQL);
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0]["Height"] = rowFieldHeight;
                rows[0].EndEdit();
            }
        }

        #endregion

        #region UpdateNode

        /// <summary>
        /// Writes a tree node's level, parent and text into that node's row in the grid data table
        /// belonging to the given grid cell.
        /// </summary>
        private void UpdateNode(Node node, int gridColumnIndex, int gridRowIndex)
        {
            DataRow[] rows;
            int iGridColumnIndex;
            string tableName;

            iGridColumnIndex = gridColumnIndex + 1;
            // The table name joins prefix, the sheet Index, the 1-based grid column passed through
            // IndexToAlphabet, and the 1-based grid row. For example, gridColumnIndex 0 and
            // gridRowIndex 2 give IndexToAlphabet(1) followed by "3".
            tableName = prefix + Index + SharedCommon.IndexToAlphabet(iGridColumnIndex) + (gridRowIndex + 1).ToString();
            // Tables are scanned by name. The loop stops at the first table with the matching
            // name, and when no table has that name, nothing is updated.
            for (int i = 0; i < dataSetGrid.Tables.Count; i++)
            {
                if (tableName == dataSetGrid.Tables[i].TableName)
                {
                    // Only the first row whose NodeID matches is changed.
                    rows = dataSetGrid.Tables[i].Select("NodeID='" + node.ID + "'");
                    if (rows.Length > 0)
                    {
                        rows[0].BeginEdit();
                        rows[0]["NodeLevel"] = node.Level;
                        // A node without a parent keeps whatever ParentID the row already holds.
                        if (node.Parent != null)
                        {
                            rows[0]["ParentID"] = node.Parent.ID;
                        }
                        rows[0]["Text"] = node.Text;
                        rows[0].EndEdit();
                    }
                    break;
                }
            }
        }

        #endregion

        #region UpdateNodeField

        /// <summary>
        /// Stores one node field's value in the column named columnName of the node's row. The grid
        /// table is located exactly as in UpdateNode.
        /// </summary>
        private void UpdateNodeField(NodeField nodeField, Node node, string columnName, int gridColumnIndex, int gridRowIndex)
        {
            DataRow[] rows;
            int iGridColumnIndex;
            string tableName;

            iGridColumnIndex = gridColumnIndex + 1;
            tableName = prefix + Index + SharedCommon.IndexToAlphabet(iGridColumnIndex) + (gridRowIndex + 1).ToString();
            for (int i = 0; i < dataSetGrid.Tables.Count; i++)
            {
                if (tableName == dataSetGrid.Tables[i].TableName)
                {
                    rows = dataSetGrid.Tables[i].Select("NodeID='" + node.ID + "'");
                    if (rows.Length > 0)
                    {
                        rows[0].BeginEdit();
                        // The value is assigned as is, so it must fit the type of the named
                        // column, and columnName must exist in that table.
                        rows[0][columnName] = nodeField.Value;
                        rows[0].EndEdit();
                    }
                    break;
                }
            }
        }

        #endregion
    }
}
