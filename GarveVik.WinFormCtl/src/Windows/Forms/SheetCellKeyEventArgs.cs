/*
 * Keyboard event data for a sheet's cell area, mirroring the members of KeyEventArgs. The
 * constructor sets only the zone. The key and modifier fields are internal, so code in the same
 * assembly fills them after construction, and until then they read false, Keys.None or 0.
 */
using System;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 提供（包含）表格单元格区域上发生键盘事件时需要的数据的事件信息
    /// </summary>
    public class SheetCellKeyEventArgs : EventArgs
    {
        internal bool alt;
        internal bool control;
        /// <summary>
        /// Handled is the only member a handler can write, so the raising code can read it back
        /// after the handlers run.
        /// </summary>
        internal bool handled;
        internal Keys keyCode;
        internal Keys keyData;
        internal int keyValue;
        internal Keys modifiers;
        internal bool shift;
        internal CellZone cellZone;
        //==========================================================
        public SheetCellKeyEventArgs(CellZone cellZone)
        {
            this.cellZone = cellZone;
        }
        //==========================================================
        public bool Alt
        {
            get { return this.alt; }
        }
        public bool Control
        {
            get { return this.control; }
        }
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }
        public Keys KeyCode
        {
            get { return this.keyCode; }
        }
        public Keys KeyData
        {
            get { return this.keyData; }
        }
        public int KeyValue
        {
            get { return this.keyValue; }
        }
        public Keys Modifiers
        {
            get { return this.modifiers; }
        }
        public bool Shift
        {
            get { return this.shift; }
        }
        public CellZone Zone
        {
            get { return this.cellZone; }
        }
    }
}
