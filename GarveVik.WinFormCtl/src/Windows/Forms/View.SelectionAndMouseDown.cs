/*
 * Lays out the row rectangles for the scrolling body and the footer rows, and turns a mouse-down
 * position into a selected row and cell. It also raises the selection and check events, moves the
 * selected cell left or right with horizontal scrolling of the dynamic columns, and picks the
 * editor for a cell. The mouse path is DoMouseDownSetSelectedHorizontalContent, which tries the
 * index, tree, fixed and dynamic column regions in that order. Each region handler validates the
 * change, calls EndEditNodeField, updates the row selection with SetSelectedNewNode and then the
 * cell with SetSelectedNewNodeField. The selected span, header and field indexes and the span type
 * are shared by all these methods and are read again by DoMouseDownBeginEditContent,
 * DoMouseDownScrollSelectedContentIntoView and ShowNodeFieldControl.
 */
#region "Using directives"
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using GarveVik.WinFormCtl.Shared;
using System.Runtime.CompilerServices;
#endregion
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View
        : InnerControlBase
    {
        /// <summary>
        /// Index counts rows upward from the bottom edge, so Index 1 is the lowest footer row. With
        /// Height 200, nodeHeight 20, Index 1 and a FixedSingle border, Y becomes 200 - 20 - 2 =
        /// 178. Each footer row spans the full summed width of the tree column fields.
        /// </summary>
        private void SetFooterNodesBound(Node node, int Index, float TotalFieldWidth)
        {
            node.Bound.X = 0;
            // The inset subtracted from the bottom differs by border style (3, 2 or 1). A border
            // style outside these three cases leaves Y as it was.
            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    node.Bound.Y = this.Height - (Index * nodeHeight) - 3;
                    break;
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    node.Bound.Y = this.Height - (Index * nodeHeight) - 2;
                    break;
                case System.Windows.Forms.BorderStyle.None:
                    node.Bound.Y = this.Height - (Index * nodeHeight) - 1;
                    break;
            }
            node.Bound.Height = nodeHeight;
            node.Bound.Width = TotalFieldWidth;
        }

        /// <summary>
        /// Footer rows are laid out only when the footer is shown, a grid header exists and there
        /// is at least one footer node. Otherwise the existing bounds stay untouched.
        /// </summary>
        private void SetFooterNodesBounds()
        {
            if (!showFooter)
            {
                return;
            }
            if (gridHeader == null)
            {
                return;
            }
            if (footerNodes.Count == 0)
            {
                return;
            }
            float TotalFieldWidth = 0;
            TotalFieldWidth = gridHeader.TreeColumnHeader.Fields.TotalFieldWidth();
            // Passing Count - NodeIndex puts the first footer node highest. With 3 nodes, node 0
            // gets Index 3 and sits three rows above the bottom, while node 2 gets Index 1 and
            // takes the bottom row.
            for (int NodeIndex = 0; NodeIndex < footerNodes.Count; NodeIndex++)
            {
                // The first null entry ends the layout, so any nodes after it keep their old
                // bounds.
                if (footerNodes[NodeIndex] == null)
                {
                    break;
                }
                SetFooterNodesBound(footerNodes[NodeIndex], footerNodes.Count - NodeIndex, TotalFieldWidth);
            }
        }

        /// <summary>
        /// Gives the open editor a new width after its field was resized; the editors that are not
        /// shown keep theirs until they are placed again.
        /// </summary>
        internal void SetNodeFieldControlWidth(int width)
        {
            // The four editor controls are gathered so they can be handled in one loop. Controls
            // that are null or hidden are skipped.
            Control[] nodeFieldControls = { nodeFieldButton, nodeFieldComboBox, nodeFieldDTPicker, nodeFieldGridTextBox };
            foreach (Control nodeFieldControl in nodeFieldControls)
            {
                if (nodeFieldControl != null && nodeFieldControl.Visible)
                {
                    nodeFieldControl.Width = width;
                }
            }
        }

        /// <summary>
        /// After nodesAll was sorted, the previous and next links are rebuilt from its new order,
        /// as the NodeSorted handler does.
        /// </summary>
        internal void SetPreviousNextNode()
        {
            // The sort handler is called directly, with this control as sender and empty
            // arguments.
            View_NodesAll_NodeSorted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Body rows stack downward from the top by list position. For example, Index 2 with
        /// nodeHeight 20 gives Y = 40.
        /// </summary>
        private void SetNodesBound(Node node, int Index, float TotalFieldWidth)
        {
            node.Bound.X = 0;
            node.Bound.Y = Index * nodeHeight;
            node.Bound.Height = nodeHeight;
            node.Bound.Width = TotalFieldWidth;
        }

        /// <summary>
        /// This recomputes how many rows fit in the current height. If fewer rows are visible than
        /// fit, the top index is pulled back so the empty space fills. Example: 10 rows fit and 6
        /// are visible, so c = 3. A top index of 5 becomes 2, while a top index of 2, being below
        /// c, is set to 0 instead of going negative. The new value is assigned through the property
        /// rather than the field.
        /// </summary>
        private void SetTopMostVisibleNode()
        {
            visibleNodeCount = GetVisibleNodeCount(this.Height);
            if (visibleNodes.Count < visibleNodeCount)
            {
                int c = visibleNodeCount - visibleNodes.Count - 1;
                if (topMostVisibleNodeIndex < c)
                {
                    TopMostVisibleNodeIndex = 0;
                }
                else
                {
                    TopMostVisibleNodeIndex -= c;
                }
            }
        }

        /// <summary>
        /// Nothing is laid out without a top-most visible node or a grid header. Each visible node
        /// is placed at its list position with the tree column's total field width.
        /// </summary>
        private void SetVisibleNodesBounds()
        {
            float TotalFieldWidth = 0;
            if (topMostVisibleNode == null)
            {
                return;
            }
            if (gridHeader == null)
            {
                return;
            }
            TotalFieldWidth = gridHeader.TreeColumnHeader.Fields.TotalFieldWidth();
            for (int NodeIndex = 0; NodeIndex < visibleNodes.Count; NodeIndex++)
            {
                SetNodesBound(visibleNodes[NodeIndex], NodeIndex, TotalFieldWidth);
            }
        }
        /// <summary>
        /// The clicked row is the node selectedNodeOffset rows below the top-most visible node. A
        /// plain click selects it alone after clearing drag selections, but only when it differs
        /// from selectedNode. A Ctrl click toggles it. A Shift click extends a range from
        /// multiSelectedFirstNode. The click's row offset is always recorded at the end.
        /// </summary>
        private void SetSelectedNewNode(MouseEventArgs e)
        {
            Node nextVisibleNode = GetNextVisibleNode(topMostVisibleNode, selectedNodeOffset);
            // A plain click on the node that is already selected changes nothing.
            if (!controlKeyPressed && !shiftKeyPressed && selectedNode != nextVisibleNode)
            {
                ResetMouseDragSelectedNodes();
                nextVisibleNode.selected = true;
                DoNodeSelectedChanged(nextVisibleNode);
            }
            if (controlKeyPressed && !shiftKeyPressed)
            {
                // Whether the row counts as selected is judged by its membership in selectedNodes.
                // The toggle inverts that membership.
                if (selectedNodes.Contains(nextVisibleNode))
                {
                    nextVisibleNode.selected = false;
                    DoNodeSelectedChanged(nextVisibleNode);
                }
                else
                {
                    nextVisibleNode.selected = true;
                    DoNodeSelectedChanged(nextVisibleNode);
                }
            }
            if (shiftKeyPressed)
            {
                // This is the row offset under the pointer. For example, e.Y 65 with nodeHeight 20
                // gives 3. Comparing it with the previous click's offset decides whether the range
                // grows downward or upward. An equal offset takes the upward branch.
                int offset = (int)(e.Y / nodeHeight);
                if (offset > mouseDownNodeOffset)
                {
                    Node tmpNode = GetNextVisibleNode(topMostVisibleNode, offset);
                    if (multiSelectedFirstNode != tmpNode)
                    {
                        nextVisibleNode = multiSelectedFirstNode;
                        // The downward walk starts at the anchor, which is itself selected. The
                        // loop stops right after it selects tmpNode, detected when the previous
                        // node of the next step is tmpNode, or when the visible rows run out.
                        while (nextVisibleNode != null)
                        {
                            nextVisibleNode.selected = true;
                            DoNodeSelectedChanged(nextVisibleNode);
                            nextVisibleNode = GetNextVisibleNode(nextVisibleNode, 1);
                            if (nextVisibleNode == null)
                            {
                                break;
                            }
                            if (GetPreviousVisibleNode(nextVisibleNode, 1) == tmpNode)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Node tmpNode = GetNextVisibleNode(topMostVisibleNode, offset);
                    if (multiSelectedFirstNode != tmpNode)
                    {
                        // The upward walk starts one row above the anchor, so this branch does not
                        // select the anchor again. It stops once the node just selected is
                        // tmpNode, or when there are no more rows above.
                        Node prevVisibleNode = GetPreviousVisibleNode(multiSelectedFirstNode, 1);
                        while (prevVisibleNode != null)
                        {
                            prevVisibleNode.selected = true;
                            DoNodeSelectedChanged(prevVisibleNode);
                            prevVisibleNode = GetPreviousVisibleNode(prevVisibleNode, 1);
                            if (prevVisibleNode == null)
                            {
                                break;
                            }
                            if (prevVisibleNode != null)
                            {
                                if (GetNextVisibleNode(prevVisibleNode, 1) == tmpNode)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Stored for the next Shift click's direction test. The mouseDownNode field is also
            // read by the tree region's hit test.
            mouseDownNodeOffset = (int)(e.Y / nodeHeight);
            mouseDownNode = GetNextVisibleNode(topMostVisibleNode, mouseDownNodeOffset);
        }
        /// <summary>
        /// The previous cell coordinates are saved before the new ones are written, so a change can
        /// be detected and reported. The combo box's remembered index is reset to -1 on every call,
        /// even when the cell stays the same.
        /// </summary>
        private void SetSelectedNewNodeField(int columnHeaderIndex, int columnHeaderFieldIndex, int nodeSpanIndex, NodeSpanType nodeSpanType)
        {
            int lastNodeSpanIndex = selectedNodeSpanIndex;
            NodeSpanType lastNodeSpanType = selectedNodeSpanType;
            int lastColumnHeaderIndex = selectedColumnHeaderIndex;
            int lastColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            selectedNodeSpanIndex = nodeSpanIndex;
            selectedNodeSpanType = nodeSpanType;
            selectedColumnHeaderIndex = columnHeaderIndex;
            selectedColumnHeaderFieldIndex = columnHeaderFieldIndex;
            previousNodeFieldComboBoxSelectedIndex = -1;
            // SelectedNodeFieldChanged is raised only when some coordinate actually changed, a
            // handler is attached and a row is selected.
            if (lastNodeSpanIndex != selectedNodeSpanIndex
                || lastColumnHeaderIndex != selectedColumnHeaderIndex
                || lastColumnHeaderFieldIndex != selectedColumnHeaderFieldIndex
                || lastNodeSpanType != selectedNodeSpanType)
            {
                if (SelectedNodeFieldChanged != null && selectedNode != null)
                {
                    // Case 1: both the old and new span indexes fall within the row's spans. The
                    // args carry the previous and the new field objects, but only for the list
                    // span types. For Index and Tree only the span type is sent. For example,
                    // moving from span 1 field 0 to span 2 field 3 reports Spans[1][0] as the
                    // previous field.
                    if (selectedNodeSpanIndex < selectedNode.Spans.Count
                        && selectedNodeSpanIndex >= 0
                        && lastNodeSpanIndex < selectedNode.Spans.Count
                        && lastNodeSpanIndex >= 0)
                    {
                        ViewEventArgs args = new ViewEventArgs(selectedNode);
                        args.nodeSpanType = selectedNodeSpanType;
                        if (lastNodeSpanType == NodeSpanType.DynamicList || lastNodeSpanType == NodeSpanType.FixedList)
                        {
                            args.previouslySelectedNodeField = selectedNode.Spans[lastNodeSpanIndex][lastColumnHeaderFieldIndex];
                        }
                        if (selectedNodeSpanType == NodeSpanType.DynamicList || selectedNodeSpanType == NodeSpanType.FixedList)
                        {
                            args.nodeField = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
                            args.nodeFieldIndex = selectedColumnHeaderFieldIndex;
                            selectedNodeField = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
                        }
                        SelectedNodeFieldChanged(this, args);
                    }
                    // Case 2: the new span is in range but the old one was not, for example the
                    // first selection in the row. Only the new field is reported. This cannot
                    // overlap case 1, because it requires the old index to be out of range.
                    if (selectedNodeSpanIndex < selectedNode.Spans.Count && selectedNodeSpanIndex >= 0)
                    {
                        if (lastNodeSpanIndex >= selectedNode.Spans.Count || lastNodeSpanIndex < 0)
                        {
                            ViewEventArgs args = new ViewEventArgs(selectedNode);
                            args.nodeSpanType = selectedNodeSpanType;
                            if (selectedNodeSpanType == NodeSpanType.DynamicList || selectedNodeSpanType == NodeSpanType.FixedList)
                            {
                                args.nodeField = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
                                args.nodeFieldIndex = selectedColumnHeaderFieldIndex;
                                selectedNodeField = selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex];
                            }
                            SelectedNodeFieldChanged(this, args);
                        }
                    }
                    // Case 3: a negative new span index reports only the span type. A new index at
                    // or beyond the span count raises nothing.
                    if (selectedNodeSpanIndex < 0)
                    {
                        ViewEventArgs args = new ViewEventArgs(selectedNode);
                        args.nodeSpanType = selectedNodeSpanType;
                        SelectedNodeFieldChanged(this, args);
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when a row and a valid cell are selected, and only for cells in the dynamic
        /// columns. It toggles a Boolean check box when the click lands on it, then optionally
        /// opens the editor for other data types.
        /// </summary>
        private void DoMouseDownBeginEditContent()
        {
            if (selectedNode == null)
            {
                return;
            }
            if (selectedNodeSpanIndex < 0)
            {
                return;
            }
            if (selectedColumnHeaderFieldIndex < 0)
            {
                return;
            }
            if (selectedNodeSpanType == NodeSpanType.DynamicList)
            {
                // All of these must hold: the column field is Boolean and writable, the cell is
                // writable, and mouseDownX falls on the check box. With field width W and check
                // box width C, the hit span starts (W - C) / 2 past the field's left edge and is C
                // wide, so it is centred in the field.
                if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Boolean && !gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].ReadOnly && mouseDownX >= gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex) + (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width - Fundamental.DEFAULT_CHECKBOX_WIDTH) / 2 && mouseDownX <= gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex) + (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].Width - Fundamental.DEFAULT_CHECKBOX_WIDTH) / 2 + Fundamental.DEFAULT_CHECKBOX_WIDTH && !selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].ReadOnly)
                {
                    // A handler that sets Cancel ends the whole method. The value is not changed,
                    // and the click-edit step below is skipped too.
                    if (BeforeNodeFieldCheckedChange != null)
                    {
                        ViewCancelEventArgs ca = new ViewCancelEventArgs(selectedNode);
                        BeforeNodeFieldCheckedChange(this, ca);
                        if (ca.Cancel)
                        {
                            return;
                        }
                    }
                    // A null value, or one whose text is empty, counts as unchecked and becomes
                    // true. Any other value is cast to bool and inverted, so it must hold a bool
                    // at this point.
                    if (selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value == null || string.IsNullOrEmpty(selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value.ToString()))
                    {
                        selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value = true;
                    }
                    else
                    {
                        selectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value = !((bool)SelectedNode.Spans[selectedNodeSpanIndex][selectedColumnHeaderFieldIndex].Value);
                    }
                    // The row is repainted before NodeFieldCheckedChanged is raised, so handlers
                    // run after the new state is drawn.
                    RefreshSelectedNodeRegion();
                    if (NodeFieldCheckedChanged != null)
                    {
                        NodeFieldCheckedChanged(this, new ViewEventArgs(selectedNode));
                    }
                }
                // With click-to-edit on, non-Boolean fields open their editor. Boolean fields
                // change only through the check box hit above.
                if (clickEdit)
                {
                    if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType != ControlDataType.Boolean)
                    {
                        BeginEditNodeField();
                    }
                }
            }
        }

        /// <summary>
        /// For a dynamic cell, the right edge is Left plus the summed width of fields 0 through the
        /// selected one, the same sum the hit tests below use. If that edge reaches the control
        /// width, the field becomes the right-most visible one, the left-most is recomputed from
        /// it, and ScrollRight is raised.
        /// </summary>
        private void DoMouseDownScrollSelectedContentIntoView(MouseEventArgs e)
        {
            if (selectedNodeSpanType == NodeSpanType.DynamicList)
            {
                if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldWidth(0, selectedColumnHeaderFieldIndex) >= this.Width)
                {
                    gridHeader.RightMostVisibleDynamicColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
                    gridHeader.RightMostVisibleDynamicColumnHeaderIndex = selectedColumnHeaderIndex;
                    gridHeader.SetLeftMostVisibleDynamicListColumnIndex();
                    if (ScrollRight != null)
                    {
                        ScrollRight(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // Otherwise, if the field's left edge lies under the index, tree and fixed
                    // area, it becomes the left-most visible field and ScrollLeft is raised. Only
                    // one horizontal direction is handled per click.
                    if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(selectedColumnHeaderFieldIndex) < gridHeader.GetIndexTreeFixedAreaActualWidth())
                    {
                        gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
                        gridHeader.LeftMostVisibleDynamicColumnHeaderIndex = selectedColumnHeaderIndex;
                        gridHeader.SetRightMostVisibleDynamicListColumnIndex();
                        if (ScrollLeft != null)
                        {
                            ScrollLeft(this, EventArgs.Empty);
                        }
                    }
                }
            }
            // The footer rows are taken off the usable height. With Height 200, nodeHeight 20 and
            // 2 footer rows, the limit is 160, so a selected row at visible index 7 (bottom edge
            // 160) triggers ScrollDown. Clicks inside the footer never scroll.
            if (nodeHeight * (GetVisibleNodeIndex(selectedNode) + 1) >= this.Height - (showFooter ? footerNodes.Count * nodeHeight : 0))
            {
                if (e.Y < this.Height - (showFooter ? footerNodes.Count * nodeHeight : 0))
                {
                    if (ScrollDown != null)
                    {
                        ScrollDown(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The regions are tried in a fixed order, and the first handler that returns true ends the
        /// search. Without a grid header nothing is tried and false is returned.
        /// </summary>
        private bool DoMouseDownSetSelectedHorizontalContent(MouseEventArgs e)
        {
            bool isHandled = false;
            if (gridHeader != null)
            {
                if (!isHandled)
                {
                    if (DoMouseDownSetSelectedHorizontalContentIndexRegion(e))
                    {
                        isHandled = true;
                    }
                }
                if (!isHandled)
                {
                    if (DoMouseDownSetSelectedHorizontalContentTreeRegion(e))
                    {
                        isHandled = true;
                    }
                }
                if (!isHandled)
                {
                    if (DoMouseDownSetSelectedHorizontalContentFixedRegion(e))
                    {
                        isHandled = true;
                    }
                }
                if (!isHandled)
                {
                    if (DoMouseDownSetSelectedHorizontalContentDynamicRegion(e))
                    {
                        isHandled = true;
                    }
                }
            }
            return isHandled;
        }

        /// <summary>
        /// Headers and fields are scanned from last to first, and the first hit is taken. The node
        /// span index puts all fixed spans first. For example, with 2 fixed headers, dynamic header
        /// 1 maps to span 3.
        /// </summary>
        private bool DoMouseDownSetSelectedHorizontalContentDynamicRegion(MouseEventArgs e)
        {
            int tmpSelectedColumnHeaderIndex = selectedColumnHeaderIndex;
            int tmpSelectedNodeSpanIndex = selectedNodeSpanIndex;
            int tmpSelectedColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            NodeSpanType tmpSelectedNodeSpanType = selectedNodeSpanType;
            for (int DynamicColumnHeaderIndex = gridHeader.DynamicColumnHeaders.Count - 1; DynamicColumnHeaderIndex >= 0; DynamicColumnHeaderIndex--)
            {
                if (e.X >= gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Left && e.X < gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Fields.TotalFieldWidth())
                {
                    tmpSelectedColumnHeaderIndex = DynamicColumnHeaderIndex;
                    tmpSelectedNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + DynamicColumnHeaderIndex;
                    tmpSelectedNodeSpanType = NodeSpanType.DynamicList;
                    for (int DynamicColumnHeaderFieldIndex = gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Fields.Count - 1; DynamicColumnHeaderFieldIndex >= 0; DynamicColumnHeaderFieldIndex--)
                    {
                        // Field i covers [Left + width of fields before i, Left + width through
                        // i), with the sums truncated to int. For example, Left 100 with widths 50
                        // and 30 gives field 0 as 100..149 and field 1 as 150..179.
                        if (gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Left + (int)gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Fields.FieldWidth(0, DynamicColumnHeaderFieldIndex - 1) <= e.X && gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Left + (int)gridHeader.DynamicColumnHeaders[DynamicColumnHeaderIndex].Fields.FieldWidth(0, DynamicColumnHeaderFieldIndex) > e.X)
                        {
                            tmpSelectedColumnHeaderFieldIndex = DynamicColumnHeaderFieldIndex;
                            // The order matters. The editor on the old cell closes first, the row
                            // selection is updated next, and the cell change is reported last. A
                            // vetoed change returns false at once without trying other fields.
                            if (ValidateBeforeSelectedNodeFieldIndexChange(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanType))
                            {
                                EndEditNodeField();
                                SetSelectedNewNode(e);
                                SetSelectedNewNodeField(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanIndex, tmpSelectedNodeSpanType);
                                return true;
                            }
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fixed columns map one to one onto the leading node spans, so the span index equals the
        /// header index.
        /// </summary>
        private bool DoMouseDownSetSelectedHorizontalContentFixedRegion(MouseEventArgs e)
        {
            int tmpSelectedColumnHeaderIndex = selectedColumnHeaderIndex;
            int tmpSelectedNodeSpanIndex = selectedNodeSpanIndex;
            int tmpSelectedColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            NodeSpanType tmpSelectedNodeSpanType = selectedNodeSpanType;
            for (int FixedColumnHeaderIndex = gridHeader.FixedColumnHeaders.Count - 1; FixedColumnHeaderIndex >= 0; FixedColumnHeaderIndex--)
            {
                if (e.X >= gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Left && e.X < gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Left + gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Fields.TotalFieldWidth())
                {
                    tmpSelectedColumnHeaderIndex = FixedColumnHeaderIndex;
                    tmpSelectedNodeSpanIndex = FixedColumnHeaderIndex;
                    tmpSelectedNodeSpanType = NodeSpanType.FixedList;
                    for (int FixedColumnHeaderFieldIndex = gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Fields.Count - 1; FixedColumnHeaderFieldIndex >= 0; FixedColumnHeaderFieldIndex--)
                    {
                        if (gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Left + (int)gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Fields.FieldWidth(0, FixedColumnHeaderFieldIndex - 1) <= e.X && gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Left + (int)gridHeader.FixedColumnHeaders[FixedColumnHeaderIndex].Fields.FieldWidth(0, FixedColumnHeaderFieldIndex) > e.X)
                        {
                            tmpSelectedColumnHeaderFieldIndex = FixedColumnHeaderFieldIndex;
                            if (ValidateBeforeSelectedNodeFieldIndexChange(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanType))
                            {
                                EndEditNodeField();
                                SetSelectedNewNode(e);
                                SetSelectedNewNodeField(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanIndex, tmpSelectedNodeSpanType);
                                return true;
                            }
                            // A veto returns false, so the dispatcher goes on to try the dynamic
                            // region for the same click.
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The index column always maps to span 0, field 0, type Index. It returns true for any
        /// click inside the column, even when validation vetoes the change, so later regions are
        /// not tried.
        /// </summary>
        private bool DoMouseDownSetSelectedHorizontalContentIndexRegion(MouseEventArgs e)
        {
            int tmpSelectedColumnHeaderIndex = selectedColumnHeaderIndex;
            int tmpSelectedNodeSpanIndex = selectedNodeSpanIndex;
            int tmpSelectedColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            NodeSpanType tmpSelectedNodeSpanType = selectedNodeSpanType;
            if (e.X >= gridHeader.IndexColumnHeader.Left && e.X < gridHeader.IndexColumnHeader.Left + gridHeader.IndexColumnHeader.Fields.TotalFieldWidth())
            {
                tmpSelectedColumnHeaderIndex = 0;
                tmpSelectedNodeSpanIndex = 0;
                tmpSelectedNodeSpanType = NodeSpanType.Index;
                tmpSelectedColumnHeaderFieldIndex = 0;
                if (ValidateBeforeSelectedNodeFieldIndexChange(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanType))
                {
                    EndEditNodeField();
                    SetSelectedNewNode(e);
                    SetSelectedNewNodeField(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanIndex, tmpSelectedNodeSpanType);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The check reads mouseDownNode's children before the null tests that appear further along
        /// this method.
        /// </summary>
        private bool DoMouseDownSetSelectedHorizontalContentTreeRegion(MouseEventArgs e)
        {
            int tmpSelectedColumnHeaderIndex = selectedColumnHeaderIndex;
            int tmpSelectedNodeSpanIndex = selectedNodeSpanIndex;
            int tmpSelectedColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            NodeSpanType tmpSelectedNodeSpanType = selectedNodeSpanType;
            if (gridHeader != null)
            {
                if (mouseDownNode.Nodes.Count > 0)
                {
                    // For a row with children, the indent strip at the left of the tree column is
                    // the expand/collapse target. For example, Left 30, Level 2 and nodeIndent 16
                    // give 30..61. Such a hit only sets the span type, with no validation, event
                    // or row change.
                    if (e.X >= gridHeader.TreeColumnHeader.Left && e.X < gridHeader.TreeColumnHeader.Left + (mouseDownNode != null ? mouseDownNode.Level * nodeIndent : 0))
                    {
                        selectedNodeSpanType = NodeSpanType.ExpandCollapse;
                        return true;
                    }
                }
                // A row with children has its tree cell start after the indent. A row without
                // children uses the whole tree column. As with the index column, a click inside
                // returns true even when validation vetoes it.
                if (mouseDownNode.Nodes.Count > 0 && e.X >= gridHeader.TreeColumnHeader.Left + (mouseDownNode != null ? mouseDownNode.Level * nodeIndent : 0) && e.X < gridHeader.TreeColumnHeader.Left + gridHeader.TreeColumnHeader.Fields.TotalFieldWidth() || mouseDownNode.Nodes.Count == 0 && e.X >= gridHeader.TreeColumnHeader.Left && e.X < gridHeader.TreeColumnHeader.Left + gridHeader.TreeColumnHeader.Fields.TotalFieldWidth())
                {
                    tmpSelectedColumnHeaderIndex = 0;
                    tmpSelectedNodeSpanIndex = 0;
                    tmpSelectedNodeSpanType = NodeSpanType.Tree;
                    tmpSelectedColumnHeaderFieldIndex = 0;
                    if (ValidateBeforeSelectedNodeFieldIndexChange(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanType))
                    {
                        EndEditNodeField();
                        SetSelectedNewNode(e);
                        SetSelectedNewNodeField(tmpSelectedColumnHeaderIndex, tmpSelectedColumnHeaderFieldIndex, tmpSelectedNodeSpanIndex, tmpSelectedNodeSpanType);
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Unless appending, previous drag selections are cleared first. This clearing happens even
        /// if the drag rectangle then turns out to be empty.
        /// </summary>
        private void SetMouseDragSelectedNodes(bool appendToExists)
        {
            if (!appendToExists)
            {
                ResetMouseDragSelectedNodes();
            }
            Rectangle mouseDragRegion = GetMouseDragRegion();
            if (mouseDragRegion.Width <= 0 || mouseDragRegion.Height <= 0)
            {
                return;
            }
            Rectangle nodeRegion;
            Rectangle intersectRegion;
            float indexTreeFixedAreaWidth = gridHeader.GetIndexTreeFixedAreaWidth();
            float dynamicAreaWidth = gridHeader.GetDynamicAreaWidth();
            for (int NodeIndex = 0; NodeIndex < visibleNodes.Count; NodeIndex++)
            {
                // Each visible row is tested as a band across the index, tree, fixed and dynamic
                // areas at the row's Y position.
                nodeRegion = Rectangle.FromLTRB(0, (int)visibleNodes[NodeIndex].Bound.Y, (int)(indexTreeFixedAreaWidth + dynamicAreaWidth), (int)visibleNodes[NodeIndex].Bound.Y + (int)nodeHeight);
                intersectRegion = Rectangle.Intersect(nodeRegion, mouseDragRegion);
                if (intersectRegion.Width > 0 && intersectRegion.Height > 0)
                {
                    visibleNodes[NodeIndex].selected = true;
                    DoNodeSelectedChanged(VisibleNodes[NodeIndex]);
                }
                else
                {
                    // Rows outside the drag rectangle are cleared unless Ctrl is held. A Ctrl drag
                    // therefore only adds rows.
                    if (!controlKeyPressed)
                    {
                        visibleNodes[NodeIndex].selected = false;
                        DoNodeSelectedChanged(VisibleNodes[NodeIndex]);
                    }
                }
            }
        }
        /// <summary>
        /// GetNextNodeFieldInfo computes the target cell. It returns false when there is none, and
        /// then nothing moves. After a successful move, the dynamic columns may scroll so the new
        /// cell is not hidden. The method returns true only when the selection moved.
        /// </summary>
        private bool SelectNextField()
        {
            NodeSpanType beforeNodeSpanType = selectedNodeSpanType;
            NodeSpanType newNodeSpanType = selectedNodeSpanType;
            int beforeColumnHeaderIndex = selectedColumnHeaderIndex;
            int beforeColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            int newColumnHeaderIndex = selectedColumnHeaderIndex;
            int newNodeSpanIndex = selectedNodeSpanIndex;
            int newColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            if (!GetNextNodeFieldInfo(selectedNodeSpanType, selectedColumnHeaderIndex, selectedColumnHeaderFieldIndex, ref newNodeSpanType, ref newNodeSpanIndex, ref newColumnHeaderIndex, ref newColumnHeaderFieldIndex))
            {
                return false;
            }
            if (ValidateBeforeSelectedNodeFieldIndexChange(newColumnHeaderIndex, newColumnHeaderFieldIndex, newNodeSpanType))
            {
                SetSelectedNewNodeField(newColumnHeaderIndex, newColumnHeaderFieldIndex, newNodeSpanIndex, newNodeSpanType);
                if ((beforeNodeSpanType == NodeSpanType.FixedList || beforeNodeSpanType == NodeSpanType.Tree || beforeNodeSpanType == NodeSpanType.Index)
                    && newColumnHeaderIndex >= 0 && newColumnHeaderFieldIndex >= 0)
                {
                    // Leaving the last field of the last fixed header enters the dynamic columns.
                    // Each pass steps the left-most visible field back one and raises ScrollLeft.
                    // The loop ends once the target field's left edge is no longer under the fixed
                    // area's right edge, which depends on the handlers moving the headers.
                    if (beforeNodeSpanType == NodeSpanType.FixedList && beforeColumnHeaderIndex == gridHeader.FixedColumnHeaders.Count - 1 && beforeColumnHeaderFieldIndex == gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Fields.Count - 1 && gridHeader.FixedColumnHeaders.Count > 0 && gridHeader.DynamicColumnHeaders.Count > 0)
                    {
                        do
                        {
                            SelectPreviousLeftMostVisibleField();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        } while (gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Left + gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Width > gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldLeft(newColumnHeaderFieldIndex));
                    }
                    else if (gridHeader.FixedColumnHeaders.Count == 0 && gridHeader.DynamicColumnHeaders.Count > 0)
                    {
                        // With no fixed headers, the left-most visible field steps back until the
                        // first dynamic header starts at or past the index and tree area.
                        do
                        {
                            SelectPreviousLeftMostVisibleField();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        } while (gridHeader.DynamicColumnHeaders[0].Left < gridHeader.GetIndexTreeFixedAreaWidth());
                    }
                }
                else if (beforeNodeSpanType == NodeSpanType.DynamicList)
                {
                    // Moving within the dynamic columns only ever scrolls right. A target whose
                    // right edge passes the control width becomes the right-most visible field.
                    if (gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldWidth(0, newColumnHeaderFieldIndex) > this.Width)
                    {
                        gridHeader.RightMostVisibleDynamicColumnHeaderIndex = newColumnHeaderIndex;
                        gridHeader.RightMostVisibleDynamicColumnHeaderFieldIndex = newColumnHeaderFieldIndex;
                        gridHeader.SetLeftMostVisibleDynamicListColumnIndex();
                        if (ScrollRight != null)
                        {
                            ScrollRight(this, EventArgs.Empty);
                        }
                    }
                }
                RefreshSelectedNodeRegion();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Advances the left-most visible dynamic field by one position. It moves within a header,
        /// or from a header's last field to the next header's field 0. For example, with 3 fields
        /// in header 1, (1, 2) becomes (2, 0). At the last field of the last header nothing
        /// changes.
        /// </summary>
        private void SelectNextLeftMostVisibleField()
        {
            if (gridHeader.DynamicColumnHeaders.Count > gridHeader.LeftMostVisibleDynamicColumnHeaderIndex && gridHeader.DynamicColumnHeaders[gridHeader.LeftMostVisibleDynamicColumnHeaderIndex].Fields.Count - 1 > gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex)
            {
                gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex += 1;
                gridHeader.SetRightMostVisibleDynamicListColumnIndex();
            }
            else if (gridHeader.DynamicColumnHeaders.Count - 1 > gridHeader.LeftMostVisibleDynamicColumnHeaderIndex && gridHeader.DynamicColumnHeaders[gridHeader.LeftMostVisibleDynamicColumnHeaderIndex].Fields.Count - 1 == gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex)
            {
                gridHeader.LeftMostVisibleDynamicColumnHeaderIndex += 1;
                gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = 0;
                gridHeader.SetRightMostVisibleDynamicListColumnIndex();
            }
        }

        private bool SelectPreviousField()
        {
            NodeSpanType beforeNodeSpanType = selectedNodeSpanType;
            NodeSpanType newNodeSpanType = selectedNodeSpanType;
            int newColumnHeaderIndex = selectedColumnHeaderIndex;
            int newNodeSpanIndex = selectedNodeSpanIndex;
            int newColumnHeaderFieldIndex = selectedColumnHeaderFieldIndex;
            // GetPreviousNodeFieldInfo supplies the target cell. When it finds none, nothing moves
            // and false is returned.
            if (!GetPreviousNodeFieldInfo(selectedNodeSpanType, selectedColumnHeaderIndex, selectedColumnHeaderFieldIndex, ref newNodeSpanType, ref newNodeSpanIndex, ref newColumnHeaderIndex, ref newColumnHeaderFieldIndex))
            {
                return false;
            }
            if (ValidateBeforeSelectedNodeFieldIndexChange(newColumnHeaderIndex, newColumnHeaderFieldIndex, newNodeSpanType))
            {
                SetSelectedNewNodeField(newColumnHeaderIndex, newColumnHeaderFieldIndex, newNodeSpanIndex, newNodeSpanType);
                // Scrolling is needed only when leaving a dynamic cell. The new field is compared
                // with the right edge of the nearest area to its left: the last fixed header, else
                // the tree column, else the index column, else the control's left edge at 0. A
                // field covered by that edge becomes the left-most visible field, and ScrollLeft
                // is raised.
                if (beforeNodeSpanType == NodeSpanType.DynamicList)
                {
                    if (gridHeader.FixedColumnHeaders.Count > 0)
                    {
                        if (gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Left + gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Width > gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldLeft(newColumnHeaderFieldIndex))
                        {
                            gridHeader.LeftMostVisibleDynamicColumnHeaderIndex = newColumnHeaderIndex;
                            gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = newColumnHeaderFieldIndex;
                            gridHeader.SetRightMostVisibleDynamicListColumnIndex();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        }
                    }
                    else if (gridHeader.TreeColumnHeader.Fields.Count > 0)
                    {
                        if (gridHeader.TreeColumnHeader.Left + gridHeader.TreeColumnHeader.Width > gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldLeft(newColumnHeaderFieldIndex))
                        {
                            gridHeader.LeftMostVisibleDynamicColumnHeaderIndex = newColumnHeaderIndex;
                            gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = newColumnHeaderFieldIndex;
                            gridHeader.SetRightMostVisibleDynamicListColumnIndex();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        }
                    }
                    else if (gridHeader.IndexColumnHeader.Fields.Count > 0)
                    {
                        if (gridHeader.IndexColumnHeader.Left + gridHeader.IndexColumnHeader.Width > gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldLeft(newColumnHeaderFieldIndex))
                        {
                            gridHeader.LeftMostVisibleDynamicColumnHeaderIndex = newColumnHeaderIndex;
                            gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = newColumnHeaderFieldIndex;
                            gridHeader.SetRightMostVisibleDynamicListColumnIndex();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        if (gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Left + gridHeader.DynamicColumnHeaders[newColumnHeaderIndex].Fields.FieldLeft(newColumnHeaderFieldIndex) < 0)
                        {
                            gridHeader.LeftMostVisibleDynamicColumnHeaderIndex = newColumnHeaderIndex;
                            gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = newColumnHeaderFieldIndex;
                            gridHeader.SetRightMostVisibleDynamicListColumnIndex();
                            if (ScrollLeft != null)
                            {
                                ScrollLeft(this, EventArgs.Empty);
                            }
                        }
                    }
                }
                RefreshSelectedNodeRegion();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Steps the left-most visible dynamic field back by one position. From field 0 of a later
        /// header it moves to the previous header's last field. For example, (2, 0) with 4 fields
        /// in header 1 becomes (1, 3). At (0, 0) nothing changes.
        /// </summary>
        private void SelectPreviousLeftMostVisibleField()
        {
            if (gridHeader.LeftMostVisibleDynamicColumnHeaderIndex > 0 && gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex == 0)
            {
                gridHeader.LeftMostVisibleDynamicColumnHeaderIndex -= 1;
                gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex = gridHeader.DynamicColumnHeaders[gridHeader.LeftMostVisibleDynamicColumnHeaderIndex].Fields.Count - 1;
                gridHeader.SetRightMostVisibleDynamicListColumnIndex();
            }
            else if (gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex > 0)
            {
                gridHeader.LeftMostVisibleDynamicColumnHeaderFieldIndex -= 1;
                gridHeader.SetRightMostVisibleDynamicListColumnIndex();
            }
        }

        /// <summary>
        /// Chooses the editor for the selected dynamic cell from the column field's data type and
        /// bound control type. Each branch needs a different bound control type, so at most one
        /// editor method runs. Boolean fields never get the combo box.
        /// </summary>
        private void ShowNodeFieldControl()
        {
            if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType != ControlDataType.Boolean)
            {
                if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.ComboBox)
                {
                    ShowNodeFieldControlBindedControlTypeComboBox();
                }
            }
            if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Date && gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.DateTimePicker)
            {
                ShowNodeFieldControlBindedControlTypeDateTimePicker();
            }
            if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Object || gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Text || gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].DataType == ControlDataType.Unspecified)
            {
                if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.Button)
                {
                    ShowNodeFieldControlBindedControlTypeButton();
                }
            }
            // The text box editors are chosen by bound control type alone, whatever the field's
            // data type.
            if (gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.DropButtonTextBox || gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.NumericTextBox || gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[selectedColumnHeaderFieldIndex].BindedControlType == BindedControlType.TextBox)
            {
                ShowNodeFieldControlBindedControlTypeTextBox();
            }
        }

    }
}
