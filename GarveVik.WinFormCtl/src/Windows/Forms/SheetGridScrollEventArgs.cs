/*
 * Reports a scroll of one grid inside the sheet's layout panel: which grid, by its column and row
 * in the panel, and the index of the first visible column or row it scrolled to.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 为 Sheet 中表格的卷动事件提供数据。
    /// </summary>
    public class SheetGridScrollEventArgs : EventArgs
    {
        internal int layoutPanelColumnIndex;
        internal int layoutPanelRowIndex;
        /// <summary>
        /// Private, unlike the position fields, so only the constructor sets the new scroll value.
        /// </summary>
        private int newValue;

        /// <param name="layoutPanelColumnIndex">表格在布局面板中的列索引。</param>
        /// <param name="layoutPanelRowIndex">表格在布局面板中的行索引。</param>
        /// <param name="newValue">表格最上面或最左面的那个可视列或可视行的索引值。</param>
        public SheetGridScrollEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, int newValue)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.newValue = newValue;
        }

        public int LayoutPanelColumnIndex
        {
            get { return layoutPanelColumnIndex; }
        }
        public int LayoutPanelRowIndex
        {
            get { return layoutPanelRowIndex; }
        }
        /// <summary>
        /// 获取用来指示表格的最上面或最左面的那个可视列或可视行的索引值。
        /// </summary>
        public int NewValue
        {
            get { return newValue; }
        }
    }
}
