/*
 * Shows a Word document inside an embedded web browser control and lets the user print it. Loading
 * the form navigates the browser to the given file path. When navigation completes, the hosted
 * Word Application is reached through late-bound property reads and wrapped in a WordOperator
 * together with the navigation start and end times. That operator substitutes text and serves the
 * print button, which does nothing until it exists.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Brinolor.Common.Office;
using Word;

namespace Business.FileGenerator
{
    public partial class WordFilePreview : Form
    {
        private string[] beReplacedStr;
        private string[] toReplaceStr;
        private string wordfilepath = string.Empty;
        object refmissing = Missing.Value;
        private DateTime begintime;
        private DateTime endtime;
        private WordOperator wordOperator;
        /// <param name="wordfilepath">盘符路径如:C:\sample.doc</param>
        public WordFilePreview(string wordfilepath, string[] beReplacedStr, string[] toReplaceStr)
        {
            this.wordfilepath = wordfilepath;
            this.beReplacedStr = beReplacedStr;
            this.toReplaceStr = toReplaceStr;
            InitializeComponent();
        }

        private void BrowserOpenWord()
        {
            // The start time is taken just before navigation; NavigateComplete2 records the end
            // time, and both are passed to WordOperator.
            begintime = System.DateTime.Now;
            wordBrowser.Navigate(wordfilepath, ref refmissing, ref refmissing, ref refmissing, ref refmissing);
        }

        private void wordBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
            object WordDocObject = e.pDisp;
            //创建对象类型，等于WebBrowser 控件中打开的Word文件。 
            object WordDocument = WordDocObject.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, WordDocObject, null);
            //对Document对象属性，对象名称，取得Document的属性和对象类型，了解最新的具体使用对象。 
            object WordApplication = WordDocObject.GetType().InvokeMember("Application", BindingFlags.GetProperty, null, WordDocument, null); object WordApplicationName = WordDocObject.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, WordApplication, null);
            //隐藏工具栏 
            wordBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_HIDETOOLBARS, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref refmissing, ref refmissing);
            endtime = System.DateTime.Now;
            
            // A new operator is built on each completed navigation, and the print button reads
            // this field.
            wordOperator = new WordOperator((Word.Application)WordApplication, begintime, endtime, false);
            //替换文本字段
            if (beReplacedStr != null && toReplaceStr != null)
                if (beReplacedStr.GetLength(0) > 0 && toReplaceStr.GetLength(0) > 0)
                {
                    // Replacement runs only when both arrays are non-null and hold at least one
                    // element; pairing the two arrays is left to WordOperator.Replace.
                    wordOperator.Replace(beReplacedStr, toReplaceStr);
                }
        }
        private void WordFilePreview_Load(object sender, EventArgs e)
        {
            BrowserOpenWord();
        }
        private void WordFilePreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (wordOperator != null)
            {
            }
        }

        private void tsbOutput_Click(object sender, EventArgs e)
        {
            // Stays null until the first navigation completes, so clicking print earlier has no
            // effect.
            if (wordOperator != null)
            {
                wordOperator.Print();
            }
        }
    }
}
