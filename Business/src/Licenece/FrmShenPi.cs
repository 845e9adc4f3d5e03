/*
 * Shows license file lists that are waiting for approval in a grid and moves each one through
 * three opinion stages in a fixed order, then prints, previews or exports its approval form and
 * confirms completion. Load builds the grid and fills it from the database. Each opinion button
 * checks the user's right and checks the stage checkboxes of the selected row. It sets
 * thisformCheckState and opens FrmLicApprove modally, then refills the grid so the checkboxes show
 * the new opinions. Every handler reads the selected row's data through the DataRow kept in its
 * node Tag, and confirmation writes a new state that takes the row out of the grid's filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using System.Data;
using Brinolor.DbLink;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.MsgBox;
using Business.SystemManagement;
using Business.TempletOperate;
using Brinolor.Common.RightManage;
using Business.Licenece.ShenPi;
using Business.Licenece.JieShou;
namespace Business.Licenece
{
    /// <summary>
    /// The third argument lists the function rights of this module, and every right name passed to
    /// IsHaveRight in the handlers below appears in it, so renaming one side without the other
    /// blocks that button.
    /// </summary>
    [FunctionModuleAttribute("许可证审批", "FrmShenPi", "科室意见|分管办领导意见|办领导意见|刷新|查看|项目信息|导出|预览|打印|确认")]
    public class FrmShenPi : Form
    {
        /// <summary>
        /// Not assigned anywhere in this class, so Dispose only passes disposal to the base Form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolniban;
        private System.Windows.Forms.ToolStripButton toolshenhe;
        private System.Windows.Forms.ToolStripButton toollingdao;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolnibanshenpi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolWord;
        private System.Windows.Forms.ToolStripButton toolPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolOk;
        private System.Windows.Forms.ToolStripButton toolshenheshenpi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toollingdaoshenhe;
        private System.Windows.Forms.ToolStripButton toollook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolproginfo;
        /// <summary>
        /// Not created in InitializeComponent; BuildGrid creates it and places it in pnlMain at
        /// load time, so it is null until the form's Load event has run.
        /// </summary>
        private Grid gridShow;

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and not from a
        /// finalizer; the child controls are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar in stage order: each opinion button sits next to a hidden refresh
        /// button of the same stage, followed by refresh/view, project info, export/preview/print
        /// and confirm. pnlMain fills the area under the toolbar and receives the grid later, and
        /// Load is wired here so BuildGrid and FillGrid run once the controls exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolnibanshenpi = new System.Windows.Forms.ToolStripButton();
            this.toolniban = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolshenheshenpi = new System.Windows.Forms.ToolStripButton();
            this.toolshenhe = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toollingdaoshenhe = new System.Windows.Forms.ToolStripButton();
            this.toollingdao = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toollook = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWord = new System.Windows.Forms.ToolStripButton();
            this.toolPreview = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolOk = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolnibanshenpi,
            this.toolniban,
            this.toolStripSeparator2,
            this.toolshenheshenpi,
            this.toolshenhe,
            this.toolStripSeparator4,
            this.toollingdaoshenhe,
            this.toollingdao,
            this.toolStripSeparator1,
            this.toolRefresh,
            this.toollook,
            this.toolStripSeparator6,
            this.toolproginfo,
            this.toolStripSeparator5,
            this.toolWord,
            this.toolPreview,
            this.toolPrint,
            this.toolStripSeparator3,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(817, 35);
            this.toolBar.TabIndex = 6;
            this.toolBar.Text = "工具栏";
            // 
            // toolnibanshenpi
            // 
            this.toolnibanshenpi.Image = global::Business.Properties.Resources.User;
            this.toolnibanshenpi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolnibanshenpi.Name = "toolnibanshenpi";
            this.toolnibanshenpi.Size = new System.Drawing.Size(87, 32);
            this.toolnibanshenpi.Text = "拟办/科室意见";
            this.toolnibanshenpi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolnibanshenpi.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolniban
            // 
            this.toolniban.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolniban.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolniban.Name = "toolniban";
            this.toolniban.Size = new System.Drawing.Size(69, 32);
            this.toolniban.Text = "刷新(科室)";
            this.toolniban.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolniban.ToolTipText = "刷新(拟办)";
            this.toolniban.Visible = false;
            this.toolniban.Click += new System.EventHandler(this.toolniban_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // toolshenheshenpi
            // 
            this.toolshenheshenpi.Image = global::Business.Properties.Resources.User;
            this.toolshenheshenpi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolshenheshenpi.Name = "toolshenheshenpi";
            this.toolshenheshenpi.Size = new System.Drawing.Size(93, 32);
            this.toolshenheshenpi.Text = "分管办领导意见";
            this.toolshenheshenpi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolshenheshenpi.Click += new System.EventHandler(this.toolshenheshenpi_Click);
            // 
            // toolshenhe
            // 
            this.toolshenhe.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolshenhe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolshenhe.Name = "toolshenhe";
            this.toolshenhe.Size = new System.Drawing.Size(81, 32);
            this.toolshenhe.Text = "刷新(分管办)";
            this.toolshenhe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolshenhe.Visible = false;
            this.toolshenhe.Click += new System.EventHandler(this.toolshenhe_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // toollingdaoshenhe
            // 
            this.toollingdaoshenhe.Image = global::Business.Properties.Resources.User;
            this.toollingdaoshenhe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toollingdaoshenhe.Name = "toollingdaoshenhe";
            this.toollingdaoshenhe.Size = new System.Drawing.Size(69, 32);
            this.toollingdaoshenhe.Text = "办领导意见";
            this.toollingdaoshenhe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toollingdaoshenhe.Click += new System.EventHandler(this.toollingdaoshenhe_Click);
            // 
            // toollingdao
            // 
            this.toollingdao.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toollingdao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toollingdao.Name = "toollingdao";
            this.toollingdao.Size = new System.Drawing.Size(81, 32);
            this.toollingdao.Text = "刷新(办领导)";
            this.toollingdao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toollingdao.ToolTipText = "刷新(领导)";
            this.toollingdao.Visible = false;
            this.toollingdao.Click += new System.EventHandler(this.toollingdao_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(33, 32);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.ToolTipText = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toollook
            // 
            this.toollook.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.toollook.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toollook.Name = "toollook";
            this.toollook.Size = new System.Drawing.Size(33, 32);
            this.toollook.Text = "查看";
            this.toollook.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toollook.ToolTipText = "查看";
            this.toollook.Click += new System.EventHandler(this.toollook_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 35);
            // 
            // toolproginfo
            // 
            this.toolproginfo.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolproginfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolproginfo.Name = "toolproginfo";
            this.toolproginfo.Size = new System.Drawing.Size(33, 32);
            this.toolproginfo.Text = "项目";
            this.toolproginfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolproginfo.ToolTipText = "项目信息";
            this.toolproginfo.Click += new System.EventHandler(this.toolproginfo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 35);
            // 
            // toolWord
            // 
            this.toolWord.Image = global::Business.Properties.Resources.word;
            this.toolWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolWord.Name = "toolWord";
            this.toolWord.Size = new System.Drawing.Size(33, 32);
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
            this.toolPreview.Size = new System.Drawing.Size(33, 32);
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
            this.toolPrint.Size = new System.Drawing.Size(33, 32);
            this.toolPrint.Text = "打印";
            this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPrint.ToolTipText = "打印";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // toolOk
            // 
            this.toolOk.Image = global::Business.Properties.Resources.GotoShortcutsHS;
            this.toolOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOk.Name = "toolOk";
            this.toolOk.Size = new System.Drawing.Size(33, 32);
            this.toolOk.Text = "确认";
            this.toolOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOk.ToolTipText = "确认";
            this.toolOk.Click += new System.EventHandler(this.toolOk_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(817, 404);
            this.pnlMain.TabIndex = 7;
            // 
            // FrmShenPi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 439);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmShenPi";
            this.Text = "许可证审批";
            this.Load += new System.EventHandler(this.FrmShenPi_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Mode handed to FrmLicApprove. Each opinion button sets it to its own stage before
        /// opening the dialog, and refresh and view put it back to shuaxin, so it always holds the
        /// mode of the last button pressed.
        /// </summary>
        CheckState thisformCheckState = CheckState.shuaxin;
        /// <summary>
        /// Only creates the controls; the grid and its data are built in the Load handler.
        /// </summary>
        public FrmShenPi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表格初始化
        /// </summary>
        void BuildGrid()
        {
            // On a first call gridShow is still null and nothing is removed; on any later call the
            // old grid is taken out so that two grids never sit in the panel.
            if (this.pnlMain.Controls.Contains(this.gridShow) && this.gridShow != null)
            {
                this.pnlMain.Controls.Remove(this.gridShow);
                
            }
           
            // A fresh grid replaces the old instance, so FillGrid must always run after this
            // method to give it rows.
            gridShow =new Grid();
            this.pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;

            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;// 选择一行
            gridShow.View.ClickEdit = true;//启动单元格编辑功能
            gridShow.View.ShowFooter = false;//不显示脚注
            gridShow.View.MultiSelect = false;//设置为单选
            gridShow.View.DoubleClick += gridShow_View_DoubleClick;

            string[] rightText = null;
            int[] rightWidth = null;
            ControlDataType[] rightDataType = null;
            BindedControlType[] rightControlType = null;
            bool[] rightVisible;

            // The text, width, type, control and visible arrays are parallel, one entry per column.
            // Columns 4, 5 and 6 are the stage checkboxes that the opinion buttons read by index
            // through Spans[0][4] and Spans[0][5], so reordering them breaks those checks.
            rightText = new string[] {    "审批项", 
                                          "收件日期", 
                                          "许可证号",
          "收件人",
          "科室意见",
          "分管办领导意见",
          "办领导意见"};
            // Column 1, the receive date, gets width 0 and is also hidden in rightVisible, so it
            // holds data without being shown.
            rightWidth = new int[] { 350, 0, 95, 80, 70, 100, 70 };
            // The last three columns are checkboxes, so their data type is left at the enum
            // default.
            rightDataType = new ControlDataType[] { 
                                                ControlDataType.str,
                                                ControlDataType.date,
                                                ControlDataType.str,
                ControlDataType.str,
                default(ControlDataType),
                default(ControlDataType),
                default(ControlDataType)
            };
            rightControlType = new BindedControlType[] { 
                                                BindedControlType.TextBox,
                                                BindedControlType.TextBox,
                                                BindedControlType.TextBox,
                BindedControlType.TextBox,
                BindedControlType.CheckBox,
                BindedControlType.CheckBox,
                BindedControlType.CheckBox
            };
            rightVisible = new bool[] { 
                                         true,
false,
                                       true,
                                       true,
                                       true,
                                       true,true
                                    };

            // Applies the parallel arrays column by column; the null argument leaves that
            // per-column setting unset.
            GridOperate.SetColumsShow(ref gridShow, rightText, rightWidth, rightDataType, rightControlType, null, rightVisible);

            // Left-aligns only column 0, the long approval item text.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] { 0 }, new System.Drawing.StringAlignment[] { System.Drawing.StringAlignment.Near });
        }

        /// <summary>
        /// 表格填充
        /// </summary>
        void FillGrid()
        {
            // The inner query returns one row per file list, with the file list as the right side
            // so that lists with no Biz_LicAudit row still appear. keshi, fenguanban and
            // banlingdao are 1 when the matching check text is present and non-empty, else 0. Only
            // lists of programs with bVoid = 1, with bChecked not 1, and in one of states 3, 10, 4
            // or 11 are kept.
            string strSql = string.Empty;
            strSql = @"SELECT b.*,  
                         keshi = CASE
                                     WHEN a.sFirstCheck IS NOT NULL AND a.sFirstCheck <> '' THEN 1
                                     ELSE 0
                                     END,
                         fenguanban = CASE
                                     WHEN a.sSecondCheck IS NOT NULL AND a.sSecondCheck <> '' THEN 1
                                     ELSE 0
                                     END,
                         banlingdao = CASE
                                     WHEN a.sThirdCheck IS NOT NULL AND a.sThirdCheck <> '' THEN 1
                                     ELSE 0
                                     END 
                         FROM Biz_LicAudit a RIGHT JOIN Biz_LicFileListMain b ON a.nMainId = b.nId
                                   JOIN Biz_Program c ON b. nProgId = c.nProgramId
                         WHERE c.bVoid = 1 AND b.bChecked <>1 AND (b.nLicStateId = 3" +
                                 " OR b.nLicStateId = 10" +
                                 " OR b.nLicStateId = 4" +
                                 " OR b.nLicStateId = 11" +
                                 ")";

// Wraps the first query only to sort it by the program's type 1 license year and yearly number;
// only the inner columns (a.*) are returned.
strSql = @"Select a.* from ("+strSql +
                                 @") as a left join (select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and b.nLicType= 1) as b  on a.nProgId = b.nProgramid   order by b.nLicenseYear,b.nThisYearLicId";

            // One connection is opened per fill and closed at the end, after the per-row lookups
            // below.
            IDbOperator DBO = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SqlConnectObject, CommonVariable.ConnectionString);
            DataSet ds = DBO.Read(strSql);
            // When no table comes back the grid is not refilled.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Source columns match rightText by position. The empty name leaves column 2 blank
                // so the loop below can write the license number. The 0/1 stage values feed the
                // three checkbox columns.
                GridOperate.FillGrid(ref gridShow, new string[] {    "sFileName", 
                                                                      "dDate", 
                                                                      String.Empty, 
                                                                      "sFilelistMan",
                                                                      "keshi",
                                                                      "fenguanban",
                                                                      "banlingdao"

                }, dt);

                // Runs one extra query per row, so the fill time grows with the number of rows
                // shown.
                foreach (Node nod in gridShow.View.Nodes)
                {
                    // The handlers rely on each node's Tag being the DataRow it was filled from.
                    string newProgId = ((DataRow)nod.Tag)["nProgId"].ToString();

                    // Finds a type 1 license of the program that either has nMainId = -999 or
                    // whose audit row has a first-stage signer and first-check date. Either match
                    // counts as issued.
                    strSql = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = " + newProgId + @" AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = " + newProgId + @" AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL";

                    // A null row means neither branch matched.
                    DataRow row = DBO.DataRowRead(strSql);
                    if (row != null)//已经做完科室意见，核发许可证
                    {
                        // Builds the license text from year and yearly number, e.g. nLicenseYear Y
                        // and nThisYearLicId 7 give "Y第7号".
                        nod.Spans[0][2].Value = row["nLicenseYear"].ToString() + "第" + row["nThisYearLicId"].ToString() + "号";
                    }
                    else
                    { nod.Spans[0][2].Value = "尚未核发许可证"; }

                }
            }
            // Reached whether or not a table came back, so the connection is released on both
            // paths.
            DBO.Dispose();


        }

        /// <summary>
        /// 检验记录是否下一步
        /// </summary>
        /// <param name="mainid"></param>
        /// <returns></returns>
        private bool CanNext(string mainid)
        {
            // Returns true when the file list already has a row in Biz_LicAudit, meaning at least
            // one opinion has been saved. Print, export and preview use it as their gate.
            string strSql = string.Empty;
            int mainKey;
            // A non-numeric id returns false without touching the database, and only a parsed
            // integer goes into the SQL text.
            if (!int.TryParse(mainid, out mainKey))
                return false;
            strSql = @"select nId  from  Biz_LicAudit where nMainId = " + mainKey;
            IDbOperator DBO = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SqlConnectObject, CommonVariable.ConnectionString);

            string FfileListId = DBO.QueryScalar(strSql);
            DBO.Dispose();
            // An empty scalar is read as "no audit row".
            if (FfileListId == string.Empty)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 检验审批是否都完成
        /// </summary>
        /// <param name="mainid"></param>
        /// <returns></returns>
        private bool IsAllInfo(string mainid)
        {
            // Returns true only when the audit row has a non-empty third-stage signer (sThirdMan).
            // A NULL signer also fails the <>'' test in SQL, so a missing value counts as not
            // finished.
            string strSql = string.Empty;
            int mainKey;
            if (!int.TryParse(mainid, out mainKey))
                return false;
            strSql = @"select nId from  Biz_LicAudit where  sThirdMan<>'' and  nMainId = " + mainKey;
            IDbOperator DBO = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SqlConnectObject, CommonVariable.ConnectionString);

            string FfileListId = DBO.QueryScalar(strSql);
            DBO.Dispose();
            if (FfileListId == string.Empty)
                return false;
            else
                return true;
        }
        /// <summary>
        /// BuildGrid must run before FillGrid because FillGrid writes into the grid that BuildGrid
        /// creates.
        /// </summary>
        private void FrmShenPi_Load(object sender, EventArgs e)
        {
            // This is a static setting, so it turns off the cross-thread call check for every
            // control in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            BuildGrid();
            FillGrid();
        }

        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
        }
        private void toolniban_Click(object sender, EventArgs e)
        {
        }

        private void toolshenhe_Click(object sender, EventArgs e)
        {

        }

        private void toollingdao_Click(object sender, EventArgs e)
        {

        }

        //拟办/科室意见
        private void toolModify_Click(object sender, EventArgs e)
        {
            // First stage: no earlier checkbox is required, so it is the only opinion button that
            // opens the dialog without a stage check.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "科室意见") )
            { return; }
            // The row check looks at SelectedNodes[0]; the same pattern is used by every row-based
            // handler below.
            if (gridShow.SelectedNodes[0] != null)
            {
                // Set before the dialog is built so FrmLicApprove opens in first-stage mode.
                thisformCheckState = CheckState.niban;

                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                // A row with no program id opens no dialog and shows no message.
                if (!(Drow["nProgId"] == System.DBNull.Value))
                {
                    // Both ids go through Convert.ToInt32 and back to string, so a stored value
                    // such as 12 is passed as "12".
                    FrmLicApprove frm = new FrmLicApprove(System.Convert.ToInt32(Drow["nProgId"]).ToString(), thisformCheckState, System.Convert.ToInt32(Drow["nid"]).ToString());
                    frm.ShowDialog();
                    // Refilled after the modal dialog closes so the stage checkboxes show what was
                    // saved in it.
                    FillGrid();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        //分管办领导意见
        private void toolshenheshenpi_Click(object sender, EventArgs e)
        {
            // Second stage; needs the first-stage opinion before the dialog opens.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "分管办领导意见"))
            { return; }
            if (gridShow.SelectedNodes[0] != null)
            {
                // Column 4 holds keshi from the query: 1 converts to true and lets the user go on,
                // 0 converts to false and stops here with a prompt.
                if (!System.Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][4].Value))
                {
                    MsgHelper.InfoMSG("请先填写科室意见!");
                    return;
                }
                // Second-stage mode for FrmLicApprove.
                thisformCheckState = CheckState.shenhe;

                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!(Drow["nProgId"] == System.DBNull.Value))
                {
                    FrmLicApprove frm = new FrmLicApprove(System.Convert.ToInt32(Drow["nProgId"]).ToString(), thisformCheckState, System.Convert.ToInt32(Drow["nid"]).ToString());
                    frm.ShowDialog();
                    FillGrid();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        //办领导意见
        private void toollingdaoshenhe_Click(object sender, EventArgs e)
        {
            // Third stage; needs both earlier opinions, checked in stage order so the prompt names
            // the first one that is missing.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "办领导意见"))
            { return; }
            if (gridShow.SelectedNodes[0] != null)
            {
                if (!System.Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][4].Value))
                {
                    MsgHelper.InfoMSG("请先填写科室意见!");
                    return;
                }


                // Column 5 is fenguanban, the second-stage flag.
                if (!System.Convert.ToBoolean(gridShow.SelectedNodes[0].Spans[0][5].Value))
                {
                    MsgHelper.InfoMSG("请先填写分管办领导意见!");
                    return;
                }

                // Third-stage mode for FrmLicApprove.
                thisformCheckState = CheckState.lingdao;

                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!(Drow["nProgId"] == System.DBNull.Value))
                {
                    FrmLicApprove frm = new FrmLicApprove(System.Convert.ToInt32(Drow["nProgId"]).ToString(), thisformCheckState, System.Convert.ToInt32(Drow["nid"]).ToString());
                    frm.ShowDialog();
                    FillGrid();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        //刷新
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "刷新"))
            { return; }
            // Resets the dialog mode as well as reloading, so a later view opens in neutral mode.
            thisformCheckState = CheckState.shuaxin;
            FillGrid();
        }

        //查看
        private void toollook_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "查看"))
            { return; }
            if (gridShow.SelectedNodes[0] != null)
            {
                // Opens the same approval dialog in shuaxin mode instead of a stage mode.
                thisformCheckState = CheckState.shuaxin;

                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!(Drow["nProgId"] == System.DBNull.Value))
                {
                    FrmLicApprove frm = new FrmLicApprove(System.Convert.ToInt32(Drow["nProgId"]).ToString(), thisformCheckState, System.Convert.ToInt32(Drow["nid"]).ToString());
                    frm.ShowDialog();
                    FillGrid();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }

        }

        private void toolproginfo_Click(object sender, EventArgs e)
        {
            //查看申请人和文件信息
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "项目信息"))
            { return; }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                // NewOrOld decides which project form to open: 0 opens FrmAddItem, 1 opens
                // FrmOldItem, and any other value opens nothing. When the first call does not
                // return 0 it is called a second time.
                if (BizComFunction.NewOrOld(Drow["nProgId"].ToString()) == 0)
                {
                    FrmAddItem frmNew = new FrmAddItem(Drow["nProgId"].ToString());
                    // SetUnSave is called before ShowDialog so the form opens for viewing only.
                    frmNew.SetUnSave();
                    frmNew.ShowDialog();

                }
                else if (BizComFunction.NewOrOld(Drow["nProgId"].ToString()) == 1)
                {
                    FrmOldItem frmOld = new FrmOldItem(Drow["nProgId"].ToString());
                    frmOld.SetUnSave();
                    frmOld.ShowDialog();

                }
                
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }




        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "打印"))
            { return; }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                WordTmplet wordTmp;
                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;

                // Printing needs at least one saved opinion; with no audit row it stops here.
                if (!this.CanNext(Drow["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无审批意见,不能打印!");
                    return;
                }
                else
                {
                    // An unfinished third stage only warns; printing still goes on.
                    if (!this.IsAllInfo(Drow["nid"].ToString()))
                    { MsgHelper.InfoMSG("审批尚未完毕,打印信息可能不全!"); }
                    // nLicType 1 selects the W08 form, and any other type selects W15; export and
                    // preview use the same rule.
                    if (System.Convert.ToInt32(Drow["nLicType"]) == 1)
                    {
                        wordTmp = new W08(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        // The template object is created before the question; answer 2 returns
                        // without printing, and any other answer prints.
                        if (MsgHelper.YNMSG("确定要打印【核发许可证审批表】吗?", 1) == 2) return;
                    }
                    else
                    {
                        wordTmp = new W15(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        if (MsgHelper.YNMSG("确定要打印【拆迁许可证延期审批_延期】吗?", 1) == 2) return;
                    }

                    wordTmp.print();
                }

            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolWord_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "导出"))
            { return; }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                WordTmplet wordTmp;
                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!this.CanNext(Drow["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无审批意见,不能导出!");
                    return;
                }
                else
                {
                    if (!this.IsAllInfo(Drow["nid"].ToString()))
                    { MsgHelper.InfoMSG("审批尚未完毕,导出信息可能不全!"); }

                    if (System.Convert.ToInt32(Drow["nLicType"]) == 1)
                    {
                        wordTmp = new W08(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        // The text passed names the exported file, and it differs by license type.
                        wordTmp.outfile("许可证审批表");
                    }
                    else
                    {
                        wordTmp = new W15(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        wordTmp.outfile("延期许可证审批表");
                    }
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }

        }

        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "预览"))
            { return; }
            if (this.gridShow.SelectedNodes[0] != null)
            {
                WordTmplet wordTmp;
                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Same gates as printing: no audit row blocks preview, and an unfinished third
                // stage only warns.
                if (!this.CanNext(Drow["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("尚无审批意见,不能预览!");
                    return;
                }
                else
                {
                    if (!this.IsAllInfo(Drow["nid"].ToString()))
                    { MsgHelper.InfoMSG("审批尚未完毕,预览信息可能不全!"); }
                    if (System.Convert.ToInt32(Drow["nLicType"]) == 1)
                    {
                        wordTmp = new W08(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        // Unlike printing, preview runs only on answer 1, so any other answer
                        // skips it.
                        if (MsgHelper.YNMSG("确定要预览【核发许可证审批表】吗?", 1) == 1)
                        { wordTmp.Preview(); }
                    }
                    else
                    {
                        wordTmp = new W15(Drow["nProgId"].ToString(), Drow["nid"].ToString());
                        if (MsgHelper.YNMSG("确定要预览【拆迁许可证延期审批_延期】吗?", 1) == 1)
                        { wordTmp.Preview(); }
                    }

                   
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
            // Confirmation is stricter than print: the third-stage signer must be present.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShenPi", "确认"))
            { return; }
            string sqlProg = string.Empty;
            string sqlFile = string.Empty;
            if (this.gridShow.SelectedNodes[0] != null)
            {
                DataRow Drow = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!this.IsAllInfo(Drow["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("审批尚未完成,不能流转下步!");
                    return;
                }
                else
                {
                    // nLicType 1 moves both the program and the file list to state 5, and any
                    // other type moves both to state 12. The two rows are always given the same
                    // state.
                    if (System.Convert.ToInt32(Drow["nLicType"]) == 1)
                    {
                        sqlProg = @"update Biz_Program set nLicStateId = 5 where nProgramId = " + Drow["nProgId"];

                        sqlFile = @"update Biz_LicFileListMain set nLicStateId = 5 where nid = " + Drow["nid"];
                    }
                    else
                    {
                        sqlProg = @"update Biz_Program set nLicStateId = 12 where nProgramId = " + Drow["nProgId"];

                        sqlFile = @"update Biz_LicFileListMain set nLicStateId = 12 where nid = " + Drow["nid"];
                    }
                    IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SqlConnectObject, CommonVariable.ConnectionString);
                    // Both updates are sent in one ExcuteCommands call, and its single bool
                    // decides which message is shown.
                    bool bl = dbo.ExcuteCommands(new string[] { sqlProg, sqlFile });
                    dbo.Dispose();

                    if (bl)
                    {
                        // After refilling, the confirmed row leaves the grid, because states 5 and
                        // 12 are outside the 3, 10, 4, 11 filter in FillGrid.
                        FillGrid();
                        MsgHelper.InfoMSG("审批已完成!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("确认审批完成失败,请刷新后重试!");
                    }
                }

            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }




        }
    }
}
