/*
 * Hosts the licence workflow screens as tabs inside one tabbed area and opens each one from a
 * toolbar button after checking the current user's right for that screen. Each stage form is
 * cached in a field paired with the TabPage that wraps it, and both are rebuilt only when null or
 * disposed, so repeated clicks reuse one instance. Tabs close either by double-clicking the
 * selected tab or through the group's close request. Both paths dispose the hosted form as well as
 * the page, which is what lets the next button click see IsDisposed and build fresh ones. The
 * project edit, back-entry, copy and print actions open modal dialogs instead of tabs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agile.WinForm.DotNetMagic.Controls;
using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;
namespace Business.Licenece
{
    public partial class FrmLicence : Form
    {
        /// <summary>
        /// Tab control of the leaf that is active at construction; the double-click handler is
        /// attached only to this control.
        /// </summary>
        private TabControl tc;
        /// <summary>
        /// Each form field pairs with the TabPage field after it, and that page uses the form
        /// instance as its hosted control.
        /// </summary>
        private FrmShoujian frmShoujian;
        private TabPage tpFrmShoujian;
        private FrmPingGu frmPingGu;
        private TabPage tpFrmPingGu;
        private FrmShouLi frmShouLi;
        private TabPage tpFrmShouLi;
        private FrmTaKan frmTaKan;
        private TabPage tpFrmTaKan;
        private FrmShenPi frmShenPi;
        private TabPage tpFrmShenPi;
        private FrmHeFa frmHeFa;
        private TabPage tpFrmHeFa;

        public FrmLicence()
        {
            // Must run before DotNetMagicInit, which reads midtabs.ActiveLeaf and so needs the
            // designer-built midtabs.
            this.InitializeComponent();
            this.DotNetMagicInit();
        }

        void DotNetMagicInit()
        {
            // ActiveLeaf is used without a null check, so this relies on AtLeastOneLeaf keeping at
            // least one leaf.
            if (null != midtabs.ActiveLeaf.GroupControl)
            {
                tc = (TabControl)midtabs.ActiveLeaf.GroupControl;
                tc.DoubleClickTab += new DoubleClickTabHandler(tc_DoubleClickTab);
            }

            // Covers pages closed from the group's own close menu rather than by double-click.
            midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(this.Midtabs_PageCloseRequest);
        }

        //双击便签页
        void tc_DoubleClickTab(TabControl sender, TabPage page)
        {
            // The page argument is not used; whichever tab is selected is the one closed.
            if (tc != null)
            {
                if (tc.SelectedTab != null)
                {
                    // The page is looked up again by its title, so its hosted form is disposed
                    // first, and the cached form field then reports IsDisposed.
                    string pageName = tc.SelectedTab.Title;
                    tc.TabPages[pageName].Control.Dispose();
                    TabPage selectedPage = tc.SelectedTab;
                    selectedPage.Dispose();
                    // Disposing the page may already have removed it and moved the selection; only
                    // that page, if it is still in the collection, is removed here.
                    if (tc.TabPages.Contains(selectedPage))
                    {
                        tc.TabPages.Remove(selectedPage);
                    }
                }
            }
        }
        //关闭标签页
        private void Midtabs_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // Disposing the form and then the page leaves both cached fields disposed, so the
            // matching toolbar handler builds new ones on its next click.
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }

        private void OnTabControlCreated(TabbedGroups tg, TabControl tc)
        {
            //这些偏移量控制控件相对于标签区域的位置
            tc.ControlTopOffset = 3;
            tc.ControlBottomOffset = 3;
            tc.ControlLeftOffset = 3;
            tc.ControlRightOffset = 3;
        }

        private void toolSortition_Click(object sender, EventArgs e)
        {
            // The right is looked up by the screen's form name; when it is missing the handler
            // returns and no tab is opened or selected.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmPingGu"))
                return;

            if (frmPingGu == null || frmPingGu.IsDisposed)//初始化对话框变量
                frmPingGu = new FrmPingGu();
            // The form is made first because the new page takes its title from the form's Text and
            // hosts the form itself.
            if (this.tpFrmPingGu == null || tpFrmPingGu.IsDisposed)
                this.tpFrmPingGu = new TabPage(frmPingGu.Text, frmPingGu);
            // When the form is already found in the first sequence entry's groups, its existing
            // page is brought forward; otherwise the page is added to whichever leaf is active
            // now, which can differ from the leaf tc refers to.
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmPingGu))//如果midtab窗口包含frmNew窗口
            {
                tpFrmPingGu.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmPingGu);
            }
            // Runs in both branches, so the requested screen always ends as the visible tab.
            this.tpFrmPingGu.Selected = true;
        }

        private void toolAccept_Click(object sender, EventArgs e)
        {
            // The same open-or-reuse steps as the handler above, guarded by the "FrmShouLi" right.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmShouLi"))
                return;

            if (frmShouLi == null || frmShouLi.IsDisposed)
                frmShouLi = new FrmShouLi();
            if (this.tpFrmShouLi == null || tpFrmShouLi.IsDisposed)
                this.tpFrmShouLi = new TabPage(frmShouLi.Text, frmShouLi);
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmShouLi))//如果midtab窗口包含frmNew窗口
            {
                tpFrmShouLi.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmShouLi);
            }
            this.tpFrmShouLi.Selected = true;
        }

        private void toolcheck_Click(object sender, EventArgs e)
        {
            // Same pattern for the approval screen, guarded by the "FrmShenPi" right.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmShenPi"))
                return;

            if (frmShenPi == null || frmShenPi.IsDisposed)
                frmShenPi = new FrmShenPi();
            if (this.tpFrmShenPi == null || tpFrmShenPi.IsDisposed)
                this.tpFrmShenPi = new TabPage(frmShenPi.Text, frmShenPi);
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmShenPi))//如果midtab窗口包含frmNew窗口
            {
                tpFrmShenPi.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmShenPi);
            }
            this.tpFrmShenPi.Selected = true;
        }

        private void toolExploration_Click(object sender, EventArgs e)
        {
            // Same pattern for the survey screen, guarded by the "FrmTaKan" right.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmTaKan"))
                return;

            if (frmTaKan == null || frmTaKan.IsDisposed)
                frmTaKan = new FrmTaKan();
            if (this.tpFrmTaKan == null || tpFrmTaKan.IsDisposed)
                this.tpFrmTaKan = new TabPage(frmTaKan.Text, frmTaKan);
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmTaKan))//如果midtab窗口包含frmNew窗口
            {
                tpFrmTaKan.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmTaKan);
            }
            this.tpFrmTaKan.Selected = true;
        }

        private void toolFileList_Click(object sender, EventArgs e)
        {
            // Same pattern for the intake screen, guarded by the "FrmShoujian" right.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmShoujian"))
                return;

            if (frmShoujian == null || frmShoujian.IsDisposed)
                frmShoujian = new FrmShoujian();
            if (this.tpFrmShoujian == null || tpFrmShoujian.IsDisposed)
                this.tpFrmShoujian = new TabPage(frmShoujian.Text, frmShoujian);
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmShoujian))//如果midtab窗口包含frmNew窗口
            {
                tpFrmShoujian.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmShoujian);
            }
            this.tpFrmShoujian.Selected = true;
        }

        private void toolSub_Click(object sender, EventArgs e)
        {
            // Same pattern for the issuing screen, guarded by the "FrmHeFa" right.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmHeFa"))
                return;

            if (frmHeFa == null || frmHeFa.IsDisposed)
                frmHeFa = new FrmHeFa();
            if (this.tpFrmHeFa == null || tpFrmHeFa.IsDisposed)
                this.tpFrmHeFa = new TabPage(frmHeFa.Text, frmHeFa);
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmHeFa))//如果midtab窗口包含frmNew窗口
            {
                tpFrmHeFa.BringToFront();
            }
            else//窗口不包含图层
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmHeFa);
            }
            this.tpFrmHeFa.Selected = true;
        }
        //打印功能添加
        private void toolPrint_Click(object sender, EventArgs e)
        {
            FrmLicenecePrint licproginfo = new FrmLicenecePrint();
            // Modal, so the workflow window stays blocked until the print dialog closes.
            licproginfo.ShowDialog();
        }
        //修改项目
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAddItem"))
                return;
            Business.ListForms.FrmProgList dlg;
            // A new list dialog is built on each pass, and the loop ends only on a cancel (empty
            // ProgIds) or a single pick. For example, "12,15" splits into 2 items, shows the
            // message and reopens the list, while "12" splits into 1 item and breaks.
            while (true)
            {
                dlg = new Business.ListForms.FrmProgList();
                dlg.EnableBtn(2);
                // Lists projects whose nAcptStateId is null or not 6, with bVoid = 1 and
                // bSavedOfLic not 1; the back-entry query below differs only by requiring
                // bSavedOfLic = 1.
                dlg.GetSetSql = "select * from Biz_Program where (nAcptStateId is null or nAcptStateId <>" + 6 + ") and bVoid = 1 and bSavedOfLic <> 1 ";
                dlg.ShowDialog();
                if (dlg.ProgIds == string.Empty)
                    return;
                if (dlg.ProgIds.Split(',').GetLength(0) <= 1)//只能修改一个项目
                    break;
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("每次只能修改一个项目!");
            }
            // The single chosen id string is handed as is to the edit form.
            Business.Licenece.JieShou.FrmAddItem frm = new Licenece.JieShou.FrmAddItem(dlg.ProgIds);
            frm.ShowDialog();
        }
        //补录工程项目
        private void toolModiOld_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmOldItem"))
                return;
            Business.ListForms.FrmProgList dlg;
            while (true)
            {
                dlg = new Business.ListForms.FrmProgList();
                dlg.EnableBtn(1);
                // Only projects already saved with bSavedOfLic = 1 are offered for back-entry.
                dlg.GetSetSql = "select * from Biz_Program where (nAcptStateId is null or nAcptStateId <>" + 6 + ") and bVoid = 1 and bSavedOfLic = 1";
                // Marks the list as the back-entry variant before it is shown.
                dlg.IsOldprog = true;
                dlg.ShowDialog();
                if (dlg.ProgIds == string.Empty)
                    return;
                if (dlg.ProgIds.Split(',').GetLength(0) <= 1)//只能修改一个项目
                    break;
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("每次只能修改一个项目!");
            }
            // The back-entry form receives the one selected id from the loop above.
            Business.Licenece.JieShou.FrmOldItem frm = new Licenece.JieShou.FrmOldItem(dlg.ProgIds);
            frm.ShowDialog();
        }

        private void toolCopyProg_Click(object sender, EventArgs e)
        {
            // Unlike the other actions, copying has no right check here, and no query is set on
            // the list before it is shown.
            Business.ListForms.FrmAllProgList dlg = new Business.ListForms.FrmAllProgList();
            dlg.ShowDialog();
        }
    }
}
