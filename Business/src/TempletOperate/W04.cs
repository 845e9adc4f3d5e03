/*
 * Builds the replacement strings for a Word template from one program's records: a numbered list
 * of the permitted bidding organizations, the vote date and address, the program name, a fixed
 * organizing body and the current date. The constructor sizes the array to the BizVar key list,
 * fills it through GetReplaceStr, and then passes both to a WordFileGenerator. Each slot is set in
 * its own try, so a bad value leaves only that slot null. An error outside those blocks is shown
 * as a warning, and the generator is still built from whatever was filled.
 */
using System;
using Brinolor.DbLink;
using Business.FileGenerator;
using Common;
using Common.Enumerate;
using Common.DataStructure;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;

namespace Business.TempletOperate
{
    public class W04 : WordTmplet
    {
        public W04(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            toReplaceStr = new string[BizVar.W04评估项目摇号通知.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.W04评估项目摇号通知, BizVar.W04评估项目摇号通知, toReplaceStr);
        }

        /// <summary>
        /// Turns an id into SQL number text. Any value long.TryParse accepts comes back as plain
        /// digits, so " 42" becomes "42". Anything else becomes NULL, and that comparison matches
        /// no rows.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator dbOp = DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, DataActionMode.JustQuery, Brinolor.DbLink.CommonVariable.ConnectionString);

                //　参加摇号评估机构
                Biz_EvaluateOrga organization = new Biz_EvaluateOrga();               
                // Only organizations joined to this program through Biz_ProgBidOrga and marked
                // bPermited = 1 are listed.
                sqlstr = "select a.* from  Biz_EvaluateOrga a,Biz_ProgBidOrga b where  b.nOrgaId = a.nOrgaId and bPermited =1 and nProgId = " + SqlNumber(ProgId);
                organization = (Biz_EvaluateOrga)dbOp.Read(organization.GetType(), organization._Biz_EvaluateOrga.TableName, sqlstr);
                if (organization._Biz_EvaluateOrga.Rows.Count > 0)
                {
                    int i = 0;
                    foreach (Biz_EvaluateOrga.Biz_EvaluateOrgaRow row in organization._Biz_EvaluateOrga.Rows)
                    {
                        // The counter goes up before the try, so a row whose name cannot be read
                        // still uses up a number, and the next entry skips it.
                        i = i + 1;
                        try
                        {
                            toReplaceStr[0] = toReplaceStr[0] + i.ToString() + "、" + row.sOrgaName.ToString().Trim() + "^p";
                        }
                        catch { }
                    }
                }
                //　机构名
                try
                {
                    // Drops the trailing two-character ^p after the last entry and ends the list
                    // with a colon: "1、A^p2、B^p" becomes "1、A^p2、B:". With no rows the slot is
                    // still null, so the call throws and the slot stays null.
                    toReplaceStr[0] = toReplaceStr[0].Substring(0, toReplaceStr[0].Length - 2) + ":";
                }
                catch { }

                // 摇号日期，摇号地点
                Biz_ProgramDemand programDemand = new Biz_ProgramDemand();
                sqlstr = "SELECT * FROM Biz_ProgramDemand where nProgId = " + SqlNumber(ProgId);
                Biz_ProgramDemand.Biz_ProgramDemandRow programDemandRow = (Biz_ProgramDemand.Biz_ProgramDemandRow)dbOp.DataRowRead(typeof(Biz_ProgramDemand), programDemand._Biz_ProgramDemand.TableName, sqlstr);
                if (programDemandRow != null)
                {
                    //　摇号日期
                    try
                    {
                        toReplaceStr[1] = DateCon.FormatDate(programDemandRow.dVoteDate).ToString("yyyy年M月d日");
                    }
                    catch { }

                    //　摇号地点
                    try
                    {
                        toReplaceStr[2] = programDemandRow.sVoteAddress;
                    }
                    catch { }
                }

                //项目名称
                try
                {
                    toReplaceStr[3] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }

                // 拆迁组织
                try
                {
                    // A fixed text, not read from the database.
                    toReplaceStr[4] = "示例市住房服务中心";
                }
                catch { }

                // 当前日期
                try
                {
                    toReplaceStr[5] = BizVar.CurrentDateTime.ToString("yyyy年M月d日");
                }
                catch { }

                dbOp.Dispose();
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
