namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 连续打印的一条数据：Cells 按名称填入页眉、页脚和表头中同名的单元格，Nodes 是打印在
    /// 表格明细区的行（最多 ContinuousPrintingSettings.DetailCountPerData 行）。
    /// </summary>
    public class ContinuousPrintingData
    {
        private ContinuousPrintingCellCollection cells;
        private NodeCollection nodes;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ContinuousPrintingData()
        {
            this.cells = new ContinuousPrintingCellCollection();
            this.nodes = new NodeCollection();
        }

        /// <summary>
        /// 单元格数据集合（名称、值）
        /// </summary>
        public ContinuousPrintingCellCollection Cells
        {
            get
            {
                return this.cells;
            }
        }

        /// <summary>
        /// 明细行集合；each node's Spans follow the columns of the printing grid.
        /// </summary>
        public NodeCollection Nodes
        {
            get
            {
                return this.nodes;
            }
        }
    }
}
