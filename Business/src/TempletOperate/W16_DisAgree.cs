/*
 * Fills the five placeholder texts of the reply template for a refused licence extension, for one
 * project and one submission. The filled texts go to the Word file generator together with that
 * template's placeholder list. Each slot is filled inside its own try with an empty catch, so a
 * failed step leaves that slot null while the others still fill. Only failures outside those
 * blocks, such as connecting or the first licence read, reach the outer warning.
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
    /// 许可证延期答复工作底稿--未同意
    /// </summary>
    public class W16_DisAgree : WordTmplet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ProgId">项目ID</param>
        /// <param name="FileListId">送件清单ID</param>
        public W16_DisAgree(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // The array has the same length as the placeholder list, so value i replaces
            // placeholder i; it must exist before GetReplaceStr writes into it.
            toReplaceStr = new string[BizVar.W16许可证延期答复_未同意_延期.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.DisAgree, BizVar.W16许可证延期答复_未同意_延期, toReplaceStr);
        }

        /// <summary>
        /// 获取替换当中文本
        /// </summary>
        /// <param name="FileListId">送件清单ID</param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator curDb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ProduceAction, CommonVariable.ConnectionString);
                //拆迁人
                sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = @p0";
                try
                {
                    this.toReplaceStr[0] = curDb.QueryScalar(sqlstr, ProgId);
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
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = @p0";
                // Reading the first licence of type 1 happens outside any inner try, so a failure
                // here skips every later slot.
                Biz_LicenseMain.Biz_LicenseMainRow lmRow = (Biz_LicenseMain.Biz_LicenseMainRow)curDb.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr, ProgId);
                try
                {
                    // The serial is padded to three digits: year 2008 and serial 7 give
                    // "(2008)第007号".
                    this.toReplaceStr[2] = "(" + lmRow.nLicenseYear.ToString() + ")第" + lmRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch { }

                //未延期时仍有效的拆迁截止时间: 本次延期申请之前最后一张许可证
                try
                {
                    // @p0 is FileListId and @p1 is ProgId, in that order. The inner query picks
                    // the highest nLicenseId among this project's licences whose nMainId is below
                    // this submission.
                    sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicenseId = (SELECT MAX(nLicenseId) FROM Biz_LicenseMain WHERE nMainId < @p0 AND nProgramID = @p1)";
                    lmRow = (Biz_LicenseMain.Biz_LicenseMainRow)curDb.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr, FileListId, ProgId);
                    // M and d are not zero-padded, so a date of March 5, 2009 becomes "2009年3月5日".
                    this.toReplaceStr[3] = DateTime.Parse(DateCon.FormatDate2(lmRow.dBackoutEnd)).ToString("yyyy年M月d日");
                }
                catch { }

                //答复日期中文
                try
                {
                    // The reply date is the working date chosen at login, not the system clock.
                    this.toReplaceStr[4] = DateCon.dateToUpper(BizVar.CurrentDateTime);
                }
                catch { }

                curDb.Dispose();
                biz_LicenseMain.Dispose();
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
