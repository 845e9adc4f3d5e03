/*
 * Builds the text for one Word notice by filling a string array from the database and handing it,
 * with the template's strings, to a WordFileGenerator. The constructor sizes the array to the W09
 * template's length and must fill it before the generator is created. GetReplaceStr opens one
 * connection and reads the licence row for FileListId. It also queries organisation and person
 * names by ProgId and reads fields from the biz_ProgramRow and attachment rows. Each slot is
 * filled inside its own try/catch, so one failure leaves only that entry null.
 */
using System;
using Business.FileGenerator;
using Common.DataStructure;
using Common.Enumerate;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.MsgBox;



namespace Business.TempletOperate
{
    /// <summary>
    /// 利用从数据库中取出的数据填充Word文件
    /// </summary>
    public class W09 : WordTmplet
    {


        #region 类构造函数
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="ProgId">拆迁计划主键</param>
        /// <param name="FileListId">档案主键</param>
        public W09(string ProgId,string FileListId)
            : base(ProgId, FileListId)
        {
            //模板
            toReplaceStr = new string[Common.BizVar.W09房屋拆迁登报公告.Length];
            //调用基类方法，从数据库取数据
            GetReplaceStr(ProgId, FileListId);

            //Word文件生成器（模板，模板内待替换的字符串数组）
            wordTemplet = new WordFileGenerator(WordTemletFileEnum.房屋拆迁登报公告, Common.BizVar.W09房屋拆迁登报公告, toReplaceStr);

        }
        #endregion

        //将主键转换为可安全拼接到SQL中的数字
        private static string ToSqlId(string value)
        {
            long id;
            // Trims the value and parses it as a long; null, empty or non-numeric input becomes
            // the literal NULL, so the query compares against NULL and matches no row. Example: "
            // 42 " gives "42", while "abc" gives "NULL".
            return long.TryParse(value == null ? null : value.Trim(), out id) ? id.ToString() : "NULL";
        }

        //获取替换字符串
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                // This single connection serves every query below.
                IDbOperator conn = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.None, CommonVariable.ConnectionString);

