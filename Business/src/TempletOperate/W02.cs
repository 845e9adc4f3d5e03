/*
 * Collects the replacement values for the template list BizVar.W02评估项目招标公告 and hands them to a
 * Word file generator. The constructor sizes toReplaceStr to that list, fills it from the database
 * by program id, and only then creates the WordFileGenerator with both arrays, so slot i of the
 * values goes with entry i of the list. Each value is read in its own try block, so a failed field
 * leaves only its own slot unset and the rest are still filled.
 */
using System;

using Business.FileGenerator;

using Common;
using Common.DataStructure;
using Common.Enumerate;

using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.DbLink;

namespace Business.TempletOperate
{
    public class W02 : WordTmplet
    {
        public W02(string ProgId, string FileListId) : base(ProgId, FileListId)
        {
            toReplaceStr = new string[BizVar.W02评估项目招标公告.Length];
            GetReplaceStr(ProgId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.CheckAcceepptment, BizVar.W02评估项目招标公告, toReplaceStr);
        }
        private void GetReplaceStr(string ProgId)
        {
            try
            {
                // Parsing and reprinting normalises the id, so "007" becomes "7". A non-numeric id
                // throws here, which shows the warning before any connection is opened and leaves
                // every slot null.
                string progIdValue = long.Parse(ProgId).ToString();
                Biz_Program biz_ProgramStr = new Biz_Program();
                Biz_RemoveOrga biz_RemoveOrga = new Biz_RemoveOrga();
                IDbOperator oprt = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Business, CommonVariable.ConnectionString);
                // 取得拆迁人
                sqlstr = "SELECT sOrgaName FROM " + biz_RemoveOrga._Biz_RemoveOrga.TableName;
                // Joins the organisation table to the program table on the organisation id and
                // keeps the program with this id; slot 0 gets the organisation name.
                sqlstr = sqlstr + " a," + biz_ProgramStr._Biz_Program.TableName;
                sqlstr = sqlstr + " b WHERE a."+ biz_RemoveOrga._Biz_RemoveOrga.nOrgaIdColumn.ColumnName;
                sqlstr = sqlstr + " = b." + biz_ProgramStr._Biz_Program.nRemoveOrgaIdColumn.ColumnName;
                sqlstr = sqlstr + " AND b." + biz_ProgramStr._Biz_Program.nProgramIdColumn.ColumnName;
                sqlstr = sqlstr + " = " + progIdValue;
                try
                {
                    toReplaceStr[0] = oprt.QueryScalar(sqlstr);
                }
                catch { }
                // 项目名称
                try
                {
                    // biz_ProgramRow is inherited, not set in this method; if it is null, slots 1
                    // to 3 stay unset.
                    toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }
                // 项目地址
                try
                {
                    toReplaceStr[2] = biz_ProgramRow.sPragWhere.Trim();
                }
                catch { }
                // 拆迁面积
                try
                {
                    // F0 drops the decimals with rounding, so 1234.6 becomes "1235".
                    toReplaceStr[3] = biz_ProgramRow.dblUseArea.ToString("F0");
                }
                catch { }
                // 取得委托看中需求参数
                Biz_ProgramDemand biz_ProgramDemand = new Biz_ProgramDemand();
                sqlstr = "SELECT * FROM " + biz_ProgramDemand._Biz_ProgramDemand.TableName;
                sqlstr = sqlstr + " WHERE " + biz_ProgramDemand._Biz_ProgramDemand.nProgIdColumn.ColumnName;
                sqlstr = sqlstr + " = " + progIdValue;
                Biz_ProgramDemand.Biz_ProgramDemandRow biz_ProgramDemandRow
                    = (Biz_ProgramDemand.Biz_ProgramDemandRow)oprt.DataRowRead(typeof(Biz_ProgramDemand), biz_ProgramDemand._Biz_ProgramDemand.TableName, sqlstr);
                // With no demand row for the program, slots 4 to 15 all stay unset.
                if (biz_ProgramDemandRow != null)
                {
                    // 取得评估单价
                    try
                    {
                        toReplaceStr[4] = biz_ProgramDemandRow.dblPrice.ToString("F0");
                    }
                    catch { }
                    // 取得评估机构等级
                    sqlstr = "SELECT sLevelName FROM Biz_OrgaLevel WHERE sLevelType = 'evaluateorga' AND nLevelId = " + biz_ProgramDemandRow.nLevel.ToString();
                    // Looks up the level name among levels of type evaluateorga, using the demand
                    // row's level id.
                    try
                    {
                        toReplaceStr[5] = oprt.QueryScalar(sqlstr);
                    }
                    catch { }
                    // 取得人数
                    try
                    {
                        toReplaceStr[6] = biz_ProgramDemandRow.nPersonNum.ToString();
                    }
                    catch { }
                    // 取得评估时间
                    try
                    {
                        // The month count goes through DateCon.quantityoUpper and then gets the
                        // suffix 个月.
                        toReplaceStr[7] = DateCon.quantityoUpper(Convert.ToInt32(biz_ProgramDemandRow.nDemandMonth)) + "个月";
                    }
                    catch { }
                    // 取得投票时间
                    try
                    {
                        // The M and d patterns give no leading zeros.
                        toReplaceStr[8] = DateCon.FormatDate(biz_ProgramDemandRow.dVoteDate).ToString("yyyy年M月d日");
                    }
                    catch { }
                    // 取得报名地点
                    try
                    {
                        toReplaceStr[9] = biz_ProgramDemandRow.sFetchAddress;
                    }
                    catch { }
                    // 取得投票地点
                    try
                    {
                        toReplaceStr[10] = biz_ProgramDemandRow.sVoteAddress;
                    }
                    catch { }
                    // 取得联系人
                    try
                    {
                        toReplaceStr[11] = biz_ProgramDemandRow.sConnectMan;
                    }
                    catch { }
                    // 取得联系电话
                    try
                    {
                        toReplaceStr[12] = biz_ProgramDemandRow.sConnectTel;
                    }
                    catch { }
                    // 取得传真
                    try
                    {
                        toReplaceStr[13] = biz_ProgramDemandRow.sConnectFax;
                    }
                    catch { }
                    // 取得主送
                    try
                    {
                        // Slot 14 is fixed text and is not read from the database.
                        toReplaceStr[14] = "示范市土地管理中心";
                    }
                    catch { }
                    // 取得报名截至日期
                    try
                    {
                        // Slot 15 is seven days before the vote date used in slot 8, in the same
                        // format.
                        toReplaceStr[15] = DateCon.FormatDate(biz_ProgramDemandRow.dVoteDate).AddDays(-7).ToString("yyyy年M月d日");
                    }
                    catch { }
                }
                // 释放资源
                oprt.Dispose();
            }
            catch (Exception e)
            {
                MsgHelper.WarnMSG(e.Message);
            }
        }
    }
}
