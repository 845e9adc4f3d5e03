/*
 * Gathers shared state and drawing helpers for owner-drawn grid and tree controls: fixed display
 * constants, checkbox and indicator images loaded once from an embedded resource set, and a
 * culture with customized number formatting. Column-header search helpers find the nearest field
 * whose Hide flag is clear, searching forward or backward. Paint and print routines draw
 * checkboxes, scaled images, aligned text, rounded or partly rounded outlines and gradient fills;
 * the part variants pick a path builder by comparing a part's edges with those of its whole
 * rectangle. Unit helpers convert between millimeters, display units and hundredths of an inch
 * through fixed ratios.
 */
using System;


using System.Drawing;

using System.Drawing.Drawing2D;

using System.Drawing.Printing;

using System.Data;

using System.Globalization;

using System.Reflection;

using System.Resources;

using System.Windows.Forms;

using Microsoft.VisualBasic;

using GarveVik.WinFormCtl.Shared;

using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// <para>公共静态类。</para>
    /// </summary>
    public static class Fundamental
    {
        /// <summary>
        /// <para>信息标题名字。</para>
        /// </summary>
        public const string InformationMessageTitle = "提示";
        /// <summary>
        /// <para>警告标题名字。</para>
        /// </summary>
        public const string ExclamationMessageTitle = "警告";
        /// <summary>
        /// <para>错误标题名字。</para>
        /// </summary>
        public const string ErrorMessageTitle = "错误";
        /// <summary>
        /// <para>WindowsFrom默认字体。</para>
        /// </summary>
        public const string DefaultWindowsFormsFontFace = "宋体";
        /// <summary>
        /// <para>公式字体。</para>
        /// </summary>
        public const string DefaultWindowsFormsFormulaFontFace = "Times New Roman";
        /// <summary>
        /// <para>WindowsForm默认字体大小。</para>
        /// </summary>
        public const int DefaultWindowsFormsFontSize = 9;
        /// <summary>
        /// <para>默认语言。</para>
        /// </summary>
        public const string DefaultCultureInfoName = "zh-CN";
        /// <summary>
        /// <para>默认用户配置文档夹。</para>
        /// </summary>
        public const string DefaultCustomSettingsFolder = @"\CustomSettings\";
        /// <summary>
        /// <para>默认用户纸张配置文件。</para>
        /// </summary>
        public const string DefaultCustomPaperSizeFileName = @"CustomPaperSizes.xml";
        /// <summary>
        /// <para>显示与实际距离的换算比率系数。</para>
        /// </summary>
        internal const double DisplayToCentiinchRatio = 1.3333333333333333d;
        /// <summary>
        /// <para>显示与打印的换算比率系数。</para>
        /// </summary>
        internal const double DisplayToPrinterRatio = 1.0416666666666667d;
        /// <summary>
        /// <para>米到像素的比率系数。</para>
        /// </summary>
        internal const double MillimeterToDisplayRatio = 2.9574132492113567d; 
        /// <summary>
        /// <para>像素到米的比率系数。</para>
        /// </summary>
        internal const double DisplayToMillimeterRatio = 0.33813333333333334d;
        /// <summary>
        /// <para>复选框选中时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_CHECKED_IMAGE_KEY = "CheckBoxChecked";
        /// <summary>
        /// <para>复选框选中且禁用时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_CHECKED_DISABLED_IMAGE_KEY = "CheckBoxCheckedDisabled";
        /// <summary>
        /// <para>复选框选中且突出显示时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_CHECKED_HIGHLIGHTED_IMAGE_KEY = "CheckBoxCheckedHighLighted";
        /// <summary>
        /// <para>复选框未选中时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_UNCHECKED_IMAGE_KEY = "CheckBoxUnchecked";
        /// <summary>
        /// <para>复选框未选中且禁用时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_UNCHECKED_DISABLED_IMAGE_KEY = "CheckBoxUncheckedDisabled";
        /// <summary>
        /// <para>复选框未选中且突出显示时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_UNCHECKED_HIGHLIGHTED_IMAGE_KEY = "CheckBoxUncheckedHighLighted";
        /// <summary>
        /// <para>复选框不确定状态图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_INDETERMINATE_IMAGE_KEY = "CheckBoxIndeterminate";
        /// <summary>
        /// <para>复选框不确定状态且禁用时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_INDETERMINATE_DISABLED_IMAGE_KEY = "CheckBoxIndeterminateDisabled";
        /// <summary>
        /// <para>复选框不确定状态且突出显示时图片的关键字。</para>
        /// </summary>
        internal const string CHECKBOX_INDETERMINATE_HIGHLIGHTED_IMAGE_KEY = "CheckBoxIndeterminateHighLighted";
        /// <summary>
        /// <para>展开状态指示图图片的关键字。</para>
        /// </summary>
        internal const string NODE_EXPANDED_IMAGE_KEY = "NodeExpandedIndicator";
        /// <summary>
        /// <para>收缩状态指示图图片的关键字。</para>
        /// </summary>
        internal const string NODE_COLLAPSED_IMAGE_KEY = "NodeCollapsedIndicator";
        /// <summary>
        /// <para>节点域中复选框的高度。</para>
        /// </summary>
        internal const int DEFAULT_CHECKBOX_HEIGHT = 13;
        /// <summary>
        /// <para>节点域中复选框的宽度。</para>
        /// </summary>
        internal const int DEFAULT_CHECKBOX_WIDTH = 13;
        /// <summary>
        /// <para>复选框选中图片。</para>
        /// </summary>
        internal static Image imageCheckBoxChecked;
        /// <summary>
        /// <para>复选框选中且禁用图片。</para>
        /// </summary>
        internal static Image imageCheckBoxCheckedDisabled;
        /// <summary>
        /// <para>复选框选中且突出显示图片。</para>
        /// </summary>
        internal static Image imageCheckBoxCheckedHighLighted;
        /// <summary>
        /// <para>复选框未选中图片。</para>
        /// </summary>
        internal static Image imageCheckBoxUnchecked;
        /// <summary>
        /// <para>复选框未选中且禁用图片。</para>
        /// </summary>
        internal static Image imageCheckBoxUncheckedDisabled;
        /// <summary>
        /// <para>复选框未选中且突出显示图片。</para>
        /// </summary>
        internal static Image imageCheckBoxUncheckedHighLighted;
        /// <summary>
        /// <para>复选框不确定状态图片。</para>
        /// </summary>
        internal static Image imageCheckBoxIndeterminate;
        /// <summary>
        /// <para>复选框不确定状态且禁用图片。</para>
        /// </summary>
        internal static Image imageCheckBoxIndeterminateDisabled;
        /// <summary>
        /// <para>复选框不确定状态且突出显示图片。</para>
        /// </summary>
        internal static Image imageCheckBoxIndeterminateHighLighted;
        /// <summary>
        /// <para>展开状态指示图图片。</para>
        /// </summary>
        internal static Image imageNodeExpanded;
        /// <summary>
        /// <para>收缩状态指示图图片。</para>
        /// </summary>
        internal static Image imageNodeCollapsed;
        /// <summary>
        /// <para>WindowsForms默认字体。</para>
        /// </summary>
        internal static Font WindowsFormsDefaultFont = new Font(DefaultWindowsFormsFontFace, DefaultWindowsFormsFontSize, FontStyle.Regular);
        /// <summary>
        /// <para>语言设置。</para>
        /// </summary>
        internal static CultureInfo CultureInfo;
        /// <summary>
        /// <para>静态构造函数。</para>
        /// </summary>
        static Fundamental()
        {
            // Images come from the resource set embedded in the executing assembly under this base
            // name. GetObject yields null for a key the set lacks, and the matching field then
            // stays null. Because this runs in the static constructor, an exception here surfaces
            // as a TypeInitializationException on any later use of the class.
            ResourceManager resImage = new ResourceManager("GarveVik.WinFormCtl.Windows.Forms.Images", Assembly.GetExecutingAssembly());
            // Each key constant maps one checkbox state, in its enabled, disabled or highlighted
            // variant, to one field. The Draw methods below choose among these fields and never
            // reload them.
            imageCheckBoxChecked = (Image)(resImage.GetObject(CHECKBOX_CHECKED_IMAGE_KEY));
            imageCheckBoxCheckedDisabled = (Image)(resImage.GetObject(CHECKBOX_CHECKED_DISABLED_IMAGE_KEY));
            imageCheckBoxCheckedHighLighted = (Image)(resImage.GetObject(CHECKBOX_CHECKED_HIGHLIGHTED_IMAGE_KEY));
            imageCheckBoxUnchecked = (Image)(resImage.GetObject(CHECKBOX_UNCHECKED_IMAGE_KEY));
            imageCheckBoxUncheckedDisabled = (Image)(resImage.GetObject(CHECKBOX_UNCHECKED_DISABLED_IMAGE_KEY));
            imageCheckBoxUncheckedHighLighted = (Image)(resImage.GetObject(CHECKBOX_UNCHECKED_HIGHLIGHTED_IMAGE_KEY));
            imageCheckBoxIndeterminate = (Image)(resImage.GetObject(CHECKBOX_INDETERMINATE_IMAGE_KEY));
            imageCheckBoxIndeterminateDisabled = (Image)(resImage.GetObject(CHECKBOX_INDETERMINATE_DISABLED_IMAGE_KEY));
            imageCheckBoxIndeterminateHighLighted = (Image)(resImage.GetObject(CHECKBOX_INDETERMINATE_HIGHLIGHTED_IMAGE_KEY));
            imageNodeExpanded = (Image)(resImage.GetObject(NODE_EXPANDED_IMAGE_KEY));
            imageNodeCollapsed = (Image)(resImage.GetObject(NODE_COLLAPSED_IMAGE_KEY));
            // useUserOverride is true, so the user's regional settings for zh-CN are applied
            // first. The assignments below then overwrite the number-format fields they touch.
            CultureInfo = new CultureInfo(DefaultCultureInfoName, true);
            // An empty currency symbol means the "C" format writes only the figure.
            CultureInfo.NumberFormat.CurrencySymbol = "";
            CultureInfo.NumberFormat.CurrencyDecimalDigits = 2;
            CultureInfo.NumberFormat.CurrencyDecimalSeparator = ".";
            CultureInfo.NumberFormat.CurrencyGroupSeparator = ",";
            // Plain numbers keep two decimals, as currency does, so "N" and "C" round to the same
            // number of places.
            CultureInfo.NumberFormat.NumberDecimalDigits = 2;
            CultureInfo.NumberFormat.NumberDecimalSeparator = ".";
            // Numbers have no group separator while currency groups with a comma. Formatting
            // 1234.5 with "N" therefore gives 1234.50, while "C" inserts a comma between the
            // thousands.
            CultureInfo.NumberFormat.NumberGroupSeparator = "";
        }
        /// <summary>
        /// <para>查看指定的ColumnHeader中是否有下一个可视域。</para>
        /// </summary>
        /// <param name="header">指定的ColumnHeader。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <returns>存在下一个可视域true，否false。</returns>
        internal static bool ColumnHeaderHaveNextVisibleFields(ColumnHeader header, Int32 beginningColumnFieldIndex)
        {
            // Scans forward from the start index inclusive, so a visible field at the start index
            // itself counts. A start at or past Fields.Count skips the loop and yields false.
            for (Int32 i = beginningColumnFieldIndex; i < header.Fields.Count; i++)
            {
                if (!header.Fields[i].Hide)
                {                    
                    return true;
                }
            }

            // Reached when every field from the start onward has Hide set, or when the range is
            // empty.
            return false;
        }
        /// <summary>
        /// <para>查看指定的ColumnHeader中是否有下一个可视域。</para>
        /// </summary>
        /// <param name="header">指定的ColumnHeader。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <param name="columnFieldIndex">存在，列域位置。</param>
        /// <returns>存在下一个可视域true，否false。</returns>
        internal static bool ColumnHeaderHaveNextVisibleFields(ColumnHeader header, Int32 beginningColumnFieldIndex, ref Int32 columnFieldIndex)
        {
            // Uses the same forward scan as the two-argument overload, but writes the first
            // visible index back. On false, columnFieldIndex keeps whatever the caller passed in,
            // so callers must test the result before using it.
            for (Int32 i = beginningColumnFieldIndex; i < header.Fields.Count; i++)
            {
                if (!header.Fields[i].Hide)
                {
                    // This is the only place the output is assigned.
                    columnFieldIndex = i;
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// <para>查看指定的ColumnHeader中是否有上一个可视域。</para>
        /// </summary>
        /// <param name="header">指定的ColumnHeader。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <returns>存在上一个可视域true，否false。</returns>
        internal static bool ColumnHeaderHavePreviousVisibleFields(ColumnHeader header, Int32 beginningColumnFieldIndex)
        {
            // Scans backward from the start index down to zero inclusive. The start index is read
            // before any bound check, so it must be a valid field index. A negative start skips
            // the loop and returns false.
            for (Int32 i = beginningColumnFieldIndex; i >= 0; i--)
            {
                if (!header.Fields[i].Hide)
                {                    
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// <para>查看指定的ColumnHeader中是否有上一个可视域。</para>
        /// </summary>
        /// <param name="header">指定的ColumnHeader。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <param name="columnFieldIndex">存在，列域位置。</param>
        /// <returns>存在上一个可视域true，否false。</returns>
        internal static bool ColumnHeaderHavePreviousVisibleFields(ColumnHeader header, Int32 beginningColumnFieldIndex, ref Int32 columnFieldIndex)
        {
            // On success, columnFieldIndex receives the nearest visible index at or before the
            // start; on false it is left unchanged. Example: with Hide flags [false, true, true]
            // and start 2, it is set to 0.
            for (Int32 i = beginningColumnFieldIndex; i >= 0; i--)
            {
                if (!header.Fields[i].Hide)
                {
                    columnFieldIndex = i;
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// <para>查看一组表头列中是否有下一个单元格。</para>
        /// </summary>
        /// <param name="columnHeaders">列头集合。</param>
        /// <param name="beginningColumnIndex">开始列集合位置。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <returns>存在下一个单元格true，否false。</returns>
        internal static bool ColumnHeadersHaveNextVisibleFields(ColumnHeaderCollection columnHeaders, Int32 beginningColumnIndex, Int32 beginningColumnFieldIndex)
        {
            // Walks columns from beginningColumnIndex to the end, and the fields within each
            // column in order. The result is the first visible field at or after the (column,
            // field) position in reading order.
            for (Int32 i = beginningColumnIndex; i < columnHeaders.Count; i++)
            {
                // Only the first iteration has i equal to beginningColumnIndex, so only that
                // column starts at beginningColumnFieldIndex. Every later column is scanned from
                // field 0.
                if (i <= beginningColumnIndex)
                {
                    for (Int32 k = beginningColumnFieldIndex; k < columnHeaders[i].Fields.Count; k++)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {                            
                            return true;
                        }
                    }
                }
                else
                {
                    // Later columns are searched in full. Example: starting at column 1, field 2,
                    // where column 1 has four fields and fields 2 and 3 are hidden, the search
                    // moves on to column 2, field 0.
                    for (Int32 k = 0; k < columnHeaders[i].Fields.Count; k++)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {                            
                            return true;
                        }
                    }
                }
            }

            // False means no visible field lies at or after the start position in any remaining
            // column.
            return false;
        }
        /// <summary>
        /// <para>查看一组表头列中是否有下一个单元格。</para>
        /// </summary>
        /// <param name="columnHeaders">列头集合。</param>
        /// <param name="beginningColumnIndex">开始列集合位置。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <param name="columnIndex">存在，列集合索引。</param>
        /// <param name="columnFieldIndex">存在，列域集合索引。</param>
        /// <returns>存在下一个单元格true，否false。</returns>
        internal static bool ColumnHeadersHaveNextVisibleFields(ColumnHeaderCollection columnHeaders, Int32 beginningColumnIndex, Int32 beginningColumnFieldIndex, ref Int32 columnIndex, ref Int32 columnFieldIndex)
        {
            // Performs the same two-level search as the three-argument overload. The ref outputs
            // receive the column and field of the first visible field, and stay untouched when
            // false is returned.
            for (Int32 i = beginningColumnIndex; i < columnHeaders.Count; i++)
            {
                if (i <= beginningColumnIndex)
                {
                    for (Int32 k = beginningColumnFieldIndex; k < columnHeaders[i].Fields.Count; k++)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {
                            // Both outputs are written together, so a true result always gives a
                            // matching column and field pair.
                            columnIndex = i;
                            columnFieldIndex = k;
                            return true;
                        }
                    }
                }
                else
                {
                    for (Int32 k = 0; k < columnHeaders[i].Fields.Count; k++)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {
                            columnIndex = i;
                            columnFieldIndex = k;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// <para>查看一组表头列中是否有上一个单元格。</para>
        /// </summary>
        /// <param name="columnHeaders">列头集合。</param>
        /// <param name="beginningColumnIndex">开始列集合位置。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <returns>存在上一个单元格true，否false。</returns>
        internal static bool ColumnHeadersHavePreviousVisibleFields(ColumnHeaderCollection columnHeaders, Int32 beginningColumnIndex, Int32 beginningColumnFieldIndex)
        {
            // Mirrors the forward search: columns are walked from beginningColumnIndex down to
            // zero, giving the nearest visible field at or before the start position in reading
            // order.
            for (Int32 i = beginningColumnIndex; i >= 0; i--)
            {
                // True only on the first iteration, so only the start column is scanned downward
                // from beginningColumnFieldIndex. That index must lie within the start column's
                // fields.
                if (i >= beginningColumnIndex)
                {
                    for (Int32 k = beginningColumnFieldIndex; k >= 0; k--)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {                            
                            return true;
                        }
                    }
                }
                else
                {
                    // Earlier columns are scanned from their last field backward. A step back from
                    // column 2, field 0 therefore reaches the last visible field of column 1.
                    for (Int32 k = columnHeaders[i].Fields.Count - 1; k >= 0; k--)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {                            
                            return true;
                        }
                    }
                }
            }

            return false;
        }       
        /// <summary>
        /// <para>查看一组表头列中是否有上一个单元格。</para>
        /// </summary>
        /// <param name="columnHeaders">列头集合。</param>
        /// <param name="beginningColumnIndex">开始列集合位置。</param>
        /// <param name="beginningColumnFieldIndex">开始列域位置。</param>
        /// <param name="columnIndex">存在，列集合索引。</param>
        /// <param name="columnFieldIndex">存在，列域集合索引。</param>
        /// <returns>存在上一个单元格true，否false。</returns>
        internal static bool ColumnHeadersHavePreviousVisibleFields(ColumnHeaderCollection columnHeaders, Int32 beginningColumnIndex, Int32 beginningColumnFieldIndex, ref Int32 columnIndex, ref Int32 columnFieldIndex)
        {
            // Backward counterpart with outputs; columnIndex and columnFieldIndex are assigned
            // only when a visible field is found. Example: starting at (2, 0), with column 2 field
            // 0 hidden and column 1 fields [visible, hidden], the result is (1, 0).
            for (Int32 i = beginningColumnIndex; i >= 0; i--)
            {
                if (i >= beginningColumnIndex)
                {
                    for (Int32 k = beginningColumnFieldIndex; k >= 0; k--)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {
                            columnIndex = i;
                            columnFieldIndex = k;
                            return true;
                        }
                    }
                }
                else
                {
                    for (Int32 k = columnHeaders[i].Fields.Count - 1; k >= 0; k--)
                    {
                        if (!columnHeaders[i].Fields[k].Hide)
                        {
                            columnIndex = i;
                            columnFieldIndex = k;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// <para>展现节点复选框（选中）。</para>
        /// </summary>
        /// <param name="rect">节点位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawNodeFieldCheckBoxChecked(RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean enabled)
        {
            // A null paint argument means there is nothing to draw on, so the method returns
            // before computing any rectangle.
            if (e == null)
            {
                return;
            }

            //示例：目的是获取绘图位置区域。
            Rectangle rectCheckBox = GetNodeCheckBoxRectangle(rect);
            // The enabled flag alone picks between the normal and disabled checked images; the
            // node variants have no highlighted state.
            if (enabled)
            {
                //绘制选中状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxChecked, rectCheckBox);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxCheckedDisabled, rectCheckBox);
            }
        }
        /// <summary>
        /// <para>展现节点复选框（不确定）。</para>
        /// </summary>
        /// <param name="rect">节点位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawNodeFieldCheckBoxIndeterminate(RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean enabled)
        {
            if (e == null)
            {
                return;
            }

            //示例：目的是获取绘图位置区域。
            Rectangle rectCheckBox = GetNodeCheckBoxRectangle(rect);
            // As in the checked variant, the image is centered in rect at the fixed 13 by 13 size.
            // A node rect smaller than that gives a negative offset, and the image spills over its
            // edges.
            if (enabled)
            {
                //绘制不确定状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxIndeterminate, rectCheckBox);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxIndeterminateDisabled, rectCheckBox);
            }
        }
        /// <summary>
        /// <para>展现节点复选框（未选中）。</para>
        /// </summary>
        /// <param name="rect">节点位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawNodeFieldCheckBoxUnchecked(RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean enabled)
        {
            if (e == null)
            {
                return;
            }

            //示例：解决原有CheckBox锯齿的问题。
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            //示例：目的是获取绘图位置区域。
            Rectangle rectCheckBox = GetNodeCheckBoxRectangle(rect);
            // Unlike the checked and indeterminate node variants, this one first resets
            // SmoothingMode to Default on the shared Graphics. That setting also affects anything
            // drawn afterwards in the same paint pass.
            if (enabled)
            {
                //绘制未选中状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxUnchecked, rectCheckBox);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxUncheckedDisabled, rectCheckBox);
            }
        }
        /// <summary>
        /// <para>展现单元格复选框（选中）。</para>
        /// </summary>
        /// <param name="cell">单元格。</param>
        /// <param name="rect">单元格位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="highlighted">突出显示。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawCellCheckBoxChecked(Cell cell, RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean highlighted, System.Boolean enabled)
        {
            if (e == null)
            {
                return;
            }

            // Both the paint argument and the cell are required, because the cell supplies the
            // caption text and its font settings.
            if (cell == null)
            {
                return;
            }

            // The checkbox sits 4 units in from the left edge and the caption area starts just
            // past it. Both rectangles are derived from the same cell rect and do not overlap.
            Rectangle rectCheckBox = GetCellCheckBoxRectangle(rect);
            Rectangle rectCheckBoxText = GetCellCheckBoxTextRectangle(rect);
            // A new font is built from the cell's format on each call and disposed at the end, so
            // the format's current face, size and style are always used.
            Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle);

            if (enabled)
            {
                // Highlighting applies only while the cell is enabled; a disabled cell always gets
                // the disabled image, whatever highlighted says.
                if (highlighted)
                {                    
                    e.Graphics.DrawImage(imageCheckBoxCheckedHighLighted, rectCheckBox);
                }
                else
                {
                    e.Graphics.DrawImage(imageCheckBoxChecked, rectCheckBox);
                }

                // The caption is left-aligned and vertically centered in the text area, drawn in
                // the cell's own font color while enabled.
                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, cell.Format.FontColor);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxCheckedDisabled, rectCheckBox);

                // Disabled cells draw their caption in the system InactiveCaptionText color
                // instead of the cell's font color.
                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, Color.FromKnownColor(KnownColor.InactiveCaptionText));
            }

            // The font is disposed only after the DrawString call that reads it. It is created per
            // call, so nothing else holds it.
            font.Dispose();
        }
        /// <summary>
        /// <para>展现单元格复选框（不确定）。</para>
        /// </summary>
        /// <param name="cell">单元格。</param>
        /// <param name="rect">单元格位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="highlighted">突出显示。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawCellCheckBoxIndeterminate(Cell cell, RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean highlighted, System.Boolean enabled)
        {
            if (e == null)
            {
                return;
            }

            if (cell == null)
            {
                return;
            }

            // Follows the same layout and state rules as the checked cell variant, using the
            // indeterminate image set.
            Rectangle rectCheckBox = GetCellCheckBoxRectangle(rect);
            Rectangle rectCheckBoxText = GetCellCheckBoxTextRectangle(rect);
            Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle);

            if (enabled)
            {
                if (highlighted)
                {
                    e.Graphics.DrawImage(imageCheckBoxIndeterminateHighLighted, rectCheckBox);
                }
                else
                {
                    e.Graphics.DrawImage(imageCheckBoxIndeterminate, rectCheckBox);
                }

                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, cell.Format.FontColor);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxIndeterminateDisabled, rectCheckBox);

                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, Color.FromKnownColor(KnownColor.InactiveCaptionText));
            }

            font.Dispose();
        }
        /// <summary>
        /// <para>展现单元格复选框（未选中）。</para>
        /// </summary>
        /// <param name="cell">单元格。</param>
        /// <param name="rect">单元格位置。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="highlighted">突出显示。</param>
        /// <param name="enabled">是否可用。</param>
        public static void DrawCellCheckBoxUnchecked(Cell cell, RectangleF rect, System.Windows.Forms.PaintEventArgs e, System.Boolean highlighted, System.Boolean enabled)
        {
            if (e == null)
            {
                return;
            }

            if (cell == null)
            {
                return;
            }

            // Follows the same flow as the other two cell variants. Unlike
            // DrawNodeFieldCheckBoxUnchecked, it leaves the smoothing mode as it is.
            Rectangle rectCheckBox = GetCellCheckBoxRectangle(rect);
            Rectangle rectCheckBoxText = GetCellCheckBoxTextRectangle(rect);
            Font font = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle); 
            
            if (enabled)
            {
                if (highlighted)
                {
                    e.Graphics.DrawImage(imageCheckBoxUncheckedHighLighted, rectCheckBox);
                }
                else
                {
                    e.Graphics.DrawImage(imageCheckBoxUnchecked, rectCheckBox);
                }

                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, cell.Format.FontColor);
            }
            else
            {
                //绘制非激活状态的复选框。
                e.Graphics.DrawImage(imageCheckBoxUncheckedDisabled, rectCheckBox);

                DrawString(rectCheckBoxText, e, cell.DataBindCaption, StringAlignment.Near, StringAlignment.Center, font, Color.FromKnownColor(KnownColor.InactiveCaptionText));
            }

            font.Dispose();
        }
        /// <summary>
        /// <para>绘制单元格图片。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">区域位置。</param>
        /// <param name="image">图片。</param>
        /// <param name="penBorder">绘制边框的笔刷。</param>
        public static void DrawCellImage(System.Windows.Forms.PaintEventArgs e, System.Drawing.RectangleF rect, System.Drawing.Image image, Pen penBorder)
        {
            if (e == null)
            {
                return;
            }

            // Without an image there is nothing to scale, so neither the image nor the border is
            // drawn.
            if (image == null)
            {
                return;
            }

            // The smaller of the two scale factors keeps the aspect ratio and fits the image
            // inside rect. For a 100 by 50 rect and a 200 by 200 image, fMin = min(0.5, 0.25) =
            // 0.25, giving 50 by 50. Images smaller than rect are scaled up the same way.
            float fMin = Math.Min(rect.Width / image.Width, rect.Height / image.Height);
            // The scaled image is anchored at rect's top-left corner, not centered. The int casts
            // truncate, so fractional coordinates and sizes round toward zero.
            Rectangle rectDest = new Rectangle((int)rect.X, (int)rect.Y,
                (int)(image.Width * fMin), (int)(image.Height * fMin));

            e.Graphics.DrawImage(image, rectDest);
            //示例：边线在线宽、缩放比例为1、锯齿处理等因素情况下，定位在内侧。所以，按照外侧定位绘制边线。
            e.Graphics.DrawRectangle(penBorder, Rectangle.Truncate(rect));
        }
        /// <summary>
        /// <para>绘制单元格图片。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">区域位置。</param>
        /// <param name="image">图片。</param>
        /// <param name="penBorder">绘制边框的笔刷。</param>
        public static void DrawCellImage(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.RectangleF rect, System.Drawing.Image image, Pen penBorder)
        {
            if (e == null)
            {
                return;
            }

            if (image == null)
            {
                return;
            }

            // Repeats the fit-and-anchor computation of the paint overload, this time on the
            // printer page's Graphics.
            float fMin = Math.Min(rect.Width / image.Width, rect.Height / image.Height);
            Rectangle rectDest = new Rectangle((int)rect.X, (int)rect.Y,
                (int)(image.Width * fMin), (int)(image.Height * fMin));

            e.Graphics.DrawImage(image, rectDest);
            //示例：边线在线宽、缩放比例为1、锯齿处理等因素情况下，定位在内侧。所以，按照外侧定位绘制边线。
            e.Graphics.DrawRectangle(penBorder, Rectangle.Truncate(rect));
        }
        /// <summary>
        /// <para>绘制节点复选框。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">区域位置。</param>
        /// <param name="recCheckBox">复选框位置。</param>
        /// <param name="penBorder">复选框打印笔刷。</param>
        /// <param name="checkBoxChecked">选中状态。</param>
        public static void DrawNodeFieldCheckBox(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.RectangleF rect, System.Drawing.Rectangle recCheckBox, Pen penBorder, System.Boolean checkBoxChecked)
        {
            if (e == null)
            {
                return;
            }

            // The four DrawLine calls trace rect's edges one by one in float coordinates: top,
            // left, bottom, right. Together they give the node's outer frame on the printed page.
            e.Graphics.DrawLine(penBorder, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
            e.Graphics.DrawLine(penBorder, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
            e.Graphics.DrawLine(penBorder, rect.X, rect.Y + rect.Height, rect.X + rect.Width, rect.Y + rect.Height);
            e.Graphics.DrawLine(penBorder, rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
            // The checkbox frame is drawn with the same pen as the node frame, whether or not the
            // box is checked.
            e.Graphics.DrawRectangle(penBorder, recCheckBox);
            if (checkBoxChecked)
            {
                // The check mark is a closed polygon given as offsets from the checkbox's top-left
                // corner: (3,4), (5,7), (10,2), (10,5), (5,10), (3,7). The largest offset is 10,
                // so the mark stays inside a 13 by 13 box.
                GraphicsPath gp = new GraphicsPath();
                gp.AddLine(recCheckBox.X + 3, recCheckBox.Y + 4, recCheckBox.X + 5, recCheckBox.Y + 7);
                gp.AddLine(recCheckBox.X + 5, recCheckBox.Y + 7, recCheckBox.X + 10, recCheckBox.Y + 2);
                gp.AddLine(recCheckBox.X + 10, recCheckBox.Y + 2, recCheckBox.X + 10, recCheckBox.Y + 5);
                gp.AddLine(recCheckBox.X + 10, recCheckBox.Y + 5, recCheckBox.X + 5, recCheckBox.Y + 10);
                gp.AddLine(recCheckBox.X + 5, recCheckBox.Y + 10, recCheckBox.X + 3, recCheckBox.Y + 7);
                gp.AddLine(recCheckBox.X + 3, recCheckBox.Y + 7, recCheckBox.X + 3, recCheckBox.Y + 4);
                // The mark is always filled in solid black, whatever the color of penBorder.
                e.Graphics.FillPath(new SolidBrush(Color.FromKnownColor(KnownColor.Black)), gp);
            }
        }
        /// <summary>
        /// <para>绘制节点图片。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">区域位置。</param>
        /// <param name="image">图片。</param>
        public static void DrawNodeFieldImage(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.RectangleF rect, System.Drawing.Image image)
        {
            if (e == null)
            {
                return;
            }
            // The image is stretched to fill rect exactly; unlike DrawCellImage, it does not keep
            // the aspect ratio.
            e.Graphics.DrawImage(image, rect);
        }
        /// <summary>
        /// <para>绘制字符串。</para>
        /// </summary>
        /// <param name="rec">区域范围。</param>
        /// <param name="text">文本。</param>
        /// <param name="horizontalAlign">水平方向文本配图。</param>
        /// <param name="verticalAlign">垂直方向文本配图。</param>
        /// <param name="multiline">true，允许换行。</param>
        /// <param name="font">字体。</param>
        /// <param name="fontColor">文本颜色。</param>
        /// <param name="e">处理画图工作。</param>
        public static void DrawString(System.Drawing.RectangleF rec, System.String text, System.Drawing.StringAlignment horizontalAlign, System.Drawing.StringAlignment verticalAlign, Boolean multiline, System.Drawing.Font font, System.Drawing.Color fontColor, System.Windows.Forms.PaintEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Empty text, or a zero or negative width, draws nothing. This also covers a cell
            // caption area when the cell is narrower than the checkbox margin.
            if (!string.IsNullOrEmpty(text) && rec.Width > 0)
            {
                RectangleF recF;
                recF = new RectangleF();
                SizeF sizeF;
                SizeF sizeFTest;
                SolidBrush brush = new SolidBrush(fontColor);
                StringFormat format = new StringFormat(StringFormat.GenericDefault);
                //设置水平配图。
                format.Alignment = horizontalAlign;
                // EllipsisWord trims text that does not fit at the last whole word and appends an
                // ellipsis.
                format.Trimming = StringTrimming.EllipsisWord;
                //大写字母和小写字母高度会不一致，所以要重新测算。
                int iCodepointsfitted = 0;
                int iLinesFilled = 0;
                // The text's own unconstrained height serves as the one-line height in the
                // single-line layouts below.
                float fHeight = MeasureTextHeight(text, e.Graphics, font);
                sizeF = new SizeF(rec.Width, rec.Height);
                //判断是否有折行，重新测算高度。
                sizeFTest = e.Graphics.MeasureString(text, font, sizeF, format, out iCodepointsfitted, out iLinesFilled);
                if (!multiline)
                {
                    // When single-line text would wrap, the height of a fixed sample string
                    // replaces the measured height, so the layout box stays one line tall.
                    if (iLinesFilled > 1)
                    {
                        fHeight = MeasureTextHeight("你好!", e.Graphics, font);
                    }
                    else
                    {
                        sizeFTest = e.Graphics.MeasureString(text, font, sizeF, format, out iCodepointsfitted, out iLinesFilled);
                    }
                }

                // Vertical placement, traced for rec.Top 10, rec.Height 20 and a text height of
                // 12: Far gives a top of 10 + 8 - 1 = 17, Center gives 10 + 4 + 1 = 15, and any
                // other value gives 12. Multiline text uses the constrained height sizeFTest,
                // while single-line text uses fHeight.
                switch (verticalAlign)
                {
                    case StringAlignment.Far:
                        //垂直
                        if (multiline)
                        {
                            // Multiline text uses the wrapped height from the constrained
                            // measurement, so the whole block sits one unit above rec's bottom.
                            recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling(rec.Height - sizeFTest.Height)) - 1, rec.Width, sizeFTest.Height);
                        }
                        else
                        {
                            recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling(rec.Height - fHeight)) - 1, rec.Width, fHeight);
                        }
                        break;
                    case StringAlignment.Center:
                        //垂直
                        if (multiline)
                        {
                            // Ceiling rounds the half-gap up before the extra unit is added. With
                            // a gap of 5, the top moves down by 3 + 1 = 4.
                            recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling((rec.Height - sizeFTest.Height) / 2) + 1), rec.Width, sizeFTest.Height);
                        }
                        else
                        {
                            recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling((rec.Height - fHeight) / 2) + 1), rec.Width, fHeight);
                        }
                        break;
                    default:
                        if (multiline)
                        {
                            // Near alignment starts two units below rec.Top. Multiline text keeps
                            // the full rec height as its layout box, while single-line text uses
                            // just the one-line height.
                            recF = new RectangleF(rec.Left, rec.Top + 2, rec.Width, rec.Height);
                        }
                        else
                        {
                            recF = new RectangleF(rec.Left, rec.Top + 2, rec.Width, fHeight);
                        }
                        break;
                }

                // The brush and format created above are used only by this call.
                e.Graphics.DrawString(text, font, brush, recF, format);
            }
        }
        /// <summary>
        /// <para>绘制字符串。</para>
        /// </summary>
        /// <param name="rec">区域范围。</param>
        /// <param name="e">处理画图工作。</param>
        /// <param name="text">文本。</param>
        /// <param name="horizontalAlign">水平方向文本配图。</param>
        /// <param name="verticalAlign">垂直方向文本配图。</param>
        /// <param name="font">字体。</param>
        /// <param name="fontColor">文本颜色。</param>
        public static void DrawString(System.Drawing.RectangleF rec, System.Windows.Forms.PaintEventArgs e, System.String text, System.Drawing.StringAlignment horizontalAlign, System.Drawing.StringAlignment verticalAlign, System.Drawing.Font font, System.Drawing.Color fontColor)
        {
            if (e == null)
            {
                return;
            }

            // Unlike the overload with a multiline flag, this one always lets text wrap within rec
            // and uses the constrained measured height for every alignment. It also disposes its
            // brush and format on every path, including when nothing is drawn.
            SolidBrush brush = new SolidBrush(fontColor);
            RectangleF recF;
            recF = new RectangleF();
            SizeF sizeF;
            sizeF = new SizeF();
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            //设置水平配图。
            format.Alignment = horizontalAlign;
            format.Trimming = StringTrimming.EllipsisWord;
            int iCodepointsfitted = 0;
            int iLinesFilled = 0;
            if (!string.IsNullOrEmpty(text) && rec.Width > 0)
            {
                // The measured height is that of the text wrapped to rec's width and capped by
                // rec's height, so centering accounts for every line that fits.
                sizeF = e.Graphics.MeasureString(text, font, new SizeF(rec.Width, rec.Height), format, out iCodepointsfitted, out iLinesFilled);
                switch (verticalAlign)
                {
                    // Uses the same Far, Center and default offsets as the other overload: rec.Top
                    // 10, rec.Height 20 and a measured height of 12 give tops of 17, 15 and 12.
                    case StringAlignment.Far:
                        //垂直
                        recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling(rec.Height - sizeF.Height)) - 1, rec.Width, sizeF.Height);
                        break;
                    case StringAlignment.Center:
                        //垂直
                        recF = new RectangleF(rec.Left, (float)(rec.Top + System.Math.Ceiling((rec.Height - sizeF.Height) / 2) + 1), rec.Width, sizeF.Height);
                        break;
                    default:
                        // The default case starts two units down yet keeps the full rec height, so
                        // the layout box extends two units past rec's bottom.
                        recF = new RectangleF(rec.Left, rec.Top + 2, rec.Width, rec.Height);
                        break;
                }
                e.Graphics.DrawString(text, font, brush, recF, format);
            }

            // Disposal sits outside the text check, so the brush and format are released even when
            // empty text or a zero width skips drawing.
            format.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// <para>获取节点复选框指示框矩形。</para>
        /// </summary>
        /// <param name="rect">节点所在区域位置。</param>
        /// <returns> 返回绘制区域。</returns>
        public static Rectangle GetNodeCheckBoxRectangle(RectangleF rect)
        {
            // Centers the fixed 13 by 13 box in rect, and the int cast truncates the float offset.
            // For rect.X 0 and width 20, X is (20 - 13) / 2 = 3.5, stored as 3. A rect smaller
            // than 13 gives a negative offset, and the box spills over both sides.
            return new Rectangle
            {
                X = (int)(rect.X + (rect.Width - DEFAULT_CHECKBOX_WIDTH) / 2),
                Y = (int)(rect.Y + (rect.Height - DEFAULT_CHECKBOX_HEIGHT) / 2),
                Width = DEFAULT_CHECKBOX_WIDTH,
                Height = DEFAULT_CHECKBOX_HEIGHT
            };
        }
        
        /// <summary>
        /// <para>获取单元格复选框指示框矩形。</para>
        /// </summary>
        /// <param name="rect">单元格所在区域位置。</param>
        /// <returns> 返回绘制区域。</returns>
        private static Rectangle GetCellCheckBoxRectangle(RectangleF rect)
        {
            // The box is placed 4 units in from the cell's left edge and centered vertically,
            // truncated as in the node variant. For rect.Y 0 and height 18, Y = (18 - 13) / 2 =
            // 2.5, stored as 2.
            return new Rectangle
            {
                X = (int)(rect.X + 4),
                Y = (int)(rect.Y + (rect.Height - DEFAULT_CHECKBOX_HEIGHT) / 2),
                Width = DEFAULT_CHECKBOX_WIDTH,
                Height = DEFAULT_CHECKBOX_HEIGHT
            };
        }
        /// <summary>
        /// <para>获取单元格复选框文本指示框矩形。</para>
        /// </summary>
        /// <param name="rect">单元格所在区域位置。</param>
        /// <returns> 返回绘制区域。</returns>
        private static Rectangle GetCellCheckBoxTextRectangle(RectangleF rect)
        {
            // The caption area starts 19 units in, which is 2 units past the checkbox's right edge
            // at 4 + 13 = 17, and loses those 19 units from its width. A cell narrower than 19
            // gives a zero or negative width, and DrawString then draws nothing.
            return new Rectangle
            {
                X = (int)(rect.X + DEFAULT_CHECKBOX_WIDTH + 6),
                Y = (int)rect.Y,
                Width = (int)rect.Width - DEFAULT_CHECKBOX_WIDTH - 6,
                Height = (int)rect.Height
            };
        }
        /// <summary>
        /// <para>将之前米数转成像素。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>像素。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float MillimeterToPixel(float millimeter)
        {
            float pixel = 0;
            // Multiplies by the fixed MillimeterToDisplayRatio, regardless of the device's actual
            // resolution: 10 gives about 29.574.
            pixel = (float)(MillimeterToDisplayRatio * millimeter);
            return pixel;
        }
        /// <summary>
        /// <para>将之前米数转成像素。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>像素。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float MillimeterToPixel(double millimeter)
        {
            float pixel = 0;
            // Double overload of the same multiplication; the product is narrowed to float.
            pixel = (float)(MillimeterToDisplayRatio * millimeter);
            return pixel;
        }
        /// <summary>
        /// <para>将之前米数转成像素。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>像素。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float MillimeterToPixel(int millimeter)
        {
            float pixel = 0;
            // Int overload; the int is widened to double before multiplying, so 100 gives about
            // 295.74 with no integer truncation.
            pixel = (float)(MillimeterToDisplayRatio * millimeter);
            return pixel;
        }
        /// <summary>
        /// <para>将之前像素转成米数。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>米数。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float PixelToMillimeter(float pixel)
        {
            float millimeter = 0;
            // DisplayToMillimeterRatio times MillimeterToDisplayRatio is about 1, so converting 10
            // to pixels and back returns about 10.
            millimeter = (float)(DisplayToMillimeterRatio * pixel);
            return millimeter;
        }
        /// <summary>
        /// <para>将之前像素转成米数。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>米数。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float PixelToMillimeter(double pixel)
        {
            float millimeter = 0;
            // Double overload; the result is narrowed to float, so very precise inputs lose
            // digits.
            millimeter = (float)(DisplayToMillimeterRatio * pixel);
            return millimeter;
        }
        /// <summary>
        /// <para>将之前像素转成米数。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>米数。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static float PixelToMillimeter(int pixel)
        {
            float millimeter = 0;
            // Int overload; the int is widened before multiplying, so 30 gives about 10.144.
            millimeter = (float)(DisplayToMillimeterRatio * pixel);
            return millimeter;
        }
        /// <summary>
        /// <para>计算文本的宽度。</para>
        /// </summary>
        /// <param name="text">文本。</param>
        /// <param name="g">制作参照。</param>
        /// <param name="f">字体。</param>
        /// <returns>文本的宽度。</returns>
        /// <remarks>测量字体需要用到Font、Graphics 两大类。</remarks>
        public static float MeasureTextWidth(string text, Graphics g, Font f)
        {
            SizeF size;
            size = new SizeF();

            // Empty text, a null Graphics or a null font all return 0 instead of measuring.
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            if (g == null)
            {
                return 0;
            }

            if (f == null)
            {
                return 0;
            }

            // MeasureString without a layout size does not wrap, so the width is that of the
            // longest line as split by newline characters.
            size = g.MeasureString(text, f);
            return size.Width;
        }
        /// <summary>
        /// <para>计算文本的高度。</para>
        /// </summary>
        /// <param name="text">文本。</param>
        /// <param name="g">制作参照。</param>
        /// <param name="f">字体。</param>
        /// <returns>文本的高度。</returns>
        /// <remarks>测量字体需要用到Font、Graphics 两大类。</remarks>
        public static float MeasureTextHeight(string text, Graphics g, Font f)
        {
            SizeF size;
            size = new SizeF();

            // Uses the same guards as MeasureTextWidth; a zero result means no measurement took
            // place.
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            if (g == null)
            {
                return 0;
            }

            if (f == null)
            {
                return 0;
            }

            // With no width limit, the height counts only the lines started by newline characters.
            // DrawString relies on this as the one-line height for text without breaks.
            size = g.MeasureString(text, f);
            return size.Height;
        }
        /// <summary>
        /// <para>将之前米数转成1/100英寸。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>1/100英寸。</returns>
        public static int MillimeterToCentiinch(decimal millimeter)
        {
            // The decimal is converted to double, divided by 0.2536 and rounded by
            // Convert.ToInt32, which rounds halves to the nearest even integer. For example, 10
            // gives 39.43, stored as 39.
            return Convert.ToInt32(Convert.ToDouble(millimeter) / 0.2536);
        }
        /// <summary>
        /// <para>将之前米数转成像素。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>像素。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static decimal MillimeterToDisplay(decimal millimeter)
        {
            // The calculation goes through double, so the decimal result has only double
            // precision: 10 gives about 29.574.
            return (decimal)(Convert.ToDouble(millimeter) * MillimeterToDisplayRatio);
        }
        /// <summary>
        /// <para>将之前米数转成像素。</para>
        /// </summary>
        /// <param name="millimeter">米数。</param>
        /// <returns>像素。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static decimal MillimeterToDisplay(string millimeter)
        {
            // Information.IsNumeric guards the parse. Any string it rejects returns 0, which
            // callers cannot tell apart from a real zero.
            if (Information.IsNumeric(millimeter))
            {
                // decimal.Parse reads with the current thread culture, not the customized
                // CultureInfo field, so the accepted decimal separator follows the user's
                // settings.
                return MillimeterToDisplay(decimal.Parse(millimeter));
            }

            return 0;
        }
        /// <summary>
        /// <para>将之前像素转成米数。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>米数。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static decimal DisplayToMillimeter(string pixel)
        {
            // Uses the same guard as MillimeterToDisplay(string); here Convert.ToDecimal does the
            // parsing, also with the current culture.
            if (Information.IsNumeric(pixel))
            {
                return DisplayToMillimeter(Convert.ToDecimal(pixel));
            }

            return 0;
        }
        /// <summary>
        /// <para>将之前像素转成米数。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>米数。</returns>
        /// <remarks>原理：现在显示器96dpi大概的意思是96像素/英寸，而英寸和毫米的关系是 1英寸=25.4mm，用了1:25.4的比例。</remarks>
        public static decimal DisplayToMillimeter(decimal pixel)
        {
            // Divides by MillimeterToDisplayRatio instead of multiplying by
            // DisplayToMillimeterRatio. The two agree within rounding, so 29.574 gives about 10.
            return (decimal)(Convert.ToDouble(pixel) / MillimeterToDisplayRatio);
        }
        /// <summary>
        /// <para>将之前像素转成1/100英寸。</para>
        /// </summary>
        /// <param name="pixel">像素。</param>
        /// <returns>1/100英寸。</returns>
        public static float DisplayToCentiinch(float pixel)
        {
            // Multiplies by DisplayToCentiinchRatio: 96 display units give 128.
            return (float)(pixel * DisplayToCentiinchRatio);
        }
        /// <summary>
        /// <para>将之前1/100 英寸转成像素。</para>
        /// </summary>
        /// <param name="centiinch">1/100 英寸。</param>
        /// <returns>像素。</returns>
        public static float CentiinchToPixel(int centiinch)
        {
            // Inverse of DisplayToCentiinch: 128 gives 96. The int is promoted to double before
            // dividing, so no integer division occurs.
            return (float)(centiinch / DisplayToCentiinchRatio);
        }
        /// <summary>
        /// <para>将之前1/100 英寸转成像素。</para>
        /// </summary>
        /// <param name="centiinch">1/100 英寸。</param>
        /// <returns>像素。</returns>
        public static float CentiinchToPixel(float centiinch)
        {
            // Float overload of the same division; 1 gives 0.75.
            return (float)(centiinch / DisplayToCentiinchRatio);
        }
        /// <summary>
        /// <para>将之前1/100英寸转成米数。</para>
        /// </summary>
        /// <param name="centiInch">1/100英寸。</param>
        /// <returns>米数。</returns>
        public static decimal CentiinchToMillimeter(int centiInch)
        {
            // Multiplies by the same 0.2536 that MillimeterToCentiinch divides by, so 39 gives
            // 9.8904. A round trip from 10 therefore loses the rounding of the int step.
            return (decimal)(centiInch * 0.2536);
        }
        /// <summary>
        /// <para>将之前1/100英寸转成米数。</para>
        /// </summary>
        /// <param name="centiInch">1/100英寸。</param>
        /// <returns>米数。</returns>
        public static decimal CentiinchToMillimeter(float centiInch)
        {
            // Float overload; the product is computed in double and then converted to decimal.
            return (decimal)(centiInch * 0.2536);
        }
        /// <summary>
        /// <para>校验数据库架构。</para>
        /// </summary>
        /// <param name="dataSetSchema">架构数据集。</param>
        /// <param name="dbManager">数据库管理器。</param>
        /// <returns>true:正确，false:不正确。</returns>
        public static bool ValidateSchema(DataSet dataSetSchema, IDbManager dbManager)
        {
            // A missing manager is reported to the user in a modal warning box instead of being
            // thrown, and the method returns false.
            if (dbManager == null)
            {
                System.Windows.Forms.MessageBox.Show("请设置数据库维护类！", "Shared.ValidateConnectionInfo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            string errString = null;
            // The manager fills errString when validation fails. It is appended after a line feed,
            // so the detail appears on its own line below the fixed heading.
            if (!dbManager.ValidateSchema(dataSetSchema, ref errString))
            {
                System.Windows.Forms.MessageBox.Show("校验数据库结构时出错！" + (Microsoft.VisualBasic.ControlChars.Lf + errString), "Shared.ValidateConnectionInfo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// <para>获取单元格R1C1格式。</para>
        /// </summary>
        /// <param name="columnIndex">列索引。</param>
        /// <param name="rowIndex">行索引。</param>
        /// <returns>R1C1格式。</returns>
        public static System.String GetCellR1C1(System.Int32 columnIndex, System.Int32 rowIndex)
        {
            String r1c1 = null;

            // Int32.MaxValue is the only value for which adding one below would overflow, so it
            // yields an empty string.
            if (columnIndex >= Int32.MaxValue)
            {
                return String.Empty;
            }

            if (rowIndex >= Int32.MaxValue)
            {
                return String.Empty;
            }

            // Indexes are 0-based on input and 1-based on output. Example: columnIndex 0 and
            // rowIndex 4 produce the text of IndexToAlphabet(1) followed by 5.
            Int32 column = columnIndex + 1;
            Int32 row = rowIndex + 1;
            r1c1 = SharedCommon.IndexToAlphabet(column) + row.ToString();

            return r1c1;
        }
        /// <summary>
        /// <para>获取圆角矩形路径。</para>
        /// </summary>
        /// <param name="rect">位置。</param>
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="inflate">锯齿处理比较，在测试过程中需要扩大区域2K，只用做锯齿处理。</param>
        /// <returns>圆角矩形路径。</returns>
        public static GraphicsPath GetRoundCornerRectanglePath(Rectangle rect, Int32 cornerRadius, Int32 inflate)
        {
            //注意：最小的圆角半径已限制过，这里就不必再这样了。
            if (cornerRadius >= Int32.MaxValue / 2)
            {
                // Capping the radius below half of Int32.MaxValue keeps 2 * cornerRadius, used in
                // every check and corner box, from overflowing.
                return null;
            }
            // Each side must hold two radii, one arc per corner. These checks see rect as passed,
            // before inflation.
            if (rect.Width < 2 * cornerRadius)
            {
                return null;
            }
            if (rect.Height < 2 * cornerRadius)
            {
                return null;
            }

            // rect is a copy, so Inflate changes only this local value. An inflate of 1 moves X
            // and Y out by one and adds two to the width and height; a negative inflate shrinks it
            // the same way.
            rect.Inflate(inflate, inflate);

            //边线。
            Point[] pntTopSide = { new Point(rect.X + cornerRadius, rect.Y), new Point(rect.X + rect.Width - cornerRadius, rect.Y) };
            // Each side segment stops one radius short of the corners, leaving room for the arcs
            // that join the sides.
            Point[] pntLeftSide = { new Point(rect.X, rect.Y + cornerRadius), new Point(rect.X, rect.Y + rect.Height - cornerRadius) };
            Point[] pntRightSide = { new Point(rect.X + rect.Width, rect.Y + cornerRadius), new Point(rect.X + rect.Width, rect.Y + rect.Height - cornerRadius) };
            Point[] pntBottomSide = { new Point(rect.X + cornerRadius, rect.Y + rect.Height), new Point(rect.X + rect.Width - cornerRadius, rect.Y + rect.Height) };

            //圆角区域。
            Rectangle rectTopLeft = new Rectangle(rect.X, rect.Y, 2 * cornerRadius, 2 * cornerRadius);
            // Each corner arc is drawn inside a square two radii wide placed in that corner. For
            // rect (0, 0, 100, 40) and radius 5, the top-right square is (90, 0, 10, 10).
            Rectangle rectTopRight = new Rectangle(rect.X + rect.Width - 2 * cornerRadius, rect.Y, 2 * cornerRadius, 2 * cornerRadius);
            Rectangle rectBottomLeft = new Rectangle(rect.X, rect.Y + rect.Height - 2 * cornerRadius, 2 * cornerRadius, 2 * cornerRadius);
            Rectangle rectBottomRight = new Rectangle(rect.X + rect.Width - 2 * cornerRadius, rect.Y + rect.Height - 2 * cornerRadius, 2 * cornerRadius, 2 * cornerRadius);

            GraphicsPath path = new GraphicsPath();

            //示例：顺时针将每一点连接起来。
            path.StartFigure();

            // GraphicsPath joins each added segment to the end of the previous one, so lines and
            // arcs added in order form one continuous outline. Arc angles start at the positive x
            // axis and grow clockwise on screen, so an arc starting at 270 begins at the top of
            // its corner square.
            path.AddLine(pntTopSide[0], pntTopSide[1]);
            path.AddArc(rectTopRight, 270, 90);

            path.AddLine(pntRightSide[0], pntRightSide[1]);
            path.AddArc(rectBottomRight, 0, 90);

            // The bottom and left sides are added end to start, so the outline keeps running
            // clockwise.
            path.AddLine(pntBottomSide[1], pntBottomSide[0]);
            path.AddArc(rectBottomLeft, 90, 90);

            path.AddLine(pntLeftSide[1], pntLeftSide[0]);
            path.AddArc(rectTopLeft, 180, 90);

            // CloseFigure joins the end of the top-left arc back to the start of the top side.
            path.CloseFigure();

            return path;
        }
        /// <summary>
        /// <para>获取顶部圆角矩形路径,去除范围在rectLeftPart里面。</para>
        /// </summary>
        /// <param name="rect">位置，将起始高度过高，不能超越左侧部分。</param>
        /// <param name="rectLeftPart">部分位置。</param> 
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="inflate">锯齿处理比较，在测试过程中需要扩大区域2K，只用做锯齿处理。</param>
        /// <returns>顶部圆角矩形路径。</returns>
        public static GraphicsPath GetRoundCornerRectangleLeftPartPath(Rectangle rect, Rectangle rectLeftPart, Int32 cornerRadius, Int32 inflate)
        {
            //注意：最小的圆角半径已限制过，这里就不必再这样了。

            if (cornerRadius >= Int32.MaxValue / 2)
            {
                return null;
            }
            if (rect.Width < 2 * cornerRadius)
            {
                return null;
            }

            if (rect.Height < 2 * cornerRadius)
            {
                return null;
            }

            // The part may not be wider than the whole rect. The radius and size checks also test
            // rect, not the part, and rect plays no further role in the geometry.
            if (rect.Width < rectLeftPart.Width)
            {
                return null;
            }

            //边线。
            Point[] pntTopSide = { new Point(rectLeftPart.X + cornerRadius - inflate, rectLeftPart.Y - inflate), new Point(rectLeftPart.X + rectLeftPart.Width, rectLeftPart.Y - inflate) };
            // Only the left, top and bottom edges move out by inflate. The right ends of the top
            // and bottom lines stay at the part's right edge.
            Point[] pntLeftSide = { new Point(rectLeftPart.X - inflate, rectLeftPart.Y + cornerRadius - inflate), new Point(rectLeftPart.X - inflate, rectLeftPart.Y + rectLeftPart.Height - cornerRadius + inflate) };
            Point[] pntBottomSide = { new Point(rectLeftPart.X + cornerRadius - inflate, rectLeftPart.Y + rectLeftPart.Height + inflate), new Point(rectLeftPart.X + rectLeftPart.Width, rectLeftPart.Y + rectLeftPart.Height + inflate) };

            //圆角区域。
            Rectangle rectTopLeft = new Rectangle(rectLeftPart.X - inflate, rectLeftPart.Y - inflate, 2 * cornerRadius, 2 * cornerRadius);
            // Only the two left corners get arc squares, so the right side of the part keeps
            // square corners.
            Rectangle rectBottomLeft = new Rectangle(rectLeftPart.X - inflate, rectLeftPart.Y + rectLeftPart.Height - 2 * cornerRadius + inflate, 2 * cornerRadius, 2 * cornerRadius);

            GraphicsPath path = new GraphicsPath();

            //示例：逆时针将每一点连接起来。
            path.StartFigure();

            // The outline starts at the bottom-right and runs left along the bottom, around the
            // bottom-left arc, up the left side, around the top-left arc, and right along the top.
            path.AddLine(pntBottomSide[1], pntBottomSide[0]);
            path.AddArc(rectBottomLeft, 90, 90);

            path.AddLine(pntLeftSide[1], pntLeftSide[0]);
            path.AddArc(rectTopLeft, 180, 90);

            path.AddLine(pntTopSide[0], pntTopSide[1]);

            // CloseFigure draws the straight right edge from the right end of the top line back
            // down to the start of the bottom line.
            path.CloseFigure();

            return path;
        }
        /// <summary>
        /// <para>获取底部圆角矩形路径部分，去除范围在rectRightPart里面。</para>
        /// </summary>
        /// <param name="rect">位置，将起始高度过高，不能超越左侧部分。</param>
        /// <param name="rectRightPart">部分位置。</param>
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="inflate">锯齿处理比较，在测试过程中需要扩大区域2K，只用做锯齿处理。</param>
        /// <returns>底部圆角矩形路径。</returns>
        public static GraphicsPath GetRoundCornerRectangleRightPartPath(Rectangle rect, Rectangle rectRightPart, Int32 cornerRadius, Int32 inflate)
        {
            //注意：最小的圆角半径已限制过，这里就不必再这样了。

            if (cornerRadius >= Int32.MaxValue / 2)
            {
                return null;
            }
            if (rect.Width < 2 * cornerRadius)
            {
                return null;
            }

            if (rect.Height < 2 * cornerRadius)
            {
                return null;
            }

            // Uses the same guards as the left-part builder; the geometry below uses only
            // rectRightPart.
            if (rect.Width < rectRightPart.Width)
            {
                return null;
            }

            //边线。
            Point[] pntTopSide = { new Point(rectRightPart.X, rectRightPart.Y - inflate), new Point(rectRightPart.X + rectRightPart.Width - cornerRadius + inflate, rectRightPart.Y - inflate) };
            // Mirrors the left part: the right, top and bottom edges move out by inflate, while
            // the left ends of the top and bottom lines stay at the part's X.
            Point[] pntRightSide = { new Point(rectRightPart.X + rectRightPart.Width + inflate, rectRightPart.Y + cornerRadius - inflate), new Point(rectRightPart.X + rectRightPart.Width + inflate, rectRightPart.Y + rectRightPart.Height - cornerRadius + inflate) };
            Point[] pntBottomSide = { new Point(rectRightPart.X, rectRightPart.Y + rectRightPart.Height + inflate), new Point(rectRightPart.X + rectRightPart.Width - cornerRadius + inflate, rectRightPart.Y + rectRightPart.Height + inflate) };

            //圆角区域。
            Rectangle rectTopRight = new Rectangle(rectRightPart.X + rectRightPart.Width - 2 * cornerRadius + inflate, rectRightPart.Y - inflate, 2 * cornerRadius, 2 * cornerRadius);
            Rectangle rectBottomRight = new Rectangle(rectRightPart.X + rectRightPart.Width - 2 * cornerRadius + inflate, rectRightPart.Y + rectRightPart.Height - 2 * cornerRadius + inflate, 2 * cornerRadius, 2 * cornerRadius);

            GraphicsPath path = new GraphicsPath();

            //示例：顺时针将每一点连接起来。
            path.StartFigure();

            // Runs clockwise from the top-left: along the top, around the top-right arc, down the
            // right side, around the bottom-right arc, and left along the bottom.
            path.AddLine(pntTopSide[0], pntTopSide[1]);
            path.AddArc(rectTopRight, 270, 90);

            path.AddLine(pntRightSide[0], pntRightSide[1]);
            path.AddArc(rectBottomRight, 0, 90);

            path.AddLine(pntBottomSide[1], pntBottomSide[0]);

            // Closing the figure adds the straight left edge from the left end of the bottom line
            // back to the top-left start.
            path.CloseFigure();

            return path;
        }
        /// <summary>
        /// <para>获取未超出四周范围的底部部分圆角矩形路径边线，顺序逆时针，坐标顺序为左上 、右上 、右下 、左下。</para>
        /// </summary>
        /// <param name="rect">位置。</param>
        /// <param name="rectMiddlePart">部分位置。</param>
        /// <param name="inflate">锯齿处理比较，在测试过程中需要扩大区域2K，只用做锯齿处理。</param>
        /// <returns>底部部分圆角矩形路径边线。</returns>
        public static GraphicsPath GetRoundCornerRectangleMiddlePartPath(Rectangle rect, Rectangle rectMiddlePart, Int32 inflate)
        {
            // A null border means the part does not lie horizontally within rect. The path then
            // stays null, and callers draw nothing.
            Point[] ptsRectangleMiddlePartBorder = GetRoundCornerRectangleMiddlePartBorder(rect, rectMiddlePart, inflate);

            GraphicsPath path = null;

            if (ptsRectangleMiddlePartBorder != null)
            {
                path = new GraphicsPath();

                path.StartFigure();

                // Four straight lines join the corners in the helper's order (top-left, top-right,
                // bottom-right, bottom-left), giving a rectangle without rounded corners.
                path.AddLine(ptsRectangleMiddlePartBorder[0], ptsRectangleMiddlePartBorder[1]);
                path.AddLine(ptsRectangleMiddlePartBorder[1], ptsRectangleMiddlePartBorder[2]);
                path.AddLine(ptsRectangleMiddlePartBorder[2], ptsRectangleMiddlePartBorder[3]);
                path.AddLine(ptsRectangleMiddlePartBorder[3], ptsRectangleMiddlePartBorder[0]);

                path.CloseFigure();
            }

            return path;
        }
        /// <summary>
        /// <para>获取未超出四周范围的底部部分圆角矩形路径边框，顺序逆时针，坐标顺序为左上 、右上 、右下 、左下。</para>
        /// </summary>
        /// <param name="rect">位置。</param>
        /// <param name="rectMiddlePart">部分位置。</param>
        /// <param name="inflate">锯齿处理比较，在测试过程中需要扩大区域2K，只用做锯齿处理。</param>
        /// <returns>底部部分圆角矩形路径边线。</returns>
        public static Point[] GetRoundCornerRectangleMiddlePartBorder(Rectangle rect, Rectangle rectMiddlePart, Int32 inflate)
        {
            // Rejects a part that is wider than rect or reaches past either of rect's horizontal
            // edges; the vertical position is not checked.
            if (rect.Width < rectMiddlePart.Width)
            {
                return null;
            }

            if (rect.X > rectMiddlePart.X)
            {
                return null;
            }

            if (rect.Right < rectMiddlePart.Right)
            {
                return null;
            }
          
            // Only the top and bottom edges move by inflate; the left and right X values stay at
            // the part's edges. Example: part (30, 0, 40, 20) with inflate -1 gives (30,1),
            // (70,1), (70,19), (30,19).
            Point[] ptRectangleMiddlePartBorder = 
            {
                new Point(rectMiddlePart.X , rectMiddlePart.Y - inflate), 
                new Point(rectMiddlePart.X + rectMiddlePart.Width , rectMiddlePart.Y - inflate), 
                new Point(rectMiddlePart.X + rectMiddlePart.Width , rectMiddlePart.Y + rectMiddlePart.Height + inflate), 
                new Point(rectMiddlePart.X , rectMiddlePart.Y + rectMiddlePart.Height + inflate),               
            };

            return ptRectangleMiddlePartBorder;
        }
        /// <summary>
        /// <para>绘制圆角矩形边线。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">位置。</param>       
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="borderWidth">边线宽度。</param>
        /// <param name="borderColor">边线颜色。</param>
        public static void DrawRoundCornerRectangle(PaintEventArgs e, Rectangle rect, Int32 cornerRadius, Int32 borderWidth, Color borderColor)
        {
            if (e == null)
            {
                return;
            }
            // Inflate 0 traces rect itself. The path is null when the radius does not fit, and
            // nothing is drawn then.
            GraphicsPath path = GetRoundCornerRectanglePath(rect, cornerRadius, 0);
            // The pen's stroke is centered on the outline, so half of borderWidth falls outside
            // rect.
            Pen pen = new Pen(borderColor, borderWidth);

            //反锯齿，加大运算时间,以及系统资源，可能产生界面响应缓慢，所以一般是只在图片输出成文件时才采用，其它时候用System.Drawing.Drawing2D.SmoothingMode.Default或者不设置最好。
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The AntiAlias setting assigned above stays on the Graphics after this method
            // returns, so later drawing in the same paint pass is smoothed as well.
            if (path != null)
            {
                e.Graphics.DrawPath(pen, path);
            }

            pen.Dispose();
        }
        /// <summary>
        /// <para>绘制部分圆角矩形部分边线。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">位置，将起始高度过高，不能超越左侧部分。</param>
        /// <param name="rectPart">部分位置。</param>
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="borderWidth">边线宽度。</param>
        /// <param name="partBorderColor">部分边线颜色。</param>
        public static void DrawRoundCornerRectanglePart(PaintEventArgs e, Rectangle rect, Rectangle rectPart, Int32 cornerRadius, Int32 borderWidth, Color partBorderColor)
        {
            if (e == null)
            {
                return;
            }

            GraphicsPath path = null;

            // The four conditions choose a path by comparing the part's left and right edges with
            // rect's, allowing one unit of slack. They are mutually exclusive, so at most one
            // assigns path. For rect spanning 0 to 100: a part spanning 0 to 40 takes the left
            // builder, 60 to 100 the right, 30 to 70 the middle, and 1 to 100 the full rounded
            // rectangle.
            if (Math.Abs(rect.X - rectPart.X) <= 1 && rect.Right - rectPart.Right > 1)
            {
                path = GetRoundCornerRectangleLeftPartPath(rect, rectPart, cornerRadius, 0);
            }

            if (Math.Abs(rect.Right - rectPart.Right) <= 1 && rectPart.X - rect.X > 1)
            {
                path = GetRoundCornerRectangleRightPartPath(rect, rectPart, cornerRadius, 0);
            }

            // Middle parts get square corners on all four sides.
            if (rectPart.X - rect.X > 1 && rect.Right - rectPart.Right > 1)
            {                
                path = GetRoundCornerRectangleMiddlePartPath(rect, rectPart, 0);
            }

            // When the part spans the whole rect, the full rounded outline is traced around the
            // part itself. This requires the part to be at least two radii wide and tall.
            if (Math.Abs(rect.X - rectPart.X) <= 1 && Math.Abs(rect.Right - rectPart.Right) <= 1)
            {
                path = GetRoundCornerRectanglePath(rectPart, cornerRadius, 0);
            }

            Pen pen = new Pen(partBorderColor, borderWidth);

            // A part that starts left of rect, or ends right of it, by more than one unit matches
            // no case, and nothing is drawn.
            if (path != null)
            {
                e.Graphics.DrawPath(pen, path);
            }

            pen.Dispose();
        }
        /// <summary>
        /// <para>绘制圆角矩形Title。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">位置。</param>
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="topColor">上面颜色。</param>
        /// <param name="bottomColor">下面颜色。</param>
        public static void FillRoundCornerRectangle(PaintEventArgs e, Rectangle rect, Int32 cornerRadius, Color topColor, Color bottomColor)
        {
            if (e == null)
            {
                return;
            }
            // rect is shrunk by one here and again inside GetRoundCornerRectanglePath. For rect
            // (0, 0, 100, 30), the filled outline is therefore (2, 2, 96, 26), while the size
            // checks see the once-shrunk 98 by 28.
            Rectangle rectPath = rect;
            rectPath.Inflate(-1, -1);//此处因为是填充区域所以要略所收缩区域：x+1,y+1,width-2,height-2
            GraphicsPath path = GetRoundCornerRectanglePath(rectPath, cornerRadius, -1);
            //渐变色，必须是和填充区域相同，否则会有细微差异。
            if (path != null)
            {
                // The gradient runs over the full rect, not the shrunken path, so the top and
                // bottom colors are anchored at rect's edges.
                e.Graphics.FillPath(new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical), path);
            }
        }
        /// <summary>
        /// <para>绘制部分圆角矩形Title。</para>
        /// </summary>
        /// <param name="e">处理画图工作。</param>
        /// <param name="rect">位置。</param>
        /// <param name="rectPart">部分位置。</param>
        /// <param name="cornerRadius">圆角半径。</param>
        /// <param name="partTopColor">上面颜色。</param>
        /// <param name="partBottomColor">下面颜色。</param>
        public static void FillRoundCornerRectanglePart(PaintEventArgs e, Rectangle rect, Rectangle rectPart, Int32 cornerRadius, Color partTopColor, Color partBottomColor)
        {
            if (e == null)
            {
                return;
            }


            GraphicsPath path = null;

            // Uses the same selection as DrawRoundCornerRectanglePart, but each builder gets an
            // inflate of -1, so every edge the builder inflates moves one unit inward.
            if (Math.Abs(rect.X - rectPart.X) <= 1 && rect.Right - rectPart.Right > 1)
            {
                path = GetRoundCornerRectangleLeftPartPath(rect, rectPart, cornerRadius, -1);
            }

            if (Math.Abs(rect.Right - rectPart.Right) <= 1 && rectPart.X - rect.X > 1)
            {
                path = GetRoundCornerRectangleRightPartPath(rect, rectPart, cornerRadius, -1);
            }

            if (rectPart.X - rect.X > 1 && rect.Right - rectPart.Right > 1)
            {
                path = GetRoundCornerRectangleMiddlePartPath(rect, rectPart, -1);
            }

            if (Math.Abs(rect.X - rectPart.X) <= 1 && Math.Abs(rect.Right - rectPart.Right) <= 1)
            {
                // The full case passes rectPart without the extra shrink that
                // FillRoundCornerRectangle applies, so this fill is inset by one unit, not two.
                path = GetRoundCornerRectanglePath(rectPart, cornerRadius, -1);
            }

            // SourceOver blends the gradient over what is already drawn. Both compositing settings
            // remain on the Graphics after the call.
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.CompositingQuality = CompositingQuality.AssumeLinear;

            if (path != null)
            {
                // The gradient brush spans the whole rect, so a part is filled with the same
                // vertical blend the whole rect would get, keyed to rect's top and bottom.
                e.Graphics.FillPath(new LinearGradientBrush(rect, partTopColor, partBottomColor, LinearGradientMode.Vertical), path);
            }
        }        
    }
}
