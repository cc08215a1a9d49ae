using Ralvemex.OSCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

#pragma warning disable 618

namespace Ralvemex.MPCore
{
    /// <summary>
    /// Helper class for Plugin Updates
    /// </summary>
    public class PluginUpdateHandler
    {
        #region Fields - Internal

        /// <summary>
        /// Installed Plugin Profile Data
        /// </summary>
        internal PluginUpdateInfo installedPlugin;

        /// <summary>
        /// Update Profile Data
        /// </summary>
        internal PluginUpdateInfo updateInfo;

        /// <summary>
        /// Background worker to perform plugin update search
        /// </summary>
        internal BackgroundWorker updateWorker;

        #endregion Fields - Internal

        #region Fields - Private

        /// <summary>
        /// Plugin Update eventhandler to send notification background update search is finished
        /// </summary>
        private EventHandler onUpdateSearchFinishedHandler;

        /// <summary>
        /// Plugin Update result that a new version of the plugin is available
        /// </summary>
        private bool pluginUpdateAvailable;

        /// <summary>
        /// Plugin Update result that the running version of MediaPortal supports the new version of the plugin
        /// </summary>
        private bool pluginUpdateSupported;

        /// <summary>
        /// Plugin Update notification message
        /// </summary>
        private string pluginUpdateNotification;

        /// <summary>
        /// Plugin update log enabled used by SetLogMessage()
        /// </summary>
        private bool pluginUpdateLogEnabled;

        /// <summary>
        /// Plugin update log level used by SetLogMessage()
        /// </summary>
        private MediaPortalHandler.LogLevel pluginUpdateLogLevel;

        #endregion Fields - Private

        #region Constructors

        /// <summary>
        /// Create an instance of the PluginUpdateHandler
        /// </summary>
        /// <param name="updateAssembly">Assambly instance of the plugin</param>
        /// <param name="profile">PluginProfile instance of the plugin</param>
        public PluginUpdateHandler(Assembly updateAssembly, PluginProfileHandler.PluginProfile profile)
        {
            // PluginUpdateHandler Events
            this.onUpdateSearchFinishedHandler = delegate { };

            // PluginUpdateHandler Default Actions
            InitializeState(updateAssembly, profile, true);
        }

