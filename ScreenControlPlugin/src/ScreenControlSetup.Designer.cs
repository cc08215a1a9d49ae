using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MediaPortal.Configuration;
using System.IO;

namespace ScreenControlPlugin
{
    public partial class ScreenControlSetup : Form
    {
        // /////////////////////////////////////////////////////////////////////
        // INITIALIZE
        // /////////////////////////////////////////////////////////////////////


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenControlSetup));
            this.tabPage_About = new System.Windows.Forms.TabPage();
            this.groupbox_AboutDonation = new System.Windows.Forms.GroupBox();
            this.linklabel_AboutDonation = new System.Windows.Forms.LinkLabel();
            this.groupbox_AboutLicense = new System.Windows.Forms.GroupBox();
            this.richtextbox_AboutLicenseDisclaimer = new System.Windows.Forms.RichTextBox();
            this.richtextbox_AboutLicense = new System.Windows.Forms.RichTextBox();
            this.picturebox_AboutOSI = new System.Windows.Forms.PictureBox();
            this.linklabel_AboutMediaPortalPluginRepository = new System.Windows.Forms.LinkLabel();
            this.linklabel_AboutMSLicense = new System.Windows.Forms.LinkLabel();
            this.linklabel_AboutMediaPortal = new System.Windows.Forms.LinkLabel();
            this.label_AboutVersion = new System.Windows.Forms.Label();
            this.label_AboutCopyright = new System.Windows.Forms.Label();
            this.groupbox_AboutUpdateCheck = new System.Windows.Forms.GroupBox();
            this.checkbox_AboutUpdateCheckEnabled = new System.Windows.Forms.CheckBox();
            this.picturebox_AboutIcon = new System.Windows.Forms.PictureBox();
            this.groupbox_AboutVersion = new System.Windows.Forms.GroupBox();
            this.tab_Main = new System.Windows.Forms.TabControl();
            this.tabPage_ScreenJumpSettings = new System.Windows.Forms.TabPage();
            this.groupbox_ScreenJumpSettings = new System.Windows.Forms.GroupBox();
            this.textbox_ScreenJumpScreenListPrevention = new System.Windows.Forms.TextBox();
            this.checkbox_ScreenJumpFullScreenPrevention = new System.Windows.Forms.CheckBox();
            this.textbox_ScreenJumpMovieTargetScreen = new System.Windows.Forms.TextBox();
            this.textbox_ScreenJumpMusicTargetScreen = new System.Windows.Forms.TextBox();
            this.textbox_ScreenJumpDefaultTargetScreen = new System.Windows.Forms.TextBox();
            this.combobox_ScreenJumpMovieTargetScreen = new System.Windows.Forms.ComboBox();
            this.combobox_ScreenJumpMusicTargetScreen = new System.Windows.Forms.ComboBox();
            this.combobox_ScreenJumpDefaultTargetScreen = new System.Windows.Forms.ComboBox();
            this.picturebox_ScreenJump = new System.Windows.Forms.PictureBox();
            this.label_ScreenJumpScreenListPrevention = new System.Windows.Forms.Label();
            this.label_ScreenJumpMovieTargetScreen = new System.Windows.Forms.Label();
            this.label_ScreenJumpMinutes = new System.Windows.Forms.Label();
            this.label_ScreenJumpMusicTargetScreen = new System.Windows.Forms.Label();
            this.label_ScreenJumpDefaultTargetScreen = new System.Windows.Forms.Label();
            this.label_ScreenJumpTimeout = new System.Windows.Forms.Label();
            this.numeric_ScreenJumpTimeout = new System.Windows.Forms.NumericUpDown();
            this.checkbox_ScreenJumpControlEnabled = new System.Windows.Forms.CheckBox();
            this.button_SaveScreenJump = new System.Windows.Forms.Button();
            this.button_ApplyScreenJump = new System.Windows.Forms.Button();
            this.button_CancelScreenJump = new System.Windows.Forms.Button();
            this.tabPage_SpeechSettings = new System.Windows.Forms.TabPage();
            this.button_SaveSpeechRecognition = new System.Windows.Forms.Button();
            this.button_ApplySpeechRecognition = new System.Windows.Forms.Button();
            this.button_CancelSpeechRecognition = new System.Windows.Forms.Button();
            this.groupbox_SpeechSettings = new System.Windows.Forms.GroupBox();
            this.label_SpeechListening = new System.Windows.Forms.Label();
            this.combobox_SpeechPluginName = new System.Windows.Forms.ComboBox();
            this.checkbox_SpeechPluginEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_SpeechScreenEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_SpeechSystemEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_SpeechNavigationEnabled = new System.Windows.Forms.CheckBox();
            this.linklabel_SpeechRecognitionConfiguration = new System.Windows.Forms.LinkLabel();
            this.textbox_SpeechPluginID = new System.Windows.Forms.TextBox();
            this.textbox_SpeechPluginCommand = new System.Windows.Forms.TextBox();
            this.textbox_SpeechSystemCommand = new System.Windows.Forms.TextBox();
            this.textbox_SpeechNavigationCommand = new System.Windows.Forms.TextBox();
            this.textbox_SpeechScreenCommand = new System.Windows.Forms.TextBox();
            this.combobox_SpeechPlugin = new System.Windows.Forms.ComboBox();
            this.combobox_SpeechSystem = new System.Windows.Forms.ComboBox();
            this.textbox_SpeechListeningCommand = new System.Windows.Forms.TextBox();
            this.combobox_SpeechNavigation = new System.Windows.Forms.ComboBox();
            this.combobox_SpeechScreen = new System.Windows.Forms.ComboBox();
            this.combobox_SpeechListening = new System.Windows.Forms.ComboBox();
            this.textbox_SpeechScreenListPrevention = new System.Windows.Forms.TextBox();
            this.label_SpeechScreenListPrevention = new System.Windows.Forms.Label();
            this.combobox_SpeechLanguage = new System.Windows.Forms.ComboBox();
            this.label_SpeechLanguage = new System.Windows.Forms.Label();
            this.checkbox_SpeechFullScreenPrevention = new System.Windows.Forms.CheckBox();
            this.checkbox_SpeechStartListeningAtStartup = new System.Windows.Forms.CheckBox();
            this.picturebox_Speech = new System.Windows.Forms.PictureBox();
            this.checkbox_SpeechControlEnabled = new System.Windows.Forms.CheckBox();
            this.tabPage_PowerSettings = new System.Windows.Forms.TabPage();
            this.button_SavePower = new System.Windows.Forms.Button();
            this.button_ApplyPower = new System.Windows.Forms.Button();
            this.button_CancelPower = new System.Windows.Forms.Button();
            this.groupbox_BrightnessSettings = new System.Windows.Forms.GroupBox();
            this.picturebox_Power = new System.Windows.Forms.PictureBox();
            this.checkbox_PowerVisualisationPrevention = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerFullScreenPrevention = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerMoviePrevention = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerEnableScreensaverControl = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerEnableBrightnessControl = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerEnableSwitchoffAtExitControl = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerEnableSwitchoffControl = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerEnableTurnoffControl = new System.Windows.Forms.CheckBox();
            this.checkbox_PowerMusicPrevention = new System.Windows.Forms.CheckBox();
            this.label_PowerBrightnessDefaultValue = new System.Windows.Forms.Label();
            this.label_PowerBrightnessTimeoutValue = new System.Windows.Forms.Label();
            this.button_PowerPreviewSwitchoff = new System.Windows.Forms.Button();
            this.button_PowerPreviewTurnoff = new System.Windows.Forms.Button();
            this.button_PowerPreviewScreensaver = new System.Windows.Forms.Button();
            this.button_PowerPreviewBrightness = new System.Windows.Forms.Button();
            this.pictureBox_PowerDefaultLightBrightness = new System.Windows.Forms.PictureBox();
            this.pictureBox_PowerDefaultDarkBrightness = new System.Windows.Forms.PictureBox();
            this.pictureBox_PowerTimeoutLightBrightness = new System.Windows.Forms.PictureBox();
            this.pictureBox_PowerTimeoutDarkBrightness = new System.Windows.Forms.PictureBox();
            this.label_PowerBrightnessDefaultLevel = new System.Windows.Forms.Label();
            this.label_PowerBrightnessTimeoutLevel = new System.Windows.Forms.Label();
            this.label_PowerScreensaverMinutes = new System.Windows.Forms.Label();
            this.label_PowerSwitchoffMinutes = new System.Windows.Forms.Label();
            this.label_PowerTurnoffMinutes = new System.Windows.Forms.Label();
            this.label_PowerBrightnessMinutes = new System.Windows.Forms.Label();
            this.numeric_PowerScreensaverTimeout = new System.Windows.Forms.NumericUpDown();
            this.numeric_PowerSwitchoffTimeout = new System.Windows.Forms.NumericUpDown();
            this.numeric_PowerTurnoffTimeout = new System.Windows.Forms.NumericUpDown();
            this.numeric_PowerBrightnessTimeout = new System.Windows.Forms.NumericUpDown();
            this.checkbox_PowerControlEnabled = new System.Windows.Forms.CheckBox();
            this.trackbar_PowerBrightnessDefaultLevel = new System.Windows.Forms.TrackBar();
            this.trackbar_PowerBrightnessTimeoutLevel = new System.Windows.Forms.TrackBar();
            this.tabPage_ResolutionSettings = new System.Windows.Forms.TabPage();
            this.button_SaveResolution = new System.Windows.Forms.Button();
            this.button_ApplyResolution = new System.Windows.Forms.Button();
            this.button_CancelResolution = new System.Windows.Forms.Button();
            this.groupbox_ResolutionSettings = new System.Windows.Forms.GroupBox();
            this.checkbox_ResolutionControlEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_ResolutionWaitUntilFinished = new System.Windows.Forms.CheckBox();
            this.checkbox_ResolutionShowConfirmationDialog = new System.Windows.Forms.CheckBox();
            this.label_ResolutionCommand4 = new System.Windows.Forms.Label();
            this.label_ResolutionCommand3 = new System.Windows.Forms.Label();
            this.label_ResolutionCommand2 = new System.Windows.Forms.Label();
            this.label_ResolutionCommand1 = new System.Windows.Forms.Label();
            this.label_ResolutionCommand0 = new System.Windows.Forms.Label();
            this.label_ResolutionExecutableFile = new System.Windows.Forms.Label();
            this.button_ResolutionSelectCommandExecutable = new System.Windows.Forms.Button();
            this.textbox_ResolutionCommandArgument4 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandArgument3 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandArgument2 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandDescription4 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandDescription3 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandDescription2 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandArgument1 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandDescription1 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandArgument0 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandDescription0 = new System.Windows.Forms.TextBox();
            this.textbox_ResolutionCommandExecutable = new System.Windows.Forms.TextBox();
            this.picturebox_Resolution = new System.Windows.Forms.PictureBox();
            this.tabPage_DevelopmentSettings = new System.Windows.Forms.TabPage();
            this.button_SaveDevelopment = new System.Windows.Forms.Button();
            this.button_ApplyDevelopment = new System.Windows.Forms.Button();
            this.button_CancelDevelopment = new System.Windows.Forms.Button();
            this.groupbox_DevelopmentSettings = new System.Windows.Forms.GroupBox();
            this.checkbox_DevelopmentModeVisible = new System.Windows.Forms.CheckBox();
            this.button_DevelopmentSelectScreenshotPath = new System.Windows.Forms.Button();
            this.textbox_DevelopmentScreenshotPath = new System.Windows.Forms.TextBox();
            this.textbox_DevelopmentFullRefreshKey = new System.Windows.Forms.TextBox();
            this.label_DevelopmentFullRefreshKey = new System.Windows.Forms.Label();
            this.textbox_DevelopmentScreenshotKey = new System.Windows.Forms.TextBox();
            this.textbox_DevelopmentRefreshKey = new System.Windows.Forms.TextBox();
            this.label_DevelopmentFullRefreshDescription = new System.Windows.Forms.Label();
            this.label_DevelopmentScreenshotPath = new System.Windows.Forms.Label();
            this.label_DevelopmentScreenshotKey = new System.Windows.Forms.Label();
            this.label_DevelopmentRefreshDescription = new System.Windows.Forms.Label();
            this.label_DevelopmentRefreshKey = new System.Windows.Forms.Label();
            this.checkbox_DevelopmentShowDescription = new System.Windows.Forms.CheckBox();
            this.checkbox_DevelopmentDisableScreenControls = new System.Windows.Forms.CheckBox();
            this.checkbox_DevelopmentModeEnabled = new System.Windows.Forms.CheckBox();
            this.picturebox_Development = new System.Windows.Forms.PictureBox();
            this.tabPage_Settings = new System.Windows.Forms.TabPage();
            this.button_SaveSettings = new System.Windows.Forms.Button();
            this.button_ApplySettings = new System.Windows.Forms.Button();
            this.button_CancelSettings = new System.Windows.Forms.Button();
            this.groupbox_Settings = new System.Windows.Forms.GroupBox();
            this.label_SettingsTVDeviceIPAddressSeparator2 = new System.Windows.Forms.Label();
            this.label_SettingsTVDeviceIPAddressSeparator3 = new System.Windows.Forms.Label();
            this.label_SettingsTVDeviceIPAddressSeparator1 = new System.Windows.Forms.Label();
            this.textbox_SettingsTVDeviceIPAddressPart4 = new System.Windows.Forms.TextBox();
            this.textbox_SettingsTVDeviceIPAddressPart2 = new System.Windows.Forms.TextBox();
            this.textbox_SettingsTVDeviceIPAddressPart3 = new System.Windows.Forms.TextBox();
            this.textbox_SettingsTVDeviceIPAddressPart1 = new System.Windows.Forms.TextBox();
            this.textbox_SettingsPluginTitle = new System.Windows.Forms.TextBox();
            this.label_SettingsTVDeviceType = new System.Windows.Forms.Label();
            this.label_SettingsPluginTitle = new System.Windows.Forms.Label();
            this.textbox_SettingsResolutionQuickActivation = new System.Windows.Forms.TextBox();
            this.textbox_SettingsTurnoffQuickActivation = new System.Windows.Forms.TextBox();
            this.textbox_SettingsScreensaverQuickActivation = new System.Windows.Forms.TextBox();
            this.textbox_SettingsBrightnessQuickActivation = new System.Windows.Forms.TextBox();
            this.combobox_SettingsResolutionQuickActivation = new System.Windows.Forms.ComboBox();
            this.combobox_SettingsTurnoffQuickActivation = new System.Windows.Forms.ComboBox();
            this.combobox_SettingsScreensaverQuickActivation = new System.Windows.Forms.ComboBox();
            this.combobox_SettingsTVDeviceType = new System.Windows.Forms.ComboBox();
            this.combobox_SettingsBrightnessQuickActivation = new System.Windows.Forms.ComboBox();
            this.label_SettingsResolutionQuickActivation = new System.Windows.Forms.Label();
            this.label_SettingsScreensaverQuickActivation = new System.Windows.Forms.Label();
            this.label_SettingsTurnoffQuickActivation = new System.Windows.Forms.Label();
            this.label_SettingsBrighnessQuickActivation = new System.Windows.Forms.Label();
            this.checkbox_MouseActivityDetectionEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_SettingsBackgroundMode = new System.Windows.Forms.CheckBox();
            this.checkbox_ExtendedActivityDetectionEnabled = new System.Windows.Forms.CheckBox();
            this.checkbox_SettingsQuickActivationEnabled = new System.Windows.Forms.CheckBox();
            this.picturebox_Settings = new System.Windows.Forms.PictureBox();
            this.filebrowser_ResolutionSelectCommandExecutable = new System.Windows.Forms.OpenFileDialog();
            this.folderbrowser_DevelopmentScreenshotPath = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPage_About.SuspendLayout();
            this.groupbox_AboutDonation.SuspendLayout();
            this.groupbox_AboutLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_AboutOSI)).BeginInit();
            this.groupbox_AboutUpdateCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_AboutIcon)).BeginInit();
            this.tab_Main.SuspendLayout();
            this.tabPage_ScreenJumpSettings.SuspendLayout();
            this.groupbox_ScreenJumpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_ScreenJump)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ScreenJumpTimeout)).BeginInit();
            this.tabPage_SpeechSettings.SuspendLayout();
            this.groupbox_SpeechSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Speech)).BeginInit();
            this.tabPage_PowerSettings.SuspendLayout();
            this.groupbox_BrightnessSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerDefaultLightBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerDefaultDarkBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerTimeoutLightBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerTimeoutDarkBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerScreensaverTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerSwitchoffTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerTurnoffTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerBrightnessTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_PowerBrightnessDefaultLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_PowerBrightnessTimeoutLevel)).BeginInit();
            this.tabPage_ResolutionSettings.SuspendLayout();
            this.groupbox_ResolutionSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Resolution)).BeginInit();
            this.tabPage_DevelopmentSettings.SuspendLayout();
            this.groupbox_DevelopmentSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Development)).BeginInit();
            this.tabPage_Settings.SuspendLayout();
            this.groupbox_Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Settings)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage_About
            // 
            this.tabPage_About.Controls.Add(this.groupbox_AboutDonation);
            this.tabPage_About.Controls.Add(this.groupbox_AboutLicense);
            this.tabPage_About.Controls.Add(this.label_AboutVersion);
            this.tabPage_About.Controls.Add(this.label_AboutCopyright);
            this.tabPage_About.Controls.Add(this.groupbox_AboutUpdateCheck);
            this.tabPage_About.Controls.Add(this.picturebox_AboutIcon);
            this.tabPage_About.Controls.Add(this.groupbox_AboutVersion);
            this.tabPage_About.Location = new System.Drawing.Point(4, 22);
            this.tabPage_About.Name = "tabPage_About";
            this.tabPage_About.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_About.Size = new System.Drawing.Size(477, 510);
            this.tabPage_About.TabIndex = 1;
            this.tabPage_About.Text = "About";
            this.tabPage_About.UseVisualStyleBackColor = true;
            // 
            // groupbox_AboutDonation
            // 
            this.groupbox_AboutDonation.Controls.Add(this.linklabel_AboutDonation);
            this.groupbox_AboutDonation.Location = new System.Drawing.Point(17, 404);
            this.groupbox_AboutDonation.Name = "groupbox_AboutDonation";
            this.groupbox_AboutDonation.Size = new System.Drawing.Size(440, 50);
            this.groupbox_AboutDonation.TabIndex = 4;
            this.groupbox_AboutDonation.TabStop = false;
            // 
            // linklabel_AboutDonation
            // 
            this.linklabel_AboutDonation.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linklabel_AboutDonation.Location = new System.Drawing.Point(6, 13);
            this.linklabel_AboutDonation.Name = "linklabel_AboutDonation";
            this.linklabel_AboutDonation.Size = new System.Drawing.Size(428, 30);
            this.linklabel_AboutDonation.TabIndex = 0;
            this.linklabel_AboutDonation.TabStop = true;
            this.linklabel_AboutDonation.Text = "<undefined>";
            this.linklabel_AboutDonation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel_AboutDonation_LinkClick);
            // 
            // groupbox_AboutLicense
            // 
            this.groupbox_AboutLicense.Controls.Add(this.richtextbox_AboutLicenseDisclaimer);
            this.groupbox_AboutLicense.Controls.Add(this.richtextbox_AboutLicense);
            this.groupbox_AboutLicense.Controls.Add(this.picturebox_AboutOSI);
            this.groupbox_AboutLicense.Controls.Add(this.linklabel_AboutMediaPortalPluginRepository);
            this.groupbox_AboutLicense.Controls.Add(this.linklabel_AboutMSLicense);
            this.groupbox_AboutLicense.Controls.Add(this.linklabel_AboutMediaPortal);
            this.groupbox_AboutLicense.Location = new System.Drawing.Point(17, 103);
            this.groupbox_AboutLicense.Name = "groupbox_AboutLicense";
            this.groupbox_AboutLicense.Size = new System.Drawing.Size(440, 295);
            this.groupbox_AboutLicense.TabIndex = 3;
            this.groupbox_AboutLicense.TabStop = false;
            // 
            // richtextbox_AboutLicenseDisclaimer
            // 
            this.richtextbox_AboutLicenseDisclaimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richtextbox_AboutLicenseDisclaimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.richtextbox_AboutLicenseDisclaimer.Location = new System.Drawing.Point(6, 90);
            this.richtextbox_AboutLicenseDisclaimer.Name = "richtextbox_AboutLicenseDisclaimer";
            this.richtextbox_AboutLicenseDisclaimer.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richtextbox_AboutLicenseDisclaimer.Size = new System.Drawing.Size(358, 124);
            this.richtextbox_AboutLicenseDisclaimer.TabIndex = 1;
            this.richtextbox_AboutLicenseDisclaimer.Text = resources.GetString("richtextbox_AboutLicenseDisclaimer.Text");
            // 
            // richtextbox_AboutLicense
            // 
            this.richtextbox_AboutLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richtextbox_AboutLicense.Cursor = System.Windows.Forms.Cursors.Default;
            this.richtextbox_AboutLicense.Location = new System.Drawing.Point(82, 30);
            this.richtextbox_AboutLicense.Name = "richtextbox_AboutLicense";
            this.richtextbox_AboutLicense.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richtextbox_AboutLicense.Size = new System.Drawing.Size(282, 40);
            this.richtextbox_AboutLicense.TabIndex = 0;
            this.richtextbox_AboutLicense.Text = "This program is free software; you can redistribute it and/or modify it under the" +
                " terms of the Microsoft Public License (Ms-PL).\n\n";
            // 
            // picturebox_AboutOSI
            // 
            this.picturebox_AboutOSI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picturebox_AboutOSI.ErrorImage = null;
            this.picturebox_AboutOSI.Image = global::ScreenControl.Properties.Resources.osi;
            this.picturebox_AboutOSI.InitialImage = null;
            this.picturebox_AboutOSI.Location = new System.Drawing.Point(6, 15);
            this.picturebox_AboutOSI.Name = "picturebox_AboutOSI";
            this.picturebox_AboutOSI.Size = new System.Drawing.Size(70, 70);
            this.picturebox_AboutOSI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picturebox_AboutOSI.TabIndex = 5;
            this.picturebox_AboutOSI.TabStop = false;
            // 
            // linklabel_AboutMediaPortalPluginRepository
            // 
            this.linklabel_AboutMediaPortalPluginRepository.AutoSize = true;
            this.linklabel_AboutMediaPortalPluginRepository.Location = new System.Drawing.Point(6, 265);
            this.linklabel_AboutMediaPortalPluginRepository.Name = "linklabel_AboutMediaPortalPluginRepository";
            this.linklabel_AboutMediaPortalPluginRepository.Size = new System.Drawing.Size(148, 13);
            this.linklabel_AboutMediaPortalPluginRepository.TabIndex = 4;
            this.linklabel_AboutMediaPortalPluginRepository.TabStop = true;
            this.linklabel_AboutMediaPortalPluginRepository.Text = "MediaPortal Plugin Repository";
            this.linklabel_AboutMediaPortalPluginRepository.Click += new System.EventHandler(this.linklabel_MediaPortalPluginRepository_Click);
            // 
            // linklabel_AboutMSLicense
            // 
            this.linklabel_AboutMSLicense.AutoSize = true;
            this.linklabel_AboutMSLicense.Location = new System.Drawing.Point(6, 220);
            this.linklabel_AboutMSLicense.Name = "linklabel_AboutMSLicense";
            this.linklabel_AboutMSLicense.Size = new System.Drawing.Size(161, 13);
            this.linklabel_AboutMSLicense.TabIndex = 2;
            this.linklabel_AboutMSLicense.TabStop = true;
            this.linklabel_AboutMSLicense.Text = "Microsoft Public License (Ms-PL)";
            this.linklabel_AboutMSLicense.Click += new System.EventHandler(this.linklabel_MSLicense_Click);
            // 
            // linklabel_AboutMediaPortal
            // 
            this.linklabel_AboutMediaPortal.AutoSize = true;
            this.linklabel_AboutMediaPortal.Location = new System.Drawing.Point(6, 245);
            this.linklabel_AboutMediaPortal.Name = "linklabel_AboutMediaPortal";
            this.linklabel_AboutMediaPortal.Size = new System.Drawing.Size(63, 13);
            this.linklabel_AboutMediaPortal.TabIndex = 3;
            this.linklabel_AboutMediaPortal.TabStop = true;
            this.linklabel_AboutMediaPortal.Text = "MediaPortal";
            this.linklabel_AboutMediaPortal.Click += new System.EventHandler(this.linklabel_MediaPortal_Click);
            // 
            // label_AboutVersion
            // 
            this.label_AboutVersion.AutoSize = true;
            this.label_AboutVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutVersion.Location = new System.Drawing.Point(100, 35);
            this.label_AboutVersion.MaximumSize = new System.Drawing.Size(325, 0);
            this.label_AboutVersion.Name = "label_AboutVersion";
            this.label_AboutVersion.Size = new System.Drawing.Size(77, 13);
            this.label_AboutVersion.TabIndex = 1;
            this.label_AboutVersion.Text = "<undefined>";
            // 
            // label_AboutCopyright
            // 
            this.label_AboutCopyright.AutoSize = true;
            this.label_AboutCopyright.Location = new System.Drawing.Point(100, 70);
            this.label_AboutCopyright.Name = "label_AboutCopyright";
            this.label_AboutCopyright.Size = new System.Drawing.Size(66, 13);
            this.label_AboutCopyright.TabIndex = 2;
            this.label_AboutCopyright.Text = "<undefined>";
            // 
            // groupbox_AboutUpdateCheck
            // 
            this.groupbox_AboutUpdateCheck.Controls.Add(this.checkbox_AboutUpdateCheckEnabled);
            this.groupbox_AboutUpdateCheck.Location = new System.Drawing.Point(17, 460);
            this.groupbox_AboutUpdateCheck.Name = "groupbox_AboutUpdateCheck";
            this.groupbox_AboutUpdateCheck.Size = new System.Drawing.Size(440, 40);
            this.groupbox_AboutUpdateCheck.TabIndex = 5;
            this.groupbox_AboutUpdateCheck.TabStop = false;
            // 
            // checkbox_AboutUpdateCheckEnabled
            // 
            this.checkbox_AboutUpdateCheckEnabled.AutoSize = true;
            this.checkbox_AboutUpdateCheckEnabled.Location = new System.Drawing.Point(9, 15);
            this.checkbox_AboutUpdateCheckEnabled.Name = "checkbox_AboutUpdateCheckEnabled";
            this.checkbox_AboutUpdateCheckEnabled.Size = new System.Drawing.Size(157, 17);
            this.checkbox_AboutUpdateCheckEnabled.TabIndex = 0;
            this.checkbox_AboutUpdateCheckEnabled.Text = "&check for available updates";
            this.checkbox_AboutUpdateCheckEnabled.UseVisualStyleBackColor = true;
            // 
            // picturebox_AboutIcon
            // 
            this.picturebox_AboutIcon.ErrorImage = null;
            this.picturebox_AboutIcon.Image = global::ScreenControl.Properties.Resources.ScreenControl;
            this.picturebox_AboutIcon.InitialImage = null;
            this.picturebox_AboutIcon.Location = new System.Drawing.Point(23, 22);
            this.picturebox_AboutIcon.Name = "picturebox_AboutIcon";
            this.picturebox_AboutIcon.Size = new System.Drawing.Size(70, 70);
            this.picturebox_AboutIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_AboutIcon.TabIndex = 15;
            this.picturebox_AboutIcon.TabStop = false;
            // 
            // groupbox_AboutVersion
            // 
            this.groupbox_AboutVersion.Location = new System.Drawing.Point(17, 10);
            this.groupbox_AboutVersion.Name = "groupbox_AboutVersion";
            this.groupbox_AboutVersion.Size = new System.Drawing.Size(440, 90);
            this.groupbox_AboutVersion.TabIndex = 0;
            this.groupbox_AboutVersion.TabStop = false;
            // 
            // tab_Main
            // 
            this.tab_Main.Controls.Add(this.tabPage_ScreenJumpSettings);
            this.tab_Main.Controls.Add(this.tabPage_SpeechSettings);
            this.tab_Main.Controls.Add(this.tabPage_PowerSettings);
            this.tab_Main.Controls.Add(this.tabPage_ResolutionSettings);
            this.tab_Main.Controls.Add(this.tabPage_DevelopmentSettings);
            this.tab_Main.Controls.Add(this.tabPage_Settings);
            this.tab_Main.Controls.Add(this.tabPage_About);
            this.tab_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Main.Location = new System.Drawing.Point(0, 0);
            this.tab_Main.Name = "tab_Main";
            this.tab_Main.SelectedIndex = 0;
            this.tab_Main.Size = new System.Drawing.Size(485, 536);
            this.tab_Main.TabIndex = 0;
            // 
            // tabPage_ScreenJumpSettings
            // 
            this.tabPage_ScreenJumpSettings.Controls.Add(this.groupbox_ScreenJumpSettings);
            this.tabPage_ScreenJumpSettings.Controls.Add(this.button_SaveScreenJump);
            this.tabPage_ScreenJumpSettings.Controls.Add(this.button_ApplyScreenJump);
            this.tabPage_ScreenJumpSettings.Controls.Add(this.button_CancelScreenJump);
            this.tabPage_ScreenJumpSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ScreenJumpSettings.Name = "tabPage_ScreenJumpSettings";
            this.tabPage_ScreenJumpSettings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_ScreenJumpSettings.TabIndex = 2;
            this.tabPage_ScreenJumpSettings.Text = "Screen Jump";
            this.tabPage_ScreenJumpSettings.UseVisualStyleBackColor = true;
            // 
            // groupbox_ScreenJumpSettings
            // 
            this.groupbox_ScreenJumpSettings.Controls.Add(this.textbox_ScreenJumpScreenListPrevention);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.checkbox_ScreenJumpFullScreenPrevention);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.textbox_ScreenJumpMovieTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.textbox_ScreenJumpMusicTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.textbox_ScreenJumpDefaultTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.combobox_ScreenJumpMovieTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.combobox_ScreenJumpMusicTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.combobox_ScreenJumpDefaultTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.picturebox_ScreenJump);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpScreenListPrevention);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpMovieTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpMinutes);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpMusicTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpDefaultTargetScreen);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.label_ScreenJumpTimeout);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.numeric_ScreenJumpTimeout);
            this.groupbox_ScreenJumpSettings.Controls.Add(this.checkbox_ScreenJumpControlEnabled);
            this.groupbox_ScreenJumpSettings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_ScreenJumpSettings.Name = "groupbox_ScreenJumpSettings";
            this.groupbox_ScreenJumpSettings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_ScreenJumpSettings.TabIndex = 0;
            this.groupbox_ScreenJumpSettings.TabStop = false;
            this.groupbox_ScreenJumpSettings.Text = "Screen Jump Settings";
            // 
            // textbox_ScreenJumpScreenListPrevention
            // 
            this.textbox_ScreenJumpScreenListPrevention.Location = new System.Drawing.Point(222, 197);
            this.textbox_ScreenJumpScreenListPrevention.Name = "textbox_ScreenJumpScreenListPrevention";
            this.textbox_ScreenJumpScreenListPrevention.Size = new System.Drawing.Size(166, 20);
            this.textbox_ScreenJumpScreenListPrevention.TabIndex = 15;
            // 
            // checkbox_ScreenJumpFullScreenPrevention
            // 
            this.checkbox_ScreenJumpFullScreenPrevention.AutoSize = true;
            this.checkbox_ScreenJumpFullScreenPrevention.Location = new System.Drawing.Point(30, 79);
            this.checkbox_ScreenJumpFullScreenPrevention.Name = "checkbox_ScreenJumpFullScreenPrevention";
            this.checkbox_ScreenJumpFullScreenPrevention.Size = new System.Drawing.Size(164, 17);
            this.checkbox_ScreenJumpFullScreenPrevention.TabIndex = 4;
            this.checkbox_ScreenJumpFullScreenPrevention.Text = "Prevent, if &fullscreen is active";
            this.checkbox_ScreenJumpFullScreenPrevention.UseVisualStyleBackColor = true;
            // 
            // textbox_ScreenJumpMovieTargetScreen
            // 
            this.textbox_ScreenJumpMovieTargetScreen.Location = new System.Drawing.Point(343, 157);
            this.textbox_ScreenJumpMovieTargetScreen.Name = "textbox_ScreenJumpMovieTargetScreen";
            this.textbox_ScreenJumpMovieTargetScreen.Size = new System.Drawing.Size(45, 20);
            this.textbox_ScreenJumpMovieTargetScreen.TabIndex = 13;
            this.textbox_ScreenJumpMovieTargetScreen.LostFocus += new System.EventHandler(this.textbox_ScreenJumpTargetScreen_LostFocus);
            // 
            // textbox_ScreenJumpMusicTargetScreen
            // 
            this.textbox_ScreenJumpMusicTargetScreen.Location = new System.Drawing.Point(343, 130);
            this.textbox_ScreenJumpMusicTargetScreen.Name = "textbox_ScreenJumpMusicTargetScreen";
            this.textbox_ScreenJumpMusicTargetScreen.Size = new System.Drawing.Size(45, 20);
            this.textbox_ScreenJumpMusicTargetScreen.TabIndex = 10;
            this.textbox_ScreenJumpMusicTargetScreen.LostFocus += new System.EventHandler(this.textbox_ScreenJumpTargetScreen_LostFocus);
            // 
            // textbox_ScreenJumpDefaultTargetScreen
            // 
            this.textbox_ScreenJumpDefaultTargetScreen.Location = new System.Drawing.Point(343, 104);
            this.textbox_ScreenJumpDefaultTargetScreen.Name = "textbox_ScreenJumpDefaultTargetScreen";
            this.textbox_ScreenJumpDefaultTargetScreen.Size = new System.Drawing.Size(45, 20);
            this.textbox_ScreenJumpDefaultTargetScreen.TabIndex = 7;
            this.textbox_ScreenJumpDefaultTargetScreen.LostFocus += new System.EventHandler(this.textbox_ScreenJumpTargetScreen_LostFocus);
            // 
            // combobox_ScreenJumpMovieTargetScreen
            // 
            this.combobox_ScreenJumpMovieTargetScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_ScreenJumpMovieTargetScreen.FormattingEnabled = true;
            this.combobox_ScreenJumpMovieTargetScreen.Items.AddRange(new object[] {
            "nothing",
            "Home",
            "Basic Home",
            "Playing Now",
            "Visualisation",
            "Fullscreen",
            "self defined..."});
            this.combobox_ScreenJumpMovieTargetScreen.Location = new System.Drawing.Point(222, 157);
            this.combobox_ScreenJumpMovieTargetScreen.Name = "combobox_ScreenJumpMovieTargetScreen";
            this.combobox_ScreenJumpMovieTargetScreen.Size = new System.Drawing.Size(115, 21);
            this.combobox_ScreenJumpMovieTargetScreen.TabIndex = 12;
            this.combobox_ScreenJumpMovieTargetScreen.SelectedIndexChanged += new System.EventHandler(this.combobox_ScreenJumpTargetScreen_SelectedIndexChanged);
            // 
            // combobox_ScreenJumpMusicTargetScreen
            // 
            this.combobox_ScreenJumpMusicTargetScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_ScreenJumpMusicTargetScreen.FormattingEnabled = true;
            this.combobox_ScreenJumpMusicTargetScreen.Items.AddRange(new object[] {
            "nothing",
            "Home",
            "Basic Home",
            "Playing Now",
            "Visualisation",
            "Fullscreen",
            "self defined..."});
            this.combobox_ScreenJumpMusicTargetScreen.Location = new System.Drawing.Point(222, 130);
            this.combobox_ScreenJumpMusicTargetScreen.Name = "combobox_ScreenJumpMusicTargetScreen";
            this.combobox_ScreenJumpMusicTargetScreen.Size = new System.Drawing.Size(115, 21);
            this.combobox_ScreenJumpMusicTargetScreen.TabIndex = 9;
            this.combobox_ScreenJumpMusicTargetScreen.SelectedIndexChanged += new System.EventHandler(this.combobox_ScreenJumpTargetScreen_SelectedIndexChanged);
            // 
            // combobox_ScreenJumpDefaultTargetScreen
            // 
            this.combobox_ScreenJumpDefaultTargetScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_ScreenJumpDefaultTargetScreen.FormattingEnabled = true;
            this.combobox_ScreenJumpDefaultTargetScreen.Items.AddRange(new object[] {
            "nothing",
            "Home",
            "Basic Home",
            "Playing Now",
            "Visualisation",
            "Fullscreen",
            "self defined..."});
            this.combobox_ScreenJumpDefaultTargetScreen.Location = new System.Drawing.Point(222, 104);
            this.combobox_ScreenJumpDefaultTargetScreen.Name = "combobox_ScreenJumpDefaultTargetScreen";
            this.combobox_ScreenJumpDefaultTargetScreen.Size = new System.Drawing.Size(115, 21);
            this.combobox_ScreenJumpDefaultTargetScreen.TabIndex = 6;
            this.combobox_ScreenJumpDefaultTargetScreen.SelectedIndexChanged += new System.EventHandler(this.combobox_ScreenJumpTargetScreen_SelectedIndexChanged);
            // 
            // picturebox_ScreenJump
            // 
            this.picturebox_ScreenJump.Image = global::ScreenControl.Properties.Resources.screenjump;
            this.picturebox_ScreenJump.Location = new System.Drawing.Point(389, 12);
            this.picturebox_ScreenJump.Name = "picturebox_ScreenJump";
            this.picturebox_ScreenJump.Size = new System.Drawing.Size(64, 64);
            this.picturebox_ScreenJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_ScreenJump.TabIndex = 7;
            this.picturebox_ScreenJump.TabStop = false;
            // 
            // label_ScreenJumpScreenListPrevention
            // 
            this.label_ScreenJumpScreenListPrevention.AutoSize = true;
            this.label_ScreenJumpScreenListPrevention.Location = new System.Drawing.Point(27, 200);
            this.label_ScreenJumpScreenListPrevention.Name = "label_ScreenJumpScreenListPrevention";
            this.label_ScreenJumpScreenListPrevention.Size = new System.Drawing.Size(182, 13);
            this.label_ScreenJumpScreenListPrevention.TabIndex = 14;
            this.label_ScreenJumpScreenListPrevention.Text = "Don\'t jump, if these screens are open";
            // 
            // label_ScreenJumpMovieTargetScreen
            // 
            this.label_ScreenJumpMovieTargetScreen.AutoSize = true;
            this.label_ScreenJumpMovieTargetScreen.Location = new System.Drawing.Point(27, 161);
            this.label_ScreenJumpMovieTargetScreen.Name = "label_ScreenJumpMovieTargetScreen";
            this.label_ScreenJumpMovieTargetScreen.Size = new System.Drawing.Size(157, 13);
            this.label_ScreenJumpMovieTargetScreen.TabIndex = 11;
            this.label_ScreenJumpMovieTargetScreen.Text = "If video or TV is playing, jump to";
            // 
            // label_ScreenJumpMinutes
            // 
            this.label_ScreenJumpMinutes.AutoSize = true;
            this.label_ScreenJumpMinutes.Location = new System.Drawing.Point(181, 51);
            this.label_ScreenJumpMinutes.Name = "label_ScreenJumpMinutes";
            this.label_ScreenJumpMinutes.Size = new System.Drawing.Size(49, 13);
            this.label_ScreenJumpMinutes.TabIndex = 3;
            this.label_ScreenJumpMinutes.Text = "minute(s)";
            // 
            // label_ScreenJumpMusicTargetScreen
            // 
            this.label_ScreenJumpMusicTargetScreen.AutoSize = true;
            this.label_ScreenJumpMusicTargetScreen.Location = new System.Drawing.Point(27, 134);
            this.label_ScreenJumpMusicTargetScreen.Name = "label_ScreenJumpMusicTargetScreen";
            this.label_ScreenJumpMusicTargetScreen.Size = new System.Drawing.Size(167, 13);
            this.label_ScreenJumpMusicTargetScreen.TabIndex = 8;
            this.label_ScreenJumpMusicTargetScreen.Text = "If music or radio is playing, jump to";
            // 
            // label_ScreenJumpDefaultTargetScreen
            // 
            this.label_ScreenJumpDefaultTargetScreen.AutoSize = true;
            this.label_ScreenJumpDefaultTargetScreen.Location = new System.Drawing.Point(27, 107);
            this.label_ScreenJumpDefaultTargetScreen.Name = "label_ScreenJumpDefaultTargetScreen";
            this.label_ScreenJumpDefaultTargetScreen.Size = new System.Drawing.Size(94, 13);
            this.label_ScreenJumpDefaultTargetScreen.TabIndex = 5;
            this.label_ScreenJumpDefaultTargetScreen.Text = "By default, jump to";
            // 
            // label_ScreenJumpTimeout
            // 
            this.label_ScreenJumpTimeout.AutoSize = true;
            this.label_ScreenJumpTimeout.Location = new System.Drawing.Point(27, 51);
            this.label_ScreenJumpTimeout.Name = "label_ScreenJumpTimeout";
            this.label_ScreenJumpTimeout.Size = new System.Drawing.Size(103, 13);
            this.label_ScreenJumpTimeout.TabIndex = 1;
            this.label_ScreenJumpTimeout.Text = "Jump to screen after";
            // 
            // numeric_ScreenJumpTimeout
            // 
            this.numeric_ScreenJumpTimeout.Location = new System.Drawing.Point(137, 48);
            this.numeric_ScreenJumpTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numeric_ScreenJumpTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_ScreenJumpTimeout.Name = "numeric_ScreenJumpTimeout";
            this.numeric_ScreenJumpTimeout.Size = new System.Drawing.Size(40, 20);
            this.numeric_ScreenJumpTimeout.TabIndex = 2;
            this.numeric_ScreenJumpTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numeric_ScreenJumpTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkbox_ScreenJumpControlEnabled
            // 
            this.checkbox_ScreenJumpControlEnabled.AutoSize = true;
            this.checkbox_ScreenJumpControlEnabled.Location = new System.Drawing.Point(10, 23);
            this.checkbox_ScreenJumpControlEnabled.Name = "checkbox_ScreenJumpControlEnabled";
            this.checkbox_ScreenJumpControlEnabled.Size = new System.Drawing.Size(154, 17);
            this.checkbox_ScreenJumpControlEnabled.TabIndex = 0;
            this.checkbox_ScreenJumpControlEnabled.Text = "&Enable screen jump control";
            this.checkbox_ScreenJumpControlEnabled.UseVisualStyleBackColor = true;
            this.checkbox_ScreenJumpControlEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableScreenJumpControl_CheckedChanged);
            // 
            // button_SaveScreenJump
            // 
            this.button_SaveScreenJump.Location = new System.Drawing.Point(231, 479);
            this.button_SaveScreenJump.Name = "button_SaveScreenJump";
            this.button_SaveScreenJump.Size = new System.Drawing.Size(75, 23);
            this.button_SaveScreenJump.TabIndex = 1;
            this.button_SaveScreenJump.Text = "&Save";
            this.button_SaveScreenJump.UseVisualStyleBackColor = true;
            this.button_SaveScreenJump.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplyScreenJump
            // 
            this.button_ApplyScreenJump.Location = new System.Drawing.Point(393, 479);
            this.button_ApplyScreenJump.Name = "button_ApplyScreenJump";
            this.button_ApplyScreenJump.Size = new System.Drawing.Size(75, 23);
            this.button_ApplyScreenJump.TabIndex = 3;
            this.button_ApplyScreenJump.Text = "&Apply";
            this.button_ApplyScreenJump.UseVisualStyleBackColor = true;
            this.button_ApplyScreenJump.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelScreenJump
            // 
            this.button_CancelScreenJump.Location = new System.Drawing.Point(312, 479);
            this.button_CancelScreenJump.Name = "button_CancelScreenJump";
            this.button_CancelScreenJump.Size = new System.Drawing.Size(75, 23);
            this.button_CancelScreenJump.TabIndex = 2;
            this.button_CancelScreenJump.Text = "&Cancel";
            this.button_CancelScreenJump.UseVisualStyleBackColor = true;
            this.button_CancelScreenJump.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // tabPage_SpeechSettings
            // 
            this.tabPage_SpeechSettings.Controls.Add(this.button_SaveSpeechRecognition);
            this.tabPage_SpeechSettings.Controls.Add(this.button_ApplySpeechRecognition);
            this.tabPage_SpeechSettings.Controls.Add(this.button_CancelSpeechRecognition);
            this.tabPage_SpeechSettings.Controls.Add(this.groupbox_SpeechSettings);
            this.tabPage_SpeechSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_SpeechSettings.Name = "tabPage_SpeechSettings";
            this.tabPage_SpeechSettings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_SpeechSettings.TabIndex = 7;
            this.tabPage_SpeechSettings.Text = "Speech Recognition";
            this.tabPage_SpeechSettings.UseVisualStyleBackColor = true;
            // 
            // button_SaveSpeechRecognition
            // 
            this.button_SaveSpeechRecognition.Location = new System.Drawing.Point(231, 479);
            this.button_SaveSpeechRecognition.Name = "button_SaveSpeechRecognition";
            this.button_SaveSpeechRecognition.Size = new System.Drawing.Size(75, 23);
            this.button_SaveSpeechRecognition.TabIndex = 1;
            this.button_SaveSpeechRecognition.Text = "&Save";
            this.button_SaveSpeechRecognition.UseVisualStyleBackColor = true;
            this.button_SaveSpeechRecognition.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplySpeechRecognition
            // 
            this.button_ApplySpeechRecognition.Location = new System.Drawing.Point(393, 479);
            this.button_ApplySpeechRecognition.Name = "button_ApplySpeechRecognition";
            this.button_ApplySpeechRecognition.Size = new System.Drawing.Size(75, 23);
            this.button_ApplySpeechRecognition.TabIndex = 3;
            this.button_ApplySpeechRecognition.Text = "&Apply";
            this.button_ApplySpeechRecognition.UseVisualStyleBackColor = true;
            this.button_ApplySpeechRecognition.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelSpeechRecognition
            // 
            this.button_CancelSpeechRecognition.Location = new System.Drawing.Point(312, 479);
            this.button_CancelSpeechRecognition.Name = "button_CancelSpeechRecognition";
            this.button_CancelSpeechRecognition.Size = new System.Drawing.Size(75, 23);
            this.button_CancelSpeechRecognition.TabIndex = 2;
            this.button_CancelSpeechRecognition.Text = "&Cancel";
            this.button_CancelSpeechRecognition.UseVisualStyleBackColor = true;
            this.button_CancelSpeechRecognition.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupbox_SpeechSettings
            // 
            this.groupbox_SpeechSettings.Controls.Add(this.label_SpeechListening);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechPluginName);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechPluginEnabled);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechScreenEnabled);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechSystemEnabled);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechNavigationEnabled);
            this.groupbox_SpeechSettings.Controls.Add(this.linklabel_SpeechRecognitionConfiguration);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechPluginID);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechPluginCommand);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechSystemCommand);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechNavigationCommand);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechScreenCommand);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechPlugin);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechSystem);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechListeningCommand);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechNavigation);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechScreen);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechListening);
            this.groupbox_SpeechSettings.Controls.Add(this.textbox_SpeechScreenListPrevention);
            this.groupbox_SpeechSettings.Controls.Add(this.label_SpeechScreenListPrevention);
            this.groupbox_SpeechSettings.Controls.Add(this.combobox_SpeechLanguage);
            this.groupbox_SpeechSettings.Controls.Add(this.label_SpeechLanguage);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechFullScreenPrevention);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechStartListeningAtStartup);
            this.groupbox_SpeechSettings.Controls.Add(this.picturebox_Speech);
            this.groupbox_SpeechSettings.Controls.Add(this.checkbox_SpeechControlEnabled);
            this.groupbox_SpeechSettings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_SpeechSettings.Name = "groupbox_SpeechSettings";
            this.groupbox_SpeechSettings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_SpeechSettings.TabIndex = 0;
            this.groupbox_SpeechSettings.TabStop = false;
            this.groupbox_SpeechSettings.Text = "Speech Recognition Settings";
            // 
            // label_SpeechListening
            // 
            this.label_SpeechListening.AutoSize = true;
            this.label_SpeechListening.Location = new System.Drawing.Point(27, 145);
            this.label_SpeechListening.Name = "label_SpeechListening";
            this.label_SpeechListening.Size = new System.Drawing.Size(49, 13);
            this.label_SpeechListening.TabIndex = 5;
            this.label_SpeechListening.Text = "Listening";
            // 
            // combobox_SpeechPluginName
            // 
            this.combobox_SpeechPluginName.FormattingEnabled = true;
            this.combobox_SpeechPluginName.Location = new System.Drawing.Point(222, 273);
            this.combobox_SpeechPluginName.Name = "combobox_SpeechPluginName";
            this.combobox_SpeechPluginName.Size = new System.Drawing.Size(115, 21);
            this.combobox_SpeechPluginName.TabIndex = 20;
            this.combobox_SpeechPluginName.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionPluginName_SelectedIndexChanged);
            // 
            // checkbox_SpeechPluginEnabled
            // 
            this.checkbox_SpeechPluginEnabled.AutoSize = true;
            this.checkbox_SpeechPluginEnabled.Location = new System.Drawing.Point(30, 249);
            this.checkbox_SpeechPluginEnabled.Name = "checkbox_SpeechPluginEnabled";
            this.checkbox_SpeechPluginEnabled.Size = new System.Drawing.Size(55, 17);
            this.checkbox_SpeechPluginEnabled.TabIndex = 17;
            this.checkbox_SpeechPluginEnabled.Text = "&Plugin";
            this.checkbox_SpeechPluginEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SpeechPluginEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableSpeechRecognitionControl_CheckedChanged);
            // 
            // checkbox_SpeechScreenEnabled
            // 
            this.checkbox_SpeechScreenEnabled.AutoSize = true;
            this.checkbox_SpeechScreenEnabled.Location = new System.Drawing.Point(30, 222);
            this.checkbox_SpeechScreenEnabled.Name = "checkbox_SpeechScreenEnabled";
            this.checkbox_SpeechScreenEnabled.Size = new System.Drawing.Size(60, 17);
            this.checkbox_SpeechScreenEnabled.TabIndex = 14;
            this.checkbox_SpeechScreenEnabled.Text = "Sc&reen";
            this.checkbox_SpeechScreenEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SpeechScreenEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableSpeechRecognitionControl_CheckedChanged);
            // 
            // checkbox_SpeechSystemEnabled
            // 
            this.checkbox_SpeechSystemEnabled.AutoSize = true;
            this.checkbox_SpeechSystemEnabled.Location = new System.Drawing.Point(30, 195);
            this.checkbox_SpeechSystemEnabled.Name = "checkbox_SpeechSystemEnabled";
            this.checkbox_SpeechSystemEnabled.Size = new System.Drawing.Size(60, 17);
            this.checkbox_SpeechSystemEnabled.TabIndex = 11;
            this.checkbox_SpeechSystemEnabled.Text = "S&ystem";
            this.checkbox_SpeechSystemEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SpeechSystemEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableSpeechRecognitionControl_CheckedChanged);
            // 
            // checkbox_SpeechNavigationEnabled
            // 
            this.checkbox_SpeechNavigationEnabled.AutoSize = true;
            this.checkbox_SpeechNavigationEnabled.Location = new System.Drawing.Point(30, 169);
            this.checkbox_SpeechNavigationEnabled.Name = "checkbox_SpeechNavigationEnabled";
            this.checkbox_SpeechNavigationEnabled.Size = new System.Drawing.Size(77, 17);
            this.checkbox_SpeechNavigationEnabled.TabIndex = 8;
            this.checkbox_SpeechNavigationEnabled.Text = "&Navigation";
            this.checkbox_SpeechNavigationEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SpeechNavigationEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableSpeechRecognitionControl_CheckedChanged);
            // 
            // linklabel_SpeechRecognitionConfiguration
            // 
            this.linklabel_SpeechRecognitionConfiguration.AutoSize = true;
            this.linklabel_SpeechRecognitionConfiguration.Location = new System.Drawing.Point(10, 440);
            this.linklabel_SpeechRecognitionConfiguration.Name = "linklabel_SpeechRecognitionConfiguration";
            this.linklabel_SpeechRecognitionConfiguration.Size = new System.Drawing.Size(227, 13);
            this.linklabel_SpeechRecognitionConfiguration.TabIndex = 24;
            this.linklabel_SpeechRecognitionConfiguration.TabStop = true;
            this.linklabel_SpeechRecognitionConfiguration.Text = "Open speech recognition configuration options";
            this.linklabel_SpeechRecognitionConfiguration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel_SpeechRecognitionConfiguration_Click);
            // 
            // textbox_SpeechPluginID
            // 
            this.textbox_SpeechPluginID.Location = new System.Drawing.Point(343, 273);
            this.textbox_SpeechPluginID.Name = "textbox_SpeechPluginID";
            this.textbox_SpeechPluginID.Size = new System.Drawing.Size(45, 20);
            this.textbox_SpeechPluginID.TabIndex = 21;
            // 
            // textbox_SpeechPluginCommand
            // 
            this.textbox_SpeechPluginCommand.Location = new System.Drawing.Point(222, 247);
            this.textbox_SpeechPluginCommand.Name = "textbox_SpeechPluginCommand";
            this.textbox_SpeechPluginCommand.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechPluginCommand.TabIndex = 19;
            // 
            // textbox_SpeechSystemCommand
            // 
            this.textbox_SpeechSystemCommand.Location = new System.Drawing.Point(222, 193);
            this.textbox_SpeechSystemCommand.Name = "textbox_SpeechSystemCommand";
            this.textbox_SpeechSystemCommand.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechSystemCommand.TabIndex = 13;
            // 
            // textbox_SpeechNavigationCommand
            // 
            this.textbox_SpeechNavigationCommand.Location = new System.Drawing.Point(222, 167);
            this.textbox_SpeechNavigationCommand.Name = "textbox_SpeechNavigationCommand";
            this.textbox_SpeechNavigationCommand.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechNavigationCommand.TabIndex = 10;
            // 
            // textbox_SpeechScreenCommand
            // 
            this.textbox_SpeechScreenCommand.Location = new System.Drawing.Point(222, 220);
            this.textbox_SpeechScreenCommand.Name = "textbox_SpeechScreenCommand";
            this.textbox_SpeechScreenCommand.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechScreenCommand.TabIndex = 16;
            // 
            // combobox_SpeechPlugin
            // 
            this.combobox_SpeechPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechPlugin.FormattingEnabled = true;
            this.combobox_SpeechPlugin.Items.AddRange(new object[] {
            "Plugin 1",
            "Plugin 2",
            "Plugin 3",
            "Plugin 4",
            "Plugin 5",
            "Plugin 6",
            "Plugin 7",
            "Plugin 8",
            "Plugin 9",
            "Plugin 10"});
            this.combobox_SpeechPlugin.Location = new System.Drawing.Point(116, 247);
            this.combobox_SpeechPlugin.Name = "combobox_SpeechPlugin";
            this.combobox_SpeechPlugin.Size = new System.Drawing.Size(100, 21);
            this.combobox_SpeechPlugin.TabIndex = 18;
            this.combobox_SpeechPlugin.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionPlugin_SelectedIndexChanged);
            // 
            // combobox_SpeechSystem
            // 
            this.combobox_SpeechSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechSystem.FormattingEnabled = true;
            this.combobox_SpeechSystem.Items.AddRange(new object[] {
            "Shutdown",
            "Restart",
            "Sleep",
            "Hibernate",
            "Logoff",
            "Exit"});
            this.combobox_SpeechSystem.Location = new System.Drawing.Point(116, 193);
            this.combobox_SpeechSystem.Name = "combobox_SpeechSystem";
            this.combobox_SpeechSystem.Size = new System.Drawing.Size(100, 21);
            this.combobox_SpeechSystem.TabIndex = 12;
            this.combobox_SpeechSystem.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionSystem_SelectedIndexChanged);
            // 
            // textbox_SpeechListeningCommand
            // 
            this.textbox_SpeechListeningCommand.Location = new System.Drawing.Point(222, 141);
            this.textbox_SpeechListeningCommand.Name = "textbox_SpeechListeningCommand";
            this.textbox_SpeechListeningCommand.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechListeningCommand.TabIndex = 7;
            // 
            // combobox_SpeechNavigation
            // 
            this.combobox_SpeechNavigation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechNavigation.FormattingEnabled = true;
            this.combobox_SpeechNavigation.Items.AddRange(new object[] {
            "Up",
            "Down",
            "Left",
            "Right",
            "Forward",
            "Back",
            "Page up",
            "Page down",
            "Select"});
            this.combobox_SpeechNavigation.Location = new System.Drawing.Point(116, 167);
            this.combobox_SpeechNavigation.Name = "combobox_SpeechNavigation";
            this.combobox_SpeechNavigation.Size = new System.Drawing.Size(100, 21);
            this.combobox_SpeechNavigation.TabIndex = 9;
            this.combobox_SpeechNavigation.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionNavigation_SelectedIndexChanged);
            // 
            // combobox_SpeechScreen
            // 
            this.combobox_SpeechScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechScreen.FormattingEnabled = true;
            this.combobox_SpeechScreen.Items.AddRange(new object[] {
            "Home",
            "Basic home",
            "TV",
            "Music",
            "Radio",
            "Video",
            "Picture",
            "Playing now",
            "Full"});
            this.combobox_SpeechScreen.Location = new System.Drawing.Point(116, 220);
            this.combobox_SpeechScreen.Name = "combobox_SpeechScreen";
            this.combobox_SpeechScreen.Size = new System.Drawing.Size(100, 21);
            this.combobox_SpeechScreen.TabIndex = 15;
            this.combobox_SpeechScreen.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionScreen_SelectedIndexChanged);
            // 
            // combobox_SpeechListening
            // 
            this.combobox_SpeechListening.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechListening.FormattingEnabled = true;
            this.combobox_SpeechListening.Items.AddRange(new object[] {
            "Start",
            "Stop"});
            this.combobox_SpeechListening.Location = new System.Drawing.Point(116, 141);
            this.combobox_SpeechListening.Name = "combobox_SpeechListening";
            this.combobox_SpeechListening.Size = new System.Drawing.Size(100, 21);
            this.combobox_SpeechListening.TabIndex = 6;
            this.combobox_SpeechListening.SelectedIndexChanged += new System.EventHandler(this.combobox_SpeechRecognitionListening_SelectedIndexChanged);
            // 
            // textbox_SpeechScreenListPrevention
            // 
            this.textbox_SpeechScreenListPrevention.Location = new System.Drawing.Point(222, 309);
            this.textbox_SpeechScreenListPrevention.Name = "textbox_SpeechScreenListPrevention";
            this.textbox_SpeechScreenListPrevention.Size = new System.Drawing.Size(166, 20);
            this.textbox_SpeechScreenListPrevention.TabIndex = 23;
            // 
            // label_SpeechScreenListPrevention
            // 
            this.label_SpeechScreenListPrevention.AutoSize = true;
            this.label_SpeechScreenListPrevention.Location = new System.Drawing.Point(27, 312);
            this.label_SpeechScreenListPrevention.Name = "label_SpeechScreenListPrevention";
            this.label_SpeechScreenListPrevention.Size = new System.Drawing.Size(184, 13);
            this.label_SpeechScreenListPrevention.TabIndex = 22;
            this.label_SpeechScreenListPrevention.Text = "Don\'t listen, if these screens are open";
            // 
            // combobox_SpeechLanguage
            // 
            this.combobox_SpeechLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SpeechLanguage.FormattingEnabled = true;
            this.combobox_SpeechLanguage.Items.AddRange(new object[] {
            "english (en-US)",
            "german (de-DE)"});
            this.combobox_SpeechLanguage.Location = new System.Drawing.Point(116, 102);
            this.combobox_SpeechLanguage.Name = "combobox_SpeechLanguage";
            this.combobox_SpeechLanguage.Size = new System.Drawing.Size(272, 21);
            this.combobox_SpeechLanguage.TabIndex = 4;
            // 
            // label_SpeechLanguage
            // 
            this.label_SpeechLanguage.AutoSize = true;
            this.label_SpeechLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SpeechLanguage.Location = new System.Drawing.Point(27, 105);
            this.label_SpeechLanguage.Name = "label_SpeechLanguage";
            this.label_SpeechLanguage.Size = new System.Drawing.Size(55, 13);
            this.label_SpeechLanguage.TabIndex = 3;
            this.label_SpeechLanguage.Text = "Language";
            // 
            // checkbox_SpeechFullScreenPrevention
            // 
            this.checkbox_SpeechFullScreenPrevention.AutoSize = true;
            this.checkbox_SpeechFullScreenPrevention.Location = new System.Drawing.Point(30, 71);
            this.checkbox_SpeechFullScreenPrevention.Name = "checkbox_SpeechFullScreenPrevention";
            this.checkbox_SpeechFullScreenPrevention.Size = new System.Drawing.Size(164, 17);
            this.checkbox_SpeechFullScreenPrevention.TabIndex = 2;
            this.checkbox_SpeechFullScreenPrevention.Text = "Prevent, if &fullscreen is active";
            this.checkbox_SpeechFullScreenPrevention.UseVisualStyleBackColor = true;
            // 
            // checkbox_SpeechStartListeningAtStartup
            // 
            this.checkbox_SpeechStartListeningAtStartup.AutoSize = true;
            this.checkbox_SpeechStartListeningAtStartup.Location = new System.Drawing.Point(30, 48);
            this.checkbox_SpeechStartListeningAtStartup.Name = "checkbox_SpeechStartListeningAtStartup";
            this.checkbox_SpeechStartListeningAtStartup.Size = new System.Drawing.Size(136, 17);
            this.checkbox_SpeechStartListeningAtStartup.TabIndex = 1;
            this.checkbox_SpeechStartListeningAtStartup.Text = "S&tart listening at startup";
            this.checkbox_SpeechStartListeningAtStartup.UseVisualStyleBackColor = true;
            // 
            // picturebox_Speech
            // 
            this.picturebox_Speech.Image = global::ScreenControl.Properties.Resources.speechrecognition;
            this.picturebox_Speech.Location = new System.Drawing.Point(389, 12);
            this.picturebox_Speech.Name = "picturebox_Speech";
            this.picturebox_Speech.Size = new System.Drawing.Size(64, 64);
            this.picturebox_Speech.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_Speech.TabIndex = 9;
            this.picturebox_Speech.TabStop = false;
            // 
            // checkbox_SpeechControlEnabled
            // 
            this.checkbox_SpeechControlEnabled.AutoSize = true;
            this.checkbox_SpeechControlEnabled.Location = new System.Drawing.Point(10, 23);
            this.checkbox_SpeechControlEnabled.Name = "checkbox_SpeechControlEnabled";
            this.checkbox_SpeechControlEnabled.Size = new System.Drawing.Size(187, 17);
            this.checkbox_SpeechControlEnabled.TabIndex = 0;
            this.checkbox_SpeechControlEnabled.Text = "&Enable speech recognition control";
            this.checkbox_SpeechControlEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SpeechControlEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableSpeechRecognitionControl_CheckedChanged);
            // 
            // tabPage_PowerSettings
            // 
            this.tabPage_PowerSettings.Controls.Add(this.button_SavePower);
            this.tabPage_PowerSettings.Controls.Add(this.button_ApplyPower);
            this.tabPage_PowerSettings.Controls.Add(this.button_CancelPower);
            this.tabPage_PowerSettings.Controls.Add(this.groupbox_BrightnessSettings);
            this.tabPage_PowerSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PowerSettings.Name = "tabPage_PowerSettings";
            this.tabPage_PowerSettings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_PowerSettings.TabIndex = 3;
            this.tabPage_PowerSettings.Text = "Power";
            this.tabPage_PowerSettings.UseVisualStyleBackColor = true;
            // 
            // button_SavePower
            // 
            this.button_SavePower.Location = new System.Drawing.Point(231, 479);
            this.button_SavePower.Name = "button_SavePower";
            this.button_SavePower.Size = new System.Drawing.Size(75, 23);
            this.button_SavePower.TabIndex = 1;
            this.button_SavePower.Text = "&Save";
            this.button_SavePower.UseVisualStyleBackColor = true;
            this.button_SavePower.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplyPower
            // 
            this.button_ApplyPower.Location = new System.Drawing.Point(393, 479);
            this.button_ApplyPower.Name = "button_ApplyPower";
            this.button_ApplyPower.Size = new System.Drawing.Size(75, 23);
            this.button_ApplyPower.TabIndex = 3;
            this.button_ApplyPower.Text = "&Apply";
            this.button_ApplyPower.UseVisualStyleBackColor = true;
            this.button_ApplyPower.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelPower
            // 
            this.button_CancelPower.Location = new System.Drawing.Point(312, 479);
            this.button_CancelPower.Name = "button_CancelPower";
            this.button_CancelPower.Size = new System.Drawing.Size(75, 23);
            this.button_CancelPower.TabIndex = 2;
            this.button_CancelPower.Text = "&Cancel";
            this.button_CancelPower.UseVisualStyleBackColor = true;
            this.button_CancelPower.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupbox_BrightnessSettings
            // 
            this.groupbox_BrightnessSettings.Controls.Add(this.picturebox_Power);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerVisualisationPrevention);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerFullScreenPrevention);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerMoviePrevention);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerEnableScreensaverControl);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerEnableBrightnessControl);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerEnableSwitchoffAtExitControl);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerEnableSwitchoffControl);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerEnableTurnoffControl);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerMusicPrevention);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerBrightnessDefaultValue);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerBrightnessTimeoutValue);
            this.groupbox_BrightnessSettings.Controls.Add(this.button_PowerPreviewSwitchoff);
            this.groupbox_BrightnessSettings.Controls.Add(this.button_PowerPreviewTurnoff);
            this.groupbox_BrightnessSettings.Controls.Add(this.button_PowerPreviewScreensaver);
            this.groupbox_BrightnessSettings.Controls.Add(this.button_PowerPreviewBrightness);
            this.groupbox_BrightnessSettings.Controls.Add(this.pictureBox_PowerDefaultLightBrightness);
            this.groupbox_BrightnessSettings.Controls.Add(this.pictureBox_PowerDefaultDarkBrightness);
            this.groupbox_BrightnessSettings.Controls.Add(this.pictureBox_PowerTimeoutLightBrightness);
            this.groupbox_BrightnessSettings.Controls.Add(this.pictureBox_PowerTimeoutDarkBrightness);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerBrightnessDefaultLevel);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerBrightnessTimeoutLevel);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerScreensaverMinutes);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerSwitchoffMinutes);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerTurnoffMinutes);
            this.groupbox_BrightnessSettings.Controls.Add(this.label_PowerBrightnessMinutes);
            this.groupbox_BrightnessSettings.Controls.Add(this.numeric_PowerScreensaverTimeout);
            this.groupbox_BrightnessSettings.Controls.Add(this.numeric_PowerSwitchoffTimeout);
            this.groupbox_BrightnessSettings.Controls.Add(this.numeric_PowerTurnoffTimeout);
            this.groupbox_BrightnessSettings.Controls.Add(this.numeric_PowerBrightnessTimeout);
            this.groupbox_BrightnessSettings.Controls.Add(this.checkbox_PowerControlEnabled);
            this.groupbox_BrightnessSettings.Controls.Add(this.trackbar_PowerBrightnessDefaultLevel);
            this.groupbox_BrightnessSettings.Controls.Add(this.trackbar_PowerBrightnessTimeoutLevel);
            this.groupbox_BrightnessSettings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_BrightnessSettings.Name = "groupbox_BrightnessSettings";
            this.groupbox_BrightnessSettings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_BrightnessSettings.TabIndex = 0;
            this.groupbox_BrightnessSettings.TabStop = false;
            this.groupbox_BrightnessSettings.Text = "Power Settings";
            // 
            // picturebox_Power
            // 
            this.picturebox_Power.Image = global::ScreenControl.Properties.Resources.power;
            this.picturebox_Power.Location = new System.Drawing.Point(389, 12);
            this.picturebox_Power.Name = "picturebox_Power";
            this.picturebox_Power.Size = new System.Drawing.Size(64, 64);
            this.picturebox_Power.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_Power.TabIndex = 48;
            this.picturebox_Power.TabStop = false;
            // 
            // checkbox_PowerVisualisationPrevention
            // 
            this.checkbox_PowerVisualisationPrevention.AutoSize = true;
            this.checkbox_PowerVisualisationPrevention.Location = new System.Drawing.Point(50, 259);
            this.checkbox_PowerVisualisationPrevention.Name = "checkbox_PowerVisualisationPrevention";
            this.checkbox_PowerVisualisationPrevention.Size = new System.Drawing.Size(239, 17);
            this.checkbox_PowerVisualisationPrevention.TabIndex = 21;
            this.checkbox_PowerVisualisationPrevention.Text = "Prevent, if fullscreen v&isualisation is displayed";
            this.checkbox_PowerVisualisationPrevention.UseVisualStyleBackColor = true;
            // 
            // checkbox_PowerFullScreenPrevention
            // 
            this.checkbox_PowerFullScreenPrevention.AutoSize = true;
            this.checkbox_PowerFullScreenPrevention.Location = new System.Drawing.Point(30, 213);
            this.checkbox_PowerFullScreenPrevention.Name = "checkbox_PowerFullScreenPrevention";
            this.checkbox_PowerFullScreenPrevention.Size = new System.Drawing.Size(164, 17);
            this.checkbox_PowerFullScreenPrevention.TabIndex = 19;
            this.checkbox_PowerFullScreenPrevention.Text = "Prevent, if &fullscreen is active";
            this.checkbox_PowerFullScreenPrevention.UseVisualStyleBackColor = true;
            this.checkbox_PowerFullScreenPrevention.CheckedChanged += new System.EventHandler(this.checkbox_BrightnessFullScreenPrevention_CheckedChanged);
            // 
            // checkbox_PowerMoviePrevention
            // 
            this.checkbox_PowerMoviePrevention.AutoSize = true;
            this.checkbox_PowerMoviePrevention.Location = new System.Drawing.Point(50, 236);
            this.checkbox_PowerMoviePrevention.Name = "checkbox_PowerMoviePrevention";
            this.checkbox_PowerMoviePrevention.Size = new System.Drawing.Size(226, 17);
            this.checkbox_PowerMoviePrevention.TabIndex = 20;
            this.checkbox_PowerMoviePrevention.Text = "Prevent, if fullscreen &video or TV is playing";
            this.checkbox_PowerMoviePrevention.UseVisualStyleBackColor = true;
            // 
            // checkbox_PowerEnableScreensaverControl
            // 
            this.checkbox_PowerEnableScreensaverControl.AutoSize = true;
            this.checkbox_PowerEnableScreensaverControl.Location = new System.Drawing.Point(30, 75);
            this.checkbox_PowerEnableScreensaverControl.Name = "checkbox_PowerEnableScreensaverControl";
            this.checkbox_PowerEnableScreensaverControl.Size = new System.Drawing.Size(150, 17);
            this.checkbox_PowerEnableScreensaverControl.TabIndex = 5;
            this.checkbox_PowerEnableScreensaverControl.Text = "A&ctivate screensaver after";
            this.checkbox_PowerEnableScreensaverControl.UseVisualStyleBackColor = true;
            this.checkbox_PowerEnableScreensaverControl.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // checkbox_PowerEnableBrightnessControl
            // 
            this.checkbox_PowerEnableBrightnessControl.AutoSize = true;
            this.checkbox_PowerEnableBrightnessControl.Location = new System.Drawing.Point(30, 48);
            this.checkbox_PowerEnableBrightnessControl.Name = "checkbox_PowerEnableBrightnessControl";
            this.checkbox_PowerEnableBrightnessControl.Size = new System.Drawing.Size(103, 17);
            this.checkbox_PowerEnableBrightnessControl.TabIndex = 1;
            this.checkbox_PowerEnableBrightnessControl.Text = "&Dim display after";
            this.checkbox_PowerEnableBrightnessControl.UseVisualStyleBackColor = true;
            this.checkbox_PowerEnableBrightnessControl.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // checkbox_PowerEnableSwitchoffAtExitControl
            // 
            this.checkbox_PowerEnableSwitchoffAtExitControl.AutoSize = true;
            this.checkbox_PowerEnableSwitchoffAtExitControl.Location = new System.Drawing.Point(30, 155);
            this.checkbox_PowerEnableSwitchoffAtExitControl.Name = "checkbox_PowerEnableSwitchoffAtExitControl";
            this.checkbox_PowerEnableSwitchoffAtExitControl.Size = new System.Drawing.Size(209, 17);
            this.checkbox_PowerEnableSwitchoffAtExitControl.TabIndex = 17;
            this.checkbox_PowerEnableSwitchoffAtExitControl.Text = "Sw&itch off connected TV when closing";
            this.checkbox_PowerEnableSwitchoffAtExitControl.UseVisualStyleBackColor = true;
            this.checkbox_PowerEnableSwitchoffAtExitControl.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // checkbox_PowerEnableSwitchoffControl
            // 
            this.checkbox_PowerEnableSwitchoffControl.AutoSize = true;
            this.checkbox_PowerEnableSwitchoffControl.Location = new System.Drawing.Point(30, 129);
            this.checkbox_PowerEnableSwitchoffControl.Name = "checkbox_PowerEnableSwitchoffControl";
            this.checkbox_PowerEnableSwitchoffControl.Size = new System.Drawing.Size(168, 17);
            this.checkbox_PowerEnableSwitchoffControl.TabIndex = 13;
            this.checkbox_PowerEnableSwitchoffControl.Text = "S&witch off connected TV after";
            this.checkbox_PowerEnableSwitchoffControl.UseVisualStyleBackColor = true;
            this.checkbox_PowerEnableSwitchoffControl.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // checkbox_PowerEnableTurnoffControl
            // 
            this.checkbox_PowerEnableTurnoffControl.AutoSize = true;
            this.checkbox_PowerEnableTurnoffControl.Location = new System.Drawing.Point(30, 103);
            this.checkbox_PowerEnableTurnoffControl.Name = "checkbox_PowerEnableTurnoffControl";
            this.checkbox_PowerEnableTurnoffControl.Size = new System.Drawing.Size(122, 17);
            this.checkbox_PowerEnableTurnoffControl.TabIndex = 9;
            this.checkbox_PowerEnableTurnoffControl.Text = "&Turn off display after";
            this.checkbox_PowerEnableTurnoffControl.UseVisualStyleBackColor = true;
            this.checkbox_PowerEnableTurnoffControl.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // checkbox_PowerMusicPrevention
            // 
            this.checkbox_PowerMusicPrevention.AutoSize = true;
            this.checkbox_PowerMusicPrevention.Location = new System.Drawing.Point(30, 190);
            this.checkbox_PowerMusicPrevention.Name = "checkbox_PowerMusicPrevention";
            this.checkbox_PowerMusicPrevention.Size = new System.Drawing.Size(188, 17);
            this.checkbox_PowerMusicPrevention.TabIndex = 18;
            this.checkbox_PowerMusicPrevention.Text = "Prevent, if &music or radio is playing";
            this.checkbox_PowerMusicPrevention.UseVisualStyleBackColor = true;
            // 
            // label_PowerBrightnessDefaultValue
            // 
            this.label_PowerBrightnessDefaultValue.AutoSize = true;
            this.label_PowerBrightnessDefaultValue.Location = new System.Drawing.Point(224, 321);
            this.label_PowerBrightnessDefaultValue.Name = "label_PowerBrightnessDefaultValue";
            this.label_PowerBrightnessDefaultValue.Size = new System.Drawing.Size(25, 13);
            this.label_PowerBrightnessDefaultValue.TabIndex = 24;
            this.label_PowerBrightnessDefaultValue.Text = "128";
            this.label_PowerBrightnessDefaultValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_PowerBrightnessTimeoutValue
            // 
            this.label_PowerBrightnessTimeoutValue.AutoSize = true;
            this.label_PowerBrightnessTimeoutValue.Location = new System.Drawing.Point(224, 370);
            this.label_PowerBrightnessTimeoutValue.Name = "label_PowerBrightnessTimeoutValue";
            this.label_PowerBrightnessTimeoutValue.Size = new System.Drawing.Size(25, 13);
            this.label_PowerBrightnessTimeoutValue.TabIndex = 27;
            this.label_PowerBrightnessTimeoutValue.Text = "128";
            this.label_PowerBrightnessTimeoutValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_PowerPreviewSwitchoff
            // 
            this.button_PowerPreviewSwitchoff.Location = new System.Drawing.Point(305, 125);
            this.button_PowerPreviewSwitchoff.Name = "button_PowerPreviewSwitchoff";
            this.button_PowerPreviewSwitchoff.Size = new System.Drawing.Size(59, 23);
            this.button_PowerPreviewSwitchoff.TabIndex = 16;
            this.button_PowerPreviewSwitchoff.Text = "Preview";
            this.button_PowerPreviewSwitchoff.UseVisualStyleBackColor = true;
            this.button_PowerPreviewSwitchoff.Click += new System.EventHandler(this.button_PreviewSwitchoff_Click);
            // 
            // button_PowerPreviewTurnoff
            // 
            this.button_PowerPreviewTurnoff.Location = new System.Drawing.Point(305, 99);
            this.button_PowerPreviewTurnoff.Name = "button_PowerPreviewTurnoff";
            this.button_PowerPreviewTurnoff.Size = new System.Drawing.Size(59, 23);
            this.button_PowerPreviewTurnoff.TabIndex = 12;
            this.button_PowerPreviewTurnoff.Text = "Preview";
            this.button_PowerPreviewTurnoff.UseVisualStyleBackColor = true;
            this.button_PowerPreviewTurnoff.Click += new System.EventHandler(this.button_PreviewTurnoff_Click);
            // 
            // button_PowerPreviewScreensaver
            // 
            this.button_PowerPreviewScreensaver.Location = new System.Drawing.Point(305, 72);
            this.button_PowerPreviewScreensaver.Name = "button_PowerPreviewScreensaver";
            this.button_PowerPreviewScreensaver.Size = new System.Drawing.Size(59, 23);
            this.button_PowerPreviewScreensaver.TabIndex = 8;
            this.button_PowerPreviewScreensaver.Text = "Preview";
            this.button_PowerPreviewScreensaver.UseVisualStyleBackColor = true;
            this.button_PowerPreviewScreensaver.Click += new System.EventHandler(this.button_PreviewScreensaver_Click);
            // 
            // button_PowerPreviewBrightness
            // 
            this.button_PowerPreviewBrightness.Location = new System.Drawing.Point(305, 45);
            this.button_PowerPreviewBrightness.Name = "button_PowerPreviewBrightness";
            this.button_PowerPreviewBrightness.Size = new System.Drawing.Size(59, 23);
            this.button_PowerPreviewBrightness.TabIndex = 4;
            this.button_PowerPreviewBrightness.Text = "Preview";
            this.button_PowerPreviewBrightness.UseVisualStyleBackColor = true;
            this.button_PowerPreviewBrightness.Click += new System.EventHandler(this.button_PreviewBrightness_Click);
            // 
            // pictureBox_PowerDefaultLightBrightness
            // 
            this.pictureBox_PowerDefaultLightBrightness.Image = global::ScreenControl.Properties.Resources.sun;
            this.pictureBox_PowerDefaultLightBrightness.Location = new System.Drawing.Point(332, 289);
            this.pictureBox_PowerDefaultLightBrightness.Name = "pictureBox_PowerDefaultLightBrightness";
            this.pictureBox_PowerDefaultLightBrightness.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_PowerDefaultLightBrightness.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_PowerDefaultLightBrightness.TabIndex = 33;
            this.pictureBox_PowerDefaultLightBrightness.TabStop = false;
            // 
            // pictureBox_PowerDefaultDarkBrightness
            // 
            this.pictureBox_PowerDefaultDarkBrightness.Image = global::ScreenControl.Properties.Resources.sun;
            this.pictureBox_PowerDefaultDarkBrightness.Location = new System.Drawing.Point(125, 295);
            this.pictureBox_PowerDefaultDarkBrightness.Name = "pictureBox_PowerDefaultDarkBrightness";
            this.pictureBox_PowerDefaultDarkBrightness.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_PowerDefaultDarkBrightness.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_PowerDefaultDarkBrightness.TabIndex = 32;
            this.pictureBox_PowerDefaultDarkBrightness.TabStop = false;
            // 
            // pictureBox_PowerTimeoutLightBrightness
            // 
            this.pictureBox_PowerTimeoutLightBrightness.Image = global::ScreenControl.Properties.Resources.sun;
            this.pictureBox_PowerTimeoutLightBrightness.Location = new System.Drawing.Point(332, 338);
            this.pictureBox_PowerTimeoutLightBrightness.Name = "pictureBox_PowerTimeoutLightBrightness";
            this.pictureBox_PowerTimeoutLightBrightness.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_PowerTimeoutLightBrightness.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_PowerTimeoutLightBrightness.TabIndex = 31;
            this.pictureBox_PowerTimeoutLightBrightness.TabStop = false;
            // 
            // pictureBox_PowerTimeoutDarkBrightness
            // 
            this.pictureBox_PowerTimeoutDarkBrightness.Image = global::ScreenControl.Properties.Resources.sun;
            this.pictureBox_PowerTimeoutDarkBrightness.Location = new System.Drawing.Point(125, 345);
            this.pictureBox_PowerTimeoutDarkBrightness.Name = "pictureBox_PowerTimeoutDarkBrightness";
            this.pictureBox_PowerTimeoutDarkBrightness.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_PowerTimeoutDarkBrightness.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_PowerTimeoutDarkBrightness.TabIndex = 30;
            this.pictureBox_PowerTimeoutDarkBrightness.TabStop = false;
            // 
            // label_PowerBrightnessDefaultLevel
            // 
            this.label_PowerBrightnessDefaultLevel.AutoSize = true;
            this.label_PowerBrightnessDefaultLevel.Location = new System.Drawing.Point(27, 298);
            this.label_PowerBrightnessDefaultLevel.Name = "label_PowerBrightnessDefaultLevel";
            this.label_PowerBrightnessDefaultLevel.Size = new System.Drawing.Size(66, 13);
            this.label_PowerBrightnessDefaultLevel.TabIndex = 22;
            this.label_PowerBrightnessDefaultLevel.Text = "Default level";
            // 
            // label_PowerBrightnessTimeoutLevel
            // 
            this.label_PowerBrightnessTimeoutLevel.AutoSize = true;
            this.label_PowerBrightnessTimeoutLevel.Location = new System.Drawing.Point(27, 347);
            this.label_PowerBrightnessTimeoutLevel.Name = "label_PowerBrightnessTimeoutLevel";
            this.label_PowerBrightnessTimeoutLevel.Size = new System.Drawing.Size(94, 13);
            this.label_PowerBrightnessTimeoutLevel.TabIndex = 25;
            this.label_PowerBrightnessTimeoutLevel.Text = "Level after timeout";
            // 
            // label_PowerScreensaverMinutes
            // 
            this.label_PowerScreensaverMinutes.AutoSize = true;
            this.label_PowerScreensaverMinutes.Location = new System.Drawing.Point(250, 76);
            this.label_PowerScreensaverMinutes.Name = "label_PowerScreensaverMinutes";
            this.label_PowerScreensaverMinutes.Size = new System.Drawing.Size(49, 13);
            this.label_PowerScreensaverMinutes.TabIndex = 7;
            this.label_PowerScreensaverMinutes.Text = "minute(s)";
            // 
            // label_PowerSwitchoffMinutes
            // 
            this.label_PowerSwitchoffMinutes.AutoSize = true;
            this.label_PowerSwitchoffMinutes.Location = new System.Drawing.Point(250, 130);
            this.label_PowerSwitchoffMinutes.Name = "label_PowerSwitchoffMinutes";
            this.label_PowerSwitchoffMinutes.Size = new System.Drawing.Size(49, 13);
            this.label_PowerSwitchoffMinutes.TabIndex = 15;
            this.label_PowerSwitchoffMinutes.Text = "minute(s)";
            // 
            // label_PowerTurnoffMinutes
            // 
            this.label_PowerTurnoffMinutes.AutoSize = true;
            this.label_PowerTurnoffMinutes.Location = new System.Drawing.Point(250, 104);
            this.label_PowerTurnoffMinutes.Name = "label_PowerTurnoffMinutes";
            this.label_PowerTurnoffMinutes.Size = new System.Drawing.Size(49, 13);
            this.label_PowerTurnoffMinutes.TabIndex = 11;
            this.label_PowerTurnoffMinutes.Text = "minute(s)";
            // 
            // label_PowerBrightnessMinutes
            // 
            this.label_PowerBrightnessMinutes.AutoSize = true;
            this.label_PowerBrightnessMinutes.Location = new System.Drawing.Point(250, 50);
            this.label_PowerBrightnessMinutes.Name = "label_PowerBrightnessMinutes";
            this.label_PowerBrightnessMinutes.Size = new System.Drawing.Size(49, 13);
            this.label_PowerBrightnessMinutes.TabIndex = 3;
            this.label_PowerBrightnessMinutes.Text = "minute(s)";
            // 
            // numeric_PowerScreensaverTimeout
            // 
            this.numeric_PowerScreensaverTimeout.Location = new System.Drawing.Point(205, 73);
            this.numeric_PowerScreensaverTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numeric_PowerScreensaverTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_PowerScreensaverTimeout.Name = "numeric_PowerScreensaverTimeout";
            this.numeric_PowerScreensaverTimeout.Size = new System.Drawing.Size(40, 20);
            this.numeric_PowerScreensaverTimeout.TabIndex = 6;
            this.numeric_PowerScreensaverTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numeric_PowerScreensaverTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numeric_PowerSwitchoffTimeout
            // 
            this.numeric_PowerSwitchoffTimeout.Location = new System.Drawing.Point(205, 127);
            this.numeric_PowerSwitchoffTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numeric_PowerSwitchoffTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_PowerSwitchoffTimeout.Name = "numeric_PowerSwitchoffTimeout";
            this.numeric_PowerSwitchoffTimeout.Size = new System.Drawing.Size(40, 20);
            this.numeric_PowerSwitchoffTimeout.TabIndex = 14;
            this.numeric_PowerSwitchoffTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numeric_PowerSwitchoffTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numeric_PowerTurnoffTimeout
            // 
            this.numeric_PowerTurnoffTimeout.Location = new System.Drawing.Point(205, 101);
            this.numeric_PowerTurnoffTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numeric_PowerTurnoffTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_PowerTurnoffTimeout.Name = "numeric_PowerTurnoffTimeout";
            this.numeric_PowerTurnoffTimeout.Size = new System.Drawing.Size(40, 20);
            this.numeric_PowerTurnoffTimeout.TabIndex = 10;
            this.numeric_PowerTurnoffTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numeric_PowerTurnoffTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numeric_PowerBrightnessTimeout
            // 
            this.numeric_PowerBrightnessTimeout.Location = new System.Drawing.Point(205, 47);
            this.numeric_PowerBrightnessTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numeric_PowerBrightnessTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_PowerBrightnessTimeout.Name = "numeric_PowerBrightnessTimeout";
            this.numeric_PowerBrightnessTimeout.Size = new System.Drawing.Size(40, 20);
            this.numeric_PowerBrightnessTimeout.TabIndex = 2;
            this.numeric_PowerBrightnessTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numeric_PowerBrightnessTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkbox_PowerControlEnabled
            // 
            this.checkbox_PowerControlEnabled.AutoSize = true;
            this.checkbox_PowerControlEnabled.Location = new System.Drawing.Point(10, 23);
            this.checkbox_PowerControlEnabled.Name = "checkbox_PowerControlEnabled";
            this.checkbox_PowerControlEnabled.Size = new System.Drawing.Size(126, 17);
            this.checkbox_PowerControlEnabled.TabIndex = 0;
            this.checkbox_PowerControlEnabled.Text = "&Enable power control";
            this.checkbox_PowerControlEnabled.UseVisualStyleBackColor = true;
            this.checkbox_PowerControlEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnablePowerControl_CheckedChanged);
            // 
            // trackbar_PowerBrightnessDefaultLevel
            // 
            this.trackbar_PowerBrightnessDefaultLevel.BackColor = System.Drawing.Color.White;
            this.trackbar_PowerBrightnessDefaultLevel.LargeChange = 1;
            this.trackbar_PowerBrightnessDefaultLevel.Location = new System.Drawing.Point(144, 294);
            this.trackbar_PowerBrightnessDefaultLevel.Maximum = 256;
            this.trackbar_PowerBrightnessDefaultLevel.Minimum = 0;
            this.trackbar_PowerBrightnessDefaultLevel.Name = "trackbar_PowerBrightnessDefaultLevel";
            this.trackbar_PowerBrightnessDefaultLevel.Size = new System.Drawing.Size(185, 45);
            this.trackbar_PowerBrightnessDefaultLevel.TabIndex = 23;
            this.trackbar_PowerBrightnessDefaultLevel.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbar_PowerBrightnessDefaultLevel.Value = 128;
            this.trackbar_PowerBrightnessDefaultLevel.Scroll += new System.EventHandler(this.trackbar_DefaultBrightness_Scroll);
            // 
            // trackbar_PowerBrightnessTimeoutLevel
            // 
            this.trackbar_PowerBrightnessTimeoutLevel.BackColor = System.Drawing.Color.White;
            this.trackbar_PowerBrightnessTimeoutLevel.LargeChange = 1;
            this.trackbar_PowerBrightnessTimeoutLevel.Location = new System.Drawing.Point(144, 343);
            this.trackbar_PowerBrightnessTimeoutLevel.Maximum = 256;
            this.trackbar_PowerBrightnessTimeoutLevel.Minimum = 0;
            this.trackbar_PowerBrightnessTimeoutLevel.Name = "trackbar_PowerBrightnessTimeoutLevel";
            this.trackbar_PowerBrightnessTimeoutLevel.Size = new System.Drawing.Size(185, 45);
            this.trackbar_PowerBrightnessTimeoutLevel.TabIndex = 26;
            this.trackbar_PowerBrightnessTimeoutLevel.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbar_PowerBrightnessTimeoutLevel.Value = 128;
            this.trackbar_PowerBrightnessTimeoutLevel.Scroll += new System.EventHandler(this.trackbar_TimeoutBrightness_Scroll);
            // 
            // tabPage_ResolutionSettings
            // 
            this.tabPage_ResolutionSettings.Controls.Add(this.button_SaveResolution);
            this.tabPage_ResolutionSettings.Controls.Add(this.button_ApplyResolution);
            this.tabPage_ResolutionSettings.Controls.Add(this.button_CancelResolution);
            this.tabPage_ResolutionSettings.Controls.Add(this.groupbox_ResolutionSettings);
            this.tabPage_ResolutionSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ResolutionSettings.Name = "tabPage_ResolutionSettings";
            this.tabPage_ResolutionSettings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_ResolutionSettings.TabIndex = 4;
            this.tabPage_ResolutionSettings.Text = "Resolution";
            this.tabPage_ResolutionSettings.UseVisualStyleBackColor = true;
            // 
            // button_SaveResolution
            // 
            this.button_SaveResolution.Location = new System.Drawing.Point(231, 479);
            this.button_SaveResolution.Name = "button_SaveResolution";
            this.button_SaveResolution.Size = new System.Drawing.Size(75, 23);
            this.button_SaveResolution.TabIndex = 1;
            this.button_SaveResolution.Text = "&Save";
            this.button_SaveResolution.UseVisualStyleBackColor = true;
            this.button_SaveResolution.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplyResolution
            // 
            this.button_ApplyResolution.Location = new System.Drawing.Point(393, 479);
            this.button_ApplyResolution.Name = "button_ApplyResolution";
            this.button_ApplyResolution.Size = new System.Drawing.Size(75, 23);
            this.button_ApplyResolution.TabIndex = 3;
            this.button_ApplyResolution.Text = "&Apply";
            this.button_ApplyResolution.UseVisualStyleBackColor = true;
            this.button_ApplyResolution.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelResolution
            // 
            this.button_CancelResolution.Location = new System.Drawing.Point(312, 479);
            this.button_CancelResolution.Name = "button_CancelResolution";
            this.button_CancelResolution.Size = new System.Drawing.Size(75, 23);
            this.button_CancelResolution.TabIndex = 2;
            this.button_CancelResolution.Text = "&Cancel";
            this.button_CancelResolution.UseVisualStyleBackColor = true;
            this.button_CancelResolution.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupbox_ResolutionSettings
            // 
            this.groupbox_ResolutionSettings.Controls.Add(this.checkbox_ResolutionControlEnabled);
            this.groupbox_ResolutionSettings.Controls.Add(this.checkbox_ResolutionWaitUntilFinished);
            this.groupbox_ResolutionSettings.Controls.Add(this.checkbox_ResolutionShowConfirmationDialog);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionCommand4);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionCommand3);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionCommand2);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionCommand1);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionCommand0);
            this.groupbox_ResolutionSettings.Controls.Add(this.label_ResolutionExecutableFile);
            this.groupbox_ResolutionSettings.Controls.Add(this.button_ResolutionSelectCommandExecutable);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandArgument4);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandArgument3);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandArgument2);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandDescription4);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandDescription3);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandDescription2);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandArgument1);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandDescription1);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandArgument0);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandDescription0);
            this.groupbox_ResolutionSettings.Controls.Add(this.textbox_ResolutionCommandExecutable);
            this.groupbox_ResolutionSettings.Controls.Add(this.picturebox_Resolution);
            this.groupbox_ResolutionSettings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_ResolutionSettings.Name = "groupbox_ResolutionSettings";
            this.groupbox_ResolutionSettings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_ResolutionSettings.TabIndex = 0;
            this.groupbox_ResolutionSettings.TabStop = false;
            this.groupbox_ResolutionSettings.Text = "Resolution Settings";
            // 
            // checkbox_ResolutionControlEnabled
            // 
            this.checkbox_ResolutionControlEnabled.AutoSize = true;
            this.checkbox_ResolutionControlEnabled.Location = new System.Drawing.Point(10, 23);
            this.checkbox_ResolutionControlEnabled.Name = "checkbox_ResolutionControlEnabled";
            this.checkbox_ResolutionControlEnabled.Size = new System.Drawing.Size(142, 17);
            this.checkbox_ResolutionControlEnabled.TabIndex = 0;
            this.checkbox_ResolutionControlEnabled.Text = "&Enable resolution control";
            this.checkbox_ResolutionControlEnabled.UseVisualStyleBackColor = true;
            this.checkbox_ResolutionControlEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableResolutionControl_CheckedChanged);
            // 
            // checkbox_ResolutionWaitUntilFinished
            // 
            this.checkbox_ResolutionWaitUntilFinished.AutoSize = true;
            this.checkbox_ResolutionWaitUntilFinished.Location = new System.Drawing.Point(30, 71);
            this.checkbox_ResolutionWaitUntilFinished.Name = "checkbox_ResolutionWaitUntilFinished";
            this.checkbox_ResolutionWaitUntilFinished.Size = new System.Drawing.Size(149, 17);
            this.checkbox_ResolutionWaitUntilFinished.TabIndex = 2;
            this.checkbox_ResolutionWaitUntilFinished.Text = "&Wait until process finished";
            this.checkbox_ResolutionWaitUntilFinished.UseVisualStyleBackColor = true;
            // 
            // checkbox_ResolutionShowConfirmationDialog
            // 
            this.checkbox_ResolutionShowConfirmationDialog.AutoSize = true;
            this.checkbox_ResolutionShowConfirmationDialog.Location = new System.Drawing.Point(30, 48);
            this.checkbox_ResolutionShowConfirmationDialog.Name = "checkbox_ResolutionShowConfirmationDialog";
            this.checkbox_ResolutionShowConfirmationDialog.Size = new System.Drawing.Size(144, 17);
            this.checkbox_ResolutionShowConfirmationDialog.TabIndex = 1;
            this.checkbox_ResolutionShowConfirmationDialog.Text = "S&how confirmation dialog";
            this.checkbox_ResolutionShowConfirmationDialog.UseVisualStyleBackColor = true;
            // 
            // label_ResolutionCommand4
            // 
            this.label_ResolutionCommand4.AutoSize = true;
            this.label_ResolutionCommand4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionCommand4.Location = new System.Drawing.Point(27, 259);
            this.label_ResolutionCommand4.Name = "label_ResolutionCommand4";
            this.label_ResolutionCommand4.Size = new System.Drawing.Size(43, 13);
            this.label_ResolutionCommand4.TabIndex = 18;
            this.label_ResolutionCommand4.Text = "Mode 5";
            // 
            // label_ResolutionCommand3
            // 
            this.label_ResolutionCommand3.AutoSize = true;
            this.label_ResolutionCommand3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionCommand3.Location = new System.Drawing.Point(27, 233);
            this.label_ResolutionCommand3.Name = "label_ResolutionCommand3";
            this.label_ResolutionCommand3.Size = new System.Drawing.Size(43, 13);
            this.label_ResolutionCommand3.TabIndex = 15;
            this.label_ResolutionCommand3.Text = "Mode 4";
            // 
            // label_ResolutionCommand2
            // 
            this.label_ResolutionCommand2.AutoSize = true;
            this.label_ResolutionCommand2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionCommand2.Location = new System.Drawing.Point(27, 207);
            this.label_ResolutionCommand2.Name = "label_ResolutionCommand2";
            this.label_ResolutionCommand2.Size = new System.Drawing.Size(43, 13);
            this.label_ResolutionCommand2.TabIndex = 12;
            this.label_ResolutionCommand2.Text = "Mode 3";
            // 
            // label_ResolutionCommand1
            // 
            this.label_ResolutionCommand1.AutoSize = true;
            this.label_ResolutionCommand1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionCommand1.Location = new System.Drawing.Point(27, 181);
            this.label_ResolutionCommand1.Name = "label_ResolutionCommand1";
            this.label_ResolutionCommand1.Size = new System.Drawing.Size(43, 13);
            this.label_ResolutionCommand1.TabIndex = 9;
            this.label_ResolutionCommand1.Text = "Mode 2";
            // 
            // label_ResolutionCommand0
            // 
            this.label_ResolutionCommand0.AutoSize = true;
            this.label_ResolutionCommand0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionCommand0.Location = new System.Drawing.Point(27, 155);
            this.label_ResolutionCommand0.Name = "label_ResolutionCommand0";
            this.label_ResolutionCommand0.Size = new System.Drawing.Size(43, 13);
            this.label_ResolutionCommand0.TabIndex = 6;
            this.label_ResolutionCommand0.Text = "Mode 1";
            // 
            // label_ResolutionExecutableFile
            // 
            this.label_ResolutionExecutableFile.AutoSize = true;
            this.label_ResolutionExecutableFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResolutionExecutableFile.Location = new System.Drawing.Point(27, 98);
            this.label_ResolutionExecutableFile.Name = "label_ResolutionExecutableFile";
            this.label_ResolutionExecutableFile.Size = new System.Drawing.Size(76, 13);
            this.label_ResolutionExecutableFile.TabIndex = 3;
            this.label_ResolutionExecutableFile.Text = "Executable file";
            // 
            // button_ResolutionSelectCommandExecutable
            // 
            this.button_ResolutionSelectCommandExecutable.Image = global::ScreenControl.Properties.Resources.browse;
            this.button_ResolutionSelectCommandExecutable.Location = new System.Drawing.Point(355, 114);
            this.button_ResolutionSelectCommandExecutable.Name = "button_ResolutionSelectCommandExecutable";
            this.button_ResolutionSelectCommandExecutable.Size = new System.Drawing.Size(23, 23);
            this.button_ResolutionSelectCommandExecutable.TabIndex = 5;
            this.button_ResolutionSelectCommandExecutable.UseVisualStyleBackColor = true;
            this.button_ResolutionSelectCommandExecutable.Click += new System.EventHandler(this.button_ResolutionSelectCommandExecutable_Click);
            // 
            // textbox_ResolutionCommandArgument4
            // 
            this.textbox_ResolutionCommandArgument4.Location = new System.Drawing.Point(197, 255);
            this.textbox_ResolutionCommandArgument4.Name = "textbox_ResolutionCommandArgument4";
            this.textbox_ResolutionCommandArgument4.Size = new System.Drawing.Size(181, 20);
            this.textbox_ResolutionCommandArgument4.TabIndex = 20;
            // 
            // textbox_ResolutionCommandArgument3
            // 
            this.textbox_ResolutionCommandArgument3.Location = new System.Drawing.Point(197, 229);
            this.textbox_ResolutionCommandArgument3.Name = "textbox_ResolutionCommandArgument3";
            this.textbox_ResolutionCommandArgument3.Size = new System.Drawing.Size(181, 20);
            this.textbox_ResolutionCommandArgument3.TabIndex = 17;
            // 
            // textbox_ResolutionCommandArgument2
            // 
            this.textbox_ResolutionCommandArgument2.Location = new System.Drawing.Point(197, 203);
            this.textbox_ResolutionCommandArgument2.Name = "textbox_ResolutionCommandArgument2";
            this.textbox_ResolutionCommandArgument2.Size = new System.Drawing.Size(181, 20);
            this.textbox_ResolutionCommandArgument2.TabIndex = 14;
            // 
            // textbox_ResolutionCommandDescription4
            // 
            this.textbox_ResolutionCommandDescription4.Location = new System.Drawing.Point(76, 255);
            this.textbox_ResolutionCommandDescription4.Name = "textbox_ResolutionCommandDescription4";
            this.textbox_ResolutionCommandDescription4.Size = new System.Drawing.Size(115, 20);
            this.textbox_ResolutionCommandDescription4.TabIndex = 19;
            // 
            // textbox_ResolutionCommandDescription3
            // 
            this.textbox_ResolutionCommandDescription3.Location = new System.Drawing.Point(76, 229);
            this.textbox_ResolutionCommandDescription3.Name = "textbox_ResolutionCommandDescription3";
            this.textbox_ResolutionCommandDescription3.Size = new System.Drawing.Size(115, 20);
            this.textbox_ResolutionCommandDescription3.TabIndex = 16;
            // 
            // textbox_ResolutionCommandDescription2
            // 
            this.textbox_ResolutionCommandDescription2.Location = new System.Drawing.Point(76, 203);
            this.textbox_ResolutionCommandDescription2.Name = "textbox_ResolutionCommandDescription2";
            this.textbox_ResolutionCommandDescription2.Size = new System.Drawing.Size(115, 20);
            this.textbox_ResolutionCommandDescription2.TabIndex = 13;
            // 
            // textbox_ResolutionCommandArgument1
            // 
            this.textbox_ResolutionCommandArgument1.Location = new System.Drawing.Point(197, 177);
            this.textbox_ResolutionCommandArgument1.Name = "textbox_ResolutionCommandArgument1";
            this.textbox_ResolutionCommandArgument1.Size = new System.Drawing.Size(181, 20);
            this.textbox_ResolutionCommandArgument1.TabIndex = 11;
            // 
            // textbox_ResolutionCommandDescription1
            // 
            this.textbox_ResolutionCommandDescription1.Location = new System.Drawing.Point(76, 177);
            this.textbox_ResolutionCommandDescription1.Name = "textbox_ResolutionCommandDescription1";
            this.textbox_ResolutionCommandDescription1.Size = new System.Drawing.Size(115, 20);
            this.textbox_ResolutionCommandDescription1.TabIndex = 10;
            // 
            // textbox_ResolutionCommandArgument0
            // 
            this.textbox_ResolutionCommandArgument0.Location = new System.Drawing.Point(197, 151);
            this.textbox_ResolutionCommandArgument0.Name = "textbox_ResolutionCommandArgument0";
            this.textbox_ResolutionCommandArgument0.Size = new System.Drawing.Size(181, 20);
            this.textbox_ResolutionCommandArgument0.TabIndex = 8;
            // 
            // textbox_ResolutionCommandDescription0
            // 
            this.textbox_ResolutionCommandDescription0.Location = new System.Drawing.Point(76, 151);
            this.textbox_ResolutionCommandDescription0.Name = "textbox_ResolutionCommandDescription0";
            this.textbox_ResolutionCommandDescription0.Size = new System.Drawing.Size(115, 20);
            this.textbox_ResolutionCommandDescription0.TabIndex = 7;
            // 
            // textbox_ResolutionCommandExecutable
            // 
            this.textbox_ResolutionCommandExecutable.Location = new System.Drawing.Point(30, 115);
            this.textbox_ResolutionCommandExecutable.Name = "textbox_ResolutionCommandExecutable";
            this.textbox_ResolutionCommandExecutable.Size = new System.Drawing.Size(319, 20);
            this.textbox_ResolutionCommandExecutable.TabIndex = 4;
            // 
            // picturebox_Resolution
            // 
            this.picturebox_Resolution.Image = global::ScreenControl.Properties.Resources.resolution;
            this.picturebox_Resolution.Location = new System.Drawing.Point(389, 12);
            this.picturebox_Resolution.Name = "picturebox_Resolution";
            this.picturebox_Resolution.Size = new System.Drawing.Size(64, 64);
            this.picturebox_Resolution.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_Resolution.TabIndex = 49;
            this.picturebox_Resolution.TabStop = false;
            // 
            // tabPage_DevelopmentSettings
            // 
            this.tabPage_DevelopmentSettings.Controls.Add(this.button_SaveDevelopment);
            this.tabPage_DevelopmentSettings.Controls.Add(this.button_ApplyDevelopment);
            this.tabPage_DevelopmentSettings.Controls.Add(this.button_CancelDevelopment);
            this.tabPage_DevelopmentSettings.Controls.Add(this.groupbox_DevelopmentSettings);
            this.tabPage_DevelopmentSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_DevelopmentSettings.Name = "tabPage_DevelopmentSettings";
            this.tabPage_DevelopmentSettings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_DevelopmentSettings.TabIndex = 5;
            this.tabPage_DevelopmentSettings.Text = "Development";
            this.tabPage_DevelopmentSettings.UseVisualStyleBackColor = true;
            // 
            // button_SaveDevelopment
            // 
            this.button_SaveDevelopment.Location = new System.Drawing.Point(231, 479);
            this.button_SaveDevelopment.Name = "button_SaveDevelopment";
            this.button_SaveDevelopment.Size = new System.Drawing.Size(75, 23);
            this.button_SaveDevelopment.TabIndex = 1;
            this.button_SaveDevelopment.Text = "&Save";
            this.button_SaveDevelopment.UseVisualStyleBackColor = true;
            this.button_SaveDevelopment.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplyDevelopment
            // 
            this.button_ApplyDevelopment.Location = new System.Drawing.Point(393, 479);
            this.button_ApplyDevelopment.Name = "button_ApplyDevelopment";
            this.button_ApplyDevelopment.Size = new System.Drawing.Size(75, 23);
            this.button_ApplyDevelopment.TabIndex = 3;
            this.button_ApplyDevelopment.Text = "&Apply";
            this.button_ApplyDevelopment.UseVisualStyleBackColor = true;
            this.button_ApplyDevelopment.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelDevelopment
            // 
            this.button_CancelDevelopment.Location = new System.Drawing.Point(312, 479);
            this.button_CancelDevelopment.Name = "button_CancelDevelopment";
            this.button_CancelDevelopment.Size = new System.Drawing.Size(75, 23);
            this.button_CancelDevelopment.TabIndex = 2;
            this.button_CancelDevelopment.Text = "&Cancel";
            this.button_CancelDevelopment.UseVisualStyleBackColor = true;
            this.button_CancelDevelopment.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupbox_DevelopmentSettings
            // 
            this.groupbox_DevelopmentSettings.Controls.Add(this.checkbox_DevelopmentModeVisible);
            this.groupbox_DevelopmentSettings.Controls.Add(this.button_DevelopmentSelectScreenshotPath);
            this.groupbox_DevelopmentSettings.Controls.Add(this.textbox_DevelopmentScreenshotPath);
            this.groupbox_DevelopmentSettings.Controls.Add(this.textbox_DevelopmentFullRefreshKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentFullRefreshKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.textbox_DevelopmentScreenshotKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.textbox_DevelopmentRefreshKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentFullRefreshDescription);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentScreenshotPath);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentScreenshotKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentRefreshDescription);
            this.groupbox_DevelopmentSettings.Controls.Add(this.label_DevelopmentRefreshKey);
            this.groupbox_DevelopmentSettings.Controls.Add(this.checkbox_DevelopmentShowDescription);
            this.groupbox_DevelopmentSettings.Controls.Add(this.checkbox_DevelopmentDisableScreenControls);
            this.groupbox_DevelopmentSettings.Controls.Add(this.checkbox_DevelopmentModeEnabled);
            this.groupbox_DevelopmentSettings.Controls.Add(this.picturebox_Development);
            this.groupbox_DevelopmentSettings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_DevelopmentSettings.Name = "groupbox_DevelopmentSettings";
            this.groupbox_DevelopmentSettings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_DevelopmentSettings.TabIndex = 0;
            this.groupbox_DevelopmentSettings.TabStop = false;
            this.groupbox_DevelopmentSettings.Text = "Development Settings";
            // 
            // checkbox_DevelopmentModeVisible
            // 
            this.checkbox_DevelopmentModeVisible.AutoSize = true;
            this.checkbox_DevelopmentModeVisible.Location = new System.Drawing.Point(10, 440);
            this.checkbox_DevelopmentModeVisible.Name = "checkbox_DevelopmentModeVisible";
            this.checkbox_DevelopmentModeVisible.Size = new System.Drawing.Size(170, 17);
            this.checkbox_DevelopmentModeVisible.TabIndex = 14;
            this.checkbox_DevelopmentModeVisible.Text = "Sh&ow these settings by default";
            this.checkbox_DevelopmentModeVisible.UseVisualStyleBackColor = true;
            // 
            // button_DevelopmentSelectScreenshotPath
            // 
            this.button_DevelopmentSelectScreenshotPath.Image = global::ScreenControl.Properties.Resources.browse;
            this.button_DevelopmentSelectScreenshotPath.Location = new System.Drawing.Point(352, 192);
            this.button_DevelopmentSelectScreenshotPath.Name = "button_DevelopmentSelectScreenshotPath";
            this.button_DevelopmentSelectScreenshotPath.Size = new System.Drawing.Size(23, 23);
            this.button_DevelopmentSelectScreenshotPath.TabIndex = 13;
            this.button_DevelopmentSelectScreenshotPath.UseVisualStyleBackColor = true;
            this.button_DevelopmentSelectScreenshotPath.Click += new System.EventHandler(this.button_DevelopmentSelectScreenshotPath_Click);
            // 
            // textbox_DevelopmentScreenshotPath
            // 
            this.textbox_DevelopmentScreenshotPath.Location = new System.Drawing.Point(140, 193);
            this.textbox_DevelopmentScreenshotPath.Name = "textbox_DevelopmentScreenshotPath";
            this.textbox_DevelopmentScreenshotPath.Size = new System.Drawing.Size(207, 20);
            this.textbox_DevelopmentScreenshotPath.TabIndex = 12;
            // 
            // textbox_DevelopmentFullRefreshKey
            // 
            this.textbox_DevelopmentFullRefreshKey.Location = new System.Drawing.Point(140, 122);
            this.textbox_DevelopmentFullRefreshKey.MaxLength = 1;
            this.textbox_DevelopmentFullRefreshKey.Name = "textbox_DevelopmentFullRefreshKey";
            this.textbox_DevelopmentFullRefreshKey.Size = new System.Drawing.Size(30, 20);
            this.textbox_DevelopmentFullRefreshKey.TabIndex = 7;
            this.textbox_DevelopmentFullRefreshKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_DevelopmentFullRefreshKey
            // 
            this.label_DevelopmentFullRefreshKey.AutoSize = true;
            this.label_DevelopmentFullRefreshKey.Location = new System.Drawing.Point(27, 126);
            this.label_DevelopmentFullRefreshKey.Name = "label_DevelopmentFullRefreshKey";
            this.label_DevelopmentFullRefreshKey.Size = new System.Drawing.Size(91, 13);
            this.label_DevelopmentFullRefreshKey.TabIndex = 6;
            this.label_DevelopmentFullRefreshKey.Text = "Key for full refresh";
            // 
            // textbox_DevelopmentScreenshotKey
            // 
            this.textbox_DevelopmentScreenshotKey.Location = new System.Drawing.Point(140, 166);
            this.textbox_DevelopmentScreenshotKey.MaxLength = 1;
            this.textbox_DevelopmentScreenshotKey.Name = "textbox_DevelopmentScreenshotKey";
            this.textbox_DevelopmentScreenshotKey.Size = new System.Drawing.Size(30, 20);
            this.textbox_DevelopmentScreenshotKey.TabIndex = 10;
            this.textbox_DevelopmentScreenshotKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_DevelopmentRefreshKey
            // 
            this.textbox_DevelopmentRefreshKey.Location = new System.Drawing.Point(140, 96);
            this.textbox_DevelopmentRefreshKey.MaxLength = 1;
            this.textbox_DevelopmentRefreshKey.Name = "textbox_DevelopmentRefreshKey";
            this.textbox_DevelopmentRefreshKey.Size = new System.Drawing.Size(30, 20);
            this.textbox_DevelopmentRefreshKey.TabIndex = 4;
            this.textbox_DevelopmentRefreshKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_DevelopmentFullRefreshDescription
            // 
            this.label_DevelopmentFullRefreshDescription.Location = new System.Drawing.Point(184, 126);
            this.label_DevelopmentFullRefreshDescription.Name = "label_DevelopmentFullRefreshDescription";
            this.label_DevelopmentFullRefreshDescription.Size = new System.Drawing.Size(173, 31);
            this.label_DevelopmentFullRefreshDescription.TabIndex = 8;
            this.label_DevelopmentFullRefreshDescription.Text = "(refresh windows, references, fonts and reset GFX settings)";
            // 
            // label_DevelopmentScreenshotPath
            // 
            this.label_DevelopmentScreenshotPath.AutoSize = true;
            this.label_DevelopmentScreenshotPath.Location = new System.Drawing.Point(27, 197);
            this.label_DevelopmentScreenshotPath.Name = "label_DevelopmentScreenshotPath";
            this.label_DevelopmentScreenshotPath.Size = new System.Drawing.Size(104, 13);
            this.label_DevelopmentScreenshotPath.TabIndex = 11;
            this.label_DevelopmentScreenshotPath.Text = "Path for screenshots";
            // 
            // label_DevelopmentScreenshotKey
            // 
            this.label_DevelopmentScreenshotKey.AutoSize = true;
            this.label_DevelopmentScreenshotKey.Location = new System.Drawing.Point(27, 170);
            this.label_DevelopmentScreenshotKey.Name = "label_DevelopmentScreenshotKey";
            this.label_DevelopmentScreenshotKey.Size = new System.Drawing.Size(95, 13);
            this.label_DevelopmentScreenshotKey.TabIndex = 9;
            this.label_DevelopmentScreenshotKey.Text = "Key for screenshot";
            // 
            // label_DevelopmentRefreshDescription
            // 
            this.label_DevelopmentRefreshDescription.AutoSize = true;
            this.label_DevelopmentRefreshDescription.Location = new System.Drawing.Point(184, 100);
            this.label_DevelopmentRefreshDescription.Name = "label_DevelopmentRefreshDescription";
            this.label_DevelopmentRefreshDescription.Size = new System.Drawing.Size(163, 13);
            this.label_DevelopmentRefreshDescription.TabIndex = 5;
            this.label_DevelopmentRefreshDescription.Text = "(refresh windows and references)";
            // 
            // label_DevelopmentRefreshKey
            // 
            this.label_DevelopmentRefreshKey.AutoSize = true;
            this.label_DevelopmentRefreshKey.Location = new System.Drawing.Point(27, 100);
            this.label_DevelopmentRefreshKey.Name = "label_DevelopmentRefreshKey";
            this.label_DevelopmentRefreshKey.Size = new System.Drawing.Size(75, 13);
            this.label_DevelopmentRefreshKey.TabIndex = 3;
            this.label_DevelopmentRefreshKey.Text = "Key for refresh";
            // 
            // checkbox_DevelopmentShowDescription
            // 
            this.checkbox_DevelopmentShowDescription.AutoSize = true;
            this.checkbox_DevelopmentShowDescription.Location = new System.Drawing.Point(30, 71);
            this.checkbox_DevelopmentShowDescription.Name = "checkbox_DevelopmentShowDescription";
            this.checkbox_DevelopmentShowDescription.Size = new System.Drawing.Size(107, 17);
            this.checkbox_DevelopmentShowDescription.TabIndex = 2;
            this.checkbox_DevelopmentShowDescription.Text = "S&how description";
            this.checkbox_DevelopmentShowDescription.UseVisualStyleBackColor = true;
            // 
            // checkbox_DevelopmentDisableScreenControls
            // 
            this.checkbox_DevelopmentDisableScreenControls.AutoSize = true;
            this.checkbox_DevelopmentDisableScreenControls.Location = new System.Drawing.Point(30, 48);
            this.checkbox_DevelopmentDisableScreenControls.Name = "checkbox_DevelopmentDisableScreenControls";
            this.checkbox_DevelopmentDisableScreenControls.Size = new System.Drawing.Size(201, 17);
            this.checkbox_DevelopmentDisableScreenControls.TabIndex = 1;
            this.checkbox_DevelopmentDisableScreenControls.Text = "&Disable Screen Control functionalities";
            this.checkbox_DevelopmentDisableScreenControls.UseVisualStyleBackColor = true;
            // 
            // checkbox_DevelopmentModeEnabled
            // 
            this.checkbox_DevelopmentModeEnabled.AutoSize = true;
            this.checkbox_DevelopmentModeEnabled.Location = new System.Drawing.Point(10, 23);
            this.checkbox_DevelopmentModeEnabled.Name = "checkbox_DevelopmentModeEnabled";
            this.checkbox_DevelopmentModeEnabled.Size = new System.Drawing.Size(152, 17);
            this.checkbox_DevelopmentModeEnabled.TabIndex = 0;
            this.checkbox_DevelopmentModeEnabled.Text = "&Enable development mode";
            this.checkbox_DevelopmentModeEnabled.UseVisualStyleBackColor = true;
            this.checkbox_DevelopmentModeEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableDevelopmentControl_CheckedChanged);
            // 
            // picturebox_Development
            // 
            this.picturebox_Development.Image = global::ScreenControl.Properties.Resources.development;
            this.picturebox_Development.Location = new System.Drawing.Point(389, 12);
            this.picturebox_Development.Name = "picturebox_Development";
            this.picturebox_Development.Size = new System.Drawing.Size(64, 64);
            this.picturebox_Development.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_Development.TabIndex = 7;
            this.picturebox_Development.TabStop = false;
            // 
            // tabPage_Settings
            // 
            this.tabPage_Settings.Controls.Add(this.button_SaveSettings);
            this.tabPage_Settings.Controls.Add(this.button_ApplySettings);
            this.tabPage_Settings.Controls.Add(this.button_CancelSettings);
            this.tabPage_Settings.Controls.Add(this.groupbox_Settings);
            this.tabPage_Settings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Settings.Name = "tabPage_Settings";
            this.tabPage_Settings.Size = new System.Drawing.Size(477, 510);
            this.tabPage_Settings.TabIndex = 6;
            this.tabPage_Settings.Text = "Settings";
            this.tabPage_Settings.UseVisualStyleBackColor = true;
            // 
            // button_SaveSettings
            // 
            this.button_SaveSettings.Location = new System.Drawing.Point(231, 479);
            this.button_SaveSettings.Name = "button_SaveSettings";
            this.button_SaveSettings.Size = new System.Drawing.Size(75, 23);
            this.button_SaveSettings.TabIndex = 1;
            this.button_SaveSettings.Text = "&Save";
            this.button_SaveSettings.UseVisualStyleBackColor = true;
            this.button_SaveSettings.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_ApplySettings
            // 
            this.button_ApplySettings.Location = new System.Drawing.Point(393, 479);
            this.button_ApplySettings.Name = "button_ApplySettings";
            this.button_ApplySettings.Size = new System.Drawing.Size(75, 23);
            this.button_ApplySettings.TabIndex = 3;
            this.button_ApplySettings.Text = "&Apply";
            this.button_ApplySettings.UseVisualStyleBackColor = true;
            this.button_ApplySettings.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_CancelSettings
            // 
            this.button_CancelSettings.Location = new System.Drawing.Point(312, 479);
            this.button_CancelSettings.Name = "button_CancelSettings";
            this.button_CancelSettings.Size = new System.Drawing.Size(75, 23);
            this.button_CancelSettings.TabIndex = 2;
            this.button_CancelSettings.Text = "&Cancel";
            this.button_CancelSettings.UseVisualStyleBackColor = true;
            this.button_CancelSettings.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupbox_Settings
            // 
            this.groupbox_Settings.Controls.Add(this.label_SettingsTVDeviceIPAddressSeparator2);
            this.groupbox_Settings.Controls.Add(this.label_SettingsTVDeviceIPAddressSeparator3);
            this.groupbox_Settings.Controls.Add(this.label_SettingsTVDeviceIPAddressSeparator1);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsTVDeviceIPAddressPart4);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsTVDeviceIPAddressPart2);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsTVDeviceIPAddressPart3);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsTVDeviceIPAddressPart1);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsPluginTitle);
            this.groupbox_Settings.Controls.Add(this.label_SettingsTVDeviceType);
            this.groupbox_Settings.Controls.Add(this.label_SettingsPluginTitle);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsResolutionQuickActivation);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsTurnoffQuickActivation);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsScreensaverQuickActivation);
            this.groupbox_Settings.Controls.Add(this.textbox_SettingsBrightnessQuickActivation);
            this.groupbox_Settings.Controls.Add(this.combobox_SettingsResolutionQuickActivation);
            this.groupbox_Settings.Controls.Add(this.combobox_SettingsTurnoffQuickActivation);
            this.groupbox_Settings.Controls.Add(this.combobox_SettingsScreensaverQuickActivation);
            this.groupbox_Settings.Controls.Add(this.combobox_SettingsTVDeviceType);
            this.groupbox_Settings.Controls.Add(this.combobox_SettingsBrightnessQuickActivation);
            this.groupbox_Settings.Controls.Add(this.label_SettingsResolutionQuickActivation);
            this.groupbox_Settings.Controls.Add(this.label_SettingsScreensaverQuickActivation);
            this.groupbox_Settings.Controls.Add(this.label_SettingsTurnoffQuickActivation);
            this.groupbox_Settings.Controls.Add(this.label_SettingsBrighnessQuickActivation);
            this.groupbox_Settings.Controls.Add(this.checkbox_MouseActivityDetectionEnabled);
            this.groupbox_Settings.Controls.Add(this.checkbox_SettingsBackgroundMode);
            this.groupbox_Settings.Controls.Add(this.checkbox_ExtendedActivityDetectionEnabled);
            this.groupbox_Settings.Controls.Add(this.checkbox_SettingsQuickActivationEnabled);
            this.groupbox_Settings.Controls.Add(this.picturebox_Settings);
            this.groupbox_Settings.Location = new System.Drawing.Point(9, 7);
            this.groupbox_Settings.Name = "groupbox_Settings";
            this.groupbox_Settings.Size = new System.Drawing.Size(459, 466);
            this.groupbox_Settings.TabIndex = 0;
            this.groupbox_Settings.TabStop = false;
            this.groupbox_Settings.Text = "Settings";
            // 
            // label_SettingsTVDeviceIPAddressSeparator2
            // 
            this.label_SettingsTVDeviceIPAddressSeparator2.AutoSize = true;
            this.label_SettingsTVDeviceIPAddressSeparator2.Location = new System.Drawing.Point(238, 167);
            this.label_SettingsTVDeviceIPAddressSeparator2.Name = "label_SettingsTVDeviceIPAddressSeparator2";
            this.label_SettingsTVDeviceIPAddressSeparator2.Size = new System.Drawing.Size(10, 13);
            this.label_SettingsTVDeviceIPAddressSeparator2.TabIndex = 11;
            this.label_SettingsTVDeviceIPAddressSeparator2.Text = ".";
            // 
            // label_SettingsTVDeviceIPAddressSeparator3
            // 
            this.label_SettingsTVDeviceIPAddressSeparator3.AutoSize = true;
            this.label_SettingsTVDeviceIPAddressSeparator3.Location = new System.Drawing.Point(281, 167);
            this.label_SettingsTVDeviceIPAddressSeparator3.Name = "label_SettingsTVDeviceIPAddressSeparator3";
            this.label_SettingsTVDeviceIPAddressSeparator3.Size = new System.Drawing.Size(10, 13);
            this.label_SettingsTVDeviceIPAddressSeparator3.TabIndex = 13;
            this.label_SettingsTVDeviceIPAddressSeparator3.Text = ".";
            // 
            // label_SettingsTVDeviceIPAddressSeparator1
            // 
            this.label_SettingsTVDeviceIPAddressSeparator1.AutoSize = true;
            this.label_SettingsTVDeviceIPAddressSeparator1.Location = new System.Drawing.Point(195, 167);
            this.label_SettingsTVDeviceIPAddressSeparator1.Name = "label_SettingsTVDeviceIPAddressSeparator1";
            this.label_SettingsTVDeviceIPAddressSeparator1.Size = new System.Drawing.Size(10, 13);
            this.label_SettingsTVDeviceIPAddressSeparator1.TabIndex = 9;
            this.label_SettingsTVDeviceIPAddressSeparator1.Text = ".";
            // 
            // textbox_SettingsTVDeviceIPAddressPart4
            // 
            this.textbox_SettingsTVDeviceIPAddressPart4.CausesValidation = false;
            this.textbox_SettingsTVDeviceIPAddressPart4.Location = new System.Drawing.Point(294, 164);
            this.textbox_SettingsTVDeviceIPAddressPart4.MaxLength = 3;
            this.textbox_SettingsTVDeviceIPAddressPart4.Name = "textbox_SettingsTVDeviceIPAddressPart4";
            this.textbox_SettingsTVDeviceIPAddressPart4.Size = new System.Drawing.Size(27, 20);
            this.textbox_SettingsTVDeviceIPAddressPart4.TabIndex = 14;
            this.textbox_SettingsTVDeviceIPAddressPart4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsTVDeviceIPAddressPart2
            // 
            this.textbox_SettingsTVDeviceIPAddressPart2.CausesValidation = false;
            this.textbox_SettingsTVDeviceIPAddressPart2.Location = new System.Drawing.Point(208, 164);
            this.textbox_SettingsTVDeviceIPAddressPart2.MaxLength = 3;
            this.textbox_SettingsTVDeviceIPAddressPart2.Name = "textbox_SettingsTVDeviceIPAddressPart2";
            this.textbox_SettingsTVDeviceIPAddressPart2.Size = new System.Drawing.Size(27, 20);
            this.textbox_SettingsTVDeviceIPAddressPart2.TabIndex = 10;
            this.textbox_SettingsTVDeviceIPAddressPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsTVDeviceIPAddressPart3
            // 
            this.textbox_SettingsTVDeviceIPAddressPart3.CausesValidation = false;
            this.textbox_SettingsTVDeviceIPAddressPart3.Location = new System.Drawing.Point(251, 164);
            this.textbox_SettingsTVDeviceIPAddressPart3.MaxLength = 3;
            this.textbox_SettingsTVDeviceIPAddressPart3.Name = "textbox_SettingsTVDeviceIPAddressPart3";
            this.textbox_SettingsTVDeviceIPAddressPart3.Size = new System.Drawing.Size(27, 20);
            this.textbox_SettingsTVDeviceIPAddressPart3.TabIndex = 12;
            this.textbox_SettingsTVDeviceIPAddressPart3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsTVDeviceIPAddressPart1
            // 
            this.textbox_SettingsTVDeviceIPAddressPart1.CausesValidation = false;
            this.textbox_SettingsTVDeviceIPAddressPart1.Location = new System.Drawing.Point(165, 164);
            this.textbox_SettingsTVDeviceIPAddressPart1.MaxLength = 3;
            this.textbox_SettingsTVDeviceIPAddressPart1.Name = "textbox_SettingsTVDeviceIPAddressPart1";
            this.textbox_SettingsTVDeviceIPAddressPart1.Size = new System.Drawing.Size(27, 20);
            this.textbox_SettingsTVDeviceIPAddressPart1.TabIndex = 7;
            this.textbox_SettingsTVDeviceIPAddressPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsPluginTitle
            // 
            this.textbox_SettingsPluginTitle.Location = new System.Drawing.Point(165, 20);
            this.textbox_SettingsPluginTitle.Name = "textbox_SettingsPluginTitle";
            this.textbox_SettingsPluginTitle.Size = new System.Drawing.Size(156, 20);
            this.textbox_SettingsPluginTitle.TabIndex = 1;
            // 
            // label_SettingsTVDeviceType
            // 
            this.label_SettingsTVDeviceType.AutoSize = true;
            this.label_SettingsTVDeviceType.Location = new System.Drawing.Point(10, 140);
            this.label_SettingsTVDeviceType.Name = "label_SettingsTVDeviceType";
            this.label_SettingsTVDeviceType.Size = new System.Drawing.Size(134, 13);
            this.label_SettingsTVDeviceType.TabIndex = 5;
            this.label_SettingsTVDeviceType.Text = "Connected TV device type";
            // 
            // label_SettingsPluginTitle
            // 
            this.label_SettingsPluginTitle.AutoSize = true;
            this.label_SettingsPluginTitle.Location = new System.Drawing.Point(10, 23);
            this.label_SettingsPluginTitle.Name = "label_SettingsPluginTitle";
            this.label_SettingsPluginTitle.Size = new System.Drawing.Size(53, 13);
            this.label_SettingsPluginTitle.TabIndex = 0;
            this.label_SettingsPluginTitle.Text = "Menu title";
            // 
            // textbox_SettingsResolutionQuickActivation
            // 
            this.textbox_SettingsResolutionQuickActivation.Location = new System.Drawing.Point(292, 306);
            this.textbox_SettingsResolutionQuickActivation.MaxLength = 1;
            this.textbox_SettingsResolutionQuickActivation.Name = "textbox_SettingsResolutionQuickActivation";
            this.textbox_SettingsResolutionQuickActivation.Size = new System.Drawing.Size(29, 20);
            this.textbox_SettingsResolutionQuickActivation.TabIndex = 0;
            this.textbox_SettingsResolutionQuickActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsTurnoffQuickActivation
            // 
            this.textbox_SettingsTurnoffQuickActivation.Location = new System.Drawing.Point(292, 279);
            this.textbox_SettingsTurnoffQuickActivation.MaxLength = 1;
            this.textbox_SettingsTurnoffQuickActivation.Name = "textbox_SettingsTurnoffQuickActivation";
            this.textbox_SettingsTurnoffQuickActivation.Size = new System.Drawing.Size(29, 20);
            this.textbox_SettingsTurnoffQuickActivation.TabIndex = 24;
            this.textbox_SettingsTurnoffQuickActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsScreensaverQuickActivation
            // 
            this.textbox_SettingsScreensaverQuickActivation.Location = new System.Drawing.Point(292, 252);
            this.textbox_SettingsScreensaverQuickActivation.MaxLength = 1;
            this.textbox_SettingsScreensaverQuickActivation.Name = "textbox_SettingsScreensaverQuickActivation";
            this.textbox_SettingsScreensaverQuickActivation.Size = new System.Drawing.Size(29, 20);
            this.textbox_SettingsScreensaverQuickActivation.TabIndex = 21;
            this.textbox_SettingsScreensaverQuickActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textbox_SettingsBrightnessQuickActivation
            // 
            this.textbox_SettingsBrightnessQuickActivation.Location = new System.Drawing.Point(292, 225);
            this.textbox_SettingsBrightnessQuickActivation.MaxLength = 1;
            this.textbox_SettingsBrightnessQuickActivation.Name = "textbox_SettingsBrightnessQuickActivation";
            this.textbox_SettingsBrightnessQuickActivation.Size = new System.Drawing.Size(29, 20);
            this.textbox_SettingsBrightnessQuickActivation.TabIndex = 18;
            this.textbox_SettingsBrightnessQuickActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // combobox_SettingsResolutionQuickActivation
            // 
            this.combobox_SettingsResolutionQuickActivation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SettingsResolutionQuickActivation.FormattingEnabled = true;
            this.combobox_SettingsResolutionQuickActivation.Items.AddRange(new object[] {
            "nothing",
            "Blue Button",
            "Green Button",
            "Red Button",
            "Yellow Button",
            "Alphanumeric Key"});
            this.combobox_SettingsResolutionQuickActivation.Location = new System.Drawing.Point(165, 306);
            this.combobox_SettingsResolutionQuickActivation.Name = "combobox_SettingsResolutionQuickActivation";
            this.combobox_SettingsResolutionQuickActivation.Size = new System.Drawing.Size(120, 21);
            this.combobox_SettingsResolutionQuickActivation.TabIndex = 26;
            this.combobox_SettingsResolutionQuickActivation.SelectedIndexChanged += new System.EventHandler(this.combobox_QuickActivation_SelectedIndexChanged);
            // 
            // combobox_SettingsTurnoffQuickActivation
            // 
            this.combobox_SettingsTurnoffQuickActivation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SettingsTurnoffQuickActivation.FormattingEnabled = true;
            this.combobox_SettingsTurnoffQuickActivation.Items.AddRange(new object[] {
            "nothing",
            "Blue Button",
            "Green Button",
            "Red Button",
            "Yellow Button",
            "Alphanumeric Key"});
            this.combobox_SettingsTurnoffQuickActivation.Location = new System.Drawing.Point(165, 279);
            this.combobox_SettingsTurnoffQuickActivation.Name = "combobox_SettingsTurnoffQuickActivation";
            this.combobox_SettingsTurnoffQuickActivation.Size = new System.Drawing.Size(120, 21);
            this.combobox_SettingsTurnoffQuickActivation.TabIndex = 23;
            this.combobox_SettingsTurnoffQuickActivation.SelectedIndexChanged += new System.EventHandler(this.combobox_QuickActivation_SelectedIndexChanged);
            // 
            // combobox_SettingsScreensaverQuickActivation
            // 
            this.combobox_SettingsScreensaverQuickActivation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SettingsScreensaverQuickActivation.FormattingEnabled = true;
            this.combobox_SettingsScreensaverQuickActivation.Items.AddRange(new object[] {
            "nothing",
            "Blue Button",
            "Green Button",
            "Red Button",
            "Yellow Button",
            "Alphanumeric Key"});
            this.combobox_SettingsScreensaverQuickActivation.Location = new System.Drawing.Point(165, 252);
            this.combobox_SettingsScreensaverQuickActivation.Name = "combobox_SettingsScreensaverQuickActivation";
            this.combobox_SettingsScreensaverQuickActivation.Size = new System.Drawing.Size(120, 21);
            this.combobox_SettingsScreensaverQuickActivation.TabIndex = 20;
            this.combobox_SettingsScreensaverQuickActivation.SelectedIndexChanged += new System.EventHandler(this.combobox_QuickActivation_SelectedIndexChanged);
            // 
            // combobox_SettingsTVDeviceType
            // 
            this.combobox_SettingsTVDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SettingsTVDeviceType.FormattingEnabled = true;
            this.combobox_SettingsTVDeviceType.Items.AddRange(new object[] {
            "Samsung SmartTV",
            "undefined"});
            this.combobox_SettingsTVDeviceType.Location = new System.Drawing.Point(165, 137);
            this.combobox_SettingsTVDeviceType.Name = "combobox_SettingsTVDeviceType";
            this.combobox_SettingsTVDeviceType.Size = new System.Drawing.Size(156, 21);
            this.combobox_SettingsTVDeviceType.TabIndex = 6;
            this.combobox_SettingsTVDeviceType.SelectedIndexChanged += new System.EventHandler(this.combobox_TVDeviceType_SelectedIndexChanged);
            // 
            // combobox_SettingsBrightnessQuickActivation
            // 
            this.combobox_SettingsBrightnessQuickActivation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SettingsBrightnessQuickActivation.FormattingEnabled = true;
            this.combobox_SettingsBrightnessQuickActivation.Items.AddRange(new object[] {
            "nothing",
            "Blue Button",
            "Green Button",
            "Red Button",
            "Yellow Button",
            "Alphanumeric Key"});
            this.combobox_SettingsBrightnessQuickActivation.Location = new System.Drawing.Point(165, 225);
            this.combobox_SettingsBrightnessQuickActivation.Name = "combobox_SettingsBrightnessQuickActivation";
            this.combobox_SettingsBrightnessQuickActivation.Size = new System.Drawing.Size(120, 21);
            this.combobox_SettingsBrightnessQuickActivation.TabIndex = 17;
            this.combobox_SettingsBrightnessQuickActivation.SelectedIndexChanged += new System.EventHandler(this.combobox_QuickActivation_SelectedIndexChanged);
            // 
            // label_SettingsResolutionQuickActivation
            // 
            this.label_SettingsResolutionQuickActivation.AutoSize = true;
            this.label_SettingsResolutionQuickActivation.Location = new System.Drawing.Point(27, 309);
            this.label_SettingsResolutionQuickActivation.Name = "label_SettingsResolutionQuickActivation";
            this.label_SettingsResolutionQuickActivation.Size = new System.Drawing.Size(127, 13);
            this.label_SettingsResolutionQuickActivation.TabIndex = 25;
            this.label_SettingsResolutionQuickActivation.Text = "Change display resolution";
            // 
            // label_SettingsScreensaverQuickActivation
            // 
            this.label_SettingsScreensaverQuickActivation.AutoSize = true;
            this.label_SettingsScreensaverQuickActivation.Location = new System.Drawing.Point(27, 255);
            this.label_SettingsScreensaverQuickActivation.Name = "label_SettingsScreensaverQuickActivation";
            this.label_SettingsScreensaverQuickActivation.Size = new System.Drawing.Size(110, 13);
            this.label_SettingsScreensaverQuickActivation.TabIndex = 19;
            this.label_SettingsScreensaverQuickActivation.Text = "Activate screen saver";
            // 
            // label_SettingsTurnoffQuickActivation
            // 
            this.label_SettingsTurnoffQuickActivation.AutoSize = true;
            this.label_SettingsTurnoffQuickActivation.Location = new System.Drawing.Point(27, 282);
            this.label_SettingsTurnoffQuickActivation.Name = "label_SettingsTurnoffQuickActivation";
            this.label_SettingsTurnoffQuickActivation.Size = new System.Drawing.Size(79, 13);
            this.label_SettingsTurnoffQuickActivation.TabIndex = 22;
            this.label_SettingsTurnoffQuickActivation.Text = "Turn off display";
            // 
            // label_SettingsBrighnessQuickActivation
            // 
            this.label_SettingsBrighnessQuickActivation.AutoSize = true;
            this.label_SettingsBrighnessQuickActivation.Location = new System.Drawing.Point(27, 228);
            this.label_SettingsBrighnessQuickActivation.Name = "label_SettingsBrighnessQuickActivation";
            this.label_SettingsBrighnessQuickActivation.Size = new System.Drawing.Size(60, 13);
            this.label_SettingsBrighnessQuickActivation.TabIndex = 16;
            this.label_SettingsBrighnessQuickActivation.Text = "Dim display";
            // 
            // checkbox_MouseActivityDetectionEnabled
            // 
            this.checkbox_MouseActivityDetectionEnabled.AutoSize = true;
            this.checkbox_MouseActivityDetectionEnabled.Location = new System.Drawing.Point(10, 104);
            this.checkbox_MouseActivityDetectionEnabled.Name = "checkbox_MouseActivityDetectionEnabled";
            this.checkbox_MouseActivityDetectionEnabled.Size = new System.Drawing.Size(176, 17);
            this.checkbox_MouseActivityDetectionEnabled.TabIndex = 4;
            this.checkbox_MouseActivityDetectionEnabled.Text = "Ena&ble mouse activity detection";
            this.checkbox_MouseActivityDetectionEnabled.UseVisualStyleBackColor = true;
            // 
            // checkbox_SettingsBackgroundMode
            // 
            this.checkbox_SettingsBackgroundMode.AutoSize = true;
            this.checkbox_SettingsBackgroundMode.Location = new System.Drawing.Point(10, 46);
            this.checkbox_SettingsBackgroundMode.Name = "checkbox_SettingsBackgroundMode";
            this.checkbox_SettingsBackgroundMode.Size = new System.Drawing.Size(148, 17);
            this.checkbox_SettingsBackgroundMode.TabIndex = 2;
            this.checkbox_SettingsBackgroundMode.Text = "&Enable background mode";
            this.checkbox_SettingsBackgroundMode.UseVisualStyleBackColor = true;
            // 
            // checkbox_ExtendedActivityDetectionEnabled
            // 
            this.checkbox_ExtendedActivityDetectionEnabled.AutoSize = true;
            this.checkbox_ExtendedActivityDetectionEnabled.Location = new System.Drawing.Point(10, 81);
            this.checkbox_ExtendedActivityDetectionEnabled.Name = "checkbox_ExtendedActivityDetectionEnabled";
            this.checkbox_ExtendedActivityDetectionEnabled.Size = new System.Drawing.Size(257, 17);
            this.checkbox_ExtendedActivityDetectionEnabled.TabIndex = 3;
            this.checkbox_ExtendedActivityDetectionEnabled.Text = "E&nable extended activity detection (experimental)";
            this.checkbox_ExtendedActivityDetectionEnabled.UseVisualStyleBackColor = true;
            // 
            // checkbox_SettingsQuickActivationEnabled
            // 
            this.checkbox_SettingsQuickActivationEnabled.AutoSize = true;
            this.checkbox_SettingsQuickActivationEnabled.Location = new System.Drawing.Point(10, 200);
            this.checkbox_SettingsQuickActivationEnabled.Name = "checkbox_SettingsQuickActivationEnabled";
            this.checkbox_SettingsQuickActivationEnabled.Size = new System.Drawing.Size(137, 17);
            this.checkbox_SettingsQuickActivationEnabled.TabIndex = 15;
            this.checkbox_SettingsQuickActivationEnabled.Text = "Enab&le quick activation";
            this.checkbox_SettingsQuickActivationEnabled.UseVisualStyleBackColor = true;
            this.checkbox_SettingsQuickActivationEnabled.CheckedChanged += new System.EventHandler(this.checkbox_EnableQuickActivationControl_CheckedChanged);
            // 
            // picturebox_Settings
            // 
            this.picturebox_Settings.Image = global::ScreenControl.Properties.Resources.settings;
            this.picturebox_Settings.Location = new System.Drawing.Point(389, 12);
            this.picturebox_Settings.Name = "picturebox_Settings";
            this.picturebox_Settings.Size = new System.Drawing.Size(64, 64);
            this.picturebox_Settings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturebox_Settings.TabIndex = 8;
            this.picturebox_Settings.TabStop = false;
            // 
            // filebrowser_ResolutionSelectCommandExecutable
            // 
            this.filebrowser_ResolutionSelectCommandExecutable.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
            this.filebrowser_ResolutionSelectCommandExecutable.InitialDirectory = "c:\\";
            this.filebrowser_ResolutionSelectCommandExecutable.Title = "Select executable file";
            // 
            // folderbrowser_DevelopmentScreenshotPath
            // 
            this.folderbrowser_DevelopmentScreenshotPath.Description = "Select directory";
            // 
            // ScreenControlSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 536);
            this.Controls.Add(this.tab_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenControlSetup";
            this.ShowInTaskbar = false;
            this.Text = "<undefined>";
            this.tabPage_About.ResumeLayout(false);
            this.tabPage_About.PerformLayout();
            this.groupbox_AboutDonation.ResumeLayout(false);
            this.groupbox_AboutLicense.ResumeLayout(false);
            this.groupbox_AboutLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_AboutOSI)).EndInit();
            this.groupbox_AboutUpdateCheck.ResumeLayout(false);
            this.groupbox_AboutUpdateCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_AboutIcon)).EndInit();
            this.tab_Main.ResumeLayout(false);
            this.tabPage_ScreenJumpSettings.ResumeLayout(false);
            this.groupbox_ScreenJumpSettings.ResumeLayout(false);
            this.groupbox_ScreenJumpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_ScreenJump)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ScreenJumpTimeout)).EndInit();
            this.tabPage_SpeechSettings.ResumeLayout(false);
            this.groupbox_SpeechSettings.ResumeLayout(false);
            this.groupbox_SpeechSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Speech)).EndInit();
            this.tabPage_PowerSettings.ResumeLayout(false);
            this.groupbox_BrightnessSettings.ResumeLayout(false);
            this.groupbox_BrightnessSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerDefaultLightBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerDefaultDarkBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerTimeoutLightBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PowerTimeoutDarkBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerScreensaverTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerSwitchoffTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerTurnoffTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_PowerBrightnessTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_PowerBrightnessDefaultLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_PowerBrightnessTimeoutLevel)).EndInit();
            this.tabPage_ResolutionSettings.ResumeLayout(false);
            this.groupbox_ResolutionSettings.ResumeLayout(false);
            this.groupbox_ResolutionSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Resolution)).EndInit();
            this.tabPage_DevelopmentSettings.ResumeLayout(false);
            this.groupbox_DevelopmentSettings.ResumeLayout(false);
            this.groupbox_DevelopmentSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Development)).EndInit();
            this.tabPage_Settings.ResumeLayout(false);
            this.groupbox_Settings.ResumeLayout(false);
            this.groupbox_Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_Settings)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
