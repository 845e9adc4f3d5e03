/*
 * Typed access to the two-column Biz_AcceptType table, which pairs a numeric nTypeId with the text
 * sTypeName. It declares no row helpers or column accessors, so rows are created and added through
 * the inherited table API.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_AcceptType : BizDataSet<Biz_AcceptType.Biz_AcceptTypeDataTable>
    {
        public Biz_AcceptTypeDataTable _Biz_AcceptType { get { return Table; } }

        public class Biz_AcceptTypeDataTable : BizDataTable<Biz_AcceptTypeRow>
        {
            public Biz_AcceptTypeDataTable() : base("Biz_AcceptType", b => new Biz_AcceptTypeRow(b), null,
                "nTypeId", "sTypeName") { }
        }

        public class Biz_AcceptTypeRow : BizDataRow
        {
            internal Biz_AcceptTypeRow(DataRowBuilder b) : base(b) { }

            public decimal nTypeId { get { return Get<decimal>("nTypeId"); } set { this["nTypeId"] = value; } }
            public string sTypeName { get { return Get<string>("sTypeName"); } set { this["sTypeName"] = value; } }
        }
    }
}
