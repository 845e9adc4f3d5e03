/*
 * Typed access to Biz_ConstructOrgaPoints, whose rows use the same eight column names as
 * Biz_BaniOrgaPoints, in a different order. Only nId has a column accessor. Rows are created with
 * NewBiz_ConstructOrgaPointsRow and attached with AddBiz_ConstructOrgaPointsRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ConstructOrgaPoints : BizDataSet<Biz_ConstructOrgaPoints.Biz_ConstructOrgaPointsDataTable>
    {
        public Biz_ConstructOrgaPointsDataTable _Biz_ConstructOrgaPoints { get { return Table; } }

        public class Biz_ConstructOrgaPointsDataTable : BizDataTable<Biz_ConstructOrgaPointsRow>
        {
            /// <summary>
            /// sDispose, nPoits and nDisposeTypeId are registered, but the row class has no
            /// properties for them, so they are read and written as row["sDispose"] and so on.
            /// </summary>
            public Biz_ConstructOrgaPointsDataTable() : base("Biz_ConstructOrgaPoints", b => new Biz_ConstructOrgaPointsRow(b), null,
                "nId", "nOrgaId", "nProgId", "nDate", "sCheck", "sDispose", "nPoits", "nDisposeTypeId") { }

            public DataColumn nIdColumn { get { return Columns["nId"]; } }

            public Biz_ConstructOrgaPointsRow NewBiz_ConstructOrgaPointsRow() { return (Biz_ConstructOrgaPointsRow)NewRow(); }
            public void AddBiz_ConstructOrgaPointsRow(Biz_ConstructOrgaPointsRow row) { Rows.Add(row); }
        }

        public class Biz_ConstructOrgaPointsRow : BizDataRow
        {
            internal Biz_ConstructOrgaPointsRow(DataRowBuilder b) : base(b) { }

            public decimal nOrgaId { get { return Get<decimal>("nOrgaId"); } set { this["nOrgaId"] = value; } }
            public decimal nId { get { return Get<decimal>("nId"); } set { this["nId"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            /// <summary>
            /// nDate is a decimal value, as in Biz_BaniOrgaPoints, not a DateTime.
            /// </summary>
            public decimal nDate { get { return Get<decimal>("nDate"); } set { this["nDate"] = value; } }
            public string sCheck { get { return Get<string>("sCheck"); } set { this["sCheck"] = value; } }
        }
    }
}
