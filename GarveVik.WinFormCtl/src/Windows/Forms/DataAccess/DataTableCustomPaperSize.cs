/*
 * Defines the schema of a serializable custom paper size table. The public constructor calls
 * BuildDataTable, which names the table, adds the ID, name, width and height columns in that
 * order, records their OleDb and Oracle types by position, and makes the ID an auto-numbered
 * primary key.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System;
	using System.Data.OleDb;
	using System.Data.OracleClient;
	using System.Runtime.Serialization;

	
	[Serializable]
	public class DataTableCustomPaperSize : GarveVik.WinFormCtl.Shared.DataAccess.DataTableBase
	{
		private const string tableCustomPaperSize = "CustomPaperSize";
		public const string FieldCustomPaperSizeID = "CustomPaperSizeID";
		public const string FieldCustomPaperName = "CustomPaperName";
		public const string FieldCustomPaperWidth = "CustomPaperWidth";
		public const string FieldCustomPaperHeight = "CustomPaperHeight";
		public const string PrimaryKeyCustomPaperSize = "PK_CustomPaperSize";
		public const int FieldLengthCustomPaperName = 100;
		
		public DataTableCustomPaperSize()
		{
			BuildDataTable();
		}
		/// <summary>
		/// The deserialization path leaves rebuilding to the base constructor and does not call
		/// BuildDataTable.
		/// </summary>
		protected DataTableCustomPaperSize(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}
		public static string TableCustomPaperSize
		{
			get
			{
				return GarveVik.WinFormCtl.Shared.DataAccess.DataTableBase.TableNamePrefix + tableCustomPaperSize;
			}
		}
		private void BuildDataTable()
		{
			TableName=TableCustomPaperSize;
			PrimaryKeyName=PrimaryKeyPrefix + TableCustomPaperSize;
			
			// The Set calls address columns by position, so indexes 0 to 3 hold only while the
			// columns are added in this order.
			Columns.Add(FieldCustomPaperSizeID,System.Type.GetType("System.Int32"));
			SetOleDbType(0,OleDbType.Integer);
			SetOracleType(0,OracleType.Int32);
			SetIsPrimaryKey(0,true);
			
			Columns.Add(FieldCustomPaperName,System.Type.GetType("System.String"));
			SetOleDbType(1,OleDbType.VarChar);
			SetOracleType(1,OracleType.VarChar);
			SetFieldLength(1,FieldLengthCustomPaperName);
			
			Columns.Add(FieldCustomPaperWidth,System.Type.GetType("System.Int16"));
			SetOleDbType(2,OleDbType.Integer);
			SetOracleType(2,OracleType.Int16);
			
			Columns.Add(FieldCustomPaperHeight,System.Type.GetType("System.Int16"));
			SetOleDbType(3,OleDbType.Integer);
			SetOracleType(3,OracleType.Int16);
			

			Columns[FieldCustomPaperSizeID].AutoIncrement=true;
			// A seed and step of -1 number new rows -1, -2, -3 and so on.
			Columns[FieldCustomPaperSizeID].AutoIncrementSeed=-1;
			Columns[FieldCustomPaperSizeID].AutoIncrementStep=-1;
			
			
			// This uses the PK_CustomPaperSize constant as the constraint name, and the true
			// argument makes the ID column the table's primary key.
			Constraints.Add(PrimaryKeyCustomPaperSize,Columns[FieldCustomPaperSizeID],true);
		}
	}
}
