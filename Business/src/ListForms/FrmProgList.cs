/*
 * A picker that lists programs with their license numbers; callers read the chosen ids and names
 * after the dialog closes. By default it shows programs with bVoid = 1, unless a caller supplies a
 * query through GetSetSql. Load builds a four-column grid and fills it. Double-click takes one
 * row; Confirm gathers every checked row into comma-joined ids and '|'-joined names; Find takes
 * the row matching the program that FrmProgFind returns. The add buttons open entry forms and
 * refill the grid afterwards, and Delete marks the checked programs void. progIds and progNames
 * hold the result and are shared by all these paths.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Common;
using Common.DataStructure;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
namespace Business.ListForms
{
	/// <summary>
	/// 项目
	/// </summary>
	public class FrmProgList : System.Windows.Forms.Form
	{
		private Grid gridmain;
		private System.Windows.Forms.Panel pnlGrid;
		private System.Windows.Forms.Button btnC;
		private System.Windows.Forms.Button btnA;
		private System.Windows.Forms.Button btnAddItem;
		private System.Windows.Forms.Button btnAddOldprog;

		private bool isOldprog=false;
		/// <summary>
		/// When non-empty, this replaces the default query in FillGrid. It is wrapped as a subquery
		/// joined on nProgramID, so its rows must carry that column.
		/// </summary>
		private string sql =string.Empty;//项目查询语句
		private string progIds =string.Empty;
		private string progNames=string.Empty;//返回的项目名称串
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.Button btnDelItem;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Comma-separated ids of the chosen programs, empty when nothing was chosen; callers may
		/// also set it.
		/// </summary>
		public string ProgIds
		{
			set
			{
				this.progIds=value;
			}
			get
			{
				return this.progIds;
			}
		}

		///
		/// 项目名称串 
		///
		public string ProgNames
		{
			get
			{
				return this.progNames;
			}
		}

		///
		/// 初始化列表
		///
		private void InitGrid()
		{
			// Column 0 is an editable checkbox, 1 the hidden program id (width 0), 2 the name and
			// 3 the license number. Spans[0][n] elsewhere reads by these indexes, so reordering
			// the arrays breaks every reader.
			this.gridmain = new Grid();
			this.pnlGrid.Controls.Add(this.gridmain);
			this.gridmain.Dock = DockStyle.Fill;
			this.gridmain.ShowColumnHeader=true;
			this.gridmain.View.FullRowSelect =true;
			this.gridmain.View.ClickEdit =true;
			this.gridmain.View.ShowFooter = false;
			this.gridmain.View.MultiSelect=false;
			string[] names ;
			int[] widths ;
			ControlDataType[] types;
			BindedControlType[] controls;
			bool[] readOnly,visible;
			names =new string[]
                     {
					"选择",
					"项目id",
					"项目名称",
					"许可证号"
			};
			widths= new int[]{50,0,250,120};
			types=new ControlDataType[]
                     {
					   ControlDataType.Logic,
					   ControlDataType.String,
					   ControlDataType.String,
					   ControlDataType.String
			};
			controls= new BindedControlType[]
                       {
					    BindedControlType.CheckBox,
					    BindedControlType.Text,
					    BindedControlType.Text,
						BindedControlType.Text 
			};
			readOnly=new bool[]
                     {
					false,
					true,
					true,
					true
			};
			visible=new bool[]
                     {
					true,
					false,
					true,
					true
			};
			GridOperate.SetColumsShow(ref this.gridmain,names,widths,types,controls,readOnly,visible);
			GridOperate.SetGirdColHorizontal(ref this.gridmain,new int[]{2},new StringAlignment[] {StringAlignment.Near} );
			this.gridmain.View.DoubleClick+=new EventHandler(gridmain_View_DoubleClick);
		}

		private void gridmain_View_DoubleClick(object sender, EventArgs e)
		{
			progNames=string.Empty;
			progIds=string.Empty;
			// MultiSelect is off, so the first selected node is the clicked row; this path returns
			// a single program and closes.
			if (this.gridmain.View.SelectedNodes[0]!=null)
			{
				this.progIds+=Convert.ToInt32(this.gridmain.View.SelectedNodes[0].Spans[0][1].Value).ToString();
				this.progNames+=this.gridmain.View.SelectedNodes[0].Spans[0][2].Value.ToString();   
			  this.Close();
			}
		}
		/// <summary>
		/// 填充列表
		/// </summary>
		private void FillGrid()
		{            
			Biz_Program program =new Biz_Program();
			string strsql="select * from Biz_Program "+
                          " where bvoid=1 ";
			if (this.sql!=string.Empty)
			{
				strsql=this.sql;
			}
            //关联业务许可，按审批年份和号排序
			strsql = "select a.*, b.nLicenseYear,b.nThisYearLicId from (" + strsql + ") as a "
                + " left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and  b.nLicType=1 order by b.nLicenseYear,b.nThisYearLicId";
			//执行
			IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
			// The query becomes subquery a, left-joined to license rows of nLicType 1 so that
			// unlicensed programs still appear. Results are ordered by license year, then by that
			// year's number.
			program =(Biz_Program)db.Read(program.GetType(),program._Biz_Program.TableName,strsql);
			db.Dispose();            
			//绑定 
			string[] fillCols=new string[]
			{
				string.Empty, 
			    program._Biz_Program.nProgramIdColumn.ColumnName,
				program._Biz_Program.sPragramNameColumn.ColumnName
			};
			// The empty first entry leaves the checkbox column unbound; ids and names land in
			// columns 1 and 2.
			GridOperate.FillGrid(ref this.gridmain,fillCols,program._Biz_Program);
			for (int i=0;i<program._Biz_Program.Rows.Count;i++)
			{
				// Every checkbox starts as false, which lets the (bool) casts in btnA_Click and
				// SelectItem succeed. Grid node i is taken to match data row i.
				this.gridmain.View.Nodes[i].Spans[0][0].Value=false;

                string sLicenseNo = ""; 
                try
                {
                    // Builds the number from the year and a three-digit padded id, e.g. year 2015
                    // and id 7 give "2015年007号". Any exception here yields the no-license text.
                    sLicenseNo = program._Biz_Program.Rows[i]["nLicenseYear"].ToString() + "年" + program._Biz_Program.Rows[i]["nThisYearLicId"].ToString().PadLeft(3, '0') + "号";
                }
                catch
                {
                    sLicenseNo = "未发许可证";
                }
                // A program with no license row gets nulls from the left join, which stringify as
                // empty, producing exactly this text.
                if (sLicenseNo == "年000号")
                {
                    sLicenseNo = "未发许可证";
                }
                this.gridmain.View.Nodes[i].Spans[0][3].Value = sLicenseNo;
			}
		}

		public FrmProgList()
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
            this.btnA = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnAddOldprog = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnDelItem = new System.Windows.Forms.Button();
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
            this.btnC.Location = new System.Drawing.Point(432, 490);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 8;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(432, 459);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 7;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // btnAddItem
            // 
            this.btnAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddItem.Location = new System.Drawing.Point(4, 459);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(63, 23);
            this.btnAddItem.TabIndex = 9;
            this.btnAddItem.Text = "新建项目";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnAddOldprog
            // 
            this.btnAddOldprog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddOldprog.Location = new System.Drawing.Point(73, 459);
            this.btnAddOldprog.Name = "btnAddOldprog";
            this.btnAddOldprog.Size = new System.Drawing.Size(65, 23);
            this.btnAddOldprog.TabIndex = 10;
            this.btnAddOldprog.Text = "补录项目";
            this.btnAddOldprog.UseVisualStyleBackColor = true;
            this.btnAddOldprog.Click += new System.EventHandler(this.btnAddOldprog_Click);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFind.Location = new System.Drawing.Point(4, 490);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(63, 23);
            this.btnFind.TabIndex = 11;
            this.btnFind.Text = "项目定位";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnDelItem
            // 
            this.btnDelItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelItem.Location = new System.Drawing.Point(73, 490);
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.Size = new System.Drawing.Size(65, 23);
            this.btnDelItem.TabIndex = 12;
            this.btnDelItem.Text = "删除项目";
            this.btnDelItem.UseVisualStyleBackColor = true;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // FrmProgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 518);
            this.Controls.Add(this.btnDelItem);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnAddOldprog);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "项目";
            this.Load += new System.EventHandler(this.FrmProgList_Load);
            this.ResumeLayout(false);
		}


		#endregion

		private void FrmProgList_Load(object sender, System.EventArgs e)
		{
			// This static setting turns off WinForms cross-thread access checks for the whole
			// application, not just this form.
			Control.CheckForIllegalCrossThreadCalls=false;           
            //有修改权限方可删除项目
            this.btnDelItem.Visible = BizComFunction.CanModify() ? true : false;
			// InitGrid must run first because FillGrid writes into the gridmain it creates.
			this.InitGrid();
			this.FillGrid();
		}

		/// <summary>
		/// Collects every checked row. Example: checked ids 4 and 9 named A and B build ",4,9" and
		/// "|A|B", which are trimmed to "4,9" and "A|B". With nothing checked, both results stay
		/// empty.
		/// </summary>
		private void btnA_Click(object sender, System.EventArgs e)
		{
			this.progNames=string.Empty;
			this.progIds=string.Empty;
			if (this.gridmain.View.NodesAll.Count > 0)
			{
				for(int i =0;i<this.gridmain.View.Nodes.Count;i++)
				{
					if ((bool)this.gridmain.View.Nodes[i].Spans[0][0].Value)
					{
						this.progIds+=","+Convert.ToInt32(this.gridmain.View.Nodes[i].Spans[0][1].Value).ToString();
						this.progNames+="|"+this.gridmain.View.Nodes[i].Spans[0][2].Value.ToString();

					}
				}
			}
			if (progIds!=string.Empty)
			{
				this.progIds=this.progIds.Remove(0,1);
			}

			if (progNames!=string.Empty)
			{
				this.progNames=this.progNames.Remove(0,1);
			}

			this.Close();
		}

		private void btnC_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			Business.Licenece.JieShou.FrmAddItem frm=new Business.Licenece.JieShou.FrmAddItem(string.Empty);
			frm.currentItemHandle=Business.Licenece.JieShou.FrmAddItem.ItemHandle.添加;
			frm.ShowDialog();
			// Refilling shows a program added in the dialog; the grid's checkbox state is rebuilt
			// as all unchecked.
			this.FillGrid();	
		}

		private void btnAddOldprog_Click(object sender, System.EventArgs e)
		{
			Business.Licenece.JieShou.FrmOldItem frm=new Business.Licenece.JieShou.FrmOldItem(string.Empty);
			frm.ShowDialog();
			this.FillGrid();
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			FrmProgFind frm=new FrmProgFind();
			frm.ShowDialog();
			string findprogid=frm.Nprogid;

			// An empty Nprogid from the find form is taken as no program matching the license
			// number.
			if (findprogid==string.Empty)
			{
				MsgHelper.InfoMSG("没有该许可证号的项目!请重新查找!");
				return;
			}
			else
			{
				bool findsuccess=false;
				//找到后选定与其相同的项目

				if (this.gridmain.View.NodesAll.Count > 0)
				{
					for(int i =0;i<this.gridmain.View.Nodes.Count;i++)
					{
						// Compares as integers, so id text differing only in formatting still
						// matches.
						if (int.Parse(this.gridmain.View.Nodes[i].Spans[0][1].Value.ToString())==int.Parse(findprogid))
						{
							this.progNames=string.Empty;
							this.progIds=string.Empty;
							this.progIds=Convert.ToInt32(this.gridmain.View.Nodes[i].Spans[0][1].Value).ToString();
							this.progNames=this.gridmain.View.Nodes[i].Spans[0][2].Value.ToString();  

							// Closes with just this program as the result, replacing any earlier
							// selection.
							this.Close();
							findsuccess=true;
							break;
						}
					}
				}

				if (!findsuccess)
				{
   				  MsgHelper.InfoMSG("列表清单中无该许可证号项目!");
				}
			}
		}

		/// <summary>
		/// Deletion only sets bVoid = 0; the default query lists bVoid = 1, so voided programs drop
		/// out on the refill.
		/// </summary>
		private void btnDelItem_Click(object sender, System.EventArgs e)
		{
			this.SelectItem();
			if (this.progIds!=string.Empty)
			{
					IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
					string sql=string.Empty;
				//执行
				bool flag=false;
				try
				{
					//作废项目
				    sql=string.Empty;
				    // progIds is the comma list from SelectItem, placed directly into IN(...).
				    sql+="UPDATE Biz_Program SET bVoid = 0 WHERE nProgramId IN( " + this.progIds + ")";

				
					flag=db.ExcuteCommand(sql);
					if (flag)
					{
						MsgHelper.WarnMSG("项目已删除!");	
					}
				}
				catch{}
				db.Dispose();
				// Clearing progIds keeps the deleted ids from being returned as the dialog's
				// selection.
				this.progIds=string.Empty;
				//刷新列表
				this.FillGrid();
			}
			else
			{
				MsgHelper.WarnMSG("请勾选项后删除!");	
			}
		}



		/// <summary>
		/// 已选内容
		/// </summary>
		private void SelectItem()
		{
			// Appends ",id" and "|name" for each checked row to the current progIds and progNames,
			// then strips one leading separator from each.
			if (this.gridmain.View.NodesAll.Count > 0)
			{
				for(int i =0;i<this.gridmain.View.Nodes.Count;i++)
				{
					if ((bool)this.gridmain.View.Nodes[i].Spans[0][0].Value)
					{
						this.progIds+=","+Convert.ToInt32(this.gridmain.View.Nodes[i].Spans[0][1].Value).ToString();
						this.progNames+="|"+this.gridmain.View.Nodes[i].Spans[0][2].Value.ToString();

					}
				}
			}
			if (progIds!=string.Empty)
			{
				this.progIds=this.progIds.Remove(0,1);
			}

			if (progNames!=string.Empty)
			{
				this.progNames=this.progNames.Remove(0,1);

			}
		}

		/// <summary>
		/// 获得界面是有那些权限
		/// </summary>
		/// 添加项目1  添加老项目2  都有3 都没有4
		public void EnableBtn(int i)
		{
			// 1 disables new-program entry and keeps supplementary entry; 2 does the reverse; 3
			// enables both; 4 disables both; any other value enables both.
			switch(i)
			{
				case 1:
					this.btnAddItem.Enabled=false;
					this.btnAddOldprog.Enabled=true;
					break;
				case 2:
					this.btnAddItem.Enabled=true;
					this.btnAddOldprog.Enabled=false;
					break;
				case 3:
					this.btnAddItem.Enabled=true;
					this.btnAddOldprog.Enabled=true;
					break;
				case 4:
					this.btnAddItem.Enabled=false;
					this.btnAddOldprog.Enabled=false;
					break;
				default:
					this.btnAddItem.Enabled=true;
					this.btnAddOldprog.Enabled=true;
					break;
			}
		}

		/// <summary>
		/// Write-only; FillGrid first reads it on Load, so it must be set before the form is shown
		/// to affect the first listing.
		/// </summary>
		public string GetSetSql
		{
			set
			{
				this.sql=value;
			}
		}

		public  bool IsOldprog
		{
			set
			{
				this.isOldprog=value;
			}
		}
	}
}
