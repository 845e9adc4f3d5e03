/*
 * Designer-built panel with a maximum length text box and a zero-padding check box, exposed as
 * internal fields for other code in the assembly to set and read.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Provides a user control for modify TextBox's some properties.
	/// </summary>
	public class TextBoxPropertyControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Label lblMaxLength;
		internal System.Windows.Forms.CheckBox chkFillUpVacanciesByZero;
		internal System.Windows.Forms.TextBox txtMaxLength;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextBoxPropertyControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on the managed path, and the base call runs on both
			// paths.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMaxLength = new System.Windows.Forms.Label();
			this.chkFillUpVacanciesByZero = new System.Windows.Forms.CheckBox();
			this.txtMaxLength = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblMaxLength
			// 
			this.lblMaxLength.AutoSize = true;
			this.lblMaxLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxLength.Location = new System.Drawing.Point(5, 11);
			this.lblMaxLength.Name = "lblMaxLength";
			this.lblMaxLength.Size = new System.Drawing.Size(60, 17);
			this.lblMaxLength.TabIndex = 61;
			this.lblMaxLength.Text = "最大长度:";
			// 
			// chkFillUpVacanciesByZero
			// 
			this.chkFillUpVacanciesByZero.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkFillUpVacanciesByZero.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFillUpVacanciesByZero.Location = new System.Drawing.Point(92, 35);
			this.chkFillUpVacanciesByZero.Name = "chkFillUpVacanciesByZero";
			this.chkFillUpVacanciesByZero.Size = new System.Drawing.Size(129, 21);
			this.chkFillUpVacanciesByZero.TabIndex = 2;
			this.chkFillUpVacanciesByZero.Text = "位数不足时用零补齐";
			// 
			// txtMaxLength
			// 
			this.txtMaxLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMaxLength.Location = new System.Drawing.Point(92, 7);
			this.txtMaxLength.Name = "txtMaxLength";
			this.txtMaxLength.Size = new System.Drawing.Size(129, 21);
			this.txtMaxLength.TabIndex = 1;
			this.txtMaxLength.Text = "";
			// 
			// TextBoxPropertyControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblMaxLength,
																		  this.chkFillUpVacanciesByZero,
																		  this.txtMaxLength});
			this.Name = "TextBoxPropertyControl";
			this.Size = new System.Drawing.Size(228, 63);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
