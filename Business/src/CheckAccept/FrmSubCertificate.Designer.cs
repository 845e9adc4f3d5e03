namespace Business.CheckAccept
{
    partial class FrmSubCertificate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpboxProg = new System.Windows.Forms.GroupBox();
            this.lblProg = new System.Windows.Forms.Label();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.lblRemoveOrga = new System.Windows.Forms.Label();
            this.txtRemoveOrga = new System.Windows.Forms.TextBox();
            this.lblAcceptType = new System.Windows.Forms.Label();
            this.txtAcceptType = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.gbHf = new System.Windows.Forms.GroupBox();
            this.lblsproglic = new System.Windows.Forms.Label();
            this.txtLicY = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLicNo = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblqfrq = new System.Windows.Forms.Label();
            this.dtpqfrq = new System.Windows.Forms.DateTimePicker();
            this.lbljbr = new System.Windows.Forms.Label();
            this.gtxtjbr = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblqfr = new System.Windows.Forms.Label();
            this.gtxtqfr = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gpboxProg.SuspendLayout();
            this.gbHf.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpboxProg
            // 
            this.gpboxProg.Controls.Add(this.lblProg);
            this.gpboxProg.Controls.Add(this.txtProg);
            this.gpboxProg.Controls.Add(this.lblRemoveOrga);
            this.gpboxProg.Controls.Add(this.txtRemoveOrga);
            this.gpboxProg.Controls.Add(this.lblAcceptType);
            this.gpboxProg.Controls.Add(this.txtAcceptType);
            this.gpboxProg.Controls.Add(this.lblFileName);
            this.gpboxProg.Controls.Add(this.txtFileName);
            this.gpboxProg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxProg.Location = new System.Drawing.Point(0, 0);
            this.gpboxProg.Name = "gpboxProg";
            this.gpboxProg.Size = new System.Drawing.Size(596, 70);
            this.gpboxProg.TabIndex = 0;
            this.gpboxProg.TabStop = false;
            this.gpboxProg.Text = "验收信息";
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(12, 21);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 0;
            this.lblProg.Text = "项目名称";
            // 
            // txtProg
            // 
            this.txtProg.ReadOnly = true;
            this.txtProg.Location = new System.Drawing.Point(93, 17);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(180, 21);
            this.txtProg.TabIndex = 1;
            // 
            // lblRemoveOrga
            // 
            this.lblRemoveOrga.AutoSize = true;
            this.lblRemoveOrga.Location = new System.Drawing.Point(300, 21);
            this.lblRemoveOrga.Name = "lblRemoveOrga";
            this.lblRemoveOrga.Size = new System.Drawing.Size(41, 12);
            this.lblRemoveOrga.TabIndex = 2;
            this.lblRemoveOrga.Text = "拆迁人";
            // 
            // txtRemoveOrga
            // 
            this.txtRemoveOrga.ReadOnly = true;
            this.txtRemoveOrga.Location = new System.Drawing.Point(394, 17);
            this.txtRemoveOrga.Name = "txtRemoveOrga";
            this.txtRemoveOrga.Size = new System.Drawing.Size(180, 21);
            this.txtRemoveOrga.TabIndex = 3;
            // 
            // lblAcceptType
            // 
            this.lblAcceptType.AutoSize = true;
            this.lblAcceptType.Location = new System.Drawing.Point(12, 46);
            this.lblAcceptType.Name = "lblAcceptType";
            this.lblAcceptType.Size = new System.Drawing.Size(53, 12);
            this.lblAcceptType.TabIndex = 4;
            this.lblAcceptType.Text = "验收类别";
            // 
            // txtAcceptType
            // 
            this.txtAcceptType.ReadOnly = true;
            this.txtAcceptType.Location = new System.Drawing.Point(93, 42);
            this.txtAcceptType.Name = "txtAcceptType";
            this.txtAcceptType.Size = new System.Drawing.Size(180, 21);
            this.txtAcceptType.TabIndex = 5;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(300, 46);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(41, 12);
            this.lblFileName.TabIndex = 6;
            this.lblFileName.Text = "验收项";
            // 
            // txtFileName
            // 
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Location = new System.Drawing.Point(394, 42);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(180, 21);
            this.txtFileName.TabIndex = 7;
            // 
            // gbHf
            // 
            this.gbHf.Controls.Add(this.lblsproglic);
            this.gbHf.Controls.Add(this.txtLicY);
            this.gbHf.Controls.Add(this.label7);
            this.gbHf.Controls.Add(this.txtLicNo);
            this.gbHf.Controls.Add(this.label2);
            this.gbHf.Controls.Add(this.lblqfrq);
            this.gbHf.Controls.Add(this.dtpqfrq);
            this.gbHf.Controls.Add(this.lbljbr);
            this.gbHf.Controls.Add(this.gtxtjbr);
            this.gbHf.Controls.Add(this.lblqfr);
            this.gbHf.Controls.Add(this.gtxtqfr);
            this.gbHf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbHf.Location = new System.Drawing.Point(0, 72);
            this.gbHf.Name = "gbHf";
            this.gbHf.Size = new System.Drawing.Size(596, 76);
            this.gbHf.TabIndex = 1;
            this.gbHf.TabStop = false;
            this.gbHf.Text = "签发信息";
            // 
            // lblsproglic
            // 
            this.lblsproglic.AutoSize = true;
            this.lblsproglic.Location = new System.Drawing.Point(16, 22);
            this.lblsproglic.Name = "lblsproglic";
            this.lblsproglic.Size = new System.Drawing.Size(53, 12);
            this.lblsproglic.TabIndex = 0;
            this.lblsproglic.Text = "证书编号";
            // 
            // txtLicY
            // 
            this.txtLicY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicY.Location = new System.Drawing.Point(93, 18);
            this.txtLicY.Name = "txtLicY";
            this.txtLicY.Numeric = true;
            this.txtLicY.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtLicY.Size = new System.Drawing.Size(63, 21);
            this.txtLicY.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(157, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "年";
            // 
            // txtLicNo
            // 
            this.txtLicNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicNo.Location = new System.Drawing.Point(170, 18);
            this.txtLicNo.Name = "txtLicNo";
            this.txtLicNo.Numeric = true;
            this.txtLicNo.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtLicNo.Size = new System.Drawing.Size(63, 21);
            this.txtLicNo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "号";
            // 
            // lblqfrq
            // 
            this.lblqfrq.AutoSize = true;
            this.lblqfrq.Location = new System.Drawing.Point(300, 22);
            this.lblqfrq.Name = "lblqfrq";
            this.lblqfrq.Size = new System.Drawing.Size(53, 12);
            this.lblqfrq.TabIndex = 5;
            this.lblqfrq.Text = "签发日期";
            // 
            // dtpqfrq
            // 
            this.dtpqfrq.Location = new System.Drawing.Point(394, 18);
            this.dtpqfrq.Name = "dtpqfrq";
            this.dtpqfrq.Size = new System.Drawing.Size(150, 21);
            this.dtpqfrq.TabIndex = 6;
            // 
            // lbljbr
            // 
            this.lbljbr.AutoSize = true;
            this.lbljbr.Location = new System.Drawing.Point(18, 49);
            this.lbljbr.Name = "lbljbr";
            this.lbljbr.Size = new System.Drawing.Size(41, 12);
            this.lbljbr.TabIndex = 7;
            this.lbljbr.Text = "经办人";
            // 
            // gtxtjbr
            // 
            this.gtxtjbr.Location = new System.Drawing.Point(93, 45);
            this.gtxtjbr.Name = "gtxtjbr";
            this.gtxtjbr.ReadOnly = true;
            this.gtxtjbr.Size = new System.Drawing.Size(150, 20);
            this.gtxtjbr.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.ShowButtonWhenFocused;
            this.gtxtjbr.TabIndex = 8;
            this.gtxtjbr.ButtonClick += new System.EventHandler(this.gtxtjbr_ButtonClick);
            // 
            // lblqfr
            // 
            this.lblqfr.AutoSize = true;
            this.lblqfr.Location = new System.Drawing.Point(300, 49);
            this.lblqfr.Name = "lblqfr";
            this.lblqfr.Size = new System.Drawing.Size(41, 12);
            this.lblqfr.TabIndex = 9;
            this.lblqfr.Text = "签发人";
            // 
            // gtxtqfr
            // 
            this.gtxtqfr.Location = new System.Drawing.Point(394, 45);
            this.gtxtqfr.Name = "gtxtqfr";
            this.gtxtqfr.ReadOnly = true;
            this.gtxtqfr.Size = new System.Drawing.Size(150, 20);
            this.gtxtqfr.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.ShowButtonWhenFocused;
            this.gtxtqfr.TabIndex = 10;
            this.gtxtqfr.ButtonClick += new System.EventHandler(this.gtxtqfr_ButtonClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(431, 154);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "签发";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(512, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSubCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 182);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbHf);
            this.Controls.Add(this.gpboxProg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSubCertificate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验收核发";
            this.Load += new System.EventHandler(this.FrmSubCertificate_Load);
            this.gpboxProg.ResumeLayout(false);
            this.gpboxProg.PerformLayout();
            this.gbHf.ResumeLayout(false);
            this.gbHf.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpboxProg;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.TextBox txtProg;
        private System.Windows.Forms.Label lblRemoveOrga;
        private System.Windows.Forms.TextBox txtRemoveOrga;
        private System.Windows.Forms.Label lblAcceptType;
        private System.Windows.Forms.TextBox txtAcceptType;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.GroupBox gbHf;
        private System.Windows.Forms.Label lblsproglic;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtLicY;
        private System.Windows.Forms.Label label7;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtLicNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblqfrq;
        private System.Windows.Forms.DateTimePicker dtpqfrq;
        private System.Windows.Forms.Label lbljbr;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtxtjbr;
        private System.Windows.Forms.Label lblqfr;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtxtqfr;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
