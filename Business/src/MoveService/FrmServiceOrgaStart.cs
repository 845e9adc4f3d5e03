/*
 * Hosts six management forms as tabs inside one window: each toolbar button checks the current
 * user's right for one form, then reuses or creates that form and its tab page and shows it in the
 * active tab group. Each form and its page are kept in a pair of fields for reuse across clicks.
 * The double-click and close-request handlers dispose both the hosted form and its page. Because
 * of that, the next click sees IsDisposed and builds a fresh pair. InitializeComponent must run
 * before DotNetMagicInit, because the latter reads the tab groups it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Common;



using Business.SystemManagement;
using Agile.WinForm.DotNetMagic.Controls;

using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business.MoveService
{
    /// <summary>
    /// 动迁服务机构界面
    /// </summary>
    public class FrmServiceOrgaStart : System.Windows.Forms.Form
    {
        #region 定义变量

        /// <summary>
        /// Tab control of the leaf that is active at construction; it is assigned only in
        /// DotNetMagicInit and stays null if that leaf had no group control then.
        /// </summary>
        private TabControl tc;
        /// <summary>
        /// Each form field below is paired with the tab page that hosts it. A pair is reused until
        /// disposal by one of the close handlers makes a click handler rebuild it.
        /// </summary>
        private FrmBaniOrga frmBaniOrga;
        private TabPage tpFrmBaniOrga;

        private FrmBaniOrgaPerson frmBaniOrgaPerson;
        private TabPage tpFrmBaniOrgaPerson;

        private FrmBaniOrgaPoints frmBaniOrgaPoints;
        private TabPage tpFrmBaniOrgaPoints;

        private FrmEvaluateOrga frmEvaluateOrga;
        private TabPage tpFrmEvaluateOrga;

        private FrmEvaluateOrgaPerson frmEvaluateOrgaPerson;
        private TabPage tpFrmEvaluateOrgaPerson;

        private FrmEvaluateOrgaPoints frmEvaluateOrgaPoints;
        private TabPage tpFrmEvaluateOrgaPoints;

        private ToolStrip toolBar;
        private ToolStripButton toolBaniOrga;
        private ToolStripButton toolBaniPerson;
        private ToolStripButton toolBaniPoit;

        private ToolStripButton toolEvaluateOrga;
        private ToolStripButton toolEvaluatePerson;
        private ToolStripButton toolEvaluatePoit;
        /// <summary>
        /// Holds every tab page opened from the toolbar. DotNetMagicInit and all click handlers
        /// read its ActiveLeaf without a null check; InitializeComponent sets AtLeastOneLeaf to
        /// true.
        /// </summary>
        private TabbedGroups midtabs;
        private IContainer components = null;
        #endregion 定义变量

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmServiceOrgaStart()
        {
            // Order matters: DotNetMagicInit dereferences midtabs, which exists only after
            // InitializeComponent.
            InitializeComponent();
            DotNetMagicInit();
        }
        #endregion 构造函数

        #region DotNetMagic消息处理方法
        private void DotNetMagicInit()
        {
            // The double-click handler is attached once, to this single tab control, so tab
            // controls of groups created later through the group menus get no double-click
            // closing.
            if (null != this.midtabs.ActiveLeaf.GroupControl)
            {
                this.tc = (TabControl)this.midtabs.ActiveLeaf.GroupControl;
                this.tc.DoubleClickTab += new DoubleClickTabHandler(this.tc_DoubleClickTab);
            }
            // Unlike the double-click hookup, this event is on the whole TabbedGroups, so it
            // covers pages in any group.
            this.midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(this.Midtabs_PageCloseRequest);
        }

        /// <summary>
        /// 双击选项卡关闭页面
        /// </summary>
        private void tc_DoubleClickTab(TabControl sender, TabPage page)
        {
            // The page argument is not used; the handler always acts on the selected tab of the
            // stored control.
            if (tc != null)
            {
                if (tc.SelectedTab != null)
                {
                    // The title is the key into TabPages. Pages opened by the toolbar get their
                    // title from the hosted form's Text when the page is built, so the lookup
                    // finds that form's page.
                    string formName = tc.SelectedTab.Title;
                    //窗体的close事件在这个过程中未被调用,因此此处需要手动关闭
                    tc.TabPages[formName].Control.Dispose();
                    // The selected page is kept before this Dispose because disposing the page can
                    // already take it out of the collection; only that page, if it is still in the
                    // collection, gets removed here.
                    TabPage selectedPage = tc.SelectedTab;
                    selectedPage.Dispose();
                    if (tc.TabPages.Contains(selectedPage))
                    {
                        tc.TabPages.Remove(selectedPage);
                    }
                }
            }
        }

        private void Midtabs_PageCloseRequest(TabbedGroups tg, Agile.WinForm.DotNetMagic.Controls.TGCloseRequestEventArgs e)
        {
            // The hosted form is disposed before its page, as on double-click. The form field and
            // page field both then report IsDisposed, and the matching toolbar handler creates
            // both again.
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }
        #endregion DotNetMagic消息处理方法

        #region toolbar的点击事件

        /// <summary>
        /// 动迁单位
        /// </summary>
        private void toolBaniOrga_Click(System.Object sender, System.EventArgs e)
        {
            // The permission key is the form's class name. Without the right the click does
            // nothing, and no form or page is created.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga"))
            {
                return;
            }
            // A live form is reused, so its entered state survives switching tabs; a disposed one
            // from a closed tab is replaced.
            if (frmBaniOrga == null || frmBaniOrga.IsDisposed)
            {
                frmBaniOrga = new FrmBaniOrga();
            }
            // The page keeps the form's Text from creation time as its title. A page rebuilt
            // around a reused form gets the form's current Text.
            if (tpFrmBaniOrga == null || tpFrmBaniOrga.IsDisposed)
            {
                tpFrmBaniOrga = new TabPage(frmBaniOrga.Text, frmBaniOrga);
            }

            // When the form is found within the first root entry's TabbedGroups, the page is only
            // brought forward. Otherwise it is added to whichever leaf is active now, which may
            // differ from the leaf tc refers to.
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmBaniOrga))
            {
                tpFrmBaniOrga.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmBaniOrga);
            }
            // Selecting the page makes it the visible tab in either branch.
            tpFrmBaniOrga.Selected = true;

        }

        /// <summary>
        /// 动迁人员
        /// </summary>
        private void toolBaniPerson_Click(System.Object sender, System.EventArgs e)
        {
            // Same flow as the unit handler, keyed on FrmBaniOrgaPerson and its own form/page
            // pair.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPerson"))
            {
                return;
            }
            if (frmBaniOrgaPerson == null || frmBaniOrgaPerson.IsDisposed)
            {
                frmBaniOrgaPerson = new FrmBaniOrgaPerson();
            }
            if (tpFrmBaniOrgaPerson == null || tpFrmBaniOrgaPerson.IsDisposed)
            {
                tpFrmBaniOrgaPerson = new TabPage(frmBaniOrgaPerson.Text, frmBaniOrgaPerson);
            }

            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmBaniOrgaPerson))
            {
                tpFrmBaniOrgaPerson.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmBaniOrgaPerson);
            }
            tpFrmBaniOrgaPerson.Selected = true;

        }

        /// <summary>
        /// 动迁检查
        /// </summary>
        private void toolBaniPoit_Click(System.Object sender, System.EventArgs e)
        {
            // Same flow, keyed on FrmBaniOrgaPoints.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints"))
            {
                return;
            }
            if (frmBaniOrgaPoints == null || frmBaniOrgaPoints.IsDisposed)
            {
                frmBaniOrgaPoints = new FrmBaniOrgaPoints();
            }
            if (tpFrmBaniOrgaPoints == null || tpFrmBaniOrgaPoints.IsDisposed)
            {
                tpFrmBaniOrgaPoints = new TabPage(frmBaniOrgaPoints.Text, frmBaniOrgaPoints);
            }

            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmBaniOrgaPoints))
            {
                tpFrmBaniOrgaPoints.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmBaniOrgaPoints);
            }
            tpFrmBaniOrgaPoints.Selected = true;
        }


        /// <summary>
        /// 评估单位
        /// </summary>
        private void toolEvaluateOrga_Click(System.Object sender, System.EventArgs e)
        {
            // Same flow for the evaluation unit form, keyed on FrmEvaluateOrga.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga"))
            {
                return;
            }
            if (frmEvaluateOrga == null || frmEvaluateOrga.IsDisposed)
            {
                frmEvaluateOrga = new FrmEvaluateOrga();
            }
            if (tpFrmEvaluateOrga == null || tpFrmEvaluateOrga.IsDisposed)
            {
                tpFrmEvaluateOrga = new TabPage(frmEvaluateOrga.Text, frmEvaluateOrga);
            }

            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmEvaluateOrga))
            {
                tpFrmEvaluateOrga.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmEvaluateOrga);
            }
            tpFrmEvaluateOrga.Selected = true;

        }

        /// <summary>
        /// 评估人员
        /// </summary>
        private void toolEvaluatePerson_Click(System.Object sender, System.EventArgs e)
        {
            // Same flow, keyed on FrmEvaluateOrgaPerson.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson"))
            {
                return;
            }
            if (frmEvaluateOrgaPerson == null || frmEvaluateOrgaPerson.IsDisposed)
            {
                frmEvaluateOrgaPerson = new FrmEvaluateOrgaPerson();
            }
            if (tpFrmEvaluateOrgaPerson == null || tpFrmEvaluateOrgaPerson.IsDisposed)
            {
                tpFrmEvaluateOrgaPerson = new TabPage(frmEvaluateOrgaPerson.Text, frmEvaluateOrgaPerson);
            }

            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmEvaluateOrgaPerson))
            {
                tpFrmEvaluateOrgaPerson.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmEvaluateOrgaPerson);
            }
            tpFrmEvaluateOrgaPerson.Selected = true;

        }

        /// <summary>
        /// 评估检查
        /// </summary>
        private void toolEvaluatePoit_Click(System.Object sender, System.EventArgs e)
        {
            // Same flow, keyed on FrmEvaluateOrgaPoints.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints"))
            {
                return;
            }
            if (frmEvaluateOrgaPoints == null || frmEvaluateOrgaPoints.IsDisposed)
            {
                frmEvaluateOrgaPoints = new FrmEvaluateOrgaPoints();
            }
            if (tpFrmEvaluateOrgaPoints == null || tpFrmEvaluateOrgaPoints.IsDisposed)
            {
                tpFrmEvaluateOrgaPoints = new TabPage(frmEvaluateOrgaPoints.Text, frmEvaluateOrgaPoints);
            }

            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frmEvaluateOrgaPoints))
            {
                tpFrmEvaluateOrgaPoints.BringToFront();
            }
            else
            {
                this.midtabs.ActiveLeaf.TabPages.Add(tpFrmEvaluateOrgaPoints);
            }
            tpFrmEvaluateOrgaPoints.Selected = true;
        }

        #endregion toolbar的点击事件

        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here. Forms and pages opened in tabs are
            // released through the tab close handlers or the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region
        /// <summary>
        /// The tab area is added to Controls before the toolbar. The top-docked toolbar therefore
        /// takes its 35-pixel strip first, and the fill-docked midtabs gets the remaining 334 of
        /// the 369-pixel client height. Each button's Click is wired to its handler here, so a
        /// renamed handler must be renamed here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolBaniOrga = new System.Windows.Forms.ToolStripButton();
            this.toolBaniPerson = new System.Windows.Forms.ToolStripButton();
            this.toolBaniPoit = new System.Windows.Forms.ToolStripButton();
            this.toolEvaluateOrga = new System.Windows.Forms.ToolStripButton();
            this.toolEvaluatePerson = new System.Windows.Forms.ToolStripButton();
            this.toolEvaluatePoit = new System.Windows.Forms.ToolStripButton();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBaniOrga,
            this.toolBaniPerson,
            this.toolBaniPoit,
            this.toolEvaluateOrga,
            this.toolEvaluatePerson,
            this.toolEvaluatePoit});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(610, 35);
            this.toolBar.TabIndex = 3;
            this.toolBar.Text = "工具栏";
            // 
            // toolBaniOrga
            // 
            this.toolBaniOrga.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolBaniOrga.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBaniOrga.Name = "toolBaniOrga";
            this.toolBaniOrga.Size = new System.Drawing.Size(57, 32);
            this.toolBaniOrga.Text = "动迁单位";
            this.toolBaniOrga.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolBaniOrga.Click += new System.EventHandler(this.toolBaniOrga_Click);
            // 
            // toolBaniPerson
            // 
            this.toolBaniPerson.Image = global::Business.Properties.Resources.Employee;
            this.toolBaniPerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBaniPerson.Name = "toolBaniPerson";
            this.toolBaniPerson.Size = new System.Drawing.Size(57, 32);
            this.toolBaniPerson.Text = "动迁人员";
            this.toolBaniPerson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolBaniPerson.Click += new System.EventHandler(this.toolBaniPerson_Click);
            // 
            // toolBaniPoit
            // 
            this.toolBaniPoit.Image = global::Business.Properties.Resources.EditInformationHS;
            this.toolBaniPoit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBaniPoit.Name = "toolBaniPoit";
            this.toolBaniPoit.Size = new System.Drawing.Size(57, 32);
            this.toolBaniPoit.Text = "动迁检查";
            this.toolBaniPoit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolBaniPoit.Click += new System.EventHandler(this.toolBaniPoit_Click);
            // 
            // toolEvaluateOrga
            // 
            this.toolEvaluateOrga.Image = global::Business.Properties.Resources.CardDesigner;
            this.toolEvaluateOrga.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEvaluateOrga.Name = "toolEvaluateOrga";
            this.toolEvaluateOrga.Size = new System.Drawing.Size(57, 32);
            this.toolEvaluateOrga.Text = "评估单位";
            this.toolEvaluateOrga.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolEvaluateOrga.Click += new System.EventHandler(this.toolEvaluateOrga_Click);
            // 
            // toolEvaluatePerson
            // 
            this.toolEvaluatePerson.Image = global::Business.Properties.Resources.ChangeDesigner;
            this.toolEvaluatePerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEvaluatePerson.Name = "toolEvaluatePerson";
            this.toolEvaluatePerson.Size = new System.Drawing.Size(57, 32);
            this.toolEvaluatePerson.Text = "评估人员";
            this.toolEvaluatePerson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolEvaluatePerson.Click += new System.EventHandler(this.toolEvaluatePerson_Click);
            // 
            // toolEvaluatePoit
            // 
            this.toolEvaluatePoit.Image = global::Business.Properties.Resources.EditTableHS;
            this.toolEvaluatePoit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEvaluatePoit.Name = "toolEvaluatePoit";
            this.toolEvaluatePoit.Size = new System.Drawing.Size(57, 32);
            this.toolEvaluatePoit.Text = "评估检查";
            this.toolEvaluatePoit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolEvaluatePoit.Click += new System.EventHandler(this.toolEvaluatePoit_Click);
            // 
            // midtabs
            // 
            this.midtabs.AllowDrop = true;
            this.midtabs.AtLeastOneLeaf = true;
            this.midtabs.CloseMenuText = "关闭";
            this.midtabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midtabs.Location = new System.Drawing.Point(0, 35);
            this.midtabs.MoveNextMenuText = "移动到下一个分组";
            this.midtabs.MovePreviousMenuText = "移动到上一个分组";
            this.midtabs.Name = "midtabs";
            this.midtabs.NewHorizontalMenuText = "新建水平选项卡组";
            this.midtabs.NewVerticalMenuText = "新建垂直选项卡组";
            this.midtabs.ProminentLeaf = null;
            this.midtabs.ProminentMenuText = "突出显示该页";
            this.midtabs.RebalanceMenuText = "平均显示所有分组";
            this.midtabs.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.midtabs.Size = new System.Drawing.Size(610, 334);
            this.midtabs.TabIndex = 14;
            // 
            // FrmServiceOrgaStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 369);
            this.Controls.Add(this.midtabs);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmServiceOrgaStart";
            this.Text = "拆迁服务机构信息管理";
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
