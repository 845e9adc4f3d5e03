/*
 * Says whether a sheet is adding a new record or modifying one.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum SheetAction
    {
        AddNew, Modify,
    }
}
