namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderFieldZone
    {
        Sheet, GridIndex, GridTree, GridFixedList, GridDynamicList,
    }
}
