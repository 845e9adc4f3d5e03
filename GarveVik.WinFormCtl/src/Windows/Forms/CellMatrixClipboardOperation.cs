/*
 * Declares the clipboard operations Cut, Copy and Paste, plus Unknown.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixClipboardOperation
    {
        /// <summary>
        /// Cut has value 0, so an unset or default value is Cut, not Unknown.
        /// </summary>
        Cut, Copy, Paste, Unknown,
    }
}
