/*
 * Lets the user print or export a fixed set of templates for one licence record, with only the
 * buttons allowed by the record's current state enabled. On load, ShowButtons disables every
 * button in both group boxes, reads the record's state from Biz_LicFileListMain using NMainId, and
 * re-enables a subset chosen by that state. Every template button shares btnWPE_Click, which reads
 * the button's Tag ("ClassSuffix|mode"), creates Business.TempletOperate.ClassSuffix by reflection
 * with (Nprogid, NMainId), then prints for mode 0 or exports for mode 1. NMainId and Nprogid must
 * be set before the form is shown, because both the load-time query and the template constructors
 * read them.
 */
using System;
using System.Windows.Forms;

using Brinolor.DbLink;
using Brinolor.Common.MsgBox;

using Common.Enumerate;
using Business.TempletOperate;

namespace Business.Licenece
{
    public partial class FrmLicenecePrintList : Form
    {
        /// <summary>
        /// Record id kept as text; ShowButtons parses it as Int64, and any value that does not
        /// parse, including the empty default, leaves every template button disabled. It is passed
        /// as the second constructor argument to each template.
        /// </summary>
        private string nMainId = string.Empty;
        public string NMainId
        {
            get { return nMainId; }
            set { nMainId = value; }
        }
        /// <summary>
        /// Passed unparsed as the first constructor argument to each template and handed back to
        /// FrmLicenecePrint by btnPrev_Click.
        /// </summary>
        private string nprogid = string.Empty;
        public string Nprogid
        {
            get { return nprogid; }
            set { nprogid = value; }
        }
        public FrmLicenecePrintList()
        {
            InitializeComponent();
        }

        private void FrmLicenecePrintList_Load(object sender, EventArgs e)
        {
            // Runs once when the form loads, so a state change made while the form stays open does
            // not refresh the enabled buttons.
            this.ShowButtons();
        }

        private void ShowButtons()
        {
            // Both group boxes hold only template buttons, so this leaves nothing clickable except
            // btnPrev and btnCancel, which sit on the form itself; the switch below only turns
            // buttons back on.
            foreach (Control ctrl in groupBox2.Controls)
            {
                ctrl.Enabled = false;
            }

            foreach (Control ctrl in groupBox3.Controls)
            {
                ctrl.Enabled = false;
            }

            long mainId;
            // Guards the query below as well: only a value that parses as a number is concatenated
            // into the SQL text.
            if (!Int64.TryParse(this.nMainId, out mainId))
            {
                return;
            }

            IDbOperator dbOperator = Brinolor.DbLink.DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.NONE,
                CommonVariable.ConnectionString);

            string sql = "SELECT nLicStateId FROM Biz_LicFileListMain WHERE nId = " + mainId.ToString();
            // An empty result leaves all template buttons disabled; otherwise the value must be an
            // integer string for the Int32.Parse on the next statement.
            string state = dbOperator.QueryScalar(sql);
            if (state == string.Empty)
            {
                return;
            }

