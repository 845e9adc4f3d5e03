/*
 * Lists the evaluation organisations that fit one program demand and records which of them are
 * signed up for the program. On load, InitGrid builds a three-column grid: a checkbox, a hidden
 * organisation id and a name. FillGrid then reads the demand row and selects active organisations
 * at the demand's level with at least its personnel count. It drops any organisation that IsSix
 * reports as busy and ticks the rows GetSignUpedInfo reports as entered. On confirm, btnA_Click
 * gathers the ticked ids and FrmSave inserts or updates Biz_ProgBidOrga rows, then resets every
 * organisation left unticked.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Common.DataStructure;

namespace Business.Licenece.PingGu
{
    /// <summary>
    /// 符合条件清单
    /// </summary>
    public class FrmOgraList : Form
    {

        #region ---变量---------------------------------------------------------------
        /// <summary>
        /// Created and placed in pnlGrid by InitGrid at load rather than by InitializeComponent, so
        /// it is null until the Load event runs.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        /// <summary>
        /// Both ids hold NumericId output and are concatenated straight into SQL text by FillGrid,
        /// GetSignUpedInfo and FrmSave.
        /// </summary>
        string thisProgId = string.Empty;
        string thisDemandId =string.Empty;
        private System.ComponentModel.IContainer components = null;
        #endregion

        //constructor,构造函数
        public FrmOgraList(string ProgId,string demandid)
        {
            InitializeComponent();
            thisProgId = NumericId(ProgId);
            thisDemandId = NumericId(demandid);
        }

        /// <summary>
        /// Parses with invariant culture and prints the decimal back, so " 0012 " becomes "12" and
        /// "1,234" becomes "1234"; non-numeric text throws FormatException and null throws on Trim,
        /// both from the constructor.
        /// </summary>
        private static string NumericId(string id)
        {
            return decimal.Parse(id.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        
        #region ---cancel button click event----------------------------------
        private void btnC_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region ---ok button click event----------------------------------
        private void btnA_Click(object sender, System.EventArgs e)
        {
            //得到执行单位IDs,名称,执行人名字

            string sOrganame = string.Empty;
            string sOrgalist = string.Empty;
            // The loop runs only when the grid holds nodes; with nothing ticked both lists stay
            // empty and FrmSave shows its prompt.
            if (gridmain.View.NodesAll.Count > 0)
            {
                for (int i = 0; i < gridmain.View.Nodes.Count; i++)
                {
                    // Column 0 always holds a bool here, because FillGrid sets every row to false
                    // or true.
                    if ((bool)gridmain.View.Nodes[i].Spans[0][0].Value)
                    {
                        // Ids are joined with a leading comma and names with a leading pipe;
                        // ticking ids 3 and 7 gives ",3,7", trimmed below to "3,7".
                        sOrgalist = sOrgalist + "," + Convert.ToInt32(gridmain.View.Nodes[i].Spans[0][1].Value);
                        sOrganame = sOrganame + "|" + gridmain.View.Nodes[i].Spans[0][2].Value;
                    }
                }
            }
            if (sOrgalist != string.Empty)
            {
                sOrgalist = sOrgalist.Remove(0, 1);
            }

            if (sOrganame != string.Empty)
            {
                sOrganame = sOrganame.Remove(0, 1);
            }

            FrmSave(sOrgalist, sOrganame);
            // Runs whether or not FrmSave wrote anything, so an empty selection also closes the
            // dialog after the prompt.
            Close();
        }
        #endregion

        #region ---窗体加载-------------------------------------------------------
        /// <summary>
        /// 窗体加载初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmOgraList_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // InitGrid must run first because it creates gridmain, which FillGrid fills.
            InitGrid();
            FillGrid();
        }
        #endregion

        #region ---初始化表格---------------------------------------------------------------
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitGrid()
        {
            this.gridmain = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            pnlGrid.Controls.Add(this.gridmain);
            this.gridmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridmain.ShowColumnHeader = true;
            this.gridmain.View.FullRowSelect = true;
            this.gridmain.View.ClickEdit = true;
            this.gridmain.View.ShowFooter = false;
            this.gridmain.View.MultiSelect = false;

            string[] columsHeaderText = new string[] { "报名", "单位id", "单位名称" };
            // A width of 0 together with the false entry in colmsVisable hides the id column; it
            // is still read back by index 1 in FillGrid and btnA_Click.
            int[] columsWidth = new int[] { 50, 0, 250 };

            GarveVik.WinFormCtl.Shared.ControlDataType[] columsControlDataType = new GarveVik.WinFormCtl.Shared.ControlDataType[] { 
                GarveVik.WinFormCtl.Shared.ControlDataType.Boolean,
                GarveVik.WinFormCtl.Shared.ControlDataType.DecimalType, 
                GarveVik.WinFormCtl.Shared.ControlDataType.String};
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] columsBindedControlType = new GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] { 
                GarveVik.WinFormCtl.Windows.Forms.BindedControlType.CheckBoxEdit,
                GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBoxEdit, 
                GarveVik.WinFormCtl.Windows.Forms.BindedControlType.TextBoxEdit };
            bool[] columsIsReadOnly = new bool[] { false, true, true };
            bool[] colmsVisable = new bool[] { true, false, true };

            // The arrays are parallel, one entry per column, and their order (checkbox, id, name)
            // fixes the Spans[0][n] indexes used elsewhere in the form.
            GridOperate.SetColumsShow(ref gridmain, columsHeaderText, columsWidth, columsControlDataType, columsBindedControlType, columsIsReadOnly, colmsVisable);
        }
        #endregion

        #region ---填充表格数据---------------------------------------------------------------
        private void FillGrid()
        {
            // This connection serves only the demand and organisation reads and is disposed before
            // IsSix and GetSignUpedInfo open their own.
            Brinolor.DbLink.IDbOperator myop = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NewDataBaseConnect, Brinolor.DbLink.CommonVariable.ConnectionString);
            //取得参与单位配置参数
            Biz_ProgramDemand demand = new Biz_ProgramDemand();
            string sqlstr = "select * from " + demand._Biz_ProgramDemand.TableName;
            sqlstr = sqlstr + " where " + demand._Biz_ProgramDemand.nIdColumn.ColumnName + "=" + thisDemandId;
            Biz_ProgramDemand.Biz_ProgramDemandRow drDemand
                = (Biz_ProgramDemand.Biz_ProgramDemandRow)myop.DataRowRead(typeof(Biz_ProgramDemand), demand._Biz_ProgramDemand.TableName, sqlstr);

            //取得满足条件的评估单位
            Biz_EvaluateOrga _EvaluateOrga = new Biz_EvaluateOrga();
            string srt = "select a.* from  Biz_EvaluateOrga a ";

            // A demand with level 2 and 5 people matches active organisations (bVoid = 1) at level
            // 2 with 5 or more people.
            srt += "where a.bVoid = 1 and a.nLevel = " + drDemand.nLevel.ToString() + " and a.nPersonNum >=" + drDemand.nPersonNum.ToString();
            _EvaluateOrga = (Biz_EvaluateOrga)myop.Read(_EvaluateOrga.GetType(),
                _EvaluateOrga._Biz_EvaluateOrga.TableName, srt);

            myop.Dispose();

            #region 删除已参与6个项目的评估机构
            // Maps grid columns to table columns; the empty first name leaves the checkbox column
            // unbound.
            string[] columsHeaderText = new string[] { "", _EvaluateOrga._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName, _EvaluateOrga._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName};
            string orgaidArray = string.Empty;
            // Ids are first copied into a pipe-joined string so the second loop can remove rows
            // without altering the collection being enumerated; an empty table yields one empty
            // id, which the check below skips.
            foreach (DataRow row in _EvaluateOrga._Biz_EvaluateOrga.Rows)
            {
                orgaidArray = orgaidArray + "|" + row["nOrgaId"].ToString();
            }
            if (orgaidArray != string.Empty)
            {                
                orgaidArray = orgaidArray.Remove(0, 1);
            }
            string[] arrayOrgaId = orgaidArray.Split('|');
            foreach (string oid in arrayOrgaId)
            {
                if (oid != string.Empty && IsSix(oid))
                {
                    // FindBynOrgaId looks the row up by its key, so the text id is parsed back to
                    // decimal.
                    DataRow tempRow = _EvaluateOrga._Biz_EvaluateOrga.FindBynOrgaId(decimal.Parse(oid));
                    _EvaluateOrga._Biz_EvaluateOrga.Rows.Remove(tempRow);
                }
            }            
            #endregion


            ///取得是否已经报名
            GridOperate.FillGrid(ref gridmain, columsHeaderText, _EvaluateOrga._Biz_EvaluateOrga);
            // Counts rows after the removals, so each index matches a grid node; only status 1
            // (entered) ticks a row, while status 2 (row exists but not entered) stays unticked.
            for (int i = 0; i < _EvaluateOrga._Biz_EvaluateOrga.Rows.Count; i++)
            {
                gridmain.View.Nodes[i].Spans[0][0].Value = false;
                if (GetSignUpedInfo(Convert.ToInt32(gridmain.View.Nodes[i].Spans[0][1].Value).ToString()) == 1)
                {
                    gridmain.View.Nodes[i].Spans[0][0].Value = true;
                }
            }                       
        }
        #endregion

        #region ---判断是否已经参与6个项目---------------------------------------------------------------
        /// <summary>
        /// 判断是否已经参与6个项目
        /// </summary>
        /// <param name="nEvaluateOrgaId"></param>
        /// <returns></returns>
        private bool IsSix(string nEvaluateOrgaId)
        {
            // Counts active programs assigned to the organisation whose acceptance state differs
            // from 6; a count of 6 or more returns true and excludes the organisation.
            string sqlstr = " select count(b.nProgramId) as mcount ";
            sqlstr = sqlstr + "from Biz_Program b where ";
            sqlstr = sqlstr + " b.nEvaluateOrgaId =" + nEvaluateOrgaId + "  and bVoid = 1";
            sqlstr += " and nAcptStateId <> " + 6.ToString();

            Brinolor.DbLink.IDbOperator myop = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NewDataBaseConnect, Brinolor.DbLink.CommonVariable.ConnectionString);
            int i = int.Parse(myop.QueryScalar(sqlstr));
            myop.Dispose();
            if (i >= 6)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region ---取得每个机构是否已经报名---------------------------------------------------------------
        /// <summary>
        /// 取得每个机构是否已经报名
        /// 0 没有选择
        /// 1 选择并报名
        /// 2 选择未报名
        /// </summary>
        /// <param name="orgaID"></param>
        /// <returns></returns>
        private int GetSignUpedInfo(string orgaID)
        {
            // Makes two lookups on one connection: the first needs bEntered = 1 and the second
            // accepts any row for the program and organisation; an empty scalar is treated as no
            // row.
            Brinolor.DbLink.IDbOperator myop = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NewDataBaseConnect, Brinolor.DbLink.CommonVariable.ConnectionString);
            string sqlstr = string.Empty;
            sqlstr = "select nid from Biz_ProgBidOrga where nProgId = " + thisProgId;
            sqlstr = sqlstr + " and  nOrgaId = " + orgaID;
            sqlstr += " and  bEntered = 1";
            string bEnteredNID = string.Empty;
            bEnteredNID = myop.QueryScalar(sqlstr);


            sqlstr = "select nid from Biz_ProgBidOrga where nProgId = " + thisProgId;
            sqlstr = sqlstr + " and  nOrgaId = " + orgaID;
            
            string notbEnteredNID = string.Empty;
            notbEnteredNID = myop.QueryScalar(sqlstr);
            myop.Dispose();

            //报名情况 0 未选择 1 已报名 2 未报名
            int i = 0;
            // No row at all gives 0; a row that is not entered gives 2; an entered row gives 1.
            if (notbEnteredNID == string.Empty)
            {
                i = 0;
            }
            else
            {
                if (bEnteredNID == string.Empty)
                {
                    i = 2;
                }
                else
                {
                    i = 1;
                }
            }

            return i;
        }
        #endregion


        #region ---保存---------------------------------------------------------------
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="IDs"></param>
        /// <param name="names"></param>
        private void FrmSave(string IDs, string names)
        {
            
            // With nothing ticked, only a prompt is shown and no SQL runs.
            if (IDs == string.Empty)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择报名单位!");
            }
            else
            {
                string[] tid = IDs.Split(',');
                string[] tname = names.Trim().Split('|');

                string[] sql = new string[tid.GetLength(0)];

                Biz_ProgBidOrga entry = new Biz_ProgBidOrga();
                // GetKey is called once and nid is raised after each insert, so if GetKey yields
                // 40, two new organisations get 40 and 41.
                int nid = Convert.ToInt32(BizComFunction.GetKey(entry._Biz_ProgBidOrga.nIdColumn.ColumnName, entry._Biz_ProgBidOrga.TableName));

                for (int i = 0; i < tid.GetLength(0); i++)
                {
                    // Status 0 inserts a fresh entered, not-yet-permitted row stamped with the
                    // user name (single quotes doubled) and the current date; statuses 1 and 2
                    // just set bEntered to 1 on the existing row.
                    if (GetSignUpedInfo(tid[i]) == 0)
                    {
                        sql[i] = "insert into Biz_ProgBidOrga (nId,nProgId,nOrgaId,bEntered,bPermited,sSignupMan,dDate,sMemo) values (" +
                       nid.ToString() + "," + thisProgId + "," + tid[i] + ",1,0,'" + (Common.BizVar.CurrentUserInfo.sUserName ?? string.Empty).Replace("'", "''") + "'," + Brinolor.Common.PanConvert.DateCon.FormatDate2(Common.BizVar.CurrentDateTime) + ",'符合条件报名')";
                        nid++;
                    }
                    else
                    {
                        sql[i] = "Update Biz_ProgBidOrga set bEntered = 1  WHERE nProgId = " + thisProgId + " and nOrgaId = " + tid[i];
                    }
                }

                // Two statements in one batch: the first clears the program's evaluation org and
                // person when its succeeded bid belongs to an unticked organisation; the second
                // resets bEntered, bPermited and dSucceedDate for all unticked organisations. With
                // "3,7" ticked and organisation 9 holding the success, both changes hit
                // organisation 9.
                string nopassSql = @"UPDATE Biz_Program
                                    SET nEvaluateOrgaId = NULL,sEvaluatePersonId = '|'
                                    WHERE nProgramId = (SELECT nProgId FROM Biz_ProgBidOrga
                                                                       WHERE nProgId = " + thisProgId + @" AND dSucceedDate IS NOT NULL
                                                                                   AND nOrgaId NOT IN (" + string.Join(",", tid) + @"))
                                    UPDATE Biz_ProgBidOrga SET bEntered = 0,bPermited = 0, dSucceedDate = NULL  
                                    WHERE nProgId = " + thisProgId + " AND nOrgaId NOT IN (" + string.Join(",", tid) + ")";
                Brinolor.DbLink.IDbOperator myop = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.NewDataBaseConnect, Brinolor.DbLink.CommonVariable.ConnectionString);
                // The && short-circuits, so the reset batch runs only after every insert or update
                // reports success.
                bool b = myop.ExcuteCommands(sql) && myop.ExcuteCommand(nopassSql);
                myop.Dispose();

                if (b)
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("报名成功!");
                }
                else
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("报名失败!");
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(1, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(416, 439);
            this.pnlGrid.TabIndex = 3;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(357, 445);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 20;
            this.btnC.Text = "关闭(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(293, 445);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 19;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // FrmOgraList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 473);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOgraList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "符合条件清单";
            this.Load += new System.EventHandler(this.FrmOgraList_Load);
            this.ResumeLayout(false);
        }
    }
}
