/*
 * Fills the values for the Word application document for evaluation/lottery, then hands them to a
 * WordFileGenerator. The constructor sizes toReplaceStr from the BizVar.W03评估摇号项目书 list and calls
 * GetReplaceStr. Only after that does it build the generator, so the generator receives the filled
 * array. GetReplaceStr turns the program id into SQL-ready text and opens one database operator
 * for every query. It then writes each slot by a fixed index: fields of biz_ProgramRow,
 * organization names from scalar lookups, sums over person and organization items, numbered lists
 * of evaluation organizations, fixed texts, and a branch on dblConstructFee. Most writes sit in
 * their own empty catch, so one failed value leaves only its slot unchanged.
 */
using System;
using System.Linq;
using Common.Enumerate;
using Common.DataStructure;

namespace Business.TempletOperate
{
    /// <summary>
    /// 关于评估/摇号的申请文件
    /// </summary>
    public class W03 : WordTmplet
    {
        /// <summary>
        /// 关于评估/摇号的申请文件
        /// </summary>
        /// <param name="ProgId"></param>
        /// <param name="FileListId"></param>
        public W03(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // A new string array starts with every slot null, so any index that GetReplaceStr
            // never writes, or whose write fails, reaches the generator as null.
            toReplaceStr = new string[Common.BizVar.W03评估摇号项目书.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new Business.FileGenerator.WordFileGenerator(WordTemletFileEnum.W03评估摇号项目书, Common.BizVar.W03评估摇号项目书, toReplaceStr);
        }

        /// <summary>
        /// Rewrites an id as plain digits or the word NULL before it is glued into SQL text. For
        /// example, "0042" becomes "42", while "12a" or null becomes "NULL". In SQL, "= NULL"
        /// matches no row, so a bad id yields empty results rather than a syntax error.
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }

       private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                // Only ProgId is normalized, because FileListId is not used in any query here.
                ProgId = ToSqlId(ProgId);
                Common.DataStructure.Biz_ProgramDemand programDemandAdapter = new Common.DataStructure.Biz_ProgramDemand();
                Common.DataStructure.Biz_Program ProgramAdapter = new Common.DataStructure.Biz_Program();
                Common.DataStructure.Biz_RemoveOrga RemoveOrgaAdapter = new Common.DataStructure.Biz_RemoveOrga();
                Common.DataStructure.Biz_BaniOrga BaniOrgaAdapter = new Common.DataStructure.Biz_BaniOrga();
                Common.DataStructure.Biz_ProgramPersonItem programPersonItemAdapter = new Common.DataStructure.Biz_ProgramPersonItem();
                Common.DataStructure.Biz_ProgramOrgaItem ProgramOrgaItemAdapter = new Common.DataStructure.Biz_ProgramOrgaItem();
                Common.DataStructure.Biz_EvaluateOrga EvaluateOrgaAdapter = new Common.DataStructure.Biz_EvaluateOrga();
                #region 辅助变量
                // This single operator serves every query below and is disposed in the release
                // block at the end of the outer try.
                Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.CommonVariable.DataActoinMode, Brinolor.DbLink.CommonVariable.ConnectionString);
                #region sql
                 sqlstr = sqlstr 
                    + "SELECT * FROM " +programDemandAdapter._Biz_ProgramDemand.TableName
                    + " WHERE " +programDemandAdapter._Biz_ProgramDemand.nProgIdColumn.ColumnName 
                    + " = " + ProgId;
                #endregion
                Common.DataStructure.Biz_ProgramDemand.Biz_ProgramDemandRow biz_ProgramDemandRow = (Common.DataStructure.Biz_ProgramDemand.Biz_ProgramDemandRow)db.DataRowRead(typeof(Common.DataStructure.Biz_ProgramDemand), programDemandAdapter._Biz_ProgramDemand.TableName, sqlstr);
                #endregion
                #region 初始化替换数组
                // Slot 0 starts empty and is overwritten later by the dblConstructFee switch.
                toReplaceStr[0] = string.Empty;
                try
                {
                    // Reads from biz_ProgramRow each sit in their own try, so a null row or a null
                    // field leaves just that slot null.
                    toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim();
                }
                catch { }
                #region 征地单位

