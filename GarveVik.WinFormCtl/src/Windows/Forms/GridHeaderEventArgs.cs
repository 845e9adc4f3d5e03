using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// Event-specific information associated with events that are raised by the
	/// <see cref="GridHeader"/>: its column headers, its row header fields and its cell matrixes.
	/// </summary>
	public class GridHeaderEventArgs : EventArgs
	{
		internal CellMatrix cellMatrix;
		internal Cell cell;
		internal CellStyle cellStyle;

		internal ColumnHeader columnHeader;
		internal ColumnHeaderField columnHeaderField;
		internal int columnHeaderFieldIndex;
		/// <summary>
		/// -1 为树状列标题,-2 为索引列标题,其余为固定列或动态列标题集合中的索引
		/// </summary>
		internal int columnHeaderIndex = -1;
		internal ColumnHeaderZone columnHeaderZone;
		internal float fieldContentMaxLength;//字段中的最大文字长度
		internal int fixedListColumnCount;//固定列标题的个数

		internal RowHeader rowHeader;
		internal RowHeaderField rowHeaderField;
		internal int rowHeaderFieldIndex;

		internal int selectedLeftMostFieldIndex = -1;
		internal int selectedRightMostFieldIndex = -1;

		internal int draggingX;
		internal int draggingY;

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs()
		{
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(int draggingY)
		{
			this.draggingY = draggingY;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(CellMatrix cellMatrix, Cell cell)
		{
			this.cellMatrix = cellMatrix;
			this.cell = cell;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(CellMatrix cellMatrix, CellStyle cellStyle)
		{
			this.cellMatrix = cellMatrix;
			this.cellStyle = cellStyle;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(ColumnHeader header)
		{
			this.columnHeader = header;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
		{
			this.columnHeader = header;
			this.columnHeaderField = columnHeaderField;
			this.columnHeaderFieldIndex = columnHeaderFieldIndex;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(RowHeader rowHeader, RowHeaderField rowHeaderField)
		{
			this.rowHeader = rowHeader;
			this.rowHeaderField = rowHeaderField;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderEventArgs(RowHeader rowHeader, RowHeaderField rowHeaderField, int rowHeaderFieldIndex)
		{
			this.rowHeader = rowHeader;
			this.rowHeaderField = rowHeaderField;
			this.rowHeaderFieldIndex = rowHeaderFieldIndex;
		}

		public CellMatrix CellMatrix { get { return cellMatrix; } }

		public Cell Cell { get { return cell; } }

		public CellStyle CellStyle { get { return cellStyle; } }

		/// <summary>
		/// 与事件相关的ColumnHeader。
		/// </summary>
		public ColumnHeader ColumnHeader { get { return columnHeader; } }

		/// <summary>
		/// 与事件相关的ColumnHeaderField。
		/// </summary>
		public ColumnHeaderField ColumnHeaderField { get { return columnHeaderField; } }

		internal float ColumnHeaderFieldContentMaxLength { get { return this.fieldContentMaxLength; } set { this.fieldContentMaxLength = value; } }

		/// <summary>
		/// 与事件相关的ColumnHeaderField的索引。
		/// </summary>
		public int ColumnHeaderFieldIndex { get { return columnHeaderFieldIndex; } }

		/// <summary>
		/// 与事件相关的ColumnHeader的索引。
		/// </summary>
		public int ColumnHeaderIndex { get { return columnHeaderIndex; } }

		/// <summary>
		/// 与事件相关的ColumnHeaderZone。
		/// </summary>
		public ColumnHeaderZone ColumnHeaderZone { get { return columnHeaderZone; } }

		/// <summary>
		/// 固定列标题的个数。
		/// </summary>
		public int FixedListColumnCount { get { return fixedListColumnCount; } }

		public RowHeader RowHeader { get { return rowHeader; } }

		/// <summary>
		/// 与事件相关的RowHeaderField。
		/// </summary>
		public RowHeaderField RowHeaderField { get { return rowHeaderField; } }

		/// <summary>
		/// 与事件相关的RowHeaderField的索引。
		/// </summary>
		public int RowHeaderFieldIndex { get { return rowHeaderFieldIndex; } }

		/// <summary>
		/// 所选区域中最左端的字段的索引。
		/// </summary>
		public int SelectedLeftMostFieldIndex { get { return selectedLeftMostFieldIndex; } }

		/// <summary>
		/// 所选区域中最右端的字段的索引。
		/// </summary>
		public int SelectedRightMostFieldIndex { get { return selectedRightMostFieldIndex; } }

		/// <summary>
		/// 拖动时相对列标题左端的位置
		/// </summary>
		public int DraggingX { get { return draggingX; } }

		/// <summary>
		/// 拖动时相对列标题顶部的位置
		/// </summary>
		public int DraggingY { get { return draggingY; } }
	}
}
