/*
 * Cancellable event data for a grid cell in a layout panel, identified by panel column and row
 * index. Each constructor fills a different subset: just the position, the position with a node,
 * the position with a column header and one of its fields, or the position with a node and one of
 * its node fields. Fields that a constructor does not take stay null or 0, so handlers must check
 * which kind they received. The inherited Cancel flag is the only value a handler can change.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 提供需要验证的数据。
    /// </summary>
    public class SheetGridCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        internal ColumnHeader columnHeader;
        internal ColumnHeaderField columnHeaderField;
        internal int columnHeaderFieldIndex;
        internal Node node;
        internal NodeField nodeField;
        /// <summary>
        /// No constructor sets tag or tagNew, so NodeFieldTag and NodeFieldTagNew return null
        /// unless library code assigns these internal fields.
        /// </summary>
        internal object tag;
        internal object tagNew;
        internal int layoutPanelColumnIndex;
        internal int layoutPanelRowIndex;
        internal int nodeFieldIndex;
        public SheetGridCancelEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
        }
        public SheetGridCancelEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node=node;
        }
        public SheetGridCancelEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.columnHeader = header;
            this.columnHeaderField = columnHeaderField;
            this.columnHeaderFieldIndex = columnHeaderFieldIndex;
        }
        public SheetGridCancelEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node, NodeField field, int index)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
            this.nodeField = field;
            // nodeFieldIndex is 0 for every other constructor, the same value as a real first
            // field, so check NodeField for null to tell the cases apart.
            this.nodeFieldIndex = index;
        }
        public ColumnHeader ColumnHeader
        {
            get { return columnHeader; }
        }
        public ColumnHeaderField ColumnHeaderField
        {
            get { return columnHeaderField; }
        }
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
        public Object NodeFieldTag
        {
            get { return tag; }
        }
        public Object NodeFieldTagNew
        {
            get { return tagNew; }
        }
    }
}
