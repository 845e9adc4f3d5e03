/*
 * Contract for building insert, update and delete commands for a table. Each operation has
 * overloads for an ADO.NET DataTable and for a DataTableBase.
 */
using System.Data;


namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    public interface IDbCommandBuilder
    {
        IDbCommand GetInsertCommand(DataTable dataTable);
        IDbCommand GetInsertCommand(DataTableBase dataTableBase);
        IDbCommand GetUpdateCommand(DataTable dataTable);
        /// <summary>
        /// This overload also takes an array of column names, alongside the table.
        /// </summary>
        IDbCommand GetUpdateCommand(DataTable dataTable, string[] updateColumns);
        IDbCommand GetUpdateCommand(DataTableBase dataTableBase);
        IDbCommand GetUpdateCommand(DataTableBase dataTableBase, string[] updateColumns);
        /// <summary>
        /// The bool argument chooses whether rows are matched by primary key.
        /// </summary>
        IDbCommand GetDeleteCommand(DataTable dataTable, bool deleteByPrimaryKey);
        IDbCommand GetDeleteCommand(DataTableBase dataTableBase, bool deleteByPrimaryKey);
    }
}
