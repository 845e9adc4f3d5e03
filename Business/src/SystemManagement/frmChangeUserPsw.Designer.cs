namespace Business.SystemManagement
{
    partial class FrmChangeUserPsw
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
            this.lblLastPsw = new System.Windows.Forms.Label();
            this.txtLastPsw = new System.Windows.Forms.TextBox();
            this.txtnewPsw = new System.Windows.Forms.TextBox();
            this.lblNewPsw = new System.Windows.Forms.Label();
            this.txtnewPswComfirm = new System.Windows.Forms.TextBox();
            this.lblnewPswComfirm = new System.Windows.Forms.Label();
            this.btnModi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLastPsw
            // 
            this.lblLastPsw.AutoSize = true;
            this.lblLastPsw.Location = new System.Drawing.Point(31, 32);
            this.lblLastPsw.Name = "lblLastPsw";
            this.lblLastPsw.Size = new System.Drawing.Size(65, 12);
            this.lblLastPsw.TabIndex = 0;
            this.lblLastPsw.Text = "原  密  码";
            // 
            // txtLastPsw
            // 
            this.txtLastPsw.Location = new System.Drawing.Point(102, 26);
            this.txtLastPsw.Name = "txtLastPsw";
            this.txtLastPsw.PasswordChar = '*';
            this.txtLastPsw.Size = new System.Drawing.Size(153, 21);
            this.txtLastPsw.TabIndex = 0;
            // 
            // txtnewPsw
            // 
            this.txtnewPsw.Location = new System.Drawing.Point(102, 51);
            this.txtnewPsw.Name = "txtnewPsw";
            this.txtnewPsw.PasswordChar = '*';
            this.txtnewPsw.Size = new System.Drawing.Size(153, 21);
            this.txtnewPsw.TabIndex = 1;
            // 
            // lblNewPsw
            // 
            this.lblNewPsw.AutoSize = true;
            this.lblNewPsw.Location = new System.Drawing.Point(31, 58);
            this.lblNewPsw.Name = "lblNewPsw";
            this.lblNewPsw.Size = new System.Drawing.Size(65, 12);
            this.lblNewPsw.TabIndex = 2;
            this.lblNewPsw.Text = "新  密  码";
            // 
            // txtnewPswComfirm
            // 
            this.txtnewPswComfirm.Location = new System.Drawing.Point(102, 77);
            this.txtnewPswComfirm.Name = "txtnewPswComfirm";
            this.txtnewPswComfirm.PasswordChar = '*';
            this.txtnewPswComfirm.Size = new System.Drawing.Size(153, 21);
            this.txtnewPswComfirm.TabIndex = 2;
            // 
            // lblnewPswComfirm
            // 
            this.lblnewPswComfirm.AutoSize = true;
            this.lblnewPswComfirm.Location = new System.Drawing.Point(31, 80);
            this.lblnewPswComfirm.Name = "lblnewPswComfirm";
            this.lblnewPswComfirm.Size = new System.Drawing.Size(65, 12);
            this.lblnewPswComfirm.TabIndex = 4;
            this.lblnewPswComfirm.Text = "新密码确认";
            // 
            // btnModi
            // 
            this.btnModi.Location = new System.Drawing.Point(186, 110);
            this.btnModi.Name = "btnModi";
            this.btnModi.Size = new System.Drawing.Size(66, 23);
            this.btnModi.TabIndex = 6;
            this.btnModi.Text = "修改";
            this.btnModi.UseVisualStyleBackColor = true;
            this.btnModi.Click += new System.EventHandler(this.btnModi_Click);
            // 
            // FrmChangeUserPsw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 156);
            this.Controls.Add(this.btnModi);
            this.Controls.Add(this.txtnewPswComfirm);
            this.Controls.Add(this.lblnewPswComfirm);
            this.Controls.Add(this.txtnewPsw);
            this.Controls.Add(this.lblNewPsw);
            this.Controls.Add(this.txtLastPsw);
            this.Controls.Add(this.lblLastPsw);
            this.Name = "FrmChangeUserPsw";
            this.Text = "用户密码修改";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLastPsw;
        private System.Windows.Forms.TextBox txtLastPsw;
        private System.Windows.Forms.TextBox txtnewPsw;
        private System.Windows.Forms.Label lblNewPsw;
        private System.Windows.Forms.TextBox txtnewPswComfirm;
        private System.Windows.Forms.Label lblnewPswComfirm;
        private System.Windows.Forms.Button btnModi;
    }
}
