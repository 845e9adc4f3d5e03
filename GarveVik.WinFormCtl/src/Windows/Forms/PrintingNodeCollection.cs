/*
 * Keeps an ordered list of ReadOnlyNodeCollection objects, stored untyped in an ArrayList and
 * exposed as IList<ReadOnlyNodeCollection>; a paired index-based enumerator walks it. Out-of-range
 * reads through the indexer return null and out-of-range writes do nothing, but Insert and
 * RemoveAt defer to ArrayList and throw. Add here returns nothing. IsReadOnly reports the inner
 * ArrayList's flag, which is false for the list built in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class PrintingNodeCollectionEnumerator : IEnumerator<ReadOnlyNodeCollection>, IEnumerator
    {
        /// <summary>
        /// -1 means there is no current item yet; the first MoveNext makes it 0.
        /// </summary>
        private int position = -1;
        private PrintingNodeCollection collection;

        internal PrintingNodeCollectionEnumerator(PrintingNodeCollection owner)
        {
            collection = owner;
        }

        public ReadOnlyNodeCollection Current
        {
            get
            {
                // Uses the bounds-checked indexer, so an out-of-range position, such as -1 before
                // MoveNext, gives null.
                return collection[position];
            }
        }

        public void Dispose()
        {
            collection = null;
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            // Compares against the live Count each time, so items appended mid-loop are still
            // visited. For example, with two items the calls return true, true, false.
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

        public void Reset()
        {
            position = -1;
        }
    }

    public class PrintingNodeCollection : IList<ReadOnlyNodeCollection>
    {
        private ArrayList list;

        public PrintingNodeCollection()
        {
            list = new ArrayList();
        }

        public void Add(ReadOnlyNodeCollection item)
        {
            list.Add(item);
        }

        public ReadOnlyNodeCollection this[int index]
        {
            get
            {
                // The 'as' cast yields null for any stored object that is not a
                // ReadOnlyNodeCollection. The typed Add, Insert and setter only let that type or
                // null in.
                if (index >= 0 && index < list.Count)
                    return list[index] as ReadOnlyNodeCollection;
                else
                    return null;
            }
            set
            {
                if (index >= 0 && index < list.Count)
                    list[index] = value;
            }
        }

        public void Remove(ReadOnlyNodeCollection item)
        {
            list.Remove(item);
        }

        public int IndexOf(ReadOnlyNodeCollection item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, ReadOnlyNodeCollection item)
        {
            list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(ReadOnlyNodeCollection item)
        {
            return list.Contains(item);
        }

        void ICollection<ReadOnlyNodeCollection>.CopyTo(ReadOnlyNodeCollection[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }

        /// <summary>
        /// Returns false when the item is absent, where the public Remove silently does nothing.
        /// Only the first match is removed.
        /// </summary>
        bool ICollection<ReadOnlyNodeCollection>.Remove(ReadOnlyNodeCollection item)
        {
            int index = list.IndexOf(item);
            if (index < 0)
                return false;
            list.RemoveAt(index);
            return true;
        }

        public IEnumerator<ReadOnlyNodeCollection> GetEnumerator()
        {
            return new PrintingNodeCollectionEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
