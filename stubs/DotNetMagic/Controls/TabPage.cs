// Stand-in for DotNetMagic's Agile.WinForm.DotNetMagic.Controls.TabPage, built on WinForms' own TabPage.
using System.Windows.Forms;

namespace Agile.WinForm.DotNetMagic.Controls
{
    /// <summary>A tab page that hosts one control; a Form is hosted as a non-top-level control filling the page.</summary>
    public class TabPage : System.Windows.Forms.TabPage
    {
        private readonly Control control;

        public TabPage(string title, Control control)
        {
            Text = title;
            this.control = control;
            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.Visible = true;
        }

        public string Title
        {
            get { return Text; }
        }

        /// <summary>The hosted control.</summary>
        public Control Control
        {
            get { return control; }
        }

        /// <summary>Shows the page by selecting it; its place among the tabs stays (a control's z-order here would be the tab order).</summary>
        public new void BringToFront()
        {
            Selected = true;
        }

        /// <summary>Whether the page is the one shown by its tab control; setting true shows it.</summary>
        public bool Selected
        {
            get
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                return owner != null && owner.SelectedTab == this;
            }
            set
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                if (value && owner != null)
                {
                    owner.SelectedTab = this;
                }
            }
        }
    }
}
