/*
 * Lists the active construction organizations in a grid and lets the user add, modify,
 * soft-delete, refresh, view details, and open related person, inspection and integrity forms for
 * the selected row. The toolbar's ItemClicked handler dispatches on the clicked button's text, and
 * that same text is the right name checked with FrmRightManager.IsHaveRight against this form's
 * Name. Each grid node carries its typed Biz_ConstructOrgaRow in Tag, which is handed to the edit
 * and related forms. After an add or modify dialog returns OK, or after a delete succeeds,
 * FillGridConstructOrga re-reads the whole list from the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common.DataStructure;
using Brinolor.Common.RightManage;
using Common;
using Business.SystemManagement;

namespace Business.HouseBreaking
{
    /// <summary>
    /// The pipe-separated names match the right names checked in the handlers below, so renaming a
    /// button or a right means changing both; 人员信息 and 日常检查 are not in this list, and their
    /// handlers check no right.
    /// </summary>
    [FunctionModule("施工单位", "FrmConstructOrga", "新增|修改|删除|刷新|诚信档案|查看详情")]
    public class FrmConstructOrga : Form
    {
        public FrmConstructOrga()
        {
            InitializeComponent();            
        }

        private void FrmConstructOrga_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // The double-click handler is attached here at load rather than in
            // InitializeComponent.
            gridConstructOrga.View.DoubleClick += new EventHandler(gridConstructOrga_View_DoubleClick);           

            // Columns must exist before filling, because FillGridConstructOrga maps its field
            // names onto them by position.
            SetColumnShow();
            FillGridConstructOrga();
        }

        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The 诚信档案, 人员信息 and 日常检查 buttons also raise ItemClicked, reach the default branch and
            // do nothing here; their own Click handlers do the work.
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增": 
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), e.ClickedItem.Text.Trim()))
                        return;
                    // A null row tells the dialog there is no existing record; currentWinType is
                    // set before ShowDialog so the dialog opens in New mode.
                    FrmAddOrModifyConstructOrga newConstructOrga = new FrmAddOrModifyConstructOrga(null);
                    newConstructOrga.currentWinType = Common.Enumerate.PopupWindowType.New;
                    if (newConstructOrga.ShowDialog() == DialogResult.OK)
                    {
                        FillGridConstructOrga();
                    }
                    break;
                case "修改": 
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), e.ClickedItem.Text.Trim()))
                        return;
                    if (gridConstructOrga.View.SelectedNodes[0] != null)
                    {
                        Biz_ConstructOrga.Biz_ConstructOrgaRow row = (Biz_ConstructOrga.Biz_ConstructOrgaRow)gridConstructOrga.View.SelectedNodes[0].Tag;
                        FrmAddOrModifyConstructOrga moIFrmAddOrModifyConstructOrga = new FrmAddOrModifyConstructOrga(row);
                        moIFrmAddOrModifyConstructOrga.currentWinType = Common.Enumerate.PopupWindowType.Modify;
                        if (moIFrmAddOrModifyConstructOrga.ShowDialog() == DialogResult.OK)
                        {
                            FillGridConstructOrga();
                        }
                    }
                    break;
                case "删除": 
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), e.ClickedItem.Text.Trim()))
                        return;
                    if (gridConstructOrga.View.SelectedNodes[0] != null)
                    {
                        // The id is read from cell 0, the zero-width hidden 单位Id column, and the
                        // name from cell 1; for example, id 12 and name "X" give the prompt
                        // 确定删除施工单位"X"吗? and then a delete of 12.
                        decimal dOrgaId = Convert.ToDecimal(gridConstructOrga.View.SelectedNodes[0].Spans[0][0].Value);
                        String sOrgaName = gridConstructOrga.View.SelectedNodes[0].Spans[0][1].Value.ToString().Trim();
                        // The delete runs only when YNMSG returns 1; any other result leaves the
                        // record unchanged.
                        if (MsgHelper.YNMSG("确定删除施工单位\"" + sOrgaName + "\"吗?", 1) == 1)
                        {
                            if (DeleteConstructOrga(dOrgaId))
                            {
                                MsgHelper.InfoMSG("施工单位已删除!");
                                FillGridConstructOrga();
                            }
                        }                         
                    }
                    break;
                case "刷新": 
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), e.ClickedItem.Text.Trim()))
                        return;
                    FillGridConstructOrga();
                    break;
                default:
                    break;
            }
        }

        private void gridConstructOrga_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridConstructOrga.View.SelectedNodes[0] != null)
            {
                if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), "查看详情"))
                    return;
                Biz_ConstructOrga.Biz_ConstructOrgaRow row = (Biz_ConstructOrga.Biz_ConstructOrgaRow)gridConstructOrga.View.SelectedNodes[0].Tag;
                FrmAddOrModifyConstructOrga moIFrmAddOrModifyConstructOrga = new FrmAddOrModifyConstructOrga(row);
                moIFrmAddOrModifyConstructOrga.currentWinType = Common.Enumerate.PopupWindowType.Detail;
                // OutUse is called before ShowDialog in Detail mode; the dialog result is ignored
                // and the grid is not refreshed.
                moIFrmAddOrModifyConstructOrga.OutUse();
                moIFrmAddOrModifyConstructOrga.ShowDialog();
            }
        }

        private void tSBtnPonits_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, this.Name.ToString().Trim(), "诚信档案"))
                return;
            if (gridConstructOrga.View.SelectedNodes[0] != null)
            {
                Biz_ConstructOrga.Biz_ConstructOrgaRow row = (Biz_ConstructOrga.Biz_ConstructOrgaRow)gridConstructOrga.View.SelectedNodes[0].Tag;
                FrmConstructOrgaPoint constructOrgaPoint = new FrmConstructOrgaPoint();
                // The id goes to the integrity form as a string and the name is trimmed.
                constructOrgaPoint.ConstructOrgaId = row.nOrgaId.ToString();
                constructOrgaPoint.ConstructOrgaName = row.sOrgaName.Trim();
                constructOrgaPoint.ShowDialog();
            }
            else
            {
                MsgHelper.WarnMSG("请选定施工单位!");
            }
        }

        private void SetColumnShow()
        {
            // The four arrays are parallel, with six entries each; width 0 hides the id column,
            // which is the only non-read-only column.
            String[] columns = { "单位Id", "单位名称", "法人代表", "联系电话", "地址", "单位资质" }; 
            int[] widths = { 0, 260, 80, 80, 250, 60 };
            ControlDataType[] types = {ControlDataType.Decimal, ControlDataType.String,ControlDataType.String,ControlDataType.String,
                ControlDataType.String,ControlDataType.String};
            bool[] readOnlys = { false, true, true, true , true, true };
            
            GridOperate.SetColumsShow(ref gridConstructOrga, columns, widths, types, null, readOnlys);
        }

        private void FillGridConstructOrga()
        {
            // A new operator is created for each fill and disposed at the end of the method.
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType
                , DataActionMode.TSD, CommonVariable.ConnectionString);

            Common.DataStructure.Biz_ConstructOrga constructOrga = new Common.DataStructure.Biz_ConstructOrga();
            // Only rows with bVoid <> 0 are loaded, because a delete sets bVoid to 0; the join
            // also drops any organization whose nLevel matches no nLevelId in Biz_OrgaLevel.
            string sql = @"SELECT a.*,b.sLevelName
                                  FROM Biz_ConstructOrga a, Biz_OrgaLevel b 
                                  WHERE a.nLevel = b.nLevelId AND a.bVoid <> 0";
            constructOrga = (Common.DataStructure.Biz_ConstructOrga)dbOperator.Read(typeof(Common.DataStructure.Biz_ConstructOrga), constructOrga._Biz_ConstructOrga.TableName, sql);
            // These field names must stay in the same order as the headers in SetColumnShow:
            // nOrgaId fills 单位Id and sLevelName fills 单位资质.
            String[] gridColumnNames = { "nOrgaId",
                      "sOrgaName",
                      "sRepresentative",
                      "sTel",
                      "sAddress",
                      "sLevelName"  
            };

            GridOperate.FillGrid(ref gridConstructOrga, gridColumnNames, constructOrga._Biz_ConstructOrga);
            dbOperator.Dispose();
            constructOrga.Dispose();
        }

        /// <summary>
        /// Soft-deletes by setting bVoid to 0 for the given id and returns ExcuteCommand's result;
        /// the caller reloads the grid only when this returns true.
        /// </summary>
        private bool DeleteConstructOrga(decimal dOrgaId)
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                      DataActionMode.TSD, CommonVariable.ConnectionString);
            Biz_ConstructOrga.Biz_ConstructOrgaDataTable table = new Biz_ConstructOrga.Biz_ConstructOrgaDataTable();
            string sql = string.Empty;
            // Table and column names come from the typed table, so for dOrgaId 12 the statement
            // ends in "= 12".
            sql += "UPDATE " + table.TableName;
            sql += " SET " + table.bVoidColumn.ColumnName;
            sql += " = 0 WHERE " + table.nOrgaIdColumn.ColumnName;
            sql += " = " + dOrgaId.ToString().Trim();
            bool tag = dbOperator.ExcuteCommand(sql);
            dbOperator.Dispose();
            table.Dispose();
            return tag;
        }

        private void tSBtnPersons_Click(object sender, EventArgs e)
        {
            if (gridConstructOrga.View.SelectedNodes[0] != null)
            {
                Biz_ConstructOrga.Biz_ConstructOrgaRow row = (Biz_ConstructOrga.Biz_ConstructOrgaRow)gridConstructOrga.View.SelectedNodes[0].Tag;
                FrmConstructOrgaPerson constructOrgaPons = new FrmConstructOrgaPerson();
                constructOrgaPons.WindowState = FormWindowState.Maximized;
                // The organization name is embedded as a literal sOrgaName column with each single
                // quote doubled, so A'B becomes 'A''B'; only persons with bVoid <> 0 in that
                // organization are selected.
                constructOrgaPons.OutSql = @"select *,'" + (row.sOrgaName ?? string.Empty).Replace("'", "''") + @"' as sOrgaName from Biz_ConstructOrgaPerson where nOrgaId = " + row.nOrgaId + " and bVoid <> 0";
                constructOrgaPons.OutOrgaId = row.nOrgaId.ToString();
                constructOrgaPons.OutOrgaName = row.sOrgaName.Trim();
                constructOrgaPons.ShowDialog();
            }
        }

        private void tSBtnPoints_Click(object sender, EventArgs e)
        {
            if (gridConstructOrga.View.SelectedNodes[0] != null)
            {
                Biz_ConstructOrga.Biz_ConstructOrgaRow row = (Biz_ConstructOrga.Biz_ConstructOrgaRow)gridConstructOrga.View.SelectedNodes[0].Tag;
                FrmConstructOrgaPoints constructOrgaPons = new FrmConstructOrgaPoints();
                constructOrgaPons.WindowState = FormWindowState.Maximized;
                // The id is passed as a string and the name is trimmed, as the integrity form
                // receives them.
                constructOrgaPons.Orgaid = row.nOrgaId.ToString();
                constructOrgaPons.OrgaName = row.sOrgaName.Trim();
                constructOrgaPons.ShowDialog();
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: the toolbar order puts tSBtnPonits (诚信档案) last, after the separator
        /// and the persons and inspection buttons, and the grid fills the area below the 40-pixel
        /// toolbar with column headers hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnPonits = new System.Windows.Forms.ToolStripButton();
            this.gridConstructOrga = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSBtnPersons = new System.Windows.Forms.ToolStripButton();
            this.tSBtnPoints = new System.Windows.Forms.ToolStripButton();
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
            this.tSBtnPonits});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(622, 40);
            this.toolBar.TabIndex = 0;
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Business.Properties.Resources.Add;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(35, 37);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Business.Properties.Resources.Doc;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(35, 37);
            this.toolStripButton2.Text = "修改";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Business.Properties.Resources.Delete;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(35, 37);
            this.toolStripButton3.Text = "删除";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(35, 37);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnPonits
            // 
            this.tSBtnPonits.Image = global::Business.Properties.Resources.Book_angleHS;
            this.tSBtnPonits.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPonits.Name = "tSBtnPonits";
            this.tSBtnPonits.Size = new System.Drawing.Size(59, 37);
            this.tSBtnPonits.Text = "诚信档案";
            this.tSBtnPonits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPonits.Click += new System.EventHandler(this.tSBtnPonits_Click);
            // 
            // gridConstructOrga
            // 
            this.gridConstructOrga.Active = true;
            this.gridConstructOrga.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.BackColor = System.Drawing.SystemColors.Window;
            this.gridConstructOrga.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridConstructOrga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridConstructOrga.ClickEdit = false;
            this.gridConstructOrga.ColumnHeaderFieldResizable = false;
            this.gridConstructOrga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConstructOrga.Filter = "";
            this.gridConstructOrga.FilterHeader = null;
            this.gridConstructOrga.FullRowSelect = false;
            this.gridConstructOrga.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridConstructOrga.HideSelection = false;
            this.gridConstructOrga.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructOrga.Key = null;
            this.gridConstructOrga.Location = new System.Drawing.Point(0, 40);
            this.gridConstructOrga.MessageBlocked = false;
            this.gridConstructOrga.MultiSelect = false;
            this.gridConstructOrga.Name = "gridConstructOrga";
            this.gridConstructOrga.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridConstructOrga.NodeFieldTextBoxMultiline = false;
            this.gridConstructOrga.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.None;
            this.gridConstructOrga.NodeHeight = 19F;
            this.gridConstructOrga.NodeIndent = 18;
            this.gridConstructOrga.PathSeperator = "/";
            this.gridConstructOrga.PreferedColumnHeaderFieldWidth = 0;
            this.gridConstructOrga.PreferedRowHeaderFieldHeight = 0;
            this.gridConstructOrga.RowHeaderWidth = 40;
            this.gridConstructOrga.ShowColumnHeader = false;
            this.gridConstructOrga.ShowFooter = false;
            this.gridConstructOrga.ShowHScrollBar = false;
            this.gridConstructOrga.ShowRowHeader = false;
            this.gridConstructOrga.ShowVScrollBar = false;
            this.gridConstructOrga.Size = new System.Drawing.Size(622, 391);
            this.gridConstructOrga.TabIndex = 1;
            this.gridConstructOrga.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.None;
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
            this.tSBtnPersons.Size = new System.Drawing.Size(59, 37);
            this.tSBtnPersons.Text = "人员信息";
            this.tSBtnPersons.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPersons.Click += new System.EventHandler(this.tSBtnPersons_Click);
            // 
            // tSBtnPoints
            // 
            this.tSBtnPoints.Image = global::Business.Properties.Resources.ChangeDesigner;
            this.tSBtnPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPoints.Name = "tSBtnPoints";
            this.tSBtnPoints.Size = new System.Drawing.Size(59, 37);
            this.tSBtnPoints.Text = "日常检查";
            this.tSBtnPoints.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPoints.Click += new System.EventHandler(this.tSBtnPoints_Click);
            // 
            // FrmConstructOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 431);
            this.Controls.Add(this.gridConstructOrga);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmConstructOrga";
            this.Text = "施工单位";
            this.Load += new System.EventHandler(this.FrmConstructOrga_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStrip toolBar;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridConstructOrga;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripButton tSBtnPonits;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tSBtnPersons;
        private System.Windows.Forms.ToolStripButton tSBtnPoints;
        private System.ComponentModel.IContainer components = null;
    }
}
