/*
 * Tells which kind of cell line is meant: horizontal, vertical or diagonal.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellLineLocation
    {
        Horizontal, Vertical, Diagonal,
    }
}
