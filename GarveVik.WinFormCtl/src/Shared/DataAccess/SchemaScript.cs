using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// The data set of schema scripts that an IDbManager runs on Create or Update: it holds one
    /// DataTableScript, whose rows carry the script text per database type and application.
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class SchemaScript : DataSet
    {
        private const string dataSetSchemaScript = "SchemaScript";

        public SchemaScript()
        {
            DataSetName = dataSetSchemaScript;
            Tables.Add(new DataTableScript());
        }

        /// <summary>
        /// The serialization constructor restores the tables from the serialized data and does
        /// not add a second script table.
        /// </summary>
        protected SchemaScript(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
