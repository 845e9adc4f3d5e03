/*
 * Edits one user group in a dialog: given a row it changes that group's name, and given null it
 * adds a new group. Load fills the title and fields from the row, and OK validates both fields.
 * For a new group, OK also refuses an id already present in Sys_UserGroup. SaveGroup then writes
 * through a fresh database operator. The dialog closes only when the write reports success, and
 * any exception is shown as a warning with the dialog left open.
 */
using System;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;

namespace Business.SystemManagement
{
    public partial class FrmAddOrModifyUserGroup : Form
    {
        /// <summary>
        /// Null means add mode and non-null means edit mode; Load, btnOk_Click and SaveGroup all
        /// branch on this.
        /// </summary>
        private Sys_UserGroup.Sys_UserGroupRow drCurrentGroup = null;

        public FrmAddOrModifyUserGroup(Common.DataStructure.Sys_UserGroup.Sys_UserGroupRow drCurrentGroup)
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls=false;
            this.drCurrentGroup = drCurrentGroup;
        }

        private void FrmAddOrModifyUserGroup_Load(object sender, EventArgs e)
        {
            if (drCurrentGroup != null)
            {
                this.Text += "[修改]";

                // The id is the key the users point at, so only the name can change.
                this.txtsGroupId.ReadOnly = true;
                this.txtsGroupId.Text = drCurrentGroup.sGroupId.Trim();
                this.txtsGroupName.Text = drCurrentGroup.sGroupName.Trim();
            }
            else
            {
                this.Text += "[新增]";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs first, so an empty field never reaches the database.
                if (CheckBeforeSubmit() == false)
                {
                    return;
                }

                if (drCurrentGroup != null)
                {
                    // A false from SaveGroup shows no message and keeps the dialog open so the
                    // user can retry.
                    if (this.SaveGroup())
                    {
                        // In edit mode the id text box is read-only, so the row's id and the typed
                        // id agree.
                        MsgHelper.InfoMSG("用户组\"" + drCurrentGroup.sGroupId + "\"的信息已被修改!");
                        this.Close();
                    }
                }
                else
                {
                    // An id that is already taken adds nothing and leaves the dialog open.
                    if (!BizComFunction.IsKeyExist(txtsGroupId.Text.Trim(), "sGroupId", "Sys_UserGroup") && this.SaveGroup())
                    {
                        MsgHelper.InfoMSG("新用户组\"" + txtsGroupId.Text.Trim() + "\"已添加!");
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
        /// Writes the group: a new one is active (bActived = 1), as the rights manager lists only those.
        /// </summary>
        private bool SaveGroup()
        {
            IDbOperator objdboperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DATA_CONNECT_ON_REQUEST, CommonVariable.ConnectionString);
            Sys_UserGroup dsGroup = new Sys_UserGroup();
            Sys_UserGroup.Sys_UserGroupRow row = null;
            if (drCurrentGroup != null)
            {
                // The groups are few: all are read and the one being changed is taken from them.
                dsGroup = (Sys_UserGroup)objdboperator.Read(typeof(Sys_UserGroup), new string[] { dsGroup._Sys_UserGroup.TableName }, new string[] { string.Empty });
                // Ids are compared after trimming, and the last match wins; if none match, row
                // stays null and setting the name below throws, which btnOk_Click reports as a
                // warning.
                foreach (Sys_UserGroup.Sys_UserGroupRow item in dsGroup._Sys_UserGroup.Rows)
                {
                    if (item.sGroupId.Trim() == drCurrentGroup.sGroupId.Trim())
                    {
                        row = item;
                    }
                }
            }
            else
            {
                // Only a new row gets the id and bActived; in edit mode those columns keep their
                // stored values.
                row = dsGroup._Sys_UserGroup.NewSys_UserGroupRow();
                row.sGroupId = txtsGroupId.Text.Trim();
                row.bActived = 1;
                dsGroup._Sys_UserGroup.AddSys_UserGroupRow(row);
            }
            row.sGroupName = txtsGroupName.Text.Trim();
            // In edit mode only the name of one fetched row changes, so only that row is written
            // back.
            bool tag = objdboperator.Update(dsGroup, dsGroup._Sys_UserGroup.TableName);

            objdboperator.Dispose();
            dsGroup.Dispose();
            return tag;
        }

        private bool CheckBeforeSubmit()
        {
            // Trimming makes blank input count as empty, and the id is checked before the name, so
            // a form with both empty reports only the id.
            if (txtsGroupId.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入用户组Id!");
                return false;
            }

            if (txtsGroupName.Text.Trim() == "")
            {
                MsgHelper.WarnMSG("请输入用户组名称!");
                return false;
            }

            return true;
        }
    }
}
