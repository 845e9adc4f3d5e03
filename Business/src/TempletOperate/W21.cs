/*
 * Builds the values for the acceptance certificate template, following the same pattern as the
 * site-entry notice: per-slot lookups, each in its own try/catch, fill an array sized to the
 * template field list before the WordFileGenerator is created. The acceptance record comes from
 * the file list id, while the organisation, program and license values come from the program id.
 */
using System;
using System.Windows.Forms;
using Business.FileGenerator;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.DbLink;

namespace Business.TempletOperate {
  public class W21:WordTmplet {
    public W21(string ProgId, string FileListId)
      : base(ProgId, FileListId) {
      this.toReplaceStr = new string[BizVar.W21验收_拆迁验收合格证.Length];
      GetReplaceStr(ProgId);
      this.wordTemplet = new WordFileGenerator(WordTemletFileEnum.合格证, BizVar.W21验收_拆迁验收合格证, this.toReplaceStr);
    }

    static string SqlId(string value) {
      long id;
      return long.TryParse((value ?? string.Empty).Trim(), out id) ? id.ToString() : "NULL";
    }

    void GetReplaceStr(string ProgId) {
      try {
        IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SingleUser, CommonVariable.ConnectionString);
        Biz_AcceptLic biz_AcceptLic = new Biz_AcceptLic();
        // The file list id is used as the acceptance record's nMainId, and only records with nType
        // 1 are read.
        sqlstr = "SELECT * FROM Biz_AcceptLic WHERE  nType = 1 and nMainId = " + SqlId(FileListId);
        Biz_AcceptLic.Biz_AcceptLicRow biz_AcceptLicRow = (Biz_AcceptLic.Biz_AcceptLicRow)dbOperator.DataRowRead(biz_AcceptLic.GetType(), biz_AcceptLic._Biz_AcceptLic.TableName, sqlstr);
        try {
          toReplaceStr[0] = "(" + biz_AcceptLicRow.nLicenseYear.ToString() + ")第" + biz_AcceptLicRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
        } catch { }


        sqlstr = "SELECT sOrgaName FROM Biz_RemoveOrga a,Biz_Program b WHERE a.nOrgaId = b.nRemoveOrgaId AND b.nProgramId = " + SqlId(ProgId);
        try {
          toReplaceStr[1] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        try {
          toReplaceStr[2] = biz_ProgramRow.sPragramName.Trim();
        } catch { }

        Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();
        sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + SqlId(ProgId);
        Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)dbOperator.DataRowRead(typeof(Biz_LicenseMain), biz_LicenseMain._Biz_LicenseMain.TableName, sqlstr);
        try {
          // Unlike slot 0, this number has no parentheses or trailing 号: license number 7 gives
          // "year第007".
          toReplaceStr[3] = biz_LicenseMainRow.nLicenseYear.ToString() + "第" + biz_LicenseMainRow.nThisYearLicId.ToString().PadLeft(3, '0');
        } catch { }

        try {
          toReplaceStr[4] = biz_ProgramRow.sPragWhere.Trim();
        } catch { }

        try {
          toReplaceStr[5] = "示范区房屋征收服务中心";
        } catch { }

        try {
          sqlstr = "SELECT dSubDate FROM Biz_AcceptLic WHERE nMainId = " + SqlId(FileListId);
          // The scalar text is converted to a decimal before the date conversion; empty or
          // non-numeric text throws in Convert.ToDecimal, and slot 6 stays null.
          toReplaceStr[6] = DateCon.dateToUpper(Convert.ToDecimal(dbOperator.QueryScalar(sqlstr)));
        } catch { }

        dbOperator.Dispose();
        biz_AcceptLic.Dispose();
        biz_LicenseMain.Dispose();
      } catch (Exception ex) {
        MsgHelper.WarnMSG(ex.Message);
      }
    }
  }
}
