/*
 * Builds the main window from the MenuForms table. Each row adds an item under its top-level menu,
 * and clicking it either opens the form class in a tab of midtabs or shows it as a modal dialog.
 * Tabbed forms and their pages are cached per class and reused until disposed. Closing a page from
 * the tab strip disposes both the page and its form, and a form that closes itself disposes its
 * page through BizComFunction.DisposeTabPages.
 */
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
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>Menu, item text, form class, whether the form opens as a dialog.</summary>
        private static readonly object[,] MenuForms =
        {
            { "业务(&B)", "许可证业务流程", typeof(Business.Licenece.FrmLicence), false },
            { "业务(&B)", "验收业务流程", typeof(Business.CheckAccept.FrmCheckAcceptMain), false },
            { "业务(&B)", "拆迁服务机构", typeof(Business.MoveService.FrmServiceOrgaStart), false },
            { "业务(&B)", "拆房施工单位", typeof(Business.HouseBreaking.FrmConstructStart), false },
            { "业务(&B)", "综合查询", typeof(Business.Query.FrmQueryMain), false },
            { "业务(&B)", "统计分析与报表", typeof(Business.Report.FrmReportMain), false },
            { "系统(&S)", "用户管理", typeof(Business.SystemManagement.FrmSysUser), false },
            { "系统(&S)", "权限管理", typeof(Business.SystemManagement.FrmRightManager), false },
            { "系统(&S)", "拆迁人管理", typeof(Business.RemoveOrga.FrmRemoveOrga), false },
            { "系统(&S)", "修改密码", typeof(Business.SystemManagement.FrmChangeUserPsw), true },
        };

        private readonly MenuStrip mainMenu = new MenuStrip();
        private readonly TabbedGroups midtabs = new TabbedGroups();
        /// <summary>
        /// Keyed by form class; entries are never removed, so a disposed form or page stays until
        /// the next OpenTab for that class replaces it.
        /// </summary>
        private readonly Dictionary<Type, Form> forms = new Dictionary<Type, Form>();
        private readonly Dictionary<Type, TabPage> tabPages = new Dictionary<Type, TabPage>();

        public FrmMain()
        {
            InitializeComponent();
            midtabs.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(this.Midtabs_PageCloseRequest);
        }

        /// <summary>
        /// type and dialog are declared inside the loop, so each click handler captures the values
        /// of its own row rather than those of the last row.
        /// </summary>
        private void InitializeComponent()
        {
            for (int i = 0; i < MenuForms.GetLength(0); i++)
            {
                Type type = (Type)MenuForms[i, 2];
                bool dialog = (bool)MenuForms[i, 3];
                ToolStripMenuItem item = new ToolStripMenuItem((string)MenuForms[i, 1]);
                item.Click += delegate { if (dialog) OpenDialog(type); else OpenTab(type); };
                TopMenu((string)MenuForms[i, 0]).DropDownItems.Add(item);
            }
            ToolStripMenuItem system = TopMenu("系统(&S)");
            system.DropDownItems.Add(new ToolStripSeparator());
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
            // Only ToolStripMenuItems are added to mainMenu, all by this method, so the cast in
            // foreach holds.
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
                // The handler reads tabPages[type] when the form closes, so it receives the page
                // current at that time.
                Form closing = frm;
                //窗体自己关闭时释放其标签页
                frm.FormClosed += delegate { BizComFunction.DisposeTabPages(midtabs, closing, tabPages[type]); };
            }
            // Checked separately from the form, so a live form whose page was disposed gets a new
            // page wrapping it.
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
            // Dialog forms are not cached: each click makes a new instance, disposed once
            // ShowDialog returns.
            using (Form frm = (Form)Activator.CreateInstance(type))
            {
                frm.ShowDialog(this);
            }
        }

        //关闭标签页
        private void Midtabs_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // Disposing the hosted form first marks it IsDisposed, so the next OpenTab for its
            // class creates a new instance.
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
