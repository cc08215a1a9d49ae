using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using Xunit;
using Action = MediaPortal.GUI.Library.Action;

/// <summary>
/// Joins the plug-in as the host does: its settings file, the host's window in the foreground,
/// the plug-in window added and initialised; actions and the clock's ticks handed on; DeInit at
/// the end.
/// </summary>
sealed class PluginHost : IDisposable
{
    public const int PluginId = 7975;
    public readonly Form HostWindow;
    public readonly ScreenControlPlugin.ScreenControl Plugin;

    public static string SettingsFile
    {
        get { return Config.GetFile(Config.Dir.Config, "ScreenControl.xml"); }
    }

    /// <summary>Writes a new settings file with the given settings, each "Name=value".</summary>
    public static void WriteSettings(params string[] settings)
    {
        TestHost.Init();
        File.Delete(SettingsFile);
        using (Settings writer = new Settings(SettingsFile))
        {
            foreach (string setting in settings)
            {
                int split = setting.IndexOf('=');
                writer.SetValue("ScreenControl", setting.Substring(0, split), setting.Substring(split + 1));
            }
        }
    }

    public static string Setting(string name)
    {
        using (Settings reader = new Settings(SettingsFile))
        {
            return reader.GetValueAsString("ScreenControl", name, null);
        }
    }

    /// <summary>Starts with the given settings.</summary>
    public PluginHost(params string[] settings)
    {
        WriteSettings(settings);
        HostWindow = new Form { Text = "MediaPortal", StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.Bounds };
        HostWindow.Show();
        TestHost.Pump();
        TestHost.Xdotool("windowfocus --sync " + HostWindow.Handle);
        Assert.True(TestHost.WaitFor(() => new Ralvemex.MPCore.CoreHandler().IsMPInForeground()));
        GUIWindowManager.ActivateWindow(0);
        Plugin = new ScreenControlPlugin.ScreenControl();
        GUIWindow window = Plugin;
        GUIWindowManager.Add(ref window);
        Assert.True(Plugin.Init());
    }

    public void OpenPage()
    {
        GUIWindowManager.ActivateWindow(PluginId);
    }

    public GUIControl Control(int id)
    {
        return Plugin.GetControl(id);
    }

    /// <summary>A key or remote button, as the host hands it on.</summary>
    public void Press(Action.ActionType action, char key = '\0')
    {
        GUIWindowManager.OnAction(new Action(new Key(key, 0), action, 0, 0));
    }

    /// <summary>A key pressed at the display, which the plug-in's input hooks see.</summary>
    public void Activity()
    {
        TestHost.Xdotool("key shift");
    }

    /// <summary>
    /// The clock ticks when the given timer (a plug-in field) has just run out, or lateMs after
    /// that, as a tick that the host delayed.
    /// </summary>
    public void Tick(string timer, int lateMs = 0)
    {
        Type type = typeof(ScreenControlPlugin.ScreenControl);
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        object clock = type.GetField("Clock", flags).GetValue(Plugin);
        FieldInfo field = type.GetField(timer, flags);
        object mode = field.GetValue(Plugin);
        mode.GetType().GetField("TimerEnd").SetValue(mode, DateTime.Now);
        field.SetValue(Plugin, mode);
        System.Threading.Thread.Sleep(lateMs);
        type.GetMethod("CheckTimer", flags).Invoke(Plugin, new object[] { clock, EventArgs.Empty });
    }

    public void Dispose()
    {
        Plugin.DeInit();
        GUIWindowManager.ActivateWindow(0);
        HostWindow.Close();
        HostWindow.Dispose();
        TestHost.Pump();
    }
}
