/*
 * Lets an operator choose which registered organisations of one project may bid, and saves that
 * choice to the database. On load, InitGrid builds a three-column grid and FillGrid loads the
 * project's entered organisations with their current permission flag. The confirm button gathers
 * the IDs of checked rows into a comma list and hands it to FrmSave. FrmSave rewrites the
 * permission flags and clears any earlier winning result held by organisations that are no longer
 * allowed. The project ID given to the constructor is shared by every query through ProgIdSql.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.DbLink;

namespace Business.Licenece.PingGu
{
    public partial class FrmOrgaListCheck : Form
    {
        // 控件定义
        GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;
        /// <summary>
        /// Raw project ID as passed in; SQL text is built from it only through ProgIdSql.
        /// </summary>
        private string thisProgId = string.Empty;

        public FrmOrgaListCheck(string ProgId)
        {
            InitializeComponent();
            thisProgId = ProgId;
        }

        /// <summary>
        /// 取得可安全拼入SQL的项目ID
        /// </summary>
        private string ProgIdSql()
        {
            long progId;
            // A value that does not parse as a long becomes the literal NULL, so "nProgId = NULL"
            // matches no rows under standard SQL null comparison.
            return long.TryParse(thisProgId, out progId) ? progId.ToString() : "NULL";
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            // 允许投标单位名称(多个)
            string sAllowOrgaNames = string.Empty;
            // 允许的单位(多个)
            string sAllowOrgaIds = string.Empty;
            if (gridmain.View.NodesAll.Count > 0)
            {
                for (int i = 0; i < gridmain.View.Nodes.Count; i++)
                {
                    // Column 0 is the editable checkbox column, so its value is cast straight to
                    // bool.
                    if ((bool)gridmain.View.Nodes[i].Spans[0][0].Value) //允许投标
                    {
                        // Column 1 is the hidden ID column, so IDs are gathered as integers; each
                        // selected ID is added with a leading comma.
                        sAllowOrgaIds += "," + Convert.ToInt32(gridmain.View.Nodes[i].Spans[0][1].Value);
                        sAllowOrgaNames += "|" + gridmain.View.Nodes[i].Spans[0][2].Value;
                    }
                }
            }
            if (sAllowOrgaIds != string.Empty)
            {
                // Drops the leading separator, e.g. ",5,9" becomes "5,9".
                sAllowOrgaIds = sAllowOrgaIds.Remove(0, 1);
            }
            if (sAllowOrgaNames != string.Empty)
            {
                sAllowOrgaNames = sAllowOrgaNames.Remove(0, 1);
            }
            // FrmSave closes the form on success; after a failed or empty save it stays open.
            FrmSave(sAllowOrgaIds, sAllowOrgaNames);
        }

        private void FrmOrgaListCheck_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // InitGrid must run first, because FillGrid writes into the columns it defines.
            InitGrid();
            FillGrid();
        }

        private void InitGrid()
        {
            gridmain = new Grid();
            pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = DockStyle.Fill;
            gridmain.ShowColumnHeader = true;
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            gridmain.View.MultiSelect = false;
            // The six arrays are parallel, one entry per column; column 1 has width 0 and is not
            // visible, yet it carries the ID that btnA_Click reads back.
            string[] columnName = { "允许", "单位id", "单位名称" };
            int[] columnWidth = { 50, 0, 250 };
            ControlDataType[] dataType = { ControlDataType.Boolean, ControlDataType.Varchar, ControlDataType.Varchar };
            BindedControlType[] bindType = { BindedControlType.CheckBox, BindedControlType.TextBox, BindedControlType.TextBox };
            bool[] isVisible = { true, false, true };
            bool[] isReadOnly = { false, true, true };
            GridOperate.SetColumsShow(ref gridmain, columnName, columnWidth, dataType, bindType, isReadOnly, isVisible);
        }

        private void FillGrid()
        {
            IDbOperator dbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            // 报名单位
            Common.DataStructure.Biz_EvaluateOrga evaluateOrga = new Common.DataStructure.Biz_EvaluateOrga();
            // Only rows with bEntered = 1 are listed; bPermited comes from the bid table and all
            // other fields come from the organisation table.
            string sql_bidOrga = "SELECT a.bPermited, b.* FROM Biz_ProgBidOrga a, Biz_EvaluateOrga b " +
                                   "WHERE  a.nOrgaId = b.nOrgaId and a.bEntered = 1 " +
                                   "AND a.nProgId = " + ProgIdSql();
            evaluateOrga = (Common.DataStructure.Biz_EvaluateOrga)dbOper.Read(evaluateOrga.GetType(), evaluateOrga._Biz_EvaluateOrga.TableName, sql_bidOrga);
            dbOper.Dispose();
            // 绑定Grid
            string[] KeyFieldName = new string[] { string.Empty, evaluateOrga._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName, evaluateOrga._Biz_EvaluateOrga.sOrgaNameColumn.ColumnName };
            GridOperate.FillGrid(ref gridmain, KeyFieldName, evaluateOrga._Biz_EvaluateOrga);
            for (int i = 0; i < evaluateOrga._Biz_EvaluateOrga.Rows.Count; i++)
            {
                // Node i is taken to match table row i; a DBNull bPermited leaves the box
                // unchecked.
                gridmain.View.Nodes[i].Spans[0][0].Value = false;
                if (evaluateOrga._Biz_EvaluateOrga.Rows[i]["bPermited"] != DBNull.Value)
                {
                    gridmain.View.Nodes[i].Spans[0][0].Value = Convert.ToBoolean(evaluateOrga._Biz_EvaluateOrga.Rows[i]["bPermited"]);   
                }  
            }
        }

        /// <summary>
        /// 保存准许参与报价的投标单位
        /// </summary>
        /// <param name="orgaIds">准许参与投标的单位ID</param>
        private void FrmSave(string orgaIds, string orgaNames)
        {
            // With nothing checked, a message is shown and nothing is written, so the form stays
            // open.
            if (orgaIds == string.Empty)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("请选择核准单位!");
                return;
            }
            IDbOperator dbOper = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Read, CommonVariable.ConnectionString);
            string[] commands = orgaIds.Split(',');
            string progId = ProgIdSql();
            // One slot resets every organisation of the project, then one slot per selected ID
            // sets it back to 1; "5,9" gives three statements.
            string[] sqlCommands = new string[commands.GetLength(0) + 1];  
            sqlCommands[0] = "Update Biz_ProgBidOrga set bPermited = 0  WHERE nProgId = " + progId;
             
            for (int i = 0; i < commands.GetLength(0); i++)
            {
                sqlCommands[i + 1] = "Update Biz_ProgBidOrga set bPermited = 1  WHERE nProgId = " + progId
                                       + " and nOrgaId = " + commands[i];
            }
            // 在操作员选择预审操作时
            // 如果取消了之前某个机构的预审资格
            // 但是只要这个机构之前参与过报价操作
            // 那么其报价信息也需要一起被取消掉
            string command = @"UPDATE Biz_Program
                                    SET nEvaluateOrgaId = NULL,sEvaluatePersonId = '|'
                                    WHERE nProgramId = (SELECT nProgId FROM Biz_ProgBidOrga
                                                                       WHERE nProgId = " + progId + @" AND dSucceedDate IS NOT NULL
                                                                                   AND nOrgaId NOT IN (" + string.Join(",", commands) + @"))
                                    UPDATE Biz_ProgBidOrga SET bPermited = 0, dSucceedDate = NULL  
                                    WHERE nProgId = " + progId + " AND nOrgaId NOT IN (" + string.Join(",", commands) + @")";

            bool bRes = dbOper.ExcuteCommands(sqlCommands);

            // The short-circuit && runs the clean-up only if the permission batch succeeded.
            bRes = bRes && dbOper.ExcuteCommand(command);            
            dbOper.Dispose();

            if (bRes)
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("核准成功!");
                Close();
            }
            else
            {
                Brinolor.Common.MsgBox.MsgHelper.InfoMSG("核准失败!");
            }
        }
    }
}
