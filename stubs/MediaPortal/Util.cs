// Stand-in of the media-center host (not the real host): system power, localisation and
// playback state. The machine is not really shut down: the request is logged.
using System.IO;
using System.Xml;
using MediaPortal.GUI.Library;

namespace MediaPortal.Util
{
    public enum RestartOptions
    {
        LogOff,
        PowerOff,
        Reboot,
        ShutDown,
        Suspend,
        Hibernate
    }

    public static class Utils
    {
        /// <summary>True when the TV plug-in (plugins\windows\TvPlugin.dll) is installed.</summary>
        public static bool UsingTvServer
        {
            get { return File.Exists(Path.Combine(Path.Combine(MediaPortal.Configuration.Config.GetFolder(MediaPortal.Configuration.Config.Dir.Plugins), "windows"), "TvPlugin.dll")); }
        }
    }

    public static class WindowsController
    {
        public static bool ExitWindows(RestartOptions how, bool force)
        {
            Log.Info("WindowsController: {0} (force {1})", how, force);
            return true;
        }
    }
}

namespace MediaPortal.Player
{
    /// <summary>What plays now; the host (or a test) sets it.</summary>
    public static class g_Player
    {
        public static bool Playing;
        public static bool IsMusic;
        public static bool IsCDA;
        public static bool IsRadio;
        public static bool IsTV;
        public static bool IsVideo;
        public static bool IsDVD;
    }
}

namespace MediaPortal.Localisation
{
    /// <summary>
    /// Reads a plug-in's strings file, strings_[culture].xml in the given folder (the language
    /// part alone, then English, when that file is missing):
    /// <Language><Section name=".."><String id="..">text</String></Section></Language>.
    /// </summary>
    public class LocalisationProvider
    {
        private readonly XmlDocument document = new XmlDocument();

        public LocalisationProvider(string directory, string cultureName)
        {
            string[] names = { cultureName, cultureName.Split('-')[0], "en" };
            foreach (string name in names)
            {
                string file = Path.Combine(directory, "strings_" + name + ".xml");
                if (File.Exists(file))
                {
                    document.Load(file);
                    return;
                }
            }
            throw new FileNotFoundException("No strings file in " + directory);
        }

        public string GetString(string section, int id)
        {
            XmlNode node = document.SelectSingleNode("/Language/Section[@name='" + section + "']/String[@id='" + id + "']");
            return node == null ? null : node.InnerText;
        }
    }
}
