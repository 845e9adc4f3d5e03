using System.Collections.Generic;
using System.Data;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The control library's data access as far as it runs without a database server.
    /// </summary>
    public class CtlDataTests
    {
        [Fact]
        public void SheetDataSet_KeysNewRowsAndCarriesTheSavedSheetIdIntoItsLayoutRows()
        {
            DataSet dataSetSheet = DataAccessSheet.GetDataSet();
            DataTable sheets = dataSetSheet.Tables[DataTableSheet.TableSheet];
            DataTable columns = dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField];

            DataRow sheet = sheets.NewRow();
            sheet["SheetIndex"] = 3;
            sheet["SheetName"] = "汇总";
            sheet["ShowColumnHeader"] = true;
            sheets.Rows.Add(sheet);
            DataRow column = columns.NewRow();
            column["SheetID"] = sheet["SheetID"];
            column["ColumnFieldIndex"] = 0;
            column["Width"] = 120;
            columns.Rows.Add(column);

            // New rows count down from -1 until the save hands out real IDs; a sheet saved
            // without a report header reads back style 0.
            Assert.Equal(-1, (int)sheet["SheetID"]);
            Assert.Equal(-1, (int)column["ID"]);
            Assert.Equal(0, (int)sheet["CellMatrixStyle"]);
            Assert.True((bool)sheet["ShowColumnHeader"]);

            // The save replaces the sheet's ID, and the foreign key carries it into the layout rows.
            sheet["SheetID"] = 7;
            DataRow[] rows = columns.Select("SheetID='7' and ColumnFieldIndex='0'");
            Assert.Single(rows);
            Assert.Equal(120, (int)rows[0]["Width"]);

            // A grid's own table is named after the sheet and its layout cell: column 27 is "AB".
            DataTableGrid grid = new DataTableGrid { SheetPrefix = "S", SheetIndex = 2, LayoutPanelColumnIndex = 27, LayoutPanelRowIndex = 4 };
            Assert.Equal("S2AB5", grid.TableName);
        }

        [Fact]
        public void SchemaScript_HandsEverySheetTableAndItsKeyToTheDbManager()
        {
            RecordingDbManager dbManager = new RecordingDbManager();
            DataSet dataSetSheet = DataAccessSheet.GetDataSet();

            DataSet script = GarveVik.WinFormCtl.Windows.Forms.DataAccess.DataSchema.GetSchemaScript(dataSetSheet, dbManager);

            List<string> expected = new List<string>();
            foreach (DataTableBase table in dataSetSheet.Tables)
            {
                expected.Add("table " + table.TableName);
                expected.Add("key " + table.PrimaryKeyName);
            }
            Assert.Equal(18, expected.Count);
            Assert.Equal(expected, dbManager.Calls);
            Assert.Contains("key PK_Sheet", dbManager.Calls);
            Assert.IsType<SchemaScript>(script);
            Assert.IsType<DataTableScript>(script.Tables["Script"]);
        }

        [Fact]
        public void SchemaScript_HandsBackTheScriptTheDbManagerAppendsTo()
        {
            RecordingDbManager dbManager = new RecordingDbManager();

            DataSet script = GarveVik.WinFormCtl.Windows.Forms.DataAccess.DataSchema.GetSchemaScript(DataAccessSheet.GetDataSet(), dbManager);

            Assert.Same(dbManager.SchemaScript, script);
        }

        [Fact]
        public void SequenceForADatabaseTypeItCannotCountFailsInsteadOfHandingOutIdOneAgain()
        {
            // An enforced Oracle connection is counted by neither branch, so no IDs are reserved;
            // a start of 1 would give every save the same keys.
            DbConnectionInfo dbConnectionInfo = new DbConnectionInfo(DatabaseType.Oracle) { EnforceDatabaseType = true, EnforcedDatabaseType = DatabaseType.Oracle };

            Assert.Equal(-1, SequenceGenerator.GetSetSequence(dbConnectionInfo, new DataTableSheet(), 2));
        }

        /// <summary>
        /// Records what DataSchema asks of the database manager; nothing here talks to a server.
        /// </summary>
        private class RecordingDbManager : IDbManager
        {
            public List<string> Calls = new List<string>();

            public void AppendTableToSchemaScript(DataTableBase tableDef) { Calls.Add("table " + tableDef.TableName); }
            public void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef) { Calls.Add("key " + tableDef.PrimaryKeyName); }
            public bool Backup() { return false; }
            public bool Create() { return false; }
            public bool Create(string[] assemblyFile) { return false; }
            public bool Restore() { return false; }
            public string Schema { get; set; }
            public string BackupFolder { get; set; }
            public string FinalizeCreateScript { get; set; }
            public string FinalizeUpdateScript { get; set; }
            public SchemaScript SchemaScript { get; set; }
            public bool TestSchema(string schema) { return false; }
            public bool Update() { return false; }
            public bool ValidateSchema(string[] assemblyFile, ref string errorMessage) { return false; }
            public bool ValidateSchema(DataSet schemaScript, ref string errorMessage) { return false; }
            public bool DropTable(string tableName) { return false; }
            public bool DropColumn(string talbeName, string fieldName, DbConnectionInfo dbConnectionInfo) { return false; }
        }
    }
}
