namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderWidthAdjustStyle
    {
        FixToSpecifiedWidth, FixToTotalFieldWidth, Free, LessEqualToSpecifiedWidth,
        // 伸缩字段使列首宽度等于最大宽度(MaximumWidth)
        AdjustToMaximumWidth = FixToSpecifiedWidth
    }
}
