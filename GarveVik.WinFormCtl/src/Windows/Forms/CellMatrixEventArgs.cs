using System;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms {
	/// <summary>
	/// The CellMatrixEventArgs class provides data for the events of a CellMatrix instance.
	/// </summary>
	public class CellMatrixEventArgs : EventArgs {
        /// <summary>
        /// The current cell instance that the CellMatrixEventArgs refereces.
        /// </summary>
        internal Cell cell;
        /// <summary>
        /// The cell style instance that the CellMatrixEventArgs refereces.
        /// </summary>
        internal CellStyle cellStyle;
        /// <summary>
        /// The cell matrix instance that the CellMatrixEventArgs refereces.
        /// </summary>
        internal CellMatrix cellMatrix;
        /// <summary>
        /// Indicated the changed cell property.
        /// </summary>
        internal CellProperty cellChangedProperty;
        /// <summary>
        /// Indicated the changed cell style property.
        /// </summary>
        internal CellStyleProperty cellStyleChangedProeprty;

        /// <summary>
        /// Each constructor sets the matrix plus at most one of cell or cellStyle. The one not
        /// given stays null, and an omitted changed-property value keeps its enum default. Handlers
        /// can test Cell and CellStyle for null to tell a cell event from a style event.
        /// </summary>
        public CellMatrixEventArgs(CellMatrix cellMatrix) {
            this.cellMatrix = cellMatrix;
        }

        public CellMatrixEventArgs(CellMatrix cellMatrix, Cell cell) {
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }

        public CellMatrixEventArgs(CellMatrix cellMatrix, Cell cell, CellProperty cellChangedProperty) {
            this.cellMatrix = cellMatrix;
            this.cell = cell;
            this.cellChangedProperty = cellChangedProperty;
        }

        public CellMatrixEventArgs(CellMatrix cellMatrix, CellStyle cellStyle) {
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
        }

        public CellMatrixEventArgs(CellMatrix cellMatrix, CellStyle cellStyle, CellStyleProperty cellStyleChangedProperty) {
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
            // Stored in cellStyleChangedProeprty as spelled. Neither this field nor
            // cellChangedProperty has a public property.
            this.cellStyleChangedProeprty = cellStyleChangedProperty;
        }

        /// <summary>
        /// Gets the CellMatrix instance that the Cell instance belongs to.
        /// </summary>
        public CellMatrix CellMatrix { get { return this.cellMatrix; } }
        /// <summary>
        /// Gets the Cell instance that the CellMatrix instance refereces.
        /// </summary>
        public Cell Cell { get { return this.cell; } }
        /// <summary>
        /// Gets the CellStyle instance that the CellMatrix instance refereces.
        /// </summary>
        public CellStyle CellStyle { get { return this.cellStyle; } }
    }
}
