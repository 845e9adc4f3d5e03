/*
 * A list form for evaluation check records. On load it defines eight grid columns and fills the
 * grid from Biz_EvaluateOrgaPoints joined with Biz_Program and Biz_EvaluateOrga. Add, modify and
 * delete are dispatched by toolbar item text in toolBar_ItemClicked, while refresh, query and 诚信档案
 * have their own Click handlers. Every action first checks the current user's right for this form
 * name and the button's text. The QueryPara filter from the query dialog and the orgaid field, set
 * from outside before showing, shape the SQL built in FillGridEvaluateOrgaPoints. That method runs
 * again after each successful add, modify, delete, refresh or query.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

using Brinolor.Common.RightManage;

namespace Business.MoveService
{
	/// <summary>
	/// 评估检查
	/// </summary>
	[FunctionModuleAttribute("评估检查","FrmEvaluateOrgaPoints","新增|修改|删除|刷新|查询|诚信档案")]
	public class FrmEvaluateOrgaPoints : System.Windows.Forms.Form
	{
        /// <summary>
        /// ItemClicked on this toolbar also fires for the refresh, query and 诚信档案 buttons, but
        /// their texts fall to the default case, so only their own Click handlers act.
        /// </summary>
        private ToolStrip toolBar;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
		private System.Windows.Forms.Panel panel1;
		private GarveVik.WinFormCtl.Windows.Forms.Grid gridEvaluateOrgaPoints;
        private ToolStripButton tSbtnRefresh;
        private ToolStripButton tSBtnBaniOrgaPoint;
        private ToolStripButton tSBtnQuery;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Empty means all organizations. When set, it limits the grid to that organization and
        /// pre-fills the add form and the query dialog. It must be numeric text, because the query
        /// handler parses it with int.Parse and the fill passes it through ToSqlNumber.
        /// </summary>
        private string orgaid = string.Empty;

        /// <summary>
        /// Used only to append the organization name to the window title on load.
        /// </summary>
        private string orgaName = string.Empty;

        /// <summary>
        /// Holds the filter returned by the query dialog and is cleared by refresh. Its OrgaId only
        /// decides whether TOP 20 applies; the organization condition itself comes from the orgaid
        /// field.
        /// </summary>
        private Query.FrmOrgaCheckQuery.ReturnValue QueryPara;


        /// <summary>
        /// 外面调用用的属性--2009-1-8
        /// </summary>
        public string Orgaid
        {
            get { return orgaid; }
            set { orgaid = value; }
        }

        public string OrgaName
        {
            get { return orgaName; }
            set { orgaName = value; }
        }

		public FrmEvaluateOrgaPoints()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components and is released only on an explicit
			// dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tSbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnBaniOrgaPoint = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridEvaluateOrgaPoints = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.tSBtnQuery = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.tSbtnRefresh,
            this.tSBtnQuery,
            this.tSBtnBaniOrgaPoint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(602, 34);
            this.toolBar.TabIndex = 4;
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
            // tSbtnRefresh
            // 
            this.tSbtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSbtnRefresh.Name = "tSbtnRefresh";
            this.tSbtnRefresh.Size = new System.Drawing.Size(33, 31);
            this.tSbtnRefresh.Text = "刷新";
            this.tSbtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSbtnRefresh.Click += new System.EventHandler(this.tSbtnRefresh_Click);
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
            this.panel1.Controls.Add(this.gridEvaluateOrgaPoints);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(602, 396);
            this.panel1.TabIndex = 6;
            // 
            // gridEvaluateOrgaPoints
            // 
            this.gridEvaluateOrgaPoints.Active = true;
            this.gridEvaluateOrgaPoints.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.BackColor = System.Drawing.SystemColors.Window;
            this.gridEvaluateOrgaPoints.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridEvaluateOrgaPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridEvaluateOrgaPoints.ClickEdit = false;
            this.gridEvaluateOrgaPoints.ColumnHeaderFieldResizable = false;
            this.gridEvaluateOrgaPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvaluateOrgaPoints.Filter = "";
            this.gridEvaluateOrgaPoints.FilterHeader = null;
            this.gridEvaluateOrgaPoints.FullRowSelect = false;
            this.gridEvaluateOrgaPoints.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridEvaluateOrgaPoints.HideSelection = false;
            this.gridEvaluateOrgaPoints.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPoints.Key = null;			
            this.gridEvaluateOrgaPoints.Location = new System.Drawing.Point(0, 0);
			this.gridEvaluateOrgaPoints.MessageBlocked = false;
            this.gridEvaluateOrgaPoints.MultiSelect = false;
            this.gridEvaluateOrgaPoints.Name = "gridEvaluateOrgaPoints";
            this.gridEvaluateOrgaPoints.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridEvaluateOrgaPoints.NodeFieldTextBoxMultiline = false;
            this.gridEvaluateOrgaPoints.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Default;
            this.gridEvaluateOrgaPoints.NodeHeight = 19F;
            this.gridEvaluateOrgaPoints.NodeIndent = 18;
            this.gridEvaluateOrgaPoints.PathSeperator = "/";
            this.gridEvaluateOrgaPoints.PreferedColumnHeaderFieldWidth = 0;
            this.gridEvaluateOrgaPoints.PreferedRowHeaderFieldHeight = 0;
            this.gridEvaluateOrgaPoints.RowHeaderWidth = 40;
            this.gridEvaluateOrgaPoints.ShowColumnHeader = false;
            this.gridEvaluateOrgaPoints.ShowFooter = false;
            this.gridEvaluateOrgaPoints.ShowHScrollBar = false;
            this.gridEvaluateOrgaPoints.ShowRowHeader = false;
            this.gridEvaluateOrgaPoints.ShowVScrollBar = false;
            this.gridEvaluateOrgaPoints.Size = new System.Drawing.Size(602, 396);
            this.gridEvaluateOrgaPoints.TabIndex = 6;
            this.gridEvaluateOrgaPoints.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.None;
            // 
            // tSBtnQuery
            // 
            this.tSBtnQuery.Image = global::Business.Properties.Resources.ZoomHS;
            this.tSBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnQuery.Name = "tSBtnQuery";
            this.tSBtnQuery.Size = new System.Drawing.Size(33, 31);
            this.tSBtnQuery.Text = "查询";
            this.tSBtnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnQuery.ToolTipText = "查询";
            this.tSBtnQuery.Click += new System.EventHandler(this.tSBtnQuery_Click);
            // 
            // FrmEvaluateOrgaPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 430);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmEvaluateOrgaPoints";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估检查";
            this.Load += new System.EventHandler(this.FrmEvaluateOrgaPoints_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region 页面级事件

		/// <summary>
		/// FrmEvaluateOrgaPoints_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmEvaluateOrgaPoints_Load(object sender, System.EventArgs e)
		{
            // This is a static setting, so it turns off cross-thread checks for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Columns are defined before the first fill so the grid already has its eight columns
            // when rows arrive.
            this.SetColumnShow();
            this.FillGridEvaluateOrgaPoints();
            if (!string.IsNullOrEmpty(this.OrgaName))
            {
                // For example, with OrgaName set to N the title becomes 评估检查(N).
                this.Text += "(" + this.OrgaName + ")";
            }
		}

        /// <summary>
        /// toolBar_ItemClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // Actions are matched by button text, trimmed; the same text is also the right name
            // checked, so changing a button's Text changes both.
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增":
                    if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "新增"))
                    { return; }
                    // A null row puts the dialog into creating a new record.
                    Business.MoveService.FrmAddOrModifyEvaluateOrgaPoints evaluateOrgaAdd = new FrmAddOrModifyEvaluateOrgaPoints(null);
                    if (this.orgaid != string.Empty)
                    {
                        // When the form is scoped to one organization, its id is handed to the add
                        // form through OutUse.
                        evaluateOrgaAdd.OutUse(this.orgaid);
                    }
                    evaluateOrgaAdd.currentWinType = Common.Enumerate.PopupWindowType.AddWindow;
                    if (evaluateOrgaAdd.ShowDialog() == DialogResult.OK)
                    { this.FillGridEvaluateOrgaPoints(); }
                    break;
                case "修改":
                    if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "修改"))
                    { return; }
                    // Only the first selected node is used; MultiSelect is off in the designer
                    // settings.
                    if (this.gridEvaluateOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // The node's Tag holds the typed row, which is passed so the dialog edits
                        // that record.
                        Common.DataStructure.Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow drow = (Common.DataStructure.Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow)this.gridEvaluateOrgaPoints.View.SelectedNodes[0].Tag;
                        Business.MoveService.FrmAddOrModifyEvaluateOrgaPoints evaluateOrgaModify = new FrmAddOrModifyEvaluateOrgaPoints(drow);
                        evaluateOrgaModify.currentWinType = Common.Enumerate.PopupWindowType.ModifyWindow;
                        if (evaluateOrgaModify.ShowDialog() == DialogResult.OK)
                        { this.FillGridEvaluateOrgaPoints(); }
                    }
                    break;
                case "删除":
                    if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "删除"))
                    { return; }
                    if (this.gridEvaluateOrgaPoints.View.SelectedNodes[0] != null)
                    {
                        // The id comes from the first field of the first span, the hidden 信息Id
                        // column that colNames maps to nId.
                        decimal selectId = Convert.ToDecimal(this.gridEvaluateOrgaPoints.View.SelectedNodes[0].Spans[0][0].Value);
                        // The delete proceeds only when the confirmation returns 1.
                        if (Brinolor.Common.MsgBox.MsgHelper.YNMSG("确定删除选定行的检查信息吗?", 1) == 1)
                        {
                            // The message and grid reload happen only when the delete command
                            // reports success.
                            if (this.DeleteConstructOrga(selectId))
                            {
                                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("选定行的检查信息已删除!");
                                this.FillGridEvaluateOrgaPoints();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 刷新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSbtnRefresh_Click(object sender, System.EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "刷新"))
            { return; }
            // With all four filter fields cleared, the next fill returns only the 20 newest rows,
            // still limited by orgaid when it is set.
            this.QueryPara.OrgaId = null;
            this.QueryPara.OrgaName = null;
            this.QueryPara.BeginDate = null;
            this.QueryPara.EndDate = null;
            this.FillGridEvaluateOrgaPoints();
        }

        /// <summary>
        /// tSBtnQuery_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSBtnQuery_Click(object sender, System.EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "查询"))
            { return; }
            Common.DataStructure.Biz_EvaluateOrga DB_Evaluate = new Common.DataStructure.Biz_EvaluateOrga();
            Query.FrmOrgaCheckQuery frmOrgaCheckQuery = new Business.Query.FrmOrgaCheckQuery();
            if (!string.IsNullOrEmpty(orgaid))
            {
                // The organization name is looked up by id in Biz_EvaluateOrga so the query dialog
                // opens pre-filled with this form's organization.
                string strOrgaName = BizComFunction.GetName(DB_Evaluate._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName, int.Parse(orgaid), DB_Evaluate._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName, DB_Evaluate._Biz_EvaluateOrga.TableName);
                frmOrgaCheckQuery.SetOrgaInfo(orgaid, strOrgaName);
            }
            frmOrgaCheckQuery.currentOrgaType = Query.FrmOrgaCheckQuery.OrgaType.评估;
            if (frmOrgaCheckQuery.ShowDialog() == DialogResult.OK)
            {
                // The filter is replaced only on OK; cancelling keeps the previous filter and
                // grid.
                this.QueryPara = frmOrgaCheckQuery.RetValue;
                this.FillGridEvaluateOrgaPoints();
            }
        }

        /// <summary>
        /// tSBtnBaniOrgaPoint_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSBtnBaniOrgaPoint_Click(object sender, System.EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmEvaluateOrgaPoints", "诚信档案"))
            { return; }
            Business.Report.FrmEvaluateOrgaYearPoint evaluateOrgaYearPointForm = new Business.Report.FrmEvaluateOrgaYearPoint();
            if (this.gridEvaluateOrgaPoints.View.SelectedNodes[0] != null)
            {
                // Here the Tag is read as a plain DataRow for its nOrgaId and sOrgaName columns,
                // the latter coming from the joined organization table; with no selection the
                // report opens without organization info.
                System.Data.DataRow drow = (System.Data.DataRow)this.gridEvaluateOrgaPoints.View.SelectedNodes[0].Tag;
                evaluateOrgaYearPointForm.SetOrgaInfo(drow["nOrgaId"].ToString(), drow["sOrgaName"].ToString());
            }
            evaluateOrgaYearPointForm.ShowDialog();
        }

		#endregion


		#region control methods

        /// <summary>
        /// 设置列列属性
        /// </summary>
        private void SetColumnShow()
        {
            //注意：列顺序一定要和数据库结构对应，否则保存出错！
            string[] columName = new string[] { "信息Id", "评估单位", "项目Id", "项目名称", "检查情况", "处理情况", "检查时间", "加减分" };
            // The four arrays are index-aligned with eight entries each, in the same order as
            // colNames in the fill. A width of 0 together with visibility false hides the id
            // columns and the check and disposal texts.
            int[] columWidth = new int[] { 0, 260, 0, 260, 0, 0, 80, 60 };
            ControlDataType[] columType = new ControlDataType[] { ControlDataType.Str, ControlDataType.Str, ControlDataType.Int, ControlDataType.Str, ControlDataType.Str, ControlDataType.Str, ControlDataType.Date, ControlDataType.Int };
            bool[] columVisible = new bool[] { false, true, false, true, false, false, true, true };
            GridOperate.SetColumsShow(ref this.gridEvaluateOrgaPoints, columName, columWidth, columType, null, null, columVisible);
        }

        /// <summary>
        /// FillGridEvaluateOrgaPoints
        /// </summary>
        private void FillGridEvaluateOrgaPoints()
        {
            //定义并连接数据库对象
            Brinolor.DbLink.IDbOperator dbCurrent = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ActionAtApplicationServer, Brinolor.DbLink.CommonVariable.ConnectionString);
            Common.DataStructure.Biz_EvaluateOrgaPoints DB_EvaluateOrgaPoints = new Common.DataStructure.Biz_EvaluateOrgaPoints();

            string strSql = "SELECT ";
            // TOP 20 applies when none of OrgaId, BeginDate or EndDate is set; with only OrgaName
            // set, the result is still capped at the 20 newest matches.
            if (string.IsNullOrEmpty(QueryPara.OrgaId) && string.IsNullOrEmpty(QueryPara.BeginDate) && string.IsNullOrEmpty(QueryPara.EndDate))
            {
                strSql = strSql + " TOP 20 ";
            }
            strSql = strSql + @" a.*,b.sPragramName,c.sOrgaName
                            FROM Biz_EvaluateOrgaPoints a, Biz_Program b,Biz_EvaluateOrga c 
                            WHERE a.nProgId = b.nProgramId AND a.nOrgaId = c.nOrgaId AND b.bVoid <> 0 AND c.bVoid <> 0";

            // Single quotes are doubled before the name is wrapped in %…% for a substring match,
            // so O'Neil becomes O''Neil.
            if (!string.IsNullOrEmpty(QueryPara.OrgaName))
            {
                strSql = strSql + " AND c.sOrgaName LIKE '%" + QueryPara.OrgaName.Replace("'", "''") + "%'";
            }
            // The date range is applied only when both ends are given; a single date is ignored.
            if (!string.IsNullOrEmpty(QueryPara.BeginDate) && !string.IsNullOrEmpty(QueryPara.EndDate))
            {
                // Both dates go through ToSqlNumber, so non-numeric text throws FormatException
                // before the query is sent.
                strSql = strSql + " AND a.nDate >= " + ToSqlNumber(QueryPara.BeginDate) + " AND a.nDate <= " + ToSqlNumber(QueryPara.EndDate);
            }
            if (this.orgaid != string.Empty)
            {
                strSql = strSql + " AND c.nOrgaId =" + ToSqlNumber(orgaid);
            }
            // Newest first, which combined with TOP 20 yields the 20 most recent records.
            strSql = strSql + " ORDER BY nDate DESC";

            DB_EvaluateOrgaPoints = (Common.DataStructure.Biz_EvaluateOrgaPoints)dbCurrent.Read(typeof(Common.DataStructure.Biz_EvaluateOrgaPoints), DB_EvaluateOrgaPoints._Biz_EvaluateOrgaPoints.TableName, strSql);

            // The order must match columName in SetColumnShow, pairing nId with 信息Id through
            // nPoits with 加减分.
            string[] colNames = new string[]{"nId",
                                              "sOrgaName",
                                              "nProgId",
                                              "sPragramName",
                                              "sCheck",
                                              "sDispose",
                                              "nDate",
                                              "nPoits"
                                            };
            GridOperate.FillGrid(ref this.gridEvaluateOrgaPoints,colNames,DB_EvaluateOrgaPoints._Biz_EvaluateOrgaPoints);
            dbCurrent.Dispose();
            DB_EvaluateOrgaPoints.Dispose();
        }

        /// <summary>
        /// 将数值文本转换为SQL数值字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            // The text is trimmed, parsed with invariant-culture Number rules and reprinted, so "
            // 20090108 " becomes "20090108" and "1,000" becomes "1000".
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// DeleteConstructOrga
        /// </summary>
        /// <param name="dId"></param>
        /// <returns></returns>
        private bool DeleteConstructOrga(decimal dId)
        {
            //定义并连接数据库对象
            Brinolor.DbLink.IDbOperator dbCurrent = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ActionAtApplicationServer, Brinolor.DbLink.CommonVariable.ConnectionString);
            Common.DataStructure.Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable DB_EvaluateOrgaPoints = new Common.DataStructure.Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable();

            string strSql = string.Empty;
            strSql += "DELETE FROM  " + DB_EvaluateOrgaPoints.TableName;
            strSql += " WHERE " + DB_EvaluateOrgaPoints.nIdColumn.ColumnName;
            // The decimal is written as plain text, so an id of 15 produces "DELETE FROM … WHERE
            // nId = 15" with the table and column names taken from the typed table.
            strSql += " = " + dId.ToString().Trim();

            bool bResult = dbCurrent.ExcuteCommand(strSql);
            dbCurrent.Dispose();
            DB_EvaluateOrgaPoints.Dispose();

            // The return value is the command's success flag, which the delete action uses to
            // decide whether to reload the grid.
            return bResult;
        }
		#endregion
    }
}
