namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum BindedControlType
    {
        /// <summary>
        /// Control types bound to form fields; the order differs from CellBindedControlType, so the
        /// two must not be cast into each other.
        /// </summary>
        Button = 0, CheckBox, ComboBox, DateTimePicker, DropButtonTextBox, GroupedRadioButton, NumericTextBox, TextBox, PictureBox,
        /// <summary>
        /// The field is only shown (as text): no editing control opens on it.
        /// </summary>
        Label,
        // 其它叫法: 只显示的标签, 文本框, 复选框
        BackLabel = Label, LabelControl = Label, LabelString = Label, LEFT = Label, None = Label,
        Text = TextBox, EditBox = TextBox, TextBoxEdit = TextBox,
        BackCheckBox = CheckBox, CheckBoxEdit = CheckBox,
    }
}
