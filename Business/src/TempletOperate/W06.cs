/*
 * Fills the replacement strings for the W06 Word template and hands them to WordFileGenerator. The
 * array is sized from the matching BizVar list before GetReplaceStr runs. Slot 0 takes the name of
 * the organisation whose bid succeeded, slot 1 the program name, slot 2 fixed text and slot 3 the
 * success date in upper-case form. Each slot is filled in its own try block, so a failure leaves
 * only that slot null.
 */
using System;
using System.Globalization;
using Brinolor.DbLink;
using Common.DataStructure;

namespace Business.TempletOperate
{
    /// <summary>
    /// W06中标通知书
    /// </summary>
    public class W06 : WordTmplet
    {
        /// <summary>
        /// W06中标通知书的构造函数
        /// </summary>
        /// <param name="ProgId">上级确定的主键</param>
        /// <param name="FileListId">上级确定的文件号</param>
        public W06(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // Must be sized before GetReplaceStr, which writes indexes 0 to 3; a shorter list
            // makes the excess writes throw inside their own try blocks.
            toReplaceStr = new string[(Common.BizVar.W06评估项目中标通知书).Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new Business.FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.W06评估项目中标通知书, Common.BizVar.W06评估项目中标通知书, toReplaceStr);
        }


        private static string NumericId(string id)
        {
            return decimal.Parse(id.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 返回替换的字符串
        /// </summary>
        /// <param name="ProgId">项目ID</param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator op = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.NewDataBaseConnect, CommonVariable.ConnectionString);


                // Resetting sqlstr keeps a stale query from running below when NumericId throws on
                // a non-numeric ProgId.
                sqlstr = null;
                try
                {
                    // dSucceedDate > 0 picks the bid marked as succeeded, so the result is that
                    // organisation's name.
                    sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_ProgBidOrga b " +
                        "where a.nOrgaId = b.nOrgaId and (b.dSucceedDate>0) and b.nProgId = " + NumericId(ProgId);//中介机构
                }
                catch { }

                try
                {
                    if (sqlstr != null)
                    {
                        toReplaceStr[0] = op.QueryScalar(sqlstr);
                    }
                }
                catch { }

                try
                {
                    toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }

                try
                {
                    toReplaceStr[2] = "浙江省国立公证处";
                }
                catch { }

                try
                {
                    sqlstr = "select b.dSucceedDate from Biz_ProgBidOrga b where (b.dSucceedDate>0) and b.nProgId = " + NumericId(ProgId);//咨询截止时间 
                    // The stored date is a number: it is parsed as decimal, formatted as a date,
                    // then converted to upper form; an empty result throws and slot 3 stays null.
                    toReplaceStr[3] = Brinolor.Common.PanConvert.DateCon.dateToUpper(Brinolor.Common.PanConvert.DateCon.FormatDate(decimal.Parse(op.QueryScalar(sqlstr))));
                }
                catch { }
                op.Dispose();
            }
            catch (Exception ex)
            {
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }

        }
    }
}
