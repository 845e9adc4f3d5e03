/*
 * Shows the change records stored for one person and lets a user tick and delete them. The
 * constructor argument picks which table is read, Biz_BaniPersonChanges or
 * Biz_EvaluatePersonChanges, and nPersonId, set before showing, picks the rows; sPersonName, if
 * set, is added to the title. On Load, InitGrid builds a four-column grid whose first column is a
 * check box, and FillGrid loads the rows and unticks every box. The toolbar ticks or unticks all
 * rows. Delete, after a rights check and a confirmation, removes the ticked rows from the same
 * table and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources ;
using System.Xml.XPath ;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Brinolor.Common.RightManage ;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Business.SystemManagement;
using Business;
using Common.DataStructure;
namespace Business.ListForms
{
    /// <summary>
    /// 人员变更记录查看
    /// </summary>
    [FunctionModuleAttribute("人员变更记录", "FrmPersonChangeRecordList", "删除")]
    public class FrmPersonChangeRecordList : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tSbtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolSelectAll;
        private System.Windows.Forms.ToolStripButton toolCancelAll;
        /// <summary>
        /// Created in InitGrid, not InitializeComponent, so it stays null until Load runs; every
        /// toolbar handler relies on Load having happened.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;

        /// <summary>
        /// 1:巴尼人员变更记录
        /// 2:评标人员变更记录
        /// </summary>
        private int TableType = 0;

        /// <summary>
        /// Person id as text. FillGrid parses it to a number, and a value that does not parse
        /// becomes 0.
        /// </summary>
        private string personId = string.Empty;
        public string nPersonId
        {
            set { personId = value; }
            get { return personId; }
        }

        private string personName = string.Empty;
        public string sPersonName
        {
            set { personName = value; }
            get { return personName; }
        }

        /// <summary>
        /// With any tabletype other than 1 or 2, FillGrid reads nothing and the grid stays empty.
        /// </summary>
        public FrmPersonChangeRecordList(int tabletype)
        {
            InitializeComponent();
            TableType = tabletype;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tSbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolCancelAll = new System.Windows.Forms.ToolStripButton();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(0, 31);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(549, 253);
            this.pnlGrid.TabIndex = 0;
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelectAll,
            this.toolCancelAll,
            this.toolStripSeparator1,
            this.tSbtnDelete});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(549, 34);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "toolStrip1";
            // 
            // tSbtnDelete
            // 
            this.tSbtnDelete.Image = global::Business.Properties.Resources.Delete;
            this.tSbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSbtnDelete.Name = "tSbtnDelete";
            this.tSbtnDelete.Size = new System.Drawing.Size(33, 31);
            this.tSbtnDelete.Text = "删除";
            this.tSbtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSbtnDelete.ToolTipText = "删除";
            this.tSbtnDelete.Click += new System.EventHandler(this.tSbtnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 34);
            // 
            // toolSelectAll
            // 
            this.toolSelectAll.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelectAll.Name = "toolSelectAll";
            this.toolSelectAll.Size = new System.Drawing.Size(33, 31);
            this.toolSelectAll.Text = "全选";
            this.toolSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSelectAll.Click += new System.EventHandler(this.toolSelectAll_Click);
            // 
            // toolCancelAll
            // 
            this.toolCancelAll.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolCancelAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCancelAll.Name = "toolCancelAll";
            this.toolCancelAll.Size = new System.Drawing.Size(33, 31);
            this.toolCancelAll.Text = "全消";
            this.toolCancelAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCancelAll.Click += new System.EventHandler(this.toolCancelAll_Click);
            // 
            // FrmPersonChangeRecordList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 284);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmPersonChangeRecordList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人员变更记录";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmPersonChangeRecordList_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// 初始化网格
        /// </summary>
        private void InitGrid()
        {
            gridmain = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = DockStyle.Fill;
            gridmain.ShowColumnHeader = true;
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            // Only one row can be selected, so actions on many rows go through the check-box
            // column instead.
            gridmain.View.MultiSelect = false;
            string[] colsNameCaption;
            int[] colssWidth;
            ControlDataType[] colDataType;
            BindedControlType[] colControl;
            bool[] colIsView, colIsColSel;

            // These arrays are parallel, one entry per column: a check box, then record time,
            // change type and change description.
            colsNameCaption = new string[] { "选择", "记录时间", "变更类型", "变更描述" };
            colssWidth = new int[] { 50, 100, 100, 350 };
            colDataType = new ControlDataType[] { ControlDataType.Boolean, ControlDataType.Date, ControlDataType.String, ControlDataType.String };
            colControl = new BindedControlType[] { BindedControlType.CheckBox, BindedControlType.Label, BindedControlType.Label, BindedControlType.TextBox };
            colIsView = new bool[] { false, true, true, true };
            colIsColSel = new bool[] { true, true, true, true };
            GridOperate.SetColumsShow(ref gridmain, colsNameCaption,
                colssWidth, colDataType, colControl, colIsView, colIsColSel);
        }


        /// <summary>
        /// 填充网格数据
        /// </summary>
        private void FillGrid()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.ReadWithoutTran, CommonVariable.ConnectionString);

            long personIdValue;
            // A failed parse leaves personIdValue at 0, so the query matches rows whose person id
            // is 0.
            long.TryParse(this.nPersonId, out personIdValue);

            // The two branches differ only in the typed table. Both filter on the person id and
            // show the same three columns.
            if (TableType == 1)
            {
                Biz_BaniPersonChanges.Biz_BaniPersonChangesDataTable dtBani = new Biz_BaniPersonChanges.Biz_BaniPersonChangesDataTable();
                // Table and column names come from the typed table, so the text follows its
                // schema. With personIdValue 42, the text ends in " = 42".
                string sqlstr = "SELECT * FROM " + dtBani.TableName;
                sqlstr += " WHERE " + dtBani.nPersonIdColumn.ColumnName;
                sqlstr += " = " + personIdValue;
                dtBani = ((Biz_BaniPersonChanges)dbOperator.Read(typeof(Biz_BaniPersonChanges),
                    dtBani.TableName, sqlstr))._Biz_BaniPersonChanges;

                // The empty first entry stands for the check-box column, which has no data field;
                // the other three line up with the captions in InitGrid.
                string[] colsName = new string[] {string.Empty, 
                    dtBani.nSaveDateColumn.ColumnName,
                    dtBani.sChangeTypeColumn.ColumnName,
                    dtBani.sChangeDescColumn.ColumnName};

                GridOperate.FillGrid(ref gridmain, colsName, dtBani);
            }

            if (TableType == 2)
            {
                Biz_EvaluatePersonChanges.Biz_EvaluatePersonChangesDataTable dtEvaluate = new Biz_EvaluatePersonChanges.Biz_EvaluatePersonChangesDataTable();

                string sqlstr = "SELECT * FROM " + dtEvaluate.TableName;
                sqlstr += " WHERE " + dtEvaluate.nPersonIdColumn.ColumnName;
                sqlstr += " = " + personIdValue;
                dtEvaluate = ((Biz_EvaluatePersonChanges)dbOperator.Read(typeof(Biz_EvaluatePersonChanges),
                    dtEvaluate.TableName, sqlstr))._Biz_EvaluatePersonChanges;

                string[] colsName = new string[] {string.Empty, 
                    dtEvaluate.nSaveDateColumn.ColumnName,
                    dtEvaluate.sChangeTypeColumn.ColumnName,
                    dtEvaluate.sChangeDescColumn.ColumnName};

                GridOperate.FillGrid(ref gridmain, colsName, dtEvaluate);
            }


            // Every box starts unticked, because tSbtnDelete_Click casts this value to bool on
            // each row.
            for (int i = 0; i < gridmain.View.Nodes.Count; i++)
            {
                gridmain.View.Nodes[i].Spans[0][0].Value = false;
            }

            dbOperator.Dispose();
        }

        private void FrmPersonChangeRecordList_Load(object sender, EventArgs e)
        {
            // This static property turns off the WinForms check on control access from other
            // threads for the whole process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            // init grid
            InitGrid();
            FillGrid();

            pnlGrid.Controls.Add(gridmain);

            if (!string.IsNullOrEmpty(this.sPersonName))
            {
                // The title becomes the form caption followed by the person name in parentheses.
                this.Text = this.Text + "(" + this.sPersonName + ")";
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks column 0 of each row; nothing reaches the database until delete runs.
            foreach (Node nodeTmp in gridmain.NodesAll)
            {
                nodeTmp.Spans[0][0].Value = true;
            }
        }

        /// <summary>
        /// 全消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolCancelAll_Click(object sender, EventArgs e)
        {
            foreach (Node nodeTmp in gridmain.NodesAll)
            {
                nodeTmp.Spans[0][0].Value = false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSbtnDelete_Click(object sender, EventArgs e)
        {
            // detect right
            if (!FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,
                "FrmPersonChangeRecordList", "删除"))
            {
                // Without the 删除 right on this form, the click does nothing and shows no message.
                return;
            }

            // The first pass only counts ticked rows, so an empty choice is reported before any
            // confirmation is asked.
            int selected = 0;
            Node oneRow = null;
            for (int i = 0; i < gridmain.NodesAll.Count; i++)
            {
                oneRow = gridmain.View.Nodes[i];
                if ((bool)oneRow.Spans[0][0].Value)
                {
                    selected++;
                }
            }

            if (selected <= 0)
            {
                MsgHelper.InfoMSG("请选中项后删除!");
                return;
            }

            if (MsgHelper.YNMSG("真的删除吗?", 2) == 2)
            {
                return;
            }


            // The second pass appends one DELETE per ticked row to a single command text, keyed on
            // the nId of that row.
            string strsql = string.Empty;
            for (int i = 0; i < gridmain.View.Nodes.Count; i++)
            {
                oneRow = gridmain.View.Nodes[i];
                if ((bool)oneRow.Spans[0][0].Value)
                {
                    // TableType picks the same table that FillGrid read from.
                    switch (TableType)
                    {
                        case 1:
                            // Casts Tag to DataRow and reads its nId column, so each grid row must
                            // carry its source DataRow in Tag.
                            strsql += "DELETE Biz_BaniPersonChanges WHERE nId = " + ((DataRow)oneRow.Tag)["nId"].ToString();
                            break;
                        case 2:
                            strsql += "DELETE Biz_EvaluatePersonChanges WHERE nId = " + ((DataRow)oneRow.Tag)["nId"].ToString();
                            break;
                    }
                }
            }

            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.ReadWithoutTran, CommonVariable.ConnectionString);
            // The whole text runs as one command. FillGrid then reloads the rows and unticks every
            // box.
            dbOperator.ExcuteCommand(strsql);
            dbOperator.Dispose();

            FillGrid();
        }
    }
}
