/*
 * Builds the values for the site-entry notice template: it allocates one string slot per entry in
 * the template's field list, fills the slots from database lookups keyed on the program id, and
 * then passes the field list and values to a WordFileGenerator. The constructor order matters: the
 * array must exist before GetReplaceStr writes into it, and the generator is created last so it
 * receives the filled slots. Each slot is set inside its own try/catch, so a failed lookup leaves
 * only that slot null while the rest are still filled.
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
  public class W10 : WordTmplet {
    public W10(string ProgId, string FileListId)
      : base(ProgId, FileListId) {
      this.toReplaceStr = new string[BizVar.W10房屋拆迁进场公告.Length];
      GetReplaceStr(ProgId, FileListId);
      this.wordTemplet = new WordFileGenerator(WordTemletFileEnum.进场公告, BizVar.W10房屋拆迁进场公告, this.toReplaceStr);
    }

    /// <summary>
    /// Trims the text and parses it as a long, returning its digits or the literal NULL, so " 42 "
    /// becomes 42 while null, empty or non-numeric text becomes NULL and the "= NULL" comparison
    /// matches no rows.
    /// </summary>
    static string SqlId(string value) {
      long id;
      return long.TryParse((value ?? string.Empty).Trim(), out id) ? id.ToString() : "NULL";
    }

    void GetReplaceStr(string ProgId, string FileListId) {
      try {
        IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.SingleUser, CommonVariable.ConnectionString);
        sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + SqlId(ProgId);
        try {
          toReplaceStr[0] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        try {
          toReplaceStr[1] = biz_ProgramRow.sPragramName.Trim();
        } catch { }

        Biz_LicenseMain biz_LicenseMain = new Biz_LicenseMain();
        // The license is found in two steps: first the id of the program's type-1 license, then
        // its full row by that id; a missing id goes through SqlId as NULL.
        string s = dbOperator.QueryScalar("SELECT nMainId FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + SqlId(ProgId));
        sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nMainId = " + SqlId(s);
        Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)dbOperator.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sqlstr);
        try {
          // With a license number of 7 this gives "(year)第007号"; PadLeft only pads, so 1234 stays
          // 1234.
          toReplaceStr[2] = "(" + biz_LicenseMainRow.nLicenseYear.ToString() + ")第" + biz_LicenseMainRow.nThisYearLicId.ToString().PadLeft(3, '0') + "号";
        } catch { }

        try {
          toReplaceStr[3] = "杭州日报";
        } catch { }

        sqlstr = "select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + SqlId(ProgId);
        try {
          toReplaceStr[4] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        try {
          // The value before '|' is the single id used for this slot, and the comma-separated part
          // after it feeds slot 7; for "12|34,56" this is person 12.
          sqlstr = "SELECT sPersonName  FROM Biz_BaniOrgaPerson WHERE nPersonId = " + SqlId(this.biz_ProgramRow.sBaniPersonId.Split('|')[0]);
          toReplaceStr[5] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        sqlstr = "select a.sTel from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + SqlId(ProgId);
        try {
          toReplaceStr[6] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        try {
          // Starts the list as empty text so that slot 7 holds an empty string rather than null
          // when no ids follow the '|'.
          toReplaceStr[7] = string.Empty;
        } catch { }

        // If the value is null or has no '|', index [1] throws and slot 7 keeps what it has; the
        // later slots are still filled.
        try {
          for (int i = 0; i < this.biz_ProgramRow.sBaniPersonId.Split('|')[1].Split(',').Length; i++) {
            sqlstr = "SELECT sPersonName  FROM Biz_BaniOrgaPerson WHERE nPersonId = " + SqlId(this.biz_ProgramRow.sBaniPersonId.Split('|')[1].Split(',')[i]);
            try {
              // Every name is prefixed with a space, so the result starts with one, and a failed
              // lookup drops only that name from the list.
              toReplaceStr[7] += " " + dbOperator.QueryScalar(sqlstr);
            } catch { }
          }
        } catch { }


        sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + SqlId(ProgId);
        try {
          toReplaceStr[8] = dbOperator.QueryScalar(sqlstr);
        } catch { }



        try {
          sqlstr = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + SqlId(this.biz_ProgramRow.sEvaluatePersonId.Split('|')[0]);
          toReplaceStr[9] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        sqlstr = "select a.sTel from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + SqlId(ProgId);
        try {
          toReplaceStr[10] = dbOperator.QueryScalar(sqlstr);
        } catch { }

        try {
          toReplaceStr[11] = string.Empty;
        } catch { }

        try {
          // Uses the same "single|list" layout as the other person id: names after the '|' are
          // appended to slot 11 one by one.
          for (int i = 0; i < this.biz_ProgramRow.sEvaluatePersonId.Split('|')[1].Split(',').Length; i++) {
            sqlstr = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + SqlId(this.biz_ProgramRow.sEvaluatePersonId.Split('|')[1].Split(',')[i]);
            try {
              toReplaceStr[11] += " " + dbOperator.QueryScalar(sqlstr);
            } catch { }
          }
        } catch { }

        try {
          toReplaceStr[12] = "示范区房屋征收服务中心";
        } catch { }

        try {
          // Reuses the license row read earlier; the pattern writes month and day without zero
          // padding.
          toReplaceStr[13] = DateCon.FormatDate(biz_LicenseMainRow.dSubDate).ToString("yyyy年M月d日");
        } catch { }

        dbOperator.Dispose();
      } catch (Exception ex) {
        // Failures outside the per-slot blocks, such as opening the connection or reading the
        // license row, end here; the slots not yet set stay null and the constructor still builds
        // the generator.
        MsgHelper.WarnMSG(ex.Message);
      }
    }
  }
}
