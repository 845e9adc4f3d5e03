/*
 * Collects the values that fill one program's demolition construction safety and dust-pollution
 * responsibility letter and passes them to a Word file generator together with the template's
 * placeholder list. The constructor sizes the value array to that list, fills it from the
 * database, then builds the generator. The values come from the demolition organisation linked to
 * the program and from the program's type-1 license record. Each value is set inside its own try
 * block, so one missing value does not stop the others.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.MsgBox;
using Business.FileGenerator;
using Common.DataStructure;
using Common.Enumerate;

namespace Business.TempletOperate
{
    public class W11 : WordTmplet	//房屋拆除施工安全和扬尘污染防治责任书
    {
        //可以根据编号输出单个文档的构造函数
        public W11(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            // The array is sized to the placeholder list so that each index lines up with one
            // placeholder; any slot that is never filled stays null.
            toReplaceStr = new string[Common.BizVar.W11房屋拆除施工安全和扬尘污染防治责任书.Length];
            // This must run before the generator is created, because the generator is handed the
            // already filled array.
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.FILE_10_WORD,
                Common.BizVar.W11房屋拆除施工安全和扬尘污染防治责任书, toReplaceStr);
        }


        /// <summary>
        /// 提取替代内容
        /// </summary>
        /// <param name="fileListId"></param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {

            try
            {
                long progId;
                // If the id cannot be parsed, progId stays 0 and every query below looks up
                // program 0.
                long.TryParse(ProgId, out progId);
                IDbOperator op = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.PanDataAccessObject,
                    CommonVariable.ConnectionString);

                Biz_RemoveOrga biz_removeorga = new Biz_RemoveOrga();	//施工单位

                // The demolition organisation is found through the program's nRemoveOrgaId column,
                // so exactly one program row narrows the result.
                this.sqlstr = "SELECT a.* FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId= b.nRemoveOrgaId AND b.nProgramId=" + progId;
                Biz_RemoveOrga.Biz_RemoveOrgaRow biz_removeorgarow =
                    (Biz_RemoveOrga.Biz_RemoveOrgaRow)op.DataRowRead
                        (typeof(Biz_RemoveOrga), biz_removeorga._Biz_RemoveOrga.TableName, sqlstr);

                // When the query finds no row, or a column is null, the exception is swallowed and
                // only that slot stays empty.
                try
                {
                    this.toReplaceStr[0] = biz_removeorgarow.sOrgaName.Trim();
                }
                catch
                {
                }

                //法人代表，直接插入一个空格
                try
                {
                    // Slots 1 and 3 always get a single space rather than data.
                    this.toReplaceStr[1] = " ";
                }
                catch
                {
                }
                try
                {
                    this.toReplaceStr[2] = biz_removeorgarow.sRepresentative.Trim();
                }
                catch
                {
                }

                //在最前端插入空格
                try
                {
                    this.toReplaceStr[3] = " ";
                }
                catch
                {
                }
                try
                {
                    this.toReplaceStr[4] = biz_removeorgarow.sTel.Trim();
                }
                catch
                {
                }

                //下面找拆除许可的数据
                Biz_LicenseMain biz_licensemain = new Biz_LicenseMain();	//拆除许可

                // The license id is read first and then used to load the full row; only license
                // type 1 for this program is matched.
                string nmainid = op.QueryScalar("SELECT nMainId FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + progId);
                this.sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + nmainid;
                Biz_LicenseMain.Biz_LicenseMainRow biz_licensemain_row =
                    (Biz_LicenseMain.Biz_LicenseMainRow)op.DataRowRead
                        (typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);

                try
                {
                    // A null row or a date that cannot be formatted leaves slot 5 empty.
                    this.toReplaceStr[5] = DateCon.FormatDate(biz_licensemain_row.dSubDate).ToString("yyyy年M月d日");
                }
                catch
                {
                }

                try
                {
                    // The license number is the year in parentheses followed by the yearly
                    // sequence padded to three digits, so sequence 7 gives 第007号; a sequence of
                    // four or more digits is not padded.
                    this.toReplaceStr[6] = "(" + biz_licensemain_row.nLicenseYear.ToString(
                        ) + ")第" + biz_licensemain_row.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
                }
                catch
                {
                }

                //工程地址
                try
                {
                    this.toReplaceStr[7] = biz_ProgramRow.sPragWhere.Trim();
                }
                catch
                {
                }


                // The connection is closed here only when every step above completed without a
                // caught exception.
                op.Dispose();

            }
            catch (Exception ex)
            {
                // A failure outside the per-slot try blocks, such as a failed query, shows its
                // message as a warning, and every slot not yet set stays null.
                MsgHelper.WarnMSG(ex.Message);
            }


        }

    }
}
