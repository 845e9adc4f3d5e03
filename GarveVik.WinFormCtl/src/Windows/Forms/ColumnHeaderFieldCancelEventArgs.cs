using System;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 与 <see cref="ColumnHeaderField"/> 中某个可取消的事件相关的数据
    /// </summary>
    public class ColumnHeaderFieldCancelEventArgs : System.ComponentModel.CancelEventArgs, IDisposable
    {
        private ColumnHeader columnHeader;
        private ColumnHeaderFieldInnerCollection fields;
        private int fieldIndex;

        /// <summary>
        /// 创建 <see cref="ColumnHeaderFieldCancelEventArgs"/> 的新实例,如果执行操作的属性和索引不明确该构造器将设置向相应值
        /// </summary>
        public ColumnHeaderFieldCancelEventArgs(ColumnHeader header)
        {
            // Even when no field is given the inner collection exists, so Fields is never null and
            // Field returns null.
            fields = new ColumnHeaderFieldInnerCollection();
            columnHeader = header;
        }

        /// <summary>
        /// 创建 <see cref="ColumnHeaderFieldCancelEventArgs"/> 的新实例
        /// </summary>
        public ColumnHeaderFieldCancelEventArgs(ColumnHeader header, ColumnHeaderField field)
        {
            fields = new ColumnHeaderFieldInnerCollection();
            columnHeader = header;
            this.fields.Add(field);
        }

        /// <summary>
        /// 创建 <see cref="ColumnHeaderFieldCancelEventArgs"/> 的新实例
        /// </summary>
        public ColumnHeaderFieldCancelEventArgs(ColumnHeader header, ColumnHeaderField field, int index)
        {
            // Only the constructors taking an index set FieldIndex; the others leave it at 0.
            columnHeader = header;
            this.fieldIndex = index;
            fields = new ColumnHeaderFieldInnerCollection();
            this.fields.Add(field);
        }

        /// <summary>
        /// 创建 <see cref="ColumnHeaderFieldCancelEventArgs"/> 的新实例
        /// </summary>
        public ColumnHeaderFieldCancelEventArgs(ColumnHeader header, ColumnHeaderField[] fieldArray)
        {
            columnHeader = header;
            fields = new ColumnHeaderFieldInnerCollection();
            // Every element is copied, including nulls and items the caller will later skip, so
            // Fields reflects the requested range rather than what was accepted.
            for (int i = 0; i < fieldArray.Length; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }

        /// <summary>
        /// 创建 <see cref="ColumnHeaderFieldCancelEventArgs"/> 的新实例
        /// </summary>
        public ColumnHeaderFieldCancelEventArgs(ColumnHeader header, ColumnHeaderField[] fieldArray, int index)
        {
            columnHeader = header;
            fieldIndex = index;
            fields = new ColumnHeaderFieldInnerCollection();
            for (int i = 0; i < fieldArray.Length; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }

        /// <summary>
        ///  获得或设置 要执行操作的列头属性的索引 
        /// </summary>
        public int FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        /// <summary>
        /// 获得 该事件所发生的列头
        /// </summary>
        public ColumnHeader ColumnHeader
        {
            get { return columnHeader; }
        }


        /// <summary>
        /// 获得 要执行操作的列头属性
        /// </summary>
        public ColumnHeaderField Field
        {
            get
            {
                if(fields == null)
                {
                    return null;
                }
                if (fields.Count > 0)
                {
                    // Field is the first entry of Fields, which for a range is the first array
                    // element.
                    return fields[0];
                }
                return null;
            }
        }

        /// <summary>
        /// 如果要执行的操作作用于多个列头属性则指定此属性，例如可指定添加的列头属性范围
        /// </summary>
        public ColumnHeaderFieldInnerCollection Fields
        {
            get { return fields; }
        }

        #region IDisposable 成员
        private bool disposed = false;

        /// <summary>
        /// 清理资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    columnHeader = null;
                    // Disposing the args disposes the inner field collection, so handlers must not
                    // keep Fields after the args are disposed.
                    this.fields.Dispose();
                }
            }
            disposed = true;
        }
        #endregion
    }
}
