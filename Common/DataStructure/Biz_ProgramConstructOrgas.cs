/*
 * Typed data set for a table of four decimal columns with nId as its key column. A caller creates
 * a detached row with NewBiz_ProgramConstructOrgasRow, fills its properties and then attaches it
 * with AddBiz_ProgramConstructOrgasRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramConstructOrgas : BizDataSet<Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasDataTable>
    {
        /// <summary>
        /// Returns the base's Table property typed as this data table.
        /// </summary>
        public Biz_ProgramConstructOrgasDataTable _Biz_ProgramConstructOrgas { get { return Table; } }

        public class Biz_ProgramConstructOrgasDataTable : BizDataTable<Biz_ProgramConstructOrgasRow>
        {
            public Biz_ProgramConstructOrgasDataTable() : base("Biz_ProgramConstructOrgas", b => new Biz_ProgramConstructOrgasRow(b), "nId",
                "nId", "nOrgaId", "nPersonId", "nProgramId") { }

            public DataColumn nIdColumn { get { return Columns["nId"]; } }

            /// <summary>
            /// DataTable.NewRow returns a row that has the table's schema but is not yet in Rows;
            /// the cast succeeds when the base builds rows through the factory passed to its
            /// constructor.
            /// </summary>
            public Biz_ProgramConstructOrgasRow NewBiz_ProgramConstructOrgasRow() { return (Biz_ProgramConstructOrgasRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws if the row already belongs to another table.
            /// </summary>
            public void AddBiz_ProgramConstructOrgasRow(Biz_ProgramConstructOrgasRow row) { Rows.Add(row); }
        }

        public class Biz_ProgramConstructOrgasRow : BizDataRow
        {
            internal Biz_ProgramConstructOrgasRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// All four properties are decimal, so int ids widen implicitly when assigned.
            /// </summary>
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nPersonId { get { return Get<decimal>("nPersonId"); } set { this["nPersonId"] = value; } }
            public decimal nProgramId { get { return Get<decimal>("nProgramId"); } set { this["nProgramId"] = value; } }
        }
    }
}
