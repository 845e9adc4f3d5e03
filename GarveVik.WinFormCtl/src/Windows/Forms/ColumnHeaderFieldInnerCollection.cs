/*
 * Keeps an ordered list of ColumnHeaderField items. Code inside the assembly fills it through the
 * internal Add, Remove and Clear methods, while outside callers can use Count, the indexer,
 * IndexOf, Contains and enumeration. The enumerator holds the collection and a position and
 * fetches each item through the indexer, so it walks the live list rather than a copy. Dispose
 * empties the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class ColumnHeaderFieldInnerCollectionEnumerator
        : IEnumerator<ColumnHeaderField>
    {
        /// <summary>
        /// Starts at -1, before the first item, so MoveNext must succeed once before Current
        /// returns an item.
        /// </summary>
        int position;
        ColumnHeaderFieldInnerCollection collection;



        internal ColumnHeaderFieldInnerCollectionEnumerator(ColumnHeaderFieldInnerCollection owner)
        {
            position = -1;
            collection = owner;
        }



        public ColumnHeaderField Current
        {
            get
            {
                // At position -1 or past the end this returns null rather than throwing, because
                // the indexer checks the range.
                return collection[position];
            }
        }

        public void Dispose()
        {
            collection = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            // The count is read again on every call, so items added during enumeration are visited
            // and removals shorten the walk; with three items the positions go 0, 1, 2 and the
            // fourth call returns false.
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



    public class ColumnHeaderFieldInnerCollection
        : IList<ColumnHeaderField>, IDisposable
    {
        ArrayList list;
        bool disposed;



        internal ColumnHeaderFieldInnerCollection()
        {
            list = new ArrayList();
        }



        internal void Add(ColumnHeaderField item)
        {
            list.Add(item);
        }



        internal void Clear()
        {
            list.Clear();
        }



        public int Count
        {
            get
            {
                return list.Count;
            }
        }



        internal void Remove(ColumnHeaderField item)
        {
            // ArrayList.Remove removes only the first item that matches by Equals, and it does
            // nothing when the item is absent.
            list.Remove(item);
        }



        public ColumnHeaderField this[int index]
        {
            get
            {
                // Any index out of range, including a negative one, yields null instead of an
                // exception; for example, index 4 on a three-item list returns null.
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as ColumnHeaderField;
                }
                return null;
            }
            set
            {
                // A set with an out-of-range index is ignored, so the indexer never makes the list
                // grow.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
        }



        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    list.Clear();
                }
            }
            disposed = true;
        }



        public int IndexOf(ColumnHeaderField item)
        {
            return list.IndexOf(item);
        }

        void IList<ColumnHeaderField>.Insert(int index, ColumnHeaderField item)
        {
        }

        void IList<ColumnHeaderField>.RemoveAt(int index)
        {
        }

        void ICollection<ColumnHeaderField>.Add(ColumnHeaderField item)
        {
        }

        void ICollection<ColumnHeaderField>.Clear()
        {
        }

        public bool Contains(ColumnHeaderField item)
        {
            return list.Contains(item);
        }

        void ICollection<ColumnHeaderField>.CopyTo(ColumnHeaderField[] array, int arrayIndex)
        {
        }

        public bool IsReadOnly
        {
            get
            {
                // Returns the ArrayList's own flag, which is false for the list created in the
                // constructor.
                return list.IsReadOnly;
            }
        }

        bool ICollection<ColumnHeaderField>.Remove(ColumnHeaderField item)
        {
            return false;
        }

        public IEnumerator<ColumnHeaderField> GetEnumerator()
        {
            return new ColumnHeaderFieldInnerCollectionEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
