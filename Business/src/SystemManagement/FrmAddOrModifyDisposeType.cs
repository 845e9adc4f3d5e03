/*
 * Edits the name of one dispose-type row handed in by the caller and writes nothing to the
 * database itself. An nDisposeTypeId of -100 marks a new row: the title gets the add suffix and OK
 * also sets bUsed to 1. Otherwise the title gets the modify suffix and the text box is filled from
 * the row. OK checks that the trimmed name is not empty and stores it in the same row object,
 * which the caller reads back through CurrentnDisposeTypeId.
 */
using System;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

namespace Business.SystemManagement
{
    /// <summary>
    /// FrmAddOrModifyDisposeType
    /// </summary>
    public class FrmAddOrModifyDisposeType : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtDisposeTypeName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the caller's row instance, so every change made here is visible to the caller
        /// without copying.
        /// </summary>
        private Biz_DisposeType.Biz_DisposeTypeRow drCurrentnDisposeTypeId = null;


        public FrmAddOrModifyDisposeType(Biz_DisposeType.Biz_DisposeTypeRow drCurrentnDisposeTypeId)
        {
            InitializeComponent();
            this.drCurrentnDisposeTypeId = drCurrentnDisposeTypeId;
        }

        private void FrmAddOrModifyDisposeType_Load(object sender, EventArgs e)
        {
            // -100M is the new-row marker; a null row throws here on load.
            if (drCurrentnDisposeTypeId.nDisposeTypeId != -100M)
            {
                this.Text += "[修改]";
                GetInfo(this.drCurrentnDisposeTypeId);
            }
            else
            {
                this.Text += "[新增]";
            }
        }


        #region private void btnOk_Click(object sender, EventArgs e)

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckBeforeSubmit shows its own warning, so a failed check just returns and
                // leaves the form open.
                if (!CheckBeforeSubmit())
                //表单合法性的验证
                {
                    return;
                }

                //编辑
                if (this.drCurrentnDisposeTypeId.nDisposeTypeId != -100M)
                {
                    // An existing row changes only its name; its id and bUsed stay as they were.
                    this.drCurrentnDisposeTypeId.sDisposeType = this.txtDisposeTypeName.Text.Trim();
                    MsgHelper.InfoMSG("评分类别\"" + drCurrentnDisposeTypeId.sDisposeType.Trim() + "\"已修改!");
                    this.Close();
                }

                //添加
                else
                {
                    drCurrentnDisposeTypeId.bUsed = 1;
                    this.drCurrentnDisposeTypeId.sDisposeType = this.txtDisposeTypeName.Text.Trim();
                    // Keeps the -100 marker so the caller can still tell the row is new after the
                    // dialog closes.
                    this.drCurrentnDisposeTypeId.nDisposeTypeId = -100M;
                    MsgHelper.InfoMSG("新评分类别\"" + this.txtDisposeTypeName.Text.Trim() + "\"已添加!");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception while writing the row, such as a read-only column, shows as a
                // warning and the form stays open.
                MsgHelper.WarnMSG(ex.Message);
            }
        }
        #endregion


        #region private void btnCancel_Click(object sender, EventArgs e)

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


        #region // private void GetInfo(Biz_DisposeType.Biz_DisposeTypeRow drDisposeType)

        private void GetInfo(Biz_DisposeType.Biz_DisposeTypeRow drDisposeType)
        {
            try
            {
                // A typed row throws when sDisposeType is DBNull; the catch shows that as a
                // warning and leaves the box empty.
                this.txtDisposeTypeName.Text = drDisposeType.sDisposeType.Trim();
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        #endregion


        #region private bool CheckBeforeSubmit()

        private bool CheckBeforeSubmit()
        {
            bool flag = true;
            // Whitespace-only input counts as empty because it is trimmed first.
            if (txtDisposeTypeName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入评分类别名称!");
                return false;
            }
            return flag;
        }
        #endregion


        #region public Biz_DisposeType.Biz_DisposeTypeRow CurrentnDisposeTypeId

        /// <summary>
        /// Returns the same row reference passed to the constructor.
        /// </summary>
        public Biz_DisposeType.Biz_DisposeTypeRow CurrentnDisposeTypeId
        {
            get
            {
                return this.drCurrentnDisposeTypeId;
            }
        }
        #endregion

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtDisposeTypeName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.txtDisposeTypeName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(353, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(266, 47);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(175, 47);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtDisposeTypeName
            // 
            this.txtDisposeTypeName.Location = new System.Drawing.Point(68, 19);
            this.txtDisposeTypeName.Name = "txtDisposeTypeName";
            this.txtDisposeTypeName.Size = new System.Drawing.Size(281, 21);
            this.txtDisposeTypeName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "类别名称:";
            // 
            // FrmAddOrModifyDisposeType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 76);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOrModifyDisposeType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评分类别";
            this.Load += new System.EventHandler(this.FrmAddOrModifyDisposeType_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
