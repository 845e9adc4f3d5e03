/*
 * Carries the data for a cancelable event about one or more fields of a row header: the header, an
 * optional list of fields, and an index that defaults to 0. Constructors that take a field or an
 * array build a new inner collection and copy the items in. The header-only constructor leaves
 * Fields null. Fields returns the same collection that Dispose releases.
 */
using System;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class RowHeaderFieldCancelEventArgs: CancelEventArgs
        ,IDisposable
    {
        private RowHeader rowHeader = null;
        private RowHeaderFieldInnerCollection fields = null;
        /// <summary>
        /// Only the constructors with an index argument set this. The public setter allows it to be
        /// changed afterwards.
        /// </summary>
        private int fieldIndex = 0;

        public RowHeaderFieldCancelEventArgs(RowHeader header)
        {
            rowHeader = header;
        }

        public RowHeaderFieldCancelEventArgs(RowHeader header, RowHeaderField field)
        {
            fields = new RowHeaderFieldInnerCollection();
            rowHeader = header;
            fields.Add(field);
        }

        public RowHeaderFieldCancelEventArgs(RowHeader header, RowHeaderField field, int index)
        {
            this.rowHeader = header;
            this.fieldIndex = index;
            this.fields = new RowHeaderFieldInnerCollection();
            this.fields.Add(field);
        }

        public RowHeaderFieldCancelEventArgs(RowHeader header, RowHeaderField[] fieldArray)
        {
            this.rowHeader = header;
            this.fields = new RowHeaderFieldInnerCollection();
            // fieldArray must not be null, since its Length is read. An empty array gives an
            // empty, non-null Fields.
            for (int i = 0; i < fieldArray.Length; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }

        public RowHeaderFieldCancelEventArgs(RowHeader header, RowHeaderField[] fieldArray, int index)
        {
            this.rowHeader = header;
            this.fieldIndex = index;
            this.fields = new RowHeaderFieldInnerCollection();
            for (int i = 0; i < fieldArray.Length; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }

        public int FieldIndex
        {
            get
            {
                return fieldIndex;
            }
            set
            {
                fieldIndex = value;
            }
        }

        public RowHeader RowHeader
        {
            get
            {
                return rowHeader;
            }
        }

        /// <summary>
        /// Shortcut for the first field. It is null when there is no collection (header-only
        /// constructor) or when the collection is empty, such as after an empty array.
        /// </summary>
        public RowHeaderField Field
        {
            get
            {
                if (fields == null)
                {
                    return null;
                }
                if (fields.Count > 0)
                {
                    return fields[0];
                }
                return null;
            }
        }

        public RowHeaderFieldInnerCollection Fields
        {
            get
            {
                return fields;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag turns a second Dispose call into a no-op for the inner collection.
            if (!disposed)
            {
                if (disposing && fields != null)
                {
                    fields.Dispose();
                }
            }

            disposed = true;
        }

        private bool disposed = false;
    }
}
