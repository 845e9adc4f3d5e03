/*
 * Report and page zones for the Tab key, with Finished as the last value (4).
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum TabKeyPressedZone
    {
        ReportHeader, PageHeader, PageFooter, ReportFooter, Finished
    }
}
