/*
 * Walks a NodeCollection forward by index. The cursor starts at -1, MoveNext advances it while
 * another item exists, and Current reads the collection at the cursor.
 */
using System.Collections;
using System.Collections.Generic;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class NodeCollectionEnumerator : IEnumerator<Node>
    {
        private int position;
        private NodeCollection collection;

        internal NodeCollectionEnumerator(NodeCollection owner)
        {
            position = -1;
            collection = owner;
        }
        
        public Node Current
        {
            get { return collection[position]; }
        }

        public void Dispose()
        {
            collection = null;
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Count is reread on every call, so items appended during the walk are still reached.
            // Dispose clears the collection, so MoveNext throws after Dispose.
            if (position < collection.Count - 1)
            {
                position++;
                return true;
            }
            return false;
        }

        public void Reset()
        {
            position = -1;
        }
    }
}
