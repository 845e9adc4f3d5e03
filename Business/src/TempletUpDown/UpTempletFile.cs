/*
 * Stores a Word or Excel template file as binary in the Sys_Template table, keyed by the uppercase
 * name of the enum value passed to the constructor. The constructor makes sure the TempletFiles
 * folders exist under the application start path and empties tmpfiles. UploadFile then reads the
 * file bytes and looks up an existing template with the same name. If one exists it replaces that
 * row's binary; otherwise it adds a new row with a fresh key. The change is saved through
 * IDbOperator.Update.
 */
using System;
using Common.Enumerate;
using System.Windows.Forms;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;
using Common.DataStructure;

namespace Business.TempletUpDown
{
    public class UpTempletFile
    {
        /// <summary>
        /// filename holds the uppercased enum name, which serves both as sTemplateName and as the
        /// lookup key in GetKey.
        /// </summary>
        private string uploadfilepath = string.Empty, filename = string.Empty;
        /// <summary>
        /// Decides sType ("doc" or "xls") only when a new row is created.
        /// </summary>
        private bool isExcel = false;

        /*传入上传文件添加Word农户文件模板的构造函数*/
        public UpTempletFile(string uploadfile, WordTemletFileEnum wordTemletFileEnum)
        {
            //建立存储模板文件和上载文件的文件夹
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            // The tmpfiles folder is emptied every time an instance is constructed.
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

            uploadfilepath = uploadfile;    //获取上传文件的路径
            //获取文件类型
            filename = wordTemletFileEnum.ToString().ToUpper();
        }

        /*传入上传文件添加Excel农户文件模板的构造函数*/
        public UpTempletFile(string uploadfile, ExcelTemletFileEnum excelTemletFileEnum)
        {
            //建立存储模板文件和上载文件的文件夹
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

            uploadfilepath = uploadfile;    //获取上传文件的路径
            // The only difference from the Word constructor besides the enum type.
            isExcel = true; //是Excel文件
            //获取文件类型
            filename = excelTemletFileEnum.ToString().ToUpper();
        }

        /// <summary>
        /// 上载模板文件
        /// </summary>
        public void UploadFile()
        {
            ThisUpLoad();
        }

        /// <summary>
        /// 进行上载并将数据保存到数据库
        /// </summary>
        private void ThisUpLoad()
        {
            //建立数据库处理
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            Sys_Template sys_Template = new Sys_Template();
            Sys_Template.Sys_TemplateRow drCurrentTemplate = null;

            //获取上传文件并获取其二进制流到字节数组
            byte[] uploadata = FileHelper.FileReadBinary(uploadfilepath);

            //获取原有对应模板文件编号nTemplateId,0为不存在
            int nFilekey = GetKey();

            //存在同种文件模板时进行修改
            if (nFilekey > 0)
            {
                // Loads only the row with this key, so FindBynTemplateId below finds it in the
                // returned table.
                sys_Template = (Sys_Template)dbOperator.Read(sys_Template.GetType(), new string[] { sys_Template._Sys_Template.TableName }, new string[] { sys_Template._Sys_Template.nTemplateIdColumn.ColumnName + "=" + nFilekey });

                //获取正被修改的记录
                drCurrentTemplate = sys_Template._Sys_Template.FindBynTemplateId(Convert.ToDecimal(nFilekey));
                //改变父记录的属性值
                drCurrentTemplate.binaryFile = uploadata;
                // An existing row keeps its name and sType; only the binary and bVoid change.
                drCurrentTemplate.bVoid = 1;
            }
            else
            {
                //获取ID主键
                nFilekey = Convert.ToInt32(BizComFunction.GetKey(sys_Template._Sys_Template.nTemplateIdColumn.ColumnName, sys_Template._Sys_Template.TableName));

                drCurrentTemplate = sys_Template._Sys_Template.NewSys_TemplateRow();
                drCurrentTemplate.nTemplateId = nFilekey;
                drCurrentTemplate.sTemplateName = filename.ToUpper();

                if (!isExcel)
                {
                    drCurrentTemplate.sType = "doc";
                }
                else
                {
                    drCurrentTemplate.sType = "xls";
                }

                drCurrentTemplate.bVoid = 1;
                drCurrentTemplate.binaryFile = uploadata;
                // Adding the row marks it as new, so Update inserts it, while the modified row in
                // the other branch is updated.
                sys_Template._Sys_Template.AddSys_TemplateRow(drCurrentTemplate);   //将此行添加到父表中
            }

            //执行存储操作
            dbOperator.Update(sys_Template, new string[] { sys_Template._Sys_Template.TableName });

            //释放
            dbOperator.Dispose();
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <returns></returns>
        private int GetKey()
        {
            IDbOperator dbOperator = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.default_action, CommonVariable.ConnectionString);

            Sys_Template sys_Template = new Sys_Template();

            string strSql = "select " + sys_Template._Sys_Template.nTemplateIdColumn.ColumnName + " from " + sys_Template._Sys_Template.TableName +
               " where " + sys_Template._Sys_Template.sTemplateNameColumn.ColumnName + "='" + filename.ToUpper() + "'";

            // An empty scalar means no match and gives 0; otherwise the query runs a second time
            // and its text is parsed, so a matching name yields its nTemplateId.
            int nKey = dbOperator.QueryScalar(strSql) == "" ? 0 : int.Parse(dbOperator.QueryScalar(strSql));

            //释放
            dbOperator.Dispose();

            return nKey;
        }
    }
}
