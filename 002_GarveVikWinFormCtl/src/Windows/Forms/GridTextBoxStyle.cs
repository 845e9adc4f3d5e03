namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum GridTextBoxStyle
    {
        Normal, ShowButtonWhenFocused, ShowDropDownGridWhenButtonClicked, ShowDropDownGridWhenFocused,
        // 普通文本框,从不显示按钮
        ShowButtonNever = Normal,
    }
}
