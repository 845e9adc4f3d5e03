/*
 * Lists construction inspection records in a grid and lets users add, edit, delete, refresh and
 * filter them, and open a unit's integrity record. Each action is gated by a permission check on
 * this form's name and the action's label. Every change or filter ends in
 * FillGridConstructOrgaPoints, which builds SQL from the stored query criteria and the optional
 * orgaid, reads it into a typed dataset and fills the grid by column name. Load sets the column
 * layout before the first fill. Rows are reached through the grid's first selected node, whose Tag
 * is cast to the typed row and whose first cells hold the record id and unit name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using Business.Query;
using Business.SystemManagement;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

namespace Business.HouseBreaking
{
    /// <summary>
    /// 施工检查
    /// </summary>
    [FunctionModule("施工检查", "FrmConstructOrgaPoints", "新增|修改|删除|刷新|查询|诚信档案")]
    public class FrmConstructOrgaPoints : Form
    {
        /// <summary>
        /// Filter criteria last returned by the query dialog; every fill reads them, and the
        /// refresh button clears them.
        /// </summary>
        private FrmOrgaCheckQuery.ReturnValue QueryPara;

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridConstructOrgaPoints;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripButton tSBtnPonits;
        private System.Windows.Forms.ToolStripButton tSBtnQuery;

        /// <summary>
        /// Unit id set by a caller to pin the form to one construction unit; when non-empty it
        /// restricts every fill, is passed to new-record dialogs and pre-fills the query dialog.
        /// </summary>
        private string orgaid = string.Empty;

        /// <summary>
        /// Used only to extend the window title on load.
        /// </summary>
        private string orgaName = string.Empty;

        public string Orgaid
        {
            get
            {
                return orgaid;
            }
            set
            {
                orgaid = value;
            }
        }

        public string OrgaName
        {
            get
            {
                return orgaName;
            }
            set
            {
                orgaName = value;
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 施工巡检
        /// </summary>
        public FrmConstructOrgaPoints()
        {
            InitializeComponent();
        }

        private void FrmConstructOrgaPoints_Load(object sender, EventArgs e)
        {
            
            // This is a static setting, so it turns off cross-thread access checks for all
            // controls in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            #region 设置Grid

            SetColumnShow();
            FillGridConstructOrgaPoints();

            #endregion

            // With an OrgaName of X, the title becomes the default caption followed by (X).
            if (!string.IsNullOrEmpty(OrgaName))
            {
                Text += "(" + OrgaName + ")";
            }
        }

        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatch is by button text, so the labels in InitializeComponent must match these
            // cases; the refresh, query and integrity-record buttons match no case here and are
            // handled by their own Click events.
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增":
                    
                    // A missing right ends the handler silently; the rights strings match the
                    // entries in the FunctionModule attribute.
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "新增"))
                    {
                        return;
                    }
                    FrmAddOrModifyConstructOrgaPoints frmAddConstructOrgaPoints = new FrmAddOrModifyConstructOrgaPoints(null);
                    frmAddConstructOrgaPoints.currentWinType = PopupWindowType.新增;
                    // When the form is pinned to a unit, the new-record dialog is given that unit
                    // id.
                    if (orgaid != string.Empty)
                    {
                        frmAddConstructOrgaPoints.OutUse(orgaid);
                    }
                    // The grid is reloaded only when the dialog returns OK, so a cancelled dialog
                    // leaves the current rows in place.
                    if (frmAddConstructOrgaPoints.ShowDialog() == DialogResult.OK)
                    {
                        FillGridConstructOrgaPoints();
                    }
                    break;

                case "修改":
                    
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "修改"))
                    {
                        return;
                    }
                    if (gridConstructOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // The cast requires the node's Tag to hold a Biz_ConstructOrgaPoints row,
                        // which is handed to the dialog for editing.
                        Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow dr = (Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow)
                            gridConstructOrgaPoints.View.SelectedNodes[0].Tag;
                        FrmAddOrModifyConstructOrgaPoints frmModifyConstructOrgaPoints = new FrmAddOrModifyConstructOrgaPoints(dr);
                        frmModifyConstructOrgaPoints.currentWinType = PopupWindowType.修改;
                        if (frmModifyConstructOrgaPoints.ShowDialog() == DialogResult.OK)
                        {
                            FillGridConstructOrgaPoints();
                        }
                    }
                    break;

                case "删除":
                    
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "删除"))
                    {
                        return;
                    }
                    
                    if (gridConstructOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // Cell 0 is the hidden nId column, the first entry in the fill column
                        // list, and DeleteConstructOrga uses it as the key.
                        decimal dId = Convert.ToDecimal(gridConstructOrgaPoints.View.SelectedNodes[0].Spans[0][0].Value);
                        // Deletion proceeds only when the confirmation call returns 1.
                        if (1 == MsgHelper.YNMSG("确定删除选定行的检查信息吗?", 1))
                        {
                            // The message and refresh happen only when the delete command reports
                            // success.
                            if (DeleteConstructOrga(dId))
                            {
                                MsgHelper.InfoMSG("选定行的检查信息已删除!");
                                FillGridConstructOrgaPoints();
                            }
                        }
                    }
                    break;
            }
        }

        private void tSBtnPonits_Click(object sender, EventArgs e)
        {
            
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "诚信档案"))
            {
                return;
            }
            // The integrity-record dialog opens even with no selection; with one, it receives the
            // row's unit id and the name from cell 1, the sOrgaName column.
            FrmConstructOrgaPoint frmConstructOrgaPoint = new FrmConstructOrgaPoint();
            if (gridConstructOrgaPoints.View.SelectedNodes[0] != null)
            {
                Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow dr = (Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow)
                    gridConstructOrgaPoints.View.SelectedNodes[0].Tag;
                frmConstructOrgaPoint.ConstructOrgaId = dr.nOrgaId.ToString();
                frmConstructOrgaPoint.ConstructOrgaName = gridConstructOrgaPoints.View.SelectedNodes[0].Spans[0][1].Value.ToString();
            }
            frmConstructOrgaPoint.ShowDialog();
        }

        private void tSBtnRefresh_Click(object sender, EventArgs e)
        {
            //权限验证
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "刷新"))
            {
                return;
            }
            // Clearing all four criteria makes the next fill fall back to the 20 newest rows,
            // still limited to orgaid if it is set.
            QueryPara.OrgaId = null;
            QueryPara.OrgaName = null;
            QueryPara.BeginDate = null;
            QueryPara.EndDate = null;
            FillGridConstructOrgaPoints();
        }

        private void tSBtnQuery_Click(object sender, EventArgs e)
        {
            //权限验证
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmConstructOrgaPoints", "查询"))
            {
                return;
            }
            Biz_ConstructOrga dbBiz_ConstructOrga = new Biz_ConstructOrga();
            FrmOrgaCheckQuery query = new FrmOrgaCheckQuery();
            // For a pinned unit, the dialog gets its id and the name looked up by that id in the
            // unit table; Int32.Parse throws if orgaid is not an integer.
            if (!string.IsNullOrEmpty(orgaid))
            {
                query.SetOrgaInfo(orgaid,
                                  BizComFunction.GetName(dbBiz_ConstructOrga._Biz_ConstructOrga.sOrgaNameColumn.ColumnName,
                                                         Int32.Parse(orgaid),
                                                         dbBiz_ConstructOrga._Biz_ConstructOrga.nOrgaIdColumn.ColumnName,
                                                         dbBiz_ConstructOrga._Biz_ConstructOrga.TableName));
            }
            query.currentOrgaType = FrmOrgaCheckQuery.OrgaType.施工;
            if (query.ShowDialog() == DialogResult.OK)
            {
                // Criteria are kept only on OK, so cancelling leaves the previous filter in
                // effect.
                QueryPara = query.RetValue;
                FillGridConstructOrgaPoints();
            }
        }

        /// <summary>
        /// 设置Grid列，不显示处理
        /// </summary>
        private void SetColumnShow()
        {
            // Captions, types and visibility are matched by index, and the two id columns (0 and
            // 2) are hidden.
            string[] sCols = new[] { "信息Id", "施工单位", "项目Id", "项目名称", "检查时间" };
            int[] sColWidth = new[] { 0, 260, 0, 200, 80, 60 };
            ControlDataType[] sColDataType = new[]
                                                 {
                                                     ControlDataType.String, 
                                                     ControlDataType.String,
                                                     ControlDataType.ValueType,
                                                     ControlDataType.String,
                                                     ControlDataType.Date
                                                 };
            bool[] IsVisible = { false, true, false, true, true };
            GridOperate.SetColumsShow(ref gridConstructOrgaPoints, sCols, sColWidth, sColDataType, null, null, IsVisible);
        }

        /// <summary>
        /// 刷新Grid
        /// </summary>
        private void FillGridConstructOrgaPoints()
        {
            // A new operator is created for each fill and disposed at its end.
            IDbOperator DbOperatorInstance = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.Island,
                CommonVariable.ConnectionString);
            Biz_ConstructOrgaPoints dsConstructOrgaPoints = new Biz_ConstructOrgaPoints();
            string strSql = "SELECT ";
            // Without a unit id or either date in the criteria, the query is capped at the 20 rows
            // with the latest nDate; a name filter alone keeps the cap.
            if (string.IsNullOrEmpty(QueryPara.OrgaId) && string.IsNullOrEmpty(QueryPara.BeginDate) &&
                string.IsNullOrEmpty(QueryPara.EndDate))
            {
                strSql += " TOP 20 ";
            }
            // The joins show a record only if its unit is linked to its program and both the
            // program and the unit have bVoid not equal to 0.
            strSql += @" a.*,b.sPragramName,c.sOrgaName
                            FROM Biz_ConstructOrgaPoints a, Biz_Program b,Biz_ConstructOrga c,Biz_ProgramConstructOrgas d 
                            WHERE a.nProgId = b.nProgramId AND a.nOrgaId = c.nOrgaId
                                        AND a.nProgId = d.nProgramId AND a.nOrgaId = d.nOrgaId
                                        AND b.bVoid <> 0 AND c.bVoid <> 0";
            // Single quotes are doubled, so a'b becomes a''b inside the LIKE literal.
            if (!string.IsNullOrEmpty(QueryPara.OrgaName))
                strSql += " AND c.sOrgaName LIKE '%" + QueryPara.OrgaName.Replace("'", "''") + "%'";

            // The date range applies only when both ends are given, since either one alone is
            // ignored; each bound goes through ToSqlNumber, so non-numeric text throws instead of
            // reaching the SQL.
            if (!string.IsNullOrEmpty(QueryPara.BeginDate) && !string.IsNullOrEmpty(QueryPara.EndDate))
                strSql += " AND a.nDate >= " + ToSqlNumber(QueryPara.BeginDate) + " AND a.nDate <= " + ToSqlNumber(QueryPara.EndDate);
            // Pinning by orgaid is added on top of any filter from the query dialog.
            if (orgaid != string.Empty)
                strSql += " AND c.nOrgaId =" + ToSqlNumber(orgaid);
            strSql += " ORDER BY nDate DESC";
            dsConstructOrgaPoints = (Biz_ConstructOrgaPoints)DbOperatorInstance.Read(typeof(Biz_ConstructOrgaPoints),
                                                                                     dsConstructOrgaPoints.
                                                                                         _Biz_ConstructOrgaPoints.
                                                                                         TableName, strSql);
            // This order sets the cell indexes used elsewhere: 0 is nId for delete, and 1 is
            // sOrgaName for the integrity dialog.
            string[] cols = new[]{ "nId", "sOrgaName", "nProgId", "sPragramName", "nDate"
            };
            GridOperate.FillGrid(ref gridConstructOrgaPoints, cols, dsConstructOrgaPoints._Biz_ConstructOrgaPoints);

            DbOperatorInstance.Dispose();
            dsConstructOrgaPoints.Dispose();
        }

        /// <summary>
        /// 将数值文本转换为SQL数值字面量
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            // Parses with the invariant culture and formats again, so " 42 " gives "42" and "1e3"
            // gives "1000"; text that is not a number throws FormatException.
            return decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture)
                .ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 删除施工检查数据
        /// </summary>
        /// <param name="dId"></param>
        /// <returns></returns>
        private bool DeleteConstructOrga(decimal dId)
        {
            IDbOperator DbOperatorInstance = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.Island,
                CommonVariable.ConnectionString);
            Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsDataTable dbsConstructOrgaPoints =
                new Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsDataTable();
            string SqlText = string.Empty;
            // Builds DELETE FROM table WHERE nId = id, taking the names from the typed table; an
            // id of 15 yields "= 15".
            SqlText += "DELETE FROM  " + dbsConstructOrgaPoints.TableName;
            SqlText += " WHERE " + dbsConstructOrgaPoints.nIdColumn.ColumnName;
            SqlText += " = " + dId.ToString().Trim();
            // The command's boolean result is returned after the operator and table are disposed.
            bool bResult = DbOperatorInstance.ExcuteCommand(SqlText);

            DbOperatorInstance.Dispose();
            dbsConstructOrgaPoints.Dispose();
            return bResult;
        }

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
            toolBar = new System.Windows.Forms.ToolStrip();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            tSBtnPonits = new System.Windows.Forms.ToolStripButton();
            gridConstructOrgaPoints = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            tSBtnQuery = new System.Windows.Forms.ToolStripButton();
            toolBar.SuspendLayout();
            SuspendLayout();
            // 
            // toolBar
            // 
            toolBar.AutoSize = false;
            toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                toolStripButton1,
                toolStripButton2,
                toolStripButton3,
                tSBtnRefresh,
                tSBtnQuery,
                tSBtnPonits});
            toolBar.Location = new System.Drawing.Point(0, 0);
            toolBar.Name = "toolBar";
            toolBar.Size = new System.Drawing.Size(602, 40);
            toolBar.TabIndex = 0;
            toolBar.Text = "toolStrip1";
            toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(toolBar_ItemClicked);
            // 
            // toolStripButton1
            // 
            toolStripButton1.Image = global::Business.Properties.Resources.Add;
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(33, 37);
            toolStripButton1.Text = "新增";
            toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            toolStripButton2.Image = global::Business.Properties.Resources.Doc;
            toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new System.Drawing.Size(33, 37);
            toolStripButton2.Text = "修改";
            toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton3
            // 
            toolStripButton3.Image = global::Business.Properties.Resources.Delete;
            toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new System.Drawing.Size(33, 37);
            toolStripButton3.Text = "删除";
            toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnRefresh
            // 
            tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            tSBtnRefresh.Name = "tSBtnRefresh";
            tSBtnRefresh.Size = new System.Drawing.Size(33, 37);
            tSBtnRefresh.Text = "刷新";
            tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tSBtnRefresh.Click += new System.EventHandler(tSBtnRefresh_Click);
            // 
            // tSBtnPonits
            // 
            tSBtnPonits.Image = global::Business.Properties.Resources.Book_angleHS;
            tSBtnPonits.ImageTransparentColor = System.Drawing.Color.Magenta;
            tSBtnPonits.Name = "tSBtnPonits";
            tSBtnPonits.Size = new System.Drawing.Size(57, 37);
            tSBtnPonits.Text = "诚信档案";
            tSBtnPonits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tSBtnPonits.Click += new System.EventHandler(tSBtnPonits_Click);
            // 
            // gridConstructOrgaPoints
            // 
            gridConstructOrgaPoints.Active = true;
            gridConstructOrgaPoints.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.BackColor = System.Drawing.SystemColors.Window;
            gridConstructOrgaPoints.BorderColor = System.Drawing.SystemColors.ControlDark;
            gridConstructOrgaPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            gridConstructOrgaPoints.ClickEdit = false;
            gridConstructOrgaPoints.ColumnHeaderFieldResizable = false;
            gridConstructOrgaPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            gridConstructOrgaPoints.Filter = "";
            gridConstructOrgaPoints.FilterHeader = null;
            gridConstructOrgaPoints.FullRowSelect = false;
            gridConstructOrgaPoints.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            gridConstructOrgaPoints.HideSelection = false;
            gridConstructOrgaPoints.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            gridConstructOrgaPoints.Key = null;
            gridConstructOrgaPoints.Location = new System.Drawing.Point(0, 40);
            gridConstructOrgaPoints.MessageBlocked = false;
            gridConstructOrgaPoints.MultiSelect = false;
            gridConstructOrgaPoints.Name = "gridConstructOrgaPoints";
            gridConstructOrgaPoints.NodeFieldComboBoxMaxDropDownItems = 8;
            gridConstructOrgaPoints.NodeFieldTextBoxMultiline = false;
            gridConstructOrgaPoints.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Default;
            gridConstructOrgaPoints.NodeHeight = 19F;
            gridConstructOrgaPoints.NodeIndent = 18;
            gridConstructOrgaPoints.PathSeperator = "/";
            gridConstructOrgaPoints.PreferedColumnHeaderFieldWidth = 0;
            gridConstructOrgaPoints.PreferedRowHeaderFieldHeight = 0;
            gridConstructOrgaPoints.RowHeaderWidth = 40;
            gridConstructOrgaPoints.ShowColumnHeader = false;
            gridConstructOrgaPoints.ShowFooter = false;
            gridConstructOrgaPoints.ShowHScrollBar = false;
            gridConstructOrgaPoints.ShowRowHeader = false;
            gridConstructOrgaPoints.ShowVScrollBar = false;
            gridConstructOrgaPoints.Size = new System.Drawing.Size(602, 390);
            gridConstructOrgaPoints.TabIndex = 1;
            gridConstructOrgaPoints.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Default;
            // 
            // tSBtnQuery
            // 
            tSBtnQuery.Image = global::Business.Properties.Resources.ZoomHS;
            tSBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            tSBtnQuery.Name = "tSBtnQuery";
            tSBtnQuery.Size = new System.Drawing.Size(33, 37);
            tSBtnQuery.Text = "查询";
            tSBtnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tSBtnQuery.ToolTipText = "查询";
            tSBtnQuery.Click += new System.EventHandler(tSBtnQuery_Click);
            // 
            // FrmConstructOrgaPoints
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(602, 430);
            Controls.Add(gridConstructOrgaPoints);
            Controls.Add(toolBar);
            Name = "FrmConstructOrgaPoints";
            ShowInTaskbar = false;
            Text = "施工检查";
            Load += new System.EventHandler(FrmConstructOrgaPoints_Load);
            toolBar.ResumeLayout(false);
            toolBar.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
