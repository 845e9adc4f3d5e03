/*
 * A Windows Forms dialog that builds the editing controls for one cell's settings on three tab
 * pages. The first page holds the name, data type, display format, alignment, wrapping and font
 * and colour pickers. The second holds border presets, one toggle per edge, middle line and
 * diagonal, and line style, colour and width. The third holds cell type, bound control type,
 * caption text and alignment, tab order, runtime flags and a caption width slider. The controls
 * are internal so other code in the assembly can fill them and read them back; no event handlers
 * are attached here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#pragma warning disable 612, 618

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// Only the constructor and Dispose run code; every other member is a control field set up by
	/// InitializeComponent.
	/// </summary>
	public class CellMatrixForm : System.Windows.Forms.Form
	{
		#region 窗体设计器生成的代码
		internal System.Windows.Forms.TabControl tcMergedCell;
		internal System.Windows.Forms.TabPage tpCommon;
		internal System.Windows.Forms.Label Label15;
		internal System.Windows.Forms.Label Label9;
		/// <summary>
		/// The display formats come from a fixed item list, so an item's position is its only tie
		/// to its meaning; inserting or reordering items shifts every SelectedIndex after it.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbFormatType;
		internal System.Windows.Forms.ComboBox cmbHorizontalAlignment;
		internal System.Windows.Forms.GroupBox grpFont;
		internal System.Windows.Forms.TextBox txtFontColor;
		internal System.Windows.Forms.Button btnFontColor;
		internal System.Windows.Forms.Button btnBackColor;
		internal System.Windows.Forms.TextBox txtBackColor;
		internal System.Windows.Forms.TextBox txtFont;
		internal System.Windows.Forms.Button btnFont;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.TabPage tpAdvanced;
		private System.Windows.Forms.Label label25;
		/// <summary>
		/// Unlike btnCancel, this button has no DialogResult, so a click does not close the dialog
		/// by itself.
		/// </summary>
		internal System.Windows.Forms.Button btnAccept;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.ColorDialog cDlgCell;
		internal System.Windows.Forms.FontDialog fDlgCell;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ComboBox cmbVertialAlignment;
		internal System.Windows.Forms.CheckBox chkMergeCell;
		internal System.Windows.Forms.Label lblFontDemo;
		internal System.Windows.Forms.CheckBox chkAutoWarp;
		internal System.Windows.Forms.TabPage tpBorder;
		private System.Windows.Forms.GroupBox groupBox2;
		internal System.Windows.Forms.Button btnInnerBorder;
		internal System.Windows.Forms.Button btnOutBorder;
		internal System.Windows.Forms.Button btnNoBorder;
		private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button btnBorderColor;
		internal System.Windows.Forms.Label Label10;
		/// <summary>
		/// No items are added here, so the list is empty until something fills it.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbBorderWidth;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.TextBox txtBorderColor;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Uses OwnerDrawFixed with no items added, so nothing appears unless items are added and
		/// DrawItem paints them.
		/// </summary>
		internal System.Windows.Forms.ListBox listBoxExample;
		internal System.Windows.Forms.Panel pnlBorderPanel;
		/// <summary>
		/// The edge, middle line and diagonal check boxes use Appearance.Button, so each works as a
		/// 32 by 32 toggle button.
		/// </summary>
		internal System.Windows.Forms.CheckBox chkTopBorder;
		internal System.Windows.Forms.CheckBox chkBottomLeftD;
		internal System.Windows.Forms.CheckBox chkTopLeftD;
		internal System.Windows.Forms.CheckBox chkHMiddleLine;
		internal System.Windows.Forms.CheckBox chkVMiddleLine;
		internal System.Windows.Forms.CheckBox chkBottomBorder;
		internal System.Windows.Forms.CheckBox chkRightBorder;
		internal System.Windows.Forms.CheckBox chkLeftBorder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.ComboBox cmbDataType;
		internal System.Windows.Forms.CheckBox chkCollectable;
		private System.Windows.Forms.Label label21;
        internal System.Windows.Forms.TextBox txtCellName;
		internal System.Windows.Forms.ComboBox cmbBindedControlType;
		private System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label12;
	    internal System.Windows.Forms.TextBox txtBindText;
		internal System.Windows.Forms.Panel pnlAdvancedCell;
		internal System.Windows.Forms.ComboBox cmbCellType;
        private System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.ComboBox cmbBindTextVAlignment;
        internal System.Windows.Forms.ComboBox cmbBindTextHAlignment;
        internal System.Windows.Forms.Label label16;
        internal System.Windows.Forms.Label label17;
        /// <summary>
        /// Plain text box; nothing here limits it to digits, so any value read from it must be
        /// parsed.
        /// </summary>
        internal System.Windows.Forms.TextBox txtTabIndex;
        /// <summary>
        /// The items are the strings "True" and "False", not bool values.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmbTabStop;
		/// <summary>
		/// Starts checked, while every other check box on the form starts unchecked.
		/// </summary>
		internal System.Windows.Forms.CheckBox chkLocked;
		internal System.Windows.Forms.CheckBox chkShowZero;
		internal System.Windows.Forms.Panel pnlDataBindCaptionWidthPercentage;
		/// <summary>
		/// The range runs from the default Minimum of 0 up to 100, and LargeChange moves it by 10.
		/// </summary>
		internal System.Windows.Forms.TrackBar trackBarDataBindCaptionWidthPercentage;
		internal System.Windows.Forms.CheckBox chkEnabled;
		internal System.Windows.Forms.CheckBox chkVisible;
		internal System.Windows.Forms.Panel panelBindedControlProperty;
		internal System.Windows.Forms.CheckBox chkScaleFont;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Every control field stays null until InitializeComponent returns, so no control can be
		/// touched before this call.
		/// </summary>
		public CellMatrixForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // No shown code assigns components, so it stays null and this branch is skipped;
            // base.Dispose still disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所必需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tcMergedCell = new System.Windows.Forms.TabControl();
            this.tpCommon = new System.Windows.Forms.TabPage();
            this.chkScaleFont = new System.Windows.Forms.CheckBox();
            this.chkShowZero = new System.Windows.Forms.CheckBox();
            this.chkLocked = new System.Windows.Forms.CheckBox();
            this.txtCellName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.chkCollectable = new System.Windows.Forms.CheckBox();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAutoWarp = new System.Windows.Forms.CheckBox();
            this.chkMergeCell = new System.Windows.Forms.CheckBox();
            this.cmbVertialAlignment = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.cmbFormatType = new System.Windows.Forms.ComboBox();
            this.cmbHorizontalAlignment = new System.Windows.Forms.ComboBox();
            this.grpFont = new System.Windows.Forms.GroupBox();
            this.lblFontDemo = new System.Windows.Forms.Label();
            this.txtFontColor = new System.Windows.Forms.TextBox();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.txtBackColor = new System.Windows.Forms.TextBox();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.tpBorder = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxExample = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBorderColor = new System.Windows.Forms.TextBox();
            this.btnBorderColor = new System.Windows.Forms.Button();
            this.Label10 = new System.Windows.Forms.Label();
            this.cmbBorderWidth = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnInnerBorder = new System.Windows.Forms.Button();
            this.btnOutBorder = new System.Windows.Forms.Button();
            this.btnNoBorder = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlBorderPanel = new System.Windows.Forms.Panel();
            this.chkBottomLeftD = new System.Windows.Forms.CheckBox();
            this.chkTopLeftD = new System.Windows.Forms.CheckBox();
            this.chkHMiddleLine = new System.Windows.Forms.CheckBox();
            this.chkVMiddleLine = new System.Windows.Forms.CheckBox();
            this.chkBottomBorder = new System.Windows.Forms.CheckBox();
            this.chkRightBorder = new System.Windows.Forms.CheckBox();
            this.chkTopBorder = new System.Windows.Forms.CheckBox();
            this.chkLeftBorder = new System.Windows.Forms.CheckBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.pnlAdvancedCell = new System.Windows.Forms.Panel();
            this.panelBindedControlProperty = new System.Windows.Forms.Panel();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.pnlDataBindCaptionWidthPercentage = new System.Windows.Forms.Panel();
            this.trackBarDataBindCaptionWidthPercentage = new System.Windows.Forms.TrackBar();
            this.cmbTabStop = new System.Windows.Forms.ComboBox();
            this.txtTabIndex = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbBindTextVAlignment = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbBindTextHAlignment = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbBindedControlType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBindText = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbCellType = new System.Windows.Forms.ComboBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cDlgCell = new System.Windows.Forms.ColorDialog();
            this.fDlgCell = new System.Windows.Forms.FontDialog();
            this.tcMergedCell.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.grpFont.SuspendLayout();
            this.tpBorder.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlAdvancedCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDataBindCaptionWidthPercentage)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMergedCell
            // 
            this.tcMergedCell.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tcMergedCell.Controls.Add(this.tpCommon);
            this.tcMergedCell.Controls.Add(this.tpBorder);
            this.tcMergedCell.Controls.Add(this.tpAdvanced);
            this.tcMergedCell.Location = new System.Drawing.Point(7, 7);
            this.tcMergedCell.Name = "tcMergedCell";
            this.tcMergedCell.SelectedIndex = 0;
            this.tcMergedCell.Size = new System.Drawing.Size(500, 332);
            this.tcMergedCell.TabIndex = 22;
            // 
            // tpCommon
            // 
            this.tpCommon.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tpCommon.Controls.Add(this.chkScaleFont);
            this.tpCommon.Controls.Add(this.chkShowZero);
            this.tpCommon.Controls.Add(this.chkLocked);
            this.tpCommon.Controls.Add(this.txtCellName);
            this.tpCommon.Controls.Add(this.label21);
            this.tpCommon.Controls.Add(this.chkCollectable);
            this.tpCommon.Controls.Add(this.cmbDataType);
            this.tpCommon.Controls.Add(this.label5);
            this.tpCommon.Controls.Add(this.chkAutoWarp);
            this.tpCommon.Controls.Add(this.chkMergeCell);
            this.tpCommon.Controls.Add(this.cmbVertialAlignment);
            this.tpCommon.Controls.Add(this.label1);
            this.tpCommon.Controls.Add(this.Label15);
            this.tpCommon.Controls.Add(this.Label9);
            this.tpCommon.Controls.Add(this.cmbFormatType);
            this.tpCommon.Controls.Add(this.cmbHorizontalAlignment);
            this.tpCommon.Controls.Add(this.grpFont);
            this.tpCommon.Location = new System.Drawing.Point(4, 21);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.Size = new System.Drawing.Size(492, 307);
            this.tpCommon.TabIndex = 0;
            this.tpCommon.Text = " 常规 ";
            // 
            // chkScaleFont
            // 
            this.chkScaleFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkScaleFont.Location = new System.Drawing.Point(14, 212);
            this.chkScaleFont.Name = "chkScaleFont";
            this.chkScaleFont.Size = new System.Drawing.Size(106, 21);
            this.chkScaleFont.TabIndex = 7;
            this.chkScaleFont.Text = "缩小字体填充";
            // 
            // chkShowZero
            // 
            this.chkShowZero.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowZero.Location = new System.Drawing.Point(128, 164);
            this.chkShowZero.Name = "chkShowZero";
            this.chkShowZero.Size = new System.Drawing.Size(104, 21);
            this.chkShowZero.TabIndex = 9;
            this.chkShowZero.Text = "显示数据为0项";
            // 
            // chkLocked
            // 
            this.chkLocked.Checked = true;
            this.chkLocked.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLocked.Location = new System.Drawing.Point(14, 236);
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.Size = new System.Drawing.Size(104, 21);
            this.chkLocked.TabIndex = 8;
            this.chkLocked.Text = "锁定";
            // 
            // txtCellName
            // 
            this.txtCellName.Location = new System.Drawing.Point(84, 18);
            this.txtCellName.Name = "txtCellName";
            this.txtCellName.Size = new System.Drawing.Size(140, 21);
            this.txtCellName.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.Location = new System.Drawing.Point(8, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(71, 12);
            this.label21.TabIndex = 38;
            this.label21.Text = "单元格名称:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkCollectable
            // 
            this.chkCollectable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCollectable.Location = new System.Drawing.Point(128, 188);
            this.chkCollectable.Name = "chkCollectable";
            this.chkCollectable.Size = new System.Drawing.Size(104, 21);
            this.chkCollectable.TabIndex = 10;
            this.chkCollectable.Text = "表间汇总";
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.Items.AddRange(new object[] {
            "布尔",
            "日期",
            "整数",
            "实数",
            "对象",
            "文本",
            "长文本"});
            this.cmbDataType.Location = new System.Drawing.Point(84, 47);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(140, 20);
            this.cmbDataType.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(8, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "数据类型:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAutoWarp
            // 
            this.chkAutoWarp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAutoWarp.Location = new System.Drawing.Point(14, 188);
            this.chkAutoWarp.Name = "chkAutoWarp";
            this.chkAutoWarp.Size = new System.Drawing.Size(104, 21);
            this.chkAutoWarp.TabIndex = 6;
            this.chkAutoWarp.Text = "自动换行";
            // 
            // chkMergeCell
            // 
            this.chkMergeCell.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMergeCell.Location = new System.Drawing.Point(14, 164);
            this.chkMergeCell.Name = "chkMergeCell";
            this.chkMergeCell.Size = new System.Drawing.Size(104, 21);
            this.chkMergeCell.TabIndex = 5;
            this.chkMergeCell.Text = "合并单元格";
            // 
            // cmbVertialAlignment
            // 
            this.cmbVertialAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVertialAlignment.Items.AddRange(new object[] {
            "顶端对齐",
            "居中",
            "底端对齐"});
            this.cmbVertialAlignment.Location = new System.Drawing.Point(84, 131);
            this.cmbVertialAlignment.Name = "cmbVertialAlignment";
            this.cmbVertialAlignment.Size = new System.Drawing.Size(140, 20);
            this.cmbVertialAlignment.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(8, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "垂直对齐:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label15.Location = new System.Drawing.Point(8, 79);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(59, 12);
            this.Label15.TabIndex = 28;
            this.Label15.Text = "显示格式:";
            this.Label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label9.Location = new System.Drawing.Point(8, 107);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(59, 12);
            this.Label9.TabIndex = 26;
            this.Label9.Text = "水平对齐:";
            this.Label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbFormatType
            // 
            this.cmbFormatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormatType.Items.AddRange(new object[] {
            "常规",
            "是/否",
            "数字",
            "金额",
            "带千位分隔符金额",
            "万元金额",
            "带千位分隔符的万元金额"});
            this.cmbFormatType.Location = new System.Drawing.Point(84, 75);
            this.cmbFormatType.Name = "cmbFormatType";
            this.cmbFormatType.Size = new System.Drawing.Size(140, 20);
            this.cmbFormatType.TabIndex = 2;
            // 
            // cmbHorizontalAlignment
            // 
            this.cmbHorizontalAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHorizontalAlignment.Items.AddRange(new object[] {
            "左对齐",
            "居中",
            "右对齐"});
            this.cmbHorizontalAlignment.Location = new System.Drawing.Point(84, 103);
            this.cmbHorizontalAlignment.Name = "cmbHorizontalAlignment";
            this.cmbHorizontalAlignment.Size = new System.Drawing.Size(140, 20);
            this.cmbHorizontalAlignment.TabIndex = 3;
            // 
            // grpFont
            // 
            this.grpFont.Controls.Add(this.lblFontDemo);
            this.grpFont.Controls.Add(this.txtFontColor);
            this.grpFont.Controls.Add(this.btnFontColor);
            this.grpFont.Controls.Add(this.btnBackColor);
            this.grpFont.Controls.Add(this.txtBackColor);
            this.grpFont.Controls.Add(this.txtFont);
            this.grpFont.Controls.Add(this.btnFont);
            this.grpFont.Controls.Add(this.Label8);
            this.grpFont.Controls.Add(this.Label6);
            this.grpFont.Controls.Add(this.Label7);
            this.grpFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFont.Location = new System.Drawing.Point(244, 12);
            this.grpFont.Name = "grpFont";
            this.grpFont.Size = new System.Drawing.Size(236, 184);
            this.grpFont.TabIndex = 11;
            this.grpFont.TabStop = false;
            this.grpFont.Text = "字体";
            // 
            // lblFontDemo
            // 
            this.lblFontDemo.BackColor = System.Drawing.SystemColors.Window;
            this.lblFontDemo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFontDemo.Location = new System.Drawing.Point(16, 112);
            this.lblFontDemo.Name = "lblFontDemo";
            this.lblFontDemo.Size = new System.Drawing.Size(208, 60);
            this.lblFontDemo.TabIndex = 7;
            this.lblFontDemo.Text = "示例公司";
            this.lblFontDemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFontColor
            // 
            this.txtFontColor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.txtFontColor.BackColor = System.Drawing.SystemColors.ControlText;
            this.txtFontColor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtFontColor.Location = new System.Drawing.Point(56, 50);
            this.txtFontColor.Name = "txtFontColor";
            this.txtFontColor.ReadOnly = true;
            this.txtFontColor.Size = new System.Drawing.Size(140, 21);
            this.txtFontColor.TabIndex = 3;
            // 
            // btnFontColor
            // 
            this.btnFontColor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFontColor.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.btnFontColor.Location = new System.Drawing.Point(196, 50);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(30, 21);
            this.btnFontColor.TabIndex = 4;
            this.btnFontColor.Text = "...";
            // 
            // btnBackColor
            // 
            this.btnBackColor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBackColor.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.btnBackColor.Location = new System.Drawing.Point(196, 80);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(30, 21);
            this.btnBackColor.TabIndex = 6;
            this.btnBackColor.Text = "...";
            // 
            // txtBackColor
            // 
            this.txtBackColor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.txtBackColor.BackColor = System.Drawing.SystemColors.Window;
            this.txtBackColor.Location = new System.Drawing.Point(56, 80);
            this.txtBackColor.Name = "txtBackColor";
            this.txtBackColor.ReadOnly = true;
            this.txtBackColor.Size = new System.Drawing.Size(140, 21);
            this.txtBackColor.TabIndex = 5;
            // 
            // txtFont
            // 
            this.txtFont.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.txtFont.BackColor = System.Drawing.SystemColors.Window;
            this.txtFont.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtFont.Location = new System.Drawing.Point(56, 20);
            this.txtFont.Name = "txtFont";
            this.txtFont.ReadOnly = true;
            this.txtFont.Size = new System.Drawing.Size(140, 21);
            this.txtFont.TabIndex = 1;
            // 
            // btnFont
            // 
            this.btnFont.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFont.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.btnFont.Location = new System.Drawing.Point(196, 20);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(30, 21);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "...";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label8.Location = new System.Drawing.Point(16, 24);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(29, 12);
            this.Label8.TabIndex = 23;
            this.Label8.Text = "字型";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label6.Location = new System.Drawing.Point(16, 84);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(29, 12);
            this.Label6.TabIndex = 21;
            this.Label6.Text = "背景";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label7.Location = new System.Drawing.Point(16, 54);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(29, 12);
            this.Label7.TabIndex = 22;
            this.Label7.Text = "前景";
            this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpBorder
            // 
            this.tpBorder.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tpBorder.Controls.Add(this.groupBox1);
            this.tpBorder.Controls.Add(this.groupBox2);
            this.tpBorder.Controls.Add(this.groupBox3);
            this.tpBorder.Location = new System.Drawing.Point(4, 21);
            this.tpBorder.Name = "tpBorder";
            this.tpBorder.Size = new System.Drawing.Size(492, 307);
            this.tpBorder.TabIndex = 2;
            this.tpBorder.Text = " 边框 ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxExample);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtBorderColor);
            this.groupBox1.Controls.Add(this.btnBorderColor);
            this.groupBox1.Controls.Add(this.Label10);
            this.groupBox1.Controls.Add(this.cmbBorderWidth);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(319, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(165, 288);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "线条";
            // 
            // listBoxExample
            // 
            this.listBoxExample.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxExample.Location = new System.Drawing.Point(16, 52);
            this.listBoxExample.Name = "listBoxExample";
            this.listBoxExample.Size = new System.Drawing.Size(132, 160);
            this.listBoxExample.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 46;
            this.label4.Text = "样式：";
            // 
            // txtBorderColor
            // 
            this.txtBorderColor.BackColor = System.Drawing.SystemColors.ControlText;
            this.txtBorderColor.Location = new System.Drawing.Point(60, 222);
            this.txtBorderColor.Name = "txtBorderColor";
            this.txtBorderColor.Size = new System.Drawing.Size(60, 21);
            this.txtBorderColor.TabIndex = 2;
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBorderColor.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.btnBorderColor.Location = new System.Drawing.Point(120, 221);
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.Size = new System.Drawing.Size(28, 23);
            this.btnBorderColor.TabIndex = 3;
            this.btnBorderColor.Text = "...";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label10.Location = new System.Drawing.Point(16, 226);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(41, 12);
            this.Label10.TabIndex = 43;
            this.Label10.Text = "颜色：";
            // 
            // cmbBorderWidth
            // 
            this.cmbBorderWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBorderWidth.Location = new System.Drawing.Point(60, 250);
            this.cmbBorderWidth.Name = "cmbBorderWidth";
            this.cmbBorderWidth.Size = new System.Drawing.Size(88, 20);
            this.cmbBorderWidth.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(16, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 44;
            this.label2.Text = "线宽：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnInnerBorder);
            this.groupBox2.Controls.Add(this.btnOutBorder);
            this.groupBox2.Controls.Add(this.btnNoBorder);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 76);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预置";
            // 
            // btnInnerBorder
            // 
            this.btnInnerBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInnerBorder.Location = new System.Drawing.Point(204, 24);
            this.btnInnerBorder.Name = "btnInnerBorder";
            this.btnInnerBorder.Size = new System.Drawing.Size(60, 40);
            this.btnInnerBorder.TabIndex = 3;
            this.btnInnerBorder.Text = "内边框";
            // 
            // btnOutBorder
            // 
            this.btnOutBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutBorder.Location = new System.Drawing.Point(128, 24);
            this.btnOutBorder.Name = "btnOutBorder";
            this.btnOutBorder.Size = new System.Drawing.Size(60, 40);
            this.btnOutBorder.TabIndex = 2;
            this.btnOutBorder.Text = "外边框";
            // 
            // btnNoBorder
            // 
            this.btnNoBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNoBorder.Location = new System.Drawing.Point(52, 24);
            this.btnNoBorder.Name = "btnNoBorder";
            this.btnNoBorder.Size = new System.Drawing.Size(60, 40);
            this.btnNoBorder.TabIndex = 1;
            this.btnNoBorder.Text = "无边框";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.pnlBorderPanel);
            this.groupBox3.Controls.Add(this.chkBottomLeftD);
            this.groupBox3.Controls.Add(this.chkTopLeftD);
            this.groupBox3.Controls.Add(this.chkHMiddleLine);
            this.groupBox3.Controls.Add(this.chkVMiddleLine);
            this.groupBox3.Controls.Add(this.chkBottomBorder);
            this.groupBox3.Controls.Add(this.chkRightBorder);
            this.groupBox3.Controls.Add(this.chkTopBorder);
            this.groupBox3.Controls.Add(this.chkLeftBorder);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 89);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 207);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "边框";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(9, 188);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(264, 16);
            this.label3.TabIndex = 39;
            this.label3.Text = "单击预置选项及上面的按钮可以添加边框样式。";
            // 
            // pnlBorderPanel
            // 
            this.pnlBorderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBorderPanel.Location = new System.Drawing.Point(56, 24);
            this.pnlBorderPanel.Name = "pnlBorderPanel";
            this.pnlBorderPanel.Size = new System.Drawing.Size(224, 112);
            this.pnlBorderPanel.TabIndex = 9;
            // 
            // chkBottomLeftD
            // 
            this.chkBottomLeftD.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBottomLeftD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBottomLeftD.Location = new System.Drawing.Point(56, 144);
            this.chkBottomLeftD.Name = "chkBottomLeftD";
            this.chkBottomLeftD.Size = new System.Drawing.Size(32, 32);
            this.chkBottomLeftD.TabIndex = 4;
            this.chkBottomLeftD.Text = "右对角线";
            this.chkBottomLeftD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkTopLeftD
            // 
            this.chkTopLeftD.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTopLeftD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTopLeftD.Location = new System.Drawing.Point(248, 144);
            this.chkTopLeftD.Name = "chkTopLeftD";
            this.chkTopLeftD.Size = new System.Drawing.Size(32, 32);
            this.chkTopLeftD.TabIndex = 8;
            this.chkTopLeftD.Text = "左对角线";
            this.chkTopLeftD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkHMiddleLine
            // 
            this.chkHMiddleLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHMiddleLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkHMiddleLine.Location = new System.Drawing.Point(16, 64);
            this.chkHMiddleLine.Name = "chkHMiddleLine";
            this.chkHMiddleLine.Size = new System.Drawing.Size(32, 32);
            this.chkHMiddleLine.TabIndex = 2;
            this.chkHMiddleLine.Text = "水平中线";
            this.chkHMiddleLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkVMiddleLine
            // 
            this.chkVMiddleLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkVMiddleLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVMiddleLine.Location = new System.Drawing.Point(152, 144);
            this.chkVMiddleLine.Name = "chkVMiddleLine";
            this.chkVMiddleLine.Size = new System.Drawing.Size(32, 32);
            this.chkVMiddleLine.TabIndex = 6;
            this.chkVMiddleLine.Text = "垂直中线";
            this.chkVMiddleLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkBottomBorder
            // 
            this.chkBottomBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBottomBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBottomBorder.Location = new System.Drawing.Point(16, 104);
            this.chkBottomBorder.Name = "chkBottomBorder";
            this.chkBottomBorder.Size = new System.Drawing.Size(32, 32);
            this.chkBottomBorder.TabIndex = 3;
            this.chkBottomBorder.Text = "下边框";
            this.chkBottomBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkRightBorder
            // 
            this.chkRightBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkRightBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRightBorder.Location = new System.Drawing.Point(192, 144);
            this.chkRightBorder.Name = "chkRightBorder";
            this.chkRightBorder.Size = new System.Drawing.Size(32, 32);
            this.chkRightBorder.TabIndex = 7;
            this.chkRightBorder.Text = "右边框";
            this.chkRightBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkTopBorder
            // 
            this.chkTopBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTopBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTopBorder.Location = new System.Drawing.Point(16, 24);
            this.chkTopBorder.Name = "chkTopBorder";
            this.chkTopBorder.Size = new System.Drawing.Size(32, 32);
            this.chkTopBorder.TabIndex = 1;
            this.chkTopBorder.Text = "上边框";
            this.chkTopBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkLeftBorder
            // 
            this.chkLeftBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkLeftBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLeftBorder.Location = new System.Drawing.Point(112, 144);
            this.chkLeftBorder.Name = "chkLeftBorder";
            this.chkLeftBorder.Size = new System.Drawing.Size(32, 32);
            this.chkLeftBorder.TabIndex = 5;
            this.chkLeftBorder.Text = "左边框";
            this.chkLeftBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tpAdvanced.Controls.Add(this.pnlAdvancedCell);
            this.tpAdvanced.Controls.Add(this.label25);
            this.tpAdvanced.Controls.Add(this.cmbCellType);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 21);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(492, 307);
            this.tpAdvanced.TabIndex = 1;
            this.tpAdvanced.Text = " 高级 ";
            this.tpAdvanced.Visible = false;
            // 
            // pnlAdvancedCell
            // 
            this.pnlAdvancedCell.Controls.Add(this.panelBindedControlProperty);
            this.pnlAdvancedCell.Controls.Add(this.chkVisible);
            this.pnlAdvancedCell.Controls.Add(this.chkEnabled);
            this.pnlAdvancedCell.Controls.Add(this.pnlDataBindCaptionWidthPercentage);
            this.pnlAdvancedCell.Controls.Add(this.trackBarDataBindCaptionWidthPercentage);
            this.pnlAdvancedCell.Controls.Add(this.cmbTabStop);
            this.pnlAdvancedCell.Controls.Add(this.txtTabIndex);
            this.pnlAdvancedCell.Controls.Add(this.label17);
            this.pnlAdvancedCell.Controls.Add(this.label16);
            this.pnlAdvancedCell.Controls.Add(this.cmbBindTextVAlignment);
            this.pnlAdvancedCell.Controls.Add(this.label13);
            this.pnlAdvancedCell.Controls.Add(this.label14);
            this.pnlAdvancedCell.Controls.Add(this.cmbBindTextHAlignment);
            this.pnlAdvancedCell.Controls.Add(this.label12);
            this.pnlAdvancedCell.Controls.Add(this.cmbBindedControlType);
            this.pnlAdvancedCell.Controls.Add(this.label11);
            this.pnlAdvancedCell.Controls.Add(this.txtBindText);
            this.pnlAdvancedCell.Controls.Add(this.label19);
            this.pnlAdvancedCell.Location = new System.Drawing.Point(0, 34);
            this.pnlAdvancedCell.Name = "pnlAdvancedCell";
            this.pnlAdvancedCell.Size = new System.Drawing.Size(492, 270);
            this.pnlAdvancedCell.TabIndex = 2;
            // 
            // panelBindedControlProperty
            // 
            this.panelBindedControlProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBindedControlProperty.Location = new System.Drawing.Point(256, 56);
            this.panelBindedControlProperty.Name = "panelBindedControlProperty";
            this.panelBindedControlProperty.Size = new System.Drawing.Size(232, 164);
            this.panelBindedControlProperty.TabIndex = 12;
            // 
            // chkVisible
            // 
            this.chkVisible.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVisible.Location = new System.Drawing.Point(109, 199);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(91, 20);
            this.chkVisible.TabIndex = 9;
            this.chkVisible.Text = "运行时可见";
            // 
            // chkEnabled
            // 
            this.chkEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnabled.Location = new System.Drawing.Point(109, 175);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(91, 20);
            this.chkEnabled.TabIndex = 8;
            this.chkEnabled.Text = "运行时只读";
            // 
            // pnlDataBindCaptionWidthPercentage
            // 
            this.pnlDataBindCaptionWidthPercentage.Location = new System.Drawing.Point(448, 224);
            this.pnlDataBindCaptionWidthPercentage.Name = "pnlDataBindCaptionWidthPercentage";
            this.pnlDataBindCaptionWidthPercentage.Size = new System.Drawing.Size(32, 21);
            this.pnlDataBindCaptionWidthPercentage.TabIndex = 11;
            // 
            // trackBarDataBindCaptionWidthPercentage
            // 
            this.trackBarDataBindCaptionWidthPercentage.LargeChange = 10;
            this.trackBarDataBindCaptionWidthPercentage.Location = new System.Drawing.Point(100, 222);
            this.trackBarDataBindCaptionWidthPercentage.Maximum = 100;
            this.trackBarDataBindCaptionWidthPercentage.Name = "trackBarDataBindCaptionWidthPercentage";
            this.trackBarDataBindCaptionWidthPercentage.Size = new System.Drawing.Size(348, 45);
            this.trackBarDataBindCaptionWidthPercentage.TabIndex = 10;
            // 
            // cmbTabStop
            // 
            this.cmbTabStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTabStop.Items.AddRange(new object[] {
            "True",
            "False"});
            this.cmbTabStop.Location = new System.Drawing.Point(109, 119);
            this.cmbTabStop.Name = "cmbTabStop";
            this.cmbTabStop.Size = new System.Drawing.Size(140, 20);
            this.cmbTabStop.TabIndex = 6;
            // 
            // txtTabIndex
            // 
            this.txtTabIndex.Location = new System.Drawing.Point(109, 147);
            this.txtTabIndex.Name = "txtTabIndex";
            this.txtTabIndex.Size = new System.Drawing.Size(140, 21);
            this.txtTabIndex.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.Location = new System.Drawing.Point(12, 151);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "TabIndex:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label16.Location = new System.Drawing.Point(12, 122);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 52;
            this.label16.Text = "TabStop:";
            // 
            // cmbBindTextVAlignment
            // 
            this.cmbBindTextVAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBindTextVAlignment.Items.AddRange(new object[] {
            "顶端对齐",
            "居中",
            "底端对齐"});
            this.cmbBindTextVAlignment.Location = new System.Drawing.Point(109, 91);
            this.cmbBindTextVAlignment.Name = "cmbBindTextVAlignment";
            this.cmbBindTextVAlignment.Size = new System.Drawing.Size(140, 20);
            this.cmbBindTextVAlignment.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.Location = new System.Drawing.Point(12, 95);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 12);
            this.label13.TabIndex = 51;
            this.label13.Text = "标题区垂直对齐:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Location = new System.Drawing.Point(12, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 12);
            this.label14.TabIndex = 50;
            this.label14.Text = "标题区水平对齐:";
            // 
            // cmbBindTextHAlignment
            // 
            this.cmbBindTextHAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBindTextHAlignment.Items.AddRange(new object[] {
            "左对齐",
            "居中",
            "右对齐"});
            this.cmbBindTextHAlignment.Location = new System.Drawing.Point(109, 63);
            this.cmbBindTextHAlignment.Name = "cmbBindTextHAlignment";
            this.cmbBindTextHAlignment.Size = new System.Drawing.Size(140, 20);
            this.cmbBindTextHAlignment.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Location = new System.Drawing.Point(12, 227);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 12);
            this.label12.TabIndex = 47;
            this.label12.Text = "标题控件比例:";
            // 
            // cmbBindedControlType
            // 
            this.cmbBindedControlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBindedControlType.Items.AddRange(new object[] {
            "复选框",
            "组合框",
            "扩展文本框",
            "日期/时间选择器",
            "只能输入数字或者金额的扩展文本框",
            "单选框",
            "图片框",
            "文本框",
            "按钮"});
            this.cmbBindedControlType.Location = new System.Drawing.Point(109, 7);
            this.cmbBindedControlType.MaxDropDownItems = 12;
            this.cmbBindedControlType.Name = "cmbBindedControlType";
            this.cmbBindedControlType.Size = new System.Drawing.Size(371, 20);
            this.cmbBindedControlType.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(12, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 12);
            this.label11.TabIndex = 44;
            this.label11.Text = "绑定控件类型:";
            // 
            // txtBindText
            // 
            this.txtBindText.Location = new System.Drawing.Point(109, 35);
            this.txtBindText.Name = "txtBindText";
            this.txtBindText.Size = new System.Drawing.Size(371, 21);
            this.txtBindText.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label19.Location = new System.Drawing.Point(12, 39);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 12);
            this.label19.TabIndex = 42;
            this.label19.Text = "标题区文本:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Location = new System.Drawing.Point(12, 16);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(71, 12);
            this.label25.TabIndex = 34;
            this.label25.Text = "单元格类型:";
            // 
            // cmbCellType
            // 
            this.cmbCellType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCellType.Items.AddRange(new object[] {
            "标题文本",
            "标题文本 + 控件"});
            this.cmbCellType.Location = new System.Drawing.Point(109, 13);
            this.cmbCellType.Name = "cmbCellType";
            this.cmbCellType.Size = new System.Drawing.Size(371, 20);
            this.cmbCellType.TabIndex = 1;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAccept.Location = new System.Drawing.Point(320, 346);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(90, 23);
            this.btnAccept.TabIndex = 20;
            this.btnAccept.Text = "确定(&A)";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(417, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "取消(&C)";
            // 
            // CellMatrixForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(514, 376);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tcMergedCell);
            this.Controls.Add(this.btnAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CellMatrixForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CellMatrixForm";
            this.tcMergedCell.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            this.tpCommon.PerformLayout();
            this.grpFont.ResumeLayout(false);
            this.grpFont.PerformLayout();
            this.tpBorder.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.pnlAdvancedCell.ResumeLayout(false);
            this.pnlAdvancedCell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDataBindCaptionWidthPercentage)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
#pragma warning restore 612, 618
