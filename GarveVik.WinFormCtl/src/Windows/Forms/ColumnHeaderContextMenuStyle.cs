/*
 * Selects the column header context menu: Predefined (0) or ColumnHeaderManager (1).
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderContextMenuStyle
    {
        Predefined, ColumnHeaderManager,
        // 缺省样式即预定义的“追加”、“列宽”菜单
        Default = Predefined
    }
}
