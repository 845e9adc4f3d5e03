/*
 * Builds the values for a demolition construction organisation's integrity record over a date
 * range and passes them, with the placeholder list, to the Word generator. Slots 0 to 6 hold the
 * organisation's own details. Slot 7 holds a single text block that lists each inspection recorded
 * for the organisation in the range, grouped under numbered project headings. That block comes
 * from one SQL query whose rows, sorted by inspection date, drive a loop that numbers the projects
 * and the checks within each project.
 */
using System;
using System.Data;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.MsgBox;
using Business.FileGenerator;
using Common.DataStructure;
using Common.Enumerate;

namespace Business.TempletOperate
{
    /// <summary>
    /// 拆房施工单位诚信档案
    /// </summary>
    public class W22 : WordTmplet
    {
        //可以根据编号输出单个文档的构造函数
        public W22(string ConstructOrga, DateTime StartDate, DateTime EndDate)
        {
            // The array length matches the placeholder list, and the array must be filled before
            // the generator below is given it.
            toReplaceStr = new string[Common.BizVar.W22拆房施工单位诚信档案.Length];
            GetReplaceStr(ConstructOrga, StartDate, EndDate);
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.FILE_22_WORD,
                Common.BizVar.W22拆房施工单位诚信档案, toReplaceStr);
        }

