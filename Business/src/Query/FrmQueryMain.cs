/*
 * Hosts three query forms as tabs in the midtabs area and opens them from the toolbar buttons.
 * Each button handler keeps one form and one tab page per query in fields. It builds them again
 * only when they are null or disposed, then shows and selects the page. Closing a page disposes
 * both the hosted form and the page, whether it is closed through the group's close request or by
 * double-clicking a tab in the cached tab control. That is why the next click on the button builds
 * fresh ones. InitializeComponent must run before DotNetMagicInit, because DotNetMagicInit reads
 * midtabs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Business.Query
{
    public partial class FrmQueryMain : Form
    {
        /// <summary>
        /// Tab control of the leaf that was active at construction. Double-click closing is hooked
        /// only on it, and it stays null if that leaf had no group control.
        /// </summary>
        private Agile.WinForm.DotNetMagic.Controls.TabControl tc;
        private FrmProgInfoQuery fFrmProgInfoQuery;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmProgInfoQuery;
        private FrmQuerySate fFrmQuerySate;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmQuerySate;
        private FrmLicDateOver fFrmLicDateOver;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmLicDateOver;

        public FrmQueryMain()
        {
            InitializeComponent();
            DotNetMagicInit();
        }

        /// <summary>
        /// Both subscriptions are made once. The double-click hook is skipped when the active leaf
        /// has no group control, which leaves tc null; the handler checks for that.
        /// </summary>
        private void DotNetMagicInit()
        {
            //获得当前项目的TabControlcs控件
            if (midtabs.ActiveLeaf.GroupControl != null)
            {
                tc = ((Agile.WinForm.DotNetMagic.Controls.TabControl)midtabs.ActiveLeaf.GroupControl);
            
           
            tc.DoubleClickTab += new Agile.WinForm.DotNetMagic.Controls.DoubleClickTabHandler(tc_DoubleClickTab);
            }
            midtabs.PageCloseRequest+=new Agile.WinForm.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(Midtabs_PageCloseRequest);
            

        }


        

        //dotnetmagic双击关闭窗口
        void tc_DoubleClickTab(Agile.WinForm.DotNetMagic.Controls.TabControl sender, Agile.WinForm.DotNetMagic.Controls.TabPage page)
        {
            if (tc != null)
            {
                if (tc.SelectedTab != null)
                {
                    // The page argument is not used: the tab acted on is whichever one is selected
                    // in tc, and its hosted form is found by that tab's title.
                    string tabtitle = tc.SelectedTab.Title;

                    tc.TabPages[tabtitle].Control.Dispose();

                    Agile.WinForm.DotNetMagic.Controls.TabPage selectedPage = tc.SelectedTab;
                    selectedPage.Dispose();

                    // Removal is only attempted if the page is still in the collection after it is
                    // disposed.
                    if (tc.TabPages.Contains(selectedPage))
                    {


                        tc.TabPages.Remove(selectedPage);

                    }
                }
            }
        }

        /// <summary>
        /// Disposing both the form and the page lets the button handlers see IsDisposed and build
        /// them again on the next click.
        /// </summary>
        private void Midtabs_PageCloseRequest(Agile.WinForm.DotNetMagic.Controls.TabbedGroups tg, Agile.WinForm.DotNetMagic.Controls.TGCloseRequestEventArgs e)
        {
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }

        private void tooProgState_Click(object sender, EventArgs e)
        {
            // A form closed through its tab is disposed, so a new instance replaces it here.
            // Otherwise the same open form is reused and keeps its state.
            if (fFrmQuerySate == null || fFrmQuerySate.IsDisposed)
            {
                fFrmQuerySate = new FrmQuerySate();
            }
            // The page is checked on its own, so a disposed page is rebuilt around the current
            // form, with the form's Text as its title.
            if (tpFrmQuerySate == null || tpFrmQuerySate.IsDisposed)
            {

                tpFrmQuerySate = new Agile.WinForm.DotNetMagic.Controls.TabPage(fFrmQuerySate.Text, fFrmQuerySate);
            }
            // If the form is found among the first root group's tab groups, its page is brought
            // forward. Otherwise the page is added to whichever leaf is active at this moment.
            if (midtabs.RootSequence[0].TabbedGroups.Contains(fFrmQuerySate))
            {
                tpFrmQuerySate.BringToFront();

            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmQuerySate);
            }
            // Selecting makes the page the visible tab in both branches.
            tpFrmQuerySate.Selected = true;
        }

        /// <summary>
        /// Same reuse-or-rebuild steps as tooProgState_Click, here for fFrmProgInfoQuery.
        /// </summary>
        private void toolProg_Click(object sender, EventArgs e)
        {
            if (fFrmProgInfoQuery == null || fFrmProgInfoQuery.IsDisposed)
            {
                fFrmProgInfoQuery = new FrmProgInfoQuery();
            }
            if (tpFrmProgInfoQuery == null || tpFrmProgInfoQuery.IsDisposed)
            {

                tpFrmProgInfoQuery = new Agile.WinForm.DotNetMagic.Controls.TabPage(fFrmProgInfoQuery.Text, fFrmProgInfoQuery);
            }
            if (midtabs.RootSequence[0].TabbedGroups.Contains(fFrmProgInfoQuery))
            {
                tpFrmProgInfoQuery.BringToFront();

            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmProgInfoQuery);
            }
            tpFrmProgInfoQuery.Selected = true;
        }

        /// <summary>
        /// Same reuse-or-rebuild steps as tooProgState_Click, here for fFrmLicDateOver.
        /// </summary>
        private void toolLicOver_Click(object sender, EventArgs e)
        {
            if (fFrmLicDateOver == null || fFrmLicDateOver.IsDisposed)
            {
                fFrmLicDateOver = new FrmLicDateOver();
            }
            if (tpFrmLicDateOver == null || tpFrmLicDateOver.IsDisposed)
            {

                tpFrmLicDateOver = new Agile.WinForm.DotNetMagic.Controls.TabPage(fFrmLicDateOver.Text, (Control)fFrmLicDateOver);
            }
            if (midtabs.RootSequence[0].TabbedGroups.Contains(fFrmLicDateOver))
            {
                tpFrmLicDateOver.BringToFront();

            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmLicDateOver);
            }
            tpFrmLicDateOver.Selected = true;
        }

    }
}
