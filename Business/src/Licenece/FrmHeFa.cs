/*
 * Lists pending licence-issuing work items in a grid and moves each one through issuing, document
 * output and final confirmation. On load the grid columns are built and then filled from
 * Biz_LicFileListMain rows joined to audit and program data. Each node's Tag holds its source
 * DataRow, and a second query per row fills the licence-number column. The toolbar buttons and the
 * grid double-click each check the current user's right named after the action, then read nProgId,
 * nid and nLicType from the selected row's DataRow. Print, export and preview require CanPreview,
 * while confirmation requires CanNext and IsSub and then writes three updates before refilling the
 * grid.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;
using BindedControlType = GarveVik.WinFormCtl.Windows.Forms.BindedControlType;
using ControlDataType = GarveVik.WinFormCtl.Shared.ControlDataType;

#endregion

namespace Business.Licenece
{
    /// <summary>
    /// 许可证核发
    /// </summary>
	[FunctionModule("许可证核发", "FrmHeFa", "签发|刷新|项目信息|导出|预览|打印|确认")]
    public class FrmHeFa : Form
    {
        /// <summary>
        /// InitializeComponent creates only the toolbar and the panel; the grid is created later by
        /// BuildGrid from the Load handler.
        /// </summary>
        public FrmHeFa()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        #region   Disposer

        /// <summary>
        /// base.Dispose(disposing) runs whether or not disposing is true, so the Form always
        /// releases its own resources after the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region   Grid

        /// <summary>
        /// Creates the grid at runtime inside pnlMain, with full-row selection, single selection
        /// and no footer. It must run before FillGrid, which fills these columns and writes into
        /// them by index.
        /// </summary>
        private void BuildGrid()
        {
            this.gridShow = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.pnlMain.Controls.Add(this.gridShow);
            this.gridShow.Dock = DockStyle.Fill;
            this.gridShow.ShowColumnHeader = true;
            this.gridShow.View.FullRowSelect = true;
            this.gridShow.View.ClickEdit = true;
            this.gridShow.View.ShowFooter = false;
            this.gridShow.View.MultiSelect = false;
            // Double-clicking a row is the same entry point as the 签发 toolbar button and is
            // guarded by the same right.
            this.gridShow.View.DoubleClick += new EventHandler(this.gridShow_View_DoubleClick);

            #region   列

            // Column order matters: FillGrid maps data fields to these columns by position and
            // writes the licence number into index 2, the 许可证号 column.
            string[] colsText = new string[4] {"待核发项", "收件日期", "许可证号", "收件人"};
            // A width of 0 keeps the 收件日期 column in place for the positional mapping while it
            // takes no space on screen.
            int[] colsWidth = new int[4] {400, 0, 100, 100};
            ControlDataType[] colsDataTypes = new ControlDataType[4] {ControlDataType.NVarChar, ControlDataType.DateTime, ControlDataType.NVarChar, ControlDataType.NVarChar};
            BindedControlType[] colsControlTypes = new BindedControlType[4] {BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox};
            bool[] colsVisible = new bool[7] {true, false, true, true, true, true, true};
            GridOperate.SetColumsShow(ref gridShow, colsText, colsWidth, colsDataTypes, colsControlTypes, null, colsVisible);
            // The one-element StringAlignment array keeps its default value, StringAlignment.Near,
            // so column 0 is set to near alignment.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] {0}, new StringAlignment[1]);

            #endregion
        }




        #endregion

        #region 变量定义

        private IContainer components = null;
        private ToolStrip toolBar;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolPrint;
        private ToolStripButton toolModify;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolWord;
        private ToolStripButton toolPreview;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolOk;
        private Panel pnlMain;
        /// <summary>
        /// Created in BuildGrid rather than in InitializeComponent, so it is null until the Load
        /// handler has run.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridShow;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolproginfo;
        #endregion

        #region   Fills

        /// <summary>
        /// 将编号转为可安全拼入SQL的数字文本
        /// </summary>
        /// <param name="value">编号</param>
        /// <returns>数字文本,无效时为 NULL</returns>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            // Parsing uses the invariant culture and NumberStyles.Number, which accepts
            // surrounding spaces, a sign, thousands separators and a decimal point; for example "
            // 1,024 " becomes "1024".
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Unparseable text, including the empty string that DBNull gives, becomes the SQL
            // keyword NULL. An "= NULL" condition then matches no row, and raw text is never
            // spliced into the query.
            return "NULL";
        }

        /// <summary>
        /// 填充核发工作项
        /// </summary>
        private void FillGrid()
        {
            // The inner query selects file-list rows (b) whose program has bVoid = 1 and which are
            // not yet checked (bChecked <> 1). Each must have state 5 or 12, or an audit row with
            // a non-empty sFirstCheck.
            string strSql=@"SELECT b.* 
                                  FROM Biz_LicAudit a, Biz_LicFileListMain b, Biz_Program c 
                                  WHERE b.nProgId = c.nProgramId AND c.bVoid = 1 AND a.nMainId = b.nId AND b.bChecked <>1 " +
                                     @" AND (b.nLicStateId = " + "5" + @" OR b.nLicStateId =" + "12"
                              +@" OR (a.sFirstCheck IS NOT NULL AND a.sFirstCheck <> '') )";
            // Wraps the inner query and left-joins each program's type-1 Biz_LicenseMain row only
            // to sort by licence year and then by number. The outer a.* keeps just the file-list
            // columns, and the left join keeps rows that have no licence yet.
            strSql = @"Select a.* from (" + strSql + ") as a left join "
                + @"(select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b " +
                @"on a.nProgramID =b.nProgramID and b.nLicType= 1) as b " +
                @" on a.nProgId = b.nProgramid " 
                + "  order by b.nLicenseYear,b.nThisYearLicId";
            // A single connection serves the list query and every per-row lookup in the loop, and
            // it is disposed only after the loop ends.
            IDbOperator idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);
            DataSet ds = idb.Read(strSql);
            // If the read returns no table, the grid is left exactly as it was.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Fields map to columns by position. The empty name leaves the 许可证号 column blank
                // so the loop below can fill it, and each node's Tag holds its DataRow for the
                // loop and the handlers to cast back.
                GridOperate.FillGrid(ref this.gridShow, new string[] { "sFileName", "dDate",string.Empty, "sFilelistMan" }, dt);
                foreach (GarveVik.WinFormCtl.Windows.Forms.Node node in this.gridShow.View.Nodes)
                {
                    string strProgId = ToSqlNumber(((DataRow)node.Tag)["nProgId"].ToString());
                    // Looks for a type-1 licence of this program that either carries the marker
                    // nMainId = -999 or has an audit with a first-check person and date. UNION
                    // removes any duplicate rows between the two branches.
                    strSql = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = " + strProgId + @" AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = " + strProgId + @" AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL"; 
                    DataRow row = idb.DataRowRead(strSql);
                    // A null result means neither branch matched, so the cell shows 尚未核发许可证
                    // instead of a number.
                    if (row != null)
                    {
                        // Builds the display number from the year and the per-year serial; for
                        // example, nLicenseYear 15 and nThisYearLicId 3 give "15第3号".
                        node.Spans[0][2].Value = row["nLicenseYear"].ToString() + "第" + row["nThisYearLicId"].ToString() + "号";
                    }
                    else
                    {
                        node.Spans[0][2].Value = "尚未核发许可证";
                    }
                }
            }
            idb.Dispose();
        }

        /// <summary>
        /// Returns true only when the Biz_LicenseMain row for this file-list id exists and all five
        /// fields are filled: sSubscriptionOrga, dSubDate, sClerk, sSubMan and sSubOrga.
        /// </summary>
        private bool IsSub(string mainid)
        {
            string strSql = "SELECT a.*  FROM  Biz_LicenseMain a  WHERE a.nMainId  =" + ToSqlNumber(mainid);
            IDbOperator idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);
            DataRow row = idb.DataRowRead(strSql);
            idb.Dispose();
            // A DataRow indexer returns DBNull rather than null for an empty column, so these null
            // checks pass for such columns. DBNull.ToString() gives an empty string, which the
            // IsNullOrEmpty checks below then reject.
            if (row != null && row["sSubscriptionOrga"] != null && row["dSubDate"] != null && row["sClerk"] != null && row["sSubMan"] != null && row["sSubOrga"] != null)
            {
                // For example, a row with every field set except sClerk = DBNull returns false.
                if (!string.IsNullOrEmpty(row["sSubscriptionOrga"].ToString()) &&!string.IsNullOrEmpty(row["dSubDate"].ToString())
                    &&!string.IsNullOrEmpty(row["sClerk"].ToString()) &&!string.IsNullOrEmpty(row["sSubMan"].ToString()) 
                     &&!string.IsNullOrEmpty(row["sSubOrga"].ToString()))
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
        
        #endregion

        #region   Events
        #region   bool CanPreview()

        /// <summary>  
        /// 能否预览
        /// </summary>
        /// <returns>能否预览</returns>
        public static bool CanPreview(string mainid)
        {
            // Preview, print and export all depend on this check. The licence row for the
            // file-list id must exist and have an sClerk that is not blank after trimming, so a
            // value of "  " fails.
            string strSql = "SELECT a.*  FROM  Biz_LicenseMain a  WHERE a.nMainId  =" + ToSqlNumber(mainid);
            IDbOperator idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);
            DataRow row = idb.DataRowRead(strSql);
            idb.Dispose();
            if (row != null && row["sClerk"] != null && row["sClerk"].ToString().Trim() != string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region   bool CanNext()

        /// <summary>
        /// 能否确认
        /// </summary>
        /// <returns>能否确认</returns>
        bool CanNext(string mainid)
        {
            string sql = string.Empty;
            // Matches only when a licence row exists for this file list and the file list's state
            // is still 5 or 12.
            sql = @"SELECT a.nLicenseId  FROM  Biz_LicenseMain a,Biz_LicFileListMain b 
                         WHERE a.nMainId = b.nId AND nMainId =" + ToSqlNumber(mainid)
                + " AND (b.nLicStateId = " + "5"
                + " OR b.nLicStateId = " + "12"
                + ")";
            IDbOperator tbop = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);

            string iCount = tbop.QueryScalar(sql);
            tbop.Dispose();
            // Any non-empty scalar counts as a match whatever its value; only an empty string
            // result means there is no such row.
            if (iCount == string.Empty)
            {
                return false;
            }
            else
                return true;
        }

        #endregion

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHeFa_Load(object sender, EventArgs e)
        {
            // This static property turns off cross-thread call checking for every form in the
            // process, not just this one.
            Form.CheckForIllegalCrossThreadCalls = false;
            // BuildGrid must come before FillGrid, because FillGrid writes into the columns that
            // BuildGrid creates.
            BuildGrid();
            FillGrid();
        }

        /// <summary>
        /// Grid双击，进行签发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            // Without the 签发 right the click does nothing and shows no message.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "签发"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // nProgId passes through Convert.ToInt32, so a decimal 42.0 becomes "42". nLicType
                // and nid are passed as their plain text.
                Business.Licenece.HeFa.FrmPassItemList frmPass = new Business.Licenece.HeFa.FrmPassItemList(Convert.ToInt32(dr["nProgId"]).ToString(),dr["nLicType"].ToString(),dr["nid"].ToString());
                frmPass.ShowDialog();
                // Refills the grid after the modal dialog closes so that a newly issued licence
                // number appears in the 许可证号 column.
                FillGrid();
            }
        }

        /// <summary>
        /// Opens the same issuing dialog as a grid double-click, under the same 签发 right and with
        /// the same three arguments.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "签发"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                Business.Licenece.HeFa.FrmPassItemList frmPass = new Business.Licenece.HeFa.FrmPassItemList(Convert.ToInt32(dr["nProgId"]).ToString(),dr["nLicType"].ToString(),dr["nid"].ToString());
                frmPass.ShowDialog();
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            // Without the 刷新 right the button does nothing and shows no message.
            if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "刷新"))
            {
                FillGrid();
            }
        }


        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "打印"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // Printing is refused until CanPreview finds a non-blank sClerk on the licence
                // row.
                if (CanPreview(dr["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("许可证或延期尚未签发,尚不能打印!");
                    return;
                }
                Business.TempletOperate.WordTmplet wordTmplet;
                // Licence type 1 prints four documents in fixed order: W09, W10, W11, then W12.
                // Any other type prints the two extension documents, W16_Agree then W17.
                if (Convert.ToInt32(dr["nLicType"]) == 1)
                {
                    // Each template is constructed, which reads the program row, before its
                    // confirmation prompt is shown.
                    wordTmplet = new Business.TempletOperate.W09(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // A Cancel answer ends the whole sequence, so no later document is printed.
                    // For example, cancelling at the W10 prompt leaves only W09 printed.
                    if (MsgHelper.YNMSG("确定要打印【房屋拆迁登报公告】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();

                    wordTmplet = new Business.TempletOperate.W10(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要打印【房屋拆迁进场公告】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();

                    wordTmplet = new Business.TempletOperate.W11(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要打印【房屋拆除施工安全和扬尘污染防治责任书】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();

                    wordTmplet = new Business.TempletOperate.W12(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要打印【拆房许可证】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();
                }
                else
                {
                    wordTmplet = new Business.TempletOperate.W16_Agree(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要打印【许可证延期答复_同意_延期】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();
                    wordTmplet = new Business.TempletOperate.W17(dr["nProgId"].ToString(), dr["nid"].ToString())
                    ;
                    if (MsgHelper.YNMSG("确定要打印【许可证延期公告_延期】吗?") == DialogResult.Cancel)
                    {
                        return;
                    }
                    wordTmplet.print();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }            
        }

        private void toolWord_Click(object sender, EventArgs e)
        {
            // Export writes every document for the licence type without prompting. For a licence
            // type other than 1 the order is W17 then W16_Agree, which is the reverse of print and
            // preview.
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "导出"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                if (CanPreview(dr["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("许可证或延期尚未签发,尚不能导出!");
                    return;
                }
                Business.TempletOperate.WordTmplet wordTmplet;
                if (Convert.ToInt32(dr["nLicType"]) == 1)
                {
                    wordTmplet = new Business.TempletOperate.W09(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // The string is handed unchanged to the template's OutFile as the file name.
                    wordTmplet.outfile("登报公告"); 

                    wordTmplet = new Business.TempletOperate.W10(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wordTmplet.outfile("进场公告"); 

                    wordTmplet = new Business.TempletOperate.W11(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wordTmplet.outfile("责任协议书"); 

                    wordTmplet = new Business.TempletOperate.W12(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wordTmplet.outfile("拆房许可证");
                }
                else
                {
                    wordTmplet = new Business.TempletOperate.W17(dr["nProgId"].ToString(), dr["nid"].ToString()); 
                    wordTmplet.outfile("许可证延期公告");

                    wordTmplet = new Business.TempletOperate.W16_Agree(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wordTmplet.outfile("许可证延期答复");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }    
        }

        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "预览"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;                
                if (CanPreview(dr["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("许可证或延期尚未签发,尚不能预览!");
                    return;
                }
                Business.TempletOperate.WordTmplet wordTmplet;
                if (Convert.ToInt32(dr["nLicType"]) == 1)
                {
                    wordTmplet = new Business.TempletOperate.W09(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // Unlike print, only an OK result shows the preview. Any other answer skips
                    // just that document, so every prompt is still asked in turn.
                    if (MsgHelper.YNMSG("确定要预览【房屋拆迁登报公告】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }
                    wordTmplet = new Business.TempletOperate.W10(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【房屋拆迁进场公告】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }
                    wordTmplet = new Business.TempletOperate.W11(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【房屋拆除施工安全和扬尘污染防治责任书】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }
                    wordTmplet = new Business.TempletOperate.W12(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【拆房许可证】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }
                }
                else
                {
                    wordTmplet = new Business.TempletOperate.W16_Agree(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【许可证延期答复_同意_延期】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }
                    wordTmplet = new Business.TempletOperate.W17(dr["nProgId"].ToString(), dr["nid"].ToString());
                    if (MsgHelper.YNMSG("确定要预览【许可证延期公告_延期】吗?") == DialogResult.OK)
                    {
                        wordTmplet.Preview();
                    }                    
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "确认"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                string strSql = string.Empty;
                string strSqlMain = string.Empty;
                string strSqlFile = string.Empty;                
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // Two gates apply in this order: CanNext requires state 5 or 12, and then IsSub
                // requires all five subscription fields.
                if (CanNext(dr["nid"].ToString()) == false)
                {
                    MsgHelper.InfoMSG("许可证或延期审批尚未完成,尚不能确认!");
                    return;
                }
                if (IsSub(dr["nid"].ToString())==false)
                {
                    MsgHelper.InfoMSG("许可证或延期尚未签发,尚不能确认!");
                    return;
                }
                // Licence type 1 moves both the program and the file list to state 7, while any
                // other type moves them to state 14; in both cases bChecked is set to 1.
                if (Convert.ToInt32(dr["nLicType"]) == 1)
                {
                    strSqlMain = "update Biz_Program" + 
                        " set nLicStateId = " + "7" + " where nProgramId = " + ToSqlNumber(dr["nProgId"].ToString());
                    strSqlFile = "update Biz_LicFileListMain"
                            + " set nLicStateId = " + "7" + " where nid = " + ToSqlNumber(dr["nid"].ToString());
                    // Setting bChecked to 1 takes the row out of FillGrid's bChecked <> 1 filter,
                    // so it drops off the list on the next refill.
                    strSql = "update Biz_LicFileListMain" + " set bChecked =1 where nid = " + ToSqlNumber(dr["nid"].ToString());
                }
                else
                {
                    strSqlMain = "update Biz_Program" +
                        " set nLicStateId = " + "14" + " where nProgramId = " + ToSqlNumber(dr["nProgId"].ToString());
                    strSqlFile = "update Biz_LicFileListMain"
                            + " set nLicStateId = " + "14" + " where nid = " + ToSqlNumber(dr["nid"].ToString());
                    strSql = "update Biz_LicFileListMain" + " set bChecked =1 where nid = " + ToSqlNumber(dr["nid"].ToString());
                }
                IDbOperator idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);
                // Runs the three statements in this order: bChecked, program state, then file-list
                // state. A false result shows the retry message and skips the refill.
                bool success = idb.ExcuteCommands(new string[] { strSql, strSqlMain, strSqlFile });
                idb.Dispose();
                if (success)
                {                    
                    // Refills before the message box so that the confirmed row is already gone
                    // when the user reads the message.
                    FillGrid();
                    MsgHelper.InfoMSG("核发已完成!");
                }
                else
                {
                    MsgHelper.InfoMSG("确认核发完成失败,请刷新后重试!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (!Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, this.Name, "项目信息"))
            {
                return;
            }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)this.gridShow.SelectedNodes[0].Tag;
                // A result of 0 opens FrmAddItem, 1 opens FrmOldItem, and any other value opens
                // nothing. NewOrOld is called a second time for the else-if test.
                if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
                {
                    Business.Licenece.JieShou.FrmAddItem frm = new Business.Licenece.JieShou.FrmAddItem(dr["nProgId"].ToString());
                    // SetUnSave is called before ShowDialog so the form opens with that mode
                    // already set.
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 1)
                {
                    Business.Licenece.JieShou.FrmOldItem frm = new Business.Licenece.JieShou.FrmOldItem(dr["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
        #endregion


        #region 自动生成代码

        /// <summary>
        /// Builds the toolbar with its buttons in separated groups, in this order: 签发, 刷新, 项目, 导出,
        /// 预览, 打印, 确认. It wires each button's Click and the form's Load, and docks pnlMain to fill
        /// the area below the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWord = new System.Windows.Forms.ToolStripButton();
            this.toolPreview = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolOk = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolModify,
            this.toolRefresh,
            this.toolStripSeparator3,
            this.toolproginfo,
            this.toolStripSeparator1,
            this.toolWord,
            this.toolPreview,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(556, 36);
            this.toolBar.TabIndex = 11;
            this.toolBar.Text = "工具栏";
            // 
            // toolModify
            // 
            this.toolModify.Image = global::Business.Properties.Resources.Book_angleHS;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(35, 33);
            this.toolModify.Text = "签发";
            this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(35, 33);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.ToolTipText = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // toolproginfo
            // 
            this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolproginfo.Name = "toolproginfo";
            this.toolproginfo.Size = new System.Drawing.Size(35, 33);
            this.toolproginfo.Text = "项目";
            this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolproginfo.ToolTipText = "项目信息";
            this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // toolWord
            // 
            this.toolWord.Image = global::Business.Properties.Resources.word;
            this.toolWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolWord.Name = "toolWord";
            this.toolWord.Size = new System.Drawing.Size(35, 33);
            this.toolWord.Text = "导出";
            this.toolWord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolWord.ToolTipText = "导出";
            this.toolWord.Click += new System.EventHandler(this.toolWord_Click);
            // 
            // toolPreview
            // 
            this.toolPreview.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.toolPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPreview.Name = "toolPreview";
            this.toolPreview.Size = new System.Drawing.Size(35, 33);
            this.toolPreview.Text = "预览";
            this.toolPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPreview.ToolTipText = "预览";
            this.toolPreview.Click += new System.EventHandler(this.toolPreview_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.Image = global::Business.Properties.Resources.PrintHS;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(35, 33);
            this.toolPrint.Text = "打印";
            this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPrint.ToolTipText = "打印";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // toolOk
            // 
            this.toolOk.Image = global::Business.Properties.Resources.GotoShortcutsHS;
            this.toolOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOk.Name = "toolOk";
            this.toolOk.Size = new System.Drawing.Size(35, 33);
            this.toolOk.Text = "确认";
            this.toolOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOk.ToolTipText = "确认";
            this.toolOk.Click += new System.EventHandler(this.toolOk_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 36);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(556, 352);
            this.pnlMain.TabIndex = 12;
            // 
            // FrmHeFa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 388);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmHeFa";
            this.Text = "许可证核发";
            this.Load += new System.EventHandler(this.FrmHeFa_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
