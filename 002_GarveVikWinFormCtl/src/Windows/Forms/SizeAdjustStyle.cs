namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum SizeAdjustStyle
    {
        Absolute, Percentage,
    }
}
