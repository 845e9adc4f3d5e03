using System.Windows.Forms;
using Agile.WinForm.DotNetMagic.Controls;
using Business.Report;
using System.ComponentModel;
using System;
using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace  Business.Report
{
    public partial class FrmReportMain : Form
    {
        #region Windows 窗体设计器生成的代码

        private System.Windows.Forms.MenuStrip menus;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripMenuItem menuAcceptProg;

        // required designer variable.
        private System.ComponentModel.IContainer components = null;
        private Agile.WinForm.DotNetMagic.Controls.TabbedGroups midtabs;
        private System.Windows.Forms.ToolStripMenuItem menuBaniPoints;
        private System.Windows.Forms.ToolStripMenuItem menuEvaluatePointsd;
        private System.Windows.Forms.ToolStripMenuItem menuBaniPointsCollect;
        private System.Windows.Forms.ToolStripMenuItem menuEvaluatePointsCollect;
        private System.Windows.Forms.ToolStripMenuItem menuAcceptCollect;

        private TabControl tc;
        private FrmCheckResult frmCheckResult;
        private TabPage tpFrmCheckResult;
        private FrmBaniOrgaYearPoint frmBaniOrgaYearPoint;
        private TabPage tpFrmBaniOrgaYearPoint;
        private FrmEvaluateOrgaYearPoint frmEvaluateOrgaYearPoint;
        private TabPage tpFrmEvaluateOrgaYearPoint;
        private FrmBaniOrgaYearPointCollect frmBaniOrgaYearPointCollect;
        private TabPage tpFrmBaniOrgaYearPointCollect;
        private FrmEvaluateOrgaYearPointCollect frmEvaluateOrgaYearPointCollect;
        private TabPage tpFrmEvaluateOrgaYearPointCollect;
        private FrmLiceneceCollect frmLiceneceCollect;
        private TabPage tpFrmLiceneceCollect;

        public FrmReportMain()
        {
            InitializeComponent();
            DotNetMagicInit();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.menus = new System.Windows.Forms.MenuStrip();
            this.menuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAcceptProg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBaniPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEvaluatePointsd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBaniPointsCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEvaluatePointsCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAcceptCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.menus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // menus
            // 
            this.menus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuReport});
            this.menus.Location = new System.Drawing.Point(0, 0);
            this.menus.Name = "menus";
            this.menus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menus.Size = new System.Drawing.Size(650, 24);
            this.menus.TabIndex = 17;
            this.menus.Text = "menuStrip1";
            // 
            // menuReport
            // 
            this.menuReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAcceptProg,
            this.menuBaniPoints,
            this.menuEvaluatePointsd,
            this.menuBaniPointsCollect,
            this.menuEvaluatePointsCollect,
            this.menuAcceptCollect});
            this.menuReport.Name = "menuReport";
            this.menuReport.Size = new System.Drawing.Size(43, 20);
            this.menuReport.Text = "报表";
            // 
            // menuAcceptProg
            // 
            this.menuAcceptProg.Name = "menuAcceptProg";
            this.menuAcceptProg.Size = new System.Drawing.Size(242, 22);
            this.menuAcceptProg.Text = "拆迁验收项目结果";
            this.menuAcceptProg.Click += new System.EventHandler(this.menuAcceptProg_Click);
            // 
            // menuBaniPoints
            // 
            this.menuBaniPoints.Name = "menuBaniPoints";
            this.menuBaniPoints.Size = new System.Drawing.Size(242, 22);
            this.menuBaniPoints.Text = "动迁单位年终评分";
            this.menuBaniPoints.Click += new System.EventHandler(this.menuBaniPoints_Click);
            // 
            // menuEvaluatePointsd
            // 
            this.menuEvaluatePointsd.Name = "menuEvaluatePointsd";
            this.menuEvaluatePointsd.Size = new System.Drawing.Size(242, 22);
            this.menuEvaluatePointsd.Text = "评估单位年终评分";
            this.menuEvaluatePointsd.Click += new System.EventHandler(this.menuEvaluatePointsd_Click);
            // 
            // menuBaniPointsCollect
            // 
            this.menuBaniPointsCollect.Name = "menuBaniPointsCollect";
            this.menuBaniPointsCollect.Size = new System.Drawing.Size(242, 22);
            this.menuBaniPointsCollect.Text = "动迁单位年终评分汇总";
            this.menuBaniPointsCollect.Click += new System.EventHandler(this.menuBaniPointsCollect_Click);
            // 
            // menuEvaluatePointsCollect
            // 
            this.menuEvaluatePointsCollect.Name = "menuEvaluatePointsCollect";
            this.menuEvaluatePointsCollect.Size = new System.Drawing.Size(242, 22);
            this.menuEvaluatePointsCollect.Text = "评估单位年终评分汇总";
            this.menuEvaluatePointsCollect.Click += new System.EventHandler(this.menuEvaluatePointsCollect_Click);
            // 
            // menuAcceptCollect
            // 
            this.menuAcceptCollect.Name = "menuAcceptCollect";
            this.menuAcceptCollect.Size = new System.Drawing.Size(194, 22);
            this.menuAcceptCollect.Text = "年度拆迁许可证统计表";
            this.menuAcceptCollect.Click += new System.EventHandler(this.menuAcceptCollect_Click);
            // 
            // midtabs
            // 
            this.midtabs.AllowDrop = true;
            this.midtabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.midtabs.AtLeastOneLeaf = true;
            this.midtabs.CloseMenuText = "关闭";
            this.midtabs.Location = new System.Drawing.Point(0, 27);
            this.midtabs.MoveNextMenuText = "移动到下一个分组";
            this.midtabs.MovePreviousMenuText = "移动到上一个分组";
            this.midtabs.Name = "midtabs";
            this.midtabs.NewHorizontalMenuText = "新建水平选项卡组";
            this.midtabs.NewVerticalMenuText = "新建垂直选项卡组";
            this.midtabs.ProminentLeaf = null;
            this.midtabs.ProminentMenuText = "突出显示该页";
            this.midtabs.RebalanceMenuText = "平均显示所有分组";
            this.midtabs.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.midtabs.Size = new System.Drawing.Size(650, 306);
            this.midtabs.TabIndex = 18;
            // 
            // FrmReportMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 333);
            this.Controls.Add(this.midtabs);
            this.Controls.Add(this.menus);
            this.Name = "FrmReportMain";
            this.Text = "统计分析与报表";
            this.menus.ResumeLayout(false);
            this.menus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        /// <summary>
        /// DotNetMagic初始化
        /// </summary>
        private void DotNetMagicInit()
        {
            if (null != this.midtabs.ActiveLeaf.GroupControl)
            {
                tc = (TabControl)this.midtabs.ActiveLeaf.GroupControl;
                tc.DoubleClickTab += tc_DoubleClickTab;
            }
            this.midtabs.PageCloseRequest += Midtabs_PageCloseRequest; ;
        }
        /// <summary>
        /// 双击关闭选项卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="page"></param>
        private void tc_DoubleClickTab(TabControl sender, TabPage page)
        {
            if (null != tc)
            {
                if (null != tc.SelectedTab)
                {
                    string title = tc.SelectedTab.Title;
                    tc.TabPages[title].Control.Dispose();
                    TabPage selectedPage = tc.SelectedTab;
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
            {
                e.TabPage.Control.Dispose();
                e.TabPage.Dispose();
            }
        }

        private void OnTabControlCreated(TabbedGroups tg, TabControl tc)
        {
            tc.ControlTopOffset = 3;
            tc.ControlBottomOffset = 3;
            tc.ControlLeftOffset = 3;
            tc.ControlRightOffset = 3;
        }
        #endregion
    }
}
