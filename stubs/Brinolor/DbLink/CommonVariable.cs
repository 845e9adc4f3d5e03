// Stand-in for the maker's Brinolor.DbLink.CommonVariable: the connection every form hands to DbProvider.
namespace Brinolor.DbLink
{
    public static class CommonVariable
    {
        /// <summary>Set by DbConfig.DbLogin.</summary>
        public static DataBaseType DataBaseType { get; set; }

        /// <summary>Set by DbConfig.DbLogin.</summary>
        public static string ConnectionString { get; set; } = string.Empty;

        public static DataActionMode DataActoinMode { get; set; } = DataActionMode.Traditional;
    }
}
