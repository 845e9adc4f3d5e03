namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellType
    {
        Regular, Advanced,
    }
}
