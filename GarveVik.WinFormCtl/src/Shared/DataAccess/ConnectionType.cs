/*
 * Says whether data is reached through a database or a web service.
 */
namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    public enum ConnectionType
    {
        Database, WebService,
    }
}
