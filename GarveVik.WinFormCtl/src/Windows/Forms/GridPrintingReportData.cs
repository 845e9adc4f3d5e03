/*
 * Wraps one report value of any type; the value starts null and is read and replaced through Value
 * with no checks or events.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region 报表节点字段属性
    /// <summary>
    /// 报表节点字段属性。
    /// </summary>
    public class GridPrintingReportData
    {
        private object dataValue; 
        public GridPrintingReportData()
        {

        }

        public object Value
        {
            get { return dataValue; }
            set { dataValue = value; }
        }
    }
    #endregion
}
