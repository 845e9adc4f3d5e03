namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellType
    {
        Regular, Advanced,
        /// <summary>
        /// Normal and Simple are other names for Regular, the caption-text-only cell.
        /// </summary>
        Normal = Regular, Simple = Regular,
    }
}
