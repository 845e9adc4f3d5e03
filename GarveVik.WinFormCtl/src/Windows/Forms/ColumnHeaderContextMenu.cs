/*
 * Context menu for a column header whose items are rebuilt each time it pops up, according to
 * Style. In ColumnHeaderManager style it lists one checkable item per field of the owning
 * ColumnHeader, then a separator and a customize item. In Default style it builds append,
 * separator and column-width items. Clicking a field item toggles that field's Hide flag and
 * raises ColumnHeaderFieldMenuItemClick, and the fixed items raise their own events with this menu
 * as sender. The build methods create new MenuItem objects on each build, so the public Enabled
 * and Visible setters also store the value in private flags that each build reapplies.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class ColumnHeaderContextMenu : ContextMenuBase, IDisposable
    {
        #region - 事件 -

        public event EventHandler AppendClick;
        public event EventHandler SetColumnWidthClick;
        public event EventHandler<MenuItemEventArgs> ColumnHeaderFieldMenuItemClick;
        public event CancelEventHandler CustomizeClick;

        /// <summary>
        /// 上下文菜单的样式改变的事件
        /// </summary>
        /// <remarks>
        /// 该事件的处理程序由ColumnHeader类来处理，ColumnHeaderContextMenu类只负责激发该事件
        /// </remarks>
        internal event EventHandler ContextMenuStyleChanged;

        #endregion

        #region - 变量 -

        /// <summary>
        /// The ampersand in each text marks the item's keyboard access letter.
        /// </summary>
        internal string menuAppendText = "追加(&A)";                            //追加菜单项的文本
        internal string menuSetColumnWidthText = "列宽(&W)";                    //设定列宽菜单项的文本
        internal string menuCustomizeText = "自定义(&U)...";                    //自定义菜单项的文本

        /// <summary>
        /// These flags remember Enabled/Visible across rebuilds, because the build methods
        /// create new MenuItem objects and copy these values onto them.
        /// </summary>
        private bool menuAppendEnabled = true;
        private bool menuAppendVisible = true;
        private bool menuSetColumnWidthEnabled = true;
        private bool menuSetColumnWidthVisible = true;
        private bool menuCustomizeEnabled = true;
        private bool menuCustomizeVisible = true;
        private bool menuSeperatorVisible = true;

        /// <summary>
        /// These are replaced on every build, so a reference held outside this class may point at
        /// an item no longer in the menu.
        /// </summary>
        internal MenuItem menuSeperator3;
        internal MenuItem menuSetColumnWidth;
        internal MenuItem menuCustomize;

        /// <summary>
        /// Written directly by code in the assembly, the field bypasses the Style setter and its
        /// change event.
        /// </summary>
        internal ColumnHeaderContextMenuStyle style;
        internal ColumnHeader columnHeader;       //该上下文菜单属性的所有者

        private bool disposed;
        #endregion

        #region - 属性 -

        //-- menuAppend属性中的公共属性 ----------------------------------------------------------
        public bool MenuAppendVisible
        {
            // The getter reads the current menu item, while the setter also records the value for
            // the next rebuild.
            get { return menuAppend.Visible; }
            set { menuAppend.Visible = value; menuAppendVisible = value; }
        }
        public bool MenuAppendEnabled
        {
            get { return menuAppend.Enabled; }
            set { menuAppend.Enabled = value; menuAppendEnabled = value; }
        }
        //-------------------------------------------------------------------------------
        //-- menuSetColumnWidth属性中的公共属性 ----------------------------------------------------------
        public bool MenuSetColumnWidthEnabled
        {
            get { return menuSetColumnWidth.Enabled; }
            // The null check lets this be set before the first build; the stored flag is then
            // applied when BuildPredefinedMenuItems creates the item.
            set { if (menuSetColumnWidth != null) { menuSetColumnWidth.Enabled = value; } menuSetColumnWidthEnabled = value; }
        }
        public bool MenuSetColumnWidthVisible
        {
            get { return menuSetColumnWidth.Visible; }
            set { if (menuSetColumnWidth != null) { menuSetColumnWidth.Visible = value; } menuSetColumnWidthVisible = value; }
        }
        //-------------------------------------------------------------------------------
        //-- menuCustomize属性中的公共属性 ----------------------------------------------------------
        public bool MenuCustomizeEnabled
        {
            get { return menuCustomize.Enabled; }
            set { if (menuCustomize != null) { menuCustomize.Enabled = value; } menuCustomizeEnabled = value; }
        }
        public bool MenuCustomizeVisible
        {
            get { return menuCustomize.Visible; }
            set { if (menuCustomize != null) { menuCustomize.Visible = value; } menuCustomizeVisible = value; }
        }
        //-------------------------------------------------------------------------------
        public bool MenuSeperatorVisible
        {
            get { return this.menuSeperator3.Visible; }
            set { if (this.menuSeperator3 != null) { this.menuSeperator3.Visible = value; } menuSeperatorVisible = value; }
        } 
        
        /// <summary>
        /// 上下文菜单的样式
        /// </summary>
        internal ColumnHeaderContextMenuStyle Style
        {
            get { return style; }
            set
            {
                // Assigning the same style again raises no event.
                if (style != value)
                {
                    //--更改样式
                    style = value;
                    //--触发上下文菜单的样式改变的事件
                    if (ContextMenuStyleChanged != null)
                    {
                        ContextMenuStyleChanged(this, new EventArgs());
                    }
                }
            }
        }
        #endregion

        #region - 预定义菜单项事件的处理 -

        private void Append_Click(object sender, EventArgs e)
        {
            if (AppendClick != null)
            {
                // The event is re-raised with this menu as sender, not the clicked MenuItem.
                AppendClick(this, new EventArgs());
            }
        }

        private void SetColumnWidth_Click(object sender, EventArgs e)
        {
            if (SetColumnWidthClick != null)
            {
                SetColumnWidthClick(this, new EventArgs());
            }
        }

        private void Customize_Click(object sender, EventArgs e)
        {
            if (CustomizeClick != null)
            {
                // A handler can set Cancel. Unless it does, the field items' checkmarks are
                // re-read from the fields' Hide flags. With no subscriber, nothing happens at all.
                CancelEventArgs eArgs = new CancelEventArgs();
                CustomizeClick(this, eArgs);
                if (!eArgs.Cancel)
                {
                    RefreshCustomizedMenuItemCheckState();
                }
            }
        } 

        #endregion

        #region - 公共方法 -
        //-- BuildCustomizedMenuItems公共方法 ----------------------------------------------------------

        /// <summary>
        /// 将所属的columnHeader对象的字段添加主上下文菜单
        /// </summary>       
        /// <remarks>
        /// 该方法在插入和追加按钮的Click事件、或自定义对话框的OK按钮的Click事件中被调用
        /// </remarks>
        internal void BuildCustomizedMenuItems()
        {
            // Each item shows the field's Text and is checked when the field is not hidden. That
            // text is the only link back to the field when the item is clicked.
            for (int i = 0; i < columnHeader.Fields.Count; i++)
            {
                MenuItem columnField = new MenuItem(columnHeader.Fields[i].Text);
                columnField.Checked = !columnHeader.Fields[i].Hide;
                columnField.Click += new EventHandler(ContextMenu_ColumnHeaderFieldMenuItemClicked);
                InnerContextMenu.MenuItems.Add(columnField);
            }
            InnerContextMenu.MenuItems.Add(menuSeperator1);
            // A new customize item is created on every build, taking its Enabled and Visible state
            // from the stored flags.
            menuCustomize = new MenuItem(menuCustomizeText, new EventHandler(Customize_Click));
            menuCustomize.Enabled = menuCustomizeEnabled;
            menuCustomize.Visible = menuCustomizeVisible;
            InnerContextMenu.MenuItems.Add(menuCustomize);
        }
        //-------------------------------------------------------------------------------
        //-- BuildPredefinedMenuItems公共方法 ----------------------------------------------------------

        /// <summary>
        /// 构造预定义的上下文菜单的项：“追加(&A)”、“｜--”、“列宽(&W)”"
        /// </summary>
        internal void BuildPredefinedMenuItems()
        {
            // Clearing first keeps repeated popups from stacking duplicate items. The base class
            // builds its own items, and these three are appended after them in the order append,
            // separator, width.
            ClearPredefinedMenuItems();
            base.BuildPredefinedMenuItems();

            menuAppend = new MenuItem(menuAppendText, new EventHandler(Append_Click));
            menuAppend.Enabled = menuAppendEnabled;
            menuAppend.Visible = menuAppendVisible;


            menuSeperator3 = new MenuItem("-");
            menuSeperator3.Visible = menuSeperatorVisible;


            menuSetColumnWidth = new MenuItem(menuSetColumnWidthText, new EventHandler(SetColumnWidth_Click));
            menuSetColumnWidth.Enabled = menuSetColumnWidthEnabled;
            menuSetColumnWidth.Visible = menuSetColumnWidthVisible;


            contextMenu.MenuItems.Add(menuAppend);

            contextMenu.MenuItems.Add(menuSeperator3);
            contextMenu.MenuItems.Add(menuSetColumnWidth);
        }
        //-------------------------------------------------------------------------------
        //-- ClearCustomizedMenuItems公共方法 ----------------------------------------------------------

        /// <summary>
        /// 撤除courseHeaderField中的对应项目
        /// </summary>
        internal void ClearCustomizedMenuItems()
        {
            // Walks backwards so each RemoveAt does not shift items not yet visited. Every item in
            // the inner menu is removed, including the separator and customize items.
            for (int i = InnerContextMenu.MenuItems.Count - 1; i >= 0; i--)
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method.
                InnerContextMenu.MenuItems[i].Click -= new EventHandler(ContextMenu_ColumnHeaderFieldMenuItemClicked);
                InnerContextMenu.MenuItems.RemoveAt(i);
            }
        } 
        //-------------------------------------------------------------------------------

        /// <summary>
        /// 撤除预定义的菜单项
        /// </summary>
        internal void ClearPredefinedMenuItems()
        {
            base.ClearPredefinedMenuItems();
            // This block is skipped until BuildPredefinedMenuItems has run at least once.
            if (menuSetColumnWidth != null)
            {
                if (menuAppend != null)
                {
                    menuAppend.Click -= new EventHandler(Append_Click);
                    contextMenu.MenuItems.Remove(menuAppend);
                }
                if (menuSetColumnWidth != null)
                {
                    menuSetColumnWidth.Click -= new EventHandler(SetColumnWidth_Click);
                    InnerContextMenu.MenuItems.Remove(menuSetColumnWidth);
                }                
                if (menuSeperator3 != null)
                {
                    contextMenu.MenuItems.Remove(menuSeperator3);
                }
            }
        }
        #endregion

        #region - 构造方法 -

        public ColumnHeaderContextMenu(ColumnHeader columnHeader)
        {
            this.columnHeader = columnHeader;

            // The menu content is rebuilt in the Popup handler, just before the menu is shown.
            this.InnerContextMenu.Popup += new EventHandler(InnerContextMenu_Popup);            
        } 
        #endregion

        #region - 私有方法 -
        //-- ContextMenu_ColumnHeaderFieldMenuItemClicked方法 ----------------------------------------------------------

        /// <summary>
        /// 非预定义主上下文菜单的项目的点击事件的处理
        /// </summary>
        private void ContextMenu_ColumnHeaderFieldMenuItemClicked(object sender, EventArgs e)
        {            
            for (int i = 0; i < InnerContextMenu.MenuItems.Count; i++)
            {
                // Only a sender that is currently in the inner menu is handled.
                if (sender == InnerContextMenu.MenuItems[i])
                {
                    for (int j = 0; j < columnHeader.Fields.Count; j++)
                    {
                        MenuItem currentItem = sender as MenuItem;
                        // Fields are matched by Text. If two fields share a text, only the first
                        // is toggled, because the method returns after the first match. For
                        // example, a checked item whose text matches a field becomes unchecked,
                        // that field's Hide is set to true, and the event fires with both the
                        // field and the item.
                        if (currentItem.Text == columnHeader.Fields[j].Text)
                        {
                            if (currentItem.Checked)
                            {
                                currentItem.Checked = false;
                                columnHeader.Fields[j].Hide = true;
                                if (ColumnHeaderFieldMenuItemClick != null)                                
                                {
                                    ColumnHeaderFieldMenuItemClick(sender, new MenuItemEventArgs(columnHeader.Fields[j], currentItem));
                                }
                            }
                            else
                            {
                                currentItem.Checked = true;
                                columnHeader.Fields[j].Hide = false;
                                if (ColumnHeaderFieldMenuItemClick != null)
                                {
                                    ColumnHeaderFieldMenuItemClick(sender, new MenuItemEventArgs(columnHeader.Fields[j], currentItem));
                                }
                            }
                            return;
                        }
                    }
                }
            }
        }
        //-------------------------------------------------------------------------------
        //-- RefreshCustomizedMenuItemCheckState方法 ----------------------------------------------------------

        /// <summary>
        /// 更新主菜单中程序加进去的项目的选择状态
        /// </summary>
        private void RefreshCustomizedMenuItemCheckState()
        {
            for (int i = 0; i < InnerContextMenu.MenuItems.Count; i++)
            {
                for (int j = 0; j < columnHeader.Fields.Count; j++)
                {
                    // Items whose text matches no field, such as the separator and customize
                    // entries, keep their state. Each item is compared against every field.
                    if (InnerContextMenu.MenuItems[i].Text == columnHeader.Fields[j].Text)
                    {
                        if (columnHeader.Fields[j].Hide)
                        {
                            InnerContextMenu.MenuItems[i].Checked = false;
                        }
                        else
                        {
                            InnerContextMenu.MenuItems[i].Checked = true;
                        }
                    }

                }
            }
        }
        //-------------------------------------------------------------------------------

        /// <summary>
        /// 上下文菜单弹出事件的处理
        /// </summary>
        private void InnerContextMenu_Popup(object sender, EventArgs e)
        {
            // A style other than these two leaves the menu as it was.
            if (Style == ColumnHeaderContextMenuStyle.ColumnHeaderManager)
            {
                ClearCustomizedMenuItems();
                BuildCustomizedMenuItems();
            }
            if (Style == ColumnHeaderContextMenuStyle.Default)
            {
                BuildPredefinedMenuItems();
            }
        }        
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            //告诉垃圾收集器，不要调用析构函数：由于调用了方法直接把资源释放掉了
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes only the items that have been built. The disposed flag makes repeated calls
        /// harmless.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (menuSeperator3 != null)
                    {
                        menuSeperator3.Dispose();
                    }
                    if (menuSetColumnWidth != null)
                    {
                        menuSetColumnWidth.Dispose();
                    }
                    if (menuCustomize != null)
                    {
                        menuCustomize.Dispose();
                    }
                }
            }
            this.disposed = true;
        }
        #endregion
    }
}
