// Stand-in for DotNetMagic's Agile.WinForm.DotNetMagic.Controls.TabbedGroups: a panel holding one leaf of tabs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agile.WinForm.DotNetMagic.Controls
{
    public class TGCloseRequestEventArgs : EventArgs
    {
        private readonly TabPage tabPage;

        internal TGCloseRequestEventArgs(TabPage tabPage)
        {
            this.tabPage = tabPage;
        }

        /// <summary>The page asked to close.</summary>
        public TabPage TabPage
        {
            get { return tabPage; }
        }
    }

    /// <summary>
    /// Holds its pages in one leaf (a TabControl filling the panel). Right-clicking a tab offers
    /// <see cref="CloseMenuText"/>, which raises <see cref="PageCloseRequest"/>; without a handler the page is removed.
    /// </summary>
    public class TabbedGroups : Panel, ISupportInitialize
    {
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);

        private readonly TabControl tabControl = new TabControl();
        private readonly TabGroupLeaf leaf;
        private readonly TabGroupSequence rootSequence;
        private readonly ContextMenuStrip tabMenu = new ContextMenuStrip();
        private readonly ToolStripMenuItem closeItem = new ToolStripMenuItem("Close");
        private TabPage menuPage;

        public TabbedGroups()
        {
            leaf = new TabGroupLeaf(this, tabControl);
            rootSequence = new TabGroupSequence(this, leaf);
            tabControl.Dock = DockStyle.Fill;
            tabControl.MouseUp += new MouseEventHandler(tabControl_MouseUp);
            closeItem.Click += new EventHandler(closeItem_Click);
            tabMenu.Items.Add(closeItem);
            Controls.Add(tabControl);
        }

        public event PageCloseRequestHandler PageCloseRequest;

        /// <summary>The leaf new pages go to.</summary>
        public TabGroupLeaf ActiveLeaf
        {
            get { return leaf; }
        }

        public TabGroupSequence RootSequence
        {
            get { return rootSequence; }
        }

        /// <summary>Keeps at least one leaf; this panel always has exactly one.</summary>
        public bool AtLeastOneLeaf { get; set; }

        /// <summary>The leaf shown alone; this panel shows its one leaf.</summary>
        public TabGroupLeaf ProminentLeaf { get; set; }

        public Color ResizeBarColor { get; set; }

        /// <summary>Text of the tab menu item that closes the page.</summary>
        public string CloseMenuText
        {
            get { return closeItem.Text; }
            set { closeItem.Text = value; }
        }

        // Texts of the menu items for moving pages between groups, splitting and balancing groups;
        // with one leaf these items are not offered.
        public string MoveNextMenuText { get; set; }

        public string MovePreviousMenuText { get; set; }

        public string NewHorizontalMenuText { get; set; }

        public string NewVerticalMenuText { get; set; }

        public string ProminentMenuText { get; set; }

        public string RebalanceMenuText { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            menuPage = tabControl.PageAt(e.Location);
            if (menuPage != null)
            {
                menuPage.Selected = true;
                tabMenu.Show(tabControl, e.Location);
            }
        }

        private void closeItem_Click(object sender, EventArgs e)
        {
            TabPage page = menuPage;
            menuPage = null;
            if (page == null || page.IsDisposed)
            {
                return;
            }
            if (PageCloseRequest != null)
            {
                PageCloseRequest(this, new TGCloseRequestEventArgs(page));
            }
            else
            {
                tabControl.TabPages.Remove(page);
            }
        }
    }
}
