/*
 * Carries event data for row-header operations that a handler can cancel through the inherited
 * Cancel flag. The data is a SheetZone, one or more RowHeaderField items and an index. The
 * constructors copy the given fields into a new collection owned by this object, so later changes
 * to the caller's collection do not reach it. Field is a shortcut to the first copied item.
 * Dispose clears that owned collection, so Fields is empty afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 此类用于为行标题相关的可取消操作提供区域和行标题字段数据。
    /// </summary>
    public class SheetRowHeaderCancelEventArgs : System.ComponentModel.CancelEventArgs, IDisposable
    {
        #region Field
        /// <summary>
        /// Internal, so code in the same assembly can assign it; publicly it is read through the
        /// Zone property.
        /// </summary>
        internal SheetZone sheetZone;
        /// <summary>
        /// Stays null after the parameterless constructor or when a null collection is passed.
        /// </summary>
        private RowHeaderFieldInnerCollection fields;
        /// <summary>
        /// Stays 0 unless a constructor taking an index is used or the property is set.
        /// </summary>
        private int fieldIndex;
        private bool disposed = false;
        #endregion
        #region Constructor
        /// <summary>
        /// 初始化 SheetRowHeaderCancelEventArgs。
        /// </summary>
        public SheetRowHeaderCancelEventArgs()
        {
        }
        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderCancelEventArgs 的新实例。。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="field">当前行标题字段。</param>
        public SheetRowHeaderCancelEventArgs(SheetZone zone, RowHeaderField field)
        {
            this.sheetZone = zone;
            this.fields = new RowHeaderFieldInnerCollection();
            // Always yields a one-item collection, even for a null field, in which case Field
            // returns null.
            this.fields.Add(field);
        }

        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderCancelEventArgs 的新实例。。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="field">当前行标题字段。</param>
        /// <param name="index">当前行标题字段的索引。</param>
        public SheetRowHeaderCancelEventArgs(SheetZone zone, RowHeaderField field, int index)
        {
            this.fieldIndex = index;
            this.sheetZone = zone;
            this.fields = new RowHeaderFieldInnerCollection();
            this.fields.Add(field);
        }
        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderCancelEventArgs 的新实例。。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="fieldArray">当前行标题字段的集合。</param>
        public SheetRowHeaderCancelEventArgs(SheetZone zone, RowHeaderFieldInnerCollection fieldArray)
        {
            // A null collection returns before anything is stored, so Zone and Fields are null
            // too.
            if (fieldArray == null) return;
            this.sheetZone = zone;
            this.fields = new RowHeaderFieldInnerCollection();
            // Copies references one by one. For example, a caller's collection of 3 fields gives
            // Fields.Count 3, with Field being the caller's first item.
            for (int i = 0; i < fieldArray.Count; i++)
            {
                this.fields.Add(fieldArray[i]);
            }
        }
        /// <summary>
        /// 用指定的区域初始化 SheetRowHeaderCancelEventArgs 的新实例。。
        /// </summary>
        /// <param name="zone">指定的区域。</param>
        /// <param name="fieldArray">当前行标题字段的集合。</param>
        /// <param name="index">当前行标题字段的索引。</param>
        public SheetRowHeaderCancelEventArgs(SheetZone zone, RowHeaderFieldInnerCollection fieldArray, int index)
        {
            if (fieldArray == null) return;
            // Set after the null check, so with a null collection FieldIndex keeps 0.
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
            // Not checked against Fields.Count; it need not point at Field or at any item.
            set { this.fieldIndex = value; }
        }
        /// <summary>
        /// 当前行标题字段。
        /// </summary>
        public RowHeaderField Field
        {
            get
            {
                // Covers the cases where no collection was created.
                if (this.fields == null)
                {
                    return null;
                }
                else if (this.fields.Count > 0)
                {
                    // Always the first item; FieldIndex does not change which item this returns.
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
            get
            {
                // Returns the owned collection itself (possibly null), so callers see it emptied
                // once this object is disposed.
                return this.fields;
            }
        }
        /// <summary>
        /// 当前区域。
        /// </summary>
        public SheetZone Zone
        {
            get
            {
                return this.sheetZone;
            }
        }
        #endregion
        #region Method
        /// <summary>
        /// 释放由 SheetRowHeaderCancelEventArgs 使用的所有资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The null check covers arguments built without a collection.
                if (disposing && this.fields != null)
                {
                    // Clears only the copied collection; the RowHeaderField objects and the
                    // caller's original collection are untouched.
                    this.fields.Dispose();
                }
            }
            // Later calls skip the cleanup.
            this.disposed = true;
        }
        #endregion
    }
}
