/*
 * Typed access to Biz_ConstructOrga, whose rows hold nOrgaId, sOrgaName, nLevel, dLicDate, slicNo,
 * sAddress, sRepresentative, sTel and a bVoid flag. The constructor registers nine columns with
 * null as the third argument. Every column has a DataColumn accessor, and all but bVoid have a
 * typed row property. No row creation helpers are declared, so rows are made and added through the
 * inherited table API.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ConstructOrga : BizDataSet<Biz_ConstructOrga.Biz_ConstructOrgaDataTable>
    {
        public Biz_ConstructOrgaDataTable _Biz_ConstructOrga { get { return Table; } }

        public class Biz_ConstructOrgaDataTable : BizDataTable<Biz_ConstructOrgaRow>
        {
            /// <summary>
            /// The license number column is "slicNo" with a lower-case l, unlike "sLicNo" in
            /// Biz_BaniOrga, so shared code must use the spelling that matches each table.
            /// </summary>
            public Biz_ConstructOrgaDataTable() : base("Biz_ConstructOrga", b => new Biz_ConstructOrgaRow(b), null,
                "nOrgaId", "bVoid", "dLicDate", "nLevel", "sAddress", "sOrgaName", "sRepresentative", "sTel", "slicNo") { }

            /// <summary>
            /// bVoid has an accessor here but no row property, so on a row it is reached as
            /// row["bVoid"].
            /// </summary>
            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn dLicDateColumn { get { return Columns["dLicDate"]; } }
            public DataColumn nLevelColumn { get { return Columns["nLevel"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn sAddressColumn { get { return Columns["sAddress"]; } }
            public DataColumn sOrgaNameColumn { get { return Columns["sOrgaName"]; } }
            public DataColumn sRepresentativeColumn { get { return Columns["sRepresentative"]; } }
            public DataColumn sTelColumn { get { return Columns["sTel"]; } }
            public DataColumn slicNoColumn { get { return Columns["slicNo"]; } }
        }

        public class Biz_ConstructOrgaRow : BizDataRow
        {
            internal Biz_ConstructOrgaRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// dLicDate is decimal rather than DateTime, like the other date-named columns.
            /// </summary>
            public decimal dLicDate { get { return Get<decimal>("dLicDate"); } set { this["dLicDate"] = value; } }
            public decimal nLevel { get { return Get<decimal>("nLevel"); } set { this["nLevel"] = value; } }
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public string sAddress { get { return Get<string>("sAddress"); } set { this["sAddress"] = value; } }
            public string sOrgaName { get { return Get<string>("sOrgaName"); } set { this["sOrgaName"] = value; } }
            public string sRepresentative { get { return Get<string>("sRepresentative"); } set { this["sRepresentative"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
            public string slicNo { get { return Get<string>("slicNo"); } set { this["slicNo"] = value; } }
        }
    }
}
