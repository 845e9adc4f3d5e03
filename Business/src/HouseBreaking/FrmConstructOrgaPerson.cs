/*
 * Lists construction-unit staff by joining each person to their organization, and offers add,
 * modify, delete and refresh from the toolbar. Each toolbar action first checks the current user's
 * right under the same action names declared in the FunctionModule attribute. Add and modify open
 * FrmAddOrModifyConstructPerson and reload the grid only when that dialog returns OK. Delete is a
 * soft delete that sets bVoid to 0, which the default query then filters out. OutSql, OutOrgaId
 * and OutOrgaName must be set before the form loads, because Load builds the columns, runs the
 * query and sets the title.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Common.DataStructure;
using Common.Enumerate;

using Business.SystemManagement;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

namespace Business.HouseBreaking
{
    [FunctionModule("施工专职管理员", "FrmConstructOrgaPerson", "新增|修改|删除|刷新")]
    public partial class FrmConstructOrgaPerson : Form
    {
        public FrmConstructOrgaPerson()
        {
            InitializeComponent();
        }

        private void FrmConstructOrgaPerson_Load(object sender, EventArgs e)
        {
            // This switches off the WinForms cross-thread access check for every control in the
            // process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The columns must exist before FillGridConstructOrgaPerson runs, because FillGrid
            // places the five mapped fields into them by position.
            SetColumnShow();
            FillGridConstructOrgaPerson();
            // A caller-supplied organization name is appended to the designer title, giving for
            // example "施工单位专职管理员(name)".
            if (!string.IsNullOrEmpty(OutOrgaName))
            {
                this.Text = this.Text + "(" + OutOrgaName + ")";
            }
        }
        #region  属性

        /// <summary>
        /// A replacement for the whole default SELECT. When it is non-empty it is run as given, so
        /// it must return the five fields in sColsNameMap.
        /// </summary>
        public string OutSql
        {
            get
            {
                return this.outSql;
            }
            set
            {
                this.outSql = value;
            }
        }
        /// <summary>
        /// An organization id passed to the add/modify dialog, presumably so new or edited people
        /// belong to that organization.
        /// </summary>
        public string OutOrgaId
        {
            get
            {
                return this.outorgaId;
            }
            set
            {
                this.outorgaId = value;
            }
        }
        /// <summary>
        /// Used only as a title suffix at load time; setting it after Load has no visible effect.
        /// </summary>
        public string OutOrgaName
        {
            get
            {
                return this.outorgaName;
            }
            set
            {
                this.outorgaName = value;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Buttons are told apart by their trimmed Text, so these strings must match the Text
        /// values set in InitializeComponent. Each branch returns after handling, so at most one
        /// action runs per click.
        /// </summary>
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            #region 新增

            if (e.ClickedItem.Text.Trim() == "新增")
            {
                if (!FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPerson", "新增")) return;
                FrmAddOrModifyConstructPerson frmAdd = new FrmAddOrModifyConstructPerson(null);
                frmAdd.currentWinType = PopupWindowType.Add;
                // The id is forwarded only when it is non-empty; otherwise the dialog keeps
                // whatever organization it sets itself.
                if (outorgaId!=string.Empty)
                {
                     frmAdd.OutNOrgaid=outorgaId;
                }
                if (frmAdd.ShowDialog() == DialogResult.OK)
                {
                    FillGridConstructOrgaPerson();
                }
                return;
            }

            #endregion

            #region 修改

            if (e.ClickedItem.Text.Trim() == "修改")
            {
                if (!FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPerson", "修改")) return;
                if (gridConstructOrgaPerson.View.SelectedNodes[0] != null)
                {
                    // The node Tag holds the typed data row that FillGrid bound, and it is handed
                    // to the dialog as the record to edit.
                    Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow dr = (Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow)gridConstructOrgaPerson.View.SelectedNodes[0].Tag;
                    FrmAddOrModifyConstructPerson frmModify = new FrmAddOrModifyConstructPerson(dr);
                    frmModify.currentWinType = PopupWindowType.Modify;
                    if (outorgaId != string.Empty)
                    {
                        frmModify.OutNOrgaid = outorgaId;
                    }
                    if (frmModify.ShowDialog() == DialogResult.OK)
                    {
                        FillGridConstructOrgaPerson();
                    }
                }
                return;
            }

            #endregion

            #region 删除

            if (e.ClickedItem.Text.Trim() == "删除")
            {
                if (!FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPerson", "删除")) return;
                if (gridConstructOrgaPerson.View.SelectedNodes[0] != null)
                {
                    // Span column 0 is the hidden person id and column 1 is the name, following
                    // the column order set in SetColumnShow.
                    decimal dId = Convert.ToDecimal(gridConstructOrgaPerson.View.SelectedNodes[0].Spans[0][0].Value);
                    string sName = gridConstructOrgaPerson.View.SelectedNodes[0].Spans[0][1].Value.ToString().Trim();
                    // Deletion proceeds only when YNMSG returns 1.
                    if (MsgHelper.YNMSG("确定删除管理员\"" + sName + "\"吗?", 1)==1)
                    {
                        // The confirmation message and the reload happen only when the UPDATE
                        // reports success.
                        if (DeleteConstructOrgaPerson(dId))
                        {
                            MsgHelper.InfoMSG("专职管理员" + sName + "已删除!");
                            FillGridConstructOrgaPerson();
                        }
                    }
                }
                return;
            }

            #endregion

            #region 刷新

            if (e.ClickedItem.Text.Trim() == "刷新")
            {
                if (!FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmConstructOrgaPerson", "刷新")) return;
                FillGridConstructOrgaPerson();
            }

            #endregion
        }
        private void toolExcel_Click(object sender, EventArgs e)
        {
            // The designer sets this button to Visible = false, so this export runs only if the
            // button is shown elsewhere.
            GridToExcel gridOfficeContactList = new GridToExcel(gridConstructOrgaPerson);
            gridOfficeContactList.TitleName = "专职管理员";
            gridOfficeContactList.PageHead = "打印日期:" + Common.BizVar.CurrentDateTime.ToShortDateString();
            gridOfficeContactList.PageEnd = "示例市管理单位";
            gridOfficeContactList.ToExcel();
        }

        /// <summary>
        /// 设置表格显示
        /// </summary>
        private void SetColumnShow()
        {
            // The five arrays are parallel: index i describes grid column i. Width 0 hides the id
            // column, which still carries the key that delete reads.
            string[] sColsName=new string[]{"人员Id","姓  名","电  话","联系地址","施工单位"};
            int[] nColWidth=new int[]{0,120,100,260,260};
            GarveVik.WinFormCtl.Shared.ControlDataType[] nColType=new GarveVik.WinFormCtl.Shared.ControlDataType[] { GarveVik.WinFormCtl.Shared.ControlDataType.联系Id,
            GarveVik.WinFormCtl.Shared.ControlDataType.文本框,GarveVik.WinFormCtl.Shared.ControlDataType.文本框,GarveVik.WinFormCtl.Shared.ControlDataType.文本框,
            GarveVik.WinFormCtl.Shared.ControlDataType.文本框};
            bool[] bReadOnly=new bool[]{false,true,true,true,true};
            GridOperate.SetColumsShow(ref gridConstructOrgaPerson, sColsName, nColWidth, nColType, null, bReadOnly);
        }

        /// <summary>
        /// 填充专职管理员列表
        /// </summary>
        private void FillGridConstructOrgaPerson()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Select, CommonVariable.ConnectionString);
            Biz_ConstructOrgaPerson drConstructOrgaperson = new Biz_ConstructOrgaPerson();
            string sql = string.Empty;
            // With no OutSql, the default query joins persons to Biz_ConstructOrga on nOrgaId and
            // keeps rows where both bVoid flags are non-zero, which means active in this code.
            if (outSql == string.Empty)
            {
                sql += "SELECT a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.nPersonIdColumn.ColumnName;
                sql += ",a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.sPersonNameColumn.ColumnName;
                sql += ",a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.sTelColumn.ColumnName;
                sql += ",a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.sAddressColumn.ColumnName;
                sql += ",a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.nOrgaIdColumn.ColumnName;
                sql += ",b.sOrgaName FROM " + drConstructOrgaperson._Biz_ConstructOrgaPerson.TableName;
                sql += " a,Biz_ConstructOrga b WHERE a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.nOrgaIdColumn;
                sql += " = b.nOrgaId AND a." + drConstructOrgaperson._Biz_ConstructOrgaPerson.bVoidColumn;
                sql += " <> 0 AND b.bVoid <> 0";
            }
            else
            {
                sql = outSql;
            }
            // The result is read into the typed dataset's Biz_ConstructOrgaPerson table, replacing
            // the empty instance created above.
            drConstructOrgaperson = (Biz_ConstructOrgaPerson)dbOperator.Read(typeof(Biz_ConstructOrgaPerson), drConstructOrgaperson._Biz_ConstructOrgaPerson.TableName, sql);
            // The map names the fields shown in columns 0 to 4. nOrgaId is selected by the default
            // query but not displayed.
            string[] sColsNameMap = new string[] { "nPersonId", "sPersonName", "sTel", "sAddress", "sOrgaName" };
            GridOperate.FillGrid(ref gridConstructOrgaPerson, sColsNameMap, drConstructOrgaperson._Biz_ConstructOrgaPerson);
            // Both the operator and the dataset are disposed after every fill, so each refresh
            // opens a new database operator.
            dbOperator.Dispose();
            drConstructOrgaperson.Dispose();
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="dPersonId">管理员主键</param>
        /// <returns></returns>
        private bool DeleteConstructOrgaPerson(decimal dPersonId)
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Select, CommonVariable.ConnectionString);
            Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonDataTable dtConstructOrgaperson = new Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonDataTable();
            string sql = string.Empty;
            // The UPDATE sets bVoid to 0 rather than deleting the row, so the record stays in the
            // table but drops out of the default list.
            sql += "UPDATE " + dtConstructOrgaperson.TableName;
            sql += " SET " + dtConstructOrgaperson.bVoidColumn.ColumnName;
            sql += " = 0 WHERE " + dtConstructOrgaperson.nPersonIdColumn.ColumnName;
            // The id is written straight into the SQL text, so a key of 12 produces "... WHERE
            // nPersonId = 12".
            sql += " = " + dPersonId.ToString().Trim();
            // The boolean result of ExcuteCommand is returned unchanged to the delete branch,
            // which decides whether to report success and reload.
            bool isOk = dbOperator.ExcuteCommand(sql);
            dbOperator.Dispose();
            dtConstructOrgaperson.Dispose();
            return isOk;
        }
        #endregion
    }
}
