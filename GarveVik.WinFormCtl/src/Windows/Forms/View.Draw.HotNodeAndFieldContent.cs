/*
 * Paints the pieces of one grid row and commits in-place text edits. DrawTreeNodeLeadingLine draws
 * dotted tree connectors from a node's level and its sibling and ancestor chain.
 * DrawNodeFieldContent picks how to show a cell from its column field's data type: it formats
 * text, draws a checkbox or radio glyph, or draws an image. DrawHotNodeBackground builds the hot
 * row's highlight from five rectangles, each computed by a helper, and fills them as rounded
 * gradient shapes. EndEditNodeField copies the grid text box's text into the selected span field
 * after a cancelable event, then hides the editor. These methods share the selection, hot-cell,
 * fullRowSelect and gridHeader fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarveVik.WinFormCtl.Shared;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;
namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// DataGridView, ListView控件用于显示数据表格的核心控件, 如果无必要, 请不要直接引用该控件, 可以使用自己的自定义控件.<br />
	/// 该控件为专业扩展的内部使用控件, 可能会在新版中做大幅度修改, 目前承接原有不稳定架构.<br />
	/// 已知漏洞1: 内部Node/Span对象使用了Shared字段(静态共享字段), 每个Node/Span对象均继承该字段, 以便使内存占用达到最小.<br />
	/// 如果每个Node/Span对象都各自继承自己字段, 在90万记录下, 因继承字段需分配256M左右内存, <br />
	/// 对不同的表格控件使用相同的字段, 由于整个程序中, 在某一时刻已确定只显示一个表格控件的数据, 因而合理性可接受.<br />
	/// 已知漏洞2: Node中的Nodes/Spans和控件展示数据的裁剪/滚动同步机制还未修改.<br />
	/// 已知漏洞3: 各种Copy方法尚未完成测试.<br />
	/// 已知漏洞4: 定义焦点后的KeyDown处理过程过于简单, 待增加.
	/// </summary>
	public partial class View : InnerControlBase
	{
		/// <summary>
		/// 为树形显示类型的节点间的虚线连接
		/// </summary>
		/// <param name="e">GlyphControl重绘事件参数</param>
		/// <param name="node">要处理的节点</param>
		/// <param name="recNodeSpan">节点跨度矩形</param>
		private void DrawTreeNodeLeadingLine(PaintEventArgs e, Node node, RectangleF recNodeSpan) {
			// Every segment below shares this dotted pen. X positions use (Level - 1) * nodeIndent
			// + 9 as the node's connector column, so each level shifts right by one indent.
			Pen pen = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1);
			pen.DashStyle = DashStyle.Dot;
			pen.DashOffset = 1;
			// Draws a horizontal stub from the connector column 10 pixels to the right, at
			// mid-row. Top-level nodes get it only when they have children; deeper nodes always
			// get it. Example: Level 3, nodeIndent 16, X 0 gives a stub from x 41 to x 51.
			if ((node.Level == 1 && node.Nodes.Count > 0) || node.Level > 1) {
				PointF[] pts = {
					new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y + nodeHeight / 2),
					new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5 + 5 + 5, recNodeSpan.Y + nodeHeight / 2)
				};
				// Both ends are rounded to whole pixels before drawing.
				e.Graphics.DrawLine(pen, Point.Round(pts[0]), Point.Round(pts[1]));
			}
			// Top-level nodes get no vertical line. For deeper nodes the upper half joins the line
			// from above, and the lower half is drawn only when a next sibling exists, so the line
			// stops at the last child.
			if (node.Level > 1) {
				if (GetPreviousSiblingNode(node) != null || node.Parent != null) {
					PointF[] pts1 = {
						new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y),
						new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y + nodeHeight / 2)
					};
					e.Graphics.DrawLine(pen, Point.Round(pts1[0]), Point.Round(pts1[1]));
				}
				if (GetNextSiblingNode(node) != null) {
					PointF[] pts2 = new PointF[2];
					pts2[0] = new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y + nodeHeight / 2);
					pts2[1] = new PointF(recNodeSpan.X + (node.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y + recNodeSpan.Height);
					e.Graphics.DrawLine(pen, Point.Round(pts2[0]), Point.Round(pts2[1]));
				}
			}
			// Walks up every ancestor. For each ancestor below level 1 that still has a next
			// sibling, a full-height vertical line is drawn in that ancestor's column, so its
			// branch passes through this row.
			if (node.Parent != null) {
				Node parent = node.Parent;
				do {
					if (GetNextSiblingNode(parent) != null && parent.Level > 1) {
						PointF[] pts3 = new PointF[2];
						pts3[0] = new PointF(recNodeSpan.X + (parent.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y);
						// This segment is nodeHeight tall, not recNodeSpan.Height like the
						// lower-half segment above.
						pts3[1] = new PointF(recNodeSpan.X + (parent.Level - 1) * nodeIndent + 4 + 5, recNodeSpan.Y + nodeHeight);
						e.Graphics.DrawLine(pen, Point.Round(pts3[0]), Point.Round(pts3[1]));
					}
					parent = parent.Parent;
				} while (parent != null);
			}
		}
		/// <summary>
		/// 绘制节点域内容
		/// </summary>
		/// <param name="e">GlyphControl重绘事件参数</param>
		/// <param name="column">要处理的列标题</param>
		/// <param name="columnIndex">列索引, 若为固定列则传入固定列中索引</param>
		/// <param name="fieldIndex">列标题域索引</param>
		/// <param name="node">包含域的节点</param>
		/// <param name="recField">域显示矩形</param>
		/// <param name="recSpan">节点跨度所在矩形</param>
		/// <param name="stringAlignment">字符显示布局方式</param>
		private void DrawNodeFieldContent(PaintEventArgs e, ColumnHeader column, int columnIndex, int fieldIndex, Node node, RectangleF recField, RectangleF recSpan, StringAlignment stringAlignment) {
			// content starts as the value's ToString(), or empty for null. The switch below may
			// rewrite it, draw a glyph or image and return early, or leave it for the text drawing
			// at the end.
			String content;
			if (node.Spans[columnIndex][fieldIndex].Value != null) {
				content = node.Spans[columnIndex][fieldIndex].Value.ToString();
			} else {
				content = "";
			}
			try 
			{
				switch (node.Spans[columnIndex][fieldIndex].ColumnField.DataType) {
					case ControlDataType.Boolean:
						// The Boolean case draws only a glyph and returns, so no text is drawn for
						// it.
						DrawNodeFieldContentDataTypeBoolean(e, column, columnIndex, fieldIndex, node, recField);
						return;
					case ControlDataType.Date:
						// A null or empty date shows blank. Any other value that does not parse
						// as a date shows as its raw text.
						if (node.Spans[columnIndex][fieldIndex].Value != null && !string.IsNullOrEmpty(node.Spans[columnIndex][fieldIndex].Value.ToString()))
						{
							DateTime dateValue;
							if (DateTime.TryParse(node.Spans[columnIndex][fieldIndex].Value.ToString(), out dateValue))
							{
								// Only values that parse are rewritten, into a fixed
								// year-month-day pattern. Unparsed values keep the text set at the
								// top of the method.
								content = dateValue.ToString("yyyy年MM月dd日");
							}
						}
						else
						{
							content = string.Empty;
						}
						break;
					// Non-numeric content is blanked. Zero is blanked only for the Money and
					// ThousandSeperatedMoney formats. Nonzero Money uses "n",
					// ThousandSeperatedMoney uses "c", and both take Fundamental.CultureInfo.
					// Other format types keep the raw text, so 0 still shows. Example: 1234.5
					// under Money, in a culture with comma grouping and two decimals, shows
					// "1,234.50".
					case ControlDataType.Decimal:
						if (Information.IsNumeric(content))
						{
							if (Convert.ToDecimal(content) != 0)
							{
								if (node.Spans[columnIndex][fieldIndex].ColumnField.FormatType == FormatType.Money)
								{
									// Value may be a boxed decimal or a numeric string.
									content = Convert.ToDecimal(node.Spans[columnIndex][fieldIndex].Value).ToString("n", Fundamental.CultureInfo);
								}
								if (node.Spans[columnIndex][fieldIndex].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
								{
									content = Convert.ToDecimal(node.Spans[columnIndex][fieldIndex].Value).ToString("c", Fundamental.CultureInfo);
								}
							}
							else
							{
								if (node.Spans[columnIndex][fieldIndex].ColumnField.FormatType == FormatType.Money ||
									node.Spans[columnIndex][fieldIndex].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
								{
									content = string.Empty;
								}
							}
						}
						else
						{
							content = string.Empty;
						}
						break;
					case ControlDataType.Object:
						// The image is stretched into recField only when the field is bound to a
						// PictureBox. Any other Object value falls through and shows its
						// ToString() text.
						Image image = node.Spans[columnIndex][fieldIndex].Value as Image;
						if (image != null && column.Fields[fieldIndex].BindedControlType == BindedControlType.PictureBox)
						{
							e.Graphics.DrawImage(image, recField);
							return;
						}
						break;
				}
				// Text goes into the span rectangle, not recField, inset by 2 pixels on each side.
				// Example: a span at X 10 that is 100 wide draws in X 12, width 96. The text is
				// centered vertically and aligned horizontally by stringAlignment.
				if (recSpan.Width > 0 && !string.IsNullOrEmpty(content))
				{
					RectangleF recBeShow = recSpan;
					recBeShow.X += 5 - 3;
					recBeShow.Width -= 10 - 6;
					
					// Read-only column fields use the node's read-only font color; editable ones
					// use its normal font color.
					if (node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly)
					{
						Fundamental.DrawString(recBeShow, content, stringAlignment, StringAlignment.Center, node.Spans[columnIndex][fieldIndex].ColumnField.Multiline, this.Font, node.ReadOnlyFieldFontColor, e);
					}
					else
					{
						Fundamental.DrawString(recBeShow, content, stringAlignment, StringAlignment.Center, node.Spans[columnIndex][fieldIndex].ColumnField.Multiline, this.Font, node.FontColor, e);
					}
				}
			}
			catch (NullReferenceException ex)
			{
				// Only a NullReferenceException is caught. It shows a message box with the stack
				// trace, and the rest of the cell is not drawn; other exceptions pass to the
				// caller.
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "View.DrawNodeFieldContent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// 绘制节点域内容
		/// </summary>
		/// <param name="e">GlyphControl重绘事件参数</param>
		/// <param name="column">要处理的列标题</param>
		/// <param name="columnIndex">列索引, 若为固定列则传入固定列中索引</param>
		/// <param name="fieldIndex">列标题域索引</param>
		/// <param name="node">包含域的节点</param>
		/// <param name="recField">域显示矩形</param>
		private void DrawNodeFieldContentDataTypeBoolean(PaintEventArgs e, ColumnHeader column, int columnIndex, int fieldIndex, Node node, RectangleF recField) {
			// 绘制Boolean类型的CheckBox.
			if (recField.Width > 0 && column.Fields[fieldIndex].BindedControlType == BindedControlType.CheckBox) {
				// A span with DrawControl false gets no checkbox at all.
				if (node.Spans[columnIndex][fieldIndex].DrawControl == false) return;
				// Centers the glyph in the field. Example: a field 40 wide at X 0 with a glyph
				// width of 13 gives 13.5, which Convert.ToInt32 rounds to even, 14.
				int left = Convert.ToInt32(recField.X + (recField.Width - Fundamental.DEFAULT_CHECKBOX_WIDTH) / 2);
				int top = Convert.ToInt32(recField.Y + (recField.Height - Fundamental.DEFAULT_CHECKBOX_HEIGHT) / 2);
				Point pt = new Point(left, top);
				// A null or empty value shows the mixed (indeterminate) state. Any other value is
				// unboxed as bool.
				if (node.Spans[columnIndex][fieldIndex].Value == null || string.IsNullOrEmpty(node.Spans[columnIndex][fieldIndex].Value.ToString())) {
					// The disabled look is used when either the span or its column field is
					// read-only; this same rule repeats in each branch below.
					if (node.Spans[columnIndex][fieldIndex].ReadOnly || node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly) {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.MixedDisabled);
					} else {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal);
					}
				} else if ((bool)node.Spans[columnIndex][fieldIndex].Value) {
					if (node.Spans[columnIndex][fieldIndex].ReadOnly || node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly) {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled);
					} else {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
					}
				} else {
					if (node.Spans[columnIndex][fieldIndex].ReadOnly || node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly) {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
					} else {
						CheckBoxRenderer.DrawCheckBox(e.Graphics, pt, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
					}
				}
			}
			// 绘制Boolean类型的GroupedRadioButton.
			if (recField.Width > 0 && column.Fields[fieldIndex].BindedControlType == BindedControlType.GroupedRadioButton) {
				// A null value draws the radio button unchecked.
				if (node.Spans[columnIndex][fieldIndex].Value != null && (bool)node.Spans[columnIndex][fieldIndex].Value) {
					// The flag passed is the inverse of read-only: true draws the enabled look. A
					// field bound to neither CheckBox nor GroupedRadioButton draws nothing in this
					// method.
					if (node.Spans[columnIndex][fieldIndex].ReadOnly || node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly) {
						DrawRadioButtonChecked(recField, e, false);
					} else {
						DrawRadioButtonChecked(recField, e, true);
					}
				} else {
					if (node.Spans[columnIndex][fieldIndex].ReadOnly || node.Spans[columnIndex][fieldIndex].ColumnField.ReadOnly) {
						DrawRadioButtonUnChecked(recField, e, false);
					} else {
						DrawRadioButtonUnChecked(recField, e, true);
					}
				}
			}
		}
		/// <summary>
		/// 结束编辑: 更新节点Spans的Value值后将控件置为隐藏
		/// </summary>
		/// <param name="skipFocus">是否需要跳过控件焦点检测</param>
		private void EndEditNodeField(bool skipFocus) {
			// The commit runs first because it acts only while the text box is still Visible.
			EndEditNodeFieldGridTextBox(skipFocus);
			HideNodeFieldControlSkipFocus();
		}
		private void EndEditNodeFieldGridTextBox() {
			// This overload commits only when the text box itself has focus.
			this.EndEditNodeFieldGridTextBox(false);
		}
		/// <summary>
		/// 替换节点Span单元格的内容
		/// </summary>
		/// <param name="skipGridTextBoxFocus">跳过控件焦点检查</param>
		private void EndEditNodeFieldGridTextBox(bool skipGridTextBoxFocus) {
			// Acts only when the editor is shown and either has focus or the caller asks to skip
			// the focus check.
			if (nodeFieldGridTextBox != null && nodeFieldGridTextBox.Visible) {
				if (nodeFieldGridTextBox.Focused || skipGridTextBoxFocus) {
					System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs(false);
					try {
						// These guards leave the value unchanged when nothing is selected, when an
						// index is out of range, or when the editor is bound to a field other than
						// the one now selected.
						if (this.selectedNode == null)
							return;
						if (this.selectedNode.Spans.Count == 0)
							return;
						if (this.selectedNodeSpanIndex < 0)
							return;
						if (this.selectedNode.Spans[this.selectedNodeSpanIndex].Count == 0)
							return;
						if (this.selectedNode.Spans[this.selectedNodeSpanIndex].Count <= this.selectedColumnHeaderFieldIndex)
							return;
						if (this.nodeFieldGridTextBox.NodeField != this.SelectedNode.Spans[this.selectedNodeSpanIndex][this.selectedColumnHeaderFieldIndex])
							return;
						// When the stored value is null and the box holds text, the method returns
						// without committing.
						if (this.SelectedNode.Spans[this.selectedNodeSpanIndex][this.selectedColumnHeaderFieldIndex].Value == null &&
							!string.IsNullOrEmpty(this.nodeFieldGridTextBox.Text)) 
							return;
						ViewCancelEventArgs e = new ViewCancelEventArgs();
						// CR and LF are removed separately, so "a\r\nb" becomes "ab". The box's
						// own Text is overwritten too.
						this.nodeFieldGridTextBox.Text = Regex.Replace(this.nodeFieldGridTextBox.Text, @"[\r]", "");
						this.nodeFieldGridTextBox.Text = Regex.Replace(this.nodeFieldGridTextBox.Text, @"[\n]", "");
						e.node = selectedNode;
						e.nodeField = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
						e.nodeFieldIndex = selectedColumnHeaderFieldIndex;
						e.tagNew = nodeFieldGridTextBox.Text;
						e.tag = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value;
						// Handlers see the old value in tag and the new text in tagNew, and may
						// set Cancel. No event is raised while MessageBlocked is set, so the
						// change then always goes through.
						if (BeforeNodeFieldValueChange != null && !MessageBlocked) {
							BeforeNodeFieldValueChange(this, e);
						}
						if (!e.Cancel) {
							// The stored value becomes the box's string, whatever the field's data
							// type.
							this.selectedNode.Spans[this.selectedNodeSpanIndex][this.selectedColumnHeaderFieldIndex].Value = this.nodeFieldGridTextBox.Text;
						}
					} catch (System.OverflowException ex) {
						// An overflow inside the block is reported in a message box, and the
						// method ends.
						MessageBox.Show(ex.Message, "View.ProcessNodeFieldControlText", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ea.Cancel = true;
					}
				}
			}
		}
		/// <summary>
		/// 过程填充背景块
		/// </summary>
		/// <param name="e"></param>
		private void FillBackColor(PaintEventArgs e) {
			// Covers the whole control from its own origin, using Bounds only for the size.
			Rectangle rect = new Rectangle();
			rect.X = 0;
			rect.Y = 0;
			rect.Width = this.Bounds.Width;
			rect.Height = this.Bounds.Height;
			// Enabled controls get the Window color; disabled ones get the Control color.
			if (Enabled) {
				e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Window)), rect);
			} else {
				e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), rect);
			}
		}
		/// <summary>
		/// 绘制特殊焦点背景: 当树形选择或固定列选择或动态列选择时
		/// </summary>
		/// <param name="e">GlyphControl重绘事件参数</param>
		/// <param name="node">热点节点</param>
		private void DrawHotNodeBackground(PaintEventArgs e, Node node) {
			// rectNode为一行数据节点在显示区域中的逻辑外围矩形.
			Rectangle rectNode = new Rectangle();
			rectNode.X = Convert.ToInt32(node.Bound.X);
			rectNode.Y = Convert.ToInt32(node.Bound.Y);
			// The row width adds the index, tree and fixed area, the dynamic area width and the
			// horizontal scroll offset.
			rectNode.Width = Convert.ToInt32(this.gridHeader.GetIndexTreeFixedAreaWidth() + this.gridHeader.GetDynamicAreaWidth() + this.gridHeader.dynamicColumnHeadersHorizontalOffset);
			rectNode.Height = Convert.ToInt32(node.Bound.Height);
			// hotFieldIsIndexColumnHeader当点id焦点域所表现的为下标列时为true;
			// hotFieldIsTreeColumnHeader当热点id焦点域所表现的为树形列时为true.
			bool hotFieldIsIndexColumnHeader = false;
			bool hotFieldIsTreeColumnHeader = false;
			// rectHotField为热点id焦点的逻辑外围矩形.
			Rectangle rectHotField = DrawHotNodeBackgroundGetHotFieldRectangle(e, node, rectNode, ref hotFieldIsIndexColumnHeader, ref hotFieldIsTreeColumnHeader);
			// flag为左边热点块是否为下标列标题.
			bool flag = false;
			// rectLeftPart为一行数据中从最左列到树形列中的内容所在焦点成为背景的逻辑外围矩形.
			Rectangle rectLeftPart = DrawHotNodeBackgroundGetLeftPartRectangle(node, ref flag);
			// rectTreeArea为树形显示数据所在焦点成为背景的逻辑外围矩形.
			Rectangle rectTreeArea = DrawHotNodeBackgroundGetTreeAreaRectangle(e, node, rectNode);
			// rectRightPart为一行数据中从最右列表头(最后一个动态列或固定列)到树形列右端的内容所在焦点成为背景的逻辑外围矩形.
			Rectangle rectRightPart = DrawHotNodeBackgroundGetRightPartRectangle(node);
			// rectMiddlePart为一行数据中从树形列右端到从最右列表头左端的内容所在焦点成为背景的逻辑外围矩形.
			Rectangle rectMiddlePart = DrawHotNodeBackgroundGetMiddlePartRectangle(node, rectNode, rectLeftPart, rectRightPart);
			// Nothing is drawn unless active is set. The hot field is drawn last so it paints over
			// the row parts. The left part is always drawn; the other parts only when their width
			// is positive.
			Region oldRegion = null;
			if (active) {
				// The tree area is highlighted on its own only without full-row select; otherwise
				// its helper returns an empty rectangle.
				if (fullRowSelect == false && rectTreeArea.Width > 0) {
					Fundamental.FillRoundCornerRectanglePart(e, rectTreeArea, rectTreeArea, 3, defaultHotNodeNotHotFieldBackColorTop, defaultHotNodeNotHotFieldBackColorBottom);
					Fundamental.DrawRoundCornerRectanglePart(e, rectTreeArea, rectTreeArea, 3, 1, defaultHotNodeNotHotFieldBorderColor);
				}
				if (rectMiddlePart.Width > 0) {
					Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3, defaultHotNodeNotHotFieldBackColorTop, defaultHotNodeNotHotFieldBackColorBottom);
					Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3, 1, defaultHotNodeNotHotFieldBorderColor);
				}
				// flag is set when the left part is the index column, which then gets the index
				// colors instead of the row colors.
				if (flag) {
					Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, defaultHotIndexNotHotFieldBackColorTop, defaultHotIndexNotHotFieldBackColorBottom);
					Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1, defaultHotIndexNotHotFieldBorderColor);
				} else {
					Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, defaultHotNodeNotHotFieldBackColorTop, defaultHotNodeNotHotFieldBackColorBottom);
					Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1, defaultHotNodeNotHotFieldBorderColor);
				}
				if (rectRightPart.Width > 0) {
					Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectRightPart, 3, defaultHotNodeNotHotFieldBackColorTop, defaultHotNodeNotHotFieldBackColorBottom);
					Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectRightPart, 3, 1, defaultHotNodeNotHotFieldBorderColor);
				}
				// A hot cell in a dynamic column is clipped to the area right of the index, tree
				// and fixed columns, so a scrolled cell cannot paint over them. The previous clip
				// is restored after drawing.
				if (this.hotNodeSpanType == NodeSpanType.DynamicList) {
					oldRegion = e.Graphics.Clip;
					e.Graphics.Clip = new Region(new Rectangle(Convert.ToInt32(this.gridHeader.GetIndexTreeFixedAreaWidth()), 0, this.Width, this.Height));
				}
				// A hot field whose span type matched no case has zero width and is skipped.
				if (rectHotField.Width > 0) {
					if (hotFieldIsIndexColumnHeader) {
						Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectHotField, 3, defaultHotIndexHotFieldBackColorTop, defaultHotIndexHotFieldBackColorBottom);
						Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectHotField, 3, 1, defaultHotIndexHotFieldBorderColor);
					} else if (hotFieldIsTreeColumnHeader && fullRowSelect == false) {
						Fundamental.FillRoundCornerRectanglePart(e, rectTreeArea, rectHotField, 3, defaultHotNodeHotFieldBackColorTop, defaultHotNodeHotFieldBackColorBottom);
						Fundamental.DrawRoundCornerRectanglePart(e, rectTreeArea, rectHotField, 3, 1, defaultHotNodeHotFieldBorderColor);
					} else {
						Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectHotField, 3, defaultHotNodeHotFieldBackColorTop, defaultHotNodeHotFieldBackColorBottom);
						Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectHotField, 3, 1, defaultHotNodeHotFieldBorderColor);
					}
				}
				if (this.hotNodeSpanType == NodeSpanType.DynamicList && oldRegion != null) {
					e.Graphics.Clip = oldRegion;
				}
			}
		}
		/// <summary>
		/// Returns the hot cell's rectangle for hotNodeSpanType and sets the ref flag matching an
		/// index or tree hit. Example: a FixedList cell in a header at Left 120, with field offset
		/// 30 and field width 50, gives X 150, width 50.
		/// </summary>
		private Rectangle DrawHotNodeBackgroundGetHotFieldRectangle(PaintEventArgs e, Node node, Rectangle rectNode, ref bool hotFieldIsIndexColumnHeader, ref bool hotFieldIsTreeColumnHeader) {
			Rectangle rectHotField = new Rectangle();
			rectHotField.Y = Convert.ToInt32(node.Bound.Y);
			rectHotField.Height = Convert.ToInt32(node.Bound.Height);
			// The index and tree cases cover the whole header width plus 1 pixel. Without full-row
			// select, the tree case uses the node's own tree area.
			if ( this.hotNodeSpanType == NodeSpanType.Index ) {
				rectHotField.X = this.GridHeader.IndexColumnHeader.Left;
				rectHotField.Width = Convert.ToInt32(this.GridHeader.IndexColumnHeader.Fields.TotalFieldWidth()) + 1;
				hotFieldIsIndexColumnHeader = true;
			}
			if ( this.hotNodeSpanType == NodeSpanType.Tree ) {
				if ( this.fullRowSelect ) {
					rectHotField.X = this.gridHeader.TreeColumnHeader.Left;
					rectHotField.Width = Convert.ToInt32(this.gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
				} else {
					rectHotField = GetNodeTreeArea(e, node, this.gridHeader.TreeColumnHeader.Left, rectNode.Y, this.gridHeader.TreeColumnHeader.Fields.TotalFieldWidth() + 1, rectNode.Height);
				}
				hotFieldIsTreeColumnHeader = true;
			}
			if ( this.hotNodeSpanType == NodeSpanType.FixedList ) {
				rectHotField.X = Convert.ToInt32(this.gridHeader.FixedColumnHeaders[this.hotColumnHeaderIndex].Left + this.gridHeader.FixedColumnHeaders[this.hotColumnHeaderIndex].Fields.FieldLeft(this.hotColumnHeaderFieldIndex));
				rectHotField.Width = Convert.ToInt32(this.gridHeader.FixedColumnHeaders[this.hotColumnHeaderIndex].Fields[this.hotColumnHeaderFieldIndex].Width);
			}
			if (this.hotNodeSpanType == NodeSpanType.DynamicList) {
				// A dynamic cell's X adds the fixed area width, the header's left, the scroll
				// offset and the field's offset within its header.
				rectHotField.X = Convert.ToInt32(this.GridHeader.GetIndexTreeFixedAreaWidth() + this.gridHeader.GetDynamicColumnHeaderLeft(this.selectedColumnHeaderIndex) + this.gridHeader.dynamicColumnHeadersHorizontalOffset + this.gridHeader.DynamicColumnHeaders[this.hotColumnHeaderIndex].Fields.FieldLeft(this.hotColumnHeaderFieldIndex));
				rectHotField.Width = Convert.ToInt32(this.gridHeader.DynamicColumnHeaders[this.hotColumnHeaderIndex].Fields[this.hotColumnHeaderFieldIndex].Width);
			}
			return rectHotField;
		}
		/// <summary>
		/// Returns the first non-empty block from the left: the index column, which sets the flag;
		/// then the tree column, only with full-row select; then the first field of the first fixed
		/// header that has fields; then the same for dynamic headers. If all are empty, the width
		/// stays 0.
		/// </summary>
		private Rectangle DrawHotNodeBackgroundGetLeftPartRectangle(Node node, ref bool leftPartIsIndexColumnHeader) {
			Rectangle rectLeftPart = new Rectangle();
			rectLeftPart.Y = Convert.ToInt32(node.Bound.Y);
			rectLeftPart.Height = Convert.ToInt32(node.Bound.Height);
			if (gridHeader.IndexColumnHeader.Fields.Count > 0) {
				rectLeftPart.X = this.gridHeader.IndexColumnHeader.Left;
				rectLeftPart.Width = Convert.ToInt32(gridHeader.IndexColumnHeader.Fields.TotalFieldWidth()) + 1; 
				leftPartIsIndexColumnHeader = true;
			} else if (gridHeader.TreeColumnHeader.Fields.Count > 0 && fullRowSelect) {
				rectLeftPart.X = this.gridHeader.TreeColumnHeader.Left;
				rectLeftPart.Width = Convert.ToInt32(gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
			} else if (this.gridHeader.FixedColumnHeaders.Count > 0) {
				for (int i = 0; i < this.gridHeader.FixedColumnHeaders.Count; i++) {
					if (this.gridHeader.FixedColumnHeaders[i].Fields.Count > 0) {
						rectLeftPart.X = this.gridHeader.FixedColumnHeaders[i].Left;
						rectLeftPart.Width = Convert.ToInt32(this.gridHeader.FixedColumnHeaders[i].Fields[0].Width);
						break;
					}
				}
			} else {
				for (int i = 0; i < this.gridHeader.DynamicColumnHeaders.Count; i++) {
					if (this.gridHeader.DynamicColumnHeaders[i].Fields.Count > 0) {
						rectLeftPart.X = this.gridHeader.DynamicColumnHeaders[i].Left;
						rectLeftPart.Width = Convert.ToInt32(this.gridHeader.DynamicColumnHeaders[i].Fields[0].Width);
						break;
					}
				}
			}
			return rectLeftPart;
		}
		/// <summary>
		/// Fills the span between the left and right parts. Example with full-row select: row width
		/// 500, left 40, right 60 gives width 400, starting at the left part's right edge. Without
		/// it, a 100-wide tree column also subtracts 101 and the span starts just right of the tree
		/// column, giving 299. A width of 0 or less is skipped by the caller.
		/// </summary>
		private Rectangle DrawHotNodeBackgroundGetMiddlePartRectangle(Node node, Rectangle rectNode, Rectangle rectLeftPart, Rectangle rectRightPart) {
			Rectangle rectMiddlePart = new Rectangle();
			if (this.fullRowSelect) {
				rectMiddlePart.X = rectLeftPart.Right;
				rectMiddlePart.Width = rectNode.Width - rectLeftPart.Width - rectRightPart.Width;
			} else {
				rectMiddlePart.X = this.gridHeader.TreeColumnHeader.Left + Convert.ToInt32(this.gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
				rectMiddlePart.Width = rectNode.Width - rectLeftPart.Width - rectRightPart.Width - Convert.ToInt32(this.gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) - 1;
			}
			rectMiddlePart.Y = Convert.ToInt32(node.Bound.Y);
			rectMiddlePart.Height = Convert.ToInt32(node.Bound.Height);
			return rectMiddlePart;
		}
		/// <summary>
		/// Returns the last field of the last dynamic header that has fields. The inner loop breaks
		/// on its first pass and b stops the outer loop. If none is found it falls back to fixed
		/// headers, then the tree column (full-row select only), then the index column; if all are
		/// empty the width stays 0.
		/// </summary>
		private Rectangle DrawHotNodeBackgroundGetRightPartRectangle(Node node) {
			Rectangle rectRightPart = new Rectangle();
			bool b = false;
			rectRightPart.Y = Convert.ToInt32(node.Bound.Y);
			rectRightPart.Height = Convert.ToInt32(node.Bound.Height);
			for (int i = this.gridHeader.DynamicColumnHeaders.Count - 1; i >= 0; i--) {
				for (int j = this.gridHeader.DynamicColumnHeaders[i].Fields.Count - 1; j >= 0; j--) {
					rectRightPart.X = Convert.ToInt32(this.gridHeader.GetIndexTreeFixedAreaWidth() + this.gridHeader.GetDynamicColumnHeaderLeft(i) + this.gridHeader.dynamicColumnHeadersHorizontalOffset + this.gridHeader.DynamicColumnHeaders[i].Fields.FieldLeft(j));
					rectRightPart.Width = Convert.ToInt32(this.gridHeader.DynamicColumnHeaders[i].Fields[j].Width);
					b = true;
					break;
				}
				if (b == true) break;
			}
			if (b == false) {
				for (int i = this.gridHeader.FixedColumnHeaders.Count - 1; i >= 0; i--) {
					for (int j = this.gridHeader.FixedColumnHeaders[i].Fields.Count - 1; j >= 0; j--) {
						rectRightPart.X = Convert.ToInt32(this.gridHeader.FixedColumnHeaders[i].Left + this.gridHeader.FixedColumnHeaders[i].Fields.FieldLeft(j));
						rectRightPart.Width = Convert.ToInt32(this.gridHeader.FixedColumnHeaders[i].Fields[j].Width);
						b = true;
						break;
					}
					if (b == true) break;
				}
			}
			if (b == false && this.gridHeader.TreeColumnHeader.Fields.Count > 0 && fullRowSelect) {
				rectRightPart.X = this.gridHeader.TreeColumnHeader.Left;
				rectRightPart.Width = this.gridHeader.TreeColumnHeader.Width + 1;
				b = true;
			}
			if (b == false && this.gridHeader.IndexColumnHeader.Fields.Count > 0) {
				rectRightPart.X = this.gridHeader.IndexColumnHeader.Left;
				rectRightPart.Width = this.gridHeader.IndexColumnHeader.Width + 1;
			}
			return rectRightPart;
		}
		/// <summary>
		/// Returns an empty rectangle under full-row select, so the caller's width checks skip the
		/// separate tree highlight.
		/// </summary>
		private Rectangle DrawHotNodeBackgroundGetTreeAreaRectangle(PaintEventArgs e, Node node, Rectangle rectNode) {
			Rectangle rectTreeArea = new Rectangle();
			if (fullRowSelect == false) {
				rectTreeArea = Rectangle.Round(GetNodeTreeArea(e, node, this.gridHeader.TreeColumnHeader.Left, rectNode.Y, this.gridHeader.TreeColumnHeader.Fields.TotalFieldWidth() + 1, rectNode.Height));
			}
			return rectTreeArea;
		}
	}
}
