/*
 * Fills the background of one span of a node's row before its content is drawn. FillNodesBackColor
 * picks the area from the span type and passes a span rectangle to the list, index or tree filler.
 * Each filler handles four cases: plain drawing (drawSelected false), a selected node while the
 * control is active, a selected node while inactive with the selection shown, and a selected node
 * while inactive with hideSelection set. Selection tints are the node's BackColor at alpha 127, 64
 * or 63, and they are skipped when that colour is the system Window colour. FillMouseDragRegion
 * separately paints the drag rectangle when multiSelect is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View
    {
        #region 填充背景
        /// <summary>
        /// Returns without painting when there is no gridHeader. With drawSelected true, only
        /// selected nodes get any fill from the fillers; with it false, nodes get their plain
        /// BackColor.
        /// </summary>
        private void FillNodesBackColor(PaintEventArgs e, Node node, NodeSpanType viewStyle, bool drawSelected)
        {
            if (gridHeader == null)
            {
                return;
            }
            ColumnHeader columnHeader;
            RectangleF recSpan = new RectangleF();
            int i, j;
            switch (viewStyle)
            {
                #region 右侧列表
                case NodeSpanType.DynamicList:
                    // Only dynamic columns in the visible index range are filled, from right to
                    // left. The span X is the fixed area width plus the column's left plus the
                    // scroll offset, for example 200 + 150 + (-40) = 310.
                    for (i = gridHeader.RightMostVisibleDynamicColumnHeaderIndex;
                        i >= gridHeader.LeftMostVisibleDynamicColumnHeaderIndex;
                        i--)
                    {
                        columnHeader = gridHeader.DynamicColumnHeaders[i];
                        if (columnHeader == null)
                        {
                            continue;
                        }
                        recSpan.X = gridHeader.GetIndexTreeFixedAreaWidth() +
                            gridHeader.GetDynamicColumnHeaderLeft(i) +
                            gridHeader.dynamicColumnHeadersHorizontalOffset;
                        recSpan.Y = node.Bound.Y;
                        recSpan.Height = node.Bound.Height;
                        // The dynamic span width is the sum of the column's field widths.
                        recSpan.Width = gridHeader.DynamicColumnHeaders[i].Fields.TotalFieldWidth();
                        //绘制可见节点背景
                        FillListNodeFieldBackColor(e, node, columnHeader,
                            false, i, 0, recSpan, drawSelected);
                    }
                    break;
                #endregion
                #region 左侧列表
                case NodeSpanType.FixedList:
                    // Every fixed column is filled, from last to first, and its span width comes
                    // from the header's Width.
                    for (j = gridHeader.FixedColumnHeaders.Count - 1; j >= 0; j--)
                    {
                        columnHeader = gridHeader.FixedColumnHeaders[j];
                        if (columnHeader == null)
                        {
                            continue;
                        }
                        recSpan.X = gridHeader.FixedColumnHeaders[j].Left;
                        recSpan.Y = node.Bound.Y;
                        recSpan.Height = node.Bound.Height;
                        recSpan.Width = gridHeader.FixedColumnHeaders[j].Width;
                        //绘制可见节点背景
                        FillListNodeFieldBackColor(e, node, columnHeader,
                            true, j, 0, recSpan, drawSelected);
                    }
                    break;
                #endregion
                #region 底端列表
                // Footer spans are filled over the index column's area using the index filler.
                case NodeSpanType.Footer:
                    columnHeader = gridHeader.IndexColumnHeader;
                    recSpan.X = gridHeader.IndexColumnHeader.Left;
                    recSpan.Y = node.Bound.Y;
                    recSpan.Height = node.Bound.Height;
                    recSpan.Width = gridHeader.IndexColumnHeader.Width;
                    FillIndexNodeFieldBackColor(e, node, recSpan, drawSelected);
                    break;
                #endregion
                #region 左侧索引
                case NodeSpanType.Index:
                    columnHeader = gridHeader.IndexColumnHeader;
                    // No index column, or one with no fields, leaves the index span unfilled.
                    if (columnHeader == null)
                    {
                        return;
                    }
                    if (columnHeader.Fields.Count == 0)
                    {
                        return;
                    }
                    recSpan.X = gridHeader.IndexColumnHeader.Left;
                    recSpan.Y = node.Bound.Y;
                    recSpan.Height = node.Bound.Height;
                    recSpan.Width = gridHeader.IndexColumnHeader.Width;
                    FillIndexNodeFieldBackColor(e, node, recSpan, drawSelected);
                    break;
                #endregion
                #region 树型
                // The tree filler works out the node's text area from this span itself.
                case NodeSpanType.Tree:
                    columnHeader = gridHeader.TreeColumnHeader;
                    recSpan.X = gridHeader.TreeColumnHeader.Left;
                    recSpan.Y = node.Bound.Y;
                    recSpan.Height = node.Bound.Height;
                    recSpan.Width = gridHeader.TreeColumnHeader.Width;
                    FillTreeNodeBackColor(e, node, recSpan, drawSelected);
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// For a selected node the index span gets the node colour at alpha 127, whether or not the
        /// index is the selected span. Nothing is painted when the node colour is the Window
        /// colour, or when drawSelected is true and the node is not selected.
        /// </summary>
        private void FillIndexNodeFieldBackColor(PaintEventArgs e, Node node, RectangleF recSpan, bool drawSelected)
        {
            //选中的可见节点的左索引字段的背景颜色
            if (drawSelected && node.Selected)
            {
                if (active)
                {
                    if (selectedNodeSpanType == NodeSpanType.Index)
                    {
                        if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(127, node.BackColor)), recSpan);
                        }
                    }
                    else
                    {
                        if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(127, node.BackColor)), recSpan);
                        }
                    }
                }
                if (!active && !hideSelection)
                {
                    if (selectedNodeSpanType == NodeSpanType.Index)
                    {
                        if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(127, node.BackColor)), recSpan);
                        }
                    }
                    else
                    {
                        if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(127, node.BackColor)), recSpan);
                        }
                    }
                }
                if (!active && hideSelection)
                {
                    // With hideSelection on and the control inactive, the selected node gets its
                    // plain colour, so it looks unselected.
                    e.Graphics.FillRectangle(new SolidBrush(node.BackColor), recSpan);
                }
            }
            // Plain drawing ignores the selection state and always paints the node colour.
            if (!drawSelected)
            {
                e.Graphics.FillRectangle(new SolidBrush(node.BackColor), recSpan);
            }
        }

        #region FillListNodeFieldBackColor
        /// <summary>
        /// Computes the editable field rectangles and the read-only field rectangles from
        /// columnFieldBeginningIndex. It also computes one rectangle for
        /// selectedColumnHeaderFieldIndex, which is used for every column; the helpers decide
        /// whether this column holds the selected field. A NullReferenceException is caught and
        /// shown in a message box, which ends painting of this column for this call.
        /// </summary>
        private void FillListNodeFieldBackColor(
            PaintEventArgs e,
            Node node,
            ColumnHeader bindedColumn,
            bool isFixedListColumn,
            int columnIndex,
            int columnFieldBeginningIndex,
            RectangleF recSpan,
            bool drawSelected)
        {
            //获取结点可读写字段区域
            RectangleF[] recFieldBounds =
                bindedColumn.Fields.FieldBounds(
                recSpan.X,
                recSpan.Y,
                recSpan.Height,
                columnFieldBeginningIndex);
            //获取结点只读字段区域
            RectangleF[] recReadOnlyFieldBounds =
                bindedColumn.Fields.ReadOnlyFieldBounds(
                recSpan.X,
                recSpan.Y,
                recSpan.Height,
                columnFieldBeginningIndex);
            RectangleF recFieldBound =
                bindedColumn.Fields.FieldBound(
                recSpan.X,
                recSpan.Y,
                recSpan.Height,
                selectedColumnHeaderFieldIndex);
            try
            {
                //区分是否是所选结点的区域
                if (drawSelected && node.Selected)
                {
                    if (active)
                    {
                        FillListNodeFieldBackColorFocusedSelected(e, node,
                            isFixedListColumn, columnIndex, recFieldBound, recFieldBounds);
                    }
                    if (!active && !hideSelection)
                    {
                        FillListNodeFieldBackColorNotFocusedSelected(e, node,
                            isFixedListColumn, columnIndex, recFieldBound, recFieldBounds);
                    }
                    if (!active && hideSelection)
                    {
                        // Read-only fields are filled only when there is at least one editable
                        // field rectangle. Editable fields get BackColor and read-only fields get
                        // ReadOnlyFieldBackColor.
                        if (recFieldBounds.Length > 0)
                        {
                            e.Graphics.FillRectangles(new SolidBrush(node.BackColor), recFieldBounds);
                            e.Graphics.FillRectangles(new SolidBrush(node.ReadOnlyFieldBackColor), recReadOnlyFieldBounds);
                        }
                    }
                }
                if (!drawSelected)
                {
                    if (recFieldBounds.Length > 0)
                    {
                        e.Graphics.FillRectangles(new SolidBrush(node.BackColor), recFieldBounds);
                        e.Graphics.FillRectangles(new SolidBrush(node.ReadOnlyFieldBackColor), recReadOnlyFieldBounds);
                    }
                }
            }
            catch (NullReferenceException nullReferenceException)
            {
                MessageBox.Show(nullReferenceException.Message + "\n" +
                    nullReferenceException.StackTrace, "View.DrawListNodeField",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Tints every editable field of the selected node at alpha 64, then handles the selected
        /// field when this column holds it. Fixed columns are matched through selectedNodeSpanIndex
        /// and dynamic columns through selectedColumnHeaderIndex.
        /// </summary>
        private void FillListNodeFieldBackColorFocusedSelected(
            PaintEventArgs e,
            Node node,
            bool isFixedListColumn,
            int columnIndex,
            RectangleF recFieldBound,
            RectangleF[] recFieldBounds)
        {
            if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
            {
                if (recFieldBounds.Length > 0)
                {
                    e.Graphics.FillRectangles(new SolidBrush(Color.FromArgb(64, node.BackColor)), recFieldBounds);
                }
            }
            if ((isFixedListColumn &&
                selectedNodeSpanType == NodeSpanType.FixedList &&
                selectedNodeSpanIndex == columnIndex)
            ||
                (!isFixedListColumn &&
                selectedNodeSpanType == NodeSpanType.DynamicList &&
                columnIndex == selectedColumnHeaderIndex))
            {

                // With no field editor shown, a second alpha-64 tint is painted where the selected
                // field lies, so where it overlaps the first tint it shows darker.
                if (!nodeFieldControlIsVisible)
                {
                    if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(64, node.BackColor)),
                                                recFieldBound);
                    }
                }
                else
                {
                    // While the field editor control is visible, the field is painted with the
                    // Window colour behind it.
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Window)),
                                            recFieldBound);
                }
            }
        }

        /// <summary>
        /// Same steps as the focused case; only the selected field's second tint uses alpha 63
        /// instead of 64.
        /// </summary>
        private void FillListNodeFieldBackColorNotFocusedSelected(
            PaintEventArgs e,
            Node node,
            bool isFixedListColumn,
            int columnIndex,
            RectangleF recFieldBound,
            RectangleF[] recFieldBounds)
        {
            if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
            {
                if (recFieldBounds.Length > 0)
                {
                    e.Graphics.FillRectangles(new SolidBrush(Color.FromArgb(64, node.BackColor)), recFieldBounds);
                }
            }
            if ((isFixedListColumn &&
                selectedNodeSpanType == NodeSpanType.FixedList &&
                selectedNodeSpanIndex == columnIndex)
            ||
                (!isFixedListColumn &&
                selectedNodeSpanType == NodeSpanType.DynamicList &&
                columnIndex == selectedColumnHeaderIndex))
            {

                if (!nodeFieldControlIsVisible)
                {
                    if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
                    {
                        {
                            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(63, node.BackColor)),
                                                    recFieldBound);
                        }
                    }
                }
                else
                {
                    {
                        e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Window)),
                                                        recFieldBound);
                    }
                }
            }
        }
        #endregion

        #region FillTreeNodeBackColor
        /// <summary>
        /// Builds the node's text area inside the tree span: X is the span X + 5 + Level ×
        /// nodeIndent, plus the image width when both image indexes are set and the image list has
        /// images. For example, 41 + 5 + 2 × 16 + 16 = 94. Width is the measured text width.
        /// </summary>
        private void FillTreeNodeBackColor(PaintEventArgs e,
            Node node,
            RectangleF recNodeSpan,
            bool drawSelected)
        {
            RectangleF recNodeTreeArea = new RectangleF();
            if (node.CollapsedImageIndex >= 0 && node.ExpandedImageIndex >= 0 && imageList.Images.Count > 0)
            {
                recNodeTreeArea.X = recNodeSpan.X + 5 + node.Level * nodeIndent + imageList.ImageSize.Width;
            }
            else
            {
                recNodeTreeArea.X = recNodeSpan.X + 5 + node.Level * nodeIndent;
            }
            recNodeTreeArea.Width = Fundamental.MeasureTextWidth(node.Text, e.Graphics, Font);
            recNodeTreeArea.Y = recNodeSpan.Top;
            recNodeTreeArea.Height = recNodeSpan.Height;
            //选中的可见节点的树型字段的背景颜色
            if (drawSelected && node.Selected)
            {
                if (active)
                {
                    if (selectedNodeSpanType == NodeSpanType.Tree)
                    {
                        if (!fullRowSelect)
                        {
                            e.Graphics.FillRectangle(
                                new SolidBrush(ActiveSelectedNodeSelectedFieldBackColor),
                                recNodeTreeArea.X,
                                recNodeTreeArea.Y,
                                recNodeTreeArea.Width,
                                recNodeTreeArea.Height);
                        }
                        FillTreeNodeBackColorDefault(e, node, recNodeSpan, recNodeTreeArea);
                    }
                    else
                    {
                        if (!fullRowSelect)
                        {
                            e.Graphics.FillRectangle(
                                new SolidBrush(ActiveSelectedNodeBackColor),
                                recNodeTreeArea.X,
                                recNodeTreeArea.Y,
                                recNodeTreeArea.Width,
                                recNodeTreeArea.Height);
                        }
                        FillTreeNodeBackColorDefault(e, node, recNodeSpan, recNodeTreeArea);
                    }
                }
                if (!active && !hideSelection)
                {
                    if (selectedNodeSpanType == NodeSpanType.Tree)
                    {
                        if (!fullRowSelect)
                        {
                            e.Graphics.FillRectangle(
                                new SolidBrush(InactiveSelectedNodeSelectedFieldBackColor),
                                recNodeTreeArea.X,
                                recNodeTreeArea.Y,
                                recNodeTreeArea.Width,
                                recNodeTreeArea.Height);
                        }
                        FillTreeNodeBackColorDefault(e, node, recNodeSpan, recNodeTreeArea);
                    }
                    else
                    {
                        if (!fullRowSelect)
                        {
                            e.Graphics.FillRectangle(
                                new SolidBrush(InactiveSelectedNodeBackColor),
                                recNodeTreeArea.X,
                                recNodeTreeArea.Y,
                                recNodeTreeArea.Width,
                                recNodeTreeArea.Height);
                        }
                        FillTreeNodeBackColorDefault(e, node, recNodeSpan, recNodeTreeArea);
                    }
                }
                // With hideSelection on and the control inactive, the whole tree span gets the
                // plain node colour.
                if (!active && hideSelection)
                {
                    e.Graphics.FillRectangle(new SolidBrush(node.BackColor), recNodeSpan);
                }
            }
            // Unselected plain drawing fills the tree span only in full-row mode; otherwise this
            // method paints nothing for it.
            if (!drawSelected && fullRowSelect)
            {
                e.Graphics.FillRectangle(new SolidBrush(node.BackColor), recNodeSpan);
            }
        }

        /// <summary>
        /// Overlays the node colour at alpha 63, on the text area or, in full-row mode, on the
        /// whole span. It is skipped for the Window colour.
        /// </summary>
        private void FillTreeNodeBackColorDefault(PaintEventArgs e, Node node, RectangleF recNodeSpan, RectangleF recNodeTreeArea)
        {
            if (node.BackColor != Color.FromKnownColor(KnownColor.Window))
            {
                if (!fullRowSelect)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(63, node.BackColor)),
                        recNodeTreeArea.X, recNodeTreeArea.Y, recNodeTreeArea.Width, recNodeTreeArea.Height);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(63, node.BackColor)),
                        recNodeSpan.X, recNodeSpan.Y, recNodeSpan.Width, recNodeSpan.Height);
                }
            }
        }
        #endregion

        #region 填充拖拽区域背景
        /// <summary>
        /// The drag rectangle is painted only when multiple selection is enabled.
        /// </summary>
        private void FillMouseDragRegion(PaintEventArgs e)
        {
            if (!multiSelect)
            {
                return;
            }
            Rectangle dragRectangle = GetMouseDragRegion();
            e.Graphics.FillRectangle(new SolidBrush(defaultMouseDragRegionBackColor), dragRectangle);
        }
        #endregion
        #endregion
    }
}
