/*
 * Keeps an ordered list of cell border styles, seeded with two entries whose Value is 1 and 3. It
 * enumerates them through a hand-written enumerator. The enumerator keeps a reference to the live
 * collection rather than a snapshot, and reads each item through the collection's bounds-checked
 * indexer. Items are stored untyped in an ArrayList and cast back to CellBorderStyle on every
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarveVik.WinFormCtl.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 单元格边框风格集合的枚举器
    /// </summary>
    internal class CellBorderStyleCollectionEnumerator : IEnumerator<CellBorderStyle>
    {
        #region - 变量 -
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0. Reading Current before that goes
        /// through the indexer with -1 and yields null instead of throwing.
        /// </summary>
        private int position = -1;		//表示枚举器当前的位置
        private CellBorderStyleCollection collection;	//枚举器所属的对象
        #endregion

        #region - 构造函数 -
        //构造函数定义为内部，因为无法构造该类的实例
        internal CellBorderStyleCollectionEnumerator(CellBorderStyleCollection owner)
        {
            collection = owner;
        }
        #endregion

        #region - 属性 -
        public CellBorderStyle Current
        {
            // Goes through the indexer, so an out-of-range position returns null rather than
            // throwing.
            get { return collection[position]; }
        }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            collection = null;
        }
        #endregion

        #region IEnumerator 成员

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Count is re-read on every call, so items added during a loop are still visited. With
            // Count 2 the calls return true, true, false, and position stops at 1.
            if (position < (collection.Count - 1))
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
        #endregion
    }

    /// <summary>
    /// 单元格边框风格集合
    /// </summary>
    public class CellBorderStyleCollection : IList<CellBorderStyle>
    {
        #region - 变量 -

        /// <summary>
        /// Holds items as object; the typed indexer casts each one back on read.
        /// </summary>
        private ArrayList list;         //用于存放单元格边框风格

        private string normal = "单倍";
        private string wide = "双倍";
        #endregion

        #region - 构造函数 -
        /// <summary>
        /// A new collection is not empty: it starts with Count 2, the value-1 entry at index 0 and
        /// the value-3 entry at index 1.
        /// </summary>
        public CellBorderStyleCollection()
        {
            this.list = new ArrayList();

            CellBorderStyle cell = new CellBorderStyle();
            cell.Name = normal;
            cell.Value = 1;
            Add(cell);

            // A fresh instance is created so the second Add stores a separate object rather than
            // the first one again with its name and value overwritten.
            cell = new CellBorderStyle();
            cell.Name = wide;
            cell.Value = 3;
            Add(cell);
        }
        #endregion

        #region - 方法 -
        public void Add(CellBorderStyle item)
        {
            list.Add(item);
        }
        #endregion

        #region IList<CellBorder> 成员

        public CellBorderStyle this[int index]
        {
            get
            {
                // The getter returns null for any index outside 0..Count-1.
                if (index >= 0 && index < list.Count)
                {
                    return (CellBorderStyle)(list[index]);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The setter silently ignores an out-of-range index instead of growing the list.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
        }

        public void Remove(CellBorderStyle cell)
        {
            list.Remove(cell);
        }

        public int IndexOf(CellBorderStyle item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, CellBorderStyle item)
        {
            // Unlike the indexer, Insert and RemoveAt are not range-checked here; ArrayList throws
            // ArgumentOutOfRangeException for a bad index.
            list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        #endregion

        #region ICollection<CellBorder> 成员

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(CellBorderStyle item)
        {
            return list.Contains(item);
        }

        public void CopyTo(CellBorderStyle[] array, int arrayIndex)
        {
            // Copies every item into the array, starting at arrayIndex. An array without room
            // for all items throws.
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

        bool ICollection<CellBorderStyle>.Remove(CellBorderStyle item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<CellBorder> 成员

        public IEnumerator<CellBorderStyle> GetEnumerator()
        {
            // Each call returns a new enumerator positioned before the first item.
            return new CellBorderStyleCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
