/*
 * Declares the Biz_EvaluateOrgaPoints table with eight columns, a column property for each, and a
 * row class with a typed property for each. All numeric columns are exposed as decimal and the two
 * text columns as string. The third constructor argument is null, so no FindBy method is declared.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_EvaluateOrgaPoints : BizDataSet<Biz_EvaluateOrgaPoints.Biz_EvaluateOrgaPointsDataTable>
    {
        public Biz_EvaluateOrgaPointsDataTable _Biz_EvaluateOrgaPoints { get { return Table; } }

        public class Biz_EvaluateOrgaPointsDataTable : BizDataTable<Biz_EvaluateOrgaPointsRow>
        {
            /// <summary>
            /// nPoits is used exactly as spelled here; the column property and the row property
            /// both repeat that spelling.
            /// </summary>
            public Biz_EvaluateOrgaPointsDataTable() : base("Biz_EvaluateOrgaPoints", b => new Biz_EvaluateOrgaPointsRow(b), null,
                "nId", "nDate", "nDisposeTypeId", "nOrgaId", "nPoits", "nProgId", "sCheck", "sDispose") { }

            /// <summary>
            /// There is one column property per name in the list, each resolved by name on every
            /// call.
            /// </summary>
            public DataColumn nDateColumn { get { return Columns["nDate"]; } }
            public DataColumn nDisposeTypeIdColumn { get { return Columns["nDisposeTypeId"]; } }
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn nPoitsColumn { get { return Columns["nPoits"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }
            public DataColumn sCheckColumn { get { return Columns["sCheck"]; } }
            public DataColumn sDisposeColumn { get { return Columns["sDispose"]; } }
        }

        public class Biz_EvaluateOrgaPointsRow : BizDataRow
        {
            /// <summary>
            /// Rows of this type are produced by the factory lambda above, never by outside code.
            /// </summary>
            internal Biz_EvaluateOrgaPointsRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// nDate is read and written as decimal, not DateTime, so callers convert it
            /// themselves.
            /// </summary>
            public decimal nDate { get { return Get<decimal>("nDate"); } set { this["nDate"] = value; } }
            public decimal nDisposeTypeId { get { return Get<decimal>("nDisposeTypeId"); } set { this["nDisposeTypeId"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            /// <summary>
            /// nOrgaId and nProgId are decimals, the types taken by FindBynOrgaId and
            /// FindBynProgramId, so either value can be passed to those lookups directly.
            /// </summary>
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nPoits { get { return Get<decimal>("nPoits"); } set { this["nPoits"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            public string sCheck { get { return Get<string>("sCheck"); } set { this["sCheck"] = value; } }
            public string sDispose { get { return Get<string>("sDispose"); } set { this["sDispose"] = value; } }
        }
    }
}
