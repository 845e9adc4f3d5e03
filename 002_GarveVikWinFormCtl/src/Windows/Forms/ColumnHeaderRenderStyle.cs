namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderRenderStyle
    {
        Even, Vivid
    }
}
