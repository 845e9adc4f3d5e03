/*
 * Edits one daily contractor inspection record, either a new one or an existing row passed to the
 * constructor, in a modal dialog. On load, an existing row fills the fields and locks the
 * contractor, project and date, so only the three check texts can change. The contractor and
 * project pickers keep the chosen id in the control's Tag and the name in its Text. The project
 * picker is refused until a contractor id is set. On OK, the form validates, then writes either a
 * fresh row or the reloaded stored row, and closes with DialogResult.OK only if the update reports
 * success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.PanConvert;
using Business.ListForms;

namespace Business.HouseBreaking
{
    /// <summary>
    /// 施工单位日常检查信息
    /// </summary>
    public class FrmAddOrModifyConstructOrgaPoints : System.Windows.Forms.Form
    {
        /// <summary>
        /// The three parts of sCheck are joined with this mark; the integrity file (W22) splits
        /// them again: [0] 施工情况, [1] 配合情况, [2] 其他情况.
        /// </summary>
        private const string CheckSeparator = "$$$$";

        //编辑的行
        Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow drCurrentConstructOrgaPoint = null;
        //窗口类型
        public PopupWindowType currentWinType = PopupWindowType.Add;

        #region Designer 生成的代码
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtsOther;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtsCooperate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtsConstruct;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dTPnDate;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Its Text shows the contractor name and its Tag holds the contractor id as a string,
        /// which the project query and the save both parse.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtConstructOrga;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Text holds the project name and its Tag the project id string, which
        /// SaveConstructOrgaPoint converts to decimal.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtProgram;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数及加载

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAddOrModifyConstructOrgaPoints(Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow drCurrentConstructOrgaPoint)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // A null row means a new record is created on save; a non-null row switches the form
            // to edit mode in Load and in SaveConstructOrgaPoint.
            this.drCurrentConstructOrgaPoint = drCurrentConstructOrgaPoint;
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void FrmAddOrModifyConstructOrgaPoints_Load(object sender, System.EventArgs e)
        {
            //允许跨线程操作
            Control.CheckForIllegalCrossThreadCalls = false;
            // currentWinType is read here at load time, so the caller must set it before showing
            // the form; it is independent of whether a row was passed.
            switch (currentWinType)
            {
                case PopupWindowType.Add:
                    this.Text += "[新增]";
                    break;
                case PopupWindowType.Modify:
                    this.Text += "[修改]";
                    break;
                case PopupWindowType.Detail:
                    this.Text += "[详情]";
                    break;
                default:
                    break;
            }

            //编辑已有记录时加载其信息
            if (drCurrentConstructOrgaPoint != null)
            {
                // For an existing record the contractor, project and date cannot be changed, and
                // only the check texts stay editable.
                txtConstructOrga.Enabled = false;
                txtProgram.Enabled = false;
                dTPnDate.Enabled = false;
                GetConstructOrgaPoint(drCurrentConstructOrgaPoint);
            }
        }
        #endregion

        #region 页面事件

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Failed validation has already shown its own message, so the dialog simply stays
                // open.
                if (!CheckBeforeSubmit())
                {
                    return;
                }
                if (SaveConstructOrgaPoint())
                {
                    if (drCurrentConstructOrgaPoint != null)
                    {
                        // The message names the id of the row that was passed in, which is the row
                        // reloaded and updated by the save.
                        MsgHelper.InfoMSG("检查信息编号\"" + drCurrentConstructOrgaPoint.nId.ToString().Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("新信息已添加!");
                    }
                }
                else
                {
                    // The form stays open with its DialogResult unchanged, so the user can retry
                    // or cancel.
                    MsgHelper.WarnMSG("保存失败!");
                    return;
                }

                // OK is set only after a successful update, so a caller checking ShowDialog's
                // result sees saved data only.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from validation or saving, such as a non-numeric Tag or a stored
                // row that no longer exists, is shown as a warning and leaves the form open.
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 页面操作事件

        /// <summary>
        /// 施工单位选择
        /// </summary>
        private void txtConstructOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmConstructOrgaList frm = new FrmConstructOrgaList();
            frm.ShowDialog();

            // Ids come back comma-separated: "3,7" splits into two parts and is rejected. An empty
            // string splits into one part, so it is accepted and clears the Tag.
            if (frm.OrgaIds.Split(',').GetLength(0) > 1)
            {
                MsgHelper.ErrMSG("每次只能选择一个单位!");
            }
            else
            {
                txtConstructOrga.Tag = frm.OrgaIds;
                txtConstructOrga.Text = frm.OrgaNames;
            }
        }

        /// <summary>
        /// 项目选择：只列出该施工单位承接的项目
        /// </summary>
        private void txtProgram_ButtonClick(object sender, EventArgs e)
        {
            // The project query below filters on the contractor id, so a contractor must be chosen
            // first.
            if (txtConstructOrga.Tag == null || txtConstructOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.ErrMSG("请先选择施工单位!");
                return;
            }

            FrmProgList frm = new FrmProgList();
            // The inspection list shows a record only when its project and contractor are paired
            // in Biz_ProgramConstructOrgas, so only those projects are offered.
            frm.GetSetSql = "select distinct c.nProgramId,c.sPragramName from Biz_Program c,Biz_ProgramConstructOrgas d where c.bVoid <> 0 and c.nProgramId = d.nProgramId and d.nOrgaId = " + Convert.ToInt32(txtConstructOrga.Tag.ToString().Trim()).ToString();
            frm.EnableBtn(1);
            frm.ShowDialog();

            // The picker's ids and names are copied whatever the dialog ended with.
            txtProgram.Tag = frm.ProgIds;
            txtProgram.Text = frm.ProgNames;
        }
        #endregion

        #region 方法函数

        /// <summary>
        /// 根据选中记录获取绑定信息
        /// </summary>
        private void GetConstructOrgaPoint(Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow drConstructOrgaPoint)
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            // Names are looked up by id with a bound parameter, while the ids go into Tag so a
            // save writes back the same ids.
            txtConstructOrga.Text = dbOperator.QueryScalar("SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId = @p0", drConstructOrgaPoint.nOrgaId);
            txtConstructOrga.Tag = drConstructOrgaPoint.nOrgaId.ToString().Trim();
            txtProgram.Text = dbOperator.QueryScalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = @p0", drConstructOrgaPoint.nProgId);
            txtProgram.Tag = drConstructOrgaPoint.nProgId.ToString().Trim();

            // nDate is stored as yyyyMMdd digits, as written by the save; if conversion fails the
            // picker keeps its current value.
            try { dTPnDate.Value = DateCon.FormatDate(drConstructOrgaPoint.nDate); }
            catch { }
            try
            {
                // For example, "A$$$$B$$$$C" gives ["A","B","C"]. Text with no separator gives one
                // part, so parts[1] throws and is swallowed; the whole text then sits in the first
                // box and the other two stay empty.
                string[] parts = drConstructOrgaPoint.sCheck.Trim().Split(new string[] { CheckSeparator }, StringSplitOptions.None);
                txtsConstruct.Text = parts[0];
                txtsCooperate.Text = parts[1];
                txtsOther.Text = parts[2];
            }
            catch { }
            //释放
            dbOperator.Dispose();
        }

        /// <summary>
        /// 保存信息：修改时改当前记录，添加时新增一条
        /// </summary>
        private bool SaveConstructOrgaPoint()
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
            // For an edit, this empty dataset only supplies the table and column names for the
            // query before it is replaced by the one Read returns.
            Biz_ConstructOrgaPoints dsPoints = new Biz_ConstructOrgaPoints();
            Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow drPoint;
            if (drCurrentConstructOrgaPoint != null)
            {
                // The whole stored row is read again, so the columns the list did not show stay as they are.
                string sql = "SELECT * FROM " + dsPoints._Biz_ConstructOrgaPoints.TableName + " WHERE " + dsPoints._Biz_ConstructOrgaPoints.nIdColumn.ColumnName + " = @p0";
                dsPoints = (Biz_ConstructOrgaPoints)dbOperator.Read(typeof(Biz_ConstructOrgaPoints), dsPoints._Biz_ConstructOrgaPoints.TableName, sql, drCurrentConstructOrgaPoint.nId);
                // This assumes the id still matches a stored row; if none does, Rows[0] throws and
                // the caller reports the exception.
                drPoint = (Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow)dsPoints._Biz_ConstructOrgaPoints.Rows[0];
            }
            else
            {
                // The row is added to the table, so Update treats it as an insert with a key
                // obtained beforehand.
                drPoint = dsPoints._Biz_ConstructOrgaPoints.NewBiz_ConstructOrgaPointsRow();
                //获取ID主键
                drPoint.nId = Convert.ToDecimal(BizComFunction.GetKey(dsPoints._Biz_ConstructOrgaPoints.nIdColumn.ColumnName, dsPoints._Biz_ConstructOrgaPoints.TableName));
                dsPoints._Biz_ConstructOrgaPoints.AddBiz_ConstructOrgaPointsRow(drPoint);
            }
            // An empty or non-numeric Tag throws here and is reported by btnOk_Click.
            drPoint.nProgId = Convert.ToDecimal(txtProgram.Tag.ToString().Trim());
            drPoint.nOrgaId = Convert.ToDecimal(txtConstructOrga.Tag.ToString().Trim());
            // The date is packed as digits: day 5 of month 3 ends in 0305. The number therefore
            // sorts in date order and round-trips through the load path.
            drPoint.nDate = Convert.ToDecimal(dTPnDate.Value.ToString("yyyyMMdd"));
            // Empty parts keep their place: "A", "" and "C" become "A$$$$$$$$C", which splits back
            // into ["A","","C"].
            drPoint.sCheck = txtsConstruct.Text.Trim() + CheckSeparator + txtsCooperate.Text.Trim() + CheckSeparator + txtsOther.Text.Trim();

            // Update writes either the added row or the changed reloaded row, and its boolean
            // decides which message btnOk_Click shows.
            bool result = dbOperator.Update(dsPoints, dsPoints._Biz_ConstructOrgaPoints.TableName);

            //释放
            dbOperator.Dispose();
            dsPoints.Dispose();

            return result;
        }

        /// <summary>
        /// 提交前校验
        /// </summary>
        private bool CheckBeforeSubmit()
        {
            // Only the contractor, the project and the construction text are required. The date
            // always has a value, and the other two texts may be empty.
            if (txtConstructOrga.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择施工单位!");
                return false;
            }
            if (txtProgram.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择项目!");
                return false;
            }
            if (txtsConstruct.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请填写施工情况!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 允许此单位
        /// </summary>
        public void OutUse(string orgaid)
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            // The contractor is preset and locked before the dialog is shown. orgaid must parse as
            // an int or this throws, and in edit mode GetConstructOrgaPoint later overwrites these
            // fields.
            txtConstructOrga.Text = dbOperator.QueryScalar("SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId = @p0", Convert.ToInt32(orgaid.Trim()));
            txtConstructOrga.Tag = orgaid;
            txtConstructOrga.Enabled = false;
            //释放
            dbOperator.Dispose();
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtsOther = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsCooperate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsConstruct = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dTPnDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtConstructOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtProgram = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取　消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(405, 307);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确　定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtsOther
            // 
            this.txtsOther.Location = new System.Drawing.Point(365, 180);
            this.txtsOther.Multiline = true;
            this.txtsOther.Name = "txtsOther";
            this.txtsOther.Size = new System.Drawing.Size(200, 94);
            this.txtsOther.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(294, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "其他情况";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsCooperate
            // 
            this.txtsCooperate.Location = new System.Drawing.Point(365, 58);
            this.txtsCooperate.Multiline = true;
            this.txtsCooperate.Name = "txtsCooperate";
            this.txtsCooperate.Size = new System.Drawing.Size(200, 116);
            this.txtsCooperate.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(294, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "配合情况";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsConstruct
            // 
            this.txtsConstruct.Location = new System.Drawing.Point(81, 58);
            this.txtsConstruct.Multiline = true;
            this.txtsConstruct.Name = "txtsConstruct";
            this.txtsConstruct.Size = new System.Drawing.Size(200, 216);
            this.txtsConstruct.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "施工情况";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dTPnDate
            // 
            this.dTPnDate.Location = new System.Drawing.Point(81, 280);
            this.dTPnDate.Name = "dTPnDate";
            this.dTPnDate.Size = new System.Drawing.Size(200, 21);
            this.dTPnDate.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 283);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "检查时间";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtConstructOrga
            // 
            this.txtConstructOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConstructOrga.DropDownGridWidth = 192;
            this.txtConstructOrga.Filter = null;
            this.txtConstructOrga.FilterHeader = null;
            this.txtConstructOrga.Location = new System.Drawing.Point(81, 4);
            this.txtConstructOrga.MaxDropDownItems = 8;
            this.txtConstructOrga.MaxLength = 32767;
            this.txtConstructOrga.MessageBlocked = false;
            this.txtConstructOrga.Multiline = false;
            this.txtConstructOrga.Name = "txtConstructOrga";
            this.txtConstructOrga.Numeric = false;
            this.txtConstructOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.IntegerAndFloat;
            this.txtConstructOrga.ReadOnly = true;
            this.txtConstructOrga.SelectionLength = 0;
            this.txtConstructOrga.SelectionStart = 0;
            this.txtConstructOrga.Size = new System.Drawing.Size(484, 21);
            this.txtConstructOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.DropDownList;
            this.txtConstructOrga.TabIndex = 0;
            this.txtConstructOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtConstructOrga.ButtonClick += new System.EventHandler(this.txtConstructOrga_ButtonClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "施工单位";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "项    目";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProgram
            // 
            this.txtProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtProgram.DropDownGridWidth = 192;
            this.txtProgram.Filter = null;
            this.txtProgram.FilterHeader = null;
            this.txtProgram.Location = new System.Drawing.Point(81, 31);
            this.txtProgram.MaxDropDownItems = 8;
            this.txtProgram.MaxLength = 32767;
            this.txtProgram.MessageBlocked = false;
            this.txtProgram.Multiline = false;
            this.txtProgram.Name = "txtProgram";
            this.txtProgram.Numeric = false;
            this.txtProgram.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.IntegerAndFloat;
            this.txtProgram.ReadOnly = true;
            this.txtProgram.SelectionLength = 0;
            this.txtProgram.SelectionStart = 0;
            this.txtProgram.Size = new System.Drawing.Size(484, 21);
            this.txtProgram.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.DropDownList;
            this.txtProgram.TabIndex = 1;
            this.txtProgram.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtProgram.ButtonClick += new System.EventHandler(this.txtProgram_ButtonClick);
            // 
            // FrmAddOrModifyConstructOrgaPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 339);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtsOther);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtsCooperate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtsConstruct);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dTPnDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtConstructOrga);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProgram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyConstructOrgaPoints";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "施工单位日常检查";
            this.Load += new System.EventHandler(this.FrmAddOrModifyConstructOrgaPoints_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
