/*
 * Describes a rectangular block of cells by its top-left and bottom-right column and row indexes,
 * and raises RegionChanged whenever one of the four Set methods changes an edge. The constructors
 * assign edges without raising the event, so listeners hear only later edits. The index getters
 * and the R1C1 properties just read the stored values. Each setter stores its value as given,
 * without comparing it to the opposite edge.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class CellMatrixRegion
    {
        /// <summary>
        /// With the parameterless constructor all four edges start at -1, so every index getter
        /// returns -1 until that edge is set.
        /// </summary>
        int topLeftColumnIndex = -1;
        int topLeftRowIndex = -1;
        int bottomRightColumnIndex = -1;
        int bottomRightRowIndex = -1;

        public event EventHandler RegionChanged;



        public CellMatrixRegion()
        {

        }



        /// <summary>
        /// Builds a one-cell region: both corners point at the same cell, so (3, 5) gives left =
        /// right = 3 and top = bottom = 5.
        /// </summary>
        public CellMatrixRegion(int topLeftColumnIndex, int topLeftRowIndex)
        {
            this.topLeftColumnIndex = topLeftColumnIndex;
            this.topLeftRowIndex = topLeftRowIndex;
            this.bottomRightColumnIndex = topLeftColumnIndex;
            this.bottomRightRowIndex = topLeftRowIndex;
        }



        public CellMatrixRegion(int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            this.topLeftColumnIndex = topLeftColumnIndex;
            this.topLeftRowIndex = topLeftRowIndex;
            this.bottomRightColumnIndex = bottomRightColumnIndex;
            this.bottomRightRowIndex = bottomRightRowIndex;
        }



        /// <summary>
        /// The text comes from Fundamental.GetCellR1C1, which is given the column first and then
        /// the row.
        /// </summary>
        public string TopLeftR1C1
        {
            get
            {
                return Fundamental.GetCellR1C1(topLeftColumnIndex, topLeftRowIndex);
            }
        }



        public string BottomRightR1C1
        {
            get
            {
                return Fundamental.GetCellR1C1(bottomRightColumnIndex, bottomRightRowIndex);
            }
        }



        public void SetLeftColumnIndex(int leftColumnIndex)
        {
            // The field is assigned before the event fires, so setting the same value again does
            // nothing, and a handler that re-sets this edge to that value does not trigger the
            // event again.
            if (this.topLeftColumnIndex != leftColumnIndex)
            {
                this.topLeftColumnIndex = leftColumnIndex;
                if (RegionChanged != null)
                {
                    RegionChanged(this, EventArgs.Empty);
                }
            }
        }



        public void SetRightColumnIndex(int rightColumnIndex)
        {
            if (this.bottomRightColumnIndex != rightColumnIndex)
            {
                this.bottomRightColumnIndex = rightColumnIndex;
                if (RegionChanged != null)
                {
                    RegionChanged(this, EventArgs.Empty);
                }
            }
        }



        public void SetTopRowIndex(int topRowIndex)
        {
            if (this.topLeftRowIndex != topRowIndex)
            {
                this.topLeftRowIndex = topRowIndex;
                if (RegionChanged != null)
                {
                    RegionChanged(this, EventArgs.Empty);
                }
            }
        }



        public void SetBottomRowIndex(int bottomRowIndex)
        {
            if (this.bottomRightRowIndex != bottomRowIndex)
            {
                this.bottomRightRowIndex = bottomRowIndex;
                if (RegionChanged != null)
                {
                    RegionChanged(this, EventArgs.Empty);
                }
            }
        }



        public int LeftColumnIndex
        {
            get { return this.topLeftColumnIndex; }
        }



        public int RightColumnIndex
        {
            get { return this.bottomRightColumnIndex; }
        }



        public int TopRowIndex
        {
            get { return this.topLeftRowIndex; }
        }



        public int BottomRowIndex
        {
            get { return this.bottomRightRowIndex; }
        }
    }
}