                Biz_LicenseMain licenseMain = new Biz_LicenseMain();
                // This licence row, found by file list ID, is used only for slot 0; licenseMainRow
                // is replaced with a different row further down.
                sqlstr = "SELECT * FROM Biz_LicenseMain a where nMainId =" + ToSqlId(FileListId);
                Biz_LicenseMain.Biz_LicenseMainRow licenseMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)conn.DataRowRead(typeof(Biz_LicenseMain),
                 licenseMain._Biz_LicenseMain.TableName, sqlstr);
               
                #region 序号
                try
                {
                    // Example: year 2010 and ID 7 give "(2010)第007号". IDs with three or more
                    // digits are left unpadded.
                    toReplaceStr[0] = "("+licenseMainRow.nLicenseYear.ToString()+")第"+licenseMainRow.nThisYearLicId.ToString().PadLeft(3,'0')+"号";                    
                }
                catch{}
                #endregion
           

                #region 拆迁人名称
                try
                {
                    // Joins the program to its removal organisation by program ID and writes the
                    // scalar result straight into slot 1.
                    sqlstr = "select a.sOrgaName from  Biz_RemoveOrga a ,Biz_Program b where a.nOrgaId = b.nRemoveOrgaId  and  b.nProgramId = " + ToSqlId(ProgId);
                    toReplaceStr[1] = conn.QueryScalar(sqlstr);
                }
                catch{}
                #endregion

                #region 拆迁项目名称
                try
                {
                    // If biz_ProgramRow or the field is null, the exception is swallowed and slot
                    // 2 stays null.
                    toReplaceStr[2] = biz_ProgramRow.sPragramName.Trim();
                }
                catch{}
                #endregion

                #region 拆迁范围

                //拆迁范围_所在区县
                try
                {
                    // Slots 3 to 7 hold the location, followed by the east, west, south and north
                    // boundaries.
                    toReplaceStr[3] = biz_ProgramRow.sPragWhere.Trim();
                }
                catch{}

                try
                {
                    toReplaceStr[4] = biz_ProgramRow.sAreaEast.Trim();
                }
                catch{}

                try
                {
                    toReplaceStr[5] = biz_ProgramRow.sAreaWest.Trim();
                }
                catch{}

                try
                {
                    toReplaceStr[6] = biz_ProgramRow.sAreaSouth.Trim();
                }
                catch{}

                try
                {
                    toReplaceStr[7] = biz_ProgramRow.sAreaNouth.Trim();
                }
                catch{}
                #endregion
                
                #region 行政区域内
                // replTmp starts at 0, so a failed query or an unconvertible value picks the first
                // exclusion text. Any value other than 0 or 1 leaves slot 8 unset.
                int replTmp = 0;
                sqlstr = "SELECT bChecked FROM Biz_LicAudit WHERE nMainId = " + ToSqlId(FileListId);
                //是否范围排除

                try
                {
                    replTmp = Convert.ToInt32(conn.QueryScalar(sqlstr));                    
                }
                catch{}
                switch (replTmp)
                {
                    case 0:
                        toReplaceStr[8] = "上述范围内国有土地上的房屋拆迁除外";
                        break;
                    case 1:
                        toReplaceStr[8] = "依法应当由城市房屋拆迁行政主管部门核发拆迁许可证的除外";
                        break;
                }
                #endregion
               
                #region 拆迁计划备案
                // The attachment row supplies slots 9, 10, 15 and 16.
                sqlstr = "SELECT * FROM Biz_ProgramAttach WHERE nProgId = " + ToSqlId(ProgId);
                Biz_ProgramAttach.Biz_ProgramAttachRow prgAttachRow = (Biz_ProgramAttach.Biz_ProgramAttachRow)conn.DataRowRead( typeof(Biz_ProgramAttach), "Biz_ProgramAttach", sqlstr);
                    
                try
                {
                    // The M and d formats print no leading zeros, so a date becomes, for example,
                    // 2010年3月5日.
                    toReplaceStr[9] = DateCon.FormatDate(prgAttachRow.nRecordDate).ToString("yyyy年M月d日");                    
                }
                catch{}


                try
                {
                    toReplaceStr[10] = prgAttachRow.sRecordPlace.Trim();
                }
                catch{}
                #endregion


                #region 其他

                try
                {
                   // Slot 11 gets the Biz_BaniOrga name joined through the program's nBaniOrgaId.
                   sqlstr = "select a.sOrgaName from  Biz_BaniOrga a ,Biz_Program b where a.nOrgaId = b.nBaniOrgaId and b.nProgramId =" + ToSqlId(ProgId);
                   toReplaceStr[11] = conn.QueryScalar(sqlstr); 
                }
                catch{}

                //评估单位名称
                try
                {
                   sqlstr = "select a.sOrgaName from  Biz_EvaluateOrga a ,Biz_Program b where a.nOrgaId = b.nEvaluateOrgaId and b.nProgramId =" + ToSqlId(ProgId);
                   toReplaceStr[12] = conn.QueryScalar(sqlstr); 
                }
                catch{}

                // Only the first of the '|'-separated person ids is used; a null id list leaves
                // only its own slot unset.
                try
                {
                    sqlstr = "SELECT sPersonName  FROM Biz_BaniOrgaPerson WHERE nPersonId = " + ToSqlId(biz_ProgramRow.sBaniPersonId.Split('|')[0]);
                    toReplaceStr[13] = conn.QueryScalar(sqlstr);
                }
                catch{}


                //评估单位联系人姓名
                try
                {
                    // The same first-ID rule as slot 13 applies here, using the evaluation person
                    // list.
                    sqlstr = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + ToSqlId(biz_ProgramRow.sEvaluatePersonId.Split('|')[0]);
                    toReplaceStr[14] = conn.QueryScalar(sqlstr);
                }
                catch{}

                //联系人电话
                try
                {
                    toReplaceStr[15] = prgAttachRow.sLXRPhone.Trim();
                }
                catch{}

                //联系人
                try
                {
                    toReplaceStr[16] = prgAttachRow.sLianXiRen.Trim();
                }
                catch{}


                #endregion

                #region 搬迁补偿方式选择 过渡方式及安置办法
                // Replaces licenseMainRow with the program's licence of type 1; slots 17, 19 and
                // 21 come from this row, not the one read by FileListId.
                sqlstr = "SELECT * FROM Biz_LicenseMain WHERE nLicType = 1 AND nProgramID = " + ToSqlId(ProgId);
                licenseMainRow = (Biz_LicenseMain.Biz_LicenseMainRow)conn.DataRowRead( typeof(Biz_LicenseMain),  "biz_LicenseMain", sqlstr);
                try
                {
                    // Produces a range of the form "start至end止", with both dates passed through
                    // FormatDate2 and then DateTime.Parse.
                    toReplaceStr[17] = System.DateTime.Parse(DateCon.FormatDate2(licenseMainRow.dMoveBegin)).ToString("yyyy年M月d日") + "至" + System.DateTime.Parse(DateCon.FormatDate2(licenseMainRow.dMoveEnd)).ToString("yyyy年M月d日") + "止";
                }
                catch{}

                //项目过渡方式及期限（补偿安置）
                try
                {
                    // Writes the whole years as quantityoUpper text plus 年, then looks at the
                    // fraction. Example: 2.5 appends 半. For 1.25 the fraction is 0.25, and 0.25 ×
                    // 12 = 3 appends 零, quantityoUpper's text for 3, and 个月. Convert.ToInt32
                    // rounds to the nearest integer, so 0.3 gives 3.6 months, rounded to 4.
                    toReplaceStr[18] = DateCon.quantityoUpper(Convert.ToInt32(decimal.Truncate((biz_ProgramRow.dblCrossYear)))) + "年";
                    try 
                    {
                        decimal decDate = biz_ProgramRow.dblCrossYear - decimal.Truncate(biz_ProgramRow.dblCrossYear);
                        if ((decimal)0.5 == decDate)
                        {
                            toReplaceStr[18] = toReplaceStr[18] + "半";
                        }
                        if (0 != decDate && (decimal)0.5 != decDate )
                        {
                            decimal tmpMoth = decDate * 12;
                            toReplaceStr[18] = toReplaceStr[18] + "零" + DateCon.quantityoUpper(Convert.ToInt32(tmpMoth)) + "个月";
                        }
                    }
                    catch { }
                    
                }
                catch{}
               
                //项目过渡起始时间
                try
                {
                    // Slot 19 holds the move start date in dateToUpper's form.
                    toReplaceStr[19] = DateCon.dateToUpper(licenseMainRow.dMoveBegin);
                }
                catch{}

                //许可证发证单位名称
                try
                {
                    // The issuing authority is fixed text, not read from the database.
                    toReplaceStr[20] = "示例市发证机关";
                }
                catch{}

                //许可证签发日期
                try
                {
                    // Slot 21 holds the licence's dSubDate in the same year-month-day format as
                    // slot 9.
                    toReplaceStr[21] = DateCon.FormatDate(licenseMainRow.dSubDate).ToString("yyyy年M月d日");
                }
                catch{}
                #endregion

                //关闭连接
                conn.Dispose();
            }
            catch (Exception e)
            {
                // Catches anything not handled per slot, such as a failure opening the connection
                // or reading a row, and shows the message. Slots already filled keep their values,
                // and the constructor still builds the generator from the partly filled array.
                MsgHelper.WarnMSG(e.Message);
            }
        }
     }
}
