// Stand-in for the maker's Brinolor.DbLink.DataBaseType: the kind of database server the program talks to.
namespace Brinolor.DbLink
{
    public enum DataBaseType
    {
        /// <summary>MariaDB (or MySQL), reached through MySqlConnector; it stands in for SQL Server here.</summary>
        MariaDB
    }
}
