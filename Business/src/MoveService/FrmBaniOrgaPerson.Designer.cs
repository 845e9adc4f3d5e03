using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Brinolor.Common.RightManage;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Common.Enumerate;

namespace Business.MoveService
{
    public partial class FrmBaniOrgaPerson : System.Windows.Forms.Form
    {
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tSBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tSBtnModify = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnChanges = new System.Windows.Forms.ToolStripButton();
            this.toolExcel = new System.Windows.Forms.ToolStripButton();
            this.gridBaniOrgaPerson = new GarveVik.WinFormCtl.Windows.Forms.Grid();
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
            this.tSBtnChanges,
            this.toolExcel});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(638, 34);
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
            // tSBtnModify
            // 
            this.tSBtnModify.Image = global::Business.Properties.Resources.Doc;
            this.tSBtnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnModify.Name = "tSBtnModify";
            this.tSBtnModify.Size = new System.Drawing.Size(33, 31);
            this.tSBtnModify.Text = "修改";
            this.tSBtnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // tSBtnChanges
            // 
            this.tSBtnChanges.Image = global::Business.Properties.Resources.ChangeDesigner;
            this.tSBtnChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnChanges.Name = "tSBtnChanges";
            this.tSBtnChanges.Size = new System.Drawing.Size(57, 31);
            this.tSBtnChanges.Text = "变更记录";
            this.tSBtnChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnChanges.Click += new System.EventHandler(this.tSBtnChanges_Click);
            // 
            // toolExcel
            // 
            this.toolExcel.Image = global::Business.Properties.Resources.Excel;
            this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new System.Drawing.Size(33, 31);
            this.toolExcel.Text = "导出";
            this.toolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExcel.Visible = false;
            this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
            // 
            // gridBaniOrgaPerson
            // 
            this.gridBaniOrgaPerson.Active = true;
            this.gridBaniOrgaPerson.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.BackColor = System.Drawing.SystemColors.Window;
            this.gridBaniOrgaPerson.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridBaniOrgaPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBaniOrgaPerson.ClickEdit = false;
            this.gridBaniOrgaPerson.ColumnHeaderFieldResizable = false;
            this.gridBaniOrgaPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBaniOrgaPerson.Filter = "";
            this.gridBaniOrgaPerson.FilterHeader = null;
            this.gridBaniOrgaPerson.FullRowSelect = false;
            this.gridBaniOrgaPerson.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridBaniOrgaPerson.HideSelection = false;
            this.gridBaniOrgaPerson.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPerson.Key = null;
            this.gridBaniOrgaPerson.Location = new System.Drawing.Point(0, 34);
            this.gridBaniOrgaPerson.MessageBlocked = false;
            this.gridBaniOrgaPerson.MultiSelect = false;
            this.gridBaniOrgaPerson.Name = "gridBaniOrgaPerson";
            this.gridBaniOrgaPerson.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridBaniOrgaPerson.NodeFieldTextBoxMultiline = false;
            this.gridBaniOrgaPerson.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Default;
            this.gridBaniOrgaPerson.NodeHeight = 19F;
            this.gridBaniOrgaPerson.NodeIndent = 18;
            this.gridBaniOrgaPerson.PathSeperator = "/";
            this.gridBaniOrgaPerson.PreferedColumnHeaderFieldWidth = 0;
            this.gridBaniOrgaPerson.PreferedRowHeaderFieldHeight = 0;
            this.gridBaniOrgaPerson.RowHeaderWidth = 40;
            this.gridBaniOrgaPerson.ShowColumnHeader = false;
            this.gridBaniOrgaPerson.ShowFooter = false;
            this.gridBaniOrgaPerson.ShowHScrollBar = false;
            this.gridBaniOrgaPerson.ShowRowHeader = false;
            this.gridBaniOrgaPerson.ShowVScrollBar = false;
            this.gridBaniOrgaPerson.Size = new System.Drawing.Size(638, 420);
            this.gridBaniOrgaPerson.TabIndex = 1;
            this.gridBaniOrgaPerson.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.FitTextContent;
            // 
            // FrmBaniOrgaPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 454);
            this.Controls.Add(this.gridBaniOrgaPerson);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmBaniOrgaPerson";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位人员";
            this.Load += new System.EventHandler(this.FrmBaniOrgaPerson_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStrip toolBar;
        private ToolStripButton tSBtnAdd;
        private ToolStripButton tSBtnDelete;
        private ToolStripButton tSBtnModify;
        private Grid gridBaniOrgaPerson;
        private ToolStripButton tSBtnRefresh;
        private ToolStripButton tSBtnChanges;
        private ToolStripButton toolExcel;
    }
}
