/*
 * Add/edit/view dialog for an evaluation organisation record. The caller passes an existing row,
 * or null for a new one, and sets currentWinType. Load fills the level combo from Biz_OrgaLevel,
 * then copies the row into the controls. OK validates the form, then writes one INSERT or UPDATE
 * built from the control values through an IDbOperator. OutUse turns the form into a read-only
 * viewer whose extra buttons open person and check windows for the loaded row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using static Common.DataStructure.Biz_EvaluateOrga;
using Common.Enumerate;
using Business;

namespace Business.MoveService
{
    /// <summary>
    /// 评估单位信息添加窗口 
    /// </summary>
    public class FrmAddOrModifyEvaluateOrga : System.Windows.Forms.Form
    {
        #region 变量声明
        /// <summary>
        /// 当前根据评估单位窗口评估单位(如果操作类型为添加，此值为空)
        /// </summary>
        private Biz_EvaluateOrgaRow drCurrentEvaluateOrga = null;

        /// <summary>
        /// 窗口类型
        /// </summary>
        public PopupWindowType currentWinType = new PopupWindowType();
        #endregion

        #region 自动定义方法
        /// <summary>
        /// 窗口构造函数
        /// </summary>
        /// <param name="drCurrentEvaluateOrga">当前根据评估单位窗口评估单位(如果操作类型为添加，此值为空)</param>
        public FrmAddOrModifyEvaluateOrga(Biz_EvaluateOrgaRow drCurrentEvaluateOrga)
        {
            // The designer controls must exist before the row is stored, because Load later reads
            // both.
            InitializeComponent();

            //传回当前根据评估单位窗口评估单位(如果操作类型为添加，此值为空)
            this.drCurrentEvaluateOrga = drCurrentEvaluateOrga;
        }
        #endregion

        #region 窗口事件

        /// <summary>
        /// 评估单位信息添加窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAddOrModifyEvaluateOrga_Load(object sender, System.EventArgs e)
        {
            //初始化单位级别
            InitcmbEvaluateOrgaLevel();

            //判断窗口类型
            switch (this.currentWinType)
            {
                    //新增
                case PopupWindowType.Add:
                    // The mode tag is appended to the designer title, so each Load adds one suffix
                    // to whatever Text holds at that moment.
                    this.Text += "[新增]";
                    break;
                    //修改
                case PopupWindowType.Edit:
                    this.Text += "[修改]";
                    break;
                    //详细
                case PopupWindowType.ReadOnly:
                    this.Text += "[详情]";
                    break;
            }

            // The level combo was filled just above; that order matters because GetEvaluateOrga
            // selects the level by looking up an existing combo value.
            if (drCurrentEvaluateOrga != null)
            {
                //加载评估单位
                GetEvaluateOrga(drCurrentEvaluateOrga);
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Any exception from validation or the database, including a null level selection, is
            // caught below and shown as a warning, leaving the dialog open.
            try 
            {
                //保存前检查
                if (!CheckBeforeSubmit())
                {
                    // Validation failure has already shown its own message, so the form simply
                    // stays open for correction.
                    return;
                }

                //判断评估单位是否存在
                if (drCurrentEvaluateOrga != null)
                {
                    //修改评估单位
                    if (ModifyEvaluateOrga())
                    {
                        // A row passed to the constructor means edit mode, so the record is
                        // updated by its nOrgaId; the message shows the name stored in that row,
                        // not the edited text.
                        MsgHelper.InfoMSG("单位\"" + drCurrentEvaluateOrga.sOrgaName.Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.WarnMSG("单位修改失败!");
                        // Returning without setting DialogResult keeps the dialog open so the user
                        // can retry or cancel.
                        return;
                    }
                }
                else
                {
                    //添加评估单位
                    if (AddEvaluateOrga())
                    {
                        MsgHelper.InfoMSG("新单位\"" + this.txtsOrgaName.Text.Trim() + "\"已添加!");
                    }
                    else
                    {
                        MsgHelper.WarnMSG("新单位添加失败!");
                        return;
                    }
                }
                // DialogResult OK is only reached after a successful insert or update, so the
                // caller can reload its list on OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception err)
            {
                MsgHelper.WarnMSG(err.Message);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel writes nothing; the same handler serves as the form's CancelButton, so Esc
            // takes this path too.
            this.DialogResult = DialogResult.Cancel; 
            this.Close();
        }

        /// <summary>
        /// 打开人员信息窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPersonInfo_Click(object sender, EventArgs e)
        {
            // Reads drCurrentEvaluateOrga without a null check; the button is hidden by the
            // designer and only shown by OutUse, which is meant for an existing record.
            FrmEvaluateOrgaPerson frmEvaluateOrgaPerson = new FrmEvaluateOrgaPerson();
            frmEvaluateOrgaPerson.WindowState = FormWindowState.Maximized;
            // The organisation name is embedded as a quoted literal column, so it goes through
            // EscapeSql; the query keeps persons of this nOrgaId whose bVoid is nonzero, matching
            // the 1 that AddEvaluateOrga writes.
            frmEvaluateOrgaPerson.OutSql = "select *,'" + EscapeSql(drCurrentEvaluateOrga.sOrgaName) + "' as sOrgaName from Biz_EvaluateOrgaPerson where nOrgaId = " + drCurrentEvaluateOrga.nOrgaId.ToString() + " and bVoid <> 0";
            frmEvaluateOrgaPerson.OutOrgaId = drCurrentEvaluateOrga.nOrgaId.ToString();
            frmEvaluateOrgaPerson.OutOrgaName = drCurrentEvaluateOrga.sOrgaName.Trim();
            frmEvaluateOrgaPerson.ShowDialog();
        }

        /// <summary>
        /// Opens the points window for the loaded organisation; like the person button, it depends
        /// on drCurrentEvaluateOrga being set and only becomes visible through OutUse.
        /// </summary>
        private void btnCheckInfo_Click(object sender, EventArgs e)
        {
            FrmEvaluateOrgaPoints frmEvaluateOrgaPoints = new FrmEvaluateOrgaPoints();
            frmEvaluateOrgaPoints.WindowState = FormWindowState.Maximized;
            frmEvaluateOrgaPoints.Orgaid = drCurrentEvaluateOrga.nOrgaId.ToString();
            frmEvaluateOrgaPoints.OrgaName = drCurrentEvaluateOrga.sOrgaName.Trim();
            frmEvaluateOrgaPoints.ShowDialog();
        }
        #endregion

        #region 窗口函数

        /// <summary>
        /// 初始化评估单位级别
        /// </summary>
        private void InitcmbEvaluateOrgaLevel()
        {
            // Loads the level choices filtered to the evaluation-organisation level type and binds
            // nLevelId as value and sLevelName as display text.
            DataSet myds = new DataSet();
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommunicationSQLServer, CommonVariable.ConnectionString);
            string sqlString = "SELECT * FROM Biz_OrgaLevel WHERE sLevelType = '" + LevelType.EvaluateOrga + "'";
            myds = dbOperator.Read(sqlString);

            // If the read returns null or no tables, the combo stays empty; saving then fails when
            // the null SelectedItem is cast and read.
            if (myds != null)
            {
                if (myds.Tables.Count > 0)
                {
                    ComboxOperate.InitCombox(this.cmbEvaluateOrgaLevel, myds.Tables[0], "nLevelId", "sLevelName");
                }
            }
            myds.Dispose();
            dbOperator.Dispose();
        }

        /// <summary>
        /// 加载评估单位
        /// </summary>
        /// <param name="drEvaluateOrga">评估单位</param>
        private void GetEvaluateOrga(Biz_EvaluateOrgaRow drEvaluateOrga)
        {
            // The name is read without a guard, so it must be present. The optional text fields
            // below are each wrapped, so a failing read, such as a DBNull column in a typed row,
            // just leaves that box empty.
            this.txtsOrgaName.Text = drEvaluateOrga.sOrgaName.Trim();
            try
            {
                this.txtsRepresentative.Text = drEvaluateOrga.sRepresentative.Trim();
            }
            catch
            {
            }
            try
            {
                this.txtsTel.Text = drEvaluateOrga.sTel.Trim();
            }
            catch
            {
            }
            // FindByValue matches the stored nLevel as a string against the combo values, so the
            // combo must already be filled.
            this.cmbEvaluateOrgaLevel.SelectedIndex = ComboxOperate.FindByValue(this.cmbEvaluateOrgaLevel, drEvaluateOrga.nLevel.ToString().Trim());

            // Reads the person count from the field rather than the parameter; Load passes that
            // same row, so both refer to one object.
            this.txtnPersonNum.Text = drCurrentEvaluateOrga.nPersonNum.ToString().Trim();
            try
            {
                this.txtsAddress.Text = drEvaluateOrga.sAddress.Trim();
            }
            catch
            {
            }
            try
            {
                this.txtsLicNo.Text = drEvaluateOrga.sLicNo.Trim();
            }
            catch
            {
            }

        }

        /// <summary>
        /// 返回新字符串
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <returns>新值</returns>
        private string ReturnNewValue(string oldValue)
        {
            // Maps an empty string to "0" so a numeric SQL slot never gets an empty literal; for
            // example "" becomes "0" and "12" stays "12".
            string newValue = (oldValue == "") ? "0" : oldValue;

            return newValue;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private string EscapeSql(string value)
        {
            // Doubles each single quote so text stays inside its SQL literal: O'Brien becomes
            // O''Brien. Null is returned as is.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加评估单位
        /// </summary>
        /// <returns>true 成功，false 失败</returns>
        private bool AddEvaluateOrga()
        {
            bool result = false;
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommunicationSQLServer, CommonVariable.ConnectionString);
            Biz_EvaluateOrgaDataTable dtEvaluateOrga = new Biz_EvaluateOrgaDataTable();
            // The new id comes from GetKey for this table and column and is written as a bare
            // numeric literal in the VALUES list.
            string OrgaId = BizComFunction.GetKey(dtEvaluateOrga.nOrgaIdColumn.ColumnName, dtEvaluateOrga.TableName);

            string exeStr = string.Empty;
            exeStr += "INSERT INTO " + dtEvaluateOrga.TableName;
            exeStr += " (" + dtEvaluateOrga.nOrgaIdColumn.ColumnName;
            exeStr += "," + dtEvaluateOrga.sOrgaNameColumn.ColumnName;
            exeStr += "," + dtEvaluateOrga.sRepresentativeColumn;
            exeStr += "," + dtEvaluateOrga.sTelColumn;
            exeStr += "," + dtEvaluateOrga.sAddressColumn;
            exeStr += "," + dtEvaluateOrga.sLicNoColumn.ColumnName;
            exeStr += "," + dtEvaluateOrga.nLevelColumn;
            exeStr += "," + dtEvaluateOrga.nPersonNumColumn.ColumnName;
            exeStr += "," + dtEvaluateOrga.bVoidColumn;
            // Column order here must match the VALUES order: id, name, representative, tel,
            // address, licence number, level, person count, bVoid.
            exeStr += ") VALUES (" + OrgaId;
            exeStr += ",'" + EscapeSql(this.txtsOrgaName.Text.Trim());
            exeStr += "','" + EscapeSql(this.txtsRepresentative.Text.Trim());
            exeStr += "','" + EscapeSql(this.txtsTel.Text.Trim());
            exeStr += "','" + EscapeSql(this.txtsAddress.Text.Trim());
            exeStr += "','" + EscapeSql(this.txtsLicNo.Text.Trim());
            // Level and person count are written unquoted, so both must be numeric text; the level
            // comes from the selected ComboBoxItem's Value, which is null-referenced if nothing is
            // selected.
            exeStr += "'," + ((ComboBoxItem)this.cmbEvaluateOrgaLevel.SelectedItem).Value.Trim();
            exeStr += "," + ReturnNewValue(this.txtnPersonNum.Text.Trim());
            // New rows always get bVoid = 1, the value the person query above filters on.
            exeStr += ",1)";

            // The result of ExcuteCommand is returned as is; btnOk_Click uses it to choose the
            // success or failure message.
            result = dbOperator.ExcuteCommand(exeStr);

            dbOperator.Dispose();
            dtEvaluateOrga.Dispose();

            return result;
        }

        /// <summary>
        /// 修改评估单位
        /// </summary>
        /// <returns>true 成功，false 失败</returns>
        private bool ModifyEvaluateOrga()
        {
            // Mirrors AddEvaluateOrga but updates every editable column of the row matched by the
            // original nOrgaId; the id and bVoid are left unchanged.
            bool result = false;

            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommunicationSQLServer, CommonVariable.ConnectionString);
            Biz_EvaluateOrgaDataTable dtEvaluateOrga = new Biz_EvaluateOrgaDataTable();

            string exeStr = string.Empty;
            exeStr += "UPDATE " + dtEvaluateOrga.TableName;
            exeStr += " SET " + dtEvaluateOrga.sOrgaNameColumn.ColumnName;
            exeStr += " = '" + EscapeSql(this.txtsOrgaName.Text.Trim()) + "'";
            exeStr += "," + dtEvaluateOrga.sRepresentativeColumn;
            exeStr += " = '" + EscapeSql(this.txtsRepresentative.Text.Trim()) + "'";
            exeStr += "," + dtEvaluateOrga.sTelColumn;
            exeStr += " = '" + EscapeSql(this.txtsTel.Text.Trim()) + "'";
            exeStr += "," + dtEvaluateOrga.sAddressColumn;
            exeStr += " = '" + EscapeSql(this.txtsAddress.Text.Trim()) + "'";
            exeStr += "," + dtEvaluateOrga.sLicNoColumn.ColumnName;
            exeStr += " = '" + EscapeSql(this.txtsLicNo.Text.Trim()) + "'";
            exeStr += "," + dtEvaluateOrga.nLevelColumn;
            exeStr += " = " + ((ComboBoxItem)cmbEvaluateOrgaLevel.SelectedItem).Value.Trim();
            exeStr += "," + dtEvaluateOrga.nPersonNumColumn.ColumnName;
            exeStr += " = " + ReturnNewValue(this.txtnPersonNum.Text.Trim());
            exeStr += " WHERE " + dtEvaluateOrga.nOrgaIdColumn.ColumnName;
            // The key comes from the row passed to the constructor, so this must only run when
            // that row is non-null, which btnOk_Click ensures.
            exeStr += " = " + drCurrentEvaluateOrga.nOrgaId.ToString().Trim();

            result = dbOperator.ExcuteCommand(exeStr);

            dbOperator.Dispose();
            dtEvaluateOrga.Dispose();

            return result;
        }

        /// <summary>
        /// 保存前操作验证
        /// </summary>
        /// <returns>true 没有错误，false 存在错误</returns>
        private bool CheckBeforeSubmit()
        {
            //单位名称是否为空
            if (this.txtsOrgaName.Text.Trim() == "")
            {
                // Only name and person count are required; the other text fields may be blank and
                // are saved as empty strings.
                MsgHelper.WarnMSG("请输入单位名称!");
                return false;
            }
            //评估人数是否为空
            else if (this.txtnPersonNum.Text.Trim() == "")
            {
                // Because a blank count is rejected here, the save path always sends a non-empty
                // count into ReturnNewValue.
                MsgHelper.WarnMSG("请输入评估人数!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 窗口只读
        /// </summary>
        public void OutUse()
        {
            // Switches the form to viewing: saving is hidden and the person and check buttons,
            // hidden by the designer, are shown.
            this.btnOk.Visible = false;
            this.btnPersonInfo.Visible = true;
            this.btnCheckInfo.Visible = true;

            // Only direct children of the group box that are TextBox instances are made read-only.
            foreach (Control conter in this.groupBoxOragInfo.Controls)
            {
                if (conter is TextBox)
                {
                    ((TextBox)conter).ReadOnly = true;
                }
            }
            // The combo cannot be made read-only, so it is disabled, and its back colour is set to
            // white so it matches the other fields.
            this.cmbEvaluateOrgaLevel.Enabled = false;
            this.cmbEvaluateOrgaLevel.BackColor = Color.White;
        }
        #endregion

        #region 窗口自动添加函数区域
        /// <summary>
        /// 窗口销毁
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null here and only
            // base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗口设计生成代码

        /// <summary>
        /// Builds the fixed-size, centred dialog: a group box holding the labelled fields, and the
        /// OK, cancel, person and check buttons along the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnPersonInfo = new System.Windows.Forms.Button();
            this.groupBoxOragInfo = new System.Windows.Forms.GroupBox();
            this.txtsLicNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtsTel = new System.Windows.Forms.TextBox();
            this.txtnPersonNum = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbEvaluateOrgaLevel = new System.Windows.Forms.ComboBox();
            this.txtsAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsRepresentative = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsOrgaName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCheckInfo = new System.Windows.Forms.Button();
            this.groupBoxOragInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(276, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(195, 211);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 41;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnPersonInfo
            // 
            this.btnPersonInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPersonInfo.Location = new System.Drawing.Point(3, 211);
            this.btnPersonInfo.Name = "btnPersonInfo";
            this.btnPersonInfo.Size = new System.Drawing.Size(62, 23);
            this.btnPersonInfo.TabIndex = 44;
            this.btnPersonInfo.Text = "人员信息";
            this.btnPersonInfo.UseVisualStyleBackColor = true;
            this.btnPersonInfo.Visible = false;
            this.btnPersonInfo.Click += new System.EventHandler(this.btnPersonInfo_Click);
            // 
            // groupBoxOragInfo
            // 
            this.groupBoxOragInfo.Controls.Add(this.txtsLicNo);
            this.groupBoxOragInfo.Controls.Add(this.label7);
            this.groupBoxOragInfo.Controls.Add(this.txtsTel);
            this.groupBoxOragInfo.Controls.Add(this.txtnPersonNum);
            this.groupBoxOragInfo.Controls.Add(this.label1);
            this.groupBoxOragInfo.Controls.Add(this.cmbEvaluateOrgaLevel);
            this.groupBoxOragInfo.Controls.Add(this.txtsAddress);
            this.groupBoxOragInfo.Controls.Add(this.label6);
            this.groupBoxOragInfo.Controls.Add(this.label5);
            this.groupBoxOragInfo.Controls.Add(this.label4);
            this.groupBoxOragInfo.Controls.Add(this.txtsRepresentative);
            this.groupBoxOragInfo.Controls.Add(this.label3);
            this.groupBoxOragInfo.Controls.Add(this.txtsOrgaName);
            this.groupBoxOragInfo.Controls.Add(this.label2);
            this.groupBoxOragInfo.Location = new System.Drawing.Point(2, -5);
            this.groupBoxOragInfo.Name = "groupBoxOragInfo";
            this.groupBoxOragInfo.Size = new System.Drawing.Size(355, 210);
            this.groupBoxOragInfo.TabIndex = 45;
            this.groupBoxOragInfo.TabStop = false;
            // 
            // txtsLicNo
            // 
            this.txtsLicNo.Location = new System.Drawing.Point(72, 179);
            this.txtsLicNo.Name = "txtsLicNo";
            this.txtsLicNo.Size = new System.Drawing.Size(272, 21);
            this.txtsLicNo.TabIndex = 57;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 56;
            this.label7.Text = "机构资格证";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsTel
            // 
            this.txtsTel.Location = new System.Drawing.Point(72, 70);
            this.txtsTel.Name = "txtsTel";
            this.txtsTel.Size = new System.Drawing.Size(272, 21);
            this.txtsTel.TabIndex = 46;
            // 
            // txtnPersonNum
            // 
            this.txtnPersonNum.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtnPersonNum.Location = new System.Drawing.Point(72, 124);
            this.txtnPersonNum.Name = "txtnPersonNum";
            this.txtnPersonNum.Numeric = true;
            this.txtnPersonNum.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Int;
            this.txtnPersonNum.Size = new System.Drawing.Size(272, 21);
            this.txtnPersonNum.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 55;
            this.label1.Text = "资格人数";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbEvaluateOrgaLevel
            // 
            this.cmbEvaluateOrgaLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvaluateOrgaLevel.FormattingEnabled = true;
            this.cmbEvaluateOrgaLevel.Location = new System.Drawing.Point(72, 97);
            this.cmbEvaluateOrgaLevel.Name = "cmbEvaluateOrgaLevel";
            this.cmbEvaluateOrgaLevel.Size = new System.Drawing.Size(272, 20);
            this.cmbEvaluateOrgaLevel.TabIndex = 47;
            // 
            // txtsAddress
            // 
            this.txtsAddress.Location = new System.Drawing.Point(72, 152);
            this.txtsAddress.Name = "txtsAddress";
            this.txtsAddress.Size = new System.Drawing.Size(272, 21);
            this.txtsAddress.TabIndex = 49;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 54;
            this.label6.Text = "地    址";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 53;
            this.label5.Text = "单位资质";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 52;
            this.label4.Text = "联系电话";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsRepresentative
            // 
            this.txtsRepresentative.Location = new System.Drawing.Point(72, 42);
            this.txtsRepresentative.Name = "txtsRepresentative";
            this.txtsRepresentative.Size = new System.Drawing.Size(272, 21);
            this.txtsRepresentative.TabIndex = 45;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 51;
            this.label3.Text = "法人代表";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsOrgaName
            // 
            this.txtsOrgaName.Location = new System.Drawing.Point(72, 15);
            this.txtsOrgaName.Name = "txtsOrgaName";
            this.txtsOrgaName.Size = new System.Drawing.Size(272, 21);
            this.txtsOrgaName.TabIndex = 44;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 50;
            this.label2.Text = "单位名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCheckInfo
            // 
            this.btnCheckInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCheckInfo.Location = new System.Drawing.Point(71, 211);
            this.btnCheckInfo.Name = "btnCheckInfo";
            this.btnCheckInfo.Size = new System.Drawing.Size(62, 23);
            this.btnCheckInfo.TabIndex = 46;
            this.btnCheckInfo.Text = "检查信息";
            this.btnCheckInfo.UseVisualStyleBackColor = true;
            this.btnCheckInfo.Visible = false;
            this.btnCheckInfo.Click += new System.EventHandler(this.btnCheckInfo_Click);
            // 
            // FrmAddOrModifyEvaluateOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 238);
            this.Controls.Add(this.btnCheckInfo);
            this.Controls.Add(this.groupBoxOragInfo);
            this.Controls.Add(this.btnPersonInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyEvaluateOrga";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估单位";
            this.Load += new System.EventHandler(this.FrmAddOrModifyEvaluateOrga_Load);
            this.groupBoxOragInfo.ResumeLayout(false);
            this.groupBoxOragInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗口自动添加变量
        /// <summary>
        /// Designer-created controls; the txt and cmb names match the columns that GetEvaluateOrga,
        /// AddEvaluateOrga and ModifyEvaluateOrga read and write.
        /// </summary>
        private Button btnCancel;
        private Button btnOk;
        private System.Windows.Forms.Button btnPersonInfo;
        private System.Windows.Forms.GroupBox groupBoxOragInfo;
        private System.Windows.Forms.TextBox txtsTel;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtnPersonNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbEvaluateOrgaLevel;
        private System.Windows.Forms.TextBox txtsAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsRepresentative;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsOrgaName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCheckInfo;
        private System.Windows.Forms.TextBox txtsLicNo;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
