// Stand-in for the maker's Brinolor.DbLink.DbProvider: hands out the operator for the configured database.
using System;

namespace Brinolor.DbLink
{
    public static class DbProvider
    {
        public static IDbOperator GetInstance(DataBaseType dataBaseType, DataActionMode mode, string connectionString)
        {
            switch (dataBaseType)
            {
                case DataBaseType.MariaDB:
                    return new MariaDbOperator(connectionString);
                default:
                    throw new NotSupportedException("不支持的数据库类型: " + dataBaseType);
            }
        }
    }
}
