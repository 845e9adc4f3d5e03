/*
 * Rebuilds the Sheet control's in-memory layout from two DataSets: dataSetSheet holds the sheet
 * settings, header fields, layout panel sizes, grid definitions, cells and cell styles, and
 * dataSetGrid holds the node rows of each grid. UpdateSheet reads these tables in a fixed order.
 * Sheet-wide settings and zone row heights come first, then layout panel sizes, then the grids
 * themselves. Only after the grids exist does it load the per-grid header fields, row heights,
 * cells, styles and nodes, because those rows are routed to a grid by its column and row position.
 * Field and matrix lists are grown on demand so that a nonnegative index read from a row exists
 * before it is written, and items already at that index are updated in place. The DataSets are
 * only read; everything written lands on the Sheet, its zone collections and the Grids collection.
 */
using System;

using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing.Drawing2D;


namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class Sheet : ControlBase
    {
        // 从 DataSetSheet 中更新所有已包含字段，不操作 DataSetSheet
        private void UpdateSheet()
        {
            // Scratch count shared by every grow-to-index block below. Each block reloads it from
            // the collection it is about to extend, so no value carries over from one block to the
            // next.
            int intCount=0;

            // Sheet-wide settings come only from the first row of the sheet table, so that table
            // must hold at least one row or this indexer throws before anything is updated. The
            // direct casts unbox, so each column must hold exactly the cast type (int, bool) and
            // not DBNull; otherwise an InvalidCastException ends the method with the earlier
            // properties already changed.
            ID = (int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetID"];
            Index = (int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetIndex"];
            // ToString turns a DBNull value into an empty string instead of throwing, unlike the
            // unboxing casts around it.
            Name = dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetName"].ToString();

            // Seven visibility flags follow, one column each, all read from the same first row;
            // any DBNull in them throws on the cast.
            ShowColumnHeader = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowColumnHeader"];
            ShowRowHeader = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowRowHeader"];
            ShowGridLayoutPanel = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowGridLayoutPanel"];
            ShowPageHeader = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowPageHeader"];
            ShowPageFooter = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowPageFooter"];
            ShowReportHeader = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowReportHeader"];
            ShowReportFooter = (bool)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["ShowReportFooter"];

            // The column is read as int and converted to CellMatrixStyle, and all four zone styles
            // receive that same value. C# enum conversions do not check the value, so an int with
            // no named member still converts.
            this.ReportHeaderCellMatrixStyle = (CellMatrixStyle)(int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["CellMatrixStyle"];
            this.ReportFooterCellMatrixStyle = (CellMatrixStyle)(int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["CellMatrixStyle"];
            this.PageHeaderCellMatrixStyle = (CellMatrixStyle)(int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["CellMatrixStyle"];
            this.PageFooterCellMatrixStyle = (CellMatrixStyle)(int)dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["CellMatrixStyle"];


            // Sheet-level column header fields are the column field rows whose Zone equals the
            // integer value of ColumnHeaderFieldZone.RowHeader. The filter string is built from
            // that integer, so DataTable.Select evaluates it against the Zone column of every row.
            DataRow[] drsColumnHeader = dataSetSheet.Tables[DataAccess.DataTableColumnField.TableColumnField].Select("Zone='" + (int)ColumnHeaderFieldZone.RowHeader + "'");

            for (int r = 0; r < drsColumnHeader.Length; r++)
            {
                int intColumnHeaderIndex = (int)drsColumnHeader[r]["ColumnHeaderIndex"];
                int intGridColumnIndex = (int)drsColumnHeader[r]["GridColumnIndex"];
                int intGridRowIndex = (int)drsColumnHeader[r]["GridRowIndex"];
                ColumnHeaderFieldZone zone = (ColumnHeaderFieldZone)drsColumnHeader[r]["Zone"];
                int zoneIndex = (int)drsColumnHeader[r]["ZoneIndex"];

                // Grow-to-index: when the stored index is past the end, enough default fields are
                // appended to make it the last one. For example, with 2 fields and
                // ColumnHeaderIndex 4, 4 > 1, so 4 - 2 + 1 = 3 fields are added, giving 5 and a
                // valid index 4; the gap entries 2 and 3 stay as default fields. An index already
                // in range adds nothing, and the existing field is overwritten.
                intCount = ColumnHeaderFields.Count;
                if (intColumnHeaderIndex > intCount - 1)
                {
                    for (int i = 0; i < intColumnHeaderIndex - intCount + 1; i++)
                    {
                        ColumnHeaderFields.Add(new ColumnHeaderField());
                    }
                }

                // Copies the row's values into the field object in place, so this works the same
                // whether the field was just appended or already existed. Because growth handles
                // any gap, rows can arrive in any order.
                SetColumnHeaderFieldByDataRow(ColumnHeaderFields[intColumnHeaderIndex], drsColumnHeader[r]);
            }

// Row Header
        DataTable dtRowField = dataSetSheet.Tables[DataAccess.DataTableRowField.TableRowField];

            // Row heights for the five sheet-level zones. The grid zones GridHeader and GridView
            // are loaded in a later pass, once the grids they belong to have been created.
            DataRow[] drsRowHeader = dtRowField.Select(
                "Zone='" + (int)RowHeaderFieldZone.ReportHeader + "' or " +
                "Zone='" + (int)RowHeaderFieldZone.ReportFooter + "' or " +
                "Zone='" + (int)RowHeaderFieldZone.PageHeader + "' or " +
                "Zone='" + (int)RowHeaderFieldZone.PageFooter + "' or " +
                "Zone='" + (int)RowHeaderFieldZone.GridLayoutPanel + "'"
                );

            for (int r = 0; r < drsRowHeader.Length; r++)
            {
                int intRowIndex = (int)drsRowHeader[r]["RowIndex"];
                // Height is unboxed as float, so the column must be of type Single. A double,
                // decimal or DBNull value throws here.
                float single = (float)drsRowHeader[r]["Height"];
                int intGridColumnIndex = (int)drsRowHeader[r]["GridColumnIndex"];
                int intGridRowIndex = (int)drsRowHeader[r]["GridRowIndex"];
                RowHeaderFieldZone zone = (RowHeaderFieldZone)drsRowHeader[r]["Zone"];

                // Each case applies the same grow-to-index rule to its own zone's row header list
                // and then sets only Height. For example, a ReportHeader row with RowIndex 0 on an
                // empty list adds one field and gives it that height.
                switch (zone)
                {
                    case RowHeaderFieldZone.ReportHeader:
                        intCount = reportHeaderRowHeader.Fields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                reportHeaderRowHeader.Fields.Add(new RowHeaderField());
                            }
                        }
                        this.reportHeaderRowHeader.Fields[intRowIndex].Height = single;
                        break;
                    case RowHeaderFieldZone.ReportFooter:
                        intCount = reportFooterRowHeader.Fields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                reportFooterRowHeader.Fields.Add(new RowHeaderField());
                            }
                        }
                        this.reportFooterRowHeader.Fields[intRowIndex].Height = single;
                        break;
                    case RowHeaderFieldZone.PageHeader:
                        intCount = pageHeaderRowHeader.Fields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                pageHeaderRowHeader.Fields.Add(new RowHeaderField());
                            }
                        }
                        this.pageHeaderRowHeader.Fields[intRowIndex].Height = single;
                        break;
                    case RowHeaderFieldZone.PageFooter:
                        // The page footer case goes through the PageFooterRowHeaderFields property
                        // rather than a backing field. Its growth and height assignment match the
                        // other cases.
                        intCount = this.PageFooterRowHeaderFields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                PageFooterRowHeaderFields.Add(new RowHeaderField());
                            }
                        }
                        this.PageFooterRowHeaderFields[intRowIndex].Height = single;
                        break;
                    case RowHeaderFieldZone.GridLayoutPanel:
                        intCount = GridLayoutPanelRowHeaderFields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                GridLayoutPanelRowHeaderFields.Add(new RowHeaderField());
                            }
                        }
                        this.GridLayoutPanelRowHeaderFields[intRowIndex].Height = single;
                        break;
                }
            }

