/*
 * Typed access to Biz_ConstructDynamicCheck, whose rows hold a dCheckDate, nProgId, the texts
 * sCheckInfo, sHowDis and sPersons, an nConstructOrgaId and a bVoid flag. The constructor lists
 * eight columns with null as the third argument, and each has a row property. Rows come from
 * NewBiz_ConstructDynamicCheckRow and join the table through AddBiz_ConstructDynamicCheckRow.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ConstructDynamicCheck : BizDataSet<Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckDataTable>
    {
        public Biz_ConstructDynamicCheckDataTable _Biz_ConstructDynamicCheck { get { return Table; } }

        public class Biz_ConstructDynamicCheckDataTable : BizDataTable<Biz_ConstructDynamicCheckRow>
        {
            /// <summary>
            /// The id column is spelled "nid" in lower case here, unlike the "nId" of most other
            /// tables, and its property uses the same spelling.
            /// </summary>
            public Biz_ConstructDynamicCheckDataTable() : base("Biz_ConstructDynamicCheck", b => new Biz_ConstructDynamicCheckRow(b), null,
                "nid", "dCheckDate", "nProgId", "sCheckInfo", "sHowDis", "sPersons", "nConstructOrgaId", "bVoid") { }

            public Biz_ConstructDynamicCheckRow NewBiz_ConstructDynamicCheckRow() { return (Biz_ConstructDynamicCheckRow)NewRow(); }
            public void AddBiz_ConstructDynamicCheckRow(Biz_ConstructDynamicCheckRow row) { Rows.Add(row); }
        }

        public class Biz_ConstructDynamicCheckRow : BizDataRow
        {
            internal Biz_ConstructDynamicCheckRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// dCheckDate is decimal, so the date is stored as a number rather than a DateTime.
            /// </summary>
            public decimal dCheckDate { get { return Get<decimal>("dCheckDate"); } set { this["dCheckDate"] = value; } }
            public decimal nProgId { get { return Get<decimal>("nProgId"); } set { this["nProgId"] = value; } }
            public decimal nid { get { return Get<decimal>("nid"); } set { this["nid"] = value; } }
            public string sCheckInfo { get { return Get<string>("sCheckInfo"); } set { this["sCheckInfo"] = value; } }
            public string sHowDis { get { return Get<string>("sHowDis"); } set { this["sHowDis"] = value; } }
            public string sPersons { get { return Get<string>("sPersons"); } set { this["sPersons"] = value; } }
            public decimal nConstructOrgaId { get { return Get<decimal>("nConstructOrgaId"); } set { this["nConstructOrgaId"] = value; } }
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
        }
    }
}
