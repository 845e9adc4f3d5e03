/*
 * Lets the user tick safety administrators from a person table in a modal list, optionally limited
 * to given unit ids. The constructor stores the filter string; the Load handler builds the grid
 * and then fills it. When the filter is not empty, FillGrid adds an IN clause over the unit-id
 * column, after passing the filter through ToIdList. Confirm gathers the ticked rows into a
 * comma-separated id string and a pipe-separated name string, exposed read-only through PersonIds
 * and PersonNames. The hidden New button opens an add dialog, passes the same filter on to it, and
 * reloads the list.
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
    /// 安全管理员选择窗体
    /// </summary>
    public partial class FrmConstructOrgaPersonList : Form
    {
        /// <summary>
        /// Comma-separated unit ids given to the constructor; an empty string means no unit filter.
        /// </summary>
        private string conditonOrgaid = string.Empty;

        /// <summary>
        /// Comma-separated ids of the ticked rows, written only by btnA_Click, so it stays empty if
        /// the user cancels without confirming.
        /// </summary>
        private string personIds = string.Empty;
        /// <summary>
        /// 被挑选的安全管理员 
        /// </summary>
        public string PersonIds
        {
            get { return personIds; }
        }
        /// <summary>
        /// Pipe-separated names of the ticked rows, in the same row order as personIds.
        /// </summary>
        private string personNames = string.Empty;
        /// <summary>
        /// 被挑选的安全管理员 
        /// </summary>
        public string PersonNames
        {
            get { return personNames; }
        }
        /// <summary>
        /// 人员选择窗体
        /// </summary>
        /// <param name="conditonOrgaid">单位id筛选条件，多个id以逗号分隔</param>
        public FrmConstructOrgaPersonList(string conditonOrgaid)
        {
            InitializeComponent();
           
            this.conditonOrgaid = conditonOrgaid;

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

            // Parallel per-column arrays: column 0 is an editable check box, column 1 is the
            // hidden zero-width person id, and column 2 is the name. btnA_Click reads cells by
            // these positions.
            string[] columnName ={ "选择", "人员id", "人员名称" };
            int[] columnWidth ={ 50, 0, 250 };
            ControlDataType[] columnType ={ default(ControlDataType), ControlDataType.VarChar, ControlDataType.VarChar };
            BindedControlType[] controlType ={ BindedControlType.BackCheckBox, BindedControlType.BackLabel, BindedControlType.BackLabel};
            bool[] readOnly ={ false, true, true};
            bool[] visible ={ true, false, true };
            GridOperate.SetColumsShow(ref gridmain, columnName, columnWidth, columnType, controlType, readOnly, visible);
        }
        /// <summary>
        /// 填充列表数据
        /// </summary>
        private void FillGrid()
        {
           
             Biz_ConstructOrgaPerson tempTable=new Biz_ConstructOrgaPerson();
             // Only rows whose void-flag column equals 1 are listed.
             string sql = "select * from " + tempTable._Biz_ConstructOrgaPerson.TableName + " where " + tempTable._Biz_ConstructOrgaPerson.bVoidColumn.ColumnName+ " = 1";
             // With an empty filter the IN clause is skipped and every such person is shown.
             if (conditonOrgaid!=string.Empty)
             {

                 // ToIdList keeps only the parts that parse as integers, so a filter of " 3, x,5"
                 // puts "3,5" inside the parentheses.
                 sql = sql + " and " + tempTable._Biz_ConstructOrgaPerson.nOrgaIdColumn.ColumnName + " in (" + ToIdList(conditonOrgaid) + ")";

             }
             IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DirectAction,
                                         CommonVariable.ConnectionString);
             // Read returns a filled instance of the same type, replacing the empty one that only
             // supplied table and column names.
             tempTable = (Biz_ConstructOrgaPerson)db.Read(tempTable.GetType(), tempTable._Biz_ConstructOrgaPerson.TableName,
                                         sql);
             db.Dispose();
  
            // The empty first entry leaves the check-box column unbound, so the person id and name
            // fill columns 1 and 2.
            string[] cols = new string[] { string.Empty, tempTable._Biz_ConstructOrgaPerson.nPersonIdColumn.ColumnName, tempTable._Biz_ConstructOrgaPerson.sPersonNameColumn.ColumnName };
            GridOperate.FillGrid(ref this.gridmain, cols, tempTable._Biz_ConstructOrgaPerson);
            for (int i = 0; i < tempTable._Biz_ConstructOrgaPerson.Rows.Count; i++)
            {
                // Each bound row starts unticked, giving btnA_Click a bool to cast in every row.
                this.gridmain.View.Nodes[i].Spans[0][0].Value = false;//默认：否
            
            }





        }

        /// <summary>
        /// 只保留逗号分隔的整数id
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Null input returns an empty string instead of failing on Split.
            if (ids == null)
            {
                return string.Empty;
            }
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                // Trim lets spaced lists like "3, 5" parse; parts that are not integers, including
                // the empty ones produced by ",,", are dropped.
                if (int.TryParse(part.Trim(), out id))
                {
                    // Writing back the parsed number rather than the original text turns forms
                    // like "+5" or "007" into "5" and "7".
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            this.personNames = string.Empty;
            this.personIds = string.Empty;
            Grid grd = this.gridmain;
            if (grd.View.NodesAll.Count > 0)//保留查询出来数据
            {
                for (int i = 0; i < grd.View.Nodes.Count; i++)
                {
                    if ((bool)grd.View.Nodes[i].Spans[0][0].Value)
                    {
                        // A leading separator is added per ticked row: ticked ids 4 and 9 named A
                        // and B give ",4,9" and "|A|B".
                        this.personIds = this.personIds + "," +  Convert.ToInt32(grd.View.Nodes[i].Spans[0][1].Value).ToString();
                        this.personNames = this.personNames + "|" + grd.View.Nodes[i].Spans[0][2].Value.ToString();
                    }
                }
            }
            if (this.personIds != string.Empty)
            {
                // Remove the leading separator, leaving "4,9" and "A|B"; the empty check skips
                // this when nothing was ticked.
                this.personIds = this.personIds.Remove(0, 1);
            }
            if (this.personNames != string.Empty)
            {
                this.personNames = this.personNames.Remove(0, 1);
            }
            // If no row was ticked, a message prompts for a selection and the form stays open.
            if (string.IsNullOrEmpty(this.personIds) && string.IsNullOrEmpty(this.personNames))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选定一个安全管理员");

            }
            else
            {
                this.Close();
            }

        }

        private void bntnew_Click(object sender, EventArgs e)
        {

            Business.HouseBreaking.FrmAddOrModifyConstructPerson frm = new Business.HouseBreaking.FrmAddOrModifyConstructPerson(null);
            // The add dialog gets the same unit filter only when one was given.
            if (conditonOrgaid != string.Empty)
            {
                frm.ConditonOrgaId = conditonOrgaid;

            }
            frm.ShowDialog();
            // Runs after the modal dialog closes, rebinding the list and unticking each row read.
            FillGrid();       
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmConstructOrgaPersonList_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // The grid must exist before FillGrid binds data into it, so InitGrid comes first.
            this.InitGrid();

            this.FillGrid();
        }

        //外部公开
        public void ShowNewButton()
        {
            // Makes the normally hidden New button visible.
            this.bntnew.Visible = true;
        }
       
    }
}
