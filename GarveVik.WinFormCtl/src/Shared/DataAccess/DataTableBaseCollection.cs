/*
 * Wraps an untyped ArrayList of DataTableBase items and exposes it as both the non-generic
 * ICollection and ICollection<DataTableBase>. Indexing by position is lenient: an out-of-range
 * read returns null and an out-of-range write or RemoveAt does nothing. Lookup, replacement and
 * removal by table name scan the list in order and act on the first item whose TableName matches.
 * Add skips an item the list already contains, while Insert adds without that check. The explicit
 * interface members route to the public ones.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveVik.WinFormCtl.Shared.DataAccess {
    /// <summary>
    /// 数据表对象集合
    /// </summary>
    public class DataTableBaseCollection : ICollection, ICollection<DataTableBase> {
        ArrayList list;

        public DataTableBaseCollection() {
            list = new ArrayList();
        }

        #region ICollection

        public IEnumerator GetEnumerator() {
            return list.GetEnumerator();
        }

        public bool IsSynchronized {
            get { return list.IsSynchronized; }
        }

        public int Count {
            get { return list.Count; }
        }

        public void CopyTo(Array array, int index) {
            list.CopyTo(array, index);
        }

        public void CopyTo(DataTableBase[] array, int arrayIndex) {
            // A target without room for Count items from arrayIndex on is left untouched with
            // no error.
            if (array.Length - arrayIndex < list.Count) return;

            // Every item is copied in order, starting at target slot arrayIndex.
            for (int i = 0; i < list.Count; i++) {
                array[arrayIndex + i] = this[i];
            }
        }

        public object SyncRoot {
            get { return list.SyncRoot; }
        }

        public bool IsReadOnly {
            get { return list.IsReadOnly; }
        }

        public DataTableBase this[int index] {
            get {
                // Returns null instead of throwing; with 3 items, this[3] and this[-1] both give
                // null.
                if (index < 0 || index >= list.Count) return null;
                return list[index] as DataTableBase;
            }
            set {
                // A write outside 0..Count-1 is dropped silently and the list is not grown.
                if (index < 0 || index >= list.Count) return;
                list[index] = value;
            }
        }
        public DataTableBase this[string tableName] {
            get {
                // The first table with a matching TableName wins, so a later table with the same
                // name cannot be reached by name.
                foreach (DataTableBase item in list) {
                    if (item.TableName == tableName) return item;
                }

                return null;
            }
            set {
                // Only the first match is replaced; if no TableName matches, the value is not
                // appended and nothing changes.
                for (int i = 0; i < list.Count; i++) {
                    if ((list[i] as DataTableBase).TableName == tableName) {
                        list[i] = value;
                        break;
                    }
                }
            }
        }

        public void RemoveAt(int index) {
            if (index < 0 || index >= list.Count) return;
            list.RemoveAt(index);
        }

        public void Insert(int index, DataTableBase value) {
            // No duplicate check here, unlike Add, and the index goes straight to
            // ArrayList.Insert, which throws for an index below 0 or above Count.
            list.Insert(index, value);
        }

        public void Remove(DataTableBase value) {
            list.Remove(value);
        }

        public bool Contains(DataTableBase item) {
            return list.Contains(item);
        }

        public void Clear() {
            list.Clear();
        }

        public int IndexOf(DataTableBase value) {
            return list.IndexOf(value);
        }

        public int Add(DataTableBase value) {
            // Duplicates are found by ArrayList.Contains (Equals); on an empty list the first Add
            // of an item returns 0 and a second Add of the same item returns -1.
            if (!Contains(value))
                return list.Add(value);
            else
                return -1;
        }

        public bool IsFixedSize {
            get { return list.IsFixedSize; }
        }

        public void Sort(IComparer comparer) {
            list.Sort(comparer);
        }

        public void Remove(string tableName)
        {
            // A name with no match leaves the list unchanged; otherwise the first table with that
            // name is removed.
            if (this[tableName] != null)
                list.Remove(this[tableName]);
        }
        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// Yields the items in list order, typed as DataTableBase.
        /// </summary>
        IEnumerator<DataTableBase> IEnumerable<DataTableBase>.GetEnumerator() {
            foreach (DataTableBase item in list) {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return list.GetEnumerator();
        }

        void ICollection<DataTableBase>.Add(DataTableBase item) {
            Add(item);
        }

        bool ICollection<DataTableBase>.Remove(DataTableBase item)
        {
            // Reports false for an absent item, as ICollection<T>.Remove expects, rather than
            // passing the call on.
            if (!Contains(item)) return false;
            Remove(item);
            return true;
        }

        #endregion
    }
}
