/*
 * A window that lists inspection score records for relocation organizations and lets the user add,
 * edit, delete, filter and refresh them. Every action first checks the current user's right for
 * this form with FrmRightManager and returns silently if it is missing. Add, edit and delete
 * arrive through the toolbar's ItemClicked event and are chosen by button text, while refresh,
 * query and the integrity archive have their own Click handlers. FillGridBaniOrgaPoints rebuilds
 * the SQL from the shared QueryPara filter and the caller-set orgaid, then refills the grid. It
 * runs on load and again after each add, edit, delete, query or refresh that succeeds.
 */
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Brinolor.Common.RightManage;
using Brinolor.Common;
using Brinolor.Common.MsgBox;

using GarveVik.WinFormCtl.Windows.Forms;
using System;
using GarveVik.WinFormCtl.Shared;

using Common.DataStructure;
using Business.Query;
using Brinolor.DbLink;
using Business.SystemManagement;
using Common;
using Common.Enumerate;

namespace Business.MoveService
{
    /// <summary>
    /// 动迁考核评分信息维护
    /// </summary>
    [FunctionModuleAttribute("动迁检查", "FrmBaniOrgaPoints", "新增|修改|删除|刷新|查询|诚信档案")]
    public class FrmBaniOrgaPoints : Form
    {
        private Grid gridBaniOrgaPoints;
        private ToolStripButton toolStripButton3;
        private ToolStrip toolBar;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private Panel panel1;
        private ToolStripButton tSBtnRefresh;
        private ToolStripButton tSBtnBaniOrgaPoint;
        private ToolStripButton tSBtnQuery;
        /// <summary>
        /// Filter from the last query dialog that returned OK. FillGridBaniOrgaPoints reads it and
        /// the refresh button clears it.
        /// </summary>
        private Query.FrmOrgaCheckQuery.ReturnValue QueryPara;
        ///<summary>
        /// 释放所有正在使用的资源。
        ///</summary>
        ///<param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.gridBaniOrgaPoints = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnBaniOrgaPoint = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tSBtnQuery = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridBaniOrgaPoints
            // 
            this.gridBaniOrgaPoints.Active = true;
            this.gridBaniOrgaPoints.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.BackColor = System.Drawing.SystemColors.Window;
            this.gridBaniOrgaPoints.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridBaniOrgaPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBaniOrgaPoints.ClickEdit = false;
            this.gridBaniOrgaPoints.ColumnHeaderFieldResizable = false;
            this.gridBaniOrgaPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBaniOrgaPoints.Filter = "";
            this.gridBaniOrgaPoints.FilterHeader = null;
            this.gridBaniOrgaPoints.FullRowSelect = false;
            this.gridBaniOrgaPoints.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridBaniOrgaPoints.HideSelection = false;
            this.gridBaniOrgaPoints.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridBaniOrgaPoints.Key = null;
            this.gridBaniOrgaPoints.Location = new System.Drawing.Point(0, 0);
            this.gridBaniOrgaPoints.MessageBlocked = false;
            this.gridBaniOrgaPoints.MultiSelect = false;
            this.gridBaniOrgaPoints.Name = "gridBaniOrgaPoints";
            this.gridBaniOrgaPoints.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridBaniOrgaPoints.NodeFieldTextBoxMultiline = false;
            this.gridBaniOrgaPoints.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Default;
            this.gridBaniOrgaPoints.NodeHeight = 19F;
            this.gridBaniOrgaPoints.NodeIndent = 18;
            this.gridBaniOrgaPoints.PathSeperator = "/";
            this.gridBaniOrgaPoints.PreferedColumnHeaderFieldWidth = 0;
            this.gridBaniOrgaPoints.PreferedRowHeaderFieldHeight = 0;
            this.gridBaniOrgaPoints.RowHeaderWidth = 40;
            this.gridBaniOrgaPoints.ShowColumnHeader = false;
            this.gridBaniOrgaPoints.ShowFooter = false;
            this.gridBaniOrgaPoints.ShowHScrollBar = false;
            this.gridBaniOrgaPoints.ShowRowHeader = false;
            this.gridBaniOrgaPoints.ShowVScrollBar = false;
            this.gridBaniOrgaPoints.Size = new System.Drawing.Size(602, 390);
            this.gridBaniOrgaPoints.TabIndex = 3;
            this.gridBaniOrgaPoints.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.None;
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
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.tSBtnRefresh,
            this.tSBtnQuery,
            this.tSBtnBaniOrgaPoint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(602, 40);
            this.toolBar.TabIndex = 2;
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
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(33, 37);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnRefresh.Click += new System.EventHandler(this.tSBtnRefresh_Click);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.gridBaniOrgaPoints);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(602, 390);
            this.panel1.TabIndex = 4;
            // 
            // tSBtnQuery
            // 
            this.tSBtnQuery.Image = global::Business.Properties.Resources.ZoomHS;
            this.tSBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnQuery.Name = "tSBtnQuery";
            this.tSBtnQuery.Size = new System.Drawing.Size(33, 37);
            this.tSBtnQuery.Text = "查询";
            this.tSBtnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnQuery.ToolTipText = "查询";
            this.tSBtnQuery.Click += new System.EventHandler(this.tSBtnQuery_Click);
            // 
            // FrmBaniOrgaPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 430);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmBaniOrgaPoints";
            this.ShowInTaskbar = false;
            this.Text = "动迁检查";
            this.Load += new System.EventHandler(this.FrmBaniOrgaPoints_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Organization the window is fixed to. When it is empty, rows for every organization are
        /// listed. When it is set, it must parse as an int, because the query builder and the query
        /// button both call int.Parse on it.
        /// </summary>
        private String orgaid = String.Empty;
        public string Orgaid
        {
            get { return orgaid; }
            set { orgaid = value; }
        }
        private String orgaName = string.Empty;
        public string OrgaName
        {
            get { return orgaName; }
            set { orgaName = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmBaniOrgaPoints()
        {
            InitializeComponent();
        }
        ///<summary>
        /// 窗体载入
        /// </summary>
        private void FrmBaniOrgaPoints_Load(object sender, EventArgs e)
        {
            // Runs before the grid is filled, so the column layout exists when FillGrid writes
            // rows.
            Control.CheckForIllegalCrossThreadCalls = false;
            SetColumnShow();
            FillGridBaniOrgaPoints();
            if (!string.IsNullOrEmpty(OrgaName))
            {
                // Appends the organization to the caption, so a name X gives "动迁检查(X)".
                this.Text = this.Text + "(" + OrgaName + ")";
            }
        }

        /// <summary>
        /// 工具栏按钮单击事件
        /// </summary>
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Refresh, query and archive are also toolbar items, so they raise this event too, but
            // their texts match no case here and fall through without action.
            string text = e.ClickedItem.Text.Trim();

            switch (text)
            {
                case "新增":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "新增"))
                    {
                        return;
                    }
                    // A null row opens the shared add/edit dialog with no existing record.
                    FrmAddOrModifyBaniOrgaPoints frmAddBaniOrgaPoints = new FrmAddOrModifyBaniOrgaPoints(null);
                    if (orgaid != string.Empty)
                    {
                        // Passes the fixed organization into the dialog, so new records are
                        // entered for that organization.
                        frmAddBaniOrgaPoints.OutUse(orgaid);
                    }
                    frmAddBaniOrgaPoints.currentWinType = PopupWindowType.添加;
                    if (frmAddBaniOrgaPoints.ShowDialog() == DialogResult.OK)
                    {
                        FillGridBaniOrgaPoints();
                    }
                    break;

                case "修改":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "修改"))
                    {
                        return;
                    }
                    if (gridBaniOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // The node's Tag holds the typed row that FillGrid bound to it, and the
                        // edit dialog works directly on that row.
                        Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow rowBaniOrgaPoints = (Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow)gridBaniOrgaPoints.View.SelectedNodes[0].Tag;
                        FrmAddOrModifyBaniOrgaPoints frmModBaniOrgaPoints = new FrmAddOrModifyBaniOrgaPoints(rowBaniOrgaPoints);
                        frmModBaniOrgaPoints.currentWinType = PopupWindowType.编辑;
                        if (frmModBaniOrgaPoints.ShowDialog() == DialogResult.OK)
                        {
                            FillGridBaniOrgaPoints();
                        }
                    }
                    break;