            // Enum.ToObject accepts any integer, so a number matching no named LicenceState
            // reaches the default branch and leaves everything disabled.
            LicenceState licState = (LicenceState)Enum.ToObject(typeof(LicenceState), Int32.Parse(state));
            // Every branch enables print and export buttons in matching pairs. The first stages
            // are cumulative: 收件清单已生成 and 评估项目摇号已通知 both enable W01 to W06, 中标通知书已生成 adds W07, the
            // next three states enable W01 to W08, and 公告已发布 enables W01 to W12, which is 24
            // buttons, while W15 to W17 stay off.
            switch(licState)
            {
                case LicenceState.商服_开始填写:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    break;
                case LicenceState.商服_收件清单已生成:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    break;
                case LicenceState.商服_评估项目摇号已通知:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    break;
                case LicenceState.商服_评估项目中标通知书已生成:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    break;
                case LicenceState.商服_项目受理单已生成:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    this.btnW08Print.Enabled = true;
                    this.btnW08Export.Enabled = true;
                    break;
                case LicenceState.商服_项目许可证审批表已生成:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    this.btnW08Print.Enabled = true;
                    this.btnW08Export.Enabled = true;
                    break;
                case LicenceState.拆迁许可证申请表已签发:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    this.btnW08Print.Enabled = true;
                    this.btnW08Export.Enabled = true;
                    break;
                case LicenceState.拆迁许可证申请表公告已发布:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW02Print.Enabled = true;
                    this.btnW02Export.Enabled = true;
                    this.btnW03Print.Enabled = true;
                    this.btnW03Export.Enabled = true;
                    this.btnW04Print.Enabled = true;
                    this.btnW04Export.Enabled = true;
                    this.btnW05Print.Enabled = true;
                    this.btnW05Export.Enabled = true;
                    this.btnW06Print.Enabled = true;
                    this.btnW06Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    this.btnW08Print.Enabled = true;
                    this.btnW08Export.Enabled = true;
                    this.btnW09Print.Enabled = true;
                    this.btnW09Export.Enabled = true;
                    this.btnW10Print.Enabled = true;
                    this.btnW10Export.Enabled = true;
                    this.btnW11Print.Enabled = true;
                    this.btnW11Export.Enabled = true;
                    this.btnW12Print.Enabled = true;
                    this.btnW12Export.Enabled = true;
                    break;
                // The printing and exporting states enable only W01, the same as the starting
                // state.
                case LicenceState.商服_打印中:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    break;
                case LicenceState.商服_导出中:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    break;
                // The extension-related states always enable W01 and W07; W15 is added from
                // 项目审批已发起 on, the disagree reply only under 超时处理, the agree reply under 延期申请已发起
                // and 项目延期, and W17 only under 项目延期.
                case LicenceState.商服_项目受理已发起:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;
                    break;
                case LicenceState.商服_项目审批已发起:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;

                    this.btnW15Print.Enabled = true;
                    this.btnW15Export.Enabled = true;
                    break;
                case LicenceState.商服_超时处理:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;

                    this.btnW15Print.Enabled = true;
                    this.btnW15Export.Enabled = true;

                    this.btnW16_DisAgreeExport.Enabled = true;
                    this.btnW16_DisAgreePrint.Enabled = true;
                    break;
                case LicenceState.商服_许可证延期申请已发起:
                    this.btnW01Print.Enabled = true;
                    this.btnW01Export.Enabled = true;
                    this.btnW07Print.Enabled = true;
                    this.btnW07Export.Enabled = true;

                    this.btnW15Print.Enabled = true;
                    this.btnW15Export.Enabled = true;

                    this.btnW16_AgreePrint.Enabled = true;
                    this.btnW16_AgreeExport.Enabled = true;
                    break;
                case LicenceState.商服_项目延期:
                    {
                        this.btnW01Print.Enabled = true;
                        this.btnW01Export.Enabled = true;
                        this.btnW07Print.Enabled = true;
                        this.btnW07Export.Enabled = true;

                        this.btnW15Print.Enabled = true;
                        this.btnW15Export.Enabled = true;

                        this.btnW16_AgreePrint.Enabled = true;
                        this.btnW16_AgreeExport.Enabled = true;

                        this.btnW17Print.Enabled = true;
                        this.btnW17Export.Enabled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shared handler for every template button; the whole action comes from the Tag. For
        /// example, btnW16_AgreeExport has Tag "W16_Agree|1", which creates
        /// Business.TempletOperate.W16_Agree and calls outfile with the caption 许可证延期答复_同意_延期.
        /// </summary>
        private void btnWPE_Click(object sender, EventArgs e)
        {
            try
            {
                string namespacePrefix = "Business.TempletOperate.";
                string tag = ((Button)sender).Tag.ToString();

                // The part before the bar is the class-name suffix, appended to the fixed
                // namespace prefix.
                string className = namespacePrefix + tag.Split('|')[0];

                // Argument order is nprogid then nMainId; a template class needs a constructor
                // accepting these two values in this order or creation fails.
                object[] param = new object[] { this.nprogid, this.nMainId };
                // Searches only the executing assembly and matches the type name ignoring case;
                // Assembly.CreateInstance returns null when no such type exists, so the
                // cast-and-call below then throws and the catch shows the message.
                object temp = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(className, true,
                    System.Reflection.BindingFlags.CreateInstance, null, param, null, null);

                // The part after the bar picks the action: 0 prints, 1 exports, and any other
                // number does nothing.
                switch (Convert.ToInt32(((Button)sender).Tag.ToString().Split('|')[1]))
                {
                    case 0://打印
                        ((WordTmplet)temp).print();
                        break;
                    case 1://导出
                        ((WordTmplet)temp).outfile(((Button)sender).Text.Trim());
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from reflection, a missing constructor, or the template's
                // own print or export, is shown as a warning and the form stays open for another
                // attempt.
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Hidden rather than closed so the previous step can be shown modally; once that
            // dialog returns, this form closes, so going back never leaves both steps open.
            this.Hide();

            FrmLicenecePrint dlg = new FrmLicenecePrint();
            // The previous step receives the same two ids, so it reopens on the same record.
            dlg.NMainId = this.nMainId;
            dlg.Nprogid = this.nprogid;
            dlg.ShowDialog();

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Finishing only closes the form; nothing is written here.
            this.Close();
        }
    }
}