// Layout Panel Column
            foreach (DataRow dr in dataSetSheet.Tables[DataAccess.DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Rows)
            {
                // Layout panel column widths are unboxed as int, unlike the float row heights
                // above. The same growth rule lets these rows appear in any order: a width for
                // index 3 on an empty list first adds four columns.
                int columnFieldIndex = (int)dr["ColumnFieldIndex"];
                int width = (int)dr["Width"];

                intCount = GridLayoutPanelColumnFields.Count;
                if (columnFieldIndex > intCount - 1)
                {
                    for (int i = 0; i < columnFieldIndex - intCount + 1; i++)
                    {
                        GridLayoutPanelColumnFields.Add(new LayoutPanelColumnField());
                    }
                }
                this.GridLayoutPanelColumnFields[columnFieldIndex].Width = width;
            }

// Layout Panel Row
            foreach (DataRow dr in dataSetSheet.Tables[DataAccess.DataTableLayoutPanelRowField.TableLayoutPanelRowField].Rows)
            {
                // Layout panel row heights are also unboxed as int and grown the same way. These
                // heights are separate from the row header heights loaded earlier.
                int rowFieldIndex = (int)dr["RowFieldIndex"];
                int height = (int)dr["Height"];

                intCount = GridLayoutPanelRowFields.Count;
                if (rowFieldIndex > intCount - 1)
                {
                    for (int i = 0; i < rowFieldIndex - intCount + 1; i++)
                    {
                        GridLayoutPanelRowFields.Add(new LayoutPanelRowField());
                    }
                }
                this.GridLayoutPanelRowFields[rowFieldIndex].Height = height;
            }



// Grid
            foreach (DataRow dr in dataSetSheet.Tables[DataAccess.DataTableGridDefinition.TableGridDefinition].Rows)
            {
                // The grid's column and row position is recovered from its name by the two helper
                // methods. The name format they parse is the only link between a definition row
                // and its slot in Grids, and the later passes route rows by GridColumnIndex and
                // GridRowIndex, so these must agree.
                string gridName = dr["GridName"].ToString();

                int gridColumnIndex = GetGridColumnIndexFromGridName(gridName);
                int gridRowIndex = GetGridRowIndexFromGridName(gridName);

                // A grid is created only when no grid occupies that position. An existing grid is
                // kept with whatever it already holds and is just reconfigured from the row.
                if (this.Grids[gridColumnIndex, gridRowIndex] == null)
                {
                    Grid ctlGrid = new Grid();
                    // The new grid takes the sheet's MessageBlocked value at creation and fills
                    // its parent. This method does not copy MessageBlocked to grids that already
                    // existed.
                    ctlGrid.MessageBlocked = this.MessageBlocked;
                    ctlGrid.Dock = DockStyle.Fill;
                    this.Grids.Add(ctlGrid, gridColumnIndex, gridRowIndex);
                }

                // Applied to new and existing grids alike, so the definition row always has the
                // last word on the grid's settings.
                SetGridByDataRow(this.Grids[gridColumnIndex, gridRowIndex], dr);
            }

// Grid Head
            DataTable dtColumnField = dataSetSheet.Tables[DataAccess.DataTableColumnField.TableColumnField];

            // This pass must run after the grid pass above. Each row is routed to the grid at
            // (GridColumnIndex, GridRowIndex), and rows whose position holds no grid are skipped
            // rather than creating one.
            drsColumnHeader = dtColumnField.Select(
                "Zone='" + (int)ColumnHeaderFieldZone.GridIndex + "' or " +
                "Zone='" + (int)ColumnHeaderFieldZone.GridTree + "' or " +
                "Zone='" + (int)ColumnHeaderFieldZone.GridFixedList + "' or " +
                "Zone='" + (int)ColumnHeaderFieldZone.GridDynamicList + "'"
                );

            for (int r = 0; r < drsColumnHeader.Length; r++)
            {
                int intColumnHeaderIndex = (int)drsColumnHeader[r]["ColumnHeaderIndex"];
                int intGridColumnIndex = (int)drsColumnHeader[r]["GridColumnIndex"];
                int intGridRowIndex = (int)drsColumnHeader[r]["GridRowIndex"];
                ColumnHeaderFieldZone zone = (ColumnHeaderFieldZone)drsColumnHeader[r]["Zone"];
                int zoneIndex = (int)drsColumnHeader[r]["ZoneIndex"];

                switch (zone)
                {
                    case ColumnHeaderFieldZone.GridIndex:
                        // continue moves on to the next row. Nothing follows the switch in the
                        // loop body, so here it has the same effect as break, and the row is not
                        // used.
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] == null)
                            { continue; }

                        // The index column header is a single field list, so only
                        // ColumnHeaderIndex matters for growth; ZoneIndex is not used in this
                        // case.
                        intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.IndexColumnHeader.Fields.Count;
                        if (intColumnHeaderIndex > intCount - 1)
                        {
                            for (int i = 0; i < intColumnHeaderIndex - intCount + 1; i++)
                            {
                                Grids[intGridColumnIndex, intGridRowIndex].Header.IndexColumnHeader.Fields.Add(new ColumnHeaderField());
                            }
                        }

                        SetColumnHeaderFieldByDataRow(Grids[intGridColumnIndex, intGridRowIndex].Header.IndexColumnHeader.Fields[intColumnHeaderIndex], drsColumnHeader[r]);

                        break;
                    case ColumnHeaderFieldZone.GridTree:
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] == null)
                            { continue; }

                        // The tree column header is likewise a single field list grown by
                        // ColumnHeaderIndex.
                        intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.TreeColumnHeader.Fields.Count;
                        if (intColumnHeaderIndex > intCount - 1)
                        {
                            for (int i = 0; i < intColumnHeaderIndex - intCount + 1; i++)
                            {
                                Grids[intGridColumnIndex, intGridRowIndex].Header.TreeColumnHeader.Fields.Add(new ColumnHeaderField());
                            }
                        }

                        SetColumnHeaderFieldByDataRow(Grids[intGridColumnIndex, intGridRowIndex].Header.TreeColumnHeader.Fields[intColumnHeaderIndex], drsColumnHeader[r]);

                        break;
                    case ColumnHeaderFieldZone.GridFixedList:
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] == null)
                            { continue; }

                        // Fixed list headers are two-level. ZoneIndex picks which ColumnHeader in
                        // FixedColumnHeaders, grown first, and ColumnHeaderIndex picks the field
                        // inside it, grown second. For example, with no fixed headers and a row of
                        // ZoneIndex 1 and ColumnHeaderIndex 0, two ColumnHeaders are added, then
                        // one field in the second of them.
                        intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.FixedColumnHeaders.Count;
                        if (zoneIndex > intCount - 1)
                        {
                            for (int i = 0; i < zoneIndex - intCount + 1; i++)
                            {
                                Grids[intGridColumnIndex, intGridRowIndex].Header.FixedColumnHeaders.Add(new ColumnHeader());
                            }
                        }

                        // The count is reloaded here for the chosen header's field list, since the
                        // value above counted headers, not fields.
                        intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.FixedColumnHeaders[zoneIndex].Fields.Count;
                        if (intColumnHeaderIndex > intCount - 1)
                        {
                            for (int i = 0; i < intColumnHeaderIndex - intCount + 1; i++)
                            {
                                Grids[intGridColumnIndex, intGridRowIndex].Header.FixedColumnHeaders[zoneIndex].Fields.Add(new ColumnHeaderField());
                            }
                        }

                        SetColumnHeaderFieldByDataRow(Grids[intGridColumnIndex, intGridRowIndex].Header.FixedColumnHeaders[zoneIndex].Fields[intColumnHeaderIndex], drsColumnHeader[r]);

                        break;
                    case ColumnHeaderFieldZone.GridDynamicList:
                        // Same two-level growth as the fixed case, written with an if instead of
                        // continue; a position without a grid again leaves the row unused.
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] != null)
                        {
                            intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.DynamicColumnHeaders.Count;
                            if (zoneIndex > intCount - 1)
                            {
                                for (int i = 0; i < zoneIndex - intCount + 1; i++)
                                {
                                    Grids[intGridColumnIndex, intGridRowIndex].Header.DynamicColumnHeaders.Add(new ColumnHeader());
                                }
                            }

                            intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.DynamicColumnHeaders[zoneIndex].Fields.Count;
                            if (intColumnHeaderIndex > intCount - 1)
                            {
                                for (int i = 0; i < intColumnHeaderIndex - intCount + 1; i++)
                                {
                                    Grids[intGridColumnIndex, intGridRowIndex].Header.DynamicColumnHeaders[zoneIndex].Fields.Add(new ColumnHeaderField());
                                }
                            }

                            SetColumnHeaderFieldByDataRow(Grids[intGridColumnIndex, intGridRowIndex].Header.DynamicColumnHeaders[zoneIndex].Fields[intColumnHeaderIndex], drsColumnHeader[r]);
                        }

                        break;
                }
            }

