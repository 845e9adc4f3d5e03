/*
 * Builds a small fixed dialog with a width label, an internal text box and internal accept and
 * cancel buttons. Only the cancel button has a DialogResult, so the accept button closes the form
 * only if calling code does so.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// 列宽对话框:以毫米为单位输入所选列标题字段的宽度。
	/// ColumnHeader 打开它,在确定按钮的 Click 事件中读取 txtColumnWidth 并关闭它。
	/// </summary>
	public class ColumnHeaderFieldWidthForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblColumnWidth;
		internal System.Windows.Forms.TextBox txtColumnWidth;
		internal System.Windows.Forms.Button btnAccept;
		internal System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public ColumnHeaderFieldWidthForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblColumnWidth = new System.Windows.Forms.Label();
			this.txtColumnWidth = new System.Windows.Forms.TextBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblColumnWidth
			// 
			this.lblColumnWidth.AutoSize = true;
			this.lblColumnWidth.Location = new System.Drawing.Point(12, 15);
			this.lblColumnWidth.Name = "lblColumnWidth";
			this.lblColumnWidth.TabIndex = 0;
			this.lblColumnWidth.Text = "列宽(毫米):";
			// 
			// txtColumnWidth
			// 
			this.txtColumnWidth.Location = new System.Drawing.Point(96, 12);
			this.txtColumnWidth.Name = "txtColumnWidth";
			this.txtColumnWidth.Size = new System.Drawing.Size(90, 21);
			this.txtColumnWidth.TabIndex = 1;
			// 
			// btnAccept
			// 
			this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAccept.Location = new System.Drawing.Point(30, 44);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(75, 23);
			this.btnAccept.TabIndex = 2;
			this.btnAccept.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(111, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// ColumnHeaderFieldWidthForm
			// 
			this.AcceptButton = this.btnAccept;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(200, 78);
			this.Controls.Add(this.lblColumnWidth);
			this.Controls.Add(this.txtColumnWidth);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnHeaderFieldWidthForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "列宽";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
