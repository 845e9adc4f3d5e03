/*
 * A small fixed dialog takes a licence year and number, turns them into a program ID through
 * BizComFunction.GetProgID, stores it and closes itself. The caller reads the result from Nprogid
 * once the dialog is gone.
 */
using System;
using System.Windows.Forms;

namespace Business.ListForms
{
    public partial class FrmProgFind : Form
    {
        public FrmProgFind()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Stays empty if the dialog is closed before a query gets past both checks, so callers can
        /// test for an empty string.
        /// </summary>
        string nprogid=string.Empty;
        /// <summary>
        /// 获取项目ID
        /// </summary>
        public string Nprogid
        {
            get { return nprogid; }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string sPname = string.Empty;
            // Both fields are required; each empty case shows a message and leaves the dialog open
            // for another try.
            if (string.IsNullOrEmpty(txtYear.Text))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请输入年");
                return;
            }
            if (string.IsNullOrEmpty(txtNo.Text))
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请输入号");
                return;
            }
            sPname = BizComFunction.GetProgID(txtYear.Text, txtNo.Text);
            nprogid = sPname;
            this.Close();
        }
        
    }
}
