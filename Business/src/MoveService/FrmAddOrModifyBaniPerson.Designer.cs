namespace Business.MoveService
{
    partial class FrmAddOrModifyBaniPerson
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnChangeRecord = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtsLicNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtsTel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsLevel = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtsStudy = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsSex = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBaniOrga = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsIdentity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsPersonName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPoint = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(155, 239);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnChangeRecord
            // 
            this.btnChangeRecord.Location = new System.Drawing.Point(4, 239);
            this.btnChangeRecord.Name = "btnChangeRecord";
            this.btnChangeRecord.Size = new System.Drawing.Size(75, 23);
            this.btnChangeRecord.TabIndex = 25;
            this.btnChangeRecord.Text = "变更记录";
            this.btnChangeRecord.UseVisualStyleBackColor = true;
            this.btnChangeRecord.Click += new System.EventHandler(this.btnChangeRecord_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(315, 235);
            this.tabControl1.TabIndex = 26;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtsLicNo);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtsTel);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtsLevel);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtsStudy);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtsSex);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cmbBaniOrga);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtsIdentity);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtsPersonName);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(307, 210);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtPoint);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(307, 210);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "诚信记录";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtsLicNo
            // 
            this.txtsLicNo.Location = new System.Drawing.Point(69, 183);
            this.txtsLicNo.Name = "txtsLicNo";
            this.txtsLicNo.Size = new System.Drawing.Size(226, 21);
            this.txtsLicNo.TabIndex = 47;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 186);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 55;
            this.label8.Text = "上岗证号";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsTel
            // 
            this.txtsTel.Location = new System.Drawing.Point(69, 131);
            this.txtsTel.Name = "txtsTel";
            this.txtsTel.Size = new System.Drawing.Size(226, 21);
            this.txtsTel.TabIndex = 45;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 54;
            this.label4.Text = "联系电话";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsLevel
            // 
            this.txtsLevel.Location = new System.Drawing.Point(69, 81);
            this.txtsLevel.Name = "txtsLevel";
            this.txtsLevel.Size = new System.Drawing.Size(226, 21);
            this.txtsLevel.TabIndex = 43;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 53;
            this.label7.Text = "资   质";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsStudy
            // 
            this.txtsStudy.Location = new System.Drawing.Point(69, 56);
            this.txtsStudy.Name = "txtsStudy";
            this.txtsStudy.Size = new System.Drawing.Size(226, 21);
            this.txtsStudy.TabIndex = 42;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 52;
            this.label6.Text = "学   历";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsSex
            // 
            this.txtsSex.Location = new System.Drawing.Point(69, 31);
            this.txtsSex.Name = "txtsSex";
            this.txtsSex.Size = new System.Drawing.Size(226, 21);
            this.txtsSex.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 51;
            this.label1.Text = "性   别";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbBaniOrga
            // 
            this.cmbBaniOrga.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaniOrga.FormattingEnabled = true;
            this.cmbBaniOrga.Location = new System.Drawing.Point(69, 107);
            this.cmbBaniOrga.Name = "cmbBaniOrga";
            this.cmbBaniOrga.Size = new System.Drawing.Size(226, 20);
            this.cmbBaniOrga.TabIndex = 44;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 50;
            this.label5.Text = "动迁单位";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsIdentity
            // 
            this.txtsIdentity.Location = new System.Drawing.Point(69, 156);
            this.txtsIdentity.Name = "txtsIdentity";
            this.txtsIdentity.Size = new System.Drawing.Size(226, 21);
            this.txtsIdentity.TabIndex = 46;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 49;
            this.label3.Text = "身份证号";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsPersonName
            // 
            this.txtsPersonName.Location = new System.Drawing.Point(69, 6);
            this.txtsPersonName.Name = "txtsPersonName";
            this.txtsPersonName.Size = new System.Drawing.Size(226, 21);
            this.txtsPersonName.TabIndex = 40;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 48;
            this.label2.Text = "姓   名";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPoint
            // 
            this.txtPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPoint.Location = new System.Drawing.Point(3, 3);
            this.txtPoint.Multiline = true;
            this.txtPoint.Name = "txtPoint";
            this.txtPoint.Size = new System.Drawing.Size(301, 204);
            this.txtPoint.TabIndex = 0;
            // 
            // FrmAddOrModifyBaniPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(315, 264);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnChangeRecord);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyBaniPerson";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位人员";
            this.Load += new System.EventHandler(this.FrmAddOrModifyBaniPerson_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnChangeRecord;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtsLicNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtsTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtsStudy;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtsSex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBaniOrga;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtsIdentity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsPersonName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtPoint;
    }
}
