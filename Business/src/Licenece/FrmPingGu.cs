/*
 * Shows, on load, a grid of licence intakes taken from a join of Biz_Program and
 * Biz_LicFileListMain. Each toolbar handler first checks the current user's right for its own
 * function name under "FrmPingGu". It then works on the selected grid row, whose node Tag holds
 * the DataRow. The sign-up, list, check and result steps look up the program's tender notice with
 * GetDemand and open their dialog only when one exists. The grid reloads only on load and by
 * Refresh, not when a dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Business.Licenece.JieShou;
using Business.Licenece.PingGu;
using Business.SystemManagement;
using Common;
using Common.Enumerate;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

namespace Business.Licenece
{
    /// <summary>
    /// 评估摇号: lists the licence intakes not yet accepted and runs the choice of the evaluation
    /// firm on them: the tender notice, the sign-up, the qualifying list, its check and the result
    /// that 受理 requires.
    /// </summary>
    [FunctionModule("评估摇号", "FrmPingGu", "招标公告|招标报名|符合清单|审核结果|评估结果|刷新|项目信息")]
    public partial class FrmPingGu : Form
    {
        /// <summary>
        /// Set in BuildGrid, so it stays null until the form has loaded.
        /// </summary>
        private Grid gridShow;

        public FrmPingGu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tender notice (Biz_ProgramDemand.nId) of the program; empty while none was set.
        /// </summary>
        public static string GetDemand(string ProgId)
        {
            // The program id fills @p0. GetDemand opens and disposes its own connection, so it can
            // be called without this form.
            string sql = "SELECT nId FROM Biz_ProgramDemand WHERE nProgId = @p0";
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);
            string demandId = dbOpr.QueryScalar(sql, ProgId);
            dbOpr.Dispose();
            return demandId;
        }

        private void BuildGrid()
        {
            // The grid is built in code and docked into pnlMain, so FillGrid and SelectedRow work
            // only after BuildGrid has run.
            gridShow = new Grid();
            pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;

            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;
            // These four arrays are parallel: the entries at one index describe one column, and
            // FillGrid's field list follows the same order.
            string[] columnName = new[] { "已收件待摇号项", "收件日期", "收件人" };
            int[] columnWidth = new[] { 400, 100, 100 };
            ControlDataType[] columnType = new[] { ControlDataType.Text, ControlDataType.Date, ControlDataType.Text };
            BindedControlType[] columnControlType = new[] { BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox };
            GridOperate.SetColumsShow(ref gridShow, columnName, columnWidth, columnType, columnControlType);
            // Only column 0 gets an explicit alignment, StringAlignment.Near.
            GridOperate.SetGirdColHorizontal(ref gridShow, new[] { 0 }, new[] { StringAlignment.Near });
        }

        private void FillGrid()
        {
            // Licences only (an extension has no evaluation), from intake until 受理 moves them on.
            string sql = "SELECT b.* FROM Biz_Program a, Biz_LicFileListMain b "
                         + "WHERE a.nProgramid = b.nProgId AND a.bVoid = 1 "
                         + "AND b.bChecked <> 1 AND b.nLicType = 1 "
                         + "AND (b.nLicStateId = @p0 OR b.nLicStateId = @p1 OR b.nLicStateId = @p2)";

            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);
            // The three licence states fill @p0, @p1 and @p2 in that order.
            DataSet ds = dbOpr.Read(sql, (int)LicenceState.接收, (int)LicenceState.评估摇号, (int)LicenceState.现场踏勘);
            dbOpr.Dispose();

            if (ds.Tables.Count > 0)
            {
                // sFileName, dDate and sFilelistMan map to the three columns by position.
                // SelectedRow reads the whole DataRow back from the node's Tag.
                GridOperate.FillGrid(ref gridShow, new[] { "sFileName", "dDate", "sFilelistMan" }, ds.Tables[0]);
            }
        }

        /// <summary>
        /// The selected intake, or null after telling the user to choose one.
        /// </summary>
        private DataRow SelectedRow()
        {
            // Callers act only on a non-null result.
            if (gridShow.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择一个项目!");
                return null;
            }
            return (DataRow)gridShow.SelectedNodes[0].Tag;
        }

        private void FrmPingGu_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // BuildGrid must come before FillGrid, which writes into gridShow.
            BuildGrid();
            FillGrid();
        }

        private void toolDemand_Click(object sender, EventArgs e)
        {
            // Each handler checks the right whose name matches one in the FunctionModule
            // attribute. Without that right this method does nothing more.
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "招标公告") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                // The tender-notice dialog needs only the program id, so it opens even when no
                // notice exists yet.
                FrmDemand frm = new FrmDemand(row["nProgId"].ToString());
                frm.ShowDialog();
            }
        }

        private void toolSignUp_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "招标报名") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                // Sign-up, the list, its check and the result all need the tender notice.
                string dId = GetDemand(row["nProgId"].ToString());
                if (dId != string.Empty)
                {
                    // Sign-up gets both the program id and the notice id found by GetDemand.
                    FrmSignup frm = new FrmSignup(row["nProgId"].ToString(), dId);
                    frm.ShowDialog();
                }
                else
                {
                    MsgHelper.InfoMSG("该项目尚未设置招标公告!");
                }
            }
        }

        private void toolOrgaList_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "符合清单") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                string dId = GetDemand(row["nProgId"].ToString());
                if (dId != string.Empty)
                {
                    FrmOgraList frm = new FrmOgraList(row["nProgId"].ToString(), dId);
                    frm.ShowDialog();
                }
                else
                {
                    MsgHelper.InfoMSG("该项目尚未设置招标公告!");
                }
            }
        }

        private void toolCheck_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "审核结果") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                if (GetDemand(row["nProgId"].ToString()) != string.Empty)
                {
                    // The check dialog gets only the program id; the notice just has to exist.
                    FrmOrgaListCheck frm = new FrmOrgaListCheck(row["nProgId"].ToString());
                    frm.ShowDialog();
                }
                else
                {
                    MsgHelper.InfoMSG("该项目尚未设置招标公告!");
                }
            }
        }

        private void toolPGJG_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "评估结果") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                if (GetDemand(row["nProgId"].ToString()) != string.Empty)
                {
                    // The result dialog also gets the intake's own nid, besides the program id.
                    FrmOrgaResult frm = new FrmOrgaResult(row["nProgId"].ToString(), row["nid"].ToString());
                    frm.ShowDialog();
                }
                else
                {
                    MsgHelper.InfoMSG("该项目尚未设置招标公告!");
                }
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "刷新") == false)
            {
                return;
            }
            // Besides Load, this is the only call that reloads the grid.
            FillGrid();
        }

        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmPingGu", "项目信息") == false)
            {
                return;
            }
            DataRow row = SelectedRow();
            if (row != null)
            {
                // NewOrOld is called again for the second test. A value other than 0 or 1 opens no
                // dialog. Both dialogs get SetUnSave before ShowDialog.
                if (BizComFunction.NewOrOld(row["nProgId"].ToString()) == 0)
                {
                    FrmAddItem frm = new FrmAddItem(row["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(row["nProgId"].ToString()) == 1)
                {
                    FrmOldItem frm = new FrmOldItem(row["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
            }
        }
    }
}
