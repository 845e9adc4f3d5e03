/*
 * Part of the Sheet control that handles vertical scrolling, Tab handling, loading sheet
 * definitions and the layout of its row-header zones. GetVScrollValue maps a cell rectangle to a
 * scroll-bar value, and GetVScrollOffset maps a scroll value to a pixel offset by adding up
 * row-header field heights. The ReadFrom* loaders fill dataSetSheet, then dataSetGrid, then call
 * UpdateSheet with MessageBlocked raised. The static SetXxxByDataRow helpers copy DataRow columns
 * onto cells, cell styles and grids. The layout helpers align the cell matrices and the grid panel
 * to their row headers and spread column widths. SetRowHeaderScrollContext reads the heights that
 * SetRowHeaderHeight assigns, so it gives meaningful ranges only after that has run.
 */
namespace GarveVik.WinFormCtl.Windows.Forms {
	/// <summary>
	/// 表格控件类。
	/// </summary>
	public partial class Sheet: ControlBase {
		#region 方法(Method)
		/// <summary>
		/// 整体 VScrollBar Value（scrollValue） = reportHeader.Rows.Count + pageHeader.Rows.Count + verticalScrollContextArray[0].ScrollValue +  ...
		/// </summary>
		/// <param name="zone">SheetZone类型对象，指定行头属于表格的哪个区域。</param>
		/// <param name="rectSheetVisibleRegion">指定表格的可见区域。</param>
		/// <param name="rectCellRegion">指定行的具体位置。</param>
		private int GetVScrollValue(SheetZone zone, System.Drawing.RectangleF rectSheetVisibleRegion, System.Drawing.RectangleF rectCellRegion) {
			// A candidate scroll value is scored by the sum of the squared gaps between the cell's
			// top and bottom edges and the visible region's top and bottom edges. The loops below
			// step through scroll values and stop at the first step where that sum grows. The
			// diffN_new values change only for the ReportHeader zone, and only while both indices
			// are inside its field count. Otherwise they keep their last values.
			double diff1 = 0;
			double diff2 = 0;
			double diff1_old = 0;
			double diff2_old = 0;
			double diff1_new = 0;
			double diff2_new = 0;
			float fieldHeight = 0;
			bool isReturn = false;
			int scrollValue = this.vScrollBar.Value;

			// Example: cell Y=10 and visible Y=30 give diff1 = 20² = 400. diff2 does the same for
			// the two bottom edges.
			diff1 = System.Math.Pow(System.Math.Abs(rectCellRegion.Y - rectSheetVisibleRegion.Y), 2);
			diff2 = System.Math.Pow(System.Math.Abs(rectCellRegion.Y + rectCellRegion.Height - rectSheetVisibleRegion.Y - rectSheetVisibleRegion.Height), 2);

			diff1_old = diff1;
			diff2_old = diff2;
			// The cell starts above the visible top, so the search walks backward from the current
			// value toward 0.
			if (rectCellRegion.Y < rectSheetVisibleRegion.Y) {
				// 单元格不可见(溢出表格可见区域的顶部)。
				for (int i = this.vScrollBar.Value; i >= 0; i--) {
					if (zone == SheetZone.ReportHeader) {
						if (((i < this.reportHeaderRowHeader.Fields.Count) && (this.vScrollBar.Value < this.reportHeaderRowHeader.Fields.Count))) {
							// FieldHeight is called here with the loop index first and the current
							// value second. The downward branch passes them the other way round.
							// The new gaps are each edge distance minus that height, squared.
							fieldHeight = this.reportHeaderRowHeader.Fields.FieldHeight(i, this.vScrollBar.Value);
							diff1_new = System.Math.Pow(System.Math.Abs(rectSheetVisibleRegion.Y - rectCellRegion.Y) - fieldHeight, 2);
							diff2_new = System.Math.Pow(System.Math.Abs(rectSheetVisibleRegion.Y + rectSheetVisibleRegion.Height - rectCellRegion.Y - rectCellRegion.Height) - fieldHeight, 2);
						}
					}
					// When the score gets worse, the previous step was the better fit. The result
					// is i - 1, clamped so it never goes below 0. For zones other than
					// ReportHeader the new sums stay 0 and never exceed the old ones, so the loop
					// runs to its end.
					if (diff1_new + diff2_new > diff1_old + diff2_old) {
						if (i > 0) {
							scrollValue = i - 1;
						} else {
							scrollValue = 0;
						}
						isReturn = true;
						break;
					} else {
						diff1_old = diff1_new;
						diff2_old = diff2_new;
					}
				}

				// If no step ever made the score worse, the method returns 0 and scrolls to the
				// top.
				if (isReturn) {
					return scrollValue;
				} else {
					return 0;
				}
			} else if ((rectCellRegion.Y >= rectSheetVisibleRegion.Y) && (rectCellRegion.Bottom > rectSheetVisibleRegion.Bottom)) {
				for (int i = this.vScrollBar.Value; i < this.vScrollBar.Maximum; i++) {
					// 隐藏部分区域。
					if (zone == SheetZone.ReportHeader) {
						if (((i < this.reportHeaderRowHeader.Fields.Count) && (this.vScrollBar.Value < this.reportHeaderRowHeader.Fields.Count))) {
							fieldHeight = this.reportHeaderRowHeader.Fields.FieldHeight(this.vScrollBar.Value, i);
							diff1_new = System.Math.Pow(System.Math.Abs(rectSheetVisibleRegion.Y - rectCellRegion.Y) - fieldHeight, 2);
							diff2_new = System.Math.Pow(System.Math.Abs(rectSheetVisibleRegion.Y + rectSheetVisibleRegion.Height - rectCellRegion.Y - rectCellRegion.Height) - fieldHeight, 2);
						}
					}
					if (diff1_new + diff2_new > diff1_old + diff2_old) {
						// Here the index that made the score worse is returned as is, not i - 1 as
						// in the upward branch.
						scrollValue = i;
						isReturn = true;
						break;
					} else {
						diff1_old = diff1_new;
						diff2_old = diff2_new;
					}
				}

				if (isReturn) {
					return scrollValue;
				} else {
					// If the score never got worse, the method scrolls to the end.
					return this.vScrollBar.Maximum;
				}
			} else {
				// The cell lies fully inside the visible region, so the current scroll value is
				// kept.
				return this.vScrollBar.Value;
			}
		}

