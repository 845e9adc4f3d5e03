namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum GridTextBoxStyle
    {
        Normal, ShowButtonWhenFocused, ShowDropDownGridWhenButtonClicked, ShowDropDownGridWhenFocused,
    }
}
