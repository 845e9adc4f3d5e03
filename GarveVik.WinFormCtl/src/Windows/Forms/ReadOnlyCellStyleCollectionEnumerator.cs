/*
 * Walks a ReadOnlyCellStyleCollection by index. The position starts at -1, and MoveNext advances
 * it while it is below the owner's current Count minus one. Current reads the owner's
 * range-checked indexer, so it is null before the first move. Reset returns to -1, and Dispose
 * drops the owner reference, after which MoveNext must not be called.
 */
using System;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class ReadOnlyCellStyleCollectionEnumerator : IEnumerator<CellStyle>, IDisposable, System.Collections.IEnumerator
    {
        private Int32 position;
        private ReadOnlyCellStyleCollection collection;

        internal ReadOnlyCellStyleCollectionEnumerator(ReadOnlyCellStyleCollection owner)
        {
            position = -1;
            this.collection = owner;
        }

        #region IEnumerator 成员

        public CellStyle Current
        {
            get
            {
                return this.collection[position];
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            this.collection = null;
        }
        #endregion

        #region IEnumerator 成员

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return null;
            }
        }

        public bool MoveNext()
        {
            if (position < this.collection.Count - 1)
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
        #endregion

    }
}
