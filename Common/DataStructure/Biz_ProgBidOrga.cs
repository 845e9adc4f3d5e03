/*
 * Declares the nine-column Biz_ProgBidOrga table, with a column property only for nId and no typed
 * row properties.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgBidOrga : BizDataSet<Biz_ProgBidOrga.Biz_ProgBidOrgaDataTable>
    {
        public Biz_ProgBidOrgaDataTable _Biz_ProgBidOrga { get { return Table; } }

        public class Biz_ProgBidOrgaDataTable : BizDataTable<Biz_ProgBidOrgaRow>
        {
            /// <summary>
            /// nProgId and nOrgaId share names with columns of the program points and person
            /// tables.
            /// </summary>
            public Biz_ProgBidOrgaDataTable() : base("Biz_ProgBidOrga", b => new Biz_ProgBidOrgaRow(b), null,
                "nId", "nProgId", "nOrgaId", "bEntered", "bPermited", "sSignupMan", "dDate", "sMemo", "dSucceedDate") { }

            /// <summary>
            /// Every other column is reached by name through Columns or the row indexer.
            /// </summary>
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
        }

        public class Biz_ProgBidOrgaRow : BizDataRow
        {
            internal Biz_ProgBidOrgaRow(DataRowBuilder b) : base(b) { }
        }
    }
}
