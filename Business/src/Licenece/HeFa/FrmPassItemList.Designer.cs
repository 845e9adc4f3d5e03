using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.Licenece.HeFa
{
    partial class FrmPassItemList
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbHf = new System.Windows.Forms.GroupBox();
            this.txtLicNo = new NumericTextBox();
            this.txtLicY = new NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblsproglic = new System.Windows.Forms.Label();
            this.dtpqfrq = new System.Windows.Forms.DateTimePicker();
            this.lblqfrq = new System.Windows.Forms.Label();
            this.gtxtqfr = new GridTextBox();
            this.gtxtjbr = new GridTextBox();
            this.lblqfr = new System.Windows.Forms.Label();
            this.lbljbr = new System.Windows.Forms.Label();
            this.dtpcqjzrq = new System.Windows.Forms.DateTimePicker();
            this.dtpcqqsrq = new System.Windows.Forms.DateTimePicker();
            this.dtpbqjzrq = new System.Windows.Forms.DateTimePicker();
            this.dtpbqqsrq = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gpboxProg = new System.Windows.Forms.GroupBox();
            this.txtAreaBreak = new NumericTextBox();
            this.txtAreaUse = new NumericTextBox();
            this.lblAreaBreak2 = new System.Windows.Forms.Label();
            this.lblAreaBreak = new System.Windows.Forms.Label();
            this.lblAreaUse2 = new System.Windows.Forms.Label();
            this.lblAreaUse = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblRangeN = new System.Windows.Forms.Label();
            this.txtRangeN = new System.Windows.Forms.TextBox();
            this.lblRangeS = new System.Windows.Forms.Label();
            this.txtRangeS = new System.Windows.Forms.TextBox();
            this.txtRangeW = new System.Windows.Forms.TextBox();
            this.lblRangeW = new System.Windows.Forms.Label();
            this.txtRangeE = new System.Windows.Forms.TextBox();
            this.lblRangeE = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.txtMoveDate = new System.Windows.Forms.TextBox();
            this.lblMoveDate = new System.Windows.Forms.Label();
            this.txtBreakDate = new System.Windows.Forms.TextBox();
            this.lblBreakDate = new System.Windows.Forms.Label();
            this.txtEvaluateOrga = new System.Windows.Forms.TextBox();
            this.lblEvaluateOrga = new System.Windows.Forms.Label();
            this.txtRemoveOrga = new System.Windows.Forms.TextBox();
            this.txtBaniOrga = new System.Windows.Forms.TextBox();
            this.lblBaniOrga = new System.Windows.Forms.Label();
            this.lblRemoveorga = new System.Windows.Forms.Label();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.lblProg = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbHf.SuspendLayout();
            this.gpboxProg.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(596, 405);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.gbHf);
            this.panel2.Controls.Add(this.gpboxProg);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(596, 405);
            this.panel2.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(512, 379);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(431, 379);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "核发";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // gbHf
            // 
            this.gbHf.Controls.Add(this.txtLicNo);
            this.gbHf.Controls.Add(this.txtLicY);
            this.gbHf.Controls.Add(this.label2);
            this.gbHf.Controls.Add(this.label7);
            this.gbHf.Controls.Add(this.lblsproglic);
            this.gbHf.Controls.Add(this.dtpqfrq);
            this.gbHf.Controls.Add(this.lblqfrq);
            this.gbHf.Controls.Add(this.gtxtqfr);
            this.gbHf.Controls.Add(this.gtxtjbr);
            this.gbHf.Controls.Add(this.lblqfr);
            this.gbHf.Controls.Add(this.lbljbr);
            this.gbHf.Controls.Add(this.dtpcqjzrq);
            this.gbHf.Controls.Add(this.dtpcqqsrq);
            this.gbHf.Controls.Add(this.dtpbqjzrq);
            this.gbHf.Controls.Add(this.dtpbqqsrq);
            this.gbHf.Controls.Add(this.label6);
            this.gbHf.Controls.Add(this.label5);
            this.gbHf.Controls.Add(this.label3);
            this.gbHf.Controls.Add(this.label4);
            this.gbHf.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbHf.Location = new System.Drawing.Point(0, 232);
            this.gbHf.Name = "gbHf";
            this.gbHf.Size = new System.Drawing.Size(596, 144);
            this.gbHf.TabIndex = 5;
            this.gbHf.TabStop = false;
            this.gbHf.Text = "核发信息";
            // 
            // txtLicNo
            // 
            this.txtLicNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicNo.Location = new System.Drawing.Point(170, 68);
            this.txtLicNo.Name = "txtLicNo";
            this.txtLicNo.Numeric = true;
            this.txtLicNo.NumericType = NumericType.Integer;
            this.txtLicNo.Size = new System.Drawing.Size(63, 21);
            this.txtLicNo.TabIndex = 73;
            // 
            // txtLicY
            // 
            this.txtLicY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicY.Location = new System.Drawing.Point(93, 69);
            this.txtLicY.Name = "txtLicY";
            this.txtLicY.Numeric = true;
            this.txtLicY.NumericType = NumericType.Integer;
            this.txtLicY.Size = new System.Drawing.Size(63, 21);
            this.txtLicY.TabIndex = 74;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 72;
            this.label2.Text = "号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(154, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 71;
            this.label7.Text = "年";
            // 
            // lblsproglic
            // 
            this.lblsproglic.AutoSize = true;
            this.lblsproglic.Location = new System.Drawing.Point(16, 72);
            this.lblsproglic.Name = "lblsproglic";
            this.lblsproglic.Size = new System.Drawing.Size(53, 12);
            this.lblsproglic.TabIndex = 70;
            this.lblsproglic.Text = "许可证号";
            // 
            // dtpqfrq
            // 
            this.dtpqfrq.Location = new System.Drawing.Point(394, 93);
            this.dtpqfrq.Name = "dtpqfrq";
            this.dtpqfrq.Size = new System.Drawing.Size(150, 21);
            this.dtpqfrq.TabIndex = 18;
            // 
            // lblqfrq
            // 
            this.lblqfrq.AutoSize = true;
            this.lblqfrq.Location = new System.Drawing.Point(300, 97);
            this.lblqfrq.Name = "lblqfrq";
            this.lblqfrq.Size = new System.Drawing.Size(77, 12);
            this.lblqfrq.TabIndex = 39;
            this.lblqfrq.Text = "签 发  日 期";
            // 
            // gtxtqfr
            // 
            this.gtxtqfr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtqfr.DropDownGridWidth = 192;
            this.gtxtqfr.Filter = null;
            this.gtxtqfr.FilterHeader = null;
            this.gtxtqfr.ForeColor = System.Drawing.Color.Black;
            this.gtxtqfr.Location = new System.Drawing.Point(93, 116);
            this.gtxtqfr.MaxDropDownItems = 8;
            this.gtxtqfr.MaxLength = 32767;
            this.gtxtqfr.MessageBlocked = false;
            this.gtxtqfr.Multiline = false;
            this.gtxtqfr.Name = "gtxtqfr";
            this.gtxtqfr.Numeric = false;
            this.gtxtqfr.NumericType = NumericType.Double;
            this.gtxtqfr.ReadOnly = true;
            this.gtxtqfr.SelectionLength = 0;
            this.gtxtqfr.SelectionStart = 0;
            this.gtxtqfr.Size = new System.Drawing.Size(150, 20);
            this.gtxtqfr.Style = GridTextBoxStyle.Button;
            this.gtxtqfr.TabIndex = 19;
            this.gtxtqfr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtqfr.ButtonClick += new System.EventHandler(this.gtxtqfr_ButtonClick);
            // 
            // gtxtjbr
            // 
            this.gtxtjbr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtjbr.DropDownGridWidth = 192;
            this.gtxtjbr.Filter = null;
            this.gtxtjbr.FilterHeader = null;
            this.gtxtjbr.ForeColor = System.Drawing.Color.Black;
            this.gtxtjbr.Location = new System.Drawing.Point(93, 94);
            this.gtxtjbr.MaxDropDownItems = 8;
            this.gtxtjbr.MaxLength = 32767;
            this.gtxtjbr.MessageBlocked = false;
            this.gtxtjbr.Multiline = false;
            this.gtxtjbr.Name = "gtxtjbr";
            this.gtxtjbr.Numeric = false;
            this.gtxtjbr.NumericType = NumericType.Double;
            this.gtxtjbr.ReadOnly = true;
            this.gtxtjbr.SelectionLength = 0;
            this.gtxtjbr.SelectionStart = 0;
            this.gtxtjbr.Size = new System.Drawing.Size(150, 20);
            this.gtxtjbr.Style = GridTextBoxStyle.Button;
            this.gtxtjbr.TabIndex = 17;
            this.gtxtjbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtjbr.ButtonClick += new System.EventHandler(this.gtxtjbr_ButtonClick);
            // 
            // lblqfr
            // 
            this.lblqfr.AutoSize = true;
            this.lblqfr.Location = new System.Drawing.Point(17, 121);
            this.lblqfr.Name = "lblqfr";
            this.lblqfr.Size = new System.Drawing.Size(41, 12);
            this.lblqfr.TabIndex = 36;
            this.lblqfr.Text = "签发人";
            // 
            // lbljbr
            // 
            this.lbljbr.AutoSize = true;
            this.lbljbr.Location = new System.Drawing.Point(18, 99);
            this.lbljbr.Name = "lbljbr";
            this.lbljbr.Size = new System.Drawing.Size(41, 12);
            this.lbljbr.TabIndex = 35;
            this.lbljbr.Text = "经办人";
            // 
            // dtpcqjzrq
            // 
            this.dtpcqjzrq.Location = new System.Drawing.Point(394, 41);
            this.dtpcqjzrq.Name = "dtpcqjzrq";
            this.dtpcqjzrq.Size = new System.Drawing.Size(150, 21);
            this.dtpcqjzrq.TabIndex = 16;
            // 
            // dtpcqqsrq
            // 
            this.dtpcqqsrq.Location = new System.Drawing.Point(93, 41);
            this.dtpcqqsrq.Name = "dtpcqqsrq";
            this.dtpcqqsrq.Size = new System.Drawing.Size(150, 21);
            this.dtpcqqsrq.TabIndex = 15;
            // 
            // dtpbqjzrq
            // 
            this.dtpbqjzrq.Location = new System.Drawing.Point(394, 17);
            this.dtpbqjzrq.Name = "dtpbqjzrq";
            this.dtpbqjzrq.Size = new System.Drawing.Size(150, 21);
            this.dtpbqjzrq.TabIndex = 14;
            // 
            // dtpbqqsrq
            // 
            this.dtpbqqsrq.Location = new System.Drawing.Point(93, 17);
            this.dtpbqqsrq.Name = "dtpbqqsrq";
            this.dtpbqqsrq.Size = new System.Drawing.Size(150, 21);
            this.dtpbqqsrq.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(300, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "拆迁截止日期";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "拆迁起始日期";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(300, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "搬迁截止日期";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 28;
            this.label4.Text = "搬迁起始日期";
            // 
            // gpboxProg
            // 
            this.gpboxProg.Controls.Add(this.txtAreaBreak);
            this.gpboxProg.Controls.Add(this.txtAreaUse);
            this.gpboxProg.Controls.Add(this.lblAreaBreak2);
            this.gpboxProg.Controls.Add(this.lblAreaBreak);
            this.gpboxProg.Controls.Add(this.lblAreaUse2);
            this.gpboxProg.Controls.Add(this.lblAreaUse);
            this.gpboxProg.Controls.Add(this.lblArea);
            this.gpboxProg.Controls.Add(this.lblRangeN);
            this.gpboxProg.Controls.Add(this.txtRangeN);
            this.gpboxProg.Controls.Add(this.lblRangeS);
            this.gpboxProg.Controls.Add(this.txtRangeS);
            this.gpboxProg.Controls.Add(this.txtRangeW);
            this.gpboxProg.Controls.Add(this.lblRangeW);
            this.gpboxProg.Controls.Add(this.txtRangeE);
            this.gpboxProg.Controls.Add(this.lblRangeE);
            this.gpboxProg.Controls.Add(this.lblRange);
            this.gpboxProg.Controls.Add(this.txtMoveDate);
            this.gpboxProg.Controls.Add(this.lblMoveDate);
            this.gpboxProg.Controls.Add(this.txtBreakDate);
            this.gpboxProg.Controls.Add(this.lblBreakDate);
            this.gpboxProg.Controls.Add(this.txtEvaluateOrga);
            this.gpboxProg.Controls.Add(this.lblEvaluateOrga);
            this.gpboxProg.Controls.Add(this.txtRemoveOrga);
            this.gpboxProg.Controls.Add(this.txtBaniOrga);
            this.gpboxProg.Controls.Add(this.lblBaniOrga);
            this.gpboxProg.Controls.Add(this.lblRemoveorga);
            this.gpboxProg.Controls.Add(this.txtProg);
            this.gpboxProg.Controls.Add(this.lblProg);
            this.gpboxProg.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpboxProg.Location = new System.Drawing.Point(0, 38);
            this.gpboxProg.Name = "gpboxProg";
            this.gpboxProg.Size = new System.Drawing.Size(596, 194);
            this.gpboxProg.TabIndex = 8;
            this.gpboxProg.TabStop = false;
            this.gpboxProg.Text = "项目信息";
            // 
            // txtAreaBreak
            // 
            this.txtAreaBreak.BackColor = System.Drawing.Color.White;
            this.txtAreaBreak.ForeColor = System.Drawing.Color.Black;
            this.txtAreaBreak.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAreaBreak.Location = new System.Drawing.Point(358, 163);
            this.txtAreaBreak.Name = "txtAreaBreak";
            this.txtAreaBreak.Numeric = true;
            this.txtAreaBreak.NumericType = NumericType.Double;
            this.txtAreaBreak.Size = new System.Drawing.Size(178, 21);
            this.txtAreaBreak.TabIndex = 12;
            // 
            // txtAreaUse
            // 
            this.txtAreaUse.BackColor = System.Drawing.Color.White;
            this.txtAreaUse.ForeColor = System.Drawing.Color.Black;
            this.txtAreaUse.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAreaUse.Location = new System.Drawing.Point(65, 163);
            this.txtAreaUse.Name = "txtAreaUse";
            this.txtAreaUse.Numeric = true;
            this.txtAreaUse.NumericType = NumericType.Double;
            this.txtAreaUse.Size = new System.Drawing.Size(178, 21);
            this.txtAreaUse.TabIndex = 11;
            // 
            // lblAreaBreak2
            // 
            this.lblAreaBreak2.AutoSize = true;
            this.lblAreaBreak2.Location = new System.Drawing.Point(537, 168);
            this.lblAreaBreak2.Name = "lblAreaBreak2";
            this.lblAreaBreak2.Size = new System.Drawing.Size(41, 12);
            this.lblAreaBreak2.TabIndex = 27;
            this.lblAreaBreak2.Text = "平方米";
            // 
            // lblAreaBreak
            // 
            this.lblAreaBreak.AutoSize = true;
            this.lblAreaBreak.Location = new System.Drawing.Point(300, 167);
            this.lblAreaBreak.Name = "lblAreaBreak";
            this.lblAreaBreak.Size = new System.Drawing.Size(53, 12);
            this.lblAreaBreak.TabIndex = 25;
            this.lblAreaBreak.Text = "拟拆面积";
            // 
            // lblAreaUse2
            // 
            this.lblAreaUse2.AutoSize = true;
            this.lblAreaUse2.Location = new System.Drawing.Point(243, 168);
            this.lblAreaUse2.Name = "lblAreaUse2";
            this.lblAreaUse2.Size = new System.Drawing.Size(41, 12);
            this.lblAreaUse2.TabIndex = 24;
            this.lblAreaUse2.Text = "平方米";
            // 
            // lblAreaUse
            // 
            this.lblAreaUse.AutoSize = true;
            this.lblAreaUse.Location = new System.Drawing.Point(8, 168);
            this.lblAreaUse.Name = "lblAreaUse";
            this.lblAreaUse.Size = new System.Drawing.Size(53, 12);
            this.lblAreaUse.TabIndex = 22;
            this.lblAreaUse.Text = "用地面积";
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Location = new System.Drawing.Point(17, 148);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(29, 12);
            this.lblArea.TabIndex = 21;
            this.lblArea.Text = "面积";
            // 
            // lblRangeN
            // 
            this.lblRangeN.AutoSize = true;
            this.lblRangeN.Location = new System.Drawing.Point(311, 130);
            this.lblRangeN.Name = "lblRangeN";
            this.lblRangeN.Size = new System.Drawing.Size(29, 12);
            this.lblRangeN.TabIndex = 20;
            this.lblRangeN.Text = "北至";
            // 
            // txtRangeN
            // 
            this.txtRangeN.BackColor = System.Drawing.Color.White;
            this.txtRangeN.ForeColor = System.Drawing.Color.Black;
            this.txtRangeN.Location = new System.Drawing.Point(358, 124);
            this.txtRangeN.Name = "txtRangeN";
            this.txtRangeN.Size = new System.Drawing.Size(229, 21);
            this.txtRangeN.TabIndex = 10;
            // 
            // lblRangeS
            // 
            this.lblRangeS.AutoSize = true;
            this.lblRangeS.Location = new System.Drawing.Point(18, 131);
            this.lblRangeS.Name = "lblRangeS";
            this.lblRangeS.Size = new System.Drawing.Size(29, 12);
            this.lblRangeS.TabIndex = 18;
            this.lblRangeS.Text = "南至";
            // 
            // txtRangeS
            // 
            this.txtRangeS.BackColor = System.Drawing.Color.White;
            this.txtRangeS.ForeColor = System.Drawing.Color.Black;
            this.txtRangeS.Location = new System.Drawing.Point(65, 125);
            this.txtRangeS.Name = "txtRangeS";
            this.txtRangeS.Size = new System.Drawing.Size(229, 21);
            this.txtRangeS.TabIndex = 9;
            // 
            // txtRangeW
            // 
            this.txtRangeW.BackColor = System.Drawing.Color.White;
            this.txtRangeW.ForeColor = System.Drawing.Color.Black;
            this.txtRangeW.Location = new System.Drawing.Point(358, 100);
            this.txtRangeW.Name = "txtRangeW";
            this.txtRangeW.Size = new System.Drawing.Size(229, 21);
            this.txtRangeW.TabIndex = 8;
            // 
            // lblRangeW
            // 
            this.lblRangeW.AutoSize = true;
            this.lblRangeW.Location = new System.Drawing.Point(311, 105);
            this.lblRangeW.Name = "lblRangeW";
            this.lblRangeW.Size = new System.Drawing.Size(29, 12);
            this.lblRangeW.TabIndex = 15;
            this.lblRangeW.Text = "西至";
            // 
            // txtRangeE
            // 
            this.txtRangeE.BackColor = System.Drawing.Color.White;
            this.txtRangeE.ForeColor = System.Drawing.Color.Black;
            this.txtRangeE.Location = new System.Drawing.Point(65, 101);
            this.txtRangeE.Name = "txtRangeE";
            this.txtRangeE.Size = new System.Drawing.Size(229, 21);
            this.txtRangeE.TabIndex = 7;
            // 
            // lblRangeE
            // 
            this.lblRangeE.AutoSize = true;
            this.lblRangeE.Location = new System.Drawing.Point(18, 109);
            this.lblRangeE.Name = "lblRangeE";
            this.lblRangeE.Size = new System.Drawing.Size(29, 12);
            this.lblRangeE.TabIndex = 13;
            this.lblRangeE.Text = "东至";
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(9, 87);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(53, 12);
            this.lblRange.TabIndex = 12;
            this.lblRange.Text = "拆迁范围";
            // 
            // txtMoveDate
            // 
            this.txtMoveDate.BackColor = System.Drawing.Color.White;
            this.txtMoveDate.ForeColor = System.Drawing.Color.Black;
            this.txtMoveDate.Location = new System.Drawing.Point(358, 63);
            this.txtMoveDate.Name = "txtMoveDate";
            this.txtMoveDate.Size = new System.Drawing.Size(229, 21);
            this.txtMoveDate.TabIndex = 6;
            this.txtMoveDate.Visible = false;
            // 
            // lblMoveDate
            // 
            this.lblMoveDate.AutoSize = true;
            this.lblMoveDate.Location = new System.Drawing.Point(300, 70);
            this.lblMoveDate.Name = "lblMoveDate";
            this.lblMoveDate.Size = new System.Drawing.Size(53, 12);
            this.lblMoveDate.TabIndex = 10;
            this.lblMoveDate.Text = "搬迁期限";
            this.lblMoveDate.Visible = false;
            // 
            // txtBreakDate
            // 
            this.txtBreakDate.BackColor = System.Drawing.Color.White;
            this.txtBreakDate.ForeColor = System.Drawing.Color.Black;
            this.txtBreakDate.Location = new System.Drawing.Point(65, 64);
            this.txtBreakDate.Name = "txtBreakDate";
            this.txtBreakDate.Size = new System.Drawing.Size(229, 21);
            this.txtBreakDate.TabIndex = 5;
            this.txtBreakDate.Visible = false;
            // 
            // lblBreakDate
            // 
            this.lblBreakDate.AutoSize = true;
            this.lblBreakDate.Location = new System.Drawing.Point(9, 71);
            this.lblBreakDate.Name = "lblBreakDate";
            this.lblBreakDate.Size = new System.Drawing.Size(53, 12);
            this.lblBreakDate.TabIndex = 8;
            this.lblBreakDate.Text = "拆迁期限";
            this.lblBreakDate.Visible = false;
            // 
            // txtEvaluateOrga
            // 
            this.txtEvaluateOrga.BackColor = System.Drawing.Color.White;
            this.txtEvaluateOrga.ForeColor = System.Drawing.Color.Black;
            this.txtEvaluateOrga.Location = new System.Drawing.Point(358, 38);
            this.txtEvaluateOrga.Name = "txtEvaluateOrga";
            this.txtEvaluateOrga.Size = new System.Drawing.Size(229, 21);
            this.txtEvaluateOrga.TabIndex = 4;
            // 
            // lblEvaluateOrga
            // 
            this.lblEvaluateOrga.AutoSize = true;
            this.lblEvaluateOrga.Location = new System.Drawing.Point(300, 42);
            this.lblEvaluateOrga.Name = "lblEvaluateOrga";
            this.lblEvaluateOrga.Size = new System.Drawing.Size(53, 12);
            this.lblEvaluateOrga.TabIndex = 6;
            this.lblEvaluateOrga.Text = "评估单位";
            // 
            // txtRemoveOrga
            // 
            this.txtRemoveOrga.BackColor = System.Drawing.Color.White;
            this.txtRemoveOrga.ForeColor = System.Drawing.Color.Black;
            this.txtRemoveOrga.Location = new System.Drawing.Point(65, 14);
            this.txtRemoveOrga.Name = "txtRemoveOrga";
            this.txtRemoveOrga.Size = new System.Drawing.Size(229, 21);
            this.txtRemoveOrga.TabIndex = 1;
            // 
            // txtBaniOrga
            // 
            this.txtBaniOrga.BackColor = System.Drawing.Color.White;
            this.txtBaniOrga.ForeColor = System.Drawing.Color.Black;
            this.txtBaniOrga.Location = new System.Drawing.Point(65, 39);
            this.txtBaniOrga.Name = "txtBaniOrga";
            this.txtBaniOrga.Size = new System.Drawing.Size(229, 21);
            this.txtBaniOrga.TabIndex = 3;
            // 
            // lblBaniOrga
            // 
            this.lblBaniOrga.AutoSize = true;
            this.lblBaniOrga.Location = new System.Drawing.Point(8, 47);
            this.lblBaniOrga.Name = "lblBaniOrga";
            this.lblBaniOrga.Size = new System.Drawing.Size(53, 12);
            this.lblBaniOrga.TabIndex = 3;
            this.lblBaniOrga.Text = "动迁单位";
            // 
            // lblRemoveorga
            // 
            this.lblRemoveorga.AutoSize = true;
            this.lblRemoveorga.Location = new System.Drawing.Point(15, 19);
            this.lblRemoveorga.Name = "lblRemoveorga";
            this.lblRemoveorga.Size = new System.Drawing.Size(41, 12);
            this.lblRemoveorga.TabIndex = 2;
            this.lblRemoveorga.Text = "拆迁人";
            // 
            // txtProg
            // 
            this.txtProg.BackColor = System.Drawing.Color.White;
            this.txtProg.ForeColor = System.Drawing.Color.Black;
            this.txtProg.Location = new System.Drawing.Point(358, 13);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(229, 21);
            this.txtProg.TabIndex = 2;
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(300, 19);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 0;
            this.lblProg.Text = "项目名称";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(596, 38);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(83, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(136, 20);
            this.comboBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "许可证类别";
            // 
            // FrmPassItemList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 405);
            this.Controls.Add(this.panel1);
            this.Name = "FrmPassItemList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "核发";
            this.Load += new System.EventHandler(this.FrmPassItemList_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbHf.ResumeLayout(false);
            this.gbHf.PerformLayout();
            this.gpboxProg.ResumeLayout(false);
            this.gpboxProg.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox gbHf;
        private System.Windows.Forms.GroupBox gpboxProg;
        private NumericTextBox txtAreaBreak;
        private NumericTextBox txtAreaUse;
        private System.Windows.Forms.Label lblAreaBreak2;
        private System.Windows.Forms.Label lblAreaBreak;
        private System.Windows.Forms.Label lblAreaUse2;
        private System.Windows.Forms.Label lblAreaUse;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblRangeN;
        private System.Windows.Forms.TextBox txtRangeN;
        private System.Windows.Forms.Label lblRangeS;
        private System.Windows.Forms.TextBox txtRangeS;
        private System.Windows.Forms.TextBox txtRangeW;
        private System.Windows.Forms.Label lblRangeW;
        private System.Windows.Forms.TextBox txtRangeE;
        private System.Windows.Forms.Label lblRangeE;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.TextBox txtMoveDate;
        private System.Windows.Forms.Label lblMoveDate;
        private System.Windows.Forms.TextBox txtBreakDate;
        private System.Windows.Forms.Label lblBreakDate;
        private System.Windows.Forms.TextBox txtEvaluateOrga;
        private System.Windows.Forms.Label lblEvaluateOrga;
        private System.Windows.Forms.TextBox txtRemoveOrga;
        private System.Windows.Forms.TextBox txtBaniOrga;
        private System.Windows.Forms.Label lblBaniOrga;
        private System.Windows.Forms.Label lblRemoveorga;
        private System.Windows.Forms.TextBox txtProg;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpqfrq;
        private System.Windows.Forms.Label lblqfrq;
        private GridTextBox gtxtqfr;
        private GridTextBox gtxtjbr;
        private System.Windows.Forms.Label lblqfr;
        private System.Windows.Forms.Label lbljbr;
        private System.Windows.Forms.DateTimePicker dtpcqjzrq;
        private System.Windows.Forms.DateTimePicker dtpcqqsrq;
        private System.Windows.Forms.DateTimePicker dtpbqjzrq;
        private System.Windows.Forms.DateTimePicker dtpbqqsrq;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private NumericTextBox txtLicNo;
        private NumericTextBox txtLicY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblsproglic;
    }
}
