namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderContextMenuStyle
    {
        Predefined, ColumnHeaderManager
    }
}
