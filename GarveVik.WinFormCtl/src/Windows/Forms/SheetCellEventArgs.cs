/*
 * Event data for changes in a sheet's cell area. Each constructor sets the zone plus the one or
 * two items its overload names, such as a cell with its changed property, a style, a region, a
 * node or an R1C1 reference. Every other field keeps its default, so a handler reads only the
 * properties that the raising event fills. The properties are read-only, while the internal fields
 * let code in the same assembly set more after construction.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 提供（包含）表格单元格区域上的单元格、单元格样式、区域或节点发生事件时需要的数据的事件信息
    /// </summary>
    public class SheetCellEventArgs : EventArgs
    {
        internal Cell cell;
        internal CellStyle cellStyle;
        internal CellZone cellZone;
        internal CellMatrixRegion region;
        internal Node node;
        internal string r1C1;
        internal CellProperty cellChangedProperty;
        internal CellStyleProperty cellStyleChangedProperty;

        //==========================================================
        public SheetCellEventArgs()
        {
            // Empty.
        }
        /// <summary>
        /// Only the zone is set; Cell, CellStyle, Region and Node stay null.
        /// </summary>
        public SheetCellEventArgs(CellZone cellZone)
        {
            this.cellZone = cellZone;
        }
        public SheetCellEventArgs(CellZone cellZone, Cell cell)
        {
            this.cellZone = cellZone;
            this.cell = cell;
        }
        public SheetCellEventArgs(CellZone cellZone, CellMatrixRegion region)
        {
            this.cellZone = cellZone;
            this.region = region;
        }
        public SheetCellEventArgs(CellZone cellZone, Cell cell, CellProperty cellChangedProperty)
        {
            this.cellZone = cellZone;
            this.cell = cell;
            this.cellChangedProperty = cellChangedProperty;
        }
        /// <summary>
        /// r1C1 is stored as given; nothing here checks its format.
        /// </summary>
        public SheetCellEventArgs(CellZone cellZone, Cell cell, string r1C1)
        {
            this.cellZone = cellZone;
            this.cell = cell;
            this.r1C1 = r1C1;
        }
        public SheetCellEventArgs(CellZone cellZone, CellStyle cellStyle)
        {
            this.cellZone = cellZone;
            this.cellStyle = cellStyle;
        }
        public SheetCellEventArgs(CellZone cellZone, CellStyle cellStyle, CellStyleProperty cellStyleChangedProperty)
        {
            this.cellZone = cellZone;
            this.cellStyle = cellStyle;
            this.cellStyleChangedProperty = cellStyleChangedProperty;
        }
        /// <summary>
        /// Used for node events; Cell and CellStyle stay null, and both changed-property fields
        /// keep their default values.
        /// </summary>
        public SheetCellEventArgs(CellZone cellZone, Node node)
        {
            this.cellZone = cellZone;
            this.node = node;
        }

        //==========================================================
        public CellZone Zone
        {
            get { return this.cellZone; }
        }
        public Cell Cell
        {
            get { return this.cell; }
        }
        public CellProperty CellChangedProperty
        {
            get { return this.cellChangedProperty; }
        }
        public CellStyle CellStyle
        {
            get { return this.cellStyle; }
        }
        public CellStyleProperty CellStyleChangedProperty
        {
            get { return this.cellStyleChangedProperty; }
        }
        public Node Node
        {
            get { return this.node; }
        }
        public string R1C1
        {
            get { return this.r1C1; }
        }
        public CellMatrixRegion Region
        {
            get { return this.region; }
        }
    }
}
