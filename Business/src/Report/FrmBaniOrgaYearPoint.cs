/*
 * Builds a yearly points sheet for one organisation and either saves it where the user chooses or
 * writes it to a temp file and opens it as a preview. Both buttons check that the text box Tag
 * holds exactly one id, then pass the year of the begin date to the generator. The generator reads
 * the organisation name, its programs active in the picked date range, and the point sums for each
 * program and each of four dispose types in that year. It then fills a copy of an Excel template
 * through COM. The beforeTime/afterTime pair brackets the launch of the hidden Excel instance, so
 * KillExcel ends only processes started inside that window.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Business.ListForms;
using Common;
using Common.Enumerate;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.DbLink;
using Business.TempletUpDown;
using System.IO;
using System.Diagnostics;

namespace Business.Report
{
    public partial class FrmBaniOrgaYearPoint : Form
    {
        /// <summary>
        /// Together with afterTime this brackets the creation of the hidden Excel instance.
        /// KillExcel ends only Excel processes whose start time falls strictly between the two.
        /// </summary>
        private DateTime beforeTime;  /// 打开Excel前的时间
        private DateTime afterTime; /// 打开Excel后时间

        public FrmBaniOrgaYearPoint()
        {
            InitializeComponent();

            // Both fields start at almost the same instant, so before the first export a process
            // would have to start between these two calls to be matched.
            this.beforeTime = System.DateTime.Now;
            this.afterTime = System.DateTime.Now;

        }

        #region 函数
        /// <summary>
        /// 退出Excel进程
        /// </summary>
        private void KillExcel()
        {
            try
            {
                // Processes are matched by name without the extension. Any exception, for example
                // from reading StartTime, leaves the loop and is swallowed, so the remaining
                // processes are not checked.
                Process[] myProcesses = Process.GetProcessesByName("Excel");
                foreach (Process myProcess in myProcesses)
                {
                    DateTime dtStartTime = myProcess.StartTime;
                    // Example: with beforeTime 10:00:00.100 and afterTime 10:00:01.900, an Excel
                    // started at 10:00:01.200 is killed, while one the user opened at 09:59 is
                    // left running.
                    if (dtStartTime > this.beforeTime && dtStartTime < this.afterTime)
                    {
                        myProcess.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                string strError = e.Message;
            }
        }
        #endregion

        #region 添加
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Tag holds the id string set by the list dialog or by SetOrgaInfo. An empty Tag means
            // nothing was chosen.
            if (this.txtBaniOrga.Tag == null || this.txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请一个动迁单位!");
            }
            else
            {
                // Ids are comma separated, so "3,7" splits into two parts and is refused. Only the
                // year of the begin date is passed on.
                if (this.txtBaniOrga.Tag.ToString().Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能选择一个单位!");
                }
                else
                    this.GenernateExcel(this.txtBaniOrga.Tag.ToString(), this.dTPBeginCheckDate.Value.Year.ToString(), false);
            }
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        private void GenernateExcel(string orgaid, string year, bool isPreview)
        {
            long orgaIdValue;
            // Parsing to long and writing the result back means only a plain number reaches the
            // SQL strings below; for example " 42 " becomes "42".
            if (orgaid == null || !long.TryParse(orgaid.Trim(), out orgaIdValue))
            {
                MsgHelper.InfoMSG("动迁单位编号不合法！");
                return;
            }
            orgaid = orgaIdValue.ToString();

            string strFileName = string.Empty;
            if (isPreview)
            {
                // The preview goes into tmpfiles, which is emptied first. CopyExcelTmp empties the
                // folder again later, but that happens before this file is written, so the output
                // is not deleted.
                PathHelper.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles");
                PathHelper.DeleteAllFiles(System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles");
                strFileName = System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "xls";
                saveFileDialog.Filter = "Excel文件|*.xls";
                saveFileDialog.FileName = this.txtBaniOrga.Text + "_" + year + "年_动迁公司考评表";
                saveFileDialog.ShowDialog();
                strFileName = saveFileDialog.FileName;

                // A cancelled dialog leaves FileName empty. A path that is not a full path is
                // rejected too.
                if (strFileName == String.Empty | !System.IO.Path.IsPathRooted(strFileName))
                {
                    MsgHelper.InfoMSG("文件保存路径不合法！");
                    return;
                }
            }



            string orgaName = string.Empty;

            // In-memory table with one row per program. Columns p1 to p4 hold the point sums for
            // dispose types 1 to 4, and 0 is used where no points exist.
            DataTable dt = new DataTable();
            DataColumn dtc_xh = new DataColumn("nProgramId", typeof(int));
            DataColumn dtc_xmmc = new DataColumn("sPragramName", typeof(string));
            DataColumn dtc_p1 = new DataColumn("p1", typeof(decimal));
            DataColumn dtc_p2 = new DataColumn("p2", typeof(decimal));
            DataColumn dtc_p3 = new DataColumn("p3", typeof(decimal));
            DataColumn dtc_p4 = new DataColumn("p4", typeof(decimal));

            dt.Columns.Add(dtc_xh);
            dt.Columns.Add(dtc_xmmc);
            dt.Columns.Add(dtc_p1);
            dt.Columns.Add(dtc_p2);
            dt.Columns.Add(dtc_p3);
            dt.Columns.Add(dtc_p4);



            string sql = string.Empty;
            IDbOperator dataOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);



            /// 动迁单位名称
            sql = "select sOrgaName  from Biz_BaniOrga where nOrgaId=" + orgaid;

            // The returned string is written to cell (1,2) of the sheet.
            orgaName = dataOper.QueryScalar(sql);


            // Selects the organisation's programs whose span overlaps the picked range. The
            // license date (nlictype 1) is the start and the acceptance date (ntype 1) is the end.
            // A missing start counts as 00000000 and a missing end as 99999999, and both are
            // compared as yyyyMMdd numbers. Example: for the range 20230101-20231231, a program
            // starting 20220601 with no end is kept, because 99999999 is not before 20230101 and
            // 20220601 is not after 20231231.
            sql = @"  
                select nProgramID,sPragramName
                from 
                (
                    select nProgramID,sPragramName,
                    xkzDate  =  CASE
                    WHEN xkzDate IS  NULL  THEN 00000000 ELSE xkzDate END ,
                    hgzDate =  CASE
                    WHEN hgzDate IS NULL  THEN 99999999 ELSE hgzDate END 
                    from 
                    (
                        select a.nProgramID , a.sPragramName,c.dSubDate as xkzDate ,b.dSubDate as hgzDate 
                        from Biz_Program a 
                        left join 
                        (select * from Biz_AcceptLic where ntype =1  ) b 
                         on a.nProgramID = b.nProgramId 
                        left join (select * from Biz_LicenseMain where nlictype =1) c
                        on a.nProgramID =c.nProgramID 
                        where  a.nBaniOrgaId = " + orgaid + @"
                         )  d
                    ) e               
                where ( not ((hgzDate <" + this.dTPBeginCheckDate.Value.ToString("yyyyMMdd") + ") or (xkzDate > " + this.dTPEndCheckDate.Value.ToString("yyyyMMdd") + ")))";
            DataSet dsResult = dataOper.Read(sql);


            // Sums the points per program and dispose type over the whole year of the begin date,
            // from year0101 to year1231. The end picker plays no part here.
            sql = @"select a.nOrgaId,b.sOrgaName,a.nProgId,c.sPragramName,a.nDisposeTypeId,sum(a.nPoits) as nPoits from  Biz_BaniOrgaPoints a, Biz_BaniOrga b,Biz_Program c where b.nOrgaId = a.nOrgaId and a.nProgId = c.nProgramId and  a.nOrgaId =" + orgaid + " and a.nDate >= " + year + "0101 and   a.nDate <=" + year + "1231 group by a.nOrgaId,b.sOrgaName,a.nProgId,c.sPragramName,a.nDisposeTypeId";
            DataSet dsPoint = dataOper.Read(sql);

            // Both result sets have already been read into DataSets, so the operator can be
            // disposed before the Excel work starts.
            dataOper.Dispose();


            // Stays false when no program qualifies. The position of the total cell further down
            // depends on this flag.
            bool isResultDs = false;
            /// 可以考核
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                isResultDs = true;
                foreach (DataRow item in dsResult.Tables[0].Rows)
                {
                    DataRow dr = dt.NewRow();

                    /// 评分抽取
                    if (dsPoint.Tables.Count > 0)
                    {
                        
                        ///有就填值
                        dr["nProgramId"] = item["nProgramId"];
                        dr["sPragramName"] = item["sPragramName"];


                        for (int i = 1; i <= 4; i++)
                        {
                            object objpoint = null;
                            // The filter reads like "nProgId=12 and nDisposeTypeId = 3". Only the
                            // first matching row is used.
                            DataRow[] drPoint = dsPoint.Tables[0].Select("nProgId=" + item["nProgramId"].ToString() + " and nDisposeTypeId = " + i.ToString());


                            if (drPoint.GetLength(0) > 0)
                            {
                                objpoint = drPoint[0];
                            }
                            /// 没有，补0
                            if (objpoint == null)
                            {
                                dr["p" + i.ToString()] = 0;
                            }
                            else
                            {
                                dr["p" + i.ToString()] = ((DataRow)objpoint)["nPoits"];
                            }
                        }
                    }
                    else
                    {
                        //没有，全部补0
                        dr["nProgramId"] = item["nProgramId"];
                        dr["sPragramName"] = item["sPragramName"];

                        for (int i = 1; i <= 4; i++)
                        {
                            dr["p" + i.ToString()] = 0;

                        }

                    }

                    dt.Rows.Add(dr);
                }
            }




            // At this point the window is still the one from the previous export or from
            // construction, so this call targets an instance left over from that earlier run.
            KillExcel();

            // The template copy is opened rather than the template itself. An empty path stops the
            // method before any Excel instance is started.
            string templetPath = CopyExcelTmp(ExcelTemletFileEnum.BaniOrgaYearPoint);


            if (templetPath == string.Empty)
            {
                MsgHelper.InfoMSG("模板文件不存在!");
                return;
            }

            // The timestamps are taken right around the COM creation so that the finally block
            // kills only this instance.
            this.beforeTime = DateTime.Now;
            Excel.Application excelApp = new Excel.ApplicationClass();
            excelApp.Visible = false;
            excelApp.DisplayAlerts = false;

            this.afterTime = DateTime.Now;


            try
            {
            Excel.Workbook excelWorkBook = excelApp.Workbooks.Open(templetPath, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Excel.Worksheet excelSheet = (Excel.Worksheet)excelWorkBook.Sheets[1];
            excelSheet.Select(Missing.Value);
            excelSheet.Cells[1, 2] = orgaName;




            // Row 5 is the template's data row. Inserting count-1 rows at it makes room for every
            // program; for example, 3 programs give 2 inserts and fill rows 5 to 7. With 0 or 1
            // program nothing is inserted.
            Excel.Range rangeTemp = ((Excel.Range)excelSheet.Cells[5, 1]).EntireRow;
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                rangeTemp.Insert(Excel.XlDirection.xlUp, Missing.Value);
            }


            
            int beginRowIndex = 5;
            // Running sum of every point across all programs. Column 6 of each row receives that
            // program's own sum.
            decimal xiaoji = 0;
            foreach (DataRow dr in dt.Rows)
            {
                excelSheet.Cells[beginRowIndex, 1] = dr["sPragramName"].ToString();
                excelSheet.Cells[beginRowIndex, 2] = Convert.ToDecimal(dr["p1"]);
                excelSheet.Cells[beginRowIndex, 3] = Convert.ToDecimal(dr["p2"]);
                excelSheet.Cells[beginRowIndex, 4] = Convert.ToDecimal(dr["p3"]);
                excelSheet.Cells[beginRowIndex, 5] = Convert.ToDecimal(dr["p4"]);
                excelSheet.Cells[beginRowIndex, 6] = Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"]) + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]);
                xiaoji = xiaoji + Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"]) + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]);

                beginRowIndex++;
            }

            // Deleting row 4 shifts everything up by one row. The data then starts at row 4, and
            // the row just below the last program becomes 5+count-1.
            Excel.Range rangetemp2 = ((Excel.Range)excelSheet.Cells[4, 1]).EntireRow;
            rangetemp2.Delete(Excel.XlDirection.xlDown);

            // Example: with 3 programs the data ends at row 6 after the shift, and 100 plus all
            // points goes to row 7. With no program the else branch writes to row 5, because 5+0-1
            // would land on the emptied data row at 4.
            if (isResultDs)
            {
                excelSheet.Cells[5 + dt.Rows.Count - 1, 6] = 100 + xiaoji;
            }
            else
            {
                excelSheet.Cells[5, 6] = 100 + xiaoji;
            }



            // DisplayAlerts is off, so no prompt appears if a file already exists at this path.
            excelSheet.SaveAs(strFileName,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value);



            }
            finally
            {
                // The hidden instance is ended by killing its process after saving, or when any step above fails.
                KillExcel();
            }


            // An exception in the try block leaves the method right after the kill, so neither the
            // preview nor the success message appears.
            if (isPreview)
            {
                System.Diagnostics.Process.Start(strFileName);
            }
            else
            {
                MsgHelper.InfoMSG("导出成功！");
            }




        }

        /// <summary>
        /// 预览
        /// </summary>
        private void btnpreview_Click(object sender, EventArgs e)
        {
            if (this.txtBaniOrga.Tag == null || this.txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请一个动迁单位!");
            }
            else
            {
                if (this.txtBaniOrga.Tag.ToString().Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能选择一个单位!");
                }
                else
                    this.GenernateExcel(this.txtBaniOrga.Tag.ToString(), this.dTPBeginCheckDate.Value.Year.ToString(), true);
            }


        }
        #endregion

        #region  动迁公司选择

        private void txtBaniOrga_Click(object sender, EventArgs e)
        {
            FrmBaniOrgaList frmBaniOrgaList = new FrmBaniOrgaList();
            // The dialog result is not checked. The list form's OrgaNames and OrgaIds replace the
            // current selection however the dialog was closed.
            DialogResult result = frmBaniOrgaList.ShowDialog();


            this.txtBaniOrga.Text = frmBaniOrgaList.OrgaNames;
            this.txtBaniOrga.Tag = frmBaniOrgaList.OrgaIds;
        }
        #endregion

        #region 复制模板文件
        /// <summary>
        /// Creates the folder tree, empties tmpfiles and fetches the template into templets. It
        /// then returns a random-named copy in tmpfiles, so edits never touch the template itself.
        /// </summary>
        private string CopyExcelTmp(ExcelTemletFileEnum excelTemletFileEnum)
        {
            PathHelper.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles");
            PathHelper.DeleteAllFiles(System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles");

            string templetPath = System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\templets\\" + excelTemletFileEnum.ToString() + ".xls";
            string tmpPath = System.Windows.Forms.Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            try
            {
                DownTempletFile tDownTempletFile = new DownTempletFile(excelTemletFileEnum, templetPath);
                // A false return is ignored, and an exception only shows a message. The
                // File.Exists check below decides the outcome, so a template already on disk is
                // still used.
                if (!tDownTempletFile.DownloadFile())
                {
                }
            }
            catch
            {
                MsgHelper.InfoMSG("模板文件不存在！");
            }


            // The returned path is the new tmp file name, or an empty string when no template file is present.
            if (!File.Exists(templetPath))
            {
                return string.Empty;
            }
            FileHelper.CopyFile(templetPath, tmpPath);
            return tmpPath;
        }
        #endregion









        /// <summary>
        /// Preselects one organisation from outside the form. sid must be a single numeric id, or
        /// the buttons refuse it.
        /// </summary>
        public void SetOrgaInfo(string sid, string sname)
        {
            this.txtBaniOrga.Tag = sid;
            this.txtBaniOrga.Text = sname;
        }

        private void FrmBaniOrgaYearPoint_Load(object sender, EventArgs e)
        {
            // DateCon returns the first and last day of the year of BizVar.CurrentDateTime as
            // strings, which are parsed back into the pickers.
            this.dTPBeginCheckDate.Value = DateTime.Parse(DateCon.GetYearFirstDay(BizVar.CurrentDateTime));
            this.dTPEndCheckDate.Value = DateTime.Parse(DateCon.GetYearLastDay(BizVar.CurrentDateTime));

        }
    }
}
