namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderFieldZone
    {
        Sheet, GridIndex, GridTree, GridFixedList, GridDynamicList,
        // No field is stored in this zone, so excluding it keeps rows of every zone.
        ColumnHeaderLeftList,
        // The sheet's own column header, above the row headers.
        RowHeader = Sheet,
    }
}
