namespace Business.Licenece.JieShou
{
    partial class FrmJieShou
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
            this.gbFile = new System.Windows.Forms.GroupBox();
            this.cmbLicType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gtBSelect = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbFileInfo = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.btnFileDel = new System.Windows.Forms.Button();
            this.btnFileAdd = new System.Windows.Forms.Button();
            this.bntfilelist = new System.Windows.Forms.Button();
            this.gbFile.SuspendLayout();
            this.gbFileInfo.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFile
            // 
            this.gbFile.Controls.Add(this.cmbLicType);
            this.gbFile.Controls.Add(this.label2);
            this.gbFile.Controls.Add(this.gtBSelect);
            this.gbFile.Controls.Add(this.label1);
            this.gbFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFile.Location = new System.Drawing.Point(0, 0);
            this.gbFile.Name = "gbFile";
            this.gbFile.Size = new System.Drawing.Size(463, 76);
            this.gbFile.TabIndex = 0;
            this.gbFile.TabStop = false;
            this.gbFile.Text = "收件";
            // 
            // cmbLicType
            // 
            this.cmbLicType.BackColor = System.Drawing.Color.White;
            this.cmbLicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLicType.ForeColor = System.Drawing.Color.Black;
            this.cmbLicType.FormattingEnabled = true;
            this.cmbLicType.Location = new System.Drawing.Point(77, 47);
            this.cmbLicType.Name = "cmbLicType";
            this.cmbLicType.Size = new System.Drawing.Size(121, 20);
            this.cmbLicType.TabIndex = 1;
            this.cmbLicType.SelectedIndexChanged += new System.EventHandler(this.cmbLicType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "业务类别";
            // 
            // gtBSelect
            // 
            this.gtBSelect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtBSelect.DropDownGridWidth = 192;
            this.gtBSelect.Filter = null;
            this.gtBSelect.FilterHeader = null;
            this.gtBSelect.ForeColor = System.Drawing.Color.Black;
            this.gtBSelect.Location = new System.Drawing.Point(77, 17);
            this.gtBSelect.MaxDropDownItems = 8;
            this.gtBSelect.MaxLength = 32767;
            this.gtBSelect.MessageBlocked = false;
            this.gtBSelect.Multiline = false;
            this.gtBSelect.Name = "gtBSelect";
            this.gtBSelect.Numeric = false;
            this.gtBSelect.NumericType = default(GarveVik.WinFormCtl.Windows.Forms.NumericType);
            this.gtBSelect.ReadOnly = true;
            this.gtBSelect.SelectionLength = 0;
            this.gtBSelect.SelectionStart = 0;
            this.gtBSelect.Size = new System.Drawing.Size(349, 21);
            this.gtBSelect.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gtBSelect.TabIndex = 1;
            this.gtBSelect.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtBSelect.ButtonClick += new System.EventHandler(this.gtBSelect_ButtonClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "项目名称";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(295, 471);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(376, 471);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbFileInfo
            // 
            this.gbFileInfo.Controls.Add(this.tabControl1);
            this.gbFileInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFileInfo.Location = new System.Drawing.Point(0, 76);
            this.gbFileInfo.Name = "gbFileInfo";
            this.gbFileInfo.Size = new System.Drawing.Size(463, 389);
            this.gbFileInfo.TabIndex = 4;
            this.gbFileInfo.TabStop = false;
            this.gbFileInfo.Text = "文件信息";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(457, 369);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(449, 344);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "纸质文件";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(3, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(443, 338);
            this.pnlMain.TabIndex = 11;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listFiles);
            this.tabPage2.Controls.Add(this.btnFileDel);
            this.tabPage2.Controls.Add(this.btnFileAdd);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(449, 344);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "电子文件";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listFiles
            // 
            this.listFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.listFiles.FormattingEnabled = true;
            this.listFiles.ItemHeight = 12;
            this.listFiles.Location = new System.Drawing.Point(3, 3);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(443, 304);
            this.listFiles.TabIndex = 9;
            // 
            // btnFileDel
            // 
            this.btnFileDel.Location = new System.Drawing.Point(89, 315);
            this.btnFileDel.Name = "btnFileDel";
            this.btnFileDel.Size = new System.Drawing.Size(75, 23);
            this.btnFileDel.TabIndex = 8;
            this.btnFileDel.Text = "删除";
            this.btnFileDel.UseVisualStyleBackColor = true;
            this.btnFileDel.Click += new System.EventHandler(this.btnFileDel_Click);
            // 
            // btnFileAdd
            // 
            this.btnFileAdd.Location = new System.Drawing.Point(6, 315);
            this.btnFileAdd.Name = "btnFileAdd";
            this.btnFileAdd.Size = new System.Drawing.Size(75, 23);
            this.btnFileAdd.TabIndex = 7;
            this.btnFileAdd.Text = "添加";
            this.btnFileAdd.UseVisualStyleBackColor = true;
            this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
            // 
            // bntfilelist
            // 
            this.bntfilelist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntfilelist.Location = new System.Drawing.Point(12, 468);
            this.bntfilelist.Name = "bntfilelist";
            this.bntfilelist.Size = new System.Drawing.Size(80, 25);
            this.bntfilelist.TabIndex = 7;
            this.bntfilelist.Text = "收件清单(&F)";
            this.bntfilelist.UseVisualStyleBackColor = true;
            this.bntfilelist.Visible = false;
            this.bntfilelist.Click += new System.EventHandler(this.bntfilelist_Click);
            // 
            // FrmJieShou
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 498);
            this.Controls.Add(this.bntfilelist);
            this.Controls.Add(this.gbFileInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJieShou";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收件";
            this.Load += new System.EventHandler(this.FrmJieShou_Load);
            this.gbFile.ResumeLayout(false);
            this.gbFile.PerformLayout();
            this.gbFileInfo.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFile;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtBSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbFileInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.Button btnFileDel;
        private System.Windows.Forms.Button btnFileAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbLicType;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button bntfilelist;
    }
}
