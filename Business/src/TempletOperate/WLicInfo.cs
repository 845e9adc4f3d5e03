/*
 * Fills the values of the demolition permit (W12拆房许可证) Word template and passes them to a
 * WordFileGenerator. The constructor sizes the array and calls GetReplaceStr, and only then
 * creates the generator. GetReplaceStr normalizes both ids and reads the permit row by FileListId.
 * It then combines fields of that row and of biz_ProgramRow, organization names from scalar
 * lookups, and date ranges from the program's type-1 permit row. It also adds compensation type
 * names, two area sums and a clause chosen by the audit flag. Each slot is written in its own try,
 * so a failed value leaves that slot null.
 */
using System;
using System.Linq;
using Common.Enumerate;
using Common.DataStructure;
using Business.FileGenerator;
namespace Business.TempletOperate
{
    public class WLicInfo : WordTmplet
    {
        public WLicInfo(string ProgId,string FileListId)
            : base(ProgId, FileListId)
        {
            // A new string array starts all null, and unwritten slots reach the generator as null.
            toReplaceStr = new string[Common.BizVar.W12拆房许可证.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum. W12拆房许可证, Common.BizVar.W12拆房许可证, toReplaceStr);
        }
        /// <summary>
        /// Gives plain digits or "NULL" for SQL text: "015" gives "15", while "x1" gives "NULL",
        /// which matches no row in an "=" comparison.
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }
        #region   替换的地方
        private void GetReplaceStr(string ProgId,string FileListId)
        {
            try
            {
                ProgId = ToSqlId(ProgId);
                FileListId = ToSqlId(FileListId);
                Common.DataStructure.Biz_LicenseMain Biz_LicenseMainAdapter = new Common.DataStructure.Biz_LicenseMain();
                Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.CommonVariable.DataActoinMode, Brinolor.DbLink.CommonVariable.ConnectionString);
                // FileListId selects the permit row itself; ProgId is used for the program-level
                // lookups below.
                sqlstr = "SELECT * FROM Biz_LicenseMain a where nMainId ="+FileListId;
                Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow = (Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow)db.DataRowRead(typeof(Common.DataStructure.Biz_LicenseMain), Biz_LicenseMainAdapter._Biz_LicenseMain.TableName, sqlstr);
                // Permit number with the sequence padded to three digits: year 2015 and id 7 give
                // "(2015)第007号".
                try
                {
                    //许可证号
                    toReplaceStr[0] ="("+ biz_LicenseMainRow.nLicenseYear.ToString() + ")第"+ biz_LicenseMainRow.nThisYearLicId.ToString().PadLeft(3,'0') +"号";
                }
                catch
                {
                }
                sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + ProgId;
                try
                {
                    toReplaceStr[1] = db.QueryScalar(sqlstr);
                }
                catch
                { }
                try
                {
                   
                        // The program fields below each get their own try, so a null
                        // biz_ProgramRow or field empties only that slot.
                        toReplaceStr[2] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[3]                 = biz_ProgramRow.sAreaEast.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[4]                       = biz_ProgramRow.sAreaWest.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[5] = biz_ProgramRow.sAreaSouth.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[6] = biz_ProgramRow.sAreaNouth.Trim();
                }
                catch { }
                try
                {
                    // "F0" rounds to a whole number, so 1234.56 prints as "1235".
                    toReplaceStr[7] = biz_ProgramRow.dblAllArea.ToString("F0");
                }
                catch { }
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + ProgId;
                // A second permit row, the program's one with nLicType = 1, supplies the
                // demolition and relocation date ranges for slots 8 and 9.
                Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow2 = (Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow)db.DataRowRead(typeof(Common.DataStructure.Biz_LicenseMain), "biz_LicenseMain", sqlstr);
                try
                {
                    // Each date passes through FormatDate2 and DateTime.Parse and is printed as
                    // "yyyy年M月d日", joined by 至: for example "2015年3月1日至2015年6月30日".
                    toReplaceStr[8] = DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(biz_LicenseMainRow2.dBackoutBegin)).ToString("yyyy年M月d日") + "至" + DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(biz_LicenseMainRow2.dBackoutEnd)).ToString("yyyy年M月d日");
                }
                catch
                { 
                
                }
                try
                {
                    toReplaceStr[9]  = DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(biz_LicenseMainRow2.dMoveBegin)).ToString("yyyy年M月d日") + "至" + DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(biz_LicenseMainRow2.dMoveEnd)).ToString("yyyy年M月d日");
                }
                catch
                { 
                }
                try
                {
                    // The whole years of dblCrossYear go through quantityoUpper plus 年. A fraction
                    // of exactly .5 appends 半. Any other fraction becomes months: 2.25 gives 0.25
                    // × 12 = 3, so 零 and the upper form of 3 and 个月 follow. The inner try keeps
                    // the year text even if the month part fails.
                    toReplaceStr[10]= Brinolor.Common.PanConvert.DateCon.quantityoUpper(Convert.ToInt32(decimal.Truncate(biz_ProgramRow.dblCrossYear))) + "年";
                    try
                    {
                        decimal tstr = biz_ProgramRow.dblCrossYear - decimal.Truncate(biz_ProgramRow.dblCrossYear);
                        if (tstr == .5M)
                            toReplaceStr[10] = toReplaceStr[10] + "半";
                        if (0 != tstr && .5M != tstr)
                        {
                            toReplaceStr[10] = toReplaceStr[10] + "零" + Brinolor.Common.PanConvert.DateCon.quantityoUpper(Convert.ToInt32(tstr * 12)) + "个月";
                        }
                    }
                    catch
                    { 
                    }
                }
                catch
                { 
                }
                sqlstr = "select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + ProgId;
                try
                {
                    toReplaceStr[11] = db.QueryScalar(sqlstr);
                }
                catch { }
                // Slot 12 is the evaluation organization linked through
                // Biz_Program.nEvaluateOrgaId.
                sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + ProgId;
                try
                {
                    toReplaceStr[12] = db.QueryScalar(sqlstr);

                }
                catch { }
                try
                {
                    toReplaceStr[13]= "示范区用地审批中心";
                }
                catch { }
                try
                {
                    toReplaceStr[14] = Convert.ToDateTime(Brinolor.Common.PanConvert.DateCon.FormatDate(biz_LicenseMainRow.dSubDate)).ToString("yyyy年M月d日");
                }                
                catch { }
                try
                {
                    // Same number in upper-case form, padded on the left with '〇' to at least
                    // three characters.
                    toReplaceStr[15]= "(" + Brinolor.Common.PanConvert.DateCon.numtoUpper(biz_LicenseMainRow.nLicenseYear) + ")第" + Brinolor.Common.PanConvert.DateCon.numstroUpper(Convert.ToInt32(biz_LicenseMainRow.nThisYearLicId)).PadLeft(3, '〇') + "号";
                }
                catch { }
                try
                {
                    toReplaceStr[16] = biz_ProgramRow.sPragWhere.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[17]= biz_ProgramRow.sPanDocu.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[18]                = biz_ProgramRow.sDesinDocu.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[19]                 =                biz_ProgramRow.sUseDocu.Trim();
                }
                catch { }
                // Collects the distinct compensation types used by any person or organization item
                // of the program. The id comes from biz_ProgramRow.nProgramId rather than from
                // ProgId.
                sqlstr = @"SELECT * FROM Biz_ExpiationType
                                WHERE nTypeId in (SELECT DISTINCT(a.nExpiationType)
                                                             FROM (SELECT nExpiationType FROM Biz_ProgramPersonItem
                                                                        WHERE nProgramID = " +biz_ProgramRow.nProgramId.ToString()+ @" 
                                                                        UNION
                                                                        SELECT nExpiationType FROM Biz_ProgramOrgaItem
                                                                        WHERE nProgramID = " + biz_ProgramRow.nProgramId.ToString() + ") a)";
                try
                {
                    Common.DataStructure.Biz_ExpiationType biz_ExpiationTypeAdapter = (Common.DataStructure.Biz_ExpiationType)db.Read(typeof(Common.DataStructure.Biz_ExpiationType), "Biz_ExpiationType", sqlstr);
                    foreach (Common.DataStructure.Biz_ExpiationType.Biz_ExpiationTypeRow biz_ExpiationTypeRow in biz_ExpiationTypeAdapter._Biz_ExpiationType.Rows)
                    {
                        // Each name is prefixed with a space, and the next step strips the first
                        // one: rows A and B give " A B" and then "A B". With no rows the slot is
                        // still null, Trim throws, and the catch leaves it null.
                        toReplaceStr[20] = toReplaceStr[20] + " " + biz_ExpiationTypeRow.sTypeName.Trim();
                    }
                    toReplaceStr[20] = string.IsNullOrEmpty(toReplaceStr[20].Trim())? string.Empty:    toReplaceStr[20].Substring(1);
                }
                catch
                { }
                sqlstr = "SELECT SUM(dblArea) FROM Biz_ProgramPersonItem WHERE nProgramID = " + ProgId;
                try
                {
                    // An empty SUM result gives "0平方米"; otherwise the query runs a second time and
                    // its value is formatted by DecimalFormat.
                    toReplaceStr[21] = (db.QueryScalar(sqlstr) == ""?"0":BizComFunction.DecimalFormat(decimal.Parse(db.QueryScalar(sqlstr)))) + "平方米";
                }
                catch { }
                sqlstr = "SELECT SUM(dblUseArea) FROM Biz_ProgramOrgaItem WHERE nProgramID = " + ProgId;
                try
                {
                    toReplaceStr[22] = (db.QueryScalar(sqlstr)==""?"0":BizComFunction.DecimalFormat(decimal.Parse(db.QueryScalar(sqlstr))))  + "平方米";
                }
                catch { }
                try
                {
                    toReplaceStr[23] = biz_LicenseMainRow.sClerk.Trim();
                }
                catch { }
                try
                {
                    toReplaceStr[24] = biz_LicenseMainRow.sSubMan.Trim();
                }
                catch { }
                // otherPart stays 0 when the audit query fails or returns nothing convertible,
                // which selects the first clause.
                int otherPart = 0;
                sqlstr = "SELECT bChecked FROM Biz_LicAudit WHERE nMainId = " + FileListId;
                try
                {
                    otherPart = Convert.ToInt32(db.QueryScalar(sqlstr));

                }
                catch
                { 
                    
                }
                // bChecked 0 picks the clause excluding state-owned-land houses, and 1 picks the
                // clause excluding permits issued by the urban demolition authority; any other
                // value leaves slot 25 null.
                switch (otherPart)
                {
                    case 0:
                        toReplaceStr[25] = "上述范围内国有土地上的房屋拆迁除外，具体门牌号码以征地红线为准";
                        break;
                    case 1:
                        toReplaceStr[25] = "依法应当由城市房屋拆迁行政主管部门核发拆迁许可证的除外，具体门牌号码以征地红线为准";
                        break;
                }
                db.Dispose();
            }
            catch(Exception ex)
            {
                // An exception outside the per-slot catches shows a warning and stops filling, so
                // later slots stay null.
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }
        }
        #endregion
    }
}
