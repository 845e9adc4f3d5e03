namespace Business.Query
{
    partial class FrmQueryMain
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
            this.tooProgState = new System.Windows.Forms.ToolStripButton();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolProg = new System.Windows.Forms.ToolStripButton();
            this.toolLicOver = new System.Windows.Forms.ToolStripButton();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // tooProgState
            // 
            this.tooProgState.Image = global::Business.Properties.Resources.Flow;
            this.tooProgState.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooProgState.Name = "tooProgState";
            this.tooProgState.Size = new System.Drawing.Size(59, 33);
            this.tooProgState.Text = "项目状态";
            this.tooProgState.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tooProgState.Click += new System.EventHandler(this.tooProgState_Click);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolProg,
            this.toolLicOver,
            this.tooProgState});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(567, 36);
            this.toolBar.TabIndex = 14;
            this.toolBar.Text = "toolStrip1";
            // 
            // toolProg
            // 
            this.toolProg.Image = global::Business.Properties.Resources.Flow;
            this.toolProg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProg.Name = "toolProg";
            this.toolProg.Size = new System.Drawing.Size(59, 33);
            this.toolProg.Text = "项目信息";
            this.toolProg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolProg.Click += new System.EventHandler(this.toolProg_Click);
            // 
            // toolLicOver
            // 
            this.toolLicOver.Image = global::Business.Properties.Resources.Flow;
            this.toolLicOver.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLicOver.Name = "toolLicOver";
            this.toolLicOver.Size = new System.Drawing.Size(71, 33);
            this.toolLicOver.Text = "许可证到期";
            this.toolLicOver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolLicOver.Click += new System.EventHandler(this.toolLicOver_Click);
            // 
            // midtabs
            // 
            this.midtabs.AllowDrop = true;
            this.midtabs.AtLeastOneLeaf = true;
            this.midtabs.CloseMenuText = "关闭";
            this.midtabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midtabs.Location = new System.Drawing.Point(0, 36);
            this.midtabs.MoveNextMenuText = "移动到下一个分组";
            this.midtabs.MovePreviousMenuText = "移动到上一个分组";
            this.midtabs.Name = "midtabs";
            this.midtabs.NewHorizontalMenuText = "新建水平选项卡组";
            this.midtabs.NewVerticalMenuText = "新建垂直选项卡组";
            this.midtabs.ProminentLeaf = null;
            this.midtabs.ProminentMenuText = "突出显示该页";
            this.midtabs.RebalanceMenuText = "平均显示所有分组";
            this.midtabs.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.midtabs.Size = new System.Drawing.Size(567, 385);
            this.midtabs.TabIndex = 15;
            // 
            // FrmQueryMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 421);
            this.Controls.Add(this.midtabs);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmQueryMain";
            this.Text = "综合查询";
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStripButton tooProgState;
        private System.Windows.Forms.ToolStrip toolBar;
        private Agile.WinForm.DotNetMagic.Controls.TabbedGroups midtabs;
        private System.Windows.Forms.ToolStripButton toolProg;
        public System.Windows.Forms.ToolStripButton toolLicOver;
    }
}
