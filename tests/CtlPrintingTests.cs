using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using ColumnHeader = GarveVik.WinFormCtl.Windows.Forms.ColumnHeader;

namespace Tests
{
    /// <summary>
    /// Printing through the library's own classes: a preview runs the printing class's layout,
    /// and the previewed document is printed once more through a PreviewPrintController to count
    /// its pages; printing from the preview goes to the CUPS PDF queue. The settings dialog, the
    /// preview window and the print dialog are modal, so a timer answers them the way a user would.
    /// </summary>
    public class CtlPrintingTests
    {
        private static readonly string SettingsFolder = Environment.CurrentDirectory + "\\CustomSettings\\";

        /// <summary>
        /// A grid set up the way the business forms do it (GridOperate.SetColumsShow): a 序号 index
        /// column and one dynamic header with the data columns.
        /// </summary>
        private static Grid NewGrid(int rows, int columns)
        {
            Grid grid = new Grid();
            ColumnHeaderField indexField = new ColumnHeaderField();
            indexField.Width = 40;
            indexField.Text = "序号";
            grid.Header.IndexColumnHeader.Fields.Add(indexField);
            ColumnHeader header = new ColumnHeader();
            grid.Header.DynamicColumnHeaders.Add(header);
            for (int i = 0; i < columns; i++)
            {
                ColumnHeaderField field = new ColumnHeaderField();
                header.Fields.Add(field);
                field.Text = "列" + (i + 1);
                field.Width = 80;
                field.DataType = ControlDataType.Text;
            }
            for (int r = 0; r < rows; r++)
            {
                Node node = grid.NewNode();
                grid.Nodes.Add(node);
                for (int i = 0; i < columns; i++)
                {
                    node.Spans[0][i].Value = "第" + (r + 1) + "行" + (i + 1);
                }
            }
            return grid;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs show (Preview or ShowPrintingSettings). When the settings dialog opens, the first
        /// printer and the default paper are chosen, change may alter other settings, and 确定 is clicked. When
        /// the preview opens (with print: after its 打印(P) and the print dialog's OK), its document is
        /// printed through a PreviewPrintController and the preview is closed. Returns the page count,
        /// or -1 when no preview page was shown.
        /// </summary>
        private static int RunDialogs(Action show, Action<PrintingSettingsForm> change, bool print = false)
        {
            Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "printing needs a printer that Mono offers (a CUPS queue)");
            int pages = -1;
            int ticks = 0;
            bool printClicked = false;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                ticks++;
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                {
                    if (!form.Visible)
                    {
                        continue;
                    }
                    PrintingSettingsForm settingsForm = form as PrintingSettingsForm;
                    if (settingsForm != null)
                    {
                        Find<ComboBox>(settingsForm, "cmbInstalledPrinter").SelectedIndex = 0;
                        Find<ComboBox>(settingsForm, "cmbPrinterPaperSize").SelectedIndex = 0;
                        if (change != null)
                        {
                            change(settingsForm);
                        }
                        Find<Button>(settingsForm, "btnAccept").PerformClick();
                        return;
                    }
                    // The print dialog, opened last, is answered first. Clicks that open a modal
                    // dialog are posted, as no tick comes while a tick handler runs.
                    if (form.GetType().Name == "DialogForm")
                    {
                        print = false;
                        form.BeginInvoke(new MethodInvoker(((Button)form.AcceptButton).PerformClick));
                        return;
                    }
                    // After 打印(P) the preview waits (up to 20 s) until the print dialog has been answered.
                    if (form is PrintingForm && print && ticks < 100)
                    {
                        if (!printClicked)
                        {
                            printClicked = true;
                            // The user clicks once the preview page is drawn (the drawing lays the pages out).
                            Find<PrintPreviewControl>(form, "PrintPreviewControl1").Refresh();
                            form.BeginInvoke(new MethodInvoker(Find<Button>(form, "btnPrint").PerformClick));
                        }
                        return;
                    }
                    if (form is PrintingForm)
                    {
                        // The preview control itself must show a page, each time it opens: white down its
                        // middle, not only its grey.
                        PrintPreviewControl preview = Find<PrintPreviewControl>(form, "PrintPreviewControl1");
                        Bitmap shown = new Bitmap(preview.Width, preview.Height);
                        preview.DrawToBitmap(shown, new Rectangle(Point.Empty, preview.Size));
                        bool pageShown = Enumerable.Range(0, shown.Height).Any(y => shown.GetPixel(shown.Width / 2, y).ToArgb() == Color.White.ToArgb());
                        PrintDocument document = preview.Document;
                        PrintController previewController = document.PrintController;
                        PreviewPrintController controller = new PreviewPrintController();
                        document.PrintController = controller;
                        document.Print();
                        document.PrintController = previewController;
                        pages = pageShown ? controller.GetPreviewPageInfo().Length : -1;
                        form.Close();
                        return;
                    }
                    // Anything else (a message box) would block the test: close it and fail.
                    if (ticks > 50)
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return pages;
        }

        /// <summary>
        /// The text of the PDF printed since start that holds token. cups-pdf writes its PDFs into its Out
        /// folder, shared by everybody on the machine: the new one holding the token is this test's, and
        /// it is deleted once found. Null when none comes within 30 s.
        /// </summary>
        private static string PrintedText(DateTime start, string token)
        {
            string folder = File.ReadAllLines("/etc/cups/cups-pdf.conf").Select(l => l.Trim()).First(l => l.StartsWith("Out "))
                .Substring(4).Trim().Replace("${HOME}", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            for (int i = 0; i < 60; i++)
            {
                System.Threading.Thread.Sleep(500);
                foreach (string pdf in Directory.GetFiles(folder, "*.pdf").Where(f => File.GetLastWriteTimeUtc(f) > start))
                {
                    Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string text = pdftotext.StandardOutput.ReadToEnd();
                    pdftotext.WaitForExit();
                    if (text.Contains(token))
                    {
                        File.Delete(pdf);
                        return text;
                    }
                }
            }
            return null;
        }

        private static void DeleteSettings(string fileName)
        {
            if (File.Exists(SettingsFolder + fileName))
            {
                File.Delete(SettingsFolder + fileName);
            }
        }

        [Fact]
        public void GridPrintingLaysRowsIntoPages()
        {
            string name = "CtlPrintingGrid" + Guid.NewGuid().ToString("N");
            try
            {
                GridPrinting printing = new GridPrinting(name, GridPrintingStyle.Standard);
                printing.Grid = NewGrid(3, 4);
                Assert.Equal(1, RunDialogs(printing.Preview, null));

                // Same settings, far more rows than fit on a page.
                printing.Grid = NewGrid(150, 4);
                int pages = RunDialogs(printing.Preview, null);
                Assert.True(pages > 1, "150 rows on " + pages + " page(s)");
                float rowsPerPage = 150f / pages;
                Assert.True(rowsPerPage > 10 && rowsPerPage < 75, rowsPerPage + " rows per page");
            }
            finally
            {
                DeleteSettings("Grid" + name + ".xml");
            }
        }

        /// <summary>
        /// 打印(P) in the preview prints to the CUPS PDF queue, the PDF holding the test's token. The paper
        /// chosen in the settings dialog shows its size.
        /// </summary>
        [Fact]
        public void GridPrintingPrintsFromPreviewToPdf()
        {
            string name = "CtlPrintingPrint" + Guid.NewGuid().ToString("N").Replace('f', 'e');
            string token = name.Substring(name.Length - 8);
            DateTime start = DateTime.UtcNow.AddSeconds(-2);
            try
            {
                GridPrinting printing = new GridPrinting(name, GridPrintingStyle.Standard);
                printing.Grid = NewGrid(3, 4);
                printing.Grid.Nodes[0].Spans[0][0].Value = token;
                string paperSize = null;
                Assert.Equal(1, RunDialogs(printing.Preview, delegate (PrintingSettingsForm form)
                {
                    paperSize = Find<Control>(form, "lblPaperSize").Text;
                }, true));

                string text = PrintedText(start, token);
                Assert.NotNull(text);
                Assert.Contains("第3行4", text);
                Assert.NotEqual("0 × 0", paperSize);
            }
            finally
            {
                DeleteSettings("Grid" + name + ".xml");
            }
        }

        [Fact]
        public void PrintingSettingsFormFixedPageRowsChangesGridLayout()
        {
            string name = "CtlPrintingRows" + Guid.NewGuid().ToString("N");
            try
            {
                GridPrinting printing = new GridPrinting(name, GridPrintingStyle.Standard);
                printing.Grid = NewGrid(20, 4);
                Assert.Equal(1, RunDialogs(printing.Preview, null));

                // 每页固定 6 行 in the settings dialog: 20 rows now take 4 pages.
                RunDialogs(printing.ShowPrintingSettings, delegate (PrintingSettingsForm form)
                {
                    Find<CheckBox>(form, "chkFixPageRows").Checked = true;
                    Find<TextBox>(form, "txtPageRows").Text = "6";
                });
                Assert.True(printing.PrintingSettings.FixPageRows);
                Assert.Equal(4, RunDialogs(printing.Preview, null));
            }
            finally
            {
                DeleteSettings("Grid" + name + ".xml");
            }
        }

        [Fact]
        public void StandardPrintingLaysSheetGridIntoPages()
        {
            string name = "CtlPrintingStandard" + Guid.NewGuid().ToString("N").Replace('f', 'e');
            string token = name.Substring(name.Length - 8);
            DateTime start = DateTime.UtcNow.AddSeconds(-2);
            try
            {
                Sheet sheet = new Sheet();
                for (int i = 0; i < 8; i++)
                {
                    sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
                }
                sheet.GridLayoutPanelColumnFields.Clear();
                sheet.GridLayoutPanelRowFields.Clear();
                sheet.GridLayoutPanelColumnFields.Add(new LayoutPanelColumnField());
                sheet.GridLayoutPanelRowFields.Add(new LayoutPanelRowField());
                sheet.GridLayoutPanelRowHeaderFields.Add(new RowHeaderField());
                sheet.Grids.Add(NewGrid(3, 4), 0, 0);
                sheet.Grids[0, 0].Nodes[0].Spans[0][0].Value = token;

                StandardPrinting printing = new StandardPrinting(name);
                printing.Sheet = sheet;
                // The sheet has no report header or footer, so no page breaks for them. The page is printed.
                Assert.Equal(1, RunDialogs(printing.Preview, delegate (PrintingSettingsForm form)
                {
                    Find<CheckBox>(form, "chkInsertPageBreakAfterReportHeader").Checked = false;
                    Find<CheckBox>(form, "chkInsertPageBreakBeforeReportFooter").Checked = false;
                }, true));
                Assert.Contains("第3行4", PrintedText(start, token));

                Grid grid = sheet.Grids[0, 0];
                for (int r = 0; r < 150; r++)
                {
                    Node node = grid.NewNode();
                    grid.Nodes.Add(node);
                    node.Spans[0][0].Value = "第" + (r + 4) + "行";
                }
                Assert.True(RunDialogs(printing.Preview, null) > 1);
            }
            finally
            {
                DeleteSettings(name + ".xml");
            }
        }

        /// <summary>
        /// A sheet with the given number of layout columns and one layout row, holding grid in the
        /// last column; the slots before it stay empty.
        /// </summary>
        private static Sheet NewSheet(int layoutColumns, Grid grid)
        {
            Sheet sheet = new Sheet();
            for (int i = 0; i < 8; i++)
            {
                sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
            }
            sheet.GridLayoutPanelColumnFields.Clear();
            sheet.GridLayoutPanelRowFields.Clear();
            for (int i = 0; i < layoutColumns; i++)
            {
                sheet.GridLayoutPanelColumnFields.Add(new LayoutPanelColumnField());
            }
            sheet.GridLayoutPanelRowFields.Add(new LayoutPanelRowField());
            sheet.GridLayoutPanelRowHeaderFields.Add(new RowHeaderField());
            sheet.Grids.Add(grid, layoutColumns - 1, 0);
            return sheet;
        }

        /// <summary>
        /// With 打印空列 and 打印零 off, the blank columns are looked for in every layout slot: an empty
        /// slot is passed over and the grid beside it is printed. A Boolean column is printed as
        /// check boxes; a row without a value gets an empty box and the rows after it are printed.
        /// </summary>
        [Fact]
        public void StandardPrintingPassesOverAnEmptyLayoutSlotAndPrintsAnEmptyBooleanCell()
        {
            string name = "CtlPrintingSlots" + Guid.NewGuid().ToString("N").Replace('f', 'e');
            string token = name.Substring(name.Length - 8);
            DateTime start = DateTime.UtcNow.AddSeconds(-2);
            try
            {
                Grid grid = NewGrid(3, 4);
                grid.Nodes[0].Spans[0][0].Value = token;
                grid.Header.DynamicColumnHeaders[0].Fields[3].DataType = ControlDataType.Boolean;
                grid.Nodes[0].Spans[0][3].Value = true;
                grid.Nodes[1].Spans[0][3].Value = null;
                grid.Nodes[2].Spans[0][3].Value = false;
                StandardPrinting printing = new StandardPrinting(name);
                printing.Sheet = NewSheet(2, grid);
                RunDialogs(printing.Print, delegate (PrintingSettingsForm form)
                {
                    Find<CheckBox>(form, "chkInsertPageBreakAfterReportHeader").Checked = false;
                    Find<CheckBox>(form, "chkInsertPageBreakBeforeReportFooter").Checked = false;
                    Find<CheckBox>(form, "chkPrintBlankColumnStandard").Checked = false;
                    Find<CheckBox>(form, "chkPrintZeroStandard").Checked = false;
                });
                Assert.Contains("第3行3", PrintedText(start, token));
            }
            finally
            {
                DeleteSettings(name + ".xml");
            }
        }

        [Fact]
        public void ContinuousPrintingPrintsOneDataPerPage()
        {
            string name = "CtlPrintingContinuous" + Guid.NewGuid().ToString("N").Replace('f', 'e');
            string token = name.Substring(name.Length - 8);
            DateTime start = DateTime.UtcNow.AddSeconds(-2);
            try
            {
                ContinuousPrinting printing = new ContinuousPrinting(name);
                Grid details = NewGrid(0, 7);
                for (int d = 0; d < 3; d++)
                {
                    ContinuousPrintingData data = new ContinuousPrintingData();
                    ContinuousPrintingCell cell = new ContinuousPrintingCell();
                    cell.Name = "A1";
                    cell.Value = "数据" + (d + 1);
                    data.Cells.Add(cell);
                    for (int r = 0; r < 2; r++)
                    {
                        Node node = details.NewNode();
                        node.Spans[0][0].Value = "明细" + (r + 1);
                        node.Spans[0][1].Value = token;
                        data.Nodes.Add(node);
                    }
                    printing.PrintingDatas.Add(data);
                }
                // Each data on its own page (每页数据个数 1, the dialog's default). The printer's first paper may be
                // its custom size, which has no dimensions: the next one is taken. The pages are printed.
                Assert.Equal(3, RunDialogs(printing.Preview, delegate (PrintingSettingsForm form)
                {
                    ComboBox paper = Find<ComboBox>(form, "cmbPrinterPaperSize");
                    if (paper.SelectedItem.ToString() == "Custom")
                    {
                        paper.SelectedIndex = 1;
                    }
                }, true));
                Assert.Contains("明细2", PrintedText(start, token));
            }
            finally
            {
                DeleteSettings(name + ".xml");
                DeleteSettings(name + "Sheet.xml");
                DeleteSettings(name + "SheetGrid.xml");
            }
        }
    }
}
