/*
 * Lists acceptance items that are waiting for certificate issuance and lets the user open the
 * issuing dialog, confirm completion, and export, preview or print the Word certificate for the
 * selected item. Load builds the grid columns first and then fills them. FillGrid runs one query
 * for the list and one more query per row to fill the licence-number column. Every action reads
 * the DataRow stored in the selected node's Tag and checks the user's right under this form's name
 * and the action's label. Confirming requires CanNext and IsSub to pass, while export, preview and
 * print require CanPreview; nAccpetType then selects the state codes or the W21 or W19 template.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;
using Common.DataStructure;


using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;


using Brinolor.Common.MsgBox;
namespace Business.CheckAccept
{
    [FunctionModuleAttribute("验收核发", "FrmSubCertificateStart", "签发|刷新|项目信息|导出|预览|打印|确认")]
    public partial class FrmSubCertificateStart : Form
    {
        /// <summary>
        /// The instance created here is replaced by BuildGrid, and only that replacement is placed
        /// on pnlMain; all handlers read this field, so they see the grid that BuildGrid created
        /// last.
        /// </summary>
        Grid gridShow = new Grid();
        public FrmSubCertificateStart()
        {
            InitializeComponent();
        }
        private void BuildGrid()
        {
            // Each call adds another grid to pnlMain, so BuildGrid must run only once; the Load
            // handler is its only caller.
            gridShow = new Grid();
            this.pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;

            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;

            // Opens the issuing dialog on double-click and then refreshes the list, as shown in
            // gridShow_View_DoubleClick.
            gridShow.View.DoubleClick += new EventHandler(gridShow_View_DoubleClick);

            string[] strColNames = null;
            int[] iColWidths = null;
            ControlDataType[] columnTypes = null;
            BindedControlType[] strBindTypes = null;

            // Columns are item name, received date, licence number and receiver. The licence
            // column has no source field and is filled row by row in FillGrid.
            strColNames = new string[] { "待核发项", "收件日期", "许可证号", "收件人" };
            // A width of 0 collapses the received-date column, so its data is loaded but takes no
            // visible space.
            iColWidths = new int[] { 400, 0, 100, 100 };
            columnTypes = new ControlDataType[] { ControlDataType.Text, ControlDataType.DateTime, 
                                                  ControlDataType.Text, ControlDataType.Text };
            strBindTypes = new BindedControlType[] { BindedControlType.TextBox, BindedControlType.TextBox,
                                                     BindedControlType.TextBox, BindedControlType.TextBox};

            GridOperate.SetColumsShow(ref gridShow, strColNames, iColWidths, columnTypes, strBindTypes);
            // Only column 0, the long item name, is set to left (Near) alignment.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] { 0 }, new StringAlignment[] { StringAlignment.Near });
        }

        private void FillGrid()
        {
            string strSql = string.Empty;

            // Inner joins keep items whose program has bVoid = 1 and that are not yet checked. An
            // item also needs either state 4 or a non-empty sFirstCheck on its audit. An item with
            // several matching audit rows is returned once per audit row.
            strSql = @"SELECT a.* FROM Biz_AcceptItem a,Biz_AcceptAudit b, Biz_Program c 
                         WHERE a.nProgId = c.nProgramId AND c.bVoid = 1 AND a.bChecked <> 1 AND a.nId = b.nAcceptItemId AND (a.nAcptStateId IN ( " + 4 + ") OR (b.sFirstCheck IS NOT  NULL AND b.sFirstCheck <> ''))";

            // The left join keeps items that have no type-1 licence and only adds sort keys,
            // ordering the list by licence year and then the yearly licence number.
            strSql = @"Select a.* from (" + strSql + ") as a left join (select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and b.nLicType= 1) as b  on a.nProgId = b.nProgramid   order by b.nLicenseYear,b.nThisYearLicId";

            IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            try
            {
                DataTable dtLic = idbo.Read(strSql).Tables[0];
                // The empty field name leaves column 2 unbound so that the loop below can write
                // the licence text into it.
                GridOperate.FillGrid(ref gridShow, new string[] { "sFileName", "dDate", string.Empty, "sFilelistMan" }, dtLic);
                foreach (Node lib in gridShow.View.Nodes)
                {
                    // The cast relies on GridOperate.FillGrid having stored each source DataRow in
                    // its node's Tag; every handler below depends on this too.
                    string progid = ((DataRow)lib.Tag)["nProgId"].ToString();

                    // The first branch matches only a row with nMainId -999. The second matches
                    // type-1 licences whose audit has a first reviewer name and a first-check
                    // date, which means a licence counts only after that review has been recorded.
                    strSql = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = " + progid + @" AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = " + progid + @" AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL";

                    DataRow drLic = idbo.DataRowRead(strSql);
                    if (drLic != null)
                    {
                        // The licence number is built from the year and the sequence; for example,
                        // year 2015 and number 7 give "2015第7号".
                        lib.Spans[0][2].Value = drLic["nLicenseYear"].ToString() + "第" + drLic["nThisYearLicId"].ToString() + "号";
                    }
                    else
                    {
                        lib.Spans[0][2].Value = "尚未核发许可证";
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on success and on failure. Any exception during filling is swallowed,
                // leaving only the rows filled before it.
                idbo.Dispose();
            }
        }
        /// <summary>
        /// 是否已保存了信息
        /// </summary>
        /// <param name="mainid"></param>
        /// <returns></returns>
        private bool IsSub(string mainid)
        {
            // mainid is inserted directly into the SQL text, so it must be a plain numeric id; the
            // grid's nid supplies it.
            string strSql = "SELECT a.*  FROM  Biz_AcceptLic a  WHERE a.nMainId  =" + mainid;
            IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            DataRow dr = idbo.DataRowRead(strSql);
            idbo.Dispose();
            // An indexer never returns null for an existing column, so these null checks pass even
            // for DBNull. The IsNullOrEmpty checks below catch DBNull values because
            // DBNull.ToString() yields an empty string.
            if (dr != null && dr["sSubscriptionOrga"] != null && dr["dSubDate"] != null
                    && dr["sClerk"] != null && dr["sSubMan"] != null && dr["sSubOrga"] != null)
            {
                // The check passes only when all five signing fields are filled. One blank field,
                // such as sClerk, makes the confirm step report incomplete signing information.
                if (!string.IsNullOrEmpty(dr["sSubscriptionOrga"].ToString()) && !string.IsNullOrEmpty(dr["dSubDate"].ToString())
                     && !string.IsNullOrEmpty(dr["sClerk"].ToString()) && !string.IsNullOrEmpty(dr["sSubMan"].ToString())
                     && !string.IsNullOrEmpty(dr["sSubOrga"].ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 是否已保存了信息
        /// </summary>
        /// <param name="mainid"></param>
        /// <returns></returns>
        private bool CanNext(string mainid)
        {
            string strSql = string.Empty;
            // A match needs a signing row for this item and the item's acceptance state to be
            // exactly 4. After confirmation the state becomes 5 or 6, so this no longer matches.
            strSql = @"SELECT a.nId FROM  Biz_AcceptLic a,Biz_AcceptItem b WHERE a.nMainId = b.nId AND nMainId ="
                      + mainid + " AND b.nAcptStateId = " + 4;
            IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            string dr = idbo.QueryScalar(strSql);
            idbo.Dispose();
            // Only an empty string counts as "no match"; any other value returned by QueryScalar
            // lets confirmation proceed.
            if (dr == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 是否已保存了文书签发过程表中必填项
        /// </summary>
        /// <param name="mainid"></param>
        /// <returns></returns>
        private bool CanPreview(string mainid)
        {
            string strSql = "SELECT a.*  FROM  Biz_AcceptLic a  WHERE a.nMainId  =" + mainid;
            IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            DataRow dr = idbo.DataRowRead(strSql);
            idbo.Dispose();
            // This is a lighter gate than IsSub: only sClerk has to be non-blank, and Trim makes a
            // value of spaces count as blank.
            if (dr != null && dr["sClerk"] != null && dr["sClerk"].ToString().Trim() != string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            // The selection is checked before the right, so a double-click without a selection
            // does nothing at all.
            if (gridShow.SelectedNodes[0] != null)
            {
                if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "签发"))
                {
                    return;
                }
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Items with a DBNull id are ignored, so no dialog opens for them.
                if (dr["nid"] != DBNull.Value)
                {
                    Biz_AcceptItem.Biz_AcceptItemRow AcceptRow = GetAcceptItem(Convert.ToInt32(dr["nid"]).ToString());
                    Biz_AcceptAudit.Biz_AcceptAuditRow AuditRow = GetAcceptAudit(Convert.ToInt32(dr["nid"]).ToString());
                    FrmSubCertificate frmSub = new FrmSubCertificate(AcceptRow, AuditRow);
                    frmSub.ShowDialog();
                    // Refreshes after the modal dialog closes so that newly saved licence data
                    // shows in column 2; the toolbar's issue button does not refresh.
                    FillGrid();
                }
            }
        }

        private void FrmSubCertificateStart_Load(object sender, EventArgs e)
        {
            // Turns off the WinForms check that controls are touched only from the thread that
            // created them, for every control in the process.
            CheckForIllegalCrossThreadCalls = false;
            BuildGrid();
            FillGrid();
        }
        private Biz_AcceptItem.Biz_AcceptItemRow GetAcceptItem(string nid)
        {
            Biz_AcceptItem biz_AcceptItem = new Biz_AcceptItem();
            IDbOperator dboSel = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            // Loads only the Biz_AcceptItem row whose nId equals the given id into the typed
            // dataset.
            biz_AcceptItem = (Biz_AcceptItem)dboSel.Read(biz_AcceptItem.GetType(), new String[] { biz_AcceptItem._Biz_AcceptItem.TableName },
                                                new String[] { biz_AcceptItem._Biz_AcceptItem.nIdColumn.ColumnName + " = " + nid });
            dboSel.Dispose();
            // The key column is decimal, hence the conversion. For a typed table, FindBy returns
            // null when no row has that key, and that null is passed on to FrmSubCertificate.
            return biz_AcceptItem._Biz_AcceptItem.FindBynId(Convert.ToDecimal(nid));
        }
        private Biz_AcceptAudit.Biz_AcceptAuditRow GetAcceptAudit(string nid)
        {
            Biz_AcceptAudit audit = new Biz_AcceptAudit();
            Biz_AcceptAudit.Biz_AcceptAuditRow row = null;
            IDbOperator dboSel = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            audit = (Biz_AcceptAudit)dboSel.Read(audit.GetType(), new String[] { audit._Biz_AcceptAudit.TableName },
                                                new String[] { audit._Biz_AcceptAudit.nAcceptItemIdColumn.ColumnName + " = " + nid });
            dboSel.Dispose();
            // Returns the first matching audit row, or null when the item has none; the caller
            // passes either one to the dialog.
            if (audit._Biz_AcceptAudit.Rows.Count > 0)
            {
                row = (Biz_AcceptAudit.Biz_AcceptAuditRow)audit._Biz_AcceptAudit.Rows[0];
            }
            return row;
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            // The right is checked before the selection, the reverse of the double-click order, so
            // a user without the right gets no selection prompt.
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "签发"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                Biz_AcceptItem.Biz_AcceptItemRow AcceptRow = GetAcceptItem(Convert.ToInt32(dr["nid"]).ToString());
                Biz_AcceptAudit.Biz_AcceptAuditRow AuditRow = GetAcceptAudit(Convert.ToInt32(dr["nid"]).ToString());
                FrmSubCertificate frmSub = new FrmSubCertificate(AcceptRow, AuditRow);
                // Unlike the double-click path, the grid is not refreshed afterwards, so column 2
                // stays unchanged until Refresh is used.
                frmSub.ShowDialog();
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "刷新"))
            {
                return;
            }
            FillGrid();
        }
        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "确认"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Checks run in this order: approval first (CanNext) and then signing data
                // (IsSub). Each check shows its own message and stops at the first failure.
                if (!CanNext(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("验收审批尚未完成,尚不能确认!");
                    return;
                }
                if (!IsSub(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("签发信息未保存或不完整,尚不能确认!");
                    return;
                }

                string strPro = string.Empty;
                string strAccept = string.Empty;
                string strProAccept = string.Empty;
                // Type 1 moves both the program and the item to state 6; any other type uses state
                // 5. In both cases bChecked is set to 1, which removes the item from FillGrid's
                // list.
                if (Convert.ToInt32(dr["nAccpetType"]) == 1)
                {
                    strPro = "update Biz_Program set nAcptStateId = " + 6 + " where nProgramId = " + dr["nProgId"].ToString();
                    strAccept = "update Biz_AcceptItem set bChecked = 1 where nId = " + dr["nid"].ToString();
                    strProAccept = "update biz_AcceptItem set nAcptStateId = " + 6 + " where nid = " + dr["nid"].ToString();
                }
                else
                {
                    strPro = "update Biz_Program set nAcptStateId = " + 5 + " where nProgramId = " + dr["nProgId"].ToString();
                    strAccept = "update Biz_AcceptItem set bChecked = 1 where nId = " + dr["nid"].ToString();
                    strProAccept = "update biz_AcceptItem set nAcptStateId = " + 5 + " where nid = " + dr["nid"].ToString();
                }

                IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
                // All three updates go in one ExcuteCommands call. Its boolean result decides
                // between refreshing with a success message and asking the user to refresh and
                // retry.
                bool b = idbo.ExcuteCommands(new string[]{
                    strPro,
                    strAccept,
                    strProAccept
                });
                idbo.Dispose();
                if (b)
                {
                    // FillGrid runs before the message, so the confirmed item has already left the
                    // list when the user sees it.
                    FillGrid();
                    MsgHelper.InfoMSG("证书核发已完成!");
                }
                else
                {
                    MsgHelper.InfoMSG("确认完成失败,请刷新后重试!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一项!");
            }
        }
        private void toolWord_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "导出"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Export needs only the clerk field from CanPreview, not the full signing data
                // that confirmation needs.
                if (!CanPreview(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("签发信息尚未保存,尚不能导出!");
                    return;
                }
                TempletOperate.WordTmplet wp;
                // Type 1 uses template W21 with "验收合格证" as the output name; any other type uses
                // W19 with "拆除证明". Both receive the program id and the item id.
                if (Convert.ToInt32(dr["nAccpetType"]) == 1)
                {
                    wp = new TempletOperate.W21(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wp.outfile("验收合格证");
                }
                else
                {
                    wp = new TempletOperate.W19(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wp.outfile("拆除证明");
                }
                
            }
            else
            {
                MsgHelper.InfoMSG("请选择一项!");
            }
        }
        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "预览"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!CanPreview(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("签发信息尚未保存,尚不能预览!");
                    return;
                }
                TempletOperate.WordTmplet wp;
                if (Convert.ToInt32(dr["nAccpetType"]) == 1)
                {
                    wp = new TempletOperate.W21(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // Preview runs only when YNMSG returns 1; any other answer skips it.
                    if (MsgHelper.YNMSG("确定要预览【验收_拆迁验收合格证】吗?", 1) == 1)
                    {
                        wp.Preview();
                    }
                }
                else
                {
                    wp = new TempletOperate.W19(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【验收_拆除证明】吗?", 1) == 1)
                    {
                        wp.Preview();
                    }
                }

            }
            else
            {
                MsgHelper.InfoMSG("请选择一项!");
            }
        }
        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "打印"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!CanPreview(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("签发信息尚未保存,尚不能打印!");
                    return;
                }

                TempletOperate.WordTmplet wp;
                if (Convert.ToInt32(dr["nAccpetType"]) == 1)
                {
                    wp = new TempletOperate.W21(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // Printing is skipped only when YNMSG returns 2; any other return value goes
                    // on to print.
                    if (MsgHelper.YNMSG("确定要打印【验收_拆迁验收合格证】吗?", 1) == 2)
                    {
                        return;
                    }
                    wp.print();
                }
                else
                {
                    wp = new TempletOperate.W19(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要打印【验收_拆除证明】吗?", 1) == 2)
                    {
                        return;
                    }
                    wp.print();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一项!");
            }
        }
        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmSubCertificateStart", "项目信息"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // NewOrOld is evaluated again for the second branch. A result of 0 opens
                // FrmAddItem, 1 opens FrmOldItem, and any other value opens nothing and shows no
                // message.
                if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
                {
                    Licenece.JieShou.FrmAddItem frm = new Licenece.JieShou.FrmAddItem(dr["nProgId"].ToString());
                    // SetUnSave is called before ShowDialog so that the project form is already in
                    // that mode when it opens.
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
    }
}
