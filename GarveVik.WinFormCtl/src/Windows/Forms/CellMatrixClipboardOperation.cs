namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixClipboardOperation
    {
        /// <summary>
        /// Unknown equals Paste, so a value of Paste cannot be told apart from Unknown.
        /// </summary>
        Cut, Copy, Paste, Unknown = Paste,
    }
}
