/*
 * Positions the sheet's row headers vertically for a given scroll value, records the topmost
 * visible field of the header being scrolled, fixes the stacking order of the sheet's child
 * controls, forwards selection requests to the report and page header and footer sections, and
 * fills a column header field from a DataRow. Both scroll methods read verticalScrollContextArray
 * and rowHeaderArray as parallel arrays by index. Each first finds the context whose
 * MinValue..MaxValue range holds the scroll value, and then treats every other header relative to
 * that one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
 	public partial class Sheet : ControlBase
	{
        /// <summary>
        /// Anchors the header whose scroll range holds the value, then stacks the visible headers
        /// above it upward and the visible headers below it downward, so the Tops form an unbroken
        /// column starting at beginningTop.
        /// </summary>
        private void SetRowHeaderTop(int verticalScrollValue)
        {
            int verticalScrollingIndex = 0;
            // Headers start just under the top border, plus the column header height when it is
            // shown or in design mode; for example, a border of 1 and a column header of 20 give
            // 21, or 1 when the column header is hidden at run time.
            int beginningTop = horizontalBorderHeight + (!(showColumnHeader || this.DesignMode) ? 0 : ColumnHeaderHeight);
            for (int i = 0; i < verticalScrollContextArray.Length; i++)
            {
                // If no context range holds the value, verticalScrollingIndex stays 0, header 0
                // keeps its old Top, and the two stacking loops still run around index 0.
                if (verticalScrollContextArray[i].MinValue <= verticalScrollValue && verticalScrollContextArray[i].MaxValue >= verticalScrollValue)
                {
                    verticalScrollingIndex = i;
                    if (verticalScrollContextArray[i].PartialDisplayed)
                    {
                        // In a partially displayed context, up to StartScrollValue the header
                        // stays pinned at beginningTop. Past that point its Top is offset by
                        // FieldTop, called with both the scrolled and the start offsets measured
                        // from MinValue.
                        if (verticalScrollValue <= verticalScrollContextArray[i].StartScrollValue)
                        {
                            this.rowHeaderArray[i].Top = beginningTop;
                        }
                        else
                        {
                            this.rowHeaderArray[i].Top =
                                        beginningTop
                                            +
                                        Convert.ToInt32(this.rowHeaderArray[i].Fields.FieldTop(
                                            verticalScrollValue - verticalScrollContextArray[i].MinValue,
                                            verticalScrollContextArray[i].StartScrollValue - verticalScrollContextArray[i].MinValue
                                        ));
                        }
                    }
                    else
                    {
                        // A fully displayed header slides up by FieldTop of the scrolled offset;
                        // for example, MinValue 10 and a scroll value of 13 pass 3.
                        this.rowHeaderArray[i].Top = beginningTop - Convert.ToInt32(this.rowHeaderArray[i].Fields.FieldTop(verticalScrollValue - verticalScrollContextArray[i].MinValue));
                    }
                    // Stops at the first matching context, so overlapping ranges resolve to the
                    // lowest index.
                    break;
                }
            }
            // Walks outward from the anchor, so a neighbour lying between this header and the
            // anchor already has its new Top when this header's bottom is set against it.
            for (int i = verticalScrollingIndex - 1; i >= 0; i--)
            {
                // Hidden headers are skipped and keep whatever Top they had.
                if (!this.rowHeaderVisibleArray[i]) continue;
                RowHeader nextVisibleRowHeader = GetNextVisibleRowHeader(i);
                if (nextVisibleRowHeader != null)
                {
                    this.rowHeaderArray[i].Top = nextVisibleRowHeader.Top - this.rowHeaderArray[i].Height;
                }
            }
            // Visible headers after the anchor normally hang from the Bottom of the previous
            // visible header, which the ascending walk has usually just placed.
            for (int i = verticalScrollingIndex + 1; i < this.rowHeaderArray.Length; i++)
            {
                if (!this.rowHeaderVisibleArray[i]) continue;
                RowHeader previousVisibleRowHeader = GetPreviousVisibleRowHeader(i);
                SheetRowHeaderVerticalScrollContext previousVisibleVerticalScrollContext = GetPreviousVisibleVerticalScrollContext(i);
                if (previousVisibleRowHeader != null)
                {
                    if (previousVisibleVerticalScrollContext.PartialDisplayed)
                    {
                        // Once the scroll value has passed the previous partial context's
                        // StartScrollValue, this header's Top comes from beginningTop plus that
                        // header's FieldHeight through its last field, rather than from its
                        // Bottom.
                        if (verticalScrollValue >= previousVisibleVerticalScrollContext.StartScrollValue)
                        {
                            this.rowHeaderArray[i].Top =
                                    beginningTop
                                        +
                                    System.Convert.ToInt32(
                                    previousVisibleRowHeader.Fields.FieldHeight(
                                        verticalScrollValue - previousVisibleVerticalScrollContext.MinValue,
                                        previousVisibleRowHeader.Fields.Count - 1
                                    )
                                );
                        }
                        else
                        {
                            this.rowHeaderArray[i].Top = previousVisibleRowHeader.Bottom;
                        }
                    }
                    else
                    {
                        this.rowHeaderArray[i].Top = previousVisibleRowHeader.Bottom;
                    }
                }
            }
        }

        /// <summary>
        /// Sets TopMostVisibleFieldIndex only for the header whose scroll range holds the value and
        /// resets it to 0 on all the others.
        /// </summary>
        private void SetRowHeaderVisibleRegion(int verticalScrollValue)
        {
            int verticalScrollingIndex = 0;
            for (int i = 0; i < verticalScrollContextArray.Length; i++)
            {
                // There is no break here, so if ranges overlap, the last match becomes
                // verticalScrollingIndex, and the reset loops below clear any earlier match.
                if (verticalScrollContextArray[i].MinValue <= verticalScrollValue && verticalScrollContextArray[i].MaxValue >= verticalScrollValue)
                {
                    verticalScrollingIndex = i;
                    if (verticalScrollContextArray[i].PartialDisplayed)
                    {
                        // The index follows the scroll offset until StartScrollValue and is then
                        // clamped; for example, with MinValue 10 and StartScrollValue 14, a value
                        // of 12 gives 2 and a value of 17 gives 4.
                        if (verticalScrollValue <= verticalScrollContextArray[i].StartScrollValue)
                        {
                            rowHeaderArray[i].TopMostVisibleFieldIndex = verticalScrollValue - verticalScrollContextArray[i].MinValue;
                        }
                        else
                        {
                            rowHeaderArray[i].TopMostVisibleFieldIndex = verticalScrollContextArray[i].StartScrollValue - verticalScrollContextArray[i].MinValue;
                        }
                    }
                    else
                    {
                        // A fully displayed header always shows from its first field.
                        rowHeaderArray[i].TopMostVisibleFieldIndex = 0;
                    }
                }
            }
            // The loops skip only verticalScrollingIndex, so an unmatched value leaves header 0's
            // index as it was.
            for (int i = 0; i < verticalScrollingIndex; i++) rowHeaderArray[i].TopMostVisibleFieldIndex = 0;
            for (int i = verticalScrollingIndex + 1; i < rowHeaderArray.Length; i++) rowHeaderArray[i].TopMostVisibleFieldIndex = 0;
        }

        /// <summary>
        /// Each BringToFront puts its control above all those brought forward earlier, so this call
        /// order is the final z-order from bottom to top. Every row header sits above its own
        /// section, and the borders end up topmost.
        /// </summary>
        private void SetControlZOrder()
        {
            reportHeader.BringToFront();
            reportHeaderRowHeader.BringToFront();

            pageHeader.BringToFront();
            pageHeaderRowHeader.BringToFront();

            gridLayoutPanel.BringToFront();
            gridLayoutPanelRowHeader.BringToFront();
            
            pageFooter.BringToFront();
            pageFooterRowHeader.BringToFront();
            
            reportFooter.BringToFront();
            reportFooterRowHeader.BringToFront();
            
            
            // The column header, corner, scroll bars and borders come last so that they stay above
            // any section content scrolled beneath them.
            columnHeader.BringToFront();
            corner.BringToFront();
            
            bottomRightCorner.BringToFront();
            hScrollBar.BringToFront();
            vScrollBar.BringToFront();
            topBorder.BringToFront();
            leftBorder.BringToFront();
            rightBorder.BringToFront();
            bottomBorder.BringToFront();

        }

        /// <summary>
        /// Marks the matching section Active and hands it the cell. Zones other than these four do
        /// nothing, and other sections' Active flags are left unchanged.
        /// </summary>
        public void SetSelectedRegion(SheetZone zone, Cell cell)
        {
            if (zone == SheetZone.ReportHeader)
            {
                this.reportHeader.Active = true;
                this.reportHeader.SetSelectedRegion(cell);
            }
            if (zone == SheetZone.ReportFooter)
            {
                this.reportFooter.Active = true;
                this.reportFooter.SetSelectedRegion(cell);
            }
            if (zone == SheetZone.PageHeader)
            {
                this.pageHeader.Active = true;
                this.pageHeader.SetSelectedRegion(cell);
            }
            if (zone == SheetZone.PageFooter)
            {
                this.pageFooter.Active = true;
                this.pageFooter.SetSelectedRegion(cell);
            }
        }

        /// <summary>
        /// Same routing as the cell overload, but it passes a rectangle given by its top-left and
        /// bottom-right column and row indices.
        /// </summary>
        public void SetSelectedRegion(SheetZone zone, int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            if (zone == SheetZone.ReportHeader) {
                this.reportHeader.Active = true;
                this.reportHeader.SetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);
            }
            if (zone == SheetZone.ReportFooter) {
                this.reportFooter.Active = true;
                this.reportFooter.SetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);
            }
            if (zone == SheetZone.PageHeader) {
                this.pageHeader.Active = true;
                this.pageHeader.SetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);
            }
            if (zone == SheetZone.PageFooter) {
                this.pageFooter.Active = true;
                this.pageFooter.SetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);
            }
        }

        /// <summary>
        /// Copies one DataRow's columns onto the field. Each direct cast throws if the stored value
        /// is DBNull or another boxed type, so the table must hold exactly these types under these
        /// column names.
        /// </summary>
        private static void SetColumnHeaderFieldByDataRow(ColumnHeaderField columnHeaderField, DataRow dataRowColumnField)
        {
            // IDs are one-based, so ColumnHeaderIndex 0 becomes ID 1.
            columnHeaderField.SetID((int)dataRowColumnField["ColumnHeaderIndex"] + 1);
            columnHeaderField.AllowSort = (bool)dataRowColumnField["AllowSort"];
            columnHeaderField.AutoSize = (bool)dataRowColumnField["AutoSize"];
            columnHeaderField.Collectible = (bool)dataRowColumnField["Collectible"];
            columnHeaderField.DataType = (ControlDataType)dataRowColumnField["DataType"];
            columnHeaderField.FormatType = (FormatType)dataRowColumnField["FormatType"];
            columnHeaderField.Hide = (bool)dataRowColumnField["Hide"];
            // Key and Text go through ToString rather than a cast, so any stored type is accepted
            // for them.
            columnHeaderField.Key = dataRowColumnField["ColumnHeaderFeildKey"].ToString();
            columnHeaderField.MaxLength = (int)dataRowColumnField["MaxLength"];
            columnHeaderField.ReadOnly = (bool)dataRowColumnField["ReadOnly"];
            columnHeaderField.Text = dataRowColumnField["Text"].ToString();
            columnHeaderField.TextHorizontalAlignment = (System.Drawing.StringAlignment)dataRowColumnField["TextHorizontalAlignment"];
            // Unboxing needs a stored float; a double in this column makes the cast throw.
            columnHeaderField.Width = (float)dataRowColumnField["Width"];
        }
    }
}
