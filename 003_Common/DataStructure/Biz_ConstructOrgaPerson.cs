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
        }

        public class Biz_ConstructOrgaPersonRow : BizDataRow
        {
            internal Biz_ConstructOrgaPersonRow(DataRowBuilder b) : base(b) { }
        }
    }
}
