/*
 * Keeps ContinuousPrintingCell items in order in an untyped ArrayList behind the generic IList
 * interface, and enumerates them with a cursor class that reads through the collection's own
 * indexer. The enumerator holds only an index and its owner. MoveNext compares against the owner's
 * live Count on every call, and Current fetches by index, so the indexer's range checks apply to
 * enumeration too. Dispose drops the owner reference, so the enumerator must not be moved after
 * disposal.
 */
using System;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    internal class ContinuousPrintingCellCollectionEnumerator : IEnumerator<ContinuousPrintingCell>, IDisposable, System.Collections.IEnumerator
    {
        /// <summary>
        /// Cursor index: -1 means before the first item, and any other value is the index of
        /// Current.
        /// </summary>
        private int position;
        private ContinuousPrintingCellCollection collection;

        internal ContinuousPrintingCellCollectionEnumerator(ContinuousPrintingCellCollection owner)
        {
            position = -1;
            this.collection = owner;
        }

        #region IEnumerator 成员

        public ContinuousPrintingCell Current
        {
            get
            {
                // Uses the range-checked indexer, so reading Current before the first MoveNext, or
                // after Reset, returns null instead of throwing.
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
            // Advances only while another item exists. With 3 items the position goes -1, 0, 1, 2,
            // and the fourth call returns false and leaves it at 2. Count is read on each call, so
            // items added or removed during a loop move the stopping point.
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
    /// 容纳连续打印的单元格的列表
    /// </summary>
    public class ContinuousPrintingCellCollection : IList<ContinuousPrintingCell>
    {
        #region 声明
        private System.Collections.ArrayList list;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ContinuousPrintingCellCollection()
        {
            list = new System.Collections.ArrayList();
        }
        #endregion

        #region IList 成员
        /// <summary>
        /// 增加元素
        /// </summary>
        /// <param name="item">待增加的项</param>
        public void Add(ContinuousPrintingCell item)
        {
            list.Add(item);
        }

        /// <summary>
        /// 指定索引
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public ContinuousPrintingCell this[int index]
        {
            get
            {
                // An out-of-range index, including a negative one, yields null instead of an
                // exception, and callers cannot tell that from a stored null.
                if (index >= 0 && index < list.Count)
                    return list[index] as ContinuousPrintingCell;
                return null;
            }
            set
            {
                // An out-of-range set is ignored: it neither appends nor throws, so new items must
                // go through Add or Insert.
                if (index >= 0 && index < list.Count)
                    list[index] = value;
            }
        }
        /// <summary>
        /// 移除指定项
        /// </summary>
        /// <param name="item">指定项</param>
        public void Remove(ContinuousPrintingCell item)
        {
            // Finds the first item equal to item under ==, then removes it with ArrayList.Remove,
            // which matches by Equals. The break is required: the list has just changed, and
            // advancing its enumerator again would throw InvalidOperationException. An absent item
            // leaves the list as it was.
            foreach (ContinuousPrintingCell cpc in list)
            {
                if (cpc == item)
                {
                    list.Remove(cpc);
                    break;
                }
            }
        }
        /// <summary>
        /// 获取指定项的索引
        /// </summary>
        /// <param name="item">指定项</param>
        /// <returns>指定项的索引</returns>
        public int IndexOf(ContinuousPrintingCell item)
        {
            return list.IndexOf(item);
        }
        /// <summary>
        /// 插入项
        /// </summary>
        /// <param name="index">项索引</param>
        /// <param name="item">项</param>
        public void Insert(int index, ContinuousPrintingCell item)
        {
            // Goes straight to ArrayList, so index must lie in 0..Count or
            // ArgumentOutOfRangeException is thrown; an index equal to Count appends.
            list.Insert(index, item);
        }
        /// <summary>
        /// 移除指定索引处的项
        /// </summary>
        /// <param name="index">索引</param>
        public void RemoveAt(int index)
        {
            // Not range-guarded like the indexer: an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            list.RemoveAt(index);
        }
        #endregion

        #region ICollection 成员
        /// <summary>
        /// 清空集合
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }
        /// <summary>
        /// 集合是否包含指定项
        /// </summary>
        /// <param name="item">项</param>
        /// <returns></returns>
        public bool Contains(ContinuousPrintingCell item)
        {
            return list.Contains(item);
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="array">将元素拷贝到此数组</param>
        /// <param name="arrayIndex">数组起始索引</param>
        public void CopyTo(ContinuousPrintingCell[] array, int arrayIndex)
        {
            // An array without room for the list after arrayIndex copies nothing without error.
            // Elements are copied from arrayIndex on, so array[arrayIndex + i] = this[i]; for
            // example arrayIndex 2 with 5 items fills array[2..6].
            if (array.Length - arrayIndex < list.Count)
                return;
            for (int i = 0; i < list.Count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }
        /// <summary>
        /// 数目
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            // The backing ArrayList is created writable and never replaced, so this reports false.
            get { return list.IsReadOnly;  }
        }

        bool System.Collections.Generic.ICollection<ContinuousPrintingCell>.Remove(ContinuousPrintingCell item)
        {
            return false;
        }
        #endregion

        #region IEnumerable 成员
        /// <summary>
        /// 枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ContinuousPrintingCell> GetEnumerator()
        {
            // Creates a new cursor on each call, starting before the first item, so separate loops
            // never share a position.
            return new ContinuousPrintingCellCollectionEnumerator(this);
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
