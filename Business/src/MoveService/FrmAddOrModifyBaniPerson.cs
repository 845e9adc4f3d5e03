/*
 * Shows one person row from the Biz_BaniOrgaPerson table and writes it back with INSERT or UPDATE
 * SQL built as strings. Load fills the unit drop-down from Biz_BaniOrga first and then copies the
 * passed row into the controls, so the row's unit can be found by value. The OK button checks the
 * name, then adds or modifies the person depending on whether a row was passed to the constructor.
 * After that write succeeds, it logs change-history rows through AddChangesRecord and saves the
 * free-text note through SavePoints. Each database step opens its own connection through
 * DbProvider. ShowChange turns the form into a read-only view that has a change-record button
 * instead of OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;

using Common;
using Common.Enumerate;

namespace Business.MoveService
{
    /// <summary>
    /// 增加或修改动迁单位人员信息窗口
    /// 如果参数设置为空，则是添加，否则为修改
    /// </summary>
    public partial class FrmAddOrModifyBaniPerson : Form
    {
        #region 窗口成员
        /// <summary>
        /// 当前修改记录
        /// </summary>
        private Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow drCurrentBaniOrgaPerson = null;

        /// <summary>
        /// 当前窗口类型 新增[Add]/修改[Modify]/详情[Detail]
        /// </summary>
        public PopupWindowType currentWinType = PopupWindowType.Add;

        /// <summary>
        /// 是否显示变更记录
        /// </summary>
        private bool showchange = false;

        /// <summary>
        /// 外部指定人员所在单位ID
        /// </summary>
        private string outNOrgaid = string.Empty;

        /// <summary>
        /// 外部指定需要显示的动迁单位
        /// </summary>
        private string conditonOrgaid = string.Empty;
        #endregion

        #region 属性
        /// <summary>
        /// 是否显示变更记录
        /// </summary>
        public bool ShowChange
        {
            get { return showchange; }
            set { showchange = value; }
        }

        /// <summary>
        /// 外部指定人员所在单位ID
        /// </summary>
        public string OutNOrgaid
        {
            // Must be set before the form loads; InitcmbBaniOrga reads it to preselect this unit
            // in the drop-down and disable the drop-down.
            get { return outNOrgaid; }
            set { outNOrgaid = value; }
        }

        /// <summary>
        /// 外部指定需要显示的动迁单位
        /// </summary>
        public string ConditonOrgaId
        {
            // Spliced into an "in (...)" list, so it is expected to hold comma-separated numeric
            // unit ids such as "3,7"; empty leaves the list unfiltered apart from bVoid.
            get { return conditonOrgaid; }
            set { conditonOrgaid = value; }
        }
        #endregion

        #region 构造
        /// <summary>
        /// A null row makes OK insert a new person; a non-null row makes OK update that person, and
        /// its values are later compared with the edited fields to detect changes.
        /// </summary>
        public FrmAddOrModifyBaniPerson(Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow drCurrentBaniOrgaPerson)
        {
           
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();
            this.drCurrentBaniOrgaPerson = drCurrentBaniOrgaPerson;
        }
        #endregion

        #region 窗口事件
        /// <summary>
        ///  动迁单位人员窗口载入事件
        /// </summary>
        private void FrmAddOrModifyBaniPerson_Load(object sender, EventArgs e)
        {
            //动迁单位下拉框
            InitcmbBaniOrga();

            // With ShowChange true, the change-record button replaces OK, the text boxes become
            // read-only and the drop-down is disabled.
            btnChangeRecord.Visible = ShowChange;
            btnOk.Visible = !ShowChange;
            // Only text boxes placed directly on tabPage1 are reached here, which is why txtPoint
            // on tabPage2 is set separately below.
            foreach (Control ctr in this.tabPage1.Controls)
            {
                if (ctr is TextBox)
                {
                    (ctr as TextBox).ReadOnly = ShowChange;
                }
            }
            this.txtPoint.ReadOnly = showchange;
            // This runs after InitcmbBaniOrga, so this assignment decides the drop-down's final
            // Enabled state.
            cmbBaniOrga.Enabled = !ShowChange;
            cmbBaniOrga.BackColor = Color.White;
            
            // The window type only adds a suffix to the title; whether OK adds or modifies depends
            // on the constructor row, not on this value.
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

            // Runs after the drop-down is filled, so GetBaniPerson can select the person's unit by
            // its id.
            if (drCurrentBaniOrgaPerson != null)
            {
                GetBaniPerson(drCurrentBaniOrgaPerson);
            }
        }
        /// <summary>
        /// 变更记录
        /// </summary>
        private void btnChangeRecord_Click(object sender, EventArgs e)
        { 
            Business.ListForms.FrmPersonChangeRecordList frm = new Business.ListForms.FrmPersonChangeRecordList(1);
            // Reads the constructor row, so this button needs a form that was opened with an
            // existing person.
            frm.nPersonId = this.drCurrentBaniOrgaPerson.nPersonId.ToString();
            frm.sPersonName = this.drCurrentBaniOrgaPerson.sPersonName.Trim();
            frm.ShowDialog();
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The only check is that a name was entered; the other fields may be empty.
                if (!CheckBeforeSubmit())
                {
                    return;
                }
                // Chooses the path by the constructor row rather than by currentWinType.
                if (drCurrentBaniOrgaPerson != null)///修改
                {
                    //修改单位操作
                    if (ModifyBaniPerson())
                    {
                        MsgHelper.InfoMSG("员工\"" + drCurrentBaniOrgaPerson.sPersonName.Trim() + "\"的信息已修改!");
                    }
                    else
                    {
                        // On a failed write the method returns without closing, so the user can
                        // retry or cancel.
                        return;
                    }
                }
                else  //添加
                {
                    if (AddBaniPerson())
                    {
                        MsgHelper.InfoMSG("新员工\"" + txtsPersonName.Text.Trim() + "\"已添加!");
                    }
                    else
                    {
                        return;
                    }
                }
                // The dialog closes with OK only when the add or modify command succeeded.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ce)
            {
                // Any exception from validation, SQL building or the database is shown as a
                // warning, and the dialog stays open.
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
        /// 动迁单位菜单初始化
        /// </summary>
        private void InitcmbBaniOrga()
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
            Biz_BaniOrga ds = new Biz_BaniOrga();
            // Lists only units whose bVoid column is nonzero; AddBaniPerson writes bVoid as 1,
            // which matches this filter. With conditonOrgaid "3,7" the filter becomes "bVoid <> 0
            // and (nOrgaId in (3,7))".
            string condition = ds._Biz_BaniOrga.bVoidColumn.ColumnName + " <> 0";
            if (conditonOrgaid != string.Empty)
            {
                condition = condition + " and (" + ds._Biz_BaniOrga.nOrgaIdColumn.ColumnName + " in (" + conditonOrgaid + "))";
            }

            ds = (Biz_BaniOrga)db
                    .Read(typeof(Biz_BaniOrga),
                    new string[] { ds._Biz_BaniOrga.TableName },
                    new string[] { condition });
            // With no matching units the drop-down is left unfilled.
            if (ds._Biz_BaniOrga.Rows.Count > 0)
            {
                ComboxOperate.InitCombox(cmbBaniOrga,
                       ds._Biz_BaniOrga,
                       ds._Biz_BaniOrga.nOrgaIdColumn.ColumnName,
                       ds._Biz_BaniOrga.sOrgaNameColumn.ColumnName);
            }

            if (OutNOrgaid != string.Empty)
            {
                // Preselects the externally given unit and disables the drop-down so the person is
                // placed in that unit.
                cmbBaniOrga.SelectedIndex = ComboxOperate.FindByValue(cmbBaniOrga, OutNOrgaid);
                cmbBaniOrga.Enabled = false;
            }
            }
        }

        /// <summary>
        /// 获取动迁单位人员
        /// </summary>
        private void GetBaniPerson(Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow drBaniOrgaPerson)
        {
            // The outer try covers the name, the unit selection and the note query; if one of them
            // fails, a warning is shown and the fields already filled keep their values.
            try
            {
                this.txtsPersonName.Text = drBaniOrgaPerson.sPersonName;
                // Each optional column is read in its own try, so a column property that throws
                // (for example on a null value in a typed row) leaves only that box empty and does
                // not stop the rest.
                try
                {
                    this.txtsSex.Text = drBaniOrgaPerson.sSex;
                }
                catch { }
                try
                {
                    this.txtsStudy.Text = drBaniOrgaPerson.sStudy;
                }
                catch { }
                try
                {
                    this.txtsLevel.Text = drBaniOrgaPerson.sLevel;
                }
                catch { }
                // The unit id is matched against the values that InitcmbBaniOrga gave the
                // drop-down items.
                this.cmbBaniOrga.SelectedIndex = ComboxOperate.FindByValue(cmbBaniOrga, drBaniOrgaPerson.nOrgaId.ToString().Trim());
                try
                {
                    this.txtsTel.Text = drBaniOrgaPerson.sTel.Trim();
                }
                catch
                { }
                try
                {
                    this.txtsIdentity.Text = drBaniOrgaPerson.sIdentity.Trim();
                }
                catch
                { }
                try
                {
                    this.txtsLicNo.Text = drBaniOrgaPerson.sLicNo.Trim();
                }
                catch
                { }
                using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                                    CommonVariable.ConnectionString))
                {
                    // The note lives in Biz_PersonPoint, keyed by person id and the BaniOrgaPerson
                    // point type; SavePoints uses the same key.
                    string sql = "SELECT sPoint FROM Biz_PersonPoint WHERE nPersonId = " + drBaniOrgaPerson.nPersonId + " AND nType = " + (int)PersonPointType.BaniOrgaPerson;
                    this.txtPoint.Text = db.QueryScalar(sql);
                }

            }
            catch (Exception ee)
            {
                MsgHelper.WarnMSG(ee.Message);
                return;
            }
        }
        /// <summary>
        /// 添加动迁单位人员
        /// </summary>
        private bool AddBaniPerson()
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable dtBaniPerson = new Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable();

            // The new id is taken before the insert and reused for the change record and the note,
            // so all three rows refer to the same person.
            string nPersonId = BizComFunction.GetKey(dtBaniPerson.nPersonIdColumn.ColumnName, dtBaniPerson.TableName);
            string sql = "";
            sql =
                "INSERT INTO " + dtBaniPerson.TableName;
            sql +=
                " (" + dtBaniPerson.nPersonIdColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sPersonNameColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sSexColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sStudyColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sLevelColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sTelColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sIdentityColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.sLicNoColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.nOrgaIdColumn.ColumnName;
            sql +=
                "," + dtBaniPerson.bVoidColumn.ColumnName;
            sql +=
                ") VALUES (";
            sql +=
                nPersonId;
            // SqlText doubles single quotes, so a name such as O'Neil is written as 'O''Neil'.
            sql += "," + "'" + SqlText(this.txtsPersonName.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsSex.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsStudy.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsLevel.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsTel.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsIdentity.Text.Trim()) + "'";
            sql += "," + "'" + SqlText(this.txtsLicNo.Text.Trim()) + "'";
            // The unit id from the selected item's Value is written without quotes, as a numeric
            // column value.
            sql += "," + ((ComboBoxItem)this.cmbBaniOrga.SelectedItem).Value.Trim();
            // bVoid is written as 1, so the new person's row carries the same nonzero flag that
            // the unit filter in InitcmbBaniOrga looks for.
            sql += ",1)";
            bool value = db.ExcuteCommand(sql);
            // The history row and the note are written only after the insert succeeds; their
            // outcome does not change the value returned to btnOk_Click.
            if (value)
            {
                AddChangesRecord(nPersonId, PersonChangeType.AddPerson, "添加此人信息");

                SavePoints(nPersonId);
            }
            return value;
            }

        }
        /// <summary>
        /// 编辑动迁单位人员
        /// </summary>
        private bool ModifyBaniPerson()
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable dtBaniPerson = new Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable();

            //修改语句
            string sql = "";
            sql =
                "UPDATE " + dtBaniPerson.TableName;
            sql +=
                " SET ";
            sql +=
                dtBaniPerson.sPersonNameColumn.ColumnName + " = " + "'" + SqlText(this.txtsPersonName.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sSexColumn.ColumnName + " = " + "'" + SqlText(this.txtsSex.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sStudyColumn.ColumnName + " = " + "'" + SqlText(this.txtsStudy.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sLevelColumn.ColumnName + " = " + "'" + SqlText(this.txtsLevel.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sTelColumn.ColumnName + " = " + "'" + SqlText(this.txtsTel.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sIdentityColumn.ColumnName + " = " + "'" + SqlText(this.txtsIdentity.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.sLicNoColumn.ColumnName + " = " + "'" + SqlText(this.txtsLicNo.Text.Trim()) + "',";
            sql +=
                dtBaniPerson.nOrgaIdColumn.ColumnName + " = " + ((ComboBoxItem)this.cmbBaniOrga.SelectedItem).Value.Trim();
            sql +=
                " WHERE " + dtBaniPerson.nPersonIdColumn.ColumnName;
            // The row is found by the original row's id, so the person id itself is never changed.
            sql +=
                " = " + drCurrentBaniOrgaPerson.nPersonId.ToString().Trim();
            bool value = db.ExcuteCommand(sql);
            if (value)
            {
                //记录资质变更
                string oldsLevel = Convert.ToString(drCurrentBaniOrgaPerson[dtBaniPerson.sLevelColumn.ColumnName]).Trim();
                // The old value is read through the indexer with Convert.ToString, which turns a
                // database null into an empty string before the comparison. For example, a change
                // from A to B logs "原资质:A,新资质:B".
                string newsLevel = txtsLevel.Text.Trim();
                if (oldsLevel != newsLevel)
                {

                    AddChangesRecord(drCurrentBaniOrgaPerson.nPersonId.ToString().Trim(), PersonChangeType.PermitChange, "原资质:" + oldsLevel + ",新资质:" + newsLevel);
                }
                //记录单位变更
                string oldOrgaName = db.QueryScalar("SELECT sOrgaName FROM Biz_BaniOrga WHERE nOrgaId =" + drCurrentBaniOrgaPerson.nOrgaId.ToString());
                // Unit changes are detected by name, not by id: the old name is queried by the
                // original row's nOrgaId, and the new name is the selected item's Name.
                string newOrgaName = ((ComboBoxItem)this.cmbBaniOrga.SelectedItem).Name.Trim();
                if (oldOrgaName != newOrgaName)
                {
                    AddChangesRecord(drCurrentBaniOrgaPerson.nPersonId.ToString().Trim(), PersonChangeType.UitChange, "原单位:" + oldOrgaName + ",新单位:" + newOrgaName);
                }
                //记录上岗证号变更
                string oldLicNo = Convert.ToString(drCurrentBaniOrgaPerson[dtBaniPerson.sLicNoColumn.ColumnName]).Trim();
                string newLicNo = txtsLicNo.Text.Trim();
                if (oldLicNo != newLicNo)
                {

                    AddChangesRecord(drCurrentBaniOrgaPerson.nPersonId.ToString().Trim(), PersonChangeType.LicChange, "原上岗证号:" + oldLicNo + ",新上岗证号:" + newLicNo);
                }
                // The note is saved on every successful update, even when its text is unchanged.
                SavePoints(drCurrentBaniOrgaPerson.nPersonId.ToString().Trim());
            }
            return value;
            }
        }
        //记录人员变更信息
        /// <param name="nPersonId">人员编号</param>
        /// <param name="sChangeType">变更类型</param>
        /// <param name="sChangeDesc">变更描述</param>
        public static void AddChangesRecord(string nPersonId, PersonChangeType sChangeType, string sChangeDesc)
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
            Biz_BaniPersonChanges.Biz_BaniPersonChangesDataTable dtPersonChange = new Biz_BaniPersonChanges.Biz_BaniPersonChangesDataTable();
            string sql = "";

            // The INSERT has no column list, so the values must follow the table's column order:
            // new id, person id, date, change type, description.
            sql = "INSERT INTO " + dtPersonChange.TableName;
            sql += " VALUES (";
            // Each change row gets its own key, so several changes from one save become separate
            // records.
            sql += BizComFunction.GetKey(dtPersonChange.nIdColumn.ColumnName, dtPersonChange.TableName); ;
            sql += "," + nPersonId;
            // The date is written unquoted as an eight-digit yyyyMMdd number taken from the shared
            // business clock.
            sql += "," + Common.BizVar.CurrentDateTime.ToString("yyyyMMdd");
            // The enum member's name is stored as text, for example PersonChangeType.LicChange
            // becomes 'LicChange'.
            sql += ",'" + sChangeType.ToString();
            sql += "','" + SqlText(sChangeDesc);
            sql += "')";
            db.ExcuteCommand(sql);
            }
        }
        /// <summary>
        /// 窗口提交数据前检查
        /// </summary>
        /// <returns>检查是否通过</returns>
        private bool CheckBeforeSubmit()
        {
            bool value = true;
            // Because of Trim, a name made only of spaces is rejected as well.
            if (this.txtsPersonName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入人员姓名!");
                return false;
            }
            return value;
        }

        //保存备注
        private void SavePoints(string personId)
        {            
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ConnectMySelf,
                CommonVariable.ConnectionString))
            {
                // Looks for an existing note row for this person and the BaniOrgaPerson type; an
                // empty result means none exists yet.
                string sql = "SELECT nPointId FROM dbo.Biz_PersonPoint WHERE nPersonId = " + personId + " AND nType = " + (int)PersonPointType.BaniOrgaPerson;

                string pointId = db.QueryScalar(sql);
                if (string.IsNullOrEmpty(pointId))   //如果不存在则添加备注
                {
                    pointId = BizComFunction.GetKey("nPointId", "Biz_PersonPoint");
                    // A new note row gets its own key from GetKey. Unlike the other fields, the
                    // note text is saved without trimming.
                    sql = " INSERT INTO Biz_PersonPoint (nPointId, nPersonId, nType, sPoint) VALUES (" + pointId + "," + personId + "," + (int)PersonPointType.BaniOrgaPerson +",'" + SqlText(this.txtPoint.Text) + "')";
                }
                else //修改备注
                {
                    // An existing note is updated in place through its nPointId, so each person
                    // keeps at most one note row of this type from this form.
                    sql = "UPDATE dbo.Biz_PersonPoint SET sPoint = '" + SqlText(txtPoint.Text) + "'\r\n" +
                            "                             WHERE nPointId = " + pointId;
                }

                db.ExcuteCommand(sql);
            }
        }

        /// <summary>
        /// SQL 字符串文本转义
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled so the text
            // stays inside the quoted SQL literal that callers wrap around it.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #endregion
    }
}
