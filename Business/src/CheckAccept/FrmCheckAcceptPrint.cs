/*
 * Lets the user pick a project and one of its acceptance items, then passes both ids to
 * FrmCheckAcceptPrintList as the next wizard step. Callers may set Nprogid and NMainId before
 * showing the form, because Load reads them to show the project name, fill the item list and
 * preselect an item. The picker button replaces the project id, clears the item id and refills the
 * list. Next checks that both choices exist, hides this form, shows the next one modally and
 * closes this one once it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using AxSHDocVw;
using Business.ListForms;
using Business.TempletOperate;
using System.Data.SqlClient;
using Common.DataStructure;

namespace Business.CheckAccept
{
    public class FrmCheckAcceptPrint : Form
    {
        private System.Windows.Forms.ComboBox cmbShouJian;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBProgram;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components = null;

        private string nMainId = string.Empty;

        public string NMainId
        {
            get { return nMainId; }
            set { nMainId = value; }
        }

        private string nprogid = string.Empty;

        public string Nprogid
        {
            get { return nprogid; }
            set { nprogid = value; }
        }
        public FrmCheckAcceptPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the project name into the read-only project box and loads the project's acceptance
        /// items into the combo, with nId as value and sFileName as text. With no project id
        /// nothing is read, so the project box stays blank and Next refuses to continue.
        /// </summary>
        private void FillcmbShouJian()
        {
            if (nprogid != "")
            {
                Brinolor.DbLink.IDbOperator DbO = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Normal, Brinolor.DbLink.CommonVariable.ConnectionString);

                string sqlstr = "select sPragramName from  Biz_Program where nProgramId =  " + this.nprogid;

                gTBProgram.Text = DbO.QueryScalar(sqlstr);

                sqlstr = "SELECT nId, sFileName FROM Biz_AcceptItem WHERE nProgId = " + this.nprogid;
                Common.DataStructure.Biz_AcceptItem tTable = (Common.DataStructure.Biz_AcceptItem)DbO.Read(typeof(Common.DataStructure.Biz_AcceptItem), "Biz_AcceptItem", sqlstr);

                // The list is cleared before the row check, so a project without items leaves an
                // empty list instead of the previous project's entries.
                cmbShouJian.Items.Clear();
                if (tTable._Biz_AcceptItem.Rows.Count > 0)
                {
                    ComboxOperate.InitCombox(cmbShouJian, tTable._Biz_AcceptItem, tTable._Biz_AcceptItem.nIdColumn.ColumnName, tTable._Biz_AcceptItem.sFileNameColumn.ColumnName);
                    if (this.nMainId != string.Empty)
                    {
                        cmbShouJian.SelectedIndex = ComboxOperate.FindByValue(cmbShouJian, this.nMainId);
                    } 
                }
            }


        }
        private void FrmCheckAcceptPrint_Load(object sender, EventArgs e)
        {
            FillcmbShouJian();


        }

        /// <summary>
        /// 查询项目
        /// </summary>
        private void gTBProgram_ButtonClick(object sender, EventArgs e)
        {
            FrmProgList tFrmProgList = new FrmProgList();
            tFrmProgList.GetSetSql = "SELECT * FROM Biz_Program WHERE bVoid = 1";
            tFrmProgList.EnableBtn(4);
            tFrmProgList.ShowDialog();
            string selectProg = tFrmProgList.ProgIds;
            // Splitting on commas gives one part for a single id. An empty selection means the
            // picker was closed without choosing, so the current project is kept.
            if (string.IsNullOrEmpty(selectProg))
            {
                return;
            }
            if (selectProg.Split(',').Length == 1)
            {
                this.nprogid = tFrmProgList.ProgIds;
                // The old item id belongs to the previous project, so it is dropped before the
                // refill tries to preselect it.
                nMainId = string.Empty;
                FillcmbShouJian();
            }
            else
            {
                // Choosing more than one id only warns; the current project and list stay as they
                // were.
                MsgHelper.WarnMSG("必须且只能选择一个项目");
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (gTBProgram.Text == "")
            {
                MsgHelper.WarnMSG("请选择项目!");
                return;
            }
            if (cmbShouJian.SelectedItem == null)
            {
                MsgHelper.WarnMSG("请选择收件!");
                return;
            }

            // The form is hidden rather than closed while the next step runs modally; Close
            // follows once that dialog returns, whatever its result.
            this.Hide();
            FrmCheckAcceptPrintList tFrmCheckAcceptPrintList = new FrmCheckAcceptPrintList();
            // The cast relies on InitCombox having filled the combo with ComboBoxItem entries.
            tFrmCheckAcceptPrintList.NMainId = ((ComboBoxItem)cmbShouJian.SelectedItem).Value;
            tFrmCheckAcceptPrintList.Nprogid = this.nprogid;
            tFrmCheckAcceptPrintList.ShowDialog();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.cmbShouJian = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.gTBProgram = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbShouJian
            // 
            this.cmbShouJian.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbShouJian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShouJian.FormattingEnabled = true;
            this.cmbShouJian.Location = new System.Drawing.Point(99, 61);
            this.cmbShouJian.Name = "cmbShouJian";
            this.cmbShouJian.Size = new System.Drawing.Size(248, 20);
            this.cmbShouJian.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(272, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Location = new System.Drawing.Point(181, 100);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // gTBProgram
            // 
            this.gTBProgram.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gTBProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBProgram.DropDownGridWidth = 192;
            this.gTBProgram.Filter = null;
            this.gTBProgram.FilterHeader = null;
            this.gTBProgram.Location = new System.Drawing.Point(99, 13);
            this.gTBProgram.MaxDropDownItems = 8;
            this.gTBProgram.MaxLength = 32767;
            this.gTBProgram.MessageBlocked = false;
            this.gTBProgram.Multiline = false;
            this.gTBProgram.Name = "gTBProgram";
            this.gTBProgram.Numeric = false;
            this.gTBProgram.NumericType = default(GarveVik.WinFormCtl.Windows.Forms.NumericType);
            this.gTBProgram.ReadOnly = true;
            this.gTBProgram.SelectionLength = 0;
            this.gTBProgram.SelectionStart = 0;
            this.gTBProgram.Size = new System.Drawing.Size(248, 21);
            this.gTBProgram.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBProgram.TabIndex = 9;
            this.gTBProgram.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBProgram.ButtonClick += new System.EventHandler(this.gTBProgram_ButtonClick);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "请选择验收收件";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "请选择项目";
            // 
            // FrmCheckAcceptPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 137);
            this.Controls.Add(this.cmbShouJian);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.gTBProgram);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckAcceptPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验收打印/导出向导";
            this.Load += new System.EventHandler(this.FrmCheckAcceptPrint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
