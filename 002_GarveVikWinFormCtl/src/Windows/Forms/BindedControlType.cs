namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum BindedControlType
    {
        /// <summary>
        /// Control types bound to form fields; the order differs from CellBindedControlType, so the
        /// two must not be cast into each other.
        /// </summary>
        Button = 0, CheckBox, ComboBox, DateTimePicker, DropButtonTextBox, GroupedRadioButton, NumericTextBox, TextBox, PictureBox,
    }
}
