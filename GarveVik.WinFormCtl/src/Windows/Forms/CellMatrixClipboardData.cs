using System;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms {
	/// <summary>
	/// Describes one cut, copy or paste on a CellMatrix. It holds the source region as top-left and
	/// bottom-right indices, the paste anchor, and the copied cells and styles as jagged arrays. A
	/// new instance reports Paste and an Unknown region type until the raiser fills the fields.
	/// </summary>
	public class CellMatrixClipboardData : IDisposable{
        /// <summary>
        /// The CellMatrix instance that triggered the CellMatrixClipboardCutCopy event or performs paste operation.
        /// </summary>
        internal CellMatrix cellMatrix;
        /// <summary>
        /// The selected operation in the ClipboardEventArgs instance.
        /// </summary>
        internal CellMatrixClipboardOperation operation = CellMatrixClipboardOperation.Paste;
        /// <summary>
        /// The selected region in the ClipboardEventArgs instance.
        /// </summary>
        internal CellMatrixSelectedRegionType selectedRegionType = CellMatrixSelectedRegionType.Unknown;
        /// <summary>
        /// The topleft column index in selectied cell matrix region.
        /// </summary>
        internal int cutCopyTopLeftColumnIndex;
        /// <summary>
        /// The topleft row index in selectied cell matrix region.
        /// </summary>
        internal int cutCopyTopLeftRowIndex;
        /// <summary>
        /// The bottomright column index in selectied cell matrix region.
        /// </summary>
        internal int cutCopyBottomRightColumnIndex;
        /// <summary>
        /// The bottomright row index in selectied cell matrix region.
        /// </summary>
        internal int cutCopyBottomRightRowIndex;
        /// <summary>
        /// The topleft column index in pasted region.
        /// </summary>
        internal int pasteTopLeftColumnIndex;
        /// <summary>
        /// The topleft row index in pasted region.
        /// </summary>
        internal int pasteTopLeftRowIndex;
        /// <summary>
        /// The fields to cut or copy.
        /// </summary>
        internal Cell[][] cellArray;
        /// <summary>
        /// The fields style to cut or copy.
        /// </summary>
        internal CellStyle[][] cellStyleArray;
        /// <summary>
        /// The constructor of the CellMatrixClipboardData class.
        /// </summary>
        public CellMatrixClipboardData() {
	    }
        /// <summary>
        /// The destructor of the CellMatrixClipboardData class.
        /// </summary>
        ~CellMatrixClipboardData() {
            // The finalizer path touches no managed fields. With nothing unmanaged held, it only
            // marks the instance disposed.
            Dispose(false);
        }
		/// <summary>
		/// The CellMatrix instance that triggered the CellMatrixClipboardCutCopy event or performs paste operation.
		/// </summary>
		public CellMatrix CellMatrix {
			get {
				return this.cellMatrix;
			}
		}

		/// <summary>
		/// The column index of the field in the botton-right of the region.
		/// </summary>
		public int BottomRightColumnFieldIndex {
			// These four region properties return the cut/copy indices; the paste anchor is
			// exposed separately. All indices default to 0, so an unset region reads as the single
			// field at row 0, column 0.
			get {
				return this.cutCopyBottomRightColumnIndex;
			}
		}

		/// <summary>
		/// The row index of the field in the botton-right of the region.
		/// </summary>
		public int BottomRightRowFieldIndex {
			get {
				return this.cutCopyBottomRightRowIndex;
			}
		}

		/// <summary>
		/// The column index of the field in the top-left of the region.
		/// </summary>
		public int TopLeftColumnFieldIndex {
			get {
				return this.cutCopyTopLeftColumnIndex;
			}
		}

		/// <summary>
		/// The row index of the field in the top-left of the region.
		/// </summary>
		public int TopLeftRowFieldIndex {
			get {
				return this.cutCopyTopLeftRowIndex;
			}
		}

		/// <summary>
		/// Gets the operation cutting or copying the clipboard.
		/// </summary>
		public CellMatrixClipboardOperation Operation {
			get {
				return this.operation;
			}
		}

		/// <summary>
		/// Gets the copy or cut region type.
		/// </summary>
		public CellMatrixSelectedRegionType SelectedRegionType {
			get {
				return this.selectedRegionType;
			}
		}

		/// <summary>
		/// Gets the column index of the paste target field in the top left of paste area.
		/// </summary>
		public int PasteTopLeftColumnFieldIndex {
			get {
				return this.pasteTopLeftColumnIndex;
			}
		}

		/// <summary>
		/// Gets the row index of the paste target field in the top left of paste area.
		/// </summary>
		public int PasteTopLeftRowFieldIndex {
			get {
				return this.pasteTopLeftRowIndex;
			}
		}
		#region IDisposable Members
		private bool disposed;
        /// <summary>
        /// Overloaded. Call Dispose method to dispose the resources associated with the CellMatrixClipboardData instance.
        /// </summary>
        public void Dispose() {
            Dispose(true);
			// Removes this instance from the finalization queue, since the finalizer would only
			// repeat what was done here.
			GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the references to the matrix and the copied arrays so they are no longer reachable
        /// through this object. The arrays themselves are not altered.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    // Dispose managed resources.
                    this.cellMatrix = null;
                    this.cellArray = null;
                    this.cellStyleArray = null;
                }

                // Release unmanaged resources. If disposing
                // equals false, the method has been called by
                // the runtime from inside the finalizer and you
                // should not reference (access) other managed
                // objects, as they already have been garbage
                // collected.
            }
            // Set outside the check, so repeated Dispose calls, or the finalizer after Dispose, do
            // nothing.
            this.disposed = true;
        }

		#endregion

	}
}
