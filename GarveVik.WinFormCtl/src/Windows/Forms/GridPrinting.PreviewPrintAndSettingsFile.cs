/*
 * Keeps a grid's print settings and custom paper sizes in XML files, copies the stored values onto
 * a settings object, and drives preview and printing through the shared printDocument. Preview and
 * Print follow the same steps: require a grid, open the settings dialog if no settings row exists,
 * stop if there is still none, rebuild printingSettings from the DataSets, then apply printer,
 * orientation, margins and paper size to printDocument. Preview then opens a modal form whose
 * zoom, column and page combo boxes are wired to handlers that adjust its preview control, while
 * Print sends the document to the printer. The DataSets, printingSettings and printDocument are
 * fields shared across the partial class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class GridPrinting : IDisposable
    {
        #region 私有函数
        /// <summary>
        /// 从 xml 文件中读取打印配置参数
        /// </summary>
        private bool ReadPrintingSettingsFromFile()
        {
            // Only a NullReferenceException is caught here; any other exception raised while
            // reading either file reaches the caller.
            try
            {
                // The path is built by plain concatenation, so customSettingsFolder or prefix must
                // supply the trailing separator; AcceptChanges marks the loaded rows Unchanged, so
                // later edits are tracked against what was read.
                dataSetPrintingSettings = new DataAccessGridPrintingSettings().ReadXml(customSettingsFolder + prefix + printingSettingsName + ".xml");
                dataSetPrintingSettings.AcceptChanges();

                // The custom paper list has one fixed file name, so every settings name kept in
                // the same folder shares the same list.
                dataSetCustomPaperSizes = DataAccessCustomPaperSize.ReadXml(customSettingsFolder + "CustomPaperSizes.xml");
                dataSetCustomPaperSizes.AcceptChanges();
            }
            catch (NullReferenceException e)
            {
                // If the second read fails, dataSetPrintingSettings has already been replaced by
                // the first, so a false result does not mean both DataSets are unchanged.
                MessageBox.Show(e.Message + "\n" + e.Source, "ReadPrintingSettingsFromFile()", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 将打印配置参数, 保存到 xml 文件中
        /// </summary>
        private void SavePrintingSettingsToFile()
        {
            // Unlike the read, folder and file name are passed separately; the ref arguments let
            // the save routine replace the DataSet instances held in these fields.
            new DataAccessGridPrintingSettings().SaveXml(ref dataSetPrintingSettings, customSettingsFolder, prefix + printingSettingsName + ".xml");
            DataAccessCustomPaperSize.SaveXml(ref dataSetCustomPaperSizes, customSettingsFolder, "CustomPaperSizes.xml");
        }

        /// <summary>
        /// 根据 DataSet 参数设置该麦格格打印参数
        /// </summary>
        private void SetGridPrintingSettingsInstance(ref DataSet dsSettings, ref GridPrintingSettings settings, DataSet dsCustomPaperSizes)
        {
            int width, height;
            string paperName, customPaperName;

            // Stays empty when the settings table has no row; it is used only at the end, to
            // choose settings.CustomPaperSize from the custom list.
            customPaperName = "";

            // 存在 custom paper name 才设置
            if (dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0)
            {
                // Only the first row of the settings table is read; any further rows are ignored.
                customPaperName = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["CustomPaperSizeName"].ToString();

                // 打印属性
                Margins margins = new Margins();
                // Convert.ToInt32 on the cell text throws FormatException if a margin cell is
                // blank or non-numeric, and nothing here catches it.
                margins.Bottom = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["MarginBottom"].ToString());
                margins.Left = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["MarginLeft"].ToString());
                margins.Right = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["MarginRight"].ToString());
                margins.Top = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["MarginTop"].ToString());
                // Convert.ToBoolean on a string accepts "True" or "False" in any letter case and
                // throws on an empty string, so these columns must always hold a value.
                settings.HorizonalScaleToOnePage = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["HorizontalScaleToOnePage"].ToString());
                settings.VerticalScaleToOnePage = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["VerticalScaleToOnePage"].ToString());
                settings.Landscape = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["Landscape"].ToString());
                settings.Margins = margins;
                settings.PrinterName = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrinterName"].ToString();
                settings.PrintingSettingsName = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintingSettingsName"].ToString();

                // These two flags are guarded against blank cells, so a blank value leaves the
                // existing value on settings instead of throwing.
                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString()))
                {
                    settings.UsingDefaultPrinter = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString());
                }
                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString()))
                {
                    settings.UsingPrinterPaperSize = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString());
                }

                // The saved paper name is looked up in the paper sizes of the printer
                // printDocument is set to right now; Preview and Print assign the stored printer
                // name only after this method returns. The loop does not stop early, so the last
                // match wins, and with no match PrinterPaperSize keeps its previous value.
                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString()))
                {
                    paperName = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString();
                    for (int i = 0; i < printDocument.PrinterSettings.PaperSizes.Count; i++)
                    {
                        if (paperName == printDocument.PrinterSettings.PaperSizes[i].PaperName)
                        {
                            settings.PrinterPaperSize = printDocument.PrinterSettings.PaperSizes[i];
                        }
                    }
                }

                // DBNull.Value.ToString() yields an empty string, so this guard skips a null cell;
                // a non-null blank cell would still reach Convert and throw.
                if (dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["FixPageRows"] != DBNull.Value)
                {
                    settings.FixPageRows = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["FixPageRows"].ToString());
                }
                if (dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageRows"] != DBNull.Value)
                {
                    settings.PageRows = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageRows"].ToString());
                }

                settings.PrintRowSpacing = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintRowSpacing"].ToString());
                // The stored column is named RowSpacing but feeds GridDataRowSpacing; the column
                // and property names differ here.
                settings.GridDataRowSpacing = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["RowSpacing"].ToString());
                settings.PrintBlankColumn = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintBlankColumn"].ToString());
                settings.PrintGridStructure = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintGridStructure"].ToString());
                settings.PrintZero = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintZero"].ToString());
                settings.PrintPageNumber = Convert.ToBoolean(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PrintPageNumber"].ToString());
                settings.PageNumberLocation = Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageNumberLocation"].ToString());
                settings.ReportHeaderRowHeight = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["ReportHeaderRowHeight"].ToString());
                settings.PageHeaderRowHeight = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageHeaderRowHeight"].ToString());
                settings.GridHeaderRowHeight = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridHeaderRowHeight"].ToString());
                settings.GridDataRowHeight = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridDataRowHeight"].ToString());
                settings.PageFooterRowHeight = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageFooterRowHeight"].ToString());

                settings.ReportHeaderFontFace = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["ReportHeaderFontFace"].ToString();
                settings.ReportHeaderFontSize = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["ReportHeaderFontSize"].ToString());
                // The style is stored as the integer value of the FontStyle flags enum, e.g. 3
                // casts to Bold | Italic (1 | 2).
                settings.ReportHeaderFontStyle = (FontStyle)(Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["ReportHeaderFontStyle"].ToString()));

                settings.PageHeaderFontFace = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageHeaderFontFace"].ToString();
                settings.PageHeaderFontSize = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageHeaderFontSize"].ToString());
                settings.PageHeaderFontStyle = (FontStyle)(Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageHeaderFontStyle"].ToString()));

                settings.GridHeaderFontFace = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridHeaderFontFace"].ToString();
                settings.GridHeaderFontSize = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridHeaderFontSize"].ToString());
                settings.GridHeaderFontStyle = (FontStyle)(Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridHeaderFontStyle"].ToString()));

                settings.GridDataFontFace = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridDataFontFace"].ToString();
                settings.GridDataFontSize = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridDataFontSize"].ToString());
                settings.GridDataFontStyle = (FontStyle)(Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["GridDataFontStyle"].ToString()));

                settings.PageFooterFontFace = dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageFooterFontFace"].ToString();
                settings.PageFooterFontSize = Convert.ToSingle(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageFooterFontSize"].ToString());
                settings.PageFooterFontStyle = (FontStyle)(Convert.ToInt32(dsSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[0]["PageFooterFontStyle"].ToString()));
            }
            else if (grid != null)
            {
                // With no saved row, only the data row height and data font are taken from the
                // grid; every other setting keeps whatever value it already had.
                settings.GridDataRowHeight = Fundamental.DisplayToCentiinch(grid.View.NodeHeight);

                settings.GridDataFontFace = grid.Font.Name;
                settings.GridDataFontSize = grid.Font.Size;
                settings.GridDataFontStyle = grid.Font.Style;
            }

            // 自定义纸张尺寸
            if (dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
            {
                // The list is cleared only when the file supplies rows, so an empty custom table
                // leaves the previous list in place.
                settings.CustomPaperSizes.Clear();

                foreach (DataRow r in dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows)
                {
                    // Reading fields of a Deleted DataRow throws DeletedRowInaccessibleException,
                    // so such rows are skipped.
                    if (r.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    paperName = r["CustomPaperName"].ToString();
                    // Widths and heights are stored in millimetres and converted by
                    // Fundamental.MillimeterToCentiinch, because PaperSize takes hundredths of an
                    // inch; decimal.Parse throws on a blank or non-numeric cell.
                    width = Fundamental.MillimeterToCentiinch(decimal.Parse(r["CustomPaperWidth"].ToString()));
                    height = Fundamental.MillimeterToCentiinch(decimal.Parse(r["CustomPaperHeight"].ToString()));

                    PaperSize paperSize = new PaperSize(paperName, width, height);
                    settings.CustomPaperSizes.Add(paperSize);

                    // The match is by name with no early exit, so the last matching entry wins;
                    // with no match CustomPaperSize is left unchanged.
                    if (paperSize.PaperName == customPaperName)
                    {
                        settings.CustomPaperSize = paperSize;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            // Without a grid there is nothing to render, so the method stops before touching any
            // settings.
            if (grid == null)
            {
                MessageBox.Show("请设置要预览的 grid ！", "GridPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 打印参数设定
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count == 0)
            {
                // Opens the settings dialog when nothing has been saved yet; the recheck below
                // returns silently if the table is still empty, whereas Print shows a message in
                // that case.
                ShowPrintingSettings();
            }
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count == 0)
            {
                return;
            }

            // Cleared on every preview and print run, before the settings and page setup are
            // applied again.
            pageSettingsQueried = false;

            // Rebuilds printingSettings from the DataSets on each call, so edits saved since the
            // last preview take effect.
            SetGridPrintingSettingsInstance(ref dataSetPrintingSettings, ref printingSettings, dataSetCustomPaperSizes);

            // ps
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0)
            {
                // The guard above always holds here, because the method has already returned when
                // the settings table is empty.
                printDocument.PrinterSettings.PrinterName = printingSettings.PrinterName;
                printDocument.DefaultPageSettings.Landscape = printingSettings.Landscape;
                printDocument.DefaultPageSettings.Margins = printingSettings.Margins;

                // If the stored printer paper name was not found, PrinterPaperSize may be null and
                // the document keeps its current paper size; the custom branch assigns
                // CustomPaperSize without that check.
                if (printingSettings.UsingPrinterPaperSize)
                {
                    if (printingSettings.PrinterPaperSize != null)
                    {
                        // Both the document's DefaultPageSettings and the printer's
                        // DefaultPageSettings are set, so the two page setups carry the same paper
                        // size.
                        printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                        printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                    }
                }
                else
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                    printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                }
            }

            // copies
            printDocument.PrinterSettings.Copies = 1;

            // preview
            printingForm = new PrintingForm();
            // 相关处理
            printingForm.lblColumns.Visible = true;
            // The column selector is shown for this preview; its handler sets how many pages
            // appear side by side.
            printingForm.cmbColumns.Visible = true;

            // A new PrintingForm is created on each call, so the handlers are attached to that
            // instance only and do not pile up across previews.
            printingForm.cmbZoom.SelectedIndexChanged += new EventHandler(PrintingForm_cmbZoom_SelectedIndexChanged);
            printingForm.cmbColumns.SelectedIndexChanged += new EventHandler(PrintingForm_cmbColumns_SelectedIndexChanged);
            printingForm.cmbCurrentPage.SelectedIndexChanged += new EventHandler(PrintingForm_cmbCurrentPage_SelectedIndexChanged);
            printingForm.btnPrintingSettings.Click += new EventHandler(PrintingForm_btnPrintingSettings_Click);
            printingForm.btnPrint.Click += new EventHandler(PrintingForm_btnPrint_Click);
            // The document must be attached before the zoom index is set and the preview is
            // invalidated, so the preview control has pages to render.
            printingForm.PrintPreviewControl1.Document = printDocument;
            // Index 7 is the entry the zoom handler treats as auto zoom; the handler is already
            // attached, so it runs if this changes the selected index.
            printingForm.cmbZoom.SelectedIndex = 7;

            // Both page counters return to zero before the preview re-renders, so rendering starts
            // again from the first page.
            currentVerticalPage = 0;
            currentHorizontalPage = 0;
            printingForm.PrintPreviewControl1.InvalidatePreview();
            // The form is modal, so Preview does not return until the user closes it.
            printingForm.ShowDialog();
        }
        /// <summary>
        /// 打印
        /// </summary>
        public void Print()
        {
            // Print follows the same preparation as Preview but reports an empty settings table to
            // the user instead of returning silently.
            if (grid == null)
            {
                MessageBox.Show("请设置要打印的 Grid ！", "GridPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 打印参数设定
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count == 0)
            {
                ShowPrintingSettings();
            }
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count == 0)
            {
                // Reached when the user closed the settings dialog without saving any settings
                // row.
                MessageBox.Show("请先设置打印信息！", "GridPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            pageSettingsQueried = false;

            SetGridPrintingSettingsInstance(ref dataSetPrintingSettings, ref printingSettings, dataSetCustomPaperSizes);

            // ps
            if (dataSetPrintingSettings.Tables[DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0)
            {
                printDocument.PrinterSettings.PrinterName = printingSettings.PrinterName;
                printDocument.DefaultPageSettings.Landscape = printingSettings.Landscape;
                printDocument.DefaultPageSettings.Margins = printingSettings.Margins;

                if (printingSettings.UsingPrinterPaperSize)
                {
                    if (printingSettings.PrinterPaperSize != null)
                    {
                        printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                        printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                    }
                }
                else
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                    printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                }
            }

            // copies
            printDocument.PrinterSettings.Copies = 1;
            // Printing always covers every page as a single copy, whatever range or copy count an
            // earlier run left on the printer settings.
            printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;

            // print
            printDocument.Print();
        }


        /// <summary>
        /// Rebuilds printingSettings before opening the dialog, then reuses the preview form's
        /// settings-button handler with this object as the sender.
        /// </summary>
        public void ShowPrintingSettings()
        {
            SetGridPrintingSettingsInstance(ref dataSetPrintingSettings, ref printingSettings, dataSetCustomPaperSizes);

            PrintingForm_btnPrintingSettings_Click(this, new EventArgs());
        }


        void PrintingForm_cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 7 means auto zoom, matching the index Preview selects; every other entry is
            // read as a percentage.
            if (printingForm.cmbZoom.SelectedIndex == 7)
            {
                printingForm.PrintPreviewControl1.AutoZoom = true;
            }
            else
            {
                printingForm.PrintPreviewControl1.AutoZoom = false;

                // 得到指定的百分数, 转换成 数字
                string temp;
                double dtemp;
                // A selected item such as "150%" becomes "150" after TrimEnd, then 1.5 once
                // divided by 100; double.Parse uses the current culture and throws on text it
                // cannot read.
                temp = printingForm.cmbZoom.SelectedItem.ToString();
                temp = temp.TrimEnd('%');
                dtemp = double.Parse(temp) / 100;

                printingForm.PrintPreviewControl1.Zoom = dtemp;
            }
        }



        void PrintingForm_cmbCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each entry in the page combo is one vertical page, and the preview shows the
            // horizontal pages in sequence, so index × HorizontalPages gives the first page index,
            // e.g. entry 2 with 3 horizontal pages starts at page 6. queriedPageSettings must be
            // set before the user picks a page.
            printingForm.PrintPreviewControl1.StartPage = printingForm.cmbCurrentPage.SelectedIndex * queriedPageSettings.HorizontalPages;
        }

        void PrintingForm_cmbColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo indexes start at 0, so index 0 shows one page per row and index 2 shows three.
            printingForm.PrintPreviewControl1.Columns = printingForm.cmbColumns.SelectedIndex + 1;
        }
    }
}
