/*
 * Presents a dialog for entering or editing one unit record: name, representative, phone, address
 * and a level picked from a combo box. The caller passes the row to edit, or null to add, and may
 * set currentWinType before showing the form, which only changes the title suffix. On load the
 * level list is read from Biz_OrgaLevel before the row's values are copied in, so the stored level
 * can be matched to a combo item. OK validates the name, writes a Biz_BaniOrga row through
 * IDbOperator and closes with DialogResult.OK, while OutUse turns the form into a read-only view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
using Common.DataStructure;
using static Common.DataStructure.Biz_BaniOrga;
using Common.Enumerate;

namespace Business.MoveService
{
    /// <summary>
    /// 动迁单位信息添加窗口
    /// </summary>
    public class FrmAddOrModifyBaniOrga : System.Windows.Forms.Form
    {
        #region 变量声明
        /// <summary>
        /// 当前动迁单位(如果操作类型为添加，此值为空)
        /// </summary>
        private Biz_BaniOrgaRow drCurrentBaniOrga = null;

        /// <summary>
        /// 窗口类型
        /// </summary>
        public PopupWindowType currentWinType = new PopupWindowType();
        #endregion

        #region 自动定义方法
        /// <summary>
        /// 窗口构造函数
        /// </summary>
        /// <param name="drCurrentBaniOrga">当前动迁单位(如果操作类型为添加，此值为空)</param>
        public FrmAddOrModifyBaniOrga(Biz_BaniOrgaRow drCurrentBaniOrga)
        {
            InitializeComponent();

            // A null row here makes Load skip filling the fields, and makes btnOk_Click and
            // SaveBaniOrga take the add path.
            this.drCurrentBaniOrga = drCurrentBaniOrga;
        }
        #endregion

        #region 窗口事件

        /// <summary>
        /// 动迁单位信息添加窗口加载事件
        /// </summary>
        private void FrmAddOrModifyBaniOrga_Load(object sender, System.EventArgs e)
        {
            //初始化单位资质
            InitcmbBaniOrgaLevel();

            //判断窗口类型
            switch (this.currentWinType)
            {
                    //新增
                case PopupWindowType.Add:
                    // Suffixes the designer title, giving for example 动迁单位[新增]; a currentWinType
                    // outside these three cases leaves the title unchanged.
                    this.Text += "[新增]";
                    break;
                    //修改
                case PopupWindowType.Modify:
                    this.Text += "[修改]";
                    break;
                    //详细
                case PopupWindowType.Display:
                    this.Text += "[详情]";
                    break;
            }

            // The level combo was filled just above, and GetBaniOrga needs those items for
            // FindByValue to find the stored level.
            if (drCurrentBaniOrga != null)
            {
                //加载动迁单位
                GetBaniOrga(drCurrentBaniOrga);
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Any exception from validation or saving, database errors included, is shown as a
            // warning and the dialog stays open.
            try
            {
                //保存前检查
                if (!CheckBeforeSubmit())
                {
                    return;
                }

                if (SaveBaniOrga())
                {
                    if (drCurrentBaniOrga != null)
                    {
                        MsgHelper.InfoMSG("单位\"" + this.txtsOrgaName.Text.Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("新单位\"" + this.txtsOrgaName.Text.Trim() + "\"已添加!");
                    }
                }
                else
                {
                    // On failure DialogResult is left unset and the form stays open, so the user
                    // can correct the input and retry.
                    MsgHelper.WarnMSG("保存失败!");
                    return;
                }
                // The caller can test for OK to know a record was written; the Cancel button, also
                // reached with Esc through CancelButton, gives Cancel.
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
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 窗口函数

        /// <summary>
        /// 初始化动迁单位资质
        /// </summary>
        private void InitcmbBaniOrgaLevel()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommunicationSQLServer, CommonVariable.ConnectionString);
            // Only levels whose sLevelType is 'baniorga' are offered; nLevelId becomes each item's
            // value and sLevelName its text.
            DataSet myds = dbOperator.Read("SELECT * FROM Biz_OrgaLevel WHERE sLevelType = 'baniorga'");

            if (myds != null)
            {
                if (myds.Tables.Count > 0)
                {
                    // With no table returned the combo stays empty, so a later save has no
                    // selected item to read.
                    ComboxOperate.InitCombox(this.cmbBaniOrgaLevel, myds.Tables[0], "nLevelId", "sLevelName");
                }
                myds.Dispose();
            }
            dbOperator.Dispose();
        }

        /// <summary>
        /// 加载动迁单位
        /// </summary>
        /// <param name="drBaniOrga">动迁单位</param>
        private void GetBaniOrga(Biz_BaniOrgaRow drBaniOrga)
        {
            // The name is read without a try, so a row whose name is NULL throws out of the Load
            // handler.
            this.txtsOrgaName.Text = drBaniOrga.sOrgaName.Trim();
            // A typed row property throws on a NULL column; that field just stays empty.
            try
            {
                this.txtsRepresentative.Text = drBaniOrga.sRepresentative.Trim();
            }
            catch
            {
            }
            try
            {
                this.txtsTel.Text = drBaniOrga.sTel.Trim();
            }
            catch
            {
            }
            try
            {
                // The stored nLevel is matched as text against the nLevelId values loaded by
                // InitcmbBaniOrgaLevel.
                this.cmbBaniOrgaLevel.SelectedIndex = ComboxOperate.FindByValue(this.cmbBaniOrgaLevel, drBaniOrga.nLevel.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                this.txtsAddress.Text = drBaniOrga.sAddress.Trim();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存动迁单位：修改时改当前单位的记录，添加时新增一条有效(bVoid = 1)的记录
        /// </summary>
        /// <returns>true 成功，false 失败</returns>
        private bool SaveBaniOrga()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommunicationSQLServer, CommonVariable.ConnectionString);
            Biz_BaniOrga dsBaniOrga = new Biz_BaniOrga();
            Biz_BaniOrgaRow drBaniOrga;
            // Editing reloads the record by its key; adding builds a new row in an empty dataset.
            if (drCurrentBaniOrga != null)
            {
                // The whole stored row is read again, so the columns the list did not select stay as they are.
                string sql = "SELECT * FROM " + dsBaniOrga._Biz_BaniOrga.TableName + " WHERE " + dsBaniOrga._Biz_BaniOrga.nOrgaIdColumn.ColumnName + " = @p0";
                dsBaniOrga = (Biz_BaniOrga)dbOperator.Read(typeof(Biz_BaniOrga), dsBaniOrga._Biz_BaniOrga.TableName, sql, drCurrentBaniOrga.nOrgaId);
                // If the record no longer exists the table is empty and Rows[0] throws, which
                // btnOk_Click reports as a warning.
                drBaniOrga = (Biz_BaniOrgaRow)dsBaniOrga._Biz_BaniOrga.Rows[0];
            }
            else
            {
                drBaniOrga = dsBaniOrga._Biz_BaniOrga.NewBiz_BaniOrgaRow();
                // The new key comes from BizComFunction.GetKey for the nOrgaId column of this
                // table and is stored as a decimal.
                drBaniOrga.nOrgaId = Convert.ToDecimal(BizComFunction.GetKey(dsBaniOrga._Biz_BaniOrga.nOrgaIdColumn.ColumnName, dsBaniOrga._Biz_BaniOrga.TableName));
                drBaniOrga.bVoid = 1;
                // Adding the row puts it in the Added state, so Update inserts it; on the edit
                // path the assignments below mark the reloaded row Modified and Update writes an
                // update instead.
                dsBaniOrga._Biz_BaniOrga.AddBiz_BaniOrgaRow(drBaniOrga);
            }
            drBaniOrga.sOrgaName = this.txtsOrgaName.Text.Trim();
            drBaniOrga.sRepresentative = this.txtsRepresentative.Text.Trim();
            drBaniOrga.sTel = this.txtsTel.Text.Trim();
            drBaniOrga.sAddress = this.txtsAddress.Text.Trim();
            // The level comes from the selected item's value, the nLevelId loaded earlier; with
            // nothing selected SelectedItem is null and this line throws.
            drBaniOrga.nLevel = Convert.ToDecimal(((ComboBoxItem)this.cmbBaniOrgaLevel.SelectedItem).Value.Trim());

            // Update's result is returned as is; btnOk_Click uses it to choose between the success
            // and failure messages.
            bool result = dbOperator.Update(dsBaniOrga, dsBaniOrga._Biz_BaniOrga.TableName);

            dbOperator.Dispose();
            dsBaniOrga.Dispose();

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
                MsgHelper.WarnMSG("请输入单位名称!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 窗口只读
        /// </summary>
        public void OutUse()
        {
            // Without the OK button nothing can be saved; Cancel still closes the form.
            this.btnOk.Visible = false;

            // Only TextBoxes placed directly in the group box are made read-only; the combo box is
            // handled separately below because a ComboBox has no ReadOnly switch.
            foreach (Control conter in this.groupBoxOragInfo.Controls)
            {
                if (conter is TextBox)
                {
                    ((TextBox)conter).ReadOnly = true;
                }
            }
            this.cmbBaniOrgaLevel.Enabled = false;
            this.cmbBaniOrgaLevel.BackColor = Color.White;
        }
        #endregion

        #region 窗口自动添加函数区域
        /// <summary>
        /// 窗口销毁
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here it stays null and only
            // base.Dispose does work.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗口设计生成代码

        /// <summary>
        /// All four text boxes and the level combo are placed inside groupBoxOragInfo, which OutUse
        /// relies on when it walks that group's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBoxOragInfo = new System.Windows.Forms.GroupBox();
            this.txtsTel = new System.Windows.Forms.TextBox();
            this.cmbBaniOrgaLevel = new System.Windows.Forms.ComboBox();
            this.txtsAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsRepresentative = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsOrgaName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxOragInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(276, 157);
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
            this.btnOk.Location = new System.Drawing.Point(195, 157);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 41;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBoxOragInfo
            // 
            this.groupBoxOragInfo.Controls.Add(this.txtsTel);
            this.groupBoxOragInfo.Controls.Add(this.cmbBaniOrgaLevel);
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
            this.groupBoxOragInfo.Size = new System.Drawing.Size(355, 156);
            this.groupBoxOragInfo.TabIndex = 45;
            this.groupBoxOragInfo.TabStop = false;
            // 
            // txtsTel
            // 
            this.txtsTel.Location = new System.Drawing.Point(72, 70);
            this.txtsTel.Name = "txtsTel";
            this.txtsTel.Size = new System.Drawing.Size(272, 21);
            this.txtsTel.TabIndex = 46;
            // 
            // cmbBaniOrgaLevel
            // 
            this.cmbBaniOrgaLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaniOrgaLevel.FormattingEnabled = true;
            this.cmbBaniOrgaLevel.Location = new System.Drawing.Point(72, 97);
            this.cmbBaniOrgaLevel.Name = "cmbBaniOrgaLevel";
            this.cmbBaniOrgaLevel.Size = new System.Drawing.Size(272, 20);
            this.cmbBaniOrgaLevel.TabIndex = 47;
            // 
            // txtsAddress
            // 
            this.txtsAddress.Location = new System.Drawing.Point(72, 124);
            this.txtsAddress.Name = "txtsAddress";
            this.txtsAddress.Size = new System.Drawing.Size(272, 21);
            this.txtsAddress.TabIndex = 49;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 127);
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
            // FrmAddOrModifyBaniOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 184);
            this.Controls.Add(this.groupBoxOragInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyBaniOrga";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位";
            this.Load += new System.EventHandler(this.FrmAddOrModifyBaniOrga_Load);
            this.groupBoxOragInfo.ResumeLayout(false);
            this.groupBoxOragInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗口自动添加变量
        private Button btnCancel;
        private Button btnOk;
        private System.Windows.Forms.GroupBox groupBoxOragInfo;
        private System.Windows.Forms.TextBox txtsTel;
        private System.Windows.Forms.ComboBox cmbBaniOrgaLevel;
        private System.Windows.Forms.TextBox txtsAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsRepresentative;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsOrgaName;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
