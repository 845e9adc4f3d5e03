/*
 * Event data for a cancelable drag-move in a CellMatrix: a handler reads the matrix, cells and
 * destination region and sets Cancel to stop the move. Cells and DestinationRegion are read-only
 * to outside code; their internal fields are filled within the assembly and stay null with the
 * constructors shown.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class CellMatrixCancelDragMoveEventArgs : CancelEventArgs
    {
        internal CellMatrix cellMatrix;
        internal ReadOnlyCellCollection cells;
        internal CellMatrixRegion destRegion;

        //==========================================================
        public CellMatrixCancelDragMoveEventArgs()
        {
        }
        public CellMatrixCancelDragMoveEventArgs(CellMatrix cellMatrix)
        {
            this.cellMatrix = cellMatrix;
        }

        //==========================================================
        public CellMatrix CellMatrix
        {
            get { return this.cellMatrix; }
            set { this.cellMatrix = value; }
        }
        public ReadOnlyCellCollection Cells
        {
            get { return this.cells; }
        }
        public CellMatrixRegion DestinationRegion
        {
            get { return this.destRegion; }
        }
    }
}
