/*
 * A host form for tabbed child forms. Each toolbar handler first checks the current user's right
 * for one child form. It then reuses that form and its tab page, or recreates either one if it is
 * null or disposed. Finally it shows the page, either by bringing forward the one already hosted
 * or by adding it to the active leaf of midtabs, and selects it. Closing a page, through the close
 * request or a tab double-click, disposes both the hosted form and the page. That is why every
 * handler checks IsDisposed before reusing its cached pair.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agile.WinForm.DotNetMagic.Controls;
using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business.HouseBreaking
{
    public partial class FrmConstructStart : Form
    {
        /// <summary>
        /// The TabControl of the leaf that was active at construction. It is the only group control
        /// whose double-click is hooked here.
        /// </summary>
        private TabControl tc;
        public FrmConstructOrga frmConstructOrga;
        public TabPage tpFrmConstructOrga;
        public FrmConstructOrgaPerson frmConstructOrgaPerson;
        public TabPage tpFrmConstructOrgaPerson;
        public FrmConstructOrgaPoints frmConstructOrgaPoints;
        public TabPage tpFrmConstructOrgaPoints;
        public FrmConstructDynamicCheck frmConstructDynamicCheck;
        public TabPage tpFrmConstructDynamicCheck;

        /// <summary>
        /// DotNetMagicInit reads midtabs.ActiveLeaf, so it must run after InitializeComponent has
        /// built midtabs.
        /// </summary>
        public FrmConstructStart()
        {
            InitializeComponent();
            DotNetMagicInit();
        }
        /// <summary>
        /// 初始化动力磁工具
        /// </summary>
        private void DotNetMagicInit()
        {
            // The designer sets AtLeastOneLeaf, so ActiveLeaf is expected to exist at this point.
            // Only its group control is checked for null.
            if (null != midtabs.ActiveLeaf.GroupControl)
            {
                // If the group control is not a DotNetMagic TabControl, the cast gives null and
                // the subscription on the next line throws.
                tc = midtabs.ActiveLeaf.GroupControl as TabControl;
                tc.DoubleClickTab += new DoubleClickTabHandler(tc_DoubleClickTab);
            }
            midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(Midtabs_PageCloseRequest);
        }
        private void tc_DoubleClickTab(TabControl sender, TabPage page)
        {
            if (tc != null)
            {
                if (tc.SelectedTab != null)
                {
                    // The page is looked up again by title, so the control disposed here belongs
                    // to the first page carrying that title.
                    string title = tc.SelectedTab.Title;
                    tc.TabPages[title].Control.Dispose();
                    TabPage selectedPage = tc.SelectedTab;
                    // The page is disposed before it is removed. Contains guards the removal in
                    // case disposing already took the page out of the collection.
                    selectedPage.Dispose();
                    if (tc.TabPages.Contains(selectedPage))
                    {
                        tc.TabPages.Remove(selectedPage);
                    }
                }
            }
        }
        private void Midtabs_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // The hosted form is disposed together with its page. The toolbar handlers then see
            // IsDisposed and build fresh instances next time.
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }

        private void toolOrga_Click(object sender, EventArgs e)
        {
            //权限检查
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrga"))
                return;
            // The form and page caches are checked separately, so a live form can get a new page
            // if only its page was disposed.
            if (frmConstructOrga == null || frmConstructOrga.IsDisposed)
                frmConstructOrga = new FrmConstructOrga();
            if (tpFrmConstructOrga == null || tpFrmConstructOrga.IsDisposed)
                tpFrmConstructOrga = new TabPage(frmConstructOrga.Text, frmConstructOrga);
            // When the form is already hosted, its existing page is brought forward instead of
            // being added a second time.
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmConstructOrga))
                tpFrmConstructOrga.BringToFront();
            else
                midtabs.ActiveLeaf.TabPages.Add(tpFrmConstructOrga);
            // Selecting the page in every branch makes the click always end with this form's tab
            // visible.
            tpFrmConstructOrga.Selected = true;
        }

        private void toolPerson_Click(object sender, EventArgs e)
        {
            //权限检查
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPerson"))
                return;
            if (frmConstructOrgaPerson == null || frmConstructOrgaPerson.IsDisposed)
                frmConstructOrgaPerson = new FrmConstructOrgaPerson();
            if (tpFrmConstructOrgaPerson == null || tpFrmConstructOrgaPerson.IsDisposed)
                tpFrmConstructOrgaPerson = new TabPage(frmConstructOrgaPerson.Text, frmConstructOrgaPerson);
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmConstructOrgaPerson))
                tpFrmConstructOrgaPerson.BringToFront();
            else
                midtabs.ActiveLeaf.TabPages.Add(tpFrmConstructOrgaPerson);
            tpFrmConstructOrgaPerson.Selected = true;
        }

        private void toolPoint_Click(object sender, EventArgs e)
        {
            //权限检查
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPoints"))
                return;
            if (frmConstructOrgaPoints == null || frmConstructOrgaPoints.IsDisposed)
                frmConstructOrgaPoints = new FrmConstructOrgaPoints();
            if (tpFrmConstructOrgaPoints == null || tpFrmConstructOrgaPoints.IsDisposed)
                tpFrmConstructOrgaPoints = new TabPage(frmConstructOrgaPoints.Text, frmConstructOrgaPoints);
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmConstructOrgaPoints))
                tpFrmConstructOrgaPoints.BringToFront();
            else
                midtabs.ActiveLeaf.TabPages.Add(tpFrmConstructOrgaPoints);
            tpFrmConstructOrgaPoints.Selected = true;
        }

        private void tSBtnDynamicCheck_Click(object sender, EventArgs e)
        {
            //权限检查
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructDynamicCheck"))
                return;
            if (frmConstructDynamicCheck == null || frmConstructDynamicCheck.IsDisposed)
                frmConstructDynamicCheck = new FrmConstructDynamicCheck();
            if (tpFrmConstructDynamicCheck == null || tpFrmConstructDynamicCheck.IsDisposed)
                tpFrmConstructDynamicCheck = new TabPage(frmConstructDynamicCheck.Text, frmConstructDynamicCheck);
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmConstructDynamicCheck))
                tpFrmConstructDynamicCheck.BringToFront();
            else
                midtabs.ActiveLeaf.TabPages.Add(tpFrmConstructDynamicCheck);
            tpFrmConstructDynamicCheck.Selected = true;
        }

    }
}
