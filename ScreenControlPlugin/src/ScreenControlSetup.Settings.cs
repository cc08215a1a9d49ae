/*
 * Moves the setup form's settings between its controls and the plugin's configuration file, and
 * writes a speech grammar from the command lists. LoadSettings opens the file with MediaPortal's
 * Settings class, using a section named after the plugin. It passes most values through a range or
 * format check and fills checkboxes, combo boxes, numeric boxes, trackbars and text boxes.
 * SaveSettings writes the same keys back from the controls. The five speech command arrays are
 * shared state: LoadSettings fills them, SaveSettings first refreshes them from the form, and
 * SaveSpeechRecognitionGrammarFile reads them. SetChangedState and InputControl_Changed keep the
 * changed flag and the Apply buttons in step.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Microsoft.Win32;
using MediaPortal.Profile;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using Ralvemex.MPCore;

#pragma warning disable 108, 114, 219, 162

namespace ScreenControlPlugin
{
 public partial class ScreenControlSetup : Form
 {

  /// <summary>
  /// Fills the controls from stored values. Each key is read with a default that is used when the
  /// key is absent, so a file without these keys gives the defaults shown in each call. Most values
  /// pass through CheckTimeout, CheckBrightness, CheckScreenList, CheckSpeechRecognitionLanguage or
  /// coreHandler.IsNumeric before they reach a control. The setters of ComboBox.SelectedIndex,
  /// NumericUpDown.Value and TrackBar.Value throw for values outside the control's range.
  /// </summary>
  private void LoadSettings()
  {
    // The single try covers the whole load. An exception at any line, from the file or from a
    // control setter, jumps to the message box. Controls set before that line keep their new
    // values, and the rest keep what they had.
    try
    {
      // read all settings from the configuration file
      using (Settings xmlreader = new Settings(Config.GetFile(coreHandler.GetConfigurationDirectory(), pluginReference.ConfigurationFile)))
      {
        // load screen jump control settings
        checkbox_ScreenJumpControlEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ScreenJumpEnabled", false);
        // CheckTimeout sits between the stored int and NumericUpDown.Value, which throws
        // ArgumentOutOfRangeException outside Minimum..Maximum. The power timeouts below repeat
        // the same pattern.
        numeric_ScreenJumpTimeout.Value = CheckTimeout(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTimeout", 5));
        checkbox_ScreenJumpFullScreenPrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ScreenJumpFullScreenPrevention", true);
        // The type index goes to IsNumeric with bounds 0 and 6 and 0 as the last argument. Index 6
        // is the one case in which the stored screen number is shown in the text box, as the next
        // lines show.
        combobox_ScreenJumpDefaultTargetScreen.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTargetType", 0), 0, 6, 0);
        // The screen number is read with bounds 1 and maxScreenNumber. The same local is reused
        // for the music and movie targets below, and each read overwrites the previous one only
        // after its text box has been filled.
        int _ScreenJumpTarget = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpTarget", 0), 1, maxScreenNumber, 1);
        // Only type index 6 shows the stored number. For example, a stored type 2 with target 3
        // leaves the box empty, so the 3 is not visible, and the next save writes whatever
        // CheckTargetScreen returns for the empty text.
        if (combobox_ScreenJumpDefaultTargetScreen.SelectedIndex == 6) textbox_ScreenJumpDefaultTargetScreen.Text = _ScreenJumpTarget.ToString(); else textbox_ScreenJumpDefaultTargetScreen.Text = string.Empty;
        combobox_ScreenJumpMusicTargetScreen.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMusicTargetType", 0), 0, 6, 0);
        _ScreenJumpTarget = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMusicTarget", 0), 1, maxScreenNumber, 1);
        if (combobox_ScreenJumpMusicTargetScreen.SelectedIndex == 6) textbox_ScreenJumpMusicTargetScreen.Text = _ScreenJumpTarget.ToString(); else textbox_ScreenJumpMusicTargetScreen.Text = string.Empty;
        combobox_ScreenJumpMovieTargetScreen.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMovieTargetType", 0), 0, 6, 0);
        _ScreenJumpTarget = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "ScreenJumpMovieTarget", 0), 1, maxScreenNumber, 1);
        if (combobox_ScreenJumpMovieTargetScreen.SelectedIndex == 6) textbox_ScreenJumpMovieTargetScreen.Text = _ScreenJumpTarget.ToString(); else textbox_ScreenJumpMovieTargetScreen.Text = string.Empty;
        // The prevention list passes through CheckScreenList here and again in SaveSettings, so
        // the same check applies when reading and when writing.
        textbox_ScreenJumpScreenListPrevention.Text = CheckScreenList(xmlreader.GetValueAsString(pluginReference.Name, "ScreenJumpScreenListPrevention", string.Empty));

        // load speech recognition control settings
        checkbox_SpeechControlEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionEnabled", false);
        checkbox_SpeechStartListeningAtStartup.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionStartListening", false);
        checkbox_SpeechFullScreenPrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionFullScreenPrevention", true);
        // The language index is guarded by CheckSpeechRecognitionLanguage.
        // SaveSpeechRecognitionGrammarFile later turns index 1 into "de-DE" and every other index
        // into "en-US".
        combobox_SpeechLanguage.SelectedIndex = CheckSpeechRecognitionLanguage(xmlreader.GetValueAsInt(pluginReference.Name, "SpeechRecognitionLanguage", 0));
        // The number of keys read equals the combo box's item count, so speechListeningCommand
        // must hold at least that many entries. Keys are numbered from 0, as in
        // SpeechRecognitionListeningCommand0 and SpeechRecognitionListeningCommand1. A missing key
        // arrives as an empty string and goes to GetSpeechRecognitionCommand like any other value.
        for (int i = 0; i < combobox_SpeechListening.Items.Count; i++) speechListeningCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionListeningCommand" + i, string.Empty));
        checkbox_SpeechNavigationEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionNavigationEnabled", true);
        // Follows the same indexing rule as the listening loop, with its own array and key prefix.
        // The system, screen and plugin loops below follow it too.
        for (int i = 0; i < combobox_SpeechNavigation.Items.Count; i++) speechNavigationCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionNavigationCommand" + i, string.Empty));
        checkbox_SpeechSystemEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionSystemEnabled", true);
        for (int i = 0; i < combobox_SpeechSystem.Items.Count; i++) speechSystemCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionSystemCommand" + i, string.Empty));
        checkbox_SpeechScreenEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionScreenEnabled", true);
        for (int i = 0; i < combobox_SpeechScreen.Items.Count; i++) speechScreenCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionScreenCommand" + i, string.Empty));
        checkbox_SpeechPluginEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SpeechRecognitionPluginEnabled", true);
        // SaveSettings writes plugin commands as three comma-joined fields, whereas the other four
        // groups store only the command text. The whole joined string still goes to the same
        // GetSpeechRecognitionCommand.
        for (int i = 0; i < combobox_SpeechPlugin.Items.Count; i++) speechPluginCommand[i] = GetSpeechRecognitionCommand(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionPluginCommand" + i, string.Empty));
        textbox_SpeechScreenListPrevention.Text = CheckScreenList(xmlreader.GetValueAsString(pluginReference.Name, "SpeechRecognitionScreenListPrevention", string.Empty));

        // load power control settings
        checkbox_PowerControlEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "PowerEnabled", false);
        checkbox_PowerEnableBrightnessControl.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "BrightnessEnabled", true);
        // The power timeouts default to 5, 10, 30 and 60 for brightness, screensaver, turnoff and
        // switchoff when their keys are absent.
        numeric_PowerBrightnessTimeout.Value = CheckTimeout(xmlreader.GetValueAsInt(pluginReference.Name, "BrightnessTimeout", 5));
        checkbox_PowerEnableScreensaverControl.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ScreensaverEnabled", false);
        numeric_PowerScreensaverTimeout.Value = CheckTimeout(xmlreader.GetValueAsInt(pluginReference.Name, "ScreensaverTimeout", 10));
        checkbox_PowerEnableTurnoffControl.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "TurnoffEnabled", false);
        numeric_PowerTurnoffTimeout.Value = CheckTimeout(xmlreader.GetValueAsInt(pluginReference.Name, "TurnoffTimeout", 30));
        checkbox_PowerEnableSwitchoffControl.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SwitchoffEnabled", false);
        numeric_PowerSwitchoffTimeout.Value = CheckTimeout(xmlreader.GetValueAsInt(pluginReference.Name, "SwitchoffTimeout", 60));
        checkbox_PowerEnableSwitchoffAtExitControl.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "SwitchoffAtExitEnabled", false);
        checkbox_PowerMusicPrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "PowerMusicPrevention", false);
        checkbox_PowerFullScreenPrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "PowerFullScreenPrevention", true);
        checkbox_PowerMoviePrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "PowerMoviePrevention", true);
        checkbox_PowerVisualisationPrevention.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "PowerVisualisationPrevention", true);
        // When the key is missing, the default is the display's current brightness, taken from
        // displayHandler at load time. A first load therefore starts from the screen's present
        // level rather than a fixed number. CheckBrightness stands before TrackBar.Value, whose
        // setter throws outside Minimum..Maximum.
        trackbar_PowerBrightnessDefaultLevel.Value = CheckBrightness(xmlreader.GetValueAsInt(pluginReference.Name, "DefaultBrightnessLevel", displayHandler.GetDisplayBrightness()));
        // The label is set from the trackbar after the check, so it shows the number actually
        // applied, not the raw stored one. The timeout label below works the same way.
        label_PowerBrightnessDefaultValue.Text = trackbar_PowerBrightnessDefaultLevel.Value.ToString();
        trackbar_PowerBrightnessTimeoutLevel.Value = CheckBrightness(xmlreader.GetValueAsInt(pluginReference.Name, "TimeoutBrightnessLevel", displayHandler.GetDisplayBrightness()));
        label_PowerBrightnessTimeoutValue.Text = trackbar_PowerBrightnessTimeoutLevel.Value.ToString();

        // load resolution control settings
        checkbox_ResolutionControlEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionEnabled", false);
        checkbox_ResolutionShowConfirmationDialog.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionShowConfirmationDialog", true);
        checkbox_ResolutionWaitUntilFinished.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ResolutionWaitUntilFinished", false);
        // Resolution strings go into the text boxes without any check. There are five
        // description/argument pairs numbered 0 to 4, and the digit matches between key name and
        // control name.
        textbox_ResolutionCommandExecutable.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandExecutable", string.Empty);
        textbox_ResolutionCommandDescription0.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription0", string.Empty);
        textbox_ResolutionCommandArgument0.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument0", string.Empty);
        textbox_ResolutionCommandDescription1.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription1", string.Empty);
        textbox_ResolutionCommandArgument1.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument1", string.Empty);
        textbox_ResolutionCommandDescription2.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription2", string.Empty);
        textbox_ResolutionCommandArgument2.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument2", string.Empty);
        textbox_ResolutionCommandDescription3.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription3", string.Empty);
        textbox_ResolutionCommandArgument3.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument3", string.Empty);
        textbox_ResolutionCommandDescription4.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandDescription4", string.Empty);
        textbox_ResolutionCommandArgument4.Text = xmlreader.GetValueAsString(pluginReference.Name, "ResolutionCommandArgument4", string.Empty);

        // load development settings
        checkbox_DevelopmentModeVisible.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeConfigurationVisible", false) || coreHandler.IsKeyboardShiftPressed();
        checkbox_DevelopmentModeEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeEnabled", false);
        checkbox_DevelopmentDisableScreenControls.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeDisableScreenControls", false);
        checkbox_DevelopmentShowDescription.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "DevelopmentModeShowDescription", false);
        // The default keys "r", "f" and "s" apply only when these keys are absent.
        textbox_DevelopmentRefreshKey.Text = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeRefreshKey", "r");
        textbox_DevelopmentFullRefreshKey.Text = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeFullRefreshKey", "f");
        textbox_DevelopmentScreenshotKey.Text = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeScreenshotKey", "s");
        textbox_DevelopmentScreenshotPath.Text = xmlreader.GetValueAsString(pluginReference.Name, "DevelopmentModeScreenshotPath", string.Empty);

        // load setup settings
        textbox_SettingsPluginTitle.Text = xmlreader.GetValueAsString(pluginReference.Name, "Title", pluginReference.Name);
        checkbox_SettingsBackgroundMode.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "BackgroundMode", false);
        checkbox_ExtendedActivityDetectionEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "ExtendedActivityDetectionEnabled", false);
        checkbox_MouseActivityDetectionEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "MouseActivityDetectionEnabled", true);
        // TVDeviceType defaults to 1 when absent, and the bounds passed to IsNumeric are 0 and 1.
        combobox_SettingsTVDeviceType.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "TVDeviceType", 1), 0, 1, 0);
        // The stored address string, or null when the key is absent, goes to GetIPAddressMask.
        // ipNumberArray is a field, and SaveSettings overwrites it again.
        ipNumberArray = coreHandler.GetIPAddressMask(xmlreader.GetValueAsString(pluginReference.Name, "TVDeviceIPAddress", null));
        // A null result leaves the four part boxes with the text they already had. Otherwise the
        // first four array entries fill them in order.
        if (ipNumberArray != null)
        {
          textbox_SettingsTVDeviceIPAddressPart1.Text = ipNumberArray[0];
          textbox_SettingsTVDeviceIPAddressPart2.Text = ipNumberArray[1];
          textbox_SettingsTVDeviceIPAddressPart3.Text = ipNumberArray[2];
          textbox_SettingsTVDeviceIPAddressPart4.Text = ipNumberArray[3];
        }
        checkbox_SettingsQuickActivationEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "QuickActivationEnabled", false);
        // Each quick-activation combo index is read with bounds 0 and 5. Its paired text box holds
        // an alphanumeric key, stored under its own key name and read without a check.
        combobox_SettingsBrightnessQuickActivation.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationBrightnessKey", 0), 0, 5, 0);
        textbox_SettingsBrightnessQuickActivation.Text = xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationBrightnessAlphanumericKey", string.Empty);
        combobox_SettingsScreensaverQuickActivation.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationScreensaverKey", 0), 0, 5, 0);
        textbox_SettingsScreensaverQuickActivation.Text = xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationScreensaverAlphanumericKey", string.Empty);
        combobox_SettingsTurnoffQuickActivation.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationTurnoffKey", 0), 0, 5, 0);
        textbox_SettingsTurnoffQuickActivation.Text = xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationTurnoffAlphanumericKey", string.Empty);
        combobox_SettingsResolutionQuickActivation.SelectedIndex = coreHandler.IsNumeric(xmlreader.GetValueAsInt(pluginReference.Name, "QuickActivationResolutionKey", 0), 0, 5, 0);
        textbox_SettingsResolutionQuickActivation.Text = xmlreader.GetValueAsString(pluginReference.Name, "QuickActivationResolutionAlphanumericKey", string.Empty);

        // load system settings
        checkbox_AboutUpdateCheckEnabled.Checked = xmlreader.GetValueAsBool(pluginReference.Name, "UpdateCheck", false);
      }
    }
    catch
    {
      // The message appears for any exception in the block, and the method then returns normally.
      // The form keeps the values loaded before the failure and the original contents of every
      // control after it.
      MessageBox.Show("The configuration is corrupted or does not match to this version. Please reset the configuration manually.", pluginReference.Name, MessageBoxButtons.OK);
    }
  }

  /// <summary>
  /// Writes the controls back under the same section and key names that LoadSettings reads, so the
  /// two methods must change together when a key is added or renamed. There is no try block here,
  /// so an exception from the file or from a helper reaches the caller.
  /// </summary>
  private void SaveSettings()
  {
    // Runs first so that the five speech command arrays hold what the form currently shows. The
    // loops below write straight from those arrays, not from the controls.
    SetSpeechRecognitionCommands();
    using (Settings xmlwriter = new Settings(Config.GetFile(coreHandler.GetConfigurationDirectory(), pluginReference.ConfigurationFile)))
    {
      xmlwriter.SetValueAsBool(pluginReference.Name, "ScreenJumpEnabled", checkbox_ScreenJumpControlEnabled.Checked);
      // Here CheckTimeout gets the NumericUpDown's decimal Value, whereas LoadSettings passes the
      // int read from the file.
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpTimeout", CheckTimeout(numeric_ScreenJumpTimeout.Value));
      xmlwriter.SetValueAsBool(pluginReference.Name, "ScreenJumpFullScreenPrevention", checkbox_ScreenJumpFullScreenPrevention.Checked);
      // SelectedIndex is written without a range check. With nothing selected it is -1, which
      // LoadSettings then passes to IsNumeric with bounds 0 and 6.
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpTargetType", combobox_ScreenJumpDefaultTargetScreen.SelectedIndex);
      // The target is written even when the type index is not 6. In that case LoadSettings left
      // the text box empty, and CheckTargetScreen decides what the empty text becomes.
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpTarget", CheckTargetScreen(textbox_ScreenJumpDefaultTargetScreen.Text));
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpMusicTargetType", combobox_ScreenJumpMusicTargetScreen.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpMusicTarget", CheckTargetScreen(textbox_ScreenJumpMusicTargetScreen.Text));
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpMovieTargetType", combobox_ScreenJumpMovieTargetScreen.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpMovieTarget", CheckTargetScreen(textbox_ScreenJumpMovieTargetScreen.Text));
      xmlwriter.SetValue(pluginReference.Name, "ScreenJumpScreenListPrevention", CheckScreenList(textbox_ScreenJumpScreenListPrevention.Text));

      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionEnabled", checkbox_SpeechControlEnabled.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionStartListening", checkbox_SpeechStartListeningAtStartup.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionFullScreenPrevention", checkbox_SpeechFullScreenPrevention.Checked);
      xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionLanguage", combobox_SpeechLanguage.SelectedIndex);
      // Listening, navigation, system and screen commands are written as the bare Command text,
      // one numbered key per combo box item.
      for (int i = 0; i < combobox_SpeechListening.Items.Count; i++) xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionListeningCommand" + i, speechListeningCommand[i].Command);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionNavigationEnabled", checkbox_SpeechNavigationEnabled.Checked);
      for (int i = 0; i < combobox_SpeechNavigation.Items.Count; i++) xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionNavigationCommand" + i, speechNavigationCommand[i].Command);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionSystemEnabled", checkbox_SpeechSystemEnabled.Checked);
      for (int i = 0; i < combobox_SpeechSystem.Items.Count; i++) xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionSystemCommand" + i, speechSystemCommand[i].Command);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionScreenEnabled", checkbox_SpeechScreenEnabled.Checked);
      for (int i = 0; i < combobox_SpeechScreen.Items.Count; i++) xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionScreenCommand" + i, speechScreenCommand[i].Command);
      xmlwriter.SetValueAsBool(pluginReference.Name, "SpeechRecognitionPluginEnabled", checkbox_SpeechPluginEnabled.Checked);
      // Each plugin command is written as Command, ID and Name joined by commas. For example, a
      // Command "A", ID 7 and Name "B" become "A,7,B".
      for (int i = 0; i < combobox_SpeechPlugin.Items.Count; i++) xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionPluginCommand" + i, speechPluginCommand[i].Command + "," + speechPluginCommand[i].ID + "," + speechPluginCommand[i].Name);
      xmlwriter.SetValue(pluginReference.Name, "SpeechRecognitionScreenListPrevention", CheckScreenList(textbox_SpeechScreenListPrevention.Text));

      xmlwriter.SetValueAsBool(pluginReference.Name, "PowerEnabled", checkbox_PowerControlEnabled.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "BrightnessEnabled", checkbox_PowerEnableBrightnessControl.Checked);
      xmlwriter.SetValue(pluginReference.Name, "BrightnessTimeout", CheckTimeout(numeric_PowerBrightnessTimeout.Value));
      xmlwriter.SetValueAsBool(pluginReference.Name, "ScreensaverEnabled", checkbox_PowerEnableScreensaverControl.Checked);
      xmlwriter.SetValue(pluginReference.Name, "ScreensaverTimeout", CheckTimeout(numeric_PowerScreensaverTimeout.Value));
      xmlwriter.SetValueAsBool(pluginReference.Name, "TurnoffEnabled", checkbox_PowerEnableTurnoffControl.Checked);
      xmlwriter.SetValue(pluginReference.Name, "TurnoffTimeout", CheckTimeout(numeric_PowerTurnoffTimeout.Value));
      xmlwriter.SetValueAsBool(pluginReference.Name, "SwitchoffEnabled", checkbox_PowerEnableSwitchoffControl.Checked);
      xmlwriter.SetValue(pluginReference.Name, "SwitchoffTimeout", CheckTimeout(numeric_PowerSwitchoffTimeout.Value));
      xmlwriter.SetValueAsBool(pluginReference.Name, "SwitchoffAtExitEnabled", checkbox_PowerEnableSwitchoffAtExitControl.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "PowerMusicPrevention", checkbox_PowerMusicPrevention.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "PowerFullScreenPrevention", checkbox_PowerFullScreenPrevention.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "PowerMoviePrevention", checkbox_PowerMoviePrevention.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "PowerVisualisationPrevention", checkbox_PowerVisualisationPrevention.Checked);
      // CheckBrightness runs again on save, on the value the trackbar currently holds.
      xmlwriter.SetValue(pluginReference.Name, "DefaultBrightnessLevel", CheckBrightness(trackbar_PowerBrightnessDefaultLevel.Value));
      xmlwriter.SetValue(pluginReference.Name, "TimeoutBrightnessLevel", CheckBrightness(trackbar_PowerBrightnessTimeoutLevel.Value));

      xmlwriter.SetValueAsBool(pluginReference.Name, "ResolutionEnabled", checkbox_ResolutionControlEnabled.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "ResolutionShowConfirmationDialog", checkbox_ResolutionShowConfirmationDialog.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "ResolutionWaitUntilFinished", checkbox_ResolutionWaitUntilFinished.Checked);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandExecutable", textbox_ResolutionCommandExecutable.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandDescription0", textbox_ResolutionCommandDescription0.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandArgument0", textbox_ResolutionCommandArgument0.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandDescription1", textbox_ResolutionCommandDescription1.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandArgument1", textbox_ResolutionCommandArgument1.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandDescription2", textbox_ResolutionCommandDescription2.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandArgument2", textbox_ResolutionCommandArgument2.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandDescription3", textbox_ResolutionCommandDescription3.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandArgument3", textbox_ResolutionCommandArgument3.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandDescription4", textbox_ResolutionCommandDescription4.Text);
      xmlwriter.SetValue(pluginReference.Name, "ResolutionCommandArgument4", textbox_ResolutionCommandArgument4.Text);

      // The saved value is the box's state, which LoadSettings may have turned on because Shift
      // was held. A Shift-opened session followed by a save therefore stores true.
      xmlwriter.SetValueAsBool(pluginReference.Name, "DevelopmentModeConfigurationVisible", checkbox_DevelopmentModeVisible.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "DevelopmentModeEnabled", checkbox_DevelopmentModeEnabled.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "DevelopmentModeDisableScreenControls", checkbox_DevelopmentDisableScreenControls.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "DevelopmentModeShowDescription", checkbox_DevelopmentShowDescription.Checked);
      xmlwriter.SetValue(pluginReference.Name, "DevelopmentModeRefreshKey", textbox_DevelopmentRefreshKey.Text);
      xmlwriter.SetValue(pluginReference.Name, "DevelopmentModeFullRefreshKey", textbox_DevelopmentFullRefreshKey.Text);
      xmlwriter.SetValue(pluginReference.Name, "DevelopmentModeScreenshotKey", textbox_DevelopmentScreenshotKey.Text);
      xmlwriter.SetValue(pluginReference.Name, "DevelopmentModeScreenshotPath", textbox_DevelopmentScreenshotPath.Text);

      xmlwriter.SetValue(pluginReference.Name, "Title", textbox_SettingsPluginTitle.Text);
      xmlwriter.SetValueAsBool(pluginReference.Name, "BackgroundMode", checkbox_SettingsBackgroundMode.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "ExtendedActivityDetectionEnabled", checkbox_ExtendedActivityDetectionEnabled.Checked);
      xmlwriter.SetValueAsBool(pluginReference.Name, "MouseActivityDetectionEnabled", checkbox_MouseActivityDetectionEnabled.Checked);
      xmlwriter.SetValue(pluginReference.Name, "TVDeviceType", combobox_SettingsTVDeviceType.SelectedIndex);
      // The four part boxes are joined with dots and checked again by GetIPAddressMask; for
      // example, parts a, b, c and d give "a.b.c.d". The result replaces the ipNumberArray field.
      ipNumberArray = coreHandler.GetIPAddressMask(textbox_SettingsTVDeviceIPAddressPart1.Text + "." + textbox_SettingsTVDeviceIPAddressPart2.Text + "." + textbox_SettingsTVDeviceIPAddressPart3.Text + "." + textbox_SettingsTVDeviceIPAddressPart4.Text);
      // A null result overwrites the key with CoreHandler.emptyString rather than leaving the
      // previous address in place. Otherwise the first four array entries are rejoined with dots.
      if (ipNumberArray != null) xmlwriter.SetValue(pluginReference.Name, "TVDeviceIPAddress", ipNumberArray[0] + "." + ipNumberArray[1] + "." + ipNumberArray[2] + "." + ipNumberArray[3]); else xmlwriter.SetValue(pluginReference.Name, "TVDeviceIPAddress", CoreHandler.emptyString);
      xmlwriter.SetValueAsBool(pluginReference.Name, "QuickActivationEnabled", checkbox_SettingsQuickActivationEnabled.Checked);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationBrightnessKey", combobox_SettingsBrightnessQuickActivation.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationBrightnessAlphanumericKey", textbox_SettingsBrightnessQuickActivation.Text);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationScreensaverKey", combobox_SettingsScreensaverQuickActivation.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationScreensaverAlphanumericKey", textbox_SettingsScreensaverQuickActivation.Text);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationTurnoffKey", combobox_SettingsTurnoffQuickActivation.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationTurnoffAlphanumericKey", textbox_SettingsTurnoffQuickActivation.Text);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationResolutionKey", combobox_SettingsResolutionQuickActivation.SelectedIndex);
      xmlwriter.SetValue(pluginReference.Name, "QuickActivationResolutionAlphanumericKey", textbox_SettingsResolutionQuickActivation.Text);

      xmlwriter.SetValueAsBool(pluginReference.Name, "UpdateCheck", checkbox_AboutUpdateCheckEnabled.Checked);
    }
  }

  /// <summary>
  /// Writes the grammar only while speech control is checked; otherwise nothing is written and any
  /// earlier grammar file stays as it was. It reads the command arrays as they stand, so they
  /// reflect the form only after SetSpeechRecognitionCommands has run, as SaveSettings does.
  /// </summary>
  private void SaveSpeechRecognitionGrammarFile()
  {
    if (checkbox_SpeechControlEnabled.Checked)
    {
      // Index 1 selects "de-DE". Any other index, including 0 or -1, selects "en-US", so the file
      // is named grammar_de-DE.xml or grammar_en-US.xml.
      string _Language = combobox_SpeechLanguage.SelectedIndex == 1 ? "de-DE" : "en-US";
      // The path comes from Config.GetSubFolder for the language directory, combined with the
      // plugin's internal name and the language-specific file name. StreamWriter with a path
      // creates the file or overwrites an existing one.
      TextWriter _FileWriter = new StreamWriter(Config.GetSubFolder(Config.Dir.Language, pluginReference.NameInternal + "\\grammar_" + _Language + ".xml"));
      // The root element declares the grammar namespace, the schema location, xml:lang set to the
      // chosen language and version 1.0, which are the attributes an SRGS XML grammar root
      // carries.
      _FileWriter.WriteLine("<grammar xmlns=\"http://www.w3.org/2001/06/grammar\"");
      _FileWriter.WriteLine("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");
      _FileWriter.WriteLine("xsi:schemaLocation=\"http://www.w3.org/2001/06/grammar http://www.w3.org/TR/speech-grammar/grammar.xsd\"");
      _FileWriter.WriteLine("xml:lang=\"" + _Language + "\" version=\"1.0\">");
      // A single public rule named Commands wraps a one-of list, so any one listed phrase on its
      // own matches the rule.
      _FileWriter.WriteLine("<rule id=\"Commands\" scope=\"public\">");
      _FileWriter.WriteLine("<one-of>");
      // Empty or null command slots are skipped, so unused slots add no empty alternatives to the
      // one-of list. Every group is written, even a group whose Enabled checkbox is cleared. The
      // command text is escaped, so "&" or "<" in a phrase keeps the grammar well-formed.
      for (int i = 0; i < combobox_SpeechListening.Items.Count; i++) if (!string.IsNullOrEmpty(speechListeningCommand[i].Command)) _FileWriter.WriteLine("<item>" + SecurityElement.Escape(speechListeningCommand[i].Command) + "</item>");
      for (int i = 0; i < combobox_SpeechNavigation.Items.Count; i++) if (!string.IsNullOrEmpty(speechNavigationCommand[i].Command)) _FileWriter.WriteLine("<item>" + SecurityElement.Escape(speechNavigationCommand[i].Command) + "</item>");
      for (int i = 0; i < combobox_SpeechSystem.Items.Count; i++) if (!string.IsNullOrEmpty(speechSystemCommand[i].Command)) _FileWriter.WriteLine("<item>" + SecurityElement.Escape(speechSystemCommand[i].Command) + "</item>");
      for (int i = 0; i < combobox_SpeechScreen.Items.Count; i++) if (!string.IsNullOrEmpty(speechScreenCommand[i].Command)) _FileWriter.WriteLine("<item>" + SecurityElement.Escape(speechScreenCommand[i].Command) + "</item>");
      for (int i = 0; i < combobox_SpeechPlugin.Items.Count; i++) if (!string.IsNullOrEmpty(speechPluginCommand[i].Command)) _FileWriter.WriteLine("<item>" + SecurityElement.Escape(speechPluginCommand[i].Command) + "</item>");
      // The closing tags are written in the reverse order of the openings. Close flushes the
      // buffered text, so the file is complete on disk only after this call.
      _FileWriter.WriteLine("</one-of>");
      _FileWriter.WriteLine("</rule>");
      _FileWriter.WriteLine("</grammar>");
      _FileWriter.Close();
    }
  }

  /// <summary>
  /// Stores the flag in the changed field and sets all six Apply buttons to that same value, so
  /// they are always enabled or disabled together.
  /// </summary>
  private void SetChangedState(bool state)
  {
    changed = state;
    button_ApplyScreenJump.Enabled = changed;
    button_ApplySpeechRecognition.Enabled = changed;
    button_ApplyPower.Enabled = changed;
    button_ApplyResolution.Enabled = changed;
    button_ApplyDevelopment.Enabled = changed;
    button_ApplySettings.Enabled = changed;
  }

  /// <summary>
  /// Handler for input control change events. It only ever sets the state to true, marking the form
  /// as having edits that have not yet been saved.
  /// </summary>
  private void InputControl_Changed(object sender, System.EventArgs e)
  {
    SetChangedState(true);
  }

 }
}
