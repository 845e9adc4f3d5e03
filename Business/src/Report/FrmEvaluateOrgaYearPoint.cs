/*
 * Builds a yearly scoring sheet for one evaluation organization and either saves it where the user
 * chooses or writes it to a temporary file and opens it as a preview. The organization comes from
 * the list dialog or from SetOrgaInfo and is kept as an id string in the text box Tag. Both
 * buttons check that exactly one id is present, then call GenernateExcel with the year of the
 * begin date. GenernateExcel reads the organization name, the programs whose date span overlaps
 * the picker range, and the points for that year, builds one row per program, and fills a copy of
 * an Excel template through Excel automation. beforeTime and afterTime record when Excel was
 * started, so KillExcel ends only Excel processes started inside that window.
 */
using System;
using System.Windows.Forms;
using Excel;
using Brinolor.Common;
using Brinolor.DbLink;
using Brinolor.Common.FilePath;
using System.Data;
using Brinolor.Common.MsgBox;
using System.Diagnostics;
using Application = System.Windows.Forms.Application;
namespace Business.Report
{
    public class FrmEvaluateOrgaYearPoint : Form
    {
        /// <summary>
        /// Start and end of the window around the last Excel start; KillExcel ends processes whose
        /// start time falls strictly between them.
        /// </summary>
        private DateTime beforeTime;
        private DateTime afterTime;

