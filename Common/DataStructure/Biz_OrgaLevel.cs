/*
 * Declares the three-column Biz_OrgaLevel table. It has a column property for each column but no
 * typed row properties, so row values are read by name.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_OrgaLevel : BizDataSet<Biz_OrgaLevel.Biz_OrgaLevelDataTable>
    {
        public Biz_OrgaLevelDataTable _Biz_OrgaLevel { get { return Table; } }

        public class Biz_OrgaLevelDataTable : BizDataTable<Biz_OrgaLevelRow>
        {
            /// <summary>
            /// nLevelId is the first name in the list; the third argument is null, so no FindBy
            /// lookup is declared.
            /// </summary>
            public Biz_OrgaLevelDataTable() : base("Biz_OrgaLevel", b => new Biz_OrgaLevelRow(b), null,
                "nLevelId", "sLevelName", "sLevelType") { }

            /// <summary>
            /// Each column property resolves its name per call and returns null if the name is
            /// absent.
            /// </summary>
            public DataColumn nLevelIdColumn { get { return Columns["nLevelId"]; } }
            public DataColumn sLevelNameColumn { get { return Columns["sLevelName"]; } }
            public DataColumn sLevelTypeColumn { get { return Columns["sLevelType"]; } }
        }

        public class Biz_OrgaLevelRow : BizDataRow
        {
            /// <summary>
            /// There are no typed properties, so read values through the base row with the exact
            /// column name, for example "sLevelName".
            /// </summary>
            internal Biz_OrgaLevelRow(DataRowBuilder b) : base(b) { }
        }
    }
}
