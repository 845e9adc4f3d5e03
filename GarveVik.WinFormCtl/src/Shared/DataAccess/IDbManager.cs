/*
 * Contract for creating, updating, backing up, restoring and checking a database against a schema.
 * Table and primary key definitions are appended to the schema script through the Append methods.
 * The script itself is held by the SchemaScript and Schema properties. Tables and columns can also
 * be dropped by name.
 */
using System.Data;


namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    public interface IDbManager
    {
        void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef);
        void AppendTableToSchemaScript(DataTableBase tableDef);

        bool Backup();
        bool Create();
        bool Create(string[] assemblyFile);
        bool Restore();

        string Schema { get; set; }
        string BackupFolder { get; set; }
        string FinalizeCreateScript { get; set; }
        string FinalizeUpdateScript { get; set; }
        SchemaScript  SchemaScript { get; set; }

        bool TestSchema(string schema);
        bool Update();
        /// <summary>
        /// Returns only a bool, so a failure reason comes back through the ref errorMessage, which
        /// C# requires to be assigned before the call.
        /// </summary>
        bool ValidateSchema(string[] assemblyFile, ref string errorMessage);
        bool ValidateSchema(DataSet schemaScript, ref string errorMessage);
        bool DropTable(string tableName);

        bool DropColumn(string talbeName, string fieldName, DbConnectionInfo dbConnectionInfo);
    }
}
