/*
 * Keeps GridPrintingPageData items in an untyped ArrayList behind a typed IList, and enumerates
 * them with a cursor that reads back through the collection's own indexer. The indexer tolerates
 * bad indexes by returning null or ignoring the write, while Insert and RemoveAt pass indexes
 * straight to ArrayList and so throw for out-of-range values.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms {
	internal class GridPrintingPageDataCollectionEnumerator : IEnumerator<GridPrintingPageData> {
		private int position;
		private GridPrintingPageDataCollection collection;
		internal GridPrintingPageDataCollectionEnumerator(GridPrintingPageDataCollection owner) {
			// Starts before the first item, so MoveNext must run before Current; reading Current
			// at -1 goes through the indexer and yields null rather than throwing.
			position = -1;
			collection = owner;
		}
		public GridPrintingPageData Current {
			get {
				return collection[position];
			}
		}
		public void Dispose() {
			collection = null;
		}
		object System.Collections.IEnumerator.Current {
			get { return Current; }
		}
		public bool MoveNext() {
			// Count is read again on every step, so items added during enumeration are still
			// visited.
			if (position < collection.Count - 1) {
				position++;
				return true;
			}
			else
				return false;
		}

		public void Reset() {
			position = -1;
		}
	}
	public class GridPrintingPageDataCollection : IList<GridPrintingPageData> {
		private ArrayList list;
		public GridPrintingPageDataCollection() {
			list = new ArrayList();
		}
		public void Add(GridPrintingPageData item) {
			list.Add(item);
		}
		public GridPrintingPageData this[int index] {
			get {
				if (index >= 0 && index < list.Count) {
					// The as cast returns null instead of throwing if the stored element is not a
					// GridPrintingPageData.
					return list[index] as GridPrintingPageData;
				}
				else {
					return null;
				}
			}
			set {
				if (index >= 0 && index < list.Count) {
					list[index] = value;
				}
			}
		}
		public void Remove(GridPrintingPageData item) {
			list.Remove(item);
		}
		public int IndexOf(GridPrintingPageData item) {
			return list.IndexOf(item);
		}
		public void Insert(int index, GridPrintingPageData item) {
			list.Insert(index, item);
		}
		public void RemoveAt(int index) {
			list.RemoveAt(index);
		}
		public void Clear() {
			list.Clear();
		}
		public bool Contains(GridPrintingPageData item) {
			return list.Contains(item);
		}
		void ICollection<GridPrintingPageData>.CopyTo(GridPrintingPageData[] array, int arrayIndex) {
			list.CopyTo(array, arrayIndex);
		}
		public int Count {
			get { return list.Count; }
		}
		public bool IsReadOnly {
			// Reflects the backing ArrayList, which is writable as created in the constructor, so
			// this reports false.
			get { return list.IsReadOnly; }
		}
		bool ICollection<GridPrintingPageData>.Remove(GridPrintingPageData item) {
			throw new Exception("The method or operation is not implemented.");
		}
		public IEnumerator<GridPrintingPageData> GetEnumerator() {
			return new GridPrintingPageDataCollectionEnumerator(this);
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
