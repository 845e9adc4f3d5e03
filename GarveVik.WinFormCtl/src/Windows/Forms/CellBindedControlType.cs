/*
 * Control kinds a cell can host; the numbering differs from BindedControlType, so convert by name,
 * not by value.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellBindedControlType
    {
        CheckBox = 0, ComboBox, DropButtonTextBox, DateTimePicker, NumericTextBox, GroupedRadioButton, PictureBox, TextBox, Button, Unspecified,
    }
}
