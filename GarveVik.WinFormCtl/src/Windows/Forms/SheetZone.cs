/*
 * Areas of a sheet, from headers and footers to the grid matrix.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum SheetZone
    {
        ColumnHeader, GridMatrix, PageFooter, PageHeader, ReportFooter, ReportHeader, RowHeader, 
    }
}
