namespace Business.MoveService
{
    partial class FrmEvaluateOrga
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
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSBtnPersons = new System.Windows.Forms.ToolStripButton();
            this.tSBtnPoints = new System.Windows.Forms.ToolStripButton();
            this.tSBtnBaniOrgaPoint = new System.Windows.Forms.ToolStripButton();
            this.gridEvaluateOrga = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.tSBtnRefresh,
            this.toolStripSeparator1,
            this.tSBtnPersons,
            this.tSBtnPoints,
            this.tSBtnBaniOrgaPoint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(622, 34);
            this.toolBar.TabIndex = 0;
            this.toolBar.Text = "toolStrip1";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Business.Properties.Resources.Add;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Business.Properties.Resources.Delete;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton3.Text = "删除";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // 
            // tSBtnPersons
            // 
            this.tSBtnPersons.Image = global::Business.Properties.Resources.CardDesigner;
            this.tSBtnPersons.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPersons.Name = "tSBtnPersons";
            this.tSBtnPersons.Size = new System.Drawing.Size(57, 31);
            this.tSBtnPersons.Text = "人员信息";
            this.tSBtnPersons.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPersons.Click += new System.EventHandler(this.tSBtnPersons_Click);
            // 
            // tSBtnPoints
            // 
            this.tSBtnPoints.Image = global::Business.Properties.Resources.ChangeDesigner;
            this.tSBtnPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPoints.Name = "tSBtnPoints";
            this.tSBtnPoints.Size = new System.Drawing.Size(57, 31);
            this.tSBtnPoints.Text = "检查记录";
            this.tSBtnPoints.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPoints.Click += new System.EventHandler(this.tSBtnPoints_Click);
            // 
            // tSBtnBaniOrgaPoint
            // 
            this.tSBtnBaniOrgaPoint.Image = global::Business.Properties.Resources.Book_angleHS;
            this.tSBtnBaniOrgaPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnBaniOrgaPoint.Name = "tSBtnBaniOrgaPoint";
            this.tSBtnBaniOrgaPoint.Size = new System.Drawing.Size(57, 31);
            this.tSBtnBaniOrgaPoint.Text = "诚信档案";
            this.tSBtnBaniOrgaPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnBaniOrgaPoint.Click += new System.EventHandler(this.tSBtnBaniOrgaPoint_Click);
            // 
            // gridEvaluateOrga
            // 
            this.gridEvaluateOrga.Active = true;
            this.gridEvaluateOrga.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.AutoSize = true;
            this.gridEvaluateOrga.BackColor = System.Drawing.SystemColors.Window;
            this.gridEvaluateOrga.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridEvaluateOrga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridEvaluateOrga.ClickEdit = false;
            this.gridEvaluateOrga.ColumnHeaderFieldResizable = false;
            this.gridEvaluateOrga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvaluateOrga.Filter = "";
            this.gridEvaluateOrga.FilterHeader = null;
            this.gridEvaluateOrga.FullRowSelect = false;
            this.gridEvaluateOrga.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridEvaluateOrga.HideSelection = false;
            this.gridEvaluateOrga.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrga.Key = null;
            this.gridEvaluateOrga.Location = new System.Drawing.Point(0, 34);
            this.gridEvaluateOrga.MessageBlocked = false;
            this.gridEvaluateOrga.MultiSelect = false;
            this.gridEvaluateOrga.Name = "gridEvaluateOrga";
            this.gridEvaluateOrga.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridEvaluateOrga.NodeFieldTextBoxMultiline = false;
            this.gridEvaluateOrga.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.SingleLine;
            this.gridEvaluateOrga.NodeHeight = 19F;
            this.gridEvaluateOrga.NodeIndent = 18;
            this.gridEvaluateOrga.PathSeperator = "/";
            this.gridEvaluateOrga.PreferedColumnHeaderFieldWidth = 0;
            this.gridEvaluateOrga.PreferedRowHeaderFieldHeight = 0;
            this.gridEvaluateOrga.RowHeaderWidth = 40;
            this.gridEvaluateOrga.ShowColumnHeader = false;
            this.gridEvaluateOrga.ShowFooter = false;
            this.gridEvaluateOrga.ShowHScrollBar = false;
            this.gridEvaluateOrga.ShowRowHeader = false;
            this.gridEvaluateOrga.ShowVScrollBar = false;
            this.gridEvaluateOrga.Size = new System.Drawing.Size(622, 406);
            this.gridEvaluateOrga.TabIndex = 1;
            this.gridEvaluateOrga.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Manual;
            // 
            // FrmEvaluateOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 440);
            this.Controls.Add(this.gridEvaluateOrga);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmEvaluateOrga";
            this.Text = "评估单位";
            this.Load += new System.EventHandler(this.FrmEvaluateOrga_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridEvaluateOrga;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tSBtnPersons;
        private System.Windows.Forms.ToolStripButton tSBtnPoints;
        private System.Windows.Forms.ToolStripButton tSBtnBaniOrgaPoint;
    }
}
