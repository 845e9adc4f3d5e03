/*
 * Positions, fills and shows the in-place editors of View over the selected node field, and
 * handles their events; the editors are a button, a drop-down list, an up-down date picker and a
 * grid text box. Each Show method places its editor horizontally with the same sum: the index-tree
 * fixed width, the left of the selected dynamic column header, the header scroll offset, and the
 * field's left within that header. Vertically it is placed selectedNodeOffset rows down. Each one
 * then loads the field's value, raises BeforeShowNodeFieldControl, sets nodeFieldControlIsVisible,
 * invalidates and focuses the editor. The handlers write edits back into the NodeField kept in the
 * editor's Tag and forward editor events as View events. They commit on Enter or on leaving and
 * hide on Escape, while two validators let subscribers veto a change of selected node or field.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View : InnerControlBase
    {

        #region 编辑选择区

        /// <summary>
        /// 节点域绑定控件类型为按钮
        /// </summary>
        private void ShowNodeFieldControlBindedControlTypeButton()
        {
            // The x position in View coordinates is this sum. For example, 40 + 200 + (-50) + 30
            // puts the button at 220, and any fraction is truncated by the int cast.
            this.nodeFieldButton.Left = (int)(this.gridHeader.GetIndexTreeFixedAreaWidth() +
                            this.gridHeader.GetDynamicColumnHeaderLeft(selectedColumnHeaderIndex) +
                            this.gridHeader.dynamicColumnHeadersHorizontalOffset +
                            this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex));
            this.nodeFieldButton.Width = (int)this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width + 1;
            // Rows are stacked from the top at NodeHeight each: selectedNodeOffset 3 with
            // NodeHeight 20 places the button at 60.
            this.nodeFieldButton.Top = (int)(this.selectedNodeOffset * this.NodeHeight);
            this.nodeFieldButton.Height = (int)nodeHeight + 1;
            // The NodeField being shown is kept in Tag, as for the other editors.
            this.nodeFieldButton.Tag = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
            if (SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ButtonText != null)
                this.nodeFieldButton.Text = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ButtonText.ToString();
            // A read-only column field shows a disabled button rather than none.
            this.nodeFieldButton.Enabled = !this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].ReadOnly;
            //节点域编辑控件显示事件
            if (BeforeShowNodeFieldControl != null)
                BeforeShowNodeFieldControl(this.selectedNode, new NodeFieldControlEventArgs(this.selectedNode));

            // NodeFieldControl_Leave commits only while this flag is true.
            this.nodeFieldControlIsVisible = true;
            this.Invalidate();
            this.nodeFieldButton.Visible = true;
            this.nodeFieldButton.Focus();
        }
        /// <summary>
        /// 节点域绑定控件类型为下拉框
        /// </summary>
        private void ShowNodeFieldControlBindedControlTypeComboBox()
        {
            // The change handler is detached while items and the selection are reloaded, so
            // preselecting the current value neither writes back to the field nor raises
            // BeforeNodeFieldValueChange. It is reattached after Enabled is set.
            this.nodeFieldComboBox.SelectedIndexChanged -= new EventHandler(NodeFieldControl_ComboBoxSelectedIndexChanged);
            // DropDownList allows no typed text, so SelectedItem is one of the listed items or
            // null.
            this.nodeFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nodeFieldComboBox.Left = (int)(this.gridHeader.GetIndexTreeFixedAreaWidth() +
                            this.gridHeader.GetDynamicColumnHeaderLeft(selectedColumnHeaderIndex) +
                            this.gridHeader.dynamicColumnHeadersHorizontalOffset +
                            this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex));
            this.nodeFieldComboBox.Width = (int)(this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width + 1);
            this.nodeFieldComboBox.Height = (int)nodeHeight;
            // Centres the combo in the row when it fits. In a 24-pixel row at offset 2, a combo 21
            // pixels high gets Top 48 + 3/2, which truncates to 49. A combo taller than the row is
            // aligned to the row top instead.
            if (this.NodeHeight - this.nodeFieldComboBox.Height >= 0)
                this.nodeFieldComboBox.Top = (int)(this.selectedNodeOffset * this.NodeHeight + (this.NodeHeight - this.nodeFieldComboBox.Height) / 2);
            else
                this.nodeFieldComboBox.Top = (int)(this.selectedNodeOffset * this.NodeHeight);
            this.nodeFieldComboBox.Tag = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
            this.previousNodeFieldComboBoxTag = this.nodeFieldComboBox.Tag;
            // Items come from the column field when it defines any. Only otherwise are the node
            // field's own items used, so per-node items are ignored whenever the column has a
            // list.
            this.nodeFieldComboBox.Items.Clear();
            if (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Items.Count > 0)
            {
                for (int i = 0; i < this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Items.Count; i++)
                {
                    this.nodeFieldComboBox.Items.Add(this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Items[i]);
                    // Items are compared by value equality, so a value equal in content but a
                    // different instance is still preselected.
                    if (object.Equals(this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Items[i], SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value))
                    {
                        this.nodeFieldComboBox.SelectedItem = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value;
                        // The index of the matching item is what a vetoed change restores in
                        // NodeFieldControl_ComboBoxSelectedIndexChanged.
                        previousNodeFieldComboBoxSelectedIndex = i;
                    }
                }
            }
            else if (selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Items.Count > 0)
            {
                for (int i = 0; i < selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Items.Count; i++)
                {
                    this.nodeFieldComboBox.Items.Add(selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Items[i]);
                    if (object.Equals(selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Items[i], SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value))
                    {
                        this.nodeFieldComboBox.SelectedItem = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value;
                        previousNodeFieldComboBoxSelectedIndex = i;
                    }
                }
            }

            // A read-only field gets a disabled combo.
            this.nodeFieldComboBox.Enabled = !this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].ReadOnly;
            this.nodeFieldComboBox.SelectedIndexChanged += new EventHandler(NodeFieldControl_ComboBoxSelectedIndexChanged);
            //节点域编辑控件显示事件
            if (BeforeShowNodeFieldControl != null)
                BeforeShowNodeFieldControl(this.selectedNode, new NodeFieldControlEventArgs(this.selectedNode));

            this.nodeFieldControlIsVisible = true;
            this.Invalidate();
            this.nodeFieldComboBox.Visible = true;
            this.nodeFieldComboBox.Focus();
        }
        /// <summary>
        /// 节点域绑定控件类型为时间控件
        /// </summary>
        private void ShowNodeFieldControlBindedControlTypeDateTimePicker()
        {
            this.nodeFieldDTPicker.Left = (int)(this.gridHeader.GetIndexTreeFixedAreaWidth() +
                            this.gridHeader.GetDynamicColumnHeaderLeft(selectedColumnHeaderIndex) +
                            this.gridHeader.dynamicColumnHeadersHorizontalOffset +
                            this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex) + 1);
            this.nodeFieldDTPicker.Width = (int)(this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width);
            this.nodeFieldDTPicker.Top = (int)(this.selectedNodeOffset * this.NodeHeight);
            this.nodeFieldDTPicker.Height = (int)nodeHeight;
            this.nodeFieldDTPicker.Tag = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
            // A null value shows the current date and time, whereas the fallback below uses
            // DateTime.Today, which is midnight.
            if (SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value == null)
                this.nodeFieldDTPicker.Value = DateTime.Now;
            else
            {
                // A value outside the picker's MinDate..MaxDate would throw on assignment, so it
                // falls back to today, and so does a string that does not parse as a date.
                DateTime dateValue;
                // The value goes through ToString and TryParse in the current culture. A stored
                // DateTime therefore comes back only to the precision of its default string form,
                // without fractions of a second.
                if (DateTime.TryParse(SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString(), out dateValue) &&
                    dateValue >= this.nodeFieldDTPicker.MinDate &&
                    dateValue <= this.nodeFieldDTPicker.MaxDate)
                    this.nodeFieldDTPicker.Value = dateValue;
                else
                    this.nodeFieldDTPicker.Value = DateTime.Today;
            }
            this.nodeFieldDTPicker.Enabled = !this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].ReadOnly;
            //节点域编辑控件显示事件
            if (BeforeShowNodeFieldControl != null)
                BeforeShowNodeFieldControl(this.selectedNode, new NodeFieldControlEventArgs(this.selectedNode));

            this.nodeFieldControlIsVisible = true;
            this.Invalidate();
            // ShowUpDown replaces the drop-down calendar with spin buttons.
            this.nodeFieldDTPicker.ShowUpDown = true;
            this.nodeFieldDTPicker.Visible = true;
            // Focus must stay last. The Value assignments above happen while the picker is
            // unfocused, so NodeFieldControl_DTPickerValueChanged ignores them; focusing first
            // would write the loaded value back to the field.
            this.nodeFieldDTPicker.Focus();
        }
        /// <summary>
        /// 节点域绑定控件类型为文本框
        /// </summary>
        private void ShowNodeFieldControlBindedControlTypeTextBox()
        {
            // Only Text and LongText fields follow the nodeFieldTextBoxMultiline setting; every
            // other data type is forced to a single line.
            switch (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType)
            {
                case ControlDataType.LongText:
                case ControlDataType.Text:
                    this.nodeFieldGridTextBox.Multiline = this.nodeFieldTextBoxMultiline;
                    break;
                default:
                    this.nodeFieldGridTextBox.Multiline = false;
                    break;
            }

            // A drop-button field switches a Normal box to show its button when focused; a box
            // already in a non-Normal style keeps that style.
            if (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.DropButtonTextBox)
            {
                if (this.nodeFieldGridTextBox.Style == GridTextBoxStyle.Normal)
                {
                    this.nodeFieldGridTextBox.Style = GridTextBoxStyle.ShowButtonWhenFocused;
                    this.nodeFieldGridTextBox.Numeric = false;
                }
            }
            if (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.TextBox)
            {
                this.nodeFieldGridTextBox.Style = GridTextBoxStyle.Normal;
                this.nodeFieldGridTextBox.Numeric = false;
            }
            // Runs after the two checks above and overrides them: a Decimal or Integer field bound
            // as NumericTextBox always ends up Normal and numeric.
            if (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Decimal ||
                this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Integer)
            {
                if (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.NumericTextBox)
                {
                    this.nodeFieldGridTextBox.Style = GridTextBoxStyle.Normal;
                    this.nodeFieldGridTextBox.Numeric = true;
                }
            }
            // The box is inset two pixels from the field's left edge, and its width is reduced by
            // two to match.
            this.nodeFieldGridTextBox.Left = (int)(this.gridHeader.GetIndexTreeFixedAreaWidth() +
                            this.gridHeader.GetDynamicColumnHeaderLeft(selectedColumnHeaderIndex) +
                            this.gridHeader.dynamicColumnHeadersHorizontalOffset +
                            this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex) + 2);
            this.nodeFieldGridTextBox.Width = (int)(this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width - 2);
            this.nodeFieldGridTextBox.Height = (int)(nodeHeight - 1);
            // The box is one pixel shorter than the row, centred, then moved down one pixel. With
            // nodeHeight and NodeHeight both 20 at offset 2, the height is 19 and Top is 40 + 0.5
            // + 1, truncated to 41.
            this.nodeFieldGridTextBox.Top = (int)(this.selectedNodeOffset * this.NodeHeight + (this.NodeHeight - this.nodeFieldGridTextBox.Height) / 2 + 1);
            this.nodeFieldGridTextBox.NodeField = this.SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
            // StringAlignment has only Near, Center and Far, so every field alignment maps to a
            // text box alignment.
            switch (this.gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].TextHorizontalAlignment)
            {
                case StringAlignment.Center:
                    this.nodeFieldGridTextBox.TextAlign = HorizontalAlignment.Center;
                    break;
                case StringAlignment.Far:
                    this.nodeFieldGridTextBox.TextAlign = HorizontalAlignment.Right;
                    break;
                case StringAlignment.Near:
                    this.nodeFieldGridTextBox.TextAlign = HorizontalAlignment.Left;
                    break;
            }

            // Null or empty values clear the box. For Decimal and Integer types, judged by the
            // NodeField's own ColumnField rather than the header field used above, a zero value is
            // shown empty under the Money or ThousandSeperatedMoney formats and as text otherwise.
            // A non-numeric string here makes Convert.ToDecimal throw FormatException.
            if (SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value != null)
            {
                if (!string.IsNullOrEmpty(SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString()))
                {
                    if (SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ColumnField.DataType == ControlDataType.Decimal ||
                       SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ColumnField.DataType == ControlDataType.Integer)
                    {
                        // Value may be a boxed decimal or a numeric string.
                        if (Convert.ToDecimal(SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value) != 0)
                            this.nodeFieldGridTextBox.Text = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString();
                        else
                        {
                            if (SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ColumnField.FormatType == FormatType.Money ||
                                SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
                                this.nodeFieldGridTextBox.Clear();
                            else
                                this.nodeFieldGridTextBox.Text = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString();
                        }
                    }
                    else
                        this.nodeFieldGridTextBox.Text = SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString();
                }
                else
                    this.nodeFieldGridTextBox.Clear();
            }
            else
                this.nodeFieldGridTextBox.Clear();
            // The other editors are disabled for a read-only field, but the text box is still
            // shown, only read-only.
            this.nodeFieldGridTextBox.ReadOnly = gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].ReadOnly;
            //节点域编辑控件显示事件
            if (BeforeShowNodeFieldControl != null)
            {
                // Only the text box path passes its Grid into the event args.
                NodeFieldControlEventArgs e = new NodeFieldControlEventArgs(nodeFieldGridTextBox.Grid, selectedNode);
                BeforeShowNodeFieldControl(this.selectedNode, e);
            }
            this.nodeFieldControlIsVisible = true;
            this.Invalidate();
            this.nodeFieldGridTextBox.Visible = true;
            this.nodeFieldGridTextBox.Focus();
        }

        /// <summary>
        /// 节点域按钮单击
        /// </summary>
        private void NodeFieldControl_ButtonClick(object sender, EventArgs e)
        {
            // Re-raised with the View as sender and the incoming EventArgs.
            if (NodeFieldButtonClick != null)
                NodeFieldButtonClick(this, e);
        }

        /// <summary>
        /// 节点域下拉框选择改变: 选中项写入节点域, 取消时恢复上一次的选择
        /// </summary>
        private void NodeFieldControl_ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The field comes from Tag, which was set when the combo was shown; without it the
            // handler returns before raising any event.
            NodeField nodeField = this.nodeFieldComboBox.Tag as NodeField;
            if (nodeField == null)
                return;
            // While MessageBlocked is set, the veto event is skipped and the selection is applied
            // at once.
            if (BeforeNodeFieldValueChange != null && !MessageBlocked)
            {
                ViewCancelEventArgs args = new ViewCancelEventArgs(this.selectedNode, nodeField, this.selectedColumnHeaderFieldIndex);
                // tag carries the field's current value and tagNew the newly selected item.
                args.tag = nodeField.Value;
                args.tagNew = this.nodeFieldComboBox.SelectedItem;
                BeforeNodeFieldValueChange(this, args);
                if (args.Cancel)
                {
                    // The handler is detached so that restoring the old index is not taken for a
                    // new choice.
                    this.nodeFieldComboBox.SelectedIndexChanged -= new EventHandler(NodeFieldControl_ComboBoxSelectedIndexChanged);
                    this.nodeFieldComboBox.SelectedIndex = this.previousNodeFieldComboBoxSelectedIndex;
                    this.nodeFieldComboBox.SelectedIndexChanged += new EventHandler(NodeFieldControl_ComboBoxSelectedIndexChanged);
                    return;
                }
            }
            // On acceptance the field takes the selected item, and that index becomes the one
            // restored by a later veto.
            nodeField.Value = this.nodeFieldComboBox.SelectedItem;
            this.previousNodeFieldComboBoxSelectedIndex = this.nodeFieldComboBox.SelectedIndex;
            // Raised only for accepted changes, since a veto returns before this point.
            if (NodeFieldComboBoxSelectedIndexChanged != null)
                NodeFieldComboBoxSelectedIndexChanged(this, e);
        }

        /// <summary>
        /// 节点域文本框下拉按钮单击
        /// </summary>
        private void NodeFieldControl_DropButtonClick(object sender, EventArgs e)
        {
            if (NodeFieldDropButtonClick != null)
                NodeFieldDropButtonClick(this, e);
        }

        /// <summary>
        /// 节点域时间控件值改变: 只有用户在控件中的修改才写入节点域, 显示控件时设置的值不写入
        /// </summary>
        private void NodeFieldControl_DTPickerValueChanged(object sender, EventArgs e)
        {
            if (!this.nodeFieldDTPicker.Focused)
                return;
            NodeField nodeField = this.nodeFieldDTPicker.Tag as NodeField;
            if (nodeField != null)
                nodeField.Value = this.nodeFieldDTPicker.Value;
            // Raised after a user change even when Tag holds no NodeField.
            if (NodeFieldDateTimePickerValueChanged != null)
                NodeFieldDateTimePickerValueChanged(this, e);
        }

        /// <summary>
        /// 节点域编辑控件焦点改变: 编辑控件得到或失去焦点时控件本身也视为得到或失去焦点
        /// (见Focused), 文本框另外引发自己的焦点事件
        /// </summary>
        private void NodeFieldControl_FocusChanged(object sender, EventArgs e)
        {
            // ContainsFocus gives the direction, so this one handler serves both gaining and
            // losing focus. It is also true when a child control of the editor has focus.
            bool gotFocus = ((Control)sender).ContainsFocus;
            if (sender == this.nodeFieldGridTextBox)
            {
                if (gotFocus && NodeFieldGridTextBoxGotFocus != null)
                    NodeFieldGridTextBoxGotFocus(this, e);
                if (!gotFocus && NodeFieldGridTextBoxLostFocus != null)
                    NodeFieldGridTextBoxLostFocus(this, e);
            }
            // The View's own GotFocus or LostFocus is raised for every editor, after the text
            // box's dedicated event.
            if (gotFocus)
                this.OnGotFocus(e);
            else
                this.OnLostFocus(e);
        }

        /// <summary>
        /// 节点域文本框从下拉表格中选择了项目
        /// </summary>
        private void NodeFieldControl_GridTextBoxSelectedItemChanged(object sender, ViewEventArgs e)
        {
            if (NodeFieldGridTextBoxSelectedItemChanged != null)
                NodeFieldGridTextBoxSelectedItemChanged(this, e);
        }

        /// <summary>
        /// 节点域文本框按键: 回车提交编辑, Esc放弃编辑; 外部处理过的按键不再处理
        /// </summary>
        private void NodeFieldControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (NodeFieldKeyDown != null)
                NodeFieldKeyDown(this, e);
            if (e.Handled)
                return;
            if (e.KeyCode == Keys.Return)
            {
                // Enter commits through EndEditNodeField() with no argument, while leaving the box
                // calls EndEditNodeField(true).
                this.EndEditNodeField();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape hides the editor without committing, and marking the key handled tells
                // the caller it was consumed.
                this.HideNodeFieldControl();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 焦点离开节点域文本框时提交编辑. 隐藏控件时nodeFieldControlIsVisible已先置为false,
        /// 此时不再提交
        /// </summary>
        private void NodeFieldControl_Leave(object sender, EventArgs e)
        {
            if (this.nodeFieldControlIsVisible)
                this.EndEditNodeField(true);
        }

        private void NodeFieldControl_TextChanged(object sender, EventArgs e)
        {
            // Forwarded with the View as sender.
            if (NodeFieldGridTextBoxTextChanged != null)
                NodeFieldGridTextBoxTextChanged(this, e);
        }

        /// <summary>
        /// UnhookNodeEventHandler
        /// </summary>
        /// <param name="node">node</param>
        private void UnhookNodeEventHandler(Node node)
        {
            // Each removal matches a delegate by target and method, so it undoes the View's
            // subscription, and one that was never added is removed silently. Only this node and
            // its Nodes collection are unhooked, not descendant nodes.
            node.NodeChanged -= new EventHandler<ViewEventArgs>(View_NodeChanged);
            node.NodeExpansionChanged -= new EventHandler<ViewEventArgs>(View_NodeExpansionChanged);
            node.NodeFieldValueChanged -= new EventHandler<ViewEventArgs>(View_NodeFieldValueChanged);
            node.NodeSelectedChanged -= new EventHandler<ViewEventArgs>(View_NodeSelectedChanged);
            node.RemoveNode -= new EventHandler<ViewEventArgs>(View_NodeRemoved);
            node.Nodes.BeginLoad -= new EventHandler<ViewEventArgs>(View_BeginLoad);
            node.Nodes.EndLoad -= new EventHandler(View_EndLoad);
            node.Nodes.NodeAdded -= new EventHandler<ViewEventArgs>(View_NodeAdded);
            node.Nodes.NodeInserted -= new EventHandler<ViewEventArgs>(View_NodeInserted);
            node.Nodes.NodeRemoved -= new EventHandler<ViewEventArgs>(View_NodeRemoved);
        }
        /// <summary>
        /// 选择的节点改变前验证是否允许
        /// </summary>
        /// <returns></returns>
        private bool ValidateBeforeSelectedNodeChange(Node node)
        {
            // With no node selected yet, the change is allowed without raising
            // BeforeSelectedNodeChange.
            if (this.selectedNodes.Count > 0 && BeforeSelectedNodeChange != null)
            {
                // The args name the node about to become selected.
                ViewCancelEventArgs e = new ViewCancelEventArgs(node);
                BeforeSelectedNodeChange(this, e);
                if (e.Cancel)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 选择的节点项改变时验证是否允许
        /// </summary>
        /// <returns></returns>
        private bool ValidateBeforeSelectedNodeFieldIndexChange(int columnHeaderIndex,int columnHeaderFieldIndex,NodeSpanType nodeSpanType)
        {
            // Staying on the same column header, field and span type is always allowed without
            // raising the event.
            if (columnHeaderIndex != selectedColumnHeaderIndex ||
                columnHeaderFieldIndex != selectedColumnHeaderFieldIndex ||
                nodeSpanType != this.selectedNodeSpanType)
            {
                if (BeforeSelectedNodeFieldChange != null)
                {
                    ViewCancelEventArgs e;
                    // The args describe the field being left. When selectedNode is null or
                    // selectedNodeSpanIndex is outside its Spans, empty args are sent instead.
                    if (this.selectedNode != null && this.selectedNodeSpanIndex < this.selectedNode.Spans.Count && this.selectedNodeSpanIndex >= 0)
                        e = new ViewCancelEventArgs(this.selectedNode, this.selectedNode.Spans[this.selectedNodeSpanIndex][selectedColumnHeaderFieldIndex], selectedColumnHeaderFieldIndex);
                    else
                        e = new ViewCancelEventArgs();
                    BeforeSelectedNodeFieldChange(this, e);
                    if (e.Cancel)
                        return false;
                }
            }
            return true;
        }

        #endregion
    }
}
