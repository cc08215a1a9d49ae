/*
 * Setup-form logic for the screen-control plugin. The EnableDisable methods derive each control's
 * Enabled state from checkboxes and combo selections, so they need to run again whenever one of
 * those inputs changes. Save and Apply write the settings and the grammar file; the link labels
 * open URLs in the default browser. The Check helpers clamp values read from settings. Each speech
 * command category pairs a combo box with a command array and a "Selected" field holding the
 * previous index, so the textbox edits go back into the array before the next entry is loaded.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Speech.Recognition;
using System.Text.RegularExpressions;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using System.Collections.Generic;
using System.Linq;

// Ralvemex
using Ralvemex.HDCore.DisplayHandler;
using Ralvemex.MPCore;

namespace ScreenControlPlugin
{
  public partial class ScreenControlSetup : Form
  {
    /// <summary>
    /// Sets Enabled for every power-page control from the master power checkbox plus each feature's
    /// own checkbox. A timeout, label or preview button is only usable when both are checked.
    /// </summary>
    private void EnableDisablePowerControls()
    {
      bool power = checkbox_PowerControlEnabled.Checked;

      checkbox_PowerEnableBrightnessControl.Enabled = power;
      numeric_PowerBrightnessTimeout.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      label_PowerBrightnessMinutes.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      button_PowerPreviewBrightness.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);

      checkbox_PowerEnableScreensaverControl.Enabled = power;
      numeric_PowerScreensaverTimeout.Enabled = (power && checkbox_PowerEnableScreensaverControl.Checked);
      label_PowerScreensaverMinutes.Enabled = (power && checkbox_PowerEnableScreensaverControl.Checked);
      button_PowerPreviewScreensaver.Enabled = (power && checkbox_PowerEnableScreensaverControl.Checked);

      checkbox_PowerEnableTurnoffControl.Enabled = power;
      numeric_PowerTurnoffTimeout.Enabled = (power && checkbox_PowerEnableTurnoffControl.Checked);
      label_PowerTurnoffMinutes.Enabled = (power && checkbox_PowerEnableTurnoffControl.Checked);
      button_PowerPreviewTurnoff.Enabled = (power && checkbox_PowerEnableTurnoffControl.Checked);

      // Switch-off controls also need a device type other than index 1 and a valid address built
      // from the four IP textboxes. The same test is repeated on each line, so a change here must
      // be copied to all five switch-off assignments.
      checkbox_PowerEnableSwitchoffControl.Enabled = (power && (combobox_SettingsTVDeviceType.SelectedIndex != 1) && coreHandler.IsValidIPAddress(GetTVDeviceIPAddress()));
      numeric_PowerSwitchoffTimeout.Enabled = (power && checkbox_PowerEnableSwitchoffControl.Checked && (combobox_SettingsTVDeviceType.SelectedIndex != 1) && coreHandler.IsValidIPAddress(GetTVDeviceIPAddress()));
      label_PowerSwitchoffMinutes.Enabled = (power && checkbox_PowerEnableSwitchoffControl.Checked && (combobox_SettingsTVDeviceType.SelectedIndex != 1) && coreHandler.IsValidIPAddress(GetTVDeviceIPAddress()));
      button_PowerPreviewSwitchoff.Enabled = (power && checkbox_PowerEnableSwitchoffControl.Checked && (combobox_SettingsTVDeviceType.SelectedIndex != 1) && coreHandler.IsValidIPAddress(GetTVDeviceIPAddress()));

      checkbox_PowerEnableSwitchoffAtExitControl.Enabled = (power && (combobox_SettingsTVDeviceType.SelectedIndex != 1) && coreHandler.IsValidIPAddress(GetTVDeviceIPAddress()));

      checkbox_PowerMusicPrevention.Enabled = power;
      checkbox_PowerFullScreenPrevention.Enabled = power;
      // Movie and visualisation prevention stay locked while full-screen prevention is checked,
      // which matches EnableDisablePowerPreventionControls.
      checkbox_PowerMoviePrevention.Enabled = (power && (!checkbox_PowerFullScreenPrevention.Checked));
      checkbox_PowerVisualisationPrevention.Enabled = (power && (!checkbox_PowerFullScreenPrevention.Checked));

      label_PowerBrightnessDefaultLevel.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      trackbar_PowerBrightnessDefaultLevel.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      label_PowerBrightnessDefaultValue.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);

      label_PowerBrightnessTimeoutLevel.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      trackbar_PowerBrightnessTimeoutLevel.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
      label_PowerBrightnessTimeoutValue.Enabled = (power && checkbox_PowerEnableBrightnessControl.Checked);
    }

    /// <summary>
    /// Checked is set as fullscreen OR current state. Checking full screen forces both boxes on and
    /// locks them. Unchecking it only unlocks them and leaves them checked, so the user must clear
    /// them by hand.
    /// </summary>
    private void EnableDisablePowerPreventionControls()
    {
      bool fullscreen = checkbox_PowerFullScreenPrevention.Checked;

      checkbox_PowerMoviePrevention.Checked = (fullscreen || checkbox_PowerMoviePrevention.Checked);
      checkbox_PowerMoviePrevention.Enabled = (!fullscreen);

      checkbox_PowerVisualisationPrevention.Checked = (fullscreen || checkbox_PowerVisualisationPrevention.Checked);
      checkbox_PowerVisualisationPrevention.Enabled = (!fullscreen);
    }

    /// <summary>
    /// Every resolution control follows one checkbox: the options, the executable picker and all
    /// five description/argument rows (0 to 4).
    /// </summary>
    private void EnableDisableResolutionControls()
    {
      bool resolution = checkbox_ResolutionControlEnabled.Checked;

      checkbox_ResolutionShowConfirmationDialog.Enabled = resolution;
      checkbox_ResolutionWaitUntilFinished.Enabled = resolution;

      label_ResolutionExecutableFile.Enabled = resolution;
      textbox_ResolutionCommandExecutable.Enabled = resolution;
      button_ResolutionSelectCommandExecutable.Enabled = resolution;

      label_ResolutionCommand0.Enabled = resolution;
      textbox_ResolutionCommandDescription0.Enabled = resolution;
      textbox_ResolutionCommandArgument0.Enabled = resolution;


      label_ResolutionCommand1.Enabled = resolution;
      textbox_ResolutionCommandDescription1.Enabled = resolution;
      textbox_ResolutionCommandArgument1.Enabled = resolution;

      label_ResolutionCommand2.Enabled = resolution;
      textbox_ResolutionCommandDescription2.Enabled = resolution;
      textbox_ResolutionCommandArgument2.Enabled = resolution;

      label_ResolutionCommand3.Enabled = resolution;
      textbox_ResolutionCommandDescription3.Enabled = resolution;
      textbox_ResolutionCommandArgument3.Enabled = resolution;

      label_ResolutionCommand4.Enabled = resolution;
      textbox_ResolutionCommandDescription4.Enabled = resolution;
      textbox_ResolutionCommandArgument4.Enabled = resolution;
    }

    /// <summary>
    /// When development mode is not visible, the tab page is removed from tab_Main rather than
    /// disabled. Nothing in this code adds it back.
    /// </summary>
    private void EnableDisableDevelopmentControls()
    {
      if (checkbox_DevelopmentModeVisible.Checked)
      {
        bool development = checkbox_DevelopmentModeEnabled.Checked;

        checkbox_DevelopmentDisableScreenControls.Enabled = development;
        checkbox_DevelopmentShowDescription.Enabled = development;

        textbox_DevelopmentRefreshKey.Enabled = development;
        label_DevelopmentRefreshKey.Enabled = development;
        label_DevelopmentRefreshDescription.Enabled = development;

        textbox_DevelopmentFullRefreshKey.Enabled = development;
        label_DevelopmentFullRefreshKey.Enabled = development;
        label_DevelopmentFullRefreshDescription.Enabled = development;

        label_DevelopmentScreenshotKey.Enabled = development;
        textbox_DevelopmentScreenshotKey.Enabled = development;

        label_DevelopmentScreenshotPath.Enabled = development;
        textbox_DevelopmentScreenshotPath.Enabled = development;
        button_DevelopmentSelectScreenshotPath.Enabled = development;
      }
      else
      {
        // Hide/Remove development settings

        tab_Main.TabPages.Remove(tabPage_DevelopmentSettings);
      }
    }

    /// <summary>
    /// Device type index 1 disables all four IP address fields and their separators. Every other
    /// index enables them.
    /// </summary>
    private void EnableDisableTVDeviceTypeControls()
    {
      bool tv = !(combobox_SettingsTVDeviceType.SelectedIndex == 1);

      textbox_SettingsTVDeviceIPAddressPart1.Enabled = tv;
      label_SettingsTVDeviceIPAddressSeparator1.Enabled = tv;
      textbox_SettingsTVDeviceIPAddressPart2.Enabled = tv;
      label_SettingsTVDeviceIPAddressSeparator2.Enabled = tv;
      textbox_SettingsTVDeviceIPAddressPart3.Enabled = tv;
      label_SettingsTVDeviceIPAddressSeparator3.Enabled = tv;
      textbox_SettingsTVDeviceIPAddressPart4.Enabled = tv;
    }

    /// <summary>
    /// Each quick-activation row needs the quick-activation checkbox and its feature's enable
    /// checkboxes. Its free-text box is only enabled when the row's combo is at index 5.
    /// </summary>
    private void EnableDisableQuickActivationControls()
    {
      bool quickactivation = checkbox_SettingsQuickActivationEnabled.Checked;

      // Brightness
      label_SettingsBrighnessQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableBrightnessControl.Checked);
      combobox_SettingsBrightnessQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableBrightnessControl.Checked);
      textbox_SettingsBrightnessQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableBrightnessControl.Checked && (combobox_SettingsBrightnessQuickActivation.SelectedIndex == 5));

      // Screensaver
      label_SettingsScreensaverQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableScreensaverControl.Checked);
      combobox_SettingsScreensaverQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableScreensaverControl.Checked);
      textbox_SettingsScreensaverQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableScreensaverControl.Checked && (combobox_SettingsScreensaverQuickActivation.SelectedIndex == 5));

      // Turnoff
      label_SettingsTurnoffQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableTurnoffControl.Checked);
      combobox_SettingsTurnoffQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableTurnoffControl.Checked);
      textbox_SettingsTurnoffQuickActivation.Enabled = (quickactivation && checkbox_PowerControlEnabled.Checked && checkbox_PowerEnableTurnoffControl.Checked && (combobox_SettingsTurnoffQuickActivation.SelectedIndex == 5));

      // Resolution
      label_SettingsResolutionQuickActivation.Enabled = (quickactivation && checkbox_ResolutionControlEnabled.Checked);
      combobox_SettingsResolutionQuickActivation.Enabled = (quickactivation && checkbox_ResolutionControlEnabled.Checked);
      textbox_SettingsResolutionQuickActivation.Enabled = (quickactivation && checkbox_ResolutionControlEnabled.Checked && (combobox_SettingsResolutionQuickActivation.SelectedIndex == 5));
    }

    /// <summary>
    /// Settings are saved before the grammar file, and then the form closes.
    /// </summary>
    private void button_Save_Click(object sender, EventArgs e)
    {
      SaveSettings();

      SaveSpeechRecognitionGrammarFile();

      Close();
    }

    private void button_Cancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Does the same work as Save but keeps the form open, and calls SetChangedState(false) to mark
    /// the saved state as unchanged.
    /// </summary>
    private void button_Apply_Click(object sender, EventArgs e)
    {
      SaveSettings();

      SaveSpeechRecognitionGrammarFile();

      SetChangedState(false);
    }

    /// <summary>
    /// Starts the speech recognition configuration through coreHandler and marks the link visited
    /// so it shows in the visited color.
    /// </summary>
    private void linklabel_SpeechRecognitionConfiguration_Click(object sender, LinkLabelLinkClickedEventArgs e)
    {
      coreHandler.StartSpeechRecognitionConfiguration();

      linklabel_SpeechRecognitionConfiguration.LinkVisited = true;
    }

    /// <summary>
    /// This and the next three handlers pass a URL to the default browser through
    /// coreHandler.StartProcess with a normal window, then mark their link visited.
    /// </summary>
    private void linklabel_MediaPortal_Click(object sender, EventArgs e)
    {
      coreHandler.StartProcess(coreHandler.GetDefaultBrowser(), CoreHandler.urlMediaPortalWebsite, ProcessWindowStyle.Normal);

      linklabel_AboutMediaPortal.LinkVisited = true;
    }

    private void linklabel_MSLicense_Click(object sender, EventArgs e)
    {
      coreHandler.StartProcess(coreHandler.GetDefaultBrowser(), CoreHandler.urlMSLicense, ProcessWindowStyle.Normal);

      linklabel_AboutMSLicense.LinkVisited = true;
    }

    private void linklabel_MediaPortalPluginRepository_Click(object sender, EventArgs e)
    {
      coreHandler.StartProcess(coreHandler.GetDefaultBrowser(), CoreHandler.urlMediaPortalRepository, ProcessWindowStyle.Normal);

      linklabel_AboutMediaPortalPluginRepository.LinkVisited = true;
    }

    private void linklabel_AboutDonation_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The donation URL comes from pluginReference, not from a CoreHandler constant.
      coreHandler.StartProcess(coreHandler.GetDefaultBrowser(), pluginReference.DonationLink, ProcessWindowStyle.Normal);

      linklabel_AboutDonation.LinkVisited = true;
    }

    #region Check Values

    /// <summary>
    /// Accepts timeouts in the range (0, 60]. Anything else becomes 5. For example, 0 gives 5, 61
    /// gives 5 and 30 gives 30.
    /// </summary>
    private decimal CheckTimeout(decimal value)
    {
      if (value > 0 && value <= 60)
      {
        return value;
      }
      else
      {
        return 5;
      }
    }

    /// <summary>
    /// Returns 0 unless the text converts to an integer in 1..maxScreenNumber.
    /// </summary>
    private int CheckTargetScreen(string text)
    {
      int screen = 0;

      try
      {
        // The regex passes any text that contains a digit anywhere. Text like "2a" then fails in
        // Convert.ToInt32, the empty catch swallows the error and 0 is returned. With
        // maxScreenNumber 4, "3" gives 3 and "7" gives 0.
        if (new Regex("[0-9]").IsMatch(text))
        {
          int number = Convert.ToInt32(text);
          if (number >= 1 && number <= maxScreenNumber)
          {
            screen = number;
          }
        }
      }
      catch
      {
      }

      return screen;
    }

    /// <summary>
    /// Only 0 and 1 are accepted. Any other value falls back to 0.
    /// </summary>
    private int CheckSpeechRecognitionLanguage(int value)
    {
      if (value < 0 || value > 1)
      {
        return 0;
      }
      else
      {
        return value;
      }
    }

    /// <summary>
    /// Values from 0 to 256 inclusive pass through. Out-of-range values are replaced by the
    /// display's current brightness read from displayHandler.
    /// </summary>
    private int CheckBrightness(int value)
    {
      if (value < 0 || value > 256)
      {
        return displayHandler.GetDisplayBrightness();
      }
      else
      {
        return value;
      }
    }

    /// <summary>
    /// Keeps at most the first 10 ';'-separated entries. Entries that fail to convert, or that lie
    /// outside 1..maxScreenNumber (IsNumeric returns 0), are dropped. For example, with maxScreenNumber 4, "1;x;3" gives "1;3".
    /// Empty input returns an empty string.
    /// </summary>
    private string CheckScreenList(string text)
    {
      if (text != string.Empty)
      {
        // Only the whole string is trimmed. Each entry is appended in its raw text form, so it
        // keeps whatever spacing it had.
        string[] values = text.Trim().Split(new char[] { ';' });

        if (values.Length > 0)
        {
          int count = ((values.Length > 10) ? 10 : values.Length);
          string _text = string.Empty;

          for (int index = 0; index < count; index++)
          {
            try
            {
              // An entry that fails to convert, such as an empty entry from ";;", throws inside
              // the try and is skipped.
              if (coreHandler.IsNumeric(Convert.ToInt32(values[index]), 1, maxScreenNumber, 0) != 0)
              {
                // A separator is added after every kept entry except the one at the last scanned
                // index. If that last entry is dropped, the string ends with ';'. For example,
                // "1;3;x" builds "1;3;", which the trim below turns into "1;3".
                if (index < (count - 1))
                {
                  _text += values[index] + ";";
                }
                else
                {
                  _text += values[index];
                }
              }
            }
            catch
            {
            }
          }

          if (_text.EndsWith(";"))
          {
            _text = _text.TrimEnd(new char[] { ';' });
          }

          return _text;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Joins the four IP textboxes with dots without checking them. Callers validate the result
    /// with coreHandler.IsValidIPAddress.
    /// </summary>
    private string GetTVDeviceIPAddress()
    {
      return (textbox_SettingsTVDeviceIPAddressPart1.Text + "." + textbox_SettingsTVDeviceIPAddressPart2.Text + "." + textbox_SettingsTVDeviceIPAddressPart3.Text + "." + textbox_SettingsTVDeviceIPAddressPart4.Text);
    }

    #endregion

    #region Speech Recognition Commands

    /// <summary>
    /// Parses "command,id,name". All three fields start empty, so a missing part stays empty.
    /// </summary>
    private SpeechRecognitionCommand GetSpeechRecognitionCommand(string settings)
    {
      SpeechRecognitionCommand src;

      src.Command = string.Empty;
      src.ID = string.Empty;
      src.Name = string.Empty;

      if (!string.IsNullOrEmpty(settings))
      {
        if (settings.Contains(","))
        {
          try
          {
            // With fewer than three parts, the array index throws after the earlier fields are
            // set, and the catch keeps them. For example, "go,5" gives Command "go", ID "5" and an
            // empty Name. Parts after the third are ignored.
            string[] values = settings.Split(new char[] { ',' });

            src.Command = values[0];
            src.ID = values[1];
            src.Name = values[2];
          }
          catch
          {
          }
        }
        else
        {
          // Only the speech recognition command, no plugin infos are available

          src.Command = settings;
        }
      }

      return src;
    }

    #endregion

    #region Speech Recognition Plugins

    /// <summary>
    /// Fills speechPluginList and the plugin-name combo in the same alphabetical order. This keeps
    /// the combo's SelectedIndex a valid index into speechPluginList, which
    /// SetSpeechRecognitionPluginName relies on. speechPluginList must have room for every Plugins
    /// value.
    /// </summary>
    private void InitSpeechRecognitionPlugins()
    {
      int index = 0;

      // Read "Plugins" enum values and sort it by item
      foreach (Plugins p in Enum.GetValues(typeof(Plugins)).Cast<Plugins>().OrderBy(e => e.ToString()))
      {
        speechPluginList[index].Name = p.ToString();
        // The ID is stored as the enum's integer value in text form.
        speechPluginList[index].ID = ((int)p).ToString();

        combobox_SpeechPluginName.Items.Add(speechPluginList[index].Name);

        index++;
      }
    }

    #endregion

    #region Set SpeechRecognition Commands

    /// <summary>
    /// Passing each combo's current index writes the textbox edit into that category's array and
    /// reloads the same entry. This saves pending edits without changing the selection.
    /// </summary>
    private void SetSpeechRecognitionCommands()
    {
      SetSpeechRecognitionListeningCommand(combobox_SpeechListening.SelectedIndex);
      SetSpeechRecognitionNavigationCommand(combobox_SpeechNavigation.SelectedIndex);
      SetSpeechRecognitionSystemCommand(combobox_SpeechSystem.SelectedIndex);
      SetSpeechRecognitionScreenCommand(combobox_SpeechScreen.SelectedIndex);
      SetSpeechRecognitionPluginCommand(combobox_SpeechPlugin.SelectedIndex);
    }

    /// <summary>
    /// Selects entry 0 in every category. While a "Selected" field is still -1, no textbox content
    /// is written back.
    /// </summary>
    private void InitSpeechRecognitionCommands()
    {
      SetSpeechRecognitionListeningCommand(0);
      SetSpeechRecognitionNavigationCommand(0);
      SetSpeechRecognitionSystemCommand(0);
      SetSpeechRecognitionScreenCommand(0);
      SetSpeechRecognitionPluginCommand(0);
    }

    #region SR Listening Command

    /// <summary>
    /// Order matters here. The textbox is written into the previously selected entry before it is
    /// overwritten with the new one, otherwise the edit would be lost. Example: with
    /// speechListeningSelected 2, an edited textbox and index 4, the text goes to entry 2, the
    /// textbox shows entry 4, and the field becomes 4.
    /// </summary>
    private void SetSpeechRecognitionListeningCommand(int index)
    {
      combobox_SpeechListening.SelectedIndex = index;

      // Store changes that a user made
      if (speechListeningSelected != -1)
      {
        speechListeningCommand[speechListeningSelected].Command = textbox_SpeechListeningCommand.Text;
      }

      textbox_SpeechListeningCommand.Text = speechListeningCommand[index].Command;

      speechListeningSelected = combobox_SpeechListening.SelectedIndex;
    }

    #endregion

    #region SR Navication Command

    /// <summary>
    /// Works the same way as the listening command, using the navigation array, textbox and
    /// "Selected" field.
    /// </summary>
    private void SetSpeechRecognitionNavigationCommand(int index)
    {
      combobox_SpeechNavigation.SelectedIndex = index;

      // Store changes that a user made
      if (speechNavigationSelected != -1)
      {
        speechNavigationCommand[speechNavigationSelected].Command = textbox_SpeechNavigationCommand.Text;
      }

      textbox_SpeechNavigationCommand.Text = speechNavigationCommand[index].Command;

      speechNavigationSelected = combobox_SpeechNavigation.SelectedIndex;
    }

    #endregion

    #region SR System Command

    /// <summary>
    /// Works the same way as the listening command, for the system command category.
    /// </summary>
    private void SetSpeechRecognitionSystemCommand(int index)
    {
      combobox_SpeechSystem.SelectedIndex = index;

      // Store changes that a user made
      if (speechSystemSelected != -1)
      {
        speechSystemCommand[speechSystemSelected].Command = textbox_SpeechSystemCommand.Text;
      }

      textbox_SpeechSystemCommand.Text = speechSystemCommand[index].Command;

      speechSystemSelected = combobox_SpeechSystem.SelectedIndex;
    }

    #endregion

    #region SR Screen Command

    /// <summary>
    /// Works the same way as the listening command, for the screen command category.
    /// </summary>
    private void SetSpeechRecognitionScreenCommand(int index)
    {
      combobox_SpeechScreen.SelectedIndex = index;

      // Store changes that a user made
      if (speechScreenSelected != -1)
      {
        speechScreenCommand[speechScreenSelected].Command = textbox_SpeechScreenCommand.Text;
      }

      textbox_SpeechScreenCommand.Text = speechScreenCommand[index].Command;

      speechScreenSelected = combobox_SpeechScreen.SelectedIndex;
    }

    #endregion

    #region SR Plugin Command

    /// <summary>
    /// Like the other categories, but plugin entries carry three fields. Command, ID and plugin
    /// name are all written back to the previous entry and then loaded from the new one.
    /// </summary>
    private void SetSpeechRecognitionPluginCommand(int index)
    {
      combobox_SpeechPlugin.SelectedIndex = index;

      // Store changes that a user made
      if (speechPluginSelected != -1)
      {
        speechPluginCommand[speechPluginSelected].Command = textbox_SpeechPluginCommand.Text;
        speechPluginCommand[speechPluginSelected].ID = textbox_SpeechPluginID.Text;
        // The name is taken from the name combo's Text, so typed text is stored as well as list
        // choices.
        speechPluginCommand[speechPluginSelected].Name = combobox_SpeechPluginName.Text;
      }

      textbox_SpeechPluginCommand.Text = speechPluginCommand[index].Command;
      textbox_SpeechPluginID.Text = speechPluginCommand[index].ID;
      combobox_SpeechPluginName.Text = speechPluginCommand[index].Name;

      speechPluginSelected = combobox_SpeechPlugin.SelectedIndex;
    }
    #endregion

    #region SR Plugin Name

    /// <summary>
    /// Runs when a plugin name is chosen. It relies on both the plugin combo and the name combo
    /// having a selection.
    /// </summary>
    private void SetSpeechRecognitionPluginName()
    {
      // Store changes that a user made
      if (speechPluginSelected != -1)
      {
        textbox_SpeechPluginCommand.Text = speechPluginCommand[combobox_SpeechPlugin.SelectedIndex].Command;
        // The new ID goes only into the textbox. It reaches speechPluginCommand when the next
        // SetSpeechRecognitionPluginCommand call writes the textbox back.
        textbox_SpeechPluginID.Text = speechPluginList[combobox_SpeechPluginName.SelectedIndex].ID;
        // The name, by contrast, is written straight into the current command entry from
        // speechPluginList.
        speechPluginCommand[combobox_SpeechPlugin.SelectedIndex].Name = speechPluginList[combobox_SpeechPluginName.SelectedIndex].Name;
      }
    }

    #endregion
    #endregion
  }
}
