/*
 * Describes the Biz_LicenseMain table of sixteen columns. Thirteen of them have column properties;
 * nLicType, nMainId and nProgramID do not. The row class types fourteen columns, including bVoid
 * as decimal. sSubOrga and sSubscriptionOrga have only column properties. Records are added by
 * calling NewBiz_LicenseMainRow, setting values, then calling AddBiz_LicenseMainRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicenseMain : BizDataSet<Biz_LicenseMain.Biz_LicenseMainDataTable>
    {
        public Biz_LicenseMainDataTable _Biz_LicenseMain { get { return Table; } }

        public class Biz_LicenseMainDataTable : BizDataTable<Biz_LicenseMainRow>
        {
            /// <summary>
            /// The third argument is null, so no FindBy method is declared even though nLicenseId
            /// comes first. The list ends with nMainId and nProgramID, the latter with a capital D.
            /// </summary>
            public Biz_LicenseMainDataTable() : base("Biz_LicenseMain", b => new Biz_LicenseMainRow(b), null,
                "nLicenseId", "bVoid", "dBackoutBegin", "dBackoutEnd", "dMoveBegin", "dMoveEnd", "dSubDate", "nLicType", "nLicenseYear", "nThisYearLicId", "sClerk", "sSubMan", "sSubOrga", "sSubscriptionOrga", "nMainId", "nProgramID") { }

            /// <summary>
            /// bVoid has a column property here and a decimal row property below, unlike
            /// Biz_EvaluateOrga, whose row has no bVoid property.
            /// </summary>
            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nLicenseIdColumn { get { return Columns["nLicenseId"]; } }
            /// <summary>
            /// The Begin/End pairs for Backout and Move each have their own column property.
            /// </summary>
            public DataColumn dBackoutBeginColumn { get { return Columns["dBackoutBegin"]; } }
            public DataColumn dBackoutEndColumn { get { return Columns["dBackoutEnd"]; } }
            public DataColumn dMoveBeginColumn { get { return Columns["dMoveBegin"]; } }
            public DataColumn dMoveEndColumn { get { return Columns["dMoveEnd"]; } }
            public DataColumn dSubDateColumn { get { return Columns["dSubDate"]; } }
            public DataColumn nLicenseYearColumn { get { return Columns["nLicenseYear"]; } }
            public DataColumn nThisYearLicIdColumn { get { return Columns["nThisYearLicId"]; } }
            public DataColumn sClerkColumn { get { return Columns["sClerk"]; } }
            public DataColumn sSubManColumn { get { return Columns["sSubMan"]; } }
            /// <summary>
            /// sSubOrga and sSubscriptionOrga are reachable only through these column properties or
            /// by name, because the row class has no typed properties for them.
            /// </summary>
            public DataColumn sSubOrgaColumn { get { return Columns["sSubOrga"]; } }
            public DataColumn sSubscriptionOrgaColumn { get { return Columns["sSubscriptionOrga"]; } }

            /// <summary>
            /// Returns a detached row; it joins the table only once passed to
            /// AddBiz_LicenseMainRow. The cast relies on the factory lambda producing
            /// Biz_LicenseMainRow.
            /// </summary>
            public Biz_LicenseMainRow NewBiz_LicenseMainRow() { return (Biz_LicenseMainRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to another table.
            /// </summary>
            public void AddBiz_LicenseMainRow(Biz_LicenseMainRow row) { Rows.Add(row); }
        }

        public class Biz_LicenseMainRow : BizDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows come from NewBiz_LicenseMainRow.
            /// </summary>
            internal Biz_LicenseMainRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// All d-prefixed values are read and written as decimal, not DateTime.
            /// </summary>
            public decimal dBackoutBegin { get { return Get<decimal>("dBackoutBegin"); } set { this["dBackoutBegin"] = value; } }
            public decimal dBackoutEnd { get { return Get<decimal>("dBackoutEnd"); } set { this["dBackoutEnd"] = value; } }
            public decimal dMoveBegin { get { return Get<decimal>("dMoveBegin"); } set { this["dMoveBegin"] = value; } }
            public decimal dMoveEnd { get { return Get<decimal>("dMoveEnd"); } set { this["dMoveEnd"] = value; } }
            public decimal dSubDate { get { return Get<decimal>("dSubDate"); } set { this["dSubDate"] = value; } }
            public decimal nLicType { get { return Get<decimal>("nLicType"); } set { this["nLicType"] = value; } }
            public decimal nLicenseId { get { return Get<decimal>("nLicenseId"); } set { this["nLicenseId"] = value; } }
            public decimal nLicenseYear { get { return Get<decimal>("nLicenseYear"); } set { this["nLicenseYear"] = value; } }
            public decimal nThisYearLicId { get { return Get<decimal>("nThisYearLicId"); } set { this["nThisYearLicId"] = value; } }
            public string sClerk { get { return Get<string>("sClerk"); } set { this["sClerk"] = value; } }
            public string sSubMan { get { return Get<string>("sSubMan"); } set { this["sSubMan"] = value; } }
            /// <summary>
            /// bVoid is read and written as decimal, so flag values are numbers such as 0 or 1.
            /// </summary>
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            /// <summary>
            /// The "nProgramID" string must keep its capital D to match the column list. The value
            /// is decimal, the same type FindBynProgramId takes.
            /// </summary>
            public decimal nProgramID { get { return Get<decimal>("nProgramID"); } set { this["nProgramID"] = value; } }
        }
    }
}
