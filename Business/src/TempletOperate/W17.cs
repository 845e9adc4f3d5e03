/*
 * Fills six replacement strings for the W17 extension-notice template and passes them to
 * WordFileGenerator. The slots hold the removal organisation's name, the program name, the licence
 * number, the backout end date, a fixed issuer text and the current date in upper form. Most slots
 * have their own try block. The licence-id lookup and the first query's NumericId call sit outside
 * them, so a failure there skips every slot through the outer catch.
 */
using System;
using System.Globalization;
using Brinolor.DbLink;
using Common.DataStructure;

namespace Business.TempletOperate
{
    /// <summary>
    /// W17许可证延期公告
    /// </summary>
    public class W17 : WordTmplet
    {
        /// <summary>
        /// W17许可证延期公告构造函数
        /// </summary>
        /// <param name="ProgId">上级确定的主键</param>
        /// <param name="FileListId">上级确定的文件号</param>
        public W17(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            toReplaceStr = new string[(Common.BizVar.W17许可证延期公告_延期).Length];
            // FileListId is not passed on; the method reads it at the end-date step from the
            // inherited member of that name.
            GetReplaceStr(ProgId);

            wordTemplet = new Business.FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.W17许可证延期公告, Common.BizVar.W17许可证延期公告_延期, toReplaceStr);
        }

        private static string NumericId(string id)
        {
            return decimal.Parse(id.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///  返回替换的字符串
        /// </summary>
        private void GetReplaceStr(string ProgId)
        {
            try
            {
                IDbOperator op = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.NewDataBaseConnect, CommonVariable.ConnectionString);
                sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId" +
                    " AND b.nProgramId = " + NumericId(ProgId);//获得发文事由
                try
                {
                    toReplaceStr[0] = op.QueryScalar(sqlstr);//地区
                }
                catch { }

                try
                {   
                    toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim();//项目名称
                }
                catch { }

                #region 许可证编号
                Biz_LicenseMain LicenseMain = new Biz_LicenseMain();
                
                // Takes the main licence of type 1 for the program; both this lookup and the row
                // read below run outside the slot try blocks.
                string mainId = op.QueryScalar("SELECT nMainId FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + NumericId(ProgId));
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + mainId;
                Biz_LicenseMain.Biz_LicenseMainRow drLicenseMain = (Biz_LicenseMain.Biz_LicenseMainRow)op.DataRowRead(
                    typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);                
                try
                {
                    // The number is the licence year in brackets followed by the yearly id padded
                    // to three digits, so id 7 gives "[year]007", while 1234 stays "1234".
                    toReplaceStr[2] = "[" + drLicenseMain.nLicenseYear.ToString() + "]" + drLicenseMain.nThisYearLicId.ToString().PadLeft(3, '0');
                }
                catch { }
                #endregion

                #region 申请截止日期
                try
                {
                    // This second read also filters on FileListId as the main id, so the end date
                    // can come from a different licence row than the number above.
                    sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nProgramID = " + NumericId(ProgId) + " AND nMainId = " + NumericId(FileListId);
                    drLicenseMain = (Biz_LicenseMain.Biz_LicenseMainRow)op.DataRowRead(
                    typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
                    // FormatDate2 output is parsed with DateTime.Parse under the current culture
                    // and printed in yyyy年M月d日 form.
                    toReplaceStr[3] = DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(drLicenseMain.dBackoutEnd)).ToString("yyyy年M月d日");//咨询截止时间
                }
                catch { }
                #endregion

                try
                {
                    toReplaceStr[4] = "示例发文机关";//发文单位
                }
                catch { }
                try
                {
                    toReplaceStr[5] = Brinolor.Common.PanConvert.DateCon.dateToUpper(Common.BizVar.CurrentDateTime);//当前时间
                }
                catch { }
                op.Dispose();
                // LicenseMain is never filled; it is only disposed here.
                LicenseMain.Dispose();
            }
            catch (Exception ex)
            {
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
