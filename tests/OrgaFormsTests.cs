using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business.HouseBreaking;
using Business.ListForms;
using Business.MoveService;
using Business.RemoveOrga;
using Business.Report;
using Business.SystemManagement;
using Business.TempletOperate;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;

/// <summary>
/// The dialogs of the organisation, list, report and system screens: what each saves through its own
/// handlers is what the screen that opens it lists. Every row here is named or numbered 914…
/// </summary>
public class OrgaFormsTests : IDisposable
{
    private const int OrgaId = 914101;
    private const int ProgId = 914111;
    private const string OrgaName = "测试施工914101";
    private const string ProgName = "测试项目914111";

    private readonly List<string> messages = new List<string>();

    public OrgaFormsTests()
    {
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        BizVar.CurrentDateTime = DateTime.Today;
        CleanUp();
        Exec("INSERT INTO Biz_ConstructOrga (nOrgaId, bVoid, nLevel, sOrgaName) VALUES (" + OrgaId + ", 1, 4, '" + OrgaName + "')");
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, sPragramName) VALUES (" + ProgId + ", 1, '" + ProgName + "')");
        Exec("INSERT INTO Biz_ProgramConstructOrgas (nId, nOrgaId, nProgramId) VALUES (914121, " + OrgaId + ", " + ProgId + ")");
    }

    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
    }

    private static IDbOperator Db()
    {
        return DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
    }

    private static void Exec(string sql)
    {
        using (IDbOperator db = Db())
        {
            Assert.True(db.ExcuteCommand(sql), sql);
        }
    }

    private static void CleanUp()
    {
        using (IDbOperator db = Db())
        {
            db.ExcuteCommands(
                "DELETE FROM Biz_BaniOrga WHERE sOrgaName LIKE '测试%914%'",
                "DELETE FROM Biz_ConstructOrgaPerson WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_ConstructOrgaPoints WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_ConstructDynamicCheck WHERE nConstructOrgaId = " + OrgaId,
                "DELETE FROM Biz_ProgramConstructOrgas WHERE nId = 914121",
                "DELETE FROM Biz_ConstructOrga WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_EvaluateOrga WHERE nOrgaId IN (914131, 914132)",
                "DELETE FROM Biz_ProgBidOrga WHERE nId = 914133",
                "DELETE FROM Biz_RemoveOrga WHERE sOrgaName LIKE '测试%914%'",
                "DELETE FROM Biz_AcceptLic WHERE nId IN (914141, 914142)",
                "DELETE FROM Biz_LicenseMain WHERE nLicenseId IN (914141, 914142)",
                "DELETE FROM Biz_Program WHERE nProgramId IN (" + ProgId + ", 914142)",
                "DELETE FROM Sys_UserGroup WHERE sGroupId = 'test914'");
        }
    }

    private static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>Runs a handler (or any private method without arguments) of the form as its control would.</summary>
    private static void Click(object form, string handler)
    {
        MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
        method.Invoke(form, method.GetParameters().Length == 0 ? null : new object[] { form, EventArgs.Empty });
    }

    private static void Type(Form form, string control, string text)
    {
        form.Controls.Find(control, true)[0].Text = text;
    }

    /// <summary>The texts of the grid row whose cell <paramref name="column"/> holds <paramref name="key"/>, or null.</summary>
    private static string[] GridRow(Grid grid, int column, string key)
    {
        foreach (Node node in grid.View.Nodes)
        {
            if (Convert.ToString(node.Spans[0][column].Value).Trim() == key)
            {
                string[] cells = new string[grid.Header.DynamicColumnHeaders[0].Fields.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = Convert.ToString(node.Spans[0][i].Value).Trim();
                }
                return cells;
            }
        }
        return null;
    }

    [Fact]
    public void BaniOrga_AddedAndModifiedCompanyIsListed()
    {
        using (FrmAddOrModifyBaniOrga add = new FrmAddOrModifyBaniOrga(null))
        {
            add.currentWinType = PopupWindowType.Add;
            Click(add, "FrmAddOrModifyBaniOrga_Load");
            Type(add, "txtsOrgaName", "测试动迁914");
            Type(add, "txtsRepresentative", "张三");
            Type(add, "txtsTel", "12345");
            Type(add, "txtsAddress", "东街1号");
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }

        using (FrmBaniOrga list = new FrmBaniOrga())
        {
            Click(list, "FrmBaniOrga_Load");
            Grid grid = Get<Grid>(list, "gridBaniOrga");
            string[] row = GridRow(grid, 1, "测试动迁914");
            Assert.Equal(new[] { "测试动迁914", "一级", "张三", "12345", "东街1号" }, new[] { row[1], row[2], row[3], row[4], row[5] });

            // 修改 opens the dialog on the row the list holds.
            foreach (Node node in grid.View.Nodes)
            {
                if (Convert.ToString(node.Spans[0][1].Value) == "测试动迁914")
                {
                    using (FrmAddOrModifyBaniOrga modify = new FrmAddOrModifyBaniOrga((Biz_BaniOrga.Biz_BaniOrgaRow)node.Tag))
                    {
                        modify.currentWinType = PopupWindowType.Modify;
                        Click(modify, "FrmAddOrModifyBaniOrga_Load");
                        Assert.Equal("张三", modify.Controls.Find("txtsRepresentative", true)[0].Text);
                        Type(modify, "txtsTel", "67890");
                        Click(modify, "btnOk_Click");
                    }
                }
            }
            Click(list, "FillGridBaniOrga");
            Assert.Equal("67890", GridRow(grid, 1, "测试动迁914")[4]);
        }
        Assert.Equal(new[] { "新单位\"测试动迁914\"已添加!", "单位\"测试动迁914\"已修改!" }, messages);
    }

    [Fact]
    public void ConstructPerson_AddedManagerIsListedUnderItsContractor()
    {
        using (FrmAddOrModifyConstructPerson add = new FrmAddOrModifyConstructPerson(null))
        {
            add.currentWinType = PopupWindowType.Add;
            add.OutNOrgaid = OrgaId.ToString();
            Click(add, "FrmAddOrModifyConstructPerson_Load");
            Type(add, "txtsPersonName", "李四");
            Type(add, "txtsTel", "5550");
            Type(add, "txtsAddress", "西街2号");
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }

        using (FrmConstructOrgaPerson list = new FrmConstructOrgaPerson())
        {
            Click(list, "FrmConstructOrgaPerson_Load");
            Grid grid = Get<Grid>(list, "gridConstructOrgaPerson");
            string[] row = GridRow(grid, 1, "李四");
            Assert.Equal(new[] { "李四", "5550", "西街2号", OrgaName }, new[] { row[1], row[2], row[3], row[4] });

            // 修改 opens the dialog on the row the list holds.
            Node selected = null;
            foreach (Node node in grid.View.Nodes)
            {
                if (Convert.ToString(node.Spans[0][1].Value) == "李四")
                {
                    selected = node;
                }
            }
            using (FrmAddOrModifyConstructPerson modify = new FrmAddOrModifyConstructPerson((Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonRow)selected.Tag))
            {
                modify.currentWinType = PopupWindowType.Modify;
                Click(modify, "FrmAddOrModifyConstructPerson_Load");
                Type(modify, "txtsAddress", "西街3号");
                Click(modify, "btnOk_Click");
            }
            Click(list, "FillGridConstructOrgaPerson");
            Assert.Equal("西街3号", GridRow(grid, 1, "李四")[3]);
        }
    }

    /// <summary>Saves a daily inspection of the contractor on the project through the dialog, as 新增 opens it.</summary>
    private static void AddInspection(string construct, string cooperate, string other)
    {
        using (FrmAddOrModifyConstructOrgaPoints add = new FrmAddOrModifyConstructOrgaPoints(null))
        {
            add.currentWinType = PopupWindowType.新增;
            add.OutUse(OrgaId.ToString());
            Click(add, "FrmAddOrModifyConstructOrgaPoints_Load");
            // What the project picker hands back.
            Control program = add.Controls.Find("txtProgram", true)[0];
            program.Tag = ProgId.ToString();
            program.Text = ProgName;
            ((DateTimePicker)add.Controls.Find("dTPnDate", true)[0]).Value = new DateTime(DateTime.Today.Year, 3, 15);
            Type(add, "txtsConstruct", construct);
            Type(add, "txtsCooperate", cooperate);
            Type(add, "txtsOther", other);
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }
    }

    [Fact]
    public void ConstructOrgaPoints_SavedInspectionIsListed()
    {
        AddInspection("拆除有序", "配合良好", "无");

        using (FrmConstructOrgaPoints list = new FrmConstructOrgaPoints())
        {
            list.Orgaid = OrgaId.ToString();
            Click(list, "FrmConstructOrgaPoints_Load");
            string[] row = GridRow(Get<Grid>(list, "gridConstructOrgaPoints"), 1, OrgaName);
            Assert.Equal(ProgName, row[3]);
            Assert.Equal(new DateTime(DateTime.Today.Year, 3, 15).ToString(), row[4]);
        }
        Assert.Equal(new[] { "新信息已添加!" }, messages);
    }

    /// <summary>A text as the RTF document holds it: what isn't ASCII as \uN?.</summary>
    private static string Rtf(string text)
    {
        System.Text.StringBuilder rtf = new System.Text.StringBuilder();
        foreach (char c in text)
        {
            rtf.Append(c > 127 ? "\\u" + (short)c + "?" : c.ToString());
        }
        return rtf.ToString();
    }

    [Fact]
    public void ConstructOrgaPoint_IntegrityFileHoldsTheSavedInspection()
    {
        AddInspection("拆除有序", "配合良好", "围挡完好");
        string file = Path.Combine(Path.GetTempPath(), "W22-914.doc");
        try
        {
            using (FrmConstructOrgaPoint form = new FrmConstructOrgaPoint())
            {
                // As 诚信档案 of the contractor list opens it.
                form.ConstructOrgaId = OrgaId.ToString();
                form.ConstructOrgaName = OrgaName;
                Click(form, "FrmConstructOrgaPoint_Load");
                Control orga = form.Controls.Find("txtConstructOrga", true)[0];
                Assert.Equal(OrgaName, orga.Text);
                // 导出档案 writes this document where the save dialog points.
                new W22(orga.Tag.ToString(), Get<DateTimePicker>(form, "dTPBeginCheckDate").Value, Get<DateTimePicker>(form, "dTPEndCheckDate").Value).outfilepath(file);
            }
            string document = File.ReadAllText(file, System.Text.Encoding.Default);
            Assert.Contains(Rtf(OrgaName), document);
            Assert.Contains(Rtf(ProgName), document);
            Assert.Contains(Rtf("施工情况: 拆除有序"), document);
            Assert.Contains(Rtf("配合情况: 配合良好"), document);
            Assert.Contains(Rtf("其他情况: 围挡完好"), document);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ConstructDynamicCheck_SavedCheckIsListedAndReadByTheReport()
    {
        using (FrmAddOrModifyConstructDynamicCheck add = new FrmAddOrModifyConstructDynamicCheck(null))
        {
            add.currentWinType = PopupWindowType.Add;
            Click(add, "FrmAddOrModifyConstructDynamicCheck_Load");
            // What the contractor and project pickers hand back.
            Control orga = add.Controls.Find("txtConstructOrga", true)[0];
            orga.Tag = OrgaId.ToString();
            orga.Text = OrgaName;
            Control program = add.Controls.Find("txtProgram", true)[0];
            program.Tag = ProgId.ToString();
            program.Text = ProgName;
            CheckedListBox items = (CheckedListBox)add.Controls.Find("clbCheckItems", true)[0];
            items.SetItemChecked(0, true);
            items.SetItemChecked(2, true);
            Type(add, "txtsHowDis", "围挡缺口");
            Type(add, "txtsPersons", "王五");
            Click(add, "btnOk_Click");
            Assert.Equal(DialogResult.OK, add.DialogResult);
        }

        using (FrmConstructDynamicCheck list = new FrmConstructDynamicCheck())
        {
            Click(list, "FrmConstructDynamicCheck_Load");
            Grid grid = Get<Grid>(list, "gridConstructDynamicCheck");
            string[] row = GridRow(grid, 2, OrgaName);
            Assert.Equal(new[] { ProgName, OrgaName, "王五" }, new[] { row[1], row[2], row[4] });
        }
        using (IDbOperator db = Db())
        {
            // W23 prints the checked items from this id list.
            Assert.Equal("1,3", db.QueryScalar("SELECT sCheckInfo FROM Biz_ConstructDynamicCheck WHERE nConstructOrgaId = " + OrgaId));
        }
    }

    [Fact]
    public void EvaluateOrgaList_ReturnsTheTickedPermittedFirm()
    {
        Exec("INSERT INTO Biz_EvaluateOrga (nOrgaId, bVoid, nLevel, sOrgaName) VALUES (914131, 1, 1, '测试评估914131'), (914132, 1, 1, '测试评估914132')");
        Exec("INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bPermited) VALUES (914133, " + ProgId + ", 914132, 1)");
        using (FrmEvaluateOrgaList list = new FrmEvaluateOrgaList())
        {
            // As 评估结果 (FrmOrgaResult) asks for the firms that passed for the project.
            list.OutPassSql = " SELECT a.* FROM Biz_EvaluateOrga a ,Biz_ProgBidOrga b where a.nOrgaId = b.nOrgaId and b.bPermited = 1 and b.nProgId = " + ProgId;
            Click(list, "FrmEvaluateOrgaList_Load");
            Grid grid = Get<Grid>(list, "gridmain");
            Assert.Single(grid.View.Nodes);
            grid.View.Nodes[0].Spans[0][0].Value = true;
            Click(list, "btnA_Click");
            Assert.Equal("914132", list.OrgaIds);
            Assert.Equal("测试评估914132", list.OrgaNames);
        }
    }

    [Fact]
    public void ConstructOrgaList_ReturnsTheTickedContractor()
    {
        using (FrmConstructOrgaList list = new FrmConstructOrgaList())
        {
            Click(list, "FrmConstructOrgaList_Load");
            Grid grid = Get<Grid>(list, "gridmain");
            foreach (Node node in grid.View.Nodes)
            {
                node.Spans[0][0].Value = Convert.ToString(node.Spans[0][2].Value) == OrgaName;
            }
            Click(list, "btnA_Click");
            Assert.Equal(OrgaId.ToString(), list.OrgaIds);
            Assert.Equal(OrgaName, list.OrgaNames);
        }
    }

    [Fact]
    public void RemoveOrgaDetail_SavedApplicantIsListed()
    {
        using (FrmRemoveOrgaDetail add = new FrmRemoveOrgaDetail(null))
        {
            Click(add, "FrmRemoveOrgaDetail_Load");
            Type(add, "txtsOrgaName", "测试拆迁人914");
            Type(add, "txtsRepresentative", "赵六");
            Type(add, "txtsTel", "7770");
            Type(add, "txtsAddress", "南路3号");
            Click(add, "btnOk_Click");
        }

        using (FrmRemoveOrga list = new FrmRemoveOrga())
        {
            Click(list, "FrmRemoveOrga_Load");
            string[] row = GridRow(Get<Grid>(list, "gridOrga"), 0, "测试拆迁人914");
            Assert.Equal(new[] { "测试拆迁人914", "赵六", "7770", "南路3号" }, row);
        }
        Assert.Equal(new[] { "新单位\"测试拆迁人914\"已添加!" }, messages);
    }

    [Fact]
    public void UserGroup_AddedGroupIsListed()
    {
        using (FrmAddOrModifyUserGroup add = new FrmAddOrModifyUserGroup(null))
        {
            Click(add, "FrmAddOrModifyUserGroup_Load");
            Type(add, "txtsGroupId", "test914");
            Type(add, "txtsGroupName", "测试组914");
            Click(add, "btnOk_Click");
        }

        using (FrmSysUser list = new FrmSysUser())
        {
            Click(list, "FrmSysUser_Load");
            Assert.Equal(new[] { "test914", "测试组914" }, GridRow(Get<Grid>(list, "gridGroup"), 0, "test914"));
        }
        using (IDbOperator db = Db())
        {
            // The rights manager offers only active groups.
            Assert.Equal("1", db.QueryScalar("SELECT bActived FROM Sys_UserGroup WHERE sGroupId = 'test914'"));
        }
    }

    [Fact]
    public void AskingForCheckResult_YearLimitsTheResultList()
    {
        Exec("INSERT INTO Biz_RemoveOrga (nOrgaId, bVoid, sOrgaName) VALUES (914141, 1, '测试拆迁人914141')");
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, sPragramName, nAcptStateId, nRemoveOrgaId) VALUES (914142, 1, '测试验收项目914142', 6, 914141)");
        Exec("INSERT INTO Biz_LicenseMain (nLicenseId, nProgramID, nLicType, nLicenseYear, nThisYearLicId) VALUES (914141, 914142, 1, 2001, 7)");
        Exec("INSERT INTO Biz_AcceptLic (nId, nProgramID, nType, nLicenseYear, nThisYearLicId) VALUES (914141, 914142, 1, 1914, 3)");

        string where;
        using (FrmAskingForCheckResult ask = new FrmAskingForCheckResult())
        {
            ((RadioButton)ask.Controls.Find("radiobyYear", true)[0]).Checked = true;
            Type(ask, "txtYear", "1914");
            Click(ask, "btnQuery_Click");
            where = ask.sWhere;
        }

        using (FrmCheckResult report = new FrmCheckResult())
        {
            Click(report, "FrmCheckResult_Load");
            report.GetType().GetMethod("FillGridCheckResult", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, new object[] { where });
            Grid grid = Get<Grid>(report, "gridCheckResult");
            Assert.Single(grid.View.Nodes);
            Assert.Equal(new[] { "1914第003号", "测试拆迁人914141", "2001第007号", "测试验收项目914142" }, GridRow(grid, 3, "测试验收项目914142"));
        }
    }
}
