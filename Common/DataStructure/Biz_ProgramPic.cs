/*
 * Typed data set for a picture table keyed by nPicId, with the picture bytes in binaryPic. The
 * table class exposes accessors for the key, nType and sPicCnName columns, plus a pair of methods
 * that create a row and then add it. Each row property maps one column by name.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Biz_ProgramPic : BizDataSet<Biz_ProgramPic.Biz_ProgramPicDataTable>
    {
        public Biz_ProgramPicDataTable _Biz_ProgramPic { get { return Table; } }

        public class Biz_ProgramPicDataTable : BizDataTable<Biz_ProgramPicRow>
        {
            /// <summary>
            /// binaryPic is a column of the same row as the descriptive columns, so every filled
            /// row carries its picture bytes alongside them.
            /// </summary>
            public Biz_ProgramPicDataTable() : base("Biz_ProgramPic", b => new Biz_ProgramPicRow(b), "nPicId",
                "nPicId", "binaryPic", "dDate", "nMainId", "nProgramId", "nType", "sAddition", "sPicCnName", "sUploadMan") { }

            public DataColumn nPicIdColumn { get { return Columns["nPicId"]; } }
            public DataColumn nTypeColumn { get { return Columns["nType"]; } }
            public DataColumn sPicCnNameColumn { get { return Columns["sPicCnName"]; } }

            public Biz_ProgramPicRow NewBiz_ProgramPicRow() { return (Biz_ProgramPicRow)NewRow(); }
            public void AddBiz_ProgramPicRow(Biz_ProgramPicRow row) { Rows.Add(row); }
        }

        public class Biz_ProgramPicRow : BizDataRow
        {
            internal Biz_ProgramPicRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// The whole picture is held as one byte array in the row.
            /// </summary>
            public byte[] binaryPic { get { return Get<byte[]>("binaryPic"); } set { this["binaryPic"] = value; } }
            public decimal dDate { get { return Get<decimal>("dDate"); } set { this["dDate"] = value; } }
            public decimal nMainId { get { return Get<decimal>("nMainId"); } set { this["nMainId"] = value; } }
            public decimal nPicId { get { return Get<decimal>("nPicId"); } set { this["nPicId"] = value; } }
            public decimal nProgramId { get { return Get<decimal>("nProgramId"); } set { this["nProgramId"] = value; } }
            /// <summary>
            /// nType is a decimal code read and written as a number.
            /// </summary>
            public decimal nType { get { return Get<decimal>("nType"); } set { this["nType"] = value; } }
            public string sAddition { get { return Get<string>("sAddition"); } set { this["sAddition"] = value; } }
            public string sPicCnName { get { return Get<string>("sPicCnName"); } set { this["sPicCnName"] = value; } }
            public string sUploadMan { get { return Get<string>("sUploadMan"); } set { this["sUploadMan"] = value; } }
        }
    }
}
