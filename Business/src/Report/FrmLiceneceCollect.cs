/*
 * Builds a yearly summary of licenses issued (nLicType 1, bVoid 1, dSubDate within the chosen
 * year) and writes it into a copy of an Excel template through COM interop. GenernateExcel first
 * gathers one DataTable row per license from several follow-up queries. CopyExcelTmp then fetches
 * the template and copies it to a temporary file, which Excel opens, fills from row 4 and saves,
 * either to a path the user picks or, for preview, to a temporary file that is then opened. The
 * beforeTime/afterTime pair brackets the moment this form starts Excel, and KillExcel uses that
 * window to end the Excel process after the save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Common.Enumerate;
using Brinolor.Common;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;
namespace Business.Report
{
	/// <summary>
	/// 年度拆迁许可证汇总统计。
	/// </summary>
	public class FrmLiceneceCollect : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Together with afterTime, this marks the window around the last Excel start. Both start
        /// out equal, which makes the window empty, so KillExcel ends nothing until a report has
        /// been generated.
        /// </summary>
        private DateTime beforeTime = default(DateTime);//Excel启动之前时间
        private DateTime afterTime = default(DateTime);//Excel启动之后时间
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dTPBeginCheckDate;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnpreview;


        //没有正常关闭Excel，并且关掉主程序的情况
        private void KillExcel()
        {
            // Ends only Excel processes whose start time lies strictly between beforeTime and
            // afterTime, leaving Excel instances started outside that window running. Any
            // exception, for example when a process's StartTime cannot be read, stops the scan and
            // is swallowed, so later processes in the list are not checked.
            try
            {
                Process[] excelProcesses = Process.GetProcessesByName("Excel");
                foreach (Process excelProcess in excelProcesses)
                {
                    DateTime startTime = excelProcess.StartTime;
                    if (startTime > beforeTime && startTime < afterTime)
                        excelProcess.Kill();
                }
            }
            catch (Exception e)
            {
                string sError = e.Message;
            }
        }
        
		public FrmLiceneceCollect()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            
            // Equal values make the kill window empty; see KillExcel.
            beforeTime = DateTime.Now;
            afterTime = DateTime.Now;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// Only the year of the picker is used; the picker shows just yyyy with up-down arrows.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(), false);
        }
        /// <summary>
        /// 生成EXCEL 报表
        /// </summary>
        private void GenernateExcel(string year, bool isPreview)
        {
            String fileName = String.Empty;
            
            // Preview writes to a random file name in tmpfiles after emptying that folder, so
            // earlier preview files are removed.
            if (isPreview)
            {
                PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
                PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

                fileName = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            }
            else
            {
                //选择保存目录
                SaveFileDialog savFileDialog = new SaveFileDialog();
                savFileDialog.DefaultExt = "xls";
                savFileDialog.Filter = "Excel文件|*.xls";
                savFileDialog.FileName = year + "年核发《房屋拆迁许可证》汇总表";
                // A cancel leaves FileName at the preset relative name, so the rooted-path check
                // below stops the export.
                savFileDialog.ShowDialog();
                fileName = savFileDialog.FileName;
                // Only full paths pass.
                if (fileName == String.Empty || !System.IO.Path.IsPathRooted(fileName))
                {
                    MsgHelper.InfoMSG("文件保存路径不合法！");
                    return;
                }
            }

            DataTable dt = new DataTable();

            // The fifteen columns follow the order of the fifteen sheet columns written later.
            // Only the license number is numeric; all the others hold text.
            DataColumn dcThisYearLicId = new DataColumn("nThisYearLicId", typeof(decimal));

            DataColumn dcsRemveOrgaName = new DataColumn("sOrgaName", typeof(string));
            DataColumn dcProName = new DataColumn("sPragramName", typeof(string));
            DataColumn dcProjectAddress = new DataColumn("sPragWhere", typeof(string));
            DataColumn dcPLanArea = new DataColumn("dblAllArea", typeof(string));
            DataColumn dcPerHouseArea = new DataColumn("dblArea", typeof(string));
            DataColumn dcOrgaArea = new DataColumn("dblUseArea", typeof(string));
            DataColumn dcExpiationType = new DataColumn("sTypeName", typeof(string));
            DataColumn dcLincenBegin = new DataColumn("dBegin", typeof(string));
            DataColumn dcSendTime = new DataColumn("dSubDate", typeof(string));
            DataColumn dcLincenceEnd = new DataColumn("dEnd", typeof(string));
            DataColumn dcBaniOrgaName = new DataColumn("sBaniOrgaName", typeof(string));
            DataColumn dcEvaluteOrgaName = new DataColumn("sEvaluateOrgaName", typeof(string));
            DataColumn dcClerkAndTel = new DataColumn("sClerkAndTel", typeof(string));
            DataColumn dcBeiZhu = new DataColumn("Remark", typeof(string));
            dt.Columns.Add(dcThisYearLicId);
            dt.Columns.Add(dcsRemveOrgaName);
            dt.Columns.Add(dcProName);
            dt.Columns.Add(dcProjectAddress);
            dt.Columns.Add(dcPLanArea);
            dt.Columns.Add(dcPerHouseArea);
            dt.Columns.Add(dcOrgaArea);
            dt.Columns.Add(dcExpiationType);
            dt.Columns.Add(dcLincenBegin);
            dt.Columns.Add(dcSendTime);
            dt.Columns.Add(dcLincenceEnd);
            dt.Columns.Add(dcBaniOrgaName);
            dt.Columns.Add(dcEvaluteOrgaName);
            dt.Columns.Add(dcClerkAndTel);
            dt.Columns.Add(dcBeiZhu);

            string sqlQueryTableHead = String.Empty;
            IDbOperator dbBase = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Disposal, CommonVariable.ConnectionString);
            // The year bounds are plain numbers built from the year: 2020, for example, gives
            // dSubDate >= 20200101 and <= 20201231.
            sqlQueryTableHead = "select a.nThisYearLicId,a.nMainId,a.nProgramID,a.dSubDate from Biz_LicenseMain a "
             + "where a.bVoid=1 and a.nLicType=1  and a.dSubDate >="+year+ "0101 and a.dSubDate <=" + year + "1231 ";
            DataSet dsTableHead = dbBase.Read(sqlQueryTableHead);

            // A year with no licenses ends here with a message, before any template or Excel work.
            if (dsTableHead.Tables.Count > 0 && dsTableHead.Tables[0].Rows.Count > 0)
            {
            }
            else
            {
                MsgHelper.InfoMSG("该年份内没有拆迁许可证发出!");
                return;
            }
            //审批证记录的行循环
            if (dsTableHead.Tables.Count > 0)
            {
                for (int i = 0; i < dsTableHead.Tables[0].Rows.Count; i++)
                {
                    DataRow drCurrent = dt.NewRow();
                    DataRow dataRowHeadRecords = dsTableHead.Tables[0].Rows[i];
                    // For each license this reads the project name, address and total area, plus
                    // the names of three organisations. Each organisation comes through a left
                    // join, so a missing one only leaves its name empty.
                    sqlQueryTableHead = "select c.nProgramId, b.sOrgaName,c.sPragramName,c.sPragWhere,c.dblAllArea,h.sOrgaName as sBaniOrgaName,i.sOrgaName as sEvaluateOrgaName"
                     + " From  Biz_Program c  left join Biz_RemoveOrga b on c.nRemoveOrgaId=b.nOrgaId"
                     + " left join Biz_BaniOrga h on c.nBaniOrgaId= h.nOrgaId left join Biz_EvaluateOrga i on c.nEvaluateOrgaId =i.nOrgaId  where  c.nProgramId=" + dataRowHeadRecords["nProgramID"].ToString();

                    DataRow dataRowsHeadRow = dbBase.DataRowRead(sqlQueryTableHead);


                    // Begin and end dates and the clerk details come from the acceptance record
                    // tied to the license's nMainId.
                    sqlQueryTableHead = "select dBegin,dEnd,sUserName,sThisTel from Biz_LicAccept " + "where nMainId = " + dataRowHeadRecords["nMainId"].ToString();
                    DataRow drHeadRow = dbBase.DataRowRead(sqlQueryTableHead);
                    // The phone comes first and the user name is appended after a comma, so phone
                    // T and user U give "T,U". With only one present, that one stands alone; with
                    // neither, the value is empty.
                    string sClerkAndTel = string.Empty;
                    if (drHeadRow["sThisTel"] != DBNull.Value)
                    {
                        sClerkAndTel = drHeadRow["sThisTel"].ToString();
                    }
                    //审批单位的经办人
                    if (drHeadRow["sUserName"] != DBNull.Value)
                    {
                        if (sClerkAndTel != string.Empty)
                        {

                            sClerkAndTel += "," + drHeadRow["sUserName"].ToString();
                        }
                        else
                        {
                            sClerkAndTel = drHeadRow["sUserName"].ToString();
                        }

                    }

                    //补偿类型
                    string sexpiationtype = String.Empty;
                    // The union merges the distinct compensation types of person items and
                    // organisation items, so a type used in both appears once.
                    sqlQueryTableHead = "(select distinct (nExpiationType) from Biz_ProgramPersonItem where nProgramID = " + dataRowHeadRecords["nProgramID"].ToString()
                       +") union(select distinct (nExpiationType) from Biz_ProgramOrgaItem where nProgramID = " + dataRowHeadRecords["nProgramID"].ToString() +")";

                    DataSet dsExpiationTypeRecords = dbBase.Read(sqlQueryTableHead);
                    if (dsExpiationTypeRecords.Tables.Count > 0)
                    {
                        foreach (DataRow dataRowExpiationtype in dsExpiationTypeRecords.Tables[0].Rows)
                        {
                            // Every name is prefixed with a comma, and the first comma is removed
                            // afterwards: types named A and B build ",A,B" and end as "A,B". Each
                            // name is looked up through GetsTypeName on its own connection.
                            sexpiationtype = sexpiationtype + "," + GetsTypeName(dataRowExpiationtype["nExpiationType"].ToString());
                        }
                        if (sexpiationtype != string.Empty)
                            sexpiationtype = sexpiationtype.Remove(0, 1);

                    }


                    string dblPersonArea = String.Empty; 
                    string dblOrgaArea = string.Empty;

                    // The sums are kept as the text that QueryScalar returns.
                    sqlQueryTableHead = "select  sum (dblArea) from Biz_ProgramPersonItem where  nProgramID =" + dataRowHeadRecords["nProgramID"].ToString();
                    dblPersonArea = dbBase.QueryScalar(sqlQueryTableHead);
                    sqlQueryTableHead = "select  sum (dblUseArea)  from Biz_ProgramOrgaItem where  nProgramID =" + dataRowHeadRecords["nProgramID"].ToString();
                    dblOrgaArea = dbBase.QueryScalar(sqlQueryTableHead);


                    // Row fields come from three sources: the license list (number and submit
                    // date), the project row and the acceptance row, plus the values computed
                    // above.
                    drCurrent["nThisYearLicId"] = dataRowHeadRecords["nThisYearLicId"];
                    drCurrent["sOrgaName"] = dataRowsHeadRow["sOrgaName"];
                    drCurrent["sPragramName"] = dataRowsHeadRow["sPragramName"];
                    drCurrent["sPragWhere"] = dataRowsHeadRow["sPragWhere"];
                    drCurrent["dblAllArea"] = dataRowsHeadRow["dblAllArea"];
                    drCurrent["dblArea"] = dblPersonArea;
                    drCurrent["dblUseArea"] = dblOrgaArea;
                    drCurrent["sTypeName"] = sexpiationtype;

                    drCurrent["dBegin"] = drHeadRow["dBegin"];
                    drCurrent["dSubDate"] = dataRowHeadRecords["dSubDate"];
                    drCurrent["dEnd"] = drHeadRow["dEnd"];
                    drCurrent["sBaniOrgaName"] = dataRowsHeadRow["sBaniOrgaName"];
                    drCurrent["sEvaluateOrgaName"] = dataRowsHeadRow["sEvaluateOrgaName"];
                    drCurrent["sClerkAndTel"] = sClerkAndTel;
                    drCurrent["Remark"] = String.Empty;
                    dt.Rows.Add(drCurrent);

                }
            }


            // All data is read before Excel starts, so the database connection is closed before
            // any Excel work begins.
            dbBase.Dispose();


            // With the window left from the previous run, this ends an Excel process left over
            // from that run. On the first run the window is empty and nothing is ended.
            KillExcel();
            // The enum member name selects the template file; an empty path means it could not be
            // fetched.
            string sfilePath = CopyExcelTmp(ExcelTemletFileEnum.年度拆迁许可证汇总表统计);
            if (sfilePath == string.Empty)
            {
                MsgHelper.InfoMSG("模板文件不存在!");
                return;
            }

            // beforeTime and afterTime are taken right before and right after creating the Excel
            // application, so its process start falls inside the window that KillExcel checks.
            beforeTime = DateTime.Now;
            Excel.Application myExcel = new Excel.ApplicationClass();
            myExcel.Visible = false;
            // Excel runs hidden with alerts off, so SaveAs over an existing file does not stop on
            // a prompt.
            myExcel.DisplayAlerts = false;
            afterTime = DateTime.Now;

            try
            {
            Excel._Workbook myBook = myExcel.Workbooks.Open(sfilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Excel._Worksheet mySheet = (Excel.Worksheet)myBook.Sheets[1];

            mySheet.Select(Type.Missing);

            // Row 1 takes the title and row 2 a prefix followed by the year; data starts at row 4.
            mySheet.Cells[1, 1] = year + "年核发《房屋拆迁许可证》汇总表";

            mySheet.Cells[2, 1] = "示例拆许字" + year;

            Excel.Range rowRange = (Excel.Range)mySheet.Cells[4, 1];
            rowRange = rowRange.EntireRow;
            //插入行。从已有数据后开始
            for (int ipNumber = 1; ipNumber < dt.Rows.Count; ipNumber++)
            {
                // Inserts dt.Rows.Count - 1 rows at row 4, pushing what lies below downward so
                // that all records fit from row 4 on. For example, 5 licenses give 4 insertions,
                // and the data lands in rows 4 to 8.
                rowRange.Insert(Excel.XlDirection.xlUp, Type.Missing);
            }

            int count = 4;
            foreach (DataRow drExcel in dt.Rows)
            {
                // The license number goes in as its raw value; the other fourteen cells get text.
                mySheet.Cells[count, 1] = drExcel["nThisYearLicId"];
                mySheet.Cells[count, 2] = drExcel["sOrgaName"].ToString();
                mySheet.Cells[count, 3] = drExcel["sPragramName"].ToString();
                mySheet.Cells[count, 4] = drExcel["sPragWhere"].ToString();
                mySheet.Cells[count, 5] = drExcel["dblAllArea"].ToString();
                mySheet.Cells[count, 6] = drExcel["dblArea"].ToString();
                mySheet.Cells[count, 7] = drExcel["dblUseArea"].ToString();
                mySheet.Cells[count, 8] = drExcel["sTypeName"].ToString();
                mySheet.Cells[count, 9] = drExcel["dBegin"].ToString();
                mySheet.Cells[count, 10] = drExcel["dSubDate"].ToString();
                mySheet.Cells[count, 11] = drExcel["dEnd"].ToString();
                mySheet.Cells[count, 12] = drExcel["sBaniOrgaName"].ToString();
                mySheet.Cells[count, 13] = drExcel["sEvaluateOrgaName"].ToString();
                mySheet.Cells[count, 14] = drExcel["sClerkAndTel"].ToString();
                mySheet.Cells[count, 15] = drExcel["Remark"].ToString();
                count++;
            }
            // Saves to fileName, which is either the user's chosen path or the preview file.
            mySheet.SaveAs(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            }
            finally
            {
            // Runs even if opening, filling or saving throws, and ends the hidden Excel process
            // started above.
            KillExcel();
            }

            if (isPreview)
            {
                // The saved file opens with the program associated with .xls files.
                Process.Start(fileName);
            }
            else
                MsgHelper.InfoMSG("导出成功！");
        }



        /// <summary>
        /// 从模板拷贝单个模板到临时路径
        /// </summary>
        private string CopyExcelTmp(ExcelTemletFileEnum excelTemletFileEnum)
        {
            // Makes sure the folder tree exists and empties tmpfiles on each call. In preview mode
            // this runs after GenernateExcel has picked its output name there; that output file is
            // written only later.
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");


            // The template is fetched into templets under the enum member's name and then copied
            // to a random name in tmpfiles, so filling in Excel never touches the fetched
            // template.
            string sourceFileName = Application.StartupPath + "\\TempletFiles\\templets\\" + excelTemletFileEnum.ToString() + ".xls";
            String fileName = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + FileHelper.GetRandomFilenName() + ".xls";
            try
            {
                TempletUpDown.DownTempletFile downTempletFile = new Business.TempletUpDown.DownTempletFile(excelTemletFileEnum, sourceFileName);
                // A false download result returns empty without a message, and the caller then
                // reports the missing template. An exception shows a message here, and the caller
                // shows its own as well.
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

            FileHelper.CopyFile(sourceFileName, fileName);
            return fileName;
        }

        /// <summary>
        /// 获取补偿类型名
        /// </summary>
        public string GetsTypeName(string nTypeID)
        {
            // Null, empty or non-numeric ids give an empty name without touching the database.
            if (string.IsNullOrEmpty(nTypeID)) return string.Empty;
            decimal typeId;
            // Parsing with the invariant culture and writing typeId back out puts only a numeric
            // literal into the SQL text; " 3 ", for example, becomes 3.
            if (!decimal.TryParse(nTypeID.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out typeId)) return string.Empty;
            IDbOperator dbTypeName = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Disposal, CommonVariable.ConnectionString);
            string strType = "select sTypeName From Biz_ExpiaTionType where nTypeID=" + typeId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            string sTypeName = string.Empty;

            DataSet dsExpiationRecords = dbTypeName.Read(strType);
            // The DataSet is read in full, so the connection is closed before its rows are used.
            dbTypeName.Dispose();

            if (dsExpiationRecords != null)
            {
                // The first matching row supplies the name.
                sTypeName = dsExpiationRecords.Tables[0].Rows[0]["sTypeName"].ToString();
            }
            return sTypeName;
        }

        private void btnpreview_Click(object sender, EventArgs e)
        {
            // Builds the same report as btnOk_Click, but writes it to a temporary file and opens
            // it instead of saving to a chosen path.
            GenernateExcel(dTPBeginCheckDate.Value.Year.ToString(), true);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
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
            this.groupBox1.Location = new System.Drawing.Point(13, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(339, 53);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "统计年度";
            // 
            // dTPBeginCheckDate
            // 
            this.dTPBeginCheckDate.CustomFormat = "yyyy";
            this.dTPBeginCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTPBeginCheckDate.Location = new System.Drawing.Point(84, 20);
            this.dTPBeginCheckDate.Name = "dTPBeginCheckDate";
            this.dTPBeginCheckDate.ShowUpDown = true;
            this.dTPBeginCheckDate.Size = new System.Drawing.Size(110, 21);
            this.dTPBeginCheckDate.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(268, 59);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "导出报表";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnpreview
            // 
            this.btnpreview.Location = new System.Drawing.Point(187, 59);
            this.btnpreview.Name = "btnpreview";
            this.btnpreview.Size = new System.Drawing.Size(75, 23);
            this.btnpreview.TabIndex = 40;
            this.btnpreview.Text = "预览报表";
            this.btnpreview.UseVisualStyleBackColor = true;
            this.btnpreview.Click += new System.EventHandler(this.btnpreview_Click);
            // 
            // FrmLiceneceCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 126);
            this.Controls.Add(this.btnpreview);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmLiceneceCollect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "年度拆迁许可证统计表";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


	}
}
