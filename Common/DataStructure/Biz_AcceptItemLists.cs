/*
 * Typed access to the Biz_AcceptItemLists table, whose rows hold binary content in binaryC along
 * with a file name, extension, type, number and memo text. Each row also carries the ids nMainId
 * and nProgId, plus bChecked, dDate and nAccpetType. The constructor names thirteen columns with
 * "nId" as the third argument, and the row class has a property for every one of them. Rows are
 * made with NewBiz_AcceptItemListsRow and attached with AddBiz_AcceptItemListsRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptItemLists : BizDataSet<Biz_AcceptItemLists.Biz_AcceptItemListsDataTable>
    {
        public Biz_AcceptItemListsDataTable _Biz_AcceptItemLists { get { return Table; } }

        public class Biz_AcceptItemListsDataTable : BizDataTable<Biz_AcceptItemListsRow>
        {
            /// <summary>
            /// This table passes "nId" like Biz_AcceptItem, but this class declares no lookup by id
            /// of its own.
            /// </summary>
            public Biz_AcceptItemListsDataTable() : base("Biz_AcceptItemLists", b => new Biz_AcceptItemListsRow(b), "nId",
                "nId", "bChecked", "binaryC", "dDate", "nAccpetType", "nFileNum", "nFileType", "nMainId", "nProgId", "sFileExtension", "sFileName", "sFilelistMan", "sMemo") { }

            public DataColumn nIdColumn { get { return Columns["nId"]; } }

            public Biz_AcceptItemListsRow NewBiz_AcceptItemListsRow() { return (Biz_AcceptItemListsRow)NewRow(); }
            public void AddBiz_AcceptItemListsRow(Biz_AcceptItemListsRow row) { Rows.Add(row); }
        }

        public class Biz_AcceptItemListsRow : BizDataRow
        {
            internal Biz_AcceptItemListsRow(DataRowBuilder b) : base(b) { }

            public decimal bChecked { get { return Get<decimal>("bChecked"); } set { this["bChecked"] = value; } }
            /// <summary>
            /// binaryC is the only byte[] property among these row types; all the others are
            /// decimal or string.
            /// </summary>
            public byte[] binaryC { get { return Get<byte[]>("binaryC"); } set { this["binaryC"] = value; } }
            public decimal dDate { get { return Get<decimal>("dDate"); } set { this["dDate"] = value; } }
            public decimal nAccpetType { get { return Get<decimal>("nAccpetType"); } set { this["nAccpetType"] = value; } }
            public decimal nFileNum { get { return Get<decimal>("nFileNum"); } set { this["nFileNum"] = value; } }
            public decimal nFileType { get { return Get<decimal>("nFileType"); } set { this["nFileType"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            /// <summary>
            /// nMainId and nProgId are plain decimals; nothing in this class checks them against
            /// another table.
            /// </summary>
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            public string sFileExtension { get { return Get<string>("sFileExtension"); } set { this["sFileExtension"] = value; } }
            public string sFileName { get { return Get<string>("sFileName"); } set { this["sFileName"] = value; } }
            public string sFilelistMan { get { return Get<string>("sFilelistMan"); } set { this["sFilelistMan"] = value; } }
            public string sMemo { get { return Get<string>("sMemo"); } set { this["sMemo"] = value; } }
        }
    }
}
