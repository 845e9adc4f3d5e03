/*
 * Builds a typed DataTable named "Script" with three integer columns and one long-text column,
 * mapping each column to its OleDb and Oracle type through base-class helpers keyed by column
 * position. The public constructor builds the schema, while the serialization constructor leaves
 * it to the base class.
 */
using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
  [Serializable]
  [DesignerCategory("Code")]
  public class DataTableScript : DataTableBase
  {
    private const string tableScript = "Script";
    private const string fieldDatabaseType = "DatabaseType";
    private const string fieldApplicationID = "ApplicationID";
    private const string fieldExecuteWhen = "ExecuteWhen";
    private const string fieldContent = "Content";
    private const string pkScript = "PK_Script";

    public static string FieldDatabaseType { get { return fieldDatabaseType; } }
    public static string FieldApplicationID { get { return fieldApplicationID; } }
    public static string FieldExecuteWhen { get { return fieldExecuteWhen; } }
    public static string FieldContent { get { return fieldContent; } }

    public DataTableScript()
    {
      BuildDataTable();
    }

    /// <summary>
    /// Restores the table from serialized data and skips BuildDataTable, so columns come from the
    /// stream instead of being added a second time.
    /// </summary>
    protected DataTableScript(SerializationInfo info, StreamingContext context)
      :
      base(info, context)
    {
    }

    protected void BuildDataTable()
    {
      //设置表名
      TableName = tableScript;
      PrimaryKeyName = pkScript; 
      //设置表结构
      Columns.Add(fieldDatabaseType, Type.GetType("System.Int32"));
      // The type setters take the column's position, so each call must follow its Columns.Add;
      // reordering the adds would shift the indexes, for example putting LongVarChar on an integer
      // column.
      SetOleDbType(0, OleDbType.Integer);
      SetOracleType(0, OracleType.Int32);
      Columns.Add(fieldApplicationID, Type.GetType("System.Int32"));
      SetOleDbType(1, OleDbType.Integer);
      SetOracleType(1, OracleType.Int32);
      Columns.Add(fieldExecuteWhen, Type.GetType("System.Int32"));
      SetOleDbType(2, OleDbType.Integer);
      SetOracleType(2, OracleType.Int32);
      Columns.Add(fieldContent, Type.GetType("System.String"));
      SetOleDbType(3, OleDbType.LongVarChar);
      SetOracleType(3, OracleType.LongVarChar);

    }
  }
}
