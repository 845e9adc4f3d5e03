/*
 * Fills the dynamic-inspection report for a demolition site from one Biz_ConstructDynamicCheck row
 * chosen by CheckId. The constructor takes only CheckId, so the parameterless base constructor
 * runs, and GetReplaceStr reads the program itself: one joined query gives project name, remover
 * organisation, permit number and area fields, and a second gives the construction organisation,
 * its level and contacts. Slot 14 becomes a checklist of every item with bvoid <> 0, ticked when
 * its id appears in the check's comma-separated sCheckInfo. The filled array then goes with the
 * key list to a WordFileGenerator for the Word03DongTai template.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using System.Data;
using Common.DataStructure;
using Common;


namespace Business.TempletOperate
{
    /// <summary>
    /// 房屋拆除工地动态检查报表
    /// </summary>
    public class W23 : WordTmplet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public W23(string CheckId)
        {
            // Slots pair by index with the keys of BizVar.W23房屋拆除工地动态检查报表; indices 0 to 16 are
            // filled.
            toReplaceStr = new string[BizVar.W23房屋拆除工地动态检查报表.Length];
            GetReplaceStr(CheckId);
            wordTemplet = new FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.Word03DongTai, BizVar.W23房屋拆除工地动态检查报表, toReplaceStr);
        }

        /// <summary>
        /// 获取替换当中文本
        /// </summary>
        /// <param name="CheckId">动态检查ID</param>
        private void GetReplaceStr(string CheckId)
        {
            try
            {
                IDbOperator curDb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ProduceAction, Brinolor.DbLink.CommonVariable.ConnectionString);
                // CheckId is spliced into the query, so it is normalised first; a non-numeric
                // value becomes NULL and matches no check.
                CheckId = SqlId.Format(CheckId);

                string sqlstr = "SELECT * FROM Biz_ConstructDynamicCheck WHERE nid = " + CheckId;
                // The check row drives the rest: its date, program id, own id, item list and the
                // two free-text fields.
                Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow Check = (Biz_ConstructDynamicCheck.Biz_ConstructDynamicCheckRow)curDb.DataRowRead(typeof(Biz_ConstructDynamicCheck), "Biz_ConstructDynamicCheck", sqlstr);
                try
                {
                    this.toReplaceStr[0] = DateCon.FormatDate(Check.dCheckDate).ToString("yyyy年M月d日");
                }
                catch { }
                sqlstr = @"SELECT a.nProgramId,a.sPragramName,b.sOrgaName AS RemoveOrga,c.nLicenseYear,c.nThisYearLicId,
                                        a.dblAllArea,a.dblUseArea,a.sAreaEast,a.sAreaSouth,a.sAreaWest,a.sAreaNouth
                             FROM Biz_Program a,Biz_RemoveOrga b,Biz_LicenseMain c
                             WHERE a.nRemoveOrgaId = b.nOrgaId AND a.nProgramId = c.nProgramID 
                                         AND c.nLicType = 1 AND a.nProgramId = " + Check.nProgId.ToString();
                DataRow biz_ProgramRow = curDb.DataRowRead(sqlstr);
                // The inner joins need a remover organisation and a type-1 license for the
                // program; without a row slots 1 to 13 are all skipped.
                if (biz_ProgramRow != null)
                {
                    try
                    {
                        toReplaceStr[1] = biz_ProgramRow["sPragramName"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[2] = biz_ProgramRow["RemoveOrga"].ToString();
                    }
                    catch { }
                    try
                    {
                        // Full permit number with the fixed prefix; sequence 5 gives 第005号.
                        this.toReplaceStr[3] = "某土资拆许字(" + biz_ProgramRow["nLicenseYear"].ToString() + ")第" + biz_ProgramRow["nThisYearLicId"].ToString().Trim().PadLeft(3, '0') + "号";
                    }
                    catch { }
                    try
                    {
                        // Areas print with plain ToString, so no rounding or unit is applied.
                        this.toReplaceStr[4] = biz_ProgramRow["dblAllArea"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[5] = biz_ProgramRow["dblUseArea"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[6] = biz_ProgramRow["sAreaEast"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[7] = biz_ProgramRow["sAreaSouth"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[8] = biz_ProgramRow["sAreaWest"].ToString();
                    }
                    catch { }
                    try
                    {
                        this.toReplaceStr[9] = biz_ProgramRow["sAreaNouth"].ToString();
                    }
                    catch { }
                    // Joins five tables to find, for this check's construction organisation and
                    // program, the contact person, the organisation name, its level name and its
                    // representative.
                    sqlstr = @"SELECT e.sPersonName,e.sTel AS FirstTel,f.nOrgaId,f.sOrgaName AS ConstructOrga,f.sRepresentative,
                                            f.sTel AS SecondTel,g.sLevelName
                                FROM Biz_ProgramConstructOrgas d,Biz_ConstructOrgaPerson e,Biz_ConstructOrga f,Biz_OrgaLevel g,Biz_ConstructDynamicCheck h
                                WHERE d.nPersonId = e.nPersonId AND d.nOrgaId = f.nOrgaId AND e.nOrgaId = f.nOrgaId 
                                           AND f.nOrgaId = h.nConstructOrgaId AND f.nLevel = g.nLevelId
                                           AND d.nProgramId = h.nProgId
                                           AND h.nId = " + Check.nid.ToString();
                    DataRow biz_ConstructorRow = curDb.DataRowRead(sqlstr);
                    try
                    {
                        // Name and phone are joined by one space; if the query returns no row,
                        // each of slots 10 to 13 throws and stays null.
                        toReplaceStr[10] = biz_ConstructorRow["sPersonName"].ToString() + " " + biz_ConstructorRow["FirstTel"].ToString();
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[11] = biz_ConstructorRow["ConstructOrga"].ToString();
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[12] = biz_ConstructorRow["sLevelName"].ToString();
                    }
                    catch { }
                    try
                    {
                        toReplaceStr[13] = biz_ConstructorRow["sRepresentative"].ToString() + " " + biz_ConstructorRow["SecondTel"].ToString();
                    }
                    catch { }
                }

                //施工动态检查项目
                try
                {
                    // sCheckInfo holds item ids separated by commas; empty entries are dropped, so
                    // '3,,7' yields 3 and 7.
                    string[] saItems = Check.sCheckInfo.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    sqlstr = "SELECT * FROM Biz_ConstructDynamicCheckItem WHERE bvoid <> 0";
                    Biz_ConstructDynamicCheckItem ckItems = (Biz_ConstructDynamicCheckItem)curDb.Read(typeof(Biz_ConstructDynamicCheckItem), "Biz_ConstructDynamicCheckItem", sqlstr);
                    if (null!=ckItems._Biz_ConstructDynamicCheckItem)
                    {
                        foreach (Biz_ConstructDynamicCheckItem.Biz_ConstructDynamicCheckItemRow it in ckItems._Biz_ConstructDynamicCheckItem.Rows)
                        {
                            // Each item starts as □ and becomes √ once its nid matches any id from
                            // sCheckInfo; a non-numeric entry makes Convert.ToInt32 throw, leaving
                            // slot 14 only partly built.
                            string tmpstring = "□";
                            for (int i = 0; i < saItems.GetLength(0); i++)
                            {
                                if (Convert.ToInt32(saItems[i]) == Convert.ToInt32(it.nid))
                                {
                                    tmpstring = "√"; break;
                                }
                            }
                            // Items are joined by '; ', so with A unticked and B ticked the text
                            // reads '□A; √B; '.
                            this.toReplaceStr[14] += tmpstring + it.sName.Trim() + "; ";
                        }
                        // Dropping the last character removes only the final space, so the text
                        // ends with ';'. If no item row was appended the slot is null, this
                        // throws, and it stays null.
                        toReplaceStr[14] = toReplaceStr[14].Substring(0, toReplaceStr[14].Length - 1);
                    }
                }
                catch { }
                //存在问题
                try
                {
                    this.toReplaceStr[15] = Check.sHowDis.Trim();
                }
                catch { }
                //处理意见
                try
                {
                    this.toReplaceStr[16] = Check.sPersons.Trim();
                }
                catch { }
                curDb.Dispose();
            }
            catch (Exception ex)
            {
                // Failures outside the per-slot blocks, such as opening the database or reading
                // the check row's program id, land here as a warning; the generator is still built
                // from the slots filled so far.
                MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
