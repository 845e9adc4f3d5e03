/*
 * Lets users add and edit custom paper sizes and pick the fonts for five report regions, draws
 * grid and cell content onto a printed page, and releases the objects the class owns. The paper
 * handlers check the custom paper form's input, then keep four things in step: the dataset table,
 * the list view, the settings' PaperSize list and the paper combo box, with each list row's Tag
 * pointing at its DataRow. The five font handlers copy a dialog's choice into the settings and
 * into a text box. The cell and grid drawers measure text, place it in its rectangle and pass it
 * to the static DrawString, which adjusts units and font size when printing under Mono; they share
 * the printDocument, solidBrushContent and penBorder fields. Dispose releases the forms, dialogs,
 * data sets, pens, brush and font.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// GridPrinting的摘要说明。
    /// </summary>
    public partial class GridPrinting : IDisposable
    {
        #region 方法
        
        /// <summary>
        /// 自定义纸张添加窗口确定按钮的相关事件
        /// </summary>
        private void CustomPaperSizeForm_AddNew_btnAccept_Click(object sender, EventArgs e)
        {
            // Checks run in this order: name, width, height, then uniqueness. Each failure shows a
            // message, moves focus to the box at fault and returns before anything is added, so a
            // rejected entry leaves the table, list and settings unchanged.
            if (string.IsNullOrEmpty(customPaperSizeForm.txtCustomPaperName.Text.Trim()))
            {
                MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtCustomPaperName.Focus();
                return;
            }

            // The numeric test reads the raw text, while the values stored and converted below are
            // trimmed first.
            if (!Information.IsNumeric(customPaperSizeForm.txtPaperWidth.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtPaperWidth.Focus();
                return;
            }

            if (!Information.IsNumeric(customPaperSizeForm.txtPaperHeight.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtPaperHeight.Focus();
                return;
            }

            // The name is looked up in the custom paper table through a RowFilter expression.
            // Single quotes are doubled so the name stays one string literal; for example, Ab'c
            // becomes the filter CustomPaperName='Ab''c'.
            using (DataView dataView = new DataView())
            {
                dataView.Table = dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
                dataView.RowFilter = "CustomPaperName='" + customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
                if (dataView.Count > 0)
                {
                    MessageBox.Show("自定义纸张：" + customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    customPaperSizeForm.txtCustomPaperName.Focus();
                    return;
                }
            }

            // The entry goes to four places that must stay in step: the DataTable row, a ListView
            // row whose Tag holds that DataRow (the modify handler reads it back from there), the
            // settings' PaperSize list, and the combo box of paper names.
            DataRow dataRow = dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].NewRow();
            dataRow["CustomPaperName"] = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            dataRow["CustomPaperWidth"] = customPaperSizeForm.txtPaperWidth.Text.Trim();
            dataRow["CustomPaperHeight"] = customPaperSizeForm.txtPaperHeight.Text.Trim();
            dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Add(dataRow);

            ListViewItem lvItem = new ListViewItem();
            lvItem.Tag = dataRow;
            lvItem.Text = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            lvItem.SubItems.Add(customPaperSizeForm.txtPaperWidth.Text.Trim());
            lvItem.SubItems.Add(customPaperSizeForm.txtPaperHeight.Text.Trim());
            printingSettingsForm.lvwCustomPaperSize.Items.Add(lvItem);

            // Width and height stay as text in the table and list, but are converted for
            // PaperSize, whose dimensions are in hundredths of an inch. Convert.ToDecimal parses
            // with the current culture.
            string paperName = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            int width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperWidth.Text.Trim()));
            int height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperHeight.Text.Trim()));
            PaperSize paperSize = new PaperSize(paperName, width, height);
            printingSettings.CustomPaperSizes.Add(paperSize);
            printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);

            // The form is left open, with cleared fields and focus on the name box, so several
            // sizes can be added in one session; the modify handler closes its form instead.
            customPaperSizeForm.txtCustomPaperName.Clear();
            customPaperSizeForm.txtPaperHeight.Clear();
            customPaperSizeForm.txtPaperWidth.Clear();
            customPaperSizeForm.txtCustomPaperName.Focus();
        }

        /// <summary>
        /// 自定义纸张修改窗口确定按钮的相关事件
        /// </summary>
        private void CustomPaperSizeForm_Modify_btnAccept_Click(object sender, EventArgs e)
        {
            // This is the same validation as adding, except that the uniqueness test below is
            // skipped when the name is unchanged, so a size can be edited without clashing with
            // its own row.
            if (string.IsNullOrEmpty(customPaperSizeForm.txtCustomPaperName.Text.Trim()))
            {
                MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtCustomPaperName.Focus();
                return;
            }

            if (!Information.IsNumeric(customPaperSizeForm.txtPaperWidth.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtPaperWidth.Focus();
                return;
            }

            if (!Information.IsNumeric(customPaperSizeForm.txtPaperHeight.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customPaperSizeForm.txtPaperHeight.Focus();
                return;
            }

            // The comparison is against the text of the first selected ListView item, so the
            // handler needs an item selected in the list; that same item also supplies the DataRow
            // below.
            if (customPaperSizeForm.txtCustomPaperName.Text.Trim() !=
                printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Text)
            {
                using (DataView dataView = new DataView())
                {
                    dataView.Table = dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
                    dataView.RowFilter = "CustomPaperName='" + customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
                    if (dataView.Count > 0)
                    {
                        MessageBox.Show("自定义纸张：" + customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        customPaperSizeForm.txtCustomPaperName.Focus();
                        return;
                    }
                }
            }

            // The settings' PaperSize is found by the name still held in the DataRow, so this loop
            // must run before the row is overwritten. Every PaperSize with that name is updated;
            // if none matches, only the table and list change.
            DataRow dataRow = (DataRow)printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
            for (int index = 0; index < printingSettings.CustomPaperSizes.Count; index++)
            {
                if (printingSettings.CustomPaperSizes[index].PaperName == dataRow["CustomPaperName"].ToString())
                {
                    printingSettings.CustomPaperSizes[index].PaperName = customPaperSizeForm.txtCustomPaperName.Text.Trim();
                    printingSettings.CustomPaperSizes[index].Width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperWidth.Text.Trim()));
                    printingSettings.CustomPaperSizes[index].Height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperHeight.Text.Trim()));
                }
            }

            // BeginEdit and EndEdit group the three assignments into one edit of the row.
            dataRow.BeginEdit();
            dataRow["CustomPaperName"] = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            dataRow["CustomPaperWidth"] = customPaperSizeForm.txtPaperWidth.Text.Trim();
            dataRow["CustomPaperHeight"] = customPaperSizeForm.txtPaperHeight.Text.Trim();
            dataRow.EndEdit();

            // The selected item is edited in place; sub-items 1 and 2 are the width and height
            // columns that the add handler created.
            ListViewItem lvItem = printingSettingsForm.lvwCustomPaperSize.SelectedItems[0];
            lvItem.Text = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            lvItem.SubItems[1].Text = customPaperSizeForm.txtPaperWidth.Text.Trim();
            lvItem.SubItems[2].Text = customPaperSizeForm.txtPaperHeight.Text.Trim();

            // The combo is rebuilt from the settings list rather than edited, because the position
            // of the renamed entry within the combo is not tracked.
            printingSettingsForm.cmbCustomPaperSize.Items.Clear();
            foreach (PaperSize paperSize in printingSettings.CustomPaperSizes)
            {
                printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);
            }
            // Unlike adding, a successful edit closes and disposes the dialog.
            customPaperSizeForm.Close();
            customPaperSizeForm.Dispose();
        }

        /// <summary>
        /// 报表头字体按钮的相关事件
        /// </summary>
        private void PrintingSettingsForm_btnReportHeaderFont_Click(object sender, EventArgs e)
        {
            // Each font button follows the same pattern. The stored face, size and style build a
            // temporary Font that preselects the dialog, and only on OK are the three parts copied
            // back and shown as name,size,style text. Turning ShowEffects off hides the dialog's
            // strikeout, underline and color options. The preset Font is disposed at the end of
            // the using block; after OK, the values are read from the dialog's own selection.
            fDlgReportHeader.ShowEffects = false;
            using (Font font = new Font(printingSettings.ReportHeaderFontFace, printingSettings.ReportHeaderFontSize, printingSettings.ReportHeaderFontStyle))
            {
                fDlgReportHeader.Font = font;
                if (fDlgReportHeader.ShowDialog() == DialogResult.OK)
                {
                    printingSettings.ReportHeaderFontFace = fDlgReportHeader.Font.Name;
                    printingSettings.ReportHeaderFontSize = fDlgReportHeader.Font.Size;
                    printingSettings.ReportHeaderFontStyle = fDlgReportHeader.Font.Style;
                    // fontStyleArray is indexed by the FontStyle flag value, so a combined style
                    // uses its combined number; for example, Bold | Italic = 1 + 2 = 3 picks entry
                    // 3.
                    printingSettingsForm.txtReportHeaderFont.Text = fDlgReportHeader.Font.Name + "," + fDlgReportHeader.Font.Size + "," + fontStyleArray[(int)fDlgReportHeader.Font.Style];
                }
            }
        }

        /// <summary>
        /// 页头字体按钮的相关事件
        /// </summary>
        private void PrintingSettingsForm_btnPageHeaderFont_Click(object sender, EventArgs e)
        {
            // This is the same pattern as the report header button, applied to the page header
            // settings and fDlgPageHeader.
            fDlgPageHeader.ShowEffects = false;
            using (Font font = new Font(printingSettings.PageHeaderFontFace, printingSettings.PageHeaderFontSize, printingSettings.PageHeaderFontStyle))
            {
                fDlgPageHeader.Font = font;
                if (fDlgPageHeader.ShowDialog() == DialogResult.OK)
                {
                    printingSettings.PageHeaderFontFace = fDlgPageHeader.Font.Name;
                    printingSettings.PageHeaderFontSize = fDlgPageHeader.Font.Size;
                    printingSettings.PageHeaderFontStyle = fDlgPageHeader.Font.Style;
                    printingSettingsForm.txtPageHeaderFont.Text = fDlgPageHeader.Font.Name + "," + fDlgPageHeader.Font.Size + "," + fontStyleArray[(int)fDlgPageHeader.Font.Style];
                }
            }
        }

        /// <summary>
        /// 栏头字体按钮的相关事件
        /// </summary>
        private void PrintingSettingsForm_btnGridHeaderFont_Click(object sender, EventArgs e)
        {
            // This is the same pattern as the report header button, applied to the grid header
            // settings and fDlgGridHeader.
            fDlgGridHeader.ShowEffects = false;
            using (Font font = new Font(printingSettings.GridHeaderFontFace, printingSettings.GridHeaderFontSize, printingSettings.GridHeaderFontStyle))
            {
                fDlgGridHeader.Font = font;
                if (fDlgGridHeader.ShowDialog() == DialogResult.OK)
                {
                    printingSettings.GridHeaderFontFace = fDlgGridHeader.Font.Name;
                    printingSettings.GridHeaderFontSize = fDlgGridHeader.Font.Size;
                    printingSettings.GridHeaderFontStyle = fDlgGridHeader.Font.Style;
                    printingSettingsForm.txtGridHeaderFont.Text = fDlgGridHeader.Font.Name + "," + fDlgGridHeader.Font.Size + "," + fontStyleArray[(int)fDlgGridHeader.Font.Style];
                }
            }
        }

        /// <summary>
        /// 栏尾字体按钮的相关事件
        /// </summary>
        private void PrintingSettingsForm_btnGridDataFont_Click(object sender, EventArgs e)
        {
            // This is the same pattern as the report header button, applied to the grid data
            // settings and fDlgGridData.
            fDlgGridData.ShowEffects = false;
            using (Font font = new Font(printingSettings.GridDataFontFace, printingSettings.GridDataFontSize, printingSettings.GridDataFontStyle))
            {
                fDlgGridData.Font = font;
                if (fDlgGridData.ShowDialog() == DialogResult.OK)
                {
                    printingSettings.GridDataFontFace = fDlgGridData.Font.Name;
                    printingSettings.GridDataFontSize = fDlgGridData.Font.Size;
                    printingSettings.GridDataFontStyle = fDlgGridData.Font.Style;
                    printingSettingsForm.txtGridDataFont.Text = fDlgGridData.Font.Name + "," + fDlgGridData.Font.Size + "," + fontStyleArray[(int)fDlgGridData.Font.Style];
                }
            }
        }

        /// <summary>
        /// 页尾字体按钮的相关事件
        /// </summary>
        private void PrintingSettingsForm_btnPageFooterFont_Click(object sender, EventArgs e)
        {
            // This is the same pattern as the report header button, applied to the page footer
            // settings and fDlgPageFooter.
            fDlgPageFooter.ShowEffects = false;
            using (Font font = new Font(printingSettings.PageFooterFontFace, printingSettings.PageFooterFontSize, printingSettings.PageFooterFontStyle))
            {
                fDlgPageFooter.Font = font;
                if (fDlgPageFooter.ShowDialog() == DialogResult.OK)
                {
                    printingSettings.PageFooterFontFace = fDlgPageFooter.Font.Name;
                    printingSettings.PageFooterFontSize = fDlgPageFooter.Font.Size;
                    printingSettings.PageFooterFontStyle = fDlgPageFooter.Font.Style;
                    printingSettingsForm.txtPageFooterFont.Text = fDlgPageFooter.Font.Name + "," + fDlgPageFooter.Font.Size + "," + fontStyleArray[(int)fDlgPageFooter.Font.Style];
                }
            }
        }

        /// <summary>
        ///在 Rect 中绘制文本. Printing under Mono, libgdiplus places text in points whatever the
        ///page unit, so in the page's hundredths of an inch it lands 100/72 too far and outside its
        ///clip, and sizes its font 96/72 too large: there it is drawn with the page unit Point,
        ///Rect in points and the font at 72/96 of its size, the same place and size. The sheet's and
        ///continuous printing draw their printed text through it too.
        /// </summary>
        internal static void DrawString(PrintDocument printDocument, System.Drawing.Printing.PrintPageEventArgs e, string text, Font font, Brush brush, RectangleF Rect, StringFormat strFormat)
        {
            // Off Mono, and in print preview even on Mono, the text goes straight to the page's
            // Graphics with the caller's rectangle and font unchanged.
            if (Type.GetType("Mono.Runtime") == null || printDocument.PrintController.IsPreview)
            {
                e.Graphics.DrawString(text, font, brush, Rect, strFormat);
                return;
            }
            // The Graphics state is saved before the page unit is switched, so Restore puts the
            // unit back before the caller's next drawing call.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.PageUnit = GraphicsUnit.Point;
            // The size is taken in points and scaled by 72/96; for example, a 12 pt font is drawn
            // as 9 pt.
            using (Font printFont = new Font(font.FontFamily, font.SizeInPoints * 72f / 96f, font.Style, GraphicsUnit.Point))
            {
                // Each rectangle value in hundredths of an inch is multiplied by 0.72 (72 points
                // per inch over 100) to give points; for example, X = 250 becomes 180.
                e.Graphics.DrawString(text, printFont, brush, new RectangleF(Rect.X * 0.72f, Rect.Y * 0.72f, Rect.Width * 0.72f, Rect.Height * 0.72f), strFormat);
            }
            e.Graphics.Restore(state);
        }

        /// <summary>
        ///绘制单元格数据
        /// </summary>
        /// <param name="e">PrintPage事件中的参数</param>
        /// <param name="Rect">要绘制的文本区域</param>
        /// <param name="cell">单元格的文本和格式信息</param>
        /// <param name="scale">字体缩放比例</param>
        private void DrawCell(System.Drawing.Printing.PrintPageEventArgs e, RectangleF Rect, Cell cell, float scale)
        {
            //文本字符串的输出方式设置：水平、垂直对齐，中文附加格式设置等
            StringFormat strFormat = StringFormat.GenericDefault;
            // A null cell draws nothing.
            if (cell != null)
            {
                // The format takes its alignment from cell.Format.
                strFormat.Alignment = cell.Format.HAlign;

                //取文本区域高、宽初值
                RectangleF printData;
                int charFitted, linesFitted;
                string text = null;
                // A cell without a Name prints its own Text, trimmed; a named cell prints
                // FormattedText, which is not trimmed here.
                if (cell.Name == null)
                {
                    text = cell.Text.Trim();
                }
                else
                {
                    text = cell.FormattedText;
                }


                // The font is built from the cell's format and then passed through GetScaleFont.
                // That call returns either a new, smaller font or, for scales of 1 or more, this
                // same instance.
                using (Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle))
                {

                    using (Font fontScale = GetScaleFont(scale, font))
                    {
                        // Empty text, or a rectangle 2 units wide or less, draws nothing.
                        if (!string.IsNullOrEmpty(text) && Rect.Width > 2f)
                        {
                            // The height is measured from the drawn text within the cell's width
                            // and height, and the vertical alignment branches below place the box
                            // using that height.
                            SizeF szText = e.Graphics.MeasureString(text, fontScale, new SizeF(Rect.Width, Rect.Height), strFormat, out charFitted, out linesFitted);
                            // Only one of the three placements runs for a given VAlign. Bottom
                            // places a box of the measured height against the bottom edge; for
                            // example, in a 40-high cell, text 15 high starts 25 below the top.
                            if (cell.Format.VAlign == VerticalAlignment.Bottom)
                            {
                                printData = new RectangleF(Rect.Left, Rect.Top + (Rect.Height - szText.Height), Rect.Width, szText.Height);
                                DrawString(printDocument, e, text, fontScale, solidBrushContent, printData, strFormat);
                            }

                            // Middle centers the measured box by rounding the gap up and adding 1;
                            // with heights 40 and 15 the offset is ceil(12.5) + 1 = 14.
                            if (cell.Format.VAlign == VerticalAlignment.Middle)
                            {
                                printData = new RectangleF(Rect.Left, (float)(Rect.Top + Math.Ceiling(((Rect.Height - szText.Height) / 2f)) + 1f), Rect.Width, szText.Height);
                                DrawString(printDocument, e, text, fontScale, solidBrushContent, printData, strFormat);
                            }

                            // Top uses the whole cell rectangle, so the text starts at the top
                            // edge and may use all of the height.
                            if (cell.Format.VAlign == VerticalAlignment.Top)
                            {
                                printData = new RectangleF(Rect.Left, Rect.Top, Rect.Width, Rect.Height);
                                DrawString(printDocument, e, text, fontScale, solidBrushContent, printData, strFormat);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///绘制表格单元格的内容
        /// </summary>
        /// <param name="e">PrintPage事件中的参数</param>
        /// <param name="Rect">要绘制的文本区域</param>
        /// <param name="text">要绘制的文本</param>
        /// <param name="stringAlignment">文本的对齐方式</param>
        /// <param name="f">要绘制文本的字体</param>
        private void DrawGridNode(System.Drawing.Printing.PrintPageEventArgs e, RectangleF Rect, string text, StringAlignment stringAlignment, Font f, bool drawBorder)
        {
            //文本字符串的输出方式设置：水平、垂直对齐，中文附加格式设置等
            StringFormat strFormat = StringFormat.GenericDefault;
            // Assigning FormatFlags replaces any flags the format had with MeasureTrailingSpaces
            // alone. NoWrap is not set, so long text wraps within the measured width.
            strFormat.Alignment = stringAlignment;

            //文本字符串的输出方式设置：不截断字符串、允许自动换行
            strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            
            // The border is drawn as four separate lines with penBorder before the text, so the
            // text lies over them.
            if (drawBorder == true)
            {
                //画连框
                //上边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y, Rect.X + Rect.Width, Rect.Y);
                //左边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y, Rect.X, Rect.Y + Rect.Height);
                //下边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y + Rect.Height, Rect.X + Rect.Width, Rect.Y + Rect.Height);
                //右边框
                e.Graphics.DrawLine(penBorder, Rect.X + Rect.Width, Rect.Y, Rect.X + Rect.Width, Rect.Y + Rect.Height);
            }

            if (!string.IsNullOrEmpty(text) && Rect.Width > 2f)
            {
                // The text area is inset 2 units on each side so the text does not touch the
                // border lines; for example, X 100 with width 50 becomes X 102 with width 46.
                RectangleF nodeRect = Rect;
                nodeRect.X += 2f;
                nodeRect.Width -= 4f;

                //取文本区域高、宽
                SizeF sizeF;
                int charFitted, linesFitted;
                sizeF = e.Graphics.MeasureString(text, f, new SizeF(nodeRect.Width, nodeRect.Height), strFormat, out charFitted, out linesFitted);

                // The measured block is centered vertically, with the gap rounded up and shifted 1
                // lower, as in DrawCell's Middle case.
                RectangleF resF = new RectangleF(nodeRect.Left, (float)(nodeRect.Top + Math.Ceiling(((nodeRect.Height - sizeF.Height) / 2f)) + 1f), nodeRect.Width, sizeF.Height);
                DrawString(printDocument, e, text, f, solidBrushContent, resF, strFormat);
            }
        }

        /// <summary>
        ///绘制表格单元格的内容
        /// </summary>
        /// <param name="e">PrintPage事件中的参数</param>
        /// <param name="Rect">要绘制的文本区域</param>
        /// <param name="text">要绘制的文本</param>
        /// <param name="stringAlignment">文本的对齐方式</param>
        /// <param name="f">要绘制文本的字体</param>
        /// <param name="drawBorder">是否绘制表格线</param>
        /// <param name="drawEllipsis">超出范围时是否显示...,查看数据时有效</param>
        private void DrawGridNode(System.Drawing.Printing.PrintPageEventArgs e, RectangleF Rect, string text, StringAlignment stringAlignment, Font f, bool drawBorder, bool drawEllipsis)
        {
            //文本字符串的输出方式设置：水平、垂直对齐，中文附加格式设置等
            StringFormat strFormat = StringFormat.GenericDefault;
            // This overload lets the caller choose between wrapping and one-line truncation;
            // without drawEllipsis, the format keeps its default flags and the text wraps.
            strFormat.Alignment = stringAlignment;

            //当不设置这两个属性值时,超出文本区域的文本将会自动换行显示(图纸无超出范围显示)
            if (drawEllipsis == true)
            {
                //文本字符串的输出方式设置：截断字符串、文本结尾用...来替代
                strFormat.FormatFlags = StringFormatFlags.NoWrap;
                // EllipsisWord cuts at a word boundary when the single line is wider than the
                // inset area.
                strFormat.Trimming = StringTrimming.EllipsisWord;
            }

            if (drawBorder == true)
            {
                //画连框
                //上边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y, Rect.X + Rect.Width, Rect.Y);
                //左边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y, Rect.X, Rect.Y + Rect.Height);
                //下边框
                e.Graphics.DrawLine(penBorder, Rect.X, Rect.Y + Rect.Height, Rect.X + Rect.Width, Rect.Y + Rect.Height);
                //右边框
                e.Graphics.DrawLine(penBorder, Rect.X + Rect.Width, Rect.Y, Rect.X + Rect.Width, Rect.Y + Rect.Height);
            }
            
            // From here the text is inset, measured and centered exactly as in the other overload.
            // The measurement uses the format chosen above, so under NoWrap the measured height is
            // a single line.
            if (!string.IsNullOrEmpty(text) && Rect.Width > 2f)
            {
                RectangleF nodeRect = Rect;
                nodeRect.X += 2f;
                nodeRect.Width -= 4f;

                //取文本区域高、宽
                SizeF sizeF;
                int charFitted, linesFitted;
                sizeF = e.Graphics.MeasureString(text, f, new SizeF(nodeRect.Width, nodeRect.Height), strFormat, out charFitted, out linesFitted);

                RectangleF resF = new RectangleF(nodeRect.Left, (float)(nodeRect.Top + Math.Ceiling(((nodeRect.Height - sizeF.Height) / 2f)) + 1f), nodeRect.Width, sizeF.Height);
                DrawString(printDocument, e, text, f, solidBrushContent, resF, strFormat);
            }
        }

        /// <summary>
        ///绘制表格单元格的边框
        /// </summary>
        /// <param name="e">PrintPage事件中的参数</param>
        /// <param name="RectF">区域设置</param>
        /// <param name="pen">线条类型</param>
        private void DrawGridBorder(System.Drawing.Printing.PrintPageEventArgs e, RectangleF RectF, Pen pen)
        {
            // DrawRectangle centers the pen on the rectangle's edges, so a wide pen spreads half
            // inside and half outside RectF.
            e.Graphics.DrawRectangle(pen, RectF.X, RectF.Y, RectF.Width, RectF.Height);
        }

        /// <summary>
        ///绘制边框类型
        /// </summary>
        /// <param name="e">PrintPage事件中的参数</param>
        /// <param name="Rect">区域设置</param>
        /// <param name="cellStyle">边框类型</param>
        private void DrawCellStyle(System.Drawing.Printing.PrintPageEventArgs e, RectangleF Rect, CellStyle cellStyle)
        {
            // Horizontal edges are drawn in black with their own widths. Each one is extended by
            // half the width of the neighboring vertical border, so the corners close where the
            // thick vertical lines, centered on x and x + width, stick out.
            float x = Rect.X, y = Rect.Y;
            float width = Rect.Width, height = Rect.Height;

            if (cellStyle.Border.HasTopBorder == true)
            {
                if (cellStyle.Border.HasLeftBorder == false && cellStyle.Border.HasRightBorder == false)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), x, y, x + width, y);
                }
                if (cellStyle.Border.HasLeftBorder == true && cellStyle.Border.HasRightBorder == false)
                {
                    // For example, a left border 2 wide moves the start of the top line from x to
                    // x - 1.
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), x - cellStyle.Border.LeftBorderWidth / 2f, y, x + width, y);
                }
                if (cellStyle.Border.HasLeftBorder == false && cellStyle.Border.HasRightBorder == true)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), x, y, x + width + cellStyle.Border.RightBorderWidth / 2f, y);
                }
                if (cellStyle.Border.HasLeftBorder == true && cellStyle.Border.HasRightBorder == true)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth), x - cellStyle.Border.LeftBorderWidth / 2f, y, x + width + cellStyle.Border.RightBorderWidth / 2f, y);
                }
            }

            if (cellStyle.Border.HasBottomBorder == true)
            {
                if (cellStyle.Border.HasLeftBorder == false && cellStyle.Border.HasRightBorder == false)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), x, y + height, x + width, y + height);
                }
                if (cellStyle.Border.HasLeftBorder == true && cellStyle.Border.HasRightBorder == false)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), x - cellStyle.Border.LeftBorderWidth / 2f, y + height, x + width, y + height);
                }
                if (cellStyle.Border.HasLeftBorder == false && cellStyle.Border.HasRightBorder == true)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), x, y + height, x + width + cellStyle.Border.RightBorderWidth / 2f, y + height);
                }
                if (cellStyle.Border.HasLeftBorder == true && cellStyle.Border.HasRightBorder == true)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth), x - cellStyle.Border.LeftBorderWidth / 2f, y + height, x + width + cellStyle.Border.RightBorderWidth / 2f, y + height);
                }
            }

            // Vertical borders run only from y to y + height; the extended horizontal lines above
            // cover the corners.
            if (cellStyle.Border.HasLeftBorder == true)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.LeftBorderWidth), x, y, x, y + height);
            }

            if (cellStyle.Border.HasRightBorder == true)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.RightBorderWidth), x + width, y, x + width, y + height);
            }

            // Diagonals use the border's own color rather than black. The top-left diagonal runs
            // from the top-left corner to the bottom-right; the bottom-left diagonal runs from the
            // top-right corner to the bottom-left. With both set they form a cross.
            if (cellStyle.Border.HasTopLeftDiagonalLine == true)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.TopLeftDiagonalLineWidth), x, y, x + width, y + height);
            }

            if (cellStyle.Border.HasBottomLeftDiagonalLine == true)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.BottomLeftDiagonalLineWidth), x + width, y, x, y + height);
            }
        }

        /// <summary>
        /// 获取复选框符号的绘制区域
        /// </summary>
        private static Rectangle GetCheckBoxRectangle(RectangleF recF)
        {
            Rectangle rec = new Rectangle();
            // The box is centered in recF by half of the spare width and height, and the int cast
            // truncates; for example, X 10.0 with a spare width of 9 gives (int)14.5 = 14.
            rec.X = (int)(recF.X + ((recF.Width - defaultCheckBoxWidth) / 2f));
            rec.Y = (int)(recF.Y + ((recF.Height - defaultCheckBoxHeight) / 2f));
            rec.Width = defaultCheckBoxWidth;
            rec.Height = defaultCheckBoxHeight;
            return rec;
        }

        /// <summary>
        /// 根据缩放比率计算打印所需要的字体
        /// </summary>
        /// <param name="scale">比率</param>
        /// <param name="font">原始字体</param>
        private Font GetScaleFont(float scale, Font font)
        {
            Font fontScale = font;
            // The ranges do not overlap, so at most one branch replaces the font. Each new font is
            // built by name in points, with font.Size times a factor from 0.6 to 0.95.
            // Convert.ToInt32 rounds that size to a whole number, to even on a half: scale 0.45
            // with size 10 gives 8, and size 9 at scale 0.05 gives 5.4, which becomes 5.
            if (scale < 0.1)
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.6), font.Style);
            }

            if ((scale >= 0.1) && (scale < 0.2))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.65), font.Style);
            }

            if ((scale >= 0.2) && (scale < 0.3))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.7), font.Style);
            }

            if ((scale >= 0.3) && (scale < 0.4))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.75), font.Style);
            }

            if ((scale >= 0.4) && (scale < 0.5))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.8), font.Style);
            }

            if ((scale >= 0.5) && (scale < 0.6))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.85), font.Style);
            }

            if ((scale >= 0.6) && (scale < 0.7))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.9), font.Style);
            }

            if ((scale >= 0.7) && (scale < 0.8))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size * 0.95), font.Style);
            }

            // Between 0.8 and 1, the size only loses its fraction; for example, 10.5 rounds to 10
            // under round-to-even.
            if ((scale >= 0.8) && (scale < 1f))
            {
                fontScale = new Font(font.Name, Convert.ToInt32(font.Size), font.Style);
            }

            // For a scale of 1 or more, and also for NaN, no branch matches and the caller's own
            // font object is returned unchanged.
            return fontScale;
        }
        #endregion

        #region IDisposable 成员
        public void Dispose()
        {
            // Dispose(true) releases the owned objects, and GC.SuppressFinalize tells the runtime
            // it need not run a finalizer for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag makes any later call skip the release step.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // This releases both data sets, the content brush, the settings, custom paper
                    // and printing forms, the five font dialogs, the print document, both pens and
                    // fContentDefault.
                    dataSetCustomPaperSizes.Dispose();
                    dataSetPrintingSettings.Dispose();
                    solidBrushContent.Dispose();
                    printingSettingsForm.Dispose();
                    customPaperSizeForm.Dispose();
                    printingForm.Dispose();
                    fDlgGridData.Dispose();
                    fDlgGridHeader.Dispose();
                    fDlgPageFooter.Dispose();
                    fDlgPageHeader.Dispose();
                    fDlgReportHeader.Dispose();
                    printDocument.Dispose();
                    penBorder.Dispose();
                    penDoubleBorder.Dispose();
                    fContentDefault.Dispose();
                }
            }
            this.disposed = true;
        }
        #endregion
    }
}
