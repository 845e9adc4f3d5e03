/*
 * Defines the in-memory table layout for grid printing settings, named with the shared table
 * prefix plus GridPrintingSettings. BuildDataTable adds the 29 declared columns once each: six
 * boolean switches, a page-number location, six single-precision spacing and row-height values,
 * five font groups of face, size and style, and a page-row count. Every column is tagged with an
 * OLE DB type and an Oracle type, and font faces also get a maximum length. Columns are added in a
 * different order than their name constants are declared.
 */
using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    /// <summary>
    /// GccGridPrintingSettings表的数据集
    /// </summary>
    [Serializable()]
    public class DataTableGridPrintingSettings : DataTablePrintingSettings
    {
        #region 只读属性
        /// <summary>
        /// 实体表名
        /// </summary>
        private const string tableGridPrintingSettings = "GridPrintingSettings";
        /// <summary>
        /// 实体表名。
        /// </summary>
        public static string TableGridPrintingSettings
        {
            // Computed on each read, so it follows the current value of
            // DataTableBase.TableNamePrefix.
            get { return DataTableBase.TableNamePrefix + tableGridPrintingSettings; }
        }
        /// <summary>
        /// Column name constants. The columns they name exist only on tables built by the public
        /// constructor or restored from serialized data.
        /// </summary>
        public const string FieldPrintRowSpacing = "PrintRowSpacing";
        public const string FieldPrintBlankColumn = "PrintBlankColumn";
        public const string FieldPrintGridStructure = "PrintGridStructure";
        public const string FieldPrintZero = "PrintZero";
        public const string FieldPrintPageNumber = "PrintPageNumber";
        public const string FieldPageNumberLocation = "PageNumberLocation";
        public const string FieldRowSpacing = "RowSpacing";
        public const string FieldReportHeaderRowHeight = "ReportHeaderRowHeight";
        public const string FieldPageHeaderRowHeight = "PageHeaderRowHeight";
        public const string FieldGridHeaderRowHeight = "GridHeaderRowHeight";
        public const string FieldGridDataRowHeight = "GridDataRowHeight";
        public const string FieldPageFooterRowHeight = "PageFooterRowHeight";
        public const string FieldReportHeaderFontFace = "ReportHeaderFontFace";
        public const string FieldReportHeaderFontSize = "ReportHeaderFontSize";
        public const string FieldReportHeaderFontStyle = "ReportHeaderFontStyle";
        public const string FieldPageHeaderFontFace = "PageHeaderFontFace";
        public const string FieldPageHeaderFontSize = "PageHeaderFontSize";
        public const string FieldPageHeaderFontStyle = "PageHeaderFontStyle";
        public const string FieldPageFooterFontFace = "PageFooterFontFace";
        public const string FieldPageFooterFontSize = "PageFooterFontSize";
        public const string FieldPageFooterFontStyle = "PageFooterFontStyle";
        public const string FieldGridHeaderFontFace = "GridHeaderFontFace";
        public const string FieldGridHeaderFontSize = "GridHeaderFontSize";
        public const string FieldGridHeaderFontStyle = "GridHeaderFontStyle";
        public const string FieldGridDataFontFace = "GridDataFontFace";
        public const string FieldGridDataFontSize = "GridDataFontSize";
        public const string FieldGridDataFontStyle = "GridDataFontStyle";
        public const string FieldFixPageRows = "FixPageRows";
        public const string FieldPageRows = "PageRows";

        /// <summary>
        /// Length for the five font-face text columns, smaller than the 32 used by the continuous
        /// settings table.
        /// </summary>
        public const int FieldLengthFontFace = 20;
        #endregion

        #region 构造/析构
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataTableGridPrintingSettings()
        {
            // Only this constructor builds the columns. A deserialized table gets its schema from
            // the serialized data through the base constructor instead.
            BuildDataTable();
        }	
        protected DataTableGridPrintingSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
            // Sets the name returned by TableGridPrintingSettings, so it carries the prefix in
            // effect at construction time.
            TableName = TableGridPrintingSettings;
            // PrintRowSpacing
            Columns.Add(FieldPrintRowSpacing, typeof(System.Boolean));
            // Each Set call targets Columns.Count - 1, the column added on the line above. Adding,
            // removing or reordering a column therefore means moving its Add and Set calls
            // together, or the types land on the wrong column.
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            // Boolean switches are stored as Int16 for Oracle, as OracleType has no boolean
            // member.
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // PrintBlankColumn
            Columns.Add(FieldPrintBlankColumn, typeof(System.Boolean));
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // PrintGridStructure
            Columns.Add(FieldPrintGridStructure, typeof(System.Boolean));
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // FixPageRows
            Columns.Add(FieldFixPageRows, typeof(System.Boolean));
            // FixPageRows is added here among the switches although its constant is declared near
            // the end of the list.
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // PrintZero
            Columns.Add(FieldPrintZero, typeof(System.Boolean));
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // PrintPageNumber
            Columns.Add(FieldPrintPageNumber, typeof(System.Boolean));
            SetOleDbType(Columns.Count - 1, OleDbType.Boolean);
            SetOracleType(Columns.Count - 1, OracleType.Int16);
            // PageNumberLocation
            Columns.Add(FieldPageNumberLocation, typeof(System.Int32));
            // Integer columns use OleDbType.Integer and OracleType.Int32 throughout this table.
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // RowSpacing
            Columns.Add(FieldRowSpacing, typeof(System.Single));
            // Single-precision values map to OleDbType.Single and OracleType.Float; the five
            // row-height columns below use the same pairing.
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // ReportHeaderRowHeight
            Columns.Add(FieldReportHeaderRowHeight, typeof(System.Single));
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // PageHeaderRowHeight
            Columns.Add(FieldPageHeaderRowHeight, typeof(System.Single));
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // GridHeaderRowHeight
            Columns.Add(FieldGridHeaderRowHeight, typeof(System.Single));
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // GridDataRowHeight
            Columns.Add(FieldGridDataRowHeight, typeof(System.Single));
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // PageFooterRowHeight
            Columns.Add(FieldPageFooterRowHeight, typeof(System.Single));
            SetOleDbType(Columns.Count - 1, OleDbType.Single);
            SetOracleType(Columns.Count - 1, OracleType.Float);
            // ReportHeaderFontFace
            Columns.Add(FieldReportHeaderFontFace, typeof(System.String));
            // Font groups follow in a fixed pattern of face, size and style. The face is VarChar
            // with a length limit, and size and style are integers.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            // Only text columns get a length; numeric and boolean columns are left without one.
            SetFieldLength(Columns.Count - 1, FieldLengthFontFace);
            // ReportHeaderFontSize
            Columns.Add(FieldReportHeaderFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // ReportHeaderFontStyle
            Columns.Add(FieldReportHeaderFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PageHeaderFontFace
            Columns.Add(FieldPageHeaderFontFace, typeof(System.String));
            // Page header font group, built the same way as the report header group.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldLengthFontFace);
            // PageHeaderFontSize
            Columns.Add(FieldPageHeaderFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PageHeaderFontStyle
            Columns.Add(FieldPageHeaderFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PageFooterFontFace
            Columns.Add(FieldPageFooterFontFace, typeof(System.String));
            // Page footer font group, built the same way as the report header group.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldLengthFontFace);
            // PageFooterFontSize
            Columns.Add(FieldPageFooterFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PageFooterFontStyle
            Columns.Add(FieldPageFooterFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridHeaderFontFace
            Columns.Add(FieldGridHeaderFontFace, typeof(System.String));
            // Grid header font group, built the same way as the report header group.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldLengthFontFace);
            // GridHeaderFontSize
            Columns.Add(FieldGridHeaderFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridHeaderFontStyle
            Columns.Add(FieldGridHeaderFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridDataFontFace
            Columns.Add(FieldGridDataFontFace, typeof(System.String));
            // Grid data font group, the last of the five font groups.
            SetOleDbType(Columns.Count - 1, OleDbType.VarChar);
            SetOracleType(Columns.Count - 1, OracleType.VarChar);
            SetFieldLength(Columns.Count - 1, FieldLengthFontFace);
            // GridDataFontSize
            Columns.Add(FieldGridDataFontSize, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // GridDataFontStyle
            Columns.Add(FieldGridDataFontStyle, typeof(System.Int32));
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
            // PageRows
            Columns.Add(FieldPageRows, typeof(System.Int32));
            // PageRows is the last column this method adds, so it sits right after
            // GridDataFontStyle rather than next to FixPageRows.
            SetOleDbType(Columns.Count - 1, OleDbType.Integer);
            SetOracleType(Columns.Count - 1, OracleType.Int32);
        }
        #endregion

    }
}
