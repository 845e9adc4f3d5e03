/*
 * Hosts the acceptance workflow's start forms as tabs in a TabbedGroups area and opens modal
 * dialogs for printing, editing, back-filling and copying programs. Each tab button checks the
 * current user's right by form name, reuses the cached form and TabPage fields unless they are
 * disposed, then either brings an existing page to front or adds it to the active leaf and selects
 * it. Closing a tab disposes both the hosted form and its page, so the next click rebuilds them.
 * The edit and back-fill buttons reopen a program picker until it returns exactly one id or none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.DataStructure;
using Brinolor.DbLink;
using Agile.WinForm.DotNetMagic.Controls;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.MsgBox;
using Business.SystemManagement;
using Business.Licenece.JieShou;
using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business.CheckAccept
{
    public partial class FrmCheckAcceptMain : Form
    {
        public FrmCheckAcceptMain()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because midtabs and its first leaf are created
            // there.
            DotNetMagicInit();
        }

        private void DotNetMagicInit()
        {

            // The TabControl is captured once, so only the leaf active at construction gets the
            // double-click handler.
            if (null != midtabs.ActiveLeaf.GroupControl)
            {
                tc = (TabControl)midtabs.ActiveLeaf.GroupControl;
                tc.DoubleClickTab += new DoubleClickTabHandler(tc_DoubleClickTab);
            }
            // Close requests are wired on midtabs itself, so a close from any leaf reaches this
            // handler.
            midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(Midtabs_PageCloseRequest);
        }

        private void tc_DoubleClickTab(TabControl sender, TabPage page)
        {
            if (tc != null)
            {
                if (tc.SelectedTab != null)
                {
                    // Acts on the currently selected tab rather than the page argument; the hosted
                    // form is looked up by that tab's title and disposed before the page.
                    string pageTitle = tc.SelectedTab.Title;
                    tc.TabPages[pageTitle].Control.Dispose();
                    TabPage selectedPage = tc.SelectedTab;
                    selectedPage.Dispose();
                    // The page is removed explicitly only if it is still in the collection after
                    // disposing.
                    if (tc.TabPages.Contains(selectedPage))
                    {
                        tc.TabPages.Remove(selectedPage);
                    }
                }
            }
        }

        private void Midtabs_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // Disposing the form makes IsDisposed true, which makes the matching button handler
            // build a new form and page next time.
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }

        /// <summary>
        /// 受理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolAcceptCase_Click(object sender, EventArgs e)
        {
            // The right is keyed by the start form's class name; without it the click does
            // nothing.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmAcceptStart"))
            {
                return;
            }
            // A form disposed by closing its tab is replaced here; otherwise the same instance and
            // its state are reused.
            if (frmAcceptStart == null || frmAcceptStart.IsDisposed)
            {
                frmAcceptStart = new FrmAcceptStart();
            }

            if (tpFrmAcceptStart == null || tpFrmAcceptStart.IsDisposed)
            {
                // The tab title comes from the form's Text, which is also the key the double-click
                // handler uses to find the form.
                tpFrmAcceptStart = new TabPage(frmAcceptStart.Text, frmAcceptStart);
            }
            // Membership is tested on the first root sequence entry; when it is not found, the
            // page goes into whichever leaf is active now.
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmAcceptStart))
            {
                tpFrmAcceptStart.BringToFront();
            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmAcceptStart);
            }
            // Runs in both branches so the page ends up as the visible tab.
            tpFrmAcceptStart.Selected = true;
        }
        /// <summary>
        /// 踏勘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolExploration_Click(object sender, EventArgs e)
        {
            // Same flow as the accept button, keyed on FrmExplorationStart.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmExplorationStart"))
            {
                return;
            }
            if (frmExplorationStart == null || frmExplorationStart.IsDisposed)
            {
                frmExplorationStart = new FrmExplorationStart();
            }

            if (tpFrmExplorationStart == null || tpFrmExplorationStart.IsDisposed)
            {
                tpFrmExplorationStart = new TabPage(frmExplorationStart.Text, frmExplorationStart);
            }
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmExplorationStart))
            {
                tpFrmExplorationStart.BringToFront();
            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmExplorationStart);
            }
            tpFrmExplorationStart.Selected = true;
        }
        /// <summary>
        /// 审批
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolcheck_Click(object sender, EventArgs e)
        {
            // Same flow as the accept button, keyed on FrmApproveStart.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmApproveStart"))
            {
                return;
            }
            if (frmApproveStart == null || frmApproveStart.IsDisposed)
            {
                frmApproveStart = new FrmApproveStart();
            }

            if (tpFrmApproveStart == null || tpFrmApproveStart.IsDisposed)
            {
                tpFrmApproveStart = new TabPage(frmApproveStart.Text, frmApproveStart);
            }
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmApproveStart))
            {
                tpFrmApproveStart.BringToFront();
            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmApproveStart);
            }
            tpFrmApproveStart.Selected = true;
        }
        /// <summary>
        /// 验收核发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSub_Click(object sender, EventArgs e)
        {
            // Same flow as the accept button, keyed on FrmSubCertificateStart.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmSubCertificateStart"))
            {
                return;
            }
            if (frmSubCertificateStart == null || frmSubCertificateStart.IsDisposed)
            {
                frmSubCertificateStart = new FrmSubCertificateStart();
            }

            if (tpFrmSubCertificateStart == null || tpFrmSubCertificateStart.IsDisposed)
            {
                tpFrmSubCertificateStart = new TabPage(frmSubCertificateStart.Text, frmSubCertificateStart);
            }
            if (midtabs.RootSequence[0].TabbedGroups.Contains(frmSubCertificateStart))
            {
                tpFrmSubCertificateStart.BringToFront();
            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tpFrmSubCertificateStart);
            }
            tpFrmSubCertificateStart.Selected = true;
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            // A new print dialog is created and shown modally on each click, with no right check.
            FrmCheckAcceptPrint frm = new FrmCheckAcceptPrint();
            frm.ShowDialog();
        }

        private void FrmCheckAcceptMain_Load(object sender, EventArgs e)
        {
            // The property is static, so this turns off the cross-thread check for every control
            // in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmAddItem"))
            {
                return;
            }

            Business.ListForms.FrmProgList progsFrm;
            // Each pass opens a fresh picker; an empty ProgIds leaves the handler, while a list
            // such as "12,15" splits into 2 parts, shows the message and loops, and "12" gives 1
            // part and breaks.
            while (true)
            {
                progsFrm = new Business.ListForms.FrmProgList();
                // Lists programs whose acceptance state is null or not 6, with bVoid = 1 and
                // bSavedOfLic not 1.
                progsFrm.GetSetSql = "select * from Biz_Program where (nAcptStateId is null or nAcptStateId <>" + 6 + ") and bVoid = 1 and bSavedOfLic <> 1 ";
                progsFrm.EnableBtn(2);
                progsFrm.ShowDialog();
                if (progsFrm.ProgIds == string.Empty)
                {
                    return;
                }
                if (progsFrm.ProgIds.Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能修改一个项目!");
                }
                else
                {
                    break;
                }
            }
            // ProgIds holds a single id here, since the loop only breaks on one part.
            FrmAddItem frm = new FrmAddItem(progsFrm.ProgIds);
            frm.ShowDialog();
        }

        private void toolModiOld_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmOldItem"))
            {
                return;
            }

            Business.ListForms.FrmProgList progsFrm;
            while (true)
            {
                progsFrm = new Business.ListForms.FrmProgList();
                // Same picker loop as the modify button, but restricted to bSavedOfLic = 1 and
                // with IsOldprog set.
                progsFrm.GetSetSql = "select * from Biz_Program where (nAcptStateId is null or nAcptStateId <>" + 6 + ") and bVoid = 1 and bSavedOfLic = 1";
                progsFrm.IsOldprog = true;
                progsFrm.EnableBtn(1);
                progsFrm.ShowDialog();
                if (progsFrm.ProgIds == string.Empty)
                {
                    return;
                }
                if (progsFrm.ProgIds.Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能修改一个项目!");
                }
                else
                {
                    break;
                }
            }
            // Receives the single id chosen in the loop above.
            FrmOldItem frmModiOld = new FrmOldItem(progsFrm.ProgIds);
            frmModiOld.ShowDialog();
        }

        private void toolCopyProg_Click(object sender, EventArgs e)
        {
            // Opens the program list modally with no right check.
            Business.ListForms.FrmAllProgList frm = new Business.ListForms.FrmAllProgList();
            frm.ShowDialog();
        }
    }
}