        private GroupBox groupBox1;
        private Label label1;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluateOrga;
        private Label label2;
        private DateTimePicker dTPBeginCheckDate;
        private Button btnOk;
        private Button btnpreview;
        private DateTimePicker dTPEndCheckDate;
        private Label label3;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both window bounds get the same instant, so with strict comparisons KillExcel matches no
        /// process until an export has started Excel.
        /// </summary>
        public FrmEvaluateOrgaYearPoint()
        {
            InitializeComponent();
            beforeTime = DateTime.Now;
            afterTime = DateTime.Now;
        }
        /// <summary>
        /// 杀掉新打开的Excel.exe程序
        /// </summary>
        private void KillExcel()
        {
            try
            {
                // Gets every running process named Excel, including ones this form did not start;
                // the time window is what narrows them down.
                Process[] myproc = Process.GetProcessesByName("Excel");
                foreach (Process item in myproc)
                {
                    DateTime startTime = item.StartTime;
                    // A process started exactly at either bound is not matched, because both
                    // comparisons are strict.
                    if (startTime > beforeTime && startTime < afterTime)
                    {
                        item.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any process, such as reading its start time or killing it,
                // leaves the loop and is dropped, so later processes in the array are not checked.
                string tmpstr = ex.Message;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A missing or empty Tag means no organization has been chosen yet.
            if (txtEvaluateOrga.Tag == null || txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择一个评估单位!");
            }
            else
            {
                string orgaids = txtEvaluateOrga.Tag.ToString();
                // The Tag may hold several comma-joined ids; for example "3,7" splits into 2 parts
                // and is rejected. Only the begin date's year is passed on, while both pickers are
                // read inside GenernateExcel for the program filter.
                if (orgaids.Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能选择一个单位!");
                }
                else
                    GenernateExcel(txtEvaluateOrga.Tag.ToString(), dTPBeginCheckDate.Value.Year.ToString(), false);
            }
        }
        /// <summary>
        /// Takes a single organization id and a four-digit year. isPreview chooses between a
        /// temporary file that is opened afterwards and a user-chosen path followed by a success
        /// message.
        /// </summary>
        private void GenernateExcel(string orgaid, string year, bool isPreview)
        {
            string savepath = string.Empty;
            if (isPreview)
            {
                // The tmpfiles folder is emptied here, and CopyExcelTmp empties it again before
                // copying the template; the preview file itself is only written later by SaveAs.
                PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
                PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

                savepath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            }
            else
            {
                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.DefaultExt = "xls";
                sfDialog.Filter = "Excel文件|*.xls";
                sfDialog.FileName = txtEvaluateOrga.Text + "_" + year + "年_评估公司考评表";
                sfDialog.ShowDialog();
                savepath = sfDialog.FileName;
                // A path that is not a full path, including the empty name left when the dialog is
                // cancelled, ends the export before any query runs.
                if (savepath == string.Empty | !System.IO.Path.IsPathRooted(savepath))
                {
                    MsgHelper.InfoMSG("文件保存路径不合法！");
                    return;
                }
            }
            string orgaName = string.Empty;
            DataTable dtmain = new DataTable();

            // One row per program; p1 to p4 hold the summed points for dispose types 1 to 4.
            DataColumn dcmian0 = new DataColumn("nProgramId", typeof(Int32));
            DataColumn dcmian1 = new DataColumn("sPragramName", typeof(string));
            DataColumn dcmian2 = new DataColumn("p1", typeof(decimal));
            DataColumn dcmian3 = new DataColumn("p2", typeof(decimal));
            DataColumn dcmian4 = new DataColumn("p3", typeof(decimal));
            DataColumn dcmian5 = new DataColumn("p4", typeof(decimal));
            dtmain.Columns.Add(dcmian0); dtmain.Columns.Add(dcmian1);
            dtmain.Columns.Add(dcmian2);
            dtmain.Columns.Add(dcmian3);
            dtmain.Columns.Add(dcmian4);
            dtmain.Columns.Add(dcmian5);

            long orgaIdValue;
            // Only an id that parses as a long continues. The reformatted number is the text
            // placed into the queries below, so for example "12a" stops here with a message.
            if (!long.TryParse(orgaid, out orgaIdValue))
            {
                MsgHelper.InfoMSG("请选择一个评估单位!");
                return;
            }
            orgaid = orgaIdValue.ToString();

            string strSql = string.Empty;
            IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.CommandPrepare, CommonVariable.ConnectionString);
            strSql = "select sOrgaName  from Biz_EvaluateOrga where nOrgaId=" + orgaid;
            orgaName = dbo.QueryScalar(strSql);
            // Missing license dates become 0 and missing acceptance dates become 99999999, so a
            // missing date never excludes a program. A program is kept unless its acceptance date
            // is before the begin date or its license date is after the end date, which means its
            // span overlaps the picker range.
            DataSet dsProject = dbo.Read(@"  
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
                        where  a.nEvaluateOrgaId = " + orgaid + @"
                         )  d
                    ) e
                where ( not ((hgzDate <" + dTPBeginCheckDate.Value.ToString("yyyyMMdd") + @") or (xkzDate > " + dTPEndCheckDate.Value.ToString("yyyyMMdd") + @")))"
               );

            // Sums points per program and dispose type for the organization. nDate is compared
            // with year + "0101" and year + "1231" as numbers, so the range covers the whole
            // calendar year.
            DataSet ds = dbo.Read(@"select a.nOrgaId,b.sOrgaName,a.nProgId,c.sPragramName,a.nDisposeTypeId,sum(a.nPoits) as nPoits " +
            "from  Biz_EvaluateOrgaPoints a, Biz_EvaluateOrga b,Biz_Program c " +
            "where b.nOrgaId = a.nOrgaId and a.nProgId = c.nProgramId and  a.nOrgaId =" + orgaid + " and a.nDate >= " + year + "0101 and   a.nDate <=" + year + "1231 " +
            "group by a.nOrgaId,b.sOrgaName,a.nProgId,c.sPragramName,a.nDisposeTypeId");
            // Both result sets are already read into DataSets, so the connection object is no
            // longer needed.
            dbo.Dispose();
            bool hasprojectdata = false;
            if (dsProject.Tables.Count > 0 && dsProject.Tables[0].Rows.Count > 0)
            {
                hasprojectdata = true;
            }


            // With no matching programs dtmain stays empty, and the sheet later receives only the
            // total.
            if (hasprojectdata)
            {
                DataRow drtmp;
                foreach (DataRow dr in dsProject.Tables[0].Rows)
                {
                    drtmp = dtmain.NewRow();
                    // If the points query returned no table, every program still gets a row with
                    // all four scores set to 0.
                    if (ds.Tables.Count > 0)
                    {
                        drtmp["nProgramId"] = dr["nProgramId"];
                        drtmp["sPragramName"] = dr["sPragramName"];
                        for (int i = 1; i <= 4; i++)
                        {
                            // Looks up this program's points for dispose type i; the first match
                            // is used and a missing type counts as 0.
                            DataRow[] drp = ds.Tables[0].Select("nProgId=" + dr["nProgramId"].ToString() + " and nDisposeTypeId = " + i.ToString());
                            DataRow drpoint;
                            if (drp.GetLength(0) > 0)
                                drpoint = drp[0];
                            else
                                drpoint = null;
                            if (drpoint == null)
                            {
                                drtmp["p" + i.ToString()] = 0;
                            }
                            else
                            {
                                drtmp["p" + i.ToString()] = drpoint["nPoits"];
                            }
                        }
                    }
                    else
                    {
                        drtmp["nProgramId"] = dr["nProgramId"];
                        drtmp["sPragramName"] = dr["sPragramName"];
                        for (int i = 1; i <= 4; i++)
                        {
                            drtmp["p" + i.ToString()] = 0;
                        }
                    }
                    dtmain.Rows.Add(drtmp);
                }
            }
            //杀掉已经打开的Excel
            KillExcel();

            // The template is copied to a new random file so the stored template stays unchanged.
            // The KillExcel call just before uses the window from any earlier export.
            string filePath = this.CopyExcelTmp(Common.Enumerate.ExcelTemletFileEnum.DianLuEvaluateOrgaYearPoint);
            if (filePath == string.Empty)
            {
                MsgHelper.InfoMSG("模板文件不存在!");
                return;
            }
            // The window brackets only the creation of this Excel instance, so the KillExcel calls
            // that follow target it.
            beforeTime = DateTime.Now;
            Excel.Application _excelapplication = new Excel.Application();
            _excelapplication.Visible = false;
            _excelapplication.DisplayAlerts = false;
            afterTime = DateTime.Now;

            try
            {
            Workbook workbook = _excelapplication.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Worksheet xSheet = (Worksheet)workbook.Sheets[1];
            xSheet.Select(Type.Missing);
            xSheet.Cells[1, 2] = orgaName;

            // Row 5 is the template's data row. Inserting Count-1 rows above it gives one row per
            // program; for example 3 programs cause 2 inserts and fill rows 5 to 7, and 0 or 1
            // program inserts nothing.
            Range range = ((Range)xSheet.Cells[5, 1]).EntireRow;
            for (int i = 1; i < dtmain.Rows.Count; i++)
            {
                range.Insert(XlDirection.xlUp, Type.Missing);
            }
            int nstartrow = 5;

            decimal countsum = 0;
            foreach (DataRow dr in dtmain.Rows)
            {
                // Column 1 holds the program name, columns 2 to 5 hold p1 to p4, and column 6
                // holds their sum; countsum adds up every score in the table.
                xSheet.Cells[nstartrow, 1] = dr["sPragramName"].ToString();
                xSheet.Cells[nstartrow, 2] = Convert.ToDecimal(dr["p1"]);
                xSheet.Cells[nstartrow, 3] = Convert.ToDecimal(dr["p2"]);
                xSheet.Cells[nstartrow, 4] = Convert.ToDecimal(dr["p3"]);
                xSheet.Cells[nstartrow, 5] = Convert.ToDecimal(dr["p4"]);
                xSheet.Cells[nstartrow, 6] = Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"]) + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]);
                countsum = countsum + Convert.ToDecimal(dr["p1"]) + Convert.ToDecimal(dr["p2"]) + Convert.ToDecimal(dr["p3"]) + Convert.ToDecimal(dr["p4"]);
                nstartrow++;
            }
            // Deleting row 4 moves the data up one row, so with 3 programs the data ends at row 6.
            range = ((Range)xSheet.Cells[4, 1]).EntireRow;
            range.Delete(XlDirection.xlDown);
            //合计
            if (hasprojectdata)
            {
                // 5 + Count - 1 is the row directly below the last data row; with 3 programs that
                // is row 7. The total is 100 plus every score in the table.
                xSheet.Cells[5 + dtmain.Rows.Count - 1, 6] = 100 + countsum;
            }
            else
            {
                // With no programs the total goes to row 5, column 6, as just 100 plus a countsum
                // of 0.
                xSheet.Cells[5, 6] = 100 + countsum;
            }
            xSheet.SaveAs(savepath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            finally
            {
            // Runs even when filling or saving throws, so the Excel instance started above is
            // ended in either case.
            KillExcel();
            }
            if (isPreview)
            {
                // Opens the saved file with the program the system associates with .xls files.
                Process.Start(savepath);
            }
            else
            {
                MsgHelper.InfoMSG("导出成功！");
            }
        }

        /// <summary>
        /// Copies the dialog's chosen names into Text and its ids into Tag; the buttons split Tag
        /// on commas, so several ids are stored here but rejected there.
        /// </summary>
        private void txtBaniOrga_Click(object sender, EventArgs e)
        {
            Business.ListForms.FrmEvaluateOrgaList frmEvaluateOrgaList = new Business.ListForms.FrmEvaluateOrgaList();
            frmEvaluateOrgaList.ShowDialog();
            this.txtEvaluateOrga.Text = frmEvaluateOrgaList.OrgaNames;
            this.txtEvaluateOrga.Tag = frmEvaluateOrgaList.OrgaIds;
        }
        /// <summary>
        /// 拷贝Excel模板文件
        /// </summary>
        /// <param name="excelTemletFileEnum">模板文件类型</param>
        /// <returns>excel文件路径</returns>
        private string CopyExcelTmp(Common.Enumerate.ExcelTemletFileEnum excelTemletFileEnum)
        {
            // The folders are created if needed and tmpfiles is cleared on every call, which also
            // removes earlier preview files.
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

            // The template file name is the enum value's name plus .xls.
            string OldIntercheckTmpFilrPath = Application.StartupPath + "\\TempletFiles\\templets\\" + excelTemletFileEnum.ToString() + ".xls";
            string NewIntercheckTmpFilrPath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + Brinolor.Common.FilePath.FileHelper.GetRandomFilenName() + ".xls";
            // A failed download returns an empty path, so nothing is copied and the caller shows
            // its message.
            try
            {
                Business.TempletUpDown.DownTempletFile downtemp = new Business.TempletUpDown.DownTempletFile(excelTemletFileEnum, OldIntercheckTmpFilrPath);
                if (!downtemp.DownloadFile())
                {
                    return string.Empty;
                }
            }
            catch
            {
                MsgHelper.InfoMSG("模板文件不存在！");
                return string.Empty;
            }

            // Returns the copy's path; the empty string returned above is what the caller checks.
            FileHelper.CopyFile(OldIntercheckTmpFilrPath, NewIntercheckTmpFilrPath);
            return NewIntercheckTmpFilrPath;
        }

        /// <summary>
        /// Runs the same checks as the export button, but generates a preview file.
        /// </summary>
        private void btnpreview_Click(object sender, EventArgs e)
        {
            if (txtEvaluateOrga.Tag == null || txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择一个评估单位!");
            }
            else
            {
                string orgaids = txtEvaluateOrga.Tag.ToString();
                if (orgaids.Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("每次只能选择一个单位!");
                }
                else
                    GenernateExcel(txtEvaluateOrga.Tag.ToString(), dTPBeginCheckDate.Value.Year.ToString(), true);
            }
        }

        /// <summary>
        /// Lets a caller preset the organization without the dialog; sid still has to pass the
        /// single-id and numeric checks when a sheet is generated.
        /// </summary>
        public void SetOrgaInfo(string sid, string sname)
        {
            this.txtEvaluateOrga.Tag = sid;
            this.txtEvaluateOrga.Text = sname;
        }

        private void FrmEvaluateOrgaYearPoint_Load(object sender, EventArgs e)
        {
            // Both pickers start at the first and last day of the year of BizVar.CurrentDateTime,
            // parsed from the strings DateCon returns.
            this.dTPBeginCheckDate.Value = System.DateTime.Parse(Brinolor.Common.PanConvert.DateCon.GetYearFirstDay(Common.BizVar.CurrentDateTime));
            this.dTPEndCheckDate.Value = System.DateTime.Parse(Brinolor.Common.PanConvert.DateCon.GetYearLastDay(Common.BizVar.CurrentDateTime));
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dTPEndCheckDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dTPBeginCheckDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEvaluateOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnpreview = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dTPEndCheckDate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dTPBeginCheckDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtEvaluateOrga);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(7, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dTPEndCheckDate
            // 
            this.dTPEndCheckDate.CustomFormat = "";
            this.dTPEndCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTPEndCheckDate.Location = new System.Drawing.Point(188, 41);
            this.dTPEndCheckDate.Name = "dTPEndCheckDate";
            this.dTPEndCheckDate.Size = new System.Drawing.Size(87, 21);
            this.dTPEndCheckDate.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(165, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "至";
            // 
            // dTPBeginCheckDate
            // 
            this.dTPBeginCheckDate.CustomFormat = "";
            this.dTPBeginCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTPBeginCheckDate.Location = new System.Drawing.Point(74, 41);
            this.dTPBeginCheckDate.Name = "dTPBeginCheckDate";
            this.dTPBeginCheckDate.Size = new System.Drawing.Size(87, 21);
            this.dTPBeginCheckDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "日期";
            // 
            // txtEvaluateOrga
            // 
            this.txtEvaluateOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluateOrga.DropDownGridWidth = 192;
            this.txtEvaluateOrga.Filter = null;
            this.txtEvaluateOrga.FilterHeader = null;
            this.txtEvaluateOrga.Location = new System.Drawing.Point(74, 16);
            this.txtEvaluateOrga.MaxDropDownItems = 8;
            this.txtEvaluateOrga.MaxLength = 32767;
            this.txtEvaluateOrga.MessageBlocked = false;
            this.txtEvaluateOrga.Multiline = false;
            this.txtEvaluateOrga.Name = "txtEvaluateOrga";
            this.txtEvaluateOrga.Numeric = false;
            this.txtEvaluateOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.txtEvaluateOrga.ReadOnly = false;
            this.txtEvaluateOrga.SelectionLength = 0;
            this.txtEvaluateOrga.SelectionStart = 0;
            this.txtEvaluateOrga.Size = new System.Drawing.Size(290, 21);
            this.txtEvaluateOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Text;
            this.txtEvaluateOrga.TabIndex = 1;
            this.txtEvaluateOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluateOrga.ButtonClick += new System.EventHandler(this.txtBaniOrga_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "评估单位";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(296, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "导出档案";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnpreview
            // 
            this.btnpreview.Location = new System.Drawing.Point(215, 76);
            this.btnpreview.Name = "btnpreview";
            this.btnpreview.Size = new System.Drawing.Size(75, 23);
            this.btnpreview.TabIndex = 38;
            this.btnpreview.Text = "预览档案";
            this.btnpreview.UseVisualStyleBackColor = true;
            this.btnpreview.Click += new System.EventHandler(this.btnpreview_Click);
            // 
            // FrmEvaluateOrgaYearPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 105);
            this.Controls.Add(this.btnpreview);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEvaluateOrgaYearPoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估公司考评表";
            this.Load += new System.EventHandler(this.FrmEvaluateOrgaYearPoint_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
