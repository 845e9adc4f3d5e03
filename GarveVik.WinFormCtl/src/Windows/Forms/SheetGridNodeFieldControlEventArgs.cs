using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Passed before a grid of the sheet shows the editing control of a node field. Setting Cancel
    /// keeps the control hidden.
    /// </summary>
    public class SheetGridNodeFieldControlEventArgs : CancelEventArgs
    {
        internal int layoutPanelColumnIndex;
        internal int layoutPanelRowIndex;
        internal Node node;

        public SheetGridNodeFieldControlEventArgs(int layoutPanelColumnIndex, int layoutPanelRowIndex, Node node)
        {
            this.layoutPanelColumnIndex = layoutPanelColumnIndex;
            this.layoutPanelRowIndex = layoutPanelRowIndex;
            this.node = node;
        }

        public int LayoutPanelColumnIndex
        {
            get { return layoutPanelColumnIndex; }
        }
        public int LayoutPanelRowIndex
        {
            get { return layoutPanelRowIndex; }
        }
        public Node Node
        {
            get { return node; }
        }
    }
}
