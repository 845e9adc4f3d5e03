/*
 * Loads and stores the grid tables of a DataSet, either in a database (Access and SQL Server
 * through OLE DB, or Oracle) or in an XML file. Read fills each table already in the set by its
 * table name. Save picks the connection, adapter and command builder for the database type and
 * passes them to PerformSave. PerformSave writes deletions, then insertions with freshly numbered
 * NodeID values, then modifications, all in one transaction. The XML methods report failures in a
 * message box instead of throwing, and the caller's DataSet comes back as the same instance.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.IO;
using System.Xml;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess {
	public class DataAccessGrid : DataAccessBase {
		public DataAccessGrid() {
		}

		#region DataSet Read(ref DataSet dataSetGrid, DbConnectionInfo cnnInfo)
		/// <summary>
		/// The set's own tables decide what is loaded: each gets "select * from &lt;TableName&gt;",
		/// and Fill merges the rows into the existing table of that name. The adapter opens and
		/// closes its connection itself during Fill.
		/// </summary>
		public static DataSet Read(ref DataSet dataSetGrid, DbConnectionInfo dbConnectionInfo) {
			for (int i = 0; i < dataSetGrid.Tables.Count; i++) {
				string _fieldTableName = dataSetGrid.Tables[i].TableName;
				string selectCommand = "select * from " + _fieldTableName;
				switch (dbConnectionInfo.DatabaseType) {
					case DatabaseType.Access:
					case DatabaseType.SqlServer: {
						OleDbDataAdapter dataAdapterFields = new OleDbDataAdapter(selectCommand,
							new OleDbConnection(dbConnectionInfo.ConnectionString));
						dataAdapterFields.Fill(dataSetGrid, _fieldTableName);
						dataAdapterFields.Dispose();
						break;
					}
					case DatabaseType.Oracle: {
						OracleDataAdapter dataAdapterFields = new OracleDataAdapter(selectCommand,
							new OracleConnection(dbConnectionInfo.ConnectionString));
						dataAdapterFields.Fill(dataSetGrid, _fieldTableName);
						dataAdapterFields.Dispose();
						break;
					}
					// Unknown database types are skipped, so those tables come back unchanged.
					default:
						break;
				}
			}
			return dataSetGrid;
		}
		#endregion
		#region bool Save(ref DataSet dataSetGrid, DbConnectionInfo cnnInfo)
		/// <summary>
		/// Returns false without touching the database for unsupported types; the two branches
		/// differ only in provider classes, and the command builders come from the shared data
		/// access namespace.
		/// </summary>
		public static bool Save(ref DataSet dataSetGrid, DbConnectionInfo dbConnectionInfo) {
			switch (dbConnectionInfo.DatabaseType) {
				case DatabaseType.Access:
				case DatabaseType.SqlServer: {
					IDbConnection connection = new System.Data.OleDb.OleDbConnection(dbConnectionInfo.ConnectionString);
					IDbDataAdapter dataAdapter = new OleDbDataAdapter();
					IDbCommandBuilder commandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder();
					return PerformSave(dbConnectionInfo, connection, dataAdapter, commandBuilder,
						ref dataSetGrid);
				}
				case DatabaseType.Oracle: {
					IDbConnection connection = new System.Data.OracleClient.OracleConnection(dbConnectionInfo.ConnectionString);
					IDbDataAdapter dataAdapter = new OracleDataAdapter();
					IDbCommandBuilder commandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder();
					return PerformSave(dbConnectionInfo, connection, dataAdapter, commandBuilder,
						ref dataSetGrid);
				}
				default:
					return false;
			}
		}
		#endregion
		#region bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection, IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dataSetGrid)
		/// <summary>
		/// Every table in the set must be a DataTableGrid with NodeID and ParentID columns, because
		/// the commands and the id renumbering rely on them. Returns true only when the transaction
		/// commits.
		/// </summary>
		private static bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection,
			IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dataSetGrid) {
			if (connection.State != ConnectionState.Open) {
				connection.Open();
			}
			DataTable dataTable;
			// One transaction spans all tables, so a failure in any table rolls back the changes
			// of every table.
			IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
			try {
				for (int i = 0; i < dataSetGrid.Tables.Count; i++) {
					int nodeID = 0;
					DataTableGrid dataTableGrdField = dataSetGrid.Tables[i] as DataTableGrid;
					#region Created objects of commands before update
					// The commands are rebuilt for each table because their SQL follows that
					// table's schema. Each one is bound to the open connection and the pending
					// transaction so that it runs inside it.
					dataAdapter.InsertCommand = commandBuilder.GetInsertCommand(dataTableGrdField);
					dataAdapter.InsertCommand.Connection = connection;
					dataAdapter.InsertCommand.Transaction = transaction;
					dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand(dataTableGrdField);
					dataAdapter.UpdateCommand.Connection = connection;
					dataAdapter.UpdateCommand.Transaction = transaction;
					dataAdapter.DeleteCommand = commandBuilder.GetDeleteCommand(dataTableGrdField, true);
					dataAdapter.DeleteCommand.Connection = connection;
					dataAdapter.DeleteCommand.Transaction = transaction;
					#endregion
					#region Handling deleted rows
					// GetChanges returns a separate copy holding only rows in that state, or null
					// when there are none; deletions are sent first.
					dataTable = dataSetGrid.Tables[i].GetChanges(DataRowState.Deleted);
					if (dataTable != null) {
						dataAdapter.Update(GetUpdatingDataSet(dataTable));
						dataTable.Dispose();
					}
					#endregion
					#region Handling new rows
					dataTable = dataSetGrid.Tables[i].GetChanges(DataRowState.Added);
					if (dataTable != null) {
						// The return value is used as the first of Rows.Count consecutive ids. A
						// negative value aborts the whole save with a rollback and false.
						nodeID = SequenceGenerator.GetSetSequence(dbConnectionInfo, dataTableGrdField,
							dataTable.Rows.Count);
						if (nodeID < 0) {
							System.Windows.Forms.MessageBox.Show("数据库正忙，请稍候重试！",
								"DataAccessSheet.SaveToOleDb.GetSetSequence(" + dataTableGrdField.TableName + ")",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							transaction.Rollback();
							connection.Close();
							return false;
						}
						// Example: the block starts at 500 and the new rows have NodeID 7 and 8.
						// They become 500 and 501 in the copy and in the caller's table. Any row
						// in either table with ParentID 8 is repointed to 501.
						for (int j = 0; j < dataTable.Rows.Count; j++) {
							// The temporary id is kept before overwriting it, because the ParentID
							// searches below must match the old value.
							int _nodeID = (int)dataTable.Rows[j]["NodeID"];
							// Changing the matching rows in the caller's table keeps it in step
							// with what is inserted, so AcceptChanges later leaves the new ids in
							// place.
							DataRow[] _childRows = dataSetGrid.Tables[i].Select("NodeID="
								+ dataTable.Rows[j]["NodeID"]);
							dataTable.Rows[j].BeginEdit();
							dataTable.Rows[j]["NodeID"] = nodeID + j;
							dataTable.Rows[j].EndEdit();
							for (int k = 0; k < _childRows.Length; k++) {
								_childRows[k].BeginEdit();
								_childRows[k]["NodeID"] = nodeID + j;
								_childRows[k].EndEdit();
							}
							DataRow[] _childParent = dataSetGrid.Tables[i].Select("ParentID=" + _nodeID);
							for (int k = 0; k < _childParent.Length; k++) {
								_childParent[k].BeginEdit();
								_childParent[k]["ParentID"] = nodeID + j;
								_childParent[k].EndEdit();
							}
							// The copy from GetChanges is a separate table, so its children are
							// repointed on their own; otherwise they would be inserted with the
							// temporary parent id.
							DataRow[] _copyParent = dataTable.Select("ParentID=" + _nodeID);
							for (int k = 0; k < _copyParent.Length; k++) {
								_copyParent[k].BeginEdit();
								_copyParent[k]["ParentID"] = nodeID + j;
								_copyParent[k].EndEdit();
							}
						}
						dataAdapter.Update(GetUpdatingDataSet(dataTable));
						dataTable.Dispose();
					}
					#endregion
					#region Handling modified rows
					dataTable = dataSetGrid.Tables[i].GetChanges(DataRowState.Modified);
					if (dataTable != null) {
						dataAdapter.Update(GetUpdatingDataSet(dataTable));
						dataTable.Dispose();
					}
					#endregion
				}
				// Check if the dataSetGrid contains errors.
				if (dataSetGrid.HasErrors) {
					// On row errors, the errors of the first error row in each table are cleared,
					// the transaction is rolled back, and the method falls through to return
					// false.
					for (int i = 0; i < dataSetGrid.Tables.Count; i++) {
						dataSetGrid.Tables[i].GetErrors()[0].ClearErrors();
					}
					transaction.Rollback();
				}
				else {
					// Commit comes before AcceptChanges, so the row states are reset only after
					// the database holds the changes.
					transaction.Commit();
					dataSetGrid.AcceptChanges();
					return true;
				}
			}
			catch (Exception e) {
				// Any exception rolls back and shows the message and stack trace. The finally
				// block closes the connection on every path.
				transaction.Rollback();
				MessageBox.Show(e.Message + "\n" + e.StackTrace, "Message", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}
			finally {
				connection.Close();
			}
			// Reached only after the rollback on row errors.
			return false;
		}
		#endregion
		#region DataSet ReadXml(ref DataSet dataSetGrid, string fileName);
		/// <summary>
		/// 从Xml文件中读源数据
		/// </summary>
		/// <param name="dataSetGrid"></param>
		/// <param name="fileName">完整的文件路径与文件名</param>
		/// <returns></returns>
		public static DataSet ReadXml(ref DataSet dataSetGrid, string fileName) {
			// A missing file is not an error; the set is returned unchanged. A null XmlResolver
			// stops the reader from resolving external DTDs or entities. Rows are read into the
			// caller's set.
			try {
				if (File.Exists(fileName)) {
					FileStream fileStream = new FileStream(fileName, FileMode.Open);
					XmlTextReader xmlTextReader = new XmlTextReader(fileStream);
					xmlTextReader.XmlResolver = null;
					dataSetGrid.ReadXml(xmlTextReader);
					xmlTextReader.Close();
					fileStream.Close();
				}
			}
			catch (Exception e) {
				MessageBox.Show(e.Message + "\n" + e.StackTrace, "Message",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return dataSetGrid;
		}
		#endregion
		#region bool SaveXml(ref DataSet dataSetGrid, string folder, string fileName)
		/// <summary>
		/// 根据字段DataSet将源数据保存在Xml文件中
		/// </summary>
		/// <param name="dataSetGrid"></param>
		/// <param name="folder">保存Xml文件的文件目录</param>
		/// <param name="fileName">Xml文件名</param>
		public static bool SaveXml(ref DataSet dataSetGrid, string folder, string fileName) {
			// The path is built by plain concatenation, so the folder must end with a separator,
			// e.g. "C:\\data\\" + "grid.xml". An existing file is deleted first. IgnoreSchema
			// writes only the data, so reading the file back depends on the receiving set's
			// tables.
			try {
				if (File.Exists(folder + fileName)) {
					File.Delete(folder + fileName);
				}
				if (!Directory.Exists(folder)) {
					Directory.CreateDirectory(folder);
				}
				dataSetGrid.WriteXml(folder + fileName, XmlWriteMode.IgnoreSchema);
				return true;
			}
			catch (Exception e) {
				MessageBox.Show(e.Message + "\n" + e.StackTrace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}
		#endregion
	}
}
