/*
 * Drives the licence workflow forms against a live database and checks the rows, messages and
 * printed documents that each step leaves behind. xUnit builds a new instance for every test, so
 * the constructor and Dispose run around each one. The constructor seeds fixed-id firms and
 * persons plus admin's step rights, and routes every message box into the messages list. Each test
 * first seeds its project, intake and licence rows through the Add helpers. It then runs form
 * handlers by name and asserts on table rows, on the exact order of messages, and on the rich-text
 * documents printed. CleanUp runs both before seeding and after the test, so rows left by an
 * aborted run cannot collide with the fixed ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business;
using Business.Licenece;
using Business.Licenece.HeFa;
using Business.Licenece.JieShou;
using Business.Licenece.PingGu;
using Business.Licenece.ShouLi;
using Business.ListForms;
using Business.SystemManagement;
using Common;
using Common.DataStructure;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The licence workflow: each step through its form as the program opens it, the rows it
/// leaves for the next step, and the rules the steps rest on. Rows of the tests use ids 9169xx; projects
/// the forms create are named 'j16测试…'.
/// </summary>
public class LicenceJobTests : IDisposable
{
    /// <summary>
    /// Orga is used as the id of several kinds of row at once: the relocation party, the demolition
    /// company, its main person, the first evaluation firm and its first appraiser. Orga2 stands
    /// for the second person or firm in each of those tables. Because the values repeat across
    /// tables, one tag string such as "916901|916902" can name persons while "916901" names a firm.
    /// </summary>
    private const int Orga = 916901;
    private const int Orga2 = 916902;
    /// <summary>
    /// Project ids fall inside 916911–916919, the range CleanUp deletes, so both Prog and Prog2 are
    /// always removed even when a test renames the project.
    /// </summary>
    private const int Prog = 916911;
    private const int Prog2 = 916912;
    /// <summary>
    /// Intake (Biz_LicFileListMain) ids; AddLicence and the audit and accept rows reuse the same
    /// number as their own key, so one id links all rows of a case. 916923 is used as a third
    /// intake or licence id in some tests.
    /// </summary>
    private const int Main = 916921;
    private const int Main2 = 916922;
    /// <summary>
    /// Prefix of every project name the tests create; CleanUp also deletes programs whose name
    /// starts with it, which catches the ones the forms save under new ids.
    /// </summary>
    private const string Named = "j16测试";

    /// <summary>
    /// Every text passed to a message box, in the order shown; many tests compare the whole array,
    /// so an extra or missing message fails them.
    /// </summary>
    private readonly List<string> messages = new List<string>();
    /// <summary>
    /// Kept so Dispose and the locking test can switch BizVar.CurrentUserInfo back from a clerk to
    /// the administrator.
    /// </summary>
    private readonly Sys_User.Sys_UserRow admin;

    public LicenceJobTests()
    {
        // Every test needs the database, so a failed login stops the test here with a hint instead
        // of failing later on a query.
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        // Message boxes are answered OK without showing, so a handler that asks a yes/no question
        // takes the OK branch unless a test swaps the reply.
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        // Handlers stamp dates and licence years from BizVar.CurrentDateTime; the numbering test
        // moves it and Dispose resets it.
        BizVar.CurrentDateTime = DateTime.Today;
        admin = User("admin");
        BizVar.CurrentUserInfo = admin;
        // Runs before the inserts so leftovers of an earlier failed run do not break the fixed-id
        // inserts with duplicate keys.
        CleanUp();
        Exec("INSERT INTO Biz_RemoveOrga (nOrgaId, bVoid, sOrgaName, sRepresentative, sTel) VALUES (" + Orga + ", 1, 'j16测试拆迁人', '王测', '5559001')",
            "INSERT INTO Biz_BaniOrga (nOrgaId, bVoid, nLevel, sOrgaName, sTel) VALUES (" + Orga + ", 1, 1, 'j16测试动迁公司', '5559002')",
            "INSERT INTO Biz_BaniOrgaPerson (nPersonId, bVoid, nOrgaId, sPersonName) VALUES (" + Orga + ", 1, " + Orga + ", '测负责人'), (" + Orga2 + ", 1, " + Orga + ", '测动迁员')",
            "INSERT INTO Biz_EvaluateOrga (nOrgaId, bVoid, nLevel, nPersonNum, sOrgaName) VALUES (" + Orga + ", 1, 1, 9, 'j16测试评估甲'), (" + Orga2 + ", 1, 1, 9, 'j16测试评估乙')",
            "INSERT INTO Biz_EvaluateOrgaPerson (nPersonId, bVoid, nOrgaId, sPersonName) VALUES (" + Orga + ", 1, " + Orga + ", '测评估师一'), (" + Orga2 + ", 1, " + Orga + ", '测评估师二')");
        // admin's rights to confirm and print the steps, as 权限管理 grants them.
        string[] steps = { "FrmShoujian", "FrmTaKan", "FrmShouLi", "FrmShenPi", "FrmHeFa" };
        // Ten grants with ids 916140 to 916149, the range CleanUp removes. i % 5 walks the steps
        // twice: the first five grants are 确认 and the last five are 打印. For example, i = 7 gives
        // id 916147 for FrmShouLi with 打印.
        for (int i = 0; i < 2 * steps.Length; i++)
        {
            Grant(916140 + i, steps[i % 5], i < 5 ? "确认" : "打印");
        }
    }

    /// <summary>
    /// Undoes what the constructor and tests changed: rows, the message hook (some tests swap it to
    /// answer No), the current user and the date.
    /// </summary>
    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
        BizVar.CurrentUserInfo = admin;
        BizVar.CurrentDateTime = DateTime.Today;
    }

    /// <summary>
    /// Deletes dependent rows before the rows they point to. The mains subquery reads
    /// Biz_LicFileListMain and the progs subquery reads Biz_Program, so audit and accept rows must
    /// go before the intakes, and intakes and items before the programs. Otherwise those subqueries
    /// would find nothing and leave orphans that clash with the next run's fixed ids.
    /// </summary>
    private static void CleanUp()
    {
        // Matches both the fixed test ids and projects the forms saved under ids of their own,
        // through the name prefix.
        const string progs = "(SELECT nProgramId FROM Biz_Program WHERE nProgramId BETWEEN 916911 AND 916919 OR sPragramName LIKE 'j16测试%')";
        const string mains = "(SELECT nId FROM Biz_LicFileListMain WHERE nProgId IN " + progs + ")";
        using (IDbOperator db = Db())
        {
            // The Biz_LicenseMain delete also removes rows of licence year 2091. The numbering
            // test writes licences for that year, and the year-based numbering would otherwise
            // count the leftovers.
            db.ExcuteCommands(
                "DELETE FROM Biz_LicAudit WHERE nMainId IN " + mains,
                "DELETE FROM Biz_LicAccept WHERE nMainId IN " + mains,
                "DELETE FROM Biz_LicFileList WHERE nProgId IN " + progs,
                "DELETE FROM Biz_LicFileListMain WHERE nProgId IN " + progs,
                "DELETE FROM Biz_LicenseMain WHERE nProgramID IN " + progs + " OR nLicenseYear = 2091",
                "DELETE FROM Biz_ProgramDemand WHERE nProgId IN " + progs,
                "DELETE FROM Biz_ProgBidOrga WHERE nProgId IN " + progs,
                "DELETE FROM Biz_ProgramPersonItem WHERE nProgramID IN " + progs,
                "DELETE FROM Biz_ProgramOrgaItem WHERE nProgramID IN " + progs,
                "DELETE FROM Biz_ProgramConstructOrgas WHERE nProgramId IN " + progs,
                "DELETE FROM Biz_Program WHERE nProgramId BETWEEN 916911 AND 916919 OR sPragramName LIKE 'j16测试%'",
                "DELETE FROM Biz_RemoveOrga WHERE nOrgaId = " + Orga,
                "DELETE FROM Biz_BaniOrga WHERE nOrgaId = " + Orga,
                "DELETE FROM Biz_BaniOrgaPerson WHERE nPersonId IN (" + Orga + "," + Orga2 + ")",
                "DELETE FROM Biz_EvaluateOrga WHERE nOrgaId IN (" + Orga + "," + Orga2 + ")",
                "DELETE FROM Biz_EvaluateOrgaPerson WHERE nPersonId IN (" + Orga + "," + Orga2 + ")",
                "DELETE FROM Sys_GrantTo WHERE nID BETWEEN 916140 AND 916149",
                "DELETE FROM Sys_Module WHERE nModuleID BETWEEN 916140 AND 916149");
        }
    }

    /// <summary>A project as 项目信息 saves it, in the given licence state.</summary>
    private static void AddProject(int id, string name, string state)
    {
        // state is spliced in as SQL text, so "NULL" leaves the project without a licence state
        // while "7" sets state 7. sProgram holds contact fields joined by "$$$$", and the
        // acceptance form reads the first part as the contact name. sBaniPersonId takes the form
        // "main|others", and sEvaluatePersonId takes the form "main|comma list". These are the
        // same layouts the create and result tests expect the forms to write.
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, bSavedOfLic, bSavedOfAccept, sPragramName, sProgram, nRemoveOrgaId, nBaniOrgaId, sBaniPersonId, "
            + "nEvaluateOrgaId, sEvaluatePersonId, dblConstructFee, sTownVillage, sPragWhere, sPanDocu, sDesinDocu, sUseDocu, dblAllArea, dblUseArea, "
            + "sAreaEast, sAreaWest, sAreaSouth, sAreaNouth, dblCrossYear, nLicStateId) VALUES (" + id + ", 1, 0, 0, '" + name + "', '测经办$$$$5559003$$$$13900009003', "
            + Orga + ", " + Orga + ", '" + Orga + "|" + Orga2 + "', " + Orga + ", '" + Orga + "|" + Orga + "," + Orga2 + "', 0, '测试地块', '测试地块', '计16', '规16', '地16', "
            + "1000, 800, '东', '西', '南', '北', 2, " + state + ")");
    }

    /// <summary>
    /// Seeds one intake in the given type and state together with a single paper item (nFileType 0)
    /// that shares the intake's id. bChecked starts at 0, which the issue test expects to become 1
    /// once the intake is closed. In the tests, licType 1 is a licence case and licType 2 is an
    /// extension case.
    /// </summary>
    private static void AddIntake(int mainId, int progId, int licType, string state)
    {
        Exec("INSERT INTO Biz_LicFileListMain (nId, nProgId, nLicType, nLicStateId, bChecked, dDate, nLicenseYear, sFileName, sFilelistMan) VALUES ("
            + mainId + ", " + progId + ", " + licType + ", " + state + ", 0, 20261213, 2026, '收件" + mainId + "', '收件员')");
        Exec("INSERT INTO Biz_LicFileList (nId, nMainId, nProgId, sFileName, nFileNum, nFileType, nLicType, bChecked) VALUES ("
            + mainId + ", " + mainId + ", " + progId + ", '房屋拆迁许可证申请书', 1, 0, " + licType + ", 0)");
    }

    /// <summary>
    /// The licence row shares the intake's id and carries its yearly number no. A null subMan
    /// leaves it unsigned, with bVoid 0 and no signer; any name marks it signed with bVoid 1. The
    /// issue test depends on that split to see confirmation refused and then allowed.
    /// </summary>
    private static void AddLicence(int mainId, int progId, int licType, int no, string subMan)
    {
        // The move period begins on the same day as the intake date that AddIntake writes; the
        // notice test reads that period back from the printed document.
        Exec("INSERT INTO Biz_LicenseMain (nLicenseId, nLicType, nLicenseYear, nThisYearLicId, nMainId, nProgramID, dMoveBegin, dMoveEnd, dBackoutBegin, dBackoutEnd, bVoid, sSubMan) VALUES ("
            + mainId + ", " + licType + ", 2026, " + no + ", " + mainId + ", " + progId + ", 20261213, 20270213, 20261213, 20270313, " + (subMan == null ? "0, NULL" : "1, '" + subMan + "'") + ")");
    }

    /// <summary>Ticks the rows of a list grid whose column 1 holds one of the ids.</summary>
    private static void Tick(Grid grid, params int[] ids)
    {
        foreach (Node node in grid.View.Nodes)
        {
            // Sets every row, not just the matches: a row whose id is not listed is unticked. For
            // example, Tick(grid, Orga) on rows Orga and Orga2 leaves only the first one ticked.
            node.Spans[0][0].Value = Array.IndexOf(ids, Convert.ToInt32(node.Spans[0][1].Value)) >= 0;
        }
    }

    private static string State(int mainId)
    {
        // A NULL state comes back as an empty string, which is what the test of a refused user
        // asserts.
        return Scalar("SELECT nLicStateId FROM Biz_LicFileListMain WHERE nId = " + mainId);
    }

    /// <summary>打印 of a step's list, on the intake selected: the documents printed.</summary>
    private static string[] Print(Form form, int mainId)
    {
        // The list handlers act on the selected row of gridShow, so selecting the intake comes
        // first; Printed then gathers every document that the print handler produced.
        Select(Get<Grid>(form, "gridShow"), "nId", mainId);
        return Printed(() => Click(form, "toolPrint_Click"));
    }

    /// <summary>The basic information of 项目信息, as the pickers and text boxes leave it.</summary>
    private static void FillProject(Form form, string name)
    {
        // Values mirror what the dialogs leave: the text box shows a name while Tag carries the id
        // that the save reads.
        Get<TextBox>(form, "txtProgramName").Text = name;
        GridTextBox remove = Get<GridTextBox>(form, "txtRemoveOrga");
        remove.Text = "j16测试拆迁人";
        remove.Tag = Orga.ToString();
        GridTextBox bani = Get<GridTextBox>(form, "txtBaniOrga");
        bani.Text = "j16测试动迁公司";
        bani.Tag = Orga.ToString();
        // The main person and the other person are entered only through their tags; the create
        // test expects them joined as "Orga|Orga2" in sBaniPersonId.
        Get<GridTextBox>(form, "txtbaniPersonMain").Tag = Orga.ToString();
        Get<GridTextBox>(form, "txtbaniPerson").Tag = Orga2.ToString();
        Get<TextBox>(form, "txtPanDocu").Text = "杭计【2026】16号";
        Get<TextBox>(form, "txtDesinDocu").Text = "浙规16号";
        Get<ComboBox>(form, "cmbBaniType").SelectedIndex = 0;
        Get<TextBox>(form, "txtTownVillage").Text = "测试地块";
        // The areas and the crossing years only need to be numbers the save accepts; the edit test
        // later checks that a changed use area reads back with two decimals.
        Get<TextBox>(form, "txtAllArea").Text = "1600.5";
        Get<TextBox>(form, "txtUseArea").Text = "1200";
        Get<TextBox>(form, "txtsAreaEast").Text = "东河";
        Get<TextBox>(form, "txtsAreaWest").Text = "西路";
        Get<TextBox>(form, "txtsAreaSouth").Text = "南街";
        Get<TextBox>(form, "txtsAreaNouth").Text = "北巷";
        Get<TextBox>(form, "txtCrossYear").Text = "2";
    }

    /// <summary>Adds a private-home row through 新建 and fills it as a user types.</summary>
    private static void AddHome(Form form, string town, int doors, string area, object expiation)
    {
        // 新建 appends a row to dgvPersonItem. The filled row is the second to last, because the
        // last row is the grid's blank row for new entries.
        Click(form, "tsbNew_Click");
        DataGridView grid = Get<DataGridView>(form, "dgvPersonItem");
        DataGridViewRow row = grid.Rows[grid.Rows.Count - 2];
        row.Cells[0].Value = "西湖区";
        row.Cells[1].Value = town;
        row.Cells[2].Value = "测试村";
        row.Cells[3].Value = doors.ToString();
        row.Cells[4].Value = area;
        // expiation is either a number, as a typed cell holds it, or the text of a combo entry.
        // The create test shows that the text 产权调换 is saved as type 2.
        row.Cells[5].Value = expiation;
    }

    // ---- 项目: create, edit, back-fill, view, void, locate, copy ----

    [Fact]
    public void CreateProjectSavesItAndItsHomes()
    {
        // An empty id together with the 添加 mode makes the form insert a new project rather than
        // load one.
        FrmAddItem form = new FrmAddItem(string.Empty);
        form.currentItemHandle = FrmAddItem.ItemHandle.添加;
        Click(form, "FrmAddItem_Load");
        FillProject(form, Named + "新建");
        AddHome(form, "北山街道", 12, "850.5", 1m);
        // Under Mono a picked combo entry leaves its text in the cell.
        AddHome(form, "灵隐街道", 8, "420", "产权调换");
        Click(form, "btnOK_Click");
        form.Dispose();

        // Two decimal places appear only on the Scalar read, which returns text; Row returns
        // decimals, so 420 compares as 420m.
        Assert.Contains("保存成功!", messages);
        DataRow prog = Row("SELECT * FROM Biz_Program WHERE sPragramName = '" + Named + "新建'");
        Assert.Equal(Orga.ToString() + "|" + Orga2, prog["sBaniPersonId"]);
        Assert.Equal(0m, prog["bSavedOfLic"]);
        DataRow home = Row("SELECT * FROM Biz_ProgramPersonItem WHERE sTown = '灵隐街道' AND nProgramID = " + prog["nProgramId"]);
        Assert.Equal(420m, home["dblArea"]);
        Assert.Equal(2m, home["nExpiationType"]);
        Assert.Equal("850.50", Scalar("SELECT dblArea FROM Biz_ProgramPersonItem WHERE sTown = '北山街道' AND nProgramID = " + prog["nProgramId"]));
    }

    /// <summary>
    /// Two homes are seeded and only the door count of the second one is changed. The save must
    /// update that row in place and leave its area and the first row untouched.
    /// </summary>
    [Fact]
    public void EditProjectChangesOneHomeAndKeepsTheOther()
    {
        AddProject(Prog, Named + "修改", "NULL");
        Exec("INSERT INTO Biz_ProgramPersonItem (nItemId, nProgramID, sCounty, sTown, sVillage, nDoorNum, dblArea, nExpiationType, sMemo) VALUES "
            + "(916911, " + Prog + ", '西湖区', '北山街道', '一村', 12, 850.5, 1, ''), (916912, " + Prog + ", '西湖区', '灵隐街道', '二村', 8, 420, 1, '')");
        FrmAddItem form = new FrmAddItem(Prog.ToString());
        Click(form, "FrmAddItem_Load");
        DataGridView grid = Get<DataGridView>(form, "dgvPersonItem");
        // The grid's window is made when its tab is first shown.
        Assert.NotEqual(IntPtr.Zero, grid.Handle);
        // Row 1 is item 916912 (灵隐街道), which follows insert order; its door count goes from 8 to
        // 9.
        grid.Rows[1].Cells[3].Value = "9";
        Get<TextBox>(form, "txtUseArea").Text = "1250";
        Click(form, "btnOK_Click");
        form.Dispose();

        Assert.Contains("保存成功!", messages);
        Assert.Equal("1250.00", Scalar("SELECT dblUseArea FROM Biz_Program WHERE nProgramId = " + Prog));
        Assert.Equal("9", Scalar("SELECT nDoorNum FROM Biz_ProgramPersonItem WHERE nItemId = 916912"));
        Assert.Equal("420.00", Scalar("SELECT dblArea FROM Biz_ProgramPersonItem WHERE nItemId = 916912"));
        Assert.Equal("12", Scalar("SELECT nDoorNum FROM Biz_ProgramPersonItem WHERE nItemId = 916911"));
    }

    /// <summary>
    /// Back-filling a legacy project also records the licence it already had. The licence number
    /// field must be numeric: "16号" is refused with a message and nothing is written, while "16"
    /// saves.
    /// </summary>
    [Fact]
    public void BackFillSavesALegacyProjectWithItsLicence()
    {
        FrmOldItem form = new FrmOldItem(string.Empty);
        Click(form, "FrmAddItem_Load");
        FillProject(form, Named + "补录");
        GridTextBox eval = Get<GridTextBox>(form, "txtEvaluateOrga");
        eval.Text = "j16测试评估甲";
        eval.Tag = Orga.ToString();
        // The licence year is the one CleanUp removes by year, so the back-filled licence row goes
        // away even if its program id falls outside the test range.
        Get<TextBox>(form, "txtLicY").Text = "2091";
        Get<TextBox>(form, "txtLicNo").Text = "16号";
        AddHome(form, "湖墅街道", 5, "300.5", 1m);
        // A licence number that is no number is asked for again, and nothing is saved.
        Click(form, "btnOK_Click");
        Assert.Equal(new[] { "请输入许可证号" }, messages.ToArray());
        Assert.Equal("0", Scalar("SELECT count(*) FROM Biz_Program WHERE sPragramName = '" + Named + "补录'"));
        Get<TextBox>(form, "txtLicNo").Text = "16";
        Click(form, "btnOK_Click");
        form.Dispose();

        DataRow prog = Row("SELECT * FROM Biz_Program WHERE sPragramName = '" + Named + "补录'");
        Assert.Equal(1m, prog["bSavedOfLic"]);
        // The saved project is classed as legacy (1) and can be found from its licence year and
        // number, which shows that the licence row was written with them.
        Assert.Equal(1, BizComFunction.NewOrOld(prog["nProgramId"].ToString()));
        // 项目定位 finds it by the licence number it was entered with.
        Assert.Equal(prog["nProgramId"].ToString(), BizComFunction.GetProgID("2091", "16"));
        Assert.Equal("300.50", Scalar("SELECT dblArea FROM Biz_ProgramPersonItem WHERE nProgramID = " + prog["nProgramId"]));
    }

    /// <summary>
    /// SetUnSave before the load turns the form into a viewer: data is shown, the OK button is
    /// hidden and the homes grid is read-only.
    /// </summary>
    [Fact]
    public void ViewShowsTheProjectWithoutSaving()
    {
        AddProject(Prog, Named + "查看", "2");
        FrmAddItem form = new FrmAddItem(Prog.ToString());
        form.SetUnSave();
        Click(form, "FrmAddItem_Load");

        Assert.Equal(Named + "查看", Get<TextBox>(form, "txtProgramName").Text);
        Assert.False(Get<Button>(form, "btnOK").Visible);
        Assert.True(Get<DataGridView>(form, "dgvPersonItem").ReadOnly);
        form.Dispose();
    }

    /// <summary>
    /// The list's query is narrowed to the two test projects. The first click with nothing ticked
    /// must refuse; after both are ticked, one click voids both.
    /// </summary>
    [Fact]
    public void VoidSetsEveryTickedProjectVoid()
    {
        AddProject(Prog, Named + "作废一", "NULL");
        AddProject(Prog2, Named + "作废二", "NULL");
        using (FrmProgList form = new FrmProgList())
        {
            form.GetSetSql = "select * from Biz_Program where bVoid = 1 and nProgramId in (" + Prog + "," + Prog2 + ")";
            Click(form, "FrmProgList_Load");
            Click(form, "btnDelItem_Click");
            Tick(Get<Grid>(form, "gridmain"), Prog, Prog2);
            Click(form, "btnDelItem_Click");
        }

        Assert.Equal(new[] { "请勾选项后删除!", "项目已删除!" }, messages.ToArray());
        // Voiding clears bVoid to 0, so a sum of 0 means both rows were voided.
        Assert.Equal("0", Scalar("SELECT sum(bVoid) FROM Biz_Program WHERE nProgramId IN (" + Prog + "," + Prog2 + ")"));
    }

    /// <summary>
    /// Lookup by licence year and number: 916 is the yearly number that AddLicence gave Prog's
    /// licence. With the number left blank, the form shows one message and leaves Nprogid empty.
    /// </summary>
    [Fact]
    public void LocateFindsTheProjectOfALicenceNumber()
    {
        AddProject(Prog, Named + "定位", "7");
        AddIntake(Main, Prog, 1, "7");
        AddLicence(Main, Prog, 1, 916, "领导");
        using (FrmProgFind find = new FrmProgFind())
        {
            Get<TextBox>(find, "txtYear").Text = "2026";
            Get<TextBox>(find, "txtNo").Text = "916";
            Click(find, "btnQuery_Click");
            Assert.Equal(Prog.ToString(), find.Nprogid);
        }
        using (FrmProgFind find = new FrmProgFind())
        {
            Get<TextBox>(find, "txtYear").Text = "2026";
            Click(find, "btnQuery_Click");
            Assert.Equal(string.Empty, find.Nprogid);
        }
        Assert.Equal(new[] { "请输入号" }, messages.ToArray());
    }

    /// <summary>
    /// CopyForm opens the selected project as a new one. The first copy keeps the name, so the save
    /// asks whether to go on with a duplicate name; the reply is switched to No, and the count of
    /// that name stays at 1.
    /// </summary>
    [Fact]
    public void CopySavesTheChosenProjectAsANewOneUnlessTheUserDeclinesTheSameName()
    {
        AddProject(Prog, Named + "原项目", "NULL");
        using (FrmAllProgList list = new FrmAllProgList())
        {
            Click(list, "FrmAllProgList_Load");
            Select(Get<Grid>(list, "gridmain"), "nProgramId", Prog);

            FrmAddItem same = (FrmAddItem)Call(list, "CopyForm");
            Click(same, "FrmAddItem_Load");
            // The No reply stays in force for the rest of the test, so any later question is
            // declined too; the second copy is renamed so that no same-name question is asked.
            MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.No; };
            Click(same, "btnOK_Click");
            Assert.Equal("1", Scalar("SELECT count(*) FROM Biz_Program WHERE sPragramName = '" + Named + "原项目'"));

            FrmAddItem copy = (FrmAddItem)Call(list, "CopyForm");
            Click(copy, "FrmAddItem_Load");
            Get<TextBox>(copy, "txtProgramName").Text = Named + "复制";
            Click(copy, "btnOK_Click");
            same.Dispose();
            copy.Dispose();
        }

        Assert.Contains("已有同名项目存在，是否继续保存？", messages);
        DataRow copied = Row("SELECT * FROM Biz_Program WHERE sPragramName = '" + Named + "复制'");
        // A new id alongside the original east boundary shows that the fields were carried over
        // into a new row rather than written onto the original.
        Assert.NotEqual((decimal)Prog, copied["nProgramId"]);
        Assert.Equal("东", copied["sAreaEast"]);
    }

    // ---- 收件 ----

    [Fact]
    public void IntakeSavesTheTickedItemsAndTheFiles()
    {
        // The intake form gets its project through the private field nProgId, which stands in for
        // the project picker; cmbLicType index 1 gives nLicType 1.
        AddProject(Prog, Named + "收件", "NULL");
        string file = Path.Combine(Path.GetTempPath(), "j16plan.txt");
        File.WriteAllText(file, "plan");
        using (FrmJieShou form = new FrmJieShou())
        {
            Set(form, "nProgId", Prog.ToString());
            Get<GridTextBox>(form, "gtBSelect").Text = Named + "收件";
            Get<ComboBox>(form, "cmbLicType").SelectedIndex = 1;
            Grid grid = Get<Grid>(form, "gridShow");
            // Ticks checklist items 0 and 2. Together with the one attached file, three item rows
            // are expected: two paper and one electronic.
            grid.View.NodesAll[0].Spans[0][0].Value = true;
            grid.View.NodesAll[2].Spans[0][0].Value = true;
            Get<ListBox>(form, "listFiles").Items.Add(new ComboBoxItem { Name = "j16plan", Value = file });
            Click(form, "btnOk_Click");
        }
        // Deleted only after the form is gone, since the save reads the file's bytes from that
        // path.
        File.Delete(file);

        Assert.Contains("收件成功!", messages);
        DataRow main = Row("SELECT * FROM Biz_LicFileListMain WHERE nProgId = " + Prog);
        Assert.Equal(1m, main["nLicType"]);
        Assert.Equal(0m, main["bChecked"]);
        Assert.Equal("3", Scalar("SELECT count(*) FROM Biz_LicFileList WHERE nMainId = " + main["nId"]));
        Assert.Equal("房屋拆迁许可证申请书", Scalar("SELECT sFileName FROM Biz_LicFileList WHERE nFileType = 0 AND nMainId = " + main["nId"] + " ORDER BY nId"));
        // The stored electronic copy must hold the file's 4 bytes ("plan"), which shows the
        // content is stored in binaryC and not only the path.
        Assert.Equal("4", Scalar("SELECT length(binaryC) FROM Biz_LicFileList WHERE nFileType = 1 AND nMainId = " + main["nId"]));
    }

    /// <summary>
    /// Adds one electronic item (nFileType 1) to the paper item that AddIntake writes, so the list
    /// shows one entry of each kind in item-id order.
    /// </summary>
    [Fact]
    public void FilesListOfTheIntakeFormShowsTheStoredFilesAndOpensOne()
    {
        AddProject(Prog, Named + "文件", "NULL");
        AddIntake(Main, Prog, 1, "NULL");
        Exec("INSERT INTO Biz_LicFileList (nId, nMainId, nProgId, sFileName, sFileExtension, nFileNum, nFileType, nLicType, bChecked, binaryC) VALUES ("
            + Main2 + ", " + Main + ", " + Prog + ", 'j16规划图', '.txt', 1, 1, 1, 0, 'j16plan')");
        string[] listed = null;
        string opened = null;
        using (FrmJieShou form = new FrmJieShou())
        {
            Set(form, "nProgId", Prog.ToString());
            // 收件清单 shows the list as a dialog; a double-click opens the file.
            Dialog<FrmFilesList>(() => Click(form, "bntfilelist_Click"), list =>
            {
                ListView files = Get<ListView>(list, "listFiles");
                listed = files.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToArray();
                // Item 1 is the electronic copy; double-clicking it opens the stored bytes, and
                // Opened captures what was opened under that name.
                files.Items[1].Selected = true;
                opened = Opened(() => Click(list, "listFiles_DoubleClick"), "j16plan");
                list.Close();
            });
        }

        Assert.Equal(new[] { "房屋拆迁许可证申请书|纸质", "j16规划图|电子档" }, listed);
        Assert.Equal("j16plan", opened);
    }

    /// <summary>
    /// A single document is expected. Its labels must be filled in and no "#W01_" marker may
    /// remain, which shows every slot of the template was replaced.
    /// </summary>
    [Fact]
    public void IntakePrintsTheIntakeList()
    {
        AddProject(Prog, Named + "清单", "NULL");
        AddIntake(Main, Prog, 1, "NULL");
        string document;
        using (FrmShoujian form = new FrmShoujian())
        {
            Click(form, "FrmShoujian_Load");
            document = Print(form, Main).Single();
        }

        Assert.Contains(Rtf("收件清单"), document);
        Assert.Contains(Rtf("房屋拆迁许可证申请书"), document);
        Assert.Contains(Rtf("纸质"), document);
        Assert.DoesNotContain("#W01_", document);
    }

    /// <summary>
    /// Confirming 收件 moves the state on both the intake and its project. A licence intake (type 1)
    /// goes to 0; an extension intake (type 2) of an already-licensed project (state 7) goes to 8.
    /// </summary>
    [Fact]
    public void ConfirmIntakeMovesALicenceTo0AndAnExtensionTo8()
    {
        AddProject(Prog, Named + "确认收件", "NULL");
        AddIntake(Main, Prog, 1, "NULL");
        AddProject(Prog2, Named + "确认延期", "7");
        AddIntake(Main2, Prog2, 2, "NULL");
        using (FrmShoujian form = new FrmShoujian())
        {
            Click(form, "FrmShoujian_Load");
            Grid grid = Get<Grid>(form, "gridShow");
            Select(grid, "nId", Main);
            Click(form, "toolOk_Click");
            Select(grid, "nId", Main2);
            Click(form, "toolOk_Click");
        }

        Assert.Equal("0", State(Main));
        Assert.Equal("0", Scalar("SELECT nLicStateId FROM Biz_Program WHERE nProgramId = " + Prog));
        Assert.Equal("8", State(Main2));
        Assert.Equal("8", Scalar("SELECT nLicStateId FROM Biz_Program WHERE nProgramId = " + Prog2));
    }

    // ---- 摇号 ----

    [Fact]
    public void TenderNoticeOffersTheFirmLevelsAndSaves()
    {
        // The level list is read from Biz_OrgaLevel, with the level id in ID and its name in Name.
        // Saving a demand makes it the one that FrmPingGu.GetDemand returns for the project.
        AddProject(Prog, Named + "招标", "0");
        using (FrmDemand form = new FrmDemand(Prog.ToString()))
        {
            Click(form, "FrmDemand_Load");
            ComboBox level = Get<ComboBox>(form, "cmbLevel");
            // The levels the evaluation firms are graded in.
            Assert.Equal(Scalar("SELECT sLevelName FROM Biz_OrgaLevel WHERE nLevelId = 1"), ((ComboBoxItem)level.Items[0]).Name);
            Assert.Equal(1, ((ComboBoxItem)level.Items[0]).ID);
            level.SelectedIndex = 0;
            Get<TextBox>(form, "ntxtPrice").Text = "12.5";
            Get<TextBox>(form, "ntxtNum").Text = "5";
            Get<TextBox>(form, "ntxtMonth").Text = "3";
            Click(form, "btnA_Click");
        }

        Assert.Contains("招标要求信息保存成功!", messages);
        DataRow demand = Row("SELECT * FROM Biz_ProgramDemand WHERE nProgId = " + Prog);
        Assert.Equal(1m, demand["nLevel"]);
        Assert.Equal(5m, demand["nPersonNum"]);
        Assert.Equal(demand["nId"].ToString(), FrmPingGu.GetDemand(Prog.ToString()));
    }

    /// <summary>
    /// Seeds the project's tender demand with level 1 and five persons; it uses Prog as its id so
    /// CleanUp removes it through nProgId.
    /// </summary>
    private void AddDemand()
    {
        Exec("INSERT INTO Biz_ProgramDemand (nId, nProgId, nLevel, nPersonNum, dblPrice, nDemandMonth, dDate, dVoteDate) VALUES (" + Prog + ", " + Prog + ", 1, 5, 12.5, 3, 20261213, 20261213)");
    }

    /// <summary>
    /// Firms are chosen through the tag as a comma list of ids; each one becomes an entered bid
    /// row, so two firms give a sum of 2.
    /// </summary>
    [Fact]
    public void SignUpEntersTheChosenFirms()
    {
        AddProject(Prog, Named + "报名", "0");
        AddDemand();
        using (FrmSignup form = new FrmSignup(Prog.ToString(), Prog.ToString()))
        {
            GridTextBox orga = Get<GridTextBox>(form, "gtxtOrga");
            orga.Text = "j16测试评估甲|j16测试评估乙";
            orga.Tag = Orga + "," + Orga2;
            Click(form, "btnA_Click");
        }

        Assert.Contains("报名成功!", messages);
        Assert.Equal("2", Scalar("SELECT sum(bEntered) FROM Biz_ProgBidOrga WHERE nProgId = " + Prog));
    }

    /// <summary>
    /// The form is shown so that its visibility can be checked. With no firm chosen, the handler
    /// must refuse and keep the dialog open rather than close it.
    /// </summary>
    [Fact]
    public void SignUpWithNoFirmChosenKeepsTheDialogOpen()
    {
        AddProject(Prog, Named + "报名", "0");
        AddDemand();
        using (FrmSignup form = new FrmSignup(Prog.ToString(), Prog.ToString()))
        {
            form.Show();
            Get<GridTextBox>(form, "gtxtOrga").Tag = string.Empty;
            Click(form, "btnA_Click");
            Assert.True(form.Visible && !form.IsDisposed);
        }
        Assert.Equal(new[] { "请选择报名单位!" }, messages.ToArray());
    }

    /// <summary>
    /// Both seeded firms are level 1, the level the demand asks for, so both are listed. Ticking
    /// only Orga and saving must keep Orga entered and clear Orga2.
    /// </summary>
    [Fact]
    public void QualifyingListShowsTheFirmsOfTheDemandedLevelAndKeepsTheTickedOnes()
    {
        AddProject(Prog, Named + "符合", "0");
        AddDemand();
        Exec("INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bEntered, bPermited) VALUES (" + Orga + ", " + Prog + ", " + Orga + ", 1, 0), (" + Orga2 + ", " + Prog + ", " + Orga2 + ", 1, 0)");
        using (FrmOgraList form = new FrmOgraList(Prog.ToString(), Prog.ToString()))
        {
            Click(form, "FrmOgraList_Load");
            Grid grid = Get<Grid>(form, "gridmain");
            List<int> listed = new List<int>();
            foreach (Node node in grid.View.Nodes)
            {
                listed.Add(Convert.ToInt32(node.Spans[0][1].Value));
            }
            Assert.Contains(Orga, listed);
            Assert.Contains(Orga2, listed);
            Tick(grid, Orga);
            Click(form, "btnA_Click");
        }

        Assert.Equal("1", Scalar("SELECT bEntered FROM Biz_ProgBidOrga WHERE nOrgaId = " + Orga + " AND nProgId = " + Prog));
        Assert.Equal("0", Scalar("SELECT bEntered FROM Biz_ProgBidOrga WHERE nOrgaId = " + Orga2 + " AND nProgId = " + Prog));
    }

    /// <summary>
    /// Two forms in a row: the first saves with nothing ticked and gets the refusal; the second
    /// ticks both firms and permits them, so the bPermited sum is 2.
    /// </summary>
    [Fact]
    public void CheckPermitsTheTickedFirmsAndRefusesNone()
    {
        AddProject(Prog, Named + "审核", "0");
        Exec("INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bEntered, bPermited) VALUES (" + Orga + ", " + Prog + ", " + Orga + ", 1, 0), (" + Orga2 + ", " + Prog + ", " + Orga2 + ", 1, 0)");
        using (FrmOrgaListCheck form = new FrmOrgaListCheck(Prog.ToString()))
        {
            Click(form, "FrmOrgaListCheck_Load");
            Click(form, "btnA_Click");
        }
        using (FrmOrgaListCheck form = new FrmOrgaListCheck(Prog.ToString()))
        {
            Click(form, "FrmOrgaListCheck_Load");
            Tick(Get<Grid>(form, "gridmain"), Orga, Orga2);
            Click(form, "btnA_Click");
        }

        Assert.Equal(new[] { "请选择核准单位!", "核准成功!" }, messages.ToArray());
        Assert.Equal("2", Scalar("SELECT sum(bPermited) FROM Biz_ProgBidOrga WHERE nProgId = " + Prog));
    }

    /// <summary>
    /// Same refusal as above, but with the form shown, to prove the refusal leaves the dialog
    /// visible and not disposed.
    /// </summary>
    [Fact]
    public void CheckWithNoFirmTickedKeepsTheDialogOpen()
    {
        AddProject(Prog, Named + "审核", "0");
        Exec("INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bEntered, bPermited) VALUES (" + Orga + ", " + Prog + ", " + Orga + ", 1, 0)");
        using (FrmOrgaListCheck form = new FrmOrgaListCheck(Prog.ToString()))
        {
            form.Show();
            Click(form, "FrmOrgaListCheck_Load");
            Click(form, "btnA_Click");
            Assert.True(form.Visible && !form.IsDisposed);
        }
        Assert.Equal(new[] { "请选择核准单位!" }, messages.ToArray());
    }

    /// <summary>
    /// The evaluation firm and persons are cleared first, so any values found afterwards can only
    /// have come from the result form. Naming two winners is refused; one winner with a main
    /// appraiser plus a list writes "main|list" and stamps the winner's dSucceedDate.
    /// </summary>
    [Fact]
    public void ResultSetsTheWinningFirmAndItsAppraisersThatAcceptanceNeeds()
    {
        AddProject(Prog, Named + "结果", "0");
        Exec("UPDATE Biz_Program SET nEvaluateOrgaId = NULL, sEvaluatePersonId = NULL WHERE nProgramId = " + Prog,
            "INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bEntered, bPermited) VALUES (" + Orga + ", " + Prog + ", " + Orga + ", 1, 1)");
        using (FrmOrgaResult form = new FrmOrgaResult(Prog.ToString(), Main.ToString()))
        {
            Click(form, "FrmOrgaResult_Load");
            GridTextBox orga = Get<GridTextBox>(form, "gtxtOrga");
            orga.Text = "j16测试评估甲|j16测试评估乙";
            orga.Tag = Orga + "," + Orga2;
            Click(form, "btnA_Click");
            orga.Text = "j16测试评估甲";
            orga.Tag = Orga.ToString();
            Get<GridTextBox>(form, "gtxtPersonMain").Tag = Orga.ToString();
            Get<GridTextBox>(form, "gtxtPersons").Tag = Orga + "," + Orga2;
            Click(form, "btnA_Click");
        }

        Assert.Equal(new[] { "只能选择一个中标单位!", "评估结果已保存!" }, messages.ToArray());
        DataRow prog = Row("SELECT * FROM Biz_Program WHERE nProgramId = " + Prog);
        Assert.Equal((decimal)Orga, prog["nEvaluateOrgaId"]);
        Assert.Equal(Orga + "|" + Orga + "," + Orga2, prog["sEvaluatePersonId"]);
        Assert.NotEqual(string.Empty, Scalar("SELECT dSucceedDate FROM Biz_ProgBidOrga WHERE nOrgaId = " + Orga + " AND nProgId = " + Prog));
    }

    // ---- 踏勘, 受理, 审批, 核发 ----

    [Fact]
    public void ConfirmSurveyMovesALicenceTo2AndAnExtensionTo9()
    {
        // Survey confirmation: a licence intake in state 0 goes to 2, and an extension intake in
        // state 8 goes to 9.
        AddProject(Prog, Named + "踏勘", "0");
        AddIntake(Main, Prog, 1, "0");
        AddProject(Prog2, Named + "延期踏勘", "8");
        AddIntake(Main2, Prog2, 2, "8");
        using (FrmTaKan form = new FrmTaKan())
        {
            Click(form, "FrmTaKan_Load");
            Grid grid = Get<Grid>(form, "gridShow");
            Select(grid, "nId", Main);
            Click(form, "toolOk_Click");
            Select(grid, "nId", Main2);
            Click(form, "toolOk_Click");
        }

        Assert.Equal("2", State(Main));
        Assert.Equal("9", State(Main2));
    }

    /// <summary>
    /// The form loads the contact name from the first "$$$$" part of sProgram. Saving writes a
    /// Biz_LicAccept row with the memo and puts the new name back, keeping the other parts.
    /// </summary>
    [Fact]
    public void AcceptanceSavesTheContactsAndTheProject()
    {
        AddProject(Prog, Named + "受理", "2");
        AddIntake(Main, Prog, 1, "2");
        using (FrmDismantlePerson form = new FrmDismantlePerson(Prog.ToString(), Main.ToString()))
        {
            Click(form, "FrmDismantlePerson_Load");
            Assert.Equal("测经办", Get<TextBox>(form, "txtsGoName").Text);
            Get<TextBox>(form, "txtsGoName").Text = "新联系人";
            Get<TextBox>(form, "txtsMemo").Text = "受理备注";
            Click(form, "btnOk_Click");
        }

        Assert.Contains("信息已保存!", messages);
        DataRow accept = Row("SELECT * FROM Biz_LicAccept WHERE nMainId = " + Main);
        Assert.NotNull(accept);
        Assert.Equal("受理备注", accept["sMemo"]);
        Assert.Equal("新联系人$$$$5559003$$$$13900009003", Scalar("SELECT sProgram FROM Biz_Program WHERE nProgramId = " + Prog));
    }

    /// <summary>
    /// The acceptance slip is printed from an existing Biz_LicAccept row; its project name and memo
    /// must appear and no "#W07_" marker may remain.
    /// </summary>
    [Fact]
    public void AcceptancePrintsTheAcceptanceSlip()
    {
        AddProject(Prog, Named + "受理单", "2");
        AddIntake(Main, Prog, 1, "2");
        Exec("INSERT INTO Biz_LicAccept (nId, nMainId, nProgId, nLicTypeId, bVoid, sGoName, sMemo) VALUES (" + Main + ", " + Main + ", " + Prog + ", 1, 1, '送件人', '受理备注')");
        string document;
        using (FrmShouLi form = new FrmShouLi())
        {
            Click(form, "FrmShouLi_Load");
            document = Print(form, Main).Single();
        }

        Assert.Contains(Rtf("项目受理单"), document);
        Assert.Contains(Rtf(Named + "受理单"), document);
        Assert.Contains(Rtf("受理备注"), document);
        Assert.DoesNotContain("#W07_", document);
    }

    /// <summary>
    /// Confirmation at state 2 is refused, and the state stays 2, until a Biz_LicAccept row exists
    /// for the intake; then the same click moves it to 3.
    /// </summary>
    [Fact]
    public void ConfirmAcceptanceNeedsTheAcceptanceAndMovesTo3()
    {
        AddProject(Prog, Named + "确认受理", "2");
        AddIntake(Main, Prog, 1, "2");
        using (FrmShouLi form = new FrmShouLi())
        {
            Click(form, "FrmShouLi_Load");
            Select(Get<Grid>(form, "gridShow"), "nId", Main);
            Click(form, "toolOk_Click");
            Assert.Equal("2", State(Main));
            Exec("INSERT INTO Biz_LicAccept (nId, nMainId, nProgId, nLicTypeId, bVoid) VALUES (" + Main + ", " + Main + ", " + Prog + ", 1, 1)");
            Click(form, "toolOk_Click");
        }

        Assert.Equal(new[] { "受理尚未完成,不能流转下步!", "受理已完成!" }, messages.ToArray());
        Assert.Equal("3", State(Main));
    }

    /// <summary>
    /// The audit row starts with only the first opinion. Confirmation is refused until the second
    /// and third opinions and signers are filled in, and then the intake moves from 4 to 5.
    /// </summary>
    [Fact]
    public void ConfirmApprovalNeedsTheLeaderAndMovesTo5()
    {
        AddProject(Prog, Named + "审批", "4");
        AddIntake(Main, Prog, 1, "4");
        AddLicence(Main, Prog, 1, 916, null);
        Exec("INSERT INTO Biz_LicAudit (nId, nMainId, sFirstCheck, sFirstMan, dFirtCheck, bChecked) VALUES (" + Main + ", " + Main + ", '同意', '科员', 20261213, 0)");
        using (FrmShenPi form = new FrmShenPi())
        {
            Click(form, "FrmShenPi_Load");
            Grid grid = Get<Grid>(form, "gridShow");
            Select(grid, "nId", Main);
            Click(form, "toolOk_Click");
            Exec("UPDATE Biz_LicAudit SET sSecondCheck = '同意', sSecondMan = '分管', sThirdCheck = '同意', sThirdMan = '领导' WHERE nId = " + Main);
            Click(form, "toolOk_Click");
        }

        Assert.Equal(new[] { "审批尚未完成,不能流转下步!", "审批已完成!" }, messages.ToArray());
        Assert.Equal("5", State(Main));
    }

    /// <summary>
    /// A licence intake prints the licence approval form, and an extension intake prints the
    /// extension approval form. The extension case seeds the original licence (No. 915) plus its
    /// own type 2 licence row.
    /// </summary>
    [Fact]
    public void ApprovalPrintsTheApprovalFormOfALicenceOrAnExtension()
    {
        AddProject(Prog, Named + "审批表", "4");
        AddIntake(Main, Prog, 1, "4");
        AddLicence(Main, Prog, 1, 916, null);
        // An extension of the licence No. 915.
        AddProject(Prog2, Named + "延期审批表", "11");
        AddLicence(916923, Prog2, 1, 915, "领导");
        AddIntake(Main2, Prog2, 2, "11");
        AddLicence(Main2, Prog2, 2, 917, null);
        Exec("INSERT INTO Biz_LicAudit (nId, nMainId, sFirstCheck, sFirstMan, dFirtCheck, bChecked) VALUES (" + Main + ", " + Main + ", '同意拆除', '科员', 20261213, 0), ("
            + Main2 + ", " + Main2 + ", '同意延期', '科员', 20261213, 0)");
        string licence, extension;
        using (FrmShenPi form = new FrmShenPi())
        {
            Click(form, "FrmShenPi_Load");
            licence = Print(form, Main).Single();
            extension = Print(form, Main2).Single();
        }

        Assert.Contains(Rtf("核发许可证审批表"), licence);
        Assert.Contains(Rtf("同意拆除"), licence);
        Assert.DoesNotContain("#W08_", licence);
        Assert.Contains(Rtf("拆迁许可证延期审批"), extension);
        Assert.Contains(Rtf(Named + "延期审批表"), extension);
        Assert.DoesNotContain("#W15_", extension);
    }

    /// <summary>
    /// Issuing a licence prints four documents and an extension prints two. Each title appears in
    /// exactly one document of its set and no "#W" marker remains anywhere. The extension documents
    /// refer to the original licence 915 in both number formats.
    /// </summary>
    [Fact]
    public void IssuePrintsTheDocumentsOfALicenceOrAnExtension()
    {
        AddProject(Prog, Named + "发证", "5");
        AddIntake(Main, Prog, 1, "5");
        AddLicence(Main, Prog, 1, 916, "领导");
        // An extension of the licence No. 915.
        AddProject(Prog2, Named + "延期发证", "12");
        AddLicence(916923, Prog2, 1, 915, "领导");
        AddIntake(Main2, Prog2, 2, "12");
        AddLicence(Main2, Prog2, 2, 917, "领导");
        Exec("UPDATE Biz_LicenseMain SET sClerk = '经办员' WHERE nMainId IN (" + Main + ", " + Main2 + ")",
            "INSERT INTO Biz_LicAudit (nId, nMainId, sFirstCheck, sFirstMan, bChecked) VALUES (" + Main + ", " + Main + ", '同意', '科员', 0), (" + Main2 + ", " + Main2 + ", '同意', '科员', 0)");
        string[] licence, extension;
        using (FrmHeFa form = new FrmHeFa())
        {
            Click(form, "FrmHeFa_Load");
            licence = Print(form, Main);
            extension = Print(form, Main2);
        }

        string[] titles = { "房屋拆迁登报公告", "房屋拆迁进场公告", "房屋拆除施工安全和扬尘污染防治责任书", "拆房许可证", "许可证延期答复（同意）", "许可证延期公告" };
        Assert.Equal(new[] { 4, 2 }, new[] { licence.Length, extension.Length });
        Assert.All(titles.Take(4), title => Assert.Single(licence, d => d.Contains(Rtf(title))));
        Assert.All(titles.Skip(4), title => Assert.Single(extension, d => d.Contains(Rtf(title))));
        Assert.All(licence, d => Assert.Contains(Rtf("(2026)第916号"), d));
        Assert.Contains(extension, d => d.Contains(Rtf("(2026)第915号")));
        Assert.Contains(extension, d => d.Contains("[2026]915"));
        Assert.DoesNotContain(licence.Concat(extension), d => d.Contains("#W"));
    }

    /// <summary>
    /// The contact-person fields are cleared to check that the notice templates still print without
    /// any message. The move period comes from the licence row that AddLicence writes.
    /// </summary>
    [Fact]
    public void NoticeOfAProjectWithoutContactPersonsFillsTheRestOfItsSlots()
    {
        AddProject(Prog, Named + "登报", "5");
        Exec("UPDATE Biz_Program SET sBaniPersonId = NULL, sEvaluatePersonId = NULL WHERE nProgramId = " + Prog);
        AddIntake(Main, Prog, 1, "5");
        AddLicence(Main, Prog, 1, 916, "领导");
        string notice = Assert.Single(Printed(() => new Business.TempletOperate.W09(Prog.ToString(), Main.ToString()).print()));
        Assert.Empty(messages);
        Assert.Contains(Rtf("2026年12月13日至2027年2月13日止"), notice);
        string entry = Assert.Single(Printed(() => new Business.TempletOperate.W10(Prog.ToString(), Main.ToString()).print()));
        Assert.Empty(messages);
        Assert.Contains(Rtf("示范区房屋征收服务中心"), entry);
    }

    /// <summary>
    /// The licence starts unsigned, so the first confirmation is refused and the state stays 5. In
    /// FrmPassItemList, OK without a clerk is refused; with a clerk and a signer it signs the
    /// licence (bVoid 1). The second confirmation then moves the intake to 7 and sets bChecked to
    /// 1.
    /// </summary>
    [Fact]
    public void IssueSignsTheLicenceAndItsConfirmationClosesTheIntake()
    {
        AddProject(Prog, Named + "核发", "5");
        AddIntake(Main, Prog, 1, "5");
        AddLicence(Main, Prog, 1, 916, null);
        Exec("INSERT INTO Biz_LicAudit (nId, nMainId, sFirstCheck, sFirstMan, sThirdCheck, sThirdMan, bChecked) VALUES (" + Main + ", " + Main + ", '同意', '科员', '同意', '领导', 0)");
        using (FrmHeFa list = new FrmHeFa())
        {
            Click(list, "FrmHeFa_Load");
            Select(Get<Grid>(list, "gridShow"), "nId", Main);
            Click(list, "toolOk_Click");
            Assert.Equal("5", State(Main));

            using (FrmPassItemList form = new FrmPassItemList(Prog.ToString(), "1", Main.ToString()))
            {
                Click(form, "FrmPassItemList_Load");
                Assert.Equal("916", Get<TextBox>(form, "txtLicNo").Text);
                Click(form, "btnOk_Click");
                Get<GridTextBox>(form, "gtxtjbr").Text = "经办员";
                Get<GridTextBox>(form, "gtxtqfr").Text = "领导";
                Click(form, "btnOk_Click");
            }
            Click(list, "toolOk_Click");
        }

        Assert.Equal(new[] { "许可证或延期尚未签发,尚不能确认!", "请选择经办人", "核发成功!", "核发已完成!" }, messages.ToArray());
        DataRow lic = Row("SELECT * FROM Biz_LicenseMain WHERE nMainId = " + Main);
        Assert.Equal("经办员", lic["sClerk"]);
        Assert.Equal(1m, lic["bVoid"]);
        Assert.Equal("7", State(Main));
        Assert.Equal("1", Scalar("SELECT bChecked FROM Biz_LicFileListMain WHERE nId = " + Main));
    }

    /// <summary>
    /// Which print buttons are enabled follows the intake's type and state. A licence intake in
    /// state 7 enables W12 but not W15; an extension intake in state 14 enables W15, W16_Agree and
    /// W17 but not W12.
    /// </summary>
    [Fact]
    public void DocumentWizardOffersTheDocumentsOfTheIntakesTypeAndState()
    {
        AddProject(Prog, Named + "打印", "7");
        AddIntake(Main, Prog, 1, "7");
        AddIntake(Main2, Prog, 2, "14");
        using (FrmLicenecePrintList form = new FrmLicenecePrintList())
        {
            form.Nprogid = Prog.ToString();
            form.NMainId = Main.ToString();
            Click(form, "FrmLicenecePrintList_Load");
            Assert.True(Get<Button>(form, "btnW12Print").Enabled);
            Assert.False(Get<Button>(form, "btnW15Print").Enabled);
        }
        using (FrmLicenecePrintList form = new FrmLicenecePrintList())
        {
            form.Nprogid = Prog.ToString();
            form.NMainId = Main2.ToString();
            Click(form, "FrmLicenecePrintList_Load");
            Assert.False(Get<Button>(form, "btnW12Print").Enabled);
            Assert.True(Get<Button>(form, "btnW15Print").Enabled);
            Assert.True(Get<Button>(form, "btnW16_AgreePrint").Enabled);
            Assert.True(Get<Button>(form, "btnW17Print").Enabled);
        }
    }

    // ---- The rules the jobs rest on ----

    [Fact]
    public void IntakeTypeMustFitWhetherTheProjectHasALicence()
    {
        // Project Prog has no licence and Prog2 has a signed one. An extension intake for Prog and
        // a licence intake for Prog2 must both be refused, and no intake row may be written for
        // either.
        AddProject(Prog, Named + "无证", "NULL");
        AddProject(Prog2, Named + "有证", "7");
        AddLicence(Main2, Prog2, 1, 916, "领导");
        using (FrmJieShou form = new FrmJieShou())
        {
            ComboBox type = Get<ComboBox>(form, "cmbLicType");
            Grid grid = Get<Grid>(form, "gridShow");
            // Index 2 is the extension type, whose checklist has three items; index 1 takes its
            // items from the '|'-separated system parameter.
            type.SelectedIndex = 2;
            Assert.Equal(3, grid.View.NodesAll.Count);
            grid.View.NodesAll[0].Spans[0][0].Value = true;
            Set(form, "nProgId", Prog.ToString());
            Click(form, "btnOk_Click");

            type.SelectedIndex = 1;
            Assert.Equal(Scalar("SELECT sValue FROM Sys_Parameter WHERE sParameterName = 'SysPara_LicFileListItem'").Split('|').Length, grid.View.NodesAll.Count);
            grid.View.NodesAll[0].Spans[0][0].Value = true;
            Set(form, "nProgId", Prog2.ToString());
            Click(form, "btnOk_Click");
        }

        Assert.Equal(new[] { "该项目尚未核发许可证，不能办理延期业务!", "该项目已核发许可证,只能办理延期业务!" }, messages.ToArray());
        Assert.Equal("0", Scalar("SELECT count(*) FROM Biz_LicFileListMain WHERE nProgId IN (" + Prog + "," + Prog2 + ")"));
    }

    /// <summary>
    /// The clerk has no grants, so FrmShoujian refuses twice: once on load and once on confirm. The
    /// intake's state stays NULL.
    /// </summary>
    [Fact]
    public void AUserWithoutTheRightIsRefused()
    {
        AddProject(Prog, Named + "无权", "NULL");
        AddIntake(Main, Prog, 1, "NULL");
        Sys_User.Sys_UserRow clerk = Clerk();
        BizVar.CurrentUserInfo = clerk;

        Assert.False(FrmRightManager.IsHaveRight(clerk, "FrmShoujian", "确认"));
        using (FrmShoujian form = new FrmShoujian())
        {
            Click(form, "FrmShoujian_Load");
            Select(Get<Grid>(form, "gridShow"), "nId", Main);
            Click(form, "toolOk_Click");
        }

        Assert.Equal(new[] { "您没有该权限,请联系管理员!", "您没有该权限,请联系管理员!" }, messages.ToArray());
        Assert.Equal(string.Empty, State(Main));
    }

    /// <summary>
    /// Once a project has a signed licence, a clerk opens it in 修改 mode with OK disabled and the
    /// fields read-only. The administrator gets Admin修改 with OK enabled, while the date picker
    /// dtpCQEnd stays disabled.
    /// </summary>
    [Fact]
    public void ALicensedProjectIsLockedForAClerkAndOnlyItsPeriodsForTheAdministrator()
    {
        AddProject(Prog, Named + "锁定", "7");
        AddLicence(Main, Prog, 1, 916, "领导");
        Sys_User.Sys_UserRow clerk = Clerk();

        BizVar.CurrentUserInfo = clerk;
        FrmAddItem locked = new FrmAddItem(Prog.ToString());
        Click(locked, "FrmAddItem_Load");
        Assert.Equal(FrmAddItem.ItemHandle.修改, locked.currentItemHandle);
        Assert.False(Get<Button>(locked, "btnOK").Enabled);
        Assert.True(Get<TextBox>(locked, "txtProgramName").ReadOnly);
        Assert.True(Get<DataGridView>(locked, "dgvPersonItem").ReadOnly);
        locked.Dispose();

        BizVar.CurrentUserInfo = admin;
        FrmAddItem open = new FrmAddItem(Prog.ToString());
        Click(open, "FrmAddItem_Load");
        Assert.Equal(FrmAddItem.ItemHandle.Admin修改, open.currentItemHandle);
        Assert.True(Get<Button>(open, "btnOK").Enabled);
        Assert.False(Get<DateTimePicker>(open, "dtpCQEnd").Enabled);
        open.Dispose();
    }

    /// <summary>
    /// The date is moved to a year that no other row uses, so numbering starts fresh. Department
    /// approvals for two licence intakes give them numbers 1 and 2 in that year. An extension
    /// intake, of type 2, is counted separately, gets number 1, and moves from state 10 to 11.
    /// </summary>
    [Fact]
    public void LicenceNumbersCountPerYearAndKindFromTheDepartmentOpinion()
    {
        BizVar.CurrentDateTime = new DateTime(2091, 3, 1);
        AddProject(Prog, Named + "编号一", "3");
        AddIntake(Main, Prog, 1, "3");
        AddProject(Prog2, Named + "编号二", "3");
        AddIntake(Main2, Prog2, 1, "3");
        AddIntake(916923, Prog, 2, "10");
        foreach (int mainId in new[] { Main, Main2, 916923 })
        {
            // Main2 belongs to Prog2, while Main and 916923 both belong to Prog.
            int prog = mainId == Main2 ? Prog2 : Prog;
            using (Business.Licenece.ShenPi.FrmLicApprove form = new Business.Licenece.ShenPi.FrmLicApprove(prog.ToString(), Business.Licenece.CheckState.niban, mainId.ToString()))
            {
                Click(form, "FrmLicApprove_Load");
                Get<TextBox>(form, "txtFirstCheck").Text = "同意";
                Click(form, "btnOk_Click");
            }
        }

        Assert.Equal("1", Scalar("SELECT nThisYearLicId FROM Biz_LicenseMain WHERE nLicenseYear = 2091 AND nMainId = " + Main));
        Assert.Equal("2", Scalar("SELECT nThisYearLicId FROM Biz_LicenseMain WHERE nLicenseYear = 2091 AND nMainId = " + Main2));
        Assert.Equal("1", Scalar("SELECT nThisYearLicId FROM Biz_LicenseMain WHERE nLicenseYear = 2091 AND nLicType = 2 AND nMainId = 916923"));
        Assert.Equal("11", State(916923));
    }

    /// <summary>A user of no group and without rights, who is not the administrator.</summary>
    private static Sys_User.Sys_UserRow Clerk()
    {
        // Built only in memory and never inserted, in a group that has no grants, so every rights
        // check for this user fails.
        Sys_User users = new Sys_User();
        Sys_User.Sys_UserRow clerk = (Sys_User.Sys_UserRow)users._Sys_User.NewRow();
        clerk.sUserId = "j16clerk";
        clerk.sUserName = "收件员";
        clerk.sUserGroup = "j16group";
        users._Sys_User.Rows.Add(clerk);
        return clerk;
    }
}
