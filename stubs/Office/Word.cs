// Stand-in for the Word object model (the interop namespace Word): a document opened by the web-browser stand-in.
using System.IO;

namespace Word
{
    /// <summary>The window of a document a browser opened, with its Document and Application as the program reads them.</summary>
    public class Window
    {
        public Window(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public Window Document
        {
            get { return this; }
        }

        public Application Application
        {
            get { return this as Application ?? new Application(FullName); }
        }

        public string Name
        {
            get { return Path.GetFileName(FullName); }
        }
    }

    public class Application : Window
    {
        public Application(string fullName) : base(fullName)
        {
        }
    }
}
