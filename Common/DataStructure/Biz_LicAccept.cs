/*
 * Describes the Biz_LicAccept table with fourteen columns, each with a column property. The row
 * class types only nine of them: the two d-prefixed values as decimal and the seven text fields as
 * string. bVoid, nId, nLicTypeId, nMainId and nProgId have no typed row property, so they are read
 * and written through the row indexer by name.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicAccept : BizDataSet<Biz_LicAccept.Biz_LicAcceptDataTable>
    {
        public Biz_LicAcceptDataTable _Biz_LicAccept { get { return Table; } }

        public class Biz_LicAcceptDataTable : BizDataTable<Biz_LicAcceptRow>
        {
            /// <summary>
            /// nId is first in the list, and the third argument is null, so no FindBy method exists
            /// for this table.
            /// </summary>
            public Biz_LicAcceptDataTable() : base("Biz_LicAccept", b => new Biz_LicAcceptRow(b), null,
                "nId", "bVoid", "dBegin", "dEnd", "nLicTypeId", "nMainId", "nProgId", "sGoMobile", "sGoName", "sGoTel", "sMemo", "sThisOragName", "sThisTel", "sUserName") { }

            /// <summary>
            /// There are fourteen column properties, one per name in the list. Each is looked up
            /// afresh on every call and is null if the name is missing.
            /// </summary>
            public DataColumn bVoidColumn { get { return Columns["bVoid"]; } }
            public DataColumn dBeginColumn { get { return Columns["dBegin"]; } }
            public DataColumn dEndColumn { get { return Columns["dEnd"]; } }
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nLicTypeIdColumn { get { return Columns["nLicTypeId"]; } }
            public DataColumn nMainIdColumn { get { return Columns["nMainId"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }
            public DataColumn sGoMobileColumn { get { return Columns["sGoMobile"]; } }
            public DataColumn sGoNameColumn { get { return Columns["sGoName"]; } }
            public DataColumn sGoTelColumn { get { return Columns["sGoTel"]; } }
            public DataColumn sMemoColumn { get { return Columns["sMemo"]; } }
            public DataColumn sThisOragNameColumn { get { return Columns["sThisOragName"]; } }
            public DataColumn sThisTelColumn { get { return Columns["sThisTel"]; } }
            public DataColumn sUserNameColumn { get { return Columns["sUserName"]; } }
        }

        public class Biz_LicAcceptRow : BizDataRow
        {
            /// <summary>
            /// Rows come only from the factory lambda, because this constructor is internal.
            /// </summary>
            internal Biz_LicAcceptRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// dBegin and dEnd are read and written as decimal, not DateTime. Any conversion to a
            /// date happens in the caller.
            /// </summary>
            public decimal dBegin { get { return Get<decimal>("dBegin"); } set { this["dBegin"] = value; } }
            public decimal dEnd { get { return Get<decimal>("dEnd"); } set { this["dEnd"] = value; } }
            /// <summary>
            /// All the remaining properties are strings; sThisOragName keeps the spelling used in
            /// the column list.
            /// </summary>
            public string sGoMobile { get { return Get<string>("sGoMobile"); } set { this["sGoMobile"] = value; } }
            public string sGoName { get { return Get<string>("sGoName"); } set { this["sGoName"] = value; } }
            public string sGoTel { get { return Get<string>("sGoTel"); } set { this["sGoTel"] = value; } }
            public string sMemo { get { return Get<string>("sMemo"); } set { this["sMemo"] = value; } }
            public string sThisOragName { get { return Get<string>("sThisOragName"); } set { this["sThisOragName"] = value; } }
            public string sThisTel { get { return Get<string>("sThisTel"); } set { this["sThisTel"] = value; } }
            public string sUserName { get { return Get<string>("sUserName"); } set { this["sUserName"] = value; } }
        }
    }
}
