/*
 * Shows a project acceptance slip for one project and one licence file-list record, and saves the
 * contact details entered on it. On load, GetLicAccept fills labels with the project, licence type
 * and owner organisation, keeping the project id and licence type id in label Tags. It pre-fills
 * the contact boxes from the project's "$$$$"-joined sProgram field, then from any stored
 * Biz_LicAccept row. On OK, CheckBeforeSubmit gates the save, and btnOk_Click looks up
 * Biz_LicAccept by nMainId to choose ModifyLicAccept or AddLicAccept. Both save paths also rewrite
 * sProgram with the new contact values.
 */
#region

using System;
using System.Windows.Forms;
using Brinolor.DbLink;
using Common;
using Common.DataStructure;
using Brinolor.Common.MsgBox;
using Common.Enumerate;

#endregion

namespace Business.Licenece.ShouLi
{
    /// <summary>
    /// Fixed-size dialog that centres on screen; a caller can invoke thisIsReadOnly after
    /// construction to show it for viewing only.
    /// </summary>
    public class FrmDismantlePerson : Form
    {
        #region 组件插入

        private Button btnOk;
        private Button btnCancel;
        private GroupBox groupBox1;
        /// <summary>
        /// Shows the same text as lblRemoveOrga, because GetLicAccept copies that label's text
        /// across.
        /// </summary>
        private Label lblShenBaoOrga;
        private Label lblRemoveOrga;
        /// <summary>
        /// Its Tag holds the nLicType value read from Biz_LicFileListMain, which AddLicAccept
        /// writes as the licence type id.
        /// </summary>
        private Label lblnLicType;
        /// <summary>
        /// Its Tag holds the project id passed to the constructor, and AddLicAccept reads it back,
        /// so GetLicAccept must run before any insert.
        /// </summary>
        private Label lblsPragramName;
        private TextBox txtsMemo;
        private Label label15;
        private TextBox txtsThisTel;
        private Label label11;
        private TextBox txtsUserName;
        private Label label12;
        private TextBox txtsThisOragName;
        private Label label9;
        private TextBox txtsGoMobile;
        private Label label10;
        private TextBox txtsGoTel;
        private Label label8;
        private TextBox txtsGoName;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null if something assigns it, and the shown
            // InitializeComponent never does, so normally only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblShenBaoOrga = new System.Windows.Forms.Label();
            this.lblRemoveOrga = new System.Windows.Forms.Label();
            this.lblnLicType = new System.Windows.Forms.Label();
            this.lblsPragramName = new System.Windows.Forms.Label();
            this.txtsMemo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtsThisTel = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtsUserName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtsThisOragName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtsGoMobile = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtsGoTel = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtsGoName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(377, 229);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(57, 23);
            this.btnOk.TabIndex = 61;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(440, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(57, 23);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblShenBaoOrga);
            this.groupBox1.Controls.Add(this.lblRemoveOrga);
            this.groupBox1.Controls.Add(this.lblnLicType);
            this.groupBox1.Controls.Add(this.lblsPragramName);
            this.groupBox1.Controls.Add(this.txtsMemo);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtsThisTel);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtsUserName);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtsThisOragName);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtsGoMobile);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtsGoTel);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtsGoName);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(0, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 225);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            // 
            // lblShenBaoOrga
            // 
            this.lblShenBaoOrga.AutoSize = true;
            this.lblShenBaoOrga.Location = new System.Drawing.Point(72, 67);
            this.lblShenBaoOrga.Name = "lblShenBaoOrga";
            this.lblShenBaoOrga.Size = new System.Drawing.Size(47, 12);
            this.lblShenBaoOrga.TabIndex = 85;
            this.lblShenBaoOrga.Text = "label20";
            this.lblShenBaoOrga.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemoveOrga
            // 
            this.lblRemoveOrga.AutoSize = true;
            this.lblRemoveOrga.Location = new System.Drawing.Point(72, 51);
            this.lblRemoveOrga.Name = "lblRemoveOrga";
            this.lblRemoveOrga.Size = new System.Drawing.Size(47, 12);
            this.lblRemoveOrga.TabIndex = 84;
            this.lblRemoveOrga.Text = "label19";
            this.lblRemoveOrga.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblnLicType
            // 
            this.lblnLicType.AutoSize = true;
            this.lblnLicType.Location = new System.Drawing.Point(72, 34);
            this.lblnLicType.Name = "lblnLicType";
            this.lblnLicType.Size = new System.Drawing.Size(47, 12);
            this.lblnLicType.TabIndex = 83;
            this.lblnLicType.Text = "label18";
            this.lblnLicType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblsPragramName
            // 
            this.lblsPragramName.AutoSize = true;
            this.lblsPragramName.Location = new System.Drawing.Point(72, 17);
            this.lblsPragramName.Name = "lblsPragramName";
            this.lblsPragramName.Size = new System.Drawing.Size(47, 12);
            this.lblsPragramName.TabIndex = 82;
            this.lblsPragramName.Text = "label17";
            this.lblsPragramName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsMemo
            // 
            this.txtsMemo.Location = new System.Drawing.Point(74, 164);
            this.txtsMemo.Multiline = true;
            this.txtsMemo.Name = "txtsMemo";
            this.txtsMemo.Size = new System.Drawing.Size(422, 54);
            this.txtsMemo.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(17, 164);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 78;
            this.label15.Text = "备注";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsThisTel
            // 
            this.txtsThisTel.Location = new System.Drawing.Point(330, 137);
            this.txtsThisTel.Name = "txtsThisTel";
            this.txtsThisTel.Size = new System.Drawing.Size(166, 21);
            this.txtsThisTel.TabIndex = 5;
            this.txtsThisTel.Text = "55501234";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(247, 143);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 74;
            this.label11.Text = "窗口联系电话";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsUserName
            // 
            this.txtsUserName.Location = new System.Drawing.Point(74, 137);
            this.txtsUserName.Name = "txtsUserName";
            this.txtsUserName.ReadOnly = true;
            this.txtsUserName.Size = new System.Drawing.Size(167, 21);
            this.txtsUserName.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 140);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 72;
            this.label12.Text = "受理人";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsThisOragName
            // 
            this.txtsThisOragName.Location = new System.Drawing.Point(330, 113);
            this.txtsThisOragName.Name = "txtsThisOragName";
            this.txtsThisOragName.ReadOnly = true;
            this.txtsThisOragName.Size = new System.Drawing.Size(166, 21);
            this.txtsThisOragName.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(256, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 70;
            this.label9.Text = "受理单位";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsGoMobile
            // 
            this.txtsGoMobile.Location = new System.Drawing.Point(74, 113);
            this.txtsGoMobile.Name = "txtsGoMobile";
            this.txtsGoMobile.Size = new System.Drawing.Size(167, 21);
            this.txtsGoMobile.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 116);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 68;
            this.label10.Text = "联系人手机";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsGoTel
            // 
            this.txtsGoTel.Location = new System.Drawing.Point(330, 89);
            this.txtsGoTel.Name = "txtsGoTel";
            this.txtsGoTel.Size = new System.Drawing.Size(166, 21);
            this.txtsGoTel.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(256, 95);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 66;
            this.label8.Text = "联系电话";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsGoName
            // 
            this.txtsGoName.Location = new System.Drawing.Point(74, 89);
            this.txtsGoName.Name = "txtsGoName";
            this.txtsGoName.Size = new System.Drawing.Size(167, 21);
            this.txtsGoName.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 64;
            this.label7.Text = "联系人";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 63;
            this.label6.Text = "申报单位";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "业主单位";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 61;
            this.label4.Text = "办理事项";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 60;
            this.label3.Text = "项目名称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmDismantlePerson
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(503, 256);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDismantlePerson";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "项目受理单";
            this.Load += new System.EventHandler(this.FrmDismantlePerson_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion

        #endregion

        #region 变量震命名
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both ids are concatenated into SQL without quotes, so each must be a numeric literal for
        /// the queries to parse.
        /// </summary>
        private string nProgramId = string.Empty;
        private string nFileListMainId = string.Empty;
        #endregion

        #region 窗体事件

        /// <summary>
        /// Stores the ids only; no data is read until the Load event fires.
        /// </summary>
        public FrmDismantlePerson(string nProgramId, string nFileListMainId)
        {
            InitializeComponent();
            this.nProgramId = nProgramId;
            this.nFileListMainId = nFileListMainId;
        }

        private void FrmDismantlePerson_Load(object sender, EventArgs e)
        {
            // 获取申请书对象信息
            GetLicAccept(nProgramId, nFileListMainId);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is written while a required field is empty.
            if (!CheckBeforeSubmit())
                return;

            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            // Repeats the lookup from GetLicAccept at click time, so the insert-or-update choice
            // reflects the table as it is now rather than when the form opened.
            string str = "SELECT * FROM Biz_LicAccept WHERE nMainId = " + nFileListMainId;
            Biz_LicAccept.Biz_LicAcceptRow tempBiz_LicAcceptRow = (Biz_LicAccept.Biz_LicAcceptRow)db.DataRowRead(typeof(Biz_LicAccept), "Biz_LicAccept", str);
            db.Dispose();

            if (tempBiz_LicAcceptRow != null)// 写入,若已经存在则可修改相应的内容。
            {
                // The form closes only on success; when a save returns false it stays open with
                // the entered values so the user can retry.
                if (ModifyLicAccept())
                {
                    MsgHelper.InfoMSG("信息已保存!");
                    this.Close();
                }
            }
            else
            {
                if (AddLicAccept())
                {
                    MsgHelper.InfoMSG("信息已保存!");
                    this.Close();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 方法

        /// <summary>
        /// 获取申请书对象信息
        /// </summary>
        private void GetLicAccept(string nProgramId, string nFileListMainId)
        {
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            string str = string.Empty;
            // 项目
            str = "SELECT * FROM Biz_Program WHERE nProgramId = " + nProgramId;
            // A null row makes the property access below throw, and the empty catch then leaves
            // the label with its designer text.
            Biz_Program.Biz_ProgramRow tempBiz_ProgramRow = (Biz_Program.Biz_ProgramRow)db.DataRowRead(typeof(Biz_Program), "Biz_Program", str);
            try
            {
                lblsPragramName.Text = tempBiz_ProgramRow.sPragramName.Trim();
            }
            catch
            {
            }
            // Set from the argument rather than the row, so the Tag is present even when the
            // project read fails.
            lblsPragramName.Tag = nProgramId;

            //拆迁类型
            str = "SELECT a.sTypeName FROM Biz_LicType a,Biz_LicFileListMain b WHERE a.nTypeId = b.nLictype AND b.nId =" + nFileListMainId;
            // The type name is found by joining Biz_LicType to the file-list record's nLictype and
            // is shown after a fixed title.
            lblnLicType.Text = "《房屋拆迁许可证》" + db.QueryScalar(str).Trim();
            str = "SELECT nLicType FROM Biz_LicFileListMain WHERE nid = " + nFileListMainId;
            lblnLicType.Tag = db.QueryScalar(str).Trim();

            // 业主单位
            str = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + nProgramId;
            lblRemoveOrga.Text = db.QueryScalar(str).Trim();
            str = "SELECT nRemoveOrgaId FROM Biz_Program WHERE nProgramId = " + nProgramId;
            // Owner organisation name and id; the declaring-unit label then reuses the same name.
            lblRemoveOrga.Tag = db.QueryScalar(str).Trim();
            // 申报单位
            lblShenBaoOrga.Text = lblRemoveOrga.Text;

            try
            {
                // sProgram holds name, phone and mobile joined by "$$$$"; for "Li$$$$123" the name
                // and phone are filled, index 2 throws, and the catch leaves the mobile box as it
                // was.
                txtsGoName.Text = tempBiz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, System.StringSplitOptions.None)[0];
                txtsGoTel.Text = tempBiz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, System.StringSplitOptions.None)[1];
                txtsGoMobile.Text = tempBiz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, System.StringSplitOptions.None)[2];
            }
            catch
            {
            }
            // Defaults for a new slip; a stored acceptance row replaces them below.
            txtsThisOragName.Text = "示例受理中心".Trim();
            txtsUserName.Text = BizVar.CurrentUserInfo.sUserName.Trim();

            str = "SELECT * FROM Biz_LicAccept WHERE nMainId = " + nFileListMainId;
            Biz_LicAccept.Biz_LicAcceptRow tempBiz_LicAcceptRow = (Biz_LicAccept.Biz_LicAcceptRow)db.DataRowRead(typeof(Biz_LicAccept), "Biz_LicAccept", str);
            db.Dispose();

            // An existing acceptance row takes precedence over the values split from sProgram and
            // over the defaults.
            if (tempBiz_LicAcceptRow != null)
            {
                txtsGoName.Text = tempBiz_LicAcceptRow.sGoName.Trim();
                txtsGoTel.Text = tempBiz_LicAcceptRow.sGoTel.Trim();
                txtsGoMobile.Text = tempBiz_LicAcceptRow.sGoMobile.Trim();
                txtsThisOragName.Text = tempBiz_LicAcceptRow.sThisOragName.Trim();
                txtsUserName.Text = tempBiz_LicAcceptRow.sUserName.Trim();
                txtsThisTel.Text = tempBiz_LicAcceptRow.sThisTel.Trim();
                txtsMemo.Text = tempBiz_LicAcceptRow.sMemo.Trim();
            }
        }

        // 转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // Doubles single quotes so the text can sit inside a '...' SQL literal, e.g. O'Neil
            // becomes O''Neil; null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        // 添加
        private bool AddLicAccept()
        {
            System.DateTime dFilishTime;
            // Due date counted from today: Saturday +6 and Sunday +5 both land on the following
            // Friday, and any weekday +7 lands on the same weekday a week later, e.g. Wednesday to
            // the next Wednesday.
            if (BizVar.CurrentDateTime.DayOfWeek == DayOfWeek.Saturday)
            {
                dFilishTime = BizVar.CurrentDateTime.AddDays(6);
            }
            else if (BizVar.CurrentDateTime.DayOfWeek == DayOfWeek.Sunday)
            {
                dFilishTime = BizVar.CurrentDateTime.AddDays(5);
            }
            else
            {
                dFilishTime = BizVar.CurrentDateTime.AddDays(7);
            }
            IDbOperator oDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            Biz_LicAccept.Biz_LicAcceptDataTable tempBiz_LicAcceptDataTable = new Biz_LicAccept.Biz_LicAcceptDataTable();

            // The new row and the sProgram update run in one transaction; EndTransaction(b)
            // receives the result of ExcuteCommands, so both statements are finished together.
            oDbOperator.BeginTransaction(false);

            // The new primary key comes from BizComFunction.GetKey for this table's nId column.
            string sKey = BizComFunction.GetKey(tempBiz_LicAcceptDataTable.nIdColumn.ColumnName, tempBiz_LicAcceptDataTable.TableName);
            string sSql = string.Empty;
            // Biz_LicAccept
            sSql += "INSERT INTO " + tempBiz_LicAcceptDataTable.TableName;
            sSql += " (" + tempBiz_LicAcceptDataTable.nIdColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.nProgIdColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.nMainIdColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.nLicTypeIdColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sGoNameColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sGoTelColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sGoMobileColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sThisOragNameColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sUserNameColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sThisTelColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.dBeginColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.dEndColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.sMemoColumn.ColumnName;
            sSql += "," + tempBiz_LicAcceptDataTable.bVoidColumn.ColumnName;
            //
            sSql += ") VALUES (" + sKey;
            // Reads the ids kept in label Tags by GetLicAccept; a null Tag would throw on ToString
            // here.
            sSql += "," + this.lblsPragramName.Tag.ToString().Trim();
            sSql += "," + nFileListMainId;
            sSql += "," + this.lblnLicType.Tag.ToString().Trim();
            sSql += ",'" + SqlText(this.txtsGoName.Text.Trim());
            sSql += "','" + SqlText(this.txtsGoTel.Text.Trim());
            sSql += "','" + SqlText(this.txtsGoMobile.Text.Trim());
            sSql += "','" + SqlText(this.txtsThisOragName.Text.Trim());
            sSql += "','" + SqlText(this.txtsUserName.Text.ToString().Trim());
            sSql += "','" + SqlText(this.txtsThisTel.Text.Trim());
            // Both dates are written as unquoted eight-digit yyyyMMdd numbers.
            sSql += "'," + BizVar.CurrentDateTime.ToString("yyyyMMdd");
            sSql += "," + dFilishTime.ToString("yyyyMMdd");
            sSql += ",'" + SqlText(this.txtsMemo.Text.Trim() == "" ? "" : this.txtsMemo.Text.Trim());
            // bVoid is written as 1 on every insert.
            sSql += "',1)";
            // 项目联系人更新
            string sSql1 = @"UPDATE Biz_Program 
                                                     SET sProgram = '" + SqlText(txtsGoName.Text.Trim()) + "$$$$" + 
                                                                           SqlText(txtsGoTel.Text.Trim()) +  "$$$$" + 
                                                                           SqlText(txtsGoMobile.Text.Trim()) + @"' 
                                                     WHERE nProgramId = " + nProgramId;

            // Both statements go to the database in one call; the same bool decides the
            // transaction outcome and the return value.
            bool b = oDbOperator.ExcuteCommands(new string[] { sSql, sSql1 });
            oDbOperator.EndTransaction(b);
            oDbOperator.Dispose();
            tempBiz_LicAcceptDataTable.Dispose();
            return b;
        }

        // 修改
        private bool ModifyLicAccept()
        {
            // No transaction is opened on this path, and only the contact, window phone and memo
            // columns change; organisation, user and dates keep their stored values.
            IDbOperator oDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            Biz_LicAccept.Biz_LicAcceptDataTable tempBiz_LicAcceptDataTable = new Biz_LicAccept.Biz_LicAcceptDataTable();

            string sSql = string.Empty;
            sSql += "UPDATE " + tempBiz_LicAcceptDataTable.TableName;
            sSql += " SET " + tempBiz_LicAcceptDataTable.sGoNameColumn.ColumnName + "='" + SqlText(this.txtsGoName.Text.Trim()) + "'";
            sSql += "," + tempBiz_LicAcceptDataTable.sGoTelColumn.ColumnName + "='" + SqlText(this.txtsGoTel.Text.Trim()) + "'";
            sSql += "," + tempBiz_LicAcceptDataTable.sGoMobileColumn.ColumnName + "='" + SqlText(this.txtsGoMobile.Text.Trim()) + "'";
            sSql += "," + tempBiz_LicAcceptDataTable.sThisTelColumn.ColumnName + "='" + SqlText(this.txtsThisTel.Text.Trim()) + "'";
            sSql += "," + tempBiz_LicAcceptDataTable.sMemoColumn.ColumnName + "='" + SqlText(this.txtsMemo.Text.Trim() == "" ? "" : this.txtsMemo.Text.Trim()) + "'";
            // Matches on nMainId, the same key btnOk_Click used to find the row.
            sSql += " where nMainId = " + nFileListMainId;

            string sSql1 = @"UPDATE Biz_Program 
                                                     SET sProgram = '" + SqlText(txtsGoName.Text.Trim()) + "$$$$" +
                                                                           SqlText(txtsGoTel.Text.Trim()) + "$$$$" +
                                                                           SqlText(txtsGoMobile.Text.Trim()) + @"' 
                                                     WHERE nProgramId = " + nProgramId;


            // Also rewrites sProgram, so the next load of any slip for this project pre-fills
            // these contact values.
            bool b = oDbOperator.ExcuteCommands(new string[] { sSql, sSql1 });
            oDbOperator.Dispose();

            return b;
        }

        // 提交前检查
        private bool CheckBeforeSubmit()
        {
            // Checks run in order and stop at the first empty field, so only one warning shows;
            // the memo is optional.
            if (this.txtsGoName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入联系人姓名!");
                return false;
            }
            else if (this.txtsGoTel.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入联系人电话!");
                return false;
            }
            else if (this.txtsGoMobile.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入联系人手机!");
                return false;
            }
            else if (this.txtsThisTel.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入窗口联系电话!");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 获取项目状态
        /// </summary>
        /// <returns></returns>
        private LicenceState GetProgLicState()
        {
            // Returned when nLicStateId is empty, giving the enum's zero value.
            LicenceState v_LicState = default(LicenceState);
            string str = string.Empty;
            str = " select nLicStateId from Biz_Program where nProgramId = " + nProgramId;
            IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Detach, CommonVariable.ConnectionString);
            string v_flag = db.QueryScalar(str);
            db.Dispose();
            if (v_flag == string.Empty)
            {
                return v_LicState;
            }
            else
            {
                // int.Parse throws on non-numeric text, and Enum.ToObject also accepts numbers
                // that LicenceState does not name.
                v_LicState = (LicenceState)(System.Enum.ToObject(typeof(LicenceState), int.Parse(v_flag)));
            }
            return v_LicState;
        }

        //外调查阅
        public void thisIsReadOnly()
        {
            // Locks the editable boxes and hides OK, leaving Cancel as the only way to close.
            txtsGoName.ReadOnly = true;
            txtsGoTel.ReadOnly = true;
            txtsGoMobile.ReadOnly = true;
            txtsThisTel.ReadOnly = true;
            txtsMemo.ReadOnly = true;
            btnOk.Visible = false;
            foreach (Control ctl in this.groupBox1.Controls)
            {
                // Read-only TextBoxes draw with a grey background by default, so BackColor is
                // reset to white on every box in the group, including those made read-only in the
                // designer, to keep them looking alike.
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).BackColor = System.Drawing.Color.White;
                }
            }
        }

        #endregion
    }
}
