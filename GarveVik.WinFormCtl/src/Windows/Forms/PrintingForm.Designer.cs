using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Printing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class PrintingForm : Form
    {
        // Form 重写 Dispose，以清理组件列表。

        public PrintingForm()
        {
            InitializeComponent();
        }

        internal System.Windows.Forms.PrintPreviewControl PrintPreviewControl1;
        internal ComboBox cmbColumns;
        internal Label Label2;
        internal Label Label1;
        internal ComboBox cmbCurrentPage;
        internal ComboBox cmbZoom;
        internal Button btnCancel;
        internal Button btnPrint;
        internal Button btnPrintingSettings;
        internal Label lblColumns;
        internal System.Windows.Forms.PrintDialog PrintDialog1;
        //注意: 以下过程是 Windows 设计器所必需的
        private System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Under Mono the preview leaves its preview controller on the document, which a later
        // Print() or preview would use: the document leaves the preview without it.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            PrintPreviewControl1.Document.PrintController = new StandardPrintController();
            base.OnFormClosed(e);
        }
        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器修改它。  
        //不要使用代码编辑器修改它。
        private void InitializeComponent()
        {
            PrintPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            lblColumns = new Label();
            cmbColumns = new ComboBox();
            Label2 = new Label();
            Label1 = new Label();
            cmbCurrentPage = new ComboBox();
            cmbZoom = new ComboBox();
            btnCancel = new Button();
            btnPrintingSettings = new Button();
            btnPrint = new Button();
            PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            //
            //PrintPreviewControl1
            //
            this.PrintPreviewControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.PrintPreviewControl1.AutoZoom = false;
            this.PrintPreviewControl1.Location = new System.Drawing.Point(2, 32);
            this.PrintPreviewControl1.Name = "PrintPreviewControl1";
            this.PrintPreviewControl1.Size = new System.Drawing.Size(756, 492);
            this.PrintPreviewControl1.TabIndex = 5;
            this.PrintPreviewControl1.TabStop = false;
            this.PrintPreviewControl1.Zoom = 0.3f;
            //
            //lblColumns
            //
            this.lblColumns.AutoSize = true;
            this.lblColumns.FlatStyle = FlatStyle.System;
            this.lblColumns.Location = new System.Drawing.Point(464, 9);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(79, 17);
            this.lblColumns.TabIndex = 19;
            this.lblColumns.Text = "水平方向显示";
            this.lblColumns.TextAlign = ContentAlignment.MiddleLeft;
            this.lblColumns.Visible = false;
            //
            //cmbColumns
            //
            this.cmbColumns.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColumns.Location = new System.Drawing.Point(546, 6);
            this.cmbColumns.MaxDropDownItems = 24;
            this.cmbColumns.Name = "cmbColumns";
            this.cmbColumns.Size = new System.Drawing.Size(88, 20);
            this.cmbColumns.TabIndex = 18;
            this.cmbColumns.Visible = false;
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.FlatStyle = FlatStyle.System;
            this.Label2.Location = new System.Drawing.Point(336, 9);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(29, 17);
            this.Label2.TabIndex = 17;
            this.Label2.Text = "显示";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.FlatStyle = FlatStyle.System;
            this.Label1.Location = new System.Drawing.Point(205, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(29, 17);
            this.Label1.TabIndex = 15;
            this.Label1.Text = "缩放";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //cmbCurrentPage
            //
            this.cmbCurrentPage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrentPage.Location = new System.Drawing.Point(368, 6);
            this.cmbCurrentPage.MaxDropDownItems = 24;
            this.cmbCurrentPage.Name = "cmbCurrentPage";
            this.cmbCurrentPage.Size = new System.Drawing.Size(88, 20);
            this.cmbCurrentPage.TabIndex = 16;
            //
            //cmbZoom
            //
            this.cmbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbZoom.Items.AddRange(new object[] {
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "200%",
            "适合窗口"});
            this.cmbZoom.Location = new System.Drawing.Point(239, 6);
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size(88, 20);
            this.cmbZoom.TabIndex = 13;
            //
            //btnCancel
            //
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(662, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "关闭(&C)";
            //
            //btnPrintingSettings
            //
            this.btnPrintingSettings.FlatStyle = FlatStyle.System;
            this.btnPrintingSettings.Location = new System.Drawing.Point(105, 4);
            this.btnPrintingSettings.Name = "btnPrintingSettings";
            this.btnPrintingSettings.Size = new System.Drawing.Size(90, 25);
            this.btnPrintingSettings.TabIndex = 12;
            this.btnPrintingSettings.Text = "页面设置(&S)";
            //
            //btnPrint
            //
            this.btnPrint.FlatStyle = FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(8, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 25);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "打印(&P)";
            //
            //PrintingForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 526);
            this.Controls.Add(lblColumns);
            this.Controls.Add(Label2);
            this.Controls.Add(Label1);
            this.Controls.Add(cmbColumns);
            this.Controls.Add(cmbCurrentPage);
            this.Controls.Add(cmbZoom);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnPrintingSettings);
            this.Controls.Add(btnPrint);
            this.Controls.Add(this.PrintPreviewControl1);
            this.Name = "F_SheetPrint";
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "打印预览";
            this.ResumeLayout(false);
        }
    }
}
