/*
 * Writes a report template stored in the Sys_Template table to a file path the caller gives. Each
 * constructor makes the TempletFiles, templets and tmpfiles folders under the startup folder and
 * empties tmpfiles. It takes the template name from the enum member's name in upper case.
 * DownloadFile then reads the matching rows and writes their binary content to the path. It
 * returns false when no row matches or the write throws.
 */
using System;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;
using Common;
using Common.DataStructure;
using System.IO;
using System.Windows.Forms;

namespace Business.TempletUpDown
{
    /// <summary>
    /// DownTempletFile 的摘要说明。
    /// </summary>
    public class DownTempletFile
    {
        /// <summary>
        /// Set to true only by the Excel constructor.
        /// </summary>
        bool isExcel = false;

        /// <summary>
        /// 下载的报表模板路径
        /// </summary>
        string downloadfilepath = string.Empty;
        /// <summary>
        /// 下载报表文件名
        /// </summary>
        string filename = string.Empty;
        /// <summary>
        /// 下载word模板的数据
        /// </summary>
        public DownTempletFile(Common.Enumerate.WordTemletFileEnum wordTemletFileEnum,string filepath)
        {
            // The parent folder is created before its two subfolders.
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles\templets");
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles\tmpfiles");
            //清除临时文件夹下的所有临时文件
            PathHelper.DeleteAllFiles(Application.StartupPath + @"\TempletFiles\tmpfiles");
            //下载的模板文件
            this.filename = wordTemletFileEnum.ToString().ToUpper();
            // This is the full destination file name, not a folder.
            downloadfilepath = filepath;
        }
        /// <summary>
        /// 下载excel模板
        /// </summary>
        public DownTempletFile(Common.Enumerate.ExcelTemletFileEnum excelTemletFileEnum, string filepath)
        {
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles");
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles\templets");
            PathHelper.CreateDirectory(Application.StartupPath + @"\TempletFiles\tmpfiles");
            //清除临时文件夹下的所有临时文件
            PathHelper.DeleteAllFiles(Application.StartupPath + @"\TempletFiles\tmpfiles");
            //下载的模板文件
            this.filename = excelTemletFileEnum.ToString().ToUpper();
            downloadfilepath = filepath;
            isExcel = true;
        }


        /// <summary>
        /// 下载文件
        /// </summary>
        public bool DownloadFile()
        {
            bool bReturn = true;

            // Each call opens its own operator and disposes it before returning.
            IDbOperator odc = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.None, CommonVariable.ConnectionString);

            Sys_Template templet = new Sys_Template();

            // The filter compares the template name column with the upper-cased name, so an enum
            // member Xyz matches the row whose name is 'XYZ'.
            templet = (Sys_Template)odc.Read(templet.GetType(), new string[] { templet._Sys_Template.TableName }, new string[] { templet._Sys_Template.sTemplateNameColumn.ColumnName + "='" + this.filename.ToUpper() + "'" });
            if (!(templet._Sys_Template.Rows.Count > 0))
            {
                bReturn = false; 
            }
            else
            {
                //创建文件
                try
                {
                    // Every matching row deletes and rewrites the same path, so with several rows
                    // the file keeps the last row's binaryFile.
                    for (int i = 0; i < templet._Sys_Template.Rows.Count; i++)
                    { 
                        Sys_Template.Sys_TemplateRow row = (Sys_Template.Sys_TemplateRow)templet._Sys_Template.Rows[i];
                        if (File.Exists(downloadfilepath))
                        {
                            File.Delete(downloadfilepath);
                        }
                         FileHelper.FileWriteBinary(downloadfilepath, row.binaryFile);
                    }
                }
                catch(Exception err)
                {
                    // The exception is reported to the caller only as a false return.
                    string err1 = err.Message;
                    bReturn = false; 
                }
            }
            odc.Dispose();
            return bReturn;
        }
    }
}
