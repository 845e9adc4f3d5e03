/*
 * Defines a serializable data table that describes grid settings: an ID key, a sheet ID, a name, a
 * row header width and three boolean flags. The parameterless constructor builds the schema
 * through BuildDataTable. The serialization constructor only passes its data to the base class.
 * Type mappings are set by column index, so they depend on the order in which the columns are
 * added.
 */
using GarveVik.WinFormCtl.Shared.DataAccess;
using System;
using System.Data.OleDb ;
using System.Data.OracleClient ;
using System.Runtime.Serialization ;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	#region " DataTableGridDefinition" 

	[Serializable]
	public class DataTableGridDefinition : DataTableBase
	{
		#region " 상수정의 "
		private const string tableGridDefinition = "GridDefinition";

		public const string FieldGridDefinitionID = "GirdDefinitionID";
		public const string FieldSheetID = "SheetID";
		public const string FieldGridName = "GridName";
		public const string FieldGridRowHeaderWidth = "GridRowHeaderWidth";
		public const string FieldShowGridRowHeader = "ShowGridRowHeader";
		public const string FieldAutoAddNewRowHeaderField = "AutoAddNewRowHeaderField";
		public const string FieldEnableColumnHeaderContextMenu = "EnableColumnHeaderContextMenu";

		/// <summary>
		/// Applied to the GridName column at index 2 through SetFieldLength.
		/// </summary>
		public const int FieldLengthGridName = 50;
		#endregion

		#region " 생성자 "
		/// <summary>
		/// 생성자
		/// </summary>
		public DataTableGridDefinition()
		{
			this.BuildDataTable();
		}

		protected DataTableGridDefinition(SerializationInfo info , StreamingContext context):base(info, context)
		{
		}
		#endregion

		#region " 데이터테이블명을 반환한다. "
		/// <summary>
		/// 데이터테이블명을 반환한다.
		/// </summary>
		public static string TableGridDefinition
		{
			// Combines the shared prefix with "GridDefinition". BuildDataTable uses this as the
			// table name and also as the base of the primary key name.
			get { return DataTableBase.TableNamePrefix + tableGridDefinition;}
		}
		#endregion

		#region " BuildDataTable "
		private void BuildDataTable()
		{
			this.TableName = TableGridDefinition;
			this.PrimaryKeyName = PrimaryKeyPrefix + TableGridDefinition;

			// The index passed to each SetOleDbType, SetOracleType and SetIsPrimaryKey call
			// follows the order of Columns.Add. Inserting a column earlier would shift every later
			// index.
			this.Columns.Add(FieldGridDefinitionID, System.Type.GetType("System.Int32"));
			this.SetOleDbType(0 , OleDbType.Integer);
			this.SetOracleType(0 , OracleType.Int32);
			this.SetIsPrimaryKey(0, true);

			this.Columns.Add(FieldSheetID, System.Type.GetType("System.Int32"));
			this.SetOleDbType(1 , OleDbType.Integer);
			this.SetOracleType(1 , OracleType.Int32);

			this.Columns.Add(FieldGridName, System.Type.GetType("System.String"));
			this.SetOleDbType(2 , OleDbType.VarChar);
			this.SetOracleType(2 , OracleType.VarChar);

			this.SetFieldLength(2, FieldLengthGridName);

			this.Columns.Add(FieldGridRowHeaderWidth, System.Type.GetType("System.Int32"));
			this.SetOleDbType(3 , OleDbType.Integer);
			this.SetOracleType(3 , OracleType.Int32);

			this.Columns.Add(FieldShowGridRowHeader, System.Type.GetType("System.Boolean"));
			this.SetOleDbType(4 , OleDbType.Boolean);
			// On Oracle, the three boolean columns are mapped to Int16.
			this.SetOracleType(4 , OracleType.Int16);

			this.Columns.Add(FieldAutoAddNewRowHeaderField, System.Type.GetType("System.Boolean"));
			this.SetOleDbType(5 , OleDbType.Boolean);
			this.SetOracleType(5 , OracleType.Int16);

			this.Columns.Add(FieldEnableColumnHeaderContextMenu, System.Type.GetType("System.Boolean"));
			this.SetOleDbType(6 , OleDbType.Boolean);
			this.SetOracleType(6 , OracleType.Int16);

			// Add AutoIncrement
			this.Columns[FieldGridDefinitionID].AutoIncrement = true;
			// With a seed of -1 and a step of -1, rows added in memory get IDs -1, -2, -3 and so
			// on.
			this.Columns[FieldGridDefinitionID].AutoIncrementSeed = -1;
			this.Columns[FieldGridDefinitionID].AutoIncrementStep = -1;

			//Add Constraints
			this.Constraints.Add(this.PrimaryKeyName, this.Columns[FieldGridDefinitionID], true);
		}
		#endregion
	}

	#endregion
}
