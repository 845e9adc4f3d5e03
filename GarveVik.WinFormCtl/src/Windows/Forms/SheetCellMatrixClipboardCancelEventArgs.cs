/*
 * Carries the data for a cancelable clipboard action on a sheet's cell matrix: the zone it
 * concerns, the clipboard payload and the kind of operation. Members not given to a constructor
 * keep their field defaults.
 */
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class SheetCellMatrixClipboardCancelEventArgs : CancelEventArgs
    {
        internal CellMatrixClipboardData clipboardData = null;
        /// <summary>
        /// These are the defaults used when a constructor leaves values out. The parameterless
        /// constructor gives ReportHeader, Paste and null data, and the two-argument one still
        /// reports Paste.
        /// </summary>
        internal SheetZone zone = SheetZone.ReportHeader;
        internal CellMatrixClipboardOperation clipboardOperation = CellMatrixClipboardOperation.Paste;

        public SheetCellMatrixClipboardCancelEventArgs()
            : base()
        {
        }

        public SheetCellMatrixClipboardCancelEventArgs(SheetZone zone, CellMatrixClipboardData clipboardData)
        {
            this.zone = zone;
            this.clipboardData = clipboardData;
        }

        public SheetCellMatrixClipboardCancelEventArgs(SheetZone zone, CellMatrixClipboardData clipboardData, CellMatrixClipboardOperation clipboardOperation)
        {
            this.zone = zone;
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

        public SheetZone Zone
        {
            get { return zone; }
        }
    }
}
