/*
 * Builds a schema script for a data set. It gives a new SchemaScript to the database manager, then
 * has the manager append each table and its primary key, table by table. The same script object is
 * returned as a DataSet.
 */
namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	using System.Data;

	using GarveVik.WinFormCtl.Shared.DataAccess;

	/// <include file='doc\DataSchema.uex' path='docs/doc[@for="DataSchema"]/*' />
	public class DataSchema
	{
		#region 代码生成构造函数
		/// <include file='doc\DataSchema.uex' path='docs/doc[@for="DataSchema.DataSchema"]/*' />
		public DataSchema()
		{
		}
		#endregion

		#region 校正
		/// <include file='doc\DataSchema.uex' path='docs/doc[@for="DataSchema.GetSchemaScript"]/*' />
		public static DataSet GetSchemaScript(DataSet dataSetTables, IDbManager dbManager)
		{
			SchemaScript datasetScript		= new SchemaScript();
			dbManager.SchemaScript			= datasetScript;
			// The foreach loop casts every table in the set to DataTableBase, so a plain DataTable
			// in the set throws InvalidCastException.
			foreach(GarveVik.WinFormCtl.Shared.DataAccess.DataTableBase dataTable in dataSetTables.Tables)
			{
				dbManager.AppendTableToSchemaScript(dataTable);
				dbManager.AppendPrimaryKeyToSchemaScript(dataTable);
			}
			return datasetScript;
		}
		#endregion
	}
}
