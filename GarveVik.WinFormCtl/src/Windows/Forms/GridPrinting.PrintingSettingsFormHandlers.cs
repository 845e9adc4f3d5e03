/*
 * Handles the events of the printing-settings dialog and of the custom paper-size dialog it opens.
 * The accept handler checks the inputs in a fixed order and stops at the first failure. It then
 * writes every field into the settings row whose name matches printingSettingsName, adding a new
 * row if none matches. It saves the data, rebuilds printingSettings from it and, in interactive
 * mode, pushes printer, orientation, margins and paper onto printDocument before closing the
 * dialog. The printer combo handler refills paperSizes in step with the paper combo, so the size
 * label handlers can look up the chosen paper by combo index. The add and modify paper handlers
 * share one customPaperSizeForm and swap which accept handler it runs.
 */
namespace GarveVik.WinFormCtl.Windows.Forms {
    using System;
    using System.Data;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using GarveVik.WinFormCtl.Shared;

    public partial class GridPrinting : IDisposable {

        /// <summary>
        /// Every check below shows a message, switches to the tab holding the field, focuses the
        /// field and returns, so only the first failure is reported. Nothing is written to the
        /// dataset until all checks pass. The unguarded decimal.Parse and Convert.ToInt32 calls in
        /// the save block rely on these checks having passed.
        /// </summary>
        private void PrintingSettingsForm_btnAccept_Click(object sender, EventArgs e) {
            //Common 选项卡
            //检查当前打印机是否有效.
            if (this.printingSettingsForm.cmbInstalledPrinter.SelectedItem == null) {
                MessageBox.Show("请选择打印机！", "提示", MessageBoxButtons.OK , MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.cmbInstalledPrinter.Focus();
                return;
            }

            //检查当前已定义的打印纸张是否有效.
            if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked  && this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem == null) {
                MessageBox.Show("请选择预定义纸张！", "提示", MessageBoxButtons.OK , MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.cmbPrinterPaperSize.Focus();
                return;
            }

            //检查当前自定义的打印纸张是否有效.
            if (this.printingSettingsForm.rbtnCustomPaperSize.Checked  && this.printingSettingsForm.cmbCustomPaperSize.SelectedItem == null) {
                MessageBox.Show("请选择自定义纸张！", "提示", MessageBoxButtons.OK , MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.cmbCustomPaperSize.Focus();
                return;
            }

            //Margins 选项区
            //检查下页边距是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtBottomMargin.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.txtBottomMargin.Focus();
                return;
            }

            //检查左侧边距是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtLeftMargin.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.txtLeftMargin.Focus();
                return;
            }

            //检查右侧边距是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtRightMargin.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.txtRightMargin.Focus();
                return;
            }

            //检查上页边距是否有效
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtTopMargin.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpCommon;
                this.printingSettingsForm.txtTopMargin.Focus();
                return;
            }

            //检查每页的数据行数是否有效.
            if (!SharedCommon.IsPositiveInteger(this.printingSettingsForm.txtDataCountPerPage.Text)) {
                MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpFormat;
                this.printingSettingsForm.txtDataCountPerPage.Focus();
                return;
            }

            //检查每条数据的明细区域行数是否有效.
            if (!SharedCommon.IsPositiveInteger(this.printingSettingsForm.txtDetailCountPerData.Text)) {
                MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpFormat;
                this.printingSettingsForm.txtDetailCountPerData.Focus();
                return;
            }

