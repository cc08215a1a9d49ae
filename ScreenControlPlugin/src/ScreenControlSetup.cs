/*
 * A Windows Forms setup dialog for a MediaPortal plugin, organised as tabs for screen jump, power,
 * resolution, speech recognition, development, general settings and about. The constructor runs a
 * fixed sequence. It builds the controls, creates the core, screensaver, display and TV handlers,
 * sizes the speech command arrays, loads settings and speech data, then aligns every control's
 * Enabled state before resetting the changed state and attaching change handlers. Event handlers
 * re-run the matching EnableDisable methods, so availability keeps following the check boxes and
 * combo selections. The preview buttons apply an effect to the real screen or TV, block for five
 * seconds and then restore it.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using Speech = System.Speech.Recognition;
using Ralvemex.MPCore;
using Ralvemex.HDCore;
using Ralvemex.HDCore.DisplayHandler;
using Ralvemex.HDCore.ScreensaverHandler;
using Ralvemex.HDCore.SamsungTVHandler;

namespace ScreenControlPlugin
{
	public partial class ScreenControlSetup: Form
	{
		/// <summary>
		/// The same identifier is passed to SetPluginIdentifier and then to GetPluginReference in
		/// InitDialog, so both calls refer to one plugin.
		/// </summary>
		private const int pluginNumber = 7975;
			
		private const int minScreenNumber = 1;
        private const int maxScreenNumber = 100000;
			
		/// <summary>
		/// Created in InitDialog; it supplies the plugin reference and the assembly version strings
		/// shown on the about tab.
		/// </summary>
		private CoreHandler coreHandler;
		/// <summary>
		/// Source of the display name, author, year and donation text and link for the about tab,
		/// and of the Name used for TV connection calls and as the caption of every message box
		/// shown here.
		/// </summary>
		private CoreHandler.PluginReference pluginReference;
		
		/// <summary>
		/// In this code, the three handlers below act only when the power preview buttons are
		/// clicked, changing the live screen, screensaver or TV.
		/// </summary>
		private ScreensaverHandler screensaverHandler;
		private DisplayHandler displayHandler;
		private SamsungTVHandler tvHandler;
		
		/// <summary>
		/// The constructor calls SetChangedState(false) only after settings are loaded and all
		/// Enabled states are set.
		/// </summary>
		private Boolean changed = false;
		
		private string[] ipNumberArray;
		
		/// <summary>
		/// Each command array gets one slot per item of its combo box in InitVariables, so array
		/// index i corresponds to combo item i.
		/// </summary>
		private SpeechRecognitionCommand[] speechListeningCommand;
		private SpeechRecognitionCommand[] speechNavigationCommand;
		private SpeechRecognitionCommand[] speechSystemCommand;
		private SpeechRecognitionCommand[] speechScreenCommand;
		private SpeechRecognitionCommand[] speechPluginCommand;
		
		/// <summary>
		/// Sized to the number of values in the Plugins enum, one slot per enum value.
		/// </summary>
		private SpeechRecognitionPlugin[] speechPluginList;
		
		private System.ComponentModel.IContainer components;
		private TabPage tabPage_About;
		private TabControl tab_Main;
		private TabPage tabPage_ScreenJumpSettings;
		private GroupBox groupbox_ScreenJumpSettings;
		private Button button_SaveScreenJump;
		private Button button_CancelScreenJump;
		private PictureBox picturebox_ScreenJump;
		private CheckBox checkbox_ScreenJumpControlEnabled;
		private Label label_ScreenJumpMinutes;
		private Label label_ScreenJumpTimeout;
		private NumericUpDown numeric_ScreenJumpTimeout;
		private Label label_ScreenJumpDefaultTargetScreen;
		private ComboBox combobox_ScreenJumpDefaultTargetScreen;
		private TextBox textbox_ScreenJumpDefaultTargetScreen;
		private TextBox textbox_ScreenJumpMusicTargetScreen;
		private ComboBox combobox_ScreenJumpMusicTargetScreen;
		private Label label_ScreenJumpMusicTargetScreen;
		private TextBox textbox_ScreenJumpMovieTargetScreen;
		private ComboBox combobox_ScreenJumpMovieTargetScreen;
		private Label label_ScreenJumpMovieTargetScreen;
		private TabPage tabPage_PowerSettings;
		private GroupBox groupbox_BrightnessSettings;
		private Button button_SavePower;
		private Button button_CancelPower;
		private CheckBox checkbox_PowerMoviePrevention;
		private CheckBox checkbox_PowerMusicPrevention;
		private Label label_PowerBrightnessDefaultValue;
		private Label label_PowerBrightnessTimeoutValue;
		private Button button_PowerPreviewBrightness;
		private PictureBox pictureBox_PowerDefaultLightBrightness;
		private PictureBox pictureBox_PowerDefaultDarkBrightness;
		private PictureBox pictureBox_PowerTimeoutLightBrightness;
		private PictureBox pictureBox_PowerTimeoutDarkBrightness;
		private Label label_PowerBrightnessDefaultLevel;
		private Label label_PowerBrightnessTimeoutLevel;
		private Label label_PowerBrightnessMinutes;
		private NumericUpDown numeric_PowerBrightnessTimeout;
		private CheckBox checkbox_PowerControlEnabled;
		private TrackBar trackbar_PowerBrightnessDefaultLevel;
		private TrackBar trackbar_PowerBrightnessTimeoutLevel;
		private PictureBox picturebox_Power;
		private CheckBox checkbox_PowerFullScreenPrevention;
		private CheckBox checkbox_PowerVisualisationPrevention;
		private CheckBox checkbox_ScreenJumpFullScreenPrevention;
		private TabPage tabPage_ResolutionSettings;
		private GroupBox groupbox_ResolutionSettings;
		private Button button_SaveResolution;
		private Button button_CancelResolution;
		private PictureBox picturebox_Resolution;
		private TextBox textbox_ResolutionCommandExecutable;
		private Button button_ResolutionSelectCommandExecutable;
		private OpenFileDialog filebrowser_ResolutionSelectCommandExecutable;
		private Label label_ResolutionExecutableFile;
		private CheckBox checkbox_ResolutionShowConfirmationDialog;
		private CheckBox checkbox_ResolutionWaitUntilFinished;
		private Label label_ResolutionCommand4;
		private Label label_ResolutionCommand3;
		private Label label_ResolutionCommand2;
		private Label label_ResolutionCommand1;
		private Label label_ResolutionCommand0;
		private TextBox textbox_ResolutionCommandArgument4;
		private TextBox textbox_ResolutionCommandArgument3;
		private TextBox textbox_ResolutionCommandArgument2;
		private TextBox textbox_ResolutionCommandArgument1;
		private TextBox textbox_ResolutionCommandArgument0;
		private TextBox textbox_ResolutionCommandDescription4;
		private TextBox textbox_ResolutionCommandDescription3;
		private TextBox textbox_ResolutionCommandDescription2;
		private TextBox textbox_ResolutionCommandDescription1;
		private TextBox textbox_ResolutionCommandDescription0;
		private CheckBox checkbox_ResolutionControlEnabled;
		private CheckBox checkbox_PowerEnableTurnoffControl;
		private Label label_PowerTurnoffMinutes;
		private NumericUpDown numeric_PowerTurnoffTimeout;
		private TabPage tabPage_DevelopmentSettings;
		private GroupBox groupbox_DevelopmentSettings;
		private PictureBox picturebox_Development;
		private Button button_SaveDevelopment;
		private Button button_CancelDevelopment;
		private CheckBox checkbox_DevelopmentModeEnabled;
		private CheckBox checkbox_DevelopmentDisableScreenControls;
		private TextBox textbox_DevelopmentRefreshKey;
		private Label label_DevelopmentRefreshKey;
		private TextBox textbox_DevelopmentFullRefreshKey;
		private Label label_DevelopmentFullRefreshKey;
		private Label label_DevelopmentRefreshDescription;
		private Label label_DevelopmentFullRefreshDescription;
		private CheckBox checkbox_DevelopmentShowDescription;
		private TabPage tabPage_Settings;
		private Button button_SaveSettings;
		private Button button_CancelSettings;
		private GroupBox groupbox_Settings;
		private PictureBox picturebox_Settings;
		private CheckBox checkbox_SettingsQuickActivationEnabled;
		private Label label_SettingsTurnoffQuickActivation;
		private Label label_SettingsBrighnessQuickActivation;
		private ComboBox combobox_SettingsTurnoffQuickActivation;
		private ComboBox combobox_SettingsBrightnessQuickActivation;
		private ComboBox combobox_SettingsResolutionQuickActivation;
		private Label label_SettingsResolutionQuickActivation;
		private CheckBox checkbox_PowerEnableScreensaverControl;
		private Label label_PowerScreensaverMinutes;
		private NumericUpDown numeric_PowerScreensaverTimeout;
		private CheckBox checkbox_PowerEnableBrightnessControl;
		private ComboBox combobox_SettingsScreensaverQuickActivation;
		private Label label_SettingsScreensaverQuickActivation;
		private Button button_PowerPreviewTurnoff;
		private Button button_PowerPreviewScreensaver;
		private TextBox textbox_DevelopmentScreenshotKey;
		private Label label_DevelopmentScreenshotKey;
		private FolderBrowserDialog folderbrowser_DevelopmentScreenshotPath;
		private Button button_DevelopmentSelectScreenshotPath;
		private TextBox textbox_DevelopmentScreenshotPath;
		private Label label_DevelopmentScreenshotPath;
		private TextBox textbox_SettingsBrightnessQuickActivation;
		private TextBox textbox_SettingsResolutionQuickActivation;
		private TextBox textbox_SettingsTurnoffQuickActivation;
		private TextBox textbox_SettingsScreensaverQuickActivation;
		private CheckBox checkbox_ExtendedActivityDetectionEnabled;
		private CheckBox checkbox_MouseActivityDetectionEnabled;
		private TextBox textbox_ScreenJumpScreenListPrevention;
		private Label label_ScreenJumpScreenListPrevention;
		private Button button_ApplyScreenJump;
		private Button button_ApplyPower;
		private Button button_ApplyResolution;
		private Button button_ApplyDevelopment;
		private Button button_ApplySettings;
		private TabPage tabPage_SpeechSettings;
		private GroupBox groupbox_SpeechSettings;
		private PictureBox picturebox_Speech;
		private CheckBox checkbox_SpeechControlEnabled;
		private Button button_SaveSpeechRecognition;
		private Button button_ApplySpeechRecognition;
		private Button button_CancelSpeechRecognition;
		private CheckBox checkbox_SpeechStartListeningAtStartup;
		private ComboBox combobox_SpeechLanguage;
		private Label label_SpeechLanguage;
		private CheckBox checkbox_SpeechFullScreenPrevention;
		private TextBox textbox_SpeechScreenListPrevention;
		private Label label_SpeechScreenListPrevention;
		private Label label_SettingsPluginTitle;
		private TextBox textbox_SettingsPluginTitle;
		private CheckBox checkbox_SettingsBackgroundMode;
		private CheckBox checkbox_PowerEnableSwitchoffControl;
		private Button button_PowerPreviewSwitchoff;
		private Label label_PowerSwitchoffMinutes;
		private NumericUpDown numeric_PowerSwitchoffTimeout;
		private Label label_SettingsTVDeviceType;
		private ComboBox combobox_SettingsTVDeviceType;
		private Label label_SettingsTVDeviceIPAddressSeparator2;
		private Label label_SettingsTVDeviceIPAddressSeparator3;
		private Label label_SettingsTVDeviceIPAddressSeparator1;
		private TextBox textbox_SettingsTVDeviceIPAddressPart4;
		private TextBox textbox_SettingsTVDeviceIPAddressPart2;
		private TextBox textbox_SettingsTVDeviceIPAddressPart3;
		private TextBox textbox_SettingsTVDeviceIPAddressPart1;
		private GroupBox groupbox_AboutLicense;
		private RichTextBox richtextbox_AboutLicenseDisclaimer;
		private RichTextBox richtextbox_AboutLicense;
		private PictureBox picturebox_AboutOSI;
		private LinkLabel linklabel_AboutMediaPortalPluginRepository;
		private LinkLabel linklabel_AboutMSLicense;
		private LinkLabel linklabel_AboutMediaPortal;
		private PictureBox picturebox_AboutIcon;
		private Label label_AboutVersion;
		private Label label_AboutCopyright;
		private GroupBox groupbox_AboutUpdateCheck;
		private CheckBox checkbox_AboutUpdateCheckEnabled;
		private GroupBox groupbox_AboutVersion;
		private CheckBox checkbox_PowerEnableSwitchoffAtExitControl;
		private GroupBox groupbox_AboutDonation;
		private LinkLabel linklabel_AboutDonation;
		private CheckBox checkbox_DevelopmentModeVisible;
		private TextBox textbox_SpeechListeningCommand;
		private ComboBox combobox_SpeechListening;
		private TextBox textbox_SpeechScreenCommand;
		private ComboBox combobox_SpeechScreen;
		private TextBox textbox_SpeechPluginID;
		private TextBox textbox_SpeechPluginCommand;
		private ComboBox combobox_SpeechPlugin;
		private LinkLabel linklabel_SpeechRecognitionConfiguration;
		private TextBox textbox_SpeechNavigationCommand;
		private ComboBox combobox_SpeechNavigation;
		private CheckBox checkbox_SpeechScreenEnabled;
		private CheckBox checkbox_SpeechNavigationEnabled;
		private CheckBox checkbox_SpeechPluginEnabled;
		private ComboBox combobox_SpeechPluginName;
		private CheckBox checkbox_SpeechSystemEnabled;
		private TextBox textbox_SpeechSystemCommand;
		private ComboBox combobox_SpeechSystem;
		private Label label_SpeechListening;
		
		/// <summary>
		/// Start at -1, the same value ComboBox.SelectedIndex uses for no selection.
		/// </summary>
		private int speechListeningSelected = -1;
		private int speechNavigationSelected = -1;
		private int speechSystemSelected = -1;
		private int speechScreenSelected = -1;
		private int speechPluginSelected = -1;
		
		/// <summary>
		/// Order matters here. Controls must exist before InitDialog writes labels and before
		/// InitVariables reads combo item counts. The enable/disable passes must follow
		/// LoadSettings so they see the loaded values.
		/// </summary>
		public ScreenControlSetup(): base()
		{
			// Creates every control that the later steps read or write.
			InitializeComponent();
			
			// Needs the about labels and link label from InitializeComponent, and sets up
			// pluginReference for everything after it.
			InitDialog();
			
			// Reads combo item counts, so the combos must already hold their items; the arrays
			// then exist before the speech init calls below run.
			InitVariables();
			
			LoadSettings();
			
			InitSpeechRecognitionPlugins();
			
			InitSpeechRecognitionCommands();
			
			// These passes run after loading so each control's Enabled state reflects the loaded
			// check boxes and selections, not the designer defaults.
			EnableDisableScreenJumpControls();
			
			EnableDisableSpeechRecognitionControls();
			
			EnableDisablePowerControls();
			
			EnableDisablePowerPreventionControls();
			
			EnableDisableResolutionControls();
			
			EnableDisableDevelopmentControls();
			
			EnableDisableTVDeviceTypeControls();
			
			EnableDisableQuickActivationControls();
			
			// Comes after all the programmatic filling above, so that filling does not leave the
			// dialog marked as changed.
			SetChangedState(false);
			
			// Attached last, after every control has been given its loaded value.
			AddChangeHandler(this);
		}
		
		/// <summary>
		/// Allocates the shared arrays. A combo with no items yields a zero-length array, and a
		/// plugin list of length 0 results if Plugins has no values.
		/// </summary>
		private void InitVariables()
		{
			// Initialize the arrays
			
			speechPluginList = new SpeechRecognitionPlugin[Enum.GetValues(typeof(Plugins)).Length];
			
			// For example, a navigation combo with 5 items gives indices 0–4, matching the
			// SelectedIndex values its handler passes on.
			speechListeningCommand = new SpeechRecognitionCommand[combobox_SpeechListening.Items.Count];
			speechNavigationCommand = new SpeechRecognitionCommand[combobox_SpeechNavigation.Items.Count];
			speechSystemCommand = new SpeechRecognitionCommand[combobox_SpeechSystem.Items.Count];
			speechScreenCommand = new SpeechRecognitionCommand[combobox_SpeechScreen.Items.Count];
			speechPluginCommand = new SpeechRecognitionCommand[combobox_SpeechPlugin.Items.Count];
		}
		
		/// <summary>
		/// Creates the handlers, centres the form and fills the window title and about tab from the
		/// plugin reference.
		/// </summary>
		private void InitDialog()
		{
			// Initialize core handler
			
			coreHandler = new CoreHandler();
			// The identifier is set first, then the same number is used to fetch the plugin
			// reference.
			coreHandler.SetPluginIdentifier(pluginNumber);

			// Initialize plugin handler
			
			pluginReference = coreHandler.GetPluginReference(pluginNumber);
			
			// Initialize screensaver handler
			
			screensaverHandler = new ScreensaverHandler();
			
			// Initialize display handler
			
			displayHandler = new DisplayHandler();
			
			// Initialize TV handler
			
			tvHandler = new SamsungTVHandler();
			
			// Set start position
			
			StartPosition = FormStartPosition.CenterScreen;
			
			// Apply configuration settings
			
			Text = pluginReference.NameDisplay + " Setup";
			
			// Combines this plugin assembly's version with the version of the hosting program,
			// loaded from Application.ExecutablePath.
			label_AboutVersion.Text = pluginReference.NameDisplay + " v" + coreHandler.GetAssemblyVersion(Assembly.GetExecutingAssembly()) + " for MediaPortal v" + coreHandler.GetAssemblyVersion(Assembly.LoadFrom(Application.ExecutablePath));
			label_AboutCopyright.Text = "Copyright © " + pluginReference.Year + " " + pluginReference.Author;
			
			linklabel_AboutDonation.Text = pluginReference.DonationText;
			// Links.Add(start, length, link) makes only part of the text clickable. For a
			// 20-character text the link covers characters 15–18, leaving the final character
			// plain.
			linklabel_AboutDonation.Links.Add(linklabel_AboutDonation.Text.Length - 5, 4, pluginReference.DonationLink);
		}	
			
		/// <summary>
		/// Mirrors the trackbar value into its label while scrolling; the timeout handler below
		/// does the same for the timeout level.
		/// </summary>
		private void trackbar_DefaultBrightness_Scroll(object sender, EventArgs e)
		{
			label_PowerBrightnessDefaultValue.Text = trackbar_PowerBrightnessDefaultLevel.Value.ToString();
		}
		
		private void trackbar_TimeoutBrightness_Scroll(object sender, EventArgs e)
		{
			label_PowerBrightnessTimeoutValue.Text = trackbar_PowerBrightnessTimeoutLevel.Value.ToString();
		}
		
		/// <summary>
		/// Re-applies the whole screen jump enable pass so every dependent control follows the
		/// check box.
		/// </summary>
		private void checkbox_EnableScreenJumpControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableScreenJumpControls();
		}
		
		/// <summary>
		/// Passes the sender so only the text box paired with the changed combo is updated.
		/// </summary>
		private void combobox_ScreenJumpTargetScreen_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableDisableScreenJumpTextControls(sender);
		}
		
		/// <summary>
		/// When a target screen box loses focus, its text is replaced by the CheckTargetScreen
		/// result converted back to a string.
		/// </summary>
		private void textbox_ScreenJumpTargetScreen_LostFocus(object sender, EventArgs e)
		{
			ValidateScreenJumpTextControls(sender);
		}
		
		private void checkbox_EnableSpeechRecognitionControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableSpeechRecognitionControls();
		}
		
		/// <summary>
		/// Each speech combo handler forwards the current SelectedIndex, which can be -1 when
		/// nothing is selected.
		/// </summary>
		private void combobox_SpeechRecognitionListening_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionListeningCommand(combobox_SpeechListening.SelectedIndex);
		}
		
		private void combobox_SpeechRecognitionNavigation_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionNavigationCommand(combobox_SpeechNavigation.SelectedIndex);
		}
		
		private void combobox_SpeechRecognitionSystem_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionSystemCommand(combobox_SpeechSystem.SelectedIndex);
		}
		
		private void combobox_SpeechRecognitionScreen_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionScreenCommand(combobox_SpeechScreen.SelectedIndex);
		}
		
		private void combobox_SpeechRecognitionPlugin_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionPluginCommand(combobox_SpeechPlugin.SelectedIndex);
		}
		
		private void combobox_SpeechRecognitionPluginName_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetSpeechRecognitionPluginName();
		}
		
		/// <summary>
		/// The power check box also affects the quick activation controls, so both passes run.
		/// </summary>
		private void checkbox_EnablePowerControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisablePowerControls();
			
			EnableDisableQuickActivationControls();
		}
		
		/// <summary>
		/// Only the prevention check boxes depend on this, so only that pass runs.
		/// </summary>
		private void checkbox_BrightnessFullScreenPrevention_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisablePowerPreventionControls();
		}
		
		/// <summary>
		/// Like power control, resolution control also feeds the quick activation controls.
		/// </summary>
		private void checkbox_EnableResolutionControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableResolutionControls();
			
			EnableDisableQuickActivationControls();
		}
		
		private void button_ResolutionSelectCommandExecutable_Click(object sender, EventArgs e)
		{
			// Show open file dialog for command executable
			
			DialogResult result = filebrowser_ResolutionSelectCommandExecutable.ShowDialog(this);
			
			// Cancelling leaves the text box as it was; on OK the chosen file name is stored in
			// lower case.
			if (result == DialogResult.OK)
			{
				// Set file name of command executable
				
				textbox_ResolutionCommandExecutable.Text = filebrowser_ResolutionSelectCommandExecutable.FileName.ToLower();
			}
		}
		
		private void checkbox_EnableDevelopmentControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableDevelopmentControls();
		}

		private void button_DevelopmentSelectScreenshotPath_Click(object sender, EventArgs e)
		{
			// Show folder browser dialog for screenshot path
			
			DialogResult result = folderbrowser_DevelopmentScreenshotPath.ShowDialog(this);
			
			// Cancelling keeps the current path; on OK the chosen folder is stored in lower case.
			if (result == DialogResult.OK)
			{
				// Set screenshot path
				
				textbox_DevelopmentScreenshotPath.Text = folderbrowser_DevelopmentScreenshotPath.SelectedPath.ToLower();
			}
		}
		
		/// <summary>
		/// The TV device type influences power, TV and quick activation controls, so all three
		/// passes run.
		/// </summary>
		private void combobox_TVDeviceType_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableDisablePowerControls();
			
			EnableDisableTVDeviceTypeControls();
			
			EnableDisableQuickActivationControls();
		}
		
		/// <summary>
		/// Quick activation availability depends on both its check box and its combo selections, so
		/// either change re-runs the same pass.
		/// </summary>
		private void combobox_QuickActivation_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableDisableQuickActivationControls();
		}
		
		private void checkbox_EnableQuickActivationControl_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableQuickActivationControls();
		}
		
		/// <summary>
		/// Shows the timeout brightness, waits, then restores the default level. Thread.Sleep runs
		/// on the UI thread, so the dialog does not respond for the full five seconds.
		/// </summary>
		private void button_PreviewBrightness_Click(object sender, EventArgs e)
		{
			// Disabled before the preview starts.
			button_PowerPreviewBrightness.Enabled = false;
			
			// Set timeout display brightness
			
			displayHandler.SetDisplayBrightness(trackbar_PowerBrightnessTimeoutLevel.Value);
				
			// Wait for 5 seconds
			
			System.Threading.Thread.Sleep(5000);
			
			// Set default display brightness
			
			displayHandler.SetDisplayBrightness(trackbar_PowerBrightnessDefaultLevel.Value);
			
			// Re-enabled according to the power check box rather than restored to its earlier
			// state.
			button_PowerPreviewBrightness.Enabled = checkbox_PowerControlEnabled.Checked;
		}
		
		/// <summary>
		/// Same pattern as the brightness preview: start the screensaver process, block five
		/// seconds on the UI thread, then stop it.
		/// </summary>
		private void button_PreviewScreensaver_Click(object sender, EventArgs e)
		{
			button_PowerPreviewScreensaver.Enabled = false;
			
			// Turn on screensaver
			
			screensaverHandler.TurnOnScreensaverByProcess();
			
			// Wait for 5 seconds
			
			System.Threading.Thread.Sleep(5000);
			
			// Turn off screensaver
			
			screensaverHandler.TurnOffScreensaverByProcess();
			
			// As with brightness, the power check box alone decides whether the button comes back
			// enabled.
			button_PowerPreviewScreensaver.Enabled = checkbox_PowerControlEnabled.Checked;
		}
		
		/// <summary>
		/// Turns the displays off and back on after five seconds, blocking the UI thread meanwhile.
		/// </summary>
		private void button_PreviewTurnoff_Click(object sender, EventArgs e)
		{
			button_PowerPreviewTurnoff.Enabled = false;
			
			// Turn off displays
			
			displayHandler.TurnOffDisplays();
			
			// Wait for 5 seconds
			
			System.Threading.Thread.Sleep(5000);
			
			// Turn on displays
			
			displayHandler.TurnOnDisplays();
			
			// Enabled again only if power control is checked.
			button_PowerPreviewTurnoff.Enabled = checkbox_PowerControlEnabled.Checked;
		}
		
		/// <summary>
		/// Connects to the configured TV and asks it to switch off, reporting a missing library or
		/// a failed connection in a message box.
		/// </summary>
		private void button_PreviewSwitchoff_Click(object sender, EventArgs e)
		{
			button_PowerPreviewSwitchoff.Enabled = false;
			
			// Only a missing-library status is handled on its own; every other status goes on to
			// the connection check.
			SamsungTVHandler.SamsungTVStatusCode result;
    		
    		// Get selected TV device type from type list
    		
    		TVDeviceType tvDeviceType = (TVDeviceType)combobox_SettingsTVDeviceType.SelectedIndex;
    		
    		// Select appropriate DLL call
    		
    		if (tvDeviceType == TVDeviceType.Samsung)
    		{
    			// Uses the address assembled by GetTVDeviceIPAddress, the handler's default port
    			// and the plugin name.
    			result = tvHandler.ConnectTV(GetTVDeviceIPAddress(), tvHandler.GetTVDefaultPort(), pluginReference.Name, false);
    				
    			// Any status other than SS_ERROR_DLL_NOT_FOUND, including failures, continues to
    			// the IsConnected test below.
    			if (result != SamsungTVHandler.SamsungTVStatusCode.SS_ERROR_DLL_NOT_FOUND)
    			{
	    			// Short-circuit evaluation means SwitchOffTV is called only when IsConnected
	    			// is true. Being disconnected and a false switch-off result produce the same
	    			// error message.
	    			if ((tvHandler.IsConnected() == false) || (tvHandler.SwitchOffTV(GetTVDeviceIPAddress(), tvHandler.GetTVDefaultPort(), pluginReference.Name, false) == false))
	    			{
						MessageBox.Show("The external Samsung TV device cannot be found or authentification failed.", pluginReference.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
	    			}
    			}
    			else
    			{
    				// Shown when the connect attempt reports that the TV library file was not
    				// found.
    				MessageBox.Show("The required Samsung TV device library cannot be found.", pluginReference.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
    			}
    		}
			
			// For any device type other than Samsung, nothing is sent and no message is shown;
			// the button is simply enabled again.
			button_PowerPreviewSwitchoff.Enabled = checkbox_PowerControlEnabled.Checked;
		}
		
		/// <summary>
		/// The master check box gates every screen jump control. Each target screen text box
		/// additionally requires index 6 in its combo.
		/// </summary>
		private void EnableDisableScreenJumpControls()
		{
			// Get screen jump control enabled flag
			
			Boolean screenJumpControlEnabled = checkbox_ScreenJumpControlEnabled.Checked;
			
			// Set screen jump controls availability
			
			label_ScreenJumpTimeout.Enabled = screenJumpControlEnabled;
			label_ScreenJumpMinutes.Enabled = screenJumpControlEnabled;
			numeric_ScreenJumpTimeout.Enabled = screenJumpControlEnabled;
			checkbox_ScreenJumpFullScreenPrevention.Enabled = screenJumpControlEnabled;
			label_ScreenJumpDefaultTargetScreen.Enabled = screenJumpControlEnabled;
			combobox_ScreenJumpDefaultTargetScreen.Enabled = screenJumpControlEnabled;
			// The text box is enabled only when both conditions hold. For example, checked with
			// index 6 gives enabled, while checked with index 3 or unchecked with index 6 gives
			// disabled.
			textbox_ScreenJumpDefaultTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpDefaultTargetScreen.SelectedIndex == 6;
			label_ScreenJumpMusicTargetScreen.Enabled = screenJumpControlEnabled;
			combobox_ScreenJumpMusicTargetScreen.Enabled = screenJumpControlEnabled;
			textbox_ScreenJumpMusicTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpMusicTargetScreen.SelectedIndex == 6;
			label_ScreenJumpMovieTargetScreen.Enabled = screenJumpControlEnabled;
			combobox_ScreenJumpMovieTargetScreen.Enabled = screenJumpControlEnabled;
			textbox_ScreenJumpMovieTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpMovieTargetScreen.SelectedIndex == 6;
			label_ScreenJumpScreenListPrevention.Enabled = screenJumpControlEnabled;
			textbox_ScreenJumpScreenListPrevention.Enabled = screenJumpControlEnabled;
		}
		
		/// <summary>
		/// Applies the index-6 rule from EnableDisableScreenJumpControls to the sender's text box
		/// only; any other sender changes nothing.
		/// </summary>
		private void EnableDisableScreenJumpTextControls(object sender)
		{
			// Get screen jump control enabled flag
			
			Boolean screenJumpControlEnabled = checkbox_ScreenJumpControlEnabled.Checked;
			
			if (sender == combobox_ScreenJumpDefaultTargetScreen)
			{
				textbox_ScreenJumpDefaultTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpDefaultTargetScreen.SelectedIndex == 6;
			}
			else if (sender == combobox_ScreenJumpMusicTargetScreen)
			{
				textbox_ScreenJumpMusicTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpMusicTargetScreen.SelectedIndex == 6;
			}
			else if (sender == combobox_ScreenJumpMovieTargetScreen)
			{
				textbox_ScreenJumpMovieTargetScreen.Enabled = screenJumpControlEnabled && combobox_ScreenJumpMovieTargetScreen.SelectedIndex == 6;
			}
		}
		
		/// <summary>
		/// Rewrites only the text box that lost focus, through CheckTargetScreen; any other sender
		/// is left untouched.
		/// </summary>
		private void ValidateScreenJumpTextControls(object sender)
		{
			if (sender == textbox_ScreenJumpDefaultTargetScreen)
			{
				textbox_ScreenJumpDefaultTargetScreen.Text = CheckTargetScreen(textbox_ScreenJumpDefaultTargetScreen.Text).ToString();
			}
			else if (sender == textbox_ScreenJumpMusicTargetScreen)
			{
				textbox_ScreenJumpMusicTargetScreen.Text = CheckTargetScreen(textbox_ScreenJumpMusicTargetScreen.Text).ToString();
			}
			
			// A separate if rather than else-if, but since sender can match only one text box the
			// outcome is the same.
			if (sender == textbox_ScreenJumpMovieTargetScreen)
			{
				textbox_ScreenJumpMovieTargetScreen.Text = CheckTargetScreen(textbox_ScreenJumpMovieTargetScreen.Text).ToString();
			}
		}
		
		/// <summary>
		/// The master check box enables each group's own check box. A group's combo and text boxes
		/// need both the master and that group's check box, while the listening controls follow the
		/// master alone.
		/// </summary>
		private void EnableDisableSpeechRecognitionControls()
		{
			// Get overall speech recognition control enabled flag
			
			Boolean speechControlEnabled = checkbox_SpeechControlEnabled.Checked;
			
			// Set speech recognition button controls availability
			
			checkbox_SpeechStartListeningAtStartup.Enabled = speechControlEnabled;
			checkbox_SpeechFullScreenPrevention.Enabled = speechControlEnabled;
			label_SpeechLanguage.Enabled = speechControlEnabled;
			combobox_SpeechLanguage.Enabled = speechControlEnabled;
			label_SpeechListening.Enabled = speechControlEnabled;
			combobox_SpeechListening.Enabled = speechControlEnabled;
			textbox_SpeechListeningCommand.Enabled = speechControlEnabled;
			checkbox_SpeechNavigationEnabled.Enabled = speechControlEnabled;
			// For example, with the master checked and navigation unchecked, the navigation check
			// box stays clickable but its combo and text box are disabled.
			combobox_SpeechNavigation.Enabled = speechControlEnabled && checkbox_SpeechNavigationEnabled.Checked;
			textbox_SpeechNavigationCommand.Enabled = speechControlEnabled && checkbox_SpeechNavigationEnabled.Checked;
			checkbox_SpeechSystemEnabled.Enabled = speechControlEnabled;
			combobox_SpeechSystem.Enabled = speechControlEnabled && checkbox_SpeechSystemEnabled.Checked;
			textbox_SpeechSystemCommand.Enabled = speechControlEnabled && checkbox_SpeechSystemEnabled.Checked;
			checkbox_SpeechScreenEnabled.Enabled = speechControlEnabled;
			combobox_SpeechScreen.Enabled = speechControlEnabled && checkbox_SpeechScreenEnabled.Checked;
			textbox_SpeechScreenCommand.Enabled = speechControlEnabled && checkbox_SpeechScreenEnabled.Checked;
			checkbox_SpeechPluginEnabled.Enabled = speechControlEnabled;
			combobox_SpeechPlugin.Enabled = speechControlEnabled && checkbox_SpeechPluginEnabled.Checked;
			textbox_SpeechPluginCommand.Enabled = speechControlEnabled && checkbox_SpeechPluginEnabled.Checked;
			// The plugin group gates four controls: command combo, command text, plugin name combo
			// and plugin ID text box.
			combobox_SpeechPluginName.Enabled = speechControlEnabled && checkbox_SpeechPluginEnabled.Checked;
			textbox_SpeechPluginID.Enabled = speechControlEnabled && checkbox_SpeechPluginEnabled.Checked;
			// The screen list prevention controls follow the master check box only, not any group
			// check box.
			label_SpeechScreenListPrevention.Enabled = speechControlEnabled;
			textbox_SpeechScreenListPrevention.Enabled = speechControlEnabled;
		}
	}
}
