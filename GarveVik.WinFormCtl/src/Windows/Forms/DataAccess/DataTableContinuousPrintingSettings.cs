/*
 * Defines the in-memory table layout for continuous printing settings, named with the shared table
 * prefix plus ContinuousPrintingSettings. BuildDataTable adds nine columns once each. They are two
 * per-page and per-record counts, the PrintGridStructure switch, and face, size and style for the
 * grid data font and for the grid header font. Each column is tagged with an OLE DB type and an
 * Oracle type through setters inherited from the base classes. The two font-face columns also get
 * a maximum length.
 */
using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    /// <summary>
    /// GccContinuousPrintingSettings表的数据集
    /// </summary>
    [Serializable()]
    public class DataTableContinuousPrintingSettings : DataTablePrintingSettings
    {
        #region 只读属性
        /// <summary>
        /// 实体表名
        /// </summary>
        private const string tableContinuousPrintingSettings = "ContinuousPrintingSettings";
        /// <summary>
        /// 实体表名。
        /// </summary>
        public static string TableContinuousPrintingSettings
        {
            // Computed on each read, so it follows the current value of
            // DataTableBase.TableNamePrefix.
            get { return DataTableBase.TableNamePrefix + tableContinuousPrintingSettings; }
        }
        public const string FieldDataCountPerPage = "DataCountPerPage";
        public const string FieldDetailCountPerData = "DetailCountPerData";
        public const string FieldPrintGridStructure = "PrintGridStructure";
        public const string FieldGridHeaderFontFace = "GridHeaderFontFace";
        public const string FieldGridHeaderFontSize = "GridHeaderFontSize";
        public const string FieldGridHeaderFontStyle = "GridHeaderFontStyle";
        public const string FieldGridDataFontFace = "GridDataFontFace";
        public const string FieldGridDataFontSize = "GridDataFontSize";
        public const string FieldGridDataFontStyle = "GridDataFontStyle";

        /// <summary>
        /// Maximum length applied to the two font-face text columns.
        /// </summary>
        public const int FieldFontLength = 32;
        #endregion

        #region 构造/析构
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataTableContinuousPrintingSettings()
        {
            // Only this constructor builds the columns. A deserialized table gets its schema from
            // the serialized data through the base constructor instead.
            BuildDataTable();
        }	
        protected DataTableContinuousPrintingSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 实现构建数据集
        /// </summary>
        private void BuildDataTable()
        {
            TableName = TableContinuousPrintingSettings;
            // DataCountPerPage
            Columns.Add(FieldDataCountPerPage, typeof(System.Int32));
            // Columns.Count - 1 is the index of the column just added, so each Set call must come
            // right after its Add. E.g. if the table already holds 4 columns, Add makes Count 5
            // and index 4 is tagged.
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // DetailCountPerData
            Columns.Add(FieldDetailCountPerData, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PrintGridStructure
            Columns.Add(FieldPrintGridStructure, typeof(System.Boolean));
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            // Boolean columns are mapped to Int16 for Oracle, as OracleType has no boolean member.
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // GridDataFontFace
            Columns.Add(FieldGridDataFontFace, typeof(System.String));
            // Font faces are variable-length text on both providers; the length set next caps them
            // at FieldFontLength.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldFontLength);
            // GridDataFontSize
            Columns.Add(FieldGridDataFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridDataFontStyle
            Columns.Add(FieldGridDataFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridHeaderFontFace
            Columns.Add(FieldGridHeaderFontFace, typeof(System.String));
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldFontLength);
            // GridHeaderFontSize
            Columns.Add(FieldGridHeaderFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridHeaderFontStyle
            Columns.Add(FieldGridHeaderFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
        }
        #endregion
    }
}
