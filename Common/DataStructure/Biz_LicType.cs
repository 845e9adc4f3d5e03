/*
 * Declares the two-column Biz_LicType lookup table. Its row exposes both nTypeId and sTypeName as
 * typed properties, and the table declares no column properties.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_LicType : BizDataSet<Biz_LicType.Biz_LicTypeDataTable>
    {
        public Biz_LicTypeDataTable _Biz_LicType { get { return Table; } }

        public class Biz_LicTypeDataTable : BizDataTable<Biz_LicTypeRow>
        {
            /// <summary>
            /// Uses the same two column names as Biz_ExpiationType and Biz_GroundLevel.
            /// </summary>
            public Biz_LicTypeDataTable() : base("Biz_LicType", b => new Biz_LicTypeRow(b), null,
                "nTypeId", "sTypeName") { }
        }

        public class Biz_LicTypeRow : BizDataRow
        {
            internal Biz_LicTypeRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// nTypeId is decimal, the same type as the nLicType properties of Biz_LicFileListMain
            /// and Biz_LicenseMain, so those values can be compared without conversion.
            /// </summary>
            public decimal nTypeId { get { return Get<decimal>("nTypeId"); } set { this["nTypeId"] = value; } }
            public string sTypeName { get { return Get<string>("sTypeName"); } set { this["sTypeName"] = value; } }
        }
    }
}