                // Slot 2 is the removal organization linked through Biz_Program.nRemoveOrgaId,
                // taken as QueryScalar returns it.
                sqlstr = "SELECT a.sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId= b.nRemoveOrgaId AND b.nProgramId = " + ProgId;
                try
                {
                    toReplaceStr[2] = db.QueryScalar(sqlstr);

                }
                catch
                { 
                
                }
                #endregion
                #region 拆迁公司
                // Slot 3 is the demolition company linked through nBaniOrgaId; the 委托 case of the
                // final switch reuses it in slot 20.
                sqlstr = "SELECT sOrgaName FROM Biz_BaniOrga a,Biz_Program b WHERE a.nOrgaId = b.nBaniOrgaId  AND b.nProgramId  = " + ProgId;
                try
                {
                    toReplaceStr[3] = db.QueryScalar(sqlstr);

                }
                catch 
                { 
                
                }
                #endregion
                try
                {
                    toReplaceStr[4] = biz_ProgramRow.sPragWhere.Trim();
                }
                catch
                { }
                try
                {
                    // sProgram holds two parts separated by "$$$$": "甲$$$$乙" puts 甲 here and 乙 in
                    // slot 6. Without a separator, index 1 throws and slot 6 stays null.
                    toReplaceStr[5]      = biz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[0];
                }
                catch
                { }
                try
                {
                    toReplaceStr[6]  = biz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[1];
                }
                catch
                { }
                try
                {
                    // The format has no date specifiers, only underscores and the literal 年, 月, 日.
                    // The result is therefore always the text "____年__月__日", a blank to fill in by
                    // hand whatever CurrentDateTime holds.
                    toReplaceStr[7] = Common.BizVar.CurrentDateTime.ToString("____年__月__日");
                }
                catch
                { }
                try
                {
                    toReplaceStr[8] = "示范区征迁事务中心";
                }
                catch { }
                #region 权证数量、面积
                // Loads every person item of the program so households (nDoorNum) and area
                // (dblArea) can be summed.
                sqlstr = "SELECT * FROM " +programPersonItemAdapter._Biz_ProgramPersonItem.TableName;
                sqlstr += " WHERE " + programPersonItemAdapter._Biz_ProgramPersonItem.nProgramIDColumn;
                sqlstr += " = " + ProgId;
                programPersonItemAdapter = (Common.DataStructure.Biz_ProgramPersonItem)db.Read(programPersonItemAdapter.GetType(), programPersonItemAdapter._Biz_ProgramPersonItem.TableName, sqlstr);
                decimal liCheckArea = 0.00M;
                if (programPersonItemAdapter._Biz_ProgramPersonItem.Rows.Count > 0)
                {
                    decimal liDoorsum = 0;
                    decimal liArsum = 0;
                    for (int i = 0; i < programPersonItemAdapter._Biz_ProgramPersonItem.Rows.Count; i++)
                    {
                        Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow biz_ProgramPersonItemRow = (Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)programPersonItemAdapter._Biz_ProgramPersonItem.Rows[i];
                        // For example, rows of 1 door/120.5 and 2 doors/80 give slot 9 "3" and
                        // slot 10 "200.5".
                        liDoorsum = liDoorsum + biz_ProgramPersonItemRow.nDoorNum;
                        liArsum = liArsum + biz_ProgramPersonItemRow.dblArea;
                    }
                    try
                    {
                        toReplaceStr[9] = liDoorsum.ToString();
                    }
                    catch
                    { }
                    try
                    {
                        toReplaceStr[10] = liArsum.ToString();
                    }
                    catch
                    { }
                    // liCheckArea collects the personal area here and the organizational use area
                    // below; the total becomes slot 14.
                    liCheckArea = liCheckArea + liArsum;
                    try
                    {
                        // Slot 11 is empty when person items exist and "0" when there are none.
                        toReplaceStr[11] = "";
                    }
                    catch
                    { }

                }
                else
                {
                    toReplaceStr[9] = "0";
                    toReplaceStr[10] = "0";
                    toReplaceStr[11] = "0";
                }
                #endregion
                #region 评估摇号数量、面积
                sqlstr = "SELECT * FROM " + ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.TableName;
                sqlstr += " WHERE " + ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.nProgramIDColumn.ColumnName;
                sqlstr += " = " + ProgId;
                // Loads organization items: slot 12 gets their row count, slot 13 the sum of
                // dblUseArea.
                ProgramOrgaItemAdapter = (Common.DataStructure.Biz_ProgramOrgaItem)db.Read(ProgramOrgaItemAdapter.GetType(), ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.TableName, sqlstr);
                if (ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.Rows.Count > 0)
                {
                    decimal liweituopinggumianji = 0;
                    decimal liArsum = 0;
                    for (int i = 0; i < ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.Rows.Count; i++)
                    {
                        Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow biz_ProgramOrgaItemRow = (Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.Rows[i];
                        liweituopinggumianji = liweituopinggumianji + biz_ProgramOrgaItemRow.dblAllArea;
                        liArsum = liArsum + biz_ProgramOrgaItemRow.dblUseArea;

                    }
                    try
                    {
                        toReplaceStr[12] = ProgramOrgaItemAdapter._Biz_ProgramOrgaItem.Rows.Count.ToString();
                    }
                    catch
                    { }
                    try
                    {
                        toReplaceStr[13] = liArsum.ToString();
                    }
                    catch
                    { }
                    liCheckArea = liCheckArea + liArsum;
                }
                else
                {
                    toReplaceStr[12] = "0";
                    toReplaceStr[13] = "0";
                }
                #endregion
                // liCheckArea starts as 0.00M, and decimal addition keeps the larger scale. So
                // 200.5 plus 300 gives "500.50", and with no items of either kind the slot reads
                // "0.00".
                try
                {
                    toReplaceStr[14] = liCheckArea.ToString();
                }
                catch
                {
                    toReplaceStr[14] = "0";
                }
                #region 申请参选的评估人员
                #region sql
                // Selects evaluation organizations whose bid row for this program has bEntered =
                // 1, meaning those that applied.
                sqlstr = "select b.* from Biz_ProgBidOrga a ,Biz_EvaluateOrga  b where a.bEntered = 1 and  nProgId = " + ProgId + " and  a.nOrgaId = b.nOrgaId";
                #endregion
                EvaluateOrgaAdapter = (Common.DataStructure.Biz_EvaluateOrga)db.Read(EvaluateOrgaAdapter.GetType(), EvaluateOrgaAdapter._Biz_EvaluateOrga.TableName, sqlstr);
                if (EvaluateOrgaAdapter._Biz_EvaluateOrga.Rows.Count > 0)
                {
                    int i = 0;
                    foreach (Common.DataStructure.Biz_EvaluateOrga.Biz_EvaluateOrgaRow biz_EvaluateOrgaRow in EvaluateOrgaAdapter._Biz_EvaluateOrga.Rows)
                    {
                        i++;
                        try
                        {
                            // Builds a numbered list in which "^p" is Word's paragraph mark in
                            // replace text: two rows give "1、甲^p2、乙^p". The slot starts null, and
                            // += on null simply concatenates.
                            toReplaceStr[15] += i.ToString() + "、" + biz_EvaluateOrgaRow.sOrgaName.ToString().Trim() + "^p";
                        }
                        catch
                        { }

                    }
                }
                try
                {
                    // Drops the trailing two-character "^p". With no rows the slot is still null,
                    // so Substring throws and the catch leaves it null.
                    toReplaceStr[15] = toReplaceStr[15].Substring(0, toReplaceStr[15].Length - 2);
                }
                catch { }
                #endregion

                #region 实际参评人员
                #region sql
                // Same list, built from bPermited = 1, the organizations actually admitted, into
                // slot 16.
                sqlstr = "select b.* from Biz_ProgBidOrga a ,Biz_EvaluateOrga  b where a.bPermited = 1 and  nProgId = " + ProgId + " and  a.nOrgaId = b.nOrgaId";
                #endregion
                EvaluateOrgaAdapter = (Common.DataStructure.Biz_EvaluateOrga)db.Read(EvaluateOrgaAdapter.GetType(), EvaluateOrgaAdapter._Biz_EvaluateOrga.TableName, sqlstr);
                if (EvaluateOrgaAdapter._Biz_EvaluateOrga.Rows.Count > 0)
                {
                    int i = 0;
                    foreach (Common.DataStructure.Biz_EvaluateOrga.Biz_EvaluateOrgaRow biz_EvaluateOrgaRow in EvaluateOrgaAdapter._Biz_EvaluateOrga.Rows)
                    {
                        i++;
                        try
                        {
                            toReplaceStr[16] += i.ToString() + "、" + biz_EvaluateOrgaRow.sOrgaName.ToString().Trim() + "^p";
                        }
                        catch
                        { }
                    }
                }
                try
                {
                    toReplaceStr[16] = toReplaceStr[16].Substring(0, toReplaceStr[16].Length - 2);
                }
                catch { }
                #endregion
                try
                {
                    toReplaceStr[18] = "浙江省国立公证处";
                }
                catch { }
                try
                {
                    // Slot 19 is the current date passed through dateToUpper.
                    toReplaceStr[19] =Brinolor.Common.PanConvert.DateCon.dateToUpper( Common.BizVar.CurrentDateTime);
                }
                catch { }
                // Convert.ToInt32 on a decimal rounds to the nearest integer, ties to even. So 0.4
                // and 0.5 take case 0, while 0.6 and 1.4 take case 1. Any other result, such as 2,
                // clears slot 0 and leaves slot 20 null.
                switch (Convert.ToInt32(biz_ProgramRow.dblConstructFee))    //1自行，0委托
                {


                    case 0:
                        try
                        {
                            toReplaceStr[0] = "委托";
                        }
                        catch { }
                        try
                        {
                            // Relies on slot 3 having been filled first; if that lookup failed,
                            // this reads "委托进行".
                            toReplaceStr[20] = "委托" + toReplaceStr[3] + "进行";
                        }
                        catch { }
                        break;
                    case 1:
                        try
                        {
                            toReplaceStr[0] = "自行";
                        }
                        catch { }
                        try
                        {
                            toReplaceStr[20] = "自行";
                        }
                        catch { }
                        break;
                    default:
                        try
                        {
                            toReplaceStr[0] = string.Empty;
                        }
                        catch { }
                        break;
                }
                #endregion
                #region 释放资源
                // Resources are released only when nothing has thrown out to the outer catch.
                db.Dispose();
                programDemandAdapter.Dispose();
                ProgramAdapter.Dispose(); ;
                RemoveOrgaAdapter.Dispose();
                BaniOrgaAdapter.Dispose();
                programPersonItemAdapter.Dispose();
                ProgramOrgaItemAdapter.Dispose();
                EvaluateOrgaAdapter.Dispose();
                #endregion

            }
            catch (Exception ex)
            {
                // Any exception escaping the per-slot catches shows its message in a warning box
                // and ends filling. Slots not yet written stay null, but the constructor still
                // builds the generator.
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
