/*
 * Edits one relocation project record and its child lists in a tabbed dialog: header fields on the
 * first tab, private housing items and organization items in two editable grids, construction
 * organizations with their managers, and a read-only list of license filing dates. On load the
 * form binds the lookup combos and settles the edit mode from the preset currentItemHandle, the
 * project id and the user's rights. GetProgram then reads the project and its child tables into
 * typed dataset fields and copies them into controls; each grid row keeps its DataRow in Tag, and
 * new rows are marked by id -100. The last row of both item grids is a totals row that the row and
 * cell event handlers refresh through StatArea. Pressing OK runs CheckAddValue and then
 * Biz_ProgramModify, which writes the controls back into the same datasets, assigns new keys and
 * updates all four tables in one transaction, renaming related file entries when an existing
 * project is modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.RightManage;
using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.PanConvert;
using Brinolor.Common.MsgBox;
using Business.ListForms;
using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.Licenece.JieShou
{
    /// <summary>
    /// The attribute passes a caption, the form's class name and an empty third argument to the
    /// right-management module registration.
    /// </summary>
    [FunctionModule("项目信息" , "FrmAddItem", "")]
    public class FrmAddItem : Form
    {
        private string nFileMainid = string.Empty;

        /// <summary>
        /// The four modes steer both loading and saving. 添加 creates a fresh project and 修改 edits
        /// one in place. Admin修改 is 修改 for users allowed by BizComFunction.CanModify, and it also
        /// rewrites the header of a licensed project. 复制 loads an existing project's header as a
        /// template but saves it under a new id without loading its child rows.
        /// </summary>
        public enum ItemHandle
        {
            添加, 修改, Admin修改,复制
        }
        /// <summary>
        /// Key of the project being edited, or empty when adding. It is spliced unquoted into the
        /// SQL texts of this form, so only numeric text yields valid queries.
        /// </summary>
        string nProgramId = string.Empty;
        /// <summary>
        /// The four typed datasets are both the load target and the save source. GetProgram
        /// replaces them with the rows read for nProgramId, and grid rows keep references to their
        /// rows in Tag. Biz_ProgramModify adds or edits rows here before handing each whole dataset
        /// to Update, which also carries the rows marked by Delete in the delete handlers.
        /// </summary>
        Biz_Program biz_Program = new Biz_Program();
        Biz_ProgramPersonItem biz_ProgramPersonItem = new Biz_ProgramPersonItem();
        Biz_ProgramOrgaItem biz_ProgramOrgaItem = new Biz_ProgramOrgaItem();
        Biz_ProgramConstructOrgas biz_ProgramConstructOrgas = new Biz_ProgramConstructOrgas();
        /// <summary>
        /// Public so a caller can preset 复制 before the form loads. FrmAddItem_Load keeps 复制, but
        /// any other preset is overwritten with 修改 whenever nProgramId is non-empty, and 修改 may
        /// then be raised to Admin修改.
        /// </summary>
        public ItemHandle currentItemHandle = ItemHandle.添加;

        
        /// <summary>
        /// Only stores the id; nothing is read until Load, so a caller can still set
        /// currentItemHandle after construction.
        /// </summary>
        public FrmAddItem(string nProgramId)
        {
            InitializeComponent();
            this.nProgramId = nProgramId;
        }

        /// <summary>
        /// Order matters here. InitDgvItem binds the combo columns before GetProgram writes type
        /// ids into combo cells. The mode is settled before GetProgram, which checks for 复制 to skip
        /// the evaluation fields and the grids. IsLicMain then decides whether the form is locked.
        /// </summary>
        private void FrmAddItem_Load(object sender, EventArgs e)
        {
            //注意此语句在实际数据收集等多线程操作是不正确的
            Control.CheckForIllegalCrossThreadCalls = false;

            // The evaluation-organization picker is disabled in every mode, so its button handler
            // cannot be reached and the value comes only from the loaded project.
            txtEvaluateOrga.Enabled = false;
            InitDgvItem();

            // Any non-empty id turns a non-copy mode into 修改. For example, id "12" with the
            // default 添加 becomes 修改, while 复制 with id "12" stays 复制.
            if (!string.IsNullOrEmpty(nProgramId) && currentItemHandle != ItemHandle.复制)
            {
                currentItemHandle = ItemHandle.修改;
            }
            // Only 修改 is promoted, so 复制 and 添加 never become Admin修改, even for users that
            // CanModify allows.
            if (BizComFunction.CanModify() && currentItemHandle == ItemHandle.修改)
            {
                currentItemHandle = ItemHandle.Admin修改;
            }
            // Add mode has nothing to load and leaves all controls at their designer defaults,
            // such as the prefilled document-number templates.
            if (currentItemHandle != ItemHandle.添加)
            {
                GetProgram();
            }
            // A project that already has a matching type-1 license row is shown read-only to a
            // plain 修改 user. Admin修改 skips this block and only loses the date pickers below.
            if (IsLicMain(nProgramId) && currentItemHandle == ItemHandle.修改)
            {
                // Disabling the three tool strips removes the add and delete buttons of the
                // person, organization and construction tabs.
                toolStrip1.Enabled = false;
                toolStrip2.Enabled = false;
                toolStrip3.Enabled = false;
                gTBConstructOrga.Enabled = false;
                gTBConstructPerson.Enabled = false;

                // Only direct children of the first tab are visited; the grids and staging pickers
                // on the other tabs are locked by the separate lines around this loop.
                foreach (Control item in tabPage1.Controls)
                {
                    if (item is TextBox)
                    {
                        ((TextBox)item).ReadOnly = true;
                        ((TextBox)item).BackColor = Color.White;
                    }
                    // GridTextBox is checked separately from TextBox; its Style is switched from
                    // the designer's Button to Default.
                    if (item is GridTextBox)
                    {
                        ((GridTextBox)item).BackColor = Color.White;
                        ((GridTextBox)item).Style = GridTextBoxStyle.Default;
                    }
                    if (item is DateTimePicker)
                    {
                        ((DateTimePicker)item).Enabled = false;
                    }
                }

                // Locking ends with btnOK disabled, so no save path can be reached in this state.
                cmbBaniType.Enabled = false;

                dgvPersonItem.ReadOnly = true;
                dgvOrgItem.ReadOnly = true;
                btnOK.Enabled = false;

            }
            if (IsLicMain(nProgramId) && currentItemHandle == ItemHandle.Admin修改)
            {
                // The four date pickers are disabled for an admin editing a licensed project. They
                // are hidden in the designer, yet CheckAddValue still compares their values.
                dtpBQStart.Enabled = false;
                dtpBQEnd.Enabled = false;
                dtpCQStart.Enabled = false;
                dtpCQEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Validation runs first and stops at the first missing or malformed field with a message.
        /// Only then does Biz_ProgramModify write everything and, on success, close the dialog with
        /// OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckAddValue())
            {
                return;
            }
            Biz_ProgramModify();


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel discards edits; the datasets reach the database only through
            // Biz_ProgramModify, so nothing is written.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtProgramName_TextChanged(object sender, EventArgs e)
        {
            // Keeps the caption in step with the name box, including the assignment GetProgram
            // makes while loading.
            this.Text = "项目信息 — 当前项目：" + txtProgramName.Text.Trim();
        }

        /// <summary>
        /// 初始化Item表格
        /// </summary>
        private void InitDgvItem()
        {
            // Both lookup tables are read over one read-mode connection, which is disposed before
            // any binding, so no connection stays open while the form is shown.
            IDbOperator _DbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            Biz_ExpiationType.Biz_ExpiationTypeDataTable _Biz_ExpiationType = new Biz_ExpiationType.Biz_ExpiationTypeDataTable();
            string sqlBiz_ExpiationType = string.Empty;
            sqlBiz_ExpiationType = "Select * From " + _Biz_ExpiationType.TableName;
            DataSet dsBiz_ExpiationType = _DbOper.Read(sqlBiz_ExpiationType);

            Biz_GroundLevel.Biz_GroundLevelDataTable _Biz_GroundLevel = new Biz_GroundLevel.Biz_GroundLevelDataTable();
            string sqlBiz_GroundLevel = string.Empty;
            sqlBiz_GroundLevel = "Select * From " + _Biz_GroundLevel.TableName;
            DataSet dsBiz_GroundLevel = _DbOper.Read(sqlBiz_GroundLevel);
            _DbOper.Dispose();

            // A binding source is given data only when its table has rows; with an empty lookup
            // table the combo columns stay bound to a source without data and offer no choices.
            if (dsBiz_ExpiationType.Tables.Count > 0 && dsBiz_ExpiationType.Tables[0].Rows.Count > 0)
            {
                bsExpiationType.DataSource = dsBiz_ExpiationType.Tables[0].DefaultView;
            }
            if (dsBiz_GroundLevel.Tables.Count > 0 && dsBiz_GroundLevel.Tables[0].Rows.Count > 0)
            {
                bsGroundLevel.DataSource = dsBiz_GroundLevel.Tables[0].DefaultView;
            }

            //私人住宅安置方式
            ((DataGridViewComboBoxColumn)dgvPersonItem.Columns["nExpiationType"]).DataPropertyName = "nExpiationType";
            ((DataGridViewComboBoxColumn)dgvPersonItem.Columns["nExpiationType"]).DataSource = this.bsExpiationType;
            ((DataGridViewComboBoxColumn)dgvPersonItem.Columns["nExpiationType"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)dgvPersonItem.Columns["nExpiationType"]).ValueMember = "nTypeID";

            //单位土地安置方式
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["organExpiationType"]).DataPropertyName = "nExpiationType";
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["organExpiationType"]).DataSource = this.bsExpiationType;
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["organExpiationType"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["organExpiationType"]).ValueMember = "nTypeID";

            //单位土地等级
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["nGroundLevel"]).DataPropertyName = "nGroundLevel";
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["nGroundLevel"]).DataSource = this.bsGroundLevel;
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["nGroundLevel"]).DisplayMember = "sTypeName";
            ((DataGridViewComboBoxColumn)dgvOrgItem.Columns["nGroundLevel"]).ValueMember = "nTypeID";

            // The item grids keep the user-add placeholder row, because AllowUserToAddRows is left
            // at its default, and every handler treats that last row as the totals row. Making it
            // read-only stops typing into it, so item rows come only from the tool-strip buttons
            // or from loading.
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].ReadOnly = true;
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].ReadOnly = true;
        }

        /// <summary>
        /// Fills the header controls and the grids over one read-mode connection opened here and
        /// disposed at the end. Each header field sits in its own try with an empty catch. A null
        /// column, a missing lookup row or a malformed packed value therefore leaves that control
        /// blank, and loading goes on with the next field.
        /// </summary>
        private void GetProgram()
        {
            string errormessage;
            string sqlStr = string.Empty;

            if (!string.IsNullOrEmpty(nProgramId))
            {
                IDbOperator _DbOper;
                _DbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);

                // The project and its three child tables are read into the dataset fields.
                // Biz_ProgramModify later edits and updates these same datasets, so the loaded
                // rows become the baseline for its updates and deletes.
                sqlStr = "SELECT * FROM Biz_Program WHERE nProgramId = " + nProgramId;
                biz_Program = (Biz_Program)_DbOper.Read(typeof(Biz_Program), biz_Program._Biz_Program.TableName, sqlStr);
                // The same query is read a second time as a single row, which is only used to fill
                // the controls. A null row, as when no project matches, skips the whole header
                // block.
                Biz_Program.Biz_ProgramRow _Biz_ProgramRow = (Biz_Program.Biz_ProgramRow)_DbOper.DataRowRead(typeof(Biz_Program), biz_Program._Biz_Program.TableName, sqlStr);

                sqlStr = "SELECT * FROM Biz_ProgramPersonItem WHERE nProgramId = " + nProgramId;
                biz_ProgramPersonItem = (Biz_ProgramPersonItem)_DbOper.Read(typeof(Biz_ProgramPersonItem), biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName, sqlStr);

                sqlStr = "SELECT * FROM Biz_ProgramOrgaItem WHERE nProgramId = " + nProgramId;
                biz_ProgramOrgaItem = (Biz_ProgramOrgaItem)_DbOper.Read(typeof(Biz_ProgramOrgaItem), biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName, sqlStr);

                sqlStr = "SELECT * FROM Biz_ProgramConstructOrgas WHERE nProgramId = " + nProgramId;
                biz_ProgramConstructOrgas = (Biz_ProgramConstructOrgas)_DbOper.Read(typeof(Biz_ProgramConstructOrgas), biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName, sqlStr);

                #region
                //基本信息
                if (_Biz_ProgramRow != null )
                {
                    #region
                    try
                    {
                        // The hidden txtsProg box receives the raw sProgram text, which holds the
                        // packed contact fields that are split further below.
                        txtsProg.Text = _Biz_ProgramRow.sProgram.Trim();
                    }
                    catch { }
                    try
                    {
                        txtProgramName.Text = _Biz_ProgramRow.sPragramName.Trim();
                        this.Text = "项目信息 — 当前项目：" + _Biz_ProgramRow.sPragramName.Trim();
                    }
                    catch { }
                    try
                    {
                        // Picker boxes keep the id in Tag and the looked-up name in Text; saving
                        // and validation read only the Tag.
                        txtRemoveOrga.Tag = _Biz_ProgramRow.nRemoveOrgaId.ToString();
                        sqlStr = "SELECT sOrgaName FROM Biz_RemoveOrga WHERE nOrgaId = " + _Biz_ProgramRow.nRemoveOrgaId.ToString();
                        txtRemoveOrga.Text = _DbOper.QueryScalar(sqlStr);
                    }
                    catch { }
                    try
                    {
                        txtPanDocu.Text = _Biz_ProgramRow.sPanDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        txtDesinDocu.Text = _Biz_ProgramRow.sDesinDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        txtUseDocu.Text = _Biz_ProgramRow.sUseDocu.Trim();
                    }
                    catch { }
                    try
                    {
                        txtBaniOrga.Tag = _Biz_ProgramRow.nBaniOrgaId.ToString();
                        sqlStr = "SELECT sOrgaName FROM Biz_BaniOrga WHERE nOrgaId = " + _Biz_ProgramRow.nBaniOrgaId.ToString();
                        txtBaniOrga.Text = _DbOper.QueryScalar(sqlStr);
                    }
                    catch { }
                    try
                    {
                        // sBaniPersonId packs the leader id and a comma list of staff ids as
                        // "leader|id,id". For "5|7,9" the leader Tag is "5", the staff Tag is
                        // "7,9", and the loop builds "|name7|name9", which Substring(1) trims to
                        // "name7|name9". A value without '|' throws at index [1] after the leader
                        // is already filled, so the staff box stays empty.
                        txtbaniPersonMain.Tag = _Biz_ProgramRow.sBaniPersonId.Trim().Split('|')[0];
                        sqlStr = "SELECT sPersonName FROM Biz_BaniOrgaPerson WHERE nPersonId = " + _Biz_ProgramRow.sBaniPersonId.Trim().Split('|')[0];
                        txtbaniPersonMain.Text = _DbOper.QueryScalar(sqlStr);

                        txtbaniPerson.Tag = _Biz_ProgramRow.sBaniPersonId.Trim().Split('|')[1];
                        for (int i = 0; i < txtbaniPerson.Tag.ToString().Split(',').Length; i++)
                        {
                            sqlStr = "SELECT sPersonName FROM Biz_BaniOrgaPerson WHERE nPersonId = " + txtbaniPerson.Tag.ToString().Split(',')[i];
                            txtbaniPerson.Text += "|" + _DbOper.QueryScalar(sqlStr);
                        }
                        txtbaniPerson.Text = txtbaniPerson.Text.Substring(1);
                    }
                    catch { }
                    // A copy does not carry the evaluation organization or its people over from
                    // the source project.
                    if (currentItemHandle != ItemHandle.复制)
                    {
                        try
                        {
                            // Same Tag-and-Text scheme as the removal and relocation organizations
                            // above.
                            txtEvaluateOrga.Tag = _Biz_ProgramRow.nEvaluateOrgaId.ToString();
                            sqlStr = "SELECT sOrgaName FROM Biz_EvaluateOrga WHERE nOrgaId = " + _Biz_ProgramRow.nEvaluateOrgaId.ToString();
                            txtEvaluateOrga.Text = _DbOper.QueryScalar(sqlStr);
                        }
                        catch { }
                        try
                        {
                            // sEvaluatePersonId uses the same "leader|id,id" packing as
                            // sBaniPersonId, resolved against the evaluation person table.
                            txtEvaluatPersonMain.Tag = _Biz_ProgramRow.sEvaluatePersonId.Trim().Split('|')[0];
                            sqlStr = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + _Biz_ProgramRow.sEvaluatePersonId.Trim().Split('|')[0];
                            txtEvaluatPersonMain.Text = _DbOper.QueryScalar(sqlStr);

                            txtEvaluatPerson.Tag = _Biz_ProgramRow.sEvaluatePersonId.Trim().Split('|')[1];
                            for (int i = 0; i < txtEvaluatPerson.Tag.ToString().Split(',').Length; i++)
                            {
                                sqlStr = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + txtEvaluatPerson.Tag.ToString().Split(',')[i];
                                txtEvaluatPerson.Text += "|" + _DbOper.QueryScalar(sqlStr);
                            }
                            txtEvaluatPerson.Text = txtEvaluatPerson.Text.Substring(1);
                        }
                        catch (Exception err)
                        {
                            errormessage = err.Message;
                        }
                    }
                    try
                    {
                        // The single construction organization and person on the first tab are
                        // filled here although both boxes are hidden in the designer; the
                        // construction tab's grid is loaded separately further down.
                        txtconOrga.Tag = _Biz_ProgramRow.nConstructOrgaId.ToString();
                        sqlStr = "SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId = " + _Biz_ProgramRow.nConstructOrgaId.ToString();
                        txtconOrga.Text = _DbOper.QueryScalar(sqlStr);
                    }
                    catch { }
                    try
                    {
                        // Unlike the other person fields, sConstructPersonId holds one id with no
                        // '|' packing.
                        txtConperson.Tag = _Biz_ProgramRow.sConstructPersonId.Trim();
                        sqlStr = "SELECT sPersonName FROM Biz_ConstructOrgaPerson WHERE nPersonId = " + _Biz_ProgramRow.sConstructPersonId.Trim();
                        txtConperson.Text = _DbOper.QueryScalar(sqlStr);

                    }
                    catch { }

                    try
                    {
                        // sProgram packs the handler name, phone and mobile joined by "$$$$", the
                        // format Biz_ProgramModify writes. "A$$$$B$$$$C" fills the three boxes
                        // with A, B and C. With fewer parts the missing index throws, so the
                        // earlier boxes stay filled and the rest stay empty.
                        string[] splitJinBanRen = _Biz_ProgramRow.sProgram.Trim().Split(new string[] { "$$$$" }, StringSplitOptions.None);
                        if (splitJinBanRen.GetLength(0) > 0)
                        {
                            txtsJinBanRen.Text = splitJinBanRen[0];
                            txtsJBRTel.Text = splitJinBanRen[1];
                            txtsJBRGoMobile.Text = splitJinBanRen[2];
                        }
                    }
                    catch { }

                    try
                    {
                        // dblConstructFee holds the index of the chosen relocation mode: 0 for
                        // 委托动迁 and 1 for 自行动迁, as written back by Biz_ProgramModify. An index
                        // outside the two items throws and leaves nothing selected.
                        cmbBaniType.SelectedIndex = Convert.ToInt32(_Biz_ProgramRow.dblConstructFee);
                    }
                    catch { }

                    try
                    {
                        txtTownVillage.Text = _Biz_ProgramRow.sTownVillage.Trim();
                    }
                    catch { }
                    try
                    {
                        // Areas go through BizComFunction.DecimalFormat before display; saving
                        // parses the box text back with decimal.Parse.
                        txtAllArea.Text = BizComFunction.DecimalFormat(_Biz_ProgramRow.dblAllArea);
                    }
                    catch { }
                    try
                    {
                        txtUseArea.Text = BizComFunction.DecimalFormat(_Biz_ProgramRow.dblUseArea);
                    }
                    catch { }
                    try
                    {
                        txtsAreaEast.Text = _Biz_ProgramRow.sAreaEast.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaWest.Text = _Biz_ProgramRow.sAreaWest.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaSouth.Text = _Biz_ProgramRow.sAreaSouth.Trim();
                    }
                    catch { }
                    try
                    {
                        txtsAreaNouth.Text = _Biz_ProgramRow.sAreaNouth.Trim();
                    }
                    catch { }

                    txtCrossYear.Text = BizComFunction.DecimalFormat(_Biz_ProgramRow.dblCrossYear, 1);
                    #endregion
                }
                // The grids and the license date list are filled only when not copying, so a
                // copied project starts with empty item lists and keeps none of the source's child
                // rows.
                if (currentItemHandle != ItemHandle.复制)
                {
                    // Each grid row keeps its DataRow in Tag, and that row's nItemId is what
                    // Biz_ProgramModify uses to find and update it. Rows.Add places each row above
                    // the placeholder, which keeps the totals row last. The RowsAdded handler
                    // refreshes the totals after each add.
                    foreach (Biz_ProgramPersonItem.Biz_ProgramPersonItemRow rPersonItem in biz_ProgramPersonItem._Biz_ProgramPersonItem.Rows)
                    {
                        DataGridViewRow dr = new DataGridViewRow();
                        dr.CreateCells(dgvPersonItem);
                        dr.Tag = rPersonItem;
                        dr.Cells[0].Value = rPersonItem.sCounty.Trim();
                        dr.Cells[1].Value = rPersonItem.sTown.Trim();
                        dr.Cells[2].Value = rPersonItem.sVillage.Trim();
                        dr.Cells[3].Value = rPersonItem.nDoorNum;
                        dr.Cells[4].Value = BizComFunction.DecimalFormat(rPersonItem.dblArea);
                        ((DataGridViewComboBoxCell)dr.Cells[5]).Value = rPersonItem.nExpiationType;
                        dr.Cells[6].Value = rPersonItem.sMemo.Trim();
                        dgvPersonItem.Rows.Add(dr);
                    }
                    // Organization rows follow the same scheme. The column order here must match
                    // the indices used by CheckAddValue, by StatArea for columns 5 and 6, and by
                    // Biz_ProgramModify.
                    foreach (Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow rOrgaItem in biz_ProgramOrgaItem._Biz_ProgramOrgaItem.Rows)
                    {
                        DataGridViewRow dr = new DataGridViewRow();
                        dr.CreateCells(dgvOrgItem);
                        dr.Tag = rOrgaItem;
                        dr.Cells[0].Value = rOrgaItem.sGroundUsingOrga.Trim();
                        dr.Cells[1].Value = rOrgaItem.sCounty.Trim();
                        dr.Cells[2].Value = rOrgaItem.sTown.Trim();
                        dr.Cells[3].Value = rOrgaItem.sVillage.Trim();
                        ((DataGridViewComboBoxCell)dr.Cells[4]).Value = rOrgaItem.nGroundLevel;
                        dr.Cells[5].Value = BizComFunction.DecimalFormat(rOrgaItem.dblAllArea);
                        dr.Cells[6].Value = BizComFunction.DecimalFormat(rOrgaItem.dblUseArea);
                        dr.Cells[7].Value = rOrgaItem.sCertificateNo.Trim();
                        ((DataGridViewComboBoxCell)dr.Cells[8]).Value = rOrgaItem.nExpiationType;
                        dr.Cells[9].Value = rOrgaItem.sMemo.Trim();
                        dgvOrgItem.Rows.Add(dr);
                    }
                    // Construction rows keep the organization id in the first cell's Tag and the
                    // person id in the second cell's Tag. tsbNewConstruct compares against the
                    // first to reject duplicates, and the save loop reads both.
                    foreach (Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow rConstructOrga in biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.Rows)
                    {
                        DataGridViewRow dr = new DataGridViewRow();
                        dr.CreateCells(dgvConstructOrgas);
                        dr.Tag = rConstructOrga;
                        try
                        {
                            // The Tag is assigned before the name query, so a failed lookup leaves
                            // the cell text empty but the id in place.
                            dr.Cells[0].Tag = rConstructOrga.nOrgaId;
                            sqlStr = "SELECT sOrgaName FROM Biz_ConstructOrga WHERE nOrgaId =" + rConstructOrga.nOrgaId.ToString();
                            dr.Cells[0].Value = _DbOper.QueryScalar(sqlStr).Trim();
                        }
                        catch { }
                        try
                        {
                            dr.Cells[1].Tag = rConstructOrga.nPersonId;
                            sqlStr = "SELECT sPersonName FROM Biz_ConstructOrgaPerson WHERE nPersonId =" + rConstructOrga.nPersonId.ToString();
                            dr.Cells[1].Value = _DbOper.QueryScalar(sqlStr).Trim();
                        }
                        catch { }
                        dgvConstructOrgas.Rows.Add(dr);
                    }
                    //显示拆迁期限信息
                    sqlStr = @"SELECT b.dDate,a.dMoveBegin,a.dMoveEnd,a.dBackoutBegin,a.dBackoutEnd,a.nlicType
                                FROM Biz_LicenseMain a,Biz_LicFileListMain b
                                WHERE a.nMainId = b.nId AND a.nProgramID = " + nProgramId;
                    // Columns come back in the SELECT order: 0 is the file date, 1 to 4 are the
                    // move and demolition begin and end dates, and 5 is the license type. Dates
                    // are stored as numbers and turned into DateTime by DateCon.FormatDate before
                    // formatting.
                    DataSet dsDate = _DbOper.Read(sqlStr);
                    if (dsDate != null && dsDate.Tables.Count != 0)
                    {
                        foreach (DataRow item in dsDate.Tables[0].Rows)
                        {
                            DataGridViewRow dr = new DataGridViewRow();
                            dr.CreateCells(dgvLicDateList);
                            dr.Tag = item;
                            try
	                        {
	                            // The first column shows the file date followed by 正常收件 when
	                            // nlicType is 1, and by 延期收件 for any other value.
	                            dr.Cells[0].Value = DateCon.FormatDate(Convert.ToDecimal(item[0])).ToString("yyyy-MM-dd") + (Convert.ToInt32(item[5]) == 1 ? "正常收件" : "延期收件");
	                        }
	                        catch{ }
                            // Each date cell has its own try, so a null or unconvertible date
                            // leaves only that cell blank.
                            try
	                        {	        
		                        dr.Cells[1].Value = DateCon.FormatDate(Convert.ToDecimal(item[1])).ToString("yyyy年M月d日");
	                        }
	                        catch{}
                            try
	                        {	        
		                        dr.Cells[2].Value = DateCon.FormatDate(Convert.ToDecimal(item[2])).ToString("yyyy年M月d日");
	                        }
	                        catch{}
                            try
	                        {	        
		                        dr.Cells[3].Value = DateCon.FormatDate(Convert.ToDecimal(item[3])).ToString("yyyy年M月d日");
	                        }
	                        catch{}
                            try
	                        {	        
		                        dr.Cells[4].Value = DateCon.FormatDate(Convert.ToDecimal(item[4])).ToString("yyyy年M月d日");
	                        }
	                        catch{}
                                
                            // Every joined license record becomes one row, and its DataRow is kept
                            // in Tag.
                            dgvLicDateList.Rows.Add(dr);
                        }
                    }
                }
                #endregion
                // The read connection opened at the top is disposed here, after every lookup
                // above, including those inside the swallowed try blocks.
                _DbOper.Dispose();
            }
        }

        /// <summary>
        /// The totals row is skipped. Column 3 (households) must parse as int and column 4 (area)
        /// as decimal. A failure cancels the validation, which keeps the user in the cell until a
        /// valid value is entered. An empty cell also fails TryParse, so a blank count or area
        /// cannot be left once it is validated.
        /// </summary>
        private void dgvPersonItem_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex == dgvPersonItem.Rows.Count - 1)
            {
                return;
            }
            int Iresult = 0;
            if (e.ColumnIndex == 3)
            {
                if (e.FormattedValue != null)
                {
                    if (!int.TryParse(e.FormattedValue.ToString(), out Iresult))
                    {
                        e.Cancel = true;
                        MsgHelper.InfoMSG("请输入整数!");
                    }
                }
            }
            decimal Dresult = 0;
            if (e.ColumnIndex == 4)
            {
                if (e.FormattedValue != null)
                {
                    if (!decimal.TryParse(e.FormattedValue.ToString(), out Dresult))
                    {
                        e.Cancel = true;
                        MsgHelper.InfoMSG("请输入数字!");
                    }
                }
            }
        }
        //单位
        private void dgvOrgItem_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Same rule for the organization grid, where the numeric columns are 5 (land area) and
            // 6 (building area); the other columns accept any text.
            if (e.RowIndex == dgvOrgItem.Rows.Count - 1)
            {
                return;
            }
            decimal Dresult = 0;
            if (e.ColumnIndex == 5)
            {
                if (e.FormattedValue != null)
                {
                    if (!decimal.TryParse(e.FormattedValue.ToString(), out Dresult))
                    {
                        e.Cancel = true;
                        MsgHelper.InfoMSG("请输入数字!");
                    }
                }
            }
            decimal Dresult2 = 0;
            if (e.ColumnIndex == 6)
            {
                if (e.FormattedValue != null)
                {
                    if (!decimal.TryParse(e.FormattedValue.ToString(), out Dresult2))
                    {
                        e.Cancel = true;
                        MsgHelper.InfoMSG("请输入数字!");
                    }
                }
            }
        }

        /// <summary>
        /// A new DataRow is created but not added to its table. nItemId -100 marks it as unsaved,
        /// so delete only drops the grid row, and Biz_ProgramModify builds a fresh row with a real
        /// key from the cell values.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            Biz_ProgramPersonItem.Biz_ProgramPersonItemRow rPersonItem = biz_ProgramPersonItem._Biz_ProgramPersonItem.NewBiz_ProgramPersonItemRow();
            rPersonItem.nItemId = -100;

            DataGridViewRow dr = new DataGridViewRow();
            dr.Tag = rPersonItem;
            dgvPersonItem.Rows.Add(dr);
        }

        /// <summary>
        /// Same unsaved -100 marker for a new organization row.
        /// </summary>
        private void tsbNew_Company_Click(object sender, EventArgs e)
        {
            Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow rOrgaItem = biz_ProgramOrgaItem._Biz_ProgramOrgaItem.NewBiz_ProgramOrgaItemRow();
            rOrgaItem.nItemId = -100;

            DataGridViewRow dr = new DataGridViewRow();
            dr.Tag = rOrgaItem;
            dgvOrgItem.Rows.Add(dr);
        }
        /// <summary>
        /// The totals row is never deleted. A loaded row's DataRow is marked deleted, so the Update
        /// in Biz_ProgramModify removes it from the database; an unsaved -100 row exists only in
        /// the grid. Removing the grid row fires RowsRemoved, which refreshes the totals.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (dgvPersonItem.CurrentRow != null)
            {
                if (dgvPersonItem.CurrentRow.Index == dgvPersonItem.Rows.Count - 1)
                {
                    return;
                }
                DataGridViewRow dr = dgvPersonItem.CurrentRow;
                if (((Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dr.Tag).nItemId != -100)
                {
                    ((Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dr.Tag).Delete();
                }
                dgvPersonItem.Rows.Remove(dr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
                return;
            }
        }

        /// <summary>
        /// Mirrors tsbDelete_Click for the organization grid.
        /// </summary>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            if (dgvOrgItem.CurrentRow != null)
            {
                if (dgvOrgItem.CurrentRow.Index == dgvOrgItem.Rows.Count - 1)
                {
                    return;
                }
                DataGridViewRow dr = dgvOrgItem.CurrentRow;
                if (((Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dr.Tag).nItemId != -100)
                {
                    ((Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dr.Tag).Delete();
                }
                dgvOrgItem.Rows.Remove(dr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
                return;
            }
        }

        /// <summary>
        /// After any add, the last row, the totals row, gets the sums of households and area
        /// recomputed by StatArea.
        /// </summary>
        private void dgvPersonItem_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[3].Value = StatArea(dgvPersonItem, 3);
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[4].Value = StatArea(dgvPersonItem, 4);
        }

        private void dgvPersonItem_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Nothing is recomputed when the removed index is at or beyond the remaining row
            // count; otherwise the totals row is refreshed the same way as after an add.
            if (e.RowIndex >= dgvPersonItem.Rows.Count) return;
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[3].Value = StatArea(dgvPersonItem, 3);
            dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[4].Value = StatArea(dgvPersonItem, 4);
        }

        /// <summary>
        /// The combo value is normalized first, so the saved type id is a value and not display
        /// text. Totals are recomputed only for edits in the count or area columns of item rows.
        /// Writing the total into the last row raises this event again with the last row's index,
        /// which the check skips, so the handler does not loop.
        /// </summary>
        private void dgvPersonItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ComboTextToValue(dgvPersonItem.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            if ((e.ColumnIndex == 3 || e.ColumnIndex == 4) && e.RowIndex != dgvPersonItem.Rows.Count - 1)
            {
                dgvPersonItem.Rows[dgvPersonItem.Rows.Count - 1].Cells[e.ColumnIndex].Value = StatArea(dgvPersonItem, e.ColumnIndex);
            }
        }

        /// <summary>
        /// A combo cell of these grids holds the list's value (nTypeID); under Mono an edit leaves the
        /// picked text in it instead, so the value for that text is put in its place.
        /// </summary>
        private static void ComboTextToValue(DataGridViewCell cell)
        {
            // Only combo cells that hold a string and are bound to a BindingSource are touched;
            // any other cell returns at once.
            DataGridViewComboBoxColumn column = cell.OwningColumn as DataGridViewComboBoxColumn;
            if (column == null || !(cell.Value is string) || !(column.DataSource is BindingSource))
            {
                return;
            }
            // Walks the bound rows and replaces the text with the value of the first row whose
            // display text matches. For example, text equal to the sTypeName of a row whose
            // nTypeID is 2 becomes 2. Setting Value raises CellValueChanged again; if the id is
            // not text, that pass returns early. Text with no match is left unchanged.
            foreach (DataRowView item in (BindingSource)column.DataSource)
            {
                if (item[column.DisplayMember].ToString() == (string)cell.Value)
                {
                    cell.Value = item[column.ValueMember];
                    return;
                }
            }
        }

        //单位
        private void dgvOrgItem_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Same totals refresh as the person grid, over columns 5 and 6.
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[5].Value = StatArea(dgvOrgItem, 5);
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[6].Value = StatArea(dgvOrgItem, 6);
        }

        private void dgvOrgItem_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Same guard as dgvPersonItem_RowsRemoved before refreshing columns 5 and 6.
            if (e.RowIndex >= dgvOrgItem.Rows.Count) return;
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[5].Value = StatArea(dgvOrgItem, 5);
            dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[6].Value = StatArea(dgvOrgItem, 6);
        }

        /// <summary>
        /// Mirrors dgvPersonItem_CellValueChanged, using the organization grid's area columns 5 and
        /// 6.
        /// </summary>
        private void dgvOrgItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ComboTextToValue(dgvOrgItem.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            if ((e.ColumnIndex == 5 || e.ColumnIndex == 6) && e.RowIndex != dgvOrgItem.Rows.Count - 1)
            {
                dgvOrgItem.Rows[dgvOrgItem.Rows.Count - 1].Cells[e.ColumnIndex].Value = StatArea(dgvOrgItem, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Both staging boxes must be filled. An organization already in the grid is refused by
        /// comparing first-cell Tags as text, so one organization can appear only once, whatever
        /// person is chosen. The new row is detached with nId -100, which the save loop turns into
        /// an inserted row.
        /// </summary>
        private void tsbNewConstruct_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(gTBConstructOrga.Text))
            {
                MsgHelper.InfoMSG("请选择施工单位！");
            }
            else if (string.IsNullOrEmpty(gTBConstructPerson.Text))
            {
                MsgHelper.InfoMSG("请选择施工专职管理员！");
            }
            else
            {
                foreach (DataGridViewRow item in dgvConstructOrgas.Rows)
                {
                    if (item.Cells[0].Tag.ToString() == gTBConstructOrga.Tag.ToString())
                    {
                        MsgHelper.InfoMSG("该单位已添加！");
                        return;
                    }
                }

                Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow row = biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.NewBiz_ProgramConstructOrgasRow();
                row.nId = -100;

                DataGridViewRow dr = new DataGridViewRow();
                dr.CreateCells(dgvConstructOrgas);
                dr.Cells[0].Value = gTBConstructOrga.Text.Trim();
                dr.Cells[0].Tag = gTBConstructOrga.Tag;
                dr.Cells[1].Value = gTBConstructPerson.Text.Trim();
                dr.Cells[1].Tag = gTBConstructPerson.Tag;
                dr.Tag = row;
                dgvConstructOrgas.Rows.Add(dr);
            }
        }

        /// <summary>
        /// This grid has no placeholder or totals row, so any current row may be deleted. Loaded
        /// rows are marked deleted for the next Update, and -100 rows are simply dropped.
        /// </summary>
        private void tsbDelConstruct_Click(object sender, EventArgs e)
        {
            if (dgvConstructOrgas.CurrentRow != null)
            {
                DataGridViewRow dr = dgvConstructOrgas.CurrentRow;
                if (((Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dr.Tag).nId != -100)
                {
                    ((Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dr.Tag).Delete();
                }
                dgvConstructOrgas.Rows.Remove(dr);
            }
            else
            {
                MsgHelper.InfoMSG("请选择要删除的行!");
                return;
            }
        }

        /// <summary>
        /// Draws a 1-based row number in the header, so row index 0 shows "1", and writes 总计 on the
        /// last row to mark it as the totals row.
        /// </summary>
        private void dgvOrgItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvOrgItem.RowHeadersWidth, e.RowBounds.Height);
            if (e.RowIndex != dgvOrgItem.Rows.Count - 1)
            {
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvOrgItem.RowHeadersDefaultCellStyle.Font, rect,
                dgvOrgItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter); //自己可以根据需要设置字体属性，背景颜色等
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, "总计", dgvOrgItem.RowHeadersDefaultCellStyle.Font, rect,
               dgvOrgItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter); //自己可以根据需要设置字体属性，背景颜色等
            }
        }

        private void dgvPersonItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvPersonItem.RowHeadersWidth, e.RowBounds.Height);
            if (e.RowIndex != dgvPersonItem.Rows.Count - 1)
            {
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvPersonItem.RowHeadersDefaultCellStyle.Font, rect,
                dgvPersonItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter); //自己可以根据需要设置字体属性，背景颜色等
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, "总计", dgvPersonItem.RowHeadersDefaultCellStyle.Font, rect,
                dgvPersonItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter); //自己可以根据需要设置字体属性，背景颜色等
            }
        }

        /// <summary>
        /// Every row here is data, so all rows get a 1-based number and none is labelled as a
        /// total.
        /// </summary>
        private void dgvConstructOrgas_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvConstructOrgas.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvConstructOrgas.RowHeadersDefaultCellStyle.Font, rect,
            dgvConstructOrgas.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// The list form is shown modally and returns its choice as '|'-joined names and ids. More
        /// than one name is refused, and the box keeps its previous value; a single name is copied
        /// with its id into Text and Tag.
        /// </summary>
        private void txtRemoveOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmRemoveOrgaList frmOrgaList = new FrmRemoveOrgaList();
            frmOrgaList.ShowDialog();
            if (frmOrgaList.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个拆迁人!");
            }
            else
            {
                txtRemoveOrga.Text = frmOrgaList.OrgaNames;
                txtRemoveOrga.Tag = frmOrgaList.OrgaIds;
            }
        }

        /// <summary>
        /// Picking a different organization, compared by name, clears the leader and staff boxes,
        /// because those people were chosen from the previous organization's list.
        /// </summary>
        private void txtBaniOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmBaniOrgaList frmOrgaList = new FrmBaniOrgaList();
            frmOrgaList.ShowNewButton();
            frmOrgaList.ShowDialog();
            if (frmOrgaList.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个动迁单位!");
            }
            else
            {
                if (txtBaniOrga.Text != frmOrgaList.OrgaNames)
                {
                    txtbaniPersonMain.Text = "";
                    txtbaniPersonMain.Tag = "";
                    txtbaniPerson.Text = "";
                    txtbaniPerson.Tag = "";
                }
                txtBaniOrga.Text = frmOrgaList.OrgaNames;
                txtBaniOrga.Tag = frmOrgaList.OrgaIds;
            }
        }

        /// <summary>
        /// The person list is filtered by the chosen organization's id taken from Tag, so an
        /// organization must be picked first; only one leader is accepted.
        /// </summary>
        private void txtbaniPersonMain_ButtonClick(object sender, EventArgs e)
        {
            if (txtBaniOrga.Tag == null || txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
            }
            else
            {
                FrmBaniOrgaPersonList frmList = new FrmBaniOrgaPersonList(txtBaniOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowDialog();
                if (frmList.PersonNames.Split('|').Length > 1)
                {
                    MsgHelper.WarnMSG("动迁负责人只能选一个!");
                }
                else
                {
                    txtbaniPersonMain.Text = frmList.PersonNames;
                    txtbaniPersonMain.Tag = frmList.PersonIds;
                }
            }
        }

        /// <summary>
        /// Staff allow several picks and show the extra borrow button. The returned ids become the
        /// part after '|' in sBaniPersonId on save, and GetProgram reads them back by splitting on
        /// ','.
        /// </summary>
        private void txtbaniPerson_ButtonClick(object sender, EventArgs e)
        {
            if (txtBaniOrga.Tag == null || txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
            }
            else
            {
                FrmBaniOrgaPersonList frmList = new FrmBaniOrgaPersonList(txtBaniOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowBorrowBtn();
                frmList.ShowDialog();
                txtbaniPerson.Text = frmList.PersonNames;
                txtbaniPerson.Tag = frmList.PersonIds;
            }
        }

        /// <summary>
        /// Same single-pick rule as the relocation organization; the evaluation leader and staff
        /// are cleared when the name changes.
        /// </summary>
        private void txtEvaluateOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmEvaluateOrgaList frmOrgaList = new FrmEvaluateOrgaList();
            frmOrgaList.ShowNewButton();
            frmOrgaList.ShowDialog();
            if (frmOrgaList.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个评估单位!");
            }
            else
            {
                if (txtEvaluateOrga.Text != frmOrgaList.OrgaNames)
                {
                    txtEvaluatPersonMain.Text = "";
                    txtEvaluatPersonMain.Tag = "";
                    txtEvaluatPerson.Text = "";
                    txtEvaluatPerson.Tag = "";
                }
                txtEvaluateOrga.Text = frmOrgaList.OrgaNames;
                txtEvaluateOrga.Tag = frmOrgaList.OrgaIds;
            }
        }

        /// <summary>
        /// Evaluation leader: one pick from the person list of the chosen evaluation organization.
        /// </summary>
        private void txtEvaluatPersonMain_ButtonClick(object sender, EventArgs e)
        {
            if (txtEvaluateOrga.Tag == null || txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
            }
            else
            {
                FrmEvaluateOrgaPersonList frmList = new FrmEvaluateOrgaPersonList(txtEvaluateOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowDialog();
                if (frmList.PersonNames.Split('|').Length > 1)
                {
                    MsgHelper.WarnMSG("评估负责人只能选一个!");
                }
                else
                {
                    txtEvaluatPersonMain.Text = frmList.PersonNames;
                    txtEvaluatPersonMain.Tag = frmList.PersonIds;
                }
            }
        }

        /// <summary>
        /// Evaluation staff accept several picks, with no borrow button, and replace both Text and
        /// Tag.
        /// </summary>
        private void txtEvaluatPerson_ButtonClick(object sender, EventArgs e)
        {
            if (txtEvaluateOrga.Tag == null || txtEvaluateOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
            }
            else
            {
                FrmEvaluateOrgaPersonList frmList = new FrmEvaluateOrgaPersonList(txtEvaluateOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowDialog();
                txtEvaluatPerson.Text = frmList.PersonNames;
                txtEvaluatPerson.Tag = frmList.PersonIds;
            }
        }

        /// <summary>
        /// Single construction organization on the first tab; a change of name clears its person.
        /// </summary>
        private void txtconOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmConstructOrgaList frmOrgaList = new FrmConstructOrgaList();
            frmOrgaList.ShowNewButton();
            frmOrgaList.ShowDialog();
            if (frmOrgaList.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个施工单位!");
            }
            else
            {
                if (txtconOrga.Text != frmOrgaList.OrgaNames)
                {
                    txtConperson.Text = "";
                    txtConperson.Tag = "";
                }
                txtconOrga.Text = frmOrgaList.OrgaNames;
                txtconOrga.Tag = frmOrgaList.OrgaIds;
            }
        }

        /// <summary>
        /// One person from the chosen construction organization; the warning names the role 安全管理员.
        /// </summary>
        private void txtConperson_ButtonClick(object sender, EventArgs e)
        {
            if (txtconOrga.Tag == null || txtconOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择施工单位");
            }
            else
            {
                FrmConstructOrgaPersonList frmList = new FrmConstructOrgaPersonList(txtconOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowDialog();
                if (frmList.PersonNames.Split('|').Length > 1)
                {
                    MsgHelper.WarnMSG("安全管理员只能选一个!");
                }
                else
                {
                    txtConperson.Text = frmList.PersonNames;
                    txtConperson.Tag = frmList.PersonIds;
                }
            }
        }

        /// <summary>
        /// The two staging boxes on the construction tab only hold a choice until tsbNewConstruct
        /// copies it into a grid row; a change of organization clears the staged person.
        /// </summary>
        private void gTBConstructOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmConstructOrgaList frmOrgaList = new FrmConstructOrgaList();
            frmOrgaList.ShowNewButton();
            frmOrgaList.ShowDialog();
            if (frmOrgaList.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个施工单位!");
            }
            else
            {
                if (gTBConstructOrga.Text != frmOrgaList.OrgaNames)
                {
                    gTBConstructPerson.Text = "";
                    gTBConstructPerson.Tag = "";
                }
                gTBConstructOrga.Text = frmOrgaList.OrgaNames;
                gTBConstructOrga.Tag = frmOrgaList.OrgaIds;
            }
        }

        /// <summary>
        /// The person list is filtered by the staged organization's id; only one person is
        /// accepted.
        /// </summary>
        private void gTBConstructPerson_ButtonClick(object sender, EventArgs e)
        {
            if (gTBConstructOrga.Tag == null || gTBConstructOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择施工单位");
            }
            else
            {
                FrmConstructOrgaPersonList frmList = new FrmConstructOrgaPersonList(gTBConstructOrga.Tag.ToString());
                frmList.ShowNewButton();
                frmList.ShowDialog();
                if (frmList.PersonNames.Split('|').Length > 1)
                {
                    MsgHelper.WarnMSG("安全管理员只能选一个!");
                }
                else
                {
                    gTBConstructPerson.Text = frmList.PersonNames;
                    gTBConstructPerson.Tag = frmList.PersonIds;
                }
            }
        }

        #region

        /// <summary>
        /// 判定是否已经获得许可证
        /// </summary>
        private bool IsLicMain(string nprog)
        {
            // Returns true when the query yields a non-empty scalar, meaning a type-1 license row
            // with these conditions exists for the project. Each call opens and disposes its own
            // read connection.
            string sqlStr = "select nLicenseId from Biz_LicenseMain where  nLicType= 1 AND (sSubMan <> '' OR sSubMan IS NOT NULL) AND nProgramID = " + nprog;
            IDbOperator _DbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            bool result = _DbOper.QueryScalar(sqlStr) != string.Empty;
            _DbOper.Dispose();
            return result;
        }

        /// <summary>
        /// 判断是否有同名的项目
        /// </summary>
        /// <param name="sProgName"></param>
        /// <returns></returns>
        private bool IsHomonymy(string sProgName)
        {
            // Checks for an existing project with exactly this trimmed name. Single quotes are
            // doubled so that a name such as A'B stays inside the SQL literal.
            string sqlStr = "SELECT sPragramName FROM Biz_Program WHERE sPragramName = '" + sProgName.Trim().Replace("'", "''") + "'";
            IDbOperator _DbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            bool result = _DbOper.QueryScalar(sqlStr) != string.Empty;
            _DbOper.Dispose();
            return result;
        }
        /// <summary>
        /// 检查项目信息是否有填写
        /// </summary>
        /// <returns></returns>
        public bool CheckAddValue()
        {
            // Fields are checked in screen order, and the first failure shows its message and
            // returns false, so at most one problem is reported per click.
            if (String.IsNullOrEmpty(txtProgramName.Text.Trim()))
            {
                MsgHelper.InfoMSG("请输入项目名称");
                return false;
            }
            // The duplicate-name prompt applies only to add and copy, since an edited project
            // would otherwise match its own stored name. A YNMSG result of 2 cancels the save; any
            // other answer continues.
            if (IsHomonymy(txtProgramName.Text.Trim()) && (currentItemHandle == ItemHandle.添加 || currentItemHandle == ItemHandle.复制))
            {
                if (MsgHelper.YNMSG("已有同名项目存在，是否继续保存？", 1) == 2)
                {
                    return false;
                }
            }
            // Picker fields are checked through Tag, the id used on save, rather than through the
            // displayed name.
            if (txtRemoveOrga.Tag == null || txtRemoveOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择拆迁人");
                return false;
            }
            if (String.IsNullOrEmpty(txtPanDocu.Text.Trim()))
            {
                MsgHelper.InfoMSG("请输入计划批文");
                return false;
            }
            if (String.IsNullOrEmpty(txtDesinDocu.Text.Trim()))
            {
                MsgHelper.InfoMSG("请输入规划批文");
                return false;
            }
            if (txtBaniOrga.Tag == null || txtBaniOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁单位");
                return false;
            }
            // Both the leader and the staff ids are required, because they are packed together as
            // "leader|staff" on save.
            if (txtbaniPersonMain.Tag == null || txtbaniPersonMain.Tag.ToString() == string.Empty || txtbaniPerson.Tag == null||txtbaniPerson.Tag.ToString()==string.Empty)
            {
                MsgHelper.InfoMSG("请选择动迁负责人及动迁人员");
                return false;
            }
            if (cmbBaniType.SelectedIndex == -1)
            {
                MsgHelper.InfoMSG("请选择动迁方式");
                return false;
            }
            // Text fields checked without Trim accept a value made only of spaces, while the area
            // and period boxes are trimmed first.
            if (string.IsNullOrEmpty(txtTownVillage.Text))
            {
                MsgHelper.InfoMSG("请填写拆迁地点");
                return false;
            }
            if (String.IsNullOrEmpty(txtAllArea.Text.Trim()))
            {
                MsgHelper.InfoMSG("请填写用地面积");
                return false;
            }
            else
            {
                // decimal.Parse serves only as a check here; the save parses the box text again,
                // so both places must accept the same input.
                try
                {
                    decimal.Parse(txtAllArea.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【用地面积】输入有误，面积只能是数字");
                    return false;
                }
            }
            if (String.IsNullOrEmpty(txtUseArea.Text.Trim()))
            {
                MsgHelper.InfoMSG("请填写拟拆面积");
                return false;
            }
            else
            {
                try
                {
                    decimal.Parse(txtUseArea.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【拟拆面积】输入有误，面积只能是数字");
                    return false;
                }
            }
            if (string.IsNullOrEmpty(txtsAreaEast.Text))
            {
                MsgHelper.InfoMSG("请填写东至范围");
                return false;
            }
            if (string.IsNullOrEmpty(txtsAreaWest.Text))
            {
                MsgHelper.InfoMSG("请填写西至范围");
                return false;
            }
            if (string.IsNullOrEmpty(txtsAreaSouth.Text))
            {
                MsgHelper.InfoMSG("请填写南至范围");
                return false;
            }
            if (string.IsNullOrEmpty(txtsAreaNouth.Text))
            {
                MsgHelper.InfoMSG("请填写北至范围");
                return false;
            }
            if (string.IsNullOrEmpty(txtCrossYear.Text))
            {
                MsgHelper.InfoMSG("请填写过度期限");
                return false;
            }
            else
            {
                try
                {
                    decimal.Parse(txtCrossYear.Text.Trim());
                }
                catch
                {
                    MsgHelper.WarnMSG("【过度期限】输入有误，只能输入是数字");
                    return false;
                }
            }
            // The pickers are compared as full DateTime values, and equal values pass.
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
            // Both loops skip the last row, which is the totals row, and the last column, the
            // memo, which may stay empty. With three item rows and seven columns, i runs from 0 to
            // 2 and j from 0 to 5. The message gives the 1-based row number and the column header.
            for (int i = 0; i < dgvPersonItem.Rows.Count - 1; i++)
            {
                for (int j = 0; j < dgvPersonItem.Columns.Count - 1; j++)
                {
                    if (dgvPersonItem.Rows[i].Cells[j].Value == null || dgvPersonItem.Rows[i].Cells[j].Value.ToString().Trim() == string.Empty)
                    {
                        MsgHelper.InfoMSG("私人住宅：第" + (i + 1) + "行“" + dgvPersonItem.Columns[j].HeaderText.Trim() + "”不能为空!");
                        return false;
                    }
                }
            }
            // Same check for the organization grid, whose ten columns give j from 0 to 8 and leave
            // orgasMemo optional.
            for (int i = 0; i < dgvOrgItem.Rows.Count - 1; i++)
            {
                for (int j = 0; j < dgvOrgItem.Columns.Count - 1; j++)
                {
                    if (dgvOrgItem.Rows[i].Cells[j].Value == null || dgvOrgItem.Rows[i].Cells[j].Value.ToString().Trim() == string.Empty)
                    {
                        MsgHelper.InfoMSG("单位房屋：第" + (i + 1) + "行“" + dgvOrgItem.Columns[j].HeaderText.Trim() + "”不能为空!");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 更新项目基本信息之后的相关操作
        /// </summary>
        public void Biz_ProgramModify()
        {
            // Builds the changes into the dataset fields loaded by GetProgram and writes all four
            // tables in one transaction. bNewField records whether rProgram still has to be added
            // to its table.
            bool bNewField = false;
            Biz_Program.Biz_ProgramRow rProgram = null;

            //项目ID
            if (!string.IsNullOrEmpty(nProgramId))
            {
                // The row is looked up in the dataset GetProgram filled. In add mode the id is
                // empty, so the lookup is skipped and rProgram stays null.
                rProgram = biz_Program._Biz_Program.FindBynProgramId(Convert.ToDecimal(nProgramId));
            }
            // A key is fetched on every save, but it is used only when a new project row is
            // created below.
            int n = int.Parse(BizComFunction.GetKey(biz_Program._Biz_Program.nProgramIdColumn.ColumnName, biz_Program._Biz_Program.TableName));
            // Copy creates a new row even though the source row was found, so the source project
            // is left untouched.
            if (rProgram == null || currentItemHandle == ItemHandle.添加 ||  currentItemHandle == ItemHandle.复制)
            {
                bNewField = true;
                rProgram = biz_Program._Biz_Program.NewBiz_ProgramRow();
                rProgram.nProgramId = Convert.ToDecimal(n);
                rProgram.bSavedOfLic = 0;
                rProgram.bSavedOfAccept = 0;
                rProgram.bVoid = 1;
            }
            // Header fields are written unless the project is licensed and the mode is plain 修改,
            // which is also the case Load makes read-only.
            if (!IsLicMain(nProgramId) || currentItemHandle == ItemHandle.Admin修改 || currentItemHandle == ItemHandle.复制)
            {
                // Contact fields are packed with "$$$$" in the order GetProgram splits them: name,
                // phone, mobile.
                rProgram.sProgram = txtsJinBanRen.Text.Trim() + "$$$$" + txtsJBRTel.Text.Trim() + "$$$$" + txtsJBRGoMobile.Text.Trim();
                rProgram.sPragramName = txtProgramName.Text;
                // Picker ids come from Tag. CheckAddValue has already required them to be
                // non-empty, and a non-numeric Tag would throw in Convert.ToDecimal.
                rProgram.nRemoveOrgaId = Convert.ToDecimal(txtRemoveOrga.Tag.ToString());
                rProgram.sPanDocu = txtPanDocu.Text;
                rProgram.sDesinDocu = txtDesinDocu.Text;
                rProgram.sUseDocu = txtUseDocu.Text;
                rProgram.nBaniOrgaId = Convert.ToDecimal(txtBaniOrga.Tag.ToString());
                // A null leader or staff Tag throws in ToString, and the value falls back to a
                // bare "|", keeping the packed shape GetProgram expects.
                try
                {
                    rProgram.sBaniPersonId = txtbaniPersonMain.Tag.ToString() + "|" + txtbaniPerson.Tag.ToString();
                }
                catch
                {
                    rProgram.sBaniPersonId = "|";
                }

                // The combo index is stored in dblConstructFee, and GetProgram reads it back as
                // SelectedIndex.
                rProgram.dblConstructFee = Convert.ToDecimal(cmbBaniType.SelectedIndex);
                rProgram.sTownVillage = txtTownVillage.Text;
                // sPragWhere receives the same text as sTownVillage; its own box is hidden in the
                // designer.
                rProgram.sPragWhere = txtTownVillage.Text;
                // An empty box is saved as 0. Otherwise decimal.Parse accepts surrounding spaces,
                // which matches the trimmed check in CheckAddValue.
                rProgram.dblAllArea = txtAllArea.Text == string.Empty ? 0 : decimal.Parse(txtAllArea.Text);
                rProgram.dblUseArea = txtUseArea.Text == string.Empty ? 0 : decimal.Parse(txtUseArea.Text);
                rProgram.sAreaEast = txtsAreaEast.Text;
                rProgram.sAreaWest = txtsAreaWest.Text;
                rProgram.sAreaSouth = txtsAreaSouth.Text;
                rProgram.sAreaNouth = txtsAreaNouth.Text;
                rProgram.dblCrossYear = txtCrossYear.Text == string.Empty ? 0 : decimal.Parse(txtCrossYear.Text);
            }
            // The row joins the table only after all its fields are set, so the Update below
            // inserts it complete.
            if (bNewField)
            {
                biz_Program._Biz_Program.AddBiz_ProgramRow(rProgram);
            }
            //私人住宅
            int n1 = int.Parse(BizComFunction.GetKey(biz_ProgramPersonItem._Biz_ProgramPersonItem.nItemIdColumn.ColumnName, biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName));
            // n1 is the first id for new person rows and grows by one per inserted row. A -100 Tag
            // row is only a marker: a new DataRow is built from the cells and tied to
            // rProgram.nProgramId, so new and copied projects link to their own id. Other rows are
            // found by nItemId in the loaded dataset and overwritten from the cells. Rows.Count -
            // 1 excludes the totals row.
            for (int i = 0; i < dgvPersonItem.Rows.Count - 1; i++)
            {
                if (((Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dgvPersonItem.Rows[i].Tag).nItemId == -100)
                {
                    Biz_ProgramPersonItem.Biz_ProgramPersonItemRow add_PersonItem = biz_ProgramPersonItem._Biz_ProgramPersonItem.NewBiz_ProgramPersonItemRow();
                    add_PersonItem.nItemId = n1;
                    add_PersonItem.nProgramID = Convert.ToDecimal(rProgram.nProgramId);
                    add_PersonItem.sCounty = dgvPersonItem.Rows[i].Cells[0].Value.ToString();
                    add_PersonItem.sTown = dgvPersonItem.Rows[i].Cells[1].Value.ToString();
                    add_PersonItem.sVillage = dgvPersonItem.Rows[i].Cells[2].Value.ToString();
                    add_PersonItem.nDoorNum = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[3].Value);
                    add_PersonItem.dblArea = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[4].Value);
                    // The combo cell is expected to hold the type id, which ComboTextToValue
                    // ensures after an edit.
                    add_PersonItem.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvPersonItem.Rows[i].Cells[5]).Value);
                    // Memo is the one column CheckAddValue does not require, so a null cell is
                    // saved as an empty string.
                    add_PersonItem.sMemo = dgvPersonItem.Rows[i].Cells[6].Value == null ? "" : dgvPersonItem.Rows[i].Cells[6].Value.ToString();

                    biz_ProgramPersonItem._Biz_ProgramPersonItem.AddBiz_ProgramPersonItemRow(add_PersonItem);
                    n1++;
                }
                else
                {
                    Biz_ProgramPersonItem.Biz_ProgramPersonItemRow upd_PersonItem = biz_ProgramPersonItem._Biz_ProgramPersonItem.FindBynItemId(((Biz_ProgramPersonItem.Biz_ProgramPersonItemRow)dgvPersonItem.Rows[i].Tag).nItemId);
                    upd_PersonItem.sCounty = dgvPersonItem.Rows[i].Cells[0].Value.ToString();
                    upd_PersonItem.sTown = dgvPersonItem.Rows[i].Cells[1].Value.ToString();
                    upd_PersonItem.sVillage = dgvPersonItem.Rows[i].Cells[2].Value.ToString();
                    upd_PersonItem.nDoorNum = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[3].Value);
                    upd_PersonItem.dblArea = Convert.ToDecimal(dgvPersonItem.Rows[i].Cells[4].Value);
                    upd_PersonItem.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvPersonItem.Rows[i].Cells[5]).Value);
                    upd_PersonItem.sMemo = dgvPersonItem.Rows[i].Cells[6].Value == null ? "" : dgvPersonItem.Rows[i].Cells[6].Value.ToString();
                }
            }
            //单位土地房屋
            int n2 = int.Parse(BizComFunction.GetKey(biz_ProgramOrgaItem._Biz_ProgramOrgaItem.nItemIdColumn.ColumnName, biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName));
            // Same insert-or-update scheme for the organization grid, with n2 as the running id
            // for new rows.
            for (int i = 0; i < dgvOrgItem.Rows.Count - 1; i++)
            {
                if (((Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dgvOrgItem.Rows[i].Tag).nItemId == -100)
                {
                    Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow add_OrgaItem = biz_ProgramOrgaItem._Biz_ProgramOrgaItem.NewBiz_ProgramOrgaItemRow();
                    add_OrgaItem.nItemId = n2;
                    add_OrgaItem.nProgramID = Convert.ToDecimal(rProgram.nProgramId);
                    add_OrgaItem.sGroundUsingOrga = dgvOrgItem.Rows[i].Cells[0].Value.ToString();
                    add_OrgaItem.sCounty = dgvOrgItem.Rows[i].Cells[1].Value.ToString();
                    add_OrgaItem.sTown = dgvOrgItem.Rows[i].Cells[2].Value.ToString();
                    add_OrgaItem.sVillage = dgvOrgItem.Rows[i].Cells[3].Value.ToString();
                    add_OrgaItem.nGroundLevel = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[4]).Value);
                    add_OrgaItem.dblAllArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[5].Value);
                    add_OrgaItem.dblUseArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[6].Value);
                    add_OrgaItem.sCertificateNo = dgvOrgItem.Rows[i].Cells[7].Value.ToString();
                    add_OrgaItem.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[8]).Value);
                    add_OrgaItem.sMemo = dgvOrgItem.Rows[i].Cells[9].Value == null ? "" : dgvOrgItem.Rows[i].Cells[9].Value.ToString();

                    biz_ProgramOrgaItem._Biz_ProgramOrgaItem.AddBiz_ProgramOrgaItemRow(add_OrgaItem);
                    n2++;
                }
                else
                {
                    Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow upd_OrgaItem = biz_ProgramOrgaItem._Biz_ProgramOrgaItem.FindBynItemId(((Biz_ProgramOrgaItem.Biz_ProgramOrgaItemRow)dgvOrgItem.Rows[i].Tag).nItemId);
                    upd_OrgaItem.sGroundUsingOrga = dgvOrgItem.Rows[i].Cells[0].Value.ToString();
                    upd_OrgaItem.sCounty = dgvOrgItem.Rows[i].Cells[1].Value.ToString();
                    upd_OrgaItem.sTown = dgvOrgItem.Rows[i].Cells[2].Value.ToString();
                    upd_OrgaItem.sVillage = dgvOrgItem.Rows[i].Cells[3].Value.ToString();
                    upd_OrgaItem.nGroundLevel = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[4]).Value);
                    upd_OrgaItem.dblAllArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[5].Value);
                    upd_OrgaItem.dblUseArea = Convert.ToDecimal(dgvOrgItem.Rows[i].Cells[6].Value);
                    upd_OrgaItem.sCertificateNo = dgvOrgItem.Rows[i].Cells[7].Value.ToString();
                    upd_OrgaItem.nExpiationType = Convert.ToDecimal(((DataGridViewComboBoxCell)dgvOrgItem.Rows[i].Cells[8]).Value);
                    upd_OrgaItem.sMemo = dgvOrgItem.Rows[i].Cells[9].Value == null ? "" : dgvOrgItem.Rows[i].Cells[9].Value.ToString();
                }
            }
            //施工单位及管理员
            int n3 = int.Parse(BizComFunction.GetKey(biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.nIdColumn.ColumnName, biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName));
            // All rows are visited because this grid has no totals row. Only -100 rows are
            // inserted, with ids counting up from n3. Existing construction rows have no editable
            // cells, and their deletions were already marked on the dataset.
            for (int i = 0; i < dgvConstructOrgas.Rows.Count; i++)
            {
                if (((Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow)dgvConstructOrgas.Rows[i].Tag).nId == -100)
                {
                    Biz_ProgramConstructOrgas.Biz_ProgramConstructOrgasRow add_ConstructOrgas = biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.NewBiz_ProgramConstructOrgasRow();
                    add_ConstructOrgas.nId = n3;
                    add_ConstructOrgas.nProgramId = rProgram.nProgramId;
                    add_ConstructOrgas.nOrgaId = Convert.ToDecimal(dgvConstructOrgas.Rows[i].Cells[0].Tag);
                    add_ConstructOrgas.nPersonId = Convert.ToDecimal(dgvConstructOrgas.Rows[i].Cells[1].Tag);
                    biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.AddBiz_ProgramConstructOrgasRow(add_ConstructOrgas);
                    n3++;
                }
            }

            // The four datasets are updated inside one transaction in this order: project, person
            // items, organization items, construction rows. The && chain stops at the first failed
            // Update, and the outcome, bState, is what EndTransaction receives.
            IDbOperator _DbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Update, CommonVariable.ConnectionString);
            _DbOper.BeginTransaction(false);
            bool bState = _DbOper.Update(biz_Program, biz_Program._Biz_Program.TableName) &&
                          _DbOper.Update(biz_ProgramPersonItem, biz_ProgramPersonItem._Biz_ProgramPersonItem.TableName) &&
                          _DbOper.Update(biz_ProgramOrgaItem, biz_ProgramOrgaItem._Biz_ProgramOrgaItem.TableName) &&
                          _DbOper.Update(biz_ProgramConstructOrgas, biz_ProgramConstructOrgas._Biz_ProgramConstructOrgas.TableName);


            if (bState)
            {
                // Only the modify modes rename related files. Each file name is rebuilt as
                // yyyy-MM-dd from the eight-digit dDate, an underscore, the new project name with
                // its quotes doubled, an underscore, and a suffix chosen by the license type: 1
                // gives 许可证正常手续 and 2 gives 许可证延期手续.
                if (currentItemHandle == ItemHandle.修改 || currentItemHandle == ItemHandle.Admin修改)
                {
                    //修改项目名
                    string sUpdate_LicFileName = @"UPDATE Biz_LicFileListMain 
                                                      SET sFileName = SUBSTRING(CAST(dDate AS NVARCHAR(8)),1,4) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR                                                                                   (8)),5,2) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR(8)),7,2)	+ '_' + '" + txtProgramName.Text.Trim().Replace("'", "''") + @"' + '_' +CASE 
                                                            WHEN nLicType = 1 THEN '许可证正常手续'
                                                            WHEN nLicType = 2 THEN '许可证延期手续'
                                                            END
                                                            WHERE nProgId = " + nProgramId;
                    // Acceptance items get the same pattern, with nAccpetType 1 giving 整体验收 and 2
                    // giving 分块验收.
                    string sUpdate_AcceptFileName = @"UPDATE Biz_AcceptItem 
                                                      SET sFileName = SUBSTRING(CAST(dDate AS NVARCHAR(8)),1,4) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR                                                                                   (8)),5,2) + '-' + SUBSTRING(CAST(dDate AS NVARCHAR(8)),7,2)	+ '_' + '" + txtProgramName.Text.Trim().Replace("'", "''") + @"' + '_' +CASE 
                                                            WHEN nAccpetType = 1 THEN '整体验收'
                                                            WHEN nAccpetType = 2 THEN '分块验收'
                                                            END
                                                            WHERE nProgId = " + nProgramId;
                    // Both statements run on the same operator inside the open transaction, after
                    // the dataset updates.
                    _DbOper.ExcuteCommands(sUpdate_LicFileName, sUpdate_AcceptFileName);
                }
            }
            // EndTransaction is called with bState on both the success and the failure path,
            // before the connection is disposed.
            _DbOper.EndTransaction(bState);
            _DbOper.Dispose();
            // Success closes the dialog with OK for the caller; on failure the form stays open
            // with the user's input.
            if (bState)
            {
                MsgHelper.InfoMSG("保存成功!");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("保存失败!");
            }
        }

        /// <summary>
        /// 统计面积
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="ColumnIndex"></param>
        /// <returns></returns>
        private decimal StatArea(DataGridView dgv, int ColumnIndex)
        {
            // Sums one column over every row except the last, the totals row. As a side effect,
            // empty or null cells are overwritten with 0m, which raises CellValueChanged. Example:
            // cells "2", empty and "3.5" get 0 written into the middle cell and give a sum of 5.5.
            decimal sum_Area = 0;
            for (int i = 0; i < dgv.Rows.Count - 1; i++)
            {
                if (dgv.Rows[i].Cells[ColumnIndex].Value == null || dgv.Rows[i].Cells[ColumnIndex].Value.ToString() == "")
                {
                    dgv.Rows[i].Cells[ColumnIndex].Value = 0m;
                }
                // Convert.ToDecimal reads the cell text, which CellValidating has already limited
                // to parseable numbers in these columns.
                sum_Area += Convert.ToDecimal(dgv.Rows[i].Cells[ColumnIndex].Value);
            }
            return sum_Area;
        }
        #endregion

        /// <summary>
        /// 设置为不保存
        /// </summary>
        public void SetUnSave()
        {
            // Public read-only view for callers. It applies the same locking as Load's licensed
            // branch, except that btnOK is hidden instead of disabled.
            toolStrip1.Enabled = false;
            toolStrip2.Enabled = false;
            toolStrip3.Enabled =false;
            gTBConstructOrga.Enabled = false;
            gTBConstructPerson.Enabled = false;

            foreach (Control item in tabPage1.Controls)
            {
                if (item is TextBox)
                {
                    ((TextBox)item).ReadOnly = true;
                    ((TextBox)item).BackColor = Color.White;
                }
                if (item is GridTextBox)
                {
                    ((GridTextBox)item).BackColor = Color.White;
                    ((GridTextBox)item).Style = GridTextBoxStyle.Default;
                }
                if (item is DateTimePicker)
                {
                    ((DateTimePicker)item).Enabled = false;
                }
            }

            cmbBaniType.Enabled = false;

            dgvPersonItem.ReadOnly = true;
            dgvOrgItem.ReadOnly = true;
            btnOK.Visible = false;
        }

        public void SetDates(string nid)
        {
            nFileMainid = nid;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The container holds the components created with it in InitializeComponent, here the two
        /// binding sources, and is disposed with the form before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The item grids keep AllowUserToAddRows at its default,
        /// which provides the placeholder row used as the totals row, while the construction and
        /// license-date grids turn it off. The column order in each grid fixes the cell indices
        /// used throughout, and cmbBaniType's two items fix the index stored in dblConstructFee.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtsJBRGoMobile = new System.Windows.Forms.TextBox();
            this.lblProgName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRemoveOrga = new System.Windows.Forms.Label();
            this.txtsJBRTel = new System.Windows.Forms.TextBox();
            this.txtProgramName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAllArea = new System.Windows.Forms.Label();
            this.txtsJinBanRen = new System.Windows.Forms.TextBox();
            this.lblAllArea2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBreakDate = new System.Windows.Forms.Label();
            this.cmbBaniType = new System.Windows.Forms.ComboBox();
            this.lblMoveDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpCQStart = new System.Windows.Forms.DateTimePicker();
            this.txtsProg = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblsprog = new System.Windows.Forms.Label();
            this.dtpCQEnd = new System.Windows.Forms.DateTimePicker();
            this.lblCrossYear2 = new System.Windows.Forms.Label();
            this.dtpBQStart = new System.Windows.Forms.DateTimePicker();
            this.txtCrossYear = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lblCrossYear = new System.Windows.Forms.Label();
            this.dtpBQEnd = new System.Windows.Forms.DateTimePicker();
            this.lblDateInfo = new System.Windows.Forms.Label();
            this.lblEast = new System.Windows.Forms.Label();
            this.txtUseArea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtsAreaEast = new System.Windows.Forms.TextBox();
            this.lblUseArea2 = new System.Windows.Forms.Label();
            this.lblWest = new System.Windows.Forms.Label();
            this.lblUseArea = new System.Windows.Forms.Label();
            this.txtsAreaWest = new System.Windows.Forms.TextBox();
            this.txtPragWhere = new System.Windows.Forms.TextBox();
            this.lblSouth = new System.Windows.Forms.Label();
            this.txtTownVillage = new System.Windows.Forms.TextBox();
            this.txtsAreaSouth = new System.Windows.Forms.TextBox();
            this.lblPragWhere = new System.Windows.Forms.Label();
            this.lblNorth = new System.Windows.Forms.Label();
            this.lblTownVillage = new System.Windows.Forms.Label();
            this.txtsAreaNouth = new System.Windows.Forms.TextBox();
            this.lablAreainfo = new System.Windows.Forms.Label();
            this.txtRemoveOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtAllArea = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
            this.txtBaniOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtConperson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblBaniOrga = new System.Windows.Forms.Label();
            this.lblConPerson = new System.Windows.Forms.Label();
            this.lblbaniPerson = new System.Windows.Forms.Label();
            this.txtconOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtbaniPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblConOrga = new System.Windows.Forms.Label();
            this.txtbaniPersonMain = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtUseDocu = new System.Windows.Forms.TextBox();
            this.lblbaniPersonMain = new System.Windows.Forms.Label();
            this.lblUseDocu = new System.Windows.Forms.Label();
            this.txtEvaluateOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.txtDesinDocu = new System.Windows.Forms.TextBox();
            this.lblEvaluateOrga = new System.Windows.Forms.Label();
            this.txtPanDocu = new System.Windows.Forms.TextBox();
            this.lblEvaluatPerson = new System.Windows.Forms.Label();
            this.lblPanDocu = new System.Windows.Forms.Label();
            this.txtEvaluatPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblDesinDocu = new System.Windows.Forms.Label();
            this.txtEvaluatPersonMain = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblEvaluatPersonMain = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvPersonItem = new System.Windows.Forms.DataGridView();
            this.sCounty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sTown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sVillage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nDoorNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dblArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nExpiationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgvOrgItem = new System.Windows.Forms.DataGridView();
            this.sGroundUsingOrga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasCounty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasTown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgasVillage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nGroundLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dblAllArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dblUseArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sCertificateNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.organExpiationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.orgasMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbNew_Company = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvConstructOrgas = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gTBConstructPerson = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.gTBConstructOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbNewConstruct = new System.Windows.Forms.ToolStripButton();
            this.tsbDelConstruct = new System.Windows.Forms.ToolStripButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dgvLicDateList = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bsExpiationType = new System.Windows.Forms.BindingSource(this.components);
            this.bsGroundLevel = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonItem)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgItem)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructOrgas)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicDateList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExpiationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGroundLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(792, 397);
            this.panel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(792, 365);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtsJBRGoMobile);
            this.tabPage1.Controls.Add(this.lblProgName);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lblRemoveOrga);
            this.tabPage1.Controls.Add(this.txtsJBRTel);
            this.tabPage1.Controls.Add(this.txtProgramName);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lblAllArea);
            this.tabPage1.Controls.Add(this.txtsJinBanRen);
            this.tabPage1.Controls.Add(this.lblAllArea2);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.lblBreakDate);
            this.tabPage1.Controls.Add(this.cmbBaniType);
            this.tabPage1.Controls.Add(this.lblMoveDate);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dtpCQStart);
            this.tabPage1.Controls.Add(this.txtsProg);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.lblsprog);
            this.tabPage1.Controls.Add(this.dtpCQEnd);
            this.tabPage1.Controls.Add(this.lblCrossYear2);
            this.tabPage1.Controls.Add(this.dtpBQStart);
            this.tabPage1.Controls.Add(this.txtCrossYear);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.lblCrossYear);
            this.tabPage1.Controls.Add(this.dtpBQEnd);
            this.tabPage1.Controls.Add(this.lblDateInfo);
            this.tabPage1.Controls.Add(this.lblEast);
            this.tabPage1.Controls.Add(this.txtUseArea);
            this.tabPage1.Controls.Add(this.txtsAreaEast);
            this.tabPage1.Controls.Add(this.lblUseArea2);
            this.tabPage1.Controls.Add(this.lblWest);
            this.tabPage1.Controls.Add(this.lblUseArea);
            this.tabPage1.Controls.Add(this.txtsAreaWest);
            this.tabPage1.Controls.Add(this.txtPragWhere);
            this.tabPage1.Controls.Add(this.lblSouth);
            this.tabPage1.Controls.Add(this.txtTownVillage);
            this.tabPage1.Controls.Add(this.txtsAreaSouth);
            this.tabPage1.Controls.Add(this.lblPragWhere);
            this.tabPage1.Controls.Add(this.lblNorth);
            this.tabPage1.Controls.Add(this.lblTownVillage);
            this.tabPage1.Controls.Add(this.txtsAreaNouth);
            this.tabPage1.Controls.Add(this.lablAreainfo);
            this.tabPage1.Controls.Add(this.txtRemoveOrga);
            this.tabPage1.Controls.Add(this.txtAllArea);
            this.tabPage1.Controls.Add(this.txtBaniOrga);
            this.tabPage1.Controls.Add(this.txtConperson);
            this.tabPage1.Controls.Add(this.lblBaniOrga);
            this.tabPage1.Controls.Add(this.lblConPerson);
            this.tabPage1.Controls.Add(this.lblbaniPerson);
            this.tabPage1.Controls.Add(this.txtconOrga);
            this.tabPage1.Controls.Add(this.txtbaniPerson);
            this.tabPage1.Controls.Add(this.lblConOrga);
            this.tabPage1.Controls.Add(this.txtbaniPersonMain);
            this.tabPage1.Controls.Add(this.txtUseDocu);
            this.tabPage1.Controls.Add(this.lblbaniPersonMain);
            this.tabPage1.Controls.Add(this.lblUseDocu);
            this.tabPage1.Controls.Add(this.txtEvaluateOrga);
            this.tabPage1.Controls.Add(this.txtDesinDocu);
            this.tabPage1.Controls.Add(this.lblEvaluateOrga);
            this.tabPage1.Controls.Add(this.txtPanDocu);
            this.tabPage1.Controls.Add(this.lblEvaluatPerson);
            this.tabPage1.Controls.Add(this.lblPanDocu);
            this.tabPage1.Controls.Add(this.txtEvaluatPerson);
            this.tabPage1.Controls.Add(this.lblDesinDocu);
            this.tabPage1.Controls.Add(this.txtEvaluatPersonMain);
            this.tabPage1.Controls.Add(this.lblEvaluatPersonMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(784, 340);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "项目基本信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtsJBRGoMobile
            // 
            this.txtsJBRGoMobile.Location = new System.Drawing.Point(598, 31);
            this.txtsJBRGoMobile.Name = "txtsJBRGoMobile";
            this.txtsJBRGoMobile.Size = new System.Drawing.Size(180, 21);
            this.txtsJBRGoMobile.TabIndex = 71;
            // 
            // lblProgName
            // 
            this.lblProgName.AutoSize = true;
            this.lblProgName.Location = new System.Drawing.Point(6, 12);
            this.lblProgName.Name = "lblProgName";
            this.lblProgName.Size = new System.Drawing.Size(53, 12);
            this.lblProgName.TabIndex = 2;
            this.lblProgName.Text = "项目名称";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(540, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 70;
            this.label4.Text = "手机";
            // 
            // lblRemoveOrga
            // 
            this.lblRemoveOrga.AutoSize = true;
            this.lblRemoveOrga.Location = new System.Drawing.Point(539, 9);
            this.lblRemoveOrga.Name = "lblRemoveOrga";
            this.lblRemoveOrga.Size = new System.Drawing.Size(41, 12);
            this.lblRemoveOrga.TabIndex = 0;
            this.lblRemoveOrga.Text = "拆迁人";
            // 
            // txtsJBRTel
            // 
            this.txtsJBRTel.Location = new System.Drawing.Point(332, 31);
            this.txtsJBRTel.Name = "txtsJBRTel";
            this.txtsJBRTel.Size = new System.Drawing.Size(180, 21);
            this.txtsJBRTel.TabIndex = 69;
            // 
            // txtProgramName
            // 
            this.txtProgramName.Location = new System.Drawing.Point(66, 7);
            this.txtProgramName.Name = "txtProgramName";
            this.txtProgramName.Size = new System.Drawing.Size(180, 21);
            this.txtProgramName.TabIndex = 0;
            this.txtProgramName.TextChanged += new System.EventHandler(this.txtProgramName_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(271, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 68;
            this.label3.Text = "联系电话";
            // 
            // lblAllArea
            // 
            this.lblAllArea.AutoSize = true;
            this.lblAllArea.Location = new System.Drawing.Point(6, 268);
            this.lblAllArea.Name = "lblAllArea";
            this.lblAllArea.Size = new System.Drawing.Size(53, 12);
            this.lblAllArea.TabIndex = 4;
            this.lblAllArea.Text = "用地面积";
            // 
            // txtsJinBanRen
            // 
            this.txtsJinBanRen.Location = new System.Drawing.Point(66, 31);
            this.txtsJinBanRen.Name = "txtsJinBanRen";
            this.txtsJinBanRen.Size = new System.Drawing.Size(180, 21);
            this.txtsJinBanRen.TabIndex = 67;
            // 
            // lblAllArea2
            // 
            this.lblAllArea2.AutoSize = true;
            this.lblAllArea2.Location = new System.Drawing.Point(164, 268);
            this.lblAllArea2.Name = "lblAllArea2";
            this.lblAllArea2.Size = new System.Drawing.Size(53, 12);
            this.lblAllArea2.TabIndex = 4;
            this.lblAllArea2.Text = "(平方米)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 66;
            this.label2.Text = "经办人";
            // 
            // lblBreakDate
            // 
            this.lblBreakDate.AutoSize = true;
            this.lblBreakDate.Location = new System.Drawing.Point(396, 317);
            this.lblBreakDate.Name = "lblBreakDate";
            this.lblBreakDate.Size = new System.Drawing.Size(53, 12);
            this.lblBreakDate.TabIndex = 8;
            this.lblBreakDate.Text = "拆迁期限";
            this.lblBreakDate.Visible = false;
            // 
            // cmbBaniType
            // 
            this.cmbBaniType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaniType.FormattingEnabled = true;
            this.cmbBaniType.Items.AddRange(new object[] {
            "委托动迁",
            "自行动迁"});
            this.cmbBaniType.Location = new System.Drawing.Point(548, 135);
            this.cmbBaniType.Name = "cmbBaniType";
            this.cmbBaniType.Size = new System.Drawing.Size(121, 20);
            this.cmbBaniType.TabIndex = 65;
            // 
            // lblMoveDate
            // 
            this.lblMoveDate.AutoSize = true;
            this.lblMoveDate.Location = new System.Drawing.Point(6, 317);
            this.lblMoveDate.Name = "lblMoveDate";
            this.lblMoveDate.Size = new System.Drawing.Size(53, 12);
            this.lblMoveDate.TabIndex = 10;
            this.lblMoveDate.Text = "搬迁期限\r\n";
            this.lblMoveDate.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(489, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "动迁方式";
            // 
            // dtpCQStart
            // 
            this.dtpCQStart.Location = new System.Drawing.Point(455, 313);
            this.dtpCQStart.Name = "dtpCQStart";
            this.dtpCQStart.Size = new System.Drawing.Size(150, 21);
            this.dtpCQStart.TabIndex = 24;
            this.dtpCQStart.Visible = false;
            // 
            // txtsProg
            // 
            this.txtsProg.Location = new System.Drawing.Point(332, 6);
            this.txtsProg.Name = "txtsProg";
            this.txtsProg.Size = new System.Drawing.Size(180, 21);
            this.txtsProg.TabIndex = 63;
            this.txtsProg.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(607, 317);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 13;
            this.label12.Text = "至";
            this.label12.Visible = false;
            // 
            // lblsprog
            // 
            this.lblsprog.AutoSize = true;
            this.lblsprog.Location = new System.Drawing.Point(271, 10);
            this.lblsprog.Name = "lblsprog";
            this.lblsprog.Size = new System.Drawing.Size(53, 12);
            this.lblsprog.TabIndex = 62;
            this.lblsprog.Text = "项目编号";
            this.lblsprog.Visible = false;
            // 
            // dtpCQEnd
            // 
            this.dtpCQEnd.Location = new System.Drawing.Point(627, 313);
            this.dtpCQEnd.Name = "dtpCQEnd";
            this.dtpCQEnd.Size = new System.Drawing.Size(151, 21);
            this.dtpCQEnd.TabIndex = 25;
            this.dtpCQEnd.Visible = false;
            // 
            // lblCrossYear2
            // 
            this.lblCrossYear2.AutoSize = true;
            this.lblCrossYear2.Location = new System.Drawing.Point(609, 267);
            this.lblCrossYear2.Name = "lblCrossYear2";
            this.lblCrossYear2.Size = new System.Drawing.Size(17, 12);
            this.lblCrossYear2.TabIndex = 61;
            this.lblCrossYear2.Text = "年";
            // 
            // dtpBQStart
            // 
            this.dtpBQStart.Location = new System.Drawing.Point(65, 313);
            this.dtpBQStart.Name = "dtpBQStart";
            this.dtpBQStart.Size = new System.Drawing.Size(150, 21);
            this.dtpBQStart.TabIndex = 22;
            this.dtpBQStart.Visible = false;
            // 
            // txtCrossYear
            // 
            this.txtCrossYear.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCrossYear.Location = new System.Drawing.Point(542, 262);
            this.txtCrossYear.Name = "txtCrossYear";
            this.txtCrossYear.Numeric = true;
            this.txtCrossYear.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtCrossYear.Size = new System.Drawing.Size(63, 21);
            this.txtCrossYear.TabIndex = 21;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(217, 317);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 16;
            this.label13.Text = "至";
            this.label13.Visible = false;
            // 
            // lblCrossYear
            // 
            this.lblCrossYear.AutoSize = true;
            this.lblCrossYear.Location = new System.Drawing.Point(495, 266);
            this.lblCrossYear.Name = "lblCrossYear";
            this.lblCrossYear.Size = new System.Drawing.Size(41, 12);
            this.lblCrossYear.TabIndex = 59;
            this.lblCrossYear.Text = "过渡期";
            // 
            // dtpBQEnd
            // 
            this.dtpBQEnd.Location = new System.Drawing.Point(237, 313);
            this.dtpBQEnd.Name = "dtpBQEnd";
            this.dtpBQEnd.Size = new System.Drawing.Size(150, 21);
            this.dtpBQEnd.TabIndex = 23;
            this.dtpBQEnd.Visible = false;
            // 
            // lblDateInfo
            // 
            this.lblDateInfo.AutoSize = true;
            this.lblDateInfo.Location = new System.Drawing.Point(6, 294);
            this.lblDateInfo.Name = "lblDateInfo";
            this.lblDateInfo.Size = new System.Drawing.Size(77, 12);
            this.lblDateInfo.TabIndex = 58;
            this.lblDateInfo.Text = "拆迁期限信息";
            this.lblDateInfo.Visible = false;
            // 
            // lblEast
            // 
            this.lblEast.AutoSize = true;
            this.lblEast.Location = new System.Drawing.Point(6, 239);
            this.lblEast.Name = "lblEast";
            this.lblEast.Size = new System.Drawing.Size(29, 12);
            this.lblEast.TabIndex = 18;
            this.lblEast.Text = "东至";
            // 
            // txtUseArea
            // 
            this.txtUseArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUseArea.Location = new System.Drawing.Point(294, 263);
            this.txtUseArea.Name = "txtUseArea";
            this.txtUseArea.Numeric = true;
            this.txtUseArea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtUseArea.Size = new System.Drawing.Size(93, 21);
            this.txtUseArea.TabIndex = 20;
            // 
            // txtsAreaEast
            // 
            this.txtsAreaEast.Location = new System.Drawing.Point(38, 235);
            this.txtsAreaEast.Name = "txtsAreaEast";
            this.txtsAreaEast.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaEast.TabIndex = 15;
            // 
            // lblUseArea2
            // 
            this.lblUseArea2.AutoSize = true;
            this.lblUseArea2.Location = new System.Drawing.Point(393, 267);
            this.lblUseArea2.Name = "lblUseArea2";
            this.lblUseArea2.Size = new System.Drawing.Size(53, 12);
            this.lblUseArea2.TabIndex = 56;
            this.lblUseArea2.Text = "(平方米)";
            // 
            // lblWest
            // 
            this.lblWest.AutoSize = true;
            this.lblWest.Location = new System.Drawing.Point(205, 239);
            this.lblWest.Name = "lblWest";
            this.lblWest.Size = new System.Drawing.Size(29, 12);
            this.lblWest.TabIndex = 20;
            this.lblWest.Text = "西至";
            // 
            // lblUseArea
            // 
            this.lblUseArea.AutoSize = true;
            this.lblUseArea.Location = new System.Drawing.Point(235, 267);
            this.lblUseArea.Name = "lblUseArea";
            this.lblUseArea.Size = new System.Drawing.Size(53, 12);
            this.lblUseArea.TabIndex = 55;
            this.lblUseArea.Text = "拟拆面积";
            // 
            // txtsAreaWest
            // 
            this.txtsAreaWest.Location = new System.Drawing.Point(237, 235);
            this.txtsAreaWest.Name = "txtsAreaWest";
            this.txtsAreaWest.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaWest.TabIndex = 16;
            // 
            // txtPragWhere
            // 
            this.txtPragWhere.Location = new System.Drawing.Point(65, 208);
            this.txtPragWhere.Name = "txtPragWhere";
            this.txtPragWhere.Size = new System.Drawing.Size(712, 21);
            this.txtPragWhere.TabIndex = 14;
            this.txtPragWhere.Visible = false;
            // 
            // lblSouth
            // 
            this.lblSouth.AutoSize = true;
            this.lblSouth.Location = new System.Drawing.Point(401, 239);
            this.lblSouth.Name = "lblSouth";
            this.lblSouth.Size = new System.Drawing.Size(29, 12);
            this.lblSouth.TabIndex = 22;
            this.lblSouth.Text = "南至";
            // 
            // txtTownVillage
            // 
            this.txtTownVillage.Location = new System.Drawing.Point(65, 182);
            this.txtTownVillage.Name = "txtTownVillage";
            this.txtTownVillage.Size = new System.Drawing.Size(712, 21);
            this.txtTownVillage.TabIndex = 13;
            // 
            // txtsAreaSouth
            // 
            this.txtsAreaSouth.Location = new System.Drawing.Point(433, 235);
            this.txtsAreaSouth.Name = "txtsAreaSouth";
            this.txtsAreaSouth.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaSouth.TabIndex = 17;
            // 
            // lblPragWhere
            // 
            this.lblPragWhere.AutoSize = true;
            this.lblPragWhere.Location = new System.Drawing.Point(5, 212);
            this.lblPragWhere.Name = "lblPragWhere";
            this.lblPragWhere.Size = new System.Drawing.Size(53, 12);
            this.lblPragWhere.TabIndex = 53;
            this.lblPragWhere.Text = "地点描述";
            this.lblPragWhere.Visible = false;
            // 
            // lblNorth
            // 
            this.lblNorth.AutoSize = true;
            this.lblNorth.Location = new System.Drawing.Point(595, 239);
            this.lblNorth.Name = "lblNorth";
            this.lblNorth.Size = new System.Drawing.Size(29, 12);
            this.lblNorth.TabIndex = 24;
            this.lblNorth.Text = "北至";
            // 
            // lblTownVillage
            // 
            this.lblTownVillage.AutoSize = true;
            this.lblTownVillage.Location = new System.Drawing.Point(5, 186);
            this.lblTownVillage.Name = "lblTownVillage";
            this.lblTownVillage.Size = new System.Drawing.Size(53, 12);
            this.lblTownVillage.TabIndex = 53;
            this.lblTownVillage.Text = "拆迁地点";
            // 
            // txtsAreaNouth
            // 
            this.txtsAreaNouth.Location = new System.Drawing.Point(627, 235);
            this.txtsAreaNouth.Name = "txtsAreaNouth";
            this.txtsAreaNouth.Size = new System.Drawing.Size(150, 21);
            this.txtsAreaNouth.TabIndex = 18;
            // 
            // lablAreainfo
            // 
            this.lablAreainfo.AutoSize = true;
            this.lablAreainfo.Location = new System.Drawing.Point(5, 164);
            this.lablAreainfo.Name = "lablAreainfo";
            this.lablAreainfo.Size = new System.Drawing.Size(77, 12);
            this.lablAreainfo.TabIndex = 52;
            this.lablAreainfo.Text = "拆迁范围信息";
            // 
            // txtRemoveOrga
            // 
            this.txtRemoveOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtRemoveOrga.DropDownGridWidth = 192;
            this.txtRemoveOrga.Filter = null;
            this.txtRemoveOrga.FilterHeader = null;
            this.txtRemoveOrga.Location = new System.Drawing.Point(598, 6);
            this.txtRemoveOrga.MaxDropDownItems = 8;
            this.txtRemoveOrga.MaxLength = 32767;
            this.txtRemoveOrga.MessageBlocked = false;
            this.txtRemoveOrga.Multiline = false;
            this.txtRemoveOrga.Name = "txtRemoveOrga";
            this.txtRemoveOrga.Numeric = false;
            this.txtRemoveOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtRemoveOrga.ReadOnly = true;
            this.txtRemoveOrga.SelectionLength = 0;
            this.txtRemoveOrga.SelectionStart = 0;
            this.txtRemoveOrga.Size = new System.Drawing.Size(180, 21);
            this.txtRemoveOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtRemoveOrga.TabIndex = 1;
            this.txtRemoveOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtRemoveOrga.ButtonClick += new System.EventHandler(this.txtRemoveOrga_ButtonClick);
            // 
            // txtAllArea
            // 
            this.txtAllArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAllArea.Location = new System.Drawing.Point(65, 264);
            this.txtAllArea.Name = "txtAllArea";
            this.txtAllArea.Numeric = true;
            this.txtAllArea.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtAllArea.Size = new System.Drawing.Size(93, 21);
            this.txtAllArea.TabIndex = 19;
            // 
            // txtBaniOrga
            // 
            this.txtBaniOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtBaniOrga.DropDownGridWidth = 192;
            this.txtBaniOrga.Filter = null;
            this.txtBaniOrga.FilterHeader = null;
            this.txtBaniOrga.Location = new System.Drawing.Point(66, 82);
            this.txtBaniOrga.MaxDropDownItems = 8;
            this.txtBaniOrga.MaxLength = 32767;
            this.txtBaniOrga.MessageBlocked = false;
            this.txtBaniOrga.Multiline = false;
            this.txtBaniOrga.Name = "txtBaniOrga";
            this.txtBaniOrga.Numeric = false;
            this.txtBaniOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtBaniOrga.ReadOnly = true;
            this.txtBaniOrga.SelectionLength = 0;
            this.txtBaniOrga.SelectionStart = 0;
            this.txtBaniOrga.Size = new System.Drawing.Size(230, 21);
            this.txtBaniOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtBaniOrga.TabIndex = 5;
            this.txtBaniOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtBaniOrga.ButtonClick += new System.EventHandler(this.txtBaniOrga_ButtonClick);
            // 
            // txtConperson
            // 
            this.txtConperson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConperson.DropDownGridWidth = 192;
            this.txtConperson.Filter = null;
            this.txtConperson.FilterHeader = null;
            this.txtConperson.Location = new System.Drawing.Point(382, 135);
            this.txtConperson.MaxDropDownItems = 8;
            this.txtConperson.MaxLength = 32767;
            this.txtConperson.MessageBlocked = false;
            this.txtConperson.Multiline = false;
            this.txtConperson.Name = "txtConperson";
            this.txtConperson.Numeric = false;
            this.txtConperson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtConperson.ReadOnly = true;
            this.txtConperson.SelectionLength = 0;
            this.txtConperson.SelectionStart = 0;
            this.txtConperson.Size = new System.Drawing.Size(84, 21);
            this.txtConperson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtConperson.TabIndex = 12;
            this.txtConperson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtConperson.Visible = false;
            this.txtConperson.ButtonClick += new System.EventHandler(this.txtConperson_ButtonClick);
            // 
            // lblBaniOrga
            // 
            this.lblBaniOrga.AutoSize = true;
            this.lblBaniOrga.Location = new System.Drawing.Point(6, 86);
            this.lblBaniOrga.Name = "lblBaniOrga";
            this.lblBaniOrga.Size = new System.Drawing.Size(53, 12);
            this.lblBaniOrga.TabIndex = 30;
            this.lblBaniOrga.Text = "动迁单位";
            // 
            // lblConPerson
            // 
            this.lblConPerson.AutoSize = true;
            this.lblConPerson.Location = new System.Drawing.Point(317, 140);
            this.lblConPerson.Name = "lblConPerson";
            this.lblConPerson.Size = new System.Drawing.Size(65, 12);
            this.lblConPerson.TabIndex = 49;
            this.lblConPerson.Text = "安全管理员";
            this.lblConPerson.Visible = false;
            // 
            // lblbaniPerson
            // 
            this.lblbaniPerson.AutoSize = true;
            this.lblbaniPerson.Location = new System.Drawing.Point(489, 87);
            this.lblbaniPerson.Name = "lblbaniPerson";
            this.lblbaniPerson.Size = new System.Drawing.Size(53, 12);
            this.lblbaniPerson.TabIndex = 31;
            this.lblbaniPerson.Text = "动迁人员";
            // 
            // txtconOrga
            // 
            this.txtconOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtconOrga.DropDownGridWidth = 192;
            this.txtconOrga.Filter = null;
            this.txtconOrga.FilterHeader = null;
            this.txtconOrga.Location = new System.Drawing.Point(66, 136);
            this.txtconOrga.MaxDropDownItems = 8;
            this.txtconOrga.MaxLength = 32767;
            this.txtconOrga.MessageBlocked = false;
            this.txtconOrga.Multiline = false;
            this.txtconOrga.Name = "txtconOrga";
            this.txtconOrga.Numeric = false;
            this.txtconOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtconOrga.ReadOnly = true;
            this.txtconOrga.SelectionLength = 0;
            this.txtconOrga.SelectionStart = 0;
            this.txtconOrga.Size = new System.Drawing.Size(230, 21);
            this.txtconOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtconOrga.TabIndex = 11;
            this.txtconOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtconOrga.Visible = false;
            this.txtconOrga.ButtonClick += new System.EventHandler(this.txtconOrga_ButtonClick);
            // 
            // txtbaniPerson
            // 
            this.txtbaniPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtbaniPerson.DropDownGridWidth = 192;
            this.txtbaniPerson.Filter = null;
            this.txtbaniPerson.FilterHeader = null;
            this.txtbaniPerson.Location = new System.Drawing.Point(548, 82);
            this.txtbaniPerson.MaxDropDownItems = 8;
            this.txtbaniPerson.MaxLength = 32767;
            this.txtbaniPerson.MessageBlocked = false;
            this.txtbaniPerson.Multiline = false;
            this.txtbaniPerson.Name = "txtbaniPerson";
            this.txtbaniPerson.Numeric = false;
            this.txtbaniPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtbaniPerson.ReadOnly = true;
            this.txtbaniPerson.SelectionLength = 0;
            this.txtbaniPerson.SelectionStart = 0;
            this.txtbaniPerson.Size = new System.Drawing.Size(230, 21);
            this.txtbaniPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtbaniPerson.TabIndex = 7;
            this.txtbaniPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtbaniPerson.ButtonClick += new System.EventHandler(this.txtbaniPerson_ButtonClick);
            // 
            // lblConOrga
            // 
            this.lblConOrga.AutoSize = true;
            this.lblConOrga.Location = new System.Drawing.Point(6, 140);
            this.lblConOrga.Name = "lblConOrga";
            this.lblConOrga.Size = new System.Drawing.Size(53, 12);
            this.lblConOrga.TabIndex = 47;
            this.lblConOrga.Text = "施工单位";
            this.lblConOrga.Visible = false;
            // 
            // txtbaniPersonMain
            // 
            this.txtbaniPersonMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtbaniPersonMain.DropDownGridWidth = 192;
            this.txtbaniPersonMain.Filter = null;
            this.txtbaniPersonMain.FilterHeader = null;
            this.txtbaniPersonMain.Location = new System.Drawing.Point(382, 82);
            this.txtbaniPersonMain.MaxDropDownItems = 8;
            this.txtbaniPersonMain.MaxLength = 32767;
            this.txtbaniPersonMain.MessageBlocked = false;
            this.txtbaniPersonMain.Multiline = false;
            this.txtbaniPersonMain.Name = "txtbaniPersonMain";
            this.txtbaniPersonMain.Numeric = false;
            this.txtbaniPersonMain.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtbaniPersonMain.ReadOnly = true;
            this.txtbaniPersonMain.SelectionLength = 0;
            this.txtbaniPersonMain.SelectionStart = 0;
            this.txtbaniPersonMain.Size = new System.Drawing.Size(84, 21);
            this.txtbaniPersonMain.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtbaniPersonMain.TabIndex = 6;
            this.txtbaniPersonMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtbaniPersonMain.ButtonClick += new System.EventHandler(this.txtbaniPersonMain_ButtonClick);
            // 
            // txtUseDocu
            // 
            this.txtUseDocu.Location = new System.Drawing.Point(598, 55);
            this.txtUseDocu.Name = "txtUseDocu";
            this.txtUseDocu.Size = new System.Drawing.Size(180, 21);
            this.txtUseDocu.TabIndex = 4;
            // 
            // lblbaniPersonMain
            // 
            this.lblbaniPersonMain.AutoSize = true;
            this.lblbaniPersonMain.Location = new System.Drawing.Point(317, 86);
            this.lblbaniPersonMain.Name = "lblbaniPersonMain";
            this.lblbaniPersonMain.Size = new System.Drawing.Size(65, 12);
            this.lblbaniPersonMain.TabIndex = 34;
            this.lblbaniPersonMain.Text = "动迁负责人";
            // 
            // lblUseDocu
            // 
            this.lblUseDocu.AutoSize = true;
            this.lblUseDocu.Location = new System.Drawing.Point(539, 59);
            this.lblUseDocu.Name = "lblUseDocu";
            this.lblUseDocu.Size = new System.Drawing.Size(53, 12);
            this.lblUseDocu.TabIndex = 45;
            this.lblUseDocu.Text = "用地批文";
            // 
            // txtEvaluateOrga
            // 
            this.txtEvaluateOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluateOrga.DropDownGridWidth = 192;
            this.txtEvaluateOrga.Filter = null;
            this.txtEvaluateOrga.FilterHeader = null;
            this.txtEvaluateOrga.Location = new System.Drawing.Point(66, 109);
            this.txtEvaluateOrga.MaxDropDownItems = 8;
            this.txtEvaluateOrga.MaxLength = 32767;
            this.txtEvaluateOrga.MessageBlocked = false;
            this.txtEvaluateOrga.Multiline = false;
            this.txtEvaluateOrga.Name = "txtEvaluateOrga";
            this.txtEvaluateOrga.Numeric = false;
            this.txtEvaluateOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluateOrga.ReadOnly = true;
            this.txtEvaluateOrga.SelectionLength = 0;
            this.txtEvaluateOrga.SelectionStart = 0;
            this.txtEvaluateOrga.Size = new System.Drawing.Size(230, 21);
            this.txtEvaluateOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluateOrga.TabIndex = 8;
            this.txtEvaluateOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluateOrga.ButtonClick += new System.EventHandler(this.txtEvaluateOrga_ButtonClick);
            // 
            // txtDesinDocu
            // 
            this.txtDesinDocu.Location = new System.Drawing.Point(332, 55);
            this.txtDesinDocu.Name = "txtDesinDocu";
            this.txtDesinDocu.Size = new System.Drawing.Size(180, 21);
            this.txtDesinDocu.TabIndex = 3;
            this.txtDesinDocu.Text = "（）年浙规用证  号";
            // 
            // lblEvaluateOrga
            // 
            this.lblEvaluateOrga.AutoSize = true;
            this.lblEvaluateOrga.Location = new System.Drawing.Point(6, 113);
            this.lblEvaluateOrga.Name = "lblEvaluateOrga";
            this.lblEvaluateOrga.Size = new System.Drawing.Size(53, 12);
            this.lblEvaluateOrga.TabIndex = 36;
            this.lblEvaluateOrga.Text = "评估单位";
            // 
            // txtPanDocu
            // 
            this.txtPanDocu.Location = new System.Drawing.Point(66, 55);
            this.txtPanDocu.Name = "txtPanDocu";
            this.txtPanDocu.Size = new System.Drawing.Size(180, 21);
            this.txtPanDocu.TabIndex = 2;
            this.txtPanDocu.Text = "【】号";
            // 
            // lblEvaluatPerson
            // 
            this.lblEvaluatPerson.AutoSize = true;
            this.lblEvaluatPerson.Location = new System.Drawing.Point(489, 114);
            this.lblEvaluatPerson.Name = "lblEvaluatPerson";
            this.lblEvaluatPerson.Size = new System.Drawing.Size(53, 12);
            this.lblEvaluatPerson.TabIndex = 37;
            this.lblEvaluatPerson.Text = "评估人员";
            // 
            // lblPanDocu
            // 
            this.lblPanDocu.AutoSize = true;
            this.lblPanDocu.Location = new System.Drawing.Point(6, 59);
            this.lblPanDocu.Name = "lblPanDocu";
            this.lblPanDocu.Size = new System.Drawing.Size(53, 12);
            this.lblPanDocu.TabIndex = 42;
            this.lblPanDocu.Text = "计划批文";
            // 
            // txtEvaluatPerson
            // 
            this.txtEvaluatPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluatPerson.DropDownGridWidth = 192;
            this.txtEvaluatPerson.Filter = null;
            this.txtEvaluatPerson.FilterHeader = null;
            this.txtEvaluatPerson.Location = new System.Drawing.Point(548, 109);
            this.txtEvaluatPerson.MaxDropDownItems = 8;
            this.txtEvaluatPerson.MaxLength = 32767;
            this.txtEvaluatPerson.MessageBlocked = false;
            this.txtEvaluatPerson.Multiline = false;
            this.txtEvaluatPerson.Name = "txtEvaluatPerson";
            this.txtEvaluatPerson.Numeric = false;
            this.txtEvaluatPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluatPerson.ReadOnly = true;
            this.txtEvaluatPerson.SelectionLength = 0;
            this.txtEvaluatPerson.SelectionStart = 0;
            this.txtEvaluatPerson.Size = new System.Drawing.Size(230, 21);
            this.txtEvaluatPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluatPerson.TabIndex = 10;
            this.txtEvaluatPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluatPerson.ButtonClick += new System.EventHandler(this.txtEvaluatPerson_ButtonClick);
            // 
            // lblDesinDocu
            // 
            this.lblDesinDocu.AutoSize = true;
            this.lblDesinDocu.Location = new System.Drawing.Point(271, 59);
            this.lblDesinDocu.Name = "lblDesinDocu";
            this.lblDesinDocu.Size = new System.Drawing.Size(53, 12);
            this.lblDesinDocu.TabIndex = 41;
            this.lblDesinDocu.Text = "规划批文";
            // 
            // txtEvaluatPersonMain
            // 
            this.txtEvaluatPersonMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtEvaluatPersonMain.DropDownGridWidth = 192;
            this.txtEvaluatPersonMain.Filter = null;
            this.txtEvaluatPersonMain.FilterHeader = null;
            this.txtEvaluatPersonMain.Location = new System.Drawing.Point(382, 108);
            this.txtEvaluatPersonMain.MaxDropDownItems = 8;
            this.txtEvaluatPersonMain.MaxLength = 32767;
            this.txtEvaluatPersonMain.MessageBlocked = false;
            this.txtEvaluatPersonMain.Multiline = false;
            this.txtEvaluatPersonMain.Name = "txtEvaluatPersonMain";
            this.txtEvaluatPersonMain.Numeric = false;
            this.txtEvaluatPersonMain.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.txtEvaluatPersonMain.ReadOnly = true;
            this.txtEvaluatPersonMain.SelectionLength = 0;
            this.txtEvaluatPersonMain.SelectionStart = 0;
            this.txtEvaluatPersonMain.Size = new System.Drawing.Size(84, 21);
            this.txtEvaluatPersonMain.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.txtEvaluatPersonMain.TabIndex = 9;
            this.txtEvaluatPersonMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvaluatPersonMain.ButtonClick += new System.EventHandler(this.txtEvaluatPersonMain_ButtonClick);
            // 
            // lblEvaluatPersonMain
            // 
            this.lblEvaluatPersonMain.AutoSize = true;
            this.lblEvaluatPersonMain.Location = new System.Drawing.Point(317, 113);
            this.lblEvaluatPersonMain.Name = "lblEvaluatPersonMain";
            this.lblEvaluatPersonMain.Size = new System.Drawing.Size(65, 12);
            this.lblEvaluatPersonMain.TabIndex = 40;
            this.lblEvaluatPersonMain.Text = "评估负责人";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvPersonItem);
            this.tabPage2.Controls.Add(this.toolStrip1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(784, 340);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "拆迁私人住宅";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvPersonItem
            // 
            this.dgvPersonItem.AllowUserToDeleteRows = false;
            this.dgvPersonItem.AllowUserToResizeRows = false;
            this.dgvPersonItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvPersonItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPersonItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sCounty,
            this.sTown,
            this.sVillage,
            this.nDoorNum,
            this.dblArea,
            this.nExpiationType,
            this.sMemo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPersonItem.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPersonItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPersonItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvPersonItem.Location = new System.Drawing.Point(3, 28);
            this.dgvPersonItem.MultiSelect = false;
            this.dgvPersonItem.Name = "dgvPersonItem";
            this.dgvPersonItem.RowHeadersWidth = 45;
            this.dgvPersonItem.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPersonItem.RowTemplate.Height = 23;
            this.dgvPersonItem.Size = new System.Drawing.Size(778, 309);
            this.dgvPersonItem.TabIndex = 29;
            this.dgvPersonItem.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPersonItem_RowsAdded);
            this.dgvPersonItem.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPersonItem_CellValidating);
            this.dgvPersonItem.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPersonItem_CellValueChanged);
            this.dgvPersonItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvPersonItem_RowPostPaint);
            this.dgvPersonItem.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvPersonItem_RowsRemoved);
            // 
            // sCounty
            // 
            this.sCounty.FillWeight = 1F;
            this.sCounty.HeaderText = "区";
            this.sCounty.Name = "sCounty";
            this.sCounty.Width = 102;
            // 
            // sTown
            // 
            this.sTown.FillWeight = 1F;
            this.sTown.HeaderText = "镇乡街道";
            this.sTown.Name = "sTown";
            this.sTown.Width = 101;
            // 
            // sVillage
            // 
            this.sVillage.FillWeight = 1F;
            this.sVillage.HeaderText = "村";
            this.sVillage.Name = "sVillage";
            this.sVillage.Width = 102;
            // 
            // nDoorNum
            // 
            this.nDoorNum.FillWeight = 1.2F;
            this.nDoorNum.HeaderText = "户数(单位:户)";
            this.nDoorNum.Name = "nDoorNum";
            this.nDoorNum.Width = 122;
            // 
            // dblArea
            // 
            this.dblArea.FillWeight = 1F;
            this.dblArea.HeaderText = "建筑面积(M)";
            this.dblArea.Name = "dblArea";
            this.dblArea.Width = 101;
            // 
            // nExpiationType
            // 
            this.nExpiationType.FillWeight = 1F;
            this.nExpiationType.HeaderText = "安置方式";
            this.nExpiationType.Name = "nExpiationType";
            this.nExpiationType.Width = 102;
            // 
            // sMemo
            // 
            this.sMemo.FillWeight = 1F;
            this.sMemo.HeaderText = "备注";
            this.sMemo.Name = "sMemo";
            this.sMemo.Width = 101;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbDelete});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(778, 25);
            this.toolStrip1.TabIndex = 28;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = global::Business.Properties.Resources.Add;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "新建";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::Business.Properties.Resources.Delete;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Text = "删除";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgvOrgItem);
            this.tabPage3.Controls.Add(this.toolStrip2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(784, 340);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "拆迁单位房屋";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dgvOrgItem
            // 
            this.dgvOrgItem.AllowUserToDeleteRows = false;
            this.dgvOrgItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrgItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sGroundUsingOrga,
            this.orgasCounty,
            this.orgasTown,
            this.orgasVillage,
            this.nGroundLevel,
            this.dblAllArea,
            this.dblUseArea,
            this.sCertificateNo,
            this.organExpiationType,
            this.orgasMemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrgItem.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrgItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvOrgItem.Location = new System.Drawing.Point(3, 28);
            this.dgvOrgItem.MultiSelect = false;
            this.dgvOrgItem.Name = "dgvOrgItem";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrgItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOrgItem.RowHeadersWidth = 45;
            this.dgvOrgItem.RowTemplate.Height = 23;
            this.dgvOrgItem.Size = new System.Drawing.Size(778, 309);
            this.dgvOrgItem.TabIndex = 31;
            this.dgvOrgItem.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvOrgItem_RowsAdded);
            this.dgvOrgItem.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvOrgItem_CellValidating);
            this.dgvOrgItem.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrgItem_CellValueChanged);
            this.dgvOrgItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvOrgItem_RowPostPaint);
            this.dgvOrgItem.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvOrgItem_RowsRemoved);
            // 
            // sGroundUsingOrga
            // 
            this.sGroundUsingOrga.HeaderText = "单位名称";
            this.sGroundUsingOrga.Name = "sGroundUsingOrga";
            this.sGroundUsingOrga.Width = 73;
            // 
            // orgasCounty
            // 
            this.orgasCounty.HeaderText = "区县";
            this.orgasCounty.Name = "orgasCounty";
            this.orgasCounty.Width = 72;
            // 
            // orgasTown
            // 
            this.orgasTown.HeaderText = "乡镇";
            this.orgasTown.Name = "orgasTown";
            this.orgasTown.Width = 73;
            // 
            // orgasVillage
            // 
            this.orgasVillage.HeaderText = "村";
            this.orgasVillage.Name = "orgasVillage";
            this.orgasVillage.Width = 73;
            // 
            // nGroundLevel
            // 
            this.nGroundLevel.HeaderText = "土地等级";
            this.nGroundLevel.Name = "nGroundLevel";
            this.nGroundLevel.Width = 73;
            // 
            // dblAllArea
            // 
            this.dblAllArea.HeaderText = "占地面积M";
            this.dblAllArea.Name = "dblAllArea";
            this.dblAllArea.Width = 74;
            // 
            // dblUseArea
            // 
            this.dblUseArea.HeaderText = "建筑面积M";
            this.dblUseArea.Name = "dblUseArea";
            this.dblUseArea.Width = 73;
            // 
            // sCertificateNo
            // 
            this.sCertificateNo.HeaderText = "土地房产证号";
            this.sCertificateNo.Name = "sCertificateNo";
            this.sCertificateNo.Width = 74;
            // 
            // organExpiationType
            // 
            this.organExpiationType.HeaderText = "安置方式";
            this.organExpiationType.Name = "organExpiationType";
            this.organExpiationType.Width = 72;
            // 
            // orgasMemo
            // 
            this.orgasMemo.HeaderText = "备注";
            this.orgasMemo.Name = "orgasMemo";
            this.orgasMemo.Width = 74;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew_Company,
            this.tsbDel});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(778, 25);
            this.toolStrip2.TabIndex = 30;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbNew_Company
            // 
            this.tsbNew_Company.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew_Company.Image = global::Business.Properties.Resources.Add;
            this.tsbNew_Company.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew_Company.Name = "tsbNew_Company";
            this.tsbNew_Company.Size = new System.Drawing.Size(23, 22);
            this.tsbNew_Company.Text = "新建";
            this.tsbNew_Company.Click += new System.EventHandler(this.tsbNew_Company_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDel.Image = global::Business.Properties.Resources.Delete;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(23, 22);
            this.tsbDel.Text = "删除";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel3);
            this.tabPage4.Controls.Add(this.panel2);
            this.tabPage4.Controls.Add(this.toolStrip3);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(784, 340);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "施工单位及管理员";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvConstructOrgas);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 55);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(778, 282);
            this.panel3.TabIndex = 33;
            // 
            // dgvConstructOrgas
            // 
            this.dgvConstructOrgas.AllowUserToAddRows = false;
            this.dgvConstructOrgas.AllowUserToDeleteRows = false;
            this.dgvConstructOrgas.AllowUserToResizeRows = false;
            this.dgvConstructOrgas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConstructOrgas.BackgroundColor = System.Drawing.Color.White;
            this.dgvConstructOrgas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConstructOrgas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConstructOrgas.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvConstructOrgas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConstructOrgas.Location = new System.Drawing.Point(0, 0);
            this.dgvConstructOrgas.MultiSelect = false;
            this.dgvConstructOrgas.Name = "dgvConstructOrgas";
            this.dgvConstructOrgas.ReadOnly = true;
            this.dgvConstructOrgas.RowHeadersWidth = 15;
            this.dgvConstructOrgas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConstructOrgas.RowTemplate.Height = 23;
            this.dgvConstructOrgas.Size = new System.Drawing.Size(778, 282);
            this.dgvConstructOrgas.TabIndex = 31;
            this.dgvConstructOrgas.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvConstructOrgas_RowPostPaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 75F;
            this.dataGridViewTextBoxColumn1.HeaderText = "施工单位";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 25F;
            this.dataGridViewTextBoxColumn3.HeaderText = "专职管理员";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.gTBConstructPerson);
            this.panel2.Controls.Add(this.gTBConstructOrga);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(778, 27);
            this.panel2.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(369, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "专职管理员";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "施工单位";
            // 
            // gTBConstructPerson
            // 
            this.gTBConstructPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBConstructPerson.DropDownGridWidth = 192;
            this.gTBConstructPerson.Filter = null;
            this.gTBConstructPerson.FilterHeader = null;
            this.gTBConstructPerson.Location = new System.Drawing.Point(440, 3);
            this.gTBConstructPerson.MaxDropDownItems = 8;
            this.gTBConstructPerson.MaxLength = 32767;
            this.gTBConstructPerson.MessageBlocked = false;
            this.gTBConstructPerson.Multiline = false;
            this.gTBConstructPerson.Name = "gTBConstructPerson";
            this.gTBConstructPerson.Numeric = false;
            this.gTBConstructPerson.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.gTBConstructPerson.ReadOnly = true;
            this.gTBConstructPerson.SelectionLength = 0;
            this.gTBConstructPerson.SelectionStart = 0;
            this.gTBConstructPerson.Size = new System.Drawing.Size(200, 21);
            this.gTBConstructPerson.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBConstructPerson.TabIndex = 1;
            this.gTBConstructPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBConstructPerson.ButtonClick += new System.EventHandler(this.gTBConstructPerson_ButtonClick);
            // 
            // gTBConstructOrga
            // 
            this.gTBConstructOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gTBConstructOrga.DropDownGridWidth = 192;
            this.gTBConstructOrga.Filter = null;
            this.gTBConstructOrga.FilterHeader = null;
            this.gTBConstructOrga.Location = new System.Drawing.Point(64, 3);
            this.gTBConstructOrga.MaxDropDownItems = 8;
            this.gTBConstructOrga.MaxLength = 32767;
            this.gTBConstructOrga.MessageBlocked = false;
            this.gTBConstructOrga.Multiline = false;
            this.gTBConstructOrga.Name = "gTBConstructOrga";
            this.gTBConstructOrga.Numeric = false;
            this.gTBConstructOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Decimal;
            this.gTBConstructOrga.ReadOnly = true;
            this.gTBConstructOrga.SelectionLength = 0;
            this.gTBConstructOrga.SelectionStart = 0;
            this.gTBConstructOrga.Size = new System.Drawing.Size(284, 21);
            this.gTBConstructOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.Button;
            this.gTBConstructOrga.TabIndex = 0;
            this.gTBConstructOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gTBConstructOrga.ButtonClick += new System.EventHandler(this.gTBConstructOrga_ButtonClick);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewConstruct,
            this.tsbDelConstruct});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(778, 25);
            this.toolStrip3.TabIndex = 30;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbNewConstruct
            // 
            this.tsbNewConstruct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewConstruct.Image = global::Business.Properties.Resources.Add;
            this.tsbNewConstruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewConstruct.Name = "tsbNewConstruct";
            this.tsbNewConstruct.Size = new System.Drawing.Size(23, 22);
            this.tsbNewConstruct.Text = "新建";
            this.tsbNewConstruct.ToolTipText = "新增施工单位及管理员";
            this.tsbNewConstruct.Click += new System.EventHandler(this.tsbNewConstruct_Click);
            // 
            // tsbDelConstruct
            // 
            this.tsbDelConstruct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelConstruct.Image = global::Business.Properties.Resources.Delete;
            this.tsbDelConstruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelConstruct.Name = "tsbDelConstruct";
            this.tsbDelConstruct.Size = new System.Drawing.Size(23, 22);
            this.tsbDelConstruct.Text = "删除";
            this.tsbDelConstruct.ToolTipText = "删除施工单位及管理员";
            this.tsbDelConstruct.Click += new System.EventHandler(this.tsbDelConstruct_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dgvLicDateList);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(784, 340);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "许可证收件期限列表";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dgvLicDateList
            // 
            this.dgvLicDateList.AllowUserToAddRows = false;
            this.dgvLicDateList.AllowUserToResizeColumns = false;
            this.dgvLicDateList.AllowUserToResizeRows = false;
            this.dgvLicDateList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLicDateList.BackgroundColor = System.Drawing.Color.White;
            this.dgvLicDateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLicDateList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgvLicDateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLicDateList.Location = new System.Drawing.Point(3, 3);
            this.dgvLicDateList.Name = "dgvLicDateList";
            this.dgvLicDateList.ReadOnly = true;
            this.dgvLicDateList.RowHeadersVisible = false;
            this.dgvLicDateList.RowTemplate.Height = 23;
            this.dgvLicDateList.Size = new System.Drawing.Size(778, 334);
            this.dgvLicDateList.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "收件项";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "搬迁起始日期";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "搬迁截止日期";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "拆迁起始日期";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "拆迁截止日期";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(706, 369);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(620, 369);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmAddItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 397);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "项目信息";
            this.Load += new System.EventHandler(this.FrmAddItem_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonItem)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgItem)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructOrgas)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicDateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExpiationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGroundLevel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMoveDate;
        private System.Windows.Forms.Label lblBreakDate;
        private System.Windows.Forms.Label lblAllArea;
        private System.Windows.Forms.TextBox txtProgramName;
        private System.Windows.Forms.Label lblProgName;
        private System.Windows.Forms.Label lblRemoveOrga;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// The four date pickers are hidden in the designer; CheckAddValue still compares the dtpBQ
        /// and dtpCQ pairs, and Load disables them for an admin editing a licensed project.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpCQEnd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dtpCQStart;
        private System.Windows.Forms.DateTimePicker dtpBQEnd;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpBQStart;
        /// <summary>
        /// Shared by both expiation-type combo columns; filled in InitDgvItem and searched by
        /// ComboTextToValue.
        /// </summary>
        private System.Windows.Forms.BindingSource bsExpiationType;
        /// <summary>
        /// Source of the ground-level combo column of the organization grid.
        /// </summary>
        private System.Windows.Forms.BindingSource bsGroundLevel;
        private System.Windows.Forms.TextBox txtsAreaNouth;
        private System.Windows.Forms.Label lblNorth;
        private System.Windows.Forms.TextBox txtsAreaSouth;
        private System.Windows.Forms.Label lblSouth;
        private System.Windows.Forms.TextBox txtsAreaWest;
        private System.Windows.Forms.Label lblWest;
        private System.Windows.Forms.TextBox txtsAreaEast;
        private System.Windows.Forms.Label lblEast;
        /// <summary>
        /// Picker boxes of this type keep the chosen id in Tag and the name in Text; save and
        /// validation read the Tag.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtRemoveOrga;
        private System.Windows.Forms.Label lblbaniPerson;
        private System.Windows.Forms.Label lblBaniOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtBaniOrga;
        private System.Windows.Forms.Label lblbaniPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtbaniPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtbaniPerson;
        private System.Windows.Forms.Label lblEvaluatPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluatPersonMain;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluatPerson;
        private System.Windows.Forms.Label lblEvaluatPerson;
        private System.Windows.Forms.Label lblEvaluateOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtEvaluateOrga;
        private System.Windows.Forms.TextBox txtDesinDocu;
        private System.Windows.Forms.TextBox txtPanDocu;
        private System.Windows.Forms.Label lblPanDocu;
        private System.Windows.Forms.Label lblDesinDocu;
        private System.Windows.Forms.TextBox txtUseDocu;
        private System.Windows.Forms.Label lblUseDocu;
        private System.Windows.Forms.Label lblConPerson;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtconOrga;
        private System.Windows.Forms.Label lblConOrga;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox txtConperson;
        /// <summary>
        /// Numeric boxes for the two areas and the period; their text is still parsed with
        /// decimal.Parse before saving.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtAllArea;
        private System.Windows.Forms.Label lablAreainfo;
        /// <summary>
        /// Hidden in the designer; the value saved into sPragWhere comes from txtTownVillage.
        /// </summary>
        private System.Windows.Forms.TextBox txtPragWhere;
        private System.Windows.Forms.TextBox txtTownVillage;
        private System.Windows.Forms.Label lblPragWhere;
        private System.Windows.Forms.Label lblTownVillage;
        private System.Windows.Forms.Label lblAllArea2;
        private System.Windows.Forms.Label lblUseArea;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtUseArea;
        private System.Windows.Forms.Label lblUseArea2;
        private System.Windows.Forms.Label lblDateInfo;
        private System.Windows.Forms.Label lblCrossYear;
        private System.Windows.Forms.Label lblCrossYear2;
        private GarveVik.WinFormCtl.Windows.Forms.NumericTextBox txtCrossYear;
        /// <summary>
        /// Hidden box that receives the raw packed sProgram on load; saving rebuilds sProgram from
        /// the three contact boxes instead.
        /// </summary>
        private System.Windows.Forms.TextBox txtsProg;
        private System.Windows.Forms.Label lblsprog;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its selected index, 0 or 1, is what gets stored in dblConstructFee.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBaniType;
        private System.Windows.Forms.TextBox txtsJBRTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtsJinBanRen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtsJBRGoMobile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Person item grid. Columns 0 to 6 are county, town, village, households, area, expiation
        /// type and memo, in the order that the load, check and save code index them.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvPersonItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        /// <summary>
        /// Organization item grid with ten columns: index 4 is ground level, 5 and 6 are the areas,
        /// 8 is the expiation type and 9 is the memo.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvOrgItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn sGroundUsingOrga;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasCounty;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasTown;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasVillage;
        /// <summary>
        /// InitDgvItem looks up the names nGroundLevel and organExpiationType by string, so
        /// renaming these columns breaks their binding.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn nGroundLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblAllArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblUseArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn sCertificateNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn organExpiationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgasMemo;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbNew_Company;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.TabPage tabPage4;
        /// <summary>
        /// Construction grid: read-only, with no placeholder row, and the ids held in the two
        /// cells' Tags.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvConstructOrgas;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbNewConstruct;
        private System.Windows.Forms.ToolStripButton tsbDelConstruct;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Staging pickers for a construction row; tsbNewConstruct copies their Text and Tag into
        /// the grid.
        /// </summary>
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBConstructPerson;
        private GarveVik.WinFormCtl.Windows.Forms.GridTextBox gTBConstructOrga;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn sCounty;
        private System.Windows.Forms.DataGridViewTextBoxColumn sTown;
        private System.Windows.Forms.DataGridViewTextBoxColumn sVillage;
        private System.Windows.Forms.DataGridViewTextBoxColumn nDoorNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn dblArea;
        /// <summary>
        /// InitDgvItem looks this column up by the string "nExpiationType".
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn nExpiationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn sMemo;
        private System.Windows.Forms.TabPage tabPage5;
        /// <summary>
        /// Read-only license date list filled by GetProgram, one row per joined license record.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLicDateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    }
}
