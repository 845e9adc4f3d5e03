using System.Windows.Forms;

namespace Business.Licenece.PingGu
{
    partial class FrmDemand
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
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.gpbox = new System.Windows.Forms.GroupBox();
            this.lblMonth3 = new System.Windows.Forms.Label();
            this.lblArea2 = new System.Windows.Forms.Label();
            this.lblNum2 = new System.Windows.Forms.Label();
            this.ntxtarea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAdress = new System.Windows.Forms.Label();
            this.ntxtMonth = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblMonth2 = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.ntxtNum = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblNum = new System.Windows.Forms.Label();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.lblOrgaLevel = new System.Windows.Forms.Label();
            this.ntxtPrice = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.lblPrice2 = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblProg = new System.Windows.Forms.Label();
            this.groupVote = new System.Windows.Forms.GroupBox();
            this.dVoteDate = new System.Windows.Forms.DateTimePicker();
            this.txtsConnectFax = new System.Windows.Forms.TextBox();
            this.txtsConnectTel = new System.Windows.Forms.TextBox();
            this.txtsConnectMan = new System.Windows.Forms.TextBox();
            this.txtsVoteAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtsFetchAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gpbox.SuspendLayout();
            this.groupVote.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(352, 438);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 16;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(288, 438);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 15;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // gpbox
            // 
            this.gpbox.Controls.Add(this.lblMonth3);
            this.gpbox.Controls.Add(this.lblArea2);
            this.gpbox.Controls.Add(this.lblNum2);
            this.gpbox.Controls.Add(this.ntxtarea);
            this.gpbox.Controls.Add(this.lblArea);
            this.gpbox.Controls.Add(this.txtAddress);
            this.gpbox.Controls.Add(this.lblAdress);
            this.gpbox.Controls.Add(this.ntxtMonth);
            this.gpbox.Controls.Add(this.lblMonth2);
            this.gpbox.Controls.Add(this.lblMonth);
            this.gpbox.Controls.Add(this.ntxtNum);
            this.gpbox.Controls.Add(this.lblNum);
            this.gpbox.Controls.Add(this.cmbLevel);
            this.gpbox.Controls.Add(this.lblOrgaLevel);
            this.gpbox.Controls.Add(this.ntxtPrice);
            this.gpbox.Controls.Add(this.txtProg);
            this.gpbox.Controls.Add(this.lblPrice2);
            this.gpbox.Controls.Add(this.lblPrice);
            this.gpbox.Controls.Add(this.lblProg);
            this.gpbox.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbox.Location = new System.Drawing.Point(0, 0);
            this.gpbox.Name = "gpbox";
            this.gpbox.Size = new System.Drawing.Size(420, 256);
            this.gpbox.TabIndex = 17;
            this.gpbox.TabStop = false;
            // 
            // lblMonth3
            // 
            this.lblMonth3.AutoSize = true;
            this.lblMonth3.Location = new System.Drawing.Point(158, 231);
            this.lblMonth3.Name = "lblMonth3";
            this.lblMonth3.Size = new System.Drawing.Size(65, 12);
            this.lblMonth3.TabIndex = 33;
            this.lblMonth3.Text = "个月内完成";
            // 
            // lblArea2
            // 
            this.lblArea2.AutoSize = true;
            this.lblArea2.Location = new System.Drawing.Point(196, 106);
            this.lblArea2.Name = "lblArea2";
            this.lblArea2.Size = new System.Drawing.Size(41, 12);
            this.lblArea2.TabIndex = 32;
            this.lblArea2.Text = "平方米";
            // 
            // lblNum2
            // 
            this.lblNum2.AutoSize = true;
            this.lblNum2.Location = new System.Drawing.Point(196, 199);
            this.lblNum2.Name = "lblNum2";
            this.lblNum2.Size = new System.Drawing.Size(41, 12);
            this.lblNum2.TabIndex = 31;
            this.lblNum2.Text = "人以上";
            // 
            // ntxtarea
            // 
            this.ntxtarea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtarea.Location = new System.Drawing.Point(78, 101);
            this.ntxtarea.Name = "ntxtarea";
            this.ntxtarea.Numeric = true;
            this.ntxtarea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Float;
            this.ntxtarea.Size = new System.Drawing.Size(109, 21);
            this.ntxtarea.TabIndex = 2;
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Location = new System.Drawing.Point(12, 105);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(53, 12);
            this.lblArea.TabIndex = 29;
            this.lblArea.Text = "拟拆面积";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(78, 43);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(328, 46);
            this.txtAddress.TabIndex = 1;
            // 
            // lblAdress
            // 
            this.lblAdress.AutoSize = true;
            this.lblAdress.Location = new System.Drawing.Point(12, 46);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(53, 12);
            this.lblAdress.TabIndex = 27;
            this.lblAdress.Text = "坐落地块";
            // 
            // ntxtMonth
            // 
            this.ntxtMonth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtMonth.Location = new System.Drawing.Point(117, 226);
            this.ntxtMonth.Name = "ntxtMonth";
            this.ntxtMonth.Numeric = true;
            this.ntxtMonth.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Float;
            this.ntxtMonth.Size = new System.Drawing.Size(40, 21);
            this.ntxtMonth.TabIndex = 6;
            // 
            // lblMonth2
            // 
            this.lblMonth2.AutoSize = true;
            this.lblMonth2.Location = new System.Drawing.Point(76, 231);
            this.lblMonth2.Name = "lblMonth2";
            this.lblMonth2.Size = new System.Drawing.Size(41, 12);
            this.lblMonth2.TabIndex = 24;
            this.lblMonth2.Text = "合同后";
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(12, 230);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(53, 12);
            this.lblMonth.TabIndex = 25;
            this.lblMonth.Text = "完成时间";
            // 
            // ntxtNum
            // 
            this.ntxtNum.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtNum.Location = new System.Drawing.Point(78, 196);
            this.ntxtNum.Name = "ntxtNum";
            this.ntxtNum.Numeric = true;
            this.ntxtNum.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Int;
            this.ntxtNum.Size = new System.Drawing.Size(109, 21);
            this.ntxtNum.TabIndex = 5;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(11, 200);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(53, 12);
            this.lblNum.TabIndex = 22;
            this.lblNum.Text = "评估力量";
            // 
            // cmbLevel
            // 
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(78, 165);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(109, 20);
            this.cmbLevel.TabIndex = 4;
            // 
            // lblOrgaLevel
            // 
            this.lblOrgaLevel.AutoSize = true;
            this.lblOrgaLevel.Location = new System.Drawing.Point(12, 168);
            this.lblOrgaLevel.Name = "lblOrgaLevel";
            this.lblOrgaLevel.Size = new System.Drawing.Size(53, 12);
            this.lblOrgaLevel.TabIndex = 20;
            this.lblOrgaLevel.Text = "评估资质";
            // 
            // ntxtPrice
            // 
            this.ntxtPrice.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtPrice.Location = new System.Drawing.Point(78, 132);
            this.ntxtPrice.Name = "ntxtPrice";
            this.ntxtPrice.Numeric = true;
            this.ntxtPrice.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Float;
            this.ntxtPrice.Size = new System.Drawing.Size(109, 21);
            this.ntxtPrice.TabIndex = 3;
            // 
            // txtProg
            // 
            this.txtProg.Location = new System.Drawing.Point(78, 14);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(328, 21);
            this.txtProg.TabIndex = 0;
            // 
            // lblPrice2
            // 
            this.lblPrice2.AutoSize = true;
            this.lblPrice2.Location = new System.Drawing.Point(193, 137);
            this.lblPrice2.Name = "lblPrice2";
            this.lblPrice2.Size = new System.Drawing.Size(71, 12);
            this.lblPrice2.TabIndex = 16;
            this.lblPrice2.Text = "(元/平方米)";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(12, 136);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(53, 12);
            this.lblPrice.TabIndex = 17;
            this.lblPrice.Text = "评估单价";
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(12, 18);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 15;
            this.lblProg.Text = "项目名称";
            // 
            // groupVote
            // 
            this.groupVote.Controls.Add(this.dVoteDate);
            this.groupVote.Controls.Add(this.txtsConnectFax);
            this.groupVote.Controls.Add(this.txtsConnectTel);
            this.groupVote.Controls.Add(this.txtsConnectMan);
            this.groupVote.Controls.Add(this.txtsVoteAddress);
            this.groupVote.Controls.Add(this.label6);
            this.groupVote.Controls.Add(this.label5);
            this.groupVote.Controls.Add(this.label4);
            this.groupVote.Controls.Add(this.label3);
            this.groupVote.Controls.Add(this.label2);
            this.groupVote.Controls.Add(this.txtsFetchAddress);
            this.groupVote.Controls.Add(this.label1);
            this.groupVote.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVote.Location = new System.Drawing.Point(0, 256);
            this.groupVote.Name = "groupVote";
            this.groupVote.Size = new System.Drawing.Size(420, 176);
            this.groupVote.TabIndex = 18;
            this.groupVote.TabStop = false;
            this.groupVote.Text = "招标信息";
            // 
            // dVoteDate
            // 
            this.dVoteDate.Location = new System.Drawing.Point(93, 40);
            this.dVoteDate.Name = "dVoteDate";
            this.dVoteDate.Size = new System.Drawing.Size(152, 21);
            this.dVoteDate.TabIndex = 37;
            // 
            // txtsConnectFax
            // 
            this.txtsConnectFax.Location = new System.Drawing.Point(93, 146);
            this.txtsConnectFax.Name = "txtsConnectFax";
            this.txtsConnectFax.Size = new System.Drawing.Size(310, 21);
            this.txtsConnectFax.TabIndex = 36;
            this.txtsConnectFax.Text = "55501002";
            // 
            // txtsConnectTel
            // 
            this.txtsConnectTel.Location = new System.Drawing.Point(93, 119);
            this.txtsConnectTel.Name = "txtsConnectTel";
            this.txtsConnectTel.Size = new System.Drawing.Size(310, 21);
            this.txtsConnectTel.TabIndex = 35;
            this.txtsConnectTel.Text = "55501001";
            // 
            // txtsConnectMan
            // 
            this.txtsConnectMan.Location = new System.Drawing.Point(93, 92);
            this.txtsConnectMan.Name = "txtsConnectMan";
            this.txtsConnectMan.Size = new System.Drawing.Size(310, 21);
            this.txtsConnectMan.TabIndex = 34;
            this.txtsConnectMan.Text = "王明";
            // 
            // txtsVoteAddress
            // 
            this.txtsVoteAddress.Location = new System.Drawing.Point(93, 65);
            this.txtsVoteAddress.Name = "txtsVoteAddress";
            this.txtsVoteAddress.Size = new System.Drawing.Size(310, 21);
            this.txtsVoteAddress.TabIndex = 33;
            this.txtsVoteAddress.Text = "示例市办事大厅(示例路1号)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 32;
            this.label6.Text = "联 系 传 真";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 31;
            this.label5.Text = "联 系 电 话";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 30;
            this.label4.Text = "联  系  人";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "投 标 地 点";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "投 标 日 期";
            // 
            // txtsFetchAddress
            // 
            this.txtsFetchAddress.Location = new System.Drawing.Point(93, 14);
            this.txtsFetchAddress.Name = "txtsFetchAddress";
            this.txtsFetchAddress.Size = new System.Drawing.Size(310, 21);
            this.txtsFetchAddress.TabIndex = 27;
            this.txtsFetchAddress.Text = "示例市办事大厅(示例路1号)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "项目书领取地";
            // 
            // FrmDemand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 466);
            this.Controls.Add(this.groupVote);
            this.Controls.Add(this.gpbox);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDemand";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估招标公告";
            this.Load += new System.EventHandler(this.FrmDemand_Load);
            this.gpbox.ResumeLayout(false);
            this.gpbox.PerformLayout();
            this.groupVote.ResumeLayout(false);
            this.groupVote.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
