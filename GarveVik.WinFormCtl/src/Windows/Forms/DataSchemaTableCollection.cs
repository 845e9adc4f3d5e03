/*
 * Stores DataSchemaTable objects in an untyped ArrayList behind a typed list interface, with a
 * hand-written enumerator for the typed foreach. The indexer tolerates bad indexes: reads return
 * null and writes are ignored. Insert and RemoveAt, by contrast, pass indexes straight to the
 * ArrayList. The enumerator reads items through the collection's own indexer and reads Count again
 * on every step.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// DataSchemaTableCollection 的列舉程式
    /// </summary>
    internal class DataSchemaTableCollectionEnumerator : IEnumerator<DataSchemaTable>
    {
        /// <summary>
        /// Position -1 means before the first item. Reading Current there goes through the
        /// indexer's range check and yields null.
        /// </summary>
        private int position = -1;
        private DataSchemaTableCollection collection;

        internal DataSchemaTableCollectionEnumerator(DataSchemaTableCollection owner)
        {
            collection = owner;
        }

        #region IEnumerator<DataSchemaTable> Membres

        public DataSchemaTable Current
        {
            get { return collection[position]; }
        }

        #endregion

        #region IDisposable Membres

        public void Dispose()
        {
            collection = null;
        }

        #endregion

        #region IEnumerator Membres

        object IEnumerator.Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            // With Count 3, successive calls move to positions 0, 1 and 2, and the fourth call
            // returns false. Count is reread on each call, so items added during a walk are still
            // reached.
            if (position < collection.Count - 1)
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

    public class DataSchemaTableCollection : IList<DataSchemaTable>
    {
        ArrayList list;

        public DataSchemaTableCollection()
        {
            list = new ArrayList();
        }

        #region IList<DataSchemaTable> Membres

        /// <summary>
        /// Returns the position the ArrayList assigned, which equals Count before the add; for
        /// example, the first item returns 0.
        /// </summary>
        public int Add(DataSchemaTable item)
        {
            return list.Add(item);
        }

        public void Insert(int index, DataSchemaTable item)
        {
            list.Insert(index, item);
        }

        /// <summary>
        /// Removes only the first item equal to the argument. It does nothing if no item matches.
        /// </summary>
        public void Remove(DataSchemaTable item)
        {
            list.Remove(item);
        }

        public DataSchemaTable this[int index]
        {
            get
            {
                // An out-of-range index, including -1, yields null instead of throwing.
                if ((index >= 0) && (index < list.Count))
                    return list[index] as DataSchemaTable;
                else
                    return null;
            }
            set
            {
                if ((index >= 0) && (index < list.Count))
                    list[index] = value;
            }
        }

        public int IndexOf(DataSchemaTable item)
        {
            return list.IndexOf(item);
        }

        public void RemoveAt(int index)
        {
            // Unlike the indexer, this throws ArgumentOutOfRangeException when the index is out of
            // range.
            list.RemoveAt(index);
        }

        #endregion

        #region ICollection<DataSchemaTable> Membres

        void ICollection<DataSchemaTable>.Add(DataSchemaTable item)
        {
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(DataSchemaTable item)
        {
            return list.Contains(item);
        }

        void ICollection<DataSchemaTable>.CopyTo(DataSchemaTable[] array, int arrayIndex)
        {
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            // The ArrayList is created writable in the constructor, so this reports false.
            get { return list.IsReadOnly; }
        }

        bool ICollection<DataSchemaTable>.Remove(DataSchemaTable item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<DataSchemaTable> Membres

        public IEnumerator<DataSchemaTable> GetEnumerator()
        {
            return new DataSchemaTableCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable Membres

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
