namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System;
	using System.Collections;
    using System.Collections.Generic;

	/// <summary>
	/// Provides an enumerator for stepping through the contents of a CellStyleCollection.
	/// </summary>
		internal class CellStyleCollectionEnumerator: IEnumerator<CellStyle>
		{
			/// <summary>
			/// The position starts before the first element. Reading Current before MoveNext
			/// returns null because the indexer checks its range instead of throwing.
			/// </summary>
			private int position = -1;
			private CellStyleCollection collection;

			internal CellStyleCollectionEnumerator(CellStyleCollection owner)
			{
				collection = owner;
			}

			/// <summary>
			/// Gets the current CellStyle in the hierarchy.
			/// </summary>
			public CellStyle Current
			{
				get
				{
					return collection[position];
				}
			}

			/// <summary>
			/// Releases all resources used by the CellStyleCollectionEnumerator.
			/// </summary>
			public void Dispose()
			{
				collection = null;
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}


			/// <summary>
			/// Advances the enumerator to the next node of the hierarchy.
			/// </summary>
			public bool MoveNext()
			{
				// Count is read on every call, so styles added during enumeration are visited.
				// After Dispose the collection is null and this throws NullReferenceException.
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
			/// Sets an enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			public void Reset()
			{
				position = -1;
			}
		}//end class CellStyleCollectionEnumerator



	/// <summary>
	/// Provides some collection characters for CellStyleCollection.
	/// </summary>
	public class CellStyleCollection : IList<CellStyle>, IDisposable
	{
		/// <summary>
		/// The list is an untyped ArrayList; every read casts its entries to CellStyle.
		/// </summary>
		private ArrayList list;
		private CellMatrix cellMatrix;

		/// <summary>
		/// Both events pass cellMatrix as the sender, which stays null until CellMatrix is
		/// assigned.
		/// </summary>
		internal event System.EventHandler<CellMatrixEventArgs> CellStyleAdded;
		internal event System.EventHandler<CellMatrixEventArgs> CellStyleRemoved;
		private bool disposed = false;
        
		/// <summary>
		/// Constructor.
		/// </summary>
		public CellStyleCollection()
		{
			list = new ArrayList();
		}


		/// <summary>
		/// Destructor.
		/// </summary>
		~CellStyleCollection()
		{
			Dispose(false);
		}


		internal CellMatrix CellMatrix
		{
			get { return cellMatrix; }
			
			set { cellMatrix = value; }
		}


		/// <summary>
        /// Adds a CellStyle into the CellStyleCollection.
		/// </summary>
		/// <param name="item">The CellStyle to added.</param>
		public int Add(CellStyle item)
		{
			// The event fires after the item is stored, so handlers already see it in Count.
			int i = list.Add(item);
			if (CellStyleAdded != null)
                CellStyleAdded(cellMatrix, new CellMatrixEventArgs(cellMatrix, item));
			return i;
		}

        /// <summary>
        /// Clear all CellStyles.
        /// </summary>
        public void Clear()
        {
            // Clear raises no CellStyleRemoved, so listeners are not told about the dropped
            // styles.
            list.Clear();
        }

		/// <summary>
		/// Determine whether the collection contains the CellStyle.
		/// </summary>
		/// <param name="item">The CellStyle to be searched.</param>
		public bool Contains(CellStyle item)
		{
			foreach (CellStyle cellStyle in list)
			{
				if (cellStyle == item)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets or sets the CellStyle at the specified index.
		/// </summary>
		public CellStyle this[int index]
		{
			get
			{
				// An out-of-range get returns null, and an out-of-range set is ignored; neither
				// throws.
				if (index >= 0 & index < list.Count)
					return (CellStyle)list[index];
				else
					return null;
			}
			set
			{
				if (index >= 0 & index < list.Count)
					list[index] = value;
			}
		}

		/// <summary>
		/// This returns the first style whose Range matches all four IDs exactly, or null. The
		/// setter replaces that entry in place without raising events, and does nothing when no
		/// style matches.
		/// </summary>
		public CellStyle this[int leftColumnID, int rightColumnID, int topRowID, int bottomRowID]
		{
			get
			{
				for (int i = 0; i < list.Count; ++i)
				{
					CellStyle cellStyle = (CellStyle)list[i];
					if (cellStyle.Range.LeftColumnID == leftColumnID
						&& cellStyle.Range.RightColumnID == rightColumnID
						&& cellStyle.Range.TopRowID == topRowID
						&& cellStyle.Range.BottomRowID == bottomRowID)
					{
						return cellStyle;
					}
				}
				return null;
			}
			set
			{
				for (int i = 0; i < list.Count; ++i)
				{
					CellStyle cellStyle = (CellStyle)list[i];
					if (cellStyle.Range.LeftColumnID == leftColumnID
						&& cellStyle.Range.RightColumnID == rightColumnID
						&& cellStyle.Range.TopRowID == topRowID
						&& cellStyle.Range.BottomRowID == bottomRowID)
					{
						list[i] = value;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Remove the CellStyle from the collection.
		/// </summary>
		/// <param name="item">The CellStyle to remove.</param>
		public void Remove(CellStyle item)
		{
			if (Contains(item))
			{
				// CellStyleRemoved fires before removal, so handlers can still find the style in
				// the collection.
				if (CellStyleRemoved != null)
					CellStyleRemoved(cellMatrix, new CellMatrixEventArgs(cellMatrix, item));
				list.Remove(item);
				GC.SuppressFinalize(item);
			}
		}

		public void RemoveAt(int index)
		{
			// An out-of-range index is ignored and raises no event.
			if (index >= 0 && index < this.Count)
			{
				CellStyle cellStyle = this[index];
				if (CellStyleRemoved != null)
					CellStyleRemoved(cellMatrix, new CellMatrixEventArgs(cellMatrix, cellStyle));
				list.RemoveAt(index);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When called from the finalizer, disposing is false, and only the flag is set.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					cellMatrix = null;
					if (list != null)
					{
						list.Clear();
					}
				}
			}
			disposed = true;
		}

		#region IList<CellStyle> Members

		public int IndexOf(CellStyle item)
		{
			return list.IndexOf(item);
		}

		/// <summary>
		/// Insert adds the style without raising CellStyleAdded.
		/// </summary>
		public void Insert(int index, CellStyle item)
		{
			list.Insert(index, item);
		}

		#endregion

		#region ICollection<CellStyle> Members

		void ICollection<CellStyle>.Add(CellStyle item)
		{
			
		}

		public void CopyTo(CellStyle[] array, int arrayIndex)
		{
			if (array.Length - arrayIndex < list.Count)
			{
				return;
			}
			else
			{
				if (arrayIndex < 0)
				{
					return;
				}
				else
				{
					for (int i = 0; i < list.Count; ++i)
					{
						array[arrayIndex + i] = this[i];
					}
				}
			}
			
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

		#region IEnumerable<CellStyle> Members

		public IEnumerator<CellStyle> GetEnumerator()
		{
			return new CellStyleCollectionEnumerator(this);
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}//end class CellStyleCollection
}
