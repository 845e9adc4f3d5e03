/*
 * Shows one acceptance item with its program, organization, type and file name, and lets the
 * current user write one or all of three opinion groups, each with a text, a signer and a date.
 * The constructor stores the item row, the audit row (which may be null) and the CheckState, then
 * opens only the matching group for writing. Load fills the item fields from the database and the
 * opinion fields from the audit row. OK runs CheckBeforeSave and then Save, which writes the audit
 * row in a transaction and, in the same transaction, moves the item and its program from state 1
 * to 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Common;
using Common.DataStructure;

namespace Business.CheckAccept
{
    /// <summary>
    /// 验收审批意见: the department, deputy-leader and leader opinions of one acceptance case
    /// (Biz_AcceptAudit, by nAcceptItemId).
    /// </summary>
    public partial class FrmApprove : Form
    {
        /// <summary>
        /// The item whose opinions are shown. Its nId links the audit row, and its nProgId selects
        /// the program and organization names.
        /// </summary>
        private Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow;
        /// <summary>
        /// The case's opinions as read by the caller; null until a first opinion is saved.
        /// </summary>
        private Biz_AcceptAudit.Biz_AcceptAuditRow biz_AcceptAuditRow;
        /// <summary>
        /// Which opinion is written: keshi, fenguanban or banlingdao; modify all of them, shuaxin none.
        /// </summary>
        private CheckState thisCheckState = CheckState.shuaxin;

        /// <summary>
        /// The state decides which groups open: keshi opens the first, fenguanban the second,
        /// banlingdao the third, modify all three, and shuaxin none.
        /// </summary>
        public FrmApprove(Biz_AcceptItem.Biz_AcceptItemRow acceptItem, Biz_AcceptAudit.Biz_AcceptAuditRow acceptAudit, CheckState state)
        {
            // This must run before SetEditable, because SetEditable walks the group boxes'
            // Controls, which exist only after this call.
            InitializeComponent();
            this.biz_AcceptItemRow = acceptItem;
            this.biz_AcceptAuditRow = acceptAudit;
            this.thisCheckState = state;

            SetEditable(gbFirst, state == CheckState.keshi || state == CheckState.modify);
            SetEditable(gbSecond, state == CheckState.fenguanban || state == CheckState.modify);
            SetEditable(gbThird, state == CheckState.banlingdao || state == CheckState.modify);
            // Under shuaxin the form is only a view, because hiding OK leaves no way to reach
            // Save.
            btnOk.Visible = state != CheckState.shuaxin;
        }

        #region 事件

        private void FrmApprove_Load(object sender, EventArgs e)
        {
            // This is a static setting, so it turns off cross-thread checks for every control in
            // the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitAcceptItem();
            InitAudit();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!CheckBeforeSave())
            {
                return;
            }
            if (Save())
            {
                MsgHelper.InfoMSG("审批意见已保存!");
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("保存审批意见失败!");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 验收项目信息
        /// </summary>
        private void InitAcceptItem()
        {
            decimal progId = this.biz_AcceptItemRow.nProgId;
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Standard, CommonVariable.ConnectionString);
            // Both lookups use nProgId. The organization query joins Biz_RemoveOrga to Biz_Program
            // on nRemoveOrgaId.
            txtProg.Text = db.QueryScalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = @p0", progId).Trim();
            txtRemoveOrga.Text = db.QueryScalar("SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = @p0", progId).Trim();
            try
            {
                // Any exception in the type lookup is swallowed, so the box stays empty and Load
                // goes on.
                txtAcceptType.Text = db.QueryScalar("SELECT sTypeName FROM Biz_AcceptType WHERE nTypeId = @p0", this.biz_AcceptItemRow.nAccpetType).Trim();
            }
            catch { }
            // The connection is closed before sFileName is read, because that value comes from the
            // row and not from the database.
            db.Dispose();
            try
            {
                // A typed row throws when its column holds DBNull, so the empty catch leaves the
                // box blank.
                txtFileName.Text = this.biz_AcceptItemRow.sFileName.Trim();
            }
            catch { }
        }

        /// <summary>
        /// 已有的审批意见
        /// </summary>
        private void InitAudit()
        {
            // Each date starts at the current time. A stored date below replaces it, so an opinion
            // not yet given shows the current time.
            dtpFirst.Value = BizVar.CurrentDateTime;
            dtpSecond.Value = BizVar.CurrentDateTime;
            dtpThird.Value = BizVar.CurrentDateTime;
            if (this.biz_AcceptAuditRow != null)
            {
                // Each value is read on its own, so an opinion not given yet leaves only its box empty.
                try { txtFirstCheck.Text = biz_AcceptAuditRow.sFirstCheck; }
                catch { }
                try { txtFirstMan.Text = biz_AcceptAuditRow.sFirstMan; }
                catch { }
                // If the stored date is null or FormatDate throws, the picker keeps the current
                // time set above.
                try { dtpFirst.Value = DateCon.FormatDate(biz_AcceptAuditRow.dFirtCheck); }
                catch { }
                try { txtSecondCheck.Text = biz_AcceptAuditRow.sSecondCheck; }
                catch { }
                try { txtSecondMan.Text = biz_AcceptAuditRow.sSecondMan; }
                catch { }
                try { dtpSecond.Value = DateCon.FormatDate(biz_AcceptAuditRow.dSecondCheck); }
                catch { }
                try { txtThirdCheck.Text = biz_AcceptAuditRow.sThirdCheck; }
                catch { }
                try { txtThirdMan.Text = biz_AcceptAuditRow.sThirdMan; }
                catch { }
                try { dtpThird.Value = DateCon.FormatDate(biz_AcceptAuditRow.dThirdCheck); }
                catch { }
            }

            // The one who writes an opinion signs it.
            if (!txtFirstCheck.ReadOnly && txtFirstMan.Text.Trim() == string.Empty)
            {
                // Only an empty signer is filled, so an existing name is kept. For example, modify
                // on a row whose sFirstMan is already set keeps that name.
                txtFirstMan.Text = BizVar.CurrentUserInfo.sUserName;
            }
            if (!txtSecondCheck.ReadOnly && txtSecondMan.Text.Trim() == string.Empty)
            {
                txtSecondMan.Text = BizVar.CurrentUserInfo.sUserName;
            }
            if (!txtThirdCheck.ReadOnly && txtThirdMan.Text.Trim() == string.Empty)
            {
                txtThirdMan.Text = BizVar.CurrentUserInfo.sUserName;
            }
        }

        /// <summary>
        /// 保存前检查: the opinion being written must not be empty.
        /// </summary>
        private bool CheckBeforeSave()
        {
            // Under modify only the first opinion is required. An empty second or third text
            // passes this check, and Save then leaves that group untouched.
            if ((thisCheckState == CheckState.keshi || thisCheckState == CheckState.modify) && txtFirstCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写科室意见!");
                return false;
            }
            if (thisCheckState == CheckState.fenguanban && txtSecondCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写分管办领导意见!");
                return false;
            }
            if (thisCheckState == CheckState.banlingdao && txtThirdCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写办领导意见!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the opinion in one transaction. A case that was surveyed (1) is then under review (2).
        /// </summary>
        private bool Save()
        {
            // all is true only under modify.
            bool all = thisCheckState == CheckState.modify;
            Biz_AcceptAudit biz_AcceptAudit;
            if (biz_AcceptAuditRow != null)
            {
                // The field holds the caller's row, so the edits below change that same row, and
                // its own DataSet is what gets updated.
                biz_AcceptAudit = (Biz_AcceptAudit)biz_AcceptAuditRow.Table.DataSet;
            }
            else
            {
                // Without a row, a new DataSet gets a row keyed by GetKey and linked by
                // nAcceptItemId. The field now points to it, so if the save fails, pressing OK
                // again reuses this row instead of adding a second one.
                biz_AcceptAudit = new Biz_AcceptAudit();
                biz_AcceptAuditRow = biz_AcceptAudit._Biz_AcceptAudit.NewBiz_AcceptAuditRow();
                biz_AcceptAuditRow.nId = Convert.ToDecimal(BizComFunction.GetKey(biz_AcceptAudit._Biz_AcceptAudit.nIdColumn.ColumnName, biz_AcceptAudit._Biz_AcceptAudit.TableName));
                biz_AcceptAuditRow.nAcceptItemId = biz_AcceptItemRow.nId;
                biz_AcceptAudit._Biz_AcceptAudit.AddBiz_AcceptAuditRow(biz_AcceptAuditRow);
            }
            if (thisCheckState == CheckState.keshi || all)
            {
                biz_AcceptAuditRow.sFirstCheck = txtFirstCheck.Text.Trim();
                biz_AcceptAuditRow.sFirstMan = txtFirstMan.Text.Trim();
                // The picker value goes through FormatDate3 before it is stored.
                biz_AcceptAuditRow.dFirtCheck = DateCon.FormatDate3(dtpFirst.Value);
            }
            // modify leaves an opinion that is still empty unsigned.
            if (thisCheckState == CheckState.fenguanban || (all && txtSecondCheck.Text.Trim() != string.Empty))
            {
                biz_AcceptAuditRow.sSecondCheck = txtSecondCheck.Text.Trim();
                biz_AcceptAuditRow.sSecondMan = txtSecondMan.Text.Trim();
                biz_AcceptAuditRow.dSecondCheck = DateCon.FormatDate3(dtpSecond.Value);
            }
            if (thisCheckState == CheckState.banlingdao || (all && txtThirdCheck.Text.Trim() != string.Empty))
            {
                biz_AcceptAuditRow.sThirdCheck = txtThirdCheck.Text.Trim();
                biz_AcceptAuditRow.sThirdMan = txtThirdMan.Text.Trim();
                biz_AcceptAuditRow.dThirdCheck = DateCon.FormatDate3(dtpThird.Value);
            }

            // The state is read before the transaction starts and is compared as the string "1".
            decimal itemId = biz_AcceptItemRow.nId;
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Update, CommonVariable.ConnectionString);
            string state = db.QueryScalar("SELECT nAcptStateId FROM Biz_AcceptItem WHERE nId = @p0", itemId);
            // The audit update and both state updates share one transaction, and result tells
            // EndTransaction whether every step succeeded.
            db.BeginTransaction(false);
            bool result = db.Update(biz_AcceptAudit, biz_AcceptAudit._Biz_AcceptAudit.TableName);
            if (result && state == "1")
            {
                // Because of short-circuit evaluation, a failed program update skips the item
                // update and leaves result false.
                result = db.ExcuteCommand("update Biz_Program set nAcptStateId = 2 where nProgramId = @p0", biz_AcceptItemRow.nProgId)
                    && db.ExcuteCommand("update Biz_AcceptItem set nAcptStateId = 2 where nId = @p0", itemId);
            }
            db.EndTransaction(result);
            db.Dispose();
            return result;
        }

        /// <summary>
        /// Opens or closes a box for writing; the signer is always filled in by the form.
        /// </summary>
        private void SetEditable(GroupBox box, bool editable)
        {
            // Only the box's direct child controls are visited.
            foreach (Control ctl in box.Controls)
            {
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).ReadOnly = !editable || ctl == txtFirstMan || ctl == txtSecondMan || ctl == txtThirdMan;
                    // A read-only TextBox would otherwise turn grey, so white keeps closed groups
                    // looking the same as open ones.
                    ctl.BackColor = Color.White;
                }
                if (ctl is DateTimePicker)
                {
                    // DateTimePicker has no ReadOnly, so it is disabled instead.
                    ctl.Enabled = editable;
                }
            }
        }

        #endregion
    }
}
