using System;
using System.Collections;
using System.Collections.Generic;
namespace GarveVik.WinFormCtl.Windows.Forms {
	#region Class ReadOnlyCellCollectionEnumerator
	/// <summary>
	/// Reads through the owner's indexer, so changes made to the collection while enumerating are
	/// seen instead of causing an exception.
	/// </summary>
	internal class ReadOnlyCellCollectionEnumerator : IEnumerator<Cell> {
		private int position;
		private ReadOnlyCellCollection collection;
		internal ReadOnlyCellCollectionEnumerator(ReadOnlyCellCollection owner) {
			// -1 is before the first item. Reading Current here returns null, because the indexer
			// returns null for an out-of-range index.
			position = -1;
			collection = owner;
		}
		public Cell Current {
			get {
				return collection[position];
			}
		}
		public void Dispose() {
			collection = null;
		}
		object IEnumerator.Current {
			get {
				return Current;
			}
		}
		public bool MoveNext() {
			// Count is read on every call, so removing items mid-enumeration ends the loop early
			// and adding items extends it. After Dispose the owner is null and this must not be
			// called.
			if(position < collection.Count - 1) {
				position++;
				return true;
			}
			return false;
		}
		public void Reset() {
			position = -1;
		}
	}
	#endregion
	/// <summary>
	/// The <see cref="ReadOnlyCellCollection" /> class represents a collection of unique <see cref="Cell" /> objects.
	/// </summary>
	public class ReadOnlyCellCollection : IList<Cell>, IDisposable {
		/// <summary>
		/// Holds Cell objects. Only the internal Add, Remove, RemoveAt and Clear methods change it,
		/// so code outside the assembly sees a read-only view.
		/// </summary>
		private ArrayList list;
		
		/// <summary>
		/// Initialize a new instance of the ReadOnlyCellCollection.
		/// </summary>
		public ReadOnlyCellCollection() {
			list = new ArrayList();
		}
		/// <summary>
		/// The destructer of the ReadOnlyCellCollection instance.
		/// </summary>
		~ReadOnlyCellCollection() {
			Dispose(false);
		}
		/// <summary>
		/// Gets the specified instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" /> by the specified index.
		/// </summary>
		/// <param name="index">The specified index of the <see cref="Cell" />.</param>
		/// <returns>The instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" />.</returns>
		public Cell this[int index] {
			get {
				// Out-of-range indices such as -1 or Count return null instead of throwing.
				if (index >= 0 && index < list.Count) {
					return list[index] as Cell;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the specified instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" /> by the specified name.
		/// </summary>
		/// <param name="name">The specified name of the <see cref="Cell" />.</param>
		/// <returns>The instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" />.</returns>
		public Cell this[string name] {
			get {
				// Linear scan. The first cell with an equal name wins, and no match returns null.
				foreach(Cell item in list) {
					if(item.Name == name) {
						return item;
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Appends without checking for duplicates and returns the new item's index.
		/// </summary>
		internal int Add(Cell item) {
			return list.Add(item);
		}
		internal void Clear() {
			list.Clear();
		}
		/// <summary>
		/// Gets a value indicating whether the <see cref="ReadOnlyCellCollection" /> contains a specified instance of the <see cref="Cell" />.
		/// </summary>
		/// <param name="item">The specified instance of the <see cref="Cell" />.</param>
		/// <returns>True if contains; otherwise false.</returns>
		public bool Contains(Cell item) {
			return list.Contains(item);
		}
		internal void Remove(Cell item) {
			list.Remove(item);
		}
		internal void RemoveAt(int index) {
			// Out-of-range indices are ignored instead of throwing, matching the indexer.
			if (index >= 0 && index < list.Count) {
				list.RemoveAt(index);
			}
		}
		#region IDisposable Members
		bool disposed;
		/// <summary>
		/// Overloaded. Call Dispose method to dispose the ReadOnlyCellCollection instance.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposing only empties the list. The instance still works, and Add can fill it again
		/// afterwards.
		/// </summary>
		private void Dispose(bool disposing) {
			if (! this.disposed) {
				if (disposing)  {
					// Dispose managed resources.
					if (list != null) {
						list.Clear();
					}
				}
				// Release unmanaged resources. If disposing
				// equals false, the method has been called by
				// the runtime from inside the finalizer and you
				// should not reference (access) other managed
				// objects, as they already have been garbage
				// collected.
			}
			disposed = true;
		}
		#endregion
		/// <summary>
		/// Return the index number of the instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" />.
		/// </summary>
		/// <param name="item">The instance of the <see cref="Cell" /> class.</param>
		/// <returns>The index number of the instance of the <see cref="Cell" /> class.</returns>
		public int IndexOf(Cell item) {
			return list.IndexOf(item);
		}
        #region IList<Cell> Members

        /// <summary>
        /// The IList and ICollection mutators are explicit no-ops, so callers using the interfaces
        /// cannot change the collection. Remove through ICollection always reports false.
        /// </summary>
        void IList<Cell>.Insert(int index, Cell item) {
        }

        void IList<Cell>.RemoveAt(int index) {
        }

        Cell IList<Cell>.this[int index] {
            get {
                return this[index];
            }
            set {
            }
        }

        #endregion

        #region ICollection<Cell> Members

        void ICollection<Cell>.Add(Cell item) {
        }

        void ICollection<Cell>.Clear() {
        }

        void ICollection<Cell>.CopyTo(Cell[] array, int arrayIndex) {
            // A null array is ignored instead of raising ArgumentNullException.
            if (array != null) {
                list.CopyTo(array, arrayIndex);
            }
        }

        /// <summary>
        /// Gets the number of the instance of the <see cref="Cell" /> class in the <see cref="ReadOnlyCellCollection" />.
        /// </summary>
        public int Count {
            get {
                return list.Count;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="ReadOnlyCellCollection" /> is read-only or not.
        /// </summary>
        public bool IsReadOnly {
            get {
                return list.IsReadOnly;
            }
        }

        bool ICollection<Cell>.Remove(Cell item) {
            return false;
        }

        #endregion

        #region IEnumerable<Cell> Members

        /// <summary>
        /// Returns an enumerator that can iterate the <see cref="ReadOnlyCellCollection" />.
        /// </summary>
        /// <returns>An enumerator that can iterate the <see cref="ReadOnlyCellCollection" />.</returns>
        public IEnumerator<Cell> GetEnumerator() {
            // Each call creates an independent enumerator positioned before the first item.
            return new ReadOnlyCellCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        #endregion
    }
}
