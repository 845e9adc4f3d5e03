/*
 * Gets one project id, either by picking a project from the project list or by looking it up from
 * a licence year and number, and exposes it through Nprogid after the form closes.
 * gtBSelect_ButtonClick stores the list's ids in gtBSelect.Tag, and btnQuery_Click validates the
 * chosen mode, resolves the id and closes the form.
 */
using System;
using System.Windows.Forms;

namespace Business.Query
{
    public partial class FrmItemQ : Form
    {
        public FrmItemQ()
        {
            InitializeComponent();
        }
        #region 属性
        /// <summary>
        /// Stays empty unless btnQuery_Click completes.
        /// </summary>
        private string nprogid = string.Empty;
        public string Nprogid
        {
            get { return nprogid; }
        }
        #endregion

        #region 按钮事件
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string progid=string.Empty;
            // When AllcheckBox is cleared, all checks are skipped and an empty id is returned. A
            // failed check shows a message and leaves the form open.
            if (AllcheckBox.Checked)
            {
                if (radiobyProg.Checked)//按项目
                {
                    if (this.gtBSelect.Tag == null || this.gtBSelect.Tag.ToString() == string.Empty)
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择项目!");
                        return;
                    }
                    else
                    {
                        // Tag holds comma-joined ids, so a value such as "4,9" splits into two
                        // parts and is rejected as more than one project.
                        if (this.gtBSelect.Tag.ToString().Split(',').GetLength(0) > 1)
                        {
                            Brinolor.Common.MsgBox.MsgHelper.InfoMSG("只能选择一个项目!");
                            return;
                        }
                        else
                        {
                            progid = this.gtBSelect.Tag.ToString();
                        }
                    }
                }
                else//按许可证号
                {
                    if (string.IsNullOrEmpty(this.txtYear.Text))
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请输入年");
                        return;
                    }
                    if (string.IsNullOrEmpty(this.txtNo.Text))
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请输入号");
                        return;
                    }
                    progid = BizComFunction.GetProgID(this.txtYear.Text, this.txtNo.Text);
                    // An empty result from GetProgID is treated as no licence existing with that
                    // year and number.
                    if (progid == string.Empty)
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("输入的许可证号不存在!");
                        return;

                    }
                }
            }
            nprogid = progid;
            this.Close();

        }
        #endregion

        private void FrmItemQ_Load(object sender, EventArgs e)
        {

        }

        private void gtBSelect_ButtonClick(object sender, EventArgs e)
        {
            ListForms.FrmProgList frm = new ListForms.FrmProgList();
            frm.ShowDialog();
            // The names become the visible text, and the ids go into Tag, which btnQuery_Click
            // reads.
            this.gtBSelect.Text = frm.ProgNames;
            this.gtBSelect.Tag = frm.ProgIds;
        }
    }
}
