// Stand-in for the maker's Word automation (Brinolor.Common.Office): the templates are RTF documents whose
// placeholder texts are replaced in the file itself; printing goes to the printer stand-in (Office.PrintSpool).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Brinolor.Common.Office
{
    public class WordOperator : IDisposable
    {
        public enum SaveFormat
        {
            Doc,
            Html
        }

        private string document;

        /// <summary>Opens a document file.</summary>
        public WordOperator(string fileName, bool visible)
        {
            document = File.ReadAllText(fileName, Encoding.Default);
        }

        /// <summary>Takes the document that a browser window opened.</summary>
        public WordOperator(Word.Application application, DateTime beginTime, DateTime endTime, bool visible)
            : this(application.FullName, visible)
        {
        }

        /// <summary>Replaces every occurrence of each text with the text of the same index.</summary>
        public void Replace(string[] beReplaced, string[] toReplace)
        {
            for (int i = 0; i < beReplaced.Length && i < toReplace.Length; i++)
            {
                if (!string.IsNullOrEmpty(beReplaced[i]))
                {
                    // "^p" in a replacement text is Word's paragraph mark.
                    document = document.Replace(Encode(beReplaced[i]), Encode((toReplace[i] ?? string.Empty).Replace("^p", "\n")));
                }
            }
        }

        public void SaveAsFile(string fileName, SaveFormat format)
        {
            if (format == SaveFormat.Html)
            {
                File.WriteAllText(fileName, "<html><head><meta charset=\"utf-8\"></head><body><pre>" + WebUtility.HtmlEncode(Text) + "</pre></body></html>", Encoding.UTF8);
            }
            else
            {
                File.WriteAllText(fileName, document, new UTF8Encoding(false));
            }
        }

        public void Print()
        {
            SaveAsFile(global::Office.PrintSpool.NewFile(".doc"), SaveFormat.Doc);
        }

        public void Dispose()
        {
            document = null;
        }

        /// <summary>The plain text of the document.</summary>
        private string Text
        {
            get
            {
                if (!IsRtf)
                {
                    return document;
                }
                using (RichTextBox box = new RichTextBox())
                {
                    box.Rtf = document;
                    return box.Text;
                }
            }
        }

        private bool IsRtf
        {
            get { return document.StartsWith(@"{\rtf", StringComparison.Ordinal); }
        }

        /// <summary>A text as an RTF document holds it: escaped braces and backslashes, \uN? for what isn't ASCII.</summary>
        private string Encode(string text)
        {
            if (!IsRtf)
            {
                return text;
            }
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    rtf.Append('\\').Append(c);
                }
                else if (c == '\n')
                {
                    rtf.Append(@"\par ");
                }
                else if (c > 127)
                {
                    rtf.Append(@"\u").Append((short)c).Append('?');
                }
                else if (c != '\r')
                {
                    rtf.Append(c);
                }
            }
            return rtf.ToString();
        }
    }
}
