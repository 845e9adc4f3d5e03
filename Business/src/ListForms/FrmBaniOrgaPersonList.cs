/*
 * Shows the active persons of a set of relocation units in a checkbox grid and lets the caller
 * pick some of them. The constructor stores the unit filter. Load builds the grid columns and then
 * fills them from the database. The borrow button can widen the filter with more unit ids before a
 * refill. Confirming writes the checked ids and names into PersonIds and PersonNames and closes
 * the form, so a caller reads them after ShowDialog returns; cancelling closes with whatever those
 * held before, which is empty on a first run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Business.MoveService;
using Common.DataStructure;

namespace Business.ListForms
{
    public class FrmBaniOrgaPersonList : Form
    {
        private System.Windows.Forms.Button bntnew;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button btnborrow;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Comma-separated unit ids passed by the caller; empty means no unit filter unless
        /// borrowed ids are set.
        /// </summary>
        private string conditonOrgaid = string.Empty;

        /// <summary>
        /// 控制权借调的动迁单位控制标识
        /// </summary>
        private string borrowOrgaids = string.Empty;

        /// <summary>
        /// Filled only by the confirm button, as ids joined with commas, for example 12,15; empty
        /// until then.
        /// </summary>
        private string personIds = string.Empty;

        public string PersonIds
        {
            get { return personIds; }
        }
        /// <summary>
        /// Names of the same checked rows in the same order, joined with a vertical bar, for
        /// example X|Y.
        /// </summary>
        private string personNames = string.Empty;

        public string PersonNames
        {
            get { return personNames; }
        }

        public FrmBaniOrgaPersonList(string conditonOrgaid)
        {
            InitializeComponent();
            this.conditonOrgaid = conditonOrgaid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.bntnew = new System.Windows.Forms.Button();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnborrow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bntnew
            // 
            this.bntnew.Location = new System.Drawing.Point(12, 489);
            this.bntnew.Name = "bntnew";
            this.bntnew.Size = new System.Drawing.Size(65, 25);
            this.bntnew.TabIndex = 16;
            this.bntnew.Text = "新建(&N)";
            this.bntnew.UseVisualStyleBackColor = true;
            this.bntnew.Visible = false;
            this.bntnew.Click += new System.EventHandler(this.bntnew_Click);
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(370, 489);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 15;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(303, 489);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 14;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(2, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(435, 485);
            this.pnlGrid.TabIndex = 13;
            // 
            // btnborrow
            // 
            this.btnborrow.Location = new System.Drawing.Point(83, 489);
            this.btnborrow.Name = "btnborrow";
            this.btnborrow.Size = new System.Drawing.Size(65, 25);
            this.btnborrow.TabIndex = 17;
            this.btnborrow.Text = "借调(&B)";
            this.btnborrow.UseVisualStyleBackColor = true;
            this.btnborrow.Visible = false;
            this.btnborrow.Click += new System.EventHandler(this.btnborrow_Click);
            // 
            // FrmBaniOrgaPersonList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 517);
            this.Controls.Add(this.btnborrow);
            this.Controls.Add(this.bntnew);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBaniOrgaPersonList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁人员";
            this.Load += new System.EventHandler(this.FrmBaniOrgaPersonList_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void FrmBaniOrgaPersonList_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            InitGrid();
            FillGrid();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            personNames = string.Empty;
            personIds = string.Empty;
            if (gridmain.View.NodesAll.Count > 0)
            {
                for (int i = 0; i < gridmain.View.Nodes.Count; i++)
                {
                    // Column 0 is the checkbox, column 1 the hidden person id and column 2 the
                    // name, in the order InitGrid and FillGrid set them up.
                    if ((bool)gridmain.View.Nodes[i].Spans[0][0].Value == true)
                    {
                        personIds = personIds + "," + Convert.ToInt32(gridmain.View.Nodes[i].Spans[0][1].Value).ToString();
                        personNames = personNames + "|" + gridmain.View.Nodes[i].Spans[0][2].Value.ToString();
                    }
                }
            }
            // Each pick is added with a leading separator, so the first character is dropped:
            // ,12,15 becomes 12,15 and |X|Y becomes X|Y.
            if (personIds != string.Empty)
            {
                personIds = personIds.Remove(0, 1);
            }
            if (personNames != string.Empty)
            {
                personNames = personNames.Remove(0, 1);
            }

            // With nothing checked both strings stay empty, the form stays open and the message
            // asks for a selection.
            if (string.IsNullOrEmpty(personIds)
                && string.IsNullOrEmpty(personNames))
            {
                MsgHelper.InfoMSG("请选定一个动迁人员");
                return;
            }

            this.Close();
        }

        private void bntnew_Click(object sender, EventArgs e)
        {
            // The add form gets the caller's unit filter only when one was given; the grid is
            // reloaded after it closes so a new person shows up.
            FrmAddOrModifyBaniPerson frm = new FrmAddOrModifyBaniPerson(null);
            if (conditonOrgaid != string.Empty)
            {
                frm.ConditonOrgaId = this.conditonOrgaid;
            }
            frm.ShowDialog();
            FillGrid();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The new and borrow buttons start hidden; a caller turns them on with these methods.
        /// </summary>
        public void ShowNewButton()
        {
            bntnew.Visible = true;
        }
        public void ShowBorrowBtn()
        {
            btnborrow.Visible = true;
        }

        private void btnborrow_Click(object sender, EventArgs e)
        {
            FrmBaniOrgaList frm = new FrmBaniOrgaList();
            frm.ShowDialog();
            //纯属是动迁单位已经被选择的情况下，可进行借调的操作
            borrowOrgaids = frm.OrgaIds;
            FillGrid();
        }

        private void InitGrid()
        {
            this.gridmain = new GarveVik.WinFormCtl.Windows.Forms.Grid();

            pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = DockStyle.Fill;

            gridmain.ShowColumnHeader = true;
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            gridmain.View.MultiSelect = false;

            //循环建立表头，初始化其他的节点
            string[] colshow = new string[] { "选择", "人员id", "人员名称", "动迁单位" };
            // Width 0 together with the false visibility entry below hides the id column while
            // keeping its value for the confirm button.
            int[] colwidth = new int[] { 50, 0, 60, 250 };
            GarveVik.WinFormCtl.Shared.ControlDataType[] coltype = new GarveVik.WinFormCtl.Shared.ControlDataType[]
			    {
				GarveVik.WinFormCtl.Shared.ControlDataType.Boolean,
				GarveVik.WinFormCtl.Shared.ControlDataType.Char,
				GarveVik.WinFormCtl.Shared.ControlDataType.Char,
				GarveVik.WinFormCtl.Shared.ControlDataType.Char
			    };

            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] bindingConType = new GarveVik.WinFormCtl.Windows.Forms.BindedControlType[]
                {
					GarveVik.WinFormCtl.Windows.Forms.BindedControlType.CheckBox,	//选择
					GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,		//人员id
					GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,		//人员名称
					GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label,		//动迁单位
                };

            bool[] colReadOnly = new bool[] { false, true, true, true };
            bool[] colVisuable = new bool[] { true, false, true, true };
            GridOperate.SetColumsShow(ref this.gridmain, colshow, colwidth, coltype, bindingConType, colReadOnly, colVisuable);
        }

        private void FillGrid()
        {
            Biz_BaniOrgaPerson person = new Biz_BaniOrgaPerson();

            DataSet rdSet = new DataSet();

            // Only rows whose void flag column equals 1 are read, joined to the unit table to get
            // the unit name for the last column.
            string sql = "select a.*,b.sOrgaName from Biz_BaniOrgaPerson a,Biz_BaniOrga b where a." + person._Biz_BaniOrgaPerson.bVoidColumn.ColumnName + " = 1";
            string conditons = string.Empty;

            conditons = this.conditonOrgaid;

            // Combines the two filters: caller ids 3 and borrowed ids 5,7 give 3,5,7; with either
            // one empty the other is used alone.
            if (conditons == string.Empty)
            {
                conditons = this.borrowOrgaids;
            }
            else
            {
                if (this.borrowOrgaids != string.Empty)
                {
                    conditons = conditons + "," + this.borrowOrgaids;
                }
            }

            if (conditons != string.Empty)
            {
                // ToIdList rebuilds the list from integers only, so the text put into the IN
                // clause holds nothing but digits and commas.
                sql = sql + " and a." + person._Biz_BaniOrgaPerson.nOrgaIdColumn.ColumnName + " in (" + ToIdList(conditons) + ")";
            }

            sql = sql + " and a.nOrgaId =  b.nOrgaId";

            IDbOperator tndbop = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.None,
                CommonVariable.ConnectionString);
            rdSet = tndbop.Read(sql);
            tndbop.Dispose();

            // Field names line up with the grid columns; the empty first entry leaves the checkbox
            // column unbound.
            string[] fldnames = new string[]
		{
		    string.Empty,
		    person._Biz_BaniOrgaPerson.nPersonIdColumn.ColumnName,
		    person._Biz_BaniOrgaPerson.sPersonNameColumn.ColumnName,
            "sOrgaName"            
		};
            if (rdSet.Tables.Count > 0)
            {
                GridOperate.FillGrid(ref this.gridmain, fldnames, rdSet.Tables[0]);
                // The checkbox cells get an explicit false after the fill, because the confirm
                // button casts each one to bool.
                for (int i = 0; i < rdSet.Tables[0].Rows.Count; i++)
                {
                    gridmain.View.Nodes[i].Spans[0][0].Value = false;
                }
            }
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps the parts that parse as int: " 4, x,9" gives
        /// 4,9.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                    {
                        list.Add(id.ToString());
                    }
                }
            }
            // With no usable id the result is NULL, so the clause reads IN (NULL), which matches
            // no row and leaves the grid empty.
            return list.Count > 0 ? string.Join(",", list.ToArray()) : "NULL";
        }
    }
}
