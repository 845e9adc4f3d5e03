/*
 * Defines the table schema for per-row settings of a sheet: row id, owning sheet, row index,
 * height, grid column and row position, zone, and a second height column. The parameterless
 * constructor builds the columns, their OleDb and Oracle type mappings, and the primary key. The
 * serialization constructor builds nothing and relies on the base class to restore the schema from
 * the serialized data.
 */
using System;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    [Serializable()]
    public class DataTableRowField : DataTableBase
    {
        /// <summary>
        /// The full table name is TableNamePrefix followed by this suffix. It is concatenated on
        /// every read of TableRowField.
        /// </summary>
        private static string tableRowField = "RowField";
        public const string FieldRowID = "RowFieldID";
        public const string FieldSheetID = "SheetID";
        public const string FieldRowIndex = "RowIndex";
        public const string FieldRowHeight = "Height";
        public const string FieldLegacyRowHeight = "RowHeight";
        public const string FieldGridColumnIndex = "GridColumnIndex";
        public const string FieldGridRowIndex = "GridRowIndex";
        public const string FieldZone = "Zone";

        public DataTableRowField()
        {
            BuildDataTable();
        }

        protected DataTableRowField(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }

        public static string TableRowField
        {
            get { return TableNamePrefix + tableRowField; }
        }

        private void BuildDataTable()
        {
            TableName = TableRowField;
            // The key name is derived from the full table name, so it changes whenever the prefix
            // does.
            PrimaryKeyName = PrimaryKeyPrefix + TableRowField;

            // SetOleDbType, SetOracleType and SetIsPrimaryKey address columns by position. Each
            // index must match the order of the Columns.Add calls; inserting a column earlier in
            // the list would shift every later index.
            Columns.Add(FieldRowID, System.Type.GetType("System.Int32"));
            SetOleDbType(0, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(0, System.Data.OracleClient.OracleType.Int32);
            SetIsPrimaryKey(0, true);

            Columns.Add(FieldSheetID, System.Type.GetType("System.Int32"));
            SetOleDbType(1, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(1, System.Data.OracleClient.OracleType.Int32);

            Columns.Add(FieldRowIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(2, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(2, System.Data.OracleClient.OracleType.Int32);

            Columns.Add(FieldRowHeight, System.Type.GetType("System.Single"));
            SetOleDbType(3, System.Data.OleDb.OleDbType.Single);
            SetOracleType(3, System.Data.OracleClient.OracleType.Float);

            Columns.Add(FieldGridColumnIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(4, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(4, System.Data.OracleClient.OracleType.Int32);

            Columns.Add(FieldGridRowIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(5, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(5, System.Data.OracleClient.OracleType.Int32);

            Columns.Add(FieldZone, System.Type.GetType("System.Int32"));
            SetOleDbType(6, System.Data.OleDb.OleDbType.Integer);
            SetOracleType(6, System.Data.OracleClient.OracleType.Int32);

            // The second height column is added last, at position 7. Like the first height column,
            // it is Single with Single/Float provider types.
            Columns.Add(FieldLegacyRowHeight, System.Type.GetType("System.Single"));
            SetOleDbType(7, System.Data.OleDb.OleDbType.Single);
            SetOracleType(7, System.Data.OracleClient.OracleType.Float);

            Columns[FieldRowID].AutoIncrement = true;
            // With seed -1 and step -1, rows added locally get ids -1, -2, -3 and so on, always
            // below zero.
            Columns[FieldRowID].AutoIncrementSeed = -1;
            Columns[FieldRowID].AutoIncrementStep = -1;
            // Passing true makes the unique constraint on the id column the table's primary key.
            Constraints.Add(PrimaryKeyName, Columns[FieldRowID], true);
        }
    }
}
