namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum SizeAdjustStyle
    {
        Absolute, Percentage,
        // Other names of Absolute: the fixed widths the fields are given.
        None = Absolute, Normal = Absolute, Fixed = Absolute,
    }
}
