/*
 * Edits one construction-organization record through hand-built SQL. On Load the qualification
 * combo is filled from Biz_OrgaLevel, the title gets a suffix from currentWinType, and any row
 * passed to the constructor is copied into the controls. On OK the name is validated, then an
 * UPDATE runs when a row was passed and an INSERT runs when none was, and success closes the
 * dialog with DialogResult.OK. OutUse turns the form into a read-only viewer whose extra buttons
 * open the person and check screens for the same row. Callers must set currentWinType, and call
 * OutUse if wanted, before showing the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common.Enumerate;
using Common.DataStructure;

using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.MsgBox;

using static Common.DataStructure.Biz_ConstructOrga;

namespace Business.HouseBreaking
{
    public partial class FrmAddOrModifyConstructOrga : Form
    {
        /// <summary>
        /// Record being edited; null means a new record will be inserted, otherwise updates target
        /// its nOrgaId and the person/check buttons read its id and name.
        /// </summary>
        private Biz_ConstructOrgaRow drCurrentConstructOrga = null;
        /// <summary>
        /// Only changes the title suffix in Load, so it must be set before the form is shown; it
        /// does not choose between insert and update.
        /// </summary>
        public PopupWindowType currentWinType = PopupWindowType.Add;

        public FrmAddOrModifyConstructOrga(Biz_ConstructOrgaRow drCurrentConstructOrga)
        {
            InitializeComponent();

            // The row is only stored here; copying it into controls waits for Load so the combo
            // already has its items.
            this.drCurrentConstructOrga = drCurrentConstructOrga;
        }

        private void FrmAddOrModifyConstructOrga_Load(object sender, EventArgs e)
        {
            // 初始化资质下拉框
            InitCmbConstructLevel();

            // Any other value leaves the title unchanged.
            switch (this.currentWinType)
            {
                case PopupWindowType.Add:

                    this.Text = this.Text + "[新增]";

                    break;

                case PopupWindowType.Modify:

                    this.Text = this.Text + "[修改]";

                    break;

                case PopupWindowType.Detail:

                    this.Text = this.Text + "[详情]";

                    break;
            }

            // Runs after InitCmbConstructLevel so FindByValue can locate the stored level among
            // the loaded items.
            if (this.drCurrentConstructOrga != null)
            {
                GetConstructOrga(this.drCurrentConstructOrga);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Failed validation leaves the dialog open with the user's input intact.
            if (!CheckBeforeSubmit())
            {
                return;
            }

            // Insert or update is decided by whether a row was passed, not by currentWinType; a
            // Detail window opened with a row would still update on OK.
            if (drCurrentConstructOrga != null)
            {
                if (ModifyConstructOrga())
                {
                    MsgHelper.InfoMSG("单位信息已修改!");
                }
                else
                {
                    MsgHelper.WarnMSG("单位信息修改失败!");

                    // Returning here leaves DialogResult unset so the form stays open for another
                    // try.
                    return;
                }
            }
            else
            {
                if (AddConstructOrga())
                {
                    MsgHelper.InfoMSG("新单位已添加!");
                }
                else
                {
                    MsgHelper.WarnMSG("新单位添加失败!");

                    return;
                }
            }

            // OK tells the caller that a record was written.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        #region 自建函数

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null is passed through unchanged.
            if (value == null)
            {
                return value;
            }

            // Doubles each single quote so the value stays inside its quoted SQL literal, e.g. A'B
            // becomes A''B.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 初始化施工单位资质下拉框
        /// </summary>
        private void InitCmbConstructLevel()
        {
            DataSet dsConstructLevel = new DataSet();
            // Each database method creates its own operator and disposes it before returning.
            IDbOperator dboConstructLevel = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Automatic, CommonVariable.ConnectionString);
            // Only levels whose sLevelType is constructorga are offered.
            string strQueryConstructLevelSql = "SELECT * FROM Biz_OrgaLevel WHERE sLevelType = 'constructorga'";
            dsConstructLevel = dboConstructLevel.Read(strQueryConstructLevelSql);
            // With no result, or no tables, the combo is left with no items.
            if (dsConstructLevel == null)
            {
                dboConstructLevel.Dispose();

                return;
            }

            if (dsConstructLevel.Tables.Count <= 0)
            {
                dsConstructLevel.Dispose();
                dboConstructLevel.Dispose();

                return;
            }

            // nLevelId becomes each item's value and sLevelName its displayed text.
            ComboxOperate.InitCombox(cmbConstructLevel, dsConstructLevel.Tables[0], "nLevelId", "sLevelName");

            dsConstructLevel.Dispose();
            dboConstructLevel.Dispose();
        }

        /// <summary>
        /// 获取施工单位对象
        /// </summary>
        /// <param name="drConstructOrga"></param>
        private void GetConstructOrga(Biz_ConstructOrgaRow drConstructOrga)
        {
            // Each field has its own try so one failing read, such as a DBNull column on the typed
            // row, skips only that field and the rest still load.
            try { txtsOrgaName.Text = drConstructOrga.sOrgaName.Trim(); }
            catch { }

            // The stored dLicDate goes through DateCon.FormatDate before it reaches the picker.
            try { dTPRelease.Value = DateCon.FormatDate(drConstructOrga.dLicDate); }
            catch { }

            // The level is matched by its string form against the combo items' values, and the
            // resulting index is selected.
            try { cmbConstructLevel.SelectedIndex = ComboxOperate.FindByValue(cmbConstructLevel, drConstructOrga.nLevel.ToString().Trim()); }
            catch { }

            try { tbLicNo.Text = drConstructOrga.slicNo.Trim(); }
            catch { }

            try { txtsRepresentative.Text = drConstructOrga.sRepresentative.Trim(); }
            catch { }

            try { txtsTel.Text = drConstructOrga.sTel.Trim(); }
            catch { }

            try { txtsAddress.Text = drConstructOrga.sAddress.Trim(); }
            catch { }
        }

        /// <summary>
        /// 添加施工单位
        /// </summary>
        /// <returns></returns>
        private bool AddConstructOrga()
        {
            bool bHasSucc = false;

            IDbOperator dboConstructOrga = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Automatic, CommonVariable.ConnectionString);
            Biz_ConstructOrgaDataTable dtConstructOrga = new Biz_ConstructOrgaDataTable();
            // The new key comes from BizComFunction.GetKey with this table's key column and table
            // name, and is written unquoted as a number.
            string strOrgaId = BizComFunction.GetKey(dtConstructOrga.nOrgaIdColumn.ColumnName, dtConstructOrga.TableName);

            string strAddConstructOrgaSql = string.Empty;
            // Table and column names come from the typed DataTable, so the statement follows the
            // schema's names.
            strAddConstructOrgaSql = strAddConstructOrgaSql + "INSERT INTO " + dtConstructOrga.TableName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + " (" + dtConstructOrga.nOrgaIdColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.sOrgaNameColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.dLicDateColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.nLevelColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.slicNoColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.sRepresentativeColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.sTelColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.sAddressColumn.ColumnName;
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + dtConstructOrga.bVoidColumn.ColumnName;
            // Values must stay in the same order as the column list above.
            strAddConstructOrgaSql = strAddConstructOrgaSql + ") VALUES (" + strOrgaId;
            strAddConstructOrgaSql = strAddConstructOrgaSql + ",'" + EscapeSql(txtsOrgaName.Text.Trim());
            // The date is written as an unquoted eight-digit number of year, month and day with no
            // separators.
            strAddConstructOrgaSql = strAddConstructOrgaSql + "'," + dTPRelease.Value.ToString("yyyyMMdd");
            // The selected item's value, the nLevelId loaded into the combo, is written unquoted.
            strAddConstructOrgaSql = strAddConstructOrgaSql + "," + ((ComboBoxItem)cmbConstructLevel.SelectedItem).Value.Trim();
            strAddConstructOrgaSql = strAddConstructOrgaSql + ",'" + EscapeSql(tbLicNo.Text.Trim());
            strAddConstructOrgaSql = strAddConstructOrgaSql + "','" + EscapeSql(txtsRepresentative.Text.Trim());
            strAddConstructOrgaSql = strAddConstructOrgaSql + "','" + EscapeSql(txtsTel.Text.Trim());
            strAddConstructOrgaSql = strAddConstructOrgaSql + "','" + EscapeSql(txtsAddress.Text.Trim());
            // New records are stored with bVoid set to 1.
            strAddConstructOrgaSql = strAddConstructOrgaSql + "',1)";

            // The success flag from ExcuteCommand is returned to btnOk_Click, which picks the
            // message and whether to close.
            bHasSucc = dboConstructOrga.ExcuteCommand(strAddConstructOrgaSql);

            // Both objects are disposed after the command, whatever its result.
            dboConstructOrga.Dispose();
            dtConstructOrga.Dispose();

            return bHasSucc;
        }

        /// <summary>
        /// 修改施工单位
        /// </summary>
        /// <returns></returns>
        private bool ModifyConstructOrga()
        {
            bool bHasSucc = false;

            IDbOperator dboConstructOrga = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Automatic, CommonVariable.ConnectionString);
            Biz_ConstructOrgaDataTable dtConstructOrga = new Biz_ConstructOrgaDataTable();

            string strModifyConstructOrgaSql = string.Empty;
            // Sets the same fields as the insert except the key and bVoid, which keep their stored
            // values.
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "UPDATE " + dtConstructOrga.TableName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " SET " + dtConstructOrga.sOrgaNameColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = '" + EscapeSql(txtsOrgaName.Text.Trim());
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "'," + dtConstructOrga.dLicDateColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = " + dTPRelease.Value.ToString("yyyyMMdd");
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "," + dtConstructOrga.nLevelColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = " + ((ComboBoxItem)cmbConstructLevel.SelectedItem).Value.Trim();
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "," + dtConstructOrga.slicNoColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = '" + EscapeSql(tbLicNo.Text.Trim());
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "'," + dtConstructOrga.sRepresentativeColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = '" + EscapeSql(txtsRepresentative.Text.Trim());
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "'," + dtConstructOrga.sTelColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = '" + EscapeSql(txtsTel.Text.Trim());
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "'," + dtConstructOrga.sAddressColumn.ColumnName;
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = '" + EscapeSql(txtsAddress.Text.Trim());
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + "' WHERE " + dtConstructOrga.nOrgaIdColumn.ColumnName;
            // Targets the stored row's key; btnOk_Click only calls this when that row is non-null.
            strModifyConstructOrgaSql = strModifyConstructOrgaSql + " = " + this.drCurrentConstructOrga.nOrgaId.ToString().Trim();

            bHasSucc = dboConstructOrga.ExcuteCommand(strModifyConstructOrgaSql);

            dboConstructOrga.Dispose();
            dtConstructOrga.Dispose();

            return bHasSucc;
        }

        /// <summary>
        /// 提交前进行检查
        /// </summary>
        /// <returns></returns>
        private bool CheckBeforeSubmit()
        {
            // Only the name is required; after Trim, whitespace alone counts as empty.
            bool bOtherwise = true;

            if (txtsOrgaName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入单位名称!");

                return false;
            }

            return bOtherwise;
        }

        /// <summary>
        /// 外部调用
        /// </summary>
        public void OutUse()
        {
            // Hiding OK removes the only path that writes to the database, while the person and
            // check buttons, hidden by default, become available.
            btnOk.Visible = false;
            btnPersonInfo.Visible = true;
            btnCheckInfo.Visible = true;

            // Only direct TextBox children of the group box become read-only; the date picker is
            // not a TextBox and keeps its state.
            foreach (Control ctl in groupBoxOragInfo.Controls)
            {
                if (ctl is TextBox)
                {

                    ((TextBox)ctl).ReadOnly = true;
                }
            }

            // The combo is disabled and given a white background so it looks like the read-only
            // text boxes.
            cmbConstructLevel.Enabled = false;
            cmbConstructLevel.BackColor = System.Drawing.Color.White;
        }

        #endregion

        //单位人员管理界面
        private void btnPersonInfo_Click(object sender, EventArgs e)
        {
            // Reads the stored row, which is expected to exist because this button is only shown
            // by OutUse.
            FrmConstructOrgaPerson fCOP = new FrmConstructOrgaPerson();
            fCOP.WindowState = FormWindowState.Maximized;
            // Lists this organization's persons whose bVoid is nonzero, adding the organization
            // name as a constant sOrgaName column with its quotes doubled.
            fCOP.OutSql = "select *,'" + EscapeSql(this.drCurrentConstructOrga.sOrgaName) + "' as sOrgaName from Biz_ConstructOrgaPerson where nOrgaId = " + this.drCurrentConstructOrga.nOrgaId.ToString() + " and bVoid <> 0";
            fCOP.OutOrgaId = this.drCurrentConstructOrga.nOrgaId.ToString();
            fCOP.OutOrgaName = this.drCurrentConstructOrga.sOrgaName.Trim();
            fCOP.ShowDialog();
        }

        //条件检查登记管理界面
        private void btnCheckInfo_Click(object sender, EventArgs e)
        {
            FrmConstructOrgaPoints oPoints = new FrmConstructOrgaPoints();
            oPoints.WindowState = FormWindowState.Maximized;
            // The check screen receives the organization's id as a string and its trimmed name.
            oPoints.Orgaid = this.drCurrentConstructOrga.nOrgaId.ToString();
            oPoints.OrgaName = this.drCurrentConstructOrga.sOrgaName.Trim();
            oPoints.ShowDialog();
        }
    }
}
