/*
 * Keeps a grid's ColumnHeader objects in an ArrayList and reports changes to an attached
 * GridHeader. Add and Insert set each new header's width style to FixToTotalFieldWidth, subscribe
 * to its WidthChanged event and then tell the grid header that a header was added. Remove and
 * RemoveAt tell the grid header before the header leaves the list. Width changes of subscribed
 * headers are forwarded to the grid header too. Headers can be read by position or by key, and
 * enumeration walks the list by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;


namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region ColumnHeaderEnumerator 类
    internal class ColumnHeaderEnumerator : IEnumerator<ColumnHeader>
    {
        private int position = -1;
        private ColumnHeaderCollection collection;
        internal ColumnHeaderEnumerator(ColumnHeaderCollection columnHeaderCollection)
        {
            collection = columnHeaderCollection;
        }
        public ColumnHeader Current
        {
            get { return collection[position]; }
        }

        public void Dispose()
        {
            collection = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Count is re-read on each step, so changes made to the collection during a walk
            // change its length.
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
    /// <see cref="GarveVik.WinFormCtl.Windows.Forms.Column"></see> 列表，其于在多列表视图控件 (<see cref="GarveVik.WinFormCtl.Windows.Forms.GridView">GridView</see>) 中显示列。
    /// </summary>
    public class ColumnHeaderCollection : IList<ColumnHeader>, IDisposable
    {
        private ArrayList list;
        /// <summary>
        /// Null until assigned; while it is null, adds, removes and width changes are not reported
        /// anywhere.
        /// </summary>
        private GridHeader gridHeader;

        public ColumnHeaderCollection()
        {
            list = new ArrayList();
        }
        ~ColumnHeaderCollection()
        {        	
        	Dispose(false);
        }
        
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
        public int Add(ColumnHeader item)
        {
     
            // ArrayList.Add returns the new item's position, which is the old Count; adding to a
            // collection of 3 returns 3.
            int ret=list.Add(item);
            item.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
            
 
            // The handler is attached on every Add, so adding the same header twice makes it
            // report each width change twice.
            item.WidthChanged += new EventHandler<ColumnHeaderEventArgs>(Column_WidthChanged);
            
            if (gridHeader != null)
            {
                // The grid header is told only after the item is in the list and configured.
                gridHeader.ColumnHeaders_ColumnHeaderAdded(item);
            }
            return ret;
        }



        public ColumnHeader this[int index]
        {
            set
            {
                // Replacing an entry here bypasses Add: the new header gets no width style, no
                // WidthChanged subscription and no grid header notice. Indexes outside the list
                // are ignored.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return list[index] as ColumnHeader;
                }
                else
                {
                    return null;
                }
            }
        }

        public ColumnHeader this[string key]
        {
            set
            {
                // Linear search: only the first header with a matching Key is replaced, and a key
                // with no match changes nothing.
                for (int i = 0; i < list.Count; i++)
                {
                    ColumnHeader header = list[i] as ColumnHeader;
                    if (header != null && header.Key == key)
                    {
                        list[i] = value;
                        return;
                    }
                }
            }
            get
            {
                // Returns the first header whose Key equals key, or null when none does.
                for (int i = 0; i < list.Count; i++)
                {
                    ColumnHeader header = list[i] as ColumnHeader;
                    if (header != null && header.Key == key)
                    {
                        return header;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 在集合的指定索引处插入一个元素。
        /// </summary>
        /// <param name="index">列头标索引。</param>
        /// <param name="item">被插入的列头标对象。</param>
        public void Insert(int index, ColumnHeader item)
        {
          
            item.WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth;
            
     
            item.WidthChanged +=new EventHandler<ColumnHeaderEventArgs>(Column_WidthChanged);
            
          
           // ArrayList.Insert throws ArgumentOutOfRangeException for an index below 0 or above
           // Count; by then item already has the width style set and the handler attached.
           list.Insert(index,item);
           

            if (gridHeader != null)
            {
                gridHeader.ColumnHeaders_ColumnHeaderAdded(item);
            }
            
        }
        /// <summary>
        /// 移除Item指定的列头标记的值。
        /// </summary>
        /// <param name="item">列头标标识。</param>
        public void Remove(ColumnHeader item)
        {
            if (gridHeader != null)
            {
                // The grid header is notified while item is still in the list; the WidthChanged
                // handler stays attached after removal.
                gridHeader.DoColumnHeaderRemoved(item); 
            }

            
            // Removes only the first occurrence; a header not in the list is left as is.
            list.Remove(item);       
            GC.SuppressFinalize(item);
        }
        /// <summary>
        /// 移除指定 index 处的列头标。
        /// </summary>
        /// <param name="index">要移除列头标从零开始的索引。</param>
        public void RemoveAt(int index)
        {
            if (gridHeader != null)
            {
                // For a bad index, list[index] throws ArgumentOutOfRangeException here, before
                // anything is removed; with no grid header, the throw comes from RemoveAt instead.
                gridHeader.DoColumnHeaderRemoved(list[index] as ColumnHeader);  
            }

            list.RemoveAt(index);
        }
        private void Column_WidthChanged(object sender, ColumnHeaderEventArgs e)
        {
            if (gridHeader != null)
            {
                // Forwards the header carried in the event arguments, not sender.
                gridHeader.DoColumnHeaderWidthChanged(e.columnHeader); 
            }
        }
        //实现IDisposable中的Dispose方法
        public void Dispose()
        {
            Dispose(true);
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
            disposed = true;
           
        }

        #region IList<ColumnHeader> 成员

        public int IndexOf(ColumnHeader item)
        {
            return list.IndexOf(item);
        }

        void ICollection<ColumnHeader>.Add(ColumnHeader item)
        {
        }
        /// <summary>
        /// 从集合中移除所有元素。
        /// </summary>
        public void Clear()
        {
            // Empties the list without notifying the grid header or detaching any WidthChanged
            // handler.
            list.Clear();
        }
        /// <summary>
        /// 确定某元素是否在集合中。
        /// </summary>
        /// <param name="item">要在集合中定位的对象。</param>
        /// <returns>True表示在集合中，否则返回false。</returns>
        public bool Contains(ColumnHeader item)
        {
            return list.Contains(item);
        }
        /// <summary>
        /// 从特定的 Array 索引处开始，将整个集合复制到一个兼容的一维数组。
        /// </summary>
        /// <param name="array">作为从数组复制的元素的目标的一维 Array。数组必须具有从零开始的索引。</param>
        /// <param name="arrayIndex">array 中从零开始的索引，将由此开始进行复制。</param>
        public void CopyTo(ColumnHeader[] array, int arrayIndex)
        {
            // Copying is skipped, not thrown, when the array has no room for every item from
            // arrayIndex on. Every item is copied in order, starting at target slot arrayIndex.
            if (array.Length - arrayIndex < list.Count) return;
            // For example, 3 headers, an array of length 5 and arrayIndex 2 pass the check (5 - 2
            // = 3, which is not below 3) and fill slots 2, 3 and 4.
            for (int i = 0; i < list.Count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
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
            get { return list.IsReadOnly; }
        }

        bool ICollection<ColumnHeader>.Remove(ColumnHeader item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<ColumnHeader> 成员

        public IEnumerator<ColumnHeader> GetEnumerator()
        {
            // Each call creates a new enumerator, starting before the first header.
            return new ColumnHeaderEnumerator(this);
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
