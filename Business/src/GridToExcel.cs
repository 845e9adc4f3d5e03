/*
 * Copies the content of a Grid into a new, hidden Excel worksheet and then either prints it or
 * saves it as an .xls file. Print and ToExcel follow the same sequence: record the time before and
 * after starting Excel, build the sheet through BiuldExcel, act on it, then kill Excel processes
 * whose start time falls inside that window. BiuldExcel writes the column headers and rows as text
 * with borders, then inserts optional merged rows for the title, page head and page end, so these
 * properties must be set before either public method runs.
 */
using System;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.Common.MsgBox;

namespace Business
{
    /// <summary>
    /// 从Grid直接调用Excel打印或生成Excel文件
    /// </summary>
    public class GridToExcel
    {
        // 表格
        private Grid thisGrid;
        // 标题
        private string titleName = string.Empty;
        /// <summary>
        /// 表格主标题
        /// </summary>
        public string TitleName
        {
            // Also offered as the default file name in ToExcel's save dialog; empty means no title
            // row.
            get { return titleName; }
            set { titleName = value; }
        }
        // 页头
        private string pageHead = string.Empty;
        /// <summary>
        /// 表格页头
        /// </summary>
        public string PageHead
        {
            // Empty means no page-head row; otherwise it becomes a right-aligned merged row just
            // under the title.
            get { return pageHead; }
            set { pageHead = value; }
        }
        // 页尾
        private string pageEnd = string.Empty;
        /// <summary>
        /// 表格页尾
        /// </summary>
        public string PageEnd
        {
            // Empty means no footer; otherwise it goes in a right-aligned merged row right after
            // the last data row.
            get { return pageEnd; }
            set { pageEnd = value; }
        }

        public GridToExcel(Grid grid)
        {
            thisGrid = grid; 
        }

