/*
 * How many context menu items are enabled: none, only cut/copy/paste, or all.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ContextMenuItemEnabled
    {
        None, CutCopyPasteOnly, All
    }
}
