/*
 * A dialog that records an acceptance intake for one project: a main row in Biz_AcceptItem plus
 * detail rows in Biz_AcceptItemLists. On load it fills the type combo from Biz_AcceptType.
 * Choosing a type fills the paper-file checklist grid from a '|'-separated system parameter.
 * Electronic files are picked from disk into the list box. A row passed to the constructor puts
 * the form in edit mode: type and project are locked, fields are restored, and stored detail rows
 * are attached to the grid cells and list items through their Tag. On confirm, CheckBeforeSave
 * runs and then Save writes both tables in one transaction through oldDatas, which holds the
 * stored rows, the new rows and the rows marked for deletion.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Common;
using Common.DataStructure;
using Business.ListForms;
using Business.Licenece.JieShou;

namespace Business.CheckAccept
{
	/// <summary>
	/// 选择验收类别界面，显示选择类别的相关信息，
	/// 数据录入的话将该录入的信息放置到 Biz_AcceptItem 中并将附表数据放置到 Biz_AcceptItemLists 中
	/// </summary>
	public class FrmAcceptCase : System.Windows.Forms.Form
	{
		#region  Windows 窗体设计器生成的代码

		/// <summary>
		/// A null row means a new intake; a non-null row means the existing intake is edited. It is
		/// stored before InitializeComponent so that the Load handler can read it.
		/// </summary>
		public FrmAcceptCase(Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow dr)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			biz_AcceptItemRow = dr;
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gpboxTitle = new System.Windows.Forms.GroupBox();
			this.lblProg = new System.Windows.Forms.Label();
			this.lblAcceptType = new System.Windows.Forms.Label();
			this.txtProgName = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
			this.cbAcceptType = new System.Windows.Forms.ComboBox();
			this.gpboxDetail = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNCZZ = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
			this.txtNCFZZ = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
			this.lblNCFZZ = new System.Windows.Forms.Label();
			this.lblNCZZ = new System.Windows.Forms.Label();
			this.txtNorth = new System.Windows.Forms.TextBox();
			this.lblNorth = new System.Windows.Forms.Label();
			this.txtSouth = new System.Windows.Forms.TextBox();
			this.lblSouth = new System.Windows.Forms.Label();
			this.txtWest = new System.Windows.Forms.TextBox();
			this.lblWest = new System.Windows.Forms.Label();
			this.txtEast = new System.Windows.Forms.TextBox();
			this.lblEast = new System.Windows.Forms.Label();
			this.txtVillage = new System.Windows.Forms.TextBox();
			this.lblVillage = new System.Windows.Forms.Label();
			this.txtTown = new System.Windows.Forms.TextBox();
			this.lblTown = new System.Windows.Forms.Label();
			this.txtCounty = new System.Windows.Forms.TextBox();
			this.lblCounty = new System.Windows.Forms.Label();
			this.btnC = new System.Windows.Forms.Button();
			this.btnA = new System.Windows.Forms.Button();
			this.gbFileInfo = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.listFiles = new System.Windows.Forms.ListBox();
			this.btnFileDel = new System.Windows.Forms.Button();
			this.btnFileAdd = new System.Windows.Forms.Button();
			this.btnProgInfo = new System.Windows.Forms.Button();
			this.gpboxTitle.SuspendLayout();
			this.gpboxDetail.SuspendLayout();
			this.gbFileInfo.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpboxTitle
			// 
			this.gpboxTitle.Controls.Add(this.lblProg);
			this.gpboxTitle.Controls.Add(this.btnProgInfo);
			this.gpboxTitle.Controls.Add(this.lblAcceptType);
			this.gpboxTitle.Controls.Add(this.txtProgName);
			this.gpboxTitle.Controls.Add(this.cbAcceptType);
			this.gpboxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.gpboxTitle.Location = new System.Drawing.Point(0, 0);
			this.gpboxTitle.Name = "gpboxTitle";
			this.gpboxTitle.Size = new System.Drawing.Size(612, 60);
			this.gpboxTitle.TabIndex = 1;
			this.gpboxTitle.TabStop = false;
			this.gpboxTitle.Text = "受理";
			// 
			// lblProg
			// 
			this.lblProg.AutoSize = true;
			this.lblProg.Location = new System.Drawing.Point(10, 39);
			this.lblProg.Name = "lblProg";
			this.lblProg.Size = new System.Drawing.Size(53, 12);
			this.lblProg.TabIndex = 4;
			this.lblProg.Text = "项目名称";
			// 
			// lblAcceptType
			// 
			this.lblAcceptType.AutoSize = true;
			this.lblAcceptType.Location = new System.Drawing.Point(9, 16);
			this.lblAcceptType.Name = "lblAcceptType";
			this.lblAcceptType.Size = new System.Drawing.Size(53, 12);
			this.lblAcceptType.TabIndex = 3;
			this.lblAcceptType.Text = "验收类别";
			// 
			// txtProgName
			// 
			this.txtProgName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtProgName.DropDownGridWidth = 192;
			this.txtProgName.Filter = null;
			this.txtProgName.FilterHeader = null;
			this.txtProgName.Location = new System.Drawing.Point(71, 35);
			this.txtProgName.MaxDropDownItems = 8;
			this.txtProgName.MaxLength = 32767;
			this.txtProgName.MessageBlocked = false;
			this.txtProgName.Multiline = false;
			this.txtProgName.Name = "txtProgName";
			this.txtProgName.Numeric = false;
			this.txtProgName.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
			this.txtProgName.ReadOnly = true;
			this.txtProgName.SelectionLength = 0;
			this.txtProgName.SelectionStart = 0;
			this.txtProgName.Size = new System.Drawing.Size(462, 20);
			this.txtProgName.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Red;
			this.txtProgName.TabIndex = 1;
			this.txtProgName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtProgName.ButtonClick += new System.EventHandler(this.txtProgName_ButtonClick);
			// 
			// cbAcceptType
			// 
			this.cbAcceptType.BackColor = System.Drawing.Color.White;
			this.cbAcceptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAcceptType.FormattingEnabled = true;
			this.cbAcceptType.Location = new System.Drawing.Point(71, 13);
			this.cbAcceptType.Name = "cbAcceptType";
			this.cbAcceptType.Size = new System.Drawing.Size(138, 20);
			this.cbAcceptType.TabIndex = 0;
			this.cbAcceptType.SelectedIndexChanged += new System.EventHandler(this.cbAcceptType_SelectedIndexChanged);
			// 
			// gpboxDetail
			// 
			this.gpboxDetail.Controls.Add(this.label1);
			this.gpboxDetail.Controls.Add(this.txtNCZZ);
			this.gpboxDetail.Controls.Add(this.txtNCFZZ);
			this.gpboxDetail.Controls.Add(this.lblNCFZZ);
			this.gpboxDetail.Controls.Add(this.lblNCZZ);
			this.gpboxDetail.Controls.Add(this.txtNorth);
			this.gpboxDetail.Controls.Add(this.lblNorth);
			this.gpboxDetail.Controls.Add(this.txtSouth);
			this.gpboxDetail.Controls.Add(this.lblSouth);
			this.gpboxDetail.Controls.Add(this.txtWest);
			this.gpboxDetail.Controls.Add(this.lblWest);
			this.gpboxDetail.Controls.Add(this.txtEast);
			this.gpboxDetail.Controls.Add(this.lblEast);
			this.gpboxDetail.Controls.Add(this.txtVillage);
			this.gpboxDetail.Controls.Add(this.lblVillage);
			this.gpboxDetail.Controls.Add(this.txtTown);
			this.gpboxDetail.Controls.Add(this.lblTown);
			this.gpboxDetail.Controls.Add(this.txtCounty);
			this.gpboxDetail.Controls.Add(this.lblCounty);
			this.gpboxDetail.Dock = System.Windows.Forms.DockStyle.Top;
			this.gpboxDetail.Location = new System.Drawing.Point(0, 60);
			this.gpboxDetail.Name = "gpboxDetail";
			this.gpboxDetail.Size = new System.Drawing.Size(612, 133);
			this.gpboxDetail.TabIndex = 2;
			this.gpboxDetail.TabStop = false;
			this.gpboxDetail.Text = "验收信息";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 90);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 12);
			this.label1.TabIndex = 19;
			this.label1.Text = "(单位:平方米)";
			// 
			// txtNCZZ
			// 
			this.txtNCZZ.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtNCZZ.Location = new System.Drawing.Point(121, 105);
			this.txtNCZZ.Name = "txtNCZZ";
			this.txtNCZZ.Numeric = true;
			this.txtNCZZ.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
			this.txtNCZZ.Size = new System.Drawing.Size(174, 21);
			this.txtNCZZ.TabIndex = 9;
			// 
			// txtNCFZZ
			// 
			this.txtNCFZZ.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtNCFZZ.Location = new System.Drawing.Point(421, 105);
			this.txtNCFZZ.Name = "txtNCFZZ";
			this.txtNCFZZ.Numeric = true;
			this.txtNCFZZ.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
			this.txtNCFZZ.Size = new System.Drawing.Size(174, 21);
			this.txtNCFZZ.TabIndex = 10;
			// 
			// lblNCFZZ
			// 
			this.lblNCFZZ.AutoSize = true;
			this.lblNCFZZ.Location = new System.Drawing.Point(326, 108);
			this.lblNCFZZ.Name = "lblNCFZZ";
			this.lblNCFZZ.Size = new System.Drawing.Size(89, 12);
			this.lblNCFZZ.TabIndex = 16;
			this.lblNCFZZ.Text = "非住宅拆迁面积";
			// 
			// lblNCZZ
			// 
			this.lblNCZZ.AutoSize = true;
			this.lblNCZZ.Location = new System.Drawing.Point(15, 108);
			this.lblNCZZ.Name = "lblNCZZ";
			this.lblNCZZ.Size = new System.Drawing.Size(101, 12);
			this.lblNCZZ.TabIndex = 14;
			this.lblNCZZ.Text = "农村住宅拆迁面积";
			// 
			// txtNorth
			// 
			this.txtNorth.Location = new System.Drawing.Point(379, 65);
			this.txtNorth.Name = "txtNorth";
			this.txtNorth.Size = new System.Drawing.Size(216, 21);
			this.txtNorth.TabIndex = 8;
			// 
			// lblNorth
			// 
			this.lblNorth.AutoSize = true;
			this.lblNorth.Location = new System.Drawing.Point(308, 70);
			this.lblNorth.Name = "lblNorth";
			this.lblNorth.Size = new System.Drawing.Size(65, 12);
			this.lblNorth.TabIndex = 12;
			this.lblNorth.Text = "实拆范围北\r\n";
			// 
			// txtSouth
			// 
			this.txtSouth.Location = new System.Drawing.Point(379, 46);
			this.txtSouth.Name = "txtSouth";
			this.txtSouth.Size = new System.Drawing.Size(216, 21);
			this.txtSouth.TabIndex = 6;
			// 
			// lblSouth
			// 
			this.lblSouth.AutoSize = true;
			this.lblSouth.Location = new System.Drawing.Point(308, 49);
			this.lblSouth.Name = "lblSouth";
			this.lblSouth.Size = new System.Drawing.Size(65, 12);
			this.lblSouth.TabIndex = 10;
			this.lblSouth.Text = "实拆范围南";
			// 
			// txtWest
			// 
			this.txtWest.Location = new System.Drawing.Point(86, 65);
			this.txtWest.Name = "txtWest";
			this.txtWest.Size = new System.Drawing.Size(216, 21);
			this.txtWest.TabIndex = 7;
			// 
			// lblWest
			// 
			this.lblWest.AutoSize = true;
			this.lblWest.Location = new System.Drawing.Point(15, 70);
			this.lblWest.Name = "lblWest";
			this.lblWest.Size = new System.Drawing.Size(65, 12);
			this.lblWest.TabIndex = 8;
			this.lblWest.Text = "实拆范围西";
			// 
			// txtEast
			// 
			this.txtEast.Location = new System.Drawing.Point(86, 45);
			this.txtEast.Name = "txtEast";
			this.txtEast.Size = new System.Drawing.Size(216, 21);
			this.txtEast.TabIndex = 5;
			// 
			// lblEast
			// 
			this.lblEast.AutoSize = true;
			this.lblEast.Location = new System.Drawing.Point(15, 48);
			this.lblEast.Name = "lblEast";
			this.lblEast.Size = new System.Drawing.Size(65, 12);
			this.lblEast.TabIndex = 6;
			this.lblEast.Text = "实拆范围东";
			// 
			// txtVillage
			// 
			this.txtVillage.Location = new System.Drawing.Point(448, 19);
			this.txtVillage.Name = "txtVillage";
			this.txtVillage.Size = new System.Drawing.Size(147, 21);
			this.txtVillage.TabIndex = 4;
			// 
			// lblVillage
			// 
			this.lblVillage.AutoSize = true;
			this.lblVillage.Location = new System.Drawing.Point(400, 22);
			this.lblVillage.Name = "lblVillage";
			this.lblVillage.Size = new System.Drawing.Size(29, 12);
			this.lblVillage.TabIndex = 4;
			this.lblVillage.Text = "村委";
			// 
			// txtTown
			// 
			this.txtTown.Location = new System.Drawing.Point(240, 19);
			this.txtTown.Name = "txtTown";
			this.txtTown.Size = new System.Drawing.Size(147, 21);
			this.txtTown.TabIndex = 3;
			// 
			// lblTown
			// 
			this.lblTown.AutoSize = true;
			this.lblTown.Location = new System.Drawing.Point(205, 22);
			this.lblTown.Name = "lblTown";
			this.lblTown.Size = new System.Drawing.Size(29, 12);
			this.lblTown.TabIndex = 2;
			this.lblTown.Text = "乡镇";
			// 
			// txtCounty
			// 
			this.txtCounty.Location = new System.Drawing.Point(62, 19);
			this.txtCounty.Name = "txtCounty";
			this.txtCounty.Size = new System.Drawing.Size(128, 21);
			this.txtCounty.TabIndex = 2;
			// 
			// lblCounty
			// 
			this.lblCounty.AutoSize = true;
			this.lblCounty.Location = new System.Drawing.Point(15, 22);
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Size = new System.Drawing.Size(29, 12);
			this.lblCounty.TabIndex = 0;
			this.lblCounty.Text = "区县";
			// 
			// btnC
			// 
			this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnC.Location = new System.Drawing.Point(544, 485);
			this.btnC.Name = "btnC";
			this.btnC.Size = new System.Drawing.Size(56, 25);
			this.btnC.TabIndex = 4;
			this.btnC.Text = "取消(&C)";
			this.btnC.UseVisualStyleBackColor = true;
			this.btnC.Click += new System.EventHandler(this.btnC_Click);
			// 
			// btnA
			// 
			this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnA.Location = new System.Drawing.Point(477, 485);
			this.btnA.Name = "btnA";
			this.btnA.Size = new System.Drawing.Size(56, 25);
			this.btnA.TabIndex = 3;
			this.btnA.Text = "确认(&A)";
			this.btnA.UseVisualStyleBackColor = true;
			this.btnA.Click += new System.EventHandler(this.btnA_Click);
			// 
			// gbFileInfo
			// 
			this.gbFileInfo.Controls.Add(this.tabControl1);
			this.gbFileInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbFileInfo.Location = new System.Drawing.Point(0, 193);
			this.gbFileInfo.Name = "gbFileInfo";
			this.gbFileInfo.Size = new System.Drawing.Size(612, 288);
			this.gbFileInfo.TabIndex = 5;
			this.gbFileInfo.TabStop = false;
			this.gbFileInfo.Text = "文件信息";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(3, 17);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(606, 268);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.pnlMain);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(598, 243);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "纸质文件";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(3, 3);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(592, 237);
			this.pnlMain.TabIndex = 11;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.listFiles);
			this.tabPage2.Controls.Add(this.btnFileDel);
			this.tabPage2.Controls.Add(this.btnFileAdd);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(598, 243);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "电子文件";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// listFiles
			// 
			this.listFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.listFiles.FormattingEnabled = true;
			this.listFiles.ItemHeight = 12;
			this.listFiles.Location = new System.Drawing.Point(3, 3);
			this.listFiles.Name = "listFiles";
			this.listFiles.Size = new System.Drawing.Size(592, 196);
			this.listFiles.TabIndex = 10;
			// 
			// btnFileDel
			// 
			this.btnFileDel.Location = new System.Drawing.Point(87, 203);
			this.btnFileDel.Name = "btnFileDel";
			this.btnFileDel.Size = new System.Drawing.Size(75, 23);
			this.btnFileDel.TabIndex = 8;
			this.btnFileDel.Text = "删除";
			this.btnFileDel.UseVisualStyleBackColor = true;
			this.btnFileDel.Click += new System.EventHandler(this.btnFileDel_Click);
			// 
			// btnFileAdd
			// 
			this.btnFileAdd.Location = new System.Drawing.Point(6, 203);
			this.btnFileAdd.Name = "btnFileAdd";
			this.btnFileAdd.Size = new System.Drawing.Size(75, 23);
			this.btnFileAdd.TabIndex = 7;
			this.btnFileAdd.Text = "添加";
			this.btnFileAdd.UseVisualStyleBackColor = true;
			this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
			// 
			// btnProgInfo
			// 
			this.btnProgInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnProgInfo.Location = new System.Drawing.Point(537, 33);
			this.btnProgInfo.Name = "btnProgInfo";
			this.btnProgInfo.Size = new System.Drawing.Size(70, 24);
			this.btnProgInfo.TabIndex = 4;
			this.btnProgInfo.Text = "项目信息";
			this.btnProgInfo.UseVisualStyleBackColor = true;
			this.btnProgInfo.Click += new System.EventHandler(this.btnProgInfo_Click);
			// 
			// FrmAcceptCase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 517);
			this.Controls.Add(this.gbFileInfo);
			this.Controls.Add(this.btnC);
			this.Controls.Add(this.btnA);
			this.Controls.Add(this.gpboxDetail);
			this.Controls.Add(this.gpboxTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAcceptCase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "验收收件受理";
			this.Load += new System.EventHandler(this.FrmAcceptCase_Load);
			this.gpboxTitle.ResumeLayout(false);
			this.gpboxTitle.PerformLayout();
			this.gpboxDetail.ResumeLayout(false);
			this.gpboxDetail.PerformLayout();
			this.gbFileInfo.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		private GroupBox gpboxTitle;
		private GridTextBox txtProgName;
		private ComboBox cbAcceptType;
		private GroupBox gpboxDetail;
		private NumericTextBox txtNCZZ;
		private NumericTextBox txtNCFZZ;
		private Label lblNCFZZ;
		private Label lblNCZZ;
		private Label lblNorth;
		private TextBox txtSouth;
		private Label lblSouth;
		private TextBox txtWest;
		private Label lblWest;
		private TextBox txtEast;
		private Label lblEast;
		private TextBox txtVillage;
		private Label lblVillage;
		private TextBox txtTown;
		private Label lblTown;
		private TextBox txtCounty;
		private Label lblCounty;
		private Label lblAcceptType;
		private Label lblProg;
		private TextBox txtNorth;
		private Label label1;
		private Button btnC;
		private Button btnA;
		private GroupBox gbFileInfo;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private Panel pnlMain;
		private TabPage tabPage2;
		private Button btnFileDel;
		private Button btnFileAdd;
		private ListBox listFiles;
        private Button btnProgInfo;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Detail rows for this intake. Init loads the stored rows into it, btnFileDel_Click and
		/// Save mark rows deleted or append new ones, and Save writes the whole table with one
		/// Update.
		/// </summary>
		private Common.DataStructure.Biz_AcceptItemLists oldDatas = new Common.DataStructure.Biz_AcceptItemLists();

		/// <summary>
		/// Null for a new intake. Otherwise it is the intake being edited, and Save, CanFileList
		/// and Init branch on it.
		/// </summary>
		private Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow;
		/// <summary>
		/// Created in BuildGrid, not by the designer. Column 0 is the check box and column 1 the
		/// item name. The Tag of cell [0][0] holds the stored detail row when one exists.
		/// </summary>
		private GarveVik.WinFormCtl.Windows.Forms.Grid gridShow;

		/// <summary>
		/// 弹出项目选择窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtProgName_ButtonClick(object sender, EventArgs e)
		{
			//新建界面
			ListForms.FrmProgList f = new Business.ListForms.FrmProgList();
			// The picker offers only projects with license type 1, bVoid 1 and an acceptance state
			// that is null or not 6. IsProgSubbed treats state 6 as already accepted.
			f.GetSetSql = "select a.* from Biz_Program a,Biz_LicenseMain b where b.nLicType =1 and a.bVoid = 1 " +
				" and a.nProgramID =b.nProgramID and (a.nAcptStateId is null or a.nAcptStateId <>" + 6.ToString() + ") ";

			f.EnableBtn(1);
			f.ShowDialog();
			// Tag receives the picker's id string. CheckBeforeSave rejects it when it contains a
			// comma, that is, when more than one project was picked.
			txtProgName.Text = f.ProgNames;
			txtProgName.Tag = f.ProgIds;
			// The four-boundary fields are refreshed whenever the project changes.
			FillFourSite();
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnA_Click(object sender, EventArgs e)
		{
			// Save runs only when every check passes, and it closes the form itself on success.
			if (CheckBeforeSave())
			{
				Save();
			}
		}

		/// <summary>
		/// 取消->关闭本窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnC_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 窗口装载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmAcceptCase_Load(object sender, EventArgs e)
		{
			// This static property turns off the cross-thread control access check for every
			// control in the process, not just this form.
			Control.CheckForIllegalCrossThreadCalls = false;
			// In edit mode, type and project cannot change, so the stored detail rows keep
			// matching the main row.
			if (biz_AcceptItemRow != null)
			{
				cbAcceptType.Enabled = false;
				txtProgName.Enabled = false;
			}
			// Init runs after the lock, so the index change it triggers happens on disabled
			// controls.
			Init();
		}

		/// <summary>
		/// 切换验收类别
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbAcceptType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// FillGrid rebuilds the grid with every item unchecked, so earlier checks and Tags are
			// lost when the type changes.
			FillGrid();
			FillFourSite();
		}

		/// <summary>
		/// 选择file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFileAdd_Click(object sender, EventArgs e)
		{
			//选择文件
			OpenFileDialog of = new OpenFileDialog();
			of.Filter = "文件|*.*";
			of.FileName = "";
			of.Multiselect = true;
			// The dialog result is not checked. A cancel leaves no file names, so the loop below
			// adds nothing, and empty names are skipped anyway.
			of.ShowDialog();
			//遍历所有文件名
			ComboBoxItem cbi;
			string itemName = string.Empty;
			foreach (string s in of.FileNames)
			{
				if (s == string.Empty)
				{
					continue;
				}
				itemName = FileHelper.GetFileNameWithoutExtension(s);
				// New items carry the full path in Value and no Tag. Save treats a null Tag as a
				// file that is not yet stored and reads it from that path.
				cbi = new ComboBoxItem();
				cbi.Name = itemName;
				cbi.Value = s;
				listFiles.Items.Add(cbi);
			}
		}

		/// <summary>
		/// 删除file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFileDel_Click(object sender, EventArgs e)
		{
			if (listFiles.SelectedItem != null)
			{
				// Only items loaded from the database have a Tag. Delete marks that row in
				// oldDatas, so Save's Update removes it; unsaved items are just dropped from the
				// list.
				if (((ComboBoxItem)listFiles.SelectedItem).Tag != null)
				{
					((Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow)((ComboBoxItem)listFiles.SelectedItem).Tag).Delete();
				}
				listFiles.Items.Remove(listFiles.SelectedItem);
			}
		}

		/// <summary>
		/// 根据项目填写四至区域等
		/// </summary>
		private void FillFourSite()
		{
			// The fields are cleared first, so any return below leaves them empty, for example
			// after a switch to a type other than 1.
			txtEast.Text = "";
			txtSouth.Text = "";
			txtWest.Text = "";
			txtNorth.Text = "";
			txtCounty.Text = "";
			txtTown.Text = "";
			txtVillage.Text = "";
			if (txtProgName.Tag == null || txtProgName.Tag.ToString() == string.Empty) { return; }
			// Project data is copied only for acceptance type ID 1. County and town are always
			// left empty here.
			if (cbAcceptType.SelectedItem == null || ((ComboBoxItem)cbAcceptType.SelectedItem).ID != 1) { return; }
			//查询得出项目的四至信息情况
			Common.DataStructure.Biz_Program bizPrg = new Common.DataStructure.Biz_Program();
			IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
			string query = "select * from " + bizPrg._Biz_Program.TableName +
					" where " + bizPrg._Biz_Program.nProgramIdColumn.ColumnName + "=" + txtProgName.Tag.ToString();
			Common.DataStructure.Biz_Program.Biz_ProgramRow bizPrgRow = (Common.DataStructure.Biz_Program.Biz_ProgramRow)dbOperator.DataRowRead(typeof(Common.DataStructure.Biz_Program), bizPrg._Biz_Program.TableName, query);
			dbOperator.Dispose();
			if (bizPrgRow != null)
			{
				// Each field is read in its own try, so a column that throws, for example on a
				// null value, leaves only that box empty and the others still filled.
				try
				{
					txtEast.Text = bizPrgRow.sAreaEast;
				}
				catch { }
				try
				{
					txtSouth.Text = bizPrgRow.sAreaSouth;
				}
				catch { }
				try
				{
					txtWest.Text = bizPrgRow.sAreaWest;
				}
				catch { }
				try
				{
					txtNorth.Text = bizPrgRow.sAreaNouth;
				}
				catch { }
				try
				{
					// The project's sPragWhere value goes into the village box.
					txtVillage.Text = bizPrgRow.sPragWhere;
				}
				catch { }
			}
		}

		/// <summary>
		/// 初始化
		/// </summary>
		private void Init()
		{
			// The grid must exist before the type combo is filled and selected, because the
			// selection handler calls FillGrid on gridShow.
			BuildGrid();
			//加入类型名
			Common.DataStructure.Biz_AcceptType bT = new Common.DataStructure.Biz_AcceptType();
			string query = "select * from " + bT._Biz_AcceptType.TableName;
			IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
			bT = (Common.DataStructure.Biz_AcceptType)dbo.Read(bT.GetType(), bT._Biz_AcceptType.TableName, query);
			dbo.Dispose();
			ComboBoxItem item;
			foreach (Common.DataStructure.Biz_AcceptType.Biz_AcceptTypeRow row in bT._Biz_AcceptType.Rows)
			{
				item = new ComboBoxItem();
				// Later code treats ID 1 as whole acceptance and ID 2 as partial acceptance, when
				// choosing the checklist and the main row's file name.
				item.ID = Convert.ToInt32(row.nTypeId);
				item.Name = row.sTypeName;
				cbAcceptType.Items.Add(item);
			}
			#region 判断是否是修改 如果是修改的话 显示之前的信息
			if (biz_AcceptItemRow != null)
			{
				for (int i = 0; i < cbAcceptType.Items.Count; i++)
				{
					item = (ComboBoxItem)cbAcceptType.Items[i];
					if (item.ID == Convert.ToInt32(biz_AcceptItemRow.nAccpetType))
					{
						// Setting SelectedIndex fires cbAcceptType_SelectedIndexChanged. The grid
						// is rebuilt, and FillFourSite only clears the fields because the project
						// Tag is not yet set. The lines below then restore the stored values.
						cbAcceptType.SelectedIndex = i;
						break;
					}
				}
				txtCounty.Text = biz_AcceptItemRow.sCounty;
				txtTown.Text = biz_AcceptItemRow.sTown;
				txtVillage.Text = biz_AcceptItemRow.sVillage;
				txtEast.Text = biz_AcceptItemRow.sEast;
				txtWest.Text = biz_AcceptItemRow.sWest;
				txtSouth.Text = biz_AcceptItemRow.sSouth;
				txtNorth.Text = biz_AcceptItemRow.sNorth;
				txtNCZZ.Text = biz_AcceptItemRow.dblHouseArea.ToString();
				txtNCFZZ.Text = biz_AcceptItemRow.dblFactoryArea.ToString();
				Common.DataStructure.Biz_Program.Biz_ProgramDataTable pr = new Common.DataStructure.Biz_Program.Biz_ProgramDataTable();
				txtProgName.Text = Business.BizComFunction.GetName(pr.sPragramNameColumn.ColumnName, Convert.ToInt32(biz_AcceptItemRow.nProgId), pr.nProgramIdColumn.ColumnName, pr.TableName);
				// Stored as a string, the same form the project picker puts in Tag.
				txtProgName.Tag = Convert.ToInt32(biz_AcceptItemRow.nProgId).ToString();
				//根据数据库填写表格
				query = "select * from Biz_AcceptItemLists where nMainId = " + biz_AcceptItemRow.nId.ToString();
				IDbOperator idbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
				oldDatas = (Common.DataStructure.Biz_AcceptItemLists)idbo.Read(typeof(Common.DataStructure.Biz_AcceptItemLists), oldDatas._Biz_AcceptItemLists.TableName, query);
				idbo.Dispose();
				Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow acceptListFileRow;
				foreach (DataRow dr in oldDatas._Biz_AcceptItemLists.Rows)
				{
					acceptListFileRow = (Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow)dr;
					// Type 0 is a paper item, matched to a grid row by trimmed item name. A stored
					// name with no matching row stays in oldDatas but is not shown.
					if (Convert.ToInt32(acceptListFileRow.nFileType) == 0)
					{
						for (int j = 0; j < gridShow.View.NodesAll.Count; j++)
						{
							if (gridShow.View.NodesAll[j].Spans[0][1].Value.ToString().Trim() == acceptListFileRow.sFileName)
							{
								// Checking the cell and putting the row in its Tag tells Save that
								// this item already exists, and that unchecking it means deletion.
								gridShow.View.NodesAll[j].Spans[0][0].Value = true;
								gridShow.View.NodesAll[j].Spans[0][0].Tag = acceptListFileRow;
								break;
							}
						}
					}
					else
					{
						// Stored electronic files get a Tag but no Value path, so Save skips them
						// and never rereads them from disk.
						item = new ComboBoxItem();
						item.Name = acceptListFileRow.sFileName;
						item.Tag = acceptListFileRow;
						listFiles.Items.Add(item);
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// 保存
		/// </summary>
		private bool Save()
		{
			// Both tables are written under one transaction on an update-mode connection, and the
			// commit depends on both updates succeeding.
			bool rstBool = true;
			//数据库连接
			IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Update, CommonVariable.ConnectionString);
			dbOperator.BeginTransaction(false);
			//主表
			Common.DataStructure.Biz_AcceptItem orgDataSet = new Common.DataStructure.Biz_AcceptItem();
			Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow dr;
			string query = string.Empty;
			if (biz_AcceptItemRow != null)//当修改时
			{
				query = "select * from " + orgDataSet._Biz_AcceptItem.TableName +
					" where " + orgDataSet._Biz_AcceptItem.nIdColumn.ColumnName + "=" + biz_AcceptItemRow.nId;
				// In edit mode, the main row is reread through the same operator, and FindBynId
				// gives the row whose fields are overwritten below.
				orgDataSet = (Common.DataStructure.Biz_AcceptItem)dbOperator.Read(orgDataSet.GetType(), orgDataSet._Biz_AcceptItem.TableName, query);
				dr = orgDataSet._Biz_AcceptItem.FindBynId(biz_AcceptItemRow.nId);
			}
			else
			{
				dr = orgDataSet._Biz_AcceptItem.NewBiz_AcceptItemRow();
				// New intakes get their key from GetKey, plus the year, a yearly number and the
				// formatted current date.
				dr.nId = Convert.ToDecimal(Business.BizComFunction.GetKey(orgDataSet._Biz_AcceptItem.nIdColumn.ColumnName, orgDataSet._Biz_AcceptItem.TableName));
				dr.nLicenseYear = BizVar.CurrentDateTime.Year;
				dr.nThisYearLicId = Business.BizComFunction.GetCheckAcceptNoNew();
				dr.dDate = DateCon.FormatDate3(BizVar.CurrentDateTime);//取得当前日期
				if (((ComboBoxItem)cbAcceptType.SelectedItem).ID == 1)
				{
					// The name is yyyy-MM-dd, an underscore, the project name, and an underscore
					// with the type suffix. Type 1 gets the 整体验收 suffix; every other type gets
					// 分块验收.
					dr.sFileName = BizVar.CurrentDateTime.ToString("yyyy-MM-dd") + "_" + txtProgName.Text + "_整体验收";
				}
				else
				{
					dr.sFileName = BizVar.CurrentDateTime.ToString("yyyy-MM-dd") + "_" + txtProgName.Text + "_分块验收";
				}
			}
			// The flag is reset to 0 on every save, edits included. CanFileList counts rows with
			// this flag at 0 as pending intakes.
			dr.bChecked = 0;
			dr.nAccpetType = Convert.ToDecimal(((ComboBoxItem)cbAcceptType.SelectedItem).ID);
			dr.nProgId = Convert.ToDecimal(txtProgName.Tag);
			dr.sCounty = txtCounty.Text;
			dr.sTown = txtTown.Text;
			dr.sVillage = txtVillage.Text;
			dr.sEast = txtEast.Text;
			dr.sWest = txtWest.Text;
			dr.sSouth = txtSouth.Text;
			dr.sNorth = txtNorth.Text;
			// A blank box would become 0, though CheckBeforeSave already rejects blank area boxes.
			dr.dblHouseArea = txtNCZZ.Text.Trim() == "" ? 0 : Convert.ToDecimal(txtNCZZ.Text);
			dr.dblFactoryArea = txtNCFZZ.Text.Trim() == "" ? 0 : Convert.ToDecimal(txtNCFZZ.Text);
			dr.sFilelistMan = BizVar.CurrentUserInfo.sUserName;
			// Only a new row is added; in edit mode the row already belongs to orgDataSet.
			if (biz_AcceptItemRow == null)
			{
				orgDataSet._Biz_AcceptItem.AddBiz_AcceptItemRow(dr);
			}
			//明细表
			Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsDataTable newDatas = new Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsDataTable();
			// Detail keys start at the value GetKey returns and rise by one per added row. For
			// example, a start of 40 with two new paper items and one new file gives ids 40, 41
			// and 42.
			int nextNum = int.Parse(Business.BizComFunction.GetKey(newDatas.nIdColumn.ColumnName, newDatas.TableName));
			//纸质文件
			for (int i = 0; i < gridShow.View.NodesAll.Count; i++)
			{
				// A checked row gets a new type-0 detail row unless its Tag shows it is already
				// stored.
				if ((bool)gridShow.View.NodesAll[i].Spans[0][0].Value)//选择的纸质文件项
				{
					if (gridShow.View.NodesAll[i].Spans[0][0].Tag != null)//已经存在的纸质文件项,不修改
					{
						continue;
					}
					Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow curRow = oldDatas._Biz_AcceptItemLists.
						NewBiz_AcceptItemListsRow();
					curRow.nId = Convert.ToDecimal(nextNum);
					curRow.nMainId = dr.nId;
					curRow.nProgId = dr.nProgId;
					curRow.sFileName = gridShow.View.Nodes[i].Spans[0][1].Value.ToString();
					curRow.nFileNum = 1;
					curRow.nFileType = 0;
					curRow.nAccpetType = Convert.ToDecimal(((ComboBoxItem)cbAcceptType.SelectedItem).ID);
					curRow.dDate = Convert.ToDecimal(DateCon.FormatDate2(Common.BizVar.CurrentDateTime));
					curRow.sFilelistMan = Common.BizVar.CurrentUserInfo.sUserName;
					curRow.bChecked = 0;
					curRow.sMemo = "";
					oldDatas._Biz_AcceptItemLists.AddBiz_AcceptItemListsRow(curRow);
					nextNum = nextNum + 1;
				}
				else//去掉的收件项
				{
					// An unchecked row that was stored is marked deleted, so the update removes
					// it.
					if (gridShow.View.NodesAll[i].Spans[0][0].Tag != null)
					{
						((Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow)gridShow.View.NodesAll[i].Spans[0][0].Tag).Delete();
					}
				}
			}
			//电子文件
			byte[] fileData;
			foreach (object li in listFiles.Items)
			{
				ComboBoxItem cmItem = (ComboBoxItem)li;
				// Files with a Tag are already in the database.
				if (cmItem.Tag != null) { continue; }
				// The file is read whole at save time, so it must still exist at the path chosen
				// earlier.
				fileData = FileHelper.FileReadBinary(cmItem.Value);
				Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow curRow = oldDatas._Biz_AcceptItemLists.
					NewBiz_AcceptItemListsRow();
				curRow.nId = Convert.ToDecimal(nextNum);
				curRow.nMainId = dr.nId;
				curRow.nProgId = dr.nProgId;
				curRow.sFileName = FileHelper.GetFileNameWithoutExtension(cmItem.Value);
				curRow.nFileNum = 1;
				curRow.nFileType = 1;
				curRow.sFileExtension = FileHelper.GetExtension(cmItem.Value);
				curRow.binaryC = fileData;
				curRow.nAccpetType = Convert.ToDecimal(((ComboBoxItem)cbAcceptType.SelectedItem).ID);
				curRow.dDate = Convert.ToDecimal(DateCon.FormatDate2(Common.BizVar.CurrentDateTime));
				curRow.sFilelistMan = Common.BizVar.CurrentUserInfo.sUserName;
				curRow.bChecked = 0;
				curRow.sMemo = "";
				oldDatas._Biz_AcceptItemLists.AddBiz_AcceptItemListsRow(curRow);
				nextNum = nextNum + 1;
			}
			// The detail table is written only if the main table update succeeded. The combined
			// result then commits or rolls back the transaction.
			rstBool = dbOperator.Update(orgDataSet, new string[] { orgDataSet._Biz_AcceptItem.TableName }) ? dbOperator.Update(oldDatas, new string[] { oldDatas._Biz_AcceptItemLists.TableName }) : false;
			dbOperator.EndTransaction(rstBool);
			dbOperator.Dispose();
			// On failure the form stays open with the entered data.
			if (rstBool == true)
			{
				MsgHelper.InfoMSG("验收受理成功！");
				this.Close();
			}
			else
			{
				MsgHelper.InfoMSG("验收受理失败！");
			}
			return rstBool;
		}

		/// <summary>
		/// 判断条件是否满足
		/// </summary>
		private bool CheckBeforeSave()
		{
			// Checks run in order, and the first failing one shows its message and stops the save.
			if (cbAcceptType.SelectedItem == null)
			{
				MsgHelper.InfoMSG("请选择验收类别！");
				return false;
			}
			if (txtProgName.Tag == null || txtProgName.Tag.ToString() == string.Empty)
			{
				MsgHelper.InfoMSG("请选择项目！");
				return false;
			}
			string progIds = txtProgName.Tag.ToString();
			// A comma after the first character means several ids. For example, "12,15" gives
			// index 2, which is rejected.
			if (progIds.IndexOf(',') > 0)
			{
				MsgHelper.InfoMSG("只能选择一个项目！");
				return false;
			}
			//能否收件
			if (!CanFileList())
			{
				return false;
			}
			//是否已经验收了
			if (IsProgSubbed())
			{
				MsgHelper.InfoMSG("该项目已验收完毕,不再受理！");
				return false;
			}
			if (txtCounty.Text == null || txtCounty.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写区县");
				return false;
			}
			if (txtTown.Text == null || txtTown.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写乡镇");
				return false;
			}
			if (txtVillage.Text == null || txtVillage.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写村委");
				return false;
			}
			if (txtEast.Text == null || txtEast.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写实拆范围东");
				return false;
			}
			if (txtSouth.Text == null || txtSouth.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写实拆范围南");
				return false;
			}
			if (txtNorth.Text == null || txtNorth.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写实拆范围北");
				return false;
			}
			if (txtWest.Text == null || txtWest.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写实拆范围西");
				return false;
			}
			if (txtNCZZ.Text == null || txtNCZZ.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写住宅面积");
				return false;
			}
			if (txtNCFZZ.Text == null || txtNCFZZ.Text == string.Empty)
			{
				MsgHelper.InfoMSG("请填写非住宅面积");
				return false;
			}

			// At least one checked paper item or any list entry, stored or new, is required.
			if (GetCheckedItem() <= 0 && listFiles.Items.Count <= 0)
			{
				MsgHelper.InfoMSG("没有收件项!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// 已经选中的纸质文件项个数
		/// </summary>
		/// <returns></returns>
		private int GetCheckedItem()
		{
			int rst = 0;
			if (gridShow.View.NodesAll.Count > 0)
			{
				for (int i = 0; i < gridShow.View.NodesAll.Count; i++)
				{
					// Counts the check-box cells that are true.
					if ((bool)gridShow.View.Nodes[i].Spans[0][0].Value)
					{
						rst += 1;
					}
				}
			}
			return rst;
		}

		/// <summary>
		/// 是否提交过 验收收件  如果有尚未受理的总体验收或者分块验收的话 就不让添加
		/// </summary>
		private bool CanFileList()
		{
			IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
			// An empty scalar result is treated as no pending intake for this project.
			string query = "select * from  Biz_AcceptItem where bChecked = 0 and nProgId = " + Convert.ToDecimal(txtProgName.Tag);
			string rstValue = dbOperator.QueryScalar(query);
			dbOperator.Dispose();
			// The pending check applies only to new intakes, since the row being edited is itself
			// pending.
			if (biz_AcceptItemRow == null)
			{
				if (rstValue != string.Empty)
				{
					//上次收件尚未处理完毕!
					MsgHelper.InfoMSG("上次收件尚未处理完毕!");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 判断项目是否已经验收
		/// </summary>
		/// <returns></returns>
		private bool IsProgSubbed()
		{
			string query = "select nAcptStateId from Biz_Program where nProgramId = " + txtProgName.Tag.ToString();
			IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
			string rstValue = dbOperator.QueryScalar(query);
			dbOperator.Dispose();
			// An empty result, such as a null state, counts as not accepted; otherwise only state
			// 6 counts as accepted.
			if (rstValue == string.Empty)
			{
				return false;
			}
			else
			{
				if (int.Parse(rstValue) == 6)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 搭建表格
		/// </summary>
		private void BuildGrid()
		{
			this.gridShow = new GarveVik.WinFormCtl.Windows.Forms.Grid();
			this.pnlMain.Controls.Add(gridShow);
			gridShow.Dock = DockStyle.Fill;
			gridShow.ShowColumnHeader = true;
			gridShow.View.FullRowSelect = true;
			gridShow.View.ClickEdit = true;
			gridShow.View.ShowFooter = false;
			gridShow.View.MultiSelect = false;
			//设置列标题
			string[] captions = new string[] { "选择", "收件项" };
			//设置列宽
			int[] columnWidth = new int[] { 50, 500 };
			//设置列的数据类型
			ControlDataType[] dataTypes = new ControlDataType[] { ControlDataType.Boolean, ControlDataType.String };
			//设置列的绑定类型
			BindedControlType[] ctrlTypes = new BindedControlType[] { BindedControlType.CheckBox, BindedControlType.EditBox };
			//设置是否为只读
			bool[] columnReadOnly = new bool[] { false, true };
			//设置是否显示
			bool[] columnVisible = new bool[] { true, true };
			//调用方法
			GridOperate.SetColumsShow(ref gridShow, captions, columnWidth, dataTypes, ctrlTypes, columnReadOnly, columnVisible);
			//设置列的对齐方式
			GridOperate.SetGirdColHorizontal(ref gridShow, new int[] { 1 },
				new StringAlignment[] { StringAlignment.Near });
		}

		/// <summary>
		/// 按照验收类型填写检查项
		/// </summary>
		private void FillGrid()
		{
			string query = string.Empty;
			// ID 1 reads the whole-acceptance checklist and ID 2 the partial one. Any other ID
			// leaves the query empty, so the grid is emptied without a message.
			if (((ComboBoxItem)cbAcceptType.SelectedItem).ID == 1)
			{
				query = @"select sValue from Sys_Parameter where sParameterName = 'SysPara_CAFileListItem'";
			}
			else if (((ComboBoxItem)cbAcceptType.SelectedItem).ID == 2)
			{
				query = @"select sValue from Sys_Parameter where sParameterName = 'SysPara_CAFileListItem_Sub'";
			}
			string itemsInfo = string.Empty;
			if (query != string.Empty)
			{
				IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
				itemsInfo = dbOperator.QueryScalar(query);
				if (itemsInfo == string.Empty)
				{
					MsgHelper.InfoMSG("请进行系统选项配置!");
				}
				dbOperator.Dispose();
			}
			//新建表 如果填写了的话
			DataTable dt = new DataTable();
			DataColumn isChosedCol = new DataColumn("isChosed", typeof(bool));
			DataColumn nameCol = new DataColumn("sName", typeof(string));
			//增加列
			dt.Columns.Add(isChosedCol);
			dt.Columns.Add(nameCol);
			if (itemsInfo != string.Empty)
			{
				// The parameter holds names separated by '|'. For example, "A|B|C" gives three
				// unchecked rows named A, B and C.
				string[] names = itemsInfo.Split('|');
				foreach (string s in names)
				{
					DataRow dr = dt.NewRow();
					dr["isChosed"] = false;
					dr["sName"] = s;
					dt.Rows.Add(dr);
				}
			}
			// The grid content is replaced, so earlier checks and Tags are dropped.
			GridOperate.FillGrid(ref gridShow, new string[] { "isChosed", "sName" }, dt);
		}

		/// <summary>
		/// 整体验收详细信息是只读
		/// </summary>
		public void thisIsReadOnly()
		{
			txtProgName.Enabled = false;
			cbAcceptType.Enabled = false;
			// Only controls that are TextBox instances directly inside the detail group become
			// read-only. Their white background keeps them looking like normal input.
			foreach (Control c1 in gpboxDetail.Controls)
			{
				if (c1 is TextBox)
				{
					((TextBox)c1).ReadOnly = true;
					((TextBox)c1).BackColor = Color.White;
				}
			}
			// Hiding the confirm button stops any save; cancel still closes the form.
			btnA.Visible = false;
		}

		private void btnProgInfo_Click(object sender, EventArgs e)
		{
			#region 显示项目信息
			int iProgId;
			try
			{
				// With no project chosen, Tag is null and ToString throws. The catch turns that,
				// or an unparsable id, into -100, and the method returns without showing anything.
				iProgId = int.Parse(txtProgName.Tag.ToString());
			}
			catch
			{
				iProgId = -100;
			}
			if (iProgId == -100)
			{
				return;
			}
			//显示项目信息
			if (Business.BizComFunction.NewOrOld(iProgId.ToString()) == 0)
			{
				FrmAddItem f = new FrmAddItem(iProgId.ToString());
				f.SetUnSave();
				f.ShowDialog();
			}
			else if (Business.BizComFunction.NewOrOld(iProgId.ToString()) == 1)
			{
				FrmOldItem f = new FrmOldItem(iProgId.ToString());
				f.SetUnSave();
				f.ShowDialog();
			}
			#endregion
		}
	}
}
