/*
 * Typed access to the Biz_AcceptItem table, whose rows hold nProgId, license year and number, two
 * area values, county, town and village texts, four texts named for compass points, and file
 * fields. The constructor registers nineteen column names and passes "nId" as the third argument,
 * and FindBynId forwards an id to the base Find. Row properties read through the base Get<T> and
 * write through the string indexer, so each property is a name-keyed view of one cell. New rows
 * come from NewBiz_AcceptItemRow and join the table only after AddBiz_AcceptItemRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptItem : BizDataSet<Biz_AcceptItem.Biz_AcceptItemDataTable>
    {
        public Biz_AcceptItemDataTable _Biz_AcceptItem { get { return Table; } }

        public class Biz_AcceptItemDataTable : BizDataTable<Biz_AcceptItemRow>
        {
            /// <summary>
            /// nAcptStateId is registered here, but the row class has no typed property for it, so
            /// it is read and written as row["nAcptStateId"]. nAccpetType keeps that spelling in
            /// both the list and its property.
            /// </summary>
            public Biz_AcceptItemDataTable() : base("Biz_AcceptItem", b => new Biz_AcceptItemRow(b), "nId",
                "nId", "bChecked", "dDate", "dblFactoryArea", "dblHouseArea", "nAccpetType", "nLicenseYear", "nProgId", "nThisYearLicId", "sCounty", "sEast", "sFileName", "sFilelistMan", "sNorth", "sSouth", "sTown", "sVillage", "sWest", "nAcptStateId") { }

            /// <summary>
            /// Column objects exist only for nId, nProgId and sFileName; other columns are
            /// addressed by name.
            /// </summary>
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }
            public DataColumn sFileNameColumn { get { return Columns["sFileName"]; } }

            /// <summary>
            /// Passes the decimal id unchanged to the base Find. The result for an id that has no
            /// row is decided there.
            /// </summary>
            public Biz_AcceptItemRow FindBynId(decimal nId) { return Find(nId); }
            public Biz_AcceptItemRow NewBiz_AcceptItemRow() { return (Biz_AcceptItemRow)NewRow(); }
            public void AddBiz_AcceptItemRow(Biz_AcceptItemRow row) { Rows.Add(row); }
        }

        public class Biz_AcceptItemRow : BizDataRow
        {
            internal Biz_AcceptItemRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// bChecked is a decimal, not a bool, so the flag is held as a number; dDate is
            /// likewise decimal rather than DateTime.
            /// </summary>
            public decimal bChecked { get { return Get<decimal>("bChecked"); } set { this["bChecked"] = value; } }
            public decimal dDate { get { return Get<decimal>("dDate"); } set { this["dDate"] = value; } }
            /// <summary>
            /// Both area properties are decimal, so they keep exact decimal digits instead of
            /// binary floating-point rounding.
            /// </summary>
            public decimal dblFactoryArea { get { return Get<decimal>("dblFactoryArea"); } set { this["dblFactoryArea"] = value; } }
            public decimal dblHouseArea { get { return Get<decimal>("dblHouseArea"); } set { this["dblHouseArea"] = value; } }
            public decimal nAccpetType { get { return Get<decimal>("nAccpetType"); } set { this["nAccpetType"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nLicenseYear { get { return Get<decimal>("nLicenseYear"); } set { this["nLicenseYear"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            public decimal nThisYearLicId { get { return Get<decimal>("nThisYearLicId"); } set { this["nThisYearLicId"] = value; } }
            public string sCounty { get { return Get<string>("sCounty"); } set { this["sCounty"] = value; } }
            public string sEast { get { return Get<string>("sEast"); } set { this["sEast"] = value; } }
            public string sFileName { get { return Get<string>("sFileName"); } set { this["sFileName"] = value; } }
            public string sFilelistMan { get { return Get<string>("sFilelistMan"); } set { this["sFilelistMan"] = value; } }
            public string sNorth { get { return Get<string>("sNorth"); } set { this["sNorth"] = value; } }
            public string sSouth { get { return Get<string>("sSouth"); } set { this["sSouth"] = value; } }
            public string sTown { get { return Get<string>("sTown"); } set { this["sTown"] = value; } }
            public string sVillage { get { return Get<string>("sVillage"); } set { this["sVillage"] = value; } }
            public string sWest { get { return Get<string>("sWest"); } set { this["sWest"] = value; } }
        }
    }
}
