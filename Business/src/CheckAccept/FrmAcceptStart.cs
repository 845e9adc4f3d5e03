/*
 * Lists acceptance intake items that are still waiting to be handled, and lets the user create,
 * open, print, export, preview or confirm them. On load the grid is built once and then filled
 * from a query that joins Biz_Program and Biz_AcceptItem. Each grid node's Tag holds its source
 * DataRow, and every toolbar handler reads nid and nProgId from the Tag of the selected node. Each
 * handler first checks the current user's right for this form under the button's name and returns
 * silently if the user lacks it. Confirming sets nAcptStateId to 0, and FillGrid only lists items
 * whose nAcptStateId is NULL, so a confirmed item leaves the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common;
using Brinolor.Common.RightManage;
using Brinolor.Common.MsgBox;
using Business.Licenece.JieShou;

namespace Business.CheckAccept
{
    [FunctionModule("验收受理", "FrmAcceptStart", "新建|修改|刷新|项目信息|导出|预览|打印|确认")]
    public partial class FrmAcceptStart : Form
    {
        /// <summary>
        /// BuildGrid replaces this instance with a new grid that it docks into pnlMain, so the grid
        /// the user sees is the one created there.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridShow = new GarveVik.WinFormCtl.Windows.Forms.Grid();

        public FrmAcceptStart()
        {
            // The toolbar and pnlMain exist after this call, but the grid is added only in the
            // Load handler, because BuildGrid needs pnlMain to be in place.
            InitializeComponent();
        }

        /// <summary>
        /// 构造列表(不绑定数据)
        /// </summary>
        private void BuildGrid()
        {

            // 创建列表
            this.gridShow = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            // pnlMain fills the area under the toolbar, so the fill-docked grid takes all the
            // space below the buttons.
            this.pnlMain.Controls.Add(this.gridShow);
            this.gridShow.Dock = System.Windows.Forms.DockStyle.Fill;

            // 表现方式
            this.gridShow.ShowColumnHeader = true;
            this.gridShow.View.FullRowSelect = true;
            this.gridShow.View.ClickEdit = true;
            this.gridShow.View.ShowFooter = false;
            this.gridShow.View.MultiSelect = false;

            // Double-clicking a row opens the same edit dialog as the Modify button, guarded by
            // the same right.
            this.gridShow.View.DoubleClick += new EventHandler(gridShow_View_DoubleClick);

            string[] columnName = null;
            int[] columnWidth = null;
            GarveVik.WinFormCtl.Shared.ControlDataType[] columnValueType = null;
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] columnEditType = null;

            // 建立列头
            columnName = new string[] { "已受理但未处理项目", "收件日期", "许可证号", "收件人" };
            // The four arrays are parallel: index i of each one describes the same column. They
            // must stay the same length and order as the field list passed to GridOperate.FillGrid
            // in FillGrid.
            columnWidth = new int[] { 400, 0, 100, 100 };
            columnValueType = new GarveVik.WinFormCtl.Shared.ControlDataType[] {
                        GarveVik.WinFormCtl.Shared.ControlDataType.String,
                        GarveVik.WinFormCtl.Shared.ControlDataType.DateTime,
                        GarveVik.WinFormCtl.Shared.ControlDataType.String,
                        GarveVik.WinFormCtl.Shared.ControlDataType.String
                    };
            columnEditType = new GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] {
                        GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,
                        GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,
                        GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,
                        GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label
                    };
            GridOperate.SetColumsShow(ref this.gridShow, columnName, columnWidth, columnValueType, columnEditType);
            // Only column 0, the project name, gets an explicit alignment, and it is left-aligned.
            GridOperate.SetGirdColHorizontal(ref this.gridShow,
                new int[] { 0 },
                new StringAlignment[] { StringAlignment.Near });
        }

        /// <summary>
        /// 将编号转换为可安全拼入SQL的数字文本
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Parsing uses the current culture with NumberStyles.Number, so a sign, decimal point
            // and thousands separators are accepted; for example "1,234" under an en-US culture
            // becomes 1234.
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
            {
                // Writing with the invariant culture always gives '.' as the decimal separator,
                // whatever the user's locale is.
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Text that does not parse, including an empty string, becomes the SQL literal NULL. A
            // comparison such as "= NULL" is unknown in standard SQL, so the query then matches no
            // row.
            return "NULL";
        }

        /// <summary>
        /// 填充列表
        /// </summary>
        private void FillGrid()
        {
            // 查询收件项目
            string selectsql = @"SELECT b.* FROM Biz_Program a, Biz_AcceptItem b 
                                  WHERE a.nProgramId = b.nProgId AND a.bVoid = 1 AND b.bChecked <>1  AND (b.nAcptStateId IS NULL)";
            // The filtered item query is wrapped and left-joined to each program's license rows of
            // type 1, only so the list can be ordered by license year and then license number.
            selectsql = "Select a.* from (" + selectsql + ") as a left join (select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and b.nLicType= 1) as b  on a.nProgId = b.nProgramid   order by b.nLicenseYear,b.nThisYearLicId";

            IDbOperator dbi = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SimpleMode, CommonVariable.ConnectionString);
            DataSet ds = dbi.Read(selectsql);

            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // The empty field name leaves the license column blank; the loop below fills it in
                // for each node.
                GridOperate.FillGrid(ref this.gridShow, new string[] { "sFileName", "dDate", "", "sFilelistMan" }, dt);

                foreach (GarveVik.WinFormCtl.Windows.Forms.Node node in this.gridShow.View.Nodes)
                {
                    // Every node then costs one more query, built from the nProgId of the DataRow
                    // stored in that node's Tag.
                    string proid = SqlNumber(((DataRow)node.Tag)["nProgId"].ToString());
                    // The query is the union of type-1 license rows with nMainId -999 and type-1
                    // licenses whose audit has a first reviewer and a first-check date. The IS NOT
                    // NULL tests on b drop rows the LEFT JOIN found no audit for.
                    string strselect = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = " + proid + @" AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = " + proid + @" AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL";
                    DataRow row1 = dbi.DataRowRead(strselect);
                    if (row1 != null)
                    {
                        // For example, a license year of 2020 with a number of 15 is shown as
                        // "2020第15号".
                        node.Spans[0][2].Value = row1["nLicenseYear"].ToString() + "第" + row1["nThisYearLicId"].ToString() + "号";
                    }
                    else
                    {
                        node.Spans[0][2].Value = "尚未核发许可证";
                    }
                }
            }
            // The same connection is reused for every per-node query and is released only after
            // the loop ends.
            dbi.Dispose();
        }

        /// <summary>
        /// 是否可以打印验收收件清单
        /// </summary>
        private bool CanWordOut(string mainid)
        {
            string strsql = string.Empty;
            // The item's nid is used as nMainId in the intake-list table. CanWordOut returns true
            // only when the scalar query gives back a non-empty value.
            strsql = "select nId from Biz_AcceptItemLists where nMainId = " + SqlNumber(mainid);
            IDbOperator dbi = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SimpleMode, CommonVariable.ConnectionString);
            string sid = dbi.QueryScalar(strsql);
            dbi.Dispose();
            if (sid == string.Empty)
            {
                return false;
            }
            return true;
        }

        private Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow GetAcceptItem(string nid)
        {
            Common.DataStructure.Biz_AcceptItem ds = new Common.DataStructure.Biz_AcceptItem();
            IDbOperator dbi = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SimpleMode, CommonVariable.ConnectionString);
            // The typed dataset is filled only with rows whose nId matches. FindBynId then picks
            // that row out, or returns null if none was read. Convert.ToDecimal throws on text
            // that is not numeric.
            ds = (Common.DataStructure.Biz_AcceptItem)dbi.Read(ds.GetType(), new string[] { ds._Biz_AcceptItem.TableName }, new string[] { ds._Biz_AcceptItem.nIdColumn.ColumnName + " = " + SqlNumber(nid) });
            dbi.Dispose();

            return ds._Biz_AcceptItem.FindBynId(Convert.ToDecimal(nid));
        }

        private Common.DataStructure.Biz_AcceptAudit.Biz_AcceptAuditRow GetAcceptAudit(string nid)
        {
            Common.DataStructure.Biz_AcceptAudit ds = new Common.DataStructure.Biz_AcceptAudit();
            Common.DataStructure.Biz_AcceptAudit.Biz_AcceptAuditRow arow = null;
            IDbOperator dbi = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SimpleMode, CommonVariable.ConnectionString);
            // Loads the audit rows for one accept item and returns the first one, or null when
            // there are none.
            ds = (Common.DataStructure.Biz_AcceptAudit)dbi.Read(ds.GetType(), new string[] { ds._Biz_AcceptAudit.TableName }, new string[] { ds._Biz_AcceptAudit.nAcceptItemIdColumn.ColumnName + " = " + SqlNumber(nid) });
            dbi.Dispose();

            if (ds._Biz_AcceptAudit.Rows.Count > 0)
            {
                arow = (Common.DataStructure.Biz_AcceptAudit.Biz_AcceptAuditRow)ds._Biz_AcceptAudit.Rows[0];
            }
            return arow;
        }

        /// <summary>
        /// 双击行打开本次受理操作。
        /// </summary>
        /// <param name="sender">双击对象。</param>
        /// <param name="e">事件对象。</param>
        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridShow.SelectedNodes[0] != null)
            {
                if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "修改"))
                {
                    return;
                }
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // Rows with no nid are ignored, so double-clicking such a row does nothing.
                if (row["nid"] != DBNull.Value)
                {
                    // Going through Int32 turns a numeric value such as 12.0 into the plain text
                    // "12".
                    string strnid = Convert.ToInt32(row["nid"]).ToString();
                    Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow rowitem = GetAcceptItem(strnid);
                    FrmAcceptCase frm = new FrmAcceptCase(rowitem);
                    frm.ShowDialog();
                    // The list is reloaded after the dialog closes, because the dialog can change
                    // which items still qualify.
                    this.FillGrid();
                }
            }
        }

        private void FrmAcceptStart_Load(object sender, EventArgs e)
        {
            // This is a static setting, so it turns off cross-thread checks for every control in
            // the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            BuildGrid();
            FillGrid();
        }

        private void toolnew_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "新建"))
            {
                return;
            }
            // Passing null opens the case dialog for a new intake item rather than an existing
            // one.
            FrmAcceptCase frm = new FrmAcceptCase(null);
            frm.ShowDialog();
            this.FillGrid();
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "修改"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // Modify reads nid directly, so a row whose nid is DBNull makes Convert.ToInt32
                // throw.
                string strnid = Convert.ToInt32(row["nid"]).ToString();
                Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow rowitem = GetAcceptItem(strnid);
                FrmAcceptCase frm = new FrmAcceptCase(rowitem);
                frm.ShowDialog();
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "刷新"))
            {
                return;
            }
            this.FillGrid();
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "打印"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // Printing needs at least one intake-list entry for the selected item.
                if (!CanWordOut(row["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无收件项,暂不能打印!"); return;
                }

                // The template object is created before the confirmation prompt. A prompt result
                // of 2 cancels; any other result goes on to print.
                Business.TempletOperate.WordTmplet obj = new Business.TempletOperate.W18(row["nProgId"].ToString(), row["nid"].ToString());
                if (MsgHelper.YNMSG("确定要打印【验收_收件清单】吗?", 1) == 2)
                {
                    return;
                }
                obj.print();
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolWord_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "导出"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                if (!CanWordOut(row["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无收件项,暂不能导出!"); return;
                }

                Business.TempletOperate.WordTmplet obj = new Business.TempletOperate.W18(row["nProgId"].ToString(), row["nid"].ToString());
                // The export uses "收件清单" as the base name of the output file.
                obj.outfile("收件清单");
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "预览"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                if (!CanWordOut(row["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无收件项,暂不能预览!");
                    return;
                }
                Business.TempletOperate.WordTmplet obj = new Business.TempletOperate.W18(row["nProgId"].ToString(), row["nid"].ToString());
                // Here preview runs only when the prompt returns 1; any other result does nothing.
                if (MsgHelper.YNMSG("确定要预览【验收_收件清单】吗?", 1) == 1)
                {
                    obj.Preview();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "确认"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                if (!CanWordOut(row["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无收件项,暂不能确认流转!"); return;
                }

                IDbOperator dbi = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SimpleMode, CommonVariable.ConnectionString);
                string programsql = string.Empty;
                string acceptsql = string.Empty;

                // The literal 0 is written to both the program and the item. This clears the item
                // out of FillGrid's "nAcptStateId IS NULL" filter.
                programsql = "update Biz_Program set nAcptStateId = " + "0" + " where nProgramId = " + SqlNumber(row["nProgId"].ToString());
                acceptsql = "update Biz_AcceptItem set nAcptStateId = " + "0" + " where nid = " + SqlNumber(row["nid"].ToString());
                // Both updates go to ExcuteCommands in one call, which returns a single success
                // flag.
                bool bok = dbi.ExcuteCommands(new string[] { programsql, acceptsql });
                dbi.Dispose();
                if (bok)
                {
                    // The list is reloaded only on success, so a failed confirmation leaves the
                    // current rows where they are.
                    this.FillGrid();
                    MsgHelper.InfoMSG("此次验收收件受理已完成!");
                }
                else
                {
                    MsgHelper.InfoMSG("确认失败,刷新后重试!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmAcceptStart", "项目信息"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow row = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // A result of 0 opens the new-style project form and 1 opens the old-style form;
                // any other value opens nothing. NewOrOld is called a second time when the first
                // result is not 0.
                if (BizComFunction.NewOrOld(row["nProgId"].ToString()) == 0)
                {
                    FrmAddItem frmnew = new FrmAddItem(row["nProgId"].ToString());
                    // SetUnSave is called before the dialog is shown, so the project form opens
                    // with that mode already set.
                    frmnew.SetUnSave();
                    frmnew.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(row["nProgId"].ToString()) == 1)
                {
                    FrmOldItem frmold = new FrmOldItem(row["nProgId"].ToString());
                    frmold.SetUnSave();
                    frmold.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
    }
}
