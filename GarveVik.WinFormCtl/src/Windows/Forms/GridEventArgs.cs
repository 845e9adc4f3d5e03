/*
 * Carries the grid together with whichever grid parts an event concerns, such as a cell, style,
 * matrix, header, header field or node, in one argument type. Each constructor fills only the
 * members for one kind of event and leaves the rest null or zero. The public properties only read
 * these members. The fields are internal, so code in the same assembly can read or change them
 * directly after construction.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class GridEventArgs : EventArgs
    {
        internal Grid grid;
        internal Cell cell;
        internal CellStyle cellStyle;
        internal CellMatrix cellMatrix;
        internal ColumnHeader columnHeader;
        internal ColumnHeaderField columnHeaderField;
        internal RowHeader rowHeader;
        internal RowHeaderField rowHeaderField;
        internal Node node;
        internal Node nodeInsertBefore;
        internal NodeField nodeField;
        internal NodeField previouslySelectedNodeField;
        /// <summary>
        /// These indexes stay 0 when a constructor does not set them, so a 0 here looks the same as
        /// the first position; check which object members are non-null to know which index applies.
        /// </summary>
        internal int nodeFieldIndex;
        internal int columnHeaderFieldIndex;
        internal int rowHeaderFieldIndex;



        public GridEventArgs(Grid grid)
        {
            this.grid = grid;
        }



        public GridEventArgs(Grid grid, Node node)
        {
            this.grid = grid;
            this.node = node;
        }



        /// <summary>
        /// Fills only the two nodes; every field member stays null and every index stays 0.
        /// </summary>
        public GridEventArgs(Grid grid, Node node, Node nodeInsertBefore)
        {
            this.grid = grid;
            this.node = node;
            this.nodeInsertBefore = nodeInsertBefore;
        }



        /// <summary>
        /// Stores the previous field under previouslySelectedNodeField and leaves nodeFieldIndex at
        /// 0.
        /// </summary>
        public GridEventArgs(Grid grid, Node node, NodeField nodeField, NodeField fieldPrevious)
        {
            this.grid = grid;
            this.node = node;
            this.nodeField = nodeField;
            this.previouslySelectedNodeField = fieldPrevious;
        }



        /// <summary>
        /// Has the same shape as the constructor above, but takes an index instead of a previous
        /// field, so PreviouslySelectedNodeField is null here.
        /// </summary>
        public GridEventArgs(Grid grid, Node node, NodeField nodeField, int index)
        {
            this.grid = grid;
            this.node = node;
            this.nodeField = nodeField;
            this.nodeFieldIndex = index;
        }



        /// <summary>
        /// The cell and style constructors differ only in their third argument; whichever of the
        /// two is not passed stays null.
        /// </summary>
        public GridEventArgs(Grid grid, CellMatrix cellMatrix, Cell cell)
        {
            this.grid = grid;
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }



        public GridEventArgs(Grid grid, CellMatrix cellMatrix, CellStyle cellStyle)
        {
            this.grid = grid;
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
        }



        public GridEventArgs(Grid grid, ColumnHeader header)
        {
            this.grid = grid;
            this.columnHeader = header;
        }



        /// <summary>
        /// Column-header and row-header data come from separate constructors, so in a column-header
        /// event RowHeader and RowHeaderField are null and RowHeaderFieldIndex is 0, and the
        /// reverse holds for a row-header event.
        /// </summary>
        public GridEventArgs(Grid grid, ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            this.grid = grid;
            this.columnHeader = header;
            this.columnHeaderField = columnHeaderField;
            this.columnHeaderFieldIndex = columnHeaderFieldIndex;
        }



        public GridEventArgs(Grid grid, RowHeader rowHeader, RowHeaderField rowHeaderField, int rowHeaderFieldIndex)
        {
            this.grid = grid;
            this.rowHeader = rowHeader;
            this.rowHeaderField = rowHeaderField;
            this.rowHeaderFieldIndex = rowHeaderFieldIndex;
        }



        public Cell Cell
        {
            get { return this.cell; }
        }



        public CellStyle CellStyle
        {
            get { return this.cellStyle; }
        }



        public CellMatrix CellMatrix
        {
            get { return this.cellMatrix; }
        }



        public ColumnHeader ColumnHeader
        {
            get { return this.columnHeader; }
        }



        public ColumnHeaderField ColumnHeaderField
        {
            get { return this.columnHeaderField; }
        }



        public int ColumnHeaderFieldIndex
        {
            get { return this.columnHeaderFieldIndex; }
        }



        public Grid Grid
        {
            get { return this.grid; }
        }



        public RowHeader RowHeader
        {
            get { return this.rowHeader; }
        }



        public RowHeaderField RowHeaderField
        {
            get { return this.rowHeaderField; }
        }



        public int RowHeaderFieldIndex
        {
            get { return this.rowHeaderFieldIndex; }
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
            get { return this.previouslySelectedNodeField; }
        }
    }
}
