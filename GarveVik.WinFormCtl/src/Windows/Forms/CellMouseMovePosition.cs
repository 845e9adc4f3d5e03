/*
 * Where the pointer is relative to the selected region: one of its four sides, inside it, or
 * Indeterminate.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMouseMovePosition
    {
        EastOfSelectedRegionDragInfluenced, NorthOfSelectedRegionDragInfluenced, SouthOfSelectedRegionDragInfluenced, WestOfSelectedRegionDragInfluenced, WithinSelectedRegionDragInfluenced, Indeterminate,
    }
}
