namespace Business.HouseBreaking
{
    partial class FrmAddOrModifyConstructOrga
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.groupBoxOragInfo = new System.Windows.Forms.GroupBox();
            this.tbLicNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dTPRelease = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.txtsTel = new System.Windows.Forms.TextBox();
            this.cmbConstructLevel = new System.Windows.Forms.ComboBox();
            this.txtsAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsRepresentative = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsOrgaName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPersonInfo = new System.Windows.Forms.Button();
            this.btnCheckInfo = new System.Windows.Forms.Button();
            this.groupBoxOragInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(184, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(265, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBoxOragInfo
            // 
            this.groupBoxOragInfo.Controls.Add(this.tbLicNo);
            this.groupBoxOragInfo.Controls.Add(this.label7);
            this.groupBoxOragInfo.Controls.Add(this.dTPRelease);
            this.groupBoxOragInfo.Controls.Add(this.label1);
            this.groupBoxOragInfo.Controls.Add(this.txtsTel);
            this.groupBoxOragInfo.Controls.Add(this.cmbConstructLevel);
            this.groupBoxOragInfo.Controls.Add(this.txtsAddress);
            this.groupBoxOragInfo.Controls.Add(this.label6);
            this.groupBoxOragInfo.Controls.Add(this.label5);
            this.groupBoxOragInfo.Controls.Add(this.label4);
            this.groupBoxOragInfo.Controls.Add(this.txtsRepresentative);
            this.groupBoxOragInfo.Controls.Add(this.label3);
            this.groupBoxOragInfo.Controls.Add(this.txtsOrgaName);
            this.groupBoxOragInfo.Controls.Add(this.label2);
            this.groupBoxOragInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOragInfo.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOragInfo.Name = "groupBoxOragInfo";
            this.groupBoxOragInfo.Size = new System.Drawing.Size(349, 204);
            this.groupBoxOragInfo.TabIndex = 0;
            this.groupBoxOragInfo.TabStop = false;
            // 
            // tbLicNo
            // 
            this.tbLicNo.Location = new System.Drawing.Point(68, 92);
            this.tbLicNo.Name = "tbLicNo";
            this.tbLicNo.Size = new System.Drawing.Size(272, 21);
            this.tbLicNo.TabIndex = 59;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 58;
            this.label7.Text = "资格证号";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dTPRelease
            // 
            this.dTPRelease.Location = new System.Drawing.Point(68, 39);
            this.dTPRelease.Name = "dTPRelease";
            this.dTPRelease.Size = new System.Drawing.Size(272, 21);
            this.dTPRelease.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "发证时间";
            // 
            // txtsTel
            // 
            this.txtsTel.Location = new System.Drawing.Point(68, 147);
            this.txtsTel.Name = "txtsTel";
            this.txtsTel.Size = new System.Drawing.Size(272, 21);
            this.txtsTel.TabIndex = 14;
            // 
            // cmbConstructLevel
            // 
            this.cmbConstructLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConstructLevel.FormattingEnabled = true;
            this.cmbConstructLevel.Location = new System.Drawing.Point(68, 66);
            this.cmbConstructLevel.Name = "cmbConstructLevel";
            this.cmbConstructLevel.Size = new System.Drawing.Size(272, 20);
            this.cmbConstructLevel.TabIndex = 15;
            // 
            // txtsAddress
            // 
            this.txtsAddress.Location = new System.Drawing.Point(68, 174);
            this.txtsAddress.Name = "txtsAddress";
            this.txtsAddress.Size = new System.Drawing.Size(272, 21);
            this.txtsAddress.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "地    址";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "资    质";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "联系电话";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsRepresentative
            // 
            this.txtsRepresentative.Location = new System.Drawing.Point(68, 119);
            this.txtsRepresentative.Name = "txtsRepresentative";
            this.txtsRepresentative.Size = new System.Drawing.Size(272, 21);
            this.txtsRepresentative.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "法人代表";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsOrgaName
            // 
            this.txtsOrgaName.Location = new System.Drawing.Point(68, 12);
            this.txtsOrgaName.Name = "txtsOrgaName";
            this.txtsOrgaName.Size = new System.Drawing.Size(272, 21);
            this.txtsOrgaName.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "单位名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPersonInfo
            // 
            this.btnPersonInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPersonInfo.Location = new System.Drawing.Point(0, 210);
            this.btnPersonInfo.Name = "btnPersonInfo";
            this.btnPersonInfo.Size = new System.Drawing.Size(62, 23);
            this.btnPersonInfo.TabIndex = 33;
            this.btnPersonInfo.Text = "人员信息";
            this.btnPersonInfo.UseVisualStyleBackColor = true;
            this.btnPersonInfo.Visible = false;
            this.btnPersonInfo.Click += new System.EventHandler(this.btnPersonInfo_Click);
            // 
            // btnCheckInfo
            // 
            this.btnCheckInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCheckInfo.Location = new System.Drawing.Point(67, 210);
            this.btnCheckInfo.Name = "btnCheckInfo";
            this.btnCheckInfo.Size = new System.Drawing.Size(62, 23);
            this.btnCheckInfo.TabIndex = 34;
            this.btnCheckInfo.Text = "检查信息";
            this.btnCheckInfo.UseVisualStyleBackColor = true;
            this.btnCheckInfo.Visible = false;
            this.btnCheckInfo.Click += new System.EventHandler(this.btnCheckInfo_Click);
            // 
            // FrmAddOrModifyConstructOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(349, 237);
            this.Controls.Add(this.btnCheckInfo);
            this.Controls.Add(this.btnPersonInfo);
            this.Controls.Add(this.groupBoxOragInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyConstructOrga";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "施工单位";
            this.Load += new System.EventHandler(this.FrmAddOrModifyConstructOrga_Load);
            this.groupBoxOragInfo.ResumeLayout(false);
            this.groupBoxOragInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxOragInfo;
        private System.Windows.Forms.TextBox txtsTel;
        private System.Windows.Forms.ComboBox cmbConstructLevel;
        private System.Windows.Forms.TextBox txtsAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsRepresentative;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsOrgaName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPersonInfo;
        private System.Windows.Forms.Button btnCheckInfo;
        private System.Windows.Forms.DateTimePicker dTPRelease;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbLicNo;
    }
}
