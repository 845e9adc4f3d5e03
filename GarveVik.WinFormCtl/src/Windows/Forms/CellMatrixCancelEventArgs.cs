/*
 * Carries the data for a cancelable event raised on a cell matrix. It holds the matrix itself plus
 * either a cell or a cell style, and optionally which property of that cell or style is changing.
 * Each constructor fills only its own members, so a cell-based instance leaves the style members
 * at their defaults and a style-based one leaves the cell members at theirs. Handlers can set the
 * inherited Cancel flag, which starts false.
 */
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class CellMatrixCancelEventArgs: CancelEventArgs
    {
        /// <summary>
        /// These fields are internal rather than private, so code in the same assembly can fill or
        /// replace them after construction; the public properties only read them.
        /// </summary>
        internal Cell cell = null;
        internal CellStyle cellStyle = null;
        internal CellMatrix cellMatrix = null;
        internal CellProperty cellChangedProperty;
        internal CellStyleProperty cellStyleChangedProeprty;

        public CellMatrixCancelEventArgs(CellMatrix cellMatrix)
        {
            this.cellMatrix = cellMatrix;
        }

        public CellMatrixCancelEventArgs(CellMatrix cellMatrix, Cell cell)
        {
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }

        public CellMatrixCancelEventArgs(CellMatrix cellMatrix, Cell cell, CellProperty cellChangedProperty)
        {
            this.cellMatrix = cellMatrix;
            this.cell = cell;
            this.cellChangedProperty = cellChangedProperty;
        }

        public CellMatrixCancelEventArgs(CellMatrix cellMatrix, CellStyle cellStyle)
        {
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
        }

        public CellMatrixCancelEventArgs(CellMatrix cellMatrix, CellStyle cellStyle, CellStyleProperty cellStyleChangedProperty)
        {
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
            this.cellStyleChangedProeprty = cellStyleChangedProperty;
        }

        public CellMatrix CellMatrix
        {
            get { return cellMatrix; }
        }

        public Cell Cell
        {
            get { return cell; }
        }

        public CellStyle CellStyle
        {
            get { return cellStyle; }
        }

        public CellProperty CellChangedProperty
        {
            get { return cellChangedProperty; }
        }

        public CellStyleProperty CellStyleChangedProperty
        {
            get { return cellStyleChangedProeprty; }
        }
    }
}
