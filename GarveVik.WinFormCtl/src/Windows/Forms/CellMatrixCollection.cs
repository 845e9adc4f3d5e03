/*
 * Holds CellMatrix objects in an untyped ArrayList and exposes them through IList<CellMatrix>.
 * Adding, inserting and removing are internal, so only library code changes the contents; outside
 * code reads through the indexer, Count, IndexOf, Contains and enumeration. The enumerator walks
 * the collection by index through that same indexer, which returns null rather than throwing for
 * indexes out of range. Dispose clears the list and drops the GridHeader reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region CellMatrixCollectionEnumerator 类
    internal class CellMatrixCollectionEnumerator : IEnumerator<CellMatrix>
    {
        /// <summary>
        /// position starts before the first item, so reading Current before the first MoveNext asks
        /// the indexer for -1 and gets null.
        /// </summary>
        private int position = -1;
        private CellMatrixCollection collection;
        internal CellMatrixCollectionEnumerator(CellMatrixCollection owner)
        {
            collection = owner;
        }
        public CellMatrix Current
        {
            get { return collection[position]; }
        }

        public void Dispose()
        {
            // After Dispose the collection reference is null, so a later MoveNext or Current
            // throws NullReferenceException.
            collection = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Count is read on every step, so items added or removed during a walk change how far
            // it goes; no version check is made.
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
    #endregion

    /// <summary>
    ///<see cref="GarveVik.WinFormCtl.Windows.Forms.CellMatrix"></see> 单元格网格集合。
    /// </summary>
    /// <seealso cref="GarveVik.WinFormCtl.Windows.Forms.CellMatrix"></seealso>
    public class CellMatrixCollection : IList<CellMatrix>, IDisposable
    {
        /// <summary>
        /// Never null after construction. Dispose clears it but keeps the instance, so the
        /// collection stays usable and is simply empty.
        /// </summary>
        private ArrayList list;
        private GridHeader gridHeader;

        #region IList<CellMatrix> 成员

        /// <summary>
        ///得到网格表头。
        /// </summary>
        internal GridHeader GridHeader
        {
            set
            {
                gridHeader = value;
            }
            get
            {
                return gridHeader;
            }
        }
        #endregion
        #region 构造函数
        public CellMatrixCollection()
        {
            list = new ArrayList();
        }
        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set; the list and header are
        /// left to the garbage collector.
        /// </summary>
        ~CellMatrixCollection()
        {
            Dispose(false);
           
        }
        #endregion

        #region IList<CellMatrix> 成员
        internal void Add(CellMatrix item)
        {
            list.Add(item);
        }
        public virtual void Clear()
        {
            list.Clear();
        }

        public CellMatrix this[int index]
        {
            set
            {
                // Writes outside 0..Count-1 are silently ignored rather than thrown, so this
                // setter can never grow the list.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as CellMatrix;
                }
                else
                {
                    return null;
                }
            }
        }

        internal void Remove(CellMatrix item)
        {
            // Removes the first entry equal to item; an item not in the list is ignored.
            list.Remove(item);
        }

        internal void RemoveAt(int index)
        {
            // An out-of-range index is ignored.
            if (index >= 0 && index < list.Count)
            {
                list.RemoveAt(index);
            }
        }

        internal void Insert(int index, CellMatrix item)
        {
            // No range check here: ArrayList.Insert throws ArgumentOutOfRangeException for an
            // index below 0 or above Count, and an index equal to Count appends.
            list.Insert(index, item);
        }

        //实现IDisposable中的Dispose方法
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after a full dispose keeps the finalizer from running a
            // second, flag-only pass.
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    gridHeader = null;
                    if (list != null)
                    {
                        list.Clear();
                    }
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true. 
                // If thread safety is necessary, it must be
                // implemented by the client. 
            }
            // Set outside the if, so every call leaves the flag true and only the first call with
            // disposing true clears anything.
            disposed = true;
           
        }

        public int IndexOf(CellMatrix item)
        {
            return list.IndexOf(item);
        }

        void IList<CellMatrix>.Insert(int index, CellMatrix item)
        {
            
        }

        void IList<CellMatrix>.RemoveAt(int index)
        {
            
        }

        #endregion

        #region ICollection<CellMatrix> 成员

        void ICollection<CellMatrix>.Add(CellMatrix item)
        {
            
        }

        public bool Contains(CellMatrix item)
        {
            return list.Contains(item);
        }
        void ICollection<CellMatrix>.CopyTo(CellMatrix[] array, int arrayIndex)
        {
           
        }
        /// <summary>
        /// 获取集合中包含的元素数。
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }
        /// <summary>
        /// 获取一个值，该值指示集合是否为只读。
        /// </summary>
        public bool IsReadOnly
        {
            // Reports the ArrayList's own flag, which is false for the list created in the
            // constructor.
            get { return list.IsReadOnly; }
        }

        bool ICollection<CellMatrix>.Remove(CellMatrix item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<CellMatrix> 成员

        public IEnumerator<CellMatrix> GetEnumerator()
        {
            // Each call returns a fresh enumerator positioned before the first item.
            return new CellMatrixCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
