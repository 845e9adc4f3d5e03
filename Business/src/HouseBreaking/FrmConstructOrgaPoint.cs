/*
 * Exports or previews a construction contractor's integrity record for a date range through the
 * W22 template. Load copies the preset id and name into the contractor box and sets the dates to
 * the first and last day of the year of BizVar.CurrentDateTime. The picker dialog can replace the
 * contractor, storing its names in Text and its ids in Tag. Both buttons pass Tag and the two
 * dates to a new W22, after CheckOrga confirms there is exactly one id.
 */
using System;
using System.Windows.Forms;
using Business.ListForms;
using Business.TempletOperate;
using Common;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;

namespace Business.HouseBreaking
{
    /// <summary>
    /// 拆房施工单位诚信档案：施工单位在一段时间内各项目的检查记录(Word 模板 W22)
    /// </summary>
    public partial class FrmConstructOrgaPoint : Form
    {
        private string constructOrgaId = string.Empty;
        private string constructOrgaName = string.Empty;

        /// <summary>
        /// 施工单位Id(打开窗口前设置；为空时由用户选择)
        /// </summary>
        public string ConstructOrgaId
        {
            // Set before Show: Load copies it into txtConstructOrga.Tag, which is what the buttons
            // read.
            get { return constructOrgaId; }
            set { constructOrgaId = value; }
        }

        /// <summary>
        /// 施工单位名称
        /// </summary>
        public string ConstructOrgaName
        {
            // Shown in the box and used as the start of the export file name.
            get { return constructOrgaName; }
            set { constructOrgaName = value; }
        }

        public FrmConstructOrgaPoint()
        {
            InitializeComponent();
        }

        private void FrmConstructOrgaPoint_Load(object sender, EventArgs e)
        {
            this.txtConstructOrga.Tag = this.constructOrgaId;
            this.txtConstructOrga.Text = this.constructOrgaName;
            // DateCon returns the year's first and last day as strings, which are parsed back into
            // DateTime for the pickers.
            this.dTPBeginCheckDate.Value = DateTime.Parse(DateCon.GetYearFirstDay(BizVar.CurrentDateTime));
            this.dTPEndCheckDate.Value = DateTime.Parse(DateCon.GetYearLastDay(BizVar.CurrentDateTime));
        }

        /// <summary>
        /// 导出档案
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CheckOrga())
            {
                W22 w = new W22(this.txtConstructOrga.Tag.ToString(), this.dTPBeginCheckDate.Value, this.dTPEndCheckDate.Value);
                // Only the begin date's year appears in the name: contractor A with a begin date
                // in year Y gives "A_Y年_拆房施工单位诚信档案".
                w.outfile(this.txtConstructOrga.Text + "_" + this.dTPBeginCheckDate.Value.Year.ToString() + "年_拆房施工单位诚信档案");
            }
        }

        /// <summary>
        /// 预览档案
        /// </summary>
        private void btnpreview_Click(object sender, EventArgs e)
        {
            if (CheckOrga())
            {
                // Preview builds the same W22 as export, from the same id and dates.
                W22 w = new W22(this.txtConstructOrga.Tag.ToString(), this.dTPBeginCheckDate.Value, this.dTPEndCheckDate.Value);
                w.Preview();
            }
        }

        /// <summary>
        /// 施工单位选择
        /// </summary>
        private void txtConstructOrga_Click(object sender, EventArgs e)
        {
            FrmConstructOrgaList frmConstructOrgaList = new FrmConstructOrgaList();
            frmConstructOrgaList.ShowDialog();

            // Both fields are overwritten after ShowDialog returns, whatever the dialog's result.
            this.txtConstructOrga.Text = frmConstructOrgaList.OrgaNames;
            this.txtConstructOrga.Tag = frmConstructOrgaList.OrgaIds;
        }

        /// <summary>
        /// 只能对一个施工单位生成档案
        /// </summary>
        private bool CheckOrga()
        {
            if (this.txtConstructOrga.Tag == null || this.txtConstructOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择一个施工单位!");
                return false;
            }
            // Tag holds a comma-separated id list from the picker.
            if (this.txtConstructOrga.Tag.ToString().Split(',').GetLength(0) > 1)
            {
                // Split(',') of "5" gives one element and passes. "5,9" gives two and is rejected.
                MsgHelper.InfoMSG("每次只能选择一个单位!");
                return false;
            }
            return true;
        }
    }
}
