namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Provides an enumerator for stepping through the contents of a CellCollection.
    /// </summary>
    internal class CellCollectionEnumerator : IEnumerator<Cell>
    {
        /// <summary>
        /// The position starts before the first element, so Current is read only after MoveNext has
        /// returned true.
        /// </summary>
        private int position = -1;
        private CellCollection collection;

        internal CellCollectionEnumerator(CellCollection owner)
        {
            collection = owner;
        }

        /// <summary>
        /// Gets the current Cell in the hierarchy.
        /// </summary>
        public Cell Current
        {
            get
            {
                // The current cell is read through the CellCollection indexer at the current
                // position.
                return collection[position];
            }
        }

        /// <summary>
        /// Releases all resources used by the CellCollectionEnumerator.
        /// </summary>
        public void Dispose()
        {
            // After Dispose, MoveNext throws NullReferenceException, and Reset does not restore
            // the collection.
            collection = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }


        /// <summary>
        /// Advances the enumerator to the next node of the hierarchy.
        /// </summary>
        public bool MoveNext()
        {
            // Count is read on every call, so cells added during enumeration are also visited.
            if (position < collection.Count - 1)
            {
                position++;
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Sets an enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public void Reset()
        {
            position = -1;
        }
    }//end class CellCollectionEnumerator

}
