/*
 * Grid and report areas a row header field can belong to.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum RowHeaderFieldZone
    {
        GridHeader, GridLayoutPanel, GridView, PageFooter, PageHeader, ReportFooter, ReportHeader,
    }
}
