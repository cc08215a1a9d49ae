/*
 * Gives plugins one static entry point to MediaPortal's player, skin properties, settings files,
 * logging, dialogs, windows and system power commands. Settings helpers either open
 * mediaportal.xml in the configured folder and dispose it within the same call, or work on a
 * Settings object the caller opened, with a plugin profile's Name as the section. Dialog and
 * keyboard helpers hand the work to the GUI thread with SendThreadCallbackAndWait and block until
 * the modal window closes, carrying results back through captured locals. Skin properties pass
 * through SetExternalProperty and GetExternalProperty, which turn null or empty text into the
 * shared empty property string. The mutable static state is the confirmation default-button flag
 * and the foreground window handle and title buffer, while the nested Player and WaitCursor
 * classes keep per-instance state over MediaPortal's global player and wait cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

using Un4seen.Bass;

using Ralvemex.OSCore;

using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;
using MediaPortal.Localisation;
using MediaPortal.Player;
using MediaPortal.Profile;
using MediaPortal.Mixer;
using MediaPortal.Services;
using MediaPortal.Util;

namespace Ralvemex.MPCore
{
    /// <summary>
    /// Every member outside the nested Player and WaitCursor classes is static, so the class holds
    /// no instance state and is used by calling its members on the type itself.
    /// </summary>
    public class MediaPortalHandler
    {

        #region public logic

        /// <summary>
        /// Values are the character codes of the keys. Enter and Return share 13, so turning 13
        /// back into a name gives only one of the two. Undefined at -1 stands for no key.
        /// </summary>
        public enum ActionKeyType
        {
            Undefined = -1,
            Enter = 13,
            Return = 13,
            Space = 32,
            NumericZero = 48,
            NumericOne = 49,
            NumericTwo = 50,
            NumericThree = 51,
            NumericFour = 52,
            NumericFive = 53,
            NumericSix = 54,
            NumericSeven = 55,
            NumericEight = 56,
            NumericNine = 57,
        }

        /// <summary>
        /// browserNothing is 0, the default of an unset field, and makes OpenBrowserURL do nothing.
        /// Each of the other four maps to one fixed window id, both in OpenBrowserURL and in
        /// WasBrowserOpenBefore.
        /// </summary>
        public enum BrowserType
        {
            browserNothing = 0,
            browserWebBrowser = 1,
            browserGeckoBrowser = 2,
            browserBrowseTheWeb = 3,
            browserOperaMobileLauncher = 4
        }

        /// <summary>
        /// The numbers are not contiguous: 3 and 4 have no name here, so an int cast to this enum
        /// can hold a value that none of the members matches.
        /// </summary>
        public enum DialogResult
        {
            Confirmed = 0,
            Canceled = 1,
            NotPossible = 2,
            InitFailed = 5
        }

        /// <summary>
        /// Enter and Return share 7 and Space is 12, the same numbers ListKeyType gives its Enter
        /// and Space, so values from the two enums compare equal once cast to int.
        /// </summary>
        public enum FacadeActionKeyType
        {
            Undefined = -1,
            Enter = 7,
            Return = 7,
            Space = 12,
        }

        /// <summary>
        /// The numbering is not alphabetical and the English variants sit at the end, from 16 to
        /// 18. GetLanguage and GetLanguageCode both switch on these members. GetLanguage has no
        /// case for EnglishNZ, so it never returns that member, while GetLanguageCode maps it to
        /// the English code.
        /// </summary>
        public enum Language
        {
            English = 0,
            German = 1,
            Danish = 2,
            Dutch = 3,
            Français = 4,
            Italiano = 5,
            Magyar = 6,
            Spanish = 7,
            Swedish = 8,
            Russian = 9,
            Polish = 10,
            Bulgarian = 11,
            Romanian = 12,
            Czech = 13,
            Portuguese = 14,
            Korean = 15,
            EnglishUS = 16,
            EnglishNZ = 17,
            EnglishUK = 18
        }

        /// <summary>
        /// Only Configuration changes anything in SetLogFile; MediaPortal, at 0, is the value an
        /// unset field of this type holds.
        /// </summary>
        public enum LogFileType
        {
            MediaPortal = 0,
            Configuration = 1,
        }

        /// <summary>
        /// Besides SetLogLevel, two SetLogMessage overloads and GetLogLevel convert these numbers
        /// directly, so reordering or renumbering the members changes which MediaPortal level is
        /// written and how a stored setting is read back.
        /// </summary>
        public enum LogLevel
        {
            Error = 0,
            Warning = 1,
            Information = 2,
            Debug = 3
        }

        /// <summary>
        /// The digits run from 58 to 67, exactly ten above the character codes ActionKeyType uses
        /// for them, so NumericNine is 67. Enter and Space reuse the facade values 7 and 12.
        /// </summary>
        public enum ListKeyType
        {
            Undefined = -1,
            Enter = 7,
            Space = 12,
            NumericZero = 58,
            NumericOne = 59,
            NumericTwo = 60,
            NumericThree = 61,
            NumericFour = 62,
            NumericFive = 63,
            NumericSix = 64,
            NumericSeven = 65,
            NumericEight = 66,
            NumericNine = 67,
        }

        /// <summary>
        /// Each member holds a fixed int with no pattern or order between them, and no two members
        /// share a value, so casting any of these numbers back gives exactly one name.
        /// </summary>
        public enum PluginExternalCollection
        {
            Emulators = 7942,
            Extensions = 801,
            Films = 7986,
            InfoService = 16000,
            Lyrics = 90478,
            MovingPictures = 96742,
            OnlineVideos = 4755,
            PandoraMusicBox = 82341,
            RadioTime = 25650,
            Rockstar = 47286,
            ScoreCenter = 42000,
            ShowTimes = 7111992,
            StreamRadio = 15634330,
            TVSeries = 9811,
            YouTube = 29050,
        }

        /// <summary>
        /// A bare file name with no directory. Every method here that opens settings on its own
        /// joins it to GetSettingDirectory; the SettingsHasSection overloads that take a path use
        /// their path as given instead.
        /// </summary>
        public const string DefaultSettingFile = "mediaportal.xml";
        /// <summary>
        /// A bare file name in the same form as DefaultSettingFile; any caller has to combine it
        /// with a directory before opening it.
        /// </summary>
        public const string ShareSettingFile = "Ralvemex.xml";

        /// <summary>
        /// Set once when the class is first used. SetExternalProperty and GetExternalProperty use
        /// it in place of null or empty text, so a blank property both writes and reads back as
        /// this value.
        /// </summary>
        public readonly static string emptyPropertyString = SystemHandler.emptyString;

        /// <summary>
        /// Process-wide default for the button the yes/no dialog focuses first.
        /// SetConfirmationButtonMode writes it from any caller, and AskConfirmation reads it on the
        /// GUI thread each time a dialog opens. It starts as true.
        /// </summary>
        private static bool _confirmationbuttonyes = true;

        #endregion public logic

        #region user32.dll

        /// <summary>
        /// Win32 import that returns the handle of the window currently in front across all
        /// programs; IsMPInForeground reads it and then inspects that window's title.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Used by RestoreWindow right after ShowWindow; its return value, which says whether the
        /// window came to the front, is not checked there.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// nCmdShow takes the Win32 show constants. RestoreWindow and HideWindow pass them as plain
        /// numbers.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// The last argument is the buffer size in characters, counting the terminating null, and
        /// the return value is the number of characters copied into the buffer.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder text, int line);

        /// <summary>
        /// Reports the title length in characters. For a window with no title it gives 0, and
        /// IsMPInForeground still builds a one-character buffer in that case.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Shared by every caller and replaced on each IsMPInForeground call. Between calls it
        /// keeps the handle from the last check.
        /// </summary>
        internal static IntPtr foregroundWindowHandle;
        /// <summary>
        /// Reallocated on each IsMPInForeground call at the size of the current title, so it holds
        /// the last title read until the next call.
        /// </summary>
        internal static System.Text.StringBuilder windowTitleBuffer;

        #endregion user32.dll

        #region mixer logic

        /// <summary>
        /// Returns an opened mixer that the caller owns. The caller hands it to the volume helpers
        /// below and finally to DisposeMixer.
        /// </summary>
        public static Mixer InitMixer(bool digitalMode)
        {
            try
            {
                Mixer mixer = new Mixer();

                // Opens mixer device 0; digitalMode is passed through to the mixer. Any failure is
                // logged and null returned, so callers must expect null.
                mixer.Open(0, digitalMode);

                return mixer;
            }
            catch (Exception ex)
            {
                // Logged at Error level under the shared log prefix through the two-argument
                // SetLogMessage, so the exception text is included in the log line.
                SetLogMessage("Could not initialize mixer", ex);
                return null;
            }
        }

        public static void DisposeMixer(Mixer mixer)
        {
            // Accepts the null that InitMixer returns on failure.
            if (mixer != null)
                mixer.Dispose();
        }

        /// <summary>
        /// Turns the raw mixer volume into a percentage from 0 upward. A null mixer or a zero
        /// maximum gives 0, the same number as a muted device.
        /// </summary>
        public static int GetMixerVolumeLevel(Mixer mixer)
        {
            // VolumeMaximum must be positive so the division is defined; with a 65535 maximum and
            // a volume of 32767, the result is 49 (integer division truncates).
            if ((mixer != null) && (mixer.VolumeMaximum > 0))
                return (mixer.Volume * 100) / mixer.VolumeMaximum;

            return 0;
        }

        /// <summary>
        /// Inverse of GetMixerVolumeLevel. Level 50 with a maximum of 65535 sets 65535*50/100 =
        /// 32767, and that reads back as 49 because both directions truncate, so a set-then-get
        /// round trip can lose one point.
        /// </summary>
        public static void SetMixerVolumeLevel(Mixer mixer, int level)
        {
            // A null mixer is ignored, which covers the null InitMixer returns when opening fails.
            if (mixer != null)
                mixer.Volume = (mixer.VolumeMaximum * level) / 100;
        }

        #endregion mixer logic

        #region player control logic

        /// <summary>
        /// These getters read MediaPortal's music-player skin properties through
        /// GetExternalProperty, so each one returns the shared empty property string instead of
        /// null when its property is unset or empty.
        /// </summary>
        public static string GetPlayerTrackNumber()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_TRACKNUMBER);
        }

        public static string GetPlayerThumb()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_THUMB);
        }

        public static string GetPlayerArtistThumb()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_ARTIST_THUMB);
        }

        public static string GetPlayerTitle()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_TITLE);
        }

        public static string GetPlayerDuration()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_DURATION);
        }

        public static string GetPlayerAlbum()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_ALBUM);
        }

        public static string GetPlayerGenre()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_GENRE);
        }

        public static string GetPlayerYear()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_YEAR);
        }

        public static string GetPlayerArtist()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_ARTIST);
        }

        public static string GetPlayerDirector()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_DIRECTOR);
        }

        public static string GetPlayerComment()
        {
            return GetExternalProperty(GUIPropertyKeys.MUSICPLAYER_PLAYING_COMMENT);
        }

        /// <summary>
        /// Unlike the property getters above, this and the next getter read g_Player directly, so
        /// the value comes back exactly as the player reports it and is not mapped to the empty
        /// property string.
        /// </summary>
        public static string GetPlayerFile()
        {
            return MediaPortal.Player.g_Player.CurrentFile;
        }

        public static string GetPlayerFileName()
        {
            return MediaPortal.Player.g_Player.currentFileName;
        }

        /// <summary>
        /// Returned as g_Player exposes it, with no null check or wrapping here.
        /// </summary>
        public static MediaPortal.Player.MediaInfoWrapper GetPlayerMediaInfo()
        {
            return MediaPortal.Player.g_Player.MediaInfo;
        }

        /// <summary>
        /// CD audio counts as music here, so IsMusicPlaying and IsAudioPlaying both include CD
        /// playback.
        /// </summary>
        public static bool PlayerMediaIsMusic()
        {
            return MediaPortal.Player.g_Player.IsMusic || MediaPortal.Player.g_Player.IsCDA;
        }

        public static bool PlayerMediaIsRadio()
        {
            return MediaPortal.Player.g_Player.IsRadio;
        }

        public static bool PlayerMediaIsAudio()
        {
            // True for any non-TV playback, or whenever the graphics context reports playing,
            // regardless of media type.
            return ((MediaPortal.Player.g_Player.Playing && !MediaPortal.Player.g_Player.IsTV) || MediaPortal.GUI.Library.GUIGraphicsContext.IsPlaying);
        }

        public static bool IsMusicPlaying()
        {
            // Music counts as playing only while the graphics context reports playback and frames
            // are being rendered; a zero frame rate reports false.
            return (PlayerMediaIsMusic() && MediaPortal.GUI.Library.GUIGraphicsContext.IsPlaying && !IsVideoFrameRateZero());
        }

        /// <summary>
        /// Same three-part test as IsMusicPlaying, with the radio media type in place of music:
        /// type, graphics-context playback and a non-zero frame rate must all hold.
        /// </summary>
        public static bool IsRadioPlaying()
        {
            return (PlayerMediaIsRadio() && MediaPortal.GUI.Library.GUIGraphicsContext.IsPlaying && !IsVideoFrameRateZero());
        }

        public static bool IsAudioPlaying()
        {
            // Despite the name, this checks only the media type, not whether playback is running.
            return (PlayerMediaIsMusic() || PlayerMediaIsRadio());
        }

        /// <summary>
        /// Creates and disposes a Settings object for mediaportal.xml on each call, so the answer
        /// always comes from the file plus the live BassMusicPlayer state.
        /// </summary>
        public static bool IsBassDefaultPlayer()
        {
            // Both the saved setting and the live player must name BASS; the setting's default is
            // the BASS value itself, so a missing entry counts as BASS.
            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                return (reader.GetValueAsString(GUIPropertyKeys.SECTION_AUDIO_PLAYER,
                                                GUIPropertyKeys.PROPERTY_AUDIO_PLAYER,
                                                GUIPropertyKeys.PROPERTY_AUDIO_PLAYER_BASS) == GUIPropertyKeys.PROPERTY_AUDIO_PLAYER_BASS) &&
                        MediaPortal.Player.BassMusicPlayer.IsDefaultMusicPlayer;
            }
        }

        /// <summary>
        /// Moves the BASS music player's current stream to the system default output device. The
        /// result is true only when BASS is both the configured and the live player and the channel
        /// move itself succeeds.
        /// </summary>
        public static bool SetBassAsDefaultPlayer()
        {
            try
            {
                if (IsBassDefaultPlayer())
                {
                    // BASS is initialised before device enumeration so the device count and info
                    // reflect the current device list.
                    MediaPortal.Player.BassMusicPlayer.Player.InitBass();

                    for (int deviceIndex = 0; deviceIndex < Un4seen.Bass.Bass.BASS_GetDeviceCount(); deviceIndex++)
                    {
                        BASS_DEVICEINFO deviceInfo = Un4seen.Bass.Bass.BASS_GetDeviceInfo(deviceIndex);

                        // Returns on the first default device found, and only when the BASS player
                        // is not external; if no device qualifies, the method returns false.
                        if (deviceInfo.IsDefault && !MediaPortal.Player.BassMusicPlayer.Player.IsExternal)
                            return Un4seen.Bass.Bass.BASS_ChannelSetDevice(MediaPortal.Player.BassMusicPlayer.Player.CurrentAudioStream, deviceIndex);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Exceptions from InitBass or any of the BASS calls are logged at Error level and
                // reported as false, the same result a caller gets when no device matched.
                SetLogMessage("Could not initialize BASS device for audio stream", ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the window that was active before the current one, so it reports true after
        /// leaving any of the four browser windows. GetPreviousActiveWindow is called once per
        /// comparison, up to four times.
        /// </summary>
        public static bool WasBrowserOpenBefore()
        {
            // Window ids checked here must stay in step with those used by OpenBrowserURL.
            return (GetPreviousActiveWindow() == 16002)          // Web Browser
                    || (GetPreviousActiveWindow() == 16004)      // Gecko Browser
                    || (GetPreviousActiveWindow() == 54537689)   // Browse The Web
                    || (GetPreviousActiveWindow() == 156778);    // Opera Mobile Launcher
        }

        public static void OpenBrowserURL(MediaPortalHandler.BrowserType browserType, string url)
        {
            // An URL that fails validation is ignored silently; browserNothing and unknown types
            // also do nothing.
            if (SystemHandler.IsValidBrowserURL(url))
            {
                switch (browserType)
                {
                    case MediaPortalHandler.BrowserType.browserWebBrowser:
                        // The URL property is set before the window is activated so the window can
                        // read it when it opens.
                        SetExternalProperty(GUIPropertyKeys.WEB_BROWSER_URL, url);
                        SetExternalProperty(GUIPropertyKeys.WEB_BROWSER_DIALOG_ROUTE, "true");
                        SetActiveWindow(16002);
                        break;

                    // Same steps as the web browser case, using the Gecko property names and the
                    // Gecko window id.
                    case MediaPortalHandler.BrowserType.browserGeckoBrowser:
                        SetExternalProperty(GUIPropertyKeys.GECKO_BROWSER_URL, url);
                        SetExternalProperty(GUIPropertyKeys.GECKO_BROWSER_DIALOG_ROUTE, "true");
                        SetActiveWindow(16004);
                        break;

                    // This case and the next one set only the URL property; neither writes a
                    // dialog route flag before activating its window.
                    case MediaPortalHandler.BrowserType.browserBrowseTheWeb:
                        SetExternalProperty(GUIPropertyKeys.BTW_URL, url);
                        SetActiveWindow(54537689);
                        break;

                    case MediaPortalHandler.BrowserType.browserOperaMobileLauncher:
                        SetExternalProperty(GUIPropertyKeys.OML_URL, url);
                        SetActiveWindow(156778);
                        break;
                }
            }
        }

        #endregion player control logic

        #region file and path handling

        /// <summary>
        /// Falls back to the default skin constant when mediaportal.xml has no skin entry.
        /// GetSkinMediaDirectory and, through it, recommended menu items build their paths from
        /// this name.
        /// </summary>
        public static string GetSkinName()
        {
            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                return reader.GetValueAsString(GUIPropertyKeys.SECTION_GUI,
                                               GUIPropertyKeys.PROPERTY_GUI_SKIN,
                                               GUIPropertyKeys.PROPERTY_DEFAULT_SKIN);
            }
        }

        /// <summary>
        /// Based on the entry assembly of the process, not on Config, so it is the folder of the
        /// started executable. GetEntryAssembly gives null in hosts without a managed entry point,
        /// and then this line throws.
        /// </summary>
        public static string GetInstallationDirectory()
        {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// These getters ask MediaPortal's Config for each configured folder, so they follow
        /// whatever directory layout MediaPortal was set up with rather than the executable's
        /// location.
        /// </summary>
        public static string GetBaseDirectory()
        {
            return Config.GetFolder(Config.Dir.Base);
        }

        public static string GetLanguageDirectory()
        {
            return Config.GetFolder(Config.Dir.Language);
        }

        public static string GetSkinDirectory()
        {
            return Config.GetFolder(Config.Dir.Skin);
        }

        /// <summary>
        /// Comes from the graphics context, not from Config, so it is the skin cache folder in use
        /// at run time.
        /// </summary>
        public static string GetSkinCacheDirectory()
        {
            return GUIGraphicsContext.SkinCacheFolder;
        }

        /// <summary>
        /// Joins the skin folder, the skin name read from settings and the media subfolder, so each
        /// call reads mediaportal.xml again through GetSkinName.
        /// </summary>
        public static string GetSkinMediaDirectory()
        {
            return Path.Combine(GetSkinDirectory(), GetSkinName(), GUIPropertyKeys.PATH_SKIN_MEDIA);
        }

        public static string GetCacheDirectory()
        {
            return Config.GetFolder(Config.Dir.Cache);
        }

        public static string GetSettingDirectory()
        {
            return Config.GetFolder(Config.Dir.Config);
        }

        public static string GetThumbsDirectory()
        {
            return Config.GetFolder(Config.Dir.Thumbs);
        }

        public static Size GetSkinDimension()
        {
            return GUIGraphicsContext.SkinSize;
        }

        /// <summary>
        /// Maps the GUI language stored in mediaportal.xml to the Language enum. The default passed
        /// to the reader is the English constant, so a missing entry also ends as English.
        /// </summary>
        public static Language GetLanguage()
        {
            Language language = Language.English;

            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                // Lowercased before matching, so the case constants must be lowercase; unknown
                // names keep English as the fallback.
                string languageName = reader.GetValueAsString(GUIPropertyKeys.SECTION_GUI,
                                                              GUIPropertyKeys.PROPERTY_GUI_LANGUAGE,
                                                              GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ENGLISH).ToLower();

                switch (languageName)
                {
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ENGLISH: language = Language.English; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ENGLISH_US: language = Language.EnglishUS; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ENGLISH_UK: language = Language.EnglishUK; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_GERMAN: language = Language.German; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_DUTCH: language = Language.Dutch; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_FRENCH: language = Language.Français; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ITALIAN: language = Language.Italiano; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_HUNGARIAN: language = Language.Magyar; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_SPANISH: language = Language.Spanish; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_SWEDISH: language = Language.Swedish; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_RUSSIAN: language = Language.Russian; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_POLISH: language = Language.Polish; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_BULGARIAN: language = Language.Bulgarian; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_ROMANIAN: language = Language.Romanian; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_CZECH: language = Language.Czech; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_PORTUGUESE: language = Language.Portuguese; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_KOREAN: language = Language.Korean; break;
                    case GUIPropertyKeys.PROPERTY_GUI_LANGUAGE_DANISH: language = Language.Danish; break;
                }
            }

            return language;
        }

        /// <summary>
        /// Danish is the only case written as a literal code instead of a constant. All four
        /// English variants share the English code, so the code alone cannot tell them apart when
        /// mapped back.
        /// </summary>
        public static string GetLanguageCode(Language language)
        {
            switch (language)
            {
                case MediaPortalHandler.Language.English: return GUIPropertyKeys.LANGUAGE_CODE_ENGLISH;
                case MediaPortalHandler.Language.German: return GUIPropertyKeys.LANGUAGE_CODE_GERMAN;
                case MediaPortalHandler.Language.Danish: return "da";
                case MediaPortalHandler.Language.Dutch: return GUIPropertyKeys.LANGUAGE_CODE_DUTCH;
                case MediaPortalHandler.Language.Français: return GUIPropertyKeys.LANGUAGE_CODE_FRENCH;
                case MediaPortalHandler.Language.Italiano: return GUIPropertyKeys.LANGUAGE_CODE_ITALIAN;
                case MediaPortalHandler.Language.Magyar: return GUIPropertyKeys.LANGUAGE_CODE_HUNGARIAN;
                case MediaPortalHandler.Language.Spanish: return GUIPropertyKeys.LANGUAGE_CODE_SPANISH;
                case MediaPortalHandler.Language.Swedish: return GUIPropertyKeys.LANGUAGE_CODE_SWEDISH;
                case MediaPortalHandler.Language.Russian: return GUIPropertyKeys.LANGUAGE_CODE_RUSSIAN;
                case MediaPortalHandler.Language.Polish: return GUIPropertyKeys.LANGUAGE_CODE_POLISH;
                case MediaPortalHandler.Language.Bulgarian: return GUIPropertyKeys.LANGUAGE_CODE_BULGARIAN;
                case MediaPortalHandler.Language.Romanian: return GUIPropertyKeys.LANGUAGE_CODE_ROMANIAN;
                case MediaPortalHandler.Language.Czech: return GUIPropertyKeys.LANGUAGE_CODE_CZECH;
                case MediaPortalHandler.Language.Portuguese: return GUIPropertyKeys.LANGUAGE_CODE_PORTUGUESE;
                case MediaPortalHandler.Language.Korean: return GUIPropertyKeys.LANGUAGE_CODE_KOREAN;
                case MediaPortalHandler.Language.EnglishUS: return GUIPropertyKeys.LANGUAGE_CODE_ENGLISH;
                case MediaPortalHandler.Language.EnglishNZ: return GUIPropertyKeys.LANGUAGE_CODE_ENGLISH;
                case MediaPortalHandler.Language.EnglishUK: return GUIPropertyKeys.LANGUAGE_CODE_ENGLISH;

                // Any value outside the enum falls back to English.
                default: return GUIPropertyKeys.LANGUAGE_CODE_ENGLISH;
            }
        }

        /// <summary>
        /// Each shorter overload forwards to the six-argument LocalisationProvider version, passing
        /// null for the missing placeholder values. The profile overloads take the profile's own
        /// localisation provider.
        /// </summary>
        public static string GetLanguageString(PluginProfileHandler.PluginProfile profile, int languageCode, string languageDefault)
        {
            return GetLanguageString(profile.Language, languageCode, languageDefault, null, null, null);
        }

        public static string GetLanguageString(LocalisationProvider language, int languageCode, string languageDefault)
        {
            return GetLanguageString(language, languageCode, languageDefault, null, null, null);
        }

        public static string GetLanguageString(PluginProfileHandler.PluginProfile profile, int languageCode, string languageDefault, string languageParam1)
        {
            return GetLanguageString(profile.Language, languageCode, languageDefault, languageParam1, null, null);
        }

        public static string GetLanguageString(LocalisationProvider language, int languageCode, string languageDefault, string languageParam1)
        {
            return GetLanguageString(language, languageCode, languageDefault, languageParam1, null, null);
        }

        public static string GetLanguageString(PluginProfileHandler.PluginProfile profile, int languageCode, string languageDefault, string languageParam1, string languageParam2)
        {
            return GetLanguageString(profile.Language, languageCode, languageDefault, languageParam1, languageParam2, null);
        }

        public static string GetLanguageString(LocalisationProvider language, int languageCode, string languageDefault, string languageParam1, string languageParam2)
        {
            return GetLanguageString(language, languageCode, languageDefault, languageParam1, languageParam2, null);
        }

        public static string GetLanguageString(PluginProfileHandler.PluginProfile profile, int languageCode, string languageDefault, string languageParam1, string languageParam2, string languageParam3)
        {
            return GetLanguageString(profile.Language, languageCode, languageDefault, languageParam1, languageParam2, languageParam3);
        }

        /// <summary>
        /// Lookup errors and empty results both fall back to languageDefault. Placeholders are
        /// replaced only for non-empty params, so [PARAMn] text stays when a param is null or
        /// empty. A null profile in the profile overloads throws before reaching here.
        /// </summary>
        public static string GetLanguageString(LocalisationProvider language, int languageCode, string languageDefault, string languageParam1, string languageParam2, string languageParam3)
        {
            // A null provider skips both the lookup and every placeholder replacement, returning
            // languageDefault exactly as given, with any [PARAMn] text still in it.
            if (language != null)
            {
                string languageString;

                // Strings are looked up by number in the MediaPortal string section named by the
                // constant, and any exception the provider throws becomes an empty result here.
                try                                                                 { languageString = language.GetString(GUIPropertyKeys.MP_LANGUAGE_STRINGS, languageCode); }
                catch                                                               { languageString = string.Empty; }

                if (string.IsNullOrEmpty(languageString))                           { languageString = languageDefault; }
                // If languageDefault is null and the lookup failed, Replace throws a
                // NullReferenceException here.
                if (!string.IsNullOrEmpty(languageParam1))                          { languageString = languageString.Replace("[PARAM1]", languageParam1); }
                // Example: "Found [PARAM1] of [PARAM2]" with "3" and "10" becomes "Found 3 of 10".
                // Replace changes every occurrence of a placeholder, not only the first.
                if (!string.IsNullOrEmpty(languageParam2))                          { languageString = languageString.Replace("[PARAM2]", languageParam2); }
                if (!string.IsNullOrEmpty(languageParam3))                          { languageString = languageString.Replace("[PARAM3]", languageParam3); }

                return languageString;
            }

            return languageDefault;
        }

        #endregion file and path handling

        #region logfile handling

        /// <summary>
        /// Reads the level saved in mediaportal.xml, not the level in effect, so after SetLogLevel
        /// the two can differ.
        /// </summary>
        public static LogLevel GetLogLevel()
        {
            int logLevel;

            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                // Reads the level as an int with 0 as default; the value is cast to LogLevel
                // without range checking, so an out-of-range number yields an undefined enum
                // value.
                logLevel = reader.GetValueAsInt(GUIPropertyKeys.SECTION_LOGGER,
                                                GUIPropertyKeys.PROPERTY_LOGGER_LEVEL, 0);
            }

            return (LogLevel)logLevel;
        }

        public static void SetLogLevel(LogLevel level)
        {
            // The cast relies on LogLevel sharing numeric values with Level.
            MediaPortal.GUI.Library.Log.SetLogLevel((Level)level);
        }

        public static void SetLogFile(LogFileType type)
        {
            // Only Configuration changes anything; MediaPortal leaves the current log mode as it
            // is.
            switch (type)
            {
                case LogFileType.Configuration: MediaPortal.GUI.Library.Log.SetConfigurationMode(); break;
            }
        }

        #endregion logfile handling

        #region logfile logic

        /// <summary>
        /// Writes at Error level with the shared log prefix as the log name, the form used by this
        /// class's own catch blocks.
        /// </summary>
        public static void SetLogMessage(string logMessage, Exception exception)
        {
            WriteLogMessage(GUIPropertyKeys.LOGFILE_PREFIX, logMessage, Level.Error, exception);
        }

        /// <summary>
        /// The level's own name is the log name, so SetLogMessage("disk full", Level.Warning, null)
        /// writes "Warning: disk full" through Log.Warn.
        /// </summary>
        public static void SetLogMessage(string logMessage, Level level, Exception exception)
        {
            WriteLogMessage(level.ToString(), logMessage, level, exception);
        }

        /// <summary>
        /// Same as above for LogLevel: SetLogMessage("x", LogLevel.Debug, null) writes "Debug: x"
        /// through Log.Debug.
        /// </summary>
        public static void SetLogMessage(string logMessage, LogLevel level, Exception exception)
        {
            WriteLogMessage(level.ToString(), logMessage, (Level)level, exception);
        }

        /// <summary>
        /// Uses the profile title as the log name and logs at Error level. A null profile throws
        /// when Title is read.
        /// </summary>
        public static void SetLogMessage(PluginProfileHandler.PluginProfile profile, string logMessage, Exception exception)
        {
            WriteLogMessage(profile.Title, logMessage, Level.Error, exception);
        }

        public static void SetLogMessage(string logName, string logMessage, Exception exception)
        {
            WriteLogMessage(logName, logMessage, Level.Error, exception);
        }

        /// <summary>
        /// Profile form of the next overload: the title becomes the log name and the LogLevel is
        /// cast to Level.
        /// </summary>
        public static void SetLogMessage(PluginProfileHandler.PluginProfile profile, string logMessage, LogLevel level, Exception exception)
        {
            WriteLogMessage(profile.Title, logMessage, (Level)level, exception);
        }

        public static void SetLogMessage(string logName, string logMessage, LogLevel level, Exception exception)
        {
            WriteLogMessage(logName, logMessage, (Level)level, exception);
        }

        /// <summary>
        /// Example: log name "Player", message "Stop failed" and no exception give "Player: Stop
        /// failed", sent to the log method that matches the level.
        /// </summary>
        internal static void WriteLogMessage(string logName, string logMessage, Level level, Exception exception)
        {
            // With an exception, both its full ToString and its Message are logged, so the message
            // text appears twice.
            logMessage = ((exception == null) ? string.Format("{0}: {1}", logName, logMessage)
                                              : string.Format("{0}: {1}, {2}: {3}", logName, logMessage, exception, exception.Message));

            // Levels other than these four are dropped without logging.
            switch (level)
            {
                case MediaPortal.Services.Level.Debug: MediaPortal.GUI.Library.Log.Debug(logMessage); break;
                case MediaPortal.Services.Level.Error: MediaPortal.GUI.Library.Log.Error(logMessage); break;
                case MediaPortal.Services.Level.Warning: MediaPortal.GUI.Library.Log.Warn(logMessage); break;
                case MediaPortal.Services.Level.Information: MediaPortal.GUI.Library.Log.Info(logMessage); break;
            }
        }

        #endregion logfile logic

        #region mediaportal setting logic

        public static bool SettingsHasSection(string file, PluginProfileHandler.PluginProfile profile)
        {
            // The Settings object created here is disposed after the look-up; a null profile throws.
            using (MediaPortal.Profile.Settings settings = new MediaPortal.Profile.Settings(file))
            {
                return SettingsHasSection(settings, profile.Name);
            }
        }

        /// <summary>
        /// Same as the profile overload but with an explicit section name. The file path is used as
        /// given and is not joined to the settings folder.
        /// </summary>
        public static bool SettingsHasSection(string file, string section)
        {
            using (MediaPortal.Profile.Settings settings = new MediaPortal.Profile.Settings(file))
            {
                return SettingsHasSection(settings, section);
            }
        }

        /// <summary>
        /// Uses the profile's Name as the section, the same key every profile-based reader and
        /// writer below uses.
        /// </summary>
        public static bool SettingsHasSection(MediaPortal.Profile.Settings settings, PluginProfileHandler.PluginProfile profile)
        {
            return SettingsHasSection(settings, profile.Name);
        }

        public static bool SettingsHasSection(MediaPortal.Profile.Settings settings, string section)
        {
            // Null settings or an empty section report false rather than throwing.
            return ((settings != null) && !string.IsNullOrEmpty(section) ? settings.HasSection<string>(section) : false);
        }

        #region settings reader

        /// <summary>
        /// The profile overloads in this region all pass profile.Name as the section and throw on a
        /// null profile. Once both section and name are non-empty, a null reader throws as well.
        /// </summary>
        public static bool GetSettingAsBool(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, bool value)
        {
            return GetSettingAsBool(reader, profile.Name, name, value);
        }

        public static bool GetSettingAsBool(MediaPortal.Profile.Settings reader, string section, string name, bool value)
        {
            // An empty section or name returns false, not the supplied default; the same holds for
            // the other readers, which return 0, MinValue or empty.
            return ((!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
            ? reader.GetValueAsBool(section, name, value)
                : false);
        }

        public static int GetSettingAsNumber(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, int value)
        {
            return GetSettingAsNumber(reader, profile.Name, name, value);
        }

        /// <summary>
        /// Example: a missing entry with default 5 returns 5, while an empty name returns 0 before
        /// the reader is consulted at all.
        /// </summary>
        public static int GetSettingAsNumber(MediaPortal.Profile.Settings reader, string section, string name, int value)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
                return 0;

            return reader.GetValueAsInt(section, name, value);
        }

        public static int GetSettingAsNumber(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, int value, int min, int max, int defaultvalue)
        {
            return GetSettingAsNumber(reader, profile.Name, name, value, min, max, defaultvalue);
        }

        public static int GetSettingAsNumber(MediaPortal.Profile.Settings reader, string section, string name, int value, int min, int max, int defaultvalue)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
                return 0;

            // The value read is passed with min, max and defaultvalue to IsNumberBetween, whose
            // result is returned.
            return SystemHandler.IsNumberBetween(reader.GetValueAsInt(section, name, value), min, max, defaultvalue);
        }

        public static DateTime GetSettingAsDateTime(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, DateTime value)
        {
            return GetSettingAsDateTime(reader, profile.Name, name, value);
        }

        /// <summary>
        /// A default with a time of day is turned into its eight-digit date text for the lookup and
        /// comes back at midnight of that day. A stored text in any other form gives
        /// DateTime.MinValue, not the default.
        /// </summary>
        public static DateTime GetSettingAsDateTime(MediaPortal.Profile.Settings reader, string section, string name, DateTime value)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
                return DateTime.MinValue;

            // The default is formatted the same way it would be stored, so a missing entry
            // round-trips to the default's date; time of day is lost.
            return ParseSettingDateTime(reader.GetValueAsString(section, name, FormatSettingDateTime(value)));
        }

        public static DateTime GetSettingAsDateTime(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, DateTime value, DateTime min, DateTime max, DateTime defaultvalue)
        {
            return GetSettingAsDateTime(reader, profile.Name, name, value, min, max, defaultvalue);
        }

        /// <summary>
        /// The parsed date is passed with min, max and defaultvalue to IsDateTimeValid, whose
        /// result is returned. Empty keys still return MinValue without that check.
        /// </summary>
        public static DateTime GetSettingAsDateTime(MediaPortal.Profile.Settings reader, string section, string name, DateTime value, DateTime min, DateTime max, DateTime defaultvalue)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
                return DateTime.MinValue;

            return SystemHandler.IsDateTimeValid(ParseSettingDateTime(reader.GetValueAsString(section, name, FormatSettingDateTime(value))), min, max, defaultvalue);
        }

        public static string GetSettingAsString(MediaPortal.Profile.Settings reader, PluginProfileHandler.PluginProfile profile, string name, string value)
        {
            return GetSettingAsString(reader, profile.Name, name, value);
        }

        /// <summary>
        /// Only an empty section or name forces string.Empty. Otherwise the reader's result is
        /// returned, with value as the default it is given.
        /// </summary>
        public static string GetSettingAsString(MediaPortal.Profile.Settings reader, string section, string name, string value)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
                return string.Empty;

            return reader.GetValueAsString(section, name, value);
        }

        #endregion settings reader

        #region settings writer

        /// <summary>
        /// Each writer in this region does nothing when section or name is empty, with no error
        /// raised. The profile overloads pass profile.Name as the section.
        /// </summary>
        public static void SetSettingAsBool(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, bool value)
        {
            SetSettingAsBool(writer, profile.Name, name, value);
        }

        public static void SetSettingAsBool(MediaPortal.Profile.Settings writer, string section, string name, bool value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.SetValueAsBool(section, name, value);
        }

        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, int value)
        {
            SetSettingAsNumber(writer, profile.Name, name, value);
        }

        /// <summary>
        /// The int, decimal and double writers below all pass the number unchanged to the same
        /// SetValue call, leaving its text form to Settings.
        /// </summary>
        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, string section, string name, int value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.SetValue(section, name, value);
        }

        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, decimal value)
        {
            SetSettingAsNumber(writer, profile.Name, name, value);
        }

        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, string section, string name, decimal value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.SetValue(section, name, value);
        }

        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, double value)
        {
            SetSettingAsNumber(writer, profile.Name, name, value);
        }

        public static void SetSettingAsNumber(MediaPortal.Profile.Settings writer, string section, string name, double value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.SetValue(section, name, value);
        }

        public static void SetSettingAsDateTime(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, DateTime value)
        {
            SetSettingAsDateTime(writer, profile.Name, name, value);
        }

        /// <summary>
        /// Stored in the same eight-digit form that GetSettingAsDateTime parses, so a write and
        /// read round trip keeps the date and drops the time.
        /// </summary>
        public static void SetSettingAsDateTime(MediaPortal.Profile.Settings writer, string section, string name, DateTime value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.SetValue(section, name, FormatSettingDateTime(value));
        }

        public static void SetSettingAsString(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name, string value)
        {
            SetSettingAsString(writer, profile.Name, name, value);
        }

        public static void SetSettingAsString(MediaPortal.Profile.Settings writer, string section, string name, string value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
            {
                // Empty or null values remove the entry instead of storing it; non-empty values
                // are trimmed before writing.
                if (!string.IsNullOrEmpty(value))
                    writer.SetValue(section, name, value.Trim());
                else
                    RemoveSetting(writer, section, name);
            }
        }

        public static void RemoveSetting(MediaPortal.Profile.Settings writer, PluginProfileHandler.PluginProfile profile, string name)
        {
            RemoveSetting(writer, profile.Name, name);
        }

        /// <summary>
        /// SetSettingAsString calls this for empty values, so clearing a string setting and
        /// removing its entry have the same effect.
        /// </summary>
        public static void RemoveSetting(MediaPortal.Profile.Settings writer, string section, string name)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(name))
                writer.RemoveEntry(section, name);
        }

        #endregion settings writer

        #region helper

        internal static string FormatSettingDateTime(DateTime value)
        {
            // Date only, as eight digits: 5 March 2024 becomes 20240305. The time part is
            // discarded.
            return value.ToString("yyyyMMdd");
        }

        internal static DateTime ParseSettingDateTime(string value)
        {
            DateTime dateTime;

            // Parsed with the invariant culture to match the fixed format; anything else,
            // including empty text, gives DateTime.MinValue.
            if (!DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                return DateTime.MinValue;

            return dateTime;
        }

        #endregion helper

        #endregion mediaportal setting logic

        #region mediaportal app logic

        /// <summary>
        /// One numbered share slot from mediaportal.xml: the configured path text and whether the
        /// slot is enabled. Being a value type, an entry in the returned list has to be read,
        /// changed and stored back to update it.
        /// </summary>
        public struct Share
        {
            public string Name;
            public bool Enabled;
        }

        /// <summary>
        /// Keys are the generic share-path and share-enabled names with the slot number appended,
        /// so slot 3 reads the path constant followed by "3". Slots without an enabled entry report
        /// false.
        /// </summary>
        public static List<Share> GetMusicShare()
        {
            List<Share> shares = new List<Share>(10);

            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                // Reads exactly ten share slots, 0 to 9; missing slots still appear as entries
                // with an empty name.
                for (int index = 0; index < 10; index++)
                    shares.Add(new Share()
                    {
                        Name = GetSettingAsString(reader, GUIPropertyKeys.SECTION_MUSIC, GUIPropertyKeys.PROPERTY_GENERIC_SHARE_PATH + index, string.Empty),
                        Enabled = GetSettingAsBool(reader, GUIPropertyKeys.SECTION_MUSIC, GUIPropertyKeys.PROPERTY_GENERIC_SHARE_ENABLED + index, false),
                    });
            }

            return shares;
        }

        /// <summary>
        /// Same ten-slot read as GetMusicShare, from the movie section instead of the music
        /// section.
        /// </summary>
        public static List<Share> GetMovieShare()
        {
            List<Share> shares = new List<Share>(10);

            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                for (int index = 0; index < 10; index++)
                    shares.Add(new Share()
                    {
                        Name = GetSettingAsString(reader, GUIPropertyKeys.SECTION_MOVIE, GUIPropertyKeys.PROPERTY_GENERIC_SHARE_PATH + index, string.Empty),
                        Enabled = GetSettingAsBool(reader, GUIPropertyKeys.SECTION_MOVIE, GUIPropertyKeys.PROPERTY_GENERIC_SHARE_ENABLED + index, false),
                    });
            }

            return shares;
        }

        /// <summary>
        /// Pictures read only the path. Every slot is reported enabled, including slots with an
        /// empty name.
        /// </summary>
        public static List<Share> GetPictureShare()
        {
            List<Share> shares = new List<Share>(10);

            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                for (int index = 0; index < 10; index++)
                    shares.Add(new Share()
                    {
                        Name = GetSettingAsString(reader, GUIPropertyKeys.SECTION_PICTURE, GUIPropertyKeys.PROPERTY_GENERIC_SHARE_PATH + index, string.Empty),
                        Enabled = true
                    });
            }

            return shares;
        }

        /// <summary>
        /// Returns the process name constant that ExitMediaPortal kills and IsMPInForeground looks
        /// for in window titles.
        /// </summary>
        public static string GetMediaPortalName()
        {
            return GUIPropertyKeys.MP_EXECUTION_PROCESS;
        }

        /// <summary>
        /// This and the next two methods load the entry assembly again from its file path with
        /// LoadFrom and read its attributes through SystemHandler.
        /// </summary>
        public static string GetMediaPortalTitle()
        {
            return SystemHandler.GetAssemblyTitle(System.Reflection.Assembly.LoadFrom(System.Reflection.Assembly.GetEntryAssembly().Location));
        }

        public static string GetMediaPortalCopyright()
        {
            return SystemHandler.GetAssemblyCopyright(System.Reflection.Assembly.LoadFrom(System.Reflection.Assembly.GetEntryAssembly().Location));
        }

        public static Version GetMediaPortalVersion()
        {
            // The Version constructor throws when the text returned is not a valid version string.
            return new Version(SystemHandler.GetAssemblyVersion(System.Reflection.Assembly.LoadFrom(System.Reflection.Assembly.GetEntryAssembly().Location)));
        }

        public static void ExitMediaPortal()
        {
            // Ends the process by name, with no orderly shutdown of the application.
            Ralvemex.OSCore.SystemHandler.KillProcess(GetMediaPortalName());
        }

        /// <summary>
        /// Each of these five power methods passes one RestartOptions value and the force flag
        /// straight to WindowsController.ExitWindows.
        /// </summary>
        public static void ShutdownSystem(bool force)
        {
            MediaPortal.Util.WindowsController.ExitWindows(MediaPortal.Util.RestartOptions.ShutDown, force);
        }

        public static void HibernateSystem(bool force)
        {
            MediaPortal.Util.WindowsController.ExitWindows(MediaPortal.Util.RestartOptions.Hibernate, force);
        }

        public static void SuspendSystem(bool force)
        {
            MediaPortal.Util.WindowsController.ExitWindows(MediaPortal.Util.RestartOptions.Suspend, force);
        }

        public static void RebootSystem(bool force)
        {
            MediaPortal.Util.WindowsController.ExitWindows(MediaPortal.Util.RestartOptions.Reboot, force);
        }

        public static void LogoffSystem(bool force)
        {
            MediaPortal.Util.WindowsController.ExitWindows(MediaPortal.Util.RestartOptions.LogOff, force);
        }

        public static void HardResetMPGraphicEngine()
        {
            ReloadGraphics(true);
        }

        public static void SoftResetMPGraphicEngine()
        {
            ReloadGraphics(false);
        }

        /// <summary>
        /// Rebuilds the skin's visual state in a fixed order: optional cache and font reset,
        /// control references, window resize, then restoring and reactivating the window on screen.
        /// </summary>
        internal static void ReloadGraphics(bool fullreinit)
        {
            if (fullreinit)
            {
                // Only a full reinit deletes the texture cache and reloads textures and fonts; a
                // soft reset just reloads references and refreshes the window.
                string filename = Path.Combine(GetSkinCacheDirectory(), GUIPropertyKeys.MP_GRAPHIC_CACHE);

                // delete cached textures
                if (File.Exists(filename))
                {
                    // An exception from deleting the file goes to the caller and skips every later
                    // step, including the texture and font reset.
                    File.Delete(filename);
                }

                // The texture manager is cleared before it is reinitialised so no stale textures
                // stay in use.
                GUITextureManager.Clear();
                GUITextureManager.Init();

                // re-init all used fonts
                GUIFontManager.LoadFonts(string.Format(GUIPropertyKeys.MP_GRAPHIC_XML_SKIN, GUIGraphicsContext.Skin));
                GUIFontManager.InitializeDeviceObjects();
            }

            // Old references are cleared first so LoadReferences starts from an empty set.
            GUIControlFactory.ClearReferences();
            // References must be reloaded before OnResize so the windows are rebuilt from the new
            // definitions.
            GUIControlFactory.LoadReferences(Path.Combine(GUIGraphicsContext.Skin, GUIPropertyKeys.MP_GRAPHIC_XML_FONTS));

            GUIWindowManager.OnResize();

            GUIWindow window = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
            {
                // When a dialog is routed, that window is restored instead of the one beneath it.
                if (GUIWindowManager.IsRouted)
                    window = GUIWindowManager.GetWindow(GUIWindowManager.RoutedWindow);
            }

            if (window != null)
            {
                window.Restore();
                // Reactivated by the id of the window that was restored, which for a routed dialog
                // is the dialog's own id.
                GUIWindowManager.ActivateWindow(window.GetID);
            }
        }

        public static string GetMediaPortalWebsiteURL()
        {
            return GUIPropertyKeys.MP_URL_WEBSITE;
        }

        public static string GetMediaPortalRepositoryURL()
        {
            return GUIPropertyKeys.MP_URL_REPOSITORY;
        }

        #endregion mediaportal app logic

        #region mediaportal dialog logic

        /// <summary>
        /// True only when the active window has a control with this id; it inherits GetControl's
        /// behaviour for a missing window.
        /// </summary>
        public static bool ControlExists(int control)
        {
            return GetControl(control) != null;
        }

        public static GUIControl GetControl(int control)
        {
            // GetWindow is dereferenced directly, so this throws if the active window id has no
            // window.
            return GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow).GetControl(control);
        }

        /// <summary>
        /// Returns Rectangle.Empty, all zeros, when the control is missing, which looks the same as
        /// a control placed at 0,0 with no size.
        /// </summary>
        public static Rectangle GetControlSize(int control)
        {
            GUIControl guiControl = GetControl(control);

            if (guiControl != null)
            {
                int x, y, width, height;

                guiControl.GetRect(out x, out y, out width, out height);
                return new Rectangle(x, y, width, height);
            }

            return Rectangle.Empty;
        }

        public static void EnableControl(int control, bool enabled)
        {
            if (enabled)
                EnableControl(control);
            else
                DisableControl(control);
        }

        /// <summary>
        /// The enable, disable, focus, hide, select and label helpers here all address the control
        /// by id in the window that is active at the moment of the call.
        /// </summary>
        public static void EnableControl(int control)
        {
            GUIControl.EnableControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void DisableControl(int control)
        {
            GUIControl.DisableControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void FocusControl(int control)
        {
            GUIControl.FocusControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void HideControl(int control)
        {
            GUIControl.HideControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void SelectControl(int control, bool selected)
        {
            if (selected)
                SelectControl(control);
            else
                DeselectControl(control);
        }

        public static void SelectControl(int control)
        {
            GUIControl.SelectControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void DeselectControl(int control)
        {
            GUIControl.DeSelectControl(GUIWindowManager.ActiveWindow, control);
        }

        public static void SetControlLabel(int control, string message)
        {
            GUIControl.SetControlLabel(GUIWindowManager.ActiveWindow, control, message);
        }

        public static void DrawImageControl(Bitmap image, string texture, GUIImage control)
        {
            // The lock is taken on the caller's bitmap so concurrent callers drawing the same
            // image do not clone it at the same moment. Any failure is swallowed and leaves the
            // control unchanged or partly set.
            lock (image)
            {
                try
                {
                    // The clone is what the control receives, so the caller keeps its own bitmap
                    // and may change or dispose it afterwards.
                    Image bitmap = (Image)image.Clone();

                    // The file name is cleared before the memory image is assigned, then set again
                    // so the texture is looked up under the new name; the cached texture of that
                    // name is then released.
                    control.FileName = string.Empty;
                    control.MemoryImage = bitmap;
                    control.FileName = texture;

                    control.KeepAspectRatio = true;
                    MediaPortal.GUI.Library.GUITextureManager.ReleaseTexture(texture);
                }
                catch
                {
                }
            }
        }

        public static void ClearImageControl(GUIImage control)
        {
            try
            {
                // The control is hidden while its image is swapped out and shown again afterwards;
                // errors are ignored.
                control.IsVisible = false;
                control.FileName = string.Empty;
                control.MemoryImage = null;
                control.FileName = string.Empty;
                control.IsVisible = true;

                // KeepAspectRatio is set after the control is shown again, as DrawImageControl
                // also sets it.
                control.KeepAspectRatio = true;
            }
            catch
            {
            }
        }

        #region confirmation dialog

        public static void SetConfirmationButtonMode(bool buttonYesDefault)
        {
            // Static, so it applies to every later confirmation dialog in the process until
            // changed.
            _confirmationbuttonyes = buttonYesDefault;
        }

        /// <summary>
        /// These three return the window MediaPortal registered for each dialog id, so all callers
        /// reuse the same dialog. The cast throws if that window has another type; a missing window
        /// gives null, which the show helpers check.
        /// </summary>
        public static GUIDialogOK CreateDialog()
        {
            return (GUIDialogOK)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_OK);
        }

        public static GUIDialogNotify CreateNotificationDialog()
        {
            return (GUIDialogNotify)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_NOTIFY);
        }

        public static GUIDialogYesNo CreateConfirmationDialog()
        {
            return (GUIDialogYesNo)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_YES_NO);
        }

        /// <summary>
        /// Profile overloads in this region use profile.Title as the dialog heading and throw on a
        /// null profile.
        /// </summary>
        public static void ShowDialog(PluginProfileHandler.PluginProfile profile, string message)
        {
            ShowDialog(profile.Title, message);
        }

        public static void ShowDialog(string header, string message)
        {
            // The dialog is run on the GUI thread and this call blocks until it closes.
            GUIWindowManager.SendThreadCallbackAndWait(delegate
            {
                ShowInfoDialog(header, message);
                return 0;
            }, 0, 0, null);
        }

        /// <summary>
        /// The important variants always pass show as true, so whether they appear depends only on
        /// whether a full-screen window is open.
        /// </summary>
        public static void ShowImportantNotificationDialog(PluginProfileHandler.PluginProfile profile, string message)
        {
            ShowNotificationDialog(profile.Title, message, null, true);
        }

        public static void ShowImportantNotificationDialog(string header, string message)
        {
            ShowNotificationDialog(header, message, null, true);
        }

        public static void ShowImportantNotificationDialog(PluginProfileHandler.PluginProfile profile, string message, string value)
        {
            ShowNotificationDialog(profile.Title, message, value, true);
        }

        public static void ShowImportantNotificationDialog(string header, string message, string value)
        {
            ShowNotificationDialog(header, message, value, true);
        }

        public static void ShowNotificationDialog(PluginProfileHandler.PluginProfile profile, string message, bool show)
        {
            ShowNotificationDialog(profile.Title, message, null, show);
        }

        public static void ShowNotificationDialog(string header, string message, bool show)
        {
            ShowNotificationDialog(header, message, null, show);
        }

        public static void ShowNotificationDialog(PluginProfileHandler.PluginProfile profile, string message, string value, bool show)
        {
            ShowNotificationDialog(profile.Title, message, value, show);
        }

        public static void ShowNotificationDialog(string header, string message, string value, bool show)
        {
            // Notifications are skipped while show is false or a full-screen window is active.
            if (show && !IsFullScreenOpen())
            {
                GUIWindowManager.SendThreadCallbackAndWait(delegate
                {
                    ShowNotificationPopup(header, message, value);
                    return 0;
                }, 0, 0, null);
            }
        }

        public static bool ShowImportantConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message)
        {
            return ShowConfirmationDialog(profile.Title, message, null, null, true);
        }

        public static bool ShowImportantConfirmationDialog(string header, string message)
        {
            return ShowConfirmationDialog(header, message, null, null, true);
        }

        public static bool ShowImportantConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message1, string message2)
        {
            return ShowConfirmationDialog(profile.Title, message1, message2, null, true);
        }

        public static bool ShowImportantConfirmationDialog(string header, string message1, string message2)
        {
            return ShowConfirmationDialog(header, message1, message2, null, true);
        }

        public static bool ShowImportantConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message1, string message2, string value)
        {
            return ShowConfirmationDialog(profile.Title, message1, message2, value, true);
        }

        public static bool ShowImportantConfirmationDialog(string header, string message1, string message2, string value)
        {
            return ShowConfirmationDialog(header, message1, message2, value, true);
        }

        public static bool ShowConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message, bool show)
        {
            return ShowConfirmationDialog(profile.Title, message, null, null, show);
        }

        public static bool ShowConfirmationDialog(string header, string message, bool show)
        {
            return ShowConfirmationDialog(header, message, null, null, show);
        }

        public static bool ShowConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message1, string message2, bool show)
        {
            return ShowConfirmationDialog(profile.Title, message1, message2, null, show);
        }

        public static bool ShowConfirmationDialog(string header, string message1, string message2, bool show)
        {
            return ShowConfirmationDialog(header, message1, message2, null, show);
        }

        public static bool ShowConfirmationDialog(PluginProfileHandler.PluginProfile profile, string message1, string message2, string value, bool show)
        {
            return ShowConfirmationDialog(profile.Title, message1, message2, value, show);
        }

        public static bool ShowConfirmationDialog(string header, string message1, string message2, string value, bool show)
        {
            bool returncode = false;

            // When the dialog is not shown, the result is true, as if confirmed; callers that pass
            // show=false or run during full screen get consent by default.
            if (show && !IsFullScreenOpen())
            {
                GUIWindowManager.SendThreadCallbackAndWait(delegate
                {
                    // The result is captured from the GUI thread through the closure, since the
                    // callback can only return an int.
                    returncode = AskConfirmation(header, message1, message2, value);
                    return 0;
                }, 0, 0, null);

                // This is the user's answer, or false when the yes/no window could not be
                // obtained.
                return returncode;
            }

            return true;
        }

        internal static void ShowInfoDialog(string header, string message)
        {
            GUIDialogOK dialog = CreateDialog();

            if (dialog != null)
            {
                dialog.SetHeading(header);
                dialog.SetLine(1, message);

                dialog.DoModal(GetActiveWindow());
            }
        }

        internal static void ShowNotificationPopup(string header, string message, string value)
        {
            GUIDialogNotify dialog = CreateNotificationDialog();

            if (dialog != null)
            {
                dialog.SetHeading(header);
                // Only [PARAM1] is substituted; a null message with a non-null value throws here.
                dialog.SetText((value != null) ? message.Replace("[PARAM1]", value) : message);

                // The notification closes after 5, in the dialog's timeout units.
                dialog.TimeOut = 5;

                dialog.DoModal(GetActiveWindow());
            }
        }

        internal static bool AskConfirmation(string header, string message1, string message2, string value)
        {
            GUIDialogYesNo dialog = CreateConfirmationDialog();

            if (dialog != null)
            {
                // Controls are reset first because the dialog window is shared and keeps text from
                // earlier use.
                dialog.ResetAllControls();
                dialog.SetHeading(header);
                dialog.SetDefaultToYes(_confirmationbuttonyes);
                // When value is given, message1 is dereferenced, so it cannot be null in that
                // case. Every [PARAM1] in the text is replaced.
                dialog.SetLine(1, (value != null) ? message1.Replace("[PARAM1]", value) : message1);

                // Line 2 gets the substitution only when both texts exist; otherwise message2 is
                // set as is, possibly null.
                if (message2 != null && value != null)
                    dialog.SetLine(2, message2.Replace("[PARAM1]", value));
                else
                    dialog.SetLine(2, message2);

                dialog.DoModal(GetActiveWindow());

                // Read after DoModal returns, so it reflects the button the user chose.
                return dialog.IsConfirmed;
            }

            return false;
        }

        #endregion confirmation dialog

        #region keyboard dialog

        /// <summary>
        /// Returns the shared virtual keyboard window; both keyboard helpers reset it before each
        /// use.
        /// </summary>
        public static VirtualKeyboard CreateKeyboard()
        {
            return (VirtualKeyboard)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_VIRTUAL_KEYBOARD);
        }

        /// <summary>
        /// Passing a null header leaves the label as the keyboard's Reset set it.
        /// </summary>
        public static bool GetKeyboardText(ref string text, int maxTextLength)
        {
            return GetKeyboardText(null, ref text, maxTextLength);
        }

        public static bool GetKeyboardText(string header, ref string text, int maxTextLength)
        {
            bool returncode = false;
            // A copy is used because a ref parameter cannot be captured in the anonymous delegate;
            // it is written back after the call returns.
            string returntext = text;

            GUIWindowManager.SendThreadCallbackAndWait(delegate
            {
                returncode = ShowSearchKeyboard(header, ref returntext, maxTextLength);
                return 0;
            }, 0, 0, null);

            // The caller's variable is written only after the GUI thread has finished. When the
            // user cancels, it gets back its own earlier value.
            text = returntext;
            return returncode;
        }

        /// <summary>
        /// Same GUI-thread pattern as GetKeyboardText, with no heading and the password keyboard in
        /// place of the search keyboard.
        /// </summary>
        public static bool GetKeyboardPassword(ref string text, int maxTextLength)
        {
            bool returncode = false;
            string returntext = text;

            GUIWindowManager.SendThreadCallbackAndWait(delegate
            {
                returncode = ShowPasswordKeyboard(ref returntext, maxTextLength);
                return 0;
            }, 0, 0, null);

            text = returntext;
            return returncode;
        }

        /// <summary>
        /// Called on the GUI thread by GetKeyboardText through SendThreadCallbackAndWait; it
        /// returns the keyboard's confirmation state.
        /// </summary>
        internal static bool ShowSearchKeyboard(string header, ref string text, int maxTextLength)
        {
            VirtualKeyboard keyboard = CreateKeyboard();

            if (keyboard != null)
            {
                // The shared keyboard window is reset so earlier text, label and mode do not carry
                // over.
                keyboard.Reset();

                if (header != null)
                    keyboard.Label = header;

                keyboard.SetMaxLength(maxTextLength);

                keyboard.IsSearchKeyboard = true;
                keyboard.Text = text;

                keyboard.DoModal(GetActiveWindow());

                // Text changes only on confirmation; a cancel keeps the caller's value.
                if (keyboard.IsConfirmed)
                    text = keyboard.Text;

                return keyboard.IsConfirmed;
            }

            return false;
        }

        /// <summary>
        /// No label is set, so the keyboard shows whatever Reset left.
        /// </summary>
        internal static bool ShowPasswordKeyboard(ref string text, int maxTextLength)
        {
            VirtualKeyboard keyboard = CreateKeyboard();

            if (keyboard != null)
            {
                keyboard.Reset();

                keyboard.SetMaxLength(maxTextLength);

                keyboard.IsSearchKeyboard = false;
                // IsSearchKeyboard is cleared before Password is set so the password keyboard does
                // not run as a search keyboard.
                keyboard.Password = true;
                keyboard.Text = text;

                keyboard.DoModal(GetActiveWindow());

                if (keyboard.IsConfirmed)
                    text = keyboard.Text;

                return keyboard.IsConfirmed;
            }

            return false;
        }

        #endregion keyboard dialog

        #region menu dialog

        public static GUIDialogMenu CreateMenu()
        {
            return
            (GUIDialogMenu)
                GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
        }

        /// <summary>
        /// The short overloads leave the second and third labels unset and add no image unless the
        /// item is recommended.
        /// </summary>
        public static GUIListItem CreateMenuItem(int itemID, string itemLabel)
        {
            return CreateMenuItem(itemID, itemLabel, null, null, null, false);
        }

        public static GUIListItem CreateMenuItem(int itemID, string itemLabel, bool itemRecommended)
        {
            return CreateMenuItem(itemID, itemLabel, null, null, null, itemRecommended);
        }

        public static GUIListItem CreateMenuItem(int itemID, string itemLabel, string itemImage)
        {
            return CreateMenuItem(itemID, itemLabel, null, null, itemImage, false);
        }

        public static GUIListItem CreateMenuItem(int itemID, string itemLabel, string itemLabel2, string itemLabel3, string itemImage, bool itemRecommended)
        {
            GUIListItem pItem = new GUIListItem();

            // create item
            pItem.ItemId = itemID;
            pItem.Label = itemLabel;

            // Empty labels are skipped, leaving the item's own defaults in place.
            if (!string.IsNullOrEmpty(itemLabel2))
                pItem.Label2 = itemLabel2;

            if (!string.IsNullOrEmpty(itemLabel3))
                pItem.Label3 = itemLabel3;

            // The recommended image takes priority over any image passed in.
            if (!itemRecommended && !string.IsNullOrEmpty(itemImage))
                pItem.PinImage = itemImage;
            else if (itemRecommended)
                pItem.PinImage = System.IO.Path.Combine(GetSkinMediaDirectory(), GUIPropertyKeys.IMAGE_ITEM_RECOMMENDED);

            return pItem;
        }

        #endregion menu dialog

        #endregion mediaportal dialog logic

        #region mediaportal property logic

        /// <summary>
        /// Property names are the suffix and field joined with no separator: suffix "abc" and field
        /// "Title" give "abcTitle".
        /// </summary>
        public static string GetProperty(PluginProfileHandler.PluginProfile profile, string field)
        {
            return GetExternalProperty(profile.Suffix + field);
        }

        public static string GetProperty(string suffix, string field)
        {
            return GetExternalProperty(suffix + field);
        }

        /// <summary>
        /// With no value given, these overloads write the shared empty property string, the same as
        /// ClearProperty.
        /// </summary>
        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field)
        {
            SetExternalProperty(profile.Suffix + field, emptyPropertyString);
        }

        public static void SetProperty(string suffix, string field)
        {
            SetExternalProperty(suffix + field, emptyPropertyString);
        }

        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, string value)
        {
            SetExternalProperty(profile.Suffix + field, value);
        }

        public static void SetProperty(string suffix, string field, string value)
        {
            SetExternalProperty(suffix + field, value);
        }

        /// <summary>
        /// Numbers are formatted with the invariant culture, so skins see the same text on every
        /// system locale: 1.5 becomes "1.5", never "1,5".
        /// </summary>
        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, int value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, int value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, decimal value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, decimal value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, double value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, double value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, long value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, long value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The invariant text "True" or "False" is lowercased, so skins receive "true" or "false".
        /// </summary>
        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, bool value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, bool value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The invariant culture formats dates as month/day/year followed by 24-hour time with
        /// seconds, independent of the system locale.
        /// </summary>
        public static void SetProperty(PluginProfileHandler.PluginProfile profile, string field, DateTime value)
        {
            SetExternalProperty(profile.Suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetProperty(string suffix, string field, DateTime value)
        {
            SetExternalProperty(suffix + field, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Every property setter in this region goes through here, except the development setters
        /// below.
        /// </summary>
        public static void SetExternalProperty(string field, string value)
        {
            // Null or empty values are replaced by the shared empty property string, so a property
            // is never set to null from here.
            GUIPropertyManager.SetProperty(field.ToString(CultureInfo.InvariantCulture), !string.IsNullOrEmpty(value) ? value.ToString(CultureInfo.InvariantCulture) : emptyPropertyString);
        }

        public static string GetExternalProperty(string field)
        {
            string value = GUIPropertyManager.GetProperty(field);

            // Unset or empty properties read back as the shared empty property string, not null.
            return (string.IsNullOrEmpty(value) ? emptyPropertyString : value);
        }

        public static void SetDevelopmentProperty(int fieldNumber, string value)
        {
            // Unlike SetExternalProperty, the value is passed through without empty-string
            // replacement.
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value);
        }

        /// <summary>
        /// The name is the development prefix plus the number, so field 3 becomes the prefix
        /// followed by "3". Values use the same invariant formatting as SetProperty.
        /// </summary>
        public static void SetDevelopmentProperty(int fieldNumber, int value)
        {
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetDevelopmentProperty(int fieldNumber, double value)
        {
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetDevelopmentProperty(int fieldNumber, long value)
        {
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetDevelopmentProperty(int fieldNumber, bool value)
        {
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
        }

        public static void SetDevelopmentProperty(int fieldNumber, DateTime value)
        {
            GUIPropertyManager.SetProperty(GUIPropertyKeys.DEVELOPMENT_PREFIX + fieldNumber, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same effect as SetProperty without a value: the property reads back as the shared empty
        /// property string.
        /// </summary>
        public static void ClearProperty(PluginProfileHandler.PluginProfile profile, string field)
        {
            SetExternalProperty(profile.Suffix + field, emptyPropertyString);
        }

        public static void ClearProperty(string suffix, string field)
        {
            SetExternalProperty(suffix + field, emptyPropertyString);
        }

        #endregion mediaportal property logic

        #region mediaportal window logic

        public static void RestoreWindow(IntPtr ptrWindow)
        {
            // 10 is SW_SHOWDEFAULT; the window is shown before it is brought to the foreground.
            ShowWindow(ptrWindow, 10);
            SetForegroundWindow(ptrWindow);
        }

        public static void HideWindow(IntPtr ptrWindow)
        {
            // 0 is SW_HIDE.
            ShowWindow(ptrWindow, 0);
        }

        /// <summary>
        /// This is a MediaPortal window id, not a Win32 handle. The dialog helpers pass it to
        /// DoModal.
        /// </summary>
        public static int GetActiveWindow()
        {
            return GUIWindowManager.ActiveWindow;
        }

        public static int GetPreviousActiveWindow()
        {
            return GUIWindowManager.GetPreviousActiveWindow();
        }

        /// <summary>
        /// Opens the plugin's own window, using the profile's Number as the window id.
        /// </summary>
        public static void SetActiveWindow(PluginProfileHandler.PluginProfile profile)
        {
            SetActiveWindow(profile.Number);
        }

        public static void SetActiveWindow(int window)
        {
            SetActiveWindow(window, string.Empty);
        }

        public static void SetActiveWindow(PluginProfileHandler.PluginProfile profile, string parameter)
        {
            SetActiveWindow(profile.Number, parameter);
        }

        public static void SetActiveWindow(int window, string parameter)
        {
            // The parameter overload is used only when it exists and a parameter is given;
            // otherwise the window opens without it.
            if (IsActivateWindowParameterSupported() && !string.IsNullOrEmpty(parameter))
                GUIWindowManager.ActivateWindow(window, parameter);

            else
                GUIWindowManager.ActivateWindow(window);
        }

        /// <summary>
        /// Returns the GUIWindow object registered for the given id.
        /// </summary>
        public static GUIWindow GetWindowID(int window)
        {
            return GUIWindowManager.GetWindow(window);
        }

        /// <summary>
        /// Evaluated on every SetActiveWindow call, before the parameter is checked.
        /// </summary>
        public static bool IsActivateWindowParameterSupported()
        {
            // Support is detected through reflection on a non-public GUIWindow field named by the
            // constant.
            return (typeof(GUIWindow).GetField(GUIPropertyKeys.MP_PARAMETER_OVER_ACTIVATEWINDOW, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null);
        }

        #endregion mediaportal window logic

        #region mediaportal check

        /// <summary>
        /// Looks at whichever window of any program is in front and reports whether its title
        /// mentions the MediaPortal process name.
        /// </summary>
        public static bool IsMPInForeground()
        {
            foregroundWindowHandle = GetForegroundWindow();
            // One extra character for the terminating null, so GetWindowText does not cut off the
            // title.
            windowTitleBuffer = new System.Text.StringBuilder(GetWindowTextLength(foregroundWindowHandle) + 1);

            // Copies at most Capacity minus one characters. The count it returns is not used; the
            // buffer's text is read instead.
            GetWindowText(foregroundWindowHandle, windowTitleBuffer, windowTitleBuffer.Capacity);

            // Matches when the foreground window title contains the process name, compared
            // case-insensitively via upper case.
            return windowTitleBuffer.ToString().ToUpper().Contains(GUIPropertyKeys.MP_EXECUTION_PROCESS.ToUpper());
        }

        public static bool IsMPAlwaysOnTop()
        {
            using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Path.Combine(GetSettingDirectory(),
                                                                                                       DefaultSettingFile)))
            {
                // Read from the logger section, not the GUI section.
                return reader.GetValueAsBool(GUIPropertyKeys.SECTION_LOGGER,
                                             GUIPropertyKeys.PROPERTY_GUI_AWAYS_ON_TOP, false);
            }
        }

        public static bool IsMPFullScreen()
        {
            return GUIGraphicsContext.Fullscreen;
        }

        public static int GetMPScreenSizeWidth()
        {
            return GUIGraphicsContext.Width;
        }

        public static int GetMPScreenSizeHeight()
        {
            return GUIGraphicsContext.Height;
        }

        public static bool IsPluginInForeground(PluginProfileHandler.PluginProfile profile)
        {
            return IsPluginInForeground(profile.Number);
        }

        /// <summary>
        /// Compares the active window id with the plugin's window number.
        /// </summary>
        public static bool IsPluginInForeground(int number)
        {
            return (GUIWindowManager.ActiveWindow == number);
        }

        public static bool IsDialogOpen()
        {
            return GUIWindowManager.IsRouted;
        }

        /// <summary>
        /// Combines the three checks below, each comparing the active window id with fixed ids.
        /// </summary>
        public static bool IsBrowserWindowOpen()
        {
            return IsVideoBrowserWindowOpen() || IsMusicBrowserWindowOpen() || IsPictureBrowserWindowOpen();
        }

        public static bool IsVideoBrowserWindowOpen()
        {
            return GUIWindowManager.ActiveWindow == 6;
        }

        public static bool IsMusicBrowserWindowOpen()
        {
            return (GUIWindowManager.ActiveWindow == 501) || (GUIWindowManager.ActiveWindow == 504);
        }

        public static bool IsPictureBrowserWindowOpen()
        {
            return GUIWindowManager.ActiveWindow == 2;
        }

        public static bool IsFullScreenOpen()
        {
            // Active window ids treated as full-screen playback; dialogs are suppressed while one
            // of these is showing.
            return (GUIWindowManager.ActiveWindow == 2005) ||
                   (GUIWindowManager.ActiveWindow == 602) ||
                   (GUIWindowManager.ActiveWindow == 4758);
        }

        public static bool IsVisualisationScreenOpen()
        {
            return (GUIWindowManager.ActiveWindow == 511) || (GUIWindowManager.ActiveWindow == 2006);
        }

        public static bool IsKeyboardOpen()
        {
            // ActiveWindowEx is used so a keyboard routed over another window is detected.
            return GUIWindowManager.ActiveWindowEx == 1002; // (int)GUIWindow.Window.WINDOW_VIRTUAL_KEYBOARD.
        }

        public static bool IsVideoPlaying()
        {
            // A video counts as playing here only when the frame rate reads zero, the opposite of
            // the test used for music and radio.
            return PlayerMediaIsVideo() && IsVideoFrameRateZero();
        }

        public static bool IsTVPlaying()
        {
            return PlayerMediaIsTV() && IsVideoFrameRateZero();
        }

        public static bool IsMoviePlaying()
        {
            // Any one condition is enough, so a zero frame rate alone reports a movie as playing
            // even with nothing loaded.
            return PlayerMediaIsTV() || PlayerMediaIsVideo() || GUIGraphicsContext.IsPlayingVideo || IsVideoFrameRateZero();
        }

        /// <summary>
        /// Both the player type and the graphics context must report video; DVD playback counts as
        /// video.
        /// </summary>
        public static bool PlayerMediaIsVideo()
        {
            return (MediaPortal.Player.g_Player.IsVideo || MediaPortal.Player.g_Player.IsDVD) && MediaPortal.GUI.Library.GUIGraphicsContext.IsPlayingVideo;
        }

        public static bool PlayerMediaIsTV()
        {
            return MediaPortal.Player.g_Player.IsTV;
        }

        public static int GetVideoBitRate()
        {
            return MediaPortal.Player.g_Player.GetVideoFormat().bitrate;
        }

        public static int GetVideoFrameCount()
        {
            // Rounds the current FPS to the nearest int, so rates below 0.5 count as zero.
            return Convert.ToInt32(GUIGraphicsContext.CurrentFPS);
        }

        public static int GetVideoMaximumFrameCount()
        {
            return GUIGraphicsContext.MaxFPS;
        }

        /// <summary>
        /// Shared by the music, radio, video, TV and movie checks, so changing its rounding changes
        /// every one of them.
        /// </summary>
        public static bool IsVideoFrameRateZero()
        {
            return GetVideoFrameCount() == 0;
        }

        #endregion mediaportal check

        #region player logic

        /// <summary>
        /// Instance wrapper over the static g_Player. It remembers a type, a full-screen flag and
        /// the file last passed to Play, while Playing and Stop act on whatever g_Player is doing.
        /// </summary>
        public class Player
        {
            public enum PlayerType
            {
                Audio = 0,
                Video = 1
            }

            #region private logic

            private PlayerType _Type;
            private bool _FullScreen;
            /// <summary>
            /// Set only by Play through SetFile; Stop compares the player's current file against
            /// it.
            /// </summary>
            private string _File;

            public Player()
            {
                // Every constructor calls Initialize, which subscribes this instance's handlers to
                // the static g_Player events; nothing shown unsubscribes them, so each Player
                // created adds another pair of handlers.
                Initialize(PlayerType.Audio, false);
            }

            public Player(PlayerType type)
            {
                Initialize(type, false);
            }

            public Player(PlayerType type, bool fullscreen)
            {
                Initialize(type, fullscreen);
            }

            #endregion private logic

            #region public logic

            /// <summary>
            /// The file is stored before playback starts, so File changes even if the g_Player.Play
            /// call fails.
            /// </summary>
            public void Play(string filename)
            {
                SetFile(filename);

                switch (Type)
                {
                    case PlayerType.Audio: MediaPortal.Player.g_Player.Play(File, MediaPortal.Player.g_Player.MediaType.Music); break;
                    // IsFullScreenVideo is set before Play so the player starts in the mode this
                    // instance asks for; the ended and stopped handlers reset it to false for
                    // video.
                    case PlayerType.Video: GUIGraphicsContext.IsFullScreenVideo = FullScreen; MediaPortal.Player.g_Player.Play(File, MediaPortal.Player.g_Player.MediaType.Video); break;
                }
            }

            public void Stop(string filename = null)
            {
                if (Playing)
                {
                    // Operator precedence makes this (filename given AND current file matches
                    // File) OR (no filename); the filename argument itself is never compared, only
                    // its presence decides whether File must match.
                    if ((filename != null) && MediaPortal.Player.g_Player.CurrentFile.Equals(File, StringComparison.InvariantCultureIgnoreCase)
                        || (filename == null))
                        MediaPortal.Player.g_Player.Stop();
                }
            }

            /// <summary>
            /// Changing Type after construction affects only later Play calls.
            /// </summary>
            public PlayerType Type
            {
                get { return _Type; }
                set { _Type = value; }
            }

            /// <summary>
            /// Read only when Play starts a video.
            /// </summary>
            public bool FullScreen
            {
                get { return _FullScreen; }
                set { _FullScreen = value; }
            }

            /// <summary>
            /// Read-only from outside; Play sets it through the internal SetFile.
            /// </summary>
            public string File
            {
                get { return _File; }
            }

            #endregion public logic

            #region public helper

            internal void SetFile(string file)
            {
                _File = file;
            }

            /// <summary>
            /// Reports the global player state, so it is true while any media plays, not only this
            /// instance's file.
            /// </summary>
            public bool Playing
            {
                get { return MediaPortal.Player.g_Player.Playing; }
            }

            #endregion public helper

            #region private helper

            /// <summary>
            /// Init is called on g_Player for each new instance before its handlers are attached.
            /// </summary>
            internal void Initialize(PlayerType type, bool fullscreen)
            {
                Type = type;
                FullScreen = fullscreen;

                MediaPortal.Player.g_Player.Init();

                MediaPortal.Player.g_Player.PlayBackEnded += new MediaPortal.Player.g_Player.EndedHandler(OnPlaybackEnded);
                MediaPortal.Player.g_Player.PlayBackStopped += new MediaPortal.Player.g_Player.StoppedHandler(OnPlaybackStopped);
            }

            /// <summary>
            /// Only video resets the full-screen flag; when music ends, the graphics context is
            /// left as it is.
            /// </summary>
            internal void OnPlaybackEnded(MediaPortal.Player.g_Player.MediaType type, int stoptime, string filename)
            {
                if (type == MediaPortal.Player.g_Player.MediaType.Video)
                {
                    GUIGraphicsContext.IsFullScreenVideo = false;
                }
            }

            /// <summary>
            /// Same reset as OnPlaybackEnded, run on the stopped event.
            /// </summary>
            internal void OnPlaybackStopped(MediaPortal.Player.g_Player.MediaType type, string filename)
            {
                if (type == MediaPortal.Player.g_Player.MediaType.Video)
                {
                    GUIGraphicsContext.IsFullScreenVideo = false;
                }
            }

            #endregion private helper
        }

        public class AudioPlayer : Player
        {
            public AudioPlayer() : base(PlayerType.Audio, false)
            {
                // The base constructor calls Initialize once, so the handlers are subscribed once.
            }
        }

        public class VideoPlayer : Player
        {
            public VideoPlayer() : base(PlayerType.Video, true)
            {
                // The base constructor calls Initialize once, as Video with fullscreen.
            }
        }

        #endregion player logic

        #region cursor handling

        /// <summary>
        /// Tracks whether MediaPortal's global wait cursor was shown through this object, so
        /// repeated Show or Hide calls act only once. Being IDisposable, it can be used in a using
        /// block.
        /// </summary>
        public class WaitCursor : IDisposable
        {
            #region private logic

            private bool _IsVisible;
            private bool _Enabled;

            public WaitCursor()
            {
                // The cursor starts marked hidden and enabled; Show and Hide act only on a change
                // of state.
                SetCursorVisible(false);
                Enabled = true;
            }

            #endregion logic

            #region public logic

            public void Show()
            {
                if (!Visible && Enabled)
                {
                    // The wait cursor is initialised every time it is shown.
                    GUIWaitCursor.Init();
                    GUIWaitCursor.Show();

                    SetCursorVisible(true);
                }
            }

            public void Hide()
            {
                if (Visible && Enabled)
                {
                    GUIWaitCursor.Hide();

                    SetCursorVisible(false);
                }
            }

            /// <summary>
            /// Disposes the wait cursor without hiding it or updating Visible.
            /// </summary>
            public void Dispose() { GUIWaitCursor.Dispose(); }

            #endregion public logic

            #region public helper

            /// <summary>
            /// Reflects only calls made through this object; showing or hiding the wait cursor from
            /// elsewhere is not seen here.
            /// </summary>
            public bool Visible
            {
                get { return _IsVisible; }
            }

            private void SetCursorVisible(bool cursor)
            {
                _IsVisible = cursor;
            }

            /// <summary>
            /// Setting false while the cursor is visible leaves it on screen, since Hide then does
            /// nothing until Enabled is true again.
            /// </summary>
            public bool Enabled
            {
                get { return _Enabled; }
                set { _Enabled = value; }
            }

            #endregion public helper
        }

        #endregion cursor handling
    }
}
