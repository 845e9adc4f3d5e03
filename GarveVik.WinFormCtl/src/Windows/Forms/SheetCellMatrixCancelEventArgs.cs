/*
 * Carries the zone, cell matrix and cell involved in a cancellable sheet action, and a handler
 * sets the inherited Cancel to veto it. The three-argument constructor fills internal fields
 * exposed through read-only properties. The parameterless one leaves them null unless code in the
 * assembly assigns the fields directly.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 表格矩阵取消
    /// </summary>
    public class SheetCellMatrixCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        internal SheetZone zone;
        internal CellMatrix cellMatrix;
        internal Cell cell;

        /// <summary>
        /// 新建一实例对象
        /// </summary>
        public SheetCellMatrixCancelEventArgs()
            : base()
        {
        }
        /// <summary>
        /// 新建一实例对象
        /// </summary>
        public SheetCellMatrixCancelEventArgs(SheetZone zone, CellMatrix cellMatrix,Cell cell)
            : base()
        {
            this.zone = zone;
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }
        /// <summary>
        /// 表格分区
        /// </summary>
        public SheetZone Zone
        {
            get { return zone; }
        }
        /// <summary>
        /// 表格矩阵
        /// </summary>
        public CellMatrix CellMatrix
        {
            get { return cellMatrix; }
        }
        /// <summary>
        /// 单元
        /// </summary>
        public Cell Cell
        {
            get { return cell; }
        }
    }
}
