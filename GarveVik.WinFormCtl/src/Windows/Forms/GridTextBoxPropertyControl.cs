/*
 * Designer-built panel for editing grid text box settings: a drop-down list for the style, plus
 * text boxes for maximum length, drop-down grid width and maximum drop-down items, each beside a
 * label. The inputs are internal fields, so other code in the assembly fills and reads them.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Provides a user control for modify GridTextBox's some properties.
	/// </summary>
	public class GridTextBoxPropertyControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.TextBox txtDropDownGridWidth;
		internal System.Windows.Forms.Label lblDropDownGridWidth;
		internal System.Windows.Forms.Label lblStyle;
		internal System.Windows.Forms.ComboBox cmbStyle;
		internal System.Windows.Forms.TextBox txtMaxDropDownItems;
		internal System.Windows.Forms.Label lblMaxDropDownItems;
		internal System.Windows.Forms.Label lblMaxLength;
		internal System.Windows.Forms.TextBox txtMaxLength;

	    /// <summary>
	    /// Constructor.
	    /// </summary>
		public GridTextBoxPropertyControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The components field stays null unless designer components are added to it, hence
			// the null check.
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
			this.txtDropDownGridWidth = new System.Windows.Forms.TextBox();
			this.lblDropDownGridWidth = new System.Windows.Forms.Label();
			this.lblStyle = new System.Windows.Forms.Label();
			this.cmbStyle = new System.Windows.Forms.ComboBox();
			this.txtMaxDropDownItems = new System.Windows.Forms.TextBox();
			this.lblMaxDropDownItems = new System.Windows.Forms.Label();
			this.lblMaxLength = new System.Windows.Forms.Label();
			this.txtMaxLength = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtDropDownGridWidth
			// 
			this.txtDropDownGridWidth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDropDownGridWidth.Location = new System.Drawing.Point(92, 63);
			this.txtDropDownGridWidth.Name = "txtDropDownGridWidth";
			this.txtDropDownGridWidth.Size = new System.Drawing.Size(129, 21);
			this.txtDropDownGridWidth.TabIndex = 3;
			this.txtDropDownGridWidth.Text = "";
			// 
			// lblDropDownGridWidth
			// 
			this.lblDropDownGridWidth.AutoSize = true;
			this.lblDropDownGridWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDropDownGridWidth.Location = new System.Drawing.Point(5, 67);
			this.lblDropDownGridWidth.Name = "lblDropDownGridWidth";
			this.lblDropDownGridWidth.Size = new System.Drawing.Size(85, 17);
			this.lblDropDownGridWidth.TabIndex = 66;
			this.lblDropDownGridWidth.Text = "下拉列表宽度:";
			// 
			// lblStyle
			// 
			this.lblStyle.AutoSize = true;
			this.lblStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStyle.Location = new System.Drawing.Point(5, 11);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(60, 17);
			this.lblStyle.TabIndex = 65;
			this.lblStyle.Text = "控件样式:";
			// 
			// cmbStyle
			// 
			this.cmbStyle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStyle.DropDownWidth = 210;
			this.cmbStyle.Location = new System.Drawing.Point(92, 7);
			this.cmbStyle.Name = "cmbStyle";
			this.cmbStyle.Size = new System.Drawing.Size(129, 20);
			this.cmbStyle.TabIndex = 1;
			// 
			// txtMaxDropDownItems
			// 
			this.txtMaxDropDownItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMaxDropDownItems.Location = new System.Drawing.Point(92, 91);
			this.txtMaxDropDownItems.Name = "txtMaxDropDownItems";
			this.txtMaxDropDownItems.Size = new System.Drawing.Size(129, 21);
			this.txtMaxDropDownItems.TabIndex = 4;
			this.txtMaxDropDownItems.Text = "";
			// 
			// lblMaxDropDownItems
			// 
			this.lblMaxDropDownItems.AutoSize = true;
			this.lblMaxDropDownItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxDropDownItems.Location = new System.Drawing.Point(4, 95);
			this.lblMaxDropDownItems.Name = "lblMaxDropDownItems";
			this.lblMaxDropDownItems.Size = new System.Drawing.Size(85, 17);
			this.lblMaxDropDownItems.TabIndex = 68;
			this.lblMaxDropDownItems.Text = "下拉列表项数:";
			// 
			// lblMaxLength
			// 
			this.lblMaxLength.AutoSize = true;
			this.lblMaxLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxLength.Location = new System.Drawing.Point(5, 39);
			this.lblMaxLength.Name = "lblMaxLength";
			this.lblMaxLength.Size = new System.Drawing.Size(60, 17);
			this.lblMaxLength.TabIndex = 70;
			this.lblMaxLength.Text = "最大长度:";
			// 
			// txtMaxLength
			// 
			this.txtMaxLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMaxLength.Location = new System.Drawing.Point(92, 35);
			this.txtMaxLength.Name = "txtMaxLength";
			this.txtMaxLength.Size = new System.Drawing.Size(129, 21);
			this.txtMaxLength.TabIndex = 2;
			this.txtMaxLength.Text = "";
			// 
			// GridTextBoxPropertyControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblMaxLength,
																		  this.txtMaxLength,
																		  this.txtMaxDropDownItems,
																		  this.lblMaxDropDownItems,
																		  this.txtDropDownGridWidth,
																		  this.lblDropDownGridWidth,
																		  this.lblStyle,
																		  this.cmbStyle});
			this.Name = "GridTextBoxPropertyControl";
			this.Size = new System.Drawing.Size(228, 119);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
