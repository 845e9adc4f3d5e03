/*
 * Event data that pairs a CellMatrixClipboardData value with a CellMatrixClipboardOperation. The
 * constructors fix both values and the properties expose them read-only, but code in the same
 * assembly can still set the internal fields.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System;

    public class CellMatrixClipboardEventArgs : EventArgs
    {
        internal CellMatrixClipboardData clipboardData;
        /// <summary>
        /// Paste is the operation whenever a constructor that takes no operation is used.
        /// </summary>
        internal CellMatrixClipboardOperation clipboardOperation =
            CellMatrixClipboardOperation.Paste;

        /// <summary>
        /// Leaves ClipboardData null.
        /// </summary>
        public CellMatrixClipboardEventArgs()
        {
            
        }

        public CellMatrixClipboardEventArgs(
            CellMatrixClipboardData clipboardData)
        {
            this.clipboardData = clipboardData;
        }

        public CellMatrixClipboardEventArgs(
            CellMatrixClipboardData clipboardData,
            CellMatrixClipboardOperation clipboardOperation)
        {
            this.clipboardData = clipboardData;
            this.clipboardOperation = clipboardOperation;
        }

        public CellMatrixClipboardData ClipboardData
        {
            get
            {
                return (clipboardData);
            }
        }

        public CellMatrixClipboardOperation ClipboardOperation
        {
            get
            {
                return (clipboardOperation);
            }
        }
    }
}
