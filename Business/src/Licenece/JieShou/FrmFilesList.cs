/*
 * Shows the file-list rows stored for one program id in a details list, and opens an electronic
 * entry by writing its stored bytes to a temporary file. Loading the form and pressing the refresh
 * button both call GetAllFileList. That method reads the Biz_LicFileList rows for the parsed id
 * and adds one item per row, keeping the row in the item's Tag. A double-click reads the row back
 * from Tag and, for type 1, writes binaryC to a randomly named file in the tmpfiles folder and
 * opens it with the shell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;

namespace Business.Licenece.JieShou
{
    public class FrmFilesList : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        /// <summary>
        /// Kept as text and parsed to long in GenernateAllFileList's query; a non-numeric value
        /// leaves the parsed id at 0, so the query then asks for nProgId = 0.
        /// </summary>
        private string nProgramId = string.Empty;//分包Id

        private System.ComponentModel.IContainer components = null;

        public FrmFilesList(string nProgramId)
        {
            InitializeComponent();
            this.nProgramId = nProgramId;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //获取当前所有文件清单
        private void GetAllFileList()
        {
            // Clearing first makes the refresh button replace the rows instead of appending a
            // second copy of them.
            listFiles.Items.Clear();
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Application, CommonVariable.ConnectionString);
            Biz_LicFileList biz_LicFileList = new Biz_LicFileList();
            long programId;
            long.TryParse(nProgramId, out programId);
            string sql = "SELECT *  FROM Biz_LicFileList  WHERE nProgId = "+ programId;
            biz_LicFileList = (Biz_LicFileList)dbOperator.Read(typeof(Biz_LicFileList), biz_LicFileList._Biz_LicFileList.TableName, sql);
            foreach (Biz_LicFileList.Biz_LicFileListRow od in biz_LicFileList._Biz_LicFileList.Rows)
            {
                ListViewItem item = new ListViewItem();
                ListViewItem.ListViewSubItem lsiItemA = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem lsiItemS = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem lsiItemN = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem lsiMemo = new ListViewItem.ListViewSubItem();

                // Sub-item 0 is the item's own text, so these adds make indexes 1 to 3 available
                // for the type, count and memo columns.
                item.SubItems.Add(lsiItemA);
                item.SubItems.Add(lsiItemS);
                item.SubItems.Add(lsiItemN);
                item.SubItems.Add(lsiMemo);

                item.SubItems[0].Text = od.sFileName.Trim();
                string strTmpFiletype = string.Empty;
                // Type 0 shows as paper and type 1 as electronic; any other value leaves the type
                // column empty.
                switch (Convert.ToInt32(od.nFileType))
                {
                    case 0: strTmpFiletype = "纸质";
                        break;
                    case 1: strTmpFiletype = "电子档";
                        break;
                }
                item.SubItems[1].Text = strTmpFiletype;
                // A typed row accessor throws when the column holds DBNull, so an empty count or
                // memo leaves its cell blank instead of stopping the loop.
                try
                {
                    item.SubItems[2].Text = ((int)od.nFileNum).ToString();
                }
                catch { }
                try
                {
                    item.SubItems[3].Text = od.sMemo;
                }
                catch { }

                // Keeping the row in Tag lets listFiles_DoubleClick reach the type, extension and
                // bytes without querying again.
                item.Tag = od;
                this.listFiles.Items.Add(item);
            }
            biz_LicFileList.Dispose();
            dbOperator.Dispose();
        }
        private void FrmFilesList_Load(object sender, EventArgs e)
        {
            this.GetAllFileList();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            GetAllFileList();
        }

        private void listFiles_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is false, so the first selected item is the one that was double-clicked.
            if (this.listFiles.SelectedItems[0] != null)
            {
                Biz_LicFileList.Biz_LicFileListRow od = (Biz_LicFileList.Biz_LicFileListRow)this.listFiles.SelectedItems[0].Tag;
                // Only electronic entries (type 1) have stored content to open; a double-click on
                // a paper entry does nothing.
                if (od.nFileType == 1)
                {
                    // The folder is created if needed and emptied on each open, so earlier opened
                    // copies are removed; the stored extension is kept so the shell can choose the
                    // matching application.
                    PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");
                    PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");
                    string strPath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\"+ FileHelper.GetRandomFilenName() + od.sFileExtension.Trim();
                    if (FileHelper.FileWriteBinary(strPath, od.binaryC))
                    {
                            // Runs only when the bytes were written; starting a document path
                            // opens it with the application registered for its extension.
                            Process.Start(strPath);
                    }
                }
            }
        }

        private void listFiles_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Putting the current width back as the new width stops the user from resizing any
            // column.
            e.NewWidth = this.listFiles.Columns[e.ColumnIndex].Width;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.listFiles);
            this.groupBox1.Controls.Add(this.btnCheck);
            this.groupBox1.Location = new System.Drawing.Point(1, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(456, 514);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listFiles.LabelWrap = false;
            this.listFiles.Location = new System.Drawing.Point(6, 10);
            this.listFiles.MultiSelect = false;
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(444, 469);
            this.listFiles.TabIndex = 0;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            this.listFiles.View = System.Windows.Forms.View.Details;
            this.listFiles.DoubleClick += new System.EventHandler(this.listFiles_DoubleClick);
            this.listFiles.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listFiles_ColumnWidthChanging);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "文档名";
            this.columnHeader1.Width = 190;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "文档类型";
            this.columnHeader2.Width = 70;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(6, 485);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "更新";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(368, 485);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "份数";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "备注";
            this.columnHeader4.Width = 50;
            // 
            // FrmFilesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 513);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFilesList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收件清单";
            this.Load += new System.EventHandler(this.FrmFilesList_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
