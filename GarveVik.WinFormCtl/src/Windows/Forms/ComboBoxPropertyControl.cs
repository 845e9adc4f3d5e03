/*
 * Lays out a panel for two combo box settings: a drop-down list for the style and a text box for
 * the maximum drop-down item count. It holds no logic of its own; its controls are internal, so
 * other code in the assembly fills them and reads them back.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Provides a user control for modify ComboBox's some properties.
	/// </summary>
	public class ComboBoxPropertyControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null because InitializeComponent adds nothing to it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Label lblStyle;
		/// <summary>
		/// The items are the ComboBoxStyle names in enum order, added by the owner.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbStyle;
		internal System.Windows.Forms.Label lblMaxDropDownItems;
		internal System.Windows.Forms.TextBox txtMaxDropDownItems;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ComboBoxPropertyControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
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
			this.lblStyle = new System.Windows.Forms.Label();
			this.cmbStyle = new System.Windows.Forms.ComboBox();
			this.lblMaxDropDownItems = new System.Windows.Forms.Label();
			this.txtMaxDropDownItems = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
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
			this.cmbStyle.Location = new System.Drawing.Point(92, 7);
			this.cmbStyle.Name = "cmbStyle";
			this.cmbStyle.Size = new System.Drawing.Size(129, 20);
			this.cmbStyle.TabIndex = 1;
			// 
			// lblMaxDropDownItems
			// 
			this.lblMaxDropDownItems.AutoSize = true;
			this.lblMaxDropDownItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxDropDownItems.Location = new System.Drawing.Point(4, 39);
			this.lblMaxDropDownItems.Name = "lblMaxDropDownItems";
			this.lblMaxDropDownItems.Size = new System.Drawing.Size(85, 17);
			this.lblMaxDropDownItems.TabIndex = 66;
			this.lblMaxDropDownItems.Text = "下拉列表项数:";
			// 
			// txtMaxDropDownItems
			// 
			this.txtMaxDropDownItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMaxDropDownItems.Location = new System.Drawing.Point(92, 35);
			this.txtMaxDropDownItems.Name = "txtMaxDropDownItems";
			this.txtMaxDropDownItems.Size = new System.Drawing.Size(129, 21);
			this.txtMaxDropDownItems.TabIndex = 2;
			this.txtMaxDropDownItems.Text = "";
			// 
			// ComboBoxPropertyControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtMaxDropDownItems,
																		  this.lblMaxDropDownItems,
																		  this.lblStyle,
																		  this.cmbStyle});
			this.Name = "ComboBoxPropertyControl";
			this.Size = new System.Drawing.Size(228, 119);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
