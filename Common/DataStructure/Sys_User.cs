/*
 * Typed data set for a six-column user table keyed by the string sUserId. The table exposes a
 * DataColumn accessor for every column and a lookup by user id, but no row-creation methods. The
 * row class has string properties for five of the columns.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Sys_User : BizDataSet<Sys_User.Sys_UserDataTable>
    {
        public Sys_UserDataTable _Sys_User { get { return Table; } }

        public class Sys_UserDataTable : BizDataTable<Sys_UserRow>
        {
            /// <summary>
            /// bActived is listed and has a column accessor but no row property, so it is read
            /// through the row's string indexer or through bActivedColumn.
            /// </summary>
            public Sys_UserDataTable() : base("Sys_User", b => new Sys_UserRow(b), "sUserId",
                "sUserId", "bActived", "sPsw", "sUserDept", "sUserGroup", "sUserName") { }

            public DataColumn bActivedColumn { get { return Columns["bActived"]; } }
            public DataColumn sPswColumn { get { return Columns["sPsw"]; } }
            public DataColumn sUserDeptColumn { get { return Columns["sUserDept"]; } }
            public DataColumn sUserGroupColumn { get { return Columns["sUserGroup"]; } }
            public DataColumn sUserIdColumn { get { return Columns["sUserId"]; } }
            public DataColumn sUserNameColumn { get { return Columns["sUserName"]; } }

            /// <summary>
            /// Passes the string id to the base's Find, where the other lookups in these tables
            /// pass decimals.
            /// </summary>
            public Sys_UserRow FindBysUserId(string sUserId) { return Find(sUserId); }
        }

        public class Sys_UserRow : BizDataRow
        {
            internal Sys_UserRow(DataRowBuilder b) : base(b) { }

            public string sPsw { get { return Get<string>("sPsw"); } set { this["sPsw"] = value; } }
            public string sUserDept { get { return Get<string>("sUserDept"); } set { this["sUserDept"] = value; } }
            public string sUserGroup { get { return Get<string>("sUserGroup"); } set { this["sUserGroup"] = value; } }
            public string sUserId { get { return Get<string>("sUserId"); } set { this["sUserId"] = value; } }
            public string sUserName { get { return Get<string>("sUserName"); } set { this["sUserName"] = value; } }
        }
    }
}
