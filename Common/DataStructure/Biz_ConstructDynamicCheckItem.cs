/*
 * Typed access to the three-column Biz_ConstructDynamicCheckItem table of nid, sName and bVoid.
 * The row class types only nid and sName, so bVoid is reached as row["bVoid"], and the class
 * declares no row helpers.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ConstructDynamicCheckItem : BizDataSet<Biz_ConstructDynamicCheckItem.Biz_ConstructDynamicCheckItemDataTable>
    {
        public Biz_ConstructDynamicCheckItemDataTable _Biz_ConstructDynamicCheckItem { get { return Table; } }

        public class Biz_ConstructDynamicCheckItemDataTable : BizDataTable<Biz_ConstructDynamicCheckItemRow>
        {
            /// <summary>
            /// The id column is "nid", spelled the same as in Biz_ConstructDynamicCheck.
            /// </summary>
            public Biz_ConstructDynamicCheckItemDataTable() : base("Biz_ConstructDynamicCheckItem", b => new Biz_ConstructDynamicCheckItemRow(b), null,
                "nid", "sName", "bVoid") { }
        }

        public class Biz_ConstructDynamicCheckItemRow : BizDataRow
        {
            internal Biz_ConstructDynamicCheckItemRow(DataRowBuilder b) : base(b) { }

            public decimal nid { get { return Get<decimal>("nid"); } set { this["nid"] = value; } }
            public string sName { get { return Get<string>("sName"); } set { this["sName"] = value; } }
        }
    }
}
