// Stand-in of the media-center host (not the real host): settings kept in an XML profile file,
// <profile><section name=".."><entry name="..">value</entry></section></profile>.
// Values are read when the file is opened and written back on Dispose when changed.
using System;
using System.IO;
using System.Xml;
using MediaPortal.Configuration;

namespace MediaPortal.Profile
{
    public class Settings : IDisposable
    {
        private readonly string fileName;
        private readonly XmlDocument document = new XmlDocument();
        private bool changed;

        public Settings(string fileName)
        {
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                document.Load(fileName);
            }
            else
            {
                document.AppendChild(document.CreateElement("profile"));
            }
        }

        private XmlElement FindEntry(string section, string entry)
        {
            return (XmlElement)document.DocumentElement.SelectSingleNode(
                "section[@name=" + Quote(section) + "]/entry[@name=" + Quote(entry) + "]");
        }

        private static string Quote(string text)
        {
            return text.Contains("'") ? "\"" + text + "\"" : "'" + text + "'";
        }

        public string GetValueAsString(string section, string entry, string strDefault)
        {
            XmlElement element = FindEntry(section, entry);
            return element == null ? strDefault : element.InnerText;
        }

        public int GetValueAsInt(string section, string entry, int iDefault)
        {
            int value;
            return int.TryParse(GetValueAsString(section, entry, null), out value) ? value : iDefault;
        }

        public bool GetValueAsBool(string section, string entry, bool bDefault)
        {
            string value = GetValueAsString(section, entry, null);
            if (string.IsNullOrEmpty(value))
            {
                return bDefault;
            }
            return value.Equals("yes", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public void SetValue(string section, string entry, object objValue)
        {
            XmlElement element = FindEntry(section, entry);
            if (element == null)
            {
                XmlElement sectionElement = (XmlElement)document.DocumentElement.SelectSingleNode("section[@name=" + Quote(section) + "]");
                if (sectionElement == null)
                {
                    sectionElement = document.CreateElement("section");
                    sectionElement.SetAttribute("name", section);
                    document.DocumentElement.AppendChild(sectionElement);
                }
                element = document.CreateElement("entry");
                element.SetAttribute("name", entry);
                sectionElement.AppendChild(element);
            }
            element.InnerText = objValue == null ? string.Empty : objValue.ToString();
            changed = true;
        }

        public void SetValueAsBool(string section, string entry, bool bValue)
        {
            SetValue(section, entry, bValue ? "yes" : "no");
        }

        public void Dispose()
        {
            if (changed)
            {
                document.Save(fileName);
                changed = false;
            }
        }
    }

    /// <summary>The host's own settings file.</summary>
    public class MPSettings : Settings
    {
        public MPSettings() : base(Config.GetFile(Config.Dir.Config, "MediaPortal.xml"))
        {
        }
    }
}
