/*
 * Describes a rectangular cell selection by four header fields: left and right column, top and
 * bottom row. The range can be set from field IDs resolved through the column and row header
 * collections, from field objects, from another range, or from a matrix region's indices.
 * SetCellRangeByID and both SetCellRange overloads raise BeforePropertyChange, replace all four
 * fields, then raise PropertyChanged. The constructors and CopyTo assign the fields without
 * raising either event. The ID and Index properties read through the stored fields on each access
 * and report 0 and -1 when a field is unset.
 */
using System;
using GarveVik.WinFormCtl.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 选择单元格区间
    /// </summary>
    public class CellRange : IDisposable
    {
        #region - 事件 -
        //事件
        internal EventHandler BeforePropertyChange;
        /// <summary>
        /// These are delegate fields, not events, so code in the assembly can assign or clear them
        /// directly. Each raise site null-checks before invoking.
        /// </summary>
        internal EventHandler PropertyChanged;
        #endregion

        #region - 变量 -
        /// <summary>
        /// The two collections are kept only so SetCellRangeByID can resolve IDs into field
        /// objects.
        /// </summary>
        private ColumnHeaderFieldCollection columnHeaderFields;
        private RowHeaderFieldCollection rowHeaderFields;
        /// <summary>
        /// The four edge fields are object references, so the range shares the field objects with
        /// the collections.
        /// </summary>
        private ColumnHeaderField leftColumnHeaderField;
        private ColumnHeaderField rightColumnHeaderField;
        private RowHeaderField topRowHeaderField;
        private RowHeaderField bottomRowHeaderField;
        private bool disposed;
        #endregion

        #region - 构造函数 -

        /// <summary>
        /// CellRange的构造函数1
        /// </summary>
        public CellRange(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields)
        {
            // A null collection makes the constructor return early. This leaves every field null,
            // so the ID properties read 0 and the Index properties read -1.
            if (columnHeaderFields == null)
            {
                return;
            }
            if (rowHeaderFields == null)
            {
                return;
            }
            this.columnHeaderFields = columnHeaderFields;
            this.rowHeaderFields = rowHeaderFields;
        }

        /// <summary>
        /// CellRange的构造函数2
        /// </summary>
        internal CellRange(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields,
            int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            if (columnHeaderFields == null)
            {
                return;
            }
            if (rowHeaderFields == null)
            {
                return;
            }
            this.columnHeaderFields = columnHeaderFields;
            this.rowHeaderFields = rowHeaderFields;
            // No handler can be attached to a range still under construction, so this call fires
            // no events here.
            this.SetCellRangeByID(leftColumnID, rightColumnID, topRowID, bottomRowID);
        }

        /// <summary>
        /// CellRange的构造函数3
        /// </summary>
        public CellRange(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields,
            ColumnHeaderField leftField, ColumnHeaderField rightField, RowHeaderField topField, RowHeaderField bottomField)
        {
            if (columnHeaderFields == null)
            {
                return;
            }
            if (rowHeaderFields == null)
            {
                return;
            }
            this.columnHeaderFields = columnHeaderFields;
            this.rowHeaderFields = rowHeaderFields;
            leftColumnHeaderField = leftField;
            rightColumnHeaderField = rightField;
            topRowHeaderField = topField;
            bottomRowHeaderField = bottomField;
        }

        /// <summary>
        /// CellRange的构造函数4
        /// </summary>
        public CellRange(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, CellMatrixRegion region)
        {
            if (columnHeaderFields == null)
            {
                return;
            }
            if (rowHeaderFields == null)
            {
                return;
            }
            if (region == null)
            {
                return;
            }
            this.columnHeaderFields = columnHeaderFields;
            this.rowHeaderFields = rowHeaderFields;
            // Converts the region's index-based bounds into field references by indexing each
            // collection once per edge.
            leftColumnHeaderField = columnHeaderFields[region.LeftColumnIndex];
            rightColumnHeaderField = columnHeaderFields[region.RightColumnIndex];
            topRowHeaderField = rowHeaderFields[region.TopRowIndex];
            bottomRowHeaderField = rowHeaderFields[region.BottomRowIndex];
        }

        /// <summary>
        /// Calls Dispose(false), which clears nothing and only marks the object as disposed.
        /// </summary>
        ~CellRange()
        {
            Dispose(false);
        }

        #endregion

        #region - 属性 -
        //-- 内部属性 ----------------------------------------------------------
        internal ColumnHeaderField LeftColumnHeaderField
        {
            get { return leftColumnHeaderField; }
        }
        internal ColumnHeaderField RightColumnHeaderField
        {
            get { return rightColumnHeaderField; }
        }
        internal RowHeaderField TopRowHeaderField
        {
            get { return topRowHeaderField; }
        }
        internal RowHeaderField BottomRowHeaderField
        {
            get { return bottomRowHeaderField; }
        }
        //-------------------------------------------------------------------------------
        //-- ColumnIndex和RowIndex属性 ----------------------------------------------------------
        public int LeftColumnID
        {
            get
            {
                // An unset edge yields ID 0. The matching Index property yields -1 for the same
                // case, which is the value that cannot be mistaken for a real position.
                if (leftColumnHeaderField != null)
                {
                    return leftColumnHeaderField.ID;
                }
                else
                {
                    return 0;
                }
            }
        }
        public int LeftColumnIndex
        {
            get
            {
                if (leftColumnHeaderField != null)
                {
                    // The index is read from the field at each call rather than stored in the
                    // range.
                    return leftColumnHeaderField.Index;
                }
                else
                {
                    return -1;
                }
            }
        }
        public int RightColumnID
        {
            get
            {
                if (rightColumnHeaderField != null)
                {
                    return rightColumnHeaderField.ID;
                }
                else
                {
                    return 0;
                }
            }
        }
        public int RightColumnIndex
        {
            get
            {
                if (rightColumnHeaderField != null)
                {
                    return rightColumnHeaderField.Index;
                }
                else
                {
                    return -1;
                }
            }
        }
        public int TopRowID
        {
            get
            {
                if (topRowHeaderField != null)
                {
                    return topRowHeaderField.ID;
                }
                else
                {
                    return 0;
                }
            }
        }
        public int TopRowIndex
        {
            get
            {
                if (topRowHeaderField != null)
                {
                    return topRowHeaderField.Index;
                }
                else
                {
                    return -1;
                }
            }
        }
        public int BottomRowID
        {
            get
            {
                if (bottomRowHeaderField != null)
                {
                    return bottomRowHeaderField.ID;
                }
                else
                {
                    return 0;
                }
            }
        }
        public int BottomRowIndex
        {
            get
            {
                if (bottomRowHeaderField != null)
                {
                    return bottomRowHeaderField.Index;
                }
                else
                {
                    return -1;
                }
            }
        }
        //-------------------------------------------------------------------------------
        #endregion

        #region - 方法 -
        //-- CopyTo方法 ----------------------------------------------------------

        /// <summary>
        /// 设定一个新CellRange对象，使其属性值与当前CellRange对象的属性值相同
        /// </summary>
        public void CopyTo(CellRange range)
        {
            // Copies only the four edge references. The target keeps its own collections and
            // handlers, and no events are raised on it.
            range.leftColumnHeaderField = leftColumnHeaderField;
            range.rightColumnHeaderField = rightColumnHeaderField;
            range.topRowHeaderField = topRowHeaderField;
            range.bottomRowHeaderField = bottomRowHeaderField;
        }

        //-------------------------------------------------------------------------------
        //-- SetCellRange方法 ----------------------------------------------------------

        /// <summary>
        /// 根据给定的列ID和行ID来设定单元格矩阵区域
        /// </summary>
        internal void SetCellRangeByID(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            if (BeforePropertyChange != null)
            {
                // Raised before any field changes, so handlers can still read the old bounds.
                BeforePropertyChange(this, new EventArgs());
            }
            // Each ID is resolved independently, so the left and right edges can come back in
            // either order. The range does not normalize them.
            leftColumnHeaderField = columnHeaderFields.GetFieldByID(leftColumnID);
            rightColumnHeaderField = columnHeaderFields.GetFieldByID(rightColumnID);
            topRowHeaderField = rowHeaderFields.GetFieldByID(topRowID);
            bottomRowHeaderField = rowHeaderFields.GetFieldByID(bottomRowID);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 根据给定的字段来设定单元格矩阵区域
        /// </summary>
        public void SetCellRange(ColumnHeaderField leftField, ColumnHeaderField rightField, RowHeaderField topField, RowHeaderField bottomField)
        {
            if (BeforePropertyChange != null)
            {
                BeforePropertyChange(this, new EventArgs());
            }
            // All four fields are replaced together, with no check that left precedes right or
            // that top precedes bottom.
            leftColumnHeaderField = leftField;
            rightColumnHeaderField = rightField;
            topRowHeaderField = topField;
            bottomRowHeaderField = bottomField;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 根据给定的CellRange对象来设定单元格矩阵区域
        /// </summary>
        public void SetCellRange(CellRange sourceRange)
        {
            // Like the other SetCellRange overload, this one raises both events around the assignments.
            if (BeforePropertyChange != null)
            {
                BeforePropertyChange(this, new EventArgs());
            }
            // After this, both ranges point to the same field objects.
            leftColumnHeaderField = sourceRange.leftColumnHeaderField;
            rightColumnHeaderField = sourceRange.rightColumnHeaderField;
            topRowHeaderField = sourceRange.topRowHeaderField;
            bottomRowHeaderField = sourceRange.bottomRowHeaderField;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new EventArgs());
            }
        }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            this.Dispose(true);
            //告诉CLR:该对象自己已经清理完列，不要再清理它了:由GC自动调用析构函数:该对象自己已经清理完类，不要再清理它了
            //注意：应该将该方法放到Dispose方法中的最后一行，表示该对象已经释放，不必等GC自动调用析构函数。
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls harmless. Only the explicit Dispose path, with
        /// disposing true, drops references.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    //-- 将字段重新归零 ----------------------------------------------------------
                    rowHeaderFields = null;
                    columnHeaderFields = null;

                    topRowHeaderField = null;
                    bottomRowHeaderField = null;
                    leftColumnHeaderField = null;
                    rightColumnHeaderField = null;

                    // Clearing the delegates releases references to subscribers, so a disposed
                    // range no longer keeps handler targets alive.
                    BeforePropertyChange = null;
                    PropertyChanged = null;
                    //-------------------------------------------------------------------------------                    
                }
            }
            this.disposed = true;
        }
        #endregion
    }
}
