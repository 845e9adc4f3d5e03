/*
 * Declares the Biz_LicAudit table with twelve column names. It has column properties only for nId
 * and nMainId, and a row class that types all twelve columns. To create a record, call
 * NewBiz_LicAuditRow, fill its properties, then pass the row to AddBiz_LicAuditRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicAudit : BizDataSet<Biz_LicAudit.Biz_LicAuditDataTable>
    {
        public Biz_LicAuditDataTable _Biz_LicAudit { get { return Table; } }

        public class Biz_LicAuditDataTable : BizDataTable<Biz_LicAuditRow>
        {
            /// <summary>
            /// dFirtCheck is spelled this way in the list and in its row property, and both must
            /// stay the same.
            /// </summary>
            public Biz_LicAuditDataTable() : base("Biz_LicAudit", b => new Biz_LicAuditRow(b), null,
                "nId", "dFirtCheck", "dThird", "nMainId", "sFirstCheck", "sThirdCheck", "sFirstMan", "sSecondMan", "sSecondCheck", "dSecond", "sThirdMan", "bChecked") { }

            /// <summary>
            /// Only these two columns have properties; the others are reached by name through
            /// Columns.
            /// </summary>
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nMainIdColumn { get { return Columns["nMainId"]; } }

            /// <summary>
            /// The cast succeeds only if the base NewRow builds rows through the factory lambda;
            /// otherwise it throws InvalidCastException. DataTable.NewRow returns a detached row
            /// that is not yet in Rows.
            /// </summary>
            public Biz_LicAuditRow NewBiz_LicAuditRow() { return (Biz_LicAuditRow)NewRow(); }
            /// <summary>
            /// DataRowCollection.Add throws ArgumentException if the row belongs to a different
            /// table, so pass it a row that came from this table's NewBiz_LicAuditRow.
            /// </summary>
            public void AddBiz_LicAuditRow(Biz_LicAuditRow row) { Rows.Add(row); }
        }

        public class Biz_LicAuditRow : BizDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows are obtained through NewBiz_LicAuditRow rather
            /// than constructed directly.
            /// </summary>
            internal Biz_LicAuditRow(DataRowBuilder b) : base(b) { }

            public decimal dFirtCheck { get { return Get<decimal>("dFirtCheck"); } set { this["dFirtCheck"] = value; } }
            public decimal dThird { get { return Get<decimal>("dThird"); } set { this["dThird"] = value; } }
            public string sFirstCheck { get { return Get<string>("sFirstCheck"); } set { this["sFirstCheck"] = value; } }
            public string sThirdCheck { get { return Get<string>("sThirdCheck"); } set { this["sThirdCheck"] = value; } }
            /// <summary>
            /// bChecked is read and written as decimal, like the d-prefixed properties.
            /// </summary>
            public decimal bChecked { get { return Get<decimal>("bChecked"); } set { this["bChecked"] = value; } }
            public decimal dSecond { get { return Get<decimal>("dSecond"); } set { this["dSecond"] = value; } }
            /// <summary>
            /// nId and nMainId have both a column property and a typed row property.
            /// </summary>
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            public string sFirstMan { get { return Get<string>("sFirstMan"); } set { this["sFirstMan"] = value; } }
            public string sSecondCheck { get { return Get<string>("sSecondCheck"); } set { this["sSecondCheck"] = value; } }
            public string sSecondMan { get { return Get<string>("sSecondMan"); } set { this["sSecondMan"] = value; } }
            public string sThirdMan { get { return Get<string>("sThirdMan"); } set { this["sThirdMan"] = value; } }
        }
    }
}
