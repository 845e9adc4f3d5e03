/*
 * Lists the active relocation units (动迁单位) in a grid and sends toolbar and double-click actions on
 * to editor and detail forms. On load, the grid's columns are set up and then filled from a join
 * of the unit table with Biz_OrgaLevel, keeping only rows whose void flag is non-zero. Each action
 * first asks FrmRightManager whether the current user holds the matching right named in the
 * FunctionModule attribute. Where a unit is needed, the action then reads the selected node, whose
 * Tag is cast to the typed Biz_BaniOrgaRow. Deletion is a soft delete that sets the flag to 0, so
 * the next refill drops the unit from the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Business.Report;
using Business.SystemManagement;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using Brinolor.DbLink;

namespace Business.MoveService
{
    /// <summary>
    /// 动迁单位
    /// </summary>
    [FunctionModule("动迁单位", "FrmBaniOrga", "新增|修改|删除|刷新|查看详情|人员信息|检查记录|诚信档案")]
    public partial class FrmBaniOrga : Form
    {
        #region "********** 构造函数 **********"

        public FrmBaniOrga()
        {
            InitializeComponent();
        }

        #endregion

        #region "********** 变 量 **********"

        #endregion

        #region "********** 属性方法 **********"

        #endregion

        #region "********** 私有方法 **********"

        #endregion

        #region "********** 自定义方法 **********"

        #endregion

        #region "********** 事 件 **********"

        /// <summary>
        /// Hooks the double-click on the grid's inner view, defines the columns, then loads the
        /// data; columns are set before filling so the six field names in FillGridBaniOrga land on
        /// the six configured columns by position.
        /// </summary>
        private void FrmBaniOrga_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.gridBaniOrga.View.DoubleClick += gridBaniOrga_View_DoubleClick;
            this.SetColumnShow();
            this.FillGridBaniOrga();
        }

        /// <summary>
        /// Dispatches on the trimmed button text, so the case labels must stay identical to the
        /// Text values set in the designer. The 人员信息, 检查记录 and 诚信档案 buttons have their own Click
        /// handlers and reach only the default case here. A missing right ends the case with no
        /// further action in this method.
        /// </summary>
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Text.Trim())
            {
                case "新增":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "新增"))
                    {
                        break;
                    }
                    // A null row with PopupWindowType.Add opens an empty editor; the grid is
                    // reloaded only when the dialog returns OK, so a cancelled add leaves the list
                    // as it was.
                    FrmAddOrModifyBaniOrga formAdd = new FrmAddOrModifyBaniOrga(null);
                    formAdd.currentWinType = PopupWindowType.Add;
                    if (formAdd.ShowDialog() == DialogResult.OK)
                    {
                        this.FillGridBaniOrga();
                    }
                    break;
                case "修改":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "修改"))
                    {
                        break;
                    }
                    if (this.gridBaniOrga.View.SelectedNodes[0] != null)
                    {
                        // The node's Tag is cast to the typed row, so the editor receives the
                        // unit's record rather than just the displayed cells.
                        Biz_BaniOrga.Biz_BaniOrgaRow baniOrga = (Biz_BaniOrga.Biz_BaniOrgaRow)this.gridBaniOrga.View.SelectedNodes[0].Tag;

                        FrmAddOrModifyBaniOrga formModify = new FrmAddOrModifyBaniOrga(baniOrga);
                        formModify.currentWinType = PopupWindowType.Modify;
                        if (formModify.ShowDialog() == DialogResult.OK)
                        {
                            this.FillGridBaniOrga();
                        }
                    }
                    break;
                case "删除":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "删除"))
                    {
                        break;
                    }
                    if (this.gridBaniOrga.View.SelectedNodes[0] != null)
                    {
                        // Id and name come from the first two cells of the node's first span,
                        // which follow the libName order: nOrgaId, then sOrgaName.
                        decimal orgaId = Convert.ToDecimal(this.gridBaniOrga.View.SelectedNodes[0].Spans[0][0].Value);
                        string orgaName = this.gridBaniOrga.View.SelectedNodes[0].Spans[0][1].Value.ToString().Trim();
                        // Any answer other than 1 from the yes/no prompt cancels the delete.
                        if (MsgHelper.YNMSG("确定删除动迁单位\"" + orgaName + "\"吗?", 1) != 1)
                        {
                            break;
                        }
                        // The message and the refresh follow only a true result; the refill then
                        // leaves out the unit because its void flag is now 0.
                        if (this.DeleteConstructOrga(orgaId))
                        {
                            MsgHelper.InfoMSG("动迁单位\"" + orgaName + "\"已删除!");
                            this.FillGridBaniOrga();
                        }
                    }
                    break;
                case "刷新":
                    if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "刷新"))
                    {
                        break;
                    }
                    this.FillGridBaniOrga();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the selected unit in PopupWindowType.Display mode. Unlike the toolbar handlers,
        /// the selection is checked before the right, and the dialog result is ignored, so the grid
        /// is not reloaded.
        /// </summary>
        private void gridBaniOrga_View_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridBaniOrga.View.SelectedNodes[0] != null)
            {
                if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "查看详情"))
                {
                    return;
                }
                Biz_BaniOrga.Biz_BaniOrgaRow baniOrga = (Biz_BaniOrga.Biz_BaniOrgaRow)this.gridBaniOrga.View.SelectedNodes[0].Tag;

                FrmAddOrModifyBaniOrga frmAddOrModifyBaniOrga = new FrmAddOrModifyBaniOrga(baniOrga);
                frmAddOrModifyBaniOrga.currentWinType = PopupWindowType.Display;
                frmAddOrModifyBaniOrga.OutUse();
                frmAddOrModifyBaniOrga.ShowDialog();

            }
        }

        /// <summary>
        /// Opens the unit's staff list maximised, passing a ready-made query plus the unit's id and
        /// trimmed name.
        /// </summary>
        private void tSBtnPersons_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "人员信息"))
            {
                return;
            }
            if (this.gridBaniOrga.View.SelectedNodes[0] != null)
            {
                Biz_BaniOrga.Biz_BaniOrgaRow baniOrga = (Biz_BaniOrga.Biz_BaniOrgaRow)this.gridBaniOrga.View.SelectedNodes[0].Tag;

                FrmBaniOrgaPerson frmBaniOrgaPerson = new FrmBaniOrgaPerson();
                frmBaniOrgaPerson.WindowState = FormWindowState.Maximized;
                // The unit name is added as a constant sOrgaName column, with each single quote
                // doubled so the literal stays valid: a name such as A'B becomes 'A''B'. Only
                // staff rows whose nOrgaId equals the unit's id and whose bVoid is not 0 are
                // selected, the same non-zero rule used for the unit list.
                frmBaniOrgaPerson.OutSql = "select *,'" + baniOrga.sOrgaName.Replace("'", "''") + "' as sOrgaName from Biz_BaniOrgaPerson where nOrgaId = " + baniOrga.nOrgaId.ToString() +" and bVoid <> 0";
                frmBaniOrgaPerson.OutOrgaId = baniOrga.nOrgaId.ToString();

                frmBaniOrgaPerson.OutOrgaName = baniOrga.sOrgaName.Trim();
                frmBaniOrgaPerson.ShowDialog();
            }
        }

        /// <summary>
        /// Passes the selected unit's id and trimmed name to the maximised check-record form.
        /// </summary>
        private void tSBtnPoints_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "检查记录"))
            {
                return;
            }
            if (this.gridBaniOrga.View.SelectedNodes[0] != null)
            {
                Biz_BaniOrga.Biz_BaniOrgaRow baniOrga = (Biz_BaniOrga.Biz_BaniOrgaRow)this.gridBaniOrga.View.SelectedNodes[0].Tag;
                FrmBaniOrgaPoints frmBaniOrgaPoints = new FrmBaniOrgaPoints();
                frmBaniOrgaPoints.WindowState = FormWindowState.Maximized;
                frmBaniOrgaPoints.Orgaid = baniOrga.nOrgaId.ToString();
                frmBaniOrgaPoints.OrgaName = baniOrga.sOrgaName.Trim();
                frmBaniOrgaPoints.ShowDialog();
            }
        }

        private void tSBtnBaniOrgaPoint_Click(object sender, EventArgs e)
        {
            if (!FrmRightManager.IsHaveRight(BizVar.CurrentUserInfo, "FrmBaniOrga", "诚信档案"))
            {
                return;
            }
            // The archive form is created and shown even when nothing is selected. SetOrgaInfo is
            // called only when a node is selected, and here the name is passed untrimmed, unlike
            // in the other handlers.
            FrmBaniOrgaYearPoint frmBaniOrgaYearPoint = new FrmBaniOrgaYearPoint();
            if (this.gridBaniOrga.View.SelectedNodes[0] != null)
            {
                Biz_BaniOrga.Biz_BaniOrgaRow baniOrga = (Biz_BaniOrga.Biz_BaniOrgaRow)this.gridBaniOrga.View.SelectedNodes[0].Tag;
                frmBaniOrgaYearPoint.SetOrgaInfo(baniOrga.nOrgaId.ToString(), baniOrga.sOrgaName);
            }
            frmBaniOrgaYearPoint.ShowDialog();
        }

        #endregion

        #region "********** 功能实现 **********"

        /// <summary>
        /// 按权限设置Column显示
        /// </summary>
        private void SetColumnShow()
        {
            #region "列名设置"

            // The arrays below are parallel by index: 0 is the unit id, 1 the name, 2 the
            // qualification, 3 the legal representative, 4 the phone and 5 the address.
            string[] columnNames = new string[] 
                {
                    "单位Id","单位名称","单位资质",
                    "法人代表","联系电话","地址"
 
                };

            #endregion

            #region "列宽度设置"

            // The id column gets zero width; its value is still read from cell 0 when deleting.
            int[] columnWidths = new int[] { 0, 260, 60, 80, 140, 200 };

            #endregion

            #region "列显示类型"

            ControlDataType[] columnDataType = new ControlDataType[]
            {
                    ControlDataType.id,ControlDataType.text,
					ControlDataType.text,ControlDataType.text,
					ControlDataType.text,ControlDataType.text
            };

            #endregion

            #region "列是否设置Combox"

            // Null means no column is bound to a combo box or other editor control.
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] columnBindedTypes = null;

            #endregion 

            #region "列可编辑状态"

            // Only the hidden Id column is left editable; the other five are read-only.
            bool[] columnReadOnly = new bool[] { false, true, true, true, true, true};

            #endregion 

            // The grid is passed by ref with all five column settings. Keep every array at six
            // entries so they match libName in FillGridBaniOrga.
            GridOperate.SetColumsShow(ref this.gridBaniOrga, columnNames, columnWidths, columnDataType, columnBindedTypes, columnReadOnly);
        }

        /// <summary>
        /// 填充单位列表Grid
        /// </summary>
        private void FillGridBaniOrga()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Select, CommonVariable.ConnectionString);

            Biz_BaniOrga baniOrga = new Biz_BaniOrga();
            string query = string.Empty;
            // Joins each unit to Biz_OrgaLevel on its level column to fetch sLevelName, and keeps
            // only rows whose void column is non-zero. A unit with no matching level row is
            // therefore not listed.
            query = query + "SELECT a.*,b.sLevelName";
            query = query + " FROM " + baniOrga._Biz_BaniOrga.TableName + " a, Biz_OrgaLevel";
            query = query + " b WHERE a." + baniOrga._Biz_BaniOrga.nLevelColumn.ColumnName;
            query = query + " = b.nLevelId";
            query = query + " AND a." + baniOrga._Biz_BaniOrga.bVoidColumn.ColumnName;
            query = query + " <> 0";
            // Read returns a typed Biz_BaniOrga filled with the result, replacing the empty
            // instance that only supplied the table and column names.
            baniOrga = (Biz_BaniOrga)dbOperator.Read(typeof(Biz_BaniOrga), baniOrga._Biz_BaniOrga.TableName, query);

            // Field names follow the same order as the columns from SetColumnShow; sLevelName from
            // the join fills the qualification column.
            string[] libName = new string[] 
                {
                    "nOrgaId","sOrgaName","sLevelName",
                    "sRepresentative","sTel","sAddress" 
                };

            GridOperate.FillGrid(ref this.gridBaniOrga, libName, baniOrga._Biz_BaniOrga);

            // The operator and the dataset are both disposed once the grid has been filled.
            dbOperator.Dispose();
            baniOrga.Dispose();
        }

        /// <summary>
        /// 删除单位信息，设置为淘汰
        /// </summary>
        /// <param name="dOrgaId">单位Id</param>
        private bool DeleteConstructOrga(decimal dOrgaId)
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Select, CommonVariable.ConnectionString);

            Biz_BaniOrga.Biz_BaniOrgaDataTable baniOrgaTable = new Biz_BaniOrga.Biz_BaniOrgaDataTable();
            string update = string.Empty;
            // Builds a soft delete from the typed table's names. For example, id 12 gives UPDATE
            // <table> SET <void column> = 0 WHERE <id column> = 12. The row stays in the table,
            // but the list query no longer returns it.
            update = "UPDATE " + baniOrgaTable.TableName;
            update = update + " SET " + baniOrgaTable.bVoidColumn.ColumnName;
            update = update + " = 0 WHERE " + baniOrgaTable.nOrgaIdColumn.ColumnName;
            update = update + " = " + dOrgaId.ToString().Trim();

            // The boolean from ExcuteCommand is returned unchanged after disposal, and it decides
            // whether the caller shows the message and refreshes.
            bool result = dbOperator.ExcuteCommand(update);

            dbOperator.Dispose();
            baniOrgaTable.Dispose();

            return result;
        }

        #endregion 
    }
}
