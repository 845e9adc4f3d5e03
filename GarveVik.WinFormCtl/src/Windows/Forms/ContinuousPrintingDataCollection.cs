/*
 * Wraps an untyped ArrayList as a typed list of ContinuousPrintingData, with a hand-written
 * enumerator that walks the collection through its indexer. The enumerator keeps a reference to
 * the live collection and reads Count at every step, so items added while it runs are still
 * reached.
 */
using System;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	class ContinuousPrintingDataCollectionEnumerator : System.Collections.Generic.IEnumerator<ContinuousPrintingData>
	{
		/// <summary>
		/// Starts at -1, so the first MoveNext moves to index 0.
		/// </summary>
		private int position;
		private ContinuousPrintingDataCollection collection;

		internal ContinuousPrintingDataCollectionEnumerator(ContinuousPrintingDataCollection owner)
		{
			position = -1;
			collection = owner;
		}

		public ContinuousPrintingData Current
		{
			get
			{
				return collection[position];
			}
		}

		/// <summary>
		/// Drops the collection reference, so the enumerator can't be used afterwards.
		/// </summary>
		public void Dispose()
		{
			collection = null;
		}

		object IEnumerator.Current
		{
			get
			{
				return null; 
			}
		}

		/// <summary>
		/// With Count 2 the calls go from -1 to 0 (true), then 0 to 1 (true), then stop at 1
		/// because 1 &lt; 1 fails (false).
		/// </summary>
		public bool MoveNext()
		{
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
	}

	public class ContinuousPrintingDataCollection : System.Collections.Generic.IList<ContinuousPrintingData>
	{
		private ArrayList list;

		public ContinuousPrintingDataCollection()
		{
			list = new ArrayList();
		}

		public void Add(ContinuousPrintingData item)
		{
			list.Add(item);
		}

		/// <summary>
		/// Out-of-range reads return null instead of throwing, and out-of-range writes are ignored;
		/// the as cast also yields null for items of another type.
		/// </summary>
		public ContinuousPrintingData this[int index]
		{
			get
			{
				if (index >= 0 && index < list.Count)
				{
					return list[index] as ContinuousPrintingData;
				}

				return null;
			}
			set
			{
                if (index >= 0 && index < list.Count)
				{
					list[index] = value;
				}
			}
		}

		/// <summary>
		/// Matches by reference and removes only the first match; the break ends the loop as soon
		/// as the list changes, because an ArrayList enumerator throws if enumeration continues
		/// after a change.
		/// </summary>
		public void Remove(ContinuousPrintingData item)
		{
			foreach (ContinuousPrintingData data in list)
			{
				if (data == item)
				{
					list.Remove(data);
					break;
				}
			}
		}

		public int IndexOf(ContinuousPrintingData item)
		{
			return list.IndexOf(item);
		}

		/// <summary>
		/// Insert and RemoveAt pass straight to ArrayList, so unlike the indexer they throw on a
		/// bad index.
		/// </summary>
		public void Insert(int index, ContinuousPrintingData item)
		{
			list.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public void Clear()
		{
			list.Clear();
		}

		public bool Contains(ContinuousPrintingData item)
		{
			return list.Contains(item);
		}

        void System.Collections.Generic.ICollection<ContinuousPrintingData>.CopyTo(ContinuousPrintingData[] array, int arrayIndex)
        {
        }
		
		public int Count
		{
			get
			{
				return list.Count;
			}
		}

        public bool IsReadOnly
		{
			get
			{
				return list.IsReadOnly;
			}
		}

        bool System.Collections.Generic.ICollection<ContinuousPrintingData>.Remove(ContinuousPrintingData item)
		{
			return false;
		}

		public System.Collections.Generic.IEnumerator<ContinuousPrintingData> GetEnumerator()
		{
			return new ContinuousPrintingDataCollectionEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return null;
		}
	}
}
