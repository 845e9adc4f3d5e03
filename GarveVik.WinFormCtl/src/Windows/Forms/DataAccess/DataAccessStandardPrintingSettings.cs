/*
 * Reads and saves the standard printing settings table, either in a database (Access and SQL
 * Server through OLE DB, or Oracle) or in an XML file. GetDataSet builds an empty set holding one
 * DataTableStandardPrintingSettings table, and both read methods fill such a fresh set rather than
 * one from the caller. Save picks the provider objects for the database type. PerformSave then
 * applies deletions, insertions with newly numbered PrintingSettingsID values, and updates in one
 * transaction. Failures show a message box and give false or a partly filled set instead of an
 * exception.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess {
	public class DataAccessStandardPrintingSettings : DataAccessPrintingSettings {
		public DataAccessStandardPrintingSettings() {
		}

		#region DataSet GetDataSet()
		/// <summary>
		/// Every read starts from this, so callers always get the typed table, even when no rows
		/// are loaded.
		/// </summary>
		public override DataSet GetDataSet() {
			DataSet dataSet = new DataSet();
			DataTableStandardPrintingSettings _sheetPrintingSettings = new DataTableStandardPrintingSettings();
			dataSet.Tables.Add(_sheetPrintingSettings);
			return dataSet;
		}
		#endregion
		#region DataSet Read(string condition, DbConnectionInfo cnnInfo)
		/// <summary>
		/// 按自定义条件读取打印页设置数据表
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="cnnInfo"></param>
		public override DataSet Read(string condition, DbConnectionInfo cnnInfo) {
			// An empty condition reads the whole table. Otherwise the condition is appended
			// verbatim after "where", so it must be a valid predicate for the target database,
			// e.g. "PrintingSettingsID > 10". Rows are always ordered by PrintingSettingsID.
			string selectCommand = "";
			if (condition != "") {
				selectCommand = "select * from " + DataTableStandardPrintingSettings.TableStandardPrintingSettings
					+ " where " + condition;
			}
			else {
				selectCommand = "select * from " + DataTableStandardPrintingSettings.TableStandardPrintingSettings;
			}
			selectCommand = selectCommand + " order by PrintingSettingsID";
			DataSet dataSet = GetDataSet();
			// Other database types return the empty set from GetDataSet.
			switch (cnnInfo.DatabaseType) {
				case DatabaseType.Access:
				case DatabaseType.SqlServer: {
					OleDbDataAdapter dataAdapterFields = new System.Data.OleDb.OleDbDataAdapter(selectCommand,
						new System.Data.OleDb.OleDbConnection(cnnInfo.ConnectionString));
					dataAdapterFields.Fill(dataSet,
						DataTableStandardPrintingSettings.TableStandardPrintingSettings);
					dataAdapterFields.Dispose();
				}
					break;
				case DatabaseType.Oracle: {
					OracleDataAdapter dataAdapterFields = new OracleDataAdapter(selectCommand,
						new OracleConnection(cnnInfo.ConnectionString));
					dataAdapterFields.Fill(dataSet, DataTableStandardPrintingSettings.TableStandardPrintingSettings);
					dataAdapterFields.Dispose();
				}
					break;
			}
			return dataSet;
		}
		#endregion
		#region DataSet ReadXml(string fileName)
		/// <summary>
		/// 从Xml文件装载打印页设置信息
		/// </summary>
		/// <param name="fileName">Xml文件名</param>
		/// <returns></returns>
		public override DataSet ReadXml(string fileName) {
			// A missing file gives the empty typed set. A null XmlResolver stops the reader from
			// resolving external DTDs or entities. After an error, the set is returned with
			// whatever was read before it.
			DataSet dataSet = GetDataSet();
			try {
				if (File.Exists(fileName)) {
					FileStream fileStream = new FileStream(fileName, FileMode.Open);
					XmlTextReader xmlTextReader = new XmlTextReader(fileStream);
					xmlTextReader.XmlResolver = null;
					dataSet.ReadXml(xmlTextReader);
					xmlTextReader.Close();
					fileStream.Close();
				}
			}
			catch (Exception e) {
				System.Windows.Forms.MessageBox.Show(e.Message + "\n" + e.StackTrace, "Message",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return dataSet;
		}
		#endregion
		#region bool Save(ref DataSet dsPrintingSettings, DbConnectionInfo cnnInfo)
		/// <summary>
		/// Returns false for unsupported types without creating a connection.
		/// </summary>
		public override bool Save(ref DataSet dsPrintingSettings, DbConnectionInfo cnnInfo) {
			switch (cnnInfo.DatabaseType) {
				case DatabaseType.Access:
				case DatabaseType.SqlServer: {
					IDbConnection connection = new System.Data.OleDb.OleDbConnection(cnnInfo.ConnectionString);
					IDbDataAdapter dataAdapter = new OleDbDataAdapter();
					IDbCommandBuilder commandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder();
					return PerformSave(cnnInfo, connection, dataAdapter, commandBuilder, ref dsPrintingSettings);
				}
				case DatabaseType.Oracle: {
					IDbConnection connection = new System.Data.OracleClient.OracleConnection(cnnInfo.ConnectionString);
					IDbDataAdapter dataAdapter = new OracleDataAdapter();
					IDbCommandBuilder commandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder();
					return PerformSave(cnnInfo, connection, dataAdapter, commandBuilder, ref dsPrintingSettings);
				}
				default:
					return false;
			}
		}
		#endregion
		#region bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection, IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dsPrintingSettings)
		/// <summary>
		/// The commands and the id sequence are driven by a new, empty
		/// DataTableStandardPrintingSettings, so only its schema matters. The caller's set must
		/// hold a table under the standard table name, because every change lookup goes through
		/// that name.
		/// </summary>
		private bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection,
			IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dsPrintingSettings) {
			int nodeID = 0;
			DataTable dataTable;
			DataTableStandardPrintingSettings tblStandardPrintingSettings = new DataTableStandardPrintingSettings();
			if (connection.State != ConnectionState.Open) {
				connection.Open();
			}
			// One ReadCommitted transaction covers deletions, insertions and updates, so either
			// all of them are kept or none.
			IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
			#region Created objects of commands before update
			dataAdapter.InsertCommand = commandBuilder.GetInsertCommand(tblStandardPrintingSettings);
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand(tblStandardPrintingSettings);
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			dataAdapter.DeleteCommand = commandBuilder.GetDeleteCommand(tblStandardPrintingSettings, true);
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			#endregion
			try {
				#region Handling deleted rows
				// Deletions go first; GetChanges returns a copy of just the deleted rows, or null
				// when there are none.
				dataTable = dsPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].GetChanges(DataRowState.Deleted);
				if (dataTable != null) {
					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTable));
					dataTable.Dispose();
				}
				#endregion
				#region Handling new rows
				dataTable = dsPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].GetChanges(DataRowState.Added);
				if (dataTable != null) {
					// The return value is used as the first of Rows.Count consecutive ids. A
					// negative value means no block was obtained, so everything is rolled back and
					// false is returned.
					nodeID = SequenceGenerator.GetSetSequence(dbConnectionInfo, tblStandardPrintingSettings, dataTable.Rows.Count);
					if (nodeID < 0) {
						System.Windows.Forms.MessageBox.Show("数据库正忙，请稍候重试！", "DataAccessContinuousPrintingSettings.SaveToOleDb.GetSetSequence(tblStandardPrintingSettings)", MessageBoxButtons.OK, MessageBoxIcon.Information);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					// Example: the block starts at 40 and the new rows carry PrintingSettingsID 1
					// and 2. They become 40 and 41 in the copy, and the matching rows in the
					// caller's table get the same ids, so AcceptChanges keeps the stored values.
					// Unlike the grid data, no parent links are renumbered here.
					for (int i = 0; i < dataTable.Rows.Count; i++) {
						DataRow[] _childRows = dsPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].Select("PrintingSettingsID="
							+ dataTable.Rows[i]["PrintingSettingsID"]);
						dataTable.Rows[i].BeginEdit();
						dataTable.Rows[i]["PrintingSettingsID"] = nodeID + i;
						dataTable.Rows[i].EndEdit();
						for (int j = 0; j < _childRows.Length; j++) {
							_childRows[j].BeginEdit();
							_childRows[j]["PrintingSettingsID"] = nodeID + i;
							_childRows[j].EndEdit();
						}
					}
					// Inserts the renumbered copy; updates follow only after this succeeds.
					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTable));
					dataTable.Dispose();
				}
				#endregion
				#region Handling modified rows
				dataTable = dsPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].GetChanges(DataRowState.Modified);
				if (dataTable != null) {
					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTable));
					dataTable.Dispose();
				}
				#endregion
				// Only the first error row is cleared before the rollback, and the method then
				// falls through to return false.
				if (dsPrintingSettings.HasErrors) {//执行错误回滚操作
					dsPrintingSettings.Tables[DataTableStandardPrintingSettings.TableStandardPrintingSettings].GetErrors()[0].ClearErrors();
					transaction.Rollback();
				}
				else {
					// Commit comes before AcceptChanges, so the row states are reset only once the
					// database holds the changes.
					transaction.Commit();
					dsPrintingSettings.AcceptChanges();
					return true;
				}
			}
			catch (Exception e) {
				// Any exception rolls back, shows the message and stack trace, and returns false.
				// The finally block closes the connection on every path.
				transaction.Rollback();
				MessageBox.Show(e.Message + "\n" + e.StackTrace, "DA_SheetPrintingSettings",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally {
				connection.Close();
			}
			// Reached only after the rollback on row errors.
			return false;
		}
		#endregion
	}
}
