/*
 * Holds an ordered list of CellStyle items that outside code can only read. Count, Contains,
 * IndexOf, a range-checked indexer and a typed enumerator are public, while Add, Remove, RemoveAt
 * and Clear are internal to the assembly. Disposal follows the Dispose(bool) pattern: Dispose
 * empties the list and suppresses the finalizer, while the finalizer path leaves the list alone.
 */
using System;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 表格样式的只读集合类
    /// </summary>
    public class ReadOnlyCellStyleCollection : IList<CellStyle>, IDisposable
    {
        private System.Collections.ArrayList list;

        /// <summary>
        /// 实例化一个 ReadOnlyCellStyleCollection对象
        /// </summary>
        /// <returns>
        /// 新的实例
        /// </returns>
        public ReadOnlyCellStyleCollection()
            : base()
        {
            list = new System.Collections.ArrayList();
        }

		/// <summary>
		/// Runs only when Dispose was never called; passing false keeps the finalizer from touching
		/// the list.
		/// </summary>
		~ReadOnlyCellStyleCollection()
		{
			Dispose(false);
		}

        #region IList 成员

        internal int Add(CellStyle item)
        {
            // Returns the index the item received, which equals the Count before the call.
            return list.Add(item);
        }

        internal void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// 检测是否包含
        /// </summary>
        /// <param name="item">表格样式</param>
        /// <returns></returns>
        public bool Contains(CellStyle item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// 表格样式项
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>结果</returns>
        public CellStyle this[int index]
        {
            get
            {
                // Out-of-range indices return null. There is no public setter, so styles cannot be
                // replaced from outside.
                if (index >= 0 && index < list.Count)
                    return list[index] as CellStyle;
                return null;
            }
        }

        internal void Remove(CellStyle item)
        {
            // Removes the first item equal by Equals; an absent item is a no-op.
            list.Remove(item);
        }

        internal void RemoveAt(int index)
        {
            // Unlike ArrayList.RemoveAt, an out-of-range index is ignored instead of throwing.
            if (index >= 0 && index < list.Count)
                list.RemoveAt(index);
        }
        #endregion

		#region IDisposable 成员

		/// <summary>
		/// 释放资源请求标记
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose(bool disposing) 执行故构分离操作类
		/// </summary>
		/// <param name="disposing">disposing</param>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					if (list != null)
						list.Clear();
				}
			}
			// Set whether or not the list was cleared. After Dispose the list is empty but still
			// present, so Count reads 0 and the internal Add can refill it.
			disposed = true;
		}
		#endregion

        #region IList<SheetIO.CellStyle> 成员

        /// <summary>
        /// Returns -1 when the style is absent; matching uses Equals.
        /// </summary>
        public int IndexOf(CellStyle item)
        {
            return list.IndexOf(item);
        }

        void IList<CellStyle>.Insert(int index, CellStyle item)
        {
            
        }

        void IList<CellStyle>.RemoveAt(int index)
        {
            
        }

        CellStyle IList<CellStyle>.this[int index]
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }

        #endregion

        #region ICollection<SheetIO.CellStyle> 成员

        void ICollection<CellStyle>.Add(CellStyle item)
        {
            
        }

        void ICollection<CellStyle>.Clear()
        {
            
        }

        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="array">array</param>
        /// <param name="arrayIndex">arrayIndex</param>
        void ICollection<CellStyle>.CopyTo(CellStyle[] array, int arrayIndex)
        {

        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }

        bool ICollection<CellStyle>.Remove(CellStyle item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<SheetIO.CellStyle> 成员

        /// <summary>
        /// 枚举器
        /// </summary>
        /// <returns>枚举器</returns>
        public IEnumerator<CellStyle> GetEnumerator()
        {
            // Returns a fresh cursor on each call, starting before the first item.
            return new ReadOnlyCellStyleCollectionEnumerator(this);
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
