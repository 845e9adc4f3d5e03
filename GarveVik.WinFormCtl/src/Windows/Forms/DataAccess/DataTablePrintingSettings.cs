/*
 * Defines the schema of the printing settings table: constants for its column names and string
 * lengths, a table name built from TableNamePrefix, and a private BuildDataTable run by the public
 * constructor. BuildDataTable adds 30 columns in a fixed order and, by position, records each
 * column's OleDb and Oracle types. The positions passed to SetOleDbType, SetOracleType and
 * SetFieldLength must therefore stay in step with the order of the Add calls. The ID column
 * auto-increments with negative values and is the primary key. The protected serialization
 * constructor skips BuildDataTable, and DataTableStandardPrintingSettings derives from this class
 * to append more columns.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System;

	/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings"]/*' />
	[Serializable]
	public class DataTablePrintingSettings : GarveVik.WinFormCtl.Shared.DataAccess.DataTableBase 
	{
		#region 公共变量：数据表字段

		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrintingSettingsID"]/*' />
		public const string FieldPrintingSettingsID						= "PrintingSettingsID";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrintingSettingsIndex"]/*' />
		public const string FieldPrintingSettingsIndex					= "PrintingSettingsIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrintingSettingsName"]/*' />
		public const string FieldPrintingSettingsName					= "PrintingSettingsName";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrintingSettingsType"]/*' />
		public const string FieldPrintingSettingsType					= "PrintingSettingsType";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldSheetIndex"]/*' />
		public const string FieldSheetIndex								= "SheetIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldHorizontalScaleToOnePage"]/*' />
		public const string FieldHorizontalScaleToOnePage				= "HorizontalScaleToOnePage";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLegacyHorizontalScaleToOnePage"]/*' />
		public const string FieldLegacyHorizontalScaleToOnePage			= "HorizonalScaleToOnePage";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldVerticalScaleToOnePage"]/*' />
		public const string FieldVerticalScaleToOnePage					= "VerticalScaleToOnePage";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLandscape"]/*' />
		public const string FieldLandscape								= "Landscape";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrinterName"]/*' />
		public const string FieldPrinterName							= "PrinterName";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldUsingDefaultPrinter"]/*' />
		public const string FieldUsingDefaultPrinter					= "UsingDefaultPrinter";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldUsingPrinterPaperSize"]/*' />
		public const string FieldUsingPrinterPaperSize					= "UsingPrinterPaperSize";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldCustomPaperSizeName"]/*' />
		public const string FieldCustomPaperSizeName					= "CustomPaperSizeName";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldPrinterPaperSizeName"]/*' />
		public const string FieldPrinterPaperSizeName					= "PrinterPaperSizeName";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldMarginBottom"]/*' />
		public const string FieldMarginBottom							= "MarginBottom";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldMarginLeft"]/*' />
		public const string FieldMarginLeft								= "MarginLeft";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldMarginRight"]/*' />
		public const string FieldMarginRight							= "MarginRight";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldMarginTop"]/*' />
		public const string FieldMarginTop								= "MarginTop";

		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldHeaderRegionLeftColumnFieldIndex"]/*' />
		public const string FieldHeaderRegionLeftColumnFieldIndex		= "HeaderRegionLeftColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldHeaderRegionRightColumnFieldIndex"]/*' />
		public const string FieldHeaderRegionRightColumnFieldIndex		= "HeaderRegionRightColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldHeaderRegionTopRowFieldIndex"]/*' />
		public const string FieldHeaderRegionTopRowFieldIndex			= "HeaderRegionTopRowIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldHeaderRegionBottomRowFieldIndex"]/*' />
		public const string FieldHeaderRegionBottomRowFieldIndex		= "HeaderRegionBottomRowIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldFooterRegionLeftColumnFieldIndex"]/*' />
		public const string FieldFooterRegionLeftColumnFieldIndex		= "FooterRegionLeftColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldFooterRegionRightColumnFieldIndex"]/*' />
		public const string FieldFooterRegionRightColumnFieldIndex		= "FooterRegionRightColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldFooterRegionTopRowFieldIndex"]/*' />
		public const string FieldFooterRegionTopRowFieldIndex			= "FooterRegionTopRowFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldFooterRegionBottomRowFieldIndex"]/*' />
		public const string FieldFooterRegionBottomRowFieldIndex		= "FooterRegionBottomRowFieldIndex";

		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLeftRegionLeftColumnFieldIndex"]/*' />
		public const string FieldLeftRegionLeftColumnFieldIndex			= "LeftRegionLeftColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLeftRegionRightColumnFieldIndex"]/*' />
		public const string FieldLeftRegionRightColumnFieldIndex			= "LeftRegionRightColumnFieldIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLeftRegionTopRowFieldIndex"]/*' />
		public const string FieldLeftRegionTopRowFieldIndex				= "LeftRegionTopRowIndex";
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLeftRegionBottomRowFieldIndex"]/*' />
		public const string FieldLeftRegionBottomRowFieldIndex			= "LeftRegionBottomRowIndex";
		#endregion

		#region 公共变量：数据表字段长度
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLengthPrintingSettingsName"]/*' />
		public const int FieldLengthPrintingSettingsName		= 100;
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLengthPrinterName"]/*' />
		public const int FieldLengthPrinterName					= 200;
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLengthCustomPaperSizeName"]/*' />
		public const int FieldLengthCustomPaperSizeName			= 100;
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.FieldLengthPrinterPaperSizeName"]/*' />
		public const int FieldLengthPrinterPaperSizeName		= 50;
		#endregion

		#region 公共变量：读取表名称
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.TablePrintingSettings"]/*' />
		public static string TablePrintingSettings
		{
			// Computed on every read, so it follows whatever TableNamePrefix holds at that moment;
			// BuildDataTable also derives the primary key name from it.
			get { return TableNamePrefix + tablePrintingSettings; }
		}
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.tablePrintingSettings"]/*' />
		private static string tablePrintingSettings	= "PrintingSettings";
		#endregion

		#region 构造函数
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.DataTablePrintingSettings"]/*' />
		public DataTablePrintingSettings()
		{
			// 构造数据表
			BuildDataTable();
		}
		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.DataTablePrintingSettings1"]/*' />
		protected DataTablePrintingSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		#region 构造数据表

		/// <include file='doc\DataTablePrintingSettings.uex' path='docs/doc[@for="DataTablePrintingSettings.BuildDataTable"]/*' />
		private void BuildDataTable()
		{
			// 表名称
			this.TableName								= TablePrintingSettings;
			// 主键名称
			this.PrimaryKeyName							= PrimaryKeyPrefix + TablePrintingSettings;
			// 字段
			this.Columns.Add(FieldPrintingSettingsID,						System.Type.GetType("System.Int32"));					// ID，内部主键
			// Positions passed to the Set calls count from 0 in Add order. Inserting a column
			// anywhere but the end would shift every later position and attach types and lengths
			// to the wrong columns.
			this.SetOleDbType(0, System.Data.OleDb.OleDbType.Integer);
			// Every column below records an OleDb type and an Oracle type right after its Add.
			this.SetOracleType(0, System.Data.OracleClient.OracleType.Int32);
			// Column 0 is the only one flagged as primary key, which matches the constraint added
			// at the end.
			this.SetIsPrimaryKey(0, true);
			// PrintingSettingsIndex is a plain Int32 with no key, uniqueness or auto-increment set
			// here.
			this.Columns.Add(FieldPrintingSettingsIndex,	System.Type.GetType("System.Int32"));
			this.SetOleDbType(1, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(1, System.Data.OracleClient.OracleType.Int32);
			// Each String column, at positions 2, 8, 11 and 12, is given a length; no other column
			// is.
			this.Columns.Add(FieldPrintingSettingsName,		System.Type.GetType("System.String"));					// 名称
			this.SetOleDbType(2, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(2, System.Data.OracleClient.OracleType.VarChar);
			// The literal 100 equals FieldLengthPrintingSettingsName, but changing that constant
			// does not change this column.
			this.SetFieldLength(2, 100);
			this.Columns.Add(FieldPrintingSettingsType,		System.Type.GetType("System.Int32"));					// 数据集类型：
			this.SetOleDbType(3, System.Data.OleDb.OleDbType.Integer);
			// Int32 in the DataTable and Integer for OleDb, but Int16 for Oracle, so Oracle values
			// are limited to the range -32768 to 32767.
			this.SetOracleType(3, System.Data.OracleClient.OracleType.Int16);

			// SheetIndex, at position 4, is Int32 for every provider.
			this.Columns.Add(FieldSheetIndex, System.Type.GetType("System.Int32"));						// 单元格顺序号
			this.SetOleDbType(4, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(4, System.Data.OracleClient.OracleType.Int32);
			// Boolean columns map to OleDb Boolean but to Oracle Int16; positions 5, 6, 7, 9, 10
			// and 17 all follow this pairing.
			this.Columns.Add(FieldHorizontalScaleToOnePage, System.Type.GetType("System.Boolean"));				// 是否合成一页打印
			this.SetOleDbType(5, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(5, System.Data.OracleClient.OracleType.Int16);
			// Vertical scaling has a single column at position 6, while horizontal scaling also
			// has the column at position 17.
			this.Columns.Add(FieldVerticalScaleToOnePage, System.Type.GetType("System.Boolean"));					// 是否合成一页打印
			this.SetOleDbType(6, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(6, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldLandscape, System.Type.GetType("System.Boolean"));						// 设置横向打印
			this.SetOleDbType(7, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(7, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldPrinterName, System.Type.GetType("System.String"));						// 设置打印机名称
			this.SetOleDbType(8, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(8, System.Data.OracleClient.OracleType.VarChar);
			// The printer name length uses the constant, 200 characters.
			this.SetFieldLength(8, FieldLengthPrinterName);
			this.Columns.Add(FieldUsingDefaultPrinter, System.Type.GetType("System.Boolean"));					// 是否使用默认打印机
			this.SetOleDbType(9, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(9, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldUsingPrinterPaperSize, System.Type.GetType("System.Boolean"));					// 是否按打印机纸张尺寸
			this.SetOleDbType(10, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(10, System.Data.OracleClient.OracleType.Int16);
			// Positions 11 and 12 both hold paper size names, one custom and one from the printer,
			// with lengths 100 and 50.
			this.Columns.Add(FieldCustomPaperSizeName, System.Type.GetType("System.String"));					// 设置纸张尺寸名称
			this.SetOleDbType(11, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(11, System.Data.OracleClient.OracleType.VarChar);
			// Again a literal 100, the same value as FieldLengthCustomPaperSizeName.
			this.SetFieldLength(11, 100);
			this.Columns.Add(FieldPrinterPaperSizeName, System.Type.GetType("System.String"));					// 设置纸张尺寸名称
			this.SetOleDbType(12, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(12, System.Data.OracleClient.OracleType.VarChar);
			// Limited to FieldLengthPrinterPaperSizeName, 50 characters.
			this.SetFieldLength(12, FieldLengthPrinterPaperSizeName);

			// The four margins, at positions 13 to 16, are added in the order bottom, left, right,
			// top, and like the settings type they are Int16 on Oracle.
			this.Columns.Add(FieldMarginBottom, System.Type.GetType("System.Int32"));							// 设置页边距（mm）
			this.SetOleDbType(13, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(13, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldMarginLeft, System.Type.GetType("System.Int32"));							// 设置页边距（mm）
			this.SetOleDbType(14, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(14, System.Data.OracleClient.OracleType.Int16);
			this.Columns.Add(FieldMarginRight, System.Type.GetType("System.Int32"));							// 设置页边距（mm）
			this.SetOleDbType(15, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(15, System.Data.OracleClient.OracleType.Int16);
			// Top margin is last at position 16; the next column, 17, is the second horizontal
			// flag rather than a column placed beside position 5.
			this.Columns.Add(FieldMarginTop, System.Type.GetType("System.Int32"));								// 设置页边距（mm）
			this.SetOleDbType(16, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(16, System.Data.OracleClient.OracleType.Int16);
			
			// Position 17 holds a separate Boolean named HorizonalScaleToOnePage, spelled
			// differently from HorizontalScaleToOnePage at position 5. Both columns exist side by
			// side, and a row can hold different values in each.
			this.Columns.Add(FieldLegacyHorizontalScaleToOnePage, System.Type.GetType("System.Boolean"));		// 是否合成一页打印
			this.SetOleDbType(17, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(17, System.Data.OracleClient.OracleType.Int16);
			// Positions 18 to 29 form three groups of four Int32 columns for the header, footer
			// and left region. Each group holds left column, right column, top row and bottom row
			// indexes, and all of them map to Integer and Int32.
			this.Columns.Add(FieldHeaderRegionLeftColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(18, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(18, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldHeaderRegionRightColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(19, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(19, System.Data.OracleClient.OracleType.Int32);
			// The stored column name is HeaderRegionTopRowIndex, without Field, unlike the
			// constant's identifier, so rows must be read through the constant or this exact
			// string; the bottom row at position 21 follows the same pattern.
			this.Columns.Add(FieldHeaderRegionTopRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(20, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(20, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldHeaderRegionBottomRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(21, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(21, System.Data.OracleClient.OracleType.Int32);
			// All four footer columns, at positions 22 to 25, keep FieldIndex in their stored
			// names.
			this.Columns.Add(FieldFooterRegionLeftColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(22, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(22, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldFooterRegionRightColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(23, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(23, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldFooterRegionTopRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(24, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(24, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldFooterRegionBottomRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(25, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(25, System.Data.OracleClient.OracleType.Int32);

			// The left region group, at positions 26 to 29, matches the header: its column names
			// keep FieldIndex but its row names do not.
			this.Columns.Add(FieldLeftRegionLeftColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(26, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(26, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldLeftRegionRightColumnFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(27, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(27, System.Data.OracleClient.OracleType.Int32);
			this.Columns.Add(FieldLeftRegionTopRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(28, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(28, System.Data.OracleClient.OracleType.Int32);
			// Position 29 is the last column; these 30 columns are what
			// DataTableStandardPrintingSettings appends to.
			this.Columns.Add(FieldLeftRegionBottomRowFieldIndex, System.Type.GetType("System.Int32"));
			this.SetOleDbType(29, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(29, System.Data.OracleClient.OracleType.Int32);

			// 自动增量
			this.Columns[FieldPrintingSettingsID].AutoIncrement			= true;
			// Seed -1 with step -1 gives new rows the IDs -1, -2, -3 and so on, counting down, and
			// they stay negative until code assigns a real ID.
			this.Columns[FieldPrintingSettingsID].AutoIncrementSeed		= -1;
			// These settings apply once all 30 columns exist; the constraint that follows is named
			// PrimaryKeyName and makes ID values unique within the table.
			this.Columns[FieldPrintingSettingsID].AutoIncrementStep		= -1;
			// 主键
			this.Constraints.Add(this.PrimaryKeyName, this.Columns[FieldPrintingSettingsID], true);
		}
		#endregion
	}
}
