/*
 * Declares the Biz_EvaluatePersonChanges table with five columns. It has column properties for all
 * five, but its row class adds no typed properties, so values are read and written by column name
 * through the base row.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_EvaluatePersonChanges : BizDataSet<Biz_EvaluatePersonChanges.Biz_EvaluatePersonChangesDataTable>
    {
        public Biz_EvaluatePersonChangesDataTable _Biz_EvaluatePersonChanges { get { return Table; } }

        public class Biz_EvaluatePersonChangesDataTable : BizDataTable<Biz_EvaluatePersonChangesRow>
        {
            /// <summary>
            /// nPersonId has the same name as the first column of Biz_EvaluateOrgaPerson.
            /// </summary>
            public Biz_EvaluatePersonChangesDataTable() : base("Biz_EvaluatePersonChanges", b => new Biz_EvaluatePersonChangesRow(b), null,
                "nId", "nPersonId", "nSaveDate", "sChangeDesc", "sChangeType") { }

            /// <summary>
            /// Every name in the constructor list has a matching column property here.
            /// </summary>
            public DataColumn nIdColumn { get { return Columns["nId"]; } }
            public DataColumn nPersonIdColumn { get { return Columns["nPersonId"]; } }
            public DataColumn nSaveDateColumn { get { return Columns["nSaveDate"]; } }
            public DataColumn sChangeDescColumn { get { return Columns["sChangeDesc"]; } }
            public DataColumn sChangeTypeColumn { get { return Columns["sChangeType"]; } }
        }

        public class Biz_EvaluatePersonChangesRow : BizDataRow
        {
            /// <summary>
            /// There are no typed accessors, so use the inherited indexer or Get with the exact
            /// column name, for example "sChangeDesc".
            /// </summary>
            internal Biz_EvaluatePersonChangesRow(DataRowBuilder b) : base(b) { }
        }
    }
}
