/*
 * Records which documents were received for one selected project and business type, storing them
 * as a main receipt row plus one item row per paper item or attached file. The constructor builds
 * the checklist grid and then loads the type list; choosing a type fills the grid with item names
 * from a system parameter. The project is picked through a list dialog, or preset by OutSideSet,
 * which reloads an existing receipt's items and links each one to its stored row through a Tag. On
 * OK, CheckBfSave gates Save, which inserts the main row if needed and writes new or deleted item
 * rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Common.DataStructure;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;


namespace Business.Licenece.JieShou
{
    public partial class FrmJieShou : Form
    {
        /// <summary>
        /// Grid built in code and hosted in pnlMain; column 0 holds the checkbox and column 1 the
        /// item name, which is the layout that GetCheckedItem, Save and OutSideSet index into.
        /// </summary>
        private Grid gridShow;
        /// <summary>
        /// Project id text from the picker, possibly several ids joined by commas; CheckBfSave and
        /// bntfilelist_Click reject more than one, and the SQL in this form concatenates it
        /// directly.
        /// </summary>
        string nProgId = string.Empty;
        /// <summary>
        /// Empty means Save must insert a new main row; OutSideSet fills it so that new items
        /// attach to an existing receipt.
        /// </summary>
        string nFileListMainId = string.Empty;
        /// <summary>
        /// Set by OutSideSet; when true, CanFileList does not block on an unfinished earlier
        /// receipt, because this form is then continuing that receipt.
        /// </summary>
        bool canSave = false;
        /// <summary>
        /// Holds item rows loaded by OutSideSet plus rows added by Save; Tags on grid cells and
        /// list items point to these rows, so their Delete calls are written out by the later
        /// Update.
        /// </summary>
        Common.DataStructure.Biz_LicFileList oldDatas = new Common.DataStructure.Biz_LicFileList();
        /// <summary>
        /// When true, CheckBfSave skips the CanFileList checks on receipt and license state.
        /// </summary>
        public bool canModifyByAdmin = false;

        public FrmJieShou()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;

            // BuildGrid must run before InitLicType, because InitLicType selects index 0, which
            // raises SelectedIndexChanged and calls FillGrid, which needs gridShow to exist.
            BuildGrid();
            InitLicType();
        }

        private void FrmJieShou_Load(object sender, EventArgs e)
        {

        }

        private void gtBSelect_ButtonClick(object sender, EventArgs e)
        {
            // The picker lists only projects where bVoid = 1 and nAcptStateId is null or differs
            // from the given value; its result is read whether or not a project was chosen.
            ListForms.FrmProgList frmProgList = new ListForms.FrmProgList();
            frmProgList.EnableBtn(3);
            frmProgList.GetSetSql = "select * from Biz_Program where (nAcptStateId is null or nAcptStateId <>" + 6.ToString() + ") and bVoid = 1";
            frmProgList.ShowDialog();
            gtBSelect.Text = frmProgList.ProgNames;
            // ProgIds may contain comma-separated ids; the later checks split on commas and accept
            // only one.
            nProgId = frmProgList.ProgIds;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is written unless every check in CheckBfSave passes.
            if (CheckBfSave())
            {
                Save();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnFileAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "文件|*.*";
            ofd.FileName = "";
            ofd.Multiselect = true;
            // The dialog result is ignored; when no file is chosen, FileNames is empty and the
            // loop adds nothing.
            ofd.ShowDialog();
            ComboBoxItem item;
            string name = string.Empty;
            foreach (string file in ofd.FileNames)
            {
                if (file == string.Empty)
                {
                    continue;
                }
                name = Brinolor.Common.FilePath.FileHelper.GetFileNameWithoutExtension(file);
                // Name is the file name without extension, and Value keeps the full path, which
                // Save reads later to load the bytes; no Tag marks the item as not yet stored.
                item = new ComboBoxItem();
                item.Name = name;
                item.Value = file;
                listFiles.Items.Add(item);
            }
        }

        private void btnFileDel_Click(object sender, EventArgs e)
        {
            if (listFiles.SelectedItem != null)
            {
                // An item with a Tag came from the database through OutSideSet, so its row is
                // marked deleted and the next Update removes it; an untagged item was only added
                // in this session and just leaves the list.
                if (((ComboBoxItem)listFiles.SelectedItem).Tag != null)
                {
                    ((Biz_LicFileList.Biz_LicFileListRow)((ComboBoxItem)listFiles.SelectedItem).Tag).Delete();
                }
                listFiles.Items.Remove(listFiles.SelectedItem);
            }
        }

        private void bntfilelist_Click(object sender, EventArgs e)
        {
            // Applies the same project checks as CheckBfSave: a project must be chosen and it must
            // be a single id, e.g. "12,15" splits into two parts and is refused.
            if (nProgId == string.Empty)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择项目!");
                return;
            }
            string[] ids = nProgId.Split(',');
            if (ids.GetLength(0) > 1)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("只能选择一个项目!");
                return;
            }
            FrmFilesList frm = new FrmFilesList(nProgId);
            frm.ShowDialog();
        }

        private void cmbLicType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void InitLicType()
        {
            // Loads every row of the type table through a read-only connection and turns each into
            // a combo item of type id and name.
            Common.DataStructure.Biz_LicType ds = new Common.DataStructure.Biz_LicType();
            string sql = "select * from " + ds._Biz_LicType.TableName;
            Brinolor.DbLink.IDbOperator op = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadOnly, Brinolor.DbLink.CommonVariable.ConnectionString);
            ds = (Common.DataStructure.Biz_LicType)op.Read(ds.GetType(), ds._Biz_LicType.TableName, sql);
            op.Dispose();
            // A blank entry with ID -100 is placed first, so index 0 means no type; FillGrid shows
            // an empty list for it and CheckBfSave rejects it.
            ComboBoxItem item1 = new ComboBoxItem();
            item1.ID = -100;
            item1.Name = "";
            cmbLicType.Items.Add(item1);
            foreach (Biz_LicType.Biz_LicTypeRow row in ds._Biz_LicType.Rows)
            {
                item1 = new ComboBoxItem();
                item1.ID = Convert.ToInt32(row.nTypeId);
                item1.Name = row.sTypeName;
                cmbLicType.Items.Add(item1);
            }
            // Always true because of the blank entry; setting index 0 raises SelectedIndexChanged
            // and so fills the grid once at startup.
            if (cmbLicType.Items.Count > 0)
            {
                cmbLicType.SelectedIndex = 0;
            }
        }

        private void BuildGrid()
        {
            // One editable checkbox column and one read-only text column; with ClickEdit and
            // single-row selection, the user can only tick items, not rename them.
            gridShow = new Grid();
            pnlMain.Controls.Add(gridShow);
            gridShow.Dock = DockStyle.Fill;
            gridShow.ShowColumnHeader = true;
            gridShow.View.FullRowSelect = true;
            gridShow.View.ClickEdit = true;
            gridShow.View.ShowFooter = false;
            gridShow.View.MultiSelect = false;

            string[] headerTexts = new string[] { "选择", "收件项" };
            int[] colWidths = new int[] { 50, 250 };
            ControlDataType[] dTypes = new ControlDataType[] { ControlDataType.Boolean, ControlDataType.String };
            BindedControlType[] bTypes = new BindedControlType[2] { BindedControlType.CheckBox, BindedControlType.TextBox };
            bool[] columnReadOnly = new bool[2] { false, true };
            bool[] columnVisible = new bool[2] { true, true };
            GridOperate.SetColumsShow(ref gridShow, headerTexts, colWidths, dTypes, bTypes, columnReadOnly, columnVisible);
            // Aligns the name column, index 1, to the near side.
            GridOperate.SetGirdColHorizontal(ref gridShow, new int[] { 1 }, new StringAlignment[] { StringAlignment.Near });
        }

        private void FillGrid()
        {
            string sql = string.Empty;
            // The type id chooses which system parameter supplies the item names: ID 1 reads one
            // list and ID 2 reads the delay list; the blank sentinel and any other id leave sql
            // empty, so the grid is cleared.
            if (((ComboBoxItem)cmbLicType.SelectedItem).ID == -100)
            {
                sql = string.Empty;
            }
            else if (((ComboBoxItem)cmbLicType.SelectedItem).ID == 1)
            {
                sql = "select sValue from Sys_Parameter where sParameterName = 'SysPara_LicFileListItem'";
            }
            else if (((ComboBoxItem)cmbLicType.SelectedItem).ID == 2)
            {
                sql = "select sValue from Sys_Parameter where sParameterName = 'SysPara_LicFileListItem_Delay'";
            }
            string listNames = string.Empty;
            if (sql != string.Empty)
            {
                Brinolor.DbLink.IDbOperator op = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadOnly, Brinolor.DbLink.CommonVariable.ConnectionString);
                listNames = op.QueryScalar(sql);
                // An empty parameter value warns the user, and the grid is then rebuilt with no
                // rows.
                if (listNames == string.Empty)
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请进行系统选项配置!");
                }
                op.Dispose();
            }
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataColumn dc = new System.Data.DataColumn("isChosed", typeof(bool));
            System.Data.DataColumn dc1 = new System.Data.DataColumn("sName", typeof(string));
            dt.Columns.Add(dc);
            dt.Columns.Add(dc1);
            System.Data.DataRow dr;
            if (listNames != string.Empty)
            {
                // The parameter value is split on '|', e.g. "A|B|C" gives three unticked rows
                // named A, B and C in that order.
                foreach (string name in listNames.Split('|'))
                {
                    dr = dt.NewRow();
                    dr["isChosed"] = false;
                    dr["sName"] = name;
                    dt.Rows.Add(dr);
                }
            }
            // The DataTable column names are passed in grid column order, so isChosed fills the
            // checkbox and sName fills the name.
            GridOperate.FillGrid(ref gridShow, new string[] { "isChosed", "sName" }, dt);
        }

        /// <summary>
        /// Checks run in this order: project chosen, exactly one project, a real type selected,
        /// receipt and license state (skipped for admin), and at least one ticked item or attached
        /// file. The first failure shows a message and returns false.
        /// </summary>
        private bool CheckBfSave()
        {
            if (nProgId == string.Empty)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择项目!");
                return false;
            }
            string[] ids = nProgId.Split(',');
            if (ids.GetLength(0) > 1)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("只能选择一个项目!");
                return false;
            }
            if (cmbLicType.SelectedItem == null || ((ComboBoxItem)cmbLicType.SelectedItem).ID == -100)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择业务类别!");
                return false;
            }
            if (!canModifyByAdmin)
            {//管理员进入界面时不检验

                if (!CanFileList())
                {
                    return false;
                }
            }
            if (GetCheckedItem() <= 0 && listFiles.Items.Count <= 0)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("没有收件项!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the rows whose checkbox cell, span column 0, holds true.
        /// </summary>
        private int GetCheckedItem()
        {
            int checkedCount = 0;
            if (gridShow.View.NodesAll.Count > 0)
            {
                for (int i = 0; i < gridShow.View.NodesAll.Count; i++)
                {
                    if ((bool)gridShow.View.Nodes[i].Spans[0][0].Value)
                    {
                        checkedCount++;
                    }
                }
            }
            return checkedCount;
        }

        /// <summary>
        /// Type 1 is allowed only when the project has no license row matching bVoid = 1 and
        /// nLicType = 1, and type 2 only when it has one; other type ids pass. Unless canSave is
        /// set, an existing main row with bChecked = 0 for the project blocks a new receipt.
        /// </summary>
        private bool CanFileList()
        {
            #region 检测该项目是否办理许可证，及是否处理过收件
            string sql1 = "select * from  Biz_LicFileListMain where bChecked =0 and nProgId = " + nProgId;
            string sql2 = " select nLicenseId  from Biz_LicenseMain where bVoid =1 and nLicType=1 and nProgramId = " + nProgId;//查看是否办理许可证
            Brinolor.DbLink.IDbOperator op = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadOnly, Brinolor.DbLink.CommonVariable.ConnectionString);
            // QueryScalar returns an empty string when there is no match, which is what the
            // comparisons below test.
            string lic = op.QueryScalar(sql2);
            string main = op.QueryScalar(sql1);
            op.Dispose();
            if (!canSave)
            {
                if (main != string.Empty)
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("上次收件尚未处理完毕!");
                    return false;
                }
            }
            if (lic == string.Empty)
            {
                if (((ComboBoxItem)cmbLicType.SelectedItem).ID == 2)
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("该项目尚未核发许可证，不能办理延期业务!");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (((ComboBoxItem)cmbLicType.SelectedItem).ID == 1)
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("该项目已核发许可证,只能办理延期业务!");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Doubles single quotes so the text stays inside its SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// The main-row insert and the item-row update run on one read-write connection inside a
        /// single transaction, and EndTransaction receives the combined result.
        /// </summary>
        private void Save()
        {
            Brinolor.DbLink.IDbOperator op = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadWrite, Brinolor.DbLink.CommonVariable.ConnectionString);
            op.BeginTransaction(false);
            bool result = true;
            string mainId = nFileListMainId;
            // A new receipt gets a fresh key; when OutSideSet supplied a main id, the insert is
            // skipped and the items attach to that row.
            if (mainId == string.Empty)
            {
                string sql = string.Empty;
                Biz_LicFileListMain.Biz_LicFileListMainDataTable dt = new Biz_LicFileListMain.Biz_LicFileListMainDataTable();
                mainId = BizComFunction.GetKey(dt.nIdColumn.ColumnName, dt.TableName);
                int isapplay = 0;

                if (((ComboBoxItem)cmbLicType.SelectedItem).ID == 1)
                {
                    isapplay = 0;
                }
                else
                {
                    isapplay = 8;
                }
                // The main row stores the project, a license number from GetLicNoNew, the current
                // year, a name built as date "_" project name "_" type text, the date as a
                // yyyyMMdd number, the type id, the current user, and bChecked 0.
                sql = "Insert into " + dt.TableName + "(" + dt.nIdColumn.ColumnName + "," + dt.nProgIdColumn.ColumnName + "," + dt.nThisYearLicIdColumn.ColumnName + "," + dt.nLicenseYearColumn.ColumnName + "," + dt.sFileNameColumn.ColumnName + "," + dt.dDateColumn.ColumnName + "," + dt.nLicTypeColumn.ColumnName + "," + dt.sFilelistManColumn.ColumnName + "," + dt.bCheckedColumn.ColumnName + "," + dt.sMemoColumn.ColumnName + ") values (" + mainId + "," + nProgId + "," + BizComFunction.GetLicNoNew().ToString() + "," + Common.BizVar.CurrentDateTime.Year.ToString() + ",'" + Common.BizVar.CurrentDateTime.ToString("yyyy-MM-dd") + "_" + EscapeSql(gtBSelect.Text) + "_" + EscapeSql(cmbLicType.Text) + "'," + Common.BizVar.CurrentDateTime.ToString("yyyyMMdd") + "," + ((ComboBoxItem)cmbLicType.SelectedItem).ID.ToString() + ",'" + EscapeSql(Common.BizVar.CurrentUserInfo.sUserName) + "'," + 0 + ",null)";
                result = op.ExcuteCommand(sql);
            }
            if (result)
            {
                Biz_LicFileList.Biz_LicFileListDataTable licfileDt = new Biz_LicFileList.Biz_LicFileListDataTable();
                // One key is fetched and then incremented locally for each new row, e.g. starting
                // at 40, two ticked paper items and one file get ids 40, 41 and 42.
                int LicFileListId = int.Parse(BizComFunction.GetKey(licfileDt.nIdColumn.ColumnName, licfileDt.TableName));
                for (int i = 0; i < gridShow.View.NodesAll.Count; i++)
                {
                    if ((bool)gridShow.View.NodesAll[i].Spans[0][0].Value)
                    {
                        // A ticked row that already has a Tag is stored already, so it is skipped
                        // to avoid inserting it twice.
                        if (gridShow.View.NodesAll[i].Spans[0][0].Tag != null)
                        {
                            continue;
                        }
                        // New paper items are stored with nFileType 0, one copy, and the grid name
                        // as sFileName.
                        Biz_LicFileList.Biz_LicFileListRow row = oldDatas._Biz_LicFileList.NewBiz_LicFileListRow();
                        row.nId = Convert.ToDecimal(LicFileListId);
                        row.nMainId = Convert.ToDecimal(mainId);
                        row.nProgId = Convert.ToDecimal(nProgId);
                        row.sFileName = gridShow.View.Nodes[i].Spans[0][1].Value.ToString();
                        row.nFileNum = 1;
                        row.nFileType = 0;
                        row.nLicType = Convert.ToDecimal(((ComboBoxItem)cmbLicType.SelectedItem).ID);
                        row.dDate = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(Common.BizVar.CurrentDateTime));
                        row.sFilelistMan = Common.BizVar.CurrentUserInfo.sUserName;
                        row.bChecked = 0;
                        row.sMemo = string.Empty;
                        oldDatas._Biz_LicFileList.AddBiz_LicFileListRow(row);
                        LicFileListId++;
                    }
                    else
                    {
                        // An unticked row with a Tag was stored before, so its row is marked
                        // deleted and removed by the Update below.
                        if (gridShow.View.NodesAll[i].Spans[0][0].Tag != null)
                        {
                            ((Biz_LicFileList.Biz_LicFileListRow)gridShow.View.NodesAll[i].Spans[0][0].Tag).Delete();
                        }
                    }
                }
                foreach (object obj in listFiles.Items)
                {
                    ComboBoxItem item = (ComboBoxItem)obj;
                    // List items with a Tag were loaded from the database and are already stored.
                    if (item.Tag != null)
                    {
                        continue;
                    }
                    // Electronic files are stored with nFileType 1, with the bytes read from the
                    // saved path and the extension kept apart from the name.
                    byte[] data = Brinolor.Common.FilePath.FileHelper.FileReadBinary(item.Value);
                    Biz_LicFileList.Biz_LicFileListRow row = oldDatas._Biz_LicFileList.NewBiz_LicFileListRow();
                    row.nId = Convert.ToDecimal(LicFileListId);
                    row.nMainId = Convert.ToDecimal(mainId);
                    row.nProgId = Convert.ToDecimal(nProgId);
                    row.sFileName = Brinolor.Common.FilePath.FileHelper.GetFileNameWithoutExtension(item.Value);
                    row.nFileNum = 1;
                    row.nFileType = 1;
                    row.sFileExtension = Brinolor.Common.FilePath.FileHelper.GetExtension(item.Value);
                    row.binaryC = data;
                    row.nLicType = Convert.ToDecimal(((ComboBoxItem)cmbLicType.SelectedItem).ID);
                    row.dDate = Convert.ToDecimal(Brinolor.Common.PanConvert.DateCon.FormatDate2(Common.BizVar.CurrentDateTime));
                    row.sFilelistMan = Common.BizVar.CurrentUserInfo.sUserName;
                    row.bChecked = 0;
                    row.sMemo = string.Empty;
                    oldDatas._Biz_LicFileList.AddBiz_LicFileListRow(row);
                    LicFileListId++;
                }
                // A single Update writes the added and deleted rows of oldDatas, including
                // deletions made earlier by btnFileDel.
                result = op.Update(oldDatas, new string[] { oldDatas._Biz_LicFileList.TableName });
            }
            op.EndTransaction(result);
            op.Dispose();
            if (result)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("收件成功!");
                this.Close();
            }
            else
            {
                // On failure, only the rows added during this attempt are dropped, so a retry does
                // not add them twice; the loop runs backward because RemoveAt shifts the later
                // indexes. Rows marked deleted stay marked.
                for (int i = oldDatas._Biz_LicFileList.Rows.Count - 1; i >= 0; i--)
                {
                    if (oldDatas._Biz_LicFileList.Rows[i].RowState == System.Data.DataRowState.Added)
                    {
                        oldDatas._Biz_LicFileList.Rows.RemoveAt(i);
                    }
                }
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("收件失败!");
            }
        }

        /// <summary>
        /// Parses the text as a whole number in the invariant culture and writes it back, e.g. "
        /// 0012" becomes "12", so the value put into the SQL is a plain integer; null or empty
        /// input is returned unchanged, and other text throws.
        /// </summary>
        private static string NormalizeId(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return decimal.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The parameters hide the fields of the same names, so the fields change only through
        /// this.nProgId and this.nFileListMainId below.
        /// </summary>
        public void OutSideSet(string nProgId, string nFileListMainId)
        {
            nProgId = NormalizeId(nProgId);
            nFileListMainId = NormalizeId(nFileListMainId);
            string sql = " SELECT a.nProgramId,a.sPragramName,b.nLicType,b.nId FROM Biz_Program a, Biz_LicFileListMain b where a.nProgramId = b.nProgId and b.nLicType is not null "; sql = sql + " and a.nProgramId = " + nProgId;
            sql = sql + " and b.nid = " + nFileListMainId;
            Brinolor.DbLink.IDbOperator op = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadOnly, Brinolor.DbLink.CommonVariable.ConnectionString);
            // Looks up the project name and type for this project and main row; when there is no
            // match, the fields and the displayed text keep their current values.
            System.Data.DataRow row = op.DataRowRead(sql);
            op.Dispose();
            if (row != null)
            {
                this.nProgId = nProgId;
                this.nFileListMainId = row["nid"].ToString();
                if (row["sPragramName"] != System.DBNull.Value)
                {
                    gtBSelect.Text = row["sPragramName"].ToString();
                }
                if (row["nLicType"] != System.DBNull.Value)
                {
                    for (int i = 0; i < cmbLicType.Items.Count; i++)
                    {
                        if (((ComboBoxItem)cmbLicType.Items[i]).ID == Convert.ToInt32(row["nLicType"]))
                        {
                            // Choosing the stored type raises SelectedIndexChanged, which refills
                            // the grid with that type's item names before the stored items are
                            // matched against them below.
                            cmbLicType.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            // Project and type are locked, and canSave lets CanFileList accept the open receipt.
            canSave = true;
            gtBSelect.Enabled = false;
            cmbLicType.Enabled = false;
            if (nFileListMainId != string.Empty)
            {
                sql = "select * from Biz_LicFileList where nMainId = " + nFileListMainId;
            }
            Brinolor.DbLink.IDbOperator op1 = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.ReadOnly, Brinolor.DbLink.CommonVariable.ConnectionString);
            oldDatas = (Biz_LicFileList)op1.Read(typeof(Biz_LicFileList), oldDatas._Biz_LicFileList.TableName, sql);
            op1.Dispose();
            Biz_LicFileList.Biz_LicFileListRow row1;
            ComboBoxItem item;
            foreach (System.Data.DataRow row2 in oldDatas._Biz_LicFileList.Rows)
            {
                row1 = (Biz_LicFileList.Biz_LicFileListRow)row2;
                // Stored paper items, nFileType 0, tick the grid row whose trimmed name matches
                // exactly and keep the row in the Tag; names with no matching row are not shown.
                // Other file types become list items tagged with their row, so Save does not
                // insert them again.
                if (Convert.ToInt32(row1.nFileType) == 0)
                {
                    for (int i = 0; i < gridShow.View.NodesAll.Count; i++)
                    {
                        if (gridShow.View.NodesAll[i].Spans[0][1].Value.ToString().Trim() == row1.sFileName)
                        {
                            gridShow.View.NodesAll[i].Spans[0][0].Value = true;
                            gridShow.View.NodesAll[i].Spans[0][0].Tag = row1;
                            break;
                        }
                    }
                }
                else
                {
                    item = new ComboBoxItem();
                    item.Name = row1.sFileName;
                    item.Tag = row1;
                    listFiles.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Hides OK, so the form can be viewed but no longer submits through Save.
        /// </summary>
        public void thisIsReadOnly()
        {
            btnOk.Visible = false;
        }
    }
}
