/*
 * Runs the query and report forms against a shared database and checks what each produces. The
 * constructor logs in, records every message box in a list, fixes the working date and user,
 * clears the id range and inserts a small fixture of organisations, three projects, licence cases,
 * licences and acceptance rows. Each test builds a form, calls its handlers by name, and checks
 * the grid rows, the printed sheet or the previewed report, matching only rows that carry "t19".
 * Dispose clears the range again, so every test starts from the same fixture whatever order xUnit
 * runs them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business.Query;
using Business.Report;
using Common;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The query (综合查询) and report (统计分析与报表) jobs: each form as its container makes it, loaded and its handlers
/// run on the rows the licence, acceptance and organisation steps leave. The working date is 2031-06-15 and every
/// row is one of 919501–919599, so that the other rows of the shared database don't meet the checks.
/// </summary>
public class QueryReportJobTests : IDisposable
{
    /// <summary>
    /// The expiry checks count days from this date: 20310614 counts as ended, and 20310729 is 44
    /// days ahead.
    /// </summary>
    private static readonly DateTime Today = new DateTime(2031, 6, 15);
    /// <summary>
    /// Message box texts in the order they were shown; tests either expect none or compare the
    /// whole sequence.
    /// </summary>
    private readonly List<string> messages = new List<string>();
    /// <summary>The text of the file the last <see cref="Preview"/> read.</summary>
    private static string report;

    /// <summary>
    /// xUnit makes a new instance for each test, so this setup runs before every test and Dispose
    /// runs after it.
    /// </summary>
    public QueryReportJobTests()
    {
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        // Each message box is answered OK and recorded, so no dialog waits for a click during a
        // test.
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        BizVar.CurrentDateTime = Today;
        BizVar.CurrentUserInfo = User("admin");
        // Clears the range first as well, because rows left by a run that stopped before Dispose
        // would make the INSERTs below fail on duplicate keys.
        CleanUp();
        // Organisation 919501 of each kind has bVoid 1, and 动迁B has bVoid 0. Licence 951 ends
        // 20310614, the day before the working date. The two person items add up to 1200 + 300 =
        // 1500, the organisation item is 1800, and their expiation types 1 and 2 are the values
        // the statistics row joins.
        Exec("INSERT INTO Biz_RemoveOrga (nOrgaId, bVoid, sOrgaName) VALUES (919501, 1, 't19拆迁人')",
            "INSERT INTO Biz_BaniOrga (nOrgaId, bVoid, sOrgaName) VALUES (919501, 1, 't19动迁A'), (919502, 0, 't19动迁B作废')",
            "INSERT INTO Biz_EvaluateOrga (nOrgaId, bVoid, sOrgaName) VALUES (919501, 1, 't19评估A'), (919502, 1, 't19评估B')",
            // 一: licensed 2031 No.951 and accepted 2031; 二: licensed and accepted 2030; 三: at the lottery
            Projects + Project(919501, "t19项目一", 7, "6", 919501) + ", " + Project(919502, "t19项目二", 7, "6", 919501) + ", " + Project(919503, "t19项目三", 1, "NULL", 919501),
            "INSERT INTO Biz_LicFileListMain (nId, nProgId, nLicType, nLicStateId, bChecked, dDate, sFileName, sFilelistMan) VALUES "
                + "(919501, 919501, 1, 7, 1, 20310101, '2031-01-01_t19项目一', '收件员'), (919503, 919503, 1, 1, 1, 20310501, '2031-05-01_t19项目三', '收件员')",
            "INSERT INTO Biz_LicAudit (nId, nMainId, sFirstMan, dFirtCheck) VALUES (919501, 919501, '科员', 20310102)",
            Licences + Licence(919501, 919501, 1, 951, 20310105, 20310614) + ", " + Licence(919502, 919502, 1, 952, 20301120, 20311231),
            "INSERT INTO Biz_LicAccept (nId, nMainId, nProgId, dBegin, dEnd, sUserName, sThisTel) VALUES (919501, 919501, 919501, 20310110, 20310614, '经办员', '0571-1')",
            "INSERT INTO Biz_ProgramPersonItem (nItemId, nProgramID, dblArea, nExpiationType) VALUES (919501, 919501, 1200, 1), (919502, 919501, 300, 2)",
            "INSERT INTO Biz_ProgramOrgaItem (nItemId, nProgramID, dblUseArea, nExpiationType) VALUES (919501, 919501, 1800, 2)",
            "INSERT INTO Biz_AcceptItem (nId, nProgId, nAccpetType, nAcptStateId, bChecked, dDate, sFileName, sFilelistMan) VALUES (919501, 919501, 1, 6, 1, 20310301, '2031-03-01_t19项目一', '收件员')",
            "INSERT INTO Biz_AcceptLic (nId, nMainId, nProgramID, nType, nLicenseYear, nThisYearLicId, dSubDate) VALUES "
                + "(919501, 919501, 919501, 1, 2031, 951, 20310310), (919502, 919502, 919502, 1, 2030, 952, 20301201)");
    }

    /// <summary>
    /// Also detaches the message hook, so a later test without it gets no stale reply.
    /// </summary>
    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
    }

    /// <summary>
    /// Deletes the rows with ids in the range from each table that the tests insert into.
    /// </summary>
    private static void CleanUp()
    {
        using (IDbOperator db = Db())
        {
            // Each entry is "Table.KeyColumn". The points, demand and bid tables are filled by
            // only some tests but are cleared on every run, so those tests can insert their rows
            // again.
            foreach (string table in new[] { "Biz_RemoveOrga.nOrgaId", "Biz_BaniOrga.nOrgaId", "Biz_EvaluateOrga.nOrgaId", "Biz_BaniOrgaPoints.nId",
                "Biz_EvaluateOrgaPoints.nId", "Biz_Program.nProgramId", "Biz_LicFileListMain.nId", "Biz_LicAudit.nId", "Biz_LicenseMain.nLicenseId",
                "Biz_LicAccept.nId", "Biz_ProgramPersonItem.nItemId", "Biz_ProgramOrgaItem.nItemId", "Biz_AcceptItem.nId", "Biz_AcceptLic.nId",
                "Biz_ProgramDemand.nId", "Biz_ProgBidOrga.nId" })
            {
                string[] name = table.Split('.');
                // For example, "Biz_Program.nProgramId" becomes DELETE FROM Biz_Program WHERE
                // nProgramId BETWEEN 919501 AND 919599.
                db.ExcuteCommand("DELETE FROM " + name[0] + " WHERE " + name[1] + " BETWEEN 919501 AND 919599");
            }
        }
    }

    /// <summary>
    /// INSERT heads; Project and Licence add value tuples, which the callers join with ", ".
    /// </summary>
    private const string Projects = "INSERT INTO Biz_Program (nProgramId, bVoid, sPragramName, sPragWhere, dblAllArea, dblUseArea, nLicStateId, nAcptStateId, nRemoveOrgaId, nBaniOrgaId, nEvaluateOrgaId) VALUES ";
    private const string Licences = "INSERT INTO Biz_LicenseMain (nLicenseId, bVoid, nProgramID, nMainId, nLicType, nLicenseYear, nThisYearLicId, dSubDate, dBackoutEnd) VALUES ";

    /// <summary>A project as the licence steps leave it (states as in Biz_Program), its organisations all <paramref name="orga"/>.</summary>
    private static string Project(int id, string name, int licState, string acceptState, int orga)
    {
        // Project(919503, "t19项目三", 1, "NULL", 919501) gives (919503, 1, 't19项目三', 't19项目三地块',
        // 5200, 4800, 1, NULL, 919501, 919501, 919501). The acceptance state is a string so that
        // NULL can be passed unquoted.
        return "(" + id + ", 1, '" + name + "', '" + name + "地块', 5200, 4800, " + licState + ", " + acceptState + ", " + orga + ", " + orga + ", " + orga + ")";
    }

    /// <summary>A licence as 核发 leaves it: its number of the year of <paramref name="subDate"/>, ending <paramref name="end"/>.</summary>
    private static string Licence(int id, int prog, int type, int no, int subDate, int end)
    {
        // nMainId is set to the licence's own id, and the year is subDate / 10000, so 20301120
        // gives 2030.
        return "(" + id + ", 1, " + prog + ", " + id + ", " + type + ", " + subDate / 10000 + ", " + no + ", " + subDate + ", " + end + ")";
    }

    /// <summary>The cell texts of the grid rows whose first cell starts with "t19".</summary>
    private static List<string[]> Rows(Grid grid, int columns)
    {
        // Reads the first span of each node, turns each of the first `columns` cells into a
        // string, and keeps the row when any of its cells starts with "t19".
        return grid.View.Nodes.Cast<Node>().Select(n => Enumerable.Range(0, columns).Select(i => Convert.ToString(n.Spans[0][i].Value)).ToArray())
            .Where(r => r.Any(c => c.StartsWith("t19"))).ToList();
    }

    /// <summary>
    /// 预览报表 of a report form: it fills the template into a file under TempletFiles\tmpfiles and opens it with
    /// the program registered for .xls (which may be missing here); returns the rows of that file.
    /// </summary>
    private static List<string[]> Preview(Form form, string year)
    {
        // Keeps the whole file text in report, so the tests can look for formulas that the parsed
        // rows would not show.
        report = Opened(() => Call(form, "GenernateExcel", year, true), year + "年");
        return Sheet(report, 40, 18);
    }

    private static string[] Row(List<string[]> rows, int column, string text)
    {
        // The column is 1-based. Single throws when the text is absent or found twice, so a match
        // also rules out a duplicated row.
        return rows.Single(r => r[column - 1] == text);
    }

    // ---- the jobs ----------------------------------------------------------------------------------

    [Fact]
    public void ProjectStatusListsThisYearsAcceptedAndOpenProjectsFindsOneByLicenceAndPrints()
    {
        using (FrmQuerySate form = new FrmQuerySate())
        {
            // Calls the load handler directly, as the Load event would, because the form is never
            // shown.
            Click(form, "FrmQuerySate_Load");
            Grid grid = Get<Grid>(form, "gridmain");
            // 二 was accepted in 2030: no longer listed in 2031.
            Assert.Equal(new[] { "t19项目一|许可证已核发|已核发合格证", "t19项目三|已摇号|" }, Rows(grid, 3).Select(r => string.Join("|", r)).OrderBy(r => r, StringComparer.Ordinal));

            using (FrmItemQ query = new FrmItemQ())
            {
                // Switches the dialog from choosing a project to looking up licence 2031 No.951,
                // which belongs to project 919501.
                Get<RadioButton>(query, "radiobyProg").Checked = false;
                Get<RadioButton>(query, "radiobyLicNo").Checked = true;
                Get<NumericTextBox>(query, "txtYear").Text = "2031";
                Get<NumericTextBox>(query, "txtNo").Text = "951";
                Click(query, "btnQuery_Click");
                // 查询 hands the project on as toolRefresh_Click does.
                Set(form, "wheresql", query.Nprogid);
            }
            // FillGrid reads wheresql, which now holds one project id, so the grid narrows to 一.
            Call(form, "FillGrid");
            Assert.Equal("t19项目一", grid.View.Nodes.Cast<Node>().Single().Spans[0][0].Value);

            // Single requires exactly one printed sheet.
            string sheet = Printed(() => Click(form, "toolPrint_Click")).Single();
            // The title is one cell merged across the columns.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sheet, "项目状态清单"));
            Assert.Contains("t19项目一", sheet);
            // Loading, querying and printing must pass without a single message box.
            Assert.Empty(messages);
        }
    }

    [Fact]
    public void ProjectHistoryShowsTheLicenceNumberTheCasesAndTheStagesOfACase()
    {
        using (FrmProgInfoQuery form = new FrmProgInfoQuery())
        {
            Click(form, "FrmProgInfoQuery_Load");
            Grid tree = Get<Grid>(form, "gridFileList");
            // Each project node is prefixed with its licence as (year第number号), taken from licence
            // 951 of 2031.
            Node project = tree.View.Nodes.Cast<Node>().Single(n => n.Text.EndsWith("t19项目一"));
            Assert.Equal("(2031第951号)t19项目一", project.Text);
            Assert.Equal("(尚未核发许可证)t19项目三", tree.View.Nodes.Cast<Node>().Single(n => n.Text.EndsWith("t19项目三")).Text);
            // 一 has a licence case and an acceptance case, so both folders appear in this order.
            Assert.Equal(new[] { "许可证业务", "验收业务" }, project.Nodes.Cast<Node>().Select(n => n.Text));
            Node licenceCase = project.Nodes[0].Nodes.Cast<Node>().Single();
            // The case node shows the file list date, 20310101, as 2031-01-01.
            Assert.Equal("2031-01-01", licenceCase.Text);

            licenceCase.Selected = true;
            // State 7 of the licence case lists all six stages, up to 核发.
            Click(form, "gridFileList_View_DoubleClick");
            Assert.Equal(new[] { "收件", "评估摇号", "踏勘", "受理", "审批", "核发" }, Stages(form));
            project.Nodes[1].Nodes[0].Selected = true;
            // Deselecting the licence case leaves only the acceptance case selected for the second
            // double click; its state 6 gives four stages.
            licenceCase.Selected = false;
            Click(form, "gridFileList_View_DoubleClick");
            Assert.Equal(new[] { "受理", "踏勘", "审批", "核发" }, Stages(form));
        }
    }

    /// <summary>
    /// The first cell of each row in the stage grid.
    /// </summary>
    private static string[] Stages(FrmProgInfoQuery form)
    {
        return Get<Grid>(form, "gridinfo").View.Nodes.Cast<Node>().Select(n => Convert.ToString(n.Spans[0][0].Value)).ToArray();
    }

    [Fact]
    public void LotteryRecordShowsTheNoticeAndWhoEnteredWasAdmittedAndWon()
    {
        // A tender notice for 三 with vote date 20310620, and two firms entered for it with
        // different bPermited values.
        Exec("INSERT INTO Biz_ProgramDemand (nId, nProgId, dDate, dVoteDate, dblPrice, nDemandMonth, nLevel, nPersonNum, sFetchAddress, sVoteAddress, sConnectMan) VALUES "
                + "(919503, 919503, 20310505, 20310620, 1500, 3, 13, 10, '大厅', '会议室', '孙联系')",
            "INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bEntered, bPermited) VALUES (919501, 919503, 919501, 1, 1), (919502, 919503, 919502, 1, 0)");
        using (FrmPingGuInfo form = new FrmPingGuInfo("919503", "919503"))
        {
            Click(form, "FrmPingGuInfo_Load");
            Assert.Equal("t19项目三", Get<TextBox>(form, "txtProg").Text);
            Assert.Equal("会议室", Get<TextBox>(form, "txtsVoteAddress").Text);
            Assert.Equal(new DateTime(2031, 6, 20), Get<DateTimePicker>(form, "dVoteDate").Value.Date);
            Assert.Equal("一级", Get<ComboBox>(form, "cmbLevel").Text);
            // Sorted ordinally, so the check does not depend on the order of the grid rows.
            Assert.Equal(new[] { "t19评估A|True|True", "t19评估B|False|False" },
                Get<Grid>(form, "gridEvaluateOrgaInfo").View.Nodes.Cast<Node>().Select(n => n.Spans[0][0].Value + "|" + n.Spans[0][1].Value + "|" + n.Spans[0][2].Value).OrderBy(r => r, StringComparer.Ordinal));
        }
    }

    [Theory]
    [InlineData("nLevel")]
    [InlineData("dVoteDate")]
    public void LotteryRecordShowsANoticeWithoutALevelOrVoteDate(string empty)
    {
        // Inserts the notice, then sets one column to NULL. The form must still load and show the
        // address, with the level box empty when nLevel is NULL.
        Exec("INSERT INTO Biz_ProgramDemand (nId, nProgId, dDate, dVoteDate, dblPrice, nDemandMonth, nLevel, nPersonNum, sVoteAddress) VALUES "
                + "(919503, 919503, 20310505, 20310620, 1500, 3, 13, 10, '会议室')",
            "UPDATE Biz_ProgramDemand SET " + empty + " = NULL WHERE nId = 919503");
        using (FrmPingGuInfo form = new FrmPingGuInfo("919503", "919503"))
        {
            Click(form, "FrmPingGuInfo_Load");
            Assert.Equal("会议室", Get<TextBox>(form, "txtsVoteAddress").Text);
            Assert.Equal(empty == "nLevel" ? "" : "一级", Get<ComboBox>(form, "cmbLevel").Text);
        }
    }

    [Fact]
    public void ExpiryReminderListsTheLatestLicencesEndingWithin45DaysExpiredOnesRed()
    {
        // 到期一 ended 20310614, before the working date; 到期二 ends 20310729, 44 days after it.
        Exec(Projects + Project(919504, "t19到期一", 7, "NULL", 919501) + ", " + Project(919505, "t19到期二", 7, "NULL", 919501),
            Licences + Licence(919504, 919504, 1, 954, 20300101, 20310614) + ", " + Licence(919505, 919505, 1, 955, 20300101, 20310729));
        using (FrmLicDateOver form = new FrmLicDateOver())
        {
            Click(form, "FrmLicDateOver_Load");
            Grid grid = Get<Grid>(form, "gridmain");
            // 一's licence also ended 20310614 but is not listed, because its acceptance is done.
            Assert.Equal(new[] { "t19到期一|2030|954|20310614|是", "t19到期二|2030|955|20310729|未" }, Rows(grid, 5).Select(r => string.Join("|", r)));
            Node expired = grid.View.Nodes.Cast<Node>().Single(n => (string)n.Spans[0][0].Value == "t19到期一");
            // A licence whose end is past is shown with a red font.
            Assert.Equal(System.Drawing.Color.Red, expired.ReadOnlyFieldFontColor);

            string sheet = Printed(() => Click(form, "toolPrint_Click")).Single();
            Assert.Contains("许可证到期情况表", sheet);
            Assert.Contains("t19到期二", sheet);
        }
    }

    [Fact]
    public void AcceptanceResultsListTheCertificatesAndTheQueryKeepsOneYear()
    {
        using (FrmCheckResult form = new FrmCheckResult())
        {
            Click(form, "FrmCheckResult_Load");
            Grid grid = Get<Grid>(form, "gridCheckResult");
            // Both accepted licences are listed before any query: 952 of 2030 and 951 of 2031.
            Assert.Equal(new[] { "2030第952号|t19拆迁人|2030第952号|t19项目二", "2031第951号|t19拆迁人|2031第951号|t19项目一" },
                Rows(grid, 4).Select(r => string.Join("|", r)));

            using (FrmAskingForCheckResult query = new FrmAskingForCheckResult())
            {
                // Queries by year 2031; the condition the dialog builds narrows the grid to 951.
                Get<RadioButton>(query, "radiobyProg").Checked = false;
                Get<RadioButton>(query, "radiobyYear").Checked = true;
                Get<NumericTextBox>(query, "txtYear").Text = "2031";
                Click(query, "btnQuery_Click");
                // 查询 then fills the grid with the condition, as toolBar_ItemClicked does.
                Call(form, "FillGridCheckResult", query.sWhere);
            }
            Assert.Equal(new[] { "2031第951号|t19拆迁人|2031第951号|t19项目一" }, Rows(grid, 4).Select(r => string.Join("|", r)));
            Assert.Empty(messages);

            // Printing here is started from the toolbar item labelled 打印.
            string sheet = Printed(() => Press(form, "打印")).Single();
            Assert.Contains("拆迁验收项目结果", sheet);
            Assert.Contains("t19项目一", sheet);
        }
    }

    [Fact]
    public void RelocationCompaniesSummaryFillsTheTemplateWithTheYearsPoints()
    {
        // One year's points of firm A, of types 1, 2 and 4.
        Exec("INSERT INTO Biz_BaniOrgaPoints (nId, nOrgaId, nDate, nDisposeTypeId, nPoits) VALUES (919501, 919501, 20310101, 1, -2), (919502, 919501, 20310615, 2, 3), (919503, 919501, 20311231, 4, 1)");
        using (FrmBaniOrgaYearPointCollect form = new FrmBaniOrgaYearPointCollect())
        {
            List<string[]> sheet = Preview(form, "2031");
            Assert.Equal("2031年度拆迁服务机构考评汇总表（动迁单位）", sheet[0][0]);
            Assert.Equal("综合得分", sheet[2][17]);
            string[] row = Row(sheet, 2, "t19动迁A");
            // Columns 13 to 16 sum the points by type: -2, 3, 0 and 1. The year score is 100 + (-2
            // + 3 + 0 + 1) = 102.
            Assert.Equal(new[] { "-2", "3", "0", "1", "102" }, row.Skip(12).Take(5).Select(v => decimal.Parse(v).ToString("0")));
            // The firm with bVoid 0 gets no row.
            Assert.DoesNotContain(sheet, r => r[1] == "t19动迁B作废");
            // 综合得分 of each row: 40% of its 日常考评 (L) and 60% of its 年终得分 (Q), in the file's R1C1 form.
            Assert.Contains("ss:Formula=\"=RC[-6]*0.4+RC[-1]*0.6\"", report);
            // No formula refers to column L by A1 address; each refers to its own row in relative
            // form.
            Assert.DoesNotContain("ss:Formula=\"=L", report);
        }
    }

    [Fact]
    public void EvaluationFirmsSummaryFillsTheTemplateWithTheYearsPoints()
    {
        // Points of -5 (type 1) and +2 (type 3) give 100 - 5 + 2 = 97. Firm B has no points and
        // keeps 100.
        Exec("INSERT INTO Biz_EvaluateOrgaPoints (nId, nOrgaId, nDate, nDisposeTypeId, nPoits) VALUES (919501, 919501, 20310105, 1, -5), (919502, 919501, 20311130, 3, 2)");
        using (FrmEvaluateOrgaYearPointCollect form = new FrmEvaluateOrgaYearPointCollect())
        {
            List<string[]> sheet = Preview(form, "2031");
            Assert.Equal("2031年度拆迁服务机构考评汇总表（评估单位）", sheet[0][0]);
            Assert.Equal(new[] { "-5", "0", "2", "0", "97" }, Row(sheet, 2, "t19评估A").Skip(12).Take(5).Select(v => decimal.Parse(v).ToString("0")));
            Assert.Equal("100", decimal.Parse(Row(sheet, 2, "t19评估B")[16]).ToString("0"));
        }
    }

    [Fact]
    public void AnnualLicenceStatisticsFillsOneRowALicenceOfTheYear()
    {
        using (FrmLiceneceCollect form = new FrmLiceneceCollect())
        {
            List<string[]> sheet = Preview(form, "2031");
            Assert.Equal("2031年核发《房屋拆迁许可证》汇总表", sheet[0][0]);
            string[] row = Row(sheet, 3, "t19项目一");
            // 5200 is the project's total area, 1500 is the sum of its two person items, and 1800
            // is its organisation item. The two expiation types are joined with a comma. Then come
            // the acceptance begin date, the issue and end dates, both firms, and the telephone
            // number with the person who handled it.
            Assert.Equal(new[] { "951", "t19拆迁人", "t19项目一", "t19项目一地块", "5200.00", "1500.00", "1800.00", "货币补偿,产权调换", "20310110", "20310105", "20310614",
                "t19动迁A", "t19评估A", "0571-1,经办员" }, row.Take(14).Select(v => v.Trim()));
            // 二's licence was issued in 2030, so it is not in the 2031 table.
            Assert.DoesNotContain(sheet, r => r[2] == "t19项目二");
            Assert.Empty(messages);
        }
    }

    // ---- the rules the jobs rest on ----------------------------------------------------------------

    [Fact]
    public void YearRangeOfTheSummariesIsTheFirstToTheLastDayOfTheChosenYear()
    {
        // The -10 rows fall on the day before and the day after 2031. The -1 rows fall on its
        // first and last day, so 2031 sums to -2 and 2030 takes only its own -10.
        Exec("INSERT INTO Biz_BaniOrgaPoints (nId, nOrgaId, nDate, nDisposeTypeId, nPoits) VALUES (919501, 919501, 20301231, 1, -10), (919502, 919501, 20310101, 1, -1), (919503, 919501, 20311231, 1, -1), (919504, 919501, 20320101, 1, -10)",
            "INSERT INTO Biz_EvaluateOrgaPoints (nId, nOrgaId, nDate, nDisposeTypeId, nPoits) VALUES (919501, 919501, 20301231, 2, -10), (919502, 919501, 20310101, 2, -1), (919503, 919501, 20320101, 2, -10)");
        using (FrmBaniOrgaYearPointCollect bani = new FrmBaniOrgaYearPointCollect())
        {
            Assert.Equal(-2m, decimal.Parse(Row(Preview(bani, "2031"), 2, "t19动迁A")[12]));
            Assert.Equal(-10m, decimal.Parse(Row(Preview(bani, "2030"), 2, "t19动迁A")[12]));
        }
        using (FrmEvaluateOrgaYearPointCollect evaluate = new FrmEvaluateOrgaYearPointCollect())
        {
            // Type 2 is summed in the fourteenth column; only the -1 dated 20310101 falls in 2031.
            Assert.Equal(-1m, decimal.Parse(Row(Preview(evaluate, "2031"), 2, "t19评估A")[13]));
        }
        // The statistics take the licences (type 1) issued in the year; 二's licence is of 2030.
        using (FrmLiceneceCollect licences = new FrmLiceneceCollect())
        {
            // A type 2 licence of 2031 for 一. The single row for the remover shows it is not
            // counted.
            Exec(Licences + Licence(919503, 919501, 2, 953, 20310301, 20320101));
            List<string[]> sheet = Preview(licences, "2031");
            Assert.Single(sheet, r => r[1] == "t19拆迁人");
            Assert.DoesNotContain(sheet, r => r[0] == "953");
        }
    }

    [Theory]
    [InlineData(20310614, "是")] // ended yesterday: expired, red
    [InlineData(20310615, "未")] // ends today
    [InlineData(20310730, null)] // 45 days left: not yet reminded
    public void ExpiryWindowIs45DaysAndPastEndsAreExpired(int end, string expired)
    {
        // A project with one licence ending on `end`. SingleOrDefault returns null when the
        // reminder does not list it.
        Exec(Projects + Project(919504, "t19到期", 7, "NULL", 919501), Licences + Licence(919504, 919504, 1, 954, 20300101, end));
        using (FrmLicDateOver form = new FrmLicDateOver())
        {
            Click(form, "FrmLicDateOver_Load");
            Node node = Get<Grid>(form, "gridmain").View.Nodes.Cast<Node>().SingleOrDefault(n => (string)n.Spans[0][0].Value == "t19到期");
            Assert.Equal(expired, node == null ? null : (string)node.Spans[0][4].Value);
            if (node != null)
            {
                // Listed licences that have not yet ended are shown in green.
                Assert.Equal(expired == "是" ? System.Drawing.Color.Red : System.Drawing.Color.Green, node.ReadOnlyFieldFontColor);
            }
        }
    }

    [Fact]
    public void ExpiryReminderTakesTheLatestLicenceAndLeavesOutArchivedProjects()
    {
        // 一 (archived: acceptance done) ended 20310614; 到期's first licence ended, its extension (newer) runs to 2032.
        Exec(Projects + Project(919504, "t19到期", 7, "NULL", 919501),
            Licences + Licence(919504, 919504, 1, 954, 20300101, 20310601) + ", " + Licence(919505, 919504, 2, 955, 20310501, 20320101));
        using (FrmLicDateOver form = new FrmLicDateOver())
        {
            Click(form, "FrmLicDateOver_Load");
            Assert.Empty(Rows(Get<Grid>(form, "gridmain"), 5));
        }
    }

    [Theory]
    [InlineData(LicenceState.接收, "收件")]
    [InlineData(LicenceState.评估摇号, "收件,评估摇号")]
    [InlineData(LicenceState.现场踏勘, "收件,评估摇号,踏勘")]
    [InlineData(LicenceState.审批安置, "收件,评估摇号,踏勘,受理")]
    [InlineData(LicenceState.移交安置方案, "收件,评估摇号,踏勘,受理,正在审核中.......")]
    [InlineData(LicenceState.环安局开出处理意见, "收件,评估摇号,踏勘,受理,审批")]
    [InlineData(LicenceState.核发安置方案, "收件,评估摇号,踏勘,受理,审批,核发")]
    [InlineData(LicenceState.接收退件, "收件")]
    [InlineData(LicenceState.踏勘退件, "收件,踏勘")]
    [InlineData(LicenceState.审批处置, "收件,踏勘,受理")]
    [InlineData(LicenceState.当面审查资料, "收件,踏勘,受理,延期正在审核中.......")]
    [InlineData(LicenceState.审核资料, "收件,踏勘,受理,审批")]
    [InlineData(LicenceState.核发处置方案, "收件,踏勘,受理,审批,核发")]
    public void ALicenceCaseShowsTheStagesItHasPassed(LicenceState state, string stages)
    {
        // Changes only the state of 一's licence case; the stages come from that state alone. The
        // 退件 and 处置 states skip 评估摇号.
        Exec("UPDATE Biz_LicFileListMain SET nLicStateId = " + (int)state + " WHERE nId = 919501");
        Assert.Equal(stages, string.Join(",", CaseStages(0)));
    }

    [Theory]
    [InlineData(CheckAcceptState.Accept, "受理")]
    [InlineData(CheckAcceptState.Exploration, "受理,踏勘")]
    [InlineData(CheckAcceptState.ApproveOpinion, "受理,踏勘,正在审核中.......")]
    [InlineData(CheckAcceptState.ApproveCheck, "受理,踏勘,审批")]
    [InlineData(CheckAcceptState.SubCertificate, "受理,踏勘,审批,核发")]
    public void AnAcceptanceCaseShowsTheStagesItHasPassed(CheckAcceptState state, string stages)
    {
        // Changes only the state of the acceptance case.
        Exec("UPDATE Biz_AcceptItem SET nAcptStateId = " + (int)state + " WHERE nId = 919501");
        Assert.Equal(stages, string.Join(",", CaseStages(1)));
    }

    /// <summary>The stages 项目信息综合查询 shows for the first case of 一's licence (0) or acceptance (1) folder.</summary>
    private static string[] CaseStages(int folder)
    {
        using (FrmProgInfoQuery form = new FrmProgInfoQuery())
        {
            // As 查询 leaves it for the project chosen.
            Set(form, "wheresql", "919501");
            Click(form, "FrmProgInfoQuery_Load");
            Node project = Get<Grid>(form, "gridFileList").View.Nodes.Cast<Node>().Single();
            // Folder 0 is 许可证业务 and folder 1 is 验收业务.
            project.Nodes[folder].Nodes[0].Selected = true;
            Click(form, "gridFileList_View_DoubleClick");
            return Stages(form);
        }
    }

    [Fact]
    public void AProjectWithoutCasesHasNoFoldersAndOneWithoutAcceptanceOnlyTheLicenceFolder()
    {
        using (FrmProgInfoQuery form = new FrmProgInfoQuery())
        {
            Click(form, "FrmProgInfoQuery_Load");
            IEnumerable<Node> projects = Get<Grid>(form, "gridFileList").View.Nodes.Cast<Node>();
            // 二 has a licence and an acceptance licence, but no licence case or acceptance case,
            // so it shows no folders.
            Assert.Empty(projects.Single(n => n.Text.EndsWith("t19项目二")).Nodes);
            // 三 has a licence case but no acceptance case.
            Assert.Equal(new[] { "许可证业务" }, projects.Single(n => n.Text.EndsWith("t19项目三")).Nodes.Cast<Node>().Select(n => n.Text));
        }
    }

    [Fact]
    public void QueryDialogsRefuseAMissingOrUnknownConditionAndKeepNone()
    {
        using (FrmItemQ query = new FrmItemQ())
        {
            // Queries with no project chosen, then with two ids in the tag, then by licence with
            // no number, then with number 999. Each attempt shows one message.
            Click(query, "btnQuery_Click");
            Get<GridTextBox>(query, "gtBSelect").Tag = "919501,919503";
            Click(query, "btnQuery_Click");
            Get<RadioButton>(query, "radiobyProg").Checked = false;
            Get<RadioButton>(query, "radiobyLicNo").Checked = true;
            Get<NumericTextBox>(query, "txtYear").Text = "2031";
            Click(query, "btnQuery_Click");
            Get<NumericTextBox>(query, "txtNo").Text = "999";
            Click(query, "btnQuery_Click");
            // None of the refused queries set the project id.
            Assert.Equal(string.Empty, query.Nprogid);
        }
        using (FrmAskingForCheckResult query = new FrmAskingForCheckResult())
        {
            Get<RadioButton>(query, "radiobyProg").Checked = false;
            Get<RadioButton>(query, "radiobyYear").Checked = true;
            Get<NumericTextBox>(query, "txtYear").Text = "";
            Click(query, "btnQuery_Click");
            Assert.Equal(string.Empty, query.sWhere);
        }
        // The order of the texts follows the order of the clicks above.
        Assert.Equal(new[] { "请选择项目!", "只能选择一个项目!", "请输入号", "输入的许可证号不存在!", "请输入年" }, messages);
    }

    [Fact]
    public void ReportsWithNothingToShowSayIt()
    {
        using (FrmLiceneceCollect form = new FrmLiceneceCollect())
        {
            // There are no licences in 2039, so generating the report only shows a message.
            Call(form, "GenernateExcel", "2039", true);
        }
        using (FrmCheckResult form = new FrmCheckResult())
        {
            Click(form, "FrmCheckResult_Load");
            // The same condition form as the year query, for a year with no accepted licences.
            Call(form, "FillGridCheckResult", " and a.nLicenseYear = 2039 ");
        }
        // The lottery of a project without a tender notice.
        using (FrmPingGuInfo form = new FrmPingGuInfo("919501", "919501"))
        {
            Click(form, "FrmPingGuInfo_Load");
            // 一 has no tender notice, so 报名 refuses with a message.
            Click(form, "toolSignUp_Click");
        }
        Assert.Equal(new[] { "该年份内没有拆迁许可证发出!", "没有符合条件的记录!", "该项目尚未设置招标公告!" }, messages);
    }
}
