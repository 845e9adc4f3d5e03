using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.Common.MsgBox;
using Common.DataStructure;

namespace Business.Query
{
    /// <summary>
    /// 摇号评估相应信息
    /// </summary>
    public partial class FrmPingGuInfo : Form
    {
        private string thisProgId = string.Empty;
        private string thisMainId = string.Empty;

        private System.ComponentModel.IContainer components = null;
        public FrmPingGuInfo(string ProgId, string nMainId)
        {
            InitializeComponent();
            this.thisProgId = ProgId;
            this.thisMainId = nMainId;
        }

        private void FrmPingGuInfo_Load(object sender, EventArgs e)
        {
            // This turns off the cross-thread check on every control in the application, not just
            // this form.
            Control.CheckForIllegalCrossThreadCalls = false;        //线程调用跨线程访问
            // The toolbar is shown only to users who may modify, so viewers get a display-only
            // form.
            this.toolBar.Visible = BizComFunction.CanModify();
            InitFrm();
            InitGrid();
            FillGrid();
        }
        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        /// <param name="levelId"></param>
        private void InitCombox(int levelId)
        {
            Biz_OrgaLevel _Biz_OrgaLevel = new Biz_OrgaLevel();
            string sql = string.Empty;
            sql = "select * from " + _Biz_OrgaLevel._Biz_OrgaLevel.TableName;
            sql += " where " + _Biz_OrgaLevel._Biz_OrgaLevel.sLevelTypeColumn.ColumnName;
            sql += "='" + Common.Enumerate.LevelType.shejiziz.ToString().ToLower() + "'";
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                                            DataActionMode.Intact, CommonVariable.ConnectionString);
            DataSet ds = dbOperator.Read(sql);
            dbOperator.Dispose();
            ComboBoxItem item = null;
            // -100 means "nothing to select": it is passed in when the project has no demand row,
            // and it stays the value of selInd when no level id matches, so the combo is left
            // without a selection.
            int selInd = -100;
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        item = new ComboBoxItem();
                        item.ID = Convert.ToInt32(ds.Tables[0].Rows[i][_Biz_OrgaLevel._Biz_OrgaLevel.nLevelIdColumn.ColumnName]);
                        item.Name = ds.Tables[0].Rows[i][_Biz_OrgaLevel._Biz_OrgaLevel.sLevelNameColumn.ColumnName].ToString().Trim();
                        cmbLevel.Items.Add(item);
                        // The levelId != -100 guard keeps a stored level id of -100 from ever
                        // selecting an item.
                        if (levelId == item.ID && levelId != -100)
                        {
                            // selInd is the row position, which equals the combo index only
                            // because every row is added to an empty combo in order.
                            selInd = i;
                        }
                    }
                }
            }

            if (selInd != -100)
            {
                cmbLevel.SelectedIndex = selInd;
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFrm()
        {
            Biz_Program _Biz_Program = new Biz_Program();
            string sql = string.Empty;
            sql += "select * from " + _Biz_Program._Biz_Program.TableName;
            // thisProgId is concatenated into the SQL as it is, so it must be a numeric id string.
            sql += " where " + _Biz_Program._Biz_Program.nProgramIdColumn.ColumnName + " = " + thisProgId;
            Biz_ProgramDemand _Biz_ProgramDemand = new Biz_ProgramDemand();
            string sqlDemand = string.Empty;
            sqlDemand += "select * from " + _Biz_ProgramDemand._Biz_ProgramDemand.TableName;
            sqlDemand += " where " + _Biz_ProgramDemand._Biz_ProgramDemand.nProgIdColumn.ColumnName + " = " + thisProgId;
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                                            DataActionMode.Intact, CommonVariable.ConnectionString);
            DataRow drProg = dbOperator.DataRowRead(sql);
            DataRow drDemand = dbOperator.DataRowRead(sqlDemand);
            dbOperator.Dispose();
            if (drProg != null)
            {
                this.txtProg.Text = drProg[_Biz_Program._Biz_Program.sPragramNameColumn.ColumnName].ToString();
                this.txtProg.Enabled = false;
                this.txtAddress.Text = drProg[_Biz_Program._Biz_Program.sPragWhereColumn.ColumnName].ToString();
                this.txtAddress.Enabled = false;
                this.ntxtarea.Text = drProg[_Biz_Program._Biz_Program.dblUseAreaColumn.ColumnName].ToString();
                this.ntxtarea.Enabled = false;
            }
            if (drDemand != null)
            {
                this.ntxtMonth.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.nDemandMonthColumn.ColumnName].ToString();
                this.ntxtNum.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.nPersonNumColumn.ColumnName].ToString();
                this.ntxtPrice.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.dblPriceColumn.ColumnName].ToString();
                // A null nLevel value is passed on as 0, so no item is selected unless a level has
                // id 0.
                InitCombox(drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.nLevelColumn.ColumnName] == System.DBNull.Value ? 0 : Convert.ToInt32(drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.nLevelColumn.ColumnName]));
                this.txtsFetchAddress.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.sFetchAddressColumn.ColumnName].ToString();
                this.txtsVoteAddress.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.sVoteAddressColumn.ColumnName].ToString();
                this.txtsConnectMan.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.sConnectManColumn.ColumnName].ToString();
                this.txtsConnectTel.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.sConnectTelColumn.ColumnName].ToString();
                this.txtsConnectFax.Text = drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.sConnectFaxColumn.ColumnName].ToString();
                // The vote date is stored as a number; DateCon.FormatDate2 turns it into text that
                // Convert.ToDateTime can parse. A null value leaves the picker's date as it is.
                if (drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.dVoteDateColumn.ColumnName] != System.DBNull.Value)
                {
                    this.dVoteDate.Value = Convert.ToDateTime(DateCon.FormatDate2(Convert.ToDecimal(drDemand[_Biz_ProgramDemand._Biz_ProgramDemand.dVoteDateColumn.ColumnName])));
                }
            }
            else
            {
                InitCombox(-100);
            }
        }

        private void InitGrid()
        {
            this.gridEvaluateOrgaInfo.Dock = DockStyle.Fill;
            this.gridEvaluateOrgaInfo.ShowColumnHeader = true;

            this.gridEvaluateOrgaInfo.View.FullRowSelect = true;
            this.gridEvaluateOrgaInfo.View.ClickEdit = true;

            this.gridEvaluateOrgaInfo.View.ShowFooter = false;
            this.gridEvaluateOrgaInfo.View.MultiSelect = false;

            //设置表头
            string[] ColumsText = new string[3] { "招标报名", "允许投标", "中标单位" };
            // The widths and types below line up with ColumsText by index, so all four arrays must
            // keep the same length and order.
            int[] ColumsLen = new int[3] { 400, 60, 60 };
            ControlDataType[] ColumsDataType
                = new ControlDataType[3] { ControlDataType.None, default(ControlDataType), default(ControlDataType) };
            BindedControlType[] BindType
                = new BindedControlType[3] { 
                                            BindedControlType.Label,
                                            BindedControlType.CheckBox,
                                            BindedControlType.CheckBox
                                           };
            GridOperate.SetColumsShow(ref this.gridEvaluateOrgaInfo, ColumsText, ColumsLen, ColumsDataType, BindType);

        }

        private void FillGrid()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                                                                  DataActionMode.Intact, CommonVariable.ConnectionString);
            Biz_EvaluateOrga _Biz_EvaluateOrga = new Biz_EvaluateOrga();
            // Only firms whose bEntered flag is 1 for this project are listed; bPermited is read
            // here only for the second column.
            string sql = "SELECT b.nOrgaId,b.sOrgaName,a.bPermited FROM Biz_ProgBidOrga a, Biz_EvaluateOrga b WHERE  a.nOrgaId = b.nOrgaId and a.bEntered = 1 AND a.nProgId = " + this.thisProgId;
            _Biz_EvaluateOrga = (Biz_EvaluateOrga)dbOperator.Read(_Biz_EvaluateOrga.GetType(), _Biz_EvaluateOrga._Biz_EvaluateOrga.TableName, sql);
            sql = "SELECT nEvaluateOrgaId FROM Biz_Program WHERE nProgramId = " + this.thisProgId;
            string sEvaluateOrgaId = dbOperator.QueryScalar(sql).Trim();
            dbOperator.Dispose();
            // Only the first column is bound to data; the two empty names leave the check box
            // columns to be set by the loop below.
            string[] FillColumns = new string[3] { _Biz_EvaluateOrga._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName,string.Empty,string.Empty };
            GridOperate.FillGrid(ref this.gridEvaluateOrgaInfo, FillColumns, _Biz_EvaluateOrga._Biz_EvaluateOrga);

            // Grid node i is assumed to match data row i, which holds because GridOperate.FillGrid
            // has just filled the grid from this same table in the same order.
            for (int i = 0; i < _Biz_EvaluateOrga._Biz_EvaluateOrga.Rows.Count; i++)
            {
                // Every row starts with both check boxes cleared, so a null bPermited or a
                // non-matching id leaves the row shown as not permitted and not winning.
                this.gridEvaluateOrgaInfo.View.Nodes[i].Spans[0][1].Value = false;
                this.gridEvaluateOrgaInfo.View.Nodes[i].Spans[0][2].Value = false;
                if (_Biz_EvaluateOrga._Biz_EvaluateOrga.Rows[i]["bPermited"] != System.DBNull.Value)
                {
                    this.gridEvaluateOrgaInfo.View.Nodes[i].Spans[0][1].Value = Convert.ToBoolean(_Biz_EvaluateOrga._Biz_EvaluateOrga.Rows[i]["bPermited"]);
                }
                // The winner is found by comparing the trimmed org id text with the trimmed scalar
                // from Biz_Program; when nEvaluateOrgaId is empty, no row is marked as the winner.
                if (_Biz_EvaluateOrga._Biz_EvaluateOrga.Rows[i]["nOrgaId"].ToString().Trim() == sEvaluateOrgaId)
                {
                    this.gridEvaluateOrgaInfo.View.Nodes[i].Spans[0][2].Value = true;
                }
            }
        }

        private void toolDemand_Click(object sender, EventArgs e)
        {
            Licenece.PingGu.FrmDemand frm = new Licenece.PingGu.FrmDemand(thisProgId);
            frm.ShowDialog();
            // The dialog may have changed the notice or the firm list, so both are reloaded after
            // it closes.
            InitFrm();//初始化界面
            FillGrid();
        }

        private void toolSignUp_Click(object sender, EventArgs e)
        {
            // The sign-up, qualifying-list, review and result dialogs all need an existing tender
            // notice; an empty demand id means none has been set, and the user gets a message
            // instead.
            string dId = Licenece.FrmPingGu.GetDemand(this.thisProgId);
            if (dId != string.Empty)
            {
                Licenece.PingGu.FrmSignup frm = new Licenece.PingGu.FrmSignup(this.thisProgId, dId);
                frm.ShowDialog();
                InitFrm();//初始化界面
                FillGrid();
            }
            else
            {
                MsgHelper.InfoMSG("该项目尚未设置招标公告!");
            }
        }

        private void toolOrgaList_Click(object sender, EventArgs e)
        {
            string dId = Licenece.FrmPingGu.GetDemand(this.thisProgId);
            if (dId != string.Empty)
            {
                Licenece.PingGu.FrmOgraList frm = new Licenece.PingGu.FrmOgraList(this.thisProgId, dId);
                frm.ShowDialog();
                InitFrm();//初始化界面
                FillGrid();
            }
            else
            {
                MsgHelper.InfoMSG("该项目尚未设置招标公告!");
            }
        }
        private void toolCheck_Click(object sender, EventArgs e)
        {
            string dId = Licenece.FrmPingGu.GetDemand(this.thisProgId);
            if (dId != string.Empty)
            {
                Licenece.PingGu.FrmOrgaListCheck frm = new Licenece.PingGu.FrmOrgaListCheck(this.thisProgId);
                frm.ShowDialog();
                InitFrm();//初始化界面
                FillGrid();
            }
            else
            {
                MsgHelper.InfoMSG("该项目尚未设置招标公告!");
            }
        }

        private void toolPGJG_Click(object sender, EventArgs e)
        {
            string dId = Licenece.FrmPingGu.GetDemand(this.thisProgId);
            if (dId != string.Empty)
            {
                Licenece.PingGu.FrmOrgaResult frm = new Licenece.PingGu.FrmOrgaResult(this.thisProgId,this.thisMainId);
                frm.ShowDialog();
                InitFrm();//初始化界面
                FillGrid();
            }
            else
            {
                MsgHelper.InfoMSG("该项目尚未设置招标公告!");
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// 更改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolDemand = new System.Windows.Forms.ToolStripButton();
            this.toolOrgaList = new System.Windows.Forms.ToolStripButton();
            this.toolSignUp = new System.Windows.Forms.ToolStripButton();
            this.toolCheck = new System.Windows.Forms.ToolStripButton();
            this.toolPGJG = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dVoteDate = new System.Windows.Forms.DateTimePicker();
            this.txtsConnectFax = new System.Windows.Forms.TextBox();
            this.txtsConnectTel = new System.Windows.Forms.TextBox();
            this.txtsConnectMan = new System.Windows.Forms.TextBox();
            this.txtsVoteAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtsFetchAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMonth3 = new System.Windows.Forms.Label();
            this.lblArea2 = new System.Windows.Forms.Label();
            this.lblNum2 = new System.Windows.Forms.Label();
            this.ntxtarea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAdress = new System.Windows.Forms.Label();
            this.ntxtMonth = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblMonth2 = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.ntxtNum = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.lblNum = new System.Windows.Forms.Label();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.lblOrgaLevel = new System.Windows.Forms.Label();
            this.ntxtPrice = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtProg = new System.Windows.Forms.TextBox();
            this.lblPrice2 = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblProg = new System.Windows.Forms.Label();
            this.gridEvaluateOrgaInfo = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.toolBar.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDemand,
            this.toolOrgaList,
            this.toolSignUp,
            this.toolCheck,
            this.toolPGJG});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(711, 35);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "工具栏";
            // 
            // toolDemand
            // 
            this.toolDemand.Image = global::Business.Properties.Resources.ChangeMode;
            this.toolDemand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDemand.Name = "toolDemand";
            this.toolDemand.Size = new System.Drawing.Size(57, 32);
            this.toolDemand.Text = "招标公告";
            this.toolDemand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDemand.Click += new System.EventHandler(this.toolDemand_Click);
            // 
            // toolOrgaList
            // 
            this.toolOrgaList.Image = global::Business.Properties.Resources.Table;
            this.toolOrgaList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOrgaList.Name = "toolOrgaList";
            this.toolOrgaList.Size = new System.Drawing.Size(57, 32);
            this.toolOrgaList.Text = "符合清单";
            this.toolOrgaList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOrgaList.Click += new System.EventHandler(this.toolOrgaList_Click);
            // 
            // toolSignUp
            // 
            this.toolSignUp.Image = global::Business.Properties.Resources.DialHS;
            this.toolSignUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSignUp.Name = "toolSignUp";
            this.toolSignUp.Size = new System.Drawing.Size(57, 32);
            this.toolSignUp.Text = "招标报名";
            this.toolSignUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSignUp.Click += new System.EventHandler(this.toolSignUp_Click);
            // 
            // toolCheck
            // 
            this.toolCheck.Image = global::Business.Properties.Resources.WindowsHS;
            this.toolCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCheck.Name = "toolCheck";
            this.toolCheck.Size = new System.Drawing.Size(57, 32);
            this.toolCheck.Text = "审核结果";
            this.toolCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCheck.Click += new System.EventHandler(this.toolCheck_Click);
            // 
            // toolPGJG
            // 
            this.toolPGJG.Image = global::Business.Properties.Resources.ThumbnailView;
            this.toolPGJG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPGJG.Name = "toolPGJG";
            this.toolPGJG.Size = new System.Drawing.Size(57, 32);
            this.toolPGJG.Text = "评估结果";
            this.toolPGJG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolPGJG.ToolTipText = "摇号结果";
            this.toolPGJG.Click += new System.EventHandler(this.toolPGJG_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dVoteDate);
            this.groupBox1.Controls.Add(this.txtsConnectFax);
            this.groupBox1.Controls.Add(this.txtsConnectTel);
            this.groupBox1.Controls.Add(this.txtsConnectMan);
            this.groupBox1.Controls.Add(this.txtsVoteAddress);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtsFetchAddress);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblMonth3);
            this.groupBox1.Controls.Add(this.lblArea2);
            this.groupBox1.Controls.Add(this.lblNum2);
            this.groupBox1.Controls.Add(this.ntxtarea);
            this.groupBox1.Controls.Add(this.lblArea);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.lblAdress);
            this.groupBox1.Controls.Add(this.ntxtMonth);
            this.groupBox1.Controls.Add(this.lblMonth2);
            this.groupBox1.Controls.Add(this.lblMonth);
            this.groupBox1.Controls.Add(this.ntxtNum);
            this.groupBox1.Controls.Add(this.lblNum);
            this.groupBox1.Controls.Add(this.cmbLevel);
            this.groupBox1.Controls.Add(this.lblOrgaLevel);
            this.groupBox1.Controls.Add(this.ntxtPrice);
            this.groupBox1.Controls.Add(this.txtProg);
            this.groupBox1.Controls.Add(this.lblPrice2);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.lblProg);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(711, 174);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "招标公告";
            // 
            // dVoteDate
            // 
            this.dVoteDate.CalendarTitleBackColor = System.Drawing.Color.White;
            this.dVoteDate.CalendarTitleForeColor = System.Drawing.SystemColors.WindowText;
            this.dVoteDate.Enabled = false;
            this.dVoteDate.Location = new System.Drawing.Point(439, 40);
            this.dVoteDate.Name = "dVoteDate";
            this.dVoteDate.Size = new System.Drawing.Size(152, 21);
            this.dVoteDate.TabIndex = 64;
            // 
            // txtsConnectFax
            // 
            this.txtsConnectFax.BackColor = System.Drawing.Color.White;
            this.txtsConnectFax.Location = new System.Drawing.Point(439, 124);
            this.txtsConnectFax.Name = "txtsConnectFax";
            this.txtsConnectFax.ReadOnly = true;
            this.txtsConnectFax.Size = new System.Drawing.Size(260, 21);
            this.txtsConnectFax.TabIndex = 63;
            // 
            // txtsConnectTel
            // 
            this.txtsConnectTel.BackColor = System.Drawing.Color.White;
            this.txtsConnectTel.Location = new System.Drawing.Point(439, 103);
            this.txtsConnectTel.Name = "txtsConnectTel";
            this.txtsConnectTel.ReadOnly = true;
            this.txtsConnectTel.Size = new System.Drawing.Size(260, 21);
            this.txtsConnectTel.TabIndex = 62;
            // 
            // txtsConnectMan
            // 
            this.txtsConnectMan.BackColor = System.Drawing.Color.White;
            this.txtsConnectMan.Location = new System.Drawing.Point(439, 82);
            this.txtsConnectMan.Name = "txtsConnectMan";
            this.txtsConnectMan.ReadOnly = true;
            this.txtsConnectMan.Size = new System.Drawing.Size(260, 21);
            this.txtsConnectMan.TabIndex = 61;
            // 
            // txtsVoteAddress
            // 
            this.txtsVoteAddress.BackColor = System.Drawing.Color.White;
            this.txtsVoteAddress.Location = new System.Drawing.Point(439, 61);
            this.txtsVoteAddress.Name = "txtsVoteAddress";
            this.txtsVoteAddress.ReadOnly = true;
            this.txtsVoteAddress.Size = new System.Drawing.Size(260, 21);
            this.txtsVoteAddress.TabIndex = 60;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(354, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 59;
            this.label6.Text = "联  系 传 真";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(354, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 58;
            this.label5.Text = "联  系 电 话";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(354, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 57;
            this.label4.Text = "联   系   人";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(354, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 56;
            this.label3.Text = "投  标 地 点";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(354, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 55;
            this.label2.Text = "投  标 日 期";
            // 
            // txtsFetchAddress
            // 
            this.txtsFetchAddress.BackColor = System.Drawing.Color.White;
            this.txtsFetchAddress.Location = new System.Drawing.Point(439, 15);
            this.txtsFetchAddress.Name = "txtsFetchAddress";
            this.txtsFetchAddress.ReadOnly = true;
            this.txtsFetchAddress.Size = new System.Drawing.Size(260, 21);
            this.txtsFetchAddress.TabIndex = 54;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(354, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 53;
            this.label1.Text = "项目书领取地";
            // 
            // lblMonth3
            // 
            this.lblMonth3.AutoSize = true;
            this.lblMonth3.Location = new System.Drawing.Point(520, 150);
            this.lblMonth3.Name = "lblMonth3";
            this.lblMonth3.Size = new System.Drawing.Size(65, 12);
            this.lblMonth3.TabIndex = 52;
            this.lblMonth3.Text = "个月内完成";
            // 
            // lblArea2
            // 
            this.lblArea2.AutoSize = true;
            this.lblArea2.Location = new System.Drawing.Point(197, 87);
            this.lblArea2.Name = "lblArea2";
            this.lblArea2.Size = new System.Drawing.Size(41, 12);
            this.lblArea2.TabIndex = 51;
            this.lblArea2.Text = "平方米";
            // 
            // lblNum2
            // 
            this.lblNum2.AutoSize = true;
            this.lblNum2.Location = new System.Drawing.Point(198, 148);
            this.lblNum2.Name = "lblNum2";
            this.lblNum2.Size = new System.Drawing.Size(41, 12);
            this.lblNum2.TabIndex = 50;
            this.lblNum2.Text = "人以上";
            // 
            // ntxtarea
            // 
            this.ntxtarea.BackColor = System.Drawing.Color.White;
            this.ntxtarea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtarea.Location = new System.Drawing.Point(79, 82);
            this.ntxtarea.Name = "ntxtarea";
            this.ntxtarea.Numeric = true;
            this.ntxtarea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.ntxtarea.Size = new System.Drawing.Size(109, 21);
            this.ntxtarea.TabIndex = 36;
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Location = new System.Drawing.Point(10, 86);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(53, 12);
            this.lblArea.TabIndex = 49;
            this.lblArea.Text = "拟拆面积";
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.Color.White;
            this.txtAddress.Location = new System.Drawing.Point(79, 36);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(260, 46);
            this.txtAddress.TabIndex = 35;
            // 
            // lblAdress
            // 
            this.lblAdress.AutoSize = true;
            this.lblAdress.Location = new System.Drawing.Point(10, 39);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(53, 12);
            this.lblAdress.TabIndex = 48;
            this.lblAdress.Text = "坐落地块";
            // 
            // ntxtMonth
            // 
            this.ntxtMonth.BackColor = System.Drawing.Color.White;
            this.ntxtMonth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtMonth.Location = new System.Drawing.Point(479, 145);
            this.ntxtMonth.Name = "ntxtMonth";
            this.ntxtMonth.Numeric = true;
            this.ntxtMonth.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.ntxtMonth.ReadOnly = true;
            this.ntxtMonth.Size = new System.Drawing.Size(40, 21);
            this.ntxtMonth.TabIndex = 40;
            // 
            // lblMonth2
            // 
            this.lblMonth2.AutoSize = true;
            this.lblMonth2.Location = new System.Drawing.Point(438, 150);
            this.lblMonth2.Name = "lblMonth2";
            this.lblMonth2.Size = new System.Drawing.Size(41, 12);
            this.lblMonth2.TabIndex = 46;
            this.lblMonth2.Text = "合同后";
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(354, 148);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(77, 12);
            this.lblMonth.TabIndex = 47;
            this.lblMonth.Text = "完  成 时 间";
            // 
            // ntxtNum
            // 
            this.ntxtNum.BackColor = System.Drawing.Color.White;
            this.ntxtNum.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtNum.Location = new System.Drawing.Point(79, 144);
            this.ntxtNum.Name = "ntxtNum";
            this.ntxtNum.Numeric = true;
            this.ntxtNum.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.ntxtNum.ReadOnly = true;
            this.ntxtNum.Size = new System.Drawing.Size(109, 21);
            this.ntxtNum.TabIndex = 39;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(10, 150);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(53, 12);
            this.lblNum.TabIndex = 45;
            this.lblNum.Text = "评估力量";
            // 
            // cmbLevel
            // 
            this.cmbLevel.BackColor = System.Drawing.Color.White;
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.Enabled = false;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(79, 124);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(109, 20);
            this.cmbLevel.TabIndex = 38;
            // 
            // lblOrgaLevel
            // 
            this.lblOrgaLevel.AutoSize = true;
            this.lblOrgaLevel.Location = new System.Drawing.Point(10, 128);
            this.lblOrgaLevel.Name = "lblOrgaLevel";
            this.lblOrgaLevel.Size = new System.Drawing.Size(53, 12);
            this.lblOrgaLevel.TabIndex = 44;
            this.lblOrgaLevel.Text = "评估资质";
            // 
            // ntxtPrice
            // 
            this.ntxtPrice.BackColor = System.Drawing.Color.White;
            this.ntxtPrice.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ntxtPrice.Location = new System.Drawing.Point(79, 103);
            this.ntxtPrice.Name = "ntxtPrice";
            this.ntxtPrice.Numeric = true;
            this.ntxtPrice.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.ntxtPrice.ReadOnly = true;
            this.ntxtPrice.Size = new System.Drawing.Size(109, 21);
            this.ntxtPrice.TabIndex = 37;
            // 
            // txtProg
            // 
            this.txtProg.BackColor = System.Drawing.Color.White;
            this.txtProg.Location = new System.Drawing.Point(79, 15);
            this.txtProg.Name = "txtProg";
            this.txtProg.Size = new System.Drawing.Size(260, 21);
            this.txtProg.TabIndex = 34;
            // 
            // lblPrice2
            // 
            this.lblPrice2.AutoSize = true;
            this.lblPrice2.Location = new System.Drawing.Point(194, 108);
            this.lblPrice2.Name = "lblPrice2";
            this.lblPrice2.Size = new System.Drawing.Size(71, 12);
            this.lblPrice2.TabIndex = 42;
            this.lblPrice2.Text = "(元/平方米)";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(10, 108);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(53, 12);
            this.lblPrice.TabIndex = 43;
            this.lblPrice.Text = "评估单价";
            // 
            // lblProg
            // 
            this.lblProg.AutoSize = true;
            this.lblProg.Location = new System.Drawing.Point(10, 18);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(53, 12);
            this.lblProg.TabIndex = 41;
            this.lblProg.Text = "项目名称";
            // 
            // gridEvaluateOrgaInfo
            // 
            this.gridEvaluateOrgaInfo.Active = true;
            this.gridEvaluateOrgaInfo.ActiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.ActiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.BackColor = System.Drawing.SystemColors.Window;
            this.gridEvaluateOrgaInfo.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gridEvaluateOrgaInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridEvaluateOrgaInfo.ClickEdit = false;
            this.gridEvaluateOrgaInfo.ColumnHeaderFieldResizable = false;
            this.gridEvaluateOrgaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvaluateOrgaInfo.Filter = "";
            this.gridEvaluateOrgaInfo.FilterHeader = null;
            this.gridEvaluateOrgaInfo.FullRowSelect = false;
            this.gridEvaluateOrgaInfo.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gridEvaluateOrgaInfo.HideSelection = false;
            this.gridEvaluateOrgaInfo.InactiveSelectedIndexNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedIndexNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedIndexNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedIndexNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedNodeBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedNodeBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedNodeSelectedFieldBackColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.InactiveSelectedNodeSelectedFieldBorderColor = System.Drawing.Color.Empty;
            this.gridEvaluateOrgaInfo.Key = null;
            this.gridEvaluateOrgaInfo.Location = new System.Drawing.Point(0, 209);
            this.gridEvaluateOrgaInfo.MessageBlocked = false;
            this.gridEvaluateOrgaInfo.MultiSelect = false;
            this.gridEvaluateOrgaInfo.Name = "gridEvaluateOrgaInfo";
            this.gridEvaluateOrgaInfo.NodeFieldComboBoxMaxDropDownItems = 8;
            this.gridEvaluateOrgaInfo.NodeFieldTextBoxMultiline = false;
            this.gridEvaluateOrgaInfo.NodeFieldTextBoxStyle = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.UseFieldSetting;
            this.gridEvaluateOrgaInfo.NodeHeight = 19F;
            this.gridEvaluateOrgaInfo.NodeIndent = 18;
            this.gridEvaluateOrgaInfo.PathSeperator = "/";
            this.gridEvaluateOrgaInfo.PreferedColumnHeaderFieldWidth = 0;
            this.gridEvaluateOrgaInfo.PreferedRowHeaderFieldHeight = 0;
            this.gridEvaluateOrgaInfo.RowHeaderWidth = 40;
            this.gridEvaluateOrgaInfo.ShowColumnHeader = false;
            this.gridEvaluateOrgaInfo.ShowFooter = false;
            this.gridEvaluateOrgaInfo.ShowHScrollBar = false;
            this.gridEvaluateOrgaInfo.ShowRowHeader = false;
            this.gridEvaluateOrgaInfo.ShowVScrollBar = false;
            this.gridEvaluateOrgaInfo.Size = new System.Drawing.Size(711, 282);
            this.gridEvaluateOrgaInfo.TabIndex = 4;
            this.gridEvaluateOrgaInfo.WidthAdjustStyle = GarveVik.WinFormCtl.Windows.Forms.ColumnHeaderWidthAdjustStyle.None;
            // 
            // FrmPingGuInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 491);
            this.Controls.Add(this.gridEvaluateOrgaInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPingGuInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估摇号";
            this.Load += new System.EventHandler(this.FrmPingGuInfo_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private ToolStrip toolBar;
        private ToolStripButton toolDemand;
        private ToolStripButton toolOrgaList;
        private ToolStripButton toolSignUp;
        private ToolStripButton toolCheck;
        private ToolStripButton toolPGJG;
        private GroupBox groupBox1;
        private DateTimePicker dVoteDate;
        private TextBox txtsConnectFax;
        private TextBox txtsConnectTel;
        private TextBox txtsConnectMan;
        private TextBox txtsVoteAddress;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox txtsFetchAddress;
        private Label label1;
        private Label lblMonth3;
        private Label lblArea2;
        private Label lblNum2;
        private NumericTextBox ntxtarea;
        private Label lblArea;
        private TextBox txtAddress;
        private Label lblAdress;
        private NumericTextBox ntxtMonth;
        private Label lblMonth2;
        private Label lblMonth;
        private NumericTextBox ntxtNum;
        private Label lblNum;
        private ComboBox cmbLevel;
        private Label lblOrgaLevel;
        private NumericTextBox ntxtPrice;
        private TextBox txtProg;
        private Label lblPrice2;
        private Label lblPrice;
        private Label lblProg;
        private Grid gridEvaluateOrgaInfo;
    }
}
