using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 此类用于为行标题相关的操作提供区域和行标题字段数据。
    /// </summary>
    public class SheetRowHeaderEventArgs : EventArgs, IDisposable
    {
        #region Field
        internal SheetZone sheetZone;
        private RowHeaderFieldInnerCollection fields;
        private int fieldIndex;
        private bool disposed = false;
        #endregion
        #region Constructor
        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderEventArgs 的新实例。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="field">当前行标题字段。</param>
        /// <param name="index">当前行标题字段的索引。</param>
        public SheetRowHeaderEventArgs(SheetZone zone, RowHeaderField field, int index)
        {
            this.fieldIndex = index;
            this.sheetZone = zone;
            // These event args own their collection, so disposing them empties only this
            // collection.
            this.fields = new RowHeaderFieldInnerCollection();
            this.fields.Add(field);
        }
        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderEventArgs 的新实例。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="fieldArray">当前行标题字段的集合。</param>
        /// <param name="index">当前行标题字段的索引。</param>
        public SheetRowHeaderEventArgs(SheetZone zone, RowHeaderFieldInnerCollection fieldArray, int index)
        {
            if (fieldArray == null) return;
            this.fieldIndex = index;
            this.sheetZone = zone;
            this.fields = new RowHeaderFieldInnerCollection();
            for (int i = 0; i < fieldArray.Count; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }
        #endregion
        #region Propertys
        /// <summary>
        /// 当前行标题字段的索引
        /// </summary>
        public int FieldIndex
        {
            get { return fieldIndex; }
        }
        /// <summary>
        /// 当前行标题字段。
        /// </summary>
        public RowHeaderField Field
        {
            get
            {
                if (this.fields != null && this.fields.Count > 0)
                {
                    return this.fields[0];
                }
                return null;
            }
        }
        /// <summary>
        /// 当前行头字段的集合
        /// </summary>
        public RowHeaderFieldInnerCollection Fields
        {
            get { return this.fields; }
        }
        /// <summary>
        /// 当前区域。
        /// </summary>
        public SheetZone Zone
        {
            get { return this.sheetZone; }
        }
        #endregion
        #region Method
        /// <summary>
        /// 释放由 SheetRowHeaderEventArgs 使用的所有资源。
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed && this.fields != null)
            {
                this.fields.Dispose();
            }
            this.disposed = true;
        }
        #endregion
    }
}
