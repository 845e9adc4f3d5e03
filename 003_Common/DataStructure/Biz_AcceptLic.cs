using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptLic : BizDataSet<Biz_AcceptLic.Biz_AcceptLicDataTable>
    {
        public Biz_AcceptLicDataTable _Biz_AcceptLic { get { return Table; } }

        public class Biz_AcceptLicDataTable : BizDataTable<Biz_AcceptLicRow>
        {
            public Biz_AcceptLicDataTable() : base("Biz_AcceptLic", b => new Biz_AcceptLicRow(b), null,
                "nId", "nLicenseYear", "nThisYearLicId", "nMainId", "nProgramID", "nType", "dSubDate") { }
        }

        public class Biz_AcceptLicRow : BizDataRow
        {
            internal Biz_AcceptLicRow(DataRowBuilder b) : base(b) { }

            public decimal nLicenseYear { get { return Get<decimal>("nLicenseYear"); } set { this["nLicenseYear"] = value; } }
            public decimal nThisYearLicId { get { return Get<decimal>("nThisYearLicId"); } set { this["nThisYearLicId"] = value; } }
        }
    }
}
