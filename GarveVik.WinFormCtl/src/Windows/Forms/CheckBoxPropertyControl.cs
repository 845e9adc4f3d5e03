using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms {
    /// <summary>
    /// Property editor with a single drop-down list for a check state. cmbChecked is created empty
    /// here, so its items come from outside. The fields are internal so code in this assembly can
    /// fill and read them.
    /// </summary>
    public class CheckBoxPropertyControl : System.Windows.Forms.UserControl {
        internal System.Windows.Forms.Label lblStyle;
        internal System.Windows.Forms.ComboBox cmbChecked;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The constructor of the CheckBoxPropertyControl class.
        /// </summary>
        public CheckBoxPropertyControl() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                // components stays null because the designer code registers none; this check
                // covers that case.
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cmbChecked = new System.Windows.Forms.ComboBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbChecked
            // 
            this.cmbChecked.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.cmbChecked.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChecked.Location = new System.Drawing.Point(92, 7);
            this.cmbChecked.Name = "cmbChecked";
            this.cmbChecked.Size = new System.Drawing.Size(129, 20);
            this.cmbChecked.TabIndex = 0;
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStyle.Location = new System.Drawing.Point(5, 11);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(60, 17);
            this.lblStyle.TabIndex = 68;
            this.lblStyle.Text = "复选状态:";
            // 
            // CheckBoxPropertyControl
            // 
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.cmbChecked);
            this.Name = "CheckBoxPropertyControl";
            this.Size = new System.Drawing.Size(228, 34);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
