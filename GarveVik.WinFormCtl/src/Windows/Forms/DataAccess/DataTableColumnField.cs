/*
 * Builds the fixed table of column-header settings: 21 columns, each with its OleDb and Oracle
 * type recorded in the base metadata, and a table name made from the shared static prefix.
 * Creating the table with the default constructor builds the whole schema once. The ID column
 * counts down from -1 and is bound as the table's primary key through a named constraint. The
 * serialization constructor skips the build and takes the schema from the serialized data.
 */
using System;
using System.Runtime.Serialization;
using System.Data.OleDb;
using System.Data.OracleClient;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    /// <summary>
    /// Every metadata call in the build uses a fixed column position, so the order of the
    /// Columns.Add calls defines the indices those calls refer to.
    /// </summary>
    [Serializable]
    public class DataTableColumnField : DataTableBase
    {
        /// <summary>
        /// 数据表名称
        /// </summary>
        private const string tableColumnField = "ColumnField";

        #region 字段

        /// <summary>
        /// 列标题Id
        /// </summary>
        public const string FieldColumnID = "ColumnHeaderFieldID";
        
        /// <summary>
        /// 列标题键
        /// </summary>
        public const string FieldKey = "ColumnHeaderFeildKey";
        /// <summary>
        /// 列标题在数据表中的列索引
        /// </summary>
        public const string FieldColumnIndex = "ColumnHeaderIndex";
        /// <summary>
        /// 列标题所在Sheet的Id
        /// </summary>
        public const string FieldSheetID = "SheetID";
        /// <summary>
        /// 列标题的宽度
        /// </summary>
        public const string FieldColumnWidth = "Width";
        /// <summary>
        /// 列标题的宽度
        /// </summary>
        public const string FieldLegacyWidth = "ColumnWidth";
        /// <summary>
        /// 是否自动调整表格的列宽
        /// </summary>
        public const string FieldAutoSize = "AutoSize";
        /// <summary>
        /// 是否可以采集其中的数据
        /// </summary>
        public const string FieldCollectible = "Collectible";
        /// <summary>
        /// 是否隐藏此列标题
        /// </summary>
        public const string FieldHide = "Hide";
        /// <summary>
        /// 列标题在列标题集合中的索引
        /// </summary>
        public const string FieldIndex = "ColumnIndex";
        /// <summary>
        /// 此列标题是否为只读
        /// </summary>
        public const string FieldReadOnly = "ReadOnly";
        /// <summary>
        /// 列标题的文本
        /// </summary>
        public const string FieldText = "Text";

        /// <summary>
        /// 数据类型
        /// </summary>
        public const string FieldDataType = "DataType";
        /// <summary>
        /// 格式化类型
        /// </summary>
        public const string FieldFormatType = "FormatType";
        /// <summary>
        /// 文本在单元格中的水平对齐方式
        /// </summary>
        public const string FieldTextHorizontalAlignment = "TextHorizontalAlignment";
        /// <summary>
        /// 数据在GridEX中的列索引
        /// </summary>
        public const string FieldGridColumnIndex = "GridColumnIndex";
        /// <summary>
        /// 数据在GridEX中的行索引
        /// </summary>
        public const string FieldGridRowIndex = "GridRowIndex";
        /// <summary>
        /// 区域标识
        /// </summary>
        public const string FieldZone = "Zone";
        /// <summary>
        /// 区域索引
        /// </summary>
        public const string FieldZoneIndex = "ZoneIndex";
        /// <summary>
        /// 值域的最大长度
        /// </summary>
        public const string FieldMaxLength = "MaxLength";

        /// <summary>
        /// 是否允许排序列
        /// </summary>
        public const string FieldAllowSort = "AllowSort";

        #endregion

        /// <summary>
        /// 键的长度
        /// </summary>
        public const int FieldLengthKey = 100;
        /// <summary>
        /// 表头文本长度
        /// </summary>
        public const int FieldLengthText = 100;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataTableColumnField()
        {
            // The base constructor has already attached the column handler, so each Columns.Add in
            // BuildDataTable creates default metadata that the following Set calls overwrite.
            BuildDataTable();
        }
        /// <summary>
        /// BuildDataTable is not called here; columns and constraints come from the serialized
        /// table, and adding them again would clash with the restored names.
        /// </summary>
        protected DataTableColumnField(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// 数据表名
        /// </summary>
        public static string TableColumnField
        {
            // Computed on each read from the current static prefix: with prefix "T_" the result is
            // "T_ColumnField".
            get { return DataTableBase.TableNamePrefix + tableColumnField; }
        }

        /// <summary>
        /// 构造数据表
        /// </summary>
        private void BuildDataTable()
        {
            // The name is fixed when the table is built; changing the static prefix later does not
            // rename an existing table.
            TableName = TableColumnField;
            // Gives "PK_" plus the table name, for example "PK_T_ColumnField"; the same name is
            // used for the constraint added at the end.
            PrimaryKeyName = PrimaryKeyPrefix + TableColumnField;

            // Positions 0 to 20 follow the order of these Add calls; adding or moving a column
            // means renumbering every later Set call.
            Columns.Add(FieldColumnID, System.Type.GetType("System.Int32"));
            SetOleDbType(0, OleDbType.Integer);
            SetOracleType(0, OracleType.Int32);
            // Only the primary-key flag is set; the reserved flag keeps the handler's default of
            // false.
            SetIsPrimaryKey(0, true);

            Columns.Add(FieldKey, System.Type.GetType("System.String"));
            SetOleDbType(1, OleDbType.VarChar);
            SetOracleType(1, OracleType.VarChar);
            // String columns record a length of 100; other columns keep the default length of 0.
            SetFieldLength(1, FieldLengthKey);

            Columns.Add(FieldSheetID, System.Type.GetType("System.Int32"));
            SetOleDbType(2, OleDbType.Integer);
            SetOracleType(2, OracleType.Int32);

            Columns.Add(FieldColumnIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(3, OleDbType.Integer);
            SetOracleType(3, OracleType.Int32);

            Columns.Add(FieldColumnWidth, System.Type.GetType("System.Single"));
            SetOleDbType(4, OleDbType.Single);
            SetOracleType(4, OracleType.Float);

            Columns.Add(FieldAutoSize, System.Type.GetType("System.Boolean"));
            SetOleDbType(5, OleDbType.Boolean);
            // Boolean columns are recorded as OleDb Boolean and Oracle Int16.
            SetOracleType(5, OracleType.Int16);

            Columns.Add(FieldCollectible, System.Type.GetType("System.Boolean"));
            SetOleDbType(6, OleDbType.Boolean);
            SetOracleType(6, OracleType.Int16);

            Columns.Add(FieldHide, System.Type.GetType("System.Boolean"));
            SetOleDbType(7, OleDbType.Boolean);
            SetOracleType(7, OracleType.Int16);

            Columns.Add(FieldIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(8, OleDbType.Integer);
            SetOracleType(8, OracleType.Int32);

            Columns.Add(FieldReadOnly, System.Type.GetType("System.Boolean"));
            SetOleDbType(9, OleDbType.Boolean);
            SetOracleType(9, OracleType.Int16);

            Columns.Add(FieldText, System.Type.GetType("System.String"));
            SetOleDbType(10, OleDbType.VarChar);
            SetOracleType(10, OracleType.VarChar);
            SetFieldLength(10, FieldLengthText);

            Columns.Add(FieldDataType, System.Type.GetType("System.Int32"));
            SetOleDbType(11, OleDbType.Integer);
            SetOracleType(11, OracleType.Int32);

            Columns.Add(FieldFormatType, System.Type.GetType("System.Int32"));
            SetOleDbType(12, OleDbType.Integer);
            SetOracleType(12, OracleType.Int32);

            Columns.Add(FieldTextHorizontalAlignment, System.Type.GetType("System.Int32"));
            SetOleDbType(13, OleDbType.Integer);
            SetOracleType(13, OracleType.Int32);


            Columns.Add(FieldGridColumnIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(14, OleDbType.Integer);
            SetOracleType(14, OracleType.Int32);

            Columns.Add(FieldGridRowIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(15, OleDbType.Integer);
            SetOracleType(15, OracleType.Int32);

            Columns.Add(FieldZone, System.Type.GetType("System.Int32"));
            SetOleDbType(16, OleDbType.Integer);
            SetOracleType(16, OracleType.Int32);

            Columns.Add(FieldZoneIndex, System.Type.GetType("System.Int32"));
            SetOleDbType(17, OleDbType.Integer);
            SetOracleType(17, OracleType.Int32);

            Columns.Add(FieldMaxLength, System.Type.GetType("System.Int32"));
            SetOleDbType(18, OleDbType.Integer);
            SetOracleType(18, OracleType.Int32);

            Columns.Add(FieldAllowSort, System.Type.GetType("System.Boolean"));
            SetOleDbType(19, OleDbType.Boolean);
            SetOracleType(19, OracleType.Int16);

            // The legacy width column is added last, at index 20, so the indices of all earlier
            // columns stay the same.
            Columns.Add(FieldLegacyWidth, System.Type.GetType("System.Single"));
            SetOleDbType(20, OleDbType.Single);
            SetOracleType(20, OracleType.Float);

            Columns[FieldColumnID].AutoIncrement = true;
            // With seed -1 and step -1, new rows get IDs -1, -2, -3 and so on, so IDs created in
            // the table stay negative.
            Columns[FieldColumnID].AutoIncrementSeed = -1;
            Columns[FieldColumnID].AutoIncrementStep = -1;

            // Adds a unique constraint named after PrimaryKeyName; the true argument also makes
            // the ID column the table's PrimaryKey, so duplicate IDs are rejected.
            Constraints.Add(PrimaryKeyName, Columns[FieldColumnID], true);
        }
    }
}
