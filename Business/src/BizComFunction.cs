using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Common;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Agile.WinForm.DotNetMagic.Controls;
using Brinolor.Common.UsefulCfg;
using TabControl = Agile.WinForm.DotNetMagic.Controls.TabControl;
using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business
{
    /// <summary>
    /// 公共业务方法
    /// </summary>
    public class BizComFunction
    {
        /// <summary>
        /// 获取数据表中主键的最大值加1.
        /// </summary>
        /// <param name="keyFieldName">主键名.</param>
        /// <param name="tableName">表名.</param>
        /// <returns>主键最大值加1.</returns>
        public static string GetKey(string keyFieldName, string tableName)
        {
            // Each helper in this class opens its own database operator from the shared
            // CommonVariable settings and disposes it before returning. Here the next key is MAX
            // plus one: if the highest key is 41, the result is "42".
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // The field and table names are joined straight into the SQL text, so callers must
            // pass plain identifiers, not user input.
            string sCmdText = "SELECT MAX(" + keyFieldName + ") FROM " + tableName;
            // An empty scalar means the table has no rows, so numbering starts at 1. Otherwise the
            // query runs again and its text is parsed, which throws FormatException if the maximum
            // is not an integer.
            int iMax = (dbCopy.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbCopy.QueryScalar(sCmdText)));
            ++iMax;
            dbCopy.Dispose();
            return iMax.ToString();
        }
        /// <summary>
        /// 判断给定值是否为主键
        /// </summary>
        public static bool IsKeyExist(int key, string keyFieldName, string tableName)
        {
            // The result stays true unless the lookup comes back empty, so any returned value,
            // even zero, counts as existing.
            bool bKeyMark = true;
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // The int key is inserted without quotes, which fits a numeric key column.
            string sCmdText = "SELECT " + keyFieldName + " FROM " + tableName + "  where " + keyFieldName + "=" + key.ToString();
            if (dbCopy.QueryScalar(sCmdText) == "")
            {
                bKeyMark = false;
            }
            dbCopy.Dispose();
            return bKeyMark;
        }
        /// <summary>
        /// 判断是否已经存在并返回结果
        /// </summary>
        public static bool IsKeyExist(string key, string keyFieldName, string tableName)
        {
            bool bKeyMark = true;
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // The key is trimmed and each single quote is doubled before quoting, so O'Neil
            // becomes 'O''Neil' and remains a valid string literal.
            string sCmdText = "SELECT " + keyFieldName + " FROM " + tableName + "  where " + keyFieldName + "='" + key.Trim().Replace("'", "''") + "'";
            if (dbCopy.QueryScalar(sCmdText) == "")
            {
                bKeyMark = false;
            }
            dbCopy.Dispose();
            return bKeyMark;
        }
        /// <summary>
        /// 通过键值返回名称.
        /// </summary>
        /// <param name="nameFieldname">名称栏位.</param>
        /// <param name="key">键值.</param>
        /// <param name="keyFieldName">键栏位名.</param>
        /// <param name="tableName">表名.</param>
        /// <returns>名称.</returns>
        public static string GetName(string nameFieldname, int key, string keyFieldName, string tableName)
        {
            string sReturn = string.Empty;
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // Whatever QueryScalar returns is passed through unchanged, so a missing key yields
            // that same empty result rather than an error.
            string sCmd = "SELECT " + nameFieldname + " FROM " + tableName + "  where " + keyFieldName + "=" + key.ToString();
            sReturn = dbCopy.QueryScalar(sCmd);
            dbCopy.Dispose();
            return sReturn;
        }
        /// <summary>
        /// 根据许可证号得到保存在数据库中的审查程序ID
        /// </summary>
        public static string GetProgID(string y, string no)
        {
            string sqlCmd = string.Empty;
            // y and no are inserted unquoted, so both must be numeric text. Only rows of licence
            // type 1 are searched.
            sqlCmd = "select nProgramID from Biz_LicenseMain where nLicType = 1 and  nLicenseYear = " + y + " and nThisYearLicId=" + no;
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            string sMainId = dbCopy.QueryScalar(sqlCmd);
            dbCopy.Dispose();
            return sMainId;
        }
        /// <summary>
        /// 生成新的许可证流水号
        /// </summary>
        public static int GetLicNo()
        {
            IDbOperator dbHandle = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // The maximum is taken only over type 1 rows of the current year from
            // BizVar.CurrentDateTime, so the sequence restarts at 1 each year. If this year's
            // highest number is 17, the next is 18.
            string sCmdText = "SELECT  max(nThisYearLicId)  FROM Biz_LicenseMain  where nLicType =1 and nLicenseYear =" + BizVar.CurrentDateTime.Year.ToString();
            // The number is only read here. It becomes taken only once the caller saves a row that
            // carries it.
            int iMax = (dbHandle.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbHandle.QueryScalar(sCmdText)));
            iMax++;
            dbHandle.Dispose();
            return iMax;
        }
        /// <summary>
        /// 生成新的addend许可证流水号
        /// </summary>
        public static int GetLicNoAdd()
        {
            IDbOperator dbHandle = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // This is the same per-year sequence as GetLicNo, but it counts licence type 2, so the
            // two types number independently.
            string sCmdText = "SELECT  max(nThisYearLicId)  FROM Biz_LicenseMain  where nLicType =2 and nLicenseYear =" + BizVar.CurrentDateTime.Year.ToString();
            int iMax = (dbHandle.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbHandle.QueryScalar(sCmdText)));
            iMax++;
            dbHandle.Dispose();
            return iMax;
        }
        /// <summary>
        /// 返回来文登记表的唯一标识的最大值
        /// </summary>
        public static int GetLicNoNew()
        {
            // This returns the next free number, the current maximum plus one, counted per year in
            // Biz_LicFileListMain.
            IDbOperator dbHandle = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            string sCmdText = "SELECT  max(nThisYearLicId)  FROM Biz_LicFileListMain  where nLicenseYear =" + BizVar.CurrentDateTime.Year.ToString();
            int iMax = (dbHandle.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbHandle.QueryScalar(sCmdText)));
            iMax++;
            dbHandle.Dispose();
            return iMax;
        }
        /// <summary>
        /// 生成新的审查情况通知书许可证流水号
        /// </summary>
        public static int GetCheckAcceptNo()
        {
            IDbOperator dbHandle = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // This per-year sequence is kept in Biz_AcceptLic, apart from the licence tables.
            string sCmdText = "SELECT  max(nThisYearLicId)  FROM Biz_AcceptLic  where nLicenseYear =" + BizVar.CurrentDateTime.Year.ToString();
            int iMax = (dbHandle.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbHandle.QueryScalar(sCmdText)));
            iMax++;
            dbHandle.Dispose();
            return iMax;
        }
        public static int GetCheckAcceptNoNew()
        {
            IDbOperator dbHandle = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // This is the same per-year next-number rule, applied to Biz_AcceptItem.
            string sCmdText = "SELECT  max(nThisYearLicId)  FROM Biz_AcceptItem  where nLicenseYear =" + BizVar.CurrentDateTime.Year.ToString();
            int iMax = (dbHandle.QueryScalar(sCmdText) == "" ? 0 : int.Parse(dbHandle.QueryScalar(sCmdText)));
            iMax++;
            dbHandle.Dispose();
            return iMax;
        }
        /// <summary>
        /// 根据审查程序id获得主证的结束日期
        /// </summary>
        public static string GetEndDate(string nid, string nprogid)
        {
            string sqlCmd = string.Empty;
            // The search finds the nearest licence row at or below nid within the program. With
            // rows 5, 8 and 12 and nid 10, it picks 8; with nid 8, it picks 8 itself.
            sqlCmd = "select max(nmainid) from biz_licensemain  where nprogramid =" + nprogid + " and nmainid <= " + nid + "";
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            string mID = dbCopy.QueryScalar(sqlCmd);
            string endDate = string.Empty;
            // An empty mID means no row at or below nid, so the lookup uses nid directly instead.
            if (mID != string.Empty)
            {
                sqlCmd = "select dbackoutend  from biz_licensemain  where nprogramid =" + nprogid + " and nmainid = " + mID + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            else
            {
                sqlCmd = "select dbackoutend  from biz_licensemain  where nprogramid =" + nprogid + " and nmainid = " + nid + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            // If no licence row supplies an end date, the program record is asked, still keyed by
            // nid.
            if (endDate == string.Empty)
            {
                sqlCmd = "select dbackoutend  from biz_program  where nprogramid =" + nprogid + " and nmainid = " + nid + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            dbCopy.Dispose();
            return endDate;
        }
        /// <summary>
        /// 通过加证编号获得主证的结束时间
        /// </summary>
        /// <param name="acnid">加证编号</param>
        /// <param name="nprogid">审查程序id</param>
        public static string GetEndDateForAc(string acnid, string nprogid)
        {
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            string maxId = string.Empty;
            string sqlCmd = string.Empty;
            // Step one finds the newest licence row of the program. An empty result becomes "0" so
            // the later SQL stays well formed.
            sqlCmd = "select max(nmainid)from biz_licensemain  where nprogramid =" + nprogid;
            maxId = dbCopy.QueryScalar(sqlCmd) == string.Empty ? "0" : dbCopy.QueryScalar(sqlCmd);
            string mID;
            string endDate = string.Empty;
            // Step two takes the row just before the newest one. With rows 5, 8 and 12, maxId is
            // 12 and mID is 8, so the end date comes from row 8.
            sqlCmd = "select max(nmainid)from biz_licensemain  where nprogramid =" + nprogid + " and nmainid < " + maxId + "";
            mID = dbCopy.QueryScalar(sqlCmd);
            // When only one row exists, for example row 5, mID is empty and the newest row's own
            // end date is used.
            if (mID != string.Empty)
            {
                sqlCmd = "select dbackoutend  from biz_licensemain  where nprogramid =" + nprogid + " and nmainid = " + mID + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            else
            {
                sqlCmd = "select dbackoutend  from biz_licensemain  where nprogramid =" + nprogid + " and nmainid = " + maxId + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            // The last fallback asks biz_program for an end date, keyed by maxId.
            if (endDate == string.Empty)
            {
                sqlCmd = "select dbackoutend  from biz_program  where nprogramid =" + nprogid + " and nmainid = " + maxId + "";
                endDate = dbCopy.QueryScalar(sqlCmd);
            }
            dbCopy.Dispose();
            return endDate;
        }
        public static string GetBiggestFileId(string nprogid)
        {
            IDbOperator dbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            string maxId = string.Empty;
            string sqlCmd = string.Empty;
            sqlCmd = "select max(nmainid)from biz_licensemain  where nprogramid =" + nprogid;
            // This returns the program's highest nmainid as text, or "0" when it has no licence
            // rows, the same rule as the first step of GetEndDateForAc.
            maxId = dbCopy.QueryScalar(sqlCmd) == string.Empty ? "0" : dbCopy.QueryScalar(sqlCmd);
            dbCopy.Dispose();
            return maxId;
        }
        /// <summary>
        /// 数据库连接时更换数据库
        /// </summary>
        public static bool ChangeDB()
        {
            bool result = false;
            // The current database type and connection string are copied before the dialog opens,
            // so they can be compared afterwards.
            DataBaseType dbType = CommonVariable.DataBaseType;
            string dbConnection = CommonVariable.ConnectionString;
            // ShowDialog is modal, so the login check below runs only after the user closes the
            // configuration window.
            new DbConfig().ShowDialog();
            if (false == DbConfig.DbLogin())
            {
                MsgHelper.InfoMSG("数据库连接失败！");
            }
            else
            {
                // The result is true only when login succeeds and the type or the connection
                // string differs from the copies. A failed login shows a message and returns
                // false.
                if (dbType != CommonVariable.DataBaseType || dbConnection != CommonVariable.ConnectionString)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 关闭窗体时刷新tabPage数组
        /// </summary>
        public static void DisposeTabPages(TabbedGroups tbg, Form frm, TabPage tb)
        {
            // The active leaf, its group control, or the selected tab may each be missing, and
            // each case is skipped without error.
            TabControl tab = null;
            if (tbg.ActiveLeaf != null)
                tab = tbg.ActiveLeaf.GroupControl as TabControl;
            if (tab != null)
            {
                if (tab.SelectedTab != null)
                {
                    // This removes whichever page is selected, not tb by reference, so it relies
                    // on the closing form's page being the selected one.
                    tab.TabPages.Remove(tab.SelectedTab);
                }
            }
            // The form and its page are disposed after the tab is removed from the control.
            frm.Dispose();
            tb.Dispose();
        }
        /// <summary>
        /// 浮点数格式化
        /// </summary>
        /// <param name="olddec">原浮点数</param>
        /// <param name="n">保留小数点的位数</param>
        public static string DecimalFormat(decimal olddec, int n)
        {
            // new decimal(0, 0, 0, false, 1) is zero with one decimal place, which equals zero. So
            // this branch catches values whose fractional part is zero: 12.00 gives "12".
            if ((olddec - decimal.Truncate(olddec)) == new decimal(0, 0, 0, false, 1))
            {
                return decimal.Truncate(olddec).ToString();
            }
            else
                return olddec.ToString("F" + n.ToString());
        }
        /// <summary>
        /// 默认保留小数点后面两位的数值
        /// </summary>
        public static string DecimalFormat(decimal olddec)
        {
            // The two-decimal default means 3.14159 becomes "3.14", while 7.0 still becomes "7".
            return DecimalFormat(olddec, 2);
        }
        /// <summary>
        /// 处理为显示为空的纯数字
        /// </summary>
        public static string ShowBigDecimal(decimal dec)
        {
            // Zero, at any scale, shows as an empty string. Every other value uses the two-decimal
            // format.
            if (dec == new decimal(0, 0, 0, false, 1))
            {
                return string.Empty;
            }
            else
                return DecimalFormat(dec);
        }
        /// <summary>
        /// 验证是否有修改权限
        /// </summary>
        public static bool CanModify()
        {
            // The user id is lower-cased before comparison, so "Admin" also gets full rights.
            if (BizVar.CurrentUserInfo.sUserId.ToLower() == "admin")
            {
                return true;
            }
            else
            {
                // The path is relative, so Config is resolved against the process's current
                // working directory. The file is named after the lower-cased user id.
                string firstcheckID = "Config\\" + BizVar.CurrentUserInfo.sUserId.ToLower() + ".paxx";
                if (File.Exists(firstcheckID))
                {
                    StreamReader sr = new StreamReader(firstcheckID);
                    string fcID = sr.ReadLine();
                    // An empty file makes ReadLine return null. Mapping that to "" makes it fail
                    // the match instead of throwing.
                    if (fcID == null) { fcID = ""; }
                    // Only the first line is checked. It must equal the user's own id, ignoring
                    // case, for the user to get rights.
                    if (fcID.ToLower() == BizVar.CurrentUserInfo.sUserId.ToLower())
                    {
                        return true;
                    }
                }
                // A missing file, or a first line that does not match, means no rights.
                return false;
            }
        }
        /// <summary>
        /// 根据ProgramID判断该业务是否是新系统中建立，是则返回1，不是则返回0
        /// </summary>
        public static int NewOrOld(string nProgId)
        {
            string sqlcmd = "SELECT bSavedOfLic FROM Biz_Program WHERE nProgramId = " + nProgId;
            IDbOperator DbCopy = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Traditional, CommonVariable.ConnectionString);
            // -1 is returned whenever the query result cannot be parsed as an integer, for example
            // when there is no row.
            int result = -1;
            try
            {
                // The parsed value is returned as it stands, so any integer stored in bSavedOfLic
                // is passed back, not just 0 or 1.
                result = int.Parse(DbCopy.QueryScalar(sqlcmd).Trim());
            }
            catch { }
            DbCopy.Dispose();
            return result;
        }
    }
}
