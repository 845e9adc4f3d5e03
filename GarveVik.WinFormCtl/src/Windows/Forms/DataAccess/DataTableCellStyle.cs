/*
 * Builds the in-memory schema of the cell style table as a DataTable subclass. The public
 * constructor adds 43 columns in a fixed order, indices 0 to 42. Right after each column is added,
 * the base-class helpers SetOleDbType, SetOracleType and SetFieldLength are given that column's
 * position and record its provider type. The ID column is then made an auto-incrementing primary
 * key. The constant strings double as column names, so the static TableCellStyle name and the
 * field constants are what other code uses to find this table and its columns.
 */
using System;

using System.Data.OleDb;
using System.Data.OracleClient;
using System.Windows.Forms;
using System.Runtime.Serialization;

using GarveVik.WinFormCtl.Shared.DataAccess;



namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	/// <summary>
	/// cell style
	/// have all fields.
	/// pay attention to field type convert, and the file size of each field.
	/// 
	/// CreateTable sql: (not automaticly build)
	///		CREATE TABLE CellStyle (CellStyleID INTEGER DEFAULT 0 NOT NULL PRIMARY KEY,
	///				SheetID INTEGER,
	///				FormatType INTEGER,
	///				ColumnIndexLeft INTEGER,
	///				ColumnIndexRight INTEGER,
	///				RowIndexTop INTEGER,
	///				RowIndexBottom INTEGER,
	///				BorderColor INTEGER,
	///				HasBottomGridLine BYTE,
	///				HasLeftGridLine BYTE,
	///				HasRightGridLine BYTE,
	///				HasTopGridLine BYTE,
	///				HasLeftBorder BYTE,
	///				HasRightBorder BYTE,
	///				HasTopBorder BYTE,
	///				HasBottomBorder BYTE,
	///				HasTopLeftDiagonalLine BYTE,
	///				HasBottomLeftDiagonalLine BYTE,
	///				LeftBorderDashStyle INTEGER,
	///				RightBorderDashStyle INTEGER,
	///				TopBorderDashStyle INTEGER,
	///				BottomBorderDashStyle INTEGER,
	///				LeftBorderWidth REAL,
	///				RightBorderWidth REAL,
	///				TopBorderWidth REAL,
	///				BottomBorderWidth REAL,
	///				TopLeftDiagonalDashStyle INTEGER,
	///				BottomLeftDiagonalDashStyle INTEGER,
	///				TopLeftDiagonalLineWidth REAL,
	///				BottomLeftDiagonalLineWidth REAL,
	///				BackColor INTEGER,
	///				FontColor INTEGER,
	///				FontFace VARCHAR (20),
	///				FontSize INTEGER,
	///				FontStyle INTEGER,
	///				HAlign INTEGER,
	///				VAlign INTEGER,
	///				Locked BYTE,
	///				IsProtected BYTE,
	///				ScaleFontToFit BYTE,
	///				GridColumnIndex INTEGER,
	///				GridRowIndex INTEGER,
	///				Zone INTEGER,
	///				ZoneIndex INTEGER)
	/// </summary>
	[Serializable]
	public class DataTableCellStyle : DataTableBase
	{
		#region constant
		/// <summary>
		/// Only the suffix of the table name; the TableCellStyle property puts TableNamePrefix in
		/// front of it, and TableName and PrimaryKeyName are both built from that full name.
		/// </summary>
		private const string tableCellStyle = "CellStyle";

		/// <summary>
		/// Each constant's value is the column name given to Columns.Add and later used by
		/// Columns[...] lookups, so changing a value renames the column without changing its
		/// position.
		/// </summary>
		public const string FieldCellStyleID = "CellStyleID";
		public const string FieldSheetID = "SheetID";
		public const string FieldFormatType = "FormatType";
		public const string FieldColumnIndexLeft = "ColumnIndexLeft";
		public const string FieldColumnIndexRight = "ColumnIndexRight";
		public const string FieldRowIndexTop = "RowIndexTop";
		public const string FieldRowIndexBottom = "RowIndexBottom";
		public const string FieldBorderColor = "BorderColor";
		public const string FieldHasBottomGridLine = "HasBottomGridLine";
		public const string FieldHasLeftGridLine = "HasLeftGridLine";
		public const string FieldHasRightGridLine = "HasRightGridLine";
		public const string FieldHasTopGridLine = "HasTopGridLine";
		public const string FieldHasLeftBorder = "HasLeftBorder";
		public const string FieldHasRightBorder = "HasRightBorder";
		public const string FieldHasTopBorder = "HasTopBorder";
		public const string FieldHasBottomBorder = "HasBottomBorder";
		public const string FieldHasTopLeftDiagonalLine = "HasTopLeftDiagonalLine";
		public const string FieldHasBottomLeftDiagonalLine = "HasBottomLeftDiagonalLine";
		public const string FieldLeftBorderDashStyle = "LeftBorderDashStyle";
		public const string FieldRightBorderDashStyle = "RightBorderDashStyle";
		public const string FieldTopBorderDashStyle = "TopBorderDashStyle";
		public const string FieldBottomBorderDashStyle = "BottomBorderDashStyle";
		public const string FieldLeftBorderWidth = "LeftBorderWidth";
		public const string FieldRightBorderWidth = "RightBorderWidth";
		public const string FieldTopBorderWidth = "TopBorderWidth";
		public const string FieldBottomBorderWidth = "BottomBorderWidth";
		public const string FieldTopLeftDiagonalLineDashStyle = "TopLeftDiagonalDashStyle";
		public const string FieldBottomLeftDiagonalLineDashStyle = "BottomLeftDiagonalDashStyle";
		public const string FieldTopLeftDiagonalLineWidth = "TopLeftDiagonalLineWidth";
		public const string FieldBottomLeftDiagonalLineWidth = "BottomLeftDiagonalLineWidth";
		public const string FieldBackColor = "BackColor";
		public const string FieldFontColor = "FontColor";
		public const string FieldFontFace = "FontFace";
		public const string FieldFontSize = "FontSize";
		public const string FieldFontStyle = "FontStyle";
		public const string FieldHAlign = "HAlign";
		public const string FieldVAlign = "VAlign";
		public const string FieldLocked = "Locked";
		/// <summary>
		/// BuildDataTable adds no column under this name; of the two lock constants, only
		/// FieldLocked becomes a column.
		/// </summary>
		public const string FieldLegacyLocked = "IsProtected";
		public const string FieldScaleFontToFit = "ScaleFontToFit";
		public const string FieldGridColumnIndex = "GridColumnIndex";
		public const string FieldGridRowIndex = "GridRowIndex";
		public const string FieldZone = "Zone";
		public const string FieldZoneIndex = "ZoneIndex";


		/// <summary>
		/// here don't have length for bit type, cause bit is 1 byte fixed length.
		/// </summary>
		public const int FieldLengthFontFace = 20;
		#endregion constant


		#region constructor
		/// <summary>
		/// Initializes a new instance and builds the table columns.
		/// </summary>
		public DataTableCellStyle()
		{
			// The schema is built here, so an instance made with this constructor already has all
			// 43 columns and its key constraint before any row is added.
			BuildDataTable();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GarveVik.WinFormCtl.Windows.Forms.DataAccess.DataTableCellStyle"/> class.
		/// </summary>
		/// <param name='info'>
		/// Info.
		/// </param>
		/// <param name='context'>
		/// Context.
		/// </param>
		protected DataTableCellStyle(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion constructor


		#region attribute
		/// <summary>
		/// Gets the name of the table data base table.
		/// </summary>
		/// <value>
		/// The name of the table data base table.
		/// </value>
		public static string TableCellStyle
		{
			// Static, so the name can be read without creating a table; each read concatenates
			// again, so it reflects TableNamePrefix at the time of the call.
			get
			{
				// The result is TableNamePrefix followed by "CellStyle".
				return TableNamePrefix + tableCellStyle;
			}
		}
		#endregion attribute


		#region private method
		/// <summary>
		/// Builds the data table.
		/// </summary>
		private void BuildDataTable()
		{
			// TableName gets the prefixed name; PrimaryKeyName adds PrimaryKeyPrefix in front of
			// that same full name, and the key constraint at the end of this method is registered
			// under it.
			TableName = TableCellStyle;
			PrimaryKeyName = PrimaryKeyPrefix + TableCellStyle;

			// id field
			this.Columns.Add(FieldCellStyleID, Type.GetType("System.Int32"));
			// The helpers find a column by position, not by name, so each index must equal the
			// number of columns already added. For example, FieldSheetID is the second Add and
			// therefore uses index 1. Inserting a new column anywhere shifts every later index and
			// requires renumbering the calls below it.
			SetOleDbType(0, OleDbType.Integer);
			SetOracleType(0, OracleType.Int32);
			// Only column 0 is flagged here; the constraint that actually makes it the table key
			// is added at the end of the method.
			SetIsPrimaryKey(0, true);

			this.Columns.Add(FieldSheetID, Type.GetType("System.Int32"));
			SetOleDbType(1, OleDbType.Integer);
			SetOracleType(1, OracleType.Int32);

			this.Columns.Add(FieldColumnIndexLeft, Type.GetType("System.Int32"));
			SetOleDbType(2, OleDbType.Integer);
			SetOracleType(2, OracleType.Int32);

			this.Columns.Add(FieldColumnIndexRight, Type.GetType("System.Int32"));
			SetOleDbType(3, OleDbType.Integer);
			SetOracleType(3, OracleType.Int32);

			this.Columns.Add(FieldRowIndexTop, Type.GetType("System.Int32"));
			SetOleDbType(4, OleDbType.Integer);
			SetOracleType(4, OracleType.Int32);

			this.Columns.Add(FieldRowIndexBottom, Type.GetType("System.Int32"));
			SetOleDbType(5, OleDbType.Integer);
			SetOracleType(5, OracleType.Int32);

			this.Columns.Add(FieldBorderColor, Type.GetType("System.Int32"));
			SetOleDbType(6, OleDbType.Integer);
			SetOracleType(6, OracleType.Int32);

			// Boolean flag columns use OleDbType.Boolean for OLE DB but OracleType.Int16 for
			// Oracle, so the Oracle mapping stores each flag as a small integer.
			this.Columns.Add(FieldHasBottomGridLine, Type.GetType("System.Boolean"));
			SetOleDbType(7, OleDbType.Boolean);
			SetOracleType(7, OracleType.Int16);

			this.Columns.Add(FieldHasLeftGridLine, Type.GetType("System.Boolean"));
			SetOleDbType(8, OleDbType.Boolean);
			SetOracleType(8, OracleType.Int16);

			this.Columns.Add(FieldHasRightGridLine, Type.GetType("System.Boolean"));
			SetOleDbType(9, OleDbType.Boolean);
			SetOracleType(9, OracleType.Int16);

			this.Columns.Add(FieldHasTopGridLine, Type.GetType("System.Boolean"));
			SetOleDbType(10, OleDbType.Boolean);
			SetOracleType(10, OracleType.Int16);

			// From this point on the Add order is not the constant declaration order: Bottom comes
			// before Left here, giving HasBottomBorder index 11 and HasTopBorder index 14.
			this.Columns.Add(FieldHasBottomBorder, Type.GetType("System.Boolean"));
			SetOleDbType(11, OleDbType.Boolean);
			SetOracleType(11, OracleType.Int16);

			this.Columns.Add(FieldHasLeftBorder, Type.GetType("System.Boolean"));
			SetOleDbType(12, OleDbType.Boolean);
			SetOracleType(12, OracleType.Int16);

			this.Columns.Add(FieldHasRightBorder, Type.GetType("System.Boolean"));
			SetOleDbType(13, OleDbType.Boolean);
			SetOracleType(13, OracleType.Int16);

			this.Columns.Add(FieldHasTopBorder, Type.GetType("System.Boolean"));
			SetOleDbType(14, OleDbType.Boolean);
			SetOracleType(14, OracleType.Int16);

			// BottomLeft is added before TopLeft, so the bottom-left diagonal flag is column 15
			// and the top-left one is column 16.
			this.Columns.Add(FieldHasBottomLeftDiagonalLine, Type.GetType("System.Boolean"));
			SetOleDbType(15, OleDbType.Boolean);
			SetOracleType(15, OracleType.Int16);

			this.Columns.Add(FieldHasTopLeftDiagonalLine, Type.GetType("System.Boolean"));
			SetOleDbType(16, OleDbType.Boolean);
			SetOracleType(16, OracleType.Int16);

			this.Columns.Add(FieldLeftBorderDashStyle, Type.GetType("System.Int32"));
			SetOleDbType(17, OleDbType.Integer);
			SetOracleType(17, OracleType.Int32);

			this.Columns.Add(FieldRightBorderDashStyle, Type.GetType("System.Int32"));
			SetOleDbType(18, OleDbType.Integer);
			SetOracleType(18, OracleType.Int32);

			this.Columns.Add(FieldTopBorderDashStyle, Type.GetType("System.Int32"));
			SetOleDbType(19, OleDbType.Integer);
			SetOracleType(19, OracleType.Int32);

			this.Columns.Add(FieldBottomBorderDashStyle, Type.GetType("System.Int32"));
			SetOleDbType(20, OleDbType.Integer);
			SetOracleType(20, OracleType.Int32);

			this.Columns.Add(FieldLeftBorderWidth, Type.GetType("System.Single"));
			// Each width column is declared as System.Single, and its OLE DB type is Single; its
			// Oracle mapping is OracleType.Float.
			SetOleDbType(21, OleDbType.Single);
			SetOracleType(21, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldRightBorderWidth, Type.GetType("System.Single"));
			SetOleDbType(22, OleDbType.Single);
			SetOracleType(22, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldTopBorderWidth, Type.GetType("System.Single"));
			SetOleDbType(23, OleDbType.Single);
			SetOracleType(23, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldBottomBorderWidth, Type.GetType("System.Single"));
			SetOleDbType(24, OleDbType.Single);
			SetOracleType(24, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldTopLeftDiagonalLineDashStyle, Type.GetType("System.Int32"));
			// The C# constant name contains "LineDashStyle", but the column is named by its string
			// value, TopLeftDiagonalDashStyle; any lookup by that string must use the shorter
			// form.
			SetOleDbType(25, OleDbType.Integer);
			SetOracleType(25, OracleType.Int32);

			this.Columns.Add(FieldBottomLeftDiagonalLineDashStyle, Type.GetType("System.Int32"));
			SetOleDbType(26, OleDbType.Integer);
			SetOracleType(26, OracleType.Int32);

			this.Columns.Add(FieldTopLeftDiagonalLineWidth, Type.GetType("System.Single"));
			SetOleDbType(27, OleDbType.Single);
			SetOracleType(27, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldBottomLeftDiagonalLineWidth, Type.GetType("System.Single"));
			SetOleDbType(28, OleDbType.Single);
			SetOracleType(28, OracleType.Float);
			// oracle column: REAL = System.Single

			this.Columns.Add(FieldBackColor, Type.GetType("System.Int32"));
			SetOleDbType(29, OleDbType.Integer);
			SetOracleType(29, OracleType.Int32);

			this.Columns.Add(FieldFontColor, Type.GetType("System.Int32"));
			SetOleDbType(30, OleDbType.Integer);
			SetOracleType(30, OracleType.Int32);

			this.Columns.Add(FieldFontFace, Type.GetType("System.String"));
			// FontFace is the only string column, and VarChar is used for both providers.
			SetOleDbType(31, OleDbType.VarChar);
			SetOracleType(31, OracleType.VarChar);
			// Only this column gets a length, set to FieldLengthFontFace (20). No other column is
			// given one.
			SetFieldLength(31, FieldLengthFontFace);

			this.Columns.Add(FieldFontSize, Type.GetType("System.Int32"));
			SetOleDbType(32, OleDbType.Integer);
			SetOracleType(32, OracleType.Int32);

			this.Columns.Add(FieldFontStyle, Type.GetType("System.Int32"));
			SetOleDbType(33, OleDbType.Integer);
			SetOracleType(33, OracleType.Int32);

			// FormatType is added here, at index 34, so its position comes from this Add order and
			// not from the column list in the class summary.
			this.Columns.Add(FieldFormatType, Type.GetType("System.Int32"));
			SetOleDbType(34, OleDbType.Integer);
			SetOracleType(34, OracleType.Int32);

			this.Columns.Add(FieldHAlign, Type.GetType("System.Int32"));
			SetOleDbType(35, OleDbType.Integer);
			SetOracleType(35, OracleType.Int32);

			this.Columns.Add(FieldVAlign, Type.GetType("System.Int32"));
			SetOleDbType(36, OleDbType.Integer);
			SetOracleType(36, OracleType.Int32);

			// The lock flag follows the same mapping as the other flags: Boolean for OLE DB and
			// Int16 for Oracle.
			this.Columns.Add(FieldLocked, Type.GetType("System.Boolean"));
			SetOleDbType(37, OleDbType.Boolean);
			SetOracleType(37, OracleType.Int16);

			this.Columns.Add(FieldScaleFontToFit, Type.GetType("System.Boolean"));
			SetOleDbType(38, OleDbType.Boolean);
			SetOracleType(38, OracleType.Int16);

			this.Columns.Add(FieldGridColumnIndex, Type.GetType("System.Int32"));
			SetOleDbType(39, OleDbType.Integer);
			SetOracleType(39, OracleType.Int32);

			this.Columns.Add(FieldGridRowIndex, Type.GetType("System.Int32"));
			SetOleDbType(40, OleDbType.Integer);
			SetOracleType(40, OracleType.Int32);

			this.Columns.Add(FieldZone, Type.GetType("System.Int32"));
			SetOleDbType(41, OleDbType.Integer);
			SetOracleType(41, OracleType.Int32);

			// This is the last column, at index 42, so the table has 43 columns in total.
			this.Columns.Add(FieldZoneIndex, Type.GetType("System.Int32"));
			SetOleDbType(42, OleDbType.Integer);
			SetOracleType(42, OracleType.Int32);



			// With a seed of -1 and a step of -1, rows added in memory get IDs -1, -2, -3 and so
			// on. After this, Constraints.Add(name, column, true) creates a unique constraint on
			// the ID column, marks it as the table's primary key and names it PrimaryKeyName.
			Columns[FieldCellStyleID].AutoIncrement = true;
			Columns[FieldCellStyleID].AutoIncrementSeed = -1;
			Columns[FieldCellStyleID].AutoIncrementStep = -1;


			// primary key
			Constraints.Add(PrimaryKeyName, Columns[FieldCellStyleID], true);
		}
		#endregion private method
	}
}
