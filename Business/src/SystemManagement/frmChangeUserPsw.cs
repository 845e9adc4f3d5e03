/*
 * Lets the logged-in user change their own password. It first checks that the two new entries
 * match. It then checks the old entry against the session's stored encrypted password, writes the
 * newly encrypted password to Sys_User, and updates the session copy only if the write succeeds.
 */
using System;
using System.Windows.Forms;
using Common;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common.DataStructure;
using Brinolor.Common.Security;

namespace Business.SystemManagement
{
    public partial class FrmChangeUserPsw : Form
    {

        public FrmChangeUserPsw()
        {
            InitializeComponent();
        }

        private void btnModi_Click(object sender, EventArgs e)
        {
            ModiPsw();
        }

        /// <summary>
        /// 用户密码修改
        /// </summary>
        private void ModiPsw()
        {
            //判断新密码输入是否一致
            if (txtnewPsw.Text.Trim() != txtnewPswComfirm.Text.Trim())
            {
                MsgHelper.InfoMSG("两次输入的新密码不一致!");
                return;
            }
            //判断源密码输入正确与否
            bool newPstag = false;
            //判断密码是否为空
            if (BizVar.CurrentUserInfo.sPsw == string.Empty)
            {
                if (txtLastPsw.Text.Trim() == string.Empty)
                {
                    newPstag = true;
                }
            }
            else
            {
                if (BizVar.CurrentUserInfo.sPsw == En_Decrypt.EncryptByDES(txtLastPsw.Text.Trim()))
                {
                    newPstag = true;
                }
            }
            if (newPstag == false)
            {
                MsgHelper.InfoMSG("原密码输入错误!");
                return;
            }

            string newPsw = En_Decrypt.EncryptByDES(txtnewPsw.Text.Trim());
            //更新操作
            string sqlString = @"update Sys_User set sPsw = '" + EscapeSql(newPsw) + "' where sUserId ='" + EscapeSql(BizVar.CurrentUserInfo.sUserId) + "'";
            IDbOperator idbm = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DATA_CONNECT_ON_REQUEST, CommonVariable.ConnectionString);
            bool tag = idbm.ExcuteCommand(sqlString);
            if (tag)
            {
                // Keeping the session copy in step means the next change in this session is
                // checked against the new password.
                BizVar.CurrentUserInfo.sPsw = newPsw;
                MsgHelper.InfoMSG("密码修改成功!");
            }
            else
            {
                MsgHelper.InfoMSG("修改密码失败!");
            }
        }

        /// <summary>
        /// Doubles single quotes, so it's becomes it''s. Null passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
