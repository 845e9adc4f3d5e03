using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Business;
using Business.TempletOperate;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The documents the jobs end in: a Word document filled from its template in Sys_Template (db/templates),
    /// and a grid handed to Excel.
    /// </summary>
    public class DocumentTests
    {
        private static IDbOperator Open()
        {
            return DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.None, CommonVariable.ConnectionString);
        }

        [Fact]
        public void W07_FillsTheAcceptanceSlipOfAProject()
        {
            Assert.True(DbConfig.DbLogin(), "no database: run db/start.sh");
            string[] cleanUp =
            {
                "DELETE FROM Biz_Program WHERE nProgramId = 990701",
                "DELETE FROM Biz_LicFileListMain WHERE nId = 990701",
                "DELETE FROM Biz_LicAccept WHERE nId = 990701",
            };
            using (IDbOperator op = Open())
            {
                op.ExcuteCommands(cleanUp);
                Assert.True(op.ExcuteCommands(new[]
                {
                    "INSERT INTO Biz_Program (nProgramId, sPragramName) VALUES (990701, 'Project W07')",
                    "INSERT INTO Biz_LicFileListMain (nId, nProgId, nLicType) VALUES (990701, 990701, 1)",
                    "INSERT INTO Biz_LicAccept (nId, nMainId, sGoName, sThisOragName) VALUES (990701, 990701, 'Sender Li', '拆迁办')",
                }));
            }
            string path = Path.Combine(Path.GetTempPath(), "W07-test.doc");
            try
            {
                new W07("990701", "990701").outfilepath(path);

                string document = File.ReadAllText(path);
                // A document the word processor recognises: RTF from the first byte.
                Assert.StartsWith(@"{\rtf", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 5));
                Assert.Contains("Project W07", document);
                Assert.Contains("Sender Li", document);
                Assert.DoesNotContain("#W07_01#", document);
                Assert.DoesNotContain("#W07_04#", document);
            }
            finally
            {
                File.Delete(path);
                using (IDbOperator op = Open())
                {
                    op.ExcuteCommands(cleanUp);
                }
            }
        }

        [Fact]
        public void GridToExcel_PrintsTheGridCellsIntoTheSpreadsheet()
        {
            Grid grid = new Grid();
            GridOperate.SetColumsShow(ref grid, new[] { "单位名称", "得分" }, new[] { 120, 60 },
                new[] { ControlDataType.String, ControlDataType.String }, null, null, null);
            foreach (string[] row in new[] { new[] { "东城拆迁公司", "95" }, new[] { "西城评估所", "88" } })
            {
                Node node = grid.NewNode();
                node.Spans[0][0].Value = row[0];
                node.Spans[0][1].Value = row[1];
                grid.View.Nodes.Add(node);
            }
            string spool = Path.Combine(Application.StartupPath, "Print");
            string[] before = Directory.Exists(spool) ? Directory.GetFiles(spool) : new string[0];

            new GridToExcel(grid) { TitleName = "动迁单位" }.Print();

            string printed = Directory.GetFiles(spool).Except(before).Single();
            try
            {
                string sheet = File.ReadAllText(printed);
                Assert.Contains("动迁单位", sheet);
                Assert.Contains("单位名称", sheet);
                Assert.Contains("东城拆迁公司", sheet);
                Assert.Contains("88", sheet);
            }
            finally
            {
                File.Delete(printed);
            }
        }
    }
}
