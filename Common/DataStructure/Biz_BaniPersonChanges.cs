/*
 * Typed access to Biz_BaniPersonChanges, whose five columns are nId, nPersonId, nSaveDate,
 * sChangeType and sChangeDesc. The row class adds no typed properties, so values are read and
 * written through the row indexer by column name. Column accessors return the DataColumn for all
 * five.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_BaniPersonChanges : BizDataSet<Biz_BaniPersonChanges.Biz_BaniPersonChangesDataTable>
    {
        public Biz_BaniPersonChangesDataTable _Biz_BaniPersonChanges { get { return Table; } }

        public class Biz_BaniPersonChangesDataTable : BizDataTable<Biz_BaniPersonChangesRow>
        {
            public Biz_BaniPersonChangesDataTable() : base("Biz_BaniPersonChanges", b => new Biz_BaniPersonChangesRow(b), null,
                "nId", "nPersonId", "nSaveDate", "sChangeDesc", "sChangeType") { }

            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nPersonIdColumn { get { return Columns["nPersonId"]; } }
            public DataColumn nSaveDateColumn { get { return Columns["nSaveDate"]; } }
            public DataColumn sChangeDescColumn { get { return Columns["sChangeDesc"]; } }
            public DataColumn sChangeTypeColumn { get { return Columns["sChangeType"]; } }
        }

        public class Biz_BaniPersonChangesRow : BizDataRow
        {
            /// <summary>
            /// Only the constructor is declared, so each field is accessed as row["sChangeType"]
            /// and so on.
            /// </summary>
            internal Biz_BaniPersonChangesRow(DataRowBuilder b) : base(b) { }
        }
    }
}
