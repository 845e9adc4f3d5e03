/*
 * Lets an administrator grant program modules to user groups and individual users, and lets other
 * code check those grants at run time. On load, the left grid lists active groups with their
 * active users beneath them, and the right grid lists modules from Sys_Module as a two-level tree
 * with one checkbox per row. Clicking a group or user reads its Sys_GrantTo rows and ticks each
 * module whose bVoid is 1; ticking a box or using select-all or cancel-all writes back one row per
 * module. Each write inserts a row if none exists for that module, name and type, and otherwise
 * updates bVoid. Type 1 means a user keyed by sUserId and type 2 a group keyed by sGroupId. The
 * Update button wipes both tables and rebuilds the module list from assemblies, and the static
 * IsHaveRight overloads check a group grant first and then the user's own grant.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.DataStructure;
using Brinolor.DbLink;
using GarveVik.WinFormCtl.Windows.Forms;

using System.Data;
using Brinolor.Common.MsgBox;
using Brinolor.Common.RightManage;
using System.Collections;

namespace Business.SystemManagement
{
    /// <summary>
    /// 权限管理
    /// </summary>
    public class FrmRightManager : Form
    {
        /// <summary>
        /// Both grids are created in code by BuilderGroupUsers and BuilderRights during Load, not
        /// in InitializeComponent, so they are null until the form has loaded.
        /// </summary>
        private Grid gridGroupUsers;
        private Grid gridRights;
        private System.Windows.Forms.GroupBox groupBoxOragInfo;
        private ToolStrip toolBar;
        private ToolStripButton tSbtnUpdate;
        private ToolStripSeparator toolStripSeparator1;
        private SplitContainer splitRight;
        private ToolStripButton toolSelectAll;
        private ToolStripButton toolCancelAll;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the toolbar and the split container exist after this; the grids are added to the
        /// split panels later, in the Load handler.
        /// </summary>
        public FrmRightManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil; null is returned as null, and concatenating null into a string
        /// yields an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs only when the confirmation call returns 1; grants and modules are then deleted and
        /// the modules rebuilt, so every earlier grant is lost.
        /// </summary>
        private void tSbtnUpdate_Click(object sender, EventArgs e)
        {
            if (MsgHelper.YNMSG
                ("更新功能将清除系统所有权限设置," +
                "更新之后原有用户权限需要重新配置!确定要更新吗?", 1) == 1)
            {
                //清除系统权限表
                bool isOk = false;
                // Deleting comes first, and the rebuild is skipped if the delete reports failure,
                // so the module table is never filled on top of old rows.
                if (this.UpdateRights()) 
                {
                    // Rebuilt modules get IDs counted again from 1, so any surviving Sys_GrantTo
                    // row would point at an unrelated module; that is why UpdateRights also clears
                    // the grant table.
                    if (this.GetAllSysModuleToDB())
                    {
                        isOk = true;
                    }
                }
                // Refills the tree whether or not the rebuild worked, so the grid shows whatever
                // Sys_Module now holds, which may be empty after a failed rebuild.
                this.FillRights();
                if (!isOk)
                    MsgHelper.InfoMSG("更新失败!");
            }
        }

        /// <summary>
        /// The builders must run before the fill methods, because they create the grids that the
        /// fill methods clear and populate.
        /// </summary>
        private void FrmRightManager_Load(object sender, EventArgs e)
        {
            // This is a static property, so it turns off cross-thread call checks for every
            // control in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.BuilderGroupUsers();
            this.FillGroupUsers();

            this.BuilderRights();
            this.FillRights();
        }

        /// <summary>
        /// Ticks every module node and stores a granted row (bVoid 1) for the selected group or
        /// user. Each module costs one lookup and one insert or update, each on its own connection,
        /// so N modules mean 2N round trips.
        /// </summary>
        private void toolSelectAll_Click(object sender, EventArgs e)
        {
            if (this.gridGroupUsers.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择用户或者用户组!");
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            foreach (Node nd in this.gridRights.NodesAll)
            {
                nd.Spans[0][0].Value = true;
                Sys_Module.Sys_ModuleRow sm = (Sys_Module.Sys_ModuleRow)nd.Tag;
                string sql = "select nID from Sys_GrantTo where sModuleID = " + sm.nModuleID.ToString(); ;
                string name = string.Empty;
                string type = string.Empty;
                Node ndCurr = this.gridGroupUsers.SelectedNodes[0];
                // Key "group" is set on group nodes in FillGroupUsers; any other node is treated
                // as a user, giving type 2 for groups and 1 for users.
                if (ndCurr.Key == "group")
                {
                    //是组
                    name = ((Sys_UserGroup.Sys_UserGroupRow)ndCurr.Tag).sGroupId.ToString();
                    type = "2";
                }
                else
                {
                    name = ((Sys_User.Sys_UserRow)ndCurr.Tag).sUserId.ToString();
                    type = "1";
                }
                sql += " and nType=" + type + " and sName ='" + EscapeSql(name) + "'";
                IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
                // An empty result is taken to mean that this principal has no row yet for the
                // module.
                string id = db.QueryScalar(sql);
                db.Dispose();
                if (id == string.Empty)
                {
                    //插入
                    sql = "insert into Sys_GrantTo  (nID,sName,nType,sModuleID,bVoid) values ( ";
                    // The new row's nID comes from BizComFunction.GetKey for column nID of
                    // Sys_GrantTo, not from the insert itself.
                    sql += BizComFunction.GetKey("nID", "Sys_GrantTo") + ",";
                    sql += "'" + EscapeSql(name) + "',";
                    sql += type + ",";
                    sql += sm.nModuleID.ToString() + ",";
                    sql += "1";
                    sql += ")";
                }
                else
                {
                    //更新
                    sql = "update Sys_GrantTo set bVoid = 1";
                    sql += " where nid =" + id;
                }
                IDbOperator dbe = DbProvider.GetInstance(
                   CommonVariable.DataBaseType,
                   DataActionMode.NoSession,
                   CommonVariable.ConnectionString);
                dbe.ExcuteCommand(sql);
                dbe.Dispose();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Mirror of select-all that stores bVoid 0. Rows are kept rather than deleted, so
        /// CheckRight and IsHaveRight later read them as not granted.
        /// </summary>
        private void toolCancelAll_Click(object sender, EventArgs e)
        {
            if (this.gridGroupUsers.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择用户或者用户组!");
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            foreach (Node nd in this.gridRights.NodesAll)
            {
                nd.Spans[0][0].Value = false;
                Sys_Module.Sys_ModuleRow sm = (Sys_Module.Sys_ModuleRow)nd.Tag;
                string sql = "select nID from Sys_GrantTo where sModuleID = " + sm.nModuleID.ToString(); ;
                string name = string.Empty;
                string type = string.Empty;
                Node ndCurr = this.gridGroupUsers.SelectedNodes[0];
                if (ndCurr.Key == "group")
                {
                    //是组
                    name = ((Sys_UserGroup.Sys_UserGroupRow)ndCurr.Tag).sGroupId.ToString();
                    type = "2";
                }
                else
                {
                    name = ((Sys_User.Sys_UserRow)ndCurr.Tag).sUserId.ToString();
                    type = "1";
                }
                sql += " and nType=" + type + " and sName ='" + EscapeSql(name) + "'";
                IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
                string id = db.QueryScalar(sql);
                db.Dispose();
                if (id == string.Empty)
                {
                    //插入
                    sql = "insert into Sys_GrantTo  (nID,sName,nType,sModuleID,bVoid) values ( ";
                    sql += BizComFunction.GetKey("nID", "Sys_GrantTo") + ",";
                    sql += "'" + EscapeSql(name) + "',";
                    sql += type + ",";
                    sql += sm.nModuleID.ToString() + ",";
                    sql += "0";
                    sql += ")";
                }
                else
                {
                    //更新
                    sql = "update Sys_GrantTo set bVoid = 0 ";
                    sql += " where nid =" + id;
                }
                IDbOperator dbe = DbProvider.GetInstance(
                   CommonVariable.DataBaseType,
                   DataActionMode.NoSession,
                   CommonVariable.ConnectionString);
                dbe.ExcuteCommand(sql);
                dbe.Dispose();
            }
            this.Cursor = Cursors.Default;
        }

        #region 权限配置

        /// <summary>
        /// Both deletes go to ExcuteCommands in one call, grants before modules, and the method
        /// returns whatever that call reports.
        /// </summary>
        private bool UpdateRights()
        {
            string sql1 = "delete from Sys_GrantTo";
            string sql2 = "delete from Sys_Module";
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            bool isOk=db.ExcuteCommands(new string[] { sql1,sql2 });
            db.Dispose();
            return isOk;
        }

        /// <summary>
        /// Reads function modules from two assemblies in the startup folder into new rows of an
        /// in-memory Sys_Module set, then writes them all with one Update call. The English name
        /// and father English name kept on each row are what FillRights later uses to build the
        /// tree.
        /// </summary>
        private bool GetAllSysModuleToDB()
        {
            // The counter is not reset between the two assemblies. If GarveVik.Business.dll yields
            // 10 modules, they get IDs 1 to 10 and the first LawFAQ.dll module gets 11.
            int nModuleID = 0;
            Sys_Module ds = new Sys_Module();
            RightManager rm = new RightManager();
            ArrayList alist = rm.ReflectFunctionModuleFromAssembly(Application.StartupPath + "\\GarveVik.Business.dll");
            foreach (Object obj in alist)
            {
                nModuleID++;
                FunctionModule Fun = (FunctionModule)obj;
                Sys_Module.Sys_ModuleRow dr = ds._Sys_Module.NewSys_ModuleRow();
                dr.nModuleID = nModuleID;
                dr.sModuleCnName = Fun.NameCn;
                dr.sModuleEnName = Fun.NameEn;
                dr.sFatherModuleEnName = Fun.FatherNameEn;
                ds._Sys_Module.AddSys_ModuleRow(dr);
            }
            alist = rm.ReflectFunctionModuleFromAssembly(Application.StartupPath + "\\LawFAQ.dll");
            foreach (Object obj in alist)
            {
                nModuleID++;
                FunctionModule Fun = (FunctionModule)obj;
                Sys_Module.Sys_ModuleRow dr = ds._Sys_Module.NewSys_ModuleRow();
                dr.nModuleID = nModuleID;
                dr.sModuleCnName = Fun.NameCn;
                dr.sModuleEnName = Fun.NameEn;
                dr.sFatherModuleEnName = Fun.FatherNameEn;
                ds._Sys_Module.AddSys_ModuleRow(dr);
            }
            IDbOperator db = DbProvider.GetInstance(
               CommonVariable.DataBaseType,
               DataActionMode.NoSession,
               CommonVariable.ConnectionString);
            // Returns the result of the single Update call, which tSbtnUpdate_Click uses to decide
            // whether to report failure.
            bool isOk=db.Update(ds, new string[] { ds._Sys_Module.TableName });
            db.Dispose();
            return isOk;
        }
        #endregion

        #region 返回选中结点
        /// <summary>
        /// Unticks every module so ticks from the previously selected principal do not remain if
        /// CheckRight stops early.
        /// </summary>
        private void ClearAllCheck()
        {
            foreach (Node nd in this.gridRights.View.NodesAll)
            {
                nd.Spans[0][0].Value = false;
            }
        }

        /// <summary>
        /// For each module node, reads bVoid of the selected principal's own row and ticks the box
        /// only when a row exists and its value parses to 1. For example "1" ticks, while "0" or an
        /// empty result unticks. Group grants are not shown for a user here, even though
        /// IsHaveRight honours them.
        /// </summary>
        private void CheckRight()
        {
            if (this.gridGroupUsers.SelectedNodes[0] == null)
            {
                MsgHelper.InfoMSG("请选择一个用户或用户组!");
                return;
            }
            foreach (Node nd in this.gridRights.NodesAll)
            {
                Sys_Module.Sys_ModuleRow sm = (Sys_Module.Sys_ModuleRow)nd.Tag;
                string sql = "select bVoid from Sys_GrantTo where sModuleID = " + sm.nModuleID.ToString();
                // SelectedNodes[0] is read again for each module; its Key picks between the group
                // id with nType 2 and the user id with nType 1.
                if (this.gridGroupUsers.SelectedNodes[0].Key == "group")
                {
                    sql += " and nType=2 and sName = '" + EscapeSql(((Sys_UserGroup.Sys_UserGroupRow)this.gridGroupUsers.SelectedNodes[0].Tag).sGroupId.ToString()) + "'";
                }
                else
                {
                    sql += " and nType=1 and sName ='" + EscapeSql(((Sys_User.Sys_UserRow)this.gridGroupUsers.SelectedNodes[0].Tag).sUserId.ToString()) + "'";
                }
                IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
                string s = db.QueryScalar(sql);
                db.Dispose();
                if (s != string.Empty && int.Parse(s) == 1)
                {
                    nd.Spans[0][0].Value = true;
                }
                else
                {
                    nd.Spans[0][0].Value = false;
                }
            }
        }

        /// <summary>
        /// A click on the group/user grid refreshes the checkboxes for whichever node is now
        /// selected.
        /// </summary>
        private void gridGroupUsers_View_Click(object sender, EventArgs e)
        {
            if (this.gridGroupUsers.SelectedNodes[0] != null)
            {
                this.ClearAllCheck();
                this.CheckRight();
            }

        }
        #endregion

        #region 权限控件
        /// <summary>
        /// Builds the left grid with one read-only tree column, no editing and single selection.
        /// Every other handler reads the principal from SelectedNodes[0], so only one node may be
        /// selected at a time.
        /// </summary>
        private void BuilderGroupUsers()
        {
            this.gridGroupUsers = new Grid();
            this.gridGroupUsers.View.Click += new EventHandler(gridGroupUsers_View_Click);
            this.splitRight.Panel1.Controls.Add(this.gridGroupUsers);
            this.gridGroupUsers.Dock = DockStyle.Fill;

            //显示列头
            this.gridGroupUsers.ShowColumnHeader = true;
            //选择一行
            this.gridGroupUsers.View.FullRowSelect = true;
            //禁止编辑
            this.gridGroupUsers.View.ClickEdit = false;
            //隐藏尾
            this.gridGroupUsers.View.ShowFooter = false;
            //单行可选
            this.gridGroupUsers.View.MultiSelect = false;
            
            ColumnHeaderField cf0;
            cf0 = new ColumnHeaderField();
            cf0.ReadOnly = true;
            cf0.Width = 176;
            cf0.Text = "组和用户";
            this.gridGroupUsers.Header.TreeColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.Delete;
            this.gridGroupUsers.Header.TreeColumnHeader.Fields.Add(cf0);

        }
        /// <summary>
        /// Builds a two-level tree: each active group becomes a top node with Key "group" and its
        /// row in Tag, and each active user whose sUserGroup equals that group's sGroupId becomes a
        /// child with Key "user". Users whose group is inactive or absent do not appear.
        /// </summary>
        private void FillGroupUsers()
        {
            this.gridGroupUsers.View.Nodes.Clear();
            //读取组并做成树
            Sys_UserGroup dsug = new Sys_UserGroup();
            string sql = "select * from Sys_UserGroup where bActived = 1";
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            dsug = (Sys_UserGroup)db.Read(dsug.GetType(),
                dsug._Sys_UserGroup.TableName, sql);
            db.Dispose();
            foreach (DataRow dr in dsug._Sys_UserGroup.Rows)
            {
                Sys_UserGroup.Sys_UserGroupRow sug = (Sys_UserGroup.Sys_UserGroupRow)dr;
                Node nd = new Node();
                nd.Key = "group";
                nd.Tag = sug;
                nd.Text = sug.sGroupName.ToString();
                nd.Expanded = false;
                this.gridGroupUsers.View.Nodes.Add(nd);
            }
            // At this point the top-level nodes are exactly the group nodes just added, so the
            // cast of Tag to a group row holds, and one user query runs per group.
            foreach (Node ndGroup in this.gridGroupUsers.View.Nodes)
            {
                Sys_User dsu = new Sys_User();
                string sql2 = "select * from Sys_User where bActived = 1 and sUserGroup='" + EscapeSql(((Sys_UserGroup.Sys_UserGroupRow)ndGroup.Tag).sGroupId.ToString()) + "'";
                IDbOperator db2 = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
                dsu = (Sys_User)db2.Read(dsu.GetType(),
                    dsu._Sys_User.TableName, sql2);
                db2.Dispose();
                foreach (DataRow dr in dsu._Sys_User.Rows)
                {
                    Sys_User.Sys_UserRow sur = (Sys_User.Sys_UserRow)dr;
                    Node ndUser = new Node();
                    ndUser.Key = "user";
                    ndUser.Tag = sur;
                    ndUser.Text = sur.sUserName.ToString();
                    ndGroup.Nodes.Add(ndUser);
                }
            }
        }
        /// <summary>
        /// Saves the checkbox state of the selected module for the selected group or user;
        /// Convert.ToInt32 turns true into 1 and false into 0. Ticking a parent also ticks its
        /// direct children and stores bVoid 1 for each, while unticking a parent leaves the
        /// children unchanged.
        /// </summary>
        private void gridRights_NodeFieldCheckedChanged(object sender, GridEventArgs e)
        {
            // With no principal selected, the tick stays in the grid but nothing is written.
            if (this.gridGroupUsers.SelectedNodes[0] == null)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            string name = string.Empty;
            string type = string.Empty;
            Node ndCurr = this.gridGroupUsers.SelectedNodes[0];
            if (ndCurr.Key == "group")
            {
                //是组
                name = ((Sys_UserGroup.Sys_UserGroupRow)ndCurr.Tag).sGroupId.ToString();
                type = "2";
            }
            else
            {
                name = ((Sys_User.Sys_UserRow)ndCurr.Tag).sUserId.ToString();
                type = "1";
            }

            // Takes the module from the grid's selected node rather than from the event arguments,
            // so it depends on the clicked row being the selected one (FullRowSelect is on).
            Node nd = this.gridRights.SelectedNodes[0];
            Sys_Module.Sys_ModuleRow sm = (Sys_Module.Sys_ModuleRow)nd.Tag;
            string sql = "select nID from Sys_GrantTo where sModuleID = " + sm.nModuleID.ToString();
            sql += " and nType=" + type + " and sName ='" + EscapeSql(name) + "'";
            IDbOperator db = DbProvider.GetInstance(
            CommonVariable.DataBaseType,
            DataActionMode.NoSession,
            CommonVariable.ConnectionString);
            // Unlike the other methods, this connection is kept for the insert or update below and
            // disposed only after it.
            string id = db.QueryScalar(sql);
            if (id == string.Empty)
            {
                //插入
                sql = "insert into Sys_GrantTo  (nID,sName,nType,sModuleID,bVoid) values ( ";
                sql += BizComFunction.GetKey("nID", "Sys_GrantTo") + ",";
                sql += "'" + EscapeSql(name) + "',";
                sql += type + ",";
                sql += sm.nModuleID.ToString() + ",";
                sql += Convert.ToInt32((bool)nd.Spans[0][0].Value).ToString();
                sql += ")";
            }
            else
            {
                //更新
                sql = "update Sys_GrantTo set bVoid = " + Convert.ToInt32((bool)nd.Spans[0][0].Value).ToString();
                sql += " where nid =" + id;
            }
            db.ExcuteCommand(sql);
            db.Dispose();
            // Only one level of children is handled, which matches the two-level tree that
            // FillRights builds.
            if (Convert.ToBoolean(nd.Spans[0][0].Value))
            {
                //处理着所有子节点
                foreach (Node ndChild in nd.Nodes)
                {
                    ndChild.Spans[0][0].Value = true;
                    Sys_Module.Sys_ModuleRow smChild = (Sys_Module.Sys_ModuleRow)ndChild.Tag;
                    string sqlChild = "select nID from Sys_GrantTo where sModuleID = " + smChild.nModuleID.ToString();
                    sqlChild += " and nType=" + type + " and sName ='" + EscapeSql(name) + "'";
                    IDbOperator dbChild = DbProvider.GetInstance(
                    CommonVariable.DataBaseType,
                    DataActionMode.NoSession,
                    CommonVariable.ConnectionString);
                    string idChild = dbChild.QueryScalar(sqlChild);
                    if (idChild == string.Empty)
                    {
                        //插入
                        sqlChild = "insert into Sys_GrantTo  (nID,sName,nType,sModuleID,bVoid) values ( ";
                        sqlChild += BizComFunction.GetKey("nID", "Sys_GrantTo") + ",";
                        sqlChild += "'" + EscapeSql(name) + "',";
                        sqlChild += type + ",";
                        sqlChild += smChild.nModuleID.ToString() + ",";
                        sqlChild += "1";
                        sqlChild += ")";
                    }
                    else
                    {
                        //更新
                        sqlChild = "update Sys_GrantTo set bVoid = 1";
                        sqlChild += " where nid =" + idChild;
                    }

                    dbChild.ExcuteCommand(sqlChild);
                    dbChild.Dispose();
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds the right grid with the module name in the tree column and one dynamic column
        /// whose single field is a Boolean checkbox. That field is the only editable one, and it is
        /// the cell that every Spans[0][0] in this form reads or writes.
        /// </summary>
        private void BuilderRights()
        {
            this.gridRights = new Grid();
            this.gridRights.NodeFieldCheckedChanged += new EventHandler<GridEventArgs>(gridRights_NodeFieldCheckedChanged);
            this.splitRight.Panel2.Controls.Add(this.gridRights);
            this.gridRights.Dock = DockStyle.Fill;

            //显示列头
            this.gridRights.ShowColumnHeader = true;
            //选择一行
            this.gridRights.View.FullRowSelect = true;
            //允许编辑
            this.gridRights.View.ClickEdit = true;
            //隐藏尾
            this.gridRights.View.ShowFooter = false;
            //单行可选
            this.gridRights.View.MultiSelect = false;

            ColumnHeaderField cf0;
            cf0 = new ColumnHeaderField();
            cf0.ReadOnly = true;
            cf0.Width = 350;
            cf0.Text = "功能名";
            this.gridRights.Header.TreeColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.Delete;
            this.gridRights.Header.TreeColumnHeader.Fields.Add(cf0);

            GarveVik.WinFormCtl.Windows.Forms.ColumnHeader ch = new GarveVik.WinFormCtl.Windows.Forms.ColumnHeader();
            this.gridRights.Header.DynamicColumnHeaders.Add(ch);

            this.gridRights.Header.DynamicColumnHeaders[0].CaptionStyle = ColumnHeaderCaptionStyle.Delete;
            //CheckBox
            cf0 = new ColumnHeaderField();
            this.gridRights.Header.DynamicColumnHeaders[0].Fields.Add(cf0);
            this.gridRights.Header.DynamicColumnHeaders[0].Fields[0].ReadOnly = false;
            this.gridRights.Header.DynamicColumnHeaders[0].Fields[0].Text = "选择";
            this.gridRights.Header.DynamicColumnHeaders[0].Fields[0].Width = 60;
            this.gridRights.Header.DynamicColumnHeaders[0].Fields[0].BindedControlType = BindedControlType.CheckBox;
            this.gridRights.Header.DynamicColumnHeaders[0].Fields[0].DataType = GarveVik.WinFormCtl.Shared.ControlDataType.Boolean;
        }
        /// <summary>
        /// Loads all modules and builds a two-level tree. Top nodes are rows with an empty father
        /// name, sorted by Chinese name, and the children of each are rows whose father name equals
        /// that node's English name. A module whose father is itself a child, or whose father
        /// matches no top-level module, is not shown.
        /// </summary>
        private void FillRights()
        {
            this.gridRights.View.Nodes.Clear();
            //读取模块并做成树
            Sys_Module dsm = new Sys_Module();
            string sql = "select * from Sys_Module";
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            dsm = (Sys_Module)db.Read(dsm.GetType(),
                dsm._Sys_Module.TableName, sql);
            db.Dispose();

            // DataTable.Select takes a filter expression and a sort expression, so roots come back
            // ordered by sModuleCnName.
            DataRow[] drs = dsm._Sys_Module.Select("sFatherModuleEnName=''", "sModuleCnName");
            // i tracks the index of the top node just added, which equals its position in Nodes
            // because nodes are cleared and then added in order.
            int i = 0;
            foreach (DataRow dr in drs)
            {
                Sys_Module.Sys_ModuleRow sm = (Sys_Module.Sys_ModuleRow)dr;
                Node nd = this.gridRights.NewNode();
                // Every box starts unticked; the real state is loaded by CheckRight once a
                // principal is clicked.
                nd.Spans[0][0].Value = false;
                nd.Tag = sm;
                nd.Text = sm.sModuleCnName.ToString();
                nd.Expanded = false;
                this.gridRights.View.Nodes.Add(nd);

                //找子节点
                DataRow[] drsChild = dsm._Sys_Module.Select("sFatherModuleEnName='" + sm.sModuleEnName + "'");
                foreach (DataRow drChild in drsChild)
                {
                    Sys_Module.Sys_ModuleRow smChild = (Sys_Module.Sys_ModuleRow)drChild;
                    Node ndChild = this.gridRights.NewNode();
                    ndChild.Spans[0][0].Value = false;
                    ndChild.Tag = smChild;
                    ndChild.Text = smChild.sModuleCnName.ToString();
                    this.gridRights.View.Nodes[i].Nodes.Add(ndChild);
                }
                i++;
            }
        }
        #endregion

        #region 权限检查
        /// <summary>
        /// 检查用户对模块的权限,先按用户组再按用户
        /// </summary>
        /// <param name="userinfo">用户信息</param>
        /// <param name="nModuleID">模块ID</param>
        public static bool IsHaveRight(Sys_User.Sys_UserRow userinfo, int nModuleID)
        {
            string sql = string.Empty;
            sql = "select bvoid from Sys_GrantTo where 1=1";
            sql += " and  sname = '" + EscapeSql(userinfo.sUserGroup.ToString()) + "'";
            sql += " and  ntype =2";
            sql += " and sModuleID = " + nModuleID.ToString();
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            string s = db.QueryScalar(sql);
            // The user-level query runs only when the group result is anything other than "1",
            // reusing the same connection.
            if (s != "1")
            {
                sql = "select bvoid from Sys_GrantTo where 1=1";
                sql += " and  sname = '" + EscapeSql(userinfo.sUserId.ToString()) + "'";
                sql += " and  ntype =1";
                sql += " and sModuleID = " + nModuleID.ToString();
                s = db.QueryScalar(sql);
            }
            db.Dispose();
            if (s == "1")
            {
                return true;
            }
            MsgHelper.InfoMSG("您没有该权限,请联系管理员!");
            return false;
        }

        /// <summary>
        /// 按父模块英文名和子模块中文名检查权限
        /// </summary>
        public static bool IsHaveRight(Sys_User.Sys_UserRow userinfo, string sFatherNameEn, string sSubNameCn)
        {
            string sql = "select nModuleID from Sys_Module where sModuleCnName= '" + EscapeSql(sSubNameCn)
                + "' and sFatherModuleEnName='" + EscapeSql(sFatherNameEn) + "'";
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            string id = db.QueryScalar(sql);
            db.Dispose();
            if (id == string.Empty)
            {
                MsgHelper.InfoMSG("您没有该权限,请联系管理员!");
                return false;
            }
            // The ID comes back as a string from QueryScalar, so it is parsed before the numeric
            // overload is called.
            return IsHaveRight(userinfo, int.Parse(id));
        }

        /// <summary>
        /// 按模块英文名检查权限
        /// </summary>
        public static bool IsHaveRight(Sys_User.Sys_UserRow userinfo, string sNameEn)
        {
            string sql = "select nModuleID from Sys_Module where sModuleEnName= '" + EscapeSql(sNameEn) + "'";
            IDbOperator db = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.NoSession,
                CommonVariable.ConnectionString);
            string id = db.QueryScalar(sql);
            db.Dispose();
            if (id == string.Empty)
            {
                MsgHelper.InfoMSG("您没有该权限,请联系管理员!");
                return false;
            }
            return IsHaveRight(userinfo, int.Parse(id));
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, then lets the base form release its controls.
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
        /// Creates the toolbar with its three buttons and the split container, wires the click and
        /// Load handlers, and leaves both split panels empty for the grids added during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxOragInfo = new System.Windows.Forms.GroupBox();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tSbtnUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolCancelAll = new System.Windows.Forms.ToolStripButton();
            this.splitRight = new System.Windows.Forms.SplitContainer();
            this.toolBar.SuspendLayout();
            this.splitRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOragInfo
            // 
            this.groupBoxOragInfo.Location = new System.Drawing.Point(87, 60);
            this.groupBoxOragInfo.Name = "groupBoxOragInfo";
            this.groupBoxOragInfo.Size = new System.Drawing.Size(347, 152);
            this.groupBoxOragInfo.TabIndex = 31;
            this.groupBoxOragInfo.TabStop = false;
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSbtnUpdate,
            this.toolStripSeparator1,
            this.toolSelectAll,
            this.toolCancelAll});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(628, 34);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolStrip1";
            // 
            // tSbtnUpdate
            // 
            this.tSbtnUpdate.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.tSbtnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSbtnUpdate.Name = "tSbtnUpdate";
            this.tSbtnUpdate.Size = new System.Drawing.Size(35, 31);
            this.tSbtnUpdate.Text = "更新";
            this.tSbtnUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tSbtnUpdate.Click += new System.EventHandler(this.tSbtnUpdate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 34);
            // 
            // toolSelectAll
            // 
            this.toolSelectAll.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelectAll.Name = "toolSelectAll";
            this.toolSelectAll.Size = new System.Drawing.Size(35, 31);
            this.toolSelectAll.Text = "全选";
            this.toolSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSelectAll.Click += new System.EventHandler(this.toolSelectAll_Click);
            // 
            // toolCancelAll
            // 
            this.toolCancelAll.Image = global::Business.Properties.Resources.RefreshDocViewHS;
            this.toolCancelAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCancelAll.Name = "toolCancelAll";
            this.toolCancelAll.Size = new System.Drawing.Size(35, 31);
            this.toolCancelAll.Text = "全消";
            this.toolCancelAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCancelAll.Click += new System.EventHandler(this.toolCancelAll_Click);
            // 
            // splitRight
            // 
            this.splitRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRight.Location = new System.Drawing.Point(0, 34);
            this.splitRight.Name = "splitRight";
            this.splitRight.Size = new System.Drawing.Size(628, 337);
            this.splitRight.SplitterDistance = 139;
            this.splitRight.TabIndex = 2;
            // 
            // FrmRightManager
            // 
            this.ClientSize = new System.Drawing.Size(628, 371);
            this.Controls.Add(this.splitRight);
            this.Controls.Add(this.toolBar);
            this.Name = "FrmRightManager";
            this.Text = "权限管理";
            this.Load += new System.EventHandler(this.FrmRightManager_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.splitRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
