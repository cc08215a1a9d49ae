// Stand-in of the media-center host (not the real host): the GUI library's shared services.
// The graphics engine is not rebuilt: its managers keep only what they were asked and log it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MediaPortal.Configuration;
using MediaPortal.Services;

namespace MediaPortal.GUI.Library
{
    /// <summary>Writes the host's log file, log\MediaPortal.log under the base folder.</summary>
    public static class Log
    {
        private static readonly object logLock = new object();
        private static Level logLevel = Level.Debug;

        public static string FileName
        {
            get { return Config.GetFile(Config.Dir.Log, "MediaPortal.log"); }
        }

        public static void SetLogLevel(Level level)
        {
            logLevel = level;
        }

        public static void Error(string format, params object[] arg) { Write(Level.Error, format, arg); }
        public static void Warn(string format, params object[] arg) { Write(Level.Warning, format, arg); }
        public static void Info(string format, params object[] arg) { Write(Level.Information, format, arg); }
        public static void Debug(string format, params object[] arg) { Write(Level.Debug, format, arg); }

        private static void Write(Level level, string format, object[] arg)
        {
            if (level > logLevel)
            {
                return;
            }
            string message = arg == null || arg.Length == 0 ? format : string.Format(format, arg);
            lock (logLock)
            {
                File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + message + Environment.NewLine);
            }
        }
    }

    /// <summary>State of the host's display and playback, set by the host (and by tests).</summary>
    public static class GUIGraphicsContext
    {
        /// <summary>
        /// These stay at their fixed values unless assigned; the host updates the frame rate while
        /// it renders.
        /// </summary>
        public static float CurrentFPS = 50;
        public static int MaxFPS = 50;
        public static bool Fullscreen;
        public static int Width = 1280;
        public static int Height = 720;
        public static bool IsPlaying;
        public static bool IsPlayingVideo;
        private static string skin;
        private static string skinCacheFolder;

        public static string Skin
        {
            get { return skin ?? Config.GetFolder(Config.Dir.Skin); }
            set { skin = value; }
        }

        public static string SkinCacheFolder
        {
            get { return skinCacheFolder ?? Config.GetFolder(Config.Dir.Cache); }
            set { skinCacheFolder = value; }
        }
    }

    public static class GUIPropertyManager
    {
        private static readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public static void SetProperty(string tag, string tagvalue)
        {
            lock (properties)
            {
                properties[tag] = tagvalue;
            }
        }

        public static string GetProperty(string tag)
        {
            lock (properties)
            {
                string value;
                return properties.TryGetValue(tag, out value) ? value : string.Empty;
            }
        }
    }

    /// <summary>The host's own strings are not needed here: only the language is kept.</summary>
    public static class GUILocalizeStrings
    {
        private static string currentLanguage = "English";

        public static string CurrentLanguage()
        {
            return currentLanguage;
        }

        /// <summary>
        /// Reads no file and always returns true here; the host's Load reads the language's strings
        /// file and returns false when that fails.
        /// </summary>
        public static bool Load(string language)
        {
            currentLanguage = string.IsNullOrEmpty(language) ? "English" : language;
            return true;
        }

        /// <summary>Maps a language name ("German") or culture name ("de-DE") to a culture name.</summary>
        public static string GetCultureName(string language)
        {
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (string.Equals(culture.EnglishName, language, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(culture.NativeName, language, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(culture.Name, language, StringComparison.OrdinalIgnoreCase))
                {
                    return culture.Name;
                }
            }
            try
            {
                return new CultureInfo(language).Name;
            }
            catch (ArgumentException)
            {
                return "en";
            }
        }
    }

    public static class GUITextureManager
    {
        public static void Clear() { Log.Debug("TextureManager: clear"); }
        public static void Init() { Log.Debug("TextureManager: init"); }
        public static void ReleaseTexture(string fileName) { Log.Debug("TextureManager: release {0}", fileName); }
    }

    public static class GUIFontManager
    {
        public static void LoadFonts(string fileName) { Log.Debug("FontManager: load fonts {0}", fileName); }
        public static void InitializeDeviceObjects() { Log.Debug("FontManager: initialize device objects"); }
    }

    public static class GUIControlFactory
    {
        public static void ClearReferences() { Log.Debug("ControlFactory: clear references"); }
        public static void LoadReferences(string referenceFile) { Log.Debug("ControlFactory: load references {0}", referenceFile); }
    }

    public static class GUIWaitCursor
    {
        public static bool Visible { get; private set; }
        /// <summary>
        /// Here Init does nothing and Show and Hide only flip Visible; the host's wait cursor is
        /// drawn on screen as an animation.
        /// </summary>
        public static void Init() { }
        public static void Show() { Visible = true; }
        public static void Hide() { Visible = false; }
    }

    public class Key
    {
        public int KeyChar;
        public int KeyCode;

        public Key()
        {
        }

        public Key(int keyChar, int keyCode)
        {
            KeyChar = keyChar;
            KeyCode = keyCode;
        }
    }

    public class Action
    {
        public enum ActionType
        {
            ACTION_INVALID = 0,
            ACTION_MOVE_LEFT = 1,
            ACTION_MOVE_RIGHT = 2,
            ACTION_MOVE_UP = 3,
            ACTION_MOVE_DOWN = 4,
            ACTION_PAGE_UP = 5,
            ACTION_PAGE_DOWN = 6,
            ACTION_SELECT_ITEM = 7,
            ACTION_PREVIOUS_MENU = 10,
            ACTION_STEP_FORWARD = 20,
            ACTION_STEP_BACK = 21,
            ACTION_KEY_PRESSED = 93,
            ACTION_REMOTE_RED_BUTTON = 213,
            ACTION_REMOTE_GREEN_BUTTON = 214,
            ACTION_REMOTE_YELLOW_BUTTON = 215,
            ACTION_REMOTE_BLUE_BUTTON = 216
        }

        public ActionType wID;
        public Key m_key;

        public Action()
        {
        }

        /// <summary>
        /// This constructor and the next drop x and y; the host's Action keeps them as its two
        /// amount values.
        /// </summary>
        public Action(ActionType action, float x, float y)
        {
            wID = action;
        }

        public Action(Key key, ActionType action, float x, float y)
        {
            m_key = key;
            wID = action;
        }
    }

    public class GUIMessage
    {
        public enum MessageType
        {
            GUI_MSG_WINDOW_INIT = 1,
            GUI_MSG_WINDOW_DEINIT = 2,
            GUI_MSG_SETFOCUS = 3,
            GUI_MSG_CLICKED = 7,
            GUI_MSG_PAGECHANGE = 30,
            GUI_MSG_VIDEO_PLAYBACK_STARTED = 60,
            GUI_MSG_VIDEO_PLAYBACK_STOPPED = 61,
            GUI_MSG_VIDEO_PLAYBACK_ENDED = 62
        }

        public MessageType Message;
        public int TargetWindowId;

        public GUIMessage(MessageType message, int targetWindowId)
        {
            Message = message;
            TargetWindowId = targetWindowId;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SkinControlAttribute : Attribute
    {
        public SkinControlAttribute(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        public PluginIconsAttribute(string activatedResourceName, string deactivatedResourceName)
        {
            ActivatedResourceName = activatedResourceName;
            DeactivatedResourceName = deactivatedResourceName;
        }

        public string ActivatedResourceName { get; private set; }
        public string DeactivatedResourceName { get; private set; }
    }

    /// <summary>What the host asks of a plug-in that has a setup and a home entry.</summary>
    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        int GetWindowId();
        bool DefaultEnabled();
        bool HasSetup();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
    }
}
