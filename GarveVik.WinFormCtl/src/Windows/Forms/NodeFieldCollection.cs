using System;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// One span of a node: the fields of the node under one column header, in the order of that
    /// header's fields, so Spans[span][i] belongs to ColumnHeader.Fields[i].
    /// </summary>
    public class NodeFieldCollection
    {
        private ArrayList list = new ArrayList();
        private Node node;
        private ColumnHeader columnHeader;

        public NodeFieldCollection()
        {
        }

        internal Node Node
        {
            get { return node; }
            set { node = value; }
        }

        public ColumnHeader ColumnHeader
        {
            get { return columnHeader; }
            set { columnHeader = value; }
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// An index out of range reads as null, as in NodeCollection.
        /// </summary>
        public NodeField this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as NodeField;
                }
                return null;
            }
        }

        public int Add(NodeField item)
        {
            return list.Add(item);
        }

        internal void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        /// <summary>
        /// Reorders the fields, for example with a NodeFieldComparer after the header's fields
        /// were reordered, so the values follow their columns.
        /// </summary>
        public void Sort(IComparer comparer)
        {
            list.Sort(comparer);
        }
    }
}
