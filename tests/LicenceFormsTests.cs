/*
 * Drives the licence-step forms against a live database. The constructor logs in, captures every
 * message-box text into messages, fixes the working date and user, clears this class's rows and
 * inserts one program. Dispose clears those rows again. Each test first inserts the intake rows in
 * Biz_LicFileListMain that a step looks for, using AddIntake. It then runs the form's load and
 * button handlers by name, and reads back with SQL the licence, audit, picture and state values
 * that the next step's screen queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business.Licenece;
using Business.Licenece.JieShou;
using Business.Licenece.ShenPi;
using Business.Licenece.TaKan;
using Common;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using static Ui;

/// <summary>
/// The forms of the licence steps: each does its step through its own handlers and
/// leaves the rows the next step reads. Every row they work on belongs to the program 913101.
/// </summary>
public class LicenceFormsTests : IDisposable
{
    /// <summary>
    /// These fixed ids let CleanUp find every row this class writes. The three main ids key both
    /// the intake rows and the audit rows, so tests that need different intake states use different
    /// ids.
    /// </summary>
    private const int ProgId = 913101;
    private const int LicMainId = 913111;
    private const int SurveyMainId = 913112;
    private const int ExtensionMainId = 913113;
    private const int DemandId = 913131;
    private const string ProgName = "测试项目913101";

    /// <summary>
    /// Holds message-box texts in the order they were raised. The TestReply set below appends to it
    /// and answers OK, so no dialog waits for input and a test can assert the exact sequence.
    /// </summary>
    private readonly List<string> messages = new List<string>();

    public LicenceFormsTests()
    {
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        // The working date is today, which is why the licence year is compared with
        // DateTime.Today.Year.
        BizVar.CurrentDateTime = DateTime.Today;
        BizVar.CurrentUserInfo = User("admin");
        // Runs before the insert as well as in Dispose, so rows left by an interrupted run cannot
        // collide with the fixed program id.
        CleanUp();
        Exec("INSERT INTO Biz_Program (nProgramId, bVoid, bSavedOfLic, bSavedOfAccept, sPragramName) VALUES (" + ProgId + ", 1, 0, 0, '" + ProgName + "')");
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
            // Audit rows are deleted by main id, the other tables by program id, and the program
            // row goes last.
            db.ExcuteCommands(
                "DELETE FROM Biz_LicAudit WHERE nMainId IN (" + LicMainId + "," + SurveyMainId + "," + ExtensionMainId + ")",
                "DELETE FROM Biz_LicenseMain WHERE nProgramID = " + ProgId,
                "DELETE FROM Biz_ProgramPic WHERE nProgramId = " + ProgId,
                "DELETE FROM Biz_LicFileListMain WHERE nProgId = " + ProgId,
                "DELETE FROM Biz_ProgramDemand WHERE nProgId = " + ProgId,
                "DELETE FROM Biz_Program WHERE nProgramId = " + ProgId);
        }
    }

    private static void AddIntake(int mainId, int licType, int state)
    {
        // licType and state fill nLicType and nLicStateId, and each test picks the pair its form
        // looks for. For example, type 1 with state 3 is for the department approval, state 0 for
        // the survey, and type 2 with state 8 is an intake the evaluation list must skip.
        Exec("INSERT INTO Biz_LicFileListMain (nId, nProgId, nLicType, nLicStateId, bChecked, dDate, sFileName, sFilelistMan) VALUES ("
            + mainId + ", " + ProgId + ", " + licType + ", " + state + ", 0, 20260101, '收件" + mainId + "', '收件员')");
    }

    [Fact]
    public void LicApproveEntersTheLicenceWithTheDepartmentOpinionAndCompletesWithTheLeaders()
    {
        AddIntake(LicMainId, 1, 3);
        // The first pass runs as the department (niban), which writes the licence row and the
        // first signature.
        using (FrmLicApprove form = new FrmLicApprove(ProgId.ToString(), Business.Licenece.CheckState.niban, LicMainId.ToString()))
        {
            Click(form, "FrmLicApprove_Load");
            Get<TextBox>(form, "txtFirstCheck").Text = "同意拆迁";
            Get<DateTimePicker>(form, "dtpcqjzrq").Value = new DateTime(2027, 6, 30);
            Click(form, "btnOk_Click");
        }

        Assert.Contains("审批意见已保存!", messages);
        // What FrmShenPi shows as the licence number once the department has signed.
        DataRow lic = Row("SELECT a.* FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b ON a.nMainId = b.nMainId WHERE a.nLicType = 1 AND a.nProgramId = "
            + ProgId + " AND b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND b.dFirtCheck IS NOT NULL");
        Assert.NotNull(lic);
        Assert.Equal(DateTime.Today.Year, Convert.ToInt32(lic["nLicenseYear"]));
        // The demolition end date comes back as a yyyymmdd decimal built from the picker's date.
        Assert.Equal(20270630m, lic["dBackoutEnd"]);
        // Saving the department opinion moves the intake from state 3 to state 4.
        Assert.Equal("4", Scalar("SELECT nLicStateId FROM Biz_LicFileListMain WHERE nId = " + LicMainId));
        // FrmShenPi's 确认 waits for the leader.
        Assert.Equal(string.Empty, Scalar("select nId from Biz_LicAudit where sThirdMan<>'' and nMainId = " + LicMainId));

        // The second pass runs as the leader on the same intake. Its load must show the opinion
        // saved by the first pass before the third signature is added.
        using (FrmLicApprove form = new FrmLicApprove(ProgId.ToString(), Business.Licenece.CheckState.lingdao, LicMainId.ToString()))
        {
            Click(form, "FrmLicApprove_Load");
            Assert.Equal("同意拆迁", Get<TextBox>(form, "txtFirstCheck").Text);
            Get<TextBox>(form, "txtThirdCheck").Text = "同意";
            Click(form, "btnOk_Click");
        }
        // FrmPassItemList takes the signer from here.
        Assert.Equal(BizVar.CurrentUserInfo.sUserName, Scalar("select sThirdMan from Biz_LicAudit where nMainId = " + LicMainId));
    }

    [Fact]
    public void CheckFileUploadsTheSurveyPicturesTaKanConfirmsOn()
    {
        AddIntake(SurveyMainId, 1, 0);
        string picture = Path.Combine(Path.GetTempPath(), "i13survey.jpg");
        using (Bitmap bitmap = new Bitmap(40, 30))
        {
            bitmap.Save(picture, ImageFormat.Jpeg);
        }
        using (FrmCheckFile form = new FrmCheckFile(ProgId.ToString(), LicenceState.待踏勘, SurveyMainId.ToString()))
        {
            Click(form, "FrmCheckFile_Load");
            Assert.Equal(ProgName, Get<TextBox>(form, "txtProgName").Text);
            // AddPics is non-public, so reflection invokes it with a one-element array holding the
            // path of the JPEG saved above.
            form.GetType().GetMethod("AddPics", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new[] { picture } });
            Click(form, "btnUpload_Click");
        }
        File.Delete(picture);

        Assert.Contains("上传成功!", messages);
        // FrmTaKan.CanNext, and its picture list.
        Assert.NotEqual(string.Empty, Scalar("select nPicId from Biz_ProgramPic where nMainId = " + SurveyMainId + " and nType = " + (int)PicType.ExplorationPic));
        // The stored picture keeps the uploaded file's own name.
        Assert.Equal("i13survey.jpg", Scalar("SELECT sPicCnName FROM Biz_ProgramPic WHERE ntype = 0 AND nProgramId = " + ProgId + " and nMainId = " + SurveyMainId));
    }

    [Fact]
    public void PingGuListsTheLicenceIntakeAndFindsItsTenderNotice()
    {
        AddIntake(SurveyMainId, 1, 0);
        AddIntake(ExtensionMainId, 2, 8);
        // GetDemand finds no demand id until a Biz_ProgramDemand row exists; after the insert it
        // returns that row's nId.
        Assert.Equal(string.Empty, FrmPingGu.GetDemand(ProgId.ToString()));
        // As FrmDemand saves a tender notice.
        Exec("INSERT INTO Biz_ProgramDemand (nId, nProgId, dDate) VALUES (" + DemandId + ", " + ProgId + ", 20260101)");
        Assert.Equal(DemandId.ToString(), FrmPingGu.GetDemand(ProgId.ToString()));

        using (FrmPingGu form = new FrmPingGu())
        {
            Click(form, "FrmPingGu_Load");
            List<int> listed = new List<int>();
            foreach (Node node in Get<Grid>(form, "gridShow").View.Nodes)
            {
                listed.Add(Convert.ToInt32(((DataRow)node.Tag)["nId"]));
            }
            // Only the type-1 intake in state 0 is listed. The type-2 intake in state 8, inserted
            // alongside it, must not be.
            Assert.Contains(SurveyMainId, listed);
            Assert.DoesNotContain(ExtensionMainId, listed);
        }
    }

    [Fact]
    public void DisAgreeFillsTheRefusalOfTheExtension()
    {
        AddIntake(LicMainId, 1, 7);
        AddIntake(ExtensionMainId, 2, 12);
        // This licence row gives the refusal its year, yearly number and end date. nThisYearLicId
        // 7 appears in the document as 第007号, padded to three digits, beside the year 2026.
        Exec("INSERT INTO Biz_LicenseMain (nLicenseId, nLicType, nLicenseYear, nThisYearLicId, nMainId, nProgramID, dBackoutEnd, bVoid) VALUES (913111, 1, 2026, 7, "
            + LicMainId + ", " + ProgId + ", 20261231, 1)");
        // As FrmLicenecePrintList creates its documents, then exported to a file.
        object doc = typeof(Business.TempletOperate.WordTmplet).Assembly.CreateInstance("Business.TempletOperate.W16_DisAgree", true,
            BindingFlags.CreateInstance, null, new object[] { ProgId.ToString(), ExtensionMainId.ToString() }, null, null);
        // The document class is created by name from the template assembly with the program id and
        // the extension intake id. outfilepath then writes it to this temp file, which is read
        // back in the system default encoding.
        string file = Path.Combine(Path.GetTempPath(), "i13disagree.doc");
        doc.GetType().GetMethod("outfilepath").Invoke(doc, new object[] { file });
        string text = File.ReadAllText(file, Encoding.Default);
        File.Delete(file);

        // No placeholder with the #W16_ prefix may remain. Each expected text is passed through
        // Rtf before the file is searched for it.
        Assert.DoesNotContain("#W16_", text);
        Assert.Contains(Rtf(ProgName), text);
        Assert.Contains(Rtf("(2026)第007号"), text);
        Assert.Contains(Rtf("2026年12月31日"), text);
    }
}
