/*
 * Displays one acceptance item, the row passed to the constructor, and lets the user attach
 * watermarked inspection pictures to it. On load, the form fills the received-documents list for
 * that item's program and id. It also loads the acceptance types into the combo box, copies the
 * row's location and area fields into the controls, and then disables those boxes so they only
 * display data. Picture paths collected in listPics are turned into Biz_ProgramPic rows on upload
 * and saved in one update. Double-clicking an electronic document writes its stored bytes to a
 * temporary file and opens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.Common.ImagePackage;
using Brinolor.DbLink;
using Common;
using Common.DataStructure;
using Business.ListForms;

namespace Business.CheckAccept
{
    public partial class FrmExploration : Form
    {
        /// <summary>
        /// The row is kept for the form's lifetime; the document query, the picture query and each
        /// uploaded picture row all take its nProgId and nId.
        /// </summary>
        public FrmExploration(Biz_AcceptItem.Biz_AcceptItemRow dr)
        {
            InitializeComponent();
            this.biz_AcceptItemRow = dr;
        }
        
        

        #region 事件处理

       
        /// <summary>
        /// 添加图片
        /// </summary>
        private void bntAdd_Click(object sender, EventArgs e)
        {
            #region 选择文件
            // When the dialog is cancelled, FileNames is an empty array, so the loop below adds
            // nothing.
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = @"图片文件|*.jpg;*.gif;*.bmp;*.jpeg";
            od.FileName = "";
            od.Multiselect = true;
            od.ShowDialog();
            #endregion
            ComboBoxItem item ;
            string sFlieName = 
                string.Empty;
            foreach (string i in od.FileNames)
            {
                if (i == string.Empty)
                {
                    continue;
                }
                // The list shows Name, the bare file name, while Value keeps the full path that
                // UploadPics later opens.
                sFlieName = FileHelper.GetFileName(i);
                item = new ComboBoxItem();
                item.Name = sFlieName ;
                item.Value = i;
                this.listPics.Items.Add(item);
            }
        }

        /// <summary>
        /// Removes only the selected entry; with nothing selected the click does nothing.
        /// </summary>
        private void bntdel_Click(object sender, EventArgs e)
        {
            if (this.listPics.SelectedItem != null)
            {
                this.listPics.Items.Remove(this.listPics.SelectedItem);
            }
        }

        private void bntpiclist_Click(object sender, EventArgs e)
        {
            // Filters on nType 1 and on this item's program id and main id, the same values
            // UploadPics writes into each picture row.
            string sSql = "select nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition from Biz_ProgramPic where 1=1";
            sSql += " and ntype =1 and nProgramId = " + this.biz_AcceptItemRow.nProgId.ToString();
            sSql += " and ntype =1 and nMainid = " + this.biz_AcceptItemRow.nId.ToString();
            FrmExplorationPicList fll = new FrmExplorationPicList(sSql);
            fll.ShowDialog();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            CheckSucceed();
            this.Close();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole synchronous upload, including image processing and
            // the database update.
            this.Cursor = Cursors.WaitCursor;

            UploadPics();

            this.Cursor = Cursors.Default;
        }
        private void FrmExploration_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;

            // The document list is filled before the combo box and fields are initialised.
            GetAllFileList();


            InitAcceptItem();
        }
        /// <summary>
        /// Reloads the document list from the database so it picks up changes made after the form
        /// opened.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            //读取收件内容
            GetAllFileList();
        }

        private void listFiles_DoubleClick(object sender, EventArgs e)
        {
            //查看文件
            Biz_AcceptItemLists.Biz_AcceptItemListsRow dr = null;
            if (listFiles.SelectedItems[0] != null)
            {
                // Tag holds the Biz_AcceptItemLists row that GetAllFileList attached to each list
                // entry.
                dr = (Biz_AcceptItemLists.Biz_AcceptItemListsRow)this.listFiles.SelectedItems[0].Tag;

                // Only file type 1 is opened here; type 0 entries have no file to show, and other
                // values are ignored.
                if (dr.nFileType == 1)
                {
                    //显示
                    PathHelper.CreateDirectory(Application.StartupPath 
                        + @"\TempletFiles\tmpfiles");
                    // The temporary folder is emptied before each view, so it holds at most the
                    // file just written.
                    PathHelper.DeleteAllFiles(Application.StartupPath 
                        + @"\TempletFiles\tmpfiles");

                    // The trimmed extension keeps a padded value such as ".doc " from breaking the
                    // file association that Process.Start relies on.
                    string sName = Application.StartupPath 
                        + @"\TempletFiles\tmpfiles\" 
                        + FileHelper.GetRandomFilenName() 
                        + dr.sFileExtension.Trim();
                    
                    if (FileHelper.FileWriteBinary(sName, dr.binaryC))
                    {
                        // Starting a process with a document path opens it in the program
                        // associated with its extension.
                        System.Diagnostics.Process.Start(sName);
                    }
                }
            }
        }
        
        
        
        #endregion

        #region 方法

        /// <summary>
        /// 验收图片上传
        /// </summary>
        private void UploadPics()
        {
            // With an empty list, the method shows a message and returns without touching the
            // database.
            if (this.listPics.Items.Count <= 0)
            {
                MsgHelper.InfoMSG(@"没有可上传的图片!");
                return;
            }

            Biz_ProgramPic biz_ProgramPic = new Biz_ProgramPic();
            // intMax starts at the key from GetKey and is incremented per picture, so three
            // pictures get ids n, n+1 and n+2.
            int intMax = int.Parse(BizComFunction.GetKey(
                biz_ProgramPic._Biz_ProgramPic.nPicIdColumn.ColumnName, biz_ProgramPic._Biz_ProgramPic.TableName));
            ComboBoxItem item;
            foreach (object o in listPics.Items)
            {
                item = (ComboBoxItem)o;
                ThumbnailOperator to = new ThumbnailOperator(item.Value);
                // The image returned for the arguments 800 and false is the one that receives the
                // watermark and is stored.
                Image imgORIGINALITY = to.GetToIamge(800, false);
                // The watermark text is a fixed prefix plus the current long date, drawn in red at
                // 0.6 transparency.
                WaterMarkOperator wom = new WaterMarkOperator(imgORIGINALITY,
                    @"验收" + BizVar.CurrentDateTime.ToLongDateString(), null);
                wom.GetSetTransparence = 0.6f;
                wom.GetSetTxtMarkColor = Color.Red;

                imgORIGINALITY = wom.MarkToImage(Brinolor.Common.ImagePackage.WaterMarkOperator.WaterMarkType.Text);

                // The watermarked image is stored as serialized bytes in binaryPic, not as an
                // image file format.
                byte[] bytes = SerializationHelper.SerializeObject(imgORIGINALITY);
                Biz_ProgramPic.Biz_ProgramPicRow dr = biz_ProgramPic._Biz_ProgramPic.NewBiz_ProgramPicRow();
                dr.nPicId = intMax;
                dr.nType =1 ;
                dr.nProgramId = this.biz_AcceptItemRow.nProgId;
                dr.binaryPic = bytes;
                dr.sAddition = string.Empty;
                dr.sPicCnName = item.Name;
                // The upload date is kept as a decimal built from the formatted current date.
                dr.dDate = Convert.ToDecimal(DateCon.FormatDate2(BizVar.CurrentDateTime));
                dr.sUploadMan = BizVar.CurrentUserInfo.sUserName;
                dr.nMainId= this.biz_AcceptItemRow.nId;
                // Every row goes into the same table, so one Update call below writes all the
                // pictures together.
                biz_ProgramPic._Biz_ProgramPic.AddBiz_ProgramPicRow(dr);
                intMax++;
            }
            using (IDbOperator dbGarveVik =
                        DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Standard,
                        CommonVariable.ConnectionString))
            {
                bool b = dbGarveVik.Update(biz_ProgramPic, new string[] { biz_ProgramPic._Biz_ProgramPic.TableName });
                
                // On success the list is cleared so the same pictures are not uploaded twice; on
                // failure it is kept for a retry.
                if (b == true)
                {
                    MsgHelper.InfoMSG(@"上传成功!");
                    this.listPics.Items.Clear();
                }
                else
                {
                    MsgHelper.InfoMSG(@"上传失败!");
                }
            }
        }
        /// <summary>
        /// 验收单数据初始化
        /// </summary>
        private void InitAcceptItem()
        {
            
            #region 初始化类别
            // Every acceptance type is read, without a filter, to fill the combo box.
            Biz_AcceptType biz_AcceptType = new Biz_AcceptType();
            string sSql = "select * from " + biz_AcceptType._Biz_AcceptType.TableName;
            using (IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.Standard,
                    CommonVariable.ConnectionString))
            {
                biz_AcceptType = (Biz_AcceptType)dbOperator.Read(
                    biz_AcceptType.GetType(), biz_AcceptType._Biz_AcceptType.TableName, sSql);
            }
            ComboBoxItem item ;
            foreach (Biz_AcceptType.Biz_AcceptTypeRow dr in biz_AcceptType._Biz_AcceptType.Rows)
            {
                item = new ComboBoxItem();
                // ID keeps the numeric type id, which the loop below compares with the item's
                // nAccpetType.
                item.ID = Convert.ToInt32(dr.nTypeId);
                item.Name = dr.sTypeName;
                this.cbAcceptType.Items.Add(item);
            }
            #endregion

            if (this.biz_AcceptItemRow !=null )
            {
                txtCounty.Text = this.biz_AcceptItemRow.sCounty;
                txtTown.Text = this.biz_AcceptItemRow.sTown;
                txtVillage.Text = this.biz_AcceptItemRow.sVillage;
                txtEast.Text = this.biz_AcceptItemRow.sEast;
                txtWest.Text = this.biz_AcceptItemRow.sWest;
                txtSouth.Text = this.biz_AcceptItemRow.sSouth;
                txtNorth.Text = this.biz_AcceptItemRow.sNorth;
                txtNCZZ.Text = this.biz_AcceptItemRow.dblHouseArea.ToString();
                txtNCFZZ.Text = this.biz_AcceptItemRow.dblFactoryArea.ToString();
                
                // Selects the first entry whose ID matches the item's type; if none matches, the
                // combo box keeps no selection.
                for (int i = 0; i < this.cbAcceptType.Items.Count; i++)
                {
                    item = (ComboBoxItem)this.cbAcceptType.Items[i];
                    if (item.ID == Convert.ToInt32(this.biz_AcceptItemRow.nAccpetType))
                    {
                        this.cbAcceptType.SelectedIndex = i;
                        break;
                    }
                }

                Biz_Program.Biz_ProgramDataTable dt = new Biz_Program.Biz_ProgramDataTable();
                txtProgName.Text = BizComFunction.GetName(dt.sPragramNameColumn.ColumnName,
                    Convert.ToInt32(this.biz_AcceptItemRow.nProgId), dt.nProgramIdColumn.ColumnName, dt.TableName);
                // Tag keeps the program id as a string next to the displayed program name.
                txtProgName.Tag = Convert.ToInt32(this.biz_AcceptItemRow.nProgId).ToString();
            }
            // Both boxes are disabled, so the item's data is shown read-only and only the picture
            // and document areas stay usable.
            this.gpboxTitle.Enabled = false;
            this.gpboxDetail.Enabled = false;
        }
        /// <summary>
        /// 验收信息存储
        /// </summary>
        private void CheckSucceed()
        {
        }

        private void GetAllFileList()
        {
            // Clearing first makes repeated refreshes replace the list instead of appending to it.
            this.listFiles.Items.Clear();
            IDbOperator dbGarveVik = DbProvider.GetInstance(CommonVariable.DataBaseType,
                   DataActionMode.Standard, CommonVariable.ConnectionString);
            Biz_AcceptItemLists biz_AcceptItemList = new Biz_AcceptItemLists();
            // Selects the received documents that belong to this item's program and item id.
            string sSql = @"SELECT *  FROM Biz_AcceptItemLists  WHERE nProgId = " + this.biz_AcceptItemRow.nProgId.ToString() ;
            sSql = sSql + " and nMainId = " + this.biz_AcceptItemRow.nId.ToString();
            biz_AcceptItemList = (Biz_AcceptItemLists)dbGarveVik.Read(typeof(Biz_AcceptItemLists),
                biz_AcceptItemList._Biz_AcceptItemLists.TableName, sSql);
            ListViewItem item;
            ListViewItem.ListViewSubItem subitem, subitem1;
            string nFileType;
            foreach (Biz_AcceptItemLists.Biz_AcceptItemListsRow dr in biz_AcceptItemList._Biz_AcceptItemLists.Rows)
            {
                item = new ListViewItem();
                // A new ListViewItem starts with one subitem; adding two more makes SubItems[1],
                // the type column, available.
                subitem = new ListViewItem.ListViewSubItem();
                subitem1 = new ListViewItem.ListViewSubItem();
                item.SubItems.Add(subitem);
                item.SubItems.Add(subitem1);

                item.SubItems[0].Text = dr.sFileName.Trim();
                nFileType = string.Empty;
                // Type 0 gets the paper label, type 1 the electronic label, and any other value
                // leaves the column blank.
                switch (Convert.ToInt32(dr.nFileType))
                {
                    case 0:
                        nFileType = "纸质";
                        break;
                    case 1:
                        nFileType = "电子档";
                        break;
                    default:
                        break;
                }
                item.SubItems[1].Text = nFileType;
                // The row is kept on the entry so listFiles_DoubleClick can read its file type,
                // extension and bytes.
                item.Tag = dr;
                this.listFiles.Items.Add(item);
            }
            // Both the data set and the database operator are released after the list is built.
            biz_AcceptItemList.Dispose();
            dbGarveVik.Dispose();
        }
        #endregion
            
    }

}
