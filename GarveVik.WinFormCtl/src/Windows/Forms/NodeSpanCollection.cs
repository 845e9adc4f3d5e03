using System;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// The spans of a node: one NodeFieldCollection for each fixed column header, then one for
    /// each dynamic column header, in the order View.BuildNodeFields adds them.
    /// </summary>
    public class NodeSpanCollection : IDisposable
    {
        private ArrayList list = new ArrayList();
        private Node node;

        public NodeSpanCollection()
        {
        }

        internal Node Node
        {
            get { return node; }
            set { node = value; }
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// An index out of range reads as null, as in NodeCollection.
        /// </summary>
        public NodeFieldCollection this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as NodeFieldCollection;
                }
                return null;
            }
        }

        public int Add(NodeFieldCollection item)
        {
            return list.Add(item);
        }

        /// <summary>
        /// Used when a column header is added to the grid after the node got its spans.
        /// </summary>
        internal void Insert(int index, NodeFieldCollection item)
        {
            list.Insert(index, item);
        }

        internal void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Disposes every field of every span, so a disposed node keeps no field values alive.
        /// </summary>
        public void Dispose()
        {
            if (list != null)
            {
                foreach (NodeFieldCollection span in list)
                {
                    for (int i = 0; i < span.Count; i++)
                    {
                        span[i].Dispose();
                    }
                }
                list.Clear();
            }
            node = null;
        }
    }
}
