using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region 当列头标发生改变后提供数据
    /// <summary>
    /// 当列头标发生改变后提供数据。
    /// </summary>
    public class SheetColumnHeaderEventArgs : EventArgs ,IDisposable
    {
        #region 字段
        private ColumnHeaderFieldInnerCollection fields;
        private int fieldIndex;
        #endregion
        #region 构造函数
        /// <summary>
        /// Every constructor except the one taking a collection starts with a fresh collection, so
        /// Fields is never null for them.
        /// </summary>
        public SheetColumnHeaderEventArgs()
        {
            fields = new ColumnHeaderFieldInnerCollection();
            
        }
        public SheetColumnHeaderEventArgs(ColumnHeaderField field)
        {
            fields = new ColumnHeaderFieldInnerCollection();
            fields.Add(field);            
        }
        /// <summary>
        /// The index is set through the property before the collection exists; order does not
        /// matter here.
        /// </summary>
        public SheetColumnHeaderEventArgs(ColumnHeaderField field, int index)
        {
            this.FieldIndex = index;
            fields = new ColumnHeaderFieldInnerCollection();
            fields.Add(field);
            
        }
        /// <summary>
        /// A null array throws on the Length read.
        /// </summary>
        public SheetColumnHeaderEventArgs(ColumnHeaderField[] fieldArray)
        {
            fields = new ColumnHeaderFieldInnerCollection();
            for (int i = 0; i < fieldArray.Length; i++)
            {
                fields.Add(fieldArray[i]);
            }
        }
        /// <summary>
        /// Given a null collection, this returns early and leaves both fields null and FieldIndex
        /// 0. Otherwise the entries are copied into a new collection, so later changes to the
        /// source do not show here.
        /// </summary>
        public SheetColumnHeaderEventArgs(ColumnHeaderFieldInnerCollection fieldArray, int index)
        {
            if (fieldArray == null) return;
            this.fieldIndex = index;
            fields = new ColumnHeaderFieldInnerCollection();
            for (int i = 0; i < fieldArray.Count; i++)
            {
                fields.Add(fieldArray[i]);
            }
        }
        #endregion

        public int FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }
        /// <summary>
        /// The first field, or null when there are none or no collection exists.
        /// </summary>
        public ColumnHeaderField Field
        {
            get
            {
                if (fields == null) return null;
                if (fields.Count > 0)
                {
                    return fields[0];
                }
                return null;
            }
        }
        public ColumnHeaderFieldInnerCollection Fields
        {
            get
            {
                return fields;
            }
        }


        #region IDisposable 接口成员
        //实现IDisposable中的Dispose方法
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        /// <summary>
        /// Disposing these event args disposes their own collection, so handlers should not keep
        /// Fields past the event.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (fields != null)
                    {
                        fields.Dispose();
                    }
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true. 
                // If thread safety is necessary, it must be
                // implemented by the client. 
            }
            disposed = true;
        }
        #endregion
    }
    #endregion
}
