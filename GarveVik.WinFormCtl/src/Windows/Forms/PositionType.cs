/*
 * Compass side, such as the edge of a region that is meant.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum PositionType
    {
        East, North, South, West,
    }
}
