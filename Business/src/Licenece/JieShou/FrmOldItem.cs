/*
 * Edits one project record whose license already exists. On load it binds lookup tables to the
 * grid combo columns. Unless the mode is adding, it also reads the project row, its private-house,
 * unit-house and construction-unit rows and its license rows into the controls. Each grid row
 * keeps its typed DataSet row in Tag, and an id of -100 marks a row that has not been saved yet.
 * In the two house grids the last row is the grid's own add row, kept read-only and used for
 * column totals. OK runs CheckAddValue and then Biz_ProgramModify, which fills the four DataSet
 * fields, builds the license SQL and writes everything in one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brinolor.Common;
using Brinolor.Common.RightManage;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

namespace Business.Licenece.JieShou
{
    [FunctionModule("项目补录", "FrmOldItem", "")]
    public partial class FrmOldItem : Form
    {
        //项目Id
        string nProgramId = string.Empty;
        /// <summary>
        /// 项目
        /// </summary>
        Common.DataStructure.Biz_Program biz_Program = new Common.DataStructure.Biz_Program();
        /// <summary>
        /// 项目私人住宅记录
        /// </summary>
        Common.DataStructure.Biz_ProgramPersonItem biz_ProgramPersonItem = new Common.DataStructure.Biz_ProgramPersonItem();
        /// <summary>
        /// 项目单位房屋记录
        /// </summary>
        Common.DataStructure.Biz_ProgramOrgaItem biz_ProgramOrgaItem = new Common.DataStructure.Biz_ProgramOrgaItem();
        /// <summary>
        /// 施工单位
        /// </summary>
        Common.DataStructure.Biz_ProgramConstructOrgas biz_ProgramConstructOrgas = new Common.DataStructure.Biz_ProgramConstructOrgas();
        /// <summary>
        /// 当前用户操作
        /// </summary>
        public enum ItemHandle { 添加, 修改, Admin修改, 复制 }//4种操作类型
        /// <summary>
        /// Callers may set this before the form loads. FrmAddItem_Load only promotes it: a
        /// non-empty id becomes 修改 unless the mode is 复制, and 修改 becomes Admin修改 when
        /// BizComFunction.CanModify() is true. A caller's 复制 therefore survives; it stops the grids
        /// from loading and forces a new project row on save.
        /// </summary>
        public ItemHandle currentItemHandle = ItemHandle.添加;
        /// <summary>
        /// nProgramId is the key of the project to edit or copy; pass an empty string to add a
        /// project. A non-empty value must parse as a number, because GetProgram passes it to
        /// IdText and Biz_ProgramModify passes it to Convert.ToDecimal.
        /// </summary>
        public FrmOldItem(string nProgramId)
        {
            InitializeComponent();
            this.nProgramId = nProgramId;
        }
        /// <summary>
        /// 添加项目窗口
        /// </summary>
        private void FrmAddItem_Load(object sender, EventArgs e)
        {
            // This static switch turns off the cross-thread check for every control in the
            // process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The combo bindings and the read-only total rows must exist before GetProgram adds
            // data rows. Each add raises RowsAdded, which writes totals into the last row.
            InitDgvItem();
            // Worked cases: id "52" with the default mode becomes 修改; the same id with 复制 stays
            // 复制; an empty id stays 添加 and nothing is read.
            if (!string.IsNullOrEmpty(nProgramId) && currentItemHandle != ItemHandle.复制)
            {
                currentItemHandle = ItemHandle.修改;
            }
            // Admin修改 is handled like 修改 everywhere else in this form. Both skip the
            // duplicate-name prompt, and both trigger the file-name rewrite after a successful
            // save.
            if (BizComFunction.CanModify() && currentItemHandle == ItemHandle.修改)
            {
                currentItemHandle = ItemHandle.Admin修改;
            }
            // Both 复制 and the edit modes read the source project. GetProgram itself skips filling
            // the grids when the mode is 复制.
            if (currentItemHandle != ItemHandle.添加)
            {
                GetProgram();
            }
        }
        /// <summary>
        /// 保存项目基本信息
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // CheckAddValue shows its own message for the first rule that fails, so a false result
            // simply ends the click. The form stays open with the entered data.
            if (!CheckAddValue())
            {
                return;
            }
            else
            {
                // Biz_ProgramModify closes the form with DialogResult.OK only when its transaction
                // succeeds.
                Biz_ProgramModify();
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing has been written at this point, because saving happens only inside
            // Biz_ProgramModify.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 更换标题
        /// </summary>
        private void txtProgramName_TextChanged(object sender, EventArgs e)
        {
            // GetProgram sets txtProgramName.Text, which also raises this handler, so the title
            // follows both the loaded name and the typed name. Trim affects only the title; the
            // saved name is written untrimmed.
            this.Text = "项目信息【老项目】 — 当前项目：" + txtProgramName.Text.Trim();
        }
        /// <summary>
        /// 初始化专户及状态
        /// </summary>
        private void InitDgvItem()
        {
            // One query-mode connection serves both lookup reads. It is released before binding,
            // because Read returns DataSets that are then used without the connection.
            IDbOperator db = DbProvider.GetInstance
                (CommonVariable.DataBaseType, DataActionMode.Query, 
                CommonVariable.ConnectionString);
            Common.DataStructure.Biz_ExpiationType.Biz_ExpiationTypeDataTable bewDt_ExpiationType =
                new Common.DataStructure.Biz_ExpiationType.Biz_ExpiationTypeDataTable();
            string sSql = string.Empty;
            // The typed table is created only to supply its table name to the query, and every
            // column comes back.
            sSql = "Select * From " + bewDt_ExpiationType.TableName + "";
            DataSet ds_ExpiationType = db.Read(sSql);

            Common.DataStructure.Biz_GroundLevel.Biz_GroundLevelDataTable bewDt_GroundLevel =
               new Common.DataStructure.Biz_GroundLevel.Biz_GroundLevelDataTable();
            string sSql_GroundTable = string.Empty;
            sSql_GroundTable = "Select * From " + bewDt_GroundLevel.TableName + "";
            DataSet ds_GroundLevel = db.Read(sSql_GroundTable);

            db.Dispose();
              
            // An empty lookup table leaves its BindingSource without a data source, so the combo
            // columns bound to it offer no choices.
            if (ds_ExpiationType.Tables.Count > 0 && ds_ExpiationType.Tables[0].Rows.Count > 0)
            {
                bsExpiationType.DataSource = ds_ExpiationType.Tables[0].DefaultView;
            }
            // The person grid's nExpiationType column and the unit grid's organExpiationType
            // column both bind to the same bsExpiationType, so they share one list. Each combo
            // column shows sTypeName and stores nTypeID in the cell.
            if (ds_GroundLevel.Tables.Count > 0 && ds_GroundLevel.Tables[0].Rows.Count > 0)
            {
                bsGroundLevel.DataSource = ds_GroundLevel.Tables[0].DefaultView;
            }
            //专户
            ((DataGridViewComboBoxColumn)this.dgvPersonItem.Columns["nExpiationType"]).DataPropertyName = "nExpiationType";
            ((DataGridViewComboBoxColumn)this.dgvPersonItem.Columns["nExpiationType"]).DataSource = this.bsExpiationType;
            ((DataGridViewComboBoxColumn)this.dgvPersonItem.Columns["nExpiationType"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)this.dgvPersonItem.Columns["nExpiationType"]).ValueMember = "nTypeID";
            //单位
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["organExpiationType"]).DataPropertyName = "nExpiationType";
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["organExpiationType"]).DataSource = this.bsExpiationType;
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["organExpiationType"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["organExpiationType"]).ValueMember = "nTypeID";
            //土地等级
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["nGroundLevel"]).DataPropertyName = "nGroundLevel";
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["nGroundLevel"]).DataSource = this.bsGroundLevel;
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["nGroundLevel"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)this.dgvOrgItem.Columns["nGroundLevel"]).ValueMember = "nTypeID";
            //合计行设为只读
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].ReadOnly = true;
            // AllowUserToAddRows stays on for both house grids, so their last row is the grid's
            // add row. Making it read-only lets it serve as the total row that RowsAdded,
            // RowsRemoved and CellValueChanged keep filled. Every loop over these grids stops at
            // Count - 1 so that this row is left out.
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].ReadOnly = true;
        }
        /// <summary>
        /// 拆迁单位人员施工单位的数据
        /// </summary>
        private void GetProgram()  
        {
            string sErr;
            string sSql = string.Empty;
            // An empty id reads nothing, and every control keeps what the designer set.
            if (!string.IsNullOrEmpty(nProgramId))
            {
                // IdText turns the id into plain invariant digits before it is appended to every
                // query below. It throws for a non-numeric id.
                string sProgramId = IdText(nProgramId);
                //项目基本信息
                IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Query, CommonVariable.ConnectionString);
                sSql = "SELECT * FROM Biz_Program WHERE nProgramId = " + sProgramId;
                // Biz_ProgramModify later searches this DataSet with FindBynProgramId and sends it
                // back through Update, so edits land in this instance.
                biz_Program = (Common.DataStructure.Biz_Program)dbOperator.Read
                                                                    (typeof(Common.DataStructure.Biz_Program),
                                                                     biz_Program._Biz_Program.TableName,
                                                                     sSql);
                // The same query is read a second time as a single row. This row only fills the
                // controls and is never written back.
                Common.DataStructure.Biz_Program.Biz_ProgramRow dr = (Common.DataStructure.Biz_Program.Biz_ProgramRow)dbOperator.DataRowRead(
                                                                    typeof(Common.DataStructure.Biz_Program),
                                                                    biz_Program._Biz_Program.TableName,
                                                                    sSql);
                //项目私人住宅记录
                sSql = "SELECT * FROM Biz_ProgramPersonItem WHERE nProgramId = " + sProgramId;
                // The person, unit and construction DataSets replace the empty ones created with
                // the fields. Except in 复制 mode their rows become the Tags of grid rows, and
                // saving updates or deletes them in place.
                biz_ProgramPersonItem = (Common.DataStructure.Biz_ProgramPersonItem)dbOperator.Read
                                                                    (typeof(Common.DataStructure.Biz_ProgramPersonItem),
                                                                     biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName,
                                                                     sSql);
                //项目单位房屋记录
                sSql = "SELECT * FROM Biz_ProgramOrgaItem WHERE nProgramId = " + sProgramId;
                biz_ProgramOrgaItem = (Common.DataStructure.Biz_ProgramOrgaItem)dbOperator.Read
                                                                    (typeof(Common.DataStructure.Biz_ProgramOrgaItem),
                                                                     biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName,
                                                                     sSql);
                //施工单位
                sSql = "SELECT * FROM Biz_ProgramConstructOrgas WHERE nProgramId = " + sProgramId;
                biz_ProgramConstructOrgas = (Common.DataStructure.Biz_ProgramConstructOrgas)dbOperator.Read
                                                                    (typeof(Common.DataStructure.Biz_ProgramConstructOrgas),
                                                                     biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName,
                                                                     sSql);
               
                #region 赋值
                // Each field is filled inside its own try with an empty catch. A null column or a
                // failed lookup leaves only that control unchanged, and loading continues with the
                // next one.
                if (dr != null)
                {
                    try
                    {
                        txtProgramName.Text = dr.sPragramName.Trim();
                        this.Text = "项目信息【老项目】 — 当前项目：" + dr.sPragramName.Trim();
                    }
                    catch { }
                    try
                    {
                        // The id goes into Tag and the name is looked up separately. Tag is what
                        // CheckAddValue tests and what Biz_ProgramModify saves.
                        this.txtRemoveOrga.Tag = dr.nRemoveOrgaId.ToString();
                        sSql = "SELECT sOrgaName FROM Biz_RemoveOrga WHERE nOrgaId = "
                            + dr.nRemoveOrgaId.ToString();
                        this.txtRemoveOrga.Text = dbOperator.QueryScalar(sSql);
                    }
                    catch { }
                    try
                    {
                        txtPanDocu.Text = dr.sPanDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        txtDesinDocu.Text = dr.sDesinDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        txtUseDocu.Text = dr.sUseDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        this.txtBaniOrga.Tag = dr.nBaniOrgaId.ToString();
                        sSql = "SELECT sOrgaName FROM Biz_BaniOrga WHERE nOrgaId = "
                            + dr.nBaniOrgaId.ToString();
                        this.txtBaniOrga.Text = dbOperator.QueryScalar(sSql);
                    }
                    catch { }
                    try
                    {
                        // sBaniPersonId holds the main person's id, a '|', then the other persons'
                        // ids separated by commas, as Biz_ProgramModify writes it. For example,
                        // "12|3,4" gives Tag "12" here and Tag "3,4" below.
                        this.txtbaniPersonMain.Tag = dr.sBaniPersonId.Trim().Split(new char[] { '|' })[0];
                        sSql = "SELECT sPersonName FROM Biz_BaniOrgaPerson WHERE nPersonId = "
                            + IdText(dr.sBaniPersonId.Trim().Split(new char[] { '|' })[0]);
                        this.txtbaniPersonMain.Text = dbOperator.QueryScalar(sSql);

                        // Element [1] exists only if the stored value contains a '|'. Without one,
                        // the index throws and the catch leaves txtbaniPerson empty, while the
                        // main person is already filled.
                        this.txtbaniPerson.Tag = dr.sBaniPersonId.Trim().Split(new char[] { '|' })[1];
                        // Each id is looked up in turn and appended after a '|', so ids 3,4 build
                        // "|n3|n4" from the two looked-up names.
                        for (int i = 0; i < this.txtbaniPerson.Tag.ToString().Split(new char[] { ',' }).Length; i++)
                        {
                            sSql = "SELECT sPersonName FROM Biz_BaniOrgaPerson WHERE nPersonId = "
                                + IdText(this.txtbaniPerson.Tag.ToString().Split(new char[] { ',' })[i]);
                            this.txtbaniPerson.Text += "|" + dbOperator.QueryScalar(sSql);
                        }
                        // Substring(1) drops the leading separator, leaving names joined by '|',
                        // the separator the pickers' PersonNames is split on.
                        this.txtbaniPerson.Text = this.txtbaniPerson.Text.Substring(1);
                    }
                    catch { }
                    try
                    {
                        this.txtEvaluateOrga.Tag = dr.nEvaluateOrgaId.ToString();
                        sSql = "SELECT sOrgaName FROM Biz_EvaluateOrga WHERE nOrgaId = "
                            + dr.nEvaluateOrgaId.ToString();
                        this.txtEvaluateOrga.Text = dbOperator.QueryScalar(sSql);
                    }
                    catch { }
                    try
                    {
                        // Uses the same '|' then ',' layout as sBaniPersonId, but looks the names
                        // up in the evaluation person table.
                        this.txtEvaluatPersonMain.Tag = dr.sEvaluatePersonId.Trim().Split(new char[] { '|' })[0];
                        sSql = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = "
                            + IdText(dr.sEvaluatePersonId.Trim().Split(new char[] { '|' })[0]);
                        this.txtEvaluatPersonMain.Text = dbOperator.QueryScalar(sSql);

                        this.txtEvaluatPerson.Tag = dr.sEvaluatePersonId.Trim().Split(new char[] { '|' })[1];
                        for (int i = 0; i < this.txtEvaluatPerson.Tag.ToString().Split(new char[] { ',' }).Length; i++)
                        {
                            sSql = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = "
                                + IdText(this.txtEvaluatPerson.Tag.ToString().Split(new char[] { ',' })[i]);
                            this.txtEvaluatPerson.Text += "|" + dbOperator.QueryScalar(sSql);
                        }
                        this.txtEvaluatPerson.Text = this.txtEvaluatPerson.Text.Substring(1);
                    }
                    catch(Exception ex)
                    {
                        sErr = ex.Message;
                    }
                    try
                    {
                        // The dropdown's index is stored in dblConstructFee, which
                        // Biz_ProgramModify fills from SelectedIndex. A value of 0 selects the
                        // first choice and 1 the second; any other value except -1 throws, and the
                        // combo stays unselected.
                        cmbBaniType.SelectedIndex = Convert.ToInt32(dr.dblConstructFee);
                    }
                    catch { }
                    try
                    {
                        // sProgram packs the handler's name, phone and mobile joined by "$$$$", as
                        // Biz_ProgramModify builds it. For example, "A$$$$B$$$$C" fills the three
                        // boxes with A, B and C.
                        string ss = dr.sProgram.Trim();
                        string[] ssA = ss.Split(new string[] { "$$$$" }, System.StringSplitOptions.None);
                        if (ssA.GetLength(0) > 0)
                        {
                            // A value without the separators fills only txtsJinBanRen. ssA[1] then
                            // throws, and the catch skips the other two boxes.
                            txtsJinBanRen.Text = ssA[0];
                            txtsJBRTel.Text = ssA[1];
                            txtsJBRGoMobile.Text = ssA[2];
                        }
                    }
                    catch { }
                    try
                    {
                        txtTownVillage.Text = dr.sTownVillage.Trim();
                    }
                    catch { }
                    try
                    {
                        // The formatted text goes into a numeric box, and CheckAddValue and
                        // Biz_ProgramModify later parse it again with decimal.Parse.
                        this.txtAllArea.Text = BizComFunction.DecimalFormat(dr.dblAllArea);
                    }
                    catch { }
                    try
                    {
                        this.txtUseArea.Text = BizComFunction.DecimalFormat(dr.dblUseArea);
                    }
                    catch { }
                    try
                    {
                        this.txtCrossYear.Text = BizComFunction.DecimalFormat(dr.dblCrossYear, 1);
                    }
                    catch { }
                    try
                    {
                        txtsAreaEast.Text = dr.sAreaEast.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaWest.Text = dr.sAreaWest.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaSouth.Text = dr.sAreaSouth.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaNouth.Text = dr.sAreaNouth.Trim();
                    }
                    catch { }
                    try
                    {
                        // FormatDate converts the stored value into a DateTime for the picker. A
                        // value that cannot be converted, or that lies outside the picker's range,
                        // throws, and the picker keeps its default of the current date.
                        dtpBQStart.Value = Brinolor.Common.PanConvert.DateCon.FormatDate(dr.dMoveBegin);
                    }
                    catch { }
                    try
                    {
                        dtpBQEnd.Value = Brinolor.Common.PanConvert.DateCon.FormatDate(dr.dMoveEnd);
                    }
                    catch { }
                    try
                    {
                        dtpCQStart.Value = Brinolor.Common.PanConvert.DateCon.FormatDate(dr.dBackoutBegin);
                    }
                    catch { }
                    try
                    {
                        dtpCQEnd.Value = Brinolor.Common.PanConvert.DateCon.FormatDate(dr.dBackoutEnd);
                    }
                    catch { }
                }
                
                // Both license parts come from the project's nLicType = 1 row of Biz_LicenseMain.
                // When IsLicMain finds no such row at save time, Biz_ProgramModify inserts one
                // instead of updating it.
                sSql = "SELECT nLicenseYear FROM " +
                       " Biz_LicenseMain  WHERE " +
                       "  nLicType= 1 and nProgramID = " + sProgramId;
                txtLicY.Text = dbOperator.QueryScalar(sSql);
                sSql = "SELECT nThisYearLicId FROM " +
                       " Biz_LicenseMain  WHERE " +
                       "  nLicType= 1 and nProgramID = " + sProgramId;
                txtLicNo.Text = dbOperator.QueryScalar(sSql);
                //拆迁私人住宅  复制功能不复制
                if (currentItemHandle != ItemHandle.复制)
                {
                    // In 复制 mode this whole block is skipped. The copy starts with empty grids and
                    // no license list, even though the DataSets above were read.
                    foreach (Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow dr1 in biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows)
                    {
                        // The DataSet row goes into Tag, and its nItemId is the real key.
                        // Biz_ProgramModify passes that key to FindBynItemId to update the row
                        // rather than insert a new one.
                        DataGridViewRow dgvr = new DataGridViewRow();
                        dgvr.CreateCells(dgvPersonItem);
                        dgvr.Tag = dr1;
                        // Cell positions follow the designer's column order: county, town,
                        // village, households, area, expiation type, memo. Biz_ProgramModify reads
                        // the same indices back.
                        dgvr.Cells[0].Value = dr1.sCounty.Trim();
                        dgvr.Cells[1].Value = dr1.sTown.Trim();
                        dgvr.Cells[2].Value = dr1.sVillage.Trim();
                        dgvr.Cells[3].Value = dr1.nDoorNum;
                        dgvr.Cells[4].Value = BizComFunction.DecimalFormat(dr1.dblArea);
                        ((DataGridViewComboBoxCell)dgvr.Cells[5]).Value = dr1.nExpiationType;
                        dgvr.Cells[6].Value = dr1.sMemo.Trim();
                        // Rows.Add places the row above the add row and raises RowsAdded, so the
                        // totals are recomputed after each loaded row.
                        dgvPersonItem.Rows.Add(dgvr);
                    }
                    //拆迁单位房屋
                    foreach (Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow dr1 in biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows)
                    {
                        // Unit grid cells in designer order: unit name, county, town, village,
                        // ground level (combo), land area, building area, certificate number,
                        // expiation type (combo), memo.
                        DataGridViewRow dgvr = new DataGridViewRow();
                        dgvr.CreateCells(dgvOrgItem);
                        dgvr.Tag = dr1;
                        dgvr.Cells[0].Value = dr1.sGroundUsingOrga.Trim();
                        dgvr.Cells[1].Value = dr1.sCounty.Trim();
                        dgvr.Cells[2].Value = dr1.sTown.Trim();
                        dgvr.Cells[3].Value = dr1.sVillage.Trim();
                        ((DataGridViewComboBoxCell)dgvr.Cells[4]).Value = dr1.nGroundLevel;
                        dgvr.Cells[5].Value = BizComFunction.DecimalFormat(dr1.dblAllArea);
                        dgvr.Cells[6].Value = BizComFunction.DecimalFormat(dr1.dblUseArea);
                        dgvr.Cells[7].Value = dr1.sCertificateNo.Trim();
                        ((DataGridViewComboBoxCell)dgvr.Cells[8]).Value = dr1.nExpiationType;
                        dgvr.Cells[9].Value = dr1.sMemo.Trim();
                        dgvOrgItem.Rows.Add(dgvr);
                    }
                    //施工单位
                    foreach (Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow dr1 in biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.Rows)
                    {
                        // Construction rows display names looked up by id, while the ids
                        // themselves are kept in the cell Tags. tsbNewConstruct_Click's duplicate
                        // check reads those Tags.
                        DataGridViewRow dgvr = new DataGridViewRow();
                        dgvr.CreateCells(dgvConstructOrgas);
                        dgvr.Tag = dr1;
                        try
                        {
                            dgvr.Cells[0].Tag = dr1.nOrgaId;
                            sSql = "SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId =" + dr1.nOrgaId.ToString();//选择施工单位
                            dgvr.Cells[0].Value = dbOperator.QueryScalar(sSql).Trim();
                        }
                        catch { }
                        try
                        {
                            dgvr.Cells[1].Tag = dr1.nPersonId;
                            sSql = "SELECT sPersonName FROM Biz_ConstructOrgaPerson WHERE nPersonId ="
                                + dr1.nPersonId.ToString();//选择施工单位专职管理员;
                            dgvr.Cells[1].Value = dbOperator.QueryScalar(sSql).Trim();
                        }
                        catch { }
                        dgvConstructOrgas.Rows.Add(dgvr);
                    }                                      
                                //拆迁收件期限列表
                                sSql = @"SELECT b.dDate,a.dMoveBegin,a.dMoveEnd,a.dBackoutBegin,a.dBackoutEnd,a.nlicType
                                FROM Biz_LicenseMain a LEFT JOIN Biz_LicFileListMain b
                                          ON a.nMainId = b.nId 
                                WHERE a.nProgramID = " + sProgramId;
                                // The LEFT JOIN keeps license rows that have no matching file-list
                                // row. Their dDate comes back null.
                                DataSet ds = dbOperator.Read(sSql);
                                if (ds != null && ds.Tables.Count != 0)
                                {
                                    foreach (DataRow dr2 in ds.Tables[0].Rows)
                                    {
                                        DataGridViewRow dgvr = new DataGridViewRow();
                                        dgvr.CreateCells(dgvLicDateList);
                                        dgvr.Tag = dr2;
                                        try
                                        {
                                            // Cell 0 shows the filing date as yyyy-MM-dd plus a
                                            // label chosen by nlicType: 1 gives the normal-filing
                                            // text, and any other value gives the extension text.
                                            dgvr.Cells[0].Value = Brinolor.Common.PanConvert.DateCon.FormatDate(Convert.ToDecimal(dr2[0])).ToString("yyyy-MM-dd")
                                                + (Convert.ToInt32(dr2[5]) == 1 ? "正常收件" : "延期收件");
                                        }
                                        catch
                                        {
                                            // Reached when dDate or nlicType cannot be converted,
                                            // for example a null dDate from the LEFT JOIN.
                                            dgvr.Cells[0].Value = "正常收件";
                                        }
                                        try
                                        {
                                            // All four date columns are formatted the same way. A
                                            // null or unconvertible value leaves that cell blank.
                                            dgvr.Cells[1].Value = Brinolor.Common.PanConvert.DateCon.FormatDate(Convert.ToDecimal(dr2[1])).ToString("yyyy年M月d日");
                                        }
                                        catch
                                        { }
                                        try
                                        {
                                            dgvr.Cells[2].Value = Brinolor.Common.PanConvert.DateCon.FormatDate(Convert.ToDecimal(dr2[2])).ToString("yyyy年M月d日");
                                        }
                                        catch
                                        { }
                                        try
                                        {
                                            dgvr.Cells[3].Value = Brinolor.Common.PanConvert.DateCon.FormatDate(Convert.ToDecimal(dr2[3])).ToString("yyyy年M月d日");
                                        }
                                        catch
                                        { }
                                        try
                                        {
                                            dgvr.Cells[4].Value = Brinolor.Common.PanConvert.DateCon.FormatDate(Convert.ToDecimal(dr2[4])).ToString("yyyy年M月d日");
                                        }
                                        catch
                                        { }
                                        dgvLicDateList.Rows.Add(dgvr);
                                    }
                                }
           


                }
                // This runs in 复制 mode too, so one connection serves every lookup above and is
                // released here.
                dbOperator.Dispose();
                #endregion
            }
        }
        #region 拆迁单位人员施工单位
        #region 拆迁私人住宅
        //验证数据
        private void dgvPersonItem_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The last row holds totals written by code, so its cells are not validated.
            if (e.RowIndex == dgvPersonItem.Rows.Count - 1)
            {
                return;
            }
            int holders;
            // Households (column 3) must parse as int, and e.Cancel keeps focus in the cell until
            // it does. StatArea has already written 0 into empty cells of this column, so a fresh
            // row passes until the user clears the cell.
            if (e.ColumnIndex == 3 && e.FormattedValue != null)
            {
                if (!int.TryParse(e.FormattedValue.ToString(), out holders))
                {
                    e.Cancel = true;
                    MsgHelper.InfoMSG("请输入整数!");
                }
            }//if
            decimal area;
            // Area (column 4) accepts any decimal text, negatives included. TryParse without a
            // culture argument uses the current culture's separators.
            if (e.ColumnIndex == 4 && e.FormattedValue != null)
            {
                if (!decimal.TryParse(e.FormattedValue.ToString(), out area))
                {
                    e.Cancel = true;
                    MsgHelper.InfoMSG("请输入数字!");
                }
            }
        }
        private void dgvOrgItem_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // In the unit grid only the two area columns (5 and 6) are parsed here. The text and
            // combo columns are left to CheckAddValue's non-empty test.
            if (e.RowIndex == dgvOrgItem.Rows.Count - 1)
            {
                return;
            }
            decimal area;
            if (e.ColumnIndex == 5 && e.FormattedValue != null)
            {
                if (!decimal.TryParse(e.FormattedValue.ToString(), out area))
                {
                    e.Cancel = true;
                    MsgHelper.InfoMSG("请输入数字!");
                }
            }
            if (e.ColumnIndex == 6 && e.FormattedValue != null)
            {
                if (!decimal.TryParse(e.FormattedValue.ToString(), out area))
                {
                    e.Cancel = true;
                    MsgHelper.InfoMSG("请输入数字!");
                }
            }
        }
        //添加
        private void tsbNew_Click(object sender, EventArgs e)
        {
            // The DataSet row is created but not added to its table, and -100 marks it as unsaved.
            // Deleting it needs no Delete(), and on save a fresh row with a real key takes its
            // place.
            Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow dr =
                biz_ProgramPersonItem._Biz_ProgramPersonItem.NewBiz_ProgramPersonItemRow();
            dr.nItemId = -100;
            DataGridViewRow dgvr = new DataGridViewRow();
            dgvr.Tag = dr;
            // Adding the row raises RowsAdded, whose StatArea calls write 0 into the new row's
            // empty households and area cells.
            dgvPersonItem.Rows.Add(dgvr);
        }
        //添加
        private void tsbNew_Company_Click(object sender, EventArgs e)
        {
            // Unit-grid counterpart of tsbNew_Click, using the same -100 marker for an unsaved
            // row.
            Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow dr =
                biz_ProgramOrgaItem._Biz_ProgramOrgaItem.NewBiz_ProgramOrgaItemRow();
            dr.nItemId = -100;
            DataGridViewRow dgvr = new DataGridViewRow();
            dgvr.Tag = dr;
            dgvOrgItem.Rows.Add(dgvr);
        }
        //删除
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (dgvPersonItem.CurrentRow != null)
            {
                // The current row may be the total row. It has no typed row in its Tag, so the
                // handler leaves it alone.
                if (dgvPersonItem.CurrentRow.Index == dgvPersonItem.Rows.Count - 1)
                {
                    return;
                }
                DataGridViewRow dgvr = dgvPersonItem.CurrentRow;
                // A loaded row is marked Deleted in the DataSet, so the Update in
                // Biz_ProgramModify removes it from the database. An unsaved (-100) row only has
                // to leave the grid.
                if (((Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dgvr.Tag).nItemId
                    != -100)
                {
                    ((Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dgvr.Tag).Delete();
                }
                // Removing the row raises RowsRemoved, which recomputes the totals.
                dgvPersonItem.Rows.Remove(dgvr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
            }
        }
        //删除
        private void tsbDel_Click(object sender, EventArgs e)
        {
            if (dgvOrgItem.CurrentRow != null)
            {
                // Same rules as tsbDelete_Click: the total row is never removed, and only loaded
                // rows are marked Deleted in the DataSet.
                if (dgvOrgItem.CurrentRow.Index == dgvOrgItem.Rows.Count - 1)
                {
                    return;
                }
                DataGridViewRow dgvr = dgvOrgItem.CurrentRow;
                if (((Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dgvr.Tag).nItemId
                    != -100)
                {
                    ((Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dgvr.Tag).Delete();
                }
                dgvOrgItem.Rows.Remove(dgvr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
            }
        }
        //合计
        private void dgvPersonItem_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Each add re-sums both total columns over all data rows, and StatArea also writes 0
            // into any empty cell of those columns. Writing a total cell raises CellValueChanged
            // for the last row, where the row check stops a second sum.
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[3].Value = StatArea(dgvPersonItem, 3);
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[4].Value = StatArea(dgvPersonItem, 4);
        }
        private void dgvPersonItem_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // This check protects the Rows[Count - 1] access below. For example, with three rows
            // left, a removed index of 3 or higher returns here.
            if (e.RowIndex >= dgvPersonItem.Rows.Count) return;
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[3].Value = StatArea(dgvPersonItem, 3);
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[4].Value = StatArea(dgvPersonItem, 4);
        }
        private void dgvPersonItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This runs first so that a combo cell holds its value before anything reads it.
            // Replacing the value raises this event again, and the second pass stops because the
            // value is no longer a string.
            ComboTextToValue(dgvPersonItem.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            //判断是否是合计列
            if ((e.ColumnIndex == 3 || e.ColumnIndex == 4) && e.RowIndex != dgvPersonItem.Rows.Count - 1)
            {
                // Only the edited column is re-summed. The RowIndex check keeps the total row's
                // own change from starting another sum.
                dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[e.ColumnIndex].Value =
                    StatArea(dgvPersonItem, e.ColumnIndex);
            }
        }
        /// <summary>
        /// A combo cell of these grids holds the list's value (nTypeID); under Mono an edit leaves the
        /// picked text in it instead, so the value for that text is put in its place.
        /// </summary>
        private static void ComboTextToValue(DataGridViewCell cell)
        {
            // Returns at once for non-combo cells, for values that are not strings (already a
            // value, or null), and for columns not bound to a BindingSource.
            DataGridViewComboBoxColumn column = cell.OwningColumn as DataGridViewComboBoxColumn;
            if (column == null || !(cell.Value is string) || !(column.DataSource is BindingSource))
            {
                return;
            }
            // Searches the bound DataRowViews in order by display text, and the first match wins.
            // Two entries with the same sTypeName both map to the first one's nTypeID, and text
            // with no match is left as it is.
            foreach (DataRowView item in (BindingSource)column.DataSource)
            {
                if (item[column.DisplayMember].ToString() == (string)cell.Value)
                {
                    cell.Value = item[column.ValueMember];
                    return;
                }
            }
        }

        //合计
        private void dgvOrgItem_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The unit grid totals only land area (column 5) and building area (column 6).
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[5].Value = StatArea(dgvOrgItem, 5);
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[6].Value = StatArea(dgvOrgItem, 6);
        }
        private void dgvOrgItem_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Same guard as dgvPersonItem_RowsRemoved, protecting the access to the last row.
            if (e.RowIndex >= dgvOrgItem.Rows.Count) return;
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[5].Value = StatArea(dgvOrgItem, 5);
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[6].Value = StatArea(dgvOrgItem, 6);
        }
        private void dgvOrgItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Same sequence as dgvPersonItem_CellValueChanged, applied to the unit grid's combo
            // and area columns.
            ComboTextToValue(dgvOrgItem.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            //判断是否是合计列
            if ((e.ColumnIndex == 5 || e.ColumnIndex == 6) && e.RowIndex != dgvOrgItem.Rows.Count - 1)
            {
                dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[e.ColumnIndex].Value = 
                    StatArea(dgvOrgItem, e.ColumnIndex);
            }
        }
        #endregion
        #region 施工单位
        /// <summary>
        /// 添加施工单位
        /// </summary>
        private void tsbNewConstruct_Click(object sender, EventArgs e)
        {
            // Both pickers must be filled, because their Tags carry the ids that the save reads
            // from the new row.
            if (string.IsNullOrEmpty(gTBConstructOrga.Text))
            {
                MsgHelper.InfoMSG("请选择施工单位！");
                return;
            }
            if (string.IsNullOrEmpty(gTBConstructPerson.Text))
            {
                MsgHelper.InfoMSG("请选择施工专职管理员！");
                return;
            }
            // A unit can appear only once in the list. Ids are compared as text, so a loaded
            // decimal 12 and a picked "12" match.
            foreach (DataGridViewRow dgvr in dgvConstructOrgas.Rows)
            {
                if (dgvr.Cells[0].Tag.ToString() == gTBConstructOrga.Tag.ToString())
                {
                    MsgHelper.InfoMSG("该单位已添加！");
                    return;
                }
            }
            Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow dr =
                biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.NewBiz_ProgramConstructOrgasRow();
            // -100 marks the row as new, and only rows with this marker are inserted on save. The
            // grid is read-only, so loaded rows never change.
            dr.nId = -100;
            DataGridViewRow dgvr1 = new DataGridViewRow();
            dgvr1.CreateCells(dgvConstructOrgas);
            dgvr1.Cells[0].Value = gTBConstructOrga.Text.Trim();
            dgvr1.Cells[0].Tag = gTBConstructOrga.Tag;
            dgvr1.Cells[1].Value = gTBConstructPerson.Text.Trim();
            dgvr1.Cells[1].Tag = gTBConstructPerson.Tag;
            dgvr1.Tag = dr;
            dgvConstructOrgas.Rows.Add(dgvr1);
        }
        /// <summary>
        /// 删除施工单位
        /// </summary>
        private void tsbDelConstruct_Click(object sender, EventArgs e)
        {
            // This grid has no total row because user row adding is off, so any current row may be
            // removed.
            if (dgvConstructOrgas.CurrentRow != null)
            {
                DataGridViewRow dgvr = dgvConstructOrgas.CurrentRow;
                // Loaded rows are marked Deleted for the later Update, while unsaved rows are
                // simply dropped from the grid.
                if (((Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dgvr.Tag).nId
                    != -100)
                {
                    ((Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dgvr.Tag).Delete();
                }
                dgvConstructOrgas.Rows.Remove(dgvr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
            }
        }
        #endregion
        #region 行号
        private void dgvOrgItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(
                e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
               dgvOrgItem.RowHeadersWidth,
               e.RowBounds.Height);
            // Data rows get their 1-based number right-aligned in the row header, and the last
            // row, the total row, gets the total label instead.
            if (e.RowIndex != dgvOrgItem.Rows.Count - 1)
            {
                TextRenderer.DrawText(e.Graphics,
               (e.RowIndex + 1).ToString(),
                dgvOrgItem.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvOrgItem.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics,
               "总计",
                dgvOrgItem.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvOrgItem.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }
        private void dgvPersonItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(
                e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
               dgvPersonItem.RowHeadersWidth,
               e.RowBounds.Height);
            // Same numbering as the unit grid; the last row shows the total label.
            if (e.RowIndex != dgvPersonItem.Rows.Count - 1)
            {
                TextRenderer.DrawText(e.Graphics,
               (e.RowIndex + 1).ToString(),
                dgvPersonItem.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvPersonItem.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics,
               "总计",
                dgvPersonItem.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvPersonItem.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }
        private void dgvConstructOrgas_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(
                e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgvConstructOrgas.RowHeadersWidth,
                e.RowBounds.Height);
            // Every row is numbered here, because this grid has no total row.
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvConstructOrgas.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvConstructOrgas.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        #endregion
        //拆迁人
        private void txtRemoveOrga_ButtonClick(object sender, EventArgs e)
        {
            Business.ListForms.FrmRemoveOrgaList frm = new Business.ListForms.FrmRemoveOrgaList();
            frm.ShowDialog();
            // OrgaNames separates several picks with '|'. More than one name is refused with a
            // warning, and the previous choice stays.
            if (frm.OrgaNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个拆迁人!");
            }
            else
            {
                txtRemoveOrga.Text = frm.OrgaNames;
                txtRemoveOrga.Tag = frm.OrgaIds;
            }
        }
        //动迁单位
        private void txtBaniOrga_ButtonClick(object sender, EventArgs e)
        {
            Business.ListForms.FrmBaniOrgaList frm = new Business.ListForms.FrmBaniOrgaList();
            frm.ShowNewButton();
            frm.ShowDialog();
            if (frm.OrgaNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个动迁单位!");
            }
            else
            {
                // Switching to another unit clears its main person and persons, since those ids
                // come from the old unit's person list. The test compares names, so picking the
                // same name again keeps them.
                if (txtBaniOrga.Text != frm.OrgaNames)
                {
                    txtbaniPersonMain.Text = "";
                    txtbaniPersonMain.Tag = "";
                    txtbaniPerson.Text = "";
                    txtbaniPerson.Tag = "";
                }
                txtBaniOrga.Text = frm.OrgaNames;
                txtBaniOrga.Tag = frm.OrgaIds;
            }
        }
        //动迁负责人
        private void txtbaniPersonMain_ButtonClick(object sender, EventArgs e)
        {
            // The person list is built for the chosen unit's id, so a unit must be picked first.
            if (txtBaniOrga.Tag == null || 
                txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
                return;
            }
            Business.ListForms.FrmBaniOrgaPersonList frm = 
                new Business.ListForms.FrmBaniOrgaPersonList(txtBaniOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // Only one main person is allowed. Its id becomes the part before '|' in sBaniPersonId
            // on save.
            if (frm.PersonNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("动迁负责人只能选一个!");
            }
            else
            {
                txtbaniPersonMain.Text = frm.PersonNames;
                txtbaniPersonMain.Tag = frm.PersonIds;
            }
        }
        //动迁人员
        private void txtbaniPerson_ButtonClick(object sender, EventArgs e)
        {
            if (txtBaniOrga.Tag == null ||
                txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
                return;
            }
            Business.ListForms.FrmBaniOrgaPersonList frm =
                new Business.ListForms.FrmBaniOrgaPersonList(txtBaniOrga.Tag.ToString());
            frm.ShowNewButton();
            // This picker allows several persons, so no count check follows. The ids become the
            // part after '|' in sBaniPersonId.
            frm.ShowBorrowBtn();
            frm.ShowDialog();
            txtbaniPerson.Text = frm.PersonNames;
            txtbaniPerson.Tag = frm.PersonIds;
        }        
        //评估单位
        private void txtEvaluateOrga_ButtonClick(object sender, EventArgs e)
        {
            Business.ListForms.FrmEvaluateOrgaList frm = new Business.ListForms.FrmEvaluateOrgaList();
            frm.ShowNewButton();
            frm.ShowDialog();
            if (frm.OrgaNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个评估单位!");
            }
            else
            {
                // Same clearing rule as the relocation unit: a different unit name empties both
                // evaluation person boxes.
                if (txtEvaluateOrga.Text != frm.OrgaNames)
                {
                    txtEvaluatPersonMain.Text = "";
                    txtEvaluatPersonMain.Tag = "";
                    txtEvaluatPerson.Text = "";
                    txtEvaluatPerson.Tag = "";
                } 
                txtEvaluateOrga.Text = frm.OrgaNames;
                txtEvaluateOrga.Tag = frm.OrgaIds;
            }
        }
        // 评估负责人
        private void txtEvaluatPersonMain_ButtonClick(object sender, EventArgs e)
        {
            // The evaluation person list is built for the chosen unit's id, so a unit must be
            // picked first.
            if (txtEvaluateOrga.Tag == null ||
                txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
                return;
            }
            Business.ListForms.FrmEvaluateOrgaPersonList frm =
                new Business.ListForms.FrmEvaluateOrgaPersonList(txtEvaluateOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // Only one evaluation lead is allowed. Its id becomes the part before '|' in
            // sEvaluatePersonId.
            if (frm.PersonNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("评估负责人只能选一个!");
            }
            else
            {
                txtEvaluatPersonMain.Text = frm.PersonNames;
                txtEvaluatPersonMain.Tag = frm.PersonIds;
            }
        }
        //评估人员
        private void txtEvaluatPerson_ButtonClick(object sender, EventArgs e)
        {
            if (txtEvaluateOrga.Tag == null ||
                txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
                return;
            }
            Business.ListForms.FrmEvaluateOrgaPersonList frm =
                new Business.ListForms.FrmEvaluateOrgaPersonList(txtEvaluateOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // Several evaluation persons may be picked. Their ids become the part after '|' in
            // sEvaluatePersonId.
            txtEvaluatPerson.Text = frm.PersonNames;
            txtEvaluatPerson.Tag = frm.PersonIds;
        }        
        //施工单位
        private void txtconOrga_ButtonClick(object sender, EventArgs e)
        {
            // The designer hides these boxes. The visible construction pickers are the
            // gTBConstruct boxes on the construction tab.
            Business.ListForms.FrmConstructOrgaList frm = new Business.ListForms.FrmConstructOrgaList();
            frm.ShowNewButton();
            frm.ShowDialog();
            if (frm.OrgaNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个施工单位!");
            }
            else
            {
                // A different unit name clears the chosen safety person, whose id belongs to the
                // old unit.
                if (txtconOrga.Text != frm.OrgaNames)
                {
                    txtConperson.Text = "";
                    txtConperson.Tag = "";
                }
                txtconOrga.Text = frm.OrgaNames;
                txtconOrga.Tag = frm.OrgaIds;
            }
        }
        //施工安全负责人
        private void txtConperson_ButtonClick(object sender, EventArgs e)
        {
            // The person list is built from txtconOrga's id, so that box must hold one.
            if (txtconOrga.Tag == null ||
                txtconOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择施工单位");
                return;
            }
            Business.ListForms.FrmConstructOrgaPersonList frm =
                new Business.ListForms.FrmConstructOrgaPersonList(txtconOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            if (frm.PersonNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("安全管理员只能选一个!");
            }
            else
            {
                txtConperson.Text = frm.PersonNames;
                txtConperson.Tag = frm.PersonIds;
            }
        }
        #region 施工单位
        /// <summary>
        /// 施工单位
        /// </summary>
        private void gTBConstructOrga_ButtonClick(object sender, EventArgs e)
        {
            // Picks the unit for the next row that tsbNewConstruct_Click adds. Changing it clears
            // the chosen manager, who came from the old unit's list.
            Business.ListForms.FrmConstructOrgaList frm = new Business.ListForms.FrmConstructOrgaList();
            frm.ShowNewButton();
            frm.ShowDialog();
            if (frm.OrgaNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个施工单位!");
            }
            else
            {
                if (gTBConstructOrga.Text != frm.OrgaNames)
                {
                    gTBConstructPerson.Text = "";
                    gTBConstructPerson.Tag = "";
                }
                gTBConstructOrga.Text = frm.OrgaNames;
                gTBConstructOrga.Tag = frm.OrgaIds;
            }
        }
        /// <summary>
        /// 施工安全负责人
        /// </summary>
        private void gTBConstructPerson_ButtonClick(object sender, EventArgs e)
        {
            // The manager list is built for the picked unit's id, so a unit must be chosen first.
            if (gTBConstructOrga.Tag == null ||
                gTBConstructOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择施工单位");
                return;
            }
            Business.ListForms.FrmConstructOrgaPersonList frm =
                new Business.ListForms.FrmConstructOrgaPersonList(gTBConstructOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // Only one manager is allowed per row, matching the single nPersonId stored for each
            // construction row.
            if (frm.PersonNames.Split(new char[] { '|' }).Length > 1)
            {
                MsgHelper.WarnMSG("安全管理员只能选一个!");
            }
            else
            {
                gTBConstructPerson.Text = frm.PersonNames;
                gTBConstructPerson.Tag = frm.PersonIds;
            }
        }
        #endregion
        #endregion
        //合计
        private decimal StatArea(DataGridView dgv, int ColumnIndex)
        {
            // Sums one column over every row except the last (the total row) and writes 0m into
            // empty cells as a side effect. For example, 12.5, empty and 7 give 19.5 and leave 0
            // in the middle cell. Convert.ToDecimal throws on text that is not a number, which
            // CellValidating normally keeps out of these columns.
            decimal areaByCol = 0;
            for (int i = 0; i < dgv.Rows.Count - 1; i++)
            {
                if (dgv.Rows[i].Cells[ColumnIndex].Value == null || 
                    dgv.Rows[i].Cells[ColumnIndex].Value.ToString() == "")
                {
                    dgv.Rows[i].Cells[ColumnIndex].Value = 0m;
                }
                areaByCol += Convert.ToDecimal(dgv.Rows[i].Cells[ColumnIndex].Value);
            }
            return areaByCol;
        }
        /// <summary>
        /// 验证数据是否合法
        /// </summary>
        /// <returns></returns>
        public bool CheckAddValue()
        {
            // The rules run in a fixed order. The first failure shows its message and returns
            // false, and nothing is saved until every rule passes.
            if (string.IsNullOrEmpty(txtProgramName.Text.Trim()))
            {
                MsgHelper.InfoMSG("请输入项目名称");
                return false;
            }
            // The same-name prompt appears only when adding or copying. A YNMSG result of 2 stops
            // the save, and any other reply continues.
            if (IsHomonymy(txtProgramName.Text.Trim()) &&
                (currentItemHandle == ItemHandle.添加
                || currentItemHandle == ItemHandle.复制))
            {
                if (MsgHelper.YNMSG("已有同名项目存在，是否继续保存？", 1) == 2)
                {
                    return false;
                }
            }
            int licPart;
            // Both license parts must be present and parse as int. The int.Parse calls at the end
            // of this method and in Biz_ProgramModify rely on this.
            if (string.IsNullOrEmpty(txtLicY.Text.Trim()) || string.IsNullOrEmpty(txtLicNo.Text.Trim())
                || !int.TryParse(txtLicY.Text, out licPart) || !int.TryParse(txtLicNo.Text, out licPart))
            {
                MsgHelper.InfoMSG("请输入许可证号");
                return false;
            }
            else if (txtRemoveOrga.Tag == null ||
                     txtRemoveOrga.Tag.ToString() == string.Empty)
            {
                // Picker fields are checked by Tag, not by Text, because Tag holds the id that
                // gets saved.
                MsgHelper.InfoMSG("请选择拆迁人");
                return false;
            }
            else if (txtBaniOrga.Tag == null ||
                    txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
                return false;
            }
            else if (txtEvaluateOrga.Tag == null ||
                    txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位");
                return false;
            }
            else if (cmbBaniType.SelectedIndex == -1)
            {
                MsgHelper.InfoMSG("请选择动迁方式");
                return false;
            }
            else if (string.IsNullOrEmpty(txtTownVillage.Text))
            {
                // The location text is required because it fills both sTownVillage and sPragWhere.
                MsgHelper.InfoMSG("请填写拆迁地点");
                return false;
            }

            //数据验证
            //面积验证
            if (!string.IsNullOrEmpty(txtAllArea.Text.Trim()))
            {
                try
                {
                    // This is the same current-culture decimal.Parse that Biz_ProgramModify
                    // repeats when storing the value. Empty text is allowed and is saved as 0.
                    decimal t = decimal.Parse(txtAllArea.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【用地面积】输入有误，面积只能是数字");
                    return false;
                }//try
            }//if
            //面积验证
            if (!string.IsNullOrEmpty(txtUseArea.Text.Trim()))
            {
                try
                {
                    decimal t = decimal.Parse(txtUseArea.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【拟拆面积】输入有误，面积只能是数字");
                    return false;
                }//try
            }//if
            if (!string.IsNullOrEmpty(txtCrossYear.Text.Trim()))
            {
                try
                {
                    decimal t = decimal.Parse(txtCrossYear.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【过渡期限】输入有误，过渡期限只能是数字");
                    return false;
                }//try
            }//if
            // Equal start and end values pass; only an end strictly before the start is refused.
            if (dtpBQEnd.Value < dtpBQStart.Value)
            {
                MsgHelper.InfoMSG("搬迁截至日必须大于搬迁起始日!");
                return false;
            }
            if (dtpCQEnd.Value < dtpCQStart.Value)
            {
                MsgHelper.InfoMSG("拆迁截至日必须大于拆迁起始日!");
                return false;
            }
            //私人住宅
            for (int i = 0; i < dgvPersonItem.Rows.Count - 1; i++)
            {
                // j stops before the last column, so the memo may stay empty while every other
                // cell, combo cells included, must hold a value. For example, a blank village in
                // the second data row reports row 2 with that column's header.
                for (int j = 0; j < dgvPersonItem.Columns.Count - 1; j++)
                {
                    if (dgvPersonItem.Rows[i].Cells[j].Value == null ||
                        dgvPersonItem.Rows[i].Cells[j].Value.ToString().Trim() == string.Empty)
                    {
                        MsgHelper.InfoMSG("私人住宅：第" + (i + 1).ToString()
                            + "行“" + dgvPersonItem.Columns[j].HeaderText.Trim() + "”不能为空!");
                        return false;
                    }//if
                }//for
            }//for
            //单位房屋
            for (int i = 0; i < dgvOrgItem.Rows.Count - 1; i++)
            {
                // Same rule for the unit grid: every column except the final memo must be filled.
                for (int j = 0; j < dgvOrgItem.Columns.Count - 1; j++)
                {
                    if (dgvOrgItem.Rows[i].Cells[j].Value == null ||
                        dgvOrgItem.Rows[i].Cells[j].Value.ToString().Trim() == string.Empty)
                    {
                        MsgHelper.InfoMSG("单位房屋：第" + (i + 1).ToString()
                            + "行“" + dgvOrgItem.Columns[j].HeaderText.Trim() + "”不能为空!");
                        return false;
                    }//if
                }//for
            }//for

            // Refuses a license number held by another project. With an empty nProgramId, as when
            // adding, any holder counts.
            if (IsLicNObeUsed(int.Parse(txtLicY.Text),
                              int.Parse(txtLicNo.Text), nProgramId))
            {
                MsgHelper.InfoMSG("许可证号码对应的不是该项目!");
                return false;
            }
            return true;
        }
        #region 保存项目基本信息
        /// <summary>
        /// 保存项目基本信息
        /// </summary>
        public void Biz_ProgramModify()
        {
            // isAdd records whether a new project row was created, which decides below whether
            // that row must be added to the table.
            bool isAdd = false;
            //获取项目
            Common.DataStructure.Biz_Program.Biz_ProgramRow biz_ProgramRow = null;
            if (!string.IsNullOrEmpty(nProgramId))
            {
                // Looks the row up in the DataSet that GetProgram filled. In 添加 mode nothing was
                // loaded, so the row stays null.
                biz_ProgramRow = biz_Program._Biz_Program.FindBynProgramId(Convert.ToDecimal(nProgramId));
            }
            //获取项目ID
            int nNewId = int.Parse(BizComFunction.GetKey(biz_Program._Biz_Program.nProgramIdColumn.ColumnName,
                        biz_Program._Biz_Program.TableName));

            // A key is requested on every save but is used only when a new row is created. In 复制
            // mode the license is tested against that fresh id, so a number already held by any
            // project, including the copied source, is refused.
            if (IsLicNObeUsed(int.Parse(txtLicY.Text), int.Parse(txtLicNo.Text), nNewId.ToString()) && this.currentItemHandle == ItemHandle.复制)
            {
                MsgHelper.InfoMSG("许可证号码对应的不是该项目!");
                return;
            }

            // A new project row is created for 添加, for 复制, and when the form's id has no loaded
            // row.
            if (biz_ProgramRow == null || currentItemHandle == ItemHandle.添加
                || currentItemHandle == ItemHandle.复制)
            {
                //添加项目
                isAdd = true;
                
                // The fixed state values are set only on a new row; an edited project keeps the
                // values it already had.
                biz_ProgramRow = biz_Program._Biz_Program.NewBiz_ProgramRow();
                biz_ProgramRow.nProgramId = Convert.ToDecimal(nNewId);
                biz_ProgramRow.nLicStateId = 7;
                //因为是老项目所以已经是备案
                biz_ProgramRow.bSavedOfLic = 1;
                biz_ProgramRow.bSavedOfAccept = 0;
                //把录入的项目信息设为无效。。新办理的项目会重新扫描磁盘载入
                biz_ProgramRow.bVoid = 1;
            }
            // From here the same assignments apply to new and existing rows. The name is saved
            // untrimmed.
            biz_ProgramRow.sPragramName = txtProgramName.Text;
            // Packs three fields with "$$$$" so that GetProgram can split them back; for example
            // "A$$$$B$$$$C".
            biz_ProgramRow.sProgram = this.txtsJinBanRen.Text.Trim() +
                "$$$$" + this.txtsJBRTel.Text.Trim() +
                "$$$$" + this.txtsJBRGoMobile.Text.Trim();
                // Tag-based ids are converted inside empty catches. A missing or non-numeric Tag
                // leaves that column as it was instead of failing the save.
                try
                {
                    biz_ProgramRow.nRemoveOrgaId = Convert.ToDecimal(txtRemoveOrga.Tag.ToString());
                }
                catch { }
                biz_ProgramRow.sPanDocu = txtPanDocu.Text;
                biz_ProgramRow.sDesinDocu = txtDesinDocu.Text;
                biz_ProgramRow.sUseDocu = txtUseDocu.Text;
                try
                {
                    biz_ProgramRow.nBaniOrgaId = Convert.ToDecimal(txtBaniOrga.Tag.ToString());
                }
                catch { }
                try
                {
                    // Writes "mainId|id1,id2", the layout GetProgram splits on '|' and ','. If
                    // either Tag is null, ToString throws and the old value is kept.
                    biz_ProgramRow.sBaniPersonId = txtbaniPersonMain.Tag.ToString() + "|" +
                        txtbaniPerson.Tag.ToString();
                }
                catch { }
                try
                {
                    biz_ProgramRow.nEvaluateOrgaId = Convert.ToDecimal(txtEvaluateOrga.Tag.ToString());
                }
                catch { }
                try
                {
                    biz_ProgramRow.sEvaluatePersonId = txtEvaluatPersonMain.Tag.ToString() + "|" +
                        txtEvaluatPerson.Tag.ToString();
                }
                catch { }
                // Stores the dropdown's index, which GetProgram turns back into SelectedIndex.
                // CheckAddValue has already ruled out -1.
                biz_ProgramRow.dblConstructFee = Convert.ToDecimal(cmbBaniType.SelectedIndex);
                biz_ProgramRow.sTownVillage = txtTownVillage.Text;
                //拆迁地点
                biz_ProgramRow.sPragWhere = txtTownVillage.Text;
                // An empty box saves 0; otherwise the text that CheckAddValue already parsed is
                // parsed again.
                biz_ProgramRow.dblAllArea = this.txtAllArea.Text == string.Empty
                    ? 0 : decimal.Parse(this.txtAllArea.Text);
                biz_ProgramRow.dblUseArea = this.txtUseArea.Text == string.Empty
                    ? 0 : decimal.Parse(this.txtUseArea.Text);
                biz_ProgramRow.sAreaEast = txtsAreaEast.Text;
                biz_ProgramRow.sAreaWest = txtsAreaWest.Text;
                biz_ProgramRow.sAreaSouth = txtsAreaSouth.Text;
                biz_ProgramRow.sAreaNouth = txtsAreaNouth.Text;

                // FormatDate2 turns each picker value into the numeric form that GetProgram reads
                // back with FormatDate.
                biz_ProgramRow.dMoveBegin = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQStart.Value));
                biz_ProgramRow.dMoveEnd = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQEnd.Value));
                biz_ProgramRow.dBackoutBegin = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQStart.Value));
                biz_ProgramRow.dBackoutEnd = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQEnd.Value));

                biz_ProgramRow.dblCrossYear = this.txtCrossYear.Text == string.Empty
                    ? 0 : decimal.Parse(this.txtCrossYear.Text);
                // A new row joins the table only after all its columns are set. An existing row is
                // already in the table and is just changed.
                if (isAdd)
                {
                    biz_Program._Biz_Program.AddBiz_ProgramRow(biz_ProgramRow);
                }
                string sSql = string.Empty;
                // Chooses between updating the project's nLicType = 1 license row and inserting
                // one. The SQL is only built here and runs later inside the transaction.
                if (IsLicMain(biz_ProgramRow.nProgramId.ToString()))
                {
                    // int.Parse and invariant formatting put plain digits into the statement.
                    sSql = " Update  Biz_LicenseMain set nLicenseYear = " + int.Parse(txtLicY.Text).ToString(CultureInfo.InvariantCulture);
                    sSql = sSql + ",  nThisYearLicId  =" + int.Parse(txtLicNo.Text).ToString(CultureInfo.InvariantCulture);
                    sSql = sSql + ",  dMoveBegin = " + Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQStart.Value);
                    sSql = sSql + ",  dMoveEnd = " + Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQEnd.Value);
                    sSql = sSql + ",  dBackoutBegin = " + Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQStart.Value));
                    sSql = sSql + ",  dBackoutEnd = " + Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQEnd.Value));
                    sSql = sSql + " where  nLicType= 1 and nProgramID = " + biz_ProgramRow.nProgramId.ToString();

                }
                else
                {
                    // The insert takes its key from GetKey and writes -999 for nMainId and 1 for
                    // both nLicType and bVoid. Its dates use the same FormatDate2 values as the
                    // project row.
                    sSql = "insert into Biz_LicenseMain (nLicenseId,nLicenseYear,nThisYearLicId,nMainId,nProgramID,nLicType,dMoveBegin,dMoveEnd,dBackoutBegin,dBackoutEnd,bVoid) values ("
                    + BizComFunction.GetKey("nLicenseId", "Biz_LicenseMain");
                    sSql = sSql + "," + int.Parse(txtLicY.Text).ToString(CultureInfo.InvariantCulture);
                    sSql = sSql + "," + int.Parse(txtLicNo.Text).ToString(CultureInfo.InvariantCulture);
                    sSql = sSql + "," + "-999";
                    sSql = sSql + "," + biz_ProgramRow.nProgramId.ToString();
                    sSql = sSql + "," + "1";
                    sSql = sSql + "," + Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQStart.Value);
                    sSql = sSql + "," + Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpBQEnd.Value);
                    sSql = sSql + "," + Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQStart.Value));
                    sSql = sSql + "," + Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(dtpCQEnd.Value));
                    sSql = sSql + "," + "1";
                    sSql = sSql + ") ";
                }

                //项目拆迁私人住宅
                int num = int.Parse(BizComFunction.GetKey(biz_ProgramPersonItem._Biz_ProgramPersonItem.nItemIdColumn.ColumnName,
                                biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName));
                // GetKey gives the first id for new person rows, and each further new row takes
                // the next number, for example 500 then 501. Count - 1 leaves out the total row.
                for (int i = 0; i < dgvPersonItem.Rows.Count - 1; i++)
                {
                    // A -100 row becomes a new DataSet row, and the Tag row itself is discarded.
                    // Other rows are found by nItemId and overwritten in place, so Update sends
                    // them as modifications.
                    if (((Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dgvPersonItem.Rows[i].Tag)
                        .nItemId == -100)
                    {
                        Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow dr =
                        biz_ProgramPersonItem._Biz_ProgramPersonItem.NewBiz_ProgramPersonItemRow();
                        dr.nItemId = num;
                        dr.nProgramID = Convert.ToDecimal(biz_ProgramRow.nProgramId);
                        dr.sCounty = dgvPersonItem.Rows[i].Cells[0].Value.ToString();
                        dr.sTown = dgvPersonItem.Rows[i].Cells[1].Value.ToString();
                        dr.sVillage = dgvPersonItem.Rows[i].Cells[2].Value.ToString();
                        // Convert.ToDecimal accepts both the int text that CellValidating allowed
                        // and the 0m that StatArea wrote.
                        dr.nDoorNum = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[3].Value);
                        dr.dblArea = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[4].Value);
                        // The combo cell holds nTypeID, put there by the binding or by
                        // ComboTextToValue.
                        dr.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvPersonItem.Rows[i].Cells[5]).Value);
                        // The memo is the one optional column, so null becomes an empty string.
                        // CheckAddValue has already checked the other cells for a value.
                        dr.sMemo = dgvPersonItem.Rows[i].Cells[6].Value == null ? "" :
                            dgvPersonItem.Rows[i].Cells[6].Value.ToString();
                        biz_ProgramPersonItem._Biz_ProgramPersonItem.AddBiz_ProgramPersonItemRow(dr);
                        num++;
                    }
                    else
                    {
                        // The loaded row is found again through FindBynItemId, so the values land
                        // on the row in the table that Update sends.
                        Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow dr =
                            biz_ProgramPersonItem._Biz_ProgramPersonItem.FindBynItemId(
                            ((Common.DataStructure.Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)
                            dgvPersonItem.Rows[i].Tag).nItemId);
                        dr.sCounty = dgvPersonItem.Rows[i].Cells[0].Value.ToString();
                        dr.sTown = dgvPersonItem.Rows[i].Cells[1].Value.ToString();
                        dr.sVillage = dgvPersonItem.Rows[i].Cells[2].Value.ToString();
                        dr.nDoorNum = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[3].Value);
                        dr.dblArea = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[4].Value);
                        dr.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvPersonItem.Rows[i].Cells[5]).Value);
                        dr.sMemo = dgvPersonItem.Rows[i].Cells[6].Value == null ? "" :
                            dgvPersonItem.Rows[i].Cells[6].Value.ToString();
                    }
                }
                //项目拆迁单位房屋
                int num2 = int.Parse(BizComFunction.GetKey(biz_ProgramOrgaItem._Biz_ProgramOrgaItem.nItemIdColumn.ColumnName,
                                biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName));
                // Same insert-or-update split for unit rows, with its own run of new keys starting
                // from GetKey's value.
                for (int i = 0; i < dgvOrgItem.Rows.Count - 1; i++)
                {
                    if (((Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dgvOrgItem.Rows[i].Tag)
                        .nItemId == -100)
                    {
                        Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow dr =
                        biz_ProgramOrgaItem._Biz_ProgramOrgaItem.NewBiz_ProgramOrgaItemRow();
                        dr.nItemId = num2;
                        dr.nProgramID = Convert.ToDecimal(biz_ProgramRow.nProgramId);
                        dr.sGroundUsingOrga = dgvOrgItem.Rows[i].Cells[0].Value.ToString();
                        dr.sCounty = dgvOrgItem.Rows[i].Cells[1].Value.ToString();
                        dr.sTown = dgvOrgItem.Rows[i].Cells[2].Value.ToString();
                        dr.sVillage = dgvOrgItem.Rows[i].Cells[3].Value.ToString();
                        dr.nGroundLevel = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[4]).Value);
                        dr.dblAllArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[5].Value);
                        dr.dblUseArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[6].Value);
                        dr.sCertificateNo = dgvOrgItem.Rows[i].Cells[7].Value.ToString();
                        dr.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[8]).Value);
                        dr.sMemo = dgvOrgItem.Rows[i].Cells[9].Value == null ? "" :
                            dgvOrgItem.Rows[i].Cells[9].Value.ToString();
                        biz_ProgramOrgaItem._Biz_ProgramOrgaItem.AddBiz_ProgramOrgaItemRow(dr);
                        num2++;
                    }
                    else
                    {
                        Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow dr =
                            biz_ProgramOrgaItem._Biz_ProgramOrgaItem.FindBynItemId(
                            ((Common.DataStructure.Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)
                            dgvOrgItem.Rows[i].Tag).nItemId);
                        dr.sGroundUsingOrga = dgvOrgItem.Rows[i].Cells[0].Value.ToString();
                        dr.sCounty = dgvOrgItem.Rows[i].Cells[1].Value.ToString();
                        dr.sTown = dgvOrgItem.Rows[i].Cells[2].Value.ToString();
                        dr.sVillage = dgvOrgItem.Rows[i].Cells[3].Value.ToString();
                        dr.nGroundLevel = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[4]).Value);
                        dr.dblAllArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[5].Value);
                        dr.dblUseArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[6].Value);
                        dr.sCertificateNo = dgvOrgItem.Rows[i].Cells[7].Value.ToString();
                        dr.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[8]).Value);
                        dr.sMemo = dgvOrgItem.Rows[i].Cells[9].Value == null ? "" :
                            dgvOrgItem.Rows[i].Cells[9].Value.ToString();
                    }
                }
                //项目施工单位

                int num3 = int.Parse(BizComFunction.GetKey(biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.nIdColumn.ColumnName,
                                biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName));
                // There is no Count - 1 here because this grid has no total row. Loaded
                // construction rows are left untouched; deleted ones were already marked by
                // tsbDelConstruct_Click.
                for (int i = 0; i < dgvConstructOrgas.Rows.Count; i++)
                {
                    if (((Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dgvConstructOrgas.Rows[i].Tag).nId
                        == -100)
                    {
                        Common.DataStructure.Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow dr =
                        biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.NewBiz_ProgramConstructOrgasRow();
                        dr.nId = num3;
                        dr.nProgramId = biz_ProgramRow.nProgramId;
                        // The unit and person ids come from the cell Tags that
                        // tsbNewConstruct_Click set.
                        dr.nOrgaId = Convert.ToDecimal(dgvConstructOrgas.Rows[i].Cells[0].Tag);
                        dr.nPersonId = Convert.ToDecimal(dgvConstructOrgas.Rows[i].Cells[1].Tag);
                        biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.AddBiz_ProgramConstructOrgasRow(dr);
                        num3++;
                    }
                }
                //开始提交到数据库
                IDbOperator dbOperator = DbProvider.GetInstance
                    (CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Command,
                    CommonVariable.ConnectionString);
                // Everything below shares one transaction: project row, license SQL, person rows,
                // unit rows, construction rows, then the file-name updates.
                dbOperator.BeginTransaction(false);
                // isSucc starts with the project update. Each later step runs only while isSucc is
                // still true, because && short-circuits, so the first failure skips the rest.
                bool isSucc = dbOperator.Update(biz_Program,
                    biz_Program._Biz_Program.TableName);
                //项目
                isSucc = isSucc && dbOperator.ExcuteCommand(sSql) &&                   
                    dbOperator.Update(biz_ProgramPersonItem,
                    biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName) &&
                    dbOperator.Update(biz_ProgramOrgaItem,
                    biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName)
                    && dbOperator.Update(biz_ProgramConstructOrgas,
                    biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName);
                if (isSucc)
                {
                        //更改文件名
                        if (currentItemHandle == ItemHandle.修改 || this.currentItemHandle == ItemHandle.Admin修改)
                        {
                            // Only edits rename files. sFileName is rebuilt from dDate cast to
                            // eight characters and split 4-2-2, so 12345678 becomes "1234-56-78".
                            // Then come '_', the project name with quotes doubled, '_' and a label
                            // for nLicType 1 or 2.
                            string updateLic = @"UPDATE Biz_LicFileListMain 
                                                      SET sFileName = SUBSTRING(CAST(dDate AS NVARCHAR(8)),1,4) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR
                                                                                   (8)),5,2) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR(8)),7,2)	+ '_' + '" + txtProgramName.Text.Trim().Replace("'", "''") + @"' + '_' +CASE 
                                                            WHEN nLicType = 1 THEN '许可证正常手续'
                                                            WHEN nLicType = 2 THEN '许可证延期手续'
                                                            END
                                                            WHERE nProgId = " + IdText(nProgramId);
                            // Same pattern for acceptance items, labelled by nAccpetType 1 or 2.
                            string updateAcc = @"UPDATE Biz_AcceptItem 
                                                      SET sFileName = SUBSTRING(CAST(dDate AS NVARCHAR(8)),1,4) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR
                                                                                   (8)),5,2) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR(8)),7,2)	+ '_' + '" + txtProgramName.Text.Trim().Replace("'", "''") + @"' + '_' +CASE 
                                                            WHEN nAccpetType = 1 THEN '整体验收'
                                                            WHEN nAccpetType = 2 THEN '分块验收'
                                                            END
                                                            WHERE nProgId = " + IdText(nProgramId);
                            // The result of these two updates is not part of isSucc, so the
                            // outcome passed on below depends only on the earlier steps.
                            dbOperator.ExcuteCommands(updateLic, updateAcc);
                        }
                }
                // The combined result goes to EndTransaction, which closes the transaction begun
                // above.
                dbOperator.EndTransaction(isSucc);
                dbOperator.Dispose();
                // On failure the form stays open with its data.
                if (isSucc)
                {
                    MsgHelper.InfoMSG("保存成功!");
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MsgHelper.InfoMSG("保存失败!");
                }
        }
        #endregion
        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Number, which allows spaces, sign and
        /// group separators, then prints the value back invariantly. So " 0012 " becomes "12" and
        /// "1,234" becomes "1234", while "12.50" keeps its scale. Empty or non-numeric text throws
        /// FormatException.
        /// </summary>
        private static string IdText(string value)
        {
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture)
                .ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// True when any project has exactly this trimmed name. Quotes are doubled so the name
        /// stays inside the SQL string literal.
        /// </summary>
        private bool IsHomonymy(string sProgName)
        {
            string sSql = "SELECT sPragramName FROM Biz_Program WHERE sPragramName = '"
                + sProgName.Trim().Replace("'", "''") + "'";
            Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(
                CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Query,
                CommonVariable.ConnectionString);
            // An empty scalar result means no match; the other helpers below use the same test.
            bool result = db.QueryScalar(sSql) != string.Empty;
            db.Dispose();
            return result;
        }
        //检查是否正常办理手续
        private bool IsLicMain(string nprog)
        {
            // True when the project has a license row of type 1. Biz_ProgramModify uses this to
            // choose between update and insert.
            string sql = "select nLicenseId from  " +
                "Biz_LicenseMain where  nLicType= 1 and nProgramID = " + nprog;
            Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(
                    CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Query,
                    CommonVariable.ConnectionString);
            bool result = db.QueryScalar(sql) != string.Empty;
            db.Dispose();
            return result;
        }
        //检查是否延期办理手续
        private bool IsDelayed(string nprog)
        {
            // Same test for a license row of type 2.
            string sql = "select nLicenseId from  " +
                "Biz_LicenseMain where  nLicType= 2 and nProgramID = " + nprog;
            Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(
                    CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Query,
                    CommonVariable.ConnectionString);
            bool result = db.QueryScalar(sql) != string.Empty;
            db.Dispose();
            return result;
        }
        /// <summary>
        /// 根据许可证年号与许可证序号判断许可证号是否已被其他项目使用
        /// </summary>
        /// <param name="nLicenseYear"></param>
        /// <param name="nThisYearLicId"></param>
        /// <returns></returns>
        private bool IsLicNObeUsed(int nLicenseYear, int nThisYearLicId, string nProgramId)
        {
            // Finds which project with an id above 0 holds this license year and number on a type
            // 1 row.
            Brinolor.DbLink.IDbOperator db = Brinolor.DbLink.DbProvider.GetInstance(
                    CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.Query,
                    CommonVariable.ConnectionString);
            string sql = " select nProgramID  from  Biz_LicenseMain where  nLicType= 1 and nProgramID >0 and "
                + " nLicenseYear =" + nLicenseYear.ToString() +
                    " and  nThisYearLicId  =" + nThisYearLicId.ToString();
            string haveUse = db.QueryScalar(sql);
            db.Dispose();
            bool result = true;
            // With an empty nProgramId, any holder counts as used. Otherwise holder "37" with
            // nProgramId "37" gives false, holder "41" gives true, and no holder gives false. Both
            // ids must be whole numbers in int range for the int.Parse calls.
            if (nProgramId == string.Empty)
            {
                result = haveUse != string.Empty;
            }
            else
            {
                if (haveUse == string.Empty)
                {
                    result = false;
                }
                else
                {
                    result = !(int.Parse(nProgramId) == int.Parse(haveUse));
                }
            }
            return result;
        }
        /// <summary>
        /// Turns the form into a read-only view: grids, toolbars and pickers stop taking input and
        /// OK is hidden, leaving only Cancel. It can be called any time after construction, because
        /// InitializeComponent runs in the constructor.
        /// </summary>
        public void SetUnSave()
        {
            toolStrip1.Enabled = false;
            toolStrip2.Enabled = false;
            toolStrip3.Enabled = false;
            gTBConstructOrga.Enabled = false;
            gTBConstructPerson.Enabled = false;
            // Only controls placed directly on the first tab are visited. The construction pickers
            // sit on another tab, which is why they are disabled by name above.
            foreach (Control cl in tabPage1.Controls)
            {
                if (cl is TextBox)
                {
                    ((TextBox)cl).ReadOnly = true;
                    ((TextBox)cl).BackColor = Color.White;
                }
                // Grid text boxes are switched from the designer's Button style to the Label style
                // rather than disabled.
                if (cl is GarveVik.WinFormCtl.Windows.Forms.GridTextBox)
                {
                    ((GarveVik.WinFormCtl.Windows.Forms.GridTextBox)cl).BackColor = Color.White;
                    ((GarveVik.WinFormCtl.Windows.Forms.GridTextBox)cl).Style = 
                        GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Label;
                }
                if (cl is DateTimePicker)
                {
                    ((DateTimePicker)cl).Enabled = false;
                }
            }
            // The combo box and the two editable grids are not reached by the loop, so they are
            // locked separately here.
            cmbBaniType.Enabled = false;
            dgvPersonItem.ReadOnly = true;
            dgvOrgItem.ReadOnly = true;
            btnOK.Visible = false;
        }
    }
}
