using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{

  /// <summary>
  /// Builds OleDb insert, update and delete commands from a table's columns. Parameters are added
  /// in the same order as the "?" or "@" markers in the generated text, because OleDb binds
  /// parameters by position rather than by name.
  /// </summary>
  public class OleDbCommandBuilder : IDbCommandBuilder
  {
    private const string UPDATE_PARAMETER_PREFIX = "@";
    private const string CONDITIONAL_PARAMETER_PREFIX = "@old";

    public OleDbCommandBuilder()
    {
    }

    #region Commands
    /// <summary>
    /// Reads IsPrimaryKey, OleDbType and FieldLength from each column's ExtendedProperties. A
    /// missing OleDbType entry throws on ToString(), and a missing FieldLength converts to 0.
    /// </summary>
    public static OleDbCommand GetOleDbDeleteCommand(DataTable dataTable, bool deleteByPrimaryKey)
    {
      string deleteScript = GetDeleteScript(dataTable, deleteByPrimaryKey);
      OleDbCommand deleteCmd = new OleDbCommand(deleteScript);
      deleteCmd.CommandText = deleteScript;
      deleteCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      // Adds one parameter per key column, in column order, matching the "?" markers that
      // GetDeleteScript writes in the same loop order.
      if (deleteByPrimaryKey)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
          {
            dbParameter = new OleDbParameter(dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
              Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
            deleteCmd.Parameters.Add(dbParameter);
          }
        }
      }
      else
      {
        // Every column becomes a condition with two markers, so every column needs two parameters,
        // in column order.
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          dbParameter = new OleDbParameter(dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
            Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
          deleteCmd.Parameters.Add(dbParameter);
          deleteCmd.Parameters.Add(new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, dbParameter.OleDbType, dbParameter.Size, dataTable.Columns[i].ColumnName));
        }
      }
      return deleteCmd;
    }

    /// <summary>
    /// Same as the DataTable overload, but takes the type, length and key flag from DataTableBase
    /// accessors instead of ExtendedProperties.
    /// </summary>
    public static OleDbCommand GetOleDbDeleteCommand(DataTableBase dataTableBase, bool deleteByPrimaryKey)
    {
      string deleteScript = GetDeleteScript(dataTableBase, deleteByPrimaryKey);
      OleDbCommand deleteCmd = new OleDbCommand(deleteScript);
      deleteCmd.CommandText = deleteScript;
      deleteCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      if (deleteByPrimaryKey)
      {
        for (int i = 0; i < dataTableBase.Columns.Count; i++)
        {
          if (dataTableBase.GetIsPrimaryKey(i))
          {
            dbParameter = new OleDbParameter(dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
              dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
            deleteCmd.Parameters.Add(dbParameter);
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTableBase.Columns.Count; i++)
        {
          dbParameter = new OleDbParameter(dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
            dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
          deleteCmd.Parameters.Add(dbParameter);
          deleteCmd.Parameters.Add(new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dbParameter.OleDbType, dbParameter.Size, dataTableBase.Columns[i].ColumnName));
        }
      }
      return deleteCmd;
    }

    /// <summary>
    /// Adds one parameter per column in column order, matching the "?" list that GetInsertScript
    /// builds. An empty table gives "VALUES ()" with no parameters.
    /// </summary>
    public static OleDbCommand GetOleDbInsertCommand(DataTable dataTable)
    {
      string insertScript = GetInsertScript(dataTable);
      OleDbCommand insertCmd = new OleDbCommand(insertScript);
      insertCmd.CommandText = insertScript;
      insertCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        dbParameter = new OleDbParameter(dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()), Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
        insertCmd.Parameters.Add(dbParameter);
      }
      return insertCmd;
    }

    public static OleDbCommand GetOleDbInsertCommand(DataTableBase tableDef)
    {
      string insertScript = GetInsertScript(tableDef);
      OleDbCommand insertCmd = new OleDbCommand(insertScript);
      insertCmd.CommandText = insertScript;
      insertCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      for (int i = 0; i < tableDef.Columns.Count; i++)
      {
        dbParameter = new OleDbParameter(tableDef.Columns[i].ColumnName, tableDef.GetOleDbType(i), tableDef.GetFieldLength(i), tableDef.Columns[i].ColumnName);
        insertCmd.Parameters.Add(dbParameter);
      }
      return insertCmd;
    }

    /// <summary>
    /// Parameter order follows the script: non-key SET values, then key values, then original
    /// values of non-key columns.
    /// </summary>
    public static OleDbCommand GetOleDbUpdateCommand(DataTable dataTable)
    {
      string updateScript = GetUpdateScript(dataTable, null);
      OleDbCommand updateCmd = new OleDbCommand(updateScript);
      updateCmd.CommandText = updateScript;
      updateCmd.CommandType = CommandType.Text;

      OleDbParameter dbParameter;
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
        {
          dbParameter = new OleDbParameter(dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
            Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      // Key parameters use the original row version. The names match the key parameters, so they
      // share names with the first group only if a column were both key and non-key, which cannot
      // happen.
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
        {
          dbParameter = new OleDbParameter(dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
          Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
          dbParameter.SourceVersion = DataRowVersion.Original;
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      // Byte[] columns are left out of the original-value group, and GetUpdateScript writes no
      // WHERE condition for them. Contains stops a second parameter with the same name.
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]) && dataTable.Columns[i].DataType != Type.GetType("System.Byte[]"))
        {
          dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
          Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
          // Original makes the adapter bind the value the row held when loaded rather than the
          // edited value.
          dbParameter.SourceVersion = DataRowVersion.Original;
          if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
          {
            updateCmd.Parameters.Add(dbParameter);
          }
        }
      }
      return updateCmd;
    }


    /// <summary>
    /// When updateColumns is given, the order of SET parameters follows updateColumns, because
    /// GetUpdateScript also walks updateColumns on the outside. The match here ignores case, as
    /// the script's match does.
    /// </summary>
    public static OleDbCommand GetOleDbUpdateCommand(DataTable dataTable, string[] updateColumns)
    {
      string updateScript = GetUpdateScript(dataTable, updateColumns);
      OleDbCommand updateCmd = new OleDbCommand(updateScript);
      updateCmd.CommandText = updateScript;
      updateCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      if (updateColumns != null)
      {
        for (int i = 0; i < updateColumns.Length; i++)
        {
          for (int j = 0; j < dataTable.Columns.Count; j++)
          {
            if (String.Compare(updateColumns[i], dataTable.Columns[j].ColumnName, true) == 0 && !Convert.ToBoolean(dataTable.Columns[j].ExtendedProperties["IsPrimaryKey"]))
            {
              dbParameter = new OleDbParameter(UPDATE_PARAMETER_PREFIX + dataTable.Columns[j].ColumnName, ConvertToOleDbType(dataTable.Columns[j].ExtendedProperties["OleDbType"].ToString()),
                Convert.ToInt32(dataTable.Columns[j].ExtendedProperties["FieldLength"]), dataTable.Columns[j].ColumnName);
              updateCmd.Parameters.Add(dbParameter);
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
          {
            dbParameter = new OleDbParameter(UPDATE_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
              Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
            updateCmd.Parameters.Add(dbParameter);
          }
        }
      }

      // Key columns bind their original value, matching the "@old" key conditions in the WHERE
      // clause.
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
        {
          dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
            Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
          dbParameter.SourceVersion = DataRowVersion.Original;
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      // The column loop is outer here, so the order of original-value parameters follows the
      // table's columns, as the WHERE clause does. Unlike the null case, Byte[] columns are not
      // excluded.
      if (updateColumns != null)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          for (int j = 0; j < updateColumns.Length; j++)
          {
            if (String.Compare(dataTable.Columns[i].ColumnName, updateColumns[j], true) == 0 && !Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
            {
              dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
                Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
              dbParameter.SourceVersion = DataRowVersion.Original;
              if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
              {
                updateCmd.Parameters.Add(dbParameter);
              }
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]) && dataTable.Columns[i].DataType != Type.GetType("System.Byte[]"))
          {
            dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTable.Columns[i].ColumnName, ConvertToOleDbType(dataTable.Columns[i].ExtendedProperties["OleDbType"].ToString()),
              Convert.ToInt32(dataTable.Columns[i].ExtendedProperties["FieldLength"]), dataTable.Columns[i].ColumnName);
            dbParameter.SourceVersion = DataRowVersion.Original;
            if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
            {
              updateCmd.Parameters.Add(dbParameter);
            }
          }
        }
      }
      return updateCmd;
    }

    /// <summary>
    /// Same layout as the DataTable overload with no column list, using the DataTableBase
    /// accessors.
    /// </summary>
    public static OleDbCommand GetOleDbUpdateCommand(DataTableBase dataTableBase)
    {
      string updateScript = GetUpdateScript(dataTableBase, null);
      OleDbCommand updateCmd = new OleDbCommand(updateScript);
      updateCmd.CommandText = updateScript;
      updateCmd.CommandType = CommandType.Text;

      OleDbParameter dbParameter;
      for (int i = 0; i < dataTableBase.Columns.Count; i++)
      {
        if (!dataTableBase.GetIsPrimaryKey(i))
        {
          dbParameter = new OleDbParameter(dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
            dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      for (int i = 0; i < dataTableBase.Columns.Count; i++)
      {
        if (dataTableBase.GetIsPrimaryKey(i))
        {
          dbParameter = new OleDbParameter(dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
            dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
          dbParameter.SourceVersion = DataRowVersion.Original;
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      for (int i = 0; i < dataTableBase.Columns.Count; i++)
      {
        if (!dataTableBase.GetIsPrimaryKey(i) && dataTableBase.Columns[i].DataType != Type.GetType("System.Byte[]"))
        {
          dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
            dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
          dbParameter.SourceVersion = DataRowVersion.Original;
          if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
          {
            updateCmd.Parameters.Add(dbParameter);
          }
        }
      }
      return updateCmd;
    }


    /// <summary>
    /// Same layout as the DataTable overload with a column list. The parameter match ignores case,
    /// as the script match does.
    /// </summary>
    public static OleDbCommand GetOleDbUpdateCommand(DataTableBase dataTableBase, string[] updateColumns)
    {
      string updateScript = GetUpdateScript(dataTableBase, updateColumns);
      OleDbCommand updateCmd = new OleDbCommand(updateScript);
      updateCmd.CommandText = updateScript;
      updateCmd.CommandType = CommandType.Text;
      OleDbParameter dbParameter;
      if (updateColumns != null)
      {
        for (int i = 0; i < updateColumns.Length; i++)
        {
          for (int j = 0; j < dataTableBase.Columns.Count; j++)
          {
            if (String.Compare(updateColumns[i], dataTableBase.Columns[j].ColumnName, true) == 0 && !dataTableBase.GetIsPrimaryKey(j))
            {
              dbParameter = new OleDbParameter(UPDATE_PARAMETER_PREFIX + dataTableBase.Columns[j].ColumnName, dataTableBase.GetOleDbType(j),
                dataTableBase.GetFieldLength(j), dataTableBase.Columns[j].ColumnName);
              updateCmd.Parameters.Add(dbParameter);
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTableBase.Columns.Count; i++)
        {
          if (!dataTableBase.GetIsPrimaryKey(i))
          {
            dbParameter = new OleDbParameter(UPDATE_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
              dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
            updateCmd.Parameters.Add(dbParameter);
          }
        }
      }

      for (int i = 0; i < dataTableBase.Columns.Count; i++)
      {
        if (dataTableBase.GetIsPrimaryKey(i))
        {
          dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
            dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
          dbParameter.SourceVersion = DataRowVersion.Original;
          updateCmd.Parameters.Add(dbParameter);
        }
      }
      if (updateColumns != null)
      {
        for (int i = 0; i < dataTableBase.Columns.Count; i++)
        {
          for (int j = 0; j < updateColumns.Length; j++)
          {
            if (String.Compare(dataTableBase.Columns[i].ColumnName, updateColumns[j], true) == 0 && !dataTableBase.GetIsPrimaryKey(i))
            {
              dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
                dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
              dbParameter.SourceVersion = DataRowVersion.Original;
              if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
              {
                updateCmd.Parameters.Add(dbParameter);
              }
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTableBase.Columns.Count; i++)
        {
          if (!dataTableBase.GetIsPrimaryKey(i) && dataTableBase.Columns[i].DataType != Type.GetType("System.Byte[]"))
          {
            dbParameter = new OleDbParameter(CONDITIONAL_PARAMETER_PREFIX + dataTableBase.Columns[i].ColumnName, dataTableBase.GetOleDbType(i),
              dataTableBase.GetFieldLength(i), dataTableBase.Columns[i].ColumnName);
            dbParameter.SourceVersion = DataRowVersion.Original;
            if (!updateCmd.Parameters.Contains(dbParameter.ParameterName))
            {
              updateCmd.Parameters.Add(dbParameter);
            }
          }
        }
      }
      return updateCmd;
    }
    #endregion

    #region Scripts
    private static string GetDeleteScript(DataTable dataTable, bool deleteByPrimaryKey)
    {
      StringBuilder deleteScript = new StringBuilder();
      // With no key columns, or no columns at all, nothing follows WHERE. The Remove below then
      // cuts 4 characters from "WHERE ".
      deleteScript.Append("DELETE FROM " + dataTable.TableName + " WHERE ");
      if (deleteByPrimaryKey)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
          {
            deleteScript.Append(dataTable.Columns[i].ColumnName + " = ? AND ");
          }
        }
        // Removes the trailing "AND " (4 characters), leaving a trailing space, e.g. "A = ? AND B
        // = ? AND " becomes "A = ? AND B = ? ".
        deleteScript.Remove(deleteScript.Length - 4, 4); // 去掉最后的一个AND
      }
      else
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          deleteScript.Append("(" + dataTable.Columns[i].ColumnName + " = ? OR ? IS NULL AND " + dataTable.Columns[i].ColumnName + " IS NULL) AND ");
        }
        deleteScript.Remove(deleteScript.Length - 4, 4); // 去掉最后的AND
      }
      return deleteScript.ToString();
    }

    private static string GetDeleteScript(DataTableBase dataTableBase, bool deleteByPrimaryKey)
    {
      // DataTableBase derives from DataTable, so the shared script builder reads the same
      // TableName and ExtendedProperties.
      DataTable dataTable = dataTableBase;
      return GetDeleteScript(dataTable, deleteByPrimaryKey);
    }

    /// <summary>
    /// For columns A, B, C this gives "INSERT INTO T (A,B,C) VALUES (?,?,?)".
    /// </summary>
    private static string GetInsertScript(DataTable dataTable)
    {
      StringBuilder insertColumns = new StringBuilder();
      StringBuilder values = new StringBuilder();

      insertColumns.Append("INSERT INTO " + dataTable.TableName + " (");

      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        insertColumns.Append(dataTable.Columns[i].ColumnName);
        if (i < dataTable.Columns.Count - 1)
        {
          insertColumns.Append(",");
        }
        values.Append("?");
        if (i < dataTable.Columns.Count - 1)
        {
          values.Append(",");
        }
      }
      insertColumns.Append(") VALUES (" + values.ToString() + ")");
      return insertColumns.ToString();
    }

    private static string GetInsertScript(DataTableBase dataTableBase)
    {
      StringBuilder insertColumns = new StringBuilder();
      StringBuilder values = new StringBuilder();

      insertColumns.Append("INSERT INTO " + dataTableBase.TableName + " (");

      for (int i = 0; i < dataTableBase.Columns.Count; i++)
      {
        insertColumns.Append(dataTableBase.Columns[i].ColumnName);
        if (i < dataTableBase.Columns.Count - 1)
        {
          insertColumns.Append(",");
        }
        values.Append("?");
        if (i < dataTableBase.Columns.Count - 1)
        {
          values.Append(",");
        }
      }
      insertColumns.Append(") VALUES (" + values.ToString() + ")");
      return insertColumns.ToString();
    }

    private static string GetUpdateScript(DataTable dataTable, string[] updateColumns)
    {
      bool isFirst = true;

      StringBuilder updateScript = new StringBuilder();
      updateScript.Append("UPDATE " + dataTable.TableName + " SET ");

      if (updateColumns == null)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
          {
            if (isFirst)
            {
              isFirst = false;
            }
            else
            {
              updateScript.Append(",");
            }
            updateScript.Append(dataTable.Columns[i].ColumnName + " = @" + dataTable.Columns[i].ColumnName);
          }
        }
      }
      else
      {
        // The SET text uses the caller's spelling of the name on the left but the table's spelling
        // in the parameter. Matching ignores case, and a repeated name in updateColumns repeats
        // the assignment.
        for (int i = 0; i < updateColumns.Length; i++)
        {
          for (int j = 0; j < dataTable.Columns.Count; j++)
          {
            if (String.Compare(updateColumns[i], dataTable.Columns[j].ColumnName, true) == 0 && !Convert.ToBoolean(dataTable.Columns[j].ExtendedProperties["IsPrimaryKey"]))
            {
              if (isFirst)
              {
                isFirst = false;
              }
              else
              {
                updateScript.Append(",");
              }
              updateScript.Append(updateColumns[i] + " = @" + dataTable.Columns[j].ColumnName);
            }
          }
        }
      }
      updateScript.Append(" WHERE ");
      int keyConditionsStart = updateScript.Length;
      // Key conditions come first with no leading AND. With no key column, the first non-key
      // condition below begins with " AND " directly after WHERE.
      isFirst = true;
      for (int i = 0; i < dataTable.Columns.Count; i++)
      {
        if (Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
        {
          if (isFirst)
          {
            isFirst = false;
          }
          else
          {
            updateScript.Append(" AND ");
          }
          updateScript.Append(dataTable.Columns[i].ColumnName + " = @old" + dataTable.Columns[i].ColumnName);
        }
      }
      string keyConditions = updateScript.ToString(keyConditionsStart, updateScript.Length - keyConditionsStart);

      if (updateColumns != null)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          for (int j = 0; j < updateColumns.Length; j++)
          {
            if (String.Compare(dataTable.Columns[i].ColumnName, updateColumns[j], true) == 0 && !Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
            {
              // The "OR ... IS NULL AND ... IS NULL" part lets a null original value match a null
              // stored value, which "=" alone never matches.
              updateScript.Append(" AND (" + dataTable.Columns[i].ColumnName + " = @old" + dataTable.Columns[i].ColumnName + " OR @old" + dataTable.Columns[i].ColumnName + " IS NULL" +
                " AND " + dataTable.Columns[i].ColumnName + " IS NULL )");
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]) && dataTable.Columns[i].DataType != Type.GetType("System.Byte[]"))
          {
            updateScript.Append(" AND (" + dataTable.Columns[i].ColumnName + " = @old" + dataTable.Columns[i].ColumnName + " OR @old" + dataTable.Columns[i].ColumnName + " IS NULL" +
              " AND " + dataTable.Columns[i].ColumnName + " IS NULL )");
          }
        }
      }

      isFirst = true;
      // The trailing SELECT takes the key conditions of the update, so it returns the listed
      // columns of the updated row only.
      updateScript.Append("; SELECT ");
      if (updateColumns == null)
      {
        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
          if (!Convert.ToBoolean(dataTable.Columns[i].ExtendedProperties["IsPrimaryKey"]))
          {
            if (isFirst)
            {
              isFirst = false;
            }
            else
            {
              updateScript.Append(",");
            }
            updateScript.Append(dataTable.Columns[i].ColumnName);
          }
        }
      }
      else
      {
        for (int i = 0; i < updateColumns.Length; i++)
        {
          for (int j = 0; j < dataTable.Columns.Count; j++)
          {
            if (String.Compare(updateColumns[i], dataTable.Columns[j].ColumnName, true) == 0 && !Convert.ToBoolean(dataTable.Columns[j].ExtendedProperties["IsPrimaryKey"]))
            {

              if (isFirst)
              {
                isFirst = false;
              }
              else
              {
                updateScript.Append(",");
              }
              updateScript.Append(updateColumns[i]);
            }
          }
        }
      }
      updateScript.Append(" FROM " + dataTable.TableName + " WHERE " + keyConditions);
      return updateScript.ToString();
    }

    #endregion

    /// <summary>
    /// Maps the stored type name exactly, with case counting. Any unknown or misspelled name falls
    /// back to VarChar and does not fail.
    /// </summary>
    private static OleDbType ConvertToOleDbType(string oleDbTypeString)
    {
      if (oleDbTypeString == "BigInt")
      {
        return OleDbType.BigInt;
      }
      else if (oleDbTypeString == "Binary")
      {
        return OleDbType.Binary;
      }
      else if (oleDbTypeString == "Double")
      {
        return OleDbType.Double;
      }
      else if (oleDbTypeString == "Integer")
      {
        return OleDbType.Integer;
      }
      else if (oleDbTypeString == "VarChar")
      {
        return OleDbType.VarChar;
      }
      else if (oleDbTypeString == "Boolean")
      {
        return OleDbType.Boolean;
      }
      else if (oleDbTypeString == "Currency")
      {
        return OleDbType.Currency;
      }
      else if (oleDbTypeString == "Date")
      {
        return OleDbType.Date;
      }
      else if (oleDbTypeString == "Decimal")
      {
        return OleDbType.Decimal;
      }
      else if (oleDbTypeString == "Numeric")
      {
        return OleDbType.Numeric;
      }
      else if (oleDbTypeString == "Single")
      {
        return OleDbType.Single;
      }
      else if (oleDbTypeString == "LongVarBinary")
      {
        return OleDbType.LongVarBinary;
      }
      else if (oleDbTypeString == "LongVarChar")
      {
        return OleDbType.LongVarChar;
      }
      else
      {
        return OleDbType.VarChar;
      }

    }

    #region >> IDbCommandBuilder 成员


    /// <summary>
    /// The interface members only forward to the static builders.
    /// </summary>
    public IDbCommand GetInsertCommand(System.Data.DataTable dataTable)
    {
      return OleDbCommandBuilder.GetOleDbInsertCommand(dataTable);
    }

    public IDbCommand GetInsertCommand(DataTableBase dataTableBase)
    {
      return OleDbCommandBuilder.GetOleDbInsertCommand(dataTableBase);
    }

    public IDbCommand GetUpdateCommand(System.Data.DataTable dataTable)
    {
      return OleDbCommandBuilder.GetOleDbUpdateCommand(dataTable);
    }

    public IDbCommand GetUpdateCommand(System.Data.DataTable dataTable, string[] updateColumns)
    {
      return OleDbCommandBuilder.GetOleDbUpdateCommand(dataTable, updateColumns);
    }

    public IDbCommand GetUpdateCommand(DataTableBase dataTableBase)
    {
      return OleDbCommandBuilder.GetOleDbUpdateCommand(dataTableBase);
    }

    public IDbCommand GetUpdateCommand(DataTableBase dataTableBase, string[] updateColumns)
    {
      return OleDbCommandBuilder.GetOleDbUpdateCommand(dataTableBase, updateColumns);
    }

    public IDbCommand GetDeleteCommand(System.Data.DataTable dataTable, bool deleteByPrimaryKey)
    {
      return OleDbCommandBuilder.GetOleDbDeleteCommand(dataTable, deleteByPrimaryKey);
    }

    public IDbCommand GetDeleteCommand(DataTableBase dataTableBase, bool deleteByPrimaryKey)
    {
      return OleDbCommandBuilder.GetOleDbDeleteCommand(dataTableBase, deleteByPrimaryKey);
    }

    #endregion
  }
}
