/*
 * Lists the acceptance cases in state 1 or 2 and lets a user with the matching right give three
 * opinions on one case, strictly in order, through FrmApprove. On 确认 it moves the case and its
 * program to state 4 in one transaction. BuildGrid creates the grid once on load, and FillGrid
 * fills it again after every dialog and action. Each grid node keeps its source DataRow in Tag,
 * and every button handler reads nId and nProgId from that row. The opinion buttons gate on the
 * flag columns of the selected row before opening the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.RightManage;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.MsgBox;

namespace Business.CheckAccept
{
    /// <summary>
    /// 验收审批: lists the surveyed acceptance cases, takes the three opinions on them through
    /// FrmApprove, and on 确认 passes an approved case (4) on to 核发.
    /// </summary>
    [FunctionModule("验收审批", "FrmApproveStart", "科室意见|分管办领导意见|办领导意见|刷新|查看|项目信息|确认")]
    public partial class FrmApproveStart : Form
    {
        /// <summary>
        /// Replaced in BuildGrid, so the grid that is shown is always the one created there.
        /// </summary>
        private Grid gridShow = new Grid();

        public FrmApproveStart()
        {
            InitializeComponent();
        }

        #region DataMethod

        /// <summary>
        /// The acceptance case with this id, or null.
        /// </summary>
        public static Biz_AcceptItem.Biz_AcceptItemRow GetAcceptItem(string nid)
        {
            Biz_AcceptItem acceptItem = new Biz_AcceptItem();
            IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
                CommonVariable.ConnectionString);
            // Reads only the rows whose nId equals nid into the typed dataset, so the FindBynId
            // below searches just those rows.
            acceptItem = (Biz_AcceptItem)dboperate.Read(acceptItem.GetType(), acceptItem._Biz_AcceptItem.TableName,
                "SELECT * FROM " + acceptItem._Biz_AcceptItem.TableName + " WHERE " + acceptItem._Biz_AcceptItem.nIdColumn.ColumnName + " = @p0", nid);
            dboperate.Dispose();
            // FindBynId looks the key up among the rows read above and gives null when nothing
            // matched. Convert.ToDecimal throws FormatException on a non-numeric id.
            return acceptItem._Biz_AcceptItem.FindBynId(Convert.ToDecimal(nid));
        }

        /// <summary>
        /// The opinions on the acceptance case with this id (the first row), or null while none was given.
        /// </summary>
        public static Biz_AcceptAudit.Biz_AcceptAuditRow GetAcceptAudit(string nid)
        {
            Biz_AcceptAudit acceptAudit = new Biz_AcceptAudit();
            Biz_AcceptAudit.Biz_AcceptAuditRow row = null;
            IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
                CommonVariable.ConnectionString);
            // The query has no ORDER BY, so when a case has several audit rows, the database
            // decides which one is Rows[0].
            acceptAudit = (Biz_AcceptAudit)dboperate.Read(acceptAudit.GetType(), acceptAudit._Biz_AcceptAudit.TableName,
                "SELECT * FROM " + acceptAudit._Biz_AcceptAudit.TableName + " WHERE " + acceptAudit._Biz_AcceptAudit.nAcceptItemIdColumn.ColumnName + " = @p0", nid);
            dboperate.Dispose();
            if (acceptAudit._Biz_AcceptAudit.Rows.Count > 0)
            {
                row = (Biz_AcceptAudit.Biz_AcceptAuditRow)acceptAudit._Biz_AcceptAudit.Rows[0];
            }
            return row;
        }

        private void BuildGrid()
        {
            // Each call creates a new grid and adds it to pnlMain. Only the Load handler calls
            // this, so the panel holds one grid.
            gridShow = new Grid();
            this.pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;
            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;

            // Columns 4, 5 and 6 are the opinion flags the opinion buttons read by index.
            string[] caption = new string[] { "已踏勘待审批项", "收件日期", "许可证号", "收件人", "科室意见", "分管办领导意见", "办领导意见" };
            int[] width = new int[] { 350, 0, 95, 80, 70, 100, 70 };
            ControlDataType[] dataType = new ControlDataType[] { ControlDataType.Text, ControlDataType.Date, ControlDataType.Text, ControlDataType.Text,
                ControlDataType.Boolean, ControlDataType.Boolean, ControlDataType.Boolean };
            BindedControlType[] bindType = new BindedControlType[] { BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox,
                BindedControlType.CheckBox, BindedControlType.CheckBox, BindedControlType.CheckBox };
            // The four arrays run in parallel: entry i of each one describes column i. Adding a
            // column therefore means extending all four and the field list in FillGrid.
            GridOperate.SetColumsShow(ref gridShow, caption, width, dataType, bindType);
            // Only column 0 (the case name) is aligned explicitly.
            GridOperate.SetGirdColHorizontal(ref gridShow, new[] { 0 }, new[] { StringAlignment.Near });
        }

        private void FillGrid()
        {
            // Surveyed (1) and under review (2) cases of live programs; a case without opinions
            // gets 0 in every flag.
            string sql = @"SELECT b.*,
                                  CASE WHEN a.sFirstCheck IS NOT NULL AND a.sFirstCheck <> '' THEN 1 ELSE 0 END AS keshi,
                                  CASE WHEN a.sSecondCheck IS NOT NULL AND a.sSecondCheck <> '' THEN 1 ELSE 0 END AS fenguanban,
                                  CASE WHEN a.sThirdCheck IS NOT NULL AND a.sThirdCheck <> '' THEN 1 ELSE 0 END AS banlingdao
                           FROM Biz_AcceptItem b LEFT JOIN Biz_AcceptAudit a ON a.nAcceptItemId = b.nId
                                JOIN Biz_Program c ON b.nProgId = c.nProgramId
                           WHERE c.bVoid = 1 AND b.bChecked <> 1 AND (b.nAcptStateId = 1 OR b.nAcptStateId = 2)";
            // Wraps the query so rows sort by licence year, then by that year's number. The left
            // join adds a row for each type-1 licence of the program.
            sql = "Select a.* from (" + sql + ") as a left join (select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and b.nLicType= 1) as b  on a.nProgId = b.nProgramid   order by b.nLicenseYear,b.nThisYearLicId";

            IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
                CommonVariable.ConnectionString);
            DataSet set = dboperate.Read(sql);
            if (set.Tables.Count > 0)
            {
                // The field names map one to one onto the seven columns. The 许可证号 column gets no
                // field (string.Empty) and is filled per node in the loop below.
                GridOperate.FillGrid(ref gridShow, new string[] { "sFileName", "dDate", string.Empty, "sFilelistMan", "keshi", "fenguanban", "banlingdao" }, set.Tables[0]);
                foreach (Node nd in gridShow.View.Nodes)
                {
                    // The loop relies on each node's Tag being its source DataRow. The cast here
                    // and every button handler assume the same.
                    object progId = ((DataRow)nd.Tag)["nProgId"];
                    // The licence of the program, as the other steps show it.
                    sql = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = @p0 AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = @p0 AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL";
                    // DataRowRead takes one row from the union of both branches. It returns null
                    // when neither branch matches, and that case is handled below.
                    DataRow dr = dboperate.DataRowRead(sql, progId);
                    if (dr != null)
                    {
                        // For example, nLicenseYear Y and nThisYearLicId 7 give the text "Y第7号".
                        nd.Spans[0][2].Value = dr["nLicenseYear"].ToString() + "第" + dr["nThisYearLicId"].ToString() + "号";
                    }
                    else
                    {
                        nd.Spans[0][2].Value = "尚未核发许可证";
                    }
                }
            }
            // The same operator serves the main read and every per-node licence lookup, so it is
            // disposed only after the loop.
            dboperate.Dispose();
        }

        /// <summary>
        /// 检验审批是否都完成: the leader has signed.
        /// </summary>
        private bool IsAllInfo(string mainid)
        {
            // Only the third signer is checked here. The order of the first two opinions is
            // enforced by the button handlers, not by this query.
            string sql = "select nId from Biz_AcceptAudit where sThirdMan <> '' and nAcceptItemId = @p0";
            IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
                CommonVariable.ConnectionString);
            string id = dboperate.QueryScalar(sql, mainid);
            dboperate.Dispose();
            // Returns true when QueryScalar gives back any value other than string.Empty.
            return id != string.Empty;
        }

        /// <summary>
        /// Opens the opinion form of the selected case in the given stage, then reloads the list.
        /// </summary>
        private void OpenApprove(CheckState state)
        {
            // Callers check the selection before calling, so SelectedNodes[0] is expected to exist
            // here.
            DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
            // Converting through Int32 turns a decimal key such as 12.0 into "12". GetAcceptItem
            // then parses that back with Convert.ToDecimal.
            string nid = Convert.ToInt32(dr["nid"]).ToString();
            // GetAcceptAudit gives null until a first opinion is saved, and FrmApprove receives
            // that null as it is. The state argument selects which opinion the dialog edits.
            FrmApprove frm = new FrmApprove(GetAcceptItem(nid), GetAcceptAudit(nid), state);
            frm.ShowDialog();
            // ShowDialog blocks, so the reload runs after the dialog closes, whether or not
            // anything was saved, and it refreshes the opinion flags.
            FillGrid();
        }

        #endregion DataMethod

        private void FrmApproveStart_Load(object sender, EventArgs e)
        {
            // This static setting switches off the cross-thread access check for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // BuildGrid must run first, because FillGrid writes into the grid and columns it
            // creates.
            BuildGrid();
            FillGrid();
        }

        //科室意见
        private void toolkeshi_Click(object sender, EventArgs e)
        {
            // Without the right, the handler returns silently with no message. Every handler on
            // this form behaves the same way.
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "科室意见"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                OpenApprove(CheckState.keshi);
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        //分管办领导意见
        private void toolfenguanban_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "分管办领导意见"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                // The opinions are given in order: the deputy leader after the department.
                if (!Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][4].Value))
                {
                    MsgHelper.InfoMSG("请先填写科室意见!");
                    return;
                }
                OpenApprove(CheckState.fenguanban);
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        //办领导意见
        private void toolbanlingdao_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "办领导意见"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                // Column 4 holds the keshi flag, 1 or 0 from the SQL CASE. Convert.ToBoolean turns
                // 1 into true.
                if (!Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][4].Value))
                {
                    MsgHelper.InfoMSG("请先填写科室意见!");
                    return;
                }
                // For example, keshi 1 with fenguanban 0 passes the check above but stops here
                // with the 分管办领导意见 message.
                if (!Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][5].Value))
                {
                    MsgHelper.InfoMSG("请先填写分管办领导意见!");
                    return;
                }
                OpenApprove(CheckState.banlingdao);
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "刷新"))
            {
                return;
            }
            FillGrid();
        }

        //查看
        private void toollook_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "查看"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                // 查看 opens the same opinion dialog with CheckState.shuaxin, and the list is
                // reloaded afterwards like the other opinion buttons.
                OpenApprove(CheckState.shuaxin);
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "项目信息"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // A NewOrOld result of 0 opens FrmAddItem and 1 opens FrmOldItem. Any other value
                // opens nothing and shows no message.
                if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
                {
                    Licenece.JieShou.FrmAddItem frm = new Licenece.JieShou.FrmAddItem(dr["nProgId"].ToString());
                    // SetUnSave is called before ShowDialog, so the project form is shown in that
                    // mode from the start.
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 1)
                {
                    Licenece.JieShou.FrmOldItem frm = new Licenece.JieShou.FrmOldItem(dr["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        // 确认审批
        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmApproveStart", "确认"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Confirmation depends only on the third opinion being signed, as checked by
                // IsAllInfo.
                if (!IsAllInfo(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("审批尚未完成,不能流转下步!");
                    return;
                }
                // The program and its case both become approved (4), the state 核发 confirms from.
                string progsql = "update Biz_Program set nAcptStateId = 4 where nProgramId = @p0";
                string acptsql = "update Biz_AcceptItem set nAcptStateId = 4 where nid = @p0";
                IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
                    CommonVariable.ConnectionString);
                dboperate.BeginTransaction(false);
                // && short-circuits: if the program update fails, the case update is not run, and
                // sign is false.
                bool sign = dboperate.ExcuteCommand(progsql, dr["nProgId"]) && dboperate.ExcuteCommand(acptsql, dr["nid"]);
                // sign decides how EndTransaction ends the transaction opened above, so the two
                // updates share one outcome.
                dboperate.EndTransaction(sign);
                dboperate.Dispose();
                if (sign)
                {
                    // After success the case is in state 4, which FillGrid's filter (state 1 or 2)
                    // excludes, so the case drops off the list.
                    FillGrid();
                    MsgHelper.InfoMSG("审批已完成!");
                }
                else
                {
                    MsgHelper.InfoMSG("确认审批完成失败,请刷新后重试!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
    }
}
