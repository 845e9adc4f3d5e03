/*
 * A WinForms screen lists receipt headers whose program has bVoid = 1, whose header is not checked
 * and whose licence state is still empty. Each toolbar action first asks FrmRightManager whether
 * the current user holds that action's right, then works on the first selected grid row. New and
 * edit open FrmJieShou, and the grid is refilled after some dialogs close. Export, preview, print
 * and confirm run only when CanWordOut finds detail rows for the header. Confirm writes a licence
 * state into both tables, which drops the row from the next FillGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.Common.RightManage;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common;
using Business.TempletOperate;
using Business.SystemManagement;
using Business.Licenece.JieShou;
using System.Data.OleDb;

namespace Business.Licenece
{
    [FunctionModule("许可证收件", "FrmShoujian", "新建|修改|刷新|项目信息|导出|预览|打印|确认")] 
    public class FrmShoujian : Form
    {
        /// <summary>
        /// Built in code by BuildGrid rather than by InitializeComponent, so it is null until the
        /// Load handler runs.
        /// </summary>
        private Grid gridShow;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolnew;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolPreview;
        private System.Windows.Forms.ToolStripButton toolWord;
        private System.Windows.Forms.ToolStripButton toolOk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripButton toolproginfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Designer container; it stays null here, so Dispose only releases it if something assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmShoujian()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the grid inside pnlMain and defines three columns whose order must match the
        /// field list FillGrid passes to GridOperate.FillGrid.
        /// </summary>
        private void BuildGrid()
        {
            gridShow = new Grid();
            this.pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;
            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;
            // Double-click is the only editing path that refills the grid after the dialog closes.
            gridShow.View.DoubleClick += new EventHandler(gridShow_View_DoubleClick);

            // Headers, widths, data types and alignments are parallel arrays; all four must keep
            // the same length and order.
            string[] gridheaders = { "已收件项未踏勘", "收件日期", "收件人" };
            int[] gridwidths = { 400, 100, 100 };
            ControlDataType[] gridDataTypes = { 
                        ControlDataType.Char, 
                        ControlDataType.Datetime, 
                        ControlDataType.Char};
                //左对齐属性设置
            BindedControlType[] horizonStringAlignment = {
                                    BindedControlType.LEFT, 
                                    BindedControlType.LEFT, 
                                    BindedControlType.LEFT};
            GridOperate.SetColumsShow(ref this.gridShow, gridheaders, gridwidths, gridDataTypes, horizonStringAlignment);
            // Only column 0, the file name, gets explicit Near alignment.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] {0 }, new System.Drawing.StringAlignment[] { System.Drawing.StringAlignment.Near }); 
           
        }

        /// <summary>
        /// Loads pending receipts: a header row qualifies when its program has bVoid = 1, bChecked
        /// is not 1 and nLicStateId is still NULL.
        /// </summary>
        private void FillGrid()
        {
            string strSQL = "SELECT b.* FROM Biz_Program a, Biz_LicFileListMain b WHERE a.nProgramId = b.nProgId AND a.bVoid = 1 AND b.bChecked <>1  AND b.nLicStateId IS NULL";
            IDbOperator pro = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.WindowSingle, CommonVariable.ConnectionString);
            DataSet ds = pro.Read(strSQL);
            // The operator is disposed right after the read; the returned DataSet is used after
            // that.
            pro.Dispose();
            // With no result table the grid is left as it was, not cleared.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Only three fields are shown, but the handlers cast each node's Tag to a DataRow
                // and read nProgId, nid and nLicType from it.
                GridOperate.FillGrid(ref gridShow, new string[] { "sFileName", "dDate", "sFilelistMan" }, dt);
            }
        }


        /// <summary>
        /// Decides whether the header identified by mainid has detail rows in Biz_LicFileList, and
        /// gates export, preview, print and confirm.
        /// </summary>
        private bool CanWordOut(string mainid)
        {
            string strSQL = string.Empty;
            long id;
            // Parsing to long first means only a number is concatenated into the query; text that
            // fails to parse, such as "" from an empty cell, returns false at once.
            if (!long.TryParse(mainid, out id))
            {
                return false;
            }
            strSQL = "select nId from Biz_LicFileList where nMainId = " + id.ToString();
            IDbOperator pro = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.WindowSingle, CommonVariable.ConnectionString);
            string ret = pro.QueryScalar(strSQL);
            pro.Dispose();
            // An empty scalar is taken to mean no detail row exists, so the receipt counts as
            // incomplete.
            if (ret == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// The grid has to be built before FillGrid writes rows into it.
        /// </summary>
        private void FrmShoujian_Load(object sender, EventArgs e)
        {
            // The property is static, so this turns off the cross-thread check for every control
            // in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            BuildGrid();
            FillGrid();
        }

        /// <summary>
        /// Mirrors toolModify_Click, but it also refreshes the grid after the dialog closes.
        /// </summary>
        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridShow.SelectedNodes[0] != null)
            {
                if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "修改"))
                {
                    return;
                }
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                // Rows without a program id cannot be opened, and nothing is shown for them.
                if (dr["nProgId"] != DBNull.Value)
                {
                    FrmJieShou frm = new FrmJieShou();
                    frm.OutSideSet(dr["nProgId"].ToString(), dr["nid"].ToString());
                    frm.ShowDialog();
                    FillGrid();
                }
            }
        }

        /// <summary>
        /// Opens FrmJieShou without OutSideSet, so the dialog starts with no program or header id.
        /// </summary>
        private void toolnew_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "新建"))
            {
                return;
            }
            FrmJieShou frm = new FrmJieShou();
            frm.ShowDialog();
            // Runs after the modal dialog closes, so a receipt saved there appears in the list.
            FillGrid(); 
        }

        /// <summary>
        /// The rights check comes after the selection test, so with no selection the user sees the
        /// prompt before any rights check.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (gridShow.SelectedNodes[0] != null)
            {
                if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "修改"))
                {
                    return;
                }
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (dr["nProgId"] != DBNull.Value)
                {
                    FrmJieShou frm = new FrmJieShou();
                    frm.OutSideSet(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // The grid is not refilled here, so edits show only after Refresh.
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "刷新"))
            {
                return;
            }
            FillGrid();
        }

        /// <summary>
        /// Order of steps: rights check, selection, completeness check, then confirmation before
        /// the document is printed.
        /// </summary>
        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "打印"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (CanWordOut(dr["nid"].ToString()))
                {
                    // The template is built from the program id and the header id of the selected
                    // row.
                    WordTmplet wt = new W01(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // A return value of 2 from the yes/no box cancels printing.
                    if (MsgHelper.YNMSG("确定要打印【收件清单】吗?",1) == 2)
                    {
                        return;
                    }
                    wt.print();
                }
                else
                {
                    MsgHelper.InfoMSG("收件信息不全,尚不能打印!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Export needs no confirmation; outfile gets the receipt-list title as its argument.
        /// </summary>
        private void toolWord_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "导出"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (CanWordOut(dr["nid"].ToString()))
                {
                    WordTmplet wt = new W01(dr["nProgId"].ToString(), dr["nid"].ToString());
                    wt.outfile("收件清单");
                }
                else
                {
                    MsgHelper.InfoMSG("收件信息不全,尚不能导出!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "预览"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (CanWordOut(dr["nid"].ToString()))
                {
                    WordTmplet wt = new W01(dr["nProgId"].ToString(), dr["nid"].ToString());
                    // Preview runs only when the dialog returns 1; any other answer skips it
                    // silently.
                    if (MsgHelper.YNMSG("确定要预览【收件清单】吗?", 1) == 1)
                    {
                        wt.Preview();
                    }
                }
                else
                {
                    MsgHelper.InfoMSG("收件信息不全,尚不能预览!");
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }
        /// <summary>
        /// Confirms a complete receipt by writing a licence state into both the program row and the
        /// header row.
        /// </summary>
        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "确认"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (!CanWordOut(dr["nid"].ToString()))
                {
                    MsgHelper.InfoMSG("收件信息不全,请先补充!");
                    return;
                }
                else
                {
                    long progId;
                    long mainId;
                    // Both ids must parse as long before they are concatenated into SQL; a stale
                    // or empty row asks the user to refresh.
                    if (!long.TryParse(dr["nProgId"].ToString(), out progId) || !long.TryParse(dr["nid"].ToString(), out mainId))
                    {
                        MsgHelper.InfoMSG("确认失败,刷新后重试!");
                        return;
                    }
                    IDbOperator pro = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.WindowSingle, CommonVariable.ConnectionString);
                    string pro_sql = string.Empty;
                    string sql = string.Empty;
                    // nLicType 1 maps to state 0 and any other type to state 8; for example,
                    // nLicType 2 writes 8 to both tables.
                    if (System.Convert.ToInt32(dr["nLicType"])==1)
                    {
                        pro_sql = "update Biz_Program set nLicStateId = " + 0.ToString() + " where nProgramId = " + progId.ToString();
                        sql = "update Biz_LicFileListMain set nLicStateId = " + 0.ToString() + " where nid = " + mainId.ToString();
                    }
                    else
                    {
                        pro_sql = "update Biz_Program set nLicStateId = " + 8.ToString() + " where nProgramId = " + progId.ToString();
                        sql = "update Biz_LicFileListMain set nLicStateId = " + 8.ToString() + " where nid = " + mainId.ToString();        
                    }
                    // Both updates go in one ExcuteCommands call. On success nLicStateId is no
                    // longer NULL, so the refilled grid no longer shows this receipt.
                    if(pro.ExcuteCommands(new string[]{pro_sql,sql}))
                    {
                        // The operator is disposed in both branches before any message box
                        // appears.
                        pro.Dispose();
                        FillGrid();
                        MsgHelper.InfoMSG("此次收件已经完成,!");
                    }
                    else
                    {
                        pro.Dispose();
                        MsgHelper.InfoMSG("确认失败,刷新后重试!");
                    }
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Opens the project dialog that matches NewOrOld: 0 opens FrmAddItem and 1 opens
        /// FrmOldItem, both after SetUnSave; any other value opens nothing.
        /// </summary>
        private void toolproginfo_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmShoujian", "项目信息"))
            {
                return;
            }
            if (gridShow.SelectedNodes[0] != null)
            {
                DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
                if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
                {
                    FrmAddItem frm = new FrmAddItem(dr["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 1)
                {
                    FrmOldItem frm = new FrmOldItem(dr["nProgId"].ToString());
                    frm.SetUnSave();
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgHelper.InfoMSG("请选择一个项目!");
            }
        }

        /// <summary>
        /// Releases the designer container, if any, before the base form disposes its controls.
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
        /// Designer layout. pnlMain is added before the toolbar, so the toolbar docks first and the
        /// panel fills the space below it. Each button is wired to its click handler here, and the
        /// Load event is wired to FrmShoujian_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolnew = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolnew,
            this.toolModify,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolproginfo,
            this.toolStripSeparator3,
            this.toolWord,
            this.toolPreview,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(542, 36);
            this.toolBar.TabIndex = 9;
            // 
            // toolnew
            // 
            this.toolnew.Image = global::Business.Properties.Resources.DocumentHS;
            this.toolnew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolnew.Name = "toolnew";
            this.toolnew.Size = new System.Drawing.Size(35, 33);
            this.toolnew.Text = "新建";
            this.toolnew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolnew.ToolTipText = "新建收件";
            this.toolnew.Click += new System.EventHandler(this.toolnew_Click);
            // 
            // toolModify
            // 
            this.toolModify.Image = global::Business.Properties.Resources.EditInformationHS;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(35, 33);
            this.toolModify.Text = "修改";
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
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
            this.pnlMain.Size = new System.Drawing.Size(542, 339);
            this.pnlMain.TabIndex = 10;
            // 
            // FrmShoujian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 375);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmShoujian";
            this.Text = "许可证收件";
            this.Load += new System.EventHandler(this.FrmShoujian_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
