/*
 * Part of the cell matrix a selection covers; Unknown when none applies.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixSelectedRegionType
    {
        EntireCellMatrix, EntireColumn, EntireRow, SelectedColumnRow, Unknown,
    }
}
