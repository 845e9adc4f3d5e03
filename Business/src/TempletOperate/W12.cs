/*
 * Builds the replacement texts for the house-removal permit template keyed by BizVar.W12拆房许可证 and
 * passes them with the Approval template to a WordFileGenerator. GetReplaceStr reads the license
 * row named by FileListId, the program's nLicType = 1 license row, organisation names joined
 * through Biz_Program, area sums and an audit flag, plus fields of the inherited biz_ProgramRow,
 * writing each result into a fixed slot of toReplaceStr. Nearly every slot has its own try/catch,
 * so a missing row or bad value leaves that slot null while the rest still fill. Only failures
 * outside those blocks, such as opening the database, reach the outer catch, which shows the
 * message as a warning.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Common.DataStructure;
using Common;


namespace Business.TempletOperate
{
    /// <summary>
    /// 房屋动迁许可证
    /// </summary>
    public class W12 : WordTmplet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public W12(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // Slots match the keys of BizVar.W12拆房许可证 by index; this method fills indices 0 to 25.
            toReplaceStr = new string[BizVar.W12拆房许可证.Length];
            GetReplaceStr(ProgId,FileListId);
            wordTemplet = new FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.Approval, BizVar.W12拆房许可证, toReplaceStr);
        }

        /// <summary>
        /// 获取替换当中文本
        /// </summary>
        /// <param name="FileListId">送件清单ID</param>
        private void GetReplaceStr(string ProgId,string FileListId)
        {
            try
            {
                IDbOperator curDb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ProduceAction, Brinolor.DbLink.CommonVariable.ConnectionString);
                // Normalised IDs are spliced into several queries below; a bad ID becomes NULL, so
                // those queries match nothing.
                ProgId = SqlId.Format(ProgId);
                FileListId = SqlId.Format(FileListId);
                Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();
                sqlstr = "SELECT * FROM Biz_LicenseMain a where nMainId =" + FileListId;
                // lmRow is the license row of this submission; it supplies both permit numbers,
                // the approval date, the clerk and the submitter.
                Biz_LicenseMain.Biz_LicenseMainRow lmRow = curDb.DataRowRead(typeof(Biz_LicenseMain), biz_LicenseMain._Biz_LicenseMain.TableName, sqlstr) as Biz_LicenseMain.Biz_LicenseMainRow;
                try
                {
                    // Permit number in Arabic digits: the per-year sequence is left-padded with 0
                    // to three places, so nThisYearLicId 7 gives (nLicenseYear)第007号.
                    this.toReplaceStr[0] = "(" + lmRow.nLicenseYear.ToString() + ")第" + lmRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch { }
                //拆迁人：
                sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + ProgId;
                try
                {
                    // Remover organisation name, reached by joining Biz_Program on nRemoveOrgaId
                    // for this program.
                    this.toReplaceStr[1] = curDb.QueryScalar(sqlstr);
                }
                catch { }
                //安置范围：
                try
                {
                    // Slots 2 to 7 come from the inherited biz_ProgramRow rather than from a query
                    // here; if that row is null each access throws and the slot stays null.
                    this.toReplaceStr[2] = this.biz_ProgramRow.sPragramName.Trim();
                }
                catch { }
                //东至:"
                try
                {
                    this.toReplaceStr[3] = this.biz_ProgramRow.sAreaEast.Trim();
                }
                catch { }
                //西至:
                try
                {
                    this.toReplaceStr[4] = this.biz_ProgramRow.sAreaWest.Trim();
                }
                catch { }
                //南至:
                try
                {
                    this.toReplaceStr[5] = this.biz_ProgramRow.sAreaSouth.Trim();
                }
                catch { }
                //北至:
                try
                {
                    this.toReplaceStr[6] = this.biz_ProgramRow.sAreaNouth.Trim();
                }
                catch { }
                //占地面积总计:
                try
                {
                    // F0 rounds the total area to a whole number, e.g. 1234.6 prints as 1235.
                    this.toReplaceStr[7] = this.biz_ProgramRow.dblAllArea.ToString("F0");
                }
                catch { }

                // The program's nLicType = 1 license row, not the row read by FileListId, supplies
                // the resettlement and moving periods below.
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + ProgId;
                Biz_LicenseMain.Biz_LicenseMainRow lmRow1 = curDb.DataRowRead(typeof(Biz_LicenseMain), "biz_LicenseMain", sqlstr) as Biz_LicenseMain.Biz_LicenseMainRow;
                //安置期限:
                try
                {
                    // Each date passes through DateCon.FormatDate2 and DateTime.Parse, then prints
                    // as yyyy年M月d日 without leading zeros; start and end are joined with 至.
                    this.toReplaceStr[8] =System.DateTime.Parse(DateCon.FormatDate2(lmRow1.dBackoutBegin)).ToString("yyyy年M月d日") + "至" + System.DateTime.Parse(DateCon.FormatDate2(lmRow1.dBackoutEnd)).ToString("yyyy年M月d日");
                }
                catch { }

                //搬迁期限:
                try
                {
                    this.toReplaceStr[9] = System.DateTime.Parse(DateCon.FormatDate2(lmRow1.dMoveBegin)).ToString("yyyy年M月d日") + "至" + System.DateTime.Parse(DateCon.FormatDate2(lmRow1.dMoveEnd)).ToString("yyyy年M月d日");
                }
                catch { }

                //拆迁期限:
                try
                {
                    // Removal period in Chinese: the whole years of dblCrossYear are converted by
                    // DateCon.quantityoUpper and followed by 年, and the fractional part is handled
                    // in the nested block.
                    this.toReplaceStr[10] = DateCon.quantityoUpper(Convert.ToInt32(decimal.Truncate(this.biz_ProgramRow.dblCrossYear))) + "年";
                    try
                    {
                        decimal tmpOverMonthCount = this.biz_ProgramRow.dblCrossYear - decimal.Truncate(this.biz_ProgramRow.dblCrossYear);
                        // A fraction of exactly 0.5 adds 半; any other non-zero fraction becomes
                        // months, e.g. 1.25 leaves 0.25, times 12 gives 3, appended as 零, the
                        // converted 3 and 个月. Convert.ToInt32 rounds, so 0.3 gives 3.6 and then 4.
                        // A zero fraction adds nothing.
                        if (tmpOverMonthCount == new decimal(0.5))
                        { this.toReplaceStr[10] += "半"; }
                        if (new decimal(0) != tmpOverMonthCount && tmpOverMonthCount != new decimal(0.5))
                        { this.toReplaceStr[10] += "零" + DateCon.quantityoUpper(Convert.ToInt32(tmpOverMonthCount * 12)) + "个月"; }
                    }
                    catch { }
                }
                catch { }

                //拆迁经手人:

                sqlstr = "select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + ProgId;
                try
                {
                    // Organisation in nBaniOrgaId, again joined through Biz_Program.
                    this.toReplaceStr[11] = curDb.QueryScalar(sqlstr);
                }
                catch { }
                //拆迁资质等级测评机构
                sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + ProgId;
                try
                {
                    // Evaluation organisation, joined through nEvaluateOrgaId.
                    this.toReplaceStr[12] = curDb.QueryScalar(sqlstr);
                }
                catch { }
                //发证机关
                try
                {
                    // The issuing authority is fixed text, not read from the database.
                    this.toReplaceStr[13] = "某市国土资源局";
                }
                catch { }
               
                //批准日期
                try
                {
                    // The approval date is this license's submission date dSubDate, converted by
                    // DateCon.FormatDate.
                    this.toReplaceStr[14] = DateCon.FormatDate(lmRow.dSubDate).ToString("yyyy年M月d日");
                }
                catch { }
                try
                {
                    // Permit number in Chinese numerals: the year goes through DateCon.numtoUpper
                    // and the sequence through numstroUpper, left-padded with 〇 to three
                    // characters, matching the layout of slot 0.
                    this.toReplaceStr[15] = "(" + DateCon.numtoUpper<decimal>(lmRow.nLicenseYear) + ")第" + DateCon.numstroUpper(Convert.ToInt32(lmRow.nThisYearLicId)).PadLeft(3, '〇') + "号";
                }
                catch { }
                try
                {
                    // Slots 16 to 19 copy further text fields of the program row, trimmed.
                    this.toReplaceStr[16] = this.biz_ProgramRow.sPragWhere.Trim();
                }
                catch { }
                //拆迁范围外：
                try
                {
                    this.toReplaceStr[17] = this.biz_ProgramRow.sPanDocu.Trim();
                }
                catch { }
                try
                {
                    this.toReplaceStr[18] = this.biz_ProgramRow.sDesinDocu.Trim();
                }
                catch { }
                //依法应当：
                try
                {
                    this.toReplaceStr[19] = this.biz_ProgramRow.sUseDocu.Trim();
                }
                catch { }
                //特殊情形
                sqlstr = @"SELECT * FROM Biz_ExpiationType
                                WHERE nTypeId in (SELECT DISTINCT(a.nExpiationType)
                                                             FROM (SELECT nExpiationType FROM Biz_ProgramPersonItem
                                                                        WHERE nProgramID = " + this.biz_ProgramRow.nProgramId.ToString() + @" 
                                                                        UNION
                                                                        SELECT nExpiationType FROM Biz_ProgramOrgaItem
                                                                        WHERE nProgramID = " + this.biz_ProgramRow.nProgramId.ToString() + ") a)";
                try
                {
                    // The query lists every compensation type used by any person item or
                    // organisation item of the program; UNION and DISTINCT keep each type once.
                    Biz_ExpiationType t = (Biz_ExpiationType)curDb.Read(typeof(Biz_ExpiationType), "Biz_ExpiationType", sqlstr);
                    foreach (Biz_ExpiationType.Biz_ExpiationTypeRow taga in t._Biz_ExpiationType.Rows)
                    {
                        this.toReplaceStr[20] += " " + taga.sTypeName.Trim();
                    }
                    // Each name was appended with a leading space, so Substring(1) drops the first
                    // one: ' A B' becomes 'A B'. With no rows the slot is still null, Trim throws,
                    // and the catch leaves it null.
                    toReplaceStr[20] = string.IsNullOrEmpty(toReplaceStr[20].Trim()) ? string.Empty : toReplaceStr[20].Substring(1);
                }
                catch { }
                //临时建设面积：
                sqlstr = "SELECT SUM(dblArea) FROM Biz_ProgramPersonItem WHERE nProgramID = " + ProgId;
                try
                {
                    // Sum of the person items' areas; an empty result prints 0, otherwise the
                    // query runs a second time and its value goes through
                    // BizComFunction.DecimalFormat, with 平方米 appended either way.
                    this.toReplaceStr[21] = (curDb.QueryScalar(sqlstr) == "" ? "0" : BizComFunction.DecimalFormat(decimal.Parse(curDb.QueryScalar(sqlstr)))) + "平方米";
                }
                catch { }
                //永久建设面积
                sqlstr = "SELECT SUM(dblUseArea) FROM Biz_ProgramOrgaItem WHERE nProgramID = " + ProgId;
                try
                {
                    // Same pattern for the organisation items' dblUseArea.
                    this.toReplaceStr[22] = (curDb.QueryScalar(sqlstr) == "" ? "0" : BizComFunction.DecimalFormat(decimal.Parse(curDb.QueryScalar(sqlstr)))) + "平方米";
                }
                catch { }
                //拆迁经手人：
                try
                {
                    this.toReplaceStr[23] = lmRow.sClerk.Trim();
                }
                catch { }
                //送件经办人
                try
                {
                    this.toReplaceStr[24] = lmRow.sSubMan.Trim();
                }
                catch { }

                // state stays 0 when the audit query or the conversion fails, which selects the
                // first wording below.
                int state = 0;
                sqlstr = "SELECT bChecked FROM Biz_LicAudit WHERE nMainId = " + FileListId;
                try
                {
                    state = Convert.ToInt32(curDb.QueryScalar(sqlstr));
                }
                catch { }
                // bChecked 0 and 1 choose between two fixed exclusion sentences; any other value
                // leaves slot 25 null.
                switch (state)
                {
                    case 0: toReplaceStr[25] = "上述范围内国有土地上的房屋拆迁除外，具体门牌号码以征地红线为准"; break;
                    case 1: toReplaceStr[25] = "依法应当由城市房屋拆迁行政主管部门核发拆迁许可证的除外，具体门牌号码以征地红线为准"; break;
                    default: break;

                }
                curDb.Dispose();
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }           
        }
    }
}