        /// <summary>
        /// 表格内容直接调用Excel打印
        /// </summary>
        public void Print()
        {
            #region 打印Excel前的准备工作
            // startTime and endTime bracket only the creation of the Excel instance, and this
            // window is what the cleanup in finally matches against.
            DateTime startTime = DateTime.Now; //用来记录此时刻当前电脑系统时间
            Excel.Application excel = new Excel.ApplicationClass();
            // Hidden and with alerts off, the instance shows no window or prompt while the sheet
            // is built and printed.
            excel.Visible = false;
            excel.DisplayAlerts = false;
            DateTime endTime = DateTime.Now; //用来记录此时刻当前电脑系统时间
            Excel.Workbook wb = excel.Workbooks.Add(System.Reflection.Missing.Value);
            Excel.Worksheet sh = (Excel.Worksheet)wb.Sheets[1];
            #endregion
            // 组织Excel
            try
            {
            // The sheet is fully built before PrintOut, which gets no arguments and so prints with
            // Excel's default printer and settings.
            BiuldExcel(ref sh);
            // 打印
            sh.PrintOut(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            finally
            {
            #region 垃圾清理
            // Kills the hidden Excel started above once printing is done or has failed. Any failure while
            // listing or killing processes is swallowed, so printing itself never reports an error
            // from this step.
            try//清理垃圾
            {
                System.Diagnostics.Process[] theProcesses = System.Diagnostics.Process.GetProcessesByName("Excel");
                foreach (System.Diagnostics.Process pro in theProcesses)
                {
                    System.DateTime ps = pro.StartTime;//Excel进程的开始时间
                    // The comparison is strict, so a process started exactly at either bound, or
                    // any Excel already running before startTime, is left alone.
                    if (ps > startTime && ps < endTime)
                    {
                        pro.Kill();
                    }
                }
            }
            catch (Exception error)
            {
                // The message is kept only in a local; the error is neither shown nor rethrown.
                string str = error.Message;
            }
            #endregion
            }
        }

        /// <summary>
        /// 表格内容直接调用Excel并另存为Excel文件
        /// </summary>
        public void ToExcel()
        {
            #region 取得保存的Excel文件路径
            System.Windows.Forms.SaveFileDialog saveDlg = new System.Windows.Forms.SaveFileDialog();
            saveDlg.DefaultExt = "xls";
            saveDlg.Filter = "Excel文件|*.xls";
            saveDlg.FileName = TitleName;
            saveDlg.ShowDialog();
            // The dialog suggests TitleName as the name and appends .xls when no extension is
            // typed.
            string filepath = saveDlg.FileName; //获得文件路径   
            // A cancelled dialog leaves an empty name, and a name that is not a full path is not
            // taken either. Either way nothing is built and Excel is never started.
            if (filepath == string.Empty | !System.IO.Path.IsPathRooted(filepath))
            {
                MsgHelper.InfoMSG("文件保存路径不合法！");
                return;
            }
            #endregion
            #region 打印Excel前的准备工作
            DateTime startTime = DateTime.Now; //用来记录此时刻当前电脑系统时间
            Excel.Application excel = new Excel.ApplicationClass();
            excel.Visible = false;
            // With DisplayAlerts off, SaveAs does not ask before overwriting an existing file.
            excel.DisplayAlerts = false;
            DateTime endTime = DateTime.Now; //用来记录此时刻当前电脑系统时间
            Excel.Workbook wb = excel.Workbooks.Add(System.Reflection.Missing.Value);
            Excel.Worksheet sh = (Excel.Worksheet)wb.Sheets[1];
            #endregion
            // 组织Excel
            try
            {
            BiuldExcel(ref sh);
            // 保存
            sh.SaveAs(filepath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            finally
            {
            #region 垃圾清理
            // Runs only after SaveAs returns or fails, so the file is written before the process is killed.
            try//清理垃圾
            {
                System.Diagnostics.Process[] theProcesses = System.Diagnostics.Process.GetProcessesByName("Excel");
                foreach (System.Diagnostics.Process pro in theProcesses)
                {
                    System.DateTime ps = pro.StartTime;//Excel进程的开始时间
                    if (ps > startTime && ps < endTime)
                    {
                        pro.Kill();
                    }
                }
            }
            catch (Exception error)
            {
                string str = error.Message;
            }
            #endregion
            }
        }

        #region 私有方法
        /// <summary>
        /// 10-26进制转换
        /// </summary>
        /// <param name="inumber">十进制数值</param>
        /// <returns>二十六进制字符</returns>
        private string TenToTwentysix(int inumber)
        {
            // Turns a 1-based column number into its Excel letters: 1 gives "A", 26 gives "Z", and
            // 27 gives ix 1, iy 1, so "AA". Only one or two letters are produced, so the input
            // must lie between 1 and 702 ("ZZ"); other values index outside the array.
            string[] iback2 = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q",
                                "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            if (inumber <= 26)
            {
                return iback2[inumber - 1];
            }
            int ix = inumber % 26;
            int iy = inumber / 26;
            // A multiple of 26 ends in Z and takes one from the first letter: 52 gives ix 0, iy 2,
            // so iback2[0] + "Z" = "AZ".
            if (ix == 0)
            {
                return iback2[iy - 2] + iback2[25];
            }
            else
            {
                return iback2[iy - 1] + iback2[ix - 1];
            }
        }

        /// <summary>
        /// 组织Excel
        /// </summary>
        /// <param name="sh">Excel实例</param>
        private void BiuldExcel(ref Excel.Worksheet sh)
        {
            // Rows and columns are 1-based sheet cells. With 3 grid nodes and 4 header fields,
            // iRow is 4 (one header row plus three data rows) and the data block spans A1 to D4.
            int iColumn;
            int iRow;
            // 取得列数
            iColumn = thisGrid.Header.DynamicColumnHeaders[0].Fields.Count;
            // 取得行数
            iRow = thisGrid.NodesAll.Count + 1;
            // 如果没有行列，不组织Excel
            if (iColumn == 0|| iRow == 0)
            {
                // With no header fields the sheet is left empty, and the caller still prints or
                // saves it.
                return;
            }
            // 格式化数据区域，并且设置其显示方式
            string Start = TenToTwentysix(1) + "1";
            string end = TenToTwentysix(iColumn) + iRow.ToString();
            // The text format is applied before any value is written, so values are stored as text
            // and Excel does not convert them.
            sh.get_Range(Start, end).NumberFormatLocal = "@";
            // 设置行框边
            sh.get_Range(Start, end).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            sh.get_Range(Start, end).Borders.Weight = 2;
            // 加入列名
            for (int i = 0; i < iColumn; i++)
            {
                sh.Cells[1, i + 1] = thisGrid.Header.DynamicColumnHeaders[0].Fields[i].Text;
            }
            // 加入数据
            for (int i = 0; i < thisGrid.NodesAll.Count; i++)
            {
                Node node = thisGrid.NodesAll[i];
                for (int j = 0; j < iColumn; j++)
                {
                    // Only the first span of each node is read, taking its first iColumn cells;
                    // data starts in row 2, under the header row.
                    sh.Cells[1 + i + 1, j + 1] = node.Spans[0][j].Value;
                }
            }
            // 适合列宽
            for (int i = 1; i <= iColumn; i++)
            {
                ((Excel.Range)sh.Cells[1, i]).EntireColumn.AutoFit();
            }
            // 有页头
            if (pageHead != string.Empty)
            {
                // Column widths were fitted before these merged rows exist, so they come from
                // header and data cells only. Inserting a row above row 1 pushes the whole table
                // down; the new row is cleared and merged across the table width, and iRow grows
                // by one so it still points at the last data row.
                Excel.Range range;
                range = ((Excel.Range)sh.Cells[1, 1]).EntireRow;
                range.Insert(Excel.XlDirection.xlDown, Type.Missing);
                range = sh.get_Range(sh.Cells[1, 1], sh.Cells[1, iColumn]);
                range.ClearContents();
                range.MergeCells = true;
                range.NumberFormatLocal = "@";
                range.set_Value(Type.Missing, pageHead);
                range.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                iRow++;
            }
            // 有主标题
            if (titleName != string.Empty)
            {
                // Also inserted above row 1 after the page head, so the final order is title, page
                // head, column headers. With 3 nodes, iRow starts at 4 and becomes 6 once both
                // rows exist.
                Excel.Range range;
                range = ((Excel.Range)sh.Cells[1, 1]).EntireRow;
                range.Insert(Excel.XlDirection.xlDown, Type.Missing);
                range = sh.get_Range(sh.Cells[1, 1], sh.Cells[1, iColumn]);
                range.ClearContents();
                range.MergeCells = true;
                range.NumberFormatLocal = "@";
                range.set_Value(Type.Missing, titleName);
                range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                iRow++;
            }
            // 有页尾
            if (PageEnd != string.Empty)
            {
                Excel.Range range;
                // Uses the updated iRow, so the footer lands right below the last data row, row 7
                // in the example above; iRow itself is not changed.
                range = ((Excel.Range)sh.Cells[iRow + 1, 1]).EntireRow;
                range.Insert(Excel.XlDirection.xlDown, Type.Missing);
                range = sh.get_Range(sh.Cells[iRow + 1, 1], sh.Cells[iRow + 1, iColumn]);
                range.ClearContents();
                range.MergeCells = true;
                range.NumberFormatLocal = "@";
                range.set_Value(Type.Missing, PageEnd);
                range.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            }
        }
        #endregion 
    }
}
