/*
 * Lays out a Grid for printing. The constructor creates a PrintDocument and loads stored printing
 * settings when a read from file succeeds. It then hooks the document's QueryPageSettings and
 * PrintPage events. On each page-settings query the handler picks the routine for the chosen
 * style. The Standard routine measures the grid's columns and visible rows against the printable
 * area once and builds a QueriedPageSettings object with one page per vertical and horizontal
 * slice; that object, the printable size, the scale and the page cursors are kept in fields of the
 * instance.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class GridPrinting : IDisposable
	{
		#region 私有字段
		private const string prefix = "Grid";
		private const string fontRegular = "常规";
		private const string fontBold = "粗体";
		private const string fontItalic = "斜体";
		private const string fontBoldItalic = "粗斜体";
		private const int defaultCheckBoxHeight = 13;
		private const int defaultCheckBoxWidth = 13;
		/// <summary>
		/// Built once from the process's current directory when the instance is created, so a later
		/// change of working directory does not move it; it ends with a backslash so file names can
		/// be appended directly.
		/// </summary>
		private string customSettingsFolder = Environment.CurrentDirectory + "\\CustomSettings\\";
		private GridPrintingStyle style;
		private Grid grid;
		private PrintDocument printDocument;
		private string printingSettingsName;
		private GridPrintingSettings printingSettings;
		private QueriedPageSettings queriedPageSettings;		//关联页面设置方案，对页面的每一个对象计算坐标
		private DataSet dataSetPrintingSettings;
		private DataSet dataSetCustomPaperSizes;
		private Boolean pageSettingsQueried;					//页面设置对象是否已经计算坐标
		private PrinterSettings.PaperSizeCollection paperSizes;
		/// <summary>
		/// Page area left after the margins and, for the height, after the page number band;
		/// recomputed by QueryPageSettings_Standard, which swaps the paper's width and height first
		/// in landscape.
		/// </summary>
		private Single printableWidth;
		private Single printableHeight;
		/// <summary>
		/// Page cursors reset whenever the layout is computed: the horizontal one always to 1, the
		/// vertical one to 1 or to the printer's FromPage.
		/// </summary>
		private int currentHorizontalPage;
		private int currentVerticalPage;
		/// <summary>
		/// Width scale factor; it stays 1 unless the settings ask to fit the grid onto one page
		/// across.
		/// </summary>
		private Single horizontalScale;

		private SolidBrush solidBrushContent = new SolidBrush(Color.FromKnownColor(KnownColor.Black));
		private Pen penBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 1);
		private Pen penDoubleBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 2);
		private Font fContentDefault = new Font("宋体", 9, FontStyle.Regular);
		/// <summary>
		/// Separate font dialogs for the report header, page header, grid header, grid data and
		/// page footer.
		/// </summary>
		private FontDialog fDlgReportHeader = new FontDialog();
		private FontDialog fDlgPageHeader = new FontDialog();
		private FontDialog fDlgGridHeader = new FontDialog();
		private FontDialog fDlgGridData = new FontDialog();
		private FontDialog fDlgPageFooter = new FontDialog();
		private PrintingForm printingForm;
		private PrintingSettingsForm printingSettingsForm;
		private CustomPaperSizeForm customPaperSizeForm;
		/// <summary>
		/// Holds the same four style names as the constants above, in the order regular, bold,
		/// italic, bold italic.
		/// </summary>
		private string[] fontStyleArray = new string[] { "常规", "粗体", "斜体", "粗斜体" };
		private GridPrintingReportDataCollection reportHeaderPrintingDatas;
		private GridPrintingPageDataCollection pageHeaderPrintingDatas;
		private GridPrintingPageDataCollection pageFooterPrintingDatas;
		private bool disposed;
		#endregion

		#region 构造函数
		/// <summary>
		/// Every collection, DataSet and settings object is created before
		/// ReadPrintingSettingsFromFile runs. SetGridPrintingSettingsInstance is called only when
		/// that read returns true; it gets the settings DataSet and settings object by ref, so
		/// either may be replaced. The event handlers are attached last.
		/// </summary>
		public GridPrinting(string printingSettingsName, GridPrintingStyle style)
		{
			this.style = style;
			this.printingSettingsName = printingSettingsName;

			//初始化
			reportHeaderPrintingDatas = new GridPrintingReportDataCollection();
			pageHeaderPrintingDatas = new GridPrintingPageDataCollection();
			pageFooterPrintingDatas = new GridPrintingPageDataCollection();

			dataSetPrintingSettings = new DataSet();
			dataSetCustomPaperSizes = new DataSet();
			printingSettings = new GridPrintingSettings();
			printDocument = new PrintDocument();

			//从文件中读入PrintingSettings
			if (ReadPrintingSettingsFromFile())
			{
				SetGridPrintingSettingsInstance(
					ref dataSetPrintingSettings,
					ref printingSettings,
					dataSetCustomPaperSizes);
			}

			// PrintDocument raises QueryPageSettings before each page, and that is where the
			// layout is computed; drawing then goes through PrintPage.
			printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
			printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
		}
		#endregion

		#region 公共属性
		/// <summary>
		/// Must be assigned before printing or preview. The layout code dereferences it without a
		/// null check, and a NullReferenceException there is only shown in a message box.
		/// </summary>
		public Grid Grid
		{
			get
			{
				return this.grid;
			}
			set
			{
				this.grid = value;
			}
		}
		
		/// <summary>
		/// Returns the instance the constructor ended with, which may be the one set up from file
		/// when the read succeeded.
		/// </summary>
		public GridPrintingSettings PrintingSettings
		{
			get
			{
				return this.printingSettings;
			}
		}

		/// <summary>
		/// For each of these three collections, the item count times the matching row height in the
		/// settings is taken off the usable grid height; the report and page header counts also
		/// decide where the grid starts on each page.
		/// </summary>
		public GridPrintingReportDataCollection ReportHeaderPrintingDatas
		{
			get
			{
				return this.reportHeaderPrintingDatas;
			}
		}

		public GridPrintingPageDataCollection PageHeaderPrintingDatas
		{
			get
			{
				return this.pageHeaderPrintingDatas;
			}
		}

		public GridPrintingPageDataCollection PageFooterPrintingDatas
		{
			get
			{
				return this.pageFooterPrintingDatas;
			}
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// Dispatches on the style fixed at construction. A style that is neither Payroll nor
		/// Standard leaves the event arguments untouched and computes no layout.
		/// </summary>
		private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			if (this.style == GridPrintingStyle.Payroll)
			{
				QueryPageSettings_Payroll(sender, e);
			}

			if(this.style == GridPrintingStyle.Standard)
			{
				QueryPageSettings_Standard(sender,e);
			}
		}
		/// <summary>
		/// Computes the whole multi-page layout on the first call and does nothing while
		/// pageSettingsQueried stays true, so later page events reuse it. Only
		/// NullReferenceException is caught and shown in a warning box. The flag is set last, so a
		/// failed pass leaves it false and the next event starts again from scratch. Any other
		/// exception propagates to the printing code.
		/// </summary>
		private void QueryPageSettings_Standard(object sender, QueryPageSettingsEventArgs e)
		{
			try
			{
				if (!this.pageSettingsQueried)
				{
					Single paperWidth = 0;
					Single paperHeight = 0;
					this.printableWidth = 0;
					this.printableHeight = 0;
					Single gridWidth = 0;
					Single gridHeight = 0;
					int rows = 0;
					int columns = 0;
					int pageRows = 0;
					this.horizontalScale = 1;

					//打印预览或打印时当前页面指针的初始化
					this.currentHorizontalPage = 1;
					// A page range starts the vertical cursor at the printer's FromPage, otherwise
					// it starts at 1. Any other PrintRange value, such as CurrentPage, leaves the
					// previous value in place.
					switch (this.printDocument.PrinterSettings.PrintRange)
					{
						case PrintRange.AllPages:
							this.currentVerticalPage = 1;
							break;
						case PrintRange.SomePages:
							this.currentVerticalPage = this.printDocument.PrinterSettings.FromPage;
							break;
						case PrintRange.Selection:
							this.currentVerticalPage = 1;
							break;
					}

					// A fresh layout object on each pass, so blank-column and page lists never
					// carry over from an earlier run.
					this.queriedPageSettings = new QueriedPageSettings();

					//找出需要打印的空白列
					if ((this.printingSettings.PrintBlankColumn == false) && (this.printingSettings.PrintZero == false))
					{
						// 处理固定列
						for (int i = 0; (i < this.grid.Header.FixedColumnHeaders.Count); i++)
						{
							// 处理列字段
							for (int j = 0; (j < this.grid.Header.FixedColumnHeaders[i].Fields.Count); j++)
							{
								// Runs only when both blank columns and zeros are suppressed. A
								// visible field is blank when every visible row's cell is null or
								// is a Decimal or Integer cell whose text is numeric and whose
								// value is zero. For example, cells 0, null and 0.00 make it
								// blank, while a single 5 or a text cell does not. With no visible
								// rows every visible field counts as blank. Hidden fields are
								// never listed, since they get zero width below anyway.
								bool blank = true;
								if (this.grid.Header.FixedColumnHeaders[i].Fields[j].Hide)
								{
									blank = false;
								}
								else
								{
									// 全数值列字段计算
									for (int r = 0; (r < this.grid.View.NodesAll.Count); r++)
									{
										// Hidden rows and null cells are skipped, so they neither
										// prove nor disprove blankness.
										if ((this.grid.View.NodesAll[r].Hide == false) &&
											(this.grid.View.NodesAll[r].Spans[i][j].Value != null))
										{
											// The order of the tests matters: the type test comes
											// first, and Convert.ToDecimal is reached only when
											// Visual Basic's IsNumeric accepts the text. The first
											// non-blank cell ends the row scan.
											if (((this.grid.View.NodesAll[r].Spans[i][j].ColumnField.DataType != Shared.ControlDataType.Decimal) &&
												(this.grid.View.NodesAll[r].Spans[i][j].ColumnField.DataType != Shared.ControlDataType.Integer)) ||
												(!Information.IsNumeric(this.grid.View.NodesAll[r].Spans[i][j].Value.ToString())) ||
												(Convert.ToDecimal(this.grid.View.NodesAll[r].Spans[i][j].Value) != 0))
											{
												blank = false;
												break;
											}
										}
									}
									if (blank)
									{
										// Records the column by zone and by position within the
										// zone. The grid column and row indexes are left at 0; the
										// width and layout steps below match entries only by zone,
										// zone index and field index.
										QueriedPageSettings.BlankColumnInfo blankColumnInfo = new QueriedPageSettings.BlankColumnInfo();
										// 固定列
										blankColumnInfo.GridColumnIndex = 0;
										blankColumnInfo.GridRowIndex = 0;
										blankColumnInfo.Zone = BlankColumnZone.FixedList;
										blankColumnInfo.ZoneIndex = i;
										blankColumnInfo.FieldIndex = j;
										this.queriedPageSettings.BlankColumnInfos.Add(blankColumnInfo);
									}
								}
							}
						}

						// 处理动态列
						int ind = this.grid.Header.FixedColumnHeaders.Count;
						// Row spans are indexed with the fixed headers first, so dynamic header i
						// sits at span index FixedColumnHeaders.Count + i. For example, with 2
						// fixed headers, dynamic header 0 reads Spans[2].
						for (int i = 0; (i < this.grid.Header.DynamicColumnHeaders.Count); i++)
						{
							int rowIndex = ind + i;
							for (int j = 0; (j < this.grid.Header.DynamicColumnHeaders[i].Fields.Count); j++)
							{
								bool blank = true;
								if ((this.grid.Header.DynamicColumnHeaders[i].Fields[j].Hide))
								{
									blank = false;
								}
								else
								{
									for (int r = 0; (r < this.grid.View.NodesAll.Count); r++)
									{
										if ((this.grid.View.NodesAll[r].Hide == false) &&
											(this.grid.View.NodesAll[r].Spans[rowIndex][j].Value != null))
										{
											if (((this.grid.View.NodesAll[r].Spans[rowIndex][j].ColumnField.DataType != Shared.ControlDataType.Decimal) &&
												(this.grid.View.NodesAll[r].Spans[rowIndex][j].ColumnField.DataType != Shared.ControlDataType.Integer)) ||
												(!Information.IsNumeric(this.grid.View.NodesAll[r].Spans[rowIndex][j].Value.ToString())) ||
												(Convert.ToDecimal(this.grid.View.NodesAll[r].Spans[rowIndex][j].Value) != 0))
											{
												blank = false;
												break;
											}
										}
									}
									if (blank)
									{
										QueriedPageSettings.BlankColumnInfo blankColumnInfo = new QueriedPageSettings.BlankColumnInfo();
										// 动态列
										blankColumnInfo.GridColumnIndex = 0;
										blankColumnInfo.GridRowIndex = 0;
										blankColumnInfo.Zone = BlankColumnZone.DynamicList;
										blankColumnInfo.ZoneIndex = i;
										blankColumnInfo.FieldIndex = j;
										this.queriedPageSettings.BlankColumnInfos.Add(blankColumnInfo);
									}
								}
							}
						}
					}

					if (this.printingSettings.PrintPageNumber)
					{
						this.queriedPageSettings.PrintPageNumber = true;
					}
					else
					{
						this.queriedPageSettings.PrintPageNumber = false;
					}
					this.queriedPageSettings.PageNumberLocation = this.printingSettings.PageNumberLocation;
					this.queriedPageSettings.PageNumberHeight = this.printingSettings.PageNumberHeight;

					// Landscape rotates the sheet. The paper's height becomes the printable width
					// and its width the height, and the margins rotate with it: top serves as
					// left, right as top. For example, paper 827 by 1169 with margins top 40,
					// bottom 60, left 50 and right 30 gives width 1169 - 40 - 60 = 1069 and height
					// 827 - 30 - 50 = 747.
					if (this.printingSettings.Landscape)
					{
						this.queriedPageSettings.LeftMargin = this.printingSettings.Margins.Top;
						this.queriedPageSettings.TopMargin = this.printingSettings.Margins.Right;
						// UsingPrinterPaperSize picks the paper source. If the chosen size is
						// null, both paper dimensions stay 0 and the printable size comes out
						// negative.
						if (this.printingSettings.UsingPrinterPaperSize)
						{
							if (this.printingSettings.PrinterPaperSize != null)
							{
								paperWidth = this.printingSettings.PrinterPaperSize.Height;
								paperHeight = this.printingSettings.PrinterPaperSize.Width;
							}
						}
						else
						{
							if (this.printingSettings.CustomPaperSize != null)
							{
								paperWidth = this.printingSettings.CustomPaperSize.Height;
								paperHeight = this.printingSettings.CustomPaperSize.Width;
							}
						}
						this.printableWidth = paperWidth - this.printingSettings.Margins.Top - this.printingSettings.Margins.Bottom;
						this.printableHeight = paperHeight - this.printingSettings.Margins.Right - this.printingSettings.Margins.Left;
					}
					else
					{
						this.queriedPageSettings.LeftMargin = this.printingSettings.Margins.Left;
						this.queriedPageSettings.TopMargin = this.printingSettings.Margins.Top;
						if (this.printingSettings.UsingPrinterPaperSize)
						{
							if (this.printingSettings.PrinterPaperSize != null)
							{
								paperWidth = this.printingSettings.PrinterPaperSize.Width;
								paperHeight = this.printingSettings.PrinterPaperSize.Height;
							}
						}
						else
						{
							if (this.printingSettings.CustomPaperSize != null)
							{
								paperWidth = this.printingSettings.CustomPaperSize.Width;
								paperHeight = this.printingSettings.CustomPaperSize.Height;
							}
						}

						this.printableWidth = paperWidth - this.printingSettings.Margins.Left - this.printingSettings.Margins.Right;
						this.printableHeight = paperHeight - this.printingSettings.Margins.Top - this.printingSettings.Margins.Bottom;
					}

					// The page number band comes off the usable height only when page numbers are
					// printed.
					if (this.printingSettings.PrintPageNumber)
					{
						this.printableHeight -= this.printingSettings.PageNumberHeight;
					}

					// 计算表格宽度
					// 加上标题列字段的宽度
					if (this.grid.Header.IndexColumnHeader != null)
					{
						// The total width sums the index, tree, fixed and dynamic header field
						// widths in display units. The widths of the blank columns found above are
						// then taken off before conversion.
						gridWidth += this.grid.Header.IndexColumnHeader.Fields.TotalFieldWidth();
					}
					if (this.grid.Header.TreeColumnHeader != null)
					{
						gridWidth += this.grid.Header.TreeColumnHeader.Fields.TotalFieldWidth();
					}
					// 加上固定列字段的宽度
					if (this.grid.Header.FixedColumnHeaders != null)
					{
						for (int i = 0; i < this.grid.Header.FixedColumnHeaders.Count; i++)
						{
							gridWidth += this.grid.Header.FixedColumnHeaders[i].Fields.TotalFieldWidth();
						}
					}
					// 加上动态列字段的宽度
					if (this.grid.Header.DynamicColumnHeaders != null)
					{
						for (int i = 0; i < this.grid.Header.DynamicColumnHeaders.Count; i++)
						{
							gridWidth += this.grid.Header.DynamicColumnHeaders[i].Fields.TotalFieldWidth();
						}
					}
					// 扣除空白列的宽度
					for (int i = 0; i < this.queriedPageSettings.BlankColumnInfos.Count; i++)
					{
						if (this.queriedPageSettings.BlankColumnInfos[i].Zone == BlankColumnZone.FixedList)
						{
							int z = this.queriedPageSettings.BlankColumnInfos[i].ZoneIndex;
							int ind = this.queriedPageSettings.BlankColumnInfos[i].FieldIndex;
							gridWidth -= this.grid.Header.FixedColumnHeaders[z].Fields[ind].Width;
						}
						if (this.queriedPageSettings.BlankColumnInfos[i].Zone == BlankColumnZone.DynamicList)
						{
							int z = this.queriedPageSettings.BlankColumnInfos[i].ZoneIndex;
							int ind = this.queriedPageSettings.BlankColumnInfos[i].FieldIndex;
							gridWidth -= this.grid.Header.DynamicColumnHeaders[z].Fields[ind].Width;
						}
					}

					// Converted with Fundamental.DisplayToCentiinch once the sum is complete, so
					// it can be compared with printableWidth and the paper size.
					gridWidth = Fundamental.DisplayToCentiinch(gridWidth);


					// 设置水平分页打印页面的个数
					if (this.printingSettings.HorizonalScaleToOnePage)
					{
						// Fitting to one page across never splits the grid horizontally; its width
						// is scaled instead.
						columns = 1;
					}
					else
					{
						if (gridWidth > this.printableWidth)
						{
							// Extra pages across are counted against the full paper width, after
							// the first page's left margin. For example, a grid 2000 wide on paper
							// 827 with left margin 50 gives (2000 - 827 + 50) / 827 = 1.48,
							// rounded up to 2, plus the first page makes 3 columns of pages.
							columns = 1 + (int)System.Math.Ceiling((gridWidth - paperWidth + this.queriedPageSettings.LeftMargin) / paperWidth);
						}
						else
						{
							columns = 1;
						}
					}


					if (this.printingSettings.HorizonalScaleToOnePage)
					{
						// For example, printable width 727 and grid width 1000 give a scale of
						// 0.727.
						this.horizontalScale = this.printableWidth / gridWidth;
					}

					// 设置垂直分页打印页面的个数
					gridHeight = this.printableHeight;
					// 减去报表标题的高度
					gridHeight -= this.printingSettings.ReportHeaderRowHeight * this.ReportHeaderPrintingDatas.Count;
					// 减去打印页面标题的高度
					gridHeight -= this.printingSettings.PageHeaderRowHeight * this.PageHeaderPrintingDatas.Count;
					// 减去打印页面底部的高度
					gridHeight -= this.printingSettings.PageFooterRowHeight * this.PageFooterPrintingDatas.Count;
					// Usable data height is the printable height less the report header, page
					// header and page footer rows and the grid's own header. The grid header is
					// the bound row header heights when present, else the single
					// GridHeaderRowHeight. For example, 1069 - 2×40 - 1×20 - 1×20 - 30 = 919.
					if (this.grid.Header.RowHeaderFields.Count > 0)
					{
						gridHeight -= Fundamental.DisplayToCentiinch(this.grid.Header.RowHeaderFields.TotalFieldHeight());
					}
					else
					{
						gridHeight -= this.printingSettings.GridHeaderRowHeight;
					}

					// A fixed row count is capped by how many plain data rows fit, without
					// spacing; otherwise each row costs its height plus the spacing when spacing
					// is printed. For example, 919 at height 25 gives 36 rows, spacing 5 gives 30
					// (919 / 30 = 30.6), and a fixed count of 20 gives 20.
					if (this.printingSettings.FixPageRows)
					{
						pageRows = System.Math.Min(this.printingSettings.PageRows,
							(int)System.Math.Floor(gridHeight / this.printingSettings.GridDataRowHeight));
					}
					else
					{
						if (this.printingSettings.PrintRowSpacing)
						{
							pageRows = (int)System.Math.Floor(gridHeight /
								(this.printingSettings.GridDataRowHeight + this.printingSettings.GridDataRowSpacing));
						}
						else
						{
							pageRows = (int)System.Math.Floor(gridHeight / this.printingSettings.GridDataRowHeight);
						}
					}

					// 处理当Grid设置成不显示树形目录节点时，节点总行数的计算
					int viewNodesCount = 0;
					// fixedViewNodesCount counts only visible rows. viewNodesCount also adds every
					// footer node, so footer lines count in the page split.
					int fixedViewNodesCount = 0;
					for (int i = 0; i < this.grid.View.NodesAll.Count; i++)
					{
						if (!this.grid.View.NodesAll[i].Hide)
						{
							fixedViewNodesCount++;
						}
					}
					viewNodesCount = fixedViewNodesCount;
					for (int i = 0; i < this.grid.View.FooterNodes.Count; i++)
					{
						viewNodesCount++;
					}

					// 设置垂直打印页面的个数
					rows = (int)System.Math.Ceiling((Double)viewNodesCount / pageRows);


					// The vertical page count is the line total divided by rows per page, rounded
					// up; for example, 70 visible rows plus 2 footers at 30 a page give 72 / 30 =
					// 2.4, so 3 pages. No lines means no pages. Pages are added row by row, so
					// page (i, j) lands at index i × columns + j in Pages.
					for (int i = 0; i < rows; i++)
					{
						for (int j = 0; j < columns; j++)
						{
							// Every page gets one span holding one page grid with full copies of
							// all column descriptors. Horizontal splitting is expressed only
							// through HorizontalOffset, not by dropping columns.
							QueriedPageSettings.Page page = new QueriedPageSettings.Page();
							// Each horizontal slice is the same grid shifted by a whole paper
							// width; for example, the third page across (j = 2) on paper 827 wide
							// starts at offset 1654.
							page.HorizontalOffset = paperWidth * j;
							QueriedPageSettings.Page.Span span = new QueriedPageSettings.Page.Span();
							QueriedPageSettings.Page.Span.PageGrid pageGrid = new QueriedPageSettings.Page.Span.PageGrid();
							pageGrid.NodeIndent = Fundamental.DisplayToCentiinch(this.grid.View.NodeIndent);
							// Holds the visible non-footer count, so entries at or past this index
							// in Nodes are footer nodes.
							pageGrid.ViewNodesCount = fixedViewNodesCount;

							int z;
							QueriedPageSettings.ColumnField columnField;
							// 添加索引列
							for (z = 0; z < this.grid.Header.IndexColumnHeader.Fields.Count; z++)
							{
								columnField = new QueriedPageSettings.ColumnField();
								if (this.grid.Header.IndexColumnHeader.Fields[z].Hide)
								{
									// Hidden fields keep their slot at zero width, so field
									// indexes still line up with the header's.
									columnField.Width = 0;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(this.grid.Header.IndexColumnHeader.Fields[z].Width);
								}
								columnField.Text = this.grid.Header.IndexColumnHeader.Fields[z].Text;
								columnField.TextHorizontalAlignment = this.grid.Header.IndexColumnHeader.Fields[z].CaptionHorizontalAlignment;
								pageGrid.IndexColumnFields.Add(columnField);
							}
							// 添加树形目录列
							for (z = 0; z < this.grid.Header.TreeColumnHeader.Fields.Count; z++)
							{
								columnField = new QueriedPageSettings.ColumnField();
								if (this.grid.Header.TreeColumnHeader.Fields[z].Hide)
								{
									columnField.Width = 0;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(this.grid.Header.TreeColumnHeader.Fields[z].Width);
								}
								columnField.Text = this.grid.Header.TreeColumnHeader.Fields[z].Text;
								columnField.TextHorizontalAlignment = this.grid.Header.TreeColumnHeader.Fields[z].CaptionHorizontalAlignment;
								pageGrid.TreeColumnFields.Add(columnField);
							}

							QueriedPageSettings.ColumnFieldCollection columnFieldCollection;
							// 添加固定列字段
							for (int y = 0; y < this.grid.Header.FixedColumnHeaders.Count; y++)
							{
								columnFieldCollection = new QueriedPageSettings.ColumnFieldCollection();
								for (z = 0; z < this.grid.Header.FixedColumnHeaders[y].Fields.Count; z++)
								{
									Boolean isBlankColumn = false;

									// Searches the blank list by zone, zone index and field index.
									// A match gives the field zero width, just like a hidden one.
									for (int v = 0; v < this.queriedPageSettings.BlankColumnInfos.Count; v++)
									{
										if ((this.queriedPageSettings.BlankColumnInfos[v].Zone == BlankColumnZone.FixedList) &&
											(this.queriedPageSettings.BlankColumnInfos[v].ZoneIndex == y) &&
											(this.queriedPageSettings.BlankColumnInfos[v].FieldIndex == z))
										{
											isBlankColumn = true;
											break;
										}
									}

									columnField = new QueriedPageSettings.ColumnField();
									if ((this.grid.Header.FixedColumnHeaders[y].Fields[z].Hide) || (isBlankColumn))
									{
										columnField.Width = 0;
									}
									else
									{
										columnField.Width = Fundamental.DisplayToCentiinch(this.grid.Header.FixedColumnHeaders[y].Fields[z].Width);
									}
									columnField.Text = this.grid.Header.FixedColumnHeaders[y].Fields[z].Text;
									columnField.TextHorizontalAlignment = this.grid.Header.FixedColumnHeaders[y].Fields[z].CaptionHorizontalAlignment;
									columnFieldCollection.Add(columnField);
								}
								pageGrid.FixedColumns.Add(columnFieldCollection);
							}
							// 添加动态列字段
							for (int y = 0; y < this.grid.Header.DynamicColumnHeaders.Count; y++)
							{
								columnFieldCollection = new QueriedPageSettings.ColumnFieldCollection();
								for (z = 0; z < this.grid.Header.DynamicColumnHeaders[y].Fields.Count; z++)
								{
									Boolean isBlankColumn = false;

									for (int v = 0; v < this.queriedPageSettings.BlankColumnInfos.Count; v++)
									{
										if ((this.queriedPageSettings.BlankColumnInfos[v].Zone == BlankColumnZone.DynamicList) &&
											(this.queriedPageSettings.BlankColumnInfos[v].ZoneIndex == y) &&
											(this.queriedPageSettings.BlankColumnInfos[v].FieldIndex == z))
										{
											isBlankColumn = true;
											break;
										}
									}

									columnField = new QueriedPageSettings.ColumnField();
									if ((this.grid.Header.DynamicColumnHeaders[y].Fields[z].Hide) || (isBlankColumn))
									{
										columnField.Width = 0;
									}
									else
									{
										columnField.Width = Fundamental.DisplayToCentiinch(this.grid.Header.DynamicColumnHeaders[y].Fields[z].Width);
									}
									columnField.Text = this.grid.Header.DynamicColumnHeaders[y].Fields[z].Text;
									columnField.TextHorizontalAlignment = this.grid.Header.DynamicColumnHeaders[y].Fields[z].CaptionHorizontalAlignment;
									columnFieldCollection.Add(columnField);
								}
								pageGrid.DynamicColumns.Add(columnFieldCollection);
							}

							// 添加绑定表头行
							QueriedPageSettings.RowField rowField;
							for (int y = 0; (y < this.grid.Header.RowHeaderFields.Count); y++)
							{
								rowField = new QueriedPageSettings.RowField();
								rowField.Height = Fundamental.DisplayToCentiinch(this.grid.Header.RowHeaderFields[y].Height);
								pageGrid.BindedHeaderRowFields.Add(rowField);
							}

							// 添加表头矩阵
							pageGrid.IndexCellMatrix = this.grid.Header.IndexCellMatrix;
							pageGrid.TreeCellMatrix = this.grid.Header.TreeCellMatrix;
							for (int y = 0; (y < this.grid.Header.FixedCellMatrixes.Count); y++)
							{
								pageGrid.FixedCellMatrixs.Add(this.grid.Header.FixedCellMatrixes[y]);
							}
							for (int y = 0; (y < this.grid.Header.DynamicCellMatrixes.Count); y++)
							{
								pageGrid.DynamicCellMatrixs.Add(this.grid.Header.DynamicCellMatrixes[y]);
							}

							// 添加每行的节点
							for (int y = 0; (y < this.grid.View.NodesAll.Count); y++)
							{
								// Each page lists all visible rows; the beginning and ending
								// indexes below pick out its slice.
								if (this.grid.View.NodesAll[y].Hide == false)
								{
									pageGrid.Nodes.Add(this.grid.View.NodesAll[y]);
								}
							}
							// 非最后一页时，不打印脚节点
							if (i == rows - 1)
							{
								// Footer nodes follow the visible rows, matching their place at
								// the end of the viewNodesCount total.
								for (int y = 0; (y < this.grid.View.FooterNodes.Count); y++)
								{
									pageGrid.Nodes.Add(this.grid.View.FooterNodes[y]);
								}
							}
							// Slice bounds are inclusive, and the last page is clipped to the
							// total; for example, 30 rows a page and 72 lines give 0–29, 30–59 and
							// 60–71.
							pageGrid.BeginningNodeIndex = pageRows * i;
							if (pageRows * (i + 1) - 1 < viewNodesCount)
							{
								pageGrid.EndingNodeIndex = pageRows * (i + 1) - 1;
							}
							else
							{
								pageGrid.EndingNodeIndex = viewNodesCount - 1;
							}
							pageGrid.GridWidth = gridWidth;
							if (pageGrid.BindedHeaderRowFields.Count > 0)
							{
								// Page grid height is the header height plus one data row height
								// per line on this page, plus the spacing per line when spacing is
								// printed. For example, 12 lines at 25 under a 30 header give 330,
								// or 390 with spacing 5.
								pageGrid.GridHeight = pageGrid.BindedHeaderRowFields.TotalHeight() +
									(this.printingSettings.GridDataRowHeight * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1));
							}
							else
							{
								pageGrid.GridHeight = this.printingSettings.GridHeaderRowHeight +
									(this.printingSettings.GridDataRowHeight * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1));
							}
							if (this.printingSettings.PrintRowSpacing)
							{
								pageGrid.GridHeight += (this.printingSettings.GridDataRowSpacing * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1));
							}
							// The grid starts below all report header and page header rows on
							// every page; for example, 2 report rows of 40 and 1 page row of 20
							// put it at 100.
							pageGrid.Top = this.printingSettings.ReportHeaderRowHeight * this.ReportHeaderPrintingDatas.Count +
								this.printingSettings.PageHeaderRowHeight * this.PageHeaderPrintingDatas.Count;
							span.PageGrids.Add(pageGrid);
							page.Spans.Add(span);
							this.queriedPageSettings.Pages.Add(page);

							// Labels read vertical - horizontal when pages run across, for example
							// 2 - 3; otherwise they show only the vertical number.
							if (columns > 1)
							{
								page.PageNumber = (i + 1).ToString() + " - " + (j + 1).ToString();
							}
							else
							{
								page.PageNumber = (i + 1).ToString();
							}
						}
					}
					this.queriedPageSettings.HorizontalPages = columns;
					this.queriedPageSettings.VerticalPages = rows;

					// 初始页面选择下拉列表内容
					if (this.printingForm != null && !this.printingForm.IsDisposed)
					{
						// The preview form's lists are refilled only when the form exists and is
						// not disposed. They get one entry per vertical page and one per
						// horizontal page, and each selects its first item when not empty.
						this.printingForm.cmbCurrentPage.Items.Clear();
						this.printingForm.cmbColumns.Items.Clear();
						for (int i = 1; (i <= rows); i++)
						{
							this.printingForm.cmbCurrentPage.Items.Add("第 " + i.ToString() + " 页");
						}
						for (int i = 1; (i <= columns); i++)
						{
							this.printingForm.cmbColumns.Items.Add(i.ToString() + " 页");
						}
						if (this.printingForm.cmbCurrentPage.Items.Count > 0)
						{
							this.printingForm.cmbCurrentPage.SelectedIndex = 0;
						}
						if (this.printingForm.cmbColumns.Items.Count > 0)
						{
							this.printingForm.cmbColumns.SelectedIndex = 0;
						}
					}

					// Set only after every step above has succeeded; while it is true, later page
					// queries skip the whole computation.
					this.pageSettingsQueried = true;
				}
			}
			catch (NullReferenceException exc)
			{
				// Shows the message and stack trace, then returns without a layout for this pass
				// instead of stopping the print job.
				MessageBox.Show(exc.Message + ":" + exc.StackTrace, "QueryPageSettings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
