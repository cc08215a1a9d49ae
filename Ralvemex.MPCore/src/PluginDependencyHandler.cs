/*
 * Checks whether a plugin's recorded core requirements are met by the assemblies installed next to
 * this one, and turns the outcome into a short message. CheckPluginDependencies reads the plugin's
 * profile, then walks every core collection and compares each required version with the version
 * read by LoadAssemblyVersion. The first failure is kept and no later collection is checked.
 * GetPluginDependencyErrorMessage takes the same plugin number and the returned result to build a
 * text for display.
 */
namespace Ralvemex.MPCore
{
    using System;
    using System.IO;
    using System.Reflection;

    public class PluginDependencyHandler
    {
        public PluginDependencyHandler()
        {
        }

        /// <summary>
        /// Returns Ok unless a required core version is newer than the installed one, a lookup
        /// throws, or an unhandled collection appears.
        /// </summary>
        public PluginDependencyResult CheckPluginDependencies(int number)
        {
            // Starts as Ok and only changes to a failure, so a collection with no requirement
            // never affects the outcome.
            PluginDependencyResult ok = PluginDependencyResult.Ok;
            PluginProfileHandler.PluginProfile pluginProfile = new PluginProfileHandler().GetPluginProfile(number);
            foreach (PluginProfileHandler.CoreCollection coreCollection in Enum.GetValues(typeof(PluginProfileHandler.CoreCollection)))
            {
                // Once a failure is set, later collections are skipped, so the first failure in
                // enum order is the one returned.
                if (ok == PluginDependencyResult.Ok)
                {
                    try
                    {
                        // Several collections read the same file, so their requirements are all
                        // checked against the version of that one assembly.
                        switch (coreCollection)
                        {
                            case PluginProfileHandler.CoreCollection.System:
                                if (pluginProfile.SystemCoreVersion != null)
                                {
                                    ok = pluginProfile.SystemCoreVersion > this.LoadAssemblyVersion("System.Core.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.MediaPortal:
                                if (pluginProfile.MediaPortalCoreVersion != null)
                                {
                                    ok = pluginProfile.MediaPortalCoreVersion > this.LoadAssemblyVersion("MediaPortal.Common.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.TVServer:
                                if (pluginProfile.TVServerCoreVersion != null)
                                {
                                    ok = pluginProfile.TVServerCoreVersion > this.LoadAssemblyVersion("TvLibrary.Interfaces.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.HardwareDevice:
                                if (pluginProfile.HardwareDeviceCoreVersion != null)
                                {
                                    ok = pluginProfile.HardwareDeviceCoreVersion > this.LoadAssemblyVersion("TvLibrary.Streaming.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.CommunicationMail:
                                if (pluginProfile.CommunicationMailCoreVersion != null)
                                {
                                    ok = pluginProfile.CommunicationMailCoreVersion > this.LoadAssemblyVersion("MediaPortal.Common.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.GeoLocationMap:
                                if (pluginProfile.GeoLocationMapCoreVersion != null)
                                {
                                    ok = pluginProfile.GeoLocationMapCoreVersion > this.LoadAssemblyVersion("MediaPortal.Common.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            case PluginProfileHandler.CoreCollection.UserInterface:
                                if (pluginProfile.UserInterfaceCoreVersion != null)
                                {
                                    ok = pluginProfile.UserInterfaceCoreVersion > this.LoadAssemblyVersion("MediaPortal.UiComponents.AllPluginsClient.dll") ? PluginDependencyResult.WrongCoreVersion : ok;
                                }
                                break;

                            // Any collection value without its own case marks the whole check
                            // Unknown rather than being ignored.
                            default:
                                ok = PluginDependencyResult.Unknown;
                                break;
                        }
                    }
                    catch
                    {
                        // A missing or unloadable assembly file makes Assembly.LoadFrom throw,
                        // which lands here and becomes GeneralError.
                        ok = PluginDependencyResult.GeneralError;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Ok has no message and yields an empty string; each failure is prefixed with the plugin's
        /// name.
        /// </summary>
        public string GetPluginDependencyErrorMessage(int number, PluginDependencyResult result)
        {
            if (result != PluginDependencyResult.Unknown)
            {
                if (result == PluginDependencyResult.GeneralError)
                {
                    // The number is cast to the plugin enum so its member name is printed; a
                    // number with no defined member prints as the number itself.
                    return string.Format("{0} {1}", (PluginProfileHandler.PluginCollection)number, "Unknown error");
                }
                if (result == PluginDependencyResult.WrongCoreVersion)
                {
                    return string.Format("{0} {1}", (PluginProfileHandler.PluginCollection)number, "Wrong core version");
                }
                return string.Empty;
            }
            return string.Format("{0} {1}", (PluginProfileHandler.PluginCollection)number, "Unknown");
        }

        /// <summary>
        /// Reads the version of an assembly file in the same directory as the executing assembly;
        /// returns null when that directory can't be determined.
        /// </summary>
        internal Version LoadAssemblyVersion(string filename)
        {
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(directoryName))
            {
                return null;
            }
            string assemblyFile = Path.Combine(directoryName, filename);
            // Loads the whole assembly into the load-from context to read its name, so a missing
            // or invalid file throws instead of returning null.
            return Assembly.LoadFrom(assemblyFile).GetName().Version;
        }

        public enum PluginDependencyResult
        {
            Ok,
            WrongCoreVersion,
            GeneralError,
            Unknown
        }
    }
}
