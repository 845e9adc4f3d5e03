/*
 * Keeps DataSchemaColumn items in order in an untyped ArrayList behind the generic IList
 * interface, with an index-based enumerator that reads through the collection's range-checked
 * indexer. The enumerator starts at -1, and MoveNext advances while the position is below the
 * owner's current Count minus one. Current returns null for any position outside the list.
 * Mutations go directly to the ArrayList, so Insert and RemoveAt throw on bad indices, while the
 * indexer returns null for them or ignores them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class DataSchemaColumnCollectionEnumerator : IEnumerator<DataSchemaColumn>, IDisposable, System.Collections.IEnumerator
    {
        /// <summary>
        /// Holds -1 before the first MoveNext and after Reset; otherwise it is the index of
        /// Current.
        /// </summary>
        private Int32 position;
        private DataSchemaColumnCollection collection;

        internal DataSchemaColumnCollectionEnumerator(DataSchemaColumnCollection owner)
        {
            position = -1;
            this.collection = owner;
        }

        #region IEnumerator 成员

        public DataSchemaColumn Current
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
            // After this the owner is gone, so MoveNext, which reads the owner's Count, must not
            // be called again.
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
            // Count is read on every call. With 2 items the calls return true, true, false, and
            // the position stops at 1.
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
    /// <summary>
    /// 模式列集合类
    /// </summary>
    public class DataSchemaColumnCollection : IList<DataSchemaColumn>
    {
        /// <summary>
        /// Backing store; the typed indexer casts items back with an as cast.
        /// </summary>
        private System.Collections.ArrayList list;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataSchemaColumnCollection() 
        {
            list = new System.Collections.ArrayList();
        }

        #region IList 成员

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="item">项</param>
        public void Add(DataSchemaColumn item)
        {
            list.Add(item);
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="item">项</param>
        public void Insert(int index, DataSchemaColumn item)
        {
            // index may equal Count to append; beyond that, ArrayList throws
            // ArgumentOutOfRangeException.
            list.Insert(index, item);
        }
        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="item">项</param>
        public void Remove(DataSchemaColumn item)
        {
            // Removes the first item that is equal to item by Equals; an absent item is a no-op.
            list.Remove(item);
        }
        /// <summary>
        /// 项
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public DataSchemaColumn this[int index]
        {
            get
            {
                // Indices outside 0..Count-1 give null rather than an exception.
                if (index >= 0 && index < this.list.Count)
                    return list[index] as DataSchemaColumn;
                return null;
            }
            set
            {
                // An out-of-range set is silently dropped; use Add or Insert to grow the list.
                if (index >= 0 && index < this.list.Count)
                    this.list[index] = value;
            }
        }
        /// <summary>
        /// 索引
        /// </summary>
        /// <param name="item">项</param>
        /// <returns></returns>
        public int IndexOf(DataSchemaColumn item)
        {
            return list.IndexOf(item);
        }
        /// <summary>
        /// 移除指定索引处的项
        /// </summary>
        /// <param name="index">索引</param>
        public void RemoveAt(int index)
        {
            // Unguarded, unlike the indexer: a bad index throws ArgumentOutOfRangeException.
            this.list.RemoveAt(index);
        }
        
        #endregion

        #region ICollection 成员

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            this.list.Clear();
        }
        /// <summary>
        /// 判断是否包含
        /// </summary>
        /// <param name="item">项</param>
        /// <returns></returns>
        public bool Contains(DataSchemaColumn item)
        {
            return list.Contains(item);
        }

        void System.Collections.Generic.ICollection<DataSchemaColumn>.CopyTo(DataSchemaColumn[] array, int arrayIndex)
        {
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return this.list.Count; }
        }

        /// <summary>
        /// 判断是否只读
        /// </summary>
        public bool IsReadOnly
        {
            // Always false, since the ArrayList is created writable and never replaced.
            get { return this.list.IsReadOnly; }
        }

        bool System.Collections.Generic.ICollection<DataSchemaColumn>.Remove(DataSchemaColumn item)
        {
            return false;
        }
        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// 获取枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<DataSchemaColumn> GetEnumerator()
        {
            // Each call starts a fresh cursor, so repeated loops are independent.
            return new DataSchemaColumnCollectionEnumerator(this);
        }
        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
