/*
 * Declares the Biz_LicFileListMain table with eleven columns and column properties for ten of
 * them; nLicStateId has no column property. The row types only four columns: nId, nLicType,
 * nProgId and sFileName. The rest are reached by name through the base row.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicFileListMain : BizDataSet<Biz_LicFileListMain.Biz_LicFileListMainDataTable>
    {
        public Biz_LicFileListMainDataTable _Biz_LicFileListMain { get { return Table; } }

        public class Biz_LicFileListMainDataTable : BizDataTable<Biz_LicFileListMainRow>
        {
            /// <summary>
            /// nLicStateId sits last in the list, after sMemo, and it has no column property.
            /// </summary>
            public Biz_LicFileListMainDataTable() : base("Biz_LicFileListMain", b => new Biz_LicFileListMainRow(b), null,
                "nId", "bChecked", "dDate", "nLicType", "nLicenseYear", "nProgId", "nThisYearLicId", "sFileName", "sFilelistMan", "sMemo", "nLicStateId") { }

            /// <summary>
            /// Each column property resolves its name per call and returns null if the column is
            /// missing.
            /// </summary>
            public DataColumn bCheckedColumn { get { return Columns["bChecked"]; } }
            public DataColumn dDateColumn { get { return Columns["dDate"]; } }
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nLicTypeColumn { get { return Columns["nLicType"]; } }
            public DataColumn nLicenseYearColumn { get { return Columns["nLicenseYear"]; } }
            public DataColumn nProgIdColumn { get { return Columns["nProgId"]; } }
            public DataColumn nThisYearLicIdColumn { get { return Columns["nThisYearLicId"]; } }
            public DataColumn sFileNameColumn { get { return Columns["sFileName"]; } }
            public DataColumn sFilelistManColumn { get { return Columns["sFilelistMan"]; } }
            public DataColumn sMemoColumn { get { return Columns["sMemo"]; } }
        }

        public class Biz_LicFileListMainRow : BizDataRow
        {
            /// <summary>
            /// Internal constructor; rows come from the factory lambda passed above.
            /// </summary>
            internal Biz_LicFileListMainRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// nId and nProgId are decimal. nProgId has the same type as the parameter of
            /// Biz_Program.FindBynProgramId.
            /// </summary>
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nLicType { get { return Get<decimal>("nLicType"); } set { this["nLicType"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            /// <summary>
            /// sFileName is the only string column with a typed row property in this table.
            /// </summary>
            public string sFileName { get { return Get<string>("sFileName"); } set { this["sFileName"] = value; } }
        }
    }
}
