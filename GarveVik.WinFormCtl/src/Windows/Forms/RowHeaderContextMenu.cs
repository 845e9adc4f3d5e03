/*
 * Builds the row-header context menu on ContextMenuBase by putting an append item, a separator and
 * a row-height item into the inherited contextMenu. It re-raises the two item clicks as
 * AppendClick and SetRowHeightClick. menuAppend is assigned here but declared in the base class.
 */
using System;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 行头上快捷菜单
    /// </summary>
    public class RowHeaderContextMenu : ContextMenuBase
    {
        #region 声明
        /// <summary>
        /// 插入按钮单击事件
        /// </summary>
        public event EventHandler AppendClick;
        /// <summary>
        /// 设置行高按钮单击事件
        /// </summary>
        public event EventHandler SetRowHeightClick;

        private MenuItem menuSeperator3;
        private MenuItem menuSetRowHeight;

        private string menuAppendText = "追加(&A)";
        private string menuSetRowHeightText = "行高(&H)";
        private bool menuAppendEnabled = true;
        private bool menuAppendVisible = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// 创建一实例对象
        /// </summary>
        public RowHeaderContextMenu()
            : base()
        {
            // The initial enabled and visible state come from the backing fields, which are both
            // true at this point.
            menuAppend = new MenuItem(menuAppendText, new EventHandler(Append_Click));
            menuAppend.Enabled = menuAppendEnabled;
            menuAppend.Visible = menuAppendVisible;

            menuSeperator3 = new MenuItem("-");
            menuSetRowHeight = new MenuItem(menuSetRowHeightText, new EventHandler(SetRowHeight_Click));

            // The order of these Add calls is the display order: append, separator, row height.
            this.contextMenu.MenuItems.Add(menuAppend);
            this.contextMenu.MenuItems.Add(menuSeperator3);
            this.contextMenu.MenuItems.Add(menuSetRowHeight);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置插入菜单的可见性
        /// </summary>
        public bool MenuAppendVisible
        {
            // The getter reads the menu item itself. The menuAppendVisible field only records the
            // last value set and is read nowhere after construction, and the same holds for
            // menuAppendEnabled.
            get { return this.menuAppend.Visible; }
            set 
            {
                this.menuAppend.Visible = value;
                this.menuAppendVisible = value;
            }
        }
        /// <summary>
        /// 获取或设置插入菜单的可用性
        /// </summary>
        public bool MenuAppendEnabled
        {
            get { return this.menuAppend.Enabled; }
            set 
            {
                this.menuAppend.Enabled = value;
                this.menuAppendEnabled = value;
            }
        }
        /// <summary>
        /// 获取或设置行高菜单的可用性
        /// </summary>
        public bool MenuSetRowHeightEnabled
        {
            // There is no backing field here: the row-height item alone holds this state.
            get { return menuSetRowHeight.Enabled; }
            set { menuSetRowHeight.Enabled = value; }
        }
        #endregion

        #region 事件回调
        private void Append_Click(object sender, EventArgs e)
        {
            // Subscribers receive this menu as sender, not the MenuItem, along with a new empty
            // EventArgs; with no subscriber the click does nothing.
            if (AppendClick != null)
                AppendClick(this, new EventArgs());
        }
        private void SetRowHeight_Click(object sender, EventArgs e)
        {
            if (SetRowHeightClick != null)
                SetRowHeightClick(this, new EventArgs());
        }
        #endregion
    }
}
