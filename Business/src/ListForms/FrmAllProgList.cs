using System;
using System.Drawing;
using System.Windows.Forms;

using Common.DataStructure;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Business.Licenece.JieShou;
namespace Business.ListForms
{
	/// <summary>
	/// 复制项目: all projects; the one chosen opens in its project form as a copy, which is saved
	/// as a new project.
	/// </summary>
	public class FrmAllProgList : System.Windows.Forms.Form
	{
		private Grid gridmain;
		private System.Windows.Forms.Panel pnlGrid;
		private System.Windows.Forms.Button btnC;
		private System.Windows.Forms.Button btnCopy;
		private System.ComponentModel.IContainer components = null;

		///
		/// 初始化列表
		///
		private void InitGrid()
		{
			this.gridmain = new Grid();
			this.pnlGrid.Controls.Add(this.gridmain);
			this.gridmain.Dock = DockStyle.Fill;
			this.gridmain.ShowColumnHeader=true;
			this.gridmain.View.FullRowSelect =true;
			this.gridmain.View.ClickEdit =true;
			this.gridmain.View.ShowFooter = false;
			this.gridmain.View.MultiSelect=false;
			string[] names =new string[] { "项目id", "项目名称", "许可证号" };
			// The id column has width 0: hidden, but read back when copying.
			int[] widths= new int[]{0,300,120};
			ControlDataType[] types=new ControlDataType[] { ControlDataType.Text, ControlDataType.Text, ControlDataType.Text };
			BindedControlType[] controls= new BindedControlType[] { BindedControlType.TextBox, BindedControlType.TextBox, BindedControlType.TextBox };
			GridOperate.SetColumsShow(ref this.gridmain,names,widths,types,controls);
			GridOperate.SetGirdColHorizontal(ref this.gridmain,new int[]{1},new StringAlignment[] {StringAlignment.Near} );
			this.gridmain.View.DoubleClick+=new EventHandler(gridmain_View_DoubleClick);
		}

		/// <summary>
		/// 填充列表
		/// </summary>
		private void FillGrid()
		{
			Biz_Program program =new Biz_Program();
			//关联业务许可，按审批年份和号排序
			string strsql = "select a.*, b.nLicenseYear,b.nThisYearLicId from (select * from Biz_Program where bvoid=1) as a "
				+ " left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and  b.nLicType=1 order by b.nLicenseYear,b.nThisYearLicId";
			IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
			program =(Biz_Program)db.Read(program.GetType(),program._Biz_Program.TableName,strsql);
			db.Dispose();
			string[] fillCols=new string[]
			{
				program._Biz_Program.nProgramIdColumn.ColumnName,
				program._Biz_Program.sPragramNameColumn.ColumnName
			};
			GridOperate.FillGrid(ref this.gridmain,fillCols,program._Biz_Program);
			// Grid node i is table row i, as FillGrid has just made them.
			for (int i=0;i<program._Biz_Program.Rows.Count;i++)
			{
				string sLicenseNo = program._Biz_Program.Rows[i]["nLicenseYear"].ToString() + "年" + program._Biz_Program.Rows[i]["nThisYearLicId"].ToString().PadLeft(3, '0') + "号";
				// Without a licence both columns are empty, which reads "年000号".
				if (sLicenseNo == "年000号")
				{
					sLicenseNo = "未发许可证";
				}
				this.gridmain.View.Nodes[i].Spans[0][2].Value = sLicenseNo;
			}
		}

		/// <summary>
		/// The form of the chosen project, set to save it as a copy (复制): back-filled projects are
		/// copied in FrmOldItem, the others in FrmAddItem. Null when no project is chosen.
		/// </summary>
		private Form CopyForm()
		{
			if (this.gridmain.View.SelectedNodes[0] == null)
			{
				MsgHelper.InfoMSG("请选择一个项目!");
				return null;
			}
			string progId = Convert.ToInt32(this.gridmain.View.SelectedNodes[0].Spans[0][0].Value).ToString();
			if (BizComFunction.NewOrOld(progId) == 1)
			{
				FrmOldItem frmOld = new FrmOldItem(progId);
				frmOld.currentItemHandle = FrmOldItem.ItemHandle.复制;
				return frmOld;
			}
			FrmAddItem frm = new FrmAddItem(progId);
			frm.currentItemHandle = FrmAddItem.ItemHandle.复制;
			return frm;
		}

		/// <summary>
		/// Opens the chosen project as a copy; the list is reloaded to show the new project.
		/// </summary>
		private void CopyItem()
		{
			Form frm = this.CopyForm();
			if (frm != null)
			{
				frm.ShowDialog();
				this.FillGrid();
			}
		}

		public FrmAllProgList()
		{
			//
			//Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnC = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(488, 454);
            this.pnlGrid.TabIndex = 3;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(432, 459);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 8;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(360, 459);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(66, 25);
            this.btnCopy.TabIndex = 7;
            this.btnCopy.Text = "复制(&P)";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // FrmAllProgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 488);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.pnlGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAllProgList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "复制项目";
            this.Load += new System.EventHandler(this.FrmAllProgList_Load);
            this.ResumeLayout(false);
		}


		#endregion

		private void FrmAllProgList_Load(object sender, System.EventArgs e)
		{
			Control.CheckForIllegalCrossThreadCalls=false;
			this.InitGrid();
			this.FillGrid();
		}

		private void gridmain_View_DoubleClick(object sender, EventArgs e)
		{
			this.CopyItem();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			this.CopyItem();
		}

		private void btnC_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
