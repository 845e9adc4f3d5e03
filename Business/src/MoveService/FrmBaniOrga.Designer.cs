namespace Business.MoveService
{
    partial class FrmBaniOrga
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnModify = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSBtnPersons = new System.Windows.Forms.ToolStripButton();
            this.tSBtnPoints = new System.Windows.Forms.ToolStripButton();
            this.tSBtnBaniOrgaPoint = new System.Windows.Forms.ToolStripButton();
            this.gridBaniOrga = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.tSBtnModify,
            this.tSBtnDelete,
            this.tSBtnRefresh,
            this.toolStripSeparator1,
            this.tSBtnPersons,
            this.tSBtnPoints,
            this.tSBtnBaniOrgaPoint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(575, 40);
            this.toolBar.TabIndex = 0;
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Business.Properties.Resources.Add;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(33, 37);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnModify
            // 
            this.tSBtnModify.Image = global::Business.Properties.Resources.Doc;
            this.tSBtnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnModify.Name = "tSBtnModify";
            this.tSBtnModify.Size = new System.Drawing.Size(33, 37);
            this.tSBtnModify.Text = "修改";
            this.tSBtnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnDelete
            // 
            this.tSBtnDelete.Image = global::Business.Properties.Resources.Delete;
            this.tSBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnDelete.Name = "tSBtnDelete";
            this.tSBtnDelete.Size = new System.Drawing.Size(33, 37);
            this.tSBtnDelete.Text = "删除";
            this.tSBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(33, 37);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // tSBtnPersons
            // 
            this.tSBtnPersons.Image = global::Business.Properties.Resources.CardDesigner;
            this.tSBtnPersons.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPersons.Name = "tSBtnPersons";
            this.tSBtnPersons.Size = new System.Drawing.Size(57, 37);
            this.tSBtnPersons.Text = "人员信息";
            this.tSBtnPersons.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPersons.Click += new System.EventHandler(this.tSBtnPersons_Click);
            // 
            // tSBtnPoints
            // 
            this.tSBtnPoints.Image = global::Business.Properties.Resources.ChangeDesigner;
            this.tSBtnPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPoints.Name = "tSBtnPoints";
            this.tSBtnPoints.Size = new System.Drawing.Size(57, 37);
            this.tSBtnPoints.Text = "检查记录";
            this.tSBtnPoints.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPoints.Click += new System.EventHandler(this.tSBtnPoints_Click);
            // 
            // tSBtnBaniOrgaPoint
            // 
            this.tSBtnBaniOrgaPoint.Image = global::Business.Properties.Resources.Book_angleHS;
            this.tSBtnBaniOrgaPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnBaniOrgaPoint.Name = "tSBtnBaniOrgaPoint";
            this.tSBtnBaniOrgaPoint.Size = new System.Drawing.Size(57, 37);
            this.tSBtnBaniOrgaPoint.Text = "诚信档案";
            this.tSBtnBaniOrgaPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnBaniOrgaPoint.Click += new System.EventHandler(this.tSBtnBaniOrgaPoint_Click);
            // 
            // gridBaniOrga
            // 
            this.gridBaniOrga.Active = true;
            this.gridBaniOrga.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.BackColor = System.Drawing.SystemColors.Window;
            this.gridBaniOrga.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridBaniOrga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBaniOrga.ClickEdit = false;
            this.gridBaniOrga.ColumnHeaderFieldResizable = false;
            this.gridBaniOrga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBaniOrga.Filter = "";
            this.gridBaniOrga.FilterHeader = null;
            this.gridBaniOrga.FullRowSelect = false;
            this.gridBaniOrga.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridBaniOrga.HideSelection = false;
            this.gridBaniOrga.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrga.Key = null;
            this.gridBaniOrga.Location = new System.Drawing.Point(0, 40);
            this.gridBaniOrga.MessageBlocked = false;
            this.gridBaniOrga.MultiSelect = false;
            this.gridBaniOrga.Name = "gridBaniOrga";
            this.gridBaniOrga.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridBaniOrga.NodeFieldTextBoxMultiline = false;
            this.gridBaniOrga.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Normal;
            this.gridBaniOrga.NodeHeight = 19F;
            this.gridBaniOrga.NodeIndent = 18;
            this.gridBaniOrga.PathSeperator = "/";
            this.gridBaniOrga.PreferedColumnHeaderFieldWidth = 0;
            this.gridBaniOrga.PreferedRowHeaderFieldHeight = 0;
            this.gridBaniOrga.RowHeaderWidth = 40;
            this.gridBaniOrga.ShowColumnHeader = false;
            this.gridBaniOrga.ShowFooter = false;
            this.gridBaniOrga.ShowHScrollBar = false;
            this.gridBaniOrga.ShowRowHeader = false;
            this.gridBaniOrga.ShowVScrollBar = false;
            this.gridBaniOrga.Size = new System.Drawing.Size(575, 389);
            this.gridBaniOrga.TabIndex = 1;
            this.gridBaniOrga.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.None;
            // 
            // FrmBaniOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 429);
            this.Controls.Add(this.gridBaniOrga);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmBaniOrga";
            this.Text = "动迁单位";
            this.Load += new System.EventHandler(this.FrmBaniOrga_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tSBtnModify;
        private System.Windows.Forms.ToolStripButton tSBtnDelete;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridBaniOrga;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton tSBtnBaniOrgaPoint;
        private System.Windows.Forms.ToolStripButton tSBtnPersons;
        private System.Windows.Forms.ToolStripButton tSBtnPoints;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
