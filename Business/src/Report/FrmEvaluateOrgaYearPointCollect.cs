/*
 * Lets the user pick a year, sums each organisation's points for that year by four dispose types,
 * and writes the result into a copy of an Excel template through COM automation. The copy is then
 * either saved to a path the user chooses or saved to a temp folder and opened. The two time
 * fields bracket the moment Excel is started, so KillExcel ends only Excel processes that began
 * inside that window. GenernateExcel runs the steps in order: kill leftovers, copy the template,
 * start Excel while recording the window, fill and save, then kill again in a finally block.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Brinolor;
using Brinolor.Common.MsgBox;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;
using Common.Enumerate;
using Business.TempletUpDown;
using AxSHDocVw;


namespace Business.Report
{
    public partial class FrmEvaluateOrgaYearPointCollect : Form
    {
        /// <summary>
        /// Window bounds read by KillExcel; a process is ended only when its StartTime is strictly
        /// after beforeTime and strictly before afterTime.
        /// </summary>
        private DateTime beforeTime; //Excel启动之前时间
        private DateTime afterTime; //Excel启动之后时间

        #region 清除在指定的时间段内由Excel启动的后台进程
        /// <summary>
        /// 清除在指定的时间段内由Excel启动的后台进程
        /// </summary>
        private void KillExcel()
        {
            // Reading StartTime can throw for a process that cannot be accessed; any exception
            // leaves the loop and is swallowed, so processes not yet visited are left running.
            try
            {
                Process[] myProcesses;
                DateTime startTime;

                myProcesses = Process.GetProcessesByName("Excel");
                foreach (Process myProcess in myProcesses)
                {
                    startTime = myProcess.StartTime;
                    if (startTime > beforeTime && startTime < afterTime)
                        myProcess.Kill();
                }
            }
            catch (Exception e)
            {
                string strTmp = e.Message;
            }
        }
        #endregion
	
        public FrmEvaluateOrgaYearPointCollect()
        {
            InitializeComponent();
            // Both bounds are read at nearly the same moment, so until a report is generated the
            // window is at most the tiny gap between these two reads.
            beforeTime = DateTime.Now;
            afterTime = DateTime.Now;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the year part of the picked date is used, matching the picker's "yyyy" format;
            // preview and export differ only in the flag.
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(),false);
        }
        private void btnpreview_Click(object sender, EventArgs e)
        {
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(), true);
        }
        private void GenernateExcel(string year, bool isPreview)
        {
            string filePath = string.Empty;

            // Preview output goes to the temp folder under a random name, after the folder's old
            // files are deleted.
            if (isPreview)
            {
                PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
                PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");
                filePath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            }
            else
            {
                SaveFileDialog TempDialog = new SaveFileDialog();
                TempDialog.DefaultExt = "xls";
                TempDialog.Filter = "Excel文件|*.xls";
                TempDialog.FileName = year + "年度拆迁服务机构考评汇总表（评估单位）";
                TempDialog.ShowDialog();

                filePath = TempDialog.FileName;
                // A cancelled dialog keeps an empty name, and a path that is not a full path is
                // rejected as well.
                if (filePath == string.Empty | !System.IO.Path.IsPathRooted(filePath))
                {
                    MsgHelper.InfoMSG("文件保存路径不合法！");
                    return;
                }
            }

            // These typed columns are used only when the query returns no table; otherwise dt is
            // replaced by the query result.
            DataTable dt = new DataTable();
            DataColumn dc1 = new DataColumn("sOrgaName", typeof(string));
            DataColumn dc2 = new DataColumn("p1", typeof(decimal));
            DataColumn dc3 = new DataColumn("p2", typeof(decimal));
            DataColumn dc4 = new DataColumn("p3", typeof(decimal));
            DataColumn dc5 = new DataColumn("p4", typeof(decimal));

            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);


            String strSql = string.Empty;
            IDbOperator dboper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            // Each subquery sums nPoits for one nDisposeTypeId within the year, comparing nDate as
            // a number: year "2020" gives nDate >= 20200101 and nDate <= 20201231. The left joins
            // keep every organisation with bvoid = 1 even when it has no points, which leaves its
            // sums null.
            strSql = "select b.nOrgaId,b.sorganame,c.P1,f.P2,d.P3,e.P4 "
                    + "from Biz_EvaluateOrga b "
                    + "left join "
                    + " (select a.nOrgaId,sum(a.nPoits) as P1 from Biz_EvaluateOrgaPoints a  where  a.nDate >= " + year + "0101 and   a.nDate <=" + year + "1231 and a.nDisposeTypeId =1 group by a.nOrgaId ) c on b.nOrgaId = c.nOrgaId "
                    + " left join "
                    + "( select a.nOrgaId,sum(a.nPoits) as P2 from Biz_EvaluateOrgaPoints a  where  a.nDate >= " + year + "0101 and   a.nDate <=" + year + "1231 and a.nDisposeTypeId =2 group by a.nOrgaId ) f on b.nOrgaId = f.nOrgaId "
                    + "left join "
                    + "( select a.nOrgaId,sum(a.nPoits) as P3 from Biz_EvaluateOrgaPoints a  where  a.nDate >= " + year + "0101 and   a.nDate <=" + year + "1231 and a.nDisposeTypeId =3 group by a.nOrgaId) d on b.nOrgaId = d.nOrgaId "
                    + " left join "
                    + " (  select a.nOrgaId,sum(a.nPoits) as P4 from Biz_EvaluateOrgaPoints a  where  a.nDate >= " + year + "0101 and  a.nDate <=" + year + "1231 and a.nDisposeTypeId =4 group by a.nOrgaId ) e on b.nOrgaId = e.nOrgaId "
                    + "where b.bvoid = 1 ";
            DataSet ds = dboper.Read(strSql);
            dboper.Dispose();

            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        // Null sums become 0 so that Convert.ToDecimal and the total below get
                        // numbers for organisations without points.
                        if (dr[i] == System.DBNull.Value) dr[i] = 0;
                    }
                }
                dt = ds.Tables[0];
            }
            

            // Ends Excel processes from the previous window before a new instance is started.
            this.KillExcel();
            string destFile = CopyExcelTmp(ExcelTemletFileEnum.拆迁服务机构考评汇总表 );
            if (destFile == string.Empty)
            {
                MsgHelper.InfoMSG("模板文件不存在!");
                return;
            }

            // The window is recorded around creating the Application object so that the new Excel
            // process's start time falls inside it.
            beforeTime = DateTime.Now;
            Excel.Application excel = new Excel.Application();
            excel.Visible = false;
            excel.DisplayAlerts = false;
            afterTime = DateTime.Now;
            try
            {
            Excel.Workbook wbs = excel.Workbooks.Open(destFile, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Excel.Worksheet xSheet = (Excel.Worksheet)wbs.Sheets[1];
            xSheet.Select(Missing.Value);
            xSheet.Cells[1, 1] = year + "年度拆迁服务机构考评汇总表（评估单位）";
            // Row 5 is the row the data starts on; one row is inserted there for each record after
            // the first. For example, 3 records give 2 inserts and fill rows 5 to 7, and 0 or 1
            // records insert nothing.
            Excel.Range xRange = (Excel.Range)xSheet.Cells[5, 1];
            xRange = xRange.EntireRow;
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                xRange.Insert(Excel.XlDirection.xlUp, Missing.Value);
            }

            // rowid is the sheet row being written; order is the 1-based serial number written to
            // column A.
            int rowid = 5;
            int order = 1;
            foreach (DataRow dr in dt.Rows)
            {
                xSheet.Cells[rowid, 1] = order.ToString();
                xSheet.Cells[rowid, 2] = dr["sOrgaName"].ToString();
                xSheet.Cells[rowid, 13] = Convert.ToDecimal(dr["p1"]);
                xSheet.Cells[rowid, 14] = Convert.ToDecimal(dr["p2"]);
                xSheet.Cells[rowid, 15] = Convert.ToDecimal(dr["p3"]);
                xSheet.Cells[rowid, 16] = Convert.ToDecimal(dr["p4"]);
                // Column Q is 100 plus the four sums; for example p1=2, p2=-3, p3=0 and p4=1 give
                // 100.
                xSheet.Cells[rowid, 17] = 100 + Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"])
                                 + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]);

                Excel.Range range = (Excel.Range)xSheet.Cells[rowid, 18];
                // Column R gets a live formula for each row; for rowid 5 it is "=L5*0.4+Q5*0.6".
                // Column L is not written here.
                object myObject = "=L" + rowid + "*0.4+Q" + rowid + "*0.6";
                range.Formula = myObject;     
                rowid = rowid + 1;
                order = order + 1;
            }
            // Deleting row 4 shifts the filled rows up by one, so the first record ends on row 4.
            xRange = (Excel.Range)xSheet.Cells[4, 1];
            xRange = xRange.EntireRow;
            xRange.Delete(Excel.XlDirection.xlDown);


            xSheet.SaveAs(filePath, Missing.Value, Missing.Value,Missing.Value
               , Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,Missing.Value);
            }
            finally
            {
            // Excel is ended by killing the processes inside the recorded window, whether or not
            // the save succeeded.
            this.KillExcel();
            }
            // Preview opens the saved file with the program the system associates with .xls files.
            if (isPreview) Process.Start(filePath);
            else MsgHelper.InfoMSG("导出成功！");
        }
        

        /// <summary>
        /// Makes sure the template folders exist, clears tmpfiles, downloads the template and
        /// returns a random temp path holding a copy of it. The report is written into the copy,
        /// not the downloaded file.
        /// </summary>
        private string CopyExcelTmp(ExcelTemletFileEnum excelTemletFileEnum)
        {
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

            // The template file name is the enum member name; it is downloaded first, and nothing
            // is copied when the download fails.
            string fielndsoureceName = Application.StartupPath + "\\TempletFiles\\templets\\" + excelTemletFileEnum.ToString() + ".xls";
            string destFile = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            try
            {
                DownTempletFile downFile = new DownTempletFile(excelTemletFileEnum, fielndsoureceName);
                // A false result returns quietly, while an exception first shows a message; in
                // both cases the caller shows its own message on the empty result.
                if (!downFile.DownloadFile())
                {
                    return string.Empty;
                }
            }
            catch
            {
                MsgHelper.InfoMSG("模板文件不存在！");
                return string.Empty;
            }

            FileHelper.CopyFile(fielndsoureceName, destFile);

            // A missing template returns an empty string above, which the caller's empty check
            // catches; otherwise this is a new random path.
            return destFile;
        }
    }
}
