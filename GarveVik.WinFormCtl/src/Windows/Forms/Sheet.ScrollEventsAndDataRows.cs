/*
 * Handles the Sheet's row-header events and vertical scrolling, and writes the Sheet's layout into
 * the dataSetSheet tables. A row-height change is stored as a RowField record, the panels are laid
 * out again, and subscribers are told which zone changed. The drag line and the scroll bar track
 * the row headers, and a scroll moves every row header and panel to the new position. The
 * AddDataRow helpers each copy one object's properties into a new row of a dataSetSheet table.
 * AddDataTableGrid reads the column-field rows already stored for a grid and builds a typed
 * DataTableGrid for it in dataSetGrid, so those column-field rows must exist before it is called.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Shared;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    // Sheet类，用来包含容器面板的行 列 报表头 报表尾 页头 页尾，负责管理面板。
    public partial class Sheet : ControlBase
    {
        // 当数据行高度改变之后引发
        private void RowHeader_RowHeaderFieldHeightChanged(object sender, RowHeaderFieldEventArgs e)
        {
            // 当Sheet类已经被Grid类使用，并建立了自己的表结构后（因为Sheet类初始化的时候还没有数据表，因此判断数据表是否存在）
            if (this.dataSetSheet.Tables.Contains(DataTableRowField.TableRowField) &&
                 this.dataSetSheet.Tables.Contains(DataTableSheet.TableSheet))
            {
                // 在数据表中更新数据行的高度。
                if (this.dataSetSheet.Tables[DataTableRowField.TableRowField].Rows.Count > 0)
                {
                    // 当Sheet类第一次被Grid类使用时，Table.Sheet表所关联的数据表中可能没有数据行，所以要添加一个数据行
                    if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) this.AddDataRowForSheet();

                    // gotoControl lets only the first matching row header update a record. The
                    // headers are tested in this order: report header, report footer, page header,
                    // page footer, grid layout panel. If none match, nothing is written but layout
                    // still follows.
                    bool gotoControl = true;
                    // The SheetID comes from the first Sheet row. The line above has just made
                    // sure that row exists, so Rows[0] is never read from an empty table here.
                    int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                    int rowIndex = e.FieldIndex;
                    float height = e.Field.Height;

                    if ((gotoControl) && (e.RowHeader == this.reportHeaderRowHeader))
                    {
                        // The two -1 values fill the arguments between the height and the zone.
                        // Every zone in this handler passes the same pair, and only the zone value
                        // differs from one branch to the next.
                        this.UpdateRowFieldHeight(sheetID, rowIndex, height, -1, -1, RowHeaderFieldZone.ReportHeader);
                        gotoControl = false;
                    }
                    if ((gotoControl) && (e.RowHeader == this.reportFooterRowHeader))
                    {
                        this.UpdateRowFieldHeight(sheetID, rowIndex, height, -1, -1, RowHeaderFieldZone.ReportFooter);
                        gotoControl = false;
                    }
                    if ((gotoControl) && (e.RowHeader == this.pageHeaderRowHeader))
                    {
                        this.UpdateRowFieldHeight(sheetID, rowIndex, height, -1, -1, RowHeaderFieldZone.PageHeader);
                        gotoControl = false;
                    }
                    if ((gotoControl) && (e.RowHeader == this.pageFooterRowHeader))
                    {
                        this.UpdateRowFieldHeight(sheetID, rowIndex, height, -1, -1, RowHeaderFieldZone.PageFooter);
                        gotoControl = false;
                    }
                    if ((gotoControl) && (e.RowHeader == this.gridLayoutPanelRowHeader))
                    {
                        this.UpdateRowFieldHeight(sheetID, rowIndex, height, -1, -1, RowHeaderFieldZone.GridLayoutPanel);
                        gotoControl = false;
                    }
                }
            }
            // Layout runs even when the tables do not exist yet. So the new height still takes
            // effect on screen before a Grid has built the sheet's table structure.
            this.DoLayout();
            // Only the four band panels are resized and have their resized region updated. The
            // grid layout panel row header gets no panel refresh in this handler.
            if (e.RowHeader == this.reportHeaderRowHeader) { this.reportHeader.UpdateSize(); this.reportHeader.UpdateResizedRegion(); }
            if (e.RowHeader == this.pageHeaderRowHeader) { this.pageHeader.UpdateSize(); this.pageHeader.UpdateResizedRegion(); }
            if (e.RowHeader == this.pageFooterRowHeader) { this.pageFooter.UpdateSize(); this.pageFooter.UpdateResizedRegion(); }
            if (e.RowHeader == this.reportFooterRowHeader) { this.reportFooter.UpdateSize(); this.reportFooter.UpdateResizedRegion(); }

            // args is chosen by the same header comparison as above. If e.RowHeader matches none
            // of the five headers, args stays null and subscribers are called with null.
            if (this.rowHeaderFieldHeightChanged != null)
            {
                SheetRowHeaderEventArgs args = null;
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    args = new SheetRowHeaderEventArgs(SheetZone.ReportHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    args = new SheetRowHeaderEventArgs(SheetZone.ReportFooter, e.Field, e.FieldIndex);
                } 
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    args = new SheetRowHeaderEventArgs(SheetZone.PageHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    args = new SheetRowHeaderEventArgs(SheetZone.PageFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    // The grid layout panel header is reported to subscribers as
                    // SheetZone.GridMatrix. Its stored RowField record uses
                    // RowHeaderFieldZone.GridLayoutPanel instead.
                    args = new SheetRowHeaderEventArgs(SheetZone.GridMatrix, e.Field, e.FieldIndex);
                }
                this.rowHeaderFieldHeightChanged(this, args);
            }
        }

        // 当行头区域获得焦点之后，将别的区域的选定区表示的痕迹设置为无效
        private void RowHeader_FocusChanged(object sender, EventArgs e)
        {
            // Only when the grid layout panel's row header holds focus are the column header and
            // the four band row headers made inactive. A focus change on any other header does
            // nothing here.
            if (this.gridLayoutPanelRowHeader.Focused)
            {
                this.columnHeader.Active = false;
                this.reportHeaderRowHeader.Active = false;
                this.pageHeaderRowHeader.Active = false;
                this.pageFooterRowHeader.Active = false;
                this.reportFooterRowHeader.Active = false;
            }
        }

        // 当调整数据行高度，可以拖动行高度栏之后时，影藏拖动栏。
        private void RowHeader_HideDraggingLine(object sender, RowHeaderEventArgs e)
        {
            // The horizontal splitter stands in for the drag line, so hiding it ends the visual
            // feedback of the row resize.
            this.hSplitter.ShowDraggingLine = false;  //影藏拖动栏
        }

        // 当调整数据行高度，可以拖动行高度栏之后时，移动拖动栏。
        private void RowHeader_MoveDraggingLine(object sender, RowHeaderEventArgs e)
        {
            // The offset makes up for the border thickness above the row header: 2 for Fixed3D, 1
            // for FixedSingle and 0 for None. For example, DraggingY 40 with RowHeader.Top 100
            // under Fixed3D gives a splitter Top of 142.
            switch (this.borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top;
                    break;
            }
        }

        // 当调整数据行高度，可以拖动行高度栏之后时，显示拖拉栏。
        private void RowHeader_ShowDraggingLine(object sender, RowHeaderEventArgs e)
        {
            // The splitter is placed with the same border offsets as RowHeader_MoveDraggingLine.
            // This keeps the line from jumping when the first move event follows.
            this.hSplitter.ShowDraggingLine = true;  //显示拖动栏
            switch (this.borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top + 2;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top + 1;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    this.hSplitter.Top = e.DraggingY + e.RowHeader.Top;
                    break;
            }
            // The line is one pixel high and starts at the left edge. It runs across the control
            // but stops short of a visible vertical scroll bar: Width 800 with a visible 17-pixel
            // bar gives a width of 783.
            this.hSplitter.Left = 0;
            this.hSplitter.Height = 1;
            this.hSplitter.Width = this.Width - (this.vScrollBar.Visible?this.vScrollBar.Width:0);
            // BringToFront draws the splitter over the panels and headers so it stays visible
            // while they scroll.
            this.hSplitter.BringToFront();  //将控件置于所父控件中其余控 件的顶部。 即当滚动条滚动时，置前
        }

        // 当行头右侧区域最上边显示的行字段指针改变
        private void RowHeader_TopMostVisibleFieldIndexChanged(object sender, RowHeaderEventArgs e)
        {
            // 设置垂直滚动条的值;

            if (e.RowHeader == this.reportHeaderRowHeader)
            {
                // ScrollBar.Value throws if set above Maximum, so the header's top index is
                // clamped first. Only the upper bound is checked: an index of 12 with Maximum 10
                // sets Value to 10.
                if (this.reportHeaderRowHeader.TopMostVisibleFieldIndex <= this.vScrollBar.Maximum)
                {
                    this.vScrollBar.Value = this.reportHeaderRowHeader.TopMostVisibleFieldIndex;
                }
                else
                {
                    this.vScrollBar.Value = this.vScrollBar.Maximum;
                }
                // Once the scroll bar value is in step, the band refreshes its scroll state and
                // redraws its selection at the new offset.
                this.reportHeader.UpdateScrollState();
                this.reportHeader.UpdateSelectedRegion();
            }

            // The report footer is handled the same way as the report header. Only the four band
            // headers are handled in this method, not the grid layout panel header.
            if (e.RowHeader == this.reportFooterRowHeader)
            {
                if (this.reportFooterRowHeader.TopMostVisibleFieldIndex <= this.vScrollBar.Maximum)
                {
                    this.vScrollBar.Value = this.reportFooterRowHeader.TopMostVisibleFieldIndex;
                }
                else
                {
                    this.vScrollBar.Value = this.vScrollBar.Maximum;
                }
                this.reportFooter.UpdateScrollState();
                this.reportFooter.UpdateSelectedRegion();
            }

            // Same clamp and refresh for the page header, so the shared vertical scroll bar
            // follows whichever band header moved.
            if (e.RowHeader == this.pageHeaderRowHeader)
            {
                if (this.pageHeaderRowHeader.TopMostVisibleFieldIndex <= this.vScrollBar.Maximum)
                {
                    this.vScrollBar.Value = this.pageHeaderRowHeader.TopMostVisibleFieldIndex;
                }
                else
                {
                    this.vScrollBar.Value = this.vScrollBar.Maximum;
                }
                this.pageHeader.UpdateScrollState();
                this.pageHeader.UpdateSelectedRegion();
            }

            // Same clamp and refresh for the page footer.
            if (e.RowHeader == this.pageFooterRowHeader)
            {
                if (this.pageFooterRowHeader.TopMostVisibleFieldIndex <= this.vScrollBar.Maximum)
                {
                    this.vScrollBar.Value = this.pageFooterRowHeader.TopMostVisibleFieldIndex;
                }
                else
                {
                    this.vScrollBar.Value = this.vScrollBar.Maximum;
                }
                this.pageFooter.UpdateScrollState();
                this.pageFooter.UpdateSelectedRegion();
            }

            // DoLayout runs for every sender, including headers that matched none of the blocks
            // above.
            this.DoLayout();
        }

        // 当垂直（左边）拖动块，滚动时
        private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Any cell being edited in the four bands is finished before rows move, so an editor
            // is not left at its old position.
            this.reportHeader.EndEditSelectedCell();
            this.pageHeader.EndEditSelectedCell();
            this.pageFooter.EndEditSelectedCell();
            this.reportFooter.EndEditSelectedCell();

            // A WinForms ScrollBar updates Value only after the Scroll event, so e.NewValue is
            // used throughout. The visible regions and tops of the row headers are set first, then
            // the cell matrix and grid layout panel are placed, then each band refreshes its
            // scroll state.
            this.SetRowHeaderVisibleRegion(e.NewValue);
            this.SetRowHeaderTop(e.NewValue);
            this.SetCellMatrixLocationSize();
            this.SetGridLayoutPanelLocationSize();
            this.reportHeader.UpdateScrollState();
            this.pageHeader.UpdateScrollState();
            this.pageFooter.UpdateScrollState();
            this.reportFooter.UpdateScrollState();
        }

        #region "私有函数"

        /// <summary>
        /// DataAccess.DataTableSheet格式中添加一条数据记录。将DataAccess.DataTableSheet格式中的
        ///这条数据记录保存到dataSetSheet。
        /// </summary>
        private void AddDataRowForSheet()
        {
            // NewRow builds a row with the table's schema, but the row is not part of the table
            // until Rows.Add at the end. SheetID is not assigned here.
            DataRow rowSheet = this.dataSetSheet.Tables[DataTableSheet.TableSheet].NewRow();

            rowSheet["SheetIndex"] = this.Index;
            rowSheet["SheetName"] = this.Name;
            rowSheet["ShowColumnHeader"] = this.ShowColumnHeader;
            rowSheet["ShowRowHeader"] = this.ShowRowHeader;
            rowSheet["ShowGridLayoutPanel"] = this.ShowGridLayoutPanel;
            rowSheet["ShowPageHeader"] = this.ShowPageHeader;
            rowSheet["ShowPageFooter"] = this.ShowPageFooter;
            rowSheet["ShowReportHeader"] = this.ShowReportHeader;
            rowSheet["ShowReportFooter"] = this.ShowReportFooter;
            // CellMatrixStyle is written only when the report header panel exists. Otherwise the
            // column keeps the value NewRow gave it.
            if (this.reportHeader != null)
            {
                rowSheet["CellMatrixStyle"] = this.ReportHeaderCellMatrixStyle;
            }

            // Adding the row is what makes Rows[0] available to
            // RowHeader_RowHeaderFieldHeightChanged when it reads the SheetID.
            this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Add(rowSheet);
        }

        // DataAccess.DataTableColumnField格式中添加一条数据记录。
        private void AddDataRowForColumnHeaderField(ColumnHeaderField columnField, int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex,
            ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            DataRow rowColumnField = this.dataSetSheet.Tables[DataTableColumnField.TableColumnField].NewRow();

            // SheetID, ColumnHeaderIndex, GridColumnIndex, GridRowIndex, Zone and ZoneIndex are
            // the six values DeleteDataRowColumnField filters on. Together they locate this record
            // later.
            rowColumnField["SheetID"] = sheetID;
            rowColumnField["ColumnHeaderIndex"] = columnIndex;
            rowColumnField["GridColumnIndex"] = gridColumnIndex;
            rowColumnField["GridRowIndex"] = gridRowIndex;
            // Enum values are stored as ints. AddDataTableGrid compares Zone against the int form
            // of ColumnHeaderFieldZone.
            rowColumnField["Zone"] = (int)columnHeaderFieldZone;
            rowColumnField["ZoneIndex"] = zoneIndex;
            
            rowColumnField["AutoSize"] = columnField.AutoSize;
            rowColumnField["Collectible"] = columnField.Collectible;
            rowColumnField["Hide"] = columnField.Hide;
            rowColumnField["ReadOnly"] = columnField.ReadOnly;
            rowColumnField["Width"] = columnField.Width;
            rowColumnField["Text"] = columnField.Text;
            // DataType and MaxLength are what AddDataTableGrid later reads to choose each grid
            // column's .NET type, database types and text length.
            rowColumnField["DataType"] = columnField.DataType;
            rowColumnField["FormatType"] = columnField.FormatType;
            rowColumnField["TextHorizontalAlignment"] = columnField.TextHorizontalAlignment;
            rowColumnField["ColumnHeaderFeildKey"] = columnField.Key;
            rowColumnField["MaxLength"] = columnField.MaxLength;
            rowColumnField["AllowSort"] = columnField.AllowSort;

            this.dataSetSheet.Tables[DataTableColumnField.TableColumnField].Rows.Add(rowColumnField);
        }
        // DataAccess.DataTableColumnField格式中添加多条数据记录。
        private void AddDataRowForColumnHeaderFieldRange(ColumnHeaderFieldInnerCollection fields, int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex,
            ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            // Each field gets a consecutive ColumnHeaderIndex and shares the same grid location
            // and zone. With columnIndex 3 and two fields, the records get indexes 3 and 4. An
            // empty collection adds nothing.
            for (int index = 0; index < fields.Count; index++)
            {
                AddDataRowForColumnHeaderField(fields[index], sheetID, columnIndex + index, gridColumnIndex, gridRowIndex, columnHeaderFieldZone, zoneIndex);
            }
        }

        // DataAccess.DataTableRowField格式中添加一条数据记录。
        private void AddDataRowForRowHeaderField(int sheetID, int rowIndex, float rowHeight, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
        {
            DataRow rowRowField = this.dataSetSheet.Tables[DataTableRowField.TableRowField].NewRow();

            // SheetID, RowIndex, GridColumnIndex, GridRowIndex and Zone are the keys
            // DeleteDataRowRowField uses to find this record again.
            rowRowField["SheetID"] = sheetID;
            rowRowField["RowIndex"] = rowIndex;
            rowRowField["Height"] = rowHeight;
            rowRowField["GridColumnIndex"] = gridColumnIndex;
            rowRowField["GridRowIndex"] = gridRowIndex;
            rowRowField["Zone"] = (int)rowHeaderFieldZone;

            this.dataSetSheet.Tables[DataTableRowField.TableRowField].Rows.Add(rowRowField);
         }
        // DataAccess.DataTableRowField格式中添加多条数据记录。
        private void AddDataRowForRowHeaderFieldRange(int sheetID, RowHeaderFieldInnerCollection fields, int rowIndex, int gridColumnIndex, int gridRowIndex,
                                                                RowHeaderFieldZone rowHeaderFieldZone)
        {
            // Here sheetID comes first, unlike the column range helper. Rows get indexes rowIndex,
            // rowIndex+1 and so on, each with its field's own height. An empty collection adds
            // nothing.
            for (int i = 0; i < fields.Count; i++)
            {
                AddDataRowForRowHeaderField(sheetID, (rowIndex + i), fields[i].Height, gridColumnIndex, gridRowIndex, rowHeaderFieldZone);
            }
        }

        // DataAccess.DataTableCell格式中添加一条数据记录。
        private void AddDataRowForCell(Cell cell, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            // One record holds a cell's content, format, range, data-binding settings and its
            // place in the zone and grid.
            DataRow rowCell = this.dataSetSheet.Tables[DataTableCell.TableCell].NewRow();

            rowCell["SheetID"] = sheetID;
            // Tag is stored as its string form and only when set. A null Tag leaves the column at
            // its default.
            if (cell.Tag != null) { rowCell["Tag"] = cell.Tag.ToString(); }
            rowCell["Text"] = cell.Text;
            rowCell["DataBindControlTextBoxLaxLength"] = cell.TextMaxLength;
            rowCell["FillUpVacanciesByZero"] = cell.FillUpVacanciesByZero;
            rowCell["R1C1"] = cell.R1C1;
            rowCell["Name"] = cell.Name;
            // The four range indexes record the cell's span, so a merged cell is stored once with
            // its left, right, top and bottom bounds.
            rowCell["ColumnIndexLeft"] = cell.Range.LeftColumnIndex;
            rowCell["ColumnIndexRight"] = cell.Range.RightColumnIndex;
            rowCell["RowIndexTop"] = cell.Range.TopRowIndex;
            rowCell["RowIndexBottom"] = cell.Range.BottomRowIndex;
            // Colors are stored as 32-bit ARGB integers. Color.FromArgb turns such a value back
            // into the same color.
            rowCell["BackColor"] = cell.Format.BackColor.ToArgb();
            rowCell["FontColor"] = cell.Format.FontColor.ToArgb();
            rowCell["FontFace"] = cell.Format.FontFace;
            rowCell["FontSize"] = cell.Format.FontSize;
            rowCell["FontStyle"] = cell.Format.FontStyle;
            rowCell["HAlign"] = cell.Format.HAlign;
            rowCell["VAlign"] = cell.Format.VAlign;
            rowCell["Locked"] = cell.Format.Locked;
            rowCell["BindTextHAlign"] = cell.Format.BindTextHAlign;
            rowCell["BindTextVAlign"] = cell.Format.BindTextVAlign;
            rowCell["ScaleFontToFit"] = cell.Format.ScaleFontToFit;
            rowCell["DataType"] = cell.DataType;
            rowCell["Collectible"] = cell.Collectible;
            rowCell["Compiled"] = cell.Compiled;
            rowCell["MaxDropDownItems"] = cell.MaxDropDownItems;
            rowCell["Visible"] = cell.Visible;
            rowCell["Enabled"] = cell.Enabled;
            rowCell["GridColumnIndex"] = gridColumnIndex;
            rowCell["GridRowIndex"] = gridRowIndex;
            // Zone is stored as the int form of CellZone, matching the other records.
            rowCell["Zone"] = (int)cellZone;
            rowCell["ZoneIndex"] = zoneIndex;
            rowCell["Type"] = cell.Type;
            rowCell["DataBindControlComboBoxStyle"] = cell.DataBindControlComboBoxStyle;
            rowCell["DataBindControlGridTextBoxDropDownGridWidth"] = cell.DataBindControlGridTextBoxDropDownGridWidth;
            rowCell["DataBindControlGridTextBoxStyle"] = cell.DataBindControlGridTextBoxStyle;
            rowCell["DataBindControlType"] = cell.DataBindControlType;
            rowCell["DataBindCaption"] = cell.DataBindCaption;
            rowCell["DataBindCaptionWidthPercentage"] = cell.DataBindCaptionWidthPercentage;
            rowCell["FillUpVacanciesByZero"] = cell.FillUpVacanciesByZero;
            rowCell["FilterHeader"] = cell.FilterHeader;
            rowCell["TabStop"] = cell.TabStop;
            rowCell["TabIndex"] = cell.TabIndex;

            this.dataSetSheet.Tables[DataTableCell.TableCell].Rows.Add(rowCell);
        }
        // DataAccess.DataTableCellStyle格式中添加一条数据记录。
        private void AddDataRowForCellStyle(CellStyle cellStyle, int sheetID, int gridColumnIndex, int gridRowIndex, CellZone cellZone, int zoneIndex)
        {
            // Style records carry the same range and location keys as cell records, plus the full
            // border definition and text format.
            DataRow rowCellStyle = this.dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].NewRow();

            rowCellStyle["SheetID"] = sheetID;
            rowCellStyle["ColumnIndexLeft"] = cellStyle.Range.LeftColumnIndex;
            rowCellStyle["ColumnIndexRight"] = cellStyle.Range.RightColumnIndex;
            rowCellStyle["RowIndexTop"] = cellStyle.Range.TopRowIndex;
            rowCellStyle["RowIndexBottom"] = cellStyle.Range.BottomRowIndex;
            // The border color is stored as an ARGB integer, like the cell colors.
            rowCellStyle["BorderColor"] = cellStyle.Border.BorderColor.ToArgb();
            rowCellStyle["HasBottomGridLine"] = cellStyle.Border.HasBottomGridLine;
            rowCellStyle["HasLeftGridLine"] = cellStyle.Border.HasLeftGridLine;
            rowCellStyle["HasRightGridLine"] = cellStyle.Border.HasRightGridLine;
            rowCellStyle["HasTopGridLine"] = cellStyle.Border.HasTopGridLine;
            rowCellStyle["HasBottomBorder"] = cellStyle.Border.HasBottomBorder;
            rowCellStyle["HasLeftBorder"] = cellStyle.Border.HasLeftBorder;
            rowCellStyle["HasRightBorder"] = cellStyle.Border.HasRightBorder;
            rowCellStyle["HasTopBorder"] = cellStyle.Border.HasTopBorder;
            rowCellStyle["HasBottomLeftDiagonalLine"] = cellStyle.Border.HasBottomLeftDiagonalLine;
            rowCellStyle["HasTopLeftDiagonalLine"] = cellStyle.Border.HasTopLeftDiagonalLine;

            // The dash styles and widths are kept per side and per diagonal, so each border line
            // is stored on its own.
            rowCellStyle["LeftBorderDashStyle"] = cellStyle.Border.LeftBorderDashStyle;
            rowCellStyle["RightBorderDashStyle"] = cellStyle.Border.RightBorderDashStyle;
            rowCellStyle["TopBorderDashStyle"] = cellStyle.Border.TopBorderDashStyle;
            rowCellStyle["BottomBorderDashStyle"] = cellStyle.Border.BottomBorderDashStyle;
            rowCellStyle["LeftBorderWidth"] = cellStyle.Border.LeftBorderWidth;
            rowCellStyle["RightBorderWidth"] = cellStyle.Border.RightBorderWidth;
            rowCellStyle["TopBorderWidth"] = cellStyle.Border.TopBorderWidth;
            rowCellStyle["BottomBorderWidth"] = cellStyle.Border.BottomBorderWidth;
            rowCellStyle["TopLeftDiagonalDashStyle"] = cellStyle.Border.TopLeftDiagonalLineDashStyle;
            rowCellStyle["BottomLeftDiagonalDashStyle"] = cellStyle.Border.BottomLeftDiagonalLineDashStyle;
            rowCellStyle["TopLeftDiagonalLineWidth"] = cellStyle.Border.TopLeftDiagonalLineWidth;
            rowCellStyle["BottomLeftDiagonalLineWidth"] = cellStyle.Border.BottomLeftDiagonalLineWidth;
            
            rowCellStyle["BackColor"] = cellStyle.Format.BackColor.ToArgb();
            rowCellStyle["FontColor"] = cellStyle.Format.FontColor.ToArgb();
            rowCellStyle["FontFace"] = cellStyle.Format.FontFace;
            rowCellStyle["FontSize"] = cellStyle.Format.FontSize;
            rowCellStyle["FontStyle"] = cellStyle.Format.FontStyle;
            rowCellStyle["HAlign"] = cellStyle.Format.HAlign;
            rowCellStyle["VAlign"] = cellStyle.Format.VAlign;
            rowCellStyle["Locked"] = cellStyle.Format.Locked;
            rowCellStyle["ScaleFontToFit"] = cellStyle.Format.ScaleFontToFit;
            rowCellStyle["GridColumnIndex"] = gridColumnIndex;
            rowCellStyle["GridRowIndex"] = gridRowIndex;
            rowCellStyle["Zone"] = (int)cellZone;
            rowCellStyle["ZoneIndex"] = zoneIndex;

            this.dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Rows.Add(rowCellStyle);
        }

        // DataAccess.DataTableLayoutPanelColumnField格式中添加一条数据记录。
        private void AddDataRowForLayoutPanelColumnField(int sheetID, int columnFieldIndex, int columnFieldWidth)
        {
            // If the layout panel column table has not been created, the call adds nothing and
            // reports nothing.
            if (this.dataSetSheet.Tables.Contains(DataTableLayoutPanelColumnField.TableLayoutPanelColumnField))
            {
                DataRow rowLayoutPanelColumnField = this.dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].NewRow();
                rowLayoutPanelColumnField["SheetID"] = sheetID;
                rowLayoutPanelColumnField["ColumnFieldIndex"] = columnFieldIndex;
                rowLayoutPanelColumnField["Width"] = columnFieldWidth;
                this.dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Rows.Add(rowLayoutPanelColumnField);
            }
        }

        // DataAccess.DataTableLayoutPanelRowField格式中添加一条数据记录。
        private void AddDataRowForLayoutPanelRowField(int sheetID, int rowFieldIndex, int rowFieldHeight)
        {
            // Same rule for layout panel rows: a missing table means the record is skipped without
            // notice.
            if (this.dataSetSheet.Tables.Contains(DataTableLayoutPanelRowField.TableLayoutPanelRowField))
            {
                DataRow rowLayoutPanelRowField = this.dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].NewRow();
                rowLayoutPanelRowField["SheetID"] = sheetID;
                rowLayoutPanelRowField["RowFieldIndex"] = rowFieldIndex;
                rowLayoutPanelRowField["Height"] = rowFieldHeight;
                this.dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Rows.Add(rowLayoutPanelRowField);
            }
        }

        // DataAccess.DataTableGridDefinition格式中添加一条数据记录。
        private void AddDataRowForGridDefinition(Grid grid, int sheetID, string gridName)
        {
            // One definition row per grid records its row header settings, including the
            // AutoAddNewRowHeaderField setting read from the grid's viewRowHeader.
            DataRow rowGrid = this.dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].NewRow();

            rowGrid["SheetID"] = sheetID;
            rowGrid["GridName"] = gridName;
            rowGrid["ShowGridRowHeader"] = grid.ShowRowHeader;
            rowGrid["GridRowHeaderWidth"] = grid.RowHeaderWidth;
            rowGrid["AutoAddNewRowHeaderField"] = grid.viewRowHeader.AutoAddNewRowHeaderField;
            rowGrid["EnableColumnHeaderContextMenu"] = grid.Header.EnableColumnHeaderContextMenu;

            this.dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows.Add(rowGrid);
        }

        // 根据数据表中相关表中的数据格式添加一个Grid的数据表。
        private void AddDataTableGrid(string gridName)
        {
            // This makes the call idempotent per grid name. A second call for the same name leaves
            // the existing table and its columns untouched.
            if (this.dataSetGrid.Tables.Contains(gridName)) return;  // 如果已经存在，则不再添加
           
            DataTableGrid dataTableGrid = new DataTableGrid();
            // The grid's column and row position in the layout panel are derived from its name and
            // used as the filter keys for the column-field records below.
            int gridColumnIndex = this.GetGridColumnIndexFromGridName(gridName);
            int gridRowIndex = this.GetGridRowIndexFromGridName(gridName);

            DataTable dataTableColumnField = this.dataSetSheet.Tables[DataTableColumnField.TableColumnField];
            // The filter keeps fixed-list and dynamic-list column records at this grid position.
            // The filter has no SheetID term. Values are written as quoted strings, and the
            // DataTable expression engine converts them when comparing with the columns.
            DataRow[] selectedRows = dataTableColumnField.Select("(Zone='"+(int)ColumnHeaderFieldZone.GridFixedList+"' or Zone='"+(int)ColumnHeaderFieldZone.GridDynamicList+"') and GridColumnIndex='"+gridColumnIndex+"' and GridRowIndex='"+gridRowIndex+"'");
            for (int i = 0; i < selectedRows.Length; i++)
            {
                // 列名字
                string myColumnName = "";
                
                // 当前列在列头中的下标
                int columnIndex = Convert.ToInt32(selectedRows[i]["ColumnHeaderIndex"]);
                // 当前列在列头中的区域（报表头，页头，行头，固定列头，动态列头，数据列头，页尾，报表尾）
                ColumnHeaderFieldZone zone = (ColumnHeaderFieldZone) selectedRows[i]["Zone"];
                // 当前列在固定或者动态列头中的下标
                int zoneIndex = Convert.ToInt32(selectedRows[i]["ZoneIndex"]);

                ControlDataType dataType;
                int fieldLength;

                dataType = (ControlDataType)selectedRows[i]["DataType"];
                fieldLength = Convert.ToInt32(selectedRows[i]["MaxLength"]);

                // table.Columns.Count是已有的列数，即要添加的列的下标；columnIndex+1用来生成列名中的字母
                int newColumnIndex = dataTableGrid.Columns.Count;
                // theColumnIndex is one-based because it is passed to SharedCommon.IndexToAlphabet
                // to build the letter part of the column name.
                int theColumnIndex = columnIndex + 1;
                // 根据列在区域中是固定还是动态，来为列命名
                if (zone == ColumnHeaderFieldZone.GridFixedList)
                {
                    // The name is a prefix, then the one-based zone index, then the letters. For
                    // zoneIndex 0 and columnIndex 2, it is the fixed prefix followed by "1" and
                    // IndexToAlphabet(3). The filter above ensures one of the two zone branches
                    // applies.
                    myColumnName = GridHeader.fixedColumnHeaderPrefix + (zoneIndex+1) + SharedCommon.IndexToAlphabet(theColumnIndex);
                }
                if (zone == ColumnHeaderFieldZone.GridDynamicList)
                {
                    myColumnName = GridHeader.dynamicColumnHeaderPrefix + (zoneIndex + 1) + SharedCommon.IndexToAlphabet(theColumnIndex);
                }

                // Each data type sets a .NET column type plus matching OleDb and Oracle types at
                // newColumnIndex. A type outside these six cases adds no column, so the next
                // column reuses the same newColumnIndex.
                switch (dataType)
                {
                    // 当列类型为布尔型时
                    case ControlDataType.Boolean:
                        // Boolean columns are held as System.Boolean in memory and mapped to Int16
                        // for Oracle.
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.Boolean"));
                        // 如果是Access数据库，添加布尔类型的字段
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.Boolean);
                        // 如果是Oracle数据库，添加布尔类型的字段
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.Int16);
                        break;
                    case ControlDataType.Date:
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.DateTime"));
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.Date);
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.DateTime);
                        break;
                    case ControlDataType.Decimal:
                        // Decimal fields use Double in memory and in both database mappings.
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.Double"));
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.Double);
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.Double);
                        break;
                    case ControlDataType.Integer:
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.Int32"));
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.Integer);
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.Int32);
                        break;
                    // 添加字符类型字段
                    case ControlDataType.LongText:
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.String"));
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.VarChar);
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.VarChar);
                        // Only the two text types carry a field length, taken from the MaxLength
                        // of the column-field record.
                        dataTableGrid.SetFieldLength(newColumnIndex, fieldLength);
                        break;
                    case ControlDataType.Text:
                        dataTableGrid.Columns.Add(myColumnName, Type.GetType("System.String"));
                        dataTableGrid.SetOleDbType(newColumnIndex, OleDbType.VarChar);
                        dataTableGrid.SetOracleType(newColumnIndex, OracleType.VarChar);
                        dataTableGrid.SetFieldLength(newColumnIndex, fieldLength);
                        break;
                }
            }
            
            // SheetPrefix comes from the Sheet's prefix field. Together with the sheet index and
            // layout position, it is set only after all columns are added.
            dataTableGrid.SheetPrefix = prefix;
            dataTableGrid.SheetIndex = this.Index;
            dataTableGrid.LayoutPanelColumnIndex = gridColumnIndex;
            dataTableGrid.LayoutPanelRowIndex = gridRowIndex;
            
            // The table becomes visible in dataSetGrid only once it is complete.
            this.dataSetGrid.Tables.Add(dataTableGrid);
        }

        // 检查数据库类型，验证Schema后，从数据库中检查Sheet的下标。
        private int CheckIndex(int sheetIndex, IDbManager dbManager, DbConnectionInfo cnnInfo)
        {
            // An unsupported database type only shows a warning. Execution continues to schema
            // validation and the index check.
            if ((cnnInfo.DatabaseType != DatabaseType.Access)
                && (cnnInfo.DatabaseType != DatabaseType.Oracle)
                && (cnnInfo.DatabaseType != DatabaseType.SqlServer))
            {
                MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Exclamation);
            }

            // A valid schema passes the result of DataAccessSheet.CheckIndex straight through. A
            // failed validation returns -2.
            if (Fundamental.ValidateSchema(this.dataSetSheet, dbManager))
            {
                return GarveVik.WinFormCtl.Windows.Forms.DataAccess.DataAccessSheet.CheckIndex(sheetIndex, cnnInfo);
            }
            return -2;
        }
        
        // 删除一条列标题（columnField）数据记录
        private void DeleteDataRowColumnField(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex,
                                          ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
        {
            DataTable dataTableColumnField = this.dataSetSheet.Tables[DataTableColumnField.TableColumnField];
            // All six keys written by AddDataRowForColumnHeaderField are matched, and only the
            // first match is deleted. DataRow.Delete removes a row added since the last
            // AcceptChanges at once, and marks other rows as Deleted.
            DataRow[] selectedRows = dataTableColumnField.Select("SheetID='" + sheetID + "' and ColumnHeaderIndex='" + columnIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)columnHeaderFieldZone + "' and ZoneIndex='" + zoneIndex + "'");
            if (selectedRows.Length > 0)
            {
                selectedRows[0].Delete();
            }
        }


        /// <summary>
        /// Deletes the RowField record matching the five keys that AddDataRowForRowHeaderField
        /// writes. Only the first match is affected, and no match does nothing.
        /// </summary>
        private void DeleteDataRowRowField(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
        {
            DataTable dataTableRowField = this.dataSetSheet.Tables[DataTableRowField.TableRowField];
            // The filter has no ZoneIndex, because row field records do not store one.
            DataRow[] selectedRows = dataTableRowField.Select("SheetID='" + sheetID + "' and RowIndex='" + rowIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)rowHeaderFieldZone + "'");
            if (selectedRows.Length > 0)
            {
                selectedRows[0].Delete();
            }
        }


        #endregion
    }
}
