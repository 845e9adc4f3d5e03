/*
 * Gathers the values for a license Word template for one program. These are the program name, the
 * organization, the license number, the construction period of the preceding license and the
 * areas. They also include per-household and per-unit tables with totals, the four site
 * boundaries, and the audit names and dates. The constructor sizes the array to the BizVar key
 * list, fills it in GetReplaceStr, and passes both to a WordFileGenerator. Tables are built column
 * by column: each slot holds one row's value per line, joined by ^p with none after the last.
 * Every value sits in its own try, so a failure leaves only that slot short or null.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Business.FileGenerator;
using Common;
using Common.Enumerate;
using Common.DataStructure;

namespace Business.TempletOperate
{
    public class W15 : WordTmplet
    {
        public W15(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            toReplaceStr = new string[BizVar.W15拆迁许可证延期审批_延期.Length];
            GetReplaceStr(ProgId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.W15拆迁许可证延期审批, BizVar.W15拆迁许可证延期审批_延期, toReplaceStr);
        }

        /// <summary>
        /// Every id put into SQL here goes through this. A parsable integer is written back as
        /// digits; otherwise the result is NULL, so the WHERE clause matches nothing and the
        /// related slots stay empty.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Takes only ProgId. The FileListId used below is the class member, not a parameter of
        /// this method.
        /// </summary>
        private void GetReplaceStr(string ProgId)
        {
            try
            {
                IDbOperator dbOp = DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, DataActionMode.JustQuery, Brinolor.DbLink.CommonVariable.ConnectionString);

                //项目名称
                try
                {
                    // biz_ProgramRow is the program row held by the base class. Slots 0, 4, 5 and
                    // 24–27 all read from it, so a null row leaves all of them null.
                    toReplaceStr[0] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }

                //拆迁组织
                sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + SqlNumber(ProgId);
                try
                {
                    toReplaceStr[1] = dbOp.QueryScalar(sqlstr);
                }
                catch { }

                //许可证编号
                Biz_LicenseMain licMain = new Biz_LicenseMain();
                // Finds this program's license main row with nLicType = 1. The returned id goes
                // into the next query as is, without SqlNumber.
                string mainId = dbOp.QueryScalar("SELECT nMainId FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + SqlNumber(ProgId));
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + mainId;
                Biz_LicenseMain.Biz_LicenseMainRow licMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)dbOp.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
                try
                {
                    // License number text: the year in parentheses, then the yearly serial padded
                    // to three digits, so serial 7 gives "(<year>)第007号".
                    toReplaceStr[2] = "(" + licMainRow.nLicenseYear.ToString() + ")第" + licMainRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch { }

                //施工期限
                sqlstr = @"SELECT *
                                 FROM Biz_LicenseMain
                                 WHERE nLicenseId =
                                             (SELECT   MAX(nLicenseId) AS Expr1
                                               FROM     Biz_LicenseMain
                                               WHERE    (nMainId < " + SqlNumber(FileListId) + ") AND (nProgramID = " + SqlNumber(ProgId) + "))";
                // Picks the row with the highest nLicenseId among this program's license rows
                // whose nMainId is below FileListId. With rows (nLicenseId 10, nMainId 3) and
                // (nLicenseId 12, nMainId 5) and FileListId 6, row 12 is used, so the period shown
                // belongs to an earlier license record.
                Biz_LicenseMain.Biz_LicenseMainRow lastLicRow = (Biz_LicenseMain.Biz_LicenseMainRow)dbOp.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
                try
                {
                    // Both dates go through DateCon.FormatDate2 and DateTime.Parse and are printed
                    // as yyyy.M.d joined by ―. If either one fails, the whole slot stays null.
                    toReplaceStr[3] = DateTime.Parse(DateCon.FormatDate2(lastLicRow.dBackoutBegin)).ToString("yyyy.M.d") + "―" + DateTime.Parse(DateCon.FormatDate2(lastLicRow.dBackoutEnd)).ToString("yyyy.M.d");
                }
                catch { }

                //改变房屋面积
                try
                {
                    // The total and residential areas come from the program row through
                    // DecimalFormat. The per-row and summed areas below use ShowBigDecimal
                    // instead.
                    toReplaceStr[4] = BizComFunction.DecimalFormat(biz_ProgramRow.dblAllArea);
                }
                catch { }

                //其中 住宅面积
                try
                {
                    toReplaceStr[5] = BizComFunction.DecimalFormat(biz_ProgramRow.dblUseArea);
                }
                catch { }

                //个人户 社、镇、村名、门前
                Biz_ProgramPersonItem personItem = new Biz_ProgramPersonItem();
                sqlstr = "SELECT * FROM Biz_ProgramPersonItem WHERE nProgramID = " + SqlNumber(ProgId);
                personItem = (Biz_ProgramPersonItem)dbOp.Read(personItem.GetType(), personItem._Biz_ProgramPersonItem.TableName, sqlstr);
                // Slots 6–14 are touched only when at least one household row exists. Otherwise
                // they all stay null, including the totals, rather than showing 0.
                if (personItem._Biz_ProgramPersonItem.Rows.Count > 0)
                {
                    decimal totalDor = 0;                                                           //  门前总户数
                    decimal totalArea = 0;                                                          //  总面积
                    for (int i = 0; i < personItem._Biz_ProgramPersonItem.Rows.Count; i++)
                    {
                        Biz_ProgramPersonItem.Biz_ProgramPersonItemRow personItemRow = (Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)personItem._Biz_ProgramPersonItem.Rows[i];
                        //社    
                        try
                        {
                            // Comparing i with Rows.Count - 1 puts ^p after every entry but the
                            // last, so rows "A", "B", "C" give "A^pB^pC". The first append to a
                            // null slot works because C# string + treats null as empty.
                            toReplaceStr[6] = toReplaceStr[6] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? personItemRow.sCounty.Trim() : personItemRow.sCounty.Trim() + "^p");
                        }
                        catch { }

                        //镇     
                        try
                        {
                            // A row whose field throws, such as a typed-row accessor on a DBNull
                            // column, adds nothing here. This column can then be shorter than the
                            // others, and its later lines no longer line up with theirs.
                            toReplaceStr[7] = toReplaceStr[7] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? personItemRow.sTown.Trim() : personItemRow.sTown.Trim() + "^p");
                        }
                        catch { }

                        //村 居委会名
                        try
                        {
                            toReplaceStr[8] = toReplaceStr[8] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? personItemRow.sVillage.Trim() : personItemRow.sVillage.Trim() + "^p");
                        }
                        catch { }

                        //  门前户数
                        try
                        {
                            toReplaceStr[9] = toReplaceStr[9] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? personItemRow.nDoorNum.ToString() : personItemRow.nDoorNum.ToString() + "^p");
                        }
                        catch { }

                        //  住宅面积
                        try
                        {
                            toReplaceStr[10] = toReplaceStr[10] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? BizComFunction.ShowBigDecimal(personItemRow.dblArea) : BizComFunction.ShowBigDecimal(personItemRow.dblArea) + "^p");
                        }
                        catch { }

                        //  补偿方式
                        try
                        {
                            // Convert.ToInt32 ensures only an integer reaches the lookup SQL. The
                            // conditional evaluates one branch, so one lookup query runs per row.
                            int TypeId = Convert.ToInt32(personItemRow.nExpiationType);
                            string sqlstr2 = "SELECT sTypeName FROM Biz_ExpiationType WHERE nTypeId = " + TypeId.ToString();
                            toReplaceStr[11] = toReplaceStr[11] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? dbOp.QueryScalar(sqlstr2).Trim() : dbOp.QueryScalar(sqlstr2).Trim() + "^p");
                        }
                        catch { }

                        //  备注
                        try
                        {
                            toReplaceStr[12] = toReplaceStr[12] + (i == personItem._Biz_ProgramPersonItem.Rows.Count - 1 ? personItemRow.sMemo.Trim() : personItemRow.sMemo.Trim() + "^p");
                        }
                        catch { }

                        // Each total is added up in its own try block, so a null area or door
                        // count only leaves that row out of that total.
                        try
                        {
                            totalDor += personItemRow.nDoorNum;
                        }
                        catch { }
                        try
                        {
                            totalArea += personItemRow.dblArea;
                        }
                        catch { }
                    }

                    //  合计门牌
                    try
                    {
                        // The decimal sum of door counts, e.g. rows with 3 and 5 give "8".
                        toReplaceStr[13] = totalDor.ToString();
                    }
                    catch { }

                    //  合计住宅面积
                    try
                    {
                        toReplaceStr[14] = BizComFunction.ShowBigDecimal(totalArea);
                    }
                    catch { }
                }

                //单位户 社、镇、村名、门前
                Biz_ProgramOrgaItem orgaItem = new Biz_ProgramOrgaItem();
                sqlstr = "SELECT * FROM Biz_ProgramOrgaItem WHERE nProgramID = " + SqlNumber(ProgId);
                orgaItem = (Biz_ProgramOrgaItem)dbOp.Read(orgaItem.GetType(), orgaItem._Biz_ProgramOrgaItem.TableName, sqlstr);
                // Same guard for unit rows: with none, slots 15–23 all stay null.
                if (orgaItem._Biz_ProgramOrgaItem.Rows.Count > 0)
                {
                    decimal totalArea = 0;                                                         //  总面积
                    decimal useArea = 0;                                                           //  使用面积
                    for (int i = 0; i < orgaItem._Biz_ProgramOrgaItem.Rows.Count; i++)
                    {
                        Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow orgaItemRow = (Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)orgaItem._Biz_ProgramOrgaItem.Rows[i];
                        //单位名
                        try
                        {
                            toReplaceStr[15] = toReplaceStr[15] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? orgaItemRow.sGroundUsingOrga.Trim() : orgaItemRow.sGroundUsingOrga.Trim() + "^p");
                        }
                        catch { }

                        //区数     
                        try
                        {
                            toReplaceStr[16] = toReplaceStr[16] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? orgaItemRow.sCounty.Trim() : orgaItemRow.sCounty.Trim() + "^p");
                        }
                        catch { }

                        //  楼层
                        try
                        {
                            toReplaceStr[17] = toReplaceStr[17] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? orgaItemRow.nGroundLevel.ToString() : orgaItemRow.nGroundLevel.ToString() + "^p");
                        }
                        catch { }

                        //  建筑面积
                        try
                        {
                            toReplaceStr[18] = toReplaceStr[18] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? BizComFunction.ShowBigDecimal(orgaItemRow.dblAllArea) : BizComFunction.ShowBigDecimal(orgaItemRow.dblAllArea) + "^p");
                        }
                        catch { }

                        //  使用面积
                        try
                        {
                            toReplaceStr[19] = toReplaceStr[19] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? BizComFunction.ShowBigDecimal(orgaItemRow.dblUseArea) : BizComFunction.ShowBigDecimal(orgaItemRow.dblUseArea) + "^p");
                        }
                        catch { }

                        //  建设规划书
                        try
                        {
                            toReplaceStr[20] = toReplaceStr[20] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? orgaItemRow.sCertificateNo.Trim() : orgaItemRow.sCertificateNo.Trim() + "^p");
                        }
                        catch { }

                        //  补偿方式
                        try
                        {
                            int TypeId = Convert.ToInt32(orgaItemRow.nExpiationType);
                            string sqlstr2 = "SELECT sTypeName FROM Biz_ExpiationType WHERE nTypeId = " + TypeId.ToString();
                            toReplaceStr[21] = toReplaceStr[21] + (i == orgaItem._Biz_ProgramOrgaItem.Rows.Count - 1 ? dbOp.QueryScalar(sqlstr2).Trim() : dbOp.QueryScalar(sqlstr2).Trim() + "^p");
                        }
                        catch { }

                        // The sums add the raw decimal values. ShowBigDecimal formatting is
                        // applied only to the finished totals at slots 22 and 23.
                        try
                        {
                            totalArea += orgaItemRow.dblAllArea;
                        }
                        catch { }
                        try
                        {
                            useArea += orgaItemRow.dblUseArea;
                        }
                        catch { }
                    }

                    //  合计建筑面积
                    try
                    {
                        toReplaceStr[22] = BizComFunction.ShowBigDecimal(totalArea);
                    }
                    catch { }

                    //  合计使用面积
                    try
                    {
                        toReplaceStr[23] = BizComFunction.ShowBigDecimal(useArea);
                    }
                    catch { }
                }

                //东边界
                try
                {
                    // The four boundary slots are trimmed text from the program row, read under
                    // their names as they stand, including sAreaNouth.
                    toReplaceStr[24] = biz_ProgramRow.sAreaEast.Trim();
                }
                catch { }

                //西边界
                try
                {
                    toReplaceStr[25] = biz_ProgramRow.sAreaWest.Trim();
                }
                catch { }

                //南边界
                try
                {
                    toReplaceStr[26] = biz_ProgramRow.sAreaSouth.Trim();
                }
                catch { }

                //北边界
                try
                {
                    toReplaceStr[27] = biz_ProgramRow.sAreaNouth.Trim();
                }
                catch { }

                //初审人
                Biz_LicAudit licAudit = new Biz_LicAudit();
                // The audit row is looked up by nMainId = FileListId, the same id the period query
                // above uses as its upper bound.
                sqlstr = "SELECT * FROM Biz_LicAudit WHERE nMainId = " + SqlNumber(FileListId);
                Biz_LicAudit.Biz_LicAuditRow LicAuditRow = (Biz_LicAudit.Biz_LicAuditRow)dbOp.DataRowRead(typeof(Biz_LicAudit), licAudit._Biz_LicAudit.TableName, sqlstr);
                // Slots 28, 30, 31 and 33 are filled from this row. Slots 29 and 32 are not set
                // anywhere in this method and stay null.
                if (LicAuditRow != null)
                {
                    try
                    {
                        toReplaceStr[28] = LicAuditRow.sFirstCheck.Trim();
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[30] = DateTime.Parse(DateCon.FormatDate2(LicAuditRow.dFirtCheck)).ToString("yyyy年M月d日");
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[31] = LicAuditRow.sThirdCheck.Trim();
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[33] = DateTime.Parse(DateCon.FormatDate2(LicAuditRow.dThird)).ToString("yyyy年M月d日");
                    }
                    catch { }
                }
                // Releases the query operator and the typed datasets created above. This is
                // reached only when nothing has escaped to the outer catch.
                dbOp.Dispose();
                licMain.Dispose();
                personItem.Dispose();
                orgaItem.Dispose();
                licAudit.Dispose();
            }
            catch (Exception ex)
            {
                // Shows the error text as a warning instead of throwing. The constructor then
                // still builds the generator with the slots filled before the failure.
                MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
