// Stand-in for the maker's settings-file helper Brinolor.Common.FilePath.XmlCfgHelper, written from its callers.
using System.IO;
using System.Xml;

namespace Brinolor.Common.FilePath
{
    /// <summary>
    /// A settings file is XML: a root element holding sections, each holding keys with their values as text,
    /// e.g. &lt;SysConfig&gt;&lt;SYS&gt;&lt;UserID&gt;admin&lt;/UserID&gt;&lt;/SYS&gt;&lt;/SysConfig&gt;.
    /// </summary>
    public static class XmlCfgHelper
    {
        /// <summary>Writes a new file with the root, one section and its keys (empty values).</summary>
        public static void CreatXMLFile(string file, string rootName, string section, string[] keys)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(doc.CreateElement(rootName));
            AddSection(doc, section, keys);
            Save(doc, file);
        }

        public static bool IsSectionExist(string file, string section)
        {
            XmlDocument doc = Load(file);
            return doc != null && doc.DocumentElement != null && doc.DocumentElement[section] != null;
        }

        /// <summary>Adds a section with its keys (empty values) to the file.</summary>
        public static void AddXMLFileSection(string file, string section, string[] keys)
        {
            XmlDocument doc = Load(file);
            AddSection(doc, section, keys);
            Save(doc, file);
        }

        /// <summary>Sets the key's value, adding the section or key if missing.</summary>
        public static void WriteXMLConfig(string file, string section, string key, string value)
        {
            XmlDocument doc = Load(file);
            XmlElement sec = doc.DocumentElement[section] ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(section));
            XmlElement item = sec[key] ?? (XmlElement)sec.AppendChild(doc.CreateElement(key));
            item.InnerText = value;
            Save(doc, file);
        }

        /// <summary>The key's value; empty when the file, section or key is missing.</summary>
        public static string ReadXMLConfig(string file, string section, string key)
        {
            XmlDocument doc = Load(file);
            XmlElement sec = doc == null || doc.DocumentElement == null ? null : doc.DocumentElement[section];
            XmlElement item = sec == null ? null : sec[key];
            return item == null ? string.Empty : item.InnerText;
        }

        private static void AddSection(XmlDocument doc, string section, string[] keys)
        {
            XmlElement sec = doc.DocumentElement[section] ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(section));
            foreach (string key in keys)
            {
                if (sec[key] == null)
                {
                    sec.AppendChild(doc.CreateElement(key));
                }
            }
        }

        private static XmlDocument Load(string file)
        {
            file = PathHelper.LocalPath(file);
            if (!File.Exists(file))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        private static void Save(XmlDocument doc, string file)
        {
            doc.Save(PathHelper.LocalPath(file));
        }
    }
}
