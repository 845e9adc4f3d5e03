/*
 * Fills the replacement strings for an evaluation lottery notice confirmation Word document and
 * passes them to a WordFileGenerator. The constructor sizes the array from BizVar.W05评估摇号通知确认单,
 * fills it through GetReplaceStr, and only then builds the generator from the filled array.
 * GetReplaceStr takes values from the inherited biz_ProgramRow and from database queries keyed by
 * the program id. ToSqlId reduces that id to digits before it goes into SQL. Each slot is filled
 * inside its own try/catch, so a failed lookup leaves that slot null and the remaining slots are
 * still filled.
 */
using System;


using Business.FileGenerator;
using Common.DataStructure;
using Common.Enumerate;
using Common;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
namespace Business.TempletOperate
{
    public class W05 : WordTmplet
    {
        /// <summary>
        /// 评估摇号通知确认单
        /// </summary>
        /// <param name="ProgId"></param>
        /// <param name="FileListId"></param>
        public W05(string ProgId,string FileListId)
            :base( ProgId,  FileListId)
        {
            // The array length comes from the template's placeholder list, and GetReplaceStr
            // writes slots 0 to 6 by index, so that list needs at least seven entries.
            this.toReplaceStr = new string[BizVar.W05评估摇号通知确认单.Length];
            GetReplaceStr(ProgId, FileListId);
            this.wordTemplet = new WordFileGenerator(WordTemletFileEnum.提交评估机构,BizVar.W05评估摇号通知确认单, toReplaceStr);
        }

        /// <summary>
        /// 将方案编号转换为可安全拼入SQL的数字文本
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            // For example, "42" gives "42", while "4a" or null gives NULL; the comparison with
            // NULL matches no row, so the query returns nothing.
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }

        /// <summary>
        ///评估摇号通知确认单 准备数据
        /// </summary>
        /// <param name="ProgId"></param>
        /// <param name="FileListId"></param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                // Unlike the per-slot blocks, an exception from creating the helper or from Read
                // below reaches the outer handler and skips every slot after it.
                IDbOperator dbHelper =
           DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.READ, CommonVariable.ConnectionString);

                #region 方案名称
                try
                {
                    toReplaceStr[0] = biz_ProgramRow.sPragramName.Trim();
                }
                catch
                {
                }
                #endregion
                #region _抽签评估机构_

                sqlstr = @"select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = "
                    + ToSqlId(ProgId); 
                try
                {
                    toReplaceStr[1] = dbHelper.QueryScalar(sqlstr);
                }
                catch
                {
                }
                #endregion
                #region 选定评估机构
                sqlstr = @"select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId ="
                    + ToSqlId(ProgId); 
                try
                {
                    toReplaceStr[2] = dbHelper.QueryScalar(sqlstr);
                }
                catch
                {
                }
                #endregion
                #region 评估机构名称
                //定义评估机构表
                Biz_EvaluateOrga orga = new Biz_EvaluateOrga();

                sqlstr = @"select a.* from  Biz_EvaluateOrga a,Biz_ProgBidOrga b where  b.nOrgaId = a.nOrgaId and bPermited =1 and nProgId = "
                    + ToSqlId(ProgId); 
                // Read loads only the bidding organizations whose bPermited flag is 1 for this
                // program into the typed table.
                orga = (Biz_EvaluateOrga)dbHelper.Read(orga.GetType(), orga._Biz_EvaluateOrga.TableName, sqlstr);
                if (orga._Biz_EvaluateOrga.Rows.Count > 0)
                {
                    int i = 0;
                    foreach (Biz_EvaluateOrga.Biz_EvaluateOrgaRow itemVar in orga._Biz_EvaluateOrga.Rows)
                    {
                        i++;

                        try
                        {
                            // Concatenating onto a null slot treats it as empty, so rows A and B
                            // build "1、A^p2、B^p".
                            toReplaceStr[3] = toReplaceStr[3] + i + "、" + itemVar.sOrgaName.ToString().Trim() + "^p";
                        }
                        catch
                        {
                        }
                    }
                }
                // Dropping the last two characters removes the trailing "^p", which turns
                // "1、A^p2、B^p" into "1、A^p2、B". If no row was found, the slot is still null, and
                // the resulting exception is swallowed.
                try
                {
                    //字符间用换行符分隔，最后一个去除
                    toReplaceStr[3] = toReplaceStr[3].Substring(0, toReplaceStr[3].Length - 2);
                }
                catch
                {
                }
                #endregion
                #region 项目地点
                try
                {
                    toReplaceStr[4] = biz_ProgramRow.sTownVillage.Trim();
                }
                catch
                {
                }
                #endregion
                #region 文件位置
                try
                {
                    toReplaceStr[5] = "示例市土地征收办公室";
                }
                catch
                {
                }
                #endregion
                #region 日期
                try
                {
                    // The blank spaces leave room to write the date by hand.
                    toReplaceStr[6] = "        年    月   日";
                }
                catch
                {
                }
                #endregion




                dbHelper.Dispose();
            }
            catch (Exception Ex)
            {
                // Any uncaught failure is shown as a warning. The slots filled so far are kept,
                // and the constructor still goes on to build the generator.
                MsgHelper.WarnMSG(Ex.Message);
            }
        }
    }
}
