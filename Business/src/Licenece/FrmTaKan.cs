/*
 * Shows licence file records that are waiting for a survey in a grid and lets the user act on the
 * selected record. On load, BuildGrid creates three columns and FillGrid fills them from
 * Biz_LicFileListMain joined to Biz_Program. Every toolbar handler first checks the current user's
 * right, keyed by the form name and a right name. It then reads the DataRow stored in the selected
 * grid node's Tag. After the upload dialog closes, or after a confirm succeeds, the grid is
 * reloaded so that records no longer pending drop out.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Enumerate;
using Brinolor.Common;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.DbLink;
using System.Windows.Forms;
using Business.Licenece.JieShou;
using Business.Licenece.TaKan;
using Business.ListForms;
using Business.SystemManagement;

namespace Business.Licenece
{
    /// <summary>
    /// The third argument joins the right names with '|'. The handlers pass button Text values or
    /// literals that must match these names exactly for IsHaveRight checks to line up.
    /// </summary>
    [FunctionModule("许可证踏勘",
    "FrmTaKan",
    "上传|刷新|项目信息|图片清单|确认")]
    public class FrmTaKan : Form
    {
        private ToolStrip toolBar;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolModify;
        private ToolStripButton toolPreview;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolOk;
        private Panel pnlMain;
        private ToolStripButton toolproginfo;
        private ToolStripSeparator toolStripSeparator3;
        private System.ComponentModel.IContainer components = null;

        public FrmTaKan()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolproginfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPreview = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripSeparator1,
            this.toolproginfo,
            this.toolStripSeparator3,
            this.toolPreview,
            this.toolStripSeparator2,
            this.toolOk});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(627, 36);
            this.toolBar.TabIndex = 10;
            this.toolBar.Text = "工具栏";
            // 
            // toolModify
            // 
            this.toolModify.Image = global::Business.Properties.Resources.Flow;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(35, 33);
            this.toolModify.Text = "上传";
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
            // toolPreview
            // 
            this.toolPreview.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.toolPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPreview.Name = "toolPreview";
            this.toolPreview.Size = new System.Drawing.Size(59, 33);
            this.toolPreview.Text = "图片清单";
            this.toolPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPreview.ToolTipText = "预览";
            this.toolPreview.Click += new System.EventHandler(this.toolPreview_Click);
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
            this.pnlMain.Size = new System.Drawing.Size(627, 355);
            this.pnlMain.TabIndex = 11;
            // 
            // FrmTaKan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 391);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmTaKan";
            this.Text = "许可证踏勘";
            this.Load += new System.EventHandler(this.FrmTaKan_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region 控件变量
        /// <summary>
        /// Created in code by BuildGrid rather than by the designer, so BuildGrid must run before
        /// FillGrid or any handler touches it.
        /// </summary>
        private Grid gridShow;
        #endregion
        #region 方法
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
            // Double-clicking a row follows the same path as the upload button.
            gridShow.View.DoubleClick += new EventHandler(gridShow_View_DoubleClick);
            string[] sDisplayFields = null;
            int[] iColsSize = null;
            GarveVik.WinFormCtl.Shared.ControlDataType[] dataTypes = null;
            BindedControlType[] ctlTypes = null;
            // These four arrays are matched by position: column 0 is 400 wide, holds strings and
            // uses a TextBox, and so on. FillGrid's source field list maps onto the same
            // positions, so adding a column means changing all five arrays together.
            sDisplayFields = new string[] { "已收件待踏勘项", "收件日期", "收件人" };
            iColsSize = new int[] { 400, 100, 100 };
            dataTypes = new GarveVik.WinFormCtl.Shared.ControlDataType[] { 
                GarveVik.WinFormCtl.Shared.ControlDataType.String, 
                GarveVik.WinFormCtl.Shared.ControlDataType.DateTime,                
                GarveVik.WinFormCtl.Shared.ControlDataType.String
            };
            ctlTypes = new BindedControlType[] {
                BindedControlType.TextBox,
                BindedControlType.TextBox,
                BindedControlType.TextBox
            };
            GridOperate.SetColumsShow(ref gridShow, sDisplayFields, iColsSize, dataTypes, ctlTypes);
            // Only column 0 gets an explicit alignment, set to Near.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] { 0 }, new System.Drawing.StringAlignment[] {
                System.Drawing.StringAlignment.Near});
        }

        private void FillGrid()
        {
            // Keeps only rows in either of the two pending-survey states whose bChecked is not 1.
            // Under SQL comparison rules a NULL bChecked also fails the test, so such rows are not
            // listed.
            string strSql = "SELECT b.* FROM  Biz_Program a, Biz_LicFileListMain b WHERE a.nProgramId = b.nProgId " +
                "AND b.bChecked <>1  AND (b.nLicStateId = " + ((int)LicenceState.待踏勘).ToString() +
                " OR b.nLicStateId =" + ((int)LicenceState.探矿证待踏勘).ToString() + ")";
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.OLE,
                CommonVariable.ConnectionString);
            System.Data.DataSet ds = dbOpr.Read(strSql);
            // The DataSet is disconnected from the operator, so it stays readable after the
            // operator is disposed.
            dbOpr.Dispose();
            // When the read returns no table, the grid keeps whatever rows it already showed.
            if (ds.Tables.Count > 0)
            {
                System.Data.DataTable dt = ds.Tables[0];
                GridOperate.FillGrid(ref gridShow, new string[] { "sFileName", "dDate", "sFilelistMan" }, dt);
            }
        }
        
        /// <summary>
        /// 检测是否已上传踏勘图片
        /// </summary>
        private bool CanNext(string mainid)
        {
            // Looks for any picture of type ExplorationPic attached to the given main record. The
            // code treats an empty scalar result as meaning no picture exists.
            string sql = string.Empty;
            sql = "select nPicId from  Biz_ProgramPic where nMainId = " + mainid + 
                " and nType = " + (int)PicType.ExplorationPic;
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.OLE,
                CommonVariable.ConnectionString);
            string ni = dbOpr.QueryScalar(sql);
            dbOpr.Dispose();
            if (ni == string.Empty)
            {
                return false;
            }
            else return true;
        }
        #endregion
        #region 事件
        private void FrmTaKan_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // The grid must exist before FillGrid writes rows into it.
            BuildGrid();
            FillGrid();
        }
        /// <summary>
        /// 双击进入“上传踏勘文件”
        /// </summary>
        private void gridShow_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridShow.SelectedNodes[0] != null)
            {
                // Uses the upload button's right, so double-click and the button are governed by
                // the same permission.
                if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", this.toolModify.Text))
                    return;
                System.Data.DataRow dr = (System.Data.DataRow)gridShow.SelectedNodes[0].Tag;
                if (dr["nProgId"] != System.DBNull.Value)
                {
                    // The default state is the ordinary pending one. It switches to the
                    // exploration variant only when nLicType is present and equals CdmSpecial.探矿权;
                    // a null nLicType keeps the default.
                    LicenceState state = LicenceState.待踏勘;
                    if (dr["nLicType"] != System.DBNull.Value)
                    {
                        if (Convert.ToInt32(dr["nLicType"]) == (int)CdmSpecial.探矿权)
                        {
                            state = LicenceState.探矿证待踏勘;
                        }
                    }
                    // Ids go through Convert.ToInt32 before ToString, so a value such as decimal
                    // 12.0 is passed as "12". The record's nid identifies which licence file list
                    // entry the dialog works on.
                    FrmCheckFile frm = new FrmCheckFile(Convert.ToInt32(dr["nProgId"]).ToString(), state,Convert.ToInt32(dr["nid"]).ToString());
                    frm.ShowDialog();
                    // ShowDialog blocks until the dialog closes, so the reload sees whatever that
                    // dialog saved.
                    FillGrid();
                }
            }
        }
        /// <summary>
        /// 进入“上传踏勘文件”
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", this.toolModify.Text))
                return;
            // Here the right is checked before the selection, so a user without the right gets no
            // prompt even when nothing is selected.
            if (gridShow.SelectedNodes[0] != null)
            {
                System.Data.DataRow dr = (System.Data.DataRow)gridShow.SelectedNodes[0].Tag;
                if (dr["nProgId"] != System.DBNull.Value)
                {
                    LicenceState state = LicenceState.待踏勘;
                    if (dr["nLicType"] != System.DBNull.Value)
                    {
                        if (Convert.ToInt32(dr["nLicType"]) == (int)CdmSpecial.探矿权)
                        {
                            state = LicenceState.探矿证待踏勘;
                        }
                    }
                    FrmCheckFile frm = new FrmCheckFile(Convert.ToInt32(dr["nProgId"]).ToString(), state, Convert.ToInt32(dr["nid"]).ToString());
                    frm.ShowDialog();
                    // Same reload as the double-click path, keeping the list in step with any
                    // state change made in the dialog.
                    FillGrid();
                }
            }
            else MsgHelper.InfoMSG("请选择一个项目!");
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", this.toolRefresh.Text))
                return;
            FillGrid();
        }
        /// <summary>
        /// 预览踏勘照片
        /// </summary>
        private void toolPreview_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", this.toolPreview.Text))
                return;
            if (gridShow.SelectedNodes[0] != null)
            {
                System.Data.DataRow dr = (System.Data.DataRow)gridShow.SelectedNodes[0].Tag;
                string strSql = "SELECT nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition FROM Biz_ProgramPic WHERE";
                // Limits pictures to the FileType.勘测验收 type, to this project, and to this licence
                // record through nMainId = nid. Pictures of the same project from other records
                // are therefore excluded.
                strSql += " ntype = " + ((int)FileType.勘测验收).ToString()+" AND nProgramId = " + dr["nProgId"].ToString();
                strSql += " and nMainId = " + dr["nid"].ToString();
                // The picture list form receives the finished query text and runs it itself.
                FrmExplorationPicList fpl = new FrmExplorationPicList(strSql);
                fpl.ShowDialog();
            }
            else MsgHelper.InfoMSG("请选择一个项目!");
        }

        /// <summary>
        /// 确认踏勘完成
        /// </summary>
        private void toolOk_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", this.toolOk.Text))
                return;
            if (gridShow.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择一个项目!");
                return;
            }
            System.Data.DataRow dr = (System.Data.DataRow)this.gridShow.SelectedNodes[0].Tag;
            string strSql = string.Empty;
            string strSql1 = string.Empty;
            // The && short-circuits, so a null nLicType never reaches Convert.ToInt32 and falls to
            // the ordinary branch.
            if (dr["nLicType"] != System.DBNull.Value && Convert.ToInt32(dr["nLicType"]) == (int)CdmSpecial.探矿权)
            {
                // Both the project row and the licence file row get the same surveyed state, so
                // the two tables agree after the confirm.
                strSql = "update Biz_Program set nLicStateId = " + ((int)LicenceState.探矿证已踏勘).ToString() 
                    + " where nProgramId = " + dr["nProgId"].ToString();
                strSql1 = "update Biz_LicFileListMain set nLicStateId = " + ((int)LicenceState.探矿证已踏勘).ToString()
                    + " where nid = " + dr["nid"].ToString();
            }
            else
            {
                strSql = "update Biz_Program set nLicStateId = " + ((int)LicenceState.已踏勘).ToString()
                    + " where nProgramId = " + dr["nProgId"].ToString();
                strSql1 = "update Biz_LicFileListMain set nLicStateId = " + ((int)LicenceState.已踏勘).ToString()
                    + " where nid = " + dr["nid"].ToString();
            }

            IDbOperator opr=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.OLE,CommonVariable.ConnectionString);
            // Both statements go to ExcuteCommands in one call, and its single bool decides which
            // message is shown.
            bool bSuccess = opr.ExcuteCommands(new string[] { strSql, strSql1 });
            opr.Dispose();
            if (bSuccess)
            {
                // The new surveyed states are outside FillGrid's filter, so the confirmed row
                // disappears on reload. On failure the grid is left untouched.
                FillGrid();
                MsgHelper.InfoMSG("踏勘已完成!");
            }
            else
            {
                MsgHelper.InfoMSG("确认踏勘完成失败,请刷新后重试!"); 
            }
        }

        /// <summary>
        /// 项目信息
        /// </summary>
        private void toolproginfo_Click(object sender, EventArgs e)
        {
            // Passes a literal because this button's Text differs from the right name registered
            // in the attribute.
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmTaKan", "项目信息"))
                return;
            if (gridShow.SelectedNodes[0] != null)
            {
                System.Data.DataRow dr = (System.Data.DataRow)gridShow.SelectedNodes[0].Tag;
                // NewOrOld may be called twice with the same id. A result of 0 opens FrmAddItem, 1
                // opens FrmOldItem, and any other value opens nothing. SetUnSave is applied before
                // the dialog is shown.
                if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
                {
                    FrmAddItem faItem = new FrmAddItem(dr["nProgId"].ToString());
                    faItem.SetUnSave();
                    faItem.ShowDialog();
                }
                else if (BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 1)
                {
                    FrmOldItem foItem = new FrmOldItem(dr["nProgId"].ToString());
                    foItem.SetUnSave();
                    foItem.ShowDialog();
                }
            }
            else MsgHelper.InfoMSG("请选择一个项目!");
        }
        #endregion
    }
}
