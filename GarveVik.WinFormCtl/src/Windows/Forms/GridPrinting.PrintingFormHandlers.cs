/*
 * Shows and fills the grid-printing settings dialog and prints the previewed document on request.
 * The settings-button handler creates the dialog through PrintingSettingsForm_Initialize when
 * there is none or the old one is disposed. It then copies printingSettings and the custom-paper
 * DataSet rows into its controls and shows it modally. The print-button handler limits the print
 * dialog to pages 1 through queriedPageSettings.VerticalPages. It then moves the chosen paper
 * size, page range, copies and orientation onto printDocument and prints it. The initializer sets
 * the dialog's starting control states and attaches all of its event handlers.
 */
namespace GarveVik.WinFormCtl.Windows.Forms;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

#region public partial class GridPrinting : IDisposable
/// <summary>
/// GridPrinting Component
/// </summary>
public partial class GridPrinting : IDisposable
{
    #region private void PrintingForm_btnPrintingSettings_Click(object sender, System.EventArgs e) 
    /// <summary>
    /// Fills every control of the settings dialog from the current printingSettings and the
    /// custom-paper table before showing it. Controls tied to the saved-settings row are only
    /// loaded when that table has at least one row.
    /// </summary>
    private void PrintingForm_btnPrintingSettings_Click(object sender, System.EventArgs e)
    {
        #region if (this.printingSettingsForm == null) 
        // A disposed form's controls can't be used again, so both the null case and the disposed
        // case build a fresh dialog with its handlers attached.
        if (printingSettingsForm == null)
        {
            PrintingSettingsForm_Initialize();
        }
        #endregion
        #region else if (this.printingSettingsForm.IsDisposed)
        else if (printingSettingsForm.IsDisposed)
        {
            PrintingSettingsForm_Initialize();
        }
        #endregion
        // Reset to the first location on every open. When a saved-settings row exists, the stored
        // PageNumberLocation below replaces it.
        printingSettingsForm.cmbGridPageNumberLocation.SelectedIndex = 0;

        // Each font box gets "face,size,style". The FontStyle value is used as the array index, so
        // Bold gives index 1 and Bold|Italic gives index 3; fontStyleArray needs an entry for
        // every value that can occur.
        printingSettingsForm.txtReportHeaderFont.Text = printingSettings.ReportHeaderFontFace + "," +
            printingSettings.ReportHeaderFontSize + "," + fontStyleArray[(int)printingSettings.ReportHeaderFontStyle];

        printingSettingsForm.txtPageHeaderFont.Text = printingSettings.PageHeaderFontFace + "," +
            printingSettings.PageHeaderFontSize + "," + fontStyleArray[(int)printingSettings.PageHeaderFontStyle];

        printingSettingsForm.txtGridHeaderFont.Text = printingSettings.GridHeaderFontFace + "," +
            printingSettings.GridHeaderFontSize + "," + fontStyleArray[(int)printingSettings.GridHeaderFontStyle];

        printingSettingsForm.txtGridDataFont.Text = printingSettings.GridDataFontFace + "," +
            printingSettings.GridDataFontSize + "," + fontStyleArray[(int)printingSettings.GridDataFontStyle];

        printingSettingsForm.txtPageFooterFont.Text = printingSettings.PageFooterFontFace + "," +
            printingSettings.PageFooterFontSize + "," + fontStyleArray[(int)printingSettings.PageFooterFontStyle];

        // Heights are kept in printingSettings in centi-inch units and shown converted to
        // millimetres, rounded to two decimals (for example 6.3512 shows as 6.35).
        printingSettingsForm.txtReportHeaderRowHeight.Text = Math.Round(Fundamental.CentiinchToMillimeter(
            printingSettings.ReportHeaderRowHeight), 2).ToString();
        printingSettingsForm.txtPageHeaderRowHeight.Text = Math.Round(Fundamental.CentiinchToMillimeter(
            printingSettings.PageHeaderRowHeight), 2).ToString();
        printingSettingsForm.txtGridHeaderRowHeight.Text = Math.Round(Fundamental.CentiinchToMillimeter(
            printingSettings.GridHeaderRowHeight), 2).ToString();
        printingSettingsForm.txtGridDataRowHeight.Text = Math.Round(Fundamental.CentiinchToMillimeter(
            printingSettings.GridDataRowHeight), 2).ToString();
        printingSettingsForm.txtPageFooterRowHeight.Text = Math.Round(Fundamental.CentiinchToMillimeter(
            printingSettings.PageFooterRowHeight), 2).ToString();
        // Row spacing is written again from the same value when a saved-settings row exists.
        printingSettingsForm.txtRowSpacing.Text = Math.Round(Fundamental.CentiinchToMillimeter(
         printingSettings.GridDataRowSpacing), 2).ToString();

        #region if (this.dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
        // The lists are rebuilt only when the custom-paper table has rows. With an empty table, a
        // reused dialog keeps whatever items it already held.
        if (dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
        {
            printingSettingsForm.cmbCustomPaperSize.Items.Clear();
            printingSettingsForm.lvwCustomPaperSize.Items.Clear();
            // Rows.Count still includes rows marked Deleted, so the loop visits them and filters
            // them out below.
            for (Int32 i = 0; (i
                        <= (dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count - 1)); i++)
            {
                // Reading fields of a Deleted DataRow throws DeletedRowInaccessibleException, so
                // such rows are skipped rather than listed.
                if (dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i].RowState == System.Data.DataRowState.Deleted)
                {
                    continue;
                }
                printingSettingsForm.cmbCustomPaperSize.Items.Add(
                    dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i]
                    ["CustomPaperName"].ToString());
                ListViewItem lvi = new ListViewItem();
                // The list item keeps the DataRow itself in Tag, so the row can be reached from
                // the item without searching by name.
                lvi.Tag = dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i];
                lvi.Text = dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i][
                     "CustomPaperName"].ToString();
                // Sub-items hold the width and then the height, as the stored values' text, after
                // the name column.
                lvi.SubItems.Add(dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i][
                     "CustomPaperWidth"].ToString());
                lvi.SubItems.Add(dataSetCustomPaperSizes.Tables[DataAccess.DataTableCustomPaperSize.TableCustomPaperSize].Rows[i][
                                      "CustomPaperHeight"].ToString());
                printingSettingsForm.lvwCustomPaperSize.Items.Add(lvi);
            }
        }
        #endregion
        #region if (this.printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
        // With at least one custom size the combo is enabled. With none, the custom-size radio
        // button is disabled so that option can't be picked.
        if (printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
        {
            printingSettingsForm.cmbCustomPaperSize.Enabled = true;
        }
        else
        {
            printingSettingsForm.rbtnCustomPaperSize.Enabled = false;
        }
        #endregion

        #region if (this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0)
        // Without a saved-settings row, the dialog keeps the defaults from
        // PrintingSettingsForm_Initialize.
        if (dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0)
        {
            #region if (this.printingSettings.UsingDefaultPrinter)
            // The printer list is only positioned when UsingDefaultPrinter is set. A null name
            // picks the first entry; a name that matches no item leaves the selection as it was.
            if (printingSettings.UsingDefaultPrinter)
            {
                if (printingSettings.PrinterName == null)
                {
                    printingSettingsForm.cmbInstalledPrinter.SelectedIndex = 0;
                }
                else
                {
                    foreach (Object installedPrinter in printingSettingsForm.cmbInstalledPrinter.Items)
                    {
                        if (installedPrinter.ToString() == printingSettings.PrinterName)
                        {
                            printingSettingsForm.cmbInstalledPrinter.SelectedItem = installedPrinter;
                            break;
                        }
                    }
                }
            }
            #endregion
            // Both buttons of each radio pair are set from the same flag, so exactly one of each
            // pair ends up checked.
            printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked = printingSettings.HorizonalScaleToOnePage;
            printingSettingsForm.rbtnNoHorizontalScale.Checked = !printingSettings.HorizonalScaleToOnePage;
            printingSettingsForm.rbtnNoVerticalScale.Checked = !printingSettings.VerticalScaleToOnePage;
            printingSettingsForm.rbtnVerticalScaltToOnePage.Checked = printingSettings.VerticalScaleToOnePage;
            printingSettingsForm.rbtnLandscape.Checked = printingSettings.Landscape;
            printingSettingsForm.rbtnNormal.Checked = !printingSettings.Landscape;
            printingSettingsForm.rbtnPrinterPaperSize.Checked = printingSettings.UsingPrinterPaperSize;
            printingSettingsForm.rbtnCustomPaperSize.Checked = !printingSettings.UsingPrinterPaperSize;

            #region if (this.printingSettings.CustomPaperSize != null)
            // The position i in CustomPaperSizes is used directly as the combo index, so that
            // collection must list the sizes in the same order as the combo items. With no stored
            // size, the first custom size is selected if any exist.
            if (printingSettings.CustomPaperSize != null)
            {
                for (int i = 0; i < printingSettings.CustomPaperSizes.Count; i++)
                {
                    if (printingSettings.CustomPaperSizes[i].PaperName.ToString() == printingSettings.CustomPaperSize.PaperName.ToString())
                    {
                        printingSettingsForm.cmbCustomPaperSize.SelectedIndex = i;
                        break;
                    }
                }
            }
            else if (printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
            {
                printingSettingsForm.cmbCustomPaperSize.SelectedIndex = 0;
            }
            #endregion
            #region if (this.printingSettings.PrinterPaperSize != null)
            // The printer paper combo is selected by paper name. With no stored size,
            // printDocument's current default paper name is used instead.
            if (printingSettings.PrinterPaperSize != null)
            {
                printingSettingsForm.cmbPrinterPaperSize.SelectedItem = printingSettings.PrinterPaperSize.PaperName;
            }
            else if (printingSettingsForm.cmbPrinterPaperSize.Items.Count > 0)
            {
                printingSettingsForm.cmbPrinterPaperSize.SelectedItem = printDocument.DefaultPageSettings.PaperSize.PaperName;
            }
            #endregion

            #region if (this.printingSettings.Margins != null)
            // When no margins are stored, the four margin boxes keep their current text.
            if (printingSettings.Margins != null)
            {
                printingSettingsForm.txtLeftMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Left),
                    2).ToString();
                printingSettingsForm.txtRightMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Right),
                    2).ToString();
                printingSettingsForm.txtTopMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Top),
                    2).ToString();
                printingSettingsForm.txtBottomMargin.Text = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Bottom),
                    2).ToString();
            }
            #endregion

            printingSettingsForm.chkFixPageRows.Checked = printingSettings.FixPageRows;
            // The page-rows box is only filled when a fixed row count is in use.
            if (printingSettings.FixPageRows)
            {
                printingSettingsForm.txtPageRows.Text = printingSettings.PageRows.ToString();
            }
            printingSettingsForm.chkPrintGridStructure.Checked = printingSettings.PrintGridStructure;

            printingSettingsForm.chkPrintRowSpacing.Checked = printingSettings.PrintRowSpacing;
            printingSettingsForm.chkPrintBlankColumn.Checked = printingSettings.PrintBlankColumn;
            printingSettingsForm.chkPrintZero.Checked = printingSettings.PrintZero;

            printingSettingsForm.chkGridPrintPageNumber.Checked = printingSettings.PrintPageNumber;
            printingSettingsForm.cmbGridPageNumberLocation.SelectedIndex = printingSettings.PageNumberLocation;
            printingSettingsForm.txtRowSpacing.Text = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.GridDataRowSpacing), 2).ToString();
        }
        #endregion

        // Modal; the accept and cancel handlers attached in PrintingSettingsForm_Initialize deal
        // with the result.
        printingSettingsForm.ShowDialog();
    }
    #endregion

    #region private void PrintingForm_btnPrint_Click(object sender, System.EventArgs e) 
    /// <summary>
    /// Shows the print dialog for the previewed document and, on OK, prints printDocument with the
    /// chosen range and copies.
    /// </summary>
    private void PrintingForm_btnPrint_Click(object sender, System.EventArgs e)
    {
        // Binding the dialog to the preview's document makes its printer choice apply to what is
        // being previewed.
        printingForm.PrintDialog1.Document = printingForm.PrintPreviewControl1.Document;
        printingForm.PrintDialog1.AllowPrintToFile = false;
        printingForm.PrintDialog1.AllowSelection = false;
        printingForm.PrintDialog1.AllowSomePages = true;
        printingForm.PrintDialog1.PrinterSettings.MinimumPage = 1;
        // The page range spans the vertical page count. For example, 5 vertical pages allows pages
        // 1 through 5 and preselects all of them.
        printingForm.PrintDialog1.PrinterSettings.MaximumPage = queriedPageSettings.VerticalPages;
        printingForm.PrintDialog1.PrinterSettings.FromPage = 1;
        printingForm.PrintDialog1.PrinterSettings.ToPage = queriedPageSettings.VerticalPages;

        try
        {
            #region if ((this.printingForm.PrintDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) && (this.printingForm.PrintPreviewControl1.Document == this.printDocument))
            // The dialog is shown first; printing happens only on OK and only when the preview
            // still shows this component's printDocument.
            if ((printingForm.PrintDialog1.ShowDialog() == DialogResult.OK) && (printingForm.PrintPreviewControl1.Document == printDocument))
            {
                // The paper size comes from printingSettings, either the printer's own size or the
                // selected custom one.
                if (printingSettings.UsingPrinterPaperSize)
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                }
                else
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                }
                // The range and copies chosen in the dialog are carried onto printDocument's
                // printer settings, which Print() uses.
                printDocument.PrinterSettings.FromPage = printingForm.PrintDialog1.PrinterSettings.FromPage;
                printDocument.PrinterSettings.ToPage = printingForm.PrintDialog1.PrinterSettings.ToPage;
                printDocument.PrinterSettings.Copies = printingForm.PrintDialog1.PrinterSettings.Copies;
                #region if (this.printingForm.PrintDialog1.PrinterSettings.DefaultPageSettings.Landscape)
                // The orientation picked in the dialog is stored back into
                // printingSettings.Landscape.
                if (printingForm.PrintDialog1.PrinterSettings.DefaultPageSettings.Landscape)
                {
                    printingSettings.Landscape = true;
                }
                else
                {
                    printingSettings.Landscape = false;
                }
                #endregion
                // Detaches the document from the dialog once its values have been read.
                printingForm.PrintDialog1.Document = null;
                // Under Mono the preview leaves its own preview controller on the document: print
                // to the printer, not into the preview (which would dispose the pages it shows).
                printDocument.PrintController = new StandardPrintController();
                printDocument.Print();
            }
            #endregion
        }
        catch (NullReferenceException ex)
        {
            // Only NullReferenceException is caught here and reported with its stack trace; other
            // exceptions pass to the caller.
            MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "SheetPrinting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
    #endregion

    #region private void PrintingSettingsForm_Initialize()
    /// <summary>
    /// Creates a new settings dialog, sets its starting control states and attaches its event
    /// handlers. It runs only when there is no usable dialog, so each handler is attached once per
    /// dialog instance.
    /// </summary>
    private void PrintingSettingsForm_Initialize()
    {
        #region this.printingSettingsForm
        printingSettingsForm = new PrintingSettingsForm();
        // The format tab is removed from the tab control, so its page is not shown in this dialog.
        printingSettingsForm.tcPrintingSettings.TabPages.Remove(printingSettingsForm.tpFormat);
        // Paper-size and vertical-scale controls start disabled. The settings-button handler
        // enables the custom combo when custom sizes exist.
        printingSettingsForm.cmbCustomPaperSize.Enabled = false;
        printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
        printingSettingsForm.rbtnPrinterPaperSize.Enabled = false;
        printingSettingsForm.rbtnCustomPaperSize.Enabled = false;
        printingSettingsForm.rbtnVerticalScaltToOnePage.Enabled = false;
        printingSettingsForm.rbtnNoVerticalScale.Enabled = false;
        // Printing blank columns defaults to on; a saved-settings row overrides it when the dialog
        // is filled.
        printingSettingsForm.chkPrintBlankColumn.Checked = true;

        // Accept and cancel handle the dialog's outcome.
        printingSettingsForm.btnAccept.Click += PrintingSettingsForm_btnAccept_Click;
        printingSettingsForm.btnCancel.Click += PrintingSettingsForm_btnCancel_Click;

        // Printer, paper-size combo and paper-size radio changes each have their own handler.
        printingSettingsForm.cmbInstalledPrinter.SelectedIndexChanged += PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged;
        printingSettingsForm.cmbCustomPaperSize.SelectedIndexChanged += PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged;
        printingSettingsForm.cmbPrinterPaperSize.SelectedIndexChanged += PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged;

        printingSettingsForm.rbtnCustomPaperSize.CheckedChanged += PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged;
        printingSettingsForm.rbtnPrinterPaperSize.CheckedChanged += PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged;

        // Each font button has its own handler for its section's font.
        printingSettingsForm.btnReportHeaderFont.Click += PrintingSettingsForm_btnReportHeaderFont_Click;
        printingSettingsForm.btnPageHeaderFont.Click += PrintingSettingsForm_btnPageHeaderFont_Click;
        printingSettingsForm.btnGridHeaderFont.Click += PrintingSettingsForm_btnGridHeaderFont_Click;
        printingSettingsForm.btnGridDataFont.Click += PrintingSettingsForm_btnGridDataFont_Click;
        printingSettingsForm.btnPageFooterFont.Click += PrintingSettingsForm_btnPageFooterFont_Click;

        // The add, delete and modify buttons, plus a double-click on the list, handle custom paper
        // sizes.
        printingSettingsForm.btnAddNewCustomPaperSize.Click += PrintingSettingsForm_btnAddNewCustomPaperSize_Click;
        printingSettingsForm.btnDeleteCustomPaperSize.Click += PrintingSettingsForm_btnDeleteCustomPaperSize_Click;
        printingSettingsForm.btnModifyCustomPaperSize.Click += PrintingSettingsForm_btnModifyCustomPaperSize_Click;

        printingSettingsForm.lvwCustomPaperSize.DoubleClick += PrintingSettingsForm_lvwCustomPaperSize_DoubleClick;
        #endregion

    }
    #endregion

}
#endregion
