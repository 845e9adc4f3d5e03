namespace Business.Licenece
{
    partial class FrmPingGu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolDemand = new System.Windows.Forms.ToolStripButton();
            this.toolSignUp = new System.Windows.Forms.ToolStripButton();
            this.toolOrgaList = new System.Windows.Forms.ToolStripButton();
            this.toolCheck = new System.Windows.Forms.ToolStripButton();
            this.toolPGJG = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDemand,
            this.toolSignUp,
            this.toolOrgaList,
            this.toolCheck,
            this.toolPGJG,
            this.toolStripSeparator1,
            this.toolRefresh,
            this.toolStripSeparator2,
            this.toolproginfo});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(640, 36);
            this.toolBar.TabIndex = 10;
            this.toolBar.Text = "工具栏";
            // 
            // toolDemand
            // 
            this.toolDemand.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolDemand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDemand.Name = "toolDemand";
            this.toolDemand.Size = new System.Drawing.Size(59, 33);
            this.toolDemand.Text = "招标公告";
            this.toolDemand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDemand.Click += new System.EventHandler(this.toolDemand_Click);
            // 
            // toolSignUp
            // 
            this.toolSignUp.Image = global::Business.Properties.Resources.DialHS;
            this.toolSignUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSignUp.Name = "toolSignUp";
            this.toolSignUp.Size = new System.Drawing.Size(59, 33);
            this.toolSignUp.Text = "招标报名";
            this.toolSignUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSignUp.Click += new System.EventHandler(this.toolSignUp_Click);
            // 
            // toolOrgaList
            // 
            this.toolOrgaList.Image = global::Business.Properties.Resources.Table;
            this.toolOrgaList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOrgaList.Name = "toolOrgaList";
            this.toolOrgaList.Size = new System.Drawing.Size(59, 33);
            this.toolOrgaList.Text = "符合清单";
            this.toolOrgaList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOrgaList.Click += new System.EventHandler(this.toolOrgaList_Click);
            // 
            // toolCheck
            // 
            this.toolCheck.Image = global::Business.Properties.Resources.WindowsHS;
            this.toolCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCheck.Name = "toolCheck";
            this.toolCheck.Size = new System.Drawing.Size(59, 33);
            this.toolCheck.Text = "审核结果";
            this.toolCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCheck.Click += new System.EventHandler(this.toolCheck_Click);
            // 
            // toolPGJG
            // 
            this.toolPGJG.Image = global::Business.Properties.Resources.ThumbnailView;
            this.toolPGJG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPGJG.Name = "toolPGJG";
            this.toolPGJG.Size = new System.Drawing.Size(59, 33);
            this.toolPGJG.Text = "评估结果";
            this.toolPGJG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPGJG.ToolTipText = "摇号结果";
            this.toolPGJG.Click += new System.EventHandler(this.toolPGJG_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(35, 33);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.ToolTipText = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // toolproginfo
            // 
            this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolproginfo.Name = "toolproginfo";
            this.toolproginfo.Size = new System.Drawing.Size(35, 33);
            this.toolproginfo.Text = "项目";
            this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolproginfo.ToolTipText = "项目信息";
            this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 36);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(640, 375);
            this.pnlMain.TabIndex = 11;
            // 
            // FrmPingGu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 411);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmPingGu";
            this.Text = "评估摇号";
            this.Load += new System.EventHandler(this.FrmPingGu_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolDemand;
        private System.Windows.Forms.ToolStripButton toolSignUp;
        private System.Windows.Forms.ToolStripButton toolOrgaList;
        private System.Windows.Forms.ToolStripButton toolCheck;
        private System.Windows.Forms.ToolStripButton toolPGJG;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolproginfo;
        private System.Windows.Forms.Panel pnlMain;
    }
}
