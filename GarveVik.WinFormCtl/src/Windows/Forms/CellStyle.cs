/*
 * A cell style bundles a border set, a format set and the cell range they apply to. It relays
 * changes in any of them to the owning CellMatrix through DoCellStylePropertyChanged, tagged
 * Border, Format or Range. Each constructor subscribes to the border and format change events and,
 * when a range exists, to the range's before-change and changed events. Before a range changes,
 * the current range is handed to a separate previous-range object, so PreviousRange still
 * describes the old bounds when the matrix is notified. Changes are forwarded only while the
 * internal CellMatrix property is set, and Dispose detaches the range handlers and disposes each
 * non-null part.
 */
using System;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms {
    public class CellStyle : IDisposable {
        #region 属性
        /// <summary>
        /// No constructor assigns this. The change handlers read the field each time they fire, so
        /// assigning it later turns forwarding on, and assigning null turns it off again.
        /// </summary>
        internal CellMatrix CellMatrix {
            get {
                return cellMatrix;
            }
            set {
                cellMatrix = value;
            }
        }
        /// <summary>
        /// 该样式的边框属性集
        /// </summary>
        public CellBorder Border {
            get {
                return border;
            }
        }
        /// <summary>
        /// 该样式的格式属性集
        /// </summary>
        public CellFormat Format {
            get {
                return format;
            }
        }
        /// <summary>
        /// 该样式引用的范围
        /// </summary>
        public CellRange Range {
            get {
                return range;
            }
        }
        /// <summary>
        /// 该样式以前引用的范围
        /// </summary>
        internal CellRange PreviousRange {
            get {
                return previousRange;
            }
        }
        #endregion

        #region 成员变量
        private CellBorder border;
        private CellFormat format;
        private CellRange range;
        private CellRange previousRange;
        private CellMatrix cellMatrix;
        /// <summary>
        /// Set by the first Dispose call; later calls skip the cleanup.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public CellStyle() {
            border = new CellBorder();
            format = new CellFormat();
            // cellMatrix is still null here because nothing has assigned it yet, so the ranges
            // are created only when a matrix is available.
            if (cellMatrix != null) {
                range = new CellRange(cellMatrix.BindedColumn.Fields, cellMatrix.BindedRow.Fields);
                // 必需重新实例化前一引用范围
                previousRange = new CellRange(cellMatrix.BindedColumn.Fields, cellMatrix.BindedRow.Fields);
            }

            // Border and format handlers are wired even without a matrix; they raise nothing until
            // CellMatrix is assigned.
            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);
            // Range handlers are attached only when the ranges were built; otherwise Range and
            // PreviousRange stay null.
            if (range != null) {
                range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
                range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
            }
        }
        [Obsolete("该方法已经废弃，请尝试使用其它重载方法")]
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public CellStyle(int leftColumnID, int rightColumnID, int topRowID, int bottomRowID) {
            border = new CellBorder();
            format = new CellFormat();
            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);

            // The ranges are built from the owning matrix's bound column and row fields. Without
            // an assigned matrix neither range is created, and a warning message box is shown
            // instead, leaving Range null.
            if (cellMatrix != null) {
                range = new CellRange(cellMatrix.BindedColumn.Fields, cellMatrix.BindedRow.Fields, leftColumnID, rightColumnID, topRowID, bottomRowID);
                // 最后必需重新实例化前一引用范围，否则有可能会发生范围溢出错误
                previousRange = new CellRange(cellMatrix.BindedColumn.Fields, cellMatrix.BindedRow.Fields, leftColumnID, rightColumnID, topRowID, bottomRowID);

                range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
                range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
            } else {
                System.Windows.Forms.MessageBox.Show("创建 CellStyle 对象的实例时发生错误：无法创建 CellRange，请尝试使用其它重载方法！", "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            
        }
        /// <summary>
        /// 初始化类的新实例（设计时用）
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        public CellStyle(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields) {
            border = new CellBorder();
            format = new CellFormat();
            // Range and previous range get identical arguments but are two distinct objects.
            // Updating the previous one later therefore never alters the current one, which a
            // shared reference would.
            range = new CellRange(columnHeaderFields, rowHeaderFields);
            // 必需重新实例化前一引用范围
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields);

            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);
            range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
            range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        /// <param name="leftColumnID">范围的左列标识</param>
        /// <param name="rightColumnID">范围的右列标识</param>
        /// <param name="topRowID">范围的顶行标识</param>
        /// <param name="bottomRowID">范围的底行标识</param>
        public CellStyle(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, int leftColumnID, int rightColumnID, int topRowID, int bottomRowID) {
            border = new CellBorder();
            format = new CellFormat();
            range = new CellRange(columnHeaderFields, rowHeaderFields, leftColumnID, rightColumnID, topRowID, bottomRowID);
            // 最后必需重新实例化前一引用范围，否则有可能会发生范围溢出错误
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, leftColumnID, rightColumnID, topRowID, bottomRowID);
            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);
            range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
            range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public CellStyle(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, CellMatrixRegion region) {
            border = new CellBorder();
            format = new CellFormat();
            // Same construction as the bounds-based overloads, with the bounds taken from a
            // CellMatrixRegion.
            range = new CellRange(columnHeaderFields, rowHeaderFields, region);
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, region);
            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);
            range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
            range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
        }
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnHeaderFields">列头字段集</param>
        /// <param name="rowHeaderFields">行头字段集</param>
        /// <param name="leftField">左列头字段</param>
        /// <param name="rightField">右顶头字段</param>
        /// <param name="topField">顶行头字段</param>
        /// <param name="bottomField">底行头字段</param>
        public CellStyle(ColumnHeaderFieldCollection columnHeaderFields, RowHeaderFieldCollection rowHeaderFields, ColumnHeaderField leftField, ColumnHeaderField rightField, RowHeaderField topField, RowHeaderField bottomField) {
            border = new CellBorder();
            format = new CellFormat();
            // Bounds are given as header field objects rather than numeric IDs; the two CellRange
            // objects again get identical arguments.
            range = new CellRange(columnHeaderFields, rowHeaderFields, leftField, rightField, topField, bottomField);
            // 最后必需重新实例化前一引用范围，否则有可能会发生范围溢出错误
            previousRange = new CellRange(columnHeaderFields, rowHeaderFields, leftField, rightField, topField, bottomField);
            border.PropertyChanged += new System.EventHandler(this.BorderProperty_Changed);
            format.PropertyChanged += new System.EventHandler(this.FormatProperty_Changed);
            range.BeforePropertyChange += new EventHandler(this.RangeProperty_BeforeChange);
            range.PropertyChanged += new EventHandler(this.RangeProperty_Changed);
        }
        #endregion

        #region 方法
        #region 私有事件处理函数
        /// <summary>
        /// 边框属性改变时引发
        /// </summary>
        private void BorderProperty_Changed(object sender, EventArgs e) {
            // Skipped while the style is not attached to a matrix, so edits made before attachment
            // raise nothing.
            if (cellMatrix != null) {
                cellMatrix.DoCellStylePropertyChanged(this, CellStyleProperty.Border);
            }
        }
        /// <summary>
        /// 格式属性改变时引发
        /// </summary>
        private void FormatProperty_Changed(object sender, EventArgs e) {
            if (cellMatrix != null) {
                cellMatrix.DoCellStylePropertyChanged(this, CellStyleProperty.Format);
            }
        }
        /// <summary>
        /// 范围属性改变之前引发
        /// </summary>
        private void RangeProperty_BeforeChange(object sender, EventArgs e) {
            // Runs before the range is modified. It passes the range to previousRange.SetCellRange
            // while the range still has its old bounds.
            previousRange.SetCellRange(range);
        }
        /// <summary>
        /// 范围属性改变后引发
        /// </summary>
        private void RangeProperty_Changed(object sender, EventArgs e) {
            // Runs after the before-change handler has updated previousRange, so the matrix
            // receives a style whose Range and PreviousRange hold the new and old bounds.
            if (cellMatrix != null) {
                cellMatrix.DoCellStylePropertyChanged(this, CellStyleProperty.Range);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 释放由此类使用的所有资源
        /// </summary>
        public void Dispose() {
            // Runs the managed cleanup, then suppresses finalization because the finalizer has
            // nothing left to release.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Dispose Method
        /// <summary>
        /// 释放资源，非托管代码按照本构造函数提供的方式释放
        /// </summary>
        private void Dispose(bool disposing) {
            // The guard makes repeated Dispose calls do no further work.
            if (!this.disposed) {
                if (disposing) {
                    // Clearing the matrix first stops any change raised during teardown from being
                    // forwarded.
                    cellMatrix = null;
                    if (range != null) {
                        // Handlers are removed before disposing so the range holds no delegate
                        // back to this style. Removing with a new delegate instance works because
                        // delegates compare by target and method.
                        range.BeforePropertyChange -= new EventHandler(this.RangeProperty_BeforeChange);
                        range.PropertyChanged -= new EventHandler(this.RangeProperty_Changed);

                        range.Dispose();
                        range = null;
                    }
                    if (previousRange != null) {
                        previousRange.BeforePropertyChange -= new EventHandler(this.RangeProperty_BeforeChange);
                        previousRange.PropertyChanged -= new EventHandler(this.RangeProperty_Changed);

                        previousRange.Dispose();
                        previousRange = null;
                    }
                    // Border and format keep their subscriptions to this style's handlers; they
                    // are only disposed and released.
                    if (border != null) {
                        border.Dispose();
                        border = null;
                    }

                    if (format != null) {
                        format.Dispose();
                        format = null;
                    }
                }
            }
            // Set even when reached from the finalizer, where disposing is false and nothing is
            // released.
            disposed = true;
        }

        /// <summary>
        /// 释放由此类使用的所有资源
        /// </summary>
        ~CellStyle() {
            // Passes false, so only the flag is set and the owned parts are not touched during
            // finalization.
            Dispose(false);
        }
        #endregion
    }
}
