/*
 * Produces a Word document from a .doc template by working on a throwaway copy. The constructor
 * makes sure the TempletFiles folders exist and empties tmpfiles. It then obtains the template,
 * writing one enum value from an embedded resource and downloading the rest through
 * DownTempletFile, and copies it to a randomly named file in tmpfiles. Print, OutFilePath,
 * OutWebFile and Preview each open that copy through WordOperator, apply the paired string
 * replacements when both arrays are non-null and non-empty, output the result, dispose the
 * operator and delete the copy. OutFile only asks for a target path and hands it to OutFilePath.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Diagnostics;
using Common.Enumerate;

namespace Business.FileGenerator
{
    /// <summary>
    /// 从模版生成文件
    /// </summary>
    public class WordFileGenerator
    {
        /// <summary>
        /// 将要替换的字符，与下面的toReplaceStr字符成对应
        /// </summary>
        private string[] beReplacedStr;

        /// <summary>
        /// 将要用于替换的字符，与上面的beReplacedStr字符成对应
        /// </summary>
        private string[] toReplaceStr;

        /// <summary>
        /// 要修改生成的word文件路径名
        /// </summary>
        private string wordfilepath = string.Empty;

        /// <summary>
        /// 文件模版的存储路径名
        /// </summary>
        private string templetfilepath = string.Empty;

        /// <summary>
        /// temp文件的存储路径名
        /// </summary>
        private string tmpfilepath = string.Empty;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wordTemletFileEnum">WORD模版文件类型枚举</param>
        /// <param name="beReplacedStr">将要替换的字符,可选有可无</param>
        /// <param name="toReplaceStr">将要用于替换的字符</param>
        public WordFileGenerator(WordTemletFileEnum wordTemletFileEnum, string[] beReplacedStr, string[] toReplaceStr)
        {
            //创建必须目录及删除原始文件
            Brinolor.Common.FilePath.PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles");
            Brinolor.Common.FilePath.PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\templets");
            Brinolor.Common.FilePath.PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            // Emptying tmpfiles here also removes working copies left by any earlier instance, so
            // a generator constructed before this one that has not yet produced output loses its
            // file.
            Brinolor.Common.FilePath.PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");

            //取得模版文件路径
            templetfilepath = Application.StartupPath + "\\TempletFiles\\templets\\" + wordTemletFileEnum.ToString() + ".doc";

            //取得零时文件路径
            tmpfilepath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + Brinolor.Common.FilePath.FileHelper.GetRandomFilenName() + ".doc";

            //删除不正确文件
            try
            {
                // Because any existing template is removed first, the File.Exists check below
                // normally finds no file. The template is then rewritten or downloaded on every
                // construction; only a failed delete, which is swallowed, keeps the old file.
                if (File.Exists(this.templetfilepath)) { File.Delete(this.templetfilepath); }
            }
            catch { }

            //下载模版
            if (!File.Exists(templetfilepath))
            {
                // Only this enum value is taken from the embedded resource; every other value is
                // downloaded.
                if (WordTemletFileEnum.资质许可证书 == wordTemletFileEnum)
                {
                    FileStream fs = new FileStream(templetfilepath, FileMode.CreateNew, FileAccess.Write);
                    BinaryWriter bw = new BinaryWriter(fs);
                    // The resource byte array is written whole, from offset 0 for its full length.
                    bw.Write(Business.Properties.Resources.许可证基本信息, 0, Business.Properties.Resources.许可证基本信息.Length);
                    fs.Close();
                    bw.Close();
                }
                else
                {
                    TempletUpDown.DownTempletFile Dtf = new TempletUpDown.DownTempletFile(wordTemletFileEnum, templetfilepath);
                    // When the download reports failure, the user sees a message and construction
                    // ends with FileNotFoundException, so no instance is returned to call output
                    // methods on.
                    if(!Dtf.DownloadFile())
                    {
                        Brinolor.Common.MsgBox.MsgHelper.InfoMSG("模板文件不存在！");
                        throw new FileNotFoundException("模板文件不存在！", templetfilepath);
                    }
                }
            }

            //文件Copy到temp目录
            Brinolor.Common.FilePath.FileHelper.CopyFile(templetfilepath, tmpfilepath);
            // wordfilepath is the copy that every output method opens; the template file itself is
            // never edited.
            wordfilepath = tmpfilepath;
            // The arrays are stored as given and paired by index, so beReplacedStr[0] is replaced
            // with toReplaceStr[0].
            this.beReplacedStr = beReplacedStr;
            this.toReplaceStr = toReplaceStr;
        }

        /// <summary>
        /// 预览并打印文件
        /// </summary>
        public void Print()
        {
            Brinolor.Common.Office.WordOperator Wo = new Brinolor.Common.Office.WordOperator(this.wordfilepath, false);
            // Replacement is skipped unless both arrays are non-null and have at least one
            // element; with a null or empty array on either side, the template text is printed
            // unchanged.
            if (beReplacedStr != null && toReplaceStr != null)
            {
                if (beReplacedStr.GetLength(0) > 0 && toReplaceStr.GetLength(0) > 0)
                {
                    Wo.Replace(this.beReplacedStr, this.toReplaceStr);
                }
            }
            // Printing comes after replacement and before Dispose, so the printout includes the
            // substitutions.
            Wo.Print();
            Wo.Dispose();

            //删除原始文件
            try
            {
                // The working copy is deleted after Dispose and any failure is ignored; after this
                // a later output call on the same instance finds the copy gone.
                if (File.Exists(this.wordfilepath)) { File.Delete(this.wordfilepath); }
            }
            catch { }
        }

        /// <summary>
        /// 对话框方式打开文件保存
        /// </summary>
        public void OutFile(string filename)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // DefaultExt adds .doc when the user types a name without an extension.
            sfd.DefaultExt = "doc";
            sfd.Filter = "Word文件|*.doc";
            sfd.FileName = filename;

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string savefilepath = sfd.FileName;

                // The non-short-circuit | evaluates both tests; an empty name or a path without a
                // root gets a message and nothing is written.
                if (savefilepath == string.Empty | !System.IO.Path.IsPathRooted(savefilepath))
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("文件保存路径不合法！");
                }
                else
                {
                    this.OutFilePath(savefilepath);
                }
            }
        }
        
        /// <summary>
        /// 按文件路径存储文件
        /// </summary>
        /// <param name="filepathname">文件存储路径名</param>
        public void OutFilePath(string filepathname)
        {
            string savefilepath = filepathname;

            Brinolor.Common.Office.WordOperator Wo = new Brinolor.Common.Office.WordOperator(this.wordfilepath, false);
            if (beReplacedStr != null && toReplaceStr != null)
            {
                if (beReplacedStr.GetLength(0) > 0 && toReplaceStr.GetLength(0) > 0)
                {
                    Wo.Replace(this.beReplacedStr, this.toReplaceStr);
                }
            }
            // The document is saved in Doc format at the caller's path with no dialog or success
            // message, which is why OutFile can delegate here.
            Wo.SaveAsFile(savefilepath, Brinolor.Common.Office.WordOperator.SaveFormat.Doc);
            Wo.Dispose();

            //删除原始文件
            try
            {
                if (File.Exists(this.wordfilepath)) { File.Delete(this.wordfilepath); }
            }
            catch { }
        }

        /// <summary>
        /// 对话框方式打开HTML文件保存
        /// </summary>
        public void OutWebFile(string filename)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "网页文件|*.html;*.htm";
            sfd.FileName = filename;

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string savefilepath = sfd.FileName;

                if (savefilepath == string.Empty | !System.IO.Path.IsPathRooted(savefilepath))
                {
                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("文件保存路径不合法！");
                }
                else
                {
                    Brinolor.Common.Office.WordOperator Wo = new Brinolor.Common.Office.WordOperator(this.wordfilepath, false);
                    if (beReplacedStr != null && toReplaceStr != null)
                    {
                        if (beReplacedStr.GetLength(0) > 0 && toReplaceStr.GetLength(0) > 0)
                        {
                            Wo.Replace(this.beReplacedStr, this.toReplaceStr);
                        }
                    }
                    // Same replacement flow as OutFilePath, but the result is saved as HTML and a
                    // success message follows the cleanup.
                    Wo.SaveAsFile(savefilepath, Brinolor.Common.Office.WordOperator.SaveFormat.Html);
                    Wo.Dispose();

                    //删除原始文件
                    try
                    {
                        if (File.Exists(this.wordfilepath)) { File.Delete(this.wordfilepath); }
                    }
                    catch { }

                    Brinolor.Common.MsgBox.MsgHelper.InfoMSG("保存文件成功！");
                }
            }
        }

        /// <summary>
        /// 预览文件
        /// </summary>
        public void Preview()
        {
            Brinolor.Common.Office.WordOperator Wo = new Brinolor.Common.Office.WordOperator(this.wordfilepath, false);
            if (beReplacedStr != null && toReplaceStr != null)
            {
                if (beReplacedStr.GetLength(0) > 0 && toReplaceStr.GetLength(0) > 0)
                {
                    Wo.Replace(this.beReplacedStr, this.toReplaceStr);
                }
            }

            // This local hides the tmpfilepath field, so the field keeps the constructor's path.
            string tmpfilepath = string.Empty;
            Brinolor.Common.FilePath.PathHelper.CreateDirectory(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            Brinolor.Common.FilePath.PathHelper.DeleteAllFiles(Application.StartupPath + "\\TempletFiles\\tmpfiles");
            // A fresh random name gives the preview file a path different from the working copy
            // deleted below.
            tmpfilepath = Application.StartupPath + "\\TempletFiles\\tmpfiles\\" + Brinolor.Common.FilePath.FileHelper.GetRandomFilenName() + ".doc";
            Wo.SaveAsFile(tmpfilepath, Brinolor.Common.Office.WordOperator.SaveFormat.Doc);
            Wo.Dispose();

            //删除原始文件
            try
            {
                if (File.Exists(this.wordfilepath)) { File.Delete(this.wordfilepath); }
            }
            catch { }

            // Process.Start on a .doc path opens it with the associated application; the preview
            // file is not deleted here and stays until tmpfiles is next emptied.
            Process.Start(tmpfilepath);
        }
    }
}
