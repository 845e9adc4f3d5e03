/*
 * Fills the replacement strings for the W20 Word template from the database. The constructor sizes
 * toReplaceStr, then GetReplaceStr runs the queries for the program (ProgId) and the accept item
 * (FileListId) and writes each result to a fixed index. Only then is the WordFileGenerator built
 * with the filled array. Each slot is read in its own try/catch, so a missing row or null column
 * leaves just that slot unset. Any other failure reaches the outer catch, which shows a warning.
 */
using System;

namespace Business.TempletOperate
{
    public class W20 : WordTmplet
    {
        public W20( string ProgId, string FileListId)
            : base( ProgId, FileListId)
        {
            // The array is sized to the template array passed with it to WordFileGenerator, so the
            // two line up index by index.
            toReplaceStr = new string[Common.BizVar.W20验收_拆迁验收合格证审批.Length];

            // The array is filled before the generator is created, so the generator receives the
            // finished values.
            GetReplaceStr(ProgId);
            wordTemplet = new Business.FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.W20验收_拆迁验收合格证审批, Common.BizVar.W20验收_拆迁验收合格证审批, toReplaceStr);//打开模板文件
        }

        /// <summary>
        /// Turns an id into a SQL numeric literal. For example, "42" becomes "42" and "abc" becomes
        /// "NULL". A comparison with NULL matches no rows, so a bad id yields an empty read rather
        /// than injected text.
        /// </summary>
        private static string SqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }

        private void GetReplaceStr(string ProgId)
        {
            try
            {
                Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ADODirect, Brinolor.DbLink.CommonVariable.ConnectionString); //实例化DBOperate

                #region 查询解除许可编号

                Common.DataStructure.Biz_Program program = new Common.DataStructure.Biz_Program();
                Common.DataStructure.Biz_AcceptItem acceptItem = new Common.DataStructure.Biz_AcceptItem();

                sqlstr = "SELECT * FROM Biz_AcceptItem WHERE nId = " + SqlId(FileListId);
                // The accept-item row is used again much later for slots 7–13, 16 and 17. If no
                // row was found, all of those slots stay unset through their catches.
                Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow aIRow = (Common.DataStructure.Biz_AcceptItem.Biz_AcceptItemRow)db.DataRowRead(acceptItem.GetType(), acceptItem._Biz_AcceptItem.TableName, sqlstr);

                try
                {
                    // Builds the year and a sequence number padded to three digits. For example,
                    // year Y with number 7 gives "(Y)第007号".
                    toReplaceStr[0] = "(" + aIRow.nLicenseYear.ToString() + ")第" + aIRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch
                { }

                #endregion 查询解除许可编号

                #region  查询拆迁单位

                sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + SqlId(ProgId);

                try
                {
                    toReplaceStr[1] = db.QueryScalar(sqlstr);
                }
                catch
                { } 
           
                #endregion

                #region  查询批准文号

               Common.DataStructure.Biz_LicenseMain licenseMain = new Common.DataStructure.Biz_LicenseMain();
               // Only licence type 1 rows are read for this slot.
               sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + SqlId(ProgId);
               Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow LicenseRow = (Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow)db.DataRowRead(typeof(Common.DataStructure.Biz_LicenseMain), licenseMain._Biz_LicenseMain.TableName, sqlstr);
               
                try
                {
                    // Uses the same number format as slot 0, but without the parentheses around
                    // the year.
                    toReplaceStr[2] = LicenseRow.nLicenseYear.ToString() + "第" + LicenseRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch
                { } 

                #endregion

                #region  查询拆迁监理单位

                sqlstr = "SELECT sOrgaName FROM Biz_BaniOrga a,Biz_Program b WHERE a.nOrgaId = b.nBaniOrgaId AND b.nProgramId = " + SqlId(ProgId);

                try
                {
                    toReplaceStr[3] = db.QueryScalar(sqlstr);
                }
                catch
                {}  

                #endregion

                #region  查询拆迁评估机构

                sqlstr = "SELECT sOrgaName FROM Biz_EvaluateOrga a,Biz_Program b WHERE a.nOrgaId = b.nEvaluateOrgaId AND b.nProgramId = " + SqlId(ProgId);

                try
                {
                    toReplaceStr[4] = db.QueryScalar(sqlstr);
                }
                catch
                { }
 
                #endregion

                #region  查询拆除时间(按最后一次许可证复制)

                // Picks the program's licence row with the largest nMainId, which is the last
                // licence added. Its dates feed slots 5 and 6.
                sqlstr = @"SELECT * 
                                 FROM Biz_LicenseMain 
                                 WHERE nProgramID = " + SqlId(ProgId) + @" AND
                                             nMainId = (SELECT MAX(nMainId) FROM Biz_LicenseMain
                                                               WHERE nProgramID = " + SqlId(ProgId) + ")";
                Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow LicenseInfo = (Common.DataStructure.Biz_LicenseMain.Biz_LicenseMainRow)db.DataRowRead(typeof(Common.DataStructure.Biz_LicenseMain), "biz_LicenseMain", sqlstr);
                try
                {
                    // If LicenseInfo is null, the exception is swallowed and both date slots 5 and
                    // 6 stay unset.
                    toReplaceStr[5] = Brinolor.Common.PanConvert.DateCon.FormatDate(LicenseInfo.dBackoutBegin).ToString("yyyy年M月d日") + "至" + Brinolor.Common.PanConvert.DateCon.FormatDate(LicenseInfo.dBackoutEnd).ToString("yyyy年M月d日") + "止";
                }
                catch
                { }

                #endregion

                #region  查询搬迁时间

                try
                {
                    toReplaceStr[6] = Brinolor.Common.PanConvert.DateCon.FormatDate(LicenseInfo.dMoveBegin).ToString("yyyy年M月d日") + "至" + Brinolor.Common.PanConvert.DateCon.FormatDate(LicenseInfo.dMoveEnd).ToString("yyyy年M月d日") + "止";
                }
                catch
                {}

                #endregion

                #region  查询拆除地点
                try
                {
                    toReplaceStr[7] = aIRow.sCounty.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[8] = aIRow.sTown.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[9] = aIRow.sVillage.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[10] = aIRow.sEast.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[11] = aIRow.sWest.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[12] = aIRow.sSouth.Trim();

                }
                catch { }
                try
                {
                    toReplaceStr[13] = aIRow.sNorth.Trim();
                }
                catch { }

                #endregion

                #region  居民搬迁面积

                sqlstr = "SELECT SUM(dblArea) FROM Biz_ProgramPersonItem WHERE nProgramID = " + SqlId(ProgId);

                try
                {
                    // The scalar query runs twice. An empty result, as from SUM over no rows,
                    // gives "". Otherwise the value is rounded to a whole number, so "123.6" gives
                    // "124平方米".
                    toReplaceStr[14] = db.QueryScalar(sqlstr) == "" ? "" : decimal.Parse(db.QueryScalar(sqlstr)).ToString("F0") + "平方米";
                }
                catch
                { }

                #endregion

                #region  搬迁非生产性用房面积

                sqlstr = "SELECT SUM(dblUseArea) FROM Biz_ProgramOrgaItem WHERE nProgramID = " + SqlId(ProgId);

                try
                {
                    toReplaceStr[15] = db.QueryScalar(sqlstr) == "" ? "" : decimal.Parse(db.QueryScalar(sqlstr)).ToString("F0") + "平方米";
                }
                catch
                { }

                #endregion

                #region  搬迁房屋面积

                try
                {
                    // "F0" rounds to whole square metres, the same as slots 14 and 15.
                    toReplaceStr[16] = aIRow.dblHouseArea.ToString("F0") + "平方米";
                }
                catch
                { }

                #endregion

                #region  搬迁厂房面积

                try
                {
                    toReplaceStr[17] = aIRow.dblFactoryArea.ToString("F0") + "平方米";
                }
                catch
                { }

                #endregion

                #region  项目名称

                // This line has no try/catch. If it throws, control jumps to the outer catch,
                // which skips every later slot and the Dispose calls.
                toReplaceStr[18] = biz_ProgramRow.sPragramName.Trim();

                #endregion

                #region  查询主管部门领导姓名

                Common.DataStructure.Biz_AcceptAudit auditInfo = new Common.DataStructure.Biz_AcceptAudit();

                sqlstr = "SELECT * FROM Biz_AcceptAudit WHERE nAcceptItemId = " + SqlId(FileListId);
                Common.DataStructure.Biz_AcceptAudit.Biz_AcceptAuditRow aARow = (Common.DataStructure.Biz_AcceptAudit.Biz_AcceptAuditRow)db.DataRowRead(auditInfo.GetType(), auditInfo._Biz_AcceptAudit.TableName, sqlstr);

                // Without an audit row, slots 19 through 24 are left unset.
                if (aARow != null)
                {
                    try
                    {
                        toReplaceStr[19] = aARow.sFirstCheck.Trim();
                    }
                    catch
                    { }
                    try
                    {
                        // This slot and slot 23 always get a fixed run of spaces instead of
                        // database data.
                        toReplaceStr[20] = "                   ";
                    }
                    catch
                    { }
                    try
                    {
                        // FormatDate2 returns a string, which is parsed back to a DateTime so it
                        // can be formatted in the template's date style.
                        toReplaceStr[21] = DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(aARow.dFirtCheck)).ToString("yyyy年M月d日");
                    }
                    catch
                    { }
                    try
                    {
                        toReplaceStr[22] = aARow.sThirdCheck.Trim();
                    }
                    catch
                    { }
                    try
                    {
                        toReplaceStr[23] = "                  ";
                    }
                    catch
                    { }
                    try
                    {
                        toReplaceStr[24] = DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(aARow.dThirdCheck)).ToString("yyyy年M月d日");
                    }
                    catch
                    { }
                }
                #endregion
                // Resources are released only on the success path. The outer catch does not
                // dispose them.
                db.Dispose();
                program.Dispose();
                licenseMain.Dispose();
                acceptItem.Dispose();
                auditInfo.Dispose();
            }
            catch (Exception ex)
            {
                // Any uncaught failure is reported as a warning. The constructor still goes on to
                // create the generator with whatever slots were filled.
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
