/*
 * Cancelable event data holding one or more column header fields and an index; it copies the given
 * fields into a collection of its own and disposes that collection when disposed.
 */
using System;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public class SheetColumnHeaderCancelEventArgs : CancelEventArgs, IDisposable
	{
		private ColumnHeaderFieldInnerCollection fields;
		private int fieldIndex;

		public SheetColumnHeaderCancelEventArgs()
		{
			fields = new ColumnHeaderFieldInnerCollection();
		}

		public SheetColumnHeaderCancelEventArgs(ColumnHeaderField field)
		{
			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add(field);
		}

		public SheetColumnHeaderCancelEventArgs(ColumnHeaderField field, int index)
		{
			// Constructors without an index leave FieldIndex at 0.
			this.fieldIndex = index;
			fields = new ColumnHeaderFieldInnerCollection();
			fields.Add(field);
		}

		public SheetColumnHeaderCancelEventArgs(ColumnHeaderFieldInnerCollection fieldArray)
		{
			// A null array returns before the collection is created, leaving Fields null and
			// FieldIndex 0, so Field then returns null.
			if (fieldArray == null) return;
			fields = new ColumnHeaderFieldInnerCollection();
			for (int i = 0; i < fieldArray.Count; i++)
			{
				this.fields.Add(fieldArray[i]);
			}
		}

		public SheetColumnHeaderCancelEventArgs(ColumnHeaderFieldInnerCollection fieldArray, int index)
		{
			if (fieldArray == null) return;
			this.fieldIndex = index;
			fields = new ColumnHeaderFieldInnerCollection();
			for (int i = 0; i < fieldArray.Count; i++)
			{
				this.fields.Add(fieldArray[i]);
			}
		}

		public int FieldIndex
		{
			set { this.fieldIndex = value; }
			get { return this.fieldIndex; }
		}

		public ColumnHeaderField Field
		{
			get
			{
				// Field is the first entry, or null when there is no collection or it is empty.
				if (fields == null) return null;
				if (fields.Count > 0)
					return fields[0];
				else
					return null;
			}
		}

		public ColumnHeaderFieldInnerCollection Fields
		{
			get { return this.fields; }
		}

		#region IDisposable 成员

		private bool disposed = false;

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing; only the collection this instance
			// created is disposed, never the one passed to the constructor.
			if (!this.disposed)
			{
				if (disposing)
				{
					if (this.fields != null)
					{
						this.fields.Dispose();
					}
				}
			}
			disposed = true;
		}
		#endregion

}
}