		/// <summary>
		/// 获得垂直滚动条Value对应的行头(表格本身为所有的Sheet示例共用)在客户区内的偏移量。
		/// </summary>
		/// <param name="scrollValue">垂直滚动值。</param>
		/// <returns>垂直滚动条Value对应的行头(表格本身为所有的Sheet示例共用)在客户区内的偏移量。</returns>
		private float GetVScrollOffset(int scrollValue) {
			// Counts fields across the zones in a fixed order: report header, page header, grid,
			// page footer, report footer. Heights are added until the count reaches scrollValue.
			// Example: report-header heights 20 and 25 with scrollValue 2 give 45. A scrollValue
			// beyond the total field count returns the sum of every field height.
			float offset = 0;
			int count = 0;
			// A value of 0 means no field is scrolled past, so the offset is 0 without walking the
			// fields.
			if (scrollValue == 0) {
				return 0;
			}

			for (int i = 0; i < this.reportHeaderRowHeader.Fields.Count; i++) {
				count++;
				offset += this.reportHeaderRowHeader.Fields[i].Height;
				if (count >= scrollValue) {
					return offset;
				}
			}
			for (int i = 0; i < this.pageHeaderRowHeader.Fields.Count; i++) {
				count++;
				offset += this.pageHeaderRowHeader.Fields[i].Height;
				if (count >= scrollValue) {
					return offset;
				}
			}
			for (int i = 0; i < this.gridLayoutPanelRowHeader.Fields.Count; i++) {
				count++;
				offset += this.gridLayoutPanelRowHeader.Fields[i].Height;
				if (count >= scrollValue) {
					return offset;
				}
			}
			for (int i = 0; i < this.pageFooterRowHeader.Fields.Count; i++) {
				count++;
				offset += this.pageFooterRowHeader.Fields[i].Height;
				if (count >= scrollValue) {
					return offset;
				}
			}
			for (int i = 0; i < this.reportFooterRowHeader.Fields.Count; i++) {
				count++;
				offset += this.reportFooterRowHeader.Fields[i].Height;
				if (count >= scrollValue) {
					return offset;
				}
			}
			return offset;
		}

		/// <summary>
		/// 根据控件对应的DataField属性值获取其所在的分区(为从0开始的索引)。
		/// </summary>
		/// <param name="dataFieldName">控件的DataField属性。</param>
		private static int GetZoneIndexFromDataFieldName(string dataFieldName) {
			// Takes the first run of digits in the name as a 1-based number and returns it
			// 0-based. Example: "Area3" gives 2. A name with no digits gives -1. Regex.Match
			// throws on null, and Convert.ToInt32 throws OverflowException when the digits exceed
			// Int32.
			int FromZero = 0;
			System.Text.RegularExpressions.Regex regexNumber = new System.Text.RegularExpressions.Regex(@"[0-9]+", System.Text.RegularExpressions.RegexOptions.Compiled);
			System.Text.RegularExpressions.Match matchNumber = regexNumber.Match(dataFieldName);
			if (matchNumber.Length > 0) {
				FromZero = System.Convert.ToInt32(matchNumber.Value);
			}
			return FromZero - 1;
		}

		/// <summary>
		/// 当大小改变时发生。
		/// </summary>
		/// <param name="e">EventArgs对象，包含控件的数据。</param>
		protected override void OnSizeChanged(System.EventArgs e) {
			// Invalidate makes the whole control repaint at its new size after the base raises
			// SizeChanged.
			base.OnSizeChanged(e);
			this.Invalidate();
		}

		/// <summary>
		/// 粘贴剪贴板中的内容。
		/// </summary>
		/// <param name="zone">SheetZone类型对象，指定行头属于表格的哪个区域。</param>
		public void PasteCells(SheetZone zone) {
			// Only these four cell-matrix zones paste anything. A zone value not matched by one of
			// these checks does nothing.
			if (zone == SheetZone.ReportHeader) {
				this.reportHeader.PasteCells();
			}
			if (zone == SheetZone.ReportFooter) {
				this.reportFooter.PasteCells();
			}
			if (zone == SheetZone.PageHeader) {
				this.pageHeader.PasteCells();
			}
			if (zone == SheetZone.PageFooter) {
				this.pageFooter.PasteCells();
			}
		}

		/// <summary>
		/// 强制重新布局。
		/// </summary>
		public void PerformLayout() {
			// Forwards to DoLayout, which does the actual layout work.
			this.DoLayout();
		}

