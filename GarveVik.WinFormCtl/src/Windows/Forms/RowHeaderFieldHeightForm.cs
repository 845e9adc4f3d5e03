/*
 * Fixed-size dialog with one text box for a height in millimetres, plus accept and cancel buttons.
 * Its StartPosition is Manual, so the opener places it.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// 行高对话框:以毫米为单位输入所选行标题字段的高度。
	/// RowHeader 打开它,在确定按钮的 Click 事件中读取 txtRowHeight 并关闭它。
	/// </summary>
	public class RowHeaderFieldHeightForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRowHeight;
		internal System.Windows.Forms.TextBox txtRowHeight;
		/// <summary>
		/// btnAccept sets no DialogResult, so Enter or a click leaves the form open until its Click
		/// handler closes it. Escape or btnCancel closes it with DialogResult.Cancel.
		/// </summary>
		internal System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public RowHeaderFieldHeightForm()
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
			this.lblRowHeight = new System.Windows.Forms.Label();
			this.txtRowHeight = new System.Windows.Forms.TextBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblRowHeight
			// 
			this.lblRowHeight.AutoSize = true;
			this.lblRowHeight.Location = new System.Drawing.Point(12, 15);
			this.lblRowHeight.Name = "lblRowHeight";
			this.lblRowHeight.TabIndex = 0;
			this.lblRowHeight.Text = "行高(毫米):";
			// 
			// txtRowHeight
			// 
			this.txtRowHeight.Location = new System.Drawing.Point(96, 12);
			this.txtRowHeight.Name = "txtRowHeight";
			this.txtRowHeight.Size = new System.Drawing.Size(90, 21);
			this.txtRowHeight.TabIndex = 1;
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
			// RowHeaderFieldHeightForm
			// 
			this.AcceptButton = this.btnAccept;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(200, 78);
			this.Controls.Add(this.lblRowHeight);
			this.Controls.Add(this.txtRowHeight);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RowHeaderFieldHeightForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "行高";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
