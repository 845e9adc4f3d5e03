/*
 * Adds, edits or shows one evaluator record and its free-text integrity note. The constructor
 * takes the row to edit, or null for a new person. Load fills the organization list, applies view
 * mode from ShowChange, appends a title suffix from currentWinType and copies the row into the
 * fields. OK validates the name and then updates or inserts the row; after a successful write it
 * logs change records through AddChangesRecord and upserts the note through SavePoints.
 * ShowChange, OutNOrgaid, ConditonOrgaId and currentWinType are only read in Load, so they must be
 * set before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.DataStructure;
using static Common.DataStructure.Biz_EvaluateOrgaPerson;
using Common.Enumerate;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Business.ListForms;
using static Common.DataStructure.Biz_EvaluatePersonChanges;

namespace Business.MoveService
{
    public partial class FrmAddOrModifyEvaluatePerson : Form
    {
        /// <summary>
        /// Left null; the designer's Dispose only disposes it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Row being edited or viewed. Null means add mode: btnOk_Click picks AddEvaluatePerson or
        /// ModifyEvaluatePerson from this field, not from currentWinType.
        /// </summary>
        private Biz_EvaluateOrgaPersonRow drCurrentEvaluateOrgaPerson = null;
        /// <summary>
        /// Only used in Load to choose the title suffix; it does not change what OK saves.
        /// </summary>
        public PopupWindowType currentWinType = PopupWindowType.新增;

        /// <summary>
        /// Backing field for ShowChange; true turns the form into a read-only view with the
        /// change-record button shown.
        /// </summary>
        private bool showchange = false;


        /// <summary>
        /// When non-empty, InitcmbEvaluateOrga preselects this organization id in the combo box.
        /// </summary>
        private string outNOrgaid = string.Empty;
        /// <summary>
        /// Spliced verbatim into an IN list, so it must be comma-separated numeric ids; "3,7"
        /// yields "... and (&lt;org id column&gt; in (3,7))".
        /// </summary>
        private string conditonOrgaid = string.Empty;
        public FrmAddOrModifyEvaluatePerson(Biz_EvaluateOrgaPersonRow drCurrentEvaluateOrgaPerson)
        {
            // CheckForIllegalCrossThreadCalls is a static property of Control, so this turns off
            // the cross-thread check for every control in the process, not only this form.
            CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();
            this.drCurrentEvaluateOrgaPerson = drCurrentEvaluateOrgaPerson;
        }

        /// <summary>
        /// 是否显示变更记录
        /// </summary>
        public bool ShowChange
        {
            get { return showchange; }
            set
            {
                // Only stored; it takes effect in Load, so setting it after the form is shown
                // changes nothing.
                showchange = value;
            }
        }
        /// <summary>
        /// 机构ID
        /// </summary>
        public string OutNOrgaid
        {
            get { return outNOrgaid; }
            set { outNOrgaid = value; }
        }
        /// <summary>
        /// 限定OrgaID
        /// </summary>
        public string ConditonOrgaId
        {
            get { return conditonOrgaid; }
            set { conditonOrgaid = value; }
        }

        #region 界面事件
        /// <summary>
        /// The combo box is filled first because GetEvaluatePerson later selects the person's
        /// organization by value in it.
        /// </summary>
        private void FrmAddOrModifyEvaluatePerson_Load(object sender, EventArgs e)
        {
            //初始化
            this.InitcmbEvaluateOrga();
            //变更记录
            btnChangeRecord.Visible = this.ShowChange;
            //修改
            btnOk.Visible = !this.ShowChange;
            //文本框只读
            foreach (Control item in this.tabPage1.Controls)
            {
                // Only direct TextBox children of tabPage1 are covered; txtPoint sits on tabPage2
                // and is handled separately below.
                if (item is TextBox)
                {
                    ((TextBox)item).ReadOnly = this.ShowChange;
                }
            }
            txtPoint.ReadOnly = showchange;
            // In view mode the combo box is disabled, and the white background set next keeps it
            // looking like the text fields.
            cmbEvaluateOrga.Enabled = !this.ShowChange;
            //只读文本框背景色
            cmbEvaluateOrga.BackColor = System.Drawing.Color.White;
            //根据操作窗口类型修改标题
            switch (currentWinType)
            {
                // The suffix is appended to the designer title, so the window reads as the base
                // title followed by [新增]; unknown values leave the title unchanged.
                case PopupWindowType.新增:
                    this.Text += "[新增]";
                    break;
                case PopupWindowType.修改:
                    this.Text += "[修改]";
                    break;
                case PopupWindowType.详情:
                    this.Text += "[详情]";
                    break;
                default:
                    break;
            }

            //获取系统基本信息
            if (drCurrentEvaluateOrgaPerson != null)
            {
                // Only in edit or view mode; in add mode the fields stay blank.
                GetEvaluatePerson(drCurrentEvaluateOrgaPerson);
            }
        }

        /// <summary>
        /// 事件:点击[变更记录]按钮
        /// </summary>
        private void btnChangeRecord_Click(object sender, EventArgs e)
        {
            // Opens the change-record list modally for the current row's person id and trimmed
            // name; the button is visible only when ShowChange is true.
            FrmPersonChangeRecordList frmPersonChangeRecordList = new FrmPersonChangeRecordList(2);
            frmPersonChangeRecordList.nPersonId = drCurrentEvaluateOrgaPerson.nPersonId.ToString();
            frmPersonChangeRecordList.sPersonName = drCurrentEvaluateOrgaPerson.sPersonName.Trim();
            frmPersonChangeRecordList.ShowDialog();
        }

        /// <summary>
        /// 事件:点击[确定]按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Any exception from the check, the database calls or the message boxes is shown as a
            // warning, and the form stays open.
            try
            {
                //修改前检查
                if (!this.CheckBeforeSubmit())
                    return;
                //修改
                if (drCurrentEvaluateOrgaPerson != null)
                {
                    // On failure it returns without closing or setting DialogResult, so the user
                    // can retry.
                    if (this.ModifyEvaluatePerson())
                    {
                        MsgHelper.InfoMSG("员工\"" + drCurrentEvaluateOrgaPerson.sPersonName.Trim() + "\"的信息已修改!");
                    }
                    else
                        return;
                }
                else
                {
                    if (this.AddEvaluatePerson())
                    {
                        MsgHelper.InfoMSG("新员工\"" + txtsPersonName.Text.Trim() + "\"已添加!");
                    }
                    else
                        return;
                }

                // OK tells the caller of ShowDialog that a row was written.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        /// <summary>
        /// 事件:点击[取消]按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape closes the form the same way.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 类方法
        /// <summary>
        /// 初始化评估单位列表
        /// </summary>
        private void InitcmbEvaluateOrga()
        {
            using (IDbOperator dbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                //获取评估单位
                Biz_EvaluateOrga dataSet = new Biz_EvaluateOrga();

                // Only organizations whose void column is non-zero are listed.
                string sCondition = dataSet._Biz_EvaluateOrga.bVoidColumn.ColumnName + " <> 0";
                if (conditonOrgaid != string.Empty)
                {
                    sCondition = sCondition + " and (" + dataSet._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName + " in (" +
                        conditonOrgaid + "))";
                }
                // Read returns the typed dataset filled with the table's rows that match
                // sCondition.
                dataSet = (Biz_EvaluateOrga)dbOper.Read(typeof(Biz_EvaluateOrga), new string[] { dataSet._Biz_EvaluateOrga.TableName }, new string[] { sCondition });

                // With no matching rows the combo box is left unfilled.
                if (dataSet._Biz_EvaluateOrga.Rows.Count > 0)
                {
                    ComboxOperate.InitCombox(this.cmbEvaluateOrga,
                        dataSet._Biz_EvaluateOrga,
                        dataSet._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName,
                        dataSet._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName);
                }
                if (outNOrgaid != string.Empty)
                {
                    // FindByValue maps the id string to a list index; after this the user cannot
                    // change the organization unless Load re-enables the combo box.
                    cmbEvaluateOrga.SelectedIndex = ComboxOperate.FindByValue(cmbEvaluateOrga, outNOrgaid);
                    cmbEvaluateOrga.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void GetEvaluatePerson(Biz_EvaluateOrgaPersonRow drEvaluateOrgaPerson)
        {
            //填充窗口
            txtsPersonName.Text = drEvaluateOrgaPerson.sPersonName;
            // Typed-row getters throw when the column holds DBNull; the empty catch just leaves
            // that text box blank.
            try
            {
                txtsSex.Text = drEvaluateOrgaPerson.sSex;
            }
            catch { }

            try
            {
                txtsStudy.Text = drEvaluateOrgaPerson.sStudy;
            }
            catch { }
            txtsLevel.Text = drEvaluateOrgaPerson.sLevel;
            // Matches the person's organization id, as a trimmed string, against the item values
            // loaded by InitcmbEvaluateOrga.
            cmbEvaluateOrga.SelectedIndex =
                ComboxOperate.FindByValue(cmbEvaluateOrga, drEvaluateOrgaPerson.nOrgaId.ToString().Trim());
            try
            {
                txtsTel.Text = drEvaluateOrgaPerson.sTel.Trim();
            }
            catch { }
            try
            {
                txtsIdentity.Text = drEvaluateOrgaPerson.sIdentity.Trim();
            }
            catch { }
            try
            {
                txtsLicNo.Text = drEvaluateOrgaPerson.sLicNo.Trim();
            }
            catch { }
            using (IDbOperator dbOper = DbProvider.GetInstance(
                CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                // The integrity note is the Biz_PersonPoint row with nType 1, the same key
                // SavePoints writes; for person 42 this reads "... WHERE nPersonId = 42 AND nType
                // = 1".
                string sql = "SELECT sPoint FROM Biz_PersonPoint WHERE nPersonId = " + drEvaluateOrgaPerson.nPersonId.ToString() +
                            " AND nType = " + 1;
                // The scalar comes back as a string and fills the multiline note box.
                txtPoint.Text = dbOper.QueryScalar(sql);
            }
        }

        /// <summary>
        /// 添加评估人员
        /// </summary>
        /// <returns>成功表示没有事务性错误</returns>
        private bool AddEvaluatePerson()
        {
            // The new key is taken before the insert and reused for the change record and the
            // integrity note.
            using (IDbOperator dbOper = DbProvider.GetInstance(
                CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                Biz_EvaluateOrgaPersonDataTable dataSetDataTable = new Biz_EvaluateOrgaPersonDataTable();
                //PersonId
                string sParaPersonId = BizComFunction.GetKey(dataSetDataTable.nPersonIdColumn.ColumnName,
                    dataSetDataTable.TableName);
                //构造Insert命令
                string sql = string.Empty;
                // The column list built here must stay in the same order as the VALUES list below.
                sql += "INSERT INTO " + dataSetDataTable.TableName;
                sql += " (" + dataSetDataTable.nPersonIdColumn.ColumnName;
                sql += "," + dataSetDataTable.sPersonNameColumn.ColumnName;
                sql += "," + dataSetDataTable.sSexColumn.ColumnName;
                sql += "," + dataSetDataTable.sStudyColumn.ColumnName;
                sql += "," + dataSetDataTable.sLevelColumn.ColumnName;
                sql += "," + dataSetDataTable.sTelColumn.ColumnName;
                sql += "," + dataSetDataTable.sIdentityColumn.ColumnName;
                sql += "," + dataSetDataTable.sLicNoColumn.ColumnName;
                sql += "," + dataSetDataTable.nOrgaIdColumn.ColumnName;
                sql += "," + dataSetDataTable.bVoidColumn.ColumnName;
                sql += ") VALUES (";
                sql += sParaPersonId;
                // Text values are trimmed and quote-escaped by SqlText, so a'b is sent as 'a''b'.
                sql += ",'" + SqlText(txtsPersonName.Text.Trim());
                sql += "','" + SqlText(txtsSex.Text.Trim());
                sql += "','" + SqlText(txtsStudy.Text.Trim());
                sql += "','" + SqlText(txtsLevel.Text.Trim());
                sql += "','" + SqlText(txtsTel.Text.Trim());
                sql += "','" + SqlText(txtsIdentity.Text.Trim());
                sql += "','" + SqlText(txtsLicNo.Text.Trim());
                // The organization id from the selected item goes in unquoted as a number, and the
                // void column is set to 1.
                sql += "'," + ((ComboBoxItem)cmbEvaluateOrga.SelectedItem).Value.Trim();
                sql += ",1)";
                bool ret = dbOper.ExcuteCommand(sql);
                if (ret)
                {
                    // The follow-up writes run only after the insert succeeds, and their outcome
                    // does not affect the returned value.
                    AddChangesRecord(sParaPersonId, PersonChangeType.其他, "添加此人信息");
                    SavePoints(sParaPersonId);
                }
                return ret;
            }
        }

        /// <summary>
        /// 修改评估人员
        /// </summary>
        /// <returns>成功表示没有事务性错误</returns>
        private bool ModifyEvaluatePerson()
        {
            using (IDbOperator dbOper = DbProvider.GetInstance(
                CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                Biz_EvaluateOrgaPersonDataTable dataSetDataTable = new Biz_EvaluateOrgaPersonDataTable();
                //Update
                string sql = string.Empty;
                // Every editable column is overwritten, whether or not the user changed it.
                sql += "UPDATE " + dataSetDataTable.TableName;
                sql += " SET ";
                //基本信息
                sql += dataSetDataTable.sPersonNameColumn.ColumnName + " = '" + SqlText(txtsPersonName.Text.Trim()) + "',";
                sql += dataSetDataTable.sSexColumn.ColumnName + " = '" + SqlText(txtsSex.Text.Trim()) + "',";
                sql += dataSetDataTable.sStudyColumn.ColumnName + " = '" + SqlText(txtsStudy.Text.Trim()) + "',";
                sql += dataSetDataTable.sLevelColumn.ColumnName + " = '" + SqlText(txtsLevel.Text.Trim()) + "',";
                sql += dataSetDataTable.sTelColumn.ColumnName + " = '" + SqlText(txtsTel.Text.Trim()) + "',";
                sql += dataSetDataTable.sIdentityColumn.ColumnName + " = '" + SqlText(txtsIdentity.Text.Trim()) + "',";
                sql += dataSetDataTable.sLicNoColumn.ColumnName + " = '" + SqlText(txtsLicNo.Text.Trim()) + "',";
                sql += dataSetDataTable.nOrgaIdColumn.ColumnName + " = " + ((ComboBoxItem)cmbEvaluateOrga.SelectedItem).Value.Trim();
                sql += " WHERE " + dataSetDataTable.nPersonIdColumn.ColumnName;
                // The row is matched by the person id of the row passed in at construction.
                sql += " = " + drCurrentEvaluateOrgaPerson.nPersonId.ToString().Trim();
                bool ret = dbOper.ExcuteCommand(sql);
                if (ret)
                {
                    #region 变更记录
                    //资质
                    string oldInfo = drCurrentEvaluateOrgaPerson.sLevel.Trim();
                    // The old value comes from that row; this method writes only to the database,
                    // so the row still holds the pre-edit value to compare with.
                    string newInfo = txtsLevel.Text.Trim();
                    if (oldInfo != newInfo)
                    {
                        AddChangesRecord(drCurrentEvaluateOrgaPerson.nPersonId.ToString().Trim(),
                            PersonChangeType.资质变更, "原资质:" + oldInfo + ",新资质:" + newInfo);
                    }
                    //所属机构
                    oldInfo = dbOper.QueryScalar("SELECT sOrgaName FROM Biz_EvaluateOrga WHERE nOrgaId =" + drCurrentEvaluateOrgaPerson.nOrgaId.ToString());
                    // Organizations are compared by name: the old name is read from the database
                    // using the original id, and the new one is the selected item's display name.
                    newInfo = ((ComboBoxItem)cmbEvaluateOrga.SelectedItem).Name.Trim();
                    if (oldInfo != newInfo)
                    {
                        AddChangesRecord(drCurrentEvaluateOrgaPerson.nPersonId.ToString().Trim(),
                            PersonChangeType.单位变更, "原单位:" + oldInfo + ",新单位:" + newInfo);
                    }
                    //上岗证号
                    oldInfo = string.Empty;
                    // A DBNull license number leaves oldInfo empty, so entering one for the first
                    // time is logged as a change from empty to the new value.
                    try
                    {
                        oldInfo = drCurrentEvaluateOrgaPerson.sLicNo.Trim();
                    }
                    catch { }
                    newInfo = txtsLicNo.Text.Trim();
                    if (oldInfo != newInfo)
                    {
                        AddChangesRecord(drCurrentEvaluateOrgaPerson.nPersonId.ToString().Trim(),
                            PersonChangeType.上岗证变更, "原上岗证号:" + oldInfo + ",新上岗证号:" + newInfo);
                    }
                    // The note is saved on every successful modify, even when nothing else
                    // changed.
                    SavePoints(drCurrentEvaluateOrgaPerson.nPersonId.ToString().Trim());
                    #endregion
                }
                return ret;
            }
        }

        /// <summary>
        /// 添加变更记录
        /// </summary>
        /// <param name="nPersonId">评估人员Id</param>
        /// <param name="sChangeType">变更类型</param>
        /// <param name="sChangeDesc">变更描述</param>
        public static void AddChangesRecord(string nPersonId, PersonChangeType sChangeType, string sChangeDesc)
        {
            // Static and self-contained: it opens its own operator, and the command's result is
            // not checked.
            using (IDbOperator dbOper = DbProvider.GetInstance(
            CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                Biz_EvaluatePersonChangesDataTable dataSetDataTable = new Biz_EvaluatePersonChangesDataTable();
                string sql = string.Empty;
                sql = "INSERT INTO " + dataSetDataTable.TableName;
                // No column list is given, so the values must follow the table's column order: id,
                // person id, date, change type, description.
                sql += " VALUES (";
                sql += BizComFunction.GetKey(dataSetDataTable.nIdColumn.ColumnName, dataSetDataTable.TableName);
                sql += "," + nPersonId;
                // The date goes in as an unquoted eight-digit yyyyMMdd number.
                sql += "," + BizVar.CurrentDateTime.ToString("yyyyMMdd");
                // The enum member's name is stored as text, such as 资质变更.
                sql += ",'" + sChangeType.ToString();
                sql += "','" + SqlText(sChangeDesc);
                sql += "')";
                dbOper.ExcuteCommand(sql);
            }
        }

        /// <summary>
        /// 修改/添加前检查
        /// </summary>
        /// <returns>true:所有条件满足</returns>
        private bool CheckBeforeSubmit()
        {
            // The only rule is a non-blank trimmed name; every other field may be empty.
            bool canSubmit = true;
            if (txtsPersonName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入姓名!");
                return false;
            }

            return canSubmit;
        }

        /// <summary>
        /// 保存诚信记录
        /// </summary>
        /// <param name="nPersonId">评估员ID</param>
        private void SavePoints(string nPersonId)
        {
            using (IDbOperator dbOper = DbProvider.GetInstance(
            CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString))
            {
                //查询是否有诚信记录
                string sql = "SELECT nPointId FROM dbo.Biz_PersonPoint WHERE nPersonId = " + nPersonId
                                + " AND nType = " + 1;
                // A null or empty result means no nType 1 row exists yet, so one is inserted;
                // otherwise the existing row is updated by its key.
                string nPointId = dbOper.QueryScalar(sql);
                if (string.IsNullOrEmpty(nPointId))
                {
                    //没有此记录
                    nPointId = BizComFunction.GetKey("nPointId", "Biz_PersonPoint");
                    // Unlike the person fields, the note text is escaped but not trimmed.
                    sql = " INSERT INTO Biz_PersonPoint (nPointId, nPersonId, nType, sPoint) VALUES ("
                        + nPointId + "," + nPersonId + "," + 1 + ",'" + SqlText(txtPoint.Text) + "')";
                }
                else
                {
                    //修改
                    sql = "UPDATE dbo.Biz_PersonPoint SET sPoint = '" + SqlText(txtPoint.Text) + "'\r\n"
                                + " WHERE nPointId = " + nPointId;
                }
                // The command's result is ignored, so a failed note write is not reported to the
                // caller.
                dbOper.ExcuteCommand(sql);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null passes through unchanged; otherwise each single quote is doubled, so it's
            // becomes it''s inside a quoted SQL literal.
            return value == null ? value : value.Replace("'", "''");
        }

        #endregion
    }
}
