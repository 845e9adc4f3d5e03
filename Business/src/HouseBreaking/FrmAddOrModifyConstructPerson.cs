/*
 * Adds a full-time manager record for a construction contractor, or edits an existing one,
 * depending on whether the constructor gets a row. The caller may set OutNOrgaid, ConditonOrgaId
 * and currentWinType before showing the form, because only the Load handler reads them. On load
 * the form fills the contractor combo box from the database and may limit or lock it. It then
 * copies a given row into the inputs and selects that row's contractor. OK validates the name and
 * writes the inputs into either a new row or a freshly read copy. The form closes with
 * DialogResult.OK only when db.Update succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using Common.Enumerate;

namespace Business.HouseBreaking
{
    /// <summary>
    /// 增加或修改施工单位专职管理员信息窗口
    /// 如果参数设置为空，则是添加，否则为修改
    /// </summary>
    public partial class FrmAddOrModifyConstructPerson : Form
    {
        #region 窗口成员
        /// <summary>
        /// 当前修改记录
        /// </summary>
        private Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow drCurrentConstructPerson = null;

        /// <summary>
        /// 当前窗口类型 新增[Add]/修改[Modify]/详情[Detail]
        /// </summary>
        public PopupWindowType currentWinType = PopupWindowType.Add;

        /// <summary>
        /// 外部指定人员所在单位ID
        /// </summary>
        private string outNOrgaid = string.Empty;

        /// <summary>
        /// 外部指定需要显示的施工单位
        /// </summary>
        private string conditonOrgaid = string.Empty;
        #endregion

        #region 属性
        /// <summary>
        /// 外部指定人员所在单位ID
        /// </summary>
        public string OutNOrgaid
        {
            // Read once, in InitcmbConstructOrga during Load. When it is non-empty, that
            // contractor is selected and the combo box is disabled so the user cannot change it.
            get { return outNOrgaid; }
            set { outNOrgaid = value; }
        }

        /// <summary>
        /// 外部指定需要显示的施工单位，多个id以逗号分隔
        /// </summary>
        public string ConditonOrgaId
        {
            // Setting this after the form has loaded does not refilter the list, because only the
            // Load path reads it.
            get { return conditonOrgaid; }
            set { conditonOrgaid = value; }
        }
        #endregion

        #region 构造
        /// <summary>
        /// Pass null to add a record. Pass a row to prefill the inputs and to update the stored
        /// record with that row's nPersonId. The row passed in is only read: SaveConstructPerson
        /// edits a copy read again from the database.
        /// </summary>
        public FrmAddOrModifyConstructPerson(Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow drCurrentConstructPerson)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();
            this.drCurrentConstructPerson = drCurrentConstructPerson;
        }
        #endregion

        #region 窗口事件
        /// <summary>
        /// 专职管理员窗口载入事件
        /// </summary>
        private void FrmAddOrModifyConstructPerson_Load(object sender, EventArgs e)
        {
            //施工单位下拉框
            InitcmbConstructOrga();

            // currentWinType only picks the title suffix. Whether OK inserts or updates is decided
            // by drCurrentConstructPerson.
            switch (currentWinType)
            {
                case PopupWindowType.Add:
                    Text += "[新增]";
                    break;
                case PopupWindowType.Modify:
                    Text += "[修改]";
                    break;
                case PopupWindowType.Detail:
                    Text += "[详情]";
                    break;
            }

            // This runs after InitcmbConstructOrga because GetConstructPerson selects the row's
            // contractor by value among the items already loaded.
            if (drCurrentConstructPerson != null)
            {
                GetConstructPerson(drCurrentConstructPerson);
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // On a failed check CheckBeforeSubmit has already shown its own warning, so the
                // dialog just stays open.
                if (!CheckBeforeSubmit())
                {
                    return;
                }
                // A false result from db.Update, or any exception (reported by the catch below),
                // leaves the dialog open with no DialogResult set.
                if (SaveConstructPerson())
                {
                    if (drCurrentConstructPerson != null)
                    {
                        MsgHelper.InfoMSG("管理员\"" + txtsPersonName.Text.Trim() + "\"的信息已修改!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("新管理员\"" + txtsPersonName.Text.Trim() + "\"已添加!");
                    }
                }
                else
                {
                    MsgHelper.WarnMSG("保存失败!");
                    return;
                }
                // DialogResult.OK is reached only after a successful save. Cancel and the failure
                // paths never set it.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ce)
            {
                MsgHelper.WarnMSG(ce.Message);
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region 窗口操作函数
        /// <summary>
        /// 施工单位菜单初始化
        /// </summary>
        private void InitcmbConstructOrga()
        {
            // The operator lives only for this using block and is disposed after the single read.
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
                Biz_ConstructOrga ds = new Biz_ConstructOrga();
                // Only contractors whose bVoid is not 0 are listed, as in the manager list.
                string condition = ds._Biz_ConstructOrga.bVoidColumn.ColumnName + " <> 0";
                List<object> ids = new List<object>();
                // An empty ConditonOrgaId adds no id filter, so every contractor with bVoid not 0
                // is listed.
                if (conditonOrgaid != string.Empty)
                {
                    // Only the whole numbers of the list reach the SQL; for "3,7" the filter
                    // becomes "bVoid <> 0 and (nOrgaId in (@p0,@p1))" with the values 3 and 7.
                    condition = condition + " and (" + ds._Biz_ConstructOrga.nOrgaIdColumn.ColumnName + " in (" + ToIdList(conditonOrgaid, ids) + "))";
                }

                // The ids array fills the @p markers in the order ToIdList wrote them, so the two
                // must stay in step. With no filter the array is empty.
                ds = (Biz_ConstructOrga)db.Read(typeof(Biz_ConstructOrga), ds._Biz_ConstructOrga.TableName,
                        "SELECT * FROM " + ds._Biz_ConstructOrga.TableName + " WHERE " + condition, ids.ToArray());
                // InitCombox is skipped when no contractor matches.
                if (ds._Biz_ConstructOrga.Rows.Count > 0)
                {
                    ComboxOperate.InitCombox(cmbConstructOrga,
                           ds._Biz_ConstructOrga,
                           ds._Biz_ConstructOrga.nOrgaIdColumn.ColumnName,
                           ds._Biz_ConstructOrga.sOrgaNameColumn.ColumnName);
                }

                // The preset contractor can only be found once the list is filled.
                if (OutNOrgaid != string.Empty)
                {
                    // FindByValue matches OutNOrgaid against the item values, which are the
                    // nOrgaId values filled in above.
                    cmbConstructOrga.SelectedIndex = ComboxOperate.FindByValue(cmbConstructOrga, OutNOrgaid);
                    cmbConstructOrga.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 获取专职管理员
        /// </summary>
        private void GetConstructPerson(Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow drConstructPerson)
        {
            try
            {
                // A failure reading the name skips the phone, address and contractor too. The
                // outer catch reports it.
                this.txtsPersonName.Text = drConstructPerson.sPersonName.Trim();
                // Phone and address each have their own empty catch, so a failed read leaves that
                // box with its current text and the fill continues.
                try
                {
                    this.txtsTel.Text = drConstructPerson.sTel.Trim();
                }
                catch
                { }
                try
                {
                    this.txtsAddress.Text = drConstructPerson.sAddress.Trim();
                }
                catch
                { }
                // The contractor is matched as text: nOrgaId is a decimal and is turned into a
                // string before FindByValue compares it with the item values.
                this.cmbConstructOrga.SelectedIndex = ComboxOperate.FindByValue(cmbConstructOrga, drConstructPerson.nOrgaId.ToString().Trim());
            }
            catch (Exception ee)
            {
                MsgHelper.WarnMSG(ee.Message);
                return;
            }
        }

        /// <summary>
        /// 保存专职管理员：修改时改当前人员的记录，添加时新增一条有效(bVoid = 1)的记录
        /// </summary>
        private bool SaveConstructPerson()
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
                Biz_ConstructOrgaPerson ds = new Biz_ConstructOrgaPerson();
                Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow dr;
                // The edit path changes a freshly read row, so drCurrentConstructPerson keeps its
                // old values even after a successful save.
                if (drCurrentConstructPerson != null)
                {
                    // The whole stored row is read again: the list selects only some of its columns.
                    string sql = "SELECT * FROM " + ds._Biz_ConstructOrgaPerson.TableName + " WHERE " + ds._Biz_ConstructOrgaPerson.nPersonIdColumn.ColumnName + " = @p0";
                    ds = (Biz_ConstructOrgaPerson)db.Read(typeof(Biz_ConstructOrgaPerson), ds._Biz_ConstructOrgaPerson.TableName, sql, drCurrentConstructPerson.nPersonId);
                    dr = (Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow)ds._Biz_ConstructOrgaPerson.Rows[0];
                }
                else
                {
                    dr = ds._Biz_ConstructOrgaPerson.NewBiz_ConstructOrgaPersonRow();
                    // The new key comes from BizComFunction.GetKey for the nPersonId column of
                    // this table, converted to decimal for the typed column.
                    dr.nPersonId = Convert.ToDecimal(BizComFunction.GetKey(ds._Biz_ConstructOrgaPerson.nPersonIdColumn.ColumnName, ds._Biz_ConstructOrgaPerson.TableName));
                    dr.bVoid = 1;
                    // The new row must be added to the table; a row from
                    // NewBiz_ConstructOrgaPersonRow that is not added is not part of the table
                    // passed to db.Update.
                    ds._Biz_ConstructOrgaPerson.AddBiz_ConstructOrgaPersonRow(dr);
                }
                // These assignments serve both paths. An empty phone or address is stored as ""
                // after Trim.
                dr.sPersonName = this.txtsPersonName.Text.Trim();
                dr.sTel = this.txtsTel.Text.Trim();
                dr.sAddress = this.txtsAddress.Text.Trim();
                // The selected item's Value is the contractor id text set by InitCombox. If
                // Convert.ToDecimal throws, btnOk_Click's catch shows the message.
                dr.nOrgaId = Convert.ToDecimal(((ComboBoxItem)this.cmbConstructOrga.SelectedItem).Value.Trim());
                // The result of db.Update is returned unchanged and decides the message
                // btnOk_Click shows.
                return db.Update(ds, ds._Biz_ConstructOrgaPerson.TableName);
            }
        }

        /// <summary>
        /// 窗口提交数据前检查
        /// </summary>
        /// <returns>检查是否通过</returns>
        private bool CheckBeforeSubmit()
        {
            // Only the name is required: a name of spaces fails after Trim, while phone and
            // address may be empty.
            if (this.txtsPersonName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入人员姓名!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 只保留逗号分隔的整数id: each goes into <paramref name="values"/>, its marker into the list returned
        /// </summary>
        private static string ToIdList(string ids, List<object> values)
        {
            List<string> list = new List<string>();
            // For example, " 3, x ,7,,8.5" splits into "3", "x", "7", "" and "8.5". Only 3 and 7
            // parse as int, giving "@p0,@p1" and the values 3 and 7. Marker numbers follow
            // values.Count, so a list that already holds values continues from its count.
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    list.Add("@p" + values.Count);
                    values.Add(id);
                }
            }
            // If no part parses, the result is an empty string and values gets nothing new.
            return string.Join(",", list.ToArray());
        }
        #endregion
    }
}
