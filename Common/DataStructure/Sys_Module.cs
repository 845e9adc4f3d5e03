/*
 * Typed data set for a four-column module table keyed by nModuleID. The table class offers only
 * the pair of methods that create a row and then add it. Each row property maps one column by
 * name: the id as decimal and the three name columns as strings.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Sys_Module : BizDataSet<Sys_Module.Sys_ModuleDataTable>
    {
        public Sys_ModuleDataTable _Sys_Module { get { return Table; } }

        public class Sys_ModuleDataTable : BizDataTable<Sys_ModuleRow>
        {
            public Sys_ModuleDataTable() : base("Sys_Module", b => new Sys_ModuleRow(b), "nModuleID",
                "nModuleID", "sFatherModuleEnName", "sModuleCnName", "sModuleEnName") { }

            /// <summary>
            /// The row stays detached until it is passed to AddSys_ModuleRow, which puts it into
            /// Rows.
            /// </summary>
            public Sys_ModuleRow NewSys_ModuleRow() { return (Sys_ModuleRow)NewRow(); }
            public void AddSys_ModuleRow(Sys_ModuleRow row) { Rows.Add(row); }
        }

        public class Sys_ModuleRow : BizDataRow
        {
            internal Sys_ModuleRow(DataRowBuilder b) : base(b) { }

            public decimal nModuleID { get { return Get<decimal>("nModuleID"); } set { this["nModuleID"] = value; } }
            public string sFatherModuleEnName { get { return Get<string>("sFatherModuleEnName"); } set { this["sFatherModuleEnName"] = value; } }
            public string sModuleCnName { get { return Get<string>("sModuleCnName"); } set { this["sModuleCnName"] = value; } }
            public string sModuleEnName { get { return Get<string>("sModuleEnName"); } set { this["sModuleEnName"] = value; } }
        }
    }
}
