/*
 * Drives the system-management forms against a live database: each test builds a form as its
 * caller does, fills its controls, invokes its handlers by name through Ui's helpers, then checks
 * the tables and the messages the forms raised. The constructor connects, routes MsgHelper's
 * messages into the messages list, resets the working date, removes leftover j20t rows and seeds
 * two groups, two users and two modules before logging in as admin. Dispose removes the same rows
 * and unhooks the reply. Tests that touch state outside the j20t prefix (the database config file,
 * the whole module and grant tables, a copied business assembly, key files under Config) save or
 * create it first and put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.Common.Security;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business;
using Business.ListForms;
using Business.RemoveOrga;
using Business.SystemManagement;
using Business.UsefulFrm;
using Common;
using Common.DataStructure;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The system jobs: log-in, database setup, own password, users and groups, rights, demolition applicants, and the
/// two forms without a caller. Each form is made as its caller makes it, its controls filled and its own handlers run.
/// Users and groups are named j20t…, applicants j20t…, modules 920001–920009.
/// </summary>
public class SystemJobTests : IDisposable
{
    /// <summary>
    /// Each text MsgHelper raises during a test, in order; most tests compare the whole list, so an
    /// extra or missing message fails them as surely as a wrong one.
    /// </summary>
    private readonly List<string> messages = new List<string>();
    /// <summary>The button each question is answered with.</summary>
    private DialogResult answer = DialogResult.Yes;

    public SystemJobTests()
    {
        // Without a reachable database every test would fail later with a less helpful error, so
        // the constructor stops here with a hint.
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        // The hook records the text and returns answer in place of a dialog, so handlers that ask
        // or warn carry on without anyone at the screen.
        MsgHelper.TestReply = msg => { messages.Add(msg); return answer; };
        // The log-in test moves CurrentDateTime to the picker's date; resetting it here keeps that
        // from leaking into the next test.
        BizVar.CurrentDateTime = DateTime.Today;
        // Cleaning before seeding removes rows left by a run that stopped before Dispose, so the
        // inserts start from no j20t rows.
        CleanUp();
        // Passwords are stored DES-encrypted, the form the log-in and password forms read back;
        // module 920002 is the operation 新建 under J20tModule, linked by sFatherModuleEnName.
        Exec("INSERT INTO Sys_UserGroup (sGroupId, sGroupName, bActived) VALUES ('j20tg1', 'j20t组一', 1), ('j20tg2', 'j20t组二', 1)",
            "INSERT INTO Sys_User (sUserId, sUserName, sPsw, sUserGroup, sUserDept, bActived) VALUES "
                + "('j20tu1', 'j20t用户一', '" + En_Decrypt.EncryptByDES("p1") + "', 'j20tg1', '一科', 1), "
                + "('j20tu2', 'j20t用户二', '" + En_Decrypt.EncryptByDES("p2") + "', 'j20tg2', '二科', 1)",
            "INSERT INTO Sys_Module (nModuleID, sModuleCnName, sModuleEnName, sFatherModuleEnName) VALUES "
                + "(920001, 'j20t模块', 'J20tModule', ''), (920002, '新建', 'J20tModule.新建', 'J20tModule')");
        // Most tests act as admin; those that need an ordinary user call LogInAs again.
        LogInAs("admin");
    }

    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
    }

    /// <summary>
    /// Deletes by the j20t prefix and the module range, which also covers rows tests add
    /// themselves, such as j20tg3, j20tu3, j20tadm and both applicants.
    /// </summary>
    private static void CleanUp()
    {
        using (IDbOperator db = Db())
        {
            db.ExcuteCommands(
                "DELETE FROM Sys_GrantTo WHERE sName LIKE 'j20t%'",
                "DELETE FROM Sys_Module WHERE nModuleID BETWEEN 920001 AND 920009",
                "DELETE FROM Sys_User WHERE sUserId LIKE 'j20t%'",
                "DELETE FROM Sys_UserGroup WHERE sGroupId LIKE 'j20t%'",
                "DELETE FROM Biz_RemoveOrga WHERE sOrgaName LIKE 'j20t%'");
        }
    }

    /// <summary>
    /// Sets the current user straight from the database row without going through FrmLogin, so
    /// BizVar.IsLogin is left as it was.
    /// </summary>
    private static void LogInAs(string userId)
    {
        BizVar.CurrentUserInfo = User(userId);
    }

    /// <summary>Presses a button of FrmSysUser's tool bar.</summary>
    private static void Press(FrmSysUser form, string button)
    {
        // The tool bar handler works from the clicked item, so the event arguments are built
        // around the named button and the handler is called directly.
        Call(form, "toolBar_ItemClicked", form, new ToolStripItemClickedEventArgs(Get<ToolStripItem>(form, button)));
    }

    [Fact]
    public void LogIn_SetsTheUserAndRemembersTheIdForTheNextLogIn()
    {
        // Cleared first so the assertion below proves this log-in set it.
        BizVar.IsLogin = false;
        // A day other than today, so the assertion proves the picker's value became the working
        // date.
        DateTime workingDay = new DateTime(2031, 3, 4);
        using (FrmLogin form = new FrmLogin())
        {
            Click(form, "FrmLogin_Load");
            // The id is typed padded and in capitals; the log-in still finds j20t用户一, and the id
            // saved for the next log-in is the lower-case one.
            Type(form, "txtUser", " J20TU1 ");
            Type(form, "TxtPsw", "p1");
            Get<DateTimePicker>(form, "dtpLogin").Value = workingDay;
            Click(form, "btnA_Click");
            Assert.True(BizVar.IsLogin);
            Assert.Equal("j20t用户一", BizVar.CurrentUserInfo.sUserName);
            Assert.Equal(workingDay, BizVar.CurrentDateTime);
        }
        // What the next log-in's FrmLogin_Load puts in txtUser.
        Assert.Equal("j20tu1", XmlCfgHelper.ReadXMLConfig(Application.StartupPath + "\\Config\\SysConfig.cfg", "SYS", "UserID"));
        // No message means the log-in raised neither an error nor a warning.
        Assert.Empty(messages);
    }

    [Fact]
    public void DatabaseSetup_AWrongPortIsRefusedAndTheRightOneConnects()
    {
        // The dialog rewrites this file, so its text is kept for the finally block; null records
        // that there was no file.
        string file = Path.Combine(Application.StartupPath, "Config", "DbConfig.cfg");
        string kept = File.Exists(file) ? File.ReadAllText(file) : null;
        // Kept to show that a failed change leaves the current connection untouched.
        string connection = CommonVariable.ConnectionString;
        try
        {
            // A port the test database does not serve: the dialog reports the failure once.
            ChangeDB("3307");
            // The session goes on with the connection it had.
            Assert.Equal(new[] { "数据库连接失败！" }, messages);
            Assert.Equal(connection, CommonVariable.ConnectionString);

            messages.Clear();
            // The port the test database serves: no message, the port appears in the new
            // connection string and a query through it returns admin.
            ChangeDB("3306");
            Assert.Empty(messages);
            Assert.Contains("port=3306", CommonVariable.ConnectionString, StringComparison.OrdinalIgnoreCase);
            Assert.Equal("admin", Scalar("SELECT sUserId FROM Sys_User WHERE sUserId = 'admin'"));
        }
        finally
        {
            // Restores the file exactly as found, deleting it when the test created it.
            if (kept == null)
            {
                File.Delete(file);
            }
            else
            {
                File.WriteAllText(file, kept);
            }
            // Reconnecting with the restored file keeps later tests on the original connection.
            DbConfig.DbLogin();
        }
    }

    /// <summary>数据库设置 from the main window: the dialog BizComFunction.ChangeDB shows gets the port and 确定.</summary>
    private static void ChangeDB(string port)
    {
        // Dialog runs the first action, and the second acts on the DbConfig dialog that action
        // shows.
        Dialog<DbConfig>(() => BizComFunction.ChangeDB(), dialog =>
        {
            Get<TextBox>(dialog, "txtPort").Text = port;
            Click(dialog, "btnOK_Click");
        });
    }

    [Fact]
    public void ChangePassword_TheNewPasswordIsStoredAndLogsIn()
    {
        // The form changes the password of the current user, so j20tu1 logs in first.
        LogInAs("j20tu1");
        using (FrmChangeUserPsw form = new FrmChangeUserPsw())
        {
            Type(form, "txtLastPsw", "p1");
            // A non-ASCII password checks that encryption and decryption round-trip it unchanged.
            Type(form, "txtnewPsw", "新密码1");
            Type(form, "txtnewPswComfirm", "新密码1");
            Click(form, "btnModi_Click");
        }
        Assert.Equal(new[] { "密码修改成功!" }, messages);
        Assert.Equal("新密码1", En_Decrypt.DecryptByDES(Scalar("SELECT sPsw FROM Sys_User WHERE sUserId = 'j20tu1'")));

        // A second log-in with the new password proves the stored value is the one the log-in
        // accepts.
        using (FrmLogin login = new FrmLogin())
        {
            Type(login, "txtUser", "j20tu1");
            Type(login, "TxtPsw", "新密码1");
            Click(login, "btnA_Click");
        }
        Assert.True(BizVar.IsLogin);
    }

    [Fact]
    public void ChangePassword_AWrongOldPasswordOrAMismatchChangesNothing()
    {
        LogInAs("j20tu1");
        string stored = Scalar("SELECT sPsw FROM Sys_User WHERE sUserId = 'j20tu1'");
        using (FrmChangeUserPsw form = new FrmChangeUserPsw())
        {
            // The first attempt gives j20tu2's password as the old one; the second gives the right
            // old one, but the confirmation y no longer matches x, still in txtnewPsw. Each raises
            // one message and stores nothing.
            Type(form, "txtLastPsw", "p2");
            Type(form, "txtnewPsw", "x");
            Type(form, "txtnewPswComfirm", "x");
            Click(form, "btnModi_Click");

            Type(form, "txtLastPsw", "p1");
            Type(form, "txtnewPswComfirm", "y");
            Click(form, "btnModi_Click");
        }
        Assert.Equal(new[] { "原密码输入错误!", "两次输入的新密码不一致!" }, messages);
        Assert.Equal(stored, Scalar("SELECT sPsw FROM Sys_User WHERE sUserId = 'j20tu1'"));
    }

    [Fact]
    public void UsersAndGroups_AddedModifiedAndDeletedInTheTables()
    {
        // A null row puts the form in add mode; an existing row, as passed further down, puts it
        // in edit mode.
        using (FrmAddOrModifyUserGroup add = new FrmAddOrModifyUserGroup(null))
        {
            Click(add, "FrmAddOrModifyUserGroup_Load");
            Type(add, "txtsGroupId", "j20tg3");
            Type(add, "txtsGroupName", "j20t组三");
            Click(add, "btnOk_Click");
        }
        using (FrmAddOrModifyUser add = new FrmAddOrModifyUser(null))
        {
            Click(add, "FrmAddOrModifyUser_Load");
            // Typed in capitals: the added message echoes it as typed, while later lookups use
            // j20tu3.
            Type(add, "txtsUserId", "J20TU3");
            Type(add, "txtsUserName", "j20t用户三");
            Type(add, "txtsPsw", "p3");
            Type(add, "txtsPswAgain", "p3");
            Pick(add, "cmbByGroup", "j20tg3");
            Type(add, "txtsUserDept", "三科");
            Click(add, "btnOk_Click");
        }
        Assert.Equal(new[] { "新用户组\"j20tg3\"已添加!", "新用户\"J20TU3\"已添加!" }, messages);
        // The rights manager offers only active groups.
        Assert.Equal("1", Scalar("SELECT bActived FROM Sys_UserGroup WHERE sGroupId = 'j20tg3'"));

        using (FrmSysUser form = new FrmSysUser())
        {
            Click(form, "FrmSysUser_Load");
            Grid groups = Get<Grid>(form, "gridGroup");
            // The selected node's Tag is the data row, handed to the edit form as FrmSysUser hands
            // it.
            using (FrmAddOrModifyUserGroup modify = new FrmAddOrModifyUserGroup((Sys_UserGroup.Sys_UserGroupRow)Select(groups, 0, "j20tg3").Tag))
            {
                Click(modify, "FrmAddOrModifyUserGroup_Load");
                Type(modify, "txtsGroupName", "j20t组叁");
                Click(modify, "btnOk_Click");
            }

            // Setting the tab and running its handler is what fills the users grid.
            Get<TabControl>(form, "tabs").SelectedIndex = 1;
            Click(form, "tabs_SelectedIndexChanged");
            Grid users = Get<Grid>(form, "gridUser");
            // Column 2 of a user row shows the group name, so the rename of j20tg3 shows up for
            // its user.
            Assert.Equal("j20t组叁", Convert.ToString(Select(users, 0, "j20tu3").Spans[0][2].Value).Trim());
            using (FrmAddOrModifyUser modify = new FrmAddOrModifyUser((Sys_User.Sys_UserRow)Select(users, 0, "j20tu3").Tag))
            {
                Click(modify, "FrmAddOrModifyUser_Load");
                // The edit form shows the stored password decrypted.
                Assert.Equal("p3", modify.Controls.Find("txtsPsw", true)[0].Text);
                Pick(modify, "cmbByGroup", "j20tg1");
                Type(modify, "txtsUserDept", "一科");
                Click(modify, "btnOk_Click");
            }
            Assert.Equal("j20tg1|一科", Scalar("SELECT CONCAT(sUserGroup, '|', sUserDept) FROM Sys_User WHERE sUserId = 'j20tu3'"));

            // Refilled so that the selection below works on the rows as saved after the edit.
            Click(form, "FillGridUser");
            Select(users, 0, "j20tu3");
            Press(form, "tSBtnDelete");
            Get<TabControl>(form, "tabs").SelectedIndex = 0;
            Click(form, "tabs_SelectedIndexChanged");
            Select(groups, 0, "j20tg3");
            Press(form, "tSBtnDelete");
        }
        // An empty scalar shows the row is gone.
        Assert.Equal(string.Empty, Scalar("SELECT sUserId FROM Sys_User WHERE sUserId = 'j20tu3'"));
        Assert.Equal(string.Empty, Scalar("SELECT sGroupId FROM Sys_UserGroup WHERE sGroupId = 'j20tg3'"));
        Assert.Contains("用户\"j20tu3\"已被删除!", messages);
        Assert.Contains("用户组\"j20tg3\"已被删除!", messages);
    }

    [Fact]
    public void UsersAndGroups_TheAdminAccountAndTheReservedGroupsAreProtected()
    {
        using (FrmSysUser form = new FrmSysUser())
        {
            Click(form, "FrmSysUser_Load");
            // SysAdministrator is reserved: the first message.
            Select(Get<Grid>(form, "gridGroup"), 0, "SysAdministrator");
            Press(form, "tSBtnDelete");

            Get<TabControl>(form, "tabs").SelectedIndex = 1;
            Click(form, "tabs_SelectedIndexChanged");
            Grid users = Get<Grid>(form, "gridUser");
            // admin is still logged in, so this is an attempt to delete oneself: the second
            // message.
            Select(users, 0, "admin");
            Press(form, "tSBtnDelete");

            // As j20tu1, deleting admin gives the third message and editing admin with
            // toolStripButton2 the fourth, in the order asserted below.
            LogInAs("j20tu1");
            Select(users, 0, "admin");
            Press(form, "tSBtnDelete");
            Select(users, 0, "admin");
            Press(form, "toolStripButton2");
        }
        Assert.Equal(new[] { "当前项属系统保留项，要删除此项请联系系统管理员!", "您不能删除自身!", "该帐户不能删除!", "您没有权限修改“系统管理员”的信息!" }, messages);
        Assert.Equal("SysAdministrator", Scalar("SELECT sUserGroup FROM Sys_User WHERE sUserId = 'admin'"));
        Assert.Equal("SysAdministrator", Scalar("SELECT sGroupId FROM Sys_UserGroup WHERE sGroupId = 'SysAdministrator'"));
    }

    [Fact]
    public void UsersAndGroups_AnotherAdministratorIsProtectedFromOtherGroups()
    {
        // A second member of SysAdministrator, to show the edit refusal rests on the group and not
        // only on the admin id.
        Exec("INSERT INTO Sys_User (sUserId, sUserName, sPsw, sUserGroup, sUserDept, bActived) VALUES "
            + "('j20tadm', 'j20t管理员', '" + En_Decrypt.EncryptByDES("p9") + "', 'SysAdministrator', '一科', 1)");
        using (FrmSysUser form = new FrmSysUser())
        {
            Click(form, "FrmSysUser_Load");
            Get<TabControl>(form, "tabs").SelectedIndex = 1;
            Click(form, "tabs_SelectedIndexChanged");
            LogInAs("j20tu1");
            Select(Get<Grid>(form, "gridUser"), 0, "j20tadm");
            // An edit dialog that opens is closed at once.
            Dialog<FrmAddOrModifyUser>(() => Press(form, "toolStripButton2"), dialog => dialog.Close());
        }
        Assert.Equal(new[] { "您没有权限修改“系统管理员”的信息!" }, messages);
    }

    /// <summary>The rights manager as the main window opens it, with the grantee and the module ticked.</summary>
    private static void Tick(FrmRightManager form, Func<Node, bool> grantee, decimal moduleId, bool value)
    {
        // Selecting the grantee and clicking view loads that grantee's rights into gridRights; the
        // module is found by id, its check column set, and the checked-changed handler writes the
        // grant.
        Select(Get<Grid>(form, "gridGroupUsers"), grantee);
        Click(form, "gridGroupUsers_View_Click");
        Grid rights = Get<Grid>(form, "gridRights");
        Node module = Select(rights, node => ((Sys_Module.Sys_ModuleRow)node.Tag).nModuleID == moduleId);
        module.Spans[0][0].Value = value;
        Call(form, "gridRights_NodeFieldCheckedChanged", rights, new GridEventArgs(rights));
    }

    private static Func<Node, bool> UserNode(string userId)
    {
        // User and group nodes share the grid and are told apart by Key; the Tag cast holds only
        // after that check.
        return node => node.Key == "user" && ((Sys_User.Sys_UserRow)node.Tag).sUserId == userId;
    }

    private static Func<Node, bool> GroupNode(string groupId)
    {
        return node => node.Key == "group" && ((Sys_UserGroup.Sys_UserGroupRow)node.Tag).sGroupId == groupId;
    }

    [Fact]
    public void Rights_ATickedModuleLetsTheUserPastTheCheckAndNotAnother()
    {
        using (FrmRightManager form = new FrmRightManager())
        {
            Click(form, "FrmRightManager_Load");
            Tick(form, UserNode("j20tu2"), 920001, true);
        }
        // Ticking a module grants its operations too.
        Assert.Equal("1", Scalar("SELECT bVoid FROM Sys_GrantTo WHERE sName = 'j20tu2' AND nType = 1 AND sModuleID = 920001"));
        Assert.Equal("1", Scalar("SELECT bVoid FROM Sys_GrantTo WHERE sName = 'j20tu2' AND nType = 1 AND sModuleID = 920002"));

        Assert.True(FrmRightManager.IsHaveRight(User("j20tu2"), "J20tModule"));
        Assert.True(FrmRightManager.IsHaveRight(User("j20tu2"), "J20tModule", "新建"));
        // Granted checks raise nothing; the refused check for j20tu1 raises exactly one message.
        Assert.Empty(messages);
        Assert.False(FrmRightManager.IsHaveRight(User("j20tu1"), "J20tModule"));
        Assert.Equal(new[] { "您没有该权限,请联系管理员!" }, messages);
    }

    [Fact]
    public void Rights_AGroupGrantReachesItsUsersOnlyAndUntickingTakesItBack()
    {
        using (FrmRightManager form = new FrmRightManager())
        {
            Click(form, "FrmRightManager_Load");
            // Granted to j20tg1, so j20tu1 passes and j20tu2, in j20tg2, is refused.
            Tick(form, GroupNode("j20tg1"), 920001, true);
            Assert.True(FrmRightManager.IsHaveRight(User("j20tu1"), "J20tModule"));
            Assert.False(FrmRightManager.IsHaveRight(User("j20tu2"), "J20tModule"));

            Tick(form, GroupNode("j20tg1"), 920001, false);
            Assert.False(FrmRightManager.IsHaveRight(User("j20tu1"), "J20tModule"));
            // Unticking a module leaves its operations as they were.
            Assert.True(FrmRightManager.IsHaveRight(User("j20tu1"), "J20tModule", "新建"));
        }
        // One refusal for j20tu2 and one for j20tu1 after the untick; the unknown-module check
        // below comes after this assertion, so its message is not counted.
        Assert.Equal(new[] { "您没有该权限,请联系管理员!", "您没有该权限,请联系管理员!" }, messages);
        // A module nobody knows is refused as well.
        Assert.False(FrmRightManager.IsHaveRight(User("admin"), "J20tNoSuchModule"));
    }

    [Fact]
    public void Rights_UpdateRebuildsTheModulesFromTheBusinessAssemblyAndClearsTheGrants()
    {
        // 更新 reads GarveVik.Business.dll in the start folder, here the test host's.
        string dll = Path.Combine(Application.StartupPath, "GarveVik.Business.dll");
        // Only a copy this test made is deleted again.
        bool copied = !File.Exists(dll);
        if (copied)
        {
            File.Copy(typeof(FrmRightManager).Assembly.Location, dll);
        }
        // The shared database keeps its modules and grants: they are put back afterwards.
        Exec("DROP TABLE IF EXISTS j20t_module", "DROP TABLE IF EXISTS j20t_grant",
            "CREATE TABLE j20t_module AS SELECT * FROM Sys_Module", "CREATE TABLE j20t_grant AS SELECT * FROM Sys_GrantTo");
        try
        {
            using (FrmRightManager form = new FrmRightManager())
            {
                Click(form, "FrmRightManager_Load");
                // The update first asks the confirmation asserted below, which the hook answers
                // Yes.
                Click(form, "tSbtnUpdate_Click");

                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Sys_GrantTo"));
                // One root from the business assembly: 许可证收件 becomes FrmShoujian with no parent,
                // and 新建 is rebuilt under it.
                Assert.Equal("FrmShoujian", Scalar("SELECT sModuleEnName FROM Sys_Module WHERE sModuleCnName = '许可证收件' AND sFatherModuleEnName = ''"));
                Assert.NotEqual(string.Empty, Scalar("SELECT nModuleID FROM Sys_Module WHERE sModuleCnName = '新建' AND sFatherModuleEnName = 'FrmShoujian'"));
                // The rights grid lists the rebuilt modules, one root per module form.
                Assert.Equal(Scalar("SELECT COUNT(*) FROM Sys_Module WHERE sFatherModuleEnName = ''"), Get<Grid>(form, "gridRights").View.Nodes.Count.ToString());
            }
            Assert.Equal(new[] { "更新功能将清除系统所有权限设置,更新之后原有用户权限需要重新配置!确定要更新吗?" }, messages);
        }
        finally
        {
            // Empties both tables and refills them from the copies, then drops the copies.
            Exec("DELETE FROM Sys_GrantTo", "DELETE FROM Sys_Module",
                "INSERT INTO Sys_Module SELECT * FROM j20t_module", "INSERT INTO Sys_GrantTo SELECT * FROM j20t_grant",
                "DROP TABLE j20t_module", "DROP TABLE j20t_grant");
            if (copied)
            {
                File.Delete(dll);
            }
        }
    }

    [Fact]
    public void CanModify_AdminAlwaysOthersOnlyWithTheirOwnKeyFile()
    {
        // admin passes with no key file; j20tu1 is refused until its file exists.
        Assert.True(BizComFunction.CanModify());
        LogInAs("j20tu1");
        Assert.False(BizComFunction.CanModify());

        // The paths as CanModify spells them, relative to the working folder; a key file holds its user's id.
        bool made = !Directory.Exists("Config");
        Directory.CreateDirectory("Config");
        // j20tu1's file holds its own id in capitals with a line break and is accepted; j20tu2's
        // file holds j20tu1's id, so j20tu2 is refused.
        File.WriteAllText("Config\\j20tu1.paxx", "J20TU1\n");
        File.WriteAllText("Config\\j20tu2.paxx", "j20tu1\n");
        try
        {
            Assert.True(BizComFunction.CanModify());
            LogInAs("j20tu2");
            Assert.False(BizComFunction.CanModify());
        }
        finally
        {
            File.Delete("Config\\j20tu1.paxx");
            File.Delete("Config\\j20tu2.paxx");
            if (made)
            {
                Directory.Delete("Config");
            }
        }
    }

    [Fact]
    public void RemoveOrga_AddedModifiedAndDeletedApplicantAndThePickerReturnsIt()
    {
        using (FrmRemoveOrgaDetail add = new FrmRemoveOrgaDetail(null))
        {
            Click(add, "FrmRemoveOrgaDetail_Load");
            Type(add, "txtsRepresentative", "赵甲");
            // Pressed with no name: refused with 请输入单位名称 before the name and phone are filled in
            // and it is pressed again.
            Click(add, "btnOk_Click");
            Type(add, "txtsOrgaName", "j20t拆迁人甲");
            Type(add, "txtsTel", "5552001");
            Click(add, "btnOk_Click");
        }
        using (FrmRemoveOrgaDetail add = new FrmRemoveOrgaDetail(null))
        {
            Click(add, "FrmRemoveOrgaDetail_Load");
            Type(add, "txtsOrgaName", "j20t拆迁人乙");
            Click(add, "btnOk_Click");
        }
        Assert.Equal(new[] { "请输入单位名称!", "新单位\"j20t拆迁人甲\"已添加!", "新单位\"j20t拆迁人乙\"已添加!" }, messages);
        // Kept to look up the row after the edit and to compare with the picker's result.
        string id = Scalar("SELECT nOrgaId FROM Biz_RemoveOrga WHERE sOrgaName = 'j20t拆迁人甲'");

        using (FrmRemoveOrga form = new FrmRemoveOrga())
        {
            Click(form, "FrmRemoveOrga_Load");
            Grid grid = Get<Grid>(form, "gridOrga");
            // The grid row's Tag is handed to the detail form, which loads the representative
            // saved earlier.
            using (FrmRemoveOrgaDetail modify = new FrmRemoveOrgaDetail((Biz_RemoveOrga.Biz_RemoveOrgaRow)Select(grid, 0, "j20t拆迁人甲").Tag))
            {
                Click(modify, "FrmRemoveOrgaDetail_Load");
                Assert.Equal("赵甲", modify.Controls.Find("txtsRepresentative", true)[0].Text);
                Type(modify, "txtsTel", "5552999");
                Click(modify, "btnOk_Click");
            }
            // Refilled so that the selection finds the saved rows before the delete.
            Click(form, "FillGridOrga");
            Select(grid, 0, "j20t拆迁人乙");
            Click(form, "tooldel_Click");
        }
        Assert.Equal("5552999", Scalar("SELECT sTel FROM Biz_RemoveOrga WHERE nOrgaId = " + id));
        // Deletion leaves the row in place with bVoid set to 0.
        Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_RemoveOrga WHERE sOrgaName = 'j20t拆迁人乙'"));

        // FrmAddItem's picker lists the applicants still in use and hands back the ticked one.
        using (FrmRemoveOrgaList picker = new FrmRemoveOrgaList())
        {
            Click(picker, "FrmRemoveOrgaList_Load");
            Grid grid = Get<Grid>(picker, "gridmain");
            // The voided applicant must not be offered; column 2 holds the name.
            foreach (Node node in grid.View.Nodes)
            {
                Assert.NotEqual("j20t拆迁人乙", Convert.ToString(node.Spans[0][2].Value));
            }
            // Column 0 is the tick; btnA_Click hands back the ticked rows' ids and names.
            Select(grid, 2, "j20t拆迁人甲").Spans[0][0].Value = true;
            Click(picker, "btnA_Click");
            Assert.Equal(id, picker.OrgaIds);
            Assert.Equal("j20t拆迁人甲", picker.OrgaNames);
        }
    }

    [Fact]
    public void DisposeType_ANewCategoryAndAnEditReachTheCallersRow()
    {
        // A row that belongs to no table yet; the id -100 is what the caller passes for a new
        // category, and the title shows 新增.
        Biz_DisposeType types = new Biz_DisposeType();
        Biz_DisposeType.Biz_DisposeTypeRow added = (Biz_DisposeType.Biz_DisposeTypeRow)types._Biz_DisposeType.NewRow();
        added.nDisposeTypeId = -100M;
        using (FrmAddOrModifyDisposeType form = new FrmAddOrModifyDisposeType(added))
        {
            Click(form, "FrmAddOrModifyDisposeType_Load");
            Assert.Equal("评分类别[新增]", form.Text);
            // Pressed with no name: refused with one message before the name is typed.
            Click(form, "btnOk_Click");
            Type(form, "txtDisposeTypeName", "j20t违规施工");
            Click(form, "btnOk_Click");
            // The form writes into the row it was given and hands that same row back, setting
            // bUsed to 1 and keeping the id.
            Assert.Same(added, form.CurrentnDisposeTypeId);
        }
        Assert.Equal("j20t违规施工", added.sDisposeType);
        Assert.Equal(1M, added.bUsed);
        Assert.Equal(-100M, added.nDisposeTypeId);

        Biz_DisposeType.Biz_DisposeTypeRow stored = (Biz_DisposeType.Biz_DisposeTypeRow)types._Biz_DisposeType.NewRow();
        // An existing category with a trailing space, which the form trims when it loads the name.
        stored.nDisposeTypeId = 3;
        stored.sDisposeType = "资料不全 ";
        using (FrmAddOrModifyDisposeType form = new FrmAddOrModifyDisposeType(stored))
        {
            Click(form, "FrmAddOrModifyDisposeType_Load");
            Assert.Equal("资料不全", form.Controls.Find("txtDisposeTypeName", true)[0].Text);
            Type(form, "txtDisposeTypeName", "资料不齐");
            Click(form, "btnOk_Click");
        }
        Assert.Equal("资料不齐", stored.sDisposeType);
        Assert.Equal(new[] { "请输入评分类别名称!", "新评分类别\"j20t违规施工\"已添加!", "评分类别\"资料不齐\"已修改!" }, messages);
    }

    [Fact]
    public void GroupAndUserLists_TheTickedOnesAreHandedBack()
    {
        using (FrmGroupList form = new FrmGroupList())
        {
            Click(form, "FrmGroupList_Load");
            Grid grid = Get<Grid>(form, "gridmain");
            // Column 1 holds the id and column 0 the tick; ids come back joined by commas and
            // names by a vertical bar, in grid order.
            Select(grid, 1, "j20tg1").Spans[0][0].Value = true;
            Select(grid, 1, "j20tg2").Spans[0][0].Value = true;
            Click(form, "btnA_Click");
            Assert.Equal("j20tg1,j20tg2", form.UserGpIds);
            Assert.Equal("j20t组一|j20t组二", form.UserGpNames);
        }
        // The user picker of FrmPassItemList and FrmSubCertificate.
        using (FrmUserList form = new FrmUserList())
        {
            Click(form, "FrmUserList_Load");
            Select(Get<Grid>(form, "gridmain"), 1, "j20tu2").Spans[0][0].Value = true;
            Click(form, "btnA_Click");
            Assert.Equal("j20tu2", form.UserIds);
            Assert.Equal("j20t用户二", form.UserNames);
        }
    }
}
