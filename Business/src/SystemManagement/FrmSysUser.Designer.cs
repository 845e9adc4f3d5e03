namespace Business.SystemManagement
{
    partial class FrmSysUser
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
            this.tSBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSBtnExit = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabGroup = new System.Windows.Forms.TabPage();
            this.gridGroup = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.tabUser = new System.Windows.Forms.TabPage();
            this.gridUser = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabGroup.SuspendLayout();
            this.tabUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSBtnAdd,
            this.toolStripButton2,
            this.tSBtnDelete,
            this.tSBtnRefresh,
            this.toolStripSeparator1,
            this.tSBtnExit});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(598, 34);
            this.toolBar.TabIndex = 0;
            this.toolBar.Text = "toolStrip1";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // tSBtnAdd
            // 
            this.tSBtnAdd.Image = global::Business.Properties.Resources.Add;
            this.tSBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnAdd.Name = "tSBtnAdd";
            this.tSBtnAdd.Size = new System.Drawing.Size(33, 31);
            this.tSBtnAdd.Text = "新增";
            this.tSBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Business.Properties.Resources.Doc;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton2.Text = "修改";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnDelete
            // 
            this.tSBtnDelete.Image = global::Business.Properties.Resources.Delete;
            this.tSBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnDelete.Name = "tSBtnDelete";
            this.tSBtnDelete.Size = new System.Drawing.Size(33, 31);
            this.tSBtnDelete.Text = "删除";
            this.tSBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(33, 31);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 34);
            this.toolStripSeparator1.Visible = false;
            // 
            // tSBtnExit
            // 
            this.tSBtnExit.Image = global::Business.Properties.Resources.Exit;
            this.tSBtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnExit.Name = "tSBtnExit";
            this.tSBtnExit.Size = new System.Drawing.Size(33, 31);
            this.tSBtnExit.Text = "退出";
            this.tSBtnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnExit.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tabs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 393);
            this.panel1.TabIndex = 1;
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabGroup);
            this.tabs.Controls.Add(this.tabUser);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(594, 389);
            this.tabs.TabIndex = 0;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
            // 
            // tabGroup
            // 
            this.tabGroup.Controls.Add(this.gridGroup);
            this.tabGroup.Location = new System.Drawing.Point(4, 21);
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Padding = new System.Windows.Forms.Padding(3);
            this.tabGroup.Size = new System.Drawing.Size(586, 364);
            this.tabGroup.TabIndex = 0;
            this.tabGroup.Text = "组";
            this.tabGroup.UseVisualStyleBackColor = true;
            // 
            // gridGroup
            // 
            this.gridGroup.Active = true;
            this.gridGroup.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridGroup.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroup.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridGroup.ClickEdit = false;
            this.gridGroup.ColumnHeaderFieldResizable = false;
            this.gridGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroup.Filter = "";
            this.gridGroup.FilterHeader = null;
            this.gridGroup.FullRowSelect = false;
            this.gridGroup.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridGroup.HideSelection = false;
            this.gridGroup.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridGroup.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridGroup.Key = null;
            this.gridGroup.Location = new System.Drawing.Point(3, 3);
            this.gridGroup.MessageBlocked = false;
            this.gridGroup.MultiSelect = false;
            this.gridGroup.Name = "gridGroup";
            this.gridGroup.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridGroup.NodeFieldTextBoxMultiline = false;
            this.gridGroup.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.TextBox;
            this.gridGroup.NodeHeight = 19F;
            this.gridGroup.NodeIndent = 18;
            this.gridGroup.PathSeperator = "/";
            this.gridGroup.PreferedColumnHeaderFieldWidth = 0;
            this.gridGroup.PreferedRowHeaderFieldHeight = 0;
            this.gridGroup.RowHeaderWidth = 40;
            this.gridGroup.ShowColumnHeader = false;
            this.gridGroup.ShowFooter = false;
            this.gridGroup.ShowHScrollBar = false;
            this.gridGroup.ShowRowHeader = false;
            this.gridGroup.ShowVScrollBar = false;
            this.gridGroup.Size = new System.Drawing.Size(580, 358);
            this.gridGroup.TabIndex = 0;
            this.gridGroup.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Manual;
            // 
            // tabUser
            // 
            this.tabUser.Controls.Add(this.gridUser);
            this.tabUser.Location = new System.Drawing.Point(4, 21);
            this.tabUser.Name = "tabUser";
            this.tabUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabUser.Size = new System.Drawing.Size(586, 364);
            this.tabUser.TabIndex = 1;
            this.tabUser.Text = "用户";
            this.tabUser.UseVisualStyleBackColor = true;
            // 
            // gridUser
            // 
            this.gridUser.Active = true;
            this.gridUser.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridUser.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridUser.BackColor = System.Drawing.SystemColors.Window;
            this.gridUser.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridUser.ClickEdit = false;
            this.gridUser.ColumnHeaderFieldResizable = false;
            this.gridUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUser.Filter = "";
            this.gridUser.FilterHeader = null;
            this.gridUser.FullRowSelect = true;
            this.gridUser.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridUser.HideSelection = false;
            this.gridUser.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridUser.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridUser.Key = null;
            this.gridUser.Location = new System.Drawing.Point(3, 3);
            this.gridUser.MessageBlocked = false;
            this.gridUser.MultiSelect = false;
            this.gridUser.Name = "gridUser";
            this.gridUser.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridUser.NodeFieldTextBoxMultiline = false;
            this.gridUser.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.TextBox;
            this.gridUser.NodeHeight = 19F;
            this.gridUser.NodeIndent = 18;
            this.gridUser.PathSeperator = "/";
            this.gridUser.PreferedColumnHeaderFieldWidth = 0;
            this.gridUser.PreferedRowHeaderFieldHeight = 0;
            this.gridUser.RowHeaderWidth = 40;
            this.gridUser.ShowColumnHeader = true;
            this.gridUser.ShowFooter = true;
            this.gridUser.ShowHScrollBar = false;
            this.gridUser.ShowRowHeader = false;
            this.gridUser.ShowVScrollBar = false;
            this.gridUser.Size = new System.Drawing.Size(580, 358);
            this.gridUser.TabIndex = 0;
            this.gridUser.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Manual;
            // 
            // FrmSysUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 427);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmSysUser";
            this.Text = "用户管理";
            this.Load += new System.EventHandler(this.FrmSysUser_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabGroup.ResumeLayout(false);
            this.tabUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tSBtnAdd;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton tSBtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tSBtnExit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabGroup;
        private System.Windows.Forms.TabPage tabUser;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridGroup;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridUser;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
    }
}
