/*
 * Builds parameterised Oracle INSERT, UPDATE and DELETE commands from a table's column metadata.
 * The metadata comes from either a plain DataTable whose columns carry "IsPrimaryKey",
 * "OracleType" and "FieldLength" extended properties, or a DataTableBase that reports the same
 * facts through GetIsPrimaryKey, GetOracleType and GetFieldLength. Each public builder first asks
 * a private script method for the SQL text, then adds one OracleParameter per placeholder name,
 * each bound to its source column. Values and keys use "p" plus the column name, and the UPDATE
 * row-version conditions use "pold" plus the column name. Scripts for a DataTableBase are built
 * from its DataTable form, so the text and the parameter list agree only while both metadata
 * sources agree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OracleClient;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
	/// <summary>
	/// 负责动态生成Insert、Update和Delete指令
	/// </summary>
	public class OracleCommandBuilder:IDbCommandBuilder
	{
		/// <summary>
		/// 由<c>GetOracleDeleteScript()</c>方法返回的Delete指令中参数名前缀
		/// </summary>
		private const string UpdateParameterPrefix = "p";

		/// <summary>
		/// 由<c>GetOracleUpdateScript()</c>方法返回的Update指令中条件参数名前缀
		/// </summary>
		private const string ConditionalParameterPrefix = "pold";

		/// <summary>
		/// Instances hold no state; the IDbCommandBuilder members at the end only forward to the
		/// static builders.
		/// </summary>
		public OracleCommandBuilder()
		{
		}

		/// <summary>
		/// 根据Delete指令脚本返回一个Delete指令，包括参数
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleDeleteCommand(
			DataTableBase dataTableBase, bool deleteByPrimaryKey)
		{
			// The text is built first, and the loops below must add one parameter for each
			// placeholder name in it, so any change to GetOracleDeleteScript needs the same change
			// here.
			string commandText = GetOracleDeleteScript(dataTableBase, deleteByPrimaryKey);
			// The command gets no connection or transaction, so the caller must attach them before
			// executing it.
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			// Key mode adds parameters only for columns reported as primary key, matching the
			// key-only WHERE clause; the other mode adds one for every column, because the script
			// then compares every column.
			if (deleteByPrimaryKey)
			{
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					if (dataTableBase.GetIsPrimaryKey(i))
					{
						// With no SourceVersion set, the parameter takes the default, the row's
						// current value of the source column.
						parameter = new OracleParameter
							(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
							dataTableBase.GetOracleType(i),
							dataTableBase.GetFieldLength(i),
							dataTableBase.Columns[i].ColumnName);
						cmd.Parameters.Add(parameter);
					}
				}
			}
			else
			{
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					parameter = new OracleParameter
						(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
						dataTableBase.GetOracleType(i),
						dataTableBase.GetFieldLength(i),
						dataTableBase.Columns[i].ColumnName);
					cmd.Parameters.Add(parameter);
				}
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 根据Delete指令脚本返回一个Delete指令，包括参数
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleDeleteCommand(
			DataTable dataTable, bool deleteByPrimaryKey)
		{
			string commandText = GetOracleDeleteScript(dataTable, deleteByPrimaryKey);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			if (deleteByPrimaryKey)
			{
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// Convert.ToBoolean turns a missing "IsPrimaryKey" entry (null) into false, so
					// such a column counts as non-key.
					if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						// "OracleType" must be present and hold an OracleType, and "FieldLength"
						// must be a boxed int, because the direct casts throw otherwise; the
						// update builders convert FieldLength with Convert.ToInt32 instead.
						parameter = new OracleParameter
							(UpdateParameterPrefix + dataTable.Columns[i].ColumnName,
							(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
							(int)dataTable.Columns[i].ExtendedProperties["FieldLength"],
							dataTable.Columns[i].ColumnName);
						cmd.Parameters.Add(parameter);
					}
				}
			}
			else
			{
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					parameter = new OracleParameter
						(UpdateParameterPrefix + dataTable.Columns[i].ColumnName,
						(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
						(int)dataTable.Columns[i].ExtendedProperties["FieldLength"],
						dataTable.Columns[i].ColumnName);
					cmd.Parameters.Add(parameter);
				}
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 根据给定的DataTableBase生成Insert指令
		/// </summary>
		/// <param name="dataTableBase"></param>
		/// <returns>InsertCommand</returns>
		public static OracleCommand GetOracleInsertCommand(DataTableBase dataTableBase)
		{
			// Every column, keys included, gets a "p" parameter in table order, matching the
			// VALUES list of the script.
			string commandText = GetOracleInsertScript(dataTableBase);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			for (int i = 0; i < dataTableBase.Columns.Count; i++)
			{
				parameter = new OracleParameter
					(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
					dataTableBase.GetOracleType(i),
					dataTableBase.GetFieldLength(i),
					dataTableBase.Columns[i].ColumnName);
				cmd.Parameters.Add(parameter);
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 根据给定的DataTable生成Insert指令
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns>InsertCommand</returns>
		public static OracleCommand GetOracleInsertCommand(DataTable dataTable)
		{
			string commandText = GetOracleInsertScript(dataTable);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			for (int i = 0; i < dataTable.Columns.Count; i++)
			{
				parameter = new OracleParameter
					(UpdateParameterPrefix + dataTable.Columns[i].ColumnName,
					(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
					(int)dataTable.Columns[i].ExtendedProperties["FieldLength"],
					dataTable.Columns[i].ColumnName);
				cmd.Parameters.Add(parameter);
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 根据Update指令脚本返回一个Update指令，包括参数
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleUpdateCommand(DataTableBase dataTableBase)
		{
			// Builds the same parameters as the null-list branch of
			// GetOracleUpdateCommand(DataTableBase, string[]): non-key values, then keys, then
			// conditions.
			string commandText = GetOracleUpdateScript(dataTableBase);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			//检查表内所有字段，如果不是主键就添加一个参数信息
			for (int i = 0; i < dataTableBase.Columns.Count; i++)
			{
				// Non-key columns feed the SET list and use the default current value.
				if (!dataTableBase.GetIsPrimaryKey(i))
				{
					parameter = new OracleParameter
						(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
						dataTableBase.GetOracleType(i),
						dataTableBase.GetFieldLength(i),
						dataTableBase.Columns[i].ColumnName);
					cmd.Parameters.Add(parameter);
				}
			}
			//检查表内字段，如果是主键就添加一个参数信息
			for (int i = 0; i < dataTableBase.Columns.Count; i++)
			{
				if (dataTableBase.GetIsPrimaryKey(i))
				{
					parameter = new OracleParameter
						(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
						dataTableBase.GetOracleType(i),
						dataTableBase.GetFieldLength(i),
						dataTableBase.Columns[i].ColumnName);
					// The key parameter reads the original value, so the WHERE clause still finds
					// the row by the key it was loaded with even if the key was edited; key
					// columns never enter SET, so their "p" names cannot clash with SET
					// parameters.
					parameter.SourceVersion = DataRowVersion.Original;
					cmd.Parameters.Add(parameter);
				}
			}
			//add conditional parameters，只有非主键和非IsByteArray的列才添加条件参数
			for (int i = 0; i < dataTableBase.Columns.Count; i++)
			{
				// Byte[] columns get no condition in the script, so they get no "pold" parameter;
				// every other non-key column gets one.
				if (!dataTableBase.GetIsPrimaryKey(i)
					&& dataTableBase.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
				{
					parameter = new OracleParameter
						(ConditionalParameterPrefix + dataTableBase.Columns[i].ColumnName,
						dataTableBase.GetOracleType(i),
						dataTableBase.GetFieldLength(i),
						dataTableBase.Columns[i].ColumnName);
					// Original values make each condition match only while the column still holds
					// the value the row was read with, so if it has changed in the database the
					// UPDATE affects no row.
					parameter.SourceVersion = DataRowVersion.Original;
					// The script uses each "pold" name twice within one condition, but a single
					// parameter serves both occurrences.
					if (!cmd.Parameters.Contains(parameter.ParameterName))
					{
						cmd.Parameters.Add(parameter);
					}
				}
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 根据Update指令脚本返回一个Update指令，包括条件参数和更新参数
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleUpdateCommand(DataTable dataTable)
		{
			// A null column list means every non-key column is both updated and checked.
			return GetOracleUpdateCommand(dataTable, null);
		}

		/// <summary>
		/// 根据Update指令脚本返回一个Update指令，包括条件参数和更新参数
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <param name="updateColumns">用于决定那些列被更新</param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleUpdateCommand(
			DataTableBase dataTableBase, string[] updateColumns)
		{
			// Worked example: updateColumns {"NAME"} on a table T with ID (key), NAME and AGE
			// gives "UPDATE T SET NAME = :pNAME WHERE ID = :pID AND (NAME = :poldNAME OR :poldNAME
			// IS NULL AND NAME IS NULL )". The loops below add pNAME, pID and poldNAME; AGE is
			// neither set nor checked.
			string commandText = GetOracleUpdateScript(dataTableBase, updateColumns);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			if (updateColumns != null)
			{
				// SET parameters follow the order of updateColumns, not the table, and match names
				// case-sensitively, as the SET clause does; a listed key column or a name with no
				// exact match adds nothing.
				for (int n = 0; n < updateColumns.Length; n++)
				{
					for (int i = 0; i < dataTableBase.Columns.Count; i++)
					{
						if (updateColumns[n] == dataTableBase.Columns[i].ColumnName
							&& !dataTableBase.GetIsPrimaryKey(i))
						{
							parameter = new OracleParameter
								(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
								dataTableBase.GetOracleType(i),
								dataTableBase.GetFieldLength(i),
								dataTableBase.Columns[i].ColumnName);
							cmd.Parameters.Add(parameter);
						}
					}
				}
				// Key parameters come after the SET ones and read original values, as in the full
				// update.
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					if (dataTableBase.GetIsPrimaryKey(i))
					{
						parameter = new OracleParameter
							(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
							dataTableBase.GetOracleType(i),
							dataTableBase.GetFieldLength(i),
							dataTableBase.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						cmd.Parameters.Add(parameter);
					}
				}
				// The condition parameters match names ignoring case and follow table column
				// order, as the script's conditions do. As in the null branch, Byte[] columns
				// named here are excluded.
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					for (int n = 0; n < updateColumns.Length; n++)
					{
						if (String.Compare(dataTableBase.Columns[i].ColumnName,
							updateColumns[n], true) == 0
							&& !dataTableBase.GetIsPrimaryKey(i)
							&& dataTableBase.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
						{
							parameter = new OracleParameter
								(ConditionalParameterPrefix + dataTableBase.Columns[i].ColumnName,
								dataTableBase.GetOracleType(i),
								dataTableBase.GetFieldLength(i),
								dataTableBase.Columns[i].ColumnName);
							parameter.SourceVersion = DataRowVersion.Original;
							// updateColumns may name a column more than once, or in differing
							// case; this check keeps a single "pold" parameter per column.
							if (!cmd.Parameters.Contains(parameter.ParameterName))
							{
								cmd.Parameters.Add(parameter);
							}
						}
					}
				}
			}
			else
			{
				//检查表内所有字段，如果不是主键就添加一个参数信息
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					// Without a column list this branch builds the same parameters as the
					// single-argument overload.
					if (!dataTableBase.GetIsPrimaryKey(i))
					{
						parameter = new OracleParameter
							(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
							dataTableBase.GetOracleType(i),
							dataTableBase.GetFieldLength(i),
							dataTableBase.Columns[i].ColumnName);
						cmd.Parameters.Add(parameter);
					}
				}
				//检查表内字段，如果是主键就添加一个参数信息
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					if (dataTableBase.GetIsPrimaryKey(i))
					{
						parameter = new OracleParameter
							(UpdateParameterPrefix + dataTableBase.Columns[i].ColumnName,
							dataTableBase.GetOracleType(i),
							dataTableBase.GetFieldLength(i),
							dataTableBase.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						cmd.Parameters.Add(parameter);
					}
				}
				//add conditional parameters，只有非主键和非IsByteArray的列才添加条件参数
				for (int i = 0; i < dataTableBase.Columns.Count; i++)
				{
					if (!dataTableBase.GetIsPrimaryKey(i)
						&& dataTableBase.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
					{
						parameter = new OracleParameter
							(ConditionalParameterPrefix + dataTableBase.Columns[i].ColumnName,
							dataTableBase.GetOracleType(i),
							dataTableBase.GetFieldLength(i),
							dataTableBase.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						if (!cmd.Parameters.Contains(parameter.ParameterName))
						{
							cmd.Parameters.Add(parameter);
						}
					}
				}
			}
			#endregion
			return cmd;
		}

			/// <summary>
		/// 根据Update指令脚本返回一个Update指令，包括条件参数和更新参数
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <param name="updateColumns">用于决定那些列被更新</param>
		/// <returns><c>OracleCommand</c></returns>
		public static OracleCommand GetOracleUpdateCommand(
			DataTable dataTable, string[] updateColumns)
		{
			string commandText = GetOracleUpdateScript(dataTable, updateColumns);
			OracleCommand cmd = new OracleCommand(commandText);
			cmd.CommandText = commandText;
			cmd.CommandType = CommandType.Text;
			#region Add Parameters
			OracleParameter parameter;
			// Same construction as the DataTableBase overload, but key flag, type and length are
			// read from each column's extended properties; the literal "p" is the same prefix the
			// script uses.
			if (updateColumns != null)
			{
				for (int n = 0; n < updateColumns.Length ; n++)
				{
					for (int i = 0; i <  dataTable.Columns.Count; i++)
					{
						// The match is case-sensitive here but case-insensitive in the condition
						// loop below, both mirroring the script: a listed "name" for column NAME
						// gets a condition and its "pold" parameter but no SET entry.
						if (updateColumns[n] == dataTable.Columns[i].ColumnName
							&& !Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
						{
							parameter = new OracleParameter
								("p" + dataTable.Columns[i].ColumnName,
								(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
								Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
								dataTable.Columns[i].ColumnName);
							cmd.Parameters.Add(parameter);
						}
					}
				}

				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// Keys are located with their original values, so a row whose key was edited
					// is still matched.
					if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						parameter = new OracleParameter
							("p" + dataTable.Columns[i].ColumnName,
							(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
							Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
							dataTable.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						cmd.Parameters.Add(parameter);
					}
				}

				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					for (int n = 0; n < updateColumns.Length; n++)
					{
						if (String.Compare(dataTable.Columns[i].ColumnName,
							updateColumns[n], true) == 0
							&& !Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"])
							&& dataTable.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
						{
							parameter = new OracleParameter
								(ConditionalParameterPrefix + dataTable.Columns[i].ColumnName,
								(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
								Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
								dataTable.Columns[i].ColumnName);
							parameter.SourceVersion = DataRowVersion.Original;
							if (!cmd.Parameters.Contains(parameter.ParameterName))
							{
								cmd.Parameters.Add(parameter);
							}
						}
					}
				}
			}
			else
			{
				//add update parameters
				//检查表内所有字段，如果不是主键就添加一个参数信息
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// Non-key columns take current values for the SET list, in table order.
					if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						parameter = new OracleParameter
							("p" + dataTable.Columns[i].ColumnName,
							(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
							Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
							dataTable.Columns[i].ColumnName);
						cmd.Parameters.Add(parameter);
					}
				}
				//检查表内字段，如果是主键就添加一个参数信息
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						parameter = new OracleParameter
							("p" + dataTable.Columns[i].ColumnName,
							(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
							Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
							dataTable.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						cmd.Parameters.Add(parameter);
					}
				}
				//add conditional parameters，只有非主键和非IsByteArray的列才添加条件参数			
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// One "pold" parameter per non-key, non-Byte[] column, matching the conditions
					// of the full update script.
					if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"])
						&& dataTable.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
					{
						parameter = new OracleParameter
							(ConditionalParameterPrefix + dataTable.Columns[i].ColumnName,
							(OracleType)dataTable.Columns[i].ExtendedProperties["OracleType"],
							Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]),
							dataTable.Columns[i].ColumnName);
						parameter.SourceVersion = DataRowVersion.Original;
						if (!cmd.Parameters.Contains(parameter.ParameterName))
						{
							cmd.Parameters.Add(parameter);
						}
					}
				}
			}
			#endregion
			return cmd;
		}

		/// <summary>
		/// 返回一个Delete脚本
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <returns>Delete指令脚本</returns>
		private static string GetOracleDeleteScript(DataTableBase dataTableBase, bool deleteByPrimaryKey)
		{
			// The DataTableBase overload reuses the DataTable script, so key detection here reads
			// "IsPrimaryKey" from the column extended properties, not GetIsPrimaryKey.
			return GetOracleDeleteScript((DataTable)dataTableBase, deleteByPrimaryKey);
		}

		/// <summary>
		/// 返回一个Delete脚本
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <returns>Delete指令脚本</returns>
		private static string GetOracleDeleteScript(DataTable dataTable, bool deleteByPrimaryKey)
		{
			StringBuilder deleteScript = new StringBuilder();
			// Table and column names go into the SQL text as they are; only values are passed as
			// parameters.
			deleteScript.Append("DELETE FROM " + dataTable.TableName + " WHERE ");
			if (deleteByPrimaryKey)
			{
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						// For keys ID and SEQ the loop appends "ID = :pID AND SEQ = :pSEQ AND ".
						deleteScript.Append(dataTable.Columns[i].ColumnName
							+ " = :" + UpdateParameterPrefix + dataTable.Columns[i].ColumnName + " AND ");
					}
				}
				// Dropping the last four characters removes the trailing "AND ", leaving "... =
				// :pSEQ " with one trailing space.
				deleteScript.Remove(deleteScript.Length - 4, 4);

			}
			else
			{
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// Every column must match; the OR branch lets a NULL parameter match a NULL
					// column, since "COL = NULL" is never true in SQL. AND binds tighter than OR,
					// so each parenthesis reads a = b OR (both null).
					deleteScript.Append("(" + dataTable.Columns[i].ColumnName
						+ " = :" + UpdateParameterPrefix + dataTable.Columns[i].ColumnName + " OR :"
						+ UpdateParameterPrefix + dataTable.Columns[i].ColumnName + " IS NULL AND "
						+ dataTable.Columns[i].ColumnName + " IS NULL) AND ");
				}
				// Same trim as above, dropping the final "AND ".
				deleteScript.Remove(deleteScript.Length - 4, 4);
			}
			
			return deleteScript.ToString();
		}

		/// <summary>
		/// 返回一个Insert脚本
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <returns>Insert指令脚本</returns>
		private static string GetOracleInsertScript(DataTableBase dataTableBase)
		{
			return GetOracleInsertScript((DataTable) dataTableBase);
		}

			/// <summary>
		/// 返回一个Insert脚本
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <returns>Insert指令脚本</returns>
		private static string GetOracleInsertScript(DataTable dataTable)
		{
			StringBuilder insertScript = new StringBuilder();
			StringBuilder insertValue = new StringBuilder();
			insertScript.Append("INSERT INTO " + dataTable.TableName + " (");
			// Column list and VALUES list are built in the same pass so their orders match, with a
			// comma after every item but the last; for columns A and B on table T the result is
			// "INSERT INTO T (A,B) VALUES (:pA,:pB)".
			for (int i = 0; i < dataTable.Columns.Count; i++)
			{
				insertScript.Append(dataTable.Columns[i].ColumnName);
				if (i < dataTable.Columns.Count - 1)
				{
					insertScript.Append(",");
				}
				insertValue.Append(":" + UpdateParameterPrefix + dataTable.Columns[i].ColumnName);
				if (i < dataTable.Columns.Count - 1)
				{
					insertValue.Append(",");
				}
			}
			insertScript.Append(") VALUES (" + insertValue.ToString() + ")");
			return insertScript.ToString();
		}

		/// <summary>
		/// 返回一个Update脚本
		/// </summary>
		/// <param name="dataTableBase"><c>DataTableBase</c></param>
		/// <returns>Update指令脚本</returns>
		private static string GetOracleUpdateScript(DataTableBase dataTableBase)
		{
			// A null column list selects the full update: all non-key columns are set and checked.
			return GetOracleUpdateScript(dataTableBase,
				null);
		}

		/// <summary>
		/// 返回一个Update脚本
		/// </summary>
		/// <param name="dataTable"><c>DataTable</c></param>
		/// <returns>Update指令脚本</returns>
		private static string GetOracleUpdateScript(DataTable dataTable, string[] updateColumns)
		{
			// firstColumn tells whether a separator must precede the next item; it is reset before
			// the key list.
			bool firstColumn = true;
			StringBuilder updateScript = new StringBuilder();
			updateScript.Append("UPDATE " + dataTable.TableName + " SET ");
			#region Update部分
			if (updateColumns == null)
			{
				// With no list, every non-key column is set from its "p" parameter, in table
				// order.
				for (int i = 0; i <  dataTable.Columns.Count; i++)
				{
					if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
					{
						if (firstColumn)
						{
							firstColumn = false;
						}
						else
						{
							updateScript.Append(",");
						}
						updateScript.Append(dataTable.Columns[i].ColumnName +
							" = :" +UpdateParameterPrefix + dataTable.Columns[i].ColumnName);
					}
				}
			}
			else
			{
				// With a list, the outer loop runs over the names, so SET follows the caller's
				// order; only an exact, case-sensitive match on a non-key column adds "NAME =
				// :pNAME".
				for (int n = 0; n < updateColumns.Length; n++)
				{
					for (int i = 0; i < dataTable.Columns.Count; i++)
					{
						if (updateColumns[n] == dataTable.Columns[i].ColumnName
							&& !Convert.ToBoolean(
							dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
						{
							if (firstColumn)
							{
								firstColumn = false;
							}
							else
							{
								updateScript.Append(",");
							}
							updateScript.Append(updateColumns[n] +
								" = :" + UpdateParameterPrefix + updateColumns[n]);
						}
					}
				}
			}
			#endregion

			updateScript.Append(" WHERE ");
			
			#region Where部分
			
			#region Primary Key字段
			firstColumn = true;
			// Key columns, joined by " AND ", start the WHERE clause and locate the row; their "p"
			// parameters carry original values.
			for (int i = 0; i < dataTable.Columns.Count; i++)
			{
				if (
					Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
				{
					if (firstColumn)
					{
						firstColumn = false;
					}
					else
					{
						updateScript.Append(" AND ");
					}
					updateScript.Append(dataTable.Columns[i].ColumnName +
						" = :" + UpdateParameterPrefix + dataTable.Columns[i].ColumnName);
				}
			}
			#endregion

			#region 强制约束条件
			// With a list, only listed non-key, non-Byte[] columns (matched ignoring case) are
			// checked against their original values, so changes to other columns in the database
			// do not stop the update.
			if (updateColumns != null)
			{
				firstColumn = true;
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					for (int n = 0; n < updateColumns.Length; n++)
					{
						if (String.Compare(dataTable.Columns[i].ColumnName,
							updateColumns[n], true) == 0
							&& !Convert.ToBoolean(dataTable.Columns[i].
							ExtendedProperties["IsPrimaryKey"])
							&& dataTable.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
						{
							// Each condition is appended after the key conditions with " AND ",
							// and uses the "pold" parameter with the same NULL handling as the
							// delete script.
							updateScript.Append(" AND (");
							updateScript.Append(dataTable.Columns[i].ColumnName +
							" = :" + ConditionalParameterPrefix +
							dataTable.Columns[i].ColumnName + " OR :" +
							ConditionalParameterPrefix + dataTable.Columns[i].ColumnName
							+ " IS NULL AND " + dataTable.Columns[i].ColumnName + " IS NULL )");
						}
					}
				}
			}
			#endregion

			#region 约束条件
			else
			{
				firstColumn = true;
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					// Without a list, every non-key column except Byte[] ones is checked, so the
					// update affects no row if any of them differs from the value read.
					if (!Convert.ToBoolean(
						dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"])
						&& dataTable.Columns[i].DataType != System.Type.GetType("System.Byte[]"))
					{
						updateScript.Append(" AND (");
						updateScript.Append(dataTable.Columns[i].ColumnName +
							" = :" + ConditionalParameterPrefix +
							dataTable.Columns[i].ColumnName + " OR :" +
							ConditionalParameterPrefix + dataTable.Columns[i].ColumnName
							+ " IS NULL AND " + dataTable.Columns[i].ColumnName + " IS NULL )");
					}

				}
			}
			#endregion

			#endregion
			return updateScript.ToString();
		}

		

		#region IDbCommandBuilder 成员

		/// <summary>
		/// The interface members return the static builders' commands as IDbCommand; the
		/// single-table update overloads pass a null column list and so update every non-key
		/// column.
		/// </summary>
		public IDbCommand GetInsertCommand(DataTable dataTable)
		{
			return GetOracleInsertCommand(dataTable);
		}

		public IDbCommand GetInsertCommand(DataTableBase dataTableBase)
		{
			return GetOracleInsertCommand(dataTableBase);
		}

		public IDbCommand GetUpdateCommand(DataTable dataTable)
		{
			return GetOracleUpdateCommand(dataTable);
		}

		public IDbCommand GetUpdateCommand(
			DataTable dataTable, string[] updateColumns)
		{
			return GetOracleUpdateCommand(dataTable, updateColumns);
		}

		public IDbCommand GetUpdateCommand(DataTableBase dataTableBase)
		{
			return GetOracleUpdateCommand(dataTableBase);
		}
		public IDbCommand GetUpdateCommand(
			DataTableBase dataTableBase, string[] updateColumns)
		{
			return GetOracleUpdateCommand(
				dataTableBase, updateColumns);
		}
		/// <summary>
		/// The flag is passed through unchanged: true deletes by key only, false requires every
		/// column to match.
		/// </summary>
		public IDbCommand GetDeleteCommand(DataTable dataTable, bool deleteByPrimaryKey)
		{
			return GetOracleDeleteCommand(dataTable, deleteByPrimaryKey);
		}

		public IDbCommand GetDeleteCommand(DataTableBase dataTableBase, bool deleteByPrimaryKey)
		{
			return GetOracleDeleteCommand(dataTableBase, deleteByPrimaryKey);
		}


		#endregion
	}
}
