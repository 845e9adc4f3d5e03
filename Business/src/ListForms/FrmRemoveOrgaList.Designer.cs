namespace Business.ListForms
{
    partial class FrmRemoveOrgaList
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
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.bntnew = new System.Windows.Forms.Button();
            this.btnModi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(1, 2);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(447, 451);
            this.pnlGrid.TabIndex = 3;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(384, 458);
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
            this.btnA.Location = new System.Drawing.Point(322, 458);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 9;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // bntnew
            // 
            this.bntnew.Location = new System.Drawing.Point(12, 458);
            this.bntnew.Name = "bntnew";
            this.bntnew.Size = new System.Drawing.Size(65, 25);
            this.bntnew.TabIndex = 11;
            this.bntnew.Text = "新建(&N)";
            this.bntnew.UseVisualStyleBackColor = true;
            this.bntnew.Click += new System.EventHandler(this.bntnew_Click);
            // 
            // btnModi
            // 
            this.btnModi.Location = new System.Drawing.Point(83, 459);
            this.btnModi.Name = "btnModi";
            this.btnModi.Size = new System.Drawing.Size(65, 25);
            this.btnModi.TabIndex = 12;
            this.btnModi.Text = "修改(&M)";
            this.btnModi.UseVisualStyleBackColor = true;
            this.btnModi.Click += new System.EventHandler(this.btnModi_Click);
            // 
            // FrmRemoveOrgaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 486);
            this.Controls.Add(this.btnModi);
            this.Controls.Add(this.bntnew);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRemoveOrgaList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拆迁人";
            this.Load += new System.EventHandler(this.FrmRemoveOrgaList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.Button bntnew;
        private System.Windows.Forms.Button btnModi;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;
    }
}
