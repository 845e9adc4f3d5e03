/*
 * Lists persons with their unit names in a grid and lets the user add, modify, view, soft-delete
 * and refresh them, and open a person's change history. Load defines the columns, then fills the
 * grid either from a default join of persons with their units or from a caller-supplied query in
 * OutSql. Each action first checks the current user's right by an action name from the
 * FunctionModule attribute. Add and modify open FrmAddOrModifyBaniPerson as a dialog and refill
 * the grid only when it returns OK. Callers set OutSql, OutOrgaId and OutOrgaName before the form
 * loads, because Load and the toolbar read them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using Brinolor.Common.RightManage;
using Brinolor.DbLink;
using Brinolor.Common;
using Brinolor.Common.MsgBox;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Common.DataStructure;
using static Common.BizVar;
using Common.Enumerate;
using Business.ListForms;
using Business.SystemManagement;

namespace Business.MoveService
{
	/// <summary>
	/// 类说明：查询动迁单位人员
	/// 编写日期：2007－11－06
	/// </summary>
    [FunctionModule("动迁单位人员", "FrmBaniOrgaPerson", "新增|修改|删除|刷新|查看详情|变更记录")]
    public partial class FrmBaniOrgaPerson : System.Windows.Forms.Form
	{
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 向外传的筛选语句
        /// </summary>
        private string outSql = string.Empty;
        /// <summary>
        /// When non-empty, this replaces the default query entirely, and the grid is then filled
        /// from the columns nPersonId, sPersonName, sTel, sLicNo and sOrgaName, so the query needs
        /// to supply them.
        /// </summary>
        public string OutSql
        {
            get { return outSql; }
            set { outSql = value; }
        }

        /// <summary>
        /// 向外传的单位Id
        /// </summary>
        private string outorgaId = string.Empty;
        /// <summary>
        /// When non-empty, it is passed as OutNOrgaid to the add and modify dialogs; when empty,
        /// the dialogs keep their own value.
        /// </summary>
        public string OutOrgaId
        {
            get { return outorgaId; }
            set { outorgaId = value; }
        }

        /// <summary>
        /// 向外传的单位名称
        /// </summary>
        private string outorgaName = string.Empty;
        /// <summary>
        /// Read at load, where a non-empty value is appended to the title in parentheses; for
        /// example, name X gives "动迁单位人员(X)".
        /// </summary>
        public string OutOrgaName
        {
            get { return outorgaName; }
            set { outorgaName = value; }
        }

		public FrmBaniOrgaPerson()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        private void FrmBaniOrgaPerson_Load(object sender, System.EventArgs e)
        {
            // Turns off the WinForms cross-thread access check for every control in the process,
            // not only for this form.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;//***在该应用程序中**

            // The double-click handler is attached here rather than in the designer because it
            // hooks the grid's inner View.
            this.gridBaniOrgaPerson.View.DoubleClick += new EventHandler(gridBaniOrgaPerson_View_DoubleClick); 

            // Columns are defined before the fill so that the five source columns line up with the
            // five headers.
            SetColumnShow();
            FillGridBaniOrgaPerson();
            if (!string.IsNullOrEmpty(outorgaName))
            {
                this.Text = this.Text + "(" + outorgaName+")";
            }
        }

		#region 窗体中的工具条

		private void toolBar_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
            GarveVik.WinFormCtl.Windows.Forms.Node node;
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow row;
            // Cases are matched on the button's visible text, so renaming a button's Text breaks
            // its case; 变更记录 and 导出 match no case here and are handled by their own Click
            // handlers.
            switch (e.ClickedItem.Text.Trim()) 
			{
				case "新增":
                    // Rights are looked up by form name and action text, and these must match the
                    // names listed in the FunctionModule attribute.
                    if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "新增"))
                    {
                        return;
                    }
                    // A null row tells the dialog that there is no existing record.
                    FrmAddOrModifyBaniPerson frmAfterAdd = new FrmAddOrModifyBaniPerson(null);
                    frmAfterAdd.currentWinType = PopupWindowType.Add;
                    if (outorgaId != string.Empty)
                    {
                        frmAfterAdd.OutNOrgaid = outorgaId;
                    }
                    if (frmAfterAdd.ShowDialog() == DialogResult.OK)
                    {
                        FillGridBaniOrgaPerson();
                    }
					break;

				case "修改":
                    if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "修改"))
                    {
                        return;
                    }
					// Uses the first selected node; MultiSelect is off, so only one row can be
					// selected.
					node = this.gridBaniOrgaPerson.View.SelectedNodes[0];
                    if (node != null)
                    {
                        // The cast relies on the node's Tag holding a Biz_BaniOrgaPersonRow.
                        row = (Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow)node.Tag;

                        FrmAddOrModifyBaniPerson frmAfterModify = new FrmAddOrModifyBaniPerson(row);
                        if (outorgaId != string.Empty)
                        {
                            frmAfterModify.OutNOrgaid = outorgaId;
                        }
                        frmAfterModify.currentWinType = PopupWindowType.Modify;
                        if (frmAfterModify.ShowDialog() == DialogResult.OK)
                        {
                            FillGridBaniOrgaPerson();
                        }
					}
					break;

				case "删除":
                    if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "删除"))
                    {
                        return;
                    }
                    {
                        node = this.gridBaniOrgaPerson.View.SelectedNodes[0];
                        if (node != null)
                        {
                            // Reads the id and name from the node's cells rather than from the
                            // Tag: cell 0 is the hidden nPersonId column and cell 1 is
                            // sPersonName, following the column order in FillGridBaniOrgaPerson.
                            Decimal dPersonId = Convert.ToDecimal(node.Spans[0][0].Value);
                            string sPersonName = node.Spans[0][1].Value.ToString().Trim();
                            // Proceeds only when YNMSG returns 1, and the grid is refilled only
                            // after DeleteBaniOrgaPerson reports success.
                            if (1 == MsgHelper.YNMSG("确定删除动迁人员\"" + sPersonName + "\"吗?", 1))
                            {
                                if (this.DeleteBaniOrgaPerson(dPersonId))
                                {
                                    MsgHelper.InfoMSG("动迁人员" + sPersonName + "已删除!");
                                    this.FillGridBaniOrgaPerson();
                                }
                            }

                        }
                    }
					break;

				case "刷新":
                    if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "刷新"))
                    {
                        return;
                    }
                    this.FillGridBaniOrgaPerson();
                    break;
			}
		}

		#endregion

        /// <summary>
        /// Opens the same dialog in View mode with change display on; its result is ignored and the
        /// grid is not refilled.
        /// </summary>
        private void gridBaniOrgaPerson_View_DoubleClick(object sender, System.EventArgs e)
        {
            GarveVik.WinFormCtl.Windows.Forms.Node node;
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow row;
            if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "查看详情"))
            {
                return;
            }
            node = this.gridBaniOrgaPerson.View.SelectedNodes[0];
            if (node != null)
            {
                row = (Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow)node.Tag;

                FrmAddOrModifyBaniPerson frmAfterModify = new FrmAddOrModifyBaniPerson(row);
                frmAfterModify.currentWinType = PopupWindowType.View;
                frmAfterModify.ShowChange = true;
                frmAfterModify.ShowDialog();
            }
        }

        /// <summary>
        /// Passes the selected row's id as a string, and its trimmed name, to the change record
        /// list dialog.
        /// </summary>
        private void tSBtnChanges_Click(object sender, System.EventArgs e)
        {
            GarveVik.WinFormCtl.Windows.Forms.Node node;
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow row;
            FrmPersonChangeRecordList frmAfterShowDescriptor;
            if (!FrmRightManager.IsHaveRight(CurrentUserInfo, "FrmBaniOrgaPerson", "变更记录"))
            {
                return;
            }
            node = this.gridBaniOrgaPerson.View.SelectedNodes[0];
            if (node != null)
            {
                row = (Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow)node.Tag;
                frmAfterShowDescriptor = new FrmPersonChangeRecordList(1);
                frmAfterShowDescriptor.nPersonId = row.nPersonId.ToString();
                frmAfterShowDescriptor.sPersonName = row.sPersonName.Trim();
                frmAfterShowDescriptor.ShowDialog();
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void toolExcel_Click(object sender, EventArgs e)
	    {
            // The export button starts hidden in the designer; when it is shown, this exports the
            // grid's current contents with the date from CurrentDateTime in the page header.
            GridToExcel gd = new GridToExcel(this.gridBaniOrgaPerson);
            gd.TitleName = "动迁人员";
            gd.PageHead = "打印日期:"+CurrentDateTime.ToShortDateString();
            gd.PageEnd = "alvenor";
            gd.ToExcel();
	    }

        /// <summary>
        /// 设置表格的列是否显示
        /// </summary>
        private void SetColumnShow()
        {
            GarveVik.WinFormCtl.Shared.ControlDataType[] controlDataTypes;
            bool[] bReadOnly;
            // Index 0 holds the person id with width 0, so it stays hidden yet remains readable by
            // the delete action; all other columns are read-only.
            string[] columnNames = { "人员Id", "姓  名", "电  话", "上岗证号", "动迁单位" };
            int[] columnWidth = { 0, 100, 80, 260, 260 };
            controlDataTypes = new ControlDataType[]{
                ControlDataType.Int,
                ControlDataType.String,
                ControlDataType.String,
                ControlDataType.String,
                ControlDataType.String
            };
            bReadOnly = new bool[] { false, true, true, true, true };
            GridOperate.SetColumsShow(ref this.gridBaniOrgaPerson, columnNames, columnWidth, controlDataTypes, null, bReadOnly);
        }


        /// <summary>
        /// 填充动迁单位人员信息表格
        /// </summary>
        private void FillGridBaniOrgaPerson()
        {
            IDbOperator dbOprt = DbProvider.GetInstance(
               Brinolor.DbLink.CommonVariable.DataBaseType,
               Brinolor.DbLink.DataActionMode.ReadOnly,
               Brinolor.DbLink.CommonVariable.ConnectionString);

            Biz_BaniOrgaPerson search_Biz_BaniOrgaPerson = new Biz_BaniOrgaPerson();
            string sqlStr = string.Empty;
            // The default query keeps only rows where both the person and their unit have a
            // nonzero bVoid, so rows voided by DeleteBaniOrgaPerson drop out.
            if (outSql == string.Empty)
            {
                sqlStr += "SELECT a.*,b.sOrgaName FROM " + search_Biz_BaniOrgaPerson._Biz_BaniOrgaPerson.TableName;
                sqlStr += " a,Biz_BaniOrga b WHERE a."+search_Biz_BaniOrgaPerson._Biz_BaniOrgaPerson.nOrgaIdColumn;
                sqlStr += " = b.nOrgaId AND a."+search_Biz_BaniOrgaPerson._Biz_BaniOrgaPerson.bVoidColumn+" <> 0 AND b.bVoid <> 0";
            }
            else
            {
                sqlStr = outSql;
            }

            // Read returns a new typed dataset, which replaces the empty one that was used only
            // for table and column names.
            search_Biz_BaniOrgaPerson = (Biz_BaniOrgaPerson)dbOprt.Read(
                typeof(Biz_BaniOrgaPerson), search_Biz_BaniOrgaPerson._Biz_BaniOrgaPerson.TableName,
                sqlStr);

            // The order of these names sets the cell order that the delete handler reads by index.
            string[] strColumnFilter = new string[]{ "nPersonId",
                    "sPersonName",
                    "sTel",
                    "sLicNo",
                    "sOrgaName"
			};
            GridOperate.FillGrid(ref this.gridBaniOrgaPerson, strColumnFilter, search_Biz_BaniOrgaPerson._Biz_BaniOrgaPerson);
            dbOprt.Dispose();
            search_Biz_BaniOrgaPerson.Dispose();
        }


        /// <summary>
        /// 删除动迁单位人员
        /// </summary>
        /// <param name="dPersonId">人员Id</param>
        /// <returns>成功与否</returns>
        private bool DeleteBaniOrgaPerson(decimal dPersonId)
        {
            IDbOperator dbOprt = DbProvider.GetInstance(
                Brinolor.DbLink.CommonVariable.DataBaseType,
                Brinolor.DbLink.DataActionMode.ReadOnly,
                Brinolor.DbLink.CommonVariable.ConnectionString);
            Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable tableBeforeDelete = new Biz_BaniOrgaPerson.Biz_BaniOrgaPersonDataTable();
            string sqlStr = string.Empty;
            // This is a soft delete: the row is kept and bVoid is set to 0, which the default
            // query then filters out; for id 12, the command ends with "= 12".
            sqlStr += "UPDATE " + tableBeforeDelete.TableName;
            sqlStr += " SET " + tableBeforeDelete.bVoidColumn.ColumnName;
            sqlStr += " = 0 WHERE " + tableBeforeDelete.nPersonIdColumn.ColumnName;
            sqlStr += " = " + dPersonId.ToString().Trim();
            bool bSuccess = dbOprt.ExcuteCommand(sqlStr);
            // The change record is written only after the update succeeds, so a failed delete
            // leaves no history entry, and the caller sees the same result.
            if (bSuccess)
            {
                FrmAddOrModifyBaniPerson.AddChangesRecord(dPersonId.ToString().Trim(),PersonChangeType.Other,"删除此人信息");
            }
            dbOprt.Dispose();
            tableBeforeDelete.Dispose();
            return bSuccess;
        }
    }
}
