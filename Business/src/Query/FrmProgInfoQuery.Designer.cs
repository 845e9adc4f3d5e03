namespace Business.Query
{
    partial class FrmProgInfoQuery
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
            this.tSbtnUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.splitPnl = new System.Windows.Forms.SplitContainer();
            this.gridFileList = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.gridinfo = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.splitPnl.Panel1.SuspendLayout();
            this.splitPnl.Panel2.SuspendLayout();
            this.splitPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSbtnUpdate,
            this.toolproginfo});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(502, 34);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "toolStrip1";
            // 
            // tSbtnUpdate
            // 
            this.tSbtnUpdate.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.tSbtnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSbtnUpdate.Name = "tSbtnUpdate";
            this.tSbtnUpdate.Size = new System.Drawing.Size(33, 31);
            this.tSbtnUpdate.Text = "查询";
            this.tSbtnUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSbtnUpdate.Click += new System.EventHandler(this.tSbtnUpdate_Click);
            // 
            // toolproginfo
            // 
            this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolproginfo.Name = "toolproginfo";
            this.toolproginfo.Size = new System.Drawing.Size(57, 31);
            this.toolproginfo.Text = "项目信息";
            this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolproginfo.ToolTipText = "项目信息";
            this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitPnl);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 34);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(502, 308);
            this.pnlMain.TabIndex = 3;
            // 
            // splitPnl
            // 
            this.splitPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPnl.Location = new System.Drawing.Point(0, 0);
            this.splitPnl.Name = "splitPnl";
            // 
            // splitPnl.Panel1
            // 
            this.splitPnl.Panel1.Controls.Add(this.gridFileList);
            // 
            // splitPnl.Panel2
            // 
            this.splitPnl.Panel2.Controls.Add(this.gridinfo);
            this.splitPnl.Size = new System.Drawing.Size(502, 308);
            this.splitPnl.SplitterDistance = 257;
            this.splitPnl.TabIndex = 0;
            // 
            // gridFileList
            // 
            this.gridFileList.Active = true;
            this.gridFileList.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridFileList.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.BackColor = System.Drawing.SystemColors.Window;
            this.gridFileList.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridFileList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridFileList.ClickEdit = false;
            this.gridFileList.ColumnHeaderFieldResizable = false;
            this.gridFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFileList.Filter = "";
            this.gridFileList.FilterHeader = null;
            this.gridFileList.FullRowSelect = false;
            this.gridFileList.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridFileList.HideSelection = false;
            this.gridFileList.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridFileList.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridFileList.Key = null;
            this.gridFileList.Location = new System.Drawing.Point(0, 0);
            this.gridFileList.MessageBlocked = false;
            this.gridFileList.MultiSelect = false;
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridFileList.NodeFieldTextBoxMultiline = false;
            this.gridFileList.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Normal;
            this.gridFileList.NodeHeight = 19F;
            this.gridFileList.NodeIndent = 18;
            this.gridFileList.PathSeperator = "/";
            this.gridFileList.PreferedColumnHeaderFieldWidth = 0;
            this.gridFileList.PreferedRowHeaderFieldHeight = 0;
            this.gridFileList.RowHeaderWidth = 40;
            this.gridFileList.ShowColumnHeader = false;
            this.gridFileList.ShowFooter = false;
            this.gridFileList.ShowHScrollBar = false;
            this.gridFileList.ShowRowHeader = false;
            this.gridFileList.ShowVScrollBar = false;
            this.gridFileList.Size = new System.Drawing.Size(257, 308);
            this.gridFileList.TabIndex = 0;
            this.gridFileList.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Auto;
            // 
            // gridinfo
            // 
            this.gridinfo.Active = true;
            this.gridinfo.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridinfo.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.BackColor = System.Drawing.SystemColors.Window;
            this.gridinfo.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridinfo.ClickEdit = false;
            this.gridinfo.ColumnHeaderFieldResizable = false;
            this.gridinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridinfo.Filter = "";
            this.gridinfo.FilterHeader = null;
            this.gridinfo.FullRowSelect = false;
            this.gridinfo.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridinfo.HideSelection = false;
            this.gridinfo.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridinfo.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridinfo.Key = null;
            this.gridinfo.Location = new System.Drawing.Point(0, 0);
            this.gridinfo.MessageBlocked = false;
            this.gridinfo.MultiSelect = false;
            this.gridinfo.Name = "gridinfo";
            this.gridinfo.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridinfo.NodeFieldTextBoxMultiline = false;
            this.gridinfo.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Normal;
            this.gridinfo.NodeHeight = 19F;
            this.gridinfo.NodeIndent = 18;
            this.gridinfo.PathSeperator = "/";
            this.gridinfo.PreferedColumnHeaderFieldWidth = 0;
            this.gridinfo.PreferedRowHeaderFieldHeight = 0;
            this.gridinfo.RowHeaderWidth = 40;
            this.gridinfo.ShowColumnHeader = false;
            this.gridinfo.ShowFooter = false;
            this.gridinfo.ShowHScrollBar = false;
            this.gridinfo.ShowRowHeader = false;
            this.gridinfo.ShowVScrollBar = false;
            this.gridinfo.Size = new System.Drawing.Size(241, 308);
            this.gridinfo.TabIndex = 0;
            this.gridinfo.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Auto;
            // 
            // FrmProgInfoQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 342);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmProgInfoQuery";
            this.Text = "项目信息综合查询";
            this.Load += new System.EventHandler(this.FrmProgInfoQuery_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.splitPnl.Panel1.ResumeLayout(false);
            this.splitPnl.Panel2.ResumeLayout(false);
            this.splitPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        internal GarveVik.WinFormCtl.Windows.Forms.Grid gridFileList;
        internal GarveVik.WinFormCtl.Windows.Forms.Grid gridinfo;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tSbtnUpdate;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.SplitContainer splitPnl;
        private System.Windows.Forms.ToolStripButton toolproginfo;
    }
}
