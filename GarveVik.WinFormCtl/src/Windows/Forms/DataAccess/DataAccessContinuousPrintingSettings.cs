/*
 * Reads, loads and saves continuous printing settings as a DataSet holding one
 * DataTableContinuousPrintingSettings table. Read builds a SELECT and fills the table through
 * OleDb for Access and SQL Server, or through the Oracle client for Oracle. ReadXml loads the same
 * table from a file. Save picks provider objects for the database type and hands them to
 * PerformSave, which writes deleted, then added, then modified rows inside one ReadCommitted
 * transaction. Added rows get new IDs from SequenceGenerator before they are inserted, and the
 * caller's DataSet is changed by reference and accepted only once the commit succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared.DataAccess;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.IO;
using System.Xml;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{	
	public class DataAccessContinuousPrintingSettings : DataAccessPrintingSettings
	{
		#region 构造函数
		public DataAccessContinuousPrintingSettings()
		{
		}
		#endregion

		#region 方法*
		/// <summary>
		/// Returns an empty DataSet that has only the table schema; Read and ReadXml both start
		/// from it, so callers get the same table shape even when nothing is loaded.
		/// </summary>
		public override DataSet GetDataSet()
		{
			DataSet dsPrintingSettings = new DataSet();
			dsPrintingSettings.Tables.Add(new DataTableContinuousPrintingSettings()); 

			return dsPrintingSettings;
		}

		public override DataSet Read(string condition, DbConnectionInfo dbConnectionInfo)
		{
			DataSet dsPrintingSettings;

			#region 数据查询语句(strSQL)

			// An empty condition drops the WHERE clause; in either case rows come back sorted by
			// PrintingSettingsID.
			string strSQL="";
			if (condition != "")
			{
				strSQL = "select * from "+DataTableContinuousPrintingSettings.TableContinuousPrintingSettings + " where " + condition;
			}
			else
			{
				strSQL = "select * from "+DataTableContinuousPrintingSettings.TableContinuousPrintingSettings;
			}
			strSQL += " order by PrintingSettingsID";

			#endregion

			dsPrintingSettings = GetDataSet();

			// Access and SQL Server both go through OleDb. Any other database type skips filling
			// and returns the empty schema from GetDataSet. Fill opens and closes the connection
			// itself.
			switch(dbConnectionInfo.DatabaseType)
			{
				case DatabaseType.Access:
				case DatabaseType.SqlServer:

					OleDbDataAdapter oleDaSheetPrintingSettings = new OleDbDataAdapter(strSQL, new OleDbConnection(dbConnectionInfo.ConnectionString));
					oleDaSheetPrintingSettings.Fill(dsPrintingSettings, DataTableContinuousPrintingSettings.TableContinuousPrintingSettings);
					oleDaSheetPrintingSettings.Dispose();

					break;
				case DatabaseType.Oracle:

					OracleDataAdapter daSheetPrintingSettings = new OracleDataAdapter(strSQL, new OracleConnection(dbConnectionInfo.ConnectionString));
					daSheetPrintingSettings.Fill(dsPrintingSettings, DataTableContinuousPrintingSettings.TableContinuousPrintingSettings);
					daSheetPrintingSettings.Dispose();

					break;
			}

			return dsPrintingSettings;
		}

		public override DataSet ReadXml(string fileName)
		{
			DataSet dsPrintingSettings = GetDataSet();

			try
			{
				// A missing file is not an error: the empty schema is returned. On any exception a
				// message box shows the error, and the DataSet is returned with whatever had been
				// loaded.
				if(File.Exists(fileName))
				{
					FileStream fs = new FileStream(fileName, FileMode.Open);
					XmlTextReader xtr = new XmlTextReader(fs);
					// A null resolver stops the reader from fetching external resources, such as
					// DTDs, that the file refers to.
					xtr.XmlResolver = null;
					dsPrintingSettings.ReadXml(xtr);
					xtr.Close();
					fs.Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message+"\n"+ex.StackTrace
					,"DataAccessContinuousPrintingSettings.ReadXml"
					,MessageBoxButtons.OK
					,MessageBoxIcon.Exclamation);
			}

			return dsPrintingSettings;
		}


		public override bool Save(ref DataSet dsPrintingSettings, DbConnectionInfo dbConnectionInfo)
		{
			// Each case creates a new connection, adapter and command builder for its provider.
			// Unsupported types return false without touching the DataSet.
			switch(dbConnectionInfo.DatabaseType)
			{
				case DatabaseType.Access:
				case DatabaseType.SqlServer:

					OleDbConnection oleDbConnection = new OleDbConnection(dbConnectionInfo.ConnectionString);
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter();
					GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder oleDbCommandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder();

					return PerformSave(dbConnectionInfo, oleDbConnection, oleDbDataAdapter, oleDbCommandBuilder, ref dsPrintingSettings);

				case DatabaseType.Oracle:

					OracleConnection oracleConnection = new OracleConnection(dbConnectionInfo.ConnectionString);
					OracleDataAdapter oracleDataAdapter = new OracleDataAdapter();
					GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder oracleCommandBuilder = new GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder();

					return PerformSave(dbConnectionInfo, oracleConnection, oracleDataAdapter, oracleCommandBuilder, ref dsPrintingSettings);

				default:
					return false;
			}
		}

		private bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection, IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dsPrintingSettings)
		{
			int intMaxID = 0;
			DataTable dataTableChanges;

			// This new table instance serves only as the schema from which the command builders
			// generate SQL.
			DataTableContinuousPrintingSettings dataTableContinuousPrintingSettings = new DataTableContinuousPrintingSettings();
			
			if(connection.State != ConnectionState.Open) connection.Open();

			// All three commands share this transaction, so deletes, inserts and updates are
			// committed or rolled back together.
			IDbTransaction dbTransaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
			dataAdapter.InsertCommand = commandBuilder.GetInsertCommand(dataTableContinuousPrintingSettings);
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = dbTransaction;
			dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand(dataTableContinuousPrintingSettings);
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = dbTransaction;
			dataAdapter.DeleteCommand = commandBuilder.GetDeleteCommand(dataTableContinuousPrintingSettings, true);
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = dbTransaction;
			try
			{
				// GetChanges returns null when no row is in the requested state, so a pass with no
				// rows is skipped.
				dataTableChanges = dsPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].GetChanges(DataRowState.Deleted);
				if (dataTableChanges != null)
				{
					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges = dsPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].GetChanges(DataRowState.Added);
				if (dataTableChanges != null)
				{					
					// Reserves a block of IDs for the added rows. A negative result means no
					// sequence was obtained, so the whole save is rolled back.
					intMaxID = SequenceGenerator.GetSetSequence(dbConnectionInfo, dataTableContinuousPrintingSettings, dataTableChanges.Rows.Count);
					if (intMaxID < 0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！"
							,"DataAccessContinuousPrintingSettings.SaveToOleDb.GetSetSequence(tableContinuousPrintingSettings)"
							,MessageBoxButtons.OK
							,MessageBoxIcon.Information);
						dbTransaction.Rollback();
						connection.Close();
						return false;
					}
					// Example: with three added rows and intMaxID 100, the rows get IDs 100, 101
					// and 102. Rows in the caller's table are found by their old ID before it is
					// overwritten and receive the same new ID, so the caller holds the keys that
					// were stored.
					for (int i = 0; i < dataTableChanges.Rows.Count; i++)
					{
						DataRow[] dataRows = dsPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Select("PrintingSettingsID=" + dataTableChanges.Rows[i]["PrintingSettingsID"]);
						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["PrintingSettingsID"] = intMaxID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j = 0; j < dataRows.Length; j++)
						{
							dataRows[j].BeginEdit();
							dataRows[j]["PrintingSettingsID"] = intMaxID + i;
							dataRows[j].EndEdit();
						}
					}

					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges = dsPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null)
				{
					dataAdapter.Update(DataAccessBase.GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// If Update left row errors, the transaction is rolled back. Only the first error
				// row has its errors cleared, and control falls through to return false.
				if (dsPrintingSettings.HasErrors)
				{
					dsPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].GetErrors()[0].ClearErrors();
					dbTransaction.Rollback();
				}
				else
				{
					dbTransaction.Commit();
					// AcceptChanges runs only after the commit, so a failed save leaves the
					// caller's row states pending.
					dsPrintingSettings.AcceptChanges();

					return true;
				}
			}
			catch(Exception ex)
			{
				// Any exception rolls back, shows the message and returns false; the finally block
				// still disposes the transaction and closes the connection.
				dbTransaction.Rollback();
				MessageBox.Show(ex.Message+"\n"+ex.StackTrace
					,"DA_SheetPrintingSettings"
					,MessageBoxButtons.OK
					,MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				dbTransaction.Dispose();
				connection.Close();
			}

			return false;
		}
		#endregion
	}
}
