/*
 * Lists demolition-site dynamic check records in a grid and lets the user add, modify,
 * soft-delete, refresh, filter, preview and export them. On load the columns are laid out, then
 * FillGridConstructOrgaChecks builds a SQL query from the QueryPara field and fills the grid. Data
 * changes and filter changes reload the grid through that same method. Each toolbar handler asks
 * FrmRightManager whether the current user holds the matching right and stops if the answer is
 * false. Handlers that act on one record read it from the Tag of the first selected grid node.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;

using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;


using Brinolor.Common.RightManage;
using Business.Query;

namespace Business.HouseBreaking
{
	/// <summary>
	/// FrmConstructDynamicCheck 的摘要说明。
	/// </summary>
	[FunctionModuleAttribute("施工动态检查","FrmConstructDynamicCheck","新增|修改|删除|刷新|查询|预览|导出")]
	public class FrmConstructDynamicCheck : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolStrip toolBar;
		private System.Windows.Forms.ToolStripButton tSBtnAdd;
		private System.Windows.Forms.ToolStripButton tSBtnModify;
		private System.Windows.Forms.ToolStripButton tSBtnDelete;
		private System.Windows.Forms.ToolStripButton tSBtnRefresh;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Five-column grid whose nodes carry the loaded data rows in their Tag; the modify,
		/// delete, preview and export handlers cast that Tag back to Biz_ConstructDynamicCheckRow.
		/// </summary>
		private GarveVik.WinFormCtl.Windows.Forms.Grid gridConstructDynamicCheck;
		private System.Windows.Forms.ToolStripButton tSBtnWord;
		private System.Windows.Forms.ToolStripButton tSBtnPreview;
		private System.Windows.Forms.ToolStripButton tSBtnQuery;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		/// <summary>
		/// Current filter, replaced by the query dialog's result and cleared by Refresh;
		/// FillGridConstructOrgaChecks reads it on every reload.
		/// </summary>
		private Business.Query.FrmOrgaCheckQuery.ReturnValue QueryPara;

		public FrmConstructDynamicCheck()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tSBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tSBtnModify = new System.Windows.Forms.ToolStripButton();
            this.tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tSBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBtnQuery = new System.Windows.Forms.ToolStripButton();
            this.tSBtnPreview = new System.Windows.Forms.ToolStripButton();
            this.tSBtnWord = new System.Windows.Forms.ToolStripButton();
            this.gridConstructDynamicCheck = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSBtnAdd,
            this.tSBtnModify,
            this.tSBtnDelete,
            this.toolStripSeparator1,
            this.tSBtnRefresh,
            this.tSBtnQuery,
            this.toolStripSeparator2,
            this.tSBtnPreview,
            this.tSBtnWord});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(602, 40);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolStrip1";
            // 
            // tSBtnAdd
            // 
            this.tSBtnAdd.Image = global::Business.Properties.Resources.Add;
            this.tSBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnAdd.Name = "tSBtnAdd";
            this.tSBtnAdd.Size = new System.Drawing.Size(35, 37);
            this.tSBtnAdd.Text = "新增";
            this.tSBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnAdd.Click += new System.EventHandler(this.tSBtnAdd_Click);
            // 
            // tSBtnModify
            // 
            this.tSBtnModify.Image = global::Business.Properties.Resources.Doc;
            this.tSBtnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnModify.Name = "tSBtnModify";
            this.tSBtnModify.Size = new System.Drawing.Size(35, 37);
            this.tSBtnModify.Text = "修改";
            this.tSBtnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnModify.Click += new System.EventHandler(this.tSBtnModify_Click);
            // 
            // tSBtnDelete
            // 
            this.tSBtnDelete.Image = global::Business.Properties.Resources.Delete;
            this.tSBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnDelete.Name = "tSBtnDelete";
            this.tSBtnDelete.Size = new System.Drawing.Size(35, 37);
            this.tSBtnDelete.Text = "删除";
            this.tSBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnDelete.Click += new System.EventHandler(this.tSBtnDelete_Click);
            // 
            // tSBtnRefresh
            // 
            this.tSBtnRefresh.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnRefresh.Name = "tSBtnRefresh";
            this.tSBtnRefresh.Size = new System.Drawing.Size(35, 37);
            this.tSBtnRefresh.Text = "刷新";
            this.tSBtnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnRefresh.Click += new System.EventHandler(this.tSBtnRefresh_Click);
            // 
            // tSBtnQuery
            // 
            this.tSBtnQuery.Image = global::Business.Properties.Resources.ZoomHS;
            this.tSBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnQuery.Name = "tSBtnQuery";
            this.tSBtnQuery.Size = new System.Drawing.Size(35, 37);
            this.tSBtnQuery.Text = "查询";
            this.tSBtnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnQuery.ToolTipText = "查询";
            this.tSBtnQuery.Click += new System.EventHandler(this.tSBtnQuery_Click);
            // 
            // tSBtnPreview
            // 
            this.tSBtnPreview.Image = global::Business.Properties.Resources.PrintPreviewHS;
            this.tSBtnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnPreview.Name = "tSBtnPreview";
            this.tSBtnPreview.Size = new System.Drawing.Size(35, 37);
            this.tSBtnPreview.Text = "预览";
            this.tSBtnPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnPreview.ToolTipText = "预览";
            this.tSBtnPreview.Click += new System.EventHandler(this.tSBtnPreview_Click);
            // 
            // tSBtnWord
            // 
            this.tSBtnWord.Image = global::Business.Properties.Resources.word;
            this.tSBtnWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnWord.Name = "tSBtnWord";
            this.tSBtnWord.Size = new System.Drawing.Size(35, 37);
            this.tSBtnWord.Text = "导出";
            this.tSBtnWord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSBtnWord.ToolTipText = "导出";
            this.tSBtnWord.Click += new System.EventHandler(this.tSBtnWord_Click);
            // 
            // gridConstructDynamicCheck
            // 
            this.gridConstructDynamicCheck.Active = true;
            this.gridConstructDynamicCheck.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.BackColor = System.Drawing.SystemColors.Window;
            this.gridConstructDynamicCheck.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridConstructDynamicCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridConstructDynamicCheck.ClickEdit = false;
            this.gridConstructDynamicCheck.ColumnHeaderFieldResizable = false;
            this.gridConstructDynamicCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConstructDynamicCheck.Filter = "";
            this.gridConstructDynamicCheck.FilterHeader = null;
            this.gridConstructDynamicCheck.FullRowSelect = false;
            this.gridConstructDynamicCheck.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridConstructDynamicCheck.HideSelection = false;
            this.gridConstructDynamicCheck.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridConstructDynamicCheck.Key = null;
            this.gridConstructDynamicCheck.Location = new System.Drawing.Point(0, 40);
            this.gridConstructDynamicCheck.MessageBlocked = false;
            this.gridConstructDynamicCheck.MultiSelect = false;
            this.gridConstructDynamicCheck.Name = "gridConstructDynamicCheck";
            this.gridConstructDynamicCheck.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridConstructDynamicCheck.NodeFieldTextBoxMultiline = false;
            this.gridConstructDynamicCheck.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Default;
            this.gridConstructDynamicCheck.NodeHeight = 19F;
            this.gridConstructDynamicCheck.NodeIndent = 18;
            this.gridConstructDynamicCheck.PathSeperator = "/";
            this.gridConstructDynamicCheck.PreferedColumnHeaderFieldWidth = 0;
            this.gridConstructDynamicCheck.PreferedRowHeaderFieldHeight = 0;
            this.gridConstructDynamicCheck.RowHeaderWidth = 40;
            this.gridConstructDynamicCheck.ShowColumnHeader = false;
            this.gridConstructDynamicCheck.ShowFooter = false;
            this.gridConstructDynamicCheck.ShowHScrollBar = false;
            this.gridConstructDynamicCheck.ShowRowHeader = false;
            this.gridConstructDynamicCheck.ShowVScrollBar = false;
            this.gridConstructDynamicCheck.Size = new System.Drawing.Size(602, 390);
            this.gridConstructDynamicCheck.TabIndex = 2;
            this.gridConstructDynamicCheck.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.Auto;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // FrmConstructDynamicCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 430);
            this.Controls.Add(this.gridConstructDynamicCheck);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmConstructDynamicCheck";
            this.Text = "拆除工地动态检查";
            this.Load += new System.EventHandler(this.FrmConstructDynamicCheck_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion

		private void FrmConstructDynamicCheck_Load(object sender, System.EventArgs e)
		{
			// This is a static switch, so it turns off the cross-thread access check for every
			// control in the process, not only this form.
			Control.CheckForIllegalCrossThreadCalls = false;

			//向网格中显示数据
			SetColumnShow();
			// SetColumnShow must run first, because the fill maps its five fields onto the columns
			// defined there.
			FillGridConstructOrgaChecks();
		}


		private void tSBtnAdd_Click(object sender, System.EventArgs e)
		{
			//验证当前登录用户是否有该按钮的操作权限
			if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","新增") == false)
			{
				return;
			}
			// A null row with window type Add makes the dialog create a new record; the grid
			// reloads only when the dialog returns OK.
			Business.HouseBreaking.FrmAddOrModifyConstructDynamicCheck frm = new FrmAddOrModifyConstructDynamicCheck(null);
			frm.currentWinType=Common.Enumerate.PopupWindowType.Add;
			if (frm.ShowDialog()==DialogResult.OK)
			{
				FillGridConstructOrgaChecks();
			}
		}

		

		private void tSBtnModify_Click(object sender, System.EventArgs e)
		{
			if (gridConstructDynamicCheck.View.SelectedNodes[0]!=null)
			{
				//验证当前登录用户是否有该按钮的操作权限
				if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","修改") == false)
				{
					return;
				}
				// The dialog receives the selected row itself and the Modify window type; a
				// cancelled dialog leaves the grid as it was.
				Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow dataRow1=(Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)gridConstructDynamicCheck.View.SelectedNodes[0].Tag;
				FrmAddOrModifyConstructDynamicCheck frm = new FrmAddOrModifyConstructDynamicCheck(dataRow1);
				frm.currentWinType=Common.Enumerate.PopupWindowType.Modify;
				if (frm.ShowDialog()==DialogResult.OK)
				{
					FillGridConstructOrgaChecks();
				}
			}
		}

		private void tSBtnDelete_Click(object sender, System.EventArgs e)
		{
			if (gridConstructDynamicCheck.View.SelectedNodes[0]!=null)
			{
				//验证当前登录用户是否有该按钮的操作权限
				if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","删除") == false)
				{
					return;
				}
				Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow dataRow=(Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)gridConstructDynamicCheck.View.SelectedNodes[0].Tag;
				// The key is taken before the confirmation so that the UPDATE can target the row
				// by its integer nid.
				int delId=Convert.ToInt32(dataRow.nid);
				// YNMSG returns 1 for the affirmative choice; any other value skips the delete.
				if (1 == Brinolor.Common.MsgBox.MsgHelper.YNMSG("确定删除选定行的检查信息吗?", 1))
				{
					// The success message and the reload happen only when the UPDATE reports
					// success.
					if (DeleteConstructOrgaCheck(delId))
					{
						Brinolor.Common.MsgBox.MsgHelper.InfoMSG("选定行的检查信息已删除!");
						//刷新
						FillGridConstructOrgaChecks();
					}
				}
			}
		}

		private void tSBtnRefresh_Click(object sender, System.EventArgs e)
		{
			//验证当前登录用户是否有该按钮的操作权限
			if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","刷新") == false)
			{
				return;
			}
			//"刷新"功能是重新查询检查数据并绑定到表格，用以刷新当前在窗体表格内显示的数据
			//所以将查询条件初始化为空
			QueryPara.OrgaId=null;
			QueryPara.OrgaName=null;
			QueryPara.BeginDate=null;
			QueryPara.EndDate=null;
			FillGridConstructOrgaChecks();
		}

		private void tSBtnQuery_Click(object sender, System.EventArgs e)
		{
			//验证当前登录用户是否有该按钮的操作权限
			if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","查询") == false)
			{
				return;
			}
			Business.Query.FrmOrgaCheckQuery frm=new FrmOrgaCheckQuery();
			frm.currentOrgaType=Business.Query.FrmOrgaCheckQuery.OrgaType.施工;
			if (frm.ShowDialog()==DialogResult.OK)
			{
				// The dialog was opened in construction-organisation mode, so its result is kept
				// as the filter for this form and for later reloads until Refresh clears it.
				this.QueryPara=frm.RetValue;
				FillGridConstructOrgaChecks();
			}
		}

		private void tSBtnPreview_Click(object sender, System.EventArgs e)
		{
			if (gridConstructDynamicCheck.View.SelectedNodes[0]!=null)
			{
				//验证当前登录用户是否有该按钮的操作权限
				if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","预览") == false)
				{
					return;
				}
				#region 预览当前选定行对应报表
				Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow dataRow=(Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)gridConstructDynamicCheck.View.SelectedNodes[0].Tag;
				// The report is built from the selected record's nid as a string; it is created
				// before the confirmation, but Preview runs only on the affirmative answer.
				Business.TempletOperate.W23 w=new Business.TempletOperate.W23(dataRow.nid.ToString());
				if (Brinolor.Common.MsgBox.MsgHelper.YNMSG("确定要预览【房屋拆除工地动态检查报表】吗?",1)==1)
				{
					w.Preview();
				}
				#endregion
			}
		}

		private void tSBtnWord_Click(object sender, System.EventArgs e)
		{
			if (gridConstructDynamicCheck.View.SelectedNodes[0]!=null)
			{
				//验证当前登录用户是否有该按钮的操作权限
				if (Business.SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo,"FrmConstructDynamicCheck","导出") == false)
				{
					return;
				}
				#region 输出到Word文档
				Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow dataRow=(Common.DataStructure.Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)gridConstructDynamicCheck.View.SelectedNodes[0].Tag;
				Business.TempletOperate.W23 w=new Business.TempletOperate.W23(dataRow.nid.ToString());
				// The output name is today's date as eight digits (year, month, day) followed by
				// the report title; no confirmation is asked here.
				w.outfile(DateTime.Now.ToString("yyyyMMdd")+"拆除工地动态检查报表");
				#endregion
			}
		}

		#region 窗体自定义方法(SetColumnShow、FillGridConstructOrgaChecks、DeleteConstructOrgaCheck等)

		/// <summary>
		/// 表格显示列设置
		/// </summary>
		private void SetColumnShow()
		{
			// The first column holds the record id; it has width 0 and is hidden, so it keeps the
			// key without showing it.
			string[] gridFieldsName=new string[]{"信息Id","项目名称","施工单位","检查时间","巡查员"};
			int[] fieldWidths=new int[]{0, 288, 252, 80,130};
			GarveVik.WinFormCtl.Shared.ControlDataType[] dataType=new GarveVik.WinFormCtl.Shared.ControlDataType[]{GarveVik.WinFormCtl.Shared.ControlDataType.PlainText,GarveVik.WinFormCtl.Shared.ControlDataType.PlainText,GarveVik.WinFormCtl.Shared.ControlDataType.PlainText,GarveVik.WinFormCtl.Shared.ControlDataType.DateTime,GarveVik.WinFormCtl.Shared.ControlDataType.PlainText};
			bool[] fieldVisible=new bool[]{false, true,true,true,true};
			Business.GridOperate.SetColumsShow(ref this.gridConstructDynamicCheck,gridFieldsName,fieldWidths,dataType,null,null,fieldVisible);
		}

		/// <summary>
		/// 向施工动态检查网格添加数据
		/// </summary>
		private void FillGridConstructOrgaChecks()
		{
			Brinolor.DbLink.IDbOperator dbOperator= Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType,Brinolor.DbLink.DataActionMode.DatabaseOperator,Brinolor.DbLink.CommonVariable.ConnectionString);
			Common.DataStructure.Biz_ConstructDynamicCheck registTable=new Common.DataStructure.Biz_ConstructDynamicCheck();
			string strSql="SELECT";
			// The TOP 20 cap applies only when OrgaId and both dates are empty. A name filter
			// alone keeps the cap, while a single date removes it even though that date filters
			// nothing.
			if (string.IsNullOrEmpty(QueryPara.OrgaId) && string.IsNullOrEmpty(QueryPara.BeginDate) && string.IsNullOrEmpty(QueryPara.EndDate) )
			{
				strSql = strSql + " TOP 20 ";
			}
			// Joining through Biz_ProgramConstructOrgas keeps only checks whose project and
			// organisation are linked there. bVoid <> 0 marks live records, which is why deletion
			// sets it to 0.
			strSql+=@" a.*,b.sPragramName,c.sOrgaName
                            FROM Biz_ConstructDynamicCheck a,Biz_Program b,Biz_ConstructOrga c,Biz_ProgramConstructOrgas d
                            WHERE a.nProgId = b.nProgramId AND a.nConstructOrgaId = c.nOrgaId AND a.nProgId = d.nProgramId
                                        AND a.nConstructOrgaId = d.nOrgaId
                                        AND a.bvoid <> 0 AND b.bVoid <> 0 AND c.bVoid <> 0 ";//只查询未删除的

			//施工单位查询
			if (!string.IsNullOrEmpty(QueryPara.OrgaName))
			{
				// Single quotes in the name are doubled so the name stays inside the string
				// literal; the % wildcards match the name anywhere in sOrgaName.
				strSql=strSql+" AND c.sOrgaName LIKE '%"+ QueryPara.OrgaName.Replace("'", "''") +"%'";
			}
			//设置时间范围
			if (!string.IsNullOrEmpty(QueryPara.BeginDate) && !string.IsNullOrEmpty(QueryPara.EndDate))
			{
				// The range applies only when both dates are present and is inclusive at both
				// ends; the date strings are inserted into the SQL exactly as the query dialog
				// produced them.
				strSql=strSql+" AND a.dCheckDate >= "+QueryPara.BeginDate+" AND a.dCheckDate <= "+QueryPara.EndDate;
			}
			// Newest checks come first, and with the TOP 20 cap this makes the default view the 20
			// latest checks.
			strSql+=" ORDER BY dCheckDate DESC";
			registTable=(Common.DataStructure.Biz_ConstructDynamicCheck)dbOperator.Read(typeof(Common.DataStructure.Biz_ConstructDynamicCheck),  registTable._Biz_ConstructDynamicCheck.TableName,strSql);

			//显示至表格的字段名称
			string[] gridFieldsName=new string[]{"nid","sPragramName","sOrgaName","dCheckDate","sPersons"};
			// The field names line up one-for-one with the five columns set in SetColumnShow.
			GridOperate.FillGrid(ref this.gridConstructDynamicCheck, gridFieldsName,registTable._Biz_ConstructDynamicCheck);
			
			// Both objects are disposed after FillGrid has read the table; the grid keeps its
			// nodes afterwards.
			dbOperator.Dispose();
			registTable.Dispose();
		}

		/// <summary>
		/// 将施工单位检查信息的bVoid设为0
		/// </summary>
		/// <param name="dId"></param>
		/// <returns></returns>
		private bool DeleteConstructOrgaCheck(int dId)
		{
			Brinolor.DbLink.IDbOperator dbProvider= Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType,Brinolor.DbLink.DataActionMode.DatabaseOperator,Brinolor.DbLink.CommonVariable.ConnectionString);
			// This is a soft delete. The row stays in the table with bvoid 0, and the list query
			// drops it through its a.bvoid <> 0 condition.
			string sqlCmd="UPDATE  Biz_ConstructDynamicCheck SET bvoid = 0 WHERE nid = "+ dId.ToString();
			bool result= dbProvider.ExcuteCommand(sqlCmd);
			dbProvider.Dispose();
			// The caller shows its success message and reloads only when this returns true.
			return result;
		}

		#endregion

	}
}
