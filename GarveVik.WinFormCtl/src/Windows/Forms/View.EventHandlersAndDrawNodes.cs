/*
 * Keeps the tree-list's rows in step with node, footer and column-header events, and paints them.
 * Node events keep three things in agreement: the flat nodesAll list in display order, the
 * PreviousNode/NextNode links between its rows, and the visibleNodeCountAll tally. Each such event
 * ends in RefreshDisplay unless batchLoad is set, which lasts from View_BeginLoad to View_EndLoad.
 * Header events add or remove per-row spans at the index GetColumnHeaderSpanIndex gives, which
 * follows the layout BuildNodeFields makes: fixed headers first, then dynamic ones. Mouse and key
 * handlers set the selection, hot-row and drag fields that View_Paint reads when it draws plain
 * rows, then hot and selected rows, then footer rows, the drag box and the border.
 */
namespace GarveVik.WinFormCtl.Windows.Forms {
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using GarveVik.WinFormCtl.Shared;
    #endregion
    /// <summary>
    /// 多功能树形列表控件
    /// </summary>
    public partial class View : InnerControlBase {
        #region Event Handlers
        /// <summary>
        /// Clearing the node collection clears the whole control through Clear.
        /// </summary>
        private void View_NodeCleared(object sender, System.EventArgs e) {
            Clear();
        }
        /// <summary>
        /// Wires in a node placed in front of e.nodeInsertBefore. Its text width is measured, its
        /// events are hooked and its spans are built, and it is hidden when its parent is
        /// collapsed. It is counted if shown, spliced into the row links and put into nodesAll just
        /// ahead of that node. Refresh and NodeAdded wait while a batch load runs.
        /// </summary>
        private void View_NodeInserted(object sender, ViewEventArgs e) {
            // The text width is measured once, here, with the control's own graphics object and
            // Font, and is stored on the node.
            e.node.TextWidth = (int)Fundamental.MeasureTextWidth(e.node.Text, graphics, Font);
            HookNodeEventHandler(e.node);
            BuildNodeFields(e.node);
            // A child of a collapsed parent starts hidden. A root node keeps whatever Hide value
            // it came with.
            if (e.node.Parent != null) {
                e.node.Hide = !e.node.Parent.Expanded;
            }
            // visibleNodeCountAll counts only rows that are not hidden. View_NodeRemoved subtracts
            // them again under its own visibility test.
            if (!e.node.Hide) {
                visibleNodeCountAll += 1;
            }
            // Splices the new node between the row before nodeInsertBefore and nodeInsertBefore
            // itself. With rows A, B and X inserted before B: A.Next becomes X, X.Prev A, X.Next B
            // and B.Prev X. If nodeInsertBefore is the first row, its previous row is null and X
            // becomes the head of the chain.
            if (nodesAll.Count > 0 && e.nodeInsertBefore != null) {
                Node previousNodeOfCurrentInsertBefore = e.nodeInsertBefore.PreviousNode;
                if (previousNodeOfCurrentInsertBefore != null) {
                    previousNodeOfCurrentInsertBefore.SetNextNode(e.node);
                }
                e.node.SetPreviousNode(previousNodeOfCurrentInsertBefore);
                e.node.SetNextNode(e.nodeInsertBefore);
                e.nodeInsertBefore.SetPreviousNode(e.node);
            }
            // nodesAll.Insert is given the node to insert before, not an index. When
            // nodeInsertBefore is null, the node is neither linked nor placed in nodesAll by this
            // handler.
            if (e.nodeInsertBefore != null) {
                nodesAll.Insert(e.NodeInsertBefore, e.node);
            }
            // During a batch load both the refresh and NodeAdded are held back. View_EndLoad later
            // recounts the rows and refreshes once, but it raises no NodeAdded for them.
            if (!batchLoad) {
                RefreshDisplay();
                // MessageBlocked mutes NodeAdded even when a handler is attached.
                if (NodeAdded != null && !MessageBlocked) {
                    NodeAdded(this, new ViewEventArgs(e.node));
                }
            }
        }
        private void View_NodeExpansionChanged(object sender, ViewEventArgs e) {
            // The node already holds its new Expanded value, and ExpandCollapseNode is handed that
            // state.
            ExpandCollapseNode(e.Node, e.node.Expanded);
        }
        /// <summary>
        /// Mirrors a value change into the open text editor and repaints the row.
        /// NodeFieldValueChanged is then passed on whether or not MessageBlocked is set.
        /// </summary>
        private void View_NodeFieldValueChanged(Object sender, ViewEventArgs e) {
            if (nodeFieldGridTextBox != null) {
                if (e.nodeField.Value != null) {
                    // The editor text changes only when the field's value is non-null, its string
                    // form differs from the editor text, and the editor is bound to this exact
                    // field. A null value leaves the editor text as it is.
                    if (nodeFieldGridTextBox.Text != e.nodeField.Value.ToString()) {
                        if (e.nodeField == nodeFieldGridTextBox.NodeField) {
                            nodeFieldGridTextBox.Text = e.nodeField.Value.ToString();
                        }
                    }
                }
            }
            // Only a strip as high as the node's row and as wide as the control is repainted, not
            // the whole control.
            this.Invalidate(new Region(new RectangleF(0, e.node.Bound.Y, this.Width, e.node.Bound.Height)));
            if (NodeFieldValueChanged != null) {
                NodeFieldValueChanged(this, e);
            }
        }
        /// <summary>
        /// The Contains check makes removing a node that is not in nodes a no-op.
        /// </summary>
        private void View_NodeRemoveNode(object sender, ViewEventArgs e) {
            if (nodes.Contains(e.Node)) {
                nodes.Remove(e.Node);
            }
        }
        /// <summary>
        /// Removes a node and every row after it with a greater Level, which are its descendants in
        /// nodesAll. Each removed row is unlinked and taken out of the visible count if it was
        /// counted. The neighbours captured at the start are then joined. Unless cleaningNode is
        /// set, selection moves to the next sibling, else the previous sibling, else the row above.
        /// Finally NodeRemoved is raised.
        /// </summary>
        private void View_NodeRemoved(object sender, ViewEventArgs e) {
            Node nextNOdeOfNextNOde;
            Node nextNode;
            Node nextSiblingNodeOfRemovedNode;
            // The neighbours are captured before any links change. They serve both for re-linking
            // and for picking the row that takes over the selection.
            Node previousNodeOfRemovedNode = e.node.PreviousNode;
            Node previousSiblingNodeOfRemovedNode = this.GetPreviousSiblingNode(e.node, 1);
            nextSiblingNodeOfRemovedNode = this.GetNextSiblingNode(e.node, 1);
            nextNode = e.node.NextNode;
            // A node with no next row has no descendants after it in nodesAll, so only the node
            // itself goes and its previous row becomes the tail.
            if (nextNode == null) { //要刪除的节点为 this.nodesAll 的最后一个节点時
                if (previousNodeOfRemovedNode != null) {
                    previousNodeOfRemovedNode.SetNextNode(null);
                }
                // A removed row lowers visibleNodeCountAll only when GetParentsExpandedProperty is
                // true for it and, if a filter string is set, nodeFilter.ValidateTree accepts it.
                // Both filter branches apply the same test; the else branch below joins them into
                // one condition.
                if (GetParentsExpandedProperty(e.node)) {
                    if (string.IsNullOrEmpty(filter)) {
                        visibleNodeCountAll -= 1;
                    }
                    if (!string.IsNullOrEmpty(filter)) {
                        if (nodeFilter.ValidateTree(e.node)) {
                            visibleNodeCountAll -= 1;
                        }

                    }
                }
                nodesAll.Remove(e.node);
                // GetTopMostVisibleNode is called with the same index twice, so the top row is
                // looked up again at the index it had. After a removal a different node may sit
                // there.
                topMostVisibleNode = GetTopMostVisibleNode(topMostVisibleNodeIndex, topMostVisibleNodeIndex);
                RefreshDisplay();
            } else {
                // Rows right after the node with a deeper Level are its descendants, and they are
                // removed one at a time until a row at the node's level or shallower, or the end,
                // is reached.
                if (nextNode.Level > e.node.Level) {
                    // Each pass drops nextNode, moves on to the row after it and links the removed
                    // node straight to that row, so the chain skips the dropped row. Example:
                    // R(1), C(2), G(3), S(1). Pass one drops C and sets R.Next to G. Pass two
                    // drops G and sets R.Next to S. S is not deeper than R, so the loop ends with
                    // nextNode pointing at S.
                    do {
                        nextNOdeOfNextNOde = nextNode;
                        nextNode = nextNode.NextNode;
                        if (nextNode != null) {
                            e.node.SetNextNode(nextNode);
                            nextNode.SetPreviousNode(e.node);
                        } else {
                            e.node.SetNextNode(null);
                        }
                        if (GetParentsExpandedProperty(nextNOdeOfNextNOde)) {
                            if (string.IsNullOrEmpty(filter)) {
                                visibleNodeCountAll -= 1;
                            }
                            if (!string.IsNullOrEmpty(filter)) {
                                if (nodeFilter.ValidateTree(nextNOdeOfNextNOde)) {
                                    visibleNodeCountAll -= 1;
                                }

                            }
                        }
                        nodesAll.Remove(nextNOdeOfNextNOde);
                        topMostVisibleNode = GetTopMostVisibleNode(topMostVisibleNodeIndex, topMostVisibleNodeIndex);
                        // The display refreshes after every descendant, not once for the whole
                        // subtree.
                        RefreshDisplay();
                    } while (nextNode != null && nextNode.Level > e.node.Level);
                }
                // With the descendants gone, the node's old previous row and the first row after
                // its subtree are joined. If the removed node was the head, that next row becomes
                // the new head with no previous row.
                if (previousNodeOfRemovedNode != null) {
                    if (nextNode != null) {
                        previousNodeOfRemovedNode.SetNextNode(nextNode);
                        nextNode.SetPreviousNode(previousNodeOfRemovedNode);
                    } else {
                        previousNodeOfRemovedNode.SetNextNode(null);
                    }
                } else {
                    if (nextNode != null) {
                        nextNode.SetPreviousNode(null);
                    }
                }
                if (GetParentsExpandedProperty(e.node)) {
                    if (string.IsNullOrEmpty(filter) || nodeFilter.ValidateTree(e.node)) {
                        visibleNodeCountAll -= 1;
                    }
                }
                // The node itself is removed from nodesAll only after its descendants.
                nodesAll.Remove(e.node);
                topMostVisibleNode = GetTopMostVisibleNode(topMostVisibleNodeIndex, topMostVisibleNodeIndex);
                RefreshDisplay();
            }
            // While cleaningNode is set, no replacement selection is made.
            if (!cleaningNode) {
                if (nextSiblingNodeOfRemovedNode != null) {
                    // The lowercase selected field is set and DoNodeSelectedChanged is called
                    // directly, rather than going through the Selected property.
                    nextSiblingNodeOfRemovedNode.selected = true;
                    DoNodeSelectedChanged(nextSiblingNodeOfRemovedNode);
                } else {
                    if (previousSiblingNodeOfRemovedNode != null) {
                        previousSiblingNodeOfRemovedNode.selected = true;
                        DoNodeSelectedChanged(previousSiblingNodeOfRemovedNode);
                    } else {
                        if (previousNodeOfRemovedNode != null) {
                            previousNodeOfRemovedNode.selected = true;
                            DoNodeSelectedChanged(previousNodeOfRemovedNode);
                        }
                    }
                }
            }
            // Unlike the add handlers, this event is raised regardless of batchLoad, including
            // during cleaning. MessageBlocked still mutes it.
            if (NodeRemoved != null && !MessageBlocked) {
                NodeRemoved(this, new ViewEventArgs(e.node));
            }
        }
        private void View_NodeSelectedChanged(Object sender, ViewEventArgs e) {
            DoNodeSelectedChanged(e.node);
        }
        /// <summary>
        /// After nodesAll is sorted, the row links are rebuilt from list order: each row points at
        /// its list neighbours, the first has no previous row and the last has no next row. With
        /// one node, both end branches run and both links become null. An empty list leaves nothing
        /// to do apart from the refresh.
        /// </summary>
        void View_NodesAll_NodeSorted(object sender, System.EventArgs e) {
            for (int i = 0; i < nodesAll.Count; i++) {
                if (i == 0) {
                    nodesAll[0].SetPreviousNode(null);
                    nodesAll[0].SetNextNode(nodesAll.Count > 1 ? nodesAll[0 + 1] : null);
                }
                if (i > 0 && i < nodesAll.Count - 1) {
                    nodesAll[i].SetPreviousNode(nodesAll[i - 1]);
                    nodesAll[i].SetNextNode(nodesAll[i + 1]);
                }
                if (i == nodesAll.Count - 1)
                {
                    nodesAll[nodesAll.Count-1].SetPreviousNode(nodesAll.Count > 1 ? nodesAll[nodesAll.Count - 2] : null);
                    nodesAll[nodesAll.Count - 1].SetNextNode(null);
                }

            }
            RefreshDisplay();
        }
        /// <summary>
        /// Paints every visible row in layers. Dynamic columns are filled and drawn first. The
        /// fixed, tree and index areas are filled afterwards and then drawn, so those left areas
        /// paint over whatever the dynamic pass left there. Hot and selected rows are redrawn later
        /// over their highlight.
        /// </summary>
        private void View_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            FillBackColor(e);
            int i = 0;
            for (i = 0; i < visibleNodes.Count; i++) {
                FillNodesBackColor(e, visibleNodes[i], NodeSpanType.DynamicList, false);
                DrawNodes(e, visibleNodes[i], i, NodeSpanType.DynamicList, false);
                FillNodesBackColor(e, visibleNodes[i], NodeSpanType.FixedList, false);
                FillNodesBackColor(e, visibleNodes[i], NodeSpanType.Tree, false);
                FillNodesBackColor(e, visibleNodes[i], NodeSpanType.Index, false);
                DrawNodes(e, visibleNodes[i], i, NodeSpanType.FixedList, false);
                DrawNodes(e, visibleNodes[i], i, NodeSpanType.Tree, false);
                DrawNodes(e, visibleNodes[i], i, NodeSpanType.Index, false);
            }
            // The drag-selection fill goes over the plain rows but under the hot and selected
            // highlights.
            FillMouseDragRegion(e);
            // Anti-aliasing is on only for the highlight pass, and the saved mode is put back
            // afterwards.
            SmoothingMode s = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i2 = 0; i2 < visibleNodes.Count; i2++) {
                // A row that is both hot and selected is drawn twice, and the selected version
                // comes last, so it shows on top.
                if (visibleNodes[i2] == hotNode) {
                    DrawHotNodeBackground(e, visibleNodes[i2]);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.DynamicList, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.FixedList, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.Tree, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.Index, true);
                }
                if (visibleNodes[i2].Selected) {
                    DrawSelectedNodeBackground(e, visibleNodes[i2]);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.DynamicList, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.FixedList, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.Tree, true);
                    DrawNodes(e, visibleNodes[i2], i2, NodeSpanType.Index, true);
                }
            }
            e.Graphics.SmoothingMode = s;
            // Footer rows are filled in one loop and drawn in a second. Footer rows use the Footer
            // span type, so their index cell is drawn blank instead of numbered.
            if (showFooter) {
                for (int i3 = 0; i3 < footerNodes.Count; i3++) {
                    FillNodesBackColor(e, footerNodes[i3], NodeSpanType.DynamicList, false);
                    FillNodesBackColor(e, footerNodes[i3], NodeSpanType.Tree, false);
                    FillNodesBackColor(e, footerNodes[i3], NodeSpanType.FixedList, false);
                    FillNodesBackColor(e, footerNodes[i3], NodeSpanType.Footer, false);
                }
                for (int i4 = 0; i4 < footerNodes.Count; i4++) {
                    DrawNodes(e, footerNodes[i4], i4, NodeSpanType.DynamicList, false);
                    DrawNodes(e, footerNodes[i4], i4, NodeSpanType.Tree, false);
                    DrawNodes(e, footerNodes[i4], i4, NodeSpanType.FixedList, false);
                    DrawNodes(e, footerNodes[i4], i4, NodeSpanType.Footer, false);
                }
            }
            // The drag outline, the column-drag line and the border are drawn last, on top of all
            // rows.
            DrawMouseDragRegion(e);
            DrawDraggingIndicator(e);
            DrawBorders(e);
        }
        private void View_Resize(object sender, System.EventArgs e) {
            // A new size can change how many rows fit, so the top row is worked out again before
            // the refresh.
            SetTopMostVisibleNode();
            RefreshDisplay();
        }
        /// <summary>
        /// Arrow keys never reach KeyDown, because the form uses them to move between controls, so
        /// they are caught here and raised as ArrowKeyPressed. An open text, combo or date editor
        /// keeps its own arrow keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Modifiers are masked off, so Shift+Up counts as Up. The full keyData, modifiers
            // included, still goes into ArrowKeyPressed so its handler can see Shift and Ctrl.
            Keys keyCode = keyData & Keys.KeyCode;
            if (keyCode == Keys.Up || keyCode == Keys.Down || keyCode == Keys.Left || keyCode == Keys.Right) {
                // When a text, combo or date editor has focus, the arrow key gets the default
                // processing.
                if ((nodeFieldGridTextBox != null && nodeFieldGridTextBox.Focused) || (nodeFieldComboBox != null && nodeFieldComboBox.Focused) || (nodeFieldDTPicker != null && nodeFieldDTPicker.Focused)) {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                if (ArrowKeyPressed != null) {
                    ArrowKeyPressed(this, new KeyEventArgs(keyData));
                }
                // Returning true marks the key as handled, so it is not passed on, even when no
                // ArrowKeyPressed handler is attached.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Up and Down move the selected node, Left and Right the selected field. An open editor is
        /// committed first. With Shift held and no anchor yet, the selected node becomes the anchor
        /// that SelectNextNode and SelectPreviousNode extend from.
        /// </summary>
        private void View_ArrowKeyPressed(object sender, KeyEventArgs e) {
            // The modifier flags are stored for DoNodeSelectedChanged and the Select methods to
            // read.
            shiftKeyPressed = e.Shift;
            controlKeyPressed = e.Control;
            // The anchor is set only on the first Shift-arrow. Later presses extend from the same
            // anchor.
            if (multiSelect && shiftKeyPressed && multiSelectedFirstNode == null) {
                multiSelectedFirstNode = selectedNode;
            }
            // The open editor is committed before the selection moves, so the value goes to the
            // field it was opened on.
            EndEditNodeField();
            switch (e.KeyCode) {
                case Keys.Up:
                    SelectPreviousNode();
                    break;
                case Keys.Down:
                    SelectNextNode();
                    break;
                case Keys.Left:
                    SelectPreviousField();
                    break;
                case Keys.Right:
                    SelectNextField();
                    break;
            }
        }
        private void View_BeginLoad(object sender, ViewEventArgs e) {
            // batchLoad defers refreshes and NodeAdded events until View_EndLoad clears it.
            batchLoad = true;
        }
        /// <summary>
        /// A double click on the tree column of a node with children expands or collapses it.
        /// </summary>
        private void View_DoubleClick(object sender, System.EventArgs e) {
            // The toggle needs the selection to be in the tree column. Double clicks on list
            // fields do not expand or collapse.
            if (selectedNode != null && selectedNodeSpanType == NodeSpanType.Tree && selectedNode.Nodes.Count > 0) {
                selectedNode.Expanded = !selectedNode.Expanded;
            }
        }
        /// <summary>
        /// Ends a batch load: the rows added during the batch are counted and shown once, and the
        /// owner is told so it can size its scroll bars.
        /// </summary>
        private void View_EndLoad(object sender, System.EventArgs e) {
            batchLoad = false;
            // The count is rebuilt in full by GetVisibleNodeCountAll instead of relying on the
            // running count kept during the batch.
            visibleNodeCountAll = GetVisibleNodeCountAll();
            RefreshDisplay();
            if (EndLoad != null) {
                EndLoad(this, System.EventArgs.Empty);
            }
        }
        private void View_FocusChanged(object sender, System.EventArgs e) {
            // focused covers the control itself and any visible editor on it, and the whole
            // control is repainted, so the highlight follows the focus state.
            focused = ContainsFocus();
            Invalidate();
        }
        /// <summary>
        /// Footer rows get their fields like any row and take space from the bottom, so the number
        /// of rows that fit is worked out again.
        /// </summary>
        private void View_FooterNodeAdded(object sender, ViewEventArgs e) {
            BuildNodeFields(e.node);
            // Footer rows take space from the bottom, so visibleNodeCount is recomputed from the
            // control height.
            visibleNodeCount = GetVisibleNodeCount(this.Height);
            RefreshDisplay();
            // NodeAdded for a footer row is raised only while the footer is shown.
            if (showFooter && NodeAdded != null && !MessageBlocked) {
                NodeAdded(this, new ViewEventArgs(e.node));
            }
        }
        private void View_FooterNodeRemoved(object sender, ViewEventArgs e) {
            // With one footer row fewer, more body rows fit, so visibleNodeCount is recomputed.
            visibleNodeCount = GetVisibleNodeCount(this.Height);
            RefreshDisplay();
            if (showFooter && NodeRemoved != null && !MessageBlocked) {
                NodeRemoved(this, new ViewEventArgs(e.node));
            }
        }
        private void View_KeyDown(object sender, KeyEventArgs e) {
            // The modifier flags are refreshed on every key press, so mouse and selection code
            // sees the current Shift and Ctrl state.
            shiftKeyPressed = e.Shift;
            controlKeyPressed = e.Control;
            if (e.KeyCode == Keys.F2) {
                // F2 opens the editor for the selected field.
                BeginEditNodeField();
            }
        }
        private void View_KeyUp(object sender, KeyEventArgs e) {
            // Refreshing the flags on key release clears them once Shift or Ctrl is let go.
            shiftKeyPressed = e.Shift;
            controlKeyPressed = e.Control;
        }
        /// <summary>
        /// Selects the node and field under the mouse. A click in the indent of a node with
        /// children only expands or collapses it and leaves the selection as it was. Clicks on the
        /// footer or below the last row select nothing.
        /// </summary>
        private void View_MouseDown(object sender, MouseEventArgs e) {
            Focus();
            // MouseEventArgs carries no modifiers, so they are read from Control.ModifierKeys.
            shiftKeyPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            controlKeyPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            mouseDown = true;
            // The move point starts at the down point, which makes the drag box start empty.
            mouseDownX = mouseMoveX = e.X;
            mouseDownY = mouseMoveY = e.Y;
            mouseDownInNodeRegion = false;
            // The footer occupies footerNodes.Count × nodeHeight pixels at the bottom. With Height
            // 200, nodeHeight 20 and two footer rows, clicks at y ≥ 160 return here with
            // mouseDownInNodeRegion still false.
            if (gridHeader == null || e.Y >= this.Height - (showFooter ? footerNodes.Count * nodeHeight : 0)) {
                return;
            }
            // The row under the mouse is y divided by the row height, rounded down. With
            // nodeHeight 20, y = 45 gives offset 2, the third visible row.
            int offset = (int)(e.Y / nodeHeight);
            Node node = visibleNodes[offset];
            if (node == null) {
                return;
            }
            // Clicking the already selected row skips the veto check. Another row is taken only if
            // ValidateBeforeSelectedNodeChange allows it.
            if (node != selectedNode && !ValidateBeforeSelectedNodeChange(node)) {
                return;
            }
            mouseDownInNodeRegion = true;
            mouseDownNode = node;
            // SetSelectedNewNode finds the clicked row from this offset.
            selectedNodeOffset = offset;
            // The span type is saved so that a click on the expand/collapse glyph can restore it
            // and leave the field selection unchanged.
            NodeSpanType nodeSpanType = selectedNodeSpanType;
            // A false result means nothing was selected. The offset goes back to the row of the
            // currently selected node.
            if (!DoMouseDownSetSelectedHorizontalContent(e)) {
                selectedNodeOffset = GetVisibleNodeIndex(selectedNode);
                return;
            }
            // A glyph click restores the span type and offset, toggles expansion and starts no
            // edit.
            if (selectedNodeSpanType == NodeSpanType.ExpandCollapse) {
                selectedNodeSpanType = nodeSpanType;
                selectedNodeOffset = GetVisibleNodeIndex(selectedNode);
                node.Expanded = !node.Expanded;
                return;
            }
            // The clicked content is scrolled into view before editing begins, so the editor opens
            // over its final cell position.
            DoMouseDownScrollSelectedContentIntoView(e);
            DoMouseDownBeginEditContent();
        }
        /// <summary>
        /// With multi-select, dragging from a row selects the rows the drag box touches, and near
        /// the top or bottom edge the scroll timer moves the rows under the box. Otherwise the row
        /// and field under the mouse become the hot ones.
        /// </summary>
        private void View_MouseMove(object sender, MouseEventArgs e) {
            mouseMoveX = e.X;
            mouseMoveY = e.Y;
            // Drag selection needs the left button to have gone down on a row while multi-select
            // is on.
            if (mouseDown && mouseDownInNodeRegion && multiSelect && e.Button == MouseButtons.Left) {
                // Movement smaller than the system drag size is treated as a click and ignored.
                if (Math.Abs(e.X - mouseDownX) < SystemInformation.DragSize.Width && Math.Abs(e.Y - mouseDownY) < SystemInformation.DragSize.Height) {
                    return;
                }
                // Scrolling down starts within DEFAULT_VERTICALSCROLL_MARGIN_MINIMUM of the
                // footer's top edge, scrolling up within that margin of the control's top.
                // Anywhere between, the timer stops.
                verticalScrollDown = e.Y > this.Height - (showFooter ? footerNodes.Count * nodeHeight : 0) - DEFAULT_VERTICALSCROLL_MARGIN_MINIMUM;
                verticalScrollTimer.Enabled = verticalScrollDown || e.Y < DEFAULT_VERTICALSCROLL_MARGIN_MINIMUM;
                // Whether Ctrl is held is passed on when the dragged-over rows are selected.
                SetMouseDragSelectedNodes(controlKeyPressed);
                Invalidate();
                return;
            }
            if (gridHeader == null) {
                return;
            }
            int offset = (int)(e.Y / nodeHeight);
            // Points above the control or over the footer give no hot row. So do points below the
            // last row, through a null entry in visibleNodes.
            Node node = (e.Y >= 0 && e.Y < this.Height - (showFooter ? footerNodes.Count * nodeHeight : 0)) ? visibleNodes[offset] : null;
            NodeSpanType nodeSpanType = NodeSpanType.Unknown;
            int columnHeaderIndex = 0, columnHeaderFieldIndex = 0;
            if (node != null) {
                // On a row, the field under x sets the hot span and column indexes. Otherwise they
                // stay Unknown and 0.
                GetNodeFieldAt(e.X, ref nodeSpanType, ref columnHeaderIndex, ref columnHeaderFieldIndex);
            }
            // The hot state is updated and repainted only when the row, span or field under the
            // mouse changes. hotNodeOffsetPrevious keeps the old row's offset for
            // RefreshHotNodeRegion.
            if (node != hotNode || nodeSpanType != hotNodeSpanType || columnHeaderIndex != hotColumnHeaderIndex || columnHeaderFieldIndex != hotColumnHeaderFieldIndex) {
                hotNodeOffsetPrevious = hotNodeOffset;
                hotNode = node;
                hotNodeOffset = offset;
                hotNodeSpanType = nodeSpanType;
                hotColumnHeaderIndex = columnHeaderIndex;
                hotColumnHeaderFieldIndex = columnHeaderFieldIndex;
                RefreshHotNodeRegion();
            }
        }
        /// <summary>
        /// Ends a drag: the scroll timer stops and the drag box shrinks back to the mouse-down
        /// point, so it is no longer painted.
        /// </summary>
        private void View_MouseUp(object sender, MouseEventArgs e) {
            mouseDown = false;
            // The scroll timer is stopped even if no drag was running.
            verticalScrollTimer.Enabled = false;
            mouseMoveX = mouseDownX;
            mouseMoveY = mouseDownY;
            Invalidate();
        }
        /// <summary>
        /// Each notch scrolls DEFAULT_MOUSEWHEEL_LINES rows through the owner's scroll handlers.
        /// An open editor is committed first, because its cell moves.
        /// </summary>
        private void View_MouseWheel(object sender, MouseEventArgs e) {
            EndEditNodeField();
            for (int i = 0; i < DEFAULT_MOUSEWHEEL_LINES; i++) {
                // A positive Delta scrolls up and any other value scrolls down. Each call moves
                // DEFAULT_MOUSEWHEEL_LINES rows, whatever the size of Delta.
                if (e.Delta > 0) {
                    if (ScrollUp != null) {
                        ScrollUp(this, System.EventArgs.Empty);
                    }
                } else {
                    if (ScrollDown != null) {
                        ScrollDown(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Works like View_NodeInserted, but the new node goes at the end: a root node after the
        /// last row, a child after the last descendant of its parent. During AddNode the parent's
        /// row index is already known.
        /// </summary>
        private void View_NodeAdded(object sender, ViewEventArgs e) {
            Node parent = e.node.Parent;
            Node previous;
            // A root node goes at the end of nodesAll, after the current last row.
            int index = nodesAll.Count;
            if (parent == null) {
                previous = nodesAll.Count > 0 ? nodesAll[nodesAll.Count - 1] : null;
            } else {
                // While agencyLoad is set, the cached parentNodeIndexforAddingChildNode replaces a
                // search with GetNodeIndex. If the parent's index is negative, the node is left
                // out entirely: no links, no count and no event.
                int parentIndex = agencyLoad ? parentNodeIndexforAddingChildNode : GetNodeIndex(parent);
                if (parentIndex < 0) {
                    return;
                }
                index = parentIndex;
                // index starts at the parent's row and is passed by reference for
                // GetLastOffspringNode to move. The new node goes into nodesAll at whatever index
                // it leaves there, with the returned last row of the parent's subtree as its
                // previous row.
                previous = GetLastOffspringNode(parentIndex, parent, ref index);
                // A row under a hidden parent stays hidden, even when that parent is expanded.
                if (parent.Hide) {
                    e.node.Hide = true;
                }
            }
            e.node.TextWidth = (int)Fundamental.MeasureTextWidth(e.node.Text, graphics, Font);
            HookNodeEventHandler(e.node);
            BuildNodeFields(e.node);
            if (!e.node.Hide) {
                visibleNodeCountAll += 1;
            }
            // The old successor is captured before previous is re-linked. Example: P, C1 and then
            // a root S; adding C2 under P gives previous C1 and next S, and the chain becomes C1 →
            // C2 → S.
            Node next = previous != null ? previous.NextNode : null;
            if (previous != null) {
                previous.SetNextNode(e.node);
            }
            e.node.SetPreviousNode(previous);
            e.node.SetNextNode(next);
            if (next != null) {
                next.SetPreviousNode(e.node);
            }
            // An index at or past the end of the list appends instead of inserting.
            if (index < nodesAll.Count) {
                nodesAll.Insert(index, e.node);
            } else {
                nodesAll.Add(e.node);
            }
            if (!batchLoad) {
                RefreshDisplay();
                if (NodeAdded != null && !MessageBlocked) {
                    NodeAdded(this, new ViewEventArgs(e.node));
                }
            }
        }
        /// <summary>
        /// Repaints the changed row and passes the change on.
        /// </summary>
        private void View_NodeChanged(object sender, ViewEventArgs e) {
            // Only a strip as high as the node's row and as wide as the control is invalidated.
            this.Invalidate(new Region(new RectangleF(0, e.node.Bound.Y, this.Width, e.node.Bound.Height)));
            if (NodeChanged != null) {
                NodeChanged(this, e);
            }
        }
        /// <summary>
        /// Scrolls one row toward the edge the drag is at. The mouse-down point moves with the
        /// rows, so the drag box keeps the rows it started on.
        /// </summary>
        private void VerticalScrollTimer_Tick(object sender, System.EventArgs e) {
            // The top index is saved so the scroll distance can be measured after the scroll
            // handler runs.
            int previousTopMostVisibleNodeIndex = topMostVisibleNodeIndex;
            if (verticalScrollDown) {
                if (ScrollDown != null) {
                    ScrollDown(this, System.EventArgs.Empty);
                }
            } else {
                if (ScrollUp != null) {
                    ScrollUp(this, System.EventArgs.Empty);
                }
            }
            // The down point moves up by the rows scrolled. With the top index going from 10 to 11
            // and nodeHeight 20, mouseDownY drops by 20 and stays on the same row's content.
            mouseDownY -= (int)((topMostVisibleNodeIndex - previousTopMostVisibleNodeIndex) * nodeHeight);
            // During auto-scroll the existing selection is always kept, as if Ctrl were held.
            SetMouseDragSelectedNodes(true);
            Invalidate();
        }
        /// <summary>
        /// A fixed or dynamic column header added to the grid header gets a span in every row; its
        /// span index follows BuildNodeFields.
        /// </summary>
        private void GridHeader_ColumnAdded(object sender, GridHeaderEventArgs e) {
            // The index and tree headers give -1 and own no span, so nothing changes for them.
            int spanIndex = GetColumnHeaderSpanIndex(e);
            if (spanIndex < 0) {
                return;
            }
            // Every row, footer rows included, gets a new span with one empty field for each of
            // the header's fields. The span is inserted at spanIndex, so spans after it shift one
            // place right.
            foreach (Node node in GetNodesWithSpans()) {
                NodeFieldCollection span = new NodeFieldCollection();
                span.Node = node;
                span.ColumnHeader = e.columnHeader;
                for (int i = 0; i < e.columnHeader.Fields.Count; i++) {
                    NodeField nodeField = new NodeField();
                    nodeField.Node = node;
                    nodeField.ColumnField = e.columnHeader.Fields[i];
                    span.Add(nodeField);
                }
                node.Spans.Insert(spanIndex, span);
            }
            RefreshDisplay();
        }
        /// <summary>
        /// The header is still in its collection here; its span leaves every row, and a selection
        /// in it or in a span after it is dropped, since those indexes no longer hold.
        /// </summary>
        private void GridHeader_ColumnRemoved(object sender, GridHeaderEventArgs e) {
            int spanIndex = GetColumnHeaderSpanIndex(e);
            if (spanIndex < 0) {
                return;
            }
            // Any open editor is hidden before its span can disappear from under it.
            HideNodeFieldControlSkipFocus();
            foreach (Node node in GetNodesWithSpans()) {
                node.Spans.RemoveAt(spanIndex);
            }
            if ((selectedNodeSpanType == NodeSpanType.FixedList || selectedNodeSpanType == NodeSpanType.DynamicList) && selectedNodeSpanIndex >= spanIndex) {
                // The selection moves to no field (span Unknown, index -1), because its span index
                // would now point at a different column or past the end.
                SetSelectedNewNodeField(0, 0, -1, NodeSpanType.Unknown);
            }
            RefreshDisplay();
        }
        private void GridHeader_ColumnFieldAdded(object sender, GridHeaderEventArgs e) {
            // Uses the same span index as the header that gained the field.
            int spanIndex = GetColumnHeaderSpanIndex(e);
            if (spanIndex < 0) {
                return;
            }
            foreach (Node node in GetNodesWithSpans()) {
                NodeField nodeField = new NodeField();
                nodeField.Node = node;
                nodeField.ColumnField = e.columnHeaderField;
                // The new field is appended at the end of each row's span.
                node.Spans[spanIndex].Add(nodeField);
            }
            RefreshDisplay();
        }
        private void GridHeader_ColumnFieldRemoved(object sender, GridHeaderEventArgs e) {
            int spanIndex = GetColumnHeaderSpanIndex(e);
            if (spanIndex < 0) {
                return;
            }
            // The editor is hidden first, since the field it edits may be the one removed.
            HideNodeFieldControlSkipFocus();
            foreach (Node node in GetNodesWithSpans()) {
                // Each row drops the field at the header's removed index, so later fields in the
                // span shift down by one.
                node.Spans[spanIndex].RemoveAt(e.columnHeaderFieldIndex);
            }
            if (selectedNodeSpanIndex == spanIndex && (selectedNodeSpanType == NodeSpanType.FixedList || selectedNodeSpanType == NodeSpanType.DynamicList) && selectedColumnHeaderFieldIndex >= e.columnHeaderFieldIndex) {
                // A selection on the removed field, or on a later field in the same span, is
                // cleared, since its index no longer fits.
                SetSelectedNewNodeField(0, 0, -1, NodeSpanType.Unknown);
            }
            RefreshDisplay();
        }
        /// <summary>
        /// Columns to the right of a resized one move, so the rows are laid out and painted again.
        /// </summary>
        private void GridHeader_ColumnWidthChanged(object sender, GridHeaderEventArgs e) {
            RefreshDisplay();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Span index of a fixed or dynamic column header named in a header event, or -1 for the
        /// index and tree headers, which have no span.
        /// </summary>
        private int GetColumnHeaderSpanIndex(GridHeaderEventArgs e) {
            if (e.columnHeaderZone == ColumnHeaderZone.Fixed) {
                // Fixed headers map straight to spans 0 to n-1.
                return e.columnHeaderIndex;
            }
            if (e.columnHeaderZone == ColumnHeaderZone.Dynamic) {
                // Dynamic spans follow the fixed ones. With 3 fixed headers, dynamic header 1 is
                // span 4.
                return gridHeader.FixedColumnHeaders.Count + e.columnHeaderIndex;
            }
            return -1;
        }
        /// <summary>
        /// Finds the field under x, trying the index, tree, fixed and dynamic columns in the order
        /// the mouse-down regions use. nodeSpanType is left as it is when x is in no column.
        /// </summary>
        private void GetNodeFieldAt(int x, ref NodeSpanType nodeSpanType, ref int columnHeaderIndex, ref int columnHeaderFieldIndex) {
            // The index and tree columns are checked first and report only the span type, leaving
            // both index arguments untouched.
            if (x >= gridHeader.IndexColumnHeader.Left && x < gridHeader.IndexColumnHeader.Left + gridHeader.IndexColumnHeader.Fields.TotalFieldWidth()) {
                nodeSpanType = NodeSpanType.Index;
                return;
            }
            if (x >= gridHeader.TreeColumnHeader.Left && x < gridHeader.TreeColumnHeader.Left + gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) {
                nodeSpanType = NodeSpanType.Tree;
                return;
            }
            // Fixed headers are searched before dynamic ones, and the first match wins.
            // columnHeaderIndex is the position within that header collection, not the span index.
            ColumnHeaderCollection[] headers = { gridHeader.FixedColumnHeaders, gridHeader.DynamicColumnHeaders };
            for (int k = 0; k < headers.Length; k++) {
                for (int i = 0; i < headers[k].Count; i++) {
                    for (int j = 0; j < headers[k][i].Fields.Count; j++) {
                        // Field j matches when x lies from the header's Left plus FieldWidth(0,
                        // j-1) up to, but not including, Left plus FieldWidth(0, j).
                        if (x >= headers[k][i].Left + headers[k][i].Fields.FieldWidth(0, j - 1) && x < headers[k][i].Left + headers[k][i].Fields.FieldWidth(0, j)) {
                            nodeSpanType = k == 0 ? NodeSpanType.FixedList : NodeSpanType.DynamicList;
                            columnHeaderIndex = i;
                            columnHeaderFieldIndex = j;
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Every row that holds spans: all nodes, then the footer rows.
        /// </summary>
        private List<Node> GetNodesWithSpans() {
            // A fresh list is returned, so the caller's loop runs over a copy of nodesAll and
            // footerNodes rather than over those collections.
            List<Node> result = new List<Node>();
            foreach (Node node in nodesAll) {
                result.Add(node);
            }
            foreach (Node node in footerNodes) {
                result.Add(node);
            }
            return result;
        }
        /// <summary>
        /// Gives a node one span per fixed header and then one per dynamic header, each holding one
        /// empty NodeField per header field. Example: fixed headers with 3 and 1 fields and one
        /// dynamic header with 2 fields give spans 0, 1 and 2 holding 3, 1 and 2 fields.
        /// </summary>
        private void BuildNodeFields(Node node) {
            // Without a grid header there is no layout to build from, and the node keeps whatever
            // spans it has.
            if (this.GridHeader == null) {
                return;
            }
            
            // A node that already has at least as many spans as there are headers is left alone,
            // so its field values are kept.
            if (node.Spans.Count >= (this.GridHeader.FixedColumnHeaders.Count + this.GridHeader.DynamicColumnHeaders.Count)) {
                return;
            }
            // Otherwise partial spans are cleared and everything is rebuilt, so any values in them
            // are lost.
            node.Spans.Clear();
            for (int i = 0; i < this.GridHeader.FixedColumnHeaders.Count; i++) {
                NodeFieldCollection nodeFieldCollectionForColumnHeader = new NodeFieldCollection();
                nodeFieldCollectionForColumnHeader.Node = node;
                nodeFieldCollectionForColumnHeader.ColumnHeader = gridHeader.FixedColumnHeaders[i];
                node.Spans.Add(nodeFieldCollectionForColumnHeader);
                for (int j = 0; j < this.GridHeader.FixedColumnHeaders[i].Fields.Count; j++) {
                    NodeField nodeFieldForColumnField = new NodeField();
                    nodeFieldForColumnField.Node = node;
                    nodeFieldForColumnField.ColumnField = this.GridHeader.FixedColumnHeaders[i].Fields[j];
                    node.Spans[i].Add(nodeFieldForColumnField);
                }
            }
            for (int k = 0; k < this.GridHeader.DynamicColumnHeaders.Count; k++) {
                NodeFieldCollection nodeFieldCollectionForColumnHeader2 = new NodeFieldCollection();
                nodeFieldCollectionForColumnHeader2.Node = node;
                nodeFieldCollectionForColumnHeader2.ColumnHeader = this.GridHeader.DynamicColumnHeaders[k];
                node.Spans.Add(nodeFieldCollectionForColumnHeader2);
                for (int l = 0; l < this.GridHeader.DynamicColumnHeaders[k].Fields.Count; l++) {
                    NodeField nodeFieldForColumnField2 = new NodeField();
                    nodeFieldForColumnField2.Node = node;
                    nodeFieldForColumnField2.ColumnField = this.GridHeader.DynamicColumnHeaders[k].Fields[l];
                    // Dynamic spans sit after all the fixed ones, hence the offset by
                    // FixedColumnHeaders.Count.
                    node.Spans[this.GridHeader.FixedColumnHeaders.Count + k].Add(nodeFieldForColumnField2);
                }
            }
        }
        /// <summary>
        /// Builds a new node through NewNode and copies the source's text, level, flags and
        /// colours. Field settings and values are copied only where the new node already has a span
        /// and field at the same position. Every copied field is made read-only whatever the source
        /// had. Children, CollapsedImageIndex and Selected are not copied here.
        /// </summary>
        private Node Clone(Node sourceNode) {
            Node result;
            Node clone = NewNode();
            clone.Text = sourceNode.Text;
            clone.TextWidth = sourceNode.TextWidth;
            clone.Sequence = sourceNode.Sequence;
            clone.Hide = sourceNode.Hide;
            clone.ID = sourceNode.ID;
            clone.SetLevel(sourceNode.Level);
            clone.BackColor = sourceNode.BackColor;
            clone.ChildImageIndex = sourceNode.ChildImageIndex;
            clone.Code = sourceNode.Code;
            clone.CollectChild = sourceNode.CollectChild;
            clone.ExcludeParentCollect = sourceNode.ExcludeParentCollect;
            clone.Expanded = sourceNode.Expanded;
            clone.ExpandedImageIndex = sourceNode.ExpandedImageIndex;
            clone.FontColor = sourceNode.FontColor;
            for (int i = 0; i < sourceNode.Spans.Count; i++) {
                for (int j = 0; j < sourceNode.Spans[i].Count; j++) {
                    // Fields the clone has no slot for are skipped rather than created.
                    if (clone.Spans.Count > i && clone.Spans[i].Count > j) {
                        clone.Spans[i][j].DataType = sourceNode.Spans[i][j].DataType;
                        clone.Spans[i][j].DrawControl = sourceNode.Spans[i][j].DrawControl;
                        clone.Spans[i][j].Precision = sourceNode.Spans[i][j].Precision;
                        clone.Spans[i][j].ReadOnly = true;
                        clone.Spans[i][j].Tag = sourceNode.Spans[i][j].Tag;
                        clone.Spans[i][j].Value = sourceNode.Spans[i][j].Value;
                    }
                }
            }
            result = clone;
            return result;
        }
        /// <summary>
        /// Reports focus when the control itself, or any editor that is both visible and focused,
        /// has it: the button, combo box, date picker or text box.
        /// </summary>
        private bool ContainsFocus() {
            if (Focused) {
                return true;
            }
            if (nodeFieldButton != null) {
                if (nodeFieldButton.Visible) {
                    if (nodeFieldButton.Focused) {
                        return true;
                    }
                }
            }
            if (nodeFieldComboBox != null) {
                if (nodeFieldComboBox.Visible) {
                    if (nodeFieldComboBox.Focused) {
                        return true;
                    }
                }
            }
            if (nodeFieldDTPicker != null) {
                if (nodeFieldDTPicker.Visible) {
                    if (nodeFieldDTPicker.Focused) {
                        return true;
                    }
                }
            }
            if (nodeFieldGridTextBox != null) {
                if (nodeFieldGridTextBox.Visible) {
                    if (nodeFieldGridTextBox.Focused) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Keeps selectedNodes, selectedNode and the multi-select anchor in step with a node's
        /// Selected flag, repaints the selected row and raises SelectedNodeChanged when
        /// selectedNode changes.
        /// </summary>
        private void DoNodeSelectedChanged(Node node) {
            if (node.Selected) {
                // The drag-selected set is reset in single-select mode. In multi-select mode it is
                // reset only for a plain selection: control focused, no Shift or Ctrl, and no
                // mouse button down.
                if (!multiSelect || (Focused && multiSelect && (!shiftKeyPressed && !controlKeyPressed && !mouseDown))) {
                    ResetMouseDragSelectedNodes();
                }
                // A selection made without Shift or Ctrl becomes the new anchor for range
                // selection.
                if (multiSelect && (!shiftKeyPressed && !controlKeyPressed)) {
                    multiSelectedFirstNode = node;
                }
                // The Contains check keeps a node from appearing twice in selectedNodes.
                if (!selectedNodes.Contains(node)) {
                    selectedNodes.Add(node);
                }
                // The old selection is recorded before selectedNode is replaced. The recorded
                // value is what the change event compares against and reports.
                previouslySelectedNode = selectedNode;
                previousNodeFieldComboBoxSelectedIndex = -1;
                selectedNode = node;
                // The offset is set before the repaint, and selectedNodeOffsetPrevious is set only
                // afterwards. So RefreshSelectedNodeRegion still sees the old offset in
                // selectedNodeOffsetPrevious.
                selectedNodeOffset = GetVisibleNodeIndex(selectedNode);
                RefreshSelectedNodeRegion();
                selectedNodeOffsetPrevious = selectedNodeOffset;
            } else {
                // Deselecting only removes the node from selectedNodes. selectedNode is left as it
                // was.
                if (selectedNodes.Contains(node)) {
                    selectedNodes.Remove(node);
                }
            }
            if (SelectedNodeChanged != null) {
                // The event fires only when selectedNode differs from previouslySelectedNode, so
                // reselecting the same node raises nothing.
                if (selectedNode != previouslySelectedNode) {
                    ViewEventArgs e = new ViewEventArgs();
                    e.node = selectedNode;
                    e.previouslySelectedNode = previouslySelectedNode;
                    SelectedNodeChanged(this, e);
                }
            }
        }
        /// <summary>
        /// The border covers the full control bounds. Fixed3D draws a raised 3D edge, FixedSingle a
        /// solid line in BorderColor, and any other style draws nothing.
        /// </summary>
        void DrawBorders(PaintEventArgs e) {
            Rectangle rectangle = new Rectangle();
            rectangle.X = 0;
            rectangle.Y = 0;
            rectangle.Width = this.Width;
            rectangle.Height = this.Height;
            switch (borderStyle) {
                default: {
                        return;
                    }
                case BorderStyle.Fixed3D: {
                        ControlPaint.DrawBorder3D(e.Graphics, rectangle, Border3DStyle.Raised);
                        break;
                    }
                case System.Windows.Forms.BorderStyle.FixedSingle: {
                        ControlPaint.DrawBorder(e.Graphics, rectangle, BorderColor, ButtonBorderStyle.Solid);
                        break;
                    }
            }
        }
        private void DrawDraggingIndicator(PaintEventArgs e) {
            // While a column is being dragged, a 1-pixel-wide, full-height line is drawn at
            // draggingLineX with a 50% black hatch over the window colour.
            if (showDraggingLine) {
                e.Graphics.FillRectangle(
                    new HatchBrush(
                        HatchStyle.Percent50, Color.FromKnownColor(KnownColor.Black), Color.FromKnownColor(KnownColor.Window)),
                        draggingLineX,
                        0,
                        1,
                        this.Height
                    );
            }
        }
        /// <summary>
        /// Draws one list column's fields for one row. Cell outlines come from FieldBounds starting
        /// at columnFieldBeginningIndex, then the content of each visible field that overlaps the
        /// control, then an orange corner mark on summed numeric fields of parent rows.
        /// </summary>
        private void DrawListNodeField(PaintEventArgs e, Node node, ColumnHeader bindedColumn, bool isFixedListColumn, int nodeSpanIndex, int columnIndex, int columnFieldBeginningIndex, RectangleF recSpan, bool drawSelected) {
            RectangleF nodeFieldRecF= new RectangleF();
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            System.Drawing.Drawing2D.GraphicsPath path;
            PointF[] points = new PointF[3];
            RectangleF[] nodeSpanRecs = bindedColumn.Fields.FieldBounds(recSpan.X, recSpan.Y, recSpan.Height, columnFieldBeginningIndex);
            try {
                // Grid lines are drawn only in the plain pass, so the highlight pass draws over
                // the cells without outlining them again.
                if (!drawSelected) {
                    if (nodeSpanRecs.Length > 0) {
                        e.Graphics.DrawRectangles(new Pen(this.GridLineColor), nodeSpanRecs);
                    }
                }
                // Fields that lie wholly outside the control are skipped.
                RectangleF rectangleAvailableForFields = new RectangleF(0, 0, this.Bounds.Width, this.Bounds.Height);
                for (int j = columnFieldBeginningIndex; j < bindedColumn.Fields.Count; j++) {
                    nodeFieldRecF = GetNodeFieldRectangleF(recSpan, j, isFixedListColumn, columnIndex);
                    if (bindedColumn.Fields[j].Hide == false) {
                        if (nodeFieldRecF.IntersectsWith(rectangleAvailableForFields)) {
                            DrawNodeFieldContent(e, bindedColumn, nodeSpanIndex, j, node, nodeFieldRecF, nodeFieldRecF, bindedColumn.Fields[j].TextHorizontalAlignment);
                            if (bindedColumn.Fields[j].Width > 0) {
                                // The corner mark needs all of these: a field wider than zero, a
                                // node with CollectChild set and at least one child, a Collectible
                                // field, and Integer or Decimal data.
                                if (node.CollectChild) {
                                    if (node.Nodes.Count > 0) {
                                        if (bindedColumn.Fields[j].Collectible) {
                                            if (bindedColumn.Fields[j].DataType == ControlDataType.Integer || bindedColumn.Fields[j].DataType == ControlDataType.Decimal) {
                                                format.Alignment = bindedColumn.Fields[j].TextHorizontalAlignment;
                                                nodeFieldRecF = GetNodeFieldTextRectangleF(node.Spans[nodeSpanIndex][j], recSpan, j, false, columnIndex);
                                                path = new System.Drawing.Drawing2D.GraphicsPath();
                                                // The three points make a right triangle 6 pixels on
                                                // each leg, tucked into the top-left corner of the
                                                // field's text area: (x+1, y+1), (x+1, y+7) and
                                                // (x+7, y+1).
                                                points[0] = new System.Drawing.PointF((int)(nodeFieldRecF.X + 1), node.Bound.Y + 1);
                                                points[1] = new System.Drawing.PointF((int)(nodeFieldRecF.X + 1), node.Bound.Y + 7);
                                                points[2] = new System.Drawing.PointF((int)(nodeFieldRecF.X + 7), node.Bound.Y + 1);
                                                path.AddLines(points);
                                                e.Graphics.FillPath(new SolidBrush(Color.FromKnownColor(KnownColor.Orange)), path);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (System.NullReferenceException ex) {
                // A NullReferenceException while drawing shows a warning box with the stack trace,
                // and the rest of this column is not drawn for this row.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "View.DrawListNodeField", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void DrawMouseDragRegion(PaintEventArgs e) {
            // The drag box is drawn only in multi-select mode. When the mouse is not dragging, the
            // box has shrunk to a point.
            if (!multiSelect) {
                return;
            }
            Rectangle mouseDragRegion = GetMouseDragRegion();
            e.Graphics.DrawRectangle(new Pen(defaultMouseDragRegionBorderColor, 1), mouseDragRegion);
        }
        /// <summary>
        /// Draws one part of a row: dynamic or fixed list columns, the index number, the blank
        /// footer index cell or the tree column. It computes each span's rectangle from the grid
        /// header and the node's bounds.
        /// </summary>
        private void DrawNodes(PaintEventArgs e, Node node, int nodeIndex, NodeSpanType nodeSpan, bool drawSelected) {
            if (gridHeader == null) {
                return;
            }
            int columnIndex;

            ColumnHeader currentColumn;
            RectangleF recSpan= new RectangleF();

            Region previousClip;
            int i, j;
            switch (nodeSpan) {
                default: {
                        break;
                    }
                case NodeSpanType.DynamicList: {
                        previousClip = e.Graphics.Clip;
                        // The clip starts where the index, tree and fixed area ends, so dynamic
                        // columns scrolled left never show over the fixed columns.
                        e.Graphics.Clip = new Region(new Rectangle(System.Convert.ToInt32(gridHeader.GetIndexTreeFixedAreaWidth()), 0, this.Width, this.Height));
                        // Only dynamic headers between the left-most and right-most visible ones
                        // are drawn, from right to left.
                        for (i = gridHeader.RightMostVisibleDynamicColumnHeaderIndex; i >= gridHeader.LeftMostVisibleDynamicColumnHeaderIndex; i--) {
                            currentColumn = gridHeader.DynamicColumnHeaders[i];
                            if (currentColumn != null) {
                                // The span index for a dynamic column is offset by the number of
                                // fixed headers, as BuildNodeFields lays it out.
                                columnIndex = gridHeader.FixedColumnHeaders.Count + i;
                                // The x position adds the left-area width, the header's left
                                // within the dynamic area and the horizontal scroll offset. With
                                // 200, 150 and -100, the span starts at x = 250.
                                recSpan.X = gridHeader.GetIndexTreeFixedAreaWidth() + gridHeader.GetDynamicColumnHeaderLeft(i) + gridHeader.dynamicColumnHeadersHorizontalOffset;
                                recSpan.Y = node.Bound.Y;
                                recSpan.Height = node.Bound.Height;
                                recSpan.Width = gridHeader.DynamicColumnHeaders[i].Fields.TotalFieldWidth();
                                DrawListNodeField(e, node, currentColumn, false, columnIndex, i, 0, recSpan, drawSelected);
                            }
                        }
                        e.Graphics.Clip = previousClip;
                        break;
                    }
                case NodeSpanType.FixedList: {
                        // Fixed columns are drawn right to left, and the header index serves as
                        // the span index.
                        for (j = gridHeader.FixedColumnHeaders.Count - 1; j >= 0; j--) {
                            currentColumn = gridHeader.FixedColumnHeaders[j];
                            if (currentColumn != null) {
                                recSpan.X = gridHeader.FixedColumnHeaders[j].Left;
                                recSpan.Y = node.Bound.Y;
                                recSpan.Height = node.Bound.Height;
                                recSpan.Width = gridHeader.FixedColumnHeaders[j].Width;
                                DrawListNodeField(e, node, currentColumn, true, j, j, 0, recSpan, drawSelected);
                            }
                        }
                        break;
                    }
                case NodeSpanType.Footer: {
                        currentColumn = gridHeader.IndexColumnHeader;

                        recSpan.X = gridHeader.IndexColumnHeader.Left;
                        recSpan.Y = node.Bound.Y;
                        recSpan.Height = node.Bound.Height;
                        recSpan.Width = gridHeader.IndexColumnHeader.Width;
                        // Footer rows get an index cell with a border but no number.
                        DrawIndexNodeField(e, "", recSpan, drawSelected);
                        break;
                    }
                case NodeSpanType.Index: {
                        currentColumn = gridHeader.IndexColumnHeader;
                        if (currentColumn == null) {
                            return;
                        }
                        if (currentColumn.Fields.Count == 0) {
                            return;
                        }
                        recSpan.X = gridHeader.IndexColumnHeader.Left;
                        recSpan.Y = node.Bound.Y;
                        recSpan.Height = node.Bound.Height;
                        recSpan.Width = gridHeader.IndexColumnHeader.Width;
                        // Row numbers count from 1 across the whole list. With the top index at
                        // 10, the third visible row (nodeIndex 2) shows 13.
                        DrawIndexNodeField(e, Convert.ToString(topMostVisibleNodeIndex + nodeIndex + 1), recSpan, drawSelected);
                        break;
                    }
                case NodeSpanType.Tree: {
                        currentColumn = gridHeader.TreeColumnHeader;
                        if (currentColumn == null) {
                            return;
                        }
                        if (currentColumn.Fields.Count == 0) {
                            return;
                        }
                        previousClip = e.Graphics.Clip;
                        // The tree clip is the column's width plus one pixel, so its right edge
                        // line stays inside the clip.
                        e.Graphics.Clip = new Region(new Rectangle(gridHeader.TreeColumnHeader.Left, 0, gridHeader.TreeColumnHeader.Width + 1, this.Height));
                        recSpan.X = gridHeader.TreeColumnHeader.Left;
                        recSpan.Y = node.Bound.Y;
                        recSpan.Height = node.Bound.Height;
                        recSpan.Width = gridHeader.TreeColumnHeader.Width;
                        DrawTreeNode(e, node, recSpan, drawSelected);
                        e.Graphics.Clip = previousClip;
                        break;
                    }
            }
        }
        /// <summary>
        /// For the tree style, when grid lines are on, the rectangle runs from recBound.X to one
        /// pixel short of the control's right edge. The list and index styles outline recBound
        /// exactly.
        /// </summary>
        private void DrawGridLine(PaintEventArgs e, NodeSpanType viewStyle, RectangleF recBound) {
            RectangleF gridLine = new RectangleF();
            if (viewStyle == NodeSpanType.Tree) {
                if (showGridLine) {
                    gridLine.X = recBound.X;
                    gridLine.Y = recBound.Y;
                    gridLine.Height = recBound.Height;
                    gridLine.Width = this.Width - gridLine.X - 1;
                    e.Graphics.DrawRectangle(new Pen(this.GridLineColor), gridLine.X, gridLine.Y, gridLine.Width, gridLine.Height);
                }
            }
            if (viewStyle == NodeSpanType.DynamicList || viewStyle == NodeSpanType.FixedList || viewStyle == NodeSpanType.Index) {
                e.Graphics.DrawRectangle(new Pen(this.GridLineColor), recBound.X, recBound.Y, recBound.Width, recBound.Height);
            }
        }
        private void DrawIndexNodeField(PaintEventArgs e, string nodeIndex, RectangleF recSpan, bool drawSelected) {
            RectangleF recIndex = new RectangleF();
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            // The cell border is drawn only in the plain pass.
            if (!drawSelected) {
                e.Graphics.DrawRectangle(new Pen(GridLineColor, 1), recSpan.X, recSpan.Y, recSpan.Width, recSpan.Height);
            }
            recIndex.X = recSpan.X;
            // The text is lowered by half the gap between its measured height and the row height,
            // plus 1.2. With text 14 high and rows 20 high, that is 3 + 1.2 = 4.2 pixels.
            recIndex.Y = recSpan.Y + (float)(System.Math.Abs(Fundamental.MeasureTextHeight(nodeIndex.ToString(), graphics, Font) - this.nodeHeight) / 2D) + 1.2F;
            recIndex.Height = recSpan.Height;
            recIndex.Width = recSpan.Width;
            format.Alignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(nodeIndex.ToString(), Font, new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), recIndex, format);
        }
        /// <summary>
        /// Draws a tree cell in this order: the text, the leading lines, the expand/collapse glyph
        /// and the icon. The cell border is drawn only with fullRowSelect and only in the plain
        /// pass.
        /// </summary>
        private void DrawTreeNode(PaintEventArgs e, Node node, RectangleF recNodeSpan, bool drawSelected) {
            if (!drawSelected) {
                if (fullRowSelect) {
                    e.Graphics.DrawRectangle(new Pen(GridLineColor, 1), recNodeSpan.X, recNodeSpan.Y, recNodeSpan.Width, recNodeSpan.Height);
                }
            }
            DrawTreeNodeContent(e, node, recNodeSpan);
            DrawTreeNodeLeadingLine(e, node, recNodeSpan);
            DrawTreeNodeExpandCollapseIndicator(e, node, recNodeSpan);
            DrawTreeNodeIcon(e, node, recNodeSpan);
        }
        private void DrawTreeNodeContent(PaintEventArgs e, Node node, RectangleF recNodeSpan) {
            RectangleF nodeContentRF = new RectangleF();
            // Room for an icon is left only when both image indexes are set and the image list is
            // not empty.
            if ((node.CollapsedImageIndex >= 0) && (node.ExpandedImageIndex >= 0) && (imageList.Images.Count > 0)) {
                // The text starts 5 pixels in, plus one indent per level, plus the icon width.
                // With Level 2, indent 16 and 16-pixel images, X is the span's left + 53 and the
                // width is the span's width − 52.
                nodeContentRF.X = recNodeSpan.X + 5 + imageList.ImageSize.Width + (node.Level * this.nodeIndent);
                nodeContentRF.Width = recNodeSpan.Width - (node.Level * this.nodeIndent) - imageList.ImageSize.Width - 4;
            } else {
                nodeContentRF.X = recNodeSpan.X + 5 + (node.Level * this.nodeIndent);
                nodeContentRF.Width = recNodeSpan.Width - (node.Level * this.nodeIndent) - 4;
            }
            // The text is moved down by half the gap between its measured height and the row
            // height. The height shrinks by the same amount, so the bottom stays at the row's
            // bottom.
            nodeContentRF.Y = recNodeSpan.Y + (float)(System.Math.Abs(Fundamental.MeasureTextHeight(node.Text, e.Graphics, Font) - this.nodeHeight) / 2D);
            nodeContentRF.Height = recNodeSpan.Height - (float)(System.Math.Abs(Fundamental.MeasureTextHeight(node.Text, e.Graphics, Font) - this.nodeHeight) / 2D);
            // Text is skipped when deep indentation leaves no width for it.
            if (nodeContentRF.Width > 0) {
                Fundamental.DrawString(nodeContentRF, node.Text, StringAlignment.Near, StringAlignment.Near, false, Font, node.FontColor, e);
            }
        }
        private void DrawTreeNodeExpandCollapseIndicator(PaintEventArgs e, Node node, RectangleF recNodeSpan) {
            RectangleF expandCollapseIndicatorRF = new RectangleF();
            // A glyph is drawn only for nodes with children, and only when the tree header has
            // fields.
            if (node.Nodes.Count > 0 && gridHeader.TreeColumnHeader.Fields.Count>0) {
                // The glyph sits one indent to the left of the text's indent. A Level 1 node gets
                // its glyph 4 pixels from the column's left edge.
                expandCollapseIndicatorRF.X = recNodeSpan.X + (node.Level - 1) * this.NodeIndent + 4;
                // The glyph is centred vertically: (NodeHeight − DEFAULT_NODEINDICATOR_SIZE) / 2
                // below the row top.
                expandCollapseIndicatorRF.Y = recNodeSpan.Y + System.Math.Abs((int)(((this.NodeHeight - DEFAULT_NODEINDICATOR_SIZE) / 2)));
                expandCollapseIndicatorRF.Height = DEFAULT_NODEINDICATOR_SIZE;
                expandCollapseIndicatorRF.Width = DEFAULT_NODEINDICATOR_SIZE;
                if (Application.RenderWithVisualStyles) {
                    // One VisualStyleRenderer is created on first use and reused, switching
                    // between the Opened and Closed glyphs through SetParameters.
                    if (visualStyleRenderer == null) {
                        visualStyleRenderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Closed);
                    }
                    if (node.Expanded) {
                        visualStyleRenderer.SetParameters(VisualStyleElement.TreeView.Glyph.Opened);
                        visualStyleRenderer.DrawBackground(e.Graphics, System.Drawing.Rectangle.Round(expandCollapseIndicatorRF));
                    } else {
                        visualStyleRenderer.SetParameters(VisualStyleElement.TreeView.Glyph.Closed);
                        visualStyleRenderer.DrawBackground(e.Graphics, System.Drawing.Rectangle.Round(expandCollapseIndicatorRF));
                    }
                } else {
                    // Without visual styles, the expanded and collapsed bitmaps from Fundamental
                    // are drawn instead.
                    if (node.Expanded) {
                        e.Graphics.DrawImage(Fundamental.imageNodeExpanded, expandCollapseIndicatorRF);
                    } else {
                        e.Graphics.DrawImage(Fundamental.imageNodeCollapsed, expandCollapseIndicatorRF);
                    }
                }
            }
        }
        private void DrawTreeNodeIcon(PaintEventArgs e, Node node, RectangleF recNodeSpan) {
            RectangleF nodeIconRF = new RectangleF();
            // Icons are drawn only when both the collapsed and expanded image indexes are set.
            // That holds even for leaf rows, which then use ChildImageIndex.
            if ((node.CollapsedImageIndex >= 0) && (node.ExpandedImageIndex >= 0) && (imageList.Images.Count > 0)) {
                // The icon's x adds the glyph offset, the glyph size, the gap between the row
                // height and the image width, and further fixed pixel offsets. It is centred
                // vertically in the row.
                nodeIconRF.X = recNodeSpan.X + (node.Level - 1) * this.NodeIndent + DEFAULT_NODEINDICATOR_SIZE + 4 + (int)(this.nodeHeight - imageList.ImageSize.Width) + 2;
                nodeIconRF.Y = recNodeSpan.Y + (int)(((recNodeSpan.Height) - (imageList.ImageSize.Height)) / 2);
                System.Drawing.Size imgSize = imageList.ImageSize;
                nodeIconRF.Width = imgSize.Width;
                nodeIconRF.Height = imageList.ImageSize.Height;
                // An expanded parent shows ExpandedImageIndex, a collapsed parent
                // CollapsedImageIndex, and a row with no children ChildImageIndex.
                if (node.Expanded && node.Nodes.Count > 0) {
                    e.Graphics.DrawImage(imageList.Images[node.ExpandedImageIndex], nodeIconRF);
                } else {
                    if (node.Nodes.Count > 0) {
                        e.Graphics.DrawImage(imageList.Images[node.CollapsedImageIndex], nodeIconRF);
                    } else {
                        e.Graphics.DrawImage(imageList.Images[node.ChildImageIndex], nodeIconRF);
                    }
                }
            }
        }
        #endregion
    }
}
