namespace Business.Licenece
{
    partial class FrmLicenecePrintList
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

        private void InitializeComponent()
        {
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnW17Export = new System.Windows.Forms.Button();
            this.btnW15Export = new System.Windows.Forms.Button();
            this.btnW16_AgreeExport = new System.Windows.Forms.Button();
            this.btnW16_DisAgreeExport = new System.Windows.Forms.Button();
            this.btnW05Export = new System.Windows.Forms.Button();
            this.btnW01Export = new System.Windows.Forms.Button();
            this.btnW02Export = new System.Windows.Forms.Button();
            this.btnW04Export = new System.Windows.Forms.Button();
            this.btnW06Export = new System.Windows.Forms.Button();
            this.btnW07Export = new System.Windows.Forms.Button();
            this.btnW08Export = new System.Windows.Forms.Button();
            this.btnW09Export = new System.Windows.Forms.Button();
            this.btnW10Export = new System.Windows.Forms.Button();
            this.btnW11Export = new System.Windows.Forms.Button();
            this.btnW12Export = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnW17Print = new System.Windows.Forms.Button();
            this.btnW16_AgreePrint = new System.Windows.Forms.Button();
            this.btnW16_DisAgreePrint = new System.Windows.Forms.Button();
            this.btnW15Print = new System.Windows.Forms.Button();
            this.btnW05Print = new System.Windows.Forms.Button();
            this.btnW01Print = new System.Windows.Forms.Button();
            this.btnW02Print = new System.Windows.Forms.Button();
            this.btnW04Print = new System.Windows.Forms.Button();
            this.btnW06Print = new System.Windows.Forms.Button();
            this.btnW07Print = new System.Windows.Forms.Button();
            this.btnW08Print = new System.Windows.Forms.Button();
            this.btnW09Print = new System.Windows.Forms.Button();
            this.btnW10Print = new System.Windows.Forms.Button();
            this.btnW11Print = new System.Windows.Forms.Button();
            this.btnW12Print = new System.Windows.Forms.Button();
            this.btnW03Print = new System.Windows.Forms.Button();
            this.btnW03Export = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPrev.Location = new System.Drawing.Point(181, 510);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 19;
            this.btnPrev.Text = "上一步";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(259, 510);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "完  成";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnW03Export);
            this.groupBox2.Controls.Add(this.btnW17Export);
            this.groupBox2.Controls.Add(this.btnW15Export);
            this.groupBox2.Controls.Add(this.btnW16_AgreeExport);
            this.groupBox2.Controls.Add(this.btnW16_DisAgreeExport);
            this.groupBox2.Controls.Add(this.btnW05Export);
            this.groupBox2.Controls.Add(this.btnW01Export);
            this.groupBox2.Controls.Add(this.btnW02Export);
            this.groupBox2.Controls.Add(this.btnW04Export);
            this.groupBox2.Controls.Add(this.btnW06Export);
            this.groupBox2.Controls.Add(this.btnW07Export);
            this.groupBox2.Controls.Add(this.btnW08Export);
            this.groupBox2.Controls.Add(this.btnW09Export);
            this.groupBox2.Controls.Add(this.btnW10Export);
            this.groupBox2.Controls.Add(this.btnW11Export);
            this.groupBox2.Controls.Add(this.btnW12Export);
            this.groupBox2.Location = new System.Drawing.Point(259, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(254, 503);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "导出";
            // 
            // btnW17Export
            // 
            this.btnW17Export.Location = new System.Drawing.Point(11, 461);
            this.btnW17Export.Name = "btnW17Export";
            this.btnW17Export.Size = new System.Drawing.Size(233, 23);
            this.btnW17Export.TabIndex = 24;
            this.btnW17Export.Tag = "W17|1";
            this.btnW17Export.Text = "许可证延期公告_延期";
            this.btnW17Export.UseVisualStyleBackColor = true;
            this.btnW17Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW15Export
            // 
            this.btnW15Export.Location = new System.Drawing.Point(11, 374);
            this.btnW15Export.Name = "btnW15Export";
            this.btnW15Export.Size = new System.Drawing.Size(233, 23);
            this.btnW15Export.TabIndex = 21;
            this.btnW15Export.Tag = "W15|1";
            this.btnW15Export.Text = "拆迁许可证延期审批_延期";
            this.btnW15Export.UseVisualStyleBackColor = true;
            this.btnW15Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW16_AgreeExport
            // 
            this.btnW16_AgreeExport.Location = new System.Drawing.Point(11, 403);
            this.btnW16_AgreeExport.Name = "btnW16_AgreeExport";
            this.btnW16_AgreeExport.Size = new System.Drawing.Size(233, 23);
            this.btnW16_AgreeExport.TabIndex = 22;
            this.btnW16_AgreeExport.Tag = "W16_Agree|1";
            this.btnW16_AgreeExport.Text = "许可证延期答复_同意_延期";
            this.btnW16_AgreeExport.UseVisualStyleBackColor = true;
            this.btnW16_AgreeExport.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW16_DisAgreeExport
            // 
            this.btnW16_DisAgreeExport.Location = new System.Drawing.Point(11, 432);
            this.btnW16_DisAgreeExport.Name = "btnW16_DisAgreeExport";
            this.btnW16_DisAgreeExport.Size = new System.Drawing.Size(233, 23);
            this.btnW16_DisAgreeExport.TabIndex = 23;
            this.btnW16_DisAgreeExport.Tag = "W16_DisAgree|1";
            this.btnW16_DisAgreeExport.Text = "许可证延期答复_未同意_延期";
            this.btnW16_DisAgreeExport.UseVisualStyleBackColor = true;
            this.btnW16_DisAgreeExport.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW05Export
            // 
            this.btnW05Export.Location = new System.Drawing.Point(12, 142);
            this.btnW05Export.Name = "btnW05Export";
            this.btnW05Export.Size = new System.Drawing.Size(233, 23);
            this.btnW05Export.TabIndex = 20;
            this.btnW05Export.Tag = "W05|1";
            this.btnW05Export.Text = "评估摇号通知确认单";
            this.btnW05Export.UseVisualStyleBackColor = true;
            this.btnW05Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW01Export
            // 
            this.btnW01Export.Location = new System.Drawing.Point(12, 20);
            this.btnW01Export.Name = "btnW01Export";
            this.btnW01Export.Size = new System.Drawing.Size(233, 23);
            this.btnW01Export.TabIndex = 10;
            this.btnW01Export.Tag = "W01|1";
            this.btnW01Export.Text = "收件清单";
            this.btnW01Export.UseVisualStyleBackColor = true;
            this.btnW01Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW02Export
            // 
            this.btnW02Export.Location = new System.Drawing.Point(12, 49);
            this.btnW02Export.Name = "btnW02Export";
            this.btnW02Export.Size = new System.Drawing.Size(233, 23);
            this.btnW02Export.TabIndex = 11;
            this.btnW02Export.Tag = "W02|1";
            this.btnW02Export.Text = "评估项目招标公告";
            this.btnW02Export.UseVisualStyleBackColor = true;
            this.btnW02Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW04Export
            // 
            this.btnW04Export.Location = new System.Drawing.Point(12, 113);
            this.btnW04Export.Name = "btnW04Export";
            this.btnW04Export.Size = new System.Drawing.Size(233, 23);
            this.btnW04Export.TabIndex = 12;
            this.btnW04Export.Tag = "W04|1";
            this.btnW04Export.Text = "评估项目摇号通知";
            this.btnW04Export.UseVisualStyleBackColor = true;
            this.btnW04Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW06Export
            // 
            this.btnW06Export.Location = new System.Drawing.Point(12, 171);
            this.btnW06Export.Name = "btnW06Export";
            this.btnW06Export.Size = new System.Drawing.Size(233, 23);
            this.btnW06Export.TabIndex = 13;
            this.btnW06Export.Tag = "W06|1";
            this.btnW06Export.Text = "评估项目中标通知书";
            this.btnW06Export.UseVisualStyleBackColor = true;
            this.btnW06Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW07Export
            // 
            this.btnW07Export.Location = new System.Drawing.Point(12, 200);
            this.btnW07Export.Name = "btnW07Export";
            this.btnW07Export.Size = new System.Drawing.Size(233, 23);
            this.btnW07Export.TabIndex = 14;
            this.btnW07Export.Tag = "W07|1";
            this.btnW07Export.Text = "项目受理单";
            this.btnW07Export.UseVisualStyleBackColor = true;
            this.btnW07Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW08Export
            // 
            this.btnW08Export.Location = new System.Drawing.Point(12, 229);
            this.btnW08Export.Name = "btnW08Export";
            this.btnW08Export.Size = new System.Drawing.Size(233, 23);
            this.btnW08Export.TabIndex = 15;
            this.btnW08Export.Tag = "W08|1";
            this.btnW08Export.Text = "许可证审批表";
            this.btnW08Export.UseVisualStyleBackColor = true;
            this.btnW08Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW09Export
            // 
            this.btnW09Export.Location = new System.Drawing.Point(12, 258);
            this.btnW09Export.Name = "btnW09Export";
            this.btnW09Export.Size = new System.Drawing.Size(233, 23);
            this.btnW09Export.TabIndex = 16;
            this.btnW09Export.Tag = "W09|1";
            this.btnW09Export.Text = "房屋拆迁登报公告";
            this.btnW09Export.UseVisualStyleBackColor = true;
            this.btnW09Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW10Export
            // 
            this.btnW10Export.Location = new System.Drawing.Point(12, 287);
            this.btnW10Export.Name = "btnW10Export";
            this.btnW10Export.Size = new System.Drawing.Size(233, 23);
            this.btnW10Export.TabIndex = 17;
            this.btnW10Export.Tag = "W10|1";
            this.btnW10Export.Text = "房屋拆迁进场公告";
            this.btnW10Export.UseVisualStyleBackColor = true;
            this.btnW10Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW11Export
            // 
            this.btnW11Export.Location = new System.Drawing.Point(12, 316);
            this.btnW11Export.Name = "btnW11Export";
            this.btnW11Export.Size = new System.Drawing.Size(233, 23);
            this.btnW11Export.TabIndex = 18;
            this.btnW11Export.Tag = "W11|1";
            this.btnW11Export.Text = "房屋拆除施工安全和扬尘污染防治责任书";
            this.btnW11Export.UseVisualStyleBackColor = true;
            this.btnW11Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW12Export
            // 
            this.btnW12Export.Location = new System.Drawing.Point(12, 345);
            this.btnW12Export.Name = "btnW12Export";
            this.btnW12Export.Size = new System.Drawing.Size(233, 23);
            this.btnW12Export.TabIndex = 19;
            this.btnW12Export.Tag = "W12|1";
            this.btnW12Export.Text = "拆房许可证";
            this.btnW12Export.UseVisualStyleBackColor = true;
            this.btnW12Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btnW03Print);
            this.groupBox3.Controls.Add(this.btnW17Print);
            this.groupBox3.Controls.Add(this.btnW16_AgreePrint);
            this.groupBox3.Controls.Add(this.btnW16_DisAgreePrint);
            this.groupBox3.Controls.Add(this.btnW15Print);
            this.groupBox3.Controls.Add(this.btnW05Print);
            this.groupBox3.Controls.Add(this.btnW01Print);
            this.groupBox3.Controls.Add(this.btnW02Print);
            this.groupBox3.Controls.Add(this.btnW04Print);
            this.groupBox3.Controls.Add(this.btnW06Print);
            this.groupBox3.Controls.Add(this.btnW07Print);
            this.groupBox3.Controls.Add(this.btnW08Print);
            this.groupBox3.Controls.Add(this.btnW09Print);
            this.groupBox3.Controls.Add(this.btnW10Print);
            this.groupBox3.Controls.Add(this.btnW11Print);
            this.groupBox3.Controls.Add(this.btnW12Print);
            this.groupBox3.Location = new System.Drawing.Point(3, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(253, 504);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "打印";
            // 
            // btnW17Print
            // 
            this.btnW17Print.Location = new System.Drawing.Point(10, 462);
            this.btnW17Print.Name = "btnW17Print";
            this.btnW17Print.Size = new System.Drawing.Size(233, 23);
            this.btnW17Print.TabIndex = 17;
            this.btnW17Print.Tag = "W17|0";
            this.btnW17Print.Text = "许可证延期公告_延期";
            this.btnW17Print.UseVisualStyleBackColor = true;
            this.btnW17Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW16_AgreePrint
            // 
            this.btnW16_AgreePrint.Location = new System.Drawing.Point(10, 404);
            this.btnW16_AgreePrint.Name = "btnW16_AgreePrint";
            this.btnW16_AgreePrint.Size = new System.Drawing.Size(233, 23);
            this.btnW16_AgreePrint.TabIndex = 15;
            this.btnW16_AgreePrint.Tag = "W16_Agree|0";
            this.btnW16_AgreePrint.Text = "许可证延期答复_同意_延期";
            this.btnW16_AgreePrint.UseVisualStyleBackColor = true;
            this.btnW16_AgreePrint.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW16_DisAgreePrint
            // 
            this.btnW16_DisAgreePrint.Location = new System.Drawing.Point(10, 433);
            this.btnW16_DisAgreePrint.Name = "btnW16_DisAgreePrint";
            this.btnW16_DisAgreePrint.Size = new System.Drawing.Size(233, 23);
            this.btnW16_DisAgreePrint.TabIndex = 16;
            this.btnW16_DisAgreePrint.Tag = "W16_DisAgree|0";
            this.btnW16_DisAgreePrint.Text = "许可证延期答复_未同意_延期";
            this.btnW16_DisAgreePrint.UseVisualStyleBackColor = true;
            this.btnW16_DisAgreePrint.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW15Print
            // 
            this.btnW15Print.Location = new System.Drawing.Point(9, 375);
            this.btnW15Print.Name = "btnW15Print";
            this.btnW15Print.Size = new System.Drawing.Size(233, 23);
            this.btnW15Print.TabIndex = 13;
            this.btnW15Print.Tag = "W15|0";
            this.btnW15Print.Text = "拆迁许可证延期审批_延期";
            this.btnW15Print.UseVisualStyleBackColor = true;
            this.btnW15Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW05Print
            // 
            this.btnW05Print.Location = new System.Drawing.Point(9, 143);
            this.btnW05Print.Name = "btnW05Print";
            this.btnW05Print.Size = new System.Drawing.Size(233, 23);
            this.btnW05Print.TabIndex = 10;
            this.btnW05Print.Tag = "W05|0";
            this.btnW05Print.Text = "评估摇号通知确认单";
            this.btnW05Print.UseVisualStyleBackColor = true;
            this.btnW05Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW01Print
            // 
            this.btnW01Print.Location = new System.Drawing.Point(9, 20);
            this.btnW01Print.Name = "btnW01Print";
            this.btnW01Print.Size = new System.Drawing.Size(233, 23);
            this.btnW01Print.TabIndex = 0;
            this.btnW01Print.Tag = "W01|0";
            this.btnW01Print.Text = "收件清单";
            this.btnW01Print.UseVisualStyleBackColor = true;
            this.btnW01Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW02Print
            // 
            this.btnW02Print.Location = new System.Drawing.Point(9, 49);
            this.btnW02Print.Name = "btnW02Print";
            this.btnW02Print.Size = new System.Drawing.Size(233, 23);
            this.btnW02Print.TabIndex = 1;
            this.btnW02Print.Tag = "W02|0";
            this.btnW02Print.Text = "评估项目招标公告";
            this.btnW02Print.UseVisualStyleBackColor = true;
            this.btnW02Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW04Print
            // 
            this.btnW04Print.Location = new System.Drawing.Point(9, 114);
            this.btnW04Print.Name = "btnW04Print";
            this.btnW04Print.Size = new System.Drawing.Size(233, 23);
            this.btnW04Print.TabIndex = 2;
            this.btnW04Print.Tag = "W04|0";
            this.btnW04Print.Text = "评估项目摇号通知";
            this.btnW04Print.UseVisualStyleBackColor = true;
            this.btnW04Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW06Print
            // 
            this.btnW06Print.Location = new System.Drawing.Point(9, 172);
            this.btnW06Print.Name = "btnW06Print";
            this.btnW06Print.Size = new System.Drawing.Size(233, 23);
            this.btnW06Print.TabIndex = 3;
            this.btnW06Print.Tag = "W06|0";
            this.btnW06Print.Text = "评估项目中标通知书";
            this.btnW06Print.UseVisualStyleBackColor = true;
            this.btnW06Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW07Print
            // 
            this.btnW07Print.Location = new System.Drawing.Point(9, 201);
            this.btnW07Print.Name = "btnW07Print";
            this.btnW07Print.Size = new System.Drawing.Size(233, 23);
            this.btnW07Print.TabIndex = 4;
            this.btnW07Print.Tag = "W07|0";
            this.btnW07Print.Text = "项目受理单";
            this.btnW07Print.UseVisualStyleBackColor = true;
            this.btnW07Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW08Print
            // 
            this.btnW08Print.Location = new System.Drawing.Point(9, 230);
            this.btnW08Print.Name = "btnW08Print";
            this.btnW08Print.Size = new System.Drawing.Size(233, 23);
            this.btnW08Print.TabIndex = 5;
            this.btnW08Print.Tag = "W08|0";
            this.btnW08Print.Text = "许可证审批表";
            this.btnW08Print.UseVisualStyleBackColor = true;
            this.btnW08Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW09Print
            // 
            this.btnW09Print.Location = new System.Drawing.Point(9, 259);
            this.btnW09Print.Name = "btnW09Print";
            this.btnW09Print.Size = new System.Drawing.Size(233, 23);
            this.btnW09Print.TabIndex = 6;
            this.btnW09Print.Tag = "W09|0";
            this.btnW09Print.Text = "房屋拆迁登报公告";
            this.btnW09Print.UseVisualStyleBackColor = true;
            this.btnW09Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW10Print
            // 
            this.btnW10Print.Location = new System.Drawing.Point(9, 288);
            this.btnW10Print.Name = "btnW10Print";
            this.btnW10Print.Size = new System.Drawing.Size(233, 23);
            this.btnW10Print.TabIndex = 7;
            this.btnW10Print.Tag = "W10|0";
            this.btnW10Print.Text = "房屋拆迁进场公告";
            this.btnW10Print.UseVisualStyleBackColor = true;
            this.btnW10Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW11Print
            // 
            this.btnW11Print.Location = new System.Drawing.Point(9, 317);
            this.btnW11Print.Name = "btnW11Print";
            this.btnW11Print.Size = new System.Drawing.Size(233, 23);
            this.btnW11Print.TabIndex = 8;
            this.btnW11Print.Tag = "W11|0";
            this.btnW11Print.Text = "房屋拆除施工安全和扬尘污染防治责任书";
            this.btnW11Print.UseVisualStyleBackColor = true;
            this.btnW11Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW12Print
            // 
            this.btnW12Print.Location = new System.Drawing.Point(9, 346);
            this.btnW12Print.Name = "btnW12Print";
            this.btnW12Print.Size = new System.Drawing.Size(233, 23);
            this.btnW12Print.TabIndex = 9;
            this.btnW12Print.Tag = "W12|0";
            this.btnW12Print.Text = "拆房许可证";
            this.btnW12Print.UseVisualStyleBackColor = true;
            this.btnW12Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW03Print
            // 
            this.btnW03Print.Location = new System.Drawing.Point(10, 81);
            this.btnW03Print.Name = "btnW03Print";
            this.btnW03Print.Size = new System.Drawing.Size(233, 23);
            this.btnW03Print.TabIndex = 18;
            this.btnW03Print.Tag = "W03|0";
            this.btnW03Print.Text = "评估摇号项目书";
            this.btnW03Print.UseVisualStyleBackColor = true;
            this.btnW03Print.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // btnW03Export
            // 
            this.btnW03Export.Location = new System.Drawing.Point(12, 80);
            this.btnW03Export.Name = "btnW03Export";
            this.btnW03Export.Size = new System.Drawing.Size(233, 23);
            this.btnW03Export.TabIndex = 25;
            this.btnW03Export.Tag = "W03|1";
            this.btnW03Export.Text = "评估摇号项目书";
            this.btnW03Export.UseVisualStyleBackColor = true;
            this.btnW03Export.Click += new System.EventHandler(this.btnWPE_Click);
            // 
            // FrmLicenecePrintList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 537);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicenecePrintList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "许可证打印/导出向导";
            this.Load += new System.EventHandler(this.FrmLicenecePrintList_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnW17Export;
        private System.Windows.Forms.Button btnW15Export;
        private System.Windows.Forms.Button btnW16_AgreeExport;
        private System.Windows.Forms.Button btnW16_DisAgreeExport;
        private System.Windows.Forms.Button btnW05Export;
        private System.Windows.Forms.Button btnW01Export;
        private System.Windows.Forms.Button btnW02Export;
        private System.Windows.Forms.Button btnW04Export;
        private System.Windows.Forms.Button btnW06Export;
        private System.Windows.Forms.Button btnW07Export;
        private System.Windows.Forms.Button btnW08Export;
        private System.Windows.Forms.Button btnW09Export;
        private System.Windows.Forms.Button btnW10Export;
        private System.Windows.Forms.Button btnW11Export;
        private System.Windows.Forms.Button btnW12Export;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnW17Print;
        private System.Windows.Forms.Button btnW16_AgreePrint;
        private System.Windows.Forms.Button btnW16_DisAgreePrint;
        private System.Windows.Forms.Button btnW15Print;
        private System.Windows.Forms.Button btnW05Print;
        private System.Windows.Forms.Button btnW01Print;
        private System.Windows.Forms.Button btnW02Print;
        private System.Windows.Forms.Button btnW04Print;
        private System.Windows.Forms.Button btnW06Print;
        private System.Windows.Forms.Button btnW07Print;
        private System.Windows.Forms.Button btnW08Print;
        private System.Windows.Forms.Button btnW09Print;
        private System.Windows.Forms.Button btnW10Print;
        private System.Windows.Forms.Button btnW11Print;
        private System.Windows.Forms.Button btnW12Print;
        private System.Windows.Forms.Button btnW03Print;
        private System.Windows.Forms.Button btnW03Export;
    }
}
