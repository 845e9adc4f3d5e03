/*
 * A dialog that either adds a new user or edits an existing one, depending on whether the
 * constructor receives a user row. On load it fills the group drop-down from the user-group table
 * and, in edit mode, copies the row's values into the boxes, decrypting the stored password. On
 * OK, CheckBeforeSubmit runs first, then AddUser builds an INSERT or ModifyUser builds an UPDATE
 * from the boxes. Each of these methods opens and disposes its own database operator. Text values
 * are passed through EscapeSql before being placed in quoted SQL literals.
 */
using System;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common;
using Brinolor.Common.Security;

namespace Business.SystemManagement
{
    public partial class FrmAddOrModifyUser : Form
    {
        /// <summary>
        /// Row of the user being edited. Null means add mode, and both the Load handler and
        /// btnOk_Click branch on it.
        /// </summary>
        private Sys_User.Sys_UserRow drCurrentUser = null;

        public FrmAddOrModifyUser(Common.DataStructure.Sys_User.Sys_UserRow drCurrentUser)
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls=false;
            this.drCurrentUser = drCurrentUser;
        }

        /// <summary>
        /// The group combo is filled before GetCurrentUser runs because GetCurrentUser selects an
        /// entry by value, which needs the items to be present already.
        /// </summary>
        private void FrmAddOrModifyUser_Load(object sender, EventArgs e)
        {
            InitcmbByGroup();
            if (drCurrentUser != null)
            {
                this.Text += "[修改]";

                // The Id is locked in edit mode because ModifyUser's WHERE clause uses
                // drCurrentUser.sUserId, not the text box.
                this.txtsUserId.ReadOnly = true;
                GetCurrentUser(this.drCurrentUser);
            }
            else
            {
                this.Text += "[新增]";
            }
        }

        /// <summary>
        /// The form closes only when the add or modify call returns true. When AddUser returns
        /// false because the Id already exists, the form stays open and no message is shown. Any
        /// exception is shown as a warning.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckBeforeSubmit() == false)
                {
                    return;
                }

                if (drCurrentUser != null)
                {
                    if (this.ModifyUser())
                    {
                        MsgHelper.InfoMSG("用户\"" + drCurrentUser.sUserId + "\"的信息已被修改!");
                        this.Close();
                    }
                }
                else
                {

                    if (this.AddUser())
                    {
                        MsgHelper.InfoMSG("新用户\"" + txtsUserId.Text.Trim() + "\"已添加!");
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化cmbByGroup
        /// </summary>
        private void InitcmbByGroup()
        {
            // Reads every group row, using an empty filter string for the one table named. The
            // combo's value comes from sGroupId and its display text from sGroupName. With no rows
            // the combo is left unfilled.
            IDbOperator objdboperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DATA_CONNECT_ON_REQUEST, CommonVariable.ConnectionString);
            Sys_UserGroup dsSys_UserGroup = new Sys_UserGroup();
            dsSys_UserGroup = (Sys_UserGroup)objdboperator.Read(typeof(Sys_UserGroup), new string[] { dsSys_UserGroup._Sys_UserGroup.TableName }, new string[] { string.Empty });
            if (dsSys_UserGroup._Sys_UserGroup.Rows.Count > 0)
            {
                ComboxOperate.InitCombox(cmbByGroup, dsSys_UserGroup._Sys_UserGroup, dsSys_UserGroup._Sys_UserGroup.sGroupIdColumn.ColumnName,
                    dsSys_UserGroup._Sys_UserGroup.sGroupNameColumn.ColumnName);
            }
            objdboperator.Dispose();
            dsSys_UserGroup.Dispose();
        }

        private void GetCurrentUser(Sys_User.Sys_UserRow drCurrentUser)
        {
            try
            {
                this.txtsUserId.Text = drCurrentUser.sUserId.Trim();
                this.txtsUserName.Text = drCurrentUser.sUserName.Trim();
                // The stored password is DES-encrypted, so it is decrypted for display. It is also
                // copied into the confirm box so CheckBeforeSubmit passes without the user
                // retyping it.
                this.txtsPsw.Text = En_Decrypt.DecryptByDES(drCurrentUser.sPsw.Trim());
                this.txtsPswAgain.Text = this.txtsPsw.Text.Trim();
                // If any step in this block throws, the fields after it stay blank and the error
                // is shown.
                this.cmbByGroup.SelectedIndex = ComboxOperate.FindByValue(cmbByGroup, drCurrentUser.sUserGroup);
                this.txtsUserDept.Text = drCurrentUser.sUserDept.Trim();
            }
            catch (Exception ex)
            {
                MsgHelper.ErrMSG(ex.Message);
            }
        }

        private bool AddUser()
        {
            IDbOperator objdboperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DATA_CONNECT_ON_REQUEST, CommonVariable.ConnectionString);
            Sys_User.Sys_UserDataTable dtUsers = new Sys_User.Sys_UserDataTable();
            bool bAdded = false;
            // Inserts only when no row already has this Id. The Id is stored lower-cased, the
            // password is encrypted with DES, and bActived is always set to 1.
            if (!BizComFunction.IsKeyExist(txtsUserId.Text.Trim(), dtUsers.sUserIdColumn.ColumnName, dtUsers.TableName))
            {
                string sSQL = string.Empty;
                sSQL += "INSERT INTO " + dtUsers.TableName + " (";
                sSQL += dtUsers.sUserIdColumn.ColumnName + ",";
                sSQL += dtUsers.sUserNameColumn.ColumnName + ",";
                sSQL += dtUsers.sPswColumn.ColumnName + ",";
                sSQL += dtUsers.sUserGroupColumn.ColumnName + ",";
                sSQL += dtUsers.sUserDeptColumn.ColumnName + ",";
                sSQL +=dtUsers.bActivedColumn.ColumnName;
                sSQL += ")";
                sSQL += " VALUES ('" + EscapeSql(txtsUserId.Text.Trim().ToLower());
                sSQL += "','" + EscapeSql(txtsUserName.Text.Trim());
                sSQL += "','" + EscapeSql(En_Decrypt.EncryptByDES(txtsPsw.Text.Trim()));
                // The selected item's Tag holds the group row itself, and its sGroupId is what
                // gets stored.
                sSQL += "','" + EscapeSql(((Sys_UserGroup.Sys_UserGroupRow)((ComboBoxItem)this.cmbByGroup.SelectedItem).Tag).sGroupId.Trim());
                sSQL += "','" + EscapeSql(txtsUserDept.Text.Trim());
                sSQL += "',1)";
                bAdded = objdboperator.ExcuteCommand(sSQL);
            }
            objdboperator.Dispose();
            dtUsers.Dispose();
            return bAdded;
        }

