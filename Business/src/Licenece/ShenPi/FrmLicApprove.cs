/*
 * Records the three approval opinions of one licence intake in its Biz_LicAudit row and, together
 * with the department opinion, the licence row of the intake in Biz_LicenseMain. The constructor
 * uses the CheckState to decide which group boxes can be written. Load then runs InitProgInfo,
 * which fills the header, the licence number and the periods and reads nLicType and nLicStateId of
 * the intake. After it, InitAudit fills in the stored opinions and signs the writable ones with
 * the current user. Save edits the two datasets read at load, writes both in one transaction and
 * moves the intake on when it was loaded in state 3 or 10.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Common;
using Common.DataStructure;

namespace Business.Licenece.ShenPi
{
    /// <summary>
    /// 许可证审批意见: the department, deputy-leader and leader opinions of one intake
    /// (Biz_LicAudit, by nMainId). With the department opinion the licence of the intake is
    /// entered (Biz_LicenseMain: its number and periods), which 核发 completes.
    /// </summary>
    public partial class FrmLicApprove : Form
    {
        /// <summary>
        /// nProgramId of the project: the parameter of the project queries, and converted to a
        /// decimal for a new licence row.
        /// </summary>
        private string thisProgId = string.Empty;
        /// <summary>
        /// nId of the intake in Biz_LicFileListMain, which is the nMainId of both the audit row and
        /// the licence row.
        /// </summary>
        private string nFileListMainId = string.Empty;
        /// <summary>
        /// Which opinion is written: niban the department's, shenhe the deputy leader's, lingdao the
        /// leader's; Admin修改 all of them, shuaxin none.
        /// </summary>
        private CheckState thisCheckState = CheckState.shuaxin;
        /// <summary>
        /// nLicType of the intake: 1 the licence, otherwise its extension.
        /// </summary>
        private int thisLicType = 1;
        /// <summary>
        /// nLicStateId of the intake when the form was loaded.
        /// </summary>
        private int thisLicState = -1;
        /// <summary>
        /// Replaced by the rows that InitAudit reads; Save edits its first row or adds one, then
        /// writes the whole dataset back.
        /// </summary>
        private Biz_LicAudit biz_LicAudit = new Biz_LicAudit();
        /// <summary>
        /// Replaced by the rows that InitProgInfo reads; Save writes this dataset back on every
        /// save, including for opinions that leave it unchanged.
        /// </summary>
        private Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();

        /// <summary>
        /// The boxes are opened here, before Load, because InitAudit reads their ReadOnly flags to
        /// decide which signer boxes to fill.
        /// </summary>
        public FrmLicApprove(string ProgId, CheckState state, string nFileListMainId)
        {
            InitializeComponent();
            this.thisProgId = ProgId;
            this.nFileListMainId = nFileListMainId;
            this.thisCheckState = state;

            // The periods of the licence are set together with the department opinion.
            SetEditable(gbDate, state == CheckState.niban || state == CheckState.Admin修改);
            SetEditable(gbFirst, state == CheckState.niban || state == CheckState.Admin修改);
            SetEditable(gbSecond, state == CheckState.shenhe || state == CheckState.Admin修改);
            SetEditable(gbThird, state == CheckState.lingdao || state == CheckState.Admin修改);
            // shuaxin only shows the opinions, so there is nothing to save.
            btnOk.Visible = state != CheckState.shuaxin;
        }

        #region 事件

        /// <summary>
        /// The order matters only for InitAudit, which relies on the ReadOnly flags left by the
        /// constructor or by thisIsReadOnly.
        /// </summary>
        private void FrmLicApprove_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            InitProgInfo();
            InitAudit();
        }

        /// <summary>
        /// The form closes only after a successful save; on a failure it stays open with the
        /// entered values.
        /// </summary>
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
        /// 项目、收件及许可证信息
        /// </summary>
        private void InitProgInfo()
        {
            // A connection used only for the reads below and disposed after the licence query.
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            string sql = "SELECT * FROM Biz_Program WHERE nProgramId = @p0";
            Biz_Program.Biz_ProgramRow progRow = (Biz_Program.Biz_ProgramRow)db.DataRowRead(typeof(Biz_Program), "Biz_Program", sql, thisProgId);
            // If no project row is read, the exception is swallowed and the project box stays
            // blank.
            try
            {
                txtProg.Text = progRow.sPragramName.Trim();
            }
            catch { }
            // Name of the organisation referenced by nRemoveOrgaId of the project.
            sql = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = @p0";
            txtRemoveOrga.Text = db.QueryScalar(sql, thisProgId).Trim();
            sql = "SELECT a.sTypeName FROM Biz_LicType a,Biz_LicFileListMain b WHERE a.nTypeId = b.nLicType AND b.nId = @p0";
            txtLicType.Text = db.QueryScalar(sql, nFileListMainId).Trim();
            sql = "SELECT nLicType FROM Biz_LicFileListMain WHERE nId = @p0";
            // TryParse leaves 0 on failure, so the value is reset to 1 and the licence is then
            // numbered among the licences in Save.
            if (!int.TryParse(db.QueryScalar(sql, nFileListMainId), out thisLicType))
            {
                thisLicType = 1;
            }
            sql = "SELECT nLicStateId FROM Biz_LicFileListMain WHERE nId = @p0";
            // -1 matches neither 3 nor 10, so Save then leaves the state of the intake unchanged.
            if (!int.TryParse(db.QueryScalar(sql, nFileListMainId), out thisLicState))
            {
                thisLicState = -1;
            }

            // The licence of this intake, once the department opinion has entered it.
            sql = "SELECT * FROM Biz_LicenseMain WHERE nMainId = @p0";
            // If this finds no row, Save adds the new licence to the dataset read here.
            biz_LicenseMain = (Biz_LicenseMain)db.Read(typeof(Biz_LicenseMain), biz_LicenseMain._Biz_LicenseMain.TableName, sql, nFileListMainId);
            db.Dispose();

            // Today's date stays in each period picker unless a stored period replaces it below.
            dtpbqqsrq.Value = BizVar.CurrentDateTime;
            dtpbqjzrq.Value = BizVar.CurrentDateTime;
            dtpcqqsrq.Value = BizVar.CurrentDateTime;
            dtpcqjzrq.Value = BizVar.CurrentDateTime;
            if (biz_LicenseMain._Biz_LicenseMain.Rows.Count > 0)
            {
                Biz_LicenseMain.Biz_LicenseMainRow licRow = (Biz_LicenseMain.Biz_LicenseMainRow)biz_LicenseMain._Biz_LicenseMain.Rows[0];
                try
                {
                    // Shown as nLicenseYear, then 第, then nThisYearLicId, then 号; for example a
                    // year Y and number 15 give Y第15号.
                    txtLicNo.Text = licRow.nLicenseYear.ToString() + "第" + licRow.nThisYearLicId.ToString() + "号";
                }
                catch { }
                // Each period is read on its own, so a null or unreadable date leaves only that
                // picker at today.
                try { dtpbqqsrq.Value = DateCon.FormatDate(licRow.dMoveBegin); }
                catch { }
                try { dtpbqjzrq.Value = DateCon.FormatDate(licRow.dMoveEnd); }
                catch { }
                try { dtpcqqsrq.Value = DateCon.FormatDate(licRow.dBackoutBegin); }
                catch { }
                try { dtpcqjzrq.Value = DateCon.FormatDate(licRow.dBackoutEnd); }
                catch { }
            }
            else
            {
                // No licence row yet: Save creates it together with the department opinion.
                txtLicNo.Text = "尚未核发许可证";
            }
        }

        /// <summary>
        /// 已有的审批意见
        /// </summary>
        private void InitAudit()
        {
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            string sql = "SELECT * FROM Biz_LicAudit WHERE nMainId = @p0";
            // Only the first row read is used, here and in Save.
            biz_LicAudit = (Biz_LicAudit)db.Read(typeof(Biz_LicAudit), biz_LicAudit._Biz_LicAudit.TableName, sql, nFileListMainId);
            db.Dispose();

            // Each opinion date defaults to now; a stored date replaces it below.
            dtpFirst.Value = BizVar.CurrentDateTime;
            dtpSecond.Value = BizVar.CurrentDateTime;
            dtpThird.Value = BizVar.CurrentDateTime;
            if (biz_LicAudit._Biz_LicAudit.Rows.Count > 0)
            {
                // Each value is read on its own, so an opinion not given yet leaves only its box empty.
                Biz_LicAudit.Biz_LicAuditRow row = (Biz_LicAudit.Biz_LicAuditRow)biz_LicAudit._Biz_LicAudit.Rows[0];
                try { txtFirstCheck.Text = row.sFirstCheck; }
                catch { }
                try { txtFirstMan.Text = row.sFirstMan; }
                catch { }
                try { dtpFirst.Value = DateCon.FormatDate(row.dFirtCheck); }
                catch { }
                try { txtSecondCheck.Text = row.sSecondCheck; }
                catch { }
                try { txtSecondMan.Text = row.sSecondMan; }
                catch { }
                try { dtpSecond.Value = DateCon.FormatDate(row.dSecond); }
                catch { }
                try { txtThirdCheck.Text = row.sThirdCheck; }
                catch { }
                try { txtThirdMan.Text = row.sThirdMan; }
                catch { }
                try { dtpThird.Value = DateCon.FormatDate(row.dThird); }
                catch { }
            }

            // The one who writes an opinion signs it.
            if (!txtFirstCheck.ReadOnly && txtFirstMan.Text.Trim() == string.Empty)
            {
                // The ReadOnly flag here is the one SetEditable left, so only opinions opened by
                // the state or by Admin修改 get a signer, and an existing signer is kept.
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
            // For Admin修改 only the department opinion is required; the other two may stay empty,
            // and Save then leaves them as stored.
            if ((thisCheckState == CheckState.niban || thisCheckState == CheckState.Admin修改) && txtFirstCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写科室意见!");
                return false;
            }
            // In shenhe and lingdao the department opinion is not checked, since those states
            // cannot write it.
            if (thisCheckState == CheckState.shenhe && txtSecondCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写分管办领导意见!");
                return false;
            }
            if (thisCheckState == CheckState.lingdao && txtThirdCheck.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写办领导意见!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the opinion (and with the department opinion the licence) in one transaction. An
        /// intake that was accepted (3, extension 10) is then under review (4, extension 11).
        /// </summary>
        private bool Save()
        {
            // all marks Admin修改, which writes the department opinion and every other opinion that
            // is filled in.
            bool all = thisCheckState == CheckState.Admin修改;
            Biz_LicAudit.Biz_LicAuditRow auditRow;
            if (biz_LicAudit._Biz_LicAudit.Rows.Count > 0)
            {
                auditRow = (Biz_LicAudit.Biz_LicAuditRow)biz_LicAudit._Biz_LicAudit.Rows[0];
            }
            else
            {
                // A new audit row takes its key from GetKey, is tied to the intake and starts with
                // bChecked 0.
                auditRow = biz_LicAudit._Biz_LicAudit.NewBiz_LicAuditRow();
                auditRow.nId = Convert.ToDecimal(BizComFunction.GetKey(biz_LicAudit._Biz_LicAudit.nIdColumn.ColumnName, biz_LicAudit._Biz_LicAudit.TableName));
                auditRow.nMainId = Convert.ToDecimal(nFileListMainId);
                auditRow.bChecked = 0;
                biz_LicAudit._Biz_LicAudit.AddBiz_LicAuditRow(auditRow);
            }
            // The department opinion is written for niban and always for Admin修改, because
            // CheckBeforeSave requires it in both cases.
            if (thisCheckState == CheckState.niban || all)
            {
                auditRow.sFirstCheck = txtFirstCheck.Text.Trim();
                auditRow.sFirstMan = txtFirstMan.Text.Trim();
                auditRow.dFirtCheck = DateCon.FormatDate3(dtpFirst.Value);
            }
            // Admin修改 leaves an opinion that is still empty unsigned.
            if (thisCheckState == CheckState.shenhe || (all && txtSecondCheck.Text.Trim() != string.Empty))
            {
                // For example, Admin修改 with an empty deputy opinion skips this block and keeps the
                // stored signer and date.
                auditRow.sSecondCheck = txtSecondCheck.Text.Trim();
                auditRow.sSecondMan = txtSecondMan.Text.Trim();
                auditRow.dSecond = DateCon.FormatDate3(dtpSecond.Value);
            }
            if (thisCheckState == CheckState.lingdao || (all && txtThirdCheck.Text.Trim() != string.Empty))
            {
                auditRow.sThirdCheck = txtThirdCheck.Text.Trim();
                auditRow.sThirdMan = txtThirdMan.Text.Trim();
                auditRow.dThird = DateCon.FormatDate3(dtpThird.Value);
            }

            // Only the department opinion (or Admin修改) touches the licence; the two leader
            // opinions leave it as it was read.
            if (thisCheckState == CheckState.niban || all)
            {
                Biz_LicenseMain.Biz_LicenseMainRow licRow;
                if (biz_LicenseMain._Biz_LicenseMain.Rows.Count > 0)
                {
                    licRow = (Biz_LicenseMain.Biz_LicenseMainRow)biz_LicenseMain._Biz_LicenseMain.Rows[0];
                }
                else
                {
                    // The licence gets the next number of the working year: a licence counts among
                    // the licences (nLicType 1), an extension among the extensions. It is issued
                    // (bVoid 1, signer) only by 核发.
                    licRow = biz_LicenseMain._Biz_LicenseMain.NewBiz_LicenseMainRow();
                    licRow.nLicenseId = Convert.ToDecimal(BizComFunction.GetKey(biz_LicenseMain._Biz_LicenseMain.nLicenseIdColumn.ColumnName, biz_LicenseMain._Biz_LicenseMain.TableName));
                    licRow.nLicType = thisLicType;
                    // The licence year is the year of BizVar.CurrentDateTime at the time of the
                    // save, not the year of the periods.
                    licRow.nLicenseYear = BizVar.CurrentDateTime.Year;
                    licRow.nThisYearLicId = thisLicType == 1 ? BizComFunction.GetLicNo() : BizComFunction.GetLicNoAdd();
                    licRow.nMainId = Convert.ToDecimal(nFileListMainId);
                    licRow.nProgramID = Convert.ToDecimal(thisProgId);
                    licRow.bVoid = 0;
                    biz_LicenseMain._Biz_LicenseMain.AddBiz_LicenseMainRow(licRow);
                }
                // An existing licence gets all four periods rewritten from the pickers on every
                // department or Admin save.
                licRow.dMoveBegin = DateCon.FormatDate3(dtpbqqsrq.Value);
                licRow.dMoveEnd = DateCon.FormatDate3(dtpbqjzrq.Value);
                licRow.dBackoutBegin = DateCon.FormatDate3(dtpcqqsrq.Value);
                licRow.dBackoutEnd = DateCon.FormatDate3(dtpcqjzrq.Value);
            }

            // Both tables and the state change share one connection and one transaction, and
            // EndTransaction receives the combined result of every step.
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Update, CommonVariable.ConnectionString);
            db.BeginTransaction(false);
            // && stops at the first failed step, so a failed audit write skips the licence write
            // and the state change.
            bool result = db.Update(biz_LicAudit, biz_LicAudit._Biz_LicAudit.TableName)
                          && db.Update(biz_LicenseMain, biz_LicenseMain._Biz_LicenseMain.TableName);
            // The state read at load decides: 3 becomes 4 and 10 becomes 11, in both Biz_Program
            // and Biz_LicFileListMain; any other state is left alone.
            if (result && (thisLicState == 3 || thisLicState == 10))
            {
                int nextState = thisLicState == 3 ? 4 : 11;
                result = db.ExcuteCommand("update Biz_Program set nLicStateId = @p0 where nProgramId = @p1", nextState, thisProgId)
                    && db.ExcuteCommand("update Biz_LicFileListMain set nLicStateId = @p0 where nId = @p1", nextState, nFileListMainId);
            }
            // The same result ends the transaction and is the return value that btnOk_Click
            // reports.
            db.EndTransaction(result);
            db.Dispose();
            return result;
        }

        /// <summary>
        /// Opens or closes a box for writing; the signer is always filled in by the form.
        /// </summary>
        private void SetEditable(GroupBox box, bool editable)
        {
            // Only the direct children of the box change; controls nested deeper keep their state.
            foreach (Control ctl in box.Controls)
            {
                // The signer boxes stay read-only even in an open box, because InitAudit fills
                // them in. The white background keeps read-only boxes looking like the others.
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).ReadOnly = !editable || ctl == txtFirstMan || ctl == txtSecondMan || ctl == txtThirdMan;
                    ctl.BackColor = Color.White;
                }
                if (ctl is DateTimePicker)
                {
                    // A picker is disabled rather than made read-only, since DateTimePicker has no
                    // ReadOnly.
                    ctl.Enabled = editable;
                }
            }
        }

        /// <summary>
        /// 外调查阅: nothing can be written, only 取消 closes.
        /// </summary>
        public void thisIsReadOnly()
        {
            // Called after construction, this overrides the boxes that the state opened; called
            // before Load, it also keeps InitAudit from signing any opinion.
            SetEditable(gbDate, false);
            SetEditable(gbFirst, false);
            SetEditable(gbSecond, false);
            SetEditable(gbThird, false);
            btnOk.Visible = false;
        }

        #endregion
    }
}
