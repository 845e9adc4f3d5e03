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

            //连接数据库，失败时进行数据库设置后重试
            while (!DbConfig.DbLogin())
            {
                MsgHelper.InfoMSG("数据库连接失败！");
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
            Application.Run(new FrmMain());
        }
    }
}
