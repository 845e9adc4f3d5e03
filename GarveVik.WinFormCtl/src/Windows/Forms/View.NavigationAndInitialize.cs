/*
 * Provides the navigation and setup helpers of the tree-grid View. The helpers walk the flat
 * nodesAll list and the NextNode/PreviousNode links to find, count and page through visible nodes.
 * A node counts as visible when Hide is false and, if the filter string is non-empty,
 * NodeTreeFilterValidated is also true. Other helpers step between field spans in the order Index,
 * Tree, FixedList, DynamicList and back, and compute rectangles for tree text, cells, cell text,
 * drag selection and row invalidation. RefreshDisplay ties scrolling together: it moves
 * topMostVisibleNode, rebuilds visibleNodes from it, and then recomputes the selected row offset
 * and the bounds. InitializeView creates the collections, pens, cached Graphics and timer,
 * subscribes the handlers, and can add the hidden in-place editor controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View : InnerControlBase
    {
        /// <summary>
        /// 获取经过过滤验证的节点的数目。
        /// </summary>
        /// <returns>经过过滤验证的节点的数目。</returns>
        private int GetFilterValidatedNodeCount()
        {
            // Counts only nodes in visibleNodes, the current page of rows built by
            // GetVisibleNodes, not the whole tree. It tests the per-node FilterValidated flag
            // rather than NodeTreeFilterValidated. The result is 0 when the page is empty.
            int num = 0;
            foreach (Node node in visibleNodes)
            {
                if (node.FilterValidated)
                    num++;
            }
            return num;
        }

        /// <summary>
        /// 从索引位置外查找给定节点的最后一个后代节点.
        /// </summary>
        /// <param name="parentNodeIndex">父节点的索引.</param>
        /// <param name="parentNode">父节点</param>
        /// <param name="lastInsertingIndex">父节点的最后一个子节点的下一索引.</param>
        /// <returns></returns>
        private Node GetLastOffspringNode(int parentNodeIndex, Node parentNode, ref int lastInsertingIndex)
        {
            //获取父节点的最后一个后代节点.     
            Node child = parentNode;
            //从索引位置寻找给定节点所有后代节点.     
            for (int i = parentNodeIndex + 1; i < nodesAll.Count; i++)
            {
                //如果当前索引的节点为根节点,则跳出遍历;     
                //如果当前索引节点的第一个后代节点的层次所在与给定父节点的第一个后代节点不同,则跳出遍历.     
                if (nodesAll[i].Parent == null || nodesAll[i].Level <= parentNode.Level)
                    break;
                //获取父节点的最后一个后代节点.     
                child = nodesAll[i];
                // This relies on nodesAll listing a node's descendants directly after it. The scan
                // stops at the first root node or at the first node whose Level is not deeper than
                // the parent's. Example: parent at index 3 with level 1, nodes 4 and 5 at level 2,
                // node 6 at level 1: child ends as node 5 and lastInsertingIndex as 5.
                lastInsertingIndex = i;
            }
            //传出父节点的最后一个后代节点的下一索引.     
            lastInsertingIndex = lastInsertingIndex + 1;
            // When the parent has no descendants, the loop never runs, so the returned node is the
            // parent itself. In that case lastInsertingIndex is the caller's incoming value plus
            // one, which equals parentNodeIndex + 1 only if the caller passed parentNodeIndex in.
            return child;
        }


        /// <summary>
        /// 获取最后一个可视的节点。
        /// </summary>
        /// <returns></returns>
        private Node GetLastVisibleNode()
        {
            // Scans nodesAll from the end and returns the first node that passes the visibility
            // rule. With an empty filter only Hide matters. With a filter set,
            // NodeTreeFilterValidated must also be true.
            for (int i = NodesAll.Count - 1; i >= 0; i--)
            {
                if (NodesAll[i].Hide == false && string.IsNullOrEmpty(filter) == true)
                    return NodesAll[i];
                else if (nodesAll[i].Hide == false && string.IsNullOrEmpty(filter) == false && nodesAll[i].NodeTreeFilterValidated == true)
                    return nodesAll[i];
            }
            // Reached when nodesAll is empty or every node is hidden or filtered out.
            // GetPreviousVisibleNode returns this value directly for a null start node.
            return null;
        }

        /// <summary>
        /// 获取一个矩形区域，该区域由当前鼠标在View中的移动过度所形成。这个矩形区域主要用于实现在View中使用鼠标拖动所选择的节点。
        /// </summary>
        /// <returns>返回View中由鼠标移动所形成的矩形区域。</returns>
        private Rectangle GetMouseDragRegion()
        {
            // Turns the press point (mouseDownX/Y) and the current point (mouseMoveX/Y) into a
            // rectangle with non-negative size, whichever way the pointer moved.
            Rectangle result = new Rectangle();

            // Example: press at (10,20), move to (40,5). The X branch gives X=10, Width=30. The Y
            // branch takes the else path, giving Y=5, Height=20-5-1=14. The reverse direction
            // yields one pixel less than the distance.
            if (mouseMoveX > mouseDownX)
            {
                result.X = mouseDownX;
                result.Width = mouseMoveX - mouseDownX;
            }
            else
            {
                result.X = mouseMoveX;
                result.Width = mouseDownX - mouseMoveX - 1;
            }

            if (mouseMoveY > mouseDownY)
            {
                result.Y = mouseDownY;
                result.Height = mouseMoveY - mouseDownY;
            }
            else
            {
                result.Y = mouseMoveY;
                result.Height = mouseDownY - mouseMoveY - 1;
            }

            return result;
        }

        /// <summary>
        /// 获取下一个节点域的可见性。
        /// </summary>
        /// <param name="nodeSpanType">区域类型</param>
        /// <param name="columnIndex">节点域集合的索引</param>
        /// <param name="columnFieldIndex">一个节点域集合中的索引</param>
        /// <returns></returns>
        private bool GetNextNodeFieldInfo(NodeSpanType nodeSpanType, int columnIndex, int columnFieldIndex)
        {
            //索引域之后为树域。
            if (nodeSpanType == NodeSpanType.Index)
            {
                // The span order is Index, Tree, FixedList, DynamicList. From the Index span the
                // search tries the tree header, then every fixed column from column 0 field 0,
                // then every dynamic column. Only a true/false answer is produced; the ref
                // overload below reports where the field is.
                if (Fundamental.ColumnHeaderHaveNextVisibleFields(gridHeader.TreeColumnHeader, 0) == true)
                    return true;
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, 0, 0) == true)
                    return true;
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0) == true)
                    return true;
            }

            // From the Tree span the tree header itself is skipped, and the search starts at the
            // fixed columns.
            if (nodeSpanType == NodeSpanType.Tree)
            {
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, 0, 0) == true)
                    return true;
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0) == true)
                    return true;
            }

            if (nodeSpanType == NodeSpanType.FixedList)
            {
                // Inside a list span the search resumes at the same column with the following
                // field (columnFieldIndex + 1). Only if nothing is found there does it fall
                // through to the dynamic columns.
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, columnIndex, columnFieldIndex + 1) == true)
                    return true;
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0) == true)
                    return true;
            }

            if (nodeSpanType == NodeSpanType.DynamicList)
            {
                // DynamicList is the last span, so only the remainder of the dynamic columns can
                // follow it.
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, columnIndex, columnFieldIndex + 1) == true)
                    return true;
            }

            // This is also the result for any span type not matched by the branches above.
            return false;
        }

        /// <summary>
        /// 获取下一节点域的信息，如果当前节点域已经为View中的最后节点域时，将返回False。
        /// </summary>
        /// <param name="nodeSpanType">节点区域的类型。</param>
        /// <param name="columnIndex">指定的栏区域的索引值。</param>
        /// <param name="columnFieldIndex">指定域的索引值。</param>
        /// <param name="nextNodeSpanType">将若干个节点域可能出现的起始地址传出。</param>
        /// <param name="nextNodeSpanIndex">传出列中一个列中指定域的索引。</param>
        /// <param name="nextColumnIndex">传出列域集合中指定域集的索引。</param>
        /// <param name="nextColumnFieldIndex">传出当前节点域的下一域的可见性。</param>
        /// <returns>当获取下一节点域成功时，返回True，否则返回False。</returns>
        private bool GetNextNodeFieldInfo(NodeSpanType nodeSpanType, int columnIndex, int columnFieldIndex, ref NodeSpanType nextNodeSpanType, ref int nextNodeSpanIndex, ref int nextColumnIndex, ref int nextColumnFieldIndex)
        {
            //索引域之后为树域。
            if (nodeSpanType == NodeSpanType.Index)
            {
                // Performs the same search as the bool-only overload, but also writes the position
                // of the found field. nextNodeSpanIndex is a flat column index across both
                // collections: fixed columns keep their own index, and dynamic columns are shifted
                // by FixedColumnHeaders.Count.
                if (Fundamental.ColumnHeaderHaveNextVisibleFields(gridHeader.TreeColumnHeader, 0, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.Tree;
                    // The tree span has a single header, so -1 is written to both column indexes
                    // to mark that no column collection applies.
                    nextColumnIndex = -1;
                    nextNodeSpanIndex = -1;
                    return true;
                }
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, 0, 0, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.FixedList;
                    nextNodeSpanIndex = nextColumnIndex;
                    return true;
                }
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.DynamicList;
                    // Example: with 3 fixed columns and the next visible field in dynamic column
                    // 1, nextNodeSpanIndex becomes 3 + 1 = 4.
                    nextNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + nextColumnIndex;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.Tree)
            {
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, 0, 0, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.FixedList;
                    nextNodeSpanIndex = nextColumnIndex;
                    return true;
                }
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.DynamicList;
                    nextNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + nextColumnIndex;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.FixedList)
            {
                // The helper receives the current column and the following field, so stepping
                // continues within the fixed columns before the dynamic ones are tried.
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.FixedColumnHeaders, columnIndex, columnFieldIndex + 1, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.FixedList;
                    nextNodeSpanIndex = nextColumnIndex;
                    return true;
                }
                else if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, 0, 0, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.DynamicList;
                    nextNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + nextColumnIndex;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.DynamicList)
            {
                // Stepping past the last dynamic field finds nothing, so the method falls through
                // to return false.
                if (Fundamental.ColumnHeadersHaveNextVisibleFields(gridHeader.DynamicColumnHeaders, columnIndex, columnFieldIndex + 1, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.DynamicList;
                    nextNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + nextColumnIndex;
                    return true;
                }
            }

            // On false, nextNodeSpanType keeps the value the caller passed in.
            return false;
        }

        /// <summary>
        /// 返回离给定节点最近的后续节点。
        /// </summary>
        /// <param name="node">已知节点。</param>
        /// <returns>如果找到符合条件的节点，则返回该节点,否则返回空。</returns>
        private static Node GetNextSiblingNode(Node node)
        {
            // Looks only among the children of the node's parent. A root node (Parent null) yields
            // null even if another root follows it.
            if (node.Parent != null)
            {
                return node.Parent.Nodes.GetNextNode(node);
            }
            return null;
        }

        /// <summary>
        /// 获取与给定节点处于相同级别的下一个连续节点。
        /// </summary>
        /// <param name="node">当前节点</param>
        /// <param name="offset">当前节点往后数的第offset个节点</param>
        /// <returns>一个与当前节点处于相同级别，且偏移量为offset的节点</returns>
        private Node GetNextSiblingNode(Node node, int offset)
        {
            // 根据offset属性的值查找紧接某节点的某个节点
            Node result = GetNextVisibleNode(node, offset);
            // 如果找不到返回null
            if (result == null)
                return null;
            // 只有两者是相同级别时才返回
            if (result.Level == node.Level)
            {
                // GetNextVisibleNode counts visible nodes in flat order, not siblings. A result at
                // a different Level, such as the first child of an expanded node, therefore gives
                // null instead of skipping ahead to the next sibling.
                return result;
            }
            // 不再一个级别上，返回null
            return null;
        }

        /// <summary>
        /// 获取给定节点的后续可视节点。
        /// </summary>
        /// <param name="specifiedNode">指定节点。</param>
        /// <param name="offSet">偏移量。</param>
        /// <returns></returns>
        private Node GetNextVisibleNode(Node specifiedNode, int offSet)
        {
            // Walks NextNode links one step at a time and increments i only for nodes that pass
            // the visibility rule. It stops once offSet of them have been passed. Example: A, B
            // (hidden), C with offSet 1: B is passed over without counting, and C is returned.
            int i = 0;

            if (specifiedNode == null)
                return null;

            // An offset of 0 returns the start node itself, without checking whether it is
            // visible.
            if (offSet == 0)
                return specifiedNode;

            Node result = specifiedNode;
            do
            {
                // Running off the end of the NextNode chain before enough visible nodes are found
                // returns null rather than the last node reached.
                result = result.NextNode;
                if (result != null)
                {
                    if (result.Hide == false && string.IsNullOrEmpty(filter) == true)
                        i++;
                    if (result.Hide == false && string.IsNullOrEmpty(filter) == false && result.NodeTreeFilterValidated == true)
                            i++;
                    
                }
                else
                    return null;

            } while (i < offSet);

            if (i >= offSet)
                return result;

            return null;
        }

        /// <summary>
        /// 获取一个矩形区域(Rectangle)，它是给定节点的树域。
        /// </summary>
        /// <param name="e">绘制事件的属性。</param>
        /// <param name="node">指定节点。</param>
        /// <param name="left">矩形区域左边框与View左边框的间隙。</param>
        /// <param name="top">矩形离区域左边框与View左边框的间隙。</param>
        /// <param name="width">矩形区域的宽。</param>
        /// <param name="height">矩形区域的高。</param>
        /// <returns>返回的矩形区域。</returns>
        private Rectangle GetNodeTreeArea(PaintEventArgs e, Node node, float left, float top, float width, float height)
        {
            // Thin integer wrapper: it builds the span from the four floats and rounds the float
            // result with Rectangle.Round.
            RectangleF rectSpan = new RectangleF(left, top, width, height);
            return Rectangle.Round(GetNodeTreeArea(e, node, rectSpan));
        }

        /// <summary>
        /// 获取的节点的绘制区域
        /// </summary>
        /// <param name="e">当前的绘制状态</param>
        /// <param name="node">要绘制的节点</param>
        /// <param name="rectSpan">需要进行绘制的区域</param>
        /// <returns>获取的节点的绘制区域</returns>
        private RectangleF GetNodeTreeArea(PaintEventArgs e, Node node, RectangleF rectSpan)
        {
            // Computes where the node's label text sits within the tree span. X is the span left +
            // 5 + Level × nodeIndent, plus one image width when the node has both image indexes
            // and the image list holds images.
            RectangleF FieldTreeArea = new RectangleF();
            //如果节点具有折叠图像索引和扩展图像索引且图像集合中存在图像，则宽度增加两个节点图像的宽度。
            //设置树域区域的宽
            //5f、imageList.ImageSize.Width均为像素
            if ((node.CollapsedImageIndex >= 0 && node.ExpandedImageIndex >= 0) && imageList.Images.Count > 0)
            {
                // Example: span X 0, level 2, nodeIndent 16, image width 16 gives X = 0 + 5 + 32 +
                // 16 = 53.
                FieldTreeArea.X = rectSpan.X + 5f + ((float)node.Level) * nodeIndent + imageList.ImageSize.Width;
            }
            else
            {
                FieldTreeArea.X = rectSpan.X + 5f + ((float)node.Level) * nodeIndent;
            }

            // The width is just the measured text width, so the area covers the label only. Y and
            // Height are copied from the span.
            FieldTreeArea.Width = (float)Fundamental.MeasureTextWidth(node.Text, e.Graphics, Font);
            FieldTreeArea.Y = rectSpan.Top;
            FieldTreeArea.Height = rectSpan.Height;
            return FieldTreeArea;
        }

        /// <summary>
        /// 获取某个节点所在的索引
        /// </summary>
        /// <param name="node">传入的节点</param>
        /// <returns>返回节点的所在的索引</returns>
        private int GetNodeIndex(Node node)
        {
            // Linear search by reference over nodesAll, so the cost grows with the tree size. The
            // result is -1 when the node is not in the flat list.
            for (int i = 0; i < nodesAll.Count; i++)
            {
                if (object.ReferenceEquals(nodesAll[i], node))
                {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// 获取节点域最终的绘制区域
        /// </summary>
        /// <param name="rec">绘制区域</param>
        /// <param name="Index">绘制区域的第几个域</param>
        /// <param name="isFixedListColumn">是否为固定列</param>
        /// <param name="columnIndex">列的索引</param>
        /// <returns>节点域最终的绘制区域</returns>
        private System.Drawing.RectangleF GetNodeFieldRectangleF(System.Drawing.RectangleF rec, int Index, bool isFixedListColumn, int columnIndex)
        {
            // The cell's X comes from the column's FieldBound for the given field, and its width
            // from that field's Width. Y and Height are copied from the row rectangle. An empty
            // rectangle is returned when gridHeader is null.
            System.Drawing.RectangleF fieldRectangleF = new RectangleF();

            if (gridHeader != null)
            {
                // isFixedListColumn selects which header collection columnIndex refers to. The
                // index must be valid for that collection.
                if (isFixedListColumn == true)
                {
                    System.Drawing.RectangleF fBound = gridHeader.FixedColumnHeaders[columnIndex].Fields.FieldBound(rec.X, rec.Y, rec.Height, Index);
                    fieldRectangleF.X = fBound.X;
                    fieldRectangleF.Y = rec.Y;
                    fieldRectangleF.Height = rec.Height;
                    fieldRectangleF.Width = gridHeader.FixedColumnHeaders[columnIndex].Fields[Index].Width;
                }
                else
                {
                    fieldRectangleF.X = gridHeader.DynamicColumnHeaders[columnIndex].Fields.FieldBound(rec.X, rec.Y, rec.Height, Index).X;
                    fieldRectangleF.Y = rec.Y;
                    fieldRectangleF.Height = rec.Height;
                    fieldRectangleF.Width = gridHeader.DynamicColumnHeaders[columnIndex].Fields[Index].Width;
                }
            }

            return fieldRectangleF;
        }

        /// <summary>
        /// 节点域文本最终的绘制区域
        /// </summary>
        /// <param name="field">节点域</param>
        /// <param name="rec">绘制区域</param>
        /// <param name="fieldIndex">绘制区域的第几个域</param>
        /// <param name="isFixedListColumn">是否为固定列</param>
        /// <param name="columnIndex">列的索引</param>
        /// <returns>节点域文本最终的绘制区域</returns>
        private System.Drawing.RectangleF GetNodeFieldTextRectangleF(NodeField field, System.Drawing.RectangleF rec, int fieldIndex, bool isFixedListColumn, int columnIndex)
        {
            //更正域文本区域的大小
            float fieldTextActualHeightCorrecting;
            // Measures the value's text height with the Graphics cached in InitializeView and the
            // control's Font. A null value is treated as height 0.
            if (field.Value != null)
            {
                fieldTextActualHeightCorrecting = Fundamental.MeasureTextHeight(field.Value.ToString(), graphics, Font);
            }
            else
            {
                fieldTextActualHeightCorrecting = 0;
            }
            // subHeight is the downward offset for the text. When text was measured it is
            // ceil(|textHeight − nodeHeight| / 2) + 1.2; otherwise it is ceil(nodeHeight / 2) +
            // 1.2. Example: nodeHeight 20 and text height 13 give ceil(3.5) + 1.2 = 5.2. A null
            // value with nodeHeight 20 gives 11.2.
            float subHeight = fieldTextActualHeightCorrecting > 0 ? (float)(System.Math.Ceiling(System.Math.Abs(fieldTextActualHeightCorrecting - nodeHeight) / 2)) + 1.2f : (float)(System.Math.Ceiling((double)(nodeHeight / 2))) + 1.2f;

            System.Drawing.RectangleF fieldTextRectangleF = new RectangleF();
            if (gridHeader != null)
            {
                if (isFixedListColumn == true)
                {
                    System.Drawing.RectangleF fBound = gridHeader.FixedColumnHeaders[columnIndex].Fields.FieldBound(rec.X, rec.Y, rec.Height, fieldIndex);

                    fieldTextRectangleF.X = fBound.X;
                    // Only Y is shifted by subHeight. The height is the row height minus 1.2, and
                    // X and width come from the field bounds as in GetNodeFieldRectangleF.
                    fieldTextRectangleF.Y = rec.Y + subHeight;
                    fieldTextRectangleF.Height = rec.Height - 1.2f;
                    fieldTextRectangleF.Width = gridHeader.FixedColumnHeaders[columnIndex].Fields[fieldIndex].Width;
                }
                else
                {
                    fieldTextRectangleF.X = gridHeader.DynamicColumnHeaders[columnIndex].Fields.FieldBound(rec.X, rec.Y, rec.Height, fieldIndex).X;
                    fieldTextRectangleF.Y = rec.Y + subHeight;
                    fieldTextRectangleF.Height = rec.Height - 1.2f;
                    fieldTextRectangleF.Width = gridHeader.DynamicColumnHeaders[columnIndex].Fields[fieldIndex].Width;
                }
            }
            return fieldTextRectangleF;
        }

        /// <summary>
        /// 判断给定节点的父节点是否处于展开状态。
        /// </summary>
        /// <param name="node">给定节点。</param>
        /// <returns>如果给定节点的父节点全部处于展开状态，则返回真(True)，否则返回假(False)。</returns>
        private bool GetParentsExpandedProperty(Node node)
        {
            // Walks up the Parent chain and returns false at the first collapsed ancestor. A null
            // node or a root node gives true.
            bool result = true;
            Node nodeParent = node;
            if (nodeParent == null)
                return true;

            do
            {
                nodeParent = nodeParent.Parent;
                if (nodeParent == null)
                    return true;
                result = result & nodeParent.Expanded;
                if (result == false) return false;
            } while (mouseDownNode != null && nodeParent.Level > mouseDownNode.Level);


            return true;
        }

        /// <summary>
        /// 获取上一个节点域的可见性。
        /// </summary>
        /// <param name="nodeSpanType">节点区域的类型。</param>
        /// <param name="columnIndex">指定的栏区域的索引值。</param>
        /// <param name="columnFieldIndex">指定域的索引值。</param>
        /// <returns>可见返回真，不可见返回假。</returns>
        private bool GetPreviousNodeFieldInfo(NodeSpanType nodeSpanType, int columnIndex, int columnFieldIndex)
        {
            // Mirrors GetNextNodeFieldInfo in reverse span order. From a dynamic field, the search
            // tries earlier fields of the dynamic columns, then the last field of the last fixed
            // column, then the tree header's last field, then the index header's last field.
            if (nodeSpanType == NodeSpanType.DynamicList)
            {
                if (Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.DynamicColumnHeaders, columnIndex, columnFieldIndex - 1) == true)
                    return true;
                else if (gridHeader.FixedColumnHeaders.Count > 0 && Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.FixedColumnHeaders, gridHeader.FixedColumnHeaders.Count - 1, gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Fields.Count - 1) == true)
                    return true;
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.TreeColumnHeader, gridHeader.TreeColumnHeader.Fields.Count - 1) == true)
                    return true;
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1) == true)
                    return true;
            }

            if (nodeSpanType == NodeSpanType.FixedList)
            {
                if (Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.FixedColumnHeaders, columnIndex, columnFieldIndex - 1) == true)
                    return true;
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.TreeColumnHeader, gridHeader.TreeColumnHeader.Fields.Count - 1) == true)
                    return true;
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1) == true)
                    return true;
            }

            if (nodeSpanType == NodeSpanType.Tree)
            {
                if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1) == true)
                    return true;
            }

            // The Index span always yields true, even though no span precedes it.
            if (nodeSpanType == NodeSpanType.Index)
                return true;

            return false;
        }

        /// <summary>
        /// 获取上一节点域的信息，如果当前节点域已经为View中的第一节点域时，将返回False。
        /// </summary>
        /// <param name="nodeSpanType">节点区域的类型。</param>
        /// <param name="columnIndex">指定的栏区域的索引值。</param>
        /// <param name="columnFieldIndex">指定域的索引值。</param>
        /// <param name="nextNodeSpanType">将若干个节点域可能出现的起始地址传出。</param>
        /// <param name="nextNodeSpanIndex">传出列中一个列中指定域的索引。</param>
        /// <param name="nextColumnIndex">传出列域集合中指定域集的索引。</param>
        /// <param name="nextColumnFieldIndex">传出当前节点域的下一域的可见性。</param>
        /// <returns>可见返回真，不可见返回假。</returns>
        private bool GetPreviousNodeFieldInfo(NodeSpanType nodeSpanType, int columnIndex, int columnFieldIndex, ref NodeSpanType nextNodeSpanType, ref int nextNodeSpanIndex, ref int nextColumnIndex, ref int nextColumnFieldIndex)
        {
            // Performs the same search as the bool-only overload and writes the found position.
            // For list results nextNodeSpanIndex uses the same flat numbering as the forward
            // search.
            if (nodeSpanType == NodeSpanType.DynamicList)
            {
                if (Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.DynamicColumnHeaders, columnIndex, columnFieldIndex - 1, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.DynamicList;
                    nextNodeSpanIndex = gridHeader.FixedColumnHeaders.Count + nextColumnIndex;
                    return true;
                }
                else if (gridHeader.FixedColumnHeaders.Count > 0 && Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.FixedColumnHeaders, gridHeader.FixedColumnHeaders.Count - 1, gridHeader.FixedColumnHeaders[gridHeader.FixedColumnHeaders.Count - 1].Fields.Count - 1, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.FixedList;
                    nextNodeSpanIndex = nextColumnIndex;
                    return true;
                }
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.TreeColumnHeader, gridHeader.TreeColumnHeader.Fields.Count - 1, ref nextColumnFieldIndex) == true)
                {
                    // For Tree and Index results only nextColumnFieldIndex can be written by the
                    // helper. Unlike the forward search, nextColumnIndex and nextNodeSpanIndex are
                    // left as the caller passed them.
                    nextNodeSpanType = NodeSpanType.Tree;
                    return true;
                }
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.Index;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.FixedList)
            {
                if (Fundamental.ColumnHeadersHavePreviousVisibleFields(gridHeader.FixedColumnHeaders, columnIndex, columnFieldIndex - 1, ref nextColumnIndex, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.FixedList;
                    nextNodeSpanIndex = nextColumnIndex;
                    return true;
                }
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.TreeColumnHeader, gridHeader.TreeColumnHeader.Fields.Count - 1, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.Tree;
                    return true;
                }
                else if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.Index;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.Tree)
            {
                if (Fundamental.ColumnHeaderHavePreviousVisibleFields(gridHeader.IndexColumnHeader, gridHeader.IndexColumnHeader.Fields.Count - 1, ref nextColumnFieldIndex) == true)
                {
                    nextNodeSpanType = NodeSpanType.Index;
                    return true;
                }
            }

            if (nodeSpanType == NodeSpanType.Index)
            {
                // Stepping back from Index reports Index again and true, so the caller stays on
                // the first span.
                nextNodeSpanType = NodeSpanType.Index;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 返回离给定节点最近的节点。
        /// </summary>
        /// <param name="node">已知节点。</param>
        /// <returns>如果找到符合条件的节点，则返回该节点，否则返回空。</returns>
        private static Node GetPreviousSiblingNode(Node node)
        {
            // Looks only among the children of the node's parent. A root node yields null.
            if (node.Parent != null)
            {
                return node.Parent.Nodes.GetPreviousNode(node);
            }
            return null;
        }

        /// <summary>
        /// 获取与给定节点处于相同的级别的前一个节点。
        /// </summary>
        /// <param name="node">一个已知给定节点。</param>
        /// <param name="offset">偏移量。</param>
        /// <returns>如果找到符合条件的节点，则返回该节点，否则返回空。</returns>
        private Node GetPreviousSiblingNode(Node node, int offset)
        {
            // 根据offset属性的值查找紧接某节点的某个节点
            Node result = GetPreviousVisibleNode(node, offset);
            // 如果找不到返回null
            if (result == null)
                return null;
            // 只有两者是相同级别时才返回
            if (result.Level == node.Level)
            {
                // Same Level rule as GetNextSiblingNode: a visible node at another level at that
                // offset gives null.
                return result;
            }
            // 不再一个级别上，返回null
            return null;
        }

        /// <summary>
        /// 返回指定节点前面的可见节点。
        /// </summary>
        /// <param name="specifiedNode">指定的节点。</param>
        /// <param name="offSet">偏移量。</param>
        /// <returns>指定节点前面的可见节点。</returns>
        private Node GetPreviousVisibleNode(Node specifiedNode, int offSet)
        {
            // Walks PreviousNode links and counts only nodes that pass the visibility rule, until
            // offSet of them have been passed.
            int i = 0;
            Node seekNode = specifiedNode;

            // A null start node returns the last visible node in nodesAll, whatever the offset is.
            if (specifiedNode == null)
                return GetLastVisibleNode();

            // There is no offSet-0 shortcut here. The do-while always takes at least one step
            // back, so offSet 0 returns the immediately preceding node whether it is visible or
            // not.
            do
            {
                seekNode = seekNode.PreviousNode;
                if (seekNode != null)
                {
                    if (seekNode.Hide == false && string.IsNullOrEmpty(filter) == true)
                        i++;
                    if (seekNode.Hide == false && string.IsNullOrEmpty(filter) == false && seekNode.NodeTreeFilterValidated == true)
                            i++;
                    
                }
                else
                    return null;

            } while (i < offSet);

            return seekNode;
        }

        /// <summary>
        /// 获取当前的可视节点中的顶端可见节点。
        /// </summary>
        /// <param name="currentTopMostVisibleNodeIndex">当前顶端可见节点的索引。</param>
        /// <param name="prevTopMostVisibleNodeIndex">上一个顶端可见节点的索引。</param>
        /// <returns>顶端可见节点。</returns>
        private Node GetTopMostVisibleNode(int currentTopMostVisibleNodeIndex, int prevTopMostVisibleNodeIndex)
        {
            // Finds the new top row after scrolling from row prevTopMostVisibleNodeIndex to
            // currentTopMostVisibleNodeIndex.
            int i = 0;
            // A previous index of 0 means a fresh walk from the first visible node, so the stored
            // topMostVisibleNode is not used.
            if (prevTopMostVisibleNodeIndex == 0)
            {
                Node seekNode = GetFirstVisibleNode();
                Node result = seekNode;
                if (visibleNodeCount > 0)
                {
                    if (currentTopMostVisibleNodeIndex - prevTopMostVisibleNodeIndex > 0)
                    {
                        do
                        {
                            seekNode = GetNextVisibleNode(seekNode, 1);
                            // Running out of nodes returns the last node reached rather than null,
                            // which clamps the top row. Example: current 5, prev 0, with only 3
                            // visible nodes: the walk stops on the third one.
                            if (seekNode == null)
                                return result;
                            i++;
                            result = seekNode;
                        } while (i < (currentTopMostVisibleNodeIndex - prevTopMostVisibleNodeIndex));
                    }
                    return seekNode;
                }
                else
                    return seekNode;
            }
            else
            {
                // Otherwise the move is relative to the stored topMostVisibleNode, by the index
                // difference, forward or backward. Either call can return null if the walk leaves
                // the list.
                if (currentTopMostVisibleNodeIndex >= prevTopMostVisibleNodeIndex)
                    return GetNextVisibleNode(topMostVisibleNode, currentTopMostVisibleNodeIndex - prevTopMostVisibleNodeIndex);
                else
                    return GetPreviousVisibleNode(topMostVisibleNode, prevTopMostVisibleNodeIndex - currentTopMostVisibleNodeIndex);
            }
        }

        /// <summary>
        /// 获取所有的可见节点的数目。
        /// </summary>
        /// <returns>所有的可见节点的数目。</returns>
        private int GetVisibleNodeCountAll()
        {
            // Counts every node in nodesAll that passes the visibility rule. The two conditions
            // exclude each other, so each node is counted at most once.
            int i = 0;
            foreach (Node node in nodesAll)
            {
                if (node.Hide == false && string.IsNullOrEmpty(filter) == true)
                    i++;
                if (node.Hide == false && string.IsNullOrEmpty(filter) == false && node.NodeTreeFilterValidated == true)
                        i++;
                
            }
            return i;
        }

        /// <summary>
        /// 获取节点在可视节点中的地址索引。
        /// </summary>
        /// <param name="node">给定节点</param>
        /// <returns>可视节点中的地址索引。</returns>
        private int GetVisibleNodeIndex(Node node)
        {
            // Gives the node's row position within the current page. It returns -1 for a node that
            // is off-screen or null.
            for (int i = 0; i < visibleNodes.Count; i++)
            {
                if (object.ReferenceEquals(visibleNodes[i], node))
                {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// 获取View中的可视节点。
        /// </summary>
        /// <param name="vNodeCount">可视节点的数量。</param>
        /// <returns></returns>
        private ReadOnlyNodeCollection GetVisibleNodes(int vNodeCount)
        {
            // Builds a new collection of up to vNodeCount rows, starting at topMostVisibleNode and
            // stepping one visible node at a time. It stops early at the end of the list.
            Node seekNode = topMostVisibleNode;
            ReadOnlyNodeCollection nodes = new ReadOnlyNodeCollection();
            if (topMostVisibleNode == null)
                return nodes;
            int i = 0;
            // Because this is a do-while, the top node is always added when it exists, even if
            // vNodeCount is 0 or less.
            do
            {
                nodes.Add(seekNode);
                seekNode = GetNextVisibleNode(seekNode, 1);
                i++;
            } while ((i < vNodeCount) && (seekNode != null));
            return nodes;
        }

        /// <summary>
        /// 判断选中节点之后是否还有可见节点.
        /// </summary>
        /// <returns>存在可见节点时返回真.</returns>
        private bool HasNextNode()
        {
            // With nothing selected, any visible node counts as a next node, since navigation can
            // start at the first one.
            if (selectedNodes.Count == 0)
            {
                Node nodeFirst = this.GetFirstVisibleNode();
                if (nodeFirst != null)
                    return true;
                return false;
            }

            // Otherwise the check starts from the last entry of selectedNodes.
            Node next = this.GetNextVisibleNode(this.selectedNodes[this.selectedNodes.Count - 1], 1);
            if (next != null)
                return true;
            return false;
        }

        /// <summary>
        /// 判断选中节点之前是否还有可见节点.
        /// </summary>
        /// <returns>存在可见节点时返回真.</returns>
        private bool HasPreviousNode()
        {
            // With nothing selected, the answer is the same as in HasNextNode: true if any visible
            // node exists.
            if (selectedNodes.Count == 0)
            {
                Node nodeFirst = this.GetFirstVisibleNode();
                if (nodeFirst != null)
                    return true;
                return false;
            }

            // The backward check starts from the first entry of selectedNodes.
            Node prev = this.GetPreviousVisibleNode(this.selectedNodes[0], 1);
            if (prev != null)
                return true;
            return false;
        }
        
        /// <summary>
        /// 隐藏节点域的控件。
        /// </summary>
        private void HideNodeFieldControlSkipFocus()
        {
            // The flag is cleared first. Each editor is null-checked because InitializeView leaves
            // them null when disableNodeFieldControl is true. Only Visible is changed; no focus
            // calls are made here.
            this.nodeFieldControlIsVisible = false;

            if (this.nodeFieldComboBox != null && this.nodeFieldComboBox.Visible == true)
            {
                this.nodeFieldComboBox.Visible = false;
            }

            if (this.nodeFieldDTPicker != null && this.nodeFieldDTPicker.Visible == true)
            {
                this.nodeFieldDTPicker.Visible = false;
            }

            if (this.nodeFieldGridTextBox != null && this.nodeFieldGridTextBox.Visible == true)
            {
                this.nodeFieldGridTextBox.Visible = false;
            }

            if (this.nodeFieldButton != null && this.nodeFieldButton.Visible == true)
            {
                this.nodeFieldButton.Visible = false;
            }
        }

        /// <summary>
        /// 为节点及其子节点集合订阅事件处理程序
        /// </summary>
        /// <param name="node">给定节点</param>
        private void HookNodeEventHandler(Node node)
        {
            // Subscribes the node's own events and the events of its direct child collection. It
            // does not walk into the children themselves. Calling it twice for the same node
            // subscribes each handler twice, since += does not check for duplicates.
            node.NodeChanged += this.View_NodeChanged;
            node.NodeExpansionChanged += this.View_NodeExpansionChanged;
            node.NodeFieldValueChanged += this.View_NodeFieldValueChanged;
            node.NodeSelectedChanged += this.View_NodeSelectedChanged;
            node.RemoveNode += this.View_NodeRemoveNode;

            // Uses the same collection handlers as the root nodes collection in InitializeView,
            // except that NodeCleared is not hooked here.
            node.Nodes.BeginLoad += this.View_BeginLoad;
            node.Nodes.EndLoad += this.View_EndLoad;
            node.Nodes.NodeAdded += this.View_NodeAdded;
            node.Nodes.NodeInserted += this.View_NodeInserted;
            node.Nodes.NodeRemoved += this.View_NodeRemoved;
        }

        /// <summary>
        /// 初始化View控件的属性并订阅事件。
        /// </summary>
        /// <param name="disableNodeFieldControl">节点域控制关闭</param>
        private void InitializeView(bool disableNodeFieldControl)
        {
            //以下初始化顺序切记不要随意更改
            this.imageList = new ImageList();
            // The pens below read nodeFieldControlBorder and nodeFieldControlCoreInactive, so
            // those colors must already hold their values when this runs.
            this.imageList.ColorDepth = ColorDepth.Depth24Bit;
            this.fieldControlBorderPen = new Pen(nodeFieldControlBorder, 1);
            this.fieldControlBorderInactivePen = new Pen(nodeFieldControlCoreInactive, 1);

            // Together these styles make the control paint itself in Paint, through an off-screen
            // buffer, with no separate background erase, which reduces flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            borderColor = Color.FromKnownColor(KnownColor.ControlDark);
            borderStyle = BorderStyle.FixedSingle;

            nodeHeight = DEFAULT_NODE_HEIGHT;
            nodeIndent = DEFAULT_NODE_INDENT;

            nodeFilter = new NodeFilter();

            // The root collection is the only one that also handles NodeCleared.
            nodes = new NodeCollection();
            nodes.BeginLoad += this.View_BeginLoad;
            nodes.EndLoad += this.View_EndLoad;
            nodes.NodeAdded += this.View_NodeAdded;
            nodes.NodeInserted += this.View_NodeInserted;
            nodes.NodeRemoved += this.View_NodeRemoved;
            nodes.NodeCleared += this.View_NodeCleared;

            // Footer rows use their own add and remove handlers and no insert handler.
            footerNodes = new NodeCollection();
            footerNodes.BeginLoad += this.View_BeginLoad;
            footerNodes.EndLoad += this.View_EndLoad;
            footerNodes.NodeAdded += this.View_FooterNodeAdded;
            footerNodes.NodeRemoved += this.View_FooterNodeRemoved;

            // nodesAll is the flat depth-first list that the searches in this file walk. Sorting
            // it raises NodeSorted.
            nodesAll = new ReadOnlyNodeCollection();
            nodesAll.NodeSorted += this.View_NodesAll_NodeSorted;
            selectedNodes = new ReadOnlyNodeCollection();
            visibleNodes = new ReadOnlyNodeCollection();

            // This Graphics is kept for the control's lifetime and is used by
            // GetNodeFieldTextRectangleF to measure text outside of painting.
            graphics = this.CreateGraphics();

            // A Windows Forms timer, so Tick runs on the UI thread every 50 ms once enabled. It
            // starts disabled.
            verticalScrollTimer = new Timer();
            verticalScrollTimer.Interval = 50;
            verticalScrollTimer.Enabled = false;
            verticalScrollTimer.Tick += this.VerticalScrollTimer_Tick;

            gridLineColor = defaultGridLineColor;

            // ArrowKeyPressed is this control's own event. Its handler is wired along with the
            // standard input events below.
            ArrowKeyPressed += this.View_ArrowKeyPressed;

            DoubleClick += this.View_DoubleClick;
            // GotFocus and LostFocus share one handler.
            GotFocus += this.View_FocusChanged;
            LostFocus += this.View_FocusChanged;
            KeyDown += this.View_KeyDown;
            KeyUp += this.View_KeyUp;
            MouseDown += this.View_MouseDown;
            MouseMove += this.View_MouseMove;
            MouseUp += this.View_MouseUp;
            MouseWheel += this.View_MouseWheel;
            Paint += this.View_Paint;
            Resize += this.View_Resize;
            // When disabled, the editor fields stay null, which HideNodeFieldControlSkipFocus
            // allows for.
            if (!disableNodeFieldControl)
            {
                InitializeNodeFieldControl();
            }
        }

        /// <summary>
        /// 初始化View的节点域控制单位。
        /// </summary>
        private void InitializeNodeFieldControl()
        {
            #region "NodeFieldButton" of ControlBase

            //
            // NodeFieldButton
            //
            nodeFieldButton = new Button();
            // Each editor is created hidden and added to this control's Controls, so it can be
            // shown later over a cell as a child of the View.
            nodeFieldButton.FlatStyle = FlatStyle.System;
            nodeFieldButton.Visible = false;
            nodeFieldButton.Click += this.NodeFieldControl_ButtonClick;

            this.Controls.Add(nodeFieldButton);

            #endregion

            #region "NodeFieldComboBox" of ControlBase

            //
            // NodeFieldComboBox
            //
            nodeFieldComboBox = new ComboBox();
            // The combo box only reports focus changes.
            nodeFieldComboBox.Visible = false;
            nodeFieldComboBox.GotFocus += this.NodeFieldControl_FocusChanged;
            nodeFieldComboBox.LostFocus += this.NodeFieldControl_FocusChanged;

            this.Controls.Add(nodeFieldComboBox);

            #endregion

            #region "NodeFieldDTPicker" of ControlBase

            //
            // NodeFieldDTPicker
            //
            nodeFieldDTPicker = new DateTimePicker();
            nodeFieldDTPicker.Visible = false;

            nodeFieldDTPicker.GotFocus += this.NodeFieldControl_FocusChanged;
            nodeFieldDTPicker.LostFocus += this.NodeFieldControl_FocusChanged;
            // Date changes made in the picker are reported through ValueChanged.
            nodeFieldDTPicker.ValueChanged += this.NodeFieldControl_DTPickerValueChanged;

            this.Controls.Add(nodeFieldDTPicker);

            #endregion

            #region "NodeFieldGridTextBox" of ControlBase

            //
            // NodeFieldGridTextBox
            //
            nodeFieldGridTextBox = new GridTextBox();
            // The grid text box has no border of its own and carries the most handlers: button
            // click, text change, keys, leave, selection, focus.
            nodeFieldGridTextBox.BorderStyle = BorderStyle.None;
            nodeFieldGridTextBox.Visible = false;

            nodeFieldGridTextBox.ButtonClick += this.NodeFieldControl_DropButtonClick;
            nodeFieldGridTextBox.TextChanged += this.NodeFieldControl_TextChanged;
            nodeFieldGridTextBox.KeyDown += this.NodeFieldControl_KeyDown;
            nodeFieldGridTextBox.Leave += this.NodeFieldControl_Leave;
            nodeFieldGridTextBox.SelectedItemChanged += this.NodeFieldControl_GridTextBoxSelectedItemChanged;
            nodeFieldGridTextBox.GotFocus += this.NodeFieldControl_FocusChanged;
            nodeFieldGridTextBox.LostFocus += this.NodeFieldControl_FocusChanged;

            this.Controls.Add(nodeFieldGridTextBox);

            #endregion
        }

        /// <summary>
        /// 刷新热点节点所在的区域。
        /// </summary>
        private void RefreshHotNodeRegion()
        {
            // Invalidates the row band where the hot node was, at hotNodeOffsetPrevious ×
            // nodeHeight from the top of the control. The height is nodeHeight + 1 so the line
            // below the row is repainted too. Example: offset 3 and nodeHeight 20 give Y 60 and
            // height 21.
            RectangleF rect = new RectangleF();
            rect.X = 0;
            rect.Y = this.hotNodeOffsetPrevious * nodeHeight;
            rect.Height = nodeHeight + 1;
            rect.Width = this.Width;

            Invalidate(new Region(rect));
            // With no hot node now, only the old row is repainted.
            if (hotNode == null) return;


            rect.X = 0;
            // Then the band at the new hot row's offset is invalidated the same way.
            rect.Y = this.hotNodeOffset * nodeHeight;
            rect.Height = nodeHeight + 1;
            rect.Width = this.Width;

            Invalidate(new Region(rect));
        }

        /// <summary>
        /// 刷新选中的节点。
        /// </summary>
        private void RefreshSelectedNodeRegion()
        {
            // Invalidates the current and the previous selected rows. Nothing is done when there
            // is no selection.
            if (selectedNode == null)
                return;

            RectangleF rect = new RectangleF();
            RectangleF rectPrev = new RectangleF();
            rect.X = 0;
            // An offset of -1 from GetVisibleNodeIndex places this band above the client area.
            rect.Y = selectedNodeOffset * nodeHeight;
            rect.Height = nodeHeight + 1;
            rect.Width = this.Width;

            Invalidate(new Region(rect));

            rectPrev.X = 0;
            rectPrev.Y = selectedNodeOffsetPrevious * nodeHeight;
            rectPrev.Height = nodeHeight + 1;
            rectPrev.Width = this.Width;

            Invalidate(new Region(rectPrev));
        }

        /// <summary>
        /// 根据上一个最上端的节点索引刷新显示
        /// </summary>
        /// <param name="prevTopMostVisibleNodeIndex">上一个最上端的节点索引</param>
        private void RefreshDisplay(int prevTopMostVisibleNodeIndex)
        {
            //获取当前最上端的可视节点

            this.topMostVisibleNode = this.GetTopMostVisibleNode(this.topMostVisibleNodeIndex, prevTopMostVisibleNodeIndex);
            //获取可视节点
            this.visibleNodes = this.GetVisibleNodes(this.visibleNodeCount);

            // The order matters. topMostVisibleNode must be set before GetVisibleNodes starts from
            // it, and visibleNodes must be rebuilt before the selected node is looked up in it. A
            // result of -1 means the selected node is off the page.
            this.selectedNodeOffset = this.GetVisibleNodeIndex(this.selectedNode);

            //设置可视节点与页脚节点的边界
            this.SetVisibleNodesBounds();
            this.SetFooterNodesBounds();

            // Repaints the whole control, rather than individual rows, after a scroll.
            this.Invalidate();

            // Saved after the repaint, so the next RefreshSelectedNodeRegion also repaints this
            // row.
            this.selectedNodeOffsetPrevious = this.selectedNodeOffset;
        }

        /// <summary>
        /// 重置"以鼠标为焦点的拖动所有节点的一个集合"。
        /// </summary>
        private void ResetMouseDragSelectedNodes()
        {
            // Clears each node's selected field before emptying the list, so no node keeps its
            // flag after leaving selectedNodes. No repaint is requested here.
            for (int i = 0; i < selectedNodes.Count; i++)
            {
                selectedNodes[i].selected = false;
            }
            selectedNodes.Clear();
        }

    }

}
