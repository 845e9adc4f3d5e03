namespace Business.Licenece.JieShou
{
    partial class FrmOldItem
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtsJBRGoMobile = new System.Windows.Forms.TextBox();
            this.lblProgName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblRemoveOrga = new System.Windows.Forms.Label();
            this.txtsJBRTel = new System.Windows.Forms.TextBox();
            this.txtProgramName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAllArea = new System.Windows.Forms.Label();
            this.txtsJinBanRen = new System.Windows.Forms.TextBox();
            this.lblAllArea2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblBreakDate = new System.Windows.Forms.Label();
            this.txtLicNo = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblMoveDate = new System.Windows.Forms.Label();
            this.txtLicY = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.dtpCQStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpCQEnd = new System.Windows.Forms.DateTimePicker();
            this.cmbBaniType = new System.Windows.Forms.ComboBox();
            this.dtpBQStart = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblsprog = new System.Windows.Forms.Label();
            this.dtpBQEnd = new System.Windows.Forms.DateTimePicker();
            this.lblCrossYear2 = new System.Windows.Forms.Label();
            this.lblEast = new System.Windows.Forms.Label();
            this.txtCrossYear = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtsAreaEast = new System.Windows.Forms.TextBox();
            this.lblCrossYear = new System.Windows.Forms.Label();
            this.lblWest = new System.Windows.Forms.Label();
            this.lblDateInfo = new System.Windows.Forms.Label();
            this.txtsAreaWest = new System.Windows.Forms.TextBox();
            this.txtUseArea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblSouth = new System.Windows.Forms.Label();
            this.lblUseArea2 = new System.Windows.Forms.Label();
            this.txtsAreaSouth = new System.Windows.Forms.TextBox();
            this.lblUseArea = new System.Windows.Forms.Label();
            this.lblNorth = new System.Windows.Forms.Label();
            this.txtTownVillage = new System.Windows.Forms.TextBox();
            this.txtsAreaNouth = new System.Windows.Forms.TextBox();
            this.lblTownVillage = new System.Windows.Forms.Label();
            this.txtRemoveOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lablAreainfo = new System.Windows.Forms.Label();
            this.txtBaniOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtAllArea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblBaniOrga = new System.Windows.Forms.Label();
            this.txtConperson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblbaniPerson = new System.Windows.Forms.Label();
            this.lblConPerson = new System.Windows.Forms.Label();
            this.txtbaniPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtconOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtbaniPersonMain = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblConOrga = new System.Windows.Forms.Label();
            this.lblbaniPersonMain = new System.Windows.Forms.Label();
            this.txtUseDocu = new System.Windows.Forms.TextBox();
            this.txtEvaluateOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblUseDocu = new System.Windows.Forms.Label();
            this.lblEvaluateOrga = new System.Windows.Forms.Label();
            this.txtDesinDocu = new System.Windows.Forms.TextBox();
            this.lblEvaluatPerson = new System.Windows.Forms.Label();
            this.txtPanDocu = new System.Windows.Forms.TextBox();
            this.txtEvaluatPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblPanDocu = new System.Windows.Forms.Label();
            this.txtEvaluatPersonMain = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblDesinDocu = new System.Windows.Forms.Label();
            this.lblEvaluatPersonMain = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvPersonItem = new System.Windows.Forms.DataGridView();
            this.sCounty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sTown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sVillage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nDoorNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dblArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nExpiationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgvOrgItem = new System.Windows.Forms.DataGridView();
            this.sGroundUsingOrga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasCounty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasTown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasVillage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nGroundLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dblAllArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dblUseArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sCertificateNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.organExpiationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.orgasMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbNew_Company = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvConstructOrgas = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gTBConstructPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.gTBConstructOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbNewConstruct = new System.Windows.Forms.ToolStripButton();
            this.tsbDelConstruct = new System.Windows.Forms.ToolStripButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dgvLicDateList = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bsExpiationType = new System.Windows.Forms.BindingSource(this.components);
            this.bsGroundLevel = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonItem)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgItem)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructOrgas)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicDateList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExpiationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGroundLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(792, 369);
            this.panel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(792, 338);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtsJBRGoMobile);
            this.tabPage1.Controls.Add(this.lblProgName);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.lblRemoveOrga);
            this.tabPage1.Controls.Add(this.txtsJBRTel);
            this.tabPage1.Controls.Add(this.txtProgramName);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lblAllArea);
            this.tabPage1.Controls.Add(this.txtsJinBanRen);
            this.tabPage1.Controls.Add(this.lblAllArea2);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.lblBreakDate);
            this.tabPage1.Controls.Add(this.txtLicNo);
            this.tabPage1.Controls.Add(this.lblMoveDate);
            this.tabPage1.Controls.Add(this.txtLicY);
            this.tabPage1.Controls.Add(this.dtpCQStart);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.dtpCQEnd);
            this.tabPage1.Controls.Add(this.cmbBaniType);
            this.tabPage1.Controls.Add(this.dtpBQStart);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.lblsprog);
            this.tabPage1.Controls.Add(this.dtpBQEnd);
            this.tabPage1.Controls.Add(this.lblCrossYear2);
            this.tabPage1.Controls.Add(this.lblEast);
            this.tabPage1.Controls.Add(this.txtCrossYear);
            this.tabPage1.Controls.Add(this.txtsAreaEast);
            this.tabPage1.Controls.Add(this.lblCrossYear);
            this.tabPage1.Controls.Add(this.lblWest);
            this.tabPage1.Controls.Add(this.lblDateInfo);
            this.tabPage1.Controls.Add(this.txtsAreaWest);
            this.tabPage1.Controls.Add(this.txtUseArea);
            this.tabPage1.Controls.Add(this.lblSouth);
            this.tabPage1.Controls.Add(this.lblUseArea2);
            this.tabPage1.Controls.Add(this.txtsAreaSouth);
            this.tabPage1.Controls.Add(this.lblUseArea);
            this.tabPage1.Controls.Add(this.lblNorth);
            this.tabPage1.Controls.Add(this.txtTownVillage);
            this.tabPage1.Controls.Add(this.txtsAreaNouth);
            this.tabPage1.Controls.Add(this.lblTownVillage);
            this.tabPage1.Controls.Add(this.txtRemoveOrga);
            this.tabPage1.Controls.Add(this.lablAreainfo);
            this.tabPage1.Controls.Add(this.txtBaniOrga);
            this.tabPage1.Controls.Add(this.txtAllArea);
            this.tabPage1.Controls.Add(this.lblBaniOrga);
            this.tabPage1.Controls.Add(this.txtConperson);
            this.tabPage1.Controls.Add(this.lblbaniPerson);
            this.tabPage1.Controls.Add(this.lblConPerson);
            this.tabPage1.Controls.Add(this.txtbaniPerson);
            this.tabPage1.Controls.Add(this.txtconOrga);
            this.tabPage1.Controls.Add(this.txtbaniPersonMain);
            this.tabPage1.Controls.Add(this.lblConOrga);
            this.tabPage1.Controls.Add(this.lblbaniPersonMain);
            this.tabPage1.Controls.Add(this.txtUseDocu);
            this.tabPage1.Controls.Add(this.txtEvaluateOrga);
            this.tabPage1.Controls.Add(this.lblUseDocu);
            this.tabPage1.Controls.Add(this.lblEvaluateOrga);
            this.tabPage1.Controls.Add(this.txtDesinDocu);
            this.tabPage1.Controls.Add(this.lblEvaluatPerson);
            this.tabPage1.Controls.Add(this.txtPanDocu);
            this.tabPage1.Controls.Add(this.txtEvaluatPerson);
            this.tabPage1.Controls.Add(this.lblPanDocu);
            this.tabPage1.Controls.Add(this.txtEvaluatPersonMain);
            this.tabPage1.Controls.Add(this.lblDesinDocu);
            this.tabPage1.Controls.Add(this.lblEvaluatPersonMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(784, 313);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "项目基本信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtsJBRGoMobile
            // 
            this.txtsJBRGoMobile.Location = new System.Drawing.Point(598, 33);
            this.txtsJBRGoMobile.Name = "txtsJBRGoMobile";
            this.txtsJBRGoMobile.Size = new System.Drawing.Size(180, 21);
            this.txtsJBRGoMobile.TabIndex = 75;
            // 
            // lblProgName
            // 
            this.lblProgName.AutoSize = true;
            this.lblProgName.Location = new System.Drawing.Point(6, 13);
            this.lblProgName.Name = "lblProgName";
            this.lblProgName.Size = new System.Drawing.Size(53, 12);
            this.lblProgName.TabIndex = 2;
            this.lblProgName.Text = "项目名称";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(539, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 74;
            this.label6.Text = "手机";
            // 
            // lblRemoveOrga
            // 
            this.lblRemoveOrga.AutoSize = true;
            this.lblRemoveOrga.Location = new System.Drawing.Point(539, 11);
            this.lblRemoveOrga.Name = "lblRemoveOrga";
            this.lblRemoveOrga.Size = new System.Drawing.Size(41, 12);
            this.lblRemoveOrga.TabIndex = 0;
            this.lblRemoveOrga.Text = "拆迁人";
            // 
            // txtsJBRTel
            // 
            this.txtsJBRTel.Location = new System.Drawing.Point(332, 33);
            this.txtsJBRTel.Name = "txtsJBRTel";
            this.txtsJBRTel.Size = new System.Drawing.Size(180, 21);
            this.txtsJBRTel.TabIndex = 73;
            // 
            // txtProgramName
            // 
            this.txtProgramName.Location = new System.Drawing.Point(66, 8);
            this.txtProgramName.Name = "txtProgramName";
            this.txtProgramName.Size = new System.Drawing.Size(180, 21);
            this.txtProgramName.TabIndex = 0;
            this.txtProgramName.TextChanged += new System.EventHandler(this.txtProgramName_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(271, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 72;
            this.label4.Text = "联系电话";
            // 
            // lblAllArea
            // 
            this.lblAllArea.AutoSize = true;
            this.lblAllArea.Location = new System.Drawing.Point(7, 243);
            this.lblAllArea.Name = "lblAllArea";
            this.lblAllArea.Size = new System.Drawing.Size(53, 12);
            this.lblAllArea.TabIndex = 4;
            this.lblAllArea.Text = "用地面积";
            // 
            // txtsJinBanRen
            // 
            this.txtsJinBanRen.Location = new System.Drawing.Point(66, 33);
            this.txtsJinBanRen.Name = "txtsJinBanRen";
            this.txtsJinBanRen.Size = new System.Drawing.Size(180, 21);
            this.txtsJinBanRen.TabIndex = 71;
            // 
            // lblAllArea2
            // 
            this.lblAllArea2.AutoSize = true;
            this.lblAllArea2.Location = new System.Drawing.Point(165, 243);
            this.lblAllArea2.Name = "lblAllArea2";
            this.lblAllArea2.Size = new System.Drawing.Size(53, 12);
            this.lblAllArea2.TabIndex = 4;
            this.lblAllArea2.Text = "(平方米)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 70;
            this.label5.Text = "经办人";
            // 
            // lblBreakDate
            // 
            this.lblBreakDate.AutoSize = true;
            this.lblBreakDate.Location = new System.Drawing.Point(396, 290);
            this.lblBreakDate.Name = "lblBreakDate";
            this.lblBreakDate.Size = new System.Drawing.Size(53, 12);
            this.lblBreakDate.TabIndex = 8;
            this.lblBreakDate.Text = "拆迁期限";
            // 
            // txtLicNo
            // 
            this.txtLicNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicNo.Location = new System.Drawing.Point(413, 8);
            this.txtLicNo.Name = "txtLicNo";
            this.txtLicNo.Numeric = true;
            this.txtLicNo.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtLicNo.Size = new System.Drawing.Size(63, 21);
            this.txtLicNo.TabIndex = 69;
            // 
            // lblMoveDate
            // 
            this.lblMoveDate.AutoSize = true;
            this.lblMoveDate.Location = new System.Drawing.Point(6, 290);
            this.lblMoveDate.Name = "lblMoveDate";
            this.lblMoveDate.Size = new System.Drawing.Size(53, 12);
            this.lblMoveDate.TabIndex = 10;
            this.lblMoveDate.Text = "搬迁期限\r\n";
            // 
            // txtLicY
            // 
            this.txtLicY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicY.Location = new System.Drawing.Point(332, 8);
            this.txtLicY.Name = "txtLicY";
            this.txtLicY.Numeric = true;
            this.txtLicY.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtLicY.Size = new System.Drawing.Size(63, 21);
            this.txtLicY.TabIndex = 69;
            // 
            // dtpCQStart
            // 
            this.dtpCQStart.Location = new System.Drawing.Point(455, 286);
            this.dtpCQStart.Name = "dtpCQStart";
            this.dtpCQStart.Size = new System.Drawing.Size(150, 21);
            this.dtpCQStart.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(477, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 68;
            this.label3.Text = "号";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(607, 290);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 13;
            this.label12.Text = "至";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(396, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 66;
            this.label2.Text = "年";
            // 
            // dtpCQEnd
            // 
            this.dtpCQEnd.Location = new System.Drawing.Point(627, 286);
            this.dtpCQEnd.Name = "dtpCQEnd";
            this.dtpCQEnd.Size = new System.Drawing.Size(151, 21);
            this.dtpCQEnd.TabIndex = 25;
            // 
            // cmbBaniType
            // 
            this.cmbBaniType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaniType.FormattingEnabled = true;
            this.cmbBaniType.Items.AddRange(new object[] {
            "委托动迁",
            "自行动迁"});
            this.cmbBaniType.Location = new System.Drawing.Point(548, 136);
            this.cmbBaniType.Name = "cmbBaniType";
            this.cmbBaniType.Size = new System.Drawing.Size(121, 20);
            this.cmbBaniType.TabIndex = 65;
            // 
            // dtpBQStart
            // 
            this.dtpBQStart.Location = new System.Drawing.Point(65, 286);
            this.dtpBQStart.Name = "dtpBQStart";
            this.dtpBQStart.Size = new System.Drawing.Size(150, 21);
            this.dtpBQStart.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(489, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "动迁方式";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(217, 290);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 16;
            this.label13.Text = "至";
            // 
            // lblsprog
            // 
            this.lblsprog.AutoSize = true;
            this.lblsprog.Location = new System.Drawing.Point(271, 11);
            this.lblsprog.Name = "lblsprog";
            this.lblsprog.Size = new System.Drawing.Size(53, 12);
            this.lblsprog.TabIndex = 62;
            this.lblsprog.Text = "许可证号";
            // 
            // dtpBQEnd
            // 
            this.dtpBQEnd.Location = new System.Drawing.Point(237, 286);
            this.dtpBQEnd.Name = "dtpBQEnd";
            this.dtpBQEnd.Size = new System.Drawing.Size(150, 21);
            this.dtpBQEnd.TabIndex = 23;
            // 
            // lblCrossYear2
            // 
            this.lblCrossYear2.AutoSize = true;
            this.lblCrossYear2.Location = new System.Drawing.Point(610, 241);
            this.lblCrossYear2.Name = "lblCrossYear2";
            this.lblCrossYear2.Size = new System.Drawing.Size(17, 12);
            this.lblCrossYear2.TabIndex = 61;
            this.lblCrossYear2.Text = "年";
            // 
            // lblEast
            // 
            this.lblEast.AutoSize = true;
            this.lblEast.Location = new System.Drawing.Point(7, 214);
            this.lblEast.Name = "lblEast";
            this.lblEast.Size = new System.Drawing.Size(29, 12);
            this.lblEast.TabIndex = 18;
            this.lblEast.Text = "东至";
            // 
            // txtCrossYear
            // 
            this.txtCrossYear.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCrossYear.Location = new System.Drawing.Point(543, 237);
            this.txtCrossYear.Name = "txtCrossYear";
            this.txtCrossYear.Numeric = true;
            this.txtCrossYear.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtCrossYear.Size = new System.Drawing.Size(63, 21);
            this.txtCrossYear.TabIndex = 21;
            // 
            // txtsAreaEast
            // 
            this.txtsAreaEast.Location = new System.Drawing.Point(39, 210);
            this.txtsAreaEast.Name = "txtsAreaEast";
            this.txtsAreaEast.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaEast.TabIndex = 15;
            // 
            // lblCrossYear
            // 
            this.lblCrossYear.AutoSize = true;
            this.lblCrossYear.Location = new System.Drawing.Point(496, 241);
            this.lblCrossYear.Name = "lblCrossYear";
            this.lblCrossYear.Size = new System.Drawing.Size(41, 12);
            this.lblCrossYear.TabIndex = 59;
            this.lblCrossYear.Text = "过渡期";
            // 
            // lblWest
            // 
            this.lblWest.AutoSize = true;
            this.lblWest.Location = new System.Drawing.Point(206, 214);
            this.lblWest.Name = "lblWest";
            this.lblWest.Size = new System.Drawing.Size(29, 12);
            this.lblWest.TabIndex = 20;
            this.lblWest.Text = "西至";
            // 
            // lblDateInfo
            // 
            this.lblDateInfo.AutoSize = true;
            this.lblDateInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblDateInfo.Location = new System.Drawing.Point(6, 267);
            this.lblDateInfo.Name = "lblDateInfo";
            this.lblDateInfo.Size = new System.Drawing.Size(293, 12);
            this.lblDateInfo.TabIndex = 58;
            this.lblDateInfo.Text = "拆迁期限信息(以下日期为该项目许可证中填写的期限)";
            // 
            // txtsAreaWest
            // 
            this.txtsAreaWest.Location = new System.Drawing.Point(238, 210);
            this.txtsAreaWest.Name = "txtsAreaWest";
            this.txtsAreaWest.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaWest.TabIndex = 16;
            // 
            // txtUseArea
            // 
            this.txtUseArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUseArea.Location = new System.Drawing.Point(295, 238);
            this.txtUseArea.Name = "txtUseArea";
            this.txtUseArea.Numeric = true;
            this.txtUseArea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtUseArea.Size = new System.Drawing.Size(93, 21);
            this.txtUseArea.TabIndex = 20;
            // 
            // lblSouth
            // 
            this.lblSouth.AutoSize = true;
            this.lblSouth.Location = new System.Drawing.Point(402, 214);
            this.lblSouth.Name = "lblSouth";
            this.lblSouth.Size = new System.Drawing.Size(29, 12);
            this.lblSouth.TabIndex = 22;
            this.lblSouth.Text = "南至";
            // 
            // lblUseArea2
            // 
            this.lblUseArea2.AutoSize = true;
            this.lblUseArea2.Location = new System.Drawing.Point(394, 242);
            this.lblUseArea2.Name = "lblUseArea2";
            this.lblUseArea2.Size = new System.Drawing.Size(53, 12);
            this.lblUseArea2.TabIndex = 56;
            this.lblUseArea2.Text = "(平方米)";
            // 
            // txtsAreaSouth
            // 
            this.txtsAreaSouth.Location = new System.Drawing.Point(434, 210);
            this.txtsAreaSouth.Name = "txtsAreaSouth";
            this.txtsAreaSouth.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaSouth.TabIndex = 17;
            // 
            // lblUseArea
            // 
            this.lblUseArea.AutoSize = true;
            this.lblUseArea.Location = new System.Drawing.Point(236, 242);
            this.lblUseArea.Name = "lblUseArea";
            this.lblUseArea.Size = new System.Drawing.Size(53, 12);
            this.lblUseArea.TabIndex = 55;
            this.lblUseArea.Text = "拟拆面积";
            // 
            // lblNorth
            // 
            this.lblNorth.AutoSize = true;
            this.lblNorth.Location = new System.Drawing.Point(596, 214);
            this.lblNorth.Name = "lblNorth";
            this.lblNorth.Size = new System.Drawing.Size(29, 12);
            this.lblNorth.TabIndex = 24;
            this.lblNorth.Text = "北至";
            // 
            // txtTownVillage
            // 
            this.txtTownVillage.Location = new System.Drawing.Point(66, 185);
            this.txtTownVillage.Name = "txtTownVillage";
            this.txtTownVillage.Size = new System.Drawing.Size(712, 21);
            this.txtTownVillage.TabIndex = 13;
            // 
            // txtsAreaNouth
            // 
            this.txtsAreaNouth.Location = new System.Drawing.Point(628, 210);
            this.txtsAreaNouth.Name = "txtsAreaNouth";
            this.txtsAreaNouth.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaNouth.TabIndex = 18;
            // 
            // lblTownVillage
            // 
            this.lblTownVillage.AutoSize = true;
            this.lblTownVillage.Location = new System.Drawing.Point(6, 189);
            this.lblTownVillage.Name = "lblTownVillage";
            this.lblTownVillage.Size = new System.Drawing.Size(53, 12);
            this.lblTownVillage.TabIndex = 53;
            this.lblTownVillage.Text = "拆迁地点";
            // 
            // txtRemoveOrga
            // 
            this.txtRemoveOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtRemoveOrga.DropDownGridWidth = 192;
            this.txtRemoveOrga.Filter = null;
            this.txtRemoveOrga.FilterHeader = null;
            this.txtRemoveOrga.Location = new System.Drawing.Point(598, 8);
            this.txtRemoveOrga.MaxDropDownItems = 8;
            this.txtRemoveOrga.MaxLength = 32767;
            this.txtRemoveOrga.MessageBlocked = false;
            this.txtRemoveOrga.Multiline = false;
            this.txtRemoveOrga.Name = "txtRemoveOrga";
            this.txtRemoveOrga.Numeric = false;
            this.txtRemoveOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtRemoveOrga.ReadOnly = true;
            this.txtRemoveOrga.SelectionLength = 0;
            this.txtRemoveOrga.SelectionStart = 0;
            this.txtRemoveOrga.Size = new System.Drawing.Size(180, 21);
            this.txtRemoveOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtRemoveOrga.TabIndex = 1;
            this.txtRemoveOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtRemoveOrga.ButtonClick += new System.EventHandler(this.txtRemoveOrga_ButtonClick);
            // 
            // lablAreainfo
            // 
            this.lablAreainfo.AutoSize = true;
            this.lablAreainfo.Location = new System.Drawing.Point(6, 167);
            this.lablAreainfo.Name = "lablAreainfo";
            this.lablAreainfo.Size = new System.Drawing.Size(77, 12);
            this.lablAreainfo.TabIndex = 52;
            this.lablAreainfo.Text = "拆迁范围信息";
            // 
            // txtBaniOrga
            // 
            this.txtBaniOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtBaniOrga.DropDownGridWidth = 192;
            this.txtBaniOrga.Filter = null;
            this.txtBaniOrga.FilterHeader = null;
            this.txtBaniOrga.Location = new System.Drawing.Point(66, 83);
            this.txtBaniOrga.MaxDropDownItems = 8;
            this.txtBaniOrga.MaxLength = 32767;
            this.txtBaniOrga.MessageBlocked = false;
            this.txtBaniOrga.Multiline = false;
            this.txtBaniOrga.Name = "txtBaniOrga";
            this.txtBaniOrga.Numeric = false;
            this.txtBaniOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtBaniOrga.ReadOnly = true;
            this.txtBaniOrga.SelectionLength = 0;
            this.txtBaniOrga.SelectionStart = 0;
            this.txtBaniOrga.Size = new System.Drawing.Size(230, 21);
            this.txtBaniOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtBaniOrga.TabIndex = 5;
            this.txtBaniOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtBaniOrga.ButtonClick += new System.EventHandler(this.txtBaniOrga_ButtonClick);
            // 
            // txtAllArea
            // 
            this.txtAllArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAllArea.Location = new System.Drawing.Point(66, 239);
            this.txtAllArea.Name = "txtAllArea";
            this.txtAllArea.Numeric = true;
            this.txtAllArea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtAllArea.Size = new System.Drawing.Size(93, 21);
            this.txtAllArea.TabIndex = 19;
            // 
            // lblBaniOrga
            // 
            this.lblBaniOrga.AutoSize = true;
            this.lblBaniOrga.Location = new System.Drawing.Point(6, 87);
            this.lblBaniOrga.Name = "lblBaniOrga";
            this.lblBaniOrga.Size = new System.Drawing.Size(53, 12);
            this.lblBaniOrga.TabIndex = 30;
            this.lblBaniOrga.Text = "动迁单位";
            // 
            // txtConperson
            // 
            this.txtConperson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConperson.DropDownGridWidth = 192;
            this.txtConperson.Filter = null;
            this.txtConperson.FilterHeader = null;
            this.txtConperson.Location = new System.Drawing.Point(382, 136);
            this.txtConperson.MaxDropDownItems = 8;
            this.txtConperson.MaxLength = 32767;
            this.txtConperson.MessageBlocked = false;
            this.txtConperson.Multiline = false;
            this.txtConperson.Name = "txtConperson";
            this.txtConperson.Numeric = false;
            this.txtConperson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtConperson.ReadOnly = true;
            this.txtConperson.SelectionLength = 0;
            this.txtConperson.SelectionStart = 0;
            this.txtConperson.Size = new System.Drawing.Size(84, 21);
            this.txtConperson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtConperson.TabIndex = 12;
            this.txtConperson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtConperson.Visible = false;
            this.txtConperson.ButtonClick += new System.EventHandler(this.txtConperson_ButtonClick);
            // 
            // lblbaniPerson
            // 
            this.lblbaniPerson.AutoSize = true;
            this.lblbaniPerson.Location = new System.Drawing.Point(489, 88);
            this.lblbaniPerson.Name = "lblbaniPerson";
            this.lblbaniPerson.Size = new System.Drawing.Size(53, 12);
            this.lblbaniPerson.TabIndex = 31;
            this.lblbaniPerson.Text = "动迁人员";
            // 
            // lblConPerson
            // 
            this.lblConPerson.AutoSize = true;
            this.lblConPerson.Location = new System.Drawing.Point(317, 141);
            this.lblConPerson.Name = "lblConPerson";
            this.lblConPerson.Size = new System.Drawing.Size(65, 12);
            this.lblConPerson.TabIndex = 49;
            this.lblConPerson.Text = "安全管理员";
            this.lblConPerson.Visible = false;
            // 
            // txtbaniPerson
            // 
            this.txtbaniPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtbaniPerson.DropDownGridWidth = 192;
            this.txtbaniPerson.Filter = null;
            this.txtbaniPerson.FilterHeader = null;
            this.txtbaniPerson.Location = new System.Drawing.Point(548, 83);
            this.txtbaniPerson.MaxDropDownItems = 8;
            this.txtbaniPerson.MaxLength = 32767;
            this.txtbaniPerson.MessageBlocked = false;
            this.txtbaniPerson.Multiline = false;
            this.txtbaniPerson.Name = "txtbaniPerson";
            this.txtbaniPerson.Numeric = false;
            this.txtbaniPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtbaniPerson.ReadOnly = true;
            this.txtbaniPerson.SelectionLength = 0;
            this.txtbaniPerson.SelectionStart = 0;
            this.txtbaniPerson.Size = new System.Drawing.Size(230, 21);
            this.txtbaniPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtbaniPerson.TabIndex = 7;
            this.txtbaniPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtbaniPerson.ButtonClick += new System.EventHandler(this.txtbaniPerson_ButtonClick);
            // 
            // txtconOrga
            // 
            this.txtconOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtconOrga.DropDownGridWidth = 192;
            this.txtconOrga.Filter = null;
            this.txtconOrga.FilterHeader = null;
            this.txtconOrga.Location = new System.Drawing.Point(66, 137);
            this.txtconOrga.MaxDropDownItems = 8;
            this.txtconOrga.MaxLength = 32767;
            this.txtconOrga.MessageBlocked = false;
            this.txtconOrga.Multiline = false;
            this.txtconOrga.Name = "txtconOrga";
            this.txtconOrga.Numeric = false;
            this.txtconOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtconOrga.ReadOnly = true;
            this.txtconOrga.SelectionLength = 0;
            this.txtconOrga.SelectionStart = 0;
            this.txtconOrga.Size = new System.Drawing.Size(230, 21);
            this.txtconOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtconOrga.TabIndex = 11;
            this.txtconOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtconOrga.Visible = false;
            this.txtconOrga.ButtonClick += new System.EventHandler(this.txtconOrga_ButtonClick);
            // 
            // txtbaniPersonMain
            // 
            this.txtbaniPersonMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtbaniPersonMain.DropDownGridWidth = 192;
            this.txtbaniPersonMain.Filter = null;
            this.txtbaniPersonMain.FilterHeader = null;
            this.txtbaniPersonMain.Location = new System.Drawing.Point(382, 83);
            this.txtbaniPersonMain.MaxDropDownItems = 8;
            this.txtbaniPersonMain.MaxLength = 32767;
            this.txtbaniPersonMain.MessageBlocked = false;
            this.txtbaniPersonMain.Multiline = false;
            this.txtbaniPersonMain.Name = "txtbaniPersonMain";
            this.txtbaniPersonMain.Numeric = false;
            this.txtbaniPersonMain.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtbaniPersonMain.ReadOnly = true;
            this.txtbaniPersonMain.SelectionLength = 0;
            this.txtbaniPersonMain.SelectionStart = 0;
            this.txtbaniPersonMain.Size = new System.Drawing.Size(84, 21);
            this.txtbaniPersonMain.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtbaniPersonMain.TabIndex = 6;
            this.txtbaniPersonMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtbaniPersonMain.ButtonClick += new System.EventHandler(this.txtbaniPersonMain_ButtonClick);
            // 
            // lblConOrga
            // 
            this.lblConOrga.AutoSize = true;
            this.lblConOrga.Location = new System.Drawing.Point(6, 141);
            this.lblConOrga.Name = "lblConOrga";
            this.lblConOrga.Size = new System.Drawing.Size(53, 12);
            this.lblConOrga.TabIndex = 47;
            this.lblConOrga.Text = "施工单位";
            this.lblConOrga.Visible = false;
            // 
            // lblbaniPersonMain
            // 
            this.lblbaniPersonMain.AutoSize = true;
            this.lblbaniPersonMain.Location = new System.Drawing.Point(317, 87);
            this.lblbaniPersonMain.Name = "lblbaniPersonMain";
            this.lblbaniPersonMain.Size = new System.Drawing.Size(65, 12);
            this.lblbaniPersonMain.TabIndex = 34;
            this.lblbaniPersonMain.Text = "动迁负责人";
            // 
            // txtUseDocu
            // 
            this.txtUseDocu.Location = new System.Drawing.Point(598, 57);
            this.txtUseDocu.Name = "txtUseDocu";
            this.txtUseDocu.Size = new System.Drawing.Size(180, 21);
            this.txtUseDocu.TabIndex = 4;
            // 
            // txtEvaluateOrga
            // 
            this.txtEvaluateOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluateOrga.DropDownGridWidth = 192;
            this.txtEvaluateOrga.Filter = null;
            this.txtEvaluateOrga.FilterHeader = null;
            this.txtEvaluateOrga.Location = new System.Drawing.Point(66, 110);
            this.txtEvaluateOrga.MaxDropDownItems = 8;
            this.txtEvaluateOrga.MaxLength = 32767;
            this.txtEvaluateOrga.MessageBlocked = false;
            this.txtEvaluateOrga.Multiline = false;
            this.txtEvaluateOrga.Name = "txtEvaluateOrga";
            this.txtEvaluateOrga.Numeric = false;
            this.txtEvaluateOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluateOrga.ReadOnly = true;
            this.txtEvaluateOrga.SelectionLength = 0;
            this.txtEvaluateOrga.SelectionStart = 0;
            this.txtEvaluateOrga.Size = new System.Drawing.Size(230, 21);
            this.txtEvaluateOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluateOrga.TabIndex = 8;
            this.txtEvaluateOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluateOrga.ButtonClick += new System.EventHandler(this.txtEvaluateOrga_ButtonClick);
            // 
            // lblUseDocu
            // 
            this.lblUseDocu.AutoSize = true;
            this.lblUseDocu.Location = new System.Drawing.Point(539, 61);
            this.lblUseDocu.Name = "lblUseDocu";
            this.lblUseDocu.Size = new System.Drawing.Size(53, 12);
            this.lblUseDocu.TabIndex = 45;
            this.lblUseDocu.Text = "用地批文";
            // 
            // lblEvaluateOrga
            // 
            this.lblEvaluateOrga.AutoSize = true;
            this.lblEvaluateOrga.Location = new System.Drawing.Point(6, 114);
            this.lblEvaluateOrga.Name = "lblEvaluateOrga";
            this.lblEvaluateOrga.Size = new System.Drawing.Size(53, 12);
            this.lblEvaluateOrga.TabIndex = 36;
            this.lblEvaluateOrga.Text = "评估单位";
            // 
            // txtDesinDocu
            // 
            this.txtDesinDocu.Location = new System.Drawing.Point(332, 57);
            this.txtDesinDocu.Name = "txtDesinDocu";
            this.txtDesinDocu.Size = new System.Drawing.Size(180, 21);
            this.txtDesinDocu.TabIndex = 3;
            this.txtDesinDocu.Text = "（）年浙规用证  号";
            // 
            // lblEvaluatPerson
            // 
            this.lblEvaluatPerson.AutoSize = true;
            this.lblEvaluatPerson.Location = new System.Drawing.Point(489, 115);
            this.lblEvaluatPerson.Name = "lblEvaluatPerson";
            this.lblEvaluatPerson.Size = new System.Drawing.Size(53, 12);
            this.lblEvaluatPerson.TabIndex = 37;
            this.lblEvaluatPerson.Text = "评估人员";
            // 
            // txtPanDocu
            // 
            this.txtPanDocu.Location = new System.Drawing.Point(66, 57);
            this.txtPanDocu.Name = "txtPanDocu";
            this.txtPanDocu.Size = new System.Drawing.Size(180, 21);
            this.txtPanDocu.TabIndex = 2;
            this.txtPanDocu.Text = "【】号";
            // 
            // txtEvaluatPerson
            // 
            this.txtEvaluatPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluatPerson.DropDownGridWidth = 192;
            this.txtEvaluatPerson.Filter = null;
            this.txtEvaluatPerson.FilterHeader = null;
            this.txtEvaluatPerson.Location = new System.Drawing.Point(548, 110);
            this.txtEvaluatPerson.MaxDropDownItems = 8;
            this.txtEvaluatPerson.MaxLength = 32767;
            this.txtEvaluatPerson.MessageBlocked = false;
            this.txtEvaluatPerson.Multiline = false;
            this.txtEvaluatPerson.Name = "txtEvaluatPerson";
            this.txtEvaluatPerson.Numeric = false;
            this.txtEvaluatPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluatPerson.ReadOnly = true;
            this.txtEvaluatPerson.SelectionLength = 0;
            this.txtEvaluatPerson.SelectionStart = 0;
            this.txtEvaluatPerson.Size = new System.Drawing.Size(230, 21);
            this.txtEvaluatPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluatPerson.TabIndex = 10;
            this.txtEvaluatPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluatPerson.ButtonClick += new System.EventHandler(this.txtEvaluatPerson_ButtonClick);
            // 
            // lblPanDocu
            // 
            this.lblPanDocu.AutoSize = true;
            this.lblPanDocu.Location = new System.Drawing.Point(6, 61);
            this.lblPanDocu.Name = "lblPanDocu";
            this.lblPanDocu.Size = new System.Drawing.Size(53, 12);
            this.lblPanDocu.TabIndex = 42;
            this.lblPanDocu.Text = "计划批文";
            // 
            // txtEvaluatPersonMain
            // 
            this.txtEvaluatPersonMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluatPersonMain.DropDownGridWidth = 192;
            this.txtEvaluatPersonMain.Filter = null;
            this.txtEvaluatPersonMain.FilterHeader = null;
            this.txtEvaluatPersonMain.Location = new System.Drawing.Point(382, 109);
            this.txtEvaluatPersonMain.MaxDropDownItems = 8;
            this.txtEvaluatPersonMain.MaxLength = 32767;
            this.txtEvaluatPersonMain.MessageBlocked = false;
            this.txtEvaluatPersonMain.Multiline = false;
            this.txtEvaluatPersonMain.Name = "txtEvaluatPersonMain";
            this.txtEvaluatPersonMain.Numeric = false;
            this.txtEvaluatPersonMain.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluatPersonMain.ReadOnly = true;
            this.txtEvaluatPersonMain.SelectionLength = 0;
            this.txtEvaluatPersonMain.SelectionStart = 0;
            this.txtEvaluatPersonMain.Size = new System.Drawing.Size(84, 21);
            this.txtEvaluatPersonMain.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluatPersonMain.TabIndex = 9;
            this.txtEvaluatPersonMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluatPersonMain.ButtonClick += new System.EventHandler(this.txtEvaluatPersonMain_ButtonClick);
            // 
            // lblDesinDocu
            // 
            this.lblDesinDocu.AutoSize = true;
            this.lblDesinDocu.Location = new System.Drawing.Point(271, 61);
            this.lblDesinDocu.Name = "lblDesinDocu";
            this.lblDesinDocu.Size = new System.Drawing.Size(53, 12);
            this.lblDesinDocu.TabIndex = 41;
            this.lblDesinDocu.Text = "规划批文";
            // 
            // lblEvaluatPersonMain
            // 
            this.lblEvaluatPersonMain.AutoSize = true;
            this.lblEvaluatPersonMain.Location = new System.Drawing.Point(317, 114);
            this.lblEvaluatPersonMain.Name = "lblEvaluatPersonMain";
            this.lblEvaluatPersonMain.Size = new System.Drawing.Size(65, 12);
            this.lblEvaluatPersonMain.TabIndex = 40;
            this.lblEvaluatPersonMain.Text = "评估负责人";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvPersonItem);
            this.tabPage2.Controls.Add(this.toolStrip1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(784, 313);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "拆迁私人住宅";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvPersonItem
            // 
            this.dgvPersonItem.AllowUserToDeleteRows = false;
            this.dgvPersonItem.AllowUserToResizeRows = false;
            this.dgvPersonItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvPersonItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPersonItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sCounty,
            this.sTown,
            this.sVillage,
            this.nDoorNum,
            this.dblArea,
            this.nExpiationType,
            this.sMemo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPersonItem.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPersonItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPersonItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvPersonItem.Location = new System.Drawing.Point(3, 28);
            this.dgvPersonItem.MultiSelect = false;
            this.dgvPersonItem.Name = "dgvPersonItem";
            this.dgvPersonItem.RowHeadersWidth = 45;
            this.dgvPersonItem.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPersonItem.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvPersonItem.RowTemplate.Height = 23;
            this.dgvPersonItem.Size = new System.Drawing.Size(778, 282);
            this.dgvPersonItem.TabIndex = 29;
            this.dgvPersonItem.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPersonItem_RowsAdded);
            this.dgvPersonItem.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPersonItem_CellValidating);
            this.dgvPersonItem.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPersonItem_CellValueChanged);
            this.dgvPersonItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvPersonItem_RowPostPaint);
            this.dgvPersonItem.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvPersonItem_RowsRemoved);
            // 
            // sCounty
            // 
            this.sCounty.HeaderText = "区";
            this.sCounty.Name = "sCounty";
            this.sCounty.Width = 102;
            // 
            // sTown
            // 
            this.sTown.HeaderText = "镇乡街道";
            this.sTown.Name = "sTown";
            this.sTown.Width = 101;
            // 
            // sVillage
            // 
            this.sVillage.HeaderText = "村";
            this.sVillage.Name = "sVillage";
            this.sVillage.Width = 102;
            // 
            // nDoorNum
            // 
            this.nDoorNum.FillWeight = 120F;
            this.nDoorNum.HeaderText = "户数(单位:户)";
            this.nDoorNum.Name = "nDoorNum";
            this.nDoorNum.Width = 122;
            // 
            // dblArea
            // 
            this.dblArea.HeaderText = "建筑面积(M)";
            this.dblArea.Name = "dblArea";
            this.dblArea.Width = 101;
            // 
            // nExpiationType
            // 
            this.nExpiationType.HeaderText = "安置方式";
            this.nExpiationType.Name = "nExpiationType";
            this.nExpiationType.Width = 102;
            // 
            // sMemo
            // 
            this.sMemo.HeaderText = "备注";
            this.sMemo.Name = "sMemo";
            this.sMemo.Width = 101;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbDelete});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(778, 25);
            this.toolStrip1.TabIndex = 28;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = global::Business.Properties.Resources.Add;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "新建";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::Business.Properties.Resources.Delete;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Text = "删除";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgvOrgItem);
            this.tabPage3.Controls.Add(this.toolStrip2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(784, 313);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "拆迁单位房屋";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dgvOrgItem
            // 
            this.dgvOrgItem.AllowUserToDeleteRows = false;
            this.dgvOrgItem.AllowUserToResizeRows = false;
            this.dgvOrgItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrgItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sGroundUsingOrga,
            this.orgasCounty,
            this.orgasTown,
            this.orgasVillage,
            this.nGroundLevel,
            this.dblAllArea,
            this.dblUseArea,
            this.sCertificateNo,
            this.organExpiationType,
            this.orgasMemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrgItem.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrgItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvOrgItem.Location = new System.Drawing.Point(3, 28);
            this.dgvOrgItem.MultiSelect = false;
            this.dgvOrgItem.Name = "dgvOrgItem";
            this.dgvOrgItem.RowHeadersWidth = 45;
            this.dgvOrgItem.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvOrgItem.RowTemplate.Height = 23;
            this.dgvOrgItem.Size = new System.Drawing.Size(778, 282);
            this.dgvOrgItem.TabIndex = 31;
            this.dgvOrgItem.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvOrgItem_RowsAdded);
            this.dgvOrgItem.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvOrgItem_CellValidating);
            this.dgvOrgItem.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrgItem_CellValueChanged);
            this.dgvOrgItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvOrgItem_RowPostPaint);
            this.dgvOrgItem.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvOrgItem_RowsRemoved);
            // 
            // sGroundUsingOrga
            // 
            this.sGroundUsingOrga.HeaderText = "单位名称";
            this.sGroundUsingOrga.Name = "sGroundUsingOrga";
            this.sGroundUsingOrga.Width = 73;
            // 
            // orgasCounty
            // 
            this.orgasCounty.HeaderText = "区县";
            this.orgasCounty.Name = "orgasCounty";
            this.orgasCounty.Width = 73;
            // 
            // orgasTown
            // 
            this.orgasTown.HeaderText = "乡镇";
            this.orgasTown.Name = "orgasTown";
            this.orgasTown.Width = 73;
            // 
            // orgasVillage
            // 
            this.orgasVillage.HeaderText = "村";
            this.orgasVillage.Name = "orgasVillage";
            this.orgasVillage.Width = 73;
            // 
            // nGroundLevel
            // 
            this.nGroundLevel.HeaderText = "土地等级";
            this.nGroundLevel.Name = "nGroundLevel";
            this.nGroundLevel.Width = 73;
            // 
            // dblAllArea
            // 
            this.dblAllArea.HeaderText = "占地面积M";
            this.dblAllArea.Name = "dblAllArea";
            this.dblAllArea.Width = 74;
            // 
            // dblUseArea
            // 
            this.dblUseArea.HeaderText = "建筑面积M";
            this.dblUseArea.Name = "dblUseArea";
            this.dblUseArea.Width = 73;
            // 
            // sCertificateNo
            // 
            this.sCertificateNo.HeaderText = "土地房产证号";
            this.sCertificateNo.Name = "sCertificateNo";
            this.sCertificateNo.Width = 73;
            // 
            // organExpiationType
            // 
            this.organExpiationType.HeaderText = "安置方式";
            this.organExpiationType.Name = "organExpiationType";
            this.organExpiationType.Width = 73;
            // 
            // orgasMemo
            // 
            this.orgasMemo.HeaderText = "备注";
            this.orgasMemo.Name = "orgasMemo";
            this.orgasMemo.Width = 73;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew_Company,
            this.tsbDel});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(778, 25);
            this.toolStrip2.TabIndex = 30;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbNew_Company
            // 
            this.tsbNew_Company.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew_Company.Image = global::Business.Properties.Resources.Add;
            this.tsbNew_Company.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew_Company.Name = "tsbNew_Company";
            this.tsbNew_Company.Size = new System.Drawing.Size(23, 22);
            this.tsbNew_Company.Text = "新建";
            this.tsbNew_Company.Click += new System.EventHandler(this.tsbNew_Company_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDel.Image = global::Business.Properties.Resources.Delete;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(23, 22);
            this.tsbDel.Text = "删除";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel3);
            this.tabPage4.Controls.Add(this.panel2);
            this.tabPage4.Controls.Add(this.toolStrip3);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(784, 313);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "施工单位及管理员";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvConstructOrgas);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 55);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(778, 255);
            this.panel3.TabIndex = 33;
            // 
            // dgvConstructOrgas
            // 
            this.dgvConstructOrgas.AllowUserToAddRows = false;
            this.dgvConstructOrgas.AllowUserToDeleteRows = false;
            this.dgvConstructOrgas.AllowUserToResizeRows = false;
            this.dgvConstructOrgas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConstructOrgas.BackgroundColor = System.Drawing.Color.White;
            this.dgvConstructOrgas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConstructOrgas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConstructOrgas.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConstructOrgas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConstructOrgas.Location = new System.Drawing.Point(0, 0);
            this.dgvConstructOrgas.MultiSelect = false;
            this.dgvConstructOrgas.Name = "dgvConstructOrgas";
            this.dgvConstructOrgas.ReadOnly = true;
            this.dgvConstructOrgas.RowHeadersWidth = 15;
            this.dgvConstructOrgas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConstructOrgas.RowTemplate.Height = 23;
            this.dgvConstructOrgas.Size = new System.Drawing.Size(778, 255);
            this.dgvConstructOrgas.TabIndex = 31;
            this.dgvConstructOrgas.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvConstructOrgas_RowPostPaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 75F;
            this.dataGridViewTextBoxColumn1.HeaderText = "施工单位";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 25F;
            this.dataGridViewTextBoxColumn3.HeaderText = "专职管理员";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.gTBConstructPerson);
            this.panel2.Controls.Add(this.gTBConstructOrga);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(778, 27);
            this.panel2.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(369, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "专职管理员";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "施工单位";
            // 
            // gTBConstructPerson
            // 
            this.gTBConstructPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBConstructPerson.DropDownGridWidth = 192;
            this.gTBConstructPerson.Filter = null;
            this.gTBConstructPerson.FilterHeader = null;
            this.gTBConstructPerson.Location = new System.Drawing.Point(440, 3);
            this.gTBConstructPerson.MaxDropDownItems = 8;
            this.gTBConstructPerson.MaxLength = 32767;
            this.gTBConstructPerson.MessageBlocked = false;
            this.gTBConstructPerson.Multiline = false;
            this.gTBConstructPerson.Name = "gTBConstructPerson";
            this.gTBConstructPerson.Numeric = false;
            this.gTBConstructPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.gTBConstructPerson.ReadOnly = true;
            this.gTBConstructPerson.SelectionLength = 0;
            this.gTBConstructPerson.SelectionStart = 0;
            this.gTBConstructPerson.Size = new System.Drawing.Size(200, 21);
            this.gTBConstructPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBConstructPerson.TabIndex = 1;
            this.gTBConstructPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBConstructPerson.ButtonClick += new System.EventHandler(this.gTBConstructPerson_ButtonClick);
            // 
            // gTBConstructOrga
            // 
            this.gTBConstructOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBConstructOrga.DropDownGridWidth = 192;
            this.gTBConstructOrga.Filter = null;
            this.gTBConstructOrga.FilterHeader = null;
            this.gTBConstructOrga.Location = new System.Drawing.Point(64, 3);
            this.gTBConstructOrga.MaxDropDownItems = 8;
            this.gTBConstructOrga.MaxLength = 32767;
            this.gTBConstructOrga.MessageBlocked = false;
            this.gTBConstructOrga.Multiline = false;
            this.gTBConstructOrga.Name = "gTBConstructOrga";
            this.gTBConstructOrga.Numeric = false;
            this.gTBConstructOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.gTBConstructOrga.ReadOnly = true;
            this.gTBConstructOrga.SelectionLength = 0;
            this.gTBConstructOrga.SelectionStart = 0;
            this.gTBConstructOrga.Size = new System.Drawing.Size(284, 21);
            this.gTBConstructOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBConstructOrga.TabIndex = 0;
            this.gTBConstructOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBConstructOrga.ButtonClick += new System.EventHandler(this.gTBConstructOrga_ButtonClick);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewConstruct,
            this.tsbDelConstruct});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(778, 25);
            this.toolStrip3.TabIndex = 30;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbNewConstruct
            // 
            this.tsbNewConstruct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewConstruct.Image = global::Business.Properties.Resources.Add;
            this.tsbNewConstruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewConstruct.Name = "tsbNewConstruct";
            this.tsbNewConstruct.Size = new System.Drawing.Size(23, 22);
            this.tsbNewConstruct.Text = "新建";
            this.tsbNewConstruct.ToolTipText = "新增施工单位及管理员";
            this.tsbNewConstruct.Click += new System.EventHandler(this.tsbNewConstruct_Click);
            // 
            // tsbDelConstruct
            // 
            this.tsbDelConstruct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelConstruct.Image = global::Business.Properties.Resources.Delete;
            this.tsbDelConstruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelConstruct.Name = "tsbDelConstruct";
            this.tsbDelConstruct.Size = new System.Drawing.Size(23, 22);
            this.tsbDelConstruct.Text = "删除";
            this.tsbDelConstruct.ToolTipText = "删除施工单位及管理员";
            this.tsbDelConstruct.Click += new System.EventHandler(this.tsbDelConstruct_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dgvLicDateList);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(784, 313);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "许可证收件期限列表";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dgvLicDateList
            // 
            this.dgvLicDateList.AllowUserToAddRows = false;
            this.dgvLicDateList.AllowUserToResizeColumns = false;
            this.dgvLicDateList.AllowUserToResizeRows = false;
            this.dgvLicDateList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLicDateList.BackgroundColor = System.Drawing.Color.White;
            this.dgvLicDateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLicDateList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgvLicDateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLicDateList.Location = new System.Drawing.Point(3, 3);
            this.dgvLicDateList.Name = "dgvLicDateList";
            this.dgvLicDateList.ReadOnly = true;
            this.dgvLicDateList.RowHeadersVisible = false;
            this.dgvLicDateList.RowTemplate.Height = 23;
            this.dgvLicDateList.Size = new System.Drawing.Size(778, 307);
            this.dgvLicDateList.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "收件项";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "搬迁起始日期";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "搬迁截止日期";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "拆迁起始日期";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "拆迁截止日期";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(706, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(620, 341);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmOldItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 369);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOldItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "老项目信息补录   ";
            this.Load += new System.EventHandler(this.FrmAddItem_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonItem)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgItem)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructOrgas)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicDateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExpiationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGroundLevel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMoveDate;
        private System.Windows.Forms.Label lblBreakDate;
        private System.Windows.Forms.Label lblAllArea;
        private System.Windows.Forms.TextBox txtProgramName;
        private System.Windows.Forms.Label lblProgName;
        private System.Windows.Forms.Label lblRemoveOrga;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DateTimePicker dtpCQEnd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dtpCQStart;
        private System.Windows.Forms.DateTimePicker dtpBQEnd;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpBQStart;
        private System.Windows.Forms.BindingSource bsExpiationType;
        private System.Windows.Forms.BindingSource bsGroundLevel;
        private System.Windows.Forms.TextBox txtsAreaNouth;
        private System.Windows.Forms.Label lblNorth;
        private System.Windows.Forms.TextBox txtsAreaSouth;
        private System.Windows.Forms.Label lblSouth;
        private System.Windows.Forms.TextBox txtsAreaWest;
        private System.Windows.Forms.Label lblWest;
        private System.Windows.Forms.TextBox txtsAreaEast;
        private System.Windows.Forms.Label lblEast;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtRemoveOrga;
        private System.Windows.Forms.Label lblbaniPerson;
        private System.Windows.Forms.Label lblBaniOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtBaniOrga;
        private System.Windows.Forms.Label lblbaniPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtbaniPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtbaniPerson;
        private System.Windows.Forms.Label lblEvaluatPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluatPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluatPerson;
        private System.Windows.Forms.Label lblEvaluatPerson;
        private System.Windows.Forms.Label lblEvaluateOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluateOrga;
        private System.Windows.Forms.TextBox txtDesinDocu;
        private System.Windows.Forms.TextBox txtPanDocu;
        private System.Windows.Forms.Label lblPanDocu;
        private System.Windows.Forms.Label lblDesinDocu;
        private System.Windows.Forms.TextBox txtUseDocu;
        private System.Windows.Forms.Label lblUseDocu;
        private System.Windows.Forms.Label lblConPerson;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtconOrga;
        private System.Windows.Forms.Label lblConOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtConperson;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtAllArea;
        private System.Windows.Forms.Label lablAreainfo;
        private System.Windows.Forms.TextBox txtTownVillage;
        private System.Windows.Forms.Label lblTownVillage;
        private System.Windows.Forms.Label lblAllArea2;
        private System.Windows.Forms.Label lblUseArea;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtUseArea;
        private System.Windows.Forms.Label lblUseArea2;
        private System.Windows.Forms.Label lblDateInfo;
        private System.Windows.Forms.Label lblCrossYear;
        private System.Windows.Forms.Label lblCrossYear2;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtCrossYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBaniType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblsprog;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtLicY;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtLicNo;
        private System.Windows.Forms.TextBox txtsJBRTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsJinBanRen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtsJBRGoMobile;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dgvPersonItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.DataGridView dgvOrgItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn sGroundUsingOrga;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasCounty;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasTown;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasVillage;
        private System.Windows.Forms.DataGridViewComboBoxColumn nGroundLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblAllArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblUseArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn sCertificateNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn organExpiationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasMemo;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbNew_Company;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dgvConstructOrgas;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBConstructPerson;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBConstructOrga;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbNewConstruct;
        private System.Windows.Forms.ToolStripButton tsbDelConstruct;
        private System.Windows.Forms.DataGridViewTextBoxColumn sCounty;
        private System.Windows.Forms.DataGridViewTextBoxColumn sTown;
        private System.Windows.Forms.DataGridViewTextBoxColumn sVillage;
        private System.Windows.Forms.DataGridViewTextBoxColumn nDoorNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblArea;
        private System.Windows.Forms.DataGridViewComboBoxColumn nExpiationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn sMemo;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.DataGridView dgvLicDateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    }
}
