/*
 * Paints the highlighted background behind a selected row as a set of rounded-corner bands.
 * DrawSelectedNodeBackground builds a row-wide rectangle for the node, then asks helper methods
 * for the selected field, the left-edge band, the right-edge band, the middle band and, when
 * full-row selection is off, the tree text area. It fills and outlines each band with
 * Fundamental's rounded-rectangle routines, using the active or inactive colour set. The selected
 * field is drawn last, so it sits on top of the row bands. The helpers read shared state:
 * selectedNodeSpanType, selectedColumnHeaderIndex, SelectedNodeFieldIndex, fullRowSelect and the
 * gridHeader layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View
    {
        #region DrawSelectedNodeBackground
        private void DrawSelectedNodeBackground(PaintEventArgs e, Node node)
        {
            // The row rectangle spans the whole grid: index, tree and fixed area width plus
            // dynamic area width plus dynamicColumnHeadersHorizontalOffset. It is passed as the
            // first, outer rectangle to most fill and outline calls, with a single band as the
            // second.
            var rectNode = new Rectangle();
            rectNode.X = Convert.ToInt32(node.Bound.X);
            rectNode.Y = Convert.ToInt32(node.Bound.Y);
            rectNode.Width = Convert.ToInt32(gridHeader.GetIndexTreeFixedAreaWidth() +
                gridHeader.GetDynamicAreaWidth() + gridHeader.dynamicColumnHeadersHorizontalOffset);
            rectNode.Height = Convert.ToInt32(node.Bound.Height);
            // The helpers only ever set these flags to true through ref, so each one starts as
            // false and stays false unless its helper matched.
            var leftPartIsIndexColumnHeader = false;
            var selectedFieldIsIndexColumnHeader = false;
            var selectedFieldIsTreeColumnHeader = false;
            // The selected field and left-part helpers report, through the flags, which column
            // they came from; the colour choices below depend on those flags.
            var rectFieldSelected = this.DrawSelectedNodeBackgroundGetSelectedFieldRectangle(
                e, node, rectNode, ref selectedFieldIsIndexColumnHeader, ref selectedFieldIsTreeColumnHeader);
            var rectLeftPart = this.DrawSelectedNodeBackgroundGetSelectedLeftPartRectangle(node, ref leftPartIsIndexColumnHeader);
            var rectTree = this.DrawSelectedNodeBackgroundGetSelectedTreeAreaRectangle(e, node, rectNode);
            var rectRightPart = this.DrawSelectedNodeBackgroundGetSelectedRightPartRectangle(node);
            // The middle band is computed last because its width subtracts the left and right band
            // widths.
            var rectMiddlePart = this.DrawSelectedNodeBackgroundGetSelectedMiddlePartRectangle(
                    node, rectNode, rectLeftPart, rectRightPart);

            // Holds the Graphics clip that is replaced while a dynamic-list field is drawn, so it
            // can be put back afterwards; it stays null for other span types.
            var clipRegion = default(Region);
            if (active)
            {
                // Without full-row selection the tree column highlights only the node's text area,
                // with rectTree as both the outer and inner shape. In full-row mode the tree
                // helper returns an empty rectangle, and the Width check skips it anyway.
                if (!fullRowSelect && rectTree.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectTree, rectTree, 3,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectTree, rectTree, 3, 1,
                        defaultActiveSelectedNodeNotSelectedFieldBorderColor);
                }
                // The middle band can be zero or negative when the left and right bands fill the
                // row, so only a positive width is painted.
                if (rectMiddlePart.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3, 1,
                        defaultActiveSelectedNodeNotSelectedFieldBorderColor);
                }
                // The left band is painted even when its width is zero; the index colour set is
                // used only when it came from the index column.
                if (leftPartIsIndexColumnHeader)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3,
                        defaultActiveSelectedIndexNotSelectedFieldBackColorTop,
                        defaultActiveSelectedIndexNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1,
                        defaultActiveSelectedIndexNotSelectedFieldBorderColor);
                }
                else
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1,
                        defaultActiveSelectedNodeNotSelectedFieldBorderColor);
                }
                if (rectRightPart.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectRightPart, 3,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultActiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectRightPart, 3, 1,
                        defaultActiveSelectedNodeNotSelectedFieldBorderColor);
                }
                // A selected dynamic-list field can be scrolled partly under the fixed area, so
                // the clip starts at the fixed area's right edge. This keeps the field from
                // painting over the index, tree and fixed columns.
                if (selectedNodeSpanType == NodeSpanType.DynamicList)
                {
                    clipRegion = e.Graphics.Clip;
                    e.Graphics.Clip = new Region(new Rectangle(
                        Convert.ToInt32(gridHeader.GetIndexTreeFixedAreaWidth()), 0,
                        Width, Height));
                }
                if (rectFieldSelected.Width > 0)
                {
                    // An index field takes the index colour set. Checking it first means an index
                    // selection never reaches the tree or plain-node branches.
                    if (selectedFieldIsIndexColumnHeader)
                    {
                        Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3,
                            defaultActiveSelectedIndexSelectedFieldBackColorTop,
                            defaultActiveSelectedIndexSelectedFieldBackColorBottom);
                        Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3, 1,
                            defaultActiveSelectedIndexSelectedFieldBorderColor);
                    }
                    else if (selectedFieldIsTreeColumnHeader && !fullRowSelect)
                    {
                        // A tree field in non-full-row mode uses rectTree as its outer shape, so
                        // the rounded outline follows the text area rather than the whole row.
                        Fundamental.FillRoundCornerRectanglePart(e, rectTree, rectFieldSelected, 3,
                            defaultActiveSelectedNodeSelectedFieldBackColorTop,
                            defaultActiveSelectedNodeSelectedFieldBackColorBottom);
                        Fundamental.DrawRoundCornerRectanglePart(e, rectTree, rectFieldSelected, 3, 1,
                            defaultActiveSelectedNodeSelectedFieldBorderColor);
                    }
                    else
                    {
                        Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3,
                            defaultActiveSelectedNodeSelectedFieldBackColorTop,
                            defaultActiveSelectedNodeSelectedFieldBackColorBottom);
                        Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3, 1,
                            defaultActiveSelectedNodeSelectedFieldBorderColor);
                    }
                }
                // The original clip is restored only if one was saved above, which happens only
                // for DynamicList.
                if (selectedNodeSpanType == NodeSpanType.DynamicList)
                {
                    if (clipRegion != null)
                    {
                        e.Graphics.Clip = clipRegion;
                    }
                }
            }
            else
            {
                // The inactive state mirrors the active branch with the inactive colour set. The
                // same bands are drawn in the same order.
                if (!fullRowSelect && rectTree.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectTree, rectTree, 3,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectTree, rectTree, 3, 1,
                        defaultInactiveSelectedNodeNotSelectedFieldBorderColor);
                }
                if (rectMiddlePart.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectMiddlePart, 3, 1,
                        defaultInactiveSelectedNodeNotSelectedFieldBorderColor);
                }
                // While inactive, the left band uses the node colours whichever column it came
                // from.
                if (leftPartIsIndexColumnHeader)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1,
                        defaultInactiveSelectedNodeNotSelectedFieldBorderColor);
                }
                else
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectLeftPart, 3, 1,
                        defaultInactiveSelectedNodeNotSelectedFieldBorderColor);
                }
                if (rectRightPart.Width > 0)
                {
                    Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectRightPart, 3,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorTop,
                        defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom);
                    Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectRightPart, 3, 1,
                        defaultInactiveSelectedNodeNotSelectedFieldBorderColor);
                }
                // Clipping for a dynamic-list field works as in the active branch.
                if (selectedNodeSpanType == NodeSpanType.DynamicList)
                {
                    clipRegion = e.Graphics.Clip;
                    e.Graphics.Clip = new Region(new Rectangle(
                        Convert.ToInt32(gridHeader.GetIndexTreeFixedAreaWidth()), 0,
                        Width, Height));
                }
                if (rectFieldSelected.Width > 0)
                {
                    // The inactive branch has no separate index colour set, so a selected index
                    // field falls through to the last branch.
                    if (selectedFieldIsTreeColumnHeader && !fullRowSelect)
                    {
                        Fundamental.FillRoundCornerRectanglePart(e, rectTree, rectFieldSelected, 3,
                            defaultInactiveSelectedNodeSelectedFieldBackColorTop,
                            defaultInactiveSelectedNodeSelectedFieldBackColorBottom);
                        Fundamental.DrawRoundCornerRectanglePart(e, rectTree, rectFieldSelected, 3, 1,
                            defaultInactiveSelectedNodeSelectedFieldBorderColor);
                    }
                    else
                    {
                        Fundamental.FillRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3,
                            defaultInactiveSelectedNodeSelectedFieldBackColorTop,
                            defaultInactiveSelectedNodeSelectedFieldBackColorBottom);
                        Fundamental.DrawRoundCornerRectanglePart(e, rectNode, rectFieldSelected, 3, 1,
                            defaultInactiveSelectedNodeSelectedFieldBorderColor);
                    }
                }
                if (selectedNodeSpanType == NodeSpanType.DynamicList)
                {
                    if (clipRegion != null)
                    {
                        e.Graphics.Clip = clipRegion;
                    }
                }
            }
        }

        /// <summary>
        /// X and Width are chosen per span type, and Y and Height come from the node bound. A span
        /// type with no branch here, such as Footer, leaves Width at 0, so the caller skips the
        /// field. For DynamicList the X sums the fixed area width, the column's left, the scroll
        /// offset and the field's left, for example 200 + 150 + (-40) + 30 = 340.
        /// </summary>
        private Rectangle DrawSelectedNodeBackgroundGetSelectedFieldRectangle(
            PaintEventArgs e, Node node, Rectangle rectNode,
            ref bool selectedFieldIsIndexColumnHeader, ref bool selectedFieldIsTreeColumnHeader)
        {
            var rectFieldSelected = new Rectangle();
            rectFieldSelected.Y = Convert.ToInt32(node.Bound.Y);
            rectFieldSelected.Height = Convert.ToInt32(node.Bound.Height);
            if (selectedNodeSpanType == NodeSpanType.Index)
            {
                rectFieldSelected.X = gridHeader.IndexColumnHeader.Left;
                // The extra pixel matches the width used for the left band and the tree area, so
                // these edges line up.
                rectFieldSelected.Width = Convert.ToInt32(gridHeader.IndexColumnHeader.Fields.TotalFieldWidth()) + 1;
                selectedFieldIsIndexColumnHeader = true;
            }
            if (selectedNodeSpanType == NodeSpanType.Tree)
            {
                // In full-row mode the whole tree column counts as the field. Otherwise only the
                // node's own text area within the tree column is used.
                if (fullRowSelect)
                {
                    rectFieldSelected.X = gridHeader.TreeColumnHeader.Left;
                    rectFieldSelected.Width = Convert.ToInt32(gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
                }
                else
                {
                    rectFieldSelected = GetNodeTreeArea(e, node,
                        gridHeader.TreeColumnHeader.Left,
                        rectNode.Y,
                        gridHeader.TreeColumnHeader.Fields.TotalFieldWidth() + 1,
                        rectNode.Height);
                }
                // The tree flag is set in both modes, but the caller uses rectTree as the outer
                // shape only when full-row selection is off.
                selectedFieldIsTreeColumnHeader = true;
            }
            if (selectedNodeSpanType == NodeSpanType.FixedList)
            {
                // The fixed-list X is the column's left plus the selected field's offset inside
                // that column.
                rectFieldSelected.X = Convert.ToInt32(
                    gridHeader.FixedColumnHeaders[selectedNodeSpanIndex].Left +
                    gridHeader.FixedColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(SelectedNodeFieldIndex));
                rectFieldSelected.Width = Convert.ToInt32(
                    gridHeader.FixedColumnHeaders[selectedColumnHeaderIndex].Fields[SelectedNodeFieldIndex].Width);
            }
            if (selectedNodeSpanType == NodeSpanType.DynamicList)
            {
                // The dynamic-list X adds the horizontal scroll offset, so the highlight moves
                // with the scrolled columns.
                rectFieldSelected.X = Convert.ToInt32(
                    gridHeader.GetIndexTreeFixedAreaWidth() +
                    gridHeader.GetDynamicColumnHeaderLeft(selectedColumnHeaderIndex) +
                    gridHeader.dynamicColumnHeadersHorizontalOffset +
                    gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields.FieldLeft(SelectedNodeFieldIndex));
                rectFieldSelected.Width = Convert.ToInt32(
                    gridHeader.DynamicColumnHeaders[selectedColumnHeaderIndex].Fields[SelectedNodeFieldIndex].Width);
            }
            return rectFieldSelected;
        }

        /// <summary>
        /// Picks the leftmost band in priority order: the whole index column, then the whole tree
        /// column (full-row only), then the first field of the first fixed column with fields, and
        /// otherwise the first field of the first dynamic column with fields. If fixed columns
        /// exist but none has fields, the dynamic columns are not tried and the width stays 0.
        /// </summary>
        private Rectangle DrawSelectedNodeBackgroundGetSelectedLeftPartRectangle(Node node, ref bool leftPartIsIndexColumnHeader)
        {
            var rectLeftPart = new Rectangle();
            rectLeftPart.Y = Convert.ToInt32(node.Bound.Y);
            rectLeftPart.Height = Convert.ToInt32(node.Bound.Height);

            // Only the index choice sets the flag that selects the index colours in the caller.
            if (gridHeader.IndexColumnHeader.Fields.Count > 0)
            {
                rectLeftPart.X = gridHeader.IndexColumnHeader.Left;
                rectLeftPart.Width = Convert.ToInt32(gridHeader.IndexColumnHeader.Fields.TotalFieldWidth()) + 1;
                leftPartIsIndexColumnHeader = true;
            }
            else if (gridHeader.TreeColumnHeader.Fields.Count > 0 && fullRowSelect)
            {
                rectLeftPart.X = gridHeader.TreeColumnHeader.Left;
                rectLeftPart.Width = Convert.ToInt32(gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
            }
            else if (gridHeader.FixedColumnHeaders.Count > 0)
            {
                // The loop stops at the first fixed column that has fields and takes only that
                // column's first field width.
                for (var i = 0; i < gridHeader.FixedColumnHeaders.Count; i++)
                {
                    if (gridHeader.FixedColumnHeaders[i].Fields.Count > 0)
                    {
                        rectLeftPart.X = gridHeader.FixedColumnHeaders[i].Left;
                        rectLeftPart.Width =
                            Convert.ToInt32(gridHeader.FixedColumnHeaders[i].Fields[0].Width);
                        break;
                    }
                }
            }
            else
            {
                // In this branch the dynamic band uses the column's Left with no scroll offset
                // added.
                for (var i = 0; i < gridHeader.DynamicColumnHeaders.Count; i++)
                {
                    if (gridHeader.DynamicColumnHeaders[i].Fields.Count > 0)
                    {
                        rectLeftPart.X = gridHeader.DynamicColumnHeaders[i].Left;
                        rectLeftPart.Width =
                            Convert.ToInt32(gridHeader.DynamicColumnHeaders[i].Fields[0].Width);
                        break;
                    }
                }
            }
            return rectLeftPart;
        }

        /// <summary>
        /// Full-row: the band starts at the left band's right edge and takes the remaining width.
        /// With a row of 800, a left band of 0 to 41 and a right band of 90, X is 41 and Width is
        /// 669. Otherwise it starts after the tree column and also subtracts the tree width plus
        /// one. With a tree at left 41 and fields totalling 120, X is 162 and Width is 800 - 41 -
        /// 90 - 120 - 1 = 548.
        /// </summary>
        private Rectangle DrawSelectedNodeBackgroundGetSelectedMiddlePartRectangle(
            Node node, Rectangle rectNode, Rectangle rectLeftPart, Rectangle rectRightPart)
        {
            var rectMiddlePart = new Rectangle();
            if (fullRowSelect)
            {
                rectMiddlePart.X = rectLeftPart.Right;
                rectMiddlePart.Width = rectNode.Width - rectLeftPart.Width - rectRightPart.Width;
            }
            else
            {
                rectMiddlePart.X = gridHeader.TreeColumnHeader.Left +
                    Convert.ToInt32(gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) + 1;
                rectMiddlePart.Width = rectNode.Width - rectLeftPart.Width - rectRightPart.Width
                    - Convert.ToInt32(gridHeader.TreeColumnHeader.Fields.TotalFieldWidth()) - 1;
            }
            rectMiddlePart.Y = Convert.ToInt32(node.Bound.Y);
            rectMiddlePart.Height = Convert.ToInt32(node.Bound.Height);

            return rectMiddlePart;
        }

        /// <summary>
        /// Scans dynamic columns from last to first; because the inner loop breaks on its first
        /// pass, the band is the last field of the last column with any fields. Empty columns are
        /// skipped because their inner loop never runs. Then the fixed columns are tried, then the
        /// tree column in full-row mode, then the index column; if none applies, Width stays 0.
        /// </summary>
        private Rectangle DrawSelectedNodeBackgroundGetSelectedRightPartRectangle(Node node)
        {
            var rectRightPart = new Rectangle();
            var findRight = false;
            rectRightPart.Y = Convert.ToInt32(node.Bound.Y);
            rectRightPart.Height = Convert.ToInt32(node.Bound.Height);
            for (var i = gridHeader.DynamicColumnHeaders.Count - 1; i >= 0; i--)
            {
                for (var j = gridHeader.DynamicColumnHeaders[i].Fields.Count - 1; j >= 0; j--)
                {
                    // Like the selected-field rectangle, this X includes the scroll offset, so the
                    // right band follows horizontal scrolling.
                    rectRightPart.X = Convert.ToInt32(
                        gridHeader.GetIndexTreeFixedAreaWidth() +
                        gridHeader.GetDynamicColumnHeaderLeft(i) +
                        gridHeader.dynamicColumnHeadersHorizontalOffset +
                        gridHeader.DynamicColumnHeaders[i].Fields.FieldLeft(j));
                    rectRightPart.Width = Convert.ToInt32(
                        gridHeader.DynamicColumnHeaders[i].Fields[j].Width);
                    findRight = true;
                    break;
                }
                // The flag carries the inner break out of the outer loop.
                if (findRight)
                {
                    break;
                }
            }
            if (!findRight)
            {
                for (var i = gridHeader.FixedColumnHeaders.Count - 1; i >= 0; i--)
                {
                    for (var j = gridHeader.FixedColumnHeaders[i].Fields.Count - 1; j >= 0; j--)
                    {
                        rectRightPart.X = Convert.ToInt32(gridHeader.FixedColumnHeaders[i].Left +
                            gridHeader.FixedColumnHeaders[i].Fields.FieldLeft(j));
                        rectRightPart.Width = Convert.ToInt32(
                            gridHeader.FixedColumnHeaders[i].Fields[j].Width);
                        findRight = true;
                        break;
                    }
                    if (findRight)
                    {
                        break;
                    }
                }
            }
            // For the tree and index fallbacks the width comes from the header's Width plus one
            // rather than from the summed field widths.
            if (!findRight && gridHeader.TreeColumnHeader.Fields.Count > 0 && fullRowSelect)
            {
                rectRightPart.X = gridHeader.TreeColumnHeader.Left;
                rectRightPart.Width = gridHeader.TreeColumnHeader.Width + 1;
                findRight = true;
            }
            // The index column is the last fallback, used only when no dynamic, fixed or full-row
            // tree field was found.
            if (!findRight && gridHeader.IndexColumnHeader.Fields.Count > 0)
            {
                rectRightPart.X = gridHeader.IndexColumnHeader.Left;
                rectRightPart.Width = gridHeader.IndexColumnHeader.Width + 1;
            }
            return rectRightPart;
        }

        /// <summary>
        /// Returns an empty rectangle in full-row mode, so the caller's Width checks skip the
        /// tree-area drawing.
        /// </summary>
        private Rectangle DrawSelectedNodeBackgroundGetSelectedTreeAreaRectangle(PaintEventArgs e, Node node, Rectangle rectNode)
        {
            Rectangle rectNodeTreeArea = new Rectangle();
            if (!fullRowSelect)
            {
                var treeRectangle = GetNodeTreeArea(e, node,
                    gridHeader.TreeColumnHeader.Left,
                    rectNode.Y,
                    gridHeader.TreeColumnHeader.Fields.TotalFieldWidth() + 1,
                    rectNode.Height);
                // The tree area is rounded to whole pixels so it can be used with the integer
                // rectangles above.
                rectNodeTreeArea = Rectangle.Round(treeRectangle);
            }
            return rectNodeTreeArea;
        }
        #endregion
    }
}