        /// <summary>
        /// Rewrites the name, encrypted password, group and department, and sets bActived back to
        /// 1, for the row matching the original Id.
        /// </summary>
        private bool ModifyUser()
        {
            IDbOperator objdboperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DATA_CONNECT_ON_REQUEST, CommonVariable.ConnectionString);
            Sys_User.Sys_UserDataTable dt = new Sys_User.Sys_UserDataTable();
            string sSQL = string.Empty;
            sSQL = "UPDATE " + dt.TableName;
            sSQL += " SET " + dt.sUserNameColumn.ColumnName;
            sSQL += " = '" + EscapeSql(txtsUserName.Text.Trim());
            sSQL += "'," + dt.sPswColumn.ColumnName;
            sSQL += " = '" + EscapeSql(En_Decrypt.EncryptByDES(txtsPsw.Text.Trim()));
            sSQL += "'," + dt.sUserGroupColumn.ColumnName;
            sSQL += " = '" + EscapeSql(((Sys_UserGroup.Sys_UserGroupRow)((ComboBoxItem)this.cmbByGroup.SelectedItem).Tag).sGroupId.Trim());
            sSQL += "'," + dt.sUserDeptColumn.ColumnName;
            sSQL += " = '" + EscapeSql(txtsUserDept.Text.Trim());
            sSQL += "'," + dt.bActivedColumn.ColumnName;
            sSQL += " = 1";
            sSQL += " WHERE " + dt.sUserIdColumn.ColumnName;
            sSQL += " = '" + EscapeSql(drCurrentUser.sUserId.Trim()) + "'";
            bool tag = objdboperator.ExcuteCommand(sSQL);
            // When the edited user is the logged-in one, the session copy is updated too. This
            // lets FrmChangeUserPsw compare the old password against the new encrypted value.
            if (tag && drCurrentUser.sUserId == BizVar.CurrentUserInfo.sUserId)
            {
                BizVar.CurrentUserInfo.sUserName = txtsUserName.Text.Trim();
                BizVar.CurrentUserInfo.sPsw = En_Decrypt.EncryptByDES(txtsPsw.Text.Trim());
                BizVar.CurrentUserInfo.sUserGroup = ((Sys_UserGroup.Sys_UserGroupRow)((ComboBoxItem)this.cmbByGroup.SelectedItem).Tag).sGroupId.Trim();
                BizVar.CurrentUserInfo.sUserDept = txtsUserDept.Text.Trim();
            }

            objdboperator.Dispose();
            return tag;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure with a warning. Empty passwords pass
        /// as long as both boxes match. The group is not checked here.
        /// </summary>
        private bool CheckBeforeSubmit()
        {
            bool bCheck = true;

            if (txtsUserId.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入用户Id!");
                return false;
            }

            if (txtsUserName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入用户名!");
                return false;
            }

            if (txtsPsw.Text.Trim() != txtsPswAgain.Text.Trim())
            {
                MsgHelper.WarnMSG("两次输入的密码不一致，请重输!");
                return false;
            }

            if (txtsUserDept.Text.Trim()=="")
            {
                MsgHelper.WarnMSG("请输入所属部门!");
                return false;
            }

            return bCheck;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example,
        /// O'Brien becomes O''Brien. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
