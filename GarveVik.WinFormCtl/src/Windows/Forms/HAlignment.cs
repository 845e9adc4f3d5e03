/*
 * Horizontal alignment: left, middle or right.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum HAlignment
    {
        Left, Middle, Right,
    }
}
