/*
 * Carries clipboard data and the kind of clipboard operation to handlers of a cancellable event on
 * a cell matrix; a handler can set the inherited Cancel flag for the raiser to read.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class CellMatrixClipboardCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        internal CellMatrixClipboardData clipboardData;
        /// <summary>
        /// Defaults to Paste, so the parameterless and one-argument constructors both report a
        /// paste. The fields are internal, so library code can set them while handlers can only
        /// read them.
        /// </summary>
        internal CellMatrixClipboardOperation clipboardOperation = CellMatrixClipboardOperation.Paste;

        public CellMatrixClipboardCancelEventArgs()
        {
        }
        public CellMatrixClipboardCancelEventArgs(CellMatrixClipboardData clipboardData)
        {
            this.clipboardData = clipboardData;
        }
        public CellMatrixClipboardCancelEventArgs(CellMatrixClipboardData clipboardData,CellMatrixClipboardOperation clipboardOperation)
        {
            this.clipboardData = clipboardData;
            this.clipboardOperation = clipboardOperation;
        }
        public CellMatrixClipboardData ClipboardData
        {
            get { return clipboardData; }
        }
        public CellMatrixClipboardOperation ClipboardOperation
        {
            get { return clipboardOperation; }
        }


    
    }
}
