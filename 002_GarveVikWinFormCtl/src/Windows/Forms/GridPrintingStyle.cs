namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum GridPrintingStyle
    {
        Payroll, Standard,
    }
}
