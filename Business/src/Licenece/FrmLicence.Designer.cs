namespace Business.Licenece
{
    partial class FrmLicence
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.toolFileList = new System.Windows.Forms.ToolStripButton();
            this.toolSortition = new System.Windows.Forms.ToolStripButton();
            this.toolExploration = new System.Windows.Forms.ToolStripButton();
            this.toolAccept = new System.Windows.Forms.ToolStripButton();
            this.toolcheck = new System.Windows.Forms.ToolStripButton();
            this.toolSub = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolModiOld = new System.Windows.Forms.ToolStripButton();
            this.toolCopyProg = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileList,
            this.toolSortition,
            this.toolExploration,
            this.toolAccept,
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
            this.toolBar.Size = new System.Drawing.Size(612, 35);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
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
            this.midtabs.Size = new System.Drawing.Size(612, 362);
            this.midtabs.TabIndex = 14;
            // 
            // toolFileList
            // 
            this.toolFileList.Image = global::Business.Properties.Resources.Flow;
            this.toolFileList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileList.Name = "toolFileList";
            this.toolFileList.Size = new System.Drawing.Size(33, 32);
            this.toolFileList.Text = "收件";
            this.toolFileList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolFileList.Click += new System.EventHandler(this.toolFileList_Click);
            // 
            // toolSortition
            // 
            this.toolSortition.Image = global::Business.Properties.Resources.Table;
            this.toolSortition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSortition.Name = "toolSortition";
            this.toolSortition.Size = new System.Drawing.Size(33, 32);
            this.toolSortition.Text = "摇号";
            this.toolSortition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSortition.Click += new System.EventHandler(this.toolSortition_Click);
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
            // toolAccept
            // 
            this.toolAccept.Image = global::Business.Properties.Resources.Doc;
            this.toolAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAccept.Name = "toolAccept";
            this.toolAccept.Size = new System.Drawing.Size(33, 32);
            this.toolAccept.Text = "受理";
            this.toolAccept.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAccept.Click += new System.EventHandler(this.toolAccept_Click);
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
            // FrmLicence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 397);
            this.Controls.Add(this.midtabs);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmLicence";
            this.Text = "许可证业务流程";
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolFileList;
        private System.Windows.Forms.ToolStripButton toolExploration;
        private System.Windows.Forms.ToolStripButton toolcheck;
        private System.Windows.Forms.ToolStripButton toolSortition;
        private System.Windows.Forms.ToolStripButton toolAccept;
        private Agile.WinForm.DotNetMagic.Controls.TabbedGroups midtabs;
        private System.Windows.Forms.ToolStripButton toolSub;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolModiOld;
        private System.Windows.Forms.ToolStripButton toolCopyProg;
    }
}
