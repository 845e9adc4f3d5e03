/*
 * Keeps a sheet's header metadata consistent when a header field is inserted or deleted, and also
 * paints the sheet and relays it out on resize. Field position indices are stored as rows in the
 * dataSetSheet tables, and the "BeforeInsert" helpers use ">=" to push every row at or past the
 * insertion point up by one, leaving that slot free. Because of that, they must run before the new
 * field's own row is added, or it would be shifted too. The "AfterDelete" helpers use ">" so the
 * deleted row's own index is untouched, and the rows after it move down by one. The
 * data-field-name helpers do the same job for column names in the matching dataSetGrid table. They
 * rename the shifted columns and then add or remove the DataColumn itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Collections;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Drawing.Design;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class Sheet : ControlBase
	{
		#region Event Handlers

 
		/// <summary>
		/// Paints the whole client area with BackColor and then draws a border over it, chosen by
		/// the borderStyle field.
		/// </summary>
		private void Sheet_Paint(object sender, PaintEventArgs e)
		{
			// border
			Rectangle border = new Rectangle();
			// The rectangle covers the full control size, so the fill and the border both start at
			// the top-left corner.
			border.X = 0;
			border.Y = 0;
			border.Width = this.Width;
			border.Height = this.Height;
                    
			// background color
			SolidBrush backgroundBrush = new SolidBrush(BackColor);
			e.Graphics.FillRectangle(backgroundBrush, border);

			// border style
			switch (borderStyle)
			{
				// Fixed3D draws a raised 3D edge; FixedSingle draws a solid line in BorderColor;
				// any other style, such as None, leaves only the background fill.
				case BorderStyle.Fixed3D:
					ControlPaint.DrawBorder3D(e.Graphics, border, Border3DStyle.Raised);
					break;
				case BorderStyle.FixedSingle:
					ControlPaint.DrawBorder(e.Graphics, border, BorderColor, ButtonBorderStyle.Solid);
					break;
			}
		}

		/// <summary>
		/// Relays out the sheet when it is resized. In Percentage mode at run time, the column
		/// widths are recomputed first. In Normal mode, and always in the designer, the layout may
		/// instead scroll one field back into view.
		/// </summary>
		private void Sheet_Resize(object sender, EventArgs e)
		{
			// column header width
			if (columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Percentage)
			{
				// Site is null when the control is not hosted by a designer, so this branch runs
				// only at run time. In the designer, a Percentage sheet falls through to the
				// Normal-style block below.
				if (Site == null || (Site != null && DesignMode == false))
				{
					// The flag stays true only while the percentage widths are being recalculated,
					// so other code that checks it can tell these width changes apart from ones
					// the user makes.
					processingColumnHeaderFieldWidth = true;
					SetPercentagedColumnHeaderFieldWidth();
					processingColumnHeaderFieldWidth = false;

					// Layout is redone after the widths change, and the header and footer bands
					// are then resized to match the new layout.
					DoLayout();
					reportHeader.UpdateSize();
					pageHeader.UpdateSize();
					pageFooter.UpdateSize();
					reportHeader.UpdateSize();
				}
			}

			// Percentage mode at run time never enters this block, because the condition needs
			// either Normal mode or the designer.
			if (columnHeaderFieldWidthAdjustStyle == SizeAdjustStyle.Normal || (Site != null && DesignMode == true))
			{
				DoLayout();
				// This applies only when fields are scrolled off to the left; at index 0 there is
				// nothing to bring back.
				if (columnHeader.LeftMostVisibleFieldIndex > 0)
				{
					// Checks whether the fields from one before the leftmost visible field through
					// the last field fit in the space left after the row header and a visible
					// vertical scrollbar. For example, with a width of 500, a row header of 40 and
					// a scrollbar of 17, that space is 443. If they fit, the view scrolls left by
					// one field.
					if (columnHeader.Fields.FieldWidth(columnHeader.LeftMostVisibleFieldIndex - 1, columnHeader.Fields.Count - 1) < Width - (showRowHeader == true ? RowHeaderWidth : 0) - (vScrollBar.Visible == true ? vScrollBar.Width : 0))
					{
						columnHeader.LeftMostVisibleFieldIndex -= 1;
					}
				}

				reportHeader.UpdateSize();
				pageHeader.UpdateSize();
				pageFooter.UpdateSize();
				reportHeader.UpdateSize();
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Makes room for a new column header field at columnIndex. Every TableColumnField row with
		/// the same sheet, grid cell, zone and zone index, whose ColumnHeaderIndex is at or past
		/// columnIndex, gets its index raised by one. Rows in other zones or grid cells are left
		/// alone.
		/// </summary>
		private void UpdateColumnIndexBeforeInsert(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
		{
			// The filter uses ">=", so the field currently at columnIndex also moves up; for
			// example, with columnIndex 2, the indices 2, 3 and 4 become 3, 4 and 5.
			DataRow[] rows = dataSetSheet.Tables[DataTableColumnField.TableColumnField].Select("SheetID='" + sheetID + "' and ColumnHeaderIndex>='" + columnIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)columnHeaderFieldZone + "' and ZoneIndex='" + zoneIndex + "'");
			for (int i=0;i<rows.Length;i++)
			{
				rows[i].BeginEdit();
				rows[i]["ColumnHeaderIndex"] = Convert.ToInt32(rows[i]["ColumnHeaderIndex"]) + 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Closes the gap left by a deleted column header field. Rows whose ColumnHeaderIndex is
		/// greater than columnIndex drop by one, so with columnIndex 2, the indices 3 and 4 become
		/// 2 and 3.
		/// </summary>
		private void UpdateColumnIndexAfterDelete(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableColumnField.TableColumnField].Select("SheetID='" + sheetID + "' and ColumnHeaderIndex>'" + columnIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)columnHeaderFieldZone + "' and ZoneIndex='" + zoneIndex + "'");
			for (int i=rows.Length - 1;i>-1;i--)
			{
				rows[i].BeginEdit();
				rows[i]["ColumnHeaderIndex"] = Convert.ToInt32(rows[i]["ColumnHeaderIndex"]) - 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Row-field counterpart of UpdateColumnIndexBeforeInsert. It shifts RowIndex up by one for
		/// the rows at or past rowIndex in the same sheet, grid cell and zone. Row fields have no
		/// zone index, so the filter leaves it out.
		/// </summary>
		private void UpdateRowIndexBeforeInsert(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableRowField.TableRowField].Select("SheetID='" + sheetID + "' and RowIndex>='" + rowIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)rowHeaderFieldZone + "'");
			for (int i=0;i<rows.Length;i++)
			{
				rows[i].BeginEdit();
				rows[i]["RowIndex"] = Convert.ToInt32(rows[i]["RowIndex"]) + 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Row-field counterpart of UpdateColumnIndexAfterDelete. Only rows strictly past rowIndex
		/// are lowered by one.
		/// </summary>
		private void UpdateRowIndexAfterDelete(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableRowField.TableRowField].Select("SheetID='" + sheetID + "' and RowIndex>'" + rowIndex + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone='" + (int)rowHeaderFieldZone + "'");
			for (int i=rows.Length - 1;i>-1;i--)
			{
				rows[i].BeginEdit();
				rows[i]["RowIndex"] = Convert.ToInt32(rows[i]["RowIndex"]) - 1;
				rows[i].EndEdit();
			}
		}


		/// <summary>
		/// Shifts the layout panel's column field positions for a sheet. The filter is by sheet
		/// only, with no grid cell or zone, so every layout panel column field at or past
		/// columnFieldIndex moves up by one.
		/// </summary>
		private void UpdateLayoutPanelColumnIndexBeforeInsert(int sheetID, int columnFieldIndex)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Select("SheetID='" + sheetID + "' and ColumnFieldIndex>='" + columnFieldIndex + "'");
			for (int i=0;i<rows.Length;i++)
			{
				rows[i].BeginEdit();
				rows[i]["ColumnFieldIndex"] = Convert.ToInt32(rows[i]["ColumnFieldIndex"]) + 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Lowers by one every layout panel column field of the sheet that is positioned after the
		/// deleted columnFieldIndex.
		/// </summary>
		private void UpdateLayoutPanelColumnIndexAfterDelete(int sheetID, int columnFieldIndex)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Select("SheetID='" + sheetID + "' and ColumnFieldIndex>'" + columnFieldIndex + "'");
			for (int i=rows.Length - 1;i>-1;i--)
			{
				rows[i].BeginEdit();
				rows[i]["ColumnFieldIndex"] = Convert.ToInt32(rows[i]["ColumnFieldIndex"]) - 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Same shift as UpdateLayoutPanelColumnIndexBeforeInsert, applied to RowFieldIndex in the
		/// layout panel row field table.
		/// </summary>
		private void UpdateLayoutPanelRowIndexBeforeInsert(int sheetID, int rowFieldIndex)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Select("SheetID='" + sheetID + "' and RowFieldIndex>='" + rowFieldIndex + "'");
			for (int i=0;i<rows.Length;i++)
			{
				rows[i].BeginEdit();
				rows[i]["RowFieldIndex"] = Convert.ToInt32(rows[i]["RowFieldIndex"]) + 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Same gap-closing shift as UpdateLayoutPanelColumnIndexAfterDelete, applied to layout
		/// panel row fields.
		/// </summary>
		private void UpdateLayoutPanelRowIndexAfterDelete(int sheetID, int rowFieldIndex)
		{
			DataRow[] rows = dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Select("SheetID='" + sheetID + "' and RowFieldIndex>'" + rowFieldIndex + "'");
			for (int i=rows.Length - 1;i>-1;i--)
			{
				rows[i].BeginEdit();
				rows[i]["RowFieldIndex"] = Convert.ToInt32(rows[i]["RowFieldIndex"]) - 1;
				rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Adds a data column for a new column header field to the grid table for this grid cell.
		/// First it renames the existing columns of the same prefix and zone index at or past
		/// columnIndex, so their names follow the new positions. It then appends a DataColumn typed
		/// from columnField.DataType.
		/// </summary>
		private void UpdateDataFieldNameBeforeInsert(ColumnHeaderField columnField, int gridColumnIndex, int gridRowIndex, int columnIndex, ColumnHeaderFieldZone zone, int zoneIndex)
		{
			// The table name is built from the sheet prefix, Index, the grid column (turned into
			// letters via IndexToAlphabet, 1-based) and the grid row number (1-based). Only the
			// one table with this exact name is changed.
			string tableName = prefix + Index + SharedCommon.IndexToAlphabet(gridColumnIndex + 1) + (gridRowIndex + 1);

			// column prefix
			string gridColumnPrefix = "";
			// Only the fixed and dynamic list zones have a data column prefix. For any other zone,
			// the prefix stays empty and is matched against the field names as it stands.
			switch(zone)
			{
				case ColumnHeaderFieldZone.GridFixedList:
					gridColumnPrefix = GridHeader.fixedColumnHeaderPrefix;
					break;
				case ColumnHeaderFieldZone.GridDynamicList:
					gridColumnPrefix = GridHeader.dynamicColumnHeaderPrefix;
					break;
			}

			for (int i=0;i<dataSetGrid.Tables.Count;i++)
			{
				if (tableName == ((DataTableGrid)dataSetGrid.Tables[i]).TableName)
				{
					// 添加字段
					DataTableBase table = dataSetGrid.Tables[i] as DataTableBase;
					// Columns before this index are not checked; only columns from the dynamic
					// data field start onward take part in renaming.
					int dynamicDataFieldBeginningIndex = table.GetDynamicDataFieldBeginningIndex;
					int columnCount = dataSetGrid.Tables[i].Columns.Count;

					// 要移动的字段
					ArrayList columnNameArrayList = new ArrayList();
					// Collects the names of columns whose prefix and zone index match the zone
					// being edited. Columns of other zones or zone indices keep their names.
					for (int j=dynamicDataFieldBeginningIndex;j<columnCount;j++)
					{
						string dataFieldName = dataSetGrid.Tables[i].Columns[j].ColumnName;

						string dataFieldNamePrefix = GetPrefixFromDataFieldName(dataFieldName);
						int zoneIndexTemp = GetZoneIndexFromDataFieldName(dataFieldName);
						if (dataFieldNamePrefix == gridColumnPrefix && zoneIndexTemp == zoneIndex)
						{
							columnNameArrayList.Add(dataSetGrid.Tables[i].Columns[j].ColumnName);
						}
					}
					columnNameArrayList.Sort();


					// Renames run from the end of the sorted list toward its start, so names that
					// sort later are moved first. The inner scan finds the column that currently
					// has the name.
					for (int j=columnNameArrayList.Count - 1;j>=0;j--)
					{
						// 当前移动的字段(顺序必须按照columnNameArrayList里面的来)
						for (int k=dynamicDataFieldBeginningIndex;k<columnCount;k++)
						{
							string dataFieldName = dataSetGrid.Tables[i].Columns[k].ColumnName;

							if (dataFieldName == columnNameArrayList[j].ToString())
							{
								int fieldIndex = GetFieldIndexFromDataFieldName(dataFieldName);
								// The new field is named from columnIndex + 1, so a field at
								// fieldIndex is named from fieldIndex + 1. Building the name from
								// fieldIndex + 2 therefore gives the name of the position one
								// further on. For example, with columnIndex 2, the new field takes
								// the name built from 3, and the old field at index 2 moves to the
								// name built from 4.
								int fieldIndexNew = fieldIndex + 2;
								if (fieldIndex >= columnIndex)
								{
									dataSetGrid.Tables[i].Columns[k].ColumnName = gridColumnPrefix + (zoneIndex + 1) + SharedCommon.IndexToAlphabet(fieldIndexNew);
								}
							}
						}
					}

					// 新增字段
					int newFieldIndex = columnIndex + 1;

					// The new column name uses the same pattern as the renamed ones: prefix, then
					// the 1-based zone index, then the letters for the 1-based field position.
					string newColumnName = gridColumnPrefix + (zoneIndex + 1) + SharedCommon.IndexToAlphabet(newFieldIndex);
					ControlDataType dataType = columnField.DataType;
					int maxLength = columnField.MaxLength;

 
					// columnCount was read before Add, and Add appends at the end, so columnCount
					// is the index of the new column. For example, a table of 7 columns gets the
					// new one at index 7, and the OleDb, Oracle and length settings are stored
					// against that index.
					DataTableGrid gridTable = dataSetGrid.Tables[i] as DataTableGrid;
					switch (dataType)
					{
						case ControlDataType.Boolean:
							gridTable.Columns.Add(newColumnName,Type.GetType("System.Boolean"));
							gridTable.SetOleDbType(columnCount, OleDbType.Boolean);
							gridTable.SetOracleType(columnCount, OracleType.Int16);
							break;
						case ControlDataType.Date:
							gridTable.Columns.Add(newColumnName,Type.GetType("System.DateTime"));
							gridTable.SetOleDbType(columnCount, OleDbType.Date);
							gridTable.SetOracleType(columnCount, OracleType.DateTime);
							break;
						case ControlDataType.Decimal:
							// Decimal fields are held as Double in the DataTable and mapped to
							// Double for OleDb and Oracle.
							gridTable.Columns.Add(newColumnName,Type.GetType("System.Double"));
							gridTable.SetOleDbType(columnCount, OleDbType.Double);
							gridTable.SetOracleType(columnCount, OracleType.Double);
							break;
						case ControlDataType.Integer:
							gridTable.Columns.Add(newColumnName,Type.GetType("System.Int32"));
							gridTable.SetOleDbType(columnCount, OleDbType.Integer);
							gridTable.SetOracleType(columnCount, OracleType.Int32);
							break;
						case ControlDataType.LongText:
						// Text and LongText are handled alike: a string column mapped to VarChar,
						// with the field's MaxLength recorded as its length.
						case ControlDataType.Text:
							gridTable.Columns.Add(newColumnName,Type.GetType("System.String"));
							gridTable.SetOleDbType(columnCount, OleDbType.VarChar);
							gridTable.SetOracleType(columnCount, OracleType.VarChar);
							gridTable.SetFieldLength(columnCount, maxLength);
							break;
					}
					// Stops after the matching table; at most one table is changed. If no
					// ControlDataType case matches, the renames still stand but no column is
					// added.
					return;
				}
			}
		}

		/// <summary>
		/// Removes the data column of a deleted column header field from the grid table for this
		/// grid cell, then renames the remaining columns of the same prefix and zone index that
		/// came after it.
		/// </summary>
		private void UpdateDataFieldNameAfterDelete(int gridColumnIndex, int gridRowIndex, int columnIndex, ColumnHeaderFieldZone zone, int zoneIndex)
		{
			string tableName = prefix + Index + SharedCommon.IndexToAlphabet(gridColumnIndex + 1) + (gridRowIndex + 1);

			// 列标签的前缀
			string gridColumnPrefix = "";
			switch(zone)
			{
				case ColumnHeaderFieldZone.GridFixedList:
					gridColumnPrefix = GridHeader.fixedColumnHeaderPrefix;
					break;
				case ColumnHeaderFieldZone.GridDynamicList:
					gridColumnPrefix = GridHeader.dynamicColumnHeaderPrefix;
					break;
			}

			for (int i=0;i<dataSetGrid.Tables.Count;i++)
			{
				if (tableName == ((DataTableGrid)dataSetGrid.Tables[i]).TableName)
				{
					// 删除字段
					DataTableBase table = dataSetGrid.Tables[i] as DataTableBase;
					int dynamicDataFieldBeginningIndex = table.GetDynamicDataFieldBeginningIndex;
					int columnCount = dataSetGrid.Tables[i].Columns.Count;

					// Removes the first column whose prefix, zone index and field index all match,
					// then leaves the loop. The loop must stop there because columnCount was read
					// before the removal and is now one too high.
					for (int j=dynamicDataFieldBeginningIndex;j<columnCount;j++)
					{
						string dataFieldName = dataSetGrid.Tables[i].Columns[j].ColumnName;

						string dataFieldNamePrefix = GetPrefixFromDataFieldName(dataFieldName);
						int zoneIndexTemp = GetZoneIndexFromDataFieldName(dataFieldName);
						int fieldIndex = GetFieldIndexFromDataFieldName(dataFieldName);

						if (dataFieldNamePrefix == gridColumnPrefix && zoneIndexTemp == zoneIndex && fieldIndex == columnIndex)
						{
							dataSetGrid.Tables[i].Columns.Remove(dataFieldName);
							break;
						}
					}


					// 要移动的字段
					ArrayList columnNameArrayList = new ArrayList();
					// This loop and the rename loop below read Columns.Count afresh, since the
					// table has lost a column.
					for (int j=dynamicDataFieldBeginningIndex;j<dataSetGrid.Tables[i].Columns.Count;j++)
					{
						string dataFieldName = dataSetGrid.Tables[i].Columns[j].ColumnName;
						string dataFieldNamePrefix = GetPrefixFromDataFieldName(dataFieldName);
						int zoneIndexTemp = GetZoneIndexFromDataFieldName(dataFieldName);
						if (dataFieldNamePrefix == gridColumnPrefix && zoneIndexTemp == zoneIndex)
						{
							columnNameArrayList.Add(dataSetGrid.Tables[i].Columns[j].ColumnName);
						}
					}
					columnNameArrayList.Sort();

					for (int j=0;j<columnNameArrayList.Count;j++)
					{
						// 当前移动的字段(顺序必须按照columnNameArrayList里面的来)
						for (int k=dynamicDataFieldBeginningIndex;k<dataSetGrid.Tables[i].Columns.Count;k++)
						{
							string dataFieldName = dataSetGrid.Tables[i].Columns[k].ColumnName;
							if (dataFieldName == columnNameArrayList[j].ToString())
							{
								// With names built from a 1-based position (field index + 1),
								// building from fieldIndex itself gives the name of the position
								// one lower. For example, with columnIndex 2, the field at 3 takes
								// the name built from 3, which the deleted field at 2 used to
								// hold. Fields at or before columnIndex keep their names.
								int fieldIndex = GetFieldIndexFromDataFieldName(dataFieldName);
								int fieldIndexNew = fieldIndex;
								if (fieldIndex > columnIndex)
								{
									dataSetGrid.Tables[i].Columns[k].ColumnName = gridColumnPrefix + (zoneIndex + 1) + SharedCommon.IndexToAlphabet(fieldIndexNew);
								}
							}
						}
					}
					// Only the first table with the matching name is changed.
					break;
				}
			}
		}


		/// <summary>
		/// Widens or moves cell entries for a column inserted at columnIndex. The filter selects
		/// cells in the same sheet, grid cell and zone index, within the cell zones that belong to
		/// the header field zone. The Sheet zone covers the report and page header and footer cell
		/// zones together.
		/// </summary>
		private void UpdateDataTableCellBeforeInsertColumnField(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
		{
			string filter = "";
			filter = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and ZoneIndex='" + zoneIndex + "'";
			switch (columnHeaderFieldZone)
			{
				case ColumnHeaderFieldZone.Sheet:
					filter += " and (Zone='" + (int)CellZone.ReportHeader + "' or Zone='" + (int)CellZone.ReportFooter + "' or Zone='" + (int)CellZone.PageHeader + "' or Zone='" + (int)CellZone.PageFooter + "')";
					break;
				case ColumnHeaderFieldZone.GridIndex:
					filter += " and Zone='" + (int)CellZone.GridIndex + "'";
					break;
				case ColumnHeaderFieldZone.GridTree:
					filter += " and Zone='" + (int)CellZone.GridTree + "'";
					break;
				case ColumnHeaderFieldZone.GridFixedList:
					filter += " and Zone='" + (int)CellZone.GridFixed + "'";
					break;
				case ColumnHeaderFieldZone.GridDynamicList:
					filter += " and Zone='" + (int)CellZone.GridDynamic + "'";
					break;
			}
			DataRow[] rows = dataSetSheet.Tables[DataTableCell.TableCell].Select(filter);
			// For example, when inserting at column 3: a cell spanning 3 to 3 moves to 4 to 4; a
			// cell spanning 1 to 4 grows to 1 to 5; a cell spanning 0 to 2 is unchanged. The two
			// conditions cannot both hold, because the second one needs ColumnIndexLeft below
			// columnIndex.
			for (int i=rows.Length - 1;i>-1;i--)
			{
				int columnIndexLeft = Convert.ToInt32(rows[i]["ColumnIndexLeft"]);
				int columnIndexRight = Convert.ToInt32(rows[i]["ColumnIndexRight"]);
				if (columnIndexLeft >= columnIndex)
				{
					rows[i].BeginEdit();
					rows[i]["ColumnIndexLeft"] = columnIndexLeft + 1;
					rows[i]["ColumnIndexRight"] = columnIndexRight + 1;
					rows[i].EndEdit();
				}
				// This is a merged cell that straddles the insertion point: it keeps its left edge
				// and grows by one column.
				if (columnIndexLeft < columnIndex && columnIndexRight >= columnIndex)
				{
					rows[i].BeginEdit();
					rows[i]["ColumnIndexRight"] = columnIndexRight + 1;
					rows[i].EndEdit();
				}
			}
		}

		/// <summary>
		/// Does the same as UpdateDataTableCellBeforeInsertColumnField, with the same filter and
		/// the same shift-or-widen rules, but applied to the cell style table, so styles stay lined
		/// up with their cells.
		/// </summary>
		private void UpdateDataTableCellStyleBeforeInsertColumnField(int sheetID, int columnIndex, int gridColumnIndex, int gridRowIndex, ColumnHeaderFieldZone columnHeaderFieldZone, int zoneIndex)
		{
			string filter = "";
			filter = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and ZoneIndex='" + zoneIndex + "'";
			switch (columnHeaderFieldZone)
			{
				case ColumnHeaderFieldZone.Sheet:
					filter += " and (Zone='" + (int)CellZone.ReportHeader + "' or Zone='" + (int)CellZone.ReportFooter + "' or Zone='" + (int)CellZone.PageHeader + "' or Zone='" + (int)CellZone.PageFooter + "')";
					break;
				case ColumnHeaderFieldZone.GridIndex:
					filter += " and Zone='" + (int)CellZone.GridIndex + "'";
					break;
				case ColumnHeaderFieldZone.GridTree:
					filter += " and Zone='" + (int)CellZone.GridTree + "'";
					break;
				case ColumnHeaderFieldZone.GridFixedList:
					filter += " and Zone='" + (int)CellZone.GridFixed + "'";
					break;
				case ColumnHeaderFieldZone.GridDynamicList:
					filter += " and Zone='" + (int)CellZone.GridDynamic + "'";
					break;
			}
			DataRow[] rows = dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Select(filter);
			for (int i=rows.Length - 1;i>-1;i--)
			{
				int columnIndexLeft = Convert.ToInt32(rows[i]["ColumnIndexLeft"]);
				int columnIndexRight = Convert.ToInt32(rows[i]["ColumnIndexRight"]);
				if (columnIndexLeft >= columnIndex)
				{
					rows[i].BeginEdit();
					rows[i]["ColumnIndexLeft"] = columnIndexLeft + 1;
					rows[i]["ColumnIndexRight"] = columnIndexRight + 1;
					rows[i].EndEdit();
				}
				if (columnIndexLeft < columnIndex && columnIndexRight >= columnIndex)
				{
					rows[i].BeginEdit();
					rows[i]["ColumnIndexRight"] = columnIndexRight + 1;
					rows[i].EndEdit();
				}
			}
		}


		/// <summary>
		/// Row-direction counterpart of the column cell update. Cells at or below rowIndex move
		/// down by one row, and cells spanning across rowIndex grow by one row. The GridHeader zone
		/// covers all four grid cell zones.
		/// </summary>
		private void UpdateDataTableCellBeforeInsertRowField(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
		{
			string filter = "";
			filter = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "'";
			switch (rowHeaderFieldZone)
			{
				case RowHeaderFieldZone.ReportHeader:
					filter += " and Zone='" + (int)CellZone.ReportHeader + "'";
					break;
				case RowHeaderFieldZone.ReportFooter:
					filter += " and Zone='" + (int)CellZone.ReportFooter + "'";
					break;
				case RowHeaderFieldZone.PageHeader:
					filter += " and Zone='" + (int)CellZone.PageHeader + "'";
					break;
				case RowHeaderFieldZone.PageFooter:
					filter += " and Zone='" + (int)CellZone.PageFooter + "'";
					break;
				case RowHeaderFieldZone.GridHeader:
					filter += " and (Zone='" + (int)CellZone.GridIndex + "' or Zone='" + (int)CellZone.GridTree + "' or Zone='" + (int)CellZone.GridFixed + "' or Zone='" + (int)CellZone.GridDynamic + "')";
					break;
				case RowHeaderFieldZone.GridLayoutPanel:
					// Layout panel and view row fields have no entries in the cell table, so the
					// method returns without querying.
					return;
				case RowHeaderFieldZone.GridView:
					return;
			}
			DataRow[] rows = dataSetSheet.Tables[DataTableCell.TableCell].Select(filter);
			for (int i=rows.Length - 1;i>-1;i--)
			{
				int rowIndexTop = Convert.ToInt32(rows[i]["RowIndexTop"]);
				int rowIndexBottom = Convert.ToInt32(rows[i]["RowIndexBottom"]);
				// For example, when inserting at row 2: a cell spanning rows 2 to 3 becomes 3 to
				// 4; a cell spanning 1 to 2 becomes 1 to 3; a cell on row 0 stays put.
				if (rowIndexTop >= rowIndex)
				{
					rows[i].BeginEdit();
					rows[i]["RowIndexTop"] = rowIndexTop + 1;
					rows[i]["RowIndexBottom"] = rowIndexBottom + 1;
					rows[i].EndEdit();
				}
				if (rowIndexTop < rowIndex && rowIndexBottom >= rowIndex)
				{
					rows[i].BeginEdit();
					rows[i]["RowIndexBottom"] = rowIndexBottom + 1;
					rows[i].EndEdit();
				}
			}
		}

		/// <summary>
		/// Applies the same row shift and span growth to the cell style table, with the same zone
		/// filter. GridLayoutPanel and GridView likewise return without changes.
		/// </summary>
		private void UpdateDataTableCellStyleBeforeInsertRowField(int sheetID, int rowIndex, int gridColumnIndex, int gridRowIndex, RowHeaderFieldZone rowHeaderFieldZone)
		{
			string filter = "";
			filter = "SheetID='" + sheetID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "'";
			switch (rowHeaderFieldZone)
			{
				case RowHeaderFieldZone.ReportHeader:
					filter += " and Zone='" + (int)CellZone.ReportHeader + "'";
					break;
				case RowHeaderFieldZone.ReportFooter:
					filter += " and Zone='" + (int)CellZone.ReportFooter + "'";
					break;
				case RowHeaderFieldZone.PageHeader:
					filter += " and Zone='" + (int)CellZone.PageHeader + "'";
					break;
				case RowHeaderFieldZone.PageFooter:
					filter += " and Zone='" + (int)CellZone.PageFooter + "'";
					break;
				case RowHeaderFieldZone.GridHeader:
					filter += " and (Zone='" + (int)CellZone.GridIndex + "' or Zone='" + (int)CellZone.GridTree + "' or Zone='" + (int)CellZone.GridFixed + "' or Zone='" + (int)CellZone.GridDynamic + "')";
					break;
				case RowHeaderFieldZone.GridLayoutPanel:
					return;
				case RowHeaderFieldZone.GridView:
					return;
			}
			DataRow[] rows = dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Select(filter);
			for (int i=rows.Length - 1;i>-1;i--)
			{
				int rowIndexTop = Convert.ToInt32(rows[i]["RowIndexTop"]);
				int rowIndexBottom = Convert.ToInt32(rows[i]["RowIndexBottom"]);
				// The top and bottom edges move together here, so a styled block keeps its height
				// when it is pushed down.
				if (rowIndexTop >= rowIndex)
				{
					rows[i].BeginEdit();
					rows[i]["RowIndexTop"] = rowIndexTop + 1;
					rows[i]["RowIndexBottom"] = rowIndexBottom + 1;
					rows[i].EndEdit();
				}
				if (rowIndexTop < rowIndex && rowIndexBottom >= rowIndex)
				{
					rows[i].BeginEdit();
					rows[i]["RowIndexBottom"] = rowIndexBottom + 1;
					rows[i].EndEdit();
				}
			}
		}

		#endregion
	}
}
