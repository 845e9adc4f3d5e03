/*
 * Rules for a column header's width; all aliases fall on four values, e.g. Auto, Default and
 * FitTextContent all equal FixToTotalFieldWidth (1).
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderWidthAdjustStyle
    {
        FixToSpecifiedWidth, FixToTotalFieldWidth, Free, LessEqualToSpecifiedWidth,
        // 伸缩字段使列首宽度等于最大宽度(MaximumWidth)
        AdjustToMaximumWidth = FixToSpecifiedWidth,
        // 缺省(Grid的默认值)及自动: 列首宽度等于字段总宽度
        Default = FixToTotalFieldWidth, Auto = FixToTotalFieldWidth, FitTextContent = FixToTotalFieldWidth,
        // 不调整
        None = Free, Manual = Free,
        /// <summary>
        /// Fixed and AdjustToMaximumWidth both equal FixToSpecifiedWidth (0), so the two compare
        /// equal.
        /// </summary>
        Fixed = FixToSpecifiedWidth,
    }
}
