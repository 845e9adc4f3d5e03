namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// Supported back ends. Unspecified sits in the middle, so the default value is Access.
    /// </summary>
    public enum DatabaseType
    {
        Access, Oracle, SqlServer, Unspecified, Xml,
        /// <summary>
        /// Names some pieces use for Access in their "Access, Oracle or SQL Server" checks, the
        /// three back ends the data access classes handle.
        /// </summary>
        MSAccess = Access, Unknown = Access, Unknow = Access,
    }
}
