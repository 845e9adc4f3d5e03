/*
 * Shows a modal picker that lists relocation unit rows whose void-flag column equals 1 and lets
 * the user tick any number of them. On load, InitGrid builds a three-column grid inside pnlGrid,
 * and FillGrid then reads the table and binds its id and name columns into that grid. Confirm
 * walks the ticked rows and builds a comma-separated id string and a pipe-separated name string,
 * which the caller reads through OrgaIds and OrgaNames after the form closes. The New button
 * starts hidden; it opens an edit dialog and then reloads the list.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Common;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace Business.ListForms
{
    /// <summary>
    /// 动迁单位选择窗体
    /// </summary>
    public partial class FrmBaniOrgaList : Form
    {
        /// <summary>
        /// Comma-separated ids of the ticked rows, rebuilt on each confirm; cancel leaves it as it
        /// was, which is empty unless a caller set it through OrgaIds.
        /// </summary>
        private string orgaIds = string.Empty;
        /// <summary>
        /// 被挑选的单位 
        /// </summary>
        public string OrgaIds
        {
            get { return orgaIds; }
            set { orgaIds = value; }
        }
        /// <summary>
        /// Pipe-separated names of the ticked rows, in the same row order as orgaIds.
        /// </summary>
        private string orgaNames = string.Empty;
        /// <summary>
        /// 被挑选的单位 
        /// </summary>
        public string OrgaNames
        {
            get { return orgaNames; }
            set { orgaNames = value; }
        }
        /// <summary>
        /// 单位选择窗体
        /// </summary>
        public FrmBaniOrgaList()
        {
            InitializeComponent();
           
        }

        private void FrmBaniOrgaList_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;   
            // InitGrid must run first because it creates gridmain, which FillGrid fills and which
            // is null until then.
            this.InitGrid();

            this.FillGrid();
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitGrid()
        {


            this.gridmain = new Grid();
            this.pnlGrid.Controls.Add(this.gridmain);
            this.gridmain.Dock = DockStyle.Fill;
            this.gridmain.ShowColumnHeader = true;
            this.gridmain.View.FullRowSelect = true;           //设置选中整行
            this.gridmain.View.ClickEdit = true;               //设置单击及编辑事件
            this.gridmain.View.ShowFooter = false;              // 设置是否显示Footer,则不显示底部合计行
            this.gridmain.View.MultiSelect = false;              // 设置是否显示CheckBox

            // The six arrays are parallel, one entry per column: column 0 is an editable check
            // box, column 1 holds the id at width 0 and hidden, and column 2 shows the name.
            // btnA_Click reads cells by these positions, so reordering the columns here means
            // changing its indexes too.
            string[] columnName ={ "选择", "单位id", "单位名称" };
            int[] columnWidth ={ 50, 0, 250 };
            ControlDataType[] columnType ={ default(ControlDataType), ControlDataType.VarChar, ControlDataType.VarChar };
            BindedControlType[] controlType ={ BindedControlType.BackCheckBox, BindedControlType.BackLabel, BindedControlType.BackLabel };
            bool[] readOnly ={ false, true, true };
            bool[] visible ={ true, false, true };
            GridOperate.SetColumsShow(ref gridmain, columnName, columnWidth, columnType, controlType, readOnly, visible);
        }
        /// <summary>
        /// 填充列表数据
        /// </summary>
        private void FillGrid()
        {

            Biz_BaniOrga tempTable = new Biz_BaniOrga();
            // Only rows whose void-flag column equals 1 are read; no other filter is applied.
            string sql = "select * from " + tempTable._Biz_BaniOrga.TableName + " where " + tempTable._Biz_BaniOrga.bVoidColumn.ColumnName + " = 1";
            

IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DirectAction,
                            CommonVariable.ConnectionString);
            // Read returns a filled instance of the same type, which replaces the empty one that
            // was only used for its table and column names.
            tempTable = (Biz_BaniOrga)db.Read(tempTable.GetType(), tempTable._Biz_BaniOrga.TableName,
                                        sql);
            db.Dispose();

            // The empty first entry leaves the check-box column unbound, so the id and name land
            // in columns 1 and 2.
            string[] cols = new string[] { string.Empty, tempTable._Biz_BaniOrga.nOrgaIdColumn.ColumnName, tempTable._Biz_BaniOrga.sOrgaNameColumn.ColumnName };
            GridOperate.FillGrid(ref this.gridmain, cols, tempTable._Biz_BaniOrga);
            for (int i = 0; i < tempTable._Biz_BaniOrga.Rows.Count; i++)
            {
                // Every bound row starts unticked; btnA_Click casts this cell to bool, so each row
                // needs a value here.
                this.gridmain.View.Nodes[i].Spans[0][0].Value = false;//默认：否
            }

        }
        
        private void btnA_Click(object sender, EventArgs e)
        {
            this.orgaNames = string.Empty;
            this.orgaIds = string.Empty;
            Grid grd = this.gridmain;
            if (grd.View.NodesAll.Count > 0)//保留查询出来数据
            {
                for (int i = 0; i < grd.View.Nodes.Count; i++)
                {
                    if ((bool)grd.View.Nodes[i].Spans[0][0].Value)
                    {
                        // Each ticked row appends a leading separator, so for ticked ids 3 and 7
                        // named A and B the strings become ",3,7" and "|A|B".
                        this.orgaIds = this.orgaIds + "," + Convert.ToInt32(grd.View.Nodes[i].Spans[0][1].Value).ToString();
                        this.orgaNames = this.orgaNames + "|" + grd.View.Nodes[i].Spans[0][2].Value.ToString();
                    }
                }
            }
            if (this.orgaIds != string.Empty)
            {
                // Drop the leading separator, giving "3,7" and "A|B"; the empty check skips this
                // when nothing was ticked.
                this.orgaIds = this.orgaIds.Remove(0, 1);
            }
            if (this.orgaNames != string.Empty)
            {
                this.orgaNames = this.orgaNames.Remove(0, 1);
            }
            // With nothing ticked both strings are empty, so a message asks for a choice and the
            // form stays open.
            if (string.IsNullOrEmpty(this.orgaIds) && string.IsNullOrEmpty(this.orgaNames))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选定一个动迁单位");

            }
            else
            {
                this.Close();
            }
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bntnew_Click(object sender, EventArgs e)
        {

            // The dialog is modal, so the reload below runs only after it closes; FillGrid rebinds
            // the rows and sets each row it read back to unticked.
            Business.MoveService.FrmAddOrModifyBaniOrga frm = new Business.MoveService.FrmAddOrModifyBaniOrga(null);
            frm.ShowDialog();
            FillGrid();
        }

        //外部公开
        public void ShowNewButton()
        {
            // The New button is hidden by default; a caller exposes it by calling this before or
            // after showing the form.
            this.bntnew.Visible = true;
        }
       
    }
}
