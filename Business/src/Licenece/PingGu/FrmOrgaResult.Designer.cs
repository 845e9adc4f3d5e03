namespace Business.Licenece.PingGu
{
    partial class FrmOrgaResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.lblProg = new System.Windows.Forms.Label();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.gpbox = new System.Windows.Forms.GroupBox();
            this.gtxtPersons = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gtxtPersonMain = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gtxtOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblOrga = new System.Windows.Forms.Label();
            this.gpbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(347, 144);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 24;
            this.btnC.Text = "关闭(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(283, 144);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 23;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(6, 17);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 15;
            this.lblProg.Text = "项目名称";
            // 
            // txtProg
            // 
            this.txtProg.Location = new System.Drawing.Point(75, 14);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(328, 21);
            this.txtProg.TabIndex = 0;
            // 
            // gpbox
            // 
            this.gpbox.Controls.Add(this.gtxtPersons);
            this.gpbox.Controls.Add(this.label2);
            this.gpbox.Controls.Add(this.gtxtPersonMain);
            this.gpbox.Controls.Add(this.label1);
            this.gpbox.Controls.Add(this.gtxtOrga);
            this.gpbox.Controls.Add(this.lblOrga);
            this.gpbox.Controls.Add(this.txtProg);
            this.gpbox.Controls.Add(this.lblProg);
            this.gpbox.Location = new System.Drawing.Point(2, 1);
            this.gpbox.Name = "gpbox";
            this.gpbox.Size = new System.Drawing.Size(410, 137);
            this.gpbox.TabIndex = 18;
            this.gpbox.TabStop = false;
            // 
            // gtxtPersons
            // 
            this.gtxtPersons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtPersons.DropDownGridWidth = 192;
            this.gtxtPersons.Filter = null;
            this.gtxtPersons.FilterHeader = null;
            this.gtxtPersons.Location = new System.Drawing.Point(74, 101);
            this.gtxtPersons.MaxDropDownItems = 8;
            this.gtxtPersons.MaxLength = 32767;
            this.gtxtPersons.MessageBlocked = false;
            this.gtxtPersons.Multiline = false;
            this.gtxtPersons.Name = "gtxtPersons";
            this.gtxtPersons.Numeric = false;
            this.gtxtPersons.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.gtxtPersons.ReadOnly = true;
            this.gtxtPersons.SelectionLength = 0;
            this.gtxtPersons.SelectionStart = 0;
            this.gtxtPersons.Size = new System.Drawing.Size(329, 21);
            this.gtxtPersons.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gtxtPersons.TabIndex = 23;
            this.gtxtPersons.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtPersons.ButtonClick += new System.EventHandler(this.gtxtPersons_ButtonClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "评估人员";
            // 
            // gtxtPersonMain
            // 
            this.gtxtPersonMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtPersonMain.DropDownGridWidth = 192;
            this.gtxtPersonMain.Filter = null;
            this.gtxtPersonMain.FilterHeader = null;
            this.gtxtPersonMain.Location = new System.Drawing.Point(74, 73);
            this.gtxtPersonMain.MaxDropDownItems = 8;
            this.gtxtPersonMain.MaxLength = 32767;
            this.gtxtPersonMain.MessageBlocked = false;
            this.gtxtPersonMain.Multiline = false;
            this.gtxtPersonMain.Name = "gtxtPersonMain";
            this.gtxtPersonMain.Numeric = false;
            this.gtxtPersonMain.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.gtxtPersonMain.ReadOnly = true;
            this.gtxtPersonMain.SelectionLength = 0;
            this.gtxtPersonMain.SelectionStart = 0;
            this.gtxtPersonMain.Size = new System.Drawing.Size(329, 21);
            this.gtxtPersonMain.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gtxtPersonMain.TabIndex = 21;
            this.gtxtPersonMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtPersonMain.ButtonClick += new System.EventHandler(this.gtxtPersonMain_ButtonClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "评估负责人";
            // 
            // gtxtOrga
            // 
            this.gtxtOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtOrga.DropDownGridWidth = 192;
            this.gtxtOrga.Filter = null;
            this.gtxtOrga.FilterHeader = null;
            this.gtxtOrga.Location = new System.Drawing.Point(75, 44);
            this.gtxtOrga.MaxDropDownItems = 8;
            this.gtxtOrga.MaxLength = 32767;
            this.gtxtOrga.MessageBlocked = false;
            this.gtxtOrga.Multiline = false;
            this.gtxtOrga.Name = "gtxtOrga";
            this.gtxtOrga.Numeric = false;
            this.gtxtOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.gtxtOrga.ReadOnly = true;
            this.gtxtOrga.SelectionLength = 0;
            this.gtxtOrga.SelectionStart = 0;
            this.gtxtOrga.Size = new System.Drawing.Size(329, 21);
            this.gtxtOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gtxtOrga.TabIndex = 1;
            this.gtxtOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtOrga.ButtonClick += new System.EventHandler(this.gtxtOrga_ButtonClick);
            // 
            // lblOrga
            // 
            this.lblOrga.AutoSize = true;
            this.lblOrga.Location = new System.Drawing.Point(6, 48);
            this.lblOrga.Name = "lblOrga";
            this.lblOrga.Size = new System.Drawing.Size(53, 12);
            this.lblOrga.TabIndex = 19;
            this.lblOrga.Text = "中标单位";
            // 
            // FrmOrgaResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 171);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.gpbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOrgaResult";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中标结果";
            this.Load += new System.EventHandler(this.FrmOrgaResult_Load);
            this.gpbox.ResumeLayout(false);
            this.gpbox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.TextBox txtProg;
        private System.Windows.Forms.GroupBox gpbox;
        private System.Windows.Forms.Label lblOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtxtOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtxtPersons;
        private System.Windows.Forms.Label label2;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtxtPersonMain;
        private System.Windows.Forms.Label label1;
    }
}
