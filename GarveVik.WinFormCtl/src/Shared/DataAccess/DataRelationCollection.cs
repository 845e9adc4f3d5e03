using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

using GarveVik.WinFormCtl;



namespace GarveVik.WinFormCtl.Shared.DataAccess
{
	/// <summary>
	/// collection of data relations, duplicated relations are not added.
	/// </summary>
	public class DataRelationCollection : ICollection, ICollection<DataRelation>, IEnumerable<DataRelation>, IEnumerable
	{
		#region instance variable
		private ArrayList list;
		#endregion instance variable


		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="GarveVik.WinFormCtl.Shared.DataAccess.DataRelationCollection"/> class.
		/// </summary>
		public DataRelationCollection()
		{
			list = new ArrayList();
		}
		#endregion constructor


		#region attribute
		public bool IsSynchronized
		{
			get
			{
				return list.IsSynchronized;
			}
		}

		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return list.SyncRoot;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return list.IsReadOnly;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return list.IsFixedSize;
			}
		}

		/// <summary>
		/// Gets or sets the relation at the index, out of range index returns null or is ignored.
		/// </summary>
		public DataRelation this[int index]
		{
			get
			{
				// An index out of range returns null instead of throwing.
				if (index >= 0 && index < list.Count)
				{
					return list[index] as DataRelation;
				}
				return null;
			}
			set
			{
				// A set with an index out of range does nothing. The value is stored without the
				// duplicate check that Add makes.
				if (index >= 0 && index < list.Count)
				{
					list[index] = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the relation with the name, unknown name returns null or is ignored.
		/// </summary>
		public DataRelation this[string relationName]
		{
			get
			{
				// The first relation whose name matches exactly is returned. The comparison is
				// ordinal and case-sensitive.
				foreach (DataRelation relation in list)
				{
					if (relation.RelationName == relationName)
					{
						return relation;
					}
				}
				return null;
			}
			set
			{
				// Only the first match is replaced. With no match, nothing is added.
				for (int i = 0; i < list.Count; i++)
				{
					if ((list[i] as DataRelation).RelationName == relationName)
					{
						list[i] = value;
						return;
					}
				}
			}
		}
		#endregion attribute


		#region public method
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public void CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}

		public void CopyTo(DataRelation[] array, int arrayIndex)
		{
			// When the target is too small, nothing is copied and no error is raised.
			if (array.Length - arrayIndex < list.Count)
			{
				return;
			}
			for (int i = 0; i < list.Count; i++)
			{
				array[arrayIndex + i] = this[i];
			}
		}

		public void RemoveAt(int index)
		{
			// An index out of range is ignored here, but Insert passes its index to ArrayList,
			// which throws when it is out of range.
			if (index >= 0 && index < list.Count)
			{
				list.RemoveAt(index);
			}
		}

		public void Insert(int index, DataRelation value)
		{
			// Insert does not check for duplicates, unlike Add.
			list.Insert(index, value);
		}

		public void Remove(DataRelation value)
		{
			list.Remove(value);
		}

		public bool Contains(DataRelation item)
		{
			return list.Contains(item);
		}

		public void Clear()
		{
			list.Clear();
		}

		public int IndexOf(DataRelation value)
		{
			return list.IndexOf(value);
		}

		/// <summary>
		/// Adds the relation, returns -1 when it is already contained.
		/// </summary>
		public int Add(DataRelation value)
		{
			// Duplicates are found by list.Contains, which compares with Equals. Two distinct
			// relation objects with the same name can both be added.
			if (!Contains(value))
			{
				return list.Add(value);
			}
			// Callers can tell a skipped duplicate by the -1, because ArrayList.Add never returns
			// a negative index.
			return -1;
		}
		#endregion public method


		#region explicit interface
		void ICollection<DataRelation>.Add(DataRelation item)
		{
		}

		bool ICollection<DataRelation>.Remove(DataRelation item)
		{
			return false;
		}

		IEnumerator<DataRelation> IEnumerable<DataRelation>.GetEnumerator()
		{
			return null;
		}
		#endregion explicit interface
	}
}
