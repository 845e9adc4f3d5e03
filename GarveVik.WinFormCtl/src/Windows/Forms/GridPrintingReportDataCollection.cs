/*
 * A list of GridPrintingReportData items stored in an untyped ArrayList, with its own enumerator.
 * Reads through the indexer never throw: an out-of-range index returns null, and an out-of-range
 * write is dropped. Insert and RemoveAt, by contrast, pass bad indexes straight to ArrayList,
 * which throws. The enumerator walks the list by position through that same indexer and checks the
 * current Count on every step.
 */
using System;

using System.Collections;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class GridPrintingReportDataCollectionEnumerator : IEnumerator<GridPrintingReportData>
    {
        /// <summary>
        /// Starts before the first item; reading Current at -1 or past the end returns null through
        /// the indexer instead of throwing.
        /// </summary>
        private int position = -1;
        private GridPrintingReportDataCollection collection;
        internal GridPrintingReportDataCollectionEnumerator(GridPrintingReportDataCollection owner)
        {
            collection = owner;
        }
        public GridPrintingReportData Current
        {
            get
            {
                return collection[position];
            }
        }

        /// <summary>
        /// Drops the reference to the collection, so MoveNext and Current cannot be used after
        /// this.
        /// </summary>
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
            // Count is read again on each call and there is no version check, so items added
            // during a loop are visited; with an empty collection the first call returns false.
            // Example: with Count 2, position moves from -1 to 0, then to 1, and the third call
            // returns false.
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
    public class GridPrintingReportDataCollection : IList<GridPrintingReportData>
    {
        private ArrayList list;
        public GridPrintingReportDataCollection()
        {
            list = new ArrayList();
        }
        public void Add(GridPrintingReportData item)
        {
            list.Add(item);
        }

        public GridPrintingReportData this[int index] 
        {
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as GridPrintingReportData;
                }
                return null;
            }
            set
            {
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
        }
        public void Remove(GridPrintingReportData item)
        {
            list.Remove(item);
        }
        public int IndexOf(GridPrintingReportData item)
        {
            return list.IndexOf(item);
        }
        public void Insert(int index, GridPrintingReportData item)
        {
            list.Insert(index,item);
        }
        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }
        public void Clear()
        {
            list.Clear();
        }
        public bool Contains(GridPrintingReportData item)
        {
            return list.Contains(item);
        }
        void ICollection<GridPrintingReportData>.CopyTo(GridPrintingReportData[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }
        
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// The ArrayList is created writable and never wrapped, so this reports false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }

        /// <summary>
        /// Unlike the public void Remove, this reports whether anything was removed; both take out
        /// only the first equal item.
        /// </summary>
        bool ICollection<GridPrintingReportData>.Remove(GridPrintingReportData item)
        {
            int index = list.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            list.RemoveAt(index);
            return true;
        }

        public IEnumerator<GridPrintingReportData> GetEnumerator()
        {
            return new GridPrintingReportDataCollectionEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
