/*
 * Grid print layouts; Portrait has the same value as Standard.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum GridPrintingStyle
    {
        Payroll, Standard,
        // 纵向的普通报表
        Portrait = Standard,
    }
}
