/*
 * Connection settings: the connection string, the database type, and a forced type switched on by
 * EnforceDatabaseType.
 */
namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    public interface IDbConnectionInfo
    {
        bool EnforceDatabaseType { get; set; }
        DatabaseType EnforcedDatabaseType { get; set; }
        bool SchemaValidated { get; }
        string ConnectionString { get; set; }
        DatabaseType DatabaseType { get; set; }
    }
}
