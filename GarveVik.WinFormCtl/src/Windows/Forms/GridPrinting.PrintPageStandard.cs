/*
 * Renders one sheet of a tree grid printout as a PrintPage event handler, stacking report header
 * rows, page header rows, the grid column header, the data rows, page footer rows and an optional
 * page number from top to bottom. The sheet is picked from queriedPageSettings by the
 * currentVerticalPage and currentHorizontalPage counters, which the handler advances after each
 * sheet and, after the last one, resets along with pageSettingsQueried. Every horizontal position
 * starts at LeftMargin minus the sheet's HorizontalOffset and is multiplied by horizontalScale, so
 * wide grids are split into horizontal slices; vertical positions are used unscaled. The painting
 * itself goes to DrawGridNode, DrawGridBorder, DrawCellStyle, DrawCell and the Fundamental
 * helpers, while this handler only computes rectangles and display text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;



using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class GridPrinting : IDisposable
    {
        ///<summary>
        ///标准打印事件方法
        ///</summary>
        private void PrintPage_Standard(Object sender, PrintPageEventArgs e)
        {
            // All drawing sits in one try block, so a null reached anywhere in the page settings,
            // grid, node or header data ends the sheet with a message box instead of an exception
            // from the handler; the catch at the end handles only NullReferenceException.
            try
            {
                // Counts vertical page bands, not sheets; it is read only at the very end,
                // multiplied by HorizontalPages, to decide HasMorePages. A PrintRange outside the
                // three cases below, such as CurrentPage, leaves it at 0, which makes the first
                // sheet printed also the last.
                Int32	numberOfPrintPages = 0;
                PrintRange myRange = this.printDocument.PrinterSettings.PrintRange  ;

			    switch ( myRange )
			    {   
				    case PrintRange.AllPages:           	    
					    // Printing everything means every vertical band that the page settings
					    // produced.
					    numberOfPrintPages = this.queriedPageSettings.VerticalPages;
					    break;

                    case PrintRange.SomePages:
					    // For a page range, ToPage is taken as the last vertical band to print;
					    // FromPage is not read here, so the first sheet of the job is whatever the
					    // page counters already point to when the handler is first called.
					    numberOfPrintPages = this.printDocument.PrinterSettings.ToPage;
					    break;

                    case PrintRange.Selection:
					    // A selection is treated exactly like printing all pages.
					    numberOfPrintPages = this.queriedPageSettings.VerticalPages;
					    break;
			    }
			
			    // Turns the 1-based vertical and horizontal counters into a 0-based index into
			    // Pages, band by band, each band holding HorizontalPages sheets. With
			    // HorizontalPages = 3, currentVerticalPage = 2 and currentHorizontalPage = 1 the
			    // index is (2 - 1) * 3 + 1 - 1 = 3, the fourth entry. Both counters must be at
			    // least 1 here; at 0 the index goes negative.
			    int	currentPageNumber = (this.currentVerticalPage -1) * this.queriedPageSettings.HorizontalPages + this.currentHorizontalPage-1;

                // A sheet slot that was never filled stops the job: the warning names the 1-based
                // sheet number, and the counters and pageSettingsQueried are left as they are on
                // this path.
                if (this.queriedPageSettings.Pages[currentPageNumber]==null)
                {
                    MessageBox.Show("第"+ (currentPageNumber+1) + "页的数据没有填充！","StandardPrinting.PrintPage"
                                    , MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    // Cancel on the page event arguments cancels the whole print job, not just
                    // this sheet.
                    e.Cancel = true;
                    return;
                }

                // Only the first span's first page grid of the sheet is drawn; every grid-relative
                // position below is measured from this grid's Top, GridWidth, GridHeight and
                // column field collections.
                QueriedPageSettings.Page.Span.PageGrid pageGrid = this.queriedPageSettings.Pages[currentPageNumber].Spans[0].PageGrids[0];

                // One rectangle is reused for every node; each block assigns X, Y, Width and
                // Height before its draw call, and the only carried value is an X that a following
                // += loop adds to right after it is set.
                RectangleF nodeRectangle = new RectangleF();

                for (int i=0;i<this.ReportHeaderPrintingDatas.Count;i++)
                {
                    // LeftMargin minus HorizontalOffset is the grid origin shared by every
                    // grid-relative element. With LeftMargin 50 and HorizontalOffset 600 the node
                    // starts at -550, so the content 600 units in from the grid's left edge lines
                    // up with the left margin of this sheet.
                    nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                + this.queriedPageSettings.LeftMargin ;
                    // Report header rows stack straight down from the top margin, one
                    // ReportHeaderRowHeight each, and are not moved by pageGrid.Top.
                    nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                + this.printingSettings.ReportHeaderRowHeight*i;
                    // The title spans the full scaled grid width and is centered, so on a sheet
                    // that shows only a slice of a wide grid the text sits at the middle of the
                    // whole grid, not of the sheet.
                    nodeRectangle.Width  = pageGrid.GridWidth * this.horizontalScale  ; 
                    nodeRectangle.Height = this.printingSettings.ReportHeaderRowHeight ;

                    // A new Font is built from the report header settings for each row and
                    // disposed by the using block as soon as that row is drawn.
                    using (Font fReportHeader = new Font(this.printingSettings.ReportHeaderFontFace
                                                ,this.printingSettings.ReportHeaderFontSize
                                                ,this.printingSettings.ReportHeaderFontStyle))
                    {
                        // Value is turned into text with ToString and no null check, so every
                        // report header entry needs a non-null Value. Header and footer text
                        // always pass false as the last argument, while the single-row grid column
                        // header passes true.
                        DrawGridNode(e ,nodeRectangle , this.ReportHeaderPrintingDatas[i].Value.ToString()
                                                            ,StringAlignment.Center ,fReportHeader ,false);
                    }
                }

                //page header printing
                for (int i=0;i<this.PageHeaderPrintingDatas.Count;i++)
                {
                    // Page header rows sit below all report header rows: Y = TopMargin + report
                    // header count * ReportHeaderRowHeight + PageHeaderRowHeight * i. With
                    // TopMargin 40, two report header rows of 30 and page header rows of 20, row i
                    // = 1 starts at 40 + 60 + 20 = 120. The left, center, right and full-row
                    // values are each optional and skipped when null.
                    if (this.PageHeaderPrintingDatas[i].LeftValue !=null)
                    {
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                + this.ReportHeaderPrintingDatas.Count*this.printingSettings.ReportHeaderRowHeight 
                                                + this.printingSettings.PageHeaderRowHeight*i;
                        // The row is split into three equal thirds of the scaled grid width; with
                        // GridWidth 900 and horizontalScale 1 each third is 300 wide, and the
                        // left, center and right parts start at offsets 0, 300 and 600 from the
                        // grid origin.
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageHeaderRowHeight ;

                        using (Font fPageHeader = new Font(this.printingSettings.PageHeaderFontFace
                                                    ,this.printingSettings.PageHeaderFontSize
                                                    ,this.printingSettings.PageHeaderFontStyle))
                        {
                            // The left part is drawn with Near alignment inside the first third.
                            DrawGridNode(e ,nodeRectangle , this.PageHeaderPrintingDatas[i].LeftValue.ToString()
                                                                ,StringAlignment.Near ,fPageHeader ,false);
                        }
                    }

                    if (this.PageHeaderPrintingDatas[i].CenterValue !=null)
                    {
                        // The center part starts one third in and is centered inside its own
                        // third, which is the middle of the grid width.
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin 
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                + this.ReportHeaderPrintingDatas.Count*this.printingSettings.ReportHeaderRowHeight 
                                                + this.printingSettings.PageHeaderRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale; 
                        nodeRectangle.Height = this.printingSettings.PageHeaderRowHeight ;

                        using (Font fPageHeader = new Font(this.printingSettings.PageHeaderFontFace
                                                    ,this.printingSettings.PageHeaderFontSize
                                                    ,this.printingSettings.PageHeaderFontStyle))
                        {
                            DrawGridNode(e ,nodeRectangle , this.PageHeaderPrintingDatas[i].CenterValue.ToString()
                                                                ,StringAlignment.Center ,fPageHeader ,false);
                        }
                    }

                    if (this.PageHeaderPrintingDatas[i].RightValue !=null)
                    {
                        // The right part starts two thirds in and uses Far alignment, so its text
                        // ends at the grid's right edge.
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin 
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                    + this.ReportHeaderPrintingDatas.Count*this.printingSettings.ReportHeaderRowHeight 
                                                    + this.printingSettings.PageHeaderRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale; 
                        nodeRectangle.Height = this.printingSettings.PageHeaderRowHeight ;

                        using (Font fPageHeader = new Font(this.printingSettings.PageHeaderFontFace
                                                    ,this.printingSettings.PageHeaderFontSize
                                                    ,this.printingSettings.PageHeaderFontStyle))
                        {
                            DrawGridNode(e ,nodeRectangle , this.PageHeaderPrintingDatas[i].RightValue.ToString()
                                                                ,StringAlignment.Far ,fPageHeader ,false);
                        }
                    }

                    // FullRowValue occupies the same row band as the three parts but spans the
                    // whole scaled grid width with Near alignment; when it is set along with them
                    // it is drawn in the same space, after them.
                    if (this.PageHeaderPrintingDatas[i].FullRowValue !=null)
                    {
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                + this.ReportHeaderPrintingDatas.Count*this.printingSettings.ReportHeaderRowHeight 
                                                + this.printingSettings.PageHeaderRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth  * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageHeaderRowHeight ;

                        using (Font fPageHeader = new Font(this.printingSettings.PageHeaderFontFace
                                                    ,this.printingSettings.PageHeaderFontSize
                                                    ,this.printingSettings.PageHeaderFontStyle))
                        {
                            DrawGridNode(e ,nodeRectangle , this.PageHeaderPrintingDatas[i].FullRowValue.ToString()
                                                                ,StringAlignment.Near ,fPageHeader ,false);
                        }
                    }
                }

                // Column headers and the outer frame are drawn only when grid structure printing
                // is on; otherwise the header area is left blank, yet data rows below are still
                // pushed down by the header height.
                if (this.printingSettings.PrintGridStructure==true)
                {
                    //不打印行间距时画外边框
                    if (this.printingSettings.PrintRowSpacing==false)
                    {
                        //画线
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin;
                        // The frame covers the grid area from pageGrid.Top down GridHeight. Only
                        // its width is multiplied by horizontalScale; like every vertical measure
                        // in this handler, the height is used unscaled.
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                + pageGrid.Top;
                        nodeRectangle.Width  = pageGrid.GridWidth  * this.horizontalScale ; 
                        nodeRectangle.Height = pageGrid.GridHeight ;

                        // The outer frame uses the double border pen, unlike the per-cell pens
                        // used inside the draw helpers.
                        this.DrawGridBorder(e ,nodeRectangle ,this.penDoubleBorder);

                    }

                    // With bound header rows the column header is a multi-row layout held in cell
                    // matrices: each matrix lists style ranges and cells whose Range carries
                    // 1-based column and row IDs, so every lookup subtracts 1 to reach the 0-based
                    // field index. Bands go left to right as index columns, tree columns, each
                    // fixed column group in order, then each dynamic column group in order.
                    if (pageGrid.BindedHeaderRowFields.Count>0)
                    {
                        // Within each band, styles are drawn before cells, so whatever DrawCell
                        // paints lands on top of what DrawCellStyle painted for the same area.
                        for (int i=0;i<pageGrid.IndexCellMatrix.CellStyles.Count;i++)
                        {
                            // X is the left edge of the range's first column inside the index
                            // columns, measured from the grid origin.
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.FieldLeft(pageGrid.IndexCellMatrix.CellStyles[i].Range.LeftColumnID-1) * this.horizontalScale;
                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top
                                                        + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.IndexCellMatrix.CellStyles[i].Range.TopRowID-1);
                            // Width runs from the range's first to its last column, so a range
                            // from column ID 2 to 4 covers fields 1 through 3 of the index
                            // columns.
                            nodeRectangle.Width  = pageGrid.IndexColumnFields.FieldWidth(pageGrid.IndexCellMatrix.CellStyles[i].Range.LeftColumnID-1,pageGrid.IndexCellMatrix.CellStyles[i].Range.RightColumnID-1) * this.horizontalScale ; 
                            // Y and Height come from the bound header rows in the same 1-based to
                            // 0-based way and stay unscaled, so a range from row ID 1 to 2 covers
                            // header rows 0 and 1.
                            nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.IndexCellMatrix.CellStyles[i].Range.TopRowID-1,pageGrid.IndexCellMatrix.CellStyles[i].Range.BottomRowID-1 );
                            this.DrawCellStyle(e , nodeRectangle ,pageGrid.IndexCellMatrix.CellStyles[i]);
                        }

                        for (int i=0;i<pageGrid.IndexCellMatrix.Cells.Count;i++)
                        {
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.FieldLeft(pageGrid.IndexCellMatrix.Cells[i].Range.LeftColumnID-1)* this.horizontalScale;
                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top
                                                        + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.IndexCellMatrix.Cells[i].Range.TopRowID-1);
                            nodeRectangle.Width  = pageGrid.IndexColumnFields.FieldWidth(pageGrid.IndexCellMatrix.Cells[i].Range.LeftColumnID-1,pageGrid.IndexCellMatrix.Cells[i].Range.RightColumnID-1) * this.horizontalScale ; 
                            nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.IndexCellMatrix.Cells[i].Range.TopRowID-1,pageGrid.IndexCellMatrix.Cells[i].Range.BottomRowID-1 );
                            // Cells take the horizontal scale as an extra argument, which the
                            // style call does not.
                            this.DrawCell(e ,nodeRectangle ,pageGrid.IndexCellMatrix.Cells[i] , this.horizontalScale ) ;
                        }

                        // Tree column ranges start after the full width of all index columns,
                        // whichever index column a range belongs to.
                        for (int i=0;i<pageGrid.TreeCellMatrix.CellStyles.Count;i++)
                        {
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                        + pageGrid.TreeColumnFields.FieldLeft(pageGrid.TreeCellMatrix.CellStyles[i].Range.LeftColumnID-1)* this.horizontalScale; 

                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top
                                                        + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.TreeCellMatrix.CellStyles[i].Range.TopRowID-1);
                            nodeRectangle.Width  = pageGrid.TreeColumnFields.FieldWidth(pageGrid.TreeCellMatrix.CellStyles[i].Range.LeftColumnID-1,pageGrid.TreeCellMatrix.CellStyles[i].Range.RightColumnID-1) * this.horizontalScale ; 
                            nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.TreeCellMatrix.CellStyles[i].Range.TopRowID-1,pageGrid.TreeCellMatrix.CellStyles[i].Range.BottomRowID-1 );
                            this.DrawCellStyle(e , nodeRectangle ,pageGrid.TreeCellMatrix.CellStyles[i]);
                        }

                        for (int i=0;i<pageGrid.TreeCellMatrix.Cells.Count;i++)
                        {
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                        + pageGrid.TreeColumnFields.FieldLeft(pageGrid.TreeCellMatrix.Cells[i].Range.LeftColumnID-1)* this.horizontalScale; 

                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top
                                                        + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.TreeCellMatrix.Cells[i].Range.TopRowID-1);
                            nodeRectangle.Width  = pageGrid.TreeColumnFields.FieldWidth(pageGrid.TreeCellMatrix.Cells[i].Range.LeftColumnID-1,pageGrid.TreeCellMatrix.Cells[i].Range.RightColumnID-1) * this.horizontalScale ; 
                            nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.TreeCellMatrix.Cells[i].Range.TopRowID-1,pageGrid.TreeCellMatrix.Cells[i].Range.BottomRowID-1 );
                            this.DrawCell(e ,nodeRectangle ,pageGrid.TreeCellMatrix.Cells[i] , this.horizontalScale) ;
                        }

                        for (int i=0;i<pageGrid.FixedCellMatrixs.Count;i++)
                        {
                            for (int j=0;j<pageGrid.FixedCellMatrixs[i].CellStyles.Count;j++)
                            {
                                // For fixed group i, X adds the index width, the tree width, the
                                // widths of all fixed groups before i (the loop below) and the
                                // range's left offset within group i. With index 40, tree 200,
                                // fixed group 0 of 150 and a range at FieldLeft 30 in group 1, the
                                // offset from the origin is (40 + 200 + 150 + 30) * scale = 420 *
                                // scale.
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.FixedColumns[i].FieldLeft(pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.LeftColumnID-1)* this.horizontalScale; 

                                // Adds the total width of every fixed group to the left of group
                                // i; for group 0 this loop does nothing.
                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top
                                                            + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.TopRowID-1);
                                // Width and the column IDs refer to fields of group i only, not to
                                // a column count across groups.
                                nodeRectangle.Width  = pageGrid.FixedColumns[i].FieldWidth(pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.LeftColumnID-1,pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.RightColumnID-1) * this.horizontalScale ; 
                                nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.TopRowID-1,pageGrid.FixedCellMatrixs[i].CellStyles[j].Range.BottomRowID-1 );
                                this.DrawCellStyle(e , nodeRectangle ,pageGrid.FixedCellMatrixs[i].CellStyles[j]);
                            }

                            // Cells of each fixed group follow all of that group's styles and use
                            // the same X arithmetic.
                            for (int j=0;j<pageGrid.FixedCellMatrixs[i].Cells.Count;j++)
                            {
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.FixedColumns[i].FieldLeft(pageGrid.FixedCellMatrixs[i].Cells[j].Range.LeftColumnID-1) * this.horizontalScale; 
                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top
                                                            + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.FixedCellMatrixs[i].Cells[j].Range.TopRowID-1);
                                nodeRectangle.Width  = pageGrid.FixedColumns[i].FieldWidth(pageGrid.FixedCellMatrixs[i].Cells[j].Range.LeftColumnID-1,pageGrid.FixedCellMatrixs[i].Cells[j].Range.RightColumnID-1) * this.horizontalScale ; 
                                nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.FixedCellMatrixs[i].Cells[j].Range.TopRowID-1,pageGrid.FixedCellMatrixs[i].Cells[j].Range.BottomRowID-1 );
                                this.DrawCell(e ,nodeRectangle ,pageGrid.FixedCellMatrixs[i].Cells[j] , this.horizontalScale) ;
                            }
                        }

                        for (int i=0;i<pageGrid.DynamicCellMatrixs.Count;i++)
                        {
                            for (int j=0;j<pageGrid.DynamicCellMatrixs[i].CellStyles.Count;j++)
                            {
                                // Dynamic groups sit to the right of every fixed group: X adds the
                                // total width of all fixed groups and then the widths of the
                                // dynamic groups before i.
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.DynamicColumns[i].FieldLeft(pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.LeftColumnID-1)* this.horizontalScale; 

                                // Every fixed group is added here, not only those before i,
                                // because all dynamic groups come after the last fixed group.
                                for (int k=0;k<pageGrid.FixedColumns.Count;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.DynamicColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }


                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top
                                                            + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.TopRowID-1);
                                nodeRectangle.Width  = pageGrid.DynamicColumns[i].FieldWidth(pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.LeftColumnID-1,pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.RightColumnID-1) * this.horizontalScale ; 
                                nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.TopRowID-1,pageGrid.DynamicCellMatrixs[i].CellStyles[j].Range.BottomRowID-1 );
                                this.DrawCellStyle(e , nodeRectangle ,pageGrid.DynamicCellMatrixs[i].CellStyles[j]);
                            }

                            // Cells of each dynamic group follow its styles with the same X
                            // arithmetic.
                            for (int j=0;j<pageGrid.DynamicCellMatrixs[i].Cells.Count;j++)
                            {
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.DynamicColumns[i].FieldLeft(pageGrid.DynamicCellMatrixs[i].Cells[j].Range.LeftColumnID-1) * this.horizontalScale; 
                                for (int k=0;k<pageGrid.FixedColumns.Count;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.DynamicColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }


                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top
                                                            + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.DynamicCellMatrixs[i].Cells[j].Range.TopRowID-1);
                                nodeRectangle.Width  = pageGrid.DynamicColumns[i].FieldWidth(pageGrid.DynamicCellMatrixs[i].Cells[j].Range.LeftColumnID-1,pageGrid.DynamicCellMatrixs[i].Cells[j].Range.RightColumnID-1) * this.horizontalScale ; 
                                nodeRectangle.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.DynamicCellMatrixs[i].Cells[j].Range.TopRowID-1,pageGrid.DynamicCellMatrixs[i].Cells[j].Range.BottomRowID-1 );
                                this.DrawCell(e ,nodeRectangle ,pageGrid.DynamicCellMatrixs[i].Cells[j] , this.horizontalScale) ;
                            }
                        }

                    }
                    else
                    {
                        // Without bound header rows the column header is a single row,
                        // GridHeaderRowHeight tall at pageGrid.Top, with one node per column that
                        // shows the column's Text in the column's own horizontal alignment and
                        // passes true as the last argument.
                        for (int i=0;i<pageGrid.IndexColumnFields.Count;i++)
                        {
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin 
                                                        + pageGrid.IndexColumnFields.FieldLeft(i) * this.horizontalScale;
                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top;
                            // FieldWidth(i, i) is the width of field i alone.
                            nodeRectangle.Width  = pageGrid.IndexColumnFields.FieldWidth(i,i)  * this.horizontalScale ; 
                            nodeRectangle.Height = this.printingSettings.GridHeaderRowHeight ;

                            using (Font fGridHeader = new Font(this.printingSettings.GridHeaderFontFace
                                                                ,this.printingSettings.GridHeaderFontSize
                                                                ,this.printingSettings.GridHeaderFontStyle))
                            {
                                DrawGridNode(e ,nodeRectangle , pageGrid.IndexColumnFields[i].Text
                                    ,pageGrid.IndexColumnFields[i].TextHorizontalAlignment
                                    ,fGridHeader ,true);
                            }

                        }

                        // Tree column headers start after the total index column width.
                        for (int i=0;i<pageGrid.TreeColumnFields.Count;i++)
                        {
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin 
                                                        + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                        + pageGrid.TreeColumnFields.FieldLeft(i) * this.horizontalScale;
                            nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top;
                            nodeRectangle.Width  = pageGrid.TreeColumnFields.FieldWidth(i,i)  * this.horizontalScale ; 
                            nodeRectangle.Height = this.printingSettings.GridHeaderRowHeight ;

                            using (Font fGridHeader = new Font(this.printingSettings.GridHeaderFontFace
                                                                ,this.printingSettings.GridHeaderFontSize
                                                                ,this.printingSettings.GridHeaderFontStyle))
                            {
                                this.DrawGridNode(e ,nodeRectangle ,pageGrid.TreeColumnFields[i].Text
                                    ,pageGrid.TreeColumnFields[i].TextHorizontalAlignment
                                    ,fGridHeader ,true);
                            }
                        }

                        // Fixed group headers go group by group and field by field, each field
                        // shifted by the total widths of the fixed groups before its own.
                        for (int i=0;i<pageGrid.FixedColumns.Count;i++)
                        {
                            for (int j=0;j<pageGrid.FixedColumns[i].Count;j++)
                            {
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin 
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.FixedColumns[i].FieldLeft(j) * this.horizontalScale;
                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top;
                                nodeRectangle.Width  = pageGrid.FixedColumns[i].FieldWidth(j,j)  * this.horizontalScale ; 
                                nodeRectangle.Height = this.printingSettings.GridHeaderRowHeight ;

                                using (Font fGridHeader = new Font(this.printingSettings.GridHeaderFontFace
                                                                    ,this.printingSettings.GridHeaderFontSize
                                                                    ,this.printingSettings.GridHeaderFontStyle))
                                {
                                    this.DrawGridNode(e ,nodeRectangle ,pageGrid.FixedColumns[i][j].Text
                                        ,pageGrid.FixedColumns[i][j].TextHorizontalAlignment
                                        ,fGridHeader ,true);
                                }
                            }
                        }

                        // Dynamic group headers are shifted past every fixed group and the dynamic
                        // groups before their own.
                        for (int i=0;i<pageGrid.DynamicColumns.Count;i++)
                        {
                            for (int j=0;j<pageGrid.DynamicColumns[i].Count;j++)
                            {
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                            + this.queriedPageSettings.LeftMargin 
                                                            + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale
                                                            + pageGrid.DynamicColumns[i].FieldLeft(j)* this.horizontalScale;

                                for (int k=0;k<pageGrid.FixedColumns.Count;k++)
                                {
                                    nodeRectangle.X += pageGrid.FixedColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }

                                for (int k=0;k<i;k++)
                                {
                                    nodeRectangle.X += pageGrid.DynamicColumns[k].TotalFieldWidth()* this.horizontalScale;
                                }


                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top;
                                nodeRectangle.Width  = pageGrid.DynamicColumns[i].FieldWidth(j,j)  * this.horizontalScale ; 
                                nodeRectangle.Height = this.printingSettings.GridHeaderRowHeight ;

                                using (Font fGridHeader = new Font(this.printingSettings.GridHeaderFontFace
                                                                    ,this.printingSettings.GridHeaderFontSize
                                                                    ,this.printingSettings.GridHeaderFontStyle))
                                {
                                    this.DrawGridNode(e ,nodeRectangle ,pageGrid.DynamicColumns[i][j].Text
                                        ,pageGrid.DynamicColumns[i][j].TextHorizontalAlignment
                                        ,fGridHeader ,true);
                                }
                            }
                        }
                    }
                }

                //row printing
                for (int i=pageGrid.BeginningNodeIndex;i<=pageGrid.EndingNodeIndex;i++)
                {
                    // The page grid covers node indices BeginningNodeIndex to EndingNodeIndex
                    // inclusive; i remains the absolute node index, and indices past the end of
                    // Nodes are skipped, so a short final sheet simply leaves the remaining rows
                    // blank.
                    if (i < pageGrid.Nodes.Count)
                    {
                        // index column printing
                        if (pageGrid.IndexColumnFields.Count > 0 )
                        {
                            // The row number column spans all index columns as a single node at
                            // the grid origin.
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin;
                            // Row r on the sheet, r = i - BeginningNodeIndex, starts at Top +
                            // spacing + r * (height + spacing) when row spacing is printed, each
                            // row having a gap before it, or at Top + r * height with no gaps.
                            // With TopMargin 40, Top 60, height 20, spacing 4 and r = 2 that is 40
                            // + 60 + 4 + 48 = 152, or 140 without spacing. The tree column, its
                            // frame and every data cell repeat the same formula.
                            if (this.printingSettings.PrintRowSpacing == true )
                            {
                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top 
                                                        + printingSettings.GridDataRowSpacing 
                                                        + (i-pageGrid.BeginningNodeIndex) * (this.printingSettings.GridDataRowHeight + this.printingSettings.GridDataRowSpacing);
                            }
                            else
                            {
                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top 
                                                        + (i-pageGrid.BeginningNodeIndex) * this.printingSettings.GridDataRowHeight;
                            }

                            // The header height is then added: the total of the bound header rows
                            // when there are any, else GridHeaderRowHeight, matching whichever
                            // header layout the code above uses. With a 25-unit header the row
                            // from the example starts at 177.
                            if(pageGrid.BindedHeaderRowFields.Count>0)
                            {
                                nodeRectangle.Y += pageGrid.BindedHeaderRowFields.TotalHeight();
                            }
                            else
                            {
                                nodeRectangle.Y += this.printingSettings.GridHeaderRowHeight;
                            }
                            // The width is the total of all index columns, so several index
                            // columns still show one number.
                            nodeRectangle.Width  = pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale ; 
                            nodeRectangle.Height = this.printingSettings.GridDataRowHeight ;

                            //绘制序号
                            if (i < pageGrid.ViewNodesCount)
                            {
                                // Nodes below ViewNodesCount get their 1-based absolute index as
                                // row number, so the sixth node prints 6 whatever sheet it lands
                                // on. Data text is drawn with the font returned by GetScaleFont
                                // for horizontalScale and the data font, unlike header and footer
                                // text, and the grid structure setting is passed as the last
                                // argument.
                                using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
                                                                    ,this.printingSettings.GridDataFontSize
                                                                    ,this.printingSettings.GridDataFontStyle))
                                {
                                    this.DrawGridNode(e ,nodeRectangle ,(i+1).ToString( )    //行序号从1开始
                                                    ,StringAlignment.Center
                                                    ,this.GetScaleFont(horizontalScale ,fGridData) ,this.printingSettings.PrintGridStructure);
                                } 
                            }
                            else
                            {
                                // Nodes at or past ViewNodesCount still get a row number cell,
                                // drawn with an empty string.
                                using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
                                                                    ,this.printingSettings.GridDataFontSize
                                                                    ,this.printingSettings.GridDataFontStyle))
                                {
                                    this.DrawGridNode(e ,nodeRectangle ,""
                                                    ,StringAlignment.Center
                                                    ,this.GetScaleFont(horizontalScale ,fGridData) ,this.printingSettings.PrintGridStructure);
                                } 
                            }

                        }

                        //树形标题列
                        if (pageGrid.TreeColumnFields.Count > 0 )
                        {
                            // The node text is indented by (Level - 1) * NodeIndent, scaled, and
                            // the next width narrows the cell by the same amount so it still ends
                            // at the tree column's right edge. With NodeIndent 15, a Level 3 node
                            // starts 30 units in and is 30 units narrower; Level 1 nodes are not
                            // indented.
                            nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin
                                                    + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                    + (pageGrid.Nodes[i].Level-1)*pageGrid.NodeIndent * this.horizontalScale;
                            if (this.printingSettings.PrintRowSpacing == true )
                            {
                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top 
                                                        + printingSettings.GridDataRowSpacing 
                                                        + (i-pageGrid.BeginningNodeIndex) * (this.printingSettings.GridDataRowHeight + this.printingSettings.GridDataRowSpacing);
                            }
                            else
                            {
                                nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                        + pageGrid.Top 
                                                        + (i-pageGrid.BeginningNodeIndex) * this.printingSettings.GridDataRowHeight;
                            }

                            if(pageGrid.BindedHeaderRowFields.Count>0)
                            {
                                nodeRectangle.Y += pageGrid.BindedHeaderRowFields.TotalHeight();
                            }
                            else
                            {
                                nodeRectangle.Y += this.printingSettings.GridHeaderRowHeight;
                            }
                            nodeRectangle.Width  = (pageGrid.TreeColumnFields.TotalFieldWidth()-(pageGrid.Nodes[i].Level-1)*pageGrid.NodeIndent) * this.horizontalScale ; 
                            nodeRectangle.Height = this.printingSettings.GridDataRowHeight ;

                            using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
                                                                ,this.printingSettings.GridDataFontSize
                                                                ,this.printingSettings.GridDataFontStyle))
                            {
                                // The indented text is drawn with false as the last argument
                                // regardless of the grid structure setting; the full-width node
                                // below handles that case.
                                this.DrawGridNode(e ,nodeRectangle,pageGrid.Nodes[i].Text,StringAlignment.Near
                                                    ,this.GetScaleFont(horizontalScale ,fGridData),false);
                            }

                            //外边框
                            if (this.printingSettings.PrintGridStructure==true)
                            {
                                // With grid structure on, an empty node is drawn across the full,
                                // unindented tree column width with true as the last argument, so
                                // whatever that argument adds is applied to the whole column
                                // rather than to the indented text rectangle.
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale;
                            
                                if (this.printingSettings.PrintRowSpacing == true )
                                {
                                    nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top 
                                                            + printingSettings.GridDataRowSpacing 
                                                            + (i-pageGrid.BeginningNodeIndex) * (this.printingSettings.GridDataRowHeight + this.printingSettings.GridDataRowSpacing);
                                }
                                else
                                {
                                    nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top 
                                                            + (i-pageGrid.BeginningNodeIndex) * this.printingSettings.GridDataRowHeight;
                                }

                                if(pageGrid.BindedHeaderRowFields.Count>0)
                                {
                                    nodeRectangle.Y += pageGrid.BindedHeaderRowFields.TotalHeight();
                                }
                                else
                                {
                                    nodeRectangle.Y += this.printingSettings.GridHeaderRowHeight;
                                }
                                nodeRectangle.Width  = pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale ; 
                                nodeRectangle.Height = this.printingSettings.GridDataRowHeight ;

                                using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
                                                                    ,this.printingSettings.GridDataFontSize
                                                                    ,this.printingSettings.GridDataFontStyle))
                                {
                                    DrawGridNode(e ,nodeRectangle
                                        ,"",StringAlignment.Near,this.GetScaleFont(horizontalScale ,fGridData),true);
                                }
                            }


                        }

                        // grid pageGrid printing
                        for (int j=0;j<pageGrid.Nodes[i].Spans.Count;j++)
                            for (int k=0;k<pageGrid.Nodes[i].Spans[j].Count;k++)
                            {
                                // Spans of a node map onto column groups: span j below
                                // FixedColumns.Count is fixed group j, the rest are dynamic group
                                // j - FixedColumns.Count, and k is the field inside that group.
                                // nodeValue becomes the display text built from the span value and
                                // its column's type and format.
                                String	nodeValue = null ;
			
					            // A null value prints as an empty string and skips every
					            // formatting step below.
					            if (pageGrid.Nodes[i].Spans[j][k].Value==null)
                                {
						            nodeValue = String.Empty ;
					            }
					            else
					            {
						            // The formatting steps below run in order on this text, and
						            // each later step that applies overwrites the result of the
						            // earlier ones.
						            nodeValue = pageGrid.Nodes[i].Spans[j][k].Value.ToString() ;

						            //日期型的显示格式														
						            if (pageGrid.Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Date)
						            {
							            // Dates use the short date pattern "d" of the shared
							            // culture. A value that does not parse as a date prints
							            // as it is.
							            DateTime dateValue;
							            if (DateTime.TryParse(nodeValue, out dateValue))
							            	nodeValue = dateValue.ToString("d" ,Fundamental.CultureInfo);
						            }

						            //格式化千分位货币型
						            if (pageGrid.Nodes[i].Spans[j][k].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
						            {
							            // Money formatting applies whatever the data type and
							            // replaces any date text set above. The "n" format adds
							            // group separators and the culture's default decimal
							            // places, so 1234567.5 becomes 1,234,567.50 under a
							            // culture using commas and two decimals. Convert.ToDecimal
							            // needs a value that converts to decimal.
							            nodeValue = Convert.ToDecimal(pageGrid.Nodes[i].Spans[j][k].Value).ToString("n", Fundamental.CultureInfo);
						            }

						            //需要隐藏的0值
						            if (pageGrid.Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Decimal 
							            || pageGrid.Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Integer)
							            if(Microsoft.VisualBasic.Information.IsNumeric(pageGrid.Nodes[i].Spans[j][k].Value.ToString())==true
								            && Convert.ToDecimal(pageGrid.Nodes[i].Spans[j][k].Value)==0
								            && this.printingSettings.PrintZero == false)
							            {
								            // Zero hiding runs last, so a zero in a
								            // money-formatted decimal or integer column is still
								            // blanked when PrintZero is off. IsNumeric is checked
								            // first, so Convert.ToDecimal here is reached only for
								            // text that reads as a number.
								            nodeValue = String.Empty;
							            }
					            }

					            //坐标公用此段代码
                                nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                        + this.queriedPageSettings.LeftMargin
                                                        + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale
                                                        + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale;
                            
                                // Y follows the same row formula as the row number and tree
                                // columns; X above already stands past the index and tree columns.
                                if (this.printingSettings.PrintRowSpacing == true )
                                {
                                    nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top 
                                                            + printingSettings.GridDataRowSpacing 
                                                            + (i-pageGrid.BeginningNodeIndex) * (this.printingSettings.GridDataRowHeight + this.printingSettings.GridDataRowSpacing);
                                }
                                else
                                {
                                    nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                            + pageGrid.Top 
                                                            + (i-pageGrid.BeginningNodeIndex) * this.printingSettings.GridDataRowHeight;
                                }

                                if(pageGrid.BindedHeaderRowFields.Count>0)
                                {
                                    nodeRectangle.Y += pageGrid.BindedHeaderRowFields.TotalHeight();
                                }
                                else
                                {
                                    nodeRectangle.Y += this.printingSettings.GridHeaderRowHeight;
                                }
                                // The height is the data row height alone; row spacing only moves
                                // Y and never enlarges a cell.
                                nodeRectangle.Height = this.printingSettings.GridDataRowHeight ;

                                // For a fixed span, X adds the widths of the fixed groups before j
                                // and the field's left offset inside group j, and the width is the
                                // field's own Width. With fixed groups of 150 and 120, span j = 1
                                // and field left 30, X lies (150 + 30) * scale past the tree
                                // columns.
                                if (j < pageGrid.FixedColumns.Count)
                                {
                                    for (int l=0;l<j;l++)
                                    {
                                        nodeRectangle.X += pageGrid.FixedColumns[l].TotalFieldWidth()* this.horizontalScale;
                                    }
                                    nodeRectangle.X += pageGrid.FixedColumns[j].FieldLeft(k)* this.horizontalScale;
                                    nodeRectangle.Width  = pageGrid.FixedColumns[j][k].Width * this.horizontalScale ; 
                                }
                                else
                                {
                                    // For a dynamic span, X adds every fixed group and then the
                                    // dynamic groups before j - FixedColumns.Count. With two fixed
                                    // groups and span j = 3 the dynamic group is 1, so fixed
                                    // groups 0 and 1 and dynamic group 0 are added before the
                                    // field's own left offset.
                                    for (int l=0;l<pageGrid.FixedColumns.Count;l++)
                                    {
                                        nodeRectangle.X += pageGrid.FixedColumns[l].TotalFieldWidth()* this.horizontalScale;
                                    }

                                    for (int l=0;l<(j-pageGrid.FixedColumns.Count);l++)
                                    {
                                        nodeRectangle.X += pageGrid.DynamicColumns[l].TotalFieldWidth()* this.horizontalScale;
                                    }
                                    nodeRectangle.X += pageGrid.DynamicColumns[j-pageGrid.FixedColumns.Count].FieldLeft(k)* this.horizontalScale;
                                    nodeRectangle.Width  = pageGrid.DynamicColumns[j-pageGrid.FixedColumns.Count][k].Width * this.horizontalScale ; 
                                }
					
					            //布尔型
					            if (pageGrid.Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Boolean)
					            {
                                    //DrawControl为真时打印复选框
                                    if (pageGrid.Nodes[i].Spans[j][k].DrawControl)
                                    {
                                        // Boolean cells draw a checkbox only when the span's
                                        // DrawControl is set; nodeValue is not used, and without
                                        // DrawControl nothing at all is drawn for the cell. The
                                        // box is checked only when the value converts to true;
                                        // null and false both give an empty box.
                                        if (pageGrid.Nodes[i].Spans[j][k].Value == null )
                                        {
                                            Fundamental.DrawNodeFieldCheckBox(e,nodeRectangle,GetCheckBoxRectangle(nodeRectangle)
                                                                             ,this.penBorder,false);
                                        }
                                        else if (Convert.ToBoolean(pageGrid.Nodes[i].Spans[j][k].Value) == true)
                                        {
                                            Fundamental.DrawNodeFieldCheckBox(e,nodeRectangle,GetCheckBoxRectangle(nodeRectangle) 
                                                                             ,this.penBorder,true);
                                        }
                                        else
                                        {
                                            Fundamental.DrawNodeFieldCheckBox(e,nodeRectangle,GetCheckBoxRectangle(nodeRectangle) 
                                                                             ,this.penBorder,false);
                                        }
                                    }
					            }
					            //对象型，图片处理函数
					            else if (pageGrid.Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Object)
					            {
						            //添加画image
						            Image img = pageGrid.Nodes[i].Spans[j][k].Value as Image ;

						            // Object columns draw the value as a picture when it is an
						            // Image; any other value falls back to its text, passing true
						            // as the seventh argument, as single-line text does.
						            if (img != null)
						            {
							            Fundamental.DrawNodeFieldImage(e ,nodeRectangle ,img );
						            }
						            else
						            {
							            using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
								            ,this.printingSettings.GridDataFontSize
								            ,this.printingSettings.GridDataFontStyle))
							            {
								            this.DrawGridNode(e , nodeRectangle , nodeValue 
									            ,pageGrid.Nodes[i].Spans[j][k].ColumnField.TextHorizontalAlignment
									            ,this.GetScaleFont(horizontalScale ,fGridData) ,printingSettings.PrintGridStructure,true);
							            }
						            }
						
					            }
					            //文本型等可以换行的文本型数据
					            else
					            {
						            // Multiline columns pass false as the last argument of the
						            // seven-argument DrawGridNode call, while all other text
						            // columns pass true.
						            if (pageGrid.Nodes[i].Spans[j][k].ColumnField.Multiline == true)
						            {
							            using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
								            ,this.printingSettings.GridDataFontSize
                                            ,this.printingSettings.GridDataFontStyle))
						            {
							                this.DrawGridNode(e ,nodeRectangle ,nodeValue
								                ,pageGrid.Nodes[i].Spans[j][k].ColumnField.TextHorizontalAlignment
                                                ,this.GetScaleFont(horizontalScale ,fGridData) ,printingSettings.PrintGridStructure ,false);
						            }
						            }
						            else
						            {
							            using (Font fGridData = new Font(this.printingSettings.GridDataFontFace
								            ,this.printingSettings.GridDataFontSize
								            ,this.printingSettings.GridDataFontStyle))
							            {
								            this.DrawGridNode(e , nodeRectangle , nodeValue 
									            ,pageGrid.Nodes[i].Spans[j][k].ColumnField.TextHorizontalAlignment
									            ,this.GetScaleFont(horizontalScale ,fGridData) ,printingSettings.PrintGridStructure,true);
							            }
						            }
					            }
                            }//closing grid pageGrid's columns for loop

                    }//closing of checking whether record exceeds pageGrid's number of nodes or not.
                }//closing of pageGrid rows for loop							

                //data row printing ended here

                //page footer printing
                for (int i=0;i<this.PageFooterPrintingDatas.Count;i++)
                {
                    // Page footer rows start right under the grid area at Top + GridHeight and
                    // stack down by PageFooterRowHeight; they repeat the page header's thirds
                    // layout and full-row option with the footer font settings. Like the page
                    // header values, each present value is converted with ToString.
                    if (this.PageFooterPrintingDatas[i].LeftValue !=null)
                    {
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                            + pageGrid.Top 
                            + pageGrid.GridHeight 
                            + this.printingSettings.PageFooterRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageFooterRowHeight ;

                        using (Font fPageFooter = new Font(this.printingSettings.PageFooterFontFace
                                                    ,this.printingSettings.PageFooterFontSize
                                                    ,this.printingSettings.PageFooterFontStyle))
                        {
                            this.DrawGridNode(e ,nodeRectangle , this.PageFooterPrintingDatas[i].LeftValue.ToString()
                                                                ,StringAlignment.Near ,fPageFooter ,false);
                        }
                    }

                    if (this.PageFooterPrintingDatas[i].CenterValue  !=null)
                    {
                        // The center footer part starts one third of the scaled grid width in and
                        // is centered inside that third.
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin 
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                    + pageGrid.Top 
                                                    + pageGrid.GridHeight 
                                                    + this.printingSettings.PageFooterRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageFooterRowHeight ;

                        using (Font fPageFooter = new Font(this.printingSettings.PageFooterFontFace
                                                    ,this.printingSettings.PageFooterFontSize
                                                    ,this.printingSettings.PageFooterFontStyle))
                        {
                            this.DrawGridNode(e ,nodeRectangle , this.PageFooterPrintingDatas[i].CenterValue.ToString()
                                                                ,StringAlignment.Center ,fPageFooter ,false);
                        }
                    }

                    if (this.PageFooterPrintingDatas[i].RightValue !=null)
                    {
                        // The right footer part starts two thirds in and is aligned Far, ending at
                        // the grid's right edge.
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin 
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale
                                                    + pageGrid.GridWidth / 3f * this.horizontalScale;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                    + pageGrid.Top 
                                                    + pageGrid.GridHeight 
                                                    + this.printingSettings.PageFooterRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth / 3f * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageFooterRowHeight ;

                        using (Font fPageFooter = new Font(this.printingSettings.PageFooterFontFace
                                                    ,this.printingSettings.PageFooterFontSize
                                                    ,this.printingSettings.PageFooterFontStyle))
                        {
                            this.DrawGridNode(e ,nodeRectangle , this.PageFooterPrintingDatas[i].RightValue.ToString()
                                                                ,StringAlignment.Far ,fPageFooter ,false);
                        }
                    }

                    if (this.PageFooterPrintingDatas[i].FullRowValue !=null)
                    {
                        // The full-row footer value spans the whole scaled grid width in the same
                        // row band as the three parts, drawn after them.
                        nodeRectangle.X = -this.queriedPageSettings.Pages[currentPageNumber].HorizontalOffset
                                                    + this.queriedPageSettings.LeftMargin ;
                        nodeRectangle.Y = this.queriedPageSettings.TopMargin 
                                                    + pageGrid.Top 
                                                    + pageGrid.GridHeight 
                                                    + this.printingSettings.PageFooterRowHeight*i;
                        nodeRectangle.Width  = pageGrid.GridWidth * this.horizontalScale ; 
                        nodeRectangle.Height = this.printingSettings.PageFooterRowHeight ;

                        using (Font fPageFooter = new Font(this.printingSettings.PageFooterFontFace
                                                    ,this.printingSettings.PageFooterFontSize
                                                    ,this.printingSettings.PageFooterFontStyle))
                        {
                            this.DrawGridNode(e ,nodeRectangle , this.PageFooterPrintingDatas[i].FullRowValue.ToString()
                                                                ,StringAlignment.Near ,fPageFooter ,false);
                        }

                    }
                }


                // The page number is placed relative to the sheet, not the grid: X is LeftMargin
                // with no HorizontalOffset, the rectangle spans printableWidth and sits just below
                // TopMargin + printableHeight, PageNumberHeight tall.
                if (this.queriedPageSettings.PrintPageNumber == true)
                {
                    StringAlignment alignment = StringAlignment.Center;

                    nodeRectangle.X = this.queriedPageSettings.LeftMargin;
                    nodeRectangle.Y = this.queriedPageSettings.TopMargin + this.printableHeight ;
                    nodeRectangle.Width = this.printableWidth ;
                    nodeRectangle.Height = this.queriedPageSettings.PageNumberHeight;
				
                    // PageNumberLocation 0, 1 and 2 give center, left and right alignment; any
                    // other value keeps the Center default set above.
                    switch(this.queriedPageSettings.PageNumberLocation)
				    {
					    case 0 :	//居中
						    alignment = StringAlignment.Center ;
						    break;
					    case 1 :	//居左
						    alignment = StringAlignment.Near;
						    break;
					    case 2 :	//居右
						    alignment = StringAlignment.Far;
						    break;
				    }

				    // The printed number is the sheet's own PageNumber, not the 0-based index used
				    // to find it, and the shared fContentDefault font is neither created nor
				    // disposed here.
				    this.DrawGridNode(e ,nodeRectangle , "第 " + this.queriedPageSettings.Pages[currentPageNumber].PageNumber + " 页"
					    ,alignment,this.fContentDefault,false);
                }
			
                // Counters advance band by band: the horizontal counter steps up to
                // HorizontalPages, then wraps to 1 on the next vertical band. With HorizontalPages
                // = 2 the order is (1,1), (1,2), (2,1), (2,2). The check below still uses the
                // index computed before this step.
                if (this.currentHorizontalPage < this.queriedPageSettings.HorizontalPages )
                {
                    this.currentHorizontalPage++;
                }
                else
                {                                                  
                    this.currentVerticalPage++;
                    this.currentHorizontalPage = 1;
                }

                // More sheets follow while the index of the sheet just printed is below
                // HorizontalPages * numberOfPrintPages - 1. With 2 horizontal pages and 3 vertical
                // bands there are 6 sheets, indices 0 to 5, and the job ends after index 5.
                if (currentPageNumber < (this.queriedPageSettings.HorizontalPages * numberOfPrintPages)-1)
			    {
				    e.HasMorePages = true ;
			    }
			    else
			    {
				    // After the last sheet the counters drop to 0 and pageSettingsQueried is
				    // cleared; the index formula needs both counters at 1 or more, so they have to
				    // be set again before this handler runs for another job.
				    this.currentHorizontalPage = 0;
				    this.currentVerticalPage = 0;
                    this.pageSettingsQueried = false;
				    e.HasMorePages = false;
			    }
            }
            catch (System.NullReferenceException nre)
            {
                // The message and stack trace are shown and the handler returns before
                // HasMorePages is set, so no further sheet is requested, and the counters and
                // pageSettingsQueried keep their mid-job values. Exceptions of other types are not
                // caught here.
                MessageBox.Show(nre.Message +":" + nre.StackTrace,"PrintPage", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }


        }
    }
}
