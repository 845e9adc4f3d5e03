namespace Business.CheckAccept
{
    partial class FrmApprove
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
            this.gpboxProg = new System.Windows.Forms.GroupBox();
            this.lblProg = new System.Windows.Forms.Label();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.lblRemoveOrga = new System.Windows.Forms.Label();
            this.txtRemoveOrga = new System.Windows.Forms.TextBox();
            this.lblAcceptType = new System.Windows.Forms.Label();
            this.txtAcceptType = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.gbFirst = new System.Windows.Forms.GroupBox();
            this.txtFirstCheck = new System.Windows.Forms.TextBox();
            this.lblFirstMan = new System.Windows.Forms.Label();
            this.txtFirstMan = new System.Windows.Forms.TextBox();
            this.lblFirstDate = new System.Windows.Forms.Label();
            this.dtpFirst = new System.Windows.Forms.DateTimePicker();
            this.gbSecond = new System.Windows.Forms.GroupBox();
            this.txtSecondCheck = new System.Windows.Forms.TextBox();
            this.lblSecondMan = new System.Windows.Forms.Label();
            this.txtSecondMan = new System.Windows.Forms.TextBox();
            this.lblSecondDate = new System.Windows.Forms.Label();
            this.dtpSecond = new System.Windows.Forms.DateTimePicker();
            this.gbThird = new System.Windows.Forms.GroupBox();
            this.txtThirdCheck = new System.Windows.Forms.TextBox();
            this.lblThirdMan = new System.Windows.Forms.Label();
            this.txtThirdMan = new System.Windows.Forms.TextBox();
            this.lblThirdDate = new System.Windows.Forms.Label();
            this.dtpThird = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gpboxProg.SuspendLayout();
            this.gbFirst.SuspendLayout();
            this.gbSecond.SuspendLayout();
            this.gbThird.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpboxProg
            // 
            this.gpboxProg.Controls.Add(this.lblProg);
            this.gpboxProg.Controls.Add(this.txtProg);
            this.gpboxProg.Controls.Add(this.lblRemoveOrga);
            this.gpboxProg.Controls.Add(this.txtRemoveOrga);
            this.gpboxProg.Controls.Add(this.lblAcceptType);
            this.gpboxProg.Controls.Add(this.txtAcceptType);
            this.gpboxProg.Controls.Add(this.lblFileName);
            this.gpboxProg.Controls.Add(this.txtFileName);
            this.gpboxProg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpboxProg.Location = new System.Drawing.Point(0, 0);
            this.gpboxProg.Name = "gpboxProg";
            this.gpboxProg.Size = new System.Drawing.Size(596, 70);
            this.gpboxProg.TabIndex = 0;
            this.gpboxProg.TabStop = false;
            this.gpboxProg.Text = "验收信息";
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(12, 21);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 0;
            this.lblProg.Text = "项目名称";
            // 
            // txtProg
            // 
            this.txtProg.ReadOnly = true;
            this.txtProg.Location = new System.Drawing.Point(93, 17);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(180, 21);
            this.txtProg.TabIndex = 1;
            // 
            // lblRemoveOrga
            // 
            this.lblRemoveOrga.AutoSize = true;
            this.lblRemoveOrga.Location = new System.Drawing.Point(300, 21);
            this.lblRemoveOrga.Name = "lblRemoveOrga";
            this.lblRemoveOrga.Size = new System.Drawing.Size(41, 12);
            this.lblRemoveOrga.TabIndex = 2;
            this.lblRemoveOrga.Text = "拆迁人";
            // 
            // txtRemoveOrga
            // 
            this.txtRemoveOrga.ReadOnly = true;
            this.txtRemoveOrga.Location = new System.Drawing.Point(394, 17);
            this.txtRemoveOrga.Name = "txtRemoveOrga";
            this.txtRemoveOrga.Size = new System.Drawing.Size(180, 21);
            this.txtRemoveOrga.TabIndex = 3;
            // 
            // lblAcceptType
            // 
            this.lblAcceptType.AutoSize = true;
            this.lblAcceptType.Location = new System.Drawing.Point(12, 46);
            this.lblAcceptType.Name = "lblAcceptType";
            this.lblAcceptType.Size = new System.Drawing.Size(53, 12);
            this.lblAcceptType.TabIndex = 4;
            this.lblAcceptType.Text = "验收类别";
            // 
            // txtAcceptType
            // 
            this.txtAcceptType.ReadOnly = true;
            this.txtAcceptType.Location = new System.Drawing.Point(93, 42);
            this.txtAcceptType.Name = "txtAcceptType";
            this.txtAcceptType.Size = new System.Drawing.Size(180, 21);
            this.txtAcceptType.TabIndex = 5;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(300, 46);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(41, 12);
            this.lblFileName.TabIndex = 6;
            this.lblFileName.Text = "验收项";
            // 
            // txtFileName
            // 
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Location = new System.Drawing.Point(394, 42);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(180, 21);
            this.txtFileName.TabIndex = 7;
            // 
            // gbFirst
            // 
            this.gbFirst.Controls.Add(this.txtFirstCheck);
            this.gbFirst.Controls.Add(this.lblFirstMan);
            this.gbFirst.Controls.Add(this.txtFirstMan);
            this.gbFirst.Controls.Add(this.lblFirstDate);
            this.gbFirst.Controls.Add(this.dtpFirst);
            this.gbFirst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFirst.Location = new System.Drawing.Point(0, 72);
            this.gbFirst.Name = "gbFirst";
            this.gbFirst.Size = new System.Drawing.Size(596, 104);
            this.gbFirst.TabIndex = 1;
            this.gbFirst.TabStop = false;
            this.gbFirst.Text = "科室意见";
            // 
            // txtFirstCheck
            // 
            this.txtFirstCheck.Multiline = true;
            this.txtFirstCheck.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFirstCheck.Location = new System.Drawing.Point(10, 17);
            this.txtFirstCheck.Name = "txtFirstCheck";
            this.txtFirstCheck.Size = new System.Drawing.Size(576, 54);
            this.txtFirstCheck.TabIndex = 0;
            // 
            // lblFirstMan
            // 
            this.lblFirstMan.AutoSize = true;
            this.lblFirstMan.Location = new System.Drawing.Point(12, 80);
            this.lblFirstMan.Name = "lblFirstMan";
            this.lblFirstMan.Size = new System.Drawing.Size(41, 12);
            this.lblFirstMan.TabIndex = 1;
            this.lblFirstMan.Text = "签署人";
            // 
            // txtFirstMan
            // 
            this.txtFirstMan.ReadOnly = true;
            this.txtFirstMan.Location = new System.Drawing.Point(93, 76);
            this.txtFirstMan.Name = "txtFirstMan";
            this.txtFirstMan.Size = new System.Drawing.Size(150, 21);
            this.txtFirstMan.TabIndex = 2;
            // 
            // lblFirstDate
            // 
            this.lblFirstDate.AutoSize = true;
            this.lblFirstDate.Location = new System.Drawing.Point(300, 80);
            this.lblFirstDate.Name = "lblFirstDate";
            this.lblFirstDate.Size = new System.Drawing.Size(53, 12);
            this.lblFirstDate.TabIndex = 3;
            this.lblFirstDate.Text = "签署日期";
            // 
            // dtpFirst
            // 
            this.dtpFirst.Location = new System.Drawing.Point(394, 76);
            this.dtpFirst.Name = "dtpFirst";
            this.dtpFirst.Size = new System.Drawing.Size(150, 21);
            this.dtpFirst.TabIndex = 4;
            // 
            // gbSecond
            // 
            this.gbSecond.Controls.Add(this.txtSecondCheck);
            this.gbSecond.Controls.Add(this.lblSecondMan);
            this.gbSecond.Controls.Add(this.txtSecondMan);
            this.gbSecond.Controls.Add(this.lblSecondDate);
            this.gbSecond.Controls.Add(this.dtpSecond);
            this.gbSecond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSecond.Location = new System.Drawing.Point(0, 178);
            this.gbSecond.Name = "gbSecond";
            this.gbSecond.Size = new System.Drawing.Size(596, 104);
            this.gbSecond.TabIndex = 2;
            this.gbSecond.TabStop = false;
            this.gbSecond.Text = "分管办领导意见";
            // 
            // txtSecondCheck
            // 
            this.txtSecondCheck.Multiline = true;
            this.txtSecondCheck.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSecondCheck.Location = new System.Drawing.Point(10, 17);
            this.txtSecondCheck.Name = "txtSecondCheck";
            this.txtSecondCheck.Size = new System.Drawing.Size(576, 54);
            this.txtSecondCheck.TabIndex = 0;
            // 
            // lblSecondMan
            // 
            this.lblSecondMan.AutoSize = true;
            this.lblSecondMan.Location = new System.Drawing.Point(12, 80);
            this.lblSecondMan.Name = "lblSecondMan";
            this.lblSecondMan.Size = new System.Drawing.Size(41, 12);
            this.lblSecondMan.TabIndex = 1;
            this.lblSecondMan.Text = "签署人";
            // 
            // txtSecondMan
            // 
            this.txtSecondMan.ReadOnly = true;
            this.txtSecondMan.Location = new System.Drawing.Point(93, 76);
            this.txtSecondMan.Name = "txtSecondMan";
            this.txtSecondMan.Size = new System.Drawing.Size(150, 21);
            this.txtSecondMan.TabIndex = 2;
            // 
            // lblSecondDate
            // 
            this.lblSecondDate.AutoSize = true;
            this.lblSecondDate.Location = new System.Drawing.Point(300, 80);
            this.lblSecondDate.Name = "lblSecondDate";
            this.lblSecondDate.Size = new System.Drawing.Size(53, 12);
            this.lblSecondDate.TabIndex = 3;
            this.lblSecondDate.Text = "签署日期";
            // 
            // dtpSecond
            // 
            this.dtpSecond.Location = new System.Drawing.Point(394, 76);
            this.dtpSecond.Name = "dtpSecond";
            this.dtpSecond.Size = new System.Drawing.Size(150, 21);
            this.dtpSecond.TabIndex = 4;
            // 
            // gbThird
            // 
            this.gbThird.Controls.Add(this.txtThirdCheck);
            this.gbThird.Controls.Add(this.lblThirdMan);
            this.gbThird.Controls.Add(this.txtThirdMan);
            this.gbThird.Controls.Add(this.lblThirdDate);
            this.gbThird.Controls.Add(this.dtpThird);
            this.gbThird.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbThird.Location = new System.Drawing.Point(0, 284);
            this.gbThird.Name = "gbThird";
            this.gbThird.Size = new System.Drawing.Size(596, 104);
            this.gbThird.TabIndex = 3;
            this.gbThird.TabStop = false;
            this.gbThird.Text = "办领导意见";
            // 
            // txtThirdCheck
            // 
            this.txtThirdCheck.Multiline = true;
            this.txtThirdCheck.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtThirdCheck.Location = new System.Drawing.Point(10, 17);
            this.txtThirdCheck.Name = "txtThirdCheck";
            this.txtThirdCheck.Size = new System.Drawing.Size(576, 54);
            this.txtThirdCheck.TabIndex = 0;
            // 
            // lblThirdMan
            // 
            this.lblThirdMan.AutoSize = true;
            this.lblThirdMan.Location = new System.Drawing.Point(12, 80);
            this.lblThirdMan.Name = "lblThirdMan";
            this.lblThirdMan.Size = new System.Drawing.Size(41, 12);
            this.lblThirdMan.TabIndex = 1;
            this.lblThirdMan.Text = "签署人";
            // 
            // txtThirdMan
            // 
            this.txtThirdMan.ReadOnly = true;
            this.txtThirdMan.Location = new System.Drawing.Point(93, 76);
            this.txtThirdMan.Name = "txtThirdMan";
            this.txtThirdMan.Size = new System.Drawing.Size(150, 21);
            this.txtThirdMan.TabIndex = 2;
            // 
            // lblThirdDate
            // 
            this.lblThirdDate.AutoSize = true;
            this.lblThirdDate.Location = new System.Drawing.Point(300, 80);
            this.lblThirdDate.Name = "lblThirdDate";
            this.lblThirdDate.Size = new System.Drawing.Size(53, 12);
            this.lblThirdDate.TabIndex = 3;
            this.lblThirdDate.Text = "签署日期";
            // 
            // dtpThird
            // 
            this.dtpThird.Location = new System.Drawing.Point(394, 76);
            this.dtpThird.Name = "dtpThird";
            this.dtpThird.Size = new System.Drawing.Size(150, 21);
            this.dtpThird.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(431, 394);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(512, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmApprove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 422);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbThird);
            this.Controls.Add(this.gbSecond);
            this.Controls.Add(this.gbFirst);
            this.Controls.Add(this.gpboxProg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmApprove";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验收审批";
            this.Load += new System.EventHandler(this.FrmApprove_Load);
            this.gpboxProg.ResumeLayout(false);
            this.gpboxProg.PerformLayout();
            this.gbFirst.ResumeLayout(false);
            this.gbFirst.PerformLayout();
            this.gbSecond.ResumeLayout(false);
            this.gbSecond.PerformLayout();
            this.gbThird.ResumeLayout(false);
            this.gbThird.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpboxProg;
        private System.Windows.Forms.Label lblProg;
        private System.Windows.Forms.TextBox txtProg;
        private System.Windows.Forms.Label lblRemoveOrga;
        private System.Windows.Forms.TextBox txtRemoveOrga;
        private System.Windows.Forms.Label lblAcceptType;
        private System.Windows.Forms.TextBox txtAcceptType;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.GroupBox gbFirst;
        private System.Windows.Forms.TextBox txtFirstCheck;
        private System.Windows.Forms.Label lblFirstMan;
        private System.Windows.Forms.TextBox txtFirstMan;
        private System.Windows.Forms.Label lblFirstDate;
        private System.Windows.Forms.DateTimePicker dtpFirst;
        private System.Windows.Forms.GroupBox gbSecond;
        private System.Windows.Forms.TextBox txtSecondCheck;
        private System.Windows.Forms.Label lblSecondMan;
        private System.Windows.Forms.TextBox txtSecondMan;
        private System.Windows.Forms.Label lblSecondDate;
        private System.Windows.Forms.DateTimePicker dtpSecond;
        private System.Windows.Forms.GroupBox gbThird;
        private System.Windows.Forms.TextBox txtThirdCheck;
        private System.Windows.Forms.Label lblThirdMan;
        private System.Windows.Forms.TextBox txtThirdMan;
        private System.Windows.Forms.Label lblThirdDate;
        private System.Windows.Forms.DateTimePicker dtpThird;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
