/*
 * Runs the first step of the print/export wizard: the user picks one project, then one
 * Biz_LicFileListMain entry of that project, and both ids are handed to FrmLicenecePrintList. A
 * caller may set Nprogid and NMainId before showing the form. On Load, FillcmbShouJian uses them
 * to show the project name and preselect the matching entry. Choosing a project through the button
 * on gTBProgram replaces nprogid, clears nMainId and refills the list. Next hides this form, shows
 * the next step modally, and closes this form once that step returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Business.ListForms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;

namespace Business.Licenece
{
    public class FrmLicenecePrint : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBProgram;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbShouJian;

        public FrmLicenecePrint()
        {
            InitializeComponent();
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gTBProgram = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbShouJian = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择项目";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(24, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "请选择收件";
            // 
            // gTBProgram
            // 
            this.gTBProgram.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gTBProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBProgram.DropDownGridWidth = 192;
            this.gTBProgram.Filter = null;
            this.gTBProgram.FilterHeader = null;
            this.gTBProgram.Location = new System.Drawing.Point(106, 13);
            this.gTBProgram.MaxDropDownItems = 8;
            this.gTBProgram.MaxLength = 32767;
            this.gTBProgram.MessageBlocked = false;
            this.gTBProgram.Multiline = false;
            this.gTBProgram.Name = "gTBProgram";
            this.gTBProgram.Numeric = false;
            this.gTBProgram.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.gTBProgram.ReadOnly = true;
            this.gTBProgram.SelectionLength = 0;
            this.gTBProgram.SelectionStart = 0;
            this.gTBProgram.Size = new System.Drawing.Size(248, 21);
            this.gTBProgram.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBProgram.TabIndex = 2;
            this.gTBProgram.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBProgram.ButtonClick += new System.EventHandler(this.gTBProgram_ButtonClick);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(188, 100);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(279, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbShouJian
            // 
            this.cmbShouJian.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShouJian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShouJian.FormattingEnabled = true;
            this.cmbShouJian.Location = new System.Drawing.Point(106, 61);
            this.cmbShouJian.Name = "cmbShouJian";
            this.cmbShouJian.Size = new System.Drawing.Size(248, 20);
            this.cmbShouJian.TabIndex = 6;
            // 
            // FrmLicenecePrint
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 139);
            this.Controls.Add(this.cmbShouJian);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.gTBProgram);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicenecePrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "许可证打印/导出向导";
            this.Load += new System.EventHandler(this.FrmLicenecePrint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Id of the entry to preselect, matched against item values by ComboxOperate.FindByValue;
        /// it is cleared whenever a new project is chosen.
        /// </summary>
        private string nMainId = string.Empty;

        public string NMainId
        {
            get { return nMainId; }
            set { nMainId = value; }
        }
        /// <summary>
        /// Project id as text. While it is empty, FillcmbShouJian does nothing.
        /// </summary>
        private string nprogid = string.Empty;

        public string Nprogid
        {
            get { return nprogid; }
            set { nprogid = value; }
        }
        /// <summary>
        /// 加载收件
        /// </summary>
        private void FillcmbShouJian()
        {
            // With no project set, the project box and the list keep whatever they already hold.
            if (nprogid != "")
            {
                IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.ReadWithoutTran, CommonVariable.ConnectionString);

                long progId;
                // If nprogid is not a number, TryParse sets progId to 0 and both queries filter on
                // 0.
                long.TryParse(nprogid, out progId);

                string strprog = "select sPragramName from  Biz_Program where nProgramId =  " + progId;

                string strsql = "SELECT nId, sFileName FROM Biz_LicFileListMain WHERE nProgId = " + progId;
                
                // The project name becomes the text of gTBProgram, and btnNext_Click treats empty
                // text as no project chosen.
                this.gTBProgram.Text = dbOperator.QueryScalar(strprog);

                Biz_LicFileListMain dt = (Biz_LicFileListMain)dbOperator.Read(typeof(Biz_LicFileListMain),
                   "Biz_LicFileListMain", strsql);
                dbOperator.Dispose();

                // Clearing first means a project with no entries leaves the list empty, so Next
                // warns instead of going on.
                cmbShouJian.Items.Clear();
                if (dt._Biz_LicFileListMain.Rows.Count > 0)
                {
                    // Builds the items from the nId and sFileName columns; btnNext_Click later
                    // casts the selected item to ComboBoxItem and passes its Value on.
                    ComboxOperate.InitCombox(cmbShouJian, dt._Biz_LicFileListMain, dt._Biz_LicFileListMain.nIdColumn.ColumnName, dt._Biz_LicFileListMain.sFileNameColumn.ColumnName);

                    if (nMainId != string.Empty)
                    {

                        // Preselects the entry whose value matches a preset nMainId.
                        cmbShouJian.SelectedIndex = ComboxOperate.FindByValue(cmbShouJian, nMainId);
                    }
                }
            }
        }

        private void FrmLicenecePrint_Load(object sender, EventArgs e)
        {
            FillcmbShouJian();
        }
        
        //加载项目
        private void gTBProgram_ButtonClick(object sender, EventArgs e)
        {
            FrmProgList frm = new FrmProgList();
            frm.GetSetSql = "SELECT * FROM Biz_Program WHERE bVoid = 1";
            frm.EnableBtn(4);
            // ShowDialog blocks until the list closes; ProgIds is read afterwards and holds the
            // chosen ids separated by commas.
            frm.ShowDialog();
            // Splitting a string with no comma, including an empty one, gives a single element. So
            // closing the list without a choice is handled first, and keeps the current project.
            if (string.IsNullOrEmpty(frm.ProgIds))
            {
                return;
            }
            string[] arr = frm.ProgIds.Split(char.Parse(","));
            if (arr.Length == 1)
            {
                // With exactly one id, it becomes the project, and nMainId is dropped so no entry
                // of the old project stays preselected; then the list reloads.
                nprogid = frm.ProgIds;
                nMainId = string.Empty;
                FillcmbShouJian();
            }
            else
            {
                // With two or more ids, the current project and list stay unchanged.
                MsgHelper.WarnMSG("必须且只能选择一个项目");
            }
        }
        //下一步
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The project is checked first and then the entry; each failed check only warns and
            // keeps the form open.
            if (this.gTBProgram.Text == "")
            {
                MsgHelper.WarnMSG("请选择项目!");
            }
            else if (cmbShouJian.SelectedItem == null)
            {
                MsgHelper.WarnMSG("请选择收件!");
            }
            else
            {
                // The form is hidden rather than closed while the next step runs modally, and
                // Close follows once that dialog returns.
                this.Hide();
                FrmLicenecePrintList frmLicenecePrintList = new FrmLicenecePrintList();
                frmLicenecePrintList.NMainId = ((ComboBoxItem)cmbShouJian.SelectedItem).Value;
                frmLicenecePrintList.Nprogid = nprogid;
                frmLicenecePrintList.ShowDialog();
                this.Close();
            }
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
