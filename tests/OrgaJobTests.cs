/*
 * Exercises the relocation, evaluation and construction organisation screens against the database.
 * Dialogs are created the way their lists create them, their controls are filled and their
 * handlers run by name. Lists, exports, previews, Word documents and table rows are then read
 * back. The constructor fixes date and user, clears, then seeds organisations, staff, three
 * programs with licences and acceptances, plus the delete rights pressed. CleanUp removes the
 * fixed id ranges and every row hanging off the seeded organisations. Rows, Column, Exported,
 * Preview and Document turn grids, queries and files into strings for the assertions.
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
using Business.HouseBreaking;
using Business.ListForms;
using Business.MoveService;
using Business.Query;
using Business.Report;
using Business.TempletOperate;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The organisation jobs (拆迁服务机构, 拆房施工单位): each screen made as its container or list makes it, its controls
/// filled and its own handlers run; then the rules they rest on. The working date is 2032-06-15; the fixed rows are
/// 918901–918999 and named t18…, the rows the dialogs add hang on those organisations.
/// </summary>
public class OrgaJobTests : IDisposable
{
    /// <summary>
    /// The two seeded organisation ids of each kind are spliced into IN clauses. That lets CleanUp
    /// reach staff, points and change records that the dialogs create with ids of their own.
    /// </summary>
    private const string Orgas = "918901, 918902";
    private readonly List<string> messages = new List<string>();

    public OrgaJobTests()
    {
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        // A fixed working date makes the saved yyyymmdd dates and the year the integrity files
        // count predictable.
        BizVar.CurrentDateTime = new DateTime(2032, 6, 15);
        BizVar.CurrentUserInfo = User("admin");
        CleanUp();
        // The seeds reuse ids 918901 and 918902 across tables, and all three programs point at the
        // 918901 organisations. The t18 prefix is what Rows filters on and what CleanUp matches by
        // name. Licence yearly numbers 91 to 93 belong to programs one to three.
        Exec("INSERT INTO Biz_BaniOrga (nOrgaId, bVoid, nLevel, sOrgaName) VALUES (918901, 1, 7, 't18动迁A'), (918902, 1, 8, 't18动迁B')",
            "INSERT INTO Biz_EvaluateOrga (nOrgaId, bVoid, nLevel, nPersonNum, sOrgaName) VALUES (918901, 1, 1, 5, 't18评估A'), (918902, 1, 2, 3, 't18评估B')",
            "INSERT INTO Biz_ConstructOrga (nOrgaId, bVoid, nLevel, sOrgaName, sRepresentative, sTel) VALUES (918901, 1, 4, 't18施工A', '吴法人', '5550002'), (918902, 1, 4, 't18施工B', '', '')",
            "INSERT INTO Biz_ConstructOrgaPerson (nPersonId, bVoid, nOrgaId, sPersonName, sTel) VALUES (918901, 1, 918901, 't18安全员', '5550001'), (918902, 1, 918901, 't18监督员', '5550003')",
            "INSERT INTO Biz_RemoveOrga (nOrgaId, bVoid, sOrgaName) VALUES (918901, 1, 't18拆迁人')",
            // 一: licensed 2032, not accepted; 二: licensed 2031, accepted 2032; 三: licensed 2030, accepted 2031
            "INSERT INTO Biz_Program (nProgramId, bVoid, sPragramName, nBaniOrgaId, nEvaluateOrgaId, nConstructOrgaId, nRemoveOrgaId, dblAllArea, dblUseArea, sAreaEast, sAreaSouth, sAreaWest, sAreaNouth) VALUES "
                + "(918901, 1, 't18项目一', 918901, 918901, 918901, 918901, 1200, 800, '东河', '南路', '西厂', '北村'), "
                + "(918902, 1, 't18项目二', 918901, 918901, 918901, 918901, 900, 600, '', '', '', ''), "
                + "(918903, 1, 't18项目三', 918901, 918901, 918901, 918901, 500, 300, '', '', '', '')",
            "INSERT INTO Biz_LicenseMain (nLicenseId, bVoid, nProgramID, nMainId, nLicType, nLicenseYear, nThisYearLicId, dSubDate) VALUES "
                + "(918901, 1, 918901, 918901, 1, 2032, 91, 20320301), (918902, 1, 918902, 918902, 1, 2031, 92, 20310501), (918903, 1, 918903, 918903, 1, 2030, 93, 20300101)",
            "INSERT INTO Biz_AcceptLic (nId, nProgramID, nType, dSubDate) VALUES (918902, 918902, 1, 20320201), (918903, 918903, 1, 20310601)",
            "INSERT INTO Biz_ProgramConstructOrgas (nId, nOrgaId, nPersonId, nProgramId) VALUES (918901, 918901, 918901, 918901), (918902, 918901, 918901, 918902)");
        // admin's rights on the buttons the tests press, as 权限管理 grants them.
        string[][] rights =
        {
            new[] { "FrmBaniOrga", "删除" }, new[] { "FrmBaniOrgaPerson", "删除" }, new[] { "FrmPersonChangeRecordList", "删除" },
            new[] { "FrmBaniOrgaPoints", "删除" }, new[] { "FrmEvaluateOrga", "删除" }, new[] { "FrmEvaluateOrgaPerson", "删除" },
            new[] { "FrmConstructOrga", "删除" }, new[] { "FrmConstructOrgaPerson", "删除" }, new[] { "FrmConstructDynamicCheck", "删除" },
        };
        // Each right gets an id counting up from 918950, nine in all. These stay inside the range
        // CleanUp deletes and below 918960, which the tab-container test uses.
        for (int i = 0; i < rights.Length; i++)
        {
            Grant(918950 + i, rights[i][0], rights[i][1]);
        }
    }

    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
    }

    /// <summary>
    /// Reads the first column of every row as text, in the order the query returns. An empty result
    /// gives an empty list.
    /// </summary>
    private static List<string> Column(string sql)
    {
        using (IDbOperator db = Db())
        {
            return db.Read(sql).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
        }
    }

    private static void CleanUp()
    {
        using (IDbOperator db = Db())
        {
            // Change records and integrity notes are removed through subqueries on the staff
            // tables, so they must be deleted before the staff rows, or those subqueries find
            // nothing. nType 0 notes belong to relocation staff and nType 1 to appraisers.
            // Organisations are also matched by the t18 name prefix, because the ones added by
            // dialogs get other ids.
            db.ExcuteCommands(
                "DELETE FROM Biz_BaniPersonChanges WHERE nPersonId IN (SELECT nPersonId FROM Biz_BaniOrgaPerson WHERE nOrgaId IN (" + Orgas + "))",
                "DELETE FROM Biz_EvaluatePersonChanges WHERE nPersonId IN (SELECT nPersonId FROM Biz_EvaluateOrgaPerson WHERE nOrgaId IN (" + Orgas + "))",
                "DELETE FROM Biz_PersonPoint WHERE nType = 0 AND nPersonId IN (SELECT nPersonId FROM Biz_BaniOrgaPerson WHERE nOrgaId IN (" + Orgas + "))",
                "DELETE FROM Biz_PersonPoint WHERE nType = 1 AND nPersonId IN (SELECT nPersonId FROM Biz_EvaluateOrgaPerson WHERE nOrgaId IN (" + Orgas + "))",
                "DELETE FROM Biz_BaniOrgaPerson WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_EvaluateOrgaPerson WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_ConstructOrgaPerson WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_BaniOrgaPoints WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_EvaluateOrgaPoints WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_ConstructOrgaPoints WHERE nOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_ConstructDynamicCheck WHERE nConstructOrgaId IN (" + Orgas + ")",
                "DELETE FROM Biz_ProgramConstructOrgas WHERE nId BETWEEN 918901 AND 918999",
                "DELETE FROM Biz_AcceptLic WHERE nId BETWEEN 918901 AND 918999",
                "DELETE FROM Biz_LicenseMain WHERE nLicenseId BETWEEN 918901 AND 918999",
                "DELETE FROM Biz_Program WHERE nProgramId BETWEEN 918901 AND 918999",
                "DELETE FROM Biz_RemoveOrga WHERE nOrgaId BETWEEN 918901 AND 918999",
                "DELETE FROM Biz_BaniOrga WHERE nOrgaId BETWEEN 918901 AND 918999 OR sOrgaName LIKE 't18%'",
                "DELETE FROM Biz_EvaluateOrga WHERE nOrgaId BETWEEN 918901 AND 918999 OR sOrgaName LIKE 't18%'",
                "DELETE FROM Biz_ConstructOrga WHERE nOrgaId BETWEEN 918901 AND 918999 OR sOrgaName LIKE 't18%'",
                "DELETE FROM Sys_GrantTo WHERE nID BETWEEN 918950 AND 918969",
                "DELETE FROM Sys_Module WHERE nModuleID BETWEEN 918950 AND 918969");
        }
    }

    /// <summary>The texts of the grid rows whose cell <paramref name="column"/> holds one of the t18 names.</summary>
    private static List<string[]> Rows(Grid grid, int column)
    {
        // Each node becomes an array of trimmed cell texts, as wide as the first dynamic column
        // header. Only rows whose given cell starts with t18 are kept, so data already in the
        // database is ignored.
        return grid.View.Nodes.Cast<Node>()
            .Select(n => Enumerable.Range(0, grid.Header.DynamicColumnHeaders[0].Fields.Count).Select(i => Convert.ToString(n.Spans[0][i].Value).Trim()).ToArray())
            .Where(r => r[column].StartsWith("t18")).ToList();
    }

    /// <summary>The file the grid's export handed to the printer (the Print folder beside the program).</summary>
    private static string Exported(Grid grid, string title)
    {
        // Single fails the test unless exactly one printed file comes back.
        return Printed(() => new GridToExcel(grid) { TitleName = title, PageHead = "打印日期:" + BizVar.CurrentDateTime.ToShortDateString() }.Print()).Single();
    }

    /// <summary>
    /// 预览档案 of an integrity file form: it fills the Excel template into a file under TempletFiles\tmpfiles and
    /// hands that to the program registered for .xls (none here); returns the first six columns of rows 1–8.
    /// </summary>
    private static List<string[]> Preview(Form form, string orgaName)
    {
        // The returned rows are indexed from 0. sheet[0] is therefore the organisation row, and
        // sheet[3] to sheet[5] are the project and total rows the integrity tests check.
        return Sheet(Opened(() => Click(form, "btnpreview_Click"), orgaName), 8, 6);
    }

    private static string Document(WordTmplet document)
    {
        // A fresh GUID name per call keeps repeated runs from reading each other's file. The
        // finally block deletes the file even if writing or reading throws.
        string file = Path.Combine(Path.GetTempPath(), "t18-" + Guid.NewGuid().ToString("N") + ".doc");
        try
        {
            document.outfilepath(file);
            return File.ReadAllText(file, System.Text.Encoding.Default);
        }
        finally
        {
            File.Delete(file);
        }
    }

    // ---- 拆迁服务机构: relocation companies -------------------------------------------------------------

    [Fact]
    public void DeletingARelocationCompanyVoidsItsRowAndTheListDropsIt()
    {
        using (FrmBaniOrga list = new FrmBaniOrga())
        {
            Click(list, "FrmBaniOrga_Load");
            Grid grid = Get<Grid>(list, "gridBaniOrga");
            // Cell 2 shows the level name: seeded nLevel 7 and 8 display as 一级 and 二级. Ordinal
            // ordering keeps the expected order independent of culture.
            Assert.Equal(new[] { "t18动迁A|一级", "t18动迁B|二级" }, Rows(grid, 1).Select(r => r[1] + "|" + r[2]).OrderBy(r => r, StringComparer.Ordinal));
            Select(grid, 1, "t18动迁B");
            Press(list, "删除");
            Assert.Equal(new[] { "t18动迁A" }, Rows(grid, 1).Select(r => r[1]));
        }
        // Deleting only clears bVoid; the row itself stays.
        Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_BaniOrga WHERE nOrgaId = 918902"));
        // The confirmation comes first, and the OK answer from TestReply is what lets the deletion
        // go ahead.
        Assert.Equal(new[] { "确定删除动迁单位\"t18动迁B\"吗?", "动迁单位\"t18动迁B\"已删除!" }, messages);
    }

    /// <summary>Saves a member of staff through the dialog, as 新增 of the staff list of <paramref name="orga"/> opens it.</summary>
    private void AddBaniPerson(string orga, string name, string level, string licNo, string point)
    {
        // The note typed in txtPoint is stored in Biz_PersonPoint with nType 0, where the next
        // test reads it back.
        using (FrmAddOrModifyBaniPerson add = new FrmAddOrModifyBaniPerson(null))
        {
            add.currentWinType = PopupWindowType.Add;
            add.OutNOrgaid = orga;
            Click(add, "FrmAddOrModifyBaniPerson_Load");
            Type(add, "txtsPersonName", name);
            Type(add, "txtsLevel", level);
            Type(add, "txtsLicNo", licNo);
            Type(add, "txtPoint", point);
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    /// <summary>The staff list as 人员信息 of the company list opens it for t18动迁A.</summary>
    private static FrmBaniOrgaPerson BaniStaffOfA()
    {
        // These are the query, id and name the company list passes. The form's title and the name
        // column read below come from them. The caller disposes the returned form.
        FrmBaniOrgaPerson list = new FrmBaniOrgaPerson();
        list.OutSql = "select *,'t18动迁A' as sOrgaName from Biz_BaniOrgaPerson where nOrgaId = 918901 and bVoid <> 0";
        list.OutOrgaId = "918901";
        list.OutOrgaName = "t18动迁A";
        Click(list, "FrmBaniOrgaPerson_Load");
        return list;
    }

    [Fact]
    public void RelocationStaffAddedWithTheirIntegrityNotesAreListed()
    {
        AddBaniPerson("918901", "t18赵一", "中级", "DQ-1", "诚信良好");
        AddBaniPerson("918901", "t18钱二", "初级", "DQ-2", "按时上岗");

        using (FrmBaniOrgaPerson list = BaniStaffOfA())
        {
            Assert.Equal("动迁单位人员(t18动迁A)", list.Text);
            // Cell 2 is empty for both people, cell 3 holds the licence number, and cell 4 the
            // name from the extra column in OutSql.
            Assert.Equal(new[] { "t18赵一||DQ-1|t18动迁A", "t18钱二||DQ-2|t18动迁A" },
                Rows(Get<Grid>(list, "gridBaniOrgaPerson"), 1).Select(r => string.Join("|", r.Skip(1))).OrderBy(r => r, StringComparer.Ordinal));
        }
        // Each keeps its own note (诚信记录), the second as well as the first.
        Assert.Equal(new[] { "按时上岗", "诚信良好" }, Column("SELECT p.sPoint FROM Biz_PersonPoint p, Biz_BaniOrgaPerson a WHERE p.nType = 0 AND p.nPersonId = a.nPersonId AND a.nOrgaId = 918901 ORDER BY p.sPoint"));
        Assert.Equal(new[] { "新员工\"t18赵一\"已添加!", "新员工\"t18钱二\"已添加!" }, messages);
    }

    [Fact]
    public void RelocationStaffListGoesToTheSpreadsheet()
    {
        AddBaniPerson("918901", "t18赵一", "中级", "DQ-1", "");
        using (FrmBaniOrgaPerson list = BaniStaffOfA())
        {
            // 导出 hands the staff grid to GridToExcel; the file is the same whether it is saved or printed.
            string sheet = Exported(Get<Grid>(list, "gridBaniOrgaPerson"), "动迁人员");
            // The title, a column caption and both typed values must all appear in the exported
            // file's text.
            Assert.Contains("动迁人员", sheet);
            Assert.Contains("上岗证号", sheet);
            Assert.Contains("t18赵一", sheet);
            Assert.Contains("DQ-1", sheet);
        }
    }

    [Fact]
    public void ChangeRecordsOfAPersonAreListedAndTheTickedOnesDeleted()
    {
        AddBaniPerson("918901", "t18赵一", "初级", "DQ-1", "");
        // This is the company's only staff row, because the constructor seeds no relocation staff.
        string person = Scalar("SELECT nPersonId FROM Biz_BaniOrgaPerson WHERE nOrgaId = 918901");
        // These two records are written through the static helper after the add has already
        // written its own AddPerson record.
        FrmAddOrModifyBaniPerson.AddChangesRecord(person, PersonChangeType.PermitChange, "原资质:初级,新资质:中级");
        FrmAddOrModifyBaniPerson.AddChangesRecord(person, PersonChangeType.LicChange, "原上岗证号:DQ-1,新上岗证号:DQ-1A");
        // Clearing here leaves only the messages the change list raises.
        messages.Clear();

        // As 变更记录 of the relocation staff list opens it (type 1).
        using (FrmPersonChangeRecordList records = new FrmPersonChangeRecordList(1))
        {
            // The person id and name are set before Load, which puts the name in the title.
            records.nPersonId = person;
            records.sPersonName = "t18赵一";
            Click(records, "FrmPersonChangeRecordList_Load");
            Assert.Equal("人员变更记录(t18赵一)", records.Text);
            Grid grid = Get<Grid>(records, "gridmain");
            // Records are listed in the order they were written: the dialog's AddPerson record,
            // then the two added above.
            Assert.Equal(new[] { "AddPerson|添加此人信息", "PermitChange|原资质:初级,新资质:中级", "LicChange|原上岗证号:DQ-1,新上岗证号:DQ-1A" },
                grid.View.Nodes.Cast<Node>().Select(n => n.Spans[0][2].Value + "|" + n.Spans[0][3].Value));
            // All three carry the working date as their save date.
            Assert.Equal(20320615m, grid.View.Nodes.Cast<Node>().Select(n => Convert.ToDecimal(((DataRow)n.Tag)["nSaveDate"])).Distinct().Single());

            // Nothing ticked: nothing is deleted.
            Click(records, "tSbtnDelete_Click");
            Assert.Equal(new[] { "请选中项后删除!" }, messages);
            // With nothing ticked, the delete only warns and all three records stay.
            Assert.Equal(3, grid.View.Nodes.Count);

            // Two ticked: both go, in one batch.
            grid.View.Nodes[0].Spans[0][0].Value = true;
            grid.View.Nodes[2].Spans[0][0].Value = true;
            // Ticking nodes 0 and 2 removes the first and third records, leaving PermitChange in
            // the grid and in the table.
            Click(records, "tSbtnDelete_Click");
            Assert.Equal("PermitChange", Convert.ToString(grid.View.Nodes.Cast<Node>().Single().Spans[0][2].Value));
        }
        Assert.Equal(new[] { "PermitChange" }, Column("SELECT sChangeType FROM Biz_BaniPersonChanges WHERE nPersonId = " + person));
    }

    /// <summary>Saves an inspection of t18动迁A through the dialog, as 新增 of its 检查记录 opens it.</summary>
    private static void AddBaniInspection(string program, DateTime date, string check, string points, int disposeType)
    {
        // The company id is set through OutUse before the window type and Load. 添加 is this
        // dialog's adding type.
        using (FrmAddOrModifyBaniOrgaPoints add = new FrmAddOrModifyBaniOrgaPoints(null))
        {
            add.OutUse("918901");
            add.currentWinType = PopupWindowType.添加;
            Click(add, "FrmAddOrModifyBaniOrgaPoints_Load");
            // What the project picker hands back.
            Control picked = add.Controls.Find("txtProgram", true)[0];
            // Tag takes the program id and Text the name read from Biz_Program.
            picked.Tag = program;
            picked.Text = Scalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + program);
            ((DateTimePicker)add.Controls.Find("dTPnDate", true)[0]).Value = date;
            Type(add, "txtsCheck", check);
            Type(add, "txtsDispose", "整改");
            Type(add, "txtnPoits", points);
            // The disposal type picked here decides which points column of the integrity file the
            // entry is counted under.
            Pick(add, "cmbPingFen", disposeType.ToString());
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    [Fact]
    public void RelocationInspectionsAreSavedModifiedAndDeleted()
    {
        AddBaniInspection("918902", new DateTime(2032, 3, 10), "t18投诉", "-3", 2);
        AddBaniInspection("918901", new DateTime(2032, 5, 20), "t18误录", "9", 1);

        using (FrmBaniOrgaPoints list = new FrmBaniOrgaPoints())
        {
            // As 检查记录 of the company list opens it.
            list.Orgaid = "918901";
            list.OrgaName = "t18动迁A";
            Click(list, "FrmBaniOrgaPoints_Load");
            Grid grid = Get<Grid>(list, "gridBaniOrgaPoints");
            // Cells 1, 3 and 5 hold company, project and points, and points show two decimals (9
            // becomes 9.00). The expected order has the later inspection first and is not sorted,
            // so it relies on the list's own ordering.
            Assert.Equal(new[] { "t18动迁A|t18项目一|9.00", "t18动迁A|t18项目二|-3.00" }, Rows(grid, 1).Select(r => r[1] + "|" + r[3] + "|" + r[5]));

            // 修改 keeps the date (the dialog shows it but doesn't let it change).
            Node node = Select(grid, 3, "t18项目二");
            // The dialog opens on the typed row in the node's Tag. 编辑 is this dialog's modify
            // type.
            using (FrmAddOrModifyBaniOrgaPoints modify = new FrmAddOrModifyBaniOrgaPoints((Biz_BaniOrgaPoints.Biz_BaniOrgaPointsRow)node.Tag))
            {
                modify.currentWinType = PopupWindowType.编辑;
                Click(modify, "FrmAddOrModifyBaniOrgaPoints_Load");
                Assert.Equal(new DateTime(2032, 3, 10), ((DateTimePicker)modify.Controls.Find("dTPnDate", true)[0]).Value.Date);
                Type(modify, "txtnPoits", "-4");
                Click(modify, "btnOk_Click");
            }

            // Deleting the other inspection leaves only the modified one for the table check
            // below.
            Select(grid, 3, "t18项目一");
            Press(list, "删除");
            Assert.Equal(new[] { "t18项目二|-4.00" }, Rows(grid, 1).Select(r => r[3] + "|" + r[5]));
        }
        // The stored date is still the one first entered, while the points changed from -3 to
        // -4.00.
        Assert.Equal(new[] { "20320310|-4.00|t18投诉" }, Column("SELECT CONCAT(nDate, '|', nPoits, '|', sCheck) FROM Biz_BaniOrgaPoints WHERE nOrgaId = 918901"));
    }

    [Fact]
    public void RelocationIntegrityFileSumsTheYearsPointsOfTheCompanysProjects()
    {
        // Project one has -2 and -1 of type 1 in the working year and +5 from the year before.
        // Project two has -3 of type 2. Project three has -9 in the working year but was accepted
        // the year before.
        Exec("INSERT INTO Biz_BaniOrgaPoints (nId, nOrgaId, nProgId, nDate, nDisposeTypeId, nPoits) VALUES "
            + "(918901, 918901, 918901, 20320110, 1, -2), (918902, 918901, 918901, 20321231, 1, -1), (918903, 918901, 918902, 20320301, 2, -3), "
            + "(918904, 918901, 918901, 20310601, 3, 5), (918905, 918901, 918903, 20320301, 4, -9)");
        using (FrmBaniOrgaYearPoint form = new FrmBaniOrgaYearPoint())
        {
            // As 诚信档案 of the company list opens it.
            form.SetOrgaInfo("918901", "t18动迁A");
            Click(form, "FrmBaniOrgaYearPoint_Load");
            List<string[]> sheet = Preview(form, "t18动迁A");
            // Each project row has one points column per disposal type, then its sum. Project one
            // is -2 + -1 = -3 under type 1, and project two is -3 under type 2. The total 94
            // equals 100 plus the two counted sums (-6). The 0.## format makes stored forms such
            // as -3.00 compare as -3.
            Assert.Equal("t18动迁A", sheet[0][1]);
            // 一 and 二 ran in 2032, 三 was accepted in 2031; the 2031 point is not counted.
            Assert.Equal(new[] { "t18项目一|-3|0|0|0|-3", "t18项目二|0|-3|0|0|-3", "总分|||||94" },
                sheet.Skip(3).Take(3).Select(r => string.Join("|", r.Select(c => decimal.TryParse(c, out decimal d) ? d.ToString("0.##") : c))));
        }
    }

    // ---- 拆迁服务机构: evaluation firms ------------------------------------------------------------------

    [Fact]
    public void EvaluationFirmIsAddedListedAndDeletedAsVoid()
    {
        using (FrmAddOrModifyEvaluateOrga add = new FrmAddOrModifyEvaluateOrga(null))
        {
            // AddNewWindow is this dialog's adding type, and level value 2 is listed below as 二级.
            add.currentWinType = PopupWindowType.AddNewWindow;
            Click(add, "FrmAddOrModifyEvaluateOrga_Load");
            Type(add, "txtsOrgaName", "t18评估C");
            Type(add, "txtsRepresentative", "孙法人");
            Type(add, "txtsTel", "5550009");
            Type(add, "txtsAddress", "评估路9号");
            Pick(add, "cmbEvaluateOrgaLevel", "2");
            // Without the number of qualified staff it isn't saved.
            Click(add, "btnOk_Click");
            // The first press saves nothing. The second press, after the staff number is typed,
            // saves the firm.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Biz_EvaluateOrga WHERE sOrgaName = 't18评估C'"));
            Type(add, "txtnPersonNum", "7");
            Click(add, "btnOk_Click");
        }
        using (FrmEvaluateOrga list = new FrmEvaluateOrga())
        {
            Click(list, "FrmEvaluateOrga_Load");
            Grid grid = Get<Grid>(list, "gridEvaluateOrga");
            Assert.Contains("t18评估C|孙法人|5550009|评估路9号|二级", Rows(grid, 1).Select(r => string.Join("|", r.Skip(1))));
            Select(grid, 1, "t18评估C");
            Press(list, "删除");
            Assert.DoesNotContain(Rows(grid, 1), r => r[1] == "t18评估C");
        }
        // The deleted firm keeps its row, with bVoid 0 and the staff number 7 it was saved with.
        Assert.Equal("0|7", Scalar("SELECT CONCAT(bVoid, '|', nPersonNum) FROM Biz_EvaluateOrga WHERE sOrgaName = 't18评估C'"));
        // The expected order is the missing-number warning, the add, the delete confirmation
        // answered OK, then the delete.
        Assert.Equal(new[] { "请输入评估人数!", "新单位\"t18评估C\"已添加!", "确定删除评估单位\"t18评估C\"吗?", "评估单位\"t18评估C\"已删除!" }, messages);
    }

    /// <summary>Saves an appraiser through the dialog, as 新增 of the staff list of t18评估A opens it.</summary>
    private static void AddEvaluatePerson(string name, string level, string licNo, string point)
    {
        // 新增 is this dialog's adding type. The typed note is stored in Biz_PersonPoint with nType
        // 1.
        using (FrmAddOrModifyEvaluatePerson add = new FrmAddOrModifyEvaluatePerson(null))
        {
            add.OutNOrgaid = "918901";
            add.currentWinType = PopupWindowType.新增;
            Click(add, "FrmAddOrModifyEvaluatePerson_Load");
            Type(add, "txtsPersonName", name);
            Type(add, "txtsLevel", level);
            Type(add, "txtsLicNo", licNo);
            Type(add, "txtPoint", point);
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    /// <summary>
    /// The appraiser list is opened the way 人员信息 of the firm list opens it for t18评估A. The caller
    /// disposes the returned form.
    /// </summary>
    private static FrmEvaluateOrgaPerson EvaluateStaffOfA()
    {
        FrmEvaluateOrgaPerson list = new FrmEvaluateOrgaPerson();
        list.OutSql = "select *,'t18评估A' as sOrgaName from Biz_EvaluateOrgaPerson where nOrgaId = 918901 and bVoid <> 0";
        list.OutOrgaId = "918901";
        list.OutOrgaName = "t18评估A";
        Click(list, "FrmEvaluateOrgaPerson_Load");
        return list;
    }

    [Fact]
    public void AppraisersAddedWithTheirIntegrityNotesAreListed()
    {
        AddEvaluatePerson("t18冯一", "注册估价师", "PG-1", "无不良记录");
        AddEvaluatePerson("t18陈二", "估价员", "PG-2", "新入职");
        using (FrmEvaluateOrgaPerson list = EvaluateStaffOfA())
        {
            // Cells 1, 3 and 4 hold name, licence number and firm.
            Assert.Equal(new[] { "t18冯一|PG-1|t18评估A", "t18陈二|PG-2|t18评估A" },
                Rows(Get<Grid>(list, "gridEvaluateOrgaPerson"), 1).Select(r => r[1] + "|" + r[3] + "|" + r[4]).OrderBy(r => r, StringComparer.Ordinal));
        }
        Assert.Equal(new[] { "新入职", "无不良记录" }, Column("SELECT p.sPoint FROM Biz_PersonPoint p, Biz_EvaluateOrgaPerson a WHERE p.nType = 1 AND p.nPersonId = a.nPersonId AND a.nOrgaId = 918901 ORDER BY p.sPoint"));
        // Each person gets one change record, and both have the same type and text, so DISTINCT
        // folds them into one. Appraiser change types are stored as words, where relocation ones
        // use the enum names.
        Assert.Equal(new[] { "其他|添加此人信息" }, Column("SELECT DISTINCT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_EvaluatePersonChanges WHERE nPersonId IN (SELECT nPersonId FROM Biz_EvaluateOrgaPerson WHERE nOrgaId = 918901)"));
    }

    [Fact]
    public void AppraiserListGoesToTheSpreadsheet()
    {
        AddEvaluatePerson("t18冯一", "注册估价师", "PG-1", "");
        using (FrmEvaluateOrgaPerson list = EvaluateStaffOfA())
        {
            // The export runs through the same GridToExcel path as the relocation staff, with its
            // own title.
            string sheet = Exported(Get<Grid>(list, "gridEvaluateOrgaPerson"), "评估人员");
            Assert.Contains("评估人员", sheet);
            Assert.Contains("t18冯一", sheet);
            Assert.Contains("PG-1", sheet);
        }
    }

    /// <summary>Saves an inspection of t18评估A through the dialog, as 新增 of its 检查记录 opens it.</summary>
    private static void AddEvaluateInspection(string program, DateTime date, string check, string points, int disposeType)
    {
        using (FrmAddOrModifyEvaluateOrgaPoints add = new FrmAddOrModifyEvaluateOrgaPoints(null))
        {
            add.OutUse("918901");
            // AddWindow is this dialog's adding type.
            add.currentWinType = PopupWindowType.AddWindow;
            Click(add, "FrmAddOrModifyEvaluateOrgaPoints_Load");
            Control picked = add.Controls.Find("txtProgram", true)[0];
            picked.Tag = program;
            picked.Text = Scalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + program);
            ((DateTimePicker)add.Controls.Find("dTPnDate", true)[0]).Value = date;
            Type(add, "txtsCheck", check);
            Type(add, "txtnPoits", points);
            Pick(add, "cmbPingFen", disposeType.ToString());
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    [Fact]
    public void EvaluationInspectionsAreSavedAndModifiedKeepingTheirDate()
    {
        // -1.5 keeps its fraction. It is later modified to -2.5 and listed as -2.50.
        AddEvaluateInspection("918901", new DateTime(2032, 2, 1), "t18报告规范", "-1.5", 1);
        using (FrmEvaluateOrgaPoints list = new FrmEvaluateOrgaPoints())
        {
            list.Orgaid = "918901";
            list.OrgaName = "t18评估A";
            Click(list, "FrmEvaluateOrgaPoints_Load");
            Grid grid = Get<Grid>(list, "gridEvaluateOrgaPoints");
            // The node is found by project name in cell 3.
            Node node = Select(grid, 3, "t18项目一");
            using (FrmAddOrModifyEvaluateOrgaPoints modify = new FrmAddOrModifyEvaluateOrgaPoints((Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsRow)node.Tag))
            {
                modify.currentWinType = PopupWindowType.ModifyWindow;
                Click(modify, "FrmAddOrModifyEvaluateOrgaPoints_Load");
                Type(modify, "txtnPoits", "-2.5");
                Click(modify, "btnOk_Click");
            }
            // The list is reloaded through its fill handler. Cell 7 holds the points and cell 4
            // the check text.
            Click(list, "FillGridEvaluateOrgaPoints");
            Assert.Equal(new[] { "t18评估A|t18项目一|t18报告规范|-2.50" }, Rows(grid, 1).Select(r => r[1] + "|" + r[3] + "|" + r[4] + "|" + r[7]));
        }
        // The stored date is still the one first entered, although the row was modified.
        Assert.Equal("20320201", Scalar("SELECT nDate FROM Biz_EvaluateOrgaPoints WHERE nOrgaId = 918901"));
    }

    [Fact]
    public void EvaluationIntegrityFileSumsTheYearsPointsOfTheFirmsProjects()
    {
        // Project one has -2.5 of type 1 and project two has -4 of type 2, both in the working
        // year. The +2 is from the year before and is not counted.
        Exec("INSERT INTO Biz_EvaluateOrgaPoints (nId, nOrgaId, nProgId, nDate, nDisposeTypeId, nPoits) VALUES "
            + "(918901, 918901, 918901, 20320110, 1, -2.5), (918902, 918901, 918902, 20320613, 2, -4), (918903, 918901, 918901, 20311213, 3, 2)");
        using (FrmEvaluateOrgaYearPoint form = new FrmEvaluateOrgaYearPoint())
        {
            form.SetOrgaInfo("918901", "t18评估A");
            Click(form, "FrmEvaluateOrgaYearPoint_Load");
            List<string[]> sheet = Preview(form, "t18评估A");
            Assert.Equal("t18评估A", sheet[0][1]);
            // The sums are -2.5 and -4, and the total 93.5 equals 100 + (-2.5) + (-4).
            Assert.Equal(new[] { "t18项目一|-2.5|0|0|0|-2.5", "t18项目二|0|-4|0|0|-4", "总分|||||93.5" },
                sheet.Skip(3).Take(3).Select(r => string.Join("|", r.Select(c => decimal.TryParse(c, out decimal d) ? d.ToString("0.##") : c))));
        }
    }

    // ---- 拆房施工单位 ----------------------------------------------------------------------------------

    [Fact]
    public void ConstructionCompanyIsAddedListedAndDeletedAsVoid()
    {
        using (FrmAddOrModifyConstructOrga add = new FrmAddOrModifyConstructOrga(null))
        {
            // New is this dialog's adding type. The first OK press, with no name typed, only warns
            // and saves nothing.
            add.currentWinType = PopupWindowType.New;
            Click(add, "FrmAddOrModifyConstructOrga_Load");
            Click(add, "btnOk_Click");
            Type(add, "txtsOrgaName", "t18施工C");
            Type(add, "txtsRepresentative", "郑法人");
            Type(add, "txtsTel", "5550008");
            Click(add, "btnOk_Click");
        }
        using (FrmConstructOrga list = new FrmConstructOrga())
        {
            Click(list, "FrmConstructOrga_Load");
            Grid grid = Get<Grid>(list, "gridConstructOrga");
            // Cells 1 to 3 hold name, representative and telephone.
            Assert.Contains("t18施工C|郑法人|5550008", Rows(grid, 1).Select(r => r[1] + "|" + r[2] + "|" + r[3]));
            Select(grid, 1, "t18施工C");
            Press(list, "删除");
            Assert.DoesNotContain(Rows(grid, 1), r => r[1] == "t18施工C");
        }
        // The deleted company's row stays, with bVoid 0.
        Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_ConstructOrga WHERE sOrgaName = 't18施工C'"));
        // Unlike the relocation messages, the construction add and delete messages do not name the
        // company.
        Assert.Equal(new[] { "请输入单位名称!", "新单位已添加!", "确定删除施工单位\"t18施工C\"吗?", "施工单位已删除!" }, messages);
    }

    [Fact]
    public void DeletingASafetyManagerVoidsItsRowAndTheListDropsIt()
    {
        using (FrmConstructOrgaPerson list = new FrmConstructOrgaPerson())
        {
            Click(list, "FrmConstructOrgaPerson_Load");
            Grid grid = Get<Grid>(list, "gridConstructOrgaPerson");
            // Both seeded people of t18施工A are listed, with the company name in cell 4.
            Assert.Equal(new[] { "t18安全员|t18施工A", "t18监督员|t18施工A" }, Rows(grid, 1).Select(r => r[1] + "|" + r[4]).OrderBy(r => r, StringComparer.Ordinal));
            Select(grid, 1, "t18监督员");
            Press(list, "删除");
            Assert.Equal(new[] { "t18安全员" }, Rows(grid, 1).Select(r => r[1]));
        }
        // Only person 918902 is voided; the other stays in the list.
        Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_ConstructOrgaPerson WHERE nPersonId = 918902"));
    }

    [Fact]
    public void ConstructionInspectionModifiedKeepsItsDate()
    {
        // sCheck holds three texts joined by $$$$. The dialog shows the second in txtsCooperate
        // and writes txtsOther back as the third.
        Exec("INSERT INTO Biz_ConstructOrgaPoints (nId, nOrgaId, nProgId, nDate, sCheck) VALUES (918901, 918901, 918902, 20320613, 't18扬尘超标$$$$整改及时$$$$无')");
        using (FrmConstructOrgaPoints list = new FrmConstructOrgaPoints())
        {
            list.Orgaid = "918901";
            Click(list, "FrmConstructOrgaPoints_Load");
            Grid grid = Get<Grid>(list, "gridConstructOrgaPoints");
            Node node = Select(grid, 1, "t18施工A");
            using (FrmAddOrModifyConstructOrgaPoints modify = new FrmAddOrModifyConstructOrgaPoints((Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsRow)node.Tag))
            {
                modify.currentWinType = PopupWindowType.修改;
                Click(modify, "FrmAddOrModifyConstructOrgaPoints_Load");
                Assert.Equal("整改及时", modify.Controls.Find("txtsCooperate", true)[0].Text);
                Type(modify, "txtsOther", "已洒水降尘");
                Click(modify, "btnOk_Click");
            }
        }
        // The date is unchanged, and only the third part of sCheck is replaced.
        Assert.Equal("20320613|t18扬尘超标$$$$整改及时$$$$已洒水降尘", Scalar("SELECT CONCAT(nDate, '|', sCheck) FROM Biz_ConstructOrgaPoints WHERE nId = 918901"));
    }

    [Fact]
    public void ConstructionIntegrityFileHoldsTheInspectionsOfThePeriodByProject()
    {
        // Two inspections fall in the working year, on different projects, and a third is from the
        // year before.
        Exec("INSERT INTO Biz_ConstructOrgaPoints (nId, nOrgaId, nProgId, nDate, sCheck) VALUES "
            + "(918901, 918901, 918901, 20321213, '拆除有序$$$$配合良好$$$$围挡完好'), (918902, 918901, 918902, 20320613, '扬尘超标$$$$整改及时$$$$无'), "
            + "(918903, 918901, 918901, 20311213, '旧年检查$$$$旧年配合$$$$旧年其他')");
        using (FrmConstructOrgaPoint form = new FrmConstructOrgaPoint())
        {
            // As 诚信档案 of the construction company list opens it.
            form.ConstructOrgaId = "918901";
            form.ConstructOrgaName = "t18施工A";
            // Load runs only after both company properties are set.
            Click(form, "FrmConstructOrgaPoint_Load");
            // 导出档案 writes this document where the save dialog points.
            string document = Document(new W22(form.Controls.Find("txtConstructOrga", true)[0].Tag.ToString(),
                Get<DateTimePicker>(form, "dTPBeginCheckDate").Value, Get<DateTimePicker>(form, "dTPEndCheckDate").Value));
            // The document is built from the company id kept in the Tag of txtConstructOrga and
            // from the begin and end pickers, the same way 导出档案 builds it.
            Assert.Contains(Rtf("t18施工A"), document);
            Assert.Contains(Rtf("吴法人"), document);
            // Projects are numbered in the order of their inspection dates: project two's earlier
            // inspection comes first as 一, project one's as 二. The literal \par sits between
            // escaped texts because only the text parts are passed through Rtf.
            Assert.Contains(Rtf("一、项目：t18项目二") + "\\par  1.20320613" + Rtf("检查"), document);
            Assert.Contains(Rtf("二、项目：t18项目一") + "\\par  1.20321213" + Rtf("检查"), document);
            Assert.Contains(Rtf("配合情况: 整改及时"), document);
            // The previous year's inspection falls outside the period, so none of its texts
            // appear.
            Assert.DoesNotContain(Rtf("旧年"), document);
        }
    }

    /// <summary>Saves a dynamic inspection of t18施工A through the dialog, as 新增 opens it, ticking items <paramref name="items"/>.</summary>
    private static void AddDynamicCheck(string program, DateTime date, string persons, params int[] items)
    {
        // items are indexes into clbCheckItems. The report marks each ticked item with √ and each
        // unticked one with □.
        using (FrmAddOrModifyConstructDynamicCheck add = new FrmAddOrModifyConstructDynamicCheck(null))
        {
            add.currentWinType = PopupWindowType.Add;
            Click(add, "FrmAddOrModifyConstructDynamicCheck_Load");
            // What the contractor and project pickers hand back.
            Control orga = add.Controls.Find("txtConstructOrga", true)[0];
            // The contractor goes in by id in Tag and name in Text, the same way the program does
            // below.
            orga.Tag = "918901";
            orga.Text = "t18施工A";
            Control picked = add.Controls.Find("txtProgram", true)[0];
            picked.Tag = program;
            picked.Text = Scalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + program);
            ((DateTimePicker)add.Controls.Find("dTPdCheckDate", true)[0]).Value = date;
            CheckedListBox list = (CheckedListBox)add.Controls.Find("clbCheckItems", true)[0];
            foreach (int item in items)
            {
                list.SetItemChecked(item, true);
            }
            Type(add, "txtsHowDis", "东侧围挡缺口");
            Type(add, "txtsPersons", persons);
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    [Fact]
    public void DeletingADynamicInspectionVoidsItAndTheListDropsIt()
    {
        AddDynamicCheck("918901", new DateTime(2032, 6, 1), "t18王五", 0);
        AddDynamicCheck("918902", new DateTime(2032, 6, 2), "t18误录", 1);
        using (FrmConstructDynamicCheck list = new FrmConstructDynamicCheck())
        {
            Click(list, "FrmConstructDynamicCheck_Load");
            Grid grid = Get<Grid>(list, "gridConstructDynamicCheck");
            // Cell 4 holds the persons text, which is what tells the two rows apart.
            Assert.Equal(new[] { "t18项目一|t18王五", "t18项目二|t18误录" }, Rows(grid, 1).Select(r => r[1] + "|" + r[4]).OrderBy(r => r, StringComparer.Ordinal));
            Select(grid, 4, "t18误录");
            // This list deletes through its toolbar handler directly rather than through Press.
            Click(list, "tSBtnDelete_Click");
            Assert.Equal(new[] { "t18王五" }, Rows(grid, 1).Select(r => r[4]));
        }
        // ORDER BY bVoid puts the voided row (0) before the remaining one (1).
        Assert.Equal(new[] { "0|t18误录", "1|t18王五" }, Column("SELECT CONCAT(bVoid, '|', sPersons) FROM Biz_ConstructDynamicCheck WHERE nConstructOrgaId = 918901 ORDER BY bVoid"));
    }

    [Fact]
    public void DynamicInspectionReportHoldsTheSiteTheCompanyAndTheTickedItems()
    {
        AddDynamicCheck("918901", new DateTime(2032, 6, 1), "t18王五", 0, 2);
        // This is the company's only dynamic inspection, because the constructor seeds none.
        string id = Scalar("SELECT nid FROM Biz_ConstructDynamicCheck WHERE nConstructOrgaId = 918901");
        // 导出 and 预览 both fill W23 for the selected row.
        string document = Document(new W23(id));
        Assert.Contains(Rtf("2032年6月1日"), document);
        Assert.Contains(Rtf("t18项目一"), document);
        Assert.Contains(Rtf("t18拆迁人"), document);
        // The licence number comes from program one's licence row: year 2032 with yearly number
        // 91, padded to 091.
        Assert.Contains(Rtf("(2032)第091号"), document);
        // This is program one's sAreaEast value.
        Assert.Contains(Rtf("东河"), document);
        // The safety person and telephone come from nPersonId 918901 in program one's link row.
        Assert.Contains(Rtf("t18安全员 5550001"), document);
        Assert.Contains(Rtf("t18施工A"), document);
        // The company's representative and telephone, from its seeded row.
        Assert.Contains(Rtf("吴法人 5550002"), document);
        // Items 0 and 2 were ticked and item 1 was not.
        Assert.Contains(Rtf("√许可证件公示; □安全防护措施; √扬尘污染防治;"), document);
        Assert.Contains(Rtf("东侧围挡缺口"), document);
        // Only the add confirmations may have been raised.
        Assert.Empty(messages.Where(m => m != "新信息已添加!"));
    }

    [Fact]
    public void DoubleClickingATabOfTheServiceContainerClosesThatTabOnly()
    {
        // admin's rights on the two container buttons, as 权限管理 grants a module.
        Exec("INSERT INTO Sys_Module (nModuleID, sModuleCnName, sModuleEnName, sFatherModuleEnName) VALUES (918960, '动迁单位', 'FrmBaniOrga', ''), (918961, '动迁人员', 'FrmBaniOrgaPerson', '')",
            "INSERT INTO Sys_GrantTo (nID, sName, nType, sModuleID, bVoid) VALUES (918960, 'admin', 1, '918960', 1), (918961, 'admin', 1, '918961', 1)");
        // The two modules and grants use ids 918960 and 918961. These are inside the range CleanUp
        // removes and apart from the nine rights the constructor grants.
        using (FrmServiceOrgaStart main = new FrmServiceOrgaStart())
        {
            Click(main, "toolBaniOrga_Click");
            Click(main, "toolBaniPerson_Click");
            Agile.WinForm.DotNetMagic.Controls.TabControl tabs = Get<Agile.WinForm.DotNetMagic.Controls.TabControl>(main, "tc");
            Agile.WinForm.DotNetMagic.Controls.TabPage first = Get<Agile.WinForm.DotNetMagic.Controls.TabPage>(main, "tpFrmBaniOrga");
            first.Selected = true;
            // The double-click handler is called with the tab control and the first page, which
            // was just selected.
            Call(main, "tc_DoubleClickTab", tabs, first);
            // Only the staff page remains. Its form is still alive, while the company form has
            // been disposed.
            Assert.Equal(new[] { Get<Form>(main, "frmBaniOrgaPerson").Text }, ((TabControl)tabs).TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.True(Get<Form>(main, "frmBaniOrga").IsDisposed);
            Assert.False(Get<Form>(main, "frmBaniOrgaPerson").IsDisposed);
        }
    }

    // ---- the rules the jobs rest on ----------------------------------------------------------------

    [Fact]
    public void StaffChangesAndDeletionWriteTheirChangeRecords()
    {
        AddBaniPerson("918901", "t18钱二", "初级", "DQ-2", "");
        using (FrmBaniOrgaPerson list = BaniStaffOfA())
        {
            Grid grid = Get<Grid>(list, "gridBaniOrgaPerson");
            Node node = Select(grid, 1, "t18钱二");
            using (FrmAddOrModifyBaniPerson modify = new FrmAddOrModifyBaniPerson((Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow)node.Tag))
            {
                modify.OutNOrgaid = "918901";
                modify.currentWinType = PopupWindowType.Modify;
                Click(modify, "FrmAddOrModifyBaniPerson_Load");
                Type(modify, "txtsLevel", "中级");
                Type(modify, "txtsLicNo", "DQ-2A");
                // Choosing 918902 in cmbBaniOrga moves the person to t18动迁B.
                Pick(modify, "cmbBaniOrga", "918902");
                Click(modify, "btnOk_Click");
            }
            string person = Scalar("SELECT nPersonId FROM Biz_BaniOrgaPerson WHERE sPersonName = 't18钱二'");
            // One modify writes one record per changed field, in the order level, company, licence
            // number, after the AddPerson record written by the add.
            Assert.Equal(new[] { "AddPerson|添加此人信息", "PermitChange|原资质:初级,新资质:中级", "UitChange|原单位:t18动迁A,新单位:t18动迁B", "LicChange|原上岗证号:DQ-2,新上岗证号:DQ-2A" },
                Column("SELECT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_BaniPersonChanges WHERE nPersonId = " + person + " ORDER BY nId"));

        }
        // Deleting keeps the row, voided, and records it; here from 动迁人员, the list of all staff.
        using (FrmBaniOrgaPerson all = new FrmBaniOrgaPerson())
        {
            // Loaded without OutSql, the list shows staff of every company; only the moved person
            // carries a t18 name.
            Click(all, "FrmBaniOrgaPerson_Load");
            Grid grid = Get<Grid>(all, "gridBaniOrgaPerson");
            Assert.Equal(new[] { "t18钱二|DQ-2A|t18动迁B" }, Rows(grid, 1).Select(r => r[1] + "|" + r[3] + "|" + r[4]));
            Select(grid, 1, "t18钱二");
            Press(all, "删除");
            Assert.Empty(Rows(grid, 1));
            string person = Scalar("SELECT nPersonId FROM Biz_BaniOrgaPerson WHERE sPersonName = 't18钱二'");
            Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_BaniOrgaPerson WHERE nPersonId = " + person));
            // ORDER BY nId DESC makes Scalar read the newest record, the one written by the
            // delete.
            Assert.Equal("Other|删除此人信息", Scalar("SELECT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_BaniPersonChanges WHERE nPersonId = " + person + " ORDER BY nId DESC"));
        }

        AddEvaluatePerson("t18陈二", "估价员", "PG-2", "");
        using (FrmEvaluateOrgaPerson list = EvaluateStaffOfA())
        {
            Grid grid = Get<Grid>(list, "gridEvaluateOrgaPerson");
            using (FrmAddOrModifyEvaluatePerson modify = new FrmAddOrModifyEvaluatePerson((Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow)Select(grid, 1, "t18陈二").Tag))
            {
                modify.OutNOrgaid = "918901";
                modify.currentWinType = PopupWindowType.修改;
                Click(modify, "FrmAddOrModifyEvaluatePerson_Load");
                Type(modify, "txtsLevel", "助理估价师");
                Click(modify, "btnOk_Click");
            }
            // The list is reloaded so the selection and delete act on the modified row.
            Click(list, "FillGridEvaluateOrgaPerson");
            Select(grid, 1, "t18陈二");
            Press(list, "删除");
            Assert.Empty(Rows(grid, 1));
            string person = Scalar("SELECT nPersonId FROM Biz_EvaluateOrgaPerson WHERE sPersonName = 't18陈二'");
            Assert.Equal("0", Scalar("SELECT bVoid FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + person));
            // Three records in nId order: the add, the level change and the delete.
            Assert.Equal(new[] { "其他|添加此人信息", "资质变更|原资质:估价员,新资质:助理估价师", "删除|删除此人信息" },
                Column("SELECT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_EvaluatePersonChanges WHERE nPersonId = " + person + " ORDER BY nId"));
        }
    }

    [Fact]
    public void StaffStoredWithoutLevelOrLicenceNumberKeepTheirChangeRecords()
    {
        // These rows are inserted with the level and licence columns left unset, and the appraiser
        // with no licence number.
        Exec("INSERT INTO Biz_BaniOrgaPerson (nPersonId, bVoid, nOrgaId, sPersonName) VALUES (918901, 1, 918901, 't18孙三')",
            "INSERT INTO Biz_EvaluateOrgaPerson (nPersonId, bVoid, nOrgaId, sPersonName, sLevel) VALUES (918901, 1, 918901, 't18李四', '估价员')");
        using (FrmBaniOrgaPerson list = BaniStaffOfA())
        {
            using (FrmAddOrModifyBaniPerson modify = new FrmAddOrModifyBaniPerson((Biz_BaniOrgaPerson.Biz_BaniOrgaPersonRow)Select(Get<Grid>(list, "gridBaniOrgaPerson"), 1, "t18孙三").Tag))
            {
                modify.OutNOrgaid = "918901";
                modify.currentWinType = PopupWindowType.Modify;
                Click(modify, "FrmAddOrModifyBaniPerson_Load");
                Type(modify, "txtsLevel", "初级");
                Type(modify, "txtsLicNo", "DQ-3");
                Type(modify, "txtPoint", "补录");
                Click(modify, "btnOk_Click");
                Assert.Equal(DialogResult.OK, modify.DialogResult);
            }
        }
        // Each record shows the old value as empty, with 原资质: followed directly by the comma.
        Assert.Equal(new[] { "PermitChange|原资质:,新资质:初级", "LicChange|原上岗证号:,新上岗证号:DQ-3" },
            Column("SELECT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_BaniPersonChanges WHERE nPersonId = 918901 ORDER BY nId"));
        // The note typed during the modify is stored even though the person had none before.
        Assert.Equal("补录", Scalar("SELECT sPoint FROM Biz_PersonPoint WHERE nType = 0 AND nPersonId = 918901"));

        using (FrmEvaluateOrgaPerson list = EvaluateStaffOfA())
        {
            using (FrmAddOrModifyEvaluatePerson modify = new FrmAddOrModifyEvaluatePerson((Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonRow)Select(Get<Grid>(list, "gridEvaluateOrgaPerson"), 1, "t18李四").Tag))
            {
                modify.OutNOrgaid = "918901";
                modify.currentWinType = PopupWindowType.修改;
                Click(modify, "FrmAddOrModifyEvaluatePerson_Load");
                Type(modify, "txtsLicNo", "PG-4");
                Type(modify, "txtPoint", "补录");
                Click(modify, "btnOk_Click");
                Assert.Equal(DialogResult.OK, modify.DialogResult);
            }
        }
        // The appraiser's level is unchanged, so only the licence change is recorded.
        Assert.Equal(new[] { "上岗证变更|原上岗证号:,新上岗证号:PG-4" },
            Column("SELECT CONCAT(sChangeType, '|', sChangeDesc) FROM Biz_EvaluatePersonChanges WHERE nPersonId = 918901 ORDER BY nId"));
        Assert.Equal("补录", Scalar("SELECT sPoint FROM Biz_PersonPoint WHERE nType = 1 AND nPersonId = 918901"));
        Assert.Equal(new[] { "员工\"t18孙三\"的信息已修改!", "员工\"t18李四\"的信息已修改!" }, messages);
    }

    [Fact]
    public void InspectionQueryFiltersByDateRangeAndCompanyName()
    {
        // Company A has one inspection outside June and one inside it; company B has one inside
        // June.
        Exec("INSERT INTO Biz_BaniOrgaPoints (nId, nOrgaId, nProgId, nDate, nDisposeTypeId, nPoits, sCheck) VALUES "
            + "(918901, 918901, 918901, 20320110, 1, -1, 't18一月'), (918902, 918901, 918901, 20320613, 1, -2, 't18六月'), (918903, 918902, 918901, 20320614, 1, -3, 't18乙六月')");

        using (FrmOrgaCheckQuery query = new FrmOrgaCheckQuery())
        {
            query.currentOrgaType = FrmOrgaCheckQuery.OrgaType.动迁;
            Click(query, "FrmOrgaCheckQuery_Load");
            Assert.Equal("动迁检查查询", query.Text);
            CheckBox byOrga = Get<CheckBox>(query, "chkOrga");
            CheckBox byDate = Get<CheckBox>(query, "chkCheckDate");

            // No condition, or the company condition without a company: the query isn't taken.
            byOrga.Checked = false;
            // With no condition checked the press warns. Checking the company box with no company
            // chosen gives the second warning. Neither press closes the dialog with OK.
            Click(query, "btnOk_Click");
            byOrga.Checked = true;
            Click(query, "btnOk_Click");
            Assert.Equal(new[] { "请至少选择一个条件!", "请选择拆房单位!" }, messages);
            Assert.NotEqual(DialogResult.OK, query.DialogResult);

            // June 2032, for the companies whose name holds "t18动迁".
            byOrga.Checked = true;
            // The chosen company id goes in Tag and the name text in Text.
            Control orga = query.Controls.Find("gTBOrga", true)[0];
            orga.Tag = "918901";
            orga.Text = "t18动迁";
            byDate.Checked = true;
            Get<DateTimePicker>(query, "dTPBeginDate").Value = new DateTime(2032, 6, 1);
            Get<DateTimePicker>(query, "dTPEndDate").Value = new DateTime(2032, 6, 30);
            Click(query, "btnOk_Click");
            Assert.Equal(DialogResult.OK, query.DialogResult);
            // The begin and end dates come back as yyyymmdd strings.
            Assert.Equal(new[] { "918901", "t18动迁", "20320601", "20320630" },
                new[] { query.RetValue.OrgaId, query.RetValue.OrgaName, query.RetValue.BeginDate, query.RetValue.EndDate });

            // 查询 of the inspection list applies it.
            using (FrmBaniOrgaPoints list = new FrmBaniOrgaPoints())
            {
                Click(list, "FrmBaniOrgaPoints_Load");
                // QueryPara is set after Load, and then the grid is refilled. B's row is listed
                // too, although Tag holds only A's id, so the company filter goes by the name
                // text. A's out-of-range row is dropped by the dates.
                Set(list, "QueryPara", query.RetValue);
                Click(list, "FillGridBaniOrgaPoints");
                Assert.Equal(new[] { "t18动迁A|-2.00", "t18动迁B|-3.00" },
                    Rows(Get<Grid>(list, "gridBaniOrgaPoints"), 1).Select(r => r[1] + "|" + r[5]).OrderBy(r => r, StringComparer.Ordinal));
            }
        }
    }

    [Fact]
    public void IntegrityFileWantsOneCompany()
    {
        using (FrmBaniOrgaYearPoint form = new FrmBaniOrgaYearPoint())
        {
            Click(form, "FrmBaniOrgaYearPoint_Load");
            // Previewing with no company set gives the first warning.
            Click(form, "btnpreview_Click");
            // Two comma-separated ids give the second warning when OK is pressed.
            form.SetOrgaInfo("918901,918902", "t18动迁A,t18动迁B");
            Click(form, "btnOk_Click");
        }
        using (FrmConstructOrgaPoint form = new FrmConstructOrgaPoint())
        {
            Click(form, "FrmConstructOrgaPoint_Load");
            // The construction form with no company gives the third warning.
            Click(form, "btnOk_Click");
        }
        Assert.Equal(new[] { "请一个动迁单位!", "每次只能选择一个单位!", "请选择一个施工单位!" }, messages);
    }
}
