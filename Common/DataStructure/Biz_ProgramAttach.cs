/*
 * Typed data set over one table of attachment details. The table class hands the BizDataTable base
 * its name, a factory that builds typed rows, null in place of a key column name, and five column
 * names; the row class reads each column by name through Get and writes it through the row
 * indexer.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramAttach : BizDataSet<Biz_ProgramAttach.Biz_ProgramAttachDataTable>
    {
        public class Biz_ProgramAttachDataTable : BizDataTable<Biz_ProgramAttachRow>
        {
            /// <summary>
            /// nProgId is listed as a column but has no typed property on the row, so code reaches
            /// it through the row's string indexer.
            /// </summary>
            public Biz_ProgramAttachDataTable() : base("Biz_ProgramAttach", b => new Biz_ProgramAttachRow(b), null,
                "nProgId", "nRecordDate", "sLXRPhone", "sLianXiRen", "sRecordPlace") { }
        }

        public class Biz_ProgramAttachRow : BizDataRow
        {
            internal Biz_ProgramAttachRow(DataRowBuilder b) : base(b) { }

            public decimal nRecordDate { get { return Get<decimal>("nRecordDate"); } set { this["nRecordDate"] = value; } }
            public string sLXRPhone { get { return Get<string>("sLXRPhone"); } set { this["sLXRPhone"] = value; } }
            public string sLianXiRen { get { return Get<string>("sLianXiRen"); } set { this["sLianXiRen"] = value; } }
            public string sRecordPlace { get { return Get<string>("sRecordPlace"); } set { this["sRecordPlace"] = value; } }
        }
    }
}
