using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 布局面板中承载的表格集合
    /// </summary>
    /// <remarks>
    /// Each grid sits in one layout column and row. It is read back by its position in the order
    /// of adding, or by its column and row. The grids are children of the panel, so they are drawn
    /// and laid out by it.
    /// </remarks>
    public class LayoutPanelGridCollection : IEnumerable<Grid>
    {
        /// <summary>
        /// Raised after every grid has been taken out, so the panel can drop its cell records.
        /// </summary>
        public event EventHandler LayoutGridCleared;

        private LayoutPanel owner;
        private ArrayList list;

        public LayoutPanelGridCollection(LayoutPanel owner)
        {
            this.owner = owner;
            list = new ArrayList();
        }

        /// <summary>
        /// 获取集合中表格的数量
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// 获取按添加顺序指定索引处的表格。索引无效时返回null。
        /// </summary>
        public Grid this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                    return (Grid)list[index];
                return null;
            }
        }

        /// <summary>
        /// 获取布局面板指定列、行处的表格。该处没有表格时返回null。
        /// </summary>
        public Grid this[int column, int row]
        {
            get
            {
                foreach (LayoutPanel.OccupiedCell cell in owner.occupiedCells)
                {
                    if (cell.Column == column && cell.Row == row)
                        return cell.control as Grid;
                }
                return null;
            }
        }

        /// <summary>
        /// 在布局面板的指定列、行处添加表格
        /// </summary>
        /// <remarks>
        /// The cell is recorded before the grid becomes a child, so the layout pass that adding a
        /// child starts already places it. GridAdded is raised last, when the grid can be found by
        /// its column and row.
        /// </remarks>
        public void Add(Grid grid, int column, int row)
        {
            owner.CreateOccupiedCell(grid, column, row);
            list.Add(grid);
            ((Control)owner).Controls.Add(grid);
            owner.HookEventHandler(grid);
            owner.DoDockAndAnchorLayout();
            owner.PerformGridAdded(grid, column, row);
        }

        /// <summary>
        /// 移除所有表格
        /// </summary>
        /// <remarks>
        /// GridRemoved is raised for each grid while its cell record still gives its column and row.
        /// </remarks>
        public void Clear()
        {
            while (list.Count > 0)
            {
                Grid grid = (Grid)list[list.Count - 1];
                owner.PerformGridRemoved(grid);
                owner.UnhookEventHandler(grid);
                list.RemoveAt(list.Count - 1);
                ((Control)owner).Controls.Remove(grid);
            }
            if (LayoutGridCleared != null)
                LayoutGridCleared(this, EventArgs.Empty);
        }

        public IEnumerator<Grid> GetEnumerator()
        {
            for (int i = 0; i < list.Count; i++)
                yield return (Grid)list[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
