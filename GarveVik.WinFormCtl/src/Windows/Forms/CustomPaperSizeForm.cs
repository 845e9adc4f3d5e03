/*
 * Lays out a fixed-size dialog, centred on its parent and kept off the taskbar. It has a name box
 * limited to 100 characters, width and height boxes that right-align their text beside 毫米 labels,
 * and two buttons. Enter clicks 确定 and Esc clicks 关闭 through AcceptButton and CancelButton. The
 * width and height boxes accept any text, and nothing here parses them.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 自定义纸张对话框：名称、宽度和高度（毫米）。Like PrintingSettingsForm it has no logic of
    /// its own: the printing classes attach their add or modify handler to btnAccept, read the
    /// three text boxes and close the dialog themselves. 关闭 closes it without a change.
    /// </summary>
    public class CustomPaperSizeForm : Form
    {
        private Label lblCustomPaperName;
        internal TextBox txtCustomPaperName;
        private Label lblPaperWidth;
        internal TextBox txtPaperWidth;
        private Label lblPaperWidthUnit;
        private Label lblPaperHeight;
        internal TextBox txtPaperHeight;
        private Label lblPaperHeightUnit;
        internal Button btnAccept;
        internal Button btnClose;
        /// <summary>
        /// Stays null because InitializeComponent adds nothing to it, so Dispose only calls the
        /// base form.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CustomPaperSizeForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accept has no DialogResult, so it closes the dialog only where its handler does so;
        /// 关闭 carries DialogResult.Cancel and closes it by itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCustomPaperName = new Label();
            this.txtCustomPaperName = new TextBox();
            this.lblPaperWidth = new Label();
            this.txtPaperWidth = new TextBox();
            this.lblPaperWidthUnit = new Label();
            this.lblPaperHeight = new Label();
            this.txtPaperHeight = new TextBox();
            this.lblPaperHeightUnit = new Label();
            this.btnAccept = new Button();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.lblCustomPaperName.AutoSize = true;
            this.lblCustomPaperName.FlatStyle = FlatStyle.System;
            this.lblCustomPaperName.Location = new Point(12, 16);
            this.lblCustomPaperName.Name = "lblCustomPaperName";
            this.lblCustomPaperName.Size = new Size(53, 12);
            this.lblCustomPaperName.TabIndex = 0;
            this.lblCustomPaperName.Text = "纸张名称";
            this.txtCustomPaperName.Location = new Point(80, 12);
            this.txtCustomPaperName.MaxLength = 100;
            this.txtCustomPaperName.Name = "txtCustomPaperName";
            this.txtCustomPaperName.Size = new Size(160, 21);
            this.txtCustomPaperName.TabIndex = 1;
            this.lblPaperWidth.AutoSize = true;
            this.lblPaperWidth.FlatStyle = FlatStyle.System;
            this.lblPaperWidth.Location = new Point(12, 46);
            this.lblPaperWidth.Name = "lblPaperWidth";
            this.lblPaperWidth.Size = new Size(29, 12);
            this.lblPaperWidth.TabIndex = 2;
            this.lblPaperWidth.Text = "宽度";
            this.txtPaperWidth.Location = new Point(80, 42);
            this.txtPaperWidth.Name = "txtPaperWidth";
            this.txtPaperWidth.Size = new Size(120, 21);
            this.txtPaperWidth.TabIndex = 3;
            this.txtPaperWidth.TextAlign = HorizontalAlignment.Right;
            this.lblPaperWidthUnit.AutoSize = true;
            this.lblPaperWidthUnit.FlatStyle = FlatStyle.System;
            this.lblPaperWidthUnit.Location = new Point(206, 46);
            this.lblPaperWidthUnit.Name = "lblPaperWidthUnit";
            this.lblPaperWidthUnit.Size = new Size(29, 12);
            this.lblPaperWidthUnit.TabIndex = 4;
            this.lblPaperWidthUnit.Text = "毫米";
            this.lblPaperHeight.AutoSize = true;
            this.lblPaperHeight.FlatStyle = FlatStyle.System;
            this.lblPaperHeight.Location = new Point(12, 76);
            this.lblPaperHeight.Name = "lblPaperHeight";
            this.lblPaperHeight.Size = new Size(29, 12);
            this.lblPaperHeight.TabIndex = 5;
            this.lblPaperHeight.Text = "高度";
            this.txtPaperHeight.Location = new Point(80, 72);
            this.txtPaperHeight.Name = "txtPaperHeight";
            this.txtPaperHeight.Size = new Size(120, 21);
            this.txtPaperHeight.TabIndex = 6;
            this.txtPaperHeight.TextAlign = HorizontalAlignment.Right;
            this.lblPaperHeightUnit.AutoSize = true;
            this.lblPaperHeightUnit.FlatStyle = FlatStyle.System;
            this.lblPaperHeightUnit.Location = new Point(206, 76);
            this.lblPaperHeightUnit.Name = "lblPaperHeightUnit";
            this.lblPaperHeightUnit.Size = new Size(29, 12);
            this.lblPaperHeightUnit.TabIndex = 7;
            this.lblPaperHeightUnit.Text = "毫米";
            this.btnAccept.FlatStyle = FlatStyle.System;
            this.btnAccept.Location = new Point(84, 110);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(75, 23);
            this.btnAccept.TabIndex = 8;
            this.btnAccept.Text = "确定";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatStyle = FlatStyle.System;
            this.btnClose.Location = new Point(165, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.AcceptButton = this.btnAccept;
            this.AutoScaleBaseSize = new Size(6, 14);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(254, 146);
            base.Controls.Add(this.lblCustomPaperName);
            base.Controls.Add(this.txtCustomPaperName);
            base.Controls.Add(this.lblPaperWidth);
            base.Controls.Add(this.txtPaperWidth);
            base.Controls.Add(this.lblPaperWidthUnit);
            base.Controls.Add(this.lblPaperHeight);
            base.Controls.Add(this.txtPaperHeight);
            base.Controls.Add(this.lblPaperHeightUnit);
            base.Controls.Add(this.btnAccept);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CustomPaperSizeForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "自定义纸张";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
