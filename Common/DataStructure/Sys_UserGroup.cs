/*
 * Typed data set for a three-column user-group table, passed to the base with no key column. It
 * offers accessors for all three columns and a pair of methods that create a row and then add it.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Sys_UserGroup : BizDataSet<Sys_UserGroup.Sys_UserGroupDataTable>
    {
        public Sys_UserGroupDataTable _Sys_UserGroup { get { return Table; } }

        public class Sys_UserGroupDataTable : BizDataTable<Sys_UserGroupRow>
        {
            /// <summary>
            /// The key argument is null even though sGroupId is listed first, and the table has no
            /// lookup by group id.
            /// </summary>
            public Sys_UserGroupDataTable() : base("Sys_UserGroup", b => new Sys_UserGroupRow(b), null,
                "sGroupId", "bActived", "sGroupName") { }

            public DataColumn bActivedColumn { get { return Columns["bActived"]; } }
            public DataColumn sGroupIdColumn { get { return Columns["sGroupId"]; } }
            public DataColumn sGroupNameColumn { get { return Columns["sGroupName"]; } }

            public Sys_UserGroupRow NewSys_UserGroupRow() { return (Sys_UserGroupRow)NewRow(); }
            public void AddSys_UserGroupRow(Sys_UserGroupRow row) { Rows.Add(row); }
        }

        public class Sys_UserGroupRow : BizDataRow
        {
            internal Sys_UserGroupRow(DataRowBuilder b) : base(b) { }

            public string sGroupId { get { return Get<string>("sGroupId"); } set { this["sGroupId"] = value; } }
            public string sGroupName { get { return Get<string>("sGroupName"); } set { this["sGroupName"] = value; } }
            /// <summary>
            /// bActived is decimal here, so the active state is handled as a number.
            /// </summary>
            public decimal bActived { get { return Get<decimal>("bActived"); } set { this["bActived"] = value; } }
        }
    }
}
