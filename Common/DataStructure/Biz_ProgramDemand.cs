/*
 * Typed data set for a table of fourteen columns keyed by nId. The table class passes its name, a
 * row factory, the key column and the column list to the BizDataTable base. It then offers named
 * DataColumn accessors, a lookup by nId and a pair of methods that create a row and then add it.
 * Each row property maps one column by its exact name, through Get<T> for reads and the DataRow
 * indexer for writes.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramDemand : BizDataSet<Biz_ProgramDemand.Biz_ProgramDemandDataTable>
    {
        public Biz_ProgramDemandDataTable _Biz_ProgramDemand { get { return Table; } }

        public class Biz_ProgramDemandDataTable : BizDataTable<Biz_ProgramDemandRow>
        {
            /// <summary>
            /// nId appears both as the key column argument and as the first listed column.
            /// </summary>
            public Biz_ProgramDemandDataTable() : base("Biz_ProgramDemand", b => new Biz_ProgramDemandRow(b), "nId",
                "nId", "dDate", "dVoteDate", "dblPrice", "nDemandMonth", "nLevel", "nPersonNum", "nProgId", "sConnectFax", "sConnectMan", "sConnectTel", "sDemandMan", "sFetchAddress", "sVoteAddress") { }

            /// <summary>
            /// Each accessor looks up Columns by name on every call; DataColumnCollection returns
            /// null for a name it does not hold, so a column missing under this name yields null
            /// here rather than an exception.
            /// </summary>
            public DataColumn dVoteDateColumn { get { return Columns["dVoteDate"]; } }
            public DataColumn dblPriceColumn { get { return Columns["dblPrice"]; } }
            public DataColumn nDemandMonthColumn { get { return Columns["nDemandMonth"]; } }
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nLevelColumn { get { return Columns["nLevel"]; } }
            public DataColumn nPersonNumColumn { get { return Columns["nPersonNum"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }
            public DataColumn sConnectFaxColumn { get { return Columns["sConnectFax"]; } }
            public DataColumn sConnectManColumn { get { return Columns["sConnectMan"]; } }
            public DataColumn sConnectTelColumn { get { return Columns["sConnectTel"]; } }
            public DataColumn sFetchAddressColumn { get { return Columns["sFetchAddress"]; } }
            public DataColumn sVoteAddressColumn { get { return Columns["sVoteAddress"]; } }

            /// <summary>
            /// Passes the decimal key unchanged to the base's Find; int ids convert implicitly to
            /// the decimal parameter.
            /// </summary>
            public Biz_ProgramDemandRow FindBynId(decimal nId) { return Find(nId); }
            /// <summary>
            /// Creates a detached row, which joins the table only after it is passed to
            /// AddBiz_ProgramDemandRow.
            /// </summary>
            public Biz_ProgramDemandRow NewBiz_ProgramDemandRow() { return (Biz_ProgramDemandRow)NewRow(); }
            public void AddBiz_ProgramDemandRow(Biz_ProgramDemandRow row) { Rows.Add(row); }
        }

        public class Biz_ProgramDemandRow : BizDataRow
        {
            internal Biz_ProgramDemandRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// dDate and dVoteDate are read and written as decimal, not DateTime, so a caller
            /// converts any date held in them.
            /// </summary>
            public decimal dDate { get { return Get<decimal>("dDate"); } set { this["dDate"] = value; } }
            public decimal dVoteDate { get { return Get<decimal>("dVoteDate"); } set { this["dVoteDate"] = value; } }
            public decimal dblPrice { get { return Get<decimal>("dblPrice"); } set { this["dblPrice"] = value; } }
            public decimal nDemandMonth { get { return Get<decimal>("nDemandMonth"); } set { this["nDemandMonth"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nLevel { get { return Get<decimal>("nLevel"); } set { this["nLevel"] = value; } }
            public decimal nPersonNum { get { return Get<decimal>("nPersonNum"); } set { this["nPersonNum"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            /// <summary>
            /// The string properties return whatever Get&lt;string&gt; yields for the column; what
            /// an empty (DBNull) cell gives depends on that base method.
            /// </summary>
            public string sConnectFax { get { return Get<string>("sConnectFax"); } set { this["sConnectFax"] = value; } }
            public string sConnectMan { get { return Get<string>("sConnectMan"); } set { this["sConnectMan"] = value; } }
            public string sConnectTel { get { return Get<string>("sConnectTel"); } set { this["sConnectTel"] = value; } }
            public string sDemandMan { get { return Get<string>("sDemandMan"); } set { this["sDemandMan"] = value; } }
            public string sFetchAddress { get { return Get<string>("sFetchAddress"); } set { this["sFetchAddress"] = value; } }
            public string sVoteAddress { get { return Get<string>("sVoteAddress"); } set { this["sVoteAddress"] = value; } }
        }
    }
}
