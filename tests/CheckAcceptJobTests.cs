/*
 * Drives the acceptance workflow of two seeded projects through its forms against a live database,
 * one test per step, and checks the messages shown, the rows written and the documents printed.
 * The constructor seeds the projects, their licences and admin's step and button rights. Each test
 * then adds the cases it needs through AddCase, AddAudit and AddCertificate, passing the case
 * state as SQL text. Every message box is answered OK and recorded in messages, which the asserts
 * read. CleanUp runs before seeding and again in Dispose, so each test starts from the same rows.
 * The fixed row ids and the static BizVar and MsgHelper settings are shared by all tests, so the
 * tests cannot run side by side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business;
using Business.CheckAccept;
using Business.ListForms;
using Common;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using CheckState = Business.CheckAccept.CheckState;
using static Ui;

/// <summary>
/// The acceptance workflow (验收业务流程): each step through its form as the container
/// FrmCheckAcceptMain opens it, on two licensed projects, one accepted whole and one in parts. The
/// working year is 2091, so the yearly numbers count only these rows.
/// </summary>
public class CheckAcceptJobTests : IDisposable
{
    private const int WholeProg = 917101;
    private const int PartProg = 917102;
    /// <summary>
    /// The working year of BizVar.CurrentDateTime; numbering tests count rows of 2091 only, and
    /// CleanUp removes rows of 2091 and 2092.
    /// </summary>
    private const int Year = 2091;
    /// <summary>
    /// The two project ids written as an SQL IN list, used by CleanUp; keep it in step with
    /// WholeProg and PartProg.
    /// </summary>
    private const string Progs = "917101, 917102";

    /// <summary>
    /// Every text MsgHelper was given, in order; asserts use Contains for a step's success message
    /// and Last for the latest refusal.
    /// </summary>
    private readonly List<string> messages = new List<string>();

    public CheckAcceptJobTests()
    {
        // Fails the test at once when there is no database, rather than at its first query.
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        // Each message is recorded and answered OK, so no dialog blocks a test and every
        // confirmation goes ahead.
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        // Today is fixed at 2091-06-01; the saved file name 2091-06-01_..., the year box showing
        // 2091 and the yearly numbers all follow from it.
        BizVar.CurrentDateTime = new DateTime(Year, 6, 1);
        BizVar.CurrentUserInfo = User("admin");
        // Removes rows a run that stopped half-way left behind, since the inserts below use fixed
        // ids and would otherwise clash.
        CleanUp();
        // Two projects as a finished licence leaves them.
        Exec("INSERT INTO Biz_RemoveOrga (nOrgaId, bVoid, sOrgaName) VALUES (917101, 1, '拆迁人917101')");
        // Both projects belong to organisation 917101; the boundaries of 917101 (east 河东路) are
        // what a whole acceptance copies into its case.
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, bSavedOfLic, nLicStateId, nRemoveOrgaId, sPragramName, sPragWhere, sAreaEast, sAreaSouth, sAreaWest, sAreaNouth) VALUES "
            + "(917101, 1, 0, 7, 917101, '整体项目917101', '河西村', '河东路', '南环路', '西山', '北河'), "
            + "(917102, 1, 0, 7, 917101, '分块项目917102', '桥南村', '桥东街', '南湖', '西街', '北门')");
        // One licence per project, linked to it through nProgramID.
        Exec("INSERT INTO Biz_LicenseMain (nLicenseId, bVoid, nLicType, nLicenseYear, nThisYearLicId, nMainId, nProgramID) VALUES "
            + "(917101, 1, 1, 2090, 17, 917101, 917101), (917102, 1, 1, 2090, 18, 917102, 917102)");
        // admin's rights on the steps' buttons, as 权限管理 grants them.
        string[][] rights =
        {
            new[] { "FrmAcceptStart", "打印" }, new[] { "FrmAcceptStart", "确认" }, new[] { "FrmExplorationStart", "确认" },
            new[] { "FrmApproveStart", "分管办领导意见" }, new[] { "FrmApproveStart", "刷新" }, new[] { "FrmApproveStart", "确认" },
            new[] { "FrmSubCertificateStart", "打印" }, new[] { "FrmSubCertificateStart", "确认" },
        };
        // Each step form gets module 917150+i and an admin grant with the same id, e.g.
        // FrmApproveStart gets 917152, whose sModuleID is that id as text.
        string[] steps = { "FrmAcceptStart", "FrmExplorationStart", "FrmApproveStart", "FrmSubCertificateStart" };
        for (int i = 0; i < steps.Length; i++)
        {
            Exec("INSERT INTO Sys_Module (nModuleID, sModuleCnName, sModuleEnName, sFatherModuleEnName) VALUES (" + (917150 + i) + ", '" + steps[i] + "', '" + steps[i] + "', '')");
            Exec("INSERT INTO Sys_GrantTo (nID, sName, nType, sModuleID, bVoid) VALUES (" + (917150 + i) + ", 'admin', 1, '" + (917150 + i) + "', 1)");
        }
        // The eight button rights take ids 917140 to 917147, below the module ids 917150 to
        // 917153; both ranges lie inside the 917140 to 917159 span CleanUp deletes. An eleventh
        // right would reach 917150.
        for (int i = 0; i < rights.Length; i++)
        {
            Grant(917140 + i, rights[i][0], rights[i][1]);
        }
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
            // Audits go first because their subquery finds them through Biz_AcceptItem rows, which
            // are deleted later; item lists and pictures go before the items, and programs near
            // the end. The year conditions also catch case and certificate rows of 2091 and 2092
            // that the forms wrote, whatever their project.
            db.ExcuteCommands(
                "DELETE FROM Biz_AcceptAudit WHERE nAcceptItemId IN (SELECT nId FROM Biz_AcceptItem WHERE nProgId IN (" + Progs + "))",
                "DELETE FROM Biz_AcceptLic WHERE nProgramID IN (" + Progs + ") OR nLicenseYear IN (2091, 2092)",
                "DELETE FROM Biz_AcceptItemLists WHERE nProgId IN (" + Progs + ")",
                "DELETE FROM Biz_ProgramPic WHERE nProgramId IN (" + Progs + ")",
                "DELETE FROM Biz_AcceptItem WHERE nProgId IN (" + Progs + ") OR nLicenseYear IN (2091, 2092)",
                "DELETE FROM Biz_LicenseMain WHERE nProgramID IN (" + Progs + ")",
                "DELETE FROM Biz_Program WHERE nProgramId IN (" + Progs + ")",
                "DELETE FROM Biz_RemoveOrga WHERE nOrgaId = 917101",
                "DELETE FROM Sys_GrantTo WHERE nID BETWEEN 917140 AND 917159",
                "DELETE FROM Sys_Module WHERE nModuleID BETWEEN 917140 AND 917159");
        }
    }

    /// <summary>An acceptance case as FrmAcceptCase saves it (case number = id - 917110), in the given state.</summary>
    private static int AddCase(int id, int prog, int type, string state)
    {
        // The case number is id - 917110, so 917111 gets 1 and 917115 gets 5. state is pasted in
        // as SQL text: "NULL" gives the null state of a freshly accepted case, and "0" to "6" give
        // numbers. sEast is 东 plus the id, so a printed proof can be traced to its case (东917112).
        Exec("INSERT INTO Biz_AcceptItem (nId, nProgId, nAccpetType, nAcptStateId, bChecked, dDate, nLicenseYear, nThisYearLicId, sFileName, sFilelistMan, sCounty, sTown, sVillage, sEast, sSouth, sWest, sNorth, dblHouseArea, dblFactoryArea) VALUES ("
            + id + ", " + prog + ", " + type + ", " + state + ", 0, 20910601, 2091, " + (id - 917110) + ", '验收" + id + "', '收件员', '城区', '城关镇', '河西村', '东" + id + "', '南', '西', '北', 1180, 760)");
        // Two paper items, with ids id and id+100 and both of file type 0; the survey lists these
        // two rows, and the receipt list prints them one per line.
        Exec("INSERT INTO Biz_AcceptItemLists (nId, nMainId, nProgId, sFileName, nFileType, nFileNum, sMemo) VALUES ("
            + id + ", " + id + ", " + prog + ", '拆迁验收申请书', 0, 1, ''), (" + (id + 100) + ", " + id + ", " + prog + ", '拆除现场照片', 0, 1, '')");
        return id;
    }

    private static void AddAudit(int caseId, string thirdMan)
    {
        // The audit takes the case id as its own id. The first opinion 拆除完毕 reappears in the W20
        // approval print, and thirdMan is the signer that 签发 copies as sSubMan.
        Exec("INSERT INTO Biz_AcceptAudit (nId, nAcceptItemId, sFirstCheck, sFirstMan, dFirtCheck, sThirdCheck, sThirdMan, dThirdCheck) VALUES ("
            + caseId + ", " + caseId + ", '拆除完毕', '科员', 20910601, '同意', '" + thirdMan + "', 20910602)");
    }

    private static void AddCertificate(int caseId, int prog, int type, int number, string clerk)
    {
        // number becomes nThisYearLicId and is printed with three digits, so 7 gives (2091)第007号.
        // An empty clerk makes 确认 refuse the case as incomplete.
        Exec("INSERT INTO Biz_AcceptLic (nId, nMainId, nProgramID, nType, nLicenseYear, nThisYearLicId, dSubDate, sClerk, sSubMan, sSubOrga, sSubscriptionOrga) VALUES ("
            + caseId + ", " + caseId + ", " + prog + ", " + type + ", 2091, " + number + ", 20910603, '" + clerk + "', '领导', '样本机构', '样本机构')");
    }

    private static string State(int caseId)
    {
        // The state comes back as text and is compared with strings such as "0" or "4".
        return Scalar("SELECT nAcptStateId FROM Biz_AcceptItem WHERE nId = " + caseId);
    }

    /// <summary>The case ids a step's list shows.</summary>
    private static List<int> Listed(Form form)
    {
        // Reads nId from the DataRow each top-level node of gridShow carries in its Tag; every
        // step's list form names its grid gridShow.
        return Get<Grid>(form, "gridShow").View.Nodes.Cast<Node>().Select(n => Convert.ToInt32(((DataRow)n.Tag)["nId"])).ToList();
    }

    private static void SelectCase(Form form, int caseId)
    {
        // Picks the row whose nId column equals the case id.
        Select(Get<Grid>(form, "gridShow"), "nId", caseId);
    }

    /// <summary>FrmAcceptCase as 新建 opens it, with the type chosen and the project picked as FrmProgList hands it back.</summary>
    private static FrmAcceptCase NewCase(int type, int prog)
    {
        // A null argument opens the form for a new case. Load runs first so that the type combo
        // and the item grid are filled before they are used.
        FrmAcceptCase form = new FrmAcceptCase(null);
        Click(form, "FrmAcceptCase_Load");
        ComboBox types = Get<ComboBox>(form, "cbAcceptType");
        if (type != 0)
        {
            // Type 0 leaves the combo unchosen, which is refused with 请选择验收类别！. FindIndex gives -1
            // when no item has that ID, and that clears the selection.
            types.SelectedIndex = types.Items.Cast<ComboBoxItem>().ToList().FindIndex(i => i.ID == type);
        }
        // Prog 0 leaves the project empty, which is refused with 请选择项目！.
        if (prog != 0)
        {
            Get<GridTextBox>(form, "txtProgName").Text = Scalar("SELECT sPragramName FROM Biz_Program WHERE nProgramId = " + prog);
            // The project id goes into Tag as text and the name into Text.
            Get<GridTextBox>(form, "txtProgName").Tag = prog.ToString();
            // Runs after the type is set because the type decides whether boundaries are copied:
            // type 1 fills txtEast with 河东路, and type 2 leaves it empty.
            Click(form, "FillFourSite");
        }
        return form;
    }

    private static void FillCase(FrmAcceptCase form, params int[] tickedItems)
    {
        foreach (string box in new[] { "txtCounty", "txtTown", "txtVillage", "txtEast", "txtSouth", "txtWest", "txtNorth" })
        {
            TextBox text = Get<TextBox>(form, box);
            // An empty box gets its own name without the txt prefix, so txtCounty gets County.
            // Boxes FillFourSite already filled keep their text, so txtEast stays 河东路 for the
            // saved sEast assert.
            text.Text = text.Text == string.Empty ? box.Substring(3) : text.Text;
        }
        // The house area 1180 comes back as dblHouseArea.
        Get<NumericTextBox>(form, "txtNCZZ").Text = "1180";
        Get<NumericTextBox>(form, "txtNCFZZ").Text = "760";
        Grid items = Get<Grid>(form, "gridShow");
        // Ticks the first column of the item at each given index of NodesAll. With no index
        // nothing is ticked, which is refused with 没有收件项!.
        foreach (int i in tickedItems)
        {
            items.View.NodesAll[i].Spans[0][0].Value = true;
        }
    }

    // 受理 → 新建: the case with its paper items and files.
    [Fact]
    public void AcceptCaseRegistersTheCaseWithItsPaperItemsAndFiles()
    {
        // The attachment is a temp file, deleted only after the form is disposed.
        string file = Path.Combine(Path.GetTempPath(), "j17申请书.txt");
        File.WriteAllText(file, "拆迁验收申请书");
        using (FrmAcceptCase form = NewCase(1, WholeProg))
        {
            // The project's boundaries come with a whole acceptance.
            Assert.Equal("河东路", Get<TextBox>(form, "txtEast").Text);
            // Ticks the first two paper items; they become the two file-type-0 rows counted below.
            FillCase(form, 0, 1);
            // As 添加 puts a chosen file into the list.
            Get<ListBox>(form, "listFiles").Items.Add(new ComboBoxItem { Name = "j17申请书", Value = file });
            Click(form, "btnA_Click");
        }
        File.Delete(file);

        Assert.Contains("验收受理成功！", messages);
        DataRow item = Row("SELECT * FROM Biz_AcceptItem WHERE nProgId = " + WholeProg);
        Assert.Equal(1m, item["nAccpetType"]);
        Assert.Equal(2091m, item["nLicenseYear"]);
        // Case number 1, as no case of 2091 exists yet.
        Assert.Equal(1m, item["nThisYearLicId"]);
        // Built from the working date, the project name and the acceptance type.
        Assert.Equal("2091-06-01_整体项目917101_整体验收", item["sFileName"]);
        Assert.Equal("河东路", item["sEast"]);
        Assert.Equal(1180m, item["dblHouseArea"]);
        // A new case has a null state, the state FrmAcceptStart lists.
        Assert.Equal(DBNull.Value, item["nAcptStateId"]);
        string lists = "SELECT COUNT(*) FROM Biz_AcceptItemLists WHERE nMainId = " + item["nId"];
        Assert.Equal("2", Scalar(lists + " AND nFileType = 0 AND sFileName IN ('拆迁验收申请书', '房屋拆迁许可证')"));
        Assert.Equal("1", Scalar(lists + " AND nFileType = 1 AND sFileName = 'j17申请书' AND sFileExtension = '.txt'"));
    }

    // 受理 → 打印: the receipt list W18 of the case.
    [Fact]
    public void AcceptStartPrintsTheReceiptList()
    {
        // A null state puts the case in FrmAcceptStart's list.
        int caseId = AddCase(917111, WholeProg, 1, "NULL");
        string document;
        using (FrmAcceptStart form = new FrmAcceptStart())
        {
            Click(form, "FrmAcceptStart_Load");
            SelectCase(form, caseId);
            // Single requires exactly one printed document.
            document = Printed(() => Click(form, "toolPrint_Click")).Single();
        }
        Assert.Contains(Rtf("验收收件清单"), document);
        // One line each: Word's "^p" in the filled text is a paragraph mark.
        Assert.Contains(Rtf("拆迁验收申请书") + @"\par " + Rtf("拆除现场照片"), document);
        // Neither a raw paragraph mark nor an unfilled W18 field may remain in the output.
        Assert.DoesNotContain("^p", document);
        Assert.DoesNotContain("#W18_", document);
    }

    // 受理 → 确认: the case goes on to the survey.
    [Fact]
    public void AcceptStartConfirmPassesTheCaseToTheSurvey()
    {
        int caseId = AddCase(917111, WholeProg, 1, "NULL");
        using (FrmAcceptStart form = new FrmAcceptStart())
        {
            Click(form, "FrmAcceptStart_Load");
            SelectCase(form, caseId);
            Click(form, "toolOk_Click");
            Assert.DoesNotContain(caseId, Listed(form));
        }
        Assert.Contains("此次验收收件受理已完成!", messages);
        // Confirming moves both the case and its project from null to 0.
        Assert.Equal("0", State(caseId));
        Assert.Equal("0", Scalar("SELECT nAcptStateId FROM Biz_Program WHERE nProgramId = " + WholeProg));
    }

    // 踏勘 → 上传: watermarked photos, which the picture list shows and deletes.
    [Fact]
    public void ExplorationUploadsThePhotosThePictureListShowsAndDeletes()
    {
        // State 0 is the one FrmExplorationStart lists.
        int caseId = AddCase(917111, WholeProg, 1, "0");
        string[] photos = { Path.Combine(Path.GetTempPath(), "j17a.jpg"), Path.Combine(Path.GetTempPath(), "j17b.jpg") };
        foreach (string photo in photos)
        {
            // Blank 400x300 JPEGs are enough for the upload to read and store.
            using (Bitmap bitmap = new Bitmap(400, 300))
            {
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
        }
        string sql;
        // The form takes the case row that FrmApproveStart.GetAcceptItem fetches by the id as
        // text.
        using (FrmExploration form = new FrmExploration(FrmApproveStart.GetAcceptItem(caseId.ToString())))
        {
            Click(form, "FrmExploration_Load");
            // These are the two paper items AddCase wrote.
            Assert.Equal(2, Get<ListView>(form, "listFiles").Items.Count);
            foreach (string photo in photos)
            {
                // As 添加 lists a chosen picture.
                Get<ListBox>(form, "listPics").Items.Add(new ComboBoxItem { Name = Path.GetFileName(photo), Value = photo });
            }
            Click(form, "btnUpload_Click");
            // The query text the opening forms build, kept so the picture list can be opened
            // directly below.
            sql = "select nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition from Biz_ProgramPic where 1=1 and ntype =1 and nProgramId = "
                + WholeProg + " and ntype =1 and nMainid = " + caseId;
        }
        Array.ForEach(photos, File.Delete);
        Assert.Contains("上传成功!", messages);
        DataRow pic = Row("SELECT * FROM Biz_ProgramPic WHERE nMainId = " + caseId + " AND sPicCnName = 'j17a.jpg'");
        Assert.Equal(1m, pic["nType"]);
        // binaryPic holds a serialized Image.
        Assert.IsAssignableFrom<Image>(SerializationHelper.DeserializeObject((byte[])pic["binaryPic"]));

        // 图片清单, as FrmExploration and FrmExplorationStart open it.
        using (FrmExplorationPicList list = new FrmExplorationPicList(sql))
        {
            Click(list, "FrmExplorationPicList_Load");
            Grid grid = Get<Grid>(list, "gridmain");
            // Both uploads are listed under the caption 验收踏勘图片 in the first column.
            Assert.Equal(new[] { "验收踏勘图片", "验收踏勘图片" }, grid.View.Nodes.Cast<Node>().Select(n => n.Spans[0][0].Value.ToString()));
            Click(list, "btnDel_Click");
            // Delete removes one picture from the grid and from the table, leaving 1 of 2.
            Assert.Single(grid.View.Nodes.Cast<Node>());
        }
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM Biz_ProgramPic WHERE nMainId = " + caseId));
    }

    // 踏勘 → 确认: the surveyed case goes on to the approval.
    [Fact]
    public void ExplorationStartConfirmPassesTheSurveyedCaseToTheApproval()
    {
        int caseId = AddCase(917111, WholeProg, 1, "0");
        using (FrmExplorationStart form = new FrmExplorationStart())
        {
            Click(form, "FrmExplorationStart_Load");
            SelectCase(form, caseId);
            Click(form, "toolOk_Click");
        }
        Assert.Contains("踏勘已完成!", messages);
        // Confirming moves the case from 0 to 1, and the approval list then shows it.
        Assert.Equal("1", State(caseId));
        using (FrmApproveStart form = new FrmApproveStart())
        {
            Click(form, "FrmApproveStart_Load");
            Assert.Contains(caseId, Listed(form));
        }
    }

    // 审批: the opinions in their order, then 确认 passes the approved case on.
    [Fact]
    public void ApprovalTakesTheOpinionsInOrderAndPassesTheApprovedCase()
    {
        int caseId = AddCase(917111, WholeProg, 1, "1");
        using (FrmApproveStart start = new FrmApproveStart())
        {
            Click(start, "FrmApproveStart_Load");
            SelectCase(start, caseId);
            // The 分管办 opinion is refused while the 科室 opinion is missing.
            Click(start, "toolfenguanban_Click");
            Assert.Contains("请先填写科室意见!", messages);

            // The 科室 opinion is entered first and the 分管办 opinion second; each form writes into
            // its own text box.
            foreach (CheckState state in new[] { CheckState.keshi, CheckState.fenguanban })
            {
                // What the opinion buttons open.
                using (FrmApprove form = new FrmApprove(FrmApproveStart.GetAcceptItem(caseId.ToString()), FrmApproveStart.GetAcceptAudit(caseId.ToString()), state))
                {
                    Click(form, "FrmApprove_Load");
                    Get<TextBox>(form, state == CheckState.keshi ? "txtFirstCheck" : "txtSecondCheck").Text = "同意";
                    Click(form, "btnOk_Click");
                }
            }
            Click(start, "toolRefresh_Click");
            SelectCase(start, caseId);
            Click(start, "toolOk_Click");
            // After two opinions the state is 2, and 确认 refuses to pass the case on.
            Assert.Contains("审批尚未完成,不能流转下步!", messages);
            Assert.Equal("2", State(caseId));

            using (FrmApprove form = new FrmApprove(FrmApproveStart.GetAcceptItem(caseId.ToString()), FrmApproveStart.GetAcceptAudit(caseId.ToString()), CheckState.banlingdao))
            {
                Click(form, "FrmApprove_Load");
                Get<TextBox>(form, "txtThirdCheck").Text = "同意发证";
                Click(form, "btnOk_Click");
            }
            // Refresh reloads the list, so the case is selected again before 确认.
            Click(start, "toolRefresh_Click");
            SelectCase(start, caseId);
            Click(start, "toolOk_Click");
        }
        Assert.Contains("审批已完成!", messages);
        // The third opinion lets 确认 set 4 on both the case and its project.
        Assert.Equal("4", State(caseId));
        Assert.Equal("4", Scalar("SELECT nAcptStateId FROM Biz_Program WHERE nProgramId = " + WholeProg));
        // Each opinion is signed by who entered it; 签发 takes the signer from here.
        string admin = BizVar.CurrentUserInfo.sUserName;
        // Joins the first and third signers with |; both must be the current user's name.
        Assert.Equal(admin + "|" + admin, Scalar("SELECT CONCAT(sFirstMan, '|', sThirdMan) FROM Biz_AcceptAudit WHERE nAcceptItemId = " + caseId));
    }

    // 核发 → 签发: the certificate gets the next number of the working year.
    [Fact]
    public void SubCertificateSignsWithTheNextNumberOfTheYear()
    {
        int caseId = AddCase(917111, WholeProg, 1, "4");
        // The signer 主任 becomes sSubMan on the certificate.
        AddAudit(caseId, "主任");
        using (FrmSubCertificate form = new FrmSubCertificate(FrmApproveStart.GetAcceptItem(caseId.ToString()), FrmApproveStart.GetAcceptAudit(caseId.ToString())))
        {
            Click(form, "FrmSubCertificate_Load");
            // The year box shows the year of the working date.
            Assert.Equal("2091", Get<NumericTextBox>(form, "txtLicY").Text);
            Click(form, "btnOk_Click");
        }
        Assert.Contains("签发成功!", messages);
        // The clerk is who took the case in.
        Assert.Equal("1", Scalar("SELECT nThisYearLicId FROM Biz_AcceptLic WHERE nMainId = 917111 AND nLicenseYear = 2091 AND nType = 1 AND sSubMan = '主任' AND sClerk = '收件员'"));
    }

    // 核发 → 打印: the certificate (W21) of a whole acceptance, the proof (W19) of a partial one.
    [Fact]
    public void CertificateDocumentIsChosenByTheAcceptanceType()
    {
        AddCase(917111, WholeProg, 1, "4");
        AddCase(917112, PartProg, 2, "4");
        // Case 917113 gets an audit but no certificate, so printing it is refused.
        AddCase(917113, PartProg, 2, "4");
        foreach (int caseId in new[] { 917111, 917112, 917113 })
        {
            AddAudit(caseId, "主任");
        }
        AddCertificate(917111, WholeProg, 1, 7, "经办甲");
        AddCertificate(917112, PartProg, 2, 8, "经办乙");
        string whole, part;
        using (FrmSubCertificateStart form = new FrmSubCertificateStart())
        {
            Click(form, "FrmSubCertificateStart_Load");
            SelectCase(form, 917111);
            whole = Printed(() => Click(form, "toolPrint_Click")).Single();
            SelectCase(form, 917112);
            part = Printed(() => Click(form, "toolPrint_Click")).Single();
            // Not signed yet: nothing to print.
            SelectCase(form, 917113);
            Click(form, "toolPrint_Click");
        }
        Assert.Contains(Rtf("拆迁验收合格证"), whole);
        // Certificate number 7 is padded to three digits.
        Assert.Contains(Rtf("(2091)第007号"), whole);
        Assert.Contains(Rtf("整体项目917101"), whole);
        Assert.Contains(Rtf("拆除证明"), part);
        Assert.Contains(Rtf("东917112"), part);
        Assert.DoesNotContain(Rtf("合格证"), part);
        // The refusal for 917113, which has no certificate.
        Assert.Contains("签发信息尚未保存,尚不能打印!", messages);
    }

    // 核发 → 确认: a whole acceptance ends the project (6), a partial one (5) leaves it open for more.
    [Fact]
    public void CertificateConfirmEndsTheCaseByItsType()
    {
        AddCase(917111, WholeProg, 1, "4");
        AddCase(917112, PartProg, 2, "4");
        AddAudit(917111, "主任");
        AddAudit(917112, "主任");
        AddCertificate(917111, WholeProg, 1, 7, "经办甲");
        AddCertificate(917112, PartProg, 2, 8, "经办乙");
        using (FrmSubCertificateStart form = new FrmSubCertificateStart())
        {
            Click(form, "FrmSubCertificateStart_Load");
            foreach (int caseId in new[] { 917111, 917112 })
            {
                SelectCase(form, caseId);
                Click(form, "toolOk_Click");
            }
            // Both confirmed cases leave the list.
            Assert.Empty(Listed(form));
        }
        Assert.Equal(2, messages.Count(m => m == "证书核发已完成!"));
        Assert.Equal("6", State(917111));
        Assert.Equal("6", Scalar("SELECT nAcptStateId FROM Biz_Program WHERE nProgramId = " + WholeProg));
        Assert.Equal("5", State(917112));
        Assert.Equal("5", Scalar("SELECT nAcptStateId FROM Biz_Program WHERE nProgramId = " + PartProg));
        // Both cases are marked checked.
        Assert.Equal("2", Scalar("SELECT COUNT(*) FROM Biz_AcceptItem WHERE bChecked = 1 AND nId IN (917111, 917112)"));
    }

    // 打印 wizard: the documents the case's state allows, made from the list's buttons.
    [Fact]
    public void PrintWizardOffersTheDocumentsOfTheCaseState()
    {
        using (FrmCheckAcceptPrint first = new FrmCheckAcceptPrint())
        {
            Click(first, "FrmCheckAcceptPrint_Load");
            Click(first, "btnNext_Click");
        }
        // 下一步 with no project chosen is refused.
        Assert.Contains("请选择项目!", messages);

        AddCase(917111, WholeProg, 1, "6");
        // The partial case gets no audit or certificate, yet W18 and the W20 export are still
        // enabled for it.
        AddCase(917112, PartProg, 2, "5");
        AddAudit(917111, "主任");
        AddCertificate(917111, WholeProg, 1, 7, "经办甲");
        foreach (int caseId in new[] { 917111, 917112 })
        {
            // What 下一步 hands on.
            using (FrmCheckAcceptPrintList list = new FrmCheckAcceptPrintList { NMainId = caseId.ToString(), Nprogid = (caseId == 917111 ? WholeProg : PartProg).ToString() })
            {
                Click(list, "FrmCheckAcceptPrintList_Load");
                bool whole = caseId == 917111;
                // W18 and the W20 export are enabled for both types; W21 only for a whole
                // acceptance and W19 only for a partial one.
                Assert.True(Get<Button>(list, "btnW18Print").Enabled);
                Assert.True(Get<Button>(list, "btnW20Export").Enabled);
                Assert.Equal(whole, Get<Button>(list, "btnW21Print").Enabled);
                Assert.Equal(!whole, Get<Button>(list, "btnW19Print").Enabled);
                if (whole)
                {
                    Button w20 = Get<Button>(list, "btnW20Print");
                    // btnWPE_Click serves several buttons and chooses the document by its sender,
                    // so the W20 button is passed as the sender.
                    string approval = Printed(() => Call(list, "btnWPE_Click", w20, EventArgs.Empty)).Single();
                    Assert.Contains(Rtf("拆迁验收合格证审批"), approval);
                    Assert.Contains(Rtf("整体项目917101"), approval);
                    // The first opinion from AddAudit.
                    Assert.Contains(Rtf("拆除完毕"), approval);
                }
            }
        }
    }

    // 打印 wizard: closing the project picker without a choice keeps the project, and 下一步 hands it on.
    [Fact]
    public void PrintWizardKeepsItsProjectWhenThePickerIsClosedWithoutAChoice()
    {
        AddCase(917111, WholeProg, 1, "6");
        using (FrmCheckAcceptPrint first = new FrmCheckAcceptPrint { Nprogid = WholeProg.ToString(), NMainId = "917111" })
        {
            Click(first, "FrmCheckAcceptPrint_Load");
            // The picker is closed without a choice.
            Dialog<FrmProgList>(() => Click(first, "gTBProgram_ButtonClick"), picker => picker.Close());
            Dialog<FrmCheckAcceptPrintList>(() => Click(first, "btnNext_Click"), list =>
            {
                // The project set before the picker opened is handed on unchanged.
                Assert.Equal(WholeProg.ToString(), list.Nprogid);
                list.Close();
            });
        }
    }

    // The rules the case registration rests on: what FrmAcceptCase refuses, and saves nothing for.
    [Fact]
    public void AcceptCaseRefusesAnIncompleteOrRepeatedCase()
    {
        // Each factory builds the form one step more complete, so each refusal names the first
        // missing piece: type, project, county (FillCase not run), and then a ticked item.
        var refused = new List<Tuple<string, Func<FrmAcceptCase>>>
        {
            Tuple.Create("请选择验收类别！", (Func<FrmAcceptCase>)(() => NewCase(0, 0))),
            Tuple.Create("请选择项目！", (Func<FrmAcceptCase>)(() => NewCase(1, 0))),
            Tuple.Create("请填写区县", (Func<FrmAcceptCase>)(() => NewCase(1, WholeProg))),
            Tuple.Create("没有收件项!", (Func<FrmAcceptCase>)(() => { FrmAcceptCase f = NewCase(1, WholeProg); FillCase(f); return f; })),
        };
        foreach (var c in refused)
        {
            using (FrmAcceptCase form = c.Item2())
            {
                Click(form, "btnA_Click");
            }
            // Last holds the message of this attempt.
            Assert.Equal(c.Item1, messages.Last());
        }
        // A case of the project is still open.
        AddCase(917112, PartProg, 2, "1");
        using (FrmAcceptCase form = NewCase(2, PartProg))
        {
            FillCase(form, 0);
            Click(form, "btnA_Click");
        }
        Assert.Equal("上次收件尚未处理完毕!", messages.Last());
        // The project was accepted as a whole.
        Exec("UPDATE Biz_Program SET nAcptStateId = 6 WHERE nProgramId = " + WholeProg);
        using (FrmAcceptCase form = NewCase(1, WholeProg))
        {
            FillCase(form, 0);
            Click(form, "btnA_Click");
        }
        Assert.Equal("该项目已验收完毕,不再受理！", messages.Last());
        // No refused attempt on WholeProg saved a case.
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Biz_AcceptItem WHERE nProgId = " + WholeProg));
        Assert.DoesNotContain("验收受理成功！", messages);
    }

    // The acceptance type chooses the paper items and whether the project's boundaries are taken.
    [Fact]
    public void AcceptanceTypeChoosesThePaperItemsAndTheBoundaries()
    {
        foreach (int type in new[] { 1, 2 })
        {
            using (FrmAcceptCase form = NewCase(type, WholeProg))
            {
                // The parameter depends on the type, and its items are separated by |.
                string items = Scalar("SELECT sValue FROM Sys_Parameter WHERE sParameterName = '" + (type == 1 ? "SysPara_CAFileListItem" : "SysPara_CAFileListItem_Sub") + "'");
                // Column 1 of each node holds the item name, in the parameter's order.
                Assert.Equal(items.Split('|'), Get<Grid>(form, "gridShow").View.NodesAll.Cast<Node>().Select(n => n.Spans[0][1].Value.ToString()));
                Assert.Equal(type == 1 ? "河东路" : string.Empty, Get<TextBox>(form, "txtEast").Text);
            }
        }
    }

    // The yearly numbers: the case number (at 受理) and the certificate number (at 签发) count within the working year.
    [Fact]
    public void NumbersCountWithinTheWorkingYear()
    {
        // With no row of 2091, both numbers start at 1.
        Assert.Equal(1, BizComFunction.GetCheckAcceptNo());
        Assert.Equal(1, BizComFunction.GetCheckAcceptNoNew());
        AddCase(917111, WholeProg, 1, "4");
        AddCertificate(917111, WholeProg, 1, 7, "经办甲");
        // 8 is one past certificate number 7; 2 is one past case number 1 (917111 - 917110).
        Assert.Equal(8, BizComFunction.GetCheckAcceptNo());
        Assert.Equal(2, BizComFunction.GetCheckAcceptNoNew());
        // In 2092 no rows exist, so both numbers restart at 1.
        BizVar.CurrentDateTime = new DateTime(2092, 1, 2);
        Assert.Equal(1, BizComFunction.GetCheckAcceptNo());
        Assert.Equal(1, BizComFunction.GetCheckAcceptNoNew());
    }

    // The state each step requires: every list shows only the cases waiting for its step.
    [Fact]
    public void EachStepListsOnlyTheCasesInItsState()
    {
        AddCase(917111, WholeProg, 1, "NULL");
        AddCase(917112, WholeProg, 1, "0");
        AddCase(917113, WholeProg, 1, "1");
        AddCase(917114, PartProg, 2, "2");
        AddCase(917115, PartProg, 2, "4");
        AddAudit(917114, string.Empty);
        AddAudit(917115, "主任");
        int[] mine = { 917111, 917112, 917113, 917114, 917115 };
        // The steps as the container's buttons open them in its tabs.
        using (FrmCheckAcceptMain main = new FrmCheckAcceptMain())
        {
            // A toolbar button opens a step in a tab named frm plus the step name without its Frm
            // prefix, e.g. frmAcceptStart. Intersect drops any other rows in the database, and the
            // ids are sorted for the compare.
            Func<string, string, int[]> listed = (button, step) =>
            {
                Click(main, button);
                Form form = Get<Form>(main, "frm" + step.Substring(3));
                Click(form, step + "_Load");
                return Listed(form).Intersect(mine).OrderBy(i => i).ToArray();
            };
            Assert.Equal(new[] { 917111 }, listed("toolAcceptCase_Click", "FrmAcceptStart"));
            Assert.Equal(new[] { 917112 }, listed("toolExploration_Click", "FrmExplorationStart"));
            // The approval step lists states 1 and 2.
            Assert.Equal(new[] { 917113, 917114 }, listed("toolcheck_Click", "FrmApproveStart"));
            // 核发 shows the cases with opinions; it confirms only an approved (4) and signed one.
            Assert.Equal(new[] { 917114, 917115 }, listed("toolSub_Click", "FrmSubCertificateStart"));
        }
        AddCertificate(917114, PartProg, 2, 9, "经办乙");
        // An empty clerk makes the certificate incomplete.
        AddCertificate(917115, PartProg, 2, 10, string.Empty);
        using (FrmSubCertificateStart form = new FrmSubCertificateStart())
        {
            Click(form, "FrmSubCertificateStart_Load");
            SelectCase(form, 917114);
            Click(form, "toolOk_Click");
            // 917114 is still in state 2, so it is refused as not yet approved.
            Assert.Equal("验收审批尚未完成,尚不能确认!", messages.Last());
            SelectCase(form, 917115);
            Click(form, "toolOk_Click");
            Assert.Equal("签发信息未保存或不完整,尚不能确认!", messages.Last());
        }
        // Both refusals leave the states unchanged.
        Assert.Equal("2", State(917114));
        Assert.Equal("4", State(917115));
    }
}