// Grid Row Header
            drsRowHeader = dtRowField.Select(
                "Zone='" + (int)RowHeaderFieldZone.GridHeader + "' or " +
                "Zone='" + (int)RowHeaderFieldZone.GridView + "'"
                );

            for (int r = 0; r < drsRowHeader.Length; r++)
            {
                int intRowIndex = (int)drsRowHeader[r]["RowIndex"];
                // As in the earlier row pass, Height must be stored as Single for this unboxing to
                // succeed.
                float single = (float)drsRowHeader[r]["Height"];
                int intGridColumnIndex = (int)drsRowHeader[r]["GridColumnIndex"];
                int intGridRowIndex = (int)drsRowHeader[r]["GridRowIndex"];
                RowHeaderFieldZone zone = (RowHeaderFieldZone)drsRowHeader[r]["Zone"];

                switch (zone)
                {
                    case RowHeaderFieldZone.GridHeader:
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] == null)
                            { continue; }

                        // GridHeader heights go into the grid header's own row header list, grown
                        // by RowIndex.
                        intCount = Grids[intGridColumnIndex, intGridRowIndex].Header.RowHeaderFields.Count;
                        if (intRowIndex > intCount - 1)
                        {
                            for (int i = 0; i < intRowIndex - intCount + 1; i++)
                            {
                                Grids[intGridColumnIndex, intGridRowIndex].Header.RowHeaderFields.Add(new RowHeaderField());
                            }
                        }

                        this.Grids[intGridColumnIndex, intGridRowIndex].Header.RowHeaderFields[intRowIndex].Height = single;

                        break;
                    case RowHeaderFieldZone.GridView:
                        if (this.Grids[intGridColumnIndex, intGridRowIndex] != null)
                        {
                            // GridView heights go into NodeRowHeaderFields on the grid itself, not
                            // its Header, with the same grow-to-index rule.
                            intCount = Grids[intGridColumnIndex, intGridRowIndex].NodeRowHeaderFields.Count;
                            if (intRowIndex > intCount - 1)
                            {
                                for (int i = 0; i < intRowIndex - intCount + 1; i++)
                                {
                                    Grids[intGridColumnIndex, intGridRowIndex].NodeRowHeaderFields.Add(new RowHeaderField());
                                }
                            }

                            this.Grids[intGridColumnIndex, intGridRowIndex].NodeRowHeaderFields[intRowIndex].Height = single;
                        }

                        break;
                }
            }


