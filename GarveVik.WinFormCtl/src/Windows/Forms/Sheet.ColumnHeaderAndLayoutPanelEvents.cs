/*
 * Keeps the sheet's four cell areas (report header, report footer, page header, page footer) and
 * its dataSetSheet tables in step with changes made in the column header and the grid layout
 * panel. A column-header change runs in a fixed order: subscribers of the matching Sheet "Before"
 * event may veto it, then the four areas adjust their cell arrays, then dataSetSheet rows are
 * shifted, added or deleted under the SheetID read from the first row of the sheet table. The
 * "after" handlers refresh the areas' structure and re-raise the change as a Sheet event.
 * Layout-panel handlers persist column widths, row heights and grid definitions, and hook or
 * unhook the Sheet's handlers on each grid added to or removed from the panel. While
 * MessageBlocked is true, the Before events are not raised and the dataset is left untouched.
 */
using System;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms {
    public partial class Sheet : ControlBase {
        #region Event Handler

        private void ColumnHeader_BeforeAddColumnHeaderFieldRange(
            object sender, ColumnHeaderFieldCancelEventArgs e) {
            if (this.BeforeAddColumnHeaderFieldRange != null && !this.MessageBlocked) {
                SheetColumnHeaderCancelEventArgs args = new SheetColumnHeaderCancelEventArgs(
                                                                    e.Fields,
                                                                    e.FieldIndex
                                                                    );
                this.BeforeAddColumnHeaderFieldRange(this, args);
                // The veto is copied back so the column header that raised the event can see it
                // and abandon the insert.
                e.Cancel = args.Cancel;
                if (args.Cancel) return;
            }
            // Each area rebuilds its cell array for e.Fields.Count new columns here. That is why
            // ColumnHeader_ColumnHeaderFieldRangeAdded only refreshes borders and structure and
            // never calls DoInsertColumnHeaderField.
            if (e.ColumnHeader == this.columnHeader) {
                reportHeader.RebuildCellArrayBeforeAddColumnHeaderFieldRange(
                    e.Fields.Count);
                reportFooter.RebuildCellArrayBeforeAddColumnHeaderFieldRange(
                    e.Fields.Count);
                pageHeader.RebuildCellArrayBeforeAddColumnHeaderFieldRange(
                    e.Fields.Count);
                pageFooter.RebuildCellArrayBeforeAddColumnHeaderFieldRange(
                    e.Fields.Count);
            }
            if (!MessageBlocked) {
                // Creates the sheet row on demand so that Rows[0] below exists. The SheetID of
                // that first row is the key every later call uses.
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int columnFieldIndex = e.FieldIndex;
                if (e.ColumnHeader == columnHeader) {
                    // Existing column indices, cell rows and style rows are updated before the new
                    // field rows are added. Each call gets the same trailing arguments with
                    // ColumnHeaderFieldZone.Sheet, so all four act on the same zone.
                    UpdateColumnIndexBeforeInsert(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    UpdateDataTableCellBeforeInsertColumnField(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    UpdateDataTableCellStyleBeforeInsertColumnField(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    AddDataRowForColumnHeaderFieldRange(
                        e.Fields, sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                }
            }
        }
        /// <summary>
        /// Mirrors the range-insert handler for a single field that is about to be removed. The
        /// veto comes first. Then each area drops the column and rebuilds its cell array, before
        /// the column header actually removes the field. ColumnHeader_ColumnHeaderFieldRemoved
        /// therefore only refreshes structure.
        /// </summary>
        private void ColumnHeader_BeforeRemoveColumnHeaderField(
                                object sender, ColumnHeaderFieldCancelEventArgs e) {
            if (this.BeforeRemoveColumnHeaderField != null && !this.MessageBlocked) {
                SheetColumnHeaderCancelEventArgs args = new SheetColumnHeaderCancelEventArgs(
                                                                    e.Field,
                                                                    e.FieldIndex
                                                                    );
                this.BeforeRemoveColumnHeaderField(this, args);
                e.Cancel = args.Cancel;
                if (args.Cancel) return;
            }
            if (e.ColumnHeader == this.columnHeader) {
                // The field index is passed as both arguments, so each area removes exactly the
                // one column at e.FieldIndex before its cell array is rebuilt.
                reportHeader.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
                reportFooter.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
                pageHeader.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
                pageFooter.DoRemoveColumnHeaderField(e.FieldIndex, e.FieldIndex);
                reportHeader.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
                reportFooter.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
                pageHeader.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
                pageFooter.RebuildCellArrayBeforeRemoveColumnHeaderField(e.FieldIndex);
            }
            if (!MessageBlocked) {
                // With no column field rows there is nothing to delete or renumber. Returning here
                // also avoids creating a sheet row just for a removal.
                if (dataSetSheet.Tables[DataTableColumnField.TableColumnField].Rows.Count == 0)
                    return;
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                    AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int columnFieldIndex = e.FieldIndex;
                if (e.ColumnHeader == columnHeader) {
                    // The field's row is deleted before the indices above it are renumbered. Cells
                    // and cell styles are then renumbered with the same index, so all three tables
                    // end up with matching column numbers.
                    DeleteDataRowColumnField(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0
                        );
                    UpdateColumnIndexAfterDelete(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0
                        );
                    UpdateDataTableCellAfterDeleteColumnField(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0
                        );
                    UpdateDataTableCellStyleAfterDeleteColumnField(
                        sheetID, columnFieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0
                        );
                }
            }
        }
        /// <summary>
        /// Runs after a single field has been inserted. Unlike the range case, the areas insert
        /// their column here, at e.FieldIndex. Borders are then recomputed for each area against
        /// its own row header, and UpdateStructure runs last so it sees the new columns and
        /// borders. The Sheet event is raised whether or not MessageBlocked is set.
        /// </summary>
        private void ColumnHeader_ColumnHeaderFieldAdded(object sender, ColumnHeaderFieldEventArgs e) {
            reportHeader.DoInsertColumnHeaderField(e.FieldIndex);
            reportFooter.DoInsertColumnHeaderField(e.FieldIndex);
            pageHeader.DoInsertColumnHeaderField(e.FieldIndex);
            pageFooter.DoInsertColumnHeaderField(e.FieldIndex);
            
            ProcessCellStyleBorder(reportHeader, reportHeaderRowHeader);
            ProcessCellStyleBorder(reportFooter, reportFooterRowHeader);
            ProcessCellStyleBorder(pageHeader, pageHeaderRowHeader);
            ProcessCellStyleBorder(pageFooter, pageFooterRowHeader);

            reportHeader.UpdateStructure();
            pageHeader.UpdateStructure();
            pageFooter.UpdateStructure();
            reportFooter.UpdateStructure();
            if (this.ColumnHeaderFieldAdded != null) {
                this.ColumnHeaderFieldAdded(this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
            }
        }
        /// <summary>
        /// The areas were already resized in ColumnHeader_BeforeAddColumnHeaderFieldRange, so only
        /// the border and structure refresh remains. The Sheet event carries the whole field
        /// collection and the starting index.
        /// </summary>
        private void ColumnHeader_ColumnHeaderFieldRangeAdded(object sender, ColumnHeaderFieldEventArgs e) {
            ProcessCellStyleBorder(reportHeader, reportHeaderRowHeader);
            ProcessCellStyleBorder(reportFooter, reportFooterRowHeader);
            ProcessCellStyleBorder(pageHeader, pageHeaderRowHeader);
            ProcessCellStyleBorder(pageFooter, pageFooterRowHeader);

            reportHeader.UpdateStructure();
            pageHeader.UpdateStructure();
            pageFooter.UpdateStructure();
            reportFooter.UpdateStructure();
            if (this.ColumnHeaderFieldRangeAdded != null) {
                this.ColumnHeaderFieldRangeAdded(this, new SheetColumnHeaderEventArgs(
                                                          e.Fields, e.FieldIndex));
            }
        }
        /// <summary>
        /// The areas already dropped the column in ColumnHeader_BeforeRemoveColumnHeaderField, so
        /// here they only refresh their structure before the Sheet event is raised.
        /// </summary>
        private void ColumnHeader_ColumnHeaderFieldRemoved(object sender, ColumnHeaderFieldEventArgs e) {
            reportHeader.UpdateStructure();
            pageHeader.UpdateStructure();
            pageFooter.UpdateStructure();
            reportFooter.UpdateStructure();
            if (this.ColumnHeaderFieldRemoved != null) {
                this.ColumnHeaderFieldRemoved(
                    this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
            }
        }
        /// <summary>
        /// Selecting header fields selects entire columns, from the left-most to the right-most
        /// selected field, in each of the four areas. The mouse-down field index is passed along
        /// with them. The trace line writes both bounds to the console.
        /// </summary>
        private void ColumnHeader_ColumnHeaderFieldSelected(object sender, ColumnHeaderEventArgs e) {
            Console.WriteLine("Sheet.ColumnHeader_ColumnHeaderFieldSelected() with SLMFieldIndex = " + e.SelectedLeftMostFieldIndex.ToString() + " SRMFieldIndex = " + e.SelectedRightMostFieldIndex.ToString());
            reportHeader.SetSelectedRegionEntireColumn(
                e.columnHeader.MouseDownFieldIndex,
                e.selectedLeftMostFieldIndex, e.selectedRightMostFieldIndex
                );
            // isExternallySettingRegion is set on each area after its region is set and before it
            // is refreshed, so the Refresh runs with the flag already true.
            reportHeader.isExternallySettingRegion = true;
            reportHeader.Refresh();
            reportFooter.SetSelectedRegionEntireColumn(
                e.columnHeader.MouseDownFieldIndex,
                e.selectedLeftMostFieldIndex, e.selectedRightMostFieldIndex
                );
            reportFooter.isExternallySettingRegion = true;
            reportFooter.Refresh();
            pageHeader.SetSelectedRegionEntireColumn(
                e.columnHeader.MouseDownFieldIndex,
                e.selectedLeftMostFieldIndex, e.selectedRightMostFieldIndex
                );
            pageHeader.isExternallySettingRegion = true;
            pageHeader.Refresh();
            pageFooter.SetSelectedRegionEntireColumn(
                e.columnHeader.MouseDownFieldIndex,
                e.selectedLeftMostFieldIndex, e.selectedRightMostFieldIndex
                );
            pageFooter.isExternallySettingRegion = true;
            pageFooter.Refresh();
        }
        /// <summary>
        /// Percentage mode at run time returns at once: widths are not persisted and the areas are
        /// not resized. Site != null &amp;&amp; DesignMode is the design-time test. In that mode
        /// ColumnHeader_WidthChanged recomputes the widths instead.
        /// </summary>
        private void ColumnHeader_ColumnHeaderFieldWidthChanged(object sender, ColumnHeaderFieldEventArgs e) {
            if (columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage &&
                    !(Site != null && DesignMode))
                return;
            // The width is written to the dataset only when the column field table exists, and
            // only for the sheet's own column header. The areas are resized in either case.
            if(dataSetSheet.Tables.Contains(DataTableColumnField.TableColumnField)) {
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int columnFieldIndex = e.FieldIndex;
                float columnFieldWidth = e.Field.Width;
                if (e.ColumnHeader == columnHeader) {
                    UpdateColumnFieldWidth(
                        sheetID, columnFieldIndex, columnFieldWidth, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                }
            }

            // Every area is resized before any of them recomputes its resized region, so each
            // region update sees the new sizes of the others.
            reportHeader.UpdateSize();
            pageHeader.UpdateSize();
            pageFooter.UpdateSize();
            reportFooter.UpdateSize();

            reportHeader.UpdateResizedRegion();
            pageHeader.UpdateResizedRegion();
            pageFooter.UpdateResizedRegion();
            reportFooter.UpdateResizedRegion();

            if (this.ColumnHeaderFieldWidthChanged != null) {
                this.ColumnHeaderFieldWidthChanged(
                    this, new SheetColumnHeaderEventArgs(e.Field, e.FieldIndex));
            }
        }
        /// <summary>
        /// Clear Content from the column header's context menu clears the current selection in all
        /// four areas, in a fixed order: report header, page header, page footer, report footer.
        /// </summary>
        private void ColumnHeader_ContextMenuItemClearContentClick(object sender, EventArgs e) {
            this.reportHeader.DoClearContent();
            this.pageHeader.DoClearContent();
            this.pageFooter.DoClearContent();
            this.reportFooter.DoClearContent();
        }
        /// <summary>
        /// Copy, cut and paste act on entire columns, matching the whole-column selection made in
        /// ColumnHeader_ColumnHeaderFieldSelected. Each area performs the operation on its own part
        /// of that selection.
        /// </summary>
        private void ColumnHeader_ContextMenuItemCopyClick(object sender, EventArgs e) {
            reportHeader.DoCopy(CellMatrixSelectedRegionType.EntireColumn);
            pageHeader.DoCopy(CellMatrixSelectedRegionType.EntireColumn);
            pageFooter.DoCopy(CellMatrixSelectedRegionType.EntireColumn);
            reportFooter.DoCopy(CellMatrixSelectedRegionType.EntireColumn);
        }
        private void ColumnHeader_ContextMenuItemCutClick(object sender, EventArgs e) {
            reportHeader.DoCut(CellMatrixSelectedRegionType.EntireColumn);
            pageHeader.DoCut(CellMatrixSelectedRegionType.EntireColumn);
            pageFooter.DoCut(CellMatrixSelectedRegionType.EntireColumn);
            reportFooter.DoCut(CellMatrixSelectedRegionType.EntireColumn);
        }
        private void ColumnHeader_ContextMenuItemPasteClick(object sender, System.EventArgs e) {
            reportHeader.DoPaste(CellMatrixSelectedRegionType.EntireColumn);
            pageHeader.DoPaste(CellMatrixSelectedRegionType.EntireColumn);
            pageFooter.DoPaste(CellMatrixSelectedRegionType.EntireColumn);
            reportFooter.DoPaste(CellMatrixSelectedRegionType.EntireColumn);
        }
        /// <summary>
        /// The column header's drag is over, so the vertical splitter line is hidden. Its position
        /// stays as it was set while the drag was in progress.
        /// </summary>
        private void ColumnHeader_HideDraggingLine(object sender, ColumnHeaderEventArgs e) {
            vSplitter.ShowDraggingLine = false;
        }
        /// <summary>
        /// Keeps the horizontal scroll bar on the first visible field. ScrollBar.Value throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum, so out-of-range indices leave the
        /// bar where it is. The areas and the layout panel are updated either way.
        /// </summary>
        private void ColumnHeader_LeftMostVisibleFieldIndexChanged(object sender, EventArgs e) {
            if (columnHeader.LeftMostVisibleFieldIndex >= hScrollBar.Minimum &&
               columnHeader.LeftMostVisibleFieldIndex <= hScrollBar.Maximum)
                hScrollBar.Value = columnHeader.LeftMostVisibleFieldIndex;
            reportHeader.UpdateScrollState();
            pageHeader.UpdateScrollState();
            pageFooter.UpdateScrollState();
            reportFooter.UpdateScrollState();


            DoLayoutGridLayoutPanel();
        }
        /// <summary>
        /// Moves the splitter line from column-header x to sheet x by adding the corner width, when
        /// the row header is shown, and the border thickness. For example, draggingX 100, a corner
        /// 40 wide and Fixed3D give Left = 100 + 40 + 2 = 142. With FixedSingle the same values
        /// give 141.
        /// </summary>
        private void ColumnHeader_MoveDraggingLine(object sender, ColumnHeaderEventArgs e) {
            switch (borderStyle) {
                case BorderStyle.Fixed3D:
                    vSplitter.Left = e.draggingX +
                        (showRowHeader ? corner.Width : 0) + 2;
                    break;
                case BorderStyle.FixedSingle:
                    vSplitter.Left = e.draggingX +
                        (showRowHeader ? corner.Width : 0) + 1;
                    break;
                case BorderStyle.None:
                    vSplitter.Left = e.draggingX + 
                        (showRowHeader ? corner.Width : 0);
                    break;
            }
        }
        /// <summary>
        /// Shows the splitter as a one-pixel line, positioned by the same rule as
        /// ColumnHeader_MoveDraggingLine. It runs from the top of the sheet down to the horizontal
        /// scroll bar, when that bar is visible. BringToFront keeps it drawn above the sheet's
        /// other child controls.
        /// </summary>
        private void ColumnHeader_ShowDraggingLine(object sender, ColumnHeaderEventArgs e) {
            vSplitter.ShowDraggingLine = true;
            switch (borderStyle) {
                case BorderStyle.Fixed3D:
                    vSplitter.Left = e.draggingX +
                        (showRowHeader ? corner.Width : 0) + 2;
                    break;
                case BorderStyle.FixedSingle:
                    vSplitter.Left = e.draggingX +
                        (showRowHeader ? corner.Width : 0) + 1;
                    break;
                case BorderStyle.None:
                    vSplitter.Left = e.draggingX +
                        (showRowHeader ? corner.Width : 0);
                    break;
            }
            vSplitter.Top = 0;
            vSplitter.Height = this.Height -
                (hScrollBar.Visible ? hScrollBar.Height : 0);
            vSplitter.Width = 1;
            vSplitter.BringToFront();
        }
        /// <summary>
        /// processingColumnHeaderFieldWidth is set while widths are recomputed, so any WidthChanged
        /// raised during SetPercentagedColumnHeaderFieldWidth returns at once instead of recursing.
        /// The run-time test matches the one in ColumnHeader_ColumnHeaderFieldWidthChanged.
        /// DoLayout runs whether or not the widths were recomputed.
        /// </summary>
        private void ColumnHeader_WidthChanged(object sender, ColumnHeaderEventArgs e) {
            if (processingColumnHeaderFieldWidth) return;
            if (columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage &&
                    (Site == null || !DesignMode)) {
                processingColumnHeaderFieldWidth = true;
                SetPercentagedColumnHeaderFieldWidth();
                processingColumnHeaderFieldWidth = false;
            }
            DoLayout();
        }

        /// <summary>
        /// Clicking the corner selects the whole report header area, from (0, 0) to the last column
        /// field and the last report-header row field. With no fields the end index passed is -1.
        /// </summary>
        private void Corner_Click(object sender, System.EventArgs e) {
            this.reportHeader.SetSelectedRegion(
                0, 0, this.columnHeader.Fields.Count - 1, 
                this.reportHeaderRowHeader.Fields.Count - 1);
        }
        /// <summary>
        /// Clipboard keys pressed on the corner act only on the report header area, matching the
        /// region Corner_Click selects.
        /// </summary>
        private void Corner_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            DoCornerClippboardOperation(reportHeader, e);
        }

        /// <summary>
        /// When the layout panel gains focus, the column header and all four row headers become
        /// inactive. Losing focus changes nothing here.
        /// </summary>
        private void GridLayoutPanel_FocusChanged(object sender, EventArgs e) {
            if (gridLayoutPanel.Focused) {
                this.columnHeader.Active = false;
                this.reportHeaderRowHeader.Active = false;
                this.pageHeaderRowHeader.Active = false;
                this.pageFooterRowHeader.Active = false;
                this.reportFooterRowHeader.Active = false;
            }
        }
        /// <summary>
        /// Before a layout column is inserted, the stored indices at and after its position are
        /// shifted. Only then is the new column's row added with its width. Nothing is recorded
        /// when the dataset has no sheet table.
        /// </summary>
        private void GridLayoutPanel_BeforeAddColumnField(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables.Contains(DataTableSheet.TableSheet)) {
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int layoutColumnFieldIndex = e.ColumnFieldIndex;
                int layoutColumnFieldWidth = e.ColumnField.Width;
                UpdateLayoutPanelColumnIndexBeforeInsert(sheetID, layoutColumnFieldIndex);
                AddDataRowForLayoutPanelColumnField(sheetID, layoutColumnFieldIndex, layoutColumnFieldWidth);
            }
        }
        /// <summary>
        /// Unlike the insert handler, this one assumes the layout column table exists and returns
        /// only when it is empty. The row is deleted first, then the indices after it are
        /// renumbered.
        /// </summary>
        private void GridLayoutPanel_BeforeRemoveColumnField(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Rows.Count == 0)
                return;
            if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
            int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            int layoutColumnFieldIndex = e.ColumnFieldIndex;
            DeleteDataRowLayoutPanelColumnField(sheetID, layoutColumnFieldIndex);
            UpdateLayoutPanelColumnIndexAfterDelete(
                sheetID, layoutColumnFieldIndex);
        }
        /// <summary>
        /// Persists a layout column's new width. The table must exist and hold rows; otherwise the
        /// change is not recorded.
        /// </summary>
        private void GridLayoutPanel_ColumnFieldWidthChanged(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables.Contains(DataTableLayoutPanelColumnField.TableLayoutPanelColumnField)) {
                if (dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Rows.Count == 0)
                    return;
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int layoutColumnFieldIndex = e.ColumnFieldIndex;
                int layoutColumnFieldWidth = e.ColumnField.Width;
                UpdateLayoutPanelColumnFieldWidth(sheetID, layoutColumnFieldIndex, layoutColumnFieldWidth);
            }
        }
        /// <summary>
        /// The row counterpart of GridLayoutPanel_BeforeAddColumnField: indices are shifted first,
        /// then the new row field is stored with its height.
        /// </summary>
        private void GridLayoutPanel_BeforeAddRowField(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables.Contains(DataTableSheet.TableSheet)) {
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int layoutRowFieldIndex = e.RowFieldIndex;
                int layoutRowFieldHeight = e.RowField.Height;
                UpdateLayoutPanelRowIndexBeforeInsert(sheetID, layoutRowFieldIndex);
                AddDataRowForLayoutPanelRowField(sheetID, layoutRowFieldIndex, layoutRowFieldHeight);
            }
        }
        /// <summary>
        /// Assumes the layout row table exists. The row field is deleted before the remaining row
        /// indices are renumbered.
        /// </summary>
        private void GridLayoutPanel_BeforeRemoveRowField(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Rows.Count == 0) return;
            if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
            int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            int layoutRowFieldIndex = e.RowFieldIndex;
            DeleteDataRowLayoutPanelRowField(sheetID, layoutRowFieldIndex);
            UpdateLayoutPanelRowIndexAfterDelete(sheetID, layoutRowFieldIndex);
        }
        /// <summary>
        /// Persists a layout row's new height. The table must exist and already hold rows.
        /// </summary>
        private void GridLayoutPanel_RowFieldHeightChanged(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables.Contains(DataTableLayoutPanelRowField.TableLayoutPanelRowField)) {
                if (dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Rows.Count == 0)
                    return;
                if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0) AddDataRowForSheet();
                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int layoutRowFieldIndex = e.RowFieldIndex;
                int layoutRowFieldHeight = e.RowField.Height;
                UpdateLayoutPanelRowFieldHeight(sheetID, layoutRowFieldIndex, layoutRowFieldHeight);
            }
        }
        /// <summary>
        /// A grid placed in the layout panel gets the Sheet's handlers, a definition row and its
        /// own data table. All of these share a name built from prefix, sheet Index, the column as
        /// IndexToAlphabet of the 1-based column index, and the 1-based row index. For column 0,
        /// row 1, the name ends with IndexToAlphabet(1) followed by 2. GridLayoutPanel_GridRemoved
        /// rebuilds the same name, so both formulas must stay identical.
        /// </summary>
        private void GridLayoutPanel_GridAdded(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                AddDataRowForSheet();
            GridLayoutPanel_HookGridEventHandler(e);
            string tableGridName =
                Sheet.prefix + Index +
                SharedCommon.IndexToAlphabet(e.GridLayoutColumnFieldIndex + 1) +
                (e.GridLayoutRowFieldIndex + 1);
            // This is a direct unboxing cast, unlike the Convert.ToInt32 calls elsewhere. The
            // SheetID value must be a boxed Int32, or an InvalidCastException is thrown.
            int sheetID = (int)dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"];
            AddDataRowForGridDefinition(e.Grid, sheetID, tableGridName);
            AddDataTableGrid(tableGridName);
        }
        /// <summary>
        /// In the message-blocked state the grid is only wired up. No definition row or grid table
        /// is created for it.
        /// </summary>
        private void GridLayoutPanel_GridAddedInMessageBlockedState(
                object sender, LayoutPanelEventArgs e) {
            GridLayoutPanel_HookGridEventHandler(e);
        }
        
        /// <summary>
        /// Subscribes the Sheet's Grid_ handlers to the new grid's structure, cell, node and scroll
        /// events. Adding another subscription here means the removal path, which calls
        /// GridLayoutPanel_UnHookGridEventHandler, has to detach it too; otherwise the Sheet stays
        /// attached to a removed grid. A second subscription of the same handler would run it twice
        /// per event.
        /// </summary>
        private void GridLayoutPanel_HookGridEventHandler(LayoutPanelEventArgs e) {
            e.Grid.BeforeAddColumnHeaderField +=
                Grid_BeforeAddColumnHeaderField;
            e.Grid.BeforeAddRowHeaderField +=
                Grid_BeforeAddRowHeaderField;
            e.Grid.BeforeRemoveColumnHeaderField +=
                Grid_BeforeRemoveColumnHeaderField;
            e.Grid.BeforeRemoveRowHeaderField +=
                Grid_BeforeRemoveRowHeaderField;
            e.Grid.HeaderCellAdded +=
                Grid_HeaderCellAdded;
            e.Grid.HeaderCellPropertyChanged +=
                Grid_HeaderCellPropertyChanged;
            e.Grid.HeaderCellRemoved +=
                Grid_HeaderCellRemoved;
            e.Grid.HeaderCellStyleAdded +=
                Grid_HeaderCellStyleAdded;
            e.Grid.HeaderCellStylePropertyChanged +=
                Grid_HeaderCellStylePropertyChanged;
            e.Grid.HeaderCellStyleRemoved +=
                Grid_HeaderCellStyleRemoved;
            e.grid.ColumnHeaderFieldAdded +=
                Grid_ColumnHeaderFieldAdded;
            e.grid.ColumnHeaderFieldPropertyChanged +=
                Grid_ColumnHeaderFieldPropertyChanged;
            e.grid.ColumnHeaderFieldRemoved +=
                Grid_ColumnHeaderFieldRemoved;
            e.Grid.ColumnHeaderFieldWidthChanged +=
                Grid_ColumnHeaderFieldWidthChanged;
            e.Grid.RowHeaderFieldHeightChanged +=
                Grid_RowHeaderFieldHeightChanged;
            e.Grid.NodeAdded +=
                Grid_NodeAdded;
            e.Grid.NodeRemoved +=
                Grid_NodeRemoved;
            e.Grid.ShowRowHeaderChanged +=
                Grid_ShowRowHeaderChanged;
            e.Grid.RowHeaderWidthChanged +=
                Grid_RowHeaderWidthChanged;
            e.Grid.NodeChanged +=
                Grid_NodeChanged;
            e.Grid.AutoAddRowHeaderFieldChanged +=
                Grid_AutoAddRowHeaderFieldChanged;
            e.Grid.EnableColumnHeaderContextMenuChanged +=
                Grid_EnableColumnHeaderContextMenuChanged;

            e.grid.BeforeNodeFieldCheckedChange +=
                Grid_BeforeNodeFieldCheckedChange;
            e.grid.BeforeSelectedNodeFieldChange +=
                Grid_BeforeSelectedNodeFieldIndexChange;
            e.grid.BeforeShowNodeFieldControl +=
                Grid_BeforeShowNodeFieldControl;
            e.grid.HScroll +=
                Grid_HScroll;
            e.grid.NodeFieldButtonClick +=
                Grid_NodeFieldButtonClick;
            e.grid.NodeFieldCheckedChanged +=
                Grid_NodeFieldCheckedChanged;
            e.grid.NodeFieldComboBoxSelectedIndexChanged +=
                Grid_NodeFieldComboBoxSelectedIndexChanged;
            e.grid.NodeFieldDateTimePickerValueChanged +=
                Grid_NodeFieldDateTimePickerValueChanged;
            e.grid.NodeFieldGridTextBoxButtonClick +=
                Grid_NodeFieldGridTextBoxButtonClick;
            e.grid.NodeFieldGridTextBoxGotFocus +=
                Grid_NodeFieldGridTextBoxGotFocus;
            e.grid.NodeFieldGridTextBoxLostFocus +=
                Grid_NodeFieldGridTextBoxLostFocus;
            e.grid.NodeFieldGridTextBoxSelectedItemChanged +=
                Grid_NodeFieldGridTextBoxSelectedItemChanged;
            e.grid.NodeFieldGridTextBoxTextChanged +=
                Grid_NodeFieldGridTextBoxTextChanged;
            e.grid.NodeFieldKeyDown +=
                Grid_NodeFieldKeyDown;
            e.grid.NodeFieldValueChanged +=
                Grid_NodeFieldValueChanged;
            e.grid.BeforeNodeFieldValueChange +=
                Grid_BeforeNodeFieldValueChange;
            e.grid.SelectedNodeChanged +=
                Grid_SelectedNodeChanged;
            e.grid.SelectedNodeFieldChanged +=
                Grid_SelectedNodeFieldChanged;
        }
        /// <summary>
        /// Returns before unhooking when there are no definition rows. Otherwise the grid's table
        /// is found by the name used in GridLayoutPanel_GridAdded, then emptied and removed from
        /// dataSetGrid. The search casts every table in dataSetGrid to DataTableGrid, so the set
        /// may only hold that type.
        /// </summary>
        private void GridLayoutPanel_GridRemoved(object sender, LayoutPanelEventArgs e) {
            if (dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows.Count == 0) return;
            GridLayoutPanel_UnHookGridEventHandler(e);
            string tableGridName = Sheet.prefix + Index +
                SharedCommon.IndexToAlphabet(e.GridLayoutColumnFieldIndex + 1) +
                (e.GridLayoutRowFieldIndex + 1);
            for (int index = 0; index < dataSetGrid.Tables.Count; index++) {
                if (tableGridName == ((DataTableGrid)dataSetGrid.Tables[index]).TableName) {
                    dataSetGrid.Tables[index].Clear();
                    dataSetGrid.Tables.Remove(tableGridName);
                    break;
                }
            }
            // Rows already marked Deleted are skipped, because reading a field of a Deleted
            // DataRow throws DeletedRowInaccessibleException. Only the first matching row is
            // deleted. Delete marks a stored row for removal, and removes a row still in the Added
            // state outright.
            for (int index = 0; index < dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows.Count; index++) {
                if (dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows[index].RowState != System.Data.DataRowState.Deleted &&
                    tableGridName == dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows[index]["GridName"].ToString()) {
                    dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Rows[index].Delete();
                    break;
                }
            }
        }
        /// <summary>
        /// In the message-blocked state the grid is only unhooked. Its table and definition row in
        /// the dataset are left in place.
        /// </summary>
        private void GridLayoutPanel_GridRemovedInMessageBlockedState(
                object sender, LayoutPanelEventArgs e) {
            GridLayoutPanel_UnHookGridEventHandler(e);
        }
        #endregion
    }
}
