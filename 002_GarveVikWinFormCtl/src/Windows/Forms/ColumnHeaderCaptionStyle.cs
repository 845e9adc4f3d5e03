namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderCaptionStyle
    {
        AlphabeticalCaption, CustomCaption, IndexicalCaption, None
    }
}
