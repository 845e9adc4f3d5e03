/*
 * Lists acceptance records for removal projects in a grid and lets the user narrow, print or
 * export them. On load the grid is created inside panel1, its columns are set, and
 * FillGridCheckResult runs with no extra condition. The query button later reruns it with a
 * condition taken from FrmAskingForCheckResult. Print and export both hand the current grid to
 * GridToExcel with a title, a dated header and a footer. PrintOrPreview is a second printing route
 * through GridPrinting, choosing print or preview by its argument.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Brinolor.DbLink;
using Brinolor.Common.MsgBox;

using Business.Report;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace Business.Report
{
    /// <summary>
    /// 拆迁验收项目结果公示界面
    /// </summary>
    public partial class FrmCheckResult : Form
    {
        public FrmCheckResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Built in the Load handler, not by the designer; it must exist before SetColumnShow and
        /// FillGridCheckResult run.
        /// </summary>
        private Grid gridCheckResult;
        #region 窗体事件

        private void FrmCheckResult_Load(object sender, EventArgs e)
        {
            // This static setting turns off the cross-thread control access check for every form
            // in the process, not just this one.
            Form.CheckForIllegalCrossThreadCalls = false;
            gridCheckResult = new Grid();
            gridCheckResult.Dock = DockStyle.Fill;
            panel1.Controls.Add(gridCheckResult);
            SetColumnShow();
            FillGridCheckResult("");
        }

        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Buttons are told apart by their trimmed display text, so changing a Text in the
                // designer silently stops its branch from running.
                switch (e.ClickedItem.Text.Trim())
                {
                    case "查询":                        
                        FrmAskingForCheckResult faskResult = new FrmAskingForCheckResult();
                        faskResult.ShowDialog();                        
                        // The condition is read after the modal dialog closes, with no check of
                        // how it closed; an empty string reloads the unfiltered list.
                        FillGridCheckResult(faskResult.sWhere);
                        break;
                    case "打印":
                        GridToExcel reportToPrint = new GridToExcel(gridCheckResult);
                        reportToPrint.TitleName = "拆迁验收项目结果";
                        reportToPrint.PageHead = "打印日期:" + Common.BizVar.CurrentDateTime.ToShortDateString();
                        reportToPrint.PageEnd = "示例单位";
                        reportToPrint.Print();
                        break;
                    case "导出":   
                        GridToExcel reportToExcel = new GridToExcel(gridCheckResult);
                        reportToExcel.TitleName = "拆迁验收项目结果";
                        reportToExcel.PageHead = "导出日期:" + Common.BizVar.CurrentDateTime.ToShortDateString();
                        reportToExcel.PageEnd = "示例单位";
                        reportToExcel.ToExcel(); 
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception from the query, print or export branches is shown as a warning
                // instead of leaving the event handler.
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        #endregion 窗体事件

        #region 公有方法

        #endregion 公有方法

        #region 私有方法

        /// <summary>
        /// 设置表格列的显示方式
        /// </summary>
        private void SetColumnShow()
        {
            string[] strHeaderText = new string[] {
                "验收证号",
                "拆迁人",
                "拆迁许可证号",
                "项目名称"                 
            };
            int[] nColWidth = new int[] { 
                100, 
                230, 
                100, 
                260
            };
            ControlDataType[] dataTypes = new ControlDataType[] {
                ControlDataType.String,
                ControlDataType.String,
                ControlDataType.String,
                ControlDataType.String 
            };
            // Lined up with the headers by position: the first flag is false and the other three
            // are true; null is passed for the editor types.
            bool[] bLocked = new bool[] { 
                false, 
                true, 
                true, 
                true
            };
            GridOperate.SetColumsShow(ref this.gridCheckResult, strHeaderText, nColWidth, dataTypes, null, bLocked);
        }

        /// <summary>
        /// 验收结果公示
        /// </summary>
        private void FillGridCheckResult(string sWhere)
        {
            // Clearing first means an empty result leaves the grid blank instead of showing the
            // previous rows.
            gridCheckResult.Clear();
            IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataBaseAction, CommonVariable.ConnectionString);
            string sql = string.Empty;
            // a.nLicenseYear and c.nLicenseYear share a name, so the loop below reads fields by
            // index 0 to 5 in this select order.
            sql += "SELECT a.nLicenseYear, a.nThisYearLicId, b.sOrgaName, c.nLicenseYear, c.nThisYearLicId, d.sPragramName "
                      + " FROM Biz_AcceptLic a, Biz_RemoveOrga b, Biz_LicenseMain c, Biz_Program d "
                      + "where 1= 1 "
                      + " and a.nProgramID = d.nProgramID  "
                      + " And d.nProgramID = c.nProgramID "
                      + " and a.nProgramID = c.nProgramID "
                      + " and b.nOrgaId = d.nRemoveOrgaId "
                      + " and d.nAcptStateId =" + 6.ToString()
                      + " and a.nType = 1 "
                      + " and c.nLicType =1 ";                
            if (sWhere.Trim() != "")
            {
                // The caller's text is appended as it is, so it must start with its own
                // conjunction such as " and " and end with a space, because the order by clause is
                // joined directly after it.
                sql += sWhere;                
            }
            sql += "order by a.nLicenseYear, a.nThisYearLicId";
            DataSet ds = dbo.Read(sql);
            dbo.Dispose();
            Node nod;
            // An empty DataSet and an empty first table both end here with a message, before any
            // node is created.
            if (!(ds.Tables.Count > 0))
            {
                MsgHelper.InfoMSG("没有符合条件的记录!");
                return;
            }
            if (!(ds.Tables[0].Rows.Count > 0))
            {
                MsgHelper.InfoMSG("没有符合条件的记录!");
                return;
            }
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count > 0)
            {
                nod = null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    nod = gridCheckResult.NewNode();
                    gridCheckResult.Nodes.Add(nod);

                    // Year and sequence are joined around 第…号, with the sequence padded to three
                    // digits: year text Y and sequence 7 give Y第007号, while a sequence of 1234
                    // stays as it is.
                    gridCheckResult.Nodes[i].Spans[0][0].Value = dt.Rows[i][0].ToString().Trim() + "第" + dt.Rows[i][1].ToString().Trim().PadLeft(3, '0') + "号";//验收证号
                    gridCheckResult.Nodes[i].Spans[0][1].Value = dt.Rows[i][2].ToString().Trim();//拆迁人
                    gridCheckResult.Nodes[i].Spans[0][2].Value = dt.Rows[i][3].ToString().Trim() + "第" + dt.Rows[i][4].ToString().Trim().PadLeft(3, '0') + "号";//拆迁许可证号
                    gridCheckResult.Nodes[i].Spans[0][3].Value = dt.Rows[i][5].ToString().Trim();//项目名称
                    gridCheckResult.Nodes[i].Tag = dt.Rows[i];
                }
                // The first row is preselected; the earlier row count check ensures node 0 exists
                // here.
                if (gridCheckResult.View.Nodes[0] != null)
                {
                    gridCheckResult.View.Nodes[0].Selected = true;
                }
            }
            dt.Dispose();
            ds.Dispose();
        }

        /// <summary>
        /// 打印或预览
        /// </summary>
        /// <param name="i">为0时打印，为1时预览</param>
        private void PrintOrPreview(int i)
        {
            try
            {
                // The argument picks the output: 0 prints directly, and any other value opens a
                // preview.
                GridPrinting gp = new GridPrinting("GridPersonTaxListPrint", GridPrintingStyle.Portrait);
                gp.Grid = this.gridCheckResult;
                GridPrintingReportData gprd = new GridPrintingReportData();
                gprd.Value = Common.BizVar.CurrentDateTime.Year.ToString() + "度拆迁验收项目结果公开";
                GridPrintingPageData gppdRight = new GridPrintingPageData();
                GridPrintingPageData gppdRight1 = new GridPrintingPageData();
                // The footer's right side shows the date label followed by the current year only.
                gppdRight1.RightValue = "打印日期：" + Common.BizVar.CurrentDateTime.Year.ToString();
                gp.ReportHeaderPrintingDatas.Add(gprd);
                gp.PageHeaderPrintingDatas.Add(gppdRight);
                gp.PageFooterPrintingDatas.Add(gppdRight1);

                if (i == 0)
                {
                    gp.Print();
                }
                else
                {
                    gp.Preview();
                }
                
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }

        }

     

        #endregion 私有方法

        

       
    }
}
