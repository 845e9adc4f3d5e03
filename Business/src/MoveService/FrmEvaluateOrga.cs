/*
 * Lists evaluation organizations in a grid and lets the user add, modify, void, refresh, view
 * details and open related person, inspection-record and integrity-file windows for the selected
 * row. Each action first calls FrmRightManager.IsHaveRight with the key "FrmEvaluateOrga" and an
 * action name that also appears in the FunctionModule attribute, and returns silently when the
 * right is missing. Load lays out the columns before the first fill, and the grid is reloaded
 * after an add or modify dialog returns OK, after a successful delete and on refresh. Deleting
 * sets bVoid to 0 instead of removing the row, so the record drops out of the list, which only
 * shows rows whose bVoid is nonzero.
 */
using System;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

using Common.DataStructure;
using Common.Enumerate;
using Common;
using Business.SystemManagement;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.RightManage;



namespace Business.MoveService
{
    ///<summary> 
    ///评估单位
    ///</summary> 
    [FunctionModule("评估单位", "FrmEvaluateOrga", "新增|修改|删除|刷新|查看详情|人员信息|检查记录|诚信档案")]
    public partial class FrmEvaluateOrga : Form
    {
        public FrmEvaluateOrga()
        {
            InitializeComponent();
 
        }

        private void FrmEvaluateOrga_Load(object sender, EventArgs e)
        {
            // This is a static setting, so it turns off the cross-thread check for every control
            // in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The double-click handler is attached to the grid's View here rather than in the
            // designer file.
            this.gridEvaluateOrga.View.DoubleClick += new EventHandler(gridEvaluateOrga_View_DoubleClick);
            // The columns must exist before FillGridEvaluateOrga, which fills them by position
            // from its own column-name list.
            SetColumnShow();
            FillGridEvaluateOrga();
        }

        #region Tool Button Click Events

