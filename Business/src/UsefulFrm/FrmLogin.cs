/*
 * A login dialog. The constructor makes sure the config file and its SYS section exist. Load then
 * pre-fills the last saved user id. Accept checks the entered password against the DES-decrypted
 * stored one; on success it sets the global BizVar login state and saves the user id. Cancel ends
 * the whole application.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Brinolor.Common.MsgBox;
using Brinolor.Common.FilePath;
using Brinolor.Common.Security;
using Brinolor.DbLink;
using Common;
using Common.DataStructure;

namespace Business.UsefulFrm
{
    public partial class FrmLogin : Form
    {
        public FrmLogin()
        {
            InitializeComponent();

            // The file is created with the SYS section and the UserID and IsNote keys. The section
            // check after it covers a file that exists but lacks SYS.
            if (!File.Exists(Application.StartupPath + "\\Config\\SysConfig.cfg"))
            {
                Brinolor.Common.FilePath.PathHelper.CreateDirectory(Application.StartupPath + "\\Config");
                XmlCfgHelper.CreatXMLFile(Application.StartupPath + "\\Config\\SysConfig.cfg", "SysConfig", "SYS", "UserID,IsNote".Split(','));
            }
            if (!XmlCfgHelper.IsSectionExist(Application.StartupPath + "\\Config\\SysConfig.cfg", "SYS"))
            {
                XmlCfgHelper.AddXMLFileSection(Application.StartupPath + "\\Config\\SysConfig.cfg", "SYS", "UserID,IsNote".Split(','));
            }
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            // This exits the application rather than just closing the dialog.
            Application.Exit();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            if (txtUser.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请输入用户名！");
                return;
            }

            if (Login())
            {
                // The dialog closes only on success. Callers can read BizVar.IsLogin to see the
                // result.
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("请确保用户名密码正确！");
            }
        }

        private bool Login()
        {
            string userid = string.Empty;
            string psw = string.Empty;
            string dbpsw = string.Empty;
            // The lower-casing matches the text box's CharacterCasing.Lower, so both the query and
            // FindBysUserId use the same key.
            userid = txtUser.Text.Trim().ToLower();  //用户名不区分大小写
            psw = TxtPsw.Text.Trim();

            Sys_User sysUser = new Sys_User();
            string sqlstr = string.Empty;
            sqlstr = "select * from  " + sysUser._Sys_User.TableName;
            // Doubling single quotes keeps the user id a single SQL string literal.
            sqlstr = sqlstr + " where " + sysUser._Sys_User.sUserIdColumn.ColumnName + @"='" + userid.Replace("'", "''") + @"'";
            IDbOperator dbOp = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ADODirect, CommonVariable.ConnectionString);
            sysUser = (Sys_User)dbOp.Read(sysUser.GetType(), sysUser._Sys_User.TableName, sqlstr);
            dbOp.Dispose();
            Sys_User.Sys_UserRow thersow = sysUser._Sys_User.FindBysUserId(userid);
            if (thersow != null)
            {
                // A DBNull password leaves dbpsw empty and skips decryption. Such a user matches
                // only an empty password field.
                if (!(thersow[sysUser._Sys_User.sPswColumn.ColumnName] is DBNull))
                {
                    dbpsw = thersow.sPsw;
                }
            }
            else
                return BizVar.IsLogin = false;
            if (dbpsw != string.Empty)
                dbpsw = En_Decrypt.DecryptByDES(dbpsw);
            // The comparison is exact and case-sensitive, against the trimmed input.
            BizVar.IsLogin = psw == dbpsw;
            if (BizVar.IsLogin)
            {
                BizVar.CurrentUserInfo = thersow;
                // The working date comes from the date picker, not the system clock.
                BizVar.CurrentDateTime = dtpLogin.Value;

                //记住登录账号
                XmlCfgHelper.WriteXMLConfig(Application.StartupPath + "\\Config\\SysConfig.cfg", "SYS", "UserID", userid);
            }
            return BizVar.IsLogin;
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Runs after the constructor has made sure the config file and SYS section exist.
            string userid = XmlCfgHelper.ReadXMLConfig(Application.StartupPath + "\\Config\\SysConfig.cfg", "SYS", "UserID");
            txtUser.Text = userid;
        }
    }
}
