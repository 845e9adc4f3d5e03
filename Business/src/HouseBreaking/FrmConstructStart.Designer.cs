namespace Business.HouseBreaking
{
    partial class FrmConstructStart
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolOrga = new System.Windows.Forms.ToolStripButton();
            this.toolPerson = new System.Windows.Forms.ToolStripButton();
            this.toolPoint = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDynamicCheck = new System.Windows.Forms.ToolStripButton();
            this.midtabs = new Agile.WinForm.DotNetMagic.Controls.TabbedGroups();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolOrga,
            this.toolPerson,
            this.toolPoint,
            this.tSBtnDynamicCheck});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(637, 35);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "工具栏";
            // 
            // toolOrga
            // 
            this.toolOrga.Image = global::Business.Properties.Resources.Stop;
            this.toolOrga.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOrga.Name = "toolOrga";
            this.toolOrga.Size = new System.Drawing.Size(57, 32);
            this.toolOrga.Text = "施工单位";
            this.toolOrga.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOrga.Click += new System.EventHandler(this.toolOrga_Click);
            // 
            // toolPerson
            // 
            this.toolPerson.Image = global::Business.Properties.Resources.User;
            this.toolPerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPerson.Name = "toolPerson";
            this.toolPerson.Size = new System.Drawing.Size(69, 32);
            this.toolPerson.Text = "专职管理员";
            this.toolPerson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPerson.Click += new System.EventHandler(this.toolPerson_Click);
            // 
            // toolPoint
            // 
            this.toolPoint.Image = global::Business.Properties.Resources.Doc;
            this.toolPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPoint.Name = "toolPoint";
            this.toolPoint.Size = new System.Drawing.Size(57, 32);
            this.toolPoint.Text = "日常检查";
            this.toolPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPoint.Click += new System.EventHandler(this.toolPoint_Click);
            // 
            // tSBtnDynamicCheck
            // 
            this.tSBtnDynamicCheck.Image = global::Business.Properties.Resources.WindowsHS;
            this.tSBtnDynamicCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnDynamicCheck.Name = "tSBtnDynamicCheck";
            this.tSBtnDynamicCheck.Size = new System.Drawing.Size(57, 32);
            this.tSBtnDynamicCheck.Text = "动态检查";
            this.tSBtnDynamicCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnDynamicCheck.Click += new System.EventHandler(this.tSBtnDynamicCheck_Click);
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
            this.midtabs.Size = new System.Drawing.Size(637, 395);
            this.midtabs.TabIndex = 15;
            // 
            // FrmConstructStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 430);
            this.Controls.Add(this.midtabs);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmConstructStart";
            this.Text = "拆房施工单位信息管理";
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midtabs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolOrga;
        private System.Windows.Forms.ToolStripButton toolPerson;
        private System.Windows.Forms.ToolStripButton toolPoint;
        public Agile.WinForm.DotNetMagic.Controls.TabbedGroups midtabs;
        private System.Windows.Forms.ToolStripButton tSBtnDynamicCheck;
    }
}
