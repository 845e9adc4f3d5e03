/*
 * Declares the Biz_GroundLevel table with the same two column names as Biz_ExpiationType, but with
 * no typed column or row properties.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_GroundLevel : BizDataSet<Biz_GroundLevel.Biz_GroundLevelDataTable>
    {
        public Biz_GroundLevelDataTable _Biz_GroundLevel { get { return Table; } }

        public class Biz_GroundLevelDataTable : BizDataTable<Biz_GroundLevelRow>
        {
            public Biz_GroundLevelDataTable() : base("Biz_GroundLevel", b => new Biz_GroundLevelRow(b), null,
                "nTypeId", "sTypeName") { }
        }

        public class Biz_GroundLevelRow : BizDataRow
        {
            /// <summary>
            /// Values are reached by name through the base row, for example this["sTypeName"].
            /// </summary>
            internal Biz_GroundLevelRow(DataRowBuilder b) : base(b) { }
        }
    }
}
