/*
 * Carries the data for a non-cancelable event about row header fields: the header, the affected
 * fields and an index. It matches the cancelable row header field args member for member, but
 * derives from EventArgs, so it has no Cancel flag. Fields is null for the header-only
 * constructor. Otherwise it is a fresh collection holding the given fields in order, and Dispose
 * releases it.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class RowHeaderFieldEventArgs : EventArgs
        , IDisposable
    {
        private RowHeader rowHeader = null;
        private RowHeaderFieldInnerCollection fields = null;
        /// <summary>
        /// Stays 0 unless an index-taking constructor or the setter changes it, so 0 does not tell
        /// "index 0" apart from "no index given".
        /// </summary>
        private int fieldIndex = 0;

        public RowHeaderFieldEventArgs(RowHeader header)
        {
            rowHeader = header;
        }

        public RowHeaderFieldEventArgs(RowHeader header, RowHeaderField field)
        {
            this.rowHeader = header;
            this.fields = new RowHeaderFieldInnerCollection();
            this.fields.Add(field);
        }

        public RowHeaderFieldEventArgs(RowHeader header, RowHeaderField field, int index)
        {
            this.rowHeader = header;
            this.fieldIndex = index;
            this.fields = new RowHeaderFieldInnerCollection();
            this.fields.Add(field);
        }

        public RowHeaderFieldEventArgs(RowHeader header, RowHeaderField[] fieldArray)
        {
            this.rowHeader = header;
            this.fields = new RowHeaderFieldInnerCollection();
            // Copies each element in array order, so Fields[0] and Field both refer to
            // fieldArray[0]. A null array throws when Length is read.
            for (int i = 0; i < fieldArray.Length; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }

        public RowHeaderFieldEventArgs(RowHeader header, RowHeaderField[] fieldArray, int index)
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
        /// Returns null rather than throwing when there are no fields, either because Fields was
        /// never created or because it is empty.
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

        /// <summary>
        /// Only managed cleanup happens here: when disposing is true the inner collection is
        /// disposed. The flag set at the end keeps repeat calls from disposing it again.
        /// </summary>
        private void Dispose(bool disposing)
        {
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
