/*
 * Typed data set for a table of twelve columns keyed by nItemId. nProgramID is a second column
 * with its own accessor. The table class passes its schema to the BizDataTable base and adds
 * methods to create a row, attach it and look it up by key; the row class maps each property to
 * the column of the same name.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramOrgaItem : BizDataSet<Biz_ProgramOrgaItem.Biz_ProgramOrgaItemDataTable>
    {
        public Biz_ProgramOrgaItemDataTable _Biz_ProgramOrgaItem { get { return Table; } }

        public class Biz_ProgramOrgaItemDataTable : BizDataTable<Biz_ProgramOrgaItemRow>
        {
            /// <summary>
            /// The column is spelled nProgramID here. DataColumnCollection name lookups fall back
            /// to ignoring case, so within this table Columns["nProgramId"] also finds it.
            /// </summary>
            public Biz_ProgramOrgaItemDataTable() : base("Biz_ProgramOrgaItem", b => new Biz_ProgramOrgaItemRow(b), "nItemId",
                "nItemId", "dblAllArea", "dblUseArea", "nExpiationType", "nGroundLevel", "nProgramID", "sCertificateNo", "sCounty", "sGroundUsingOrga", "sMemo", "sTown", "sVillage") { }

            public DataColumn nItemIdColumn { get { return Columns["nItemId"]; } }
            public DataColumn nProgramIDColumn { get { return Columns["nProgramID"]; } }

            public Biz_ProgramOrgaItemRow NewBiz_ProgramOrgaItemRow() { return (Biz_ProgramOrgaItemRow)NewRow(); }
            public void AddBiz_ProgramOrgaItemRow(Biz_ProgramOrgaItemRow row) { Rows.Add(row); }
            /// <summary>
            /// Find receives the caller's decimal nItemId unchanged.
            /// </summary>
            public Biz_ProgramOrgaItemRow FindBynItemId(decimal nItemId) { return Find(nItemId); }
        }

        public class Biz_ProgramOrgaItemRow : BizDataRow
        {
            internal Biz_ProgramOrgaItemRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// The area, type and level values are all decimal, so callers convert them to other
            /// numeric types themselves.
            /// </summary>
            public decimal dblAllArea { get { return Get<decimal>("dblAllArea"); } set { this["dblAllArea"] = value; } }
            public decimal dblUseArea { get { return Get<decimal>("dblUseArea"); } set { this["dblUseArea"] = value; } }
            public decimal nExpiationType { get { return Get<decimal>("nExpiationType"); } set { this["nExpiationType"] = value; } }
            public decimal nGroundLevel { get { return Get<decimal>("nGroundLevel"); } set { this["nGroundLevel"] = value; } }
            public decimal nItemId { get { return Get<decimal>("nItemId"); } set { this["nItemId"] = value; } }
            public decimal nProgramID { get { return Get<decimal>("nProgramID"); } set { this["nProgramID"] = value; } }
            public string sCertificateNo { get { return Get<string>("sCertificateNo"); } set { this["sCertificateNo"] = value; } }
            public string sCounty { get { return Get<string>("sCounty"); } set { this["sCounty"] = value; } }
            public string sGroundUsingOrga { get { return Get<string>("sGroundUsingOrga"); } set { this["sGroundUsingOrga"] = value; } }
            public string sMemo { get { return Get<string>("sMemo"); } set { this["sMemo"] = value; } }
            public string sTown { get { return Get<string>("sTown"); } set { this["sTown"] = value; } }
            public string sVillage { get { return Get<string>("sVillage"); } set { this["sVillage"] = value; } }
        }
    }
}
