/*
 * Lets the user tick rows from the Biz_RemoveOrga table and returns their ids and names through
 * properties once the window closes. On load, InitGrid builds the grid inside pnlGrid and then
 * FillGrid loads the rows whose bVoid column equals 1. This order is needed because gridmain only
 * exists after InitGrid has run. The new and modify buttons, and a double-click on a row, open
 * FrmRemoveOrgaDetail modally and then reload the grid. The confirm button collects the ticked
 * rows into OrgaIds and OrgaNames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Business.ListForms
{
    /// <summary>
    /// 区县拆迁人列表界面
    /// </summary>
    public partial class FrmRemoveOrgaList : Form
    {

        #region "构造函数"
        public FrmRemoveOrgaList()
        {
            InitializeComponent();
            // This static setting turns off the cross-thread access check for every control in the
            // process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        #endregion

        #region "窗体事件"

        #region "窗体load"
        private void FrmRemoveOrgaList_Load(object sender, EventArgs e)
        {
            InitGrid();
            FillGrid();
        }
        #endregion

        #region "Grid控件DoubleClick事件"
        private void gridmain_View_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridmain.SelectedNodes[0] != null)
            {
                // The detail dialog receives the node's Tag cast to a Biz_RemoveOrgaRow, and the
                // grid is reread after it closes so that edits appear.
                Business.RemoveOrga.FrmRemoveOrgaDetail frm = new Business.RemoveOrga.FrmRemoveOrgaDetail((Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow)this.gridmain.SelectedNodes[0].Tag);
                frm.ShowDialog();
                FillGrid();
            }
        }
        #endregion
        #endregion

        #region "按钮事件"
        /// <summary>
        /// The ticked boxes in column 0 pick the hidden id in column 1 and the name in column 2.
        /// Each value is added with a leading separator, a comma for ids and a pipe for names, and
        /// the first character is stripped at the end. For example, ticking ids 3 and 7 named A and
        /// B gives ",3,7" and then "3,7", and "A|B".
        /// </summary>
        private void btnA_Click(object sender, EventArgs e)
        {
            // Both results are cleared first, so a second press does not append to an earlier
            // selection.
            orgaNames = string.Empty;
            orgaIds = string.Empty;
            if (this.gridmain.View.NodesAll.Count > 0)
            {
                for (int i = 0; i < this.gridmain.View.Nodes.Count; i++)
                {
                    if ((bool)(this.gridmain.View.Nodes[i].Spans[0][0].Value))
                    {
                        orgaIds = orgaIds + "," + Convert.ToInt32(this.gridmain.View.Nodes[i].Spans[0][1].Value).ToString();
                        orgaNames = orgaNames + "|" + this.gridmain.View.Nodes[i].Spans[0][2].Value.ToString();
                    }
                }
            }
            if (orgaIds != string.Empty)
            {
                orgaIds = orgaIds.Remove(0, 1);
            }
            if (orgaNames != string.Empty)
            {
                orgaNames = orgaNames.Remove(0, 1);
            }
            // If nothing is ticked, the form shows a prompt and stays open; only a non-empty
            // selection closes it.
            if (string.IsNullOrEmpty(orgaIds) && string.IsNullOrEmpty(orgaNames))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选定一个拆迁人");
            }
            else
            {
                this.Close();
            }
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            // Closing this way leaves orgaIds and orgaNames unchanged from what they held before.
            this.Close();
        }

        private void bntnew_Click(object sender, EventArgs e)
        {
            // The dialog opens with a null row here, unlike the modify path. Refilling the grid
            // afterwards also clears every tick.
            Business.RemoveOrga.FrmRemoveOrgaDetail frm = new Business.RemoveOrga.FrmRemoveOrgaDetail(null);
            frm.ShowDialog();
            FillGrid();
        }

        private void btnModi_Click(object sender, EventArgs e)
        {
            if (this.gridmain.SelectedNodes[0] != null)
            {
                Business.RemoveOrga.FrmRemoveOrgaDetail frm = new Business.RemoveOrga.FrmRemoveOrgaDetail((Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow)this.gridmain.SelectedNodes[0].Tag);
                frm.ShowDialog();
                FillGrid();
            }
        }
        #endregion
        #region "属性"
        /// <summary>
        /// Holds comma-separated ids written by btnA_Click. A caller can preset it, but confirming
        /// overwrites it.
        /// </summary>
        private string orgaIds = string.Empty;
        public string OrgaIds
        {
            get { return orgaIds; }
            set { orgaIds = value; }
        }

        /// <summary>
        /// Holds pipe-separated names in the same order as the ids.
        /// </summary>
        private string orgaNames = string.Empty;
        public string OrgaNames
        {
            get { return orgaNames; }
        }
        #endregion

        #region "自定义方法"

        #region "加载Grid"
        /// <summary>
        /// Three parallel arrays describe one column per index: an editable checkbox, a hidden id
        /// column of width 0 and a read-only name column. They must keep the same length and order
        /// as the field list in FillGrid.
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
            gridmain.View.MultiSelect = false;
            gridmain.View.DoubleClick += new EventHandler(gridmain_View_DoubleClick);
            string[] _fieldText;
            int[] _fieldWidth;
            GarveVik.WinFormCtl.Shared.ControlDataType[] _fieldDataType;
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] _fieldControlType;
            bool[] _fieldReadOnly;
            bool[] _fieldVisible;
            _fieldText = new string[] { "选择", "单位id", "单位名称" };
            _fieldWidth = new int[] { 50, 0, 250 };
            _fieldDataType = new GarveVik.WinFormCtl.Shared.ControlDataType[] { default(GarveVik.WinFormCtl.Shared.ControlDataType), GarveVik.WinFormCtl.Shared.ControlDataType.String, GarveVik.WinFormCtl.Shared.ControlDataType.String };
            _fieldControlType = new GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] { GarveVik.WinFormCtl.Windows.Forms.BindedControlType.CheckBox, GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label, GarveVik.WinFormCtl.Windows.Forms.BindedControlType.Label };
            _fieldReadOnly = new bool[] { false, true, true };
            _fieldVisible = new bool[] { true, false, true };

            GridOperate.SetColumsShow(ref gridmain, _fieldText, _fieldWidth, _fieldDataType, _fieldControlType, _fieldReadOnly, _fieldVisible);
        }
        #endregion

        #region "填充Grid"
        /// <summary>
        /// The empty first field maps to the checkbox column, and the id and name columns map to
        /// grid columns 1 and 2. The database operator is disposed straight after the read.
        /// </summary>
        private void FillGrid()
        {
            Common.DataStructure.Biz_RemoveOrga data = new Common.DataStructure.Biz_RemoveOrga();
            //构造条件语句
            string strCmd = "select * from " + data._Biz_RemoveOrga.TableName + " where " + data._Biz_RemoveOrga.bVoidColumn.ColumnName + " = 1";
            Brinolor.DbLink.IDbOperator oper = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Normal, Brinolor.DbLink.CommonVariable.ConnectionString);
            data = (Common.DataStructure.Biz_RemoveOrga)oper.Read(data.GetType(), data._Biz_RemoveOrga.TableName, strCmd);
            oper.Dispose();
            //定义需显示的datatable列
            string[] _fieldArry = new string[] { string.Empty, data._Biz_RemoveOrga.nOrgaIdColumn.ColumnName, data._Biz_RemoveOrga.sOrgaNameColumn.ColumnName };
            //将形参指向的数据填充的Grid中
            GridOperate.FillGrid(ref gridmain, _fieldArry, data._Biz_RemoveOrga);
            //使控件默认不选择状态
            for (int i = 0; i < data._Biz_RemoveOrga.Rows.Count; i++)
            {
                // Every refill starts with all boxes unticked. This assumes one grid node per data
                // row, in the same order.
                gridmain.View.Nodes[i].Spans[0][0].Value = false;
            }
        }
        #endregion

        #endregion

    }
}
