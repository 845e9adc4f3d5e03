using System;
using System.ComponentModel;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms {
	/// <summary>
	/// The CellEventArgs class provides data for the cell events.
	/// </summary>
	public class CellEventArgs : CancelEventArgs, IDisposable {
        /// <summary>
        /// Exposed through R1C1. Nothing in this class assigns it, so it stays null unless the code
        /// raising the event sets it.
        /// </summary>
        internal string r1C1;
        /// <summary>
        /// The name of the selected cell instance.
        /// </summary>
        internal string cellName;
        /// <summary>
        /// The action of the selected cell operation.
        /// </summary>
        internal CellAction action;
        /// <summary>
        /// The changed property of the cell that the CellEventArgs referenced.
        /// </summary>
        internal CellProperty changedProperty;
        /// <summary>
        /// The selected cell.
        /// </summary>
        internal Cell selectedCell;
        /// <summary>
        /// 选择单元格前选择的单元格
        /// </summary>
        internal Cell previousSelectedCell;
        /// <summary>
        /// Only the parameterless constructor creates these collections. The (cellName, cell)
        /// constructor leaves them null, so the matching properties can return null, and Dispose
        /// checks each one first.
        /// </summary>
        internal ReadOnlyCellCollection newCells;
        internal ReadOnlyCellCollection sourceCells;
        internal CellStyleCollection sourceCellStyles;
        internal ReadOnlyCellCollection targetCells;
        internal CellStyleCollection targetCellStyles;
        internal CellMatrix cellMatrix;

        /// <summary>
        /// The constructor of the CellEventArgs class.
        /// </summary>
        public CellEventArgs() {
            // Handlers reading NewCells, SourceCells, TargetCells and the style collections get
            // empty collections from this constructor, not null.
            this.action = CellAction.None;
            this.changedProperty = CellProperty.None;
            this.sourceCells = new ReadOnlyCellCollection();
            this.sourceCellStyles = new CellStyleCollection();
            this.newCells = new ReadOnlyCellCollection();
            this.targetCells = new ReadOnlyCellCollection();
            this.targetCellStyles = new CellStyleCollection();
        }

        /// <summary>
        /// The constructor of the CellEventArgs class.
        /// </summary>
        /// <param name="cellName">The name of the selected cell</param>
        /// <param name="cell">The selected cell</param>
        public CellEventArgs(string cellName, Cell cell) {
            // This form sets only the name and the cell. Action and ChangedProperty keep their
            // enum default values, and every collection stays null.
            this.cellName = cellName;
            this.selectedCell = cell;
        }

        /// <summary>
        /// Gets the action of the operation of the selected cell.
        /// </summary>
        public CellAction Action {
            get {
                return this.action;
            }
        }

        /// <summary>
        /// Gets the changed property of the cell instance that the CellEventArgs referenced.
        /// </summary>
        public CellProperty ChangedProperty {
            get {
                return this.changedProperty;
            }
        }

        /// <summary>
        /// Gets the selected cell instance.
        /// </summary>
        public Cell SelectedCell {
            get {
                return this.selectedCell;
            }
        }

		/// <summary>
		/// 选择单元格前选择的单元格
		/// </summary>
		public Cell PreviousSelectedCell {
			get {
				return previousSelectedCell;
			}
		}

        /// <summary>
        /// Gets the CellMatrix instance to which the cell belongs.
        /// </summary>
        internal CellMatrix CellMatrix {
            get {
                return cellMatrix;
            }
        }

        /// <summary>
        /// Gets the name of the selected cell.
        /// </summary>
        public string CellName {
            get {
                return this.cellName;
            }
        }

		/// <summary>
		/// 获取名称或公式，如果为公式则为R1C1格式公式
		/// </summary>
		public string R1C1 {
			get {
				return r1C1;
			}
		}

        /// <summary>
        /// Gets the cells that were added.
        /// </summary>
        public ReadOnlyCellCollection NewCells {
            // Returns the live collection, not a copy. It is emptied when this instance is
            // disposed.
            get {
                return newCells;
            }
        }

        /// <summary>
        /// Gets the source cells that are referenced in a copying operation.
        /// </summary>
        public ReadOnlyCellCollection SourceCells {
            get {
                return sourceCells;
            }
        }

        /// <summary>
        /// Gets the source cell styles that are referenced in a copying operation.
        /// </summary>
        public CellStyleCollection SourceCellStyles {
            get {
                return sourceCellStyles;
            }
        }

        /// <summary>
        /// Gets the target cells that are referenced in a copying operation.
        /// </summary>
        public ReadOnlyCellCollection TargetCells {
            get {
                return targetCells;
            }
        }

        /// <summary>
        /// Gets the target cell styles that are referenced in a copying operation.
        /// </summary>
        public CellStyleCollection TargetCellStyles {
            get {
                return targetCellStyles;
            }
        }
        #region IDisposable Members
        private bool disposed;
        /// <summary>
        /// Overloaded. Call Dispose method to dispose the resources associated with the CellEventArgs instance.
        /// </summary>
        public void Dispose() {
            Dispose(true);
			GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the selected-cell references and disposes the owned collections. cellMatrix,
        /// cellName and r1C1 are left as they are.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    // Dispose managed resources.
                    selectedCell = null;
					previousSelectedCell = null;
                    // Disposing a ReadOnlyCellCollection clears its list, so a handler that kept
                    // NewCells, SourceCells or TargetCells sees them empty afterwards.
                    if (newCells != null) newCells.Dispose();
                    if (sourceCellStyles != null) sourceCellStyles.Dispose();
                    if (sourceCells != null) sourceCells.Dispose();
                    if (targetCells != null) targetCells.Dispose();
                    if (targetCellStyles != null) targetCellStyles.Dispose();
                }

                // Release unmanaged resources. If disposing
                // equals false, the method has been called by
                // the runtime from inside the finalizer and you
                // should not reference (access) other managed
                // objects, as they already have been garbage
                // collected.
            }
            // Set outside the check, so a second Dispose call does nothing.
            this.disposed = true;
        }

        #endregion
    }
}
