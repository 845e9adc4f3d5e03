/*
 * Sort direction of a column, Unspecified when it is unsorted.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum SortState
    {
        Ascending, Descending, Unspecified,
    }
}
