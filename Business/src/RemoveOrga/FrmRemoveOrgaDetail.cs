/*
 * Presents a dialog for adding or editing one Biz_RemoveOrga record with name, representative,
 * phone and address. The constructor's row argument picks the mode: null adds, otherwise the row
 * is shown and its stored record is updated. OK checks that the name is not blank, saves through
 * SaveRemoveOrga and closes only when the save reports success; errors are shown as warnings and
 * leave the form open.
 */
using System;
using System.Windows.Forms;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common.DataStructure;

namespace Business.RemoveOrga
{
    /// <summary>
    /// 拆迁人信息：参数为空时添加，否则修改
    /// </summary>
    public partial class FrmRemoveOrgaDetail : Form
    {
        /// <summary>
        /// 当前修改的拆迁人(添加时为空)
        /// </summary>
        private Biz_RemoveOrga.Biz_RemoveOrgaRow drCurrentRemoveOrga = null;

        public FrmRemoveOrgaDetail(Biz_RemoveOrga.Biz_RemoveOrgaRow drCurrentRemoveOrga)
        {
            InitializeComponent();
            this.drCurrentRemoveOrga = drCurrentRemoveOrga;
        }

        #region 窗体事件

        private void FrmRemoveOrgaDetail_Load(object sender, EventArgs e)
        {
            // The title becomes 拆迁人[修改] or 拆迁人[新增], and the fields are filled only when editing.
            if (drCurrentRemoveOrga != null)
            {
                this.Text += "[修改]";
                GetRemoveOrga(drCurrentRemoveOrga);
            }
            else
            {
                this.Text += "[新增]";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtsOrgaName.Text.Trim() == "")
                {
                    MsgHelper.WarnMSG("请输入单位名称!");
                    return;
                }
                // When the save returns false no message is shown and the form stays open.
                if (SaveRemoveOrga())
                {
                    if (drCurrentRemoveOrga != null)
                    {
                        MsgHelper.InfoMSG("单位\"" + txtsOrgaName.Text.Trim() + "\"已修改!");
                    }
                    else
                    {
                        MsgHelper.InfoMSG("新单位\"" + txtsOrgaName.Text.Trim() + "\"已添加!");
                    }
                    // DialogResult is not set before closing here, while btnCancel carries
                    // DialogResult.Cancel from the designer.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MsgHelper.WarnMSG(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion 窗体事件

        #region 私有方法

        /// <summary>
        /// 显示拆迁人信息
        /// </summary>
        private void GetRemoveOrga(Biz_RemoveOrga.Biz_RemoveOrgaRow drRemoveOrga)
        {
            // The name is read outside a try, so a NULL name throws out of the Load handler.
            this.txtsOrgaName.Text = drRemoveOrga.sOrgaName.Trim();
            // A typed row property throws on a NULL column; that field just stays empty.
            try
            {
                this.txtsRepresentative.Text = drRemoveOrga.sRepresentative.Trim();
            }
            catch
            {
            }
            try
            {
                this.txtsTel.Text = drRemoveOrga.sTel.Trim();
            }
            catch
            {
            }
            try
            {
                this.txtsAddress.Text = drRemoveOrga.sAddress.Trim();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存拆迁人：修改时改当前单位的记录，添加时新增一条有效(bVoid = 1)的记录
        /// </summary>
        private bool SaveRemoveOrga()
        {
            // This form opens the operator in DataActionMode.DataBaseAction, not the
            // CommunicationSQLServer mode used by the unit form above.
            IDbOperator dbo = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.DataBaseAction, CommonVariable.ConnectionString);
            Biz_RemoveOrga bro = new Biz_RemoveOrga();
            Biz_RemoveOrga.Biz_RemoveOrgaRow row;
            if (drCurrentRemoveOrga != null)
            {
                // The stored row is read again, so the caller's copy is left as the list read it.
                string sql = "SELECT * FROM " + bro._Biz_RemoveOrga.TableName + " WHERE " + bro._Biz_RemoveOrga.nOrgaIdColumn.ColumnName + " = @p0";
                // @p0 receives the current row's nOrgaId; if no record matches, Rows[0] below
                // throws and btnOk_Click shows the message.
                bro = (Biz_RemoveOrga)dbo.Read(typeof(Biz_RemoveOrga), bro._Biz_RemoveOrga.TableName, sql, drCurrentRemoveOrga.nOrgaId);
                row = (Biz_RemoveOrga.Biz_RemoveOrgaRow)bro._Biz_RemoveOrga.Rows[0];
            }
            else
            {
                row = bro._Biz_RemoveOrga.NewBiz_RemoveOrgaRow();
                // A new key comes from BizComFunction.GetKey for this table's nOrgaId column.
                row.nOrgaId = Convert.ToDecimal(BizComFunction.GetKey(bro._Biz_RemoveOrga.nOrgaIdColumn.ColumnName, bro._Biz_RemoveOrga.TableName));
                row.bVoid = 1;
                // Added to the table, the row is in the Added state and Update inserts it; on the
                // edit path the reloaded row becomes Modified through the assignments below.
                bro._Biz_RemoveOrga.AddBiz_RemoveOrgaRow(row);
            }
            row.sOrgaName = txtsOrgaName.Text.Trim();
            row.sRepresentative = txtsRepresentative.Text.Trim();
            row.sTel = txtsTel.Text.Trim();
            row.sAddress = txtsAddress.Text.Trim();
            // The result of Update is what btnOk_Click uses to decide whether to report success
            // and close.
            bool b = dbo.Update(bro, bro._Biz_RemoveOrga.TableName);
            dbo.Dispose();
            bro.Dispose();
            return b;
        }
        #endregion 私有方法
    }
}
