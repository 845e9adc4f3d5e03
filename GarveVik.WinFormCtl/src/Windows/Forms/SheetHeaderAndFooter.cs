namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// The sheet's areas that have a row header, from top to bottom. The values index the sheet's
    /// per-area arrays, so their order is the order in which the areas are stacked and scrolled.
    /// </summary>
    internal enum SheetHeaderAndFooter
    {
        ReportHeader, PageHeader, GridLayoutPanel, PageFooter, ReportFooter,
    }
}
