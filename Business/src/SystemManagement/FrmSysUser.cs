/*
 * Shows user groups and users in two tabbed grids and acts on toolbar clicks for whichever tab is
 * selected: add, modify, delete, refresh or close. On load, columns are set up for both grids but
 * only the group grid is filled; after that, each tab switch reloads the grid for the newly
 * selected tab. Add and modify open a modal dialog and then reload the grid. Modify and delete
 * refuse some rows: system-administrator accounts for non-administrators, reserved groups, the
 * logged-in user and the "admin" account. Each database call gets its own operator from DbProvider
 * and disposes it before returning.
 */
using System;
using System.Windows.Forms;

namespace Business.SystemManagement
{
    public partial class FrmSysUser : Form
    {
        public FrmSysUser()
        {
            InitializeComponent();
        }

        private void FrmSysUser_Load(object sender, EventArgs e)
        {
            // This is a static property, so it affects every Form in the process, not just this
            // one.
            Form.CheckForIllegalCrossThreadCalls = false;

            // Columns are set up before any fill. Only the group grid is loaded here because the
            // designer leaves tab 0 (组) selected; the user grid is first filled in
            // tabs_SelectedIndexChanged.
            this.SetCoulmnForUser();
            this.SetCoulmnForGroup();
            this.FillGridGroup();
        }