        // 触发添加、修改、删除、刷新
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            FrmAddOrModifyEvaluateOrga win;
            Biz_EvaluateOrga.Biz_EvaluateOrgaRow Row;
            // Only the four text cases below are handled here; the person, record and integrity
            // buttons raise ItemClicked too but match no case and are served by their own Click
            // handlers.
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "新增"))
                    {
                        return;
                    }
                    // A null row opens the dialog empty, for a new record.
                    win = new FrmAddOrModifyEvaluateOrga(null);
                    win.currentWinType = PopupWindowType.AddNewWindow;
                    if (win.ShowDialog() == DialogResult.OK)
                    {
                        FillGridEvaluateOrga();
                    }
                    break;
                case "修改":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "修改"))
                    {
                        return;
                    }
                    // Only the first selected node is used; its Tag is cast to the row that the
                    // dialog edits.
                    if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
                    {
                        Row = (Biz_EvaluateOrga.Biz_EvaluateOrgaRow)this.gridEvaluateOrga.View.SelectedNodes[0].Tag;
                        win = new FrmAddOrModifyEvaluateOrga(Row);
                        win.currentWinType = PopupWindowType.ModifyWindow;
                        if (win.ShowDialog() == DialogResult.OK)
                        {
                            FillGridEvaluateOrga();
                        }
                    }
                    break;
                case "删除":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "删除"))
                    {
                        return;
                    }
                    if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
                    {
                        //得到主键
                        decimal OrgaId = Convert.ToDecimal(this.gridEvaluateOrga.View.SelectedNodes[0].Spans[0][0].Value);
                        // The name comes from the second column for the messages; the id above
                        // comes from the first column, which SetColumnShow gives width 0.
                        string OrgaName = this.gridEvaluateOrga.View.SelectedNodes[0].Spans[0][1].Value.ToString().Trim();
                        // The delete runs only when YNMSG returns 1.
                        if (1 == MsgHelper.YNMSG("确定删除评估单位\"" + OrgaName + "\"吗?", 1))
                        {
                            // The grid is reloaded only when the update command reports success.
                            if (DeleteEvaluateOrga(OrgaId))
                            {
                                MsgHelper.InfoMSG("评估单位\"" + OrgaName + "\"已删除!");
                                FillGridEvaluateOrga();
                            }
                        }
                    }
                    break;
                case "刷新":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "刷新"))
                    {
                        return;
                    }
                    FillGridEvaluateOrga();
                    break;
            }
        }
        #endregion

 #region other Button Click Events

        // 双击显示详细信息
        private void gridEvaluateOrga_View_DoubleClick(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "查看详情"))
            {
                return;
            }
            if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrga.Biz_EvaluateOrgaRow Row = (Biz_EvaluateOrga.Biz_EvaluateOrgaRow)this.gridEvaluateOrga.View.SelectedNodes[0].Tag;
                FrmAddOrModifyEvaluateOrga win = new FrmAddOrModifyEvaluateOrga(Row);
                // The detail view uses the same dialog as editing, with OutUse called before
                // showing it; the result is ignored and the grid is not reloaded.
                win.currentWinType = PopupWindowType.FormDoubleClickWindow;
                win.OutUse();
                win.ShowDialog();
            }
        }

        #region 继续查看

        // 继续查看-人员信息
        private void tSBtnPersons_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "人员信息"))
            {
                return;
            }
            if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrga.Biz_EvaluateOrgaRow aORow = (Biz_EvaluateOrga.Biz_EvaluateOrgaRow)this.gridEvaluateOrga.View.SelectedNodes[0].Tag;
                FrmEvaluateOrgaPerson win = new FrmEvaluateOrgaPerson();
                win.WindowState = FormWindowState.Maximized;
                // Single quotes in the name are doubled so it stays one SQL literal, e.g. O'Neil
                // becomes 'O''Neil'; it is added as a constant sOrgaName column to every person
                // row of this organization whose bVoid is nonzero.
                win.OutSql = "select *,'" + aORow.sOrgaName.Replace("'", "''") + "' as sOrgaName from Biz_EvaluateOrgaPerson where nOrgaId = " + aORow.nOrgaId.ToString() + " and bVoid <> 0";
                win.OutOrgaId = aORow.nOrgaId.ToString();
                win.OutOrgaName = aORow.sOrgaName.Trim();
                win.ShowDialog();
            }
        }

        // 继续查看-检查记录
        private void tSBtnPoints_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "检查记录"))
            {
                return;
            }
            if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrga.Biz_EvaluateOrgaRow Row = (Biz_EvaluateOrga.Biz_EvaluateOrgaRow)this.gridEvaluateOrga.View.SelectedNodes[0].Tag;
                FrmEvaluateOrgaPoints win = new FrmEvaluateOrgaPoints();
                win.WindowState = FormWindowState.Maximized;
                // Unlike the person window, this one gets only the id and trimmed name and builds
                // no SQL here.
                win.Orgaid = Row.nOrgaId.ToString();
                win.OrgaName = Row.sOrgaName.Trim();
                win.ShowDialog();
            }
        }

        // 查看诚信档案
        private void tSBtnBaniOrgaPoint_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmEvaluateOrga", "诚信档案"))
            {
                return;
            }
            // This button checks its own right. It opens even with no selection, and in that case
            // SetOrgaInfo is never called.
            Business.Report.FrmEvaluateOrgaYearPoint win = new Business.Report.FrmEvaluateOrgaYearPoint();
            if (this.gridEvaluateOrga.View.SelectedNodes[0] != null)
            {
                Biz_EvaluateOrga.Biz_EvaluateOrgaRow Row = (Biz_EvaluateOrga.Biz_EvaluateOrgaRow)this.gridEvaluateOrga.View.SelectedNodes[0].Tag;
                win.SetOrgaInfo(Row.nOrgaId.ToString(), Row.sOrgaName);
            }
            win.ShowDialog();
        }
        #endregion


        #endregion

        #region Database Operation
        // 显示列及类型设定
        private void SetColumnShow()
        {
            // The four arrays are matched by position and must all have six entries, in the same
            // order as sColumns in FillGridEvaluateOrga.
            string[] sTitle = { "单位Id", "单位名称", "法人代表", "联系电话", "地址", "单位资质" };
            // Width 0 hides the id column, which the delete path still reads as Spans[0][0].
            int[] iWidth = { 0, 300, 80, 80, 200, 60 };
            ControlDataType[] dType = { ControlDataType.Double, ControlDataType.String, ControlDataType.String, ControlDataType.String, ControlDataType.String, ControlDataType.String };
            // Only the id column is left editable; the grid's ClickEdit is false in the designer.
            bool[] bReadOnly = { false, true, true, true, true, true };
            GridOperate.SetColumsShow(ref this.gridEvaluateOrga, sTitle, iWidth, dType, null, bReadOnly);
        }
        // 填充Grid
        private void FillGridEvaluateOrga()
        {
            // 读取全部信息
            IDbOperator Db
                = DbProvider.GetInstance(CommonVariable.DataBaseType,
                DataActionMode.SingleAction, CommonVariable.ConnectionString);
            // The query inner-joins Biz_OrgaLevel on the level id, so an organization whose level
            // has no matching row is not listed even if it is not voided.
            Biz_EvaluateOrga aO = new Biz_EvaluateOrga();
            string sSql = string.Empty;
            sSql += "SELECT a.*,b.sLevelName";
            sSql += " FROM " + aO._Biz_EvaluateOrga;
            sSql += " a, Biz_OrgaLevel";
            sSql += " b WHERE a." + aO._Biz_EvaluateOrga.nLevelColumn;
            sSql += " = b.nLevelId";
            sSql += " AND a." + aO._Biz_EvaluateOrga.bVoidColumn;
            sSql += " <> 0";
            // The read returns a new Biz_EvaluateOrga, which replaces the empty instance that was
            // only used for table and column names.
            aO = (Biz_EvaluateOrga)Db.Read(typeof(Biz_EvaluateOrga), aO._Biz_EvaluateOrga.TableName, sSql);
            // 显示列名
            string[] sColumns = new string[] { "nOrgaId", "sOrgaName", "sRepresentative", "sTel","sAddress","sLevelName" };
            // 填充Grid
            GridOperate.FillGrid(ref this.gridEvaluateOrga, sColumns, aO._Biz_EvaluateOrga);
            // Both objects are disposed only after the grid has been filled from the table.
            Db.Dispose();
            aO.Dispose();
        }
        /// <summary>
        /// Voids one organization by setting its bVoid column to 0; for id 12 the statement ends
        /// "WHERE nOrgaId = 12". Returns what ExcuteCommand returns, and the caller reloads the
        /// grid only on true.
        /// </summary>
        private bool DeleteEvaluateOrga(decimal dOrgaId)
        {
            IDbOperator Db
                = DbProvider.GetInstance(CommonVariable.DataBaseType,
                DataActionMode.SingleAction, CommonVariable.ConnectionString);
            // The typed table is created only to supply the table and column names for the
            // statement.
            Biz_EvaluateOrga.Biz_EvaluateOrgaDataTable dt = new Common.DataStructure.Biz_EvaluateOrga.Biz_EvaluateOrgaDataTable();
            string SqlState;

            SqlState = string.Empty + "UPDATE " + dt.TableName;
            SqlState = SqlState + " SET " + dt.bVoidColumn.ColumnName;
            SqlState = SqlState + " = 0 WHERE " + dt.nOrgaIdColumn.ColumnName;
            SqlState = SqlState + " = " + dOrgaId.ToString().Trim();

            bool answer = Db.ExcuteCommand(SqlState.ToString());

            Db.Dispose();
            dt.Dispose();
            return answer;
        }
        
       #endregion

    }
}
