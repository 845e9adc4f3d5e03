/*
 * Cell border thickness levels, from None (0) up to UltraWide (3).
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellBorderWidth
    {
        None, Normal, Wide, UltraWide,
    }
}
