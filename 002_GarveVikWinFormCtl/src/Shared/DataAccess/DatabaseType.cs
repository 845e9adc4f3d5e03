namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// Supported back ends. Unspecified sits in the middle, so the default value is Access.
    /// </summary>
    public enum DatabaseType
    {
        Access, Oracle, SqlServer, Unspecified, Xml,
    }
}
