/*
 * Builds the text that fills one Word template. The constructor sizes toReplaceStr from
 * BizVar.W08核发许可证审批表, and GetReplaceStr fills its slots from the project, its type-1 licence, its
 * person and organisation items and its audit record. Only then is the WordFileGenerator created,
 * with both arrays. Nearly every assignment sits in its own empty catch, so a missing row or a
 * null column leaves just that slot null while the rest still fill. Multi-row sections join one
 * value per row, with ^p between rows.
 */
using System;
using Business.FileGenerator;
using GarveVik.WinFormCtl.Windows.Forms;
using Common;

using Common.DataStructure;
using Brinolor.DbLink;

using System.Windows.Forms;
using Common.Enumerate;
using Brinolor.Common.PanConvert;

namespace Business.TempletOperate
{
    public class W08:WordTmplet
    {
        public W08(string ProgId,string FileListId)
            : base(ProgId,FileListId)
        {
            // The array is sized before GetReplaceStr runs because every fill writes by index. The
            // generator is built last so that it receives the filled array.
            toReplaceStr = new string[BizVar.W08核发许可证审批表.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.核发许可证_审批表, BizVar.W08核发许可证审批表, toReplaceStr);
        }

        private void GetReplaceStr(string ProgId, string FileListId)
        {
            // Both ids are round-tripped through Int64, so a non-numeric id throws FormatException
            // out of the constructor before any query, and "007" becomes "7".
            ProgId = Convert.ToInt64(ProgId).ToString();
            FileListId = Convert.ToInt64(FileListId).ToString();
            IDbOperator DbO = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
            
            //拆除单位
            sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + ProgId;
            // The join keeps only the organisation linked to this project; any failure of the
            // query leaves slot 0 null.
            try { toReplaceStr[0] = DbO.QueryScalar(sqlstr); }
            catch {  }
            //项目名称
            try { toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim(); }
            catch { }

            //拆除施工队伍
            sqlstr = "select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + ProgId;
            try { toReplaceStr[2] = DbO.QueryScalar(sqlstr); }
            catch {  }

            //评估单位
            sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + ProgId;
            try { toReplaceStr[3] = DbO.QueryScalar(sqlstr); }
            catch {  }

            //建筑总面积
            try { toReplaceStr[4] = BizComFunction.DecimalFormat(biz_ProgramRow.dblAllArea); }
            catch { }

            //占地面积
            try { toReplaceStr[5] = BizComFunction.DecimalFormat(biz_ProgramRow.dblUseArea); }
            catch { }

            //发放的后退红线始止时间
            sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + ProgId;
            // This read is outside any try, so a failing query propagates out of the constructor.
            // If licMainRow is null, each of the four date reads below throws and is caught,
            // leaving slots 6 to 9 null.
            Biz_LicenseMain.Biz_LicenseMainRow licMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)DbO.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
            // Each date goes through DateCon.FormatDate2 and then DateTime.Parse. It prints as
            // year, month and day without leading zeros, each followed by 年, 月 or 日. A value that
            // either step cannot handle leaves its slot null.
            try { toReplaceStr[6] = DateTime.Parse(DateCon.FormatDate2(licMainRow.dBackoutBegin)).ToString("yyyy年M月d日"); }
            catch { }
            try { toReplaceStr[7] = DateTime.Parse(DateCon.FormatDate2(licMainRow.dBackoutEnd)).ToString("yyyy年M月d日"); }
            catch { }
            //发放的拆除时间
            try { toReplaceStr[8] = DateTime.Parse(DateCon.FormatDate2(licMainRow.dMoveBegin)).ToString("yyyy年M月d日"); }
            catch { }
            try { toReplaceStr[9] = DateTime.Parse(DateCon.FormatDate2(licMainRow.dMoveEnd)).ToString("yyyy年M月d日"); }
            catch { }
            //屋主
            Biz_ProgramPersonItem biz_ProgramPersonItem = new Biz_ProgramPersonItem();
            sqlstr = "SELECT * FROM " + biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName;
            sqlstr += " WHERE " + biz_ProgramPersonItem._Biz_ProgramPersonItem.nProgramIDColumn;
            sqlstr += " = " + ProgId;
            // Like the licence read, this Read is not guarded, so a query failure propagates out
            // of the constructor.
            biz_ProgramPersonItem = (Biz_ProgramPersonItem)DbO.Read(biz_ProgramPersonItem.GetType(), biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName, sqlstr);
            if (biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count > 0)
            {
                // These totals cover the whole person list and are written to slots 17 and 18
                // after the loop. They stay unset when the project has no person rows.
                decimal allNum = 0;
                decimal allArea = 0;
                for (int i = 0; i < biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count; i++)
                {
                    Biz_ProgramPersonItem.Biz_ProgramPersonItemRow biz_ProgramPersonItemRow = (Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows[i];

                    //拆除（补偿）户口所在镇区
                    try { toReplaceStr[10] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? biz_ProgramPersonItemRow.sCounty.Trim() : biz_ProgramPersonItemRow.sCounty.Trim() + "^p"); }
                    catch { }
                    //拆除（补偿）户口所在街道或乡
                    try { toReplaceStr[11] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? biz_ProgramPersonItemRow.sTown.Trim() : biz_ProgramPersonItemRow.sTown.Trim() + "^p"); }
                    catch { }
                    //拆除（补偿）户口所在村
                    try { toReplaceStr[12] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? biz_ProgramPersonItemRow.sVillage.Trim() : biz_ProgramPersonItemRow.sVillage.Trim() + "^p"); }
                    catch { }

