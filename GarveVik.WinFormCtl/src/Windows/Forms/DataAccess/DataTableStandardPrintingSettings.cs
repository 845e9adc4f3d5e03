/*
 * Extends the printing settings table with seven columns of standard report options under its own
 * table name. The base default constructor runs first and builds the 30 base columns. This class's
 * private BuildDataTable then renames the table and appends its own columns, so they occupy
 * positions 30 to 36. PrimaryKeyName is not reassigned here, so the key keeps the name built from
 * the base table name, and the serialization constructor runs neither builder.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System;

	/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings"]/*' />
	[Serializable]
	public class DataTableStandardPrintingSettings : DataTablePrintingSettings
	{
		#region 公共变量：数据表字段
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldPrintBlankColumn"]/*' />
		public const string FieldPrintBlankColumn						= "PrintBlankColumn";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldPrintZero"]/*' />
		public const string FieldPrintZero								= "PrintZero";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldPrintGridBorder"]/*' />
		public const string FieldPrintGridBorder							= "PrintGridBorder";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldInsertPageBreakAfterReportHeader"]/*' />
		public const string FieldInsertPageBreakAfterReportHeader			= "InsertPageBreakAfterReportHeader";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldInsertPageBreakBeforeReportFooter"]/*' />
		public const string FieldInsertPageBreakBeforeReportFooter		= "InsertPageBreakBeforeReportFooter";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldPrintPageNumber"]/*' />
		public const string FieldPrintPageNumber							= "PrintPageNumber";
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.FieldPageNumberLocation"]/*' />
		public const string FieldPageNumberLocation						= "PageNumberLocation";
		#endregion

		#region 公共变量：读取表名称
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.TableStandardPrintingSettings"]/*' />
		public static string TableStandardPrintingSettings
		{
			// Like the base table name, this is computed from TableNamePrefix on every read; the
			// derived table keeps all base columns and the key under this different name.
			get { return TableNamePrefix + tableStandardPrintingSettings; }
		}
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.tableStandardPrintingSettings"]/*' />
		private static string tableStandardPrintingSettings	= "StandardPrintingSettings";
		#endregion

		#region 构造函数
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.DataTableStandardPrintingSettings"]/*' />
		public DataTableStandardPrintingSettings()
		{
			// 构造数据表
			BuildDataTable();
		}
		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.DataTableStandardPrintingSettings1"]/*' />
		protected DataTableStandardPrintingSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		#region 构造数据表

		/// <include file='doc\DataTableStandardPrintingSettings.uex' path='docs/doc[@for="DataTableStandardPrintingSettings.BuildDataTable"]/*' />
		private void BuildDataTable()
		{
			// 表名
			this.TableName				= DataTableStandardPrintingSettings.TableStandardPrintingSettings;

			// 字段

			this.Columns.Add(FieldInsertPageBreakAfterReportHeader,			System.Type.GetType("System.Boolean"));	// 报表首部之后换页
			// Columns.Count-1 is the column just added, so these calls do not depend on how many
			// columns the base created; after the base's 30 columns this first one sits at
			// position 30.
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			// Booleans again map to OleDb Boolean and Oracle Int16.
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldInsertPageBreakBeforeReportFooter,		System.Type.GetType("System.Boolean"));	// 报表尾部之前换页
			// InsertPageBreakBeforeReportFooter lands at position 31, directly after the header
			// break flag.
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
			// PrintPageNumber at position 32 and PageNumberLocation at position 33 are added as a
			// pair.
			this.Columns.Add(FieldPrintPageNumber,							System.Type.GetType("System.Boolean"));	// 打印页码
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldPageNumberLocation,						System.Type.GetType("System.Int32"));	// 页码位置
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Integer);
			// PageNumberLocation is the only Int32 column added here, and unlike the base margins
			// it keeps Int32 on Oracle.
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int32);
			// Column order follows these Add calls, not the order of the constants above, so
			// PrintBlankColumn lands after PageNumberLocation, at position 34.
			this.Columns.Add(FieldPrintBlankColumn,							System.Type.GetType("System.Boolean"));	// 打印空白列
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldPrintGridBorder,							System.Type.GetType("System.Boolean"));	// 打印表格线
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
			// PrintZero is last, at position 36, which gives the table 37 columns in total.
			this.Columns.Add(FieldPrintZero,								System.Type.GetType("System.Boolean"));	// 打印零值
			this.SetOleDbType(this.Columns.Count-1, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(this.Columns.Count-1, System.Data.OracleClient.OracleType.Int16);
		}
		#endregion
	}
}
