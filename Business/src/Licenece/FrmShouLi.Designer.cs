namespace Business.Licenece
{
    partial class FrmShouLi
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
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolModifyShoujian = new System.Windows.Forms.ToolStripButton();
            this.toolPGJG = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWord = new System.Windows.Forms.ToolStripButton();
            this.toolPreview = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolOk = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolModify,
            this.toolModifyShoujian,
            this.toolPGJG,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolproginfo,
            this.toolStripSeparator3,
            this.toolWord,
            this.toolPreview,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(640, 35);
            this.toolBar.TabIndex = 12;
            this.toolBar.Text = "工具栏";
            // 
            // toolModify
            // 
            this.toolModify.Image = global::Business.Properties.Resources.DocumentHS;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(33, 32);
            this.toolModify.Text = "受理";
            this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolModifyShoujian
            // 
            this.toolModifyShoujian.Image = global::Business.Properties.Resources.EditInformationHS;
            this.toolModifyShoujian.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModifyShoujian.Name = "toolModifyShoujian";
            this.toolModifyShoujian.Size = new System.Drawing.Size(57, 32);
            this.toolModifyShoujian.Text = "修改收件";
            this.toolModifyShoujian.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModifyShoujian.Click += new System.EventHandler(this.toolModifyShoujian_Click);
            // 
            // toolPGJG
            // 
            this.toolPGJG.Image = global::Business.Properties.Resources.ThumbnailView;
            this.toolPGJG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPGJG.Name = "toolPGJG";
            this.toolPGJG.Size = new System.Drawing.Size(57, 32);
            this.toolPGJG.Text = "评估结果";
            this.toolPGJG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPGJG.ToolTipText = "摇号结果";
            this.toolPGJG.Click += new System.EventHandler(this.toolPGJG_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(33, 32);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.ToolTipText = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolproginfo
            // 
            this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolproginfo.Name = "toolproginfo";
            this.toolproginfo.Size = new System.Drawing.Size(33, 32);
            this.toolproginfo.Text = "项目";
            this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolproginfo.ToolTipText = "项目信息";
            this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // toolWord
            // 
            this.toolWord.Image = global::Business.Properties.Resources.word;
            this.toolWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolWord.Name = "toolWord";
            this.toolWord.Size = new System.Drawing.Size(33, 32);
            this.toolWord.Text = "导出";
            this.toolWord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolWord.ToolTipText = "导出";
            this.toolWord.Click += new System.EventHandler(this.toolWord_Click);
            // 
            // toolPreview
            // 
            this.toolPreview.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.toolPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPreview.Name = "toolPreview";
            this.toolPreview.Size = new System.Drawing.Size(33, 32);
            this.toolPreview.Text = "预览";
            this.toolPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPreview.ToolTipText = "预览";
            this.toolPreview.Click += new System.EventHandler(this.toolPreview_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.Image = global::Business.Properties.Resources.PrintHS;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(33, 32);
            this.toolPrint.Text = "打印";
            this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPrint.ToolTipText = "打印";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // toolOk
            // 
            this.toolOk.Image = global::Business.Properties.Resources.GotoShortcutsHS;
            this.toolOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOk.Name = "toolOk";
            this.toolOk.Size = new System.Drawing.Size(33, 32);
            this.toolOk.Text = "确认";
            this.toolOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOk.ToolTipText = "确认";
            this.toolOk.Click += new System.EventHandler(this.toolOk_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(640, 376);
            this.pnlMain.TabIndex = 13;
            // 
            // FrmShouLi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 411);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmShouLi";
            this.Text = "许可证受理";
            this.Load += new System.EventHandler(this.FrmShouLi_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolWord;
        private System.Windows.Forms.ToolStripButton toolPreview;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolOk;
        private System.Windows.Forms.ToolStripButton toolproginfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolModifyShoujian;
        private System.Windows.Forms.ToolStripButton toolPGJG;

    }
}
