/*
 * Describes the Biz_LicFileList table of thirteen columns, with one column holding raw bytes. The
 * third constructor argument names nId, yet no FindBy method is declared here. Rows are created
 * with NewBiz_LicFileListRow and added with AddBiz_LicFileListRow. The row class gives a typed
 * property for every column.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicFileList : BizDataSet<Biz_LicFileList.Biz_LicFileListDataTable>
    {
        public Biz_LicFileListDataTable _Biz_LicFileList { get { return Table; } }

        public class Biz_LicFileListDataTable : BizDataTable<Biz_LicFileListRow>
        {
            /// <summary>
            /// Passes "nId" as the third argument, and nId is also the first name in the column
            /// list.
            /// </summary>
            public Biz_LicFileListDataTable() : base("Biz_LicFileList", b => new Biz_LicFileListRow(b), "nId",
                "nId", "bChecked", "binaryC", "dDate", "nFileNum", "nFileType", "nLicType", "nMainId", "nProgId", "sFileExtension", "sFileName", "sFilelistMan", "sMemo") { }

            /// <summary>
            /// Only nId, nMainId and nProgId have column properties.
            /// </summary>
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nMainIdColumn { get { return Columns["nMainId"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }

            /// <summary>
            /// This returns a detached row. Set its values before calling AddBiz_LicFileListRow,
            /// since until then the row is not in Rows.
            /// </summary>
            public Biz_LicFileListRow NewBiz_LicFileListRow() { return (Biz_LicFileListRow)NewRow(); }
            /// <summary>
            /// Rows.Add rejects a row that already belongs to another table.
            /// </summary>
            public void AddBiz_LicFileListRow(Biz_LicFileListRow row) { Rows.Add(row); }
        }

        public class Biz_LicFileListRow : BizDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows come from NewBiz_LicFileListRow or the factory
            /// lambda.
            /// </summary>
            internal Biz_LicFileListRow(DataRowBuilder b) : base(b) { }

            public decimal bChecked { get { return Get<decimal>("bChecked"); } set { this["bChecked"] = value; } }
            /// <summary>
            /// binaryC is the only property typed byte[]. Assigning an array stores that array
            /// reference in the row as given.
            /// </summary>
            public byte[] binaryC { get { return Get<byte[]>("binaryC"); } set { this["binaryC"] = value; } }
            /// <summary>
            /// dDate is read and written as decimal, like the other d-prefixed values in these
            /// tables.
            /// </summary>
            public decimal dDate { get { return Get<decimal>("dDate"); } set { this["dDate"] = value; } }
            public decimal nFileNum { get { return Get<decimal>("nFileNum"); } set { this["nFileNum"] = value; } }
            public decimal nFileType { get { return Get<decimal>("nFileType"); } set { this["nFileType"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nLicType { get { return Get<decimal>("nLicType"); } set { this["nLicType"] = value; } }
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            /// <summary>
            /// sFileExtension and sFileName are stored as separate string columns.
            /// </summary>
            public string sFileExtension { get { return Get<string>("sFileExtension"); } set { this["sFileExtension"] = value; } }
            public string sFileName { get { return Get<string>("sFileName"); } set { this["sFileName"] = value; } }
            public string sFilelistMan { get { return Get<string>("sFilelistMan"); } set { this["sFilelistMan"] = value; } }
            public string sMemo { get { return Get<string>("sMemo"); } set { this["sMemo"] = value; } }
        }
    }
}
