/*
 * Mirrors changes made inside the grids of the sheet's layout panel into the dataSetSheet tables,
 * and re-raises grid events as Sheet events that say which layout cell the grid sits in. Column
 * and row header field adds and removes shift the stored column-field, row-field, cell and
 * cell-style rows, add or delete the field's own row, and for list headers also update data field
 * names. Width and flag changes rewrite single values in the column-field and grid-definition
 * tables. All these handlers take the SheetID from row 0 of the sheet table, creating that row
 * through AddDataRowForSheet when the table is empty. The forwarding handlers find the grid's
 * column and row by scanning gridLayoutPanel.Controls for the sender. They copy any Cancel set by
 * Sheet listeners back onto the grid's own event args.
 */
using System;
using System.Timers;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Data.OracleClient;
using System.IO.Compression;

using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class Sheet : ControlBase
    {

        #region LayoutPanel with it's Grid
        /// <summary>
        /// 取消GridLayoutPanel中包含的一个Grid控件的订阅的事件。
        /// </summary>
        /// <param name="e"></param>
        private void GridLayoutPanel_UnHookGridEventHandler(LayoutPanelEventArgs e)
        {
             //先取消事件的订阅
            e.Grid.BeforeAddColumnHeaderField -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeAddColumnHeaderField);
            // Each line removes the handler for this Sheet instance from one grid event, because
            // delegates built on the same target and method compare equal. Removing a handler that
            // is not attached does nothing, so this method can run on a grid whatever its
            // subscriptions are. Once a grid is unhooked, its later header, node or scroll changes
            // neither update dataSetSheet nor raise Sheet events.
            e.Grid.BeforeAddRowHeaderField -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeAddRowHeaderField);
            e.Grid.BeforeRemoveColumnHeaderField -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeRemoveColumnHeaderField);
            e.Grid.BeforeRemoveRowHeaderField -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeRemoveRowHeaderField);
            e.Grid.HeaderCellAdded -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellAdded);
            e.Grid.HeaderCellPropertyChanged -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellPropertyChanged);
            e.Grid.HeaderCellRemoved -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellRemoved);
            e.Grid.HeaderCellStyleAdded -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellStyleAdded);
            e.Grid.HeaderCellStylePropertyChanged -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellStylePropertyChanged);
            e.Grid.HeaderCellStyleRemoved -= new EventHandler<GridEventArgs>(this.Grid_HeaderCellStyleRemoved);
            e.grid.ColumnHeaderFieldAdded -= new EventHandler<GridEventArgs>(this.Grid_ColumnHeaderFieldAdded);
            e.grid.ColumnHeaderFieldPropertyChanged -= new EventHandler<GridEventArgs>(this.Grid_ColumnHeaderFieldPropertyChanged);
            e.grid.ColumnHeaderFieldRemoved -= new EventHandler<GridEventArgs>(this.Grid_ColumnHeaderFieldRemoved);
            e.Grid.ColumnHeaderFieldWidthChanged -= new EventHandler<GridEventArgs>(this.Grid_ColumnHeaderFieldWidthChanged);
            e.Grid.RowHeaderFieldHeightChanged -= new EventHandler<GridEventArgs>(this.Grid_RowHeaderFieldHeightChanged);
            e.Grid.NodeAdded -= new EventHandler<GridEventArgs>(this.Grid_NodeAdded);
            e.Grid.NodeRemoved -= new EventHandler<GridEventArgs>(this.Grid_NodeRemoved);
            e.Grid.ShowRowHeaderChanged -= new EventHandler<GridEventArgs>(this.Grid_ShowRowHeaderChanged);            
            e.Grid.RowHeaderWidthChanged -= new EventHandler<GridEventArgs>(this.Grid_RowHeaderWidthChanged);
            e.Grid.NodeChanged -= new EventHandler<GridEventArgs>(this.Grid_NodeChanged);
            
            // The remaining events cover grid property flags, horizontal scrolling and node field
            // editing. Most of these are only forwarded as Sheet events, so a grid left subscribed
            // here would keep raising them on this Sheet.
            e.Grid.AutoAddRowHeaderFieldChanged -= new EventHandler<GridEventArgs>(this.Grid_AutoAddRowHeaderFieldChanged);
            e.Grid.EnableColumnHeaderContextMenuChanged -= new EventHandler<GridEventArgs>(this.Grid_EnableColumnHeaderContextMenuChanged);
            e.grid.BeforeNodeFieldCheckedChange -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeNodeFieldCheckedChange);
            e.grid.BeforeSelectedNodeFieldChange -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeSelectedNodeFieldIndexChange);
            e.grid.BeforeShowNodeFieldControl -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeShowNodeFieldControl);
            e.grid.HScroll -= new EventHandler<GridScrollEventArgs>(this.Grid_HScroll);
            e.grid.NodeFieldCheckedChanged -= new EventHandler<GridEventArgs>(this.Grid_NodeFieldCheckedChanged);
            // These node field control events use the plain EventHandler signature, so the
            // handlers removed here must match that signature rather than
            // EventHandler<GridEventArgs>.
            e.grid.NodeFieldComboBoxSelectedIndexChanged -= new EventHandler(this.Grid_NodeFieldComboBoxSelectedIndexChanged);
            e.grid.NodeFieldDateTimePickerValueChanged -= new EventHandler(this.Grid_NodeFieldDateTimePickerValueChanged);
            e.grid.NodeFieldGridTextBoxButtonClick -= new EventHandler(this.Grid_NodeFieldGridTextBoxButtonClick);
            e.grid.NodeFieldGridTextBoxGotFocus -= new EventHandler(this.Grid_NodeFieldGridTextBoxGotFocus);
            e.grid.NodeFieldGridTextBoxLostFocus -= new EventHandler(this.Grid_NodeFieldGridTextBoxLostFocus);
            e.grid.NodeFieldGridTextBoxSelectedItemChanged -= new EventHandler<GridEventArgs>(this.Grid_NodeFieldGridTextBoxSelectedItemChanged);
            e.grid.NodeFieldGridTextBoxTextChanged -= new EventHandler(this.Grid_NodeFieldGridTextBoxTextChanged);
            e.grid.NodeFieldKeyDown -= new System.Windows.Forms.KeyEventHandler(this.Grid_NodeFieldKeyDown);
            e.grid.BeforeNodeFieldValueChange -= new EventHandler<GridCancelEventArgs>(this.Grid_BeforeNodeFieldValueChange);


        }
        #endregion

        #region Grid_AutoAddRowHeaderFieldChanged
        /// <summary>
        /// 当Grid的AutoAddRowHeaderField属性发生变化时执行。
        /// 把AutoAddRowHeaderField属性值保存到SheetGridDefinition的AutoAddRowHeaderField字段中。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_AutoAddRowHeaderFieldChanged(object sender, GridEventArgs e)
        {
            // The SheetID is read from row 0 of the sheet table a few lines below, so a sheet row
            // is created first whenever that table is empty.
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }

            Grid grid = e.Grid;
            // The direct cast unboxes the cell, so the SheetID column must hold an Int32 here.
            // Several of the other handlers in this class go through Convert.ToInt32 instead.
            int iSheetID = (int)this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"];
            string sGridName;
            int iGridCol = -1;
            int iGridRow = -1;
            int iCol, iRow;
            // Scans the layout column by column for the grid that raised the event. The inner
            // break only ends the row loop, and the iGridCol check at the top of the next column
            // pass ends the outer loop. If no grid matches, both indices stay -1.
            for (iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            int iCol1 = iGridCol + 1;
            // The grid name joins the prefix, the sheet Index, IndexToAlphabet of the 1-based
            // column and the 1-based row. For example, the grid at column 0, row 1 of a sheet
            // whose Index is 3 is looked up as prefix + "3" + IndexToAlphabet(1) + "2".
            sGridName = Sheet.prefix + this.Index + SharedCommon.IndexToAlphabet(iCol1) + (iGridRow + 1).ToString();
            // The filter matches on both SheetID and GridName. If no definition row exists for
            // this grid, the flag change is not stored anywhere.
            DataRow[] rows = this.dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Select("SheetID='" + iSheetID 
                + "' and GridName='" + sGridName + "'");
            if (rows.Length > 0)
            {
                // BeginEdit and EndEdit bracket the assignment, so the row's change is committed,
                // and its change events raised, at EndEdit rather than during the assignment.
                rows[0].BeginEdit();
                // The value comes from the grid's viewRowHeader, not from a property on the grid
                // itself, and is stored in the AutoAddNewRowHeaderField column.
                rows[0]["AutoAddNewRowHeaderField"] = grid.viewRowHeader.AutoAddNewRowHeaderField;
                rows[0].EndEdit();
            }
        }
        #endregion

        #region Sheet中的Grid发生变化时更新数据表
        #region Grid_BeforeAddColumnHeaderField
        /// <summary>
        /// 将Sheet中Grid增加一个列头字段的信息保存到数据集dataSetSheet中。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeAddColumnHeaderField(object sender, GridCancelEventArgs e)
        {
            // Sheet listeners get the first chance to veto the insert. MessageBlocked only
            // suppresses this notification; the data set update below still runs when it is set.
            if (BeforeAddGridColumnHeaderField != null && !MessageBlocked)
            {
                // This search compares sender against gridLayoutPanel.Controls, while the lookup
                // further down compares e.Grid against Grids. The layout column and row go into
                // SheetGridCancelEventArgs so listeners know which grid is adding the field.
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            SheetGridCancelEventArgs se = new SheetGridCancelEventArgs(iCol, iRow,
                                e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex);
                            this.BeforeAddGridColumnHeaderField(this, se);
                            // Cancel is copied back so the grid itself drops the insert. A
                            // cancelled add returns before dataSetSheet is touched, which keeps
                            // the stored rows in step with the grid's real header fields.
                            e.Cancel = se.Cancel;
                            if (se.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
            }            
            // The row-field and column-field updates are keyed by SheetID, so a sheet row must
            // exist before any of them runs.
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }
            // bDone works as a not-yet-matched flag. The header is tested against the index
            // header, then the tree header, then each fixed list header, then each dynamic list
            // header. The first match clears the flag, so every later zone is skipped.
            bool bDone = true;
            int iSheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            // This is the position the new field will take within its own header, and it is passed
            // unchanged to every update below.
            int iColumnFieldIndex = e.ColumnHeaderFieldIndex;
            int iGridCol = -1;
            int iGridRow = -1;
            // Finds the layout column and row of e.Grid, using the same early-exit scan as the
            // other handlers in this class.
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            ColumnHeaderField ColumnHeaderField = e.ColumnHeaderField;

            // The index and tree zones each have a single header, so the list position passed for
            // them is 0.
            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.IndexColumnHeader)
            {  
                // Existing column-field, cell and cell-style rows are updated before the new
                // field's row is added, so the new row is not itself passed through those updates.
                this.UpdateColumnIndexBeforeInsert(iSheetID,
                    iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.UpdateDataTableCellBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.UpdateDataTableCellStyleBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.AddDataRowForColumnHeaderField(ColumnHeaderField, iSheetID, 
                    iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                bDone = false;
            }

            // Reached only when the header was not the index header. The steps are the same as for
            // the index zone but tagged with the tree zone.
            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.TreeColumnHeader)
            {
                this.UpdateColumnIndexBeforeInsert(iSheetID,
                    iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.UpdateDataTableCellBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.UpdateDataTableCellStyleBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.AddDataRowForColumnHeaderField(ColumnHeaderField, iSheetID, 
                    iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                bDone = false;
            }

            if (bDone)
            {
                // For list zones, iList is the header's position within FixedColumnHeaders and is
                // stored with the rows. Each list therefore keeps its own field indexes; a field
                // added to the third fixed header is recorded with list position 2.
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders[iList])
                    {
                        this.UpdateColumnIndexBeforeInsert(iSheetID,
                            iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.UpdateDataTableCellBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.UpdateDataTableCellStyleBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.AddDataRowForColumnHeaderField(ColumnHeaderField, iSheetID,
                            iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        // Only the fixed and dynamic list zones also update data field names. This
                        // runs after the field's row has been added.
                        this.UpdateDataFieldNameBeforeInsert(ColumnHeaderField, iGridCol, iGridRow, iColumnFieldIndex, ColumnHeaderFieldZone.GridFixedList, iList);
                        bDone = false;
                        // Each header object appears once in its list, so the search stops at the
                        // first match.
                        break;
                    }
                }
            }

            if (bDone)
            {
                // Dynamic list headers are numbered separately from fixed ones. A dynamic header
                // at list position 0 is a different zone from a fixed header at position 0.
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders[iList])
                    {
                        this.UpdateColumnIndexBeforeInsert(iSheetID, iColumnFieldIndex, 
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataTableCellBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataTableCellStyleBeforeInsertColumnField(iSheetID, iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.AddDataRowForColumnHeaderField(ColumnHeaderField, iSheetID,
                            iColumnFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataFieldNameBeforeInsert(ColumnHeaderField, iGridCol, iGridRow, iColumnFieldIndex, ColumnHeaderFieldZone.GridDynamicList, iList);
                        bDone = false;             
                        break;
                    }
                }
            }                      
        }
        #endregion

        #region Grid_BeforeAddRowHeaderField
        /// <summary>
        /// 将ColXRowY中的Grid增加一个行头字段的信息保存到数据集dataSetSheet中。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeAddRowHeaderField(object sender, GridCancelEventArgs e)
        {
            // Unlike the column case, no Sheet-level event is raised before a row header field is
            // added. The data set is therefore always updated, and nothing at this level can
            // cancel the insert.
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }
            bool bDone = true;
            int iSheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            int iRowFieldIndex = e.RowHeaderFieldIndex;
            int iGridCol = -1;
            int iGridRow = -1;
            // The new field's height is captured here because AddDataRowForRowHeaderField stores
            // it with the new row-field row.
            float iHeight = e.RowHeaderField.Height;
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            // Row fields have two zones: the grid's Header.RowHeader maps to GridHeader and the
            // grid's viewRowHeader maps to GridView. Index, cell and style rows are updated before
            // the new row is added, as in the column case.
            if (bDone && e.RowHeader == this.Grids[iGridCol, iGridRow].Header.RowHeader)
            {              
                this.UpdateRowIndexBeforeInsert(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                this.UpdateDataTableCellBeforeInsertRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                this.UpdateDataTableCellStyleBeforeInsertRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                this.AddDataRowForRowHeaderField(iSheetID, iRowFieldIndex, iHeight,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                bDone = false;
            }

            // Reached only when the header was not Header.RowHeader. A header matching neither
            // zone leaves the data set unchanged.
            if (bDone && e.RowHeader == this.Grids[iGridCol, iGridRow].viewRowHeader)
            {
                this.UpdateRowIndexBeforeInsert(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                this.UpdateDataTableCellBeforeInsertRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                this.UpdateDataTableCellStyleBeforeInsertRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                this.AddDataRowForRowHeaderField(iSheetID, iRowFieldIndex, iHeight,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                bDone = false;
            }            
        }
        #endregion

        #region Grid_BeforeRemoveColumnHeaderField
        /// <summary>
        /// 从数据集dataSetSheet中删除Sheet中Grid的一个列头字段的信息。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeRemoveColumnHeaderField(object sender, GridCancelEventArgs e)
        {
            // Sheet listeners can veto the removal. A cancelled removal returns before any row is
            // deleted, so the stored field stays in place along with the grid's.
            if (this.BeforeRemoveGridColumnHeaderField != null && !MessageBlocked)
            {
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (this.gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            SheetGridCancelEventArgs se = new SheetGridCancelEventArgs(iCol, iRow,
                                e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex);
                            this.BeforeRemoveGridColumnHeaderField(this, se);
                            e.Cancel = se.Cancel;
                            if (se.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            // With no column-field rows there is nothing to delete or renumber, so the handler
            // stops. This check comes after listeners have already been notified.
            if (this.dataSetSheet.Tables[DataTableColumnField.TableColumnField].Rows.Count == 0)
            {
                return;
            }
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }
            bool bDone = true;
            int iSheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            // Although named as a row index, this holds the removed column header field's index
            // within its header.
            int iRowFieldIndex = e.ColumnHeaderFieldIndex;
            int iGridCol = -1;
            int iGridRow = -1;
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            // The field's own row is deleted before the remaining column-field, cell and
            // cell-style rows are updated, so the deleted row is not passed through those updates.
            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.IndexColumnHeader)
            {
                this.DeleteDataRowColumnField(iSheetID, iRowFieldIndex, iGridCol, 
                    iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.UpdateColumnIndexAfterDelete(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.UpdateDataTableCellAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                this.UpdateDataTableCellStyleAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                bDone = false;
            }

            // Same sequence for the tree header. The bDone check keeps the index and tree zones
            // from both running for one event.
            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.TreeColumnHeader)
            {
                this.DeleteDataRowColumnField(iSheetID, iRowFieldIndex, iGridCol, 
                    iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.UpdateColumnIndexAfterDelete(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.UpdateDataTableCellAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                this.UpdateDataTableCellStyleAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                bDone = false;
            }

            if (bDone)
            {
                // The list position of the matching fixed header selects which list's rows are
                // deleted and renumbered.
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders[iList])
                    {
                        this.DeleteDataRowColumnField(iSheetID, iRowFieldIndex, iGridCol, 
                            iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.UpdateColumnIndexAfterDelete(iSheetID, iRowFieldIndex,
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.UpdateDataTableCellAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        this.UpdateDataTableCellStyleAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        // For list zones, data field names are updated last, after the
                        // column-field, cell and cell-style rows have been adjusted.
                        this.UpdateDataFieldNameAfterDelete(iGridCol, iGridRow, iRowFieldIndex, ColumnHeaderFieldZone.GridFixedList, iList);
                        bDone = false;
                        break;
                    }
                }
            }

            if (bDone)
            {
                // The dynamic list zone is searched only when no earlier zone matched.
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders[iList])
                    {
                        this.DeleteDataRowColumnField(iSheetID, iRowFieldIndex, 
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateColumnIndexAfterDelete(iSheetID, iRowFieldIndex,
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataTableCellAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataTableCellStyleAfterDeleteColumnField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        this.UpdateDataFieldNameAfterDelete(iGridCol, iGridRow, iRowFieldIndex, ColumnHeaderFieldZone.GridDynamicList, iList);
                        bDone = false;                     
                        break;
                    }
                }
            }
        }
        #endregion

        #region Grid_BeforeRemoveRowHeaderField
        /// <summary>
        /// 从数据集dataSetSheet中删除Sheet中Grid的一个行头字段的信息。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeRemoveRowHeaderField(object sender, GridCancelEventArgs e)
        {
            // No Sheet event is raised before a row header field is removed. If the row-field
            // table is empty the handler returns without touching the sheet table.
            if (this.dataSetSheet.Tables[DataTableRowField.TableRowField].Rows.Count == 0)
            {
                return;
            }
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }
            bool bDone = true;
            int iSheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            int iRowFieldIndex = e.RowHeaderFieldIndex;
            int iGridCol = -1;
            int iGridRow = -1;
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            // This zone is matched by comparing the header's Fields collection with
            // Header.RowHeaderFields, not by comparing header objects as the add handler does.
            if (bDone && e.RowHeader.Fields == this.Grids[iGridCol, iGridRow].Header.RowHeaderFields)
            {               
                this.DeleteDataRowRowField(iSheetID, iRowFieldIndex, 
                    iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);               
                this.UpdateRowIndexAfterDelete(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                this.UpdateDataTableCellAfterDeleteRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                this.UpdateDataTableCellStyleAfterDeleteRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridHeader);
                bDone = false;
            }

            // The view zone is matched on the viewRowHeader object itself. The order of steps is
            // delete, then update the row-field, cell and cell-style rows.
            if (bDone && e.RowHeader == this.Grids[iGridCol, iGridRow].viewRowHeader)
            {
                this.DeleteDataRowRowField(iSheetID, iRowFieldIndex, 
                    iGridCol, iGridRow, RowHeaderFieldZone.GridView);              
                this.UpdateRowIndexAfterDelete(iSheetID, iRowFieldIndex,
                    iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                this.UpdateDataTableCellAfterDeleteRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                this.UpdateDataTableCellStyleAfterDeleteRowField(iSheetID, iRowFieldIndex, iGridCol, iGridRow, RowHeaderFieldZone.GridView);
                bDone = false;
            }
        }
        #endregion
        #endregion

        #region Sheet中的Grid节点信息发生变化时产生的事件
        #region Grid_BeforeNodeFieldValueChange
        /// <summary>
        /// 当节点字段要发生变化时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeNodeFieldValueChange(object sender, GridCancelEventArgs e)
        {
            // This forwarding runs whether or not MessageBlocked is set, unlike the column header
            // field handlers.
            if (BeforeNodeFieldValueChange != null)
            {
                SheetGridCancelEventArgs se = null;
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            // The layout position goes into the constructor. The node, field,
                            // field index and both tag values are copied one by one so listeners
                            // see the same values the grid offered.
                            se = new SheetGridCancelEventArgs(iCol, iRow);
                            se.node = e.node;
                            se.nodeField = e.nodeField;
                            se.nodeFieldIndex = e.nodeFieldIndex;
                            se.tagNew = e.tagNew;
                            se.tag = e.tag;
                            // Cancel starts false, so only a listener can veto the value change.
                            se.Cancel = false;
                            this.BeforeNodeFieldValueChange(this, se);
                            e.Cancel = se.Cancel;
                            // Only the first layout cell holding the sender is reported. If no
                            // cell matches, e.Cancel keeps whatever the grid set.
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_BeforeNodeFieldCheckedChange
        /// <summary>
        /// 当改变节点字段的Checked属性时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeNodeFieldCheckedChange(object sender, GridCancelEventArgs e)
        {
            // Only the node is passed on here, not the field or its index, so listeners of this
            // Sheet event cannot tell which field's Checked value is changing.
            if (BeforeNodeFieldCheckedChange != null)
            {
                SheetGridCancelEventArgs se = null;
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (this.gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            // The args carry the grid's layout column and row plus the node. The
                            // listener's Cancel is copied back before returning.
                            se = new SheetGridCancelEventArgs(iCol, iRow, e.node);
                            this.BeforeNodeFieldCheckedChange(this, se);
                            e.Cancel = se.Cancel;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_BeforeSelectedNodeFieldIndexChange
        /// <summary>
        /// 当改变节点字段的SelectedIndex属性时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeSelectedNodeFieldIndexChange(object sender, GridCancelEventArgs e)
        {
            // Forwards the grid's before-change of a node field's selection under the Sheet's
            // BeforeSelectedNodeFieldChange event, with the same node-only arguments as the
            // Checked case.
            if (BeforeSelectedNodeFieldChange != null)
            {
                SheetGridCancelEventArgs se = null;
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (this.gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            se = new SheetGridCancelEventArgs(iCol, iRow, e.node);
                            this.BeforeSelectedNodeFieldChange(this, se);
                            e.Cancel = se.Cancel;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_BeforeShowNodeFieldControl
        /// <summary>
        /// 当显示一个节点的NodeFieldControl前被执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridCancelEventArgs事件参数。</param>
        private void Grid_BeforeShowNodeFieldControl(object sender, GridCancelEventArgs e)
        {
            // A dedicated args type is used here because listeners deal with the field control
            // about to be shown. Setting its Cancel stops the grid from showing the control.
            if (BeforeShowNodeFieldControl != null)
            {
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (this.gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            // The node is read through the Node property here, where the other
                            // forwarders read the node field directly.
                            SheetGridNodeFieldControlEventArgs se = new SheetGridNodeFieldControlEventArgs(iCol, iRow, e.Node);
                            this.BeforeShowNodeFieldControl(this, se);
                            e.Cancel = se.Cancel;
                            return;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Sheet中的Grid发生其他事件
        #region Grid_ColumnHeaderFieldAdded
        /// <summary>
        /// 当Grid的ColumnHeaderFieldAdded属性发生变化时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_ColumnHeaderFieldAdded(object sender, GridEventArgs e)
        {
            // This is an after-the-fact notification, so there is no Cancel to copy back. It is
            // skipped when MessageBlocked is set or when nothing is subscribed.
            if (this.GridColumnHeaderFieldAdded != null && !MessageBlocked)
            {
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            // A new SheetGridEventArgs is built for each raise, carrying the
                            // layout cell and the header, field and field index from the grid's
                            // args.
                            this.GridColumnHeaderFieldAdded(this, new SheetGridEventArgs(iCol, iRow,
                                e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_ColumnHeaderFieldPropertyChanged
        /// <summary>
        /// 当Grid的ColumnHeaderFieldPropertyChanged属性发生变化时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_ColumnHeaderFieldPropertyChanged(object sender, GridEventArgs e)
        {
            // Forwards property changes of a column header field with the same arguments as the
            // add notification. MessageBlocked and an empty subscriber list both skip it.
            if (this.GridColumnHeaderFieldPropertyChanged != null && !MessageBlocked)
            {
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            this.GridColumnHeaderFieldPropertyChanged(this, new SheetGridEventArgs(iCol, iRow,
                                e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_ColumnHeaderFieldRemoved
        /// <summary>
        /// 当Grid的ColumnHeaderFieldRemoved属性发生变化时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_ColumnHeaderFieldRemoved(object sender, GridEventArgs e)
        {
            // Forwards the removal notification. This follows the data set update already done in
            // Grid_BeforeRemoveColumnHeaderField, unless that removal was cancelled.
            if (this.GridColumnHeaderFieldRemoved != null && !MessageBlocked)
            {
                for (int iCol = 0; iCol < this.gridLayoutPanel.ColumnFields.Count; iCol++)
                {
                    for (int iRow = 0; iRow < this.gridLayoutPanel.RowFields.Count; iRow++)
                    {
                        if (gridLayoutPanel.Controls[iCol, iRow] == sender)
                        {
                            this.GridColumnHeaderFieldRemoved(this, new SheetGridEventArgs(iCol, iRow,
                                e.columnHeader, e.columnHeaderField, e.columnHeaderFieldIndex));
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid_ColumnHeaderFieldWidthChanged
        /// <summary>
        /// 当列头字段的宽度发生变化时执行。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_ColumnHeaderFieldWidthChanged(object sender, GridEventArgs e)
        {
            // Widths are only written into existing column-field rows. With none stored, the
            // change is ignored rather than creating rows.
            if (this.dataSetSheet.Tables[DataTableColumnField.TableColumnField].Rows.Count == 0)
            {
                return;
            }
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }
            bool bDone = true;
            int iSheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            int iColumnFieldIndex = e.ColumnHeaderFieldIndex;
            int iGridCol = -1;
            int iGridRow = -1;
            // The width is read from the field after the change, so the stored value matches what
            // the grid now shows.
            float Width = e.ColumnHeaderField.Width;
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            // Index and tree widths are stored with list position 0, matching how those zones are
            // recorded on insert.
            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.IndexColumnHeader)
            {
                this.UpdateColumnFieldWidth(iSheetID, iColumnFieldIndex, Width,
                    iGridCol, iGridRow, ColumnHeaderFieldZone.GridIndex, 0);
                bDone = false;
            }

            if (bDone && e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.TreeColumnHeader)
            {
                this.UpdateColumnFieldWidth(iSheetID, iColumnFieldIndex, Width,
                    iGridCol, iGridRow, ColumnHeaderFieldZone.GridTree, 0);
                bDone = false;
            }

            if (bDone)
            {
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.FixedColumnHeaders[iList])
                    {
                        // Both list zones pass iList as the list position. So a width change in
                        // any fixed or dynamic header is stored against its own list.
                        this.UpdateColumnFieldWidth(iSheetID, iColumnFieldIndex, Width,
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridFixedList, iList);
                        bDone = false;
                        break;
                    }
                }
            }

            if (bDone)
            {
                for (int iList = 0; iList < this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders.Count; iList++)
                {
                    if (e.ColumnHeader == this.Grids[iGridCol, iGridRow].Header.DynamicColumnHeaders[iList])
                    {
                        this.UpdateColumnFieldWidth(iSheetID, iColumnFieldIndex, Width,
                            iGridCol, iGridRow, ColumnHeaderFieldZone.GridDynamicList, iList);
                        bDone = false;                                              
                        // Returning here has the same effect as breaking, since nothing follows in
                        // the method.
                        return;
                    }
                }
            }
        }
        #endregion

        #region Grid_EnableColumnHeaderContextMenuChanged
        /// <summary>
        /// 当Grid的EnableColumnHeaderContextMenu属性发生变化时执行。
        /// 把EnableColumnHeaderContextMenu属性值保存到SheetGridDefinition的EnableColumnHeaderContextMenu字段中。
        /// </summary>
        /// <param name="sender"> 发生事件的对象。</param>
        /// <param name="e"> GridEventArgs事件参数。</param>
        private void Grid_EnableColumnHeaderContextMenuChanged(object sender, GridEventArgs e)
        {
            // Same preparation as the AutoAddRowHeaderField handler: the sheet row must exist
            // before the SheetID is read and unboxed below.
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                this.AddDataRowForSheet();
            }

            Grid grid = e.Grid;
            int iSheetID = (int)this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"];
            string sGridName;
            int iGridCol = -1;
            int iGridRow = -1;
            for (int iCol = 0; iCol < this.GridLayoutPanelColumnFields.Count; iCol++)
            {
                if (iGridCol != -1)
                {
                    break;
                }
                for (int iRow = 0; iRow < this.GridLayoutPanelRowFields.Count; iRow++)
                {
                    if (e.Grid == this.Grids[iCol, iRow])
                    {
                        iGridCol = iCol;
                        iGridRow = iRow;
                        break;
                    }
                }
            }
            int iCol1 = iGridCol + 1;
            // Built the same way as in Grid_AutoAddRowHeaderFieldChanged, so both flags land in
            // the same grid-definition row for a given grid.
            sGridName = Sheet.prefix + this.Index + SharedCommon.IndexToAlphabet(iCol1) + (iGridRow + 1).ToString();
            // A DataView with a RowFilter is used here instead of DataTable.Select. dv[0] is a
            // DataRowView, and its BeginEdit and EndEdit commit the change to the underlying
            // grid-definition row.
            DataView dv = new DataView(this.dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition]);
            dv.RowFilter = "SheetID='" + iSheetID
                + "' and GridName='" + sGridName + "'";
            if (dv.Count > 0)
            {                
                dv[0].BeginEdit();
                // The flag is read from the grid's Header and written to the
                // EnableColumnHeaderContextMenu column of the first matching definition row only.
                dv[0]["EnableColumnHeaderContextMenu"] = grid.Header.EnableColumnHeaderContextMenu;
                dv[0].EndEdit();
            }           
        }
        #endregion
        #endregion
    }
}