        /// <summary>
        /// Create an instance of the PluginUpdateHandler
        /// </summary>
        /// <param name="updateAssembly">Assambly instance of the plugin</param>
        /// <param name="profile">PluginProfile instance of the plugin</param>
        /// <param name="logEnabled">Enable Log Message output for automated update search</param>
        public PluginUpdateHandler(Assembly updateAssembly, PluginProfileHandler.PluginProfile profile, bool logEnabled)
        {
            // PluginUpdateHandler Events
            this.onUpdateSearchFinishedHandler = delegate { };

            // PluginUpdateHandler Default Actions
            InitializeState(updateAssembly, profile, logEnabled);
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Flag to indicate a new version of the plugin is available
        /// </summary>
        public bool PluginUpdateAvailable
        {
            get { return this.pluginUpdateAvailable; }
        }

        /// <summary>
        /// Set flag to indicate a new version of the plugin is available
        /// </summary>
        /// <param name="available">New version available</param>
        internal void SetUpdateAvailable(bool available)
        {
            this.pluginUpdateAvailable = available;
        }

        /// <summary>
        /// Flag to indicate that MediaPortals release version supports new version of the plugin
        /// </summary>
        public bool PluginUpdateSupported
        {
            get { return this.pluginUpdateSupported; }
        }

        /// <summary>
        /// Set flag to indicate that MediaPortals release version supports new version of the plugin
        /// </summary>
        /// <param name="supported">New version supported</param>
        internal void SetUpdateSupported(bool supported)
        {
            this.pluginUpdateSupported = supported;
        }

        /// <summary>
        /// Plugin version number of new version provided by plugin profile
        /// </summary>
        public Version PluginUpdateVersion
        {
            // Null until a search has read a server version.
            get { return this.updateInfo.Version; }
        }

        /// <summary>
        /// Minimum MediaPortal runtime version number of new version provided by plugin profile
        /// </summary>
        public Version PluginUpdateRuntimeVersion
        {
            // Null until a search has read a runtime requirement.
            get { return this.updateInfo.RuntimeVersion; }
        }

        /// <summary>
        /// Package comment of new package provided by plugin profile
        /// </summary>
        public string PluginUpdateComment
        {
            // Null before a search; empty when the server sent no comment.
            get { return this.updateInfo.Comment; }
        }

        /// <summary>
        /// Plugin update check notification message.
        /// </summary>
        public string PluginUpdateNotification
        {
            // Null until the first search completes; empty when the plugin is current.
            get { return this.pluginUpdateNotification; }
        }

        /// <summary>
        /// Set plugin update check notification message.
        /// </summary>
        /// <param name="notification">Notification message</param>
        internal void SetNotification(string notification)
        {
            this.pluginUpdateNotification = notification;
        }

        /// <summary>
        /// Flag to enable MediaPortal log message output for automated update search
        /// </summary>
        public bool PluginUpdateLogEnabled
        {
            get { return this.pluginUpdateLogEnabled; }
            // Read at each WriteLog call, so toggling it mid-search affects later messages.
            set { this.pluginUpdateLogEnabled = value; }
        }

        /// <summary>
        /// MediaPortals Log level
        /// </summary>
        public MediaPortalHandler.LogLevel PluginUpdateLogLevel
        {
            get { return this.pluginUpdateLogLevel; }
            set { this.pluginUpdateLogLevel = value; }
        }

        #endregion Public Properties

        #region Events

        /// <summary>
        /// Update Search finished
        /// </summary>
        public event EventHandler SearchPluginUpdateFinished
        {
            // The backing delegate starts as an empty delegate, so raising it without subscribers
            // never throws.
            add { this.onUpdateSearchFinishedHandler += value; }
            remove { this.onUpdateSearchFinishedHandler -= value; }
        }

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Search Updates for Plugin on Server
        /// </summary>
        /// <returns>Flag indicating executed request on server</returns>
        public bool SearchPluginUpdate()
        {
            // The search only starts with network access, a known assembly version and a named
            // profile; otherwise nothing runs, no finished event is raised, and false is returned.
            if (SystemHandler.IsInternetAvailable() && (this.installedPlugin.Version != null) && !string.IsNullOrEmpty(this.installedPlugin.Profile.Name))
            {
                // Background Worker for Plugin Update Request
                updateWorker = new BackgroundWorker();
                // DoWork runs on a pool thread, so DownloadUpdateInfo writes the result fields off
                // the caller's thread; RunWorkerCompleted is raised on the thread that started the
                // worker when it has a synchronization context.
                updateWorker.DoWork += new DoWorkEventHandler(DownloadUpdateInfo);
                updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSearchCompleted);

                // Execute Background Worker
                if (updateWorker != null) updateWorker.RunWorkerAsync();

                // True only means the request was queued; the result arrives later through
                // SearchPluginUpdateFinished.
                return true;
            }

            return false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Initialize PluginUpdateHandler Class
        /// </summary>
        /// <param name="updateAssembly">Assembly instance to be updated</param>
        /// <param name="profile">Profile data of PluginUpdateHandler instance</param>
        /// <param name="logEnabled">Enable Log Message output for automated update search</param>
        internal void InitializeState(Assembly updateAssembly, PluginProfileHandler.PluginProfile profile, bool logEnabled)
        {
            // Clear update info
            this.installedPlugin = new PluginUpdateInfo();
            // Both records are reset on every initialization so values from an earlier search
            // never leak into a new one.
            this.updateInfo = new PluginUpdateInfo();

            // Copy Plugin Profile Data
            if (updateAssembly != null)
            {
                // Profile and version stay default when no assembly is given, so
                // SearchPluginUpdate then refuses to run because Version is null.
                this.installedPlugin.Profile = profile;

                this.installedPlugin.Version = updateAssembly.GetName().Version;
            }

            // Initialize Plugin Log
            this.PluginUpdateLogEnabled = logEnabled;
            // Information is the default level; callers may change it afterwards through the
            // property.
            this.PluginUpdateLogLevel = MediaPortalHandler.LogLevel.Information;

            // Reset Update Search Information
            SetUpdateAvailable(false);
            // Starting as false means readers see "no update, not supported" until a search
            // completes.
            SetUpdateSupported(false);
        }

        /// <summary>
        /// Id to PluginStatus enum mapping
        /// </summary>
        /// <param name="id">id to get status for</param>
        /// <returns>enum PluginStatus</returns>
        internal PluginStatus FindPluginStatus(string id)
        {
            // int.Parse throws on a non-numeric or out-of-range id; the exception escapes to the
            // DoWork catch, which logs a protocol failure and leaves updateInfo partly filled. An
            // id that parses but matches no member, e.g. "7", maps to Unknown.
            return Enum.GetValues(typeof(PluginStatus)).Cast<PluginStatus>().Where(p => (int)p == int.Parse(id)).DefaultIfEmpty(PluginStatus.Unknown).First();
        }

        /// <summary>
        /// BackgroundWorker DoWork for Plugin Update Search
        /// </summary>
        /// <param name="sender">Event Info</param>
        /// <param name="e">Event Args</param>
        internal void DownloadUpdateInfo(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Load Update Profile
                SystemHandler.WebTimeoutClient web = new SystemHandler.WebTimeoutClient();
                web.Timeout = SystemHandler.webTimeout;
                web.Proxy = SystemHandler.webProxyAddress;
                web.Credentials = SystemHandler.webProxyCredentials;
                // The whole response is buffered in memory before parsing; web.Dispose below is
                // skipped when any step throws.
                MemoryStream stream = new MemoryStream(web.DownloadData(MediaPortalHandler.ProtocolAddress));
                XmlTextReader reader = new XmlTextReader(stream);
                // Clearing the resolver stops the reader from fetching external DTDs or entities
                // named in the downloaded document.
                reader.XmlResolver = null;
                XDocument update = XDocument.Load(reader);

                // Retrieve Update Profile
                IEnumerable<XElement> elements = update.Descendants(MediaPortalHandler.ProtocolSection).Where(r =>
                {
                    XElement number = r.Element(MediaPortalHandler.ProtocolPackageNumber);
                    // Section numbers are matched as invariant-culture text, so formatting must
                    // agree exactly with the server value; a server value with leading zeros or
                    // spaces never matches.
                    return number != null && number.Value == this.installedPlugin.Profile.Number.ToString(System.Globalization.CultureInfo.InvariantCulture);
                });

                // Get Upgrade Package
                IEnumerable<XElement> package =
                    from p in elements
                    select p;

                // Retrieve Upgrade Version
                var upgrade = package.ElementAt(0);
                var upgradei = upgrade.Element(MediaPortalHandler.ProtocolSectionID);
                var upgraded = upgrade.Element(MediaPortalHandler.ProtocolVersioning);
                var upgradev = upgrade.Element(MediaPortalHandler.ProtocolRevisionNumber);
                var upgrader = upgrade.Element(MediaPortalHandler.ProtocolStatusNumber);
                var upgradec = upgrade.Element(MediaPortalHandler.ProtocolCommentText);

                // Extract Plugin Update Information
                if (upgradei != null && upgraded != null && upgradev != null)
                { 
                    // Extract Plugin Update Information
                    this.updateInfo.Version = SystemHandler.ConvertVersion(upgraded.Value);
                    this.updateInfo.RuntimeVersion  = SystemHandler.ConvertVersion(upgradev.Value);

                    // Extract Release Status
                    this.updateInfo.Status = (upgrader != null) ? FindPluginStatus(upgrader.Value) : PluginStatus.Unknown;

                    // Extract Comment
                    this.updateInfo.Comment = (upgradec != null) ? upgradec.Value : string.Empty;

                    // Check Upgrade Version
                    SetUpdateAvailable((this.updateInfo.Version != null) && (this.updateInfo.Version > this.installedPlugin.Version));
                    // RuntimeVersion may be null when the server value cannot be converted;
                    // Version's >= operator treats any non-null left side as greater than null, so
                    // a missing runtime requirement counts as supported.
                    SetUpdateSupported((MediaPortalHandler.GetMediaPortalVersion() >= this.updateInfo.RuntimeVersion));
                }
                else
                {
                    // Reset Update Package
                    SetUpdateAvailable(false);
                    // A matching section lacking id, version or runtime element clears both flags
                    // instead of keeping stale results.
                    SetUpdateSupported(false);
                }

                // Dispose web client
                web.Dispose();
            }
            catch (Exception)
            {
                // Any failure, including network timeout, malformed XML, a missing section or a
                // bad status id, produces this one log line and reaches the completed handler as
                // its error; that handler still runs and raises the finished event.
                this.WriteLog("System protocol failure!");
                throw;
            }
        }