            //检查报表标题行高是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtReportHeaderRowHeight.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtReportHeaderRowHeight.Focus();
                return;
            }

            //检查页面标题行高是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtPageHeaderRowHeight.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtPageHeaderRowHeight.Focus();
                return;
            }

            //检查数据表头行高是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtGridHeaderRowHeight.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtGridHeaderRowHeight.Focus();
                return;
            }

            //检查数据行高是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtGridDataRowHeight.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtGridDataRowHeight.Focus();
                return;
            }

            //检查页面注脚行高是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtPageFooterRowHeight.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtPageFooterRowHeight.Focus();
                return;
            }

            //检查行间距是否有效.
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.printingSettingsForm.txtRowSpacing.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtRowSpacing.Focus();
                return;
            }

            //检查数据行数是否有效.
            if (this.printingSettingsForm.chkFixPageRows.Checked &&  !SharedCommon.IsPositiveInteger(this.printingSettingsForm.txtPageRows.Text)) {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.printingSettingsForm.tcPrintingSettings.SelectedTab = this.printingSettingsForm.tpGridFormat;
                this.printingSettingsForm.txtPageRows.Focus();
                return;
            }

            // Stays null when no stored row has the current settings name, and that null selects
            // the insert branch below.
            DataRow dr = null;

            #region "设置当前打印设置对象属性值"
            // Linear scan that compares the PrintingSettingsName column as text with
            // printingSettingsName. The break means only the first matching row is updated if the
            // name occurs more than once.
            for (int i=0; i < this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings ].Rows.Count ; i++) {
                if (this.dataSetPrintingSettings.Tables [DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[i]["PrintingSettingsName"].ToString () == this.printingSettingsName.ToString ()) {
                    dr = this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows[i];
                    break ;
                }
            }

            // NewRow gives a detached row with the table's schema. The row is filled in full and
            // only then attached by Rows.Add, so a partly filled row never sits in the table.
            if (dr == null) {
                dr = this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].NewRow();

                // This field list is repeated in the update branch below, so a column added or
                // changed here must be changed there as well.
                dr["PrintingSettingsName"] = this.printingSettingsName;
                dr["HorizontalScaleToOnePage"] = this.printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
                dr["VerticalScaleToOnePage"] = this.printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
                dr["PrinterName"] = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
                dr["Landscape"] = this.printingSettingsForm.rbtnLandscape.Checked;
                dr["UsingPrinterPaperSize"] = this.printingSettingsForm.rbtnPrinterPaperSize.Checked;
                // A paper name is stored only when its combo has a selection, whichever radio is
                // chosen. This keeps the name for the paper kind that is not in use, so switching
                // back later can restore it. Otherwise the new row keeps the column default.
                if (this.printingSettingsForm.cmbCustomPaperSize .SelectedItem != null) {
                    dr["CustomPaperSizeName"] = this.printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
                }
                if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null) {
                    dr["PrinterPaperSizeName"] = this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
                }
                // Margins are typed in millimetres and stored after MillimeterToCentiinch. The
                // size-label handlers below convert the other way with CentiinchToMillimeter.
                dr["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtBottomMargin.Text));
                dr["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtLeftMargin.Text));
                dr["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRightMargin.Text));
                dr["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtTopMargin.Text));
                dr["PrintRowSpacing"] = this.printingSettingsForm.chkPrintRowSpacing.Checked;
                dr["RowSpacing"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRowSpacing.Text));
                dr["FixPageRows"] = this.printingSettingsForm.chkFixPageRows.Checked;
                if (this.printingSettingsForm.chkFixPageRows.Checked) {
                    // Safe to convert without a guard, because the checks above already required a
                    // positive integer whenever this box is ticked.
                    dr["PageRows"] = Convert.ToInt32(this.printingSettingsForm.txtPageRows.Text);
                }
                dr["PrintBlankColumn"] = this.printingSettingsForm.chkPrintBlankColumn.Checked;
                dr["PrintGridStructure"] = this.printingSettingsForm.chkPrintGridStructure.Checked;
                dr["PrintZero"] = this.printingSettingsForm.chkPrintZero.Checked;
                dr["PrintPageNumber"] = this.printingSettingsForm.chkGridPrintPageNumber.Checked;
                // Stores the combo position rather than its text, so the order of items in
                // cmbGridPageNumberLocation defines what the value means. The value is -1 when
                // nothing is selected.
                dr["PageNumberLocation"] = this.printingSettingsForm.cmbGridPageNumberLocation.SelectedIndex;
                dr["ReportHeaderRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtReportHeaderRowHeight.Text));
                dr["PageHeaderRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtPageHeaderRowHeight.Text));
                dr["GridHeaderRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtGridHeaderRowHeight.Text));
                dr["GridDataRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtGridDataRowHeight.Text));
                dr["PageFooterRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtPageFooterRowHeight.Text));
                // Font fields come from the current printingSettings object, not from dialog
                // controls. Any font change therefore has to be on printingSettings before Accept
                // is pressed.
                dr["ReportHeaderFontFace"] = this.printingSettings.ReportHeaderFontFace;
                dr["ReportHeaderFontSize"] = this.printingSettings.ReportHeaderFontSize;
                // The FontStyle enum is stored as its int value, and it is a flags value, so for
                // example Bold plus Italic is stored as their combined bits.
                dr["ReportHeaderFontStyle"] = (int)this.printingSettings.ReportHeaderFontStyle;
                dr["PageHeaderFontFace"] = this.printingSettings.PageHeaderFontFace;
                dr["PageHeaderFontSize"] = this.printingSettings.PageHeaderFontSize;
                dr["PageHeaderFontStyle"] = (int)this.printingSettings.PageHeaderFontStyle;
                dr["GridHeaderFontFace"] = this.printingSettings.GridHeaderFontFace;
                dr["GridHeaderFontSize"] = this.printingSettings.GridHeaderFontSize;
                dr["GridHeaderFontStyle"] = (int)this.printingSettings.GridHeaderFontStyle;
                dr["GridDataFontFace"] = this.printingSettings.GridDataFontFace;
                dr["GridDataFontSize"] = this.printingSettings.GridDataFontSize;
                dr["GridDataFontStyle"] = (int)this.printingSettings.GridDataFontStyle;
                dr["PageFooterFontFace"] = this.printingSettings.PageFooterFontFace;
                dr["PageFooterFontSize"] = this.printingSettings.PageFooterFontSize;
                dr["PageFooterFontStyle"] = (int)this.printingSettings.PageFooterFontStyle;

                // Attaches the row only after every field is set. From here it takes part in the
                // save and in the rebuild of printingSettings below.
                this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Add(dr);

            } else {
                //修改
                dr.BeginEdit ();

                // Writes back the same name that matched in the scan, so the row keeps its
                // identity.
                dr["PrintingSettingsName"] = this.printingSettingsName;
                dr["HorizontalScaleToOnePage"] = this.printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
                dr["VerticalScaleToOnePage"] = this.printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
                dr["PrinterName"] = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
                dr["Landscape"] = this.printingSettingsForm.rbtnLandscape.Checked;
                dr["UsingPrinterPaperSize"] = this.printingSettingsForm.rbtnPrinterPaperSize.Checked;
                if (this.printingSettingsForm.cmbCustomPaperSize.SelectedItem  != null) {
                    dr["CustomPaperSizeName"] = this.printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
                }
                if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null) {
                    dr["PrinterPaperSizeName"] = this.printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
                }
                dr["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtBottomMargin.Text));
                dr["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtLeftMargin.Text));
                dr["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRightMargin.Text));
                dr["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtTopMargin.Text));
                dr["PrintRowSpacing"] = this.printingSettingsForm.chkPrintRowSpacing.Checked;
                dr["RowSpacing"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtRowSpacing.Text));
                dr["FixPageRows"] = this.printingSettingsForm.chkFixPageRows.Checked;
                if (this.printingSettingsForm.chkFixPageRows.Checked) {
                    dr["PageRows"] = Convert.ToInt32(this.printingSettingsForm.txtPageRows.Text);
                }
                dr["PrintBlankColumn"] = this.printingSettingsForm.chkPrintBlankColumn.Checked;
                dr["PrintGridStructure"] = this.printingSettingsForm.chkPrintGridStructure.Checked;
                dr["PrintZero"] = this.printingSettingsForm.chkPrintZero.Checked;
                dr["PrintPageNumber"] = this.printingSettingsForm.chkGridPrintPageNumber.Checked;
                dr["PageNumberLocation"] = this.printingSettingsForm.cmbGridPageNumberLocation.SelectedIndex;
                dr["ReportHeaderRowHeight"] = Fundamental .MillimeterToCentiinch (decimal .Parse (this.printingSettingsForm .txtReportHeaderRowHeight.Text));
                dr["PageHeaderRowHeight"] = Fundamental .MillimeterToCentiinch (decimal .Parse (this.printingSettingsForm.txtPageHeaderRowHeight.Text));
                dr["GridHeaderRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtGridHeaderRowHeight.Text));
                dr["GridDataRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtGridDataRowHeight.Text));
                dr["PageFooterRowHeight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(this.printingSettingsForm.txtPageFooterRowHeight.Text));
                dr["ReportHeaderFontFace"] = this .printingSettings.ReportHeaderFontFace;
                dr["ReportHeaderFontSize"] = this.printingSettings.ReportHeaderFontSize ;
                dr["ReportHeaderFontStyle"] = (int)this.printingSettings .ReportHeaderFontStyle ;
                dr["PageHeaderFontFace"] = this.printingSettings.PageHeaderFontFace;
                dr["PageHeaderFontSize"] = this.printingSettings.PageHeaderFontSize;
                dr["PageHeaderFontStyle"] = (int)this.printingSettings.PageHeaderFontStyle;
                dr["GridHeaderFontFace"] = this.printingSettings.GridHeaderFontFace;
                dr["GridHeaderFontSize"] = this.printingSettings.GridHeaderFontSize;
                dr["GridHeaderFontStyle"] = (int)this.printingSettings.GridHeaderFontStyle;
                dr["GridDataFontFace"] = this.printingSettings.GridDataFontFace;
                dr["GridDataFontSize"] = this.printingSettings.GridDataFontSize;
                dr["GridDataFontStyle"] = (int)this.printingSettings.GridDataFontStyle;
                dr["PageFooterFontFace"] = this.printingSettings.PageFooterFontFace;
                dr["PageFooterFontSize"] = this.printingSettings.PageFooterFontSize;
                dr["PageFooterFontStyle"] = (int)this.printingSettings.PageFooterFontStyle;

                // Ends the grouped edit; the row is now in its Modified state.
                dr.EndEdit ();
            }
            #endregion

            //保存至数据文件
            SavePrintingSettingsToFile();

            //将当前设置应用至printingSettings对象
            SetGridPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref printingSettings,dataSetCustomPaperSizes);

            //如果是界面方式打印，则重新应用设置
            if (this.printingForm != null ) {
                //当点确定按钮时，
                if (!this .pageSettingsQueried )  {
                    // Invalidating makes the preview control render the pages again with the
                    // settings applied below.
                    this.printingForm.PrintPreviewControl1 .InvalidatePreview();

                    // Printer name, orientation and margins are copied from the rebuilt
                    // printingSettings onto the document's default page settings.
                    if (this.dataSetPrintingSettings.Tables[DataAccess.DataTableGridPrintingSettings.TableGridPrintingSettings].Rows.Count > 0) {
                        this.printDocument.PrinterSettings.PrinterName = this.printingSettings.PrinterName;
                        this.printDocument.DefaultPageSettings.Landscape = this.printingSettings.Landscape;
                        this.printDocument.DefaultPageSettings.Margins = this.printingSettings.Margins;

                        // Paper size is written to both the document's default page settings and
                        // the printer settings' default page settings, so both hold the same size.
                        // In printer-paper mode a null PrinterPaperSize leaves both as they were.
                        // In custom mode CustomPaperSize is assigned as it is.
                        if (printingSettings.UsingPrinterPaperSize) {
                            if (printingSettings.PrinterPaperSize != null) {
                                this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
                                this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.PrinterPaperSize;
                            }
                        } else {
                            this.printDocument.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
                            this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize = this.printingSettings.CustomPaperSize;
                        }

                    }
                }
            }

            // The form is always closed, then disposed. A later call must therefore create a new
            // settings form.
            this.printingSettingsForm.Close();
            this.printingSettingsForm.Dispose();

        }

        /// <summary>
        /// RejectChanges rolls back every uncommitted change in both datasets, not just the current
        /// settings row. Custom paper rows marked by the delete handler are restored, and rows
        /// added since the last commit are dropped.
        /// </summary>
        private void PrintingSettingsForm_btnCancel_Click(object sender, EventArgs e) {
            if (this.dataSetPrintingSettings != null) {
                this.dataSetPrintingSettings.RejectChanges ();
            }

            if (this.dataSetCustomPaperSizes != null) {
                this.dataSetCustomPaperSizes.RejectChanges();
            }
        }

        /// <summary>
        /// Runs whenever a printer is picked. If neither paper radio is checked yet, both radios
        /// and both combos are enabled and printer paper is chosen as the default mode.
        /// </summary>
        private void PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged(object sender, EventArgs e) {
            if (!this.printingSettingsForm.rbtnPrinterPaperSize.Checked  & !this.printingSettingsForm.rbtnCustomPaperSize.Checked ) {
                this.printingSettingsForm.cmbCustomPaperSize.Enabled = true;
                this.printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
                this.printingSettingsForm.rbtnPrinterPaperSize.Enabled = true;
                this.printingSettingsForm.rbtnCustomPaperSize.Enabled = true;
                this.printingSettingsForm.rbtnPrinterPaperSize.Checked = true;
            }

            // Setting PrinterName makes PrinterSettings.PaperSizes report the papers of the newly
            // chosen printer, which the loop below lists.
            this.printDocument.PrinterSettings.PrinterName = this.printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
            // paperSizes holds the papers the combo lists, in its order, so the size label can
            // look the chosen paper up by the combo index.
            this.paperSizes = new PrinterSettings.PaperSizeCollection(new PaperSize[0]);
            // The old printer's papers are cleared from the combo, and paperSizes is replaced, so
            // index i in the combo and paperSizes[i] always name the same paper.
            this.printingSettingsForm.cmbPrinterPaperSize.Items.Clear();
            foreach(PaperSize paperSize in this.printDocument .PrinterSettings.PaperSizes ) {
                // Entries whose Kind is Custom are left out of both lists together, which keeps
                // the two indexes aligned.
                if (paperSize.Kind != PaperKind.Custom) {
                 this.printingSettingsForm.cmbPrinterPaperSize.Items.Add(paperSize.PaperName);
                 this.paperSizes.Add(paperSize);
                }
            }

            // Accept is disabled when the printer-paper mode is chosen but the printer reports no
            // non-custom papers, since the accept checks would otherwise stop on an empty combo.
            if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked  && this.printingSettingsForm.cmbPrinterPaperSize.Items.Count == 0) {
                this.printingSettingsForm.btnAccept.Enabled = false;
            } else {
                this.printingSettingsForm.btnAccept.Enabled = true;
            }

        }

        /// <summary>
        /// Shows the chosen custom paper's width × height in millimetres, each rounded to two
        /// decimals; for example, a converted width of 215.90004 is shown as 215.9. The lookup uses
        /// the combo index into printingSettings.CustomPaperSizes, so the combo must list those
        /// papers in the same order.
        /// </summary>
        private void PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.printingSettings!=null && this.printingSettingsForm.rbtnCustomPaperSize.Checked  && this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0) {
                this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width ), 2).ToString()+ " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height ), 2).ToString();
            }
        }

        /// <summary>
        /// Same label format as the custom handler, but the paper is read from paperSizes, which
        /// the printer handler filled in the combo's order.
        /// </summary>
        private void PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.printingSettings != null && this.printingSettingsForm.rbtnPrinterPaperSize.Checked&& this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0) {
                this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
            }
        }

        /// <summary>
        /// CheckedChanged fires on both radios when the choice flips, so only the radio that became
        /// checked does any work. This handler enables only the custom combo.
        /// </summary>
        private void PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged(object sender, EventArgs e) {
            if (this.printingSettingsForm.rbtnCustomPaperSize.Checked   ) {
                this.printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
                this.printingSettingsForm.cmbCustomPaperSize.Enabled = true;

                // The extra Count check keeps the index lookup from running while printingSettings
                // holds no custom papers.
                if (this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0 && this.printingSettings.CustomPaperSizes .Count> 0) {
                    this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }

        /// <summary>
        /// The mirror of the custom handler: it enables only the printer combo and shows the size
        /// from paperSizes when a paper is selected.
        /// </summary>
        private void PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged(object sender, EventArgs e) {
            if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked ) {
                this.printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
                this.printingSettingsForm.cmbCustomPaperSize.Enabled = false;

                if (this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0) {
                    this.printingSettingsForm.lblPaperSize.Text = Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString() + " × " + Math.Round(Fundamental.CentiinchToMillimeter(this.paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }

        /// <summary>
        /// Reuses the existing paper dialog unless it was never created or has been disposed after
        /// closing, in which case a new one is made.
        /// </summary>
        private void PrintingSettingsForm_btnAddNewCustomPaperSize_Click(object sender, EventArgs e) {
            if (customPaperSizeForm == null) {
                CustomPaperSizeForm_Initialize();
            } else {
                if (customPaperSizeForm.IsDisposed) {
                    CustomPaperSizeForm_Initialize();
                }
            }

            // Both accept handlers are removed before one is added, so exactly one is attached
            // whichever mode the dialog was last used in. Removing a handler that is not attached
            // has no effect, and a new delegate for the same method and target matches the
            // attached one.
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click += new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);

            customPaperSizeForm.ShowDialog();
        }

        /// <summary>
        /// 删除自定义纸张
        /// </summary>
        private void PrintingSettingsForm_btnDeleteCustomPaperSize_Click(object sender, EventArgs e) {
            // Each list item's Tag holds its DataRow in the custom paper-size table, which is how
            // the delete reaches the data.
            if (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0) {
                MessageBox.Show("请选择要删除的自定义纸张", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataRow dr;
            if (MessageBox.Show("确定删除这 " + this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count.ToString() + " 个自定义纸张吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==DialogResult.Yes  ) {
                // Each pass deletes the data row of the first selected item and removes that item,
                // which shrinks SelectedItems and ends the loop. Delete only marks a committed row
                // as Deleted, so the cancel handler can restore it, while a row added since the
                // last commit is removed outright.
                while (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count>0) {
                    dr = (DataRow)this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
                    dr.Delete();
                    this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Remove();
                }
            }
        }

        /// <summary>
        /// Only the first selected item is loaded when several are selected. Its row values are
        /// copied into the dialog fields as text before the dialog opens.
        /// </summary>
        private void PrintingSettingsForm_btnModifyCustomPaperSize_Click(object sender, EventArgs e) {
            if (this.printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0) {
                MessageBox.Show("请选择要修改的自定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (customPaperSizeForm == null) {
                CustomPaperSizeForm_Initialize();
            } else {
                if (customPaperSizeForm.IsDisposed) {
                    CustomPaperSizeForm_Initialize();
                }
            }

            // Same handler swap as the add handler, but this time the modify handler is attached
            // so Accept updates the existing row.
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click += new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);

            DataRow dr = (DataRow)this.printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
            customPaperSizeForm.txtCustomPaperName.Text = dr["CustomPaperName"].ToString();
            customPaperSizeForm.txtPaperHeight.Text = dr["CustomPaperHeight"].ToString();
            customPaperSizeForm.txtPaperWidth.Text = dr["CustomPaperWidth"].ToString();

            customPaperSizeForm.ShowDialog();
        }

        /// <summary>
        /// Double-click takes the same path as the Modify button, including the warning when no
        /// item is selected.
        /// </summary>
        private void PrintingSettingsForm_lvwCustomPaperSize_DoubleClick(object sender, EventArgs e) {
            this.PrintingSettingsForm_btnModifyCustomPaperSize_Click(sender, e);
        }

        /// <summary>
        /// Fields are blanked only here, when a new dialog is created; a dialog that is reused
        /// keeps whatever text its fields last held.
        /// </summary>
        private void CustomPaperSizeForm_Initialize() {
            this.customPaperSizeForm = new CustomPaperSizeForm();
            customPaperSizeForm.txtCustomPaperName.Text = "";
            customPaperSizeForm.txtPaperWidth.Text = "";
            customPaperSizeForm.txtPaperHeight.Text = "";
        }
    }
}
