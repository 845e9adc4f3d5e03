/*
 * Starts the application: shows handler exceptions as messages, retries the database login until
 * it succeeds or the settings dialog is cancelled, then opens FrmMain only after a successful
 * login.
 */
using System;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Business.UsefulFrm;
using Common;

namespace GarveVik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As WinForms does by default on .NET: an error in an event handler is shown and the program goes on.
            Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                MsgHelper.ErrMSG(e.Exception.Message);
            };

            //连接数据库，失败时进行数据库设置后重试
            while (!DbConfig.DbLogin())
            {
                MsgHelper.InfoMSG("数据库连接失败！");
                // Any result but OK ends the program before the login form.
                if (new DbConfig().ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            using (FrmLogin frmLogin = new FrmLogin())
            {
                frmLogin.ShowDialog();
            }
            if (!BizVar.IsLogin)
            {
                return;
            }
            // FrmMain reads the logged-in user for its title, so it is built only after this
            // check.
            Application.Run(new FrmMain());
        }
    }
}
