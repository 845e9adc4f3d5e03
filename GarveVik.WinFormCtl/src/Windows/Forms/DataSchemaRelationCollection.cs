/*
 * Holds DataSchemaRelation items in an untyped ArrayList behind a typed IList<DataSchemaRelation>
 * surface, and supplies its own enumerator that walks the list by index. The indexer is lenient:
 * reads outside 0..Count-1 give null and writes there are dropped. Insert and RemoveAt pass
 * straight to ArrayList, so they throw on a bad index. The enumerator reads Count afresh on every
 * step, so it keeps no snapshot and sees changes made during a loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class DataSchemaRelationCollectionEnumerator : IEnumerator<DataSchemaRelation>, IEnumerator
    {
        private int position = -1;
        private DataSchemaRelationCollection collection;

        internal DataSchemaRelationCollectionEnumerator(DataSchemaRelationCollection owner)
        {
            collection = owner;
        }

        public DataSchemaRelation Current
        {
            get
            {
                // Goes through the collection's lenient indexer, so reading Current before the
                // first MoveNext or after the last one yields null instead of throwing.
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
            // Count is read on every call, not captured. With three items, position moves -1, 0,
            // 1, 2, and the fourth call finds 2 < 2 false. An empty collection fails at once,
            // since -1 < -1 is false.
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

    public class DataSchemaRelationCollection : IList<DataSchemaRelation>
    {
        private ArrayList list;

        public DataSchemaRelationCollection()
        {
            list = new ArrayList();
        }

        /// <summary>
        /// Returns the index the item landed at, which is the old Count, because ArrayList.Add
        /// appends.
        /// </summary>
        public int Add(DataSchemaRelation item)
        {
            return list.Add(item);
        }

        public void Insert(int index, DataSchemaRelation item)
        {
            list.Insert(index, item);
        }

        public void Remove(DataSchemaRelation item)
        {
            list.Remove(item);
        }

        public DataSchemaRelation this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                    return list[index] as DataSchemaRelation;
                else
                    return null;
            }
            set
            {
                if (index >= 0 && index < list.Count)
                    list[index] = value;
            }
        }

        public int IndexOf(DataSchemaRelation item)
        {
            return list.IndexOf(item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        void ICollection<DataSchemaRelation>.Add(DataSchemaRelation item)
        {
            list.Add(item);
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(DataSchemaRelation item)
        {
            return list.Contains(item);
        }

        void ICollection<DataSchemaRelation>.CopyTo(DataSchemaRelation[] array, int arrayIndex)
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
        /// Unlike the public void Remove, this interface form must report whether anything was
        /// removed, so it looks the item up first. Only the first equal item is taken out.
        /// </summary>
        bool ICollection<DataSchemaRelation>.Remove(DataSchemaRelation item)
        {
            int index = list.IndexOf(item);
            if (index < 0)
                return false;
            list.RemoveAt(index);
            return true;
        }

        public IEnumerator<DataSchemaRelation> GetEnumerator()
        {
            return new DataSchemaRelationCollectionEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