		/// <summary>
		/// 设置特定区域(row headers)中，若区域内单元格的组合网格线和它相对于单元格中心所设置的网格线(Cell.Style)，二者样式不一致时，使用组合线。
		/// </summary>
		/// <param name="cellMatrix">单元格矩阵对象。</param>
		/// <param name="rowHeader">行头对象。</param>
		/// <remarks>
		/// 如果之前若样式存在，处理后，相对于单元格中心，左链接线，右链接线，上链接线，下链接线所设置的线颜色，线样式，线宽等信息会丢失。
		/// </remarks>
		private void ProcessCellStyleBorder(CellMatrix cellMatrix, RowHeader rowHeader) {
			// A cell is processed when it spans several columns and its column range contains the
			// left-most selected column field. It is also processed when it spans several rows and
			// the row header's selection lies inside its row range. For each such cell, all four
			// grid lines are cleared on every style in its region.
			foreach (Cell cell in cellMatrix.Cells) {
				if ((cell.Range.RightColumnID != cell.Range.LeftColumnID && (this.columnHeader.SelectedLeftMostFieldIndex >= cell.Range.LeftColumnIndex && this.columnHeader.SelectedLeftMostFieldIndex <= cell.Range.RightColumnIndex))
					|| (cell.Range.TopRowID != cell.Range.BottomRowID && (rowHeader.SelectedTopMostFieldIndex >= cell.Range.TopRowIndex && rowHeader.SelectedBottomMostFieldIndex <= cell.Range.BottomRowIndex))) {
					// The selected region is set to the cell first because the style lookup on the
					// next line works on the selected region. This step must stay before it.
					cellMatrix.SetSelectedRegionEqualToCell(cell);

					ReadOnlyCellStyleCollection cellStyleCollection = cellMatrix.CreateAndGetCellStylesInSelectedRegion();
					foreach (CellStyle cellStyle in cellStyleCollection) {
						cellStyle.Border.HasLeftGridLine = false;
						cellStyle.Border.HasBottomGridLine = false;
						cellStyle.Border.HasRightGridLine = false;
						cellStyle.Border.HasTopGridLine = false;
					}
				}
			}
		}

