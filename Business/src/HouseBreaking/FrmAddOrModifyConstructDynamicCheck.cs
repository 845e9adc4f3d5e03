/*
 * Adds or edits one dynamic inspection record for a demolition site: constructing organisation,
 * project, check date, ticked check items, problems found and inspectors. On load the check-item
 * list is filled with every non-void item. If a row was passed in, organisation, project and date
 * are locked and the other fields are filled from that row. OK validates, then saves to a freshly
 * read row (edit) or to a new row with a new key and bVoid = 1 (add), and returns DialogResult.OK.
 * The project picker reads the organisation id from txtConstructOrga.Tag, so an organisation must
 * be chosen first.
 */
using System;
using System.Collections.Generic;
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
    /// 房屋拆除工地动态检查信息
    /// </summary>
    public class FrmAddOrModifyConstructDynamicCheck : System.Windows.Forms.Form
    {
        //编辑的行
        Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow drCurrentCheck = null;
        //窗口类型
        public PopupWindowType currentWinType = PopupWindowType.Add;

        #region Designer 生成的代码
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtsPersons;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtsHowDis;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckedListBox clbCheckItems;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dTPdCheckDate;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Both GridTextBoxes keep the visible name in Text and the id as a string in Tag, and Save
        /// converts that Tag to decimal.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtConstructOrga;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtProgram;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数及加载

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAddOrModifyConstructDynamicCheck(Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow drCurrentCheck)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // A null row means add mode; a row means edit mode. currentWinType has no part in this
            // choice.
            this.drCurrentCheck = drCurrentCheck;
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void FrmAddOrModifyConstructDynamicCheck_Load(object sender, System.EventArgs e)
        {
            //允许跨线程操作
            Control.CheckForIllegalCrossThreadCalls = false;
            // The items must be in the list before GetConstructDynamicCheck runs, because it ticks
            // boxes by matching their values to the stored ids.
            InitializeCheckItems();
            // currentWinType is a public field that must be set before the form is shown; here it
            // only picks the title suffix.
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
            if (drCurrentCheck != null)
            {
                // When editing, organisation, project and date are locked, so the pickers cannot
                // change the pair loaded from the row.
                txtConstructOrga.Enabled = false;
                txtProgram.Enabled = false;
                dTPdCheckDate.Enabled = false;
                GetConstructDynamicCheck(drCurrentCheck);
            }
        }
        #endregion

        #region 页面事件

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Any exception during validation or saving, such as a failed Convert of a Tag, is
            // shown as a warning and the form stays open.
            try
            {
                if (!CheckBeforeSubmit())
                {
                    return;
                }
                if (SaveConstructDynamicCheck())
                {
                    if (drCurrentCheck != null)
                    {
                        MsgHelper.InfoMSG("检查信息编号\"" + drCurrentCheck.nid.ToString().Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("新信息已添加!");
                    }
                }
                else
                {
                    MsgHelper.WarnMSG("保存失败!");
                    return;
                }

                // DialogResult.OK tells the caller that a record was saved; Cancel in
                // btnCancel_Click tells it nothing changed.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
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

            // OrgaIds is a comma list: "5" splits into one part and is accepted, while "5,7"
            // splits into two and is rejected. An empty string also gives one part, so it clears
            // the box.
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
            // The Tag is set by the organisation picker or by a loaded row, and the project query
            // below needs it.
            if (txtConstructOrga.Tag == null || txtConstructOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.ErrMSG("请先选择施工单位!");
                return;
            }

            // The organisation id goes through Convert.ToInt32 before it is added to the SQL text,
            // so a tag of "12" yields "d.nOrgaId = 12", and a non-numeric tag throws before any
            // query. bVoid <> 0 keeps only projects that are not voided.
            FrmProgList frm = new FrmProgList();
            // The check list and the report (W23) join the check to Biz_ProgramConstructOrgas by
            // project and contractor, so only the projects of this contractor are offered.
            frm.GetSetSql = "select distinct c.nProgramId,c.sPragramName from Biz_Program c,Biz_ProgramConstructOrgas d where c.bVoid <> 0 and c.nProgramId = d.nProgramId and d.nOrgaId = " + Convert.ToInt32(txtConstructOrga.Tag.ToString().Trim()).ToString();
            frm.EnableBtn(1);
            frm.ShowDialog();

            // Whatever ProgIds returns is stored, and SaveConstructDynamicCheck converts it with
            // Convert.ToDecimal, so it must be a single number by then.
            txtProgram.Tag = frm.ProgIds;
            txtProgram.Text = frm.ProgNames;
        }
        #endregion

        #region 方法函数

        /// <summary>
        /// 初始化检查项目(未作废的)
        /// </summary>
        private void InitializeCheckItems()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
            Biz_ConstructDynamicCheckItem ckItems = (Biz_ConstructDynamicCheckItem)dbOperator.Read(typeof(Biz_ConstructDynamicCheckItem), "Biz_ConstructDynamicCheckItem", "SELECT * FROM Biz_ConstructDynamicCheckItem WHERE bvoid <> 0");
            foreach (Biz_ConstructDynamicCheckItem.Biz_ConstructDynamicCheckItemRow it in ckItems._Biz_ConstructDynamicCheckItem.Rows)
            {
                // Each box carries the item's display name plus its nid as a string value, the
                // same value that is stored in and matched against sCheckInfo.
                clbCheckItems.Items.Add(new ComboBoxItem(clbCheckItems.Items.Count, it.sName.Trim(), it.nid.ToString()));
            }
            //释放
            ckItems.Dispose();
            dbOperator.Dispose();
        }

        /// <summary>
        /// 根据选中记录获取绑定信息
        /// </summary>
        private void GetConstructDynamicCheck(Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow drCheck)
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            // The displayed names come from lookups by id, and the ids themselves go into Tag as
            // the values that Save will write back.
            txtConstructOrga.Text = dbOperator.QueryScalar("SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId = @p0", drCheck.nConstructOrgaId);
            txtConstructOrga.Tag = drCheck.nConstructOrgaId.ToString().Trim();
            txtProgram.Text = dbOperator.QueryScalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = @p0", drCheck.nProgId);
            txtProgram.Tag = drCheck.nProgId.ToString().Trim();

            // If the stored date cannot be converted, the picker keeps its default value.
            try { dTPdCheckDate.Value = DateCon.FormatDate(drCheck.dCheckDate); }
            catch { }
            try
            {
                // sCheckInfo is the comma list of the checked item ids, e.g. "3,5".
                List<string> checkedIds = new List<string>(drCheck.sCheckInfo.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                // A box is ticked only if its id is in the stored list. An id whose item is now
                // void has no box, so it is not shown and is not written back on save.
                for (int i = 0; i < clbCheckItems.Items.Count; i++)
                {
                    clbCheckItems.SetItemChecked(i, checkedIds.Contains(((ComboBoxItem)clbCheckItems.Items[i]).Value));
                }
            }
            catch { }
            try { txtsHowDis.Text = drCheck.sHowDis.Trim(); }
            catch { }
            try { txtsPersons.Text = drCheck.sPersons.Trim(); }
            catch { }
            //释放
            dbOperator.Dispose();
        }

        /// <summary>
        /// 保存信息：修改时改当前记录，添加时新增一条有效(bVoid = 1)的记录
        /// </summary>
        private bool SaveConstructDynamicCheck()
        {
            //获取数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);
            Biz_ConstructDynamicCheck dsCheck = new Biz_ConstructDynamicCheck();
            Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow drCheck;
            if (drCurrentCheck != null)
            {
                string sql = "SELECT * FROM Biz_ConstructDynamicCheck WHERE nid = @p0";
                // Editing re-reads the record by nid into a dataset owned by this method instead
                // of writing through drCurrentCheck. The record must still exist, otherwise
                // Rows[0] throws, and btnOk_Click shows that as a warning.
                dsCheck = (Biz_ConstructDynamicCheck)dbOperator.Read(typeof(Biz_ConstructDynamicCheck), dsCheck._Biz_ConstructDynamicCheck.TableName, sql, drCurrentCheck.nid);
                drCheck = (Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)dsCheck._Biz_ConstructDynamicCheck.Rows[0];
            }
            else
            {
                drCheck = dsCheck._Biz_ConstructDynamicCheck.NewBiz_ConstructDynamicCheckRow();
                //获取ID主键
                drCheck.nid = Convert.ToDecimal(BizComFunction.GetKey("nid", dsCheck._Biz_ConstructDynamicCheck.TableName));
                // A value of 1 marks the record as active; the item and project queries keep only
                // rows with bVoid <> 0.
                drCheck.bVoid = 1;
                dsCheck._Biz_ConstructDynamicCheck.AddBiz_ConstructDynamicCheckRow(drCheck);
            }
            drCheck.nProgId = Convert.ToDecimal(txtProgram.Tag.ToString().Trim());
            drCheck.nConstructOrgaId = Convert.ToDecimal(txtConstructOrga.Tag.ToString().Trim());
            // The date is stored as the eight-digit number yyyyMMdd and read back through
            // DateCon.FormatDate on load.
            drCheck.dCheckDate = Convert.ToDecimal(dTPdCheckDate.Value.ToString("yyyyMMdd"));
            string checkInfo = string.Empty;
            // Ticked ids are joined in list order, so items with ids 3 and 5 give "3,5", and no
            // ticks gives an empty string.
            foreach (ComboBoxItem item in clbCheckItems.CheckedItems)
            {
                checkInfo += (checkInfo == string.Empty ? "" : ",") + item.Value;
            }
            drCheck.sCheckInfo = checkInfo;
            drCheck.sHowDis = txtsHowDis.Text.Trim();
            drCheck.sPersons = txtsPersons.Text.Trim();

            // The Update result becomes the return value, and btnOk_Click uses it to choose
            // between the success and failure messages.
            bool result = dbOperator.Update(dsCheck, dsCheck._Biz_ConstructDynamicCheck.TableName);

            //释放
            dbOperator.Dispose();
            dsCheck.Dispose();

            return result;
        }

        /// <summary>
        /// 提交前校验
        /// </summary>
        private bool CheckBeforeSubmit()
        {
            // Only organisation, project and inspectors are required. The checks test Text, not
            // Tag, and the date and check items may be left as they are.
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
            if (txtsPersons.Text.Trim() == "")
            {
                MsgHelper.ErrMSG("请填写巡查员!");
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Frees the designer's component container along with the form.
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
            this.txtsPersons = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsHowDis = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.clbCheckItems = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dTPdCheckDate = new System.Windows.Forms.DateTimePicker();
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
            // txtsPersons
            // 
            this.txtsPersons.Location = new System.Drawing.Point(365, 280);
            this.txtsPersons.Name = "txtsPersons";
            this.txtsPersons.Size = new System.Drawing.Size(200, 21);
            this.txtsPersons.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(294, 283);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "巡查员";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsHowDis
            // 
            this.txtsHowDis.Location = new System.Drawing.Point(365, 58);
            this.txtsHowDis.Multiline = true;
            this.txtsHowDis.Name = "txtsHowDis";
            this.txtsHowDis.Size = new System.Drawing.Size(200, 216);
            this.txtsHowDis.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(294, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "存在问题";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clbCheckItems
            // 
            this.clbCheckItems.CheckOnClick = true;
            this.clbCheckItems.FormattingEnabled = true;
            this.clbCheckItems.Location = new System.Drawing.Point(81, 58);
            this.clbCheckItems.Name = "clbCheckItems";
            this.clbCheckItems.Size = new System.Drawing.Size(200, 212);
            this.clbCheckItems.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "检查项目";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dTPdCheckDate
            // 
            this.dTPdCheckDate.Location = new System.Drawing.Point(81, 280);
            this.dTPdCheckDate.Name = "dTPdCheckDate";
            this.dTPdCheckDate.Size = new System.Drawing.Size(200, 21);
            this.dTPdCheckDate.TabIndex = 5;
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
            // FrmAddOrModifyConstructDynamicCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 339);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtsPersons);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtsHowDis);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.clbCheckItems);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dTPdCheckDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtConstructOrga);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProgram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyConstructDynamicCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "房屋拆除工地动态检查";
            this.Load += new System.EventHandler(this.FrmAddOrModifyConstructDynamicCheck_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
