/*
 * Reads, saves and stores as XML the custom paper size table, held in a DataSet whose table is a
 * DataTableCustomPaperSize. Read and Save choose the provider from DbConnectionInfo.DatabaseType:
 * OleDb for SqlServer and Access, and OracleClient for Oracle. Save passes the provider objects to
 * PerformSave, which writes deletions, then additions, then modifications in one transaction, and
 * gives added rows IDs from SequenceGenerator. ReadXml and SaveXml move the same data to and from
 * a file without a schema. Failures are shown in a MessageBox.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;
	using System.Data.OleDb;
	using System.Data.OracleClient;

	using GarveVik.WinFormCtl.Shared.DataAccess;

	/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize"]/*' />
	public class DataAccessCustomPaperSize : DataAccessBase
	{
		#region 代码生成构造函数
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.DataAccessCustomPaperSize"]/*' />
		public DataAccessCustomPaperSize()
		{
		}
		#endregion

		#region 读数据库表（通用）
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.GetDataSet"]/*' />
		public static DataSet GetDataSet()
		{
			// The typed table is added first so that Read fills its predefined columns instead of
			// columns inferred from the query.
			DataSet datasetCustomPaperSize								= new DataSet();
			DataTableCustomPaperSize	tableCustomPaperSize			= new DataTableCustomPaperSize();
			datasetCustomPaperSize.Tables.Add(tableCustomPaperSize);

			return datasetCustomPaperSize;
		}

		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.Read"]/*' />
		public static DataSet Read(string sCondition, DbConnectionInfo dbConnectionInfo)
		{
			#region 读
			string sSelect = "";
			// An empty sCondition selects all rows; otherwise it is placed verbatim after where,
			// for example CustomPaperSizeID=3.
			if (sCondition != "")
			{
				sSelect = "select * from " + DataTableCustomPaperSize.TableCustomPaperSize + " where " + sCondition;
			}
			else
			{
				sSelect = "select * from " + DataTableCustomPaperSize.TableCustomPaperSize;
			}
			// This is appended after any condition, so results always come back sorted by
			// CustomPaperName.
			sSelect += " order by CustomPaperName";

			DataSet datasetCustomPaperSize					= GetDataSet();
			// A DatabaseType with no case runs no query and returns the empty typed DataSet.
			switch(dbConnectionInfo.DatabaseType)
			{
				case DatabaseType.SqlServer:
				case DatabaseType.Access:
				{
					OleDbDataAdapter adapterCustomPaperSize	= new OleDbDataAdapter(sSelect, new OleDbConnection(dbConnectionInfo.ConnectionString));
					// Fill opens the closed connection for the query and closes it afterwards; the
					// table name sends the rows into the typed table from GetDataSet.
					adapterCustomPaperSize.Fill(datasetCustomPaperSize, DataTableCustomPaperSize.TableCustomPaperSize);
					adapterCustomPaperSize.Dispose();
					break;
				}
				case DatabaseType.Oracle:
				{
					OracleDataAdapter adapterCustomPaperSize	= new OracleDataAdapter(sSelect, new OracleConnection(dbConnectionInfo.ConnectionString));
					adapterCustomPaperSize.Fill(datasetCustomPaperSize, DataTableCustomPaperSize.TableCustomPaperSize);
					adapterCustomPaperSize.Dispose();
					break;
				}
			}
			#endregion

			return datasetCustomPaperSize;
		}
		#endregion

		#region 读XML
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.ReadXml"]/*' />
		public static DataSet ReadXml(string fileName)
		{
			DataSet datasetCustomPaperSize					= new DataSet();
			DataTableCustomPaperSize	tableCustomPaperSize= new DataTableCustomPaperSize();
			datasetCustomPaperSize.Tables.Add(tableCustomPaperSize);

			try
			{
				// A missing file is not an error: the empty typed dataset is returned with no
				// message.
				if(File.Exists(fileName))
				{
					FileStream fileStreamLibrary		= new FileStream(fileName, FileMode.Open);
					XmlTextReader xmlTextReaderLibrary	= new XmlTextReader(fileStreamLibrary);
					// With DTD processing prohibited, a file containing a DTD throws, and the
					// catch below reports it.
					xmlTextReaderLibrary.DtdProcessing	= DtdProcessing.Prohibit;
					datasetCustomPaperSize.ReadXml(xmlTextReaderLibrary);
					xmlTextReaderLibrary.Close();
					fileStreamLibrary.Close();
				}
			}
			catch(Exception ex)
			{
				// After a failure the dataset is still returned, holding whatever was read before
				// the error.
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "DataAccessCustomPaperSize.ReadXml", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return datasetCustomPaperSize;
		}
		#endregion

		#region 写数据库表（通用）
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.Save"]/*' />
		public static bool Save(ref DataSet dsCustomPaperSize, DbConnectionInfo dbConnectionInfo)
		{
			// The dataset is passed by ref because PerformSave rewrites the IDs of added rows and
			// accepts changes in it.
			switch(dbConnectionInfo.DatabaseType)
			{
				case DatabaseType.SqlServer:
				case DatabaseType.Access:
				{
					OleDbConnection		connection		= new OleDbConnection(dbConnectionInfo.ConnectionString);
					OleDbDataAdapter	dataAdapter		= new OleDbDataAdapter();
					GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder	commandBuilder	= new GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder();
					return PerformSave(dbConnectionInfo, connection, dataAdapter, commandBuilder, ref dsCustomPaperSize);
				}
				case DatabaseType.Oracle:
				{
					OracleConnection		connection		= new OracleConnection(dbConnectionInfo.ConnectionString);
					OracleDataAdapter		dataAdapter		= new OracleDataAdapter();
					GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder	commandBuilder	= new GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder();
					return PerformSave(dbConnectionInfo, connection, dataAdapter, commandBuilder, ref dsCustomPaperSize);
				}
				default:
				{
					// An unknown DatabaseType writes nothing and leaves the pending changes in the
					// dataset.
					return false;
				}
			}
		}
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.PerformSave"]/*' />
		private static bool PerformSave(DbConnectionInfo dbConnectionInfo, IDbConnection connection, IDbDataAdapter dataAdapter, IDbCommandBuilder commandBuilder, ref DataSet dsCustomPaperSize)
		{
			int							iStart;
			DataTable					table;

			// Used only as the schema from which the command builder creates the insert, update
			// and delete commands.
			DataTableCustomPaperSize	tableCustomPaperSize				= new DataTableCustomPaperSize();
			DataSet						datasetTemp							= new DataSet();

			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}
			// All three stages share this one ReadCommitted transaction, so a later failure also
			// undoes the deletions and inserts already sent.
			IDbTransaction				transaction							= connection.BeginTransaction(IsolationLevel.ReadCommitted);

			dataAdapter.InsertCommand										= commandBuilder.GetInsertCommand(tableCustomPaperSize);
			dataAdapter.InsertCommand.Connection							= connection;
			dataAdapter.InsertCommand.Transaction							= transaction;
			dataAdapter.UpdateCommand										= commandBuilder.GetUpdateCommand(tableCustomPaperSize);
			dataAdapter.UpdateCommand.Connection							= connection;
			dataAdapter.UpdateCommand.Transaction							= transaction;
			dataAdapter.DeleteCommand										= commandBuilder.GetDeleteCommand(tableCustomPaperSize, true);
			dataAdapter.DeleteCommand.Connection							= connection;
			dataAdapter.DeleteCommand.Transaction							= transaction;
			try
			{

				#region 删除
				// GetChanges returns a copy holding only rows in the given state, or null if there
				// are none, so an empty stage is skipped.
				table														= dsCustomPaperSize.Tables[DataTableCustomPaperSize.TableCustomPaperSize].GetChanges(DataRowState.Deleted);
				if(table != null)
				{
					// Each stage renames its copy to DefaultTableName, and a DataSet rejects two
					// tables with the same name, so the previous stage's table is cleared first.
					datasetTemp.Tables.Clear();
					datasetTemp.Tables.Add(table);
					datasetTemp.Tables[0].TableName							= DefaultTableName;

					dataAdapter.Update(datasetTemp);

					table.Dispose();
				}
				#endregion

				#region 新增
				table														= dsCustomPaperSize.Tables[DataTableCustomPaperSize.TableCustomPaperSize].GetChanges(DataRowState.Added);
				if(table != null)
				{
					// 取得ID增量
					iStart													= SequenceGenerator.GetSetSequence(dbConnectionInfo, tableCustomPaperSize, table.Rows.Count);
					// A negative start is treated as the sequence being busy: the deletions
					// already sent are rolled back and false is returned, and the finally block
					// still runs.
					if(iStart <0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！", "DataAccessCustomPaperSize.SaveToOleDb.GetSetSequence(tableCustomPaperSize)", MessageBoxButtons.OK, MessageBoxIcon.Information);
						transaction.Rollback();
						connection.Close();
						return false;
					}

					// 替换
					for(int i=0; i<table.Rows.Count; i++)
					{
						// The caller's rows are found by their current ID before it is
						// overwritten, so they get the same new ID as the inserted copy. Example:
						// added rows -1 and -2 with iStart 57 become 57 and 58 in both places.
						DataRow[] drs										= dsCustomPaperSize.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Select("CustomPaperSizeID=" + table.Rows[i]["CustomPaperSizeID"]);

						table.Rows[i].BeginEdit();
						table.Rows[i]["CustomPaperSizeID"]					= iStart + i;
						table.Rows[i].EndEdit();

						for(int j=0; j<drs.Length; j++)
						{
							drs[j].BeginEdit();
							drs[j]["CustomPaperSizeID"]						= iStart + i;
							drs[j].EndEdit();
						}
					}

					datasetTemp.Tables.Clear();
					datasetTemp.Tables.Add(table);
					datasetTemp.Tables[0].TableName							= DefaultTableName;

					dataAdapter.Update(datasetTemp);

					table.Dispose();
				}
				#endregion

				#region 修改
				table														= dsCustomPaperSize.Tables[DataTableCustomPaperSize.TableCustomPaperSize].GetChanges(DataRowState.Modified);
				if(table != null)
				{
					datasetTemp.Tables.Clear();
					datasetTemp.Tables.Add(table);
					datasetTemp.Tables[0].TableName							= DefaultTableName;

					dataAdapter.Update(datasetTemp);

					table.Dispose();
				}
				#endregion

				// If an error remains in the caller's dataset, the first error row is cleared,
				// everything is rolled back, and control reaches the final return false.
				if(dsCustomPaperSize.HasErrors)
				{
					dsCustomPaperSize.Tables[DataTableCustomPaperSize.TableCustomPaperSize].GetErrors()[0].ClearErrors();
					transaction.Rollback();
				}
				else
				{
					transaction.Commit();
					// Accepting after the commit marks added and modified rows as unchanged and
					// removes deleted ones, so the next Save does not repeat them.
					dsCustomPaperSize.AcceptChanges();
					return true;
				}
			}
			catch(Exception ex)
			{
				transaction.Rollback();

				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Runs on every exit, including the early returns, so the connection is always
				// closed.
				transaction.Dispose();
				connection.Close();
			}
			return false;
		}
		#endregion

		#region 写XML
		/// <include file='doc\DataAccessCustomPaperSize.uex' path='docs/doc[@for="DataAccessCustomPaperSize.SaveXml"]/*' />
		public static bool SaveXml(ref DataSet dataSetCustomPaperSize, string folder, string fileName)
		{
			try
			{
				// The path is plain concatenation, so folder must end with a separator; an old
				// file is deleted and a missing folder is created before writing.
				if(File.Exists(folder + fileName)) File.Delete(folder + fileName);
				if(!Directory.Exists(folder)) Directory.CreateDirectory(folder);
				// IgnoreSchema writes data only, so reading the file back relies on the typed
				// table that ReadXml adds before loading.
				dataSetCustomPaperSize.WriteXml(folder + fileName, XmlWriteMode.IgnoreSchema);

				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}
		#endregion
	}
}
