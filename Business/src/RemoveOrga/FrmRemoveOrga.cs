/*
 * Shows the Biz_RemoveOrga rows whose void column is nonzero in a grid and lets the user add, edit
 * and soft-delete them. On load, SetColumnShow builds the grid inside panel1 and FillGridOrga
 * fills it from the database. Each toolbar handler ends by calling FillGridOrga again. Edit and
 * delete read the selected node's Tag as a Biz_RemoveOrgaRow. Deleting only sets the void column
 * to 0, and the fill query's filter then leaves that row out.
 */
using System;
using System.Windows.Forms;

using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Business;

using Business.RemoveOrga;

namespace Business.RemoveOrga
{
    /// <summary>
    /// 拆迁单位管理
    /// </summary>
    public partial class FrmRemoveOrga : Form
    {
        public FrmRemoveOrga()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created in code by SetColumnShow, not by the designer, so it is null until the Load
        /// handler runs; every other method depends on that order.
        /// </summary>
        private Grid gridOrga;
        #region 窗体的初始化方法

        private void FrmRemoveOrga_Load(object sender, EventArgs e)
        {
            // Must run first because it creates gridOrga and defines the columns that FillGridOrga
            // writes into.
            SetColumnShow();

            FillGridOrga();
        }
        #endregion 窗体的初始化方法

        #region 窗体事件

        private void toolAdd_Click(object sender, EventArgs e)
        {
            // No row is passed here, unlike the edit path; the dialog is modal, so the reload
            // below runs only after it closes, whatever the user did in it.
            FrmRemoveOrgaDetail frod = new FrmRemoveOrgaDetail(null);
            frod.ShowDialog();
            FillGridOrga();
        }

        private void toolmodi_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so only the first selected node is considered.
            if (this.gridOrga.View.SelectedNodes[0] != null)
            {
                // The cast relies on the node's Tag holding the Biz_RemoveOrgaRow it was filled
                // from.
                Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow removeOrgaRow = (Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow)this.gridOrga.View.SelectedNodes[0].Tag; ;
                FrmRemoveOrgaDetail frod = new FrmRemoveOrgaDetail(removeOrgaRow);
                frod.ShowDialog();
                FillGridOrga();
            }
        }

        private void tooldel_Click(object sender, EventArgs e)
        {
            if (this.gridOrga.View.SelectedNodes[0] != null)
            {
                Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow removeOrgaRow = (Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaRow)this.gridOrga.View.SelectedNodes[0].Tag; ;
                // Deletion goes ahead only when the confirmation helper returns 1.
                if (MsgHelper.YNMSG("确定删除单位\"" + removeOrgaRow.sOrgaName + "\"吗?", 1)==1)
                {
                    bool b = DeleteOrga(removeOrgaRow.nOrgaId);
                    // When the update reports failure, nothing is shown and the grid keeps its
                    // current rows.
                    if (b)
                    {
                        MsgHelper.InfoMSG("单位\"" + removeOrgaRow.sOrgaName.ToString() + "\"已删除!");
                        FillGridOrga();
                    }
                }
            }
        }
        #endregion 窗体事件

        #region 公有方法

        #endregion 公有方法

        #region 私有方法

        /// <summary>
        /// 设置表格列的显示方式
        /// </summary>
        private void SetColumnShow()
        {
            gridOrga = new Grid();
            this.panel1.Controls.Add(gridOrga);
            gridOrga.Dock = DockStyle.Fill;
            gridOrga.ShowColumnHeader = true;
            gridOrga.View.FullRowSelect = true;       //是否整行选中            
            gridOrga.View.ClickEdit = true;           //单击编辑 
            gridOrga.View.ShowFooter = false;           //显示统计信息       
            gridOrga.View.MultiSelect = false;        //多选或单选         
            string[] strHeaderText = new string[] {
                "单位名称",
                "法人代表",
                "联系电话",
                "联系地址"                 
            };

            int[] nColWidth = new int[] { 
                200, 
                80, 
                80, 
                200,
                60
            };

            ControlDataType[] dataTypes = new ControlDataType[] {
                ControlDataType.String, ControlDataType.String,ControlDataType.String,ControlDataType.String 
            };

            BindedControlType[] bindedControlTypes = new BindedControlType[] {
                BindedControlType.TextBox, BindedControlType.TextBox,BindedControlType.TextBox,BindedControlType.TextBox
            };
            // The arrays are matched by position: column k takes its header, width, data type and
            // editor type from index k of each array.
            GridOperate.SetColumsShow(ref this.gridOrga, strHeaderText, nColWidth, dataTypes, bindedControlTypes);

        }

        /// <summary>
        /// 显示记录
        /// </summary>
        private void FillGridOrga()
        {
            Common.DataStructure.Biz_RemoveOrga bro = new Common.DataStructure.Biz_RemoveOrga();
            IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataBaseAction, CommonVariable.ConnectionString);
            string sql = string.Empty;
            sql += "SELECT * FROM " + bro._Biz_RemoveOrga.TableName;
            // Only rows whose void column is nonzero are loaded, so rows set to 0 by DeleteOrga
            // disappear on the next fill.
            sql += " WHERE " + bro._Biz_RemoveOrga.bVoidColumn + " <> 0";
            // Read returns a new typed dataset that replaces bro, so the table used below holds
            // the query result.
            bro = (Common.DataStructure.Biz_RemoveOrga)dbo.Read(bro.GetType(), bro._Biz_RemoveOrga.TableName, sql);
            dbo.Dispose();
            // The field order must follow the header order in SetColumnShow, since the grid maps
            // fields to columns by position.
            string[] strDesField = new string[] { 
                                        bro._Biz_RemoveOrga.sOrgaNameColumn.ColumnName, 
                                        bro._Biz_RemoveOrga.sRepresentativeColumn.ColumnName , 
                                        bro._Biz_RemoveOrga.sTelColumn.ColumnName , 
                                        bro._Biz_RemoveOrga.sAddressColumn.ColumnName 
                                   };
            //填充表格
            GridOperate.FillGrid(ref this.gridOrga, strDesField, bro._Biz_RemoveOrga);
        }

        /// <summary>
        /// 删除单位，把单位的"是否作废"字段设为"0"
        /// </summary>
        /// <param name="dOrgaId"></param>
        /// <returns></returns>
        private bool DeleteOrga(Decimal dOrgaId)
        {
            IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataBaseAction, CommonVariable.ConnectionString);
            Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaDataTable remOrgaDataTable = new Common.DataStructure.Biz_RemoveOrga.Biz_RemoveOrgaDataTable();
            string sql = string.Empty;
   
            sql += "UPDATE " + remOrgaDataTable.TableName;
            sql += " SET " + remOrgaDataTable.bVoidColumn.ColumnName ;
            sql += " = 0 WHERE " + remOrgaDataTable.nOrgaIdColumn.ColumnName ;
            // For example, an id of 15 yields UPDATE <table> SET <void column> = 0 WHERE <id
            // column> = 15, which hides the row instead of removing it.
            sql += " = " + dOrgaId.ToString().Trim();
            // The operator's result goes straight back to tooldel_Click, which refreshes the grid
            // only on true.
            bool b = dbo.ExcuteCommand(sql);
            dbo.Dispose();
            return b;
        }
        #endregion 私有方法

    }
}
