/*
 * Finds edge nodes of the view: the last entry of visibleNodes, and the first node in nodesAll
 * that is not hidden and, when a filter text is set, has passed the tree filter.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 查询相关
    /// </summary>
    public partial class View
    {
        #region 取最后可见结点
        /// <summary>
        /// 取最后可见结点
        /// </summary>
        private Node GetBottomMostVisibleNode()
        {
            // Returns null when no node is visible, so callers must handle an empty view.
            if (visibleNodes.Count > 0)
            {
                return visibleNodes[visibleNodes.Count - 1];
            }
            return null;
        }
        #endregion

        #region 获取第一个可见节点
        /// <summary>
        /// 获取当前视图第一个可见节点
        /// </summary>
        /// <returns>返回第一个可见节点</returns>
        private Node GetFirstVisibleNode()
        {
            for (var i = 0; i < nodesAll.Count; i++)
            {
                // With a null or empty filter any unhidden node qualifies; otherwise
                // NodeTreeFilterValidated must also be true.
                if (!nodesAll[i].Hide && String.IsNullOrEmpty(filter))
                {
                    return nodesAll[i];
                }
                else if (!nodesAll[i].Hide && !String.IsNullOrEmpty(filter) && nodesAll[i].NodeTreeFilterValidated)
                {
                    return nodesAll[i];
                }
            }
            return null;
        }
        #endregion
    }
}
