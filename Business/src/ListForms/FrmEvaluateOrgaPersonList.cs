/*
 * Shows a modal list of evaluation staff that can be narrowed to a comma-separated set of unit
 * ids, where the user ticks any number of people. The constructor keeps the filter, and Load then
 * builds the grid and fills it from rows whose void-flag column equals 1. If the filter is
 * present, ToIdList reduces it to integer ids for an IN clause. Confirm joins the ticked ids with
 * commas and the names with pipes into PersonIds and PersonNames. The New button stays hidden
 * until ShowNewButton is called; it opens an add dialog with the same filter and then refills the
 * list.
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
    /// 动迁评估人员选择窗体
    /// </summary>
    public partial class FrmEvaluateOrgaPersonList : Form
    {
        /// <summary>
        /// Unit id filter from the constructor, comma-separated; an empty string lists people from
        /// every unit.
        /// </summary>
        private string conditonOrgaid = string.Empty;

        /// <summary>
        /// Ticked person ids joined by commas; only btnA_Click sets it, so it is empty after a
        /// cancel without confirming.
        /// </summary>
        private string personIds = string.Empty;
        /// <summary>
        /// 被挑选的评估人员 
        /// </summary>
        public string PersonIds
        {
            get { return personIds; }
    
        }
        /// <summary>
        /// Ticked person names joined by pipes, aligned with personIds by row order.
        /// </summary>
        private string personNames = string.Empty;
        /// <summary>
        /// 被挑选的评估人员 
        /// </summary>
        public string PersonNames
        {
            get { return personNames; }
       
        }
        /// <summary>
        /// 人员选择窗体
        /// </summary>
        /// <param name="conditonOrgaid">单位id筛选条件，多个id以逗号分隔</param>
        public FrmEvaluateOrgaPersonList(string conditonOrgaid)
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

            // Parallel per-column arrays: an editable check box at index 0, the zero-width hidden
            // person id at index 1, and the visible name at index 2; btnA_Click depends on these
            // indexes.
            string[] columnName ={ "选择", "人员id", "人员名称" };
            int[] columnWidth ={ 50, 0, 250 };
            ControlDataType[] columnType ={ default(ControlDataType), ControlDataType.VarChar, ControlDataType.VarChar };
            BindedControlType[] controlType ={ BindedControlType.BackCheckBox, BindedControlType.BackLabel, BindedControlType.BackLabel};
            bool[] readOnly ={ false, true, true };
            bool[] visible ={ true, false, true };
            GridOperate.SetColumsShow(ref gridmain, columnName, columnWidth, columnType, controlType, readOnly, visible);
        }
        /// <summary>
        /// 填充列表数据
        /// </summary>
        private void FillGrid()
        {
           
            Biz_EvaluateOrgaPerson tempTable = new Biz_EvaluateOrgaPerson();
            // The base query keeps only rows whose void-flag column is 1.
            string sql = "select * from " + tempTable._Biz_EvaluateOrgaPerson.TableName + " where " + tempTable._Biz_EvaluateOrgaPerson.bVoidColumn.ColumnName+ " = 1";
            if (conditonOrgaid != string.Empty)
            {

                // The filter is rebuilt by ToIdList before it goes into the query; for example
                // "2,abc, 8" becomes "2,8".
                sql = sql + " and " + tempTable._Biz_EvaluateOrgaPerson.nOrgaIdColumn.ColumnName + " in (" + ToIdList(conditonOrgaid) + ")";

            }
IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DirectAction,
                            CommonVariable.ConnectionString);
            // Read hands back a new filled instance, replacing the empty one used only for its
            // table and column names.
            tempTable = (Biz_EvaluateOrgaPerson)db.Read(tempTable.GetType(), tempTable._Biz_EvaluateOrgaPerson.TableName,
                                        sql);
            db.Dispose();

            // The empty first name leaves the check-box column unbound, so the id and name map to
            // columns 1 and 2.
            string[] cols = new string[] { string.Empty, tempTable._Biz_EvaluateOrgaPerson.nPersonIdColumn.ColumnName, tempTable._Biz_EvaluateOrgaPerson.sPersonNameColumn.ColumnName };
            GridOperate.FillGrid(ref this.gridmain, cols, tempTable._Biz_EvaluateOrgaPerson);
            for (int i = 0; i < tempTable._Biz_EvaluateOrgaPerson.Rows.Count; i++)
            {
                // Each bound row gets an unticked check box, which btnA_Click later casts to bool.
                this.gridmain.View.Nodes[i].Spans[0][0].Value = false;//默认：否
            }








        }

        /// <summary>
        /// 只保留逗号分隔的整数id
        /// </summary>
        private static string ToIdList(string ids)
        {
            // A null argument yields an empty string rather than failing on Split.
            if (ids == null)
            {
                return string.Empty;
            }
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                // Parts are trimmed before parsing; any part that is not an integer, empty ones
                // included, is skipped.
                if (int.TryParse(part.Trim(), out id))
                {
                    // The parsed value is written back, not the original text, so "007" becomes
                    // "7".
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
                        // Each ticked row adds its separator first: ticked ids 5 and 12 named A
                        // and B produce ",5,12" and "|A|B".
                        this.personIds = this.personIds + "," + Convert.ToInt32(grd.View.Nodes[i].Spans[0][1].Value).ToString();
                        this.personNames = this.personNames + "|" + grd.View.Nodes[i].Spans[0][2].Value.ToString();
                    }
                }
            }
            if (this.personIds != string.Empty)
            {
                // Strip that first separator to get "5,12" and "A|B"; the empty check avoids
                // removing from an empty string.
                this.personIds = this.personIds.Remove(0, 1);
            }
            if (this.personNames != string.Empty)
            {
                this.personNames = this.personNames.Remove(0, 1);
            }
            // If nothing was ticked, a prompt is shown and the form stays open for another choice.
            if (string.IsNullOrEmpty(this.personIds) && string.IsNullOrEmpty(this.personNames))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选定一个评估人员");

            }
            else
            {
                this.Close();
            }
        }

        private void bntnew_Click(object sender, EventArgs e)
        {

            Business.MoveService.FrmAddOrModifyEvaluatePerson frm = new Business.MoveService.FrmAddOrModifyEvaluatePerson(null);
            // The add dialog inherits the unit filter only when one was supplied.
            if (conditonOrgaid != string.Empty)
            {
                frm.ConditonOrgaId = conditonOrgaid;

            }
            frm.ShowDialog();
            // Because ShowDialog blocks, the refill happens after the dialog closes and leaves
            // each row it read unticked.
            FillGrid();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmEvaluateOrgaPersonList_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // InitGrid has to come first, since FillGrid writes into the gridmain that it creates.
            this.InitGrid();

            this.FillGrid();
        }

        //外部公开
        public void ShowNewButton()
        {
            // Exposes the New button, which is hidden by default.
            this.bntnew.Visible = true;
        }
       
    }
}
