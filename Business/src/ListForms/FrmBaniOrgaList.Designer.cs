namespace Business.ListForms
{
    partial class FrmBaniOrgaList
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

        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnA = new System.Windows.Forms.Button();
            this.btnC = new System.Windows.Forms.Button();
            this.bntnew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(3, 4);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(469, 485);
            this.pnlGrid.TabIndex = 0;
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(338, 500);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 1;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(405, 500);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 2;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // bntnew
            // 
            this.bntnew.Location = new System.Drawing.Point(12, 500);
            this.bntnew.Name = "bntnew";
            this.bntnew.Size = new System.Drawing.Size(65, 25);
            this.bntnew.TabIndex = 12;
            this.bntnew.Text = "新建(&N)";
            this.bntnew.UseVisualStyleBackColor = true;
            this.bntnew.Visible = false;
            this.bntnew.Click += new System.EventHandler(this.bntnew_Click);
            // 
            // FrmBaniOrgaList
            // 
            this.ClientSize = new System.Drawing.Size(474, 530);
            this.Controls.Add(this.bntnew);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBaniOrgaList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位";
            this.Load += new System.EventHandler(this.FrmBaniOrgaList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button bntnew;
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;
    }
}
