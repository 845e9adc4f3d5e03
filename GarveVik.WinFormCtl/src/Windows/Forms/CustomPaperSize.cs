/*
 * Keeps an ordered list of PaperSize objects in an untyped ArrayList and exposes it through
 * IList<PaperSize>. The indexer tolerates bad indexes: reads outside the range give null and
 * writes outside it are dropped. Insert and RemoveAt pass straight to ArrayList and throw
 * ArgumentOutOfRangeException instead. Enumeration walks positions through that same indexer,
 * reading Count afresh on every step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
#region Usings

#endregion

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Walks the collection by index. Because MoveNext checks the live Count, items added during a
    /// loop are still visited. For two items, MoveNext succeeds for positions 0 and 1, and the
    /// third call returns false.
    /// </summary>
    class CustomPaperSizeCollectionEnumerator : IEnumerator<PaperSize>
    {
        private int position = -1;
        private CustomPaperSizeCollection collection;

        internal CustomPaperSizeCollectionEnumerator(CustomPaperSizeCollection owner)
        {
            collection = owner;
        }
        #region IEnumerator<PaperSize> Members

        public PaperSize Current
        {
            get
            {
                // Before the first MoveNext the position is -1, so the range-checked indexer
                // returns null rather than throwing.
                return collection[position];
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Drops the reference to the collection. After this the enumerator must not be used again.
        /// </summary>
        public void Dispose()
        {
            collection = null;
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get 
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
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
        /// Moving back to -1 makes the next MoveNext start again at the first item.
        /// </summary>
        public void Reset()
        {
            position = -1;
        }

        #endregion
    }
    /// <summary>
    /// 纸张尺寸集合
    /// </summary>
    public class CustomPaperSizeCollection : IList<PaperSize>
    {
        /// <summary>
        /// The list is untyped, so the public members are what keep its entries to PaperSize.
        /// </summary>
        private ArrayList list;

        public CustomPaperSizeCollection()
        {
            list = new ArrayList();
        }

        #region IList<PaperSize> Members
        /// <summary>
        /// 增加一个纸张尺寸
        /// </summary>
        /// <param name="item">纸张尺寸</param>
        public void Add(PaperSize item)
        {
            list.Add(item);
        }

        internal void Clear()
        {
            list.Clear();
        }
        /// <summary>
        /// <B>按索引获取或设置纸张尺寸</B>
        /// </summary>
        public PaperSize this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as PaperSize;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A write at an index outside 0..Count-1 is silently ignored; it neither appends
                // nor throws.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
        }
        /// <summary>
        /// <B>移除纸张尺寸</B>
        /// </summary>
        public void Remove(PaperSize item)
        {
            // Removes the first match as found by ArrayList, and does nothing if the item is
            // absent.
            list.Remove(item);
        }

        public int IndexOf(PaperSize item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, PaperSize item)
        {
            list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        #endregion

        #region ICollection<PaperSize> Members

        void ICollection<PaperSize>.Clear()
        {
            
        }

        public bool Contains(PaperSize item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// ArrayList throws if the array is null or has too little room after arrayIndex.
        /// </summary>
        void ICollection<PaperSize>.CopyTo(PaperSize[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// 获得纸张尺寸总数
        /// </summary>
        public int Count
        {
            get 
            {
                return list.Count;
            }
        }

        /// <summary>
        /// A plain new ArrayList is not read-only, so this reports false.
        /// </summary>
        public bool IsReadOnly
        {
            get 
            {
                return list.IsReadOnly;
            }
        }

        bool ICollection<PaperSize>.Remove(PaperSize item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<PaperSize> Members

        public IEnumerator<PaperSize> GetEnumerator()
        {
            return new CustomPaperSizeCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
