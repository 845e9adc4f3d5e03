/*
 * Handles the events raised by the sheet's four cell matrices (report header, report footer, page
 * header and page footer) and by its column header. Cell and style changes are written into
 * dataSetSheet and then raised again as Sheet events tagged with the matching CellZone. Each
 * dataset handler first makes sure the sheet table has a row, reads SheetID from row 0, and passes
 * it to the row helper for the zone that matches the sender. The selection, focus, mouse and wheel
 * handlers keep the row headers, the column header and the vertical scroll bar in step with the
 * matrix being used. Clipboard work goes to clipboardManager, and cell names are checked against
 * the cells of all four zones.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class Sheet : ControlBase
    {
        /// <summary>
        /// Writes a changed cell into the dataset and then passes the change on to
        /// CellPropertyChanged subscribers. The dataset step runs only when dataSetSheet contains
        /// the table named by DataTableCell.TableCell. The event is raised either way, as long as
        /// someone subscribes.
        /// </summary>
        private void CellMatrix_CellPropertyChanged(object sender, CellMatrixEventArgs e)
        {
            if (this.dataSetSheet.Tables.Contains(DataTableCell.TableCell))
            {
                // Reading SheetID from row 0 below needs at least one sheet row, so one is created
                // on demand when the sheet table is empty.
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                // queryContinuation stops the zone checks after the first match. The checks are
                // separate if statements, but this flag means at most one UpdateCell call happens
                // per event.
                bool queryContinuation = true;
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                // UpdateCell receives both the cell and its PreviousRange value, so the row helper
                // gets the old range alongside the current cell.
                CellRange previousRange = e.Cell.PreviousRange;
                if (queryContinuation && e.CellMatrix == this.reportHeader)
                {
                    // Every dataset call in this file passes -1, -1 just before the zone argument
                    // and 0 just after it. Among these four branches, only the CellZone differs.
                    UpdateCell(e.Cell, previousRange, sheetID, -1, -1, CellZone.ReportHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.reportFooter)
                {
                    UpdateCell(e.Cell, previousRange, sheetID, -1, -1, CellZone.ReportFooter, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageHeader)
                {
                    UpdateCell(e.Cell, previousRange, sheetID, -1, -1, CellZone.PageHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageFooter)
                {
                    UpdateCell(e.Cell, previousRange, sheetID, -1, -1, CellZone.PageFooter, 0);
                    queryContinuation = false;
                }
            }

            // Subscribers are notified only after the dataset has been updated. If e.CellMatrix
            // matches none of the four matrices, no event is raised.
            if (this.CellPropertyChanged != null)
            {
                if (e.CellMatrix == this.reportHeader)
                {
                    // The new args carry the zone, the cell and the changed-property value taken
                    // from the matrix's args.
                    this.CellPropertyChanged(this, new SheetCellEventArgs(CellZone.ReportHeader, e.cell, e.cellChangedProperty));
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    this.CellPropertyChanged(this, new SheetCellEventArgs(CellZone.ReportFooter, e.cell, e.cellChangedProperty));
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    this.CellPropertyChanged(this, new SheetCellEventArgs(CellZone.PageHeader, e.cell, e.cellChangedProperty));
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    this.CellPropertyChanged(this, new SheetCellEventArgs(CellZone.PageFooter, e.cell, e.cellChangedProperty));
                }
            }
        }

        /// <summary>
        /// Deletes the dataset row of a removed cell for the sender's zone, then raises
        /// CellRemoved. The dataset step is skipped when dataSetSheet has no sheet table, but the
        /// event is still raised.
        /// </summary>
        private void CellMatrix_CellRemoved(object sender, CellMatrixEventArgs e)
        {
            if (this.dataSetSheet.Tables.Contains(DataTableSheet.TableSheet))
            {
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                bool queryContinuation = true;
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                // As in the update handler, only the first matching zone performs a delete.
                if (queryContinuation && e.CellMatrix == this.reportHeader)
                {
                    DeleteDataRowCell(e.Cell, sheetID, -1, -1, CellZone.ReportHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.reportFooter)
                {
                    DeleteDataRowCell(e.Cell, sheetID, -1, -1, CellZone.ReportFooter, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageHeader)
                {
                    DeleteDataRowCell(e.Cell, sheetID, -1, -1, CellZone.PageHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageFooter)
                {
                    DeleteDataRowCell(e.Cell, sheetID, -1, -1, CellZone.PageFooter, 0);
                    queryContinuation = false;
                }
            }

            if (this.CellRemoved != null)
            {
                // The args are filled in one field at a time. If the sender matches no zone,
                // cellZone keeps whatever value the parameterless constructor gave it, and the
                // event is still raised.
                SheetCellEventArgs e1 = new SheetCellEventArgs();
                if (e.CellMatrix == this.reportHeader)
                {
                    e1.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    e1.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    e1.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    e1.cellZone = CellZone.PageFooter;
                }
                // The cell and changed property are copied after the zone checks, so they are set
                // whichever zone matched.
                e1.cell = e.cell;
                e1.cellChangedProperty = e.cellChangedProperty;
                this.CellRemoved(this, e1);
            }
        }

        /// <summary>
        /// Copies a row selection made inside a matrix onto that matrix's row header. When the args
        /// ask for it, the handler moves the vertical scroll bar one step so the selection moves
        /// toward the visible region. Each branch activates its own row header and deactivates
        /// gridLayoutPanelRowHeader.
        /// </summary>
        private void CellMatrix_CellRowFieldSelected(object sender, RowHeaderEventArgs e)
        {
            // The visible region is read once, up front. Each branch compares the selection's
            // position against its Y and against Y + Height.
            RectangleF visibleRegion = this.GetVisibleRegion();
            if (sender == reportHeader)
            {
                reportHeaderRowHeader.Active = true;
                // SetSelectedRegion receives the top-most and bottom-most selected field indexes
                // from the matrix, so the row header marks the same rows.
                reportHeaderRowHeader.SetSelectedRegion(e.SelectedTopMostFieldIndex, e.SelectedBottomMostFieldIndex);
                // Repainting happens only while the matrix has focus. Inside this branch the
                // sender is reportHeader, so of the four checks below only the
                // reportHeaderRowHeader refresh runs.
                if (reportHeader.Focused)
                {
                    if (sender == reportHeader)
                    {
                        reportHeaderRowHeader.Refresh();
                    }
                    if (sender == reportFooter)
                    {
                        reportFooterRowHeader.Refresh();
                    }
                    if (sender == pageHeader)
                    {
                        pageHeaderRowHeader.Refresh();
                    }
                    if (sender == pageFooter)
                    {
                        pageFooterRowHeader.Refresh();
                    }
                }
                gridLayoutPanelRowHeader.Active = false;

                // Each event scrolls by at most one unit up and one unit down, so reaching a
                // distant selection takes repeated selection events. Each step is followed by a
                // direct VScrollBar_Scroll call, because setting Value in code does not raise the
                // ScrollBar Scroll event.
                if (e.VerticalScrollSelectedFieldIntoView)
                {
                    // Scrolls up when the index of the selected top field is less than the index
                    // of the first visible field.
                    if (reportHeaderRowHeader.SelectedTopMostFieldIndex < reportHeaderRowHeader.TopMostVisibleFieldIndex)
                    {
                        // The Value > 0 guard keeps the decrement from going below the scroll
                        // bar's lower bound.
                        if (vScrollBar.Value > 0)
                        {
                            vScrollBar.Value -= 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
                        }
                    }
                    // Scrolls down when the matrix's Top, plus the height of the fields from the
                    // top-most visible one through the selected ending row, lies below the bottom
                    // of the visible region. For example, Top 40 and a height of 300 give 340,
                    // which exceeds visible Y 0 plus Height 320, so the bar moves one step down.
                    if (reportHeader.Top + reportHeaderRowHeader.Fields.FieldHeight(reportHeaderRowHeader.TopMostVisibleFieldIndex, reportHeader.SelectedEndingRowIndex) > visibleRegion.Y + visibleRegion.Height)
                    {
                        // Value <= Maximum - 1 leaves room for the +1, so the increment never
                        // takes Value past Maximum.
                        if (vScrollBar.Value <= vScrollBar.Maximum - 1)
                        {
                            vScrollBar.Value += 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.vScrollBar.Value));
                        }
                    }
                }
            }
            // Same flow for the page header, except the column header is also repainted on focus.
            // The upward test here uses the pixel top of the selected beginning row rather than a
            // comparison of field indexes.
            if (sender == pageHeader)
            {
                pageHeaderRowHeader.Active = true;
                pageHeaderRowHeader.SetSelectedRegion(e.SelectedTopMostFieldIndex, e.SelectedBottomMostFieldIndex);
                if (pageHeader.Focused)
                {
                    columnHeader.Refresh();

                    pageHeaderRowHeader.Refresh();
                }
                gridLayoutPanelRowHeader.Active = false;

                if (e.VerticalScrollSelectedFieldIntoView)
                {
                    // Scrolls up when the top of the selected beginning row, offset by the
                    // matrix's Top, is above the visible region. For example, Top -50 plus
                    // FieldTop 20 gives -30, which is above Y 0.
                    if (pageHeader.Top + pageHeaderRowHeader.Fields.FieldTop(pageHeader.SelectedBeginningRowIndex) < visibleRegion.Y)
                    {
                        if (vScrollBar.Value > 0)
                        {
                            vScrollBar.Value -= 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
                        }
                    }
                    // The downward test matches the report header branch, using this matrix's Top
                    // and its row header's fields.
                    if (pageHeader.Top + pageHeaderRowHeader.Fields.FieldHeight(pageHeaderRowHeader.TopMostVisibleFieldIndex, pageHeader.SelectedEndingRowIndex) > visibleRegion.Y + visibleRegion.Height)
                    {
                        if (vScrollBar.Value <= vScrollBar.Maximum - 1)
                        {
                            vScrollBar.Value += 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.vScrollBar.Value));
                        }
                    }
                }
            }
            // Same steps as the page header branch, applied to the page footer matrix and its row
            // header.
            if (sender == pageFooter)
            {
                pageFooterRowHeader.Active = true;
                pageFooterRowHeader.SetSelectedRegion(e.SelectedTopMostFieldIndex, e.SelectedBottomMostFieldIndex);
                if (pageFooter.Focused)
                {
                    columnHeader.Refresh();

                    pageFooterRowHeader.Refresh();
                }
                gridLayoutPanelRowHeader.Active = false;

                if (e.VerticalScrollSelectedFieldIntoView)
                {
                    // The matrix's Top plus the top of the selected beginning row, checked against
                    // the top of the visible region.
                    if (pageFooter.Top + pageFooterRowHeader.Fields.FieldTop(pageFooter.SelectedBeginningRowIndex) < visibleRegion.Y)
                    {
                        if (vScrollBar.Value > 0)
                        {
                            vScrollBar.Value -= 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
                        }
                    }
                    if (pageFooter.Top + pageFooterRowHeader.Fields.FieldHeight(pageFooterRowHeader.TopMostVisibleFieldIndex, pageFooter.SelectedEndingRowIndex) > visibleRegion.Y + visibleRegion.Height)
                    {
                        if (vScrollBar.Value <= vScrollBar.Maximum - 1)
                        {
                            vScrollBar.Value += 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.vScrollBar.Value));
                        }
                    }
                }
            }
            // Same steps as the page header branch, applied to the report footer matrix and its
            // row header.
            if (sender == reportFooter)
            {
                reportFooterRowHeader.Active = true;
                reportFooterRowHeader.SetSelectedRegion(e.SelectedTopMostFieldIndex, e.SelectedBottomMostFieldIndex);
                if (reportFooter.Focused)
                {
                    columnHeader.Refresh();

                    reportFooterRowHeader.Refresh();
                }
                gridLayoutPanelRowHeader.Active = false;

                if (e.VerticalScrollSelectedFieldIntoView)
                {
                    // As above, the selection's pixel top is compared with the visible region's Y
                    // to decide on a one-step scroll up.
                    if (reportFooter.Top + reportFooterRowHeader.Fields.FieldTop(reportFooter.SelectedBeginningRowIndex) < visibleRegion.Y)
                    {
                        if (vScrollBar.Value > 0)
                        {
                            vScrollBar.Value -= 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.vScrollBar.Value));
                        }
                    }
                    if (reportFooter.Top + reportFooterRowHeader.Fields.FieldHeight(reportFooterRowHeader.TopMostVisibleFieldIndex, reportFooter.SelectedEndingRowIndex) > visibleRegion.Y + visibleRegion.Height)
                    {
                        if (vScrollBar.Value <= vScrollBar.Maximum - 1)
                        {
                            vScrollBar.Value += 1;
                            this.VScrollBar_Scroll(this.vScrollBar, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.vScrollBar.Value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a dataset row for a newly added cell style in the sender's zone, then raises
        /// CellStyleAdded. The sheet table is indexed here without a Contains check, so it must
        /// already exist in dataSetSheet.
        /// </summary>
        private void CellMatrix_CellStyleAdded(object sender, CellMatrixEventArgs e)
        {
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                AddDataRowForSheet();
            }

            bool queryContinuation = true;
            int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            // The style comes from the matrix event and is handed as it is to
            // AddDataRowForCellStyle.
            CellStyle style = e.CellStyle;

            // queryContinuation limits the work to the first matching zone, so at most one style
            // row is added per event.
            if (queryContinuation && e.CellMatrix == this.reportHeader)
            {
                AddDataRowForCellStyle(style, sheetID, -1, -1, CellZone.ReportHeader, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.reportFooter)
            {
                AddDataRowForCellStyle(style, sheetID, -1, -1, CellZone.ReportFooter, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.pageHeader)
            {
                AddDataRowForCellStyle(style, sheetID, -1, -1, CellZone.PageHeader, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.pageFooter)
            {
                AddDataRowForCellStyle(style, sheetID, -1, -1, CellZone.PageFooter, 0);
                queryContinuation = false;
            }

            // The event is raised even when the sender matched no zone. In that case cellZone
            // keeps its constructor value.
            if (this.CellStyleAdded != null)
            {
                SheetCellEventArgs e1 = new SheetCellEventArgs();
                if (e.CellMatrix == this.reportHeader)
                {
                    e1.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    e1.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    e1.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    e1.cellZone = CellZone.PageFooter;
                }
                // The style fields are copied from the matrix args. e.cellStyleChangedProeprty is
                // the source field, named as it stands.
                e1.cellStyle = e.cellStyle;
                e1.cellStyleChangedProperty = e.cellStyleChangedProeprty;
                this.CellStyleAdded(this, e1);
            }
        }

        /// <summary>
        /// Updates the stored row for a changed cell style and raises CellStylePropertyChanged.
        /// When the cell-style table is present but has no rows, the handler returns early, so
        /// neither the update nor the event happens. When the table is absent, only the event is
        /// raised.
        /// </summary>
        private void CellMatrix_CellStylePropertyChanged(object sender, CellMatrixEventArgs e)
        {
            if (this.dataSetSheet.Tables.Contains(DataTableCellStyle.TableCellStyle))
            {
                if (this.dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Rows.Count == 0)
                {
                    return;
                }
                // A sheet row is created if missing, because SheetID is read from row 0 next.
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                bool queryContinuation = true;
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                CellStyle style = e.CellStyle;
                // UpdateCellStyle receives the style's PreviousRange together with the style
                // itself.
                CellRange previousRange = e.CellStyle.PreviousRange;

                // Only the first zone that matches the sender updates a row.
                if (queryContinuation && e.CellMatrix == this.reportHeader)
                {
                    UpdateCellStyle(style, previousRange, sheetID, -1, -1, CellZone.ReportHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.reportFooter)
                {
                    UpdateCellStyle(style, previousRange, sheetID, -1, -1, CellZone.ReportFooter, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageHeader)
                {
                    UpdateCellStyle(style, previousRange, sheetID, -1, -1, CellZone.PageHeader, 0);
                    queryContinuation = false;
                }
                if (queryContinuation && e.CellMatrix == this.pageFooter)
                {
                    UpdateCellStyle(style, previousRange, sheetID, -1, -1, CellZone.PageFooter, 0);
                    queryContinuation = false;
                }
            }

            if (this.CellStylePropertyChanged != null)
            {
                // The zone is chosen by comparing the sender's matrix with each field in turn. The
                // style and changed property are then copied whatever the zone.
                SheetCellEventArgs e1 = new SheetCellEventArgs();
                if (e.CellMatrix == this.reportHeader)
                {
                    e1.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    e1.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    e1.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    e1.cellZone = CellZone.PageFooter;
                }
                e1.cellStyle = e.cellStyle;
                e1.cellStyleChangedProperty = e.cellStyleChangedProeprty;
                this.CellStylePropertyChanged(this, e1);
            }
        }

        /// <summary>
        /// Deletes the dataset row of a removed cell style, then raises CellStyleRemoved. The
        /// cell-style table and the sheet table are both indexed without a Contains check, so both
        /// must exist. When the cell-style table has no rows, the handler returns before the delete
        /// and before the event.
        /// </summary>
        private void CellMatrix_CellStyleRemoved(object sender, CellMatrixEventArgs e)
        {
            if (this.dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Rows.Count == 0)
            {
                return;
            }
            if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
            {
                AddDataRowForSheet();
            }

            bool queryContinuation = true;
            int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
            CellStyle style = e.CellStyle;

            // As in the other handlers, the flag allows one delete at most, for the first zone
            // that matches.
            if (queryContinuation && e.CellMatrix == this.reportHeader)
            {
                DeleteDataRowCellStyle(style, sheetID, -1, -1, CellZone.ReportHeader, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.reportFooter)
            {
                DeleteDataRowCellStyle(style, sheetID, -1, -1, CellZone.ReportFooter, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.pageHeader)
            {
                DeleteDataRowCellStyle(style, sheetID, -1, -1, CellZone.PageHeader, 0);
                queryContinuation = false;
            }
            if (queryContinuation && e.CellMatrix == this.pageFooter)
            {
                DeleteDataRowCellStyle(style, sheetID, -1, -1, CellZone.PageFooter, 0);
                queryContinuation = false;
            }

            if (this.CellStyleRemoved != null)
            {
                // The event args get the zone, the style and the changed-property value from the
                // matrix's args.
                SheetCellEventArgs e1 = new SheetCellEventArgs();
                if (e.CellMatrix == this.reportHeader)
                {
                    e1.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    e1.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    e1.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    e1.cellZone = CellZone.PageFooter;
                }
                e1.cellStyle = e.cellStyle;
                e1.cellStyleChangedProperty = e.cellStyleChangedProeprty;
                this.CellStyleRemoved(this, e1);
            }
        }

        /// <summary>
        /// Cut and copy both go through the same clipboardManager method, which receives the matrix
        /// that raised the event as sender.
        /// </summary>
        private void CellMatrix_CopyToClipboard(object sender, CellMatrixClipboardEventArgs e)
        {
            clipboardManager.OnCutCopyToClipboard(sender, e);
        }

        private void CellMatrix_CutToClipboard(object sender, CellMatrixClipboardEventArgs e)
        {
            clipboardManager.OnCutCopyToClipboard(sender, e);
        }

        /// <summary>
        /// Counts the click in tabKeyProcessedCount, then forwards it to the sheet's own
        /// OnMouseDown, so Sheet-level MouseDown subscribers also see clicks made inside a matrix.
        /// </summary>
        private void CellMatrix_MouseDown(object sender, MouseEventArgs e)
        {
            tabKeyProcessedCount++;   //此处处理Panel没有收到Tab键部分的情况

            this.OnMouseDown(e);
        }

        /// <summary>
        /// Forwards the move to the sheet. While the left button is held, it also starts or stops
        /// auto-scrolling of the column header and of the moving matrix's row header, depending on
        /// whether the pointer is outside the usable area.
        /// </summary>
        private void CellMatrix_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                mouseMovingCellMatrix = sender as CellMatrix;
                // The horizontal limit is the sheet width, minus RowHeaderWidth when the report
                // header is shown or in design mode, minus the scroll bar width when the vertical
                // bar has a range. For example, Width 800, RowHeaderWidth 40 and a bar width of 17
                // give 743, so X 750 or X -5 starts a scroll.
                if (e.X < 0 || e.X > this.Width - (this.showReportHeader || this.DesignMode ? this.RowHeaderWidth : 0) - (vScrollBar.Maximum > 0 ? vScrollBar.Width : 0))
                {
                    // The Scrolling check means StartScroll is called only when no scroll is
                    // already running, and StopScroll is called only when one is running.
                    if (!columnHeader.Scrolling)
                        columnHeader.StartScroll(e.X);
                }
                else
                {
                    if (columnHeader.Scrolling)
                        columnHeader.StopScroll(e.X);
                }
                // When sender is not a CellMatrix, the as cast yields null and row-header
                // scrolling is skipped.
                if (mouseMovingCellMatrix != null)
                {
                    // The row header is kept in mouseMovingRowHeader so that MouseUp can stop its
                    // scroll later.
                    mouseMovingRowHeader = mouseMovingCellMatrix.BindedRow;
                    // The vertical limit mirrors the horizontal one, using ColumnHeaderHeight and
                    // the height of the horizontal scroll bar.
                    if (e.Y < 0 || e.Y > this.Height - (this.showColumnHeader || this.DesignMode ? this.ColumnHeaderHeight : 0) - (hScrollBar.Maximum > 0 ? hScrollBar.Height : 0))
                    {
                        if (!mouseMovingRowHeader.Scrolling)
                            mouseMovingRowHeader.StartScroll(e.Y);
                    }
                    else
                    {
                        if (mouseMovingRowHeader.Scrolling)
                            mouseMovingRowHeader.StopScroll(e.Y);
                    }
                }
            }
        }

        /// <summary>
        /// On button release both auto-scrolls are stopped. The row header is the one remembered
        /// from the last left-button move while a matrix was the sender, and is null if no such
        /// move happened.
        /// </summary>
        private void CellMatrix_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);

            columnHeader.StopScroll();
            if (mouseMovingRowHeader != null)
                mouseMovingRowHeader.StopScroll();
        }

        /// <summary>
        /// Scrolls the vertical bar by DEFAULT_MOUSEWHEEL_LINES per notch, clamped to 0 and
        /// Maximum. It calls VScrollBar_Scroll directly, since changing Value in code does not
        /// raise Scroll.
        /// </summary>
        private void CellMatrix_MouseWheel(object sender, MouseEventArgs e)
        {
            // A Delta of -120 or less scrolls down. When fewer than DEFAULT_MOUSEWHEEL_LINES
            // remain, Value is set straight to Maximum. For example, with Maximum 10, Value 8 and
            // a step of 3, 2 < 3, so Value becomes 10 rather than 11.
            if (e.Delta <= -120 && vScrollBar.Value < vScrollBar.Maximum)
            {
                if (vScrollBar.Maximum - vScrollBar.Value >= DEFAULT_MOUSEWHEEL_LINES)
                {
                    vScrollBar.Value += DEFAULT_MOUSEWHEEL_LINES;
                    this.VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar.Value));
                }
                else
                {
                    vScrollBar.Value = vScrollBar.Maximum;
                    this.VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar.Maximum));
                }
            }
            // A Delta of 120 or more scrolls up. Deltas between -119 and 119 fall through both
            // tests and do not scroll.
            if (e.Delta >= 120 && vScrollBar.Value > 0)
            {
                // A strict > sends an exact match into the else branch. There Value is set to 0,
                // which is the same result the subtraction would give.
                if (vScrollBar.Value > DEFAULT_MOUSEWHEEL_LINES)
                {
                    vScrollBar.Value -= DEFAULT_MOUSEWHEEL_LINES;
                    this.VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, vScrollBar.Value));
                }
                else
                {
                    vScrollBar.Value = 0;
                    this.VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, 0));
                }
            }
        }

        /// <summary>
        /// Paste is handed to clipboardManager with the original sender, in the same way as cut and
        /// copy.
        /// </summary>
        private void CellMatrix_PasteFromClipboard(object sender, CellMatrixClipboardEventArgs e)
        {
            clipboardManager.OnPasteFromClipboard(sender, e);
        }

        /// <summary>
        /// When a matrix or its row header gains focus, that matrix is activated and its selection
        /// repainted. For every other matrix whose isExternallySettingRegion flag is set, the
        /// handler deactivates its row header, clears the flag and repaints its selection.
        /// </summary>
        private void CellMatrix_RowHeader_GotFocus(object sender, EventArgs e)
        {
            if (reportHeader == sender || reportHeaderRowHeader == sender)
            {
                // Repainting happens only on the change from inactive to active, so an already
                // active matrix is not redrawn.
                if (!reportHeader.Active)
                {
                    reportHeader.Active = true;
                    reportHeader.RefreshSelectedRegion();
                }
                
                // The flag is cleared before RefreshSelectedRegion, so the repaint runs with the
                // flag already off.
                if (reportFooter.isExternallySettingRegion)
                {
                    reportFooterRowHeader.Active = false;
                    reportFooter.isExternallySettingRegion = false;
                    reportFooter.RefreshSelectedRegion();
                }
                if (pageHeader.isExternallySettingRegion)
                {
                    pageHeaderRowHeader.Active = false;
                    pageHeader.isExternallySettingRegion = false;
                    pageHeader.RefreshSelectedRegion();
                }
                if (pageFooter.isExternallySettingRegion)
                {
                    pageFooterRowHeader.Active = false;
                    pageFooter.isExternallySettingRegion = false;
                    pageFooter.RefreshSelectedRegion();
                }
            }
            // Same steps when the report footer or its row header gets focus. The other three
            // matrices are checked for the flag.
            if (reportFooter == sender || reportFooterRowHeader == sender)
            {
                if (!reportFooter.Active)
                {
                    reportFooter.Active = true;
                    reportFooter.RefreshSelectedRegion();
                }
                if (reportHeader.isExternallySettingRegion)
                {
                    reportHeaderRowHeader.Active = false;
                    reportHeader.isExternallySettingRegion = false;
                    reportHeader.RefreshSelectedRegion();
                }
                if (pageHeader.isExternallySettingRegion)
                {
                    pageHeaderRowHeader.Active = false;
                    pageHeader.isExternallySettingRegion = false;
                    pageHeader.RefreshSelectedRegion();
                }
                if (pageFooter.isExternallySettingRegion)
                {
                    pageFooterRowHeader.Active = false;
                    pageFooter.isExternallySettingRegion = false;
                    pageFooter.RefreshSelectedRegion();
                }
            }
            // Same steps for the page header. The report header, report footer and page footer are
            // the matrices checked.
            if (pageHeader == sender || pageHeaderRowHeader == sender)
            {
                if (!pageHeader.Active)
                {
                    pageHeader.Active = true;
                    pageHeader.RefreshSelectedRegion();
                }
                if (reportHeader.isExternallySettingRegion)
                {
                    reportHeaderRowHeader.Active = false;
                    reportHeader.isExternallySettingRegion = false;
                    reportHeader.RefreshSelectedRegion();
                }
                if (reportFooter.isExternallySettingRegion)
                {
                    reportFooterRowHeader.Active = false;
                    reportFooter.isExternallySettingRegion = false;
                    reportFooter.RefreshSelectedRegion();
                }
                if (pageFooter.isExternallySettingRegion)
                {
                    pageFooterRowHeader.Active = false;
                    pageFooter.isExternallySettingRegion = false;
                    pageFooter.RefreshSelectedRegion();
                }
            }
            // Same steps for the page footer, against the other three matrices.
            if (pageFooter == sender || pageFooterRowHeader == sender)
            {
                if (!pageFooter.Active)
                {
                    pageFooter.Active = true;
                    pageFooter.RefreshSelectedRegion();
                }
                if (reportHeader.isExternallySettingRegion)
                {
                    reportHeaderRowHeader.Active = false;
                    reportHeader.isExternallySettingRegion = false;
                    reportHeader.RefreshSelectedRegion();
                }
                if (reportFooter.isExternallySettingRegion)
                {
                    reportFooterRowHeader.Active = false;
                    reportFooter.isExternallySettingRegion = false;
                    reportFooter.RefreshSelectedRegion();
                }
                if (pageHeader.isExternallySettingRegion)
                {
                    pageHeaderRowHeader.Active = false;
                    pageHeader.isExternallySettingRegion = false;
                    pageHeader.RefreshSelectedRegion();
                }
            }
        }

        /// <summary>
        /// Raises SelectedCellChanged again with the zone, the selected cell and the r1C1 value. e1
        /// stays null if the sender matches none of the four matrices, and the event is then raised
        /// with null args.
        /// </summary>
        private void CellMatrix_SelectedCellChanged(object sender, CellEventArgs e)
        {
            if (this.SelectedCellChanged != null)
            {
                SheetCellEventArgs e1 = null;
                if (e.cellMatrix == this.reportHeader)
                {
                    e1 = new SheetCellEventArgs(CellZone.ReportHeader, e.selectedCell, e.r1C1);
                }
                if (e.cellMatrix == this.reportFooter)
                {
                    e1 = new SheetCellEventArgs(CellZone.ReportFooter, e.selectedCell, e.r1C1);
                }
                if (e.cellMatrix == this.pageHeader)
                {
                    e1 = new SheetCellEventArgs(CellZone.PageHeader, e.selectedCell, e.r1C1);
                }
                if (e.cellMatrix == this.pageFooter)
                {
                    e1 = new SheetCellEventArgs(CellZone.PageFooter, e.selectedCell, e.r1C1);
                }
                this.SelectedCellChanged(this, e1);
            }
        }

        /// <summary>
        /// Raises SelectedCellEndEdit again with the zone, the cell and the changed-property value.
        /// The args are built field by field, so an unmatched sender leaves cellZone at its
        /// constructor value.
        /// </summary>
        private void CellMatrix_SelectedCellEndEdit(object sender, CellMatrixEventArgs e)
        {
            if (this.SelectedCellEndEdit != null)
            {
                SheetCellEventArgs e1 = new SheetCellEventArgs();
                if (e.CellMatrix == this.reportHeader)
                {
                    e1.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == this.reportFooter)
                {
                    e1.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == this.pageHeader)
                {
                    e1.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == this.pageFooter)
                {
                    e1.cellZone = CellZone.PageFooter;
                }
                e1.cell = e.cell;
                e1.cellChangedProperty = e.cellChangedProperty;
                this.SelectedCellEndEdit(this, e1);
            }
        }

        /// <summary>
        /// Builds a CellMatrixRegion from the corner indexes of the sender's selection and raises
        /// SelectedRegionChanged again with the zone. The region is built only when there is a
        /// subscriber.
        /// </summary>
        private void CellMatrix_SelectedRegionChanged(object sender, EventArgs e)
        {
            CellMatrix cellMatrix = sender as CellMatrix;
            if (this.SelectedRegionChanged != null)
            {
                SheetCellEventArgs e1 = null;
                // The constructor takes the column before the row for each corner: top-left
                // column, top-left row, bottom-right column, bottom-right row.
                CellMatrixRegion selectedRegion = new CellMatrixRegion(cellMatrix.selectedRegionTopLeftColumnIndex, cellMatrix.selectedRegionTopLeftRowIndex
                                                                     , cellMatrix.selectedRegionBottomRightColumnIndex, cellMatrix.selectedRegionBottomRightRowIndex);
                if (cellMatrix == this.reportHeader)
                {
                    e1 = new SheetCellEventArgs(CellZone.ReportHeader, selectedRegion);
                }
                if (cellMatrix == this.reportFooter)
                {
                    e1 = new SheetCellEventArgs(CellZone.ReportFooter, selectedRegion);
                }
                if (cellMatrix == this.pageHeader)
                {
                    e1 = new SheetCellEventArgs(CellZone.PageHeader, selectedRegion);
                }
                if (cellMatrix == this.pageFooter)
                {
                    e1 = new SheetCellEventArgs(CellZone.PageFooter, selectedRegion);
                }
                // As in the selected-cell handler, e1 is null when the sender matches no zone.
                this.SelectedRegionChanged(this, e1);
            }
        }

        /// <summary>
        /// Cancels a proposed cell name when any cell in any of the four zones already has it,
        /// compared case-insensitively, unless that cell is the one being named. A match on the
        /// cell itself ends only that zone's loop, and the later zones are still scanned.
        /// </summary>
        private void CellMatrix_ValidateCellName(object sender, CellEventArgs e)
        {
            string name = e.CellName;
            Cell cell = e.SelectedCell;
            for (int i = 0; i < this.ReportHeaderCells.Count; i++)
            {
                // String.Compare with ignoreCase true treats names such as "Total" and "TOTAL" as
                // equal.
                if (String.Compare(this.ReportHeaderCells[i].Name, name, true) == 0)
                {
                    // When SelectedCell is null, every match cancels. Otherwise a match cancels
                    // only if it belongs to a different cell.
                    if (cell == null || cell != this.ReportHeaderCells[i])
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // break leaves this zone's loop. The remaining zones are still checked.
                        break;
                    }
                }
            }
            for (int i = 0; i < this.ReportFooterCells.Count; i++)
            {
                if (String.Compare(this.ReportFooterCells[i].Name, name, true) == 0)
                {
                    if (cell == null || cell != this.ReportFooterCells[i])
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            for (int i = 0; i < this.PageHeaderCells.Count; i++)
            {
                if (String.Compare(this.PageHeaderCells[i].Name, name, true) == 0)
                {
                    if (cell == null || cell != this.PageHeaderCells[i])
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            for (int i = 0; i < this.PageFooterCells.Count; i++)
            {
                if (String.Compare(this.PageFooterCells[i].Name, name, true) == 0)
                {
                    if (cell == null || cell != this.PageFooterCells[i])
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Reached only when no cell in any zone has the name, or when the only matches were
            // the cell itself.
            e.Cancel = false;
        }

        /// <summary>
        /// Lets Sheet subscribers veto a clipboard operation for the selected region. It wraps the
        /// sender's zone in SheetCellCancelEventArgs, raises validateSelectedRegionProtection, and
        /// copies the subscriber's Cancel back into the clipboard manager's args.
        /// </summary>
        private void ClipboardManager_ValidateSelectedRegionProtection(object sender, CellStyleEventArgs e)
        {
            if (this.validateSelectedRegionProtection != null)
            {
                SheetCellCancelEventArgs e1 = null;
                if (sender == reportHeader)
                {
                    e1 = new SheetCellCancelEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    e1 = new SheetCellCancelEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    e1 = new SheetCellCancelEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    e1 = new SheetCellCancelEventArgs(CellZone.PageFooter);
                }
                this.validateSelectedRegionProtection(this, e1);
                // Without a subscriber, this line is not reached, and e.Cancel stays as the
                // clipboard manager set it.
                e.Cancel = e1.Cancel;
            }
        }

        /// <summary>
        /// Runs before a column header field is inserted. It offers subscribers a veto, then shifts
        /// the cell arrays of all four matrices for the new column. Unless messages are blocked, it
        /// also updates the dataset rows tied to column indexes and adds a row for the new field.
        /// </summary>
        private void ColumnHeader_BeforeAddColumnHeaderField(object sender, ColumnHeaderFieldCancelEventArgs e)
        {
            if (this.BeforeAddColumnHeaderField != null)
            {
                // With MessageBlocked set, subscribers are not asked and the dataset work below is
                // skipped, but the cell arrays are still rebuilt.
                if (!this.MessageBlocked)
                {
                    SheetColumnHeaderCancelEventArgs e1 = new SheetColumnHeaderCancelEventArgs(e.Field, e.FieldIndex);
                    this.BeforeAddColumnHeaderField(this, e1);
                    e.Cancel = e1.Cancel;
                    // A cancelled insert returns before any matrix or dataset row is touched.
                    if (e1.Cancel)
                    {
                        return;
                    }
                }
            }
            // The matrices are shifted only for inserts into this sheet's own columnHeader. All
            // four are rebuilt using the same field index.
            if (e.ColumnHeader == this.columnHeader)
            {
                reportHeader.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
                reportFooter.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
                pageHeader.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
                pageFooter.RebuildCellArrayBeforeInsertColumnHeaderField(e.FieldIndex);
            }

            if (!this.MessageBlocked)
            {
                // As in the cell handlers, a sheet row is created on demand so SheetID can be read
                // from row 0.
                if (this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }
                int sheetID = Convert.ToInt32(this.dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
                int fieldIndex = e.FieldIndex;
                ColumnHeaderField field = e.Field;
                field.AllowSort = false;    //Sheet的任何列标头,不能进行排序
                if (e.ColumnHeader == this.columnHeader)
                {
                    // The three update calls run before AddDataRowForColumnHeaderField, so they
                    // act on the rows that existed before the new field's row was added.
                    UpdateColumnIndexBeforeInsert(sheetID, fieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    UpdateDataTableCellBeforeInsertColumnField(sheetID, fieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    UpdateDataTableCellStyleBeforeInsertColumnField(sheetID, fieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                    AddDataRowForColumnHeaderField(field, sheetID, fieldIndex, -1, -1, ColumnHeaderFieldZone.Sheet, 0);
                }
            }
        }
    }
}
