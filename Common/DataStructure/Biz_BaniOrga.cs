/*
 * Typed access to the Biz_BaniOrga table, whose rows hold nOrgaId, sOrgaName, nLevel, a bVoid
 * flag, sAddress, sRepresentative, sTel and sLicNo. The constructor registers eight columns with
 * null as the third argument. Column accessors cover four of them, and NewBiz_BaniOrgaRow and
 * AddBiz_BaniOrgaRow create and attach rows.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_BaniOrga : BizDataSet<Biz_BaniOrga.Biz_BaniOrgaDataTable>
    {
        public Biz_BaniOrgaDataTable _Biz_BaniOrga { get { return Table; } }

        public class Biz_BaniOrgaDataTable : BizDataTable<Biz_BaniOrgaRow>
        {
            /// <summary>
            /// sLicNo is registered, but the row class has no property for it, so it is read and
            /// written as row["sLicNo"].
            /// </summary>
            public Biz_BaniOrgaDataTable() : base("Biz_BaniOrga", b => new Biz_BaniOrgaRow(b), null,
                "nOrgaId", "bVoid", "nLevel", "sOrgaName", "sAddress", "sRepresentative", "sTel", "sLicNo") { }

            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn nLevelColumn { get { return Columns["nLevel"]; } }
            public DataColumn nOrgaIdColumn { get { return Columns["nOrgaId"]; } }
            public DataColumn sOrgaNameColumn { get { return Columns["sOrgaName"]; } }

            public Biz_BaniOrgaRow NewBiz_BaniOrgaRow() { return (Biz_BaniOrgaRow)NewRow(); }
            public void AddBiz_BaniOrgaRow(Biz_BaniOrgaRow row) { Rows.Add(row); }
        }

        public class Biz_BaniOrgaRow : BizDataRow
        {
            internal Biz_BaniOrgaRow(DataRowBuilder b) : base(b) { }

            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public string sOrgaName { get { return Get<string>("sOrgaName"); } set { this["sOrgaName"] = value; } }
            /// <summary>
            /// bVoid is held as a decimal, so the flag is a number rather than a bool and tests
            /// must compare numeric values.
            /// </summary>
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            public decimal nLevel { get { return Get<decimal>("nLevel"); } set { this["nLevel"] = value; } }
            public string sAddress { get { return Get<string>("sAddress"); } set { this["sAddress"] = value; } }
            public string sRepresentative { get { return Get<string>("sRepresentative"); } set { this["sRepresentative"] = value; } }
            public string sTel { get { return Get<string>("sTel"); } set { this["sTel"] = value; } }
        }
    }
}