        #region 从数据库根据编号读数据
        /// <summary>
        /// 提取替代内容
        /// </summary>
        private void GetReplaceStr(string ConstructOrga, DateTime StartDate, DateTime EndDate)
        {
            long orgaId;
            // If the id cannot be parsed, orgaId stays 0.
            long.TryParse(ConstructOrga, out orgaId);
            IDbOperator op = DbProvider.GetInstance(CommonVariable.DataBaseType,
                 DataActionMode.PanDataAccessObject,
                 CommonVariable.ConnectionString);
            //施工单位名称
            sqlstr = @"SELECT * FROM Biz_ConstructOrga WHERE nOrgaId = " + orgaId;
            Biz_ConstructOrga.Biz_ConstructOrgaRow bcor =
                (Biz_ConstructOrga.Biz_ConstructOrgaRow)op.DataRowRead
                    (typeof(Biz_ConstructOrga), "Biz_ConstructOrga", sqlstr);
            // Each field has its own try block, so a missing row or a null column empties only its
            // own slot.
            try
            {
                this.toReplaceStr[0] = bcor.sOrgaName.Trim();
            }
            catch
            {
            }

            try
            {
                this.toReplaceStr[1] = bcor.sRepresentative.Trim();
            }
            catch
            {
            }
            try
            {
                // The level name comes from a second lookup keyed by the organisation's nLevel
                // value; if the row is null or the query fails, slot 2 stays empty.
                this.sqlstr =
                    "SELECT sLevelName FROM Biz_OrgaLevel WHERE nLevelId =" + Convert.ToInt32(bcor.nLevel);
                this.toReplaceStr[2] = op.QueryScalar(sqlstr);
            }
            catch
            {
            }
            try
            {
                this.toReplaceStr[3] = bcor.sTel.Trim();
            }
            catch
            {
            }
            try
            {
                // Dates are written in the short dotted year.month.day form with no zero padding.
                this.toReplaceStr[4] = DateCon.FormatDate(bcor.dLicDate).ToString("yyyy.M.d");
            }
            catch
            {
            }
            try
            {
                this.toReplaceStr[5] = bcor.slicNo.Trim();
            }
            catch
            {
            }
            try
            {
                // Slot 6 is always blank.
                this.toReplaceStr[6] = "";
            }
            catch
            {
            }
            // The inner part keeps projects linked to the organisation whose span from xkzDate to
            // hgzDate overlaps the range. A null xkzDate becomes 00000000 and a null hgzDate
            // becomes 99999999, so a missing date never excludes a project. These projects are
            // then joined to the organisation's inspection points dated inside the range. GROUP BY
            // removes duplicate rows, and ORDER BY sorts them by date.
            this.sqlstr = @"SELECT a.sPragramName, b.nDate, b.sCheck 
                            FROM 
                            (
                                 SELECT nProgramID,sPragramName
                                 FROM 
                                 (
                                    SELECT nProgramID,sPragramName,
                                    xkzDate = CASE
                                    WHEN xkzDate IS NULL THEN 00000000 ELSE xkzDate END,
                                    hgzDate = CASE
                                    WHEN hgzDate IS NULL THEN 99999999 ELSE hgzDate END 
                                    FROM 
                                    (
                                        SELECT a.nProgramID , a.sPragramName,c.dSubDate as xkzDate ,b.dSubDate as hgzDate 
                                        FROM Biz_Program a 
                                                  JOIN Biz_ProgramConstructOrgas d ON a.nProgramID = d.nProgramID 
                                                  LEFT JOIN (SELECT * FROM Biz_AcceptLic WHERE ntype =1) b ON a.nProgramID = b.nProgramId 
                                                  LEFT JOIN (SELECT * FROM Biz_LicenseMain WHERE nlictype =1) c ON a.nProgramID = c.nProgramID 
                                                  
                                        WHERE  d.nOrgaId = " + orgaId + @"
                                     )  d
                                  ) e
                                  WHERE ( NOT ((hgzDate <" + StartDate.ToString("yyyyMMdd") + ") OR (xkzDate > " + EndDate.ToString("yyyyMMdd") + @") )) 
                             ) a,Biz_ConstructOrgaPoints b
                             WHERE a.nProgramId = b.nProgId AND b.nOrgaId = " + orgaId + @" AND nDate >= " +
                     StartDate.ToString("yyyyMMdd") + " AND nDate <= " + EndDate.ToString("yyyyMMdd") + @"
                             GROUP BY a.sPragramName, b.nDate, b.sCheck 
                             ORDER BY b.nDate";

            // If there is no data set, no table, or no rows, slot 7 is never assigned and stays
            // null.
            DataSet ds = op.Read(sqlstr);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Project numbering starts at 2 because the first heading is written
                        // directly as 一; check numbering starts at 2 because the first check under
                        // each heading is written directly as 1.
                        int countpro = 2;
                        int countcheck = 2;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow dr = dt.Rows[i];
                            if (i == 0)
                            {
                                // Slot 7 starts as null, and concatenating onto null in C# simply
                                // gives the appended text. Each sCheck value is split on "$$$$",
                                // with index 1 giving 配合情况, index 0 施工情况 and index 2 其他情况; a value
                                // with fewer than three parts throws here, and this loop has no
                                // catch.
                                toReplaceStr[7] = toReplaceStr[7] + "一、项目：" + dr["sPragramName"].ToString().Trim() +
                                                  "^p" + " 1." + dr["nDate"].ToString().Trim() +
                                                  "检查^p  配合情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[1] +
                                                  "^p  施工情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[0] +
                                                  "^p  其他情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[2] +
                                                  "^p";
                            }
                            else if (i > 0 && dt.Rows[i]["sPragramName"].ToString() !=
                                     dt.Rows[i - 1]["sPragramName"].ToString())
                            {
                                // A heading starts whenever the project name differs from the
                                // previous row. Because rows are sorted by date rather than
                                // project, rows A, A, B, A give headings 一 A with checks 1 and 2,
                                // then B, then A again with its own check 1.
                                toReplaceStr[7] = toReplaceStr[7] + DateCon.numstroUpper(countpro) + "、项目：" +
                                                  dr["sPragramName"].ToString().Trim() + "^p";
                                countpro = countpro + 1;
                                // The first check under the new heading is written next as 1, so
                                // the following one is numbered 2.
                                countcheck = 2;
                                toReplaceStr[7] = toReplaceStr[7] + " 1." + dr["nDate"].ToString().Trim() +
                                                  "检查^p  配合情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[1] +
                                                  "^p  施工情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[0] +
                                                  "^p  其他情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[2] +
                                                  "^p";

                            }
                            else if (i > 0 && dt.Rows[i]["sPragramName"].ToString() ==
                                    dt.Rows[i - 1]["sPragramName"].ToString())
                            {
                                // A row with the same project as the row before continues that
                                // project's numbering, for example 2, 3 and so on.
                                toReplaceStr[7] = toReplaceStr[7] + " " + countcheck.ToString() + "." +
                                                  dr["nDate"].ToString().Trim() +
                                                  "检查^p  配合情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[1] +
                                                  "^p  施工情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[0] +
                                                  "^p  其他情况: " +
                                                  dr["sCheck"].ToString().Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None)[2] +
                                                  "^p";
                                countcheck = countcheck + 1;
                            }

                        }
                        // Every appended chunk ends with the two characters "^p", so removing the
                        // last two characters drops the final marker.
                        toReplaceStr[7] = toReplaceStr[7].Substring(0, toReplaceStr[7].Length - 2);


                    }
                }
            }
            op.Dispose();
        }
        #endregion
    }
}
