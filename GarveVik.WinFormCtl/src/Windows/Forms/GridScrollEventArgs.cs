namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System;

    /// <summary>
    /// 为 GridScroll 事件提供数据。
    /// </summary>
    public class GridScrollEventArgs : EventArgs
    {
        private int newValue;

        /// <summary>
        /// 初始化 GarveVik.WinFormCtl.Windows.Forms.GridScrollEventArgs 类的新实例。
        /// </summary>
        /// <param name="newValue">
        /// 用来指示 Grid 的最上面或最左面的那个可视列或可视行的索引值。
        /// </param>
        public GridScrollEventArgs(int newValue)
        {
            // Stored as given; no range check is made.
            this.newValue = newValue;
        }

        /// <summary>
        /// 获取用来指示 Grid 的最上面或最左面的那个可视列或可视行的索引值。
        /// </summary>
        public int NewValue
        {
            get
            {
                return newValue;
            }
        }
    }
}