// Cell
            {
                // Cells are matched by their four bounds rather than by an index. Running this
                // pass again on the same data therefore updates the cells found at those bounds
                // instead of adding more.
                DataRowCollection drsCell = dataSetSheet.Tables[DataAccess.DataTableCell.TableCell].Rows;
                foreach (DataRow drCell in drsCell)
                {
                    int columnIndexLeft = (int)drCell["ColumnIndexLeft"];
                    int columnIndexRight = (int)drCell["ColumnIndexRight"];
                    int rowIndexTop = (int)drCell["RowIndexTop"];
                    int rowIndexBottom = (int)drCell["RowIndexBottom"];

                    int gridColumnIndex = (int)drCell["GridColumnIndex"];
                    int gridRowIndex = (int)drCell["GridRowIndex"];
                    // Zone is unboxed as int and then converted to CellZone. A zone value with no
                    // case below is passed over by the switch and its row is not used.
                    CellZone zone = (CellZone)(int)drCell["Zone"];
                    int zoneIndex = (int)drCell["ZoneIndex"];

                    switch (zone)
                    {
                        case CellZone.GridDynamic:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                // Dynamic cell matrixes are grown by ZoneIndex, using the same
                                // rule as the header lists. A cell row can therefore create a
                                // matrix that has no matching column header.
                                intCount = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes.Count;
                                if (zoneIndex > intCount - 1)
                                {
                                    for (int i = 0; i < zoneIndex - intCount + 1; i++)
                                    {
                                        Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes.Add(new CellMatrix());
                                    }
                                }

                                // The lookup key is each stored bound plus one. For example, a row
                                // with ColumnIndexLeft 0, ColumnIndexRight 2, RowIndexTop 1 and
                                // RowIndexBottom 1 is looked up as [1, 3, 2, 2]. A null result
                                // means no cell with those bounds exists yet in this matrix.
                                Cell cell = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].Cells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    // A new cell is made by the matrix that will own it and given
                                    // its range from the row before it is added. Later lookups
                                    // find the cell by those bounds, so they are in place before
                                    // it enters the collection.
                                    cell = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].Cells.Add(cell);
                                }
                                // Content is copied for new and existing cells alike, so an
                                // existing cell's values are replaced from the row.
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.GridFixed:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                // Fixed cell matrixes follow the same growth and bound lookup as
                                // the dynamic ones, indexed by ZoneIndex.
                                intCount = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes.Count;
                                if (zoneIndex > intCount - 1)
                                {
                                    for (int i = 0; i < zoneIndex - intCount + 1; i++)
                                    {
                                        Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes.Add(new CellMatrix());
                                    }
                                }

                                Cell cell = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].Cells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].Cells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.GridIndex:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                // The index and tree zones each have a single cell matrix, so
                                // ZoneIndex is not read here and nothing needs to grow.
                                Cell cell = Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.Cells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.Cells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.GridTree:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                Cell cell = Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.Cells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.Cells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.PageFooter:
                            {
                                // Page and report zones belong to the sheet itself, so they need
                                // no grid and are always processed. The cell is created by the
                                // pageFooter object but stored through the PageFooterCells
                                // collection, which is also where the lookup looks.
                                Cell cell = PageFooterCells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = pageFooter.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    this.PageFooterCells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.PageHeader:
                            {
                                // Page header cells follow the same pattern, created by pageHeader
                                // and stored in PageHeaderCells.
                                Cell cell = PageHeaderCells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = pageHeader.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    this.PageHeaderCells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.ReportFooter:
                            {
                                // Report footer and report header cells repeat the pattern with
                                // their own creator object and collection.
                                Cell cell = ReportFooterCells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = reportFooter.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    this.ReportFooterCells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                        case CellZone.ReportHeader:
                            {
                                Cell cell = ReportHeaderCells[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cell == null)
                                {
                                    cell = reportHeader.NewCell();
                                    SetCellRangeByDataRow(ref cell, drCell);
                                    this.ReportHeaderCells.Add(cell);
                                }
                                SetCellByDataRow(ref cell, drCell);
                            }
                            break;
                    }
                }
            }

