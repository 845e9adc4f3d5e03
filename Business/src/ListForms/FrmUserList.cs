/*
 * Shows every active user in a grid with a check-box column and, on confirm, turns the checked
 * rows into two delimited strings that the caller reads through UserIds and UserNames once the
 * form closes. The grid is built in code: Load first creates and lays it out in InitGrid and then
 * fills it in FillGrid, so FillGrid depends on InitGrid having run. Both buttons close the form,
 * but only confirm rebuilds the results; cancel leaves whatever the properties held before.
 */
using System;
using System.Windows.Forms;

using Brinolor.DbLink;

using Common.DataStructure;

using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.ListForms
{
    public class FrmUserList : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Comma-separated ids of the checked users, rebuilt only by btnA_Click, so it stays empty
        /// until the user confirms.
        /// </summary>
        private string userIds = string.Empty;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlGrid.Location = new System.Drawing.Point(3, 3);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(459, 482);
            this.pnlGrid.TabIndex = 4;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(399, 491);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 10;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(337, 491);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 9;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // FrmUserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 520);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUserList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户";
            this.Load += new System.EventHandler(this.FrmUserList_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private Panel pnlGrid;
        private Button btnC;
        private Button btnA;
        /// <summary>
        /// Created in InitGrid rather than in InitializeComponent, so it is null until the form has
        /// loaded.
        /// </summary>
        private Grid gridmain;

        public string UserIds
        {
            get
            {
                return this.userIds;
            }
        }
        private string userNames = string.Empty;
        public string UserNames
        {
            get
            {
                return this.userNames;
            }
        }
        private void InitGrid()
        {
            this.gridmain = new Grid();
            this.pnlGrid.Controls.Add(this.gridmain);
            this.gridmain.Dock = DockStyle.Fill;
            this.gridmain.ShowColumnHeader = true;
            this.gridmain.View.FullRowSelect = true;
            this.gridmain.View.ClickEdit = true;
            this.gridmain.View.ShowFooter = false;
            this.gridmain.View.MultiSelect = false;

            // The arrays below are parallel, one entry per column: a check box, then the user id
            // with width 0 and hidden, then the visible name; only the check box is writable.
            string[] sColmns ={ "选择", "用户id", "用户名称" };
            int[] iColmnWidths = { 50,0, 250 };
            ControlDataType[] cdtDataTypes = {
                default(ControlDataType),
			    ControlDataType.String,
                ControlDataType.String};
            BindedControlType[] bctTypes = {
                BindedControlType.CheckBox,
			    BindedControlType.TextBox,
                BindedControlType.TextBox};
            bool[] bRead = { false, true, true };
            bool[] bVisible = { true, false, true };
            GridOperate.SetColumsShow(ref this.gridmain, sColmns, iColmnWidths, cdtDataTypes, bctTypes, bRead, bVisible);
        }
        private void FillGrid()
        {
            Sys_User sys_User = new Sys_User();
            string strSql = "select " + sys_User._Sys_User.sUserIdColumn.ColumnName
                + "," + sys_User._Sys_User.sUserNameColumn.ColumnName
                + " from " + sys_User._Sys_User.TableName
                + " where " + sys_User._Sys_User.bActivedColumn.ColumnName
                + " = 1";
            IDbOperator dbOpera = DbProvider.GetInstance(CommonVariable.DataBaseType,
                DataActionMode.CALL_STORED_PROCEDURE, CommonVariable.ConnectionString);
            sys_User = (Sys_User)dbOpera.Read(sys_User.GetType(), sys_User._Sys_User.TableName, strSql);
            dbOpera.Dispose();
            // The first entry is empty so the check-box column is bound to no data column; ids and
            // names land in columns 1 and 2, which btnA_Click reads back by index.
            string[] sColumns = { string.Empty, sys_User._Sys_User.sUserIdColumn.ColumnName,
                sys_User._Sys_User.sUserNameColumn.ColumnName };
            GridOperate.FillGrid(ref this.gridmain, sColumns, sys_User._Sys_User);
            for (int i = 0; i < sys_User._Sys_User.Rows.Count; i++)
            {
                // Every check box starts as false so the (bool) cast in btnA_Click has a value to
                // read; this assumes one grid node per data row, in the same order.
                this.gridmain.View.Nodes[i].Spans[0][0].Value = false;
            }
        }
        public FrmUserList()
        {
            InitializeComponent();
        }
        private void FrmUserList_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.InitGrid();
            this.FillGrid();
        }
        private void btnA_Click(object sender, EventArgs e)
        {
            this.userNames = string.Empty;
            this.userIds = string.Empty;
            if (this.gridmain.View.NodesAll.Count > 0)
            {
                for (int iRow = 0; iRow < this.gridmain.View.Nodes.Count; iRow++)
                {
                    if ((bool)this.gridmain.View.Nodes[iRow].Spans[0][0].Value)
                    {
                        // Each pick gets its separator in front, e.g. ids 3 and 7 build ",3,7" and
                        // names A and B build "|A|B"; the leading separator is stripped below.
                        userIds = userIds +  "," + this.gridmain.View.Nodes[iRow].Spans[0][1].Value.ToString();
                        userNames = userNames + "|" + this.gridmain.View.Nodes[iRow].Spans[0][2].Value.ToString();
                    }
                }
            }
            if (this.userIds != string.Empty)
            {
                // Turns ",3,7" into "3,7"; the guard matters because Remove(0, 1) on an empty
                // string would throw.
                this.userIds = this.userIds.Remove(0, 1);
            }
            if (this.userNames != string.Empty)
            {
                this.userNames = this.userNames.Remove(0, 1);
            }
            this.Close();
        }
        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
