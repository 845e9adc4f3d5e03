/*
 * Edits the tender and evaluation demand record for one project. The constructor only stores the
 * project id. On Load, InitFrm reads the project row and the demand row for that id, fills the
 * fields and builds the grade list through InitCombox. On confirm, CheckbfSave checks each
 * required field in turn, then SaveFrm either updates the existing demand row or inserts a new
 * one, and closes the form if the write succeeds. Every query takes the id from SqlProgId, so an
 * id that is not plain digits turns into NULL in the SQL.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Common;
using Common.Enumerate;
using Common.DataStructure;

using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;

using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.Licenece.PingGu
{
    public partial class FrmDemand : Form
    {
        private Button btnC;
        private Button btnA;
        private GroupBox gpbox;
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
        private Label lblArea2;
        private Label lblMonth3;
        private GroupBox groupVote;
        private Label label1;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox txtsFetchAddress;
        private TextBox txtsConnectFax;
        private TextBox txtsConnectTel;
        private TextBox txtsConnectMan;
        private TextBox txtsVoteAddress;
        private DateTimePicker dVoteDate;

        /// <summary>
        /// Raw project id from the caller. CheckbfSave blocks saving only when it is exactly empty,
        /// and the insert branch of SaveFrm converts it with Convert.ToDecimal without any check.
        /// </summary>
        private string thisProgId = string.Empty;

        /// <summary>
        /// No database access happens here; loading is deferred to the Load event so the controls
        /// already exist.
        /// </summary>
        public FrmDemand(string ProgId)
        {
            InitializeComponent();

            this.thisProgId = ProgId;
        }

        //项目编号(仅允许数字写入语句)
        private string SqlProgId()
        {
            decimal _Id;
            // Only surrounding whitespace and a decimal point are allowed, with no sign, group
            // separator or exponent. For example, " 42 " passes and "42" is returned, while "-3",
            // "1,000", "abc" and "" all fall through to NULL.
            if (decimal.TryParse(this.thisProgId,
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint,
                CultureInfo.InvariantCulture, out _Id))
            {
                // The trimmed original text is returned rather than the parsed decimal, so the SQL
                // keeps the digits exactly as the caller typed them.
                return this.thisProgId.Trim();
            }

            // The query then reads "= NULL", which standard SQL treats as unknown, so it matches
            // no row.
            return "NULL";
        }

        #region 初始化

        /// <summary>
        /// Fills the grade list with every level of the EvaluateOrga type (评估机构) and selects the one whose id
        /// equals levelId. Items are appended on each call, so it is meant to run once per form
        /// load.
        /// </summary>
        private void InitCombox(int levelId)
        {
            Biz_OrgaLevel _Biz_OrgaLevelDao = new Biz_OrgaLevel();

            string _Sql = string.Empty;
            _Sql = "select * from " + _Biz_OrgaLevelDao._Biz_OrgaLevel.TableName;
            _Sql += " where " + _Biz_OrgaLevelDao._Biz_OrgaLevel.sLevelTypeColumn.ColumnName;
            // The level type is compared as the lowercase enum name inside single quotes.
            _Sql += "='" + LevelType.EvaluateOrga.ToString().ToLower() + "'";

            IDbOperator _Dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataAccess, CommonVariable.ConnectionString);

            DataSet _Ds = _Dbo.Read(_Sql);

            // The connection is released straight after the read; the DataSet that was returned
            // stays usable on its own.
            _Dbo.Dispose();

            ComboBoxItem _Item = null;

            // The value -100 serves as the marker for "nothing to select". InitFrm also passes it
            // when no demand row exists.
            int _LevelPosition = -100;

            if (_Ds.Tables.Count > 0)
            {
                if (_Ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < _Ds.Tables[0].Rows.Count; i++)
                    {
                        _Item = new ComboBoxItem();
                        _Item.ID = Convert.ToInt32(_Ds.Tables[0].Rows[i][_Biz_OrgaLevelDao._Biz_OrgaLevel.nLevelIdColumn.ColumnName]);
                        _Item.Name = _Ds.Tables[0].Rows[i][_Biz_OrgaLevelDao._Biz_OrgaLevel.sLevelNameColumn.ColumnName].ToString().Trim();

                        this.cmbLevel.Items.Add(_Item);

                        //找到对应的下标
                        if (levelId == _Item.ID)
                        {
                            // This stops the -100 marker from ever matching an item whose id
                            // happens to be -100. The value of i equals the combo index only
                            // because the list starts empty and items are added in row order.
                            if (levelId != -100)
                                _LevelPosition = i;
                        }
                    }
                }
            }

            // When nothing matches, the combo is left with no selection, and CheckbfSave will then
            // refuse to save.
            if (_LevelPosition != -100)
            {
                this.cmbLevel.SelectedIndex = _LevelPosition;
            }
        }
        #endregion

        #region 窗体初始化
        /// <summary>
        /// Both lookups run on one connection before it is disposed. A missing row in either table
        /// leaves the related fields at their designer values.
        /// </summary>
        private void InitFrm()
        {
            //取得项目表信息
            Biz_Program _Biz_ProgramDao = new Biz_Program();

            string _Sql1 = string.Empty;
            _Sql1 += "select * from " + _Biz_ProgramDao._Biz_Program.TableName;
            _Sql1 += " where " + _Biz_ProgramDao._Biz_Program.nProgramIdColumn.ColumnName;
            _Sql1 += " = " + SqlProgId();

            //取得需求表信息
            Biz_ProgramDemand _Biz_ProgramDemandDao = new Biz_ProgramDemand();

            string _Sql2 = string.Empty;
            _Sql2 += "select * from " + _Biz_ProgramDemandDao._Biz_ProgramDemand.TableName;
            _Sql2 += " where " + _Biz_ProgramDemandDao._Biz_ProgramDemand.nProgIdColumn.ColumnName;
            _Sql2 += " = " + SqlProgId();

            IDbOperator _Dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataAccess, CommonVariable.ConnectionString);

            //项目基本信息
            DataRow _Dr1 = _Dbo.DataRowRead(_Sql1);

            //需求信息
            DataRow _Dr2 = _Dbo.DataRowRead(_Sql2);

            //释放
            _Dbo.Dispose();

            // Project name, location and area come from the project table and SaveFrm never writes
            // them back, so they are locked once loaded. If the project row is absent, they stay
            // editable but are still not saved.
            if (_Dr1 != null)
            {
                this.txtProg.Text = _Dr1[_Biz_ProgramDao._Biz_Program.sPragramNameColumn.ColumnName].ToString();
                this.txtProg.ReadOnly = true;

                this.txtAddress.Text = _Dr1[_Biz_ProgramDao._Biz_Program.sPragWhereColumn.ColumnName].ToString();
                this.txtAddress.ReadOnly = true;

                this.ntxtarea.Text = _Dr1[_Biz_ProgramDao._Biz_Program.dblUseAreaColumn.ColumnName].ToString();
                this.ntxtarea.Enabled = false;

            }

            if (_Dr2 != null)
            {
                this.ntxtMonth.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.nDemandMonthColumn.ColumnName].ToString();

                this.ntxtNum.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.nPersonNumColumn.ColumnName].ToString();

                this.ntxtPrice.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.dblPriceColumn.ColumnName].ToString();

                // The stored level id is handed to InitCombox so the matching grade is
                // preselected.
                InitCombox(Convert.ToInt32(_Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.nLevelColumn.ColumnName]));

                this.txtsFetchAddress.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.sFetchAddressColumn.ColumnName].ToString();

                this.txtsVoteAddress.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.sVoteAddressColumn.ColumnName].ToString();

                this.txtsConnectMan.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.sConnectManColumn.ColumnName].ToString();

                this.txtsConnectTel.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.sConnectTelColumn.ColumnName].ToString();

                this.txtsConnectFax.Text = _Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.sConnectFaxColumn.ColumnName].ToString();

                // The vote date is stored as a decimal. It goes through DateCon.FormatDate2 and
                // then Convert.ToDateTime, mirroring how SaveFrm converts the picker value back
                // for storage.
                this.dVoteDate.Value = Convert.ToDateTime(DateCon.FormatDate2(Convert.ToDecimal(_Dr2[_Biz_ProgramDemandDao._Biz_ProgramDemand.dVoteDateColumn.ColumnName])));
            }
            else
            {
                // With no demand row, the contact fields keep their designer defaults and the date
                // picker keeps its own default, but the grade list is still built.
                InitCombox(-100);
            }
        }
        #endregion

        #region 窗体逻辑
        #region 窗体逻辑

        #region 询问保存
        /// <summary>
        /// Checks run in a fixed order. The first empty field shows its message and stops the rest,
        /// and only emptiness is tested here, not number format.
        /// </summary>
        private bool CheckbfSave()
        {
            // An id made only of whitespace gets past this check.
            if (this.thisProgId == string.Empty)
            {
                MsgHelper.InfoMSG("请选择项目!");

                return false;
            }

            if (this.ntxtPrice.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写评估单价!");
                return false;
            }

            if (this.cmbLevel.SelectedItem == null)
            {
                MsgHelper.InfoMSG("请选择评估资质!");
                return false;
            }

            if (this.ntxtNum.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写评估人数!");
                return false;
            }

            if (this.ntxtMonth.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写完成月数!");
                return false;
            }

            if (this.txtsFetchAddress.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写项目书领取地!");
                return false;
            }

            if (this.txtsVoteAddress.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写投标地点!");
                return false;
            }

            if (this.txtsConnectMan.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写联系人!");
                return false;
            }

            if (this.txtsConnectTel.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写联系电话!");
                return false;
            }

            if (this.txtsConnectFax.Text.Trim() == string.Empty)
            {
                MsgHelper.InfoMSG("请填写联系传真!");
                return false;
            }

            return true;
        }
        #endregion

        #region 保存
        /// <summary>
        /// The demand row is read twice: once as a plain DataRow, to learn whether it exists and
        /// what its nId is, and once into the typed dataset that Update will persist.
        /// </summary>
        private void SaveFrm()
        {
            //编辑需求信息
            Biz_ProgramDemand _Biz_ProgramDemandDao = new Biz_ProgramDemand();

            string _Sql = string.Empty;
            _Sql += "select * from " + _Biz_ProgramDemandDao._Biz_ProgramDemand.TableName;
            _Sql += " where " + _Biz_ProgramDemandDao._Biz_ProgramDemand.nProgIdColumn.ColumnName;
            _Sql += " = " + SqlProgId();

            IDbOperator _Dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataAccess, CommonVariable.ConnectionString);

            DataRow _Dr = _Dbo.DataRowRead(_Sql);

            //数据集
            _Biz_ProgramDemandDao = (Biz_ProgramDemand)_Dbo.Read(_Biz_ProgramDemandDao.GetType(), _Biz_ProgramDemandDao._Biz_ProgramDemand.TableName, _Sql);

            if (_Dr != null)
            {
                // FindBynId looks the row up by primary key inside the typed dataset, so the edits
                // below change tracked data rather than the plain DataRow.
                Biz_ProgramDemand.Biz_ProgramDemandRow _Row = _Biz_ProgramDemandDao._Biz_ProgramDemand.FindBynId(Convert.ToInt32(_Dr[_Biz_ProgramDemandDao._Biz_ProgramDemand.nIdColumn.ColumnName]));
                _Row.dblPrice = Convert.ToDecimal(this.ntxtPrice.Text);
                _Row.nDemandMonth = Convert.ToDecimal(this.ntxtMonth.Text);
                _Row.nLevel = Convert.ToDecimal(((ComboBoxItem)this.cmbLevel.SelectedItem).ID);
                _Row.nPersonNum = Convert.ToDecimal(this.ntxtNum.Text);
                // The demand author and the save date are stamped from the current user and time
                // on every save, not only on creation.
                _Row.sDemandMan = BizVar.CurrentUserInfo.sUserName;
                _Row.dDate = Convert.ToDecimal(DateCon.FormatDate2(BizVar.CurrentDateTime));

                _Row.dVoteDate = Convert.ToDecimal(DateCon.FormatDate2(this.dVoteDate.Value));
                _Row.sFetchAddress = this.txtsFetchAddress.Text.Trim();
                _Row.sVoteAddress = this.txtsVoteAddress.Text.Trim();
                _Row.sConnectMan = this.txtsConnectMan.Text.Trim();
                _Row.sConnectTel = this.txtsConnectTel.Text.Trim();
                _Row.sConnectFax = this.txtsConnectFax.Text.Trim();
            }
            else
            {
                Biz_ProgramDemand.Biz_ProgramDemandRow _Row = _Biz_ProgramDemandDao._Biz_ProgramDemand.NewBiz_ProgramDemandRow();

                // A new key is obtained from BizComFunction.GetKey. The project id is converted
                // from the raw stored string, not from the SqlProgId result.
                _Row.nId = Convert.ToDecimal(BizComFunction.GetKey(_Biz_ProgramDemandDao._Biz_ProgramDemand.nIdColumn.ColumnName, _Biz_ProgramDemandDao._Biz_ProgramDemand.TableName));
                _Row.nProgId = Convert.ToDecimal(this.thisProgId);
                _Row.dblPrice = Convert.ToDecimal(this.ntxtPrice.Text);
                _Row.nDemandMonth = Convert.ToDecimal(this.ntxtMonth.Text);
                _Row.nLevel = Convert.ToDecimal(((ComboBoxItem)this.cmbLevel.SelectedItem).ID);
                _Row.nPersonNum = Convert.ToDecimal(this.ntxtNum.Text);
                _Row.sDemandMan = BizVar.CurrentUserInfo.sUserName;
                _Row.dDate = Convert.ToDecimal(DateCon.FormatDate2(BizVar.CurrentDateTime));

                _Row.dVoteDate = Convert.ToDecimal(DateCon.FormatDate2(this.dVoteDate.Value));
                _Row.sFetchAddress = this.txtsFetchAddress.Text.Trim();
                _Row.sVoteAddress = this.txtsVoteAddress.Text.Trim();
                _Row.sConnectMan = this.txtsConnectMan.Text.Trim();
                _Row.sConnectTel = this.txtsConnectTel.Text.Trim();
                _Row.sConnectFax = this.txtsConnectFax.Text.Trim();

                // The row has to be added to the table so that Update sees it as an insert.
                _Biz_ProgramDemandDao._Biz_ProgramDemand.AddBiz_ProgramDemandRow(_Row);
            }

            // One Update call on the named table writes either the modified row or the added row.
            bool _Result =
                _Dbo.Update(_Biz_ProgramDemandDao, new string[] { _Biz_ProgramDemandDao._Biz_ProgramDemand.TableName });

            _Dbo.Dispose();

            // The form closes only on success. On failure it stays open with the user's entries
            // kept so they can try again.
            if (_Result)
            {
                MsgHelper.InfoMSG("招标要求信息保存成功!");
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("招标要求信息保存失败!");
            }
        }
        #endregion
        #endregion

        #region 工具栏按钮
        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            // Validation must come first, because SaveFrm casts SelectedItem and converts the text
            // fields without checking them.
            if (CheckbfSave())
            {
                SaveFrm();
            }
        }

        /// <summary>
        /// Loading happens here and not in the constructor, so the designer defaults are already
        /// set when the database values overwrite them.
        /// </summary>
        private void FrmDemand_Load(object sender, EventArgs e)
        {
            InitFrm();
        }

        #endregion
        #endregion
    }
}
