// Stand-in for the maker's SQL Server operator of Brinolor.DbLink: the same work done on MariaDB through MySqlConnector.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Brinolor.DbLink
{
    /// <summary>
    /// Runs the program's SQL (written for SQL Server) on MariaDB: every statement first goes through
    /// <see cref="TSqlDialect.ToMariaDb"/>. A connection is opened for each call, or held from
    /// BeginTransaction to EndTransaction.
    /// </summary>
    internal sealed class MariaDbOperator : IDbOperator
    {
        private readonly string connectionString;
        private MySqlConnection heldConnection;
        private MySqlTransaction transaction;

        public MariaDbOperator(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataSet Read(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Table", sql, values);
            return ds;
        }

        public DataSet Read(Type dataSetType, string tableName, string sql, params object[] values)
        {
            DataSet ds = (DataSet)Activator.CreateInstance(dataSetType);
            Fill(ds, tableName, sql, values);
            return ds;
        }

        public DataSet Read(Type dataSetType, string[] tableNames, string[] conditions)
        {
            DataSet ds = (DataSet)Activator.CreateInstance(dataSetType);
            for (int i = 0; i < tableNames.Length; i++)
            {
                string sql = "SELECT * FROM " + tableNames[i];
                if (conditions != null && i < conditions.Length && !string.IsNullOrEmpty(conditions[i]) && conditions[i].Trim() != string.Empty)
                {
                    sql += " WHERE " + conditions[i];
                }
                Fill(ds, tableNames[i], sql, null);
            }
            return ds;
        }

        public DataRow DataRowRead(string sql, params object[] values)
        {
            DataSet ds = Read(sql, values);
            return FirstRow(ds.Tables.Count > 0 ? ds.Tables[0] : null);
        }

        public DataRow DataRowRead(Type dataSetType, string tableName, string sql, params object[] values)
        {
            DataSet ds = Read(dataSetType, tableName, sql, values);
            return FirstRow(ds.Tables[tableName]);
        }

        public string QueryScalar(string sql, params object[] values)
        {
            // A statement the database refuses gives an empty result, as no row does.
            string result = string.Empty;
            Try(() => Run(conn =>
            {
                using (MySqlCommand cmd = Command(conn, sql, values))
                {
                    object value = cmd.ExecuteScalar();
                    result = value == null || value is DBNull ? string.Empty : value.ToString();
                    return true;
                }
            }), sql);
            return result;
        }

        public bool ExcuteCommand(string sql, params object[] values)
        {
            return Try(() => Run(conn =>
            {
                using (MySqlCommand cmd = Command(conn, sql, values))
                {
                    cmd.ExecuteNonQuery();
                }
                return true;
            }), sql);
        }

        public bool ExcuteCommands(params string[] sqls)
        {
            bool own = heldConnection == null;
            if (own)
            {
                BeginTransaction(false);
            }
            bool ok = true;
            foreach (string sql in sqls)
            {
                if (string.IsNullOrEmpty(sql))
                {
                    continue;
                }
                ok = ExcuteCommand(sql);
                if (!ok)
                {
                    break;
                }
            }
            if (own)
            {
                EndTransaction(ok);
            }
            return ok;
        }

        public bool Update(DataSet dataSet, string tableName)
        {
            return Try(() => Run(conn =>
            {
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(conn, "SELECT * FROM " + tableName, null)))
                using (MySqlCommandBuilder builder = new MySqlCommandBuilder(adapter))
                {
                    builder.ConflictOption = ConflictOption.OverwriteChanges;
                    adapter.InsertCommand = builder.GetInsertCommand();
                    adapter.UpdateCommand = builder.GetUpdateCommand();
                    adapter.DeleteCommand = builder.GetDeleteCommand();
                    adapter.InsertCommand.Transaction = transaction;
                    adapter.UpdateCommand.Transaction = transaction;
                    adapter.DeleteCommand.Transaction = transaction;
                    adapter.Update(dataSet, tableName);
                }
                return true;
            }), "UPDATE " + tableName);
        }

        public bool Update(DataSet dataSet, string[] tableNames)
        {
            foreach (string tableName in tableNames)
            {
                if (!Update(dataSet, tableName))
                {
                    return false;
                }
            }
            return true;
        }

        public void BeginTransaction(bool autoCommit)
        {
            if (heldConnection != null)
            {
                return;
            }
            heldConnection = new MySqlConnection(connectionString);
            heldConnection.Open();
            if (!autoCommit)
            {
                transaction = heldConnection.BeginTransaction();
            }
        }

        public void EndTransaction(bool commit)
        {
            if (heldConnection == null)
            {
                return;
            }
            try
            {
                if (transaction != null)
                {
                    if (commit)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
            }
            finally
            {
                CloseHeld();
            }
        }

        public void Dispose()
        {
            // A transaction still open at Dispose was never ended: nothing of it is kept.
            CloseHeld();
        }

        private void CloseHeld()
        {
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }
            if (heldConnection != null)
            {
                heldConnection.Dispose();
                heldConnection = null;
            }
        }

        private void Fill(DataSet ds, string tableName, string sql, object[] values)
        {
            Run(conn =>
            {
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(conn, sql, values)))
                {
                    adapter.Fill(ds, tableName);
                }
                return true;
            });
        }

        private static DataRow FirstRow(DataTable table)
        {
            return table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>The command of the statement, its values bound to @p0, @p1… (none when <paramref name="values"/> is null).</summary>
        private MySqlCommand Command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(TSqlDialect.ToMariaDb(sql), conn, transaction);
            for (int i = 0; values != null && i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Runs the work on the held connection, or on one opened for it.</summary>
        private T Run<T>(Func<MySqlConnection, T> work)
        {
            if (heldConnection != null)
            {
                return work(heldConnection);
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return work(conn);
            }
        }

        private static bool Try(Func<bool> work, string what)
        {
            try
            {
                return work();
            }
            catch (Exception ex) when (ex is DbException || ex is DataException || ex is DBConcurrencyException || ex is InvalidOperationException)
            {
                Console.Error.WriteLine("数据库操作失败: " + ex.Message + Environment.NewLine + what);
                return false;
            }
        }
    }
}
