/*
 * Adds or edits one Biz_EvaluateOrgaPoints record: an organization, a program, a check date, check
 * and disposal notes, a dispose type and a points value. The constructor receives an existing row
 * or null. Null means a new record, and that choice decides whether Load fills the fields and
 * whether OK runs an INSERT or an UPDATE. currentWinType only changes the title. The organization
 * picker must run before the program picker, because the program query filters on the organization
 * id kept in txtEvaluateOrga.Tag. OutUse can preset and lock the organization from outside.
 */
#region Using

using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.PanConvert;

#endregion

namespace Business.MoveService
{
	public class FrmAddOrModifyEvaluateOrgaPoints : Form
	{
        private Button btnCancel;
        private Button btnOk;
        private NumericTextBox txtnPoits;
        private Label label6;
        private TextBox txtsDispose;
        private Label label5;
        private TextBox txtsCheck;
        private Label label4;
        private DateTimePicker dTPnDate;
        private Label label3;
        private GridTextBox txtEvaluateOrga;
        private Label label2;
        private Label label1;
        private GridTextBox txtProgram;
        private Label label7;
        private ComboBox cmbPingFen;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Row being edited, or null when adding. It is set only by the constructor and is read by
        /// Load, InitializeCmbPingFen, btnOk_Click and ModifyConstructOrga.
        /// </summary>
        private Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow drCurrentEvaluateOrgaPoint = null;

        /// <summary>
        /// Read once in Load for the title suffix, so it must be set before the form is shown. It
        /// does not choose between insert and update.
        /// </summary>
        public PopupWindowType currentWinType = PopupWindowType.ADD;

