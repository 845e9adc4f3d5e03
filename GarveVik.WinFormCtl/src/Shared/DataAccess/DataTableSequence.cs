using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// The sequence table read and advanced by SequenceGenerator: one row per data table, keyed by
    /// the table name, holding the last ID handed out for that table.
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class DataTableSequence : DataTableBase
    {
        private const string tableSequence = "Sequence";

        /// <summary>
        /// 数据表名称(主键)
        /// </summary>
        public const string FieldTableName = "TableName";
        /// <summary>
        /// 该数据表已分配的最大ID
        /// </summary>
        public const string FieldTableSequence = "TableSequence";

        /// <summary>
        /// The table name is the shared prefix plus "Sequence".
        /// </summary>
        public static string TableSequence
        {
            get { return TableNamePrefix + tableSequence; }
        }

        public DataTableSequence()
        {
            BuildDataTable();
        }

        /// <summary>
        /// The serialization constructor does not call BuildDataTable, so the columns come from the
        /// serialized data.
        /// </summary>
        protected DataTableSequence(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        private void BuildDataTable()
        {
            TableName = TableSequence;
            PrimaryKeyName = PrimaryKeyPrefix + TableSequence;

            // SetOleDbType, SetOracleType and SetFieldLength address the columns by position 0
            // and 1, so they follow the order of the Columns.Add calls.
            Columns.Add(FieldTableName, Type.GetType("System.String"));
            SetOleDbType(0, OleDbType.VarChar);
            SetOracleType(0, OracleType.VarChar);
            SetFieldLength(0, FieldLengthSixtyFour);
            SetIsPrimaryKey(0, true);

            Columns.Add(FieldTableSequence, Type.GetType("System.Int32"));
            SetOleDbType(1, OleDbType.Integer);
            SetOracleType(1, OracleType.Int32);

            Constraints.Add(PrimaryKeyName, Columns[FieldTableName], true);
        }
    }
}
