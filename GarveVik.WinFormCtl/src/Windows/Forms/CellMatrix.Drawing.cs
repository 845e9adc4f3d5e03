/*
 * Paints the cell matrix: the outer border, cell backgrounds and text, styled cell borders, grid
 * lines, and the overlays for selection, cut/copy and column resizing. Every grid pass walks only
 * the visible column and row ranges reported by bindedColumn and bindedRow, and uses their Fields
 * collections to turn field indices into pixel rectangles. cellArray and cellStyleArray are
 * indexed [row][column] and hold the cells and style records for those slots. The highLightedCell,
 * selectedCell and modifyingCell references pick the checkbox state, the border pen, and whether a
 * value is painted. The pens and brushes are shared fields.
 */
#region Using namespace

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using GarveVik.WinFormCtl.Shared;

#endregion

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 单元格矩阵控件类。该控件的最大作用是提供一种表格化的数据编辑和查询界面。
    /// <para>本控件需要配合<see cref="ColumnHeader"/>控件和<see cref="RowHeader"/>控件来实现。</para>
    /// <para>通过引入列头控件和行头控件，实现了列表头、行表头、和表格内容的相互分离。数据都保存在<see cref="ColumnHeader.Fields"/>、<see cref="RowHeader.Fields"/>、和<see cref="CellMatrix"/>的<see cref="Cell"/>类对象中。</para>
    /// </summary>
    public partial class CellMatrix : InnerControlBase
    {
        #region Private Method For OnPaint

        /// <summary>
        /// 绘制控件类型为复选框且处于选中状态的单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/>事件数据。</param>
        /// <param name="r">单元格的行索引。</param>
        /// <param name="f">单元格的列索引。</param>
        /// <param name="checkBoxPoint">复选框的绘制位置。</param>
        private void DrawCellControlCheckBoxChecked(PaintEventArgs e, int r, int f, Point checkBoxPoint)
        {
            // Highlighted and selected cells both get the Hot checked look. A disabled cell gets
            // CheckedDisabled in both branches, so hover or selection does not change a disabled
            // checkbox.
            if (cellArray[r][f] == highLightedCell || cellArray[r][f] == selectedCell)
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.CheckedHot); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.CheckedDisabled); }
            }
            else
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.CheckedNormal); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.CheckedDisabled); }
            }
        }

        /// <summary>
        /// 绘制控件类型为复选框且处于不确定状态的单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/>事件数据。</param>
        /// <param name="r">单元格的行索引。</param>
        /// <param name="f">单元格的列索引。</param>
        /// <param name="checkBoxPoint">复选框的绘制位置。</param>
        private void DrawCellControlCheckBoxIndeterminate(PaintEventArgs e, int r, int f, Point checkBoxPoint)
        {
            // Same state choice as the checked variant, using the Mixed states for the
            // indeterminate value.
            if (cellArray[r][f] == highLightedCell || cellArray[r][f] == selectedCell)
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.MixedHot); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.MixedDisabled); }
            }
            else
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.MixedNormal); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.MixedDisabled); }
            }
        }

        /// <summary>
        /// 绘制控件类型为复选框且处于未选中状态的单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/>事件数据。</param>
        /// <param name="r">单元格的行索引。</param>
        /// <param name="f">单元格的列索引。</param>
        /// <param name="checkBoxPoint">复选框的绘制位置。</param>
        private void DrawCellControlCheckBoxUnchecked(PaintEventArgs e, int r, int f, Point checkBoxPoint)
        {
            // Same state choice as the checked variant, using the Unchecked states.
            if (cellArray[r][f] == highLightedCell || cellArray[r][f] == selectedCell)
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.UncheckedHot); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.UncheckedDisabled); }
            }
            else
            {
                if (cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.UncheckedNormal); }
                if (!cellArray[r][f].Enabled) { CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxPoint, CheckBoxState.UncheckedDisabled); }
            }
        }

        /// <summary>
        /// 绘制控件类型为控制图象显示和导入的单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/>事件数据。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="r">单元格的行索引。</param>
        /// <param name="f">单元格的列索引。</param>
        private void DrawCellControlPicture(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // The caption takes the given fraction of the full merged width. With 200 px across
            // the Range and DataBindCaptionWidthPercentage 0.3, the caption gets 60 px.
            rec.Width = bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (float)cellArray[r][f].DataBindCaptionWidthPercentage;
            using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
            {
                DrawString(rec, e, cellArray[r][f].DataBindCaption, cellArray[r][f].Format.BindTextHAlign, cellArray[r][f].Format.BindTextVAlign, font, cellArray[r][f].Format.FontColor);
            }

            // The picture area starts where the caption ends and takes the rest of the width. In
            // the 200 px, 0.3 example it starts 60 px in and is 140 px wide.
            rec.X += rec.Width;
            rec.Width = bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (1 - (float)cellArray[r][f].DataBindCaptionWidthPercentage);
            // The image is read from Tag; if Tag is null or not an Image, only the caption is
            // painted.
            Image image = cellArray[r][f].Tag as Image;
            if (image != null) { Fundamental.DrawCellImage(e, rec, image, penCellBorder); }
        }

        /// <summary>
        /// 绘制控件类型为文本框、数字框、日期框、下拉列表框、对话框按钮的单元格边框。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/>事件数据。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="r">单元格的行索引。</param>
        /// <param name="f">单元格的列索引。</param>
        private void DrawCellControlTextBox(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // Only Advanced cells get an editor border; for any other cell type the method draws
            // nothing.
            if (cellArray[r][f].Type == CellType.Advanced)
            {
                // The border covers only the editor part to the right of the caption, found with
                // the same percentage split used for painting the caption.
                rec.X += bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (float)cellArray[r][f].DataBindCaptionWidthPercentage;
                rec.Width = bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (1 - (float)cellArray[r][f].DataBindCaptionWidthPercentage);
                // A highlighted cell gets the highlight pen only when it is not also selected, so
                // the selected border wins when both apply.
                if (cellArray[r][f] == highLightedCell && cellArray[r][f] != selectedCell) { e.Graphics.DrawRectangle(penHighLightedCellBorder, rec.X, rec.Y, rec.Width, rec.Height); }
                else if (cellArray[r][f] == selectedCell) { e.Graphics.DrawRectangle(penSelectedCellBorder, rec.X, rec.Y, rec.Width, rec.Height); }
                else { e.Graphics.DrawRectangle(penCellBorder, rec.X, rec.Y, rec.Width, rec.Height); }
            }
        }

        #endregion

        #region Private Method For OnPaint

        /// <summary>
        /// 绘制单元格矩阵的边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawBorders(PaintEventArgs e)
        {
            // The rectangle covers the whole control, so the border is drawn along the control's
            // outer edges.
            Rectangle rec = new Rectangle();
            rec.X = 0;
            rec.Y = 0;
            rec.Width = this.Width;
            rec.Height = this.Height;

            // Fixed3D and FixedSingle are the only styles painted here; any other BorderStyle
            // leaves the edge undrawn.
            if (borderStyle == BorderStyle.Fixed3D)
            { ControlPaint.DrawBorder3D(e.Graphics, rec, Border3DStyle.Raised); }

            if (borderStyle == BorderStyle.FixedSingle)
            { ControlPaint.DrawBorder(e.Graphics, rec, BorderColor, ButtonBorderStyle.Solid); }
        }

        /// <summary>
        /// 绘制单元格矩阵的单元格内容。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawCellContent(PaintEventArgs e)
        {
            // Nothing is painted until the cell array exists.
            if (cellArray == null) { return; }
            RectangleF rec = new RectangleF();

            // This pen draws the per-cell grid rectangle in the loop below.
            Pen grayPen = new Pen(GridLineColor);

            // Both headers must be bound and have at least one field, because they supply the
            // visible index ranges and the geometry.
            if (bindedColumn != null && bindedColumn.Fields.Count > 0 && bindedRow != null && bindedRow.Fields.Count > 0)
            {
                // Columns are the outer loop and rows the inner, but cellArray is indexed
                // [row][column], hence cellArray[j][i].
                for (int i = bindedColumn.LeftMostVisibleFieldIndex; i <= bindedColumn.RightMostVisibleFieldIndex; i++)
                {
                    for (int j = bindedRow.TopMostVisibleFieldIndex; j <= bindedRow.BottomMostVisibleFieldIndex; j++)
                    {
                        if (cellArray[j][i] != null && cellArray[j][i].Visible)
                        {
                            // The rectangle comes from the cell's Range rather than from i and j,
                            // so a merged cell spans all its columns and rows. X and Y are
                            // measured from the first visible column and row.
                            rec.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, cellArray[j][i].Range.LeftColumnIndex);
                            rec.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, cellArray[j][i].Range.TopRowIndex);
                            rec.Width = bindedColumn.Fields.FieldWidth(cellArray[j][i].Range.LeftColumnIndex, cellArray[j][i].Range.RightColumnIndex);
                            rec.Height = bindedRow.Fields.FieldHeight(cellArray[j][i].Range.TopRowIndex, cellArray[j][i].Range.BottomRowIndex);

                            Color backColor = cellArray[j][i].Format.BackColor;
                            // Colors are compared as ARGB values. A cell whose back color matches
                            // the control's BackColor is filled with solidBrushWindow instead of a
                            // new brush.
                            if (backColor.ToArgb() != BackColor.ToArgb())
                            { using (SolidBrush brush = new SolidBrush(cellArray[j][i].Format.BackColor)) { e.Graphics.FillRectangle(brush, rec); } }
                            else
                            { e.Graphics.FillRectangle(solidBrushWindow, rec); }
                            if (showGridLine)
                            {
                                // The per-cell grid rectangle is drawn only in the Default style,
                                // or in the bound-control style while in the designer.
                                if (style == CellMatrixStyle.Default || (style == CellMatrixStyle.BindedControlEnabled && DesignMode))
                                {
                                    e.Graphics.DrawRectangle(grayPen, rec.X, rec.Y, rec.Width, rec.Height);
                                }
                            }

                            // For Advanced cells only the five text-like editor types get caption
                            // and value text. Any other bound type, such as a checkbox or picture,
                            // gets only its background here.
                            if (cellArray[j][i].Type == CellType.Advanced)
                            {
                                if (cellArray[j][i].DataBindControlType == CellBindedControlType.ComboBox || cellArray[j][i].DataBindControlType == CellBindedControlType.DropButtonTextBox
                                    || cellArray[j][i].DataBindControlType == CellBindedControlType.DateTimePicker || cellArray[j][i].DataBindControlType == CellBindedControlType.NumericTextBox
                                    || cellArray[j][i].DataBindControlType == CellBindedControlType.TextBox)
                                {
                                    DrawCellContentCellTypeAdvanced(e, rec, j, i);
                                }
                                // Advanced cells skip the view-style drawing below whether or not
                                // they matched a type above.
                                continue;
                            }

                            // Default and FormulaOnly are the only view styles that paint text;
                            // any other value leaves the cell with its background only.
                            if (viewStyle == CellMatrixViewStyle.Default)
                            { DrawCellContentViewStyleDefault(e, rec, j, i); }

                            if (viewStyle == CellMatrixViewStyle.FormulaOnly)
                            { DrawCellContentViewStyleFormulaOnly(e, rec, j, i); }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 单元格类型为高级时，绘制单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件数据。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="r">矩形的行索引。</param>
        /// <param name="f">矩形的列索引。</param>
        private void DrawCellContentCellTypeAdvanced(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // The left part holds the caption, aligned with the bind-text alignment. Its width is
            // the caption percentage of the merged width.
            rec.Width = bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (float)cellArray[r][f].DataBindCaptionWidthPercentage;
            using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
            {
                DrawString(rec, e, cellArray[r][f].DataBindCaption, cellArray[r][f].Format.BindTextHAlign, cellArray[r][f].Format.BindTextVAlign, font, cellArray[r][f].Format.FontColor);
            }

            rec.X += rec.Width;
            rec.Width = bindedColumn.Fields.FieldWidth(cellArray[r][f].Range.LeftColumnIndex, cellArray[r][f].Range.RightColumnIndex) * (1 - (float)cellArray[r][f].DataBindCaptionWidthPercentage);
            // The value text goes in the remaining right part. The cell held in modifyingCell does
            // not get its value painted.
            if (cellArray[r][f] != modifyingCell)
            {
                using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
                {
                    DrawString(rec, e, cellArray[r][f].FormattedText, cellArray[r][f].Format.HAlign, cellArray[r][f].Format.VAlign, font, cellArray[r][f].Format.FontColor);
                }
            }
        }

        /// <summary>
        /// 单元格视图样式为默认值时，绘制单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件数据。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="r">矩形的行索引。</param>
        /// <param name="f">矩形的列索引。</param>
        private void DrawCellContentViewStyleDefault(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // A compiled formula whose Text is empty shows only the function indicator. A formula
            // cell that already has Text gets the indicator skipped here and its value drawn
            // below.
            if (string.IsNullOrEmpty(cellArray[r][f].Text) && cellArray[r][f].Tag != null && SharedCommon.IsCustomFormulaExpression(cellArray[r][f].Tag.ToString()) && cellArray[r][f].Compiled)
            {
                DrawFunctionIndicator(rec, e, cellArray[r][f]);
            }

            if (cellArray[r][f].FormattedText != null && !string.IsNullOrEmpty(cellArray[r][f].FormattedText))
            {
                // A NullReferenceException raised while painting the text is shown in a warning
                // message box with its stack trace and not rethrown, so the paint pass goes on.
                try
                {
                    // The numeric test looks at the raw Text, not FormattedText, so formatting
                    // such as thousands separators does not affect it.
                    if (Information.IsNumeric(cellArray[r][f].Text))
                    {
                        // Zeros are hidden only for Integer or Decimal cells with ShowZero off.
                        // Text "0.00" on such a cell paints nothing; the same text on a cell of
                        // another data type is painted.
                        if (!((cellArray[r][f].DataType == ControlDataType.Integer || cellArray[r][f].DataType == ControlDataType.Decimal) && cellArray[r][f].ShowZero == false && Convert.ToDecimal(cellArray[r][f].Text) == 0))
                        {
                            using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
                            {
                                DrawString(rec, e, cellArray[r][f].FormattedText, cellArray[r][f].Format.HAlign, cellArray[r][f].Format.VAlign, font, cellArray[r][f].Format.FontColor);
                            }
                        }
                    }
                    else
                    {
                        using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
                        {
                            DrawString(rec, e, cellArray[r][f].FormattedText, cellArray[r][f].Format.HAlign, cellArray[r][f].Format.VAlign, font, cellArray[r][f].Format.FontColor);
                        }
                    }
                }
                catch (NullReferenceException ex) { MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            }
        }

        /// <summary>
        /// 单元格视图样式为仅显示单元格<see cref="Cell"/>表达式时，绘制单元格内容。
        /// </summary>
        /// <param name="e"><see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件数据。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="r">矩形的行索引。</param>
        /// <param name="f">矩形的列索引。</param>
        private void DrawCellContentViewStyleFormulaOnly(PaintEventArgs e, RectangleF rec, int r, int f)
        {
            // In the formula-only view, plain values are still painted, but cells whose Tag holds
            // a formula expression do not get their text painted.
            if (cellArray[r][f].FormattedText != null && !string.IsNullOrEmpty(cellArray[r][f].FormattedText))
            {
                // A null Tag counts as no formula, so the text is painted.
                if (cellArray[r][f].Tag == null || (cellArray[r][f].Tag != null && SharedCommon.IsCustomFormulaExpression(cellArray[r][f].Tag.ToString()) == false))
                {
                    using (Font font = new Font(cellArray[r][f].Format.FontFace, cellArray[r][f].Format.FontSize, cellArray[r][f].Format.FontStyle))
                    {
                        DrawString(rec, e, cellArray[r][f].FormattedText, cellArray[r][f].Format.HAlign, cellArray[r][f].Format.VAlign, font, cellArray[r][f].Format.FontColor);
                    }
                }
            }

            // Every compiled formula cell gets the indicator, whatever its Text, so formula cells
            // are marked in this view.
            if (cellArray[r][f].Tag != null && SharedCommon.IsCustomFormulaExpression(cellArray[r][f].Tag.ToString()) && cellArray[r][f].Compiled)
            {
                DrawFunctionIndicator(rec, e, cellArray[r][f]);
            }
        }

        /// <summary>
        /// 绘制单元格矩阵的单元格边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawCellStylesBorder(PaintEventArgs e)
        {
            // Nothing is drawn until the style array exists.
            if (cellStyleArray == null) { return; }
            RectangleF rec = new RectangleF();

            if (bindedColumn != null && bindedColumn.Fields.Count > 0 && bindedRow != null && bindedRow.Fields.Count > 0)
            {
                for (int i = bindedColumn.LeftMostVisibleFieldIndex; i <= bindedColumn.RightMostVisibleFieldIndex; i++)
                {
                    for (int j = bindedRow.TopMostVisibleFieldIndex; j <= bindedRow.BottomMostVisibleFieldIndex; j++)
                    {
                        if (cellStyleArray[j][i] != null)
                        {
                            // As in the content pass, the rectangle comes from the style's Range,
                            // so a border runs around a whole merged area measured from the first
                            // visible field.
                            rec.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, cellStyleArray[j][i].Range.LeftColumnIndex);
                            rec.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, cellStyleArray[j][i].Range.TopRowIndex);
                            rec.Width = bindedColumn.Fields.FieldWidth(cellStyleArray[j][i].Range.LeftColumnIndex, cellStyleArray[j][i].Range.RightColumnIndex);
                            rec.Height = bindedRow.Fields.FieldHeight(cellStyleArray[j][i].Range.TopRowIndex, cellStyleArray[j][i].Range.BottomRowIndex);

                            // All six pens share the border color, but each side and diagonal has
                            // its own width.
                            Pen topBorderPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.TopBorderWidth);
                            Pen bottomBorderPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.BottomBorderWidth);
                            Pen leftBorderPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.LeftBorderWidth);
                            Pen rightBorderPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.RightBorderWidth);
                            Pen topLeftDiagPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.TopLeftDiagonalLineWidth);
                            Pen bottomLeftDiagPen = new Pen(cellStyleArray[j][i].Border.BorderColor, cellStyleArray[j][i].Border.BottomLeftDiagonalLineWidth);

                            // Top and bottom edges go through helpers that lengthen the line to
                            // cover the corners of thick side borders. Left and right edges are
                            // drawn as plain lines.
                            if (cellStyleArray[j][i].Border.HasTopBorder)
                            {
                                DrawCellStylesBorderHasTopBorder(e, rec, topBorderPen, j, i);
                            }

                            if (cellStyleArray[j][i].Border.HasBottomBorder)
                            {
                                DrawCellStylesBorderHasBottomBorder(e, rec, bottomBorderPen, j, i);
                            }

                            if (cellStyleArray[j][i].Border.HasLeftBorder)
                            { e.Graphics.DrawLine(leftBorderPen, rec.X, rec.Y, rec.X, rec.Y + rec.Height); }

                            if (cellStyleArray[j][i].Border.HasRightBorder)
                            { e.Graphics.DrawLine(rightBorderPen, rec.X + rec.Width, rec.Y, rec.X + rec.Width, rec.Y + rec.Height); }

                            // The top-left diagonal runs from the top-left corner to the
                            // bottom-right. The bottom-left diagonal below runs from the top-right
                            // corner to the bottom-left.
                            if (cellStyleArray[j][i].Border.HasTopLeftDiagonalLine)
                            { e.Graphics.DrawLine(topLeftDiagPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y + rec.Height); }

                            if (cellStyleArray[j][i].Border.HasBottomLeftDiagonalLine)
                            { e.Graphics.DrawLine(bottomLeftDiagPen, rec.X + rec.Width, rec.Y, rec.X, rec.Y + rec.Height); }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制单元格的上边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="topBorderPen">绘制上边框的画笔。</param>
        /// <param name="r">矩形的行索引。</param>
        /// <param name="f">矩形的列索引。</param>
        private void DrawCellStylesBorderHasTopBorder(PaintEventArgs e, RectangleF rec, Pen topBorderPen, int r, int f)
        {
            // With no side borders, the top line spans exactly the rectangle width.
            if (cellStyleArray[r][f].Border.HasLeftBorder == false && cellStyleArray[r][f].Border.HasRightBorder == false)
            {
                e.Graphics.DrawLine(topBorderPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y);
            }

            // A wide pen is centred on the left edge, so the top line starts (width − 1) / 2
            // further left to fill the corner. A left width of 3 moves the start 1 px left.
            if (cellStyleArray[r][f].Border.HasLeftBorder && cellStyleArray[r][f].Border.HasRightBorder == false)
            {
                if (cellStyleArray[r][f].Border.LeftBorderWidth > 1)
                { e.Graphics.DrawLine(topBorderPen, rec.X - (cellStyleArray[r][f].Border.LeftBorderWidth - 1) / 2, rec.Y, rec.X + rec.Width, rec.Y); }
                else
                { e.Graphics.DrawLine(topBorderPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y); }
            }

            // With only a right border, the line ends half the right width past the edge. A right
            // width of 4 extends it by 2 px.
            if (cellStyleArray[r][f].Border.HasLeftBorder == false && cellStyleArray[r][f].Border.HasRightBorder)
            {
                if (cellStyleArray[r][f].Border.RightBorderWidth > 1)
                { e.Graphics.DrawLine(topBorderPen, rec.X, rec.Y, rec.X + rec.Width + cellStyleArray[r][f].Border.RightBorderWidth / 2, rec.Y); }
                else
                { e.Graphics.DrawLine(topBorderPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y); }
            }

            // If either side is wider than 1, both ends are adjusted with the same formulas. If
            // both are 1, the line keeps the exact rectangle width.
            if (cellStyleArray[r][f].Border.HasLeftBorder && cellStyleArray[r][f].Border.HasRightBorder)
            {
                if ((cellStyleArray[r][f].Border.LeftBorderWidth > 1) || (cellStyleArray[r][f].Border.RightBorderWidth > 1))
                { e.Graphics.DrawLine(topBorderPen, rec.X - (cellStyleArray[r][f].Border.LeftBorderWidth - 1) / 2, rec.Y, rec.X + rec.Width + cellStyleArray[r][f].Border.RightBorderWidth / 2, rec.Y); }
                else
                { e.Graphics.DrawLine(topBorderPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y); }
            }
        }

        /// <summary>
        /// 绘制单元格的下边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        /// <param name="rec">指定的矩形区域。</param>
        /// <param name="bottomBorderPen">绘制下边框的画笔。</param>
        /// <param name="r">矩形的行索引。</param>
        /// <param name="f">矩形的列索引。</param>
        private void DrawCellStylesBorderHasBottomBorder(PaintEventArgs e, RectangleF rec, Pen bottomBorderPen, int r, int f)
        {
            // Same four cases as the top border helper, drawn along the bottom edge at Y + Height.
            if (cellStyleArray[r][f].Border.HasLeftBorder == false && cellStyleArray[r][f].Border.HasRightBorder == false)
            {
                e.Graphics.DrawLine(bottomBorderPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height);
            }

            if (cellStyleArray[r][f].Border.HasLeftBorder && cellStyleArray[r][f].Border.HasRightBorder == false)
            {
                if (cellStyleArray[r][f].Border.LeftBorderWidth > 1)
                { e.Graphics.DrawLine(bottomBorderPen, rec.X - (cellStyleArray[r][f].Border.LeftBorderWidth - 1) / 2, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height); }
                else
                { e.Graphics.DrawLine(bottomBorderPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height); }
            }

            if (cellStyleArray[r][f].Border.HasLeftBorder == false && cellStyleArray[r][f].Border.HasRightBorder)
            {
                if (cellStyleArray[r][f].Border.RightBorderWidth > 1)
                { e.Graphics.DrawLine(bottomBorderPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width + cellStyleArray[r][f].Border.RightBorderWidth / 2, rec.Y + rec.Height); }
                else
                { e.Graphics.DrawLine(bottomBorderPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height); }
            }

            if (cellStyleArray[r][f].Border.HasLeftBorder && cellStyleArray[r][f].Border.HasRightBorder)
            {
                if ((cellStyleArray[r][f].Border.LeftBorderWidth > 1) || (cellStyleArray[r][f].Border.RightBorderWidth > 1))
                { e.Graphics.DrawLine(bottomBorderPen, rec.X - (cellStyleArray[r][f].Border.LeftBorderWidth - 1) / 2, rec.Y + rec.Height, rec.X + rec.Width + cellStyleArray[r][f].Border.RightBorderWidth / 2, rec.Y + rec.Height); }
                else
                { e.Graphics.DrawLine(bottomBorderPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height); }
            }
        }

        /// <summary>
        /// 绘制单元格矩阵的单元格网格线。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawGridLine(PaintEventArgs e)
        {
            // The drawn flag records whether the current slot's style chose its own grid lines. It
            // is reset after each slot so it never carries over to the next one.
            bool drawn = false;
            RectangleF rec = new RectangleF();
            Pen grayPen = new Pen(GridLineColor);

            if (showGridLine && bindedColumn != null && bindedColumn.Fields.Count > 0 && bindedRow != null && bindedRow.Fields.Count > 0)
            {
                for (int i = bindedColumn.LeftMostVisibleFieldIndex; i <= bindedColumn.RightMostVisibleFieldIndex; i++)
                {
                    for (int j = bindedRow.TopMostVisibleFieldIndex; j <= bindedRow.BottomMostVisibleFieldIndex; j++)
                    {
                        // Grid lines use single field geometry (one column and one row), not the
                        // merged Range used by the content and border passes.
                        rec.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, i);
                        rec.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, j);
                        rec.Width = bindedColumn.Fields[i].Width;
                        rec.Height = bindedRow.Fields[j].Height;

                        // The style array is bounds-checked: the column index against the length
                        // of row 0, the row index against the number of rows. Slots outside it, or
                        // with no style, fall through to the full rectangle.
                        if (cellStyleArray != null && i >= 0 && i < cellStyleArray[0].Length && j >= 0 && j < cellStyleArray.Length && cellStyleArray[j][i] != null)
                        {
                            if (cellStyleArray[j][i].Border.HasTopGridLine)
                            { e.Graphics.DrawLine(grayPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y); }

                            if (cellStyleArray[j][i].Border.HasLeftGridLine)
                            { e.Graphics.DrawLine(grayPen, rec.X, rec.Y, rec.X, rec.Y + rec.Height); }

                            if (cellStyleArray[j][i].Border.HasRightGridLine)
                            { e.Graphics.DrawLine(grayPen, rec.X + rec.Width, rec.Y, rec.X + rec.Width, rec.Y + rec.Height); }

                            if (cellStyleArray[j][i].Border.HasBottomGridLine)
                            { e.Graphics.DrawLine(grayPen, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height); }

                            // A styled slot draws only the sides its flags allow, so with all four
                            // flags off it gets no grid lines at all.
                            drawn = true;
                        }
                        // Slots with no style record get a complete grid rectangle.
                        if (drawn == false)
                        { e.Graphics.DrawRectangle(grayPen, rec.X, rec.Y, rec.Width, rec.Height); }
                        else
                        { drawn = false; }                        
                    }
                }
            }
        }

        /// <summary>
        /// 绘制单元格矩阵的剪切和复制的外边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawCutCopyRegionBorder(PaintEventArgs e)
        {
            // The dashed frame is drawn only while a cut or copy is pending.
            if (isCutting == false && isCopying == false) { return; }
            using (Pen dashSystemBrushCandidateBorderPen = new Pen(solidBrushControlDarkDark))
            {
                dashSystemBrushCandidateBorderPen.DashStyle = DashStyle.Dash;
                dashSystemBrushCandidateBorderPen.Width = 2;
                dashSystemBrushCandidateBorderPen.LineJoin = LineJoin.Round;
                // The dash pattern starts at cutCopyRegionRefreshDashOffset, so changing that
                // value between repaints shifts the dashes along the frame.
                dashSystemBrushCandidateBorderPen.DashOffset = cutCopyRegionRefreshDashOffset;
                e.Graphics.DrawRectangle(dashSystemBrushCandidateBorderPen, cutCopyRectangleF.X, cutCopyRectangleF.Y, cutCopyRectangleF.Width, cutCopyRectangleF.Height);
            }
        }

        /// <summary>
        /// 绘制单元格矩阵的选定区域的内边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawSelectedRegionInnerBorder(PaintEventArgs e)
        {
            // The selection frame needs drawSelectedRegion plus one of: focus, active,
            // cellFormIsVisible or an external region update. It also needs the Default style, or
            // the bound-control style in the designer.
            if (drawSelectedRegion &&
                (Focused || active || cellFormIsVisible || isExternallySettingRegion) &&
                (style == CellMatrixStyle.Default || (style == CellMatrixStyle.BindedControlEnabled && DesignMode)))
            {
                RectangleF innerPenWhiteRect = new RectangleF();
                // The white frame is inset 2 px and shrunk by 3 px, so it sits just inside the
                // black outer frame. A selection of (10, 20, 100, 40) gives (12, 22, 97, 37).
                innerPenWhiteRect.X = selectedRectangleF.X + 2;
                innerPenWhiteRect.Y = selectedRectangleF.Y + 2;
                innerPenWhiteRect.Width = selectedRectangleF.Width - 3;
                innerPenWhiteRect.Height = selectedRectangleF.Height - 3;
                e.Graphics.DrawRectangle(penWhite2, innerPenWhiteRect.X, innerPenWhiteRect.Y, innerPenWhiteRect.Width, innerPenWhiteRect.Height);
            }            
        }

        /// <summary>
        /// 绘制单元格矩阵的选定区域的外边框。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawSelectedRegionOuterBorder(PaintEventArgs e)
        {
            // Uses the same visibility conditions as the inner frame, so the two frames always
            // appear together.
            if (drawSelectedRegion && 
                (Focused || active || cellFormIsVisible || isExternallySettingRegion) &&
                (style == CellMatrixStyle.Default || (style == CellMatrixStyle.BindedControlEnabled && DesignMode)))
            {                
                RectangleF outterPenBlackRect = new RectangleF();
                // The black frame is drawn exactly on the selection rectangle, with no inset.
                outterPenBlackRect.X = selectedRectangleF.X;
                outterPenBlackRect.Y = selectedRectangleF.Y;
                outterPenBlackRect.Width = selectedRectangleF.Width;
                outterPenBlackRect.Height = selectedRectangleF.Height;
                e.Graphics.DrawRectangle(penBlack, outterPenBlackRect.X, outterPenBlackRect.Y, outterPenBlackRect.Width, outterPenBlackRect.Height);
            }            
        }

        /// <summary>
        /// 绘制单元格矩阵的单元格大小调整指示线。
        /// </summary>
        /// <param name="e">包含触发<see cref="Control.Paint"/> <see cref="Control.PaintEventArgs"/>事件。</param>
        private void DrawCellResizeIndicatorLine(PaintEventArgs e)
        {
            // A 1 px wide bar at cellResizeLineX runs the full control height. Unlike the
            // selection frames, cellFormIsVisible alone does not make it appear.
            if (showCellResizeLine &&
                (Focused || active || isExternallySettingRegion) &&
                (style == CellMatrixStyle.Default || (style == CellMatrixStyle.BindedControlEnabled && DesignMode)))
            { e.Graphics.FillRectangle(cellResizeIndicatorBrush, cellResizeLineX, 0, 1, this.Height); }
        }

        #endregion
    }
}
