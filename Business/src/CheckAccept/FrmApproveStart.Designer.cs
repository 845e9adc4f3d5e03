namespace Business.CheckAccept
{
    partial class FrmApproveStart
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
            this.toolkeshi = new System.Windows.Forms.ToolStripButton();
            this.toolfenguanban = new System.Windows.Forms.ToolStripButton();
            this.toolbanlingdao = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toollook = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolOk = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolkeshi,
            this.toolfenguanban,
            this.toolbanlingdao,
            this.toolStripSeparator1,
            this.toolRefresh,
            this.toollook,
            this.toolStripSeparator2,
            this.toolproginfo,
            this.toolStripSeparator3,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(720, 36);
            this.toolBar.TabIndex = 11;
            this.toolBar.Text = "工具栏";
            // 
            // toolkeshi
            // 
            this.toolkeshi.Image = global::Business.Properties.Resources.User;
            this.toolkeshi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolkeshi.Name = "toolkeshi";
            this.toolkeshi.Size = new System.Drawing.Size(59, 33);
            this.toolkeshi.Text = "科室意见";
            this.toolkeshi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolkeshi.Click += new System.EventHandler(this.toolkeshi_Click);
            // 
            // toolfenguanban
            // 
            this.toolfenguanban.Image = global::Business.Properties.Resources.User;
            this.toolfenguanban.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolfenguanban.Name = "toolfenguanban";
            this.toolfenguanban.Size = new System.Drawing.Size(93, 33);
            this.toolfenguanban.Text = "分管办领导意见";
            this.toolfenguanban.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolfenguanban.Click += new System.EventHandler(this.toolfenguanban_Click);
            // 
            // toolbanlingdao
            // 
            this.toolbanlingdao.Image = global::Business.Properties.Resources.User;
            this.toolbanlingdao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbanlingdao.Name = "toolbanlingdao";
            this.toolbanlingdao.Size = new System.Drawing.Size(69, 33);
            this.toolbanlingdao.Text = "办领导意见";
            this.toolbanlingdao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbanlingdao.Click += new System.EventHandler(this.toolbanlingdao_Click);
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
            // toollook
            // 
            this.toollook.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.toollook.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toollook.Name = "toollook";
            this.toollook.Size = new System.Drawing.Size(35, 33);
            this.toollook.Text = "查看";
            this.toollook.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toollook.ToolTipText = "查看";
            this.toollook.Click += new System.EventHandler(this.toollook_Click);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // toolOk
            // 
            this.toolOk.Image = global::Business.Properties.Resources.GotoShortcutsHS;
            this.toolOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOk.Name = "toolOk";
            this.toolOk.Size = new System.Drawing.Size(35, 33);
            this.toolOk.Text = "确认";
            this.toolOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOk.ToolTipText = "确认";
            this.toolOk.Click += new System.EventHandler(this.toolOk_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 36);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(720, 345);
            this.pnlMain.TabIndex = 12;
            // 
            // FrmApproveStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 381);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmApproveStart";
            this.Text = "验收审批";
            this.Load += new System.EventHandler(this.FrmApproveStart_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolkeshi;
        private System.Windows.Forms.ToolStripButton toolfenguanban;
        private System.Windows.Forms.ToolStripButton toolbanlingdao;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toollook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolproginfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolOk;
        private System.Windows.Forms.Panel pnlMain;
    }
}
