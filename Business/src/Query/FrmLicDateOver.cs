/*
 * Shows, in a read-only grid, each project whose newest license expires within 45 days of the
 * current business date or has already expired, skipping projects in the archived state. Loading
 * the form builds the five-column grid and then fills it. The refresh button refills the grid, and
 * the export and print buttons hand the same grid to a grid-to-Excel helper. Each grid row keeps
 * its source DataRow in Tag. The double-click handler reads that row to open the project in an
 * edit dialog, and refills the grid when that dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brinolor.DbLink;
using System.Data;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Common;
using Brinolor.Common;

namespace Business.Query
{
	/// <summary>
	/// 许可证到期提醒。
	/// </summary>
	public class FrmLicDateOver : System.Windows.Forms.Form
    {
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
        #region 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolExcel = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 40);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(550, 331);
            this.pnlGrid.TabIndex = 32;
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolRefresh,
            this.toolExcel,
            this.toolPrint});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(550, 40);
            this.toolBar.TabIndex = 31;
            this.toolBar.Text = "toolStrip1";
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(33, 37);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.ToolTipText = "查询";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolExcel
            // 
            this.toolExcel.Image = global::Business.Properties.Resources.Excel;
            this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new System.Drawing.Size(33, 37);
            this.toolExcel.Text = "导出";
            this.toolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.Image = global::Business.Properties.Resources.PrintHS;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(33, 37);
            this.toolPrint.Text = "打印";
            this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // FrmLicDateOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 371);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmLicDateOver";
            this.Text = "许可证到期提醒";
            this.Load += new System.EventHandler(this.FrmLicDateOver_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolExcel;
        private System.Windows.Forms.ToolStripButton toolPrint;
        /// <summary>
        /// Created in BuildGrid rather than in InitializeComponent, so it stays null until the
        /// form's Load handler has run.
        /// </summary>
        private Grid gridmain;
        private System.Windows.Forms.ToolStripButton toolRefresh;


		public FrmLicDateOver()
		{
            // This is a static WinForms setting: it turns off cross-thread call checks for every
            // control in the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

        /// <summary>
        /// 生成表格
        /// </summary>
        private void BuildGrid()
        {
            // The grid is built in code and docked into pnlGrid, which the designer already sets
            // to fill the area below the tool bar.
            gridmain = new Grid();
            pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = DockStyle.Fill;
            gridmain.ShowColumnHeader = true;


            // Single whole-row selection fits the double-click handler, which reads only
            // SelectedNodes[0].
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            gridmain.View.MultiSelect = false;

            string[] columnsName;
            int[] columnsWidth;
            ControlDataType[] columnsDataType;
            BindedControlType[] columnsBindedControlType;
            bool[] columnsVisible;
            bool[] columnslock;


            // The five arrays run in parallel, so index i of each describes column i. FillGrid
            // writes these columns through Spans[0][0] to Spans[0][4] in the same order, so adding
            // or moving a column means changing every array and those indexes together.
            columnsName = new string[] { "项目名称", "年", "许可证号", "到期时间", "是否过期" };
            columnsWidth = new int[] { 400, 70, 70, 120, 70 };
            columnsDataType = new ControlDataType[] { ControlDataType.String, ControlDataType.String, ControlDataType.String, ControlDataType.String, ControlDataType.String };
            columnsBindedControlType = new BindedControlType[] { BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox };
            columnsVisible = new bool[] { true, true, true, true, true };
            // All five columns are locked; FillGrid colors each row through
            // ReadOnlyFieldFontColor.
            columnslock = new bool[] { true, true, true, true, true };

            GridOperate.SetColumsShow(ref gridmain,
                columnsName,
                columnsWidth,
                columnsDataType,
                columnsBindedControlType,
                columnsVisible,
                columnslock);
            // Attached once, since BuildGrid runs only from the Load handler.
            gridmain.View.DoubleClick += new EventHandler(gridmain_View_DoubleClick);
        }

        /// <summary>
        /// Opens the selected project for editing, with the editor chosen by
        /// BizComFunction.NewOrOld: 0 opens FrmAddItem, 1 opens FrmOldItem, and any other value
        /// opens nothing.
        /// </summary>
        void gridmain_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridmain.View.SelectedNodes[0] != null)
            {
                // Tag holds the DataRow that FillGrid stored, so nprogramid comes straight from
                // the expiry query's result.
                DataRow dr = (DataRow)gridmain.View.SelectedNodes[0].Tag;
                string nprogramId = dr["nprogramid"].ToString();
                if (BizComFunction.NewOrOld(nprogramId) == 0)
                {
                    Business.Licenece.JieShou.FrmAddItem addItem = new Business.Licenece.JieShou.FrmAddItem(nprogramId);
                    addItem.currentItemHandle = Business.Licenece.JieShou.FrmAddItem.ItemHandle.修改;
                    // Both branches open their dialog in modify mode and call SetUnSave before
                    // showing it. The grid is refilled only when the dialog returns OK, so a
                    // cancelled edit leaves the rows as they were.
                    addItem.SetUnSave();
                    if (addItem.ShowDialog() == DialogResult.OK) { FillGrid(); }
                }
                else if (BizComFunction.NewOrOld(nprogramId) == 1)
                {
                    Business.Licenece.JieShou.FrmOldItem oldItem = new Business.Licenece.JieShou.FrmOldItem(nprogramId);
                    oldItem.currentItemHandle = Business.Licenece.JieShou.FrmOldItem.ItemHandle.修改;
                    oldItem.SetUnSave();
                    if (oldItem.ShowDialog() == DialogResult.OK) { FillGrid(); }
                }
            }
        }

        /// <summary>
        /// 按条件导入数据
        /// </summary>
        private void FillGrid()
        {
            //清空现有
            gridmain.Clear();

            string sqlStr = string.Empty;
            // The inner query c keeps, for each project, the highest nLicenseId. Subquery d joins
            // back to that license and keeps it only if dbackoutend is earlier than the current
            // business date plus 45 days, so already-expired licenses are included too. disDate is
            // dbackoutend minus the current date as the database computes it: an expiry 10 days
            // away gives 10, and one 3 days past gives -3.
            sqlStr = @"SELECT a.nProgramId, a.sPragramName,d.dbackoutend, (d.dbackoutend - "+Brinolor.Common.PanConvert.DateCon.FormatDate2(BizVar.CurrentDateTime)
                + @") AS disDate   
                         FROM Biz_Program a,  (SELECT b.* FROM Biz_LicenseMain b,(SELECT e.nprogramid, MAX(e.nLicenseId) AS nlicenseid 
                                                                                                                   FROM Biz_LicenseMain e 
                                                                                                                   GROUP BY e.nProgramId) AS c 
                                                            WHERE b.nLicenseId = c.nLicenseId AND b.dbackoutend < " + Brinolor.Common.PanConvert.DateCon.FormatDate2(BizVar.CurrentDateTime.AddDays(45)) +@") AS d 
                         WHERE a.nProgramId = d.nProgramId ";

            // A null acceptance state passes this filter; only projects whose nAcptStateId equals
            // the archived enum value, cast to int, are dropped.
            sqlStr = sqlStr + "" + " AND ((a.nAcptStateId IS NULL) OR (a.nAcptStateId  <> " + Convert.ToInt32(EmumLicProcessState.办结已归档) + "))";

            // Ascending expiry puts the most overdue licenses first.
            sqlStr += " ORDER BY d.dbackoutend";

            // One connection serves the main read and the two per-row lookups below.
            IDbOperator dbBase = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Disposal, CommonVariable.ConnectionString);
            DataSet dsTemp = dbBase.Read(sqlStr);
            if (dsTemp.Tables.Count > 0 && dsTemp.Tables[0].Rows.Count > 0)
            {
                Node node = null;
                for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsTemp.Tables[0].Rows[i];
                    node = gridmain.NewNode();
                    // Storing the DataRow in Tag is what lets the double-click handler find the
                    // project id later.
                    node.Tag = dr;
                    try
                    {
                        // A negative disDate means the license has expired and the row turns red;
                        // zero or positive means it has not yet expired, giving green. A value
                        // that cannot convert, such as DBNull, falls to black in the catch.
                        if (Convert.ToInt32(dr["disDate"]) < 0)
                        {
                            node.ReadOnlyFieldFontColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            node.ReadOnlyFieldFontColor = System.Drawing.Color.Green;
                        }
                    }
                    catch
                    {
                        node.ReadOnlyFieldFontColor = System.Drawing.Color.Black;
                    }

                    try
                    {
                        // Each cell is filled in its own try block, so a failing column leaves
                        // only that cell empty and the row is still added.
                        node.Spans[0][0].Value = dr["sPragramname"].ToString();
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Year and license number come from Biz_LicenseMain rows with nlictype 1
                        // for the project. They are read one scalar at a time, separately from the
                        // license picked by the main query.
                        string sql = "select nlicenseyear from biz_licensemain where nlictype=1 and nprogramid = " + dr["nprogramid"].ToString();
                        node.Spans[0][1].Value = dbBase.QueryScalar(sql);

                        sql = "select nthisyearLicid from biz_licensemain where nlictype=1 and nprogramid = " + dr["nprogramid"].ToString();
                        node.Spans[0][2].Value = dbBase.QueryScalar(sql);
                    }
                    catch
                    {
                    }
                    try
                    {
                        node.Spans[0][3].Value = dr["dbackoutend"].ToString();
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Uses the same sign test as the color: negative gives 是, otherwise 未.
                        // When conversion fails, the row is black and this cell stays empty.
                        if (Convert.ToInt32(dr["disDate"]) < 0)
                        {
                            node.Spans[0][4].Value = "是";
                        }
                        else
                        {
                            node.Spans[0][4].Value = "未";
                        }
                    }
                    catch
                    {
                    }
                    gridmain.Nodes.Add(node);
                }
                dbBase.Dispose();
            }
        }

        private void FrmLicDateOver_Load(object sender, EventArgs e)
        {
            // BuildGrid must run first because FillGrid writes into gridmain, which BuildGrid
            // creates.
            BuildGrid();
            FillGrid();
        }

        /// <summary>
        /// Exports the grid as shown, with a title and a page header carrying the current business
        /// date. toolPrint_Click sets up the helper the same way and prints instead.
        /// </summary>
        private void toolExcel_Click(object sender, EventArgs e)
        {
            GridToExcel gridToExcel = new GridToExcel(gridmain);
            gridToExcel.TitleName = "许可证到期情况表";
            gridToExcel.PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString();
            gridToExcel.PageEnd = "示例单位";
            gridToExcel.ToExcel();
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            GridToExcel gridToExcel = new GridToExcel(gridmain);
            gridToExcel.TitleName = "许可证到期情况表";
            gridToExcel.PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString();
            gridToExcel.PageEnd = "示例单位";
            gridToExcel.Print();
        }

        /// <summary>
        /// Reruns the whole query after clearing the grid, so edits made elsewhere show up.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            FillGrid();
        }
	}
}
