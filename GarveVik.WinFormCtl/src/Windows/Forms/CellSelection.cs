/*
 * Shape of a cell selection: single or multiple columns and rows.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellSelection
    {
        SingleColumnSingleRow, SingleColumnMultiRow, SingleRowMultiColumn, MultiColumnMultiRow,
    }
}
