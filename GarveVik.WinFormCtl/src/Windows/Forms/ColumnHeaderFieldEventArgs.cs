namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System;

	/// <summary>
	///    Provides data for field-related events in the 
	///       ColumnHeader class.
	/// </summary>
	public class ColumnHeaderFieldEventArgs : EventArgs, IDisposable 
	{  
		/// <summary>
		/// Every constructor creates this collection, so Fields is never null. An instance built
		/// with only a header leaves it empty, and Field then returns null.
		/// </summary>
		private ColumnHeader     columnHeader;
		private ColumnHeaderFieldInnerCollection fields;
		/// <summary>
		/// This stays 0 when the constructor takes no index, so 0 can mean either the first
		/// position or that no index was given.
		/// </summary>
		private int              fieldIndex;
		/// <summary>
		/// This keeps its default unless a constructor receives changedProperty.
		/// </summary>
		private ColumnHeaderFieldProperty property;
		private bool             disposed = false;   


		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader columnHeader)
		{
			fields       = new ColumnHeaderFieldInnerCollection();
			this.columnHeader = columnHeader;
		}

		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField field)
		{
			columnHeader = header;

			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add( field );
		}

		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField field, ColumnHeaderFieldProperty changedProperty)
		{
			columnHeader = header;
			property = changedProperty;

			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add( field );
		}

		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField field, int index)
		{
			columnHeader = header;
			fieldIndex = index;

			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add( field );
		}

		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField field, int index, ColumnHeaderFieldProperty changedProperty)
		{
			columnHeader = header;
			// Setting through the FieldIndex setter has the same effect as assigning fieldIndex
			// directly.
			FieldIndex = index;

			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add( field );

			property = changedProperty;
		}

		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField[] fieldArray)
		{
			columnHeader = header;

			fields = new ColumnHeaderFieldInnerCollection();
			// Fields are added in array order, so Field returns fieldArray[0]. An empty array
			// leaves Field null, and a null array throws at Length.
			for (int i=0; i<fieldArray.Length; i++)
			{
				fields.Add( fieldArray[i] );
			}
		}
 
		/// <summary>
		///    Initializes a new instance of the ColumnHeaderFieldEventArgs class.
		/// </summary>
		public ColumnHeaderFieldEventArgs(ColumnHeader header, ColumnHeaderField[] fieldArray, int index)
		{
			columnHeader = header;

			fieldIndex = index;

			fields = new ColumnHeaderFieldInnerCollection();
			for (int i=0; i<fieldArray.Length; i++)
			{
				fields.Add( fieldArray[i] );
			}
		}


		/// <summary>
		///       Gets the ColumnHeader for this event.
		/// </summary>
		public ColumnHeader ColumnHeader
		{
			get { return columnHeader; }
		}

		/// <summary>
		///    Gets the ColumnHeaderField for this event.
		/// </summary>
		public ColumnHeaderField Field
		{
			get
			{
				if (fields == null)
				{
					return null;
				}

				// Only the first field is exposed here; read the others through Fields.
				if (fields.Count >0)
				{
					return fields[0];
				}

				return null;
			}
		}


		/// <summary>
		///    Gets and sets the index of the field in the ColumnHeader.
		/// </summary>
		public int FieldIndex
		{
			get { return fieldIndex; }

			set { fieldIndex = value; }
		}


		/// <summary>
		///       Gets the ColumnHeaderFields for this event.
		/// </summary>
		public ColumnHeaderFieldInnerCollection Fields
		{
			get { return fields; }
		}


		/// <summary>
		/// Gets the changed properties of the field.
		/// </summary>
		public ColumnHeaderFieldProperty Property
		{
			get { return property; }
		}


		/// <summary>
		/// Releases all resources used by this ColumnHeaderFieldEventArgs.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the unmanaged resources used by ColumnHeaderFieldEventArgs and
		/// optionally releases the managed resources.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// The flag keeps a repeated Dispose call from disposing fields a second time.
			if (!disposed)
			{
				if (disposing)
				{
					fields.Dispose();
				}
			}
			disposed = true;
		}
	}
}
