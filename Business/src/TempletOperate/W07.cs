/*
 * Fills the replacement strings for the W07 Word template from the database, then hands them to a
 * WordFileGenerator. The constructor sizes toReplaceStr to the BizVar array that is also passed to
 * the generator, so the slots line up with it by index. It fills the array from the project row,
 * the licence file list main record, the removal organisation and the Biz_LicAccept row, and only
 * then builds the generator. Each field is appended inside its own try, so one missing or null
 * value leaves its slot unchanged while the others still fill.
 */
using System;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

using System.Runtime.InteropServices;
namespace Business.TempletOperate
{
    public class W07 : WordTmplet
    {
        public W07(string ProgId,string FileListId):base( ProgId,FileListId)
        {
            toReplaceStr  = new string[Common.BizVar.W07项目受理单.Length];
            GetReplaceStr(ProgId,FileListId);//初始化toReplaceStr公共替换字符串数组
            wordTemplet = new Business.FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.受理单, Common.BizVar.W07项目受理单,toReplaceStr);
        }

        /// <summary>
        /// Turns an id into digits for the SQL text by parsing it as a long. "42" and " 42 " both
        /// give "42". "4a", an empty or null string, or a value beyond the range of long makes
        /// TryParse fail and yields "0".
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            long.TryParse(id, out value);
            return value.ToString();
        }

        /// <summary>
        /// Slot 1 takes the project name, slot 2 a phrase chosen by licence type, slot 3 the
        /// organisation name, and slots 4 to 12 fields of the Biz_LicAccept row. Using += on a slot
        /// that is still null stores just the appended text.
        /// </summary>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator dbop = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.None, CommonVariable.ConnectionString);

                //案件名称
                try
                {
                    toReplaceStr[1] += biz_ProgramRow.sPragramName.Trim();
                }
                catch
                { }
                //项目拆迁类型
                sqlstr = "select nLicType from Biz_LicFileListMain where nid = " + ToSqlId(FileListId);
                // QueryScalar gives the value as a string. "1" and "2" pick the two phrases, and
                // any other result writes eight spaces.
                string nLType = dbop.QueryScalar(sqlstr);
                if (nLType == "1")
                {
                    try
                    {
                        toReplaceStr[2] += "《房屋拆迁许可证》手续";
                    }
                    catch
                    { }
                }
                else if (nLType == "2")
                {
                    try
                    {
                        toReplaceStr[2] += "《房屋拆迁许可证》延期手续";
                    }
                    catch
                    { }
                }
                else
                {
                    try
                    {
                        toReplaceStr[2] += "        ";
                    }
                    catch
                    { }
                }
                //发证机关
                sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + ToSqlId(ProgId);
                // The organisation is found by joining nRemoveOrgaId of Biz_Program to nOrgaId of
                // Biz_RemoveOrga for this project.
                try
                {
                    toReplaceStr[3] += dbop.QueryScalar(sqlstr);
                }catch { }
                //项目单位实体
                Common.DataStructure.Biz_LicAccept project_de = new Common.DataStructure.Biz_LicAccept();
                sqlstr = "select * from Biz_LicAccept where nMainId =" + ToSqlId(FileListId);
                Common.DataStructure.Biz_LicAccept.Biz_LicAcceptRow project_de_row = (Common.DataStructure.Biz_LicAccept.Biz_LicAcceptRow)dbop.DataRowRead(project_de.GetType(), project_de._Biz_LicAccept.TableName, sqlstr);

                // When no row is read, slots 4 to 12 stay as they were.
                if (project_de_row != null)
                {
                    try 
                    {
                        toReplaceStr[4] += project_de_row.sGoName.Trim();
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[5] += project_de_row.sGoTel.Trim();
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[6] += project_de_row.sGoMobile.Trim();
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[7] += project_de_row.sThisOragName.Trim();
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[8] += project_de_row.sUserName.Trim();
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[9] += project_de_row.sThisTel.Trim();
                    }
                    catch{}
                    try
                    {
                        // The date goes through FormatDate2, is parsed, and is written again
                        // without leading zeros, so month 3 day 5 ends in -3-5. A parse failure
                        // leaves slot 10 unchanged.
                        toReplaceStr[10] += DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(project_de_row.dBegin)).ToString("yyyy-M-d");
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[11] += DateTime.Parse(Brinolor.Common.PanConvert.DateCon.FormatDate2(project_de_row.dEnd)).ToString("yyyy-M-d");
                    }
                    catch{}
                    try
                    {
                        toReplaceStr[12] += project_de_row.sMemo.Trim();
                    }
                    catch{}
                }

                dbop.Dispose();
            }
            catch (Exception e)
            {
                // Errors outside the per-field tries, such as a failed connection or row read, end
                // filling with a warning. The constructor still builds the generator from the
                // slots filled so far.
                MsgHelper.WarnMSG(e.Message);
            }
        }

    }
}
