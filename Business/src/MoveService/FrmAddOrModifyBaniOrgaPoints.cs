/*
 * A modal dialog that adds or edits one row of the Biz_BaniOrgaPoints table. When the constructor
 * gets a row, Load copies that row's values into the controls and locks the organization, program
 * and date. With no row the form starts blank. The organization and program are picked through
 * list dialogs that put the ids into each box's Tag and the names into its Text. The program list
 * is filtered by the chosen organization, so the organization has to be picked first. On OK the
 * form validates, builds an INSERT or UPDATE string from the controls and Tags, runs it through an
 * IDbOperator, and closes with DialogResult.OK only if the command reports success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.PanConvert;
using Business.ListForms;

namespace Business.MoveService
{
    /// <summary>
    /// Whether OK inserts or updates depends only on whether the constructor received a row;
    /// currentWinType only chooses the suffix added to the title.
    /// </summary>
    public class FrmAddOrModifyBaniOrgaPoints : System.Windows.Forms.Form
    {
        //编辑的行
        Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow drCurrentBaniOrgaPoint = null;
        //窗口类型
        public PopupWindowType currentWinType = PopupWindowType.Add;

        #region Designer 生成的代码
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Accepts integer or decimal input; empty text is saved as 0 by ReturnNewValue.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtnPoits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtsDispose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtsCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dTPnDate;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Text shows the organization name and Tag holds its id as a string; the program picker
        /// and both SQL builders read the Tag.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtBaniOrga;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Tag holds the ids returned by FrmProgList and is written into the nProgId column.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtProgram;
        /// <summary>
        /// Items are ComboBoxItem objects whose Value is an nDisposeTypeId; both save paths cast
        /// SelectedItem, so an item must be selected before saving.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPingFen;
        private System.Windows.Forms.Label label7;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数及加载

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAddOrModifyBaniOrgaPoints(Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow drCurrentBaniOrgaPoint)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // A null row means a new record; Load, InitializeCmbPingFen and btnOk_Click all branch
            // on this field.
            this.drCurrentBaniOrgaPoint = drCurrentBaniOrgaPoint;
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void FrmAddOrModifyBaniOrgaPoints_Load(object sender, System.EventArgs e)
        {
            //允许跨线程操作
            Control.CheckForIllegalCrossThreadCalls = false;
            // Runs before the row values are loaded; in edit mode it also selects the row's
            // nDisposeTypeId.
            InitializeCmbPingFen();
            // Read once at load, so a caller has to set currentWinType before the form is shown;
            // the suffix is appended to the designer title.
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
            if (drCurrentBaniOrgaPoint != null)
            {
                // These stay locked in edit mode, but the UPDATE still writes their current Tag
                // and date values back.
                txtBaniOrga.Enabled = false;
                txtProgram.Enabled = false;
                dTPnDate.Enabled = false;
                GetConstructOrga(drCurrentBaniOrgaPoint);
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
                // Validation runs first; a failed check leaves the dialog open with nothing
                // written.
                if (!CheckBeforeSubmit())
                {
                    return;
                }
                if (drCurrentBaniOrgaPoint != null)
                {
                    // Updates the row identified by the stored row's nId.
                    if (ModifyConstructOrga())
                    {
                        MsgHelper.InfoMSG("检查信息编号\"" + drCurrentBaniOrgaPoint.nId.ToString().Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.ErrMSG("信息修改失败!");
                        // Returning here skips the close below, so the user can correct the input
                        // and retry.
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
                        MsgHelper.ErrMSG("信息添加失败!");
                        return;
                    }
                }

                // Only a successful insert or update reaches this point and tells the caller to
                // refresh.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from building or running the SQL appears as a warning, and the
                // dialog stays open.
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
        /// 动迁单位选择
        /// </summary>
        private void txtBaniOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmBaniOrgaList frm = new FrmBaniOrgaList();
            frm.ShowDialog();

            // OrgaIds is comma-separated, so "3,7" splits into 2 parts and is rejected, keeping
            // the previous choice. An empty result splits into 1 part and passes, which clears the
            // Tag.
            if (frm.OrgaIds.Split(',').GetLength(0) > 1)
            {
                MsgHelper.ErrMSG("每次只能选择一个单位!");
            }
            else
            {
                txtBaniOrga.Tag = frm.OrgaIds;
                txtBaniOrga.Text = frm.OrgaNames;
            }
        }
       
        /// <summary>
        /// 项目选择
        /// </summary>
        private void txtProgram_ButtonClick(object sender, EventArgs e)
        {
            // The program query needs the organization id, so nothing opens until an organization
            // Tag is set.
            if (txtBaniOrga.Tag == null || txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.ErrMSG("请先选择动迁单位!");
                return;
            }

            FrmProgList frm = new FrmProgList();
            // Lists programs of the chosen organization that have a Biz_LicenseMain row with
            // nLicType 1 and whose nAcptStateId is not 6 or is null; the organization id is
            // appended as raw text.
            frm.GetSetSql = "select c.nProgramId,c.sPragramName from Biz_Program c,Biz_LicenseMain b where b.nLicType =1  and c.nProgramID =b.nProgramID and ((c.nAcptStateId  <> 6) OR (c.nAcptStateId IS NULL)) and c.nBaniOrgaId=" + txtBaniOrga.Tag.ToString();
            frm.EnableBtn(1);
            frm.ShowDialog();

            // Overwritten with whatever the list returns, even if nothing was chosen.
            txtProgram.Tag = frm.ProgIds;
            txtProgram.Text = frm.ProgNames;
        }
        #endregion

        #region 方法函数

        /// <summary>
        /// 判断是否多选
        /// </summary>
        private bool HasMutiSelect(string Warning, string VerifyString, char split)
        {
            // Returns true and warns when the string splits into more than one part ("1,2" on ','
            // gives 2). A single value or an empty string gives 1 part and returns false.
            string[] datalength = VerifyString.Split(split);
            if (datalength.GetLength(0) > 1)
            {
                MsgHelper.WarnMSG(Warning + "只能选择一项,请重新选择!");
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 返卷新数据, 如果为空值则初始为0
        /// </summary>
        /// <returns></returns>
        private string ReturnNewValue(string oldValue)
        {
            // Only an exactly empty string becomes "0"; callers trim first, so "  " also becomes
            // "0", and "12.5" passes through unchanged.
            return oldValue == "" ? "0" : oldValue;
        }

        /// <summary>
        /// 根据选中记录获取绑定信息
        /// </summary>
        /// <param name="drBaniOrgaPoint"></param>
        private void GetConstructOrga(Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow drBaniOrgaPoint)
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            // The display names are looked up by id, and the ids go into the Tags so that saving
            // uses the ids rather than the names.
            txtBaniOrga.Text = dbOperator.QueryScalar("SELECT sOrgaName FROM Biz_BaniOrga WHERE nOrgaId = " + drBaniOrgaPoint.nOrgaId.ToString().Trim());
            txtBaniOrga.Tag = drBaniOrgaPoint.nOrgaId.ToString().Trim();
            txtProgram.Text = dbOperator.QueryScalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + drBaniOrgaPoint.nProgId.ToString().Trim());
            txtProgram.Tag = drBaniOrgaPoint.nProgId.ToString().Trim();

            // Each field has its own try, so a value that throws (for example a typed-row property
            // over a DBNull) leaves that control at its default while the others still load.
            try { dTPnDate.Value = DateCon.FormatDate(drBaniOrgaPoint.nDate); }
            catch { }
            try { txtsCheck.Text = drBaniOrgaPoint.sCheck.Trim(); }
            catch { }
            try { txtsDispose.Text = drBaniOrgaPoint.sDispose.Trim(); }
            catch { }
            try { txtnPoits.Text = drBaniOrgaPoint.nPoits.ToString().Trim(); }
            catch { }
            //释放
            dbOperator.Dispose();
        }

        /// <summary>
        /// 添加信息
        /// </summary>
        private bool AddConstructOrga()
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
            // The table object supplies only the table and column names for the SQL text; it is
            // never filled.
            Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable datatable = new Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable();

            //获取ID主键
            string nKey = BizComFunction.GetKey(datatable.nIdColumn.ColumnName, datatable.TableName);

            string appendsql = string.Empty;
            appendsql += "INSERT INTO " + datatable.TableName;
            appendsql += " (" + datatable.nIdColumn.ColumnName;
            appendsql += "," + datatable.nProgIdColumn.ColumnName;
            appendsql += "," + datatable.nOrgaIdColumn.ColumnName;
            appendsql += "," + datatable.nDisposeTypeIdColumn.ColumnName;
            appendsql += "," + datatable.nDateColumn.ColumnName;
            appendsql += "," + datatable.sCheckColumn.ColumnName;
            appendsql += "," + datatable.sDisposeColumn.ColumnName;
            appendsql += "," + datatable.nPoitsColumn.ColumnName;
            // The VALUES list below must stay in the same order as the column list above.
            appendsql += ") VALUES (" + nKey;
            //nProgId
            appendsql += "," + txtProgram.Tag.ToString().Trim();
            //nOrgaId
            appendsql += "," + txtBaniOrga.Tag.ToString().Trim();
            //nDisposeTypeId
            appendsql += "," + ((ComboBoxItem)cmbPingFen.SelectedItem).Value;
            //nDate
            appendsql += "," + dTPnDate.Value.ToString("yyyyMMdd");
            //sCheck
            appendsql += ",'" + txtsCheck.Text.Trim().Replace("'", "''");
            //sDispose
            appendsql += "','" + txtsDispose.Text.Trim().Replace("'", "''");
            //nPoits
            appendsql += "'," + ReturnNewValue(txtnPoits.Text.Trim()) ;
            appendsql += ")";

            // Returns the command's success flag, which btnOk_Click turns into the info or error
            // message.
            bool result = dbOperator.ExcuteCommand(appendsql);

            //释放
            dbOperator.Dispose();
            datatable.Dispose();

            return result;
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        /// <returns></returns>
        private bool ModifyConstructOrga()
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
            Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable datatable = new Biz_BaniOrgaPoints.Biz_BaniOrgaPointsDataTable();

            string appendsql = string.Empty;
            // Every editable column is rewritten from the current controls, keyed on the nId of
            // the row passed to the constructor.
            appendsql += "UPDATE " + datatable.TableName;
            appendsql += " SET " + datatable.nProgIdColumn.ColumnName;
            appendsql += " = " + txtProgram.Tag.ToString().Trim();
            appendsql += "," + datatable.nOrgaIdColumn.ColumnName;
            appendsql += " = " + txtBaniOrga.Tag.ToString().Trim();
            appendsql += "," + datatable.nDateColumn.ColumnName;
            appendsql += " = " + dTPnDate.Value.ToString("yyyyMMdd");
            appendsql += "," + datatable.sCheckColumn.ColumnName;
            appendsql += " = '" + txtsCheck.Text.Trim().Replace("'", "''");
            appendsql += "'," + datatable.sDisposeColumn.ColumnName;
            appendsql += " = '" + txtsDispose.Text.Trim().Replace("'", "''");
            appendsql += "'," + datatable.nPoitsColumn.ColumnName;
            appendsql += " = '" + ReturnNewValue(txtnPoits.Text.Trim()) ;
            appendsql += "'," + datatable.nDisposeTypeIdColumn.ColumnName;
            appendsql += " = " + ((ComboBoxItem)cmbPingFen.SelectedItem).Value;
            appendsql += " WHERE " + datatable.nIdColumn.ColumnName;
            // The WHERE clause uses the stored row, so this method is only reached when that row
            // is non-null.
            appendsql += " = " + drCurrentBaniOrgaPoint.nId.ToString().Trim();

            bool result = dbOperator.ExcuteCommand(appendsql);

            //释放
            dbOperator.Dispose();
            datatable.Dispose();

            return result;
        }

        /// <summary>
        /// 提交前校验
        /// </summary>
        private bool CheckBeforeSubmit()
        {
            // Checks the visible Text, not the Tag. Only organization, program and check text are
            // required; the dispose text and points may stay empty.
            if (txtBaniOrga.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择动迁单位!");
                return false;
            }
            if (txtProgram.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请选择项目!");
                return false;
            }
            if (txtsCheck.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请填写检查情况!");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 初始化考评内容下拉
        /// </summary>
        private void InitializeCmbPingFen()
        {
            // Both branches load the same list of types where bUsed = 1; only the edit branch then
            // selects the row's type.
            if (drCurrentBaniOrgaPoint == null)
            {
                Biz_DisposeType datatable = new Biz_DisposeType();
                IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
                // Read returns a new dataset that replaces the empty instance, which served only
                // to supply the table name.
                datatable = (Biz_DisposeType)dbOperator.Read(typeof(Biz_DisposeType), new string[] { datatable._Biz_DisposeType.TableName }, new string[] { "bUsed = 1" });

                ComboxOperate.InitCombox(cmbPingFen, datatable._Biz_DisposeType, datatable._Biz_DisposeType.nDisposeTypeIdColumn.ColumnName, datatable._Biz_DisposeType.sDisposeTypeColumn.ColumnName);
                //释放
                datatable.Dispose();
                dbOperator.Dispose();
            }
            else
            {
                Biz_DisposeType datatable = new Biz_DisposeType();
                IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
                datatable = (Biz_DisposeType)dbOperator.Read(typeof(Biz_DisposeType), new string[] { datatable._Biz_DisposeType.TableName }, new string[] { "bUsed = 1" });

                ComboxOperate.InitCombox(cmbPingFen, datatable._Biz_DisposeType, datatable._Biz_DisposeType.nDisposeTypeIdColumn.ColumnName, datatable._Biz_DisposeType.sDisposeTypeColumn.ColumnName);

                // FindByValue gives the index of the item whose value matches the row's
                // nDisposeTypeId.
                cmbPingFen.SelectedIndex = ComboxOperate.FindByValue(cmbPingFen, drCurrentBaniOrgaPoint.nDisposeTypeId.ToString());
            }
        }
        /// <summary>
        /// 允许此单位
        /// </summary>
        public void OutUse(string orgaid)
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            // Lets a caller preset the organization by id before showing the form. Load does not
            // touch this box when no row is passed, so the preset survives, and the program picker
            // is already limited to this organization.
            txtBaniOrga.Text = dbOperator.QueryScalar("SELECT sOrgaName FROM Biz_BaniOrga WHERE nOrgaId = " + orgaid);
            txtBaniOrga.Tag = orgaid;
            txtBaniOrga.Enabled = false;
            //释放
            dbOperator.Dispose();
        }
        #endregion

        /// <summary>
        /// Releases designer components before the base form cleanup.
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
            this.txtnPoits = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsDispose = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsCheck = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dTPnDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBaniOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtProgram = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.cmbPingFen = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取　消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(405, 307);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确　定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtnPoits
            // 
            this.txtnPoits.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtnPoits.Location = new System.Drawing.Point(364, 278);
            this.txtnPoits.Name = "txtnPoits";
            this.txtnPoits.Numeric = true;
            this.txtnPoits.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.IntegerAndFloat;
            this.txtnPoits.Size = new System.Drawing.Size(200, 21);
            this.txtnPoits.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Red;
            this.label6.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(292, 277);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 23);
            this.label6.TabIndex = 25;
            this.label6.Text = "加/减分";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtsDispose
            // 
            this.txtsDispose.Location = new System.Drawing.Point(365, 58);
            this.txtsDispose.Multiline = true;
            this.txtsDispose.Name = "txtsDispose";
            this.txtsDispose.Size = new System.Drawing.Size(200, 188);
            this.txtsDispose.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(294, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "处理情况";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsCheck
            // 
            this.txtsCheck.Location = new System.Drawing.Point(81, 58);
            this.txtsCheck.Multiline = true;
            this.txtsCheck.Name = "txtsCheck";
            this.txtsCheck.Size = new System.Drawing.Size(200, 189);
            this.txtsCheck.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "检查情况";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dTPnDate
            // 
            this.dTPnDate.Location = new System.Drawing.Point(81, 253);
            this.dTPnDate.Name = "dTPnDate";
            this.dTPnDate.Size = new System.Drawing.Size(200, 21);
            this.dTPnDate.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 255);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "检查时间";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBaniOrga
            // 
            this.txtBaniOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtBaniOrga.DropDownGridWidth = 192;
            this.txtBaniOrga.Filter = null;
            this.txtBaniOrga.FilterHeader = null;
            this.txtBaniOrga.Location = new System.Drawing.Point(81, 4);
            this.txtBaniOrga.MaxDropDownItems = 8;
            this.txtBaniOrga.MaxLength = 32767;
            this.txtBaniOrga.MessageBlocked = false;
            this.txtBaniOrga.Multiline = false;
            this.txtBaniOrga.Name = "txtBaniOrga";
            this.txtBaniOrga.Numeric = false;
            this.txtBaniOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.IntegerAndFloat;
            this.txtBaniOrga.ReadOnly = true;
            this.txtBaniOrga.SelectionLength = 0;
            this.txtBaniOrga.SelectionStart = 0;
            this.txtBaniOrga.Size = new System.Drawing.Size(484, 21);
            this.txtBaniOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.DropDownList;
            this.txtBaniOrga.TabIndex = 0;
            this.txtBaniOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtBaniOrga.ButtonClick += new System.EventHandler(this.txtBaniOrga_ButtonClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "动迁单位";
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
            // cmbPingFen
            // 
            this.cmbPingFen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPingFen.FormattingEnabled = true;
            this.cmbPingFen.Location = new System.Drawing.Point(81, 280);
            this.cmbPingFen.Name = "cmbPingFen";
            this.cmbPingFen.Size = new System.Drawing.Size(200, 20);
            this.cmbPingFen.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 283);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 27;
            this.label7.Text = "考评内容";
            // 
            // FrmAddOrModifyBaniOrgaPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 339);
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
            this.Controls.Add(this.txtBaniOrga);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProgram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyBaniOrgaPoints";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位日常检查";
            this.Load += new System.EventHandler(this.FrmAddOrModifyBaniOrgaPoints_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
