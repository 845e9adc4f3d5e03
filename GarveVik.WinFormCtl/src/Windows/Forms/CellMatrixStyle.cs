namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixStyle
    {
        BindedControlDisabled, BindedControlEnabled,
        /// <summary>
        /// Other names for BindedControlDisabled, the plain style in which cells are edited in the
        /// floating text box as in a spreadsheet.
        /// </summary>
        Normal = BindedControlDisabled, Default = BindedControlDisabled, COM = BindedControlDisabled,
        FloatingOnly = BindedControlDisabled, StyledExcel = BindedControlDisabled, NormalFrame = BindedControlDisabled,
    }
}
