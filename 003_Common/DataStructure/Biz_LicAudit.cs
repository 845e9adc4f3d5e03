using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicAudit : BizDataSet<Biz_LicAudit.Biz_LicAuditDataTable>
    {
        public Biz_LicAuditDataTable _Biz_LicAudit { get { return Table; } }

        public class Biz_LicAuditDataTable : BizDataTable<Biz_LicAuditRow>
        {
            public Biz_LicAuditDataTable() : base("Biz_LicAudit", b => new Biz_LicAuditRow(b), null,
                "nId", "dFirtCheck", "dThird", "nMainId", "sFirstCheck", "sThirdCheck", "sFirstMan", "sSecondMan", "sSecondCheck", "dSecond", "sThirdMan", "bChecked") { }

            public DataColumn nMainIdColumn { get { return Columns["nMainId"]; } }
        }

        public class Biz_LicAuditRow : BizDataRow
        {
            internal Biz_LicAuditRow(DataRowBuilder b) : base(b) { }

            public decimal dFirtCheck { get { return Get<decimal>("dFirtCheck"); } set { this["dFirtCheck"] = value; } }
            public decimal dThird { get { return Get<decimal>("dThird"); } set { this["dThird"] = value; } }
            public string sFirstCheck { get { return Get<string>("sFirstCheck"); } set { this["sFirstCheck"] = value; } }
            public string sThirdCheck { get { return Get<string>("sThirdCheck"); } set { this["sThirdCheck"] = value; } }
        }
    }
}
