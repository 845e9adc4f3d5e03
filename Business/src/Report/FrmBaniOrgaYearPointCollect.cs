/*
 * Builds a yearly Excel summary of each organisation's points from a template, and either saves it
 * to a path the user chooses or opens a temporary copy as a preview. GenernateExcel queries four
 * point sums per organisation, obtains a fresh template copy through CopyExcelTmp, fills it
 * through Excel automation and saves it. The fields beforeTime and afterTime bracket the start of
 * the hidden Excel instance that GenernateExcel creates. KillExcel ends any Excel process whose
 * start time falls strictly inside that window, and it is called both before the workbook is
 * filled and after.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Common;
using Common.DataStructure;
using Common.Enumerate;

using Brinolor.Common.MsgBox;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;


namespace Business.Report
{
    public class FrmBaniOrgaYearPointCollect : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DateTimePicker dTPBeginCheckDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnpreview;

        private System.ComponentModel.IContainer components = null;

        public FrmBaniOrgaYearPointCollect()
        {
            
            InitializeComponent();

            // Both fields start equal, so the strict window in KillExcel is empty and kills
            // nothing until GenernateExcel has recorded an Excel start.
            beforeTime = System.DateTime.Now;
            afterTime = System.DateTime.Now;
        }
        private DateTime beforeTime;
        private DateTime afterTime;

        

         /// <summary>
         /// Ends the Excel processes started strictly between beforeTime and afterTime. If reading
         /// a start time or killing a process throws, the loop stops and the exception is
         /// discarded.
         /// </summary>
         void KillExcel()
        {
            try
            {
                //调用系统processes集合中的一个进程
                Process[] myproc = Process.GetProcessesByName("Excel");
          //得到所有打开的进程 

                     foreach (Process thisproc in myproc)
                     {
                         DateTime dt = thisproc.StartTime;

                         if (dt > beforeTime && dt < afterTime)
                         {
                             thisproc.Kill();
                         }
                     }
            }
            catch (Exception ex)
            {
                string exx = ex.Message;
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the year of the picker is used; the picker shows and steps a year because of
            // its yyyy format and up-down style.
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(), false);
        }
        /// <summary>
        /// 生成统计Execl表格
        /// </summary>
        /// <param name="year"></param>
        /// <param name="isPreview"></param>
        private void GenernateExcel(string year, bool isPreview)
        {
            string strSaveFileName = string.Empty;

            // A preview writes to the emptied tmpfiles folder under a random .xls name and opens
            // the file at the end; an export asks the user for a save path.
            if (isPreview)
            {
                PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");
                PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");
                strSaveFileName =
                    Application.StartupPath + "\\TempletFiles" + "\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            }
            else
            {
                SaveFileDialog ofd = new SaveFileDialog();
                ofd.DefaultExt = "xls";
                ofd.Filter = "Excel文件|*.xls";
                ofd.FileName = year + "年度拆迁服务机构考评汇总表（动迁单位）";                

                ofd.ShowDialog();
                strSaveFileName = ofd.FileName;

                // A cancelled dialog leaves FileName as the default name, not a full path, so
                // it is caught here along with an empty name.
                if (strSaveFileName == string.Empty || !System.IO.Path.IsPathRooted(strSaveFileName))
                {
                    MsgHelper.InfoMSG("文件保存路径不合法！");
                    return;
                }
            }
            

            //先找到业绩信息
            DataTable dtSource = new DataTable();
            // These columns only set the shape used when the query returns no table; otherwise the
            // query's table replaces dtSource, and its P1 to P4 columns are read as p1 to p4
            // because DataRow name lookup falls back to a case-insensitive match.
            DataColumn dcId = new DataColumn("sOrgaName", typeof(string));
            DataColumn dcDesc1 = new DataColumn("p1", typeof(decimal));
            DataColumn dcDesc2 = new DataColumn("p2", typeof(decimal));
            DataColumn dcDesc3 = new DataColumn("p3", typeof(decimal));
            DataColumn dcDesc4 = new DataColumn("p4", typeof(decimal));

            dtSource.Columns.Add(dcId);
            dtSource.Columns.Add(dcDesc1);
            dtSource.Columns.Add(dcDesc2);
            dtSource.Columns.Add(dcDesc3);           
            dtSource.Columns.Add(dcDesc4);

            string sql = string.Empty;

            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Application, CommonVariable.ConnectionString);
            // Each sub-query sums nPoits for one nDisposeTypeId from 1 to 4, comparing nDate as a
            // yyyyMMdd number; year 2020 gives the range 20200101 to 20201231. The left joins keep
            // every organisation with bvoid = 1 and leave a null sum where it has no points of
            // that type.
            sql="select b.nOrgaId,b.sOrgaName,c.P1,f.P2,d.P3,e.P4 from Biz_BaniOrga b left join  (select a.nOrgaId,sum(a.nPoits) as P1 from Biz_BaniOrgaPoints a  where  a.nDate >="+year+@"0101 and   a.nDate <="+year+@"1231 and a.nDisposeTypeId =1 group by a.nOrgaId ) c on b.nOrgaId = c.nOrgaId  left join  ( select a.nOrgaId,sum(a.nPoits) as P2 from Biz_BaniOrgaPoints a   where  a.nDate >= "+year+@"0101 and   a.nDate <="+year+@"1231 and a.nDisposeTypeId =2 group by a.nOrgaId ) f on b.nOrgaId = f.nOrgaId left join   ( select a.nOrgaId,sum(a.nPoits) as P3 from Biz_BaniOrgaPoints a  where  a.nDate >= "+year+@"0101 and   a.nDate <="+year+@"1231 and a.nDisposeTypeId =3  group by a.nOrgaId  ) d on b.nOrgaId = d.nOrgaId  left join  ( select a.nOrgaId,sum(a.nPoits) as P4 from Biz_BaniOrgaPoints a  where  a.nDate >= "+year+@"0101 and   a.nDate <="+year+@"1231 and a.nDisposeTypeId =4 group by a.nOrgaId ) e on b.nOrgaId = e.nOrgaId  where b.bvoid = 1 ";

            DataSet tmp = dbOperator.Read(sql);
            dbOperator.Dispose();
            if (tmp.Tables.Count > 0)
            {
                foreach (DataRow dr in tmp.Tables[0].Rows)
                {
                    // Nulls become 0 so that the Convert.ToDecimal calls and the total below also
                    // work for organisations without points.
                    for (int i = 0; i < tmp.Tables[0].Columns.Count; i++)
                    {
                        if (dr[i] == DBNull.Value)
                        {
                            dr[i] = 0;
                        }
                    }
                }

                dtSource = tmp.Tables[0];
            }



            // Uses the window from the previous run, which is empty on the first run, so a hidden
            // instance left over from an earlier report is ended before a new one starts.
            this.KillExcel();

            //模版
            string strTmpletPath = this.CopyExcelTmp(ExcelTemletFileEnum.baniOrgaYearPointCPM);

            // CopyExcelTmp returns an empty path when the template cannot be downloaded.
            if (strTmpletPath == string.Empty)
            {
                MsgHelper.InfoMSG("模板文件不存在!");
                return;
            }


            //开启进程记录器
            this.beforeTime = System.DateTime.Now;

            // The times taken just before and just after this line bracket the new process's
            // start, so the KillExcel in finally targets this instance.
            Excel.Application xApp = new Excel.ApplicationClass();
            xApp.Visible = false;
            xApp.DisplayAlerts = false;
            this.afterTime = DateTime.Now;

            try
            {
            Excel.Workbook xBook = xApp.Workbooks.Open(strTmpletPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            Excel.Worksheet xSheet = (Excel.Worksheet)xBook.Sheets[1];//选择第一个工作表
            xSheet.Select(Type.Missing);

            xSheet.Cells[1, 1] = year + "年度拆迁服务机构考评汇总表（动迁单位）";

            // Row 5 is the first data row of the template. Inserting count minus one rows gives
            // one row per organisation; for example, 3 organisations insert 2 rows and fill rows 5
            // to 7, while 0 or 1 organisation inserts none.
            Excel.Range range = (Excel.Range)xSheet.Cells[5, 1];
            range = range.EntireRow;
            for (int k = 1; k < dtSource.Rows.Count; k++)
                range.Insert(Excel.XlDirection.xlUp, Type.Missing);

            //填入数据

            int xh = 5;
            int xuhao = 1;
            foreach (DataRow dr in dtSource.Rows)
            {
                xSheet.Cells[xh, 1] = xuhao.ToString();
                xSheet.Cells[xh, 2] = dr["sOrgaName"].ToString();          

                xSheet.Cells[xh, 13] = Convert.ToDecimal(dr["p1"]);
                xSheet.Cells[xh, 14] = Convert.ToDecimal(dr["p2"]);
                xSheet.Cells[xh, 15] = Convert.ToDecimal(dr["p3"]);
                xSheet.Cells[xh, 16] = Convert.ToDecimal(dr["p4"]);

                // Column 17 (Q) holds a base of 100 plus the four sums; sums of 2, -1, 0 and 3
                // give 104.
                xSheet.Cells[xh, 17] = 100 + Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"]) + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]); ;

                Excel.Range rg = (Excel.Range)xSheet.Cells[xh, 18];
                // For each row, column R weights column L at 0.4 and column Q at 0.6; row 5 gets
                // "=L5*0.4+Q5*0.6". This method does not fill column L.
                object sth = "=L" + xh  + "*0.4+Q" + xh  + "*0.6";
                rg.Formula = sth;

                xh++;
                xuhao++;
            }

            // Row 4 is deleted after the rows are filled, so the data moves up to start at row 4,
            // and Excel shifts the formulas' row references to match.
            range = (Excel.Range)xSheet.Cells[4, 1];
            range = range.EntireRow;
            range.Delete(Excel.XlDirection.xlDown);

            //另存为统计保存的excel表格
            xSheet.SaveAs(strSaveFileName,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);


            }
            finally
            {
            // Ending the process here closes the hidden instance even if filling the sheet throws;
            // any exception still propagates after this.
            this.KillExcel();
            }



            if (isPreview)
            {
                Process.Start(strSaveFileName);
            }
            else
            {
                MsgHelper.InfoMSG("导出成功！");
            }
        }

        /// <summary>
        /// 复制模板文件至temp
        /// </summary>
        /// <param name="excelTemletFileEnum"></param>
        /// <returns></returns>
        private string CopyExcelTmp(ExcelTemletFileEnum excelTemletFileEnum)
        {
            // Downloads the template named after the enum value into the templets folder, then
            // copies it to a random name in the emptied tmpfiles folder, so the report is written
            // to the copy and not to the template. The method returns an empty path when the
            // download reports failure or throws.
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles" + "\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");//临时文件
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles" + "\\tmpfiles");//临时文件

            string strTmpletPath =
                Application.StartupPath + "\\TempletFiles" + "\\templets\\" + excelTemletFileEnum.ToString() + ".xls";
            string strTmpPath =
                Application.StartupPath + "\\TempletFiles" + "\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";

            try
            {
                // A failed download returns an empty path, so nothing is copied and the caller
                // shows its message.
                TempletUpDown.DownTempletFile downTempletFile = new Business.TempletUpDown.DownTempletFile(excelTemletFileEnum, strTmpletPath);
                if (!downTempletFile.DownloadFile())
                {
                    return string.Empty;
                }
            }
            catch
            {
                MsgHelper.InfoMSG("模板文件不存在！");
                return string.Empty;
            }

            FileHelper.CopyFile(strTmpletPath, strTmpPath);//复制临时文件
            return strTmpPath;
        }

        private void btnpreview_Click(object sender, EventArgs e)
        {
            // The preview uses the same year as the export, but writes to a temporary file and
            // opens it.
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(), true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dTPBeginCheckDate = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnpreview = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dTPBeginCheckDate);
            this.groupBox1.Location = new System.Drawing.Point(12, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(339, 54);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "统计年度";
            // 
            // dTPBeginCheckDate
            // 
            this.dTPBeginCheckDate.CustomFormat = "yyyy";
            this.dTPBeginCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTPBeginCheckDate.Location = new System.Drawing.Point(105, 20);
            this.dTPBeginCheckDate.Name = "dTPBeginCheckDate";
            this.dTPBeginCheckDate.ShowUpDown = true;
            this.dTPBeginCheckDate.Size = new System.Drawing.Size(109, 21);
            this.dTPBeginCheckDate.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(268, 60);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "导出报表";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnpreview
            // 
            this.btnpreview.Location = new System.Drawing.Point(187, 60);
            this.btnpreview.Name = "btnpreview";
            this.btnpreview.Size = new System.Drawing.Size(75, 23);
            this.btnpreview.TabIndex = 38;
            this.btnpreview.Text = "预览报表";
            this.btnpreview.UseVisualStyleBackColor = true;
            this.btnpreview.Click += new System.EventHandler(this.btnpreview_Click);
            // 
            // FrmBaniOrgaYearPointCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 87);
            this.Controls.Add(this.btnpreview);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmBaniOrgaYearPointCollect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动迁单位考评汇总";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
