// Stand-in for DotNetMagic's Agile.WinForm.DotNetMagic.Controls.TabControl, built on WinForms' own TabControl.
using System.Drawing;
using System.Windows.Forms;

namespace Agile.WinForm.DotNetMagic.Controls
{
    public delegate void DoubleClickTabHandler(TabControl sender, TabPage page);

    public class TabControl : System.Windows.Forms.TabControl
    {
        private readonly TabPageCollection pages;
        private int controlTopOffset;
        private int controlBottomOffset;
        private int controlLeftOffset;
        private int controlRightOffset;

        public TabControl()
        {
            pages = new TabPageCollection(this);
        }

        /// <summary>Raised when a tab is double-clicked.</summary>
        public event DoubleClickTabHandler DoubleClickTab;

        public new TabPageCollection TabPages
        {
            get { return pages; }
        }

        public new TabPage SelectedTab
        {
            get { return base.SelectedTab as TabPage; }
            set { base.SelectedTab = value; }
        }

        /// <summary>Space between the top of a page and its hosted control.</summary>
        public int ControlTopOffset
        {
            get { return controlTopOffset; }
            set { controlTopOffset = value; ApplyOffsets(); }
        }

        public int ControlBottomOffset
        {
            get { return controlBottomOffset; }
            set { controlBottomOffset = value; ApplyOffsets(); }
        }

        public int ControlLeftOffset
        {
            get { return controlLeftOffset; }
            set { controlLeftOffset = value; ApplyOffsets(); }
        }

        public int ControlRightOffset
        {
            get { return controlRightOffset; }
            set { controlRightOffset = value; ApplyOffsets(); }
        }

        /// <summary>The page whose tab is at the point (client coordinates), or null.</summary>
        internal TabPage PageAt(Point point)
        {
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    return base.TabPages[i] as TabPage;
                }
            }
            return null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Padding = new Padding(controlLeftOffset, controlTopOffset, controlRightOffset, controlBottomOffset);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // When the selected first page is removed, Mono keeps the index but leaves the page that
            // moves into its place hidden; selecting it again shows it.
            int index = SelectedIndex;
            if (Visible && !Disposing && index >= 0 && index < base.TabPages.Count && !base.TabPages[index].Visible)
            {
                SelectedIndex = -1;
                SelectedIndex = index;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TabPage page = PageAt(e.Location);
            if (page != null && DoubleClickTab != null)
            {
                DoubleClickTab(this, page);
            }
        }

        private void ApplyOffsets()
        {
            foreach (System.Windows.Forms.TabPage page in base.TabPages)
            {
                page.Padding = new Padding(controlLeftOffset, controlTopOffset, controlRightOffset, controlBottomOffset);
            }
        }

        /// <summary>The pages of a TabControl, as DotNetMagic pages.</summary>
        public class TabPageCollection
        {
            private readonly TabControl owner;

            internal TabPageCollection(TabControl owner)
            {
                this.owner = owner;
            }

            /// <summary>The first page with this title, or null.</summary>
            public TabPage this[string title]
            {
                get
                {
                    foreach (System.Windows.Forms.TabPage page in owner.BaseTabPages)
                    {
                        TabPage p = page as TabPage;
                        if (p != null && p.Title == title)
                        {
                            return p;
                        }
                    }
                    return null;
                }
            }

            public void Add(TabPage page)
            {
                owner.BaseTabPages.Add(page);
            }

            public void Remove(TabPage page)
            {
                owner.BaseTabPages.Remove(page);
            }

            public bool Contains(TabPage page)
            {
                return owner.BaseTabPages.Contains(page);
            }
        }

        private System.Windows.Forms.TabControl.TabPageCollection BaseTabPages
        {
            get { return base.TabPages; }
        }
    }
}
