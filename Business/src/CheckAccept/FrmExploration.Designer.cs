namespace Business.CheckAccept
{
    partial class FrmExploration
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
            this.gpboxDetail = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNCZZ = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtNCFZZ = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblNCFZZ = new System.Windows.Forms.Label();
            this.lblNCZZ = new System.Windows.Forms.Label();
            this.txtNorth = new System.Windows.Forms.TextBox();
            this.lblNorth = new System.Windows.Forms.Label();
            this.txtSouth = new System.Windows.Forms.TextBox();
            this.lblSouth = new System.Windows.Forms.Label();
            this.txtWest = new System.Windows.Forms.TextBox();
            this.lblWest = new System.Windows.Forms.Label();
            this.txtEast = new System.Windows.Forms.TextBox();
            this.lblEast = new System.Windows.Forms.Label();
            this.txtVillage = new System.Windows.Forms.TextBox();
            this.lblVillage = new System.Windows.Forms.Label();
            this.txtTown = new System.Windows.Forms.TextBox();
            this.lblTown = new System.Windows.Forms.Label();
            this.txtCounty = new System.Windows.Forms.TextBox();
            this.lblCounty = new System.Windows.Forms.Label();
            this.gpboxTitle = new System.Windows.Forms.GroupBox();
            this.lblProg = new System.Windows.Forms.Label();
            this.lblAcceptType = new System.Windows.Forms.Label();
            this.txtProgName = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.cbAcceptType = new System.Windows.Forms.ComboBox();
            this.gpboxUpload = new System.Windows.Forms.GroupBox();
            this.bntpiclist = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.bntdel = new System.Windows.Forms.Button();
            this.listPics = new System.Windows.Forms.ListBox();
            this.bntAdd = new System.Windows.Forms.Button();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnCheck = new System.Windows.Forms.Button();
            this.gpboxDetail.SuspendLayout();
            this.gpboxTitle.SuspendLayout();
            this.gpboxUpload.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpboxDetail
            // 
            this.gpboxDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxDetail.Controls.Add(this.label1);
            this.gpboxDetail.Controls.Add(this.txtNCZZ);
            this.gpboxDetail.Controls.Add(this.txtNCFZZ);
            this.gpboxDetail.Controls.Add(this.lblNCFZZ);
            this.gpboxDetail.Controls.Add(this.lblNCZZ);
            this.gpboxDetail.Controls.Add(this.txtNorth);
            this.gpboxDetail.Controls.Add(this.lblNorth);
            this.gpboxDetail.Controls.Add(this.txtSouth);
            this.gpboxDetail.Controls.Add(this.lblSouth);
            this.gpboxDetail.Controls.Add(this.txtWest);
            this.gpboxDetail.Controls.Add(this.lblWest);
            this.gpboxDetail.Controls.Add(this.txtEast);
            this.gpboxDetail.Controls.Add(this.lblEast);
            this.gpboxDetail.Controls.Add(this.txtVillage);
            this.gpboxDetail.Controls.Add(this.lblVillage);
            this.gpboxDetail.Controls.Add(this.txtTown);
            this.gpboxDetail.Controls.Add(this.lblTown);
            this.gpboxDetail.Controls.Add(this.txtCounty);
            this.gpboxDetail.Controls.Add(this.lblCounty);
            this.gpboxDetail.Location = new System.Drawing.Point(3, 33);
            this.gpboxDetail.Name = "gpboxDetail";
            this.gpboxDetail.Size = new System.Drawing.Size(586, 121);
            this.gpboxDetail.TabIndex = 6;
            this.gpboxDetail.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "(单位:平方米)";
            // 
            // txtNCZZ
            // 
            this.txtNCZZ.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNCZZ.Location = new System.Drawing.Point(116, 96);
            this.txtNCZZ.Name = "txtNCZZ";
            this.txtNCZZ.Numeric = true;
            this.txtNCZZ.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.numeric;
            this.txtNCZZ.Size = new System.Drawing.Size(148, 21);
            this.txtNCZZ.TabIndex = 9;
            // 
            // txtNCFZZ
            // 
            this.txtNCFZZ.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNCFZZ.Location = new System.Drawing.Point(399, 96);
            this.txtNCFZZ.Name = "txtNCFZZ";
            this.txtNCFZZ.Numeric = true;
            this.txtNCFZZ.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.numeric;
            this.txtNCFZZ.Size = new System.Drawing.Size(174, 21);
            this.txtNCFZZ.TabIndex = 10;
            // 
            // lblNCFZZ
            // 
            this.lblNCFZZ.AutoSize = true;
            this.lblNCFZZ.Location = new System.Drawing.Point(273, 101);
            this.lblNCFZZ.Name = "lblNCFZZ";
            this.lblNCFZZ.Size = new System.Drawing.Size(113, 12);
            this.lblNCFZZ.TabIndex = 16;
            this.lblNCFZZ.Text = "农村非住宅拆迁面积";
            // 
            // lblNCZZ
            // 
            this.lblNCZZ.AutoSize = true;
            this.lblNCZZ.Location = new System.Drawing.Point(10, 99);
            this.lblNCZZ.Name = "lblNCZZ";
            this.lblNCZZ.Size = new System.Drawing.Size(101, 12);
            this.lblNCZZ.TabIndex = 14;
            this.lblNCZZ.Text = "农村住宅拆迁面积";
            // 
            // txtNorth
            // 
            this.txtNorth.Location = new System.Drawing.Point(349, 58);
            this.txtNorth.Name = "txtNorth";
            this.txtNorth.Size = new System.Drawing.Size(183, 21);
            this.txtNorth.TabIndex = 8;
            // 
            // lblNorth
            // 
            this.lblNorth.AutoSize = true;
            this.lblNorth.Location = new System.Drawing.Point(278, 63);
            this.lblNorth.Name = "lblNorth";
            this.lblNorth.Size = new System.Drawing.Size(65, 12);
            this.lblNorth.TabIndex = 12;
            this.lblNorth.Text = "实拆范围北\r\n";
            // 
            // txtSouth
            // 
            this.txtSouth.Location = new System.Drawing.Point(349, 35);
            this.txtSouth.Name = "txtSouth";
            this.txtSouth.Size = new System.Drawing.Size(183, 21);
            this.txtSouth.TabIndex = 6;
            // 
            // lblSouth
            // 
            this.lblSouth.AutoSize = true;
            this.lblSouth.Location = new System.Drawing.Point(278, 39);
            this.lblSouth.Name = "lblSouth";
            this.lblSouth.Size = new System.Drawing.Size(65, 12);
            this.lblSouth.TabIndex = 10;
            this.lblSouth.Text = "实拆范围南";
            // 
            // txtWest
            // 
            this.txtWest.Location = new System.Drawing.Point(86, 60);
            this.txtWest.Name = "txtWest";
            this.txtWest.Size = new System.Drawing.Size(183, 21);
            this.txtWest.TabIndex = 7;
            // 
            // lblWest
            // 
            this.lblWest.AutoSize = true;
            this.lblWest.Location = new System.Drawing.Point(15, 63);
            this.lblWest.Name = "lblWest";
            this.lblWest.Size = new System.Drawing.Size(65, 12);
            this.lblWest.TabIndex = 8;
            this.lblWest.Text = "实拆范围西";
            // 
            // txtEast
            // 
            this.txtEast.Location = new System.Drawing.Point(86, 36);
            this.txtEast.Name = "txtEast";
            this.txtEast.Size = new System.Drawing.Size(183, 21);
            this.txtEast.TabIndex = 5;
            // 
            // lblEast
            // 
            this.lblEast.AutoSize = true;
            this.lblEast.Location = new System.Drawing.Point(15, 39);
            this.lblEast.Name = "lblEast";
            this.lblEast.Size = new System.Drawing.Size(65, 12);
            this.lblEast.TabIndex = 6;
            this.lblEast.Text = "实拆范围东";
            // 
            // txtVillage
            // 
            this.txtVillage.Location = new System.Drawing.Point(426, 11);
            this.txtVillage.Name = "txtVillage";
            this.txtVillage.Size = new System.Drawing.Size(147, 21);
            this.txtVillage.TabIndex = 4;
            // 
            // lblVillage
            // 
            this.lblVillage.AutoSize = true;
            this.lblVillage.Location = new System.Drawing.Point(392, 15);
            this.lblVillage.Name = "lblVillage";
            this.lblVillage.Size = new System.Drawing.Size(29, 12);
            this.lblVillage.TabIndex = 4;
            this.lblVillage.Text = "村委";
            // 
            // txtTown
            // 
            this.txtTown.Location = new System.Drawing.Point(232, 12);
            this.txtTown.Name = "txtTown";
            this.txtTown.Size = new System.Drawing.Size(147, 21);
            this.txtTown.TabIndex = 3;
            // 
            // lblTown
            // 
            this.lblTown.AutoSize = true;
            this.lblTown.Location = new System.Drawing.Point(197, 15);
            this.lblTown.Name = "lblTown";
            this.lblTown.Size = new System.Drawing.Size(29, 12);
            this.lblTown.TabIndex = 2;
            this.lblTown.Text = "乡镇";
            // 
            // txtCounty
            // 
            this.txtCounty.Location = new System.Drawing.Point(62, 12);
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(128, 21);
            this.txtCounty.TabIndex = 2;
            // 
            // lblCounty
            // 
            this.lblCounty.AutoSize = true;
            this.lblCounty.Location = new System.Drawing.Point(15, 15);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(29, 12);
            this.lblCounty.TabIndex = 0;
            this.lblCounty.Text = "区县";
            // 
            // gpboxTitle
            // 
            this.gpboxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxTitle.Controls.Add(this.lblProg);
            this.gpboxTitle.Controls.Add(this.lblAcceptType);
            this.gpboxTitle.Controls.Add(this.txtProgName);
            this.gpboxTitle.Controls.Add(this.cbAcceptType);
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
            // lblAcceptType
            // 
            this.lblAcceptType.AutoSize = true;
            this.lblAcceptType.Location = new System.Drawing.Point(9, 12);
            this.lblAcceptType.Name = "lblAcceptType";
            this.lblAcceptType.Size = new System.Drawing.Size(53, 12);
            this.lblAcceptType.TabIndex = 3;
            this.lblAcceptType.Text = "验收类别";
            // 
            // txtProgName
            // 
            this.txtProgName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtProgName.DropDownGridWidth = 192;
            this.txtProgName.Filter = null;
            this.txtProgName.FilterHeader = null;
            this.txtProgName.Location = new System.Drawing.Point(278, 9);
            this.txtProgName.MaxDropDownItems = 8;
            this.txtProgName.MaxLength = 32767;
            this.txtProgName.MessageBlocked = false;
            this.txtProgName.Multiline = false;
            this.txtProgName.Name = "txtProgName";
            this.txtProgName.Numeric = false;
            this.txtProgName.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.numeric;
            this.txtProgName.ReadOnly = false;
            this.txtProgName.SelectionLength = 0;
            this.txtProgName.SelectionStart = 0;
            this.txtProgName.Size = new System.Drawing.Size(298, 20);
            this.txtProgName.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.filter;
            this.txtProgName.TabIndex = 1;
            this.txtProgName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // cbAcceptType
            // 
            this.cbAcceptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcceptType.FormattingEnabled = true;
            this.cbAcceptType.Location = new System.Drawing.Point(71, 9);
            this.cbAcceptType.Name = "cbAcceptType";
            this.cbAcceptType.Size = new System.Drawing.Size(138, 20);
            this.cbAcceptType.TabIndex = 0;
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
            this.gpboxUpload.Location = new System.Drawing.Point(3, 311);
            this.gpboxUpload.Name = "gpboxUpload";
            this.gpboxUpload.Size = new System.Drawing.Size(587, 163);
            this.gpboxUpload.TabIndex = 8;
            this.gpboxUpload.TabStop = false;
            this.gpboxUpload.Text = "上传图片";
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
            this.btnC.Location = new System.Drawing.Point(528, 477);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 10;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(461, 477);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 9;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listFiles);
            this.groupBox1.Controls.Add(this.btnCheck);
            this.groupBox1.Location = new System.Drawing.Point(3, 157);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(586, 148);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "验收收件内容";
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
            // FrmExploration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 506);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.gpboxUpload);
            this.Controls.Add(this.gpboxDetail);
            this.Controls.Add(this.gpboxTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExploration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验收踏勘";
            this.Load += new System.EventHandler(this.FrmExploration_Load);
            this.gpboxDetail.ResumeLayout(false);
            this.gpboxDetail.PerformLayout();
            this.gpboxTitle.ResumeLayout(false);
            this.gpboxTitle.PerformLayout();
            this.gpboxUpload.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpboxDetail;
        private System.Windows.Forms.Label label1;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtNCZZ;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtNCFZZ;
        private System.Windows.Forms.Label lblNCFZZ;
        private System.Windows.Forms.Label lblNCZZ;
        private System.Windows.Forms.TextBox txtNorth;
        private System.Windows.Forms.Label lblNorth;
        private System.Windows.Forms.TextBox txtSouth;
        private System.Windows.Forms.Label lblSouth;
        private System.Windows.Forms.TextBox txtWest;
        private System.Windows.Forms.Label lblWest;
        private System.Windows.Forms.TextBox txtEast;
        private System.Windows.Forms.Label lblEast;
        private System.Windows.Forms.TextBox txtVillage;
        private System.Windows.Forms.Label lblVillage;
        private System.Windows.Forms.TextBox txtTown;
        private System.Windows.Forms.Label lblTown;
        private System.Windows.Forms.TextBox txtCounty;
        private System.Windows.Forms.Label lblCounty;
        private System.Windows.Forms.GroupBox gpboxTitle;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.Label lblAcceptType;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtProgName;
        private System.Windows.Forms.ComboBox cbAcceptType;
        private System.Windows.Forms.GroupBox gpboxUpload;
        private System.Windows.Forms.Button bntAdd;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.ListBox listPics;
        private System.Windows.Forms.Button bntdel;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button bntpiclist;
        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        private Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow;
        
    }
}
