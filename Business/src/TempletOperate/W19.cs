/*
 * Fills slots 0 to 13 of the replacement strings for one Word template, then passes them with
 * BizVar.W19验收_拆除证明 to a WordFileGenerator. The values come from the acceptance item, the project
 * row, the project's type-1 licence and the acceptance licence record. The whole fill sits in one
 * try whose catch shows the exception message. An unguarded failure therefore stops the fill, but
 * the constructor still builds the generator with whatever slots were set.
 */
using System;
using Business.FileGenerator;
using GarveVik.WinFormCtl.Windows.Forms;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;

namespace Business.TempletOperate
{
    public class W19 : WordTmplet
    {
        public W19(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
            toReplaceStr = new string[Common.BizVar.W19验收_拆除证明.Length];
            GetReplaceStr(ProgId);
            wordTemplet = new WordFileGenerator(Common.Enumerate.WordTemletFileEnum.验收_拆除证明替换文件, Common.BizVar.W19验收_拆除证明, toReplaceStr);
        }

        /// <summary>
        /// Normalises an id for the SQL text: "0012" gives "12", while "12a" or an empty string
        /// gives the literal NULL, which under standard SQL null rules matches no row.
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
                IDbOperator DbO = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);

                Biz_AcceptItem acceptItem = new Biz_AcceptItem();
                sqlstr = "SELECT * FROM Biz_AcceptItem WHERE nId = " + SqlId(this.FileListId);
                Biz_AcceptItem.Biz_AcceptItemRow acceptItemRow = (Biz_AcceptItem.Biz_AcceptItemRow)DbO.DataRowRead(acceptItem.GetType(), acceptItem._Biz_AcceptItem.TableName, sqlstr);
            
                // The per-year sequence is padded to three digits, so 7 prints as 007 and 1234
                // stays 1234, giving the form "(year)第007". If acceptItemRow is null, the access
                // throws and slot 0 stays null.
                try { toReplaceStr[0] = "(" + acceptItemRow.nLicenseYear.ToString() + ")第" + acceptItemRow.nThisYearLicId.ToString().PadLeft(3, '0'); }
                catch { }
                sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + SqlId(ProgId);
                try { toReplaceStr[1] = DbO.QueryScalar(sqlstr); }
                catch { }
                try { toReplaceStr[2] = biz_ProgramRow.sPragramName.Trim(); }
                catch { }

                Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + SqlId(ProgId);
                Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)DbO.DataRowRead(typeof(Biz_LicenseMain), biz_LicenseMain._Biz_LicenseMain.TableName, sqlstr);

                try
                {
                    toReplaceStr[3] = "(" + biz_LicenseMainRow.nLicenseYear.ToString() + ")第" + biz_LicenseMainRow.nThisYearLicId.ToString().PadLeft(3, '0');
                }
                catch { }
                try { toReplaceStr[4] = biz_ProgramRow.sPragWhere.Trim(); }
                catch { }

                //项目拆除位置东南西北面
                toReplaceStr[5] = "                           ";
                toReplaceStr[6] = "                           ";
                toReplaceStr[7] = "            ";
                // Slots 5 to 7 hold fixed runs of blanks. From here the sides come from the
                // acceptance item in east, south, west, north order.
                try { toReplaceStr[8] = acceptItemRow.sEast.Trim(); }
                catch { }
                try { toReplaceStr[9] = acceptItemRow.sSouth.Trim(); }
                catch { }
                try { toReplaceStr[10] = acceptItemRow.sWest.Trim(); }
                catch { }
                try { toReplaceStr[11] = acceptItemRow.sNorth.Trim(); }
                catch { }

                try { toReplaceStr[12] = "示例单位名称"; }
                catch { }

                try
                {
                    // The scalar must convert to a decimal before DateCon.dateToUpper formats it;
                    // otherwise the catch leaves slot 13 null.
                    sqlstr = "SELECT dSubDate FROM Biz_AcceptLic WHERE nMainId = " + FileListId;
                    toReplaceStr[13] = DateCon.dateToUpper(Convert.ToDecimal(DbO.QueryScalar(sqlstr)));
                }
                catch { }
                DbO.Dispose();
                // These two typed datasets were used only to supply types and table names for the
                // reads.
                acceptItem.Dispose();
                biz_LicenseMain.Dispose();
            }
            catch (Exception er)
            {
                MsgHelper.WarnMSG(er.Message);
            }

        }
    }
}
