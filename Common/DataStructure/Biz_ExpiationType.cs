/*
 * Declares the two-column Biz_ExpiationType table, whose row exposes only sTypeName as a typed
 * property.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ExpiationType : BizDataSet<Biz_ExpiationType.Biz_ExpiationTypeDataTable>
    {
        public Biz_ExpiationTypeDataTable _Biz_ExpiationType { get { return Table; } }

        public class Biz_ExpiationTypeDataTable : BizDataTable<Biz_ExpiationTypeRow>
        {
            /// <summary>
            /// No column properties are declared, so nTypeId is reached only by name through
            /// Columns or the row indexer.
            /// </summary>
            public Biz_ExpiationTypeDataTable() : base("Biz_ExpiationType", b => new Biz_ExpiationTypeRow(b), null,
                "nTypeId", "sTypeName") { }
        }

        public class Biz_ExpiationTypeRow : BizDataRow
        {
            internal Biz_ExpiationTypeRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// The "sTypeName" string must match the name in the list above, or the indexer throws.
            /// </summary>
            public string sTypeName { get { return Get<string>("sTypeName"); } set { this["sTypeName"] = value; } }
        }
    }
}
