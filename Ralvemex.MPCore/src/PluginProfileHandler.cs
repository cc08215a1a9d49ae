/*
 * Builds and adjusts descriptor records for a fixed set of MediaPortal plugins. GetPluginProfile
 * maps a plugin number to a PluginProfile. The values come from resource strings, hard-coded core
 * version values per plugin, and helper builders that derive file, image, link and language values
 * from the plugin's internal name. GetPluginShareSettings reads two stored directory overrides
 * from a settings file in the installation directory and redirects the profile's setting and
 * profile directories. The Set and Reset methods write or remove those overrides, flush the
 * settings cache and then re-read through GetPluginShareSettings. PluginProfile is a struct, so
 * every method that changes it returns a new copy that the caller must keep.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Drawing;
using System.IO;

using Ralvemex.OSCore;
using MediaPortal.Profile;
using MediaPortal.Localisation;

namespace Ralvemex.MPCore
{
    #region Handler

    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; each method works only on
    /// its arguments, resource strings and MediaPortalHandler or SystemHandler queries. Overlay
    /// entries in PluginCollection carry the parent number times ten (MailTip 7970, MailTipOverlay
    /// 79700). They appear here only as DialogNumber values, never as switch cases of
    /// GetPluginProfile.
    /// </summary>
    public class PluginProfileHandler
    {
        #region Enumerators

        /// <summary>
        /// MediaPortal Plugin Collection
        /// </summary>
        public enum PluginCollection { SleepControl = 7969, MailTip = 7970, MailTipOverlay = 79700, VolumeControl = 7971, HTPCInfo = 7972, Stocks = 7973, BingImage = 7974, ScreenControl = 7975, RemoteControl = 7976, WorldWeather = 7977, WorldClock = 7978, WorldNews = 7979, MediaTip = 7980, MediaTipOverlay = 79800, WorldPlaces = 7981, WorldPlacesOverlay = 79810, SkinInfo = 7982, PowerControl = 7983, UpdateControl = 7984, VoiceMemo = 7985, Dashboard = 7986, DashboardOverlay = 79860 };

        /// <summary>
        /// MediaPortal Core Collection
        /// </summary>
        public enum CoreCollection { System = 0, MediaPortal = 1, TVServer = 2, HardwareDevice = 3, CommunicationMail = 4, UserInterface = 5, GeoLocationMap = 6 };

        /// <summary>
        /// MediaPortal Plugin Check Result
        /// </summary>
        public enum PluginCheckResult { Ok = 0, WrongCoreVersion = 1, GeneralError = 2, Unknown = 3 };

        #endregion

        #region Structures

        /// <summary>
        /// MediaPortal Plugin Profile
        /// </summary>
        public struct PluginProfile
        {
            /// <summary>
            /// Value of the matching PluginCollection member for a known plugin, or 0 when
            /// GetPluginProfile did not recognise the number.
            /// </summary>
            public int Number;
            public string Name;
            /// <summary>
            /// Key from which GetPluginProfile derives Suffix, SkinFile, ProfileFile,
            /// DialogSkinFile, HoverImage, Language and HelpLink. LoadLanguage also uses it as a
            /// subfolder name under the MediaPortal language directory.
            /// </summary>
            public string NameInternal;
            /// <summary>
            /// For Stocks and VoiceMemo this comes from a different resource than Name; for the
            /// other known plugins it resolves the same resource as Name.
            /// </summary>
            public string Title;
            /// <summary>
            /// Resource format template filled with NameInternal by BuildSuffix; not lower-cased,
            /// unlike the file names.
            /// </summary>
            public string Suffix;
            public string Author;

            /// <summary>
            /// Lower-cased file name produced by BuildSkinFile from NameInternal.
            /// </summary>
            public string SkinFile;

            /// <summary>
            /// Starts as MediaPortalHandler.GetSettingDirectory() for every known plugin.
            /// GetPluginShareSettings swaps it for a stored override when that folder exists, and
            /// sets it to null when it was null or empty on entry.
            /// </summary>
            public string SettingDirectory;
            /// <summary>
            /// Resolved from one shared resource in every known case, so all plugins name the same
            /// setting file inside SettingDirectory.
            /// </summary>
            public string SettingFile;

            /// <summary>
            /// Set only together with ProfileFile. For plugins without a ProfileFile both are null,
            /// and GetPluginShareSettings leaves this field as passed.
            /// </summary>
            public string ProfileDirectory;
            /// <summary>
            /// Lower-cased name from BuildProfileFile. A non-empty value is the condition under
            /// which GetPluginShareSettings and SetPluginShareSettings handle the profile directory
            /// at all.
            /// </summary>
            public string ProfileFile;

            /// <summary>
            /// BuildButtonFocusImage returns an empty string, so this is empty for every known
            /// plugin.
            /// </summary>
            public string ButtonFocusImage;
            /// <summary>
            /// Empty for every known plugin, as BuildButtonNoFocusImage returns an empty string.
            /// </summary>
            public string ButtonNoFocusImage;
            /// <summary>
            /// Lower-cased name formatted from a resource template by BuildHoverImage.
            /// </summary>
            public string HoverImage;

            /// <summary>
            /// Null when LoadLanguage finds no language folder for NameInternal or when the
            /// MediaPortal language fails to load. SetPluginLanguageSettings can replace it later.
            /// </summary>
            public LocalisationProvider Language;

            /// <summary>
            /// A base year from a resource, passed through AppendCurrentYear, so it holds either
            /// that year alone or a range ending in the current year.
            /// </summary>
            public string Year;

            /// <summary>
            /// Overlay number from PluginCollection for MailTip, MediaTip, WorldPlaces and
            /// Dashboard; 0 for every other plugin, marking that no overlay dialog exists.
            /// </summary>
            public int DialogNumber;
            /// <summary>
            /// Lower-cased name from BuildDialogSkinFile. It is set only where DialogNumber is
            /// non-zero and is null otherwise.
            /// </summary>
            public string DialogSkinFile;

            /// <summary>
            /// The seven version fields follow the areas of CoreCollection and are null where
            /// GetPluginProfile assigns no version for that area. SkinInfo leaves all seven null;
            /// every other known plugin sets System and MediaPortal to 1.3.4.0.
            /// </summary>
            public Version SystemCoreVersion;
            public Version MediaPortalCoreVersion;
            public Version TVServerCoreVersion;
            public Version HardwareDeviceCoreVersion;
            public Version CommunicationMailCoreVersion;
            public Version GeoLocationMapCoreVersion;
            public Version UserInterfaceCoreVersion;

            /// <summary>
            /// One shared resource for all known plugins; null for an unknown number.
            /// </summary>
            public string DonationText;
            /// <summary>
            /// Taken from SystemHandler for every known plugin, with nothing specific to the
            /// plugin.
            /// </summary>
            public string DonationLink;
            /// <summary>
            /// NameInternal followed by a resource suffix; see BuildHelpLink.
            /// </summary>
            public string HelpLink;

            /// <summary>
            /// Lower-cased domain, workgroup or machine name from GetSecretKey, whichever is the
            /// first non-empty one. It is therefore the same for every plugin on one machine.
            /// </summary>
            public string SecretKey;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default Construktor
        /// </summary>
        public PluginProfileHandler() { }

        #endregion

        #region Methods

        /// <summary>
        /// Get MediaPortal Plugin Profile
        /// </summary>
        /// <param name="number">plugin number from MediaPortal Plugin Collection</param>
        /// <returns>MediaPortal Plugin Profile</returns>
        public PluginProfile GetPluginProfile(int number)
        {
            // A new struct starts with every reference field null and both ints 0, so any field a
            // branch leaves unassigned keeps those values.
            PluginProfile plugin = new PluginProfile();

            // Casting accepts any int. Numbers that match no case below, including overlay numbers
            // such as 79700, fall to the default branch.
            switch ((PluginCollection)number)
            {
                // SleepControl has no own profile file or dialog. Besides the System, MediaPortal
                // and UserInterface versions it declares TVServer 1.3.0.0.
                case PluginCollection.SleepControl:
                    #region MediaPortal Plugin SleepControl

                    plugin.Number = (int)PluginCollection.SleepControl;
                    plugin.Name = ResourceStrings.ResolveString(1114901107);
                    // NameInternal must be assigned before the lines that follow, because Suffix,
                    // SkinFile, the image names, Language and HelpLink all read it. Moving these
                    // assignments above it would feed null into the builders.
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900999);
                    plugin.Title = ResourceStrings.ResolveString(1114901107);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    // This is the default setting directory; GetPluginShareSettings may later
                    // redirect it to a stored override.
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    // LoadLanguage reads the main MediaPortal settings file and calls
                    // GUILocalizeStrings.Load, so building a profile touches the file system on
                    // each call.
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    // The resource is the plugin's base year. AppendCurrentYear extends it to a
                    // range when the current year is a different one.
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    // 0 together with a null DialogSkinFile marks that this plugin has no overlay
                    // dialog.
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = new Version(1, 3, 0, 0);
                    // Cores this plugin does not list stay null.
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    // Computed anew from system names on each call rather than cached.
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // MailTip keeps its own profile file, initially in the setting directory. It pairs
                // with the MailTipOverlay dialog and declares the CommunicationMail core.
                case PluginCollection.MailTip:
                    #region MediaPortal Plugin MailTip

                    plugin.Number = (int)PluginCollection.MailTip;
                    plugin.Name = ResourceStrings.ResolveString(1114901044);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901044);
                    plugin.Title = ResourceStrings.ResolveString(1114901044);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    // ProfileDirectory starts equal to SettingDirectory. Only a stored override
                    // read by GetPluginShareSettings can separate the two.
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901190));
                    // The overlay number pairs the plugin with the dialog skin file built on the
                    // next line from the same NameInternal.
                    plugin.DialogNumber = (int)PluginCollection.MailTipOverlay;
                    plugin.DialogSkinFile = BuildDialogSkinFile(plugin.NameInternal);
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = new Version(1, 3, 0, 0);
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // VolumeControl has no profile file or dialog and declares the HardwareDevice
                // core.
                case PluginCollection.VolumeControl:
                    #region MediaPortal Plugin VolumeControl

                    plugin.Number = (int)PluginCollection.VolumeControl;
                    plugin.Name = ResourceStrings.ResolveString(1114901203);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901222);
                    plugin.Title = ResourceStrings.ResolveString(1114901203);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = new Version(1, 3, 0, 0);
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // For Stocks, Title comes from a different resource than Name and NameInternal. It
                // has a profile file but no dialog, and declares only the System, MediaPortal and
                // UserInterface cores.
                case PluginCollection.Stocks:
                    #region MediaPortal Plugin Stocks

                    plugin.Number = (int)PluginCollection.Stocks;
                    plugin.Name = ResourceStrings.ResolveString(1114901130);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901130);
                    plugin.Title = ResourceStrings.ResolveString(1114901125);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // HTPCInfo is the only plugin declaring both the TVServer and HardwareDevice
                // cores; it has no profile file or dialog.
                case PluginCollection.HTPCInfo:
                    #region MediaPortal Plugin HTPCInfo

                    plugin.Number = (int)PluginCollection.HTPCInfo;
                    plugin.Name = ResourceStrings.ResolveString(1114901166);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901182);
                    plugin.Title = ResourceStrings.ResolveString(1114901166);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = new Version(1, 3, 0, 0);
                    plugin.HardwareDeviceCoreVersion = new Version(1, 3, 0, 0);
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // BingImage has no profile file, dialog or extra core. Its base year resource is
                // the one WorldNews uses as well.
                case PluginCollection.BingImage:
                    #region MediaPortal Plugin BingImage

                    plugin.Number = (int)PluginCollection.BingImage;
                    plugin.Name = ResourceStrings.ResolveString(1114901327);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901342);
                    plugin.Title = ResourceStrings.ResolveString(1114901327);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901358));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // ScreenControl declares the HardwareDevice core and has no profile file or
                // dialog.
                case PluginCollection.ScreenControl:
                    #region MediaPortal Plugin ScreenControl

                    plugin.Number = (int)PluginCollection.ScreenControl;
                    plugin.Name = ResourceStrings.ResolveString(1114901371);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901262);
                    plugin.Title = ResourceStrings.ResolveString(1114901371);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = new Version(1, 3, 0, 0);
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // RemoteControl has a profile file and declares the HardwareDevice core; its base
                // year comes from a resource of its own.
                case PluginCollection.RemoteControl:
                    #region MediaPortal Plugin RemoteControl

                    plugin.Number = (int)PluginCollection.RemoteControl;
                    plugin.Name = ResourceStrings.ResolveString(1114901266);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901285);
                    plugin.Title = ResourceStrings.ResolveString(1114901266);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901449));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = new Version(1, 3, 0, 0);
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // WorldWeather has a profile file and declares GeoLocationMap 1.0.1.0.
                case PluginCollection.WorldWeather:
                    #region MediaPortal Plugin WorldWeather

                    plugin.Number = (int)PluginCollection.WorldWeather;
                    plugin.Name = ResourceStrings.ResolveString(1114901446);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901482);
                    plugin.Title = ResourceStrings.ResolveString(1114901446);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901503));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = new Version(1, 0, 1, 0);
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // WorldClock has a profile file, no dialog and no core beyond System, MediaPortal
                // and UserInterface.
                case PluginCollection.WorldClock:
                    #region MediaPortal Plugin WorldClock

                    plugin.Number = (int)PluginCollection.WorldClock;
                    plugin.Name = ResourceStrings.ResolveString(1114901492);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901402);
                    plugin.Title = ResourceStrings.ResolveString(1114901492);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901055));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // WorldNews has a profile file, no dialog and no extra core.
                case PluginCollection.WorldNews:
                    #region MediaPortal Plugin WorldNews

                    plugin.Number = (int)PluginCollection.WorldNews;
                    plugin.Name = ResourceStrings.ResolveString(1114901417);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114901432);
                    plugin.Title = ResourceStrings.ResolveString(1114901417);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901358));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // For MediaTip, one resource supplies Name, NameInternal and Title. It has a
                // profile file and the MediaTipOverlay dialog.
                case PluginCollection.MediaTip:
                    #region MediaPortal Plugin MediaTip

                    plugin.Number = (int)PluginCollection.MediaTip;
                    plugin.Name = ResourceStrings.ResolveString(1114900552);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900552);
                    plugin.Title = ResourceStrings.ResolveString(1114900552);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900569));
                    plugin.DialogNumber = (int)PluginCollection.MediaTipOverlay;
                    plugin.DialogSkinFile = BuildDialogSkinFile(plugin.NameInternal);
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // WorldPlaces has a profile file and the WorldPlacesOverlay dialog, and declares
                // GeoLocationMap 1.0.1.0.
                case PluginCollection.WorldPlaces:
                    #region MediaPortal Plugin WorldPlaces

                    plugin.Number = (int)PluginCollection.WorldPlaces;
                    plugin.Name = ResourceStrings.ResolveString(1114900566);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900603);
                    plugin.Title = ResourceStrings.ResolveString(1114900566);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900489));
                    plugin.DialogNumber = (int)PluginCollection.WorldPlacesOverlay;
                    plugin.DialogSkinFile = BuildDialogSkinFile(plugin.NameInternal);
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = new Version(1, 0, 1, 0);
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // SkinInfo is the only known plugin with every core version left null. It has no
                // profile file or dialog.
                case PluginCollection.SkinInfo:
                    #region MediaPortal Plugin SkinInfo

                    plugin.Number = (int)PluginCollection.SkinInfo;
                    plugin.Name = ResourceStrings.ResolveString(1114900486);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900486);
                    plugin.Title = ResourceStrings.ResolveString(1114900486);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900569));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    // With all seven version fields null, nothing in this profile ties the plugin
                    // to any core release.
                    plugin.SystemCoreVersion = null;
                    plugin.MediaPortalCoreVersion = null;
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = null;
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // PowerControl has no profile file, dialog or extra core.
                case PluginCollection.PowerControl:
                    #region MediaPortal Plugin PowerControl

                    plugin.Number = (int)PluginCollection.PowerControl;
                    plugin.Name = ResourceStrings.ResolveString(1114900503);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900539);
                    plugin.Title = ResourceStrings.ResolveString(1114900503);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900569));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // UpdateControl has no profile file, dialog or extra core; Name and NameInternal
                // come from different resources.
                case PluginCollection.UpdateControl:
                    #region MediaPortal Plugin UpdateControl

                    plugin.Number = (int)PluginCollection.UpdateControl;
                    plugin.Name = ResourceStrings.ResolveString(1114900680);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900691);
                    plugin.Title = ResourceStrings.ResolveString(1114900680);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900569));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // For VoiceMemo, Title differs from Name. It has a profile file and declares both
                // the HardwareDevice and CommunicationMail cores.
                case PluginCollection.VoiceMemo:
                    #region MediaPortal Plugin VoiceMemo

                    plugin.Number = (int)PluginCollection.VoiceMemo;
                    plugin.Name = ResourceStrings.ResolveString(1114900711);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900711);
                    plugin.Title = ResourceStrings.ResolveString(1114900727);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.ProfileFile = BuildProfileFile(plugin.NameInternal);
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114901503));
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = new Version(1, 3, 0, 0);
                    plugin.CommunicationMailCoreVersion = new Version(1, 3, 0, 0);
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // Dashboard has no profile file but has the DashboardOverlay dialog, so
                // DialogSkinFile is built even though ProfileFile is null.
                case PluginCollection.Dashboard:
                    #region MediaPortal Plugin Dashboard

                    plugin.Number = (int)PluginCollection.Dashboard;
                    plugin.Name = ResourceStrings.ResolveString(1114900614);
                    plugin.NameInternal = ResourceStrings.ResolveString(1114900614);
                    plugin.Title = ResourceStrings.ResolveString(1114900614);
                    plugin.Suffix = BuildSuffix(plugin.NameInternal);
                    plugin.Author = ResourceStrings.ResolveString(1114901012);
                    plugin.SkinFile = BuildSkinFile(plugin.NameInternal);
                    plugin.SettingDirectory = MediaPortalHandler.GetSettingDirectory();
                    plugin.SettingFile = ResourceStrings.ResolveString(1114899225);
                    plugin.ProfileDirectory = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = BuildButtonFocusImage(plugin.NameInternal);
                    plugin.ButtonNoFocusImage = BuildButtonNoFocusImage(plugin.NameInternal);
                    plugin.HoverImage = BuildHoverImage(plugin.NameInternal);
                    plugin.Language = LoadLanguage(plugin.NameInternal);
                    plugin.Year = AppendCurrentYear(ResourceStrings.ResolveString(1114900569));
                    plugin.DialogNumber = (int)PluginCollection.DashboardOverlay;
                    plugin.DialogSkinFile = BuildDialogSkinFile(plugin.NameInternal);
                    plugin.SystemCoreVersion = new Version(1, 3, 4, 0);
                    plugin.MediaPortalCoreVersion = new Version(1, 3, 4, 0);
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = new Version(1, 3, 11, 0);
                    plugin.DonationText = GetDonationText();
                    plugin.DonationLink = GetDonationLink();
                    plugin.HelpLink = BuildHelpLink(plugin.NameInternal);
                    plugin.SecretKey = GetSecretKey();

                    #endregion
                    break;
                // An unknown number gives a profile with Number 0 and all references null.
                // SettingDirectory and ProfileDirectory are not assigned here but are already null
                // from the new struct. Callers can recognise this result by Number being 0.
                default:
                    #region MediaPortal Plugin Unknown

                    plugin.Number = 0;
                    plugin.Name = null;
                    plugin.NameInternal = null;
                    plugin.Title = null;
                    plugin.Suffix = null;
                    plugin.Author = null;
                    plugin.SkinFile = null;
                    plugin.SettingFile = null;
                    plugin.ProfileFile = null;
                    plugin.ButtonFocusImage = null;
                    plugin.ButtonNoFocusImage = null;
                    plugin.HoverImage = null;
                    plugin.Language = null;
                    plugin.Year = null;
                    plugin.DialogNumber = 0;
                    plugin.DialogSkinFile = null;
                    plugin.SystemCoreVersion = null;
                    plugin.MediaPortalCoreVersion = null;
                    plugin.TVServerCoreVersion = null;
                    plugin.HardwareDeviceCoreVersion = null;
                    plugin.CommunicationMailCoreVersion = null;
                    plugin.GeoLocationMapCoreVersion = null;
                    plugin.UserInterfaceCoreVersion = null;
                    plugin.DonationText = null;
                    plugin.DonationLink = null;
                    plugin.HelpLink = null;
                    plugin.SecretKey = null;

                    #endregion
                    break;
            }

            // Returned by value, so the caller receives its own copy.
            return plugin;
        }

        /// <summary>
        /// Get MediaPortal Plugin Share Settings
        /// </summary>
        /// <param name="profile">MediaPortal Plugin Profile</param>
        /// <returns>MediaPortal Plugin Profile</returns>
        public PluginProfile GetPluginShareSettings(PluginProfile profile)
        {
            // The empty defaults stand when the settings file has no entry. That sends both
            // directories down the fallback branches below.
            string strSettingDirectory = string.Empty;
            string strProfileDirectory = string.Empty;

            // The settings file is named by a resource and sits in the MediaPortal installation
            // directory, not in the setting directory. The reader is disposed as soon as both
            // values are read.
            using (Settings xmlreader = new Settings(Path.Combine(MediaPortalHandler.GetInstallationDirectory(), ResourceStrings.ResolveString(1114900630))))
            {
                // Each read passes the profile, a resource key and an empty default to
                // MediaPortalHandler.
                strSettingDirectory = MediaPortalHandler.GetSettingAsString(xmlreader, profile, ResourceStrings.ResolveString(1114900665), string.Empty);
                strProfileDirectory = MediaPortalHandler.GetSettingAsString(xmlreader, profile, ResourceStrings.ResolveString(1114900810), string.Empty);
            }

            // An override counts only when it is non-empty and the folder exists at the time of
            // the call; a stored path to a removed folder is ignored.
            if (!string.IsNullOrEmpty(strSettingDirectory) && Directory.Exists(strSettingDirectory))
            {
                // A profile whose SettingDirectory was null or empty on entry stays null even when
                // an override exists. Clearing the field before the call therefore keeps it null
                // whatever is stored.
                profile.SettingDirectory = !string.IsNullOrEmpty(profile.SettingDirectory) ? strSettingDirectory : null;
            }
            else
            {
                // Without a usable override the field returns to the default setting directory,
                // undoing any earlier redirect held in the copy that was passed in.
                profile.SettingDirectory = !string.IsNullOrEmpty(profile.SettingDirectory) ? MediaPortalHandler.GetSettingDirectory() : null;
            }

            // Plugins without a ProfileFile, such as SleepControl, skip this block, so their
            // ProfileDirectory stays as passed, which is null for profiles built by
            // GetPluginProfile.
            if (!string.IsNullOrEmpty(profile.ProfileFile))
            {
                // The same rules as for the setting directory apply: non-empty, existing override
                // first.
                if (!string.IsNullOrEmpty(strProfileDirectory) && Directory.Exists(strProfileDirectory))
                {
                    // A null or empty ProfileDirectory on entry stays null, mirroring the
                    // SettingDirectory rule above.
                    profile.ProfileDirectory = !string.IsNullOrEmpty(profile.ProfileDirectory) ? strProfileDirectory : null;
                }
                else
                {
                    // The fallback for the profile directory is also the default setting
                    // directory, matching how GetPluginProfile first sets it.
                    profile.ProfileDirectory = !string.IsNullOrEmpty(profile.ProfileDirectory) ? MediaPortalHandler.GetSettingDirectory() : null;
                }
            }

            // The parameter is a struct copy, so the caller must keep this return value to see the
            // changes.
            return profile;
        }

        /// <summary>
        /// Set MediaPortal Plugin Share Settings
        /// </summary>
        /// <param name="profile">MediaPortal Plugin Profile</param>
        /// <param name="directory">settings content</param>
        /// <returns>MediaPortal Plugin Profile</returns>
        public PluginProfile SetPluginShareSettings(PluginProfile profile, string directory)
        {
            // Opens the same installation-directory settings file that GetPluginShareSettings
            // reads.
            using (Settings xmlwriter = new Settings(Path.Combine(MediaPortalHandler.GetInstallationDirectory(), ResourceStrings.ResolveString(1114900630))))
            {
                // Setting
                MediaPortalHandler.SetSettingAsString(xmlwriter, profile, ResourceStrings.ResolveString(1114900665), directory);

                // Profile
                if (!string.IsNullOrEmpty(profile.ProfileFile) && Directory.Exists(directory))
                {
                    // The profile override is written only for plugins with a ProfileFile and only
                    // when the directory exists. The setting override above is written without an
                    // existence check, and GetPluginShareSettings ignores it while the folder does
                    // not exist.
                    MediaPortalHandler.SetSettingAsString(xmlwriter, profile, ResourceStrings.ResolveString(1114900810), directory);
                }
            }

            // Flushes the Settings cache after the writer has been disposed and before the values
            // are read back.
            Settings.SaveCache();

            // Re-reading applies the same emptiness and existence rules, so the returned profile
            // shows the directories that will be used, not simply the directory passed in.
            return GetPluginShareSettings(profile);
        }

        /// <summary>
        /// Reset MediaPortal Plugin Share Settings
        /// </summary>
        /// <param name="profile">MediaPortal Plugin Profile</param>
        /// <returns>MediaPortal Plugin Profile</returns>
        public PluginProfile ResetPluginShareSettings(PluginProfile profile)
        {
            // Removes both overrides for this profile from the installation-directory settings
            // file, whether or not they were set.
            using (Settings xmlwriter = new Settings(Path.Combine(MediaPortalHandler.GetInstallationDirectory(), ResourceStrings.ResolveString(1114900630))))
            {
                // Setting
                MediaPortalHandler.RemoveSetting(xmlwriter, profile, ResourceStrings.ResolveString(1114900665));

                // Profile
                MediaPortalHandler.RemoveSetting(xmlwriter, profile, ResourceStrings.ResolveString(1114900810));
            }

            // Flushes the removals before the re-read below.
            Settings.SaveCache();

            // With no stored entries, the re-read falls back to
            // MediaPortalHandler.GetSettingDirectory() for each directory that was non-empty on
            // entry.
            return GetPluginShareSettings(profile);
        }

        /// <summary>
        /// Set MediaPortal Plugin Language Settings
        /// </summary>
        /// <param name="profile">MediaPortal Plugin Profile</param>
        /// <param name="language">MediaPortal Localisation Language</param>
        /// <returns>MediaPortal Plugin Profile</returns>
        public PluginProfile SetPluginLanguageSettings(PluginProfile profile, LocalisationProvider language = null)
        {
            // A null argument reloads the language from NameInternal through LoadLanguage, which
            // can itself return null. Any other provider is stored as given.
            profile.Language = (language == null) ? LoadLanguage(profile.NameInternal) : language;
            return profile;
        }

        #region Procedures

        /// <summary>
        /// Get MediaPortal Plugin Suffix
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>plugin suffix</returns>
        internal string BuildSuffix(string similarname) { return string.Format(ResourceStrings.ResolveString(1114900827), similarname); }

        /// <summary>
        /// Get MediaPortal Plugin Profile File
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>profile file name</returns>
        internal string BuildProfileFile(string similarname) { return string.Format(ResourceStrings.ResolveString(1114900823), similarname).ToLower(); }

        /// <summary>
        /// Get MediaPortal Plugin Skin File
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>skin file name</returns>
        internal string BuildSkinFile(string similarname) { return string.Format(ResourceStrings.ResolveString(1114900823), similarname).ToLower(); }

        /// <summary>
        /// Get MediaPortal Plugin Dialog Skin File
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>dialog skin file name</returns>
        internal string BuildDialogSkinFile(string similarname) { return string.Format(ResourceStrings.ResolveString(1114900833), similarname).ToLower(); }

        /// <summary>
        /// Get MediaPortal Plugin Language
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>plugin language dictionary</returns>
        internal LocalisationProvider LoadLanguage(string similarname)
        {
            // The plugin's language folder is the MediaPortal language directory plus
            // NameInternal. A null name throws in Path.Combine, which the unknown-plugin profile
            // would trigger if passed to SetPluginLanguageSettings.
            string strPath = Path.Combine(MediaPortalHandler.GetLanguageDirectory(), similarname);

            // Without that folder no provider is built and null is returned at the end.
            if (Directory.Exists(strPath))
            {
                // Reads the chosen language from the main MediaPortal settings file in the setting
                // directory, using a resource default when the entry is absent.
                Settings xmlreader = new Settings(Path.Combine(MediaPortalHandler.GetSettingDirectory(), ResourceStrings.ResolveString(1114899225)));
                string strLanguage = xmlreader.GetValueAsString(ResourceStrings.ResolveString(1114898669), ResourceStrings.ResolveString(1114898683), ResourceStrings.ResolveString(1114898676));
                // The culture name comes from the stored language; if that value is empty, the
                // current GUI language is used instead.
                string strCountry = !string.IsNullOrEmpty(strLanguage) ? MediaPortal.GUI.Library.GUILocalizeStrings.GetCultureName(strLanguage) : MediaPortal.GUI.Library.GUILocalizeStrings.CurrentLanguage();
                // Disposed explicitly because this reader is not in a using block; it is released
                // before GUILocalizeStrings.Load runs.
                xmlreader.Dispose();

                // If the MediaPortal language fails to load, the whole plugin language is null,
                // even though the plugin's folder exists.
                if (!MediaPortal.GUI.Library.GUILocalizeStrings.Load(strLanguage))
                {
                    return null;
                }
                else
                {
                    // The provider is built from the plugin folder and the culture name found
                    // above.
                    return new LocalisationProvider(strPath, strCountry);
                }
            }

            return null;
        }

        /// <summary>
        /// Get MediaPortal Plugin Default Button Focus Image
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>empty string</returns>
        internal string BuildButtonFocusImage(string similarname) { return string.Empty; }

        /// <summary>
        /// Get MediaPortal Plugin Default Button No Focus Image
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>empty string</returns>
        internal string BuildButtonNoFocusImage(string similarname) { return string.Empty; }

        /// <summary>
        /// Get MediaPortal Plugin Default Hover Image
        /// </summary>
        /// <param name="similarname">similar name</param>
        /// <returns>hover image name</returns>
        internal string BuildHoverImage(string similarname) { return string.Format(ResourceStrings.ResolveString(1114900852), similarname).ToLower(); }

        /// <summary>
        /// Get MediaPortal Plugin Year
        /// </summary>
        /// <param name="strYear">year to compare</param>
        /// <returns>Plugin Year, extended by the current year if different</returns>
        internal string AppendCurrentYear(string strYear)
        {
            // The comparison is against the current year as invariant-culture text, so only an
            // exact string match counts; a null strYear never matches.
            if (strYear == DateTime.Now.Year.ToString(CultureInfo.InvariantCulture))
            {
                // When the base year equals the current year, it is returned alone with no range.
                return strYear;
            }

            // Otherwise the result is the base year, a resource separator and the current year:
            // base Y with current year C gives Y, separator, C. A null strYear leaves just the
            // separator and the year.
            return string.Format("{0}{1}{2}", strYear, ResourceStrings.ResolveString(1114900760), DateTime.Now.Year);
        }

        /// <summary>
        /// Get MediaPortal Donation Text
        /// </summary>
        /// <returns>Plugin Donation Text</returns>
        internal string GetDonationText() { return ResourceStrings.ResolveString(1114900752); }

        /// <summary>
        /// Get MediaPortal Donation Link
        /// </summary>
        /// <returns>Plugin Donation Link</returns>
        internal string GetDonationLink() { return SystemHandler.GetPayPalDonationURL(); }

        /// <summary>
        /// Get MediaPortal Help Link
        /// </summary>
        /// <param name="NameInternal">internal Plugin name</param>
        /// <returns>Plugin Help Link</returns>
        internal string BuildHelpLink(string NameInternal) { return NameInternal + ResourceStrings.ResolveString(1114900903); }

        /// <summary>
        /// Get MediaPortal Plugin Secret Key
        /// </summary>
        /// <returns>secret key</returns>
        internal string GetSecretKey()
        {
            // All three names are fetched on every call, even when the domain ends up being used.
            string strDomain = SystemHandler.GetDomainName();
            string strWorkgroup = SystemHandler.GetWorkgroupName();
            string strComputer = SystemHandler.GetSystemMachineName();

            // Precedence is domain, then workgroup, then machine name; the first non-empty one is
            // lower-cased and returned.
            if (string.IsNullOrEmpty(strDomain))
            {
                if (string.IsNullOrEmpty(strWorkgroup))
                {
                    // Reached only when both the domain and the workgroup are null or empty.
                    return strComputer.ToLower();
                }

                return strWorkgroup.ToLower();
            }

            return strDomain.ToLower();
        }

        #endregion

        /// <summary>
        /// Checks only the span between the smallest and largest PluginCollection values, 7969
        /// (SleepControl) and 79860 (DashboardOverlay), inclusive. A number inside that span that
        /// names no member, such as 8000, also returns true, and GetPluginProfile answers such a
        /// number with its empty profile.
        /// </summary>
        internal static bool IsValidPluginNumber(int pluginnumber) { return pluginnumber >= (int)Enum.GetValues(typeof(PluginCollection)).Cast<PluginCollection>().Min() && pluginnumber <= (int)Enum.GetValues(typeof(PluginCollection)).Cast<PluginCollection>().Max(); }

        #endregion
    }

    #endregion
}
