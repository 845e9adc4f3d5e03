using System;
using System.Windows.Forms;

namespace Business.Report
{
    /// <summary>
    /// 拆迁验收项目结果的查询条件
    /// </summary>
    public partial class FrmAskingForCheckResult : Form
    {
        public FrmAskingForCheckResult()
        {
            InitializeComponent();
        }
        #region 属性
        private string swhere = string.Empty;
        /// <summary>
        /// Condition appended to the result query of FrmCheckResult, e.g. " and a.nLicenseYear = 2008 ";
        /// empty when no condition is used or the dialog was closed without 查询.
        /// </summary>
        public string sWhere
        {
            get { return swhere; }
        }
        #endregion

        #region 按钮事件
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string where = string.Empty;
            if (AllcheckBox.Checked)
            {
                if (radiobyProg.Checked)//按项目
                {
                    if (this.gtBSelect.Tag == null || this.gtBSelect.Tag.ToString() == string.Empty)
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择项目!");
                        return;
                    }
                    // The picker returns ids joined by commas; only a single id may pass.
                    if (this.gtBSelect.Tag.ToString().Split(',').GetLength(0) > 1)
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("只能选择一个项目!");
                        return;
                    }
                    where = " and d.nProgramID = " + Convert.ToInt32(this.gtBSelect.Tag.ToString()).ToString() + " ";
                }
                else//按验收年度
                {
                    int year;
                    if (!int.TryParse(this.txtYear.Text.Trim(), out year))
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请输入年");
                        return;
                    }
                    where = " and a.nLicenseYear = " + year.ToString() + " ";
                }
            }
            // Assigned only here, after every check has passed.
            swhere = where;
            this.Close();
        }
        #endregion

        private void gtBSelect_ButtonClick(object sender, EventArgs e)
        {
            ListForms.FrmProgList frm = new ListForms.FrmProgList();
            frm.ShowDialog();
            this.gtBSelect.Text = frm.ProgNames;
            this.gtBSelect.Tag = frm.ProgIds;
        }
    }
}