		/// <summary>
		/// 处理系统保留键。
		/// </summary>
		/// <param name="msg">(系统将其引用为 message，表示要处理的 Windows 消息。此参数以引用形式传递，因此可以通过用户代码中的ProcessCmdKey方法对其进行更改。)</param>
		/// <param name="keyData">表示要处理的键。</param>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) {
			// A WParam of 9 is the Tab virtual-key code. All other keys go to the base handler
			// unchanged.
			if (msg.WParam.ToInt32() == 9) {
				// 处理Tab键(制表键)。
				if (this.tabKeyProcessedCount == 0) {
					// tabKeyProcessedCount alternates between 0 and 1. The first Tab message is
					// handled here and sets it to 1. The next one resets it to 0 and goes to the
					// base.
					this.tabKeyProcessedCount++;
					System.Windows.Forms.KeyEventArgs keyEventArgs = new System.Windows.Forms.KeyEventArgs(keyData);
					// Only keyData carrying the Shift modifier takes the else branch. Each branch
					// hands Tab to the first zone, in the listed order, whose check finds cells.
					if ((keyData & System.Windows.Forms.Keys.Shift) != System.Windows.Forms.Keys.Shift) {
						// 处理Tab键。
						if (this.reportHeader.Cells.Count > 0) {
							// DoSheetTabKeyPressed receives the zone matrix together with key
							// arguments that still carry keyData, including Shift.
							this.DoSheetTabKeyPressed(this.reportHeader, keyEventArgs);
						} else if (this.pageHeader.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.pageHeader, keyEventArgs);
						} else if (this.pageFooter.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.pageFooter, keyEventArgs);
						} else if (this.reportFooter.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.reportFooter, keyEventArgs);
						}
					} else {
						// 处理Shift键 + Tab键。
						if (this.reportFooter.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.reportFooter, keyEventArgs);
						} else if (this.pageFooter.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.pageFooter, keyEventArgs);
						} else if (this.pageHeader.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.pageHeader, keyEventArgs);
						} else if (this.reportHeader.Cells.Count > 0) {
							this.DoSheetTabKeyPressed(this.reportHeader, keyEventArgs);
						}
					}
				} else {
					// The base handler runs, but its result is ignored. Returning false leaves the
					// key to normal processing, and the reset lets the next Tab be handled here
					// again.
					this.tabKeyProcessedCount = 0;
					base.ProcessCmdKey(ref msg, keyData);
					return false;
				}
				// Returning true reports the Tab as handled, so Windows Forms does not process it
				// further.
				return true;
			} else {
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		/// <summary>
		/// 按照指定的表格名称从数据库表载入相应的表格描述信息(创建表格对象并使之初始化)。
		/// </summary>
		/// <remarks>
		/// 这里的数据源特指表格信息数据库，亦即是载入和保存表格的数据库。
		/// </remarks>
		/// <param name="dbManager">IDbManager类型的数据库管理对象。</param>
		/// <param name="cnnInfo">DbConnectionInfo类型的数据库连接信息对象。</param>
		/// <param name="sheetName">指定表格的名称。</param>
		private void ReadFromDb(GarveVik.WinFormCtl.Shared.DataAccess.IDbManager dbManager, GarveVik.WinFormCtl.Shared.DataAccess.DbConnectionInfo cnnInfo, System.String sheetName) {
			// Only Access, Oracle and SqlServer connections are accepted. Any other type shows a
			// warning and returns before the name or the data sets are touched.
			if ((cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.Access) && (cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.Oracle) && (cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.SqlServer)) {
				System.Windows.Forms.MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// The name is set before schema validation, so it changes even when validation fails
			// and nothing is loaded.
			this.Name = sheetName;

			// 验证DataSet（动态创建或手工设计创建）的所有表（关系、约束、各种列的具体属性等）是否完全正确。
			if (Fundamental.ValidateSchema(this.dataSetSheet, dbManager)) {
				// The filter is built from the sheet name and passed unchanged to
				// DataAccessSheet.Read, which replaces the whole dataSetSheet.
				this.dataSetSheet = DataAccess.DataAccessSheet.Read("SheetName=" + this.Name, cnnInfo);
				if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
					// GetDataSetGrid runs first because dataSetGrid is passed by ref to the grid
					// reader and then replaced by its result.
					this.GetDataSetGrid();
					this.dataSetGrid = DataAccess.DataAccessGrid.Read(ref this.dataSetGrid, cnnInfo);
				}
				if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
					// MessageBlocked is raised only while UpdateSheet rebuilds the control from
					// the loaded rows.
					this.MessageBlocked = true;
					this.UpdateSheet();
					this.MessageBlocked = false;

					// The index comes from the first matching row. Any further rows are ignored.
					this.Index = System.Convert.ToInt32(this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetIndex"]);
				} else {
					// No matching row means UpdateSheet is skipped and the control keeps its
					// current layout.
					this.MessageBlocked = false;
				}
			}
		}

		/// <summary>
		/// 按照指定的表格ID从数据库表载入相应的表格描述信息(创建表格对象并使之初始化)。
		/// </summary>
		/// <remarks>
		/// 这里的数据源特指表格信息数据库，亦即是载入和保存表格的数据库。
		/// </remarks>
		/// <param name="dbManager">IDbManager类型的数据库管理对象。</param>
		/// <param name="cnnInfo">DbConnectionInfo类型的数据库连接信息对象。</param>
		/// <param name="sheetIndex">指定表格的ID。</param>
		private void ReadFromDb(GarveVik.WinFormCtl.Shared.DataAccess.IDbManager dbManager, GarveVik.WinFormCtl.Shared.DataAccess.DbConnectionInfo cnnInfo, int sheetIndex) {
			// Same database-type check as the name-based overload. An unsupported type returns
			// with nothing changed.
			if ((cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.Access) && (cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.Oracle) && (cnnInfo.DatabaseType != GarveVik.WinFormCtl.Shared.DataAccess.DatabaseType.SqlServer)) {
				System.Windows.Forms.MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// The index is stored before loading, so it is changed even when no row matches or
			// validation fails.
			this.Index = sheetIndex;

			// 验证DataSet（动态创建或手工设计创建）的所有表（关系、约束、各种列的具体属性等）是否完全正确。
			if (Fundamental.ValidateSchema(this.dataSetSheet, dbManager)) {
				// Filters by index instead of name. The rest of the loading order matches the
				// name-based overload.
				this.dataSetSheet = DataAccess.DataAccessSheet.Read("SheetIndex=" + this.Index, cnnInfo);
				if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
					this.GetDataSetGrid();
					this.dataSetGrid = DataAccess.DataAccessGrid.Read(ref this.dataSetGrid, cnnInfo);
				}
				if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
					this.MessageBlocked = true;
					this.UpdateSheet();
					this.MessageBlocked = false;

					// Here the name is read back from the loaded row, the reverse of the
					// name-based overload.
					this.Name = this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetName"].ToString();
				} else {
					this.MessageBlocked = false;
				}
			}
		}

		/// <summary>
		/// 按照指定的表格名称从自定义设置文件载入相应的表格描述信息(创建表格对象并使之初始化)。
		/// </summary>
		/// <remarks>
		/// 这里的数据源特指自定义设置文件。
		/// </remarks>
		/// <param name="sheetName">指定表格的名称。</param>
		private void ReadFromFile(System.String sheetName) {
			// No database-type or schema check is done here. The files are found by plain
			// concatenation, so defaultCustomSettingsFolder must end with a path separator.
			// Example: name "Budget" reads Budget.xml and then BudgetGrid.xml from that folder.
			this.Name = sheetName;
			this.dataSetSheet = DataAccess.DataAccessSheet.ReadXml(this.defaultCustomSettingsFolder + this.Name + ".xml");
			if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
				// As in the database loaders, dataSetGrid is prepared before being passed by ref
				// to ReadXml.
				this.GetDataSetGrid();
				this.dataSetGrid = DataAccess.DataAccessGrid.ReadXml(ref this.dataSetGrid, this.defaultCustomSettingsFolder + this.Name + "Grid.xml");
			}
			if (this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count > 0) {
				this.MessageBlocked = true;
				this.UpdateSheet();
				this.MessageBlocked = false;

				this.Index = System.Convert.ToInt32(this.dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetIndex"]);
			} else {
				// An empty sheet table skips UpdateSheet and keeps the previous Index.
				this.MessageBlocked = false;
			}
		}

		/// <summary>
		/// 按照指定的数据集行设置单元格对象。
		/// </summary>
		/// <param name="cell">Cell类型的单元格对象。</param>
		/// <param name="dataRowCell">元数据集行数据对象。</param>
		private static void SetCellByDataRow(ref Cell cell, System.Data.DataRow dataRowCell) {
			// 为单元格赋值。
			cell.ID = (int)dataRowCell["CellID"];
			// ToString turns a DBNull Text or Name into an empty string. The range set below adds
			// 1 to each stored index, so the stored values are 0-based and the IDs are 1-based:
			// column index 0 becomes ID 1.
			cell.Text = dataRowCell["Text"].ToString();
			cell.Name = dataRowCell["Name"].ToString();

			// 为单元格定义区域。
			cell.Range.SetCellRangeByID((int)dataRowCell["ColumnIndexLeft"] + 1, (int)dataRowCell["ColumnIndexRight"] + 1,
				(int)dataRowCell["RowIndexTop"] + 1, (int)dataRowCell["RowIndexBottom"] + 1);

			// 为单元格格式设置属性。
			cell.Format.BackColor = System.Drawing.Color.FromArgb((int)dataRowCell["BackColor"]);
			// Colors are stored as 32-bit ARGB integers and rebuilt with Color.FromArgb.
			cell.Format.FontColor = System.Drawing.Color.FromArgb((int)dataRowCell["FontColor"]);
			cell.Format.FontFace = dataRowCell["FontFace"].ToString();
			cell.Format.FontSize = (int)dataRowCell["FontSize"];
			// Enum values are stored as plain integers and cast back, with no range check.
			cell.Format.FontStyle = (System.Drawing.FontStyle)(int)dataRowCell["FontStyle"];
			cell.Format.HAlign = (System.Drawing.StringAlignment)(int)dataRowCell["HAlign"];
			cell.Format.VAlign = (GarveVik.WinFormCtl.Windows.Forms.VerticalAlignment)(int)dataRowCell["VAlign"];
			cell.Format.BindTextHAlign = (System.Drawing.StringAlignment)(int)dataRowCell["BindTextHAlign"];
			cell.Format.BindTextVAlign = (GarveVik.WinFormCtl.Windows.Forms.VerticalAlignment)(int)dataRowCell["BindTextVAlign"];
			// A DBNull ScaleFontToFit becomes false.
			cell.Format.ScaleFontToFit = dataRowCell["ScaleFontToFit"] == System.DBNull.Value ? false : (bool)dataRowCell["ScaleFontToFit"];

			// A DBNull Locked leaves the cell's current Locked value in place.
			if (dataRowCell["Locked"] != System.DBNull.Value) {
				// 兼容以前旧的设置。
				cell.Format.Locked = (bool)dataRowCell["Locked"];
			}

			// Visible is unboxed directly, so the column must hold a bool. DBNull here throws
			// InvalidCastException.
			cell.Visible = (bool)dataRowCell["Visible"];
			// Each optional column guarded by a DBNull check keeps the cell's existing value when
			// the column is empty.
			if (dataRowCell["Enabled"] != System.DBNull.Value) {
				cell.Enabled = (bool)dataRowCell["Enabled"];
			}

			if (dataRowCell["Collectible"] != System.DBNull.Value) {
				cell.Collectible = (bool)dataRowCell["Collectible"];
			}

			if (dataRowCell["Compiled"] != System.DBNull.Value) {
				cell.Compiled = (bool)dataRowCell["Compiled"];
			}

			if (dataRowCell["MaxDropDownItems"] != System.DBNull.Value) {
				cell.MaxDropDownItems = (int)dataRowCell["MaxDropDownItems"];
			}

			// Type is read before Tag because the Tag conversion below picks its branch from Type.
			if (dataRowCell["Type"] != System.DBNull.Value) {
				cell.Type = (CellType)(int)dataRowCell["Type"];
			}
			// These binding fields are required. DataBindCaptionWidthPercentage must be stored as
			// decimal to unbox.
			cell.DataBindControlType = (CellBindedControlType)(int)dataRowCell["DataBindControlType"];
			cell.DataBindCaption = dataRowCell["DataBindCaption"].ToString();
			cell.DataBindCaptionWidthPercentage = (decimal)dataRowCell["DataBindCaptionWidthPercentage"];

			if (dataRowCell["DataBindControlComboBoxStyle"] != System.DBNull.Value) {
				cell.DataBindControlComboBoxStyle = (System.Windows.Forms.ComboBoxStyle)(int)dataRowCell["DataBindControlComboBoxStyle"];
			}

			if (dataRowCell["TabStop"] != System.DBNull.Value) {
				cell.TabStop = (bool)dataRowCell["TabStop"];
			}
			cell.TabIndex = (int)dataRowCell["TabIndex"];
			// DataType is also read before Tag, because it chooses the conversion for Normal
			// cells.
			cell.DataType = (GarveVik.WinFormCtl.Shared.ControlDataType)(int)dataRowCell["DataType"];
			// DBNull.ToString() is empty, so a missing Tag skips all conversion and leaves
			// cell.Tag as it was.
			if (!System.String.IsNullOrEmpty(dataRowCell["Tag"].ToString())) {
				// Normal cells convert the Tag text by DataType with System.Convert. Example:
				// "12.5" under Decimal becomes 12.5m. Text that does not parse throws
				// FormatException.
				if (cell.Type == CellType.Normal) {
					switch (cell.DataType) {
						case GarveVik.WinFormCtl.Shared.ControlDataType.Boolean:
							cell.Tag = System.Convert.ToBoolean(dataRowCell["Tag"].ToString());
							break;

						case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
							cell.Tag = System.Convert.ToDateTime(dataRowCell["Tag"].ToString());
							break;

						case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
							cell.Tag = System.Convert.ToDecimal(dataRowCell["Tag"].ToString());
							break;

						case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
							cell.Tag = System.Convert.ToInt32(dataRowCell["Tag"].ToString());
							break;

						case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;

						case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;

						default:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;
					}
				}
				// Advanced cells first read the text-box settings, which apply only to TextBox,
				// NumericTextBox and DropButtonTextBox. Then they convert Tag by bound control
				// type.
				if (cell.Type == CellType.Advanced) {
					if (cell.DataBindControlType == CellBindedControlType.TextBox || cell.DataBindControlType == CellBindedControlType.NumericTextBox || cell.DataBindControlType == CellBindedControlType.DropButtonTextBox) {
						if (dataRowCell["DataBindControlTextBoxLaxLength"] != System.DBNull.Value) {
							cell.TextMaxLength = System.Convert.ToInt32(dataRowCell["DataBindControlTextBoxLaxLength"]);
						}
						if (dataRowCell["FillUpVacanciesByZero"] != System.DBNull.Value) {
							cell.FillUpVacanciesByZero = System.Convert.ToBoolean(dataRowCell["FillUpVacanciesByZero"]);
						}
						// The drop-down grid width and style are read only for the drop-button
						// text box.
						if (cell.DataBindControlType == CellBindedControlType.DropButtonTextBox) {
							if (dataRowCell["DataBindControlGridTextBoxDropDownGridWidth"] != System.DBNull.Value) {
								cell.DataBindControlGridTextBoxDropDownGridWidth = System.Convert.ToInt32(dataRowCell["DataBindControlGridTextBoxDropDownGridWidth"]);
							}
							if (dataRowCell["DataBindControlGridTextBoxStyle"] != System.DBNull.Value) {
								cell.DataBindControlGridTextBoxStyle = (GridTextBoxStyle)System.Convert.ToInt32(dataRowCell["DataBindControlGridTextBoxStyle"]);
							}
						}
						if (dataRowCell["FilterHeader"] != System.DBNull.Value) {
							cell.FilterHeader = dataRowCell["FilterHeader"].ToString();
						}
					}
					// Only DateTimePicker parses the Tag into a DateTime. Every other bound
					// control type keeps the Tag as text.
					switch (cell.DataBindControlType) {
						case CellBindedControlType.TextBox:
						case CellBindedControlType.NumericTextBox:
						case CellBindedControlType.DropButtonTextBox:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;

						case CellBindedControlType.DateTimePicker:
							cell.Tag = System.Convert.ToDateTime(dataRowCell["Tag"].ToString());
							break;

						case CellBindedControlType.ComboBox:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;

						default:
							cell.Tag = dataRowCell["Tag"].ToString();
							break;
					}
				}
			}
		}

		/// <summary>
		/// 设置单元格矩阵的位置和大小。
		/// </summary>
		private void SetCellMatrixLocationSize() {
			// The two arrays are parallel: each matrix at a position is paired with the row header
			// at the same position, so their orders must stay matched. Copying Top and Height
			// lines each matrix up vertically with its header.
			RowHeader[] headers = { this.reportHeaderRowHeader, this.pageHeaderRowHeader, this.pageFooterRowHeader, this.reportFooterRowHeader };
			CellMatrix[] cellMatrixes = { this.reportHeader, this.pageHeader, this.pageFooter, this.reportFooter };
			for (int i = 0; i < headers.Length; i++) {
				cellMatrixes[i].Top = headers[i].Top;
				cellMatrixes[i].Height = headers[i].Height;
			}
		}

		/// <summary>
		/// 按照指定的数据集行设置单元格范围。
		/// </summary>
		/// <param name="cell">Cell类型的单元格对象。</param>
		/// <param name="dataRowCell">元数据集行数据对象。</param>
		private static void SetCellRangeByDataRow(ref Cell cell, System.Data.DataRow dataRowCell) {
			// Updates only the range, with the same 0-based to 1-based shift as SetCellByDataRow.
			cell.Range.SetCellRangeByID((int)dataRowCell["ColumnIndexLeft"] + 1, (int)dataRowCell["ColumnIndexRight"] + 1,
				(int)dataRowCell["RowIndexTop"] + 1, (int)dataRowCell["RowIndexBottom"] + 1);
		}

		/// <summary>
		/// 按照指定的数据集行设置单元格样式。
		/// </summary>
		/// <param name="cellStyle">CellStyle类型的单元格样式对象。</param>
		/// <param name="dataRowCellStyle">单元格样式数据集行数据对象。</param>
		private static void SetCellStyleByDataRow(ref CellStyle cellStyle, System.Data.DataRow dataRowCellStyle) {
			// 设置单元格样式区域。
			cellStyle.Range.SetCellRangeByID((int)dataRowCellStyle["ColumnIndexLeft"] + 1, (int)dataRowCellStyle["ColumnIndexRight"] + 1,
				(int)dataRowCellStyle["RowIndexTop"] + 1, (int)dataRowCellStyle["RowIndexBottom"] + 1);

			// 设置边框。
			cellStyle.Border.BorderColor = System.Drawing.Color.FromArgb((int)dataRowCellStyle["BorderColor"]);
			// The grid-line, border and diagonal flags are unboxed directly, so each column must
			// hold a non-null bool.
			cellStyle.Border.HasBottomGridLine = (bool)dataRowCellStyle["HasBottomGridLine"];
			cellStyle.Border.HasLeftGridLine = (bool)dataRowCellStyle["HasLeftGridLine"];
			cellStyle.Border.HasRightGridLine = (bool)dataRowCellStyle["HasRightGridLine"];
			cellStyle.Border.HasTopGridLine = (bool)dataRowCellStyle["HasTopGridLine"];

			cellStyle.Border.HasBottomBorder = (bool)dataRowCellStyle["HasBottomBorder"];
			cellStyle.Border.HasLeftBorder = (bool)dataRowCellStyle["HasLeftBorder"];
			cellStyle.Border.HasRightBorder = (bool)dataRowCellStyle["HasRightBorder"];
			cellStyle.Border.HasTopBorder = (bool)dataRowCellStyle["HasTopBorder"];

			cellStyle.Border.HasBottomLeftDiagonalLine = (bool)dataRowCellStyle["HasBottomLeftDiagonalLine"];
			cellStyle.Border.HasTopLeftDiagonalLine = (bool)dataRowCellStyle["HasTopLeftDiagonalLine"];

			// Dash styles are stored as integers and cast to DashStyle without a range check.
			cellStyle.Border.LeftBorderDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["LeftBorderDashStyle"];
			cellStyle.Border.RightBorderDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["RightBorderDashStyle"];
			cellStyle.Border.TopBorderDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["TopBorderDashStyle"];
			cellStyle.Border.BottomBorderDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["BottomBorderDashStyle"];

			// Widths are unboxed as float, so the columns must hold System.Single values. A double
			// stored there throws InvalidCastException.
			cellStyle.Border.LeftBorderWidth = (float)dataRowCellStyle["LeftBorderWidth"];
			cellStyle.Border.RightBorderWidth = (float)dataRowCellStyle["RightBorderWidth"];
			cellStyle.Border.TopBorderWidth = (float)dataRowCellStyle["TopBorderWidth"];
			cellStyle.Border.BottomBorderWidth = (float)dataRowCellStyle["BottomBorderWidth"];

			cellStyle.Border.TopLeftDiagonalLineDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["TopLeftDiagonalDashStyle"];
			cellStyle.Border.BottomLeftDiagonalLineDashStyle = (System.Drawing.Drawing2D.DashStyle)(int)dataRowCellStyle["BottomLeftDiagonalDashStyle"];
			cellStyle.Border.TopLeftDiagonalLineWidth = (float)dataRowCellStyle["TopLeftDiagonalLineWidth"];
			cellStyle.Border.BottomLeftDiagonalLineWidth = (float)dataRowCellStyle["BottomLeftDiagonalLineWidth"];

			// 设置背景颜色。
			cellStyle.Format.BackColor = System.Drawing.Color.FromArgb((int)dataRowCellStyle["BackColor"]);
			// The format fields repeat the conversions used for cells: ARGB integers for colors
			// and integers for enums.
			cellStyle.Format.FontColor = System.Drawing.Color.FromArgb((int)dataRowCellStyle["FontColor"]);
			cellStyle.Format.FontFace = dataRowCellStyle["FontFace"].ToString();
			cellStyle.Format.FontSize = (int)dataRowCellStyle["FontSize"];
			cellStyle.Format.FontStyle = (System.Drawing.FontStyle)(int)dataRowCellStyle["FontStyle"];
			cellStyle.Format.HAlign = (System.Drawing.StringAlignment)(int)dataRowCellStyle["HAlign"];
			cellStyle.Format.VAlign = (GarveVik.WinFormCtl.Windows.Forms.VerticalAlignment)(int)dataRowCellStyle["VAlign"];

			// A DBNull Locked becomes true here, while SetCellByDataRow leaves a cell's Locked
			// unchanged in that case.
			cellStyle.Format.Locked = (dataRowCellStyle["Locked"] == System.DBNull.Value) ? true : (bool)dataRowCellStyle["Locked"];
			cellStyle.Format.ScaleFontToFit = (dataRowCellStyle["ScaleFontToFit"] == System.DBNull.Value) ? false : (bool)dataRowCellStyle["ScaleFontToFit"];
		}

		/// <summary>
		/// 按照指定的数据集行设置单元格样式范围。
		/// </summary>
		/// <param name="cellStyle">CellStyle类型的单元格样式对象。</param>
		/// <param name="dataRowCellStyle">单元格样式数据集行数据对象。</param>
		private static void SetCellStyleRangeByDataRow(ref CellStyle cellStyle, System.Data.DataRow dataRowCellStyle) {
			// 设置单元格样式区域。
			cellStyle.Range.SetCellRangeByID((int)dataRowCellStyle["ColumnIndexLeft"] + 1, (int)dataRowCellStyle["ColumnIndexRight"] + 1,
				(int)dataRowCellStyle["RowIndexTop"] + 1, (int)dataRowCellStyle["RowIndexBottom"] + 1);
		}

		/// <summary>
		/// 设置表格列头的字段宽度，实现双击列头边界整齐显示所有列头。
		/// </summary>
		public void SetColumnHeaderFieldWidth() {
			// Runs the same handler as the column-header context menu item, with the sheet as
			// sender and empty event arguments.
			this.columnHeader.PerformContextMenuSetColumnWidthClick(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// 按照指定的数据集行设置表格控件。
		/// </summary>
		/// <param name="grid">Grid类型的表格控件对象。</param>
		/// <param name="dataRowGridDefinition">表格数据集行数据对象。</param>
		private static void SetGridByDataRow(Grid grid, System.Data.DataRow dataRowGridDefinition) {
			// All four columns are required, and DBNull in any of them throws on unboxing.
			// viewRowHeader is written as a field of the grid directly.
			grid.RowHeaderWidth = (int)dataRowGridDefinition["GridRowHeaderWidth"];
			grid.ShowRowHeader = (bool)dataRowGridDefinition["ShowGridRowHeader"];
			grid.viewRowHeader.AutoAddNewRowHeaderField = (bool)dataRowGridDefinition["AutoAddNewRowHeaderField"];
			grid.Header.EnableColumnHeaderContextMenu = (bool)dataRowGridDefinition["EnableColumnHeaderContextMenu"];
		}

		/// <summary>
		/// 设置表格的位置和大小。
		/// </summary>
		private void SetGridLayoutPanelLocationSize() {
			// Aligns the grid panel vertically with its row header, as SetCellMatrixLocationSize
			// does for the four cell matrices.
			this.gridLayoutPanel.Top = this.gridLayoutPanelRowHeader.Top;
			this.gridLayoutPanel.Height = this.gridLayoutPanelRowHeader.Height;
		}

		/// <summary>
		/// 按百分比设置表格列头的字段宽度，实现表格列头整齐显示。
		/// </summary>
		private void SetPercentagedColumnHeaderFieldWidth() {
			int totalWidth = 0;
			float totalFieldWidth = 0;
			// The original widths are copied first because the second loop overwrites each field
			// width while the proportions are still needed.
			float[] fieldWidthArray = new float[this.columnHeader.Fields.Count];
			for (int i = 0; i < this.columnHeader.Fields.Count; i++) {
				fieldWidthArray[i] = this.columnHeader.Fields[i].Width;
				totalFieldWidth += this.columnHeader.Fields[i].Width;
			}

			// The available width is the control width minus the corner and any visible vertical
			// scroll bar, then minus 4 for a Fixed3D border or 2 for a FixedSingle one. Example:
			// Width 500, corner 40, visible scroll bar 17 and Fixed3D give 439.
			switch (this.BorderStyle) {
				case System.Windows.Forms.BorderStyle.Fixed3D:
					totalWidth = ((this.Width - this.corner.Width) - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0)) - 4;
					break;

				case System.Windows.Forms.BorderStyle.FixedSingle:
					totalWidth = ((this.Width - this.corner.Width) - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0)) - 2;
					break;

				case System.Windows.Forms.BorderStyle.None:
					totalWidth = (this.Width - this.corner.Width) - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
					break;

				default:
					break;
			}

			for (int i = 0; i < this.columnHeader.Fields.Count; i++) {
				// Each field keeps its share of the total. Example: widths 100 and 300 over 439
				// become 109.75 and 329.25. If the stored widths add up to 0, the division yields
				// NaN.
				this.columnHeader.Fields[i].Width = totalWidth * fieldWidthArray[i] / totalFieldWidth;
			}
		}

		/// <summary>
		/// 设置行头高度(考虑当可见部分不能完全显示某行头时的合理显示问题)。
		/// </summary>
		private void SetRowHeaderHeight() {
			// Every row header is sized against the same client height, not against the space left
			// after the headers above it.
			int sheetClientRectHeight = this.GetSheetClientRectHeight();

			// 已经定义过行头的情况下设置行头高度(为了避免报表头和表格之间的混乱，需按照为行头分配的高度，相对于各行头对象的字段总高度，为行头设置高度)。
			for (int i = 0; i < this.rowHeaderArray.Length; i++) {
				// Example: fields of 20, 20 and 20 total 60, so the header gets height 61 when the
				// client area is taller. Convert.ToInt32 rounds a fractional total to the nearest
				// integer, with halves going to the even number.
				if ((this.rowHeaderArray[i].Fields.TotalFieldHeight()) > sheetClientRectHeight) {
					// 各行头字段的总高度大于表格可见客户区的总高度，部分显示且启用垂直滚动条。
					this.rowHeaderArray[i].Height = sheetClientRectHeight;
					this.verticalScrollContextArray[i].SetPartialDisplay(true);
				} else {
					// 正常情况下
					this.rowHeaderArray[i].Height = System.Convert.ToInt32(this.rowHeaderArray[i].Fields.TotalFieldHeight()) + 1;
					this.verticalScrollContextArray[i].SetPartialDisplay(false);
				}
			}
		}

		/// <summary>
		/// 设置行头滚动域。
		/// </summary>
		private void SetRowHeaderScrollContext() {
			// Each visible, non-empty row header gets a contiguous block of scroll-bar values, in
			// array order, each block starting one past the previous one's end. Example: 5 fields
			// in header 0 give 0..4, then 3 fields in the next header give 5..7.
			int leftScrollValue = -1; // 左边索引起始值。
			int rightScrollValue = -1; // 右边索引起始值。

			// 第一个域

			// 左边首索引值设置为右边索引值加1
			leftScrollValue = rightScrollValue + 1;
			// 右边域最末索引值为左边索引分配域内容。
			rightScrollValue = leftScrollValue + this.rowHeaderArray[0].Fields.Count - 1;

			// 本域中设置合理显示所需域个数
			int fitFieldCount = 0;
			// 表格合理显示时行头开始索引值。
			int fitScrollValueBase = 0;
			// Walks fields backward from the last one, counting them, until FieldHeight for the
			// span from i to the last index reaches the header's height. If it never does,
			// fitFieldCount equals the field count.
			for (int i = this.rowHeaderArray[0].Fields.Count - 1; i >= 0; i--) {
				fitFieldCount++;

				if (this.rowHeaderArray[0].Fields.FieldHeight(i, (this.rowHeaderArray[0].Fields.Count - 1)) >= this.rowHeaderArray[0].Height) {
					break;
				}
			}
			// Example: rightScrollValue 4 and fitFieldCount 4 give a start value of 4 - 4 + 2 = 2.
			fitScrollValueBase = (rightScrollValue - fitFieldCount);
			fitScrollValueBase += 2; // 增加2是因为“一."和"1.1."两个行头不够合理

			// Only the end of the range is clamped to the scroll bar's Maximum. The start value is
			// not clamped.
			if (rightScrollValue > this.vScrollBar.Maximum) {
				rightScrollValue = this.vScrollBar.Maximum;
			}

			// 报表头的滚动区域保证是Sheet起始的。
			this.verticalScrollContextArray[0].SetRange(leftScrollValue, rightScrollValue);
			this.verticalScrollContextArray[0].SetStartScrollValue(fitScrollValueBase);

			// Header 0 always gets a range above. The others get one only when they are visible
			// and have fields. Skipped headers do not advance rightScrollValue, so the next block
			// continues the numbering.
			for (int i = 1; i < this.rowHeaderArray.Length; i++) {
				if ((this.rowHeaderArray[i].Fields.Count > 0) && this.rowHeaderVisibleArray[i]) {
					// 左边首索引值设置为右边索引值加1
					leftScrollValue = rightScrollValue + 1;
					// 右边域最末索引值为左边索引分配域内容。
					rightScrollValue = leftScrollValue + this.rowHeaderArray[i].Fields.Count - 1;

					// 本域中设置合理显示所需域个数
					fitFieldCount = 0;

					// When a block would start past Maximum, the method returns at once. This
					// header and any after it keep whatever range they held before the call.
					if (leftScrollValue > this.vScrollBar.Maximum) {
						leftScrollValue = 0;
						rightScrollValue = 0;
						return;
					}

					for (int j = this.rowHeaderArray[i].Fields.Count - 1; j >= 0; j--) {
						fitFieldCount++;

						// Same backward fitting as for header 0, using this header's own fields
						// and height.
						if (this.rowHeaderArray[i].Fields.FieldHeight(j, (this.rowHeaderArray[i].Fields.Count - 1)) >= this.rowHeaderArray[i].Height) {
							break;
						}
					}
					fitScrollValueBase = (rightScrollValue - fitFieldCount);
					fitScrollValueBase += 2; // 增加2是因为“一."和"1.1."两个行头不够合理

					if (rightScrollValue > this.vScrollBar.Maximum) {
						rightScrollValue = this.vScrollBar.Maximum;
					}

					this.verticalScrollContextArray[i].SetRange(leftScrollValue, rightScrollValue);
					this.verticalScrollContextArray[i].SetStartScrollValue(fitScrollValueBase);
				} else {
					// 当行头可见性为false或字段集合为空时，在滚动域类(SheetRowHeaderVerticalScrollContext)中禁止滚动。
					// 在滚动域类中强行为ScrollValueBegin、ScrollValueEnd和ScrollValue都赋值-1的作用和目的可能也是为了保证“滚动条不滚动”。

					this.verticalScrollContextArray[i].SetRange(-1, -1);
					// The start value is set to -1 together with the range.
					this.verticalScrollContextArray[i].SetStartScrollValue(-1);
				}
			}
		}
		#endregion 方法(Method)
	}
}
