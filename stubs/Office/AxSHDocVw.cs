// Stand-in for the web-browser ActiveX control (AxSHDocVw, SHDocVw): a plain control that shows the file it navigates to as text.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SHDocVw
{
    public enum OLECMDID { OLECMDID_HIDETOOLBARS = 45 }

    public enum OLECMDEXECOPT { OLECMDEXECOPT_DONTPROMPTUSER = 2 }
}

namespace AxSHDocVw
{
    public class DWebBrowserEvents2_NavigateComplete2Event
    {
        public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object url)
        {
            this.pDisp = pDisp;
            URL = url;
        }

        public object pDisp;
        public object URL;
    }

    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public AxWebBrowser()
        {
            Controls.Add(view);
        }

        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

        /// <summary>Kept for the designer; the stand-in has no ActiveX state.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>Shows the file as text and raises NavigateComplete2 with the opened document.</summary>
        public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
        {
            view.Text = File.ReadAllText(url);
            NavigateComplete2?.Invoke(this, new DWebBrowserEvents2_NavigateComplete2Event(new Word.Application(url), url));
        }

        public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
