namespace Business.SystemManagement
{
    partial class FrmAddOrModifyUser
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtsUserDept = new System.Windows.Forms.TextBox();
            this.txtsUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtsPsw = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsPswAgain = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsUserId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbByGroup = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用 户 Id";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsUserDept
            // 
            this.txtsUserDept.Location = new System.Drawing.Point(87, 144);
            this.txtsUserDept.Name = "txtsUserDept";
            this.txtsUserDept.Size = new System.Drawing.Size(235, 21);
            this.txtsUserDept.TabIndex = 5;
            // 
            // txtsUserName
            // 
            this.txtsUserName.Location = new System.Drawing.Point(87, 33);
            this.txtsUserName.Name = "txtsUserName";
            this.txtsUserName.Size = new System.Drawing.Size(235, 21);
            this.txtsUserName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "用户名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsPsw
            // 
            this.txtsPsw.Location = new System.Drawing.Point(87, 61);
            this.txtsPsw.Name = "txtsPsw";
            this.txtsPsw.PasswordChar = '*';
            this.txtsPsw.Size = new System.Drawing.Size(235, 21);
            this.txtsPsw.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "密    码";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsPswAgain
            // 
            this.txtsPswAgain.Location = new System.Drawing.Point(87, 90);
            this.txtsPswAgain.Name = "txtsPswAgain";
            this.txtsPswAgain.PasswordChar = '*';
            this.txtsPswAgain.Size = new System.Drawing.Size(235, 21);
            this.txtsPswAgain.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "确认密码";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsUserId
            // 
            this.txtsUserId.Location = new System.Drawing.Point(87, 6);
            this.txtsUserId.Name = "txtsUserId";
            this.txtsUserId.Size = new System.Drawing.Size(235, 21);
            this.txtsUserId.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 148);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "所属部门";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(165, 171);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(247, 171);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 121);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "隶属于";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbByGroup
            // 
            this.cmbByGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbByGroup.FormattingEnabled = true;
            this.cmbByGroup.Location = new System.Drawing.Point(87, 118);
            this.cmbByGroup.Name = "cmbByGroup";
            this.cmbByGroup.Size = new System.Drawing.Size(235, 20);
            this.cmbByGroup.TabIndex = 4;
            // 
            // FrmAddOrModifyUser
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 200);
            this.Controls.Add(this.cmbByGroup);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtsUserId);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtsPswAgain);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtsPsw);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtsUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtsUserDept);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户";
            this.Load += new System.EventHandler(this.FrmAddOrModifyUser_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtsUserDept;
        private System.Windows.Forms.TextBox txtsUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtsPsw;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsPswAgain;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsUserId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbByGroup;
    }
}