        /// <summary>
        /// Dispatches on the clicked button's trimmed Text, so renaming a button's caption in the
        /// designer silently stops its action. Tab index 0 is the group tab and index 1 the user
        /// tab, following the order in which the designer adds the pages.
        /// </summary>
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = e.ClickedItem.Text.Trim();
            switch (txt)
            {
                case "新增":
                    switch (this.tabs.SelectedIndex)
                    {
                        case 0:
                            //增加组
                            FrmAddOrModifyUserGroup frmAdd0 = new FrmAddOrModifyUserGroup(null);
                            // ShowDialog blocks until the dialog closes. The grid is refilled
                            // afterwards whatever the dialog's result, so a cancelled add still
                            // causes a reload.
                            frmAdd0.ShowDialog();
                            frmAdd0.Dispose();
                            this.FillGridGroup();
                            break;
                        case 1:
                            // Passes null here, while the modify branch passes the selected row;
                            // this constructor argument is the only thing that differs between the
                            // two uses of the dialog.
                            FrmAddOrModifyUser frm1 = new FrmAddOrModifyUser(null);
                            frm1.ShowDialog();
                            frm1.Dispose();
                            this.FillGridUser();
                            break;
                        default:
                            break;
                    }
                    break;
                case "修改":
                    switch (this.tabs.SelectedIndex)
                    {
                        case 0:
                            //修改组名称
                            if (this.gridGroup.View.SelectedNodes[0] != null)
                            {
                                // The node's Tag holds the typed row. Tag is not cast to the row
                                // type here, so it is not clear where it is set.
                                Common.DataStructure.Sys_UserGroup.Sys_UserGroupRow row = (Common.DataStructure.Sys_UserGroup.Sys_UserGroupRow)this.gridGroup.View.SelectedNodes[0].Tag;
                                if (row != null)
                                {
                                    FrmAddOrModifyUserGroup frmModify0 = new FrmAddOrModifyUserGroup(row);
                                    frmModify0.ShowDialog();
                                    frmModify0.Dispose();
                                    this.FillGridGroup();
                                }
                            }
                            break;
                        case 1:
                            //修改用户（注：如果用户的组是系统管理员，则当前登陆用户必须为系统管理员，否则不能修改）
                            if (this.gridUser.View.SelectedNodes[0] != null)
                            {
                                // The same Tag-to-row cast as the group branch, but using the
                                // Sys_User row type.
                                Common.DataStructure.Sys_User.Sys_UserRow rowSelected = (Common.DataStructure.Sys_User.Sys_UserRow)this.gridUser.View.SelectedNodes[0].Tag;
                                // Both conditions must hold to block the edit: the selected
                                // account's group is SysAdministrator, and the current user's
                                // group is not. Any other user row opens for editing.
                                if (rowSelected != null && rowSelected.sUserGroup == Common.Enumerate.FixGroupEnum.SysAdministrator.ToString() && Common.BizVar.CurrentUserInfo.sUserGroup != Common.Enumerate.FixGroupEnum.SysAdministrator.ToString())
                                {
                                    Brinolor.Common.MsgBox.MsgHelper.WarnMSG("您没有权限修改“系统管理员”的信息!");
                                    return;
                                }
                                // Reached when the selected account is not a system administrator,
                                // or when the current user is one. A null Tag skips the dialog
                                // without any message.
                                if (rowSelected != null)
                                {
                                    FrmAddOrModifyUser frmModify1 = new FrmAddOrModifyUser(rowSelected);
                                    frmModify1.ShowDialog();
                                    frmModify1.Dispose();
                                    this.FillGridUser();
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "删除":
                    switch (this.tabs.SelectedIndex)
                    {
                        case 0:
                            //删除组
                            if (this.gridGroup.View.SelectedNodes[0] != null)
                            {
                                // Column 0 of the group grid holds sGroupId, because FillGridGroup
                                // lists "sGroupId" first. Reordering valueNames there would change
                                // what is compared and deleted here.
                                string sGroupId = this.gridGroup.View.SelectedNodes[0].Spans[0][0].Value.ToString().Trim();
                                // The reserved-id check runs before the empty check, so a reserved
                                // group is refused before any confirmation prompt. A new reserved
                                // FixGroupEnum member must be added to this list to be protected.
                                if (sGroupId == Common.Enumerate.FixGroupEnum.SysAdministrator.ToString()
                                    || sGroupId == Common.Enumerate.FixGroupEnum.AreaCheckAST.ToString()
                                    || sGroupId == Common.Enumerate.FixGroupEnum.NetworkOperatorIDandDateAST.ToString()
                                    || sGroupId == Common.Enumerate.FixGroupEnum.SystemAuthorizationSPAll.ToString()
                                    || sGroupId == Common.Enumerate.FixGroupEnum.TimeCheckAST.ToString())
                                {
                                    Brinolor.Common.MsgBox.MsgHelper.WarnMSG("当前项属系统保留项，要删除此项请联系系统管理员!");
                                    return;
                                }
                                if (sGroupId != "")
                                {
                                    // Deletion only goes ahead when YNMSG returns 1; any other
                                    // return value leaves the group untouched.
                                    if (1 == Brinolor.Common.MsgBox.MsgHelper.YNMSG("确定删除组\"" + sGroupId + "\"吗?", 1))
                                    {
                                        if (this.DeleteGroup(sGroupId))
                                        {
                                            Brinolor.Common.MsgBox.MsgHelper.InfoMSG("用户组\"" + sGroupId + "\"已被删除!");
                                            this.FillGridGroup();
                                        }
                                    }
                                }
                            }
                            break;
                        case 1:
                            //删除当前用户
                            if (this.gridUser.View.SelectedNodes[0] != null)
                            {
                                // Column 0 of the user grid holds sUserId, following the order of
                                // valueNames in FillGridUser.
                                string sUserId = this.gridUser.View.SelectedNodes[0].Spans[0][0].Value.ToString().Trim();
                                // The self-check compares the trimmed grid value against
                                // CurrentUserInfo.sUserId exactly. The "admin" check that follows
                                // is a case-sensitive literal match.
                                if (sUserId == Common.BizVar.CurrentUserInfo.sUserId)
                                {
                                    Brinolor.Common.MsgBox.MsgHelper.ErrMSG("您不能删除自身!");
                                    return;
                                }
                                if (sUserId == "admin")
                                {
                                    Brinolor.Common.MsgBox.MsgHelper.ErrMSG("该帐户不能删除!");
                                    return;
                                }
                                if (sUserId != "")
                                {
                                    if (1 == Brinolor.Common.MsgBox.MsgHelper.YNMSG("确定删除用户\"" + sUserId + "\"吗?", 1))
                                    {
                                        if (this.DeleteUser(sUserId))
                                        {
                                            Brinolor.Common.MsgBox.MsgHelper.InfoMSG("用户\"" + sUserId + "\"已被删除!");
                                            this.FillGridUser();
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "刷新":
                    // Reloads only the grid of the visible tab; the other grid keeps its old rows
                    // until its tab is shown.
                    switch (this.tabs.SelectedIndex)
                    {
                        case 0:
                            this.FillGridGroup();
                            break;
                        case 1:
                            this.FillGridUser();
                            break;
                        default:
                            break;
                    }
                    break;
                case "退出":
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads the newly selected grid on every switch, so each tab shows fresh data each time
        /// it is opened, at the cost of one database read per switch.
        /// </summary>
        private void tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabs.SelectedIndex)
            {
                case 0:
                    this.FillGridGroup();
                    break;
                case 1:
                    this.FillGridUser();
                    break;
                default:
                    break;
            }
        }

        #region User
        /// <summary>
        /// The header captions pair up by position with the field names passed to FillGrid in
        /// FillGridUser. The third caption, 用户角色, shows sGroupName, not the group id.
        /// </summary>
        private void SetCoulmnForUser()
        {
            string[] valueNames = {"用户Id", "用户名称", "用户角色", "所属部门"};
            int[] columnWidths = { 100, 100, 100, 150, 80 };
            GarveVik.WinFormCtl.Shared.ControlDataType[] columnDataTypes = {
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String,
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String,
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String,
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String };
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] columnBindedControlTypes={
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox,
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox,
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox,
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox};
            GridOperate.SetColumsShow(ref this.gridUser, valueNames, columnWidths, columnDataTypes, columnBindedControlTypes);
        }

        private void FillGridUser()
        {
            // A new operator is created for each call and disposed at the end of the method.
            Brinolor.DbLink.IDbOperator odb = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NoDisConnectionUseOutConn, Brinolor.DbLink.CommonVariable.ConnectionString);

            Common.DataStructure.Sys_User sys_User = new Common.DataStructure.Sys_User();
            string strWhere = string.Empty;
            // Builds a two-table join of Sys_User a and Sys_UserGroup b on a.sUserGroup =
            // b.sGroupId. Because of the join, a user whose group id has no row in Sys_UserGroup
            // is not listed.
            strWhere = "SELECT a." + sys_User._Sys_User.sUserIdColumn.ColumnName;
            strWhere += ",a." + sys_User._Sys_User.sUserNameColumn.ColumnName;
            strWhere += ",a." + sys_User._Sys_User.sPswColumn.ColumnName;
            strWhere += ",a." + sys_User._Sys_User.sUserGroupColumn.ColumnName;
            strWhere += ",b.sGroupName";
            strWhere += ", a." + sys_User._Sys_User.sUserDeptColumn.ColumnName;
            strWhere += " FROM " + sys_User._Sys_User.TableName;
            strWhere += " a, Sys_UserGroup b";
            strWhere += " WHERE a." + sys_User._Sys_User.sUserGroupColumn.ColumnName;
            strWhere += " = b.sGroupId";
            // The query result replaces the empty dataset created above; both the operator and the
            // dataset are disposed once the grid is filled.
            sys_User = (Common.DataStructure.Sys_User)odb.Read(typeof(Common.DataStructure.Sys_User), sys_User._Sys_User.TableName, strWhere);
            // Field order decides grid column order. sUserId must stay first because the delete
            // branch reads column 0 as the user id.
            string[] valueNames = { "sUserId", "sUserName", "sGroupName", "sUserDept" };
            GridOperate.FillGrid(ref this.gridUser, valueNames, sys_User._Sys_User);
            odb.Dispose();
            sys_User.Dispose();
        }

        /// <summary>
        /// Returns whatever ExcuteCommand reports. The caller only shows the success message and
        /// reloads when this is true.
        /// </summary>
        private bool DeleteUser(string sUserId)
        {
            Brinolor.DbLink.IDbOperator odb = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NoDisConnectionUseOutConn, Brinolor.DbLink.CommonVariable.ConnectionString);

            Common.DataStructure.Sys_User.Sys_UserDataTable table = new Common.DataStructure.Sys_User.Sys_UserDataTable();
            string strWhere = string.Empty;
            strWhere = "DELETE FROM " + table.TableName;
            strWhere += " WHERE " + table.sUserIdColumn.ColumnName;
            // Single quotes are doubled before the value is put inside quotes. For example, O'Neil
            // becomes 'O''Neil', so the quote is kept as part of the value instead of closing the
            // literal.
            strWhere += " = '" + sUserId.Trim().Replace("'", "''") + "'";

            bool isSuccess = odb.ExcuteCommand(strWhere);

            odb.Dispose();
            table.Dispose();
            return isSuccess;
        }
        #endregion

        #region Group
        private void SetCoulmnForGroup()
        {
            // The two captions match the two fields passed to FillGrid in FillGridGroup: sGroupId,
            // then sGroupName.
            string[] valueNames = {"用户组Id", "用户组名称"};
            int[] columnWidths = { 100, 100, 80 };
            GarveVik.WinFormCtl.Shared.ControlDataType[] columnDataTypes = {
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String,
                                                            GarveVik.WinFormCtl.Shared.ControlDataType.String };
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] columnBindedControlTypes={
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox,
                                                            GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBox};
            GridOperate.SetColumsShow(ref this.gridGroup, valueNames, columnWidths, columnDataTypes, columnBindedControlTypes);
        }

        private void FillGridGroup()
        {
            Brinolor.DbLink.IDbOperator odb = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NoDisConnectionUseOutConn, Brinolor.DbLink.CommonVariable.ConnectionString);

            Common.DataStructure.Sys_UserGroup sys_UserGroup = new Common.DataStructure.Sys_UserGroup();
            // Passes the table name as a single-element array; the result replaces the empty
            // dataset created above.
            sys_UserGroup = (Common.DataStructure.Sys_UserGroup)odb.Read(typeof(Common.DataStructure.Sys_UserGroup), new string[]{sys_UserGroup._Sys_UserGroup.TableName}, new string[]{string.Empty});
            // sGroupId must stay first because the delete branch reads column 0 as the group id,
            // and the reserved-group check compares against it.
            string[] valueNames = { "sGroupId", "sGroupName" };
            GridOperate.FillGrid(ref this.gridGroup, valueNames, sys_UserGroup._Sys_UserGroup);
            odb.Dispose();
            sys_UserGroup.Dispose();
        }

        /// <summary>
        /// Removes only the Sys_UserGroup row. Users whose sUserGroup still points at the deleted
        /// id drop out of the joined query in FillGridUser.
        /// </summary>
        private bool DeleteGroup(string sGroupId)
        {
            Brinolor.DbLink.IDbOperator odb = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NoDisConnectionUseOutConn, Brinolor.DbLink.CommonVariable.ConnectionString);
            
            Common.DataStructure.Sys_UserGroup.Sys_UserGroupDataTable table = new Common.DataStructure.Sys_UserGroup.Sys_UserGroupDataTable();
            string strWhere = string.Empty;
            strWhere = "DELETE FROM " + table.TableName;
            strWhere += " WHERE " + table.sGroupIdColumn.ColumnName;
            // Quotes are doubled as in DeleteUser, after trimming the id.
            strWhere += " = '" + sGroupId.Trim().Replace("'", "''") + "'";

            bool isSuccess = odb.ExcuteCommand(strWhere);

            odb.Dispose();
            table.Dispose();
            return isSuccess;
        }
        #endregion
    }
}
