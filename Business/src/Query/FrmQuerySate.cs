/*
 * Shows projects in a grid with their licence and acceptance statuses, looked up in the project
 * table. On load the grid's three read-only text columns are built, then filled from a SQL query.
 * The query button opens a picker whose returned id is kept in wheresql and narrows later fills to
 * that project. Double-clicking a row opens one of two edit dialogs and refills the grid when the
 * dialog returns OK. Export and print pass the current grid to GridToExcel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Common;
using Brinolor.DbLink;
using Business.Licenece.JieShou;
using Common.DataStructure;

namespace Business.Query
{
   /// <summary>
   /// 项目状态查询
   /// </summary>
   public class FrmQuerySate : Form
   {
      private IContainer components = null;
      private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;

      private ToolStrip toolBar;
      private ToolStripButton toolExcel;
      private ToolStripButton toolPrint;
      private System.Windows.Forms.Panel pnlGrid;
      private ToolStripButton toolRefresh;

      /// <summary>
      /// Empty means the default listing; otherwise FillGrid appends this value verbatim after
      /// "nProgramId=" in its WHERE clause.
      /// </summary>
      private string wheresql = string.Empty;
      public FrmQuerySate()
      {
         //跨线程访问控件
         Control.CheckForIllegalCrossThreadCalls = false;
         InitializeComponent();
      }

      #region 事件处理
      /// <summary>
      /// 建立Grid
      /// </summary>
      private void BuildGrid()
      {
         // The grid is created here rather than in InitializeComponent, so BuildGrid must run
         // before FillGrid; the Load handler calls them in that order.
         this.gridmain = new Grid();
         this.pnlGrid.Controls.Add(this.gridmain);
         this.gridmain.Dock = DockStyle.Fill;
         this.gridmain.ShowColumnHeader = true;
         this.gridmain.View.FullRowSelect = true;
         this.gridmain.View.ClickEdit = true;
         this.gridmain.View.ShowFooter = false;
         this.gridmain.View.MultiSelect = false;

         // These parallel arrays need one entry per column, and their order must match the
         // Spans[0][0..2] cells that FillGrid writes.
         string[] columHeadName = new string[] { "项目名称","许可证业务状态","验收业务状态"};

         int[] columShowWidth = new int[] { 450,150,150};

         ControlDataType[] dataType = new ControlDataType[] { ControlDataType.String, ControlDataType.String, ControlDataType.String};

         BindedControlType[] ctlType = new BindedControlType[] { BindedControlType.None, BindedControlType.None, BindedControlType.None};

         bool[] columnAsReadOnly = new bool[] {true,true,true };

         bool[] columnVisibled = new bool[] { true,true, true};

         GridOperate.SetColumsShow(ref gridmain, columHeadName, columShowWidth,
            dataType, ctlType, columnAsReadOnly, columnVisibled);

         //事件绑定
         gridmain.View.DoubleClick += new EventHandler(gridmain_View_DoubleClick);
      }

      /// <summary>
      /// 负责Grid 填充
      /// </summary>
      private void FillGrid()
      {
         // Each state id is used directly as a zero-based index into these arrays; for example,
         // nLicStateId 3 shows 已受理 and nAcptStateId 6 shows 已核发合格证.
         string[] strstate = new string[] { "已收件", "已摇号", "已踏勘", "已受理", "正在审核中","审批通过","审批未通过","许可证已核发",
            "已收件(延期)","已踏勘(延期)","已受理(延期)","正在审核中(延期)","审核通过(延期)","审核未通过(延期)","延期许可证已核发"};

         string[] strstate2 = new string[] { "已受理", "已踏勘", "正在审核中", "审核未通过", "审核通过", "拆除证明书已核发", "已核发合格证" };
         this.gridmain.Clear();
        
         string strsql = string.Empty;
         Biz_Program dtbpro = new Biz_Program();
         // The default query joins two sets. The first is projects with acceptance state 6 that
         // have an AcceptLic record whose dSubDate falls between the current year followed by 0101
         // and by 1231. The second is every project whose acceptance state is null or not 6.
         // Projects with state 6 from other years are left out.
         if (wheresql==string.Empty)
         {
            strsql = "(select b.* from" +
   " Biz_AcceptLic a,Biz_Program b where " +
   " a.dSubDate >= " + BizVar.CurrentDateTime.Year.ToString() + "0101" +
   " and   a.dSubDate <=" + BizVar.CurrentDateTime.Year.ToString() + "1231" +
   " and a.nProgramID = b.nProgramId and b.nAcptStateId  = " + 6.ToString() +
   ") union (select c.* from Biz_Program c " +
   "where (c.nAcptStateId  is null) or (c.nAcptStateId  <> " + 6.ToString() + "))";
         }
         else
         {
            strsql = "select * from " + dtbpro._Biz_Program.TableName
                     + " where " + dtbpro._Biz_Program.nProgramIdColumn.ColumnName + "="
                     + wheresql;
         }
         // A new connection is made for each fill and disposed once the rows are read.
         IDbOperator access = DbProvider.GetInstance(CommonVariable.DataBaseType,
          DataActionMode.Connected, CommonVariable.ConnectionString);

         dtbpro = (Biz_Program)access.Read(dtbpro.GetType(), dtbpro._Biz_Program.TableName, strsql);
         access.Dispose();

         if (dtbpro._Biz_Program.Rows.Count>0)
         {
            Node n = null;
            for(int i = 0; i < dtbpro._Biz_Program.Rows.Count; i++ )
            {
               n = gridmain.NewNode();
               Biz_Program.Biz_ProgramRow dr = (Biz_Program.Biz_ProgramRow)dtbpro._Biz_Program.Rows[i];
               // Each cell has its own try, so a null field or an id outside its array leaves only
               // that cell blank.
               try { n.Spans[0][0].Value = dr.sPragramName; }
               catch { }
               try { n.Spans[0][1].Value = strstate[int.Parse(dr.nLicStateId.ToString())]; }
               catch { }
               try { n.Spans[0][2].Value = strstate2[int.Parse(dr.nAcptStateId.ToString())]; }
               catch { }
               
               // The typed row is kept in Tag so the double-click handler can read nProgramid back
               // from it.
               n.Tag = dr;
               gridmain.Nodes.Add(n);
            }
         }        
      }

      /// <summary>
      /// 窗体载入
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void FrmQuerySate_Load(object sender, EventArgs e)
      {         
         BuildGrid();
         FillGrid();
      }

      #endregion

      private void toolRefresh_Click(object sender, EventArgs e)
      {
         FrmItemQ f = new FrmItemQ();
         f.ShowDialog();
         // The picker's returned value replaces any earlier filter; an empty string brings back
         // the default listing.
         this.wheresql = f.Nprogid;
         FillGrid();
      }

      private void toolExcel_Click(object sender, EventArgs e)
      {
         // Export and print use the same title, header and footer and differ only in the final
         // call.
         GridToExcel g = new GridToExcel(this.gridmain);
         g.TitleName = "项目状态清单";
         g.PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString();
         g.PageEnd = "示例单位";
         g.ToExcel();
      }

      private void toolPrint_Click(object sender, EventArgs e)
      {
         GridToExcel g = new GridToExcel(this.gridmain);
         g.TitleName = "项目状态清单";
         g.PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString();
         g.PageEnd = "示例单位";
         g.Print();
      }

      private void gridmain_View_DoubleClick(object sender, EventArgs e)
      {
         // MultiSelect is off, so only the first selected node is used.
         if (gridmain.View.SelectedNodes[0] != null)
         {
            string nuprog = ((DataRow)(gridmain.View.SelectedNodes[0].Tag))["nProgramid"].ToString();
            // A result of 0 opens FrmAddItem and 1 opens FrmOldItem, both in modify mode; any
            // other value opens nothing.
            if (BizComFunction.NewOrOld(nuprog)==0)
            {
               FrmAddItem f = new FrmAddItem(nuprog);
               f.currentItemHandle = FrmAddItem.ItemHandle.修改;
               f.SetUnSave();
               if (f.ShowDialog()==DialogResult.OK)
               {
                  FillGrid();
               }
            }
            else if (BizComFunction.NewOrOld(nuprog) == 1)
            {
               FrmOldItem f = new FrmOldItem(nuprog);
               f.currentItemHandle = FrmOldItem.ItemHandle.修改;
               f.SetUnSave();
               if (f.ShowDialog() == DialogResult.OK)
               {
                  FillGrid();
               }
            }

         }    
      }

      #region  Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components stays null unless designer components are added to it, hence the check.
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Lays out a 40-pixel toolbar above a fill-docked panel and wires the three buttons and the
      /// Load handler; the grid itself is added to the panel later by BuildGrid.
      /// </summary>
      private void InitializeComponent()
      {
         this.toolBar = new System.Windows.Forms.ToolStrip();
         this.toolRefresh = new System.Windows.Forms.ToolStripButton();
         this.toolExcel = new System.Windows.Forms.ToolStripButton();
         this.toolPrint = new System.Windows.Forms.ToolStripButton();
         this.pnlGrid = new System.Windows.Forms.Panel();
         this.toolBar.SuspendLayout();
         this.SuspendLayout();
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
         this.toolBar.Size = new System.Drawing.Size(609, 40);
         this.toolBar.TabIndex = 29;
         this.toolBar.Text = "toolStrip1";
         // 
         // toolRefresh
         // 
         this.toolRefresh.Image = global::Business.Properties.Resources.PrintPreviewHS;
         this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolRefresh.Name = "toolRefresh";
         this.toolRefresh.Size = new System.Drawing.Size(35, 37);
         this.toolRefresh.Text = "查询";
         this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolRefresh.ToolTipText = "查询";
         this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
         // 
         // toolExcel
         // 
         this.toolExcel.Image = global::Business.Properties.Resources.Excel;
         this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolExcel.Name = "toolExcel";
         this.toolExcel.Size = new System.Drawing.Size(35, 37);
         this.toolExcel.Text = "导出";
         this.toolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
         // 
         // toolPrint
         // 
         this.toolPrint.Image = global::Business.Properties.Resources.PrintHS;
         this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolPrint.Name = "toolPrint";
         this.toolPrint.Size = new System.Drawing.Size(35, 37);
         this.toolPrint.Text = "打印";
         this.toolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
         // 
         // pnlGrid
         // 
         this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlGrid.Location = new System.Drawing.Point(0, 40);
         this.pnlGrid.Name = "pnlGrid";
         this.pnlGrid.Size = new System.Drawing.Size(609, 371);
         this.pnlGrid.TabIndex = 30;
         // 
         // FrmQuerySate
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(609, 411);
         this.Controls.Add(this.pnlGrid);
         this.Controls.Add(this.toolBar);
         this.Name = "FrmQuerySate";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "项目状态查询";
         this.Load += new System.EventHandler(this.FrmQuerySate_Load);
         this.toolBar.ResumeLayout(false);
         this.toolBar.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion
   }
}
