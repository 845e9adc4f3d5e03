/*
 * Keeps the Sheet's four cell matrices (report header, page header, page footer and report
 * footer), their row headers, the grid layout panel and the sheet's DataSet in step while row
 * header lines are added, removed, selected or resized, and while the sheet scrolls sideways. Row
 * header changes run in two phases: a "before" handler lets a Sheet-level subscriber cancel,
 * resizes the matching matrix's cell arrays and rewrites the row-field, cell and cell-style
 * tables, then an "after" handler refreshes all four matrices' structure and raises the matching
 * Sheet event. Most handlers find the zone by comparing the incoming row header (or sender) by
 * reference against the stored row headers. The SheetID used for table lookups is read from the
 * first row of the sheet table, which is created first when that table is empty. MessageBlocked
 * decides whether the DataSet tables are touched; the cell arrays are rebuilt either way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Sheet 报表格式设计用工作簿控件..
    /// </summary>
    public partial class Sheet : ControlBase
    {
        /// <summary>
        /// Copies the grid's new ShowRowHeader flag into its row in the grid definition table,
        /// which is found by SheetID plus a grid name rebuilt from the grid's position in the Grids
        /// array.
        /// </summary>
        private void Grid_ShowRowHeaderChanged(object sender, GridEventArgs e)
        {
            // Rows[0] is read just below, and on an empty row collection that index would throw,
            // so a sheet row is created first.
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                AddDataRowForSheet();
            }

            // Local alias for the grid that raised the event; its ShowRowHeader value is the one
            // written back at the end.
            Grid grd = e.Grid;

            // find target grid name
            int sheetID = (int)this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"];  // 获取列的值，当一个 Sheet 中有多个 Grid 时，这句代码需要修改
            string gridName;

            // Both indexes start at -1 as "not found" markers. If the grid is not in the array
            // they stay -1, and the name below is built from IndexToAlphabet(0) and "0".
            int gridColumnIndex = -1;
            int gridRowIndex = -1;
            // The inner break only leaves the row loop, so the outer loop checks gridColumnIndex
            // on its next pass to stop scanning once a match was found.
            for (int i = 0; i < this.GridLayoutPanelColumnFields.Count; i++)
            {
                if (gridColumnIndex != -1)
                    break;

                for (int j = 0; j < this.GridLayoutPanelRowFields.Count; j++)
                {
                    // Grids are compared by reference, so only the exact Grid instance held at [i,
                    // j] matches.
                    if (e.Grid == this.Grids[i, j])
                    {
                        gridColumnIndex = i;
                        gridRowIndex = j;
                        break;
                    }
                }
            }

            // The name joins prefix, this sheet's Index, the column as 1-based input to
            // IndexToAlphabet, and the 1-based row number. For example a grid at column index 1
            // and row index 2 yields prefix + Index + IndexToAlphabet(2) + "3".
            gridName = prefix + this.Index + SharedCommon.IndexToAlphabet((gridColumnIndex + 1)) + (gridRowIndex + 1).ToString();

            // find target datarow in DataTableGridDefinition
            DataRow[] rows = this.dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Select("SheetID='" + sheetID + "' and GridName='" + gridName + "'");

            // When no definition row matches, nothing is written; when several match, only the
            // first one is updated.
            if (rows.Length > 0)
            {
                rows[0].EndEdit();
                // The value stored is the grid's current flag after the change, not a toggle of
                // the old stored value.
                rows[0]["ShowGridRowHeader"] = grd.ShowRowHeader;
                rows[0].EndEdit();
            }
        }

        /// <summary>
        /// Moves the column header, the four matrices and the grid layout panel together when the
        /// horizontal scroll bar moves; e.NewValue becomes the index of the left-most visible
        /// column field.
        /// </summary>
        private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // 调整自身行头控件的滚动状态
            this.columnHeader.LeftMostVisibleFieldIndex = e.NewValue;

            // 强制结束单元格中可能正在编辑的输入框，以修正行中其它列按本次滚动错误调整后的位置
            this.reportHeader.EndEditSelectedCell();
            this.pageHeader.EndEditSelectedCell();
            this.pageFooter.EndEditSelectedCell();
            this.reportFooter.EndEditSelectedCell();

            // Scroll state is refreshed only after every open editor has been ended, so no matrix
            // recalculates around an input box still placed at the old offset.
            this.reportHeader.UpdateScrollState();
            this.pageHeader.UpdateScrollState();
            this.pageFooter.UpdateScrollState();
            this.reportFooter.UpdateScrollState();

            // 修正 GridLayoutPanelMatrix 中各 Grid 的位置，使其能和外围其它单元格形成一个整体
            this.DoLayoutGridLayoutPanel();
        }

        /// <summary>
        /// Before a single line is inserted into a row header: asks the subscriber, grows the
        /// matching matrix's cell arrays at FieldIndex, then shifts and inserts rows in the DataSet
        /// tables. A cancel stops all of it, because the return comes before any array or table
        /// change.
        /// </summary>
        private void RowHeader_BeforeAddRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            //20071208 增加
            //防止在外部事件中调用msgBox导致异常
            if (this.BeforeAddRowHeaderField != null && !this.MessageBlocked)
            {
                // 在增加行头 Field 之前发生的事件
                SheetRowHeaderCancelEventArgs sheetArgs = null;
                // These are separate ifs, not else-ifs; if several matched, the last assignment
                // would be the one passed on.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    // The Sheet-level args carry the zone instead of the raw row header object,
                    // plus the field and its insert position.
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.GridMatrix, e.Field, e.FieldIndex);
                }

                // The subscriber may set Cancel on sheetArgs; that value is then read back below.
                this.BeforeAddRowHeaderField(this, sheetArgs);

                // 根据用户选择决定是否添加指定的 RowField
                e.Cancel = sheetArgs.Cancel;
                // Copying Cancel onto e lets the row header that raised the event see the veto and
                // skip the insert.
                if (sheetArgs.Cancel == true)
                {
                    return; // 返回，禁止添加 RowField
                }
            }
            // 2008-07-15
            // 调整各 CellMatrix 中的结构数组，以预留足够的位置来存储插入行头列的信息
            if (e.RowHeader == this.reportHeaderRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportHeader.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
            }
            // The grid layout panel row header has no branch in this block, so inserting into it
            // rebuilds no matrix cell array here.
            if (e.RowHeader == this.reportFooterRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportFooter.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
            }
            if (e.RowHeader == this.pageHeaderRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageHeader.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
            }
            if (e.RowHeader == this.pageFooterRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageFooter.RebuildCellArrayBeforeInsertRowHeaderField(e.FieldIndex);
            }
            
            // With MessageBlocked set, the matrix arrays above have still been resized but none of
            // the DataSet tables change.
            if (!this.MessageBlocked)
            {
                // A sheet row is needed for the SheetID read below; an empty sheet table would
                // make Rows[0] throw.
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }
                // skip turns false after the first matching zone, so at most one zone's table
                // updates run per call.
                bool skip = true;   // 控制增加 DataRow 的代码是否要执行

                // 获取必要的列的值
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);  // 获取列的值，当一个 Sheet 中有多个 Grid 时，这句代码需要修改
                // FieldIndex is the position the new line takes; rows at that index and after it
                // are the ones the update calls are given.
                int fieldIndex = e.FieldIndex;
                // The new line's height is captured here and stored in the row-field data row
                // created at the end of the zone branch.
                float fieldHeight = e.Field.Height;

                // 20080806 2008 08 06 根据行头区域，分别修改 DataGridCellStyle 中的信息
                if (skip && e.RowHeader == this.reportHeaderRowHeader)
                {
                    // The three update calls run before the new data row is added, so they only
                    // see rows that existed before this insert. The two -1 arguments are passed
                    // the same way in every zone of this handler.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // The new row-field data row is added last, carrying sheetID, the insert
                    // position and the height read above.
                    this.AddDataRowForRowHeaderField(sheetID, fieldIndex, fieldHeight, -1, -1, RowHeaderFieldZone.ReportHeader);
                    skip = false;
                }
                
                // 添加 DataRow
                if (skip && e.RowHeader == this.reportFooterRowHeader)
                {
                    // Same four-step order as the report header branch, keyed to the report footer
                    // zone.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);
                    
                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    this.AddDataRowForRowHeaderField(sheetID, fieldIndex, fieldHeight, -1, -1, RowHeaderFieldZone.ReportFooter);
                    skip = false;
                }
                if (skip && e.RowHeader == this.pageHeaderRowHeader)
                {
                    // Same four-step order, keyed to the page header zone.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    this.AddDataRowForRowHeaderField(sheetID, fieldIndex, fieldHeight, -1, -1, RowHeaderFieldZone.PageHeader);
                    skip = false;
                }
                if (skip && e.RowHeader == this.pageFooterRowHeader)
                {
                    // Same four-step order, keyed to the page footer zone.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    this.AddDataRowForRowHeaderField(sheetID, fieldIndex, fieldHeight, -1, -1, RowHeaderFieldZone.PageFooter);
                    skip = false;
                }
                if (skip && e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    // The grid layout panel zone gets table updates even though no matrix cell
                    // array was rebuilt for it above.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1,-1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    this.AddDataRowForRowHeaderField(sheetID, fieldIndex, fieldHeight, -1, -1, RowHeaderFieldZone.GridLayoutPanel);
                    skip = false;
                }
            }
        }
        /// <summary>
        /// This is the range form of the insert handler. It uses the BeforeAddRowHeaderFieldRange subscriber and e.Fields.
        /// The cell arrays grow by e.Fields.Count, but the shift calls below pass only fieldIndex.
        /// </summary>
        private void RowHeader_BeforeAddRowHeaderFieldRange(object sender, RowHeaderFieldCancelEventArgs e)
        {
            //20071208 增加
            //防止在外部事件中调用msgBox导致异常
            if (this.BeforeAddRowHeaderFieldRange != null && !this.MessageBlocked)
            {
                // 在增加行头 Field 之前发生的事件
                SheetRowHeaderCancelEventArgs sheetArgs = null;
                // The Sheet args are built from the whole Fields collection, with FieldIndex as
                // the position of the first inserted line.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportHeader, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportFooter, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageHeader, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageFooter, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.GridMatrix, e.Fields, e.FieldIndex);
                }

                // Raised only when a range subscriber is attached and MessageBlocked is false; the
                // single-field BeforeAddRowHeaderField subscriber is not called by this handler.
                this.BeforeAddRowHeaderFieldRange(this, sheetArgs);

                // 根据用户选择决定是否添加指定的 RowField
                e.Cancel = sheetArgs.Cancel;
                // A cancel returns before any cell array or table is touched, and e.Cancel carries
                // the veto back to the row header.
                if (sheetArgs.Cancel == true)
                {
                    return; // 返回，禁止添加 RowField
                }
            }
            // 2008-07-15
            // 调整各 CellMatrix 中的结构数组，以预留足够的位置来存储插入行头列的信息
            if (e.RowHeader == this.reportHeaderRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportHeader.RebuildCellArrayBeforeAddRowHeaderFieldRange(e.Fields.Count);
            }
            // Same growth by the number of inserted fields, for the report footer matrix.
            if (e.RowHeader == this.reportFooterRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportFooter.RebuildCellArrayBeforeAddRowHeaderFieldRange(e.Fields.Count);
            }
            if (e.RowHeader == this.pageHeaderRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageHeader.RebuildCellArrayBeforeAddRowHeaderFieldRange(e.Fields.Count);
            }
            if (e.RowHeader == this.pageFooterRowHeader)
            {
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageFooter.RebuildCellArrayBeforeAddRowHeaderFieldRange(e.Fields.Count);
            }

            // As in the single form, MessageBlocked only stops the table updates; the cell arrays
            // above are already resized.
            if (!this.MessageBlocked)
            {
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                // skip limits the work to the first matching zone.
                bool skip = true;   // 控制增加 DataRow 的代码是否要执行

                // 获取必要的列的值
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);  // 获取列的值，当一个 Sheet 中有多个 Grid 时，这句代码需要修改
                // Only the insert position is read here; unlike the single form no height is
                // taken, since the fields themselves are handed to the range add below.
                int fieldIndex = e.FieldIndex;

                // 20080806 2008 08 06 根据行头区域，分别修改 DataGridCellStyle 中的信息
                if (skip && e.RowHeader == this.reportHeaderRowHeader)
                {
                    // Existing rows are updated before the new rows are added, so these calls
                    // never see the inserted range.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // All inserted fields go to one call, which receives the collection and the
                    // start position.
                    this.AddDataRowForRowHeaderFieldRange(sheetID, e.Fields, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);
                    skip = false;
                }

                if (skip && e.RowHeader == this.reportFooterRowHeader)
                {
                    // Report footer branch with the same order: three updates, then the range add.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    this.AddDataRowForRowHeaderFieldRange(sheetID, e.Fields, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);
                    skip = false;
                }
                if (skip && e.RowHeader == this.pageHeaderRowHeader)
                {
                    // Page header branch with the same order.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    this.AddDataRowForRowHeaderFieldRange(sheetID, e.Fields, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);
                    skip = false;
                }
                if (skip && e.RowHeader == this.pageFooterRowHeader)
                {
                    // Page footer branch with the same order.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-15 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    this.AddDataRowForRowHeaderFieldRange(sheetID, e.Fields, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);
                    skip = false;
                }
                if (skip && e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    // Grid layout panel branch: table updates only, as there is no matrix array
                    // change for this zone above.
                    this.UpdateRowIndexBeforeInsert(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleBeforeInsertRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    this.AddDataRowForRowHeaderFieldRange(sheetID, e.Fields, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);
                    skip = false;
                }
            }
        }

        /// <summary>
        /// Runs before a row header line is removed. Unlike the add handlers, the BeforeRemoveRowHeaderField subscriber is
        /// asked even when MessageBlocked is set.
        /// </summary>
        private void RowHeader_BeforeRemoveRowHeaderField(object sender, RowHeaderFieldCancelEventArgs e)
        {
            // The subscriber is asked first; a cancel returns before the matrix or tables change
            // and is copied to e so the row header keeps the line.
            if (this.BeforeRemoveRowHeaderField != null)
            {
                // 在删除行头 Field 之前发生的事件
                SheetRowHeaderCancelEventArgs sheetArgs = null;
                // These are independent ifs. If the header is unmatched, sheetArgs stays null when
                // it is passed to BeforeRemoveRowHeaderField.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.ReportFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.PageFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderCancelEventArgs(SheetZone.GridMatrix, e.Field, e.FieldIndex);
                }

                // sheetArgs is handed to the subscriber, whose Cancel value is read back right
                // after.
                this.BeforeRemoveRowHeaderField(this, sheetArgs);

                // 根据用户选择决定是否删除指定的 RowField
                e.Cancel = sheetArgs.Cancel;
                if (sheetArgs.Cancel == true)
                {
                    return; // 返回，禁止删除 RowField
                }
            }
            
            // 2008-07-15
            // 调整各 CellMatrix 中的结构数组，以移除被删除行头列的信息
            if (e.RowHeader == this.reportHeaderRowHeader)
            {
                // 首先将 ReportHeader 中指定的 RowField 置为 Null 以满足撤销操作的需要
                this.reportHeader.DoRemoveRowHeaderField(e.FieldIndex, e.FieldIndex);
                
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportHeader.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
            }
            // Report footer: the removed line is cleared first, then the cell arrays are shrunk at
            // the same index.
            if (e.RowHeader == this.reportFooterRowHeader)
            {
                // 首先将 ReportFooter 中指定的 RowField 置为 Null 以满足撤销操作的需要
                this.reportFooter.DoRemoveRowHeaderField(e.FieldIndex, e.FieldIndex);
                
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.reportFooter.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
            }
            // Page header: clear the line, then shrink the cell arrays.
            if (e.RowHeader == this.pageHeaderRowHeader)
            {
                // 首先将 PageHeader 中指定的 RowField 置为 Null 以满足撤销操作的需要
                this.pageHeader.DoRemoveRowHeaderField(e.FieldIndex, e.FieldIndex);
                
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageHeader.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
            }
            // Page footer: clear the line, then shrink the cell arrays. The grid layout panel has
            // no such step here.
            if (e.RowHeader == this.pageFooterRowHeader)
            {
                // 首先将 PageFooter 中指定的 RowField 置为 Null 以满足撤销操作的需要
                this.pageFooter.DoRemoveRowHeaderField(e.FieldIndex, e.FieldIndex);
                
                // 为了保证编辑时 RowHeader 和 Grid 之间的滚动同步，因此在该语句执行时调用了 this.Sheet.UpdateStructure()
                this.pageFooter.RebuildCellArrayBeforeRemoveRowHeaderField(e.FieldIndex);
            }
            // With MessageBlocked set, the matrix has already lost the line above, but the tables
            // are left as they are.
            if (!this.MessageBlocked)
            {
                // This check comes before the sheet row is created, so an empty row-field table
                // also leaves the sheet table empty.
                if (this.dataSetSheet.Tables[DataTableRowField.TableRowField].Rows.Count == 0)
                {
                    // 如果 DataTableRowField 中没有 DataRow，则表示不是编辑状态或还没有执行过 AddRowField，此时 DataTable 数据有效
                    return;
                }
                // Needed only because Rows[0] is read for the SheetID next.
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                // skip lets only the first matching zone run its deletions and updates.
                bool skip = true;

                // 获取必要的列的值
                Int32 sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);   // 获取列的值，当一个 Sheet 中有多个 Grid 时，这句代码需要修改
                // The removed line's index; rows after it are the ones shifted by the update
                // calls.
                Int32 fieldIndex = e.FieldIndex;
                // 通过 skip 标志保证只处理一个区域
                if (skip && e.RowHeader == this.reportHeaderRowHeader)
                {
                    // 删除对应的 DataRow 并更新其它的 DataRow 以保持数据一致性
                    this.DeleteDataRowRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 调整其它 DataRow 中的行索引值
                    this.UpdateRowIndexAfterDelete(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportHeader);

                    skip = false;
                }
                // Report footer branch: delete first, then the row index, cell and cell-style
                // updates.
                if (skip && e.RowHeader == this.reportFooterRowHeader)
                {
                    this.DeleteDataRowRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);
                    this.UpdateRowIndexAfterDelete(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.ReportFooter);

                    skip = false;
                }
                // Page header branch, same delete-then-update order.
                if (skip && e.RowHeader == this.pageHeaderRowHeader)
                {
                    this.DeleteDataRowRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);
                    this.UpdateRowIndexAfterDelete(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageHeader);

                    skip = false;
                }
                // Page footer branch, same delete-then-update order.
                if (skip && e.RowHeader == this.pageFooterRowHeader)
                {
                    this.DeleteDataRowRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);
                    this.UpdateRowIndexAfterDelete(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.PageFooter);

                    skip = false;
                }
                // Grid layout panel branch, same order, with no matrix change made for this zone
                // above.
                if (skip && e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    this.DeleteDataRowRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);
                    this.UpdateRowIndexAfterDelete(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加
                    this.UpdateDataTableCellAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    // 2008-07-17 添加，使 DataRow 中的信息保持和真实的单元格区域顺序一致
                    this.UpdateDataTableCellStyleAfterDeleteRowField(sheetID, fieldIndex, -1, -1, RowHeaderFieldZone.GridLayoutPanel);

                    skip = false;
                }
            }
        }

        /// <summary>
        /// Clears the content of the matrix whose row header raised the menu click. The match is on
        /// sender, and the grid layout panel row header has no branch, so a click from it does
        /// nothing here.
        /// </summary>
        private void RowHeader_ContextMenuItemClearContentClick(object sender, EventArgs e)
        {
            if (sender == this.reportHeaderRowHeader)
            {
                this.reportHeader.DoClearContent();
            }
            if (sender == this.pageHeaderRowHeader)
            {
                this.pageHeader.DoClearContent();
            }
            if (sender == this.pageFooterRowHeader)
            {
                this.pageFooter.DoClearContent();
            }
            if (sender == this.reportFooterRowHeader)
            {
                this.reportFooter.DoClearContent();
            }
        }

        /// <summary>
        /// Copies from the matrix matching sender, with the selection treated as whole rows.
        /// </summary>
        private void RowHeader_ContextMenuItemCopyClick(object sender, EventArgs e)
        {
            if (sender == this.reportHeaderRowHeader)
            {
                this.reportHeader.DoCopy(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageHeaderRowHeader)
            {
                this.pageHeader.DoCopy(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageFooterRowHeader)
            {
                this.pageFooter.DoCopy(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.reportFooterRowHeader)
            {
                this.reportFooter.DoCopy(CellMatrixSelectedRegionType.EntireRow);
            }
        }

        /// <summary>
        /// Cuts from the matrix matching sender, with the selection treated as whole rows.
        /// </summary>
        private void RowHeader_ContextMenuItemCutClick(object sender, EventArgs e)
        {
            if (sender == this.reportHeaderRowHeader)
            {
                this.reportHeader.DoCut(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageHeaderRowHeader)
            {
                this.pageHeader.DoCut(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageFooterRowHeader)
            {
                this.pageFooter.DoCut(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.reportFooterRowHeader)
            {
                this.reportFooter.DoCut(CellMatrixSelectedRegionType.EntireRow);
            }
        }

        /// <summary>
        /// Pastes into the matrix matching sender, with whole rows as the region type.
        /// </summary>
        private void RowHeader_ContextMenuItemPasteClick(object sender, EventArgs e)
        {
            if (sender == this.reportHeaderRowHeader)
            {
                this.reportHeader.DoPaste(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageHeaderRowHeader)
            {
                this.pageHeader.DoPaste(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.pageFooterRowHeader)
            {
                this.pageFooter.DoPaste(CellMatrixSelectedRegionType.EntireRow);
            }
            if (sender == this.reportFooterRowHeader)
            {
                this.reportFooter.DoPaste(CellMatrixSelectedRegionType.EntireRow);
            }
        }

        /// <summary>
        /// After one line is added, all four matrices get the insert at FieldIndex whichever row
        /// header raised the event, so the four stay aligned row for row. Borders are then fixed,
        /// structures refreshed, and only then is the Sheet subscriber told.
        /// </summary>
        private void RowHeader_RowHeaderFieldAdded(object sender, RowHeaderFieldEventArgs e)
        {
            this.reportHeader.DoInsertRowHeaderField(e.FieldIndex);
            this.reportFooter.DoInsertRowHeaderField(e.FieldIndex);
            this.pageHeader.DoInsertRowHeaderField(e.FieldIndex);
            this.pageFooter.DoInsertRowHeaderField(e.FieldIndex);

            // 调整各 CellMatrix 中 GridLayoutPanel 附近的单元格边框
            ProcessCellStyleBorder(reportHeader, this.reportHeaderRowHeader);
            // Border fixing runs before UpdateStructure, so the refresh works with the adjusted
            // cell styles.
            ProcessCellStyleBorder(reportFooter, this.reportFooterRowHeader);
            ProcessCellStyleBorder(pageHeader, this.pageHeaderRowHeader);
            ProcessCellStyleBorder(pageFooter, this.pageFooterRowHeader);

            // 修改所有 CellMatrix 中的单元格结构和数据
            this.reportHeader.UpdateStructure();
            // UpdateStructure runs for all four matrices, not only the zone that changed.
            this.pageHeader.UpdateStructure();
            this.pageFooter.UpdateStructure();
            this.reportFooter.UpdateStructure();

            // The RowHeaderFieldAdded subscriber is told about the add only after the whole structure has been
            // updated. An unmatched header passes null.
            if (this.RowHeaderFieldAdded != null)
            {
                // 触发 SheetRowHeaderFieldAdded 事件
                SheetRowHeaderEventArgs sheetArgs = null;
                // As in the before handlers, separate ifs pick the zone for the Sheet-level args.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.GridMatrix, e.Field, e.FieldIndex);
                }

                // Raised after every matrix has been refreshed, so a subscriber sees the finished
                // structure.
                this.RowHeaderFieldAdded(this, sheetArgs);
            }
        }

        /// <summary>
        /// After a range is added: unlike the single form, no DoInsertRowHeaderField call is made
        /// here; the handler only fixes borders, refreshes the four matrices and raises the range
        /// event.
        /// </summary>
        private void RowHeader_RowHeaderFieldRangeAdded(object sender, RowHeaderFieldEventArgs e)
        {
            // 调整各 CellMatrix 中 GridLayoutPanel 附近的单元格边框
            ProcessCellStyleBorder(reportHeader, this.reportHeaderRowHeader);
            // Border fixing comes before the structure refresh, as in the single-field handler.
            ProcessCellStyleBorder(reportFooter, this.reportFooterRowHeader);
            ProcessCellStyleBorder(pageHeader, this.pageHeaderRowHeader);
            ProcessCellStyleBorder(pageFooter, this.pageFooterRowHeader);

            // 修改所有 CellMatrix 中的单元格结构和数据
            this.reportHeader.UpdateStructure();
            // All four matrices are refreshed regardless of which header changed.
            this.pageHeader.UpdateStructure();
            this.pageFooter.UpdateStructure();
            this.reportFooter.UpdateStructure();

            // RowHeaderFieldRangeAdded receives e.Fields instead of a single field. An unmatched header passes null.
            if (this.rowHeaderFieldRangeAdded != null)
            {
                // 触发 SheetRowHeaderFieldRangeAdded 事件
                SheetRowHeaderEventArgs sheetArgs = null;
                // The args carry e.Fields, the whole added set, with FieldIndex as its start.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportHeader, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportFooter, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageHeader, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageFooter, e.Fields, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.GridMatrix, e.Fields, e.FieldIndex);
                }

                // Raised only after all four matrices have been refreshed.
                this.rowHeaderFieldRangeAdded(this, sheetArgs);
            }
        }

        /// <summary>
        /// After a line is removed: the matrix cell arrays were already shrunk in the before
        /// handler, so here all four matrices only refresh their structure before the event is
        /// raised.
        /// </summary>
        private void RowHeader_RowHeaderFieldRemoved(object sender, RowHeaderFieldEventArgs e)
        {
            // 修改所有 CellMatrix 中的单元格结构和数据
            this.reportHeader.UpdateStructure();
            // Refreshing every matrix keeps them consistent even though only one zone lost a line.
            this.pageHeader.UpdateStructure();
            this.pageFooter.UpdateStructure();
            this.reportFooter.UpdateStructure();

            // RowHeaderFieldRemoved is called after the structure refresh. An unmatched header passes null.
            if (this.rowHeaderFieldRemoved != null)
            {
                // 触发 SheetRowHeaderFieldRemoved 事件
                SheetRowHeaderEventArgs sheetArgs = null;
                // Zone selection for the removal event, with the removed field and its former
                // index.
                if (e.RowHeader == this.reportHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.reportFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.ReportFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageHeaderRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageHeader, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.pageFooterRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.PageFooter, e.Field, e.FieldIndex);
                }
                if (e.RowHeader == this.gridLayoutPanelRowHeader)
                {
                    sheetArgs = new SheetRowHeaderEventArgs(SheetZone.GridMatrix, e.Field, e.FieldIndex);
                }

                // The subscriber is called after the refresh, so the matrices already reflect the
                // removal.
                this.rowHeaderFieldRemoved(this, sheetArgs);
            }
        }

        /// <summary>
        /// Turns a selection in a row header into an entire-row selection in the matching matrix,
        /// from the top-most to the bottom-most selected field, then sets that matrix's
        /// external-selection flag and refreshes its scroll state. The grid layout panel row header
        /// has no branch, so its selections change no matrix here.
        /// </summary>
        private void RowHeader_RowHeaderFieldSelected(object sender, RowHeaderEventArgs e)
        {
            if (e.RowHeader == this.reportHeaderRowHeader)
            {
                // Writes the selected field range to the console for the report header zone only;
                // the other zones do not log.
                Console.WriteLine("executing Sheet.RowHeader_RowHeaderFieldSelected() with STMFieldIndex = " + e.SelectedTopMostFieldIndex.ToString() + " SBMFieldIndex = " + e.SelectedBottomMostFieldIndex.ToString());
                // The field under the mouse-down point is passed along with the top-most and
                // bottom-most selected fields.
                this.reportHeader.SetSelectedRegionEntireRow(e.RowHeader.MouseDownFieldIndex, e.selectedTopMostFieldIndex, e.selectedBottomMostFieldIndex);
                // The flag is set after SetSelectedRegionEntireRow returns, so it is not yet set
                // while that call runs.
                this.reportHeader.isExternallySettingRegion = true;

                // Scroll state is refreshed after the new selection and flag are in place.
                this.reportHeader.UpdateScrollState();
            }

            if (e.RowHeader == this.reportFooterRowHeader)
            {
                // Report footer: same select, flag, then scroll refresh order.
                this.reportFooter.SetSelectedRegionEntireRow(e.RowHeader.MouseDownFieldIndex, e.selectedTopMostFieldIndex, e.selectedBottomMostFieldIndex);
                this.reportFooter.isExternallySettingRegion = true;

                this.reportFooter.UpdateScrollState();
            }

            if (e.RowHeader == this.pageHeaderRowHeader)
            {
                // Page header: same select, flag, then scroll refresh order.
                this.pageHeader.SetSelectedRegionEntireRow(e.RowHeader.MouseDownFieldIndex, e.selectedTopMostFieldIndex, e.selectedBottomMostFieldIndex);
                this.pageHeader.isExternallySettingRegion = true;

                this.pageHeader.UpdateScrollState();
            }

            if (e.RowHeader == this.pageFooterRowHeader)
            {
                // Page footer: same select, flag, then scroll refresh order.
                this.pageFooter.SetSelectedRegionEntireRow(e.RowHeader.MouseDownFieldIndex, e.selectedTopMostFieldIndex, e.selectedBottomMostFieldIndex);
                this.pageFooter.isExternallySettingRegion = true;

                this.pageFooter.UpdateScrollState();
            }
            
        }

        /// <summary>
        /// Any row header height change re-runs the whole sheet layout, so every zone below the
        /// changed header is placed again.
        /// </summary>
        private void RowHeader_RowHeaderHeightChanged(object sender, RowHeaderEventArgs e)
        {
            this.DoLayout();
        }
    }
}
