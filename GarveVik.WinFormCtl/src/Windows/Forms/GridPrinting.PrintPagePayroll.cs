/*
 * Draws one printed page of a grid report for a PrintDocument's PrintPage event, then advances the
 * page counters for the next call. It finds the current page in queriedPageSettings from
 * currentVerticalPage and currentHorizontalPage and takes the first grid of that page's first
 * span. It then paints from top to bottom: report header rows, three-part page header rows, an
 * optional outer border, each node's header and data rows, three-part footer rows and an optional
 * page number. Every grid position starts at the page's negative HorizontalOffset plus LeftMargin
 * and is scaled by horizontalScale, so each horizontal page shows a different slice of a wide
 * grid. The page counters, pageSettingsQueried and queriedPageSettings are shared class state: the
 * pages must be filled before printing starts, and the counters are reset once the last page is
 * drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.VisualBasic;
using GarveVik.WinFormCtl.Shared;

//命名空间
namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class GridPrinting:IDisposable 
	{
        /// <summary>
        /// Handles one PrintPage callback. It reads currentVerticalPage and currentHorizontalPage,
        /// which are 1-based here, and draws that page. It then moves the counters on and sets
        /// e.HasMorePages; on the last page it zeros both counters and clears pageSettingsQueried.
        /// Only X positions and widths are multiplied by horizontalScale; every Y position and
        /// height uses the settings' values unscaled. A NullReferenceException from anywhere in the
        /// body is caught and shown to the user rather than passed to the print loop.
        /// </summary>
        private void PrintPage_Payroll(object sender, PrintPageEventArgs e) 
        {
            try
            {
                // intPages is the number of vertical pages that bounds this job. It stays 0 when
                // PrintRange is CurrentPage or any value not tested below.
                int intPages = 0;
                int intQueriedPageSettingsPageNumber;
                QueriedPageSettings.Page.Span.PageGrid grid;
                // One RectangleF is reused for every draw call. Each block sets all four fields
                // before it draws, so no position carries over from an earlier block.
                RectangleF rect = new RectangleF();
                int intReportHeaderPrintingData;
                Font fontOfReportHeader;
                Font fontOfPageHeaderL;
                Font fontOfPageHeaderC;
                Font fontOfPageHeaderR;
                Font fontOfBindedGridData;
                Font fontOfPageFooterL;
                Font fontOfPageFooterC;
                Font fontOfPageFooterR;
                int intPageHeaderPrintingData;
                int intPageFooterPrintingData;
                string strValue;
                // AllPages and Selection both take every vertical page, while SomePages takes
                // ToPage as the last vertical page. Only ToPage is read, so the starting page
                // still comes from the counters.
                if (printDocument.PrinterSettings.PrintRange == PrintRange.AllPages)
                    intPages = queriedPageSettings.VerticalPages;
                else if (printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
                    intPages = printDocument.PrinterSettings.ToPage;
                else if (printDocument.PrinterSettings.PrintRange == PrintRange.Selection)
                    intPages = queriedPageSettings.VerticalPages;
                // Row-major index into Pages. For example, with HorizontalPages 3, vertical page 2
                // and horizontal page 1, the index is (2-1)*3+1-1 = 3, which is the fourth page.
                intQueriedPageSettingsPageNumber = (currentVerticalPage - 1) * queriedPageSettings.HorizontalPages + currentHorizontalPage - 1;
                // A null slot means no data was filled for that page. The user is warned with the
                // 1-based page number, and e.Cancel stops the job with the counters left
                // unchanged.
                if(queriedPageSettings.Pages[intQueriedPageSettingsPageNumber]==null)
                {
                    MessageBox.Show("第" + (intQueriedPageSettingsPageNumber + 1) + "页的数据没有填充！", "StandardPrinting.PrintPage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                // Only the first PageGrid of the first Span is drawn. That grid supplies
                // GridWidth, GridHeight, Top, the node range and the column layouts used by every
                // step below.
                grid = queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].Spans[0].PageGrids[0];

                //报表页眉
                for (intReportHeaderPrintingData = 0; intReportHeaderPrintingData < ReportHeaderPrintingDatas.Count; intReportHeaderPrintingData++)
                {
                    // The X start is moved left by this page's HorizontalOffset, so each
                    // horizontal page shows the part of the row that lies at its own offset.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin;
                    rect.Y = queriedPageSettings.TopMargin + printingSettings.ReportHeaderRowHeight * intReportHeaderPrintingData;
                    // The report header is centred across the full scaled grid width rather than
                    // the printable width, so its centre moves with the grid.
                    rect.Width = grid.GridWidth * horizontalScale;
                    // Report header rows are stacked one row height apart from TopMargin,
                    // filling the Count * ReportHeaderRowHeight that the page header below
                    // reserves for them.
                    rect.Height = printingSettings.ReportHeaderRowHeight;
                    // A new Font is built for each row and disposed in the finally block, so the
                    // font handle is released even when DrawGridNode throws.
                    fontOfReportHeader = new Font(printingSettings.ReportHeaderFontFace, printingSettings.ReportHeaderFontSize, printingSettings.ReportHeaderFontStyle);
                    try
                    {
                        // A null Value throws NullReferenceException here, and the outer catch
                        // ends the page. Headers and footers pass false as the last argument,
                        // while grid cells pass true.
                        DrawGridNode(e, rect, ReportHeaderPrintingDatas[intReportHeaderPrintingData].Value.ToString(), StringAlignment.Center, fontOfReportHeader, false);
                    }
                    finally
                    {
                        if (fontOfReportHeader != null) fontOfReportHeader.Dispose();
                    }
                }
                //页眉
                for (intPageHeaderPrintingData = 0; intPageHeaderPrintingData < PageHeaderPrintingDatas.Count; intPageHeaderPrintingData++)
                {
                    // Each page header row is split into three equal thirds of the scaled grid
                    // width, drawn left to right with Near, Center and Far alignment.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin;
                    // Page header rows start below all report header rows. For example, with
                    // TopMargin 50, two report rows of 30 and PageHeaderRowHeight 20, row 0 is at
                    // 110 and row 1 is at 130.
                    rect.Y = queriedPageSettings.TopMargin + ReportHeaderPrintingDatas.Count * printingSettings.ReportHeaderRowHeight + printingSettings.PageHeaderRowHeight * intPageHeaderPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageHeaderRowHeight;
                    // Each third gets its own Font with the same settings, and each is disposed
                    // right after its draw.
                    fontOfPageHeaderL = new Font(printingSettings.PageHeaderFontFace, printingSettings.PageHeaderFontSize, printingSettings.PageHeaderFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageHeaderPrintingDatas[intPageHeaderPrintingData].LeftValue.ToString(), StringAlignment.Near, fontOfPageHeaderL, false);
                    }
                    finally
                    {
                        if (fontOfPageHeaderL != null) fontOfPageHeaderL.Dispose();
                    }
                    // The centre third starts one scaled third to the right of the left third.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.GridWidth / 3f * horizontalScale;
                    rect.Y = queriedPageSettings.TopMargin + ReportHeaderPrintingDatas.Count * printingSettings.ReportHeaderRowHeight + printingSettings.PageHeaderRowHeight * intPageHeaderPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageHeaderRowHeight;
                    fontOfPageHeaderC = new Font(printingSettings.PageHeaderFontFace, printingSettings.PageHeaderFontSize, printingSettings.PageHeaderFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageHeaderPrintingDatas[intPageHeaderPrintingData].CenterValue.ToString(), StringAlignment.Center, fontOfPageHeaderC, false);
                    }
                    finally
                    {
                        if (fontOfPageHeaderC != null) fontOfPageHeaderC.Dispose();
                    }
                    // The right third starts two thirds in. For example, GridWidth 600 at scale 1
                    // puts the thirds at 0, 200 and 400 from the shifted left edge.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.GridWidth / 3f * horizontalScale + grid.GridWidth / 3f * horizontalScale;
                    rect.Y = queriedPageSettings.TopMargin + ReportHeaderPrintingDatas.Count * printingSettings.ReportHeaderRowHeight + printingSettings.PageHeaderRowHeight * intPageHeaderPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageHeaderRowHeight;
                    fontOfPageHeaderR = new Font(printingSettings.PageHeaderFontFace, printingSettings.PageHeaderFontSize, printingSettings.PageHeaderFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageHeaderPrintingDatas[intPageHeaderPrintingData].RightValue.ToString(), StringAlignment.Far, fontOfPageHeaderR, false);
                    }
                    finally
                    {
                        if (fontOfPageHeaderR != null) fontOfPageHeaderR.Dispose();
                    }
                }
                //主区域边框绘制
                if (!(printingSettings.PrintRowSpacing))
                {
                    // The double border around the whole grid block is drawn only when
                    // PrintRowSpacing is false. Its width is scaled, but its height is the raw
                    // GridHeight.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin;
                    rect.Y = queriedPageSettings.TopMargin + grid.Top;
                    rect.Width = grid.GridWidth * horizontalScale;
                    rect.Height = grid.GridHeight;
                    DrawGridBorder(e, rect, penDoubleBorder);
                }
                //绑定表格呈现
                float dataRowHeight = printingSettings.GridDataRowHeight;
                // dataRowHeight is the vertical stride of one node. It is the node's header part
                // (the total height of the Binded header rows, or one GridHeaderRowHeight) plus
                // one data row, plus GridDataRowSpacing when spacing is on. For example, data 20,
                // header 25 and spacing 5 give 50, so the k-th node on the page starts at grid.Top
                // + 50k.
                if (grid.BindedHeaderRowFields.Count > 0)
                    dataRowHeight += grid.BindedHeaderRowFields.TotalHeight();
                else
                    dataRowHeight += printingSettings.GridHeaderRowHeight;
                if (printingSettings.PrintRowSpacing)
                    dataRowHeight += printingSettings.GridDataRowSpacing;
                // Loops over nodes BeginningNodeIndex through EndingNodeIndex inclusive.
                // intNodeIndex - BeginningNodeIndex is the node's slot on this page, so the page's
                // first node lands at grid.Top. Each node repeats its own header block, then draws
                // its index cell, its tree cell and its span values.
                for (int intNodeIndex = grid.BeginningNodeIndex; intNodeIndex <= grid.EndingNodeIndex; intNodeIndex++)
                {
                    // There are two header layouts. With Binded header rows, the header is a set
                    // of cell matrices whose styles and cells are placed by Range. Without them,
                    // each column field gets a single header cell of GridHeaderRowHeight.
                    if (grid.BindedHeaderRowFields.Count > 0)
                    {
                        //绑定索引单元区域背景呈现
                        for (int intIndexCell = 0; intIndexCell < grid.IndexCellMatrix.CellStyles.Count; intIndexCell++)
                        {
                            // Range IDs are 1-based, so each one is reduced by 1 before FieldLeft,
                            // FieldWidth, FieldTop and FieldHeight are called. Columns come from
                            // IndexColumnFields and rows from BindedHeaderRowFields. For example,
                            // a range over columns 2 to 3 calls FieldWidth(1, 2), which spans both
                            // columns.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.FieldLeft(grid.IndexCellMatrix.CellStyles[intIndexCell].Range.LeftColumnID - 1) * horizontalScale;
                            // Y is the top of the node's slot plus the FieldTop of the range's
                            // first header row.
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.IndexCellMatrix.CellStyles[intIndexCell].Range.TopRowID - 1);
                            rect.Width = grid.IndexColumnFields.FieldWidth(grid.IndexCellMatrix.CellStyles[intIndexCell].Range.LeftColumnID - 1, grid.IndexCellMatrix.CellStyles[intIndexCell].Range.RightColumnID - 1) * horizontalScale;
                            rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.IndexCellMatrix.CellStyles[intIndexCell].Range.TopRowID - 1, grid.IndexCellMatrix.CellStyles[intIndexCell].Range.BottomRowID - 1);
                            // A matrix's styles are drawn before its cells so that the cell
                            // content lands on top of the backgrounds.
                            DrawCellStyle(e, rect, grid.IndexCellMatrix.CellStyles[intIndexCell]);
                        }
                        //绑定索引单元区域内容呈现
                        for (int intIndexCell = 0; intIndexCell < grid.IndexCellMatrix.Cells.Count; intIndexCell++)
                        {
                            // Cells use the same placement as the styles above. DrawCell also
                            // receives horizontalScale.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.FieldLeft(grid.IndexCellMatrix.Cells[intIndexCell].Range.LeftColumnID - 1) * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.IndexCellMatrix.Cells[intIndexCell].Range.TopRowID - 1);
                            rect.Width = grid.IndexColumnFields.FieldWidth(grid.IndexCellMatrix.Cells[intIndexCell].Range.LeftColumnID - 1, grid.IndexCellMatrix.Cells[intIndexCell].Range.RightColumnID - 1) * horizontalScale;
                            rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.IndexCellMatrix.Cells[intIndexCell].Range.TopRowID - 1, grid.IndexCellMatrix.Cells[intIndexCell].Range.BottomRowID - 1);
                            // Each cell is drawn by DrawCell at the rectangle computed from its
                            // Range.
                            DrawCell(e, rect, grid.IndexCellMatrix.Cells[intIndexCell], horizontalScale);
                        }

                        //绑定树单元区域背景呈现
                        for (int intTreeCell = 0; intTreeCell < grid.TreeCellMatrix.CellStyles.Count; intTreeCell++)
                        {
                            // The tree matrix starts after the full scaled width of all index
                            // columns, and its own FieldLeft is added on top.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.FieldLeft(grid.TreeCellMatrix.CellStyles[intTreeCell].Range.LeftColumnID - 1) * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.TreeCellMatrix.CellStyles[intTreeCell].Range.TopRowID - 1);
                            rect.Width = grid.TreeColumnFields.FieldWidth(grid.TreeCellMatrix.CellStyles[intTreeCell].Range.LeftColumnID - 1, grid.TreeCellMatrix.CellStyles[intTreeCell].Range.RightColumnID - 1) * horizontalScale;
                            rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.TreeCellMatrix.CellStyles[intTreeCell].Range.TopRowID - 1, grid.TreeCellMatrix.CellStyles[intTreeCell].Range.BottomRowID - 1);
                            DrawCellStyle(e, rect, grid.TreeCellMatrix.CellStyles[intTreeCell]);
                        }
                        //绑定树单元区域内容呈现
                        for (int intTreeCell = 0; intTreeCell < grid.TreeCellMatrix.Cells.Count; intTreeCell++)
                        {
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.FieldLeft(grid.TreeCellMatrix.Cells[intTreeCell].Range.LeftColumnID - 1) * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.TreeCellMatrix.Cells[intTreeCell].Range.TopRowID - 1);
                            rect.Width = grid.TreeColumnFields.FieldWidth(grid.TreeCellMatrix.Cells[intTreeCell].Range.LeftColumnID - 1, grid.TreeCellMatrix.Cells[intTreeCell].Range.RightColumnID - 1) * horizontalScale;
                            rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.TreeCellMatrix.Cells[intTreeCell].Range.TopRowID - 1, grid.TreeCellMatrix.Cells[intTreeCell].Range.BottomRowID - 1);
                            DrawCell(e, rect, grid.TreeCellMatrix.Cells[intTreeCell], horizontalScale);
                        }

                        //绑定静态列区域背景呈现
                        for (int intFixedColumn = 0; intFixedColumn < grid.FixedCellMatrixs.Count; intFixedColumn++)
                        {
                            // FixedCellMatrixs[k] is paired with FixedColumns[k] for its column
                            // layout, so FixedColumns needs at least as many entries as
                            // FixedCellMatrixs.
                            for (int intFixedCell = 0; intFixedCell < grid.FixedCellMatrixs[intFixedColumn].CellStyles.Count; intFixedCell++)
                            {
                                // Fixed group k starts after the index and tree areas and after
                                // the total widths of groups 0 to k-1, which the loop below adds.
                                // For example, index 40, tree 100 and group widths 80 and 120 at
                                // scale 1 put group 2 at 340 plus its own FieldLeft.
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.FixedColumns[intFixedColumn].FieldLeft(grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.LeftColumnID - 1) * horizontalScale;
                                for (int i = 0; i < intFixedColumn; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.TopRowID - 1);
                                rect.Width = grid.FixedColumns[intFixedColumn].FieldWidth(grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.LeftColumnID - 1, grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.RightColumnID - 1) * horizontalScale;
                                rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.TopRowID - 1, grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell].Range.BottomRowID - 1);
                                DrawCellStyle(e, rect, grid.FixedCellMatrixs[intFixedColumn].CellStyles[intFixedCell]);
                            }
                            //绑定静态列区域内容呈现
                            for (int intFixedCell = 0; intFixedCell < grid.FixedCellMatrixs[intFixedColumn].Cells.Count; intFixedCell++)
                            {
                                // Cell contents of a fixed group use the same offset sum as its
                                // styles.
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.FixedColumns[intFixedColumn].FieldLeft(grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.LeftColumnID - 1) * horizontalScale;
                                for (int i = 0; i < intFixedColumn; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.TopRowID - 1);
                                rect.Width = grid.FixedColumns[intFixedColumn].FieldWidth(grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.LeftColumnID - 1, grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.RightColumnID - 1) * horizontalScale;
                                rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.TopRowID - 1, grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell].Range.BottomRowID - 1);
                                DrawCell(e, rect, grid.FixedCellMatrixs[intFixedColumn].Cells[intFixedCell], horizontalScale);
                            }
                        }
                        //绑定动态列区域背景呈现
                        for (int intDynamicColumn = 0; intDynamicColumn < grid.DynamicCellMatrixs.Count; intDynamicColumn++)
                        {
                            // Dynamic groups follow all fixed groups. X adds every fixed group's
                            // total width, then the widths of the dynamic groups before this one.
                            for (int intDynamicCell = 0; intDynamicCell < grid.DynamicCellMatrixs[intDynamicColumn].CellStyles.Count; intDynamicCell++)
                            {
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.DynamicColumns[intDynamicColumn].FieldLeft(grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.LeftColumnID - 1) * horizontalScale;
                                for (int i = 0; i < grid.FixedColumns.Count; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                for (int i = 0; i < intDynamicColumn; i++)
                                    rect.X += grid.DynamicColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.TopRowID - 1);
                                rect.Width = grid.DynamicColumns[intDynamicColumn].FieldWidth(grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.LeftColumnID - 1, grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.RightColumnID - 1) * horizontalScale;
                                rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.TopRowID - 1, grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell].Range.BottomRowID - 1);
                                DrawCellStyle(e, rect, grid.DynamicCellMatrixs[intDynamicColumn].CellStyles[intDynamicCell]);
                            }
                            //绑定动态列区域内容呈现
                            for (int intDynamicCell = 0; intDynamicCell < grid.DynamicCellMatrixs[intDynamicColumn].Cells.Count; intDynamicCell++)
                            {
                                // Cell contents of a dynamic group use the same offset sums as its
                                // styles.
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.DynamicColumns[intDynamicColumn].FieldLeft(grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.LeftColumnID - 1) * horizontalScale;
                                for (int i = 0; i < grid.FixedColumns.Count; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                for (int i = 0; i < intDynamicColumn; i++)
                                    rect.X += grid.DynamicColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight + grid.BindedHeaderRowFields.FieldTop(grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.TopRowID - 1);
                                rect.Width = grid.DynamicColumns[intDynamicColumn].FieldWidth(grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.LeftColumnID - 1, grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.RightColumnID - 1) * horizontalScale;
                                rect.Height = grid.BindedHeaderRowFields.FieldHeight(grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.TopRowID - 1, grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell].Range.BottomRowID - 1);
                                DrawCell(e, rect, grid.DynamicCellMatrixs[intDynamicColumn].Cells[intDynamicCell], horizontalScale);
                            }
                        }
                    }
                    else
                    {
                        //绑定索引区域列标题呈现
                        for (int intIndexColumn = 0; intIndexColumn < grid.IndexColumnFields.Count; intIndexColumn++)
                        {
                            // In the simple header, each index field gets one cell at the top of
                            // the node's slot. The cell shows the field's Text with the field's
                            // own horizontal alignment.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.FieldLeft(intIndexColumn) * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                            rect.Width = grid.IndexColumnFields.FieldWidth(intIndexColumn, intIndexColumn) * horizontalScale;
                            rect.Height = printingSettings.GridHeaderRowHeight;
                            // Header text uses the header font at its set size. Data text below
                            // goes through GetScaleFont with horizontalScale.
                            fontOfBindedGridData = new Font(printingSettings.GridHeaderFontFace, printingSettings.GridHeaderFontSize, printingSettings.GridHeaderFontStyle);
                            try
                            {
                                DrawGridNode(e, rect, grid.IndexColumnFields[intIndexColumn].Text, grid.IndexColumnFields[intIndexColumn].TextHorizontalAlignment, fontOfBindedGridData, true);
                            }
                            finally
                            {
                                if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                            }
                        }
                        //绑定树区域列标题呈现
                        for (int intTreeColumn = 0; intTreeColumn < grid.TreeColumnFields.Count; intTreeColumn++)
                        {
                            // Tree header cells start after the total scaled width of the index
                            // fields.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.FieldLeft(intTreeColumn) * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                            rect.Width = grid.TreeColumnFields.FieldWidth(intTreeColumn, intTreeColumn) * horizontalScale;
                            rect.Height = printingSettings.GridHeaderRowHeight;
                            fontOfBindedGridData = new Font(printingSettings.GridHeaderFontFace, printingSettings.GridHeaderFontSize, printingSettings.GridHeaderFontStyle);
                            try
                            {
                                DrawGridNode(e, rect, grid.TreeColumnFields[intTreeColumn].Text, grid.TreeColumnFields[intTreeColumn].TextHorizontalAlignment, fontOfBindedGridData, true);
                            }
                            finally
                            {
                                if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                            }
                        }
                        //绑定静态列区域列标题呈现
                        for (int intFixedColumn = 0; intFixedColumn < grid.FixedColumns.Count; intFixedColumn++)
                        {
                            // Within a fixed group, FieldLeft(j) is measured from the group's own
                            // start. The loop below adds the widths of the earlier groups.
                            for (int intFixedColumnField = 0; intFixedColumnField < grid.FixedColumns[intFixedColumn].Count; intFixedColumnField++)
                            {
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.FixedColumns[intFixedColumn].FieldLeft(intFixedColumnField) * horizontalScale;
                                for (int i = 0; i < intFixedColumn; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                                rect.Width = grid.FixedColumns[intFixedColumn].FieldWidth(intFixedColumnField, intFixedColumnField) * horizontalScale;
                                rect.Height = printingSettings.GridHeaderRowHeight;
                                fontOfBindedGridData = new Font(printingSettings.GridHeaderFontFace, printingSettings.GridHeaderFontSize, printingSettings.GridHeaderFontStyle);
                                try
                                {
                                    DrawGridNode(e, rect, grid.FixedColumns[intFixedColumn][intFixedColumnField].Text, grid.FixedColumns[intFixedColumn][intFixedColumnField].TextHorizontalAlignment, fontOfBindedGridData, true);
                                }
                                finally
                                {
                                    if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                                }
                            }
                        }
                        //绑定动态列区域列标题呈现
                        for (int intDynamicColumn = 0; intDynamicColumn < grid.DynamicColumns.Count; intDynamicColumn++)
                        {
                            // Dynamic header fields are offset by every fixed group and by the
                            // earlier dynamic groups, the same way as the dynamic matrices above.
                            for (int intDynamicColumnField = 0; intDynamicColumnField < grid.DynamicColumns[intDynamicColumn].Count; intDynamicColumnField++)
                            {
                                rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale + grid.DynamicColumns[intDynamicColumn].FieldLeft(intDynamicColumnField) * horizontalScale;
                                for (int i = 0; i < grid.FixedColumns.Count; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                for (int i = 0; i < intDynamicColumn; i++)
                                    rect.X += grid.DynamicColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                                rect.Width = grid.DynamicColumns[intDynamicColumn].FieldWidth(intDynamicColumnField, intDynamicColumnField) * horizontalScale;
                                rect.Height = printingSettings.GridHeaderRowHeight;
                                fontOfBindedGridData = new Font(printingSettings.GridHeaderFontFace, printingSettings.GridHeaderFontSize, printingSettings.GridHeaderFontStyle);
                                try
                                {
                                    DrawGridNode(e, rect, grid.DynamicColumns[intDynamicColumn][intDynamicColumnField].Text, grid.DynamicColumns[intDynamicColumn][intDynamicColumnField].TextHorizontalAlignment, fontOfBindedGridData, true);
                                }
                                finally
                                {
                                    if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                                }
                            }
                        }
                    }
                    //绑定索引区域单元内容呈现
                    if (grid.IndexColumnFields.Count > 0)
                    {
                        // The index area shows one cell spanning all index fields, holding the
                        // node's 1-based position.
                        rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin;
                        rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                        // Y skips this node's header block: the Binded rows' total height, or one
                        // GridHeaderRowHeight.
                        if (grid.BindedHeaderRowFields.Count > 0)
                            rect.Y += grid.BindedHeaderRowFields.TotalHeight();
                        else
                            rect.Y += printingSettings.GridHeaderRowHeight;
                        rect.Width = grid.IndexColumnFields.TotalFieldWidth() * horizontalScale;
                        rect.Height = printingSettings.GridDataRowHeight;
                        // Slots at or past ViewNodesCount get a blank cell instead of a number.
                        // For example, with ViewNodesCount 12, index 11 prints 12 and index 12
                        // prints nothing.
                        if (intNodeIndex < grid.ViewNodesCount)
                        {
                            fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                            try
                            {
                                DrawGridNode(e, rect, (intNodeIndex + 1).ToString(), StringAlignment.Center, GetScaleFont(horizontalScale, fontOfBindedGridData), true);
                            }
                            finally
                            {
                                if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                            }

                        }
                        else
                        {
                            fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                            try
                            {
                                DrawGridNode(e, rect, "", StringAlignment.Center, GetScaleFont(horizontalScale, fontOfBindedGridData), true);
                            }
                            finally
                            {
                                if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                            }

                        }
                    }
                    //绑定树区域单元内容呈现
                    if (grid.TreeColumnFields.Count > 0)
                    {
                        //绑定树区域的前景文本呈现
                        rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + (grid.Nodes[intNodeIndex].Level - 1) * grid.NodeIndent * horizontalScale;
                        // The tree text is indented by (Level - 1) * NodeIndent, scaled. For
                        // example, Level 3 with NodeIndent 15 at scale 1 starts 30 units into the
                        // tree area, and a Level 1 node has no indent.
                        rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                        if (grid.BindedHeaderRowFields.Count > 0)
                            rect.Y += grid.BindedHeaderRowFields.TotalHeight();
                        else
                            rect.Y += printingSettings.GridHeaderRowHeight;
                        // The width shrinks by the same indent so the text's right edge stays at
                        // the end of the tree area. A Level 1 node uses the full width.
                        rect.Width = (grid.TreeColumnFields.TotalFieldWidth() - (grid.Nodes[intNodeIndex].Level - 1) * grid.NodeIndent) * horizontalScale;
                        rect.Height = printingSettings.GridDataRowHeight;
                        // The indented text is drawn first with false as the last argument. A
                        // second draw covers the full tree width with empty text and true.
                        fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                        try
                        {
                            DrawGridNode(e, rect, grid.Nodes[intNodeIndex].Text, StringAlignment.Near, GetScaleFont(horizontalScale, fontOfBindedGridData), false);
                        }
                        finally
                        {
                            if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                        }
                        //绑定树区域的背景矩形呈现
                        rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale;
                        rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                        if (grid.BindedHeaderRowFields.Count > 0)
                            rect.Y += grid.BindedHeaderRowFields.TotalHeight();
                        else
                            rect.Y += printingSettings.GridHeaderRowHeight;
                        rect.Width = grid.TreeColumnFields.TotalFieldWidth() * horizontalScale;
                        rect.Height = printingSettings.GridDataRowHeight;
                        fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                        try
                        {
                            DrawGridNode(e, rect, string.Empty, StringAlignment.Near, GetScaleFont(horizontalScale, fontOfBindedGridData), true);
                        }
                        finally
                        {
                            if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                        }
                    }
                    //绑定列区域单元内容呈现
                    for (int intSpanField = 0; intSpanField < grid.Nodes[intNodeIndex].Spans.Count; intSpanField++)
                    {
                        // Span index s maps to FixedColumns[s] when s is less than
                        // FixedColumns.Count, otherwise to DynamicColumns[s - FixedColumns.Count].
                        // Entry j of a span is column j of that group.
                        for (int intColumnField = 0; intColumnField < grid.Nodes[intNodeIndex].Spans[intSpanField].Count; intColumnField++)
                        {
                            // Null values print as empty text, and all of the formatting below is
                            // skipped for them.
                            if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value == null)
                                strValue = string.Empty;
                            else
                            {
                                strValue = grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value.ToString();
                                // Dates use the short date pattern "d" of the shared culture; for
                                // example, a date prints without its time. Text that does not
                                // parse as a date prints as it is.
                                DateTime dateValue;
                                // DateTime.TryParse reads the text with the current thread
                                // culture, while the output uses Fundamental.CultureInfo.
                                if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.DataType == ControlDataType.Date && DateTime.TryParse(strValue, out dateValue))
                                    strValue = dateValue.ToString("d", Fundamental.CultureInfo);
                                // Thousand-separated money uses the "n" pattern with grouping and
                                // the culture's default decimals. The value may be a boxed
                                // decimal, another numeric type or a numeric string.
                                if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.FormatType == FormatType.ThousandSeperatedMoney) 
                                    strValue = Convert.ToDecimal(grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value).ToString("n", Fundamental.CultureInfo);
                                // The money text replaces any date text produced above.
                                // Convert.ToDecimal throws FormatException for text that is not
                                // numeric, and this method does not catch it.
                                if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.DataType == ControlDataType.Decimal || grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.DataType == ControlDataType.Integer)
                                {
                                    // For Decimal and Integer fields, a value equal to zero prints
                                    // blank unless PrintZero is set. This check runs after money
                                    // formatting, so a money-formatted zero is also blanked.
                                    // IsNumeric runs before Convert.ToDecimal.
                                    if (Information.IsNumeric(grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value.ToString()) && Convert.ToDecimal(grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value) == decimal.Zero && !printingSettings.PrintZero)
                                        strValue = string.Empty;
                                }
                            }
                            // Data cells start after the scaled index and tree areas. Group
                            // offsets are added below.
                            rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.IndexColumnFields.TotalFieldWidth() * horizontalScale + grid.TreeColumnFields.TotalFieldWidth() * horizontalScale;
                            rect.Y = queriedPageSettings.TopMargin + grid.Top + (intNodeIndex - grid.BeginningNodeIndex) * dataRowHeight;
                            if (grid.BindedHeaderRowFields.Count > 0)
                                rect.Y += grid.BindedHeaderRowFields.TotalHeight();
                            else
                                rect.Y += printingSettings.GridHeaderRowHeight;
                            // A data cell is only GridDataRowHeight tall, so any row spacing
                            // counted in dataRowHeight stays blank under it.
                            rect.Height = printingSettings.GridDataRowHeight;
                            // For example, with two fixed groups, span 3 maps to dynamic group 1.
                            // X then adds both fixed totals, the total of dynamic group 0, and
                            // FieldLeft(j) of dynamic group 1.
                            if (intSpanField < grid.FixedColumns.Count)
                            {
                                for (int i = 0; i < intSpanField; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.X += grid.FixedColumns[intSpanField].FieldLeft(intColumnField) * horizontalScale;
                                // The width is the single field's Width. The headers use
                                // FieldWidth(j, j) instead.
                                rect.Width = grid.FixedColumns[intSpanField][intColumnField].Width * horizontalScale;
                            }
                            else
                            {
                                for (int i = 0; i < grid.FixedColumns.Count; i++)
                                    rect.X += grid.FixedColumns[i].TotalFieldWidth() * horizontalScale;
                                for (int i = 0; i < intSpanField - grid.FixedColumns.Count; i++)
                                    rect.X += grid.DynamicColumns[i].TotalFieldWidth() * horizontalScale;
                                rect.X += grid.DynamicColumns[intSpanField - grid.FixedColumns.Count].FieldLeft(intColumnField) * horizontalScale;
                                rect.Width = grid.DynamicColumns[intSpanField - grid.FixedColumns.Count][intColumnField].Width * horizontalScale;
                            }
                            // The value is cast directly to bool, so a non-null value that is not
                            // a boxed bool throws InvalidCastException.
                            if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.DataType == ControlDataType.Boolean)
                            {
                                // Boolean cells are drawn as check boxes instead of text. A null
                                // Boolean value is drawn as an unchecked box.
                                if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value != null && (bool)(grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].Value))
                                    Fundamental.DrawNodeFieldCheckBox(e, rect, GetCheckBoxRectangle(rect), penBorder, true);
                                else
                                    Fundamental.DrawNodeFieldCheckBox(e, rect, GetCheckBoxRectangle(rect), penBorder, false);
                            }
                            else
                            {
                                // Multiline and single-line fields call the same DrawGridNode
                                // overload. They differ only in the last argument: false for
                                // Multiline, true otherwise.
                                if (grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.Multiline)
                                {
                                    fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                                    try
                                    {
                                        DrawGridNode(e, rect, strValue, grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.TextHorizontalAlignment, GetScaleFont(horizontalScale, fontOfBindedGridData), true, false);
                                    }
                                    finally
                                    {
                                        if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                                    }

                                }
                                else
                                {
                                    fontOfBindedGridData = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle);
                                    try
                                    {
                                        DrawGridNode(e, rect, strValue, grid.Nodes[intNodeIndex].Spans[intSpanField][intColumnField].ColumnField.TextHorizontalAlignment, GetScaleFont(horizontalScale, fontOfBindedGridData), true, true);
                                    }
                                    finally
                                    {
                                        if (fontOfBindedGridData != null) fontOfBindedGridData.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                //绑定表格页脚
                for (intPageFooterPrintingData = 0; intPageFooterPrintingData < PageFooterPrintingDatas.Count; intPageFooterPrintingData++)
                {
                    // Footer rows sit directly under the grid block at TopMargin + Top +
                    // GridHeight, split into thirds like the page header. For example, TopMargin
                    // 50, Top 160, GridHeight 600 and row height 20 put the rows at 810 and 830.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin;
                    rect.Y = queriedPageSettings.TopMargin + grid.Top + grid.GridHeight + printingSettings.PageFooterRowHeight * intPageFooterPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageFooterRowHeight;
                    // Each footer third gets its own Font, disposed right after its draw.
                    fontOfPageFooterL = new Font(printingSettings.PageFooterFontFace, printingSettings.PageFooterFontSize, printingSettings.PageFooterFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageFooterPrintingDatas[intPageFooterPrintingData].LeftValue.ToString(), StringAlignment.Near, fontOfPageFooterL, false);
                    }
                    finally
                    {
                        if (fontOfPageFooterL != null) fontOfPageFooterL.Dispose();
                    }
                    // The centre footer third starts one scaled third in.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.GridWidth / 3f * horizontalScale;
                    rect.Y = queriedPageSettings.TopMargin + grid.Top + grid.GridHeight + printingSettings.PageFooterRowHeight * intPageFooterPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageFooterRowHeight;
                    fontOfPageFooterC = new Font(printingSettings.PageFooterFontFace, printingSettings.PageFooterFontSize, printingSettings.PageFooterFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageFooterPrintingDatas[intPageFooterPrintingData].CenterValue.ToString(), StringAlignment.Center, fontOfPageFooterC, false);
                    }
                    finally
                    {
                        if (fontOfPageFooterC != null) fontOfPageFooterC.Dispose();
                    }
                    // The right footer third starts two scaled thirds in.
                    rect.X = -queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].HorizontalOffset + queriedPageSettings.LeftMargin + grid.GridWidth / 3f * horizontalScale + grid.GridWidth / 3f * horizontalScale;
                    rect.Y = queriedPageSettings.TopMargin + grid.Top + grid.GridHeight + printingSettings.PageFooterRowHeight * intPageFooterPrintingData;
                    rect.Width = grid.GridWidth / 3f * horizontalScale;
                    rect.Height = printingSettings.PageFooterRowHeight;
                    fontOfPageFooterR = new Font(printingSettings.PageFooterFontFace, printingSettings.PageFooterFontSize, printingSettings.PageFooterFontStyle);
                    try
                    {
                        DrawGridNode(e, rect, PageFooterPrintingDatas[intPageFooterPrintingData].RightValue.ToString(), StringAlignment.Far, fontOfPageFooterR, false);
                    }
                    finally
                    {
                        if (fontOfPageFooterR != null) fontOfPageFooterR.Dispose();
                    }
                }
                //绑定表格页码
                if (queriedPageSettings.PrintPageNumber)
                {
                    // The page number box starts at LeftMargin with no HorizontalOffset and spans
                    // printableWidth, so it stays in the same place on every horizontal slice. It
                    // sits just below the printable height.
                    StringAlignment pageNumberAlignment = StringAlignment.Center;
                    rect.X = queriedPageSettings.LeftMargin;
                    rect.Y = queriedPageSettings.TopMargin + printableHeight;
                    rect.Width = printableWidth;
                    rect.Height = queriedPageSettings.PageNumberHeight;
                    // PageNumberLocation 0 centres the number, 1 puts it on the left and 2 on the
                    // right. Any other value keeps the Center alignment set above.
                    switch (queriedPageSettings.PageNumberLocation)
                    {
                        case 0:
                            pageNumberAlignment = StringAlignment.Center;
                            break;
                        case 1:
                            pageNumberAlignment = StringAlignment.Near;
                            break;
                        case 2:
                            pageNumberAlignment = StringAlignment.Far;
                            break;
                    }
                    // The number printed is the page's own PageNumber from queriedPageSettings,
                    // not the computed index. It is drawn in fContentDefault.
                    DrawGridNode(e, rect, "第 " + queriedPageSettings.Pages[intQueriedPageSettingsPageNumber].PageNumber + " 页", pageNumberAlignment, fContentDefault, false);
                }
                //横向页处理
                if (currentHorizontalPage < queriedPageSettings.HorizontalPages)
                    currentHorizontalPage++;
                else
                {
                    // After the last horizontal slice of a row of pages, the counters move to the
                    // next vertical page and slice 1. For example, with HorizontalPages 2 the
                    // order is (1,1), (1,2), (2,1).
                    currentVerticalPage++;
                    currentHorizontalPage = 1;
                }
                //是否还有页面打印
                if (intQueriedPageSettingsPageNumber < queriedPageSettings.HorizontalPages * intPages - 1)
                    e.HasMorePages = true;
                else
                {
                    // The job ends once the index just drawn reaches HorizontalPages * intPages -
                    // 1; for example, 2 horizontal and 3 vertical pages end after index 5. The
                    // counters are then zeroed and pageSettingsQueried is cleared for the next
                    // job.
                    currentHorizontalPage = 0;
                    currentVerticalPage = 0;
                    pageSettingsQueried = false;
                    e.HasMorePages = false;
                }
            }
            catch (NullReferenceException err)
            {
                // Only NullReferenceException is caught. Its message and stack trace are shown,
                // and e.HasMorePages keeps whatever value it held. Any other exception leaves the
                // handler.
                MessageBox.Show(err.Message + ":" + err.StackTrace, "PrintPage", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
