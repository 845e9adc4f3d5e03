/*
 * Reads, writes and deletes a sheet record together with seven dependent tables keyed by SheetID.
 * The targets are OleDb or Oracle databases, or an XML file. GetDataSet builds the shared schema
 * that every reader and writer starts from, with foreign keys tying each dependent table to the
 * sheet table by SheetID. Read and ReadXml fill that schema. Save picks a provider-specific
 * connection and adapters and hands them to PerformSave, which writes deletes, then inserts with
 * freshly reserved IDs, then updates, all in one transaction. CheckIndex and GetMaxIndex query
 * sheet indexes, and Delete combines Read, a table drop per grid definition, and Save.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Data.OracleClient;
	using System.Xml;
	using System.IO;
	using System.Windows.Forms;
	using GarveVik.WinFormCtl.Shared.DataAccess;

	/// <summary>
	/// All members are static and the class holds no fields, so each call builds its own data set,
	/// connections and adapters and nothing carries over between calls.
	/// </summary>
	public class DataAccessSheet:DataAccessBase 
	{
		/// <summary>
		/// Creates an empty data set with nine typed tables and seven foreign keys, one from the
		/// sheet table's SheetID to the SheetID of every other table except the sequence table.
		/// Read, ReadXml and Delete all start from this schema. Table names come from the typed
		/// tables' static name fields, so the constraints below find their columns by those names.
		/// </summary>
		static public DataSet GetDataSet()
		{
			DataSet myDataSetSheet=new DataSet();
			DataTableSequence myDataTableSequence=new DataTableSequence();
			DataTableSheet myDataTableSheet=new DataTableSheet();
			DataTableColumnField myDataTableColumnField=new DataTableColumnField();
			DataTableRowField myDataTableRowField=new DataTableRowField();
			DataTableCell myDataTableCell=new DataTableCell();
			DataTableCellStyle myDataTableCellStyle=new DataTableCellStyle();
			DataTableLayoutPanelColumnField myDataTableLayoutPanelColumnField=new DataTableLayoutPanelColumnField();
			DataTableLayoutPanelRowField myDataTableLayoutPanelRowField=new DataTableLayoutPanelRowField();
			DataTableGridDefinition myDataTableGridDefinition=new DataTableGridDefinition();

			// Tables are added before any constraint is built because each ForeignKeyConstraint
			// below looks up its columns through myDataSetSheet.Tables by name; a table not yet
			// added would give a null lookup there.
			myDataSetSheet.Tables.Add(myDataTableSequence);
			myDataSetSheet.Tables.Add(myDataTableSheet);
			myDataSetSheet.Tables.Add(myDataTableColumnField);
			myDataSetSheet.Tables.Add(myDataTableRowField);
			myDataSetSheet.Tables.Add(myDataTableCell);
			myDataSetSheet.Tables.Add(myDataTableCellStyle);
			myDataSetSheet.Tables.Add(myDataTableLayoutPanelColumnField);
			myDataSetSheet.Tables.Add(myDataTableLayoutPanelRowField);
			myDataSetSheet.Tables.Add(myDataTableGridDefinition);

			// Every block repeats one pattern: the sheet table's SheetID is the parent column, the
			// dependent table's SheetID is the child column, and the constraint is added to the
			// child table's Constraints.
			ForeignKeyConstraint fkSheetColumnField = new ForeignKeyConstraint("FK_Sheet_ColumnField",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableColumnField.TableColumnField].Columns["SheetID"]);
			// Deleting a sheet row sets SheetID to null in its dependent rows instead of deleting
			// them; Delete therefore marks every dependent row deleted itself.
			fkSheetColumnField.DeleteRule=Rule.SetNull;
			// PerformSave relies on this cascade: when it replaces a temporary SheetID on an added
			// sheet row, the new value is copied into that sheet's dependent rows in this data set
			// before their inserts are collected.
			fkSheetColumnField.UpdateRule=Rule.Cascade;
			// AcceptChanges or RejectChanges on a sheet row is applied to its dependent rows too,
			// so the final AcceptChanges in PerformSave settles parents and children together.
			fkSheetColumnField.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableColumnField.TableColumnField].Constraints.Add(fkSheetColumnField);

			ForeignKeyConstraint fkSheetRowField = new ForeignKeyConstraint("FK_Sheet_RowField",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableRowField.TableRowField].Columns["SheetID"]);
			fkSheetRowField.DeleteRule=Rule.SetNull;
			fkSheetRowField.UpdateRule=Rule.Cascade;
			fkSheetRowField.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableRowField.TableRowField].Constraints.Add(fkSheetRowField);

			ForeignKeyConstraint fkSheetCell = new ForeignKeyConstraint("FK_Sheet_Cell",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableCell.TableCell].Columns["SheetID"]);
			fkSheetCell.DeleteRule=Rule.SetNull;
			fkSheetCell.UpdateRule=Rule.Cascade;
			fkSheetCell.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableCell.TableCell].Constraints.Add(fkSheetCell);

			ForeignKeyConstraint fkSheetCellStyle = new ForeignKeyConstraint("FK_Sheet_CellStyle",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Columns["SheetID"]);
			fkSheetCellStyle.DeleteRule=Rule.SetNull;
			fkSheetCellStyle.UpdateRule=Rule.Cascade;
			fkSheetCellStyle.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Constraints.Add(fkSheetCellStyle);

			ForeignKeyConstraint fkSheetLayoutPanelColumnField = new ForeignKeyConstraint("FK_Sheet_LayoutPanelColumnField",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Columns["SheetID"]);
			fkSheetLayoutPanelColumnField.DeleteRule=Rule.SetNull;
			fkSheetLayoutPanelColumnField.UpdateRule=Rule.Cascade;
			fkSheetLayoutPanelColumnField.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Constraints.Add(fkSheetLayoutPanelColumnField);

			ForeignKeyConstraint fkSheetLayoutPanelRowField = new ForeignKeyConstraint("FK_Sheet_LayoutPanelRowField",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Columns["SheetID"]);
			fkSheetLayoutPanelRowField.DeleteRule=Rule.SetNull;
			fkSheetLayoutPanelRowField.UpdateRule=Rule.Cascade;
			fkSheetLayoutPanelRowField.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Constraints.Add(fkSheetLayoutPanelRowField);

			ForeignKeyConstraint fkSheetGridDefinition = new ForeignKeyConstraint("FK_Sheet_GridDefinition",myDataSetSheet.Tables[DataTableSheet.TableSheet].Columns["SheetID"],myDataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Columns["SheetID"]);
			fkSheetGridDefinition.DeleteRule=Rule.SetNull;
			fkSheetGridDefinition.UpdateRule=Rule.Cascade;
			fkSheetGridDefinition.AcceptRejectRule=AcceptRejectRule.Cascade;
			myDataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Constraints.Add(fkSheetGridDefinition);

			// With constraints enforced, a dependent row whose non-null SheetID matches no sheet
			// row is rejected when added. Read fills the sheet table first for that reason.
			myDataSetSheet.EnforceConstraints=true;
			return myDataSetSheet;
		}

		/// <summary>
		/// Loads the sheets matching condition, plus all their dependent rows, into a fresh
		/// GetDataSet schema. condition is inserted verbatim after "where", for example
		/// "SheetIndex='3'" as Delete passes it. A database type not handled by the switch returns
		/// the empty schema without touching the database.
		/// </summary>
		static public DataSet Read(string condition, DbConnectionInfo cnnInfo)
		{
			string querySheet="";
			string queryColumnField="";
			string queryRowField="";
			string queryCell="";
			string queryCellStyle="";
			string queryLayoutPanelColumnField="";
			string queryLayoutPanelRowField="";
			string queryGridDefinition="";
			string querySheetCondition="";

			// Only the empty string means no filter; any other value is used as a where clause as
			// it stands.
			if (condition!="")
			{
				querySheet="select * from " + DataTableSheet.TableSheet + " where " + condition;
				// The second query selects only SheetID under the same filter, so it can be nested
				// as a subquery that limits each dependent table to the chosen sheets.
				querySheetCondition="select SheetID from " + DataTableSheet.TableSheet + " where " + condition;
			}
			else
			{
				querySheet="select * from " + DataTableSheet.TableSheet;
				querySheetCondition="select SheetID from " + DataTableSheet.TableSheet;
			}
			// Only the sheet rows are ordered; the dependent queries have no order by, so their
			// rows come in whatever order the database returns.
			querySheet+=" order by SheetID";
			// Example: with condition "SheetIndex='3'" this becomes select * from the column field
			// table where SheetID in (select SheetID from the sheet table where SheetIndex='3').
			queryColumnField="select * from " + DataTableColumnField.TableColumnField + " where SheetID in (" + querySheetCondition + ")";
			queryRowField="select * from " + DataTableRowField.TableRowField + " where SheetID in (" + querySheetCondition + ")";
			queryCell="select * from " + DataTableCell.TableCell + " where SheetID in (" + querySheetCondition + ")";
			queryCellStyle="select * from " + DataTableCellStyle.TableCellStyle + " where SheetID in (" + querySheetCondition + ")";
			queryLayoutPanelColumnField="select * from " + DataTableLayoutPanelColumnField.TableLayoutPanelColumnField + " where SheetID in (" + querySheetCondition + ")";
			queryLayoutPanelRowField="select * from " + DataTableLayoutPanelRowField.TableLayoutPanelRowField + " where SheetID in (" + querySheetCondition + ")";
			queryGridDefinition="select * from " + DataTableGridDefinition.TableGridDefinition + " where SheetID in (" + querySheetCondition + ")";

			// Filling into the prebuilt schema instead of a bare DataSet keeps the typed columns
			// and the enforced foreign keys, which PerformSave later depends on.
			DataSet myDataSetSheet=GetDataSet();
			
			switch(cnnInfo.DatabaseType)
			{
				// Access and SQL Server share the OleDb provider; only the connection string tells
				// them apart.
				case DatabaseType.Access:
				case DatabaseType.SqlServer:
					// Each adapter gets its own connection, which Fill opens and closes itself
					// because it is passed closed. The sheet table is filled first so that
					// dependent rows arriving afterwards find their parent SheetID already present
					// under the enforced constraints.
					OleDbDataAdapter myDataAdapterSheet=new OleDbDataAdapter(querySheet,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterSheet.Fill(myDataSetSheet,DataTableSheet.TableSheet);
					myDataAdapterSheet.Dispose();
					OleDbDataAdapter myDataAdapterColumnField=new OleDbDataAdapter(queryColumnField,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterColumnField.Fill(myDataSetSheet,DataTableColumnField.TableColumnField);
					myDataAdapterColumnField.Dispose();
					OleDbDataAdapter myDataAdapterRowField=new OleDbDataAdapter(queryRowField,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterRowField.Fill(myDataSetSheet,DataTableRowField.TableRowField);
					myDataAdapterRowField.Dispose();
					OleDbDataAdapter myDataAdapterCell=new OleDbDataAdapter(queryCell,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterCell.Fill(myDataSetSheet,DataTableCell.TableCell);
					myDataAdapterCell.Dispose();
					OleDbDataAdapter myDataAdapterCellStyle=new OleDbDataAdapter(queryCellStyle,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterCellStyle.Fill(myDataSetSheet,DataTableCellStyle.TableCellStyle);
					myDataAdapterCellStyle.Dispose();
					OleDbDataAdapter myDataAdapterLayoutPanelColumnField=new OleDbDataAdapter(queryLayoutPanelColumnField,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterLayoutPanelColumnField.Fill(myDataSetSheet,DataTableLayoutPanelColumnField.TableLayoutPanelColumnField);
					myDataAdapterLayoutPanelColumnField.Dispose();
					OleDbDataAdapter myDataAdapterLayoutPanelRowField=new OleDbDataAdapter(queryLayoutPanelRowField,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterLayoutPanelRowField.Fill(myDataSetSheet,DataTableLayoutPanelRowField.TableLayoutPanelRowField);
					myDataAdapterLayoutPanelRowField.Dispose();
					OleDbDataAdapter myDataAdapterGridDefinition=new OleDbDataAdapter(queryGridDefinition,new OleDbConnection(cnnInfo.ConnectionString));
					myDataAdapterGridDefinition.Fill(myDataSetSheet,DataTableGridDefinition.TableGridDefinition);
					myDataAdapterGridDefinition.Dispose();
					break;
				// The Oracle branch follows the same sequence with the Oracle provider: sheet rows
				// first, then the seven dependent tables, each adapter with its own connection.
				case DatabaseType.Oracle:
					OracleDataAdapter myOracleDataAdapterSheet=new OracleDataAdapter(querySheet,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterSheet.Fill(myDataSetSheet,DataTableSheet.TableSheet);
					myOracleDataAdapterSheet.Dispose();
					OracleDataAdapter myOracleDataAdapterColumnField=new OracleDataAdapter(queryColumnField,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterColumnField.Fill(myDataSetSheet,DataTableColumnField.TableColumnField);
					myOracleDataAdapterColumnField.Dispose();
					OracleDataAdapter myOracleDataAdapterRowField=new OracleDataAdapter(queryRowField,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterRowField.Fill(myDataSetSheet,DataTableRowField.TableRowField);
					myOracleDataAdapterRowField.Dispose();
					OracleDataAdapter myOracleDataAdapterCell=new OracleDataAdapter(queryCell,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterCell.Fill(myDataSetSheet,DataTableCell.TableCell);
					myOracleDataAdapterCell.Dispose();
					OracleDataAdapter myOracleDataAdapterCellStyle=new OracleDataAdapter(queryCellStyle,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterCellStyle.Fill(myDataSetSheet,DataTableCellStyle.TableCellStyle);
					myOracleDataAdapterCellStyle.Dispose();
					OracleDataAdapter myOracleDataAdapterLayoutPanelColumnField=new OracleDataAdapter(queryLayoutPanelColumnField,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterLayoutPanelColumnField.Fill(myDataSetSheet,DataTableLayoutPanelColumnField.TableLayoutPanelColumnField);
					myOracleDataAdapterLayoutPanelColumnField.Dispose();
					OracleDataAdapter myOracleDataAdapterLayoutPanelRowField=new OracleDataAdapter(queryLayoutPanelRowField,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterLayoutPanelRowField.Fill(myDataSetSheet,DataTableLayoutPanelRowField.TableLayoutPanelRowField);
					myOracleDataAdapterLayoutPanelRowField.Dispose();
					OracleDataAdapter myOracleDataAdapterGridDefinition=new OracleDataAdapter(queryGridDefinition,new OracleConnection(cnnInfo.ConnectionString));
					myOracleDataAdapterGridDefinition.Fill(myDataSetSheet,DataTableGridDefinition.TableGridDefinition);
					myOracleDataAdapterGridDefinition.Dispose();
					break;
			}

			return myDataSetSheet;
		}

		/// <summary>
		/// Loads a data set from an XML file into the GetDataSet schema. If the file does not
		/// exist, the empty schema is returned with no message. If reading throws, the error is
		/// shown in a message box and the same data set object is still returned, so the return
		/// value alone does not show whether the read succeeded.
		/// </summary>
		static public DataSet ReadXml(string fileName)
		{
			DataSet myDataSet=GetDataSet();
			
			try
			{
				if (File.Exists(fileName))
				{
					// FileMode.Open requires an existing file; the File.Exists check above is what
					// guards it.
					FileStream fs=new FileStream(fileName,FileMode.Open);
					XmlTextReader xr=new XmlTextReader(fs);
					// With the resolver cleared, the reader does not fetch external resources such
					// as DTDs referenced by the file.
					xr.XmlResolver=null;
              
                    myDataSet.ReadXml(xr);

					xr.Close();
					fs.Close();
				}
		    }
			catch (Exception ex)
			{
				// The exception is not rethrown; the message includes the stack trace, and control
				// continues to the return below.
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace,"Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

			return myDataSet;
		}

		/// <summary>
		/// Writes the data set to folder+fileName as plain XML without an inline schema, and
		/// returns true on success. folder and fileName are joined with no separator, so folder
		/// must end with one: "sheets\" and "a.xml" give "sheets\a.xml", while "sheets" would give
		/// "sheetsa.xml". Any exception is shown in a message box and yields false. dataSetSheet is
		/// passed by ref but is not replaced.
		/// </summary>
		static public bool SaveXml(ref DataSet dataSetSheet, string folder, string fileName)
		{
			try 
			{
				// CreateDirectory also creates any missing parent folders of folder.
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				if (File.Exists(folder+fileName))
				{
					// The existing file is removed before writing, so it is gone even if WriteXml
					// then fails.
					File.Delete(folder+fileName);
				}
				// Only current row values are written, so rows marked deleted are left out of the
				// file and row states are not kept. ReadXml relies on GetDataSet for the schema
				// because none is stored here.
				dataSetSheet.WriteXml(folder+fileName,XmlWriteMode.IgnoreSchema);

				return true;
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace,"Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				return false;
			}
		}

		/// <summary>
		/// Chooses provider objects by database type and delegates the transactional write to
		/// PerformSave. The adapters are created empty because PerformSave assigns all their
		/// commands. A type matching no case returns false without opening a connection.
		/// </summary>
		static public bool Save(ref DataSet dataSetSheet, DbConnectionInfo dbConnectionInfo)
		{
			switch(dbConnectionInfo.DatabaseType)
			{
				case DatabaseType.Access:
				case DatabaseType.SqlServer:
					OleDbConnection oleDbConnection=new OleDbConnection(dbConnectionInfo.ConnectionString);
					OleDbDataAdapter oleDbDataAdapterSheet=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterColumnField=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterRowField=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterCell=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterCellStyle=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterLayoutPanelColumnField=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterLayoutPanelRowField=new OleDbDataAdapter();
					OleDbDataAdapter oleDbDataAdapterGridDefinition=new OleDbDataAdapter();
					// The fully qualified name picks the command builder from the shared data
					// access namespace; PerformSave uses it to build insert, update and delete
					// commands from the typed table definitions.
					GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder oleDbCommandBuilder=new GarveVik.WinFormCtl.Shared.DataAccess.OleDbCommandBuilder();

					return PerformSave(dbConnectionInfo,oleDbConnection,oleDbDataAdapterSheet,oleDbDataAdapterColumnField,oleDbDataAdapterRowField,oleDbDataAdapterCell,oleDbDataAdapterCellStyle,oleDbDataAdapterLayoutPanelColumnField,oleDbDataAdapterLayoutPanelRowField,oleDbDataAdapterGridDefinition,oleDbCommandBuilder,ref dataSetSheet);
				case DatabaseType.Oracle:
					OracleConnection oracleConnection=new OracleConnection(dbConnectionInfo.ConnectionString);
					OracleDataAdapter oracleDataAdapterSheet=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterColumnField=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterRowField=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterCell=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterCellStyle=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterLayoutPanelColumnField=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterLayoutPanelRowField=new OracleDataAdapter();
					OracleDataAdapter oracleDataAdapterGridDefinition=new OracleDataAdapter();
					GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder oracleCommandBuilder=new GarveVik.WinFormCtl.Shared.DataAccess.OracleCommandBuilder();

					return PerformSave(dbConnectionInfo,oracleConnection,oracleDataAdapterSheet,oracleDataAdapterColumnField,oracleDataAdapterRowField,oracleDataAdapterCell,oracleDataAdapterCellStyle,oracleDataAdapterLayoutPanelColumnField,oracleDataAdapterLayoutPanelRowField,oracleDataAdapterGridDefinition,oracleCommandBuilder,ref dataSetSheet);
				default:
					return false;
			}
		}

		/// <summary>
		/// Writes every pending change in dataSetSheet inside one read-committed transaction and
		/// returns true only if that transaction committed. It first attaches generated commands to
		/// each adapter. It then deletes rows, dependent tables first and the sheet table last.
		/// Next it inserts sheets with IDs reserved from SequenceGenerator, then the dependent
		/// tables, and finally sends modified rows. A sequence failure, row errors or an exception
		/// rolls back and returns false, and the finally block closes the connection on every path
		/// out of the try.
		/// </summary>
		static private bool PerformSave(DbConnectionInfo dbConnectionInfo,IDbConnection connection,IDbDataAdapter dataAdapterSheet,IDbDataAdapter dataAdapterColumnField,IDbDataAdapter dataAdapterRowField,IDbDataAdapter dataAdapterCell,IDbDataAdapter dataAdapterCellStyle,IDbDataAdapter dataAdapterLayoutPanelColumnField,IDbDataAdapter dataAdapterLayoutPanelRowField,IDbDataAdapter dataAdapterGridDefinition,IDbCommandBuilder commandBuilder,ref DataSet dataSetSheet)
		{
			int nStartSheetID=0;
			int nStartColumnFieldID=0;
			int nStartRowFieldID=0;
			int nStartCellID=0;
			int nStartCellStyleID=0;
			int nStartLayoutPanelColumnFieldID=0;
			int nStartLayoutPanelRowFieldID=0;
			int nStartGridDefinitionID=0;
			DataTable dataTableChanges;
			// These empty typed tables only serve as definitions for the command builder and
			// SequenceGenerator; no rows are put in them.
			DataTableSheet dataTableSheet=new DataTableSheet();
			DataTableColumnField dataTableColumnField=new DataTableColumnField();
			DataTableRowField dataTableRowField=new DataTableRowField();
			DataTableCell dataTableCell=new DataTableCell();
			DataTableCellStyle dataTableCellStyle=new DataTableCellStyle();
			DataTableLayoutPanelColumnField dataTableLayoutPanelColumnField=new DataTableLayoutPanelColumnField();
			DataTableLayoutPanelRowField dataTableLayoutPanelRowField=new DataTableLayoutPanelRowField();
			DataTableGridDefinition dataTableGridDefinition=new DataTableGridDefinition();

			// The connection must be open before BeginTransaction.
			if (connection.State!=ConnectionState.Open)
				connection.Open();
			// Under ReadCommitted, other sessions do not see these writes until Commit.
			IDbTransaction transaction=connection.BeginTransaction(IsolationLevel.ReadCommitted);

			// For each adapter, insert, update and delete commands are built and each one is bound
			// to the shared connection and transaction, so that every table's writes commit or
			// roll back together.
			dataAdapterSheet.InsertCommand=commandBuilder.GetInsertCommand(dataTableSheet);
			dataAdapterSheet.InsertCommand.Connection=connection;
			dataAdapterSheet.InsertCommand.Transaction=transaction;
			dataAdapterSheet.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableSheet);
			dataAdapterSheet.UpdateCommand.Connection=connection;
			dataAdapterSheet.UpdateCommand.Transaction=transaction;
			dataAdapterSheet.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableSheet,true);
			dataAdapterSheet.DeleteCommand.Connection=connection;
			dataAdapterSheet.DeleteCommand.Transaction=transaction;

			dataAdapterColumnField.InsertCommand=commandBuilder.GetInsertCommand(dataTableColumnField);
			dataAdapterColumnField.InsertCommand.Connection=connection;
			dataAdapterColumnField.InsertCommand.Transaction=transaction;
			dataAdapterColumnField.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableColumnField);
			dataAdapterColumnField.UpdateCommand.Connection=connection;
			dataAdapterColumnField.UpdateCommand.Transaction=transaction;
			dataAdapterColumnField.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableColumnField,true);
			dataAdapterColumnField.DeleteCommand.Connection=connection;
			dataAdapterColumnField.DeleteCommand.Transaction=transaction;

			dataAdapterRowField.InsertCommand=commandBuilder.GetInsertCommand(dataTableRowField);
			dataAdapterRowField.InsertCommand.Connection=connection;
			dataAdapterRowField.InsertCommand.Transaction=transaction;
			dataAdapterRowField.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableRowField);
			dataAdapterRowField.UpdateCommand.Connection=connection;
			dataAdapterRowField.UpdateCommand.Transaction=transaction;
			dataAdapterRowField.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableRowField,true);
			dataAdapterRowField.DeleteCommand.Connection=connection;
			dataAdapterRowField.DeleteCommand.Transaction=transaction;

			dataAdapterCell.InsertCommand=commandBuilder.GetInsertCommand(dataTableCell);
			dataAdapterCell.InsertCommand.Connection=connection;
			dataAdapterCell.InsertCommand.Transaction=transaction;
			dataAdapterCell.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableCell);
			dataAdapterCell.UpdateCommand.Connection=connection;
			dataAdapterCell.UpdateCommand.Transaction=transaction;
			dataAdapterCell.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableCell,true);
			dataAdapterCell.DeleteCommand.Connection=connection;
			dataAdapterCell.DeleteCommand.Transaction=transaction;

			dataAdapterCellStyle.InsertCommand=commandBuilder.GetInsertCommand(dataTableCellStyle);
			dataAdapterCellStyle.InsertCommand.Connection=connection;
			dataAdapterCellStyle.InsertCommand.Transaction=transaction;
			dataAdapterCellStyle.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableCellStyle);
			dataAdapterCellStyle.UpdateCommand.Connection=connection;
			dataAdapterCellStyle.UpdateCommand.Transaction=transaction;
			dataAdapterCellStyle.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableCellStyle,true);
			dataAdapterCellStyle.DeleteCommand.Connection=connection;
			dataAdapterCellStyle.DeleteCommand.Transaction=transaction;

			dataAdapterLayoutPanelColumnField.InsertCommand=commandBuilder.GetInsertCommand(dataTableLayoutPanelColumnField);
			dataAdapterLayoutPanelColumnField.InsertCommand.Connection=connection;
			dataAdapterLayoutPanelColumnField.InsertCommand.Transaction=transaction;
			dataAdapterLayoutPanelColumnField.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableLayoutPanelColumnField);
			dataAdapterLayoutPanelColumnField.UpdateCommand.Connection=connection;
			dataAdapterLayoutPanelColumnField.UpdateCommand.Transaction=transaction;
			dataAdapterLayoutPanelColumnField.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableLayoutPanelColumnField,true);
			dataAdapterLayoutPanelColumnField.DeleteCommand.Connection=connection;
			dataAdapterLayoutPanelColumnField.DeleteCommand.Transaction=transaction;

			dataAdapterLayoutPanelRowField.InsertCommand=commandBuilder.GetInsertCommand(dataTableLayoutPanelRowField);
			dataAdapterLayoutPanelRowField.InsertCommand.Connection=connection;
			dataAdapterLayoutPanelRowField.InsertCommand.Transaction=transaction;
			dataAdapterLayoutPanelRowField.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableLayoutPanelRowField);
			dataAdapterLayoutPanelRowField.UpdateCommand.Connection=connection;
			dataAdapterLayoutPanelRowField.UpdateCommand.Transaction=transaction;
			dataAdapterLayoutPanelRowField.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableLayoutPanelRowField,true);
			dataAdapterLayoutPanelRowField.DeleteCommand.Connection=connection;
			dataAdapterLayoutPanelRowField.DeleteCommand.Transaction=transaction;

			dataAdapterGridDefinition.InsertCommand=commandBuilder.GetInsertCommand(dataTableGridDefinition);
			dataAdapterGridDefinition.InsertCommand.Connection=connection;
			dataAdapterGridDefinition.InsertCommand.Transaction=transaction;
			dataAdapterGridDefinition.UpdateCommand=commandBuilder.GetUpdateCommand(dataTableGridDefinition);
			dataAdapterGridDefinition.UpdateCommand.Connection=connection;
			dataAdapterGridDefinition.UpdateCommand.Transaction=transaction;
			dataAdapterGridDefinition.DeleteCommand=commandBuilder.GetDeleteCommand(dataTableGridDefinition,true);
			dataAdapterGridDefinition.DeleteCommand.Connection=connection;
			dataAdapterGridDefinition.DeleteCommand.Transaction=transaction;

			// GetChanges returns a copy holding only rows of the requested state, or null when
			// there are none, which is why each block checks for null before calling Update.
			// Deletes start with the dependent tables, so no sheet row is removed from the
			// database while rows referring to it are still there.
			try
			{
				dataTableChanges=dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					// Update receives the data set that GetUpdatingDataSet returns for the copy.
					// Because the copy is separate from dataSetSheet, row states in dataSetSheet
					// stay pending until AcceptChanges at the end.
					dataAdapterCellStyle.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableCell.TableCell].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterCell.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterLayoutPanelRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterLayoutPanelColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableRowField.TableRowField].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableColumnField.TableColumnField].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterGridDefinition.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// The sheet table's deletes run last, after all seven dependent tables.
				dataTableChanges=dataSetSheet.Tables[DataTableSheet.TableSheet].GetChanges(DataRowState.Deleted);
				if (dataTableChanges!=null)
				{
					dataAdapterSheet.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// Inserts begin with the sheet table so that new SheetIDs are final before any
				// dependent table's added rows are collected.
				dataTableChanges=dataSetSheet.Tables[DataTableSheet.TableSheet].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					// Reserves one ID per added row and returns the first of them; a negative
					// result is treated as a failed reservation.
					nStartSheetID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableSheet,dataTableChanges.Rows.Count);
					if (nStartSheetID<0)
					{
						// On a failed reservation, a message is shown and every write made earlier
						// in this call, including the deletes, is rolled back before false is
						// returned.
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableSheet)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					// Example: with nStartSheetID 100 and two added rows holding temporary IDs 7
					// and 8, the first becomes 100 and the second 101. The new value goes both
					// into the changes copy, which is what gets inserted, and into the matching
					// rows of dataSetSheet. There, the cascading key carries it on to dependent
					// rows.
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// The Select runs before the ID is changed because it finds the rows in
						// dataSetSheet by their temporary value.
						DataRow[] rows=dataSetSheet.Tables[DataTableSheet.TableSheet].Select("SheetID=" + dataTableChanges.Rows[i]["SheetID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["SheetID"]=nStartSheetID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["SheetID"]=nStartSheetID + i;
							rows[j].EndEdit();
						}

					}

					dataAdapterSheet.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// Dependent tables are collected only after the sheet renumbering, so their added
				// rows already carry the final SheetID through the cascading foreign key.
				dataTableChanges=dataSetSheet.Tables[DataTableColumnField.TableColumnField].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartColumnFieldID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableColumnField,dataTableChanges.Rows.Count);
					if (nStartColumnFieldID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableColumnField)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// The column field key ColumnHeaderFieldID is renumbered the same way.
						// GetDataSet defines no foreign key on this column, so the schema built
						// here does not carry the new value to other tables.
						DataRow[] rows=dataSetSheet.Tables[DataTableColumnField.TableColumnField].Select("ColumnHeaderFieldID=" + dataTableChanges.Rows[i]["ColumnHeaderFieldID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["ColumnHeaderFieldID"]=nStartColumnFieldID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["ColumnHeaderFieldID"]=nStartColumnFieldID + i;
							rows[j].EndEdit();
						}

					}

					dataAdapterColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableRowField.TableRowField].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartRowFieldID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableRowField,dataTableChanges.Rows.Count);
					if (nStartRowFieldID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableRowField)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// RowFieldID is renumbered with the same loop: the copy row and the
						// matching rows of dataSetSheet both receive nStartRowFieldID plus the
						// row's position.
						DataRow[] rows=dataSetSheet.Tables[DataTableRowField.TableRowField].Select("RowFieldID=" + dataTableChanges.Rows[i]["RowFieldID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["RowFieldID"]=nStartRowFieldID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["RowFieldID"]=nStartRowFieldID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableCell.TableCell].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartCellID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableCell,dataTableChanges.Rows.Count);
					if (nStartCellID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableCell)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// CellID is renumbered with the same loop, starting from the reserved
						// nStartCellID.
						DataRow[] rows=dataSetSheet.Tables[DataTableCell.TableCell].Select("CellID=" + dataTableChanges.Rows[i]["CellID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["CellID"]=nStartCellID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["CellID"]=nStartCellID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterCell.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartCellStyleID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableCellStyle,dataTableChanges.Rows.Count);
					if (nStartCellStyleID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableCellStyle)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// CellStyleID is renumbered with the same loop, starting from the reserved
						// nStartCellStyleID.
						DataRow[] rows=dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].Select("CellStyleID=" + dataTableChanges.Rows[i]["CellStyleID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["CellStyleID"]=nStartCellStyleID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["CellStyleID"]=nStartCellStyleID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterCellStyle.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartLayoutPanelColumnFieldID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableLayoutPanelColumnField,dataTableChanges.Rows.Count);
					if (nStartLayoutPanelColumnFieldID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableLayoutPanelColumnField)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// The layout panel column field table's key column is named ID; the layout
						// panel row field block below uses the same column name.
						DataRow[] rows=dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].Select("ID=" + dataTableChanges.Rows[i]["ID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["ID"]=nStartLayoutPanelColumnFieldID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["ID"]=nStartLayoutPanelColumnFieldID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterLayoutPanelColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartLayoutPanelRowFieldID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableLayoutPanelRowField,dataTableChanges.Rows.Count);
					if (nStartLayoutPanelRowFieldID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableLayoutPanelRowField)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						DataRow[] rows=dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].Select("ID=" + dataTableChanges.Rows[i]["ID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["ID"]=nStartLayoutPanelRowFieldID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["ID"]=nStartLayoutPanelRowFieldID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterLayoutPanelRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].GetChanges(DataRowState.Added);
				if (dataTableChanges != null) 
				{
					nStartGridDefinitionID=SequenceGenerator.GetSetSequence(dbConnectionInfo,dataTableGridDefinition,dataTableChanges.Rows.Count);
					if (nStartGridDefinitionID<0)
					{
						MessageBox.Show("数据库正忙，请稍候重试！","DataAccessSheet.SaveToOleDb.GetSetSequence(tableGridDefinition)",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						transaction.Rollback();
						connection.Close();
						return false;
					}
					for(int i=0;i<dataTableChanges.Rows.Count;i++)
					{
						// The grid definition key column is GirdDefinitionID; the filter and both
						// assignments use that name.
						DataRow[] rows=dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].Select("GirdDefinitionID=" + dataTableChanges.Rows[i]["GirdDefinitionID"]);

						dataTableChanges.Rows[i].BeginEdit();
						dataTableChanges.Rows[i]["GirdDefinitionID"]=nStartGridDefinitionID + i;
						dataTableChanges.Rows[i].EndEdit();
						for (int j=0;j<rows.Length;j++)
						{
							rows[j].BeginEdit();
							rows[j]["GirdDefinitionID"]=nStartGridDefinitionID + i;
							rows[j].EndEdit();
						}
					}

					dataAdapterGridDefinition.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// Modified rows go last. Rows touched only by the renumbering above are still in
				// the Added state in dataSetSheet, so they are not sent a second time here.
				dataTableChanges=dataSetSheet.Tables[DataTableSheet.TableSheet].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterSheet.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableColumnField.TableColumnField].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableRowField.TableRowField].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableCell.TableCell].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterCell.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableCellStyle.TableCellStyle].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterCellStyle.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelColumnField.TableLayoutPanelColumnField].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterLayoutPanelColumnField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableLayoutPanelRowField.TableLayoutPanelRowField].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterLayoutPanelRowField.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				dataTableChanges=dataSetSheet.Tables[DataTableGridDefinition.TableGridDefinition].GetChanges(DataRowState.Modified);
				if (dataTableChanges != null) 
				{
					dataAdapterGridDefinition.Update(GetUpdatingDataSet(dataTableChanges));
					dataTableChanges.Dispose();
				}

				// If any row in dataSetSheet carries an error, the errors of the first erroring
				// sheet row are cleared and the transaction is rolled back. Control then leaves
				// the try, the connection is closed, and false is returned.
				if (dataSetSheet.HasErrors)
				{
					dataSetSheet.Tables[DataTableSheet.TableSheet].GetErrors()[0].ClearErrors();
					transaction.Rollback();
				} else 
				{
					// Commit comes before AcceptChanges so the data set is marked clean only once
					// the database holds the changes. AcceptChanges removes deleted rows and makes
					// added and modified rows unchanged, so a later Save will not resend them.
					transaction.Commit();
					dataSetSheet.AcceptChanges();

					return true;
				}
		    }
			catch (Exception ex)
			{
				// Any exception from an adapter or the command builder rolls back every write of
				// this call and is reported in a message box; the finally block still closes the
				// connection.
				transaction.Rollback();
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace,"Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				return false;
			}
			finally
			{
				connection.Close();
			}
			return false;
		}

		/// <summary>
		/// Checks whether a sheet already uses index. It returns -1 when no sheet row has that
		/// SheetIndex, and otherwise one more than GetMaxIndex. Example: if index 3 is taken and
		/// the highest SheetIndex is 5, the result is 6. The value -2 remains for a database type
		/// the switch does not handle.
		/// </summary>
		static public int CheckIndex(int index,DbConnectionInfo cnnInfo)
		{
			int ret=-2;
			// The index is compared as a quoted literal, the same form Delete passes to Read.
			string query="select SheetIndex from " + DataTableSheet.TableSheet + " where SheetIndex='" + index + "'";

			switch(cnnInfo.DatabaseType)
			{
				case DatabaseType.Access:
				case DatabaseType.SqlServer:
					OleDbConnection myConnection=new OleDbConnection(cnnInfo.ConnectionString);
					OleDbCommand myCommand=new OleDbCommand(query,myConnection);
					myConnection.Open();
					// Only whether any row exists matters, so HasRows is read without advancing
					// the reader. GetMaxIndex opens its own connection while this one is still
					// open.
					OleDbDataReader myDR=myCommand.ExecuteReader();
					if (myDR.HasRows) 
					{
						ret=GetMaxIndex(cnnInfo) + 1;
					} 
					else 
					{
						ret=-1;
					}
					myDR.Close();
					myConnection.Close();
					myConnection.Dispose();
					break;
				case DatabaseType.Oracle:
					OracleConnection myOracleConnection=new OracleConnection(cnnInfo.ConnectionString);
					OracleCommand myOracleCommand=new OracleCommand(query,myOracleConnection);
					myOracleConnection.Open();
					OracleDataReader myOracleDR=myOracleCommand.ExecuteReader();
					if (myOracleDR.HasRows) 
					{
						ret=GetMaxIndex(cnnInfo) + 1;
					} 
					else 
					{
						ret=-1;
					}
					myOracleDR.Close();
					myOracleConnection.Close();
					myOracleConnection.Dispose();
					break;
			}

			return ret;
		}

		/// <summary>
		/// Returns the highest SheetIndex in the sheet table, read as a 32-bit integer from the
		/// first column of the aggregate row. maxIndex stays 0 for a database type the switch does
		/// not handle, and CheckIndex adds one to the returned value.
		/// </summary>
		static public int GetMaxIndex(DbConnectionInfo cnnInfo)
		{
			int maxIndex=0;
			string query="select Max(SheetIndex) from " + DataTableSheet.TableSheet;

			switch(cnnInfo.DatabaseType)
			{
				case DatabaseType.Access:
				case DatabaseType.SqlServer:
					OleDbConnection myConnection=new OleDbConnection(cnnInfo.ConnectionString);
					OleDbCommand myCommand=new OleDbCommand(query,myConnection);
					myConnection.Open();
					OleDbDataReader myDR=myCommand.ExecuteReader();
					if (myDR.Read()) 
					{
						maxIndex=myDR.GetInt32(0);
					}
					myDR.Close();
					myConnection.Close();
					myConnection.Dispose();
					break;
				case DatabaseType.Oracle:
					OracleConnection myOracleConnection=new OracleConnection(cnnInfo.ConnectionString);
					OracleCommand myOracleCommand=new OracleCommand(query,myOracleConnection);
					myOracleConnection.Open();
					OracleDataReader myOracleDR=myOracleCommand.ExecuteReader();
					if (myOracleDR.Read()) 
					{
						maxIndex=myOracleDR.GetInt32(0);
					}
					myOracleDR.Close();
					myOracleConnection.Close();
					myOracleConnection.Dispose();
					break;
			}

			return maxIndex;
		}

		/// <summary>
		/// Removes every sheet whose SheetIndex equals index, together with its dependent rows. It
		/// loads the sheets with Read and asks dbManager to drop the table named in each grid
		/// definition's GridName. It then marks every loaded row deleted and lets Save write the
		/// deletions in one transaction. A failed drop only shows a message and does not stop the
		/// row deletion; the result is Save's result.
		/// </summary>
		static public bool Delete(int index,IDbManager dbManager,DbConnectionInfo cnnInfo)
		{
			DataSet myDataSet=Read("SheetIndex='" + index + "'",cnnInfo);

			for(int i=0;i<myDataSet.Tables[DataTableGridDefinition.TableGridDefinition].Rows.Count;i++)
			{
				// The loop covers every loaded grid definition row, across all sheets matching the
				// index.
				string strTableName=myDataSet.Tables[DataTableGridDefinition.TableGridDefinition].Rows[i]["GridName"].ToString();

				if (!dbManager.DropTable(strTableName))
				{
					MessageBox.Show("表" + strTableName + "未被移除！","DataAccessSheet.Delete",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
			}

			// Rows loaded by Fill start unchanged, so Delete marks them deleted instead of
			// removing them. This lets the foreach keep enumerating the same collections, and
			// PerformSave later sends the deletes, dependent tables first.
			foreach (DataTable myDataTable in myDataSet.Tables)
			{
				foreach (DataRow myDataRow in myDataTable.Rows)
				{
					myDataRow.Delete();
				}
			}

			// Save chooses the provider from cnnInfo and returns false if it fails or if the
			// database type is not handled.
			if (!Save(ref myDataSet,cnnInfo))
			{
				return false;
			}
			return true;
		}
	}

}
