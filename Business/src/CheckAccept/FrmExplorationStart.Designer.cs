#region Generated Designer File

#pragma warning disable 1591

namespace Business.CheckAccept
{
    public partial class FrmExplorationStart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;		

		private global::System.Windows.Forms.ToolStrip toolBar;
		private global::System.Windows.Forms.ToolStripButton toolRefresh;
		private global::System.Windows.Forms.ToolStripButton toolModify;
		private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private global::System.Windows.Forms.ToolStripButton toolPreview;
		private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private global::System.Windows.Forms.ToolStripButton toolOk;
		private global::System.Windows.Forms.Panel pnlMain;
		private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private global::System.Windows.Forms.ToolStripButton toolproginfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
		{
			this.toolBar = new System.Windows.Forms.ToolStrip();
			this.toolModify = new System.Windows.Forms.ToolStripButton();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolproginfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolPreview = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolOk = new System.Windows.Forms.ToolStripButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.toolBar.SuspendLayout();
			this.SuspendLayout();

			// toolBar
			
			this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolModify,
				this.toolRefresh,
				this.toolStripSeparator3,
				this.toolproginfo,
				this.toolStripSeparator1,
				this.toolPreview,
				this.toolStripSeparator2,
				this.toolOk});
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.Size = new System.Drawing.Size(604, 36);
			this.toolBar.TabIndex = 11;
			this.toolBar.Text = "工具栏";

			this.toolModify.Image = global::Business.Properties.Resources.Flow;
			this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolModify.Name = "toolModify";
			this.toolModify.Size = new System.Drawing.Size(35, 33);
			this.toolModify.Text = "上传";
			this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolModify.Click += new System.EventHandler(this.toolModify_Click);

			this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
			this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(35, 33);
			this.toolRefresh.Text = "刷新";
			this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolRefresh.ToolTipText = "刷新";
			this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);

			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);

			this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
			this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolproginfo.Name = "toolproginfo";
			this.toolproginfo.Size = new System.Drawing.Size(35, 33);
			this.toolproginfo.Text = "项目";
			this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolproginfo.ToolTipText = "项目信息";
			this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);

			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);

			this.toolPreview.Image = global::Business.Properties.Resources.PrintPreviewHS;
			this.toolPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolPreview.Name = "toolPreview";
			this.toolPreview.Size = new System.Drawing.Size(59, 33);
			this.toolPreview.Text = "图片清单";
			this.toolPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolPreview.ToolTipText = "预览";
			this.toolPreview.Click += new System.EventHandler(this.toolPreview_Click);
			
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);

			this.toolOk.Image = global::Business.Properties.Resources.GotoShortcutsHS;
			this.toolOk.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolOk.Name = "toolOk";
			this.toolOk.Size = new System.Drawing.Size(35, 33);
			this.toolOk.Text = "确认";
			this.toolOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolOk.ToolTipText = "确认";
			this.toolOk.Click += new System.EventHandler(this.toolOk_Click);

			// pnlMain
			
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 36);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(604, 345);
			this.pnlMain.TabIndex = 12;

			// Form
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 381);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.toolBar);			
			
			this.Name = "FrmExplorationStart";
			this.Text = "验收踏勘";
			this.Load += new System.EventHandler(this.FrmExplorationStart_Load);
			this.toolBar.ResumeLayout(false);
			this.toolBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

#pragma warning restore 1591

#endregion
