/*
 * Shows one acceptance case's project, removal organisation, acceptance type and file name, and
 * edits the single certificate row linked to that case through nMainId. On load, InitAcceptItem
 * fills the read-only case fields and InitAcceptLic either copies the saved certificate into the
 * inputs or proposes defaults. OK runs CheckBeforeSave and then Save. Save writes into the same
 * biz_AcceptLic dataset that InitAcceptLic read, so the load must run first: the row count in that
 * dataset decides between updating and inserting. thisIsReadOnly turns the form into a viewer.
 */
using System;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Common;
using Common.DataStructure;
using Business.ListForms;

namespace Business.CheckAccept
{
    /// <summary>
    /// 验收核发: the certificate of one acceptance case (Biz_AcceptLic, by nMainId): its number,
    /// date, clerk and signer, which the certificate documents and 确认 of 核发 read.
    /// </summary>
    public partial class FrmSubCertificate : Form
    {
        /// <summary>
        /// Set once in the constructor; the item row supplies the id, project, acceptance type,
        /// file name and intake clerk, while the audit row supplies only sThirdMan.
        /// </summary>
        private Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow;
        private Biz_AcceptAudit.Biz_AcceptAuditRow biz_AcceptAuditRow;
        /// <summary>
        /// Replaced by the dataset read in InitAcceptLic; Save edits or adds rows in that instance
        /// so db.Update sees them as modified or added.
        /// </summary>
        private Biz_AcceptLic biz_AcceptLic = new Biz_AcceptLic();

        public FrmSubCertificate(Biz_AcceptItem.Biz_AcceptItemRow acceptItem, Biz_AcceptAudit.Biz_AcceptAuditRow acceptAudit)
        {
            InitializeComponent();
            this.biz_AcceptItemRow = acceptItem;
            this.biz_AcceptAuditRow = acceptAudit;
        }

        #region 事件

