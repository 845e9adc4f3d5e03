// Stand-in for the maker's Brinolor.DbLink.IDbOperator: what the forms do with the database.
using System;
using System.Data;

namespace Brinolor.DbLink
{
    /// <summary>The values given after a statement are bound, in their order, to its markers @p0, @p1….</summary>
    public interface IDbOperator : IDisposable
    {
        /// <summary>Runs a query; its rows come back in the DataSet's first table.</summary>
        DataSet Read(string sql, params object[] values);

        /// <summary>Runs a query into the table <paramref name="tableName"/> of a new DataSet of the given (typed) type.</summary>
        DataSet Read(Type dataSetType, string tableName, string sql, params object[] values);

        /// <summary>Reads each table with its condition (empty: all rows) into a new DataSet of the given type.</summary>
        DataSet Read(Type dataSetType, string[] tableNames, string[] conditions);

        /// <summary>The first row of the query, or null.</summary>
        DataRow DataRowRead(string sql, params object[] values);

        /// <summary>The first row read into the typed table, or null.</summary>
        DataRow DataRowRead(Type dataSetType, string tableName, string sql, params object[] values);

        /// <summary>The first value of the query as text; empty when there is no row or the value is NULL.</summary>
        string QueryScalar(string sql, params object[] values);

        /// <summary>Runs a command; false when the database refused it.</summary>
        bool ExcuteCommand(string sql, params object[] values);

        /// <summary>Runs the commands in one transaction; false (and nothing kept) when one is refused.</summary>
        bool ExcuteCommands(params string[] sqls);

        /// <summary>Writes the table's added, changed and deleted rows back; false when the database refused it.</summary>
        bool Update(DataSet dataSet, string tableName);

        /// <summary>Writes each table back in the given order; stops at the first that fails.</summary>
        bool Update(DataSet dataSet, string[] tableNames);

        /// <summary>Everything up to EndTransaction runs on one connection in one transaction, unless <paramref name="autoCommit"/> is set.</summary>
        void BeginTransaction(bool autoCommit);

        /// <summary>Keeps (<paramref name="commit"/>) or drops what was done since BeginTransaction.</summary>
        void EndTransaction(bool commit);
    }
}
