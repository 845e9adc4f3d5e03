/*
 * Lays out a Sheet's report header, page header, grid matrix, page footer and report footer onto
 * printed pages and draws them through a PrintDocument, with a preview window, direct printing and
 * a settings dialog. Settings live in two DataSets, read from XML files under CustomSettings and,
 * in the database constructor, from the database; SetStandardPrintingSettingsInstance copies the
 * first settings row and the paper rows into printingSettings. Preview and Print push those
 * settings into printDocument and clear pageSettingsQueried, so the next QueryPageSettings call
 * builds queriedPageSettings once per job: every page with its span, horizontal offset and scales.
 * PrintPage then draws the page picked by currentVerticalPage and currentHorizontalPage, moves
 * them across a row and then down, and clears the flag after the last page. The settings and
 * custom paper forms edit the DataSets, and accepting saves them to file and, when allowed, to the
 * database.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Shared.DataAccess;
using Microsoft.VisualBasic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// One instance serves one Sheet and one named settings record. All layout state (scales, paper
	/// size, page counters, queriedPageSettings) lives in fields shared by QueryPageSettings,
	/// PrintPage, FillPrintingData and the drawing helpers, so two jobs must not run on one
	/// instance at the same time.
	/// </summary>
	public class StandardPrinting : IDisposable
	{
		/// <summary>
		/// File-only constructor: allowSaveToDb stays false, so accepting the settings dialog later
		/// writes only the XML files. Settings are loaded before
		/// SetStandardPrintingSettingsInstance runs, and the print event handlers are wired last.
		/// </summary>
		public StandardPrinting(string printingSettingsName)
		{
			this.PrintingSettingsName = printingSettingsName;
			// These empty DataSets are replaced by the read calls below, which assign whatever
			// ReadXml returns to the same fields.
			this.dataSetPrintingSettings = new DataSet();
			this.dataSetCustomPaperSizes = new DataSet();
			this.printingSettings = new StandardPrintingSettings();
			this.printDocument = new PrintDocument();
			this.ReadPrintingSettingsFromFile();
			this.ReadCustomPaperSizesFromFile();
			// Copies the first row of the settings table and every non-deleted custom paper row
			// into printingSettings. If the XML held no settings row, only the paper sizes are
			// filled, and Preview or Print will open the settings dialog first.
			this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
			// QueryPageSettings is raised before every page, but it builds the layout only on the
			// first call of a job; PrintPage then draws from that layout.
			this.printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.QueryPageSettings);
			this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintPage);
		}

		/// <summary>
		/// Database constructor. On every early return below, printDocument and printingSettings
		/// stay null and no print handlers are wired, so a caller gets a half-built object rather
		/// than an exception.
		/// </summary>
		public StandardPrinting(int printingSettingsIndex, string printingSettingsName, IDbManager dbManager, DbConnectionInfo cnnInfo)
		{
			// A null connection means no database at all; the constructor leaves before any field
			// is set, so allowSaveToDb also stays false.
			if (cnnInfo == null)
			{
				return;
			}
			// The flag is raised before the database type is checked, so it is already true when
			// the type check on the next line rejects the connection.
			this.allowSaveToDb = true;
			// Only MSAccess, Oracle and SqlServer are accepted; any other type shows a warning box
			// and ends construction.
			if (cnnInfo.DatabaseType != DatabaseType.MSAccess && cnnInfo.DatabaseType != DatabaseType.Oracle && cnnInfo.DatabaseType != DatabaseType.SqlServer)
			{
				MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
            // GetDataSet supplies the DataSets that Fundamental.ValidateSchema checks in the
            // Read...FromDb methods before the reads replace them.
            DataAccessStandardPrintingSettings dataAccessStandardPrintingSettings = new DataAccessStandardPrintingSettings();
			this.dataSetPrintingSettings = dataAccessStandardPrintingSettings.GetDataSet();
			this.dataSetCustomPaperSizes = DataAccessCustomPaperSize.GetDataSet();
			this.PrintingSettingsName = printingSettingsName;
			this.PrintingSettingsIndex = printingSettingsIndex;
			this.DbManager = dbManager;
			this.DbConnectionInfo = cnnInfo;
			// The XML file is read first; the database is only consulted when the file gave no
			// settings row. The && on the next line short-circuits, so ReadPrintingSettingsFromDb
			// never runs when the file had a row.
			this.ReadPrintingSettingsFromFile();
			// A failed schema check in ReadPrintingSettingsFromDb ends construction here, before
			// the paper sizes are read.
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count == 0 && !this.ReadPrintingSettingsFromDb())
			{
				return;
			}
			// Custom paper sizes are always read from the database in this constructor, even when
			// the settings came from the file; a failed schema check ends construction.
			if (!this.ReadCustomPaperSizesFromDb())
			{
				return;
			}
			// The XML file is only a fallback for paper sizes: it is read when the database table
			// returned no rows.
			if (this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count == 0)
			{
				this.ReadCustomPaperSizesFromFile();
			}
			// Same order as the file constructor: settings object and document first, then the
			// copy into printingSettings (which needs printDocument's paper list), then the
			// handlers.
			this.printingSettings = new StandardPrintingSettings();
			this.printDocument = new PrintDocument();
			this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
			this.printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.QueryPageSettings);
			this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintPage);
		}

		/// <summary>
		/// Used as the XML file name (PrintingSettingsName + ".xml") and as the key that the accept
		/// handler matches against the PrintingSettingsName column.
		/// </summary>
		internal string PrintingSettingsName
		{
			get
			{
				return this.printingSettingsName;
			}
			set
			{
				this.printingSettingsName = value;
			}
		}

		/// <summary>
		/// Used in the database filter "PrintingSettingsIndex=n" in ReadPrintingSettingsFromDb and
		/// written into newly created settings rows only.
		/// </summary>
		internal int PrintingSettingsIndex
		{
			get
			{
				return this.printingSettingsIndex;
			}
			set
			{
				this.printingSettingsIndex = value;
			}
		}

		internal IDbManager DbManager
		{
			get
			{
				return this.dbManager;
			}
			set
			{
				this.dbManager = value;
			}
		}

		internal DbConnectionInfo DbConnectionInfo
		{
			get
			{
				return this.dbConnectionInfo;
			}
			set
			{
				this.dbConnectionInfo = value;
			}
		}

		public StandardPrintingSettings PrintingSettings
		{
			get
			{
				return this.printingSettings;
			}
		}

		/// <summary>
		/// Must be set before Preview or Print; both show a warning and return when it is null.
		/// QueryPageSettings and FillPrintingData read its grids, field lists and cell matrices
		/// directly.
		/// </summary>
		public Sheet Sheet
		{
			get
			{
				return this.sheet;
			}
			set
			{
				this.sheet = value;
			}
		}

		/// <summary>
		/// Builds the whole page layout on the first call of a job and does nothing on later calls,
		/// because pageSettingsQueried stays true until PrintPage finishes the last page or
		/// Preview, Print or the accept handler clears it. Steps: find blank columns, convert sheet
		/// sizes, measure each grid, size the paper and printable area, count horizontal pages,
		/// pick scales, then emit pages for the report header, the grid content and the report
		/// footer.
		/// </summary>
		private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			try
			{
				if (!this.pageSettingsQueried)
				{
					bool finished = false;
					bool reportHeaderDone = false;
					// Every per-job value is reset here, so a previous job's paper size, scales or
					// page counters never leak into this layout.
					this.paperSizeWidth = 0f;
					this.paperSizeHeight = 0f;
					this.printableWidth = 0f;
					this.printableHeight = 0f;
					float totalGridWidth = 0f;
					float totalGridHeight = 0f;
					float contentWidth = 0f;
					float contentHeight = 0f;
					int horizontalPages = 0;
					int verticalPages = 0;
					float maxGridHeaderHeight = 0f;
					this.horizontalScale = 1f;
					this.verticalScale = 1f;
					this.verticalScaleReportHeader = 1f;
					this.verticalScaleReportFooter = 1f;
					this.currentHorizontalPage = 1;
					// The first vertical page follows the print range. With SomePages it starts at
					// FromPage, so PrintPage's page index begins at that row; the horizontal
					// counter always starts at 1.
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
					// A fresh QueriedPageSettings per job, so pages, blank columns and grid infos
					// from an earlier layout are dropped.
					this.queriedPageSettings = new QueriedPageSettings();
					// Blank-column detection runs only when both PrintBlankColumn and PrintZero
					// are off. A column is blank when no visible node holds a value that is
					// non-null and either non-numeric in type, not numeric text, or not zero.
					// Example: a Decimal column holding 0, null and 0 is blank; one holding 0 and
					// 5 is not.
					if (!this.printingSettings.PrintBlankColumn && !this.printingSettings.PrintZero)
					{
						for (int i = 0; i < this.sheet.GridLayoutPanelColumnFields.Count; i++)
						{
							for (int j = 0; j < this.sheet.GridLayoutPanelRowFields.Count; j++)
							{
								// Layout cells without a grid are skipped; the grid matrix may
								// have holes.
								if (this.sheet.Grids[i, j] == null)
								{
									continue;
								}
								// Fixed header k matches node span k, and field l matches position
								// l within that span.
								for (int k = 0; k < this.sheet.Grids[i, j].Header.FixedColumnHeaders.Count; k++)
								{
									for (int l = 0; l < this.sheet.Grids[i, j].Header.FixedColumnHeaders[k].Fields.Count; l++)
									{
										bool blank = true;
										// Hidden fields are never recorded as blank; their width
										// is already zero in every width calculation.
										if (this.sheet.Grids[i, j].Header.FixedColumnHeaders[k].Fields[l].Hide)
										{
											blank = false;
										}
										else
										{
											for (int m = 0; m < this.sheet.Grids[i, j].View.NodesAll.Count; m++)
											{
												// The condition mirrors the blank rule: any visible
												// node with a printable value ends the scan for this
												// field at once through the break.
												if (!this.sheet.Grids[i, j].View.NodesAll[m].Hide && this.sheet.Grids[i, j].View.NodesAll[m].Spans[k][l].Value != null && ((this.sheet.Grids[i, j].View.NodesAll[m].Spans[k][l].ColumnField.DataType != ControlDataType.Decimal && this.sheet.Grids[i, j].View.NodesAll[m].Spans[k][l].ColumnField.DataType != ControlDataType.Integer) || !Information.IsNumeric(this.sheet.Grids[i, j].View.NodesAll[m].Spans[k][l].Value.ToString()) || Convert.ToDecimal(this.sheet.Grids[i, j].View.NodesAll[m].Spans[k][l].Value) != 0m))
												{
													blank = false;
													break;
												}
											}
											// Each blank field is stored by grid cell, zone,
											// header index and field index; FillPrintingData and
											// the width sum below look it up by these same five
											// values.
											if (blank)
											{
												QueriedPageSettings.BlankColumnInfo blankColumnInfo = new QueriedPageSettings.BlankColumnInfo();
												blankColumnInfo.GridColumnIndex = i;
												blankColumnInfo.GridRowIndex = j;
												blankColumnInfo.Zone = BlankColumnZone.FixedList;
												blankColumnInfo.ZoneIndex = k;
												blankColumnInfo.FieldIndex = l;
												this.queriedPageSettings.BlankColumnInfos.Add(blankColumnInfo);
											}
										}
									}
								}
								// Dynamic headers follow the fixed ones in a node's span list, so
								// dynamic header n maps to span fixedHeaderCount + n. Example:
								// with 2 fixed headers, dynamic header 0 reads span 2.
								int fixedHeaderCount = this.sheet.Grids[i, j].Header.FixedColumnHeaders.Count;
								for (int n = 0; n < this.sheet.Grids[i, j].Header.DynamicColumnHeaders.Count; n++)
								{
									int spanIndex = fixedHeaderCount + n;
									for (int dynamicFieldIndex = 0; dynamicFieldIndex < this.sheet.Grids[i, j].Header.DynamicColumnHeaders[n].Fields.Count; dynamicFieldIndex++)
									{
										bool dynamicBlank = true;
										if (this.sheet.Grids[i, j].Header.DynamicColumnHeaders[n].Fields[dynamicFieldIndex].Hide)
										{
											dynamicBlank = false;
										}
										else
										{
											for (int nodeIndex = 0; nodeIndex < this.sheet.Grids[i, j].View.NodesAll.Count; nodeIndex++)
											{
												// Same printable-value test as for fixed fields,
												// applied to the shifted span index.
												if (!this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Hide && this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Spans[spanIndex][dynamicFieldIndex].Value != null && ((this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Spans[spanIndex][dynamicFieldIndex].ColumnField.DataType != ControlDataType.Decimal && this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Spans[spanIndex][dynamicFieldIndex].ColumnField.DataType != ControlDataType.Integer) || !Information.IsNumeric(this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Spans[spanIndex][dynamicFieldIndex].Value.ToString()) || Convert.ToDecimal(this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Spans[spanIndex][dynamicFieldIndex].Value) != 0m))
												{
													dynamicBlank = false;
													break;
												}
											}
											if (dynamicBlank)
											{
												QueriedPageSettings.BlankColumnInfo blankColumnInfo = new QueriedPageSettings.BlankColumnInfo();
												blankColumnInfo.GridColumnIndex = i;
												blankColumnInfo.GridRowIndex = j;
												blankColumnInfo.Zone = BlankColumnZone.DynamicList;
												blankColumnInfo.ZoneIndex = n;
												blankColumnInfo.FieldIndex = dynamicFieldIndex;
												this.queriedPageSettings.BlankColumnInfos.Add(blankColumnInfo);
											}
										}
									}
								}
							}
						}
					}
					// The sheet's column header fields become ColumnFields, the horizontal grid
					// used by the report and page header and footer cell matrices. Hidden columns
					// get width 0, so FieldLeft offsets skip them.
					for (int index = 0; index < this.sheet.ColumnHeaderFields.Count; index++)
					{
						QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
						if (this.sheet.ColumnHeaderFields[index].Hide)
						{
							columnField.Width = 0f;
						}
						else
						{
							columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.ColumnHeaderFields[index].Width);
						}
						this.queriedPageSettings.ColumnFields.Add(columnField);
					}
					// One entry per layout column of the grid panel; PrintPage uses the count of
					// these to size its per-page column maxima.
					for (int index = 0; index < this.sheet.GridLayoutPanelColumnFields.Count; index++)
					{
						QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
						if (this.sheet.GridLayoutPanelColumnFields[index].Hide)
						{
							columnField.Width = 0f;
						}
						else
						{
							columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.GridLayoutPanelColumnFields[index].Width);
						}
						this.queriedPageSettings.GridColumnFields.Add(columnField);
					}
					// Page header rows, converted the same way; a hidden row gets height 0 and so
					// takes no vertical space.
					for (int index = 0; index < this.sheet.PageHeaderRowHeaderFields.Count; index++)
					{
						QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
						if (this.sheet.PageHeaderRowHeaderFields[index].Hide)
						{
							rowField.Height = 0f;
						}
						else
						{
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.PageHeaderRowHeaderFields[index].Height);
						}
						this.queriedPageSettings.PageHeaderRowFields.Add(rowField);
					}
					// Page footer rows; their total height is reserved on every content page.
					for (int index = 0; index < this.sheet.PageFooterRowHeaderFields.Count; index++)
					{
						QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
						if (this.sheet.PageFooterRowHeaderFields[index].Hide)
						{
							rowField.Height = 0f;
						}
						else
						{
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.PageFooterRowHeaderFields[index].Height);
						}
						this.queriedPageSettings.PageFooterRowFields.Add(rowField);
					}
					// Report header rows; their total decides whether the report header shares the
					// first content page or needs its own page.
					for (int index = 0; index < this.sheet.ReportHeaderRowHeaderFields.Count; index++)
					{
						QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
						if (this.sheet.ReportHeaderRowHeaderFields[index].Hide)
						{
							rowField.Height = 0f;
						}
						else
						{
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.ReportHeaderRowHeaderFields[index].Height);
						}
						this.queriedPageSettings.ReportHeaderRowFields.Add(rowField);
					}
					// Report footer rows; their total decides whether the footer fits under the
					// last content page.
					for (int index = 0; index < this.sheet.ReportFooterRowHeaderFields.Count; index++)
					{
						QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
						if (this.sheet.ReportFooterRowHeaderFields[index].Hide)
						{
							rowField.Height = 0f;
						}
						else
						{
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.ReportFooterRowHeaderFields[index].Height);
						}
						this.queriedPageSettings.ReportFooterRowFields.Add(rowField);
					}
					// One entry per layout row of the grid panel, used by PrintPage for its
					// per-page row maxima.
					for (int index = 0; index < this.sheet.GridLayoutPanelRowFields.Count; index++)
					{
						QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
						if (this.sheet.GridLayoutPanelRowFields[index].Hide)
						{
							rowField.Height = 0f;
						}
						else
						{
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.GridLayoutPanelRowFields[index].Height);
						}
						this.queriedPageSettings.GridRowFields.Add(rowField);
					}
					// Both jagged arrays are indexed [gridColumn][gridRow] and hold each grid's
					// full width and height in converted units, or 0 where the layout cell has no
					// grid.
					float[][] gridWidths = new float[this.sheet.GridLayoutPanelColumnFields.Count][];
					for (int index = 0; index < gridWidths.Length; index++)
					{
						gridWidths[index] = new float[this.sheet.GridLayoutPanelRowFields.Count];
					}
					float[][] gridHeights = new float[this.sheet.GridLayoutPanelColumnFields.Count][];
					for (int index = 0; index < gridHeights.Length; index++)
					{
						gridHeights[index] = new float[this.sheet.GridLayoutPanelRowFields.Count];
					}
					// Measures every grid at its full, unpaged size. Only existing grids get a
					// GridInfo; the paging loop reads GridInfos[column, row] and treats null as no
					// grid.
					for (int gridColumn = 0; gridColumn < this.sheet.GridLayoutPanelColumnFields.Count; gridColumn++)
					{
						for (int gridRow = 0; gridRow < this.sheet.GridLayoutPanelRowFields.Count; gridRow++)
						{
							if (this.sheet.Grids[gridColumn, gridRow] == null)
							{
								gridWidths[gridColumn][gridRow] = 0f;
								gridHeights[gridColumn][gridRow] = 0f;
							}
							else
							{
								QueriedPageSettings.GridInfo gridInfo = new QueriedPageSettings.GridInfo();
								gridInfo.GridColumnIndex = gridColumn;
								gridInfo.GridRowIndex = gridRow;
								this.queriedPageSettings.GridInfos.Add(gridInfo);
								float gridWidth = 0f;
								float gridHeight = 0f;
								float widthSum = 0f;
								float heightSum = 0f;

                                // widthSum collects raw field widths of the index, tree, fixed and
                                // dynamic column headers before a single conversion at the end.
                                if (this.sheet.Grids[gridColumn, gridRow].Header.IndexColumnHeader != null)
                                {
                                    widthSum += this.sheet.Grids[gridColumn, gridRow].Header.IndexColumnHeader.Fields.TotalFieldWidth();
                                }
								if (this.sheet.Grids[gridColumn, gridRow].Header.TreeColumnHeader != null)
								{
									widthSum += this.sheet.Grids[gridColumn, gridRow].Header.TreeColumnHeader.Fields.TotalFieldWidth();
								}

                                if (this.sheet.Grids[gridColumn, gridRow].Header.FixedColumnHeaders != null)
                                {
                                    for (int headerIndex = 0; headerIndex < this.sheet.Grids[gridColumn, gridRow].Header.FixedColumnHeaders.Count; headerIndex++)
                                    {
                                        widthSum += this.sheet.Grids[gridColumn, gridRow].Header.FixedColumnHeaders[headerIndex].Fields.TotalFieldWidth();
                                    }
                                }

                                if (this.sheet.Grids[gridColumn, gridRow].Header.DynamicColumnHeaders != null)
                                {
                                    for (int headerIndex = 0; headerIndex < this.sheet.Grids[gridColumn, gridRow].Header.DynamicColumnHeaders.Count; headerIndex++)
                                    {
                                        widthSum += this.sheet.Grids[gridColumn, gridRow].Header.DynamicColumnHeaders[headerIndex].Fields.TotalFieldWidth();
                                    }
                                }

                                // Blank columns of this grid are subtracted again, using the same
                                // raw width they were added with, so a grid with a 120-wide blank
                                // field loses exactly 120 before conversion.
                                for (int blankIndex = 0; blankIndex < this.queriedPageSettings.BlankColumnInfos.Count; blankIndex++)
								{
									if (this.queriedPageSettings.BlankColumnInfos[blankIndex].GridColumnIndex == gridColumn && this.queriedPageSettings.BlankColumnInfos[blankIndex].GridRowIndex == gridRow)
									{
										if (this.queriedPageSettings.BlankColumnInfos[blankIndex].Zone == BlankColumnZone.FixedList)
										{
											int zoneIndex = this.queriedPageSettings.BlankColumnInfos[blankIndex].ZoneIndex;
											int fieldIndex = this.queriedPageSettings.BlankColumnInfos[blankIndex].FieldIndex;
											widthSum -= this.sheet.Grids[gridColumn, gridRow].Header.FixedColumnHeaders[zoneIndex].Fields[fieldIndex].Width;
										}
										if (this.queriedPageSettings.BlankColumnInfos[blankIndex].Zone == BlankColumnZone.DynamicList)
										{
											int zoneIndex = this.queriedPageSettings.BlankColumnInfos[blankIndex].ZoneIndex;
											int fieldIndex = this.queriedPageSettings.BlankColumnInfos[blankIndex].FieldIndex;
											widthSum -= this.sheet.Grids[gridColumn, gridRow].Header.DynamicColumnHeaders[zoneIndex].Fields[fieldIndex].Width;
										}
									}
								}

								// The header row height is added to the grid height, and the
								// tallest converted header across all grids is kept for the
								// minimum page height check.
								if (this.sheet.Grids[gridColumn, gridRow].Header.RowHeaderFields != null)
								{
									heightSum += this.sheet.Grids[gridColumn, gridRow].Header.RowHeaderFields.TotalFieldHeight();
									if (Fundamental.DisplayToCentiinch(this.sheet.Grids[gridColumn, gridRow].Header.RowHeaderFields.TotalFieldHeight()) > maxGridHeaderHeight)
									{
										maxGridHeaderHeight = Fundamental.DisplayToCentiinch(this.sheet.Grids[gridColumn, gridRow].Header.RowHeaderFields.TotalFieldHeight());
									}
								}
								// Each visible node adds one row: the height of the first node row
								// header field when the grid has one, otherwise NodeHeight. Hidden
								// nodes take no space.
								for (int nodeIndex = 0; nodeIndex < this.sheet.Grids[gridColumn, gridRow].View.NodesAll.Count; nodeIndex++)
								{
									if (!this.sheet.Grids[gridColumn, gridRow].View.NodesAll[nodeIndex].Hide)
									{
										if (this.sheet.Grids[gridColumn, gridRow].NodeRowHeaderFields.Count > 0)
										{
											heightSum += this.sheet.Grids[gridColumn, gridRow].NodeRowHeaderFields[0].Height;
										}
										else
										{
											heightSum += this.sheet.Grids[gridColumn, gridRow].NodeHeight;
										}
									}
								}
								// Conversion happens once per grid, after all raw widths and
								// heights are summed.
								gridWidth = Fundamental.DisplayToCentiinch(widthSum);
								gridHeight = Fundamental.DisplayToCentiinch(heightSum);
								gridWidths[gridColumn][gridRow] = gridWidth;
								gridHeights[gridColumn][gridRow] = gridHeight;
							}
						}
					}
					// Each layout column is as wide as its widest grid, and each layout row as
					// tall as its tallest grid. Example: grids of width 300 and 450 in column 0
					// give maxGridWidth[0] = 450. These maxima position grids and seed PageGrid
					// sizes in FillPrintingData.
					this.maxGridWidth = new float[this.sheet.GridLayoutPanelColumnFields.Count];
					for (int gridColumn = 0; gridColumn < this.sheet.GridLayoutPanelColumnFields.Count; gridColumn++)
					{
						float maxWidth = 0f;
						for (int gridRow = 0; gridRow < this.sheet.GridLayoutPanelRowFields.Count; gridRow++)
						{
							if (gridWidths[gridColumn][gridRow] > maxWidth)
							{
								maxWidth = gridWidths[gridColumn][gridRow];
							}
						}
						this.maxGridWidth[gridColumn] = maxWidth;
					}
					this.maxGridHeight = new float[this.sheet.GridLayoutPanelRowFields.Count];
					for (int gridRow = 0; gridRow < this.sheet.GridLayoutPanelRowFields.Count; gridRow++)
					{
						float maxHeight = 0f;
						for (int gridColumn = 0; gridColumn < this.sheet.GridLayoutPanelColumnFields.Count; gridColumn++)
						{
							if (gridHeights[gridColumn][gridRow] > maxHeight)
							{
								maxHeight = gridHeights[gridColumn][gridRow];
							}
						}
						this.maxGridHeight[gridRow] = maxHeight;
					}
					// totalGridHeight, the sum of all row maxima, is used by the one-page vertical
					// layout to place the page footer.
					for (int index = 0; index < this.maxGridWidth.Length; index++)
					{
						totalGridWidth += this.maxGridWidth[index];
					}
					for (int index = 0; index < this.maxGridHeight.Length; index++)
					{
						totalGridHeight += this.maxGridHeight[index];
					}
					if (this.printingSettings.PrintPageNumber)
					{
						this.queriedPageSettings.PrintPageNumber = true;
					}
					else
					{
						this.queriedPageSettings.PrintPageNumber = false;
					}
					// Page number location and band height are copied so PrintPage reads them from
					// the layout rather than from printingSettings.
					this.queriedPageSettings.PageNumberLocation = this.printingSettings.PageNumberLocation;
					this.queriedPageSettings.PageNumberHeight = this.printingSettings.PageNumberHeight;
					// In landscape the paper's stored Height becomes the page width and its Width
					// the page height, LeftMargin takes Margins.Top and TopMargin takes
					// Margins.Right, and printable width subtracts the top and bottom margins.
					// Example: an 850 × 1100 paper with all margins 100 gives a page 1100 wide and
					// a printable width of 900.
					if (this.printingSettings.Landscape)
					{
						this.queriedPageSettings.LeftMargin = this.printingSettings.Margins.Top;
						this.queriedPageSettings.TopMargin = this.printingSettings.Margins.Right;
						// If the chosen paper size is null, both paper dimensions stay at the 0
						// set at the start of this method.
						if (this.printingSettings.UsingPrinterPaperSize)
						{
							if (this.printingSettings.PrinterPaperSize != null)
							{
								this.paperSizeWidth = this.printingSettings.PrinterPaperSize.Height;
								this.paperSizeHeight = this.printingSettings.PrinterPaperSize.Width;
							}
						}
						else
						{
							if (this.printingSettings.CustomPaperSize != null)
							{
								this.paperSizeWidth = this.printingSettings.CustomPaperSize.Height;
								this.paperSizeHeight = this.printingSettings.CustomPaperSize.Width;
							}
						}
						this.printableWidth = this.paperSizeWidth - this.printingSettings.Margins.Top - this.printingSettings.Margins.Bottom;
						this.printableHeight = this.paperSizeHeight - this.printingSettings.Margins.Right - this.printingSettings.Margins.Left;
					}
					else
					{
						// Portrait uses the margins and paper dimensions as stored. Example: 827 ×
						// 1169 with margins of 100 gives a printable area of 627 × 969.
						this.queriedPageSettings.LeftMargin = this.printingSettings.Margins.Left;
						this.queriedPageSettings.TopMargin = this.printingSettings.Margins.Top;
						if (this.printingSettings.UsingPrinterPaperSize)
						{
							if (this.printingSettings.PrinterPaperSize != null)
							{
								this.paperSizeWidth = this.printingSettings.PrinterPaperSize.Width;
								this.paperSizeHeight = this.printingSettings.PrinterPaperSize.Height;
							}
						}
						else
						{
							if (this.printingSettings.CustomPaperSize != null)
							{
								this.paperSizeWidth = this.printingSettings.CustomPaperSize.Width;
								this.paperSizeHeight = this.printingSettings.CustomPaperSize.Height;
							}
						}
						this.printableWidth = this.paperSizeWidth - this.printingSettings.Margins.Left - this.printingSettings.Margins.Right;
						this.printableHeight = this.paperSizeHeight - this.printingSettings.Margins.Top - this.printingSettings.Margins.Bottom;
					}
					// The page number band is taken off the bottom of the printable height;
					// PrintPage draws the number at TopMargin + printableHeight, which is inside
					// this band.
					if (this.printingSettings.PrintPageNumber)
					{
						this.printableHeight -= this.printingSettings.PageNumberHeight;
					}
					// Content width is the sum of the column maxima, raised to at least the total
					// of the sheet's column header fields so header and footer cell matrices
					// always fit.
					for (int index = 0; index < this.maxGridWidth.Length; index++)
					{
						contentWidth += this.maxGridWidth[index];
					}
					if ((double)contentWidth < this.queriedPageSettings.ColumnFields.TotalFieldWidth())
					{
						contentWidth = this.queriedPageSettings.ColumnFields.TotalFieldWidth();
					}
					// Horizontal page count. Scaling to one page always gives 1. Otherwise, for
					// wider content: 1 + ceil((contentWidth − paperSizeWidth + LeftMargin) /
					// paperSizeWidth). Example: contentWidth 2000, paper 850, left margin 100
					// gives 1 + ceil(1250 / 850) = 3 pages.
					if (this.printingSettings.HorizonalScaleToOnePage)
					{
						horizontalPages = 1;
					}
					else if ((double)contentWidth > this.printableWidth)
					{
						horizontalPages = 1 + (int)Math.Ceiling((double)((contentWidth - this.paperSizeWidth + this.queriedPageSettings.LeftMargin) / this.paperSizeWidth));
					}
					else
					{
						horizontalPages = 1;
					}
					// ColumnFields are stretched so the header and footer grid spans the full
					// content width. Example: header columns totalling 600 under grids 900 wide
					// give a ratio of 1.5, and each header column grows by half.
					float widthRatio = contentWidth / (float)this.queriedPageSettings.ColumnFields.TotalFieldWidth();
					for (int index = 0; index < this.queriedPageSettings.ColumnFields.Count; index++)
					{
						this.queriedPageSettings.ColumnFields[index].Width = this.queriedPageSettings.ColumnFields[index].Width * widthRatio;
					}
					// Horizontal scale shrinks content only when it is wider than the printable
					// width. Example: 900 printable over 1200 content gives 0.75; it never grows
					// content above 1.
					if (this.printingSettings.HorizonalScaleToOnePage)
					{
						if (this.printableWidth < (double)contentWidth)
						{
							this.horizontalScale = this.printableWidth / contentWidth;
						}
						else
						{
							this.horizontalScale = 1f;
						}
					}
					// For one-page vertical scaling, the height adds the report header and footer
					// only when they share the content page, plus the page header, every grid row
					// and the page footer. Example: 1292 of content on a 969 printable height
					// gives a scale of 0.75.
					if (this.printingSettings.VerticalScaleToOnePage)
					{
						if (!this.printingSettings.InsertPageBreakAfterReportHeader)
						{
							contentHeight += (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight();
						}
						contentHeight += (float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight();
						for (int index = 0; index < this.maxGridHeight.Length; index++)
						{
							contentHeight += this.maxGridHeight[index];
						}
						contentHeight += (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight();
						if (!this.printingSettings.InsertPageBreakBeforeReportFooter)
						{
							contentHeight += (float)this.queriedPageSettings.ReportFooterRowFields.TotalHeight();
						}
						if (this.printableHeight < (double)contentHeight)
						{
							this.verticalScale = this.printableHeight / contentHeight;
						}
						else
						{
							this.verticalScale = 1f;
						}
					}
					// Without vertical scaling a page must at least hold the shared report header,
					// page header, tallest grid header, page footer and shared report footer. If
					// not, a warning is shown and e.Cancel stops the job; pageSettingsQueried
					// stays false, so the next job checks again.
					if (!this.printingSettings.VerticalScaleToOnePage)
					{
						float minimumHeight = 0f;
						if (!this.printingSettings.InsertPageBreakAfterReportHeader)
						{
							minimumHeight += (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight();
						}
						minimumHeight += (float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight();
						minimumHeight += maxGridHeaderHeight;
						minimumHeight += (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight();
						if (!this.printingSettings.InsertPageBreakBeforeReportFooter)
						{
							minimumHeight += (float)this.queriedPageSettings.ReportFooterRowFields.TotalHeight();
						}
						if ((double)minimumHeight > this.printableHeight)
						{
							MessageBox.Show("纸张的高度不足以打印一份完整的数据，请重新设置！", "StandardPrinting.QueryPageSettings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							e.Cancel = true;
							return;
						}
					}
					// A separate report header page is emitted once per horizontal page, so a wide
					// header is split across the same offsets as the content. verticalPages grows
					// only once, after the whole row.
					if (this.printingSettings.InsertPageBreakAfterReportHeader)
					{
						for (int pageIndex = 0; pageIndex < horizontalPages; pageIndex++)
						{
							QueriedPageSettings.Page page = new QueriedPageSettings.Page();
							page.HorizontalOffset = this.paperSizeWidth * pageIndex;
							QueriedPageSettings.Page.Span span = new QueriedPageSettings.Page.Span();
							span.ReportHeader.CellMatrix = this.sheet.reportHeader;
							// A report header taller than the printable area gets its own scale so
							// it fits on the page; otherwise it uses the content scale.
							if ((double)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight() > this.printableHeight)
							{
								this.verticalScaleReportHeader = this.printableHeight / (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight();
							}
							else
							{
								this.verticalScaleReportHeader = this.verticalScale;
							}
							span.ReportHeader.Visible = true;
							page.Spans.Add(span);
							this.queriedPageSettings.Pages.Add(page);
							if (horizontalPages > 1)
							{
								// The sum is evaluated left to right, so verticalPages + 1 is
								// added before the string is appended. Example: verticalPages 0 on
								// the second of two horizontal pages gives "1 - 2".
								page.PageNumber = verticalPages + 1 + " - " + (pageIndex + 1);
							}
							else
							{
								page.PageNumber = (verticalPages + 1).ToString();
							}
						}
						verticalPages++;
						reportHeaderDone = true;
					}
					// One-page vertical layout: each horizontal page holds every node of every
					// grid, and all tops are the unscaled heights multiplied by verticalScale.
					if (this.printingSettings.VerticalScaleToOnePage)
					{
						for (int pageIndex = 0; pageIndex < horizontalPages; pageIndex++)
						{
							QueriedPageSettings.Page contentPage = new QueriedPageSettings.Page();
							contentPage.HorizontalOffset = this.paperSizeWidth * pageIndex;
							QueriedPageSettings.Page.Span contentSpan = new QueriedPageSettings.Page.Span();
							// FillPrintingData copies the sheet's cell matrices and builds one
							// PageGrid per existing grid in this span; it needs maxGridWidth,
							// maxGridHeight and BlankColumnInfos already computed.
							this.FillPrintingData(contentSpan);
							contentSpan.PageHeader.Visible = true;
							contentSpan.PageFooter.Visible = true;
							if (this.printingSettings.InsertPageBreakAfterReportHeader)
							{
								contentSpan.ReportHeader.Visible = false;
								contentSpan.PageHeader.Top = 0f;
							}
							else
							{
								contentSpan.ReportHeader.Visible = true;
								// With the report header on the same page, the page header starts
								// below the scaled report header height.
								contentSpan.PageHeader.Top = (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight() * this.verticalScale;
							}
							// The page footer sits below the page header and all grid rows
							// together, scaled as one block.
							contentSpan.PageFooter.Top = contentSpan.PageHeader.Top + ((float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight() + totalGridHeight) * this.verticalScale;
							if (this.printingSettings.InsertPageBreakBeforeReportFooter)
							{
								contentSpan.ReportFooter.Visible = false;
							}
							else
							{
								contentSpan.ReportFooter.Visible = true;
								contentSpan.ReportFooter.Top = contentSpan.PageFooter.Top + (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight() * this.verticalScale;
							}
							// Each grid's Top is the bottom of the page header plus the scaled
							// heights of the layout rows above it, and its Left is the sum of the
							// scaled column maxima to its left. Example: row maxima {200, 300}, a
							// page header of 50, a scale of 1 and a header top of 0 put a row 1
							// grid at 250.
							for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
							{
								contentSpan.PageGrids[gridIndex].Visible = true;
								contentSpan.PageGrids[gridIndex].Top = contentSpan.PageHeader.Top + (float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight() * this.verticalScale;
								for (int rowIndex = 0; rowIndex < contentSpan.PageGrids[gridIndex].RowIndex; rowIndex++)
								{
									contentSpan.PageGrids[gridIndex].Top += this.maxGridHeight[rowIndex] * this.verticalScale;
								}
								contentSpan.PageGrids[gridIndex].Left = 0f;
                                for (int columnIndex = 0; columnIndex < contentSpan.PageGrids[gridIndex].ColumnIndex; columnIndex++)
                                {
                                    contentSpan.PageGrids[gridIndex].Left += this.maxGridWidth[columnIndex] * this.horizontalScale;
                                }
								// All visible nodes go on this page; with no nodes EndingNodeIndex
								// is −1, so PrintPage's node loop draws nothing.
								contentSpan.PageGrids[gridIndex].BeginningNodeIndex = 0;
								contentSpan.PageGrids[gridIndex].EndingNodeIndex = contentSpan.PageGrids[gridIndex].Nodes.Count - 1;
							}
							contentPage.Spans.Add(contentSpan);
							this.queriedPageSettings.Pages.Add(contentPage);
							if (horizontalPages > 1)
							{
								contentPage.PageNumber = verticalPages + 1 + " - " + (pageIndex + 1);
							}
							else
							{
								contentPage.PageNumber = (verticalPages + 1).ToString();
							}
							// verticalPages counts rows of pages and is raised once, on the last
							// horizontal page of the row.
							if (pageIndex == horizontalPages - 1)
							{
								verticalPages++;
							}
						}
					}
					else
					{
						// Paged layout: nodes of each grid are split over as many page rows as
						// needed, and each grid header repeats on every page.
						float usedHeight = 0f;
						// A report header that alone exceeds the printable height gets its own
						// scaled page row; reportHeaderDone then keeps it off the first content
						// page.
						if (!reportHeaderDone && (double)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight() > this.printableHeight)
						{
							this.verticalScaleReportHeader = this.printableHeight / (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight();
							for (int pageIndex = 0; pageIndex < horizontalPages; pageIndex++)
							{
								QueriedPageSettings.Page reportHeaderPage = new QueriedPageSettings.Page();
								reportHeaderPage.HorizontalOffset = this.paperSizeWidth * pageIndex;
								QueriedPageSettings.Page.Span reportHeaderSpan = new QueriedPageSettings.Page.Span();
								reportHeaderSpan.ReportHeader.CellMatrix = this.sheet.reportHeader;
								reportHeaderPage.Spans.Add(reportHeaderSpan);
								this.queriedPageSettings.Pages.Add(reportHeaderPage);
								if (horizontalPages > 1)
								{
									reportHeaderPage.PageNumber = verticalPages + 1 + " - " + (pageIndex + 1);
								}
								else
								{
									reportHeaderPage.PageNumber = (verticalPages + 1).ToString();
								}
							}
							verticalPages++;
							reportHeaderDone = true;
						}
						// Each pass of this loop emits one row of horizontal pages and ends once
						// every GridInfo is Finished.
						while (!finished)
						{
							// Every horizontal page in a row repeats the same vertical split.
							// Progress (FilledNodeIndex, Finished, reportHeaderDone) is committed
							// only on the last horizontal page, so all pages of a row cover the
							// same nodes.
							for (int pageIndex = 0; pageIndex < horizontalPages; pageIndex++)
							{
								// Only the first content row starts below the report header; later
								// rows start at the top of the printable area.
								if (!reportHeaderDone)
								{
									usedHeight = (float)this.queriedPageSettings.ReportHeaderRowFields.TotalHeight();
								}
								else
								{
									usedHeight = 0f;
								}
								QueriedPageSettings.Page contentPage = new QueriedPageSettings.Page();
								contentPage.HorizontalOffset = this.paperSizeWidth * pageIndex;
								QueriedPageSettings.Page.Span contentSpan = new QueriedPageSettings.Page.Span();
								this.FillPrintingData(contentSpan);
								contentSpan.PageHeader.Visible = true;
								contentSpan.PageFooter.Visible = true;
								if (reportHeaderDone)
								{
									contentSpan.ReportHeader.Visible = false;
									contentSpan.PageHeader.Top = 0f;
								}
								else
								{
									contentSpan.ReportHeader.Visible = true;
									contentSpan.PageHeader.Top = usedHeight;
									if (pageIndex == horizontalPages - 1)
									{
										reportHeaderDone = true;
									}
								}
								// Page header and page footer heights are reserved before any grid
								// is placed, so nodes stop early enough to leave room for the
								// footer.
								usedHeight += (float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight();
								usedHeight += (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight();
								// Grid Left depends only on the column maxima and horizontal
								// scale, so it is set before the vertical split.
								for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
								{
									contentSpan.PageGrids[gridIndex].Left = 0f;
									for (int columnIndex = 0; columnIndex < contentSpan.PageGrids[gridIndex].ColumnIndex; columnIndex++)
									{
										contentSpan.PageGrids[gridIndex].Left += this.maxGridWidth[columnIndex] * this.horizontalScale;
									}
								}
								// FinishedInPage is cleared per page because an earlier page of
								// the same row may have set it without the grid being committed as
								// Finished.
								for (int infoIndex = 0; infoIndex < this.queriedPageSettings.GridInfos.Count; infoIndex++)
								{
									this.queriedPageSettings.GridInfos[infoIndex].FinishedInPage = false;
								}
								bool pageFull = false;
								float rowHeight = 0f;
								float[] rowHeights = new float[this.sheet.GridLayoutPanelRowFields.Count];
								// Layout rows are filled top to bottom; once any grid fills the
								// page, the rows below wait for the next page row.
								for (int gridRow = 0; gridRow < this.sheet.GridLayoutPanelRowFields.Count; gridRow++)
								{
									if (pageFull)
									{
										break;
									}
									rowHeight = 0f;
									for (int gridColumn = 0; gridColumn < this.sheet.GridLayoutPanelColumnFields.Count; gridColumn++)
									{
										// Only existing grids with nodes still to print are
										// placed; GridInfos[column, row] is null where the layout
										// cell has no grid.
										if (this.queriedPageSettings.GridInfos[gridColumn, gridRow] != null && !this.queriedPageSettings.GridInfos[gridColumn, gridRow].Finished && !this.queriedPageSettings.GridInfos[gridColumn, gridRow].FinishedInPage)
										{
											contentSpan.PageGrids[gridColumn, gridRow].Visible = true;
											// Printing resumes one node past the last node
											// committed on the previous page row.
											contentSpan.PageGrids[gridColumn, gridRow].BeginningNodeIndex = this.queriedPageSettings.GridInfos[gridColumn, gridRow].FilledNodeIndex + 1;
											// gridBottom starts below this grid's header rows,
											// measured from the height already used on the page.
											float gridBottom = usedHeight + (float)contentSpan.PageGrids[gridColumn, gridRow].BindedHeaderRowFields.TotalHeight();
											if (contentSpan.PageGrids[gridColumn, gridRow].Nodes.Count > 0)
											{
												for (int nodeIndex = contentSpan.PageGrids[gridColumn, gridRow].BeginningNodeIndex; nodeIndex < contentSpan.PageGrids[gridColumn, gridRow].Nodes.Count; nodeIndex++)
												{
													// A node that would cross the printable height ends
													// this grid's slice before it. Example: printable
													// 969, used 150, header 40 and rows of 25 start at
													// 190; 31 nodes fit (bottom 965) and the 32nd stops
													// the page.
													if ((double)(gridBottom + (float)contentSpan.PageGrids[gridColumn, gridRow].ViewNodeRowField.Height) > this.printableHeight)
													{
														// The stopping node is committed only on the last
														// horizontal page, so the next page row resumes
														// there for every horizontal offset.
														if (pageIndex == horizontalPages - 1)
														{
															this.queriedPageSettings.GridInfos[gridColumn, gridRow].FilledNodeIndex = nodeIndex - 1;
														}
														contentSpan.PageGrids[gridColumn, gridRow].EndingNodeIndex = nodeIndex - 1;
														pageFull = true;
														// rowHeight keeps the tallest grid in this layout
														// row; a shorter grid never lowers it.
														if ((double)(gridBottom - usedHeight) <= (double)rowHeight)
														{
															break;
														}
														rowHeight = gridBottom - usedHeight;
														break;
													}
													else
													{
														gridBottom += (float)contentSpan.PageGrids[gridColumn, gridRow].ViewNodeRowField.Height;
														// The last node ends the grid on this page; Finished
														// is committed only on the last horizontal page, and
														// only this branch records the row height used to
														// stack the next layout row.
														if (nodeIndex == contentSpan.PageGrids[gridColumn, gridRow].Nodes.Count - 1)
														{
															this.queriedPageSettings.GridInfos[gridColumn, gridRow].FinishedInPage = true;
															if (pageIndex == horizontalPages - 1)
															{
																this.queriedPageSettings.GridInfos[gridColumn, gridRow].Finished = true;
															}
															contentSpan.PageGrids[gridColumn, gridRow].EndingNodeIndex = contentSpan.PageGrids[gridColumn, gridRow].Nodes.Count - 1;
															if ((double)(gridBottom - usedHeight) > (double)rowHeight)
															{
																rowHeight = gridBottom - usedHeight;
																rowHeights[gridRow] = rowHeight;
															}
														}
													}
												}
											}
											else
											{
												// A grid with no visible nodes is finished at once
												// and prints only its header.
												this.queriedPageSettings.GridInfos[gridColumn, gridRow].Finished = true;
											}
											// The printed grid height is its header plus one node
											// row per node on this page. Example: header 40 and 31
											// nodes of 25 give 815.
											contentSpan.PageGrids[gridColumn, gridRow].GridHeight = (float)contentSpan.PageGrids[gridColumn, gridRow].BindedHeaderRowFields.TotalHeight() + (float)contentSpan.PageGrids[gridColumn, gridRow].ViewNodeRowField.Height * (contentSpan.PageGrids[gridColumn, gridRow].EndingNodeIndex - contentSpan.PageGrids[gridColumn, gridRow].BeginningNodeIndex + 1);
										}
									}
									// The used height grows by the row's tallest grid only when
									// the page still has room; a full page ends at this row.
									if (!pageFull)
									{
										usedHeight += rowHeight;
									}
									// Distinct layout rows that have a visible grid on this page;
									// the ArrayList holds boxed ints, and Contains compares them
									// by value.
									ArrayList visibleRows = new ArrayList();
									for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
									{
										if (contentSpan.PageGrids[gridIndex].Visible && !visibleRows.Contains(contentSpan.PageGrids[gridIndex].RowIndex))
										{
											visibleRows.Add(contentSpan.PageGrids[gridIndex].RowIndex);
										}
									}
									// Grids in this layout row start under the page header; when
									// an earlier visible row exists, they are stacked under the
									// first grid found in the row above plus that row's recorded
									// height.
									for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
									{
										if (contentSpan.PageGrids[gridIndex].RowIndex == gridRow)
										{
											contentSpan.PageGrids[gridIndex].Top = contentSpan.PageHeader.Top + (float)this.queriedPageSettings.PageHeaderRowFields.TotalHeight();
											if (gridRow > 0 && visibleRows.Count > 1)
											{
												for (int previousGridIndex = 0; previousGridIndex < contentSpan.PageGrids.Count; previousGridIndex++)
												{
													if (contentSpan.PageGrids[previousGridIndex].RowIndex == gridRow - 1)
													{
														contentSpan.PageGrids[gridIndex].Top = contentSpan.PageGrids[previousGridIndex].Top + rowHeights[gridRow - 1];
														break;
													}
												}
											}
										}
									}
								}
								// The page footer goes under the lowest layout row holding a
								// visible grid, using the rowHeight left by the last processed
								// row.
								int lastRowIndex = 0;
								for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
								{
									if (contentSpan.PageGrids[gridIndex].Visible && contentSpan.PageGrids[gridIndex].RowIndex > lastRowIndex)
									{
										lastRowIndex = contentSpan.PageGrids[gridIndex].RowIndex;
									}
								}
								for (int gridIndex = 0; gridIndex < contentSpan.PageGrids.Count; gridIndex++)
								{
									if (contentSpan.PageGrids[gridIndex].RowIndex == lastRowIndex)
									{
										contentSpan.PageFooter.Top = contentSpan.PageGrids[gridIndex].Top + rowHeight;
									}
								}
								contentPage.Spans.Add(contentSpan);
								this.queriedPageSettings.Pages.Add(contentPage);
								if (horizontalPages > 1)
								{
									contentPage.PageNumber = verticalPages + 1 + " - " + (pageIndex + 1);
								}
								else
								{
									contentPage.PageNumber = (verticalPages + 1).ToString();
								}
							}
							// After a full row of horizontal pages the vertical count grows and
							// the loop stops once no GridInfo is unfinished.
							verticalPages++;
							bool allFinished = true;
							for (int infoIndex = 0; infoIndex < this.queriedPageSettings.GridInfos.Count; infoIndex++)
							{
								if (!this.queriedPageSettings.GridInfos[infoIndex].Finished)
								{
									allFinished = false;
									break;
								}
							}
							if (allFinished)
							{
								finished = true;
							}
						}
					}
					// The report footer gets a page of its own when a break is requested, or when
					// it does not fit under the last content row. With one-page vertical scaling
					// and no break it was already placed in the content span.
					bool newPageForReportFooter = false;
					if (this.printingSettings.InsertPageBreakBeforeReportFooter)
					{
						newPageForReportFooter = true;
					}
					else if (!this.printingSettings.VerticalScaleToOnePage)
					{
						// The last page emitted so far is the last page of the last row. Example:
						// 3 rows of 2 pages gives index 3 × 2 − 1 = 5.
						QueriedPageSettings.Page.Span lastSpan = this.queriedPageSettings.Pages[verticalPages * horizontalPages - 1].Spans[0];
						// The footer fits when the space left below the page footer on that page
						// is larger than the report footer's total height.
						if ((double)(this.printableHeight - lastSpan.PageFooter.Top - (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight()) > (double)this.queriedPageSettings.ReportFooterRowFields.TotalHeight())
						{
							// The footer is shown on every page of the last row, starting at index
							// (verticalPages − 1) × horizontalPages.
							for (int pageIndex = (verticalPages - 1) * horizontalPages; pageIndex < this.queriedPageSettings.Pages.Count; pageIndex++)
							{
								this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.Visible = true;
								this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.Top = lastSpan.PageFooter.Top + (float)this.queriedPageSettings.PageFooterRowFields.TotalHeight();
							}
						}
						else
						{
							newPageForReportFooter = true;
						}
					}
					// A report footer page row, one page per horizontal offset, with its own scale
					// when the footer is taller than the printable height.
					if (newPageForReportFooter)
					{
						for (int pageIndex = 0; pageIndex < horizontalPages; pageIndex++)
						{
							QueriedPageSettings.Page reportFooterPage = new QueriedPageSettings.Page();
							reportFooterPage.HorizontalOffset = this.paperSizeWidth * pageIndex;
							QueriedPageSettings.Page.Span reportFooterSpan = new QueriedPageSettings.Page.Span();
							reportFooterSpan.ReportFooter.CellMatrix = this.sheet.reportFooter;
							if ((double)this.queriedPageSettings.ReportFooterRowFields.TotalHeight() > this.printableHeight)
							{
								this.verticalScaleReportFooter = this.printableHeight / (float)this.queriedPageSettings.ReportFooterRowFields.TotalHeight();
							}
							else
							{
								this.verticalScaleReportFooter = this.verticalScale;
							}
							reportFooterSpan.ReportFooter.Visible = true;
							reportFooterPage.Spans.Add(reportFooterSpan);
							this.queriedPageSettings.Pages.Add(reportFooterPage);
							if (horizontalPages > 1)
							{
								reportFooterPage.PageNumber = verticalPages + 1 + " - " + (pageIndex + 1);
							}
							else
							{
								reportFooterPage.PageNumber = (verticalPages + 1).ToString();
							}
						}
						verticalPages++;
					}
					// PrintPage, the preview combos and the print dialog all read these two
					// totals.
					this.queriedPageSettings.HorizontalPages = horizontalPages;
					this.queriedPageSettings.VerticalPages = verticalPages;
					// The preview combos get one entry per vertical page and one per possible
					// column count; selecting index 0 raises their change handlers, which set the
					// preview's StartPage and Columns.
					if (this.printingForm != null && !this.printingForm.IsDisposed)
					{
						this.printingForm.cmbCurrentPage.Items.Clear();
						this.printingForm.cmbColumns.Items.Clear();
						for (int page = 1; page <= verticalPages; page++)
						{
							this.printingForm.cmbCurrentPage.Items.Add("第 " + page.ToString() + " 页");
						}
						for (int column = 1; column <= horizontalPages; column++)
						{
							this.printingForm.cmbColumns.Items.Add(column.ToString() + " 页");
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
					// The flag is set only after the layout completed. A NullReferenceException
					// caught below leaves it false, so the next page event tries the layout again.
					this.pageSettingsQueried = true;
				}
			}
			catch (NullReferenceException ex)
			{
				MessageBox.Show(ex.Message + ":" + ex.StackTrace, "QueryPageSettings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Draws one physical page from queriedPageSettings: the report header, page header, grids
		/// with headers and nodes, page footer, report footer and page number, then moves the page
		/// counters and tells the document whether more pages follow.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				// The last vertical page comes from the print range; SomePages uses ToPage, so the
				// print dialog's range counts rows of pages, not physical pages.
				int lastVerticalPage = 0;
				switch (this.printDocument.PrinterSettings.PrintRange)
				{
				case PrintRange.AllPages:
					lastVerticalPage = this.queriedPageSettings.VerticalPages;
					break;
				case PrintRange.SomePages:
					lastVerticalPage = this.printDocument.PrinterSettings.ToPage;
					break;
				case PrintRange.Selection:
					lastVerticalPage = this.queriedPageSettings.VerticalPages;
					break;
				}
				// Rows are stored one after another, each holding HorizontalPages pages. Example:
				// 2 horizontal pages, vertical page 3, horizontal page 2 gives (3 − 1) × 2 + 2 − 1
				// = 5.
				int pageIndex = (this.currentVerticalPage - 1) * this.queriedPageSettings.HorizontalPages + this.currentHorizontalPage - 1;
				// A missing page shows a warning and cancels the job.
				if (this.queriedPageSettings.Pages[pageIndex] == null)
				{
					MessageBox.Show("第" + (pageIndex + 1) + "页的数据没有填充！", "StandardPrinting.PrintPage", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return;
				}
				// One rectangle is reused for every cell; each use sets all four values before
				// drawing.
				RectangleF rect = default(RectangleF);
				// Report header: cell styles (borders) are drawn before cells (text and images). X
				// subtracts the page's HorizontalOffset so each horizontal page shows its slice,
				// and Range IDs are 1-based, hence the −1. Example: offset 850, left margin 100
				// and FieldLeft 900 at scale 1 give X = 150.
				if (this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.Visible)
				{
					for (int i = 0; i < this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles.Count; i++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.LeftColumnID - 1) * this.horizontalScale;
						// The report header always starts at the top margin and uses its own
						// vertical scale, which may be smaller than the content scale.
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.ReportHeaderRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.TopRowID - 1) * this.verticalScaleReportHeader;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.ReportHeaderRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i].Range.BottomRowID - 1) * this.verticalScaleReportHeader;
						StandardPrinting.DrawCellStyle(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.CellStyles[i]);
					}
					for (int j = 0; j < this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells.Count; j++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.ReportHeaderRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.TopRowID - 1) * this.verticalScaleReportHeader;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.ReportHeaderRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j].Range.BottomRowID - 1) * this.verticalScaleReportHeader;
						// Fonts shrink with the smaller of the two scales, so text never outgrows
						// a cell that was squeezed in either direction.
						this.DrawCell(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportHeader.CellMatrix.Cells[j], Math.Min(this.horizontalScale, this.verticalScaleReportHeader));
					}
				}
				// The page header is drawn at its span Top, which is below the report header on a
				// shared page and 0 otherwise.
				if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.Visible)
				{
					for (int k = 0; k < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles.Count; k++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.Top + this.queriedPageSettings.PageHeaderRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.TopRowID - 1) * this.verticalScale;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.PageHeaderRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k].Range.BottomRowID - 1) * this.verticalScale;
						StandardPrinting.DrawCellStyle(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.CellStyles[k]);
					}
					for (int l = 0; l < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells.Count; l++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.Top + this.queriedPageSettings.PageHeaderRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.TopRowID - 1) * this.verticalScale;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.PageHeaderRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l].Range.BottomRowID - 1) * this.verticalScale;
						this.DrawCell(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageHeader.CellMatrix.Cells[l], Math.Min(this.horizontalScale, this.verticalScale));
					}
				}
				// Per-page maxima of visible grid heights by layout row and widths by layout
				// column. Grids smaller than their row or column maximum are stretched below, so
				// borders in one row or column line up.
				float[] maxColumnWidths = new float[this.queriedPageSettings.GridColumnFields.Count];
				float[] maxRowHeights = new float[this.queriedPageSettings.GridRowFields.Count];
				float maxWidth = 0f;
				float maxHeight = 0f;
				for (int m = 0; m < this.queriedPageSettings.GridRowFields.Count; m++)
				{
					maxHeight = 0f;
					for (int n = 0; n < this.queriedPageSettings.GridColumnFields.Count; n++)
					{
						if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[n, m] != null && this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[n, m].Visible && this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[n, m].GridHeight > maxHeight)
						{
							maxHeight = this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[n, m].GridHeight;
						}
					}
					maxRowHeights[m] = maxHeight;
				}
				for (int column = 0; column < this.queriedPageSettings.GridColumnFields.Count; column++)
				{
					maxWidth = 0f;
					for (int row = 0; row < this.queriedPageSettings.GridRowFields.Count; row++)
					{
						if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[column, row] != null && this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[column, row].Visible && this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[column, row].GridWidth > maxWidth)
						{
							maxWidth = this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[column, row].GridWidth;
						}
					}
					maxColumnWidths[column] = maxWidth;
				}
				// The stretched sizes are written back into the stored PageGrid, so redrawing the
				// same page in the preview gives the same result.
				for (int gridIndex = 0; gridIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids.Count; gridIndex++)
				{
					if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].Visible)
					{
						float size;
						if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].GridWidth < maxColumnWidths[this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].ColumnIndex])
						{
							size = maxColumnWidths[this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].ColumnIndex];
							this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].GridWidth = size;
						}
						if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].GridHeight < maxRowHeights[this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].RowIndex])
						{
							size = maxRowHeights[this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].RowIndex];
							this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex].GridHeight = size;
						}
					}
				}
				for (int gridIndex = 0; gridIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids.Count; gridIndex++)
				{
					QueriedPageSettings.Page.Span.PageGrid pageGrid = this.queriedPageSettings.Pages[pageIndex].Spans[0].PageGrids[gridIndex];
					if (pageGrid.Visible)
					{
						// The grid border uses the 2-wide pen and the stretched, scaled grid size.
						if (this.printingSettings.PrintGridBorder)
						{
							rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left;
							rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top;
							rect.Width = pageGrid.GridWidth * this.horizontalScale;
							rect.Height = pageGrid.GridHeight * this.verticalScale;
							StandardPrinting.DrawGridBorder(e, rect, this.penDoubleBorder);
						}
						
						// Index column header area: its styles and cells are placed relative to
						// the grid's Left and Top, inside the header rows.
						for (int styleIndex = 0; styleIndex < pageGrid.IndexCellMatrix.CellStyles.Count; styleIndex++)
						{
							rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.FieldLeft(pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
							rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScale;
							rect.Width = pageGrid.IndexColumnFields.FieldWidth(pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1, pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
							rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.TopRowID - 1, pageGrid.IndexCellMatrix.CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScale;
							StandardPrinting.DrawCellStyle(e, rect, pageGrid.IndexCellMatrix.CellStyles[styleIndex]);
						}
						for (int cellIndex = 0; cellIndex < pageGrid.IndexCellMatrix.Cells.Count; cellIndex++)
						{
							rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.FieldLeft(pageGrid.IndexCellMatrix.Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
							rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.IndexCellMatrix.Cells[cellIndex].Range.TopRowID - 1) * this.verticalScale;
							rect.Width = pageGrid.IndexColumnFields.FieldWidth(pageGrid.IndexCellMatrix.Cells[cellIndex].Range.LeftColumnID - 1, pageGrid.IndexCellMatrix.Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
							rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.IndexCellMatrix.Cells[cellIndex].Range.TopRowID - 1, pageGrid.IndexCellMatrix.Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScale;
							this.DrawCell(e, rect, pageGrid.IndexCellMatrix.Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScale));
						}
						// The tree column header area starts right after the whole index area.
						for (int styleIndex = 0; styleIndex < pageGrid.TreeCellMatrix.CellStyles.Count; styleIndex++)
						{
							rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.FieldLeft(pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
							rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScale;
							rect.Width = pageGrid.TreeColumnFields.FieldWidth(pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1, pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
							rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.TopRowID - 1, pageGrid.TreeCellMatrix.CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScale;
							StandardPrinting.DrawCellStyle(e, rect, pageGrid.TreeCellMatrix.CellStyles[styleIndex]);
						}
						for (int cellIndex = 0; cellIndex < pageGrid.TreeCellMatrix.Cells.Count; cellIndex++)
						{
							rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.FieldLeft(pageGrid.TreeCellMatrix.Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
							rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.TreeCellMatrix.Cells[cellIndex].Range.TopRowID - 1) * this.verticalScale;
							rect.Width = pageGrid.TreeColumnFields.FieldWidth(pageGrid.TreeCellMatrix.Cells[cellIndex].Range.LeftColumnID - 1, pageGrid.TreeCellMatrix.Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
							rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.TreeCellMatrix.Cells[cellIndex].Range.TopRowID - 1, pageGrid.TreeCellMatrix.Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScale;
							this.DrawCell(e, rect, pageGrid.TreeCellMatrix.Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScale));
						}
                        // Fixed header areas follow the index and tree areas, each shifted by the
                        // widths of the fixed collections before it. Example: fixed widths 200 and
                        // 150 put matrix 1 at index + tree + 200.
                        for (int matrixIndex = 0; matrixIndex < pageGrid.FixedCellMatrixs.Count; matrixIndex++)
                        {
                            for (int styleIndex = 0; styleIndex < pageGrid.FixedCellMatrixs[matrixIndex].CellStyles.Count; styleIndex++)
                            {
                                rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.FixedColumns[matrixIndex].FieldLeft(pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
                                for (int previousIndex = 0; previousIndex < matrixIndex; previousIndex++)
                                {
                                    rect.X += pageGrid.FixedColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
                                }
                                rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScale;
                                rect.Width = pageGrid.FixedColumns[matrixIndex].FieldWidth(pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.LeftColumnID - 1, pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
                                rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.TopRowID - 1, pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScale;
                                StandardPrinting.DrawCellStyle(e, rect, pageGrid.FixedCellMatrixs[matrixIndex].CellStyles[styleIndex]);
                            }
                            for (int cellIndex = 0; cellIndex < pageGrid.FixedCellMatrixs[matrixIndex].Cells.Count; cellIndex++)
                            {
                                rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.FixedColumns[matrixIndex].FieldLeft(pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
                                for (int previousIndex = 0; previousIndex < matrixIndex; previousIndex++)
                                {
                                    rect.X += pageGrid.FixedColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
                                }
                                rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.TopRowID - 1) * this.verticalScale;
                                rect.Width = pageGrid.FixedColumns[matrixIndex].FieldWidth(pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.LeftColumnID - 1, pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
                                rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.TopRowID - 1, pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScale;
                                this.DrawCell(e, rect, pageGrid.FixedCellMatrixs[matrixIndex].Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScale));
                            }
                        }
						// Dynamic header areas follow all fixed collections and then the dynamic
						// collections before them, matching the node span order.
						for (int matrixIndex = 0; matrixIndex < pageGrid.DynamicCellMatrixs.Count; matrixIndex++)
						{
							for (int styleIndex = 0; styleIndex < pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles.Count; styleIndex++)
							{
								rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.DynamicColumns[matrixIndex].FieldLeft(pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
								for (int fixedIndex = 0; fixedIndex < pageGrid.FixedColumns.Count; fixedIndex++)
								{
									rect.X += pageGrid.FixedColumns[fixedIndex].TotalFieldWidth() * this.horizontalScale;
								}
								for (int previousIndex = 0; previousIndex < matrixIndex; previousIndex++)
								{
									rect.X += pageGrid.DynamicColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
								}
								rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScale;
								rect.Width = pageGrid.DynamicColumns[matrixIndex].FieldWidth(pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.LeftColumnID - 1, pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
								rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.TopRowID - 1, pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScale;
								StandardPrinting.DrawCellStyle(e, rect, pageGrid.DynamicCellMatrixs[matrixIndex].CellStyles[styleIndex]);
							}
							for (int cellIndex = 0; cellIndex < pageGrid.DynamicCellMatrixs[matrixIndex].Cells.Count; cellIndex++)
							{
								rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.DynamicColumns[matrixIndex].FieldLeft(pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
								for (int fixedIndex = 0; fixedIndex < pageGrid.FixedColumns.Count; fixedIndex++)
								{
									rect.X += pageGrid.FixedColumns[fixedIndex].TotalFieldWidth() * this.horizontalScale;
								}
								for (int previousIndex = 0; previousIndex < matrixIndex; previousIndex++)
								{
									rect.X += pageGrid.DynamicColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
								}
								rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.FieldTop(pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.TopRowID - 1) * this.verticalScale;
								rect.Width = pageGrid.DynamicColumns[matrixIndex].FieldWidth(pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.LeftColumnID - 1, pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
								rect.Height = pageGrid.BindedHeaderRowFields.FieldHeight(pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.TopRowID - 1, pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScale;
								this.DrawCell(e, rect, pageGrid.DynamicCellMatrixs[matrixIndex].Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScale));
							}
						}
						// Node rows start below the header rows. Example: Top 50, header 40, row
						// 25, scale 1 and BeginningNodeIndex 31 put node 33 at 50 + 40 + 2 × 25 =
						// 140 below the top margin.
						for (int nodeIndex = pageGrid.BeginningNodeIndex; nodeIndex <= pageGrid.EndingNodeIndex; nodeIndex++)
						{
							if (pageGrid.IndexColumnFields.Count > 0)
							{
								rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left;
								rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.TotalHeight() * this.verticalScale + (nodeIndex - pageGrid.BeginningNodeIndex) * pageGrid.ViewNodeRowField.Height * this.verticalScale;
								rect.Width = pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale;
								rect.Height = pageGrid.ViewNodeRowField.Height * this.verticalScale;
								// The index column shows nodeIndex + 1, so numbering continues
								// across pages; node 31 prints as 32. Nodes holds only visible
								// nodes, so the number counts visible rows.
								this.DrawGridNode(e, rect, (nodeIndex + 1).ToString(), StringAlignment.Center, StandardPrinting.GetScaleFont(Math.Min(this.horizontalScale, this.verticalScale), pageGrid.Font), true);
							}
							if (pageGrid.TreeColumnFields.Count > 0)
							{
								// Tree text is indented by (Level − 1) × NodeIndent and narrowed
								// by the same amount; a second call then draws the full tree cell
								// border with no text.
								rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + (pageGrid.Nodes[nodeIndex].Level - 1) * pageGrid.NodeIndent * this.horizontalScale;
								rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.TotalHeight() * this.verticalScale + (nodeIndex - pageGrid.BeginningNodeIndex) * pageGrid.ViewNodeRowField.Height * this.verticalScale;
								rect.Width = (pageGrid.TreeColumnFields.TotalFieldWidth() - (pageGrid.Nodes[nodeIndex].Level - 1) * pageGrid.NodeIndent) * this.horizontalScale;
								rect.Height = pageGrid.ViewNodeRowField.Height * this.verticalScale;
								this.DrawGridNode(e, rect, pageGrid.Nodes[nodeIndex].Text, StringAlignment.Near, StandardPrinting.GetScaleFont(Math.Min(this.horizontalScale, this.verticalScale), pageGrid.Font), false);
								rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale;
								rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.TotalHeight() * this.verticalScale + (nodeIndex - pageGrid.BeginningNodeIndex) * pageGrid.ViewNodeRowField.Height * this.verticalScale;
								rect.Width = pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale;
								rect.Height = pageGrid.ViewNodeRowField.Height * this.verticalScale;
								this.DrawGridNode(e, rect, "", StringAlignment.Near, StandardPrinting.GetScaleFont(Math.Min(this.horizontalScale, this.verticalScale), pageGrid.Font), true);
							}
							if (pageGrid.Nodes[nodeIndex] != null)
							{
								for (int spanIndex = 0; spanIndex < pageGrid.Nodes[nodeIndex].Spans.Count; spanIndex++)
								{
									// Each field of each span becomes one cell. Null values print
									// empty, ThousandSeperatedMoney values use the "n" format of
									// Fundamental.CultureInfo, and numeric zeros print empty when
									// PrintZero is off.
									for (int fieldIndex = 0; fieldIndex < pageGrid.Nodes[nodeIndex].Spans[spanIndex].Count; fieldIndex++)
									{
										string text;
										if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value == null)
										{
											text = string.Empty;
										}
										else
										{
											text = pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value.ToString();
											if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
											{
												text = Convert.ToDecimal(pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value).ToString("n", Fundamental.CultureInfo);
											}
											if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Decimal || pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Integer)
											{
												if (Information.IsNumeric(pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value.ToString()) && Convert.ToDecimal(pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value) == 0m && !this.printingSettings.PrintZero)
												{
													text = "";
												}
											}
										}
										// Every field's X starts after the index and tree areas;
										// its Y and height match the node row.
										rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + pageGrid.Left + pageGrid.IndexColumnFields.TotalFieldWidth() * this.horizontalScale + pageGrid.TreeColumnFields.TotalFieldWidth() * this.horizontalScale;
										rect.Y = this.queriedPageSettings.TopMargin + pageGrid.Top + pageGrid.BindedHeaderRowFields.TotalHeight() * this.verticalScale + (nodeIndex - pageGrid.BeginningNodeIndex) * pageGrid.ViewNodeRowField.Height * this.verticalScale;
										rect.Height = pageGrid.ViewNodeRowField.Height * this.verticalScale;
										// Spans below FixedColumns.Count are fixed headers; the
										// rest are dynamic headers at spanIndex −
										// FixedColumns.Count, the same mapping used when blank
										// columns were detected.
										if (spanIndex < pageGrid.FixedColumns.Count)
										{
											for (int previousIndex = 0; previousIndex < spanIndex; previousIndex++)
											{
												rect.X += pageGrid.FixedColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
											}
											rect.X += pageGrid.FixedColumns[spanIndex].FieldLeft(fieldIndex) * this.horizontalScale;
											// Blank and hidden fields have width 0 in FixedColumns
											// and DynamicColumns, so their cells collapse and
											// later fields move left.
											rect.Width = pageGrid.FixedColumns[spanIndex][fieldIndex].Width * this.horizontalScale;
										}
										else
										{
											for (int fixedIndex = 0; fixedIndex < pageGrid.FixedColumns.Count; fixedIndex++)
											{
												rect.X += pageGrid.FixedColumns[fixedIndex].TotalFieldWidth() * this.horizontalScale;
											}
											for (int previousIndex = 0; previousIndex < spanIndex - pageGrid.FixedColumns.Count; previousIndex++)
											{
												rect.X += pageGrid.DynamicColumns[previousIndex].TotalFieldWidth() * this.horizontalScale;
											}
											rect.X += pageGrid.DynamicColumns[spanIndex - pageGrid.FixedColumns.Count].FieldLeft(fieldIndex) * this.horizontalScale;
											rect.Width = pageGrid.DynamicColumns[spanIndex - pageGrid.FixedColumns.Count][fieldIndex].Width * this.horizontalScale;
										}
										if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Boolean)
										{
											// Boolean fields are drawn as check boxes. A null
											// value is drawn as an unchecked box.
											if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value != null && (bool)pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value)
											{
												// GetCheckBoxRectangle centres a fixed 13 × 13 box
												// in the field cell.
												Fundamental.DrawNodeFieldCheckBox(e, rect, StandardPrinting.GetCheckBoxRectangle(rect), this.penBorder, true);
											}
											else
											{
												Fundamental.DrawNodeFieldCheckBox(e, rect, StandardPrinting.GetCheckBoxRectangle(rect), this.penBorder, false);
											}
										}
										else
										{
											// Object fields print only when the value is an Image;
											// any other object prints nothing.
											if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Object)
											{
												Image image = RuntimeHelpers.GetObjectValue(pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].Value) as Image;
												if (image != null)
												{
													Fundamental.DrawNodeFieldImage(e, rect, image);
												}
											}
											else
											{
												// Multiline fields wrap inside the cell; single-line
												// fields are drawn without wrapping and trimmed with
												// an ellipsis.
												if (pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.Multiline)
												{
													this.DrawGridNode(e, rect, text, pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.TextHorizontalAlignment, StandardPrinting.GetScaleFont(Math.Min(this.horizontalScale, this.verticalScale), pageGrid.Font), true, false);
												}
												else
												{
													this.DrawGridNode(e, rect, text, pageGrid.Nodes[nodeIndex].Spans[spanIndex][fieldIndex].ColumnField.TextHorizontalAlignment, StandardPrinting.GetScaleFont(Math.Min(this.horizontalScale, this.verticalScale), pageGrid.Font), true, true);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The page footer uses its span Top and the content vertical scale.
				if (this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.Visible)
				{
                    for (int styleIndex = 0; styleIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles.Count; styleIndex++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.Top + this.queriedPageSettings.PageFooterRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScale;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.PageFooterRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScale;
						StandardPrinting.DrawCellStyle(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.CellStyles[styleIndex]);
					}
					for (int cellIndex = 0; cellIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells.Count; cellIndex++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.Top + this.queriedPageSettings.PageFooterRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.TopRowID - 1) * this.verticalScale;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.PageFooterRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScale;
						this.DrawCell(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].PageFooter.CellMatrix.Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScale));
					}
				}
				// The report footer uses its span Top for position but its own scale for row
				// offsets and heights.
				if (this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.Visible)
				{
                    for (int styleIndex = 0; styleIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles.Count; styleIndex++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.Top + this.queriedPageSettings.ReportFooterRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.TopRowID - 1) * this.verticalScaleReportFooter;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.ReportFooterRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex].Range.BottomRowID - 1) * this.verticalScaleReportFooter;
						StandardPrinting.DrawCellStyle(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.CellStyles[styleIndex]);
					}
					for (int cellIndex = 0; cellIndex < this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells.Count; cellIndex++)
					{
						rect.X = -this.queriedPageSettings.Pages[pageIndex].HorizontalOffset + this.queriedPageSettings.LeftMargin + this.queriedPageSettings.ColumnFields.FieldLeft(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.LeftColumnID - 1) * this.horizontalScale;
						rect.Y = this.queriedPageSettings.TopMargin + this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.Top + this.queriedPageSettings.ReportFooterRowFields.FieldTop(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.TopRowID - 1) * this.verticalScaleReportFooter;
						rect.Width = this.queriedPageSettings.ColumnFields.FieldWidth(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.LeftColumnID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.RightColumnID - 1) * this.horizontalScale;
						rect.Height = this.queriedPageSettings.ReportFooterRowFields.FieldHeight(this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.TopRowID - 1, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex].Range.BottomRowID - 1) * this.verticalScaleReportFooter;
						this.DrawCell(e, rect, this.queriedPageSettings.Pages[pageIndex].Spans[0].ReportFooter.CellMatrix.Cells[cellIndex], Math.Min(this.horizontalScale, this.verticalScaleReportFooter));
					}
				}
				// The page number is drawn in the band reserved below the printable height, across
				// the printable width.
				if (this.queriedPageSettings.PrintPageNumber)
				{
					StringAlignment stringAlignment = StringAlignment.Center;
					rect.X = this.queriedPageSettings.LeftMargin;
					rect.Y = this.queriedPageSettings.TopMargin + this.printableHeight;
					rect.Width = this.printableWidth;
					rect.Height = this.queriedPageSettings.PageNumberHeight;
					// Location 0 centres the number, 1 puts it at the near edge, 2 at the far
					// edge; any other value keeps the centre set above.
					switch (this.queriedPageSettings.PageNumberLocation)
					{
					case 0:
						stringAlignment = StringAlignment.Center;
						break;
					case 1:
						stringAlignment = StringAlignment.Near;
						break;
					case 2:
						stringAlignment = StringAlignment.Far;
						break;
					}
					this.DrawGridNode(e, rect, "第 " + this.queriedPageSettings.Pages[pageIndex].PageNumber + " 页", stringAlignment, this.fContentDefault, false);
				}
				// Counters walk across a row of horizontal pages first, then wrap to horizontal
				// page 1 of the next vertical page.
				if (this.currentHorizontalPage < this.queriedPageSettings.HorizontalPages)
				{
					this.currentHorizontalPage++;
				}
				else
				{
					this.currentVerticalPage++;
					this.currentHorizontalPage = 1;
				}
				// More pages follow until the last page of lastVerticalPage's row. Example: 2
				// horizontal pages and last vertical page 3 stop after index 5.
				if (pageIndex < this.queriedPageSettings.HorizontalPages * lastVerticalPage - 1)
				{
					e.HasMorePages = true;
				}
				else
				{
					// The last page resets both counters and clears pageSettingsQueried, so the
					// next job or preview render builds a fresh layout.
					this.currentHorizontalPage = 0;
					this.currentVerticalPage = 0;
					this.pageSettingsQueried = false;
					e.HasMorePages = false;
				}
			}
			catch (NullReferenceException ex)
			{
				MessageBox.Show(ex.Message + ":" + ex.StackTrace, "PrintPage", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Builds the printable copy of the sheet for one span: it assigns the four band cell
		/// matrices, then for every existing grid a PageGrid with converted field widths, header
		/// rows, header cell matrices and its visible nodes. Hidden and blank fields get width 0
		/// here, so node drawing in PrintPage skips them without checking again.
		/// </summary>
		private void FillPrintingData(QueriedPageSettings.Page.Span span)
		{
			span.ReportHeader.CellMatrix = this.sheet.reportHeader;
			span.PageHeader.CellMatrix = this.sheet.pageHeader;
			span.PageFooter.CellMatrix = this.sheet.pageFooter;
			span.ReportFooter.CellMatrix = this.sheet.reportFooter;
			for (int i = 0; i < this.sheet.GridLayoutPanelColumnFields.Count; i++)
			{
				for (int j = 0; j < this.sheet.GridLayoutPanelRowFields.Count; j++)
				{
					if (this.sheet.Grids[i, j] != null)
					{
						QueriedPageSettings.Page.Span.PageGrid pageGrid = new QueriedPageSettings.Page.Span.PageGrid();
						pageGrid.ColumnIndex = i;
						pageGrid.RowIndex = j;
						if (this.sheet.Grids[i, j].NodeRowHeaderFields.Count > 0)
						{
							// With node row header fields the first one's height is converted;
							// otherwise NodeHeight is used unchanged.
							pageGrid.ViewNodeRowField.Height = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].NodeRowHeaderFields[0].Height);
						}
						else
						{
							pageGrid.ViewNodeRowField.Height = this.sheet.Grids[i, j].NodeHeight;
						}
						pageGrid.Font = this.sheet.Grids[i, j].View.Font;
						pageGrid.NodeIndent = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].View.NodeIndent);
						// Initial size is the layout column and row maxima; the paged layout later
						// overwrites GridHeight with the slice height.
						pageGrid.GridWidth = this.maxGridWidth[i];
						pageGrid.GridHeight = this.maxGridHeight[j];
						for (int k = 0; k < this.sheet.Grids[i, j].Header.IndexColumnHeader.Fields.Count; k++)
						{
							QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
							if (this.sheet.Grids[i, j].Header.IndexColumnHeader.Fields[k].Hide)
							{
								columnField.Width = 0f;
							}
							else
							{
								columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].Header.IndexColumnHeader.Fields[k].Width);
							}
							pageGrid.IndexColumnFields.Add(columnField);
						}
						for (int l = 0; l < this.sheet.Grids[i, j].Header.TreeColumnHeader.Fields.Count; l++)
						{
							QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
							if (this.sheet.Grids[i, j].Header.TreeColumnHeader.Fields[l].Hide)
							{
								columnField.Width = 0f;
							}
							else
							{
								columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].Header.TreeColumnHeader.Fields[l].Width);
							}
							pageGrid.TreeColumnFields.Add(columnField);
						}
						for (int m = 0; m < this.sheet.Grids[i, j].Header.FixedColumnHeaders.Count; m++)
						{
							QueriedPageSettings.ColumnFieldCollection columnFieldCollection = new QueriedPageSettings.ColumnFieldCollection();
							for (int n = 0; n < this.sheet.Grids[i, j].Header.FixedColumnHeaders[m].Fields.Count; n++)
							{
								// A field is blank only when an entry matches all five keys: grid
								// column, grid row, fixed zone, header index and field index.
								bool isBlank = false;
								for (int blankIndex = 0; blankIndex < this.queriedPageSettings.BlankColumnInfos.Count; blankIndex++)
								{
									if (this.queriedPageSettings.BlankColumnInfos[blankIndex].GridColumnIndex == i && this.queriedPageSettings.BlankColumnInfos[blankIndex].GridRowIndex == j && this.queriedPageSettings.BlankColumnInfos[blankIndex].Zone == BlankColumnZone.FixedList && this.queriedPageSettings.BlankColumnInfos[blankIndex].ZoneIndex == m && this.queriedPageSettings.BlankColumnInfos[blankIndex].FieldIndex == n)
									{
										isBlank = true;
										break;
									}
								}
								QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
								if (this.sheet.Grids[i, j].Header.FixedColumnHeaders[m].Fields[n].Hide || isBlank)
								{
									columnField.Width = 0f;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].Header.FixedColumnHeaders[m].Fields[n].Width);
								}
								columnFieldCollection.Add(columnField);
							}
							pageGrid.FixedColumns.Add(columnFieldCollection);
						}
						for (int zoneIndex = 0; zoneIndex < this.sheet.Grids[i, j].Header.DynamicColumnHeaders.Count; zoneIndex++)
						{
							QueriedPageSettings.ColumnFieldCollection columnFieldCollection = new QueriedPageSettings.ColumnFieldCollection();
							for (int fieldIndex = 0; fieldIndex < this.sheet.Grids[i, j].Header.DynamicColumnHeaders[zoneIndex].Fields.Count; fieldIndex++)
							{
								// Same lookup for dynamic zones, using the dynamic header index as
								// ZoneIndex.
								bool isBlank = false;
								for (int blankIndex = 0; blankIndex < this.queriedPageSettings.BlankColumnInfos.Count; blankIndex++)
								{
									if (this.queriedPageSettings.BlankColumnInfos[blankIndex].GridColumnIndex == i && this.queriedPageSettings.BlankColumnInfos[blankIndex].GridRowIndex == j && this.queriedPageSettings.BlankColumnInfos[blankIndex].Zone == BlankColumnZone.DynamicList && this.queriedPageSettings.BlankColumnInfos[blankIndex].ZoneIndex == zoneIndex && this.queriedPageSettings.BlankColumnInfos[blankIndex].FieldIndex == fieldIndex)
									{
										isBlank = true;
										break;
									}
								}
								QueriedPageSettings.ColumnField columnField = new QueriedPageSettings.ColumnField();
								if (this.sheet.Grids[i, j].Header.DynamicColumnHeaders[zoneIndex].Fields[fieldIndex].Hide || isBlank)
								{
									columnField.Width = 0f;
								}
								else
								{
									columnField.Width = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].Header.DynamicColumnHeaders[zoneIndex].Fields[fieldIndex].Width);
								}
								columnFieldCollection.Add(columnField);
							}
							pageGrid.DynamicColumns.Add(columnFieldCollection);
						}
						// Header row heights are converted without a Hide check, so every header
						// row keeps its height.
						for (int rowIndex = 0; rowIndex < this.sheet.Grids[i, j].Header.RowHeaderFields.Count; rowIndex++)
						{
							QueriedPageSettings.RowField rowField = new QueriedPageSettings.RowField();
							rowField.Height = Fundamental.DisplayToCentiinch(this.sheet.Grids[i, j].Header.RowHeaderFields[rowIndex].Height);
							pageGrid.BindedHeaderRowFields.Add(rowField);
						}
						pageGrid.IndexCellMatrix = this.sheet.Grids[i, j].Header.IndexCellMatrix;
						pageGrid.TreeCellMatrix = this.sheet.Grids[i, j].Header.TreeCellMatrix;
						for (int matrixIndex = 0; matrixIndex < this.sheet.Grids[i, j].Header.FixedCellMatrixes.Count; matrixIndex++)
						{
							pageGrid.FixedCellMatrixs.Add(this.sheet.Grids[i, j].Header.FixedCellMatrixes[matrixIndex]);
						}
						for (int matrixIndex = 0; matrixIndex < this.sheet.Grids[i, j].Header.DynamicCellMatrixes.Count; matrixIndex++)
						{
							pageGrid.DynamicCellMatrixs.Add(this.sheet.Grids[i, j].Header.DynamicCellMatrixes[matrixIndex]);
						}
						// Only visible nodes are kept, in view order; PrintPage node indexes and
						// the index column numbers refer to this filtered list.
						for (int nodeIndex = 0; nodeIndex < this.sheet.Grids[i, j].View.NodesAll.Count; nodeIndex++)
						{
							if (!this.sheet.Grids[i, j].View.NodesAll[nodeIndex].Hide)
							{
								pageGrid.Nodes.Add(this.sheet.Grids[i, j].View.NodesAll[nodeIndex]);
							}
						}
						span.PageGrids.Add(pageGrid);
					}
				}
			}
		}

		/// <summary>
		/// Returns false without reading when Fundamental.ValidateSchema rejects the current
		/// DataSet for this DbManager; otherwise the DataSet is replaced by the read result.
		/// </summary>
		private bool ReadCustomPaperSizesFromDb()
		{
			if (Fundamental.ValidateSchema(this.dataSetCustomPaperSizes, this.DbManager))
			{
				this.dataSetCustomPaperSizes = DataAccessCustomPaperSize.Read("", this.DbConnectionInfo);
				// AcceptChanges marks the loaded rows unchanged, so a later RejectChanges in the
				// cancel handler returns to this state.
				this.dataSetCustomPaperSizes.AcceptChanges();
			}
			else
			{
				return false;
			}
			return true;
		}

		private void ReadCustomPaperSizesFromFile()
		{
			// Custom paper sizes share one fixed file name in the settings folder, whichever
			// settings name is used.
			this.dataSetCustomPaperSizes = DataAccessCustomPaperSize.ReadXml(this.customSettingsFolder + "CustomPaperSizes.xml");
			this.dataSetCustomPaperSizes.AcceptChanges();
		}

		private bool ReadPrintingSettingsFromDb()
		{
			if (Fundamental.ValidateSchema(this.dataSetPrintingSettings, this.DbManager))
			{
				DataAccessStandardPrintingSettings dataAccessStandardPrintingSettings = new DataAccessStandardPrintingSettings();
				// Only rows for this instance's PrintingSettingsIndex are read.
				this.dataSetPrintingSettings = dataAccessStandardPrintingSettings.Read("PrintingSettingsIndex=" + this.PrintingSettingsIndex.ToString(), this.DbConnectionInfo);
				this.dataSetPrintingSettings.AcceptChanges();
			}
			else
			{
				return false;
			}
			return true;
		}

		private void ReadPrintingSettingsFromFile()
		{
			DataAccessStandardPrintingSettings dataAccessStandardPrintingSettings = new DataAccessStandardPrintingSettings();
			// Each settings name has its own XML file in the settings folder.
			this.dataSetPrintingSettings = dataAccessStandardPrintingSettings.ReadXml(this.customSettingsFolder + this.PrintingSettingsName + ".xml");
			this.dataSetPrintingSettings.AcceptChanges();
		}

		/// <summary>
		/// Saves only when the schema check passes; the DataSet is passed by ref, so the save may
		/// replace it.
		/// </summary>
		private bool SaveCustomPaperSizesToDb()
		{
			if (Fundamental.ValidateSchema(this.dataSetCustomPaperSizes, this.DbManager))
			{
				DataAccessCustomPaperSize.Save(ref this.dataSetCustomPaperSizes, this.DbConnectionInfo);
			}
			else
			{
				return false;
			}
			return true;
		}

		private void SaveCustomPaperSizesToFile()
		{
			DataAccessCustomPaperSize.SaveXml(ref this.dataSetCustomPaperSizes, this.customSettingsFolder, "CustomPaperSizes.xml");
		}

		/// <summary>
		/// Same check-then-save pattern for the settings DataSet.
		/// </summary>
		private bool SavePrintingSettingsToDb()
		{
			if (Fundamental.ValidateSchema(this.dataSetPrintingSettings, this.DbManager))
			{
                DataAccessStandardPrintingSettings dataAccessStandardPrintingSettings = new DataAccessStandardPrintingSettings();
				dataAccessStandardPrintingSettings.Save(ref this.dataSetPrintingSettings, this.DbConnectionInfo);
			}
			else
			{
				return false;
			}
			return true;
		}

		private void SavePrintingSettingsToFile()
		{
			DataAccessStandardPrintingSettings dataAccessStandardPrintingSettings = new DataAccessStandardPrintingSettings();
			dataAccessStandardPrintingSettings.SaveXml(ref this.dataSetPrintingSettings, this.customSettingsFolder, this.PrintingSettingsName + ".xml");
		}

		/// <summary>
		/// Opens a new preview window each call. With no settings row it opens the settings dialog
		/// first, and returns silently if the user still saved none; the layout flag is cleared so
		/// the preview builds a fresh layout.
		/// </summary>
		public void Preview()
		{
			if (this.Sheet == null)
			{
				MessageBox.Show("请设置要预览的 Sheet ！", "StandardPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count == 0)
			{
				this.ShowPrintingSettings();
			}
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count == 0)
			{
				return;
			}
			this.pageSettingsQueried = false;
			// Reloads printingSettings from the DataSet so edits accepted since construction are
			// used.
			this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count > 0)
			{
				// Printer, orientation, margins and paper size are pushed into printDocument
				// before the preview renders, since the page events read the document's printer
				// settings.
				this.printDocument.PrinterSettings.PrinterName = this.printingSettings.PrinterName;
				this.printDocument.DefaultPageSettings.Landscape = this.printingSettings.Landscape;
				this.printDocument.DefaultPageSettings.Margins = this.printingSettings.Margins;
				if (this.printingSettings.UsingPrinterPaperSize)
				{
					// A printer paper size is only applied when one was found by name; the custom
					// branch assigns CustomPaperSize without that check.
					if (this.printingSettings.PrinterPaperSize != null)
					{
						this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
						this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
					}
				}
				else
				{
					this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
					this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
				}
			}
			this.printDocument.PrinterSettings.Copies = 1;
			this.printingForm = new PrintingForm();
			this.printingForm.lblColumns.Visible = true;
			this.printingForm.cmbColumns.Visible = true;
			// Handlers are wired on the new form each call; the old form from an earlier call
			// keeps its own handlers.
			this.printingForm.cmbZoom.SelectedIndexChanged += new EventHandler(this.PrintingForm_cmbZoom_SelectedIndexChanged);
			this.printingForm.cmbColumns.SelectedIndexChanged += new EventHandler(this.PrintingForm_cmbColumns_SelectedIndexChanged);
			this.printingForm.cmbCurrentPage.SelectedIndexChanged += new EventHandler(this.PrintingForm_cmbCurrentPage_SelectedIndexChanged);
			this.printingForm.btnPrintingSettings.Click += new EventHandler(this.PrintingForm_btnPrintingSettings_Click);
			this.printingForm.btnPrint.Click += new EventHandler(this.PrintingForm_btnPrint_Click);
			this.printingForm.PrintPreviewControl1.Document = this.printDocument;
			// Index 7 is the value the zoom handler treats as auto-zoom, so the preview opens
			// fitted to the window.
			this.printingForm.cmbZoom.SelectedIndex = 7;
			// Counters are zeroed here; QueryPageSettings sets them to the first page when the
			// preview job starts.
			this.currentVerticalPage = 0;
			this.currentHorizontalPage = 0;
			// InvalidatePreview makes the preview control run the document's print events again,
			// which rebuilds the layout.
			this.printingForm.PrintPreviewControl1.InvalidatePreview();
			this.printingForm.ShowDialog();
		}

		/// <summary>
		/// Prints straight to the printer without a dialog. It mirrors Preview's checks and
		/// settings, forces one copy and the AllPages range so PrintPage prints every vertical
		/// page.
		/// </summary>
		public void Print()
		{
			if (this.Sheet == null)
			{
				MessageBox.Show("请设置要打印的 Sheet ！", "StandardPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count == 0)
			{
				this.ShowPrintingSettings();
			}
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count == 0)
			{
				MessageBox.Show("请先设置打印信息！", "StandardPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			this.pageSettingsQueried = false;
			this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count > 0)
			{
				this.printDocument.PrinterSettings.PrinterName = this.printingSettings.PrinterName;
				this.printDocument.DefaultPageSettings.Landscape = this.printingSettings.Landscape;
				this.printDocument.DefaultPageSettings.Margins = this.printingSettings.Margins;
				if (this.printingSettings.UsingPrinterPaperSize)
				{
					if (this.printingSettings.PrinterPaperSize != null)
					{
						this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
						this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
					}
				}
				else
				{
					this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
					this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
				}
			}
			this.printDocument.PrinterSettings.Copies = 1;
			this.printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
			this.printDocument.Print();
		}

		/// <summary>
		/// Reloads printingSettings from the DataSets and reuses the preview's settings button
		/// handler to show the dialog.
		/// </summary>
		public void ShowPrintingSettings()
		{
			this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
			this.PrintingForm_btnPrintingSettings_Click(this, new EventArgs());
		}

		/// <summary>
		/// Copies the first row of the settings table into clsSettings and rebuilds its custom
		/// paper list from the paper table. Values are read as text and converted, so each column
		/// must hold text that Convert accepts. A null DataSet leaves clsSettings as it was.
		/// </summary>
		private void SetStandardPrintingSettingsInstance(ref DataSet dsSettings, ref StandardPrintingSettings clsSettings, DataSet dsCustomPaperSizes)
		{
			if (dsSettings == null)
			{
				return;
			}
			string customPaperSizeName = "";
			if (dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count > 0)
			{
                // Only row 0 is used, whatever other rows the table holds.
                customPaperSizeName = dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["CustomPaperSizeName"].ToString();
				clsSettings.HorizonalScaleToOnePage = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["HorizontalScaleToOnePage"].ToString());
				clsSettings.VerticalScaleToOnePage = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["VerticalScaleToOnePage"].ToString());
				clsSettings.Landscape = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["Landscape"].ToString());
				Margins margins = new Margins();
				margins.Bottom = Convert.ToInt32(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["MarginBottom"].ToString());
				margins.Left = Convert.ToInt32(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["MarginLeft"].ToString());
				margins.Right = Convert.ToInt32(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["MarginRight"].ToString());
				margins.Top = Convert.ToInt32(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["MarginTop"].ToString());
				clsSettings.Margins = margins;
				clsSettings.PrinterName = dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrinterName"].ToString();
				clsSettings.PrintingSettingsName = dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrintingSettingsName"].ToString();
				// These three columns are optional: an empty value leaves the matching property
				// unchanged.
				if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString()))
				{
					clsSettings.UsingDefaultPrinter = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString());
				}
				if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString()))
				{
					clsSettings.UsingPrinterPaperSize = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString());
				}
				if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString()))
				{
					string printerPaperSizeName = dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString();
					// The saved paper name is looked up among the current printer's paper sizes;
					// the loop has no break, so the last size with that name wins, and no match
					// leaves PrinterPaperSize unchanged.
					for (int index = 0; index < this.printDocument.PrinterSettings.PaperSizes.Count; index++)
					{
						if (printerPaperSizeName == this.printDocument.PrinterSettings.PaperSizes[index].PaperName)
						{
							clsSettings.PrinterPaperSize = this.printDocument.PrinterSettings.PaperSizes[index];
						}
					}
				}
				clsSettings.InsertPageBreakAfterReportHeader = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["InsertPageBreakAfterReportHeader"].ToString());
				clsSettings.InsertPageBreakBeforeReportFooter = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["InsertPageBreakBeforeReportFooter"].ToString());
				clsSettings.PrintPageNumber = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrintPageNumber"].ToString());
				clsSettings.PageNumberLocation = Convert.ToInt32(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PageNumberLocation"].ToString());
				clsSettings.PrintGridBorder = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrintGridBorder"].ToString());
				clsSettings.PrintZero = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrintZero"].ToString());
				clsSettings.PrintBlankColumn = Convert.ToBoolean(dsSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[0]["PrintBlankColumn"].ToString());
			}
			// With no paper rows, CustomPaperSizes and CustomPaperSize keep their earlier values.
			if (dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
			{
				clsSettings.CustomPaperSizes.Clear();
				foreach (DataRow dataRow in dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows)
				{
					// Deleted rows are skipped because reading a field of a DataRow in the Deleted
					// state throws.
					if (dataRow.RowState == DataRowState.Deleted)
					{
						continue;
					}
					string customPaperName = dataRow["CustomPaperName"].ToString();
					// Widths and heights are stored in the table in millimetres and converted with
					// Fundamental.MillimeterToCentiinch for PaperSize.
					int width = Fundamental.MillimeterToCentiinch(decimal.Parse(dataRow["CustomPaperWidth"].ToString()));
					int height = Fundamental.MillimeterToCentiinch(decimal.Parse(dataRow["CustomPaperHeight"].ToString()));
					PaperSize paperSize = new PaperSize(customPaperName, width, height);
					clsSettings.CustomPaperSizes.Add(paperSize);
					// The paper whose name matches the saved CustomPaperSizeName becomes the
					// current custom paper.
					if (paperSize.PaperName == customPaperSizeName)
					{
						clsSettings.CustomPaperSize = paperSize;
					}
				}
			}
		}

		/// <summary>
		/// Index 7 turns on auto-zoom. Any other item is read as a percentage with its trailing %
		/// removed. Example: "75%" becomes a zoom of 0.75.
		/// </summary>
		private void PrintingForm_cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.printingForm.cmbZoom.SelectedIndex == 7)
			{
				this.printingForm.PrintPreviewControl1.AutoZoom = true;
				return;
			}
			this.printingForm.PrintPreviewControl1.AutoZoom = false;

            char[] trimChars = new char[] {
				'%'
			};

            string text = this.printingForm.cmbZoom.SelectedItem.ToString();
            text = text.TrimEnd(trimChars);
            double zoom = double.Parse(text) / 100.0;
			this.printingForm.PrintPreviewControl1.Zoom = zoom;
		}

		/// <summary>
		/// Each combo entry is a vertical page, so StartPage is the first physical page of that
		/// row. Example: the second entry with 3 horizontal pages starts at page 3.
		/// </summary>
		private void PrintingForm_cmbCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.printingForm.PrintPreviewControl1.StartPage = this.printingForm.cmbCurrentPage.SelectedIndex * this.queriedPageSettings.HorizontalPages;
		}

		/// <summary>
		/// Index i shows i + 1 pages side by side in the preview.
		/// </summary>
		private void PrintingForm_cmbColumns_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.printingForm.PrintPreviewControl1.Columns = this.printingForm.cmbColumns.SelectedIndex + 1;
		}

		/// <summary>
		/// Reuses the settings form unless it is missing or disposed (the accept handler disposes
		/// it), then fills it from the DataSets and printingSettings and shows it modally.
		/// </summary>
		private void PrintingForm_btnPrintingSettings_Click(object sender, EventArgs e)
		{
			if (this.printingSettingsForm == null)
			{
				this.PrintingSettingsForm_Initialize();
			}
			else
			{
				if (this.printingSettingsForm.IsDisposed)
				{
					this.PrintingSettingsForm_Initialize();
				}
			}
			this.printingSettingsForm.cmbPageNumberLocation.SelectedIndex = 0;
			// The paper combo and list are rebuilt from the non-deleted rows in table order, the
			// same order SetStandardPrintingSettingsInstance used for CustomPaperSizes, so a combo
			// index points at the same paper in that list.
			if (this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
			{
				this.printingSettingsForm.cmbCustomPaperSize.Items.Clear();
				this.printingSettingsForm.lvwCustomPaperSize.Items.Clear();
				for (int index = 0; index < this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count; index++)
				{
					if (this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index].RowState == DataRowState.Deleted)
					{
						continue;
					}
					this.printingSettingsForm.cmbCustomPaperSize.Items.Add(this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index]["CustomPaperName"].ToString());
					ListViewItem listViewItem = new ListViewItem();
					// The list item's Tag keeps its DataRow, which the delete and modify handlers
					// edit directly.
					listViewItem.Tag = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index];
					listViewItem.Text = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index]["CustomPaperName"].ToString();
					listViewItem.SubItems.Add(this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index]["CustomPaperWidth"].ToString());
					listViewItem.SubItems.Add(this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[index]["CustomPaperHeight"].ToString());
					this.printingSettingsForm.lvwCustomPaperSize.Items.Add(listViewItem);
				}
			}
			if (this.printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
			{
				this.printingSettingsForm.cmbCustomPaperSize.Enabled = true;
			}
			else
			{
				// With no custom paper, the custom paper option is disabled.
				this.printingSettingsForm.rbtnCustomPaperSize.Enabled = false;
			}
			if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count > 0)
			{
				// The saved printer is selected only when UsingDefaultPrinter is set, by matching
				// the combo item text with the saved name.
				if (this.printingSettings.UsingDefaultPrinter)
				{
					if (this.printingSettings.PrinterName == null)
					{
						this.printingSettingsForm.cmbInstalledPrinter.SelectedIndex = 0;
					}
					else
					{
						foreach (object item in this.printingSettingsForm.cmbInstalledPrinter.Items)
						{
							if (item.ToString() == this.printingSettings.PrinterName)
							{
								this.printingSettingsForm.cmbInstalledPrinter.SelectedItem = item;
								break;
							}
						}
					}
				}
				this.printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked = this.printingSettings.HorizonalScaleToOnePage;
				this.printingSettingsForm.rbtnNoHorizontalScale.Checked = !this.printingSettings.HorizonalScaleToOnePage;
				this.printingSettingsForm.rbtnNoVerticalScale.Checked = !this.printingSettings.VerticalScaleToOnePage;
				this.printingSettingsForm.rbtnVerticalScaltToOnePage.Checked = this.printingSettings.VerticalScaleToOnePage;
				this.printingSettingsForm.rbtnLandscape.Checked = this.printingSettings.Landscape;
				this.printingSettingsForm.rbtnNormal.Checked = !this.printingSettings.Landscape;
				this.printingSettingsForm.rbtnPrinterPaperSize.Checked = this.printingSettings.UsingPrinterPaperSize;
				this.printingSettingsForm.rbtnCustomPaperSize.Checked = !this.printingSettings.UsingPrinterPaperSize;
				if (this.printingSettings.CustomPaperSize != null)
				{
					// The current custom paper is found by name in CustomPaperSizes and its index
					// selects the combo item.
					for (int index = 0; index < this.printingSettings.CustomPaperSizes.Count; index++)
					{
						if (this.printingSettings.CustomPaperSizes[index].PaperName.ToString() == this.printingSettings.CustomPaperSize.PaperName.ToString())
						{
							this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex = index;
							break;
						}
					}
				}
				else
				{
					if (this.printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
					{
						this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex = 0;
					}
				}
				// Selection is by paper name, so nothing is selected when the combo does not list
				// that name.
				if (this.printingSettings.PrinterPaperSize != null)
				{
					this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem = this.printingSettings.PrinterPaperSize.PaperName;
				}
				else
				{
					if (this.printingSettingsForm.cmbPrinterPaperSize.Items.Count > 0)
					{
						this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem = this.printDocument.DefaultPageSettings.PaperSize.PaperName;
					}
				}
				if (this.printingSettings.Margins != null)
				{
                    // Margins are shown in millimetres rounded to two places; accepting converts
                    // them back.
                    this.printingSettingsForm.txtLeftMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.Margins.Left), 2).ToString();
					this.printingSettingsForm.txtRightMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.Margins.Right), 2).ToString();
					this.printingSettingsForm.txtTopMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.Margins.Top), 2).ToString();
					this.printingSettingsForm.txtBottomMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.Margins.Bottom), 2).ToString();
				}
				this.printingSettingsForm.chkInsertPageBreakAfterReportHeader.Checked = this.printingSettings.InsertPageBreakAfterReportHeader;
				this.printingSettingsForm.chkInsertPageBreakBeforeReportFooter.Checked = this.printingSettings.InsertPageBreakBeforeReportFooter;
				this.printingSettingsForm.chkPrintPageNumber.Checked = this.printingSettings.PrintPageNumber;
				this.printingSettingsForm.cmbPageNumberLocation.SelectedIndex = this.printingSettings.PageNumberLocation;
				this.printingSettingsForm.chkPrintZeroStandard.Checked = this.printingSettings.PrintZero;
				this.printingSettingsForm.chkPrintBlankColumnStandard.Checked = this.printingSettings.PrintBlankColumn;
				this.printingSettingsForm.chkPrintGridBorder.Checked = this.printingSettings.PrintGridBorder;
			}
			this.printingSettingsForm.ShowDialog();
		}

		/// <summary>
		/// Prints from the preview through the print dialog. The dialog's page range counts
		/// vertical pages, matching how PrintPage reads FromPage and ToPage.
		/// </summary>
		private void PrintingForm_btnPrint_Click(object sender, EventArgs e)
		{
			this.printingForm.PrintDialog1.Document = this.printingForm.PrintPreviewControl1.Document;
			this.printingForm.PrintDialog1.AllowPrintToFile = false;
			this.printingForm.PrintDialog1.AllowSelection = false;
			this.printingForm.PrintDialog1.AllowSomePages = true;
			this.printingForm.PrintDialog1.PrinterSettings.MinimumPage = 1;
			this.printingForm.PrintDialog1.PrinterSettings.MaximumPage = this.queriedPageSettings.VerticalPages;
			this.printingForm.PrintDialog1.PrinterSettings.FromPage = 1;
			this.printingForm.PrintDialog1.PrinterSettings.ToPage = this.queriedPageSettings.VerticalPages;
			try
			{
				// Printing goes ahead only when the dialog is confirmed and the preview still
				// shows this document.
				if (this.printingForm.PrintDialog1.ShowDialog() == DialogResult.OK && this.printingForm.PrintPreviewControl1.Document == this.printDocument)
				{
					if (this.printingSettings.UsingPrinterPaperSize)
					{
						this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
					}
					else
					{
						this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
					}
					// The chosen range and copy count are copied to printDocument, which the page
					// events read.
					this.printDocument.PrinterSettings.FromPage = this.printingForm.PrintDialog1.PrinterSettings.FromPage;
					this.printDocument.PrinterSettings.ToPage = this.printingForm.PrintDialog1.PrinterSettings.ToPage;
					this.printDocument.PrinterSettings.Copies = this.printingForm.PrintDialog1.PrinterSettings.Copies;
					// The orientation chosen in the dialog is written back into printingSettings,
					// which QueryPageSettings reads for the next layout.
					if (this.printingForm.PrintDialog1.PrinterSettings.DefaultPageSettings.Landscape)
					{
						this.printingSettings.Landscape = true;
					}
					else
					{
						this.printingSettings.Landscape = false;
					}
					// The dialog is detached from the document before printing starts.
					this.printingForm.PrintDialog1.Document = null;
					// Under Mono the preview leaves its own preview controller on the document: print
					// to the printer, not into the preview (which would dispose the pages it shows).
					this.printDocument.PrintController = new StandardPrintController();
					// Printing runs the same QueryPageSettings and PrintPage handlers as the
					// preview.
					this.printDocument.Print();
				}
			}
			catch (NullReferenceException ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "SheetPrinting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Creates the settings form for this kind of printing: the grid format tab is removed, the
		/// continuous printing group is hidden, and the paper controls stay disabled until a
		/// printer is selected.
		/// </summary>
		private void PrintingSettingsForm_Initialize()
		{
			this.printingSettingsForm = new PrintingSettingsForm();
			this.printingSettingsForm.tcPrintingSettings.TabPages.Remove(this.printingSettingsForm.tpGridFormat);
			this.printingSettingsForm.cmbCustomPaperSize.Enabled = false;
			this.printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
			this.printingSettingsForm.rbtnPrinterPaperSize.Enabled = false;
			this.printingSettingsForm.rbtnCustomPaperSize.Enabled = false;
			this.printingSettingsForm.chkPrintZeroStandard.Checked = false;
			// Defaults for a new form; loaded settings in the button handler override them when a
			// settings row exists.
			this.printingSettingsForm.chkPrintBlankColumnStandard.Checked = true;
			this.printingSettingsForm.gpbContinuousPrinting.Visible = false;
			this.printingSettingsForm.gpbStandardPrinting.Top = this.printingSettingsForm.tpFormat.Top;
			this.printingSettingsForm.btnAccept.Click += new EventHandler(this.PrintingSettingsForm_btnAccept_Click);
			this.printingSettingsForm.btnCancel.Click += new EventHandler(this.PrintingSettingsForm_btnCancel_Click);
			this.printingSettingsForm.cmbInstalledPrinter.SelectedIndexChanged += new EventHandler(this.PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged);
			this.printingSettingsForm.cmbCustomPaperSize.SelectedIndexChanged += new EventHandler(this.PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged);
			this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndexChanged += new EventHandler(this.PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged);
			this.printingSettingsForm.rbtnCustomPaperSize.CheckedChanged += new EventHandler(this.PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged);
			this.printingSettingsForm.rbtnPrinterPaperSize.CheckedChanged += new EventHandler(this.PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged);
			this.printingSettingsForm.btnAddNewCustomPaperSize.Click += new EventHandler(this.PrintingSettingsForm_btnAddNewCustomPaperSize_Click);
			this.printingSettingsForm.btnDeleteCustomPaperSize.Click += new EventHandler(this.PrintingSettingsForm_btnDeleteCustomPaperSize_Click);
			this.printingSettingsForm.btnModifyCustomPaperSize.Click += new EventHandler(this.PrintingSettingsForm_btnModifyCustomPaperSize_Click);
			this.printingSettingsForm.lvwCustomPaperSize.DoubleClick += new EventHandler(this.PrintingSettingsForm_lvwCustomPaperSize_DoubleClick);
		}

		/// <summary>
		/// Checks each input in turn; on the first failure it shows a message, switches to the
		/// right tab, focuses the field and leaves the form open. On success it writes the settings
		/// row, saves, reloads printingSettings and closes the form.
		/// </summary>
		private void PrintingSettingsForm_btnAccept_Click(object sender, EventArgs e)
		{
			if (this.printingSettingsForm.cmbInstalledPrinter.SelectedItem == null)
			{
				MessageBox.Show("请选择打印机！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
				this.printingSettingsForm.cmbInstalledPrinter.Focus();
			}
			else
			{
				if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked && this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem == null)
				{
					MessageBox.Show("请选择预定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
					this.printingSettingsForm.cmbPrinterPaperSize.Focus();
				}
				else
				{
					if (this.printingSettingsForm.rbtnCustomPaperSize.Checked && this.printingSettingsForm.cmbCustomPaperSize.SelectedItem == null)
					{
						MessageBox.Show("请选择自定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
						this.printingSettingsForm.cmbCustomPaperSize.Focus();
					}
					else
					{
						if (Information.IsNumeric(this.printingSettingsForm.txtBottomMargin.Text) != true)
						{
							MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
							this.printingSettingsForm.txtBottomMargin.Focus();
						}
						else
						{
							if (Information.IsNumeric(this.printingSettingsForm.txtLeftMargin.Text) != true)
							{
								MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
								this.printingSettingsForm.txtLeftMargin.Focus();
							}
							else
							{
								if (Information.IsNumeric(this.printingSettingsForm.txtRightMargin.Text) != true)
								{
									MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
									this.printingSettingsForm.txtRightMargin.Focus();
								}
								else
								{
									if (Information.IsNumeric(this.printingSettingsForm.txtTopMargin.Text) != true)
									{
										MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
										this.printingSettingsForm.txtTopMargin.Focus();
									}
									else
									{
										// Both count fields must pass
										// SharedCommon.IsPositiveInteger before anything is saved.
										if (SharedCommon.IsPositiveInteger(this.printingSettingsForm.txtDataCountPerPage.Text) != true)
										{
											MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
											this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpFormat;
											this.printingSettingsForm.txtDataCountPerPage.Focus();
										}
										else
										{
											if (SharedCommon.IsPositiveInteger(this.printingSettingsForm.txtDetailCountPerData.Text) != true)
											{
												MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpFormat;
												this.printingSettingsForm.txtDetailCountPerData.Focus();
											}
											else
											{
												DataRow dataRow = null;
												// The row is found by PrintingSettingsName; the
												// first match is used.
												for (int index = 0; index < this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count; index++)
												{
													if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[index]["PrintingSettingsName"].ToString() == this.PrintingSettingsName.ToString())
													{
														dataRow = this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows[index];
														break;
													}
												}
												if (dataRow == null)
												{
													// A new row also stores PrintingSettingsIndex, which
													// the database read filters on.
													dataRow = this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].NewRow();
													dataRow["PrintingSettingsName"] = this.PrintingSettingsName;
													dataRow["PrintingSettingsIndex"] = this.PrintingSettingsIndex;
													dataRow["HorizontalScaleToOnePage"] = this.printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
													dataRow["VerticalScaleToOnePage"] = this.printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
													dataRow["PrinterName"] = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
													dataRow["Landscape"] = this.printingSettingsForm.rbtnLandscape.Checked;
													dataRow["UsingDefaultPrinter"] = this.printingSettingsForm.rbtnCustomPaperSize.Checked;
													dataRow["UsingPrinterPaperSize"] = this.printingSettingsForm.rbtnPrinterPaperSize.Checked;
													if (this.printingSettingsForm.cmbCustomPaperSize.SelectedItem != null)
													{
														dataRow["CustomPaperSizeName"] = this.printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
													}
													if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null)
													{
														dataRow["PrinterPaperSizeName"] = this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
													}
													// Margins are typed in millimetres and stored
													// converted with Fundamental.MillimeterToCentiinch.
													dataRow["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtBottomMargin.Text));
													dataRow["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtLeftMargin.Text));
													dataRow["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRightMargin.Text));
													dataRow["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtTopMargin.Text));
													dataRow["InsertPageBreakAfterReportHeader"] = this.printingSettingsForm.chkInsertPageBreakAfterReportHeader.Checked;
													dataRow["InsertPageBreakBeforeReportFooter"] = this.printingSettingsForm.chkInsertPageBreakBeforeReportFooter.Checked;
													dataRow["PrintPageNumber"] = this.printingSettingsForm.chkPrintPageNumber.Checked;
													dataRow["PageNumberLocation"] = this.printingSettingsForm.cmbPageNumberLocation.SelectedIndex;
													dataRow["PrintBlankColumn"] = this.printingSettingsForm.chkPrintBlankColumnStandard.Checked;
													dataRow["PrintGridBorder"] = this.printingSettingsForm.chkPrintGridBorder.Checked;
													dataRow["PrintZero"] = this.printingSettingsForm.chkPrintZeroStandard.Checked;
													this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Add(dataRow);
												}
												else
												{
													// Existing rows are edited between BeginEdit and
													// EndEdit; PrintingSettingsIndex keeps its stored
													// value.
													dataRow.BeginEdit();
													dataRow["PrintingSettingsName"] = this.PrintingSettingsName;
													dataRow["HorizontalScaleToOnePage"] = this.printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
													dataRow["VerticalScaleToOnePage"] = this.printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
													dataRow["PrinterName"] = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
													dataRow["Landscape"] = this.printingSettingsForm.rbtnLandscape.Checked;
													dataRow["UsingDefaultPrinter"] = this.printingSettingsForm.rbtnCustomPaperSize.Checked;
													dataRow["UsingPrinterPaperSize"] = this.printingSettingsForm.rbtnPrinterPaperSize.Checked;
													if (this.printingSettingsForm.cmbCustomPaperSize.SelectedItem != null)
													{
														dataRow["CustomPaperSizeName"] = this.printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
													}
													if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null)
													{
														dataRow["PrinterPaperSizeName"] = this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
													}
													dataRow["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtBottomMargin.Text));
													dataRow["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtLeftMargin.Text));
													dataRow["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRightMargin.Text));
													dataRow["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtTopMargin.Text));
													dataRow["InsertPageBreakAfterReportHeader"] = this.printingSettingsForm.chkInsertPageBreakAfterReportHeader.Checked;
													dataRow["InsertPageBreakBeforeReportFooter"] = this.printingSettingsForm.chkInsertPageBreakBeforeReportFooter.Checked;
													dataRow["PrintPageNumber"] = this.printingSettingsForm.chkPrintPageNumber.Checked;
													dataRow["PageNumberLocation"] = this.printingSettingsForm.cmbPageNumberLocation.SelectedIndex;
													dataRow["PrintBlankColumn"] = this.printingSettingsForm.chkPrintBlankColumnStandard.Checked;
													dataRow["PrintGridBorder"] = this.printingSettingsForm.chkPrintGridBorder.Checked;
													dataRow["PrintZero"] = this.printingSettingsForm.chkPrintZeroStandard.Checked;
													dataRow.EndEdit();
												}
												// The XML files are always written; the database is
												// written too only when the database constructor
												// enabled it.
												this.SavePrintingSettingsToFile();
												this.SaveCustomPaperSizesToFile();
												if (this.allowSaveToDb)
												{
													this.SavePrintingSettingsToDb();
													this.SaveCustomPaperSizesToDb();
												}
												// printingSettings is reloaded from the DataSet just
												// saved, so the next layout uses the new values.
												this.SetStandardPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
												if (this.printingForm != null)
												{
													// When a preview is open and no job is running, the
													// preview is redrawn and printDocument gets the new
													// printer, orientation, margins and paper.
													if (!this.pageSettingsQueried)
													{
														this.printingForm.PrintPreviewControl1.InvalidatePreview();
														if (this.dataSetPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Rows.Count > 0)
														{
															this.printDocument.PrinterSettings.PrinterName = this.printingSettings.PrinterName;
															this.printDocument.DefaultPageSettings.Landscape = this.printingSettings.Landscape;
															this.printDocument.DefaultPageSettings.Margins = this.printingSettings.Margins;
															if (this.printingSettings.UsingPrinterPaperSize)
															{
																if (this.printingSettings.PrinterPaperSize != null)
																{
																	this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
																	this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
																}
															}
															else
															{
																this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
																this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
															}
														}
													}
												}
												// The form is always closed, then disposed. A later call must therefore create a new
												// settings form.
												this.printingSettingsForm.Close();
												// After Close and Dispose, the settings button
												// handler creates a new form on its next use.
												this.printingSettingsForm.Dispose();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// RejectChanges returns both DataSets to their last AcceptChanges state, undoing rows
		/// added, changed or deleted through the paper handlers.
		/// </summary>
		private void PrintingSettingsForm_btnCancel_Click(object sender, EventArgs e)
		{
			if (this.dataSetPrintingSettings != null)
			{
				this.dataSetPrintingSettings.RejectChanges();
			}
			if (this.dataSetCustomPaperSizes != null)
			{
				this.dataSetCustomPaperSizes.RejectChanges();
			}
		}

		/// <summary>
		/// The first printer selection enables the paper controls and picks the printer paper
		/// option. The printer name goes into printDocument so PaperSizes lists that printer's
		/// papers.
		/// </summary>
		private void PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.printingSettingsForm.rbtnPrinterPaperSize.Checked && !this.printingSettingsForm.rbtnCustomPaperSize.Checked)
			{
				this.printingSettingsForm.cmbCustomPaperSize.Enabled = true;
				this.printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
				this.printingSettingsForm.rbtnPrinterPaperSize.Enabled = true;
				this.printingSettingsForm.rbtnCustomPaperSize.Enabled = true;
				this.printingSettingsForm.rbtnPrinterPaperSize.Checked = true;
			}
			this.printDocument.PrinterSettings.PrinterName = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
			// paperSizes holds the papers the combo lists, in its order, so the size label can
			// look the chosen paper up by the combo index.
			this.paperSizes = new PrinterSettings.PaperSizeCollection(new PaperSize[0]);
			this.printingSettingsForm.cmbPrinterPaperSize.Items.Clear();
			// Papers of kind Custom are left out of the combo and of paperSizes alike, keeping
			// both in the same order.
			foreach (PaperSize paperSize in this.printDocument.PrinterSettings.PaperSizes)
			{
				if (paperSize.Kind != PaperKind.Custom)
				{
					this.printingSettingsForm.cmbPrinterPaperSize.Items.Add(paperSize.PaperName);
					this.paperSizes.Add(paperSize);
				}
			}
			// Accept is disabled while the printer paper option is chosen but the printer lists no
			// paper.
			if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked && this.printingSettingsForm.cmbPrinterPaperSize.Items.Count == 0)
			{
				this.printingSettingsForm.btnAccept.Enabled = false;
			}
			else
			{
				this.printingSettingsForm.btnAccept.Enabled = true;
			}
		}

		/// <summary>
		/// Shows the chosen custom paper as width × height in millimetres rounded to two places; it
		/// relies on the combo and CustomPaperSizes sharing order.
		/// </summary>
		private void PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.printingSettings != null && this.printingSettingsForm.rbtnCustomPaperSize.Checked && this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0)
			{
				this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height), 2).ToString();
			}
		}
		/// <summary>
		/// Same label for a printer paper, read from paperSizes by the combo index.
		/// </summary>
		private void PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.printingSettings != null && this.printingSettingsForm.rbtnPrinterPaperSize.Checked && this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0)
			{
				this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
			}
		}

		/// <summary>
		/// Choosing custom paper disables the printer paper combo and updates the size label.
		/// </summary>
		private void PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged(object sender, EventArgs e)
		{
			if (this.printingSettingsForm.rbtnCustomPaperSize.Checked)
			{
				this.printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
				this.printingSettingsForm.cmbCustomPaperSize.Enabled = true;
				if (this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0 && this.printingSettings.CustomPaperSizes.Count > 0)
				{
					this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height), 2).ToString();
				}
			}
		}

		/// <summary>
		/// Choosing printer paper disables the custom combo and shows the selected printer paper's
		/// size.
		/// </summary>
		private void PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged(object sender, EventArgs e)
		{
			if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked)
			{
				this.printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
				this.printingSettingsForm.cmbCustomPaperSize.Enabled = false;
				if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0)
				{
					this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
				}
			}
		}

		/// <summary>
		/// Opens the paper form in add mode. Both accept handlers are removed before one is
		/// attached, so the shared accept button runs exactly one handler however often the form is
		/// reused; removing a handler that is not attached does nothing.
		/// </summary>
		private void PrintingSettingsForm_btnAddNewCustomPaperSize_Click(object sender, EventArgs e)
		{
			if (this.customPaperSizeForm == null)
			{
				this.CustomPaperSizeForm_Initialize();
			}
			else
			{
				if (this.customPaperSizeForm.IsDisposed)
				{
					this.CustomPaperSizeForm_Initialize();
				}
			}
			this.customPaperSizeForm.btnAccept.Click -= new EventHandler(this.CustomPaperSizeForm_AddNew_btnAccept_Click);
			this.customPaperSizeForm.btnAccept.Click -= new EventHandler(this.CustomPaperSizeForm_Modify_btnAccept_Click);
			this.customPaperSizeForm.btnAccept.Click += new EventHandler(this.CustomPaperSizeForm_AddNew_btnAccept_Click);
			this.customPaperSizeForm.ShowDialog();
		}

		/// <summary>
		/// Deletes every selected paper after confirmation. Delete marks each row Deleted (an Added
		/// row is removed outright); the change is written when the settings are accepted and
		/// reverted by cancel.
		/// </summary>
		private void PrintingSettingsForm_btnDeleteCustomPaperSize_Click(object sender, EventArgs e)
		{
			if (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0)
			{
				MessageBox.Show("请选择要删除的自定义纸张", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				if (MessageBox.Show("确定删除这 " + this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count.ToString() + " 个自定义纸张吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Removing a list item also removes it from SelectedItems, so the loop ends
					// when none are left.
					while (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count > 0)
					{
						DataRow dataRow = (DataRow)this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
						dataRow.Delete();
						this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Remove();
					}
				}
			}
		}

		/// <summary>
		/// Opens the paper form in modify mode for the first selected paper, with the stored
		/// millimetre values filled in.
		/// </summary>
		private void PrintingSettingsForm_btnModifyCustomPaperSize_Click(object sender, EventArgs e)
		{
			if (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0)
			{
				MessageBox.Show("请选择要修改的自定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				if (this.customPaperSizeForm == null)
				{
					this.CustomPaperSizeForm_Initialize();
				}
				else
				{
					if (this.customPaperSizeForm.IsDisposed)
					{
						this.CustomPaperSizeForm_Initialize();
					}
				}
				this.customPaperSizeForm.btnAccept.Click -= new EventHandler(this.CustomPaperSizeForm_AddNew_btnAccept_Click);
				this.customPaperSizeForm.btnAccept.Click -= new EventHandler(this.CustomPaperSizeForm_Modify_btnAccept_Click);
				this.customPaperSizeForm.btnAccept.Click += new EventHandler(this.CustomPaperSizeForm_Modify_btnAccept_Click);
				DataRow dataRow = (DataRow)this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
				this.customPaperSizeForm.txtCustomPaperName.Text = dataRow["CustomPaperName"].ToString();
				this.customPaperSizeForm.txtPaperHeight.Text = dataRow["CustomPaperHeight"].ToString();
				this.customPaperSizeForm.txtPaperWidth.Text = dataRow["CustomPaperWidth"].ToString();
				this.customPaperSizeForm.ShowDialog();
			}
		}

		/// <summary>
		/// A double click on a paper acts like the modify button.
		/// </summary>
		private void PrintingSettingsForm_lvwCustomPaperSize_DoubleClick(object sender, EventArgs e)
		{
			this.PrintingSettingsForm_btnModifyCustomPaperSize_Click(sender, e);
		}

		/// <summary>
		/// A fresh paper form starts with empty name and size boxes.
		/// </summary>
		private void CustomPaperSizeForm_Initialize()
		{
			this.customPaperSizeForm = new CustomPaperSizeForm();
			this.customPaperSizeForm.txtCustomPaperName.Text = "";
			this.customPaperSizeForm.txtPaperWidth.Text = "";
			this.customPaperSizeForm.txtPaperHeight.Text = "";
		}

		/// <summary>
		/// Adds a paper after checking the name and both numbers. The new paper goes into the
		/// table, the list, printingSettings.CustomPaperSizes and the combo, keeping the combo and
		/// list in the same order; the boxes are cleared so another paper can be entered.
		/// </summary>
		private void CustomPaperSizeForm_AddNew_btnAccept_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.customPaperSizeForm.txtCustomPaperName.Text.Trim()))
			{
				MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.customPaperSizeForm.txtCustomPaperName.Focus();
			}
			else
			{
                if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(this.customPaperSizeForm.txtPaperWidth.Text)) != true)
				{
					MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.customPaperSizeForm.txtPaperWidth.Focus();
				}
				else
				{
					if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(this.customPaperSizeForm.txtPaperHeight.Text)) != true)
					{
						MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.customPaperSizeForm.txtPaperHeight.Focus();
					}
					else
					{
                        using (DataView dataView = new DataView())
                        {
							dataView.Table = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
							// Single quotes are doubled for the filter expression, so a name like
							// A4'x is matched as 'A4''x'. The view shows current rows only, so a
							// deleted paper's name can be reused.
							dataView.RowFilter = "CustomPaperName='" + this.customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
							if (dataView.Count > 0)
							{
								MessageBox.Show("自定义纸张：" + this.customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.customPaperSizeForm.txtCustomPaperName.Focus();
								return;
							}
                        }
						DataRow dataRow = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].NewRow();
						dataRow["CustomPaperName"] = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
						// Width and height are stored as the typed millimetre text; the PaperSize
						// below gets the converted values.
						dataRow["CustomPaperWidth"] = this.customPaperSizeForm.txtPaperWidth.Text.Trim();
						dataRow["CustomPaperHeight"] = this.customPaperSizeForm.txtPaperHeight.Text.Trim();
						this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Add(dataRow);
						ListViewItem listViewItem = new ListViewItem();
						listViewItem.Tag = dataRow;
						listViewItem.Text = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
						listViewItem.SubItems.Add(this.customPaperSizeForm.txtPaperWidth.Text.Trim());
						listViewItem.SubItems.Add(this.customPaperSizeForm.txtPaperHeight.Text.Trim());
						this.printingSettingsForm.lvwCustomPaperSize.Items.Add(listViewItem);
						string customPaperName = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
						int width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.customPaperSizeForm.txtPaperWidth.Text.Trim()));
						int height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.customPaperSizeForm.txtPaperHeight.Text.Trim()));
						PaperSize paperSize = new PaperSize(customPaperName, width, height);
						this.printingSettings.CustomPaperSizes.Add(paperSize);
						this.printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);
						this.customPaperSizeForm.txtCustomPaperName.Clear();
						this.customPaperSizeForm.txtPaperHeight.Clear();
						this.customPaperSizeForm.txtPaperWidth.Clear();
						this.customPaperSizeForm.txtCustomPaperName.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Saves changes to the selected paper. The duplicate check runs only when the name
		/// changed, so saving the same name again is allowed.
		/// </summary>
		private void CustomPaperSizeForm_Modify_btnAccept_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.customPaperSizeForm.txtCustomPaperName.Text.Trim()))
			{
				MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.customPaperSizeForm.txtCustomPaperName.Focus();
			}
			else
			{
				if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(this.customPaperSizeForm.txtPaperWidth.Text)) != true)
				{
					MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.customPaperSizeForm.txtPaperWidth.Focus();
				}
				else
				{
					if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(this.customPaperSizeForm.txtPaperHeight.Text)) != true)
					{
						MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.customPaperSizeForm.txtPaperHeight.Focus();
					}
					else
					{
						if (this.customPaperSizeForm.txtCustomPaperName.Text.Trim() != this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Text)
						{
                            DataView dataView = new DataView();
							dataView.Table = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
							dataView.RowFilter = "CustomPaperName='" + this.customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
							if (dataView.Count > 0)
							{
								MessageBox.Show("自定义纸张：" + this.customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.customPaperSizeForm.txtCustomPaperName.Focus();
								return;
							}
						}
						// Matching PaperSize entries are found by the row's old name, so this loop
						// must run before the row is updated below.
						DataRow dataRow = (DataRow)this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
						for (int index = 0; index < this.printingSettings.CustomPaperSizes.Count; index++)
						{
							if (this.printingSettings.CustomPaperSizes[index].PaperName == dataRow["CustomPaperName"].ToString())
							{
								this.printingSettings.CustomPaperSizes[index].PaperName = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
								this.printingSettings.CustomPaperSizes[index].Width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.customPaperSizeForm.txtPaperWidth.Text.Trim()));
								this.printingSettings.CustomPaperSizes[index].Height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.customPaperSizeForm.txtPaperHeight.Text.Trim()));
							}
						}
						dataRow.BeginEdit();
						dataRow["CustomPaperName"] = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
						dataRow["CustomPaperWidth"] = this.customPaperSizeForm.txtPaperWidth.Text.Trim();
						dataRow["CustomPaperHeight"] = this.customPaperSizeForm.txtPaperHeight.Text.Trim();
						dataRow.EndEdit();
						ListViewItem listViewItem = this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0];
						listViewItem.Text = this.customPaperSizeForm.txtCustomPaperName.Text.Trim();
						listViewItem.SubItems[1].Text = this.customPaperSizeForm.txtPaperWidth.Text.Trim();
						listViewItem.SubItems[2].Text = this.customPaperSizeForm.txtPaperHeight.Text.Trim();
						// The custom combo is rebuilt from CustomPaperSizes so renamed papers show
						// their new names.
						this.printingSettingsForm.cmbCustomPaperSize.Items.Clear();
						foreach (PaperSize paperSize in this.printingSettings.CustomPaperSizes)
						{
							this.printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);
						}
						// The form is closed and disposed after a modify; the next add or modify
						// creates a new one.
						this.customPaperSizeForm.Close();
						this.customPaperSizeForm.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Draws one header or footer cell into rect. Picture box cells draw their Tag image;
		/// Regular cells draw their text; Advanced cells split the rectangle into a caption part
		/// (DataBindCaptionWidthPercentage of the width, on the left) and a value part on the
		/// right. Rectangles 2 wide or less get no text or image.
		/// </summary>
		private void DrawCell(PrintPageEventArgs e, RectangleF rect, Cell cell, float scale)
		{
			RectangleF layoutRectangle = default(RectangleF);
			SizeF sizeF = default(SizeF);
			StringFormat genericDefault = StringFormat.GenericDefault;
			genericDefault.Trimming = StringTrimming.None;
			// The shared static pen is set on every call before the image border uses it.
			StandardPrinting.penPictureBoxBorder.DashStyle = DashStyle.Dash;
			StandardPrinting.penPictureBoxBorder.Width = 1f;
			StandardPrinting.penPictureBoxBorder.LineJoin = LineJoin.Round;
			if (cell != null)
			{
				genericDefault.Alignment = cell.Format.HAlign;
				if (cell.DataBindControlType == CellBindedControlType.PictureBox)
				{
					Image image = cell.Tag as Image;
					if (image != null && (double)rect.Width > 2.0)
					{
						Fundamental.DrawCellImage(e, rect, image, StandardPrinting.penPictureBoxBorder);
					}
				}
                if (cell.Type == CellType.Regular)
                {
                    string text;

                    // Cells without a Name print their trimmed Text; named cells print
                    // FormattedText.
                    if (cell.Name == null)
                    {
                        text = cell.Text.Trim();
                    }
                    else
                    {
                        text = cell.FormattedText;
                    }
                    if (!string.IsNullOrEmpty(text) && (double)rect.Width > 2.0)
                    {
                        int charactersFitted;
                        int linesFilled;
                        SizeF fullSize = default(SizeF);
                        // ScaleFontToFit measures the text at full size against the cell width and
                        // printable height, then GetCellScaleFont shrinks the font by the ratio of
                        // cell to text size. Otherwise the font follows the page scale through
                        // GetScaleFont.
                        if (cell.ScaleFontToFit)
                        {
                            using (Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                            {
                                sizeF = e.Graphics.MeasureString(text, font, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                                fullSize = sizeF;
                            }
                            using (Font cellScaleFont = this.GetCellScaleFont(rect, sizeF, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                            {
                                sizeF = e.Graphics.MeasureString(text, cellScaleFont, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                            }
                        }
                        else
                        {
                            using (Font scaleFont = StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                            {
                                sizeF = e.Graphics.MeasureString(text, scaleFont, new SizeF(rect.Width, rect.Height), genericDefault, out charactersFitted, out linesFilled);
                            }
                        }
                        // The drawing font is built the same way as the font used for the second
                        // measurement, so the measured height matches what is drawn.
                        using (Font scaleFont = cell.ScaleFontToFit ? this.GetCellScaleFont(rect, fullSize, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle) : StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                        {
                            if (cell.Format.VAlign == VerticalAlignment.Bottom)
                            {
                                layoutRectangle = new RectangleF(rect.Left, rect.Top + (rect.Height - sizeF.Height), rect.Width, sizeF.Height);
                                GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                            }
                            if (cell.Format.VAlign == VerticalAlignment.Middle)
                            {
                                // Middle alignment centres the measured text height, rounded up,
                                // plus one. Example: a 40-high cell with 14-high text starts 14
                                // below the top.
                                layoutRectangle = new RectangleF(rect.Left, (float)Math.Ceiling((double)((rect.Height - sizeF.Height) / 2f)) + rect.Top + 1f, rect.Width, sizeF.Height);
                                GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                            }
                            if (cell.Format.VAlign == VerticalAlignment.Top)
                            {
                                layoutRectangle = new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
                                GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                            }
                        }
                    }
                }
                if (cell.Type == CellType.Advanced && cell.DataBindControlType != CellBindedControlType.PictureBox)
                {
                    genericDefault.Alignment = cell.Format.BindTextHAlign;
                    // The caption is only drawn when the cell has a font face and a positive font
                    // size.
                    if (!string.IsNullOrEmpty(cell.Format.FontFace) && cell.Format.FontSize > 0f)
                    {
                        string text = cell.DataBindCaption.ToString();
                        if (!string.IsNullOrEmpty(text) && (double)rect.Width > 2.0)
                        {
                            int charactersFitted;
                            int linesFilled;
                            SizeF fullSize = default(SizeF);
                            if (cell.ScaleFontToFit)
                            {
                                using (Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    sizeF = e.Graphics.MeasureString(text, font, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                                    fullSize = sizeF;
                                }
                                using (Font cellScaleFont = this.GetCellScaleFont(rect, sizeF, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    sizeF = e.Graphics.MeasureString(text, cellScaleFont, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                                }
                            }
                            else
                            {
                                using (Font scaleFont = StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    // Without fitting, the caption is measured within its share of
                                    // the width. Example: 0.3 of a 200-wide cell gives 60.
                                    sizeF = e.Graphics.MeasureString(text, scaleFont, new SizeF(rect.Width * (float)cell.DataBindCaptionWidthPercentage, rect.Height), genericDefault, out charactersFitted, out linesFilled);
                                }
                            }
                            using (Font scaleFont = cell.ScaleFontToFit ? this.GetCellScaleFont(rect, fullSize, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle) : StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                            {
                                if (cell.Format.BindTextVAlign == VerticalAlignment.Bottom)
                                {
                                    layoutRectangle = new RectangleF(rect.Left, rect.Top + (rect.Height - sizeF.Height), rect.Width * (float)cell.DataBindCaptionWidthPercentage, sizeF.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                                if (cell.Format.BindTextVAlign == VerticalAlignment.Middle)
                                {
                                    layoutRectangle = new RectangleF(rect.Left, (float)Math.Ceiling((double)((rect.Height - sizeF.Height) / 2f)) + rect.Top + 1f, rect.Width * (float)cell.DataBindCaptionWidthPercentage, sizeF.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                                if (cell.Format.BindTextVAlign == VerticalAlignment.Top)
                                {
                                    layoutRectangle = new RectangleF(rect.Left, rect.Top, rect.Width * (float)cell.DataBindCaptionWidthPercentage, rect.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                            }
                        }
                        // The value part switches to the cell's own horizontal alignment and fills
                        // the remaining 1 − percentage of the width.
                        genericDefault.Alignment = cell.Format.HAlign;
                        text = cell.FormattedText;
                        if (!string.IsNullOrEmpty(text) && (double)rect.Width > 2.0)
                        {
                            int charactersFitted;
                            int linesFilled;
                            SizeF fullSize = default(SizeF);
                            if (cell.ScaleFontToFit)
                            {
                                using (Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    sizeF = e.Graphics.MeasureString(cell.FormattedText, font, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                                    fullSize = sizeF;
                                }
                                using (Font cellScaleFont = this.GetCellScaleFont(rect, sizeF, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    sizeF = e.Graphics.MeasureString(cell.FormattedText, cellScaleFont, new SizeF(rect.Width, this.printableHeight), genericDefault, out charactersFitted, out linesFilled);
                                }
                            }
                            else
                            {
                                using (Font scaleFont = StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                                {
                                    sizeF = e.Graphics.MeasureString(cell.FormattedText, scaleFont, new SizeF(rect.Width * (float)(1 - cell.DataBindCaptionWidthPercentage), rect.Height), genericDefault, out charactersFitted, out linesFilled);
                                }
                            }
                            using (Font scaleFont = cell.ScaleFontToFit ? this.GetCellScaleFont(rect, fullSize, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle) : StandardPrinting.GetScaleFont(scale, cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                            {
                                if (cell.Format.VAlign == VerticalAlignment.Bottom)
                                {
                                    layoutRectangle = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage, rect.Top + (rect.Height - sizeF.Height), rect.Width * (1f - (float)cell.DataBindCaptionWidthPercentage), sizeF.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                                if (cell.Format.VAlign == VerticalAlignment.Middle)
                                {
                                    layoutRectangle = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage, (float)Math.Ceiling((double)((rect.Height - sizeF.Height) / 2f)) + rect.Top + 1f, rect.Width * (1f - (float)cell.DataBindCaptionWidthPercentage), sizeF.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                                if (cell.Format.VAlign == VerticalAlignment.Top)
                                {
                                    layoutRectangle = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage, rect.Top, rect.Width * (1f - (float)cell.DataBindCaptionWidthPercentage), rect.Height);
                                    GridPrinting.DrawString(this.printDocument, e, text, scaleFont, this.solidBrushContent, layoutRectangle, genericDefault);
                                }
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Draws one grid cell: an optional one-unit border on all four sides, then the text
		/// centred vertically and allowed to wrap.
		/// </summary>
		private void DrawGridNode(PrintPageEventArgs e, RectangleF rect, string text, StringAlignment stringAlignment, Font f, bool drawBorder)
		{
			RectangleF layoutRectangle = default(RectangleF);
			SizeF sizeF = default(SizeF);
			StringFormat genericDefault = StringFormat.GenericDefault;
			genericDefault.Alignment = stringAlignment;
			if (drawBorder)
			{
				e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
				e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
				e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y + rect.Height, rect.X + rect.Width, rect.Y + rect.Height);
				e.Graphics.DrawLine(this.penBorder, rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
			}
			if (!string.IsNullOrEmpty(text) && (double)rect.Width > 2.0)
			{
                int charactersFitted;
                int linesFilled;
                sizeF = e.Graphics.MeasureString(text, f, new SizeF(rect.Width, rect.Height), genericDefault, out charactersFitted, out linesFilled);
				layoutRectangle = new RectangleF(rect.Left, (float)Math.Ceiling((double)((rect.Height - sizeF.Height) / 2f)) + rect.Top + 1f, rect.Width, sizeF.Height);
				GridPrinting.DrawString(this.printDocument, e, text, f, this.solidBrushContent, layoutRectangle, genericDefault);
			}
		}

        /// <summary>
        /// Same as the six-argument overload, except that drawEllipsis stops wrapping and trims
        /// overflowing text with an ellipsis at a word boundary.
        /// </summary>
        private void DrawGridNode(PrintPageEventArgs e, RectangleF rect, string text, StringAlignment stringAlignment, Font f, bool drawBorder, bool drawEllipsis)
        {
            SizeF size;
            StringFormat format = StringFormat.GenericDefault;
            format.Alignment = stringAlignment;
            if (drawEllipsis)
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisWord;
            }
            if (drawBorder)
            {
                e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
                e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
                e.Graphics.DrawLine(this.penBorder, rect.X, rect.Y + rect.Height, rect.X + rect.Width, rect.Y + rect.Height);
                e.Graphics.DrawLine(this.penBorder, rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
            }
            if (!string.IsNullOrEmpty(text) && (double)rect.Width > 2.0)
            {
                int charactersFitted;
                int linesFilled;
                size = e.Graphics.MeasureString(text, f, new SizeF(rect.Width, rect.Height), format, out charactersFitted, out linesFilled);
                RectangleF layoutRectangle = new RectangleF(rect.Left, (float)Math.Ceiling((double)((rect.Height - size.Height) / 2f)) + rect.Top + 1f, rect.Width, size.Height);
                GridPrinting.DrawString(this.printDocument, e, text, f, this.solidBrushContent, layoutRectangle, format);
            }
        }
		/// <summary>
		/// Draws the outer grid border with the pen the caller passes.
		/// </summary>
		private static void DrawGridBorder(PrintPageEventArgs e, RectangleF RectF, Pen pen)
		{
			e.Graphics.DrawRectangle(pen, RectF.X, RectF.Y, RectF.Width, RectF.Height);
		}

        private static void DrawCellStyle(PrintPageEventArgs e, RectangleF Rect, CellStyle cellStyle)
        {
            if (cellStyle.Border.HasTopBorder)
            {
                if ((!cellStyle.Border.HasLeftBorder) && (!cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), (float)cellStyle.Border.TopBorderWidth), (float)(Rect.X), (float)(Rect.Y), (float)(Rect.X + Rect.Width), (float)(Rect.Y));
                }
                else if ((cellStyle.Border.HasLeftBorder) && (!cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), (float)(Rect.X - cellStyle.Border.LeftBorderWidth / 2f), (float)(Rect.Y), (float)(Rect.X + Rect.Width), (float)(Rect.Y));
                }
                else if ((!cellStyle.Border.HasLeftBorder) && (cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), (float)(Rect.X), (float)(Rect.Y), (float)(Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2f), (float)(Rect.Y));
                }
                else if ((cellStyle.Border.HasLeftBorder) && (cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), (float)(Rect.X - cellStyle.Border.LeftBorderWidth / 2f), (float)(Rect.Y), (float)(Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2f), (float)(Rect.Y));
                }
            }

            if (cellStyle.Border.HasBottomBorder)
            {
                if ((!cellStyle.Border.HasLeftBorder) && (!cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), (float)cellStyle.Border.BottomBorderWidth), (float)(Rect.X), (float)(Rect.Y + Rect.Height), (float)(Rect.X + Rect.Width), (float)(Rect.Y + Rect.Height));
                }
                else if ((cellStyle.Border.HasLeftBorder) && (!cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), (float)(Rect.X - cellStyle.Border.LeftBorderWidth / 2f), (float)(Rect.Y + Rect.Height), (float)(Rect.X + Rect.Width), (float)(Rect.Y + Rect.Height));
                }
                else if ((!cellStyle.Border.HasLeftBorder) && (cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), (float)(Rect.X), (float)(Rect.Y + Rect.Height), (float)(Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2f), (float)(Rect.Y + Rect.Height));
                }
                else if ((cellStyle.Border.HasLeftBorder) && (cellStyle.Border.HasRightBorder))
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), (float)(Rect.X - cellStyle.Border.LeftBorderWidth / 2f), (float)(Rect.Y + Rect.Height), (float)(Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2f), (float)(Rect.Y + Rect.Height));
                }
            }

            if (cellStyle.Border.HasLeftBorder)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.LeftBorderWidth), (float)(Rect.X), (float)(Rect.Y), (float)(Rect.X), (float)(Rect.Y + Rect.Height));
            }

            if (cellStyle.Border.HasRightBorder)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.RightBorderWidth), (float)(Rect.X + Rect.Width), (float)(Rect.Y), (float)(Rect.X + Rect.Width), (float)(Rect.Y + Rect.Height));
            }

            // The top-left diagonal runs from the top-left to the bottom-right corner; the
            // bottom-left one from the top-right to the bottom-left corner.
            if (cellStyle.Border.HasTopLeftDiagonalLine)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.TopLeftDiagonalLineWidth), (float)(Rect.X), (float)(Rect.Y), (float)(Rect.X + Rect.Width), (float)(Rect.Y + Rect.Height));
            }

            if (cellStyle.Border.HasBottomLeftDiagonalLine)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.BottomLeftDiagonalLineWidth), (float)(Rect.X + Rect.Width), (float)(Rect.Y), (float)(Rect.X), (float)(Rect.Y + Rect.Height));
            }
        }
		/// <summary>
		/// Centres a 13 × 13 box in the cell; the position is truncated to whole units. Example: X
		/// 100 and width 40 give 100 + 13.5, truncated to 113.
		/// </summary>
		private static Rectangle GetCheckBoxRectangle(RectangleF recF)
		{
            Rectangle result = default(Rectangle);
            result.X = (int)(recF.X + (recF.Width - StandardPrinting.defaultNodeFieldControlWidth) / 2f);
            result.Y = (int)(recF.Y + (recF.Height - StandardPrinting.defaultNodeFieldControlHeight) / 2f);
            result.Width = StandardPrinting.defaultNodeFieldControlWidth;
            result.Height = StandardPrinting.defaultNodeFieldControlHeight;

			return result;
		}

		/// <summary>
		/// The scale is the smaller of cell width over text width and cell height over text height.
		/// Example: a 200 × 30 cell and 250 × 20 text give min(0.8, 1.5) = 0.8, which GetScaleFont
		/// caps at 7 points. A zero-size cell or a non-positive ratio falls back to verticalScale.
		/// </summary>
		private Font GetCellScaleFont(RectangleF rectCell, SizeF fittedSize, Font font)
		{
			float num = 0f;
			if ((double)rectCell.Width != 0.0 && (double)rectCell.Height != 0.0)
			{
				num = Math.Min(rectCell.Width / fittedSize.Width, rectCell.Height / fittedSize.Height);
				if ((double)num > 0.0)
				{
					return StandardPrinting.GetScaleFont(num, font);
				}
				return StandardPrinting.GetScaleFont(this.verticalScale, font);
			}
			else
			{
				return StandardPrinting.GetScaleFont(this.verticalScale, font);
			}
		}

		/// <summary>
		/// Same ratio rule as the Font overload, taking the font face, size and style separately
		/// and always returning a new Font.
		/// </summary>
		private Font GetCellScaleFont(RectangleF rectCell, SizeF fittedSize, string fontFace, float fontSize, FontStyle fontStyle)
		{
			float num = 0f;
			if ((double)rectCell.Width != 0.0 && (double)rectCell.Height != 0.0)
			{
				num = Math.Min(rectCell.Width / fittedSize.Width, rectCell.Height / fittedSize.Height);
				if ((double)num > 0.0)
				{
					return StandardPrinting.GetScaleFont(num, fontFace, fontSize, fontStyle);
				}
				return StandardPrinting.GetScaleFont(this.verticalScale, fontFace, fontSize, fontStyle);
			}
			else
			{
				return StandardPrinting.GetScaleFont(this.verticalScale, fontFace, fontSize, fontStyle);
			}
		}

		/// <summary>
		/// Caps the font size by scale band: below 0.4 at 4 points, then 5, 6, 7 and 8 points up to
		/// 0.4, 0.5, 0.6, 0.85 and 1. A scale of 1 or more, or a font already below the cap,
		/// returns the same Font object. Example: scale 0.75 turns 10 points into 7, while 6 points
		/// stays 6.
		/// </summary>
		private static Font GetScaleFont(float scale, Font font)
		{
			Font result = font;
			if ((double)scale < 0.4 && (double)font.Size > 4.0)
			{
				result = new Font(font.Name, 4f, font.Style);
			}
			if ((double)scale >= 0.4 && (double)scale < 0.5 && (double)font.Size > 5.0)
			{
				result = new Font(font.Name, 5f, font.Style);
			}
			if ((double)scale >= 0.5 && (double)scale < 0.6 && (double)font.Size > 6.0)
			{
				result = new Font(font.Name, 6f, font.Style);
			}
			if ((double)scale >= 0.6 && (double)scale < 0.85 && (double)font.Size > 7.0)
			{
				result = new Font(font.Name, 7f, font.Style);
			}
			if ((double)scale >= 0.85 && (double)scale < 1.0 && (double)font.Size > 8.0)
			{
				result = new Font(font.Name, 8f, font.Style);
			}
			return result;
		}

		/// <summary>
		/// Same bands as the Font overload, but it always returns a new Font, so callers can
		/// dispose the result with using without touching a shared font.
		/// </summary>
		private static Font GetScaleFont(float scale, string fontFace, float fontSize, FontStyle fontStyle)
		{
			if ((double)scale < 0.4 && (double)fontSize > 4.0)
			{
				return new Font(fontFace, 4f, fontStyle);
			}
			if ((double)scale >= 0.4 && (double)scale < 0.5 && (double)fontSize > 5.0)
			{
				return new Font(fontFace, 5f, fontStyle);
			}
			if ((double)scale >= 0.5 && (double)scale < 0.6 && (double)fontSize > 6.0)
			{
				return new Font(fontFace, 6f, fontStyle);
			}
			if ((double)scale >= 0.6 && (double)scale < 0.85 && (double)fontSize > 7.0)
			{
				return new Font(fontFace, 7f, fontStyle);
			}
			if ((double)scale >= 0.85 && (double)scale < 1.0 && (double)fontSize > 8.0)
			{
				return new Font(fontFace, 8f, fontStyle);
			}
			return new Font(fontFace, fontSize, fontStyle);
		}

		/// <summary>
		/// Releases the owned resources and skips finalization.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeated calls do nothing. Forms, DataSets, the document, the
		/// brush, the page number font and both instance pens are disposed; the static picture box
		/// pen is shared by all instances and is not in this list.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					this.solidBrushContent.Dispose();
					if (this.printingSettingsForm != null)
					{
						this.printingSettingsForm.Dispose();
					}
					if (this.customPaperSizeForm != null)
					{
						this.customPaperSizeForm.Dispose();
					}
					if (this.printingForm != null)
					{
						this.printingForm.Dispose();
					}
					if (this.dataSetCustomPaperSizes != null)
					{
						this.dataSetCustomPaperSizes.Dispose();
					}
					if (this.dataSetPrintingSettings != null)
					{
						this.dataSetPrintingSettings.Dispose();
					}
					if (this.printDocument != null)
					{
						this.printDocument.Dispose();
					}
					this.fContentDefault.Dispose();
					this.penBorder.Dispose();
					this.penDoubleBorder.Dispose();
				}
			}
			this.disposed = true;
		}
        /// <summary>
        /// Size of the check box drawn for Boolean fields, used by GetCheckBoxRectangle.
        /// </summary>
        private const int defaultNodeFieldControlHeight = 13;
        private const int defaultNodeFieldControlWidth = 13;
		/// <summary>
		/// True only in the database constructor with a non-null connection; the accept handler
		/// then also saves to the database.
		/// </summary>
		private bool allowSaveToDb;
		/// <summary>
		/// True from the end of a completed layout until the last page is printed; while true,
		/// QueryPageSettings reuses queriedPageSettings.
		/// </summary>
		private bool pageSettingsQueried;
		/// <summary>
		/// Taken from the current directory when the object is created, with a trailing separator
		/// because file names are appended directly.
		/// </summary>
		private string customSettingsFolder = Environment.CurrentDirectory + "\\CustomSettings\\";
		/// <summary>
		/// Widest grid per layout column and tallest grid per layout row, in converted units, set
		/// by QueryPageSettings and read by FillPrintingData.
		/// </summary>
		private float[] maxGridWidth;
		private float[] maxGridHeight;
		/// <summary>
		/// Paper size after orientation, and printable size after margins and the page number band.
		/// </summary>
		private float paperSizeWidth;
		private float paperSizeHeight;
		private float printableWidth;
		private float printableHeight;
		/// <summary>
		/// One-based position of the next page to print; both are zero between jobs.
		/// </summary>
		private int currentHorizontalPage;
		private int currentVerticalPage;
		/// <summary>
		/// Printer papers listed in the paper combo, in combo order, so the size label can index it
		/// by the combo selection.
		/// </summary>
		private PrinterSettings.PaperSizeCollection paperSizes;
		/// <summary>
		/// Scales below 1 shrink content to fit. The report header and footer have their own
		/// vertical scales, because they may be shrunk onto a page of their own.
		/// </summary>
		private float horizontalScale;
		private float verticalScale;
		private float verticalScaleReportHeader;
		private float verticalScaleReportFooter;
		private int printingSettingsIndex;
		private string printingSettingsName;
		private IDbManager dbManager;
		private DbConnectionInfo dbConnectionInfo;
		private PrintDocument printDocument;
		/// <summary>
		/// Layout of the current job, built by QueryPageSettings and read by PrintPage and the
		/// preview handlers.
		/// </summary>
		private QueriedPageSettings queriedPageSettings;
		private StandardPrintingSettings printingSettings;
		private Sheet sheet;
		private SolidBrush solidBrushContent = new SolidBrush(Color.FromKnownColor(KnownColor.Black));
		private Pen penBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 1f);
		private Pen penDoubleBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 2f);
		private static Pen penPictureBoxBorder = new Pen(new SolidBrush(Color.FromKnownColor(KnownColor.ControlDark)));
		/// <summary>
		/// Font for the page number line.
		/// </summary>
		private Font fContentDefault = new Font("宋体", 9f, FontStyle.Regular);
		/// <summary>
		/// Settings and custom paper DataSets, loaded at construction, edited by the settings forms
		/// and saved by the accept handler.
		/// </summary>
		private DataSet dataSetPrintingSettings;
		private DataSet dataSetCustomPaperSizes;
		private PrintingForm printingForm;
		private PrintingSettingsForm printingSettingsForm;
		private CustomPaperSizeForm customPaperSizeForm;
		private bool disposed;
	}
}