        /// <summary>
        /// BackgroundWorker RunWorkerCompleted for Plugin Update Search
        /// </summary>
        /// <param name="sender">Event Info</param>
        /// <param name="e">Event Args</param>
        internal void OnSearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed download or parse shows no notice; DownloadUpdateInfo has logged it.
            if (e.Error != null)
            {
                SetNotification("");
            }
            else if (this.PluginUpdateSupported)
            {
                if (this.PluginUpdateAvailable)
                {
                    // Compose Plugin Update Notification
                    SetNotification("" +
                        "Plugin Updated to: " + this.updateInfo.Version + " / " +
                        "Revision required: " + this.updateInfo.RuntimeVersion + 
                        "\n" + "Current used: " + MediaPortalHandler.GetMediaPortalName() + 
                        "\n" + "Bugfixes: " + this.updateInfo.Comment);
                    
                    // Compose Plugin Update debug output
                    WriteLog(
                        "Plugin Updated to: " + this.updateInfo.Version + 
                        " available.");
                }
                else
                { 
                    // Compose Plugin Update Notification
                    SetNotification("");
                    
                    // Compose Plugin Update debug output
                    WriteLog(
                        "Plugin Update New Version not Available. " +
                        "Running version: " + this.installedPlugin.Version + 
                        " is current with server version: " + this.updateInfo.Version + "." );
                }
            }
            else
            {
                // Compose Plugin Update Notification
                SetNotification("" +
                    "Update Required: Please Upgrade to " + 
                    MediaPortalHandler.GetMediaPortalName() + ".");
                
                // Compose Plugin Update debug output
                WriteLog("Plugin Update Failed. Plugin Upgraded in Server but Running Version not Supported.");
            }

