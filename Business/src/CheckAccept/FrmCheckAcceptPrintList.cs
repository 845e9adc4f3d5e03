/*
 * Lets a user print or export the Word templates for one acceptance item, offering only the
 * templates that the item's current state allows. On load, the form reads the item's state from
 * Biz_AcceptItem and enables the matching buttons. Each template button carries a Tag naming a
 * template class and a mode, and one shared click handler builds that class by reflection and
 * prints or exports it. Both ids must be set through the properties before the form is shown,
 * because loading and every template call read them. Prev reopens the earlier print form with the
 * same ids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.DataStructure;
using Common.Enumerate;

using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;

using Brinolor.DbLink;

namespace Business.CheckAccept
{
    public class FrmCheckAcceptPrintList : Form
    {
        private GroupBox groupBox1;
        private Button btnW19Print;
        private Button btnW18Print;
        private Button btnW20Print;
        private Button btnW21Print;
        /// <summary>
        /// groupBox3 holds the four export buttons and groupBox2 the four print buttons;
        /// ShowButtons disables every control in both before enabling any by state.
        /// </summary>
        private GroupBox groupBox3;
        private Button btnW18Export;
        private Button btnW21Export;
        private Button btnW19Export;
        private Button btnW20Export;
        private GroupBox groupBox2;
        private Button btnPrev;
        private Button btnCancel;
        private IContainer components = null;

        // 受理单ID
        private string nMainId = string.Empty;
        /// <summary>
        /// 受理单ID
        /// </summary>
        public string NMainId
        {
            // Must be set before the form loads: ShowButtons parses it with long.Parse, so an
            // empty or non-numeric value leaves every template button disabled.
            set { this.nMainId = value; }
            get { return this.nMainId; }
        }
        // 照片文件ID
        private string nprogid = string.Empty;
        /// <summary>
        /// 文件ID
        /// </summary>
        public string Nprogid
        {
            set { this.nprogid = value; }
            get { return this.nprogid; }
        }

        public FrmCheckAcceptPrintList()
        {
            InitializeComponent();
        }

        private void FrmCheckAcceptPrintList_Load(object sender, EventArgs e)
        {
            ShowButtons();
        }

        #region Button Events
        /// <summary>
        /// Shared by all eight template buttons. A Tag such as "W20|1" gives the class
        /// Business.TempletOperate.W20, matched ignoring case, and mode 1, export, which passes the
        /// trimmed button text to outfile; mode 0 prints. The object is built with a constructor
        /// taking (nprogid, nMainId). An unknown class yields null, so the cast call throws; like a
        /// malformed Tag or a template failure, this ends in a warning box.
        /// </summary>
        private void btnWPE_Click(object sender, EventArgs e)
        {
            try
            {
                string className = "Business.TempletOperate.";
                className = className + ((Button)sender).Tag.ToString().Split('|')[0];
                object[] args = { nprogid, nMainId };
                object o;
                o = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(className, true, System.Reflection.BindingFlags.CreateInstance, null, args, null, null);
                // A mode other than 0 or 1 matches no case, so the instance is created but nothing
                // is printed or exported.
                switch (Convert.ToInt32(((Button)sender).Tag.ToString().Split('|')[1]))
                {
                    case 0:
                        ((TempletOperate.WordTmplet)o).print();
                        break;
                    case 1:
                        ((TempletOperate.WordTmplet)o).outfile(((Button)sender).Text.Trim());
                        break;
                }
            }
            catch (Exception error)
            {
                MsgHelper.WarnMSG(error.Message);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // This form is hidden, not closed, while the earlier form runs modally, and it closes
            // only after that dialog returns.
            this.Hide();
            FrmCheckAcceptPrint fPrint = new FrmCheckAcceptPrint();
            fPrint.NMainId = nMainId;
            fPrint.Nprogid = nprogid;
            fPrint.ShowDialog();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// 显示可以进行操作的文件
        /// </summary>
        private void ShowButtons()
        {
            // Everything starts disabled, so a failure below or a state with no case leaves no
            // template usable.
            foreach (object c in groupBox2.Controls)
            {
                Control ctr = (Control)c;
                ctr.Enabled = false;
            }
            foreach (object c in groupBox3.Controls)
            {
                Control ctr = (Control)c;
                ctr.Enabled = false;
            }
            try
            {
                #region 先找到申请书状态
                string sqlStr = string.Empty;
                string stateid;
                long mainId = long.Parse(nMainId);
                // 申请书状态
                IDbOperator oprt = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Business, CommonVariable.ConnectionString);
                sqlStr = "SELECT nAcptStateId FROM Biz_AcceptItem WHERE nId = " + mainId.ToString();
                // If no row is found, the null result makes int.Parse throw, and the warning
                // handler runs with all buttons still off.
                stateid = oprt.QueryScalar(sqlStr);
                oprt.Dispose();
                #endregion
                #region 设置打印文件的可操作性
                // W18 is enabled in every listed state, W20 from TobeCheck onward, W19 only in
                // TobeSign and W21 only in TobeChecked, which does not enable W19. A number with
                // no case is still converted by Enum.ToObject and simply matches nothing.
                switch ((CheckAcceptState)Enum.ToObject(typeof(CheckAcceptState), int.Parse(stateid)))
                {
                    // 待评估
                    case CheckAcceptState.TobeEvaluate:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        break;
                    // 评估中
                    case CheckAcceptState.Evaluating:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        break;
                    // 待比价
                    case CheckAcceptState.TobeCheck:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        btnW20Print.Enabled = true;
                        btnW20Export.Enabled = true;
                        break;
                    // 待采购
                    case CheckAcceptState.TobeBuy:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        btnW20Print.Enabled = true;
                        btnW20Export.Enabled = true;
                        break;
                    // 采购中
                    case CheckAcceptState.Buying:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        btnW20Print.Enabled = true;
                        btnW20Export.Enabled = true;
                        break;
                    // 待签订
                    case CheckAcceptState.TobeSign:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        btnW20Print.Enabled = true;
                        btnW20Export.Enabled = true;
                        btnW19Print.Enabled = true;
                        btnW19Export.Enabled = true;
                        break;
                    // 待监审
                    case CheckAcceptState.TobeChecked:
                        btnW18Print.Enabled = true;
                        btnW18Export.Enabled = true;
                        btnW20Print.Enabled = true;
                        btnW20Export.Enabled = true;
                        btnW21Print.Enabled = true;
                        btnW21Export.Enabled = true;
                        break; 
                }
                #endregion
            }
            catch (Exception error)
            {
                MsgHelper.WarnMSG(error.Message);
            }
        }
        #endregion 

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Each template button's Tag is "class|mode" (0 print, 1 export) and all eight are wired
        /// to btnWPE_Click; texts and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmCheckAcceptPrintList));
            this.groupBox1 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.btnW18Export = new Button();
            this.btnW21Export = new Button();
            this.btnW19Export = new Button();
            this.btnW20Export = new Button();
            this.groupBox2 = new GroupBox();
            this.btnW18Print = new Button();
            this.btnW21Print = new Button();
            this.btnW19Print = new Button();
            this.btnW20Print = new Button();
            this.btnPrev = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnW18Export);
            this.groupBox3.Controls.Add(this.btnW21Export);
            this.groupBox3.Controls.Add(this.btnW19Export);
            this.groupBox3.Controls.Add(this.btnW20Export);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnW18Export
            // 
            resources.ApplyResources(this.btnW18Export, "btnW18Export");
            this.btnW18Export.Name = "btnW18Export";
            this.btnW18Export.Tag = "W18|1";
            this.btnW18Export.UseVisualStyleBackColor = true;
            this.btnW18Export.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW21Export
            // 
            resources.ApplyResources(this.btnW21Export, "btnW21Export");
            this.btnW21Export.Name = "btnW21Export";
            this.btnW21Export.Tag = "W21|1";
            this.btnW21Export.UseVisualStyleBackColor = true;
            this.btnW21Export.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW19Export
            // 
            resources.ApplyResources(this.btnW19Export, "btnW19Export");
            this.btnW19Export.Name = "btnW19Export";
            this.btnW19Export.Tag = "W19|1";
            this.btnW19Export.UseVisualStyleBackColor = true;
            this.btnW19Export.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW20Export
            // 
            resources.ApplyResources(this.btnW20Export, "btnW20Export");
            this.btnW20Export.Name = "btnW20Export";
            this.btnW20Export.Tag = "W20|1";
            this.btnW20Export.UseVisualStyleBackColor = true;
            this.btnW20Export.Click += new EventHandler(this.btnWPE_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnW18Print);
            this.groupBox2.Controls.Add(this.btnW21Print);
            this.groupBox2.Controls.Add(this.btnW19Print);
            this.groupBox2.Controls.Add(this.btnW20Print);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnW18Print
            // 
            resources.ApplyResources(this.btnW18Print, "btnW18Print");
            this.btnW18Print.Name = "btnW18Print";
            this.btnW18Print.Tag = "W18|0";
            this.btnW18Print.UseVisualStyleBackColor = true;
            this.btnW18Print.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW21Print
            // 
            resources.ApplyResources(this.btnW21Print, "btnW21Print");
            this.btnW21Print.Name = "btnW21Print";
            this.btnW21Print.Tag = "W21|0";
            this.btnW21Print.UseVisualStyleBackColor = true;
            this.btnW21Print.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW19Print
            // 
            resources.ApplyResources(this.btnW19Print, "btnW19Print");
            this.btnW19Print.Name = "btnW19Print";
            this.btnW19Print.Tag = "W19|0";
            this.btnW19Print.UseVisualStyleBackColor = true;
            this.btnW19Print.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnW20Print
            // 
            resources.ApplyResources(this.btnW20Print, "btnW20Print");
            this.btnW20Print.Name = "btnW20Print";
            this.btnW20Print.Tag = "W20|0";
            this.btnW20Print.UseVisualStyleBackColor = true;
            this.btnW20Print.Click += new EventHandler(this.btnWPE_Click);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmCheckAcceptPrintList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckAcceptPrintList";
            this.Load += new EventHandler(this.FrmCheckAcceptPrintList_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
