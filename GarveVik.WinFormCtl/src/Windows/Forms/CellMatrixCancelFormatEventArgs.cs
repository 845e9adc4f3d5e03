/*
 * Event data for a cancelable format-editing event on a cell matrix. It carries the matrix being
 * edited and a set of per-item edit permissions that handlers can switch off, alongside the
 * inherited Cancel flag. Both constructors give the permission set every item allowed.
 */
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms {
    public class CellMatrixCancelFormatEventArgs : CancelEventArgs {
        #region Field
        internal CellMatrix cellMatrix;
        internal CellMatrixEditableCellProperty editableCellProperty;
        #endregion

        #region 构造
        /// <summary>
        /// Leaves CellMatrix null; only the permission set is created.
        /// </summary>
        public CellMatrixCancelFormatEventArgs() {
            editableCellProperty = new CellMatrixEditableCellProperty();
        }
        public CellMatrixCancelFormatEventArgs(CellMatrix cellMatrix) {
            this.cellMatrix = cellMatrix;
            editableCellProperty = new CellMatrixEditableCellProperty();
        }
        #endregion

        #region Property
        /// <summary>
        /// 要编辑的单元矩阵
        /// </summary>
        public CellMatrix CellMatrix {
            get { return cellMatrix; }
        }
        /// <summary>
        /// 单元格被选中时可编辑的属性项
        /// </summary>
        public CellMatrixEditableCellProperty EditableCellProperty {
            get { return editableCellProperty; }
        }
        #endregion
    }
}
