/*
 * Gives typed access to one table, Biz_EvaluateOrga. The outer data set exposes that table. The
 * nested table class lists the column names and hands its base a factory that builds
 * Biz_EvaluateOrgaRow objects. The row class reads and writes those columns through typed
 * properties. Every accessor reaches its column through a name string, so the constructor list,
 * the column properties and the row properties must spell each name identically.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_EvaluateOrga : BizDataSet<Biz_EvaluateOrga.Biz_EvaluateOrgaDataTable>
    {
        /// <summary>
        /// Returns the base Table, so this property and the base class always refer to the same
        /// table instance.
        /// </summary>
        public Biz_EvaluateOrgaDataTable _Biz_EvaluateOrga { get { return Table; } }

        public class Biz_EvaluateOrgaDataTable : BizDataTable<Biz_EvaluateOrgaRow>
        {
            /// <summary>
            /// The lambda is what makes rows built by this table come out as Biz_EvaluateOrgaRow.
            /// The third argument, "nOrgaId", is also the first name in the column list. Of these
            /// tables, only ones with a non-null third argument expose a FindBy method.
            /// </summary>
            public Biz_EvaluateOrgaDataTable() : base("Biz_EvaluateOrga", b => new Biz_EvaluateOrgaRow(b), "nOrgaId",
                "nOrgaId", "bVoid", "nLevel", "nPersonNum", "sAddress", "sLicNo", "sOrgaName", "sRepresentative", "sTel") { }

            /// <summary>
            /// Each column property looks the column up by name on every call. DataColumnCollection
            /// returns null rather than throwing when no column has that name.
            /// </summary>
            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nLevelColumn { get { return Columns["nLevel"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn nPersonNumColumn { get { return Columns["nPersonNum"]; } }
            public DataColumn sAddressColumn { get { return Columns["sAddress"]; } }
            public DataColumn sLicNoColumn { get { return Columns["sLicNo"]; } }
            public DataColumn sOrgaNameColumn { get { return Columns["sOrgaName"]; } }
            public DataColumn sRepresentativeColumn { get { return Columns["sRepresentative"]; } }
            public DataColumn sTelColumn { get { return Columns["sTel"]; } }

            /// <summary>
            /// The parameter is decimal, so an int id such as 7 converts implicitly to 7m before it
            /// reaches the base Find.
            /// </summary>
            public Biz_EvaluateOrgaRow FindBynOrgaId(decimal nOrgaId) { return Find(nOrgaId); }
        }

        public class Biz_EvaluateOrgaRow : BizDataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot construct a row
            /// directly; rows come from the factory lambda passed above.
            /// </summary>
            internal Biz_EvaluateOrgaRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// Each string must match a name in the constructor list, because the DataRow indexer
            /// throws ArgumentException for an unknown column. bVoid has a column property but no
            /// typed row property.
            /// </summary>
            public decimal nLevel { get { return Get<decimal>("nLevel"); } set { this["nLevel"] = value; } }
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nPersonNum { get { return Get<decimal>("nPersonNum"); } set { this["nPersonNum"] = value; } }
            public string sAddress { get { return Get<string>("sAddress"); } set { this["sAddress"] = value; } }
            public string sLicNo { get { return Get<string>("sLicNo"); } set { this["sLicNo"] = value; } }
            public string sOrgaName { get { return Get<string>("sOrgaName"); } set { this["sOrgaName"] = value; } }
            public string sRepresentative { get { return Get<string>("sRepresentative"); } set { this["sRepresentative"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
        }
    }
}
