/*
 * Gives the plugin its MediaPortal-side helpers: notification and Yes/No dialogs, a wait cursor,
 * control and skin-property access, language and localized strings, data types for moon values,
 * and SetupAPI-based disk device enumeration. Each dialog request is first checked against debug
 * flags and whether fullscreen is open. If it passes, it is run on MediaPortal's GUI thread
 * through GUIWindowManager.SendThreadCallbackAndWait, so the caller waits until the dialog closes.
 * Localized strings come from languageProvider, which is set only by GetLocalizationInformations;
 * until then every lookup returns the caller's default. DeviceClass opens a device-info set when
 * constructed, builds its DiskDevice list the first time Devices is read, and frees the set in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using System.IO;
using MediaPortal.GUI.Library;
using MediaPortal.Localisation;
using MediaPortal.Dialogs;
using MediaPortal.Player;
using MediaPortal.Profile;

using MediaPortal.Configuration;
using System.Management;

namespace Ralvemex.MPCore
{
    /// <summary>
    /// Core/Utils subclass for handling various plugin-related functions.
    /// <para>Used as a interfacing entity between the plugin and the unified .NET/MediaPortal codebase</para>
    /// </summary>
    public partial class CoreHandler
    {
        #region Public Methods

        #region Dialogs

        /// <summary>
        /// Shows a notification in three cases: the all-notifications debug flag is on and
        /// fullscreen is closed; that flag is off but isImportant is true and fullscreen is closed;
        /// or both debug flags are on and fullscreen is open. For example, an important
        /// notification while fullscreen is open and debug is off shows nothing. The method returns
        /// no result, and it does not wait when the dialog is skipped.
        /// </summary>
        public void ShowNotificationDialog(string header, string message, string value, bool isImportant)
        {
            GUIWindowManager.Callback callback = null;

            // IsFullScreenOpen is called again in each clause that is reached, so the answer is
            // read at the moment each clause is checked.
            if ((debugAllNotificationsEnabled && !IsFullScreenOpen()) || (!debugAllNotificationsEnabled && isImportant && !IsFullScreenOpen()) || (debugAllNotificationsEnabled && debugFullscreenNotificationsEnabled && IsFullScreenOpen()))
            {
                // The delegate ignores its three arguments and returns 0; it only opens the
                // dialog.
                callback = delegate(int param1, int param2, object data)
                {
                    OwnNotificationDialog(header, message, value);
                    return 0;
                };

                // Runs the delegate on MediaPortal's GUI thread and blocks until it returns;
                // because the dialog is modal, that is after it closes or times out.
                GUIWindowManager.SendThreadCallbackAndWait(callback, 0, 0, null);
            }
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog, with a given text popup.
        /// </summary>
        /// <param name="message"> Dialog string </param>
        /// <returns></returns>
        public bool ShowConfirmationDialog(string message)
        {
            return this.ShowConfirmationDialog(message, null, null, false);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog, with a given text popup.
        /// </summary>
        /// <param name="message"> Dialog string </param>
        /// <returns></returns>
        public bool ShowImportantConfirmationDialog(string message)
        {
            // With isImportant true, the dialog still shows when the all-dialogs debug flag is
            // off, but only while fullscreen is closed.
            return this.ShowConfirmationDialog(message, null, null, true);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog created with two text popups.
        /// <para>Used when the second text input is given.</para>
        /// </summary>
        /// <param name="message1"> Dialog string 1 </param>
        /// <param name="message2"> Dialog string 2 </param>
        /// <returns></returns>
        public bool ShowConfirmationDialog(string message1, string message2)
        {
            // Second line given, no value, so neither line has "{0}" replaced.
            return this.ShowConfirmationDialog(message1, message2, null, false);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog created with two text popups.
        /// <para>Used when the second text input is given.</para>
        /// </summary>
        /// <param name="message1"> Dialog string 1 </param>
        /// <param name="message2"> Dialog string 2 </param>
        /// <returns></returns>
        public bool ShowImportantConfirmationDialog(string message1, string message2)
        {
            // Same as the two-line form, with isImportant true.
            return this.ShowConfirmationDialog(message1, message2, null, true);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog created with two text popups.
        /// <para>Used when the third text input is given.</para>
        /// </summary>
        /// <param name="message1"> Dialog string 1 </param>
        /// <param name="message2"> Dialog string 2 </param>
        /// <param name="value"> Value used to replace the placeholder in the texts </param>
        /// <returns></returns>
        public bool ShowConfirmationDialog(string message1, string message2, string value)
        {
            return this.ShowConfirmationDialog(message1, message2, value, false);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog created with two text popups.
        /// <para>Used when the third text input is given.</para>
        /// </summary>
        /// <param name="message1"> Dialog string 1 </param>
        /// <param name="message2"> Dialog string 2 </param>
        /// <param name="value"> Value used to replace the placeholder in the texts </param>
        /// <returns></returns>
        public bool ShowImportantConfirmationDialog(string message1, string message2, string value)
        {
            // Important variant of the three-text form.
            return this.ShowConfirmationDialog(message1, message2, value, true);
        }

        /// <summary>
        /// Shows a Yes/No MediaPortal confirmation dialog created with two text popups.
        /// <para>Used when the third text input is given.</para>
        /// </summary>
        /// <param name="message1"> Dialog string 1 </param>
        /// <param name="message2"> Dialog string 2 (can be null)</param>
        /// <param name="value"> Value used to replace the placeholder in the texts (can be null) </param>
        /// <param name="isImportant"> Flag to show the message even if dialogs are otherwise not shown. </param>
        /// <returns></returns>
        public bool ShowConfirmationDialog(string message1, string message2, string value, bool isImportant)
        {
            // Uses the same gating as ShowNotificationDialog, but with the dialog debug flags
            // instead of the notification ones.
            GUIWindowManager.Callback callback = null;

            // Captured by the delegate. Its value is read only after SendThreadCallbackAndWait
            // returns, which is after the GUI thread has assigned it.
            bool result = false;

            if ((debugAllDialogsEnabled && !IsFullScreenOpen()) || (!debugAllDialogsEnabled && isImportant && !IsFullScreenOpen()) || (debugAllDialogsEnabled && debugFullscreenDialogsEnabled && IsFullScreenOpen()))
            {
                callback = delegate(int param1, int param2, object data)
                {
                    // Runs on the GUI thread; false if the confirmation dialog could not be
                    // created.
                    result = OwnConfirmationDialog(message1, message2, value);
                    return 0;
                };

                GUIWindowManager.SendThreadCallbackAndWait(callback, 0, 0, null);
                return result;
            }
            else
            {
                // When the dialog is suppressed the answer is true, so callers go ahead as if the
                // user chose Yes. Example: all-dialogs debug off and isImportant false gives true
                // with no prompt.
                return true;
            }
        }

        /// <summary>
        /// Single-line variant that uses the plugin name, not a caller-given heading, and reports no
        /// answer.
        /// </summary>
        private void OwnConfirmationDialog(string _Message)
        {
            // Stored in waitScreen, not confirmationScreen. If CreateDialog returns null, nothing
            // is shown and nothing is thrown.
            waitScreen = CreateDialog();

            if (waitScreen != null)
            {
                waitScreen.SetHeading(pluginInfo);
                waitScreen.SetLine(1, _Message);
                // DoModal blocks on the active window until the user closes the dialog; the result
                // is not read.
                waitScreen.DoModal(GetActiveWindow());
            }
        }

        /// <summary>
        /// Builds a notification with a caller-given heading. Only "{0}" is replaced, and only when
        /// _Value is not null. Example: "Saved {0}" with "3 files" gives "Saved 3 files".
        /// </summary>
        private void OwnNotificationDialog(string _Header, string _Message, string _Value)
        {
            notificationScreen = CreateNotificationDialog();

            if (notificationScreen != null)
            {
                notificationScreen.SetHeading(_Header);
                if (_Value != null)
                    notificationScreen.SetText(_Message.Replace("{0}", _Value));
                else
                    notificationScreen.SetText(_Message);
                // The timeout lets the dialog close by itself after notificationDisplayTimeSecs,
                // even if the user does nothing.
                notificationScreen.TimeOut = notificationDisplayTimeSecs;
                notificationScreen.DoModal(GetActiveWindow());
            }
        }

        /// <summary>
        /// Fills the Yes/No dialog and returns IsConfirmed after DoModal ends. It returns false
        /// when CreateConfirmationDialog gives null.
        /// </summary>
        private bool OwnConfirmationDialog(string _Message1, string _Message2, string _Value)
        {
            confirmationScreen = CreateConfirmationDialog();

            if (confirmationScreen != null)
            {
                // Clears the dialog's controls before the heading, default button and lines are
                // set for this call.
                confirmationScreen.ResetAllControls();
                confirmationScreen.SetHeading(pluginInfo);
                // dialogDefaultCheck decides whether Yes is the preselected answer.
                confirmationScreen.SetDefaultToYes(dialogDefaultCheck);
                if (_Value != null)
                    confirmationScreen.SetLine(1, _Message1.Replace("{0}", _Value));
                else
                    confirmationScreen.SetLine(1, _Message1);
                if (_Message2 != null && _Value != null)
                    confirmationScreen.SetLine(2, _Message2.Replace("{0}", _Value));
                else
                    confirmationScreen.SetLine(2, _Message2);
                confirmationScreen.DoModal(GetActiveWindow());
                return confirmationScreen.IsConfirmed;
            }

            return false;
        }
        #endregion

        #region WaitCursor
        /// <summary>
        /// Resets waitCursorDisplayed without calling GUIWaitCursor.Hide. A cursor that is on
        /// screen when this runs is therefore no longer tracked, and HideWaitCursor will not remove
        /// it.
        /// </summary>
        public void SetWaitCursorMode(bool enabled)
        {
            hasWaitCursorMode = enabled;
            waitCursorDisplayed = false;
        }

        /// <summary>
        /// Does nothing unless the mode is on and the cursor is not already marked shown, so
        /// repeated calls show it at most once.
        /// </summary>
        public void ShowWaitCursor()
        {
            if (hasWaitCursorMode && !waitCursorDisplayed)
            {
                // If Show throws, GUIWaitCursor is initialized and Show is tried again. An
                // exception from that second try propagates, and the flag stays false.
                try
                {
                    GUIWaitCursor.Show();
                }
                catch
                {
                    GUIWaitCursor.Init();
                    GUIWaitCursor.Show();
                }
                waitCursorDisplayed = true;
            }
        }
        /// <summary>
        /// Hides only what ShowWaitCursor marked as shown; with the mode off this does nothing.
        /// </summary>
        public void HideWaitCursor()
        {
            if (hasWaitCursorMode && waitCursorDisplayed)
            {
                GUIWaitCursor.Hide();
                waitCursorDisplayed = false;
            }
        }

        /// <summary>
        /// Reports the tracked flag, not a state queried from GUIWaitCursor.
        /// </summary>
        public bool IsWaitCursorVisible()
        {
           return waitCursorDisplayed;
        }
        #endregion

        #region Controls Utils

        /// <summary>
        /// The control is a skin control id, looked up in whichever window is active at the moment
        /// of the call.
        /// </summary>
        public void SetControlLabel(int control, string message)
        {
            GUIControl.SetControlLabel(GUIWindowManager.ActiveWindow, control, message);
        }

        /// <summary>
        /// Dispatches on the flag to the one-argument EnableControl or to DisableControl.
        /// </summary>
        public void EnableControl(int control, bool enabled)
        {
            if (enabled)
                this.EnableControl(control);
            else
                this.DisableControl(control);
        }

        /// <summary>
        /// All the one-argument helpers below act on GUIWindowManager.ActiveWindow, so they affect
        /// a different window if the active one has changed.
        /// </summary>
        public void EnableControl(int control)
        {
            GUIControl.EnableControl(GUIWindowManager.ActiveWindow, control);
        }
        public void DisableControl(int control)
        {
            GUIControl.DisableControl(GUIWindowManager.ActiveWindow, control);
        }
        public void FocusControl(int control)
        {
            GUIControl.FocusControl(GUIWindowManager.ActiveWindow, control);
        }
        public void HideControl(int control)
        {
            GUIControl.HideControl(GUIWindowManager.ActiveWindow, control);
        }

        /// <summary>
        /// Dispatches on the flag to SelectControl or DeselectControl.
        /// </summary>
        public void SelectControl(int control, bool selected)
        {
            if (selected)
                this.SelectControl(control);
            else
                this.DeselectControl(control);
        }

        public void SelectControl(int control)
        {
            GUIControl.SelectControl(GUIWindowManager.ActiveWindow, control);
        }
        public void DeselectControl(int control)
        {
            GUIControl.DeSelectControl(GUIWindowManager.ActiveWindow, control);
        }
        #endregion

        #region Images Utils
        /// <summary>
        /// Puts a copy of the bitmap into an image control under the texture name. Locking the
        /// bitmap makes this wait for any other code holding a lock on the same instance.
        /// </summary>
        public void DrawImageControl(System.Drawing.Bitmap image, string texture, MediaPortal.GUI.Library.GUIImage control)
        {
            lock (image)
            {
                try
                {
                    // The clone gives the control its own Image, separate from the caller's
                    // bitmap.
                    Image imagereal = (Image)image.Clone();

                    // The control is hidden during the swap: FileName goes empty, MemoryImage
                    // takes the clone, then FileName becomes texture and the control is shown with
                    // aspect ratio kept.
                    control.IsVisible = false;
                    control.FileName = string.Empty;
                    control.MemoryImage = imagereal;
                    control.FileName = texture;
                    control.IsVisible = true;
                    control.KeepAspectRatio = true;

                    // Releases any texture cached under this name in GUITextureManager after the
                    // control is pointed at it.
                    GUITextureManager.ReleaseTexture(texture);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Removes the memory image and file name, but leaves the control visible with aspect ratio
        /// kept. Exceptions are swallowed.
        /// </summary>
        public void ClearImageControl(MediaPortal.GUI.Library.GUIImage control)
        {
            try
            {
                control.IsVisible = false;
                control.FileName = string.Empty;
                control.MemoryImage = null;
                control.FileName = string.Empty;
                control.IsVisible = true;
                control.KeepAspectRatio = true;
            }
            catch
            { }
        }
        #endregion

        #region Properties Utils
        /// <summary>
        /// Prepends pluginPrefix to the name. Example: field "Status" sets the property named
        /// pluginPrefix followed by "Status".
        /// </summary>
        public void SetProperty(string field, string value)
        {
            SetExternalProperty(pluginPrefix + field, value);
        }

        /// <summary>
        /// Reads back a property written by SetProperty, using the same prefix.
        /// </summary>
        public string GetProperty(string field)
        {
            return GetExternalProperty(pluginPrefix + field);
        }

        /// <summary>
        /// A null or empty value is written as emptyString, so such values are never stored as they
        /// are.
        /// </summary>
        public void SetExternalProperty(string field, string value)
        {
            GUIPropertyManager.SetProperty(field, !string.IsNullOrEmpty(value) ? value : emptyString);
        }

        /// <summary>
        /// A missing or empty property comes back as emptyString, matching what SetExternalProperty
        /// writes.
        /// </summary>
        public string GetExternalProperty(string field)
        {
            string value = GUIPropertyManager.GetProperty(field);

            if (string.IsNullOrEmpty(value))
                return emptyString;

            return value;
        }

        /// <summary>
        /// The name is "#DevelopmentProperty" followed by the number, e.g. 3 gives
        /// "#DevelopmentProperty3". The value is written unchanged, with no emptyString
        /// substitution.
        /// </summary>
        public void SetDevelopmentProperty(int fieldNumber, string value)
        {
            GUIPropertyManager.SetProperty("#DevelopmentProperty" + fieldNumber, value);

        }
        #endregion

        #region Language Utils

        /// <summary>
        /// Reads gui/language from MediaPortal.xml, with "English" as the default. The name is
        /// lowercased and matched against full names and codes written as "xx", "xx-yy" or
        /// "xx(yy)". Example: "EN-GB" becomes "en-gb" and maps to EnglishUK. Any unlisted value
        /// maps to English.
        /// </summary>
        public LocalisationLanguage GetLocalizationLanguage()
        {
            // The using block disposes the settings reader on every return from the switch.
            using (Settings xmlreader = new MediaPortal.Profile.Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
            {
                string languageName = xmlreader.GetValueAsString("gui", "language", "English");

                // ToLower follows the current culture, so the labels must be written in lowercase
                // to match.
                switch (languageName.ToLower())
                {
                    case "english":
                        return LocalisationLanguage.English;

                    case "en-us":
                    case "en(us)":
                        return LocalisationLanguage.EnglishUS;

                    case "en-gb":
                    case "en(gb)":
                    case "en-uk":
                    case "en(uk)":
                        return LocalisationLanguage.EnglishUK;

                    case "en-nz":
                    case "en(nz)":
                        return LocalisationLanguage.EnglishNZ;

                    case "deutsch":
                    case "de":
                    case "de-de":
                    case "de(de)":
                    case "german":
                        return LocalisationLanguage.German;

                    case "dutch":
                    case "nl":
                    case "nl-nl":
                    case "nl(nl)":
                        return LocalisationLanguage.Dutch;

                    case "français":
                    case "fr":
                    case "fr-fr":
                    case "fr(fr)":
                    case "french":
                        return LocalisationLanguage.Français;

                    case "italiano":
                    case "it":
                    case "it-it":
                    case "it(it)":
                    case "italian":
                        return LocalisationLanguage.Italiano;

                    case "magyar nyelv":
                    case "magy":
                    case "hu-hu":
                    case "hu(hu)":
                    case "hungarian":
                        return LocalisationLanguage.Magyar;

                    case "español":
                    case "es":
                    case "es-es":
                    case "es(es)":
                    case "spanish":
                        return LocalisationLanguage.Spanish;

                    case "swedish":
                    case "sv":
                    case "sv-se":
                    case "sv(se)":
                        return LocalisationLanguage.Swedish;

                    case "russian":
                    case "ru":
                    case "ru-ru":
                    case "ru(ru)":
                        return LocalisationLanguage.Russian;

                    case "polish":
                    case "pl":
                    case "pl-pl":
                    case "pl(pl)":
                        return LocalisationLanguage.Polish;

                    case "bulgarian":
                    case "bt":
                    case "bt-bt":
                    case "bt(bt)":
                        return LocalisationLanguage.Bulgarian;

                    case "romanian":
                    case "ro":
                    case "ro-ro":
                    case "ro(ro)":
                        return LocalisationLanguage.Romanian;

                    case "czech":
                    case "cs":
                    case "cs-cz":
                    case "cs(cz)":
                        return LocalisationLanguage.Czech;

                    case "portuguese":
                    case "pr":
                    case "pr-pr":
                    case "pr(pr)":
                    case "pt-pt":
                    case "pt(pt)":
                        return LocalisationLanguage.Portuguese;

                    case "korean":
                    case "ko":
                    case "ko-ko":
                    case "ko(ko)":
                        return LocalisationLanguage.Korean;

                    case "danish":
                    case "dk":
                    case "dk-dk":
                    case "dk(dk)":
                        return LocalisationLanguage.Danish;

                    // Unknown names, including an empty setting, fall back to English.
                    default:
                        return LocalisationLanguage.English;
                }
            }
        }

        /// <summary>
        /// Turns an enum value into a short code; every English variant gives "en". Example: German
        /// gives "de", which GetLocalizationLanguage maps back to German. Values not listed also
        /// give "en".
        /// </summary>
        public string GetLocalizationCode(LocalisationLanguage language)
        {
            switch (language)
            {
                case LocalisationLanguage.EnglishUS:
                case LocalisationLanguage.EnglishNZ:
                case LocalisationLanguage.EnglishUK:
                case LocalisationLanguage.English:
                    return "en";

                case LocalisationLanguage.German:
                    return "de";

                case LocalisationLanguage.Dutch:
                    return "nl";

                case LocalisationLanguage.Français:
                    return "fr";

                case LocalisationLanguage.Italiano:
                    return "it";

                case LocalisationLanguage.Magyar:
                    return "hu";

                case LocalisationLanguage.Spanish:
                    return "es";

                case LocalisationLanguage.Swedish:
                    return "sv";

                case LocalisationLanguage.Russian:
                    return "ru";

                case LocalisationLanguage.Polish:
                    return "pl";

                case LocalisationLanguage.Bulgarian:
                    return "bt";

                case LocalisationLanguage.Romanian:
                    return "ro";

                case LocalisationLanguage.Czech:
                    return "cs";

                case LocalisationLanguage.Portuguese:
                    return "pr";

                case LocalisationLanguage.Korean:
                    return "ko";

                case LocalisationLanguage.Danish:
                    return "da";

                default:
                    return "en";
            }
        }

        /// <summary>
        /// Builds the path of strings_en.xml in the plugin's string folder and continues only if
        /// that file exists. It then reads the MediaPortal language, creates a LocalisationProvider
        /// for the folder, and loads MediaPortal's own strings. It returns whether languageProvider
        /// is set. When the file is missing, languageProvider keeps whatever it held before.
        /// </summary>
        public bool GetLocalizationInformations()
        {
            // Both paths come from the language directory plus LocalStringDirectory; the first
            // also names the English strings file.
            string languageLocalizationPath = Config.GetSubFolder(GetLanguageDirectory(), LocalStringDirectory + "\\strings_en.xml");
            string languagePath = Config.GetSubFolder(GetLanguageDirectory(), LocalStringDirectory);

            if (File.Exists(languageLocalizationPath))
            {
                Settings reader = new MediaPortal.Profile.Settings(Config.GetFile(GetConfigurationDirectory(), "MediaPortal.xml"));

                string newMediaPortalLanguage = reader.GetValueAsString("gui", "language", "English");
                // A null language name falls back to MediaPortal's current language. Otherwise the
                // name is turned into a culture name for the provider.
                string newMediaPortalLanguageName = newMediaPortalLanguage == null ? GUILocalizeStrings.CurrentLanguage() : GUILocalizeStrings.GetCultureName(newMediaPortalLanguage);

                languageProvider = new LocalisationProvider(languagePath, newMediaPortalLanguageName);

                // If MediaPortal's string load fails, the provider just created is dropped, so
                // lookups return defaults.
                if (!GUILocalizeStrings.Load(newMediaPortalLanguage))
                {
                    languageProvider = null;
                }

                reader.Dispose();
            }

            return (languageProvider != null);
        }

        /// <summary>
        /// Obtains the localised string from the current MediaPortal string database, with given default input.
        /// <para>This string is used in all dialogs, labels and properties, when specified as the localisation string input.</para>
        /// </summary>
        /// <param name="localizationCode"> The string ID </param>
        /// <param name="localizationDefault"> The default string text </param>
        /// <returns></returns>
        public string GetLocalizationString(int localizationCode, string localizationDefault)
        {
            // Without parameters, no placeholder is replaced.
            return GetLocalizationString(localizationCode, localizationDefault, null, null);
        }

        /// <summary>
        /// Obtains the localised string from the current MediaPortal string database, with given default input.
        /// <para>This string is used in all dialogs, labels and properties, when specified as the localisation string input.</para>
        /// </summary>
        /// <param name="localizationCode"> The string ID </param>
        /// <param name="localizationDefault"> The default string text </param>
        /// <param name="localizationParam1"> String parameter used to display extra information in the localised text </param>
        /// <returns></returns>
        public string GetLocalizationString(int localizationCode, string localizationDefault, string localizationParam1)
        {
            // Only "{0}" is replaced.
            return GetLocalizationString(localizationCode, localizationDefault, localizationParam1, null);
        }

        /// <summary>
        /// Obtains the localised string from the current MediaPortal string database, with given default input.
        /// <para>This string is used in all dialogs, labels and properties, when specified as the localisation string input.</para>
        /// </summary>
        /// <param name="localizationCode"> The string ID </param>
        /// <param name="localizationDefault"> The default string text </param>
        /// <param name="localizationParam1"> String parameter used to display extra information in the localised text </param>
        /// <param name="localizationParam2"> String parameter used to display further extra information in the localised text </param>
        /// <returns></returns>
        public string GetLocalizationString(int localizationCode, string localizationDefault, string localizationParam1, string localizationParam2)
        {

            // Looks up the code in LocalStringSection. An exception or an empty result falls back
            // to the caller's default. Then "{0}" and "{1}" are replaced by the parameters that
            // are non-empty. Example: "Found {0} of {1}" with "2" and "5" gives "Found 2 of 5".
            if (languageProvider != null)
            {
                string localisedText;
                try
                {
                    localisedText = languageProvider.GetString(LocalStringSection, localizationCode);
                }
                catch
                {
                    localisedText = string.Empty;
                }

                if (string.IsNullOrEmpty(localisedText))
                {
                    localisedText = localizationDefault;
                }

                if (!string.IsNullOrEmpty(localizationParam1))
                {
                    localisedText = localisedText.Replace("{0}", localizationParam1);
                }
                if (!string.IsNullOrEmpty(localizationParam2))
                {
                    localisedText = localisedText.Replace("{1}", localizationParam2);
                }

                return localisedText;
            }
            else
            {
                // With no provider, the default is returned as it is, and its placeholders are not
                // replaced.
                return localizationDefault;
            }
        }
        #endregion

        #endregion

        #region Shared internal logic for moon phase calculation

        /// <summary>
        /// Stores an observer's latitude, longitude, elevation and time in a GeographicalLocation.
        /// The nested structs are plain field groups for phase, position and rise/set values.
        /// </summary>
        private sealed class MoonCalculator
        {
            private GeographicalLocation _location;

            public MoonCalculator(double latitude, double longitude, double elevation, DateTime time)
            {
                // default() zeroes every field before the four inputs are copied in.
                _location = default(GeographicalLocation);
                _location._latitude = latitude;
                _location._longitude = longitude;
                _location._elevation = elevation;
                _location.Time = time;
            }

            /// <summary>
            /// One record of phase values for a moment, from Julian date through node values, plus
            /// the resulting MoonPhase.
            /// </summary>
            internal struct MoonPhaseInfo
            {
                public double julianDate;
                public double phaseAngle;
                public double phaseAngleDecimal;
                public double illuminatedFraction;
                public double eclipticLongitude;
                public double eclipticLatitude;
                public double phaseAgeDecimal;
                public double phaseAgeCycle;
                public double eclipticLongitudeSun;
                public double eclipseRageCycleFraction;
                public double distance;
                public double rightAscension;
                public double declination;
                public double meanAnomaly;
                public double meanAnomalySun;
                public double meanLongitude;
                public double argumentOfLatitude;
                public double ascendingNode;
                public MoonPhase moonPhase;
            }

            /// <summary>
            /// The observer record the constructor fills.
            /// </summary>
            internal struct GeographicalLocation
            {
                public double _longitude;
                public double _latitude;
                public double _elevation;
                public DateTime Time;
            }

            /// <summary>
            /// Position values together with a nested MoonRiseSet.
            /// </summary>
            internal struct MoonPositionInfo
            {
                public double _altitude;
                public double _azimuth;
                public double _parallax;
                public MoonRiseSet _moonRiseSet;
            }

            /// <summary>
            /// A public record that combines time, phase, position and rise/set fields in one
            /// struct.
            /// </summary>
            public struct MoonEventsInfo
            {
                public DateTime _time;
                public double _distance;
                public double _age;
                public double _illumination;
                public double _eclipticLongitude;
                public double _eclipticLatitude;
                public double _eclipticLongitudeSun;
                public double _rightAscension;
                public double _declination;
                public double _altitude;
                public double _azimuth;
                public double _phaseAngle;
                public double _julianDate;
                public double _hourAngle;
                public double _parallax;
                public double _siderealTime;
                public MoonPhase _moonPhase;
                public MoonRiseSet _moonRiseSet;
            }

            /// <summary>
            /// Rise, transit and set values, each paired with an azimuth or altitude, all stored as
            /// doubles.
            /// </summary>
            public struct MoonRiseSet
            {
                public double _riseTime;
                public double _riseAzimuth;
                public double _transitTime;
                public double _transitAltitude;
                public double _setTime;
                public double _setAzimuth;
            }
        }

        #endregion

        /// <summary>
        /// Mirrors the Win32 LASTINPUTINFO layout: two 32-bit fields marshalled as unsigned.
        /// </summary>
        private struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public int dwTime;

            /// <summary>
            /// Computed once when the type is initialized; the static field is not part of the
            /// layout, so the size is 8 bytes.
            /// </summary>
            private static readonly int SizeOf = Marshal.SizeOf(typeof(LASTINPUTINFO));
        }

        #region Disk Enumerator Logic

        /// <summary>
        /// Win32 API Callers, constants, and method handling logic.
        /// <para>Used for handling drive eject functions, compatibility with hardware.</para>
        /// </summary>
        internal sealed class NativeMethods
        {
            #region Constructors

            /// <summary>
            /// The private constructor stops instantiation; all members are static declarations and
            /// nested types.
            /// </summary>
            private NativeMethods()
            {
            }

            #endregion

            #region Constants

            /// <summary>
            /// Compared with the handle from SetupDiGetClassDevs after ToInt32.
            /// </summary>
            internal const int INVALID_HANDLE_VALUE = -1;
            /// <summary>
            /// The config-manager functions return 0 on success; any other value is an error code.
            /// </summary>
            internal const int CR_SUCCESS = 0;
            /// <summary>
            /// SetupDiGetDeviceRegistryProperty reports this for a property that is absent; the
            /// registry helpers then return their default.
            /// </summary>
            internal const int ERROR_INVALID_DATA = 13;
            /// <summary>
            /// Expected from the first, size-only call to SetupDiGetDeviceInterfaceDetail.
            /// </summary>
            internal const int ERROR_INSUFFICIENT_BUFFER = 122;
            /// <summary>
            /// Ends the interface enumeration loop in Devices.
            /// </summary>
            internal const int ERROR_NO_MORE_ITEMS = 259;
            /// <summary>
            /// Combined with DIGCF_DEVICEINTERFACE (0x2 | 0x10 = 0x12): only present devices that
            /// expose interfaces of the class GUID.
            /// </summary>
            internal const int DIGCF_PRESENT = 0x2;
            internal const int DIGCF_DEVICEINTERFACE = 0x10;

            #endregion

            #region Win32 Kernal32 APIs

            /// <summary>
            /// Fills the StringBuilder with the volume name; the capacity is passed as the buffer
            /// length.
            /// </summary>
            [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
            internal static extern bool GetVolumeNameForVolumeMountPoint(string volumeName, StringBuilder uniqueVolumeName, int uniqueNameBufferCapacity);

            /// <summary>
            /// Returns a raw handle that the caller must close with CloseHandle.
            /// </summary>
            [DllImport("Kernel32.dll", SetLastError = true)]
            internal static extern IntPtr CreateFile(string fileName, Int32 desiredAccess, Int32 shareMode, IntPtr securityAttributes, Int32 creationDisposition, Int32 flagsAndAttributes, IntPtr templateFile);

            [DllImport("Kernel32.dll", SetLastError = true)]
            internal static extern bool DeviceIoControl(IntPtr hDevice, Int32 dwIoControlCode, IntPtr lpInBuffer, Int32 nInBufferSize, IntPtr lpOutBuffer, Int32 nOutBufferSize, out Int32 lpBytesReturned, IntPtr lpOverlapped);

            [DllImport("Kernel32.dll", SetLastError = true)]
            internal static extern bool CloseHandle(IntPtr hObject);

            #endregion

            #region Win32 SetupApi APIs

            /// <summary>
            /// Declared from setupapi.dll. These return a config-manager result code rather than
            /// setting the Win32 last error.
            /// </summary>
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern int CM_Get_Parent(ref int pdnDevInst, int dnDevInst, int ulFlags);
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern int CM_Get_Device_ID(int dnDevInst, StringBuilder buffer, int bufferLen, int ulFlags);
            /// <summary>
            /// This overload receives the veto reason and name when an eject is refused.
            /// </summary>
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern int CM_Request_Device_Eject(int dnDevInst, out PNP_VETO_TYPE pVetoType, StringBuilder pszVetoName, int ulNameLength, int ulFlags);
            /// <summary>
            /// This overload takes a pointer instead, so IntPtr.Zero can be passed when no veto
            /// type is wanted.
            /// </summary>
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern int CM_Request_Device_Eject(int dnDevInst, IntPtr pVetoType, StringBuilder pszVetoName, int ulNameLength, int ulFlags);
            /// <summary>
            /// Passing 0 as enumerator sends a null pointer. The result is compared with
            /// INVALID_HANDLE_VALUE.
            /// </summary>
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, Int32 enumerator, IntPtr hwndParent, Int32 flags);
            /// <summary>
            /// SP_DEVINFO_DATA and SP_DEVICE_INTERFACE_DATA are classes, so they are passed as
            /// pointers to their fields; null sends a null pointer.
            /// </summary>
            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
            internal static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, SP_DEVINFO_DATA deviceInfoData, ref Guid interfaceClassGuid, Int32 memberIndex, SP_DEVICE_INTERFACE_DATA deviceInterfaceData);
            [DllImport("setupapi.dll", SetLastError = true)]
            internal static extern bool SetupDiOpenDeviceInfo(IntPtr deviceInfoSet, string deviceInstanceId, IntPtr hwndParent, Int32 openFlags, SP_DEVINFO_DATA deviceInfoData);
            [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
            internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, SP_DEVICE_INTERFACE_DATA deviceInterfaceData, IntPtr deviceInterfaceDetailData, Int32 deviceInterfaceDetailDataSize, ref Int32 requiredSize, SP_DEVINFO_DATA deviceInfoData);
            [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
            internal static extern bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, SP_DEVINFO_DATA deviceInfoData, Int32 property, out Int32 propertyRegDataType, IntPtr propertyBuffer, Int32 propertyBufferSize, out Int32 requiredSize);
            /// <summary>
            /// Frees a set opened by SetupDiGetClassDevs; the return value is unsigned.
            /// </summary>
            [DllImport("setupapi.dll")]
            internal static extern uint SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

            /// <summary>
            /// One entry of the volume's disk extents: the disk number, padded to 8 bytes, then the
            /// extent's offset and length, 24 bytes in all.
            /// </summary>
            internal struct DiskExtent
            {
                /// <summary>
                /// Four-byte disk number, followed by two eight-byte values.
                /// </summary>
                internal int DiskIndex;
                internal long StartingOffset;
                internal long ExtentLength;
            }

            /// <summary>
            /// Holds device type, device number and partition number as declared here.
            /// </summary>
            internal struct STORAGE_DEVICE_NUMBER
            {
                internal Int32 DeviceType;
                internal Int64 DeviceNumber;
                internal Int64 PartitionNumber;
            }

            /// <summary>
            /// With Pack = 2 the marshalled size is 6 bytes: a 4-byte cbSize and one 2-byte
            /// character. That 6 is written into cbSize before the detail call, and the path begins
            /// at devicePath.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 2)]
            internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
            {
                internal int cbSize;
                internal short devicePath;
            }

            [StructLayout(LayoutKind.Sequential)]
            internal sealed class SP_DEVINFO_DATA
            {
                /// <summary>
                /// Starts with its own marshalled size, 4 + 16 + 4 + 4 = 28 bytes, which the API
                /// checks before filling the rest.
                /// </summary>
                internal int cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                internal Guid classGuid = Guid.Empty;
                internal int devInst = 0;
                internal int reserved = 0;
            }

            [StructLayout(LayoutKind.Sequential)]
            internal sealed class SP_DEVICE_INTERFACE_DATA
            {
                /// <summary>
                /// Same 28-byte layout: size, interface class GUID, flags and a reserved field.
                /// </summary>
                internal int cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
                internal Guid interfaceClassGuid = Guid.Empty;
                internal int flags = 0;
                internal int reserved = 0;
            }

            /// <summary>
            /// Values run from Ok = 0 to LegacyDriver = 12 in declaration order, so inserting or
            /// reordering members changes every value after that point.
            /// </summary>
            internal enum PNP_VETO_TYPE
            {
                Ok,
                TypeUnknown,
                LegacyDevice,
                PendingClose,
                WindowsApp,
                WindowsService,
                OutstandingOpen,
                Device,
                Driver,
                IllegalDeviceRequest,
                InsufficientPower,
                NonDisableable,
                LegacyDriver,
            }

            #endregion

        }
        /// <summary>
        /// Device class factory object, wrapping the enumeration of disk devices.
        /// <para>Root directory for handling device ejection and group operations.</para>
        /// </summary>
        public abstract class DeviceClass : IDisposable
        {
            #region Fields

            /// <summary>
            /// Device-info set from SetupDiGetClassDevs; Dispose sets it to IntPtr.Zero.
            /// </summary>
            private IntPtr _handle;
            private Guid _classGuid;
            /// <summary>
            /// Null until Devices is first read, then kept for the object's lifetime.
            /// </summary>
            private List<DiskDevice> _devices;

            #endregion

            #region Constructors

            /// <summary>
            /// Opens the set with no parent window.
            /// </summary>
            protected DeviceClass(Guid classGuid) : this(classGuid, IntPtr.Zero)
            {
            }

            /// <summary>
            /// Opens the device-info set for present devices with interfaces of the class. It
            /// throws Win32Exception with the last error when the handle equals
            /// INVALID_HANDLE_VALUE.
            /// </summary>
            protected DeviceClass(Guid classGuid, IntPtr hwndParent)
            {
                _classGuid = classGuid;

                _handle = NativeMethods.SetupDiGetClassDevs(ref this._classGuid, 0, hwndParent, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);

                if (_handle.ToInt32() == NativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Factory used by Devices for each interface found; a subclass can override it to
            /// return its own DiskDevice type.
            /// </summary>
            internal virtual DiskDevice CreateDiskDevice(DeviceClass parent, NativeMethods.SP_DEVINFO_DATA devinfoData, string path, int index)
            {
                return new DiskDevice(parent, devinfoData, path, index);
            }

            #endregion

            #region IDisposable Members

            /// <summary>
            /// Frees the set only once; later calls do nothing because the handle is zeroed.
            /// </summary>
            public void Dispose()
            {
                if (_handle != IntPtr.Zero)
                {
                    NativeMethods.SetupDiDestroyDeviceInfoList(_handle);
                    _handle = IntPtr.Zero;
                }
            }

            #endregion

            #region Properties

            public Guid ClassGuid
            {
                get
                {
                    return _classGuid;
                }
            }

            /// <summary>
            /// Enumerates interfaces by index until ERROR_NO_MORE_ITEMS and throws on any other
            /// error. Each detail is fetched with two calls: a size query, then a fill into a
            /// buffer of that size. The list is sorted through DiskDevice's IComparable. Each
            /// device keeps the enumeration index it was created with, so its position after the
            /// sort can differ from that index.
            /// </summary>
            public List<DiskDevice> Devices
            {
                get
                {
                    if (_devices == null)
                    {
                        _devices = new List<DiskDevice>();

                        int i = 0;
                        while (true)
                        {
                            NativeMethods.SP_DEVICE_INTERFACE_DATA interfaceData = new NativeMethods.SP_DEVICE_INTERFACE_DATA();

                            if (!NativeMethods.SetupDiEnumDeviceInterfaces(_handle, null, ref _classGuid, i, interfaceData))
                            {
                                int errorCode = Marshal.GetLastWin32Error();
                                if (errorCode == NativeMethods.ERROR_NO_MORE_ITEMS)
                                    break;
                                throw new Win32Exception(errorCode);
                            }

                            NativeMethods.SP_DEVINFO_DATA Devinfo_data = new NativeMethods.SP_DEVINFO_DATA();
                            int required_size = 0;

                            // First call with no buffer only fills required_size; failing with
                            // ERROR_INSUFFICIENT_BUFFER is the expected outcome.
                            if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(_handle, interfaceData, IntPtr.Zero, 0, ref required_size, Devinfo_data))
                            {
                                int errorCode = Marshal.GetLastWin32Error();

                                if (errorCode != NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                                {
                                    throw new Win32Exception(errorCode);
                                }
                            }

                            IntPtr deviceInterfaceDetailData = Marshal.AllocHGlobal(required_size);
                            // The native side checks cbSize against the fixed header size (6 bytes
                            // with Pack = 2), not the full buffer length.
                            Marshal.StructureToPtr(new NativeMethods.SP_DEVICE_INTERFACE_DETAIL_DATA() { cbSize = Marshal.SizeOf(typeof(NativeMethods.SP_DEVICE_INTERFACE_DETAIL_DATA)) }, deviceInterfaceDetailData, false);

                            if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(_handle, interfaceData, deviceInterfaceDetailData, required_size, ref required_size, Devinfo_data))
                            {
                                Marshal.FreeHGlobal(deviceInterfaceDetailData);
                                throw new Win32Exception(Marshal.GetLastWin32Error());
                            }
                            else
                            {
                                // The path string starts right after the 4-byte cbSize field. The
                                // buffer is freed once the string has been copied out.
                                IntPtr pPath = (IntPtr)((int)deviceInterfaceDetailData + Marshal.SizeOf(typeof(int)));
                                string path = Marshal.PtrToStringAuto(pPath);
                                Marshal.FreeHGlobal(deviceInterfaceDetailData);

                                DiskDevice device = CreateDiskDevice(this, Devinfo_data, path, i);
                                _devices.Add(device);
                                i++;
                            }
                        }
                        _devices.Sort();
                    }
                    return _devices;
                }
            }

            #endregion

            #region Helper Methods

            /// <summary>
            /// Reads the device instance id for devIndex into a 1024-character buffer, then opens
            /// that instance in this class's set. A non-zero config-manager result is thrown as a
            /// Win32Exception carrying that code.
            /// </summary>
            internal NativeMethods.SP_DEVINFO_DATA GetDevInfoData(int devIndex)
            {
                StringBuilder devInstanceId = new StringBuilder(1024);
                int retval = NativeMethods.CM_Get_Device_ID(devIndex, devInstanceId, devInstanceId.Capacity, 0);

                if (retval != NativeMethods.CR_SUCCESS)
                {
                    throw new Win32Exception(retval);
                }

                NativeMethods.SP_DEVINFO_DATA devinfoData = new NativeMethods.SP_DEVINFO_DATA();
                devinfoData.cbSize = Marshal.SizeOf(typeof(NativeMethods.SP_DEVINFO_DATA));
                if (!NativeMethods.SetupDiOpenDeviceInfo(_handle, devInstanceId.ToString(), IntPtr.Zero, 0, devinfoData))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                return devinfoData;
            }

            /// <summary>
            /// Reads a string property into a fixed 1024-byte buffer. An absent property
            /// (ERROR_INVALID_DATA) returns defaultValue, and any other failure throws. The buffer
            /// is freed on every path.
            /// </summary>
            internal string GetRegistryStringProperty(NativeMethods.SP_DEVINFO_DATA devInfo, int code, string defaultValue)
            {
                if (devInfo == null)
                {
                    throw new ArgumentNullException("devInfo");
                }

                Int32 propType = 0;
                Int32 required = 0;
                IntPtr buf = Marshal.AllocHGlobal(1024);

                if (!NativeMethods.SetupDiGetDeviceRegistryProperty(_handle, devInfo, code, out propType, buf, 1024, out required))
                {
                    Marshal.FreeHGlobal(buf);
                    int errorCode = Marshal.GetLastWin32Error();
                    if (errorCode != NativeMethods.ERROR_INVALID_DATA)
                    {
                        throw new Win32Exception(errorCode);
                    }
                    return defaultValue;
                }
                string propertyValue = Marshal.PtrToStringAuto(buf);
                Marshal.FreeHGlobal(buf);
                return propertyValue;
            }

            /// <summary>
            /// Same pattern with a 4-byte buffer read back as an Int32.
            /// </summary>
            internal Int32 GetRegistryInt32Property(NativeMethods.SP_DEVINFO_DATA devInfo, Int32 code, Int32 defaultValue)
            {
                if (devInfo == null)
                {
                    throw new ArgumentNullException("devInfo");
                }

                Int32 propType = 0;
                Int32 required = 0;
                Int32 size = Marshal.SizeOf(typeof(Int32));
                IntPtr buf = Marshal.AllocHGlobal(size);

                if (!NativeMethods.SetupDiGetDeviceRegistryProperty(_handle, devInfo, code, out propType, buf, size, out required))
                {
                    Marshal.FreeHGlobal(buf);
                    int errorCode = Marshal.GetLastWin32Error();
                    if (errorCode != NativeMethods.ERROR_INVALID_DATA)
                    {
                        throw new Win32Exception(errorCode);
                    }
                    return defaultValue;
                }
                Int32 propertyValue = (Int32)Marshal.PtrToStructure(buf, typeof(Int32));
                Marshal.FreeHGlobal(buf);
                return propertyValue;
            }

            /// <summary>
            /// Same pattern with a 16-byte buffer read back as a Guid.
            /// </summary>
            internal Guid GetRegistryGuidProperty(NativeMethods.SP_DEVINFO_DATA devInfo, Int32 code, Guid defaultValue)
            {
                if (devInfo == null)
                {
                    throw new ArgumentNullException("devInfo");
                }

                Int32 propType = 0;
                Int32 required = 0;
                Int32 size = Marshal.SizeOf(typeof(Guid));
                IntPtr buf = Marshal.AllocHGlobal(size);

                if (!NativeMethods.SetupDiGetDeviceRegistryProperty(_handle, devInfo, code, out propType, buf, size, out required))
                {
                    Marshal.FreeHGlobal(buf);
                    int errorCode = Marshal.GetLastWin32Error();
                    if (errorCode != NativeMethods.ERROR_INVALID_DATA)
                    {
                        throw new Win32Exception(errorCode);
                    }
                    return defaultValue;
                }
                Guid propertyValue = (Guid)Marshal.PtrToStructure(buf, typeof(Guid));
                Marshal.FreeHGlobal(buf);
                return propertyValue;
            }

            #endregion
        }

        /// <summary>
        /// Wrapper object for a disk device.
        /// <para>Handles all instance data for group operations.</para>
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public partial class DiskDevice : IComparable
        {
            #region Fields

            /// <summary>
            /// Path, parent class, index and devinfo data are readonly, set once at construction
            /// from what DeviceClass.CreateDiskDevice passes. The other fields can be assigned
            /// later.
            /// </summary>
            private readonly string _path;
            private readonly DeviceClass _parent;
            private string _deviceDescription;
            private string _friendlyName;
            private string _fullName;
            private DiskDevice _parentDevice;
            private readonly int _devIndex;
            private DiskDeviceCapabilities _capabilities;
            private List<DiskDevice> _lockedBy;
            private string _deviceDriveLetter;
            private readonly NativeMethods.SP_DEVINFO_DATA _devinfoData;
            private string _class;
            private string _classGuid;

            #endregion

        }
        #endregion
    }
}
