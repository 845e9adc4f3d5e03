/*
 * Dialog that issues a license for one program and file-list record: it shows the program's
 * details read-only, loads any existing license row and, on confirm, writes issuance dates, number
 * and staff names back with one UPDATE. The constructor reads the license row once, and both Load
 * and Save branch on whether it was found. Load fills the program panel and dates first, then the
 * license-type combo, then either the stored values or defaults taken from the audit and file-list
 * tables. The public thisIsReadOnly call locks every editable field for viewing only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Business.ListForms;

namespace Business.Licenece.HeFa
{
    public partial class FrmPassItemList : Form
    {
        /// <summary>
        /// Disposed by the designer's Dispose override when the form is disposed.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Program id, license type and file-list main id arrive as strings and go through ToNumber
        /// before any of them enters SQL, except thisLicType, which only goes through
        /// Convert.ToInt32.
        /// </summary>
        string thisprogid = string.Empty;
        string thisLicType = string.Empty;
        string nFileListMainId = string.Empty;
        /// <summary>
        /// Read once in the constructor, before Load runs; null means no license row exists yet for
        /// nFileListMainId.
        /// </summary>
        private Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow;
        public FrmPassItemList(string Progid,string LicType, string nFileListMainId)
        {
            InitializeComponent();
            this.thisprogid = Progid;
            this.thisLicType = LicType;
            this.nFileListMainId = nFileListMainId;
            // Runs before the form is shown, so a non-numeric nFileListMainId makes ToNumber throw
            // here and the form is never built.
            biz_LicenseMainRow = GetBiz_LicenseMainRow(this.nFileListMainId);
        }


        private void FrmPassItemList_Load(object sender, EventArgs e)
        {
            // InitProgInfo sets the four move and demolition pickers from the stored row; the
            // lines below then disable them, so those dates display but are not editable here.
            InitProgInfo();
            InitLicType();

            dtpbqqsrq.Enabled = false;
            dtpbqjzrq.Enabled = false;
            dtpcqqsrq.Enabled = false;
            dtpcqjzrq.Enabled = false;

            if (biz_LicenseMainRow != null)
            {
                // A nLicType of 1 labels the number fields as a license number; any other value
                // labels them as an extension number.
                if (biz_LicenseMainRow.nLicType == 1)
                {
                    lblsproglic.Text = "许可证号";
                }
                else
                {
                    lblsproglic.Text = "延期号";
                }

                // Each field is copied in its own try, so a throw while reading one column leaves
                // only that control at its default and the rest still fill.
                try
                {
                    txtLicY.Text = biz_LicenseMainRow.nLicenseYear.ToString();
                }
                catch { }
                try
                {
                    txtLicNo.Text = biz_LicenseMainRow.nThisYearLicId.ToString();
                }
                catch { }
                try
                {
                    dtpqfrq.Value = DateTime.Parse(DateCon.FormatDate2(biz_LicenseMainRow.dSubDate));
                }
                catch { }
                try
                {
                    this.gtxtjbr.Text = biz_LicenseMainRow.sClerk;
                }
                catch { }
                try
                {
                    this.gtxtqfr.Text = biz_LicenseMainRow.sSubMan;
                }
                catch { }
            }
            else
            {
                // No license row yet: the sign date defaults to the shared current time, and the
                // signer and clerk names are taken from the audit record and the file-list record.
                dtpqfrq.Value = Common.BizVar.CurrentDateTime;
                //为了显示内容,把内容从FilelistMain中拿过来
                //核发人
                string sql = string.Empty;
                IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Connection,CommonVariable.ConnectionString);
                sql = "select sThirdMan from Biz_LicAudit where nMainId = " + ToNumber(nFileListMainId);
                this.gtxtqfr.Text = db.QueryScalar(sql);
                //经办人用户名字
                sql = "select sFilelistMan from Biz_LicFileListMain where nId = "+ToNumber(nFileListMainId);
                this.gtxtjbr.Text = db.QueryScalar(sql);
                db.Dispose();
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gtxtqfr_ButtonClick(object sender, EventArgs e)
        {
            FrmUserList frm = new FrmUserList();
            frm.ShowDialog();
            // Accepts an empty result, which clears the field, or a single name; "A|B" splits into
            // two parts and is rejected, leaving the previous value.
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

        private void gtxtjbr_ButtonClick(object sender, EventArgs e)
        {
            FrmUserList frm = new FrmUserList();
            frm.ShowDialog();
            if (frm.UserNames == "" || frm.UserNames.Split('|').Length <= 1)
            {

                gtxtjbr.Text = frm.UserNames;
                gtxtjbr.Tag = frm.UserIds;

            }
            else
            {
                MsgHelper.InfoMSG("经办人只能选一个!");
            }
        }

        /// <summary>
        /// Only the clerk field is checked before saving; the signer may be empty.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CheckBeForeSave())
            {
                Save();
            }
        }

        #region 加载件
        /// <summary>
        /// 初始化许可证类别
        /// </summary>
        private void InitLicType()
        {
            Biz_LicType dt = new Biz_LicType();
            string sql = "select * from " + dt._Biz_LicType.TableName;

            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            dt = (Biz_LicType)db.Read(dt.GetType (), dt._Biz_LicType.TableName, sql);
            db.Dispose();
            // Each type row becomes a ComboBoxItem keyed by nTypeId, so the loop below can match
            // on ID rather than on position.
            foreach (Common.DataStructure.Biz_LicType.Biz_LicTypeRow row in dt._Biz_LicType.Rows )
            {
                ComboBoxItem item = new ComboBoxItem();
                item.ID     = Convert.ToInt32(row.nTypeId);
                item.Name = row.sTypeName;
                this.comboBox1.Items.Add(item);
            }

            // Selects the first item whose ID equals thisLicType; if none matches, SelectedIndex
            // stays at -1 and the combo shows nothing.
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                if (((ComboBoxItem)this.comboBox1.Items[i]).ID == Convert.ToInt32(thisLicType))
                {
                    this.comboBox1.SelectedIndex = i;
                    break;
                }
            }
            this.comboBox1.Enabled = false;//当前的类别不能变
        }
        /// <summary>
        /// 加载项目信息
        /// </summary>
        private void InitProgInfo()
        {
            Biz_Program dtProgram = new Biz_Program();
            Biz_RemoveOrga dtRemoveOrga = new Biz_RemoveOrga();
            Biz_BaniOrga dtBaniOrga = new Biz_BaniOrga();
            Biz_EvaluateOrga dtEvaluateOrga = new Biz_EvaluateOrga();

            IDbOperator db2 = DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Connection,CommonVariable.ConnectionString);
            // The program id is normalised by ToNumber, so only digits and an optional minus sign
            // reach the query.
            string sql = "select * from " + dtProgram._Biz_Program.TableName + " where " + dtProgram._Biz_Program.nProgramIdColumn.ColumnName + "=" + ToNumber(thisprogid);
            Biz_Program.Biz_ProgramRow dr = (Biz_Program.Biz_ProgramRow)db2.DataRowRead(typeof(Biz_Program),dtProgram._Biz_Program.TableName,sql);

            Biz_LicenseMain.Biz_LicenseMainRow dr2o;

            // With no program row, every field in the project panel stays blank and editable,
            // because the read-only pass below runs only inside this branch.
            if (dr != null)
            {
                // Organisation ids on the program row are turned into display names through
                // BizComFunction.GetName, one lookup per organisation table.
                txtRemoveOrga.Text      = BizComFunction.GetName(dtRemoveOrga._Biz_RemoveOrga.sOrgaNameColumn.ColumnName, Convert.ToInt32(dr.nRemoveOrgaId), dtRemoveOrga._Biz_RemoveOrga.nOrgaIdColumn.ColumnName, dtRemoveOrga._Biz_RemoveOrga.TableName);
                txtProg.Text = dr.sPragramName;
                txtBaniOrga.Text        = BizComFunction.GetName(dtBaniOrga._Biz_BaniOrga.sOrgaNameColumn.ColumnName, Convert.ToInt32(dr.nBaniOrgaId), dtBaniOrga._Biz_BaniOrga.nOrgaIdColumn.ColumnName, dtBaniOrga._Biz_BaniOrga.TableName);
                txtEvaluateOrga.Text    = BizComFunction.GetName(dtEvaluateOrga._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName, Convert.ToInt32(dr.nEvaluateOrgaId), dtEvaluateOrga._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName, dtEvaluateOrga._Biz_EvaluateOrga.TableName);
                txtRangeE.Text          = dr.sAreaEast;
                txtRangeW.Text          = dr.sAreaWest;
                txtRangeS.Text          = dr.sAreaSouth;
                txtRangeN.Text          = dr.sAreaNouth;
                txtAreaUse.Text         = dr.dblAllArea.ToString();
                txtAreaBreak.Text       = dr.dblUseArea.ToString();

                // Reads the license row again on the same connection to fill the four move and
                // demolition date pickers.
                sql = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + ToNumber(nFileListMainId);
                dr2o = (Biz_LicenseMain.Biz_LicenseMainRow)db2.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sql);

                if (dtBaniOrga != null && dr2o != null)
                {
                    dtpbqqsrq.Value = DateTime.Parse(DateCon.FormatDate2(dr2o.dMoveBegin));
                    dtpbqjzrq.Value = DateTime.Parse(DateCon.FormatDate2(dr2o.dMoveEnd));
                    dtpcqqsrq.Value = DateTime.Parse(DateCon.FormatDate2(dr2o.dBackoutBegin));
                    dtpcqjzrq.Value = DateTime.Parse(DateCon.FormatDate2(dr2o.dBackoutEnd));
                }

                // Only direct children of the project group box that are TextBox instances are
                // locked.
                foreach (Control c in this.gpboxProg.Controls)
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).ReadOnly = true;
                        // Resets the background because WinForms draws read-only text boxes with
                        // the system control colour instead of white.
                        c.BackColor = Color.White;
                    }
                }

            }
        }

        /// <summary>
        /// 取得filelistmain的信息
        /// </summary>
        /// <param name="nid"></param>
        /// <returns></returns>
        private Biz_LicFileListMain.Biz_LicFileListMainRow GetFileListInfo(string nid)
        {
            Biz_LicFileListMain dt = new Biz_LicFileListMain();
            Biz_LicFileListMain.Biz_LicFileListMainRow dr = null;
            string sql = "select * from Biz_LicFileListMain where nid = " + ToNumber(nid);

            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            dt = (Biz_LicFileListMain)db.Read(dt.GetType(), dt._Biz_LicFileListMain.TableName, sql);
            db.Dispose();

            // Returns the first matching row, or null when the query returns none.
            if (dt._Biz_LicFileListMain.Rows.Count > 0)
            {
                dr = (Biz_LicFileListMain.Biz_LicFileListMainRow)dt._Biz_LicFileListMain.Rows[0];
            }
            return dr;
        }

        /// <summary>
        /// 获取许可证信息
        /// </summary>
        /// <param name="nMainid"></param>
        /// <returns></returns>
        private Biz_LicenseMain.Biz_LicenseMainRow GetBiz_LicenseMainRow(string nMainid)
        {
            Biz_LicenseMain dt = new Biz_LicenseMain();
            Biz_LicenseMain.Biz_LicenseMainRow dr = null;
            string sql = "select * from Biz_LicenseMain where nMainId = " + ToNumber(nMainid);

            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Connection, CommonVariable.ConnectionString);
            // DataRowRead yields a single typed row; the caller treats null as no license issued
            // yet.
            dr = (Biz_LicenseMain.Biz_LicenseMainRow)db.DataRowRead(dt.GetType (), dt._Biz_LicenseMain.TableName, sql);
            db.Dispose();
            return dr;
        }

        private static string ToNumber(string value)
        {
            // Round-trips through long so the returned text holds only an invariant integer: "
            // 0042 " becomes "42". Non-integer text or a value outside the long range throws.
            return long.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region  check & save
        /// <summary>
        /// 核发前检查
        /// </summary>
        /// <returns></returns>
        private bool CheckBeForeSave()
        {
            if (gtxtjbr.Text == string.Empty)
            {
                MsgHelper.InfoMSG("请选择经办人");
                return false;
            }
            else
                return true;

        }


        private void Save()
        {
            Biz_LicFileListMain.Biz_LicFileListMainRow dr_LicFileListMain = GetFileListInfo(nFileListMainId);
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Connection,CommonVariable.ConnectionString);
            string sql = "";

            Biz_LicenseMain dt_LicenseMain = new Biz_LicenseMain();

            if (biz_LicenseMainRow != null)
            {
                sql = "UPDATE " + dt_LicenseMain._Biz_LicenseMain.TableName;
                // Builds one UPDATE that sets the four dates, the sign date, the two fixed
                // organisation literals, bVoid = 1 and the clerk and signer names, limited by
                // nLicenseId.
                sql += " SET " + dt_LicenseMain._Biz_LicenseMain.dMoveBeginColumn.ColumnName + "=" + DateCon.FormatDate2(dtpbqqsrq.Value);
                sql += "," + dt_LicenseMain._Biz_LicenseMain.dMoveEndColumn.ColumnName + "=" + DateCon.FormatDate2(dtpbqjzrq.Value);
                sql += "," + dt_LicenseMain._Biz_LicenseMain.dBackoutBeginColumn.ColumnName + "=" + DateCon.FormatDate2(dtpcqqsrq.Value);
                sql += "," + dt_LicenseMain._Biz_LicenseMain.dBackoutEndColumn.ColumnName + "=" + DateCon.FormatDate2(dtpcqjzrq.Value);
                sql += "," + dt_LicenseMain._Biz_LicenseMain.sSubscriptionOrgaColumn.ColumnName + "='样本机构";
                sql += "'," + dt_LicenseMain._Biz_LicenseMain.dSubDateColumn.ColumnName + "=" + DateCon.FormatDate2(dtpqfrq.Value);
                // The year and number are written only when both boxes hold text; if only one is
                // filled, neither column changes.
                if (txtLicY.Text != string.Empty && txtLicNo.Text != string.Empty)
                {
                    long licYear, licNo;
                    // Both parts are parsed and re-rendered in the invariant culture, so " 12 " is
                    // written as 12; if either fails to parse, the connection is released and the
                    // failure message is shown without running any SQL.
                    if (!long.TryParse(txtLicY.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out licYear)
                        || !long.TryParse(txtLicNo.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out licNo))
                    {
                        db.Dispose();
                        MsgHelper.InfoMSG("核发失败!");
                        return;
                    }
                    sql += "," + dt_LicenseMain._Biz_LicenseMain.nLicenseYearColumn.ColumnName + "=" + licYear.ToString(CultureInfo.InvariantCulture);
                    sql += "," + dt_LicenseMain._Biz_LicenseMain.nThisYearLicIdColumn.ColumnName + "=" + licNo.ToString(CultureInfo.InvariantCulture);
                }
                sql += "," + dt_LicenseMain._Biz_LicenseMain.bVoidColumn.ColumnName + " = 1";
                // Single quotes in the names are doubled so a name such as O'Neil stays inside its
                // SQL string literal.
                sql += "," + dt_LicenseMain._Biz_LicenseMain.sClerkColumn.ColumnName + "='" + gtxtjbr.Text.Replace("'", "''");
                sql += "'," + dt_LicenseMain._Biz_LicenseMain.sSubManColumn.ColumnName + "='" + gtxtqfr.Text.Replace("'", "''");
                sql += "'," + dt_LicenseMain._Biz_LicenseMain.sSubOrgaColumn.ColumnName + "='样本机构";
                sql += "' WHERE nLicenseId = " + biz_LicenseMainRow.nLicenseId;
            }

            string[] strs = new string[] { sql };
            // The statement is sent as a one-element batch; only the returned flag decides whether
            // the form closes with a success message or stays open after a failure message.
            bool exec = db.ExcuteCommands(strs);
            db.Dispose();
            if (exec)
            {
                MsgHelper.InfoMSG("核发成功!");
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("核发失败!");
                return;
            }
        }
        #endregion 

        /// <summary>
        /// Locks the issuance fields and hides the issue button; Load never re-enables these
        /// controls, so this can be called either before or after the form is shown.
        /// </summary>
        public void thisIsReadOnly()
        {
            txtLicNo.ReadOnly = true;
            txtLicY.ReadOnly = true;
            dtpbqjzrq.Enabled = false;
            dtpbqqsrq.Enabled = false;
            dtpcqjzrq.Enabled = false;
            dtpcqqsrq.Enabled = false;
            dtpqfrq.Enabled = false;
            gtxtjbr.Enabled = false;
            gtxtqfr.Enabled = false;
            btnOk.Visible = false;
        }
    }
}
