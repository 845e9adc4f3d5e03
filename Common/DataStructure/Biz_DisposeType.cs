/*
 * Typed access to Biz_DisposeType, whose rows hold an nDisposeTypeId, a bUsed flag and the text
 * sDisposeType. The constructor passes null as the third argument. Column accessors exist for the
 * id and name only, while rows get properties for all three columns.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_DisposeType : BizDataSet<Biz_DisposeType.Biz_DisposeTypeDataTable>
    {
        public Biz_DisposeTypeDataTable _Biz_DisposeType { get { return Table; } }

        public class Biz_DisposeTypeDataTable : BizDataTable<Biz_DisposeTypeRow>
        {
            public Biz_DisposeTypeDataTable() : base("Biz_DisposeType", b => new Biz_DisposeTypeRow(b), null,
                "nDisposeTypeId", "bUsed", "sDisposeType") { }

            public DataColumn nDisposeTypeIdColumn { get { return Columns["nDisposeTypeId"]; } }
            public DataColumn sDisposeTypeColumn { get { return Columns["sDisposeType"]; } }
        }

        public class Biz_DisposeTypeRow : BizDataRow
        {
            internal Biz_DisposeTypeRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// bUsed is a decimal, so the flag is a number, not a bool.
            /// </summary>
            public decimal bUsed { get { return Get<decimal>("bUsed"); } set { this["bUsed"] = value; } }
            /// <summary>
            /// nDisposeTypeId has the same column name as the id in both points tables, but no
            /// relation between them is declared here.
            /// </summary>
            public decimal nDisposeTypeId { get { return Get<decimal>("nDisposeTypeId"); } set { this["nDisposeTypeId"] = value; } }
            public string sDisposeType { get { return Get<string>("sDisposeType"); } set { this["sDisposeType"] = value; } }
        }
    }
}
