/*
 * Typed data set for a table of nine columns keyed by nItemId, with one typed property per column
 * on its row class. NewBiz_ProgramPersonItemRow makes a detached row, AddBiz_ProgramPersonItemRow
 * puts it into the table, and FindBynItemId passes a key to the base's Find.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramPersonItem : BizDataSet<Biz_ProgramPersonItem.Biz_ProgramPersonItemDataTable>
    {
        public Biz_ProgramPersonItemDataTable _Biz_ProgramPersonItem { get { return Table; } }

        public class Biz_ProgramPersonItemDataTable : BizDataTable<Biz_ProgramPersonItemRow>
        {
            /// <summary>
            /// This column order is the order the base receives; the properties below address
            /// columns by name, so they do not depend on it.
            /// </summary>
            public Biz_ProgramPersonItemDataTable() : base("Biz_ProgramPersonItem", b => new Biz_ProgramPersonItemRow(b), "nItemId",
                "nItemId", "dblArea", "nDoorNum", "nExpiationType", "nProgramID", "sCounty", "sMemo", "sTown", "sVillage") { }

            public DataColumn nItemIdColumn { get { return Columns["nItemId"]; } }
            public DataColumn nProgramIDColumn { get { return Columns["nProgramID"]; } }

            public Biz_ProgramPersonItemRow NewBiz_ProgramPersonItemRow() { return (Biz_ProgramPersonItemRow)NewRow(); }
            public void AddBiz_ProgramPersonItemRow(Biz_ProgramPersonItemRow row) { Rows.Add(row); }
            public Biz_ProgramPersonItemRow FindBynItemId(decimal nItemId) { return Find(nItemId); }
        }

        public class Biz_ProgramPersonItemRow : BizDataRow
        {
            internal Biz_ProgramPersonItemRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// All numeric properties, nDoorNum included, are decimal; an int assigned to them
            /// widens implicitly.
            /// </summary>
            public decimal dblArea { get { return Get<decimal>("dblArea"); } set { this["dblArea"] = value; } }
            public decimal nDoorNum { get { return Get<decimal>("nDoorNum"); } set { this["nDoorNum"] = value; } }
            public decimal nExpiationType { get { return Get<decimal>("nExpiationType"); } set { this["nExpiationType"] = value; } }
            public decimal nItemId { get { return Get<decimal>("nItemId"); } set { this["nItemId"] = value; } }
            public decimal nProgramID { get { return Get<decimal>("nProgramID"); } set { this["nProgramID"] = value; } }
            public string sCounty { get { return Get<string>("sCounty"); } set { this["sCounty"] = value; } }
            public string sMemo { get { return Get<string>("sMemo"); } set { this["sMemo"] = value; } }
            public string sTown { get { return Get<string>("sTown"); } set { this["sTown"] = value; } }
            public string sVillage { get { return Get<string>("sVillage"); } set { this["sVillage"] = value; } }
        }
    }
}
