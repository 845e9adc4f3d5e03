/*
 * Tells whether cells show their usual view or only their formulas.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellMatrixViewStyle
    {
        Default, FormulaOnly,
    }
}
