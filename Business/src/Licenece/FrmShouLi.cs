/*
 * A Windows Forms screen lists license file records whose project has bVoid = 1, whose bChecked is
 * not 1 and whose state is one of two LicFileState values, and lets a user holding the matching
 * right act on the selected row. On load it builds a single-select grid inside pnlMain and fills
 * it from Biz_Program joined to Biz_LicFileListMain. Each grid node's Tag carries its source
 * DataRow, and the row-level handlers read nProgId, nid and nLicType from it. Print, export,
 * preview and confirm require an acceptance record, and confirm also requires complete evaluation
 * data before it moves both tables to the next state.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Business.Licenece.JieShou;
using Business.Licenece.PingGu;
using Business.SystemManagement;
using Business.TempletOperate;
using Common;
using Business.Licenece.ShouLi;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

#endregion

namespace Business.Licenece
{
    [
        FunctionModule("许可证受理", "FrmShouLi",
            "受理|修改收件|修改评估结果|刷新|项目信息|打印|导出|预览|确认"
            )
    ]
    public partial class FrmShouLi : Form
    {
        /// <summary>
        /// Created at runtime by BuildGrid rather than by the designer, so it stays null until
        /// FrmShouLi_Load has run.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridShow;

        public FrmShouLi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds three label columns with widths 400, 100 and 100. FillGrid maps sFileName, dDate
        /// and sFilelistMan to them by position, so the two column lists must stay in the same
        /// order.
        /// </summary>
        private void BuildGrid()
        {
            gridShow = new Grid();
            pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;

            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;
            // A double-click opens the same acceptance dialog as the 受理 button.
            gridShow.View.DoubleClick += gridShow_View_DoubleClick;
            gridShow.View.Click += gridShow_View_Click;
            string[] columnName = new[] {"已完成摇号或延期踏勘待受理项", "收件日期", "收件人"};
            int[] columnWidth = new[] {400, 100, 100};
            ControlDataType[] columnType = new[] {ControlDataType.String, ControlDataType.DateTime, ControlDataType.String};
            BindedControlType[] columnControlType = new[] {BindedControlType.LabelControl, BindedControlType.LabelControl, BindedControlType.LabelControl};
            GridOperate.SetColumsShow(ref gridShow, columnName, columnWidth, columnType, columnControlType);
            // Only column 0 is set to near alignment; the other columns keep whatever alignment
            // SetColumsShow gave them.
            GridOperate.SetGirdColHorizontal(ref gridShow, new[] {0}, new[] {StringAlignment.Near});
        }

        /// <summary>
        /// Turns toolPGJG on when the user holds the 修改评估结果 right and the selected row has nLicType
        /// 1. It turns the button off when nothing is selected. A selected row of any other type
        /// leaves the button as it was, and so does a user without the right.
        /// </summary>
        private void gridShow_View_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "修改评估结果") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes.Count != 0)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;
                if (Convert.ToInt32(row["nLicType"]) == 1)
                {
                    toolPGJG.Enabled = true;
                }
            }
            else
            {
                toolPGJG.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the list query on a connection that is disposed before the grid is touched, fills
        /// the grid, and then sets the evaluation button from the current selection.
        /// </summary>
        private void FillGrid()
        {
            // The enum members are cast to int and concatenated into the SQL, so the filter
            // compares nLicStateId against two numeric literals.
            string sql = "SELECT b.* FROM Biz_Program a, Biz_LicFileListMain b "
                         + "WHERE a.nProgramid = b.nProgId AND a.bVoid = 1 "
                         + "AND b.bChecked <> 1 "
                         + "AND (b.nLicStateId = " + Convert.ToInt32(BizEnumList.LicFileState.ypdsprqsldt) + " " +
                         "OR b.nLicStateId = " + (int) BizEnumList.LicFileState.wejysh + ")";

            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);
            DataSet ds = dbOpr.Read(sql);
            dbOpr.Dispose();

            // If the query returns no table, the grid is not refilled and keeps its previous rows.
            if (ds.Tables.Count > 0)
            {
                // The table is taken from the DataSet returned by the query above.
                DataTable dt = ds.Tables[0];

                GridOperate.FillGrid(ref gridShow, new[] {"sFileName", "dDate", "sFilelistMan"}, dt);
            }

            // Recomputes toolPGJG after a refill. It is enabled only while a node is still
            // selected and that row has nLicType 1; with an empty grid or no selection it is
            // disabled. Unlike the click handler, this path does not check the user's right.
            if (gridShow.View.Nodes.Count != 0 && gridShow.View.SelectedNodes.Count != 0)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;
                if (Convert.ToInt32(row["nLicType"]) == 1)
                {
                    toolPGJG.Enabled = true;
                }
            }
            else
            {
                toolPGJG.Enabled = false;
            }
        }

        /// <summary>
        /// Reports whether Biz_LicAccept holds a row whose nMainId equals the file-list id, which
        /// the document actions and confirm use as proof that acceptance was recorded. For example,
        /// "42" yields "where nMainId = 42".
        /// </summary>
        private bool CanNext(string mainid)
        {
            string sql = string.Empty;

            long mainIdValue;
            // A value that does not parse as a long returns false with no database access, so only
            // a parsed number is ever concatenated into the SQL.
            if (!long.TryParse(mainid, out mainIdValue))
            {
                return false;
            }

            sql = "select nid " +
                  " from  Biz_LicAccept " +
                  "where nMainId = " + mainIdValue;

            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);
            string str = dbOpr.QueryScalar(sql);
            dbOpr.Dispose();

            // An empty scalar result is read as no matching acceptance row.
            if (str == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks for a selection before checking the 受理 right. It does nothing when nProgId is
        /// DBNull.
        /// </summary>
        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridShow.SelectedNodes[0] != null)
            {
                if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "受理") == false)
                {
                    return;
                }
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (row["nProgId"] != DBNull.Value)
                {
                    FrmDismantlePerson frm = new FrmDismantlePerson(Convert.ToInt32(row["nProgId"]).ToString(),
                                                                    Convert.ToInt32(row["nId"]).ToString());
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// CheckForIllegalCrossThreadCalls is static, so setting it switches off cross-thread call
        /// checking for every control in the process. BuildGrid must precede FillGrid because
        /// FillGrid writes into gridShow.
        /// </summary>
        private void FrmShouLi_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            BuildGrid();
            FillGrid();
        }

        /// <summary>
        /// Opens FrmDismantlePerson with the project id and the file-list id, each converted
        /// through Convert.ToInt32. The grid is not refreshed when the dialog closes; the user must
        /// press 刷新.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "受理") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (row["nProgId"] != DBNull.Value)
                {
                    FrmDismantlePerson frm = new FrmDismantlePerson(Convert.ToInt32(row["nProgId"]).ToString(),
                                                                    Convert.ToInt32(row["nid"]).ToString());

                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Unlike the other dialogs, this one passes the raw column text through OutSideSet before
        /// ShowDialog instead of using a constructor. The right is checked only after a selection
        /// exists.
        /// </summary>
        private void toolModifyShoujian_Click(object sender, EventArgs e)
        {
            if (gridShow.SelectedNodes[0] != null)
            {
                if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "修改收件") == false)
                {
                    return;
                }
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (row["nProgId"] != DBNull.Value)
                {
                    FrmJieShou frm = new FrmJieShou();
                    frm.OutSideSet(row["nProgId"].ToString(), row["nid"].ToString());
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// The only handler that needs no selected row; it just re-runs FillGrid.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "刷新") == false)
            {
                return;
            }
            FillGrid();
        }

        /// <summary>
        /// Checks run in this order: right, selection, acceptance record. The W07 template is then
        /// built before the user is asked to confirm printing, and answering No simply returns.
        /// </summary>
        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "打印") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (CanNext(row["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("受理尚未完成,不能打印!");
                    return;
                }

                WordTmplet frm = new W07(row["nProgId"].ToString(), row["nid"].ToString());

                if (MsgHelper.YNMSG("确定要打印【项目受理单】吗?") == MsgResult.No)
                {
                    return;
                }

                frm.print();
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Export uses the same gate as print but asks no confirmation. It passes 项目受理单 as the
        /// output name.
        /// </summary>
        private void toolWord_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "导出") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (CanNext(row["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("受理尚未完成,不能导出!");
                    return;
                }

                WordTmplet frm = new W07(row["nProgId"].ToString(), row["nid"].ToString());

                frm.outfile("项目受理单");
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// The preview runs only when the user answers Yes.
        /// </summary>
        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "预览") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (CanNext(row["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("受理尚未完成,不能预览!");
                    return;
                }

                WordTmplet frm = new W07(row["nProgId"].ToString(), row["nid"].ToString());

                if (MsgHelper.YNMSG("确定要预览【项目受理单】吗?") == MsgResult.Yes)
                {
                    frm.Preview();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Reads sEvaluatePersonId for the project and treats it as a '|'-separated value.
        /// Evaluation counts as complete only when there are at least two parts and the first two
        /// are non-blank. For example, "12|34" gives true, while "12|" and "12" give false. A
        /// non-numeric id returns false before any connection is opened.
        /// </summary>
        private bool IsPingGu(string nProgId)
        {
            bool result = false;

            long progIdValue;
            if (!long.TryParse(nProgId, out progIdValue))
            {
                return result;
            }

            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);

            string sql = "SELECT sEvaluatePersonId FROM Biz_Program WHERE nProgramId = " + progIdValue;

            string per = dbOpr.QueryScalar(sql);

            if (per.Split('|').Length < 2 || per.Split('|')[0].Trim() == string.Empty || per.Split('|')[1].Trim() == string.Empty)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            dbOpr.Dispose();

            return result;
        }

        /// <summary>
        /// Sets requiredFill to true and calls OutCall on FrmOrgaResult before showing it modally.
        /// The handler itself does not check nLicType; that check lives only in the button's
        /// Enabled state.
        /// </summary>
        private void toolPGJG_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "修改评估结果") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

                if (row["nProgId"] != DBNull.Value)
                {
                    FrmOrgaResult frm = new FrmOrgaResult(row["nProgId"].ToString(), row["nid"].ToString());
                    frm.requiredFill = true;
                    frm.OutCall();
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Gate order is right, selection, complete evaluation (IsPingGu), then an acceptance
        /// record (CanNext). Any failure shows its own message and changes nothing.
        /// </summary>
        private void toolOk_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "确认") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择一项!");
                return;
            }

            DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;

            if (IsPingGu(row["nProgId"].ToString()) == false)
            {
                MsgHelper.InfoMSG("评估结果尚不完整,不能流转下步!");
                return;
            }

            if (CanNext(row["nid"].ToString()) == false)
            {
                MsgHelper.InfoMSG("受理尚未完成,不能流转下步!");
                return;
            }

            string sqlProg = string.Empty;
            string sqlAccept = string.Empty;

            // Rows with nLicType 1 move to wsptg, and every other type moves to wsptbjsdb. The
            // same value goes to both Biz_Program and Biz_LicFileListMain so that the project and
            // its file list share one state.
            if (Convert.ToInt32(row["nLicType"]) == 1)
            {
                sqlProg = "update Biz_Program set nLicStateId = " + ((int) BizEnumList.LicFileState.wsptg) +
                          " where nProgramId = " + row["nProgId"];

                sqlAccept = "update Biz_LicFileListMain set nLicStateId = " + ((int) BizEnumList.LicFileState.wsptg) +
                            " where nid = " + row["nid"];
            }
            else
            {
                sqlProg = "update Biz_Program set nLicStateId = " + ((int) BizEnumList.LicFileState.wsptbjsdb) +
                          " where nProgramId = " + row["nProgId"];

                sqlAccept = "update Biz_LicFileListMain set nLicStateId = " +
                            ((int) BizEnumList.LicFileState.wsptbjsdb) +
                            " where nid = " + row["nid"];
            }

            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CONN_OPEN,
                                                       CommonVariable.ConnectionString);


            // Both updates are handed over in one call. On a true result the grid is refilled so
            // the list shows the new states; on false the user is told to refresh and retry.
            bool bl = dbOpr.ExcuteCommands(new[] {sqlProg, sqlAccept});

            dbOpr.Dispose();

            if (bl)
            {
                FillGrid();
                MsgHelper.InfoMSG("受理已完成!");
            }
            else
            {
                MsgHelper.InfoMSG("确认受理完成失败,请刷新后重试!");
            }
        }

        /// <summary>
        /// BizComFunction.NewOrOld picks the dialog: 0 opens FrmAddItem and 1 opens FrmOldItem,
        /// each after SetUnSave. Any other result opens nothing. The function may be called twice
        /// for one click.
        /// </summary>
        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShouLi", "项目信息") == false)
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow) gridShow.SelectedNodes[0].Tag;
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
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
    }
}
