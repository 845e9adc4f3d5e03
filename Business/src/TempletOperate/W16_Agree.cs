/*
 * Fills the five slots of the agreeing reply to a permit-extension request: remover organisation,
 * project name, permit number, deadline and submission date in Chinese. The permit number comes
 * from the program's nLicType = 1 license row, while the deadline comes from the license row named
 * by FileListId. The constructor fills toReplaceStr through GetReplaceStr before building the
 * WordFileGenerator for the Agree template, and each slot is guarded on its own, so a failed
 * lookup leaves just that slot null.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common.DataStructure;
using Common;
using Brinolor.Common.PanConvert;

namespace Business.TempletOperate
{
    /// <summary>
    /// 许可证延期答复工作底稿--同意
    /// </summary>
    public class W16_Agree : WordTmplet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ProgId">项目ID</param>
        /// <param name="FileListId">送件清单ID</param>
        public W16_Agree(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // Slots pair by index with the keys of BizVar.W16许可证延期答复_同意_延期; indices 0 to 4 are
            // filled.
            toReplaceStr = new string[BizVar.W16许可证延期答复_同意_延期.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.Agree, BizVar.W16许可证延期答复_同意_延期, toReplaceStr);

        }

        /// <summary>
        /// 获取替换当中文本
        /// </summary>
        /// <param name="FileListId">送件清单ID</param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator curDb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ProduceAction,CommonVariable.ConnectionString);
                ProgId = SqlId.Format(ProgId);
                FileListId = SqlId.Format(FileListId);
                //拆迁人
                sqlstr = "SELECT " + "sOrgaName" + " FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + ProgId;
                try
                {
                    this.toReplaceStr[0] = curDb.QueryScalar(sqlstr);
                }
                catch { }

                //项目名称
                try
                {
                    this.toReplaceStr[1] = this.biz_ProgramRow.sPragramName.Trim();
                }
                catch { }
                //文号          
                Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();
                // The nMainId of the program's nLicType = 1 license is looked up first, then the
                // full row is read by that id to give the permit number.
                string MainId = curDb.QueryScalar("SELECT nMainId FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + ProgId);
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + MainId;
                Biz_LicenseMain.Biz_LicenseMainRow lmRow = (Biz_LicenseMain.Biz_LicenseMainRow)curDb.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);//读取年份数据
                try
                {
                    // The sequence is zero-padded to three digits, so 12 becomes
                    // (nLicenseYear)第012号.
                    this.toReplaceStr[2] = "(" + lmRow.nLicenseYear.ToString() + ")第" + lmRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch { }
                try
                {
                    //延期变更后复核截止时间
                    sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nProgramID = " + ProgId + " AND nMainId = " + FileListId;
                    // The row named by FileListId must also belong to this program; its
                    // dBackoutEnd becomes the deadline, and if no row comes back the field access
                    // throws and slot 3 stays null.
                    lmRow = (Biz_LicenseMain.Biz_LicenseMainRow)curDb.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
                    this.toReplaceStr[3] = System.DateTime.Parse(DateCon.FormatDate2(lmRow.dBackoutEnd)).ToString("yyyy年M月d日");
                }
                catch { }

                //送件日期中文
                try
                {
                    sqlstr = "SELECT dSubDate FROM Biz_LicenseMain WHERE nMainId = " + SqlId.Format(this.FileListId);
                    // The query uses the inherited FileListId field, formatted again, and
                    // DateCon.dateToUpper turns the decimal date into Chinese text.
                    this.toReplaceStr[4] = DateCon.dateToUpper(decimal.Parse(curDb.QueryScalar(sqlstr)));
                }
                catch { }

                curDb.Dispose();
                biz_LicenseMain.Dispose();
            }
            catch (Exception ex)
            {
                // Failures outside the per-slot blocks, such as opening the database or reading
                // the permit number row, land here as a warning; the generator is still built from
                // the slots filled so far.
                MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
