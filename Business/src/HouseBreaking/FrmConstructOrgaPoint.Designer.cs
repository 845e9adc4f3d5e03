namespace Business.HouseBreaking
{
    partial class FrmConstructOrgaPoint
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dTPEndCheckDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dTPBeginCheckDate = new System.Windows.Forms.DateTimePicker();
            this.lblConstructOrga = new System.Windows.Forms.Label();
            this.txtConstructOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.btnpreview = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(326, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 35;
            this.btnOk.Text = "导出档案";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dTPEndCheckDate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dTPBeginCheckDate);
            this.groupBox1.Controls.Add(this.lblConstructOrga);
            this.groupBox1.Controls.Add(this.txtConstructOrga);
            this.groupBox1.Location = new System.Drawing.Point(8, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 67);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // dTPEndCheckDate
            // 
            this.dTPEndCheckDate.CustomFormat = "";
            this.dTPEndCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTPEndCheckDate.Location = new System.Drawing.Point(188, 38);
            this.dTPEndCheckDate.Name = "dTPEndCheckDate";
            this.dTPEndCheckDate.Size = new System.Drawing.Size(87, 21);
            this.dTPEndCheckDate.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(167, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 39;
            this.label3.Text = "至";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 38;
            this.label1.Text = "日  期";
            // 
            // dTPBeginCheckDate
            // 
            this.dTPBeginCheckDate.CustomFormat = "";
            this.dTPBeginCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTPBeginCheckDate.Location = new System.Drawing.Point(77, 37);
            this.dTPBeginCheckDate.Name = "dTPBeginCheckDate";
            this.dTPBeginCheckDate.Size = new System.Drawing.Size(87, 21);
            this.dTPBeginCheckDate.TabIndex = 37;
            // 
            // lblConstructOrga
            // 
            this.lblConstructOrga.AutoSize = true;
            this.lblConstructOrga.Location = new System.Drawing.Point(18, 17);
            this.lblConstructOrga.Name = "lblConstructOrga";
            this.lblConstructOrga.Size = new System.Drawing.Size(53, 12);
            this.lblConstructOrga.TabIndex = 36;
            this.lblConstructOrga.Text = "施工单位";
            // 
            // txtConstructOrga
            // 
            this.txtConstructOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConstructOrga.DropDownGridWidth = 192;
            this.txtConstructOrga.Filter = null;
            this.txtConstructOrga.FilterHeader = null;
            this.txtConstructOrga.Location = new System.Drawing.Point(77, 12);
            this.txtConstructOrga.MaxDropDownItems = 8;
            this.txtConstructOrga.MaxLength = 32767;
            this.txtConstructOrga.MessageBlocked = false;
            this.txtConstructOrga.Multiline = false;
            this.txtConstructOrga.Name = "txtConstructOrga";
            this.txtConstructOrga.Numeric = false;
            this.txtConstructOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtConstructOrga.ReadOnly = true;
            this.txtConstructOrga.SelectionLength = 0;
            this.txtConstructOrga.SelectionStart = 0;
            this.txtConstructOrga.Size = new System.Drawing.Size(307, 21);
            this.txtConstructOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.DropDownList;
            this.txtConstructOrga.TabIndex = 35;
            this.txtConstructOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtConstructOrga.ButtonClick += new System.EventHandler(this.txtConstructOrga_Click);
            // 
            // btnpreview
            // 
            this.btnpreview.Location = new System.Drawing.Point(245, 76);
            this.btnpreview.Name = "btnpreview";
            this.btnpreview.Size = new System.Drawing.Size(75, 23);
            this.btnpreview.TabIndex = 37;
            this.btnpreview.Text = "预览档案";
            this.btnpreview.UseVisualStyleBackColor = true;
            this.btnpreview.Click += new System.EventHandler(this.btnpreview_Click);
            // 
            // FrmConstructOrgaPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 103);
            this.Controls.Add(this.btnpreview);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConstructOrgaPoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拆房施工单位诚信档案";
            this.Load += new System.EventHandler(this.FrmConstructOrgaPoint_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dTPBeginCheckDate;
        private System.Windows.Forms.Label lblConstructOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtConstructOrga;
        private System.Windows.Forms.Button btnpreview;
        private System.Windows.Forms.DateTimePicker dTPEndCheckDate;
        private System.Windows.Forms.Label label3;
    }
}
