/*
 * The public constructor builds a DataTable schema of four Int32 columns, each with a matching OLE
 * DB and Oracle integer type. The first column is flagged as key, counts down by auto-increment
 * and carries a unique primary-key constraint. Columns are added by name but typed by position, so
 * the Set* calls depend on the order of the Columns.Add calls. The serialization constructor skips
 * all of this and hands the stored state to the base constructor.
 */
using System;
using System.Data.OracleClient;
using System.Data.OleDb;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    /// <summary>
    /// Schema of the column-layout table: one row per layout-panel column, storing the sheet it
    /// belongs to, its index and its width.
    /// </summary>
    [Serializable()]
    public class DataTableLayoutPanelColumnField : DataTableBase
    {
        #region - 变量 -

        /// <summary>
        /// Static, so every instance shares this suffix; the table name is rebuilt from it each
        /// time TableLayoutPanelColumnField is read.
        /// </summary>
        private static string tableLayoutPanelColumnField = "LayoutPanelColumnField";

        //-- 字段名字 ----------------------------------------------------------

        public const string FieldColumnFieldID = "ID";
        /// <summary>
        /// Same column name as the key of DataTableSheet; no foreign-key constraint is added here,
        /// so a row is tied to its sheet by value only.
        /// </summary>
        public const string FieldSheetID = "SheetID";
        public const string FieldColumnFieldIndex = "ColumnFieldIndex";
        public const string FieldWidth = "Width";

        //-------------------------------------------------------------------------------

        #endregion

        #region - 属性 -

        public static string TableLayoutPanelColumnField
        {
            // The table name is the shared prefix plus "LayoutPanelColumnField". The primary-key
            // name adds a second prefix to that.
            get { return TableNamePrefix + tableLayoutPanelColumnField; }
        }
        #endregion

        #region - 构造函数 -
        public DataTableLayoutPanelColumnField()
        {
            this.BuildDataTable();
        }

        protected DataTableLayoutPanelColumnField(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region - 方法 -

        /// <summary>
        /// Positions map to columns as 0 ID, 1 SheetID, 2 ColumnFieldIndex, 3 Width; inserting a
        /// column ahead of another would shift every later index passed to the Set* calls.
        /// </summary>
        private void BuildDataTable()
        {
            this.TableName = TableLayoutPanelColumnField;
            // Must be set before the constraint at the end, which is registered under this name.
            this.PrimaryKeyName = PrimaryKeyPrefix + TableLayoutPanelColumnField;
            //-- 构造表的字段 ----------------------------------------------------------
            //字段：ID; Type: Int32; IsPrimaryKey: True
            Columns.Add(FieldColumnFieldID, Type.GetType("System.Int32"));
            SetOleDbType(0, OleDbType.Integer);
            SetOracleType(0, OracleType.Int32);
            SetIsPrimaryKey(0, true);
            //字段：SheetID; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldSheetID, Type.GetType("System.Int32"));
            SetOleDbType(1, OleDbType.Integer);
            SetOracleType(1, OracleType.Int32);
            //字段：ColumnFieldIndex; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldColumnFieldIndex, Type.GetType("System.Int32"));
            SetOleDbType(2, OleDbType.Integer);
            SetOracleType(2, OracleType.Int32);
            //字段：Width; Type: Int32; IsPrimaryKey: False
            Columns.Add(FieldWidth, Type.GetType("System.Int32"));
            SetOleDbType(3, OleDbType.Integer);
            SetOracleType(3, OracleType.Int32);
            //-------------------------------------------------------------------------------
            //-- 设定字段的其他属性 ----------------------------------------------------------
            //设定主键字段的属性
            Columns[FieldColumnFieldID].AutoIncrement = true;
            // Seed -1 with step -1 numbers new rows -1, -2, -3 and so on, so keys made in memory
            // stay below zero.
            Columns[FieldColumnFieldID].AutoIncrementSeed = -1;
            Columns[FieldColumnFieldID].AutoIncrementStep = -1;
            //-------------------------------------------------------------------------------
            //-- 添加约束条件 ----------------------------------------------------------
            Constraints.Add(PrimaryKeyName, Columns[FieldColumnFieldID], true);
            //-------------------------------------------------------------------------------
        }
        #endregion
    }
}
