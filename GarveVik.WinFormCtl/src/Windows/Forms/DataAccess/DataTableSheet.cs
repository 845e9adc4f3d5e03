using System;
using System.Data.OracleClient;
using System.Data.OleDb;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    /// <summary>
    /// Schema of the sheet table: one row per sheet, storing its index, name, which areas are
    /// shown and the cell matrix style of its header and footer areas. The other sheet tables
    /// refer to it through SheetID.
    /// </summary>
    [Serializable()]
    public class DataTableSheet : DataTableBase
    {
        #region - 变量 -

        private static string tableSheet = "Sheet";

        //-- 字段名字 ----------------------------------------------------------

        public const string FieldSheetID = "SheetID";
        public const string FieldSheetIndex = "SheetIndex";
        public const string FieldSheetName = "SheetName";
        public const string FieldShowColumnHeader = "ShowColumnHeader";
        public const string FieldShowRowHeader = "ShowRowHeader";
        public const string FieldShowGridLayoutPanel = "ShowGridLayoutPanel";
        public const string FieldShowPageHeader = "ShowPageHeader";
        public const string FieldShowPageFooter = "ShowPageFooter";
        public const string FieldShowReportHeader = "ShowReportHeader";
        public const string FieldShowReportFooter = "ShowReportFooter";
        public const string FieldCellMatrixStyle = "CellMatrixStyle";

        public const int FieldLengthSheetName = 50;

        //-------------------------------------------------------------------------------

        #endregion

        #region - 属性 -

        public static string TableSheet
        {
            // The table name is the shared prefix plus "Sheet".
            get { return TableNamePrefix + tableSheet; }
        }
        #endregion

        #region - 构造函数 -
        public DataTableSheet()
        {
            this.BuildDataTable();
        }

        protected DataTableSheet(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region - 方法 -

        private void BuildDataTable()
        {
            this.TableName = TableSheet;
            this.PrimaryKeyName = PrimaryKeyPrefix + TableSheet;
            //-- 构造表的字段 ----------------------------------------------------------
            // The Set* calls address the columns by position, 0 to 10, in the order of the
            // Columns.Add calls.
            //字段：SheetID; Type: Int32; IsPrimaryKey: True
            Columns.Add(FieldSheetID, Type.GetType("System.Int32"));
            SetOleDbType(0, OleDbType.Integer);
            SetOracleType(0, OracleType.Int32);
            SetIsPrimaryKey(0, true);
            //字段：SheetIndex; Type: Int32
            Columns.Add(FieldSheetIndex, Type.GetType("System.Int32"));
            SetOleDbType(1, OleDbType.Integer);
            SetOracleType(1, OracleType.Int32);
            //字段：SheetName; Type: String
            Columns.Add(FieldSheetName, Type.GetType("System.String"));
            SetOleDbType(2, OleDbType.VarChar);
            SetOracleType(2, OracleType.VarChar);
            SetFieldLength(2, FieldLengthSheetName);
            //字段：ShowColumnHeader .. ShowReportFooter; Type: Boolean (Int16 for Oracle)
            Columns.Add(FieldShowColumnHeader, Type.GetType("System.Boolean"));
            SetOleDbType(3, OleDbType.Boolean);
            SetOracleType(3, OracleType.Int16);
            Columns.Add(FieldShowRowHeader, Type.GetType("System.Boolean"));
            SetOleDbType(4, OleDbType.Boolean);
            SetOracleType(4, OracleType.Int16);
            Columns.Add(FieldShowGridLayoutPanel, Type.GetType("System.Boolean"));
            SetOleDbType(5, OleDbType.Boolean);
            SetOracleType(5, OracleType.Int16);
            Columns.Add(FieldShowPageHeader, Type.GetType("System.Boolean"));
            SetOleDbType(6, OleDbType.Boolean);
            SetOracleType(6, OracleType.Int16);
            Columns.Add(FieldShowPageFooter, Type.GetType("System.Boolean"));
            SetOleDbType(7, OleDbType.Boolean);
            SetOracleType(7, OracleType.Int16);
            Columns.Add(FieldShowReportHeader, Type.GetType("System.Boolean"));
            SetOleDbType(8, OleDbType.Boolean);
            SetOracleType(8, OracleType.Int16);
            Columns.Add(FieldShowReportFooter, Type.GetType("System.Boolean"));
            SetOleDbType(9, OleDbType.Boolean);
            SetOracleType(9, OracleType.Int16);
            //字段：CellMatrixStyle; Type: Int32 (the CellMatrixStyle value)
            Columns.Add(FieldCellMatrixStyle, Type.GetType("System.Int32"));
            SetOleDbType(10, OleDbType.Integer);
            SetOracleType(10, OracleType.Int32);
            // A sheet saved before its report header exists writes no style; it then reads back
            // as the first style rather than as DBNull.
            Columns[FieldCellMatrixStyle].DefaultValue = 0;
            //-------------------------------------------------------------------------------
            //-- 设定字段的其他属性 ----------------------------------------------------------
            //设定主键字段的属性
            // Seed -1 and step -1 give rows added in memory the IDs -1, -2, -3 and so on; the
            // saved rows get their IDs from SequenceGenerator.
            Columns[FieldSheetID].AutoIncrement = true;
            Columns[FieldSheetID].AutoIncrementSeed = -1;
            Columns[FieldSheetID].AutoIncrementStep = -1;
            //-------------------------------------------------------------------------------
            //-- 添加约束条件 ----------------------------------------------------------
            Constraints.Add(PrimaryKeyName, Columns[FieldSheetID], true);
            //-------------------------------------------------------------------------------
        }
        #endregion
    }
}
