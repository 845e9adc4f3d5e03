/*
 * Keeps the sheet's data in step with the grids laid out in it, and passes grid events on as sheet
 * events. Header cell and cell-style handlers find the (column, row) position of e.Grid in Grids.
 * They then work out which header zone the event's cell matrix belongs to (index, tree, the i-th
 * fixed matrix or the i-th dynamic matrix) and hand cell, sheet ID, position, zone and zone index
 * to the add, update or delete helpers. Node handlers build a grid table name from prefix, Index,
 * a column letter and a row number, then add or delete a row in the matching dataSetGrid table, or
 * delegate to UpdateNode and UpdateNodeField. The pass-through handlers find the sender in
 * gridLayoutPanel.Controls and raise the matching sheet event with that position. Handlers that
 * read Rows[0]["SheetID"] first call AddDataRowForSheet when the sheet table is empty, so that row
 * exists.
 */
#region using
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
#endregion

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// 电子表格
	/// </summary>
	public partial class Sheet : ControlBase
	{
		#region private methods

		#region gridHeaderEvents
		/// <summary>
		/// 智能表格表格表头添加后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellAdded(object sender, GridEventArgs e)
		{
			// A sheet row must exist before Rows[0]["SheetID"] is read below, so an empty sheet
			// table gets one here.
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			// Once one zone check matches, this flag turns false and every later check is skipped,
			// so each event is recorded under exactly one zone.
			bool cellIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			// Both indices stay -1 until the search below matches e.Grid against Grids.
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			Cell cell = e.Cell;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			// Finds the position of e.Grid in Grids. The inner break only leaves the row loop, so
			// the check at the top stops the column loop on its next pass. For example, a grid
			// stored at Grids[1, 2] gives columnFieldIndex 1 and rowFieldIndex 2.
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// The index and tree matrices are single zones, so they are recorded with zone index
			// 0.
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				AddDataRowForCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
				                  CellZone.GridIndex, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				AddDataRowForCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
				                  CellZone.GridTree, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound)
			{
				// Position i in FixedCellMatrixes becomes the zone index. The third fixed matrix,
				// for example, is recorded as GridFixed with 2.
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						AddDataRowForCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
						                  CellZone.GridFixed, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
			if (cellIsNotFound)
			{
				// Dynamic matrices are only searched when no index, tree or fixed matrix matched.
				// Their list position is again used as the zone index.
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						AddDataRowForCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
						                  CellZone.GridDynamic, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格表头配置属性变更后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellPropertyChanged(object sender, GridEventArgs e)
		{
			// With no cell rows there is nothing to update, so the handler returns before it would
			// create a sheet row.
			if (dataSetSheet.Tables[DataTableCell.TableCell].Rows.Count == 0)
			{
				return;
			}
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			bool cellIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			Cell cell = e.Cell;
			// The cell's PreviousRange is passed to UpdateCell together with the cell itself.
			CellRange cellRange = e.Cell.PreviousRange;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// The zone is chosen in the same order as in Grid_HeaderCellAdded: index, tree, fixed,
			// then dynamic.
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				UpdateCell(cell, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
				           CellZone.GridIndex, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				UpdateCell(cell, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
				           CellZone.GridTree, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						UpdateCell(cell, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
						           CellZone.GridFixed, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
			if (cellIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						UpdateCell(cell, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
						           CellZone.GridDynamic, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格表头删除后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellRemoved(object sender, GridEventArgs e)
		{
			// Returns early when the cell table is empty, as the property-changed handler does.
			if (dataSetSheet.Tables[DataTableCell.TableCell].Rows.Count == 0)
			{
				return;
			}
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			bool cellIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			Cell cell = e.Cell;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// DeleteDataRowCell receives the same zone and zone index that were used when the cell
			// was added.
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				DeleteDataRowCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
				                  CellZone.GridIndex, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				DeleteDataRowCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
				                  CellZone.GridTree, 0);
				cellIsNotFound = false;
			}
			if (cellIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						DeleteDataRowCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
						                  CellZone.GridFixed, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
			if (cellIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						DeleteDataRowCell(cell, sheetID, columnFieldIndex, rowFieldIndex,
						                  CellZone.GridDynamic, i);
						cellIsNotFound = false;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格表头单元格样式添加后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellStyleAdded(object sender, GridEventArgs e)
		{
			// Unlike the update and remove style handlers, this one runs even when the cell style
			// table is empty, because it adds the first row.
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			// Plays the same single-match role for styles that cellIsNotFound plays for cells.
			bool cellStyleIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			CellStyle cellStyle = e.CellStyle;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// Zones are tested in the order index, tree, fixed, dynamic. The fixed and dynamic
			// zones pass their list position as zone index.
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				AddDataRowForCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
				                       CellZone.GridIndex, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				AddDataRowForCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
				                       CellZone.GridTree, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						AddDataRowForCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
						                       CellZone.GridFixed, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						AddDataRowForCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
						                       CellZone.GridDynamic, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格表头单元格样式配置属性变更后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellStylePropertyChanged(object sender, GridEventArgs e)
		{
			// Nothing to update when the cell style table has no rows.
			if (dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Rows.Count == 0)
			{
				return;
			}
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			bool cellStyleIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			CellStyle cellStyle = e.CellStyle;
			// The style's PreviousRange is handed to UpdateCellStyle alongside the style.
			CellRange cellRange = e.CellStyle.PreviousRange;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				UpdateCellStyle(cellStyle, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
				                CellZone.GridIndex, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				UpdateCellStyle(cellStyle, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
				                CellZone.GridTree, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						UpdateCellStyle(cellStyle, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
						                CellZone.GridFixed, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						UpdateCellStyle(cellStyle, cellRange, sheetID, columnFieldIndex, rowFieldIndex,
						                CellZone.GridDynamic, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格表头单元格样式删除后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HeaderCellStyleRemoved(object sender, GridEventArgs e)
		{
			// Returns when the cell style table has no rows.
			if (dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Rows.Count == 0)
			{
				return;
			}
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			bool cellStyleIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			CellStyle cellStyle = e.CellStyle;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// The zone lookup matches the add and update handlers, so DeleteDataRowCellStyle is
			// given the same zone and index the style was stored with.
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.IndexCellMatrix)
			{
				DeleteDataRowCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
				                       CellZone.GridIndex, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound && e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.TreeCellMatrix)
			{
				DeleteDataRowCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
				                       CellZone.GridTree, 0);
				cellStyleIsNotFound = false;
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.FixedCellMatrixes[i])
					{
						DeleteDataRowCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
						                       CellZone.GridFixed, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
			if (cellStyleIsNotFound)
			{
				for (int i = 0; i < Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes.Count; i++)
				{
					if (e.CellMatrix == Grids[columnFieldIndex, rowFieldIndex].Header.DynamicCellMatrixes[i])
					{
						DeleteDataRowCellStyle(cellStyle, sheetID, columnFieldIndex, rowFieldIndex,
						                       CellZone.GridDynamic, i);
						cellStyleIsNotFound = false;
						break;
					}
				}
			}
		}

		#endregion

		#region gridViewEvents
		/// <summary>
		/// 表格水平卷动
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_HScroll(object sender, GridScrollEventArgs e)
		{
			// Runs only when GridHScroll has subscribers. It finds the sender among
			// gridLayoutPanel.Controls, not Grids, and reports its column and row indices with
			// e.NewValue. No event is raised if the sender is not found.
			if (GridHScroll != null)
			{
				SheetGridScrollEventArgs mouseEventArgs = null;
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						// The first control that matches raises the event, and the handler then
						// returns.
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							mouseEventArgs = new SheetGridScrollEventArgs(i, j, e.NewValue);
							GridHScroll(this, mouseEventArgs);
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 智能表格表格节点添加后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeAdded(object sender, GridEventArgs e)
		{
			// Makes sure a sheet row exists, and that dataSetGrid is filled, before looking for
			// the grid's table.
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			// GetDataSetGrid is only called while dataSetGrid has no tables.
			if (dataSetGrid.Tables.Count == 0)
			{
				GetDataSetGrid();
			}
			Node node = e.Node;
			string gridName;
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// Column and row indices are 0-based, so both are shifted by one before the column
			// index goes through IndexToAlphabet and the row index through ToString. These are
			// appended to prefix and Index to form the table name.
			int i2 = columnFieldIndex + 1;
			gridName = prefix + Index.ToString() + SharedCommon.IndexToAlphabet(i2) + (rowFieldIndex + 1).ToString();
			// Tables are searched linearly by name. When no table carries the name, the node is
			// not stored.
			for (int k = 0; k < dataSetGrid.Tables.Count; k++)
			{
				if (gridName == dataSetGrid.Tables[k].TableName)
				{
					// Columns from this index to the end are the data-field columns. Those before
					// it are not examined here.
					int beginningIndex = ((DataTableGrid)dataSetGrid.Tables[k]).GetDynamicDataFieldBeginningIndex;
					int dynamicDataFieldCount = 0;
					// The first pass finds the highest zone index among fixed-prefix columns plus
					// one, which is the number of fixed zones. For example, fixed columns with
					// zone indices 0 and 1 give dynamicDataFieldCount 2.
					for (int i = beginningIndex; i < dataSetGrid.Tables[k].Columns.Count; i++)
					{
						string dataFieldName = dataSetGrid.Tables[k].Columns[i].ColumnName;
						// Inside this loop, prefix is the local variable parsed from the column
						// name, not the member used to build gridName.
						string prefix = GetPrefixFromDataFieldName(dataFieldName);
						int zoneIndex = GetZoneIndexFromDataFieldName(dataFieldName);
						if (prefix == GridHeader.fixedColumnHeaderPrefix)
						{
							if (zoneIndex + 1 > dynamicDataFieldCount)
							{
								dynamicDataFieldCount = zoneIndex + 1;
							}
						}
					}
					DataRow dataRow = dataSetGrid.Tables[k].NewRow();
					dataRow["NodeLevel"] = node.Level;

					// Root nodes get ParentID 0; child nodes store their parent's ID.
					if (node.Parent != null)
					{
						dataRow["ParentID"] = node.Parent.ID;
					}
					else
					{
						dataRow["ParentID"] = 0;
					}
					dataRow["Text"] = node.Text;
					// The second pass maps each data column to node.Spans. A fixed column with
					// zone z reads span z. A dynamic column with zone z reads span z +
					// dynamicDataFieldCount. With 2 fixed zones, a dynamic column with zone 0 and
					// field 3 reads Spans[2][3].
					for (int i = beginningIndex; i < dataSetGrid.Tables[k].Columns.Count; i++)
					{
						string dataFieldName = dataSetGrid.Tables[k].Columns[i].ColumnName;
						// Columns whose prefix is neither fixed nor dynamic keep zoneIndex2 at 0
						// and read from the first span.
						int zoneIndex2 = 0;
						string prefix2 = GetPrefixFromDataFieldName(dataFieldName);
						int zoneIndex3 = GetZoneIndexFromDataFieldName(dataFieldName);
						int fieldIndex = GetFieldIndexFromDataFieldName(dataFieldName);
						if (prefix2 == GridHeader.fixedColumnHeaderPrefix)
						{
							zoneIndex2 = zoneIndex3;
						}
						if (prefix2 == GridHeader.dynamicColumnHeaderPrefix)
						{
							zoneIndex2 = zoneIndex3 + dynamicDataFieldCount;
						}
						// The value is converted according to the span's ColumnField.DataType. A
						// type not listed in the switch leaves that column of the new row
						// unassigned.
						ControlDataType dataType = node.Spans[zoneIndex2][fieldIndex].ColumnField.DataType;
						switch (dataType)
						{
							case ControlDataType.Boolean:
								dataRow[dataFieldName] = Convert.ToBoolean(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
							case ControlDataType.Date:
								dataRow[dataFieldName] = Convert.ToDateTime(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
							case ControlDataType.Decimal:
								dataRow[dataFieldName] = Convert.ToDecimal(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
							case ControlDataType.Integer:
								dataRow[dataFieldName] = Convert.ToInt32(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
							case ControlDataType.LongText:
								dataRow[dataFieldName] = Convert.ToString(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
							case ControlDataType.Text:
								dataRow[dataFieldName] = Convert.ToString(node.Spans[zoneIndex2][fieldIndex].Value);
								break;
						}
					}
					// After the row is added, its NodeID is read back and stored on the node. The
					// remove handler later finds the row through this ID.
					dataSetGrid.Tables[k].Rows.Add(dataRow);
					e.Node.ID = (int)dataRow["NodeID"];
					// Stops after the first table with the matching name.
					break;
				}
			}
		}
		/// <summary>
		/// 智能表格表格节点删除后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeRemoved(object sender, GridEventArgs e)
		{
			// With no grid tables loaded there are no node rows to remove.
			if (dataSetGrid.Tables.Count == 0)
			{
				return;
			}
			Node node = e.Node;
			string gridName;
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			int i2 = columnFieldIndex + 1;
			// Builds the table name the same way as Grid_NodeAdded, so both handlers address the
			// same table.
			gridName = prefix + Index.ToString() + SharedCommon.IndexToAlphabet(i2) + (rowFieldIndex + 1).ToString();
			for (int k = 0; k < dataSetGrid.Tables.Count; k++)
			{
				if (gridName == dataSetGrid.Tables[k].TableName)
				{
					// Selects by the node's ID, which Grid_NodeAdded copied from the row. Only the
					// first match is deleted. DataRow.Delete removes a row that was added but not
					// yet accepted, and otherwise marks it Deleted.
					DataRow[] dataRows = dataSetGrid.Tables[k].Select("NodeID='" + node.ID + "'");
					if (dataRows.Length > 0)
					{
						dataRows[0].Delete();
					}
					break;
				}
			}
		}
		/// <summary>
		/// 智能表格表格节点属性变更后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeChanged(object sender, GridEventArgs e)
		{
			// Does nothing until grid tables exist. Otherwise it only finds the grid's position
			// and hands the node to UpdateNode.
			if (dataSetGrid.Tables.Count == 0)
			{
				return;
			}
			Node node = e.Node;
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			UpdateNode(node, columnFieldIndex, rowFieldIndex);
		}
		/// <summary>
		/// 智能表格表格节点字段属性变更后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldChanged(object sender, GridCancelEventArgs e)
		{
			// Returns while dataSetGrid is empty, the same guard the other node handlers use.
			if (dataSetGrid.Tables.Count == 0)
			{
				return;
			}
			Node node = e.Node;
			NodeField nodeField = e.NodeField;
			// The field index is shifted by one before IndexToAlphabet. The result is appended to
			// the column header's CaptionPrefix to form the column name passed to UpdateNodeField.
			int nodeFieldIndex = e.NodeFieldIndex + 1;
			string gridColumnName2 = e.NodeField.ColumnField.ColumnHeader.CaptionPrefix + SharedCommon.IndexToAlphabet(nodeFieldIndex);
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			UpdateNodeField(nodeField, node, gridColumnName2, columnFieldIndex, rowFieldIndex);
		}
		/// <summary>
		/// 表格节点字段点击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldButtonClick(object sender, EventArgs e)
		{
			// Like the other pass-through handlers, this raises the sheet event only when it has
			// subscribers. It then reports the position of the sender within
			// gridLayoutPanel.Controls.
			if (NodeFieldButtonClick != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldButtonClick(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段选中状态变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldCheckedChanged(object sender, GridEventArgs e)
		{
			if (NodeFieldCheckedChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							// Passes the grid's node along with the position.
							NodeFieldCheckedChanged(this, new SheetGridEventArgs(i, j, e.node));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段组合列表项选中改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (NodeFieldComboBoxSelectedIndexChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldComboBoxSelectedIndexChanged(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段时间选择器结果改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldDateTimePickerValueChanged(object sender, EventArgs e)
		{
			if (NodeFieldDateTimePickerValueChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldDateTimePickerValueChanged(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段表格文本框点击按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldGridTextBoxButtonClick(object sender, EventArgs e)
		{
			if (NodeFieldGridTextBoxButtonClick != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldGridTextBoxButtonClick(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段表格文本框获得焦点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldGridTextBoxGotFocus(object sender, EventArgs e)
		{
			if (NodeFieldGridTextBoxGotFocus != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldGridTextBoxGotFocus(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段表格文本框失去焦点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldGridTextBoxLostFocus(object sender, EventArgs e)
		{
			if (NodeFieldGridTextBoxLostFocus != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldGridTextBoxLostFocus(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段表格文本框选定项改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldGridTextBoxSelectedItemChanged(object sender, GridEventArgs e)
		{
			if (NodeFieldGridTextBoxSelectedItemChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							// Passes the node from the grid event along with the position.
							NodeFieldGridTextBoxSelectedItemChanged(this, new SheetGridEventArgs(i, j, e.node));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段表格文本框文本改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldGridTextBoxTextChanged(object sender, EventArgs e)
		{
			if (NodeFieldGridTextBoxTextChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							NodeFieldGridTextBoxTextChanged(this, new SheetGridEventArgs(i, j));
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段按键事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldKeyDown(object sender, KeyEventArgs e)
		{
			// Copies each key property of e into the sheet's key event arguments before raising
			// NodeFieldKeyDown.
			if (NodeFieldKeyDown != null)
			{
				SheetGridKeyEventArgs mouseEventArgs = null;
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							mouseEventArgs = new SheetGridKeyEventArgs(i, j);
							mouseEventArgs.alt = e.Alt;
							mouseEventArgs.control = e.Control;
							mouseEventArgs.handled = e.Handled;
							mouseEventArgs.keyCode = e.KeyCode;
							mouseEventArgs.keyData = e.KeyData;
							mouseEventArgs.keyValue = e.KeyValue;
							mouseEventArgs.modifiers = e.Modifiers;
							mouseEventArgs.shift = e.Shift;
							NodeFieldKeyDown(this, mouseEventArgs);
							// Writes handled back to the original KeyEventArgs, so a subscriber
							// that sets handled on the sheet event marks the grid's key event as
							// handled.
							e.Handled = mouseEventArgs.handled;
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格节点字段值变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_NodeFieldValueChanged(object sender, GridEventArgs e)
		{
			// Copies the node, field and field index from the grid event so subscribers see which
			// field changed.
			if (NodeFieldValueChanged != null)
			{
				SheetGridEventArgs mouseEventArgs = null;
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							mouseEventArgs = new SheetGridEventArgs(i, j);
							mouseEventArgs.node = e.node;
							mouseEventArgs.nodeField = e.nodeField;
							mouseEventArgs.nodeFieldIndex = e.nodeFieldIndex;
							NodeFieldValueChanged(this, mouseEventArgs);
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格行首字段高度改变后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_RowHeaderFieldHeightChanged(object sender, GridEventArgs e)
		{
			// Returns when the row field table is empty, because there is no stored height to
			// change.
			if (dataSetSheet.Tables[DataTableRowField.TableRowField].Rows.Count == 0)
			{
				return;
			}
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			bool rowFieldIsNotFound = true;

			int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"]);
			int rowHeaderFieldIndex = e.RowHeaderFieldIndex;
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			// The new height is taken from e.RowHeaderField; e.RowHeaderFieldIndex says which
			// field it belongs to.
			float rowFieldHeight = e.RowHeaderField.Height;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			// When the event's field collection is the header's RowHeaderFields, the height is
			// stored under the GridHeader zone. Otherwise, when the row header is the grid's
			// viewRowHeader, it is stored under GridView.
			if (rowFieldIsNotFound && e.RowHeader.Fields == Grids[columnFieldIndex, rowFieldIndex].Header.RowHeaderFields)
			{
				UpdateRowFieldHeight(sheetID, rowHeaderFieldIndex, rowFieldHeight, columnFieldIndex, rowFieldIndex,
				                     RowHeaderFieldZone.GridHeader);
				rowFieldIsNotFound = false;
			}
			if (rowFieldIsNotFound && e.RowHeader == Grids[columnFieldIndex, rowFieldIndex].viewRowHeader)
			{
				UpdateRowFieldHeight(sheetID, rowHeaderFieldIndex, rowFieldHeight, columnFieldIndex, rowFieldIndex,
				                     RowHeaderFieldZone.GridView);
				rowFieldIsNotFound = false;
			}
		}
		/// <summary>
		/// 表格行首宽度改变后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_RowHeaderWidthChanged(object sender, GridEventArgs e)
		{
			// A sheet row must exist so its SheetID can be read.
			if (dataSetSheet.Tables[DataTableSheet.TableSheet].Rows.Count == 0)
			{
				AddDataRowForSheet();
			}
			Grid currentGrid = e.Grid;
			// Reads SheetID with a direct int cast, where the other handlers use Convert.ToInt32.
			int sheetID = (int)dataSetSheet.Tables[DataTableSheet.TableSheet].Rows[0]["SheetID"];
			string gridName;
			int columnFieldIndex = -1;
			int rowFieldIndex = -1;
			int columnFieldCount = GridLayoutPanelColumnFields.Count;
			int rowFieldCount = GridLayoutPanelRowFields.Count;
			for (int i = 0; i < columnFieldCount; i++)
			{
				if (columnFieldIndex != -1)
				{
					break;
				}
				for (int j = 0; j < rowFieldCount; j++)
				{
					if (e.Grid == Grids[i, j])
					{
						columnFieldIndex = i;
						rowFieldIndex = j;
						break;
					}
				}
			}
			int i2 = columnFieldIndex + 1;
			// Uses the same table name built by the node handlers. Here it is the GridName key for
			// the grid definition table.
			gridName = prefix + Index.ToString() + SharedCommon.IndexToAlphabet(i2) + (rowFieldIndex + 1).ToString();
			// Looks up the grid's definition row by SheetID and GridName. If there is no row, the
			// width is not stored.
			DataRow[] dataRows = dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Select("SheetID='" +
			                                                                                             sheetID +
			                                                                                             "' and GridName='" +
			                                                                                             gridName +
			                                                                                             "'");
			if (dataRows.Length > 0)
			{
				dataRows[0].EndEdit();
				// Stores the grid's current RowHeaderWidth in the first matching definition row.
				dataRows[0]["GridRowHeaderWidth"] = currentGrid.RowHeaderWidth;
				dataRows[0].EndEdit();
			}
		}
		/// <summary>
		/// 表格选定节点变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_SelectedNodeChanged(object sender, GridEventArgs e)
		{
			// Raises SelectedNodeChanged with the position of the sending control and the newly
			// selected node.
			if (SelectedNodeChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							SheetGridEventArgs mouseEventArgs = new SheetGridEventArgs(i, j, e.Node);
							SelectedNodeChanged(this, mouseEventArgs);
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 表格选定节点字段变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_SelectedNodeFieldChanged(object sender, GridEventArgs e)
		{
			if (SelectedNodeFieldChanged != null)
			{
				int columnFieldCount = gridLayoutPanel.ColumnFields.Count;
				int rowFieldCount = gridLayoutPanel.RowFields.Count;
				for (int i = 0; i < columnFieldCount; i++)
				{
					for (int j = 0; j < rowFieldCount; j++)
					{
						if (gridLayoutPanel.Controls[i, j] == sender)
						{
							// Passes both the newly selected field and the previously selected
							// one, so subscribers can compare the two.
							SheetGridEventArgs mouseEventArgs = new SheetGridEventArgs(i, j, e.Node, e.nodeField,
							                                                           e.previouslySelectedNodeField);
							SelectedNodeFieldChanged(this, mouseEventArgs);
							return;
						}
					}
				}
			}
		}
		#endregion

		#endregion
	}
}
