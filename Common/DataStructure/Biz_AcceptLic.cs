/*
 * Typed access to the Biz_AcceptLic table, whose rows carry nLicenseYear, nThisYearLicId, the ids
 * nMainId, nProgramID and nType, a dSubDate value and four text fields. The constructor lists
 * eleven columns and passes null as the third argument, and every listed column has a matching row
 * property. New rows come from NewBiz_AcceptLicRow and are added with AddBiz_AcceptLicRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptLic : BizDataSet<Biz_AcceptLic.Biz_AcceptLicDataTable>
    {
        public Biz_AcceptLicDataTable _Biz_AcceptLic { get { return Table; } }

        public class Biz_AcceptLicDataTable : BizDataTable<Biz_AcceptLicRow>
        {
            /// <summary>
            /// The program id column here is spelled nProgramID, while the other tables use
            /// nProgId, so code that joins them must map the two names itself.
            /// </summary>
            public Biz_AcceptLicDataTable() : base("Biz_AcceptLic", b => new Biz_AcceptLicRow(b), null,
                "nId", "nLicenseYear", "nThisYearLicId", "nMainId", "nProgramID", "nType", "dSubDate", "sSubscriptionOrga", "sClerk", "sSubMan", "sSubOrga") { }

            public DataColumn nIdColumn { get { return Columns["nId"]; } }

            public Biz_AcceptLicRow NewBiz_AcceptLicRow() { return (Biz_AcceptLicRow)NewRow(); }
            public void AddBiz_AcceptLicRow(Biz_AcceptLicRow row) { Rows.Add(row); }
        }

        public class Biz_AcceptLicRow : BizDataRow
        {
            internal Biz_AcceptLicRow(DataRowBuilder b) : base(b) { }

            public decimal nLicenseYear { get { return Get<decimal>("nLicenseYear"); } set { this["nLicenseYear"] = value; } }
            public decimal nThisYearLicId { get { return Get<decimal>("nThisYearLicId"); } set { this["nThisYearLicId"] = value; } }
            /// <summary>
            /// dSubDate is decimal, like the other date-named columns in these tables, not
            /// DateTime.
            /// </summary>
            public decimal dSubDate { get { return Get<decimal>("dSubDate"); } set { this["dSubDate"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            public decimal nProgramID { get { return Get<decimal>("nProgramID"); } set { this["nProgramID"] = value; } }
            public decimal nType { get { return Get<decimal>("nType"); } set { this["nType"] = value; } }
            /// <summary>
            /// sSubOrga and sSubscriptionOrga are separate columns with separate properties;
            /// writing one leaves the other unchanged.
            /// </summary>
            public string sClerk { get { return Get<string>("sClerk"); } set { this["sClerk"] = value; } }
            public string sSubMan { get { return Get<string>("sSubMan"); } set { this["sSubMan"] = value; } }
            public string sSubOrga { get { return Get<string>("sSubOrga"); } set { this["sSubOrga"] = value; } }
            public string sSubscriptionOrga { get { return Get<string>("sSubscriptionOrga"); } set { this["sSubscriptionOrga"] = value; } }
        }
    }
}
