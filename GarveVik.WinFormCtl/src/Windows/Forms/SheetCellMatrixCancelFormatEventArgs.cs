using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Passed to the sheet's handlers before a cell matrix area is formatted. A handler can cancel,
    /// or clear flags in EditableCellProperty to lock cell settings for this session.
    /// </summary>
    public class SheetCellMatrixCancelFormatEventArgs : CancelEventArgs
    {
        internal SheetZone zone;
        internal CellMatrix cellMatrix;
        internal CellMatrixEditableCellProperty editableCellProperty;

        public SheetCellMatrixCancelFormatEventArgs()
        {
            // Every flag starts as true, so cells stay fully editable unless a handler turns a
            // flag off.
            editableCellProperty = new CellMatrixEditableCellProperty();
        }

        /// <summary>
        /// 表格分区
        /// </summary>
        public SheetZone Zone
        {
            get { return zone; }
        }
        /// <summary>
        /// 要编辑的单元矩阵
        /// </summary>
        public CellMatrix CellMatrix
        {
            get { return cellMatrix; }
        }
        /// <summary>
        /// 单元格被选中时可编辑的属性项
        /// </summary>
        public CellMatrixEditableCellProperty EditableCellProperty
        {
            get { return editableCellProperty; }
        }
    }
}
