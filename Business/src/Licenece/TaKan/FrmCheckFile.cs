/*
 * Shows the documents received for one intake and uploads survey pictures for it. The constructor
 * normalises both ids with SqlId.Format and retitles the form for the extension state. Load then
 * fills in the project, the licence type and the document list. Chosen image files wait in
 * listPics as ComboBoxItems until 上传 turns each into a red-watermarked, serialized Biz_ProgramPic
 * row with the next key and writes all the rows in one Update. Double-clicking an electronic
 * document writes its stored bytes to a temporary file and opens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brinolor.Common.FilePath;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.Common.ImagePackage;
using Brinolor.DbLink;
using Common;
using Common.DataStructure;
using Common.Enumerate;
using Business.ListForms;
using Business.TempletOperate;

namespace Business.Licenece.TaKan
{
    /// <summary>
    /// 许可证踏勘: shows what was received for one intake and uploads the survey pictures of it
    /// (Biz_ProgramPic, nType PicType.ExplorationPic, nMainId the intake), which FrmTaKan's 确认 and
    /// 图片清单 look for.
    /// </summary>
    public partial class FrmCheckFile : Form
    {
        /// <summary>
        /// Numeric project id, concatenated into the picture-list query and passed as a parameter
        /// in the other queries.
        /// </summary>
        private string nProgramId = string.Empty;
        /// <summary>
        /// Numeric intake id, stored as nMainId of each uploaded picture.
        /// </summary>
        private string nFileListMainId = string.Empty;
        /// <summary>
        /// The state the intake waits in: 探矿证待踏勘 for an extension, otherwise the licence survey.
        /// </summary>
        private LicenceState thisState;

        public FrmCheckFile(string ProgId, LicenceState state, string nFileListMainId)
        {
            InitializeComponent();
            // The picture list (FrmExplorationPicList) takes its query as text, so only their numeric form is kept.
            this.nProgramId = SqlId.Format(ProgId);
            this.nFileListMainId = SqlId.Format(nFileListMainId);
            this.thisState = state;
            // Only 探矿证待踏勘 changes the title; because the title is part of each watermark, it also
            // marks the uploaded pictures.
            if (this.thisState == LicenceState.探矿证待踏勘)
            {
                this.Text = "许可证延期踏勘";
            }
        }

        #region 事件处理

        private void FrmCheckFile_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // The header and the document list load separately; 更新 reloads only the list.
            InitFileListMain();
            GetAllFileList();
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        private void bntAdd_Click(object sender, EventArgs e)
        {
            // Several images can be picked at once; AddPics skips empty names.
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = @"图片文件|*.jpg;*.gif;*.bmp;*.jpeg";
            od.FileName = "";
            od.Multiselect = true;
            od.ShowDialog();
            // AddPics gets whatever the dialog returns, whether or not it was confirmed.
            AddPics(od.FileNames);
        }

        /// <summary>
        /// Removes only the selected entry from the pending list; pictures already uploaded stay
        /// stored.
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
            // The same list FrmTaKan's 图片清单 shows for this intake.
            string sSql = "SELECT nPicId,nType,nMainId,nProgramId,sPicCnName,sUploadMan,dDate,sAddition FROM Biz_ProgramPic WHERE";
            // The type and both ids go into the text because FrmExplorationPicList receives the
            // finished query.
            sSql += " ntype = " + ((int)PicType.ExplorationPic).ToString() + " AND nProgramId = " + this.nProgramId;
            sSql += " and nMainId = " + this.nFileListMainId;
            FrmExplorationPicList fll = new FrmExplorationPicList(sSql);
            fll.ShowDialog();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the resizing, the watermarking and the database write.
            this.Cursor = Cursors.WaitCursor;

            UploadPics();

            this.Cursor = Cursors.Default;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            //读取收件内容
            GetAllFileList();
        }

        private void listFiles_DoubleClick(object sender, EventArgs e)
        {
            //查看文件
            if (listFiles.SelectedItems.Count > 0)
            {
                // Tag holds the row that GetAllFileList stored, including its binary content
                // binaryC.
                Biz_LicFileList.Biz_LicFileListRow dr = (Biz_LicFileList.Biz_LicFileListRow)this.listFiles.SelectedItems[0].Tag;

                // Only electronic documents (type 1) carry content; paper entries are only listed.
                if (dr.nFileType == 1)
                {
                    // The temporary folder is created if needed and emptied on each open, so only
                    // the latest opened document stays in it.
                    PathHelper.CreateDirectory(Application.StartupPath
                        + @"\TempletFiles\tmpfiles");
                    PathHelper.DeleteAllFiles(Application.StartupPath
                        + @"\TempletFiles\tmpfiles");

                    // A random name with the stored extension lets the shell pick the program that
                    // opens the file.
                    string sName = Application.StartupPath
                        + @"\TempletFiles\tmpfiles\"
                        + FileHelper.GetRandomFilenName()
                        + dr.sFileExtension.Trim();

                    if (FileHelper.FileWriteBinary(sName, dr.binaryC))
                    {
                        System.Diagnostics.Process.Start(sName);
                    }
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Lists the chosen files for upload: the list shows the file name, Value keeps the full path.
        /// </summary>
        private void AddPics(string[] fileNames)
        {
            ComboBoxItem item;
            foreach (string i in fileNames)
            {
                // Empty names are skipped; a file chosen twice is listed twice and uploaded twice.
                if (i == string.Empty)
                {
                    continue;
                }
                item = new ComboBoxItem();
                item.Name = FileHelper.GetFileName(i);
                item.Value = i;
                this.listPics.Items.Add(item);
            }
        }

        /// <summary>
        /// 踏勘图片上传
        /// </summary>
        private void UploadPics()
        {
            if (this.listPics.Items.Count <= 0)
            {
                MsgHelper.InfoMSG(@"没有可上传的图片!");
                return;
            }

            // All rows collect in this dataset and are written only after the loop, so a file that
            // fails to convert stops the upload before anything is stored.
            Biz_ProgramPic biz_ProgramPic = new Biz_ProgramPic();
            // Keys are handed out here, one after the other for the pictures of this upload.
            int intMax = int.Parse(BizComFunction.GetKey(
                biz_ProgramPic._Biz_ProgramPic.nPicIdColumn.ColumnName, biz_ProgramPic._Biz_ProgramPic.TableName));
            ComboBoxItem item;
            foreach (object o in listPics.Items)
            {
                item = (ComboBoxItem)o;
                ThumbnailOperator to = new ThumbnailOperator(item.Value);
                Image imgORIGINALITY = to.GetToIamge(800, false);
                WaterMarkOperator wom = new WaterMarkOperator(imgORIGINALITY,
                    this.Text + BizVar.CurrentDateTime.ToLongDateString(), null);
                wom.GetSetTransparence = 0.6f;
                wom.GetSetTxtMarkColor = Color.Red;

                imgORIGINALITY = wom.MarkToImage(WaterMarkOperator.WaterMarkType.Text);

                // The Image object is stored serialized, as the picture list reads it back.
                byte[] bytes = SerializationHelper.SerializeObject(imgORIGINALITY);
                Biz_ProgramPic.Biz_ProgramPicRow dr = biz_ProgramPic._Biz_ProgramPic.NewBiz_ProgramPicRow();
                // For example, if GetKey returns 40, three pictures get keys 40, 41 and 42.
                dr.nPicId = intMax;
                dr.nType = (int)PicType.ExplorationPic;
                dr.nProgramId = Convert.ToDecimal(this.nProgramId);
                dr.binaryPic = bytes;
                dr.sAddition = string.Empty;
                dr.sPicCnName = item.Name;
                // dDate stores the FormatDate2 form of the current time as a decimal.
                dr.dDate = Convert.ToDecimal(DateCon.FormatDate2(BizVar.CurrentDateTime));
                dr.sUploadMan = BizVar.CurrentUserInfo.sUserName;
                // nProgramId and nMainId tie the picture to this intake, which the picture-list
                // query filters on.
                dr.nMainId = Convert.ToDecimal(this.nFileListMainId);
                biz_ProgramPic._Biz_ProgramPic.AddBiz_ProgramPicRow(dr);
                intMax++;
            }
            using (IDbOperator dbGarveVik =
                        DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Standard,
                        CommonVariable.ConnectionString))
            {
                bool b = dbGarveVik.Update(biz_ProgramPic, new string[] { biz_ProgramPic._Biz_ProgramPic.TableName });

                // Success empties the pending list, so a second click on 上传 does not store the
                // same pictures again.
                if (b == true)
                {
                    MsgHelper.InfoMSG(@"上传成功!");
                    // Kept after a failure, so the same files can be sent again.
                    this.listPics.Items.Clear();
                }
                else
                {
                    MsgHelper.InfoMSG(@"上传失败!");
                }
            }
        }

        /// <summary>
        /// 收件项目信息
        /// </summary>
        private void InitFileListMain()
        {
            using (IDbOperator db = DbProvider.GetInstance(CommonVariable.DataBaseType,
                    DataActionMode.Standard, CommonVariable.ConnectionString))
            {
                Biz_Program.Biz_ProgramDataTable dt = new Biz_Program.Biz_ProgramDataTable();
                // The column and table names come from the typed Biz_Program table, and the id is
                // passed as a parameter.
                txtProgName.Text = db.QueryScalar("SELECT " + dt.sPragramNameColumn.ColumnName + " FROM " + dt.TableName
                    + " WHERE " + dt.nProgramIdColumn.ColumnName + " = @p0", this.nProgramId).Trim();
                txtLicType.Text = db.QueryScalar("SELECT a.sTypeName FROM Biz_LicType a,Biz_LicFileListMain b WHERE a.nTypeId = b.nLicType AND b.nId = @p0",
                    this.nFileListMainId).Trim();
            }
        }

        private void GetAllFileList()
        {
            // The list is cleared first, so 更新 replaces the entries instead of appending to them.
            this.listFiles.Items.Clear();
            IDbOperator dbGarveVik = DbProvider.GetInstance(CommonVariable.DataBaseType,
                   DataActionMode.Standard, CommonVariable.ConnectionString);
            Biz_LicFileList biz_LicFileList = new Biz_LicFileList();
            // The files received with this intake.
            string sSql = @"SELECT *  FROM Biz_LicFileList  WHERE nProgId = @p0 and nMainId = @p1";
            biz_LicFileList = (Biz_LicFileList)dbGarveVik.Read(typeof(Biz_LicFileList),
                biz_LicFileList._Biz_LicFileList.TableName, sSql, this.nProgramId, this.nFileListMainId);
            ListViewItem item;
            foreach (Biz_LicFileList.Biz_LicFileListRow dr in biz_LicFileList._Biz_LicFileList.Rows)
            {
                item = new ListViewItem(dr.sFileName.Trim());
                string nFileType = string.Empty;
                // 0 is paper, 1 an electronic document; other values leave the type blank.
                switch (Convert.ToInt32(dr.nFileType))
                {
                    // For example, an nFileType of 1 shows 电子档, and only such entries open on a
                    // double click.
                    case 0:
                        nFileType = "纸质";
                        break;
                    case 1:
                        nFileType = "电子档";
                        break;
                    default:
                        break;
                }
                item.SubItems.Add(nFileType);
                // The row is kept in Tag so that a double click can open its content without
                // another query.
                item.Tag = dr;
                this.listFiles.Items.Add(item);
            }
            biz_LicFileList.Dispose();
            dbGarveVik.Dispose();
        }
        #endregion
    }
}
