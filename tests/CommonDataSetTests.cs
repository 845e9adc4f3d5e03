using Brinolor.Common.UsefulCfg;
using Brinolor.DbLink;
using Common.DataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's typed DataSets against the database db/start.sh makes, joined as the forms join them:
    /// DbConfig.DbLogin, then DbProvider.GetInstance with CommonVariable.
    /// </summary>
    public class CommonDataSetTests
    {
        private static IDbOperator Open()
        {
            return DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ADODirect, CommonVariable.ConnectionString);
        }

        [Fact]
        public void SysUser_ReadChangeUpdateAndReadBack()
        {
            Assert.True(DbConfig.DbLogin(), "no database: run db/start.sh");
            using (IDbOperator op = Open())
            {
                op.ExcuteCommand("DELETE FROM Sys_User WHERE sUserId = 'roundtrip'");
                Assert.True(op.ExcuteCommand("INSERT INTO Sys_User (sUserId, sUserName, sPsw, sUserGroup, sUserDept, bActived) VALUES ('roundtrip', '往返', 'QYKELrI31Q8=', 'SysAdministrator', '一科', 1)"));
            }
            try
            {
                // Read as the login form reads: the typed DataSet by its Type, the table by its name.
                Sys_User users = new Sys_User();
                string sql = "select * from " + users._Sys_User.TableName + " where " + users._Sys_User.sUserIdColumn.ColumnName + " = 'roundtrip'";
                using (IDbOperator op = Open())
                {
                    users = (Sys_User)op.Read(users.GetType(), users._Sys_User.TableName, sql);
                }
                Sys_User.Sys_UserRow row = users._Sys_User.FindBysUserId("roundtrip");
                Assert.NotNull(row);
                Assert.Equal("往返", row.sUserName);
                Assert.Equal(1m, row[users._Sys_User.bActivedColumn]);

                row.sUserName = "改名";
                row.sUserDept = "二科";
                using (IDbOperator op = Open())
                {
                    Assert.True(op.Update(users, users._Sys_User.TableName));
                }

                Sys_User again;
                using (IDbOperator op = Open())
                {
                    again = (Sys_User)op.Read(typeof(Sys_User), new string[] { users._Sys_User.TableName }, new string[] { "sUserId = 'roundtrip'" });
                }
                Sys_User.Sys_UserRow back = again._Sys_User.FindBysUserId("roundtrip");
                Assert.Equal("改名", back.sUserName);
                Assert.Equal("二科", back.sUserDept);
                Assert.Equal("QYKELrI31Q8=", back.sPsw);
                Assert.Equal(1, again._Sys_User.Rows.Count);
            }
            finally
            {
                using (IDbOperator op = Open())
                {
                    op.ExcuteCommand("DELETE FROM Sys_User WHERE sUserId = 'roundtrip'");
                }
            }
        }
    }
}
