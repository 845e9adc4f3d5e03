/*
 * Carries a node to handlers of node field events, and optionally the drop-down grid, the node
 * field and that field's index. The DropDownGrid properties read header column collections and
 * nodes from the held grid on each access.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Provides data for node field control events.
    /// </summary>
    public class NodeFieldControlEventArgs : EventArgs
    {
        internal Grid grid;
        internal Node node;
        internal NodeField nodeField;
        /// <summary>
        /// Stays -1 unless the four-argument constructor sets it, so -1 means no field index was
        /// given.
        /// </summary>
        internal int nodeFieldIndex = -1;


        /// <summary>
        /// ctor
        /// </summary>
        public NodeFieldControlEventArgs()
        {
        }

        public NodeFieldControlEventArgs(Node node)
        {
            this.node = node;
        }

        public NodeFieldControlEventArgs(Grid grid, Node node)
        {
            this.grid = grid;
            this.node = node;
        }

        public NodeFieldControlEventArgs(Grid grid, Node node, NodeField field, int nodeFieldIndex)
        {
            this.grid = grid;
            this.node = node;
            this.nodeField = field;
            this.nodeFieldIndex = nodeFieldIndex;
        }

        internal Grid DropDownGrid
        {
            get { return grid; }
            set { grid = value; }
        }

        public Node Node
        {
            get { return node; }
        }

        /// <summary>
        /// This property and the three after it read through grid without a null check. The grid
        /// must first be set by a constructor taking a Grid or through DropDownGrid.
        /// </summary>
        public ColumnHeaderFieldCollection DropDownGridIndexColumnHeaderFields
        {
            get { return grid.Header.IndexColumnHeader.Fields; }
        }

        public ColumnHeaderFieldCollection DropDownGridTreeColumnHeaderFields
        {
            get { return grid.Header.TreeColumnHeader.Fields; }
        }

        public ColumnHeaderCollection DropDownGridFixedColumnHeaders
        {
            get { return grid.Header.FixedColumnHeaders; }
        }

        public ColumnHeaderCollection DropDownGridDynamicColumnHeaders
        {
            get { return grid.Header.DynamicColumnHeaders; }
        }

        public NodeCollection DropDownGridItems
        {
            get { return grid.View.Nodes; }
        }

    }
}
