/*
 * Typed access to Biz_ConstructOrgaPerson, whose rows are linked to an nOrgaId and carry
 * nPersonId, sPersonName, sAddress, sTel and a bVoid flag. All six constructor columns have both a
 * DataColumn accessor and a typed row property. NewBiz_ConstructOrgaPersonRow creates a typed row,
 * and AddBiz_ConstructOrgaPersonRow puts it into the table's Rows.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ConstructOrgaPerson : BizDataSet<Biz_ConstructOrgaPerson.Biz_ConstructOrgaPersonDataTable>
    {
        public Biz_ConstructOrgaPersonDataTable _Biz_ConstructOrgaPerson { get { return Table; } }

        public class Biz_ConstructOrgaPersonDataTable : BizDataTable<Biz_ConstructOrgaPersonRow>
        {
            public Biz_ConstructOrgaPersonDataTable() : base("Biz_ConstructOrgaPerson", b => new Biz_ConstructOrgaPersonRow(b), null,
                "nPersonId", "bVoid", "nOrgaId", "sAddress", "sPersonName", "sTel") { }

            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn nPersonIdColumn { get { return Columns["nPersonId"]; } }
            public DataColumn sAddressColumn { get { return Columns["sAddress"]; } }
            public DataColumn sPersonNameColumn { get { return Columns["sPersonName"]; } }
            public DataColumn sTelColumn { get { return Columns["sTel"]; } }

            /// <summary>
            /// The cast relies on the constructor's factory lambda building
            /// Biz_ConstructOrgaPersonRow. A row made here is not in Rows until
            /// AddBiz_ConstructOrgaPersonRow is called with it.
            /// </summary>
            public Biz_ConstructOrgaPersonRow NewBiz_ConstructOrgaPersonRow() { return (Biz_ConstructOrgaPersonRow)NewRow(); }
            public void AddBiz_ConstructOrgaPersonRow(Biz_ConstructOrgaPersonRow row) { Rows.Add(row); }
        }

        public class Biz_ConstructOrgaPersonRow : BizDataRow
        {
            internal Biz_ConstructOrgaPersonRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// Unlike Biz_BaniOrgaPerson, this row does expose bVoid, as a decimal.
            /// </summary>
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nPersonId { get { return Get<decimal>("nPersonId"); } set { this["nPersonId"] = value; } }
            public string sAddress { get { return Get<string>("sAddress"); } set { this["sAddress"] = value; } }
            public string sPersonName { get { return Get<string>("sPersonName"); } set { this["sPersonName"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
        }
    }
}
