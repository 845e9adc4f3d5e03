/*
 * Typed access to the Biz_AcceptAudit table, whose rows carry three rounds of check fields tied to
 * a row by nAcceptItemId. Each round has a decimal d value, an s...Check text and an s...Man text.
 * The data set exposes its one table, and the table registers eleven column names in its
 * constructor and builds its own row type through the factory lambda. Each row property reads
 * through the base Get<T> and writes through the row indexer under the same name. Callers make a
 * row with NewBiz_AcceptAuditRow, fill it, then attach it with AddBiz_AcceptAuditRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptAudit : BizDataSet<Biz_AcceptAudit.Biz_AcceptAuditDataTable>
    {
        public Biz_AcceptAuditDataTable _Biz_AcceptAudit { get { return Table; } }

        public class Biz_AcceptAuditDataTable : BizDataTable<Biz_AcceptAuditRow>
        {
            /// <summary>
            /// The third argument is null here, where several other tables pass "nId", and this
            /// table declares no FindBynId. Property names below must match this list exactly,
            /// including dFirtCheck, since each is looked up by string.
            /// </summary>
            public Biz_AcceptAuditDataTable() : base("Biz_AcceptAudit", b => new Biz_AcceptAuditRow(b), null,
                "nId", "dFirtCheck", "dThirdCheck", "nAcceptItemId", "sFirstCheck", "sThirdCheck", "sFirstMan", "sSecondMan", "sSecondCheck", "dSecondCheck", "sThirdMan") { }

            /// <summary>
            /// Only nAcceptItemId and nId get DataColumn accessors; every other column is reached
            /// by name.
            /// </summary>
            public DataColumn nAcceptItemIdColumn { get { return Columns["nAcceptItemId"]; } }
            public DataColumn nIdColumn { get { return Columns["nId"]; } }

            /// <summary>
            /// The cast relies on the constructor's factory lambda producing Biz_AcceptAuditRow.
            /// The new row is not in Rows until it is passed to AddBiz_AcceptAuditRow.
            /// </summary>
            public Biz_AcceptAuditRow NewBiz_AcceptAuditRow() { return (Biz_AcceptAuditRow)NewRow(); }
            public void AddBiz_AcceptAuditRow(Biz_AcceptAuditRow row) { Rows.Add(row); }
        }

        public class Biz_AcceptAuditRow : BizDataRow
        {
            internal Biz_AcceptAuditRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// The d columns of all three rounds are typed decimal, not DateTime, so callers store
            /// and compare a number.
            /// </summary>
            public decimal dFirtCheck { get { return Get<decimal>("dFirtCheck"); } set { this["dFirtCheck"] = value; } }
            public decimal dThirdCheck { get { return Get<decimal>("dThirdCheck"); } set { this["dThirdCheck"] = value; } }
            public string sFirstCheck { get { return Get<string>("sFirstCheck"); } set { this["sFirstCheck"] = value; } }
            public string sThirdCheck { get { return Get<string>("sThirdCheck"); } set { this["sThirdCheck"] = value; } }
            public decimal dSecondCheck { get { return Get<decimal>("dSecondCheck"); } set { this["dSecondCheck"] = value; } }
            public decimal nAcceptItemId { get { return Get<decimal>("nAcceptItemId"); } set { this["nAcceptItemId"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public string sFirstMan { get { return Get<string>("sFirstMan"); } set { this["sFirstMan"] = value; } }
            public string sSecondCheck { get { return Get<string>("sSecondCheck"); } set { this["sSecondCheck"] = value; } }
            public string sSecondMan { get { return Get<string>("sSecondMan"); } set { this["sSecondMan"] = value; } }
            public string sThirdMan { get { return Get<string>("sThirdMan"); } set { this["sThirdMan"] = value; } }
        }
    }
}
