/*
 * Typed data set for a template table keyed by nTemplateId. Each row holds a file as bytes in
 * binaryFile, with its name, its type text and a bVoid value. The table adds a lookup by key and a
 * pair of methods that create a row and then add it; row properties map to columns by name.
 */
using System.Data;

namespace Common.DataStructure
{
    public class Sys_Template : BizDataSet<Sys_Template.Sys_TemplateDataTable>
    {
        public Sys_TemplateDataTable _Sys_Template { get { return Table; } }

        public class Sys_TemplateDataTable : BizDataTable<Sys_TemplateRow>
        {
            public Sys_TemplateDataTable() : base("Sys_Template", b => new Sys_TemplateRow(b), "nTemplateId",
                "nTemplateId", "bVoid", "binaryFile", "sTemplateName", "sType") { }

            public DataColumn nTemplateIdColumn { get { return Columns["nTemplateId"]; } }
            public DataColumn sTemplateNameColumn { get { return Columns["sTemplateName"]; } }

            /// <summary>
            /// Takes the decimal key as given; int arguments widen implicitly.
            /// </summary>
            public Sys_TemplateRow FindBynTemplateId(decimal nTemplateId) { return Find(nTemplateId); }
            public Sys_TemplateRow NewSys_TemplateRow() { return (Sys_TemplateRow)NewRow(); }
            public void AddSys_TemplateRow(Sys_TemplateRow row) { Rows.Add(row); }
        }

        public class Sys_TemplateRow : BizDataRow
        {
            internal Sys_TemplateRow(DataRowBuilder b) : base(b) { }

            /// <summary>
            /// bVoid is decimal, not bool, so it is compared as a number.
            /// </summary>
            public decimal bVoid { get { return Get<decimal>("bVoid"); } set { this["bVoid"] = value; } }
            /// <summary>
            /// The whole file is held as one byte array in the row.
            /// </summary>
            public byte[] binaryFile { get { return Get<byte[]>("binaryFile"); } set { this["binaryFile"] = value; } }
            public decimal nTemplateId { get { return Get<decimal>("nTemplateId"); } set { this["nTemplateId"] = value; } }
            public string sTemplateName { get { return Get<string>("sTemplateName"); } set { this["sTemplateName"] = value; } }
            public string sType { get { return Get<string>("sType"); } set { this["sType"] = value; } }
        }
    }
}
