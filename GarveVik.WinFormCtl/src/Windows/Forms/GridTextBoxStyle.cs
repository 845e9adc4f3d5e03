/*
 * When a grid text box shows its button or its drop-down grid.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum GridTextBoxStyle
    {
        /// <summary>
        /// Values run from 0 to 3, and many names below share them (Button and Red both equal 1),
        /// so a switch needs one name per value; ShowDropDownGridWhenFocused has no alias.
        /// </summary>
        Normal, ShowButtonWhenFocused, ShowDropDownGridWhenButtonClicked, ShowDropDownGridWhenFocused,
        // 普通文本框,从不显示按钮
        ShowButtonNever = Normal,
        // 不显示按钮的文本框
        Default = Normal, None = Normal, Label = Normal, filter = Normal, Lowercase = Normal, SingleLine = Normal, TextBox = Normal, UseFieldSetting = Normal,
        // 得到焦点时显示按钮, 单击按钮触发ButtonClick(选择框)
        Button = ShowButtonWhenFocused, Red = ShowButtonWhenFocused, Text = ShowButtonWhenFocused,
        // 单击按钮下拉
        DropDownButton = ShowDropDownGridWhenButtonClicked, DropDownList = ShowDropDownGridWhenButtonClicked,
    }
}
