namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderWidthAdjustStyle
    {
        FixToSpecifiedWidth, FixToTotalFieldWidth, Free, LessEqualToSpecifiedWidth
    }
}
