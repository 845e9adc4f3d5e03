using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// CellCollection 用于表示单元格（<see cref="Cell"/>）的集合.
	/// </summary>
	public class CellCollection : IList<Cell>, IDisposable {
		#region Constructor/Destructor
		/// <summary>
		/// 构造器.
		/// </summary>
		public CellCollection() {
			list = new ArrayList();
		}
		/// <summary>
		/// 析构器
		/// </summary>
		~CellCollection() {
			Dispose(false);
		}
		#endregion
		
		#region Fields
		private ArrayList list;
		private CellMatrix cellMatrix;
		private bool cellsPropertyEditable;
		#endregion

		#region Properties
		internal CellMatrix CellMatrix {
			get { return this.cellMatrix; }
			set { this.cellMatrix = value; }
		}
		/// <summary>
		/// 获取或设置一个值, 指示当删除或添加单元格时, 表格（<see cref="CellMatrix"/>）是否可以在其属性
		/// <see cref="CellMatrix.Cells"/> 中添加或删除它。
		/// </summary>
		public bool CellsPropertyEditable {
			get { return this.cellsPropertyEditable; }
			set { this.cellsPropertyEditable = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// 将对象添加到 <see cref="ICollection"/> 的结尾处。
		/// </summary>
		/// <param name="item">要添加到集合的对象。</param>
		public int Add(Cell item) {
			// A null cell is refused with -1 and raises no events.
			if(item == null)
				return -1;

			int index = 0;
			// A handler that sets Cancel stops the add. In that case 0 is returned, the same value
			// as a real add at index 0, so a caller cannot use the return value alone to tell
			// whether the cell was stored.
			if(this.BeforeAddCell != null) {
				CellMatrixCancelEventArgs ea = new CellMatrixCancelEventArgs(this.cellMatrix, item);
				this.BeforeAddCell(this, ea);
				if(ea.Cancel)
					return index;
			}

			// The cell is pointed at this matrix only when CellsPropertyEditable is true and a
			// matrix is attached. Otherwise the cell keeps whatever matrix it already had.
			if(cellsPropertyEditable) {
				if(this.cellMatrix != null)
					item.CellMatrix = this.cellMatrix;
			}
			
			index = list.Add(item);
			
			if(this.CellAdded != null) {
				// CellAdded is raised with the matrix as sender, while BeforeAddCell uses the
				// collection as sender.
				this.CellAdded(this.cellMatrix, new CellMatrixEventArgs(cellMatrix, item));
			}

			return index;
		}

		/// <summary>
		/// 通过索引获取某一单元格.
		/// </summary>
		/// <param name="index">单元格的索引值.</param>
		/// <returns>如果单元格存在, 返回它, 否则返回 <c>null</c>.</returns>
		public Cell this[int index] {
			get {
				// Out-of-range indexes return null instead of throwing, and the setter ignores
				// them the same way.
				if(index >= 0 && index < list.Count)
					return list[index] as Cell;

				return null;
			}
			set {
				if(index >= 0 && index < list.Count)
					list[index] = value;
			}
		}

		/// <summary>
		/// 通过单元格的名称获取它.
		/// </summary>
		/// <param name="name">单元格的名称.</param>
		/// <returns>如果单元格存在, 返回它, 否则返回 <c>null</c>.</returns>
		public Cell this[string name] {
			get {
				// The first match by name wins, and cells with the same name later in the list are
				// never returned.
				foreach(Cell cell in list) {
					if(cell.Name == name)
						return cell;
				}

				return null;
			}
			set {
				// Only the first cell with a matching name is replaced. If a name is duplicated,
				// the later cells are left unchanged.
				for(int i=0; i<list.Count; i++) {
					Cell cell = list[i] as Cell;
					if(cell.Name == name) {
						list[i] = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 通过行名称和列名称获取某一单元格.
		/// </summary>
		/// <param name="row">单元格所在行的名称.</param>
		/// <param name="column">单元格所在列的名称.</param>
		/// <returns>如果单元格存在, 返回它, 否则返回 <c>null</c>.</returns>
		public Cell this [string row, string column] {
			get {
				int rowID = 0, columnID = 0;
				// Row and column come in as 1-based numeric strings. For example, "3" and "2" read
				// cellArray[2][1]. Any non-numeric part returns null before the matrix is touched.
				if(Microsoft.VisualBasic.Information.IsNumeric(row)) {
					rowID = Convert.ToInt32(row) - 1;
				} else {
					return null;
				}

				if(Microsoft.VisualBasic.Information.IsNumeric(column)) {
					columnID = Convert.ToInt32(column) - 1;
				} else {
					return null;
				}
				
				// This reads the matrix directly, not the list, so the lookup depends on
				// CellMatrix having been set.
				return this.cellMatrix.cellArray[rowID][columnID];
			}
		}

		/// <summary>
		/// 按照起始行号和终止行号，和起始列号和中止列号在集合中检索一个单元格.
		/// </summary>
		public Cell this[int leftColumnID, int rightColumnID, int topRowID, int bottomRowID] {
			get {
				// A cell matches only when all four edges of its Range equal the arguments. A cell
				// that merely overlaps or contains the area does not match.
				for(int i=0; i<list.Count; i++) {
					Cell cell = list[i] as Cell;
					if(cell.Range.LeftColumnID == leftColumnID && cell.Range.RightColumnID == rightColumnID
						&& cell.Range.TopRowID == topRowID && cell.Range.BottomRowID == bottomRowID) {
						return cell;
					}
				}
				return null;
			}
			set {
				for(int i=0; i<list.Count; i++) {
					Cell cell = list[i] as Cell;
					if(cell.Range.LeftColumnID == leftColumnID && cell.Range.RightColumnID == rightColumnID
						&& cell.Range.TopRowID == topRowID && cell.Range.BottomRowID == bottomRowID) {
						list[i] = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 检查某单元格对象是否在集合中存在.
		/// </summary>
		/// <param name="item">单元格对象.</param>
		/// <returns>如果存在返回 <c>true</c> 否则返回 <c>false</c></returns>
		public bool Contains(Cell item) {
			return list.Contains(item);
		}

		/// <summary>
		/// 向集合中插入一个对象.
		/// </summary>
		/// <param name="index">插入点的索引值。</param>
		/// <param name="item">要插入对象。</param>
		public void Insert(int index, Cell item) {
			// Insert goes straight to the list, so it raises no events and does not set the cell's
			// matrix.
			list.Insert(index, item);
		}

		/// <summary>
		/// 删除特定单元格.
		/// </summary>
		public void Remove(Cell item) {
			// Cells that are not in the list are ignored silently, and no events are raised for
			// them.
			if(!Contains(item))
				return;

			if(this.BeforeRemoveCell != null) {
				CellMatrixCancelEventArgs ea = new CellMatrixCancelEventArgs(cellMatrix, item);
				this.BeforeRemoveCell(this, ea);
				if(ea.Cancel)
					return;
			}

			// Here CellRemoved fires while the cell is still in the list, so handlers still find
			// it through Contains or the indexers.
			if(this.CellRemoved != null) {
				this.CellRemoved(this.cellMatrix, new CellMatrixEventArgs(cellMatrix, item));
			}
			
			list.Remove(item);
		}

		/// <summary>
		/// 删除位于特定索引值的单元格.
		/// </summary>
		public void RemoveAt(int index) {
			if(index >= 0 && index < list.Count) {
				Cell cell = list[index] as Cell;

				if(this.BeforeRemoveCell != null) {
					CellMatrixCancelEventArgs ea = new CellMatrixCancelEventArgs(cellMatrix, cell);
					this.BeforeRemoveCell(this, ea);
					if(ea.Cancel)
						return;
				}
				// Here the cell leaves the list before CellRemoved fires. This is the reverse of
				// the order used by Remove.
				list.RemoveAt(index);
				
				if(this.CellRemoved != null) {
					this.CellRemoved(this.cellMatrix, new CellMatrixEventArgs(cellMatrix, cell));
				}
			}
		}

		/// <summary>
		/// 返回某一项在集合中所在的索引值.
		/// </summary>
		/// <param name="item">单元格对象.</param>
		/// <returns>如果该单元格不存在则返回 - 1</returns>
		public int IndexOf(Cell item) {
			return list.IndexOf(item);
		}

		/// <summary>
		/// 排序.
		/// </summary>
		public void Sort(IComparer comparer) {
			// Sort reorders the list in place, so positional indexes obtained earlier no longer
			// point at the same cells.
			list.Sort(comparer);
		}
		#endregion

		#region IList<Cell> 成员
		/// <summary>
		/// 将对象添加到 <see cref="ICollection"/> 的结尾处。
		/// </summary>
		/// <param name="item">要添加到集合的对象。</param>
		void ICollection<Cell>.Add(Cell item) {
		}

		/// <summary>
		/// 从集合中移除所有对象。
		/// </summary>
		public void Clear() {
			// Clear raises no remove events for the cells it drops.
			list.Clear();
		}
		
		/// <summary>
		/// 从特定的数组索引开始，将整个集合复制到一个数组中。
		/// </summary>
		/// <param name="array">作为从 <see cref="ICollection"/> 复制的元素的目标位置的数组。该数组必须具有从零开始的索引。</param>
		/// <param name="arrayIndex">从零开始的索引，递增复制即从此开始。</param>
		public void CopyTo(Cell[] array, int arrayIndex) {
			if(arrayIndex < 0) {
				throw new ArgumentOutOfRangeException("arrayIndex");
			}
			if(array.Length - arrayIndex < list.Count) {
				throw new ArgumentException("The destination array is too small.", "array");
			}
			for(int i=0; i<list.Count; i++) {
				array[arrayIndex + i] = this[i];
			}
		}

		/// <summary>
		/// 获取一个值，该值指示 <see cref="ICollection"/> 中实际包含的元素数。
		/// </summary>
		public int Count {
			get { return list.Count; }
		}

		/// <summary>
		/// 获取一个值，该值指示 <see cref="ICollection"/> 是否为只读。
		/// </summary>
		public bool IsReadOnly {
			get { return list.IsReadOnly; }
		}

		/// <summary>
		/// 从 <see cref="ICollection"/> 中移除特定对象的第一个匹配项。
		/// </summary>
		/// <param name="item">要从 <see cref="ICollection"/> 移除的对象。</param>
		bool ICollection<Cell>.Remove(Cell item) {
			return false;
		}
		#endregion

		#region IEnumerable<Cell> 成员
		/// <summary>
		/// 返回一个循环访问集合的枚举器。
		/// </summary>
		public IEnumerator<Cell> GetEnumerator() {
			// The enumerator wraps this collection itself, not a copy of the list.
			return new CellCollectionEnumerator(this);
		}
		#endregion

		#region IEnumerable 成员
		/// <summary>
		/// 返回一个循环访问集合的枚举器。
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 释放非托管资源 及 托管的资源.
		/// </summary>
		public void Dispose() {	
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool disposed;
		/// <summary>
		/// The flag makes repeated calls harmless. A run from the finalizer, where disposing is
		/// false, releases nothing and only marks the object as disposed.
		/// </summary>
		private void Dispose(bool disposing) {
			if(!this.disposed) {
				// If disposing equals true, dispose of all managed 
				// and unmanaged resources.
				if(disposing) {
					// Dispose of managed resources.
					this.cellMatrix = null;
					// Dispose clears the list without raising CellRemoved.
					this.list.Clear();
				}
			}
			this.disposed = true;			
		}
		#endregion
		
		#region internal 事件
		internal event EventHandler<CellMatrixCancelEventArgs> BeforeAddCell;
		internal event EventHandler<CellMatrixCancelEventArgs> BeforeRemoveCell;
		internal event EventHandler<CellMatrixEventArgs> CellAdded;
		internal event EventHandler<CellMatrixEventArgs> CellRemoved;
		#endregion
	}
}