// Cell Style

            {
                // Cell styles mirror the cell pass: the same zone routing, the same plus-one bound
                // lookup, and the same order of create, set range, add, then fill for styles
                // missing at those bounds. Styles are kept in CellStyles, separate from Cells, so
                // a style row needs no matching cell row.
                DataRowCollection drsCell = dataSetSheet.Tables[DataAccess.DataTableCellStyle.TableCellStyle].Rows;
                foreach (DataRow drCell in drsCell)
                {
                    int columnIndexLeft = (int)drCell["ColumnIndexLeft"];
                    int columnIndexRight = (int)drCell["ColumnIndexRight"];
                    int rowIndexTop = (int)drCell["RowIndexTop"];
                    int rowIndexBottom = (int)drCell["RowIndexBottom"];

                    int gridColumnIndex = (int)drCell["GridColumnIndex"];
                    int gridRowIndex = (int)drCell["GridRowIndex"];
                    CellZone zone = (CellZone)(int)drCell["Zone"];
                    int zoneIndex = (int)drCell["ZoneIndex"];

                    switch (zone)
                    {
                        case CellZone.GridDynamic:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                // Like the cell pass, a style row can grow DynamicCellMatrixes by
                                // itself when its ZoneIndex is beyond the current count.
                                intCount = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes.Count;
                                if (zoneIndex > intCount - 1)
                                {
                                    for (int i = 0; i < zoneIndex - intCount + 1; i++)
                                    {
                                        Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes.Add(new CellMatrix());
                                    }
                                }

                                // Same plus-one key as the cells: bounds (0, 2, 1, 1) are looked
                                // up as [1, 3, 2, 2] in this matrix's CellStyles.
                                CellStyle cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].CellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.DynamicCellMatrixes[zoneIndex].CellStyles.Add(cellStyle);
                                }
                                // Applied to new and existing styles, so an existing style's
                                // values are replaced from the row.
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.GridFixed:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                intCount = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes.Count;
                                if (zoneIndex > intCount - 1)
                                {
                                    for (int i = 0; i < zoneIndex - intCount + 1; i++)
                                    {
                                        Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes.Add(new CellMatrix());
                                    }
                                }

                                CellStyle cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].CellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.FixedCellMatrixes[zoneIndex].CellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.GridIndex:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                // Index and tree zones again use their single matrix, so ZoneIndex
                                // is not read.
                                CellStyle cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.CellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.IndexCellMatrix.CellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.GridTree:
                            if (this.Grids[gridColumnIndex, gridRowIndex] != null)
                            {
                                CellStyle cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.CellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    Grids[gridColumnIndex, gridRowIndex].Header.TreeCellMatrix.CellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.PageFooter:
                            {
                                // Sheet-level zones need no grid; each style is created by its
                                // zone object and stored in the matching style collection.
                                CellStyle cellStyle = PageFooterCellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = pageFooter.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    this.PageFooterCellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.PageHeader:
                            {
                                CellStyle cellStyle = PageHeaderCellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = pageHeader.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    this.PageHeaderCellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.ReportFooter:
                            {
                                CellStyle cellStyle = ReportFooterCellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = reportFooter.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    this.ReportFooterCellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                        case CellZone.ReportHeader:
                            {
                                CellStyle cellStyle = ReportHeaderCellStyles[columnIndexLeft + 1, columnIndexRight + 1, rowIndexTop + 1, rowIndexBottom + 1];
                                if (cellStyle == null)
                                {
                                    cellStyle = reportHeader.NewCellStyle();
                                    SetCellStyleRangeByDataRow(ref cellStyle, drCell);
                                    this.ReportHeaderCellStyles.Add(cellStyle);
                                }
                                SetCellStyleByDataRow(ref cellStyle, drCell);
                            }
                            break;
                    }
                }
            }


// Grid Data
        for (int i = 0; i < dataSetGrid.Tables.Count; i++)
        {
            // Every table in dataSetGrid is expected to be a DataTableGrid. With as, a table of
            // any other type yields null and the next line throws.
            DataAccess.DataTableGrid dtg = dataSetGrid.Tables[i] as DataAccess.DataTableGrid;

            // Only columns from this index onward are treated as list data fields; their names are
            // parsed for a prefix, a zone index and a field index.
            int dynamicBeginningIndex = dtg.GetDynamicDataFieldBeginningIndex;

            string dataTableName = ((DataAccess.DataTableGrid)dataSetGrid.Tables[i]).TableName;
            // The table name identifies the grid the same way GridName does in the grid definition
            // pass.
            int gridColumnIndex = GetGridColumnIndexFromGridName(dataTableName);
            int gridRowIndex = GetGridRowIndexFromGridName(dataTableName);

            

        // Get count of fixed list columns in column headers
            int countOfDynamicColumnHeadersInGridColumnHeader = 0;
            // The counter ends up as the highest fixed-list zone index plus one among the data
            // columns. For example, fixed columns in zones 0 and 2 give 3 even when no zone 1
            // column exists; dynamic columns leave it unchanged, and no fixed columns leave it at
            // 0.
            for (int index = dynamicBeginningIndex; index < dataSetGrid.Tables[i].Columns.Count; index++)
            {
                string dataFieldName = dataSetGrid.Tables[i].Columns[index].ColumnName;
                string prefix = GetPrefixFromDataFieldName(dataFieldName);
                int zoneIndex = GetZoneIndexFromDataFieldName(dataFieldName);

                if (prefix == GridHeader.fixedColumnHeaderPrefix)
                {
                    if (zoneIndex + 1 > countOfDynamicColumnHeadersInGridColumnHeader)
                    {
                        countOfDynamicColumnHeadersInGridColumnHeader = zoneIndex + 1;
                    }
                }
            }

            // Existing nodes are cleared only when the grid exists. The node loop below calls the
            // grid without such a check, so each table with rows must resolve to an existing grid.
            if (Grids[gridColumnIndex, gridRowIndex] != null)
            {
                this.Grids[gridColumnIndex, gridRowIndex].View.NodesAll.Clear();
            }


            // Sorting by NodeLevel puts shallower nodes first, so a parent is already attached
            // when its children are read, provided each child's level is greater than its
            // parent's.
            DataView dataView = new DataView();
            dataView.Table = dataSetGrid.Tables[i];
            dataView.Sort = "NodeLevel";
            for (int j = 0; j < dataView.Count; j++)
            {
                // The node is created by the grid's view but is not placed in the tree until the
                // level check below.
                Node node = this.Grids[gridColumnIndex, gridRowIndex].View.NewNode();
                
                // NodeID, NodeLevel and ParentID are unboxed as int, so they must be int and not
                // DBNull; Text goes through ToString and tolerates DBNull.
                int nodeID = (int)dataView[j]["NodeID"];
                int nodeLevel = (int)dataView[j]["NodeLevel"];
                int parentID = (int)dataView[j]["ParentID"];
                string text = dataView[j]["Text"].ToString();

                node.ID = nodeID;
                node.Text = text;

                for (int k = dynamicBeginningIndex; k < dataSetGrid.Tables[i].Columns.Count; k++)
                {
                    int listIndex = 0;
                    string dataFieldName = dataSetGrid.Tables[i].Columns[k].ColumnName;
                    string prefix = GetPrefixFromDataFieldName(dataFieldName);
                    int zoneIndex = GetZoneIndexFromDataFieldName(dataFieldName);
                    int fieldIndex = GetFieldIndexFromDataFieldName(dataFieldName);

                    // Fixed lists take span indexes from 0 up to the fixed count minus one, and
                    // dynamic lists follow them. For example, with a counter of 3, a dynamic
                    // column with zone index 1 goes to span 4, while a fixed zone 1 column goes to
                    // span 1. A prefix matching neither leaves listIndex at 0.
                    if (prefix == GridHeader.fixedColumnHeaderPrefix)
                    {
                        listIndex = zoneIndex;
                    }
                    if (prefix == GridHeader.dynamicColumnHeaderPrefix)
                    {
                        listIndex = zoneIndex + countOfDynamicColumnHeadersInGridColumnHeader;
                    }

                    // The raw column value is stored as is, so DBNull passes through to the span.
                    // Nothing here grows node.Spans, so listIndex and fieldIndex must already be
                    // valid on the new node.
                    node.Spans[listIndex][fieldIndex].Value = dataView[j][dataFieldName]; 
                }

                // Level 1 rows become top-level nodes of the view; rows at any other level are
                // attached under a parent found by ID.
                if (nodeLevel == 1)
                {
                    this.Grids[gridColumnIndex, gridRowIndex].View.Nodes.Add(node);
                }
                else
                {
                    // The parent is searched linearly in NodesAll, which this relies on to include
                    // nodes attached in earlier iterations. The first node with a matching ID
                    // wins, and a node whose parent is not found is not added anywhere by this
                    // code.
                    for (int r = 0; r < this.Grids[gridColumnIndex, gridRowIndex].View.NodesAll.Count; r++)
                    {
                        if (parentID == this.Grids[gridColumnIndex, gridRowIndex].View.NodesAll[r].ID)
                        {
                            this.Grids[gridColumnIndex, gridRowIndex].View.NodesAll[r].Nodes.Add(node);
                            // Stops at the first match, so the node is attached to one parent even
                            // when several nodes share the ID.
                            break;
                        }
                    }
                }
            }
        }

        }

    }
}
