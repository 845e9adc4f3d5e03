/*
 * Lists evaluation-organisation staff in a grid and routes toolbar, double-click and button
 * actions to dialogs for adding, editing, viewing, soft-deleting, refreshing and showing change
 * history. Each action first asks FrmRightManager.IsHaveRight whether the current user holds the
 * right named by this form's key and the action's text. FillGridEvaluateOrgaPerson reloads the
 * grid on load, after a dialog returns OK, after a delete and on refresh. A caller may set OutSql,
 * OutOrgaId and OutOrgaName before showing the form to replace the query, preset the organisation
 * in the add and modify dialogs, and extend the window title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

using Common;
using Common.Enumerate;
using Business.MoveService;
using Common.DataStructure;

using Business.SystemManagement;


namespace Business.MoveService
{
    /// <summary>
    /// The third argument lists, separated by |, the right names that the IsHaveRight checks below
    /// pass in.
    /// </summary>
    [FunctionModule("评估单位人员", "FrmEvaluateOrgaPerson", "新增|修改|删除|刷新|查看详情|变更记录")]
    public class FrmEvaluateOrgaPerson : Form
    {
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridEvaluateOrgaPerson;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton tSBtnRefresh;
        private System.Windows.Forms.ToolStripButton tSBtnChanges;
        private System.Windows.Forms.ToolStripButton toolExcel;

        /// <summary>
        /// When non-empty, replaces the default query in FillGridEvaluateOrgaPerson; its result
        /// still has to carry the columns that method binds, including sOrgaName.
        /// </summary>
        private string outSql = string.Empty;
        /// <summary>
        /// 输出Sql语句
        /// </summary>
        public string OutSql
        {
            get { return outSql; }
            set { outSql = value; }
        }

        /// <summary>
        /// Passed to the add and modify dialogs as their organisation id when non-empty; the view
        /// dialog opened on double-click does not receive it.
        /// </summary>
        private string outorgaId = string.Empty;
        /// <summary>
        /// 输出评估单位ID
        /// </summary>
        public string OutOrgaId
        {
            get { return outorgaId; }
            set { outorgaId = value; }
        }

        /// <summary>
        /// Used only on load, where it is appended to the title, e.g. the title followed by
        /// "(name)".
        /// </summary>
        private string outorgaName = string.Empty;
        /// <summary>
        /// 输出评估单位Name
        /// </summary>
        public string OutOrgaName
        {
            get { return outorgaName; }
            set { outorgaName = value; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public FrmEvaluateOrgaPerson()
        {
            InitializeComponent();
        }
        private void FrmEvaluateOrgaPerson_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // Columns are set up before the first fill, and the double-click handler is attached
            // here instead of in InitializeComponent.
            this.gridEvaluateOrgaPerson.View.DoubleClick +=
                new EventHandler(gridEvaluateOrgaPerson_View_DoubleClick);
            this.SetColumnShow();
            this.FillGridEvaluateOrgaPerson();
            if (!string.IsNullOrEmpty(this.OutOrgaName))
            {
                this.Text = this.Text + "(" + this.OutOrgaName + ")";
            }
        }
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            FrmAddOrModifyEvaluatePerson frmAddOrModifyEvaluatePerson;
            Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow row;
            decimal dPersonId = 0;
            string sPersonName = string.Empty;
            // Dispatches on the clicked item's text, so renaming a button breaks its case; "变更记录"
            // and "导出" match no case here and are handled by their own Click handlers.
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "新增"))
                    {
                        return;
                    }
                    frmAddOrModifyEvaluatePerson = new FrmAddOrModifyEvaluatePerson(null);
                    if(this.outorgaId!=string.Empty)
                    {
                        frmAddOrModifyEvaluatePerson.OutNOrgaid = this.outorgaId;
                    }
                    frmAddOrModifyEvaluatePerson.currentWinType = PopupWindowType.新增;
                    // The list is reloaded only when the dialog reports OK, so a cancelled add
                    // leaves the grid as it was.
                    if (frmAddOrModifyEvaluatePerson.ShowDialog() == DialogResult.OK)
                    {
                        this.FillGridEvaluateOrgaPerson();
                    }
                    break;
                case "修改":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "修改"))
                    {
                        return;
                    }
                    if (this.gridEvaluateOrgaPerson.View.SelectedNodes[0] != null)
                    {
                        // The cast requires the selected node's Tag to hold the typed row for that
                        // person, which the dialog then works from.
                        row = (Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow)
                            this.gridEvaluateOrgaPerson.View.SelectedNodes[0].Tag;

                        frmAddOrModifyEvaluatePerson = new FrmAddOrModifyEvaluatePerson(row);
                        if (this.outorgaId != string.Empty)
                        {
                            frmAddOrModifyEvaluatePerson.OutNOrgaid = this.outorgaId;
                        }
                        frmAddOrModifyEvaluatePerson.currentWinType = PopupWindowType.修改;
                        if (frmAddOrModifyEvaluatePerson.ShowDialog() == DialogResult.OK)
                        {
                            this.FillGridEvaluateOrgaPerson();
                        }
                    }
                    break;
                case "删除":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "删除"))
                    {
                        return;
                    }
                    if (this.gridEvaluateOrgaPerson.View.SelectedNodes[0] != null)
                    {
                        // Id and name are read by column position 0 and 1, which follows the
                        // column order in SetColumnShow and FillGridEvaluateOrgaPerson; the id
                        // column is hidden by width 0 yet still holds the value.
                        dPersonId = Convert.ToDecimal(this.gridEvaluateOrgaPerson.View.SelectedNodes[0].Spans[0][0].Value);
                        sPersonName = this.gridEvaluateOrgaPerson.View.SelectedNodes[0].Spans[0][1].Value.ToString().Trim();
                        // The delete goes ahead only when YNMSG returns 1, and the success message
                        // and reload follow only a successful update.
                        if (1 == MsgHelper.YNMSG("确定删除评估人员\"" + sPersonName + "\"吗?", 1))
                        {
                            if(this.DeleteEvaluateOrgaPerson(dPersonId))
                            {
                                MsgHelper.InfoMSG("评估人员\"" + sPersonName + "\"已删除!");
                                this.FillGridEvaluateOrgaPerson();
                            }
                        }
                    }
                    break;
                case "刷新":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "刷新"))
                    {
                        return;
                    }
                    this.FillGridEvaluateOrgaPerson();
                    break;
            }
        }
        /// <summary>
        /// Opens the same dialog in 查看 mode with ShowChange set; its result is ignored, so the grid
        /// is not reloaded afterwards.
        /// </summary>
        private void gridEvaluateOrgaPerson_View_DoubleClick(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "查看详情"))
            {
                return;
            }
            if (this.gridEvaluateOrgaPerson.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow row = (Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow)
                    this.gridEvaluateOrgaPerson.View.SelectedNodes[0].Tag;

                FrmAddOrModifyEvaluatePerson frmAddOrModifyEvaluatePerson = new FrmAddOrModifyEvaluatePerson(row);
                frmAddOrModifyEvaluatePerson.currentWinType = PopupWindowType.查看;
                frmAddOrModifyEvaluatePerson.ShowChange = true;
                frmAddOrModifyEvaluatePerson.ShowDialog();
            }
        }
        private void tSBtnChanges_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrgaPerson", "变更记录"))
            {
                return;
            }
            if (this.gridEvaluateOrgaPerson.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow row = (Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow)
                    this.gridEvaluateOrgaPerson.View.SelectedNodes[0].Tag;
                Business.ListForms.FrmPersonChangeRecordList frmPersonChangeRecordList=
                    new Business.ListForms.FrmPersonChangeRecordList(2);
                // The person's id and name are set on the history list before ShowDialog so it
                // opens on this person.
                frmPersonChangeRecordList.nPersonId = row.nPersonId.ToString();
                frmPersonChangeRecordList.sPersonName = row.sPersonName.Trim();
                frmPersonChangeRecordList.ShowDialog();
            }
        }
        /// <summary>
        /// Exports the grid with a title, a header line carrying the current date from
        /// BizVar.CurrentDateTime and a fixed footer; the button is created hidden, so this runs
        /// only once that button is made visible.
        /// </summary>
        private void toolExcel_Click(object sender, EventArgs e)
        {
            //创建对象
            GridToExcel gridToExcel = new GridToExcel(this.gridEvaluateOrgaPerson);
            gridToExcel.TitleName = "评估人员";
            gridToExcel.PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString();
            gridToExcel.PageEnd = "示例单位";
            //导出Excel
            gridToExcel.ToExcel();
        }
        #region 私有方法
        /// <summary>
        /// Sets the colum show.
        /// </summary>
        private void SetColumnShow()
        {
            // Five parallel per-column arrays; the id column gets width 0 so it is hidden, while
            // delete still reads it from position 0; no control types are passed.
            string[] sColumnsNames = { "人员Id", "姓  名", "电  话", "上岗证号", "评估单位" };
            int[] iWidths = { 0, 100, 80, 260, 260 };
            GarveVik.WinFormCtl.Shared.ControlDataType[] cdtDataTypes = {
                GarveVik.WinFormCtl.Shared.ControlDataType.Number,
			    GarveVik.WinFormCtl.Shared.ControlDataType.String,
                GarveVik.WinFormCtl.Shared.ControlDataType.String,
                GarveVik.WinFormCtl.Shared.ControlDataType.String,
                GarveVik.WinFormCtl.Shared.ControlDataType.String};
            bool[] bColumnsRead = { false, true, true, true, true };

            GridOperate.SetColumsShow(ref gridEvaluateOrgaPerson, sColumnsNames, iWidths, cdtDataTypes, null, bColumnsRead);
        }
        private void FillGridEvaluateOrgaPerson()
        {
            IDbOperator dbOpera = DbProvider.GetInstance(
                 CommonVariable.DataBaseType, DataActionMode.CALL_STORED_PROCEDURE,
                 CommonVariable.ConnectionString);
            Biz_EvaluateOrgaPerson biz_EvaluateOrgaPerson = new Biz_EvaluateOrgaPerson();
            string sSql = string.Empty;
            // The default query joins each person to their organisation to get sOrgaName and keeps
            // only rows where both bVoid flags are non-zero, so a person cleared by
            // DeleteEvaluateOrgaPerson, or one whose organisation is voided, drops out of the
            // list.
            if (this.outSql == string.Empty)
            {
                sSql += "SELECT a.*,b.sOrgaName FROM ";
                sSql += biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.TableName + " a,";
                sSql += "Biz_EvaluateOrga b ";
                sSql += "WHERE a." + biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.nOrgaIdColumn + " = b.nOrgaId ";
                sSql += "AND a." + biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.bVoidColumn + " <> 0 ";
                sSql += "AND b.bVoid<> 0";
            }
            else
            {
                sSql = this.outSql;
            }
            biz_EvaluateOrgaPerson = (Biz_EvaluateOrgaPerson)
                dbOpera.Read(typeof(Biz_EvaluateOrgaPerson), biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.TableName, sSql);
            // The last grid column binds by the name sOrgaName, which comes from the join rather
            // than the person table, so a custom OutSql is expected to return a column of that
            // name.
            string[] sColumnsNames = {
                    biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.nPersonIdColumn.ColumnName,
                    biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.sPersonNameColumn.ColumnName,
                    biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.sTelColumn.ColumnName,
                    biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson.sLicNoColumn.ColumnName,
                    "sOrgaName"};
            GridOperate.FillGrid(ref this.gridEvaluateOrgaPerson, sColumnsNames, biz_EvaluateOrgaPerson._Biz_EvaluateOrgaPerson);
            // The connection and data set are disposed only after the grid has been filled from
            // the table.
            dbOpera.Dispose();
            biz_EvaluateOrgaPerson.Dispose();
        }
        /// <summary>
        /// Soft-deletes a person by setting bVoid to 0 instead of removing the row, which is why
        /// the default list query filters on bVoid &lt;&gt; 0. A 删除 change record is written only
        /// after a successful update, so the history stays in step with the data, and the returned
        /// flag tells the caller whether to confirm and refresh. For example, id 12 builds UPDATE
        /// with the table name, SET bVoid column = 0 WHERE nPersonId column = 12.
        /// </summary>
        private bool DeleteEvaluateOrgaPerson(decimal dPersonId)
        {
            IDbOperator dbOpera = DbProvider.GetInstance(
                CommonVariable.DataBaseType, DataActionMode.CALL_STORED_PROCEDURE,
                CommonVariable.ConnectionString);
            // The typed table is created only to supply the table and column names for the
            // statement, and is disposed before returning.
            Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonDataTable biz_EvaluateOrgaPersonDataTable = 
                new Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonDataTable();
            string sSql = string.Empty;
            sSql += "UPDATE " + biz_EvaluateOrgaPersonDataTable.TableName;
            sSql += " SET " + biz_EvaluateOrgaPersonDataTable.bVoidColumn;
            sSql += " = 0 WHERE " + biz_EvaluateOrgaPersonDataTable.nPersonIdColumn.ColumnName;
            sSql += " = " + dPersonId.ToString().Trim();

            bool bIsSucceed = dbOpera.ExcuteCommand(sSql);
            if (bIsSucceed)
            {
                FrmAddOrModifyEvaluatePerson.AddChangesRecord(dPersonId.ToString().Trim(),
                    PersonChangeType.删除, "删除此人信息");
            }

            dbOpera.Dispose();
            biz_EvaluateOrgaPersonDataTable.Dispose();

            return bIsSucceed;
        }
        #endregion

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
        /// Builds the toolbar whose button texts drive toolBar_ItemClicked; 变更记录 and 导出 also get
        /// their own Click handlers, and 导出 starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.gridEvaluateOrgaPerson = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnChanges = new System.Windows.Forms.ToolStripButton();
            this.toolExcel = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = Business.Properties.Resources.Delete;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton3.Text = "删除";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = Business.Properties.Resources.Doc;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton2.Text = "修改";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // gridEvaluateOrgaPerson
            // 
            this.gridEvaluateOrgaPerson.Active = true;
            this.gridEvaluateOrgaPerson.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.BackColor = System.Drawing.SystemColors.Window;
            this.gridEvaluateOrgaPerson.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridEvaluateOrgaPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridEvaluateOrgaPerson.ClickEdit = false;
            this.gridEvaluateOrgaPerson.ColumnHeaderFieldResizable = false;
            this.gridEvaluateOrgaPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvaluateOrgaPerson.Filter = "";
            this.gridEvaluateOrgaPerson.FilterHeader = null;
            this.gridEvaluateOrgaPerson.FullRowSelect = false;
            this.gridEvaluateOrgaPerson.GridLineColor = System.Drawing.Color.FromArgb(128, 212, 208, 200);
            this.gridEvaluateOrgaPerson.HideSelection = false;
            this.gridEvaluateOrgaPerson.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaPerson.Key = null;
            this.gridEvaluateOrgaPerson.Location = new System.Drawing.Point(0, 34);
            this.gridEvaluateOrgaPerson.MessageBlocked = false;
            this.gridEvaluateOrgaPerson.MultiSelect = false;
            this.gridEvaluateOrgaPerson.Name = "gridEvaluateOrgaPerson";
            this.gridEvaluateOrgaPerson.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridEvaluateOrgaPerson.NodeFieldTextBoxMultiline = false;
            this.gridEvaluateOrgaPerson.NodeFieldTextBoxStyle = default(GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle);
            this.gridEvaluateOrgaPerson.NodeHeight = 19F;
            this.gridEvaluateOrgaPerson.NodeIndent = 18;
            this.gridEvaluateOrgaPerson.PathSeperator = "/";
            this.gridEvaluateOrgaPerson.PreferedColumnHeaderFieldWidth = 0;
            this.gridEvaluateOrgaPerson.PreferedRowHeaderFieldHeight = 0;
            this.gridEvaluateOrgaPerson.RowHeaderWidth = 40;
            this.gridEvaluateOrgaPerson.ShowColumnHeader = false;
            this.gridEvaluateOrgaPerson.ShowFooter = false;
            this.gridEvaluateOrgaPerson.ShowHScrollBar = false;
            this.gridEvaluateOrgaPerson.ShowRowHeader = false;
            this.gridEvaluateOrgaPerson.ShowVScrollBar = false;
            this.gridEvaluateOrgaPerson.Size = new System.Drawing.Size(586, 386);
            this.gridEvaluateOrgaPerson.TabIndex = 3;
            this.gridEvaluateOrgaPerson.WidthAdjustStyle = default(GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle);
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.tSBtnRefresh,
            this.tSBtnChanges,
            this.toolExcel});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(586, 34);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "toolStrip1";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = Business.Properties.Resources.Add;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(33, 31);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(33, 31);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tSBtnChanges
            // 
            this.tSBtnChanges.Image = Business.Properties.Resources.ChangeDesigner;
            this.tSBtnChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnChanges.Name = "tSBtnChanges";
            this.tSBtnChanges.Size = new System.Drawing.Size(57, 31);
            this.tSBtnChanges.Text = "变更记录";
            this.tSBtnChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnChanges.Click += new System.EventHandler(this.tSBtnChanges_Click);
            // 
            // toolExcel
            // 
            this.toolExcel.Image = Business.Properties.Resources.Excel;
            this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new System.Drawing.Size(33, 31);
            this.toolExcel.Text = "导出";
            this.toolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExcel.Visible = false;
            this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
            // 
            // FrmEvaluateOrgaPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 420);
            this.Controls.Add(this.gridEvaluateOrgaPerson);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmEvaluateOrgaPerson";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估单位人员";
            this.Load += new System.EventHandler(this.FrmEvaluateOrgaPerson_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
