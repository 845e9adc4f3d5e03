using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agile.WinForm.DotNetMagic.Controls;
using Business;
using Common;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace GarveVik
{
    /// <summary>
    /// 主窗体：菜单打开的窗体以标签页显示在 midtabs 中。
    /// The forms are looked up by name in GarveVik.Business, so a form joins the menu as soon as it is built.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>Menu, item text, form class; a form class ending in "!" opens as a dialog.</summary>
        private static readonly string[,] MenuForms =
        {
            { "业务(&B)", "许可证业务流程", "Business.Licenece.FrmLicence" },
            { "业务(&B)", "验收业务流程", "Business.CheckAccept.FrmCheckAcceptMain" },
            { "业务(&B)", "拆迁服务机构", "Business.MoveService.FrmServiceOrgaStart" },
            { "业务(&B)", "拆房施工单位", "Business.HouseBreaking.FrmConstructStart" },
            { "业务(&B)", "综合查询", "Business.Query.FrmQueryMain" },
            { "业务(&B)", "统计分析与报表", "Business.Report.FrmReportMain" },
            { "系统(&S)", "用户管理", "Business.SystemManagement.FrmSysUser" },
            { "系统(&S)", "权限管理", "Business.SystemManagement.FrmRightManager" },
            { "系统(&S)", "拆迁人管理", "Business.RemoveOrga.FrmRemoveOrga" },
            { "系统(&S)", "修改密码", "Business.SystemManagement.FrmChangeUserPsw!" },
        };

        private readonly MenuStrip mainMenu = new MenuStrip();
        private readonly TabbedGroups midtabs = new TabbedGroups();
        private readonly Dictionary<Type, Form> forms = new Dictionary<Type, Form>();
        private readonly Dictionary<Type, TabPage> tabPages = new Dictionary<Type, TabPage>();

        public FrmMain()
        {
            InitializeComponent();
            midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(this.Midtabs_PageCloseRequest);
        }

        private void InitializeComponent()
        {
            for (int i = 0; i < MenuForms.GetLength(0); i++)
            {
                string className = MenuForms[i, 2].TrimEnd('!');
                Type type = typeof(BizComFunction).Assembly.GetType(className);
                if (type == null)
                {
                    continue;
                }
                bool dialog = MenuForms[i, 2].EndsWith("!");
                ToolStripMenuItem item = new ToolStripMenuItem(MenuForms[i, 1]);
                item.Click += delegate { if (dialog) OpenDialog(type); else OpenTab(type); };
                TopMenu(MenuForms[i, 0]).DropDownItems.Add(item);
            }
            ToolStripMenuItem system = TopMenu("系统(&S)");
            if (system.DropDownItems.Count > 0)
            {
                system.DropDownItems.Add(new ToolStripSeparator());
            }
            system.DropDownItems.Add(new ToolStripMenuItem("数据库设置", null, new EventHandler(this.menuChangeDB_Click)));
            system.DropDownItems.Add(new ToolStripMenuItem("退出(&X)", null, new EventHandler(this.menuExit_Click)));

            midtabs.AtLeastOneLeaf = true;
            midtabs.CloseMenuText = "关闭";
            midtabs.Dock = DockStyle.Fill;
            midtabs.Name = "midtabs";

            this.Controls.Add(midtabs);
            this.Controls.Add(mainMenu);
            this.MainMenuStrip = mainMenu;
            this.ClientSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Text = "房屋拆迁管理系统 - " + BizVar.CurrentUserInfo.sUserName + " - " + BizVar.CurrentDateTime.ToShortDateString();
        }

        /// <summary>The top-level menu with this text, added when first asked for.</summary>
        private ToolStripMenuItem TopMenu(string text)
        {
            foreach (ToolStripMenuItem menu in mainMenu.Items)
            {
                if (menu.Text == text)
                {
                    return menu;
                }
            }
            ToolStripMenuItem added = new ToolStripMenuItem(text);
            mainMenu.Items.Add(added);
            return added;
        }

        /// <summary>
        /// One form and one tab page per class are kept and reused, so repeated clicks show the same
        /// instance while it is alive.
        /// </summary>
        private void OpenTab(Type type)
        {
            Form frm;
            TabPage tp;
            forms.TryGetValue(type, out frm);
            tabPages.TryGetValue(type, out tp);
            if (frm == null || frm.IsDisposed)//初始化窗体变量
            {
                frm = (Form)Activator.CreateInstance(type);
                forms[type] = frm;
                Form closing = frm;
                //窗体自己关闭时释放其标签页
                frm.FormClosed += delegate { BizComFunction.DisposeTabPages(midtabs, closing, tabPages[type]); };
            }
            if (tp == null || tp.IsDisposed)
            {
                tp = new TabPage(frm.Text, frm);
                tabPages[type] = tp;
            }
            if (this.midtabs.RootSequence[0].TabbedGroups.Contains(frm))//如果midtab窗口包含该窗口
            {
                tp.BringToFront();
            }
            else
            {
                midtabs.ActiveLeaf.TabPages.Add(tp);
            }
            tp.Selected = true;
        }

        private void OpenDialog(Type type)
        {
            using (Form frm = (Form)Activator.CreateInstance(type))
            {
                frm.ShowDialog(this);
            }
        }

        //关闭标签页
        private void Midtabs_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            e.TabPage.Control.Dispose();
            e.TabPage.Dispose();
        }

        private void menuChangeDB_Click(object sender, EventArgs e)
        {
            BizComFunction.ChangeDB();
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
