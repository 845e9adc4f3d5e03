/*
 * Shows a small modal query dialog that collects up to two filter conditions: one organization and
 * a date range. The caller sets currentOrgaType, and may call SetOrgaInfo to fix the organization,
 * before showing the form, then reads RetValue after a DialogResult.OK close. The picker button
 * opens the list form that matches the type and accepts a single selection only. OK checks that at
 * least one condition is ticked and copies the ticked conditions into RetValue. The two date
 * pickers adjust each other so the begin date never passes the end date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.Common.MsgBox;
using Business.ListForms;

namespace Business.Query
{
	/// <summary>
	/// FrmOrgaQuery 的摘要说明。
	/// </summary>
	public class FrmOrgaCheckQuery : System.Windows.Forms.Form
	{
		#region Windows 窗体设计器生成的代码
		private System.Windows.Forms.CheckBox chkCheckDate;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkOrga;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dTPEndDate;
		private System.Windows.Forms.DateTimePicker dTPBeginDate;
		private GridTextBox gTBOrga;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Result for the caller, filled only by btnOk_Click. A field is written only when its
		/// condition is ticked, so on a fresh form an unticked condition leaves its fields null.
		/// </summary>
		public struct ReturnValue
		{
			public string OrgaId;
			public string OrgaName;
			public string BeginDate;
			public string EndDate;
		}
		public enum OrgaType
		{
			动迁,
			评估,
			施工
		}
		/// <summary>
		/// Chooses which list form the picker opens and prefixes the window title. It must be set
		/// before the form loads for the title to match.
		/// </summary>
		public OrgaType currentOrgaType=OrgaType.动迁;
		public ReturnValue RetValue=new ReturnValue();


		#endregion
		
		public FrmOrgaCheckQuery()
		{			
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// 根据传来的单位ID，设置单位信息
		/// </summary>
		/// <param name="sId">单位ID</param>
		/// <param name="sname">单位名称</param>
		public void SetOrgaInfo(string sId,string sname)
		{
			// Fixes the organization condition: both the checkbox and the picker are disabled so
			// the user can neither untick nor change it. The Tag holds the id that btnOk_Click
			// later parses as an integer.
			chkOrga.Checked = true;
			gTBOrga.Tag = sId;
			gTBOrga.Text = sname;
			gTBOrga.Enabled = false;
			chkOrga.Enabled = false;
		}

		#region 事件
		private void FrmOrgaCheckQuery_Load(object sender, System.EventArgs e)
		{
			// Runs once on Load, so 评估 turns the title "检查查询" into "评估检查查询".
			this.Text = this.currentOrgaType.ToString()+this.Text;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if(this.chkOrga.Checked==false && this.chkCheckDate.Checked==false)
			{
				MsgHelper.WarnMSG("请至少选择一个条件!");return;
			}
			else
			{
				if(this.chkOrga.Checked)
				{
					if(this.gTBOrga.Text.Trim()=="")
					{
						MsgHelper.WarnMSG("请选择拆房单位!");
						return;
					}
				}
				if(chkOrga.Checked)
				{
					// OrgaId is set only when the Tag has text. It is parsed to an integer and
					// written back as a string, so "0012" becomes "12".
					if(gTBOrga.Tag!=null && gTBOrga.Tag.ToString()!=string.Empty)
					{
						RetValue.OrgaId=Convert.ToInt32(gTBOrga.Tag).ToString();
					}
					RetValue.OrgaName=gTBOrga.Text.Trim();
				}
				if(chkCheckDate.Checked)
				{
					// Both dates are written as eight digits, year then month then day.
					RetValue.BeginDate=dTPBeginDate.Value.ToString("yyyyMMdd");
					RetValue.EndDate=dTPEndDate.Value.ToString("yyyyMMdd");
				}
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		#region 打开代表单位的列表窗体
		private void gTBOrga_ButtonClick(object sender, System.EventArgs e)
		{
			// A selection is kept only when the returned OrgaIds has no comma, that is, a single
			// id. Otherwise a warning is shown and the previous Tag and Text stay. Only the 动迁
			// branch passes the current text to the list form.
			switch(this.currentOrgaType)
			{ 
				case OrgaType.动迁:
					FrmBaniOrgaList fm = new FrmBaniOrgaList();
					if(!string.IsNullOrEmpty(this.gTBOrga.Text.Trim()))
					{
						fm.OrgaNames=this.gTBOrga.Text.Trim();
					}
					fm.ShowDialog();
					if(!fm.OrgaIds.Contains(","))
					{
						this.gTBOrga.Tag=fm.OrgaIds;
						this.gTBOrga.Text=fm.OrgaNames.Trim();
					}
					else
					{
						MsgHelper.WarnMSG("只能选择一个动迁单位!");
					}					
					break;
				case OrgaType.评估:
					FrmEvaluateOrgaList fe=new FrmEvaluateOrgaList();
					fe.ShowDialog();
					if(!fe.OrgaIds.Contains(","))
					{
						this.gTBOrga.Tag=fe.OrgaIds;
						this.gTBOrga.Text=fe.OrgaNames.Trim();
					}
					else
					{
						MsgHelper.WarnMSG("只能选择一个评估单位!");
					}					
					break;
				case OrgaType.施工:
					FrmConstructOrgaList fc = new FrmConstructOrgaList();
					fc.ShowDialog();
					if(!fc.OrgaIds.Contains(","))
					{
						this.gTBOrga.Tag=fc.OrgaIds;
						this.gTBOrga.Text=fc.OrgaNames.Trim();
					}
					else
					{
						MsgHelper.WarnMSG("只能选择一个施工单位!");
					}					
					break;
			}
		}
		#endregion 


		private void dTPBeginDate_ValueChanged(object sender, System.EventArgs e)
		{
			// Moving the end date up fires dTPEndDate_ValueChanged. Its test is then false, so the
			// two handlers do not loop.
			if(this.dTPBeginDate.Value>this.dTPEndDate.Value)
			{
				this.dTPEndDate.Value=this.dTPBeginDate.Value;
			}
		}

		private void dTPEndDate_ValueChanged(object sender, System.EventArgs e)
		{
			// Mirrors the begin handler by pulling the begin date back to the end date.
			if(this.dTPBeginDate.Value>this.dTPEndDate.Value)
			{
				this.dTPBeginDate.Value=this.dTPEndDate.Value;
			}
		}
		#endregion

		#region 释放资源
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.chkCheckDate = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkOrga = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dTPEndDate = new System.Windows.Forms.DateTimePicker();
			this.dTPBeginDate = new System.Windows.Forms.DateTimePicker();
			this.gTBOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkCheckDate
			// 
			this.chkCheckDate.AutoSize = true;
			this.chkCheckDate.Location = new System.Drawing.Point(6, 41);
			this.chkCheckDate.Name = "chkCheckDate";
			this.chkCheckDate.Size = new System.Drawing.Size(72, 16);
			this.chkCheckDate.TabIndex = 7;
			this.chkCheckDate.Text = "日    期";
			this.chkCheckDate.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkCheckDate);
			this.groupBox1.Controls.Add(this.chkOrga);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dTPEndDate);
			this.groupBox1.Controls.Add(this.dTPBeginDate);
			this.groupBox1.Controls.Add(this.gTBOrga);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(419, 67);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// chkOrga
			// 
			this.chkOrga.AutoSize = true;
			this.chkOrga.Checked = true;
			this.chkOrga.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOrga.Location = new System.Drawing.Point(6, 15);
			this.chkOrga.Name = "chkOrga";
			this.chkOrga.Size = new System.Drawing.Size(72, 16);
			this.chkOrga.TabIndex = 6;
			this.chkOrga.Text = "单    位";
			this.chkOrga.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(237, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "至";
			// 
			// dTPEndDate
			// 
			this.dTPEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dTPEndDate.Location = new System.Drawing.Point(260, 39);
			this.dTPEndDate.Name = "dTPEndDate";
			this.dTPEndDate.Size = new System.Drawing.Size(151, 21);
			this.dTPEndDate.TabIndex = 4;
			this.dTPEndDate.ValueChanged += new System.EventHandler(this.dTPEndDate_ValueChanged);
			// 
			// dTPBeginDate
			// 
			this.dTPBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dTPBeginDate.Location = new System.Drawing.Point(80, 39);
			this.dTPBeginDate.Name = "dTPBeginDate";
			this.dTPBeginDate.Size = new System.Drawing.Size(152, 21);
			this.dTPBeginDate.TabIndex = 3;
			this.dTPBeginDate.ValueChanged += new System.EventHandler(this.dTPBeginDate_ValueChanged);
			// 
			// gTBOrga
			// 
			this.gTBOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gTBOrga.DropDownGridWidth = 192;
			this.gTBOrga.Filter = null;
			this.gTBOrga.FilterHeader = null;
			this.gTBOrga.Location = new System.Drawing.Point(80, 12);
			this.gTBOrga.MaxDropDownItems = 8;
			this.gTBOrga.MaxLength = 32767;
			this.gTBOrga.MessageBlocked = false;
			this.gTBOrga.Multiline = false;
			this.gTBOrga.Name = "gTBOrga";
			this.gTBOrga.Numeric = false;
			this.gTBOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
			this.gTBOrga.ReadOnly = false;
			this.gTBOrga.SelectionLength = 0;
			this.gTBOrga.SelectionStart = 0;
			this.gTBOrga.Size = new System.Drawing.Size(331, 21);
			this.gTBOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
			this.gTBOrga.TabIndex = 2;
			this.gTBOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.gTBOrga.ButtonClick += new System.EventHandler(this.gTBOrga_ButtonClick);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(255, 73);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "确定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 73);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmOrgaCheckQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(419, 100);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOrgaCheckQuery";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "检查查询";
			this.Load += new System.EventHandler(this.FrmOrgaCheckQuery_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
