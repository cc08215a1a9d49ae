/*
 * Exercises CoreHandler through its public calls against the test host. Most tests get their
 * handler from NewHandler, which first initialises the host and then gives the handler the plug-in
 * number 7975. Each test then checks one area: the settings file, GUI properties and controls,
 * localised strings, window state, playback, dialogs, processes, value checks, timezone rules, the
 * update check or the NTP client. Some tests write files into the host's folders before asking the
 * handler. The update and NTP tests start local servers on loopback sockets for the code under
 * test to talk to.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using Ralvemex.MPCore;
using Xunit;

public class CoreHandlerTests
{
    /// <summary>
    /// The tests also use this number as the id of the plug-in's own window, so
    /// SetActiveWindow(PluginNumber) counts as the plug-in being in the foreground.
    /// </summary>
    const int PluginNumber = 7975;

    /// <summary>
    /// TestHost.Init runs before the handler is built. SetPluginIdentifier then ties the handler to
    /// the plug-in whose names, settings section and property prefix the tests expect.
    /// </summary>
    static CoreHandler NewHandler()
    {
        TestHost.Init();
        CoreHandler core = new CoreHandler();
        core.SetPluginIdentifier(PluginNumber);
        return core;
    }

    /// <summary>
    /// Writes a minimal skin file for a window with the given id and control XML, loads it,
    /// registers the window and activates it, so that calls on the active window reach these
    /// controls.
    /// </summary>
    static GUIWindow ShowWindow(int id, string controls)
    {
        string skin = Path.Combine(TestHost.BaseFolder, "window" + id + ".xml");
        File.WriteAllText(skin, "<window><id>" + id + "</id><controls>" + controls + "</controls></window>");
        GUIWindow window = new GUIWindow();
        window.Load(skin);
        GUIWindowManager.Add(ref window);
        GUIWindowManager.ActivateWindow(id);
        return window;
    }

    [Fact]
    public void PluginIdentityAndSettingsFile()
    {
        CoreHandler core = NewHandler();
        // Looked up by the plug-in's number, the reference gives the section name, display name,
        // skin file and settings file name used below.
        CoreHandler.PluginReference reference = core.GetPluginReference(PluginNumber);
        Assert.Equal("ScreenControl", reference.Name);
        Assert.Equal("Screen Control", reference.NameDisplay);
        Assert.Equal("ScreenControl.xml", reference.SkinFile);

        // The file lies in the configuration directory the handler reports, which the last assert
        // checks is the host's base folder.
        string file = Config.GetFile(core.GetConfigurationDirectory(), reference.ConfigurationFile);
        using (Settings writer = new Settings(file))
        {
            writer.SetValue(reference.Name, "ScreenJumpTimeout", 7);
            writer.SetValueAsBool(reference.Name, "PowerEnabled", true);
        }
        // A second Settings object reads the values after the writer is disposed, so the test sees
        // what reached the file.
        using (Settings reader = new Settings(file))
        {
            Assert.Equal(7, reader.GetValueAsInt(reference.Name, "ScreenJumpTimeout", 5));
            Assert.True(reader.GetValueAsBool(reference.Name, "PowerEnabled", false));
            // A key that was never written returns the given default.
            Assert.Equal("x", reader.GetValueAsString(reference.Name, "Missing", "x"));
        }
        Assert.Equal(TestHost.BaseFolder, Path.GetDirectoryName(file));
    }

    [Fact]
    public void PropertiesAndControlsOfTheActiveWindow()
    {
        CoreHandler core = NewHandler();
        GUIWindow window = ShowWindow(PluginNumber, "<control><type>checkbutton</type><id>5</id></control>");

        // The handler puts "#ScreenControl." in front of the name, as the lookup through
        // GUIPropertyManager shows.
        core.SetProperty("State", "on");
        Assert.Equal("on", GUIPropertyManager.GetProperty("#ScreenControl.State"));
        // After a null value the property reads back as CoreHandler.emptyString, not null.
        core.SetProperty("State", null);
        Assert.Equal(CoreHandler.emptyString, core.GetProperty("State"));

        // The label, selection and enabled state are set through the handler by control id and
        // read back from the window's own control object.
        core.SetControlLabel(5, "Save settings on exit");
        core.SelectControl(5, true);
        core.EnableControl(5, false);
        GUIControl control = window.GetControl(5);
        Assert.Equal("Save settings on exit", control.Label);
        Assert.True(control.Selected);
        Assert.False(control.IsEnabled);
    }

    [Fact]
    public void LocalisedStringsWithDefaults()
    {
        CoreHandler core = NewHandler();
        // Before any language file is loaded, the default text comes back unchanged, with its {0}
        // not filled in.
        Assert.Equal("Timeout {0}", core.GetLocalizationString(12, "Timeout {0}", "5"));

        // A strings_en.xml in the plug-in's folder gives id 12 its own text, and
        // GetLocalizationInformations must run to load it.
        string folder = Config.GetSubFolder(core.GetLanguageDirectory(), "ScreenControl");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "strings_en.xml"),
            "<Language><Section name='unmapped'><String id='12'>Wait {0} minutes</String></Section></Language>");

        Assert.True(core.GetLocalizationInformations());
        // After loading, the file's text is formatted with the arguments, so "Wait {0} minutes"
        // with "5" gives "Wait 5 minutes". Id 99 is not in the file, so its default comes back.
        Assert.Equal("Wait 5 minutes", core.GetLocalizationString(12, "Timeout {0}", "5"));
        Assert.Equal("Dim display", core.GetLocalizationString(99, "Dim display"));
        Assert.Equal("da", core.GetLocalizationCode(CoreHandler.LocalisationLanguage.Danish));
    }

    [Fact]
    public void WindowStateQueries()
    {
        CoreHandler core = NewHandler();
        // Full-screen video is active, which is not the plug-in's window.
        core.SetActiveWindow((int)CoreHandler.Windows.WINDOW_FULLSCREEN_VIDEO);
        Assert.True(core.IsFullScreenOpen());
        Assert.False(core.IsPluginInForeground());

        // Switching to visualisation makes full-screen video the previous active window.
        core.SetActiveWindow((int)CoreHandler.Windows.WINDOW_VISUALISATION);
        Assert.True(core.IsVisualisationScreenOpen());
        Assert.Equal((int)CoreHandler.Windows.WINDOW_FULLSCREEN_VIDEO, core.GetPreviousActiveWindow());

        // Activating the plug-in's own number, here with a parameter, puts the plug-in in the
        // foreground and turns both other queries false.
        core.SetActiveWindow(PluginNumber, "parameter");
        Assert.True(core.IsPluginInForeground());
        Assert.False(core.IsFullScreenOpen() || core.IsVisualisationScreenOpen());
    }

    [Fact]
    public void PlaybackQueriesFollowThePlayer()
    {
        CoreHandler core = NewHandler();
        // The player and graphics context are shared static state, so the finally block puts them
        // back for the other tests.
        MediaPortal.Player.g_Player.IsMusic = true;
        GUIGraphicsContext.IsPlaying = true;
        try
        {
            Assert.True(core.CheckIfMusicIsPlaying());
            // With the frame rate at zero, music no longer counts as playing, while the
            // zero-frame-rate check turns true.
            GUIGraphicsContext.CurrentFPS = 0;
            Assert.False(core.CheckIfMusicIsPlaying());
            Assert.True(core.CheckIfFrameRateIsZero());
        }
        finally
        {
            MediaPortal.Player.g_Player.IsMusic = false;
            GUIGraphicsContext.IsPlaying = false;
            // Restores a nonzero frame rate so the zero-frame-rate check no longer holds for later
            // tests.
            GUIGraphicsContext.CurrentFPS = 50;
        }
    }

    [Fact]
    public void ConfirmationDialogShownOrSkipped()
    {
        CoreHandler core = NewHandler();
        core.SetActiveWindow(PluginNumber);

        // With confirmation dialogs switched off, the call returns true without any dialog.
        core.SetConfirmationDialogMode(false);
        Assert.True(core.ShowConfirmationDialog("Switch to {0}?", null, "1080p"));

        core.SetConfirmationDialogMode(true);
        string text = null;
        // TestHost.Answer sets how the next yes/no dialog is answered, here by its No button. The
        // callback captures the dialog's title and its first inner control's text.
        TestHost.Answer("GUIDialogYesNo", "buttonNo", form => text = form.Text + "|" + form.Controls[0].Controls[0].Text);
        Assert.False(core.ShowConfirmationDialog("Switch to {0}?", null, "1080p"));
        // The title is the plug-in's name, and the message has "1080p" formatted into its {0}.
        Assert.Equal("ScreenControl|Switch to 1080p?", text);

        TestHost.Answer("GUIDialogYesNo", "buttonYes");
        Assert.True(core.ShowConfirmationDialog("Switch?"));
    }

    [Fact]
    public void ProcessesStartAndWait()
    {
        CoreHandler core = NewHandler();
        Assert.True(core.StartProcess("true", string.Empty));
        // A program that cannot be started gives false.
        Assert.False(core.StartProcess("/nonexistent/program", string.Empty));
        // The result is true only when the process ends within the timeout in milliseconds. A 0.1
        // s sleep ends well inside 5000 ms; a 3 s sleep does not end within 300 ms.
        Assert.True(core.StartProcessAndWait("sleep", "0.1", 5000));
        Assert.False(core.StartProcessAndWait("sleep", "3", 300));
    }

    [Fact]
    public void ValueChecks()
    {
        CoreHandler core = NewHandler();
        // IsNumeric returns the value when it lies within 1..60 and the last argument otherwise,
        // so 5 stays 5 and 61 gives 0.
        Assert.Equal(5, core.IsNumeric(5, 1, 60, 0));
        Assert.Equal(0, core.IsNumeric(61, 1, 60, 0));
        Assert.True(core.IsValidIPAddress("192.168.0.10"));
        // A dotted address splits into its four parts. Three parts, a part over 255 or a blank
        // string give null.
        Assert.Equal(new[] { "10", "0", "0", "7" }, core.GetIPAddressMask("10.0.0.7"));
        Assert.Null(core.GetIPAddressMask("10.0.7"));
        Assert.Null(core.GetIPAddressMask("10.0.0.256"));
        Assert.Null(core.GetIPAddressMask(" "));
        // Text that is not a number throws instead of giving a default.
        Assert.Throws<FormatException>(() => core.ConvertInt("seven"));
    }

    [Fact]
    public void TimezoneTransitions()
    {
        CoreHandler core = NewHandler();
        // Builds a zone one hour ahead of UTC whose summer time starts on the last Sunday of March
        // at 02:00 and ends on the last Sunday of October at 03:00. Week 5 in a floating rule
        // means the last such weekday of the month.
        TimeZoneInfo.TransitionTime start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 2, 0, 0), 3, 5, DayOfWeek.Sunday);
        TimeZoneInfo.TransitionTime end = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 3, 0, 0), 10, 5, DayOfWeek.Sunday);
        TimeZoneInfo.AdjustmentRule rule = TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, TimeSpan.FromHours(1), start, end);
        TimeZoneInfo zone = TimeZoneInfo.CreateCustomTimeZone("Test", TimeSpan.FromHours(1), "Test", "Test", "Test DST", new[] { rule });

        // From 1 July 2024 that year's start has passed, so the next start is 30 March 2025, while
        // the end on 27 October 2024 is still ahead.
        Assert.Equal(new DateTime(2025, 3, 30, 2, 0, 0), core.GetTimezoneNextStartDate(zone, rule, new DateTime(2024, 7, 1)));
        Assert.Equal(new DateTime(2024, 10, 27, 3, 0, 0), core.GetTimezoneNextEndDate(zone, rule, new DateTime(2024, 7, 1)));
        // From 1 February the same year's start, 31 March 2024, is still ahead.
        Assert.Equal(new DateTime(2024, 3, 31, 2, 0, 0), core.GetTimezoneNextStartDate(zone, rule, new DateTime(2024, 2, 1)));
        // From 15 November 2026 both of that year's transitions have passed, so the start and the
        // end both come from 2027.
        Assert.Equal(new DateTime(2027, 3, 28, 2, 0, 0), core.GetTimezoneNextStartDate(zone, rule, new DateTime(2026, 11, 15)));
        Assert.Equal(new DateTime(2027, 10, 31, 3, 0, 0), core.GetTimezoneNextEndDate(zone, rule, new DateTime(2026, 11, 15)));

        // A fixed-date rule gives its month and day in the requested year: 6 April 2024 at 02:30.
        TimeZoneInfo.TransitionTime fixedDate = TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, 2, 30, 0), 4, 6);
        Assert.Equal(new DateTime(2024, 4, 6, 2, 30, 0), core.GetTimezoneDateFromTransition(fixedDate, 2024));
        // The offset is read from the "(UTC-03:30)" part of the display name in minutes: -(3 × 60
        // + 30) = -210.
        Assert.Equal(-210, core.GetTimezoneSpan("(UTC-03:30) Newfoundland"));
        // With no adjustment rules there is no rule for the year, so the result is null.
        Assert.Null(core.GetTimezoneRule(new TimeZoneInfo.AdjustmentRule[0], 2026));
    }

    /// <summary>
    /// Runs one update check against a local server announcing serverVersion and returns whether
    /// the handler then considers an update possible.
    /// </summary>
    static bool CheckForUpdate(string serverVersion)
    {
        int port;
        using (TestHost.ServeUpdate(serverVersion, out port))
        {
            // The server address goes into the settings before the handler is created and its
            // update check is set up.
            using (Settings writer = new Settings(Config.GetFile(Config.Dir.Config, "ScreenControl.xml")))
            {
                writer.SetValue("ScreenControl", "UpdateServer", "127.0.0.1:" + port);
            }
            CoreHandler core = NewHandler();
            core.InitPluginUpdate(typeof(CoreHandlerTests).Assembly, true, true);
            // The check completes in the background, so the test notes the log's length and waits
            // until the text after it contains "available".
            int lines = TestHost.LogText().Length;
            core.CheckPluginUpdate();
            Assert.True(TestHost.WaitFor(() => TestHost.LogText().Length > lines && TestHost.LogText().Substring(lines).Contains("available")));
            return core.IsPluginUpdatePossible();
        }
    }

    [Fact]
    public void UpdateCheckAgainstTheUpdateServer()
    {
        Assert.True(CheckForUpdate("9.1.0"));
        Assert.False(CheckForUpdate("0.0.0.0"));

        int port;
        using (TestHost.ServeUpdate("9.1.0", out port))
        using (CoreHandler.WebClientTimeout client = new CoreHandler.WebClientTimeout())
        {
            // Without a timeout set, the request's own default applies.
            Assert.Contains("9.1.0", client.DownloadString("http://127.0.0.1:" + port + "/update.xml"));
        }
    }

    /// <summary>Answers each request on the socket as a primary server in server mode.</summary>
    static void AnswerAsNtpServer(UdpClient server)
    {
        // The loop runs on a background thread so the test can send requests meanwhile. It ends
        // when Receive or Send throws, as happens once the test disposes the socket.
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    // Only a placeholder; Receive overwrites it with the sender's address, which
                    // the reply goes back to.
                    IPEndPoint client = new IPEndPoint(IPAddress.IPv6Any, 0);
                    byte[] request = server.Receive(ref client);
                    byte[] reply = new byte[48];
                    reply[0] = 0x1C; // no warning, version 3, server
                    reply[1] = 1;    // primary server
                    reply[2] = 6;    // poll 64 s
                    // Bytes 12 to 15 carry the reference identifier, read back below as "LOCL".
                    Encoding.ASCII.GetBytes("LOCL").CopyTo(reply, 12);
                    // The request's transmit time at offset 40 is copied into the originate,
                    // receive and transmit fields at 24, 32 and 40, so all reply times equal the
                    // client's send time.
                    Array.Copy(request, 40, reply, 24, 8);
                    Array.Copy(request, 40, reply, 32, 8);
                    Array.Copy(request, 40, reply, 40, 8);
                    server.Send(reply, reply.Length, client);
                }
            }
            catch (Exception)
            {
            }
        }) { IsBackground = true }.Start();
    }

    [Fact]
    public void NtpClientReadsTheServerReply()
    {
        // Both loopback addresses are bound on the NTP port, but at first only the IPv4 socket is
        // answered.
        using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
        using (UdpClient server6 = new UdpClient(new IPEndPoint(IPAddress.IPv6Loopback, 123)))
        {
            AnswerAsNtpServer(server);
            // Each Get call below reads one field of the server's reply as text, matching the
            // bytes AnswerAsNtpServer writes.
            CoreHandler.NTPClient ntp = new CoreHandler.NTPClient();
            ntp.SetNTPConnectorTimeServer("127.0.0.1");
            Assert.Equal("No warning.", ntp.GetNTPLeapIndicator());
            Assert.Equal("server()", ntp.GetNTPMode());
            Assert.Equal("primary server()", ntp.GetNTPStratumType());
            Assert.Equal("LOCL", ntp.GetNTPReferenceID());
            Assert.Equal("64 seconds", ntp.GetNTPPollIntervall());

            // A server that does not answer ends the exchange instead of holding the caller.
            ntp.SetNTPConnectorTimeServer("::1");
            // Runs on a task so the test can bound the wait at 15 s. With no reply, the mode comes
            // back as a bare "()".
            System.Threading.Tasks.Task<string> silent = System.Threading.Tasks.Task.Run(() => ntp.GetNTPMode());
            Assert.True(silent.Wait(15000));
            Assert.Equal("()", silent.Result);

            // A server with an IPv6 address is asked over IPv6.
            AnswerAsNtpServer(server6);
            // Once the IPv6 socket is answered, the same client gets a server reply again.
            Assert.Equal("server()", ntp.GetNTPMode());
        }
    }
}
