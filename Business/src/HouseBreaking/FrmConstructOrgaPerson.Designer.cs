using Business;
namespace Business.HouseBreaking
{
    partial class FrmConstructOrgaPerson
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private string outSql = string.Empty;
        private string outorgaId = string.Empty;
        private string outorgaName = string.Empty;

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
            this.tSBtnModify = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolExcel = new System.Windows.Forms.ToolStripButton();
            this.gridConstructOrgaPerson =new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSBtnAdd,
            this.tSBtnModify,
            this.tSBtnDelete,
            this.tSBtnRefresh,
            this.toolExcel});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(588, 40);
            this.toolBar.TabIndex = 0;
            this.toolBar.Text = "toolStrip1";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // tSBtnAdd
            // 
            this.tSBtnAdd.Image = global::Business.Properties.Resources.Add;
            this.tSBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnAdd.Name = "tSBtnAdd";
            this.tSBtnAdd.Size = new System.Drawing.Size(33, 37);
            this.tSBtnAdd.Text = "新增";
            this.tSBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // toolExcel
            // 
            this.toolExcel.Image = global::Business.Properties.Resources.Excel;
            this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new System.Drawing.Size(33, 37);
            this.toolExcel.Text = "导出";
            this.toolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExcel.Visible = false;
            this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
            // 
            // gridConstructOrgaPerson
            // 
            this.gridConstructOrgaPerson.Active = true;
            this.gridConstructOrgaPerson.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.BackColor = System.Drawing.SystemColors.Window;
            this.gridConstructOrgaPerson.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridConstructOrgaPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridConstructOrgaPerson.ClickEdit = false;
            this.gridConstructOrgaPerson.ColumnHeaderFieldResizable = false;
            this.gridConstructOrgaPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConstructOrgaPerson.Filter = "";
            this.gridConstructOrgaPerson.FilterHeader = null;
            this.gridConstructOrgaPerson.FullRowSelect = false;
            this.gridConstructOrgaPerson.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridConstructOrgaPerson.HideSelection = false;
            this.gridConstructOrgaPerson.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrgaPerson.Key = null;
            this.gridConstructOrgaPerson.Location = new System.Drawing.Point(0, 40);
            this.gridConstructOrgaPerson.MessageBlocked = false;
            this.gridConstructOrgaPerson.MultiSelect = false;
            this.gridConstructOrgaPerson.Name = "gridConstructOrgaPerson";
            this.gridConstructOrgaPerson.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridConstructOrgaPerson.NodeFieldTextBoxMultiline = false;
            this.gridConstructOrgaPerson.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Lowercase;
            this.gridConstructOrgaPerson.NodeHeight = 19F;
            this.gridConstructOrgaPerson.NodeIndent = 18;
            this.gridConstructOrgaPerson.PathSeperator = "/";
            this.gridConstructOrgaPerson.PreferedColumnHeaderFieldWidth = 0;
            this.gridConstructOrgaPerson.PreferedRowHeaderFieldHeight = 0;
            this.gridConstructOrgaPerson.RowHeaderWidth = 40;
            this.gridConstructOrgaPerson.ShowColumnHeader = false;
            this.gridConstructOrgaPerson.ShowFooter = false;
            this.gridConstructOrgaPerson.ShowHScrollBar = false;
            this.gridConstructOrgaPerson.ShowRowHeader = false;
            this.gridConstructOrgaPerson.ShowVScrollBar = false;
            this.gridConstructOrgaPerson.Size = new System.Drawing.Size(588, 382);
            this.gridConstructOrgaPerson.TabIndex = 1;
            this.gridConstructOrgaPerson.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Fixed;
            // 
            // FrmConstructOrgaPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 422);
            this.Controls.Add(this.gridConstructOrgaPerson);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmConstructOrgaPerson";
            this.ShowInTaskbar = false;
            this.Text = "施工单位专职管理员";
            this.Load += new System.EventHandler(this.FrmConstructOrgaPerson_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tSBtnAdd;
        private System.Windows.Forms.ToolStripButton tSBtnModify;
        private System.Windows.Forms.ToolStripButton tSBtnDelete;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridConstructOrgaPerson;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripButton toolExcel;
    }
}
