namespace Business.FileGenerator
{
    partial class WordFilePreview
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordFilePreview));
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tsbOutput = new System.Windows.Forms.ToolStripButton();
            this.wordBrowser = new AxSHDocVw.AxWebBrowser();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wordBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOutput});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(589, 36);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolBar";
            // 
            // tsbOutput
            // 
            this.tsbOutput.Image = global::Business.Properties.Resources.PrintHS;
            this.tsbOutput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutput.Name = "tsbOutput";
            this.tsbOutput.Size = new System.Drawing.Size(35, 33);
            this.tsbOutput.Text = "打印";
            this.tsbOutput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbOutput.Click += new System.EventHandler(this.tsbOutput_Click);
            // 
            // wordBrowser
            // 
            this.wordBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wordBrowser.Enabled = true;
            this.wordBrowser.Location = new System.Drawing.Point(0, 36);
            this.wordBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wordBrowser.OcxState")));
            this.wordBrowser.Size = new System.Drawing.Size(589, 357);
            this.wordBrowser.TabIndex = 2;
            this.wordBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.wordBrowser_NavigateComplete2);
            // 
            // WordFilePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 393);
            this.Controls.Add(this.wordBrowser);
            this.Controls.Add(this.toolBar);
            this.Name = "WordFilePreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "预览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WordFilePreview_FormClosing);
            this.Load += new System.EventHandler(this.WordFilePreview_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wordBrowser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tsbOutput;
        private AxSHDocVw.AxWebBrowser wordBrowser;
    }
}
