/*
 * Checks the add and modify dialogs of the relocation, construction-staff and inspection screens.
 * Each dialog's handlers are run, then the list form that opens it is loaded and its grid is read.
 * The constructor logs in, captures message texts, and seeds one construction company, one program
 * and the row linking them. CleanUp removes those seeds and every row the dialogs add, before and
 * after each test. GridRow finds a grid row by the text of one cell, and picker controls are
 * filled by setting their Tag and Text directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business.HouseBreaking;
using Business.ListForms;
using Business.MoveService;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The dialogs of the organisation and list screens: what each saves through its own
/// handlers is what the screen that opens it lists. Every row here is named or numbered 914…
/// </summary>
public class OrgaFormsTests : IDisposable
{
    /// <summary>
    /// The 914… ids and names keep these rows apart from other data so CleanUp can find them. The
    /// relocation company that a dialog adds gets an id of its own, so it is deleted by a name
    /// pattern instead.
    /// </summary>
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
        // The seeded company is the one the staff and inspection dialogs attach to through OrgaId.
        Exec("INSERT INTO Biz_ConstructOrga (nOrgaId, bVoid, nLevel, sOrgaName) VALUES (" + OrgaId + ", 1, 4, '" + OrgaName + "')");
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, sPragramName) VALUES (" + ProgId + ", 1, '" + ProgName + "')");
        Exec("INSERT INTO Biz_ProgramConstructOrgas (nId, nOrgaId, nProgramId) VALUES (914121, " + OrgaId + ", " + ProgId + ")");
    }

    public void Dispose()
    {
        CleanUp();
        MsgHelper.TestReply = null;
    }

    private static void CleanUp()
    {
        using (IDbOperator db = Db())
        {
            // The dialog-added relocation company has no fixed id, so it is matched by a LIKE on
            // its name. Staff, inspections and the link row are deleted before the company and
            // program they refer to.
            db.ExcuteCommands(
                "DELETE FROM Biz_BaniOrga WHERE sOrgaName LIKE '测试%914%'",
                "DELETE FROM Biz_ConstructOrgaPerson WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_ConstructOrgaPoints WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_ProgramConstructOrgas WHERE nId = 914121",
                "DELETE FROM Biz_ConstructOrga WHERE nOrgaId = " + OrgaId,
                "DELETE FROM Biz_EvaluateOrga WHERE nOrgaId IN (914131, 914132)",
                "DELETE FROM Biz_ProgBidOrga WHERE nId = 914133",
                "DELETE FROM Biz_Program WHERE nProgramId = " + ProgId);
        }
    }

    /// <summary>The texts of the grid row whose cell <paramref name="column"/> holds <paramref name="key"/>, or null.</summary>
    private static string[] GridRow(Grid grid, int column, string key)
    {
        // Returns the first node whose cell matches. Cells are trimmed, and Convert.ToString turns
        // a null value into an empty string, so an empty cell never throws here.
        foreach (Node node in grid.View.Nodes)
        {
            if (Convert.ToString(node.Spans[0][column].Value).Trim() == key)
            {
                // The row is as wide as the first dynamic column header's field count.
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
            // currentWinType is set before the load handler runs, in the same order the opening
            // screen uses.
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
            // Cell 0 is left out. Cells 1 to 5 carry name, level, representative, telephone and
            // address.
            Assert.Equal(new[] { "测试动迁914", "一级", "张三", "12345", "东街1号" }, new[] { row[1], row[2], row[3], row[4], row[5] });

            // 修改 opens the dialog on the row the list holds.
            foreach (Node node in grid.View.Nodes)
            {
                // The node's Tag holds the typed data row that the list loaded. The modify dialog
                // is constructed on that row, the same way 修改 does it.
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
            // After the grid is reloaded through its fill handler, cell 4 shows the new telephone.
            Click(list, "FillGridBaniOrga");
            Assert.Equal("67890", GridRow(grid, 1, "测试动迁914")[4]);
        }
        // Exactly these two messages, add then modify, are expected, so any extra warning fails
        // the test.
        Assert.Equal(new[] { "新单位\"测试动迁914\"已添加!", "单位\"测试动迁914\"已修改!" }, messages);
    }

    [Fact]
    public void ConstructPerson_AddedManagerIsListedUnderItsContractor()
    {
        using (FrmAddOrModifyConstructPerson add = new FrmAddOrModifyConstructPerson(null))
        {
            add.currentWinType = PopupWindowType.Add;
            // OutNOrgaid ties the new person to the seeded company, whose name then appears in
            // cell 4 of the list.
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
            // The last node whose name cell matches is the one kept; only one person with this
            // name is added.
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
            // After the reload, cell 3 holds the modified address.
            Click(list, "FillGridConstructOrgaPerson");
            Assert.Equal("西街3号", GridRow(grid, 1, "李四")[3]);
        }
    }

    /// <summary>Saves a daily inspection of the contractor on the project through the dialog, as 新增 opens it.</summary>
    private static void AddInspection(string construct, string cooperate, string other)
    {
        using (FrmAddOrModifyConstructOrgaPoints add = new FrmAddOrModifyConstructOrgaPoints(null))
        {
            // 新增 is the adding window type this dialog uses, where the other dialogs here use Add.
            add.currentWinType = PopupWindowType.新增;
            // OutUse gives the dialog the company id before Load runs.
            add.OutUse(OrgaId.ToString());
            Click(add, "FrmAddOrModifyConstructOrgaPoints_Load");
            // What the project picker hands back.
            Control program = add.Controls.Find("txtProgram", true)[0];
            // The project id goes in Tag and its name in Text.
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
            // The row is found by company name in cell 1. Cell 4 is compared with
            // DateTime.ToString, so the expected text follows the current culture's date format.
            string[] row = GridRow(Get<Grid>(list, "gridConstructOrgaPoints"), 1, OrgaName);
            Assert.Equal(ProgName, row[3]);
            Assert.Equal(new DateTime(DateTime.Today.Year, 3, 15).ToString(), row[4]);
        }
        Assert.Equal(new[] { "新信息已添加!" }, messages);
    }

    [Fact]
    public void EvaluateOrgaList_ReturnsTheTickedPermittedFirm()
    {
        // Two firms exist, but only 914132 is marked permitted for the project in Biz_ProgBidOrga,
        // so the pass query must list exactly one.
        Exec("INSERT INTO Biz_EvaluateOrga (nOrgaId, bVoid, nLevel, sOrgaName) VALUES (914131, 1, 1, '测试评估914131'), (914132, 1, 1, '测试评估914132')");
        Exec("INSERT INTO Biz_ProgBidOrga (nId, nProgId, nOrgaId, bPermited) VALUES (914133, " + ProgId + ", 914132, 1)");
        using (FrmEvaluateOrgaList list = new FrmEvaluateOrgaList())
        {
            // As 评估结果 (FrmOrgaResult) asks for the firms that passed for the project.
            list.OutPassSql = " SELECT a.* FROM Biz_EvaluateOrga a ,Biz_ProgBidOrga b where a.nOrgaId = b.nOrgaId and b.bPermited = 1 and b.nProgId = " + ProgId;
            // Load runs after OutPassSql is set, so the grid is filled from that query.
            Click(list, "FrmEvaluateOrgaList_Load");
            Grid grid = Get<Grid>(list, "gridmain");
            Assert.Single(grid.View.Nodes);
            // Cell 0 is the tick box, and btnA_Click returns the ids and names of the ticked rows.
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
                // Ticks only the rows whose cell 2 holds the seeded company name and unticks all
                // others. Contractors already in the database therefore cannot join the result.
                node.Spans[0][0].Value = Convert.ToString(node.Spans[0][2].Value) == OrgaName;
            }
            Click(list, "btnA_Click");
            Assert.Equal(OrgaId.ToString(), list.OrgaIds);
            Assert.Equal(OrgaName, list.OrgaNames);
        }
    }
}
