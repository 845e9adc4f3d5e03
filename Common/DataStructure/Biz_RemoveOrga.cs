/*
 * Typed data set for a six-column table of organisation details, passed to the base with no key
 * column. It offers a DataColumn accessor for every column and a pair of methods that create a row
 * and then add it, with no lookup by key.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_RemoveOrga : BizDataSet<Biz_RemoveOrga.Biz_RemoveOrgaDataTable>
    {
        public Biz_RemoveOrgaDataTable _Biz_RemoveOrga { get { return Table; } }

        public class Biz_RemoveOrgaDataTable : BizDataTable<Biz_RemoveOrgaRow>
        {
            /// <summary>
            /// The key argument is null and the table has no Find wrapper; nOrgaId is simply the
            /// first listed column.
            /// </summary>
            public Biz_RemoveOrgaDataTable() : base("Biz_RemoveOrga", b => new Biz_RemoveOrgaRow(b), null,
                "nOrgaId", "bVoid", "sAddress", "sOrgaName", "sRepresentative", "sTel") { }

            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn sAddressColumn { get { return Columns["sAddress"]; } }
            public DataColumn sOrgaNameColumn { get { return Columns["sOrgaName"]; } }
            public DataColumn sRepresentativeColumn { get { return Columns["sRepresentative"]; } }
            public DataColumn sTelColumn { get { return Columns["sTel"]; } }

            public Biz_RemoveOrgaRow NewBiz_RemoveOrgaRow() { return (Biz_RemoveOrgaRow)NewRow(); }
            public void AddBiz_RemoveOrgaRow(Biz_RemoveOrgaRow row) { Rows.Add(row); }
        }

        public class Biz_RemoveOrgaRow : BizDataRow
        {
            internal Biz_RemoveOrgaRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// These properties follow a different order from the column list; each reads and
            /// writes by column name, so the order has no effect.
            /// </summary>
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public string sOrgaName { get { return Get<string>("sOrgaName"); } set { this["sOrgaName"] = value; } }
            public string sRepresentative { get { return Get<string>("sRepresentative"); } set { this["sRepresentative"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
            /// <summary>
            /// bVoid is a decimal, not a bool, so callers compare it with numbers.
            /// </summary>
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            public string sAddress { get { return Get<string>("sAddress"); } set { this["sAddress"] = value; } }
        }
    }
}
