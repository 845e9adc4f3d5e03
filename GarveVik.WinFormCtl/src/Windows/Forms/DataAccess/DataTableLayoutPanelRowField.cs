/*
 * Defines the schema of a serializable data table holding layout panel row records. Its four Int32
 * columns are ID, SheetID, RowFieldIndex and Height. The table name is built from the base class's
 * TableNamePrefix, and the key name from PrimaryKeyPrefix plus that table name. Each column gets
 * OleDb and Oracle type mappings through base helpers addressed by column ordinal, so the
 * Columns.Add order must match the ordinals passed to them.
 */
using System;
using System.Data.OracleClient;
using System.Data.OleDb;
using System.Data.SqlClient;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    [Serializable()]
    public class DataTableLayoutPanelRowField : DataTableBase
    {
        #region - 变量 -

        /// <summary>
        /// Only the suffix is stored; the full name is rebuilt with the current prefix each time
        /// the property is read.
        /// </summary>
        private static string tableLayoutPanelRowField = "LayoutPanelRowField";

        //-- 字段名字 ----------------------------------------------------------

        public const string FieldRowFieldID = "ID";
        public const string FieldSheetID = "SheetID";
        public const string FieldRowFieldIndex = "RowFieldIndex";
        public const string FieldHeight = "Height";

        //-------------------------------------------------------------------------------

        #endregion

        #region - 属性 -

        public static string TableLayoutPanelRowField
        {
            get { return TableNamePrefix + tableLayoutPanelRowField; }
        }
        #endregion

        #region - 构造函数 -
        public DataTableLayoutPanelRowField()
        {
            this.BuildDataTable();
        }

        /// <summary>
        /// The deserialization path skips BuildDataTable; the schema comes from the serialized data
        /// through the base constructor.
        /// </summary>
        protected DataTableLayoutPanelRowField(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region - 方法 -

        private void BuildDataTable()
        {
            // The name is set before PrimaryKeyName, which is derived from it.
            this.TableName = TableLayoutPanelRowField;
            this.PrimaryKeyName = PrimaryKeyPrefix + TableLayoutPanelRowField;
            //-- 构造表的字段 ----------------------------------------------------------
            //字段：ID; Type: Int32; IsPrimaryKey: True
            Columns.Add(FieldRowFieldID, Type.GetType("System.Int32"));
            // Ordinal 0 is the ID column just added. Reordering the Columns.Add calls without
            // changing these ordinals would attach the type mappings to the wrong columns.
            SetOleDbType(0, OleDbType.Integer);
            SetOracleType(0, OracleType.Int32);
            // Marks ordinal 0 as the key column in the base class's metadata, separately from the
            // DataTable constraint added below.
            SetIsPrimaryKey(0, true);
            //字段：SheetID; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldSheetID, Type.GetType("System.Int32"));
            SetOleDbType(1, OleDbType.Integer);
            SetOracleType(1, OracleType.Int32);
            //字段：RowFieldIndex; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldRowFieldIndex, Type.GetType("System.Int32"));
            SetOleDbType(2, OleDbType.Integer);
            SetOracleType(2, OracleType.Int32);
            //字段：Height; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldHeight, Type.GetType("System.Int32"));
            SetOleDbType(3, OleDbType.Integer);
            SetOracleType(3, OracleType.Int32);
            //-------------------------------------------------------------------------------
            //-- 设定字段的其他属性 ----------------------------------------------------------
            //设定主键字段的属性
            Columns[FieldRowFieldID].AutoIncrement = true;
            // With seed -1 and step -1, new rows get IDs -1, -2, -3 and so on in order of
            // creation.
            Columns[FieldRowFieldID].AutoIncrementSeed = -1;
            Columns[FieldRowFieldID].AutoIncrementStep = -1;
            //-------------------------------------------------------------------------------
            //-- 添加约束条件 ----------------------------------------------------------
            Constraints.Add(PrimaryKeyName, Columns[FieldRowFieldID], true);
            //-------------------------------------------------------------------------------
        }
        #endregion
    }
}
