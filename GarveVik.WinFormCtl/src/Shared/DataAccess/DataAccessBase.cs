/*
 * Base for data access classes: it defines result keys and hands out one shared static DataSet
 * that wraps a changed DataTable under the name "Table" for update calls.
 */
using System;
using System.Data;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// Provide core infrastructure for all concrete Data Access Object
    /// </summary>
    public abstract class DataAccessBase
    {
        public const string DataAccessSucceeded = "DataAccessSucceeded";
        public const string DataAccessExceptionName = "DataAccessExceptionName";
        public const string DataAccessExceptionMessage = "DataAccessExceptionMessage";

        //==========================================================
        protected const string DefaultTableName = "Table";

        //==========================================================
        static DataSet dsUpdating = new DataSet();
        /// <summary>
        /// Each call clears the shared DataSet and adds the caller's own table instance, renaming
        /// it to Table. The previous caller's table is removed, so a returned DataSet is valid only
        /// until the next call, and a table already owned by another DataSet makes Tables.Add
        /// throw.
        /// </summary>
        protected static DataSet GetUpdatingDataSet(DataTable dtChanged)
        {
            if (dsUpdating == null)
            {
                dsUpdating = new DataSet();
            }
            dsUpdating.Tables.Clear();
            dsUpdating.Tables.Add(dtChanged);
            dsUpdating.Tables[0].TableName = DefaultTableName;
            return dsUpdating;
        }
    }
}
