namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixStyle
    {
        BindedControlDisabled, BindedControlEnabled,
    }
}
