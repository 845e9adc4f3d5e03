namespace Business.Report
{
    partial class FrmAskingForCheckResult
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.txtYear = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.gtBSelect = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.radiobyYear = new System.Windows.Forms.RadioButton();
            this.radiobyProg = new System.Windows.Forms.RadioButton();
            this.btnQuery = new System.Windows.Forms.Button();
            this.AllcheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblYear);
            this.groupBox1.Controls.Add(this.txtYear);
            this.groupBox1.Controls.Add(this.gtBSelect);
            this.groupBox1.Controls.Add(this.radiobyYear);
            this.groupBox1.Controls.Add(this.radiobyProg);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(393, 79);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(172, 55);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(17, 12);
            this.lblYear.TabIndex = 21;
            this.lblYear.Text = "年";
            // 
            // txtYear
            // 
            this.txtYear.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYear.Location = new System.Drawing.Point(98, 50);
            this.txtYear.Name = "txtYear";
            this.txtYear.Numeric = true;
            this.txtYear.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtYear.Size = new System.Drawing.Size(71, 21);
            this.txtYear.TabIndex = 20;
            // 
            // gtBSelect
            // 
            this.gtBSelect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtBSelect.DropDownGridWidth = 192;
            this.gtBSelect.Filter = null;
            this.gtBSelect.FilterHeader = null;
            this.gtBSelect.Location = new System.Drawing.Point(98, 23);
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
            this.gtBSelect.Size = new System.Drawing.Size(281, 21);
            this.gtBSelect.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gtBSelect.TabIndex = 13;
            this.gtBSelect.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtBSelect.ButtonClick += new System.EventHandler(this.gtBSelect_ButtonClick);
            // 
            // radiobyYear
            // 
            this.radiobyYear.AutoSize = true;
            this.radiobyYear.Location = new System.Drawing.Point(23, 51);
            this.radiobyYear.Name = "radiobyYear";
            this.radiobyYear.Size = new System.Drawing.Size(71, 16);
            this.radiobyYear.TabIndex = 11;
            this.radiobyYear.TabStop = true;
            this.radiobyYear.Text = "按验收年";
            this.radiobyYear.UseVisualStyleBackColor = true;
            // 
            // radiobyProg
            // 
            this.radiobyProg.AutoSize = true;
            this.radiobyProg.Checked = true;
            this.radiobyProg.Location = new System.Drawing.Point(25, 24);
            this.radiobyProg.Name = "radiobyProg";
            this.radiobyProg.Size = new System.Drawing.Size(59, 16);
            this.radiobyProg.TabIndex = 10;
            this.radiobyProg.TabStop = true;
            this.radiobyProg.Text = "按项目";
            this.radiobyProg.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(326, 85);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(55, 23);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // AllcheckBox
            // 
            this.AllcheckBox.AutoSize = true;
            this.AllcheckBox.Checked = true;
            this.AllcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllcheckBox.Location = new System.Drawing.Point(10, 87);
            this.AllcheckBox.Name = "AllcheckBox";
            this.AllcheckBox.Size = new System.Drawing.Size(72, 16);
            this.AllcheckBox.TabIndex = 4;
            this.AllcheckBox.Text = "使用条件";
            this.AllcheckBox.UseVisualStyleBackColor = true;
            // 
            // FrmAskingForCheckResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 112);
            this.Controls.Add(this.AllcheckBox);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAskingForCheckResult";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询条件";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radiobyYear;
        private System.Windows.Forms.RadioButton radiobyProg;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gtBSelect;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtYear;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.CheckBox AllcheckBox;
    }
}
