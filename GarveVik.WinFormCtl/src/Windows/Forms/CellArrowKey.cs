/*
 * Arrow key direction for moving between cells; None when no arrow applies.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellArrowKey
    {
        Left, Right, Up, Down, None,
    }
}
