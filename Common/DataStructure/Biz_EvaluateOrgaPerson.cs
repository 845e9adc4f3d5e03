/*
 * Maps the Biz_EvaluateOrgaPerson table onto typed classes. The data set exposes the table, and
 * the table declares ten column names and a factory for Biz_EvaluateOrgaPersonRow. The row wraps
 * nine of those columns in decimal or string properties. The third constructor argument is null
 * and no FindBy lookup is declared, so rows are located by other means, for example by scanning on
 * nOrgaId.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_EvaluateOrgaPerson : BizDataSet<Biz_EvaluateOrgaPerson.Biz_EvaluateOrgaPersonDataTable>
    {
        public Biz_EvaluateOrgaPersonDataTable _Biz_EvaluateOrgaPerson { get { return Table; } }

        public class Biz_EvaluateOrgaPersonDataTable : BizDataTable<Biz_EvaluateOrgaPersonRow>
        {
            /// <summary>
            /// nPersonId comes first in the list but is passed only as an ordinary column name, not
            /// as the third argument.
            /// </summary>
            public Biz_EvaluateOrgaPersonDataTable() : base("Biz_EvaluateOrgaPerson", b => new Biz_EvaluateOrgaPersonRow(b), null,
                "nPersonId", "bVoid", "nOrgaId", "sIdentity", "sLevel", "sLicNo", "sPersonName", "sSex", "sStudy", "sTel") { }

            /// <summary>
            /// If a name is changed in the constructor list but not in these strings, the matching
            /// property quietly returns null instead of failing.
            /// </summary>
            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn nPersonIdColumn { get { return Columns["nPersonId"]; } }
            public DataColumn sIdentityColumn { get { return Columns["sIdentity"]; } }
            public DataColumn sLevelColumn { get { return Columns["sLevel"]; } }
            public DataColumn sLicNoColumn { get { return Columns["sLicNo"]; } }
            public DataColumn sPersonNameColumn { get { return Columns["sPersonName"]; } }
            public DataColumn sSexColumn { get { return Columns["sSex"]; } }
            public DataColumn sStudyColumn { get { return Columns["sStudy"]; } }
            public DataColumn sTelColumn { get { return Columns["sTel"]; } }
        }

        public class Biz_EvaluateOrgaPersonRow : BizDataRow
        {
            /// <summary>
            /// Internal for the same reason as the other row classes: rows are created only through
            /// the factory lambda.
            /// </summary>
            internal Biz_EvaluateOrgaPersonRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// nOrgaId has the same decimal type that Biz_EvaluateOrga.FindBynOrgaId takes, so a
            /// value read here can be passed to that method unchanged.
            /// </summary>
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nPersonId { get { return Get<decimal>("nPersonId"); } set { this["nPersonId"] = value; } }
            /// <summary>
            /// The remaining properties are strings. bVoid is in the column list but has no typed
            /// property, so it is read through the row indexer.
            /// </summary>
            public string sIdentity { get { return Get<string>("sIdentity"); } set { this["sIdentity"] = value; } }
            public string sLevel { get { return Get<string>("sLevel"); } set { this["sLevel"] = value; } }
            public string sLicNo { get { return Get<string>("sLicNo"); } set { this["sLicNo"] = value; } }
            public string sPersonName { get { return Get<string>("sPersonName"); } set { this["sPersonName"] = value; } }
            public string sSex { get { return Get<string>("sSex"); } set { this["sSex"] = value; } }
            public string sStudy { get { return Get<string>("sStudy"); } set { this["sStudy"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
        }
    }
}