                    //拆迁户数
                    try { toReplaceStr[13] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? biz_ProgramPersonItemRow.nDoorNum.ToString() : biz_ProgramPersonItemRow.nDoorNum.ToString() + "^p"); }
                    catch { }
                    //建筑面积
                    try { toReplaceStr[14] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? BizComFunction.ShowBigDecimal(biz_ProgramPersonItemRow.dblArea) : BizComFunction.ShowBigDecimal(biz_ProgramPersonItemRow.dblArea) + "^p"); }
                    catch { }
                    //补偿方式
                    sqlstr = "SELECT sTypeName FROM Biz_ExpiationType WHERE nTypeId = " + biz_ProgramPersonItemRow.nExpiationType.ToString();
                    // Each row runs its own type-name lookup. Only one branch of the ternary runs,
                    // so there is one query per row.
                    try { toReplaceStr[15] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? DbO.QueryScalar(sqlstr) : DbO.QueryScalar(sqlstr) + "^p"); }
                    catch { }
                    //说明
                    try { toReplaceStr[16] += ((i == biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows.Count - 1) ? biz_ProgramPersonItemRow.sMemo.Trim() : biz_ProgramPersonItemRow.sMemo.Trim() + "^p"); }
                    catch { }                  
                    // A null count or area is skipped in the sums.
                    try { allNum += biz_ProgramPersonItemRow.nDoorNum; }
                    catch { }
                    try { allArea += biz_ProgramPersonItemRow.dblArea; }
                    catch { }
                }
                // F0 prints the decimal sum with no fraction digits, so rows of 3 and 4 households
                // give "7".
                try { toReplaceStr[17] = allNum.ToString("F0"); }
                catch { }
                // ShowBigDecimal formats the total the same way as the per-row areas in slot 14.
                try { toReplaceStr[18] = BizComFunction.ShowBigDecimal(allArea); }
                catch { }
            }
            //单位
            Biz_ProgramOrgaItem biz_ProgramOrgaItem = new Biz_ProgramOrgaItem();
            sqlstr = "SELECT * FROM " + biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName;
            sqlstr += " WHERE " + biz_ProgramOrgaItem._Biz_ProgramOrgaItem.nProgramIDColumn.ColumnName;
            sqlstr += " = " + ProgId;
            biz_ProgramOrgaItem = (Biz_ProgramOrgaItem)DbO.Read(biz_ProgramOrgaItem.GetType(), biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName, sqlstr);
            // This follows the same pattern as the person list. Slots 19 to 25 collect one
            // ^p-joined entry per organisation row. Slots 26 and 27 take the building and land
            // area totals, which stay unset when there are no rows.
            if (biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count > 0)
            {
                decimal allArea = 0;
                decimal allUseArea = 0;
                for (int i = 0; i < biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count; i++)
                {
                    Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow biz_ProgramOrgaItemRow = (Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows[i];
                    //单位名称
                    try { toReplaceStr[19] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? biz_ProgramOrgaItemRow.sGroundUsingOrga.Trim() : biz_ProgramOrgaItemRow.sGroundUsingOrga.Trim() + "^p"); }
                    catch { }
                    //房屋坐落
                    try { toReplaceStr[20] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? biz_ProgramOrgaItemRow.sVillage.Trim() : biz_ProgramOrgaItemRow.sVillage.Trim() + "^p"); }
                    catch { }
                    //层数
                    try { toReplaceStr[21] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? biz_ProgramOrgaItemRow.nGroundLevel.ToString() : biz_ProgramOrgaItemRow.nGroundLevel.ToString() + "^p"); }
                    catch { }
                    //建筑面积
                    try { toReplaceStr[22] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? BizComFunction.ShowBigDecimal(biz_ProgramOrgaItemRow.dblAllArea) : BizComFunction.ShowBigDecimal(biz_ProgramOrgaItemRow.dblAllArea) + "^p"); }
                    catch { }
                    //占地面积
                    try { toReplaceStr[23] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? BizComFunction.ShowBigDecimal(biz_ProgramOrgaItemRow.dblUseArea) : BizComFunction.ShowBigDecimal(biz_ProgramOrgaItemRow.dblUseArea) + "^p"); }
                    catch { }
                    //证书
                    try { toReplaceStr[24] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? biz_ProgramOrgaItemRow.sCertificateNo.Trim() : biz_ProgramOrgaItemRow.sCertificateNo.Trim() + "^p"); }
                    catch { }
                    //补偿方式
                    sqlstr = "SELECT sTypeName FROM Biz_ExpiationType WHERE nTypeId = " + biz_ProgramOrgaItemRow.nExpiationType.ToString();
                    // The shared sqlstr is overwritten for each row; a failed lookup leaves that
                    // row out of slot 25 only.
                    try { toReplaceStr[25] += ((i == biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows.Count - 1) ? DbO.QueryScalar(sqlstr) : DbO.QueryScalar(sqlstr) + "^p"); }
                    catch { }
                    try { allArea += biz_ProgramOrgaItemRow.dblAllArea; }
                    catch { }
                    try { allUseArea += biz_ProgramOrgaItemRow.dblUseArea; }
                    catch { }
                }
                try { toReplaceStr[26] = BizComFunction.ShowBigDecimal(allArea); }
                catch { }
                try { toReplaceStr[27] = BizComFunction.ShowBigDecimal(allUseArea); }
                catch { }
            }
            //项目拆除位置东南西北面
            try { toReplaceStr[28] = biz_ProgramRow.sAreaEast.Trim(); }
            catch { }
            try { toReplaceStr[29] = biz_ProgramRow.sAreaWest.Trim(); }
            catch { }
            try { toReplaceStr[30] = biz_ProgramRow.sAreaSouth.Trim(); }
            catch { }
            try { toReplaceStr[31] = biz_ProgramRow.sAreaNouth.Trim(); }
            catch { }
            //初审复审人员名单
            Biz_LicAudit biz_LicAudit = new Biz_LicAudit();
            sqlstr = "SELECT * FROM " + biz_LicAudit._Biz_LicAudit.TableName;
            sqlstr += " WHERE " + biz_LicAudit._Biz_LicAudit.nMainIdColumn.ColumnName;
            sqlstr += " = " + FileListId;
            // The audit record is found by FileListId, not by the project id. The null check skips
            // slots 32 to 35 together when no record exists.
            Biz_LicAudit.Biz_LicAuditRow biz_LicAuditRow = (Biz_LicAudit.Biz_LicAuditRow)DbO.DataRowRead(typeof(Biz_LicAudit), biz_LicAudit._Biz_LicAudit.TableName, sqlstr);
            if (biz_LicAuditRow != null)
            {
                try {toReplaceStr[32] = biz_LicAuditRow.sFirstCheck.Trim(); }
                catch { }
                // The dates use the same FormatDate2 and Parse path as slots 6 to 9.
                try { toReplaceStr[33] = DateTime.Parse(DateCon.FormatDate2(biz_LicAuditRow.dFirtCheck)).ToString("yyyy年M月d日"); }
                catch { }
                try { toReplaceStr[34] = biz_LicAuditRow.sThirdCheck.Trim(); }
                catch { }
                try { toReplaceStr[35] = DateTime.Parse(DateCon.FormatDate2(biz_LicAuditRow.dThird)).ToString("yyyy年M月d日"); }
                catch { }
            }
            DbO.Dispose();
        }
    }
}
