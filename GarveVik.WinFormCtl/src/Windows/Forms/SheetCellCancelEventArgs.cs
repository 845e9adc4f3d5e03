/*
 * Carries the cell zone of a cancellable sheet operation; the zone is fixed by the constructor and
 * read through Zone, while Cancel comes from CancelEventArgs.
 */
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 提供表格单元格区域上可取消的操作需要的数据的事件信息
    /// </summary>
    public class SheetCellCancelEventArgs : CancelEventArgs
    {
        internal CellZone cellZone;

        public SheetCellCancelEventArgs(CellZone cellZone)
        {
            this.cellZone = cellZone;
        }

        /// <summary>
        /// 发生操作的单元格区域
        /// </summary>
        public CellZone Zone
        {
            get { return this.cellZone; }
        }
    }
}
