/*
 * Drawing style for column headers; Flat has the same value as Even.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderRenderStyle
    {
        Even, Vivid,
        // 平面样式:只画字段方框,选中区域以填充块加边框显示
        Flat = Even
    }
}
