/*
 * Lists accepted items that still await a site survey, and lets the user act on the selected one
 * through the toolbar or a double-click. On load, BuildGrid defines the grid columns and FillGrid
 * queries the database. FillGrid stores each result row in its grid node's Tag, and every handler
 * reads the selected row back from there. Each handler first checks the current user's right for
 * the matching toolbar function name. Confirming sets the acceptance state to 1, so the item drops
 * out of the list on the next fill.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Common.DataStructure;
using Brinolor.DbLink;


using Brinolor.Common.RightManage;
using GarveVik.WinFormCtl.Windows.Forms; 
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.MsgBox;
using Business.ListForms;
namespace Business.CheckAccept
{
	[FunctionModule("验收踏勘", "FrmExplorationStart", "上传|刷新|项目信息|图片清单|确认")]
	public partial class FrmExplorationStart : Form
	{	
		/// <summary>
		/// Replaced in BuildGrid by the grid that is actually docked in pnlMain; all handlers read
		/// this field, so BuildGrid must run before anything touches the grid.
		/// </summary>
		private Grid gridShow = new Grid();
		#region var
		#endregion

		public FrmExplorationStart()
		{
			InitializeComponent();
		}

		#region DataMethod

		/// <summary>
		/// Loads the Biz_AcceptItem rows whose nId equals nid into a typed dataset and returns the
		/// row found by key; nid is spliced into the filter and converted to decimal, so it must be
		/// numeric text.
		/// </summary>
		private Biz_AcceptItem.Biz_AcceptItemRow GetAcceptItem(string nid)
		{
			Biz_AcceptItem recentPublishDs = new Biz_AcceptItem();

			IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
				CommonVariable.ConnectionString);
			recentPublishDs
				=
				(Biz_AcceptItem) dboperate.Read(recentPublishDs.GetType(), new[] { recentPublishDs._Biz_AcceptItem.TableName },
					new[] { recentPublishDs._Biz_AcceptItem.nIdColumn.ColumnName + " = " + nid });
			dboperate.Dispose();

			return recentPublishDs._Biz_AcceptItem.FindBynId(Convert.ToDecimal(nid));
		}
		/// <summary>
		/// Returns the first Biz_AcceptAudit row whose nAcceptItemId equals nid, or null when no
		/// audit row exists.
		/// </summary>
		private Biz_AcceptAudit.Biz_AcceptAuditRow GetAcceptAudit(string nid)
		{
			Biz_AcceptAudit recentPublishDs = new Biz_AcceptAudit();
			Biz_AcceptAudit.Biz_AcceptAuditRow man = null;
			IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
				CommonVariable.ConnectionString);
			recentPublishDs
				=
				(Biz_AcceptAudit)dboperate.Read(recentPublishDs.GetType(), new[] { recentPublishDs._Biz_AcceptAudit.TableName },
					new[] { recentPublishDs._Biz_AcceptAudit.nAcceptItemIdColumn.ColumnName + " = " + nid });
			dboperate.Dispose();

			if (recentPublishDs._Biz_AcceptAudit.Rows.Count > 0)
			{
				man = (Biz_AcceptAudit.Biz_AcceptAuditRow) recentPublishDs._Biz_AcceptAudit.Rows[0];
			}
			return man;
		}

		private void FrmExplorationStart_Load(object sender, EventArgs e)
		{
			// This is a static setting, so it turns off cross-thread access checks for every
			// control in the process, not just this form.
			Control.CheckForIllegalCrossThreadCalls = false;
			// Columns must exist before FillGrid maps data fields onto them.
			BuildGrid();
			FillGrid();

		}

		private void BuildGrid()
		{
			gridShow = new Grid();
			this.pnlMain.Controls.Add(gridShow);
			gridShow.Dock = DockStyle.Fill;
			gridShow.ShowColumnHeader = true;
			gridShow.View.FullRowSelect = true;
			gridShow.View.ClickEdit = true;
			gridShow.View.ShowFooter = false;
			gridShow.View.MultiSelect = false;
			gridShow.View.DoubleClick +=new EventHandler(gridShow_View_DoubleClick);
			string[] caption = null;
			int[] width = null;
			ControlDataType[] DataType = null;
			BindedControlType[] BindType = null;
			// The third column (license number) has no data field; FillGrid writes its text per
			// row.
			caption = new string[] { "已收件受理待踏勘项", "收件日期", "许可证号", "收件人" };
			// The date column gets width 0, so it is present but not visible.
			width = new int[] { 400, 0, 100, 100 };
			DataType = new ControlDataType[] { ControlDataType.String, ControlDataType.DateTime, ControlDataType.String, ControlDataType.String };
			BindType = new BindedControlType[] { BindedControlType.Label, BindedControlType.Label, BindedControlType.Label, BindedControlType.Label };
			GridOperate.SetColumsShow(ref gridShow, caption, width, DataType, BindType);
			GridOperate.SetGirdColHorizontal(ref gridShow, new[] { 0 }, new[] { StringAlignment.Near });

		}

		private void FillGrid()
		{

			// Selects items of programs with bVoid = 1 that are not checked and whose acceptance
			// state is still 0.
			string sql = @"SELECT b.* FROM Biz_Program a, Biz_AcceptItem b 
                                  WHERE a.nProgramId = b.nProgId AND a.bVoid = 1 AND b.bChecked <>1 AND (b.nAcptStateId = " + 0 + ")";
			// A left join to the program's type-1 license orders rows by license year, then number
			// within the year; items without a license are kept.
			sql="Select a.* from (" + sql+") as a left join (select a.nProgramid, b.nLicenseYear,b.nThisYearLicId from Biz_Program a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and b.nLicType= 1) as b  on a.nProgId = b.nProgramid   order by b.nLicenseYear,b.nThisYearLicId";
			

			IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
				CommonVariable.ConnectionString);
			DataSet set = dboperate.Read(sql);


			if (set.Tables.Count > 0)
			{
				DataTable ds = set.Tables[0];


				// Field names map in column order; the empty name leaves the license column blank
				// for the loop below.
				GridOperate.FillGrid(ref gridShow, new string[] { "sFileName", "dDate", "", "sFilelistMan" }, ds);
				foreach (Node nd in gridShow.View.Nodes)
				{
					string nid = ((DataRow)nd.Tag)["nProgId"].ToString();


					// Finds the program's type-1 license if its main id is -999 or its audit has a
					// non-empty first reviewer and a first-check date.
					sql = @"SELECT a.* FROM Biz_LicenseMain a
                                 WHERE a.nLicType=1 AND a.nProgramId = " + nid + @" AND a.nMainId = -999
                                 UNION
                                 SELECT a.*
                                 FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b
                                                                      ON a.nMainId = b.nMainId
                                 WHERE a.nLicType = 1 AND a.nProgramId = " + nid + @" AND
                                             b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND 
                                             b.dFirtCheck IS NOT NULL";

					DataRow dr = dboperate.DataRowRead(sql);

					if (dr != null)
					{
						// Shows the license as year + "第" + number + "号".
						nd.Spans[0][2].Value = dr["nLicenseYear"].ToString() + "第" + dr["nThisYearLicId"].ToString() + "号";
					}
					else
					{
						// No matching license row, so the cell reads "license not yet issued".
						nd.Spans[0][2].Value = "尚未核发许可证";
					}
				}

			}
			// One operator serves the list query and every per-row license query, and is released
			// only after the loop.
			dboperate.Dispose();
		}

		#endregion DataMethod

		#region UIMethod
		/// <summary>
		/// 检查卷宗是否完整
		/// </summary>
		private bool CanNext(string mainid)
		{

			string sql = string.Empty;
			// Looks up any type-1 picture attached to the given main id.
			sql = "select nPicId from Biz_ProgramPic where nMainId = " + mainid + " and nType = 1";
			IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
				CommonVariable.ConnectionString);
			string obj = dboperate.QueryScalar(sql);
			dboperate.Dispose();
			// An empty scalar result means no picture was found, so the folder counts as
			// incomplete.
			if (obj == string.Empty)
			{
				return false;
			}
			else
			{
				return true;
			}

		}


		#endregion UIMethod##

		#region UIEvents
		#endregion UIEvents
		
		#region codeMethod

		#endregion codeMethod

		#region toolMethod
		
		#endregion toolMethod
		private void gridShow_View_DoubleClick(object sender, EventArgs e)
		{
		
				// Double-click requires the same "上传" right as the upload button.
				if (gridShow.SelectedNodes[0]!=null)
				{
					//检验权限
					if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "上传"))
                    {
					    return;
                    }

					DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
					// Rows without an nid are ignored.
					if (dr["nid"] != DBNull.Value)
					{
						Biz_AcceptItem.Biz_AcceptItemRow man = this.GetAcceptItem(Convert.ToInt32(dr["nid"]).ToString());
						FrmExploration frm = new FrmExploration(man);
						frm.ShowDialog();
						//刷新grid
						this.FillGrid();

					}

				}
		}
		private void toolModify_Click(object sender, System.EventArgs e)
		{
			//检验权限
			if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "上传"))
            { 
				return;
            }
			if (gridShow.SelectedNodes[0] != null)
			{
				DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;

				// The nid value is normalized through Int32 before being used as the GetAcceptItem
				// key.
				Biz_AcceptItem.Biz_AcceptItemRow man = this.GetAcceptItem(Convert.ToInt32(dr["nid"]).ToString());
				FrmExploration frm = new FrmExploration(man);
				frm.ShowDialog();
			}
			else
			{
				MsgHelper.InfoMSG("请选择一个项目!");
			}
		}

		private void toolRefresh_Click(object sender, System.EventArgs e)
		{
			//检验权限
			if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "刷新"))
            { 
				return;
            }
			FillGrid();
		}


		private void toolPreview_Click(object sender, System.EventArgs e)
		{
			//检验权限
			if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "图片清单"))
            { 
				return;
            }
			if (gridShow.SelectedNodes[0] != null)
			{
				DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
				Biz_AcceptItem.Biz_AcceptItemRow man = this.GetAcceptItem(Convert.ToInt32(dr["nid"]).ToString());
				// The picture-list dialog receives a ready query for type-1 pictures limited to
				// this item's program id and item id.
				string sql = "select nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition from Biz_ProgramPic where 1=1";
				sql = sql + " and ntype =1 and nProgramId = " + man.nProgId.ToString();
				sql = sql + " and ntype =1 and nMainid = " + man.nId.ToString();
				FrmExplorationPicList form = new FrmExplorationPicList(sql);
				form.ShowDialog();
			}
			else
			{
				MsgHelper.InfoMSG("请选择一个项目!");
			}
		}
		private void toolOk_Click(object sender, EventArgs e)
		{
			//检验权限
			if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "确认"))
            { 
				return;
            }
			if (gridShow.SelectedNodes[0]!=null)
			{
				DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;

				IDbOperator dboperate = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CreateAccess,
				CommonVariable.ConnectionString);
				string progsql = string.Empty;
				string acptsql = string.Empty;
				// Both the program and the accept item move to state 1. The filter in FillGrid
				// requires state 0, so the item leaves the list.
				progsql = "update Biz_Program set nAcptStateId = " + 1 + " where nProgramId = " + dr["nProgId"].ToString();
				acptsql = "update Biz_AcceptItem set nAcptStateId = " + 1 + " where nid = " + dr["nid"].ToString();
				// Both updates go to ExcuteCommands in a single call, and its boolean result
				// decides which message is shown.
				bool sign = dboperate.ExcuteCommands(new string[] { progsql, acptsql });
				dboperate.Dispose();

				if (sign)
				{
					// The grid is refilled before the success message so the confirmed item is
					// already gone.
					FillGrid();
					MsgHelper.InfoMSG("踏勘已完成!");
				}
				else
				{
					MsgHelper.InfoMSG("确认失败,刷新后重试!");
				}
			}
			else
			{
				MsgHelper.InfoMSG("请选择一个项目!");
			}

		}

		private void toolproginfo_Click(object sender, EventArgs e)
		{
			//检验权限
			if (!SystemManagement.FrmRightManager.IsHaveRight(Common.BizVar.CurrentUserInfo, "FrmExplorationStart", "项目信息"))
            { 
				return;
            }
			if (gridShow.SelectedNodes[0] != null)
			{
				DataRow dr = (DataRow)gridShow.SelectedNodes[0].Tag;
				// NewOrOld picks the project form: 0 opens FrmAddItem, 1 opens FrmOldItem, and any
				// other value opens nothing.
				if (Business.BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 0)
				{
					Business.Licenece.JieShou.FrmAddItem frm = new Business.Licenece.JieShou.FrmAddItem(dr["nProgId"].ToString());

					// SetUnSave is called before ShowDialog, so the form shows the project
					// read-only.
					frm.SetUnSave();
					frm.ShowDialog();
				}
				else if (Business.BizComFunction.NewOrOld(dr["nProgId"].ToString()) == 1)
				{
					Business.Licenece.JieShou.FrmOldItem frm = new Business.Licenece.JieShou.FrmOldItem(dr["nProgId"].ToString());
					frm.SetUnSave();
					frm.ShowDialog();
				}
			}
			else
			{
				MsgHelper.InfoMSG("请选择一个项目!");
			}
		}
	}
}
