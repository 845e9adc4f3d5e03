/*
 * Browses projects and the stage each of their business files has reached, and opens the dialog
 * for a chosen stage. On load the left grid gets one top-level node per project, up to 100 rows.
 * Each project can have a 许可证业务 folder of license file rows (Key "1") and a 验收业务 folder of
 * acceptance item rows (Key "2"), each node carrying its data row in Tag. Double-clicking such a
 * file reads its current state from the database and fills the right grid with one node per stage
 * reached, storing the stage's state enum in the first span's Tag. Double-clicking a stage node
 * casts that Tag back and opens the matching dialog, read-only or editable depending on
 * BizComFunction.CanModify. The query button stores a project id in the wheresql field and
 * rebuilds the left grid filtered to that project.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Common.DataStructure;
using Common.Enumerate;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;

namespace Business.Query
{
    public partial class FrmProgInfoQuery : Form
    {
        /// <summary>
        /// Creates the form; the grids are configured later in the Load handler, not here.
        /// </summary>
        public FrmProgInfoQuery()
        {
            // The property is static, so this turns off the cross-thread control check for every
            // control in the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Must run before anything touches the grids, because the designer code is what
            // creates gridFileList and gridinfo.
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the left grid's column and double-click handler are set up before its
        /// nodes are added, and the right grid is configured last. Each Build method attaches a
        /// DoubleClick handler, so calling either one a second time would make a double-click open
        /// its dialog twice.
        /// </summary>
        private void FrmProgInfoQuery_Load(object sender, EventArgs e)
        {
            ///设置 项目（列表）
            this.BuildGridFilelist();
            //加载游 项目（列表）
            this.FillGridFilelist();
            //设置 项目合共（列表）
            BuildGridInfo();
        }

        /// <summary>
        /// Only 项目名称 is used here. Its ToString() becomes the Key of every project node, and
        /// toolproginfo_Click compares Key with the same text as a literal, so renaming the member
        /// would stop that button from finding project nodes.
        /// </summary>
        enum NodeType
        {
            /// <summary>
            /// Its name, as text, is the Key of top-level project nodes.
            /// </summary>
            项目名称,
            许可证业务,
            验收业务,

        }

        #region 「业务文件夹」-- 进入业务中
        /// <summary>
        /// Sends the first selected left-grid node to FillGridInfo. Only nodes with Key "1" or "2"
        /// produce stage rows. Project and folder nodes fall through to the branch that clears the
        /// right grid.
        /// </summary>
        private void gridFileList_View_DoubleClick(object sender, EventArgs e)
        {
            // Only proceeds when the grid reports a first selected node.
            if (this.gridFileList.View.SelectedNodes[0] != null)
            {
                //获取当前的节点
                Node selectNode = this.gridFileList.View.SelectedNodes[0];
                // The wait cursor covers the state query and the node building in FillGridInfo.
                this.Cursor = Cursors.WaitCursor;

                // Replaces the whole right grid with the stages of the chosen file.
                FillGridInfo(selectNode);
                this.Cursor = Cursors.Default;
                
            }
        }
        #endregion

        #region 进入「项目信息」
        /// <summary>
        /// Works from the node's Key, which FillGridInfo copies from the file node. That Key says
        /// whether Tag holds a license file row ("1") or an acceptance item row ("2"). The first
        /// span's Tag holds the stage state that picks the dialog. Each dialog is modal, so this
        /// handler returns only after it closes.
        /// </summary>
        private void gridinfo_View_DoubleClick(object sender, EventArgs e)
        {
            // Only proceeds when the grid reports a first selected node.
            if (this.gridinfo.View.SelectedNodes[0] != null)
            {
                // This is a stage node built by FillGridInfo, not a node from the left grid.
                Node selectNode = this.gridinfo.View.SelectedNodes[0];
                #region 获取的所需数据 ---- 忽略
                // These stay empty unless the node is a license stage, where they are filled from
                // the row.
                string nprojectid = string.Empty;
                // This holds the file row's nId, which the license dialogs receive as a string.
                string licenseid = string.Empty;

                #endregion

                #region 许可证业务
                // Key "1" means Tag is a Biz_LicFileListMainRow, as set by FillGridFilelist and
                // copied by FillGridInfo.
                if (selectNode.Key == "1")
                {
                    
                    // The project id and the file id are passed as strings to every license dialog
                    // below.
                    nprojectid = ((Biz_LicFileListMain.Biz_LicFileListMainRow)selectNode.Tag).nProgId.ToString();
                    licenseid = ((Biz_LicFileListMain.Biz_LicFileListMainRow)selectNode.Tag).nId.ToString();
                    // The state is that of the clicked stage, not the file's current state. For
                    // example, a file in 现场踏勘 shows three nodes tagged 接收, 评估摇号 and 现场踏勘, and
                    // double-clicking the first one opens the receipt dialog.
                    switch ((LicenceState)selectNode.Spans[0][0].Tag)
                    {
                        // The normal and the returned receipt states both open the same receipt
                        // dialog.
                        case LicenceState.接收:
                        case LicenceState.接收退件:
                            #region 收件
                            // The dialog is created first and then given the project and file ids
                            // through OutSideSet before it is shown.
                            Licenece.JieShou.FrmJieShou jies = new Business.Licenece.JieShou.FrmJieShou();
                            // This runs before the read-only decision below, so the dialog already
                            // has the ids when its mode is set.
                            jies.OutSideSet(nprojectid, licenseid);
                            // Without modify rights the dialog is made read-only; with them,
                            // canModifyByAdmin is set instead.
                            if (!BizComFunction.CanModify())
                            {
                                jies.thisIsReadOnly();
                            }
                            else
                            {
                                // This flag is only set on the path where the user has modify
                                // rights.
                                jies.canModifyByAdmin = true;
                            }
                            // The dialog is modal, so the handler waits here until it is closed.
                            jies.ShowDialog();
                            #endregion
                            break;
                        // This stage opens the same dialog whatever the user's rights, because
                        // CanModify is not checked here.
                        case LicenceState.评估摇号:
                            #region 评估摇号
                            // The ids go straight to the constructor; there is no read-only switch
                            // on this path.
                            FrmPingGuInfo pinggu = new FrmPingGuInfo(nprojectid, licenseid);
                            pinggu.ShowDialog();
                            #endregion
                            break;
                        // Both survey states share this branch.
                        case LicenceState.现场踏勘:
                        case LicenceState.踏勘退件:
                            #region 踏勘
                            // sqltk is built for the picture list, filtering Biz_ProgramPic by
                            // ntype = 0, the project id and the file id. It is only used on the
                            // branch without modify rights.
                            string sqltk = "SELECT nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition FROM Biz_ProgramPic WHERE";
                            // The ids are added to the SQL text as they are, without quotes.
                            sqltk += " ntype = 0 AND nProgramId = " + nprojectid;
                            sqltk += " and nMainId = " + licenseid;
                            // Users with modify rights get the survey editing dialog. Others get a
                            // picture list driven by sqltk.
                            if (BizComFunction.CanModify())
                            {
                                // The state argument passed here is LicenceState.评估摇号, whatever
                                // the clicked node's state is.
                                Business.Licenece.TaKan.FrmCheckFile frmch = new Business.Licenece.TaKan.FrmCheckFile(nprojectid, LicenceState.评估摇号, licenseid);
                                frmch.ShowDialog();
                            }
                            else 
                            {
                                // The list form receives the full SQL text and no separate ids.
                                Business.ListForms.FrmExplorationPicList friglist = new Business.ListForms.FrmExplorationPicList(sqltk);
                                friglist.ShowDialog();
                            }
                            #endregion
                            break;
                        // Both approval-placement states open the same dialog, and it is made
                        // read-only when the user lacks modify rights.
                        case LicenceState.审批安置:
                        case LicenceState.审批处置:
                            #region 受理
                            // The dialog takes the project id and the file id in its constructor.
                            Licenece.ShouLi.FrmDismantlePerson shouli = new Business.Licenece.ShouLi.FrmDismantlePerson(nprojectid, licenseid);
                            if (!BizComFunction.CanModify())
                            {
                                shouli.thisIsReadOnly();
                            }
                            // The dialog is shown after its mode has been set.
                            shouli.ShowDialog();
                            #endregion
                            break;

                        // Six states share the approval dialog. In FillGridInfo these states are
                        // reached through the 审批 stage node or through a pending-review node.
                        case LicenceState.移交安置方案:
                        case LicenceState.移交处置方案:
                        case LicenceState.环安局开出处理意见:

                        case LicenceState.当面审查资料:
                        case LicenceState.审核资料:
                        case LicenceState.环安局开出整改意见:
                            #region 审批
                            // Both branches open FrmLicApprove. The CheckState argument differs:
                            // shuaxin together with thisIsReadOnly for users without rights, and
                            // Admin修改 for users with them.
                            if (!BizComFunction.CanModify())
                            {
                                // Read-only users get the shuaxin mode.
                                Licenece.ShenPi.FrmLicApprove shenpi = new Business.Licenece.ShenPi.FrmLicApprove(nprojectid, Licenece.CheckState.shuaxin, licenseid);
                                // The read-only switch is set before the dialog is shown.
                                shenpi.thisIsReadOnly();
                                shenpi.ShowDialog();
                            }
                            else
                            {
                                // Users with modify rights get the Admin修改 mode and no read-only
                                // switch.
                                Licenece.ShenPi.FrmLicApprove shenpi = new Business.Licenece.ShenPi.FrmLicApprove(nprojectid, Licenece.CheckState.Admin修改, licenseid);
                                
                                shenpi.ShowDialog();
                            }
                            #endregion
                            break;

                        // Both issuing states open the item list. Besides the ids, it receives the
                        // row's nLicType as a string.
                        case LicenceState.核发安置方案:
                        case LicenceState.核发处置方案:
                            #region 核发
                            // nLicType is read straight from the row held in the node's Tag.
                            Licenece.HeFa.FrmPassItemList listpass = new Business.Licenece.HeFa.FrmPassItemList( nprojectid, ((Biz_LicFileListMain.Biz_LicFileListMainRow)selectNode.Tag).nLicType.ToString(), licenseid);
                            if (!BizComFunction.CanModify())
                            {
                                // Without modify rights the list is made read-only before it is
                                // shown.
                                listpass.thisIsReadOnly();
                            }
                            listpass.ShowDialog();                          
                            #endregion
                            break;
                        // Any other state opens nothing.
                        default:
                            break;
                    }

                }
                #endregion
                #region 验收业务
                // This is a separate if rather than else-if. A node's Key cannot be both "1" and
                // "2", so at most one of the two blocks runs.
                if (selectNode.Key == "2")
                {
                    // For acceptance stages, Tag holds the Biz_AcceptItemRow copied from the file
                    // node.
                    Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow = ((Biz_AcceptItem.Biz_AcceptItemRow)selectNode.Tag);
                    // The state cast back here is the one FillGridInfo stored in the first span's
                    // Tag for this stage.
                    switch ((CheckAcceptState)selectNode.Spans[0][0].Tag)
                    {
                        // The acceptance case dialog receives the whole row, not just its ids.
                        case CheckAcceptState.Accept:
                            #region 受理
                            // The row is passed as it is currently held in the node's Tag.
                            Business.CheckAccept.FrmAcceptCase acceptCase = new Business.CheckAccept.FrmAcceptCase(biz_AcceptItemRow);
                            // Without modify rights the dialog is made read-only.
                            if (!BizComFunction.CanModify())
                            {
                                acceptCase.thisIsReadOnly();
                            }
                            acceptCase.ShowDialog();
                            #endregion
                            break;

                        // Users with modify rights get the exploration dialog. Others get the
                        // picture list built from sqltk.
                        case CheckAcceptState.Exploration:
                            #region 踏勘
                            // The query selects Biz_ProgramPic rows with ntype = 1 for this item's
                            // project id and item id. It is only used on the read-only branch.
                            string sqltk = "select nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition from Biz_ProgramPic where 1=1";
                            // The project id comes from the acceptance row's nProgId.
                            sqltk += " and ntype =1 and nProgramId = " + biz_AcceptItemRow.nProgId.ToString();
                            sqltk += " and ntype =1 and nMainid = " + biz_AcceptItemRow.nId.ToString();

                            // The choice depends only on CanModify, and the editing dialog takes
                            // the row itself.
                            if (BizComFunction.CanModify())
                            {
                                //由于此模块中能修改的权限只有收件退件这权限。最高权限的人可以修改任何对象
                                Business.CheckAccept.FrmExploration exporation = new Business.CheckAccept.FrmExploration(biz_AcceptItemRow);
                                exporation.ShowDialog();
                            }
                            else 
                            {
                                // The list form receives the full SQL text.
                                Business.ListForms.FrmExplorationPicList friglist = new Business.ListForms.FrmExplorationPicList(sqltk);
                                friglist.ShowDialog();
                            }
                            #endregion
                            break;
                        // Three approval states share this branch. The item and its audit row are
                        // fetched again by nId through FrmApproveStart's static helpers, so the
                        // dialog gets database values rather than the row cached in Tag.
                        case CheckAcceptState.ApproveOpinion:
                        case CheckAcceptState.ApproveCheck:
                        case CheckAcceptState.ApproveMoney:
                            #region 审批
                            // The item id is passed as a string.
                            Biz_AcceptItem.Biz_AcceptItemRow acceptItem = Business.CheckAccept.FrmApproveStart.GetAcceptItem(biz_AcceptItemRow.nId.ToString());
                            // The audit row is fetched with the same item id.
                            Biz_AcceptAudit.Biz_AcceptAuditRow acceptAudit = Business.CheckAccept.FrmApproveStart.GetAcceptAudit(biz_AcceptItemRow.nId.ToString());
                            // The dialog mode is CheckState.modify with rights and
                            // CheckState.shuaxin without.
                            if (BizComFunction.CanModify())
                            {
                                // Users with modify rights get the modify mode.
                                Business.CheckAccept.FrmApprove approve = new Business.CheckAccept.FrmApprove(acceptItem, acceptAudit, Business.CheckAccept.CheckState.modify);
                                approve.ShowDialog();
                            }
                            else 
                            {
                                // Users without modify rights get the shuaxin mode.
                                Business.CheckAccept.FrmApprove approve = new Business.CheckAccept.FrmApprove(acceptItem, acceptAudit, Business.CheckAccept.CheckState.shuaxin);
                                approve.ShowDialog();
                            }
                            #endregion
                            break;
                        // Both certificate states re-read the item and audit rows the same way as
                        // the approval branch, then open the certificate dialog.
                        case CheckAcceptState.Certificate:
                        case CheckAcceptState.SubCertificate:
                            #region 核发
                            // The item id passed here is the one from the row held in Tag.
                            Biz_AcceptItem.Biz_AcceptItemRow acceptItemCert = Business.CheckAccept.FrmApproveStart.GetAcceptItem(biz_AcceptItemRow.nId.ToString());
                            Biz_AcceptAudit.Biz_AcceptAuditRow acceptAuditCert = Business.CheckAccept.FrmApproveStart.GetAcceptAudit(biz_AcceptItemRow.nId.ToString());
                            // The dialog takes both freshly read rows.
                            Business.CheckAccept.FrmSubCertificate subCert = new Business.CheckAccept.FrmSubCertificate(acceptItemCert, acceptAuditCert);
                            // Without modify rights the dialog is made read-only.
                            if (!BizComFunction.CanModify())
                            {
                                subCert.thisIsReadOnly();
                            }
                            subCert.ShowDialog();
                            #endregion
                            break;
                        // Any other acceptance state opens nothing.
                        default:
                            break;
                    }
                    // After the dialog closes, only the clicked node's Tag is replaced by a row
                    // re-read from the database, so later double-clicks on this node see any
                    // changes made in the dialog. Other stage nodes and the left-grid node keep
                    // the row instance they already held.
                    selectNode.Tag = this.GetNewBiz_AcceptItemRow(biz_AcceptItemRow);
                }
                #endregion
            }
        }
        #endregion

        #region 设置 项目（列表）
        /// <summary>
        /// 设置 项目（列表）
        /// </summary>
        private void BuildGridFilelist()
        {
            // Subscribes on the grid's View, which is the part that raises DoubleClick for the
            // nodes.
            this.gridFileList.View.DoubleClick += new EventHandler(gridFileList_View_DoubleClick);

            // Fills the left half of the split container.
            this.gridFileList.Dock = DockStyle.Fill;
            // 显示列头
            this.gridFileList.ShowColumnHeader = true;

            // Selection is configured on the View, whereas the column header visibility above is
            // set on the Grid itself.
            this.gridFileList.View.FullRowSelect = true;
            // 设置点击可编辑
            this.gridFileList.View.ClickEdit = false;

            // 不允许显示提供项... 
            this.gridFileList.View.ShowFooter = false;

            // 单行选择
            this.gridFileList.View.MultiSelect = false;

            // The tree has a single read-only column, 400 wide, titled 项目.
            ColumnHeaderField chfCaption = new ColumnHeaderField();
            chfCaption.ReadOnly = true;
            chfCaption.Width = 400;
            chfCaption.Text = "项目";
            // The hierarchy caption style makes this column show the project, folder and file
            // levels as a tree.
            this.gridFileList.Header.TreeColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.Hierarchy;
            // The column is added to the tree header's field list after its caption style is set.
            this.gridFileList.Header.TreeColumnHeader.Fields.Add(chfCaption);

        }
        #endregion

        #region 加载游 项目（列表）
        /// <summary>
        /// 加载游 项目（列表）
        /// </summary>
        private void FillGridFilelist()
        {
            //清空 数据
            this.gridFileList.View.Nodes.Clear();
            // The right grid is cleared as well, so stage rows of a file from the previous load do
            // not stay visible after the list is rebuilt.
            this.gridinfo.View.Nodes.Clear();

            //实例化数据库访问组件
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType,
                DataActionMode.NoTrans,
                CommonVariable.ConnectionString);

            // This local variable has the same name as the wheresql field. The bare name refers to
            // this local SQL text, and this.wheresql refers to the filter.
            string wheresql = string.Empty;
            // An empty typed dataset, used here for its table and column names; it is replaced by
            // the one Read returns.
            Biz_Program biz_Program = new Biz_Program();
            // An empty filter lists every project row with bVoid = 1.
            if (this.wheresql == string.Empty)
            {
                wheresql = "SELECT * FROM " + biz_Program._Biz_Program.TableName +
                " WHERE bVoid = 1";
            }
            else
            {
                // int.TryParse sets progId to 0 when the filter is not a number. For example,
                // "abc" yields the condition nProgramId=0.
                int progId;
                int.TryParse(this.wheresql, out progId);
                // The column name comes from the typed table, so the SQL follows that table's
                // column name.
                wheresql = "SELECT * FROM " + biz_Program._Biz_Program.TableName + " WHERE bVoid = 1 AND " +
                    biz_Program._Biz_Program.nProgramIdColumn.ColumnName + "=" + progId.ToString();
            }
            // The filter query becomes a derived table that is left-joined to Biz_LicenseMain rows
            // with nLicType=1. At most 100 rows are kept, ordered by license year and then by
            // license number. Because of the left join, projects without a license row still
            // appear, and a project with several matching license rows appears once per row.
            wheresql = "select Top 100 a.*, b.nLicenseYear,b.nThisYearLicId from (" + wheresql + ") as a left join Biz_LicenseMain b on a.nProgramID =b.nProgramID and  b.nLicType=1 order by b.nLicenseYear,b.nThisYearLicId";
            // Read fills a new typed dataset of the given type from the SQL text, which is cast
            // back to Biz_Program.
            biz_Program = (Biz_Program)dbOpr.Read(biz_Program.GetType(), biz_Program._Biz_Program.TableName, wheresql);
            // Each row becomes one top-level project node.
            foreach (object item in biz_Program._Biz_Program.Rows)
            {
                DataRow dr = (DataRow)item;
                // The cast to the typed row gives access to the nProgramId and sPragramName
                // columns used below.
                Biz_Program.Biz_ProgramRow biz_ProgramRow = (Biz_Program.Biz_ProgramRow)dr;
                // Each project node is created collapsed and later receives its folder nodes as
                // children.
                Node node = new Node();
                // The Key becomes the text 项目名称, which toolproginfo_Click checks for.
                node.Key = NodeType.项目名称.ToString();
                // 添加当前行作引用数据。 
                node.Tag = biz_ProgramRow;

                // For each project, this finds a license row with nLicType=1 that either has
                // nMainId = -999 or has an audit row with a non-empty sFirstMan and a non-null
                // dFirtCheck. The year and number of that row go into the node label.
                string sql = "SELECT a.* FROM Biz_LicenseMain a\r\n" +
                             "                             WHERE a.nLicType=1 AND a.nProgramId = " + biz_ProgramRow.nProgramId.ToString() +
                             " AND a.nMainId = -999\r\n" +
                             "                             UNION\r\n" +
                             "                             SELECT a.*\r\n" +
                             "                             FROM Biz_LicenseMain a LEFT JOIN Biz_LicAudit b\r\n" +
                             "                                                                  ON a.nMainId = b.nMainId\r\n" +
                             "                             WHERE a.nLicType = 1 AND a.nProgramId = " + biz_ProgramRow.nProgramId.ToString() + " AND\r\n" +
                             "                                         b.sFirstMan IS NOT NULL AND b.sFirstMan <> '' AND \r\n" +
                             "                                         b.dFirtCheck IS NOT NULL";
                // The result is read as a single typed row, or null when there is none.
                Biz_LicenseMain.Biz_LicenseMainRow biz_LicenseMain = (Biz_LicenseMain.Biz_LicenseMainRow)dbOpr.DataRowRead(typeof(Biz_LicenseMain), "Biz_LicenseMain", sql);
                // Without a license row, the label is the not-issued text followed by the project
                // name.
                if (biz_LicenseMain != null)
                {
                    //添加 项目（列表）-项目
                    try
                    {
                        // The number is padded to three digits, so an nThisYearLicId of 7 gives
                        // the label "(<year>第007号)<name>". Reading a null column from a typed row
                        // throws, and the catch then falls back to the not-issued label.
                        node.Text = "(" + biz_LicenseMain.nLicenseYear.ToString() + "第" + biz_LicenseMain.nThisYearLicId.ToString().PadLeft(3, '0') + "号)" + biz_ProgramRow.sPragramName;
                    }
                    catch
                    {
                        // This fallback is the same label used when no license row exists.
                        node.Text = "(尚未核发许可证)" + biz_ProgramRow.sPragramName;
                    }
                }
                else
                {
                    // Used when the query returns no license row for the project.
                    node.Text = "(尚未核发许可证)" + biz_ProgramRow.sPragramName;
                }
                // Project nodes start collapsed; the folders are added under them in the loops
                // below.
                node.Expanded = false;
                // Nodes are added in the order of the query's sort.
                this.gridFileList.View.Nodes.Add(node);
            }
            // A second pass over the project nodes adds a 许可证业务 folder, issuing one query per
            // project.
            foreach (Node NodefListPN in this.gridFileList.View.Nodes)
            {
                #region 「业务文件夹」-- 许可证
                // A fresh typed dataset is created for each project so that the rows of one
                // project do not mix with another's.
                Biz_LicFileListMain biz_LicFileListMain = new Biz_LicFileListMain();
                // Selects the license file rows whose nProgId equals the project node's
                // nProgramId.
                string sql = "SELECT * FROM " + biz_LicFileListMain._Biz_LicFileListMain.TableName + " WHERE " +
                       biz_LicFileListMain._Biz_LicFileListMain.nProgIdColumn.ColumnName + " = " +
                       ((Biz_Program.Biz_ProgramRow)NodefListPN.Tag).nProgramId.ToString() ;
                // The typed dataset returned by Read replaces the empty one created above.
                biz_LicFileListMain = (Biz_LicFileListMain)dbOpr.Read(biz_LicFileListMain.GetType(), biz_LicFileListMain._Biz_LicFileListMain.TableName, sql);
                // The folder is created only when the project has at least one file row.
                if (biz_LicFileListMain._Biz_LicFileListMain.Rows.Count > 0)
                {
                    // Folder nodes get no Key or Tag. Double-clicking one reaches the default
                    // branch of FillGridInfo, which clears the right grid.
                    Node NodeXKZY = new Node();
                    NodeXKZY.Text = "许可证业务";
                    // The folder starts collapsed, like its project node.
                    NodeXKZY.Expanded = false;
                    //将 业务类型-许可证 挂在 项目 的下面
                    NodefListPN.Nodes.Add(NodeXKZY);

                    // Each row becomes a child node of the folder.
                    foreach (object item in biz_LicFileListMain._Biz_LicFileListMain.Rows)
                    {
                        DataRow dr = (DataRow)item;
                        Biz_LicFileListMain.Biz_LicFileListMainRow biz_LicFileListMainRow = (Biz_LicFileListMain.Biz_LicFileListMainRow)dr;
                        Node node = new Node();
                        // Key "1" marks a license file node. FillGridInfo and
                        // gridinfo_View_DoubleClick branch on this exact text, so it must stay
                        // "1".
                        node.Key = 1.ToString();               
                        // The row stored here is what FillGridInfo copies into every stage node it
                        // builds for this file.
                        node.Tag = biz_LicFileListMainRow;

                        try
                        {
                            // Strips "_" plus the trimmed project name from the file name. The
                            // folder's Parent is the project node only because the folder was
                            // added to it before this loop. If the file name is null, the catch
                            // leaves Text unset and the node is still added.
                            node.Text = biz_LicFileListMainRow.sFileName.Replace("_" + ((Biz_Program.Biz_ProgramRow)NodeXKZY.Parent.Tag).sPragramName.Trim(), string.Empty);
                        }
                        catch
                        {
                        }
                        // The node is added even when its Text could not be set.
                        NodeXKZY.Nodes.Add(node);
                    }
                }
                #endregion
            }
            // A third pass adds the 验收业务 folders. Each project therefore lists its license folder
            // before its acceptance folder.
            foreach (Node NodefListPN in this.gridFileList.View.Nodes)
            {
                #region 「业务文件夹」-- 验收
                // A fresh typed dataset is created for each project.
                Biz_AcceptItem biz_AcceptItem = new Biz_AcceptItem();
                // Selects the acceptance rows whose nProgId equals the project's nProgramId.
                string sql = "SELECT * FROM " + biz_AcceptItem._Biz_AcceptItem.TableName + " WHERE " +
                      biz_AcceptItem._Biz_AcceptItem.nProgIdColumn.ColumnName + " = " +
                      ((Biz_Program.Biz_ProgramRow)NodefListPN.Tag).nProgramId.ToString() ;
                // The typed dataset returned by Read replaces the empty one created above.
                biz_AcceptItem = (Biz_AcceptItem)dbOpr.Read(biz_AcceptItem.GetType(), biz_AcceptItem._Biz_AcceptItem.TableName, sql);
                // As with licenses, the folder exists only when at least one row is found.
                if (biz_AcceptItem._Biz_AcceptItem.Rows.Count > 0)
                {
                    // This folder node also gets no Key or Tag.
                    Node NodeYSYW = new Node();
                    NodeYSYW.Text = "验收业务";
                    // The folder starts collapsed.
                    NodeYSYW.Expanded = false;
                    //将 业务类型-验收 挂在 项目 的下面
                    NodefListPN.Nodes.Add(NodeYSYW);

                    // Each acceptance row becomes a child node of the folder.
                    foreach (object item in biz_AcceptItem._Biz_AcceptItem.Rows)
                    {
                        DataRow dr = (DataRow)item;
                        Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow = (Biz_AcceptItem.Biz_AcceptItemRow)dr;
                        Node node = new Node();
                        // Key "2" marks an acceptance item node, which the two other methods check
                        // as text.
                        node.Key = 2.ToString();
                        // 添加当前行作引用数据。 
                        node.Tag = biz_AcceptItemRow;

                        try
                        {
                            // Same name stripping as for license files. It depends on the folder
                            // having been added to the project node before this point.
                            node.Text = biz_AcceptItemRow.sFileName.Replace("_" + ((Biz_Program.Biz_ProgramRow)NodeYSYW.Parent.Tag).sPragramName.Trim(), string.Empty);
                        }
                        catch
                        {
                        }
                        // The node is added even when its Text could not be set.
                        NodeYSYW.Nodes.Add(node);
                    }
                }
                #endregion
            }


            //释放资源
            dbOpr.Dispose();
        }
        #endregion

        #region 设置列头信息
        /// <summary>
        /// 设置列头信息
        /// </summary>
        private void BuildGridInfo()
        {
            // Attached once from the Load handler. Each extra call would add another subscription.
            gridinfo.View.DoubleClick += new EventHandler(gridinfo_View_DoubleClick);

            // 显示列头
            this.gridinfo.ShowColumnHeader = true;
            // Selection is configured on the View, while the column header visibility above is set
            // on the Grid itself.
            this.gridinfo.View.FullRowSelect = true;
            // 设置点击可编辑
            this.gridinfo.View.ClickEdit = false;

            // 不允许显示提供项... 
            this.gridinfo.View.ShowFooter = false;

            // 单行选择
            this.gridinfo.View.MultiSelect = false;

            #region 列头显示格式设置

            // A single column titled 业务环节; the name, width and type arrays each hold one entry for
            // it.
            string[] cName = {
                                   "业务环节"
                               };
            // The column is 330 wide.
            int[] cWidth = { 330 };
            // The column uses the WindMaxTextBox control type.
            ControlDataType[] cType = { ControlDataType.WindMaxTextBox };

            //主 项目 列表进度显示界面
            GridOperate.SetColumsShow(ref this.gridinfo, cName, cWidth, cType, null);
            #endregion

        }
        #endregion

        #region 加载游项目合共（列表）
        /// <summary>
        /// Rebuilds the right grid for one left-grid node. It reads the file's current state with a
        /// scalar query, builds one candidate node per stage label, and adds only the stages
        /// leading up to that state. Each added node carries the file node's Key and Tag, plus its
        /// own state in Spans[0][0].Tag for gridinfo_View_DoubleClick.
        /// </summary>
        private void FillGridInfo(Node node)
        {
            // The grid is emptied first, so only the stages of the newly chosen file are shown.
            this.gridinfo.View.Nodes.Clear();
            //实例化数据库访问组件
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType,
                DataActionMode.NoTrans,
                CommonVariable.ConnectionString);

            // These locals are filled in whichever branch of the switch runs.
            string sql = string.Empty;
            string nprogid = string.Empty;
            string licenseid = string.Empty;
            // This local is not assigned anywhere below.
            string state = string.Empty;
            // licStr holds six labels and accStr holds four. The loops run to each array's length
            // but fill the fixed Node[6] and Node[4] arrays, so adding a label without enlarging
            // the array would throw an index error.
            string[] licStr = { "收件", "评估摇号","踏勘","受理", "审批", "核发" };
            // These four labels match the four nodes2 slots used below.
            string[] accStr = { "受理","踏勘","审批","核发" };

            // Dispatches on the Key text that FillGridFilelist gave the file node.
            switch (node.Key)
            {
                // A license file node; its Tag holds a Biz_LicFileListMainRow.
                case "1":

                    // These ids come from the row cached in the node's Tag.
                    nprogid = ((Biz_LicFileListMain.Biz_LicFileListMainRow)node.Tag).nProgId.ToString();
                    licenseid = ((Biz_LicFileListMain.Biz_LicFileListMainRow)node.Tag).nId.ToString();

                    // The state is read fresh from the database rather than from the cached row.
                    sql = "select nLicStateId from Biz_LicFileListMain where nId = " + licenseid;
                    // The scalar result is compared with the empty string below.
                    string nLicStateId = dbOpr.QueryScalar(sql);
                    // This default is used only until the parsed value replaces it.
                    LicenceState licStates = LicenceState.接收;
                    // An empty result adds nothing, leaving the grid empty. A non-numeric result
                    // makes int.Parse throw.
                    if (nLicStateId != string.Empty)
                    {
                        // The state number read from the database is cast straight to the enum.
                        licStates = (LicenceState)int.Parse(nLicStateId);
                        // All six candidate nodes are built, but only the ones each state case
                        // adds become visible.
                        Node[] nodes = new Node[6];
                        //添加 许可证业务
                        for (int i = 0; i < licStr.Length; i++)
                        {
                            // Nodes are created by gridinfo itself, so their spans match its
                            // single column.
                            Node tmpNode = this.gridinfo.NewNode();
                            // Copying Key and Tag lets the double-click handler know which kind of
                            // row it holds.
                            tmpNode.Key = node.Key;
                            tmpNode.Tag = node.Tag;
                            // The label is set on the first span; the state is stored later in the
                            // same span's Tag.
                            tmpNode.Spans[0][0].Value = licStr[i];
                            // Slot i holds the node for label i, which the state cases below rely
                            // on.
                            nodes[i] = tmpNode;
                        }
                        // Each case adds the stages up to the current one, in order. For example,
                        // 现场踏勘 adds three nodes, 收件, 评估摇号 and 踏勘, tagged 接收, 评估摇号 and 现场踏勘.
                        switch (licStates)
                        {
                            case LicenceState.接收:
                                #region 收件
                                // The Tag set here is what gridinfo_View_DoubleClick casts back to
                                // LicenceState.
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                #endregion
                                break;
                            // Two stages are shown, the receipt and the appraisal.
                            case LicenceState.评估摇号:
                                #region 评估摇号
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                #endregion
                                break;
                            // Three stages are shown, up to the survey.
                            case LicenceState.现场踏勘:
                                #region 踏勘
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                nodes[2].Spans[0][0].Tag = LicenceState.现场踏勘;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                #endregion
                                break;
                            // Four stages are shown, ending at the 受理 label tagged 审批安置.
                            case LicenceState.审批安置:
                                #region 受理
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                nodes[2].Spans[0][0].Tag = LicenceState.现场踏勘;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批安置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                #endregion
                                break;
                            // Shows four stages plus an extra node labelled 正在审核中......., which is
                            // tagged 移交安置方案 and opens the approval dialog.
                            case LicenceState.移交安置方案:
                                #region 审批
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                nodes[2].Spans[0][0].Tag = LicenceState.现场踏勘;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批安置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                            

                                // The extra node is created outside the prebuilt array.
                                Node nodeSp=this.gridinfo.NewNode();
                                nodeSp.Key =node.Key;
                                nodeSp.Tag = node.Tag;
                                nodeSp.Spans[0][0].Value = "正在审核中.......";
                                // This tag sends a double-click on the extra node to the approval
                                // dialog.
                                nodeSp.Spans[0][0].Tag = LicenceState.移交安置方案;
                                this.gridinfo.View.Nodes.Add(nodeSp);
                                #endregion
                                break;
                            // Both states show five stages, with the 审批 label tagged 移交处置方案 for
                            // either state.
                            case LicenceState.移交处置方案:
                            case LicenceState.环安局开出处理意见:
                                #region 审批
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                nodes[2].Spans[0][0].Tag = LicenceState.现场踏勘;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批安置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                nodes[4].Spans[0][0].Tag = LicenceState.移交处置方案;
                                this.gridinfo.View.Nodes.Add(nodes[4]);
                                #endregion
                                break;
                            // All six stages are shown.
                            case LicenceState.核发安置方案:
                                #region 核发
                                nodes[0].Spans[0][0].Tag = LicenceState.接收;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[1].Spans[0][0].Tag = LicenceState.评估摇号;
                                this.gridinfo.View.Nodes.Add(nodes[1]);
                                nodes[2].Spans[0][0].Tag = LicenceState.现场踏勘;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批安置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                nodes[4].Spans[0][0].Tag = LicenceState.移交处置方案;
                                this.gridinfo.View.Nodes.Add(nodes[4]);
                                nodes[5].Spans[0][0].Tag = LicenceState.核发安置方案;
                                this.gridinfo.View.Nodes.Add(nodes[5]);
                                #endregion
                                break;
                            // The returned states tag the receipt node 接收退件 and never add
                            // nodes[1], so the list goes from 收件 straight to 踏勘.
                            case LicenceState.接收退件:
                                #region 收件
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                #endregion
                                break;
                            // Two nodes are shown, 收件 and 踏勘, tagged with the two returned states.
                            case LicenceState.踏勘退件:
                                #region 踏勘
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[2].Spans[0][0].Tag = LicenceState.踏勘退件;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                #endregion
                                break;
                            // Three nodes are shown, the third tagged 审批处置.
                            case LicenceState.审批处置:
                                #region 受理
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[2].Spans[0][0].Tag = LicenceState.踏勘退件;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批处置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                #endregion
                                break;
                            // Shows the three returned-path stages plus a node labelled
                            // 延期正在审核中......., tagged 当面审查资料.
                            case LicenceState.当面审查资料:
                                #region 审批
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[2].Spans[0][0].Tag = LicenceState.踏勘退件;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批处置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);

                                // This extra node is created outside the prebuilt array.
                                Node nodeYq = this.gridinfo.NewNode();
                                nodeYq.Key = node.Key;
                                nodeYq.Tag = node.Tag;
                                // This tag sends a double-click on the extra node to the approval
                                // dialog.
                                nodeYq.Spans[0][0].Tag = LicenceState.当面审查资料;
                                nodeYq.Spans[0][0].Value = "延期正在审核中.......";
                                this.gridinfo.View.Nodes.Add(nodeYq);
                                #endregion
                                break;
                            // Both states show four nodes, with the 审批 label tagged 审核资料.
                            case LicenceState.审核资料:
                            case LicenceState.环安局开出整改意见:
                                #region 审批
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[2].Spans[0][0].Tag = LicenceState.踏勘退件;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批处置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                nodes[4].Spans[0][0].Tag = LicenceState.审核资料;
                                this.gridinfo.View.Nodes.Add(nodes[4]);
                                #endregion
                                break;
                            // The returned path ends with the 核发 label, tagged 核发处置方案.
                            case LicenceState.核发处置方案:
                                #region 核发
                                nodes[0].Spans[0][0].Tag = LicenceState.接收退件;
                                this.gridinfo.View.Nodes.Add(nodes[0]);
                                nodes[2].Spans[0][0].Tag = LicenceState.踏勘退件;
                                this.gridinfo.View.Nodes.Add(nodes[2]);
                                nodes[3].Spans[0][0].Tag = LicenceState.审批处置;
                                this.gridinfo.View.Nodes.Add(nodes[3]);
                                nodes[4].Spans[0][0].Tag = LicenceState.审核资料;
                                this.gridinfo.View.Nodes.Add(nodes[4]);
                                nodes[5].Spans[0][0].Tag = LicenceState.核发处置方案;
                                this.gridinfo.View.Nodes.Add(nodes[5]);
                                #endregion
                                break;
                            // Any other state adds no nodes.
                            default:
                                break;
                        }
                    }

                    break;
                // An acceptance item node; its Tag holds a Biz_AcceptItemRow.
                case "2":
                    #region 验收业务
                    // These ids come from the row cached in the node's Tag.
                    nprogid = ((Biz_AcceptItem.Biz_AcceptItemRow)node.Tag).nProgId.ToString();
                    licenseid = ((Biz_AcceptItem.Biz_AcceptItemRow)node.Tag).nId.ToString();
                    // The item's current state is read from nAcptStateId.
                    sql = "select nAcptStateId  from Biz_AcceptItem where nId = " + licenseid;
                    // The scalar result is compared with the empty string below.
                    string nacceptid = dbOpr.QueryScalar(sql);
                    CheckAcceptState acceptStates = CheckAcceptState.Accept;
                    // As with licenses, an empty result adds nothing and a non-numeric result
                    // makes int.Parse throw.
                    if (nacceptid != string.Empty)
                    {
                        // The state number is cast straight to the enum.
                        acceptStates = (CheckAcceptState)int.Parse(nacceptid);
                        // Four candidate nodes are built, one per accStr label.
                        Node[] nodes2 = new Node[4];
                        //添加 验收业务
                        for (int i = 0; i < accStr.Length; i++)
                        {
                            // Nodes are created by gridinfo itself.
                            Node tmpNode = this.gridinfo.NewNode();
                            // Copying Key and Tag lets the double-click handler cast Tag to the
                            // acceptance row.
                            tmpNode.Key = node.Key;
                            tmpNode.Tag = node.Tag;
                            // The label goes into the first span.
                            tmpNode.Spans[0][0].Value = accStr[i];
                            nodes2[i] = tmpNode;
                        }
                        switch (acceptStates)
                        {
                            // Only the receipt stage is shown.
                            case CheckAcceptState.Accept:
                                #region 受理

                                nodes2[0].Spans[0][0].Tag = CheckAcceptState.Accept;
                                this.gridinfo.View.Nodes.Add(nodes2[0]);
                                #endregion
                                break;

                            // Two stages are shown, tagged Accept and Exploration.
                            case CheckAcceptState.Exploration:
                                #region 踏勘
                                nodes2[0].Spans[0][0].Tag = CheckAcceptState.Accept;
                                this.gridinfo.View.Nodes.Add(nodes2[0]);
                                nodes2[1].Spans[0][0].Tag = CheckAcceptState.Exploration;
                                this.gridinfo.View.Nodes.Add(nodes2[1]);
                                #endregion
                                break;
                            // Shows two stages plus a 正在审核中....... node tagged ApproveOpinion.
                            case CheckAcceptState.ApproveOpinion:
                                #region 审批
                                nodes2[0].Spans[0][0].Tag = CheckAcceptState.Accept;
                                this.gridinfo.View.Nodes.Add(nodes2[0]);
                                nodes2[1].Spans[0][0].Tag = CheckAcceptState.Exploration;
                                this.gridinfo.View.Nodes.Add(nodes2[1]);

                                // This extra node is created outside the prebuilt array.
                                Node nodeShenPi = this.gridinfo.NewNode();
                                nodeShenPi.Spans[0][0].Value = "正在审核中.......";
                                nodeShenPi.Key = node.Key;
                                nodeShenPi.Tag = node.Tag;
                                // This tag sends a double-click on the extra node to the approval
                                // branch.
                                nodeShenPi.Spans[0][0].Tag = CheckAcceptState.ApproveOpinion;
                                this.gridinfo.View.Nodes.Add(nodeShenPi);
                                #endregion
                                break;
                            // Both states add the 审批 node tagged ApproveMoney, which the
                            // double-click handler sends to the same approval branch.
                            case CheckAcceptState.ApproveMoney:
                            case CheckAcceptState.ApproveCheck:
                                #region 审批
                                nodes2[0].Spans[0][0].Tag = CheckAcceptState.Accept;
                                this.gridinfo.View.Nodes.Add(nodes2[0]);
                                nodes2[1].Spans[0][0].Tag = CheckAcceptState.Exploration;
                                this.gridinfo.View.Nodes.Add(nodes2[1]);
                                nodes2[2].Spans[0][0].Tag = CheckAcceptState.ApproveMoney;
                                this.gridinfo.View.Nodes.Add(nodes2[2]);
                                #endregion
                                break;
                            // Both states add all four nodes, the last tagged SubCertificate.
                            case CheckAcceptState.Certificate:
                            case CheckAcceptState.SubCertificate:
                                #region 核发

                                nodes2[0].Spans[0][0].Tag = CheckAcceptState.Accept;
                                this.gridinfo.View.Nodes.Add(nodes2[0]);
                                nodes2[1].Spans[0][0].Tag = CheckAcceptState.Exploration;
                                this.gridinfo.View.Nodes.Add(nodes2[1]);
                                nodes2[2].Spans[0][0].Tag = CheckAcceptState.ApproveMoney;
                                this.gridinfo.View.Nodes.Add(nodes2[2]);
                                nodes2[3].Spans[0][0].Tag = CheckAcceptState.SubCertificate;
                                this.gridinfo.View.Nodes.Add(nodes2[3]);
                                #endregion
                                break;
                            // Any other state adds no nodes.
                            default:
                                break;
                        }

                    }
                    break;
                #endregion
                // Any other Key, such as a project or folder node, calls the grid's own Clear
                // instead of leaving the already emptied node list.
                default:
                    //清空 项目合共（列表）数据
                    this.gridinfo.Clear();
                    break;


            }
            //释放资源
            dbOpr.Dispose();
        }
        #endregion



        /// <summary>
        /// 获取最新的bizAcceptItem的对象。
        /// </summary>
        /// <param name="biz_AcceptItemRow"></param>
        /// <returns></returns>
        private Biz_AcceptItem.Biz_AcceptItemRow GetNewBiz_AcceptItemRow(Biz_AcceptItem.Biz_AcceptItemRow biz_AcceptItemRow)
        {
            // Opens its own connection, re-reads the item by nId, and returns the new typed row.
            // Reassigning the parameter does not change the caller's variable, so the caller must
            // use the return value.
            IDbOperator dbOpr = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.NoTrans,
                                                        CommonVariable.ConnectionString);
            // Only nId is taken from the old row.
            string sql = "SELECT * FROM Biz_AcceptItem WHERE nId = " + biz_AcceptItemRow.nId.ToString();
            // The returned row replaces the parameter's value.
            biz_AcceptItemRow = (Biz_AcceptItem.Biz_AcceptItemRow)dbOpr.DataRowRead(typeof(Biz_AcceptItem), "Biz_AcceptItem", sql);
            dbOpr.Dispose();
            // The caller stores this row in the clicked node's Tag.
            return biz_AcceptItemRow;
        }
        /// <summary>
        /// Filter text read by FillGridFilelist. Empty lists every active project; otherwise it is
        /// parsed as a project id.
        /// </summary>
        private string wheresql = string.Empty;
        /// <summary>
        /// 按条件搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSbtnUpdate_Click(object sender, EventArgs e)
        {
            // The query dialog is modal, and its Nprogid is taken however the dialog was closed.
            FrmItemQ qu = new FrmItemQ();
            // The handler waits here until the query dialog closes.
            qu.ShowDialog();
            // A null Nprogid is not equal to string.Empty, so it reaches int.TryParse, which
            // yields 0.
            this.wheresql = qu.Nprogid;
            // Rebuilding the list also clears the right grid.
            this.FillGridFilelist();
        }

        /// <summary>
        /// 打开 项目信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolproginfo_Click(object sender, EventArgs e)
        {
            
            // The selected node must be a top-level project node, since only those hold a
            // Biz_ProgramRow in Tag.
            Node projnode = this.gridFileList.View.SelectedNodes[0];
            if (projnode == null)
            {
                // Shown when nothing is selected.
                MsgHelper.InfoMSG("请选择一个项目节点!");
                return;
            }
            // The literal must equal NodeType.项目名称.ToString(), the Key given to project nodes.
            if (this.gridFileList.View.SelectedNodes[0].Key != "项目名称")
            {
                MsgHelper.InfoMSG("请选择一个项目节点!");
                return;
            }

            // The Tag cast is safe only after the Key check above has passed.
            Biz_Program.Biz_ProgramRow bizproj = (Biz_Program.Biz_ProgramRow)this.gridFileList.View.SelectedNodes[0].Tag;
            // NewOrOld is called up to twice. A result of 0 opens FrmAddItem and 1 opens
            // FrmOldItem; any other value opens nothing. Either form gets SetUnSave when the user
            // lacks modify rights.
            if (BizComFunction.NewOrOld(bizproj.nProgramId.ToString()) == 0)
            {
                // The form receives the project id as a string.
                Licenece.JieShou.FrmAddItem bizadditem = new Business.Licenece.JieShou.FrmAddItem(bizproj.nProgramId.ToString());
                if (!BizComFunction.CanModify())
                {
                    bizadditem.SetUnSave();
                }
                bizadditem.ShowDialog();
            }
            else if (BizComFunction.NewOrOld(bizproj.nProgramId.ToString())==1)
            {                
                // The form receives the project id as a string, as in the branch above.
                Licenece.JieShou.FrmOldItem oldadditem = new Business.Licenece.JieShou.FrmOldItem(bizproj.nProgramId.ToString());
                if (!BizComFunction.CanModify())
                {
                    oldadditem.SetUnSave();
                }
                oldadditem.ShowDialog();
            }   
        }

    }
}
