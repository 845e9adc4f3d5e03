namespace Business.UsefulFrm
{
    partial class FrmLogin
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
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPsw = new System.Windows.Forms.Label();
            this.TxtPsw = new System.Windows.Forms.TextBox();
            this.labDatetime = new System.Windows.Forms.Label();
            this.dtpLogin = new System.Windows.Forms.DateTimePicker();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 16);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(41, 12);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "用户名";
            // 
            // txtUser
            // 
            this.txtUser.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtUser.Location = new System.Drawing.Point(71, 13);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(198, 21);
            this.txtUser.TabIndex = 0;
            // 
            // lblPsw
            // 
            this.lblPsw.AutoSize = true;
            this.lblPsw.Location = new System.Drawing.Point(12, 49);
            this.lblPsw.Name = "lblPsw";
            this.lblPsw.Size = new System.Drawing.Size(41, 12);
            this.lblPsw.TabIndex = 2;
            this.lblPsw.Text = "密  码";
            // 
            // TxtPsw
            // 
            this.TxtPsw.Location = new System.Drawing.Point(71, 45);
            this.TxtPsw.Name = "TxtPsw";
            this.TxtPsw.PasswordChar = '*';
            this.TxtPsw.Size = new System.Drawing.Size(198, 21);
            this.TxtPsw.TabIndex = 1;
            // 
            // labDatetime
            // 
            this.labDatetime.AutoSize = true;
            this.labDatetime.Location = new System.Drawing.Point(12, 83);
            this.labDatetime.Name = "labDatetime";
            this.labDatetime.Size = new System.Drawing.Size(53, 12);
            this.labDatetime.TabIndex = 4;
            this.labDatetime.Text = "登录时间";
            // 
            // dtpLogin
            // 
            this.dtpLogin.Location = new System.Drawing.Point(71, 79);
            this.dtpLogin.Name = "dtpLogin";
            this.dtpLogin.Size = new System.Drawing.Size(198, 21);
            this.dtpLogin.TabIndex = 2;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnC.Location = new System.Drawing.Point(209, 116);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(60, 22);
            this.btnC.TabIndex = 5;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(142, 116);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(60, 22);
            this.btnA.TabIndex = 4;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btnA;
            this.CancelButton = this.btnC;
            this.ClientSize = new System.Drawing.Size(281, 147);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.dtpLogin);
            this.Controls.Add(this.labDatetime);
            this.Controls.Add(this.TxtPsw);
            this.Controls.Add(this.lblPsw);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPsw;
        private System.Windows.Forms.TextBox TxtPsw;
        private System.Windows.Forms.Label labDatetime;
        private System.Windows.Forms.DateTimePicker dtpLogin;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
    }
}
