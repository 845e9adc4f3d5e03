/*
 * Vertical alignment: top, middle or bottom.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum VerticalAlignment
    {
        Top, Middle, Bottom,
    }
}
