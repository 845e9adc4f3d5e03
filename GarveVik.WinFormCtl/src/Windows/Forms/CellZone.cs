/*
 * Grid and report areas a cell can belong to; GridFixedList and GridDynamicList are aliases of
 * GridFixed and GridDynamic.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum CellZone
    {
        GridDynamic, GridFixed, GridIndex, GridTree, PageFooter, PageHeader, ReportHeader, ReportFooter,
        GridFixedList = GridFixed, GridDynamicList = GridDynamic,
    }
}
