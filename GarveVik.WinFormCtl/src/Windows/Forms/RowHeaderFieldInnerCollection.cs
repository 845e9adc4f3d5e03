/*
 * Keeps an ordered list of RowHeaderField items in an untyped ArrayList and exposes them through a
 * typed indexer, Count, IndexOf, Contains and a generic enumerator. Items are added, removed and
 * cleared through internal methods. The indexer returns null for an index out of range instead of
 * throwing. The enumerator reads back through that indexer on every step, so it always sees the
 * list's current contents. Dispose empties the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// RowHeaderField列表枚举器
    /// </summary>
    internal class RowHeaderFieldInnerCollectionEnumerator : IEnumerator<RowHeaderField>
    {
        /// <summary>
        /// Starts at -1, before the first item, so the first MoveNext lands on index 0.
        /// </summary>
        private int position;
        /// <summary>
        /// Held by reference and read live, so items added or removed during enumeration change
        /// what Current returns and when MoveNext stops.
        /// </summary>
        private RowHeaderFieldInnerCollection collection;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="owner">列表</param>
        internal RowHeaderFieldInnerCollectionEnumerator(RowHeaderFieldInnerCollection owner)
        {
            this.position = -1;
            this.collection = owner;
        }

        #region IEnumerator<RowHeaderField> Members
        public RowHeaderField Current
        {
            // Goes through the collection's indexer, so reading before the first MoveNext
            // (position -1) gives null rather than an exception.
            get { return this.collection[this.position]; }
        }
        public void Dispose()
        {
            // Only drops this enumerator's reference; the collection and its items are left as
            // they were.
            this.collection = null;
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return null; }
        }
        public bool MoveNext()
        {
            // Example: with Count 3, position moves -1 to 0, 1, 2, then 2 < 2 fails and false is
            // returned with position left at 2. With an empty list, -1 < -1 fails on the first
            // call.
            if (this.position < this.collection.Count - 1)
            {
                this.position++;
                return true;
            }
            else
            {
                return false;
            }
        }
        public void Reset()
        {
            // Puts the enumerator back in the same state the constructor sets up.
            this.position = -1;
        }

        #endregion
    }

    /// <summary>
    /// RowHeaderField列表
    /// </summary>
    public class RowHeaderFieldInnerCollection : IList<RowHeaderField>, IDisposable
    {
        /// <summary>
        /// Untyped storage, so reads are cast back to RowHeaderField in the indexer.
        /// </summary>
        private ArrayList list;
        private bool disposed = false;
        /// <summary>
        /// 实例化
        /// </summary>
        internal RowHeaderFieldInnerCollection()
        {
            this.list = new ArrayList();
        }
        /// <summary>
        /// 添加项目
        /// </summary>
        /// <param name="item">项目</param>
        internal void Add(RowHeaderField item)
        {
            this.list.Add(item);
        }
        /// <summary>
        /// 清空
        /// </summary>
        internal void Clear()
        {
            this.list.Clear();
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return this.list.Count; }
        }
        /// <summary>
        /// 删除指定项目
        /// </summary>
        /// <param name="item">项目</param>
        internal void Remove(RowHeaderField item)
        {
            this.list.Remove(item);
        }
        /// <summary>
        /// Index 0 to Count-1 addresses existing items. For example, with Count 2, index 2 or -1
        /// gives null on get.
        /// </summary>
        public RowHeaderField this[int index]
        {
            get
            {
                if ((index >= 0) && (index < this.list.Count))
                {
                    return this.list[index] as RowHeaderField;
                }
                return null;
            }
            set
            {
                if ((index >= 0) && (index < this.list.Count))
                {
                    // Replaces an existing slot only. An index out of range is ignored on set, so
                    // this can never append.
                    this.list[index] = value;
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The flag makes a repeated Dispose call do nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Removes the references to every field; the list object itself stays
                    // assigned.
                    this.list.Clear();
                }
            }
            this.disposed = true;
        }

        #region IList<RowHeaderField> Members

        /// <summary>
        /// Uses ArrayList's equality search and returns -1 when the item is absent.
        /// </summary>
        public int IndexOf(RowHeaderField item)
        {
            return this.list.IndexOf(item);
        }
        void IList<RowHeaderField>.Insert(int index, RowHeaderField item)
        {

        }
        void IList<RowHeaderField>.RemoveAt(int index)
        {

        }

        #endregion

        #region ICollection<RowHeaderField> Members

        void ICollection<RowHeaderField>.Add(RowHeaderField item)
        {

        }

        void ICollection<RowHeaderField>.Clear()
        {

        }
        public bool Contains(RowHeaderField item)
        {
            return this.list.Contains(item);
        }
        void ICollection<RowHeaderField>.CopyTo(RowHeaderField[] array, int arrayIndex)
        {

        }
        bool ICollection<RowHeaderField>.Remove(RowHeaderField item)
        {
            return false;
        }
        public bool IsReadOnly
        {
            // Reports the ArrayList's own flag, which is false for the plain ArrayList created in
            // the constructor.
            get { return this.list.IsReadOnly; }
        }

        #endregion

        #region IEnumerable<RowHeaderField> Members

        public IEnumerator<RowHeaderField> GetEnumerator()
        {
            // Each call returns a fresh enumerator at position -1, so the list can be walked more
            // than once.
            return new RowHeaderFieldInnerCollectionEnumerator(this);
        }


        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
