namespace Business.RemoveOrga
{
    partial class FrmRemoveOrga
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
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolAdd = new System.Windows.Forms.ToolStripButton();
            this.toolmodi = new System.Windows.Forms.ToolStripButton();
            this.tooldel = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAdd,
            this.toolmodi,
            this.tooldel});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(561, 40);
            this.toolBar.TabIndex = 1;
            // 
            // toolAdd
            // 
            this.toolAdd.Image = global::Business.Properties.Resources.Add;
            this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAdd.Name = "toolAdd";
            this.toolAdd.Size = new System.Drawing.Size(33, 37);
            this.toolAdd.Text = "新增";
            this.toolAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
            // 
            // toolmodi
            // 
            this.toolmodi.Image = global::Business.Properties.Resources.Doc;
            this.toolmodi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmodi.Name = "toolmodi";
            this.toolmodi.Size = new System.Drawing.Size(33, 37);
            this.toolmodi.Text = "修改";
            this.toolmodi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolmodi.Click += new System.EventHandler(this.toolmodi_Click);
            // 
            // tooldel
            // 
            this.tooldel.Image = global::Business.Properties.Resources.Delete;
            this.tooldel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooldel.Name = "tooldel";
            this.tooldel.Size = new System.Drawing.Size(33, 37);
            this.tooldel.Text = "删除";
            this.tooldel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tooldel.Click += new System.EventHandler(this.tooldel_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(561, 333);
            this.panel1.TabIndex = 2;
            // 
            // FrmRemoveOrga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 375);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmRemoveOrga";
            this.Text = "拆迁人";
            this.Load += new System.EventHandler(this.FrmRemoveOrga_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolAdd;
        private System.Windows.Forms.ToolStripButton toolmodi;
        private System.Windows.Forms.ToolStripButton tooldel;
        private System.Windows.Forms.Panel panel1;
    }
}
