
namespace Business.CheckAccept
{
    partial class FrmCheckAcceptMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>		
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckAcceptMain));
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolAcceptCase = new System.Windows.Forms.ToolStripButton();
            this.dockingImageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.toolExploration = new System.Windows.Forms.ToolStripButton();
            this.toolcheck = new System.Windows.Forms.ToolStripButton();
            this.toolSub = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolModiOld = new System.Windows.Forms.ToolStripButton();
            this.toolCopyProg = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBar.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAcceptCase,
            this.toolExploration,
            this.toolcheck,
            this.toolSub,
            this.toolStripSeparator1,
            this.toolModify,
            this.toolModiOld,
            this.toolCopyProg,
            this.toolStripSeparator2,
            this.toolPrint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(666, 35);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolStrip1";
            // 
            // toolAcceptCase
            // 
            this.toolAcceptCase.Image = global::Business.Properties.Resources.Flow;
            this.toolAcceptCase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAcceptCase.Name = "toolAcceptCase";
            this.toolAcceptCase.Size = new System.Drawing.Size(33, 32);
            this.toolAcceptCase.Text = "受理";
            this.toolAcceptCase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAcceptCase.Click += new System.EventHandler(this.toolAcceptCase_Click);
            // 
            // dockingImageList
            // 
            this.dockingImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("dockingImageList.ImageStream")));
            this.dockingImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.dockingImageList.Images.SetKeyName(0, "document.ico");
            this.dockingImageList.Images.SetKeyName(1, "hand.bmp");
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.midtabs);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 35);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(666, 475);
            this.pnlBottom.TabIndex = 2;
            // 
            // midtabs
            // 
            this.midtabs.AllowDrop = true;
            this.midtabs.AtLeastOneLeaf = true;
            this.midtabs.CloseMenuText = "关闭";
            this.midtabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midtabs.Location = new System.Drawing.Point(0, 0);
            this.midtabs.MoveNextMenuText = "移动到下一个分组";
            this.midtabs.MovePreviousMenuText = "移动到上一个分组";
            this.midtabs.Name = "midtabs";
            this.midtabs.NewHorizontalMenuText = "新建水平选项卡组";
            this.midtabs.NewVerticalMenuText = "新建垂直选项卡组";
            this.midtabs.ProminentLeaf = null;
            this.midtabs.ProminentMenuText = "突出显示该页";
            this.midtabs.RebalanceMenuText = "平均显示所有分组";
            this.midtabs.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.midtabs.Size = new System.Drawing.Size(666, 475);
            this.midtabs.TabIndex = 13;
            // 
            // toolExploration
            // 
            this.toolExploration.Image = global::Business.Properties.Resources.Stop;
            this.toolExploration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExploration.Name = "toolExploration";
            this.toolExploration.Size = new System.Drawing.Size(33, 32);
            this.toolExploration.Text = "踏勘";
            this.toolExploration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExploration.ToolTipText = "踏勘";
            this.toolExploration.Click += new System.EventHandler(this.toolExploration_Click);
            // 
            // toolcheck
            // 
            this.toolcheck.Image = global::Business.Properties.Resources.User;
            this.toolcheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolcheck.Name = "toolcheck";
            this.toolcheck.Size = new System.Drawing.Size(33, 32);
            this.toolcheck.Text = "审批";
            this.toolcheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolcheck.Click += new System.EventHandler(this.toolcheck_Click);
            // 
            // toolSub
            // 
            this.toolSub.Image = global::Business.Properties.Resources.Book_angleHS;
            this.toolSub.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSub.Name = "toolSub";
            this.toolSub.Size = new System.Drawing.Size(33, 32);
            this.toolSub.Text = "核发";
            this.toolSub.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSub.Click += new System.EventHandler(this.toolSub_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolPrint
            // 
            this.toolPrint.Image = global::Business.Properties.Resources.PrintHS;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(33, 32);
            this.toolPrint.Text = "打印";
            this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolModify
            // 
            this.toolModify.Image = global::Business.Properties.Resources.EditInformationHS;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(57, 32);
            this.toolModify.Text = "项目信息";
            this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModify.ToolTipText = "修改项目信息";
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolModiOld
            // 
            this.toolModiOld.Image = global::Business.Properties.Resources.Doc;
            this.toolModiOld.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModiOld.Name = "toolModiOld";
            this.toolModiOld.Size = new System.Drawing.Size(57, 32);
            this.toolModiOld.Text = "补录项目";
            this.toolModiOld.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModiOld.ToolTipText = "补录项目信息";
            this.toolModiOld.Click += new System.EventHandler(this.toolModiOld_Click);
            // 
            // toolCopyProg
            // 
            this.toolCopyProg.Image = global::Business.Properties.Resources.CopyHS;
            this.toolCopyProg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCopyProg.Name = "toolCopyProg";
            this.toolCopyProg.Size = new System.Drawing.Size(57, 32);
            this.toolCopyProg.Text = "复制项目";
            this.toolCopyProg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCopyProg.Click += new System.EventHandler(this.toolCopyProg_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // FrmCheckAcceptMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 510);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmCheckAcceptMain";
            this.Text = "验收业务流程";
            this.Load += new System.EventHandler(this.FrmCheckAcceptMain_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Agile.WinForm.DotNetMagic.Controls.TabControl tc;

        private FrmAcceptStart frmAcceptStart;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmAcceptStart;
        private FrmApproveStart frmApproveStart;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmApproveStart;
        private FrmExplorationStart frmExplorationStart;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmExplorationStart;
        private FrmSubCertificateStart frmSubCertificateStart;
        private Agile.WinForm.DotNetMagic.Controls.TabPage tpFrmSubCertificateStart;

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolAcceptCase;
        private System.Windows.Forms.ToolStripButton toolExploration;
        private System.Windows.Forms.ToolStripButton toolcheck;
        private System.Windows.Forms.ToolStripButton toolSub;
        private System.Windows.Forms.ImageList dockingImageList;
        private System.Windows.Forms.Panel pnlBottom;
        private Agile.WinForm.DotNetMagic.Controls.TabbedGroups midtabs;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolModiOld;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolCopyProg;

    }
}
