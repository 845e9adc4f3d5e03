/*
 * Hands out blocks of numeric ids per table from a sequence table in the database, which stores
 * one counter row per table name. GetMaxID reads the stored counter. GetSetSequence picks the
 * provider from the connection settings, OleDb for Access and SQL Server and OracleClient for
 * Oracle, and dispatches to one of two near-identical workers. Each worker, inside one
 * ReadCommitted transaction, reads the counter and then either advances it by the requested count
 * with a compare-and-set update or inserts a new row. It returns the first id of the reserved
 * block, or -1 on failure.
 */
using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// An instance of SequenceGenerator can generate db table deputy id sequence. In this way, SQL update can be executed quickly.
    /// </summary>
    /// <remarks>
    /// Why need Sequence? 为什么在这个教育行业管理系统中要有自己的ID生成器类呢？主要是因为这个系统要
    /// 支持单机版(数据库使用Oracle/SqlServer/Access)和网络版（数据库使用Oracle/SqlServer），还有网站版
    /// （使用三层结构的XML Web Service）等多种版本，在多种版本下频繁出现的进行主键查重（这个方法是故障
    /// 重发时需要到数据库中检测记录是否已经存在）很复杂，而且需要建立一系列的存储过程或则存储函数，不符合
    /// 设计要求。
    /// </remarks>
    public static class SequenceGenerator
    {
        /// <summary>
        /// 获取序列码的当前值(数据表中的值)。
        /// </summary>
        /// <param name="tableName">指定数据表名称。</param>
        /// <param name="dcInfo">数据库连接参数对象。</param>
        public static int GetMaxID(string tableName, DbConnectionInfo dcInfo)
        {
            // Without connection settings there is nothing to query, and 0 is the same value
            // returned when the table has no counter row.
            if (dcInfo == null)
            {
                return 0;
            }

            // 命令文本
            DataTable dt = new DataTable();   // prepare data table
            // The provider-specific parameter marker is appended later: a positional ? for OleDb
            // and a named :TableName for OracleClient.
            string commandText = "select * from "
                + DataTableSequence.TableSequence
                + " where "
                + DataTableSequence.FieldTableName
                + " = ";

            // 使用OleDb连接实行数据访问并修改数据库数据
            #region << 使用OleDb连接实行数据访问并修改数据库数据 >>
            if (dcInfo.EnforceDatabaseType)
            {	// 强制使用的数据库类型
                if (dcInfo.EnforcedDatabaseType == DatabaseType.Access
                    || dcInfo.EnforcedDatabaseType == DatabaseType.SqlServer)
                {	// 使用OleDb连接的类型
                    // 创建对象
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(commandText + "?"
                        , new OleDbConnection(dcInfo.ConnectionString));
                    // A null tableName is sent as an empty string rather than as a null parameter
                    // value.
                    oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);
                    // 访问数据库
                    oleDbDataAdapter.Fill(dt);
                    // 释放资源
                    oleDbDataAdapter.Dispose();
                }
            }
            else
            {	// 基于配置的数据库类型
                // Without enforcement the configured DatabaseType decides; SqlServer and Access
                // take the same OleDb path.
                switch (dcInfo.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {	// 使用OleDb连接的类型
                            // 创建对象
                            OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(commandText + "?"
                                , new OleDbConnection(dcInfo.ConnectionString));
                            oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);
                            // 访问数据库
                            oleDbDataAdapter.Fill(dt);
                            // 释放资源
                            oleDbDataAdapter.Dispose();
                            break;
                        }
                    case DatabaseType.Access:
                        {	// 使用OleDb连接的类型
                            // 创建对象
                            OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(commandText + "?"
                                , new OleDbConnection(dcInfo.ConnectionString));
                            oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);
                            // 访问数据库
                            oleDbDataAdapter.Fill(dt);
                            // 释放资源
                            oleDbDataAdapter.Dispose();
                            break;
                        }
                }
            }
            #endregion

            // 使用OracleClient连接实行数据访问并修改数据库数据
            #region << 使用OracleClient连接实行数据访问并修改数据库数据 >>
            if (!dcInfo.EnforceDatabaseType)
            {	// 基于配置的数据库类型
                // This second switch only matches Oracle, so at most one of the two regions fills
                // dt.
                switch (dcInfo.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        {	// 使用OracleClient连接的类型
                            // 创建对象
                            OracleDataAdapter odAdapter = new OracleDataAdapter(commandText + ":TableName"
                                , new OracleConnection(dcInfo.ConnectionString));
                            // The parameter name matches the :TableName marker in the command
                            // text.
                            odAdapter.SelectCommand.Parameters.AddWithValue("TableName", tableName ?? string.Empty);
                            // 访问数据库
                            odAdapter.Fill(dt);
                            // 释放资源
                            odAdapter.Dispose();
                            break;
                        }
                }
            }
            #endregion

            // 最后返回获取的当前序列码
            if (dt.Rows.Count == 0)
            {
                // No counter row, or no query run for the configured type, gives 0.
                return 0;
            }
            // Only the first row is read; the counter column must hold a value Convert.ToInt32
            // accepts, and a DBNull there makes it throw.
            return Convert.ToInt32(dt.Rows[0][DataTableSequence.FieldTableSequence]);
        }

        /// <summary>
        /// Get the current sequence number, and renew is the database table sequence number added  'sequenceCount' . If the database table sequence number which represents current type does not exceed, insert a new record into it.
        /// </summary>
        /// <param name="dcInfo">DataBase Connection Infomation.</param>
        /// <param name="dataTable">Data Table</param>
        /// <param name="sequenceCount">Sequence number increasement.</param>
        /// <returns>If current not exceeds, returns new sequence number. If fails, returns -1.</returns>
        /// <remarks>
        /// 取当前的序号，并将更新数据库顺序表的序号增加 sequenceCount 。
        /// 如果数据库顺序表中不存在表示当前数据表的类别的记录，则插入（如果插入失败，
        /// 则会返回才负一值）一个新的记录（并将更新数据库顺序表的序号为sequenceCount）。
        /// </remarks>
        /// <returns>如果操作成功，返回要获取数据表在数据库顺序表中的序号，失败则返回为-1</returns>
        public static int GetSetSequence(IDbConnectionInfo dcInfo, DataTable dataTable, int sequenceCount)
        {
            // A count of zero or less is only reported to the debug output; execution continues
            // and the counter is moved by that amount.
            if (sequenceCount <= 0)
            {
                Debug.WriteLine("[GetSetSequence] method, Parameter [sequenceCount] must > 0 !");
            }

            // 有效性检查
            if (dcInfo == null)
            {
                // Missing settings return 0 rather than -1.
                return 0;
            }

            // 使用OleDb连接实行数据访问并修改数据库数据
            #region << 使用OleDb连接实行数据访问并修改数据库数据 >>
            if (dcInfo.EnforceDatabaseType)
            {	// 强制使用的数据库类型
                // Dispatch mirrors GetMaxID: enforced Access or SqlServer, or configured SqlServer
                // or Access, use OleDb, while only a configured Oracle uses OracleClient.
                if (dcInfo.EnforcedDatabaseType == DatabaseType.Access
                    || dcInfo.EnforcedDatabaseType == DatabaseType.SqlServer)
                {	// 使用OleDb连接的类型
                    return DoGetSetSequenceOleDb(dcInfo, dataTable, sequenceCount);
                }
            }
            else
            {	// 基于配置的数据库类型
                switch (dcInfo.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {	// 使用OleDb连接的类型
                            return DoGetSetSequenceOleDb(dcInfo, dataTable, sequenceCount);
                        }
                    case DatabaseType.Access:
                        {	// 使用OleDb连接的类型
                            return DoGetSetSequenceOleDb(dcInfo, dataTable, sequenceCount);
                        }
                }
            }
            #endregion

            // 使用OracleClient连接实行数据访问并修改数据库数据
            #region << 使用OracleClient连接实行数据访问并修改数据库数据 >>
            if (!dcInfo.EnforceDatabaseType)
            {	// 基于配置的数据库类型
                // This is reached only when no OleDb case returned; an enforced Oracle type or any
                // other configured type falls through to -1.
                switch (dcInfo.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        {	// 使用OracleClient连接的类型
                            return DoGetSetSequenceOracle(dcInfo, dataTable, sequenceCount);
                        }
                }
            }
            #endregion

            // 不熟悉对应的数据库类型，基于安全考虑做为默认返回值
            return -1;
        }

        /// <summary>
        /// Reserves sequenceCount ids for dataTable.TableName. Example: a stored counter of 100
        /// with sequenceCount 10 updates the row to 110 and returns 101, so the caller owns ids 101
        /// to 110; with no row it inserts 10 and returns 1.
        /// </summary>
        private static int DoGetSetSequenceOleDb(IDbConnectionInfo dcInfo, DataTable dataTable, int sequenceCount)
        {
            // rtnResult holds the counter as read (0 when no row exists), and the method returns
            // rtnResult + 1, the first id of the reserved block.
            int rtnResult = 0;  // 作为默认返回值
            int nmSequenceValue = rtnResult;	// 获取下一个连续的值的方法是头一个的值加1

            OleDbConnection oleDbConnection = new OleDbConnection(dcInfo.ConnectionString);
            // The connection is opened before the try, so a failure to open it or to begin the
            // transaction throws to the caller instead of returning -1.
            oleDbConnection.Open();
            OleDbTransaction trans = oleDbConnection.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                OleDbCommand oleDbCommand = new OleDbCommand();
                oleDbCommand.Connection = oleDbConnection;
                oleDbCommand.Transaction = trans;
                // The single positional parameter is reused by every statement below, since each
                // has exactly one ? and OleDb binds by position.
                oleDbCommand.Parameters.AddWithValue("@TableName", dataTable.TableName);
                oleDbCommand.CommandText = "select "
                    + DataTableSequence.FieldTableSequence
                    + " from "
                    + DataTableSequence.TableSequence
                    + " where "
                    + DataTableSequence.FieldTableName
                    + "=?";

                // The reader runs inside the transaction because the command's Transaction was
                // set, which OleDb requires while a transaction is pending on the connection.
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                if (oleDbDataReader.HasRows)
                {	// 未到最大值
                    oleDbDataReader.Read();

                    #region << 因为MicroSoft Access的System.Convert.ToInt32影响正常使用，所以使用如下代替方案 >>
                    // A DBNull counter is treated as 0. Otherwise the value is turned into text
                    // and parsed as decimal before truncating to int, which works whether the
                    // provider returns an integer or a decimal type.
                    if (oleDbDataReader.GetValue(0) == DBNull.Value)
                    {
                        rtnResult = 0;
                    }
                    else
                    {
                        rtnResult = (int)decimal.Parse(oleDbDataReader.GetValue(0).ToString());
                    }
                    #endregion

                    nmSequenceValue = rtnResult + sequenceCount;
                    // The reader must be closed before the same command and connection can run the
                    // update.
                    oleDbDataReader.Close();

                    // The where clause also requires the counter to still equal the value read. If
                    // another caller advanced it in between, no row matches and the update changes
                    // nothing.
                    oleDbCommand.CommandText = "update "
                        + DataTableSequence.TableSequence
                        + " set "
                        + DataTableSequence.FieldTableSequence
                        + " = "
                        + nmSequenceValue.ToString()
                        + " where "
                        + DataTableSequence.FieldTableName
                        + " = ? and "
                        + DataTableSequence.FieldTableSequence
                        + " = "
                        + rtnResult.ToString();
                    int nChanged = oleDbCommand.ExecuteNonQuery();
                    // Zero rows changed means the counter moved or the row is gone; the connection
                    // is closed and -1 returned without committing.
                    if (nChanged == 0)
                    {
                        oleDbConnection.Close();
                        oleDbConnection.Dispose();
                        return -1;
                    }
                }
                else
                {	// 数据库顺序表中没有相应（对应TableName）的记录
                    oleDbDataReader.Close();
                    // rtnResult is still 0 here, so the new row stores sequenceCount and the
                    // method returns 1.
                    nmSequenceValue = rtnResult + sequenceCount;
                    oleDbCommand.CommandText = "insert into "
                        + DataTableSequence.TableSequence
                        + "("
                        + DataTableSequence.FieldTableName
                        + ","
                        + DataTableSequence.FieldTableSequence
                        + ") values (?,"
                        + nmSequenceValue.ToString()
                        + ")";
                    int nChanged = oleDbCommand.ExecuteNonQuery();
                    if (nChanged == 0)
                    {
                        oleDbConnection.Close();
                        oleDbConnection.Dispose();
                        return -1;
                    }
                    nmSequenceValue = sequenceCount;
                }

            }
            catch (OleDbException e)
            {
                // Only OleDbException is caught: it is shown in a message box, the transaction is
                // rolled back and -1 is returned. Other exceptions propagate to the caller.
                MessageBox.Show(e.Message + "\n" + e.StackTrace, "SequenceGenerator.GetSetSequence"
                    , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                trans.Rollback();
                oleDbConnection.Close();
                oleDbConnection.Dispose();
                return -1;
            }

            // Commit happens only after the read and the update or insert have both succeeded,
            // making the reservation visible to other callers.
            trans.Commit();
            oleDbConnection.Close();
            oleDbConnection.Dispose();
            return rtnResult + 1;
        }
        /// <summary>
        /// Oracle counterpart of the OleDb worker with the same steps, results and -1 cases, using
        /// the named :TableName parameter in every statement.
        /// </summary>
        private static int DoGetSetSequenceOracle(IDbConnectionInfo dcInfo, DataTable dataTable, int sequenceCount)
        {
            int rtnResult = 0;  // 作为默认返回值
            int nmSequenceValue = rtnResult;	// 获取下一个连续的值的方法是头一个的值加1

            OracleConnection oleDbConnection = new OracleConnection(dcInfo.ConnectionString);
            oleDbConnection.Open();
            // As in the OleDb worker, opening the connection and beginning the transaction happen
            // outside the try.
            OracleTransaction trans = oleDbConnection.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                OracleCommand oleDbCommand = new OracleCommand();
                oleDbCommand.Connection = oleDbConnection;
                oleDbCommand.Transaction = trans;
                oleDbCommand.Parameters.AddWithValue("TableName", dataTable.TableName);
                oleDbCommand.CommandText = "select "
                    + DataTableSequence.FieldTableSequence
                    + " from "
                    + DataTableSequence.TableSequence
                    + " where "
                    + DataTableSequence.FieldTableName
                    + "=:TableName";

                OracleDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                if (oleDbDataReader.HasRows)
                {	// 未到最大值
                    oleDbDataReader.Read();

                    #region << 因为MicroSoft Access的System.Convert.ToInt32影响正常使用，所以使用如下代替方案 >>
                    if (oleDbDataReader.GetValue(0) == DBNull.Value)
                    {
                        rtnResult = 0;
                    }
                    else
                    {
                        rtnResult = (int)decimal.Parse(oleDbDataReader.GetValue(0).ToString());
                    }
                    #endregion

                    nmSequenceValue = rtnResult + sequenceCount;
                    oleDbDataReader.Close();

                    // This is the same compare-and-set update as the OleDb worker: the row changes
                    // only if the counter still equals rtnResult.
                    oleDbCommand.CommandText = "update "
                        + DataTableSequence.TableSequence
                        + " set "
                        + DataTableSequence.FieldTableSequence
                        + " = "
                        + nmSequenceValue.ToString()
                        + " where "
                        + DataTableSequence.FieldTableName
                        + " = :TableName and "
                        + DataTableSequence.FieldTableSequence
                        + " = "
                        + rtnResult.ToString();
                    int nChanged = oleDbCommand.ExecuteNonQuery();
                    if (nChanged == 0)
                    {
                        oleDbConnection.Close();
                        oleDbConnection.Dispose();
                        return -1;
                    }
                }
                else
                {	// 数据库顺序表中没有相应（对应TableName）的记录
                    oleDbDataReader.Close();
                    // The new row stores sequenceCount directly; rtnResult stays 0, so the method
                    // returns 1.
                    oleDbCommand.CommandText = "insert into "
                        + DataTableSequence.TableSequence
                        + "("
                        + DataTableSequence.FieldTableName
                        + ","
                        + DataTableSequence.FieldTableSequence
                        + ") values (:TableName,"
                        + sequenceCount.ToString()
                        + ")";
                    int nChanged = oleDbCommand.ExecuteNonQuery();
                    if (nChanged == 0)
                    {
                        oleDbConnection.Close();
                        oleDbConnection.Dispose();
                        return -1;
                    }
                    nmSequenceValue = sequenceCount;
                }
            }
            catch (OracleException e)
            {
                // Only OracleException is caught; it is shown, the transaction is rolled back and
                // -1 is returned.
                MessageBox.Show(e.Message + "\n" + e.StackTrace, "SequenceGenerator.GetSetSequence"
                    , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                trans.Rollback();
                oleDbConnection.Close();
                oleDbConnection.Dispose();
                return -1;
            }

            trans.Commit();
            oleDbConnection.Close();
            oleDbConnection.Dispose();
            return rtnResult + 1;
        }

        /// <summary>
        /// Get the current sequence number, and renew is the database table sequence number added  'sequenceCount' . If the database table sequence number which represents current type does not exceed, insert a new record into it.
        /// </summary>
        /// <param name="dcInfo">DataBase Connection Infomation.</param>
        /// <param name="dataTableBase">Data Table</param>
        /// <param name="sequenceCount">Sequence number increasement.</param>
        /// <returns>If current not exceeds, returns new sequence number. If fails, returns -1.</returns>
        /// <remarks>
        /// 取当前的序号，并将更新数据库顺序表的序号增加 sequenceCount 。
        /// 如果数据库顺序表中不存在表示当前数据表的类别的记录，则插入（如果插入失败，
        /// 则会返回才负一值）一个新的记录（并将更新数据库顺序表的序号为sequenceCount）。
        /// </remarks>
        /// <returns>如果操作成功，返回要获取数据表在数据库顺序表中的序号，失败则返回为-1</returns>
        public static int GetSetSequence(IDbConnectionInfo dcInfo, DataTableBase dataTableBase, int sequenceCount)
        {
            // Casts the DataTableBase to DataTable and delegates, so the sequence key is still
            // that table's TableName.
            return GetSetSequence(dcInfo, (DataTable)dataTableBase, sequenceCount);
        }
    }
}