            // Raise search complete event
            this.onUpdateSearchFinishedHandler(this, new EventArgs());

            // Free resource as worker finished
            updateWorker.Dispose();
        }

        /// <summary>
        /// Output Debug Messages to Log
        /// </summary>
        /// <param name="message">Message output sent to log file</param>
        internal void WriteLog(string message)
        {
            // Log message with debug details
            if (this.PluginUpdateLogEnabled)
            { 
                // Profile.Title is read even when no assembly was supplied and Profile was never
                // set.
                MediaPortalHandler.SetLogMessage(
                    this.installedPlugin.Profile.Title, message, this.PluginUpdateLogLevel, null);
            }
        }

        #endregion Private Methods

        #region Internal Structs

        /// <summary>
        /// Sub-Struct to Handle Plugin Update
        /// </summary>
        internal struct PluginUpdateInfo
        {
            /// <summary>
            /// Plugins Profile
            /// </summary>
            public PluginProfileHandler.PluginProfile Profile;

            /// <summary>
            /// Plugin Version e.g. 1.0.1.1
            /// </summary>
            public Version Version;

            /// <summary>
            /// MediaPortal Runtime Version e.g. 1.25.100.27726
            /// </summary>
            public Version RuntimeVersion;

            /// <summary>
            /// Profile release status
            /// </summary>
            public PluginStatus Status;

            /// <summary>
            /// Update Comment Notification
            /// </summary>
            public string Comment;
        }
        #endregion Internal Structs

        #region Internal Enumerators

        /// <summary>
        /// Plugin release status code from Plugin Profile
        /// </summary>
        internal enum PluginStatus
        {
            /// <summary>
            /// Stable release
            /// </summary>
            Stable = 0,

            /// <summary>
            /// ReleaseCandidate release
            /// </summary>
            ReleaseCandidate = 1,

            /// <summary>
            /// Test release
            /// </summary>
            Test = 2,

            /// <summary>
            /// Unknown release status
            /// </summary>
            Unknown = 3
        }

        #endregion Internal Enumerators
    }
}
