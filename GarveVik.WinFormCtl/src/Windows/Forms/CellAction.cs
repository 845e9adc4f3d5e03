/*
 * Clipboard and edit operations on cells, with None meaning no action.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellAction
    {
        Copy, Cut, Delete, None, Paste, Select,
    }
}