		/// <summary>
		/// Pass null to create a new record.
		/// </summary>
		public FrmAddOrModifyEvaluateOrgaPoints(Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow drCurrentEvaluateOrgaPoint)
		{
            InitializeComponent();

            this.drCurrentEvaluateOrgaPoint = drCurrentEvaluateOrgaPoint;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// btnCancel is also the form's CancelButton, so Escape closes with DialogResult.Cancel.
        /// cmbPingFen is a DropDownList, so its SelectedItem is either null or one of the loaded
        /// items.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtnPoits = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsDispose = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsCheck = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dTPnDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEvaluateOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtProgram = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbPingFen = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(490, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取\u3000消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(409, 315);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确\u3000定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtnPoits
            // 
            this.txtnPoits.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtnPoits.Location = new System.Drawing.Point(365, 288);
            this.txtnPoits.Name = "txtnPoits";
            this.txtnPoits.Numeric = true;
            this.txtnPoits.NumericType = default(GarveVik.WinFormCtl.Windows.Forms.NumericType);
            this.txtnPoits.Size = new System.Drawing.Size(200, 21);
            this.txtnPoits.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Red;
            this.label6.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(294, 287);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 23);
            this.label6.TabIndex = 39;
            this.label6.Text = "加/减分";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtsDispose
            // 
            this.txtsDispose.Location = new System.Drawing.Point(365, 60);
            this.txtsDispose.Multiline = true;
            this.txtsDispose.Name = "txtsDispose";
            this.txtsDispose.Size = new System.Drawing.Size(200, 188);
            this.txtsDispose.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(295, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 38;
            this.label5.Text = "处理情况";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsCheck
            // 
            this.txtsCheck.Location = new System.Drawing.Point(81, 60);
            this.txtsCheck.Multiline = true;
            this.txtsCheck.Name = "txtsCheck";
            this.txtsCheck.Size = new System.Drawing.Size(200, 188);
            this.txtsCheck.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "检查情况";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dTPnDate
            // 
            this.dTPnDate.Location = new System.Drawing.Point(81, 254);
            this.dTPnDate.Name = "dTPnDate";
            this.dTPnDate.Size = new System.Drawing.Size(200, 21);
            this.dTPnDate.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 258);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "检查时间";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEvaluateOrga
            // 
            this.txtEvaluateOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluateOrga.DropDownGridWidth = 192;
            this.txtEvaluateOrga.Filter = null;
            this.txtEvaluateOrga.FilterHeader = null;
            this.txtEvaluateOrga.Location = new System.Drawing.Point(81, 6);
            this.txtEvaluateOrga.MaxDropDownItems = 8;
            this.txtEvaluateOrga.MaxLength = 32767;
            this.txtEvaluateOrga.MessageBlocked = false;
            this.txtEvaluateOrga.Multiline = false;
            this.txtEvaluateOrga.Name = "txtEvaluateOrga";
            this.txtEvaluateOrga.Numeric = false;
            this.txtEvaluateOrga.NumericType = default(GarveVik.WinFormCtl.Windows.Forms.NumericType);
            this.txtEvaluateOrga.ReadOnly = true;
            this.txtEvaluateOrga.SelectionLength = 0;
            this.txtEvaluateOrga.SelectionStart = 0;
            this.txtEvaluateOrga.Size = new System.Drawing.Size(484, 21);
            this.txtEvaluateOrga.Style = default(GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle) + 1;
            this.txtEvaluateOrga.TabIndex = 0;
            this.txtEvaluateOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluateOrga.ButtonClick += new System.EventHandler(this.txtEvaluateOrga_ButtonClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "评估单位";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "项    目";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProgram
            // 
            this.txtProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtProgram.DropDownGridWidth = 192;
            this.txtProgram.Filter = null;
            this.txtProgram.FilterHeader = null;
            this.txtProgram.Location = new System.Drawing.Point(81, 33);
            this.txtProgram.MaxDropDownItems = 8;
            this.txtProgram.MaxLength = 32767;
            this.txtProgram.MessageBlocked = false;
            this.txtProgram.Multiline = false;
            this.txtProgram.Name = "txtProgram";
            this.txtProgram.Numeric = false;
            this.txtProgram.NumericType = default(GarveVik.WinFormCtl.Windows.Forms.NumericType);
            this.txtProgram.ReadOnly = true;
            this.txtProgram.SelectionLength = 0;
            this.txtProgram.SelectionStart = 0;
            this.txtProgram.Size = new System.Drawing.Size(484, 21);
            this.txtProgram.Style = default(GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle) + 1;
            this.txtProgram.TabIndex = 1;
            this.txtProgram.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtProgram.ButtonClick += new System.EventHandler(this.txtProgram_ButtonClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 293);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 41;
            this.label7.Text = "考评内容";
            // 
            // cmbPingFen
            // 
            this.cmbPingFen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPingFen.FormattingEnabled = true;
            this.cmbPingFen.Location = new System.Drawing.Point(81, 290);
            this.cmbPingFen.Name = "cmbPingFen";
            this.cmbPingFen.Size = new System.Drawing.Size(200, 20);
            this.cmbPingFen.TabIndex = 40;
            // 
            // FrmAddOrModifyEvaluateOrgaPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(573, 343);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbPingFen);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtnPoits);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtsDispose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtsCheck);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dTPnDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEvaluateOrga);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProgram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyEvaluateOrgaPoints";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估单位日常检查";
            this.Load += new System.EventHandler(this.FrmAddOrModifyEvaluateOrgaPoints_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void FrmAddOrModifyEvaluateOrgaPoints_Load(object sender, EventArgs e)
        {
            // Fills the dispose-type list; for an existing row it also selects that row's type.
            InitializeCmbPingFen();

            // This is a static flag, so it turns off cross-thread checking for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            switch (this.currentWinType)
            {
                case PopupWindowType.ADD:
                    this.Text += "[新增]";
                    break;
                case PopupWindowType.MODIFY:
                    this.Text += "[修改]";
                    break;
                case PopupWindowType.SEE:
                    this.Text += "[详情]";
                    break;
                default:
                    break;
            }

            // 只有修改,查看才有已有的检查信息
            if (this.drCurrentEvaluateOrgaPoint != null)
            {
                // Disabling these controls blocks their picker buttons, so the organization id,
                // program id and date loaded from the row are written back unchanged on save.
                txtEvaluateOrga.Enabled = false;
                txtProgram.Enabled = false;
                dTPnDate.Enabled = false;
                GetEvaluateOrga(this.drCurrentEvaluateOrgaPoint);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckBeforeSubmit())
                {
                    return;
                }

                // Branches on the row, not on currentWinType, so a form opened in SEE mode with a
                // row still runs an UPDATE if OK is pressed.
                if (this.drCurrentEvaluateOrgaPoint != null)
                {
                    if (ModifyConstructOrga())
                    {
                        MsgHelper.InfoMSG("检查信息编号\"" + this.drCurrentEvaluateOrgaPoint.nId.ToString().Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.ErrMSG("保存失败!");
                        return;
                    }
                }
                else
                {
                    if (AddConstructOrga())
                    {
                        MsgHelper.InfoMSG("新信息已添加!");
                    }
                    else
                    {
                        MsgHelper.ErrMSG("保存失败!");
                        return;
                    }
                }

                // Reached only after a successful save; both failure branches return and leave the
                // form open for another attempt.
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception ex)
            {
                // Exceptions from database calls, from parsing the points text, or from a null
                // combo selection end here as a warning, and the form stays open.
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 选择评估单位
        /// </summary>
        private void txtEvaluateOrga_ButtonClick(object sender, EventArgs e)
        {
            Business.ListForms.FrmEvaluateOrgaList frmEvaluateOrgaList = new Business.ListForms.FrmEvaluateOrgaList();

            frmEvaluateOrgaList.ShowDialog();
            // A comma-separated result with two or more ids, such as "3,7", is rejected and
            // Tag/Text keep their old values. A single id, or an empty string, splits into one
            // part and is accepted.
            if (frmEvaluateOrgaList.OrgaIds.Split(',').GetLength(0) > 1)
            {
                MsgHelper.ErrMSG("每次只能选择一个单位!");
            }
            else
            {
                this.txtEvaluateOrga.Tag = frmEvaluateOrgaList.OrgaIds;
                this.txtEvaluateOrga.Text = frmEvaluateOrgaList.OrgaNames;
            }
        }

        //选择项目
        private void txtProgram_ButtonClick(object sender, EventArgs e)
        {
            // The program query below concatenates this Tag, so an organization must be chosen
            // first.
            if (txtEvaluateOrga.Tag == null || txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.ErrMSG("请先选择评估单位!");
            }
            else
            {

                Business.ListForms.FrmProgList frmProgList = new Business.ListForms.FrmProgList();



                //查询施工许可证
                frmProgList.GetSetSql = "select c.nProgramId,c.sPragramName from Biz_Program c,Biz_LicenseMain b where b.nLicType =1 " +
                                               " and c.nProgramID =b.nProgramID" +
                                               " and ((c.nAcptStateId  <> " + 6.ToString() + ") OR (c.nAcptStateId IS NULL))" +
    " and c.nEvaluateOrgaId=" + txtEvaluateOrga.Tag.ToString();

                frmProgList.EnableBtn(1);
                frmProgList.ShowDialog();

                // Unlike the organization picker, no count check is made here; the returned ids
                // and names are stored as they are.
                this.txtProgram.Tag = frmProgList.ProgIds;
                this.txtProgram.Text = frmProgList.ProgNames;
            }
        }




        // 验证只能添加一个
        private bool HasMutiSelect(string Warning, string VerifyString, char split)
        {
            if (VerifyString.Split(split).GetLength(0) > 1)
            {
                MsgHelper.WarnMSG(Warning + "只能选择一项,清重新选择!");
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Turns the points text into an invariant decimal literal; empty becomes "0".
        /// NumberStyles.Number accepts a sign and thousands separators, so "1,250.50" becomes
        /// "1250.50", keeping the decimal's scale. Non-numeric text throws FormatException, which
        /// btnOk_Click catches.
        /// </summary>
        private string ReturnNewValue(string oldValue)
        {
            string str = (oldValue == "") ? "0" : oldValue;

            decimal number = decimal.Parse(str, NumberStyles.Number, CultureInfo.InvariantCulture);

            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Trims and parses an integer id and returns its invariant form: " 042 " becomes "42".
        /// Non-integer or out-of-range text throws before any query is built from it.
        /// </summary>
        private static string ToIntegerText(string value)
        {
            long number = long.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);

            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Looks up the display names by id and stores the ids as text in Tag, which is what the
        /// save methods read back.
        /// </summary>
        private void GetEvaluateOrga(Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow drEvaluateOrgaPoint)
        {
            IDbOperator testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);

            this.txtEvaluateOrga.Text = testDbOperator.QueryScalar(@"SELECT sOrgaName FROM Biz_EvaluateOrga WHERE nOrgaId = " + drEvaluateOrgaPoint.nOrgaId.ToString().Trim());
            this.txtEvaluateOrga.Tag = drEvaluateOrgaPoint.nOrgaId.ToString().Trim();

            this.txtProgram.Text = testDbOperator.QueryScalar(@"SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + drEvaluateOrgaPoint.nProgId.ToString().Trim());
            this.txtProgram.Tag = drEvaluateOrgaPoint.nProgId.ToString().Trim();

            // Each optional field is read inside its own empty catch, so a value that cannot be
            // read leaves that control at its default instead of stopping the load.
            try { this.dTPnDate.Value = DateCon.FormatDate(drEvaluateOrgaPoint.nDate); }
            catch { }

            try { this.txtsCheck.Text = drEvaluateOrgaPoint.sCheck.Trim(); }
            catch { }

            try { this.txtsDispose.Text = drEvaluateOrgaPoint.sDispose.Trim(); }
            catch { }

            try { this.txtnPoits.Text = drEvaluateOrgaPoint.nPoits.ToString().Trim(); }
            catch { }

            testDbOperator.Dispose();
        }

        /// <summary>
        /// 添加一条加减分
        /// </summary>
        /// <returns></returns>
        private bool AddConstructOrga()
        {
            // Builds an INSERT whose value list must stay in the same order as the column list.
            // Only the two text columns are quoted.
            IDbOperator testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);
            Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable tbTemp = new Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable();

            // The generated key text becomes the nId value.
            string strKey = BizComFunction.GetKey(tbTemp.nIdColumn.ColumnName, tbTemp.TableName);

            string strCmdText = string.Empty;
            strCmdText = "INSERT INTO " + tbTemp.TableName;
            strCmdText += " (" + tbTemp.nIdColumn.ColumnName;
            strCmdText += "," + tbTemp.nProgIdColumn.ColumnName;
            strCmdText += "," + tbTemp.nOrgaIdColumn.ColumnName;
            strCmdText += "," + tbTemp.nDisposeTypeIdColumn.ColumnName;
            strCmdText += "," + tbTemp.nDateColumn.ColumnName;
            strCmdText += "," + tbTemp.sCheckColumn.ColumnName;
            strCmdText += "," + tbTemp.sDisposeColumn.ColumnName;
            strCmdText += "," + tbTemp.nPoitsColumn.ColumnName;
            strCmdText += ") VALUES (" + strKey;
            strCmdText += "," + this.txtProgram.Tag.ToString().Trim();
            strCmdText += "," + this.txtEvaluateOrga.Tag.ToString().Trim();
            // A null SelectedItem makes .Value throw; btnOk_Click catches it.
            strCmdText += "," + ((ComboBoxItem)this.cmbPingFen.SelectedItem).Value;
            // The date is written as an unquoted eight-digit yyyyMMdd number.
            strCmdText += "," + this.dTPnDate.Value.ToString("yyyyMMdd");
            // Single quotes are doubled so the text stays inside its SQL string literal: it's
            // becomes 'it''s'.
            strCmdText += ",'" + this.txtsCheck.Text.Trim().Replace("'", "''");
            strCmdText += "','" + this.txtsDispose.Text.Trim().Replace("'", "''");
            // Points are written unquoted here, unlike in the UPDATE.
            strCmdText += "'," + ReturnNewValue(this.txtnPoits.Text.Trim());
            strCmdText += ")";

            // The method returns the command's own success flag.
            bool status = testDbOperator.ExcuteCommand(strCmdText);

            testDbOperator.Dispose();
            tbTemp.Dispose();

            return status;
        }

        /// <summary>
        /// 修改一条加减分
        /// </summary>
        /// <returns></returns>
        private bool ModifyConstructOrga()
        {
            // Updates every editable column of the row whose nId came from the constructor. Column
            // and value pairs are built in the same order as the SET list.
            IDbOperator testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);
            Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable tbTemp = new Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable();

            string strCmdText = string.Empty;
            strCmdText = "UPDATE " + tbTemp.TableName;
            strCmdText += " SET " + tbTemp.nProgIdColumn.ColumnName;
            strCmdText += " = " + this.txtProgram.Tag.ToString().Trim();
            strCmdText += "," + tbTemp.nOrgaIdColumn.ColumnName;
            strCmdText += " = " + this.txtEvaluateOrga.Tag.ToString().Trim();
            strCmdText += "," + tbTemp.nDateColumn.ColumnName;
            strCmdText += " = " + this.dTPnDate.Value.ToString("yyyyMMdd");
            strCmdText += "," + tbTemp.sCheckColumn.ColumnName;
            strCmdText += " = '" + this.txtsCheck.Text.Trim().Replace("'", "''");
            strCmdText += "'," + tbTemp.sDisposeColumn.ColumnName;
            strCmdText += " = '" + this.txtsDispose.Text.Trim().Replace("'", "''");
            strCmdText += "'," + tbTemp.nPoitsColumn.ColumnName;
            // Points are written as a quoted literal here.
            strCmdText += " = '" + ReturnNewValue(this.txtnPoits.Text.Trim());
            strCmdText += "'," + tbTemp.nDisposeTypeIdColumn.ColumnName;
            strCmdText += " = " + ((ComboBoxItem)this.cmbPingFen.SelectedItem).Value;
            strCmdText += " WHERE " + tbTemp.nIdColumn.ColumnName;
            strCmdText += " = " + this.drCurrentEvaluateOrgaPoint.nId.ToString().Trim();

            bool status = testDbOperator.ExcuteCommand(strCmdText);

            testDbOperator.Dispose();
            tbTemp.Dispose();

            return status;
        }

        /// <summary>
        /// 提交前验证必填项
        /// </summary>
        /// <returns></returns>
        private bool CheckBeforeSubmit()
        {
            // Checks only the visible text of the three required fields, stopping at the first
            // empty one. Date, dispose type and points are not checked; empty points are saved as
            // 0 through ReturnNewValue.
            if (this.txtEvaluateOrga.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择评估单位!");
                return false;
            }
            else if (this.txtProgram.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择项目!");
                return false;
            }
            else if (this.txtsCheck.Text.Trim()=="")
            {
                MsgHelper.ErrMSG("请填写检查情况!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化评分Cmb
        /// </summary>
        private void InitializeCmbPingFen()
        {
            Biz_DisposeType tb;
            IDbOperator testDbOperator;

            // New record: loads only dispose types with bUsed = 1 and leaves the initial selection
            // to InitCombox.
            if (this.drCurrentEvaluateOrgaPoint == null)
            {
                tb = new Biz_DisposeType();
                testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);

                tb = (Biz_DisposeType)testDbOperator.Read(typeof(Biz_DisposeType), new string[] { tb._Biz_DisposeType.TableName }, new string[] { "bUsed = 1" });

                ComboxOperate.InitCombox(this.cmbPingFen, tb._Biz_DisposeType, tb._Biz_DisposeType.nDisposeTypeIdColumn.ColumnName, tb._Biz_DisposeType.sDisposeTypeColumn.ColumnName);
                tb.Dispose();
                testDbOperator.Dispose();
            }
            else
            {
                tb = new Biz_DisposeType();
                testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);

                tb = (Biz_DisposeType)testDbOperator.Read(typeof(Biz_DisposeType), new string[] { tb._Biz_DisposeType.TableName }, new string[] { "bUsed = 1" });

                ComboxOperate.InitCombox(this.cmbPingFen, tb._Biz_DisposeType, tb._Biz_DisposeType.nDisposeTypeIdColumn.ColumnName, tb._Biz_DisposeType.sDisposeTypeColumn.ColumnName);

                // Existing record: selects the item whose value matches the row's nDisposeTypeId,
                // using the index that FindByValue returns.
                this.cmbPingFen.SelectedIndex = ComboxOperate.FindByValue(this.cmbPingFen, this.drCurrentEvaluateOrgaPoint.nDisposeTypeId.ToString());
            }
        }

        //外部调用forword
        public void OutUse(string orgaid) {


            // Presets and locks the organization. Load does not reset it for a new record, so it
            // can be called before showing the form. For an existing row, Load's GetEvaluateOrga
            // overwrites it.
            IDbOperator testDbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Sql, CommonVariable.ConnectionString);

            // Normalizes the id, for example " 015" to "15". Non-integer input throws before the
            // name query runs.
            string orgaIdText = ToIntegerText(orgaid);

            this.txtEvaluateOrga.Text = testDbOperator.QueryScalar(@"SELECT sOrgaName FROM Biz_EvaluateOrga WHERE nOrgaId = " + orgaIdText);
            this.txtEvaluateOrga.Tag = orgaIdText;
            txtEvaluateOrga.Enabled = false;

            testDbOperator.Dispose();


        
        }

	}
}