                case "删除":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "删除"))
                    {
                        return;
                    }
                    if (gridBaniOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // The first cell of the first span is the first field given to FillGrid,
                        // nId, so it yields the record key.
                        decimal iId = Convert.ToDecimal(gridBaniOrgaPoints.View.SelectedNodes[0].Spans[0][0].Value);
                        // Deletion proceeds only when the confirmation returns 1.
                        if (1 == MsgHelper.YNMSG("确定删除选定行的检查信息吗吗?", 1))
                        {
                            if (DeleteConstructOrga(iId))
                            {
                                MsgHelper.InfoMSG("选定行的检查信息已删除!");
                                FillGridBaniOrgaPoints();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 工具栏刷新按钮单击事件
        /// </summary>
        private void tSBtnRefresh_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "刷新"))
            {
                return;
            }
            // Clearing every filter field makes the next fill fall back to the newest 20 rows,
            // unless orgaid still restricts the organization.
            QueryPara.OrgaId = null;
            QueryPara.OrgaName = null;
            QueryPara.BeginDate = null;
            QueryPara.EndDate = null;
            FillGridBaniOrgaPoints();
        }

        /// <summary>
        /// 工具栏查询按钮单击事件
        /// </summary>
        private void tSBtnQuery_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "查询"))
            {
                return;
            }
            Biz_BaniOrga tabBaniOrga = new Biz_BaniOrga();
            FrmOrgaCheckQuery frmQuery = new FrmOrgaCheckQuery();
            if (!string.IsNullOrEmpty(orgaid))
            {
                // Looks up the organization name by id from the organization table, so the query
                // dialog can show the fixed organization.
                frmQuery.SetOrgaInfo(orgaid, BizComFunction.GetName(tabBaniOrga._Biz_BaniOrga.sOrgaNameColumn.ColumnName, int.Parse(orgaid), tabBaniOrga._Biz_BaniOrga.nOrgaIdColumn.ColumnName, tabBaniOrga._Biz_BaniOrga.TableName));
            }
            frmQuery.currentOrgaType = FrmOrgaCheckQuery.OrgaType.动迁;
            if (frmQuery.ShowDialog() == DialogResult.OK)
            {
                // Replaces the whole filter, so criteria left blank in the dialog also clear
                // earlier ones.
                QueryPara = frmQuery.RetValue;
                FillGridBaniOrgaPoints();
            }
        }


        /// <summary>
        /// 诚信档案按钮
        /// </summary>
        private void tSBtnBaniOrgaPoint_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrgaPoints", "诚信档案"))
            {
                return;
            }
            Report.FrmBaniOrgaYearPoint frmBaniOrgaYearPoint = new Report.FrmBaniOrgaYearPoint();
            // The report opens even with no selection, and then it gets no organization preset.
            if (gridBaniOrgaPoints.View.SelectedNodes[0] != null)
            {
                DataRow rowBaniOrga = (DataRow)gridBaniOrgaPoints.View.SelectedNodes[0].Tag;
                // nOrgaId and sOrgaName are read from the row filled by the joined query.
                // sOrgaName comes from the organization table, not the points table.
                frmBaniOrgaYearPoint.SetOrgaInfo(rowBaniOrga["nOrgaId"].ToString(), rowBaniOrga["sOrgaName"].ToString());
            }
            frmBaniOrgaYearPoint.ShowDialog();
        }

        /// <summary>
        /// 设置列的显示
        /// </summary>
        private void SetColumnShow()
        {
            // Six parallel arrays, matched by index with each other and with strField in
            // FillGridBaniOrgaPoints. For example, index 0 pairs "信息Id" with nId, width 0 and
            // hidden, and index 5 pairs "加减分" with nPoits, width 60, shown as an integer.
            string[] strColumnName = new string[]{
                "信息Id","动迁单位","项目Id","项目名称","检查时间","加减分"};
            int[] iWith = new int[] { 0, 260, 0, 200, 80, 60 };
            ControlDataType[] enType = new ControlDataType[] { 
                ControlDataType.整数, ControlDataType.字符串,ControlDataType.整数, ControlDataType.字符串,ControlDataType.日期,ControlDataType.整数};
            bool[] bVisible = new bool[] { 
                false,   true, false, true,true,true};
            GridOperate.SetColumsShow(ref gridBaniOrgaPoints, strColumnName, iWith, enType, null, null, bVisible);
        }

        ///<summary>
        /// 填充GridBaniOrgaPoints
        /// </summary>
        private void FillGridBaniOrgaPoints()
        {
            IDbOperator idc = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString);
            Biz_BaniOrgaPoints tabBaniOrgaPoints = new Biz_BaniOrgaPoints();
            string strSQL = "SELECT ";
            // TOP 20 applies only when there is no organization-id filter and neither date is set.
            // A name-only filter still returns at most 20 rows, and so does a fixed orgaid,
            // because orgaid is not checked here.
            if (string.IsNullOrEmpty(QueryPara.OrgaId) && string.IsNullOrEmpty(QueryPara.BeginDate) && string.IsNullOrEmpty(QueryPara.EndDate))
            {
                strSQL += " TOP 20 ";
            }
            // Joins points to program and organization. Only points whose program has bVoid
            // non-zero are kept.
            strSQL += @" a.*,b.sPragramName,c.sOrgaName
                            FROM Biz_BaniOrgaPoints a, Biz_Program b,Biz_BaniOrga c 
                            WHERE a.nProgId = b.nProgramId AND a.nOrgaId = c.nOrgaId AND b.bVoid <> 0";
            if (!string.IsNullOrEmpty(QueryPara.OrgaName))
            {
                // Doubles each single quote so the name stays inside the SQL literal. For example,
                // A'B becomes LIKE '%A''B%'.
                strSQL = strSQL + " AND c.sOrgaName LIKE '%" + QueryPara.OrgaName.Replace("'", "''") + "%'";
            }
            // The date range applies only when both ends are given. With only one end set, no date
            // condition is added, but TOP 20 is still lifted.
            if (!string.IsNullOrEmpty(QueryPara.BeginDate) && !string.IsNullOrEmpty(QueryPara.EndDate))
            {
                // Parsed as invariant-culture numbers to match the numeric nDate column. Both are
                // written back the same way, so the decimal separator does not depend on the
                // machine's locale.
                decimal dBeginDate = decimal.Parse(QueryPara.BeginDate.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                decimal dEndDate = decimal.Parse(QueryPara.EndDate.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                strSQL = strSQL + " AND a.nDate >= " + dBeginDate.ToString(CultureInfo.InvariantCulture)
                    + " AND a.nDate <= " + dEndDate.ToString(CultureInfo.InvariantCulture);
            }
            if (orgaid != string.Empty)
            {
                strSQL = strSQL + " AND c.nOrgaId =" + int.Parse(orgaid).ToString(CultureInfo.InvariantCulture);
            }
            // Newest first, so with TOP 20 the grid shows the 20 latest records.
            strSQL += " ORDER BY nDate DESC";
            tabBaniOrgaPoints = (Biz_BaniOrgaPoints)(idc.Read(typeof(Biz_BaniOrgaPoints), tabBaniOrgaPoints._Biz_BaniOrgaPoints.TableName, strSQL));
            // The field order must match the column order set in SetColumnShow. nId must stay
            // first because the delete handler reads the key from the first cell.
            string[] strField = new string[] { 
                "nId","sOrgaName","nProgId","sPragramName","nDate","nPoits"};
            GridOperate.FillGrid(ref gridBaniOrgaPoints, strField, tabBaniOrgaPoints._Biz_BaniOrgaPoints);
            idc.Dispose();
            tabBaniOrgaPoints.Dispose();
        }

        /// <summary>
        /// 删除检查信息
        /// </summary>
        /// <param name="dId">检查信息ID　</param>
        /// <returns>true成功,false失败</returns>
        private bool DeleteConstructOrga(decimal dId)
        {
            // Opens its own connection and disposes it before returning, so each delete is
            // independent of the grid's query connection.
            IDbOperator Idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString);

            Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable BaniOrgaPointsDataTable = new Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable();
            string strSql = string.Empty;
            strSql += "DELETE FROM  " + BaniOrgaPointsDataTable.TableName;
            strSql += " WHERE " + BaniOrgaPointsDataTable.nIdColumn.ColumnName;
            // Builds a statement such as DELETE FROM Biz_BaniOrgaPoints WHERE nId = 15, using the
            // typed table's name and key column.
            strSql += " = " + dId.ToString().Trim();
            bool bRet = Idb.ExcuteCommand(strSql);

            Idb.Dispose();
            BaniOrgaPointsDataTable.Dispose();
            // Returns the execution result unchanged. The caller shows its message and refills the
            // grid only when this is true.
            return bRet;
        }
    }
}
