/*
 * Internal cell state: highlighted, selected, or Unspecified.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    enum CellState
    {
        HighLighted, Selected, Unspecified
    }
}
