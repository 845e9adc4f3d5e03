/*
 * Builds a payroll print layout from the grid's column headers, visible rows and footer rows, and
 * sends each printed page to the payroll or standard painter according to the style. The
 * page-settings handler does its whole calculation once, guarded by pageSettingsQueried. It fills
 * the shared queriedPageSettings and the fields printableWidth, printableHeight, horizontalScale,
 * currentHorizontalPage and currentVerticalPage. Its steps run in order: find blank columns, work
 * out the printable area from paper, orientation and margins, measure the grid width, count the
 * horizontal and vertical pages, then create one Page for each vertical and horizontal page pair.
 * It finally refills printingForm's page pickers from the two page counts.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class GridPrinting : IDisposable
	{
		#region 事件处理器

		/// <summary>
		/// Runs before each page is printed, but does its calculation only on the first call. Later
		/// calls reuse queriedPageSettings until pageSettingsQueried is cleared elsewhere.
		/// </summary>
		private void QueryPageSettings_Payroll(object sender, QueryPageSettingsEventArgs e)
		{
			int i;
			int j;

			try
			{
				// Without this guard the page list would be rebuilt, and currentVerticalPage
				// reset, before every page of a print job.
				if (!pageSettingsQueried)
				{
					float pageWidth = 0;
					float pageHeight = 0;

					printableWidth = 0;
					printableHeight = 0;

					float gridWidth = 0;
					float availableGridHeight = 0;

					int verticalPages = 0;
					int horizontalPages = 0;

					// The scale starts at 1 and is changed only when the grid is fitted to one
					// page across.
					horizontalScale = 1;
					currentHorizontalPage = 1;
					// 从页面范围设置选项获取垂直起始页码
					switch (printDocument.PrinterSettings.PrintRange)
					{
						case PrintRange.AllPages:
							currentVerticalPage = 1;
							break;

						case PrintRange.SomePages:
							currentVerticalPage = printDocument.PrinterSettings.FromPage;
							break;

						case PrintRange.Selection:
							currentVerticalPage = 1;	// 设置为第一页
							break;
						// For any other range value, currentVerticalPage keeps whatever value it
						// already had.
						default :
							break;
					}

					queriedPageSettings = new QueriedPageSettings();

					// Blank columns are looked for only when both blank columns and zeros are
					// excluded from printing. Otherwise BlankColumnInfos stays empty and every
					// column keeps its width.
					if (!(printingSettings.PrintBlankColumn) && !(printingSettings.PrintZero))
					{
						//判断空白的列
						for (i = 0; i < grid.Header.FixedColumnHeaders.Count; i++)
						{
							for (j = 0; j < grid.Header.FixedColumnHeaders[i].Fields.Count; j++)
							{
								// A field counts as blank until a visible row shows a value other
								// than zero in it.
								bool flag = true;
								//1:判断列的显示属性
								if (grid.Header.FixedColumnHeaders[i].Fields[j].Hide == true)
								{
									//不处理
									flag = false;
								}
								else
								{
									//2.对列内容进行判断
									for (int k = 0; k < grid.View.NodesAll.Count; k++)
									{
										if (grid.View.NodesAll[k].Hide == false)
										{
											// Null values do not clear the flag, so a column whose
											// visible cells are all null is treated as blank.
											if (grid.View.NodesAll[k].Spans[i][j].Value != null)
											{
												// A value counts as empty only if the field is a
												// Decimal or Integer type, its text parses as
												// numeric, and it converts to 0. For example, "0.00"
												// in a Decimal column is empty, but "0" in a text
												// column clears the flag.
												if ((grid.View.NodesAll[k].Spans[i][j].ColumnField.DataType == GarveVik.WinFormCtl.Shared.ControlDataType.Decimal || grid.View.NodesAll[k].Spans[i][j].ColumnField.DataType == GarveVik.WinFormCtl.Shared.ControlDataType.Integer) && Microsoft.VisualBasic.Information.IsNumeric(grid.View.NodesAll[k].Spans[i][j].Value.ToString()) && Convert.ToDecimal(grid.View.NodesAll[k].Spans[i][j].Value) == 0)
												{
													//不处理
												}
												else
												{
													//不处理
													flag = false;
													// A single value other than zero is enough, so the
													// scan of the remaining rows stops here.
													break;
												}
											}
										}
									}
									// Hidden fields reach this point with the flag already
									// cleared, so they are never recorded as blank. Their width is
									// handled by the Hide check later.
									if (flag == true)
									{
										QueriedPageSettings.BlankColumnInfo info = new QueriedPageSettings.BlankColumnInfo();
										// Row and column indexes are always set to 0 here. Zone,
										// ZoneIndex and FieldIndex alone identify the blank field.
										info.GridColumnIndex = 0;
										info.GridRowIndex = 0;
										info.Zone = BlankColumnZone.FixedList;
										info.ZoneIndex = i;
										info.FieldIndex = j;
										queriedPageSettings.BlankColumnInfos.Add(info);
									}
								}
							}
						}

						// In each node's Spans, the dynamic header groups come after the fixed
						// ones. With 3 fixed groups, dynamic group 1 is read from Spans[4].
						int rIndex = grid.Header.FixedColumnHeaders.Count;
						for (int m = 0; m < grid.Header.DynamicColumnHeaders.Count; m++)
						{
							int curIndex = rIndex + m;
							for (int n = 0; n < grid.Header.DynamicColumnHeaders[m].Fields.Count; n++)
							{
								bool flag = true;
								if (grid.Header.DynamicColumnHeaders[m].Fields[n].Hide == true)
								{
									flag = false;
								}
								else
								{
									for (int p = 0; p < grid.View.NodesAll.Count; p++)
									{
										if (grid.View.NodesAll[p].Hide == false)
										{
											if (grid.View.NodesAll[p].Spans[curIndex][n].Value != null)
											{
												if ((grid.View.NodesAll[p].Spans[curIndex][n].ColumnField.DataType == GarveVik.WinFormCtl.Shared.ControlDataType.Decimal || grid.View.NodesAll[p].Spans[curIndex][n].ColumnField.DataType == GarveVik.WinFormCtl.Shared.ControlDataType.Integer) && Microsoft.VisualBasic.Information.IsNumeric(grid.View.NodesAll[p].Spans[curIndex][n].Value.ToString()) && Convert.ToDecimal(grid.View.NodesAll[p].Spans[curIndex][n].Value) == 0)
												{
													//不处理
												}
												else
												{
													//不处理
													flag = false;
													break;
												}
											}
										}
									}
									if (flag == true)
									{
										QueriedPageSettings.BlankColumnInfo info = new QueriedPageSettings.BlankColumnInfo();
										info.GridColumnIndex = 0;
										info.GridRowIndex = 0;
										info.Zone = BlankColumnZone.DynamicList;
										info.ZoneIndex = m;
										info.FieldIndex = n;
										queriedPageSettings.BlankColumnInfos.Add(info);
									}
								}
							}
						}
					}

					if (printingSettings.PrintPageNumber)
					{
						queriedPageSettings.PrintPageNumber = true;
					}
					else
					{
						queriedPageSettings.PrintPageNumber = false;
					}
					// The page-number settings are copied so that the printing code reads them
					// from queriedPageSettings alone.
					queriedPageSettings.PageNumberLocation = printingSettings.PageNumberLocation;
					queriedPageSettings.PageNumberHeight = printingSettings.PageNumberHeight;

					// 页面方向：页面方向以及左右边距和上下边距的处理
					if (printingSettings.Landscape)
					{
						// In landscape the margins are rotated. The left margin is taken from Top
						// and the top margin from Right. Paper width and height are also swapped,
						// so 850 by 1100 paper gives pageWidth 1100 and pageHeight 850.
						queriedPageSettings.LeftMargin = printingSettings.Margins.Top;
						queriedPageSettings.TopMargin = printingSettings.Margins.Right;

						// 页面大小：页面宽度和高度的处理
						if (printingSettings.UsingPrinterPaperSize)
						{
							if (printingSettings.PrinterPaperSize != null)
							{
								pageWidth = printingSettings.PrinterPaperSize.Height;
								pageHeight = printingSettings.PrinterPaperSize.Width;
							}
						}
						else
						{
							if (printingSettings.CustomPaperSize != null)
							{
								pageWidth = printingSettings.CustomPaperSize.Height;
								pageHeight = printingSettings.CustomPaperSize.Width;
							}
						}
						// With all margins at 100, landscape 850 by 1100 paper leaves a printable
						// area of 900 by 650.
						printableWidth = pageWidth - printingSettings.Margins.Top - printingSettings.Margins.Bottom;
						printableHeight = pageHeight - printingSettings.Margins.Right - printingSettings.Margins.Left;
					}
					else
					{
						queriedPageSettings.LeftMargin = printingSettings.Margins.Left;
						queriedPageSettings.TopMargin = printingSettings.Margins.Top;

						// 页面大小：页面宽度和高度的处理
						if (printingSettings.UsingPrinterPaperSize)
						{
							if (printingSettings.PrinterPaperSize != null)
							{
								pageWidth = printingSettings.PrinterPaperSize.Width;
								pageHeight = printingSettings.PrinterPaperSize.Height;
							}
						}
						else
						{
							if (printingSettings.CustomPaperSize != null)
							{
								pageWidth = printingSettings.CustomPaperSize.Width;
								pageHeight = printingSettings.CustomPaperSize.Height;
							}
						}
						printableWidth = pageWidth - printingSettings.Margins.Left - printingSettings.Margins.Right;
						printableHeight = pageHeight - printingSettings.Margins.Top - printingSettings.Margins.Bottom;
					}

					if (printingSettings.PrintPageNumber)
					{
						// Room for the page number is taken out of the height only when page
						// numbers are printed.
						printableHeight = printableHeight - printingSettings.PageNumberHeight;
					}

					#region 计算当前处理的 Grid 的总宽度

					// The header widths summed here are in display units. The total is converted
					// to the page unit only after blank widths have been subtracted.
					if (grid.Header.IndexColumnHeader != null)
					{
						gridWidth = gridWidth + grid.Header.IndexColumnHeader.Fields.TotalFieldWidth();
					}
					if (grid.Header.TreeColumnHeader != null)
					{
						gridWidth = gridWidth + grid.Header.TreeColumnHeader.Fields.TotalFieldWidth();
					}
					if (grid.Header.FixedColumnHeaders != null)
					{
						for (i = 0; i < grid.Header.FixedColumnHeaders.Count; i++)
						{
							gridWidth = gridWidth + grid.Header.FixedColumnHeaders[i].Fields.TotalFieldWidth();
						}
					}
					if (grid.Header.DynamicColumnHeaders != null)
					{
						for (i = 0; i < grid.Header.DynamicColumnHeaders.Count; i++)
						{
							gridWidth = gridWidth + grid.Header.DynamicColumnHeaders[i].Fields.TotalFieldWidth();
						}
					}

					#endregion

					//计算实际长度
					for (i = 0; i < queriedPageSettings.BlankColumnInfos.Count; i++)
					{
						// Each blank field's width is removed so that blank columns take up no
						// space when the page count is worked out.
						if (queriedPageSettings.BlankColumnInfos[i].Zone == BlankColumnZone.FixedList)
						{
							int k = queriedPageSettings.BlankColumnInfos[i].ZoneIndex;
							int m = queriedPageSettings.BlankColumnInfos[i].FieldIndex;
							gridWidth -= grid.Header.FixedColumnHeaders[k].Fields[m].Width;

						}
						if (queriedPageSettings.BlankColumnInfos[i].Zone == BlankColumnZone.DynamicList)
						{
							int k = queriedPageSettings.BlankColumnInfos[i].ZoneIndex;
							int m = queriedPageSettings.BlankColumnInfos[i].FieldIndex;
							gridWidth -= grid.Header.DynamicColumnHeaders[k].Fields[m].Width;

						}
					}

					//将屏幕坐标点转换成GridWidth;
					gridWidth = Fundamental.DisplayToCentiinch(gridWidth);
					#region 调整水平方向页码数目

					if (printingSettings.HorizonalScaleToOnePage)
					{
						horizontalPages = 1;
					}
					else
					{
						// For example, with gridWidth 1500, pageWidth 827 and a left margin of
						// 100, (1500 - 827 + 100) / 827 is about 0.93. That rounds up to 1, giving
						// 2 pages across.
						if (gridWidth > printableWidth)
						{
							// 水平页码数目水平不够，需要分页
							horizontalPages = 1 + (int)Math.Ceiling((gridWidth - pageWidth + queriedPageSettings.LeftMargin) / pageWidth);
						}
						else
						{
							// 否则有一页就行了
							horizontalPages = 1;
						}
					}

					if (printingSettings.HorizonalScaleToOnePage)
					{
						// Fitting to one page scales the grid down. For example, a printable width
						// of 900 and a grid width of 1200 give a scale of 0.75.
						horizontalScale = printableWidth / gridWidth;
					}

					#endregion

					#region 调整垂直方向页码数目

					// Report header rows are subtracted from every page's available height,
					// although they add to the grid's Top offset on every page as well.
					availableGridHeight = printableHeight;
					availableGridHeight -= printingSettings.ReportHeaderRowHeight * this.ReportHeaderPrintingDatas.Count;
					availableGridHeight -= printingSettings.PageHeaderRowHeight * this.PageHeaderPrintingDatas.Count;
					availableGridHeight -= printingSettings.PageFooterRowHeight * PageFooterPrintingDatas.Count;

					int pageLineCount = 0;	// 指定每一页中计划放置得数据表格行数目，为行分组提供必要支持
					// With bound header rows, the row header fields' height is added to each data
					// row. Without them, a GridHeaderRowHeight is added per row instead, whether
					// or not spacing is printed.
					// GridHeight below uses the same per-row sums.
					if (grid.Header.RowHeaderFields.Count > 0)
					{
						if (printingSettings.PrintRowSpacing)
						{
							// For example, an available height of 900 with a data row of 20, a
							// spacing of 5 and bound header rows of 25 gives floor(900 / 50) = 18
							// rows per page.
							pageLineCount = (int)Math.Floor(availableGridHeight / (printingSettings.GridDataRowHeight + printingSettings.GridDataRowSpacing +
								Fundamental.DisplayToCentiinch(grid.Header.RowHeaderFields.TotalFieldHeight())));
						}
						else
						{
							pageLineCount = (int)Math.Floor(availableGridHeight / (printingSettings.GridDataRowHeight +
								Fundamental.DisplayToCentiinch(grid.Header.RowHeaderFields.TotalFieldHeight())));
						}
					}
					else
					{
						if (printingSettings.PrintRowSpacing)
						{
							pageLineCount = (int)Math.Floor(availableGridHeight / (printingSettings.GridDataRowHeight
								 + printingSettings.GridHeaderRowHeight + printingSettings.GridDataRowSpacing));
						}
						else
						{
							pageLineCount = (int)Math.Floor(availableGridHeight / (printingSettings.GridDataRowHeight + printingSettings.GridHeaderRowHeight));
						}
					}


					// viewNodesCount keeps the count of visible data rows only. viewNodes goes on
					// to add the footer rows.
					int viewNodesCount = 0;	// 非 Hide 的 Node 数目

					int viewNodes = 0;
					//计算gridHeight;
					for (i = 0; i < grid.View.NodesAll.Count; i++)
					{
						if (grid.View.NodesAll[i].Hide == false)
						{
							viewNodes += 1;
						}
					}
					viewNodesCount = viewNodes;

					int drainIndex = 0;
					// Footer nodes take up row slots too, so they count toward the number of
					// vertical pages.
					for (drainIndex = 0; drainIndex < grid.View.FooterNodes.Count; drainIndex++)
					{
						viewNodes += 1;
					}

					// For example, 40 visible rows plus 2 footer rows with 18 rows per page give
					// ceil(42 / 18) = 3 vertical pages.
					verticalPages = (int)Math.Ceiling(System.Convert.ToDouble(viewNodes) / System.Convert.ToDouble(pageLineCount));

					#endregion

					// 创建了每一个页面的每一个分段
					// 一个页面可能包含一个或者多个页面段，但不能越段
					QueriedPageSettings.Page page;	// 一个页面（垂直和水平页面的应用）
					QueriedPageSettings.Page.Span pageSpan;	// 一个水平页面（同时水平和垂直页面的应用）
					QueriedPageSettings.Page.Span.PageGrid pageGrid;
					QueriedPageSettings.RowField rowField;
					QueriedPageSettings.ColumnField columnField;
					QueriedPageSettings.ColumnFieldCollection columnFields;
					int iCol;
					int iField;
					int iPage;
					int iColumn;
					int iFooter;
					// Pages are added row-major: every horizontal span of vertical page 1 comes
					// first, then those of page 2, and so on.
					for (iPage = 0; iPage < verticalPages; iPage++)
					{
						for (int iSpan = 0; iSpan < horizontalPages; iSpan++)
						{
							page = new QueriedPageSettings.Page();
							// Each horizontal span is shifted left by one full page width for each
							// span before it.
							page.HorizontalOffset = pageWidth * iSpan;
							pageSpan = new QueriedPageSettings.Page.Span();
							pageGrid = new QueriedPageSettings.Page.Span.PageGrid();

							pageGrid.NodeIndent = Fundamental.DisplayToCentiinch(grid.View.NodeIndent);
							pageGrid.ViewNodesCount = viewNodesCount;
							#region 赋值各列头

							// Hidden index and tree fields stay in the list with width 0, so their
							// positions still match the header's field order.
							for (iCol = 0; iCol < grid.Header.IndexColumnHeader.Fields.Count; iCol++)
							{
								columnField = new QueriedPageSettings.ColumnField();
								if (grid.Header.IndexColumnHeader.Fields[iCol].Hide == true)
								{
									columnField.Width = 0;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(grid.Header.IndexColumnHeader.Fields[iCol].Width);
								}
								columnField.Text = grid.Header.IndexColumnHeader.Fields[iCol].Text;
								columnField.TextHorizontalAlignment = grid.Header.IndexColumnHeader.Fields[iCol].CaptionHorizontalAlignment;
								pageGrid.IndexColumnFields.Add(columnField);
							}

							for (iCol = 0; iCol < grid.Header.TreeColumnHeader.Fields.Count; iCol++)
							{
								columnField = new QueriedPageSettings.ColumnField();
								if (grid.Header.TreeColumnHeader.Fields[iCol].Hide == true)
								{
									columnField.Width = 0;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(grid.Header.TreeColumnHeader.Fields[iCol].Width);
								}
								columnField.Text = grid.Header.TreeColumnHeader.Fields[iCol].Text;
								columnField.TextHorizontalAlignment = grid.Header.TreeColumnHeader.Fields[iCol].CaptionHorizontalAlignment;
								pageGrid.TreeColumnFields.Add(columnField);
							}

							// Each fixed field is checked against the blank list by a linear
							// search on zone, group index and field index.
							for (iColumn = 0; iColumn < grid.Header.FixedColumnHeaders.Count; iColumn++)
							{
								columnFields = new QueriedPageSettings.ColumnFieldCollection();
								for (iField = 0; iField < grid.Header.FixedColumnHeaders[iColumn].Fields.Count; iField++)
								{
									bool blankCol = false;
									for (j = 0; j < queriedPageSettings.BlankColumnInfos.Count; j++)
									{
										if (queriedPageSettings.BlankColumnInfos[j].Zone == BlankColumnZone.FixedList && queriedPageSettings.BlankColumnInfos[j].ZoneIndex == iColumn && queriedPageSettings.BlankColumnInfos[j].FieldIndex == iField)
										{
											blankCol = true;
											break;
										}
									}

									columnField = new QueriedPageSettings.ColumnField();
									// Hidden or blank fields are kept with width 0 rather than
									// removed. This keeps every field's index equal to its index
									// in the header and in each node's Spans.
									if (grid.Header.FixedColumnHeaders[iColumn].Fields[iField].Hide == true || blankCol == true)
									{
										columnField.Width = 0;
									}
									else
									{
										columnField.Width = Fundamental.DisplayToCentiinch(grid.Header.FixedColumnHeaders[iColumn].Fields[iField].Width);
									}
									columnField.Text = grid.Header.FixedColumnHeaders[iColumn].Fields[iField].Text;
									columnField.TextHorizontalAlignment = grid.Header.FixedColumnHeaders[iColumn].Fields[iField].CaptionHorizontalAlignment;
									columnFields.Add(columnField);
								}
								pageGrid.FixedColumns.Add(columnFields);
							}
							for (int icl = 0; icl < grid.Header.DynamicColumnHeaders.Count; icl++)
							{
								columnFields = new QueriedPageSettings.ColumnFieldCollection();
								for (int ifd = 0; ifd < grid.Header.DynamicColumnHeaders[icl].Fields.Count; ifd++)
								{
									bool blankCol = false;
									for (j = 0; j < queriedPageSettings.BlankColumnInfos.Count; j++)
									{
										if (queriedPageSettings.BlankColumnInfos[j].Zone == BlankColumnZone.DynamicList && queriedPageSettings.BlankColumnInfos[j].ZoneIndex == icl && queriedPageSettings.BlankColumnInfos[j].FieldIndex == ifd)
										{
											blankCol = true;
											break;
										}
									}
									columnField = new QueriedPageSettings.ColumnField();
									if (grid.Header.DynamicColumnHeaders[icl].Fields[ifd].Hide == true || blankCol == true)
									{
										columnField.Width = 0;
									}
									else
									{
										columnField.Width = Fundamental.DisplayToCentiinch(grid.Header.DynamicColumnHeaders[icl].Fields[ifd].Width);
									}
									columnField.Text = grid.Header.DynamicColumnHeaders[icl].Fields[ifd].Text;
									columnField.TextHorizontalAlignment = grid.Header.DynamicColumnHeaders[icl].Fields[ifd].CaptionHorizontalAlignment;
									columnFields.Add(columnField);
								}
								pageGrid.DynamicColumns.Add(columnFields);
							}
							// 打印头部数据结构
							for (int irf = 0; irf < grid.Header.RowHeaderFields.Count; irf++)
							{
								rowField = new QueriedPageSettings.RowField();
								// Bound header row heights are converted to the page unit. Their
								// total is added to every data row's height below.
								rowField.Height = Fundamental.DisplayToCentiinch(grid.Header.RowHeaderFields[irf].Height);
								pageGrid.BindedHeaderRowFields.Add(rowField);
							}

							pageGrid.IndexCellMatrix = grid.Header.IndexCellMatrix;
							pageGrid.TreeCellMatrix = grid.Header.TreeCellMatrix;

							for (int irf = 0; irf < grid.Header.FixedCellMatrixes.Count; irf++)
							{
								pageGrid.FixedCellMatrixs.Add(grid.Header.FixedCellMatrixes[irf]);
							}

							for (int irf = 0; irf < grid.Header.DynamicCellMatrixes.Count; irf++)
							{
								pageGrid.DynamicCellMatrixs.Add(grid.Header.DynamicCellMatrixes[irf]);
							}
							#endregion


							// Every page grid gets the full list of visible rows followed by the
							// footer rows. The beginning and ending indexes below choose which
							// slice of that combined list the page prints.
							for (int iNode = 0; iNode < grid.View.NodesAll.Count; iNode++)
							{
								if (grid.View.NodesAll[iNode].Hide == false)
								{
									pageGrid.Nodes.Add(grid.View.NodesAll[iNode]);
								}
							}

							for (iFooter = 0; iFooter < grid.View.FooterNodes.Count; iFooter++)
							{
								pageGrid.Nodes.Add(grid.View.FooterNodes[iFooter]);
							}

							// 开始记录数据了
							pageGrid.BeginningNodeIndex = pageLineCount * iPage;	// 起始节点

							// pageLineCount * (iPage + 1) - 1 是本页规划的一个结束节点；
							// viewNodes : Footer 区域节点也需要显示的
							// 如果本页法调出了节点的界限，那么结束结点就会进入 Footer 区域
							// 也就可以避免出 Bug 了
							if (pageLineCount * (iPage + 1) - 1 < viewNodes)
							{
								// For example, with 18 rows per page and 42 row slots, page index
								// 1 ends at 35. Page index 2 would plan to end at 53, so it is
								// clamped to 41, the last footer row.
								pageGrid.EndingNodeIndex = pageLineCount * (iPage + 1) - 1;
							}
							else
							{
								pageGrid.EndingNodeIndex = viewNodes - 1;
							}
							pageGrid.GridWidth = gridWidth;
							if (pageGrid.BindedHeaderRowFields.Count > 0)
							{
								// For example, 18 rows with bound headers of 25 and a data row of
								// 20 give 810. With a spacing of 5, a further 90 is added below.
								pageGrid.GridHeight = ((pageGrid.BindedHeaderRowFields.TotalHeight()) + printingSettings.GridDataRowHeight) * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1);
							}
							else
							{
								pageGrid.GridHeight = (printingSettings.GridHeaderRowHeight + printingSettings.GridDataRowHeight) * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1);

							}
							if (printingSettings.PrintRowSpacing)
							{

								pageGrid.GridHeight += (printingSettings.GridDataRowSpacing) * (pageGrid.EndingNodeIndex - pageGrid.BeginningNodeIndex + 1);
							}
							// The grid starts below all the report header rows and page header
							// rows.
							pageGrid.Top = (printingSettings.ReportHeaderRowHeight) * (this.ReportHeaderPrintingDatas.Count) + (printingSettings.PageHeaderRowHeight) * (this.PageHeaderPrintingDatas.Count);

							pageSpan.PageGrids.Add(pageGrid);
							page.Spans.Add(pageSpan);
							// The page is added before PageNumber is set. Assigning through the
							// same reference still updates the stored page.
							queriedPageSettings.Pages.Add(page);

							if (horizontalPages > 1)
							{
								// Once there is more than one page across, labels take the form
								// "vertical - horizontal". For example, the third span of page 2
								// reads "2 - 3".
								page.PageNumber = (iPage + 1) + " - " + (iSpan + 1);
							}
							else
							{
								page.PageNumber = (iPage + 1).ToString();
							}
						}
					}

					// The printing side reads these counts to locate a page by its vertical and
					// horizontal number.
					queriedPageSettings.HorizontalPages = horizontalPages;
					queriedPageSettings.VerticalPages = verticalPages;

					//刷新printingForm的相关控件
					if ((printingForm != null) && !printingForm.IsDisposed)
					{
						// The combo boxes are cleared first so that a recalculation does not leave
						// old page entries behind.
						printingForm.cmbCurrentPage.Items.Clear();
						printingForm.cmbColumns.Items.Clear();

						for (int ipn = 1; ipn <= verticalPages; ipn++)
						{
							printingForm.cmbCurrentPage.Items.Add("第 " + ipn.ToString() + " 页");
						}
						for (int ipn = 1; ipn <= horizontalPages; ipn++)
						{
							printingForm.cmbColumns.Items.Add(ipn.ToString() + " 页");
						}

						// The first entry is selected only when the list has any entries. When
						// verticalPages or horizontalPages is 0, nothing is selected.
						if (printingForm.cmbCurrentPage.Items.Count > 0)
						{
							printingForm.cmbCurrentPage.SelectedIndex = 0;
						}
						if (printingForm.cmbColumns.Items.Count > 0)
						{
							printingForm.cmbColumns.SelectedIndex = 0;
						}
					}

					// The flag is set only after every step has finished. If an exception
					// interrupts the calculation, the next query runs it again from the start.
					pageSettingsQueried = true;
				}
			}
			catch (NullReferenceException ex)
			{
				// Only null-reference failures are caught and reported in a message box. Any other
				// exception passes out of the event handler.
				MessageBox.Show(ex.Message + ":" + ex.StackTrace, "QueryPageSettings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Sends each page to the painter for the current style. A style other than Payroll or
		/// Standard prints nothing on the page.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			if (style == GridPrintingStyle.Payroll)
			{
				PrintPage_Payroll(sender, e);
			}
			if (style == GridPrintingStyle.Standard)
			{
				PrintPage_Standard(sender, e);
			}

		}
		#endregion
	}
}