        private void FrmSubCertificate_Load(object sender, EventArgs e)
        {
            // This static property switches off cross-thread call checking for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitAcceptItem();
            InitAcceptLic();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CheckBeforeSave())
            {
                Save();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gtxtjbr_ButtonClick(object sender, EventArgs e)
        {
            FrmUserList frm = new FrmUserList();
            frm.ShowDialog();
            // None or one person: "a|b" is two.
            if (frm.UserNames == "" || frm.UserNames.Split('|').Length <= 1)
            {
                // Only the name in Text is saved to sClerk; the id put in Tag is not read anywhere
                // in this form.
                gtxtjbr.Text = frm.UserNames;
                gtxtjbr.Tag = frm.UserIds;
            }
            else
            {
                MsgHelper.InfoMSG("经办人只能选一个!");
            }
        }

        private void gtxtqfr_ButtonClick(object sender, EventArgs e)
        {
            FrmUserList frm = new FrmUserList();
            frm.ShowDialog();
            // Same one-person rule as the clerk picker, for the signer.
            if (frm.UserNames == "" || frm.UserNames.Split('|').Length <= 1)
            {
                gtxtqfr.Text = frm.UserNames;
                gtxtqfr.Tag = frm.UserIds;
            }
            else
            {
                MsgHelper.InfoMSG("签发人只能选一个!");
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 验收项目信息
        /// </summary>
        private void InitAcceptItem()
        {
            decimal progId = this.biz_AcceptItemRow.nProgId;
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            txtProg.Text = db.QueryScalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = @p0", progId).Trim();
            // The removal organisation is reached through the project's nRemoveOrgaId, using the
            // same progId as the project-name query.
            txtRemoveOrga.Text = db.QueryScalar("SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = @p0", progId).Trim();
            try
            {
                // Any exception here, such as from a null column, leaves the type box empty and
                // the form still loads.
                txtAcceptType.Text = db.QueryScalar("SELECT sTypeName FROM Biz_AcceptType WHERE nTypeId = @p0", this.biz_AcceptItemRow.nAccpetType).Trim();
            }
            catch { }
            db.Dispose();
            try
            {
                txtFileName.Text = this.biz_AcceptItemRow.sFileName.Trim();
            }
            catch { }
        }

        /// <summary>
        /// The saved certificate; a new one gets the next number of the working year, the leader who
        /// approved as signer and the intake clerk as clerk.
        /// </summary>
        private void InitAcceptLic()
        {
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            string sql = "SELECT * FROM Biz_AcceptLic WHERE nMainId = @p0";
            // Read returns a new dataset that replaces the field; the case's own nId is matched
            // against nMainId, and only Rows[0] is used later.
            biz_AcceptLic = (Biz_AcceptLic)db.Read(typeof(Biz_AcceptLic), biz_AcceptLic._Biz_AcceptLic.TableName, sql, this.biz_AcceptItemRow.nId);
            db.Dispose();

            if (biz_AcceptLic._Biz_AcceptLic.Rows.Count > 0)
            {
                Biz_AcceptLic.Biz_AcceptLicRow row = (Biz_AcceptLic.Biz_AcceptLicRow)biz_AcceptLic._Biz_AcceptLic.Rows[0];
                // Each column is copied in its own try, so a null or bad value leaves only that
                // input at its designer default.
                try { txtLicY.Text = row.nLicenseYear.ToString(); }
                catch { }
                try { txtLicNo.Text = row.nThisYearLicId.ToString(); }
                catch { }
                // The date is read with DateCon.FormatDate here and written back with
                // DateCon.FormatDate3 in Save, so the two conversions must stay matched.
                try { dtpqfrq.Value = DateCon.FormatDate(row.dSubDate); }
                catch { }
                try { gtxtjbr.Text = row.sClerk; }
                catch { }
                try { gtxtqfr.Text = row.sSubMan; }
                catch { }
            }
            else
            {
                txtLicY.Text = BizVar.CurrentDateTime.Year.ToString();
                // Both boxes remain editable, so the user may overwrite the proposed year and
                // number before CheckBeforeSave checks them.
                txtLicNo.Text = BizComFunction.GetCheckAcceptNo().ToString();
                dtpqfrq.Value = BizVar.CurrentDateTime;
                try { gtxtjbr.Text = this.biz_AcceptItemRow.sFilelistMan; }
                catch { }
                try { gtxtqfr.Text = this.biz_AcceptAuditRow.sThirdMan; }
                catch { }
            }
        }

        /// <summary>
        /// 签发前检查
        /// </summary>
        private bool CheckBeforeSave()
        {
            int n;
            // Both boxes must parse as integers, and n is discarded: "12" passes, while "" or
            // "12a" fails. Save later converts the same trimmed text to decimal.
            if (!int.TryParse(txtLicY.Text.Trim(), out n) || !int.TryParse(txtLicNo.Text.Trim(), out n))
            {
                MsgHelper.InfoMSG("请填写证书编号");
                return false;
            }
            // Only the clerk is required; an empty signer is saved as an empty string.
            if (gtxtjbr.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择经办人");
                return false;
            }
            return true;
        }

        private void Save()
        {
            Biz_AcceptLic.Biz_AcceptLicRow row;
            // One row in the dataset loaded at form load means an update; none means an insert.
            if (biz_AcceptLic._Biz_AcceptLic.Rows.Count > 0)
            {
                row = (Biz_AcceptLic.Biz_AcceptLicRow)biz_AcceptLic._Biz_AcceptLic.Rows[0];
            }
            else
            {
                row = biz_AcceptLic._Biz_AcceptLic.NewBiz_AcceptLicRow();
                // The key comes from BizComFunction.GetKey for this table's nId column.
                row.nId = Convert.ToDecimal(BizComFunction.GetKey(biz_AcceptLic._Biz_AcceptLic.nIdColumn.ColumnName, biz_AcceptLic._Biz_AcceptLic.TableName));
                row.nMainId = this.biz_AcceptItemRow.nId;
                row.nProgramID = this.biz_AcceptItemRow.nProgId;
                // The kind of acceptance: 1 gets the certificate (W21), the others the proof (W19).
                row.nType = this.biz_AcceptItemRow.nAccpetType;
                biz_AcceptLic._Biz_AcceptLic.AddBiz_AcceptLicRow(row);
            }
            row.nLicenseYear = Convert.ToDecimal(txtLicY.Text.Trim());
            row.nThisYearLicId = Convert.ToDecimal(txtLicNo.Text.Trim());
            row.dSubDate = DateCon.FormatDate3(dtpqfrq.Value);
            row.sClerk = gtxtjbr.Text.Trim();
            row.sSubMan = gtxtqfr.Text.Trim();
            // The issuing office, written as the licence is (FrmPassItemList).
            row.sSubscriptionOrga = "样本机构";
            row.sSubOrga = "样本机构";

            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            // If this fails the form stays open, and a second OK finds the row already added to
            // the table, so it reuses that row and its key instead of adding another.
            bool exec = db.Update(biz_AcceptLic, biz_AcceptLic._Biz_AcceptLic.TableName);
            db.Dispose();
            if (exec)
            {
                MsgHelper.InfoMSG("签发成功!");
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("签发失败!");
            }
        }

        /// <summary>
        /// 外调查阅: nothing can be changed, only 取消 closes.
        /// </summary>
        public void thisIsReadOnly()
        {
            // Text boxes become read-only, while the pickers are disabled so their buttons cannot
            // open the user list; Load does not undo any of this.
            txtLicY.ReadOnly = true;
            txtLicNo.ReadOnly = true;
            dtpqfrq.Enabled = false;
            gtxtjbr.Enabled = false;
            gtxtqfr.Enabled = false;
            btnOk.Visible = false;
        }

        #endregion
    }
}
