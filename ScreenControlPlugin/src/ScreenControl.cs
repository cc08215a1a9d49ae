/*
 * Runs as a MediaPortal window plugin that, after a set number of minutes without user input,
 * jumps to a target screen, dims the display, starts the screensaver, turns the displays off or
 * switches off a networked TV. It also offers quick-activation keys, spoken commands and external
 * resolution commands. Init builds the handlers, loads the XML settings and starts a one-second
 * clock whose CheckTimer compares each mode's TimerEnd with the last two tick times. Keyboard and
 * mouse hooks, and in extended mode GUI messages, call UserActivityDetected, which restores the
 * power state and restarts every countdown. The TimeoutReached flags in the shared mode structs
 * stop each mode from firing twice before a reset.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Speech.Recognition;
using System.Threading;
using System.Windows.Forms;
using Ralvemex.HDCore;
using Ralvemex.HDCore.DisplayHandler;
using Ralvemex.HDCore.KeyboardHookHandler;
using Ralvemex.HDCore.MouseHookHandler;
using Ralvemex.HDCore.SamsungTVHandler;
using Ralvemex.HDCore.ScreensaverHandler;
using Ralvemex.MPCore;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using GUIAction = MediaPortal.GUI.Library.Action;

namespace ScreenControlPlugin
{
    /// <summary>
    /// MediaPortal reads this attribute for the icons shown in its plugin list: the first name is
    /// for the enabled state and the second for the disabled state.
    /// </summary>
    [PluginIcons("ScreenControl.ScreenControl enabled.png", "ScreenControl.ScreenControl disabled.png")]
    public class ScreenControl : GUIWindow, ISetupForm
    {
        #region enums

        /// <summary>
        /// The stored QuickActivation*Key integers are cast to this type, so the numbers in the
        /// settings file follow these values. 0 means no key, 1 to 4 are the colour buttons, and 5
        /// selects the alphanumeric characters instead.
        /// </summary>
        private enum KeyType
        {
            Nothing = 0,
            Blue,
            Green,
            Red,
            Yellow,
            Alphanumeric
        } ;

        /// <summary>
        /// Stored ScreenJump*TargetType values use these numbers. Invalid (-1) is the load default
        /// when a key is missing, and GetTimeoutScreen turns it into no jump. SelfDefined (6) makes
        /// the separate ScreenJump*Target number the window ID.
        /// </summary>
        private enum ScreenJumpType
        {
            Invalid = -1,
            Nothing = 0,
            Home = 1,
            BasicHome = 2,
            PlayingNow = 3,
            Visualisation = 4,
            FullScreen = 5,
            SelfDefined = 6
        } ;

        /// <summary>
        /// The values double as indexes into Speech.ListeningCommand, so Start must stay 0 and Stop
        /// 1 to match the SpeechRecognitionListeningCommand0 and SpeechRecognitionListeningCommand1
        /// keys.
        /// </summary>
        private enum SpeechListeningCommandType
        {
            Start = 0,
            Stop = 1
        } ;

        /// <summary>
        /// Each value indexes Speech.NavigationCommand. The nine members match
        /// maxSpeechNavigationCommands, and SetSpeechRecognitionNavigationSettings turns each one
        /// into a GUI move, step, page or select action.
        /// </summary>
        private enum SpeechNavigationCommandType
        {
            Up = 0,
            Down = 1,
            Left = 2,
            Right = 3,
            Forward = 4,
            Back = 5,
            PageUp = 6,
            PageDown = 7,
            Select = 8
        } ;

        /// <summary>
        /// Each value indexes Speech.SystemCommand. The six members equal maxSpeechSystemCommands,
        /// and each maps to one power or exit call in SetSpeechRecognitionSystemSettings.
        /// </summary>
        private enum SpeechSystemCommandType
        {
            Shutdown = 0,
            Restart = 1,
            Sleep = 2,
            Hibernate = 3,
            Logoff = 4,
            Exit = 5
        } ;

        /// <summary>
        /// Each value indexes Speech.ScreenCommand, and the nine members equal
        /// maxSpeechScreenCommands. FullScreen is the one entry whose target window depends on what
        /// is playing.
        /// </summary>
        private enum SpeechScreenCommandType
        {
            Home = 0,
            BasicHome = 1,
            Television = 2,
            Music = 3,
            Radio = 4,
            Video = 5,
            Picture = 6,
            PlayingNow = 7,
            FullScreen = 8
        } ;

        #endregion

        #region structs

        /// <summary>
        /// One quick-activation binding. Key holds a colour-button action or ACTION_INVALID.
        /// AlphanumericKey holds a set of characters and is filled only when Key is ACTION_INVALID.
        /// GracePeriod is the delay in milliseconds handed to Thread.Sleep before the mode takes
        /// effect.
        /// </summary>
        private struct ActivationKey
        {
            public GUIAction.ActionType Key;
            public string AlphanumericKey;
            public int GracePeriod;
        } ;

        /// <summary>
        /// ExtendedMode decides whether CheckMessageAction is registered for GUI messages, and
        /// MouseMode decides whether mouse hooks are added next to the keyboard hooks.
        /// </summary>
        private struct ActivityDetection
        {
            public bool ExtendedMode;
            public bool MouseMode;
        } ;

        /// <summary>
        /// Settings for skin work. DisableControls stops the timers and the speech commands,
        /// ShowDescription publishes the key summary as a skin property, and the three key strings
        /// are character sets matched in CheckKeyAction.
        /// </summary>
        private struct DevelopmentMode
        {
            public bool DisableControls;
            public bool ShowDescription;
            public string RefreshKey;
            public string RefreshFullKey;
            public string ScreenshotKey;
            public string ScreenshotPath;
        } ;

        /// <summary>
        /// State of the inactivity jump. Timeout is in minutes, and TimerStart and TimerEnd are set
        /// by ResetTimer. The three target fields hold window IDs, or -1 from GetTimeoutScreen, and
        /// SetTimeoutScreenSettings picks one by what is playing.
        /// </summary>
        private struct JumpMode
        {
            public int Timeout;
            public bool TimeoutReached;
            public int DefaultTargetScreen;
            public int MusicTargetScreen;
            public int MovieTargetScreen;
            public DateTime TimerStart;
            public DateTime TimerEnd;
        } ;

        /// <summary>
        /// One shape shared by three features, each using part of it. The jump and speech instances
        /// use FullScreen, Screen and ScreenList, while the power instance uses Music, Movie,
        /// FullScreen and Visualisation.
        /// </summary>
        private struct Prevention
        {
            public bool Music;
            public bool Movie;
            public bool FullScreen;
            public bool Visualisation;
            public bool Screen;
            public int[] ScreenList;
        } ;

        /// <summary>
        /// Shared by the four power modes. DefaultLevel and TimeoutLevel are read only for
        /// brightness, IsActive only for the screensaver, and AtExitEnabled only for switch-off.
        /// Timeout is in minutes, like the jump timeout.
        /// </summary>
        private struct PowerMode
        {
            public bool Enabled;
            public bool AtExitEnabled;
            public bool IsActive;
            public int Timeout;
            public bool TimeoutReached;
            public DateTime TimerStart;
            public DateTime TimerEnd;
            public int DefaultLevel;
            public int TimeoutLevel;
        } ;

        /// <summary>
        /// CommandArgument and CommandDescription are parallel arrays of maxResolutionCommands
        /// slots. Slot i is shown with description i and runs Command with argument i. A slot with
        /// an empty argument is left out of the selection menu.
        /// </summary>
        private struct Resolution
        {
            public bool ShowConfirmationDialog;
            public bool WaitUntilFinished;
            public string Command;
            public string[] CommandArgument;
            public string[] CommandDescription;
        } ;

        /// <summary>
        /// Speech settings. Each command array is indexed by its matching enum, except
        /// PluginCommand, which is searched for the first entry whose text matches. Each *Enabled
        /// flag switches off one whole category of commands.
        /// </summary>
        private struct Speech
        {
            public CoreHandler.SpeechLanguageType Language;
            public bool StartListeningAtStartup;
            public SpeechRecognitionCommand[] ListeningCommand;
            public bool NavigationCommandEnabled;
            public SpeechRecognitionCommand[] NavigationCommand;
            public bool SystemCommandEnabled;
            public SpeechRecognitionCommand[] SystemCommand;
            public bool ScreenCommandEnabled;
            public SpeechRecognitionCommand[] ScreenCommand;
            public bool PluginCommandEnabled;
            public SpeechRecognitionCommand[] PluginCommand;
        } ;

        /// <summary>
        /// One spoken command, parsed from a setting by GetSpeechRecognitionCommand. Command is
        /// compared with the recognised text, and ID is the window that a plugin command activates.
        /// </summary>
        private struct SpeechRecognitionCommand
        {
            public string Command;
            public int ID;
            public string Name;
        } ;

        /// <summary>
        /// Target of SwitchOffTVDevice. Type selects the device handling, and IPAddress must pass
        /// the core handler's validation before any switch-off is attempted.
        /// </summary>
        private struct TVDevice
        {
            public TVDeviceType Type;
            public string IPAddress;
        } ;

        #endregion

        #region constants

        /// <summary>
        /// Serves as the plugin identifier, the window ID returned by GetID and GetWindowId, and
        /// the key for GetPluginReference, so all three are tied to this one number.
        /// </summary>
        private const int pluginNumber = 7975;

        /// <summary>
        /// Bounds for window numbers in the prevention lists and in self-defined jump targets.
        /// Values outside 1..100000 are replaced by 0 when read, and the list lookups skip 0.
        /// </summary>
        private const int minScreenNumber = 1;
        private const int maxScreenNumber = 100000;
        /// <summary>
        /// Size of both screen prevention arrays. GetScreenJumpScreenList and GetSpeechScreenList
        /// read at most this many tokens.
        /// </summary>
        private const int maxScreenListCount = 10;

        /// <summary>
        /// Array sizes and load-loop counts for the speech commands. Each must equal the member
        /// count of its enum, because enum values are used as array indexes.
        /// </summary>
        private const int maxSpeechListeningCommands = 2;
        private const int maxSpeechNavigationCommands = 9;
        private const int maxSpeechSystemCommands = 6;
        private const int maxSpeechScreenCommands = 9;
        private const int maxSpeechPluginCommands = 10;
        /// <summary>
        /// Number of resolution slots, used for the argument and description arrays, for the load
        /// loop and for building the selection dialog.
        /// </summary>
        private const int maxResolutionCommands = 5;

        /// <summary>
        /// Control IDs from the skin file. The SkinControl attributes below bind fields to these
        /// IDs, and the core handler's label, select and enable calls address the same numbers.
        /// </summary>
        private enum SkinButton
        {
            buttonSettingsSaveOnExit = 5,
            buttonScreenJump = 10,
            buttonScreenJumpFullScreenPrevention = 11,
            spinScreenJumpTimeout = 12,
            buttonSpeech = 20,
            buttonSpeechStartListeningAtStartup = 21,
            buttonSpeechFullScreenPrevention = 22,
            buttonPower = 30,
            buttonPowerBrightness = 31,
            buttonPowerScreenSaver = 32,
            buttonPowerTurnOff = 33,
            spinPowerBrightnessTimeout = 34,
            spinPowerScreenSaverTimeout = 35,
            spinPowerTurnOffTimeout = 36,
            buttonPowerMusicRadioPrevention = 37,
            buttonPowerFullScreenPrevention = 38,
            spinPowerBrightnessDefaultLevel = 39,
            spinPowerBrightnessTimeoutLevel = 40,
            buttonPowerSwitchOff = 41,
            spinPowerSwitchOffTimeout = 42,
            buttonResolution = 50,
            buttonResolutionStart = 51
        } ;

        /// <summary>
        /// MediaPortal assigns these fields from the loaded skin, so they stay null until the
        /// window is loaded. OnClicked identifies the clicked control by comparing references to
        /// them.
        /// </summary>
        [SkinControl((int)SkinButton.buttonSettingsSaveOnExit)]
        protected GUICheckButton buttonSettingsSaveOnExitControl = null;

        [SkinControl((int)SkinButton.buttonScreenJump)]
        protected GUICheckButton buttonScreenJumpControl = null;

        [SkinControl((int)SkinButton.buttonScreenJumpFullScreenPrevention)]
        protected GUICheckButton buttonScreenJumpFullScreenPreventionControl = null;

        [SkinControl((int)SkinButton.spinScreenJumpTimeout)]
        protected GUISpinControl spinScreenJumpTimeoutControl = null;

        [SkinControl((int)SkinButton.buttonSpeech)]
        protected GUICheckButton buttonSpeechControl = null;

        [SkinControl((int)SkinButton.buttonSpeechStartListeningAtStartup)]
        protected GUICheckButton buttonSpeechStartListeningAtStartupControl = null;

        [SkinControl((int)SkinButton.buttonSpeechFullScreenPrevention)]
        protected GUICheckButton buttonSpeechFullScreenPreventionControl = null;

        [SkinControl((int)SkinButton.buttonPower)]
        protected GUICheckButton buttonPowerControl = null;

        [SkinControl((int)SkinButton.buttonPowerBrightness)]
        protected GUICheckButton buttonPowerBrightnessControl = null;

        [SkinControl((int)SkinButton.buttonPowerScreenSaver)]
        protected GUICheckButton buttonPowerScreenSaverControl = null;

        [SkinControl((int)SkinButton.buttonPowerTurnOff)]
        protected GUICheckButton buttonPowerTurnOffControl = null;

        [SkinControl((int)SkinButton.buttonPowerSwitchOff)]
        protected GUICheckButton buttonPowerSwitchOffControl = null;

        [SkinControl((int)SkinButton.spinPowerBrightnessTimeout)]
        protected GUISpinControl spinPowerBrightnessTimeoutControl = null;

        [SkinControl((int)SkinButton.spinPowerScreenSaverTimeout)]
        protected GUISpinControl spinPowerScreenSaverTimeoutControl = null;

        [SkinControl((int)SkinButton.spinPowerTurnOffTimeout)]
        protected GUISpinControl spinPowerTurnOffTimeoutControl = null;

        [SkinControl((int)SkinButton.spinPowerSwitchOffTimeout)]
        protected GUISpinControl spinPowerSwitchOffTimeoutControl = null;

        [SkinControl((int)SkinButton.buttonPowerMusicRadioPrevention)]
        protected GUICheckButton buttonPowerMusicRadioPreventionControl = null;

        [SkinControl((int)SkinButton.buttonPowerFullScreenPrevention)]
        protected GUICheckButton buttonPowerFullScreenPreventionControl = null;

        [SkinControl((int)SkinButton.spinPowerBrightnessDefaultLevel)]
        protected GUISpinControl spinPowerBrightnessDefaultLevelControl = null;

        [SkinControl((int)SkinButton.spinPowerBrightnessTimeoutLevel)]
        protected GUISpinControl spinPowerBrightnessTimeoutLevelControl = null;

        [SkinControl((int)SkinButton.buttonResolution)]
        protected GUICheckButton buttonResolutionControl = null;

        [SkinControl((int)SkinButton.buttonResolutionStart)]
        protected GUIButtonControl buttonResolutionStartControl = null;

        /// <summary>
        /// String IDs for GetLocalizationString, each passed with an English fallback text. The
        /// values mirror SkinButton, so a control's label and its ID share a number. The last two
        /// are used only by the resolution dialog heading and the confirmation text.
        /// </summary>
        private enum LocalizationMessage
        {
            buttonSettingsSaveOnExit = 5,
            buttonScreenJump = 10,
            buttonScreenJumpFullScreenPrevention = 11,
            spinScreenJumpTimeout = 12,
            buttonSpeech = 20,
            buttonSpeechStartListeningAtStartup = 21,
            buttonSpeechFullScreenPrevention = 22,
            buttonPower = 30,
            buttonPowerBrightness = 31,
            buttonPowerScreenSaver = 32,
            buttonPowerTurnOff = 33,
            spinPowerBrightnessTimeout = 34,
            spinPowerScreenSaverTimeout = 35,
            spinPowerTurnOffTimeout = 36,
            buttonPowerMusicRadioPrevention = 37,
            buttonPowerFullScreenPrevention = 38,
            spinPowerBrightnessDefaultLevel = 39,
            spinPowerBrightnessTimeoutLevel = 40,
            buttonPowerSwitchOff = 41,
            spinPowerSwitchOffTimeout = 42,
            buttonResolution = 50,
            buttonResolutionStart = 51,
            labelResolutionSettings = 52,
            labelResolutionConfirmation = 53
        } ;

        #endregion

        #region privates

        /// <summary>
        /// Central helper used by nearly every method. It is created in the constructor and
        /// replaced by a fresh instance in InitHandler during Init.
        /// </summary>
        private CoreHandler coreHandler = null;
        /// <summary>
        /// Set by InitDeviceHandler. displayHandlerInstalled records whether that worked, and the
        /// brightness and turn-off methods check the flag before using the handler.
        /// </summary>
        private DisplayHandler displayHandler = null;
        /// <summary>
        /// Created by InitScreenHandler. screenHandlerInstalled records success and gates the
        /// hooks, the clock and the screensaver calls.
        /// </summary>
        private ScreensaverHandler screensaverHandler = null;
        /// <summary>
        /// Hook objects whose events drive UserActivityDetected. That method also compares the
        /// sender with these references, so an event counts as activity only when its sender is one
        /// of them.
        /// </summary>
        private KeyboardHookEventHandler hookKeyboardHandler = null;
        private MouseHookEventHandler hookMouseHandler = null;

        private TVDevice tvDevice;

        /// <summary>
        /// Filled from the core handler by plugin number. It supplies the settings section name,
        /// the configuration and skin file names, the author, the menu image and the internal name
        /// used for the grammar folder.
        /// </summary>
        private CoreHandler.PluginReference pluginReference;
        private string menuText;
        private bool backgroundMode;
        /// <summary>
        /// Read from the UpdateCheck key and handed to the core handler in CheckPluginUpdate.
        /// </summary>
        private bool pluginUpdateCheck;

        /// <summary>
        /// Success flags of the init steps. InitTimer needs both the screen and hook handlers,
        /// CheckTimer checks them again on every tick, and the destroy methods use them to skip
        /// what was never set up.
        /// </summary>
        private bool screenHandlerInstalled;
        private bool displayHandlerInstalled;
        private bool hookHandlerInstalled;
        private bool hookHandlerExtendedInstalled;
        private bool timerInstalled;

        /// <summary>
        /// When true, SaveSettings also writes the toggles, timeouts and levels changed in the
        /// window. Otherwise only this flag and the resolution selection are written.
        /// </summary>
        private bool settingsSaveOnExit;

        private bool jumpScreenEnabled;
        private JumpMode jumpScreen;
        private Prevention jumpScreenPrevention;

        /// <summary>
        /// speechEnabled is the user setting and speechInstalled says the recognizer was created.
        /// speechListened is the listening state switched by the spoken Start and Stop commands,
        /// and every other command category needs it.
        /// </summary>
        private bool speechEnabled;
        private bool speechInstalled;
        private Speech speech;
        private Prevention speechPrevention;
        private bool speechListened;
        /// <summary>
        /// Text of the latest recognition. It is compared against every command table and shown
        /// through the SpeechRecognitionModeResult property.
        /// </summary>
        private string speechListenedCommand;
        private SpeechRecognitionEngine speechRecognizer = null;

        private bool powerEnabled;
        /// <summary>
        /// One state struct per power mode. Their countdowns run independently, but a blocked
        /// change in any of them calls ResetTimer, which restarts all of them together.
        /// </summary>
        private PowerMode powerModeBrightness;
        private PowerMode powerModeScreensaver;
        private PowerMode powerModeTurnoff;
        private PowerMode powerModeSwitchoff;
        private Prevention powerPrevention;

        private bool resolutionEnabled;
        private Resolution resolution;
        /// <summary>
        /// Slot index of the last resolution applied. It is set only after a successful command and
        /// always written by SaveSettings, and ShowResolutionDialog uses it to preselect a row.
        /// </summary>
        private int resolutionActualSelection;

        private bool developmentModeEnabled;
        private DevelopmentMode developmentMode;

        /// <summary>
        /// Quick-activation switch. Together with developmentModeEnabled, it decides whether
        /// CheckKeyAction is registered at all.
        /// </summary>
        private bool activationEnabled;
        private ActivationKey activationBrightnessKey;
        private ActivationKey activationScreensaverKey;
        private ActivationKey activationTurnoffKey;
        private ActivationKey activationResolutionKey;

        private ActivityDetection activityDetection;

        /// <summary>
        /// Handle captured by IdentifyMediaPortalWindow and used to hide and restore the window
        /// around the screensaver.
        /// </summary>
        private IntPtr mainWindowPtr;

        #endregion

        #region methods

        #region windows handling

        /// <summary>
        /// Converts a stored KeyType number into the remote action that CheckKeyAction compares
        /// with. For example, a stored 3 (Red) gives ACTION_REMOTE_RED_BUTTON, while 0 or 9 give
        /// ACTION_INVALID.
        /// </summary>
        private GUIAction.ActionType GetActivationKey(KeyType key)
        {
            // Nothing and out-of-range values map to ACTION_INVALID, which CheckKeyAction skips.
            // Alphanumeric maps to ACTION_INVALID too, so it relies on AlphanumericKey instead.
            if (key >= KeyType.Blue && key <= KeyType.Alphanumeric)
            {
                switch (key)
                {
                    case KeyType.Blue:
                        return GUIAction.ActionType.ACTION_REMOTE_BLUE_BUTTON;

                    case KeyType.Green:
                        return GUIAction.ActionType.ACTION_REMOTE_GREEN_BUTTON;

                    case KeyType.Red:
                        return GUIAction.ActionType.ACTION_REMOTE_RED_BUTTON;

                    case KeyType.Yellow:
                        return GUIAction.ActionType.ACTION_REMOTE_YELLOW_BUTTON;

                    case KeyType.Alphanumeric:
                        return GUIAction.ActionType.ACTION_INVALID;

                    default:
                        return GUIAction.ActionType.ACTION_INVALID;
                }
            }

            return GUIAction.ActionType.ACTION_INVALID;
        }

        /// <summary>
        /// Called right after GetActivationKey with its result. For example, key Nothing with dD
        /// returns dD, while key Blue with d returns an empty string, so a configured colour key
        /// always takes precedence.
        /// </summary>
        private string GetAlphanumericActivationKey(GUIAction.ActionType key, string alphanumerickey)
        {
            // An alphanumeric key applies only when no colour key was chosen. Otherwise it is
            // empty and never matches.
            if (key == GUIAction.ActionType.ACTION_INVALID && !string.IsNullOrEmpty(alphanumerickey))
            {
                return alphanumerickey;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Registered on GUIWindowManager.OnNewAction, so it runs for every GUI action. Actions
        /// without key data (m_key null) and actions while MediaPortal is in the background are
        /// skipped. Development keys work in any window, and quick activation works only while the
        /// core handler reports full screen.
        /// </summary>
        private void CheckKeyAction(GUIAction keyAction)
        {
            if (coreHandler.IsMPInForeground() && keyAction.m_key != null)
            {
                // Development mode
                if (developmentModeEnabled && keyAction.wID == GUIAction.ActionType.ACTION_KEY_PRESSED)
                {
                    // The configured key strings act as sets of characters, and any character in
                    // them triggers the action. An empty string never matches. Refresh (windows and
                    // references) is checked before full refresh (also fonts and textures), then
                    // screenshot, so a character listed in more than one uses the first.
                    if (developmentMode.RefreshKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                    {
                        // The development block and the quick activation block below are separate
                        // checks, so a character used both here and as an alphanumeric activation
                        // key triggers both.
                        coreHandler.SoftResetMPGraphicEngine();
                    }
                    else if (developmentMode.RefreshFullKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                    {
                        coreHandler.HardResetMPGraphicEngine();
                    }
                    else if (developmentMode.ScreenshotKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                    {
                        CreateScreenshot();
                    }
                }

                // Quick activation
                if (coreHandler.IsMPFullScreen() && activationEnabled && keyAction.wID != GUIAction.ActionType.ACTION_INVALID)
                {
                    // Check for quick activation with action key pressed
                    if (keyAction.wID == activationBrightnessKey.Key || keyAction.wID == activationTurnoffKey.Key || keyAction.wID == activationScreensaverKey.Key || keyAction.wID == activationResolutionKey.Key)
                    {
                        // Quick activation applies the same timeout action as the clock but does
                        // not call CheckIfPowerChangeAllowed, so playback does not hold it back.
                        // Setting TimeoutReached stops the clock from firing that mode again until
                        // ResetTimer runs. An unbound key is ACTION_INVALID and cannot match,
                        // because that action was excluded above. Several modes bound to the same
                        // colour all fire, in this order.
                        if (powerEnabled && !powerModeBrightness.TimeoutReached && keyAction.wID == activationBrightnessKey.Key)
                        {
                            powerModeBrightness.TimeoutReached = SetTimeoutBrightnessSettings();
                        }

                        if (powerEnabled && !powerModeScreensaver.TimeoutReached && keyAction.wID == activationScreensaverKey.Key)
                        {
                            powerModeScreensaver.TimeoutReached = SetTimeoutScreensaverSettings();
                        }

                        if (powerEnabled && !powerModeTurnoff.TimeoutReached && keyAction.wID == activationTurnoffKey.Key)
                        {
                            powerModeTurnoff.TimeoutReached = SetTimeoutTurnoffSettings();
                        }

                        // The selection is saved only after the external resolution command
                        // reports success.
                        if (resolutionEnabled && keyAction.wID == activationResolutionKey.Key && SetResolution())
                        {
                            SaveSettings();
                        }
                    }
                    else if (keyAction.wID == GUIAction.ActionType.ACTION_KEY_PRESSED) // Check for quick activation with alphanumeric key pressed
                    {
                        // Reached only for a plain key press that matched no colour binding. Every
                        // mode whose character set contains the typed character fires. A binding
                        // with a colour key has an empty set here, and IndexOf on an empty string
                        // returns -1.
                        if (powerEnabled && !powerModeBrightness.TimeoutReached && activationBrightnessKey.AlphanumericKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                        {
                            powerModeBrightness.TimeoutReached = SetTimeoutBrightnessSettings();
                        }

                        if (powerEnabled && !powerModeScreensaver.TimeoutReached && activationScreensaverKey.AlphanumericKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                        {
                            powerModeScreensaver.TimeoutReached = SetTimeoutScreensaverSettings();
                        }

                        if (powerEnabled && !powerModeTurnoff.TimeoutReached && activationTurnoffKey.AlphanumericKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1)
                        {
                            powerModeTurnoff.TimeoutReached = SetTimeoutTurnoffSettings();
                        }

                        // SetResolution opens the selection dialog and, when configured, a
                        // confirmation dialog, so this branch waits for the user's answers.
                        // Settings are saved only when the command reports success.
                        if (resolutionEnabled && activationResolutionKey.AlphanumericKey.IndexOf((char)keyAction.m_key.KeyChar, 0) != -1 && SetResolution())
                        {
                            SaveSettings();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restarts every countdown from now and clears all TimeoutReached flags and the
        /// screensaver's IsActive. UserActivityDetected must call ResetPowerSettings before this,
        /// because that method only undoes modes whose TimeoutReached is still true. Called at
        /// init, on user activity, and whenever a blocked mode postpones itself.
        /// </summary>
        private void ResetTimer()
        {
            // Jump timer
            jumpScreen.TimerStart = DateTime.Now;
            // A zero timeout gives TimerEnd equal to TimerStart, so that mode fires on the first
            // tick whose time of day matches the moment of the reset. For example, a reset at
            // 10:00:00 with Timeout 5 gives TimerEnd 10:05:00.
            jumpScreen.TimerEnd = jumpScreen.TimerStart + new TimeSpan(0, jumpScreen.Timeout, 0);
            jumpScreen.TimeoutReached = false;

            // Power brightness timer
            powerModeBrightness.TimerStart = DateTime.Now;
            powerModeBrightness.TimerEnd = powerModeBrightness.TimerStart + new TimeSpan(0, powerModeBrightness.Timeout, 0);
            powerModeBrightness.TimeoutReached = false;

            // Power screen saver timer
            powerModeScreensaver.TimerStart = DateTime.Now;
            powerModeScreensaver.TimerEnd = powerModeScreensaver.TimerStart + new TimeSpan(0, powerModeScreensaver.Timeout, 0);
            powerModeScreensaver.TimeoutReached = false;
            powerModeScreensaver.IsActive = false;

            // Power turn off timer
            powerModeTurnoff.TimerStart = DateTime.Now;
            powerModeTurnoff.TimerEnd = powerModeTurnoff.TimerStart + new TimeSpan(0, powerModeTurnoff.Timeout, 0);
            powerModeTurnoff.TimeoutReached = false;

            // Power switch off timer
            powerModeSwitchoff.TimerStart = DateTime.Now;
            powerModeSwitchoff.TimerEnd = powerModeSwitchoff.TimerStart + new TimeSpan(0, powerModeSwitchoff.Timeout, 0);
            powerModeSwitchoff.TimeoutReached = false;
        }

        /// <summary>
        /// Example: last tick 10:04:59.6, this tick 10:05:00.6 and end 10:05:00.0 give true. On the
        /// next tick the last tick is 10:05:00.6, already past the end, so the result is false and
        /// the mode has fired exactly once.
        /// </summary>
        private bool CheckIfTimerElapsed(DateTime timer)
        {
            // Matches once, at the first tick at or after the end: the end lies after the previous
            // tick and not after this one, so a delayed tick still fires it.
            if (timer > clockLastTick && timer <= clockTick)
            {
                return true;
            }

            return false;
        }

        private void CheckTimer(object sender, EventArgs eventArgs)
        {
            // The tick times advance on every tick, before any guard below. An end that passes
            // while MediaPortal is in the background or the handlers are missing is therefore
            // skipped, and that mode waits for the next ResetTimer.
            clockLastTick = clockTick;
            clockTick = DateTime.Now;

            // The timer only acts while MediaPortal is in the foreground and both the screen and
            // hook handlers were installed.
            if (sender == Clock && hookHandlerInstalled && screenHandlerInstalled && coreHandler.IsMPInForeground())
            {
                // The timers run unless development mode is on with its screen controls disabled.
                if ((developmentModeEnabled && !developmentMode.DisableControls) ||
                    !developmentModeEnabled)
                {
                    // Jump timer
                    if (jumpScreenEnabled && !jumpScreen.TimeoutReached && CheckIfTimerElapsed(jumpScreen.TimerEnd))
                    {
                        // When a jump is not allowed, all timers restart. This postpones every
                        // pending mode, not just the jump.
                        if (CheckIfScreenJumpAllowed())
                        {
                            // SetTimeoutScreenSettings returns true whether or not it jumped, so
                            // the jump fires at most once per countdown.
                            jumpScreen.TimeoutReached = SetTimeoutScreenSettings();
                        }
                        else
                        {
                            ResetTimer();
                        }
                    }

                    // Power brightness timer
                    if (powerEnabled && powerModeBrightness.Enabled && !powerModeBrightness.TimeoutReached && CheckIfTimerElapsed(powerModeBrightness.TimerEnd))
                    {
                        // A blocked power change resets every timer, so no later mode can fire
                        // while the current condition persists.
                        if (CheckIfPowerChangeAllowed())
                        {
                            // Modes are checked in a fixed order each tick: jump, brightness,
                            // screensaver, turn-off, switch-off. If an earlier one calls
                            // ResetTimer, the later end times move forward and cannot match in the
                            // same tick.
                            powerModeBrightness.TimeoutReached = SetTimeoutBrightnessSettings();
                        }
                        else
                        {
                            ResetTimer();
                        }
                    }

                    // Power screen saver timer
                    if (powerEnabled && powerModeScreensaver.Enabled && !powerModeScreensaver.TimeoutReached && CheckIfTimerElapsed(powerModeScreensaver.TimerEnd))
                    {
                        if (CheckIfPowerChangeAllowed())
                        {
                            // TimeoutReached becomes true only if the screensaver process actually
                            // started. Otherwise the flag stays false, but the tick window has
                            // passed, so nothing retries before the next reset.
                            powerModeScreensaver.TimeoutReached = SetTimeoutScreensaverSettings();
                        }
                        else
                        {
                            ResetTimer();
                        }
                    }

                    // Power turn off timer
                    if (powerEnabled && powerModeTurnoff.Enabled && !powerModeTurnoff.TimeoutReached && CheckIfTimerElapsed(powerModeTurnoff.TimerEnd))
                    {
                        if (CheckIfPowerChangeAllowed())
                        {
                            // Turning off also stops speech recognition, and while this flag is
                            // set SpeechRecognizerDetected ignores all commands.
                            powerModeTurnoff.TimeoutReached = SetTimeoutTurnoffSettings();
                        }
                        else
                        {
                            ResetTimer();
                        }
                    }

                    // Power switch off timer
                    if (powerEnabled && powerModeSwitchoff.Enabled && !powerModeSwitchoff.TimeoutReached && CheckIfTimerElapsed(powerModeSwitchoff.TimerEnd))
                    {
                        if (CheckIfPowerChangeAllowed())
                        {
                            // Holds the result of SwitchOffTVDevice, so a failed switch-off or an
                            // unhandled device type leaves the flag false.
                            powerModeSwitchoff.TimeoutReached = SetTimeoutSwitchoffSettings();
                        }
                        else
                        {
                            ResetTimer();
                        }
                    }
                }
                else
                {
                    // Reset timer in development mode with disabled screen controls
                    ResetTimer();
                }
            }
        }

        // Load settings
        private void LoadSettings()
        {
            // Missing keys take the defaults shown here. InitVariables must run first, because the
            // command, list and resolution arrays are filled in place.
            using (Settings xmlreader = new Settings(Config.GetFile(coreHandler.GetConfigurationDirectory(), pluginReference.ConfigurationFile)))
            {
                // Every key lives in the section named after the plugin. SaveSettingsOnExit is
                // read first, and it governs what SaveSettings later writes back.
                settingsSaveOnExit = xmlreader.GetValueAsBool(pluginReference.Name, "SaveSettingsOnExit", false);
                jumpScreenEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "ScreenJumpEnabled", false);
                // Every timeout passes through CheckTimeoutValue before ResetTimer turns it into
                // an end time, so only 0 to 60 minutes can reach the clock.
                jumpScreen.Timeout = CheckTimeoutValue(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTimeout", 5));
                jumpScreenPrevention.FullScreen = xmlreader.GetValueAsBool(pluginReference.Name, "ScreenJumpFullScreenPrevention", true);
                // Each target is a pair of a type and a self-defined number. For example, type 1
                // gives the home window whatever the number is, type 6 with 600 gives window 600,
                // and a missing type (-1) gives no jump.
                jumpScreen.DefaultTargetScreen = GetTimeoutScreen(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTargetType", (int)ScreenJumpType.Invalid), xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTarget", (int)ScreenJumpType.Invalid));
                jumpScreen.MusicTargetScreen = GetTimeoutScreen(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMusicTargetType", (int)ScreenJumpType.Invalid), xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMusicTarget", (int)ScreenJumpType.Invalid));
                jumpScreen.MovieTargetScreen = GetTimeoutScreen(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMovieTargetType", (int)ScreenJumpType.Invalid), xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMovieTarget", (int)ScreenJumpType.Invalid));
                // Screen prevention turns on when the list string yields at least one token. The
                // parsed IDs go into ScreenList as a side effect, so InitVariables must have
                // created that array first.
                jumpScreenPrevention.Screen = GetScreenJumpScreenList(xmlreader.GetValueAsString(pluginReference.Name, "ScreenJumpScreenListPrevention", string.Empty)) > 0;

                speechEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionEnabled", false);
                speech.StartListeningAtStartup = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionStartListening", false);
                // The stored integer is cast without a range check. Any value other than German
                // later selects the English grammar file.
                speech.Language = (CoreHandler.SpeechLanguageType)xmlreader.GetValueAsInt(pluginReference.Name, "SpeechRecognitionLanguage", (int)CoreHandler.SpeechLanguageType.English);
                // Array indexes follow the command enums. For example, slot 0 of ListeningCommand
                // is Start and slot 1 is Stop, so stored order matters.
                for (int i = 0; i < maxSpeechListeningCommands; i++)
                {
                    // Each entry uses the command,id,name format parsed by
                    // GetSpeechRecognitionCommand. A missing key gives an empty Command with ID
                    // -1.
                    speech.ListeningCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionListeningCommand" + i, string.Empty));
                }
                // Category switches default to on, so a missing key keeps that category active
                // once listening starts.
                speech.NavigationCommandEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionNavigationEnabled", true);
                for (int i = 0; i < maxSpeechNavigationCommands; i++)
                {
                    speech.NavigationCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionNavigationCommand" + i, string.Empty));
                }
                speech.SystemCommandEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionSystemEnabled", true);
                for (int i = 0; i < maxSpeechSystemCommands; i++)
                {
                    speech.SystemCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionSystemCommand" + i, string.Empty));
                }
                speech.ScreenCommandEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionScreenEnabled", true);
                for (int i = 0; i < maxSpeechScreenCommands; i++)
                {
                    speech.ScreenCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionScreenCommand" + i, string.Empty));
                }
                speech.PluginCommandEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionPluginEnabled", true);
                for (int i = 0; i < maxSpeechPluginCommands; i++)
                {
                    // Plugin commands use the ID part as the window to open, so their setting
                    // strings need at least the command and ID parts to select a window.
                    speech.PluginCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionPluginCommand" + i, string.Empty));
                }
                // Both speech prevention settings feed CheckIfSpeechRecognitionAllowed and
                // CheckIfActiveScreenIsInSpeechScreenList, which every recognition passes before a
                // command runs.
                speechPrevention.FullScreen = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionFullScreenPrevention", true);
                speechPrevention.Screen = GetSpeechScreenList(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionScreenListPrevention", string.Empty)) > 0;

                // Power management is off by default. Within it only dimming defaults to on, and
                // the default timeouts grow from 5 to 60 minutes across dimming, screensaver,
                // turn-off and switch-off.
                powerEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "PowerEnabled", false);
                powerModeBrightness.Enabled = xmlreader.GetValueAsBool(pluginReference.Name, "BrightnessEnabled", true);
                powerModeBrightness.Timeout = CheckTimeoutValue(xmlreader.GetValueAsInt(pluginReference.Name, "BrightnessTimeout", 5));
                powerModeScreensaver.Enabled = xmlreader.GetValueAsBool(pluginReference.Name, "ScreensaverEnabled", false);
                powerModeScreensaver.Timeout = CheckTimeoutValue(xmlreader.GetValueAsInt(pluginReference.Name, "ScreensaverTimeout", 10));
                powerModeTurnoff.Enabled = xmlreader.GetValueAsBool(pluginReference.Name, "TurnoffEnabled", false);
                powerModeTurnoff.Timeout = CheckTimeoutValue(xmlreader.GetValueAsInt(pluginReference.Name, "TurnoffTimeout", 30));
                powerModeSwitchoff.Enabled = xmlreader.GetValueAsBool(pluginReference.Name, "SwitchoffEnabled", false);
                powerModeSwitchoff.Timeout = CheckTimeoutValue(xmlreader.GetValueAsInt(pluginReference.Name, "SwitchoffTimeout", 60));
                // Read only here and checked in DestroyPlugin. SaveSettings does not write it
                // back.
                powerModeSwitchoff.AtExitEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "SwitchoffAtExitEnabled", false);
                powerPrevention.Music = xmlreader.GetValueAsBool(pluginReference.Name, "PowerMusicPrevention", false);
                powerPrevention.FullScreen = xmlreader.GetValueAsBool(pluginReference.Name, "PowerFullScreenPrevention", true);
                // Full screen prevention forces both movie and visualisation prevention on and
                // ignores their stored values.
                if (!powerPrevention.FullScreen)
                {
                    powerPrevention.Movie = xmlreader.GetValueAsBool(pluginReference.Name, "PowerMoviePrevention", true);
                    powerPrevention.Visualisation = xmlreader.GetValueAsBool(pluginReference.Name, "PowerVisualisationPrevention", false);
                }
                else
                {
                    powerPrevention.Movie = true;
                    powerPrevention.Visualisation = true;
                }
                // When the key is missing, the current display brightness becomes the default, so
                // the first load keeps the brightness as it is.
                powerModeBrightness.DefaultLevel = CheckBrightnessValue(xmlreader.GetValueAsInt(pluginReference.Name, "DefaultBrightnessLevel", displayHandler.GetDisplayBrightness()));
                // Both levels default to the current brightness, so until they are configured,
                // dimming sets the level the display already has.
                powerModeBrightness.TimeoutLevel = CheckBrightnessValue(xmlreader.GetValueAsInt(pluginReference.Name, "TimeoutBrightnessLevel", displayHandler.GetDisplayBrightness()));

                resolutionEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionEnabled", false);
                // Not range-checked here. A slot with no matching menu row leaves the dialog's
                // first row selected.
                resolutionActualSelection = xmlreader.GetValueAsInt(pluginReference.Name, "ResolutionActualSelection", 0);
                // Passed to the core handler by SetHandlerSettings, which InitPlugin calls right
                // after this method.
                resolution.ShowConfirmationDialog = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionShowConfirmationDialog", true);
                resolution.WaitUntilFinished = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionWaitUntilFinished", false);
                // An empty executable makes SetResolution return false before any dialog is shown.
                resolution.Command = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandExecutable", string.Empty);
                for (int i = 0; i < maxResolutionCommands; i++)
                {
                    // Missing descriptions get a numbered placeholder counting from 1, so slot 0
                    // shows Resolution 1 (undefined).
                    resolution.CommandDescription[i] = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription" + i, "Resolution " + (i + 1) + " (undefined)");
                    resolution.CommandArgument[i] = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument" + i, string.Empty);
                }

                developmentModeEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeEnabled", false);
                developmentMode.DisableControls = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeDisableScreenControls", false);
                developmentMode.ShowDescription = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeShowDescription", false);
                // Each key string is treated as a set of characters, and the empty default
                // disables that development key.
                developmentMode.RefreshKey = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeRefreshKey", string.Empty);
                developmentMode.RefreshFullKey = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeFullRefreshKey", string.Empty);
                developmentMode.ScreenshotKey = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeScreenshotKey", string.Empty);
                // Prefix for screenshot files. CreateScreenshot joins it with the generated file
                // name.
                developmentMode.ScreenshotPath = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeScreenshotPath", string.Empty);

                // Menu text for the home screen, defaulting to the plugin name. GetHome returns it
                // unless background mode is on.
                menuText = xmlreader.GetValueAsString(pluginReference.Name, "Title", pluginReference.Name);
                backgroundMode = xmlreader.GetValueAsBool(pluginReference.Name, "BackgroundMode", false);
                // Read here, before InitHookHandler and InitMessageHookHandler run in InitPlugin.
                // No other method in this class assigns these two fields.
                activityDetection.ExtendedMode = xmlreader.GetValueAsBool(pluginReference.Name, "ExtendedActivityDetectionEnabled", false);
                activityDetection.MouseMode = xmlreader.GetValueAsBool(pluginReference.Name, "MouseActivityDetectionEnabled", true);

                // The stored integer is cast without a check. SwitchOffTVDevice returns false for
                // any type it does not handle.
                tvDevice.Type = (TVDeviceType)xmlreader.GetValueAsInt(pluginReference.Name, "TVDeviceType", (int)TVDeviceType.None);
                tvDevice.IPAddress = xmlreader.GetValueAsString(pluginReference.Name, "TVDeviceIPAddress", string.Empty);

                activationEnabled = xmlreader.GetValueAsBool(pluginReference.Name, "QuickActivationEnabled", false);
                // The alphanumeric string for each binding is filtered by the Key computed on the
                // line before, so the Key line must come first.
                activationBrightnessKey.Key = GetActivationKey((KeyType)xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationBrightnessKey", (int)KeyType.Nothing));
                activationBrightnessKey.AlphanumericKey = GetAlphanumericActivationKey(activationBrightnessKey.Key, xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationBrightnessAlphanumericKey", string.Empty));
                // Grace periods are milliseconds for Thread.Sleep. The resolution binding has
                // none, because SetResolution does not sleep.
                activationBrightnessKey.GracePeriod = xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationBrightnessKeyGracePeriod", 0);
                activationScreensaverKey.Key = GetActivationKey((KeyType)xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationScreensaverKey", (int)KeyType.Nothing));
                activationScreensaverKey.AlphanumericKey = GetAlphanumericActivationKey(activationScreensaverKey.Key, xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationScreensaverAlphanumericKey", string.Empty));
                activationScreensaverKey.GracePeriod = xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationScreensaverKeyGracePeriod", 0);
                activationTurnoffKey.Key = GetActivationKey((KeyType)xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationTurnoffKey", (int)KeyType.Nothing));
                activationTurnoffKey.AlphanumericKey = GetAlphanumericActivationKey(activationTurnoffKey.Key, xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationTurnoffAlphanumericKey", string.Empty));
                activationTurnoffKey.GracePeriod = xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationTurnoffKeyGracePeriod", 0);
                activationResolutionKey.Key = GetActivationKey((KeyType)xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationResolutionKey", (int)KeyType.Nothing));
                activationResolutionKey.AlphanumericKey = GetAlphanumericActivationKey(activationResolutionKey.Key, xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationResolutionAlphanumericKey", string.Empty));

                pluginUpdateCheck = xmlreader.GetValueAsBool(pluginReference.Name, "UpdateCheck", false);
            }
        }

        // Save settings
        private void SaveSettings()
        {
            // Opens the same file that LoadSettings reads. It runs from DestroyPlugin and after a
            // successful quick-activation resolution change. The Set Resolution button does not
            // call it, so a choice made there is written at DeInit.
            using (Settings xmlwriter = new Settings(Config.GetFile(coreHandler.GetConfigurationDirectory(), pluginReference.ConfigurationFile)))
            {
                xmlwriter.SetValueAsBool(pluginReference.Name, "SaveSettingsOnExit", settingsSaveOnExit);
                xmlwriter.SetValue(pluginReference.Name, "ResolutionActualSelection", resolutionActualSelection);

                // Only the save-on-exit flag and the last resolution choice are always written.
                // The other values persist only when save-on-exit is enabled.
                if (settingsSaveOnExit)
                {
                    // Speech commands, resolution commands, development settings, activation keys,
                    // prevention lists and the switch-off-at-exit flag are read in LoadSettings
                    // but are not written here.
                    xmlwriter.SetValueAsBool(pluginReference.Name, "ScreenJumpEnabled", jumpScreenEnabled);
                    xmlwriter.SetValue(pluginReference.Name, "ScreenJumpTimeout", jumpScreen.Timeout);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "ScreenJumpFullScreenPrevention", jumpScreenPrevention.FullScreen);

                    xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionEnabled", speechEnabled);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionStartListening", speech.StartListeningAtStartup);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionFullScreenPrevention", speechPrevention.FullScreen);

                    xmlwriter.SetValueAsBool(pluginReference.Name, "PowerEnabled", powerEnabled);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "BrightnessEnabled", powerModeBrightness.Enabled);
                    xmlwriter.SetValue(pluginReference.Name, "BrightnessTimeout", powerModeBrightness.Timeout);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "ScreensaverEnabled", powerModeScreensaver.Enabled);
                    xmlwriter.SetValue(pluginReference.Name, "ScreensaverTimeout", powerModeScreensaver.Timeout);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "TurnoffEnabled", powerModeTurnoff.Enabled);
                    xmlwriter.SetValue(pluginReference.Name, "TurnoffTimeout", powerModeTurnoff.Timeout);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "SwitchoffEnabled", powerModeSwitchoff.Enabled);
                    xmlwriter.SetValue(pluginReference.Name, "SwitchoffTimeout", powerModeSwitchoff.Timeout);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "PowerMusicPrevention", powerPrevention.Music);
                    xmlwriter.SetValueAsBool(pluginReference.Name, "PowerFullScreenPrevention", powerPrevention.FullScreen);
                    xmlwriter.SetValue(pluginReference.Name, "DefaultBrightnessLevel", powerModeBrightness.DefaultLevel);
                    xmlwriter.SetValue(pluginReference.Name, "TimeoutBrightnessLevel", powerModeBrightness.TimeoutLevel);
                }
            }
        }

        /// <summary>
        /// Returns Confirmed with the chosen slot, Canceled when nothing valid was picked, or
        /// NotPossible when no menu could be created. Example: arguments in slots 0 and 2 list two
        /// rows. A saved selection of 2 preselects row 1, and picking row 1 returns slot 2.
        /// </summary>
        private CoreHandler.DialogResult ShowResolutionDialog(out int selectedResolution)
        {
            GUIDialogMenu dialogMenu = coreHandler.CreateMenu();

            // Set before the null check, because an out parameter must be assigned on every path.
            // The NotPossible path therefore returns slot 0.
            selectedResolution = 0;
            if (dialogMenu != null)
            {
                dialogMenu.Reset();
                dialogMenu.SetHeading(pluginReference.Name + " - " + coreHandler.GetLocalizationString((int)LocalizationMessage.labelResolutionSettings, "Available Resolution Settings"));

                // The menu lists only resolutions that have an argument; rowSlot maps each
                // listed row to its CommandArgument slot.
                int[] rowSlot = new int[maxResolutionCommands];
                int rows = 0;
                int selectedRow = 0;
                for (int i = 0; i < maxResolutionCommands; i++)
                {
                    if (!string.IsNullOrEmpty(resolution.CommandArgument[i]))
                    {
                        dialogMenu.Add("- " + resolution.CommandDescription[i]);
                        // Compares slots, not rows, because resolutionActualSelection stores a
                        // slot index.
                        if (i == resolutionActualSelection) selectedRow = rows;
                        rowSlot[rows++] = i;
                    }
                }

                // The initial selection is the row of the last saved slot.
                dialogMenu.SelectedLabel = selectedRow;
                // DoModal blocks until the menu closes. With no argument configured the menu has
                // no rows, so any result maps to -1 and the dialog reports Canceled.
                dialogMenu.DoModal(coreHandler.GetActiveWindow());
                selectedResolution = dialogMenu.SelectedLabel >= 0 && dialogMenu.SelectedLabel < rows ? rowSlot[dialogMenu.SelectedLabel] : -1;

                // A negative selection means the dialog was cancelled.
                if (selectedResolution >= 0)
                {
                    return CoreHandler.DialogResult.Confirmed;
                }
                else
                {
                    return CoreHandler.DialogResult.Canceled;
                }
            }
            else
            {
                return CoreHandler.DialogResult.NotPossible;
            }
        }

        /// <summary>
        /// Must run first in InitPlugin, while MediaPortal's window is still in front. A handle
        /// taken from another window would be hidden and restored instead.
        /// </summary>
        public void IdentifyMediaPortalWindow()
        {
            // The foreground window is captured once at init and assumed to be MediaPortal. Later
            // hide and restore calls use this handle.
            mainWindowPtr = CoreHandler.GetForegroundWindow();
        }

        #endregion

        #region user interface handling

        // Check if there is user activity
        private void UserActivityDetected(object sender, EventArgs eventArgs)
        {
            // Only the hook handlers trigger a reset. CheckMessageAction passes
            // hookKeyboardHandler as sender so that this guard accepts it.
            if (sender == hookKeyboardHandler || sender == hookMouseHandler)
            {
                // User activity detected, reset power settings
                ResetPowerSettings();

                // Reset timer
                ResetTimer();
            }
        }

        /// <summary>
        /// Registered on GUIWindowManager.Receivers in extended mode, so it sees GUI messages from
        /// all windows. Only the listed types count as activity, and only while the jump or power
        /// feature is on. Every message is then passed to base.OnMessage.
        /// </summary>
        private void CheckMessageAction(GUIMessage message)
        {
            // Check user input
            if (jumpScreenEnabled || powerEnabled)
            {
                switch (message.Message)
                {
                    // These playback and navigation messages count as user activity in extended
                    // mode.
                    case GUIMessage.MessageType.GUI_MSG_VIDEO_PLAYBACK_STARTED:
                    case GUIMessage.MessageType.GUI_MSG_VIDEO_PLAYBACK_STOPPED:
                    case GUIMessage.MessageType.GUI_MSG_VIDEO_PLAYBACK_ENDED:
                    case GUIMessage.MessageType.GUI_MSG_PAGECHANGE:
                    case GUIMessage.MessageType.GUI_MSG_SETFOCUS:
                        // User activity incoming
                        UserActivityDetected(hookKeyboardHandler, null);
                        break;
                }
            }

            base.OnMessage(message);
        }

        /// <summary>
        /// Called from InitPluginPage after InitLocalization. Each control label uses the
        /// localization ID equal to its control ID, with the English text as fallback.
        /// </summary>
        private void SetButtonLabels()
        {
            // Switch settings
            coreHandler.SetControlLabel((int)SkinButton.buttonSettingsSaveOnExit, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonSettingsSaveOnExit, "Save settings on exit"));

            // Switch screen jump
            coreHandler.SetControlLabel((int)SkinButton.buttonScreenJump, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonScreenJump, "Screen Jump"));
            coreHandler.SetControlLabel((int)SkinButton.buttonScreenJumpFullScreenPrevention, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonScreenJumpFullScreenPrevention, "Prevent, if full screen is active"));
            coreHandler.SetControlLabel((int)SkinButton.spinScreenJumpTimeout, coreHandler.GetLocalizationString((int)LocalizationMessage.spinScreenJumpTimeout, "Timeout"));

            // Speech recognition settings
            coreHandler.SetControlLabel((int)SkinButton.buttonSpeech, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonSpeech, "Speech Recognition"));
            coreHandler.SetControlLabel((int)SkinButton.buttonSpeechStartListeningAtStartup, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonSpeechStartListeningAtStartup, "Start listening at startup"));
            coreHandler.SetControlLabel((int)SkinButton.buttonSpeechFullScreenPrevention, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonSpeechFullScreenPrevention, "Prevent, if full screen is active"));

            // Power management settings
            coreHandler.SetControlLabel((int)SkinButton.buttonPower, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPower, "Power"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerBrightness, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerBrightness, "Dim display"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerScreenSaver, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerScreenSaver, "Activate screensaver"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerTurnOff, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerTurnOff, "Turn off display"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerSwitchOff, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerSwitchOff, "Switch off display"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerBrightnessTimeout, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerBrightnessTimeout, "Dim display timeout"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerScreenSaverTimeout, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerScreenSaverTimeout, "Activate screensaver timeout"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerTurnOffTimeout, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerTurnOffTimeout, "Turn off display timeout"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerSwitchOffTimeout, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerSwitchOffTimeout, "Switch off display timeout"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerMusicRadioPrevention, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerMusicRadioPrevention, "Prevent, if music/radio is playing"));
            coreHandler.SetControlLabel((int)SkinButton.buttonPowerFullScreenPrevention, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonPowerFullScreenPrevention, "Prevent, if full screen is active"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerBrightnessDefaultLevel, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerBrightnessDefaultLevel, "Default brightness level"));
            coreHandler.SetControlLabel((int)SkinButton.spinPowerBrightnessTimeoutLevel, coreHandler.GetLocalizationString((int)LocalizationMessage.spinPowerBrightnessTimeoutLevel, "Timeout brightness level"));

            // Resolution settings
            coreHandler.SetControlLabel((int)SkinButton.buttonResolution, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonResolution, "Resolution"));
            coreHandler.SetControlLabel((int)SkinButton.buttonResolutionStart, coreHandler.GetLocalizationString((int)LocalizationMessage.buttonResolutionStart, "Set Resolution"));
        }

        /// <summary>
        /// Refreshes the controls only while the plugin window is in front, because the control IDs
        /// belong to its skin. Called on page load and after every click.
        /// </summary>
        private void SetButtonState()
        {
            if (coreHandler.IsPluginInForeground())
            {
                // Set switch settings
                coreHandler.SelectControl((int)SkinButton.buttonSettingsSaveOnExit, settingsSaveOnExit);

                // Set switch screen jump screen
                SetScreenJumpButtonState();

                // Set switch speech recognition
                SetSpeechRecognitionButtonState();

                // Set switch power
                SetPowerButtonState();

                // Set switch resolution
                SetResolutionButtonState();
            }
        }

        // Set states
        private void SetScreenJumpButtonState()
        {
            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonScreenJump, jumpScreenEnabled);

            // Set dependents
            coreHandler.EnableControl((int)SkinButton.spinScreenJumpTimeout, jumpScreenEnabled);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonScreenJumpFullScreenPrevention, jumpScreenPrevention.FullScreen);

            // Set dependents
            coreHandler.EnableControl((int)SkinButton.buttonScreenJumpFullScreenPrevention, jumpScreenEnabled);

            // Timeout
            spinScreenJumpTimeoutControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            // The range 1..60 matches CheckTimeoutValue. A stored 0 lies outside it.
            spinScreenJumpTimeoutControl.SetRange(1, 60);
            // OnClicked reads the spin's Value back into jumpScreen.Timeout, so the timeout shown
            // here and the one stored stay in step.
            spinScreenJumpTimeoutControl.Value = jumpScreen.Timeout;
        }

        /// <summary>
        /// Updates only the controls. Toggling speechEnabled does not start or stop the recognizer;
        /// the flag is read on each recognition and whenever StartSpeechRecognition or
        /// StopSpeechRecognition runs.
        /// </summary>
        private void SetSpeechRecognitionButtonState()
        {
            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonSpeech, speechEnabled);

            // Set dependents
            coreHandler.SelectControl((int)SkinButton.buttonSpeechStartListeningAtStartup, speech.StartListeningAtStartup);
            coreHandler.EnableControl((int)SkinButton.buttonSpeechStartListeningAtStartup, speechEnabled);
            coreHandler.SelectControl((int)SkinButton.buttonSpeechFullScreenPrevention, speechPrevention.FullScreen);
            coreHandler.EnableControl((int)SkinButton.buttonSpeechFullScreenPrevention, speechEnabled);
        }

        /// <summary>
        /// Enables or disables the power controls together with the main power switch, then shows
        /// each mode's state and its timeout and level values.
        /// </summary>
        private void SetPowerButtonState()
        {
            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPower, powerEnabled);

            // Set dependents
            coreHandler.EnableControl((int)SkinButton.buttonPowerBrightness, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.buttonPowerScreenSaver, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.buttonPowerTurnOff, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.spinPowerBrightnessTimeout, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.spinPowerScreenSaverTimeout, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.spinPowerTurnOffTimeout, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.buttonPowerMusicRadioPrevention, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.buttonPowerFullScreenPrevention, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.spinPowerBrightnessDefaultLevel, powerEnabled);
            coreHandler.EnableControl((int)SkinButton.spinPowerBrightnessTimeoutLevel, powerEnabled);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerBrightness, powerModeBrightness.Enabled);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerScreenSaver, powerModeScreensaver.Enabled);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerTurnOff, powerModeTurnoff.Enabled);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerSwitchOff, powerModeSwitchoff.Enabled);

            // Brightness timeout
            spinPowerBrightnessTimeoutControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            // All four power timeout spins share the 1 to 60 minute range of CheckTimeoutValue.
            spinPowerBrightnessTimeoutControl.SetRange(1, 60);
            spinPowerBrightnessTimeoutControl.Value = powerModeBrightness.Timeout;

            // Screensaver timeout
            spinPowerScreenSaverTimeoutControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            spinPowerScreenSaverTimeoutControl.SetRange(1, 60);
            spinPowerScreenSaverTimeoutControl.Value = powerModeScreensaver.Timeout;

            // Turn off timeout
            spinPowerTurnOffTimeoutControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            spinPowerTurnOffTimeoutControl.SetRange(1, 60);
            spinPowerTurnOffTimeoutControl.Value = powerModeTurnoff.Timeout;

            // Switch off timeout
            spinPowerSwitchOffTimeoutControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            spinPowerSwitchOffTimeoutControl.SetRange(1, 60);
            spinPowerSwitchOffTimeoutControl.Value = powerModeSwitchoff.Timeout;

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerMusicRadioPrevention, powerPrevention.Music);

            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonPowerFullScreenPrevention, powerPrevention.FullScreen);

            // Default brightness level
            spinPowerBrightnessDefaultLevelControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            // The range 0..256 matches CheckBrightnessValue.
            spinPowerBrightnessDefaultLevelControl.SetRange(0, 256);
            // A new default level reaches the display when the page is left, because
            // DestroyPluginPage calls SetDefaultBrightnessSettings.
            spinPowerBrightnessDefaultLevelControl.Value = powerModeBrightness.DefaultLevel;

            // Timeout brightness level
            spinPowerBrightnessTimeoutLevelControl.UpDownType = GUISpinControl.SpinType.SPIN_CONTROL_TYPE_INT;
            spinPowerBrightnessTimeoutLevelControl.SetRange(0, 256);
            spinPowerBrightnessTimeoutLevelControl.Value = powerModeBrightness.TimeoutLevel;
        }

        /// <summary>
        /// Only the start button depends on the resolution switch, and SetResolution checks
        /// resolutionEnabled again before doing anything.
        /// </summary>
        private void SetResolutionButtonState()
        {
            // Set switch
            coreHandler.SelectControl((int)SkinButton.buttonResolution, resolutionEnabled);

            // Set dependents
            coreHandler.EnableControl((int)SkinButton.buttonResolutionStart, resolutionEnabled);
        }

        /// <summary>
        /// Every branch changes only in-memory state. The changes reach the settings file in
        /// DeInit, and only when save-on-exit is on. The exceptions are the save-on-exit flag
        /// itself and the resolution selection, which are always written.
        /// </summary>
        protected override void OnClicked(int controlId, GUIControl control, GUIAction.ActionType actionType)
        {
            if (control == buttonSettingsSaveOnExitControl)
            {
                // Each toggle is followed by SetButtonState, which refreshes the controls that
                // depend on it.
                settingsSaveOnExit = !settingsSaveOnExit;
            }
            else if (control == buttonScreenJumpControl)
            {
                jumpScreenEnabled = !jumpScreenEnabled;
            }
            else if (control == buttonScreenJumpFullScreenPreventionControl)
            {
                jumpScreenPrevention.FullScreen = !jumpScreenPrevention.FullScreen;
            }
            else if (control == spinScreenJumpTimeoutControl)
            {
                // The new timeout applies from the next ResetTimer, because TimerEnd is computed
                // only there; a running countdown keeps its old end. The same holds for the power
                // timeouts below.
                jumpScreen.Timeout = spinScreenJumpTimeoutControl.Value;
            }
            else if (control == buttonSpeechControl)
            {
                speechEnabled = !speechEnabled;
            }
            else if (control == buttonSpeechStartListeningAtStartupControl)
            {
                speech.StartListeningAtStartup = !speech.StartListeningAtStartup;
            }
            else if (control == buttonSpeechFullScreenPreventionControl)
            {
                speechPrevention.FullScreen = !speechPrevention.FullScreen;
            }
            else if (control == buttonPowerControl)
            {
                // The clock checks powerEnabled on every tick, so turning it off stops new power
                // modes from firing at once.
                powerEnabled = !powerEnabled;
            }
            else if (control == buttonPowerBrightnessControl)
            {
                powerModeBrightness.Enabled = !powerModeBrightness.Enabled;
            }
            else if (control == buttonPowerScreenSaverControl)
            {
                powerModeScreensaver.Enabled = !powerModeScreensaver.Enabled;
            }
            else if (control == buttonPowerTurnOffControl)
            {
                powerModeTurnoff.Enabled = !powerModeTurnoff.Enabled;
            }
            else if (control == buttonPowerSwitchOffControl)
            {
                powerModeSwitchoff.Enabled = !powerModeSwitchoff.Enabled;
            }
            else if (control == spinPowerBrightnessTimeoutControl)
            {
                powerModeBrightness.Timeout = spinPowerBrightnessTimeoutControl.Value;
            }
            else if (control == spinPowerScreenSaverTimeoutControl)
            {
                powerModeScreensaver.Timeout = spinPowerScreenSaverTimeoutControl.Value;
            }
            else if (control == spinPowerTurnOffTimeoutControl)
            {
                powerModeTurnoff.Timeout = spinPowerTurnOffTimeoutControl.Value;
            }
            else if (control == spinPowerSwitchOffTimeoutControl)
            {
                powerModeSwitchoff.Timeout = spinPowerSwitchOffTimeoutControl.Value;
            }
            else if (control == buttonPowerMusicRadioPreventionControl)
            {
                // CheckIfPowerChangeAllowed reads this flag each time a power mode comes due, so
                // the toggle takes effect at the next check.
                powerPrevention.Music = !powerPrevention.Music;
            }
            else if (control == buttonPowerFullScreenPreventionControl)
            {
                // Toggling full screen prevention here leaves powerPrevention.Movie and
                // Visualisation unchanged. The forced values come only from LoadSettings.
                powerPrevention.FullScreen = !powerPrevention.FullScreen;
            }
            else if (control == spinPowerBrightnessDefaultLevelControl)
            {
                powerModeBrightness.DefaultLevel = spinPowerBrightnessDefaultLevelControl.Value;
            }
            else if (control == spinPowerBrightnessTimeoutLevelControl)
            {
                powerModeBrightness.TimeoutLevel = spinPowerBrightnessTimeoutLevelControl.Value;
            }
            else if (control == buttonResolutionControl)
            {
                resolutionEnabled = !resolutionEnabled;
            }
            else if (control == buttonResolutionStartControl)
            {
                // The result is not used here. A successful choice is held in
                // resolutionActualSelection and written by SaveSettings in DeInit.
                SetResolution();
            }

            // Labels and states are re-synced after every click, since toggles enable or disable
            // dependent controls.
            SetButtonState();

            base.OnClicked(controlId, control, actionType);
        }

        /// <summary>
        /// Called once from InitPlugin. With keys r, R and s the property reads: Development Mode
        /// activated. Refresh key:'r', full refresh key:'R', screenshot key:'s'. Otherwise it is
        /// cleared, so the skin shows nothing.
        /// </summary>
        private void SetDevelopmentModeProperties()
        {
            if (developmentModeEnabled && developmentMode.ShowDescription)
            {
                coreHandler.SetProperty("DevelopmentModeSettings", "Development Mode activated" + ". Refresh key:'" + developmentMode.RefreshKey + "', full refresh key:'" + developmentMode.RefreshFullKey + "', screenshot key:'" + developmentMode.ScreenshotKey + "'.");
            }
            else
            {
                coreHandler.SetProperty("DevelopmentModeSettings", CoreHandler.emptyString);
            }
        }

        /// <summary>
        /// The generated name resolves only to the second, so two screenshots taken within the same
        /// second get the same file name.
        /// </summary>
        private void CreateScreenshot()
        {
            // Date parts are zero-padded. For example, 2024-01-05 09:07:03 gives
            // "screenshot-20240105-090703.jpg", so different times give different names.
            string screenshotFile = "\\screenshot-" + DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + ".jpg";

            if (!string.IsNullOrEmpty(developmentMode.ScreenshotPath))
            {
                // The file name starts with a backslash, so the path should be given without a
                // trailing separator.
                screenshotFile = developmentMode.ScreenshotPath + screenshotFile;
            }

            coreHandler.CreateScreenShot(screenshotFile, ImageFormat.Jpeg);
        }

        #endregion

        #region value checking

        /// <summary>
        /// Used for all five timeouts at load. For example, 45 stays 45, while -3 or 61 become 0.
        /// </summary>
        private int CheckTimeoutValue(int value)
        {
            // Values outside 1..60 minutes become 0 rather than being clamped. For example, 90
            // loads as 0, not 60.
            if (value <= 0 || value > 60)
            {
                return 0;
            }

            return value;
        }

        /// <summary>
        /// Both brightness levels pass through here at load. For example, 128 stays 128, while 300
        /// becomes the current display brightness.
        /// </summary>
        private int CheckBrightnessValue(int value)
        {
            // Brightness must lie in 0..256. Out-of-range values fall back to the display's
            // current brightness instead of failing.
            if (value < 0 || value > 256)
            {
                return displayHandler.GetDisplayBrightness();
            }

            return value;
        }

        /// <summary>
        /// Fills jumpScreenPrevention.ScreenList and returns the number of tokens read. Example:
        /// 35;0;abc stores 35 in slot 0, stores 0 in slot 1 because 0 is below minScreenNumber,
        /// leaves slot 2 untouched and returns 3. A string of spaces trims to one empty token, so
        /// it returns 1 with nothing stored.
        /// </summary>
        private int GetScreenJumpScreenList(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // The string is trimmed as a whole before splitting on semicolons. Slots past the
                // token count keep the zeros from InitVariables, and the lookups skip them.
                string[] tokens = text.Trim().Split(';');
                if (tokens.Length > 0)
                {
                    // At most maxScreenListCount (10) entries are read; extra tokens are ignored.
                    // The returned count includes tokens that failed to convert, so "a;b" still
                    // reports 2 and turns prevention on.
                    int count = tokens.Length > maxScreenListCount ? maxScreenListCount : tokens.Length;
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            // A token that does not convert leaves that slot at 0, its value from
                            // InitVariables.
                            jumpScreenPrevention.ScreenList[i] = coreHandler.IsNumeric(Convert.ToInt32(tokens[i]), minScreenNumber, maxScreenNumber, 0);
                        }
                        catch
                        {
                            // do nothing if Convert.ToInt32 fails
                        }
                    }

                    return count;
                }
            }

            return 0;
        }

        /// <summary>
        /// Fills speechPrevention.ScreenList by the same rules. It is called once from
        /// LoadSettings, after InitVariables has created the array.
        /// </summary>
        private int GetSpeechScreenList(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string[] tokens = text.Trim().Split(';');
                if (tokens.Length > 0)
                {
                    // Same rule as the screen jump list: the count is capped at 10 and includes
                    // unparsable tokens.
                    int count = tokens.Length > maxScreenListCount ? maxScreenListCount : tokens.Length;
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            speechPrevention.ScreenList[i] = coreHandler.IsNumeric(Convert.ToInt32(tokens[i]), minScreenNumber, maxScreenNumber, 0);
                        }
                        catch
                        {
                            // do nothing if Convert.ToInt32 fails
                        }
                    }

                    return count;
                }
            }

            return 0;
        }

        /// <summary>
        /// Example: tv guide,601,Guide gives Command tv guide, ID 601 and Name Guide. home without
        /// a comma gives Command home and ID -1. Tokens after the third are ignored, so a command
        /// text cannot contain a comma.
        /// </summary>
        private SpeechRecognitionCommand GetSpeechRecognitionCommand(string settings)
        {
            SpeechRecognitionCommand command;
            command.Command = string.Empty;
            // ID -1 and empty strings mark an unset command. An empty Command never matches a
            // recognised phrase in the plugin command lookup.
            command.ID = -1;
            command.Name = string.Empty;

            if (!string.IsNullOrEmpty(settings))
            {
                // The expected format is "command,id,name". With fewer than three tokens the
                // indexing throws, and the fields assigned before the throw are kept. For example,
                // "home,35" keeps Command "home" and ID 35, and Name stays empty.
                if (settings.Contains(","))
                {
                    try
                    {
                        string[] tokens = settings.Split(',');
                        command.Command = tokens[0];
                        // If the conversion throws, Command is already set and ID stays -1.
                        command.ID = coreHandler.ConvertInt(tokens[1]);
                        command.Name = tokens[2];
                    }
                    catch
                    {
                        // do nothing if coreHandler.ConvertInt fails
                    }
                }
                else
                {
                    command.Command = settings;
                }
            }

            return command;
        }

        #endregion

        #region setup and window handling

        /// <summary>
        /// Opens the configuration form modally. MediaPortal's configuration reaches it through
        /// ShowPlugin.
        /// </summary>
        private void InitSetup()
        {
            ScreenControlSetup screenControlSetup = new ScreenControlSetup();
            screenControlSetup.ShowDialog();
        }

        // Init plugin
        private void InitPlugin()
        {
            // Identify MediaPortal main process window
            IdentifyMediaPortalWindow();

            // Init main handler
            InitHandler();

            // Init screen handler
            InitScreenHandler();

            // Init device handler
            InitDeviceHandler();

            // Init localization
            InitLocalization();

            // Init variables
            InitVariables();

            // Load settings
            LoadSettings();

            // Set handler settings
            SetHandlerSettings();

            // Init hook handler
            InitHookHandler();

            // Init message hook handler
            InitMessageHookHandler();

            // Init key action handler
            InitKeyActionHandler();

            // Init timer
            InitTimer();

            // Reset timer
            ResetTimer();

            // Set default brightness settings
            SetDefaultBrightnessSettings();

            // Init speech recognition
            InitSpeechRecognitionHandler();

            // Start speech recognition
            StartSpeechRecognition();

            // Set speech recognition settings
            SetSpeechRecognitionListeningSettings(speech.StartListeningAtStartup ? SpeechListeningCommandType.Start : SpeechListeningCommandType.Stop);
            // Publishes the listening state set by the previous call, so the skin shows the right
            // icon from the start.
            SetSpeechRecognitionProperties();

            // Set development mode properties
            SetDevelopmentModeProperties();

            // Check for plugin updates
            CheckPluginUpdate();
        }

        // Destroy plugin
        private void DestroyPlugin()
        {
            // Save settings
            SaveSettings();

            // Stop timer
            StopTimer();

            // Destroy hook handler
            DestroyHookHandler();

            // Destroy message hook handler
            DestroyMessageHookHandler();

            // Destroy key action handler
            DestroyKeyActionHandler();

            // Destroy speech recognition handler
            DestroySpeechRecognitionHandler();

            // Switch of TV device
            if (powerEnabled && powerModeSwitchoff.AtExitEnabled)
            {
                // Runs last, after the hooks, the clock and the recognizer have been torn down,
                // and its result is not used.
                SwitchOffTVDevice();
            }
        }

        // Init plugin page
        private void InitPluginPage()
        {
            // Init localization
            InitLocalization();

            // Set button labels
            SetButtonLabels();

            // Set button states
            SetButtonState();

            // Show plugin update notification
            ShowPluginUpdateNotification();
        }

        // Destroy plugin page
        private void DestroyPluginPage()
        {
            // Set default brightness settings
            SetDefaultBrightnessSettings();
        }

        /// <summary>
        /// Builds the skin path from the skin directory and the plugin's skin file name. Init
        /// returns this result, so a failed load reports the window as not initialised.
        /// </summary>
        private bool InitSkin()
        {
            return Load(coreHandler.GetSkinDirectory() + "\\" + pluginReference.SkinFile);
        }


        #endregion

        #region init and deinit components

        // Init handler
        private void InitHandler()
        {
            // Each call creates a new core handler, so the one made in the constructor is replaced
            // during Init. The plugin identifier is set on the handler before the plugin reference
            // is fetched from it.
            coreHandler = new CoreHandler();
            if (coreHandler != null)
            {
                coreHandler.SetPluginIdentifier(pluginNumber);
                pluginReference = coreHandler.GetPluginReference(pluginNumber);
            }
            else
            {
                throw new Exception("Plugin internal core handler error.");
            }
        }

        // Set handler settings
        private void SetHandlerSettings()
        {
            // Reads resolution.ShowConfirmationDialog, so it must follow LoadSettings, and
            // InitPlugin calls it right after.
            coreHandler.SetConfirmationDialogMode(resolution.ShowConfirmationDialog);
        }

        // Init localization
        private void InitLocalization()
        {
            // Called from InitPlugin and again on every page load through InitPluginPage.
            coreHandler.GetLocalizationInformations();
        }

        // Init variables
        private void InitVariables()
        {
            // Screen jump screen list
            jumpScreenPrevention.ScreenList = new int[maxScreenListCount];

            // Speech screen list
            speechPrevention.ScreenList = new int[maxScreenListCount];

            // Speech commands
            speech.ListeningCommand = new SpeechRecognitionCommand[maxSpeechListeningCommands];
            // Creating these arrays clears any earlier content. LoadSettings then writes each slot
            // by index, and unset screen-list slots stay 0.
            speech.NavigationCommand = new SpeechRecognitionCommand[maxSpeechNavigationCommands];
            speech.SystemCommand = new SpeechRecognitionCommand[maxSpeechSystemCommands];
            speech.ScreenCommand = new SpeechRecognitionCommand[maxSpeechScreenCommands];
            speech.PluginCommand = new SpeechRecognitionCommand[maxSpeechPluginCommands];

            // Resolution
            resolution.CommandArgument = new string[maxResolutionCommands];
            resolution.CommandDescription = new string[maxResolutionCommands];
        }

        /// <summary>
        /// Windows Forms timer: its Tick runs on the thread that owns the message loop, so
        /// CheckTimer and any Thread.Sleep grace period it reaches run on that thread.
        /// </summary>
        private System.Windows.Forms.Timer Clock;
        // The times of the clock's last two ticks: a timer runs out at the tick that first
        // reaches its end.
        private DateTime clockLastTick = DateTime.Now;
        private DateTime clockTick = DateTime.Now;

        // Init timer
        private void InitTimer()
        {
            // The clock needs both handlers, and CheckTimer checks the same flags again.
            if (screenHandlerInstalled && hookHandlerInstalled)
            {
                // Created only once both flags hold. CheckTimer also checks that the sender is
                // this instance.
                Clock = new System.Windows.Forms.Timer();
                // The clock ticks every second, so a timer runs out within a second of its end.
                Clock.Interval = 1000;
                Clock.Tick += CheckTimer;
                Clock.Start();

                timerInstalled = true;
            }
            else
            {
                timerInstalled = false;
            }
        }

        // Stop timer
        private void StopTimer()
        {
            // Disposing the clock means a later InitTimer has to create a new one. Clearing
            // timerInstalled makes a second call do nothing.
            if (screenHandlerInstalled && timerInstalled)
            {
                Clock.Stop();
                Clock.Dispose();

                timerInstalled = false;
            }
        }

        // Init screen handler
        private bool InitScreenHandler()
        {
            // Failure is logged and leaves screenHandlerInstalled false, which in turn blocks the
            // hook handlers, the clock and the screensaver mode.
            try
            {
                //Create new instance
                screensaverHandler = new ScreensaverHandler();
                screenHandlerInstalled = true;
            }
            catch (Exception exception)
            {
                coreHandler.SetLogMessage("Screen Handler Initialization Error.", exception);

                screenHandlerInstalled = false;
            }

            return screenHandlerInstalled;
        }

        // Init device handler
        private bool InitDeviceHandler()
        {
            // If the constructor or ResetDisplayBrightness throws, the flag ends false, and every
            // brightness and display-off method returns false from then on.
            try
            {
                //Create new instance
                displayHandler = new DisplayHandler();
                displayHandlerInstalled = true;

                // Update brightness level
                displayHandler.ResetDisplayBrightness();
            }
            catch (Exception exception)
            {
                coreHandler.SetLogMessage("Display Handler Initialization Error.", exception);

                displayHandlerInstalled = false;
            }

            return displayHandlerInstalled;
        }

        // Init hook handler
        private bool InitHookHandler()
        {
            // Needs the screen handler. Its own flag is required by InitTimer, so InitPlugin runs
            // this method before InitTimer.
            if (screenHandlerInstalled)
            {
                try
                {
                    // Create new keyboard instance
                    hookKeyboardHandler = new KeyboardHookEventHandler();
                    // Press, down and up each call UserActivityDetected, so one keystroke resets
                    // the countdowns several times.
                    hookKeyboardHandler.KeyPress += UserActivityDetected;
                    hookKeyboardHandler.KeyDown += UserActivityDetected;
                    hookKeyboardHandler.KeyUp += UserActivityDetected;

                    // Mouse hooks exist only when MouseMode is on. DestroyHookHandler repeats this
                    // check, so MouseMode must not change between init and destroy.
                    if (activityDetection.MouseMode)
                    {
                        // Create new mouse instance
                        hookMouseHandler = new MouseHookEventHandler();
                        hookMouseHandler.MouseClick += UserActivityDetected;
                        hookMouseHandler.MouseDoubleClick += UserActivityDetected;
                        hookMouseHandler.MouseDown += UserActivityDetected;
                        hookMouseHandler.MouseMove += UserActivityDetected;
                        hookMouseHandler.MouseUp += UserActivityDetected;
                    }

                    hookHandlerInstalled = true;
                }
                catch (Exception exception)
                {
                    coreHandler.SetLogMessage("Hook Handler Initialization Error.", exception);

                    hookHandlerInstalled = false;
                }

                return hookHandlerInstalled;
            }
            else
            {
                return false;
            }
        }

        // Destroy hook handler
        private void DestroyHookHandler()
        {
            // The flag is cleared even when unhooking throws, so a second call does nothing.
            if (screenHandlerInstalled && hookHandlerInstalled)
            {
                try
                {
                    hookKeyboardHandler.KeyPress -= UserActivityDetected;
                    hookKeyboardHandler.KeyDown -= UserActivityDetected;
                    hookKeyboardHandler.KeyUp -= UserActivityDetected;
                    if (activityDetection.MouseMode)
                    {
                        hookMouseHandler.MouseClick -= UserActivityDetected;
                        hookMouseHandler.MouseDoubleClick -= UserActivityDetected;
                        hookMouseHandler.MouseDown -= UserActivityDetected;
                        hookMouseHandler.MouseMove -= UserActivityDetected;
                        hookMouseHandler.MouseUp -= UserActivityDetected;
                        hookMouseHandler.Dispose();
                    }

                    hookKeyboardHandler.Dispose();
                }
                catch (Exception exception)
                {
                    coreHandler.SetLogMessage("Hook Handler Deinitialization Error.", exception);
                }

                hookHandlerInstalled = false;
            }
        }

        // Init message hook handler
        private bool InitMessageHookHandler()
        {
            // Runs only in extended mode. On success, CheckMessageAction sees every GUI message
            // until DestroyMessageHookHandler removes it.
            if (screenHandlerInstalled && activityDetection.ExtendedMode)
            {
                try
                {
                    // Register message hook handler
                    GUIWindowManager.Receivers += new SendMessageHandler(CheckMessageAction);
                    hookHandlerExtendedInstalled = true;
                }
                catch (Exception exception)
                {
                    coreHandler.SetLogMessage("Message Hook Component Initialization Error.", exception);

                    hookHandlerExtendedInstalled = false;
                }

                return hookHandlerExtendedInstalled;
            }
            else
            {
                return false;
            }
        }

        // Destroy message hook handler
        private void DestroyMessageHookHandler()
        {
            // A new delegate for the same method on the same object is equal to the registered
            // one, so the removal below finds it.
            if (hookHandlerExtendedInstalled && activityDetection.ExtendedMode)
            {
                // Remove message hook handler
                GUIWindowManager.Receivers -= new SendMessageHandler(CheckMessageAction);
                hookHandlerExtendedInstalled = false;
            }
        }

        // Init key action Handler
        private void InitKeyActionHandler()
        {
            // No flag records the registration, so DestroyKeyActionHandler relies on these two
            // settings being unchanged.
            if (activationEnabled || developmentModeEnabled)
            {
                // Register key action handler
                GUIWindowManager.OnNewAction += CheckKeyAction;
            }
        }

        // Destroy key action handler
        private void DestroyKeyActionHandler()
        {
            // This condition mirrors InitKeyActionHandler, so the settings must not change before
            // destroy.
            if (activationEnabled || developmentModeEnabled)
            {
                // Remove key action handler
                GUIWindowManager.OnNewAction -= CheckKeyAction;
            }
        }

        // Init speech recognition Handler
        private bool InitSpeechRecognitionHandler()
        {
            // The grammar file lives in a subfolder named after the plugin's internal name, inside
            // MediaPortal's language directory.
            try
            {
                // Only DE has its own grammar. Every other language falls back to the en-US
                // grammar file.
                switch (speech.Language)
                {
                    case CoreHandler.SpeechLanguageType.German:
                        speechRecognizer = coreHandler.InitSpeechRecognizer(speech.Language, Config.GetSubFolder(coreHandler.GetLanguageDirectory(), pluginReference.NameInternal + @"\grammar_de-DE.xml"));
                        break;

                    default:
                        speechRecognizer = coreHandler.InitSpeechRecognizer(speech.Language, Config.GetSubFolder(coreHandler.GetLanguageDirectory(), pluginReference.NameInternal + @"\grammar_en-US.xml"));
                        break;
                }

                // SpeechRecognizerDetected is attached only when the core handler returned a
                // recognizer. Otherwise speech stays uninstalled, and StartSpeechRecognition and
                // StopSpeechRecognition do nothing.
                if (speechRecognizer != null)
                {
                    speechRecognizer.SpeechRecognized += SpeechRecognizerDetected;
                    speechInstalled = true;
                }
                else
                {
                    speechInstalled = false;
                }
            }
            catch (Exception exception)
            {
                coreHandler.SetLogMessage("Speech Recognition Component Initialization Error.", exception);

                speechInstalled = false;
            }

            return speechInstalled;
        }

        // Destroy speech recognition handler
        private void DestroySpeechRecognitionHandler()
        {
            // Called from DestroyPlugin whether or not init succeeded, with the recognizer field
            // as it stands.
            coreHandler.DisposeSpeechRecognizer(speechRecognizer);
        }

        /// <summary>
        /// Used by the switch-off timer and at exit. It creates a device handler for each call and
        /// passes it the address, the handler's default port and the plugin name.
        /// </summary>
        private bool SwitchOffTVDevice()
        {
            // The switch-off is attempted only for a valid IP address. Unknown device types return
            // false.
            if (coreHandler.IsValidIPAddress(tvDevice.IPAddress))
            {
                switch (tvDevice.Type)
                {
                    case TVDeviceType.Samsung:
                        SamsungTVHandler samsungTVHandler = new SamsungTVHandler();
                        if (samsungTVHandler != null)
                        {
                            return samsungTVHandler.SwitchOffTV(tvDevice.IPAddress, samsungTVHandler.GetTVDefaultPort(), pluginReference.Name, false);
                        }
                        break;

                    default:
                        break;
                }
            }

            return false;
        }

        #endregion

        #region power handling

        /// <summary>
        /// Check if power change allowed
        /// </summary>
        /// <returns>Power change allowed or not</returns>
        private bool CheckIfPowerChangeAllowed()
        {
            // Starts from allowed and narrows by what plays. Example: a windowed video with movie
            // or full screen prevention is allowed, but the same video in full screen is not.
            // Music prevention is checked only when no video counts as playing.
            bool powerChangeAllowed = true;

            // Check if full screen is opened
            if (coreHandler.IsMPInForeground())
            {
                // Video is treated as playing if the frame rate is zero while TV or video is
                // active, or if the graphics context reports video playback.
                if ((coreHandler.CheckIfFrameRateIsZero() && (coreHandler.IsTVPlaying() || coreHandler.IsVideoPlaying())) || GUIGraphicsContext.IsPlayingVideo)
                {
                    // Both prevention flags lead to the same test, so either one blocks a change
                    // only while the full-screen player is open.
                    if (powerPrevention.FullScreen)
                    {
                        powerChangeAllowed = !coreHandler.IsFullScreenOpen();
                    }
                    else if (powerPrevention.Movie)
                    {
                        powerChangeAllowed = !coreHandler.IsFullScreenOpen();
                    }
                }
                else
                {
                    // When no video is playing, music prevention blocks the change while music or
                    // radio plays, and visualisation prevention while the visualisation is shown.
                    powerChangeAllowed = !(powerPrevention.Music && (coreHandler.CheckIfMusicIsPlaying() || coreHandler.CheckIfRadioIsPlaying()));

                    if (powerPrevention.Visualisation && coreHandler.IsVisualisationScreenOpen())
                    {
                        powerChangeAllowed = false;
                    }
                }
            }
            else
            {
                // Power changes never happen while MediaPortal is not in the foreground.
                powerChangeAllowed = false;
            }

            return powerChangeAllowed;
        }

        // Reset power settings
        private void ResetPowerSettings()
        {
            // Called only from UserActivityDetected. Switch-off has no restore step here, and the
            // screensaver branch relies on IsActive having been set when the screensaver started.
            if (coreHandler.IsMPInForeground() && powerModeBrightness.TimeoutReached)
            {
                SetDefaultBrightnessSettings();
            }

            if (coreHandler.IsMPInForeground() && powerModeTurnoff.TimeoutReached)
            {
                SetDefaultTurnoffSettings();
            }

            // Unlike brightness and turn-off, the screensaver can be undone while MediaPortal is
            // not in the foreground, since its window is hidden then.
            if (powerModeScreensaver.IsActive && powerModeScreensaver.TimeoutReached)
            {
                SetDefaultScreensaverSettings();
            }
        }

        // Set default brightness settings
        private bool SetDefaultBrightnessSettings()
        {
            // Short-circuits on the flags, so nothing is set without a display handler or with
            // dimming off. Called at init, when the page closes, on activity after dimming, and
            // after a jump into a state where power changes are blocked.
            return displayHandlerInstalled && powerEnabled && powerModeBrightness.Enabled && displayHandler.SetDisplayBrightness(powerModeBrightness.DefaultLevel);
        }

        // Set timeout brightness settings
        private bool SetTimeoutBrightnessSettings()
        {
            // The display's answer becomes the caller's TimeoutReached, so a refused level leaves
            // the mode able to fire again after the next reset.
            if (displayHandlerInstalled && powerEnabled && powerModeBrightness.Enabled)
            {
                // The grace period is in milliseconds and blocks the calling thread, which for the
                // timer is the UI thread.
                Thread.Sleep(activationBrightnessKey.GracePeriod);
                return displayHandler.SetDisplayBrightness(powerModeBrightness.TimeoutLevel);
            }
            else
            {
                return false;
            }
        }

        // Set default turnoff settings
        private bool SetDefaultTurnoffSettings()
        {
            // Turns the displays on and restarts the recognition stopped by
            // SetTimeoutTurnoffSettings. It returns true without a result from the display
            // handler.
            if (displayHandlerInstalled && powerEnabled && powerModeTurnoff.Enabled)
            {
                displayHandler.TurnOnDisplays();
                StartSpeechRecognition();
                return true;
            }

            return false;
        }

        // Set timeout turnoff settings
        private bool SetTimeoutTurnoffSettings()
        {
            if (displayHandlerInstalled && powerEnabled && powerModeTurnoff.Enabled)
            {
                // Recognition stops before the displays go off and restarts when they come back on
                // in SetDefaultTurnoffSettings.
                StopSpeechRecognition();
                Thread.Sleep(activationTurnoffKey.GracePeriod);
                displayHandler.TurnOffDisplays();

                return true;
            }

            return false;
        }

        // Set timeout switchoff settings
        private bool SetTimeoutSwitchoffSettings()
        {
            // Recognition is stopped before the attempt, even if the switch-off then fails.
            if (powerEnabled && powerModeSwitchoff.Enabled)
            {
                StopSpeechRecognition();
                return SwitchOffTVDevice();
            }

            return false;
        }

        // Set default screen saver settings
        private bool SetDefaultScreensaverSettings()
        {
            // Undoes SetTimeoutScreensaverSettings in reverse order: it ends the screensaver
            // process, shows the main window again and restarts recognition.
            if (screenHandlerInstalled && powerEnabled && powerModeScreensaver.Enabled)
            {
                if (powerModeScreensaver.IsActive)
                {
                    screensaverHandler.TurnOffScreensaverByProcess();
                    coreHandler.RestoreWindow(mainWindowPtr);
                    StartSpeechRecognition();

                    return true;
                }
            }

            return false;
        }

        // Set screen saver turnoff settings
        private bool SetTimeoutScreensaverSettings()
        {
            // Skips when the screensaver is already marked active or already running. Either case
            // returns false and leaves TimeoutReached false.
            if (screenHandlerInstalled && powerEnabled && powerModeScreensaver.Enabled)
            {
                // The screensaver is not started when one is already running. Whether it is active
                // comes from the process start result.
                if (!powerModeScreensaver.IsActive && !screensaverHandler.GetScreensaverRunningState())
                {
                    StopSpeechRecognition();
                    Thread.Sleep(activationScreensaverKey.GracePeriod);
                    // The main window is hidden so the screensaver is not covered.
                    // SetDefaultScreensaverSettings restores it with the same handle.
                    coreHandler.HideWindow(mainWindowPtr);
                    powerModeScreensaver.IsActive = screensaverHandler.TurnOnScreensaverByProcess();

                    return powerModeScreensaver.IsActive;
                }
            }

            return false;
        }

        #endregion

        #region resolution handling

        /// <summary>
        /// Runs only when resolution is enabled, a command is set and a slot is confirmed in the
        /// dialog. The confirmation dialog follows, then the command runs with that slot's
        /// argument. With WaitUntilFinished it waits for the process with a limit of 60000,
        /// otherwise it only starts it. The selection is stored only on success.
        /// </summary>
        private bool SetResolution()
        {
            int selectedRow;

            // Is allowed
            if (resolutionEnabled && !string.IsNullOrEmpty(resolution.Command) && ShowResolutionDialog(out selectedRow) == CoreHandler.DialogResult.Confirmed && !string.IsNullOrEmpty(resolution.CommandArgument[selectedRow]))
            {
                // Request confirmation
                if (coreHandler.ShowConfirmationDialog(coreHandler.GetLocalizationString((int)LocalizationMessage.labelResolutionConfirmation, "Do you want activate screen resolution " + resolution.CommandDescription[selectedRow] + "?", resolution.CommandDescription[selectedRow])))
                {
                    // Try to set resolution
                    bool successState = resolution.WaitUntilFinished ? coreHandler.StartProcessAndWait(resolution.Command, resolution.CommandArgument[selectedRow], 60000) : coreHandler.StartProcess(resolution.Command, resolution.CommandArgument[selectedRow]);
                    if (successState)
                    {
                        resolutionActualSelection = selectedRow;
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region jump handling

        /// <summary>
        /// Called three times by LoadSettings. Type 3 gives the playing-now window and type 4 the
        /// visualisation window, and a self-defined number passes through when it is in range.
        /// </summary>
        private int GetTimeoutScreen(int targetType, int targetSelfDefined)
        {
            // A target type outside Nothing..SelfDefined is coerced to Nothing. Nothing falls to
            // the default branch and yields Invalid, which means no jump.
            targetType = coreHandler.IsNumeric(targetType, (int)ScreenJumpType.Nothing, (int)ScreenJumpType.SelfDefined, (int)ScreenJumpType.Nothing);
            if (targetType < (int)ScreenJumpType.SelfDefined)
            {
                switch ((ScreenJumpType)targetType)
                {
                    case ScreenJumpType.Home:
                        return (int)CoreHandler.Windows.WINDOW_HOME;

                    case ScreenJumpType.BasicHome:
                        return (int)CoreHandler.Windows.WINDOW_BASICHOME;

                    case ScreenJumpType.PlayingNow:
                        return (int)CoreHandler.Windows.WINDOW_SECOND_HOME;

                    case ScreenJumpType.Visualisation:
                        return (int)CoreHandler.Windows.WINDOW_VISUALISATION;

                    case ScreenJumpType.FullScreen:
                        return (int)CoreHandler.Windows.WINDOW_FULLSCREEN_VIDEO;

                    default:
                        return (int)ScreenJumpType.Invalid;
                }
            }
            else
            {
                // A self-defined target outside 1..100000 becomes Nothing (0). That is not
                // Invalid, so the jump code would still try to activate window 0.
                return coreHandler.IsNumeric(targetSelfDefined, minScreenNumber, maxScreenNumber, (int)ScreenJumpType.Nothing);
            }
        }

        /// <summary>
        /// With media playing and full screen prevention on, a jump is blocked while the
        /// full-screen player (video) or the visualisation (audio) is open. Playback without full
        /// screen prevention allows it. With nothing playing, only an open keyboard blocks it.
        /// </summary>
        private bool CheckIfScreenJumpAllowed()
        {
            bool screenJumpAllowed = true;

            // Media counts as playing when music or radio plays or the graphics context reports
            // playback. The same test opens SetTimeoutScreenSettings,
            // CheckIfSpeechRecognitionAllowed and the FullScreen speech command.
            if (coreHandler.CheckIfMusicIsPlaying() || coreHandler.CheckIfRadioIsPlaying() || GUIGraphicsContext.IsPlaying)
            {
                // Check if music or radio is playing, and check full screen is opened
                if (jumpScreenPrevention.FullScreen)
                {
                    // Video is recognised by TV or video playback, by the graphics context, or by
                    // a zero frame rate. The same test chooses the movie jump target.
                    if (coreHandler.IsTVPlaying() || coreHandler.IsVideoPlaying() || GUIGraphicsContext.IsPlayingVideo || coreHandler.CheckIfFrameRateIsZero())
                    {
                        screenJumpAllowed = !coreHandler.IsFullScreenOpen();
                    }
                    else
                    {
                        screenJumpAllowed = !coreHandler.IsVisualisationScreenOpen();
                    }
                }
            }
            else if (coreHandler.IsKeyboardOpen())
            {
                // Check if keyboard is opened
                screenJumpAllowed = false;
            }

            return screenJumpAllowed;
        }

        /// <summary>
        /// Checked first by SetTimeoutScreenSettings. A match cancels that jump, while
        /// TimeoutReached is still set by the caller.
        /// </summary>
        private bool CheckIfActiveScreenIsInScreenJumpScreenList()
        {
            if (jumpScreenPrevention.Screen)
            {
                for (int i = 0; i < maxScreenListCount; i++)
                {
                    // Entries from minScreenNumber to maxScreenNumber match. Unfilled slots hold
                    // 0, so they are skipped.
                    if (coreHandler.GetActiveWindow() == jumpScreenPrevention.ScreenList[i] && jumpScreenPrevention.ScreenList[i] >= minScreenNumber && jumpScreenPrevention.ScreenList[i] <= maxScreenNumber)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        // Set timeout screen settings
        private bool SetTimeoutScreenSettings()
        {
            // Check if there are special conditions for screen jumps first
            if (!CheckIfActiveScreenIsInScreenJumpScreenList())
            {
                // Video playback picks the movie target, other playback the music target, and idle
                // the default. Example: with radio playing and the music target set to Home, the
                // window switches to home unless it is already active.
                int targetScreen;

                // Check if for media specific target is defined
                if (coreHandler.CheckIfMusicIsPlaying() || coreHandler.CheckIfRadioIsPlaying() || GUIGraphicsContext.IsPlaying)
                {
                    if (coreHandler.IsTVPlaying() || coreHandler.IsVideoPlaying() || GUIGraphicsContext.IsPlayingVideo || coreHandler.CheckIfFrameRateIsZero())
                    {
                        targetScreen = jumpScreen.MovieTargetScreen;
                    }
                    else
                    {
                        targetScreen = jumpScreen.MusicTargetScreen;
                    }
                }
                else
                {
                    targetScreen = jumpScreen.DefaultTargetScreen;
                }

                // Check if new screen has to be activated
                if (coreHandler.GetActiveWindow() != targetScreen && targetScreen != (int)ScreenJumpType.Invalid)
                {
                    // After jumping, the brightness goes back to its default when power changes
                    // are blocked in the new state, for example full-screen video with full screen
                    // prevention on.
                    coreHandler.SetActiveWindow(targetScreen);

                    // Reset brightness also after jump screen action
                    if (!CheckIfPowerChangeAllowed())
                    {
                        SetDefaultBrightnessSettings();
                    }
                }
            }

            // Always returns true, so TimeoutReached is set even when no jump happened. This stops
            // the check from repeating until the next reset.
            return true;
        }

        #endregion

        #region speech handling

        /// <summary>
        /// Starts the recognizer only when it was created and speech is on. Called at init and when
        /// the display or screensaver is restored.
        /// </summary>
        private void StartSpeechRecognition()
        {
            if (speechInstalled && speechEnabled)
            {
                coreHandler.StartSpeechRecognizer(speechRecognizer);
            }
        }

        /// <summary>
        /// Called before the screensaver, turn-off and switch-off actions, and it does nothing when
        /// speech is off or was never installed.
        /// </summary>
        private void StopSpeechRecognition()
        {
            if (speechInstalled && speechEnabled)
            {
                coreHandler.StopSpeechRecognizer(speechRecognizer);
            }
        }

        /// <summary>
        /// Checked on every recognition. A match ignores the command but leaves the listening state
        /// as it is.
        /// </summary>
        private bool CheckIfActiveScreenIsInSpeechScreenList()
        {
            if (speechPrevention.Screen)
            {
                for (int i = 0; i < maxScreenListCount; i++)
                {
                    // The same bounds as the screen jump list apply: the zero slots never count as
                    // prevented.
                    if (coreHandler.GetActiveWindow() == speechPrevention.ScreenList[i] && speechPrevention.ScreenList[i] >= minScreenNumber && speechPrevention.ScreenList[i] <= maxScreenNumber)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handler for the recognizer's SpeechRecognized event. The listening commands are checked
        /// first, so a phrase equal to Start can enable listening and then be matched by later
        /// categories in the same call. Each category uses else-if internally, but every category
        /// is tested.
        /// </summary>
        private void SpeechRecognizerDetected(object sender, SpeechRecognizedEventArgs eventArgs)
        {
            try
            {
                // A command is acted on only while nothing blocks it, MediaPortal is in front, and
                // the display is neither off nor in screensaver. Except for the listening
                // commands, listening must be on.
                if (speechInstalled && speechEnabled && CheckIfSpeechRecognitionAllowed() && coreHandler.IsMPInForeground() && !CheckIfActiveScreenIsInSpeechScreenList() && !powerModeScreensaver.TimeoutReached && !powerModeTurnoff.TimeoutReached)
                {
                    // Development mode with disabled controls ignores commands, the same rule that
                    // stops the clock's timers in CheckTimer.
                    if ((developmentModeEnabled && !developmentMode.DisableControls) || !developmentModeEnabled)
                    {
                        // Stored before any comparison, so the result property shows it even when
                        // no command matches.
                        speechListenedCommand = eventArgs.Result.Text;

                        // Listening commands
                        if (speechListenedCommand == speech.ListeningCommand[(int)SpeechListeningCommandType.Start].Command)
                        {
                            SetSpeechRecognitionListeningSettings(SpeechListeningCommandType.Start);
                        }
                        else if (speechListenedCommand == speech.ListeningCommand[(int)SpeechListeningCommandType.Stop].Command)
                        {
                            SetSpeechRecognitionListeningSettings(SpeechListeningCommandType.Stop);
                        }

                        // Navigation commands
                        if (speechListened && speech.NavigationCommandEnabled)
                        {
                            if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Up].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Up);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Down].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Down);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Left].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Left);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Right].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Right);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Forward].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Forward);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Back].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Back);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.PageUp].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.PageUp);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.PageDown].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.PageDown);
                            }
                            else if (speechListenedCommand == speech.NavigationCommand[(int)SpeechNavigationCommandType.Select].Command)
                            {
                                SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType.Select);
                            }
                        }

                        // System specific commands
                        if (speechListened && speech.SystemCommandEnabled)
                        {
                            if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Shutdown].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Shutdown);
                            }
                            else if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Restart].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Restart);
                            }
                            else if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Sleep].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Sleep);
                            }
                            else if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Hibernate].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Hibernate);
                            }
                            else if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Logoff].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Logoff);
                            }
                            else if (speechListenedCommand == speech.SystemCommand[(int)SpeechSystemCommandType.Exit].Command)
                            {
                                SetSpeechRecognitionSystemSettings(SpeechSystemCommandType.Exit);
                            }
                        }

                        // Screen specific commands
                        if (speechListened && speech.ScreenCommandEnabled)
                        {
                            if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Home].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Home);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.BasicHome].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.BasicHome);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Television].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Television);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Music].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Music);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Radio].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Radio);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Video].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Video);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.Picture].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.Picture);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.PlayingNow].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.PlayingNow);
                            }
                            else if (speechListenedCommand == speech.ScreenCommand[(int)SpeechScreenCommandType.FullScreen].Command)
                            {
                                SetSpeechRecognitionScreenSettings(SpeechScreenCommandType.FullScreen);
                            }
                        }

                        // Plugin specific (screen jumps defined by the user) commands
                        if (speechListened && speech.PluginCommandEnabled)
                        {
                            // Plugin commands are looked up by text, so a phrase already handled
                            // above can still open a plugin window if it also appears here.
                            SetSpeechRecognitionPluginSettings(speechListenedCommand);
                        }
                    }
                }

                // Properties refresh after every recognition, including ignored ones, so the audio
                // level and the last result stay current.
                SetSpeechRecognitionProperties();
            }
            catch (Exception exception)
            {
                coreHandler.SetLogMessage("Speech recognition detection error.", exception);
            }
        }

        /// <summary>
        /// Applies the same playback rule as CheckIfScreenJumpAllowed but without the keyboard
        /// check, so an open keyboard does not block speech.
        /// </summary>
        private bool CheckIfSpeechRecognitionAllowed()
        {
            bool speechRecognitionAllowed = true;

            if (coreHandler.CheckIfMusicIsPlaying() || coreHandler.CheckIfRadioIsPlaying() || GUIGraphicsContext.IsPlaying)
            {
                // Check if music or radio is playing, and check full screen is opened
                if (speechPrevention.FullScreen)
                {
                    if (coreHandler.IsTVPlaying() || coreHandler.IsVideoPlaying() || GUIGraphicsContext.IsPlayingVideo || coreHandler.CheckIfFrameRateIsZero())
                    {
                        speechRecognitionAllowed = !coreHandler.IsFullScreenOpen();
                    }
                    else
                    {
                        speechRecognitionAllowed = !coreHandler.IsVisualisationScreenOpen();
                    }
                }
            }

            return speechRecognitionAllowed;
        }

        // Set speech recognition listening settings
        private void SetSpeechRecognitionListeningSettings(SpeechListeningCommandType type)
        {
            // Any type other than Start stops listening.
            speechListened = type == SpeechListeningCommandType.Start;
        }

        // Set speech recognition navigation settings
        private void SetSpeechRecognitionNavigationSettings(SpeechNavigationCommandType type)
        {
            // Every enum member sets an action ID, and the finished action is passed to
            // GUIWindowManager.OnAction.
            GUIAction action = new GUIAction();
            switch (type)
            {
                case SpeechNavigationCommandType.Up:
                    action.wID = GUIAction.ActionType.ACTION_MOVE_UP;
                    break;

                case SpeechNavigationCommandType.Down:
                    action.wID = GUIAction.ActionType.ACTION_MOVE_DOWN;
                    break;

                case SpeechNavigationCommandType.Left:
                    action.wID = GUIAction.ActionType.ACTION_MOVE_LEFT;
                    break;

                case SpeechNavigationCommandType.Right:
                    action.wID = GUIAction.ActionType.ACTION_MOVE_RIGHT;
                    break;

                case SpeechNavigationCommandType.Forward:
                    action.wID = GUIAction.ActionType.ACTION_STEP_FORWARD;
                    break;

                case SpeechNavigationCommandType.Back:
                    action.wID = GUIAction.ActionType.ACTION_STEP_BACK;
                    break;

                case SpeechNavigationCommandType.PageUp:
                    action.wID = GUIAction.ActionType.ACTION_PAGE_UP;
                    break;

                case SpeechNavigationCommandType.PageDown:
                    action.wID = GUIAction.ActionType.ACTION_PAGE_DOWN;
                    break;

                case SpeechNavigationCommandType.Select:
                    action.wID = GUIAction.ActionType.ACTION_SELECT_ITEM;
                    break;
            }

            GUIWindowManager.OnAction(action);
        }

        // Set speech recognition system settings
        private void SetSpeechRecognitionSystemSettings(SpeechSystemCommandType type)
        {
            // Exit closes MediaPortal, and the other cases act on the whole system through the
            // core handler.
            switch (type)
            {
                case SpeechSystemCommandType.Shutdown:
                    coreHandler.ShutdownSystem(false);
                    break;

                case SpeechSystemCommandType.Restart:
                    coreHandler.RebootSystem(false);
                    break;

                case SpeechSystemCommandType.Sleep:
                    coreHandler.SuspendSystem(false);
                    break;

                case SpeechSystemCommandType.Hibernate:
                    coreHandler.HibernateSystem(false);
                    break;

                case SpeechSystemCommandType.Logoff:
                    coreHandler.LogoffSystem(false);
                    break;

                case SpeechSystemCommandType.Exit:
                    coreHandler.ExitMediaPortal();
                    break;
            }
        }

        // Set speech recognition screen settings
        private void SetSpeechRecognitionScreenSettings(SpeechScreenCommandType type)
        {
            // Starting from the active window lets the final check skip SetActiveWindow when the
            // target is already shown.
            int selectedScreen = coreHandler.GetActiveWindow();
            switch (type)
            {
                case SpeechScreenCommandType.Home:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_HOME;
                    break;

                case SpeechScreenCommandType.BasicHome:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_BASICHOME;
                    break;

                case SpeechScreenCommandType.Television:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_TV;
                    break;

                case SpeechScreenCommandType.Music:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_MUSIC;
                    break;

                case SpeechScreenCommandType.Radio:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_RADIO;
                    break;

                case SpeechScreenCommandType.Video:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_VIDEOS;
                    break;

                case SpeechScreenCommandType.Picture:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_PICTURES;
                    break;

                case SpeechScreenCommandType.PlayingNow:
                    selectedScreen = (int)CoreHandler.Windows.WINDOW_SECOND_HOME;
                    break;

                case SpeechScreenCommandType.FullScreen:
                    // Without active playback the FullScreen command leaves the current screen,
                    // and nothing happens.
                    if (coreHandler.CheckIfMusicIsPlaying() || coreHandler.CheckIfRadioIsPlaying() || GUIGraphicsContext.IsPlaying)
                    {
                        if (coreHandler.IsTVPlaying() || coreHandler.IsVideoPlaying() || GUIGraphicsContext.IsPlayingVideo || coreHandler.CheckIfFrameRateIsZero())
                        {
                            selectedScreen = (int)CoreHandler.Windows.WINDOW_FULLSCREEN_VIDEO;
                        }
                        else
                        {
                            selectedScreen = (int)CoreHandler.Windows.WINDOW_SECOND_HOME;
                        }
                    }

                    break;
            }

            // SetActiveWindow runs only on a real change, so saying the name of the current screen
            // does nothing.
            if (selectedScreen != coreHandler.GetActiveWindow())
            {
                coreHandler.SetActiveWindow(selectedScreen);
            }
        }

        // Set speech recognition plugin settings
        private void SetSpeechRecognitionPluginSettings(string pluginCommand)
        {
            // Starts from the active window, so with no matching plugin command the final check
            // finds no change.
            int selectedScreen = coreHandler.GetActiveWindow();
            foreach (SpeechRecognitionCommand command in speech.PluginCommand)
            {
                // The first matching plugin command wins. No match keeps the active window, so no
                // change occurs.
                if (!string.IsNullOrEmpty(command.Command) && pluginCommand == command.Command)
                {
                    selectedScreen = command.ID;
                    break;
                }
            }

            if (selectedScreen != coreHandler.GetActiveWindow())
            {
                coreHandler.SetActiveWindow(selectedScreen);
            }
        }

        /// <summary>
        /// Publishes three skin properties: the listening icon name, the recognizer's volume level
        /// and the last recognised text. All three are cleared when speech is off or not installed.
        /// </summary>
        private void SetSpeechRecognitionProperties()
        {
            if (speechInstalled && speechEnabled)
            {
                coreHandler.SetProperty("SpeechRecognitionModeState", speechListened ? "screencontrol_listening.png" : CoreHandler.emptyString);
                coreHandler.SetProperty("SpeechRecognitionModeAudioLevel", coreHandler.GetSpeechRecognizerVolumeLevel(speechRecognizer).ToString());
                coreHandler.SetProperty("SpeechRecognitionModeResult", speechListenedCommand);
            }
            else
            {
                coreHandler.SetProperty("SpeechRecognitionModeState", CoreHandler.emptyString);
                coreHandler.SetProperty("SpeechRecognitionModeAudioLevel", CoreHandler.emptyString);
                coreHandler.SetProperty("SpeechRecognitionModeResult", CoreHandler.emptyString);
            }
        }

        #endregion

        #region update handling

        /// <summary>
        /// Hands the calling assembly and the UpdateCheck setting to the core handler, then runs
        /// the check. The notification is shown later, on page load.
        /// </summary>
        private void CheckPluginUpdate()
        {
            coreHandler.InitPluginUpdate(Assembly.GetCallingAssembly(), pluginUpdateCheck, true);
            coreHandler.CheckPluginUpdate();
        }

        private void ShowPluginUpdateNotification()
        {
            coreHandler.ShowPluginUpdateNotification();
        }
        #endregion

        #endregion

        #region constructors/destructors

        /// <summary>
        /// The core handler is created here as well, so ISetupForm members such as PluginName work
        /// before Init. Init creates it again.
        /// </summary>
        public ScreenControl()
            : base()
        {
            // InitHandler fills pluginReference, which PluginName, Description, Author and GetHome
            // read.
            InitHandler();
        }

        #endregion

        #region members

        /// <summary>
        /// The name comes from the plugin reference filled in the constructor.
        /// </summary>
        public string PluginName()
        {
            return pluginReference.Name;
        }

        public string Description()
        {
            // Returns the same name as PluginName.
            return pluginReference.Name;
        }

        public string Author()
        {
            return pluginReference.Author;
        }

        public void ShowPlugin()
        {
            InitSetup();
        }

        public bool CanEnable()
        {
            return true;
        }

        /// <summary>
        /// Matches GetID, so the setup entry and the window share one ID.
        /// </summary>
        public int GetWindowId()
        {
            return pluginNumber;
        }

        public override int GetID
        {
            get
            {
                return pluginNumber;
            }

            // The setter is ignored, so the window ID is always pluginNumber.
            set
            {
            }
        }

        public bool DefaultEnabled()
        {
            return true;
        }

        public bool HasSetup()
        {
            return true;
        }

        /// <summary>
        /// Example: with background mode off and menu text Screen Control, the home button shows
        /// that text and the plugin image, and true is returned. With background mode on, every
        /// string is empty and false is returned.
        /// </summary>
        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus,
                            out string strPictureImage)
        {
            // Background mode hides the home menu entry but keeps the plugin running.
            strButtonText = !backgroundMode ? menuText : string.Empty;
            strButtonImage = !backgroundMode ? pluginReference.Image : string.Empty;
            strButtonImageFocus = !backgroundMode ? pluginReference.Image : string.Empty;
            strPictureImage = !backgroundMode ? pluginReference.Image : string.Empty;

            return !backgroundMode;
        }

        /// <summary>
        /// Builds labels and states before the base class finishes loading the page.
        /// </summary>
        protected override void OnPageLoad()
        {
            InitPluginPage();
            base.OnPageLoad();
        }

        /// <summary>
        /// Restores the default brightness before the window is left.
        /// </summary>
        protected override void OnPageDestroy(int new_WindowId)
        {
            DestroyPluginPage();
            base.OnPageDestroy(new_WindowId);
        }

        /// <summary>
        /// InitPlugin runs fully before the skin is loaded, so the clock, hooks and speech are
        /// active even when the skin fails to load and false is returned.
        /// </summary>
        public override bool Init()
        {
            InitPlugin();
            return InitSkin();
        }

        /// <summary>
        /// Tears down the plugin before the base class releases the window.
        /// </summary>
        public override void DeInit()
        {
            DestroyPlugin();
            base.DeInit();
        }

        #endregion
    }
}
