/*
 * Maps the Biz_Program table of thirty-two columns onto typed classes. The table passes nProgramId
 * as its third constructor argument and offers FindBynProgramId, plus NewBiz_ProgramRow and
 * AddBiz_ProgramRow for creating records. The row class types every column, exposing all numeric
 * columns as decimal and the rest as string. Only seven columns have column properties. Other
 * tables' nProgId and nProgramID values share the decimal type of this table's key lookup.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_Program : BizDataSet<Biz_Program.Biz_ProgramDataTable>
    {
        public Biz_ProgramDataTable _Biz_Program { get { return Table; } }

        public class Biz_ProgramDataTable : BizDataTable<Biz_ProgramRow>
        {
            /// <summary>
            /// "nProgramId" is both the third argument and the first column. Every later name has a
            /// typed row property below, so a name added here needs a matching property and string.
            /// </summary>
            public Biz_ProgramDataTable() : base("Biz_Program", b => new Biz_ProgramRow(b), "nProgramId",
                "nProgramId", "bSavedOfAccept", "bSavedOfLic", "bVoid", "dBackoutBegin", "dBackoutEnd", "dMoveBegin", "dMoveEnd", "dblAllArea", "dblConstructFee", "dblCrossYear", "dblUseArea", "nAcptStateId", "nBaniOrgaId", "nConstructOrgaId", "nEvaluateOrgaId", "nLicStateId", "nRemoveOrgaId", "sAreaEast", "sAreaNouth", "sAreaSouth", "sAreaWest", "sBaniPersonId", "sConstructPersonId", "sDesinDocu", "sEvaluatePersonId", "sPanDocu", "sPragWhere", "sPragramName", "sProgram", "sTownVillage", "sUseDocu") { }

            /// <summary>
            /// Only these seven columns have column properties; the other twenty-five are reached
            /// by name through Columns.
            /// </summary>
            public DataColumn dblUseAreaColumn { get { return Columns["dblUseArea"]; } }
            public DataColumn nEvaluateOrgaIdColumn { get { return Columns["nEvaluateOrgaId"]; } }
            public DataColumn nProgramIdColumn { get { return Columns["nProgramId"]; } }
            public DataColumn nRemoveOrgaIdColumn { get { return Columns["nRemoveOrgaId"]; } }
            /// <summary>
            /// sEvaluatePersonId is a string column, while nPersonId in Biz_EvaluateOrgaPerson is
            /// decimal, so a value from one must be converted before it is compared with the other.
            /// </summary>
            public DataColumn sEvaluatePersonIdColumn { get { return Columns["sEvaluatePersonId"]; } }
            public DataColumn sPragWhereColumn { get { return Columns["sPragWhere"]; } }
            public DataColumn sPragramNameColumn { get { return Columns["sPragramName"]; } }

            /// <summary>
            /// The parameter is decimal, so an int id such as 12 converts to 12m before it reaches
            /// the base Find.
            /// </summary>
            public Biz_ProgramRow FindBynProgramId(decimal nProgramId) { return Find(nProgramId); }
            /// <summary>
            /// Returns a detached row. Set nProgramId and the other values, then pass the row to
            /// AddBiz_ProgramRow to put it in Rows.
            /// </summary>
            public Biz_ProgramRow NewBiz_ProgramRow() { return (Biz_ProgramRow)NewRow(); }
            /// <summary>
            /// DataRowCollection.Add throws ArgumentException for a row already owned by another
            /// table.
            /// </summary>
            public void AddBiz_ProgramRow(Biz_ProgramRow row) { Rows.Add(row); }
        }

        public class Biz_ProgramRow : BizDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows come from NewBiz_ProgramRow or the factory
            /// lambda.
            /// </summary>
            internal Biz_ProgramRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// The b-prefixed flags are read and written as decimal, not bool, so callers compare
            /// them with numbers.
            /// </summary>
            public decimal bSavedOfAccept { get { return Get<decimal>("bSavedOfAccept"); } set { this["bSavedOfAccept"] = value; } }
            public decimal bSavedOfLic { get { return Get<decimal>("bSavedOfLic"); } set { this["bSavedOfLic"] = value; } }
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            /// <summary>
            /// The d-prefixed properties are decimal, not DateTime, as in Biz_LicenseMain.
            /// </summary>
            public decimal dBackoutBegin { get { return Get<decimal>("dBackoutBegin"); } set { this["dBackoutBegin"] = value; } }
            public decimal dBackoutEnd { get { return Get<decimal>("dBackoutEnd"); } set { this["dBackoutEnd"] = value; } }
            public decimal dMoveBegin { get { return Get<decimal>("dMoveBegin"); } set { this["dMoveBegin"] = value; } }
            public decimal dMoveEnd { get { return Get<decimal>("dMoveEnd"); } set { this["dMoveEnd"] = value; } }
            /// <summary>
            /// The dbl-prefixed properties are also exposed as decimal rather than double.
            /// </summary>
            public decimal dblAllArea { get { return Get<decimal>("dblAllArea"); } set { this["dblAllArea"] = value; } }
            public decimal dblConstructFee { get { return Get<decimal>("dblConstructFee"); } set { this["dblConstructFee"] = value; } }
            public decimal dblCrossYear { get { return Get<decimal>("dblCrossYear"); } set { this["dblCrossYear"] = value; } }
            public decimal dblUseArea { get { return Get<decimal>("dblUseArea"); } set { this["dblUseArea"] = value; } }
            public decimal nAcptStateId { get { return Get<decimal>("nAcptStateId"); } set { this["nAcptStateId"] = value; } }
            /// <summary>
            /// The organisation ids are decimal, so nEvaluateOrgaId can be passed directly to
            /// Biz_EvaluateOrga.FindBynOrgaId.
            /// </summary>
            public decimal nBaniOrgaId { get { return Get<decimal>("nBaniOrgaId"); } set { this["nBaniOrgaId"] = value; } }
            public decimal nConstructOrgaId { get { return Get<decimal>("nConstructOrgaId"); } set { this["nConstructOrgaId"] = value; } }
            public decimal nEvaluateOrgaId { get { return Get<decimal>("nEvaluateOrgaId"); } set { this["nEvaluateOrgaId"] = value; } }
            public decimal nLicStateId { get { return Get<decimal>("nLicStateId"); } set { this["nLicStateId"] = value; } }
            /// <summary>
            /// nProgramId is the value that FindBynProgramId searches by through the base Find.
            /// </summary>
            public decimal nProgramId { get { return Get<decimal>("nProgramId"); } set { this["nProgramId"] = value; } }
            public decimal nRemoveOrgaId { get { return Get<decimal>("nRemoveOrgaId"); } set { this["nRemoveOrgaId"] = value; } }
            /// <summary>
            /// sAreaNouth and the other odd spellings must match the column list exactly, or the
            /// DataRow indexer throws ArgumentException on assignment.
            /// </summary>
            public string sAreaEast { get { return Get<string>("sAreaEast"); } set { this["sAreaEast"] = value; } }
            public string sAreaNouth { get { return Get<string>("sAreaNouth"); } set { this["sAreaNouth"] = value; } }
            public string sAreaSouth { get { return Get<string>("sAreaSouth"); } set { this["sAreaSouth"] = value; } }
            public string sAreaWest { get { return Get<string>("sAreaWest"); } set { this["sAreaWest"] = value; } }
            /// <summary>
            /// The person id properties are strings, unlike the decimal organisation ids above
            /// them.
            /// </summary>
            public string sBaniPersonId { get { return Get<string>("sBaniPersonId"); } set { this["sBaniPersonId"] = value; } }
            public string sConstructPersonId { get { return Get<string>("sConstructPersonId"); } set { this["sConstructPersonId"] = value; } }
            public string sDesinDocu { get { return Get<string>("sDesinDocu"); } set { this["sDesinDocu"] = value; } }
            public string sEvaluatePersonId { get { return Get<string>("sEvaluatePersonId"); } set { this["sEvaluatePersonId"] = value; } }
            public string sPanDocu { get { return Get<string>("sPanDocu"); } set { this["sPanDocu"] = value; } }
            public string sPragWhere { get { return Get<string>("sPragWhere"); } set { this["sPragWhere"] = value; } }
            /// <summary>
            /// sPragramName and sPragWhere have both a column property and a typed row property.
            /// </summary>
            public string sPragramName { get { return Get<string>("sPragramName"); } set { this["sPragramName"] = value; } }
            public string sProgram { get { return Get<string>("sProgram"); } set { this["sProgram"] = value; } }
            public string sTownVillage { get { return Get<string>("sTownVillage"); } set { this["sTownVillage"] = value; } }
            public string sUseDocu { get { return Get<string>("sUseDocu"); } set { this["sUseDocu"] = value; } }
        }
    }
}
