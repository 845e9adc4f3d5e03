/*
 * How column captions are labelled; Text, Block, Delete and Hierarchy all have the same value as
 * CustomCaption.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderCaptionStyle
    {
        AlphabeticalCaption, CustomCaption, IndexicalCaption, None,
        // 显示字段的Text
        Text = CustomCaption, Block = CustomCaption, Delete = CustomCaption, Hierarchy = CustomCaption,
    }
}
