/*
 * Runs the plug-in inside PluginHost and checks what it does to the page, the active window,
 * display brightness, monitor power, the TV, the screensaver, external commands, speech and the
 * log. Each test starts a host with the settings it needs and drives it with key actions, named
 * timer ticks and reported activity. It then reads the results back from host controls, GUI state
 * or log files. Several tests set static player and graphics flags and reset them in finally
 * blocks, because all tests share that state and run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using MediaPortal.Player;
using Microsoft.Win32;
using Ralvemex.HDCore.DisplayHandler;
using Xunit;
using Action = MediaPortal.GUI.Library.Action;

public class ScreenControlTests
{
    /// <summary>
    /// Reads the level through a new DisplayHandler on each call, with its reset called before the
    /// read, so no handler object is kept between calls.
    /// </summary>
    static int Brightness()
    {
        DisplayHandler display = new DisplayHandler();
        display.ResetDisplayBrightness();
        return display.GetDisplayBrightness();
    }

    static string LastMonitorPower()
    {
        // The Windows call log only grows, so the newest power message is found by scanning from
        // the end; null means none was logged.
        string[] lines = TestHost.Win32LogText().Split('\n');
        for (int i = lines.Length - 1; i >= 0; i--)
        {
            // 27 is the length of "SendMessage monitor power: ", so what remains is the state
            // word, such as "off" or "on".
            if (lines[i].StartsWith("SendMessage monitor power: ")) return lines[i].Substring(27).Trim();
        }
        return null;
    }

    [Fact]
    public void PageButtonsToggleSettingsSavedOnExit()
    {
        using (PluginHost host = new PluginHost("SaveSettingsOnExit=yes", "ScreenJumpEnabled=no", "ScreenJumpTimeout=7"))
        {
            host.OpenPage();
            // Control 5 starts selected, and the Screen Jump button 10 reflects the stored "no";
            // its timeout spin 12 stays disabled until jumping is enabled.
            Assert.True(host.Control(5).Selected);
            Assert.Equal("Screen Jump", host.Control(10).Label);
            Assert.False(host.Control(10).Selected);
            Assert.False(host.Control(12).IsEnabled);

            // Down moves focus from 5 to 10 and select toggles it on, which enables the spin.
            host.Press(Action.ActionType.ACTION_MOVE_DOWN);
            host.Press(Action.ActionType.ACTION_SELECT_ITEM);
            Assert.True(host.Control(10).Selected);
            Assert.True(host.Control(12).IsEnabled);
            host.Press(Action.ActionType.ACTION_MOVE_DOWN);
            host.Press(Action.ActionType.ACTION_MOVE_DOWN);
            // Two downs reach the spin, and right raises it from the stored 7 to 8.
            host.Press(Action.ActionType.ACTION_MOVE_RIGHT);
            Assert.Equal(8, ((GUISpinControl)host.Control(12)).Value);
        }
        // Both changes reach the file only because SaveSettingsOnExit is set and the host has been
        // disposed.
        Assert.Equal("yes", PluginHost.Setting("ScreenJumpEnabled"));
        Assert.Equal("8", PluginHost.Setting("ScreenJumpTimeout"));

        // Without SaveSettingsOnExit, the same toggle is lost on exit, so the file keeps "no".
        using (PluginHost host = new PluginHost("ScreenJumpEnabled=no"))
        {
            host.OpenPage();
            host.Press(Action.ActionType.ACTION_MOVE_DOWN);
            host.Press(Action.ActionType.ACTION_SELECT_ITEM);
            Assert.True(host.Control(10).Selected);
        }
        Assert.Equal("no", PluginHost.Setting("ScreenJumpEnabled"));
    }

    [Fact]
    public void ScreenJumpsToTheTargetAfterTheTimeout()
    {
        using (PluginHost host = new PluginHost("ScreenJumpEnabled=yes", "ScreenJumpTargetType=1", "ScreenJumpMusicTargetType=4",
                                                "ScreenJumpMovieTargetType=6", "ScreenJumpMovieTarget=602", "ScreenJumpScreenListPrevention=1;34"))
        {
            // A tick that comes late, after the second of the timer's end, still jumps.
            GUIWindowManager.ActivateWindow(6);
            host.Tick("jumpScreen", 1500);
            // From window 6 with target type 1, the jump goes to window 0.
            Assert.Equal(0, GUIWindowManager.ActiveWindow);

            // Window 1 is in the prevention list "1;34", so no jump happens from it.
            GUIWindowManager.ActivateWindow(1);
            host.Activity();
            host.Tick("jumpScreen");
            Assert.Equal(1, GUIWindowManager.ActiveWindow);

            // With music playing, music target type 4 sends the jump to 2006 rather than to the
            // general target.
            g_Player.IsMusic = true;
            GUIGraphicsContext.IsPlaying = true;
            try
            {
                GUIWindowManager.ActivateWindow(6);
                host.Activity();
                host.Tick("jumpScreen");
                Assert.Equal(2006, GUIWindowManager.ActiveWindow);

                g_Player.IsMusic = false;
                // With video playing, the movie target 602 is used instead.
                g_Player.IsVideo = true;
                GUIGraphicsContext.IsPlayingVideo = true;
                GUIWindowManager.ActivateWindow(6);
                host.Activity();
                host.Tick("jumpScreen");
                Assert.Equal(602, GUIWindowManager.ActiveWindow);
            }
            finally
            {
                // Restores the static flags even when an assertion fails, so later tests do not
                // see playback.
                g_Player.IsMusic = g_Player.IsVideo = false;
                GUIGraphicsContext.IsPlaying = GUIGraphicsContext.IsPlayingVideo = false;
            }
        }
    }

    [Fact]
    public void PowerModesAndActivityUndoingThem()
    {
        // Points the current user's screensaver setting at scrsaver.sh, which RunningScreensaver
        // finds by name.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop"))
        {
            key.SetValue("SCRNSAVE.EXE", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/screensaver/scrsaver.sh")));
        }
        // The TV listener starts before the host, and its constructor waits for its first output
        // line, so it is ready to receive the switch-off.
        using (TVDevice tv = new TVDevice())
        using (PluginHost host = new PluginHost("PowerEnabled=yes", "PowerFullScreenPrevention=no", "ExtendedActivityDetectionEnabled=yes",
                                                "BrightnessEnabled=yes", "DefaultBrightnessLevel=150", "TimeoutBrightnessLevel=40",
                                                "TurnoffEnabled=yes", "ScreensaverEnabled=yes", "SwitchoffEnabled=yes",
                                                "TVDeviceType=0", "TVDeviceIPAddress=127.0.0.1"))
        {
            // The default level 150 is already applied when the host has started.
            Assert.Equal(150, Brightness());

            // Each named tick triggers one power mode at once; activity then undoes the brightness
            // and turn-off modes.
            host.Tick("powerModeBrightness");
            Assert.Equal(40, Brightness());
            host.Activity();
            Assert.Equal(150, Brightness());

            host.Tick("powerModeTurnoff");
            Assert.Equal("off", LastMonitorPower());
            host.Activity();
            Assert.Equal("on", LastMonitorPower());

            host.Tick("powerModeSwitchoff");
            // Printed waits up to ten seconds for the line.
            Assert.True(tv.Printed("power off"));

            host.Tick("powerModeScreensaver");
            // The screensaver process appears and the host loses the foreground.
            Assert.True(TestHost.WaitFor(RunningScreensaver));
            Assert.False(new Ralvemex.MPCore.CoreHandler().IsMPInForeground());
            // The hidden host window sees no input; the host's messages still count as activity.
            GUIWindowManager.SendMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_VIDEO_PLAYBACK_STARTED, 0));
            Assert.True(TestHost.WaitFor(() => !RunningScreensaver()));
            Assert.True(TestHost.WaitFor(() => new Ralvemex.MPCore.CoreHandler().IsMPInForeground()));
        }
    }

    [Fact]
    public void PowerChangeWaitsWhileMusicPlays()
    {
        // PowerMusicPrevention holds the brightness change while music plays; the same tick after
        // playback stops lowers it to 40.
        using (PluginHost host = new PluginHost("PowerEnabled=yes", "PowerFullScreenPrevention=no", "PowerMusicPrevention=yes",
                                                "BrightnessEnabled=yes", "DefaultBrightnessLevel=150", "TimeoutBrightnessLevel=40"))
        {
            g_Player.IsMusic = true;
            GUIGraphicsContext.IsPlaying = true;
            try
            {
                host.Tick("powerModeBrightness");
                Assert.Equal(150, Brightness());
            }
            finally
            {
                g_Player.IsMusic = false;
                GUIGraphicsContext.IsPlaying = false;
            }
            host.Tick("powerModeBrightness");
            Assert.Equal(40, Brightness());
        }
    }

    static bool RunningScreensaver()
    {
        return ScreensaverHandlerTests.Running("scrsaver");
    }

    [Fact]
    public void QuickActivationKeys()
    {
        // Quick activation is tested with fullscreen set, and the finally block clears it for
        // later tests.
        GUIGraphicsContext.Fullscreen = true;
        try
        {
            using (PluginHost host = new PluginHost("PowerEnabled=yes", "BrightnessEnabled=yes", "DefaultBrightnessLevel=150", "TimeoutBrightnessLevel=33",
                                                    "TurnoffEnabled=yes", "QuickActivationEnabled=yes", "QuickActivationBrightnessKey=3",
                                                    "QuickActivationTurnoffKey=5", "QuickActivationTurnoffAlphanumericKey=t"))
            {
                // The green button leaves brightness at 150 while red lowers it to the timeout
                // level 33, and the alphanumeric key t turns the monitor off.
                host.Press(Action.ActionType.ACTION_REMOTE_GREEN_BUTTON);
                Assert.Equal(150, Brightness());
                host.Press(Action.ActionType.ACTION_REMOTE_RED_BUTTON);
                Assert.Equal(33, Brightness());
                host.Press(Action.ActionType.ACTION_KEY_PRESSED, 't');
                Assert.Equal("off", LastMonitorPower());
                host.Activity();
                Assert.Equal("on", LastMonitorPower());
            }
        }
        finally
        {
            GUIGraphicsContext.Fullscreen = false;
        }
    }

    [Fact]
    public void ResolutionCommandRunsWithTheChosenArgument()
    {
        string output = Path.Combine(TestHost.BaseFolder, "resolution.txt");
        string command = Path.Combine(TestHost.BaseFolder, "resolution.sh");
        // The script writes its first argument to resolution.txt, so the file shows which argument
        // the plug-in passed.
        File.WriteAllText(command, "#!/bin/sh\necho \"$1\" > \"" + output + "\"\n");
        // Made executable so that the plug-in can start it directly.
        Process.Start("chmod", "+x \"" + command + "\"").WaitForExit();
        using (PluginHost host = new PluginHost("ResolutionEnabled=yes", "ResolutionCommandExecutable=" + command,
                                                "ResolutionCommandDescription1=HD", "ResolutionCommandArgument1=1280x720",
                                                "ResolutionCommandDescription2=Full HD", "ResolutionCommandArgument2=1920x1080"))
        {
            host.OpenPage();
            // Control 51 opens the resolution menu when selected.
            GUIControl.FocusControl(PluginHost.PluginId, 51);
            string[] rows = null;
            // The answers are registered before the press, so dialogs that block the press still
            // get clicked. The menu answer records the rows and picks the second one, Full HD.
            TestHost.Answer("GUIDialogMenu", "buttonOK", form =>
            {
                ListBox list = (ListBox)form.Controls.Find("listMenu", true)[0];
                rows = new string[list.Items.Count];
                list.Items.CopyTo(rows, 0);
                list.SelectedIndex = 1;
            });
            TestHost.Answer("GUIDialogYesNo", "buttonYes");
            host.Press(Action.ActionType.ACTION_SELECT_ITEM);
            // Each description is listed with a "- " prefix, in the configured order.
            Assert.Equal(new[] { "- HD", "- Full HD" }, rows);
            Assert.True(TestHost.WaitFor(() => File.Exists(output)));
            Assert.Equal("1920x1080", File.ReadAllText(output).Trim());

            File.Delete(output);
            // This time HD is chosen, but the confirmation is declined.
            TestHost.Answer("GUIDialogMenu", "buttonOK", form => ((ListBox)form.Controls.Find("listMenu", true)[0]).SelectedIndex = 0);
            TestHost.Answer("GUIDialogYesNo", "buttonNo");
            host.Press(Action.ActionType.ACTION_SELECT_ITEM);
            // The first case needed WaitFor before its file appeared, so this pause gives a
            // command time to write before checking that none ran.
            Thread.Sleep(500);
            Assert.False(File.Exists(output));
        }
        // The stored selection stays 2, Full HD, because the declined choice was not kept.
        Assert.Equal("2", PluginHost.Setting("ResolutionActualSelection"));
    }

    [Fact]
    public void SpokenCommands()
    {
        // The recognizer reads phrases from this file, which SPEECH_INPUT names; it starts empty
        // so that only lines appended by say are heard.
        string microphone = Path.Combine(TestHost.BaseFolder, "plugin-microphone.txt");
        File.WriteAllText(microphone, string.Empty);
        Environment.SetEnvironmentVariable("SPEECH_INPUT", microphone);
        File.WriteAllText(Path.Combine(TestHost.BaseFolder, "language", "ScreenControl", "grammar_en-US.xml"),
            "<grammar xmlns=\"http://www.w3.org/2001/06/grammar\" xml:lang=\"en-US\" version=\"1.0\"><rule id=\"Commands\" scope=\"public\"><one-of>" +
            "<item>listen</item><item>sleep now</item><item>up</item></one-of></rule></grammar>");
        using (PluginHost host = new PluginHost("SpeechRecognitionEnabled=yes", "SpeechRecognitionListeningCommand0=listen",
                                                "SpeechRecognitionListeningCommand1=sleep now", "SpeechRecognitionNavigationCommand0=up"))
        {
            host.OpenPage();
            // Clears the result property first, so the wait ends only on the result for this
            // phrase.
            Action<string> say = phrase =>
            {
                GUIPropertyManager.SetProperty("#ScreenControl.SpeechRecognitionModeResult", string.Empty);
                File.AppendAllText(microphone, phrase + "\n");
                Assert.True(TestHost.WaitFor(() => GUIPropertyManager.GetProperty("#ScreenControl.SpeechRecognitionModeResult") != string.Empty));
            };
            GUIControl.FocusControl(PluginHost.PluginId, 10);

            // Before "listen", "up" leaves focus on 10.
            say("up");
            Assert.True(host.Control(10).Focus);
            say("listen");
            Assert.Equal("screencontrol_listening.png", GUIPropertyManager.GetProperty("#ScreenControl.SpeechRecognitionModeState"));
            // While listening, "up" moves focus from 10 to 5.
            say("up");
            Assert.True(host.Control(5).Focus);
            // "sleep now" ends listening, so after refocusing 10 the next "up" leaves it there.
            say("sleep now");
            GUIControl.FocusControl(PluginHost.PluginId, 10);
            say("up");
            Assert.True(host.Control(10).Focus);
        }
    }

    [Fact]
    public void DevelopmentRefreshAndScreenshotKeys()
    {
        string screenshots = Path.Combine(TestHost.BaseFolder, "screenshots");
        Directory.CreateDirectory(screenshots);
        using (PluginHost host = new PluginHost("DevelopmentModeEnabled=yes", "DevelopmentModeRefreshKey=r", "DevelopmentModeFullRefreshKey=f",
                                                "DevelopmentModeScreenshotKey=s", "DevelopmentModeScreenshotPath=" + screenshots))
        {
            // Only log text written after this offset is checked, so entries from earlier tests do
            // not count.
            int start = TestHost.LogText().Length;
            host.Press(Action.ActionType.ACTION_KEY_PRESSED, 'r');
            string refresh = TestHost.LogText().Substring(start);
            Assert.Contains("ControlFactory: load references", refresh);
            // The plain refresh reloads references without clearing textures; the full refresh
            // also clears them.
            Assert.DoesNotContain("TextureManager: clear", refresh);

            host.Press(Action.ActionType.ACTION_KEY_PRESSED, 'f');
            Assert.Contains("TextureManager: clear", TestHost.LogText().Substring(start + refresh.Length));

            host.Press(Action.ActionType.ACTION_KEY_PRESSED, 's');
            // Exactly one file is expected, which holds because the folder lies under this run's
            // own fresh base folder.
            Assert.Single(Directory.GetFiles(screenshots, "screenshot-*.jpg"));
        }
    }

    [Fact]
    public void UpdateNotificationOnThePage()
    {
        int port;
        // The server answers one request with version 9.1.0 on a free loopback port.
        using (TestHost.ServeUpdate("9.1.0", out port))
        {
            int start = TestHost.LogText().Length;
            using (PluginHost host = new PluginHost("UpdateCheck=yes", "UpdateServer=127.0.0.1:" + port))
            {
                // The check runs when the host starts, before the page opens, and this log line
                // shows that it has finished.
                Assert.True(TestHost.WaitFor(() => TestHost.LogText().Substring(start).Contains("9.1.0 is available.")));
                string text = null;
                // Records the dialog title and the text of its first nested control, then clicks
                // OK.
                TestHost.Answer("GUIDialogNotify", "buttonOK", form => text = form.Text + "|" + form.Controls[0].Controls[0].Text);
                host.OpenPage();
                Assert.StartsWith("Update for ScreenControl", text);
                Assert.Contains("Version 9.1.0", text);
            }
        }
    }
}
