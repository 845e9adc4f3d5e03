/*
 * Event argument types for sheet grid events. Every SheetGridEventArgs constructor sets the column
 * and row index of the layout panel cell where the event arose, plus a subset of cell, node,
 * header and field references. Fields that a constructor does not set stay null or 0, so a handler
 * must read only the properties that its event fills. SheetCellMatrixCancelDragMoveEventArgs
 * extends CancelEventArgs for a drag move of cells. A handler can cancel the move or replace its
 * CellMatrix.
 */
using System;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class SheetGridEventArgs : EventArgs
    {
		#region - 变量 -
        /// <summary>
        /// Internal fields let code in the assembly fill values directly, while the public
        /// properties stay read-only.
        /// </summary>
        internal Cell cell;
        internal CellStyle cellStyle;
        internal CellMatrix cellMatrix;
        /// <summary>
        /// 列字段标题对象
        /// </summary>
        internal ColumnHeader columnHeader;
        /// <summary>
        /// 列标题字段对象
        /// </summary>
        internal ColumnHeaderField columnHeaderField;
        /// <summary>
        /// 行字段标题对象
        /// </summary>
        internal RowHeader rowHeader;
        /// <summary>
        /// 行标题字段对象
        /// </summary>
        internal RowHeaderField rowHeaderField;
        internal Node node;
        internal Node nodeInsertBefore;
        internal NodeField nodeField;
        internal NodeField previouslySelectedNodeField;

        internal int layoutPanelColumnIndex;
        internal int layoutPanelRowIndex;
        /// <summary>
        /// These indices default to 0 when a constructor does not take them. That is
        /// indistinguishable from a real index 0, so their meaning depends on which constructor the
        /// event's raiser used.
        /// </summary>
        internal int nodeFieldIndex;
        internal int columnHeaderFieldIndex;
        internal int rowHeaderFieldIndex;
        #endregion

        #region - 构造函数 -
        /// <summary>
        /// This sets only the panel position; every reference property of the instance reads null.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
        }
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
        }
        /// <summary>
        /// Carries the node and the node it is to be placed before.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node, Node nodeInsertBefore)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
            this.nodeInsertBefore = nodeInsertBefore;
        }
        /// <summary>
        /// Carries both the newly selected node field and the one selected before it, so a handler
        /// can compare them.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node, NodeField field, NodeField fieldPrevious)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
            this.nodeField = field;
            this.previouslySelectedNodeField = fieldPrevious;
        }
        /// <summary>
        /// Pairs a node field with its index, which NodeFieldIndex then returns.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node, NodeField field, int index)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
            this.nodeField = field;
            this.nodeFieldIndex = index;

        }
        /// <summary>
        /// The two cell-matrix constructors differ only in whether a Cell or a CellStyle is
        /// carried.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, CellMatrix cellMatrix, Cell cell)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, CellMatrix cellMatrix, CellStyle cellStyle)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
        }
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, ColumnHeader header)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.columnHeader = header;
        }
        /// <summary>
        /// The column and row header forms carry the header, the affected field and that field's
        /// index. No other constructor sets ColumnHeaderFieldIndex or RowHeaderFieldIndex.
        /// </summary>
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.columnHeader = header;
            this.columnHeaderField = columnHeaderField;
            this.columnHeaderFieldIndex = columnHeaderFieldIndex;
        }
        public SheetGridEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, RowHeader rowHeader, RowHeaderField rowHeaderField, int rowHeaderFieldIndex)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.rowHeader = rowHeader;
            this.rowHeaderField = rowHeaderField;
            this.rowHeaderFieldIndex = rowHeaderFieldIndex;
        }
        #endregion

        #region - 属性 -
        public Cell Cell
        {
            get { return cell; }
        }
        public CellStyle CellStyle
        {
            get { return cellStyle; }
        }
        public CellMatrix CellMatrix
        {
            get { return cellMatrix; }
        }
        /// <summary>
        /// 列字段标题对象
        /// </summary>
        public ColumnHeader ColumnHeader
        {
            get { return columnHeader; }
        }
        /// <summary>
        /// 列标题字段对象
        /// </summary>
        public ColumnHeaderField ColumnHeaderField
        {
            get { return columnHeaderField; }
        }
        /// <summary>
        /// 列字段标题中被当前操作作用的字段的索引
        /// </summary>
        public int ColumnHeaderFieldIndex
        {
            get { return columnHeaderFieldIndex; }
        }
        public int LayoutPanelColumnIndex
        {
            get { return layoutPanelColumnIndex; }
        }
        public int LayoutPanelRowIndex
        {
            get { return layoutPanelRowIndex; }
        }
        /// <summary>
        /// 行字段标题对象
        /// </summary>
        public RowHeader RowHeader
        {
            get { return rowHeader; }
        }
        /// <summary>
        /// 行标题字段对象
        /// </summary>
        public RowHeaderField RowHeaderField
        {
            get { return rowHeaderField; }
        }
        /// <summary>
        /// 行字段标题中被当前操作作用的字段的索引
        /// </summary>
        public int RowHeaderFieldIndex
        {
            get { return rowHeaderFieldIndex; }
        }
        public Node Node
        {
            get { return node; }
        }
        public NodeField NodeField
        {
            get { return nodeField; }
        }
        public int NodeFieldIndex
        {
            get { return nodeFieldIndex; }
        }
        public Node NodeInsertBefore
        {
            get { return nodeInsertBefore; }
        }
        public NodeField PreviouslySelectedNodeField
        {
            get { return previouslySelectedNodeField; }
        }
        #endregion
    }

    public class SheetCellMatrixCancelDragMoveEventArgs : CancelEventArgs
    {
        #region - 变量 -

        internal SheetZone zone;
        internal CellMatrix cellMatrix;
        internal ReadOnlyCellCollection cells;

        #endregion

        #region - 构造函数 -

        /// <summary>
        /// Leaves Zone, CellMatrix and Cells null; only Cancel and the settable CellMatrix can be
        /// filled afterwards.
        /// </summary>
        public SheetCellMatrixCancelDragMoveEventArgs()
        {
        }
        public SheetCellMatrixCancelDragMoveEventArgs(SheetZone zone, CellMatrix cellMatrix)
        {
            this.zone = zone;
            this.cellMatrix = cellMatrix;
        }
        /// <summary>
        /// Only this internal constructor supplies the cell collection.
        /// </summary>
        internal SheetCellMatrixCancelDragMoveEventArgs(SheetZone zone, CellMatrix cellMatrix, ReadOnlyCellCollection cells)
        {
            this.zone = zone;
            this.cellMatrix = cellMatrix;
            this.cells = cells;
        }
        #endregion

        #region - 属性 -

        /// <summary>
        /// 作拖动操作的表域区域
        /// </summary>
        public SheetZone Zone
        {
            get { return zone; }
        }
        /// <summary>
        /// 作拖动操作的单元格矩阵
        /// </summary>
        public CellMatrix CellMatrix
        {
            get { return cellMatrix; }
            // CellMatrix is the only value here besides Cancel that has a setter, so it is the one
            // other value a handler can replace.
            set { cellMatrix = value; }
        }
        /// <summary>
        /// 作拖动操作的单元格集合
        /// </summary>
        public ReadOnlyCellCollection Cells
        {
            // Reads null unless the internal constructor was used.
            get { return cells; }
        }
        #endregion
    }
}
