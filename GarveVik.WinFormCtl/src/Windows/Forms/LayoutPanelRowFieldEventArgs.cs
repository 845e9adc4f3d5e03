/*
 * Event data naming a layout panel row field and, optionally, its index.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class LayoutPanelRowFieldEventArgs : EventArgs
    {
        internal LayoutPanelRowField field;
        internal int fieldIndex;
        /// <summary>
        /// This constructor leaves FieldIndex at 0, which cannot be told apart from a real index of
        /// 0.
        /// </summary>
        public LayoutPanelRowFieldEventArgs(LayoutPanelRowField field)
        {
            this.field = field;
        }
        public LayoutPanelRowFieldEventArgs(LayoutPanelRowField  field, int index)
        {
            this.field = field ;
            this.fieldIndex = index;
        }
        public LayoutPanelRowField Field
        {
            get { return field; }
        }
        public int FieldIndex
        {
            get { return fieldIndex; }
        }
    }
}
