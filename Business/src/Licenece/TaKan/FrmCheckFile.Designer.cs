namespace Business.Licenece.TaKan
{
    partial class FrmCheckFile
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
            this.gpboxTitle = new System.Windows.Forms.GroupBox();
            this.lblProg = new System.Windows.Forms.Label();
            this.lblLicType = new System.Windows.Forms.Label();
            this.txtProgName = new System.Windows.Forms.TextBox();
            this.txtLicType = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnCheck = new System.Windows.Forms.Button();
            this.gpboxUpload = new System.Windows.Forms.GroupBox();
            this.bntpiclist = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.bntdel = new System.Windows.Forms.Button();
            this.listPics = new System.Windows.Forms.ListBox();
            this.bntAdd = new System.Windows.Forms.Button();
            this.btnC = new System.Windows.Forms.Button();
            this.gpboxTitle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpboxUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpboxTitle
            // 
            this.gpboxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxTitle.Controls.Add(this.lblProg);
            this.gpboxTitle.Controls.Add(this.lblLicType);
            this.gpboxTitle.Controls.Add(this.txtProgName);
            this.gpboxTitle.Controls.Add(this.txtLicType);
            this.gpboxTitle.Enabled = false;
            this.gpboxTitle.Location = new System.Drawing.Point(3, 1);
            this.gpboxTitle.Name = "gpboxTitle";
            this.gpboxTitle.Size = new System.Drawing.Size(586, 33);
            this.gpboxTitle.TabIndex = 5;
            this.gpboxTitle.TabStop = false;
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(220, 13);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 4;
            this.lblProg.Text = "项目名称";
            // 
            // lblLicType
            // 
            this.lblLicType.AutoSize = true;
            this.lblLicType.Location = new System.Drawing.Point(9, 13);
            this.lblLicType.Name = "lblLicType";
            this.lblLicType.Size = new System.Drawing.Size(53, 12);
            this.lblLicType.TabIndex = 3;
            this.lblLicType.Text = "许可类别";
            // 
            // txtProgName
            // 
            this.txtProgName.Location = new System.Drawing.Point(278, 9);
            this.txtProgName.Name = "txtProgName";
            this.txtProgName.Size = new System.Drawing.Size(298, 21);
            this.txtProgName.TabIndex = 1;
            // 
            // txtLicType
            // 
            this.txtLicType.Location = new System.Drawing.Point(71, 9);
            this.txtLicType.Name = "txtLicType";
            this.txtLicType.Size = new System.Drawing.Size(138, 21);
            this.txtLicType.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listFiles);
            this.groupBox1.Controls.Add(this.btnCheck);
            this.groupBox1.Location = new System.Drawing.Point(3, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(586, 148);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "许可证收件内容";
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listFiles.LabelWrap = false;
            this.listFiles.Location = new System.Drawing.Point(6, 15);
            this.listFiles.MultiSelect = false;
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(574, 105);
            this.listFiles.TabIndex = 2;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            this.listFiles.View = System.Windows.Forms.View.Details;
            this.listFiles.DoubleClick += new System.EventHandler(this.listFiles_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "文档名";
            this.columnHeader1.Width = 388;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "文档类型";
            this.columnHeader2.Width = 133;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(531, 121);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(49, 23);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "更新";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // gpboxUpload
            // 
            this.gpboxUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxUpload.Controls.Add(this.bntpiclist);
            this.gpboxUpload.Controls.Add(this.btnUpload);
            this.gpboxUpload.Controls.Add(this.bntdel);
            this.gpboxUpload.Controls.Add(this.listPics);
            this.gpboxUpload.Controls.Add(this.bntAdd);
            this.gpboxUpload.Location = new System.Drawing.Point(3, 191);
            this.gpboxUpload.Name = "gpboxUpload";
            this.gpboxUpload.Size = new System.Drawing.Size(587, 163);
            this.gpboxUpload.TabIndex = 8;
            this.gpboxUpload.TabStop = false;
            this.gpboxUpload.Text = "上传踏勘图片";
            // 
            // bntpiclist
            // 
            this.bntpiclist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntpiclist.Location = new System.Drawing.Point(146, 132);
            this.bntpiclist.Name = "bntpiclist";
            this.bntpiclist.Size = new System.Drawing.Size(80, 25);
            this.bntpiclist.TabIndex = 19;
            this.bntpiclist.Text = "图片清单(&P)";
            this.bntpiclist.UseVisualStyleBackColor = true;
            this.bntpiclist.Click += new System.EventHandler(this.bntpiclist_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.Location = new System.Drawing.Point(517, 132);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(56, 25);
            this.btnUpload.TabIndex = 18;
            this.btnUpload.Text = "上传(&U)";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // bntdel
            // 
            this.bntdel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntdel.Location = new System.Drawing.Point(71, 132);
            this.bntdel.Name = "bntdel";
            this.bntdel.Size = new System.Drawing.Size(56, 25);
            this.bntdel.TabIndex = 17;
            this.bntdel.Text = "删除(&D)";
            this.bntdel.UseVisualStyleBackColor = true;
            this.bntdel.Click += new System.EventHandler(this.bntdel_Click);
            // 
            // listPics
            // 
            this.listPics.Dock = System.Windows.Forms.DockStyle.Top;
            this.listPics.FormattingEnabled = true;
            this.listPics.ItemHeight = 12;
            this.listPics.Location = new System.Drawing.Point(3, 17);
            this.listPics.Name = "listPics";
            this.listPics.Size = new System.Drawing.Size(581, 112);
            this.listPics.TabIndex = 11;
            // 
            // bntAdd
            // 
            this.bntAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntAdd.Location = new System.Drawing.Point(6, 132);
            this.bntAdd.Name = "bntAdd";
            this.bntAdd.Size = new System.Drawing.Size(56, 25);
            this.bntAdd.TabIndex = 15;
            this.bntAdd.Text = "添加(&T)";
            this.bntAdd.UseVisualStyleBackColor = true;
            this.bntAdd.Click += new System.EventHandler(this.bntAdd_Click);
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(528, 357);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 10;
            this.btnC.Text = "关闭(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // FrmCheckFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 386);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.gpboxUpload);
            this.Controls.Add(this.gpboxTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "许可证踏勘";
            this.Load += new System.EventHandler(this.FrmCheckFile_Load);
            this.gpboxTitle.ResumeLayout(false);
            this.gpboxTitle.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gpboxUpload.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpboxTitle;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.Label lblLicType;
        private System.Windows.Forms.TextBox txtProgName;
        private System.Windows.Forms.TextBox txtLicType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.GroupBox gpboxUpload;
        private System.Windows.Forms.Button bntAdd;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.ListBox listPics;
        private System.Windows.Forms.Button bntdel;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button bntpiclist;
    }
}
